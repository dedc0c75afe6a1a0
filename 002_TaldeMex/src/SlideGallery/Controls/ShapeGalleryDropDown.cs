/*
 * Shows a drop-down list with one row per entry in SlideInspector.analyzer.LockedEntries. Each row
 * has a title, a detail name, a locate button and an action button. RenewBox only marks the list
 * as stale; the rows are rebuilt in OnBeforeDropDown, just before the list opens. Each time it
 * opens, every title is recolored by whether PowerPointHelpers.ContainsShape still finds its
 * shape. Row panels are pooled by index and reused across rebuilds. Their ActionRequested and
 * ShapeSelected events come back to this control, which replaces the row's media from a chosen
 * file or recolors the titles. Two isBinding flags keep button events from being raised while a
 * row is being filled.
 */
namespace SlideGallery.Controls
{
    using App.Controls;
    using App.Images;
    using ButtonControls2;
    using Labels;
    using Layout;
    using PowerPointInspection;
    using PowerPointTools2;
    using SyvoMex;
    using Shared.Ui;
    using SlideAnimation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ShapeGalleryDropDown : BaseControl
    {
        /// <summary>
        /// Set by RenewBox and read by OnBeforeDropDown; while it is true, each opening rebuilds
        /// the rows from the analyzer.
        /// </summary>
        private bool needsRefresh;
        /// <summary>
        /// Pool of row panels indexed by position; panels stay here after Controls.Clear so later
        /// rebuilds reuse them and their event subscriptions.
        /// </summary>
        private List<ShapeItemPanel> _btnLists;
        /// <summary>
        /// True only while BindPanel is filling a row; OnActionRequested ignores events raised
        /// during that window.
        /// </summary>
        private bool isBinding;
        private IContainer components;

        public ShapeGalleryDropDown()
        {
            this._btnLists = new List<ShapeItemPanel>();
            this.InitializeComponent();
            this.BackColor = Color.White;
        }

        public override void RenewBox()
        {
            base.RenewBox();
            this.needsRefresh = true;
        }

        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();
            if (this.needsRefresh)
            {
                this.RefreshControls();
            }
            this.UpdateTitleColors();
        }

        private void UpdateTitleColors()
        {
            // Only rows added by the last RefreshControls are in Controls. Pooled panels that were
            // not re-added keep their old color until they are shown again.
            foreach (Control control in this.Controls)
            {
                // Rows whose title Tag is not a PowerPoint shape are left untouched. The accent
                // color marks shapes that ContainsShape still finds; all others return to the
                // default text color set in the panel constructor.
                if ((control is ShapeItemPanel) && (((ShapeItemPanel)control).TitleLabel.Tag is Microsoft.Office.Interop.PowerPoint.Shape))
                {
                    Microsoft.Office.Interop.PowerPoint.Shape sp = ((ShapeItemPanel)control).TitleLabel.Tag as Microsoft.Office.Interop.PowerPoint.Shape;
                    if ((sp == null) || !PowerPointHelpers.ContainsShape(sp))
                    {
                        ((ShapeItemPanel)control).TitleLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                    }
                    else
                    {
                        ((ShapeItemPanel)control).TitleLabel.ForeColor = Color.FromArgb(0xba, 0x44, 0x2f);
                    }
                }
            }
        }

        private bool RefreshControls()
        {
            // Clearing and shrinking to 1x1 first means an early return, or an empty entry list,
            // leaves a collapsed control with no stale rows.
            this.Controls.Clear();
            this.Size = new Size(1, 1);
            if (SlideInspector.analyzer == null)
            {
                return false;
            }
            List<SlideAnimator.ShapeEntry> quickList = new List<SlideAnimator.ShapeEntry>();
            // Copies the analyzer's locked entries into a local list, so the layout loop below
            // walks this copy.
            quickList.AddRange(SlideInspector.analyzer.LockedEntries);
            if (quickList.Count > 0)
            {
                // Worked layout: if scaling leaves values unchanged, two rows 20 high give top =
                // 9, then 9+20+8 = 37, then 37+20+8 = 65, so the final height is 65-8+9 = 66.
                int top = GeometryHelper.ScaleIntToDpi(9);
                int width = GeometryHelper.ScaleIntToDpi(0xfc);
                int gap = GeometryHelper.ScaleIntToDpi(8);
                int left = GeometryHelper.ScaleIntToDpi(9);
                int index = 0;
                foreach (SlideAnimator.ShapeEntry item in quickList)
                {
                    // The index picks a pooled panel, and the panel's row number comes from the
                    // same index, so each row always reuses the same panel.
                    ShapeItemPanel panel = this.GetOrCreatePanel(index);
                    this.BindPanel(panel, item, index);
                    this.PlacePanel(panel, ref top, gap, left);
                    index++;
                }
                // top has already moved past the last panel plus one gap; subtracting gap
                // and adding a 9-pixel bottom margin gives a height that matches the 9-pixel top
                // margin.
                this.Size = new Size(width, (top - gap) + GeometryHelper.ScaleIntToDpi(9));
                // The host drop-down is asked to re-measure and lay out again so its window
                // follows the new Size of this control.
                this.HostContent.DropDown.Items.RecalculateSize();
                this.HostContent.DropDown.LayoutChildren();
            }
            // True only when at least one row was built.
            return (quickList.Count > 0);
        }

