/*
 * Shows and edits the crop offsets of the picture shapes selected in PowerPoint, as a topmost tool
 * window. Selection changes, slide changes, activation and becoming visible all run updateForm.
 * That method keeps only pictures and linked pictures from the selection and calls
 * populateUIValues when this list differs from the cached one. populateUIValues fills the boxes
 * with the values all the pictures share, or marks a box mixed when they differ. It raises
 * isChangingValues while it works, and every change handler checks that flag first. Outside that
 * window, the left, right, top and bottom handlers write the typed value onto every accessible
 * cached shape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Controls2;
using Bootstrap;
using Controls2;
using Labels;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;

namespace PictureCropping
{
    internal partial class CropPanel : TitleBarForm
    {
        /// <summary>
        /// The picture shapes the boxes currently reflect and that the edge handlers write to. It
        /// is replaced only when updateForm finds a differing picture list, and populateUIValues
        /// clears it when none of the shapes is accessible.
        /// </summary>
        private List<Shape> shapes;
        /// <summary>
        /// True while populateUIValues is filling the boxes, so that change handlers fired during
        /// that time return without touching the shapes.
        /// </summary>
        private bool isChangingValues;

        #region Life cycle

        public CropPanel()
        {
            // Runs before InitializeComponent and the first updateForm, so whatever it prepares is
            // in place before any control or selection is touched.
            StartupHelper.EnsureInitialized();

            // Starts empty rather than null, so the first comparison in updateForm has a list to
            // compare against.
            shapes = new List<Shape>();
            InitializeComponent();
            updateForm();
        }
        #endregion

        #region Event Handlers

        protected override void AfterShapeSelectChanged()
        {
            updateForm();
        }

        protected override void AfterSlideSelectChanged()
        {
            updateForm();
        }


        /// <summary>
        /// VisibleChanged also fires when the window hides; the refresh runs only when it becomes
        /// visible.
        /// </summary>
        private void ShapeCropFormatForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                updateForm();
            }
        }

        private void ShapeCropFormatForm_Activated(object sender, EventArgs e)
        {
            updateForm();
        }

        /// <summary>
        /// Example: a selection of a picture, a text box and a linked picture gives a two-shape
        /// list, and non-picture shapes never reach the boxes. With no pictures, or no selection at
        /// all, the four edge boxes are disabled but the cached list is left as it was.
        /// </summary>
        private void updateForm()
        {
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                cropFormattingGroup_ToggleControlsEnabled(true);
                ShapeRange selection = PowerPointHelpers.GetSelectedShapeRange();
                List<Shape> currentShapes = new List<Shape>();
                foreach (Shape shape in selection)
                {
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                        shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                    {
                        currentShapes.Add(shape);
                    }
                }
                if (currentShapes.Count == 0)
                {
                    cropFormattingGroup_ToggleControlsEnabled(false);
                }
                else
                {
                    // The boxes are repopulated only when the picture list changes. Repeated
                    // Activated or selection events with the same pictures selected therefore
                    // leave the values being edited alone.
                    if (!ShapeArranger.GetInstance().AreSameShapeLists(shapes, currentShapes, false))
                    {
                        shapes = currentShapes;
                        populateUIValues();
                    }
                }
            }
            else
            {
                cropFormattingGroup_ToggleControlsEnabled(false);
            }
        }

        /// <summary>
        /// Only the four edge boxes are switched. The horizontal and vertical boxes keep whatever
        /// enabled state they had.
        /// </summary>
        private void cropFormattingGroup_ToggleControlsEnabled(bool toggle)
        {
            leftTextbox.Enabled = toggle;
            rightTextbox.Enabled = toggle;
            bottomTextbox.Enabled = toggle;
            topTextbox.Enabled = toggle;
        }

        /// <summary>
        /// Each edge uses a three-state flag. It is -1 before any accessible shape is seen, 1 while
        /// every shape seen so far has the same value, and 0 once two values differ. A 0 stays 0
        /// for the rest of the loop. Example: CropLeft 10 and 10 with CropTop 5 and 8 shows 10 in
        /// the left box and marks the top box mixed.
        /// </summary>
        private void populateUIValues()
        {
            isChangingValues = true;
            if (shapes.Count > 0)
            {
                int hasLeft = -1;     // -1 is undecided, 0 is no, 1 is yes
                float leftVal = 0;

                int hasRight = -1;
                float rightVal = 0;

                int hasTop = -1;
                float topVal = 0;

                int hasBottom = -1;
                float bottomVal = 0;

                foreach (Shape shape in shapes)
                {
                    // Shapes that fail this check are skipped entirely and count neither for nor
                    // against a shared value.
                    if (PowerPointHelpers.IsShapeAccessible(shape))
                    {
                        if (hasLeft == -1 || hasLeft > 0)
                        {
                            if (hasLeft == -1 || (leftVal == shape.PictureFormat.CropLeft))
                            {
                                leftVal = shape.PictureFormat.CropLeft;
                                hasLeft = 1;
                            }
                            else
                            {
                                hasLeft = 0;
                            }
                        }
                        else
                        {
                            hasLeft = 0;
                        }

                        if (hasTop == -1 || hasTop > 0)
                        {
                            if (hasTop == -1 || (topVal == shape.PictureFormat.CropTop))
                            {
                                topVal = shape.PictureFormat.CropTop;
                                hasTop = 1;
                            }
                            else
                            {
                                hasTop = 0;
                            }
                        }
                        else
                        {
                            hasTop = 0;
                        }

                        if (hasRight == -1 || hasRight > 0)
                        {
                            if (hasRight == -1 || (rightVal == shape.PictureFormat.CropRight))
                            {
                                rightVal = shape.PictureFormat.CropRight;
                                hasRight = 1;
                            }
                            else
                            {
                                hasRight = 0;
                            }
                        }
                        else
                        {
                            hasRight = 0;
                        }

                        if (hasBottom == -1 || hasBottom > 0)
                        {
                            if (hasBottom == -1 || (bottomVal == shape.PictureFormat.CropBottom))
                            {
                                bottomVal = shape.PictureFormat.CropBottom;
                                hasBottom = 1;
                            }
                            else
                            {
                                hasBottom = 0;
                            }
                        }
                        else
                        {
                            hasBottom = 0;
                        }
                    }
                }

                // The first accessible shape moves all four flags off -1 together, so checking
                // left alone tells whether any shape was accessible. Clearing the list makes the
                // next updateForm see a different list and try again.
                if (hasLeft == -1)
                {
                    // no shapes are croppable
                    shapes.Clear();
                    cropFormattingGroup_ToggleControlsEnabled(false);
                    return;
                }
                else if (hasLeft == 1)
                {
                    leftTextbox.Text = leftVal.ToString();
                    leftTextbox.MixedState = false;
                }
                else
                {
                    leftTextbox.MixedState = true;
                }

                if (hasTop == 1)
                {
                    topTextbox.Text = topVal.ToString();
                    topTextbox.MixedState = false;
                }
                else
                {
                    topTextbox.MixedState = true;
                }

                if (hasRight == 1)
                {
                    rightTextbox.Text = rightVal.ToString();
                    rightTextbox.MixedState = false;
                }
                else
                {
                    rightTextbox.MixedState = true;
                }

                if (hasBottom == 1)
                {
                    bottomTextbox.Text = bottomVal.ToString();
                    bottomTextbox.MixedState = false;
                }
                else
                {
                    bottomTextbox.MixedState = true;
                }

                // The horizontal value is the absolute right crop minus the absolute left crop.
                // Example: left 10 and right -4 give 4 - 10 = -6. It is shown only when both sides
                // share one value; otherwise the box is marked mixed. The vertical box below uses
                // bottom and top the same way.
                if (hasLeft == 1 && hasRight == 1)
                {
                    horizontalTextbox.Text = (Math.Abs(rightVal) - Math.Abs(leftVal)).ToString();
                    horizontalTextbox.MixedState = false;
                }
                else
                {
                    horizontalTextbox.MixedState = true;
                }

                if (hasTop == 1 && hasBottom == 1)
                {
                    verticalTextbox.Text = (Math.Abs(bottomVal) - Math.Abs(topVal)).ToString();
                    verticalTextbox.MixedState = false;
                }
                else
                {
                    verticalTextbox.MixedState = true;
                }
            }
            isChangingValues = false;
        }

        /// <summary>
        /// Applies one typed value to every accessible cached shape, so a multi-shape selection
        /// ends up with equal left crops. The text is parsed by Convert.ToSingle with the current
        /// culture, and text that is not a number makes it throw.
        /// </summary>
        private void leftTextbox_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
            foreach (Shape shape in shapes)
            {
                if (PowerPointHelpers.IsShapeAccessible(shape))
                {
                    shape.PictureFormat.CropLeft = Convert.ToSingle(leftTextbox.Text);
                }
            }
        }

        /// <summary>
        /// Same as the left handler, writing CropTop.
        /// </summary>
        private void topTextbox_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
            foreach (Shape shape in shapes)
            {
                if (PowerPointHelpers.IsShapeAccessible(shape))
                {
                    shape.PictureFormat.CropTop = Convert.ToSingle(topTextbox.Text);
                }
            }
        }

        /// <summary>
        /// Same as the left handler, writing CropBottom.
        /// </summary>
        private void bottomTextbox_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
            foreach (Shape shape in shapes)
            {
                if (PowerPointHelpers.IsShapeAccessible(shape))
                {
                    shape.PictureFormat.CropBottom = Convert.ToSingle(bottomTextbox.Text);
                }
            }
        }

        private void horizontalCrop_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
        }

        private void verticalCrop_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
        }

        /// <summary>
        /// Same as the left handler, writing CropRight.
        /// </summary>
        private void rightTextbox_Changed(object sender, EventArgs e)
        {
            if (isChangingValues)
            {
                return;
            }
            foreach (Shape shape in shapes)
            {
                if (PowerPointHelpers.IsShapeAccessible(shape))
                {
                    shape.PictureFormat.CropRight = Convert.ToSingle(rightTextbox.Text);
                }
            }
        }

        /// <summary>
        /// Wired to the text double-click of all six boxes, not only the left one. Holding Ctrl
        /// lowers that box's step by 0.5, and otherwise raises it. Example: 0.5 becomes 1.0, or 0.0
        /// with Ctrl. No bound is applied here. A sender that is not a NumericUpDown2 is ignored.
        /// </summary>
        private void leftSpinner_Click(object sender, EventArgs e)
        {
            NumericUpDown2 spinner = sender as NumericUpDown2;
            if (spinner != null)
            {
                if (PowerPointHelpers.IsControlPressed())
                {
                    spinner.StepSize -= 0.5f;
                }
                else
                {
                    spinner.StepSize += 0.5f;
                }
            }
        }
        #endregion
    }

    internal partial class CropPanel
    {
        #region Methods

        /// <summary>
        /// Disposes the designer component container when one exists, then lets the base form
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

    internal partial class CropPanel
    {
        /// <summary>
        /// InitializeComponent does not assign this, so it can stay null; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DefaultLabel label1;
        private DefaultLabel label9;
        /// <summary>
        /// Each edge box feeds one crop property through its own ValueChanged handler.
        /// InitializeComponent gives each a range of -9999 to 9999, one decimal place and a
        /// starting step of 0.5.
        /// </summary>
        private NumericUpDown2 leftTextbox;
        private NumericUpDown2 rightTextbox;
        private NumericUpDown2 bottomTextbox;
        private NumericUpDown2 topTextbox;
        private DefaultLabel label_horizontalSpinner;
        private DefaultLabel label_verticalSpinner;
        private DefaultLabel label4;
        private DefaultLabel label2;
        private DefaultLabel label3;
        /// <summary>
        /// Shown as the absolute right crop minus the absolute left crop; verticalTextbox uses
        /// bottom and top the same way.
        /// </summary>
        private NumericUpDown2 horizontalTextbox;
        private DefaultLabel label6;
        private NumericUpDown2 verticalTextbox;

        #region Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Auto-generated code")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropPanel));
            this.label1 = new DefaultLabel();
            this.leftTextbox = new NumericUpDown2();
            this.rightTextbox = new NumericUpDown2();
            this.label9 = new DefaultLabel();
            this.bottomTextbox = new NumericUpDown2();
            this.topTextbox = new NumericUpDown2();
            this.label_horizontalSpinner = new DefaultLabel();
            this.label_verticalSpinner = new DefaultLabel();
            this.label4 = new DefaultLabel();
            this.label2 = new DefaultLabel();
            this.label3 = new DefaultLabel();
            this.horizontalTextbox = new NumericUpDown2();
            this.label6 = new DefaultLabel();
            this.verticalTextbox = new NumericUpDown2();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.label1.Location = new System.Drawing.Point(21, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 20);
            this.label1.TabIndex = 29;
            this.label1.Text = "Crop Shape";
            // 
            // leftTextbox
            // 
            this.leftTextbox.BackColor = System.Drawing.Color.White;
            this.leftTextbox.BoundControl = null;
            this.leftTextbox.SetTagValue(null);
            this.leftTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.leftTextbox.DecimalPlaces = 1;
            this.leftTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.leftTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.leftTextbox.ShowUnit = true;
            this.leftTextbox.SetHideSelection(true);
            this.leftTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.leftTextbox.StepSize = 0.5F;
            this.leftTextbox.ValueType = NumericTextBox.InputType.Single;
            this.leftTextbox.Location = new System.Drawing.Point(80, 75);
            this.leftTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.leftTextbox.MaximumValue = 9999D;
            this.leftTextbox.SetMaxLength(32767);
            this.leftTextbox.MinimumValue = -9999D;
            this.leftTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.leftTextbox.MixedState = false;
            this.leftTextbox.SetMultiline(true);
            this.leftTextbox.Name = "leftTextbox";
            this.leftTextbox.Size = new System.Drawing.Size(109, 21);
            this.leftTextbox.UnitSuffix = "";
            this.leftTextbox.TabIndex = 32;
            this.leftTextbox.Text = "inherit";
            this.leftTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.leftTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.leftTextbox.AddValueChangedHandler(new System.EventHandler(this.leftTextbox_Changed));
            this.leftTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // rightTextbox
            // 
            this.rightTextbox.BackColor = System.Drawing.Color.White;
            this.rightTextbox.BoundControl = null;
            this.rightTextbox.SetTagValue(null);
            this.rightTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.rightTextbox.DecimalPlaces = 1;
            this.rightTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rightTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.rightTextbox.ShowUnit = true;
            this.rightTextbox.SetHideSelection(true);
            this.rightTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.rightTextbox.StepSize = 0.5F;
            this.rightTextbox.ValueType = NumericTextBox.InputType.Single;
            this.rightTextbox.Location = new System.Drawing.Point(267, 77);
            this.rightTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.rightTextbox.MaximumValue = 9999D;
            this.rightTextbox.SetMaxLength(32767);
            this.rightTextbox.MinimumValue = -9999D;
            this.rightTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.rightTextbox.MixedState = false;
            this.rightTextbox.SetMultiline(true);
            this.rightTextbox.Name = "rightTextbox";
            this.rightTextbox.Size = new System.Drawing.Size(123, 21);
            this.rightTextbox.UnitSuffix = "";
            this.rightTextbox.TabIndex = 32;
            this.rightTextbox.Text = "inherit";
            this.rightTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.rightTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.rightTextbox.AddValueChangedHandler(new System.EventHandler(this.rightTextbox_Changed));
            this.rightTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // label9
            // 
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label9.Location = new System.Drawing.Point(22, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 17);
            this.label9.TabIndex = 29;
            this.label9.Text = StringTable.GetString2(232252);
            // 
            // topTextbox
            // 
            this.topTextbox.BackColor = System.Drawing.Color.White;
            this.topTextbox.BoundControl = null;
            this.topTextbox.SetTagValue(null);
            this.topTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.topTextbox.DecimalPlaces = 1;
            this.topTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.topTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.topTextbox.ShowUnit = true;
            this.topTextbox.SetHideSelection(true);
            this.topTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.topTextbox.StepSize = 0.5F;
            this.topTextbox.ValueType = NumericTextBox.InputType.Single;
            this.topTextbox.Location = new System.Drawing.Point(80, 102);
            this.topTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.topTextbox.MaximumValue = 9999D;
            this.topTextbox.SetMaxLength(32767);
            this.topTextbox.MinimumValue = -9999D;
            this.topTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.topTextbox.MixedState = false;
            this.topTextbox.SetMultiline(true);
            this.topTextbox.Name = "topTextbox";
            this.topTextbox.Size = new System.Drawing.Size(109, 21);
            this.topTextbox.UnitSuffix = "";
            this.topTextbox.TabIndex = 32;
            this.topTextbox.Text = "inherit";
            this.topTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.topTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.topTextbox.AddValueChangedHandler(new System.EventHandler(this.topTextbox_Changed));
            this.topTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // bottomTextbox
            // 
            this.bottomTextbox.BackColor = System.Drawing.Color.White;
            this.bottomTextbox.BoundControl = null;
            this.bottomTextbox.SetTagValue(null);
            this.bottomTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.bottomTextbox.DecimalPlaces = 1;
            this.bottomTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bottomTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.bottomTextbox.ShowUnit = true;
            this.bottomTextbox.SetHideSelection(true);
            this.bottomTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.bottomTextbox.StepSize = 0.5F;
            this.bottomTextbox.ValueType = NumericTextBox.InputType.Single;
            this.bottomTextbox.Location = new System.Drawing.Point(267, 104);
            this.bottomTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.bottomTextbox.MaximumValue = 9999D;
            this.bottomTextbox.SetMaxLength(32767);
            this.bottomTextbox.MinimumValue = -9999D;
            this.bottomTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.bottomTextbox.MixedState = false;
            this.bottomTextbox.SetMultiline(true);
            this.bottomTextbox.Name = "bottomTextbox";
            this.bottomTextbox.Size = new System.Drawing.Size(123, 21);
            this.bottomTextbox.UnitSuffix = "";
            this.bottomTextbox.TabIndex = 32;
            this.bottomTextbox.Text = "inherit";
            this.bottomTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.bottomTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.bottomTextbox.AddValueChangedHandler(new System.EventHandler(this.bottomTextbox_Changed));
            this.bottomTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // label_horizontalSpinner
            // 
            this.label_horizontalSpinner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_horizontalSpinner.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_horizontalSpinner.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label_horizontalSpinner.Location = new System.Drawing.Point(22, 104);
            this.label_horizontalSpinner.Name = "label_horizontalSpinner";
            this.label_horizontalSpinner.Size = new System.Drawing.Size(59, 17);
            this.label_horizontalSpinner.TabIndex = 29;
            this.label_horizontalSpinner.Text = StringTable.GetString2(232316);
            // 
            // label_verticalSpinner
            // 
            this.label_verticalSpinner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_verticalSpinner.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label_verticalSpinner.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label_verticalSpinner.Location = new System.Drawing.Point(204, 77);
            this.label_verticalSpinner.Name = "label_verticalSpinner";
            this.label_verticalSpinner.Size = new System.Drawing.Size(59, 17);
            this.label_verticalSpinner.TabIndex = 29;
            this.label_verticalSpinner.Text = StringTable.GetString2(232330);
            // 
            // label4
            // 
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label4.Location = new System.Drawing.Point(204, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 17);
            this.label4.TabIndex = 29;
            this.label4.Text = StringTable.GetString2(232344);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.label2.Location = new System.Drawing.Point(21, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 20);
            this.label2.TabIndex = 29;
            this.label2.Text = "Mask Shape";
            // 
            // label3
            // 
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label3.Location = new System.Drawing.Point(22, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = StringTable.GetString2(232372);
            // 
            // horizontalTextbox
            // 
            this.horizontalTextbox.BackColor = System.Drawing.Color.White;
            this.horizontalTextbox.BoundControl = null;
            this.horizontalTextbox.SetTagValue(null);
            this.horizontalTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.horizontalTextbox.DecimalPlaces = 1;
            this.horizontalTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.horizontalTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.horizontalTextbox.ShowUnit = true;
            this.horizontalTextbox.SetHideSelection(true);
            this.horizontalTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.horizontalTextbox.StepSize = 0.5F;
            this.horizontalTextbox.ValueType = NumericTextBox.InputType.Single;
            this.horizontalTextbox.Location = new System.Drawing.Point(80, 166);
            this.horizontalTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.horizontalTextbox.MaximumValue = 9999D;
            this.horizontalTextbox.SetMaxLength(32767);
            this.horizontalTextbox.MinimumValue = -9999D;
            this.horizontalTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.horizontalTextbox.MixedState = false;
            this.horizontalTextbox.SetMultiline(true);
            this.horizontalTextbox.Name = "horizontalTextbox";
            this.horizontalTextbox.Size = new System.Drawing.Size(109, 21);
            this.horizontalTextbox.UnitSuffix = "";
            this.horizontalTextbox.TabIndex = 32;
            this.horizontalTextbox.Text = "inherit";
            this.horizontalTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.horizontalTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.horizontalTextbox.AddValueChangedHandler(new System.EventHandler(this.horizontalCrop_Changed));
            this.horizontalTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // label6
            // 
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.label6.Location = new System.Drawing.Point(204, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 17);
            this.label6.TabIndex = 29;
            this.label6.Text = StringTable.GetString2(232404);
            // 
            // verticalTextbox
            // 
            this.verticalTextbox.BackColor = System.Drawing.Color.White;
            this.verticalTextbox.BoundControl = null;
            this.verticalTextbox.SetTagValue(null);
            this.verticalTextbox.LayoutType = NumericUpDown2.LayoutKind.Int;
            this.verticalTextbox.DecimalPlaces = 1;
            this.verticalTextbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.verticalTextbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.verticalTextbox.ShowUnit = true;
            this.verticalTextbox.SetHideSelection(true);
            this.verticalTextbox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.verticalTextbox.StepSize = 0.5F;
            this.verticalTextbox.ValueType = NumericTextBox.InputType.Single;
            this.verticalTextbox.Location = new System.Drawing.Point(267, 168);
            this.verticalTextbox.Margin = new System.Windows.Forms.Padding(1);
            this.verticalTextbox.MaximumValue = 9999D;
            this.verticalTextbox.SetMaxLength(32767);
            this.verticalTextbox.MinimumValue = -9999D;
            this.verticalTextbox.MinimumSize = new System.Drawing.Size(2, 18);
            this.verticalTextbox.MixedState = false;
            this.verticalTextbox.SetMultiline(true);
            this.verticalTextbox.Name = "verticalTextbox";
            this.verticalTextbox.Size = new System.Drawing.Size(123, 21);
            this.verticalTextbox.UnitSuffix = "";
            this.verticalTextbox.TabIndex = 32;
            this.verticalTextbox.Text = "inherit";
            this.verticalTextbox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
            this.verticalTextbox.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.verticalTextbox.AddValueChangedHandler(new System.EventHandler(this.verticalCrop_Changed));
            this.verticalTextbox.AddTextDoubleClickHandler(new System.EventHandler(this.leftSpinner_Click));
            // 
            // CropPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ButtonTopMargin = 1;
            this.ClientSize = new System.Drawing.Size(416, 220);
            this.Controls.Add(this.topTextbox);
            this.Controls.Add(this.verticalTextbox);
            this.Controls.Add(this.bottomTextbox);
            this.Controls.Add(this.horizontalTextbox);
            this.Controls.Add(this.leftTextbox);
            this.Controls.Add(this.rightTextbox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label_horizontalSpinner);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_verticalSpinner);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "form_cropFormat";
            this.Text = "Cropping";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.ShapeCropFormatForm_Activated);
            this.VisibleChanged += new System.EventHandler(this.ShapeCropFormatForm_VisibleChanged);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.label_verticalSpinner, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label_horizontalSpinner, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.rightTextbox, 0);
            this.Controls.SetChildIndex(this.leftTextbox, 0);
            this.Controls.SetChildIndex(this.horizontalTextbox, 0);
            this.Controls.SetChildIndex(this.bottomTextbox, 0);
            this.Controls.SetChildIndex(this.verticalTextbox, 0);
            this.Controls.SetChildIndex(this.topTextbox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
