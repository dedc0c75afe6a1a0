/*
 * Loads a smart layout into the panel, shows its shapes as an owner-drawn tree, and lets the user
 * edit one shape at a time. It also handles the open, import-from-slide, fill-picture and save
 * commands. LoadSource resets the preview, the fill controls and the tree, then calls
 * ShowShapeProperties(null). ShowShapeProperties copies the chosen shape into the editor controls
 * and records its node in layoutRootNode. ApplyShapeProperties later writes the controls back into
 * that same node's shape. RefreshCounts and OnSaveClicked both rebuild a SmartLayoutSource from
 * the current state through BuildLayoutSource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using Telemetry.Usage;
using TaldeMex.PersonalSmartLayout;
using Controls;
using SyvoMex.PocketControls.PaButton;
using Dialogs3;
using Conversion;
using SmartLayoutExport;
using Microsoft.Office.Interop.PowerPoint;
using Resources3;
using StyledTabControls;
using AnimationModels;
using PowerPointTools2;
using App.Common;

namespace GroupManagement
{
    internal partial class DocumentPanel : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawShapeNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Skips nodes with zero height, nodes lying wholly above the client area, and nodes
            // starting below the tree's height. For example, a node at Y = -20 with height 18 ends
            // at -2, so it is not drawn.
            if (e.Bounds.Height != 0 && e.Bounds.Y + e.Bounds.Height > 0 && e.Bounds.Y <= this.shapeTree.Height)
            {
                // The row runs from the node's X to 5 px short of the client width. rect2 is 10 px
                // narrower and 1 px shorter and holds the selection fill and outline. For example,
                // client width 300 and X 19 give widths of 276 and 266.
                Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, this.shapeTree.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);
                Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width - 10, rect.Height - 1);
                // The whole row is painted white before any highlight, so a highlight from an
                // earlier draw of this row does not remain.
                e.Graphics.FillRectangle(Brushes.White, rect);
                if (e.Node.IsSelected)
                {               
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), rect2);
                    e.Graphics.DrawRectangle(new Pen(Color.FromArgb(246, 177, 167)), rect2);
                }
                // A node whose Tag is not a SmartLayoutShape gets only the background, with no
                // badge or name.
                SmartLayoutShape shape = e.Node.Tag as SmartLayoutShape;
                if (shape != null)
                {
                    if (!e.Node.IsSelected)
                    {
                        // An unselected text or picture shape gets the selection fill when the
                        // selected shape has the same text or picture index. Only the fill is
                        // drawn, not the outline.
                        if (shape.IsPictureShape || shape.IsTextShape)
                        {
                            bool bLink = false, bPicLink = false;

                            TreeNode node = this.shapeTree.SelectedNode;
                            if (node != null && node.Tag is SmartLayoutShape)
                            {
                                SmartLayoutShape shape1 = node.Tag as SmartLayoutShape;
                                // int.MinValue is used for a kind the drawn shape lacks, so that
                                // kind's comparison can match only an identical raw index. Two
                                // text shapes whose text index is -1 do count as linked.
                                int nText = shape.IsTextShape ? shape.TextObj.Index : int.MinValue;
                                int nPic = shape.IsPictureShape ? shape.PictureObj.Index : int.MinValue;
                                bLink = shape1.IsTextShape && shape1.TextObj.Index == nText;
                                bPicLink = shape1.IsPictureShape && shape1.PictureObj.Index == nPic;
                            }

                            if (bLink || bPicLink)
                            {
                                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), rect2);
                            }
                        }
                    }
                    // The badge is a square of side Height-3 at the row's left. The label box is
                    // moved 1 px lower and made 1 px larger. For example, a row height of 18 gives
                    // a 15x15 badge and a 16x16 label box.
                    Rectangle rect3 = new Rectangle(rect.X + 1, rect.Y + 1, rect.Height - 3, rect.Height - 3);
                    Rectangle rect4 = new Rectangle(rect.X + 1, rect.Y + 2, rect.Height - 2, rect.Height - 2);
                    string strTypeText = StringTable.GetString2(143230);
                    Color color1 = Color.White;
                    Color color2 = Color.Black;
                    // Each of the four branches replaces the default label and colours: text and
                    // picture gives black on white, text only teal, picture only green, and
                    // neither orange.
                    if (shape.IsTextShape && shape.IsPictureShape)
                    {
                        strTypeText = StringTable.GetString2(143236);
                        color1 = Color.FromArgb(255, 255, 255);
                        color2 = Color.FromArgb(0, 0, 0);
                    }
                    else if (shape.IsTextShape)
                    {
                        strTypeText = StringTable.GetString2(143242);
                        color1 = Color.FromArgb(184, 227, 225);
                        color2 = Color.FromArgb(25, 81, 117);
                    }
                    else if (shape.IsPictureShape)
                    {
                        strTypeText = StringTable.GetString2(143248);
                        color1 = Color.FromArgb(224, 238, 183);
                        color2 = Color.FromArgb(74, 93, 16);
                    }
                    else
                    {
                        strTypeText = StringTable.GetString2(143230);
                        color1 = Color.FromArgb(255, 220, 199);
                        color2 = Color.FromArgb(165, 68, 9);
                    }
                    StringFormat sf = new StringFormat();
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Center;

                    e.Graphics.FillRectangle(new SolidBrush(color1), rect3);
                    e.Graphics.DrawRectangle(new Pen(color2), rect3);
                    // The badge label uses a new 8.5 pt font in the tree's font family, centred
                    // both ways in rect4.
                    e.Graphics.DrawString(strTypeText, new System.Drawing.Font(this.shapeTree.Font.FontFamily, 8.5f), new SolidBrush(color2), rect4, sf);

                    // The name starts 2 px right of the badge and is vertically centred. Its width
                    // is the row width minus the badge width.
                    Rectangle rect5 = new Rectangle(rect3.Right + 2, rect.Y, rect.Width - rect3.Width, rect.Height);
                    StringFormat sf2 = new StringFormat();
                    sf2.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(shape.ShapeName, this.shapeTree.Font, new SolidBrush(this.shapeTree.ForeColor), rect5, sf2);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowShapeProperties(TreeNode node)
        {
            // isDirty is held true while the controls are filled and is set back to false at the
            // end, including in the null branch.
            this.isDirty = true;
            TreeNode treeNode = node;
            if (treeNode != null && treeNode.Tag is SmartLayoutShape)
            {
                SmartLayoutShape shape = treeNode.Tag as SmartLayoutShape;
                // The detail tab changes only for a shape of exactly one kind. A shape that is
                // both kinds or neither kind leaves the current tab.
                if (shape.IsPictureShape && !shape.IsTextShape)
                {
                    this.detailTabs.SelectTab(this.pictureTab);
                    this.shapeTree.Focus();
                }
                else if (shape.IsTextShape && !shape.IsPictureShape)
                {
                    this.detailTabs.SelectTab(this.textTab);
                    this.shapeTree.Focus();
                }
                // The pairs matter here: autoFitCheckBox holds IsTextShape and boldCheckBox holds
                // TextObj.FixedSize. ApplyShapeProperties writes the same pairs back.
                this.autoFitCheckBox.Checked = shape.IsTextShape;
                this.autoSizeCheckBox.Checked = shape.TextObj.AutoSize;
                this.boldCheckBox.Checked = shape.TextObj.FixedSize;
                this.isPictureCheckBox.Checked = shape.IsPictureShape;
                this.pictureGroupCheckBox.Checked = shape.PictureObj.IsPictureGroup;
                this.fillRefColorCheckBox.Checked = shape.PictureObj.IsFillRefColor;
                this.shapeNameBox.Text = shape.ShapeName;
                // A negative index shows as an empty box. ApplyShapeProperties turns an empty or
                // unparsable box back into -1.
                this.pictureIndexBox.Text = shape.PictureObj.Index < 0 ? "" : shape.PictureObj.Index.ToString();
                this.textColorField.Text = shape.TextObj.Index < 0 ? "" : shape.TextObj.Index.ToString();
                // The node recorded here is the one ApplyShapeProperties edits later, whatever the
                // tree selection is by then.
                this.layoutRootNode = node;
                this.keepAspectCheckBox.Checked = shape.KeepRatio;
                // A text keep mode of NoKeep maps to alignLeftRadio, and every other mode maps to
                // alignCenterRadio.
                this.alignLeftRadio.Checked = shape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep;
                this.alignCenterRadio.Checked = !this.alignLeftRadio.Checked;
                // The picture keep mode picks exactly one of three radios: NoKeep selects
                // fillNone, KeepOriginal selects fillBlend, and any other value selects
                // fillPicture.
                if (shape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep)
                {
                    this.fillNoneRadio.Checked = true;
                    this.fillBlendRadio.Checked = false;
                    this.fillPictureRadio.Checked = false;
                }
                else if (shape.PictureObj.KeepMode == SmartLayoutKeepMode.KeepOriginal)
                {
                    this.fillNoneRadio.Checked = false;
                    this.fillBlendRadio.Checked = true;
                    this.fillPictureRadio.Checked = false;
                }
                else
                {
                    this.fillNoneRadio.Checked = false;
                    this.fillBlendRadio.Checked = false;
                    this.fillPictureRadio.Checked = true;
                }
                // Each combo box selects the first item whose ObjValue, cast to the enum, equals
                // the shape's value. If no item matches, the previous selection stays.
                foreach (ValueItem item in this.textTypeBox.Items)
                {
                    if ((SmartLayoutTextType)item.ObjValue == shape.TextObj.TextType)
                    {
                        this.textTypeBox.SelectedItem = item;
                        break;
                    }
                }
                foreach (ValueItem item in this.pictureTypeBox.Items)
                {
                    if ((SmartLayoutPictureType)item.ObjValue == shape.PictureObj.PictureType)
                    {
                        this.pictureTypeBox.SelectedItem = item;
                        break;
                    }
                }
                foreach (ValueItem item in this.pictureEffectBox.Items)
                {
                    if ((SmartLayoutPictureEffect)item.ObjValue == shape.PictureObj.PictureEffect)
                    {
                        this.pictureEffectBox.SelectedItem = item;
                        break;
                    }
                }
                foreach (ValueItem item in this.textEffectBox.Items)
                {
                    if ((SmartLayoutTextEffect)item.ObjValue == shape.TextObj.TextEffect)
                    {
                        this.textEffectBox.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                // Only the text boxes and layoutRootNode are cleared. The check boxes, radios and
                // combo boxes keep the values of the last shape shown.
                this.pictureIndexBox.Text = "";
                this.shapeNameBox.Text = "";
                this.textColorField.Text = "";
                this.layoutRootNode = null;
            }
            this.isDirty = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeTreeMouseDown(object sender, MouseEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyShapeProperties()
        {
            // Writes to the node last passed to ShowShapeProperties. A null layoutRootNode, set by
            // LoadSource, makes this a no-op.
            TreeNode treeNode = this.layoutRootNode;
            if (treeNode != null)
            {
                if (treeNode.Tag is SmartLayoutShape)
                {
                    SmartLayoutShape shape = treeNode.Tag as SmartLayoutShape;
                    shape.KeepRatio = this.keepAspectCheckBox.Checked;
                    shape.ShapeName = this.shapeNameBox.Text;
                    shape.IsTextShape = this.autoFitCheckBox.Checked;
                    shape.IsPictureShape = this.isPictureCheckBox.Checked;
                    shape.PictureObj.IsPictureGroup = this.pictureGroupCheckBox.Checked;
                    shape.PictureObj.IsFillRefColor = this.fillRefColorCheckBox.Checked;
                    shape.TextObj.AutoSize = this.autoSizeCheckBox.Checked;
                    shape.TextObj.FixedSize = this.boldCheckBox.Checked;
                    shape.TextObj.AutoSize = this.autoSizeCheckBox.Checked;
                    shape.TextObj.KeepMode = this.alignLeftRadio.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal;
                    // All four combo boxes must have a selected item. Otherwise the 'as ValueItem'
                    // result is null and reading ObjValue throws.
                    shape.TextObj.TextType = (SmartLayoutTextType)(this.textTypeBox.SelectedItem as ValueItem).ObjValue;
                    shape.TextObj.TextEffect = (SmartLayoutTextEffect)(this.textEffectBox.SelectedItem as ValueItem).ObjValue;
                    shape.PictureObj.KeepMode = this.fillNoneRadio.Checked ? SmartLayoutKeepMode.NoKeep : this.fillBlendRadio.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape;
                    shape.PictureObj.PictureType = (SmartLayoutPictureType)(this.pictureTypeBox.SelectedItem as ValueItem).ObjValue;
                    shape.PictureObj.PictureEffect = (SmartLayoutPictureEffect)(this.pictureEffectBox.SelectedItem as ValueItem).ObjValue;
                    int nIndex = -1;
                    // int.TryParse leaves 0 on failure, so the explicit reset makes an empty or
                    // non-numeric box store -1 rather than index 0. For example, "" gives -1 and
                    // "3" gives 3.
                    if (!int.TryParse(this.pictureIndexBox.Text, out nIndex))
                    {
                        nIndex = -1;
                    }
                    int nTextIndex = -1;
                    if (!int.TryParse(this.textColorField.Text, out nTextIndex))
                    {
                        nTextIndex = -1;
                    }
                    // The change flag is worked out before the new indexes are stored. It is true
                    // when either index differs from the shape's current value.
                    bool bChange = shape.TextObj.Index != nTextIndex ? true : (shape.PictureObj.Index != nIndex ? true : false);
                    shape.PictureObj.Index = nIndex;
                    shape.TextObj.Index = nTextIndex;
                    // The tree label is updated at once so a renamed shape shows its new name
                    // without a reload.
                    treeNode.Text = shape.ShapeName;
                    shape.TextObj.KeepMode = this.alignLeftRadio.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal;
                    shape.PictureObj.KeepMode = this.fillNoneRadio.Checked ? SmartLayoutKeepMode.NoKeep : this.fillBlendRadio.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape;
                    if (bChange)
                    {
                        // Counts are rebuilt only when an index changed, since only the indexes
                        // feed the text and picture totals shown in nameField and
                        // descriptionField.
                        this.RefreshCounts();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSource(SmartLayoutSource source)
        {
            // A null source, such as a failed load, leaves the panel exactly as it was.
            if (source == null)
            {
                return;
            }
            if (this.presentation != null)
            {
                // Errors from closing the previous presentation are ignored, so loading goes on
                // even if the close fails. The messages are then pumped around a forced garbage
                // collection.
                try
                {
                    presentation.Close();
                }
                catch { }
                System.Windows.Forms.Application.DoEvents();
                GC.Collect();
                System.Windows.Forms.Application.DoEvents();
            }
            this.presentation = null;
            // The file named by defaultLayoutName is deleted if it exists, ignoring failures. The
            // name is then cleared, and the empty highlightBounds makes PaintSelection draw
            // nothing.
            if (System.IO.File.Exists(defaultLayoutName))
            {
                try
                {
                    System.IO.File.Delete(defaultLayoutName);
                }
                catch { }
            }
            defaultLayoutName = string.Empty;
            highlightBounds = RectangleF.Empty;
            this.layoutSource = source;
            if (this.layoutSource != null)
            {
                this.layoutPreview.Image = this.layoutSource.LayoutImage;
            }
            // nameField shows the text count and descriptionField the picture count, the same
            // fields RefreshCounts updates.
            this.nameField.Text = layoutSource.TextNum.ToString();
            this.descriptionField.Text = layoutSource.PictureNum.ToString();
            // All three fill radios are cleared first so that only the one matching FillMode ends
            // checked. A FillMode outside the three cases leaves all three unchecked and all three
            // panels hidden.
            this.fillNoneRadio.Checked = false;
            this.fillGradientRadio.Checked = false;
            this.fillAutoRadio.Checked = false;
            this.autoFillCheckBox.Checked = layoutSource.FillBackReplaced;
            this.autoColorCheckBox.Checked = layoutSource.FillAutoColor;
            switch (layoutSource.FillMode)
            {
                case SmartLayoutFillMode.NoFill:
                    this.fillNoneRadio.Checked = true;
                    break;
                case SmartLayoutFillMode.FillSolid:
                    this.fillGradientRadio.Checked = true;
                    break;
                case SmartLayoutFillMode.FillPicture:
                    this.fillAutoRadio.Checked = true;
                    break;
            }
            this.fillNoneControl.Visible = this.fillNoneRadio.Checked;
            this.colorPanel.Visible = this.fillGradientRadio.Checked;
            this.descriptionPanel.Visible = this.fillAutoRadio.Checked;
            // The colour and description panels are moved to the no-fill control's position, so
            // whichever panel is visible fills the same spot.
            this.colorPanel.Top = this.fillNoneControl.Top;
            this.descriptionPanel.Top = this.fillNoneControl.Top;
            // The slide background colour is stored as a BGR hex value and converted by
            // ColorMatcher.FromBgrHex for the spinner.
            this.colorValueSpinner.Value = ColorMatcher.FromBgrHex(layoutSource.FillSlideBgrColor);
            this.shapeTree.Nodes.Clear();
            TreeNodeCollection col = this.shapeTree.Nodes;
            // The tree is rebuilt from scratch. Calling ShowShapeProperties(null) afterwards
            // clears layoutRootNode so no node from the old tree can be edited.
            AddShapeNodes(layoutSource.SmartShapes, col);
            this.ShowShapeProperties(null);
            if (this.groupComboBox.SelectedItem != null)
            {
                this.detailsText.Text = (this.groupComboBox.SelectedItem as ValueItem).StrText;
                // When the tree holds one root with no children and the picture count field equals
                // a particular string-table entry, another entry is put in front of the group
                // description.
                if (this.shapeTree.Nodes.Count == 1 && this.shapeTree.Nodes[0].Nodes.Count == 0 && this.descriptionField.Text == StringTable.GetString2(57762))
                {
                    this.detailsText.Text = StringTable.GetString2(199052) + this.detailsText.Text;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddShapeNodes(List<SmartLayoutShape> shapes, TreeNodeCollection nodes)
        {
            TreeNode node;
            // Builds the tree depth first, in list order, with one node per shape. Each Tag holds
            // the shape object from the source's list, so edits made through ApplyShapeProperties
            // change that list's shapes.
            foreach (SmartLayoutShape item in shapes)
            {
                node = new TreeNode();
                node.Text = item.ShapeName;
                node.Tag = item;
                nodes.Add(node);
                if (item.ChildList.Count > 0)
                {
                    this.AddShapeNodes(item.ChildList, node.Nodes);
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintSelection(object sender, PaintEventArgs e)
        {
            // Draws the red outline rotated by highlightRotation degrees about its centre. The
            // centre uses truncated integers, for example X 10.6 and width 21 give 10 + 10 = 20.
            if (highlightBounds != (RectangleF)Rectangle.Empty)
            {
                Pen p = new Pen(Color.Red, 1f);
                Point ptCenter = new Point((int)highlightBounds.Width / 2 + (int)highlightBounds.X, (int)highlightBounds.Height / 2 + (int)highlightBounds.Y);
                e.Graphics.TranslateTransform(ptCenter.X, ptCenter.Y);//将绘图原点移至矩形中心
                e.Graphics.RotateTransform(highlightRotation);
                e.Graphics.TranslateTransform(-ptCenter.X, -ptCenter.Y);
                e.Graphics.DrawRectangle(p, highlightBounds.X, highlightBounds.Y, highlightBounds.Width, highlightBounds.Height);
                // The transform is reset so later painting on the same Graphics is not rotated.
                e.Graphics.ResetTransform();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshCounts()
        {
            // Counts come from a freshly built layout, so they reflect the current shape settings.
            // If no layout can be built, the fields are left unchanged.
            SmartLayoutSource layout = this.BuildLayoutSource();
            if (layout == null)
            {
                return;
            }

            this.nameField.Text = layout.TextNum.ToString();
            this.descriptionField.Text = layout.PictureNum.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RouteActionClick(string action, string argument)
        {
            // Two action strings both route to OnApplyLayoutClick, passing either closeButton or
            // dismissButton as the sender. Any other action, and the argument, are ignored.
            if (action == StringTable.GetString2(143974))
            {
                this.OnApplyLayoutClick(this.closeButton, EventArgs.Empty);
            }
            else if (action == StringTable.GetString2(149100))
            {
                this.OnApplyLayoutClick(this.dismissButton, EventArgs.Empty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshClicked(object sender, EventArgs e)
        {
            this.RefreshCounts();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenFileClicked(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143264), StringTable.GetString2(60540), StringTable.GetString2(143274));
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = StringTable.GetString2(143302);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A null result from LoadSmartLayout is absorbed by LoadSource's null check.
                SmartLayoutSource sls0 = LayoutPublisher.LoadSmartLayout(openFileDialog.FileName);
                this.LoadSource(sls0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImportFromSlideClicked(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143344), StringTable.GetString2(60540), StringTable.GetString2(143354));
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                // PowerPoint collections are one-based, so index 1 is the first selected slide.
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                this.statusLabel.Visible = true;
                // Pumping messages lets the status label paint before the parse starts. The parse
                // reports progress through ShowProgressCount.
                System.Windows.Forms.Application.DoEvents();
                SmartLayoutSource sls = LayoutPublisher.ParseSlideToSmartLayout(slide, new LayoutPublisher.ProgressCallback(ShowProgressCount), true);
                if (sls == null)
                {
                    MessageDisplay.Show2(StringTable.GetString2(143380), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.GENERIC_16, "", false);
                }
                else
                {
                    LoadSource(sls);
                    // Progress is forced to 100 after loading, then the label is hidden.
                    ShowProgressCount(100);
                    this.statusLabel.Visible = false;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseFillPictureClicked(object sender, EventArgs e)
        {
            // A fill picture is chosen only when a layout is loaded and the picture-fill radio is
            // checked. The chosen path is handed to SetFillPictureData.
            if (this.layoutSource != null && fillAutoRadio.Checked)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = StringTable.GetString2(143402);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.layoutSource.SetFillPictureData(openFileDialog.FileName);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveClicked(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143448), StringTable.GetString2(60540), StringTable.GetString2(143458));
            SmartLayoutSource sls = this.BuildLayoutSource();
            if (sls != null)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = StringTable.GetString2(143302);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Validation runs only when applyLayoutCheckBox is unchecked, and only after
                    // the user confirms the dialog. It takes the layout by ref, so the object
                    // saved may be the one it returns.
                    if (!this.applyLayoutCheckBox.Checked)
                    {
                        LayoutPublisher.ValidateLayout(ref sls);
                    }
                    LayoutPublisher.SaveLayoutFile(sls, sfd.FileName, StringTable.GetString2(199066));
                }
            }
        }
    }
}