        private ShapeItemPanel GetOrCreatePanel(int a)
        {
            // The pool grows by one panel only when the index reaches its count. Handlers are
            // attached only at creation, so reusing a panel never subscribes twice.
            if (this._btnLists.Count <= a)
            {
                // Every panel shares this control's Hints tooltip.
                ShapeItemPanel item = new ShapeItemPanel(this.Hints);
                item.ActionRequested += new EventHandler(this.OnActionRequested);
                item.ShapeSelected += new EventHandler(this.OnShapeSelected);
                this._btnLists.Add(item);
            }
            return this._btnLists[a];
        }

        private void BindPanel(ShapeItemPanel item, SlideAnimator.ShapeEntry btm, int i)
        {
            // The flag wraps the whole bind so that any button event raised while BindShape
            // changes Text or Tag is dropped by OnActionRequested.
            this.isBinding = true;
            item.BindShape(btm, i);
            this.isBinding = false;
        }

        private void PlacePanel(ShapeItemPanel panel, ref int top, int gap, int left)
        {
            // The panel is placed at the running top. Top is then advanced by the panel height
            // plus the gap, so the next panel starts below it.
            panel.Top = top;
            panel.Left = left;
            top += panel.Height;
            top += gap;
            this.Controls.Add(panel);
        }

