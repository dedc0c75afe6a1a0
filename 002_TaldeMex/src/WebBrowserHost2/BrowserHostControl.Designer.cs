using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using App.Layout;
using WebBrowserHost;

namespace WebBrowserHost2
{
	internal partial class BrowserHostControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			tableLayoutPanel = new TableLayoutPanel();
			designPanel = new DesignPanel();
			browserControl = new BrowserControl();
			tableLayoutPanel.SuspendLayout();
			designPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// tableLayoutPanel
			//
			tableLayoutPanel.ColumnCount = 1;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
			tableLayoutPanel.Controls.Add(designPanel, 0, 0);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel.Margin = new Padding(0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 1;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 386.0f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 386.0f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 386.0f));
			tableLayoutPanel.Size = new System.Drawing.Size(352, 386);
			tableLayoutPanel.TabIndex = 1;
			//
			// designPanel
			//
			designPanel.DrawBottomLine = true;
			designPanel.BorderColor = Color.FromArgb(216, 216, 216);
			designPanel.DrawLeftLine = true;
			designPanel.DrawRightLine = true;
			designPanel.DrawTopLine = true;
			designPanel.ShowBorder = true;
			designPanel.BorderWidth = 2;
			designPanel.Controls.Add(browserControl);
			designPanel.Dock = DockStyle.Fill;
			designPanel.Location = new System.Drawing.Point(0, 0);
			designPanel.Margin = new Padding(0);
			designPanel.Name = "designPanel";
			designPanel.BottomBorderOffset = 0;
			designPanel.RightBorderOffset = 0;
			designPanel.Padding = new Padding(1);
			designPanel.Size = new System.Drawing.Size(352, 386);
			designPanel.TabIndex = 1;
			//
			// browserControl
			//
			browserControl.Dock = DockStyle.Fill;
			browserControl.Location = new System.Drawing.Point(1, 1);
			browserControl.Margin = new Padding(3, 3, 1, 3);
			browserControl.MinimumSize = new System.Drawing.Size(20, 20);
			browserControl.Name = "browserControl";
			browserControl.ScriptErrorsSuppressed = true;
			browserControl.Size = new System.Drawing.Size(350, 384);
			browserControl.TabIndex = 0;
			//
			// BrowserHostControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(tableLayoutPanel);
			this.Name = "BrowserHostControl";
			this.Size = new System.Drawing.Size(352, 386);
			tableLayoutPanel.ResumeLayout(false);
			designPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private global::App.Layout.DesignPanel designPanel;
		private global::WebBrowserHost.BrowserControl browserControl;
	}
}
