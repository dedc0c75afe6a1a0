/*
 * A single always-on-top settings window that animates the shapes selected in PowerPoint. The
 * static constructor builds the one instance, and GetInstance hands it out. Each of the two
 * buttons records a usage event and checks that shapes are selected. One button then applies a
 * step animation to the selection. The other randomizes the selection using the count and duration
 * fields, whose sliders and inputs are linked to each other in InitializeComponent.
 */
#pragma warning disable 1591

namespace AnimationTools3
{
    internal class AnimationSettingsForm : App.Common.TitleBarForm
    {
        TabSlideCore.TabSlideBase tabSlide;
        /// <summary>
        /// Set once by the static constructor. The instance constructor is private, so no other
        /// instance of this form can be made.
        /// </summary>
        static AnimationSettingsForm instance;
        System.ComponentModel.IContainer components;
        SyvoMex.PocketControls.PaButton.PaStyleButton buttonRandomize;
        SliderControls2.TrackSlider durationSlider;
        SliderControls2.TrackSlider countSlider;
        /// <summary>
        /// Its text is read as a single-precision number by the randomize handler.
        /// </summary>
        Controls2.NumericUpDown2 durationInput;
        Controls2.NumericUpDown2 countInput;
        Labels.DefaultLabel durationLabel;
        Labels.DefaultLabel countLabel;
        SyvoMex.PocketControls.PaButton.PaStyleButton buttonStepAnimation;
        SyvoMex.AnimCheckBox optionCheckBox;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AnimationSettingsForm GetInstance()
        {
            // Returns the shared instance, so values typed into the fields stay in place between
            // uses of the window.
            return instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AnimationSettingsForm()
        {
            InitializeComponent();
            // Keeps the window above ordinary windows while the user keeps working in the host
            // application.
            TopMost = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object a, System.EventArgs b)
        {
            // The window is hidden first, the termination event is raised next, and only then is
            // focus handed back to the application of the current animation.
            HideWindow();
            RaiseTerminated();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void afterActivated(object a, System.EventArgs b)
        {
            // This sets the enabled state only when the window is activated. The selection can
            // change afterwards, which is why both click handlers check it again.
            buttonStepAnimation.Enabled = buttonRandomize.Enabled = PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null);
            base.afterActivated(a, b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Form_VisibleChanged(object a, System.EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void buttonStepAnimation_Click(object a, System.EventArgs b)
        {
            // The usage event is recorded before the selection check, so a click made with nothing
            // selected is still counted.
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(230222), Resources3.StringTable.GetString2(123648), Resources3.StringTable.GetString2(59078), Resources3.StringTable.GetString2(230230));

            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                // With no shapes selected, a warning is shown and the handler returns without
                // touching the slide.
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(230254),
                    null, Resources3.StringTable.GetString2(55902),
                    default(Dialogs3.MessageDisplay.MessageButtons), true, true,
                    Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922),
                    -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning,
                    "", false);

                return;
            }
            // Holding Ctrl while clicking chains the shapes by pairs. The Office command runs only
            // when the call returns S_OK, so on failure the slide is left as the animator left it.
            SyvoMex.HRESULT hRESULT = PowerPointAnimation2.SlideAnimator.ApplyStepAnimation(PowerPointTools2.PowerPointHelpers.IsControlPressed() ? SlideAnimation.SlideAnimator.AnimationDirection.StepByPair : SlideAnimation.SlideAnimator.AnimationDirection.StepByStep, PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            if (hRESULT == SyvoMex.HRESULT.S_OK)
            {
                PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void buttonRandomize_Click(object a, System.EventArgs b)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(230222), Resources3.StringTable.GetString2(230278), Resources3.StringTable.GetString2(59078), Resources3.StringTable.GetString2(230288));

            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(230254),
                    null, Resources3.StringTable.GetString2(55902),
                    default(Dialogs3.MessageDisplay.MessageButtons), true, true,
                    Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922),
                    -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning,
                    "", false);

