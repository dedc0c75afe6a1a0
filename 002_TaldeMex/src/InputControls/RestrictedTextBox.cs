/*
 * A TextBox that filters typed characters by an InputMode and can block input through its own
 * ReadOnly flag. The constructor hooks OnKeyPressFilter to KeyPress, so SetMode changes the
 * filtering at any time. ReadOnly is enforced in WndProc rather than by the base control's
 * property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bootstrap;

namespace InputControls
{
	internal partial class RestrictedTextBox : TextBox
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InputMode GetMode()
		{
			return this.mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMode(InputMode value)
		{
			this.mode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestrictedTextBox()
		{
			StartupHelper.EnsureInitialized();
			this.ReadOnly = false;
			base.KeyPress += new KeyPressEventHandler(this.OnKeyPressFilter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTextBoxEvent(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Hides the base ReadOnly with a separate field, so the base TextBox's own read-only state
		/// is never changed here.
		/// </summary>
		public new bool ReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.readOnly;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.readOnly = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// While ReadOnly is set, the listed window messages are returned without reaching base
			// processing, so the control never sees them.
			if (this.ReadOnly && (m.Msg == 7 || m.Msg == 256 || m.Msg == 257 || m.Msg == 513 || m.Msg == 514 || m.Msg == 515 || m.Msg == 516 || m.Msg == 517 || m.Msg == 518))
			{
				return;
			}
			base.WndProc(ref m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnKeyPressFilter(object sender, KeyPressEventArgs e)
		{
			switch (this.mode)
			{
			case InputMode.PInt:
				// With one character left, backspace is turned into a null character so it no
				// longer erases it; for example, Text "5" stays "5".
				if (e.KeyChar == '\b' && this.Text.Length == 1)
				{
					e.KeyChar = '\0';
					return;
				}
				if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
				{
					e.Handled = true;
					return;
				}
				break;
			case InputMode.Filename:
				if (e.KeyChar == '\b' && this.Text.Length == 1)
				{
					e.KeyChar = '\0';
					return;
				}
				if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '\b')
				{
					e.Handled = true;
					return;
				}
				break;
			case InputMode.Normal:
			case InputMode.Password:
				break;
			// A mode outside the named cases returns without marking anything Handled, so every
			// key passes.
			default:
				return;
			}
		}

		private InputMode mode;

		private bool readOnly;
	}
}
