/*
 * Shows a borderless, double-buffered form kept out of the taskbar, with one exit button pinned to
 * its top-right corner. The constructor sets the button geometry fields, builds the controls and
 * then lays the button out. Later changes to the button size, either margin or the form's own size
 * rerun that same layout. Client-area hits are reported as caption hits, so the form can be
 * dragged from anywhere. The exit button disposes the form and reactivates the form stored in
 * ParentForm.
 */
using Layout;
using Resources3;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FloatingExitButton;

internal class ExitButtonForm : Form
{
	/// <summary>
	/// Hides Form.ParentForm. It is set only through SetParentForm and may stay null, which is why
	/// the click handler uses a null check.
	/// </summary>
	protected new Form ParentForm;

	private Size buttonSize;

	private int buttonTopMargin;

	private int buttonRightMargin;

	private IContainer components;

	private Button buttonExit;

	[DllImport("user32")]
	protected static extern bool AnimateWindow(IntPtr P_0, int P_1, int P_2);

	[DllImport("user32")]
	protected static extern bool ReleaseCapture();

	[DllImport("user32")]
	protected static extern bool SendMessage(IntPtr P_0, int P_1, int P_2, int P_3);

	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern int SetClassLong(IntPtr P_0, int P_1, int P_2);

	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern int GetClassLong(IntPtr P_0, int P_1);

	/// <summary>
	/// The three fields must be set before UpdateButtonLayout runs, and InitializeComponent must
	/// come first because the layout moves buttonExit. Reading Handle creates the window so its
	/// class style can be changed; the OR keeps the existing style bits and adds one more.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ExitButtonForm()
	{
		buttonSize = new Size(20, 20);
		buttonTopMargin = 2;
		buttonRightMargin = 2;
		InitializeComponent();
		base.ShowInTaskbar = false;
		SetClassLong(base.Handle, -26, GetClassLong(base.Handle, -26) | 0x20000);
		UpdateButtonLayout();
		base.Icon = new Icon(ImageResources.ImageResources2.LoadIconResource(), new Size(32, 32));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void SetParentForm(Form form)
	{
		ParentForm = form;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnFormLoaded(object sender, EventArgs e)
	{
		// Runs a 200 ms AnimateWindow effect when the form loads.
		AnimateWindow(base.Handle, 200, 262148);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void WndProc(ref Message m)
	{
		// A double-click inside the client rectangle that reports hit code 2 is relabelled as code
		// 1, so it is not handled as a caption double-click.
		if (m.Msg == 163)
		{
			Rectangle clientRectangle = base.ClientRectangle;
			Point point = PointToClient(new Point(unchecked((int)m.LParam.ToInt64())));
			if (clientRectangle.Contains(point))
			{
				IntPtr wParam = m.WParam;
				if (wParam.ToInt32() == 2)
				{
					m.WParam = new IntPtr(1);
				}
			}
		}
		base.WndProc(ref m);
		// After default hit-testing (message 132), a client result (1) becomes a caption result
		// (2), letting the user drag the form by its background. Child controls such as the button
		// still get their own hits.
		if (m.Msg == 132 && m.Result.ToInt32() == 1)
		{
			m.Result = new IntPtr(2);
		}
	}

	[Category("ButtonSetting")]
	[Description("按钮大小")]
	public Size ButtonSize
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return buttonSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			buttonSize = value;
			UpdateButtonLayout();
		}
	}

	[Category("ButtonSetting")]
	[Description("按钮顶部间距")]
	public int ButtonTopMargin
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return buttonTopMargin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			buttonTopMargin = value;
			UpdateButtonLayout();
		}
	}

	[Category("ButtonSetting")]
	[Description("按钮序列右侧位置间距")]
	public int ButtonRightMargin
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return buttonRightMargin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			buttonRightMargin = value;
			UpdateButtonLayout();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnButtonLayoutChanged(object sender, EventArgs e)
	{
		UpdateButtonLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateButtonLayout()
	{
		// Pins the button to the right edge: x = Width − scaled right margin − scaled width. With
		// the defaults, a scale factor of 1 and the 541-pixel form, the button is 20×20 at (519,
		// 2).
		Size newSize = GeometryHelper.ScaleSizeToDpi(ButtonSize);
		buttonExit.Location = new Point(Width - GeometryHelper.ScaleIntToDpi(ButtonRightMargin) - newSize.Width, GeometryHelper.ScaleIntToDpi(ButtonTopMargin));
		buttonExit.Size = newSize;
		Invalidate();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void buttonExit_Click(object sender, EventArgs e)
	{
		// Disposing closes this form, and then the stored ParentForm, if any, gets focus back.
		base.Dispose();
		ParentForm?.Activate();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnFormSizeChanged(object sender, EventArgs e)
	{
		UpdateButtonLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		new ComponentResourceManager(typeof(ExitButtonForm));
		buttonExit = new Button();
		SuspendLayout();
		buttonExit.BackColor = Color.White;
		buttonExit.BackgroundImage = (Image)ImageResources.ImageResources2.LoadBitmap03();
		buttonExit.BackgroundImageLayout = ImageLayout.Stretch;
		buttonExit.FlatAppearance.BorderSize = 0;
		buttonExit.FlatStyle = FlatStyle.Flat;
		buttonExit.Location = new Point(506, 5);
		buttonExit.Margin = new Padding(0);
		buttonExit.Name = StringTable.GetString2(132106);
		buttonExit.Size = new Size(26, 26);
		buttonExit.TabIndex = 19;
		buttonExit.UseVisualStyleBackColor = false;
		buttonExit.Click += buttonExit_Click;
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.BackgroundImage = (Image)ImageResources.ImageResources2.LoadBitmap082();
		base.BackgroundImageLayout = ImageLayout.Stretch;
		ClientSize = new Size(541, 262);
		Controls.Add(buttonExit);
		DoubleBuffered = true;
		FormBorderStyle = FormBorderStyle.None;
		Name = StringTable.GetString2(408780);
		base.ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Show;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.GetString2(408818);
		Load += OnFormLoaded;
		SizeChanged += OnFormSizeChanged;
		ResumeLayout(false);
	}
}
