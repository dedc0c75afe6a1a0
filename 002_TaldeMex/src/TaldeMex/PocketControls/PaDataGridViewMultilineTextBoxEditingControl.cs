/*
 * Provides the borderless multiline text box that a DataGridView hosts while a cell is edited. The
 * grid must assign EditingControlDataGridView before applying styles or changing text, because
 * both reach the grid through that field. Every Text change sets valueChanged and marks the
 * current cell dirty. EditingControlWantsInputKey and ProcessKeyEventArgs together decide which
 * navigation and Enter keys the box keeps and which go to the grid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TaldeMex.PocketControls
{
	[global::System.ComponentModel.ToolboxItem(false)]
	public class PaDataGridViewMultilineTextBoxEditingControl : global::System.Windows.Forms.TextBox, global::System.Windows.Forms.IDataGridViewEditingControl
	{
		public PaDataGridViewMultilineTextBoxEditingControl()
		{
			base.Multiline = true;
			this.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.TabStop = false;
		}

		public virtual void ApplyCellStyleToEditingControl(global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
			// A partly transparent back colour is made opaque and also given to the grid's editing
			// panel; an opaque colour goes only to the box.
			if (dataGridViewCellStyle.BackColor.A < 255)
			{
				global::System.Drawing.Color backColor = global::System.Drawing.Color.FromArgb(255, dataGridViewCellStyle.BackColor);
				this.BackColor = backColor;
				this.dataGridView.EditingPanel.BackColor = backColor;
			}
			else
			{
				this.BackColor = dataGridViewCellStyle.BackColor;
			}
			this.ForeColor = dataGridViewCellStyle.ForeColor;
			// WordWrap is only ever turned on here; a style without wrapping leaves the previous
			// setting.
			if (dataGridViewCellStyle.WrapMode == global::System.Windows.Forms.DataGridViewTriState.True)
			{
				this.WordWrap = true;
			}
			this.TextAlign = TranslateAlignment(dataGridViewCellStyle.Alignment);
			// Repositioning on value change is requested only for wrapping text that is not
			// top-aligned, for example MiddleLeft with WrapMode True.
			this.repositionOnValueChange = (dataGridViewCellStyle.WrapMode == global::System.Windows.Forms.DataGridViewTriState.True && (dataGridViewCellStyle.Alignment & topAlignments) == global::System.Windows.Forms.DataGridViewContentAlignment.NotSet);
		}

		/// <summary>
		/// A case returning true keeps the key in the box. A break falls to the last line, which
		/// keeps the key only when the grid does not want it. Page Up and Down stay only once the
		/// text has changed. Home and End stay unless all text is selected. Delete stays unless the
		/// caret is at the end with nothing selected.
		/// </summary>
		public virtual bool EditingControlWantsInputKey(global::System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & global::System.Windows.Forms.Keys.KeyCode)
			{
				case global::System.Windows.Forms.Keys.Prior:
				case global::System.Windows.Forms.Keys.Next:
					if (!this.valueChanged)
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.End:
				case global::System.Windows.Forms.Keys.Home:
					if (this.SelectionLength == this.Text.Length)
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.Left:
					// In left-to-right layout Left goes to the grid only from the start of the
					// text with no selection; in right-to-left layout, only from the end.
					if ((this.RightToLeft != global::System.Windows.Forms.RightToLeft.No || (this.SelectionLength == 0 && this.SelectionStart == 0)) && (this.RightToLeft != global::System.Windows.Forms.RightToLeft.Yes || (this.SelectionLength == 0 && this.SelectionStart == this.Text.Length)))
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.Up:
					// Up goes to the grid when there is no line break or the selection ends before
					// the first one; with "ab\ncd" the break is at index 2, so a caret at 4 stays
					// and a caret at 1 goes to the grid.
					if (this.Text.IndexOf('\n') < 0 || this.SelectionStart + this.SelectionLength < this.Text.IndexOf('\n'))
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.Right:
					if ((this.RightToLeft != global::System.Windows.Forms.RightToLeft.No || (this.SelectionLength == 0 && this.SelectionStart == this.Text.Length)) && (this.RightToLeft != global::System.Windows.Forms.RightToLeft.Yes || (this.SelectionLength == 0 && this.SelectionStart == 0)))
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.Down:
				{
					// Down stays in the box while a line break follows the selection end.
					int selectionEnd = this.SelectionStart + this.SelectionLength;
					if (this.Text.IndexOf('\n', selectionEnd) == -1)
					{
						break;
					}
					return true;
				}
				case global::System.Windows.Forms.Keys.Delete:
					if (this.SelectionLength <= 0 && this.SelectionStart >= this.Text.Length)
					{
						break;
					}
					return true;
				case global::System.Windows.Forms.Keys.Return:
					// Enter stays only when Shift is the sole modifier on a multiline box that
					// accepts returns.
					if ((keyData & (global::System.Windows.Forms.Keys.Shift | global::System.Windows.Forms.Keys.Control | global::System.Windows.Forms.Keys.Alt)) != global::System.Windows.Forms.Keys.Shift || !this.Multiline || !this.AcceptsReturn)
					{
						break;
					}
					return true;
			}
			return !dataGridViewWantsInputKey;
		}

		public virtual object GetEditingControlFormattedValue(global::System.Windows.Forms.DataGridViewDataErrorContexts context)
		{
			return this.Text;
		}

		/// <summary>
		/// Also runs when the grid sets EditingControlFormattedValue, since that assigns Text.
		/// </summary>
		private void NotifyDataGridViewOfValueChange()
		{
			this.valueChanged = true;
			this.dataGridView.NotifyCurrentCellDirty(true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.NotifyDataGridViewOfValueChange();
		}

		public virtual void PrepareEditingControlForEdit(bool selectAll)
		{
			if (selectAll)
			{
				this.SelectAll();
				return;
			}
			// Without selectAll the caret goes after the last character.
			this.SelectionStart = this.Text.Length;
		}

		[global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.LinkDemand, Flags = global::System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected override bool ProcessKeyEventArgs(ref global::System.Windows.Forms.Message m)
		{
			// Returning true consumes the message.
			global::System.Windows.Forms.Keys keys = (global::System.Windows.Forms.Keys)(int)m.WParam;
			if (keys == global::System.Windows.Forms.Keys.LineFeed)
			{
				// A LineFeed character with Control as the only modifier is swallowed when the box
				// would accept returns, so nothing is inserted.
				if (m.Msg == (int)global::PocketTable.Win32.WindowMessage.WM_CHAR && global::System.Windows.Forms.Control.ModifierKeys == global::System.Windows.Forms.Keys.Control && this.Multiline && this.AcceptsReturn)
				{
					return true;
				}
			}
			else if (keys == global::System.Windows.Forms.Keys.Return)
			{
				// Enter characters are swallowed except Shift+Enter on a multiline box that
				// accepts returns, which reaches the base class.
				if (m.Msg == (int)global::PocketTable.Win32.WindowMessage.WM_CHAR && !(global::System.Windows.Forms.Control.ModifierKeys == global::System.Windows.Forms.Keys.Shift && this.Multiline && this.AcceptsReturn))
				{
					return true;
				}
			}
			else if (keys == global::System.Windows.Forms.Keys.A)
			{
				// Ctrl+A selects all text at key-down.
				if (m.Msg == (int)global::PocketTable.Win32.WindowMessage.WM_KEYDOWN && global::System.Windows.Forms.Control.ModifierKeys == global::System.Windows.Forms.Keys.Control)
				{
					this.SelectAll();
					return true;
				}
			}
			return base.ProcessKeyEventArgs(ref m);
		}

		private static global::System.Windows.Forms.HorizontalAlignment TranslateAlignment(global::System.Windows.Forms.DataGridViewContentAlignment a)
		{
			// Right is tested before Center; anything else, including NotSet, maps to Left.
			if ((a & rightAlignments) != global::System.Windows.Forms.DataGridViewContentAlignment.NotSet)
			{
				return global::System.Windows.Forms.HorizontalAlignment.Right;
			}
			if ((a & centerAlignments) != global::System.Windows.Forms.DataGridViewContentAlignment.NotSet)
			{
				return global::System.Windows.Forms.HorizontalAlignment.Center;
			}
			return global::System.Windows.Forms.HorizontalAlignment.Left;
		}

		public virtual global::System.Windows.Forms.DataGridView EditingControlDataGridView
		{
			get
			{
				return this.dataGridView;
			}
			set
			{
				this.dataGridView = value;
			}
		}

		public virtual object EditingControlFormattedValue
		{
			get
			{
				return this.GetEditingControlFormattedValue(global::System.Windows.Forms.DataGridViewDataErrorContexts.Formatting);
			}
			set
			{
				// A non-string value throws InvalidCastException.
				this.Text = (string)value;
			}
		}

		public virtual int EditingControlRowIndex
		{
			get
			{
				return this.rowIndex;
			}
			set
			{
				this.rowIndex = value;
			}
		}

		public virtual bool EditingControlValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
			}
		}

		public virtual global::System.Windows.Forms.Cursor EditingPanelCursor
		{
			get
			{
				return global::System.Windows.Forms.Cursors.Default;
			}
		}

		public virtual bool RepositionEditingControlOnValueChange
		{
			get
			{
				return this.repositionOnValueChange;
			}
		}

		/// <summary>
		/// Each mask joins the three variants of one column or of the top row, so a single bitwise
		/// AND tests membership.
		/// </summary>
		static PaDataGridViewMultilineTextBoxEditingControl()
		{
			PaDataGridViewMultilineTextBoxEditingControl.centerAlignments = global::System.Windows.Forms.DataGridViewContentAlignment.TopCenter | global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter | global::System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
			PaDataGridViewMultilineTextBoxEditingControl.rightAlignments = global::System.Windows.Forms.DataGridViewContentAlignment.TopRight | global::System.Windows.Forms.DataGridViewContentAlignment.MiddleRight | global::System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
			PaDataGridViewMultilineTextBoxEditingControl.topAlignments = global::System.Windows.Forms.DataGridViewContentAlignment.TopLeft | global::System.Windows.Forms.DataGridViewContentAlignment.TopCenter | global::System.Windows.Forms.DataGridViewContentAlignment.TopRight;
		}

		private static readonly global::System.Windows.Forms.DataGridViewContentAlignment centerAlignments;

		private static readonly global::System.Windows.Forms.DataGridViewContentAlignment rightAlignments;

		private static readonly global::System.Windows.Forms.DataGridViewContentAlignment topAlignments;

		private global::System.Windows.Forms.DataGridView dataGridView;
		/// <summary>
		/// Set in ApplyCellStyleToEditingControl and reported through
		/// RepositionEditingControlOnValueChange.
		/// </summary>
		private bool repositionOnValueChange;

		private int rowIndex;

		private bool valueChanged;
	}
}
