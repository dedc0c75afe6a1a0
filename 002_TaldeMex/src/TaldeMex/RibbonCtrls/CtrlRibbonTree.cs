/*
 * Hosts a WinForms editor for a ribbon layout: a tree of tabs, groups, menus and controls, plus a
 * property panel for the selected item. SetRibbon loads the images and builds the tree from a
 * RibbonStruct, and each node created here holds its live RibbonBase object in its Tag, so edits,
 * drags, swaps, inserts and pastes change both the tree and those objects. Selecting a node first
 * writes the panel back into the previously selected object (ApplyToolItem) and then loads the new
 * one into the panel (RefreshUIProperty). GetRibbon flushes the panel and rebuilds each object's
 * child lists from the tree order before returning the result, which export and clone use. The
 * insert menu, drag-drop and paste handlers each check which item types may sit under which
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace TaldeMex.RibbonCtrls
{
    public partial class CtrlRibbonTree : UserControl
    {
        /// <summary>
        /// Maps each application-type flag to the checkbox that shows it. RefreshUIProperty sets
        /// the boxes from a ribbon's AppType, and ApplyToolItem ORs the checked keys back, so a
        /// flag with no entry here can be neither shown nor saved.
        /// </summary>
        private Dictionary<RibbonStructs.EApplicationType, CtrRibbonCheckBox> appUITypeStates = new Dictionary<RibbonStructs.EApplicationType, CtrRibbonCheckBox>();
        /// <summary>
        /// The same pairing for user-mode flags; only the four modes added in the constructor are
        /// read from or written to a ribbon's UserMode.
        /// </summary>
        private Dictionary<RibbonStructs.EUserMode, CtrRibbonCheckBox> userModeCheckBoxStates = new Dictionary<RibbonStructs.EUserMode, CtrRibbonCheckBox>();
        /// <summary>
        /// Method name for which cmbParms was last filled. CmbParms_DropDown compares against it,
        /// so the parameter list is rebuilt only after the method text changes. It starts empty, so
        /// an empty method text never triggers a rebuild.
        /// </summary>
        string lastBindingMethod = string.Empty;
        // 最末次选择的控件树节点(包括右键菜单)
        TreeNode lastSelectedNode;
        // 最末次备份的控件树节点中的解决方案对象
        RibbonStructs.RibbonBase lastSelectdRibbon;
        // 最末次选择的Ribbon类型
        RibbonStructs.ERibbonType lastSelectType = RibbonStructs.ERibbonType.Unknow;
        // 当前内存里的Ribbon源数据
        RibbonStructs.RibbonStruct currentRibbon;
        // 图形资源，显示前需要先从字符串型转换成Image对象
        Dictionary<string, Image> imageLists = new Dictionary<string, Image>();
        TreeNode inDrag = null;
        // 控件树上每一个选项的方法集合
        Dictionary<string, RibbonStructs.RibbonMethodKeysAttribute> selectInMethod = null;

        /// <summary>
        /// Builds the designer controls, pairs the flag enums with their checkboxes and wires the
        /// event handlers. The dictionaries must be filled here because both panel methods iterate
        /// them as soon as the first node is selected.
        /// </summary>
        public CtrlRibbonTree()
        {
            // 添加控件
            InitializeComponent();
            // 增加CheckBox控件
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO03, this.cbxOfficeAppType2003);
            // Nine application types get a checkbox. Any type not added here, UNKNOW included, has
            // no box and is skipped when the panel is loaded or saved.
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO07, this.cbxOfficeAppType2007);
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO10, this.cbxOfficeAppType2010);
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO13, this.cbxOfficeAppType2013);
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO16, this.cbxOfficeAppType2016);
            appUITypeStates.Add(RibbonStructs.EApplicationType.MSO365, this.cbxOfficeAppType365);
            appUITypeStates.Add(RibbonStructs.EApplicationType.WPS13, this.cbxWPSAppType2013);
            appUITypeStates.Add(RibbonStructs.EApplicationType.WPS16, this.cbxWPSAppType2016);
            appUITypeStates.Add(RibbonStructs.EApplicationType.WPS19, this.cbxWPSAppType2019);
            // Only these user modes map to checkboxes; None and All are never added, so they are
            // not shown as boxes.
            userModeCheckBoxStates.Add(RibbonStructs.EUserMode.Developer, this.cbxDeveloperUser);
            userModeCheckBoxStates.Add(RibbonStructs.EUserMode.Designer, this.cbxDesignerUser);
            userModeCheckBoxStates.Add(RibbonStructs.EUserMode.VipUser, this.cbxVipUser);
            userModeCheckBoxStates.Add(RibbonStructs.EUserMode.OrdinaryUser, this.cbxOrdinaryUser);
            // 绑定事件
            this.noeRibbonTreeContextMenuStrip.ItemClicked += NoeRibbonTreeContextMenuStrip_ItemClicked;
            // AfterSelect drives the panel round trip: it saves the panel into the previous item
            // before loading the new one.
            this.trvRibbon.AfterSelect += TrvRibbon_AfterSelect;
            this.btnShowToolbarItem.Click += BtnShowToolbarItem_Click;
            this.btnXMLExport.Click += BtnXMLExport_Click;
            this.btnRandIdControl.Click += BtnRandIdControl_Click;
            this.btnSwapUp.Click += BtnSwapUp_Click;
            this.btnSwapDown.Click += BtnSwapDown_Click;
            this.trvRibbon.MouseDown += this.TrvRibbon_MouseDown;
            // The image combo is owner-drawn, so each entry shows its picture beside its key.
            this.cmbImage.DrawItem += CmbImage_DrawItem;
            //不同类型的菜单加载不同的图标
            this.trvRibbon.DrawNode += TrvRibbon_DrawNode;
            //位置移动
            this.trvRibbon.ItemDrag += TrvRibbon_ItemDrag;
            this.trvRibbon.DragEnter += TrvRibbon_DragEnter;
            this.trvRibbon.DragDrop += TrvRibbon_DragDrop;
            this.trvRibbon.DragOver += TrvRibbon_DragOver;
            // The parameter list is filled only when the drop-down opens, from the method chosen
            // in cmbMethods.
            this.cmbParms.DropDown += CmbParms_DropDown;
        }

        /// <summary>
        /// Paints one image-combo entry: a gradient box for the selected entry or plain white
        /// otherwise, then a square icon from imageLists at the left and the key text beside it.
        /// With an item height of 20, the icon is a 15x15 square at x = 6, y + 3.
        /// </summary>
        private void CmbImage_DrawItem(object sender, DrawItemEventArgs e)
        {
            if ((e.State & DrawItemState.Selected) != 0)
            {
                //选项被选中
                LinearGradientBrush linear = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 251, 237), Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
                Rectangle rectSelect = new Rectangle(3, e.Bounds.Y, e.Bounds.Width - 5, e.Bounds.Height - 2);
                e.Graphics.FillRectangle(linear, rectSelect);
                Pen p = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(p, rectSelect);
            }
            else
            {
                //选项未被选中
                SolidBrush b = new SolidBrush(Color.FromArgb(255, 255, 255));
                e.Graphics.FillRectangle(b, e.Bounds);
            }
            // Index is negative when there is no entry to draw, so only the background is painted.
            if (e.Index < 0)
            {
                return;
            }
            string imageKey = this.cmbImage.Items[e.Index] as string;
            //绘图
            Rectangle imageRect = new Rectangle(6, e.Bounds.Y + 3, e.Bounds.Height - 5, e.Bounds.Height - 5);
            // Keys listed in the combo but missing from imageLists get an empty black outline
            // instead of a picture.
            if (imageLists.ContainsKey(imageKey))
            {
                Image img = imageLists[imageKey];
                e.Graphics.DrawImage(img, imageRect);
            }
            else
            {
                e.Graphics.DrawRectangle(Pens.Black, imageRect);
            }
            // The text starts 2 pixels to the right of the icon and is centred vertically in the
            // row.
            Rectangle nameRect = new Rectangle(imageRect.Right + 2, imageRect.Y, e.Bounds.Width - imageRect.Width, e.Bounds.Height - 2);
            StringFormat titleFormat = new StringFormat();
            titleFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(imageKey, this.cmbImage.Font, new SolidBrush(this.cmbImage.ForeColor), (RectangleF)nameRect, titleFormat);
        }

        /// <summary>
        /// Owner-draws a ribbon tree node. It paints a highlight from the node's left edge to 5
        /// pixels short of the client width, then either a separator line or an icon plus a label
        /// taken from the RibbonBase in the node's Tag. A node whose Tag is not a RibbonBase gets
        /// only the background.
        /// </summary>
        private void TrvRibbon_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Rectangle boundsNode = e.Bounds;
            //计算选项椭圆背景大小
            Rectangle boundsRect = new Rectangle(boundsNode.X, e.Bounds.Y, this.trvRibbon.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);

            // Selected rows use the same warm gradient and border colours as the image combo, so
            // both lists look alike.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                //选项被选中
                LinearGradientBrush linear = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 251, 237), Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
                Rectangle rectSelect = new Rectangle(boundsRect.X, boundsRect.Y, boundsRect.Width, boundsRect.Height - 1);
                e.Graphics.FillRectangle(linear, rectSelect);
                Pen p = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(p, rectSelect);
            }
            else
            {
                //选项未被选中
                SolidBrush b = new SolidBrush(Color.FromArgb(255, 255, 255));
                e.Graphics.FillRectangle(b, boundsRect);
            }
            //绘图
            RibbonStructs.RibbonBase ribonBase = e.Node.Tag as RibbonStructs.RibbonBase;
            if (ribonBase != null)
            {
                //分隔符
                if (ribonBase.RibbonType() == RibbonStructs.ERibbonType.separator
                    || ribonBase.RibbonType() == RibbonStructs.ERibbonType.menuSeparator)
                {
                    // Separators and menu separators are drawn as a single horizontal line through
                    // the middle of the row, with no icon or text.
                    e.Graphics.DrawLine(Pens.Black, boundsRect.X + 1, boundsRect.Y + boundsRect.Height / 2, boundsRect.Right - 2, boundsRect.Y + boundsRect.Height / 2);
                    return;
                }
                // The icon comes from the item's image property, whose value is a key into
                // imageLists as filled by SetRibbon.
                string bitmap = ribonBase.Propertys.ContainsKey(RibbonStructs.ERibbonPropertyType.image) ? ribonBase.Propertys[RibbonStructs.ERibbonPropertyType.image] : "";
                Rectangle imageRect = new Rectangle(boundsRect.X + 3, boundsRect.Y + 2, boundsRect.Height - 5, boundsRect.Height - 5);
                // Without a usable image key, a black box labelled with the ribbon type name is
                // drawn in the icon's place, for example "button" for a button with no image.
                if (!string.IsNullOrEmpty(bitmap) && this.imageLists.ContainsKey(bitmap))
                {
                    Image img = this.imageLists[bitmap];
                    e.Graphics.DrawImage(img, imageRect);
                }
                else
                {
                    StringFormat titleFormat = new StringFormat();
                    titleFormat.LineAlignment = StringAlignment.Center;
                    titleFormat.Alignment = StringAlignment.Center;
                    e.Graphics.DrawRectangle(Pens.Black, imageRect);
                    e.Graphics.DrawString(ribonBase.RibbonType().ToString(), this.trvRibbon.Font, new SolidBrush(this.trvRibbon.ForeColor), (RectangleF)imageRect, titleFormat);
                }
                //绘制文本
                Rectangle titleRect = new Rectangle(imageRect.Right + 2, imageRect.Y, boundsRect.Width - imageRect.Width, boundsRect.Height - 2);
                StringFormat titleFormat2 = new StringFormat();
                titleFormat2.LineAlignment = StringAlignment.Center;
                // The label is the item's ToString with the substrings "RIBBONTYPE." and "_ID"
                // removed; the node's own Text is not used for drawing.
                e.Graphics.DrawString((ribonBase.ToString().Replace("RIBBONTYPE.", "").Replace("_ID", "")), this.trvRibbon.Font, new SolidBrush(this.trvRibbon.ForeColor), (RectangleF)titleRect, titleFormat2);
            }
        }

        /// <summary>
        /// Selects the node under the cursor for any mouse button, so a right-click selects the
        /// node before the context menu acts on SelectedNode.
        /// </summary>
        private void TrvRibbon_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = this.trvRibbon.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                // Only clicks to the right of the node's left bound count, so clicks in the indent
                // and expand area do not change the selection.
                if (node.Bounds.Left < e.X)
                {
                    // 鼠标点击了文本区域
                    this.trvRibbon.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// A left-button drag starts dragging the currently selected node; MouseDown has already
        /// selected it if the press landed on its label.
        /// </summary>
        private void TrvRibbon_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeNode node = this.trvRibbon.SelectedNode;
                if (node != null)
                {
                    // The TreeNode object itself is the drag payload, and DragEnter and DragDrop
                    // look for it by type.
                    this.DoDragDrop(node, DragDropEffects.All);
                }
            }
        }

        /// <summary>
        /// Accepts only drags that carry a TreeNode, so text or files dragged in from outside show
        /// the no-drop cursor.
        /// </summary>
        private void TrvRibbon_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void TrvRibbon_DragOver(object sender, DragEventArgs e)
        { }
        /// <summary>
        /// Moves a dropped node within the tree. Dropping on a sibling reorders it within its
        /// parent. Dropping on a node under another parent moves it there only if the nesting rules
        /// below allow it. Dropping on empty space moves a tab or context menu to the end of the
        /// root list. Every other drop leaves the tree unchanged.
        /// </summary>
        private void TrvRibbon_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode sourceNode = null;
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                Point point = new Point(e.X, e.Y);
                // The drop coordinates are in screen space and must be converted before the tree
                // is hit-tested.
                point = this.trvRibbon.PointToClient(point);
                TreeNode node = this.trvRibbon.GetNodeAt(point);
                // Dropping onto the node itself or onto one of its direct children does nothing.
                if (node != null && node.Parent != sourceNode && node != sourceNode) // 放到一个非自身的控件树上
                {
                    // The same parent, including the case where both nodes are roots, means a
                    // reorder rather than a move.
                    if (node.Parent == sourceNode.Parent)
                    {
                        // 在相同父级目录下移动位置
                        TreeNodeCollection col = sourceNode.Parent == null
                                                ? trvRibbon.Nodes : sourceNode.Parent.Nodes;

                        // 移动在控件树母里移动位置
                        if (col.Contains(node) && col.Contains(sourceNode))
                        {
                            // The source is removed before the target's index is read, so it lands
                            // just before the target. Example: with A, B, C, D, dropping A on C
                            // gives B, A, C, D, and dropping D on B gives A, D, B, C.
                            col.Remove(sourceNode);
                            col.Insert(col.IndexOf(node), sourceNode);
                        }
                    }
                    else
                    {
                        // 移动在控件树母里移动位置
                        RibbonStructs.RibbonBase nodeData = node.Tag as RibbonStructs.RibbonBase;
                        RibbonStructs.RibbonBase sourceData = sourceNode.Tag as RibbonStructs.RibbonBase;
                        if (nodeData != null && sourceData != null)
                        {
                            bool canCopy = false;
                            // Nesting rules: a tab accepts only groups, and a group or context
                            // menu accepts any item except a tab, group or context menu. Any other
                            // target, such as a menu, accepts nothing by drag.
                            if (nodeData.RibbonType() == RibbonStructs.ERibbonType.tab)
                            {
                                canCopy = sourceData.RibbonType() == RibbonStructs.ERibbonType.group;
                            }
                            else if (nodeData.RibbonType() == RibbonStructs.ERibbonType.group)
                            {
                                canCopy = sourceData.RibbonType() != RibbonStructs.ERibbonType.tab
                                        && sourceData.RibbonType() != RibbonStructs.ERibbonType.group
                                        && sourceData.RibbonType() != RibbonStructs.ERibbonType.contextMenu;
                            }
                            else if (nodeData.RibbonType() == RibbonStructs.ERibbonType.contextMenu)
                            {
                                canCopy = sourceData.RibbonType() != RibbonStructs.ERibbonType.tab
                                        && sourceData.RibbonType() != RibbonStructs.ERibbonType.group
                                        && sourceData.RibbonType() != RibbonStructs.ERibbonType.contextMenu;
                            }
                            if (canCopy)
                            {
                                // Remove detaches the node together with its subtree, which is
                                // then appended as the target's last child.
                                sourceNode.Remove();
                                node.Nodes.Add(sourceNode);
                            }
                        }
                    }
                }
                // A null target means the drop landed below or beside all nodes.
                if (node == null)
                {
                    TreeNode copy = sourceNode;
                    RibbonStructs.RibbonBase copyData = sourceNode.Tag as RibbonStructs.RibbonBase;
                    // Only tabs and context menus may move to the root. The node is appended after
                    // all existing roots, so a dragged tab can end up after the context menus.
                    if (copyData.RibbonType() == RibbonStructs.ERibbonType.tab
                        || copyData.RibbonType() == RibbonStructs.ERibbonType.contextMenu)
                    {
                        sourceNode.Remove();
                        this.trvRibbon.Nodes.Add(copy);
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected node one place up among its siblings; a first child or first root
        /// stays where it is.
        /// </summary>
        private void BtnSwapUp_Click(object sender, EventArgs e)
        {
            // 原地节点上移
            TreeNode inNode = this.trvRibbon.SelectedNode;
            if (inNode == null)
            {
                return;
            }
            TreeNodeCollection col = inNode.Parent == null
                                   ? this.trvRibbon.Nodes : inNode.Parent.Nodes;
            // Example: a node at index 2 is removed and reinserted at index 1, swapping places
            // with its previous sibling.
            if (col.Contains(inNode) && inNode.Index > 0)
            {
                // 上移下标
                int inIndex = inNode.Index - 1;
                col.Remove(inNode);
                col.Insert(inIndex, inNode);
                // Removing the node drops it from the selection, so it is selected again here;
                // this raises AfterSelect, which applies and reloads the panel.
                this.trvRibbon.SelectedNode = inNode;
            }
        }
        /// <summary>
        /// Mirror of BtnSwapUp_Click: moves the selected node one place down and leaves the last
        /// sibling where it is.
        /// </summary>
        private void BtnSwapDown_Click(object sender, EventArgs e)
        {
            // 原地节点下移
            TreeNode inNode = this.trvRibbon.SelectedNode;
            if (inNode == null)
            {
                return;
            }
            TreeNodeCollection col = inNode.Parent == null
                                   ? this.trvRibbon.Nodes : inNode.Parent.Nodes;
            // For a node at index 1 of 3 siblings, 1 < 2 holds and the node moves to index 2; at
            // index 2 the check fails.
            if (col.Contains(inNode) && inNode.Index < col.Count - 1)
            {
                // 下移下标
                int inIndex = inNode.Index + 1;
                col.Remove(inNode);
                col.Insert(inIndex, inNode);
                this.trvRibbon.SelectedNode = inNode;
            }
        }
        /// <summary>
        /// Only fills the id combo's text. The new id reaches the ribbon object when ApplyToolItem
        /// next runs, for example on the next selection change or export.
        /// </summary>
        private void BtnRandIdControl_Click(object sender, EventArgs e)
        {
            // 生成一个新的随机编号放到编号的下拉框中
            this.cmbIds.Text = TaldeMex.RibbonStructs.RibbonBase.GetNewID();
        }
        /// <summary>
        /// 导出XML文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnXMLExport_Click(object sender, EventArgs e)
        {
            // GetRibbon also flushes pending panel edits into the selected item, so the export
            // includes them.
            RibbonStructs.RibbonStruct ribbon = this.GetRibbon();
            if (ribbon != null)
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                // The filter offers only files ending in ".ribbon.xml".
                saveFile.Filter = "XML|*.ribbon.xml";
                if (saveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The file is opened with append set to false, so an existing file is
                    // overwritten rather than extended.
                    using (TextWriter writer = new StreamWriter(saveFile.FileName, false))
                    {
                        // The XML is produced with application type UNKNOW, user mode All and an
                        // empty third argument; GetXMLString decides what these select.
                        string xml = ribbon.GetXMLString(RibbonStructs.EApplicationType.UNKNOW, RibbonStructs.EUserMode.All, "");
                        writer.Write(xml);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// 在控件树里应用菜单上编辑好的节点对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowToolbarItem_Click(object sender, EventArgs e)
        {
            // Applies the panel to the selected item and refreshes its node text without changing
            // the selection.
            this.ApplyToolItem();
        }

        /// <summary>
        /// Fills cmbParms from the ParamList of the method attribute chosen in cmbMethods; the
        /// items are kept until the method text changes.
        /// </summary>
        private void CmbParms_DropDown(object sender, EventArgs e)
        {
            string binds = this.cmbMethods.Text;
            binds = string.IsNullOrEmpty(binds) ? string.Empty : binds;
            // Example: opening the list twice with method "Save" rebuilds it only the first time,
            // and switching to "Load" clears and refills it. The parameter text already typed is
            // kept.
            if (binds != this.lastBindingMethod)
            {
                // 切换过的事件才需要处理
                this.lastBindingMethod = binds;
                this.cmbParms.Items.Clear();
                // Nothing is listed when the method is empty, when SetMethodKeys has not yet
                // supplied the dictionary, or when the typed name is not one of its keys.
                if (!string.IsNullOrEmpty(this.lastBindingMethod)
                    && this.selectInMethod != null
                    && this.selectInMethod.ContainsKey(this.lastBindingMethod))
                {
                    RibbonStructs.RibbonMethodKeysAttribute atts = this.selectInMethod[this.lastBindingMethod];
                    if (atts != null && atts.ParamList != null)
                    {
                        foreach (string item in atts.ParamList)
                        {
                            this.cmbParms.Items.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a new selection: the previously selected item is saved from the panel first,
        /// then the new node's data becomes the edit target and is loaded into the panel.
        /// </summary>
        private void TrvRibbon_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            // This call must come before lastSelectdRibbon is reassigned; otherwise the old item's
            // panel values would be lost or written into the new item.
            this.ApplyToolItem();
            RibbonStructs.RibbonBase ribbon = node.Tag as RibbonStructs.RibbonBase;
            this.lastSelectedNode = node;
            // A node whose Tag is not a RibbonBase leaves lastSelectdRibbon null, which disables
            // the panel.
            this.lastSelectdRibbon = ribbon;
            RefreshUIProperty();
        }
        /// <summary>
        /// 重绘当前UI控件中的属性，包括选择控件树，添加一个控件
        /// </summary>
        private void RefreshUIProperty()
        {
            // With nothing to edit, the panel is disabled and the type cache is reset, so the id
            // list is reloaded on the next real selection.
            if (lastSelectdRibbon == null)
            {
                // 不在编辑
                this.gpbLayer3.Enabled = false;
                this.lastSelectType = RibbonStructs.ERibbonType.Unknow;
                this.cmbIds.Items.Clear();
                return;
            }
            // The id list depends only on the item type, so it is rebuilt only when the type
            // differs from the previous selection; moving between two groups keeps the list.
            if (this.lastSelectType != this.lastSelectdRibbon.RibbonType())
            {
                // 加载下拉框的项目
                this.lastSelectType = this.lastSelectdRibbon.RibbonType();
                this.cmbIds.Items.Clear();
                List<string> newIds = new List<string>();
                switch (this.lastSelectType)
                {
                    case RibbonStructs.ERibbonType.tab:
                        newIds.AddRange(TaldeMex.RibbonStructs.RibbonMSOIds.LIST_TABs);
                        break;
                    case RibbonStructs.ERibbonType.group:
                        newIds.AddRange(TaldeMex.RibbonStructs.RibbonMSOIds.LIST_GROUPs);
                        break;
                    case RibbonStructs.ERibbonType.contextMenu:
                        newIds.AddRange(TaldeMex.RibbonStructs.RibbonMSOIds.LIST_ContextMenus);
                        break;
                    // Every other type gets the gallery ids followed by the control ids.
                    default:
                        newIds.AddRange(TaldeMex.RibbonStructs.RibbonMSOIds.LIST_GALLERYs);
                        newIds.AddRange(TaldeMex.RibbonStructs.RibbonMSOIds.LIST_CTRLs);
                        break;
                }
                foreach (string item in newIds)
                {
                    this.cmbIds.Items.Add(item);
                }
            }

            // 刷新UI数据
            this.gpbLayer3.Enabled = true;
            // Setting Text on these combos shows the stored value even when it is not among the
            // list items.
            this.cmbIds.Text = this.lastSelectdRibbon.Id;
            this.cmbPrimarys.Text = this.lastSelectdRibbon.Key;
            this.cmbMethods.Text = this.lastSelectdRibbon.MethodID;
            this.cmbParms.Text = this.lastSelectdRibbon.Parms;
            this.tbxInsertAfterMsoId.Text = this.lastSelectdRibbon.InsertAfterMso;
            this.tbxInsertBeforeMsoId.Text = this.lastSelectdRibbon.InsertBeforeMso;
            this.tbxTag.Text = this.lastSelectdRibbon.Tag;
            // Items that cannot carry an action get a disabled, unchecked box, and ApplyToolItem
            // then leaves their IsAction untouched.
            this.chkIsAction.Enabled = this.lastSelectdRibbon.CanAction();
            this.chkIsAction.Checked = this.chkIsAction.Enabled ? this.lastSelectdRibbon.IsAction : false;
            List<string> propertyEventEnum = new List<string>();
            List<string> propertysEnum = new List<string>();
            foreach (RibbonStructs.ERibbonPropertyEventType item in this.lastSelectdRibbon.PropertyEvents.Keys)
            {
                propertyEventEnum.Add(item.ToString());
            }
            foreach (RibbonStructs.ERibbonPropertyType item in this.lastSelectdRibbon.Propertys.Keys)
            {
                propertysEnum.Add(item.ToString());
            }
            //适用的应用程序–OfficeAppType选择
            foreach (RibbonStructs.EApplicationType item in Enum.GetValues(typeof(RibbonStructs.EApplicationType)))
            {
                // Each flag checkbox is checked when the item's AppType includes that flag; enum
                // values with no checkbox are skipped.
                if (this.appUITypeStates.ContainsKey(item))
                {
                    //定位复选框选中
                    this.appUITypeStates[item].Checked = this.lastSelectdRibbon.AppType.HasFlag(item);
                }
            }
            //应用方案角色–UserMode选择
            foreach (TaldeMex.RibbonStructs.EUserMode item in Enum.GetValues(typeof(RibbonStructs.EUserMode)))
            {
                // The same for user modes, using the four boxes paired in the constructor.
                if (this.userModeCheckBoxStates.ContainsKey(item))
                {
                    //定位复选框选中
                    this.userModeCheckBoxStates[item].Checked = this.lastSelectdRibbon.UserMode.HasFlag(item);
                }
            }
            //初始化
            foreach (Control item in this.gpbLayer3.Controls)
            {
                IValueControl ctrl = item as IValueControl;
                // Panel controls bind to ribbon keys through their BindingText, which names a
                // member of one of the two property enums; controls without a binding are left
                // alone.
                if (ctrl != null && !string.IsNullOrEmpty(ctrl.BindingText))
                {
                    bool hasTag = propertyEventEnum.Contains(ctrl.BindingText);
                    bool hasValue = propertysEnum.Contains(ctrl.BindingText);
                    // A checkbox whose binding names one of the item's property events is enabled
                    // and shows that event's flag. This check runs first, so such a checkbox never
                    // falls through to the value branch.
                    if (item is CheckBox && hasTag != false)
                    {
                        // 优先处理Checked事件控件
                        item.Enabled = true;
                        RibbonStructs.ERibbonPropertyEventType evtType = RibbonStructs.ERibbonPropertyEventType.getEnabled;
                        // The binding text already matched an event name, so the parse recovers
                        // the enum value whose stored flag is shown.
                        if (Enum.TryParse(ctrl.BindingText, out evtType))
                        {
                            ((CheckBox)item).Checked = lastSelectdRibbon.getPropertyEventsValues(evtType);
                        }
                    }
                    else if (hasValue)
                    {
                        // 处理绑定属性生成的文本类型控件
                        item.Enabled = true;
                        // Text-style controls bound to a property the item has are enabled and
                        // filled with that property's current value.
                        RibbonStructs.ERibbonPropertyType valType = RibbonStructs.ERibbonPropertyType.label;
                        if (Enum.TryParse(ctrl.BindingText, out valType))
                        {
                            ctrl.SetValue(lastSelectdRibbon.getPropertysValues(valType));
                        }
                    }
                    else
                    {
                        // 剩余的控件不使用
                        item.Enabled = false;
                        // Controls bound to a key the item does not have are disabled and cleared,
                        // so values from a previously selected item do not linger.
                        ctrl.SetValue("");
                    }
                }
            }
        }
        /// <summary>
        /// 应用UI面板的数据到选中的Ribbon对象上
        /// </summary>
        private void ApplyToolItem()
        {
            // Writes the panel back into the selected item and does nothing when no item is being
            // edited. It runs before every selection change, from the apply button and from
            // GetRibbon.
            if (lastSelectdRibbon == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.lastSelectdRibbon;
            // Plain fields are copied straight from the combo and text box texts, so empty inputs
            // store empty strings.
            ribbon.Id = this.cmbIds.Text;
            ribbon.Key = this.cmbPrimarys.Text;
            ribbon.MethodID = this.cmbMethods.Text;
            ribbon.Parms = this.cmbParms.Text;
            ribbon.InsertAfterMso = this.tbxInsertAfterMsoId.Text;
            ribbon.InsertBeforeMso = this.tbxInsertBeforeMsoId.Text;
            ribbon.Tag = this.tbxTag.Text;
            // IsAction is written only while its checkbox is enabled, that is, when
            // RefreshUIProperty found that the item can act.
            if (this.chkIsAction.Enabled)
            {
                ribbon.IsAction = this.chkIsAction.Checked;
            }
            // The condition entries "icon" and "screentip", compared in lower case, do not by
            // themselves turn on getVisible or getEnabled.
            List<string> fitleImageNames = new List<string>() { "icon", "screentip" };
            // Both flag sets are rebuilt from scratch, so a box unchecked in the panel clears that
            // flag on the item.
            RibbonStructs.EApplicationType appType = RibbonStructs.EApplicationType.UNKNOW;
            RibbonStructs.EUserMode usMode = RibbonStructs.EUserMode.None;
            // 适用的应用程序–OfficeAppType选择
            foreach (KeyValuePair<RibbonStructs.EApplicationType, CtrRibbonCheckBox> item in this.appUITypeStates)
            {
                if (item.Value.Checked)
                {
                    // Example: with the 2010 and WPS 2019 boxes checked, appType becomes UNKNOW |
                    // MSO10 | WPS19.
                    appType |= item.Key;
                }
            }
            // 应用方案角色–UserMode选择
            foreach (KeyValuePair<RibbonStructs.EUserMode, CtrRibbonCheckBox> item in this.userModeCheckBoxStates)
            {
                if (item.Value.Checked)
                {
                    usMode |= item.Key;
                }
            }
            ribbon.AppType = appType;
            ribbon.UserMode = usMode;
            foreach (Control item in this.gpbLayer3.Controls)
            {
                IValueControl ctrl = item as IValueControl;
                if (ctrl != null && !string.IsNullOrEmpty(ctrl.BindingText))
                {
                    // A binding that parses as a property event is handled here only for
                    // checkboxes; any other control with such a binding drops to the property
                    // branch below.
                    if (Enum.TryParse(
                        ctrl.BindingText,
                        out RibbonStructs.ERibbonPropertyEventType evtType)
                        && item is CheckBox)
                    {
                        // Events the item does not have are skipped, so its set of event keys
                        // stays unchanged.
                        if (ribbon.hasPropertyEventsKeys(evtType))
                        {
                            bool isFollowUI = ((CheckBox)item).Checked;
                            // An unchecked getVisible box is still treated as on when a visibility
                            // condition is chosen. "Icon" lowercases to "icon", which is in the
                            // filter list, so it leaves the flag off; any other non-empty entry
                            // turns it on.
                            if ((!isFollowUI)
                                && evtType == RibbonStructs.ERibbonPropertyEventType.getVisible
                                && !string.IsNullOrEmpty(this.cmbInVisible.Text))
                            {
                                isFollowUI = !fitleImageNames.Contains(this.cmbInVisible.Text.ToLower());
                            }
                            // The same rule applies to getEnabled, driven by the enable-condition
                            // combo.
                            if ((!isFollowUI)
                                && evtType == RibbonStructs.ERibbonPropertyEventType.getEnabled
                                && !string.IsNullOrEmpty(this.cmbInEnable.Text))
                            {
                                isFollowUI = !fitleImageNames.Contains(this.cmbInEnable.Text.ToLower());
                            }
                            // An unchecked getImage box is treated as on whenever an image key is
                            // chosen in cmbImage.
                            if ((!isFollowUI)
                                && evtType == RibbonStructs.ERibbonPropertyEventType.getImage
                                && !string.IsNullOrEmpty(this.cmbImage.Text))
                            {
                                isFollowUI = true;
                            }
                            ribbon.setPropertyEventsValues(evtType, isFollowUI);
                        }
                    }
                    else if (Enum.TryParse(
                        ctrl.BindingText,
                        out RibbonStructs.ERibbonPropertyType valType)
                        && ribbon.hasPropertysKeys(valType))
                    {
                        // Value properties are written only when the item already has that key, so
                        // panel controls cannot add new properties.
                        ribbon.setPropertysValues(valType, ctrl.GetValue());
                    }
                }
            }
            // 树形控件图标文本修改
            if (this.lastSelectedNode != null)
            {
                // The node text is refreshed from the item, because Id or other fields shown by
                // ToString may have changed.
                this.lastSelectedNode.Text = ribbon.ToString();
            }
        }
        /// <summary>
        /// 右键菜单点击触发函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NoeRibbonTreeContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches the context-menu command by comparing the clicked item with each menu
            // entry. Each handler works on the tree's current selection, which MouseDown sets on a
            // right-click.
            if (e.ClickedItem == this.miNewButton)
            {
                this.miNewButtonToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewCheckBox)
            {
                this.miNewCheckBoxToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewContextMenu)
            {
                this.miNewContextMenuToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewGallery)
            {
                this.miNewGalleryToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewGroup)
            {
                this.miNewGroupToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewMenu)
            {
                this.miNewMenuToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewMenuSeparator)
            {
                this.miNewMenuSeparatorToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewSeparator)
            {
                this.miNewSeparatorToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewSplitButton)
            {
                this.miNewSplitButtonToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewTab)
            {
                this.miNewTab_Click();
                return;
            }
            if (e.ClickedItem == this.miNewToggleButton)
            {
                this.miNewToggleButtonToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miNewCtrl)
            {
                this.miNewCtrlToolStripMenuItem_Click();
                return;
            }
            if (e.ClickedItem == this.miRemove)
            {
                this.miRemove_Click();
                return;
            }
            if (e.ClickedItem == this.miClone)
            {
                this.miClone_Click();
                return;
            }
            if (e.ClickedItem == this.miPaste)
            {
                this.miPaste_Click();
            }
        }
        private void miRemove_Click()
        {
            // 删除选项
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            // Removes the selected node together with its whole subtree.
            node.Remove();
        }
        /// <summary>
        /// The insert handlers share one pattern: they need a selected node whose Tag is a
        /// RibbonBase of an allowed parent type, then create a fresh item and append it as the last
        /// child. This one accepts only a group as parent.
        /// </summary>
        private void miNewCtrlToolStripMenuItem_Click()
        {
            // 增加控件
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            // createNode is called without random ids, so the new item keeps whatever id its
            // constructor gives it.
            RibbonStructs.Ribbon_Control item = new RibbonStructs.Ribbon_Control();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        /// <summary>
        /// Toggle buttons, like controls, may only be added under a group.
        /// </summary>
        private void miNewToggleButtonToolStripMenuItem_Click()
        {
            // 增加切换按钮
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_ToggleButton item = new RibbonStructs.Ribbon_ToggleButton();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewTab_Click()
        {
            // 增加选项卡
            RibbonStructs.Ribbon_Tab item = new RibbonStructs.Ribbon_Tab();
            TreeNode itNode = createNode(item);
            // Finds the first root context menu so the new tab goes just before it. Example: roots
            // Tab1, Tab2, Ctx1 give index 2 and the result Tab1, Tab2, new tab, Ctx1; with no
            // context menu the index equals the root count and the tab is appended.
            int index = 0;
            foreach (TreeNode n in this.trvRibbon.Nodes)
            {
                RibbonStructs.Ribbon_ContextMenu data = n.Tag as RibbonStructs.Ribbon_ContextMenu;
                if (data != null)
                {
                    break;
                }
                index++;
            }
            this.trvRibbon.Nodes.Insert(index, itNode);
        }

        /// <summary>
        /// Context menus are root items and need no selection; they are always appended after all
        /// existing roots.
        /// </summary>
        private void miNewContextMenuToolStripMenuItem_Click()
        {
            // 右键菜单
            RibbonStructs.Ribbon_ContextMenu item = new RibbonStructs.Ribbon_ContextMenu();
            TreeNode itNode = createNode(item);
            this.trvRibbon.Nodes.Add(itNode);
        }

        private void miNewCheckBoxToolStripMenuItem_Click()
        {
            // 复选按钮
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Check boxes may only be added under a menu.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.menu)
            {
                return;
            }
            RibbonStructs.Ribbon_CheckBox item = new RibbonStructs.Ribbon_CheckBox();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewButtonToolStripMenuItem_Click()
        {
            // 增加按钮
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Buttons are allowed under a menu, a context menu or a group.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.menu
                && ribbon.RibbonType() != RibbonStructs.ERibbonType.contextMenu
                && ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_Button item = new RibbonStructs.Ribbon_Button();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewGalleryToolStripMenuItem_Click()
        {
            // 增加下拉框
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Galleries follow the same parent rule as buttons.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.menu
                && ribbon.RibbonType() != RibbonStructs.ERibbonType.contextMenu
                && ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_Gallery item = new RibbonStructs.Ribbon_Gallery();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewSplitButtonToolStripMenuItem_Click()
        {
            // 增加拆分按钮
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Split buttons are added only under a group; their own button and menu nodes appear
            // only if the new object already holds them.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_SplitButton item = new RibbonStructs.Ribbon_SplitButton();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewSeparatorToolStripMenuItem_Click()
        {
            // 分隔符
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Separators are allowed only in a group; menus and context menus use menu separators
            // instead.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_Separator item = new RibbonStructs.Ribbon_Separator();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        private void miNewMenuSeparatorToolStripMenuItem_Click()
        {
            // 菜单分隔符
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Menu separators are allowed under a menu or a context menu.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.menu
                && ribbon.RibbonType() != RibbonStructs.ERibbonType.contextMenu)
            {
                return;
            }
            RibbonStructs.Ribbon_MenuSeparator item = new RibbonStructs.Ribbon_MenuSeparator();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }
        private void miNewMenuToolStripMenuItem_Click()
        {
            // 菜单选项
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Menus are added only under a group; buttons, galleries, check boxes and menu
            // separators can then be added under them.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.group)
            {
                return;
            }
            RibbonStructs.Ribbon_Menu item = new RibbonStructs.Ribbon_Menu();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }
        private void miNewGroupToolStripMenuItem_Click()
        {
            // 增加组
            TreeNode node = this.trvRibbon.SelectedNode;
            if (node == null)
            {
                return;
            }
            RibbonStructs.RibbonBase ribbon = this.trvRibbon.SelectedNode.Tag as RibbonStructs.RibbonBase;
            if (ribbon == null)
            {
                return;
            }
            // Groups are added only under a tab, and tabs accept nothing else through this menu.
            if (ribbon.RibbonType() != RibbonStructs.ERibbonType.tab)
            {
                return;
            }
            RibbonStructs.Ribbon_Group item = new RibbonStructs.Ribbon_Group();
            TreeNode itNode = createNode(item);
            if (itNode != null)
            {
                node.Nodes.Add(itNode);
            }
        }

        /// <summary>
        /// Copies the selected item, with its children rebuilt from the current tree, onto the
        /// clipboard as a binary-serialized stream.
        /// </summary>
        private void miClone_Click()
        {
            // 原样克隆节点
            if (this.trvRibbon.SelectedNode != null)
            {
                // getRibbonFromTreeNode first rewrites the item's child lists from the tree, so
                // the copy follows the current child order.
                RibbonStructs.RibbonBase data = getRibbonFromTreeNode(this.trvRibbon.SelectedNode);
                MemoryStream ms = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, data);
                // The stream is placed on the clipboard under the Serializable format and then as
                // audio; miPaste_Click reads it back through the audio stream.
                Clipboard.SetData(DataFormats.Serializable, ms);
                Clipboard.SetAudio(ms);
            }
        }
        /// <summary>
        /// Pastes a ribbon item from the clipboard when its type may sit under the selected node.
        /// Clipboard content that is missing, is not a memory stream or cannot be deserialized is
        /// ignored, because the catch swallows every exception.
        /// </summary>
        private void miPaste_Click()
        {
            // 粘贴复制节点
            if (Clipboard.GetAudioStream() is MemoryStream ms)
            {
                try
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the formatter will create; any other type
                    // makes Deserialize throw, and the paste is dropped.
                    bf.Binder = new RibbonClipboardBinder();
                    if (bf.Deserialize(ms) is RibbonStructs.RibbonBase ribbonData)
                    {
                        //是否允许粘贴在指定位置
                        TreeNode node = this.trvRibbon.SelectedNode;
                        bool canPaste = false;
                        // With nothing selected, the target type is Unknow, which only tabs and
                        // context menus accept.
                        RibbonStructs.ERibbonType selType = node == null ? //如果没有选择目标，视为在根上执行
                            RibbonStructs.ERibbonType.Unknow :
                            ((RibbonStructs.RibbonBase)node.Tag).RibbonType();
                        switch (ribbonData.RibbonType())
                        {
                            case RibbonStructs.ERibbonType.tab:
                            case RibbonStructs.ERibbonType.contextMenu:
                                {
                                    //根元素
                                    canPaste = true;
                                    // Tabs and context menus are always pasted at the root,
                                    // whatever node is selected.
                                    node = null;
                                    break;
                                }
                            // Groups paste only onto a tab.
                            case RibbonStructs.ERibbonType.group:
                                {
                                    //tab
                                    canPaste = selType == RibbonStructs.ERibbonType.tab;
                                    break;
                                }
                            // These types paste only onto a group.
                            case RibbonStructs.ERibbonType.toggleButton:
                            case RibbonStructs.ERibbonType.menu:
                            case RibbonStructs.ERibbonType.splitButton:
                            case RibbonStructs.ERibbonType.separator:
                            case RibbonStructs.ERibbonType.control:
                                {
                                    //group
                                    canPaste = selType == RibbonStructs.ERibbonType.group;
                                    break;
                                }
                            // Buttons and galleries paste onto a menu, a context menu or a group.
                            case RibbonStructs.ERibbonType.button:
                            case RibbonStructs.ERibbonType.gallery:
                                {
                                    //menu / contextMenu / group
                                    canPaste = selType == RibbonStructs.ERibbonType.menu
                                        || selType == RibbonStructs.ERibbonType.contextMenu
                                        || selType == RibbonStructs.ERibbonType.group;
                                    break;
                                }
                            // Menu separators paste onto a menu or a context menu.
                            case RibbonStructs.ERibbonType.menuSeparator:
                                {
                                    //menu / contextMenu
                                    canPaste = selType == RibbonStructs.ERibbonType.menu
                                        || selType == RibbonStructs.ERibbonType.contextMenu;
                                    break;
                                }
                            // Check boxes paste only onto a menu; any type not listed in this
                            // switch leaves canPaste false.
                            case RibbonStructs.ERibbonType.checkBox:
                                {
                                    //menu
                                    canPaste = selType == RibbonStructs.ERibbonType.menu;
                                    break;
                                }
                        }
                        if (canPaste)
                        {
                            PastedNode(ribbonData, node);
                        }
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Builds a node tree for the pasted data and places it. createNode is called with random
        /// ids, so each non-MSO item, children included, gets a new id, and two pastes of the same
        /// copy do not share custom ids.
        /// </summary>
        private void PastedNode(RibbonStructs.RibbonBase data, TreeNode node)
        {
            TreeNode itNode = createNode(data, true);
            if (node == null)
            {
                // Root tabs are inserted before the first context menu, as in miNewTab_Click; root
                // context menus go to the end.
                if (data.RibbonType() == RibbonStructs.ERibbonType.tab)
                {
                    //是选项卡的话，需要取前一个ContextMenu的索引值向前移动
                    int index = 0;
                    foreach (TreeNode n in this.trvRibbon.Nodes)
                    {
                        RibbonStructs.Ribbon_ContextMenu n_data = n.Tag as RibbonStructs.Ribbon_ContextMenu;
                        if (n_data != null)
                        {
                            break;
                        }
                        index++;
                    }
                    this.trvRibbon.Nodes.Insert(index, itNode);
                }
                else
                {
                    this.trvRibbon.Nodes.Add(itNode);
                }
            }
            else
            {
                // Under a selected node, the pasted item is appended as its last child.
                node.Nodes.Add(itNode);
            }
        }
        /// <summary>
        /// 获取所有Ribbon对象
        /// </summary>
        /// <returns></returns>
        public RibbonStructs.RibbonStruct GetRibbon()
        {
            //刷新UI层的数据至树形控件第三个容器属性中
            this.ApplyToolItem();
            //获取数据
            RibbonStructs.RibbonStruct result = new RibbonStructs.RibbonStruct();
            // Starts with fresh top-level lists. The objects placed in them are the same instances
            // held in the node Tags, so later edits in the control also change the returned data.
            result.Tabs = new List<RibbonStructs.Ribbon_Tab>();
            result.ContextMenu = new List<RibbonStructs.Ribbon_ContextMenu>();
            // Tabs and context menus are collected in tree order, so the root order sets the order
            // in the result; roots of any other type are skipped.
            foreach (TreeNode item in this.trvRibbon.Nodes)
            {
                RibbonStructs.RibbonBase ribbon = this.getRibbonFromTreeNode(item);
                if (ribbon != null)
                {
                    if (ribbon.RibbonType() == RibbonStructs.ERibbonType.tab)
                    {
                        RibbonStructs.Ribbon_Tab temp = ribbon as RibbonStructs.Ribbon_Tab;
                        if (temp != null)
                        {
                            result.Tabs.Add(temp);
                        }
                    }
                    if (ribbon.RibbonType() == RibbonStructs.ERibbonType.contextMenu)
                    {
                        RibbonStructs.Ribbon_ContextMenu temp = ribbon as RibbonStructs.Ribbon_ContextMenu;
                        if (temp != null)
                        {
                            result.ContextMenu.Add(temp);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 设置资源和布局
        /// </summary>
        /// <param name="ribbonSource">资源</param>
        /// <param name="ribbonStruct">解决方案布局</param>
        public void SetRibbon(RibbonStructs.RibbonSource ribbonSource, RibbonStructs.RibbonStruct ribbonStruct)
        {
            // Keeps the layout object so the tree can be rebuilt from it.
            this.currentRibbon = ribbonStruct;
            //资源字典的改变，图标列表也会变化
            foreach (Image item in this.imageLists.Values)
            {
                // The previous images are disposed before being replaced, because the icon set
                // follows the resource dictionary.
                item.Dispose();
            }
            this.imageLists = new Dictionary<string, Image>();
            this.cmbImage.Items.Clear();
            if (ribbonSource != null && ribbonSource.ImageList.Keys != null)
            {
                List<string> ins = new List<string>(ribbonSource.ImageList.Keys);
                // The keys are sorted before being listed, so the image combo shows them in sorted
                // order.
                ins.Sort();
                this.cmbImage.Items.AddRange(ins.ToArray());
                foreach (string item in ins)
                {
                    if (!this.imageLists.ContainsKey(item))
                    {
                        // Each resource string is converted to an Image once here and reused by
                        // both owner-draw handlers.
                        Image newValue = RibbonStructs.RibbonSource.StringToImage(ribbonSource.ImageList[item]);
                        this.imageLists.Add(item, newValue);
                    }
                }
            }
            // The tree is rebuilt last, after the images exist, so its icons can be drawn.
            this.retdrawRibbonUITree();
        }
        /// <summary>
        /// 重绘父视图
        /// </summary>
        void retdrawRibbonUITree()
        {
            // Rebuilds the whole tree from currentRibbon: all tabs first, then all context menus,
            // each with its subtree. Existing nodes and the selection are discarded.
            this.trvRibbon.Nodes.Clear();
            if (currentRibbon != null)
            {
                if (currentRibbon.Tabs != null)
                {
                    foreach (RibbonStructs.RibbonBase item in currentRibbon.Tabs)
                    {
                        TreeNode node = this.createNode(item);
                        this.trvRibbon.Nodes.Add(node);
                    }
                }
                if (currentRibbon.ContextMenu != null)
                {
                    foreach (RibbonStructs.RibbonBase item in currentRibbon.ContextMenu)
                    {
                        TreeNode node = this.createNode(item);
                        this.trvRibbon.Nodes.Add(node);
                    }
                }
            }
        }
        /// <summary>
        /// 创建父视图节点
        /// </summary>
        /// <param name="item">节点数据</param>
        /// <param name="useRandomId">是否随机ID</param>
        /// <returns>父视图节点</returns>
        TreeNode createNode(RibbonStructs.RibbonBase item, bool useRandomId = false)
        {
            // Creates a node for the item and, recursively, for its children: the buttons of a
            // context menu or menu, the ribbons of a group, a split button's button and then its
            // menu, and the groups of a tab. The item becomes the node's Tag, so the tree and the
            // data share the same objects.
            RibbonStructs.ERibbonType type = item.RibbonType();
            //绘制节点
            TreeNode result = new TreeNode();
            result.Text = item.ToString();
            result.Tag = item;
            // With useRandomId, custom ids are replaced by GetNewID, while ids for which IsMSOId
            // is true are kept; the flag is passed down so the whole subtree is renumbered.
            if (useRandomId && !item.IsMSOId())
            {
                // 自定义ID时，如果使用随机生成，否则保持原生状态
                item.Id = RibbonStructs.RibbonBase.GetNewID();
            }
            //绘制子节点
            if (type == RibbonStructs.ERibbonType.contextMenu)
            {
                RibbonStructs.Ribbon_ContextMenu data = item as RibbonStructs.Ribbon_ContextMenu;
                if (data != null && data.Buttons != null)
                {
                    foreach (RibbonStructs.RibbonBase cell in data.Buttons)
                    {
                        result.Nodes.Add(createNode(cell, useRandomId));
                    }
                }
            }
            else if (type == RibbonStructs.ERibbonType.group)
            {
                RibbonStructs.Ribbon_Group data = item as RibbonStructs.Ribbon_Group;
                if (data != null && data.Ribbons != null)
                {
                    foreach (RibbonStructs.RibbonBase cell in data.Ribbons)
                    {
                        result.Nodes.Add(createNode(cell, useRandomId));
                    }
                }
            }
            else if (type == RibbonStructs.ERibbonType.menu)
            {
                RibbonStructs.Ribbon_Menu data = item as RibbonStructs.Ribbon_Menu;
                if (data != null && data.Buttons != null)
                {
                    foreach (RibbonStructs.RibbonBase cell in data.Buttons)
                    {
                        result.Nodes.Add(createNode(cell, useRandomId));
                    }
                }
            }
            else if (type == RibbonStructs.ERibbonType.splitButton)
            {
                RibbonStructs.Ribbon_SplitButton data = item as RibbonStructs.Ribbon_SplitButton;
                if (data != null && data.Button != null)
                {
                    result.Nodes.Add(createNode(data.Button, useRandomId));
                }
                if (data != null && data.Menu != null)
                {
                    result.Nodes.Add(createNode(data.Menu, useRandomId));
                }
            }
            else if (type == RibbonStructs.ERibbonType.tab)
            {
                RibbonStructs.Ribbon_Tab data = item as RibbonStructs.Ribbon_Tab;
                if (data != null && data.Groups != null)
                {
                    foreach (RibbonStructs.RibbonBase cell in data.Groups)
                    {
                        result.Nodes.Add(createNode(cell, useRandomId));
                    }
                }
            }
            // Other types, such as buttons or separators, get a node with no children.
            return result;
        }
        /// <summary>
        /// 逆创建父视图节点
        /// </summary>
        /// <param name="node">父视图的节点</param>
        /// <returns>节点数据</returns>
        RibbonStructs.RibbonBase getRibbonFromTreeNode(TreeNode node)
        {
            // Reverse of createNode: writes the tree's child order back into the Tag objects and
            // returns the root's Tag itself, not a copy.
            RibbonStructs.RibbonBase result = node.Tag as RibbonStructs.RibbonBase;
            // Child lists are replaced only when the node has at least one child node; for a node
            // without children, the object's existing lists are left as they are.
            if (result != null && node.Nodes != null && node.Nodes.Count > 0)
            {
                RibbonStructs.ERibbonType type = result.RibbonType();
                if (type == RibbonStructs.ERibbonType.contextMenu)
                {
                    RibbonStructs.Ribbon_ContextMenu tempResult = result as RibbonStructs.Ribbon_ContextMenu;
                    if (tempResult != null)
                    {
                        // A fresh list is built from the child nodes in order, and each child is
                        // rebuilt recursively before it is added.
                        tempResult.Buttons = new List<RibbonStructs.RibbonBase>();
                        foreach (TreeNode item in node.Nodes)
                        {
                            RibbonStructs.RibbonBase cell = getRibbonFromTreeNode(item);
                            tempResult.Buttons.Add(cell);
                        }
                    }
                }
                else if (type == RibbonStructs.ERibbonType.group)
                {
                    RibbonStructs.Ribbon_Group tempResult = result as RibbonStructs.Ribbon_Group;
                    if (tempResult != null)
                    {
                        tempResult.Ribbons = new List<RibbonStructs.RibbonBase>();
                        foreach (TreeNode item in node.Nodes)
                        {
                            RibbonStructs.RibbonBase cell = getRibbonFromTreeNode(item);
                            tempResult.Ribbons.Add(cell);
                        }
                    }
                }
                else if (type == RibbonStructs.ERibbonType.menu)
                {
                    RibbonStructs.Ribbon_Menu tempResult = result as RibbonStructs.Ribbon_Menu;
                    if (tempResult != null)
                    {
                        tempResult.Buttons = new List<RibbonStructs.RibbonBase>();
                        foreach (TreeNode item in node.Nodes)
                        {
                            RibbonStructs.RibbonBase cell = getRibbonFromTreeNode(item);
                            tempResult.Buttons.Add(cell);
                        }
                    }
                }
                else if (type == RibbonStructs.ERibbonType.splitButton)
                {
                    RibbonStructs.Ribbon_SplitButton tempResult = result as RibbonStructs.Ribbon_SplitButton;
                    RibbonStructs.Ribbon_Button tempButtonResult = null;
                    RibbonStructs.Ribbon_Menu tempMenuResult = null;
                    if (tempResult != null)
                    {
                        // A split button takes its button from the last button child and its menu
                        // from the last menu child; other child types are ignored.
                        foreach (TreeNode item in node.Nodes)
                        {
                            RibbonStructs.RibbonBase cell = getRibbonFromTreeNode(item);
                            if (cell != null)
                            {
                                if (cell.RibbonType() == RibbonStructs.ERibbonType.button)
                                {
                                    tempButtonResult = cell as RibbonStructs.Ribbon_Button;
                                }
                                else if (cell.RibbonType() == RibbonStructs.ERibbonType.menu)
                                {
                                    tempMenuResult = cell as RibbonStructs.Ribbon_Menu;
                                }
                            }
                        }
                    }
                    // If no child of a kind is found, the split button keeps its previous value
                    // for it.
                    if (tempButtonResult != null)
                    {
                        tempResult.Button = tempButtonResult;
                    }
                    if (tempMenuResult != null)
                    {
                        tempResult.Menu = tempMenuResult;
                    }
                }
                else if (type == RibbonStructs.ERibbonType.tab)
                {
                    RibbonStructs.Ribbon_Tab tempResult = result as RibbonStructs.Ribbon_Tab;
                    if (tempResult != null)
                    {
                        tempResult.Groups = new List<RibbonStructs.Ribbon_Group>();
                        foreach (TreeNode item in node.Nodes)
                        {
                            // Tab children that are not groups are left out of Groups.
                            RibbonStructs.Ribbon_Group cell = getRibbonFromTreeNode(item) as RibbonStructs.Ribbon_Group;
                            if (cell != null)
                            {
                                tempResult.Groups.Add(cell);
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 触发定位控件KEY
        /// </summary>
        /// <param name="inPrimaryKeys">唯一标识控件的KEY列表</param>
        internal void SetPrimaryKeys(Dictionary<string, RibbonStructs.RibbonPrimaryKeysAttribute> inPrimaryKeys)
        {
            // 绑定唯一标识控件的下拉框
            this.cmbPrimarys.Items.Clear();
            // Lists the primary-key names in cmbPrimarys; a null dictionary leaves the list empty.
            if (inPrimaryKeys != null)
            {
                foreach (string item in inPrimaryKeys.Keys)
                {
                    this.cmbPrimarys.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// 触发定位属性生成器
        /// </summary>
        /// <param name="inConditions">属性生成器的KEY列表</param>
        internal void SetConditionKeys(Dictionary<string, RibbonStructs.RibbonConditionKeysAttribute> inConditions)
        {
            // 绑定属性生成器的下拉框
            this.cmbInVisible.Items.Clear();
            // Both condition combos start with "icon" and "screentip", which ApplyToolItem treats
            // as not turning on visibility or enabling.
            this.cmbInEnable.Items.Clear();
            this.cmbInVisible.Items.AddRange(new string[] { "icon","screentip" });
            this.cmbInEnable.Items.AddRange(new string[] { "icon","screentip" });
            foreach (string item in inConditions.Keys)
            {
                this.cmbInVisible.Items.Add(item);
                this.cmbInEnable.Items.Add(item);
                // Each condition key is offered twice, once plain and once with "($pocket,**)"
                // appended; for example, key "A" gives "A" and "A($pocket,**)".
                string item2 = string.Format("{0}{1}", item, "($pocket,**)");
                this.cmbInVisible.Items.Add(item2);
                this.cmbInEnable.Items.Add(item2);
            }
        }
        /// <summary>
        /// 触发定位属性组装
        /// </summary>
        /// <param name="inMethods">属性组装的KEY列表</param>
        internal void SetMethodKeys(Dictionary<string, RibbonStructs.RibbonMethodKeysAttribute> inMethods)
        {
            //绑定事件组装的下拉框
            this.cmbMethods.Items.Clear();
            if (inMethods != null)
            {
                foreach (string item in inMethods.Keys)
                {
                    this.cmbMethods.Items.Add(item);
                }
            }
            // The dictionary is kept so CmbParms_DropDown can look up the parameter list of the
            // chosen method.
            this.selectInMethod = inMethods;
        }

        /// <summary>
        /// 剪贴板反序列化时只允许Ribbon数据及其基础集合类型
        /// </summary>
        private sealed class RibbonClipboardBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves a type named in the stream, and throws SerializationException carrying the
            /// type name when the type cannot be found or is not allowed.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so an unknown type yields null and takes the same
                // rejection path.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new System.Runtime.Serialization.SerializationException(typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, recursively for nested arrays.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                // Any type from the assembly that defines RibbonBase is allowed.
                if (type.Assembly == typeof(RibbonStructs.RibbonBase).Assembly)
                {
                    return true;
                }
                // Primitives, enums, string, decimal, DateTime and Guid are allowed.
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid))
                {
                    return true;
                }
                // Only List, Dictionary, KeyValuePair and generic equality comparers from
                // System.Collections.Generic in the core library pass, and only when every type
                // argument passes too. For example, List<RibbonBase> passes, while List<object>
                // fails because object matches none of these rules.
                if (type.IsGenericType && type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic")
                {
                    string name = type.GetGenericTypeDefinition().Name;
                    if (name == "List`1" || name == "Dictionary`2" || name == "KeyValuePair`2" || name.EndsWith("EqualityComparer`1"))
                    {
                        foreach (Type arg in type.GetGenericArguments())
                        {
                            if (!IsAllowed(arg))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
                // Every other type is rejected.
                return false;
            }
        }
    }
}
