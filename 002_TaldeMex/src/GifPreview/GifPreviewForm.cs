/*
 * Shows an animated picture centered above one line of text on a title-bar base form. The
 * constructor runs a startup step before it builds any controls, and Dispose frees the component
 * container before the base form.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GifPreview
{
    class GifPreviewForm : App.Common.TitleBarForm
    {
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel wrapPanel;
        private TableLayoutPanel imgPanel;
        private SyvoMex.QuickControl.GifPictureBox gifPictureBox;
        private Labels.DefaultLabel label;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GifPreviewForm()
        {
            // This runs before InitializeComponent, so it finishes before any control is created.
            Bootstrap.StartupHelper.EnsureInitialized();
            InitializeComponent();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnMessageReceived(string a)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// A fixed 132-pixel middle column between two 50% columns keeps the picture centered. The
        /// percent rows of wrapPanel share the height left after its 30- and 11-pixel rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.wrapPanel = new System.Windows.Forms.TableLayoutPanel();
            this.imgPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gifPictureBox = new SyvoMex.QuickControl.GifPictureBox();
            this.label = new Labels.DefaultLabel();
            this.wrapPanel.SuspendLayout();
            this.imgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gifPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // wrapPanel
            // 
            this.wrapPanel.ColumnCount = 1;
            this.wrapPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.wrapPanel.Controls.Add(this.imgPanel, 0, 1);
            this.wrapPanel.Controls.Add(this.label, 0, 2);
            this.wrapPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrapPanel.Location = new System.Drawing.Point(0, 31);
            this.wrapPanel.Name = "wrapPanelYRY";
            this.wrapPanel.RowCount = 4;
            this.wrapPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.080808F));
            this.wrapPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 91.91919F));
            this.wrapPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.wrapPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.wrapPanel.Size = new System.Drawing.Size(329, 169);
            this.wrapPanel.TabIndex = 2;
            // 
            // imgPanel
            // 
            this.imgPanel.ColumnCount = 3;
            this.imgPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.imgPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.imgPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.imgPanel.Controls.Add(this.gifPictureBox, 1, 0);
            this.imgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgPanel.Location = new System.Drawing.Point(0, 10);
            this.imgPanel.Margin = new System.Windows.Forms.Padding(0);
            this.imgPanel.Name = "imgPanelYRY";
            this.imgPanel.RowCount = 1;
            this.imgPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.imgPanel.Size = new System.Drawing.Size(329, 117);
            this.imgPanel.TabIndex = 1;
            // 
            // gifPictureBox
            // 
            this.gifPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gifPictureBox.Image = global::App.Images.ImageResources2.dCDoWPXcZ3();
            this.gifPictureBox.Location = new System.Drawing.Point(98, 0);
            this.gifPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.gifPictureBox.Name = "gifPictureBoxYRY";
            this.gifPictureBox.Size = new System.Drawing.Size(132, 117);
            this.gifPictureBox.TabIndex = 0;
            this.gifPictureBox.TabStop = false;
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label.ForeColor = System.Drawing.Color.Black;
            this.label.Location = new System.Drawing.Point(3, 127);
            this.label.Name = "labelYRY";
            this.label.Size = new System.Drawing.Size(323, 30);
            this.label.TabIndex = 2;
            this.label.Text = "未处理";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GifPreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 200);
            this.Controls.Add(this.wrapPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KQCRdWTYMOq9DiEYjgUUcGE6W9GYDlSZCHBQLBA4JwQIO";
            this.Text = "H6QG5xaz3W3r5Ww5Qh0NQKTxf910nnPq4Wo7iGm2b0Z1H";
            this.Controls.SetChildIndex(this.wrapPanel, 0);
            this.wrapPanel.ResumeLayout(false);
            this.imgPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gifPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