                return;
            }
            // Randomize mode is on if the checkbox is ticked or if Ctrl is held during the click.
            // The count and duration are taken from the input text through System.Convert. Text
            // that does not parse throws a FormatException, and this handler does not catch it.
            SlideAnimation2.ShapeAnimator.GetInstance().RandomizeShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange(),
                optionCheckBox.Checked || PowerPointTools2.PowerPointHelpers.IsControlPressed(), System.Convert.ToInt32(countInput.Text),
                System.Convert.ToSingle(durationInput.Text));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAfterFormDoubleClick()
        {
            PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Form_DoubleClick(object a, System.EventArgs b)
        {
            PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Form_MouseDoubleClick(object a, System.Windows.Forms.MouseEventArgs b)
        {
            PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // Owned components are released only on an explicit dispose. base.Dispose runs in both
            // cases.
            if (a)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(a);
        }

        /// <summary>
        /// Each slider and its input point at each other through LinkedInput and BoundControl, so
        /// moving one updates the other. The count field takes integers from 1 to 999. The duration
        /// field takes values from 0.01 to 99900, with two decimals and a step of 0.1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationSettingsForm));
            this.buttonRandomize = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.durationSlider = new SliderControls2.TrackSlider();
            this.durationInput = new Controls2.NumericUpDown2();
            this.countSlider = new SliderControls2.TrackSlider();
            this.countInput = new Controls2.NumericUpDown2();
            this.durationLabel = new Labels.DefaultLabel();
            this.countLabel = new Labels.DefaultLabel();
            this.buttonStepAnimation = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.optionCheckBox = new SyvoMex.AnimCheckBox();
            this.SuspendLayout();
            // 
            // buttonRandomize
            // 
            this.buttonRandomize.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5f);
            this.buttonRandomize.Location = new System.Drawing.Point(361, 121);
            this.buttonRandomize.Margin = new System.Windows.Forms.Padding(0);
            this.buttonRandomize.Name = Resources3.StringTable.GetString2(230312);
            this.buttonRandomize.Size = new System.Drawing.Size(99, 28);
            this.buttonRandomize.TabIndex = 82;
            this.buttonRandomize.TabStop = false;
            this.buttonRandomize.Text = Resources3.StringTable.GetString2(230342);
            this.HelpToolTip.SetToolTip(this.buttonRandomize, Resources3.StringTable.GetString2(230358));
            this.buttonRandomize.Click += new System.EventHandler(this.buttonRandomize_Click);
            // 
            // durationSlider
            // 
            this.durationSlider.BackColor = System.Drawing.Color.Transparent;
            this.durationSlider.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationSlider.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.durationSlider.BarInnerColor = System.Drawing.Color.White;
            this.durationSlider.LinkedInput = this.durationInput;
            this.durationSlider.ThumbSize = new System.Drawing.Size(8, 8);
            this.durationSlider.ThumbStyle = SliderControls2.TrackSlider.SliderStyle.square_5X5_1X1;
            this.durationSlider.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.durationSlider.ElapsedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.durationSlider.LargeChange = 5U;
            this.durationSlider.Location = new System.Drawing.Point(87, 86);
            this.durationSlider.Maximum = 99900;
            this.durationSlider.Name = Resources3.StringTable.GetString2(230424);
            this.durationSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.durationSlider.Size = new System.Drawing.Size(258, 18);
            this.durationSlider.SmallChange = 1U;
            this.durationSlider.TabIndex = 89;
            this.durationSlider.ThumbBorderColor = System.Drawing.Color.Gray;
            this.durationSlider.ThumbOuterColor = System.Drawing.Color.Gray;
            this.durationSlider.ThumbInnerColor = System.Drawing.Color.White;
            this.durationSlider.ThumbInnerSize = new System.Drawing.Size(6, 6);
            this.durationSlider.ThumbRoundWidth = 8;
            this.durationSlider.BarHeight = 6;
            this.durationSlider.Value = 2;
            // 
            // durationInput
            // 
            this.durationInput.BoundControl = this.durationSlider;
            this.durationInput.SetTagValue(null);
            this.durationInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.displayTextBox;
            this.durationInput.DecimalPlaces = 2;
            this.durationInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.durationInput.ShowUnit = true;
            this.durationInput.SetHideSelection(true);
            this.durationInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.durationInput.StepSize = 0.1F;
            this.durationInput.ValueType = App.Controls2.NumericTextBox.InputType.Single;
            this.durationInput.Location = new System.Drawing.Point(349, 83);
            this.durationInput.Margin = new System.Windows.Forms.Padding(1);
            this.durationInput.MaximumValue = 99900;
            this.durationInput.SetMaxLength(32767);
            this.durationInput.MinimumValue = 0.01;
            this.durationInput.MinimumSize = new System.Drawing.Size(2, 18);
            this.durationInput.MixedState = false;
            this.durationInput.SetMultiline(true);
            this.durationInput.Name = Resources3.StringTable.GetString2(230448);
            this.durationInput.Size = new System.Drawing.Size(111, 22);
            this.durationInput.UnitSuffix = Resources3.StringTable.GetString2(230464);
            this.durationInput.TabIndex = 91;
            this.durationInput.Text = Resources3.StringTable.GetString2(230472);
            this.durationInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.durationInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // countSlider
            // 
            this.countSlider.BackColor = System.Drawing.Color.Transparent;
            this.countSlider.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.countSlider.BarBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.countSlider.BarInnerColor = System.Drawing.Color.White;
            this.countSlider.LinkedInput = this.countInput;
            this.countSlider.ThumbSize = new System.Drawing.Size(8, 8);
            this.countSlider.ThumbStyle = SliderControls2.TrackSlider.SliderStyle.square_5X5_1X1;
            this.countSlider.ElapsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.countSlider.ElapsedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.countSlider.LargeChange = 5U;
            this.countSlider.Location = new System.Drawing.Point(87, 50);
            this.countSlider.Maximum = 999;
            this.countSlider.Minimum = 1;
            this.countSlider.Name = Resources3.StringTable.GetString2(230484);
            this.countSlider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.countSlider.Size = new System.Drawing.Size(258, 18);
            this.countSlider.SmallChange = 1U;
            this.countSlider.TabIndex = 90;
            this.countSlider.ThumbBorderColor = System.Drawing.Color.Gray;
            this.countSlider.ThumbOuterColor = System.Drawing.Color.Gray;
            this.countSlider.ThumbInnerColor = System.Drawing.Color.White;
            this.countSlider.ThumbInnerSize = new System.Drawing.Size(6, 6);
            this.countSlider.ThumbRoundWidth = 8;
            this.countSlider.BarHeight = 6;
            // 
            // countInput
            // 
            this.countInput.BoundControl = this.countSlider;
            this.countInput.SetTagValue(null);
            this.countInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.displayTextBox;
            this.countInput.DecimalPlaces = 1;
            this.countInput.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countInput.ShowUnit = true;
            this.countInput.SetHideSelection(true);
            this.countInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.countInput.StepSize = 1F;
            this.countInput.ValueType = App.Controls2.NumericTextBox.InputType.Integer;
            this.countInput.Location = new System.Drawing.Point(349, 51);
            this.countInput.Margin = new System.Windows.Forms.Padding(1);
            this.countInput.MaximumValue = 999;
            this.countInput.SetMaxLength(32767);
            this.countInput.MinimumValue = 1;
            this.countInput.MinimumSize = new System.Drawing.Size(2, 18);
            this.countInput.MixedState = false;
            this.countInput.SetMultiline(true);
            this.countInput.Name = Resources3.StringTable.GetString2(230508);
            this.countInput.Size = new System.Drawing.Size(111, 22);
            this.countInput.UnitSuffix = Resources3.StringTable.GetString2(230524);
            this.countInput.TabIndex = 92;
            this.countInput.Text = Resources3.StringTable.GetString2(64034);
            this.countInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.countInput.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // durationLabel
            // 
            this.durationLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9.5F);
            this.durationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.durationLabel.Location = new System.Drawing.Point(24, 86);
            this.durationLabel.Name = Resources3.StringTable.GetString2(194476);
            this.durationLabel.Size = new System.Drawing.Size(64, 19);
            this.durationLabel.TabIndex = 87;
            this.durationLabel.Text = Resources3.StringTable.GetString2(230532);
            // 
            // countLabel
            // 
            this.countLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9.5F);
            this.countLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.countLabel.Location = new System.Drawing.Point(24, 51);
            this.countLabel.Name = Resources3.StringTable.GetString2(165526);
            this.countLabel.Size = new System.Drawing.Size(64, 19);
            this.countLabel.TabIndex = 88;
            this.countLabel.Text = Resources3.StringTable.GetString2(230546);
            // 
            // buttonStepAnimation
            // 
            this.buttonStepAnimation.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
            this.buttonStepAnimation.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F);
            this.buttonStepAnimation.Location = new System.Drawing.Point(255, 121);
            this.buttonStepAnimation.Margin = new System.Windows.Forms.Padding(0);
            this.buttonStepAnimation.Name = Resources3.StringTable.GetString2(230560);
            this.buttonStepAnimation.Size = new System.Drawing.Size(102, 28);
            this.buttonStepAnimation.TabIndex = 93;
            this.buttonStepAnimation.TabStop = false;
            this.buttonStepAnimation.Text = Resources3.StringTable.GetString2(230578);
            this.HelpToolTip.SetToolTip(this.buttonStepAnimation, Resources3.StringTable.GetString2(230594));
            this.buttonStepAnimation.Click += new System.EventHandler(this.buttonStepAnimation_Click);
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.optionCheckBox.BindData = null;
            this.optionCheckBox.BRectangle = true;
            this.optionCheckBox.Checked = true;
            this.optionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optionCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.optionCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.optionCheckBox.Location = new System.Drawing.Point(28, 128);
            this.optionCheckBox.Name = Resources3.StringTable.GetString2(230640);
            this.optionCheckBox.Size = new System.Drawing.Size(147, 21);
            this.optionCheckBox.TabIndex = 94;
            this.optionCheckBox.Text = Resources3.StringTable.GetString2(230670);
            this.optionCheckBox.UseVisualStyleBackColor = true;
            // 
            // AnimationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(493, 164);
            this.Controls.Add(this.optionCheckBox);
            this.Controls.Add(this.buttonStepAnimation);
            this.Controls.Add(this.durationSlider);
            this.Controls.Add(this.countSlider);
            this.Controls.Add(this.durationInput);
            this.Controls.Add(this.countInput);
            this.Controls.Add(this.durationLabel);
            this.Controls.Add(this.countLabel);
            this.Controls.Add(this.buttonRandomize);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(230694);
            this.Text = Resources3.StringTable.GetString2(230728);
            this.VisibleChanged += new System.EventHandler(this.Form_VisibleChanged);
            this.DoubleClick += new System.EventHandler(this.Form_DoubleClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDoubleClick);
            this.Controls.SetChildIndex(this.buttonRandomize, 0);
            this.Controls.SetChildIndex(this.countLabel, 0);
            this.Controls.SetChildIndex(this.durationLabel, 0);
            this.Controls.SetChildIndex(this.countInput, 0);
            this.Controls.SetChildIndex(this.durationInput, 0);
            this.Controls.SetChildIndex(this.countSlider, 0);
            this.Controls.SetChildIndex(this.durationSlider, 0);
            this.Controls.SetChildIndex(this.buttonStepAnimation, 0);
            this.Controls.SetChildIndex(this.optionCheckBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AnimationSettingsForm()
        {
            // The static constructor runs once, before the type is first used. This guarantees
            // that GetInstance finds the form already built. If the form's construction throws
            // here, the whole type becomes unusable and later accesses fail with a
            // TypeInitializationException.
            instance = new AnimationSettingsForm();
        }
    }
}
