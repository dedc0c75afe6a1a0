using System.ComponentModel;
using System.Windows.Forms;

namespace TaldeMex.RibbonCtrls
{
    partial class CtrlRibbonTree
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trvRibbon = new System.Windows.Forms.TreeView();
            this.noeRibbonTreeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miNewSplitButton = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewButton = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewCheckBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewGallery = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewToggleButton = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miNewSeparator = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewMenuSeparator = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.miClone = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lblParms = new System.Windows.Forms.Label();
            this.lblInsertAfterMso = new System.Windows.Forms.Label();
            this.lblInsertBeforeMso = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnSwapUp = new System.Windows.Forms.Button();
            this.gpbLayer3 = new System.Windows.Forms.Panel();
            this.cbxActionNeedOffice = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.chkFollowuiSuperTipvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionGroupVisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionGroupBeforeVisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionBoxVisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.chkIsAction = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOrdinaryUser = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxVipUser = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxWPSAppType2019 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType365 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxDesignerUser = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxWPSAppType2016 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType2016 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxDeveloperUser = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxWPSAppType2013 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType2013 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType2010 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType2007 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxOfficeAppType2003 = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionSubMenuDynamic = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionSubMenuLeftDynamic = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionChartBase = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.chkActionWpsStyle = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionMenuDynamic = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionSubDynamic = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionEnabled = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionON = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionSelectionvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionTablevisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionKeyTipvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionTabvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionChartvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionVisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionFenvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionMenuvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionWPSFontClass = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionBtnvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionAudiovisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionMenuXvisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cbxActionBeforevisible = new TaldeMex.RibbonCtrls.CtrRibbonCheckBox();
            this.cmbGetItemID = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbItemsFolderName = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbRandomKeyTip = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbSuperTip = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbIconID = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbInEnable = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbDescription = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbParms = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbMethods = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbPrimarys = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbIds = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbImage = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbKeyTip = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbButtonStyle = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.cmbInVisible = new TaldeMex.RibbonCtrls.CtrlRibbonComboBox();
            this.btnRandIdControl = new System.Windows.Forms.Button();
            this.btnShowToolbarItem = new System.Windows.Forms.Button();
            this.tbx3 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxTag = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxInsertBeforeMsoId = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx6 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxxFirstletter = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx2 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxInsertAfterMsoId = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxxProcedure = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxxOtherletters = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx4 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx1 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbxShortcut = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx5 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx7 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.tbx8 = new TaldeMex.RibbonCtrls.CtrlRibbonTextBox();
            this.lblMethods = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnXMLExport = new System.Windows.Forms.Button();
            this.btnSwapDown = new System.Windows.Forms.Button();
            this.noeRibbonTreeContextMenuStrip.SuspendLayout();
            this.gpbLayer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvRibbon
            // 
            this.trvRibbon.AllowDrop = true;
            this.trvRibbon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trvRibbon.ContextMenuStrip = this.noeRibbonTreeContextMenuStrip;
            this.trvRibbon.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.trvRibbon.ItemHeight = 30;
            this.trvRibbon.Location = new System.Drawing.Point(0, 35);
            this.trvRibbon.Name = "trvRibbon";
            this.trvRibbon.Size = new System.Drawing.Size(397, 612);
            this.trvRibbon.TabIndex = 0;
            // 
            // noeRibbonTreeContextMenuStrip
            // 
            this.noeRibbonTreeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewTab,
            this.miNewGroup,
            this.miNewContextMenu,
            this.toolStripSeparator1,
            this.miNewSplitButton,
            this.miNewButton,
            this.miNewMenu,
            this.miNewCheckBox,
            this.miNewGallery,
            this.miNewToggleButton,
            this.miNewCtrl,
            this.toolStripSeparator2,
            this.miNewSeparator,
            this.miNewMenuSeparator,
            this.toolStripSeparator3,
            this.miRemove,
            this.miClone,
            this.miPaste});
            this.noeRibbonTreeContextMenuStrip.Name = "noeRibbonTreeContextMenuStrip";
            this.noeRibbonTreeContextMenuStrip.Size = new System.Drawing.Size(192, 352);
            // 
            // miNewTab
            // 
            this.miNewTab.Name = "miNewTab";
            this.miNewTab.Size = new System.Drawing.Size(191, 22);
            this.miNewTab.Text = "添加选项卡";
            // 
            // miNewGroup
            // 
            this.miNewGroup.Name = "miNewGroup";
            this.miNewGroup.Size = new System.Drawing.Size(191, 22);
            this.miNewGroup.Text = "添加组";
            // 
            // miNewContextMenu
            // 
            this.miNewContextMenu.Name = "miNewContextMenu";
            this.miNewContextMenu.Size = new System.Drawing.Size(191, 22);
            this.miNewContextMenu.Text = "添加右键菜单";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            // 
            // miNewSplitButton
            // 
            this.miNewSplitButton.Name = "miNewSplitButton";
            this.miNewSplitButton.Size = new System.Drawing.Size(191, 22);
            this.miNewSplitButton.Text = "添加拆分按钮";
            // 
            // miNewButton
            // 
            this.miNewButton.Name = "miNewButton";
            this.miNewButton.Size = new System.Drawing.Size(191, 22);
            this.miNewButton.Text = "添加菜单项";
            // 
            // miNewMenu
            // 
            this.miNewMenu.Name = "miNewMenu";
            this.miNewMenu.Size = new System.Drawing.Size(191, 22);
            this.miNewMenu.Text = "添加菜单";
            // 
            // miNewCheckBox
            // 
            this.miNewCheckBox.Name = "miNewCheckBox";
            this.miNewCheckBox.Size = new System.Drawing.Size(191, 22);
            this.miNewCheckBox.Text = "添加复选框";
            // 
            // miNewGallery
            // 
            this.miNewGallery.Name = "miNewGallery";
            this.miNewGallery.Size = new System.Drawing.Size(191, 22);
            this.miNewGallery.Text = "添加下拉框";
            // 
            // miNewToggleButton
            // 
            this.miNewToggleButton.Name = "miNewToggleButton";
            this.miNewToggleButton.Size = new System.Drawing.Size(191, 22);
            this.miNewToggleButton.Text = "添加切换按钮";
            // 
            // miNewCtrl
            // 
            this.miNewCtrl.Name = "miNewCtrl";
            this.miNewCtrl.Size = new System.Drawing.Size(191, 22);
            this.miNewCtrl.Text = "添加控件";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(188, 6);
            // 
            // miNewSeparator
            // 
            this.miNewSeparator.Name = "miNewSeparator";
            this.miNewSeparator.Size = new System.Drawing.Size(191, 22);
            this.miNewSeparator.Text = "添加分隔符";
            // 
            // miNewMenuSeparator
            // 
            this.miNewMenuSeparator.Name = "miNewMenuSeparator";
            this.miNewMenuSeparator.Size = new System.Drawing.Size(191, 22);
            this.miNewMenuSeparator.Text = "添加菜单分隔符";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(188, 6);
            // 
            // miRemove
            // 
            this.miRemove.Name = "miRemove";
            this.miRemove.Size = new System.Drawing.Size(191, 22);
            this.miRemove.Text = "移除";
            // 
            // miClone
            // 
            this.miClone.Name = "miClone";
            this.miClone.Size = new System.Drawing.Size(191, 22);
            this.miClone.Text = "复制节点";
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(191, 22);
            this.miPaste.Text = "粘贴复制节点";
            // 
            // lb1
            // 
            this.lb1.Location = new System.Drawing.Point(3, 5);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(120, 21);
            this.lb1.TabIndex = 1;
            this.lb1.Text = "编号(ID)";
            this.lb1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lb2
            // 
            this.lb2.Location = new System.Drawing.Point(314, 5);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(120, 21);
            this.lb2.TabIndex = 1;
            this.lb2.Text = "主键(UNIQUEID)";
            this.lb2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblParms
            // 
            this.lblParms.Location = new System.Drawing.Point(3, 58);
            this.lblParms.Name = "lblParms";
            this.lblParms.Size = new System.Drawing.Size(120, 21);
            this.lblParms.TabIndex = 1;
            this.lblParms.Text = "描述文本(label)";
            this.lblParms.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInsertAfterMso
            // 
            this.lblInsertAfterMso.Location = new System.Drawing.Point(3, 85);
            this.lblInsertAfterMso.Name = "lblInsertAfterMso";
            this.lblInsertAfterMso.Size = new System.Drawing.Size(120, 21);
            this.lblInsertAfterMso.TabIndex = 1;
            this.lblInsertAfterMso.Text = "插入MSO后(After)";
            this.lblInsertAfterMso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInsertBeforeMso
            // 
            this.lblInsertBeforeMso.Location = new System.Drawing.Point(316, 85);
            this.lblInsertBeforeMso.Name = "lblInsertBeforeMso";
            this.lblInsertBeforeMso.Size = new System.Drawing.Size(120, 21);
            this.lblInsertBeforeMso.TabIndex = 1;
            this.lblInsertBeforeMso.Text = "插入MSO前(before)";
            this.lblInsertBeforeMso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "超链接类型(RETURNG)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 21);
            this.label3.TabIndex = 1;
            this.label3.Text = "getAdditionalXSL";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 196);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(120, 21);
            this.label15.TabIndex = 1;
            this.label15.Text = "超链接的地址(link)";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 21);
            this.label4.TabIndex = 1;
            this.label4.Text = "getViewText";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 490);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 21);
            this.label5.TabIndex = 1;
            this.label5.Text = "SuperTip文本";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 249);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 21);
            this.label6.TabIndex = 1;
            this.label6.Text = "ScreenTip文本";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 276);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 21);
            this.label7.TabIndex = 1;
            this.label7.Text = "MSO主题(label)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 383);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 21);
            this.label8.TabIndex = 1;
            this.label8.Text = "快捷键(KeyTip)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 330);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 21);
            this.label9.TabIndex = 1;
            this.label9.Text = "getImage";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 515);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 21);
            this.label10.TabIndex = 1;
            this.label10.Text = "快捷键 （随机）";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 543);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 21);
            this.label11.TabIndex = 1;
            this.label11.Text = "getVisible";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 571);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 21);
            this.label12.TabIndex = 1;
            this.label12.Text = "getEnabled";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(315, 142);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(120, 21);
            this.label13.TabIndex = 1;
            this.label13.Text = "getFLabelWidth";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(315, 196);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 21);
            this.label14.TabIndex = 1;
            this.label14.Text = "图标状态（大小）";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(315, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "getShowLabel";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(315, 169);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 21);
            this.label20.TabIndex = 1;
            this.label20.Text = "getSizeproperty";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(315, 250);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(120, 21);
            this.label21.TabIndex = 1;
            this.label21.Text = "getViewTag";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSwapUp
            // 
            this.btnSwapUp.Location = new System.Drawing.Point(3, 3);
            this.btnSwapUp.Name = "btnSwapUp";
            this.btnSwapUp.Size = new System.Drawing.Size(75, 23);
            this.btnSwapUp.TabIndex = 2;
            this.btnSwapUp.Text = "上浮";
            this.btnSwapUp.UseVisualStyleBackColor = true;
            // 
            // gpbLayer3
            // 
            this.gpbLayer3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbLayer3.Controls.Add(this.cbxActionNeedOffice);
            this.gpbLayer3.Controls.Add(this.chkFollowuiSuperTipvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionGroupVisible);
            this.gpbLayer3.Controls.Add(this.cbxActionGroupBeforeVisible);
            this.gpbLayer3.Controls.Add(this.cbxActionBoxVisible);
            this.gpbLayer3.Controls.Add(this.chkIsAction);
            this.gpbLayer3.Controls.Add(this.cbxOrdinaryUser);
            this.gpbLayer3.Controls.Add(this.cbxVipUser);
            this.gpbLayer3.Controls.Add(this.cbxWPSAppType2019);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType365);
            this.gpbLayer3.Controls.Add(this.cbxDesignerUser);
            this.gpbLayer3.Controls.Add(this.cbxWPSAppType2016);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType2016);
            this.gpbLayer3.Controls.Add(this.cbxDeveloperUser);
            this.gpbLayer3.Controls.Add(this.cbxWPSAppType2013);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType2013);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType2010);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType2007);
            this.gpbLayer3.Controls.Add(this.cbxOfficeAppType2003);
            this.gpbLayer3.Controls.Add(this.cbxActionSubMenuDynamic);
            this.gpbLayer3.Controls.Add(this.cbxActionSubMenuLeftDynamic);
            this.gpbLayer3.Controls.Add(this.cbxActionChartBase);
            this.gpbLayer3.Controls.Add(this.chkActionWpsStyle);
            this.gpbLayer3.Controls.Add(this.cbxActionMenuDynamic);
            this.gpbLayer3.Controls.Add(this.cbxActionSubDynamic);
            this.gpbLayer3.Controls.Add(this.cbxActionEnabled);
            this.gpbLayer3.Controls.Add(this.cbxActionON);
            this.gpbLayer3.Controls.Add(this.cbxActionSelectionvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionTablevisible);
            this.gpbLayer3.Controls.Add(this.cbxActionKeyTipvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionTabvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionChartvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionVisible);
            this.gpbLayer3.Controls.Add(this.cbxActionFenvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionMenuvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionWPSFontClass);
            this.gpbLayer3.Controls.Add(this.cbxActionBtnvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionAudiovisible);
            this.gpbLayer3.Controls.Add(this.cbxActionMenuXvisible);
            this.gpbLayer3.Controls.Add(this.cbxActionBeforevisible);
            this.gpbLayer3.Controls.Add(this.cmbGetItemID);
            this.gpbLayer3.Controls.Add(this.cmbItemsFolderName);
            this.gpbLayer3.Controls.Add(this.cmbRandomKeyTip);
            this.gpbLayer3.Controls.Add(this.cmbSuperTip);
            this.gpbLayer3.Controls.Add(this.cmbIconID);
            this.gpbLayer3.Controls.Add(this.cmbInEnable);
            this.gpbLayer3.Controls.Add(this.cmbDescription);
            this.gpbLayer3.Controls.Add(this.cmbParms);
            this.gpbLayer3.Controls.Add(this.cmbMethods);
            this.gpbLayer3.Controls.Add(this.cmbPrimarys);
            this.gpbLayer3.Controls.Add(this.cmbIds);
            this.gpbLayer3.Controls.Add(this.cmbImage);
            this.gpbLayer3.Controls.Add(this.cmbKeyTip);
            this.gpbLayer3.Controls.Add(this.cmbButtonStyle);
            this.gpbLayer3.Controls.Add(this.cmbInVisible);
            this.gpbLayer3.Controls.Add(this.btnRandIdControl);
            this.gpbLayer3.Controls.Add(this.btnShowToolbarItem);
            this.gpbLayer3.Controls.Add(this.tbx3);
            this.gpbLayer3.Controls.Add(this.tbxTag);
            this.gpbLayer3.Controls.Add(this.tbxInsertBeforeMsoId);
            this.gpbLayer3.Controls.Add(this.tbx6);
            this.gpbLayer3.Controls.Add(this.tbxxFirstletter);
            this.gpbLayer3.Controls.Add(this.tbx2);
            this.gpbLayer3.Controls.Add(this.tbxInsertAfterMsoId);
            this.gpbLayer3.Controls.Add(this.tbxxProcedure);
            this.gpbLayer3.Controls.Add(this.tbxxOtherletters);
            this.gpbLayer3.Controls.Add(this.tbx4);
            this.gpbLayer3.Controls.Add(this.tbx1);
            this.gpbLayer3.Controls.Add(this.tbxShortcut);
            this.gpbLayer3.Controls.Add(this.tbx5);
            this.gpbLayer3.Controls.Add(this.tbx7);
            this.gpbLayer3.Controls.Add(this.tbx8);
            this.gpbLayer3.Controls.Add(this.lblMethods);
            this.gpbLayer3.Controls.Add(this.lb1);
            this.gpbLayer3.Controls.Add(this.lb2);
            this.gpbLayer3.Controls.Add(this.lblParms);
            this.gpbLayer3.Controls.Add(this.label10);
            this.gpbLayer3.Controls.Add(this.lblInsertAfterMso);
            this.gpbLayer3.Controls.Add(this.label16);
            this.gpbLayer3.Controls.Add(this.lblTag);
            this.gpbLayer3.Controls.Add(this.label9);
            this.gpbLayer3.Controls.Add(this.label17);
            this.gpbLayer3.Controls.Add(this.lblInsertBeforeMso);
            this.gpbLayer3.Controls.Add(this.label8);
            this.gpbLayer3.Controls.Add(this.label1);
            this.gpbLayer3.Controls.Add(this.label22);
            this.gpbLayer3.Controls.Add(this.label7);
            this.gpbLayer3.Controls.Add(this.label11);
            this.gpbLayer3.Controls.Add(this.label19);
            this.gpbLayer3.Controls.Add(this.label6);
            this.gpbLayer3.Controls.Add(this.label18);
            this.gpbLayer3.Controls.Add(this.label14);
            this.gpbLayer3.Controls.Add(this.label23);
            this.gpbLayer3.Controls.Add(this.label5);
            this.gpbLayer3.Controls.Add(this.label12);
            this.gpbLayer3.Controls.Add(this.label4);
            this.gpbLayer3.Controls.Add(this.label15);
            this.gpbLayer3.Controls.Add(this.label2);
            this.gpbLayer3.Controls.Add(this.label3);
            this.gpbLayer3.Controls.Add(this.label21);
            this.gpbLayer3.Controls.Add(this.label20);
            this.gpbLayer3.Controls.Add(this.label13);
            this.gpbLayer3.Location = new System.Drawing.Point(403, 32);
            this.gpbLayer3.Name = "gpbLayer3";
            this.gpbLayer3.Size = new System.Drawing.Size(658, 615);
            this.gpbLayer3.TabIndex = 3;
            // 
            // cbxActionNeedOffice
            // 
            this.cbxActionNeedOffice.AutoSize = true;
            this.cbxActionNeedOffice.BindingText = "OFFICE(getVisible)";
            this.cbxActionNeedOffice.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionNeedOffice.Location = new System.Drawing.Point(528, 440);
            this.cbxActionNeedOffice.Name = "cbxActionNeedOffice";
            this.cbxActionNeedOffice.Size = new System.Drawing.Size(84, 16);
            this.cbxActionNeedOffice.TabIndex = 5;
            this.cbxActionNeedOffice.Text = "OFFICE(getVisible)";
            this.cbxActionNeedOffice.UseVisualStyleBackColor = true;
            // 
            // chkFollowuiSuperTipvisible
            // 
            this.chkFollowuiSuperTipvisible.AutoSize = true;
            this.chkFollowuiSuperTipvisible.BindingText = "ONSUPERTIP(getVisible)";
            this.chkFollowuiSuperTipvisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFollowuiSuperTipvisible.Location = new System.Drawing.Point(546, 414);
            this.chkFollowuiSuperTipvisible.Name = "chkFollowuiSuperTipvisible";
            this.chkFollowuiSuperTipvisible.Size = new System.Drawing.Size(66, 16);
            this.chkFollowuiSuperTipvisible.TabIndex = 5;
            this.chkFollowuiSuperTipvisible.Text = "ONSUPERTIP(getVisible)";
            this.chkFollowuiSuperTipvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionGroupVisible
            // 
            this.cbxActionGroupVisible.AutoSize = true;
            this.cbxActionGroupVisible.BindingText = "SUBLEFTGROUP(getVisible)";
            this.cbxActionGroupVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionGroupVisible.Location = new System.Drawing.Point(468, 388);
            this.cbxActionGroupVisible.Name = "cbxActionGroupVisible";
            this.cbxActionGroupVisible.Size = new System.Drawing.Size(144, 16);
            this.cbxActionGroupVisible.TabIndex = 5;
            this.cbxActionGroupVisible.Text = "SUBLEFTGROUP(getVisible)";
            this.cbxActionGroupVisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionGroupBeforeVisible
            // 
            this.cbxActionGroupBeforeVisible.AutoSize = true;
            this.cbxActionGroupBeforeVisible.BindingText = "SUBBEFOREGROUP(getVisible)";
            this.cbxActionGroupBeforeVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionGroupBeforeVisible.Location = new System.Drawing.Point(516, 361);
            this.cbxActionGroupBeforeVisible.Name = "cbxActionGroupBeforeVisible";
            this.cbxActionGroupBeforeVisible.Size = new System.Drawing.Size(96, 16);
            this.cbxActionGroupBeforeVisible.TabIndex = 5;
            this.cbxActionGroupBeforeVisible.Text = "SUBBEFOREGROUP(getVisible)";
            this.cbxActionGroupBeforeVisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionBoxVisible
            // 
            this.cbxActionBoxVisible.AutoSize = true;
            this.cbxActionBoxVisible.BindingText = "CTRLSGROUP(getVisible)";
            this.cbxActionBoxVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionBoxVisible.Location = new System.Drawing.Point(516, 335);
            this.cbxActionBoxVisible.Name = "cbxActionBoxVisible";
            this.cbxActionBoxVisible.Size = new System.Drawing.Size(96, 16);
            this.cbxActionBoxVisible.TabIndex = 5;
            this.cbxActionBoxVisible.Text = "CTRLSGROUP(getVisible)";
            this.cbxActionBoxVisible.UseVisualStyleBackColor = true;
            // 
            // chkIsAction
            // 
            this.chkIsAction.AutoSize = true;
            this.chkIsAction.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsAction.Location = new System.Drawing.Point(72, 34);
            this.chkIsAction.Name = "chkIsAction";
            this.chkIsAction.Size = new System.Drawing.Size(72, 16);
            this.chkIsAction.TabIndex = 5;
            this.chkIsAction.Text = "是否按钮";
            this.chkIsAction.UseVisualStyleBackColor = true;
            // 
            // cbxOrdinaryUser
            // 
            this.cbxOrdinaryUser.AutoSize = true;
            this.cbxOrdinaryUser.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOrdinaryUser.Location = new System.Drawing.Point(540, 574);
            this.cbxOrdinaryUser.Name = "cbxOrdinaryUser";
            this.cbxOrdinaryUser.Size = new System.Drawing.Size(96, 16);
            this.cbxOrdinaryUser.TabIndex = 5;
            this.cbxOrdinaryUser.Text = "一般用户(check)";
            this.cbxOrdinaryUser.UseVisualStyleBackColor = true;
            // 
            // cbxVipUser
            // 
            this.cbxVipUser.AutoSize = true;
            this.cbxVipUser.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxVipUser.Location = new System.Drawing.Point(570, 552);
            this.cbxVipUser.Name = "cbxVipUser";
            this.cbxVipUser.Size = new System.Drawing.Size(66, 16);
            this.cbxVipUser.TabIndex = 5;
            this.cbxVipUser.Text = "书记员";
            this.cbxVipUser.UseVisualStyleBackColor = true;
            // 
            // cbxWPSAppType2019
            // 
            this.cbxWPSAppType2019.AutoSize = true;
            this.cbxWPSAppType2019.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxWPSAppType2019.Location = new System.Drawing.Point(469, 552);
            this.cbxWPSAppType2019.Name = "cbxWPSAppType2019";
            this.cbxWPSAppType2019.Size = new System.Drawing.Size(54, 16);
            this.cbxWPSAppType2019.TabIndex = 5;
            this.cbxWPSAppType2019.Text = "WPS2019";
            this.cbxWPSAppType2019.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType365
            // 
            this.cbxOfficeAppType365.AutoSize = true;
            this.cbxOfficeAppType365.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType365.Location = new System.Drawing.Point(394, 554);
            this.cbxOfficeAppType365.Name = "cbxOfficeAppType365";
            this.cbxOfficeAppType365.Size = new System.Drawing.Size(60, 16);
            this.cbxOfficeAppType365.TabIndex = 5;
            this.cbxOfficeAppType365.Text = "OFFICE2";
            this.cbxOfficeAppType365.UseVisualStyleBackColor = true;
            // 
            // cbxDesignerUser
            // 
            this.cbxDesignerUser.AutoSize = true;
            this.cbxDesignerUser.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxDesignerUser.Location = new System.Drawing.Point(564, 532);
            this.cbxDesignerUser.Name = "cbxDesignerUser";
            this.cbxDesignerUser.Size = new System.Drawing.Size(72, 16);
            this.cbxDesignerUser.TabIndex = 5;
            this.cbxDesignerUser.Text = "设计师";
            this.cbxDesignerUser.UseVisualStyleBackColor = true;
            // 
            // cbxWPSAppType2016
            // 
            this.cbxWPSAppType2016.AutoSize = true;
            this.cbxWPSAppType2016.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxWPSAppType2016.Location = new System.Drawing.Point(469, 532);
            this.cbxWPSAppType2016.Name = "cbxWPSAppType2016";
            this.cbxWPSAppType2016.Size = new System.Drawing.Size(54, 16);
            this.cbxWPSAppType2016.TabIndex = 5;
            this.cbxWPSAppType2016.Text = "WPS2016";
            this.cbxWPSAppType2016.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType2016
            // 
            this.cbxOfficeAppType2016.AutoSize = true;
            this.cbxOfficeAppType2016.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType2016.Location = new System.Drawing.Point(400, 532);
            this.cbxOfficeAppType2016.Name = "cbxOfficeAppType2016";
            this.cbxOfficeAppType2016.Size = new System.Drawing.Size(54, 16);
            this.cbxOfficeAppType2016.TabIndex = 5;
            this.cbxOfficeAppType2016.Text = "OFFICE2016";
            this.cbxOfficeAppType2016.UseVisualStyleBackColor = true;
            // 
            // cbxDeveloperUser
            // 
            this.cbxDeveloperUser.AutoSize = true;
            this.cbxDeveloperUser.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxDeveloperUser.Location = new System.Drawing.Point(558, 510);
            this.cbxDeveloperUser.Name = "cbxDeveloperUser";
            this.cbxDeveloperUser.Size = new System.Drawing.Size(78, 16);
            this.cbxDeveloperUser.TabIndex = 5;
            this.cbxDeveloperUser.Text = "研发工程师";
            this.cbxDeveloperUser.UseVisualStyleBackColor = true;
            // 
            // cbxWPSAppType2013
            // 
            this.cbxWPSAppType2013.AutoSize = true;
            this.cbxWPSAppType2013.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxWPSAppType2013.Location = new System.Drawing.Point(469, 510);
            this.cbxWPSAppType2013.Name = "cbxWPSAppType2013";
            this.cbxWPSAppType2013.Size = new System.Drawing.Size(54, 16);
            this.cbxWPSAppType2013.TabIndex = 5;
            this.cbxWPSAppType2013.Text = "WPS2013";
            this.cbxWPSAppType2013.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType2013
            // 
            this.cbxOfficeAppType2013.AutoSize = true;
            this.cbxOfficeAppType2013.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType2013.Location = new System.Drawing.Point(400, 510);
            this.cbxOfficeAppType2013.Name = "cbxOfficeAppType2013";
            this.cbxOfficeAppType2013.Size = new System.Drawing.Size(54, 16);
            this.cbxOfficeAppType2013.TabIndex = 5;
            this.cbxOfficeAppType2013.Text = "OFFICE2013";
            this.cbxOfficeAppType2013.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType2010
            // 
            this.cbxOfficeAppType2010.AutoSize = true;
            this.cbxOfficeAppType2010.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType2010.Location = new System.Drawing.Point(332, 553);
            this.cbxOfficeAppType2010.Name = "cbxOfficeAppType2010";
            this.cbxOfficeAppType2010.Size = new System.Drawing.Size(54, 16);
            this.cbxOfficeAppType2010.TabIndex = 5;
            this.cbxOfficeAppType2010.Text = "OFFICE2010";
            this.cbxOfficeAppType2010.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType2007
            // 
            this.cbxOfficeAppType2007.AutoSize = true;
            this.cbxOfficeAppType2007.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType2007.Location = new System.Drawing.Point(332, 531);
            this.cbxOfficeAppType2007.Name = "cbxOfficeAppType2007";
            this.cbxOfficeAppType2007.Size = new System.Drawing.Size(54, 16);
            this.cbxOfficeAppType2007.TabIndex = 5;
            this.cbxOfficeAppType2007.Text = "OFFICE2007";
            this.cbxOfficeAppType2007.UseVisualStyleBackColor = true;
            // 
            // cbxOfficeAppType2003
            // 
            this.cbxOfficeAppType2003.AutoSize = true;
            this.cbxOfficeAppType2003.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxOfficeAppType2003.Location = new System.Drawing.Point(332, 510);
            this.cbxOfficeAppType2003.Name = "cbxOfficeAppType2003";
            this.cbxOfficeAppType2003.Size = new System.Drawing.Size(54, 16);
            this.cbxOfficeAppType2003.TabIndex = 5;
            this.cbxOfficeAppType2003.Text = "OFFICE2003";
            this.cbxOfficeAppType2003.UseVisualStyleBackColor = true;
            // 
            // cbxActionSubMenuDynamic
            // 
            this.cbxActionSubMenuDynamic.AutoSize = true;
            this.cbxActionSubMenuDynamic.BindingText = "SUBMENUMENUDYNAMIC(getVisible)";
            this.cbxActionSubMenuDynamic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionSubMenuDynamic.Location = new System.Drawing.Point(328, 470);
            this.cbxActionSubMenuDynamic.Name = "cbxActionSubMenuDynamic";
            this.cbxActionSubMenuDynamic.Size = new System.Drawing.Size(126, 16);
            this.cbxActionSubMenuDynamic.TabIndex = 5;
            this.cbxActionSubMenuDynamic.Text = "SUBMENUMENUDYNAMIC(getVisible)";
            this.cbxActionSubMenuDynamic.UseVisualStyleBackColor = true;
            // 
            // cbxActionSubMenuLeftDynamic
            // 
            this.cbxActionSubMenuLeftDynamic.AutoSize = true;
            this.cbxActionSubMenuLeftDynamic.BindingText = "FASTLEFTDYNAMIC(getVisible)";
            this.cbxActionSubMenuLeftDynamic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionSubMenuLeftDynamic.Location = new System.Drawing.Point(334, 388);
            this.cbxActionSubMenuLeftDynamic.Name = "cbxActionSubMenuLeftDynamic";
            this.cbxActionSubMenuLeftDynamic.Size = new System.Drawing.Size(120, 16);
            this.cbxActionSubMenuLeftDynamic.TabIndex = 5;
            this.cbxActionSubMenuLeftDynamic.Text = "FASTLEFTDYNAMIC(getVisible)";
            this.cbxActionSubMenuLeftDynamic.UseVisualStyleBackColor = true;
            // 
            // cbxActionChartBase
            // 
            this.cbxActionChartBase.AutoSize = true;
            this.cbxActionChartBase.BindingText = "EXCELEN(getVisible)";
            this.cbxActionChartBase.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionChartBase.Location = new System.Drawing.Point(376, 440);
            this.cbxActionChartBase.Name = "cbxActionChartBase";
            this.cbxActionChartBase.Size = new System.Drawing.Size(78, 16);
            this.cbxActionChartBase.TabIndex = 5;
            this.cbxActionChartBase.Text = "EXCELEN(getVisible)";
            this.cbxActionChartBase.UseVisualStyleBackColor = true;
            // 
            // chkActionWpsStyle
            // 
            this.chkActionWpsStyle.AutoSize = true;
            this.chkActionWpsStyle.BindingText = "STYLEWPS(getVisible)";
            this.chkActionWpsStyle.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActionWpsStyle.Location = new System.Drawing.Point(358, 361);
            this.chkActionWpsStyle.Name = "chkActionWpsStyle";
            this.chkActionWpsStyle.Size = new System.Drawing.Size(96, 16);
            this.chkActionWpsStyle.TabIndex = 5;
            this.chkActionWpsStyle.Text = "STYLEWPS(getVisible)";
            this.chkActionWpsStyle.UseVisualStyleBackColor = true;
            // 
            // cbxActionMenuDynamic
            // 
            this.cbxActionMenuDynamic.AutoSize = true;
            this.cbxActionMenuDynamic.BindingText = "MENUDYNAMIC(getVisible)";
            this.cbxActionMenuDynamic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionMenuDynamic.Location = new System.Drawing.Point(340, 414);
            this.cbxActionMenuDynamic.Name = "cbxActionMenuDynamic";
            this.cbxActionMenuDynamic.Size = new System.Drawing.Size(114, 16);
            this.cbxActionMenuDynamic.TabIndex = 5;
            this.cbxActionMenuDynamic.Text = "MENUDYNAMIC(getVisible)";
            this.cbxActionMenuDynamic.UseVisualStyleBackColor = true;
            // 
            // cbxActionSubDynamic
            // 
            this.cbxActionSubDynamic.AutoSize = true;
            this.cbxActionSubDynamic.BindingText = "FASTMENUDYNAMIC(getVisible)";
            this.cbxActionSubDynamic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxActionSubDynamic.Location = new System.Drawing.Point(370, 334);
            this.cbxActionSubDynamic.Name = "cbxActionSubDynamic";
            this.cbxActionSubDynamic.Size = new System.Drawing.Size(84, 16);
            this.cbxActionSubDynamic.TabIndex = 5;
            this.cbxActionSubDynamic.Text = "FASTMENUDYNAMIC(getVisible)";
            this.cbxActionSubDynamic.UseVisualStyleBackColor = true;
            // 
            // cbxActionEnabled
            // 
            this.cbxActionEnabled.AutoSize = true;
            this.cbxActionEnabled.BindingText = "ENABLED(getVisible)";
            this.cbxActionEnabled.Location = new System.Drawing.Point(285, 576);
            this.cbxActionEnabled.Name = "cbxActionEnabled";
            this.cbxActionEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbxActionEnabled.TabIndex = 5;
            this.cbxActionEnabled.UseVisualStyleBackColor = true;
            // 
            // cbxActionON
            // 
            this.cbxActionON.AutoSize = true;
            this.cbxActionON.BindingText = "CTRLON(getVisible)";
            this.cbxActionON.Location = new System.Drawing.Point(285, 334);
            this.cbxActionON.Name = "cbxActionON";
            this.cbxActionON.Size = new System.Drawing.Size(15, 14);
            this.cbxActionON.TabIndex = 5;
            this.cbxActionON.UseVisualStyleBackColor = true;
            // 
            // cbxActionSelectionvisible
            // 
            this.cbxActionSelectionvisible.AutoSize = true;
            this.cbxActionSelectionvisible.BindingText = "SELECTION(getVisible)";
            this.cbxActionSelectionvisible.Location = new System.Drawing.Point(285, 225);
            this.cbxActionSelectionvisible.Name = "cbxActionSelectionvisible";
            this.cbxActionSelectionvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionSelectionvisible.TabIndex = 5;
            this.cbxActionSelectionvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionTablevisible
            // 
            this.cbxActionTablevisible.AutoSize = true;
            this.cbxActionTablevisible.BindingText = "TABLE(getVisible)";
            this.cbxActionTablevisible.Location = new System.Drawing.Point(597, 226);
            this.cbxActionTablevisible.Name = "cbxActionTablevisible";
            this.cbxActionTablevisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionTablevisible.TabIndex = 5;
            this.cbxActionTablevisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionKeyTipvisible
            // 
            this.cbxActionKeyTipvisible.AutoSize = true;
            this.cbxActionKeyTipvisible.BindingText = "KEYTIP(getVisible)";
            this.cbxActionKeyTipvisible.Location = new System.Drawing.Point(285, 523);
            this.cbxActionKeyTipvisible.Name = "cbxActionKeyTipvisible";
            this.cbxActionKeyTipvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionKeyTipvisible.TabIndex = 5;
            this.cbxActionKeyTipvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionTabvisible
            // 
            this.cbxActionTabvisible.AutoSize = true;
            this.cbxActionTabvisible.BindingText = "TABS(getVisible)";
            this.cbxActionTabvisible.Location = new System.Drawing.Point(285, 281);
            this.cbxActionTabvisible.Name = "cbxActionTabvisible";
            this.cbxActionTabvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionTabvisible.TabIndex = 5;
            this.cbxActionTabvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionChartvisible
            // 
            this.cbxActionChartvisible.AutoSize = true;
            this.cbxActionChartvisible.BindingText = "CHART(getVisible)";
            this.cbxActionChartvisible.Location = new System.Drawing.Point(285, 172);
            this.cbxActionChartvisible.Name = "cbxActionChartvisible";
            this.cbxActionChartvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionChartvisible.TabIndex = 5;
            this.cbxActionChartvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionVisible
            // 
            this.cbxActionVisible.AutoSize = true;
            this.cbxActionVisible.BindingText = "VISIBLE(getVisible)";
            this.cbxActionVisible.Location = new System.Drawing.Point(285, 549);
            this.cbxActionVisible.Name = "cbxActionVisible";
            this.cbxActionVisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionVisible.TabIndex = 5;
            this.cbxActionVisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionFenvisible
            // 
            this.cbxActionFenvisible.AutoSize = true;
            this.cbxActionFenvisible.BindingText = "TABSGROUP(getVisible)";
            this.cbxActionFenvisible.Location = new System.Drawing.Point(285, 307);
            this.cbxActionFenvisible.Name = "cbxActionFenvisible";
            this.cbxActionFenvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionFenvisible.TabIndex = 5;
            this.cbxActionFenvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionMenuvisible
            // 
            this.cbxActionMenuvisible.AutoSize = true;
            this.cbxActionMenuvisible.BindingText = "MENU(getVisible)";
            this.cbxActionMenuvisible.Location = new System.Drawing.Point(285, 198);
            this.cbxActionMenuvisible.Name = "cbxActionMenuvisible";
            this.cbxActionMenuvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionMenuvisible.TabIndex = 5;
            this.cbxActionMenuvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionWPSFontClass
            // 
            this.cbxActionWPSFontClass.AutoSize = true;
            this.cbxActionWPSFontClass.BindingText = "TABNAMEVE(getVisible)";
            this.cbxActionWPSFontClass.Location = new System.Drawing.Point(597, 199);
            this.cbxActionWPSFontClass.Name = "cbxActionWPSFontClass";
            this.cbxActionWPSFontClass.Size = new System.Drawing.Size(15, 14);
            this.cbxActionWPSFontClass.TabIndex = 5;
            this.cbxActionWPSFontClass.UseVisualStyleBackColor = true;
            // 
            // cbxActionBtnvisible
            // 
            this.cbxActionBtnvisible.AutoSize = true;
            this.cbxActionBtnvisible.BindingText = "BTNON(getVisible)";
            this.cbxActionBtnvisible.Location = new System.Drawing.Point(285, 496);
            this.cbxActionBtnvisible.Name = "cbxActionBtnvisible";
            this.cbxActionBtnvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionBtnvisible.TabIndex = 5;
            this.cbxActionBtnvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionAudiovisible
            // 
            this.cbxActionAudiovisible.AutoSize = true;
            this.cbxActionAudiovisible.BindingText = "AUDIO(getVisible)";
            this.cbxActionAudiovisible.Location = new System.Drawing.Point(285, 254);
            this.cbxActionAudiovisible.Name = "cbxActionAudiovisible";
            this.cbxActionAudiovisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionAudiovisible.TabIndex = 5;
            this.cbxActionAudiovisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionMenuXvisible
            // 
            this.cbxActionMenuXvisible.AutoSize = true;
            this.cbxActionMenuXvisible.BindingText = "MENUS(getVisible)";
            this.cbxActionMenuXvisible.Location = new System.Drawing.Point(285, 387);
            this.cbxActionMenuXvisible.Name = "cbxActionMenuXvisible";
            this.cbxActionMenuXvisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionMenuXvisible.TabIndex = 5;
            this.cbxActionMenuXvisible.UseVisualStyleBackColor = true;
            // 
            // cbxActionBeforevisible
            // 
            this.cbxActionBeforevisible.AutoSize = true;
            this.cbxActionBeforevisible.BindingText = "ONTAG(getVisible)";
            this.cbxActionBeforevisible.Location = new System.Drawing.Point(285, 145);
            this.cbxActionBeforevisible.Name = "cbxActionBeforevisible";
            this.cbxActionBeforevisible.Size = new System.Drawing.Size(15, 14);
            this.cbxActionBeforevisible.TabIndex = 5;
            this.cbxActionBeforevisible.UseVisualStyleBackColor = true;
            // 
            // cmbGetItemID
            // 
            this.cmbGetItemID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbGetItemID.BindingText = "getItemID";
            this.cmbGetItemID.FormattingEnabled = true;
            this.cmbGetItemID.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbGetItemID.Location = new System.Drawing.Point(129, 461);
            this.cmbGetItemID.Name = "cmbGetItemID";
            this.cmbGetItemID.Size = new System.Drawing.Size(150, 20);
            this.cmbGetItemID.TabIndex = 4;
            // 
            // cmbItemsFolderName
            // 
            this.cmbItemsFolderName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbItemsFolderName.BindingText = "getContent";
            this.cmbItemsFolderName.FormattingEnabled = true;
            this.cmbItemsFolderName.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbItemsFolderName.Location = new System.Drawing.Point(129, 435);
            this.cmbItemsFolderName.Name = "cmbItemsFolderName";
            this.cmbItemsFolderName.Size = new System.Drawing.Size(150, 20);
            this.cmbItemsFolderName.TabIndex = 4;
            // 
            // cmbRandomKeyTip
            // 
            this.cmbRandomKeyTip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbRandomKeyTip.BindingText = "快捷键 （随机）";
            this.cmbRandomKeyTip.FormattingEnabled = true;
            this.cmbRandomKeyTip.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbRandomKeyTip.Location = new System.Drawing.Point(129, 516);
            this.cmbRandomKeyTip.Name = "cmbRandomKeyTip";
            this.cmbRandomKeyTip.Size = new System.Drawing.Size(150, 20);
            this.cmbRandomKeyTip.TabIndex = 4;
            // 
            // cmbSuperTip
            // 
            this.cmbSuperTip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbSuperTip.BindingText = "SuperTip文本";
            this.cmbSuperTip.FormattingEnabled = true;
            this.cmbSuperTip.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbSuperTip.Location = new System.Drawing.Point(129, 490);
            this.cmbSuperTip.Name = "cmbSuperTip";
            this.cmbSuperTip.Size = new System.Drawing.Size(150, 20);
            this.cmbSuperTip.TabIndex = 4;
            // 
            // cmbIconID
            // 
            this.cmbIconID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbIconID.BindingText = "getImageIDControl";
            this.cmbIconID.FormattingEnabled = true;
            this.cmbIconID.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbIconID.Location = new System.Drawing.Point(441, 305);
            this.cmbIconID.Name = "cmbIconID";
            this.cmbIconID.Size = new System.Drawing.Size(150, 20);
            this.cmbIconID.TabIndex = 4;
            // 
            // cmbInEnable
            // 
            this.cmbInEnable.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInEnable.BindingText = "getEnabled";
            this.cmbInEnable.FormattingEnabled = true;
            this.cmbInEnable.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbInEnable.Location = new System.Drawing.Point(129, 572);
            this.cmbInEnable.Name = "cmbInEnable";
            this.cmbInEnable.Size = new System.Drawing.Size(150, 20);
            this.cmbInEnable.TabIndex = 4;
            // 
            // cmbDescription
            // 
            this.cmbDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbDescription.BindingText = "getDescription";
            this.cmbDescription.FormattingEnabled = true;
            this.cmbDescription.Items.AddRange(new object[] {
            "",
            ""});
            this.cmbDescription.Location = new System.Drawing.Point(129, 409);
            this.cmbDescription.Name = "cmbDescription";
            this.cmbDescription.Size = new System.Drawing.Size(150, 20);
            this.cmbDescription.TabIndex = 4;
            // 
            // cmbParms
            // 
            this.cmbParms.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbParms.FormattingEnabled = true;
            this.cmbParms.Location = new System.Drawing.Point(129, 58);
            this.cmbParms.Name = "cmbParms";
            this.cmbParms.Size = new System.Drawing.Size(149, 20);
            this.cmbParms.TabIndex = 4;
            // 
            // cmbMethods
            // 
            this.cmbMethods.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbMethods.FormattingEnabled = true;
            this.cmbMethods.Location = new System.Drawing.Point(441, 30);
            this.cmbMethods.Name = "cmbMethods";
            this.cmbMethods.Size = new System.Drawing.Size(149, 20);
            this.cmbMethods.TabIndex = 4;
            // 
            // cmbPrimarys
            // 
            this.cmbPrimarys.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPrimarys.FormattingEnabled = true;
            this.cmbPrimarys.Location = new System.Drawing.Point(441, 5);
            this.cmbPrimarys.Name = "cmbPrimarys";
            this.cmbPrimarys.Size = new System.Drawing.Size(149, 20);
            this.cmbPrimarys.TabIndex = 4;
            // 
            // cmbIds
            // 
            this.cmbIds.FormattingEnabled = true;
            this.cmbIds.Location = new System.Drawing.Point(130, 5);
            this.cmbIds.Name = "cmbIds";
            this.cmbIds.Size = new System.Drawing.Size(119, 20);
            this.cmbIds.TabIndex = 4;
            // 
            // cmbImage
            // 
            this.cmbImage.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbImage.BindingText = "getImage";
            this.cmbImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbImage.DropDownWidth = 200;
            this.cmbImage.FormattingEnabled = true;
            this.cmbImage.ItemHeight = 40;
            this.cmbImage.Location = new System.Drawing.Point(130, 331);
            this.cmbImage.Name = "cmbImage";
            this.cmbImage.Size = new System.Drawing.Size(150, 46);
            this.cmbImage.TabIndex = 4;
            // 
            // cmbKeyTip
            // 
            this.cmbKeyTip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbKeyTip.BindingText = "快捷键(KeyTip)";
            this.cmbKeyTip.FormattingEnabled = true;
            this.cmbKeyTip.Items.AddRange(new object[] {
            "",
            ""});
            this.cmbKeyTip.Location = new System.Drawing.Point(129, 383);
            this.cmbKeyTip.Name = "cmbKeyTip";
            this.cmbKeyTip.Size = new System.Drawing.Size(150, 20);
            this.cmbKeyTip.TabIndex = 4;
            // 
            // cmbButtonStyle
            // 
            this.cmbButtonStyle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbButtonStyle.BindingText = "getShowButtonStyle";
            this.cmbButtonStyle.FormattingEnabled = true;
            this.cmbButtonStyle.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbButtonStyle.Location = new System.Drawing.Point(441, 277);
            this.cmbButtonStyle.Name = "cmbButtonStyle";
            this.cmbButtonStyle.Size = new System.Drawing.Size(150, 20);
            this.cmbButtonStyle.TabIndex = 4;
            // 
            // cmbInVisible
            // 
            this.cmbInVisible.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInVisible.BindingText = "getVisible";
            this.cmbInVisible.FormattingEnabled = true;
            this.cmbInVisible.Items.AddRange(new object[] {
            "icon",
            "screentip"});
            this.cmbInVisible.Location = new System.Drawing.Point(129, 544);
            this.cmbInVisible.Name = "cmbInVisible";
            this.cmbInVisible.Size = new System.Drawing.Size(150, 20);
            this.cmbInVisible.TabIndex = 4;
            // 
            // btnRandIdControl
            // 
            this.btnRandIdControl.Location = new System.Drawing.Point(248, 3);
            this.btnRandIdControl.Name = "btnRandIdControl";
            this.btnRandIdControl.Size = new System.Drawing.Size(32, 23);
            this.btnRandIdControl.TabIndex = 3;
            this.btnRandIdControl.Text = "随机";
            this.btnRandIdControl.UseVisualStyleBackColor = true;
            // 
            // btnShowToolbarItem
            // 
            this.btnShowToolbarItem.Location = new System.Drawing.Point(610, 4);
            this.btnShowToolbarItem.Name = "btnShowToolbarItem";
            this.btnShowToolbarItem.Size = new System.Drawing.Size(45, 23);
            this.btnShowToolbarItem.TabIndex = 3;
            this.btnShowToolbarItem.Text = "生效";
            this.btnShowToolbarItem.UseVisualStyleBackColor = true;
            // 
            // tbx3
            // 
            this.tbx3.BindingText = "getViewTag";
            this.tbx3.Location = new System.Drawing.Point(441, 250);
            this.tbx3.Name = "tbx3";
            this.tbx3.Size = new System.Drawing.Size(150, 21);
            this.tbx3.TabIndex = 2;
            // 
            // tbxTag
            // 
            this.tbxTag.Location = new System.Drawing.Point(441, 58);
            this.tbxTag.Name = "tbxTag";
            this.tbxTag.Size = new System.Drawing.Size(150, 21);
            this.tbxTag.TabIndex = 2;
            // 
            // tbxInsertBeforeMsoId
            // 
            this.tbxInsertBeforeMsoId.Location = new System.Drawing.Point(442, 85);
            this.tbxInsertBeforeMsoId.Name = "tbxInsertBeforeMsoId";
            this.tbxInsertBeforeMsoId.Size = new System.Drawing.Size(150, 21);
            this.tbxInsertBeforeMsoId.TabIndex = 2;
            // 
            // tbx6
            // 
            this.tbx6.BindingText = "样式";
            this.tbx6.Location = new System.Drawing.Point(129, 303);
            this.tbx6.Name = "tbx6";
            this.tbx6.Size = new System.Drawing.Size(150, 21);
            this.tbx6.TabIndex = 2;
            // 
            // tbxxFirstletter
            // 
            this.tbxxFirstletter.BindingText = "getSizeproperty";
            this.tbxxFirstletter.Location = new System.Drawing.Point(441, 169);
            this.tbxxFirstletter.Name = "tbxxFirstletter";
            this.tbxxFirstletter.Size = new System.Drawing.Size(150, 21);
            this.tbxxFirstletter.TabIndex = 2;
            // 
            // tbx2
            // 
            this.tbx2.BindingText = "getViewText";
            this.tbx2.Location = new System.Drawing.Point(129, 222);
            this.tbx2.Name = "tbx2";
            this.tbx2.Size = new System.Drawing.Size(150, 21);
            this.tbx2.TabIndex = 2;
            // 
            // tbxInsertAfterMsoId
            // 
            this.tbxInsertAfterMsoId.Location = new System.Drawing.Point(129, 85);
            this.tbxInsertAfterMsoId.Name = "tbxInsertAfterMsoId";
            this.tbxInsertAfterMsoId.Size = new System.Drawing.Size(150, 21);
            this.tbxInsertAfterMsoId.TabIndex = 2;
            // 
            // tbxxProcedure
            // 
            this.tbxxProcedure.BindingText = "getShowLabel";
            this.tbxxProcedure.Location = new System.Drawing.Point(441, 223);
            this.tbxxProcedure.Name = "tbxxProcedure";
            this.tbxxProcedure.Size = new System.Drawing.Size(150, 21);
            this.tbxxProcedure.TabIndex = 2;
            // 
            // tbxxOtherletters
            // 
            this.tbxxOtherletters.BindingText = "超链接的地址(link)";
            this.tbxxOtherletters.Location = new System.Drawing.Point(129, 195);
            this.tbxxOtherletters.Name = "tbxxOtherletters";
            this.tbxxOtherletters.Size = new System.Drawing.Size(150, 21);
            this.tbxxOtherletters.TabIndex = 2;
            // 
            // tbx4
            // 
            this.tbx4.BindingText = "MSO主题(label)";
            this.tbx4.Location = new System.Drawing.Point(129, 276);
            this.tbx4.Name = "tbx4";
            this.tbx4.Size = new System.Drawing.Size(150, 21);
            this.tbx4.TabIndex = 2;
            // 
            // tbx1
            // 
            this.tbx1.BindingText = "图标状态（大小）";
            this.tbx1.Location = new System.Drawing.Point(441, 196);
            this.tbx1.Name = "tbx1";
            this.tbx1.Size = new System.Drawing.Size(150, 21);
            this.tbx1.TabIndex = 2;
            // 
            // tbxShortcut
            // 
            this.tbxShortcut.BindingText = "getAdditionalXSL";
            this.tbxShortcut.Location = new System.Drawing.Point(129, 168);
            this.tbxShortcut.Name = "tbxShortcut";
            this.tbxShortcut.Size = new System.Drawing.Size(150, 21);
            this.tbxShortcut.TabIndex = 2;
            // 
            // tbx5
            // 
            this.tbx5.BindingText = "ScreenTip文本";
            this.tbx5.Location = new System.Drawing.Point(129, 249);
            this.tbx5.Name = "tbx5";
            this.tbx5.Size = new System.Drawing.Size(150, 21);
            this.tbx5.TabIndex = 2;
            // 
            // tbx7
            // 
            this.tbx7.BindingText = "getFLabelWidth";
            this.tbx7.Location = new System.Drawing.Point(441, 142);
            this.tbx7.Name = "tbx7";
            this.tbx7.Size = new System.Drawing.Size(150, 21);
            this.tbx7.TabIndex = 2;
            // 
            // tbx8
            // 
            this.tbx8.BindingText = "超链接类型(RETURNG)";
            this.tbx8.Location = new System.Drawing.Point(129, 141);
            this.tbx8.Name = "tbx8";
            this.tbx8.Size = new System.Drawing.Size(150, 21);
            this.tbx8.TabIndex = 2;
            // 
            // lblMethods
            // 
            this.lblMethods.Location = new System.Drawing.Point(314, 30);
            this.lblMethods.Name = "lblMethods";
            this.lblMethods.Size = new System.Drawing.Size(120, 21);
            this.lblMethods.TabIndex = 1;
            this.lblMethods.Text = "描述措辞(get)";
            this.lblMethods.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 303);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 21);
            this.label16.TabIndex = 1;
            this.label16.Text = "样式";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTag
            // 
            this.lblTag.Location = new System.Drawing.Point(315, 58);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(120, 21);
            this.lblTag.TabIndex = 1;
            this.lblTag.Text = "标签(tag)";
            this.lblTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(3, 409);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 21);
            this.label17.TabIndex = 1;
            this.label17.Text = "getDescription";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(315, 276);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 21);
            this.label22.TabIndex = 1;
            this.label22.Text = "getShowButtonStyle";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(3, 461);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 21);
            this.label19.TabIndex = 1;
            this.label19.Text = "getItemID";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 435);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(120, 21);
            this.label18.TabIndex = 1;
            this.label18.Text = "getContent";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(315, 304);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(120, 21);
            this.label23.TabIndex = 1;
            this.label23.Text = "getImageIDControl";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnXMLExport
            // 
            this.btnXMLExport.Location = new System.Drawing.Point(322, 3);
            this.btnXMLExport.Name = "btnXMLExport";
            this.btnXMLExport.Size = new System.Drawing.Size(75, 23);
            this.btnXMLExport.TabIndex = 2;
            this.btnXMLExport.Text = "导出XML";
            this.btnXMLExport.UseVisualStyleBackColor = true;
            // 
            // btnSwapDown
            // 
            this.btnSwapDown.Location = new System.Drawing.Point(84, 3);
            this.btnSwapDown.Name = "btnSwapDown";
            this.btnSwapDown.Size = new System.Drawing.Size(75, 23);
            this.btnSwapDown.TabIndex = 2;
            this.btnSwapDown.Text = "下沉";
            this.btnSwapDown.UseVisualStyleBackColor = true;
            // 
            // CtrlRibbonTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbLayer3);
            this.Controls.Add(this.btnXMLExport);
            this.Controls.Add(this.btnSwapDown);
            this.Controls.Add(this.btnSwapUp);
            this.Controls.Add(this.trvRibbon);
            this.Name = "CtrlRibbonTree";
            this.Size = new System.Drawing.Size(1064, 647);
            this.noeRibbonTreeContextMenuStrip.ResumeLayout(false);
            this.gpbLayer3.ResumeLayout(false);
            this.gpbLayer3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView trvRibbon;
        private System.Windows.Forms.ContextMenuStrip noeRibbonTreeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miNewTab;
        private System.Windows.Forms.ToolStripMenuItem miNewGroup;
        private System.Windows.Forms.ToolStripMenuItem miNewContextMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miNewSplitButton;
        private System.Windows.Forms.ToolStripMenuItem miNewButton;
        private System.Windows.Forms.ToolStripMenuItem miNewMenu;
        private System.Windows.Forms.ToolStripMenuItem miNewCheckBox;
        private System.Windows.Forms.ToolStripMenuItem miNewGallery;
        private System.Windows.Forms.ToolStripMenuItem miNewToggleButton;
        private System.Windows.Forms.ToolStripMenuItem miNewCtrl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miNewSeparator;
        private System.Windows.Forms.ToolStripMenuItem miNewMenuSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miRemove;
        private System.Windows.Forms.ToolStripMenuItem miClone;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lblParms;
        private System.Windows.Forms.Label lblInsertAfterMso;
        private System.Windows.Forms.Label lblInsertBeforeMso;
        private System.Windows.Forms.Label lblMethods;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnSwapUp;
        private System.Windows.Forms.Button btnSwapDown;
        private System.Windows.Forms.Panel gpbLayer3;
        private CtrlRibbonTextBox tbxTag;
        private CtrlRibbonTextBox tbxxProcedure;
        private CtrlRibbonTextBox tbxxFirstletter;
        private CtrlRibbonTextBox tbxxOtherletters;
        private CtrlRibbonTextBox tbxShortcut;
        private CtrlRibbonTextBox tbx5;
        private CtrlRibbonTextBox tbxInsertAfterMsoId;
        private CtrlRibbonTextBox tbxInsertBeforeMsoId;
        private CtrlRibbonTextBox tbx2;
        private CtrlRibbonTextBox tbx3;
        private CtrlRibbonTextBox tbx4;
        private CtrlRibbonTextBox tbx6;
        private CtrlRibbonTextBox tbx7;
        private CtrlRibbonTextBox tbx1;
        private CtrlRibbonTextBox tbx8;
        private System.Windows.Forms.Button btnXMLExport;
        private System.Windows.Forms.Button btnShowToolbarItem;
        private System.Windows.Forms.Button btnRandIdControl;
        private CtrlRibbonComboBox cmbIds;
        private CtrlRibbonComboBox cmbPrimarys;
        private CtrlRibbonComboBox cmbMethods;
        private CtrlRibbonComboBox cmbParms;
        private CtrlRibbonComboBox cmbImage;
        private CtrlRibbonComboBox cmbButtonStyle;
        private CtrlRibbonComboBox cmbIconID;
        private CtrlRibbonComboBox cmbDescription;
        private CtrlRibbonComboBox cmbKeyTip;
        private CtrlRibbonComboBox cmbSuperTip;
        private CtrlRibbonComboBox cmbRandomKeyTip;
        private CtrlRibbonComboBox cmbInEnable;
        private CtrlRibbonComboBox cmbInVisible;
        private CtrlRibbonComboBox cmbGetItemID;
        private CtrlRibbonComboBox cmbItemsFolderName;
        private CtrRibbonCheckBox cbxOfficeAppType2003;
        private CtrRibbonCheckBox cbxOfficeAppType2007;
        private CtrRibbonCheckBox cbxOfficeAppType2010;
        private CtrRibbonCheckBox cbxOfficeAppType2013;
        private CtrRibbonCheckBox cbxOfficeAppType2016;
        private CtrRibbonCheckBox cbxOfficeAppType365;
        private CtrRibbonCheckBox cbxActionNeedOffice;
        private CtrRibbonCheckBox chkFollowuiSuperTipvisible;
        private CtrRibbonCheckBox cbxActionGroupVisible;
        private CtrRibbonCheckBox cbxActionGroupBeforeVisible;
        private CtrRibbonCheckBox cbxActionBoxVisible;
        private CtrRibbonCheckBox cbxActionON;
        private CtrRibbonCheckBox cbxActionSubMenuDynamic;
        private CtrRibbonCheckBox cbxActionSubMenuLeftDynamic;
        private CtrRibbonCheckBox cbxActionChartBase;
        private CtrRibbonCheckBox cbxActionSubDynamic;
        private CtrRibbonCheckBox cbxActionMenuDynamic;
        private CtrRibbonCheckBox chkActionWpsStyle;
        private CtrRibbonCheckBox cbxOrdinaryUser;
        private CtrRibbonCheckBox cbxDesignerUser;
        private CtrRibbonCheckBox cbxVipUser;
        private CtrRibbonCheckBox cbxDeveloperUser;
        private CtrRibbonCheckBox cbxWPSAppType2013;
        private CtrRibbonCheckBox cbxWPSAppType2019;
        private CtrRibbonCheckBox cbxWPSAppType2016;
        private CtrRibbonCheckBox chkIsAction;
        private CtrRibbonCheckBox cbxActionFenvisible;
        private CtrRibbonCheckBox cbxActionTabvisible;
        private CtrRibbonCheckBox cbxActionBtnvisible;
        private CtrRibbonCheckBox cbxActionMenuXvisible;
        private CtrRibbonCheckBox cbxActionWPSFontClass;
        private CtrRibbonCheckBox cbxActionBeforevisible;
        private CtrRibbonCheckBox cbxActionMenuvisible;
        private CtrRibbonCheckBox cbxActionChartvisible;
        private CtrRibbonCheckBox cbxActionSelectionvisible;
        private CtrRibbonCheckBox cbxActionTablevisible;
        private CtrRibbonCheckBox cbxActionAudiovisible;
        private CtrRibbonCheckBox cbxActionKeyTipvisible;
        private CtrRibbonCheckBox cbxActionVisible;
        private CtrRibbonCheckBox cbxActionEnabled;
    }
}
