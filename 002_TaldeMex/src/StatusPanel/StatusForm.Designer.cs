namespace StatusPanel
{
    internal class StatusForm : App.Common.TitleBarForm
    {
        private ButtonControls2.StatefulButton btnRun;
        
        private System.Windows.Forms.TableLayoutPanel buttonLayout;
        
        private System.Windows.Forms.TableLayoutPanel headerLayout;
        
        private System.Windows.Forms.Label lblTemplate;
        
        private System.Windows.Forms.Label lblSubtitle;
        
        private System.Windows.Forms.TableLayoutPanel avatarLayout;
        
        private System.Windows.Forms.TableLayoutPanel mainLayout;
        
        private System.Windows.Forms.TableLayoutPanel featureLayout;
        
        private System.Windows.Forms.Label lblFeature1;
        
        private System.Windows.Forms.Label lblFeature2;
        
        private System.Windows.Forms.Label lblFeature3;
        
        private System.Windows.Forms.Label lblFeature4;
        
        private System.Windows.Forms.Label lblFeature5;
        
        private System.Windows.Forms.Label lblFeature6;
        private int actionMode;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public StatusForm()
        {
            InitializeComponent();
            if (
                PowerPointTools2.PowerPointHelpers.GetInstance().GetState() == 
                PowerPointTools2.PowerPointHelpers.RefreshLevel.None)
            {
                actionMode = 0;
                Text = Resources3.StringTable.GetString2(236084);
                mainLayout.BackgroundImage = 
                        
                        
                        App.Images.ImageResources2.GetImage54();
                headerLayout.Visible = false;
                btnRun.HoverImage = 
                        
                        App.Images.ImageResources2.GetImage142();
                btnRun.NormalImage = 
                        
                        App.Images.ImageResources2.GetImage15();
                btnRun.PressedImage = 
                        
                        App.Images.ImageResources2.GetImage162();
                HelpToolTip.SetToolTip(
                        
                            
                        btnRun, Resources3.StringTable.GetString2(236108));
                return;
            }
            
            if (
                PowerPointTools2.PowerPointHelpers.GetInstance().GetState() == 
                PowerPointTools2.PowerPointHelpers.RefreshLevel.Basic)
            {
                actionMode = 1;
                Text = Resources3.StringTable.GetString2(236144);
                mainLayout.BackgroundImage = 
                        
                        
                        App.Images.ImageResources2.GetImage54();
                headerLayout.Visible = false;
                btnRun.HoverImage = 
                        
                        App.Images.ImageResources2.GetImage26();
                btnRun.NormalImage = 
                        
                        App.Images.ImageResources2.GetImage26();
                btnRun.PressedImage = 
                        
                        App.Images.ImageResources2.GetImage27();
                HelpToolTip.SetToolTip(
                        
                            
                        btnRun, Resources3.StringTable.GetString2(236162));
                return;
            }
            
            if (
                PowerPointTools2.PowerPointHelpers.GetInstance().GetState() == 
                PowerPointTools2.PowerPointHelpers.RefreshLevel.Standard || 
                PowerPointTools2.PowerPointHelpers.GetInstance().GetState() == 
                PowerPointTools2.PowerPointHelpers.RefreshLevel.Enhanced || 
                PowerPointTools2.PowerPointHelpers.GetInstance().GetState() == 
                PowerPointTools2.PowerPointHelpers.RefreshLevel.Full)
            {
                actionMode = 2;
                Text = Resources3.StringTable.GetString2(236196);
                System.Drawing.Bitmap a = new System.Drawing.Bitmap(
                        
                            
                        App.Images.ImageResources2.GetImage552().Width, 
                        
                            
                        App.Images.ImageResources2.GetImage552().Height);
                System.Drawing.Graphics b = System.Drawing.Graphics.FromImage(
                        
                            
                            
                        a);
                        
                        
                b.SmoothingMode = 
                        
                        
                        System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                b.CompositingQuality = 
                        
                        
                        System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                string c = 
                        
                        
                                System.Environment.GetFolderPath(
                        
                            
                        System.Environment.SpecialFolder.CommonApplicationData) + Resources3.StringTable.GetString2(121868) + 
                                
                                
                        PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint() + Resources3.StringTable.GetString2(113502);
                System.Drawing.Bitmap d = System.IO.File
                        
                            
                        .Exists(c) ? 
                        
                        
                        new System.Drawing.Bitmap(c) : 
                        
                        
                        App.Images.ImageResources2.LoadBitmap28();
                b.DrawImage(
                        
                            
                        d, new System.Drawing.Rectangle(234, 28, 64, 64), new System.Drawing.Rectangle(0, 
                        
                            
                        0, d.Width, d.Height), System.Drawing.GraphicsUnit.Pixel);
                System.Drawing.Bitmap e = new System.Drawing.Bitmap(
                        
                            
                        App.Images.ImageResources2.GetImage552());
                e.MakeTransparent(
                        
                            
                        System.Drawing.Color.Transparent);
                b.DrawImage(
                        
                            
                        e, new System.Drawing.Rectangle(0, 0, a.Width, a.Height), new System.Drawing.Rectangle(0, 0, 
                        
                            
                        a.Width, a.Height), System.Drawing.GraphicsUnit.Pixel);
                b.DrawEllipse(new System.Drawing.Pen(
                        
                            
                        System.Drawing.Color.FromArgb(255, 232, 120), 2f), new System.Drawing.Rectangle(236, 
                        
                            
                        30, 60, 60));
                lblTemplate.Text = 
                        
                            
                        PowerPointTools2.PowerPointHelpers.GetInstance().GetTemplateId();
                mainLayout.BackgroundImage =  a;
                b.Dispose();
                headerLayout.Visible =  true;
                btnRun.HoverImage = 
                        
                        App.Images.ImageResources2.GetImage49();
                btnRun.NormalImage = 
                        
                        App.Images.ImageResources2.GetImage50();
                btnRun.PressedImage = 
                        
                        App.Images.ImageResources2.GetImage512();
                HelpToolTip.SetToolTip(
                        
                            
                        btnRun, Resources3.StringTable.GetString2(236214));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(StatusForm));
            btnRun = new ButtonControls2.StatefulButton();
            mainLayout = new System.Windows.Forms.TableLayoutPanel();
            buttonLayout = new System.Windows.Forms.TableLayoutPanel();
            headerLayout = new System.Windows.Forms.TableLayoutPanel();
            lblTemplate = new System.Windows.Forms.Label();
            lblSubtitle = new System.Windows.Forms.Label();
            avatarLayout = new System.Windows.Forms.TableLayoutPanel();
            featureLayout = new System.Windows.Forms.TableLayoutPanel();
            lblFeature1 = new System.Windows.Forms.Label();
            lblFeature2 = new System.Windows.Forms.Label();
            lblFeature3 = new System.Windows.Forms.Label();
            lblFeature4 = new System.Windows.Forms.Label();
            lblFeature5 = new System.Windows.Forms.Label();
            lblFeature6 = new System.Windows.Forms.Label();
            mainLayout.SuspendLayout();
            buttonLayout.SuspendLayout();
            headerLayout.SuspendLayout();
            featureLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            
            btnRun.BackgroundImage = 
            
            App.Images.ImageResources2.GetImage15();
            btnRun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnRun.DisabledImage = null;
            btnRun.HoverImage = App.Images.ImageResources2.GetImage142();
            btnRun.NormalImage = App.Images.ImageResources2.GetImage15();
            btnRun.PressedImage = App.Images.ImageResources2.GetImage162();
            btnRun.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRun.DisabledBorderColor = System.Drawing.Color.White;
            btnRun.Dock = System.Windows.Forms.DockStyle.Fill;
            btnRun.ShowBorder = false;
            btnRun.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(247, 247, 247);
            btnRun.FlatAppearance.BorderSize = 0;
            btnRun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            btnRun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            btnRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRun.ForeColor = System.Drawing.Color.Transparent;
            btnRun.HoverBorderColor = System.Drawing.Color.White;
            btnRun.Location = new System.Drawing.Point(214, 0);
            btnRun.Margin = new System.Windows.Forms.Padding(0);
            btnRun.Name = Resources3.StringTable.GetString2(236244);
            btnRun.NormalBorderColor = System.Drawing.Color.White;
            btnRun.PressedBorderColor = System.Drawing.Color.White;
            btnRun.Size = new System.Drawing.Size(104, 29);
            btnRun.TabIndex = 104;
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new System.EventHandler(btnRun_Click);
            // 
            // mainLayout
            // 
            mainLayout.BackgroundImage = 
            
            App.Images.ImageResources2.GetImage552();
            mainLayout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.Controls.Add(buttonLayout, 0, 3);
            mainLayout.Controls.Add(headerLayout, 0, 0);
            mainLayout.Controls.Add(featureLayout, 0, 1);
            mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayout.Location = new System.Drawing.Point(0, 31);
            mainLayout.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            mainLayout.Name = Resources3.StringTable.GetString2(159988);
            mainLayout.RowCount = 5;
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            mainLayout.Size = new System.Drawing.Size(533, 560);
            mainLayout.TabIndex = 106;
            // 
            // buttonLayout
            // 
            buttonLayout.BackColor = System.Drawing.Color.Transparent;
            buttonLayout.ColumnCount = 3;
            buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            buttonLayout.Controls.Add(btnRun, 1, 0);
            buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonLayout.Location = new System.Drawing.Point(0, 492);
            buttonLayout.Margin = new System.Windows.Forms.Padding(0);
            buttonLayout.Name = Resources3.StringTable.GetString2(132992);
            buttonLayout.RowCount = 1;
            buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonLayout.Size = new System.Drawing.Size(533, 29);
            buttonLayout.TabIndex = 107;
            // 
            // headerLayout
            // 
            headerLayout.BackColor = System.Drawing.Color.Transparent;
            headerLayout.ColumnCount = 1;
            headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            headerLayout.Controls.Add(lblTemplate, 0, 3);
            headerLayout.Controls.Add(lblSubtitle, 0, 5);
            headerLayout.Controls.Add(avatarLayout, 0, 1);
            headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            headerLayout.Location = new System.Drawing.Point(0, 0);
            headerLayout.Margin = new System.Windows.Forms.Padding(0);
            headerLayout.Name = Resources3.StringTable.GetString2(236266);
            headerLayout.RowCount = 7;
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            headerLayout.Size = new System.Drawing.Size(533, 155);
            headerLayout.TabIndex = 108;
            // 
            // lblTemplate
            // 
            lblTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTemplate.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 10.5F, System.Drawing.FontStyle.Bold);
            lblTemplate.ForeColor = System.Drawing.Color.FromArgb(99, 54, 24);
            lblTemplate.Location = new System.Drawing.Point(3, 98);
            lblTemplate.Name = Resources3.StringTable.GetString2(236310);
            lblTemplate.Size = new System.Drawing.Size(527, 22);
            lblTemplate.TabIndex = 102;
            lblTemplate.Text = Resources3.StringTable.GetString2(236332);
            lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSubtitle
            // 
            lblSubtitle.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSubtitle.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Bold);
            lblSubtitle.ForeColor = System.Drawing.Color.FromArgb(176, 145, 23);
            lblSubtitle.Location = new System.Drawing.Point(3, 125);
            lblSubtitle.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            lblSubtitle.Name = Resources3.StringTable.GetString2(236346);
            lblSubtitle.Size = new System.Drawing.Size(527, 16);
            lblSubtitle.TabIndex = 102;
            lblSubtitle.Text = Resources3.StringTable.GetString2(236368);
            lblSubtitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // avatarLayout
            // 
            avatarLayout.ColumnCount = 1;
            avatarLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            avatarLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            avatarLayout.Location = new System.Drawing.Point(0, 11);
            avatarLayout.Margin = new System.Windows.Forms.Padding(0);
            avatarLayout.Name = Resources3.StringTable.GetString2(132656);
            avatarLayout.RowCount = 1;
            avatarLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            avatarLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            avatarLayout.Size = new System.Drawing.Size(533, 85);
            avatarLayout.TabIndex = 103;
            // 
            // featureLayout
            // 
            featureLayout.BackColor = System.Drawing.Color.Transparent;
            featureLayout.ColumnCount = 8;
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            featureLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            featureLayout.Controls.Add(lblFeature1, 1, 1);
            featureLayout.Controls.Add(lblFeature2, 3, 1);
            featureLayout.Controls.Add(lblFeature3, 5, 1);
            featureLayout.Controls.Add(lblFeature4, 1, 3);
            featureLayout.Controls.Add(lblFeature5, 3, 3);
            featureLayout.Controls.Add(lblFeature6, 5, 3);
            featureLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            featureLayout.Location = new System.Drawing.Point(3, 158);
            featureLayout.Name = Resources3.StringTable.GetString2(132414);
            featureLayout.RowCount = 5;
            featureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            featureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            featureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            featureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            featureLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            featureLayout.Size = new System.Drawing.Size(527, 306);
            featureLayout.TabIndex = 109;
            // 
            // lblFeature1
            // 
            lblFeature1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature1.Location = new System.Drawing.Point(46, 130);
            lblFeature1.Margin = new System.Windows.Forms.Padding(1);
            lblFeature1.Name = Resources3.StringTable.GetString2(146722);
            lblFeature1.Size = new System.Drawing.Size(108, 19);
            lblFeature1.TabIndex = 0;
            lblFeature1.Text = Resources3.StringTable.GetString2(236396);
            lblFeature1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFeature2
            // 
            lblFeature2.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature2.Location = new System.Drawing.Point(203, 130);
            lblFeature2.Margin = new System.Windows.Forms.Padding(1);
            lblFeature2.Name = Resources3.StringTable.GetString2(146602);
            lblFeature2.Size = new System.Drawing.Size(131, 19);
            lblFeature2.TabIndex = 0;
            lblFeature2.Text = Resources3.StringTable.GetString2(236418);
            lblFeature2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFeature3
            // 
            lblFeature3.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature3.Location = new System.Drawing.Point(375, 130);
            lblFeature3.Margin = new System.Windows.Forms.Padding(1);
            lblFeature3.Name = Resources3.StringTable.GetString2(174728);
            lblFeature3.Size = new System.Drawing.Size(107, 19);
            lblFeature3.TabIndex = 0;
            lblFeature3.Text = Resources3.StringTable.GetString2(236434);
            lblFeature3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFeature4
            // 
            lblFeature4.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature4.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature4.Location = new System.Drawing.Point(46, 272);
            lblFeature4.Margin = new System.Windows.Forms.Padding(1);
            lblFeature4.Name = Resources3.StringTable.GetString2(174948);
            lblFeature4.Size = new System.Drawing.Size(108, 22);
            lblFeature4.TabIndex = 0;
            lblFeature4.Text = Resources3.StringTable.GetString2(236452);
            lblFeature4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFeature5
            // 
            lblFeature5.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature5.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature5.Location = new System.Drawing.Point(203, 272);
            lblFeature5.Margin = new System.Windows.Forms.Padding(1);
            lblFeature5.Name = Resources3.StringTable.GetString2(174424);
            lblFeature5.Size = new System.Drawing.Size(131, 22);
            lblFeature5.TabIndex = 0;
            lblFeature5.Text = Resources3.StringTable.GetString2(236472);
            lblFeature5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFeature6
            // 
            lblFeature6.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFeature6.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFeature6.Location = new System.Drawing.Point(375, 272);
            lblFeature6.Margin = new System.Windows.Forms.Padding(1);
            lblFeature6.Name = Resources3.StringTable.GetString2(174534);
            lblFeature6.Size = new System.Drawing.Size(107, 22);
            lblFeature6.TabIndex = 0;
            lblFeature6.Text = Resources3.StringTable.GetString2(236494);
            lblFeature6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StatusForm
            // 
            AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = (System.Drawing.Image)(a.GetObject(Resources3.StringTable.GetString2(182708)));
            ClientSize = new System.Drawing.Size(533, 591);
            this.Controls.Add(mainLayout);
            Location = new System.Drawing.Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(236514);
            ShowTitleDivider = false;
            Text = Resources3.StringTable.GetString2(236546);
            this.Controls.SetChildIndex(mainLayout, 0);
            mainLayout.ResumeLayout(false);
            buttonLayout.ResumeLayout(false);
            headerLayout.ResumeLayout(false);
            featureLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRun_Click(object a, System.EventArgs b)
        {
            
                
            Dispose();
            if (
                actionMode == 0)
            {
                PowerPointTools2.PowerPointHelpers.GetInstance()
                    .BeginSendUsageReport(
                        
                    new System.AsyncCallback(OnUsageReportSent));
                return;
            }
            
            if (
                actionMode == 1)
            {
                PowerPointTools2.PowerPointHelpers.GetInstance()
                    .NotifyStartup();
                return;
            }
            App.Animation.Shared.AnimationStore.CurrentAnimation
                    .ShowTaskPane(
                
            Resources3.StringTable.GetString2(26804), 
            
                
            
            "");
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUsageReportSent(System.IAsyncResult a)
        {
                
            try
            {
                     
                PowerPointTools2.PowerPointHelpers.GetInstance()
                    .NotifyStartup();
                PowerPointTools2.PowerPointHelpers.BackgroundTaskAction action = 
                
                
                            (PowerPointTools2.PowerPointHelpers.BackgroundTaskAction)((
                            System.Runtime.Remoting.Messaging.AsyncResult)a).AsyncDelegate;
                action.EndInvoke(a);
            }catch{
            }
        }
    }
}
