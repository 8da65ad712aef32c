// Stand-in for DevExpress.XtraEditors.Repository: the settings objects of the editors (an editor's Properties, or an
// in-place editor of a grid or bar), which tell their editor when a setting changes.
namespace DevExpress.XtraEditors.Repository
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Controls;

	/// <summary>Base of the editor settings.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool autoHeight = true;

		public RepositoryItem()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (s, e) => OnPropertiesChanged();
		}

		/// <summary>Raised when a setting changes, so that the editor shows it.</summary>
		public event EventHandler PropertiesChanged;

		public string Name { get; set; }

		public AppearanceObject Appearance { get; private set; }

		public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; OnPropertiesChanged(); } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			OnPropertiesChanged();
		}

		protected internal void OnPropertiesChanged()
		{
			PropertiesChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Settings of a text editor.</summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private bool readOnly;
		private bool allowFocused = true;

		public RepositoryItemTextEdit()
		{
			AppearanceReadOnly = new AppearanceObject();
			AppearanceReadOnly.Changed += (s, e) => OnPropertiesChanged();
			Mask = new MaskProperties();
			Mask.Changed += (s, e) => OnPropertiesChanged();
		}

		public AppearanceObject AppearanceReadOnly { get; private set; }

		public MaskProperties Mask { get; private set; }

		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }

		public bool AllowFocused { get { return allowFocused; } set { allowFocused = value; OnPropertiesChanged(); } }

		/// <summary>Whether Enter validates and commits the value.</summary>
		public bool ValidateOnEnterKey { get; set; }
	}

	/// <summary>Input mask of a text editor.</summary>
	public class MaskProperties
	{
		private string editMask = string.Empty;

		public event EventHandler Changed;

		/// <summary>A .NET numeric format such as "f0" or "f2".</summary>
		public string EditMask { get { return editMask; } set { editMask = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); } }

		public bool ShowPlaceHolders { get; set; }
	}

	/// <summary>Settings of an editor with buttons.</summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles textEditStyle = TextEditStyles.Standard;

		public RepositoryItemButtonEdit()
		{
			Buttons = new EditorButtonCollection();
		}

		public EditorButtonCollection Buttons { get; private set; }

		public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
	}

	/// <summary>Settings of a spin editor: limits (both 0 means none) and step.</summary>
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal minValue, maxValue, increment = 1m;

		public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }

		public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }

		public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
	}

	/// <summary>Settings of a combo editor.</summary>
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public RepositoryItemComboBox()
		{
			Items = new ComboBoxItemCollection();
			Items.Changed += (s, e) => OnPropertiesChanged();
		}

		public ComboBoxItemCollection Items { get; private set; }

		public ShowDropDown ShowDropDown { get; set; }

		public bool AutoComplete { get; set; }
	}

	/// <summary>The items of a combo.</summary>
	public class ComboBoxItemCollection : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public event EventHandler Changed;

		public int Count
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; OnChanged(); }
		}

		public int Add(object item)
		{
			items.Add(item);
			OnChanged();
			return items.Count - 1;
		}

		public void AddRange(object[] newItems)
		{
			items.AddRange(newItems);
			OnChanged();
		}

		public void Insert(int index, object item)
		{
			items.Insert(index, item);
			OnChanged();
		}

		public void Clear()
		{
			items.Clear();
			OnChanged();
		}

		public object[] ToArray()
		{
			return items.ToArray();
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Settings of a check editor.</summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption;

		public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
	}

	/// <summary>Settings of a hyperlink editor.</summary>
	public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
	{
		private BorderStyles borderStyle;

		public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnPropertiesChanged(); } }
	}

	/// <summary>Settings of a progress bar (0 to 100).</summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		public RepositoryItemProgressBar()
		{
			Maximum = 100;
		}

		public Color EndColor { get; set; }

		/// <summary>The value of an empty bar.</summary>
		public int Minimum { get; set; }

		/// <summary>The value of a full bar.</summary>
		public int Maximum { get; set; }
	}

	/// <summary>The in-place editors a grid or bar manager holds.</summary>
	public class RepositoryItemCollection : List<RepositoryItem>
	{
	}
}
