/*
 * Shows a borderless, always-on-top popup that lists strings one per row in a single editable text
 * column of a PocketTable grid. InitializeComponent must run first because it creates the table
 * that the constructor then fills and sizes to the row count. AddRow appends a row later and grows
 * the form to match. WndProc lets the user drag the window by its client area. The form disposes
 * itself when it loses activation, and the exit handler also reactivates the form that opened it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TableDialogs;
using PocketTable.Models;
using ImageResources;


namespace TableDialogs
{
    class TableListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Form to reactivate after the popup closes by its exit handler; may be null, and then
        /// nothing is reactivated.
        /// </summary>
        private System.Windows.Forms.Form parentForm;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent, so any use before that call would hit null.
        /// </summary>
        private PocketTable.Models.Table table;

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "AnimateWindow")]
        protected static extern bool AnimateWindow(System.IntPtr hWnd, int time, int flags);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ReleaseCapture")]
        protected static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage")]
        protected static extern bool SendMessage(System.IntPtr hWnd, int msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SetClassLong(System.IntPtr hWnd, int index, int newValue);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetClassLong(System.IntPtr hWnd, int index);

        /// <summary>
        /// Row height is applied to the table model and drives the form height, so the window shows
        /// every item without scrolling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableListForm(System.Windows.Forms.Form parent, System.Collections.Generic.List<string> items, int rowHeight)
        {
            this.InitializeComponent();
            base.ShowInTaskbar = false;
            this.parentForm = parent;
            // Sets the class style bit 0x20000 (CS_DROPSHADOW) through index -26 (GCL_STYLE),
            // keeping the other style bits. The change applies to the window class, not only to
            // this window.
            SetClassLong(this.Handle, -26, GetClassLong(this.Handle, -26) | 131072);
            base.Icon = new System.Drawing.Icon(ImageResources.ImageResources2.LoadIconResource(), new System.Drawing.Size(32, 32));
            // The column is 99% of the table width so it fits without a horizontal scrollbar. For
            // example, the designer width of 355 gives 351.
            PocketTable.Models.TextColumn column = new PocketTable.Models.TextColumn(Resources3.StringTable.GetString2(358622), (int)((double)this.table.Width * 0.99));
            column.Editable = true;
            this.table.ColumnModel = new PocketTable.Models.ColumnModel(new PocketTable.Models.Column[]
			{
				column
			});
            this.table.TableModel = new PocketTable.Models.TableModel(new PocketTable.Models.Row[0]);
            this.table.TableModel.RowHeight = rowHeight;
            // The form is 10 pixels taller than the rows combined. For example, 4 items at 20
            // pixels give a form height of 90 and a table height of 80.
            base.Height = items.Count * rowHeight + 10;
            this.table.Height = base.Height - 10;
            // Batching the row inserts between BeginUpdate and EndUpdate keeps the table from
            // redrawing once per row.
            this.table.BeginUpdate();
            this.table.TableModel.Rows.Clear();
            using (System.Collections.Generic.List<string>.Enumerator enumerator = items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string text = enumerator.Current;
                    PocketTable.Models.Cell cell = new PocketTable.Models.Cell(text);
                    PocketTable.Models.Row row = new PocketTable.Models.Row(new PocketTable.Models.Cell[]
					{
						cell
					});
                    this.table.TableModel.Rows.Add(row);
                }
            }
            this.table.EndUpdate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TableListForm_Resize(object sender, System.EventArgs e)
        {
            // Keeps the single column at 99% of the table width after a resize, using the same
            // rule as the constructor.
            this.table.ColumnModel.Columns[0].Width = (int)((double)this.table.Width * 0.99);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SetParentForm(System.Windows.Forms.Form parent)
        {
            this.parentForm = parent;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void SlideOutAndHide(object sender, System.EventArgs e)
        {
            // Flags 0x40004 ask AnimateWindow for a slide (AW_SLIDE) moving downward
            // (AW_VER_POSITIVE) over 2000 ms.
            AnimateWindow(this.Handle, 2000, 262148);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 163 is WM_NCLBUTTONDOWN. A press inside the client rectangle that is tagged as
            // caption (2) is retagged as client (1) before default handling.
            if (m.Msg == 163)
            {
                System.Drawing.Rectangle clientRect = base.ClientRectangle;
                // The low and high words of LParam hold the screen coordinates, which are
                // converted to client coordinates for the containment test.
                System.Drawing.Point point = base.PointToClient(new System.Drawing.Point(unchecked((int)m.LParam.ToInt64())));
                if (clientRect.Contains(point))
                {
                    System.IntPtr wParam = m.WParam;
                    if (wParam.ToInt32() == 2)
                    {
                        m.WParam = (System.IntPtr)1;
                    }
                }
            }
            base.WndProc(ref m);
            // 132 is WM_NCHITTEST. Reporting client hits (1) as caption (2) lets the borderless
            // window be dragged from anywhere inside it.
            if (m.Msg == 132)
            {
                if (m.Result.ToInt32() == 1)
                {
                    m.Result = (System.IntPtr)2;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void buttonExit_Click(object sender, System.EventArgs e)
        {
            // Disposing the form closes the popup before focus goes back to the parent.
            base.Dispose();
            if (this.parentForm != null)
            {
                this.parentForm.Activate();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TableListForm_Deactivate(object sender, System.EventArgs e)
        {
            // Closing on deactivation makes the popup disappear as soon as the user clicks
            // elsewhere.
            base.Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddRow(string text)
        {
            this.table.BeginUpdate();
            PocketTable.Models.Cell cell = new PocketTable.Models.Cell(text);
            PocketTable.Models.Row row = new PocketTable.Models.Row(new PocketTable.Models.Cell[]
			{
				cell
			});
            this.table.TableModel.Rows.Add(row);
            this.table.EndUpdate();
            // Each added row makes the form taller by one row height, keeping every row visible.
            base.Height += this.table.TableModel.RowHeight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container exists only if designer components were registered with it,
            // hence the null check.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a 355 by 71 borderless, topmost, manually positioned form that the table fills.
        /// It also hooks Deactivate so the form closes on losing focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.table = new PocketTable.Models.Table();
            ((System.ComponentModel.ISupportInitialize)this.table).BeginInit();
            base.SuspendLayout();
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.Black;
            this.table.FullRowSelect = true;
            this.table.GridLines = PocketTable.Models.GridLines.Rows;
            this.table.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = Resources3.StringTable.GetString2(358632);
            this.table.ShowHScroll = false;
            this.table.Size = new System.Drawing.Size(355, 71);
            this.table.SupportKeyFocus = false;
            this.table.TabIndex = 29;
            this.table.Text = Resources3.StringTable.GetString2(182400);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.AutoSize = true;
            base.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(355, 71);
            base.Controls.Add(this.table);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            base.Name = Resources3.StringTable.GetString2(358652);
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            base.Text = Resources3.StringTable.GetString2(358684);
            base.TopMost = true;
            base.Deactivate += new System.EventHandler(this.TableListForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)this.table).EndInit();
            base.ResumeLayout(false);
        }
    }
}
