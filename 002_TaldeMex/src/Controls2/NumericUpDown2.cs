using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Controls2;
using SliderControls2;

namespace Controls2
{
    /// <summary>
    /// Entry box with up/down buttons: a NumericTextBox (input type, range, unit suffix, decimal
    /// places, mixed state) framed by two step buttons that add or take StepSize. LayoutType places
    /// the buttons (stacked at the right, one on each side, or none). A TrackSlider can be bound
    /// to it (BindControl), after which each follows the other's changes and the slider takes the box's
    /// range.
    /// </summary>
    [DefaultEvent("TextChanged")]
    internal class NumericUpDown2 : UserControl
    {
        /// <summary>Where the step buttons stand (or whether there are any).</summary>
        public enum LayoutKind
        {
            Default = 0,
            Standard,
            Normal,
            Spinner,
            SpinButtons,
            SpinRight,
            Spin,
            UpDown,
            UpDownRight,
            WithSpinner,
            ButtonsRight,
            Compact,
            Round,
            Stretch,
            Fill,
            Int,
            Decimal,
            DecimalPlace_2,
            Single,
            One,
            NumberFormatCustomSingle,
            ConstantWithChinese,
            Left,
            Horizontal,
            Sequential,
            BoxAndBar,
            Range,
            None,
            TextOnly,
            Plain,
            Flat,
            NoLabel,
            Inline,
            TextWithUnit,
            Underline,
            BottomLine,
            Bottom,
            displayTextBox
        }

        private readonly NumericTextBox valueBox;
        private readonly Button upButton;
        private readonly Button downButton;
        private LayoutKind layoutType = LayoutKind.Default;
        private float stepSize = 1f;
        private object tagValue;
        private TrackSlider boundControl;
        private bool syncing;
        private string hintText = "";

        private const int EM_SETCUEBANNER = 0x1501;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        public NumericUpDown2()
        {
            this.valueBox = new NumericTextBox();
            this.valueBox.BorderStyle = BorderStyle.None;
            this.valueBox.TextChanged += (s, e) => this.OnTextChanged(e);
            this.valueBox.ValueChanged += this.OnBoxValueChanged;
            this.valueBox.HandleCreated += (s, e) =>
            {
                if (this.hintText != "")
                {
                    SendMessage(this.valueBox.Handle, EM_SETCUEBANNER, new IntPtr(1), this.hintText);
                }
            };
            this.upButton = MakeStepButton("▲");
            this.downButton = MakeStepButton("▼");
            this.upButton.Click += (s, e) => this.Step(1);
            this.downButton.Click += (s, e) => this.Step(-1);
            this.Controls.Add(this.valueBox);
            this.Controls.Add(this.upButton);
            this.Controls.Add(this.downButton);
            this.BackColor = SystemColors.Window;
            this.Padding = new Padding(1);
            this.Size = new Size(80, 24);
            this.ArrangeParts();
        }

        private static Button MakeStepButton(string glyph)
        {
            Button button = new Button
            {
                Text = glyph,
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
                Font = new Font(SystemFonts.DefaultFont.FontFamily, 5f),
                Padding = new Padding(0),
                Margin = new Padding(0)
            };
            button.FlatAppearance.BorderSize = 0;
            return button;
        }

        private bool HasButtons
        {
            get
            {
                switch (this.layoutType)
                {
                    case LayoutKind.None:
                    case LayoutKind.TextOnly:
                    case LayoutKind.Plain:
                    case LayoutKind.Flat:
                    case LayoutKind.NoLabel:
                    case LayoutKind.Inline:
                    case LayoutKind.TextWithUnit:
                    case LayoutKind.Underline:
                    case LayoutKind.BottomLine:
                    case LayoutKind.Bottom:
                    case LayoutKind.displayTextBox:
                        return false;
                    default:
                        return true;
                }
            }
        }

        private bool ButtonsOnBothSides
        {
            get
            {
                return this.layoutType == LayoutKind.Left || this.layoutType == LayoutKind.Horizontal || this.layoutType == LayoutKind.Sequential || this.layoutType == LayoutKind.BoxAndBar || this.layoutType == LayoutKind.Range;
            }
        }

