/*
 * Shows a modal choice for a name held in m_ParamName and applies the choice to an animation
 * store. The constructor fills a combo box with the store's groups, leaving out the group whose
 * Key equals that name. When OK is clicked, one of three radio options decides what to remove or
 * rename in the store. The outcome goes back to the caller through DialogResult (Yes, OK or
 * Ignore) and the public BackInfo record.
 */
using System;
using System.Windows.Forms;
using SyvoMex.QuickControl;
using SyvoMex;
using App.Common;
using App.Controls;
using App.Layout;
using App.Animation.Shared;
using Office.ShapeXml.Base;
using RecordModels;
using AnimationModels;
using Controls;
using LibraryUi;

namespace LibraryDialogs2
{
    /// <summary>
    /// 选择现有动画组类
    /// </summary>
    internal class LibraryPickerDialog : TitleBarForm
    {
        #region Field
        /// <summary>
        /// 参数名(必要时可使用)
        /// </summary>
        private string m_ParamName;
        /// <summary>
        /// 动画管理库
        /// </summary>
        private AnimationStoreBase m_AnimMgr;
        /// <summary>
        /// 库类型
        /// </summary>
        private LibType m_LibType = LibType.Lib_ShapeLib;
        /// <summary>
        /// 返回动画组实例
        /// </summary>
        public RecordItem BackInfo;

        #region 控件集合
        /// <summary>
        /// Holds components that Dispose(bool) releases, and stays null unless something assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RoundedButton qbtn_OK;
        private AnimRadioButton rbtnFromCurrPage;
        private AnimRadioButton rbtnFromLib;
        private AnimRadioButton rbtnIgnore;
        private FlatComboBox qcbox_GroupName;
        private DesignPanel qlbl_IDInfo;
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LibraryPickerDialog(string name, LibType libType = LibType.Lib_ShapeLib)
        {
            this.m_ParamName = "";
            this.m_LibType = LibType.Lib_ShapeLib;

            // Created before any other step, so callers can read BackInfo even when the user
            // closes the dialog without a valid choice.
            this.BackInfo = new RecordItem();

            this.InitializeComponent();

            this.m_LibType = libType;

            this.m_ParamName = name;

            // The store is looked up only when the library type differs from the enum's default
            // value.
            if (this.m_LibType != default(LibType))
            {
                this.m_AnimMgr = LibraryPanel.GetLibManager(this.m_LibType);
            }

            // Must come after the name and the store are assigned, because LoadData filters on
            // m_ParamName and reads groups from m_AnimMgr.
            this.LoadData();
        }
        #endregion


