// Stand-in for DevExpress.XtraVerticalGrid.VGridControl: draws its rows (category headings, caption/value rows) and
// edits a value in place: a click focuses the row and opens a text box or combo box chosen by CustomRecordCellEdit;
// Enter or leaving the editor validates (ValidatingEditor) and commits (CellValueChanged), Escape cancels.
namespace DevExpress.XtraVerticalGrid
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraVerticalGrid.Events;
	using DevExpress.XtraVerticalGrid.Rows;

	/// <summary>How records are laid out.</summary>
	public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

	/// <summary>What the user may resize.</summary>
	public class VGridOptionsBehavior
	{
		/// <summary>
		/// None of these flags is read. The caption column stays at two fifths of the width and
		/// rows at 20 pixels, where DevExpress lets the user drag them when allowed.
		/// </summary>
		public bool ResizeHeaderPanel { get; set; }

		public bool ResizeRowHeaders { get; set; }

		public bool ResizeRowValues { get; set; }
	}

	/// <summary>A grid showing one record as rows of caption and value.</summary>
	public class VGridControl : Panel, ISupportInitialize
	{
		private const int RowHeight = 20;
		private readonly List<BaseRow> shownRows = new List<BaseRow>();
		private readonly ToolTip errorTip = new ToolTip();
		private BaseRow focusedRow;
		private EditorRow editedRow;
		private RepositoryItem editedItem;
		private object editingValue;
		private bool hasEditingValue;
		private bool closing;

		public VGridControl()
		{
			Rows = new VGridRows(null) { Grid = this };
			RepositoryItems = new RepositoryItemCollection();
			OptionsBehavior = new VGridOptionsBehavior();
			AutoScroll = true;
			BackColor = SystemColors.Window;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;

		public event CancelEventHandler ShowingEditor;

		public event EventHandler ShownEditor;

		public event BaseContainerValidateEditorEventHandler ValidatingEditor;

		public event CellValueChangedEventHandler CellValueChanged;

		public VGridRows Rows { get; private set; }

		public RepositoryItemCollection RepositoryItems { get; private set; }

		public VGridOptionsBehavior OptionsBehavior { get; private set; }

		/// <summary>
		/// Ignored: this stub always draws one record as caption/value rows, while DevExpress's
		/// MultiRecordView shows several records side by side.
		/// </summary>
		public LayoutViewStyle LayoutStyle { get; set; }

		/// <summary>
		/// Read-only here and changed only by a click, while DevExpress also lets code set the
		/// focused row.
		/// </summary>
		public BaseRow FocusedRow
		{
			get { return focusedRow; }
		}

		/// <summary>The editor open in a cell, or null.</summary>
		public Control ActiveEditor { get; private set; }

		/// <summary>The value in the open editor; set before the editor shows, it is the value it opens with.</summary>
		public object EditingValue
		{
			get { return ActiveEditor != null ? ReadEditor() : editingValue; }
			set
			{
				editingValue = value;
				hasEditingValue = true;
				if (ActiveEditor != null)
				{
					WriteEditor(value);
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void RowsChanged()
		{
			shownRows.Clear();
			Collect(Rows);
			AutoScrollMinSize = new Size(0, shownRows.Count * RowHeight);
			if (focusedRow != null && !shownRows.Contains(focusedRow))
			{
				CloseEditor(false);
				focusedRow = null;
			}

			Invalidate();
		}

		private void Collect(VGridRows rows)
		{
			foreach (BaseRow row in rows)
			{
				if (row.Visible)
				{
					shownRows.Add(row);
					Collect(row.ChildRows);
				}
			}
		}

		private int CaptionWidth
		{
			get { return ClientSize.Width * 2 / 5; }
		}

		private Rectangle RowBounds(int index)
		{
			return new Rectangle(0, index * RowHeight + AutoScrollPosition.Y, ClientSize.Width, RowHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				for (int i = 0; i < shownRows.Count; i++)
				{
					BaseRow row = shownRows[i];
					Rectangle bounds = RowBounds(i);
					if (row is CategoryRow)
					{
						g.FillRectangle(SystemBrushes.Control, bounds);
						TextRenderer.DrawText(g, row.Properties.Caption, bold, bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					}
					else
					{
						Rectangle caption = new Rectangle(bounds.X + 12, bounds.Y, CaptionWidth - 12, bounds.Height);
						Rectangle value = new Rectangle(CaptionWidth + 2, bounds.Y, bounds.Width - CaptionWidth - 2, bounds.Height);
						if (row == focusedRow)
						{
							g.FillRectangle(SystemBrushes.Highlight, caption);
						}

						TextRenderer.DrawText(g, row.Properties.Caption, Font, caption, row == focusedRow ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
						TextRenderer.DrawText(g, Convert.ToString(row.Properties.Value, CultureInfo.CurrentCulture), Font, value, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					}

					g.DrawLine(SystemPens.ControlLight, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
				}

				g.DrawLine(SystemPens.ControlLight, CaptionWidth, 0, CaptionWidth, Math.Min(ClientSize.Height, shownRows.Count * RowHeight + AutoScrollPosition.Y));
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int index = (e.Y - AutoScrollPosition.Y) / RowHeight;
			if (index < 0 || index >= shownRows.Count || !CloseEditor(true))
			{
				return;
			}

			BaseRow row = shownRows[index];
			if (row != focusedRow)
			{
				BaseRow old = focusedRow;
				focusedRow = row;
				Invalidate();
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row, old));
			}

			if (e.X > CaptionWidth && row is EditorRow)
			{
				ShowEditor((EditorRow)row, RowBounds(index));
			}
		}

		/// <summary>Opens the editor of the focused row's value cell.</summary>
		private void ShowEditor(EditorRow row, Rectangle bounds)
		{
			GetCustomRowCellEditEventArgs custom = new GetCustomRowCellEditEventArgs(row, null);
			// Raised only when an editor opens, so a cell is always painted as plain text.
			// DevExpress also asks while drawing, so the chosen editor shapes the shown cell.
			CustomRecordCellEdit?.Invoke(this, custom);
			hasEditingValue = false;
			CancelEventArgs showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel)
			{
				return;
			}

			editedRow = row;
			editedItem = custom.RepositoryItem;
			RepositoryItemComboBox comboItem = editedItem as RepositoryItemComboBox;
			Control editor;
			// Only a combo item gets its own editor here. Any other repository item, or none,
			// opens a plain text box that ignores mask, read-only and spin limits, and items in
			// RepositoryItems are never used, whereas DevExpress builds the editor the item
			// describes.
			if (comboItem != null)
			{
				ComboBox combo = new ComboBox();
				combo.DropDownStyle = comboItem.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				combo.Items.AddRange(comboItem.Items.ToArray());
				editor = combo;
			}
			else
			{
				editor = new TextBox { BorderStyle = BorderStyle.None };
			}

			editor.Bounds = new Rectangle(CaptionWidth + 2, bounds.Y + 2, bounds.Width - CaptionWidth - 4, bounds.Height - 4);
			editor.KeyDown += OnEditorKeyDown;
			editor.Validating += OnEditorValidating;
			Controls.Add(editor);
			ActiveEditor = editor;
			WriteEditor(hasEditingValue ? editingValue : row.Properties.Value);
			editor.Focus();
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		private object ReadEditor()
		{
			ComboBox combo = ActiveEditor as ComboBox;
			if (combo != null)
			{
				if (combo.SelectedItem != null && combo.Text == combo.GetItemText(combo.SelectedItem))
				{
					return combo.SelectedItem;
				}

				foreach (object item in combo.Items)
				{
					if (combo.GetItemText(item) == combo.Text)
					{
						return item;
					}
				}
			}

			return ActiveEditor.Text;
		}

		private void WriteEditor(object value)
		{
			ComboBox combo = ActiveEditor as ComboBox;
			string text = Convert.ToString(value, CultureInfo.CurrentCulture);
			if (combo != null)
			{
				int index = combo.Items.IndexOf(value);
				for (int i = 0; index < 0 && i < combo.Items.Count; i++)
				{
					index = combo.GetItemText(combo.Items[i]) == text ? i : -1;
				}

				combo.SelectedIndex = index;
				if (index < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown)
				{
					combo.Text = text;
				}
			}
			else
			{
				ActiveEditor.Text = text;
			}
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			RepositoryItemTextEdit textItem = editedItem as RepositoryItemTextEdit;
			if (e.KeyCode == Keys.Enter && (textItem == null || textItem.ValidateOnEnterKey))
			{
				PostEditor();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CloseEditor(false);
				e.Handled = true;
			}
		}

		private void OnEditorValidating(object sender, CancelEventArgs e)
		{
			if (!closing && !PostEditor())
			{
				e.Cancel = true;
			}
		}

		/// <summary>Validates the editor's value and, when it differs, puts it into the row.</summary>
		private bool PostEditor()
		{
			if (ActiveEditor == null || editedRow == null)
			{
				return true;
			}

			object value = ReadEditor();
			BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
			ValidatingEditor?.Invoke(this, args);
			if (!args.Valid)
			{
				errorTip.Show(string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText, ActiveEditor, 0, ActiveEditor.Height, 3000);
				return false;
			}

			errorTip.Hide(ActiveEditor);
			object old = editedRow.Properties.Value;
			if (!Equals(old, args.Value) && Convert.ToString(old, CultureInfo.CurrentCulture) != Convert.ToString(args.Value, CultureInfo.CurrentCulture))
			{
				editedRow.Properties.Value = args.Value;
				CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(editedRow, args.Value));
			}

			return true;
		}

		/// <summary>Closes the editor, committing first when asked; false when the value is refused.</summary>
		private bool CloseEditor(bool commit)
		{
			if (ActiveEditor == null)
			{
				return true;
			}

			if (commit && !PostEditor())
			{
				return false;
			}

			Control editor = ActiveEditor;
			closing = true;
			ActiveEditor = null;
			editedRow = null;
			Controls.Remove(editor);
			editor.Dispose();
			closing = false;
			Invalidate();
			return true;
		}
	}
}