        private void ArrangeParts()
        {
            Rectangle r = this.ClientRectangle;
            r = new Rectangle(r.X + this.Padding.Left, r.Y + this.Padding.Top, Math.Max(0, r.Width - this.Padding.Horizontal), Math.Max(0, r.Height - this.Padding.Vertical));
            bool buttons = this.HasButtons;
            this.upButton.Visible = buttons;
            this.downButton.Visible = buttons;
            int textHeight = this.valueBox.PreferredHeight;
            if (!buttons)
            {
                this.valueBox.Bounds = new Rectangle(r.X + 2, r.Y + Math.Max(0, (r.Height - textHeight) / 2), Math.Max(0, r.Width - 4), textHeight);
                return;
            }
            int bw = Math.Min(16, r.Width / 3);
            if (this.ButtonsOnBothSides)
            {
                this.downButton.Bounds = new Rectangle(r.X, r.Y, bw, r.Height);
                this.upButton.Bounds = new Rectangle(r.Right - bw, r.Y, bw, r.Height);
                this.valueBox.Bounds = new Rectangle(r.X + bw + 2, r.Y + Math.Max(0, (r.Height - textHeight) / 2), Math.Max(0, r.Width - bw * 2 - 4), textHeight);
            }
            else
            {
                int half = r.Height / 2;
                this.upButton.Bounds = new Rectangle(r.Right - bw, r.Y, bw, half);
                this.downButton.Bounds = new Rectangle(r.Right - bw, r.Y + half, bw, r.Height - half);
                this.valueBox.Bounds = new Rectangle(r.X + 2, r.Y + Math.Max(0, (r.Height - textHeight) / 2), Math.Max(0, r.Width - bw - 4), textHeight);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.ArrangeParts();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
            {
                if (this.layoutType == LayoutKind.Underline || this.layoutType == LayoutKind.BottomLine || this.layoutType == LayoutKind.Bottom)
                {
                    e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
                }
                else
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            this.valueBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.valueBox.Font = this.Font;
            this.ArrangeParts();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.valueBox.Enabled = this.Enabled;
            this.upButton.Enabled = this.Enabled;
            this.downButton.Enabled = this.Enabled;
        }

        /// <summary>Adds (direction 1) or takes (-1) one step, kept within the range.</summary>
        private void Step(int direction)
        {
            double current = this.valueBox.Value;
            if (current < this.MinimumValue && this.valueBox.Text.Trim() == "")
            {
                current = this.MinimumValue;
            }
            double next = Math.Round(current + direction * (double)this.stepSize, Math.Max(0, Math.Min(15, this.DecimalPlaces + 2)));
            next = Math.Max(this.MinimumValue, Math.Min(this.MaximumValue, next));
            this.valueBox.Value = next;
            this.valueBox.CommitValue();
            if (direction > 0)
            {
                this.upClicked?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                this.downClicked?.Invoke(this, EventArgs.Empty);
            }
        }

        private event EventHandler upClicked;
        private event EventHandler downClicked;
        private event EventHandler valueChanged;

        private void OnBoxValueChanged(object sender, EventArgs e)
        {
            this.PushToSlider();
            this.valueChanged?.Invoke(this, e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (this.HasButtons && this.Enabled)
            {
                this.Step(e.Delta > 0 ? 1 : -1);
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return this.valueBox.Text; }
            set
            {
                this.valueBox.Text = value;
                this.PushToSlider();
            }
        }

        [Category("扩展属性")]
        public LayoutKind LayoutType
        {
            get { return this.layoutType; }
            set
            {
                this.layoutType = value;
                this.ArrangeParts();
                this.Invalidate();
            }
        }

        [Category("扩展属性")]
        public double MinimumValue
        {
            get { return this.valueBox.MinValue; }
            set
            {
                this.valueBox.MinValue = value;
                this.PushRangeToSlider();
            }
        }

        [Category("扩展属性")]
        public double MaximumValue
        {
            get { return this.valueBox.MaxValue; }
            set
            {
                this.valueBox.MaxValue = value;
                this.PushRangeToSlider();
            }
        }

        public double MinValue
        {
            get { return this.MinimumValue; }
            set { this.MinimumValue = value; }
        }

        public double MaxValue
        {
            get { return this.MaximumValue; }
            set { this.MaximumValue = value; }
        }

        [Category("扩展属性")]
        public float StepSize
        {
            get { return this.stepSize; }
            set { this.stepSize = value; }
        }

        [Category("扩展属性")]
        public int DecimalPlaces
        {
            get { return this.valueBox.DecimalPlaces; }
            set { this.valueBox.DecimalPlaces = value; }
        }

        [Category("扩展属性")]
        public NumericTextBox.InputType ValueType
        {
            get { return this.valueBox.AllowedInputType; }
            set { this.valueBox.AllowedInputType = value; }
        }

        public NumericTextBox.InputType InputMode
        {
            get { return this.ValueType; }
            set { this.ValueType = value; }
        }

        /// <summary>Grey hint shown in the empty box.</summary>
        public string HintText
        {
            get { return this.hintText; }
            set
            {
                this.hintText = value ?? "";
                if (this.valueBox.IsHandleCreated)
                {
                    SendMessage(this.valueBox.Handle, EM_SETCUEBANNER, new IntPtr(1), this.hintText);
                }
            }
        }

        [Category("扩展属性")]
        public string UnitSuffix
        {
            get { return this.valueBox.Unit; }
            set { this.valueBox.Unit = value; }
        }

        [Category("扩展属性")]
        public bool ShowUnit
        {
            get { return this.valueBox.ShowUnit; }
            set { this.valueBox.ShowUnit = value; }
        }

        [Category("扩展属性")]
        public bool MixedState
        {
            get { return this.valueBox.IsMixed; }
            set { this.valueBox.IsMixed = value; }
        }

        public Color TextColor
        {
            get { return this.valueBox.ForeColor; }
            set { this.valueBox.ForeColor = value; }
        }

        /// <summary>The slider that shows the same value (see BindControl).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TrackSlider BoundControl
        {
            get { return this.boundControl; }
            set
            {
                if (this.boundControl == value)
                {
                    return;
                }
                if (this.boundControl != null)
                {
                    this.boundControl.ValueChanged -= this.OnSliderValueChanged;
                }
                this.boundControl = value;
                if (value != null)
                {
                    value.ValueChanged += this.OnSliderValueChanged;
                    if (value.LinkedInput != this)
                    {
                        value.LinkedInput = this;
                    }
                    this.PushRangeToSlider();
                }
            }
        }

        /// <summary>Links a slider and an entry box so that each follows the other.</summary>
        public static void BindControl(TrackSlider slider, NumericUpDown2 input)
        {
            if (slider == null || input == null)
            {
                return;
            }
            input.BoundControl = slider;
        }

        private void OnSliderValueChanged(object sender, EventArgs e)
        {
            if (this.syncing || this.boundControl == null)
            {
                return;
            }
            this.syncing = true;
            try
            {
                this.valueBox.Value = this.boundControl.Value;
                this.valueBox.CommitValue();
            }
            finally
            {
                this.syncing = false;
            }
        }

        private void PushRangeToSlider()
        {
            if (this.boundControl == null)
            {
                return;
            }
            int min = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Ceiling(this.MinimumValue)));
            int max = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Floor(this.MaximumValue)));
            if (max < min)
            {
                max = min;
            }
            this.boundControl.Minimum = min;
            this.boundControl.Maximum = max;
        }

