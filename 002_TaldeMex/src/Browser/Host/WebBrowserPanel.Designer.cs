using System.Drawing;
using System.Windows.Forms;
using App.Layout;
using Resources3;
using WebBrowserHost;

namespace Browser.Host
{
    internal partial class WebBrowserPanel
    {
        #region Designer Generated Code

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel layoutPanel;
        private DesignPanel borderPanel;
        private BrowserControl browser;
        #endregion
        private void ComponentsInit()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.borderPanel = new DesignPanel();
            this.browser = new BrowserControl();
            layoutPanel.SuspendLayout();
            borderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(
                SizeType.Percent, 100F));
            layoutPanel.Controls.Add(this.borderPanel, 0, 0);
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Margin = new Padding(0);
            layoutPanel.Name = StringTable.GetString2(132414);
            layoutPanel.RowCount = 1;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 
                100F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 
                20F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 
                20F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 
                20F));
            layoutPanel.Size = new System.Drawing.Size(375, 416);
            layoutPanel.TabIndex = 0;
            // 
            // borderPanel
            // 
            borderPanel.DrawBottomLine = true;
            borderPanel.BorderColor = Color.FromArgb(216, 216, 216);
            borderPanel.DrawLeftLine = true;
            borderPanel.DrawRightLine = true;
            borderPanel.DrawTopLine = true;
            borderPanel.ShowBorder = false;
            borderPanel.BorderWidth = 2;
            borderPanel.Controls.Add(this.browser);
            borderPanel.Dock = DockStyle.Fill;
            borderPanel.Location = new 
                System.Drawing.Point(8, 8);
            borderPanel.Margin = new Padding(8, 8, 4, 0);
            borderPanel.Name = StringTable.GetString2(144194);
            borderPanel.BottomBorderOffset = 0;
            borderPanel.RightBorderOffset = 0;
            borderPanel.Size = new System.Drawing.Size(363, 408);
            borderPanel.TabIndex = 1;
            // 
            // browser
            // 
            browser.Dock = DockStyle.Fill;
            browser.Location = new System.Drawing.Point(0, 0);
            browser.Margin = new Padding(3, 3, 1, 3);
            browser.MinimumSize = new System.Drawing.Size(20, 20);
            browser.Name = StringTable.GetString2(152452);
            browser.ScriptErrorsSuppressed = true;
            browser.Size = new System.Drawing.Size(363, 408);
            browser.TabIndex = 0;

            //
            // WebBrowserPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(layoutPanel);
            this.Name = StringTable.GetString2(152480);
            this.Size = new System.Drawing.Size(375, 416);
            layoutPanel.ResumeLayout(false);
            borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
