/*
 * Shows a small dialog that either adds or removes a pair of zero-size rectangles just outside the
 * slide area, on the selected slides, on their custom layouts or on their masters. The constructor
 * sets the mode from its flag and relabels or hides options to match. The OK handler reads the
 * chosen radio button; for layouts and masters it first gathers them from the selected slides
 * without repeats. Each add method clears earlier tagged rectangles, places one rectangle at minus
 * depth on both axes and one at slide size plus depth, and tags both with the key the delete
 * helpers search for. The dialog disposes itself once the work is done.
 */
using Resources3;
using Dialogs3;
using App.Common;
namespace PowerPointTools
{
    //假斜面
    internal class PageSizeDialog : TitleBarForm
    {
        //是否删除假斜面
        private bool isDeleteMode;
        //添加组件
        private System.ComponentModel.IContainer components = null;

        //确定
        private App.Controls.RoundedButton okButton;

        //项目组
        private App.Layout.DesignPanel optionsPanel;

        //提示
        private System.Windows.Forms.ToolTip toolTip;

        //母版
        private SyvoMex.QuickControl.AnimRadioButton masterRadioButton;

        //版式
        private SyvoMex.QuickControl.AnimRadioButton layoutRadioButton;

        //幻灯片
        private SyvoMex.QuickControl.AnimRadioButton slideRadioButton;

        //深度
        private Controls2.NumericUpDown2 depthUpDown;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PageSizeDialog(bool a = false) : base()
        {
            InitializeComponent();

            // Stored for OkButton_Click, which branches on it; nothing else changes it, so the
            // mode is fixed for the life of the dialog.
            this.isDeleteMode = a;
            if (this.isDeleteMode)
            {
                this.Text = Resources3.StringTable.GetString2(401840);

                slideRadioButton.Text = Resources3.StringTable.GetString2(401858);
                layoutRadioButton.Text = Resources3.StringTable.GetString2(401884);

                // In delete mode the selected slides alone are the default target.
                slideRadioButton.Checked = true;

                // Delete mode offers two choices, slides alone or slides with their layouts and
                // masters, so the master button and the depth box are hidden.
                masterRadioButton.Visible = false;
                depthUpDown.Visible = false;
            }
            else
            {
                this.Text = Resources3.StringTable.GetString2(401906);

                slideRadioButton.Text = Resources3.StringTable.GetString2(401924);
                layoutRadioButton.Text = Resources3.StringTable.GetString2(401946);
                masterRadioButton.Text = Resources3.StringTable.GetString2(401966);

                // When adding, masters are the default target.
                masterRadioButton.Checked = true;

                depthUpDown.Visible = true;
            }
        }
        /// <summary>
        /// 开始处理
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // With no slide selected only a warning is shown and the dialog stays open, because
            // Dispose is reached only on the other branch.
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(66738), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange selectedSlides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();

                // Delete mode never reads the depth box.
                if (this.isDeleteMode)//删除假斜面
                {
                    // Only the selected slides are cleared here; their layouts and masters keep
                    // any tagged shapes.
                    if (slideRadioButton.Checked)//直接全部幻灯片
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selectedSlides)
                        {
                            PowerPointTools2.PowerPointHelpers.DeleteShapesOnSlide(slide, Resources3.StringTable.GetString2(402006));
                        }
                    }
                    else//假母版和假目录，多个母版和版式
                    {
                        // The other visible choice in delete mode is the layout button. It clears
                        // the slides plus each layout and master they use, and IndexOf keeps an
                        // entry out of a list once it is already there.
                        System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.CustomLayout> layouts = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.CustomLayout>();
                        System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Master> masters = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Master>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selectedSlides)
                        {
                            if (layouts.IndexOf(slide.CustomLayout) == -1)
                            {
                                layouts.Add(slide.CustomLayout);
                            }

                            if (masters.IndexOf(slide.Master) == -1)
                            {
                                masters.Add(slide.Master);
                            }

                            PowerPointTools2.PowerPointHelpers.DeleteShapesOnSlide(slide, Resources3.StringTable.GetString2(402006));
                        }

