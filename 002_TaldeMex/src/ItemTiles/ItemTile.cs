/*
 * Shows an item as a tile with a picture, a caption and two rounded action buttons, and holds a
 * caller-supplied payload object. The constructor creates the child controls, wires hover, leave
 * and click handlers on the tile and on every child, and hides both buttons. Hovering shows the
 * enabled buttons in the hover colour, and leaving restores the normal look. A left mouse-down
 * routed to OnPanelMouseDown makes the tile active instead, which keeps that look and draws a
 * border until ResetAppearance. Resizes and changes to the layout properties re-run ArrangeParts,
 * which sizes every part from the current bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ItemTiles
{
	internal class ItemTile : UserControl
	{
		/// <summary>
		/// Selects the child that SetTextAndTip and SetPartEnabled act on. SetPartEnabled ignores
		/// Picture and Caption.
		/// </summary>
		public enum PartKind
		{
			PrimaryButton = 0,
			SecondaryButton = 1,
			Picture = 2,
			Caption = 3
		}

		public enum ButtonArrangement
		{
			Horizontal,
			Vertical
		}

		/// <summary>
		/// Hover, leave, mouse-down and ResetAppearance read the stored colours. Setting one only
		/// repaints, so BackColor keeps its old value until one of those handlers runs.
		/// </summary>
		public Color NormalColor
		{
			get
			{
				return this.normalColor;
			}
			set
			{
				this.normalColor = value;
				base.Invalidate();
			}
		}

		public Color HoverColor
		{
			get
			{
				return this.hoverColor;
			}
			set
			{
				this.hoverColor = value;
				base.Invalidate();
			}
		}

		public Color ActiveColor
		{
			get
			{
				return this.activeColor;
			}
			set
			{
				this.activeColor = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Passes straight through to the caption control's Text.
		/// </summary>
		public string LabelText
		{
			get
			{
				return this.nameLabel.Text;
			}
			set
			{
				this.nameLabel.Text = value;
				base.Invalidate();
			}
		}

		public string PrimaryButtonText
		{
			get
			{
				return this.primaryButton.Text;
			}
			set
			{
				this.primaryButton.Text = value;
				base.Invalidate();
			}
		}

		public string SecondaryButtonText
		{
			get
			{
				return this.secondaryButton.Text;
			}
			set
			{
				this.secondaryButton.Text = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Setting it re-runs ArrangeParts at once. If the content is still smaller than
		/// ButtonSize, that shows the message box.
		/// </summary>
		public ItemTile.ButtonArrangement Arrangement
		{
			get
			{
				return this.arrangement;
			}
			set
			{
				this.arrangement = value;
				this.ArrangeParts();
			}
		}

		/// <summary>
		/// Width is the minimum content width and, when not compact, the basis of each button's
		/// width. Height is the height of the button row. A value larger than the current content
		/// shows the message box and leaves the layout unchanged.
		/// </summary>
		public Size ButtonSize
		{
			get
			{
				return this.buttonSize;
			}
			set
			{
				this.buttonSize = value;
				this.ArrangeParts();
			}
		}

		/// <summary>
		/// When true, each button keeps half the content width and a lone primary button spans the
		/// full width. When false, wide buttons shrink to ButtonSize.Width - 2.
		/// </summary>
		public bool CompactButtons
		{
			get
			{
				return this.compactButtons;
			}
			set
			{
				this.compactButtons = value;
				this.ArrangeParts();
			}
		}

		/// <summary>
		/// Picture and Caption get only a tooltip, and their text argument is ignored. An empty
		/// toolTipText leaves any earlier tip on that part in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTextAndTip(ItemTile.PartKind part, string text, string toolTipText = "")
		{
			switch (part)
			{
			case ItemTile.PartKind.SecondaryButton:
				this.secondaryButton.Text = text;
				if (toolTipText != "")
				{
					this.toolTip.SetToolTip(this.secondaryButton, toolTipText);
				}
				break;
			case ItemTile.PartKind.PrimaryButton:
				this.primaryButton.Text = text;
				if (toolTipText != "")
				{
					this.toolTip.SetToolTip(this.primaryButton, toolTipText);
				}
				break;
			case ItemTile.PartKind.Picture:
				if (toolTipText != "")
				{
					this.toolTip.SetToolTip(this.pictureBox, toolTipText);
				}
				break;
			case ItemTile.PartKind.Caption:
				if (toolTipText != "")
				{
					this.toolTip.SetToolTip(this.nameLabel, toolTipText);
				}
				break;
			}
		}

		/// <summary>
		/// Only changes Enabled. A disabled button stays hidden on hover and mouse-down, and
		/// ArrangeParts moves the remaining button into its place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPartEnabled(ItemTile.PartKind part, bool enabled)
		{
			switch (part)
			{
			case ItemTile.PartKind.SecondaryButton:
				this.secondaryButton.Enabled = enabled;
				break;
			case ItemTile.PartKind.PrimaryButton:
				this.primaryButton.Enabled = enabled;
				break;
			}
		}

		/// <summary>
		/// Raised for clicks on the tile background, the picture or the caption. The tile is passed
		/// as sender, not the child that was clicked.
		/// </summary>
		public event EventHandler<MouseEventArgs> Clicked;

		public event EventHandler<MouseEventArgs> PrimaryClicked;

		public event EventHandler<MouseEventArgs> SecondaryClicked;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemTile(string itemName, Image itemImage, object itemUserData)
		{
			this.borderWidth = 2;
			this.primaryButton = new App.Controls.RoundedButton();
			this.secondaryButton = new App.Controls.RoundedButton();
			this.pictureBox = new PictureBox();
			this.nameLabel = new Labels.DefaultLabel();
			this.normalColor = Color.White;
			this.hoverColor = Color.FromArgb(252, 228, 220);
			this.activeColor = Color.FromArgb(245, 180, 157);
			this.buttonSize = new Size(40, 20);
			this.payload = itemUserData;
			base.AutoScaleMode = AutoScaleMode.Dpi;
			// Must run before BuildLayout, because it creates the container and the tooltip that
			// SetTextAndTip and Dispose use.
			this.InitializeComponent();
			this.BuildLayout(itemName, itemImage);
			// Hover and leave are wired on every part so the look follows the pointer anywhere on
			// the tile. Clicks are split so the buttons raise their own events instead of Clicked.
			base.MouseHover += this.OnItemMouseHover;
			base.MouseLeave += this.OnItemMouseLeave;
			base.MouseClick += this.OnMainClick;
			this.pictureBox.MouseHover += this.OnItemMouseHover;
			this.pictureBox.MouseLeave += this.OnItemMouseLeave;
			this.pictureBox.MouseClick += this.OnMainClick;
			this.nameLabel.MouseHover += this.OnItemMouseHover;
			this.nameLabel.MouseLeave += this.OnItemMouseLeave;
			this.nameLabel.MouseClick += this.OnMainClick;
			this.primaryButton.MouseHover += this.OnItemMouseHover;
			this.primaryButton.MouseLeave += this.OnItemMouseLeave;
			this.primaryButton.MouseClick += this.OnPrimaryClick;
			this.secondaryButton.MouseHover += this.OnItemMouseHover;
			this.secondaryButton.MouseLeave += this.OnItemMouseLeave;
			this.secondaryButton.MouseClick += this.OnSecondaryClick;
			// Both buttons stay hidden until hover or mouse-down shows them.
			this.secondaryButton.Visible = false;
			this.primaryButton.Visible = false;
			// Subscribed last, so only size changes after construction trigger ArrangeParts.
			base.Resize += this.OnTileResize;
		}

		/// <summary>
		/// Copying the delegate first means a handler removed between the null check and the call
		/// cannot cause a null call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMainClick(object sender, MouseEventArgs e)
		{
			EventHandler<MouseEventArgs> handler = this.Clicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnPrimaryClick(object sender, MouseEventArgs e)
		{
			EventHandler<MouseEventArgs> handler = this.PrimaryClicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSecondaryClick(object sender, MouseEventArgs e)
		{
			EventHandler<MouseEventArgs> handler = this.SecondaryClicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Returns the itemUserData object given to the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetPayload()
		{
			return this.payload;
		}

		/// <summary>
		/// Sets starting positions, sizes, fonts and colours. The first resize replaces the
		/// positions and sizes through ArrangeParts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildLayout(string itemName, Image itemImage)
		{
			base.ResumeLayout(true);
			((ISupportInitialize)this.pictureBox).BeginInit();
			this.primaryButton.Location = new Point(72, 124);
			this.primaryButton.Name = Resources3.StringTable.GetString2(250472);
			this.primaryButton.Size = new Size(75, 23);
			this.primaryButton.BackColor = Color.FromArgb(byte.MaxValue, 58, 24);
			this.primaryButton.FillColor = Color.FromArgb(byte.MaxValue, 58, 24);
			this.primaryButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.primaryButton.ForeColor = Color.White;
			this.primaryButton.TextColor = Color.White;
			this.primaryButton.TabIndex = 0;
			this.primaryButton.Text = Resources3.StringTable.GetString2(250490);
			this.primaryButton.Text = Resources3.StringTable.GetString2(250490);
			this.secondaryButton.Location = new Point(3, 121);
			this.secondaryButton.Name = Resources3.StringTable.GetString2(177676);
			this.secondaryButton.Size = new Size(63, 23);
			this.secondaryButton.BackColor = Color.FromArgb(byte.MaxValue, 58, 24);
			this.secondaryButton.FillColor = Color.FromArgb(byte.MaxValue, 58, 24);
			this.secondaryButton.ForeColor = Color.White;
			this.secondaryButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9.3f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.secondaryButton.TextColor = Color.White;
			this.secondaryButton.TabIndex = 0;
			this.secondaryButton.Text = Resources3.StringTable.GetString2(250504);
			this.pictureBox.Location = new Point(14, 3);
			this.pictureBox.Name = Resources3.StringTable.GetString2(169204);
			this.pictureBox.Size = new Size(118, 99);
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			this.pictureBox.Image = itemImage;
			// The image is stretched to whatever size ArrangeParts gives the picture box.
			this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.nameLabel.AutoSize = false;
			this.nameLabel.Location = new Point(12, 105);
			this.nameLabel.Name = Resources3.StringTable.GetString2(146722);
			this.nameLabel.Size = new Size(41, 12);
			this.nameLabel.TabIndex = 2;
			this.nameLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.nameLabel.Text = itemName;
			this.nameLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 10.7f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.Controls.Add(this.nameLabel);
			base.Controls.Add(this.pictureBox);
			base.Controls.Add(this.secondaryButton);
			base.Controls.Add(this.primaryButton);
			base.DoubleBuffered = true;
			((ISupportInitialize)this.pictureBox).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Worked example for a 150x150 tile with the default 40x20 buttons: the content is 148x148
		/// at (2,2), availableHeight is 126, and each button starts 74 wide at y 124.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ArrangeParts()
		{
			// The content rectangle starts at the border inside this control, and subtracts the
			// border only once from width and height.
			Rectangle rectangle = new Rectangle(this.borderWidth, this.borderWidth, base.Bounds.Width - this.borderWidth, base.Bounds.Height - this.borderWidth);
			if (rectangle.Width < this.buttonSize.Width || rectangle.Height < this.buttonSize.Height)
			{
				// Shows the message and returns early, so the parts keep their previous positions
				// and sizes.
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(250516), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
				return;
			}
			// availableHeight is the height above the button row. For example, a height of 150 with
			// button height 20 gives 150 - 20 - 2 = 128. The picture then gets 64 of it, the gap
			// 12 and the label 38.
			int availableHeight = rectangle.Height - this.buttonSize.Height - 2;
			this.primaryButton.Size = new Size((int)(rectangle.Width * 0.5), this.buttonSize.Height);
			this.secondaryButton.Size = new Size((int)(rectangle.Width * 0.5), this.buttonSize.Height);
			this.primaryButton.Location = new Point(rectangle.X + 2, availableHeight - 2);
			this.secondaryButton.Location = new Point(this.primaryButton.Right + 2, availableHeight - 2);
			// In the example, 74 > 40, so the primary moves to x 38 and the secondary to x 78, and
			// each becomes 38 wide.
			if (!this.compactButtons && this.primaryButton.Width > this.buttonSize.Width)
			{
				this.primaryButton.Location = new Point(rectangle.X + this.primaryButton.Width - this.buttonSize.Width + 2, this.primaryButton.Top);
				this.primaryButton.Width = this.buttonSize.Width - 2;
				this.secondaryButton.Location = new Point(this.primaryButton.Right + 2, this.secondaryButton.Top);
				this.secondaryButton.Width = this.buttonSize.Width - 2;
			}
			// A disabled secondary is hidden. Non-compact, the primary takes its place; compact,
			// the primary widens to the full content width.
			if (!this.secondaryButton.Enabled)
			{
				this.secondaryButton.Visible = false;
				if (!this.compactButtons)
				{
					this.primaryButton.Location = this.secondaryButton.Location;
				}
				else
				{
					this.primaryButton.Width = rectangle.Width;
				}
			}
			if (!this.primaryButton.Enabled)
			{
				this.primaryButton.Visible = false;
			}
			// In the example, the picture starts 148x63. Because 63 < 148 it is placed at x 2 +
			// 85/2 = 44 and made 63 wide.
			this.pictureBox.Size = new Size(rectangle.Width, (int)(availableHeight * 0.5));
			// A picture wider than tall is made square and centred horizontally. Otherwise it
			// keeps the full width and the height taken from availableHeight.
			if (this.pictureBox.Height < this.pictureBox.Width)
			{
				this.pictureBox.Location = new Point(rectangle.X + (this.pictureBox.Width - this.pictureBox.Height) / 2, rectangle.Y);
				this.pictureBox.Width = this.pictureBox.Height;
			}
			else
			{
				this.pictureBox.Location = new Point(rectangle.X, rectangle.Y + 2);
			}
			// The label starts at 65 + (int)12.6 = 77 in the example and is 148x37. It spans the
			// full width regardless of the picture.
			this.nameLabel.Location = new Point(rectangle.X, this.pictureBox.Bottom + (int)(availableHeight * 0.1));
			this.nameLabel.Size = new Size(rectangle.Width, (int)(availableHeight * 0.3));
			this.nameLabel.TextAlign = ContentAlignment.MiddleCenter;
			// Refresh repaints at once rather than waiting for the next paint cycle.
			this.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTileResize(object sender, EventArgs e)
		{
			// Skips zero-sized resizes, which would otherwise fail the size check and show the
			// message.
			if (base.Width > 0 && base.Height > 0)
			{
				this.ArrangeParts();
			}
		}

		/// <summary>
		/// The border is drawn only while the tile is active. base.OnPaint then raises Paint for
		/// any subscribers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			bool active = this.isActive;
			if (active)
			{
				Color color = Color.FromArgb(byte.MaxValue, 208, 200);
				Pen pen = new Pen(color, (float)this.borderWidth);
				e.Graphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				Rectangle rect = new Rectangle(0, 0, base.Width - this.borderWidth, base.Height - this.borderWidth);
				e.Graphics.DrawRectangle(pen, rect);
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Public so a container can attach it. It reacts only to the left button. After it runs,
		/// hover and leave no longer change the look.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnPanelMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (this.secondaryButton.Enabled)
				{
					this.secondaryButton.Visible = true;
				}
				bool enabled2 = this.primaryButton.Enabled;
				if (enabled2)
				{
					this.primaryButton.Visible = true;
				}
				this.isActive = true;
				this.BackColor = this.hoverColor;
			}
		}

		/// <summary>
		/// The only shown way to clear the active state, hide the buttons and restore the normal
		/// colour.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetAppearance()
		{
			this.secondaryButton.Visible = false;
			this.primaryButton.Visible = false;
			this.isActive = false;
			this.BackColor = this.normalColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnItemMouseHover(object sender, EventArgs e)
		{
			if (!this.isActive)
			{
				this.BackColor = this.hoverColor;
				if (this.secondaryButton.Enabled)
				{
					this.secondaryButton.Visible = true;
				}
				bool enabled2 = this.primaryButton.Enabled;
				if (enabled2)
				{
					this.primaryButton.Visible = true;
				}
			}
			// Invalidates even while active so the border is redrawn.
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnItemMouseLeave(object sender, EventArgs e)
		{
			if (!this.isActive)
			{
				this.BackColor = this.normalColor;
				this.secondaryButton.Visible = false;
				this.primaryButton.Visible = false;
			}
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// The container owns the tooltip, so disposing it also disposes the tooltip.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new ToolTip(this.components);
			base.SuspendLayout();
			this.Margin = new Padding(0);
			this.Name = Resources3.StringTable.GetString2(250548);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Handed back unchanged by GetPayload. It is protected so derived tiles can read it
		/// directly.
		/// </summary>
		protected object payload;

		/// <summary>
		/// Serves as both the content inset in ArrangeParts and the pen width of the active border.
		/// </summary>
		private int borderWidth;

		/// <summary>
		/// Set by OnPanelMouseDown and cleared by ResetAppearance. It blocks hover and leave
		/// changes and turns on the border in OnPaint.
		/// </summary>
		private bool isActive;

		private App.Controls.RoundedButton primaryButton;

		private App.Controls.RoundedButton secondaryButton;

		private PictureBox pictureBox;

		private Labels.DefaultLabel nameLabel;

		private Color normalColor;

		private Color hoverColor;

		private Color activeColor;

		private ItemTile.ButtonArrangement arrangement;

		private Size buttonSize;

		private bool compactButtons;

		private IContainer components;

		private ToolTip toolTip;
	}
}
