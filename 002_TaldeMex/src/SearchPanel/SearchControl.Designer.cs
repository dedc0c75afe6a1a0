namespace SearchPanel
{
    using System;
    using System.Runtime.CompilerServices;

    internal class SearchControl : Shared.Ui.BaseControl
    {
        private System.ComponentModel.IContainer components = null;
        private SyvoMex.PocketSearchBox _textBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchControl()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            // 此调用是必需的
            InitializeComponent();

            _textBox.Inputfont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            _textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Width = global::Layout.GeometryHelper.ScaleIntToDpi(158);
            this.Height = global::Layout.GeometryHelper.ScaleIntToDpi(25);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _textBox_SearchFinished(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record("btnSearch_Click", "search", "search", "search");
            if (_textBox.Text == "")
            {
                Dialogs3.MessageDisplay.Show2("请先输入搜索关键字", null, "提示", Dialogs3.MessageDisplay.MessageButtons.Ok, false,false, "确定", "", -1, false, "确定", false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }

            App.Animation.Shared.AnimationStore.CurrentAnimation.Activate(WindowKind.ActivationTarget.Presentation, App.Animation.Shared.AnimationStore.CurrentAnimation.Application.ActivePresentation);
            Type paneControlType = typeof(PanelModules.LibraryPane);
            var activePane = App.Animation.Shared.AnimationStore.CurrentAnimation.GetActivePane(paneControlType);
            if (activePane != null)
            {
                activePane.Visible = true;
                var searchControl = activePane.Control as WebPanelModules.ILibraryContainer;
                if(searchControl != null)
                {
                    searchControl.ShowLibrary("全部", _textBox.Text);
                }
            }
        }



        #region Windows 窗体设计器生成的代码

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            _textBox = new SyvoMex.PocketSearchBox();
            this.SuspendLayout();
           
            // 
            // _textBox
            // 
            _textBox.BackColor = System.Drawing.Color.FromArgb(247,247,247);
            _textBox.BorderColor = System.Drawing.Color.White;
            _textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBox.EmptyText = "搜索";
            _textBox.EmptyTextColor = System.Drawing.Color.FromArgb(177,177,177);
            _textBox.Inputfont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            _textBox.IsRound = false;
            _textBox.Location = new System.Drawing.Point(0, 0);
            _textBox.Margin = new System.Windows.Forms.Padding(0);
            _textBox.Name = "_textBox";
            _textBox.Size = new System.Drawing.Size(158, 25);
            _textBox.TabIndex = 99;
            _textBox.TextBoxBkColor = System.Drawing.Color.White;
            _textBox.SearchFinished += new System.EventHandler(this._textBox_SearchFinished);
            // 
            // PocketControlLibrarySearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_textBox);
            this.Name = "PocketControlLibrarySearch";
            this.Size = new System.Drawing.Size(158, 25);
            this.ResumeLayout(false);
        }

      
        #endregion

        #endregion
    }
}
