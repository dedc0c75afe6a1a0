/*
 * Builds a one-row toolbar item from four child controls: an icon picture box, a title label, an
 * action button and a menu button. It lays them out side by side in proportions taken from a
 * comma-separated layout string, scaled by the control's height. Clicks, double-clicks and
 * context-menu choices on those children become calls on listener delegates, each given the item's
 * id. An active flag drives the background colour, and hover colours apply only while the item is
 * inactive. The constructor must run InitializeComponent before InitializeControls, because the
 * latter uses the tooltip and size the former creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ButtonControls2;
using Dialogs3;
using ImageResources;
using Resources3;

namespace ToolbarControls2
{
    internal partial class SegmentedToolbar : UserControl
    {
        /// <summary>
        /// Every listener receives the id held in m_ItemId. The forms with a sender pass this
        /// toolbar item, not the child control that was clicked.
        /// </summary>
        internal delegate void CheckChangedHandler(int id);
        internal delegate void SelectHandler(int id, bool multiClick);
        internal delegate void ActionHandler(object sender, int id);
        internal delegate void DeleteHandler(int id);
        internal delegate void DoubleClickHandler(object sender, int id);
        internal delegate void MoveHandler(int id, int direction);
        internal delegate void MenuItemHandler(int id);

        #region Privates
        private PictureBox m_IconBox;
        private CenteredLabel m_TitleLabel;
        private StatefulButton m_ActionButton;
        private StatefulButton m_MenuButton;
        /// <summary>
        /// Maps each child control to its layout record. The segment image accessors and
        /// SetCaptionText reach entries by ElementAt position, so they rely on enumeration
        /// following the insertion order in InitializeControls: 0 icon, 1 title, 2 action button, 3
        /// menu button.
        /// </summary>
        private Dictionary<Control, SegmentInfo> m_Controls = new Dictionary<Control, SegmentInfo>();
        /// <summary>
        /// Background colours: normal when idle, hover while the pointer is over a segment of an
        /// inactive item, and active after Activate. Hover never replaces the active colour.
        /// </summary>
        private Color m_NormalColor = Color.White;
        private Color m_HoverColor = Color.FromArgb(252, 228, 220);
        private Color m_ActiveColor = Color.FromArgb(252, 205, 182);
        private bool m_ShowToolTip = true;
        private string m_CaptionText;
        private string m_ActionText = StringTable.GetString2(347734);
        /// <summary>
        /// Multicast delegates filled by the Add and Remove listener methods. The event handlers
        /// invoke them directly, so a listener must be added before the matching user action can
        /// happen.
        /// </summary>
        private SelectHandler m_SelectHandler;
        private ActionHandler m_ActionHandler;
        private DoubleClickHandler m_DoubleClickHandler;
        private MoveHandler m_MoveHandler;
        private MenuItemHandler m_MenuItemHandler;
        private DeleteHandler m_DeleteHandler;
        private CheckChangedHandler m_CheckChangedHandler;
        private object m_Tag;
        private int m_ItemId;
        /// <summary>
        /// Three comma-separated numbers giving the widths of the icon, action and menu segments as
        /// multiples of the control height. The title takes whatever width is left.
        /// </summary>
        private string m_LayoutSpec = StringTable.GetString2(347744);
        /// <summary>
        /// Set by Activate and cleared by Deactivate. While it is true, the hover and leave
        /// handlers leave the background alone.
        /// </summary>
        private bool m_IsActive;
        /// <summary>
        /// Mirrors the check menu item; it is read back from that item when the user clicks it.
        /// </summary>
        private bool m_MenuChecked = true;
        private IContainer components;
        private ContextMenuStrip m_ContextMenu;
        private ToolStripMenuItem m_MoveMenuItem;
        private ToolStripMenuItem m_MenuItem;
        private ToolStripMenuItem m_CheckMenuItem;
        private ToolStripMenuItem m_MoveItem3;
        private ToolStripMenuItem m_MoveItem0;
        private ToolStripMenuItem m_MoveItem1;
        private ToolStripMenuItem m_DeleteMenuItem;
        private ToolStripSeparator m_Separator;
        private ToolTip m_ToolTip;
        #endregion

        #region Properties
        /// <summary>
        /// Setting a background colour does not repaint. The new value appears the next time a
        /// state change assigns BackColor.
        /// </summary>
        public void SetNormalColor(Color color) { m_NormalColor = color; }
        public Color GetNormalColor() { return m_NormalColor; }

        public void SetHoverColor(Color color) { m_HoverColor = color; }
        public Color GetHoverColor() { return m_HoverColor; }

        public void SetActiveColor(Color color) { m_ActiveColor = color; }
        public Color GetActiveColor() { return m_ActiveColor; }

        public void SetTitleForeColor(Color color) { m_TitleLabel.ForeColor = color; }
        public Color GetTitleForeColor() { return m_TitleLabel.ForeColor; }

        public void SetTitleFont(Font font) { m_TitleLabel.Font = font; }
        public Font GetTitleFont() { return m_TitleLabel.Font; }

        public void SetActionBackColor(Color color) { m_ActionButton.BackColor = color; }
        public Color GetActionBackColor() { return m_ActionButton.BackColor; }

        public void SetActionForeColor(Color color) { m_ActionButton.ForeColor = color; }
        public Color GetActionForeColor() { return m_ActionButton.ForeColor; }

        public void SetMenuBackColor(Color color) { m_MenuButton.BackColor = color; }
        public Color GetMenuBackColor() { return m_MenuButton.BackColor; }

        public void SetMenuForeColor(Color color) { m_MenuButton.ForeColor = color; }
        public Color GetMenuForeColor() { return m_MenuButton.ForeColor; }

        /// <summary>
        /// The image accessors use indexes 0, 2 and 3, the icon, action and menu segments. Index 1,
        /// the title, is reached through SetCaptionText.
        /// </summary>
        public void SetFirstSegmentImage(Image image) { m_Controls.ElementAt(0).Key.BackgroundImage = image; }
        public Image GetFirstSegmentImage() { return m_Controls.ElementAt(0).Key.BackgroundImage; }

        public void SetThirdSegmentImage(Image image) { m_Controls.ElementAt(2).Key.BackgroundImage = image; }
        public Image GetThirdSegmentImage() { return m_Controls.ElementAt(2).Key.BackgroundImage; }

        public void SetFourthSegmentImage(Image image) { m_Controls.ElementAt(3).Key.BackgroundImage = image; }
        public Image GetFourthSegmentImage() { return m_Controls.ElementAt(3).Key.BackgroundImage; }

        /// <summary>
        /// Stores the caption and writes it to segment 1, the title label.
        /// </summary>
        public void SetCaptionText(string text)
        {
            m_CaptionText = text;
            m_Controls.ElementAt(1).Key.Text = text;
        }
        public string GetCaptionText() { return m_CaptionText; }

        public void SetActionText(string text)
        {
            m_ActionText = text;
            m_ActionButton.Text = m_ActionText;
        }
        public string GetActionText() { return m_ActionText; }

        public void SetTag(object tag) { m_Tag = tag; }
        public object GetTag() { return m_Tag; }

        public string GetLayoutSpec() { return m_LayoutSpec; }
        /// <summary>
        /// For example, "1,3,1" makes the action button three heights wide and narrows the title by
        /// one height compared with "1,2,1".
        /// </summary>
        public void SetLayoutSpec(string layoutSpec)
        {
            string[] vLayoutInfo = layoutSpec.Split(',');
            // A spec without exactly three numeric parts is rejected with a warning, and the
            // previous spec and layout are kept.
            if (vLayoutInfo.Length != 3 || vLayoutInfo.Any(s => { float v; return !float.TryParse(s, out v); }))
            {
                MessageDisplay.Show2(StringTable.GetString2(347812), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            m_LayoutSpec = layoutSpec;
            // The part count and values are checked here; the values are parsed in UpdateLayout.
            UpdateLayout();
        }

        /// <summary>
        /// The change shows the next time the menu opens, because MenuButton_MouseClick copies this
        /// flag into the check item just before showing it.
        /// </summary>
        public bool GetMenuChecked() { return m_MenuChecked; }
        public void SetMenuChecked(bool isChecked) { m_MenuChecked = isChecked; }
        #endregion

        #region Listeners
        public void AddSelectListener(SelectHandler handler) { m_SelectHandler += handler; }
        public void RemoveSelectListener(SelectHandler handler) { m_SelectHandler -= handler; }

        public void AddActionListener(ActionHandler handler) { m_ActionHandler += handler; }
        public void RemoveActionListener(ActionHandler handler) { m_ActionHandler -= handler; }

        public void AddDoubleClickListener(DoubleClickHandler handler) { m_DoubleClickHandler += handler; }
        public void RemoveDoubleClickListener(DoubleClickHandler handler) { m_DoubleClickHandler -= handler; }

        public void AddMoveListener(MoveHandler handler) { m_MoveHandler += handler; }
        public void RemoveMoveListener(MoveHandler handler) { m_MoveHandler -= handler; }

        public void AddMenuItemListener(MenuItemHandler handler) { m_MenuItemHandler += handler; }
        public void RemoveMenuItemListener(MenuItemHandler handler) { m_MenuItemHandler -= handler; }

        public void AddDeleteListener(DeleteHandler handler) { m_DeleteHandler += handler; }
        public void RemoveDeleteListener(DeleteHandler handler) { m_DeleteHandler -= handler; }

        public void AddCheckChangedListener(CheckChangedHandler handler) { m_CheckChangedHandler += handler; }
        public void RemoveCheckChangedListener(CheckChangedHandler handler) { m_CheckChangedHandler -= handler; }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent runs first because it creates the tooltip and context menu and sets
        /// the default 369×26 size. The fields are set before InitializeControls because it reads
        /// the caption and tooltip flag and sizes the segments from the current Height and Width.
        /// Layout by m_LayoutSpec first happens on a resize or through ChangeHeight, ChangeWidth or
        /// SetLayoutSpec.
        /// </summary>
        public SegmentedToolbar(int id, string text, object tag, bool showToolTip = true)
        {
            InitializeComponent();
            BackColor = m_NormalColor;
            m_ItemId = id;
            m_CaptionText = text;
            m_Tag = tag;
            m_ShowToolTip = showToolTip;
            InitializeControls();
            DoubleBuffered = true;
        }
        #endregion

        #region User Define Method
        public void SetItemId(int id)
        {
            m_ItemId = id;
        }

        /// <summary>
        /// Setting Height raises Resize, which also runs UpdateLayout, but only when the value
        /// actually changes. The explicit call lays out the segments even when it does not.
        /// </summary>
        public void ChangeHeight(int height)
        {
            Height = height;
            UpdateLayout();
        }

        public void ChangeWidth(int width)
        {
            Width = width;
            UpdateLayout();
        }

        /// <summary>
        /// Invalidate repaints the item with the menu segment's new visibility.
        /// </summary>
        public void SetMenuVisible(bool visible)
        {
            m_MenuButton.Visible = visible;
            Invalidate();
        }

        /// <summary>
        /// Bits 1, 2, 4 and 8 add the move, menu, check and delete items, in that order. The
        /// separator added at construction is not put back. The menu's AutoSize is off, so its
        /// height is summed here: flags 15 gives 35 + 25 + 25 + 25 = 110 pixels, flags 6 gives 50,
        /// and flags 0 leaves an empty menu of height 0.
        /// </summary>
        public void RebuildContextMenu(int flags)
        {
            m_ContextMenu.Items.Clear();
            m_ContextMenu.Height = 0;
            if ((flags & 1) != 0)
            {
                m_ContextMenu.Items.Add(m_MoveMenuItem);
                m_ContextMenu.Height += 35;
            }
            if ((flags & 2) != 0)
            {
                m_ContextMenu.Items.Add(m_MenuItem);
                m_ContextMenu.Height += 25;
            }
            if ((flags & 4) != 0)
            {
                m_ContextMenu.Items.Add(m_CheckMenuItem);
                m_ContextMenu.Height += 25;
            }
            if ((flags & 8) != 0)
            {
                m_ContextMenu.Items.Add(m_DeleteMenuItem);
                m_ContextMenu.Height += 25;
            }
        }

        /// <summary>
        /// Creates the four segments, wires each to the shared hover and leave handlers, and gives
        /// them a first 1:2:1 placement in units of Height. With the default 369×26 size, the icon
        /// spans 0–26, the title 26–291, the action button 291–343 and the menu button 343–369.
        /// Each starts at y 2 (0.1×26 truncated) and is 23 high (0.9×26 truncated).
        /// </summary>
        private void InitializeControls()
        {
            m_IconBox = new PictureBox();
            m_TitleLabel = new CenteredLabel();
            m_ActionButton = new StatefulButton();
            m_MenuButton = new StatefulButton();
            ((ISupportInitialize)m_IconBox).BeginInit();

            m_IconBox.Name = StringTable.GetString2(169204);
            m_IconBox.TabIndex = 0;
            m_IconBox.TabStop = false;
            m_IconBox.BackgroundImage = ImageResources2.animAbout;
            m_IconBox.BackgroundImageLayout = ImageLayout.Stretch;
            m_IconBox.MouseClick += Segment_MouseClick;
            m_IconBox.MouseDoubleClick += Segment_MouseDoubleClick;
            m_IconBox.MouseHover += Segment_MouseHover;
            m_IconBox.MouseLeave += Segment_MouseLeave;
            // The tooltips use the caption as it stands at construction.
            if (m_ShowToolTip)
                m_ToolTip.SetToolTip(m_IconBox, m_CaptionText);

            m_TitleLabel.Name = StringTable.GetString2(195656);
            m_TitleLabel.Text = m_CaptionText;
            if (m_ShowToolTip)
                m_ToolTip.SetToolTip(m_TitleLabel, m_CaptionText);
            m_TitleLabel.TabIndex = 1;
            m_TitleLabel.Font = new Font(StringTable.GetString2(177324), 13.3f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            // Double-clicks on the icon, title and action button go to one shared handler. The
            // menu button has no double-click handler.
            m_TitleLabel.MouseClick += Segment_MouseClick;
            m_TitleLabel.MouseDoubleClick += Segment_MouseDoubleClick;
            m_ActionButton.MouseDoubleClick += Segment_MouseDoubleClick;
            m_TitleLabel.MouseHover += Segment_MouseHover;
            m_TitleLabel.MouseLeave += Segment_MouseLeave;

            m_ActionButton.FlatStyle = FlatStyle.Flat;
            m_ActionButton.BackgroundImageLayout = ImageLayout.Stretch;
            m_ActionButton.ImageAlign = ContentAlignment.BottomLeft;
            m_ActionButton.BackColor = Color.FromArgb(255, 58, 24);
            m_ActionButton.Name = StringTable.GetString2(250472);
            m_ActionButton.TabIndex = 2;
            m_ActionButton.Text = StringTable.GetString2(347734);
            m_ActionButton.Font = new Font(StringTable.GetString2(65752), 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            m_ActionButton.ForeColor = Color.Gold;
            m_ActionButton.UseVisualStyleBackColor = true;
            m_ActionButton.FlatAppearance.BorderSize = 0;
            m_ActionButton.FlatAppearance.CheckedBackColor = Color.Red;
            m_ActionButton.FlatAppearance.BorderColor = Color.White;
            m_ActionButton.FlatAppearance.CheckedBackColor = Color.White;
            m_ActionButton.FlatAppearance.MouseDownBackColor = Color.White;
            m_ActionButton.FlatAppearance.MouseOverBackColor = Color.White;
            // A click on the action button only notifies the action listeners; it neither selects
            // nor activates the item.
            m_ActionButton.MouseClick += ActionButton_MouseClick;
            m_ActionButton.MouseHover += Segment_MouseHover;
            m_ActionButton.MouseLeave += Segment_MouseLeave;

            m_MenuButton.FlatStyle = FlatStyle.Flat;
            m_MenuButton.BackgroundImage = ImageResources2.LoadBitmap143();
            m_MenuButton.BackgroundImageLayout = ImageLayout.Stretch;
            m_MenuButton.ImageAlign = ContentAlignment.BottomLeft;
            m_MenuButton.BackColor = GetMenuBackColor();
            m_MenuButton.FlatAppearance.BorderSize = 0;
            m_MenuButton.FlatAppearance.CheckedBackColor = Color.Red;
            m_MenuButton.FlatAppearance.BorderColor = Color.White;
            m_MenuButton.FlatAppearance.CheckedBackColor = Color.White;
            m_MenuButton.FlatAppearance.MouseDownBackColor = Color.White;
            m_MenuButton.FlatAppearance.MouseOverBackColor = Color.White;
            m_MenuButton.Name = StringTable.GetString2(258178);
            m_MenuButton.TabIndex = 2;
            m_MenuButton.Text = "";
            m_MenuButton.UseVisualStyleBackColor = false;
            m_MenuButton.MouseClick += MenuButton_MouseClick;
            m_MenuButton.MouseHover += Segment_MouseHover;
            m_MenuButton.MouseLeave += Segment_MouseLeave;
            if (m_ShowToolTip)
                m_ToolTip.SetToolTip(m_MenuButton, StringTable.GetString2(347758));

            // The SegmentInfo fractions passed below are not read by UpdateLayout, which uses only
            // each entry's Position. This placement is replaced by the first UpdateLayout.
            m_IconBox.Location = new Point(0, (int)(0.1 * Height));
            m_IconBox.Size = new Size(Height, (int)(0.9 * Height));
            m_Controls.Add(m_IconBox, new SegmentInfo(0.1f, 0.1f, 0.9f, SegmentPosition.Icon, null, StringTable.GetString2(134766)));

            m_TitleLabel.Location = new Point(Height, (int)(0.1 * Height));
            m_TitleLabel.Size = new Size(Width - 4 * Height, (int)(0.9 * Height));
            m_Controls.Add(m_TitleLabel, new SegmentInfo(0.1f, 0.75f, 0.9f, SegmentPosition.Title, null, StringTable.GetString2(134766)));

            m_ActionButton.Location = new Point(Width - 3 * Height, (int)(0.1 * Height));
            m_ActionButton.Size = new Size(2 * Height, (int)(0.9 * Height));
            m_Controls.Add(m_ActionButton, new SegmentInfo(0.1f, 0.1f, 0.9f, SegmentPosition.Action, null, StringTable.GetString2(134766)));

            m_MenuButton.Location = new Point(Width - Height, (int)(0.1 * Height));
            m_MenuButton.Size = new Size(Height, (int)(0.9 * Height));
            m_Controls.Add(m_MenuButton, new SegmentInfo(0.1f, 0.05f, 0.9f, SegmentPosition.Menu, null, StringTable.GetString2(134766)));

            ((ISupportInitialize)m_IconBox).EndInit();
            // The order of these calls sets the z-order, with the control added first in front
            // where segments overlap.
            Controls.Add(m_ActionButton);
            Controls.Add(m_TitleLabel);
            Controls.Add(m_IconBox);
            Controls.Add(m_MenuButton);
        }

        //Change the size of the segments
        private void UpdateLayout()
        {
            // SetLayoutSpec never stores a spec without three parts, so only the field's initial
            // value can reach the fallback branch. That branch shows the warning and lays out with
            // 1,2,1 without changing m_LayoutSpec.
            string[] vLayoutInfo = m_LayoutSpec.Split(',');
            float[] vSize = new float[3];

            //parse the information
            if (vLayoutInfo.Length != 3)
            {
                MessageDisplay.Show2(StringTable.GetString2(347836), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                vSize[0] = 1f;
                vSize[1] = 2f;
                vSize[2] = 1f;
            }
            else
            {
                // Convert.ToSingle and float.TryParse both use the current culture, so a spec
                // accepted by SetLayoutSpec parses the same way here.
                vSize[0] = Convert.ToSingle(vLayoutInfo[0]);
                vSize[1] = Convert.ToSingle(vLayoutInfo[1]);
                vSize[2] = Convert.ToSingle(vLayoutInfo[2]);
            }

            //calculate size.
            foreach (KeyValuePair<Control, SegmentInfo> p in m_Controls)
            {
                switch (p.Value.Position)
                {
                    case SegmentPosition.Icon:
                        p.Key.Location = new Point(1, (int)(0.1 * Height));
                        p.Key.Size = new Size((int)(vSize[0] * Height), (int)(0.9 * Height));
                        break;

                    case SegmentPosition.Title:
                        p.Key.Location = new Point((int)(vSize[0] * Height) + 1, (int)(0.1 * Height));
                        p.Key.Size = new Size((int)(Width - (vSize[0] + vSize[1] + vSize[2]) * Height), (int)(0.9 * Height));
                        break;

                    case SegmentPosition.Action:
                        p.Key.Location = new Point(Width - (int)((vSize[2] + vSize[1]) * Height), (int)(0.1 * Height));
                        p.Key.Size = new Size((int)(vSize[1] * Height), (int)(0.9 * Height));
                        break;

                    case SegmentPosition.Menu:
                        p.Key.Location = new Point(Width - (int)(vSize[2] * Height), (int)(0.1 * Height));
                        p.Key.Size = new Size((int)(vSize[2] * Height), (int)(0.9 * Height));
                        break;
                }
            }
        }

        /// <summary>
        /// Puts the control in the rightmost 15% of the width at full height and records it with
        /// width fraction 0.15 and the index cast to SegmentPosition. It does not add the control
        /// to Controls. Dictionary.Add throws if the control is already a key, and positions other
        /// than the four handled cases are skipped by UpdateLayout's switch.
        /// </summary>
        private void AddSegment(Control control, int controlIndex)
        {
            control.Location = new Point((int)(0.85 * Width), 0);
            control.Size = new Size((int)(0.15 * Width), Height);

            m_Controls.Add(control,
                     new SegmentInfo(0.1f, 0.15f, 1.0f,
                    (SegmentPosition)controlIndex, null, StringTable.GetString2(134766)));
        }

        /// <summary>
        /// The first pass sums WidthFraction over non-title segments and finds the title; if they
        /// reach 0.8, the title is cut to 20% of Width, which needs a Title entry to exist. The
        /// second pass tracks in x the right edge of the latest non-title segment seen and places
        /// the title there at y 0, storing x/Width as its fraction. With the constructor's entries
        /// the sum is 0.1 + 0.1 + 0.05 = 0.25, so there is no cut. The icon comes first, so if it
        /// ends at 27 the fraction becomes 27/369 ≈ 0.073.
        /// </summary>
        private void ArrangeSegments()
        {
            float fixedWidth = 0f;
            Control titleControl = null;
            foreach (KeyValuePair<Control, SegmentInfo> p in m_Controls)
            {
                if (p.Value.Position == SegmentPosition.Title)
                    titleControl = p.Key;
                else
                    fixedWidth += p.Value.WidthFraction;
            }

            if (fixedWidth >= 0.8)
                titleControl.Width = (int)(0.2 * Width);

            int x = 0;
            foreach (KeyValuePair<Control, SegmentInfo> p in m_Controls)
            {
                if (p.Value.Position == SegmentPosition.Title)
                {
                    p.Key.Location = new Point(x, 0);
                    p.Value.WidthFraction = (float)x / (float)Width;
                }
                else
                    x = p.Key.Location.X + p.Key.Width;
            }
        }

        /// <summary>
        /// Hides the menu segment and returns the item to its normal colour, so hover colours apply
        /// again.
        /// </summary>
        public void Deactivate()
        {
            m_MenuButton.Visible = false;
            m_IsActive = false;
            BackColor = m_NormalColor;
        }

        /// <summary>
        /// Every left click on a segment or the background calls this through Segment_MouseClick.
        /// </summary>
        public void Activate()
        {
            m_MenuButton.Visible = true;
            m_IsActive = true;
            BackColor = m_ActiveColor;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs on every size change, including ones made by the parent's layout, so the segments
        /// follow the new Width and Height.
        /// </summary>
        private void SegmentedToolbar_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        /// <summary>
        /// Draws the label text in black with anti-aliasing on a single line, trimming at a word
        /// boundary with an ellipsis.
        /// </summary>
        private void TitleLabel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Rectangle bounds = m_TitleLabel.Bounds;
            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisWord;
            drawFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            e.Graphics.DrawString(m_TitleLabel.Text, m_TitleLabel.Font, drawBrush, bounds, drawFormat);
        }

        /// <summary>
        /// Only the left button selects. multiClick is true only when Control is the sole modifier
        /// held, so a Ctrl+Shift click reports false. Clicks on the toolbar background also arrive
        /// here, because InitializeComponent hooks the control's own MouseClick.
        /// </summary>
        private void Segment_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_MenuButton.Visible = true;
                Activate();
                m_SelectHandler(m_ItemId, ModifierKeys == Keys.Control);
            }
        }

        private void ActionButton_MouseClick(object sender, MouseEventArgs e)
        {
            m_ActionHandler(this, m_ItemId);
        }

        /// <summary>
        /// Aligns the menu's right edge with the button's right edge and its top with the button's
        /// bottom. The button's coordinates are relative to this control, hence PointToScreen on
        /// this control. With a 120-wide menu and the button at 343–369, x is 249 before
        /// conversion.
        /// </summary>
        private void MenuButton_MouseClick(object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            Point location = new Point(button.Right - m_ContextMenu.Width, button.Bottom);
            location = PointToScreen(location);
            m_CheckMenuItem.Checked = m_MenuChecked;
            m_ContextMenu.Show(location.X, location.Y);
        }

        /// <summary>
        /// Hover and leave only change the background of an inactive item, so an active item keeps
        /// its colour.
        /// </summary>
        private void Segment_MouseHover(object sender, EventArgs e)
        {
            if (!m_IsActive)
                BackColor = m_HoverColor;
        }

        private void Segment_MouseLeave(object sender, EventArgs e)
        {
            if (!m_IsActive)
                BackColor = m_NormalColor;
        }

        /// <summary>
        /// With CheckOnClick set, Checked is already toggled when Click is raised, so the new state
        /// is stored before the listener is told. The listener can read it through GetMenuChecked.
        /// </summary>
        private void CheckMenuItem_Click(object sender, EventArgs e)
        {
            m_MenuChecked = m_CheckMenuItem.Checked;
            m_CheckChangedHandler(m_ItemId);
        }

        /// <summary>
        /// Each move item passes its own fixed number. In the submenu they appear in the order 2,
        /// 3, 0, 1.
        /// </summary>
        private void MoveItem2_Click(object sender, EventArgs e)
        {
            m_MoveHandler(m_ItemId, 2);
        }

        private void MoveItem3_Click(object sender, EventArgs e)
        {
            m_MoveHandler(m_ItemId, 3);
        }

        private void MoveItem0_Click(object sender, EventArgs e)
        {
            m_MoveHandler(m_ItemId, 0);
        }

        private void MoveItem1_Click(object sender, EventArgs e)
        {
            m_MoveHandler(m_ItemId, 1);
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            m_MenuItemHandler(m_ItemId);
        }

        /// <summary>
        /// Only raises the delete listeners with the id; removing the item is left to them.
        /// </summary>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            m_DeleteHandler(m_ItemId);
        }

        /// <summary>
        /// For the icon, title and background, the first click of a double-click has already passed
        /// through Segment_MouseClick, so the item is selected and active before this listener
        /// runs.
        /// </summary>
        private void Segment_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_DoubleClickHandler(this, m_ItemId);
        }
        #endregion

        /// <summary>
        /// components owns the context menu and tooltip created in InitializeComponent, so
        /// disposing it releases both. The child segments are disposed by the base class as members
        /// of Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu, its items and the balloon tooltip under components, sets the
        /// default 369×26 size, and hooks the control's own click, double-click and resize events.
        /// Resize is hooked after Size is set, so that assignment does not run UpdateLayout while
        /// m_Controls is still empty. The move submenu holds a local item for direction 2 plus the
        /// three move fields.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            m_ContextMenu = new ContextMenuStrip(components);
            m_MoveMenuItem = new ToolStripMenuItem();
            m_MoveItem3 = new ToolStripMenuItem();
            m_MoveItem0 = new ToolStripMenuItem();
            m_MoveItem1 = new ToolStripMenuItem();
            m_MenuItem = new ToolStripMenuItem();
            m_CheckMenuItem = new ToolStripMenuItem();
            m_Separator = new ToolStripSeparator();
            m_DeleteMenuItem = new ToolStripMenuItem();
            m_ToolTip = new ToolTip(components);
            ToolStripMenuItem moveItem2 = new ToolStripMenuItem();
            m_ContextMenu.SuspendLayout();
            SuspendLayout();

            moveItem2.AutoSize = false;
            moveItem2.BackColor = Color.FromArgb(210, 74, 38);
            moveItem2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            moveItem2.ForeColor = Color.White;
            moveItem2.Name = StringTable.GetString2(347850);
            moveItem2.Size = new Size(152, 22);
            moveItem2.Text = StringTable.GetString2(347876);
            moveItem2.Click += MoveItem2_Click;

            m_ContextMenu.AutoSize = false;
            m_ContextMenu.BackColor = Color.White;
            m_ContextMenu.Items.AddRange(new ToolStripItem[] { m_MoveMenuItem, m_MenuItem, m_CheckMenuItem, m_Separator, m_DeleteMenuItem });
            m_ContextMenu.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            m_ContextMenu.Name = StringTable.GetString2(183038);
            m_ContextMenu.Size = new Size(120, 100);

            m_MoveMenuItem.Alignment = ToolStripItemAlignment.Right;
            m_MoveMenuItem.AutoSize = false;
            m_MoveMenuItem.BackColor = Color.FromArgb(210, 74, 38);
            m_MoveMenuItem.DropDownItems.AddRange(new ToolStripItem[] { moveItem2, m_MoveItem3, m_MoveItem0, m_MoveItem1 });
            m_MoveMenuItem.ForeColor = Color.White;
            m_MoveMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            m_MoveMenuItem.Margin = new Padding(0, 0, 10, 0);
            m_MoveMenuItem.Name = StringTable.GetString2(347884);
            m_MoveMenuItem.Padding = new Padding(0);
            m_MoveMenuItem.RightToLeft = RightToLeft.Yes;
            m_MoveMenuItem.Size = new Size(120, 20);
            m_MoveMenuItem.Text = StringTable.GetString2(347914);
            m_MoveMenuItem.TextAlign = ContentAlignment.MiddleLeft;

            m_MoveItem3.BackColor = Color.FromArgb(210, 74, 38);
            m_MoveItem3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            m_MoveItem3.ForeColor = Color.White;
            m_MoveItem3.Name = StringTable.GetString2(347972);
            m_MoveItem3.Size = new Size(152, 22);
            m_MoveItem3.Text = StringTable.GetString2(348002);
            m_MoveItem3.Click += MoveItem3_Click;

            m_MoveItem0.BackColor = Color.FromArgb(210, 74, 38);
            m_MoveItem0.ForeColor = Color.White;
            m_MoveItem0.Name = StringTable.GetString2(348010);
            m_MoveItem0.Size = new Size(152, 22);
            m_MoveItem0.Text = StringTable.GetString2(348040);
            m_MoveItem0.Click += MoveItem0_Click;

            m_MoveItem1.BackColor = Color.FromArgb(210, 74, 38);
            m_MoveItem1.ForeColor = Color.White;
            m_MoveItem1.Name = StringTable.GetString2(348048);
            m_MoveItem1.Size = new Size(152, 22);
            m_MoveItem1.Text = StringTable.GetString2(348076);
            m_MoveItem1.TextAlign = ContentAlignment.MiddleLeft;
            m_MoveItem1.TextDirection = ToolStripTextDirection.Horizontal;
            m_MoveItem1.TextImageRelation = TextImageRelation.TextBeforeImage;
            m_MoveItem1.Click += MoveItem1_Click;

            m_MenuItem.AutoSize = false;
            m_MenuItem.BackColor = Color.FromArgb(210, 74, 38);
            m_MenuItem.ForeColor = Color.White;
            m_MenuItem.Name = StringTable.GetString2(348084);
            m_MenuItem.Padding = new Padding(0);
            m_MenuItem.RightToLeft = RightToLeft.No;
            m_MenuItem.Size = new Size(120, 20);
            m_MenuItem.Text = StringTable.GetString2(158684);
            m_MenuItem.Click += MenuItem_Click;

            m_CheckMenuItem.AutoSize = false;
            m_CheckMenuItem.BackColor = Color.FromArgb(210, 74, 38);
            m_CheckMenuItem.Checked = true;
            m_CheckMenuItem.CheckOnClick = true;
            m_CheckMenuItem.CheckState = CheckState.Checked;
            m_CheckMenuItem.ForeColor = Color.White;
            m_CheckMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            m_CheckMenuItem.Name = StringTable.GetString2(348112);
            m_CheckMenuItem.RightToLeft = RightToLeft.No;
            m_CheckMenuItem.Size = new Size(120, 20);
            m_CheckMenuItem.Text = StringTable.GetString2(348148);
            m_CheckMenuItem.TextAlign = ContentAlignment.MiddleLeft;
            m_CheckMenuItem.Click += CheckMenuItem_Click;

            m_Separator.Name = StringTable.GetString2(180928);
            m_Separator.Size = new Size(116, 6);

            m_DeleteMenuItem.AutoSize = false;
            m_DeleteMenuItem.BackColor = Color.FromArgb(210, 74, 38);
            m_DeleteMenuItem.ForeColor = Color.White;
            m_DeleteMenuItem.Name = StringTable.GetString2(348160);
            m_DeleteMenuItem.RightToLeft = RightToLeft.No;
            m_DeleteMenuItem.Size = new Size(120, 20);
            m_DeleteMenuItem.Text = StringTable.GetString2(244360);
            m_DeleteMenuItem.TextAlign = ContentAlignment.MiddleLeft;
            m_DeleteMenuItem.Click += DeleteMenuItem_Click;

            m_ToolTip.IsBalloon = true;

            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = StringTable.GetString2(348198);
            Size = new Size(369, 26);
            MouseClick += Segment_MouseClick;
            MouseDoubleClick += Segment_MouseDoubleClick;
            Resize += SegmentedToolbar_Resize;
            m_ContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region User Define Class

        /// <summary>
        /// Paints Text in ForeColor over the whole client rectangle with high-quality smoothing and
        /// ClearType grid fitting. base.OnPaint is not called, so this replaces Label's own text
        /// drawing.
        /// </summary>
        internal class CenteredLabel : Label
        {
            protected override void OnPaint(PaintEventArgs pe)
            {
                Graphics graphics = pe.Graphics;

                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                string labelText = Text;
                Font drawFont = Font;
                SolidBrush drawBrush = new SolidBrush(ForeColor);

                SizeF stringSize = graphics.MeasureString(Text, Font);
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;

                graphics.DrawString(labelText, drawFont, drawBrush, ClientRectangle);
            }
        }

        /// <summary>
        /// Holds one segment's layout record. The constructor takes the vertical inset first, then
        /// the width and height fractions, which differs from the field order; InitializeControls
        /// passes 0.1 as the inset for every segment. UpdateLayout and ArrangeSegments switch on
        /// Position, ArrangeSegments reads and rewrites WidthFraction, and the other fields are
        /// only stored.
        /// </summary>
        private class SegmentInfo
        {
            public float WidthFraction;
            public float HeightFraction;
            public float VerticalInset;
            public Bitmap Icon;
            public string ControlName;
            public SegmentPosition Position;
            public SegmentInfo(float verticalInset, float widthFraction, float heightFraction, SegmentPosition position = SegmentPosition.Title, Bitmap icon = null, string controlName = "control")
            {
                VerticalInset = verticalInset;
                WidthFraction = widthFraction;
                HeightFraction = heightFraction;
                Icon = icon;
                ControlName = controlName;
                Position = position;
            }
        }

        #endregion
    }
}
