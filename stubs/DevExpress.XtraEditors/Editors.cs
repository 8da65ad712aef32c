// Stand-in for the DevExpress.XtraEditors editors (TextEdit, SpinEdit, ComboBoxEdit, CheckEdit, CheckButton,
// HyperLinkEdit, CheckedListBoxControl), each built on the Windows Forms control that edits the same kind of value.
namespace DevExpress.XtraEditors
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;

	/// <summary>A one-line text editor.</summary>
	public class TextEdit : TextBox, ISupportInitialize
	{
		private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();

		public TextEdit()
		{
			properties.PropertiesChanged += (s, e) => ApplyProperties();
		}

		/// <summary>Raised when the edited value changes.</summary>
		public event EventHandler EditValueChanged;

		public RepositoryItemTextEdit Properties
		{
			get { return properties; }
		}

		public IStyleController StyleController { get; set; }

		public object EditValue
		{
			get { return Text; }
			set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void ApplyProperties()
		{
			properties.Appearance.ApplyTo(this);
			ReadOnly = properties.ReadOnly;
			TabStop = properties.AllowFocused;
			if (properties.ReadOnly && properties.AppearanceReadOnly.Options.UseBackColor)
			{
				BackColor = properties.AppearanceReadOnly.BackColor;
			}
		}
	}

	/// <summary>A decimal editor with up/down buttons; MinValue and MaxValue both 0 mean no limits.</summary>
	public class SpinEdit : NumericUpDown
	{
		private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
		private bool settingLimits;

		public SpinEdit()
		{
			properties.PropertiesChanged += (s, e) => ApplyProperties();
			ApplyProperties();
		}

		/// <summary>Raised when the value changes.</summary>
		public event EventHandler EditValueChanged;

		public RepositoryItemSpinEdit Properties
		{
			get { return properties; }
		}

		public IStyleController StyleController { get; set; }

		/// <summary>The value, kept within the limits.</summary>
		public new decimal Value
		{
			get { return base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		public object EditValue
		{
			get { return Value; }
			set { Value = value == null ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
		}

		/// <summary>Setting a limit raises no change, even where it moves the value into the new limits.</summary>
		protected override void OnValueChanged(EventArgs e)
		{
			if (settingLimits)
			{
				return;
			}

			base.OnValueChanged(e);
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void ApplyProperties()
		{
			bool limited = properties.MinValue != 0m || properties.MaxValue != 0m;
			decimal low = limited ? properties.MinValue : decimal.MinValue;
			decimal high = limited ? Math.Max(properties.MinValue, properties.MaxValue) : decimal.MaxValue;
			settingLimits = true;
			Minimum = decimal.MinValue;
			Maximum = high;
			Minimum = low;
			settingLimits = false;
			Increment = properties.Increment;
			ReadOnly = properties.ReadOnly;
			string mask = properties.Mask.EditMask;
			int places;
			// Only an f, F, n or N mask followed by a count sets the decimal places here, so "n2"
			// gives 2; any other non-empty mask, such as "c2", gives 0 places. DevExpress instead
			// formats by the whole mask.
			if (mask.Length > 1 && "fFnN".IndexOf(mask[0]) >= 0 && int.TryParse(mask.Substring(1), out places))
			{
				DecimalPlaces = places;
			}
			else if (mask.Length > 0)
			{
				DecimalPlaces = 0;
			}
		}
	}

	/// <summary>A drop-down list of items, which can also take typed text.</summary>
	public class ComboBoxEdit : ComboBox, ISupportInitialize
	{
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

		public ComboBoxEdit()
		{
			properties.PropertiesChanged += (s, e) => ApplyProperties();
		}

		/// <summary>Raised when the selected or typed value changes.</summary>
		public event EventHandler EditValueChanged;

		/// <summary>Raised when the list closes.</summary>
		public event ClosedEventHandler Closed;

		public RepositoryItemComboBox Properties
		{
			get { return properties; }
		}

		public IStyleController StyleController { get; set; }

		public object EditValue
		{
			get { return SelectedItem ?? (object)Text; }
			// Setting a value that is not in the list leaves the selection unchanged here, because
			// the Windows Forms ComboBox ignores it. DevExpress takes any object as EditValue.
			set { SelectedItem = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			// EditValueChanged is raised here only when the selected index changes, so typed text
			// raises none, unlike DevExpress, which raises it for typed text too.
			EditValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			Closed?.Invoke(this, new ClosedEventArgs());
		}

		private void ApplyProperties()
		{
			properties.Appearance.ApplyTo(this);
			DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			object[] wanted = properties.Items.ToArray();
			bool same = wanted.Length == Items.Count;
			for (int i = 0; same && i < wanted.Length; i++)
			{
				same = ReferenceEquals(wanted[i], Items[i]);
			}

			if (!same)
			{
				object selected = SelectedItem;
				BeginUpdate();
				Items.Clear();
				Items.AddRange(wanted);
				EndUpdate();
				if (selected != null && Items.Contains(selected))
				{
					SelectedItem = selected;
				}
			}
		}
	}

	/// <summary>A check box with a caption.</summary>
	public class CheckEdit : CheckBox, ISupportInitialize
	{
		private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

		public CheckEdit()
		{
			properties.PropertiesChanged += (s, e) =>
			{
				properties.Appearance.ApplyTo(this);
				if (properties.Caption != null)
				{
					Text = properties.Caption;
				}
			};
		}

		public RepositoryItemCheckEdit Properties
		{
			get { return properties; }
		}

		public IStyleController StyleController { get; set; }

		public bool AutoSizeInLayoutControl { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>A button that stays down when checked; checking one unchecks the others of its group beside it.</summary>
	public class CheckButton : CheckBox
	{
		private BorderStyles buttonStyle;
		private ImageLocation imageLocation;

		public CheckButton()
		{
			Appearance = System.Windows.Forms.Appearance.Button;
			TextAlign = ContentAlignment.MiddleCenter;
			AutoCheck = false;
			GroupIndex = -1;
		}

		public BorderStyles ButtonStyle
		{
			get { return buttonStyle; }
			set { buttonStyle = value; FlatStyle = value == BorderStyles.HotFlat || value == BorderStyles.Flat || value == BorderStyles.UltraFlat ? FlatStyle.Flat : FlatStyle.Standard; }
		}

		public ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set { imageLocation = value; ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter; }
		}

		/// <summary>Buttons with the same index (not -1) under one parent form a group.</summary>
		public int GroupIndex { get; set; }

		/// <summary>Whether a click may uncheck the checked button of a group.</summary>
		public bool AllowAllUnchecked { get; set; }

		protected override void OnClick(EventArgs e)
		{
			if (!Checked || GroupIndex == -1 || AllowAllUnchecked)
			{
				Checked = !Checked;
			}

			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (Checked && GroupIndex != -1 && Parent != null)
			{
				foreach (Control control in Parent.Controls)
				{
					CheckButton other = control as CheckButton;
					if (other != null && other != this && other.GroupIndex == GroupIndex)
					{
						other.Checked = false;
					}
				}
			}

			base.OnCheckedChanged(e);
		}
	}

	/// <summary>A text shown as a link; clicking it raises OpenLink.</summary>
	public class HyperLinkEdit : LinkLabel, ISupportInitialize
	{
		private readonly RepositoryItemHyperLinkEdit properties = new RepositoryItemHyperLinkEdit();
		private BorderStyles borderStyle;

		public HyperLinkEdit()
		{
			properties.PropertiesChanged += (s, e) => ApplyProperties();
		}

		/// <summary>Raised when the user clicks the link.</summary>
		public event OpenLinkEventHandler OpenLink;

		public RepositoryItemHyperLinkEdit Properties
		{
			get { return properties; }
		}

		public IStyleController StyleController { get; set; }

		public bool AutoSizeInLayoutControl { get; set; }

		public object EditValue
		{
			get { return Text; }
			set { Text = value == null ? string.Empty : value.ToString(); }
		}

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; ApplyProperties(); }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);
			// Handled is never read after this, so the stub never opens the link itself, while
			// DevExpress opens it when no handler sets Handled.
			OpenLink?.Invoke(this, new OpenLinkEventArgs(EditValue));
		}

		private void ApplyProperties()
		{
			properties.Appearance.ApplyTo(this);
			TextAlign = properties.Appearance.GetTextAlign(ContentAlignment.MiddleLeft);
			BorderStyles border = borderStyle != BorderStyles.Default ? borderStyle : properties.BorderStyle;
			base.BorderStyle = border == BorderStyles.NoBorder || border == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}
	}

	/// <summary>A list of check items; disabled items keep their state; ItemCheck tells the new state.</summary>
	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		private bool fromCode;
		private bool silent;

		public CheckedListBoxControl()
		{
			CheckOnClick = true;
			Items = new CheckedListBoxItemCollection(this);
		}

		/// <summary>Raised after an item's check state has been chosen.</summary>
		public new event Controls.ItemCheckEventHandler ItemCheck;

		public new CheckedListBoxItemCollection Items { get; private set; }

		public int ItemCount
		{
			get { return base.Items.Count; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Checks or clears the item from code (disabled items too) and raises ItemCheck.</summary>
		public new void SetItemChecked(int index, bool value)
		{
			fromCode = true;
			try
			{
				base.SetItemChecked(index, value);
			}
			finally
			{
				fromCode = false;
			}
		}

		protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
		{
			CheckedListBoxItem item = base.Items[ice.Index] as CheckedListBoxItem;
			if (item != null && !item.Enabled && !fromCode && !silent)
			{
				ice.NewValue = ice.CurrentValue;
				return;
			}

			base.OnItemCheck(ice);
			if (item != null)
			{
				item.CheckState = ice.NewValue;
			}

			if (!silent)
			{
				// While ItemCheck runs here, the list still reports the old state for this index,
				// because Windows Forms applies NewValue only after OnItemCheck returns.
				// DevExpress raises ItemCheck after the change. The item's CheckState already
				// holds the new state.
				ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
			}
		}

		internal ObjectCollection BaseItems
		{
			get { return base.Items; }
		}

		/// <summary>Puts the item's own state on the list without raising ItemCheck.</summary>
		internal void ShowState(int index, CheckState state)
		{
			silent = true;
			try
			{
				SetItemCheckState(index, state);
			}
			finally
			{
				silent = false;
			}
		}
	}

	/// <summary>The items of a CheckedListBoxControl.</summary>
	public class CheckedListBoxItemCollection
	{
		private readonly CheckedListBoxControl owner;

		internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return owner.BaseItems.Count; }
		}

		public CheckedListBoxItem this[int index]
		{
			get { return (CheckedListBoxItem)owner.BaseItems[index]; }
			set
			{
				CheckState state = value.CheckState;
				owner.BaseItems[index] = value;
				owner.ShowState(index, state);
			}
		}

		public int Add(CheckedListBoxItem item)
		{
			CheckState state = item.CheckState;
			int index = owner.BaseItems.Add(item);
			owner.ShowState(index, state);
			return index;
		}

		public void Insert(int index, CheckedListBoxItem item)
		{
			CheckState state = item.CheckState;
			owner.BaseItems.Insert(index, item);
			owner.ShowState(index, state);
		}
	}
}
