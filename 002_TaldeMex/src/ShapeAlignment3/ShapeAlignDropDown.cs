/*
 * A two-button drop-down control that sets or clears size limits on the selected PowerPoint
 * shapes, with one button for width and one for height. RefreshState reads the current selection
 * (child shapes when those are selected, otherwise the selected shapes) and clears heightFree or
 * widthFree when any locked shape has a fixed, minimum or maximum limit on that axis. It then
 * picks button images and hints from those flags. A click applies or clears limits on each shape,
 * calls RefreshState again and starts SmartShapeTracker's smart-size monitoring.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Resources3;
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using PptSmartLayout;
using ShapeAlignment3;
using Shared.Ui;
using PowerPointTools2;
using ButtonImages;
using ShapeSizing;

namespace ShapeAlignment3
{
    class ShapeAlignDropDown : BaseControl
    {
        /// <summary>
        /// True when no locked shape in the last scan had a height limit; a click on the height
        /// button then sets a limit instead of clearing one.
        /// </summary>
        private bool heightFree = false;
        private bool widthFree = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeAlignDropDown()
        {
            heightFree = true;
            widthFree = true;

            // Must run before the next two calls, which use the button fields that this call
            // creates.
            InitializeComponent();

            InitHandlerInEmToggleBtn_Status();

            InitHandler();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitHandlerInEmToggleBtn_Status()
        {
            SetHint(emToggleBtnStyle2, heightFree ? StringTable.GetString2(155346) : StringTable.GetString2(155334));
            SetHint(emToggleBtnStyle1, widthFree ? StringTable.GetString2(155370) : StringTable.GetString2(155358));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitHandler()
        {
            // Both buttons share one handler, which tells them apart by comparing sender with each
            // button.
            emToggleBtnStyle2.Click += new EventHandler(emToggleBtnStyle1CheckedChanged);
            emToggleBtnStyle1.Click += new EventHandler(emToggleBtnStyle1CheckedChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void emToggleBtnStyle1CheckedChanged(object sender, EventArgs e)
        {
            ShapeRange range = null;
            // A selection of child shapes takes priority over top-level shapes; with neither,
            // range stays null and the click does nothing.
            if(PowerPointHelpers.SelectionHasChildShapes())
            {
                range = PowerPointHelpers.GetSelectedLeafShapeRange();
            }
            else if(PowerPointHelpers.HasSelectedShapes(null))
            {
                range = PowerPointHelpers.GetSelectedShapeRange();
            }
            
            if (range != null)
            {
                bool b1 = (sender == emToggleBtnStyle2);
                bool b2 = (sender == emToggleBtnStyle1);

                foreach (Shape subshape in range)
                {
                    ShapeDimensions subshaveex = new ShapeDimensions(subshape);

                    if (b1)
                    {
                        // Ctrl is tested before Shift, so holding both sets the minimum height;
                        // with no modifier the fixed height is set.
                        if (heightFree)
                        {
                            if (PowerPointHelpers.IsControlPressed()) subshaveex.SetMinHeight(-1);
                            else if (PowerPointHelpers.IsShiftPressed()) subshaveex.SetMaxHeight(-1);
                            else subshaveex.SetFixedHeight(-1);
                        }
                        else
                        {
                            // Clearing passes 0 to all three height setters, so any limit the
                            // shape had on this axis is removed.
                            subshaveex.SetMinHeight(0);
                            subshaveex.SetMaxHeight(0);
                            subshaveex.SetFixedHeight(0);
                        }
                    }

                    if (b2)
                    {
                        if (widthFree)
                        {
                            if (PowerPointHelpers.IsControlPressed()) subshaveex.SetMinWidth(-1);
                            else if (PowerPointHelpers.IsShiftPressed()) subshaveex.SetMaxWidth(-1);
                            else subshaveex.SetFixedWidth(-1);
                        }
                        else
                        {
                            // All three width limits are cleared together, whichever one was set.
                            subshaveex.SetMinWidth(0);
                            subshaveex.SetMaxWidth(0);
                            subshaveex.SetFixedWidth(0);
                        }
                    }

                    // A shape left with no limit on either axis is unlocked; shapes that still
                    // hold any limit keep their current lock state.
                    bool ch = subshaveex.HasMaxHeight() || subshaveex.HasMinHeight() || subshaveex.HasFixedHeight() || subshaveex.HasMaxWidth() || subshaveex.HasMinWidth() || subshaveex.HasFixedWidth();
                    if (!ch)
                    {
                        subshaveex.Lock(false);
                    }
                }


                // Re-scans the selection so the flags, images and hints match the limits just
                // written before the next click reads heightFree or widthFree.
                RefreshState();


                SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_SmartSize, true, true);
                SmartShapeTracker.GetInstance().StartMonitoring();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnBeforeDropDown()
        {
            // Runs each time the drop-down opens, so the buttons reflect the selection at that
            // moment.
            base.OnBeforeDropDown();

            RefreshState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshState()
        {
            ShapeRange range = null;
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                range = PowerPointHelpers.GetSelectedLeafShapeRange();
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                range = PowerPointHelpers.GetSelectedShapeRange();
            }
           
            // Both flags start free on every scan, and only locked shapes can clear them. For
            // example, one locked shape with a maximum height plus one unlocked shape with a fixed
            // width gives heightFree false and widthFree true, because the unlocked shape is
            // skipped.
            heightFree = true;
            widthFree = true;

            if (range != null)
            {
                foreach (Shape shape in range)
                {
                    ShapeDimensions shapeEx = new ShapeDimensions(shape);
                    if (shapeEx.Locked)
                    {
                        // Once both flags are false, no further shape can change them, so the loop
                        // stops early.
                        if (!heightFree && !widthFree) break;

                        if (heightFree)
                        {
                            if (shapeEx.HasFixedHeight() || shapeEx.HasMaxHeight() || shapeEx.HasMinHeight())
                            {
                                heightFree = false;
                            }
                        }

                        if (widthFree)
                        {
                            if (shapeEx.HasFixedWidth() || shapeEx.HasMaxWidth() || shapeEx.HasMinWidth())
                            {
                                widthFree = false;
                            }
                        }


                    }
                }

                // Monitoring is started only when a selection was found.
                SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_SmartSize, true, true);
                SmartShapeTracker.GetInstance().StartMonitoring();
            }

            // Images are picked from the flags only after the whole scan, so a single limited
            // shape switches its axis to the set image.
            emToggleBtnStyle2.NormalImage = heightFree ? ButtonImageProvider.GetHeightImage() : ButtonImageProvider.GetHeightSetImage();
            emToggleBtnStyle1.NormalImage = widthFree ? ButtonImageProvider.GetWidthImage() : ButtonImageProvider.GetWidthSetImage();

            // Hints are refreshed from the same flags so the tooltips match the images.
            InitHandlerInEmToggleBtn_Status();

        }

        #region 组件设计器生成的代码
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only during explicit disposal, then lets the base
            // class dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();

            this.emToggleBtnStyle1 = new ButtonControls2.StatefulButton();
            this.emToggleBtnStyle2 = new ButtonControls2.StatefulButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();


            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.emToggleBtnStyle1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.emToggleBtnStyle2, 1, 0);
            
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(56, 28);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // emToggleBtnStyle1
            // 
            this.emToggleBtnStyle1.BackgroundImage = ButtonImageProvider.GetWidthImage();
            this.emToggleBtnStyle1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.emToggleBtnStyle1.DisabledImage = null;
            this.emToggleBtnStyle1.HoverImage = null;
            this.emToggleBtnStyle1.NormalImage = ButtonImageProvider.GetWidthImage();
            this.emToggleBtnStyle1.PressedImage = null;
            this.emToggleBtnStyle1.DisabledBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle1.DisabledBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emToggleBtnStyle1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.emToggleBtnStyle1.FlatAppearance.BorderSize = 0;
            this.emToggleBtnStyle1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.emToggleBtnStyle1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.emToggleBtnStyle1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.emToggleBtnStyle1.ForeColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle1.HoverBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle1.HoverBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle1.Location = new System.Drawing.Point(0, 0);
            this.emToggleBtnStyle1.Margin = new System.Windows.Forms.Padding(0);
            this.emToggleBtnStyle1.Name = "emToggleBtnStyle1";
            this.emToggleBtnStyle1.NormalBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle1.NormalBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle1.PressedBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle1.PressedBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle1.ShowBorder = false;
            this.emToggleBtnStyle1.ShowBackColor = false;
            this.emToggleBtnStyle1.Size = new System.Drawing.Size(28, 28);
            this.emToggleBtnStyle1.TabIndex = 0;
            this.emToggleBtnStyle1.UseVisualStyleBackColor = true;
            // 
            // emToggleBtnStyle2
            // 
            this.emToggleBtnStyle2.BackgroundImage = ButtonImageProvider.GetHeightImage();
            this.emToggleBtnStyle2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.emToggleBtnStyle2.DisabledImage = null;
            this.emToggleBtnStyle2.HoverImage = null;
            this.emToggleBtnStyle2.NormalImage = ButtonImageProvider.GetHeightImage();
            this.emToggleBtnStyle2.PressedImage = null;
            this.emToggleBtnStyle2.DisabledBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle2.DisabledBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emToggleBtnStyle2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.emToggleBtnStyle2.FlatAppearance.BorderSize = 0;
            this.emToggleBtnStyle2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(248, 197, 189);
            this.emToggleBtnStyle2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(252, 228, 220);
            this.emToggleBtnStyle2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.emToggleBtnStyle2.ForeColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle2.HoverBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle2.HoverBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle2.Location = new System.Drawing.Point(28, 0);
            this.emToggleBtnStyle2.Margin = new System.Windows.Forms.Padding(0);
            this.emToggleBtnStyle2.Name = "emToggleBtnStyle2";
            this.emToggleBtnStyle2.NormalBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle2.NormalBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle2.PressedBorderColor = System.Drawing.Color.White;
            this.emToggleBtnStyle2.PressedBackColor = System.Drawing.Color.Transparent;
            this.emToggleBtnStyle2.ShowBorder = false;
            this.emToggleBtnStyle2.ShowBackColor = false;
            this.emToggleBtnStyle2.Size = new System.Drawing.Size(28, 28);
            this.emToggleBtnStyle2.TabIndex = 0;
            this.emToggleBtnStyle2.UseVisualStyleBackColor = true;
            // 
            // MenuDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MenuDropDown";
            this.Size = new System.Drawing.Size(56, 28);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

       


        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Width button, placed in column 0 of the table.
        /// </summary>
        private ButtonControls2.StatefulButton emToggleBtnStyle1;
        /// <summary>
        /// Height button, placed in column 1 of the table.
        /// </summary>
        private ButtonControls2.StatefulButton emToggleBtnStyle2;
        #endregion
    }
}
