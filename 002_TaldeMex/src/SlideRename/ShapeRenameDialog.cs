/*
 * Renames the PowerPoint shapes the user has picked, using the typed text as the base name. A
 * click goes down one of three branches. If shapes are selected, those shapes are renamed.
 * Otherwise, if slides are selected, every shape on them is gathered and renamed after the user
 * confirms. If the text is empty or only spaces, a message is shown instead. Names get a running
 * number when there is more than one target. Holding Ctrl while clicking also renames the items
 * inside group shapes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SlideRename {
    internal class ShapeRenameDialog : App.Common.TitleBarForm {
        private IContainer components;
        private ToolTip toolTip;
        private App.TextInput.PlaceholderTextBox nameTextBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton renameButton;
        private Labels.DefaultLabel nameLabel;

        public ShapeRenameDialog() {
            InitializeComponent();
        }

        private void RenameButton_Click(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(nameTextBox.Text.Trim())) {
                // The Ctrl state is read once, at click time, and applies to every shape renamed
                // in this pass.
                bool includeGroupItems = PowerPointTools2.PowerPointHelpers.IsControlPressed();
                // A shape selection takes precedence over a slide selection; the slide branch runs
                // only when no shapes are selected.
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
                    Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                    // When the selection reaches into groups, the range is swapped for the leaf
                    // shapes, so each inner shape is renamed on its own.
                    if (PowerPointTools2.PowerPointHelpers.SelectionHasChildShapes()) {
                        shapes = PowerPointTools2.PowerPointHelpers.GetSelectedLeafShapeRange();
                    }
                    int index = 1;
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes) {
                        // An exception while handling one shape ends the work on that shape only;
                        // the loop moves on to the next shape.
                        try {
                            // With text "Box" and three shapes, the names are Box1, Box2 and Box3.
                            // A lone shape gets "Box" with no number, because the counter advances
                            // only when Count > 1.
                            shape.Name = nameTextBox.Text + ((shapes.Count > 1) ? (index++).ToString() : "");
                            ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
                            if (includeGroupItems && shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                                int childIndex = 1;
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape child in shape.GroupItems) {
                                    // A child's name is the typed text, then the group's new name,
                                    // then a fixed string and a per-group counter from 1. For
                                    // example, group "Box2" gives children "BoxBox2" + string +
                                    // "1", "2", and so on.
                                    child.Name = nameTextBox.Text + shape.Name + Resources3.StringTable.GetString2(55952) + (childIndex++).ToString();
                                    ShapeArrangement.ShapeArranger.TagShapeName(child, -1, Resources3.StringTable.GetString2(60354));
                                }
                            }
                        } catch {
                        }
                    }
                } else if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null)) {
                    // Shapes from all selected slides are gathered first, so the Count > 1 check
                    // and the numbering span every slide rather than restarting per slide.
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> allShapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    Microsoft.Office.Interop.PowerPoint.SlideRange slides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slides) {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape slideShape in slide.Shapes) {
                            allShapes.Add(slideShape);
                        }
                    }
                    // Renaming goes ahead only when there is at least one shape and the
                    // confirmation dialog is not cancelled.
                    if (allShapes.Count > 0 && Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(187196), this, Resources3.StringTable.GetString2(58852), (Dialogs3.MessageDisplay.MessageButtons)14, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false) != DialogResult.Cancel) {
                        int shapeIndex = 1;
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in allShapes) {
                            try {
                                shape.Name = nameTextBox.Text + ((allShapes.Count > 1) ? (shapeIndex++).ToString() : "");
                                ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
                                if (includeGroupItems && shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                                    int childIndex = 1;
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape child in shape.GroupItems) {
                                        try {
                                            // When a child sits in a nested group rather than
                                            // directly in this shape, that nested group takes the
                                            // outer shape's name. A failure there is ignored and
                                            // the child is still renamed.
                                            Microsoft.Office.Interop.PowerPoint.Shape parentGroup = child.ParentGroup;
                                            if (parentGroup != shape) {
                                                parentGroup.Name = shape.Name;
                                            }
                                        } catch {
                                        }
                                        child.Name = nameTextBox.Text + shape.Name + Resources3.StringTable.GetString2(55952) + (childIndex++).ToString();
                                        ShapeArrangement.ShapeArranger.TagShapeName(child, -1, Resources3.StringTable.GetString2(60354));
                                    }
                                }
                            } catch {
                            }
                        }
                    }
                }
            } else {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(187252), null, Resources3.StringTable.GetString2(55902), (Dialogs3.MessageDisplay.MessageButtons)0, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. It also hooks renameButton's Click to RenameButton_Click; the
        /// SetChildIndex calls leave renameButton frontmost.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShapeRenameDialog));
            nameTextBox = new App.TextInput.PlaceholderTextBox();
            renameButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            toolTip = new ToolTip(components);
            nameLabel = new Labels.DefaultLabel();
            SuspendLayout();
            nameTextBox.BorderStyle = BorderStyle.FixedSingle;
            nameTextBox.PlaceholderText = Resources3.StringTable.GetString2(187266);
            nameTextBox.PlaceholderColor = Color.DarkGray;
            nameTextBox.Font = new Font(Resources3.StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            nameTextBox.ImeMode = ImeMode.On;
            nameTextBox.Location = new Point(76, 40);
            nameTextBox.Margin = new Padding(1);
            nameTextBox.Multiline = true;
            nameTextBox.Name = Resources3.StringTable.GetString2(187284);
            nameTextBox.ShowBorder = true;
            nameTextBox.Size = new Size(206, 24);
            nameTextBox.TabIndex = 92;
            nameTextBox.CenterVertically = true;
            nameTextBox.AllowNewLine = true;
            renameButton.Location = new Point(290, 39);
            renameButton.Name = Resources3.StringTable.GetString2(142986);
            renameButton.Size = new Size(83, 27);
            renameButton.TabIndex = 88;
            renameButton.Text = Resources3.StringTable.GetString2(55914);
            renameButton.Click += RenameButton_Click;
            nameLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 10.5F);
            nameLabel.ForeColor = Color.FromArgb(18, 18, 18);
            nameLabel.Location = new Point(18, 41);
            nameLabel.Name = Resources3.StringTable.GetString2(143750);
            nameLabel.Size = new Size(54, 20);
            nameLabel.TabIndex = 87;
            nameLabel.Text = Resources3.StringTable.GetString2(187310);
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackgroundImage = (Image)resources.GetObject(Resources3.StringTable.GetString2(182708));
            ClientSize = new Size(394, 78);
            Controls.Add(renameButton);
            Controls.Add(nameTextBox);
            Controls.Add(nameLabel);
            Location = new Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = Resources3.StringTable.GetString2(187322);
            Text = Resources3.StringTable.GetString2(187356);
            TopMost = true;
            Controls.SetChildIndex(nameLabel, 0);
            Controls.SetChildIndex(nameTextBox, 0);
            Controls.SetChildIndex(renameButton, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