        /// <summary>
        /// 加载数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadData()
        {
            int num = this.m_AnimMgr.GetGroupCount();
            for (int i = 0; i < num; i++)
            {
                RecordItem animationGroup = this.m_AnimMgr.GetGroupAt(i);
                // A group is listed when the name is null or empty, or when its Key differs from
                // the name; for example, with name "A" and keys "A" and "B", only "B" is listed.
                if (this.m_ParamName == null || !(this.m_ParamName != "") || !(animationGroup.Key == this.m_ParamName))
                {
                    this.qcbox_GroupName.Items.Add(new ValueItem(animationGroup, animationGroup.Value, null));
                }
            }
            if (this.qcbox_GroupName.Items.Count > 0)
            {
                this.qcbox_GroupName.DisplayMember = "m_strText";
                this.qcbox_GroupName.ValueMember = "m_objValue";
            }
            // Tests the list count, so an empty list after filtering gets no selection.
            if (this.qcbox_GroupName.Items.Count > 0)
            {
                this.qcbox_GroupName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets DialogResult to No first, so the first option with no selected group returns early
        /// and leaves the dialog open with No.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClickOk(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            if (this.rbtnFromCurrPage.Checked)
            {
                ValueItem cComboBoxItem = this.qcbox_GroupName.SelectedItem as ValueItem;
                if (cComboBoxItem == null)
                {
                    return;
                }
                RecordItem animationGroup = (RecordItem)cComboBoxItem.ObjValue;
                this.BackInfo.Key = animationGroup.Key;
                // The removed group's return value goes into Note before the shape is renamed from
                // m_ParamName to the selected group's Key.
                this.BackInfo.Note = this.m_AnimMgr.RemoveGroup(this.m_ParamName);
                this.m_AnimMgr.RenameShape(this.m_ParamName, animationGroup.Key);
                this.DialogResult = DialogResult.Yes;
            }
            else if (this.rbtnFromLib.Checked)
            {
                // Keeps the original name as the key and removes only the shapes with that name;
                // the group itself is not removed.
                this.BackInfo.Key = this.m_ParamName;
                this.m_AnimMgr.RemoveShapesByName(this.m_ParamName);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The ignore path removes both the group and its shapes, keeping the group
                // removal's result in Note.
                this.BackInfo.Note = this.m_AnimMgr.RemoveGroup(this.m_ParamName);
                this.m_AnimMgr.RemoveShapesByName(this.m_ParamName);
                this.DialogResult = DialogResult.Ignore;
            }
            // Runs only after a result is set, so the caller reads BackInfo and DialogResult
            // rather than the disposed controls.
            base.Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        /// <summary>
        /// Marks every key press in the combo box as handled, so typing does not change the choice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClickKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Wired to all three radio buttons; the combo box is enabled only while the first option
        /// is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnChangeRadioChanged(object sender, EventArgs e)
        {
            this.qcbox_GroupName.Enabled = this.rbtnFromCurrPage.Checked;
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 表单控件初始化
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.rbtnFromCurrPage = new AnimRadioButton();
            this.rbtnIgnore = new AnimRadioButton();
            this.rbtnFromLib = new AnimRadioButton();
            this.qcbox_GroupName = new FlatComboBox();
            this.qbtn_OK = new RoundedButton();
            this.qlbl_IDInfo = new DesignPanel();
            this.qlbl_IDInfo.SuspendLayout();
            base.SuspendLayout();
            this.rbtnFromCurrPage.AutoSize = true;
            this.rbtnFromCurrPage.BackColor = System.Drawing.Color.Transparent;
            this.rbtnFromCurrPage.Checked = true;
            this.rbtnFromCurrPage.Font = new System.Drawing.Font("宋体", 9f);
            this.rbtnFromCurrPage.ForeColor = System.Drawing.Color.Black;
            this.rbtnFromCurrPage.Location = new System.Drawing.Point(3, 3);
            this.rbtnFromCurrPage.Name = "rbtnFromCurrPage";
            this.rbtnFromCurrPage.Size = new System.Drawing.Size(206, 21);
            this.rbtnFromCurrPage.TabIndex = 4;
            this.rbtnFromCurrPage.TabStop = true;
            this.rbtnFromCurrPage.Text = "选择当前文件中的动画组";
            this.rbtnFromCurrPage.UseVisualStyleBackColor = true;
            this.rbtnFromCurrPage.CheckedChanged += new EventHandler(this.OnChangeRadioChanged);
            this.rbtnIgnore.AutoSize = true;
            this.rbtnIgnore.BackColor = System.Drawing.Color.Transparent;
            this.rbtnIgnore.Font = new System.Drawing.Font("宋体", 9f);
            this.rbtnIgnore.ForeColor = System.Drawing.Color.Black;
            this.rbtnIgnore.Location = new System.Drawing.Point(3, 47);
            this.rbtnIgnore.Name = "rbtnIgnore";
            this.rbtnIgnore.Size = new System.Drawing.Size(170, 21);
            this.rbtnIgnore.TabIndex = 4;
            this.rbtnIgnore.Text = "忽略，不重用此动画组";
            this.rbtnIgnore.UseVisualStyleBackColor = true;
            this.rbtnIgnore.CheckedChanged += new EventHandler(this.OnChangeRadioChanged);
            this.rbtnFromLib.AutoSize = true;
            this.rbtnFromLib.BackColor = System.Drawing.Color.Transparent;
            this.rbtnFromLib.Font = new System.Drawing.Font("宋体", 9f);
            this.rbtnFromLib.ForeColor = System.Drawing.Color.Black;
            this.rbtnFromLib.Location = new System.Drawing.Point(4, 25);
            this.rbtnFromLib.Name = "rbtnFromLib";
            this.rbtnFromLib.Size = new System.Drawing.Size(98, 21);
            this.rbtnFromLib.TabIndex = 4;
            this.rbtnFromLib.Text = "保持原样式";
            this.rbtnFromLib.UseVisualStyleBackColor = true;
            this.rbtnFromLib.CheckedChanged += new EventHandler(this.OnChangeRadioChanged);
            this.qcbox_GroupName.BackColor = System.Drawing.Color.White;
            this.qcbox_GroupName.HoverBorderColor = System.Drawing.Color.Red;
            this.qcbox_GroupName.BorderColor = System.Drawing.Color.LightGray;
            this.qcbox_GroupName.DrawMode = DrawMode.OwnerDrawVariable;
            this.qcbox_GroupName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.qcbox_GroupName.FlatStyle = FlatStyle.Flat;
            this.qcbox_GroupName.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.qcbox_GroupName.ForeColor = System.Drawing.Color.Black;
            this.qcbox_GroupName.FormattingEnabled = true;
            this.qcbox_GroupName.SetArrowColor(System.Drawing.Color.Black);
            this.qcbox_GroupName.SetItemHeight(15);
            this.qcbox_GroupName.Location = new System.Drawing.Point(202, 4);
            this.qcbox_GroupName.MaxDropDownItems = 100;
            this.qcbox_GroupName.Name = "qcbox_GroupName";
            this.qcbox_GroupName.Size = new System.Drawing.Size(137, 21);
            this.qcbox_GroupName.TabIndex = 0;
            this.qcbox_GroupName.KeyPress += new KeyPressEventHandler(this.OnClickKeyPress);
            this.qbtn_OK.FillColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.qbtn_OK.ForeColor = System.Drawing.Color.White;
            this.qbtn_OK.Location = new System.Drawing.Point(267, 116);
            this.qbtn_OK.Name = "qbtn_OK";
            this.qbtn_OK.Size = new System.Drawing.Size(79, 28);
            this.qbtn_OK.TabIndex = 4;
            this.qbtn_OK.Text = "确定";
            this.qbtn_OK.TextColor = System.Drawing.Color.White;
            this.qbtn_OK.Click += new EventHandler(this.OnClickOk);
            this.qlbl_IDInfo.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.qlbl_IDInfo.ShowBorder = true;
            this.qlbl_IDInfo.BorderWidth = 2;
            this.qlbl_IDInfo.Controls.Add(this.qcbox_GroupName);
            this.qlbl_IDInfo.Controls.Add(this.rbtnFromCurrPage);
            this.qlbl_IDInfo.Controls.Add(this.rbtnIgnore);
            this.qlbl_IDInfo.Controls.Add(this.rbtnFromLib);
            this.qlbl_IDInfo.Location = new System.Drawing.Point(4, 38);
            this.qlbl_IDInfo.Name = "qlbl_IDInfo";
            this.qlbl_IDInfo.Size = new System.Drawing.Size(342, 75);
            this.qlbl_IDInfo.TabIndex = 28;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.TitleFont = new System.Drawing.Font(this.TitleFont.FontFamily, 12f);
            base.ClientSize = new System.Drawing.Size(351, 146);
            base.Controls.Add(this.qlbl_IDInfo);
            base.Controls.Add(this.qbtn_OK);
            base.Location = new System.Drawing.Point(0, 0);
            base.Name = "FrmXZinhongye";
            base.Padding = new Padding(0);
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "存在重复的动画组名";
            base.Controls.SetChildIndex(this.qbtn_OK, 0);
            base.Controls.SetChildIndex(this.qlbl_IDInfo, 0);
            this.qlbl_IDInfo.ResumeLayout(false);
            this.qlbl_IDInfo.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