        private void PushToSlider()
        {
            if (this.syncing || this.boundControl == null)
            {
                return;
            }
            double value = this.valueBox.Value;
            if (double.IsNaN(value))
            {
                return;
            }
            this.syncing = true;
            try
            {
                this.PushRangeToSlider();
                int v = (int)Math.Round(Math.Max(this.boundControl.Minimum, Math.Min(this.boundControl.Maximum, value)));
                this.boundControl.Value = v;
            }
            finally
            {
                this.syncing = false;
            }
        }

        public void SetTextAlign(HorizontalAlignment align)
        {
            this.valueBox.TextAlign = align;
        }

        public void SetMultiline(bool multiline)
        {
            this.valueBox.Multiline = multiline;
            this.ArrangeParts();
        }

        public void SetMaxLength(int length)
        {
            this.valueBox.MaxLength = length;
        }

        public void SetHideSelection(bool hide)
        {
            this.valueBox.HideSelection = hide;
        }

        /// <summary>Object the box edits (e.g. an effect); kept for the event handlers.</summary>
        public void SetTagValue(object value)
        {
            this.tagValue = value;
        }

        public object GetTagValue()
        {
            return this.tagValue;
        }

        public object GetTag()
        {
            return this.tagValue;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ObjValue
        {
            get { return this.tagValue; }
            set { this.tagValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object BindData
        {
            get { return this.tagValue; }
            set { this.tagValue = value; }
        }

        public void AddValueChangedHandler(EventHandler handler)
        {
            this.valueChanged += handler;
        }

        public void RemoveValueChangedHandler(EventHandler handler)
        {
            this.valueChanged -= handler;
        }

        /// <summary>Confirms the typed text: range check, formatting and ValueChanged.</summary>
        public void CommitText()
        {
            this.valueBox.CommitValue();
            this.PushToSlider();
        }

        public void AddTextDoubleClickHandler(EventHandler handler)
        {
            this.valueBox.DoubleClick += handler;
        }

        public void AddUpClickedHandler(EventHandler handler)
        {
            this.upClicked += handler;
        }

        public void AddDownClickedHandler(EventHandler handler)
        {
            this.downClicked += handler;
        }

        /// <summary>Confirms the typed text (range check, formatting, ValueChanged) and redraws.</summary>
        public void RefreshValueBox()
        {
            this.valueBox.CommitValue();
            this.valueBox.Invalidate();
            this.PushToSlider();
        }

        public void MoveCaretToEnd()
        {
            this.valueBox.SelectionStart = this.valueBox.TextLength;
            this.valueBox.SelectionLength = 0;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.valueBox.Focus();
        }
    }
}
