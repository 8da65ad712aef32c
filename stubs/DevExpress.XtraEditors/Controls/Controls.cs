// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, check list items, the event arguments and delegates
// the program handles, and the Localizer whose strings the program overrides.
namespace DevExpress.XtraEditors.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>A button inside an editor (the drop-down arrow of a combo, the spin buttons).</summary>
	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Glyph)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; set; }
	}

	/// <summary>The buttons of an editor.</summary>
	public class EditorButtonCollection : List<EditorButton>
	{
	}

	/// <summary>An entry of a CheckedListBoxControl.</summary>
	public class CheckedListBoxItem
	{
		public CheckedListBoxItem(object value, bool isChecked)
			: this(value, isChecked ? CheckState.Checked : CheckState.Unchecked, true)
		{
		}

		public CheckedListBoxItem(object value, CheckState checkState, bool enabled)
		{
			Value = value;
			CheckState = checkState;
			Enabled = enabled;
		}

		public object Value { get; set; }

		public CheckState CheckState { get; set; }

		public bool Enabled { get; set; }

		public override string ToString()
		{
			return Value == null ? string.Empty : Value.ToString();
		}
	}

	/// <summary>Gives the editors' built-in strings; derived classes translate them.</summary>
	public class Localizer
	{
		/// <summary>The language of the strings.</summary>
		public virtual string Language
		{
			get { return "English"; }
		}

		/// <summary>The English text of the string.</summary>
		public virtual string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.TextEditMenuUndo: return "Undo";
				case StringId.TextEditMenuCut: return "Cut";
				case StringId.TextEditMenuCopy: return "Copy";
				case StringId.TextEditMenuPaste: return "Paste";
				case StringId.TextEditMenuDelete: return "Delete";
				case StringId.TextEditMenuSelectAll: return "Select All";
				default: return id.ToString();
			}
		}
	}

	/// <summary>Arguments of a check change in a CheckedListBoxControl; State is the new state.</summary>
	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; private set; }

		public CheckState State { get; private set; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	/// <summary>Arguments of a HyperLinkEdit's link opening.</summary>
	public class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue)
		{
			EditValue = editValue;
		}

		public object EditValue { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

	/// <summary>Arguments of a popup's closing.</summary>
	public class ClosedEventArgs : EventArgs
	{
	}

	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

	/// <summary>Arguments of an in-place editor's validation: the handler may change Value, or refuse it.</summary>
	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value)
		{
			Value = value;
			Valid = true;
		}

		public object Value { get; set; }

		public bool Valid { get; set; }

		public string ErrorText { get; set; }
	}

	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
