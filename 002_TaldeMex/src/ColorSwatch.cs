/*
 * Shows a small clickable square whose BackColor is its colour value. A click places a colour
 * picker drop-down below the square, seeds the picker with the current colour, raises the opening
 * callbacks and shows it; the picker is shared by every swatch. CloseDropdown raises the closed
 * callbacks and, on commit, stores the picked colour and notifies both change-callback lists.
 * Callbacks live in plain delegate fields, and the Add and Remove methods swap them without locks.
 * Paint fills the square and draws a border while hovered, or when the colour matches the parent's
 * background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DropdownControls;
using Resources3;

internal class ColorSwatch : DropdownHostControl
{
	/// <summary>
	/// Both change delegates fire on the same changes; this one receives only the colour, while
	/// ColorChangedHandler also receives the sender.
	/// </summary>
	internal delegate void ValueChangedHandler(Color color);

	internal delegate void ColorChangedHandler(object sender, Color color);

	/// <summary>
	/// Built once by the first swatch's constructor and shared by all swatches, so the host is
	/// always built around that first instance.
	/// </summary>
	private static ColorPicker colorPicker;

	private static DropDownHost<Color> dropDownHost;

	private ColorSwatch.ValueChangedHandler valueChanged;

	private ColorSwatch.ColorChangedHandler colorChanged;

	private EventHandler dropDownOpening;

	private EventHandler dropDownClosed;

	/// <summary>
	/// Set by MouseHover and cleared by MouseLeave; Paint draws the hover border while it is true.
	/// </summary>
	private bool isHovered;

	private IContainer components;

	public Color Value
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.BackColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Callbacks fire only on a real change, although the control repaints either way.
			// Color's == also compares named-colour state, so replacing Color.Red with
			// FromArgb(255,0,0) counts as a change.
			bool flag = this.BackColor != value;
			this.BackColor = value;
			this.Invalidate();
			if (flag)
			{
				if (this.valueChanged != null)
				{
					this.valueChanged.Invoke(value);
				}
				if (this.colorChanged != null)
				{
					this.colorChanged(this, value);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ColorSwatch()
	{
		this.InitializeComponent();
		if (ColorSwatch.colorPicker == null)
		{
			ColorSwatch.dropDownHost = new DropDownHost<Color>(this);
			ColorSwatch.colorPicker = new ColorPicker();
			ColorSwatch.dropDownHost.SetDropdownControl(ColorSwatch.colorPicker);
			ColorSwatch.dropDownHost.TopMost = true;
		}
		base.DoubleBuffered = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddValueChanged(ColorSwatch.ValueChangedHandler handler)
	{
		// Lock-free add: build the combined list from a snapshot, then install it with
		// CompareExchange only if the field still holds that snapshot. If another thread got there
		// first, retry with the value it stored. This works because delegates are immutable.
		ColorSwatch.ValueChangedHandler current = this.valueChanged;
		ColorSwatch.ValueChangedHandler previous;
		do
		{
			previous = current;
			ColorSwatch.ValueChangedHandler value = (ColorSwatch.ValueChangedHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<ColorSwatch.ValueChangedHandler>(ref this.valueChanged, value, previous);
		}
		while (current != previous);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveValueChanged(ColorSwatch.ValueChangedHandler handler)
	{
		// Same retry loop as the add; removing a handler that is not in the list leaves the list
		// unchanged.
		ColorSwatch.ValueChangedHandler current = this.valueChanged;
		ColorSwatch.ValueChangedHandler previous;
		do
		{
			previous = current;
			ColorSwatch.ValueChangedHandler value = (ColorSwatch.ValueChangedHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<ColorSwatch.ValueChangedHandler>(ref this.valueChanged, value, previous);
		}
		while (current != previous);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddColorChanged(ColorSwatch.ColorChangedHandler handler)
	{
		// Same compare-and-swap pattern, applied to the colorChanged list.
		ColorSwatch.ColorChangedHandler current = this.colorChanged;
		ColorSwatch.ColorChangedHandler previous;
		do
		{
			previous = current;
			ColorSwatch.ColorChangedHandler value = (ColorSwatch.ColorChangedHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange<ColorSwatch.ColorChangedHandler>(ref this.colorChanged, value, previous);
		}
		while (current != previous);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveColorChanged(ColorSwatch.ColorChangedHandler handler)
	{
		ColorSwatch.ColorChangedHandler current = this.colorChanged;
		ColorSwatch.ColorChangedHandler previous;
		do
		{
			previous = current;
			ColorSwatch.ColorChangedHandler value = (ColorSwatch.ColorChangedHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange<ColorSwatch.ColorChangedHandler>(ref this.colorChanged, value, previous);
		}
		while (current != previous);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddDropDownOpening(EventHandler handler)
	{
		// Same compare-and-swap pattern, applied to the opening callbacks.
		EventHandler eventHandler = this.dropDownOpening;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.dropDownOpening, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveDropDownOpening(EventHandler handler)
	{
		EventHandler eventHandler = this.dropDownOpening;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.dropDownOpening, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddDropDownClosed(EventHandler handler)
	{
		// Same compare-and-swap pattern, applied to the closed callbacks.
		EventHandler eventHandler = this.dropDownClosed;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.dropDownClosed, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveDropDownClosed(EventHandler handler)
	{
		EventHandler eventHandler = this.dropDownClosed;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.dropDownClosed, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CloseDropdown(bool commit)
	{
		// Closed callbacks run before a commit is applied, so they still see the old colour.
		if (this.dropDownClosed != null)
		{
			this.dropDownClosed(this, EventArgs.Empty);
		}
		if (commit)
		{
			// Writes BackColor directly instead of going through Value, so both change lists fire
			// on every commit, even when the picked colour equals the current one.
			this.BackColor = ColorSwatch.colorPicker.GetColor();
			if (this.valueChanged != null)
			{
				this.valueChanged.Invoke(ColorSwatch.colorPicker.GetColor());
			}
			if (this.colorChanged != null)
			{
				this.colorChanged(this, ColorSwatch.colorPicker.GetColor());
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ColorSwatch_Click(object sender, EventArgs e)
	{
		// Uses the same placement rules as the range bar: 2 px below the control, right-aligned or
		// moved above when it would overflow the working area, and clamped to 0.
		Point p = this.Parent.PointToScreen(this.Location);
		p.Y += this.Height + 2;
		Rectangle rectangle = this.Parent.RectangleToScreen(this.Bounds);
		Rectangle workingArea = Screen.GetWorkingArea(this);
		if (p.X + ColorSwatch.dropDownHost.Width > workingArea.Right)
		{
			p.X = rectangle.Right - ColorSwatch.dropDownHost.Width;
		}
		if (p.X < 0)
		{
			p.X = 0;
		}
		if (p.Y + ColorSwatch.dropDownHost.Height > workingArea.Bottom)
		{
			p.Y = rectangle.Top - ColorSwatch.dropDownHost.Height;
		}
		if (p.Y < 0)
		{
			p.Y = 0;
		}
		ColorSwatch.dropDownHost.Location = p;
		// The picker is seeded before the opening callbacks run, and both happen before the
		// drop-down is shown.
		ColorSwatch.colorPicker.SetColor(this.BackColor);
		if (this.dropDownOpening != null)
		{
			this.dropDownOpening(this, EventArgs.Empty);
		}
		ColorSwatch.dropDownHost.ShowDropdown(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ColorSwatch_MouseHover(object sender, EventArgs e)
	{
		this.isHovered = true;
		this.Invalidate();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ColorSwatch_MouseLeave(object sender, EventArgs e)
	{
		this.isHovered = false;
		this.Invalidate();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ColorSwatch_Paint(object sender, PaintEventArgs e)
	{
		e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
		if (this.isHovered)
		{
			Color red = Color.Red;
			Color backColor = this.BackColor;
			// The hover border is the per-channel average with red; for example, blue (0,0,255)
			// gives (127,0,127), since the fractions are truncated.
			Color color = Color.FromArgb((int)(((float)backColor.R + red.R) / 2f), (int)(((float)this.BackColor.G + red.G) / 2f), (int)(((float)this.BackColor.B + red.B) / 2f));
			// The rectangle is inset by one pixel on the left and shortened on the right and
			// bottom, so the outline stays inside the client area.
			e.Graphics.DrawRectangle(new Pen(color, 1f), new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 1));
			return;
		}
		// When not hovered, a border is drawn only if all four ARGB channels equal the parent's
		// background, so the swatch stays visible against it. The border uses the inverted RGB,
		// for example (240,240,240) becomes (15,15,15).
		Control parent = this.Parent;
		if (parent != null)
		{
			Color backColor = parent.BackColor;
			if (backColor.R == this.BackColor.R)
			{
				Color backColor2 = parent.BackColor;
				if (backColor2.G == this.BackColor.G)
				{
					Color backColor3 = parent.BackColor;
					if (backColor3.B == this.BackColor.B)
					{
						Color backColor4 = parent.BackColor;
						if (backColor4.A == this.BackColor.A)
						{
							Color color2 = Color.FromArgb(255 - this.BackColor.R, 255 - this.BackColor.G, 255 - this.BackColor.B);
							e.Graphics.DrawRectangle(new Pen(color2, 1f), new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 1));
						}
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Sets the default colour to Lime and the size to 22×21, and wires the click, paint and hover
	/// handlers that drive the swatch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.Lime;
		base.Margin = new Padding(0);
		base.Name = StringTable.GetString2(341900);
		base.Size = new Size(22, 21);
		base.Click += this.ColorSwatch_Click;
		base.Paint += this.ColorSwatch_Paint;
		base.MouseLeave += this.ColorSwatch_MouseLeave;
		base.MouseHover += this.ColorSwatch_MouseHover;
		base.ResumeLayout(false);
	}
}
