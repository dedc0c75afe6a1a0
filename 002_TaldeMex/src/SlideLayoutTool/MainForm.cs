/*
 * A WinForms dialog that gathers image paths and layout options and passes them to
 * SlideLayoutArranger. It either builds a picture gallery from the listed image files or
 * rearranges the shapes currently selected in PowerPoint. Both actions read the mode, direction
 * and count controls at click time, and nothing is kept between clicks. The add-images button only
 * appends paths to the multiline text box, and the create button later splits that text back into
 * paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PowerPointTools2;
using SlideLayoutTools;
using App.Common;
using LayoutModel;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using Resources3;
using App.TextInput;
using System.Drawing;

namespace SlideLayoutTool
{
    class MainForm : TitleBarForm
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Existing text is kept, so each pick adds to the list. Each chosen file is appended after
        /// a string-table prefix, and the create handler later strips string-table substrings from
        /// every line.
        /// </summary>
        private void AddImagesButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Title = Resources3.StringTable.GetString2(149442);
            openFileDialog.Filter = Resources3.StringTable.GetString2(186522);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in openFileDialog.FileNames)
                {
                    this.imagePathsTextBox.AppendText(Resources3.StringTable.GetString2(56770) + fileName);
                }
            }
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            List<string> imagePaths = new List<string>();
            // The text is split on '\n' only, and Trim then removes any trailing '\r'. Lines that
            // are empty after cleanup are skipped.
            string[] lines = this.imagePathsTextBox.Text.Split('\n');
            foreach (string line in lines)
            {
                string path = line.Trim().Replace(Resources3.StringTable.GetString2(62736), "").Replace(Resources3.StringTable.GetString2(58632), "");
                if (!string.IsNullOrEmpty(path))
                {
                    imagePaths.Add(path);
                }
            }
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            LayoutContext layoutContext = new LayoutContext();
            float frameWidth = 500f;
            // The frame is 500 wide and 281.25 tall (500 * 9 / 16), centred horizontally and 50
            // from the top. For example, a 960-wide slide gives X = 230.
            layoutContext.SetFrame(new RectangleF((slideSize.Width - frameWidth) / 2f, 50f, frameWidth, frameWidth * 9f / 16f));
            layoutContext.SetMode(alternateModeRadioButton.Checked ? LayoutContext.ArrangeMode.Alternate : LayoutContext.ArrangeMode.Standard);
            // If no direction button is checked, SetFlow is not called and the context keeps
            // whatever flow it already has.
            if (leftRadioButton.Checked)
            {
                layoutContext.SetFlow(LayoutContext.FlowDirection.Left);
            }
            else if (rightRadioButton.Checked)
            {
                layoutContext.SetFlow(LayoutContext.FlowDirection.Right);
            }
            else if (upRadioButton.Checked)
            {
                layoutContext.SetFlow(LayoutContext.FlowDirection.Up);
            }
            else if (downRadioButton.Checked)
            {
                layoutContext.SetFlow(LayoutContext.FlowDirection.Down);
            }
            bool horizontal = layoutContext.Flow() == LayoutContext.FlowDirection.Left || layoutContext.Flow() == LayoutContext.FlowDirection.Right;
            int count;
            // Text that does not parse falls back to 3. A parsed value of zero or less makes the
            // slot loop below add nothing.
            if (!int.TryParse(this.countTextBox.Text, out count))
            {
                count = 3;
            }
            float slotWidth;
            float slotHeight;
            float spacing;
            if (horizontal)
            {
                // Each slot takes 80% of an equal share, and the leftover 20% is split into count
                // - 1 gaps. With width 500 and count 3, slots are 133.33 by 75 and spacing is (500
                // - 400) / 2 = 50, so the last slot ends exactly at the frame's right edge.
                slotWidth = layoutContext.Frame().Width / (float)count * 0.8f;
                slotHeight = slotWidth * 9f / 16f;
                spacing = count > 1 ? (layoutContext.Frame().Width - slotWidth * (float)count) / (float)(count - 1) : 0f;
            }
            else
            {
                // With a frame height of 281.25 and count 3, slots are 75 tall and 133.33 wide,
                // and spacing is (281.25 - 225) / 2 = 28.125.
                slotHeight = layoutContext.Frame().Height / (float)count * 0.8f;
                slotWidth = slotHeight * 16f / 9f;
                spacing = count > 1 ? (layoutContext.Frame().Height - slotHeight * (float)count) / (float)(count - 1) : 0f;
            }
            // The slot strip is offset by 10% of the frame's length along the flow axis. For
            // example, a horizontal flow with a 500-wide frame at Y 50 puts the slots' top at 50 +
            // 281.25 + 50 = 381.25.
            float offset = (horizontal ? layoutContext.Frame().Width : layoutContext.Frame().Height) * 0.1f;
            for (int j = 0; j < count; j++)
            {
                if (horizontal)
                {
                    layoutContext.Slots().Add(new RectangleF(layoutContext.Frame().X + slotWidth * (float)j + spacing * (float)j, layoutContext.Frame().Bottom + offset, slotWidth, slotHeight));
                }
                else
                {
                    layoutContext.Slots().Add(new RectangleF(layoutContext.Frame().Right + offset, layoutContext.Frame().Y + slotHeight * (float)j + spacing * (float)j, slotWidth, slotHeight));
                }
            }
            SlideLayoutArranger.CreatePictureGallery(imagePaths, layoutContext, null);
        }

        /// <summary>
        /// If no shapes are selected, the handler does nothing.
        /// </summary>
        private void ArrangeSelectedButton_Click(object sender, EventArgs e)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeRange)
                {
                    shapes.Add(item);
                }
            }
            if (shapes.Count > 0)
            {
                // Mode and direction are passed as integers here. Left, right, up and down map to
                // 0 to 3, and alignment stays 0 when no direction button is checked.
                int direction = alternateModeRadioButton.Checked ? 1 : 0;
                int alignment = 0;
                if (leftRadioButton.Checked)
                {
                    alignment = 0;
                }
                else if (rightRadioButton.Checked)
                {
                    alignment = 1;
                }
                else if (upRadioButton.Checked)
                {
                    alignment = 2;
                }
                else if (downRadioButton.Checked)
                {
                    alignment = 3;
                }
                int count;
                if (!int.TryParse(this.countTextBox.Text, out count))
                {
                    count = 3;
                }
                SlideLayoutArranger.ArrangeShapes(shapes, direction, count, alignment, 0.2f, -1f);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both panels and the form while properties are set, then resumed
        /// once. Each panel groups its own radio buttons, so mode and direction are independent
        /// choices, with standard and left checked at start. The SetChildIndex(…, 0) calls each
        /// move a control to the front, which leaves directionPanel frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            addImagesButton = new PaStyleButton();
            imageListLabel = new Label();
            imagePathsTextBox = new TextBox();
            createButton = new PaStyleButton();
            countTextBox = new App.TextInput.PlaceholderTextBox();
            countLabel = new Label();
            directionLabel = new Label();
            modeLabel = new Label();
            modePanel = new Panel();
            alternateModeRadioButton = new AnimRadioButton();
            standardModeRadioButton = new AnimRadioButton();
            directionPanel = new Panel();
            downRadioButton = new AnimRadioButton();
            upRadioButton = new AnimRadioButton();
            rightRadioButton = new AnimRadioButton();
            leftRadioButton = new AnimRadioButton();
            arrangeSelectedButton = new PaStyleButton();
            modePanel.SuspendLayout();
            directionPanel.SuspendLayout();
            base.SuspendLayout();
            base.ExitButton.FlatAppearance.BorderColor = Color.White;
            base.ExitButton.FlatAppearance.BorderSize = 0;
            base.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            base.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            addImagesButton.ButtonStyle = PaStyleButton.PaButtonStyle.Cancel;
            addImagesButton.Location = new Point(359, 37);
            addImagesButton.Margin = new Padding(3, 4, 3, 4);
            addImagesButton.Name = Resources3.StringTable.GetString2(186628);
            addImagesButton.Size = new Size(120, 23);
            addImagesButton.TabIndex = 24;
            addImagesButton.Text = Resources3.StringTable.GetString2(186656);
            addImagesButton.Click += AddImagesButton_Click;
            imageListLabel.AutoSize = true;
            imageListLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            imageListLabel.Location = new Point(12, 42);
            imageListLabel.Name = Resources3.StringTable.GetString2(146602);
            imageListLabel.Size = new Size(68, 17);
            imageListLabel.TabIndex = 26;
            imageListLabel.Text = Resources3.StringTable.GetString2(186678);
            imagePathsTextBox.Location = new Point(11, 67);
            imagePathsTextBox.Multiline = true;
            imagePathsTextBox.Name = Resources3.StringTable.GetString2(186692);
            imagePathsTextBox.ScrollBars = ScrollBars.Vertical;
            imagePathsTextBox.Size = new Size(468, 203);
            imagePathsTextBox.TabIndex = 25;
            imagePathsTextBox.WordWrap = false;
            createButton.ButtonStyle = PaStyleButton.PaButtonStyle.White;
            createButton.Location = new Point(600, 203);
            createButton.Margin = new Padding(3, 4, 3, 4);
            createButton.Name = Resources3.StringTable.GetString2(186712);
            createButton.Size = new Size(97, 28);
            createButton.TabIndex = 27;
            createButton.Text = Resources3.StringTable.GetString2(186732);
            createButton.Click += CreateButton_Click;
            countTextBox.BorderStyle = BorderStyle.FixedSingle;
            countTextBox.PlaceholderText = null;
            countTextBox.PlaceholderColor = Color.DarkGray;
            countTextBox.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            countTextBox.Location = new Point(578, 49);
            countTextBox.Name = Resources3.StringTable.GetString2(176296);
            countTextBox.ShowBorder = true;
            countTextBox.Size = new Size(100, 23);
            countTextBox.TabIndex = 29;
            countTextBox.Text = Resources3.StringTable.GetString2(72384);
            countTextBox.CenterVertically = true;
            countTextBox.AllowNewLine = true;
            countLabel.AutoSize = true;
            countLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            countLabel.Location = new Point(504, 51);
            countLabel.Name = Resources3.StringTable.GetString2(146722);
            countLabel.Size = new Size(68, 17);
            countLabel.TabIndex = 26;
            countLabel.Text = Resources3.StringTable.GetString2(186744);
            directionLabel.AutoSize = true;
            directionLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            directionLabel.Location = new Point(504, 113);
            directionLabel.Name = Resources3.StringTable.GetString2(174728);
            directionLabel.Size = new Size(68, 17);
            directionLabel.TabIndex = 26;
            directionLabel.Text = Resources3.StringTable.GetString2(186758);
            modeLabel.AutoSize = true;
            modeLabel.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            modeLabel.Location = new Point(504, 82);
            modeLabel.Name = Resources3.StringTable.GetString2(174948);
            modeLabel.Size = new Size(68, 17);
            modeLabel.TabIndex = 26;
            modeLabel.Text = Resources3.StringTable.GetString2(186772);
            modePanel.Controls.Add(alternateModeRadioButton);
            modePanel.Controls.Add(standardModeRadioButton);
            modePanel.Location = new Point(578, 78);
            modePanel.Name = Resources3.StringTable.GetString2(146706);
            modePanel.Size = new Size(119, 25);
            modePanel.TabIndex = 30;
            alternateModeRadioButton.AutoSize = true;
            alternateModeRadioButton.BackColor = Color.Transparent;
            alternateModeRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            alternateModeRadioButton.Location = new Point(59, 2);
            alternateModeRadioButton.Name = Resources3.StringTable.GetString2(186786);
            alternateModeRadioButton.Size = new Size(50, 21);
            alternateModeRadioButton.TabIndex = 31;
            alternateModeRadioButton.Text = Resources3.StringTable.GetString2(186810);
            alternateModeRadioButton.UseVisualStyleBackColor = false;
            standardModeRadioButton.AutoSize = true;
            standardModeRadioButton.BackColor = Color.Transparent;
            standardModeRadioButton.Checked = true;
            standardModeRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            standardModeRadioButton.Location = new Point(3, 2);
            standardModeRadioButton.Name = Resources3.StringTable.GetString2(186818);
            standardModeRadioButton.Size = new Size(50, 21);
            standardModeRadioButton.TabIndex = 31;
            standardModeRadioButton.TabStop = true;
            standardModeRadioButton.Text = Resources3.StringTable.GetString2(186844);
            standardModeRadioButton.UseVisualStyleBackColor = false;
            directionPanel.Controls.Add(downRadioButton);
            directionPanel.Controls.Add(upRadioButton);
            directionPanel.Controls.Add(rightRadioButton);
            directionPanel.Controls.Add(leftRadioButton);
            directionPanel.Location = new Point(578, 109);
            directionPanel.Name = Resources3.StringTable.GetString2(133030);
            directionPanel.Size = new Size(119, 75);
            directionPanel.TabIndex = 30;
            downRadioButton.AutoSize = true;
            downRadioButton.BackColor = Color.Transparent;
            downRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            downRadioButton.Location = new Point(36, 49);
            downRadioButton.Name = Resources3.StringTable.GetString2(186852);
            downRadioButton.Size = new Size(38, 21);
            downRadioButton.TabIndex = 31;
            downRadioButton.Text = Resources3.StringTable.GetString2(186874);
            downRadioButton.UseVisualStyleBackColor = false;
            upRadioButton.AutoSize = true;
            upRadioButton.BackColor = Color.Transparent;
            upRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            upRadioButton.Location = new Point(36, 4);
            upRadioButton.Name = Resources3.StringTable.GetString2(186880);
            upRadioButton.Size = new Size(38, 21);
            upRadioButton.TabIndex = 31;
            upRadioButton.Text = Resources3.StringTable.GetString2(186898);
            upRadioButton.UseVisualStyleBackColor = false;
            rightRadioButton.AutoSize = true;
            rightRadioButton.BackColor = Color.Transparent;
            rightRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            rightRadioButton.Location = new Point(64, 28);
            rightRadioButton.Name = Resources3.StringTable.GetString2(186904);
            rightRadioButton.Size = new Size(38, 21);
            rightRadioButton.TabIndex = 31;
            rightRadioButton.Text = Resources3.StringTable.GetString2(186928);
            rightRadioButton.UseVisualStyleBackColor = false;
            leftRadioButton.AutoSize = true;
            leftRadioButton.BackColor = Color.Transparent;
            leftRadioButton.Checked = true;
            leftRadioButton.Font = new Font(Resources3.StringTable.GetString2(65752), 9f);
            leftRadioButton.Location = new Point(6, 28);
            leftRadioButton.Name = Resources3.StringTable.GetString2(186934);
            leftRadioButton.Size = new Size(38, 21);
            leftRadioButton.TabIndex = 31;
            leftRadioButton.TabStop = true;
            leftRadioButton.Text = Resources3.StringTable.GetString2(186956);
            leftRadioButton.UseVisualStyleBackColor = false;
            arrangeSelectedButton.ButtonStyle = PaStyleButton.PaButtonStyle.White;
            arrangeSelectedButton.Location = new Point(600, 239);
            arrangeSelectedButton.Margin = new Padding(3, 4, 3, 4);
            arrangeSelectedButton.Name = Resources3.StringTable.GetString2(186962);
            arrangeSelectedButton.Size = new Size(97, 28);
            arrangeSelectedButton.TabIndex = 27;
            arrangeSelectedButton.Text = Resources3.StringTable.GetString2(186992);
            arrangeSelectedButton.Click += ArrangeSelectedButton_Click;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(715, 291);
            base.Controls.Add(directionPanel);
            base.Controls.Add(modePanel);
            base.Controls.Add(countTextBox);
            base.Controls.Add(arrangeSelectedButton);
            base.Controls.Add(createButton);
            base.Controls.Add(addImagesButton);
            base.Controls.Add(modeLabel);
            base.Controls.Add(directionLabel);
            base.Controls.Add(countLabel);
            base.Controls.Add(imageListLabel);
            base.Controls.Add(imagePathsTextBox);
            base.Location = new Point(0, 0);
            base.Name = Resources3.StringTable.GetString2(187008);
            Text = Resources3.StringTable.GetString2(187044);
            base.Controls.SetChildIndex(imagePathsTextBox, 0);
            base.Controls.SetChildIndex(imageListLabel, 0);
            base.Controls.SetChildIndex(countLabel, 0);
            base.Controls.SetChildIndex(directionLabel, 0);
            base.Controls.SetChildIndex(modeLabel, 0);
            base.Controls.SetChildIndex(addImagesButton, 0);
            base.Controls.SetChildIndex(createButton, 0);
            base.Controls.SetChildIndex(arrangeSelectedButton, 0);
            base.Controls.SetChildIndex(countTextBox, 0);
            base.Controls.SetChildIndex(modePanel, 0);
            base.Controls.SetChildIndex(directionPanel, 0);
            modePanel.ResumeLayout(false);
            modePanel.PerformLayout();
            directionPanel.ResumeLayout(false);
            directionPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private PaStyleButton addImagesButton;

        private Label imageListLabel;

        /// <summary>
        /// Holds one path per line, and the user may also type or edit paths directly.
        /// </summary>
        private TextBox imagePathsTextBox;

        private PaStyleButton createButton;

        /// <summary>
        /// Both click handlers parse this text as an integer count.
        /// </summary>
        private PlaceholderTextBox countTextBox;

        private Label countLabel;

        private Label directionLabel;

        private Label modeLabel;

        private Panel modePanel;

        private AnimRadioButton alternateModeRadioButton;

        private AnimRadioButton standardModeRadioButton;

        private Panel directionPanel;

        private AnimRadioButton downRadioButton;

        private AnimRadioButton upRadioButton;

        private AnimRadioButton rightRadioButton;

        private AnimRadioButton leftRadioButton;

        private PaStyleButton arrangeSelectedButton;
    }
}
