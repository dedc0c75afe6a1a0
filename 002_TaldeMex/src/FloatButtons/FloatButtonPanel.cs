/*
 * Builds one cell of a floating toolbar: a bordered panel that hosts either a single image button
 * or a split button whose drop-down shows a content control. Populate reads a
 * PocketFloatsAttribute and builds the child controls from it. The panel re-raises clicks,
 * drop-down openings and content notifications through its own multicast handlers. Icons come from
 * a static cache shared by every panel instance. Disposal tears down the hosted content control
 * along with the panel's components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using App.Layout;
using ButtonControls2;
using ButtonImages;
using Layout;
using TaldeMex.PocketFloats;
using PocketSplitButton;
using Resources3;
using Shared.Ui;

namespace FloatButtons
{
    /// <summary>
    /// Hidden from the designer toolbox. The panel is built in code, and its children are created
    /// only when Populate is called.
    /// </summary>
    [ToolboxItem(false)]
    internal class FloatButtonPanel : DesignPanel
    {
        /// <summary>
        /// Key and button type copied from the last attribute passed to Populate. Both keep their
        /// defaults until Populate runs.
        /// </summary>
        PocketFloatsType _Key;
        PocketFloatsAttribute.FloatButtonType _type;
        /// <summary>
        /// Content control created for split buttons. It stays null for normal buttons or when
        /// creation fails, and most content-related methods do nothing while it is null.
        /// </summary>
        BaseControl _ControlBase;
        /// <summary>
        /// Assigned only in the split-button branch of Populate, so it is null for a panel that has
        /// only held a normal button.
        /// </summary>
        public SplitButton2 DropDown;
        private ToolTip _Toolp1;
        public StatefulButton MainButton;
        private IContainer components;

        public FloatButtonPanel()
        {
            // Must run before Populate, because it creates the tooltip that Populate uses.
            InitializeComponent();
            BorderColor = Color.FromArgb(211, 211, 211);
            ShowBorder = true;
            this.Padding = new Padding(1);
        }

        /// <summary>
        /// Adds the Win32 no-activate extended style. Clicking the panel then does not make its
        /// window the active, foreground window, so focus stays where it was.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000; // WS_EX_NOACTIVATE
                return cp;
            }
        }

        public PocketFloatsAttribute.FloatButtonType GetButtonType()
        {
            return _type;
        }

        public PocketFloatsType GetFloatKey()
        {
            return _Key;
        }

        /// <summary>
        /// Rebuilds the panel's children from the attribute. The existing controls are cleared
        /// first, so calling it again replaces them. If the button type is neither of the two
        /// handled values, the panel is left empty, but the key and type are still updated.
        /// </summary>
        public void Populate(PocketFloatsAttribute a)
        {
            this.Controls.Clear();
            _Key = a.Key;
            _type = a.ButtonType;
            if (a.ButtonType == PocketFloatsAttribute.FloatButtonType.NormalButton)
            {
                // Null when the attribute has no icon name or no matching resource exists. The
                // same cached bitmap is then used for every image state.
                Bitmap bp1 = Icon(a.Icon);
                StatefulButton btn = new StatefulButton();
                btn.NormalImage = bp1;
                btn.HoverImage = bp1;
                btn.PressedImage = bp1;
                btn.DisabledImage = bp1;
                btn.ShowBackColor = true;

                btn.BackColor = Color.White;
                btn.NormalBackColor = Color.White;
                btn.PressedBackColor = Color.FromArgb(248, 197, 189);
                btn.HoverBackColor = Color.FromArgb(252, 228, 220);

                btn.FlatStyle = FlatStyle.Flat;
                btn.FlatAppearance.BorderColor = Color.White;
                btn.FlatAppearance.BorderSize = 0;
                btn.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
                btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
                btn.UseVisualStyleBackColor = true;

                btn.BackgroundImageLayout = ImageLayout.Zoom;
                btn.BackgroundImage = bp1;
                btn.Location = new System.Drawing.Point(0, 0);
                // Hooked to MouseDown rather than Click, so the clicked notification fires on
                // press rather than on release.
                btn.MouseDown += btn_Click;
                // Hovering a normal button raises the panel's drop-down-opened notification, even
                // though no drop-down exists in this branch.
                btn.MouseEnter += new EventHandler(btn_MouseEnter);

                btn.Dock = System.Windows.Forms.DockStyle.Fill;

                // The attribute is stored in Tag so handlers given the button as sender can
                // recover its settings.
                btn.Tag = a;
                btn.Cursor = Cursors.Hand;

                this.MainButton = btn;
                _Toolp1.SetToolTip(btn, a.Tips);
                this.Controls.Add(btn);
                // Returns early so the split-button setup below never runs for a normal button.
                return;
            }
            else if (a.ButtonType == PocketFloatsAttribute.FloatButtonType.SplitButton)
            {
                // Holder object whose handler keeps the drop-down button's width equal to the
                // split button's width.
                SplitButtonState spButton = new SplitButtonState();

                Bitmap bp1 = Icon(a.Icon);
                #region Split button
                spButton.spButton = new SplitButton2();
                spButton.spButton.AutoClose = true;
                spButton.spButton.AutoHideDropDown = false;
                spButton.spButton.BackColor = Color.FromArgb(247, 247, 247);
                spButton.spButton.ChildBordColor = System.Drawing.SystemColors.Control;
                spButton.spButton.ChildBordWidth = 0;
                spButton.spButton.ChildPadding = new System.Windows.Forms.Padding(2);
                spButton.spButton.DropPosition = DropDownPosition.Down;
                spButton.spButton.DropDownButtonBackImage = null;
                spButton.spButton.DropDownButtonPressedImage = null;
                spButton.spButton.DropDownButtonHoverImage = null;
                spButton.spButton.DropDownButtonBackColor = Color.FromArgb(247, 247, 247);
                spButton.spButton.DropDownButtonOutside = true;
                spButton.spButton.DropDownButtonSize = 0;
                spButton.spButton.DropDownButtonGap = 0;
                spButton.spButton.ForeColor = Color.FromArgb(247, 247, 247);
                spButton.spButton.HadDroped = false;
                spButton.spButton.HoverToOpen = true;
                spButton.spButton.ChildBackColor = Color.Transparent;
                spButton.spButton.ChildFont = new System.Drawing.Font(StringTable.GetString2(65752), 10F);
                spButton.spButton.ChildForeColor = Color.White;
                spButton.spButton.ChildHeight = 15;
                spButton.spButton.ChildSpacing = 5;
                spButton.spButton.ChildPressedColor = Color.Aqua;
                spButton.spButton.ChildHoverColor = Color.Beige;
                spButton.spButton.ChildWidth = 200;
                spButton.spButton.Dock = System.Windows.Forms.DockStyle.Fill;
                spButton.spButton.MainControl = null;
                spButton.spButton.Margin = new System.Windows.Forms.Padding(0);
                spButton.spButton.MaxDropDownHeight = 700;
                spButton.spButton.DropDownOffset = new System.Drawing.Point(5, 2);
                spButton.spButton.Size = new System.Drawing.Size(36, 36);
                spButton.spButton.Direction = SplitDirection.Vertical;
                spButton.spButton.ControlKind = ControlType.Button;
                spButton.spButton.DropDownButtonPressedColor = Color.Transparent;
                spButton.spButton.DropDownButtonHoverColor = Color.Transparent;
                spButton.spButton.DropDownButton.FlatAppearance.BorderColor = spButton.spButton.BackColor;
                spButton.spButton.DropDownButton.FlatAppearance.BorderSize = 0;
                // Assigned again after earlier values. The later assignment wins, so the final
                // settings are AutoHideDropDown true and HoverToOpen true.
                spButton.spButton.AutoHideDropDown = true;
                spButton.spButton.HoverToOpen = true;
                spButton.spButton.DropPosition = DropDownPosition.Down;
                // The opening handler lets the content control prepare before the drop-down shows.
                // The opened handler re-raises the panel's drop-down-opened notification.
                spButton.spButton.AddDropDownOpeningHandler(new EventHandler(spButton_BeforeClick));
                spButton.spButton.AddDropDownOpenedHandler(new EventHandler(spButton_AfterClick));

                spButton.spButton.SizeChanged += new EventHandler(spButton.SyncDropDownWidth);

                // Overrides the padding of 2 set earlier in this block, so the child padding ends
                // up as 1 on each side.
                spButton.spButton.ChildPadding = new System.Windows.Forms.Padding(1, 1, 1, 1);
                spButton.spButton.DropDownBackColor = Color.FromArgb(211, 211, 211);

                #endregion
                #region Main button
                StatefulButton rtbtn1 = new StatefulButton();
                rtbtn1.NormalImage = bp1;
                rtbtn1.HoverImage = bp1;
                rtbtn1.PressedImage = bp1;
                rtbtn1.DisabledImage = bp1;
                rtbtn1.ShowBackColor = true;

                rtbtn1.BackColor = Color.White;
                rtbtn1.NormalBackColor = Color.White;
                rtbtn1.PressedBackColor = Color.FromArgb(248, 197, 189);
                rtbtn1.HoverBackColor = Color.FromArgb(252, 228, 220);

                rtbtn1.FlatStyle = FlatStyle.Flat;
                rtbtn1.FlatAppearance.BorderColor = Color.White;
                rtbtn1.FlatAppearance.BorderSize = 0;
                rtbtn1.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
                rtbtn1.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
                rtbtn1.UseVisualStyleBackColor = true;

                rtbtn1.BackgroundImageLayout = ImageLayout.Zoom;
                rtbtn1.BackgroundImage = bp1;

                rtbtn1.FlatStyle = FlatStyle.Flat;
                rtbtn1.FlatAppearance.BorderSize = 0;
                rtbtn1.Location = new System.Drawing.Point(0, 0);
                rtbtn1.MouseDown += btn_Click;

                rtbtn1.Dock = System.Windows.Forms.DockStyle.Fill;
                rtbtn1.Cursor = Cursors.Hand;
                this.MainButton = rtbtn1;
                #endregion
                #region Drop-down content
                rtbtn1.Tag = a;
                spButton.spButton.Tag = a;
                // The image button becomes the split button's main area, and the split button
                // itself is what gets added to the panel.
                spButton.spButton.MainControl = rtbtn1;
                spButton.spButton.Items.Clear();
                // DropDownOffset is set as (5, 2) above, so x becomes 5 and y becomes -1, each
                // scaled for DPI. At 100% scaling the result is (5, -1); at 150% it is roughly (7,
                // -1 or -2), depending on how the helper rounds.
                Point PdPoint = spButton.spButton.DropDownOffset;
                // The DPI scaling happens once per Populate call, from the offset set in this same
                // call, so repeated calls do not compound it.
                int x = GeometryHelper.ScaleIntToDpi(PdPoint.X);
                int y = GeometryHelper.ScaleIntToDpi(spButton.spButton.DropDownOffset.Y - 3);

                spButton.spButton.DropDownOffset = new Point(x, y);
                // Content is created only for a type that derives from BaseControl. A null type or
                // any other type leaves the drop-down with no items.
                if (a.ControlType != null && a.ControlType.IsSubclassOf(typeof(BaseControl)))
                {
                    // Creates the instance by full name from the type's own assembly through a
                    // public parameterless constructor. The "as" cast yields null if nothing was
                    // created.
                    _ControlBase = a.ControlType.Assembly.CreateInstance(a.ControlType.FullName) as BaseControl;
                    if (_ControlBase != null)
                    {
                        // Gives the content a reference back to this panel.
                        _ControlBase.HostContent = this;
                        spButton.spButton.AutoClose = true;
                        spButton.spButton.Items.Add(_ControlBase);

                        // These lines map the content's events to the panel's notifications:
                        // Refreshed raises content-loaded, Loaded raises content-closed, Opened
                        // raises content-changed, and PocketFloatsChanged raises the
                        // content-message notification.
                        _ControlBase.Refreshed += delegate(object s, EventArgs e) { OnContentLoaded(); };
                        _ControlBase.Loaded += delegate(object s, EventArgs e) { OnContentClosed(); };
                        _ControlBase.Opened += delegate(object s, EventArgs e) { OnContentChanged(); };
                        _ControlBase.PocketFloatsChanged += delegate(object s, BaseControl.PocketFloatsEventArgs e) { OnContentMessage(e); };
                    }
                }
                #endregion
                this._Toolp1.SetToolTip(rtbtn1, a.Tips);
                this.Controls.Add(spButton.spButton);//新增分隔按钮
                // From here on, CloseDropDown, HasDroppedDown, the AutoClose accessors and the
                // Renew methods act on this split button.
                DropDown = spButton.spButton;
            }
        }
        /// <summary>
        /// Each notification is a private multicast delegate with matching Add/Remove methods. An
        /// On method invokes it with this panel as the sender, and does nothing when no handler is
        /// attached.
        /// </summary>
        EventHandler _contentLoaded;
        EventHandler _contentClosed;
        EventHandler _contentChanged;

        public void AddContentLoaded(EventHandler handler)
        {
            _contentLoaded += handler;
        }

        public void RemoveContentLoaded(EventHandler handler)
        {
            _contentLoaded -= handler;
        }

        public void AddContentClosed(EventHandler handler)
        {
            _contentClosed += handler;
        }

        public void RemoveContentClosed(EventHandler handler)
        {
            _contentClosed -= handler;
        }

        public void AddContentChanged(EventHandler handler)
        {
            _contentChanged += handler;
        }

        public void RemoveContentChanged(EventHandler handler)
        {
            _contentChanged -= handler;
        }

        protected void OnContentLoaded()
        {
            if (_contentLoaded != null) _contentLoaded(this, EventArgs.Empty);//执行事件
        }

        protected void OnContentClosed()
        {
            if (_contentClosed != null) _contentClosed(this, EventArgs.Empty);//执行事件
        }

        protected void OnContentChanged()
        {
            if (_contentChanged != null) _contentChanged(this, EventArgs.Empty);//执行事件
        }
        /// <summary>
        /// Reached by the normal button's MouseEnter. It reuses the opened handler to raise the
        /// drop-down-opened notification.
        /// </summary>
        void btn_MouseEnter(object sender, EventArgs e)
        {
            spButton_AfterClick(null, EventArgs.Empty);
        }
        public void CloseDropDown()
        {
            if (DropDown != null) DropDown.CloseDropdown(true);
        }
        /// <summary>
        /// False when no split button was built. Otherwise it returns the split button's own
        /// HadDroped flag.
        /// </summary>
        public bool HasDroppedDown()
        {
            if (DropDown == null) return false;
            return DropDown.HadDroped;
        }
        EventHandler _buttonClicked;
        EventHandler _dropDownOpened;
        EventHandler<BaseControl.PocketFloatsEventArgs> _contentMessage;

        public void AddButtonClicked(EventHandler handler)
        {
            _buttonClicked += handler;
        }

        public void RemoveButtonClicked(EventHandler handler)
        {
            _buttonClicked -= handler;
        }

        public void AddDropDownOpened(EventHandler handler)
        {
            _dropDownOpened += handler;
        }

        public void RemoveDropDownOpened(EventHandler handler)
        {
            _dropDownOpened -= handler;
        }

        public void AddContentMessage(EventHandler<BaseControl.PocketFloatsEventArgs> handler)
        {
            _contentMessage += handler;
        }

        public void RemoveContentMessage(EventHandler<BaseControl.PocketFloatsEventArgs> handler)
        {
            _contentMessage -= handler;
        }

        protected void OnContentMessage(BaseControl.PocketFloatsEventArgs e)
        {
            if (_contentMessage != null) _contentMessage(this, e);//执行事件
        }
        void spButton_AfterClick(object sender, EventArgs e)
        {
            if (_dropDownOpened != null) _dropDownOpened(this, EventArgs.Empty);//执行事件
        }

        /// <summary>
        /// Forwards the opening event to the content so it can update before it becomes visible.
        /// </summary>
        void spButton_BeforeClick(object sender, EventArgs e)
        {
            if (_ControlBase != null) _ControlBase.OnBeforeDropDown();
        }

        void btn_Click(object sender, MouseEventArgs e)
        {
            if (_buttonClicked != null) _buttonClicked(this, EventArgs.Empty);//执行事件
        }
        /// <summary>
        /// Refreshes the content, then makes it the single drop-down item again by clearing the
        /// items and re-adding it. The next two methods follow the same pattern with a different
        /// content call.
        /// </summary>
        public void RenewBox()
        {
            if (_ControlBase != null)
            {

                _ControlBase.RenewBox();
                if (DropDown != null)
                {
                    DropDown.Items.Clear();
                    DropDown.Items.Add(_ControlBase);
                }
            }
        }
        public void RenewPageBox()
        {
            if (_ControlBase != null)
            {

                // Uses the content's state-change hook rather than RenewBox. The re-add that
                // follows is the same.
                _ControlBase.OnStateChanged();
                if (DropDown != null)
                {
                    DropDown.Items.Clear();
                    DropDown.Items.Add(_ControlBase);
                }
            }
        }
        internal void RenewUserInfo()//用户信息
        {
            if (_ControlBase != null)
            {

                _ControlBase.RenewUserInfo();
                if (DropDown != null)
                {
                    DropDown.Items.Clear();
                    DropDown.Items.Add(_ControlBase);
                }
            }
        }
        /// <summary>
        /// Static, so one bitmap per lowercased name is shared by all panels and by every image
        /// state of a button. Entries are never removed.
        /// </summary>
        static Dictionary<string, Bitmap> _iconCache = new Dictionary<string, Bitmap>();
        private Bitmap Icon(string assist)
        {
            // Null or empty names give null without touching the resource manager.
            if (string.IsNullOrEmpty(assist)) return null;
            // Lowercasing makes names that differ only in case share one cache entry.
            assist = assist.ToLower();

            if (!_iconCache.ContainsKey(assist))
            {
                ButtonImageProvider.ResourceManager.IgnoreCase = true; //字符大小写无关
                // The resource object is disposed at the end of the using block, so a clone is
                // cached instead of the object itself. A name with no bitmap is not cached, so
                // each later call for it repeats the lookup.
                using (Bitmap bp1 = ButtonImageProvider.ResourceManager.GetObject(assist) as Bitmap)
                {
                    if (bp1 != null) _iconCache.Add(assist, (Bitmap)bp1.Clone());
                }

            }
            Bitmap icon;
            // TryGetValue leaves the icon null when the lookup above found nothing.
            _iconCache.TryGetValue(assist, out icon);
            return icon;
        }

        /// <summary>
        /// Reports false when there is no content control. Otherwise it reads AutoClose from the
        /// split button.
        /// </summary>
        public bool GetAutoClose()
        {
            if (_ControlBase == null) return false;
            return DropDown.AutoClose;
        }

        /// <summary>
        /// The setting is ignored when there is no content control.
        /// </summary>
        public void SetAutoClose(bool value)
        {
            if (_ControlBase != null) DropDown.AutoClose = value;
        }

        /// <summary>
        /// The tooltip belongs to the components container and is disposed with it. ShowAlways lets
        /// tips appear even when the panel's form is not active.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._Toolp1 = new ToolTip(this.components);
            this._Toolp1.ShowAlways = true;
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit dispose path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The content is closed and disposed regardless of the disposing flag, and only if it
            // has not already been disposed.
            if (_ControlBase != null && !_ControlBase.IsDisposed)
            {
                // Any exception from closing or disposing the content is swallowed, so base
                // disposal still runs.
                try
                {
                    _ControlBase.BeforeClose();
                    _ControlBase.Dispose();
                }
                catch
                {
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captures the split button so the SizeChanged handler can reach it without a closure.
        /// </summary>
        private sealed class SplitButtonState
        {
            public SplitButton2 spButton;

            /// <summary>
            /// Copies the split button's current width to its drop-down button each time the size
            /// changes. With DropDownButtonOutside set, this makes the drop-down button as wide as
            /// the split button.
            /// </summary>
            public void SyncDropDownWidth(object se, EventArgs ev)
            {
                spButton.DropDownButton.Width = spButton.Width;
            }
        }
    }
}