        private void OnActionRequested(object sender, EventArgs e)
        {
            if (!this.isBinding)
            {
                // The sender is the row's ActionButton, whose Tag BindShape set to the ShapeEntry.
                // A missing analyzer, a non-entry Tag or an inaccessible shape ends the handler
                // with no dialog.
                Control control = sender as Control;
                if (control != null)
                {
                    SlideAnimator.ShapeEntry item = control.Tag as SlideAnimator.ShapeEntry;
                    if (((SlideInspector.analyzer != null) && (item != null)) && PowerPointHelpers.IsShapeAccessible(item.PowerPointShape))
                    {
                        OpenFileDialog dialog = new OpenFileDialog();
                        dialog.Filter = "video file(*.mp4;*.m4v;*.wmv;*.avi;*.rmvb;*.rm;*.mov;*.3gp;*.asf;*.mkv;*.3gp;*.asx;*.dat)|*.mp4;*.m4v;*.wmv;*.avi;*.rmvb;*.rm;*.mov;*.3gp;*.asf;*.mkv;*.3gp;*.asx;*.dat|All files|*.*";
                        dialog.FilterIndex = 1;
                        dialog.Title = "select audios";
                        dialog.Multiselect = false;
                        // Cancelling the dialog changes nothing. On OK the entry's media is
                        // replaced from the chosen file, OnOpened is called, and the rows are
                        // rebuilt, since the entry list may now differ.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            SlideAnimator.GetInstance().ReplaceMediaShape(SlideInspector.analyzer, item, dialog.FileName);
                            this.OnOpened();
                            this.RefreshControls();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup; the Size set here only lasts until the first RefreshControls
        /// replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(7F, 17F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "VideoGrid";
            base.Size = new Size(0xae, 0x65);
            this.ResumeLayout(false);
        }

        private void OnShapeSelected(object sender, EventArgs e)
        {
            // Recolors every row, not only the clicked one, so the selection state shown in the
            // list matches PowerPoint again.
            this.UpdateTitleColors();
        }

        /// <summary>
        /// One row of the list: title label, detail label, a locate button with three-state images
        /// and a bordered action button. The labels and locate button carry the PowerPoint shape in
        /// Tag; the action button carries the ShapeEntry.
        /// </summary>
        private class ShapeItemPanel : Panel
        {
            public DefaultLabel TitleLabel;
            public DefaultLabel DetailLabel;
            public RoundedButton ActionButton;
            public StatefulButton ThumbnailButton;
            private ToolTip toolTip;
            /// <summary>
            /// Own bind guard for this row. While it is set, OnActionButtonClick does not forward
            /// clicks.
            /// </summary>
            private bool isBinding;

            public event EventHandler ActionRequested;

            public event EventHandler ShapeSelected;

            public ShapeItemPanel(ToolTip tooltip)
            {
                this.toolTip = tooltip;
                this.BorderStyle = BorderStyle.None;
                // The panel size must be set first, because every child position below is computed
                // from base.Size.
                this.Size = new Size(GeometryHelper.ScaleIntToDpi(0xea), GeometryHelper.ScaleIntToDpi(20));
                this.TitleLabel = new DefaultLabel();
                this.DetailLabel = new DefaultLabel();
                this.ThumbnailButton = new StatefulButton();
                this.ActionButton = new RoundedButton();
                this.TitleLabel.AutoSize = false;
                this.TitleLabel.Font = this.Font;
                this.TitleLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                this.TitleLabel.TextAlign = ContentAlignment.MiddleLeft;
                this.TitleLabel.Margin = new Padding(0, 0, 0, 0);
                this.TitleLabel.Click += new EventHandler(this.OnTitleClick);
                this.TitleLabel.MouseHover += new EventHandler(this.OnTitleMouseHover);
                this.TitleLabel.MouseLeave += new EventHandler(this.OnTitleMouseLeave);
                this.DetailLabel.AutoSize = false;
                this.DetailLabel.Font = this.Font;
                this.DetailLabel.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                this.DetailLabel.TextAlign = ContentAlignment.MiddleLeft;
                this.DetailLabel.Margin = new Padding(0, 0, 0, 0);
                this.ThumbnailButton.BackgroundImageLayout = ImageLayout.Zoom;
                this.ThumbnailButton.HoverImage = ImageResources2.GetImage37();
                this.ThumbnailButton.NormalImage = ImageResources2.GetImage382();
                this.ThumbnailButton.PressedImage = ImageResources2.GetImage392();
                this.ThumbnailButton.FlatAppearance.BorderSize = 0;
                this.ThumbnailButton.Margin = Padding.Empty;
                this.ThumbnailButton.Click += new EventHandler(this.OnThumbnailClick);
                this.ActionButton.Text = "删除";
                this.ActionButton.ShowBorder = true;
                this.ActionButton.TextColor = Color.FromArgb(0x42, 0x42, 0x42);
                this.ActionButton.HoverTextColor = Color.FromArgb(0xff, 0x3a, 0x18);
                this.ActionButton.FillColor = Color.White;
                this.ActionButton.HoverColor = Color.White;
                this.ActionButton.PressedColor = Color.FromArgb(0x19, 0xff, 0x3a, 0x18);
                this.ActionButton.BorderColor = Color.FromArgb(0xc2, 0xc2, 0xc2);
                this.ActionButton.HoverBorderColor = Color.FromArgb(0xff, 0x3a, 0x18);
                this.ActionButton.Font = this.Font;
                this.ActionButton.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                this.ActionButton.Margin = Padding.Empty;
                this.ActionButton.Click += new EventHandler(this.OnActionButtonClick);
                // Horizontal layout: the title starts at x = 0 and the detail follows right after
                // it. The locate button sits 2 pixels past the detail, centered vertically, and
                // the action button is flush right and centered vertically.
                this.TitleLabel.Size = new Size(GeometryHelper.ScaleIntToDpi(70), base.Size.Height);
                this.TitleLabel.Location = new Point(0, 0);
                this.DetailLabel.Size = new Size(GeometryHelper.ScaleIntToDpi(80), base.Size.Height);
                this.DetailLabel.Location = new Point(this.TitleLabel.Right, 0);
                // The locate button is sized from the hover image, not scaled, so its size follows
                // the image resource.
                this.ThumbnailButton.Size = new Size(ImageResources2.GetImage37().Width, ImageResources2.GetImage37().Height);
                this.ThumbnailButton.Location = new Point(this.DetailLabel.Right + 2, (base.Size.Height - this.ThumbnailButton.Size.Height) / 2);
                this.ActionButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(60, 20));
                this.ActionButton.Location = new Point(base.Width - this.ActionButton.Width, (base.Height - this.ActionButton.Height) / 2);
                base.Controls.Add(this.TitleLabel);
                base.Controls.Add(this.DetailLabel);
                base.Controls.Add(this.ThumbnailButton);
                base.Controls.Add(this.ActionButton);
                tooltip.SetToolTip(this.TitleLabel, "单击此处打开视频");
                tooltip.SetToolTip(this.ThumbnailButton, "点击定位");
                tooltip.SetToolTip(this.ActionButton, "设置视频时间范围");
            }

            private void OnThumbnailClick(object sender, EventArgs e)
            {
                try
                {
                    Control control = sender as Control;
                    if (control != null)
                    {
                        // The Tag is null until BindShape runs, and then nothing happens. Any
                        // exception from selecting the shape or running the named command is
                        // swallowed, so a failed click leaves the UI unchanged.
                        Microsoft.Office.Interop.PowerPoint.Shape tag = control.Tag as Microsoft.Office.Interop.PowerPoint.Shape;
                        if (tag != null)
                        {
                            tag.Select();
                            PowerPointHelper.ExcutemCmd("TimelinePositionVideo");
                        }
                    }
                }
                catch
                {
                }
            }

            private void OnActionButtonClick(object sender, EventArgs e)
            {
                if ((this.ActionRequested != null) && !this.isBinding)
                {
                    // The sender passed on is ActionButton, so the outer handler reads the
                    // ShapeEntry from its Tag.
                    this.ActionRequested(this.ActionButton, EventArgs.Empty);
                }
            }

            private void OnTitleMouseHover(object sender, EventArgs e)
            {
                DefaultLabel lblTitle = sender as DefaultLabel;
                // The hover highlight only appears on a title that has been bound to a shape.
                if ((lblTitle != null) && (lblTitle.Tag != null))
                {
                    lblTitle.ForeColor = SystemColors.MenuHighlight;
                }
            }

            private void OnTitleMouseLeave(object sender, EventArgs e)
            {
                DefaultLabel lblTitle = sender as DefaultLabel;
                if (lblTitle != null)
                {
                    // Restores the color by the same ContainsShape rule that UpdateTitleColors
                    // uses, so hovering never leaves a stale highlight.
                    if ((lblTitle.Tag is Microsoft.Office.Interop.PowerPoint.Shape) && PowerPointHelpers.ContainsShape((Microsoft.Office.Interop.PowerPoint.Shape)lblTitle.Tag))
                    {
                        lblTitle.ForeColor = Color.FromArgb(0xba, 0x44, 0x2f);
                    }
                    else
                    {
                        lblTitle.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
                    }
                }
            }

            private void OnTitleClick(object sender, EventArgs e)
            {
                Control control = sender as Control;
                if (control != null)
                {
                    try
                    {
                        // A direct cast: a Tag that is not a shape throws and is swallowed by the
                        // catch, while a null Tag skips selection and the event.
                        Microsoft.Office.Interop.PowerPoint.Shape tag = (Microsoft.Office.Interop.PowerPoint.Shape)control.Tag;
                        if (tag != null)
                        {
                            tag.Select();
                            if (this.ShapeSelected != null)
                            {
                                this.ShapeSelected(this.TitleLabel, EventArgs.Empty);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            public void BindShape(SlideAnimator.ShapeEntry item, int i)
            {
                this.isBinding = true;
                string title = item.Title;
                // An empty title is replaced by a fixed prefix and the 1-based row number, so the
                // row at index 0 gets a number suffix of 1.
                if (item.Title == "")
                {
                    title = "视频" + (i + 1).ToString();
                }
                string text = PowerPointHelpers.GetShapeDisplayName(item.PowerPointShape);
                // The fixed prefix is added only to give the truncation measurement some extra
                // width. It is stripped again after TruncateTextToFit.
                string str = "双击删除" + title;
                string str4 = text;
                GeometryHelper.TruncateTextToFit(this.TitleLabel.Width, ref str, this.TitleLabel.Font, null);
                GeometryHelper.TruncateTextToFit(this.DetailLabel.Width, ref str4, this.DetailLabel.Font, null);
                // Drops the four-character prefix from the truncated title string, so the text shown
                // starts right after the prefix it was built with; truncation is measured
                // on the longer string, so the label gets a little spare width.
                str = (str.Length > 4) ? str.Substring(4) : "";
                this.TitleLabel.Text = $"{str}";
                // The title and the locate button both carry the same shape, so clicking either
                // one acts on it.
                this.TitleLabel.Tag = item.PowerPointShape;
                this.DetailLabel.Text = $"({str4})";
                this.ThumbnailButton.Tag = item.PowerPointShape;
                this.ActionButton.Tag = item;
                this.isBinding = false;
                // The detail tooltip shows the full name only when truncation shortened it;
                // otherwise it is cleared, so a reused panel keeps no stale tooltip.
                this.toolTip.SetToolTip(this.DetailLabel, (str4 == text) ? "" : text);
            }
        }
    }
}