                        // Layouts and masters are cleared after the slide loop, once the lists
                        // hold every one reached by the selection.
                        foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout layout in layouts)
                        {
                            PowerPointTools2.PowerPointHelpers.DeleteShapesOnLayout(layout, Resources3.StringTable.GetString2(402006));
                        }

                        foreach (Microsoft.Office.Interop.PowerPoint.Master master in masters)
                        {
                            PowerPointTools2.PowerPointHelpers.DeleteShapesOnMaster(master, Resources3.StringTable.GetString2(402006));
                        }
                    }
                }
                else//假斜面处理
                {
                    // Parsed from the control's text with the current culture. Text that is not a
                    // number throws here, before any shape is touched.
                    float depth = System.Convert.ToSingle(this.depthUpDown.Text);

                    if (slideRadioButton.Checked)//所有幻灯片
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selectedSlides)
                        {
                            this.AddBevelToSlide(slide, depth);
                        }
                    }
                    else if (layoutRadioButton.Checked)//当前母版
                    {
                        // Distinct layouts are collected first, so each one is processed once
                        // rather than once per selected slide that uses it.
                        System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.CustomLayout> layouts = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.CustomLayout>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selectedSlides)
                        {
                            if (layouts.IndexOf(slide.CustomLayout) == -1)
                            {
                                layouts.Add(slide.CustomLayout);
                            }
                        }

                        foreach (Microsoft.Office.Interop.PowerPoint.CustomLayout layout in layouts)
                        {
                            this.AddBevelToLayout(layout, depth);
                        }
                    }
                    else//所有母版
                    {
                        // The remaining case is the master button. As with layouts, each master is
                        // collected once and then processed.
                        System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Master> masters = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Master>();

                        foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in selectedSlides)
                        {
                            if (masters.IndexOf(slide.Master) == -1)
                            {
                                masters.Add(slide.Master);
                            }
                        }

                        foreach (Microsoft.Office.Interop.PowerPoint.Master master in masters)
                        {
                            this.AddBevelToMaster(master, depth);
                        }
                    }
                }

                // Closes and releases the dialog after the work. Exceptions inside the add methods
                // are caught there, so this point is still reached when a shape could not be
                // added.
                this.Dispose();
            }
        }

        /// <summary>
        /// 斜面处理
        /// </summary>
        private void AddBevelToSlide(Microsoft.Office.Interop.PowerPoint.Slide slide, float depth)
        {
            // Any exception while adding is caught and ignored, so the caller's loop goes on to
            // the next slide.
            try
            {
                // Earlier tagged shapes are removed first, so running the tool again replaces the
                // pair instead of stacking a second one.
                if (PowerPointTools2.PowerPointHelpers.SlideShapesHaveTag(slide, Resources3.StringTable.GetString2(402006)))
                {
                    PowerPointTools2.PowerPointHelpers.DeleteShapesOnSlide(slide, Resources3.StringTable.GetString2(402006));
                }

                System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                // Depth is capped at 169056 before it is used as an offset.
                depth = depth > 169056f ? 169056f : depth;

                Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

                // A zero-size rectangle at (-depth, -depth), just outside the top-left corner.
                // With depth 10 it sits at (-10, -10).
                Microsoft.Office.Interop.PowerPoint.Shape topLeftShape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, depth * -1, -1 * depth, 0, 0);

                // The opposite corner point, with each axis capped at 169056. For a 960 x 540
                // slide and depth 10 this gives (970, 550).
                float right = depth + slideSize.Width > 169056f ? 169056f : depth + slideSize.Width;
                float bottom = depth + slideSize.Height > 169056f ? 169056f : depth + slideSize.Height;

                Microsoft.Office.Interop.PowerPoint.Shape bottomRightShape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, right, bottom, 0, 0);

                // Both shapes get the key that the delete helpers and the tag check above search
                // for. This lets a later run, or the dialog's delete mode, find them.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(topLeftShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));//假斜面所有形状名称相同，防止其它功能删除
                PowerPointTools2.PowerPointHelpers.SetShapeTag(bottomRightShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));
            }
            catch
            {
            }
        }
        /// <summary>
        /// 斜面处理
        /// </summary>
        private void AddBevelToLayout(Microsoft.Office.Interop.PowerPoint.CustomLayout layout, float depth)
        {
            try
            {
                // Same steps as AddBevelToSlide, applied to the layout's own shape collection:
                // clear the old tagged pair, cap depth, add two corner rectangles, tag them.
                if (PowerPointTools2.PowerPointHelpers.LayoutShapesHaveTag(layout, Resources3.StringTable.GetString2(402006)))
                {
                    PowerPointTools2.PowerPointHelpers.DeleteShapesOnLayout(layout, Resources3.StringTable.GetString2(402006));
                }

                System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                depth = depth > 169056f ? 169056f : depth;

                Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

                Microsoft.Office.Interop.PowerPoint.Shape topLeftShape = layout.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, depth * -1, -1 * depth, 0, 0);

                float right = depth + slideSize.Width > 169056f ? 169056f : depth + slideSize.Width;
                float bottom = depth + slideSize.Height > 169056f ? 169056f : depth + slideSize.Height;

                Microsoft.Office.Interop.PowerPoint.Shape bottomRightShape = layout.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, right, bottom, 0, 0);

                // The tag key matches the one DeleteShapesOnLayout receives in OkButton_Click, so
                // delete mode can remove this pair.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(topLeftShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));//假斜面所有形状名称相同，防止其它功能删除
                PowerPointTools2.PowerPointHelpers.SetShapeTag(bottomRightShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));
            }
            catch
            {
            }
        }
        /// <summary>
        /// 斜面处理
        /// </summary>
        private void AddBevelToMaster(Microsoft.Office.Interop.PowerPoint.Master master, float depth)
        {
            try
            {
                // Same steps as AddBevelToSlide, applied to the master's shape collection. The
                // size still comes from GetSlideSize, so the corners follow the slide dimensions.
                if (PowerPointTools2.PowerPointHelpers.MasterShapesHaveTag(master, Resources3.StringTable.GetString2(402006)))
                {
                    PowerPointTools2.PowerPointHelpers.DeleteShapesOnMaster(master, Resources3.StringTable.GetString2(402006));
                }

                System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                depth = depth > 169056f ? 169056f : depth;

                Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

                Microsoft.Office.Interop.PowerPoint.Shape topLeftShape = master.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, depth * -1, -1 * depth, 0, 0);

                float right = depth + slideSize.Width > 169056f ? 169056f : depth + slideSize.Width;
                float bottom = depth + slideSize.Height > 169056f ? 169056f : depth + slideSize.Height;

                Microsoft.Office.Interop.PowerPoint.Shape bottomRightShape = master.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, right, bottom, 0, 0);

                // The tag key matches the one DeleteShapesOnMaster receives, so delete mode can
                // remove this pair.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(topLeftShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));//假斜面所有形状名称相同，防止其它功能删除
                PowerPointTools2.PowerPointHelpers.SetShapeTag(bottomRightShape, Resources3.StringTable.GetString2(402006), Resources3.StringTable.GetString2(57888));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 释放所有使用的资源
        /// </summary>
        /// <param name="disposing">为true则释放托管资源和非托管资源；为false则仅释放非托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so it is disposed
            // together with the form. The null check covers the case where it was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base form releases its own controls and handles after the components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSizeDialog));

            this.okButton = new App.Controls.RoundedButton();

            this.optionsPanel = new App.Layout.DesignPanel();
            this.depthUpDown = new Controls2.NumericUpDown2();

            this.masterRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.layoutRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.slideRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoSize = false;
            this.okButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(91)))), ((int)(((byte)(70)))));
            this.okButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.okButton.BorderWidth = 1;
            this.okButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(91)))), ((int)(((byte)(70)))));
            this.okButton.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.okButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.ForeColor = System.Drawing.Color.White;
            this.okButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.Location = new System.Drawing.Point(207, 139);
            this.okButton.Name = Resources3.StringTable.GetString2(142986);
            this.okButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(70)))), ((int)(((byte)(41)))));
            this.okButton.Radius = 2;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new System.Drawing.Size(80, 30);
            this.okButton.TabIndex = 18;
            this.okButton.TabStop = false;
            this.okButton.Text = Resources3.StringTable.GetString2(183460);
            this.okButton.TextColor = System.Drawing.Color.White;
            this.okButton.HoverTextColor = System.Drawing.Color.White;

            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // optionsPanel
            // 
            this.optionsPanel.BackColor = System.Drawing.Color.White;
            this.optionsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.optionsPanel.DrawBottomLine = true;
            this.optionsPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.optionsPanel.DrawLeftLine = true;
            this.optionsPanel.DrawRightLine = true;
            this.optionsPanel.DrawTopLine = true;
            this.optionsPanel.ShowBorder = false;
            this.optionsPanel.BorderWidth = 2;

            this.optionsPanel.Controls.Add(this.depthUpDown);
            this.optionsPanel.Controls.Add(this.masterRadioButton);
            this.optionsPanel.Controls.Add(this.layoutRadioButton);
            this.optionsPanel.Controls.Add(this.slideRadioButton);
            this.optionsPanel.Location = new System.Drawing.Point(10, 46);
            this.optionsPanel.Name = Resources3.StringTable.GetString2(146706);
            this.optionsPanel.RightBorderOffset = 0;
            this.optionsPanel.Size = new System.Drawing.Size(291, 86);
            this.optionsPanel.TabIndex = 28;

            // 
            // depthUpDown
            // 
            this.depthUpDown.BoundControl = null;
            this.depthUpDown.SetTagValue(null);
            this.depthUpDown.LayoutType = Controls2.NumericUpDown2.LayoutKind.Inline;
            this.depthUpDown.DecimalPlaces = 2;
            this.depthUpDown.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.depthUpDown.ShowUnit = true;
            this.depthUpDown.SetHideSelection(true);
            this.depthUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.depthUpDown.StepSize = 1F;
            this.depthUpDown.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.depthUpDown.Location = new System.Drawing.Point(141, 7);
            this.depthUpDown.Margin = new System.Windows.Forms.Padding(1);
            this.depthUpDown.MaximumValue = 16905D;
            this.depthUpDown.SetMaxLength(100);
            this.depthUpDown.MinimumValue = 0D;
            this.depthUpDown.MinimumSize = new System.Drawing.Size(0, 18);
            this.depthUpDown.MixedState = false;
            this.depthUpDown.SetMultiline(true);
            this.depthUpDown.Name = Resources3.StringTable.GetString2(402032);
            this.depthUpDown.Size = new System.Drawing.Size(139, 22);
            this.depthUpDown.UnitSuffix = Resources3.StringTable.GetString2(160992);
            this.depthUpDown.TabIndex = 39;
            this.depthUpDown.Text = Resources3.StringTable.GetString2(402072);
            this.depthUpDown.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.depthUpDown.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // masterRadioButton
            // 
            this.masterRadioButton.AutoSize = true;
            this.masterRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.masterRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.masterRadioButton.Location = new System.Drawing.Point(5, 61);
            this.masterRadioButton.Name = Resources3.StringTable.GetString2(402084);
            this.masterRadioButton.Size = new System.Drawing.Size(226, 21);
            this.masterRadioButton.TabIndex = 0;
            this.masterRadioButton.TabStop = true;
            this.masterRadioButton.Text = Resources3.StringTable.GetString2(401966);
            this.masterRadioButton.UseVisualStyleBackColor = true;
            // 
            // layoutRadioButton
            // 
            this.layoutRadioButton.AutoSize = true;
            this.layoutRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.layoutRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.layoutRadioButton.Location = new System.Drawing.Point(5, 34);
            this.layoutRadioButton.Name = Resources3.StringTable.GetString2(402110);
            this.layoutRadioButton.Size = new System.Drawing.Size(98, 21);
            this.layoutRadioButton.TabIndex = 0;
            this.layoutRadioButton.TabStop = true;
            this.layoutRadioButton.Text = Resources3.StringTable.GetString2(402138);
            this.layoutRadioButton.UseVisualStyleBackColor = true;
            // 
            // slideRadioButton
            // 
            this.slideRadioButton.AutoSize = true;
            this.slideRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.slideRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.slideRadioButton.Location = new System.Drawing.Point(5, 6);
            this.slideRadioButton.Name = Resources3.StringTable.GetString2(402154);
            this.slideRadioButton.Size = new System.Drawing.Size(134, 21);
            this.slideRadioButton.TabIndex = 0;
            this.slideRadioButton.TabStop = true;
            this.slideRadioButton.Text = Resources3.StringTable.GetString2(401924);
            this.slideRadioButton.UseVisualStyleBackColor = true;

            // 
            // PageSizeDialog
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            this.ClientSize = new System.Drawing.Size(311, 184);
            this.Controls.Add(this.optionsPanel);

            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources3.StringTable.GetString2(402186);
            this.Text = Resources3.StringTable.GetString2(329194);

            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.optionsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();

            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
