using System;
using System.Linq;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointShapeAligner
{
partial class AlignmentForm
{
    private System.Collections.Generic.List<MotionPathEditing.MotionPathEditor> m_lstMotionPath;

    private System.ComponentModel.IContainer components;

    private App.Controls.RoundedButton m_btnCancel;

    private App.Layout.DesignPanel m_panel;

    private ListBoxControls.ColoredListBox listBox1;

    private CurveDrawing.CurvePreviewBox m_pictureBox;

    private global::Controls.FlatComboBox m_cmbSlides;

    private SyvoMex.QuickControl.AnimRadioButton m_rbt3;

    private SyvoMex.QuickControl.AnimRadioButton m_rbt1;

    private Labels.DefaultLabel label1;

    private Labels.DefaultLabel label2;

    private Labels.DefaultLabel label3;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlignmentForm));
        m_btnCancel = new App.Controls.RoundedButton();
        m_panel = new App.Layout.DesignPanel();
        listBox1 = new ListBoxControls.ColoredListBox();
        m_pictureBox = new CurveDrawing.CurvePreviewBox();
        m_cmbSlides = new global::Controls.FlatComboBox();
        m_rbt1 = new SyvoMex.QuickControl.AnimRadioButton();
        m_rbt3 = new SyvoMex.QuickControl.AnimRadioButton();
        label1 = new Labels.DefaultLabel();
        label2 = new Labels.DefaultLabel();
        label3 = new Labels.DefaultLabel();
        ((System.ComponentModel.ISupportInitialize)(m_btnCancel)).BeginInit();
        m_panel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(m_pictureBox)).BeginInit();
        this.SuspendLayout();
        m_btnCancel.AutoSize = false;
        m_btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        m_btnCancel.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
        m_btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
        m_btnCancel.PressedBorderColor = System.Drawing.Color.FromArgb(222, 84, 61);
        m_btnCancel.BorderWidth = 1;
        m_btnCancel.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
        m_btnCancel.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
        m_btnCancel.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
        m_btnCancel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        m_btnCancel.ForeColor = System.Drawing.Color.White;
        m_btnCancel.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
        m_btnCancel.Location = new System.Drawing.Point(373, 289);
        m_btnCancel.Name = Resources3.StringTable.GetString2(142986);
        m_btnCancel.PressedColor = System.Drawing.Color.FromArgb(222, 84, 61);
        m_btnCancel.Radius = 2;
        m_btnCancel.ShowBorder = false;
        m_btnCancel.Size = new System.Drawing.Size(93, 32);
        m_btnCancel.TabIndex = 42;
        m_btnCancel.TabStop = false;
        m_btnCancel.Text = Resources3.StringTable.GetString2(181724);
        m_btnCancel.TextColor = System.Drawing.Color.White;
        m_btnCancel.DisabledTextColor = System.Drawing.Color.Gray;
        m_btnCancel.HoverTextColor = System.Drawing.Color.White;
        m_btnCancel.Click += new System.EventHandler(buttonOk_Click);
        m_panel.BackColor = System.Drawing.Color.White;
        m_panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        m_panel.DrawBottomLine = true;
        m_panel.BorderColor = System.Drawing.Color.FromArgb(213, 213, 213);
        m_panel.DrawLeftLine = true;
        m_panel.DrawRightLine = true;
        m_panel.DrawTopLine = true;
        m_panel.ShowBorder = true;
        m_panel.BorderWidth = 2;
        m_panel.Controls.Add(this.listBox1);
        m_panel.Location = new System.Drawing.Point(88, 81);
        m_panel.Name = Resources3.StringTable.GetString2(133030);
        m_panel.BottomBorderOffset = 0;
        m_panel.RightBorderOffset = 0;
        m_panel.Padding = new System.Windows.Forms.Padding(3);
        m_panel.Size = new System.Drawing.Size(175, 172);
        m_panel.TabIndex = 41;
        listBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(380642))));
        listBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        listBox1.BorderColor = System.Drawing.Color.FromArgb(108, 108, 108);
        listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        listBox1.EnableComplexItems = true;
        listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        listBox1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        listBox1.FormattingEnabled = true;
        listBox1.IconOffset = 2;
        listBox1.ItemBackColor = System.Drawing.Color.White;
        listBox1.ItemHeight = 15;
        listBox1.SelectedBackColor = System.Drawing.Color.Empty;
        listBox1.Location = new System.Drawing.Point(3, 3);
        listBox1.Name = Resources3.StringTable.GetString2(380704);
        listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        listBox1.SelectedBorderColor = System.Drawing.Color.FromArgb(235, 176, 167);
        listBox1.ShowNewIcon = true;
        listBox1.TooltipsEnabled = true;
        listBox1.Size = new System.Drawing.Size(169, 166);
        listBox1.TabIndex = 45;
        listBox1.ItemTextColor = System.Drawing.Color.FromArgb(123, 123, 123);
        listBox1.SelectedTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
        listBox1.TextOffset = new System.Drawing.Size(0, 0);
        listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
        m_pictureBox.BackColor = System.Drawing.Color.White;
        m_pictureBox.ShowBorder = true;
        m_pictureBox.BorderColor = System.Drawing.Color.FromArgb(213, 213, 213);
        m_pictureBox.LeftPadding = 1;
        m_pictureBox.Location = new System.Drawing.Point(269, 54);
        m_pictureBox.Name = Resources3.StringTable.GetString2(183076);
        m_pictureBox.CanvasColor = System.Drawing.Color.White;
        m_pictureBox.ShowPoints = true;
        m_pictureBox.Size = new System.Drawing.Size(197, 199);
        m_pictureBox.TabIndex = 0;
        m_pictureBox.TabStop = false;
        m_pictureBox.BottomPadding = 1;
        m_cmbSlides.BackColor = System.Drawing.Color.White;
        m_cmbSlides.SetTag(null);
        m_cmbSlides.HoverBorderColor = System.Drawing.Color.Red;
        m_cmbSlides.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        m_cmbSlides.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        m_cmbSlides.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        m_cmbSlides.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        m_cmbSlides.ForeColor = System.Drawing.Color.Black;
        m_cmbSlides.FormattingEnabled = true;
        m_cmbSlides.SetArrowColor(System.Drawing.Color.Black);
        m_cmbSlides.SetItemHeight(15);
        m_cmbSlides.Location = new System.Drawing.Point(88, 54);
        m_cmbSlides.MaxDropDownItems = 12;
        m_cmbSlides.Name = Resources3.StringTable.GetString2(183008);
        m_cmbSlides.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
        m_cmbSlides.Size = new System.Drawing.Size(175, 21);
        m_cmbSlides.TabIndex = 46;
        m_cmbSlides.SelectedIndexChanged += new System.EventHandler(this.ComboBox2SelectedIndexChanged);
        m_rbt1.AutoSize = true;
        m_rbt1.BackColor = System.Drawing.Color.Transparent;
        m_rbt1.Checked = true;
        m_rbt1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
        m_rbt1.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
        m_rbt1.Location = new System.Drawing.Point(88, 264);
        m_rbt1.Name = Resources3.StringTable.GetString2(381300);
        m_rbt1.Size = new System.Drawing.Size(86, 21);
        m_rbt1.TabIndex = 43;
        m_rbt1.TabStop = true;
        m_rbt1.Text = Resources3.StringTable.GetString2(381324);
        m_rbt1.UseVisualStyleBackColor = false;
        m_rbt3.BackColor = System.Drawing.Color.Transparent;
        m_rbt3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
        m_rbt3.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
        m_rbt3.Location = new System.Drawing.Point(177, 266);
        m_rbt3.Name = Resources3.StringTable.GetString2(381338);
        m_rbt3.Size = new System.Drawing.Size(107, 16);
        m_rbt3.TabIndex = 44;
        m_rbt3.Text = Resources3.StringTable.GetString2(381368);
        m_rbt3.UseVisualStyleBackColor = false;
        label1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        label1.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
        label1.Location = new System.Drawing.Point(23, 267);
        label1.Name = Resources3.StringTable.GetString2(142652);
        label1.Size = new System.Drawing.Size(59, 17);
        label1.TabIndex = 57;
        label1.Text = Resources3.StringTable.GetString2(381386);
        label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        label2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        label2.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
        label2.Location = new System.Drawing.Point(23, 57);
        label2.Name = Resources3.StringTable.GetString2(145290);
        label2.Size = new System.Drawing.Size(59, 17);
        label2.TabIndex = 58;
        label2.Text = Resources3.StringTable.GetString2(380602);
        label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        label3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        label3.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
        label3.Location = new System.Drawing.Point(23, 88);
        label3.Name = Resources3.StringTable.GetString2(142720);
        label3.Size = new System.Drawing.Size(59, 17);
        label3.TabIndex = 59;
        label3.Text = Resources3.StringTable.GetString2(381400);
        label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
        ClientSize = new System.Drawing.Size(487, 336);
        Controls.Add(this.label1);
        Controls.Add(this.label2);
        Controls.Add(this.label3);
        Controls.Add(this.m_cmbSlides);
        Controls.Add(this.m_pictureBox);
        Controls.Add(this.m_btnCancel);
        Controls.Add(this.m_rbt1);
        Controls.Add(this.m_panel);
        Controls.Add(this.m_rbt3);
        Location = new System.Drawing.Point(0, 0);
        Name = Resources3.StringTable.GetString2(381414);
        ShowRefreshButton = true;
        Text = Resources3.StringTable.GetString2(263118);
        this.Controls.SetChildIndex(this.m_rbt3, 0);
        this.Controls.SetChildIndex(this.m_panel, 0);
        this.Controls.SetChildIndex(this.m_rbt1, 0);
        this.Controls.SetChildIndex(this.m_btnCancel, 0);
        this.Controls.SetChildIndex(this.m_pictureBox, 0);
        this.Controls.SetChildIndex(this.m_cmbSlides, 0);
        this.Controls.SetChildIndex(this.label3, 0);
        this.Controls.SetChildIndex(this.label2, 0);
        this.Controls.SetChildIndex(this.label1, 0);
        ((System.ComponentModel.ISupportInitialize)(m_btnCancel)).EndInit();
        m_panel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(m_pictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void buttonOk_Click(object sender, EventArgs e)
    {
        try
        {
            MotionPathEditing.MotionPathEditor slideMotion = listBox1.Tag as MotionPathEditing.MotionPathEditor;
            if (slideMotion != null)
            {
                Shape sldShape = slideMotion.GetEffect().Shape;
                SizeF shapeSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                if (m_rbt1.Checked)
                {
                    var arrMotionPath = listBox1.Items.Cast<object>().Select(
                            a => ((AnimationModels.ValueItem)a).ObjValue as Sketching.StrokeRecorder).
                                Where(a =>
                                    a != null && (a.Style == MotionPathEditing.MotionPathEditor.PathCommand.LineTo ||
                                    a.Style == MotionPathEditing.MotionPathEditor.PathCommand.Curve ||
                                    a.Style == MotionPathEditing.MotionPathEditor.PathCommand.MoveTo)).
                                        Where(a => a.Points != null && a.Points.Count > 0).Select(a => a.Points[a.Points.Count - 1]).ToList();
                    if (arrMotionPath.Count > 0)
                    {
                        foreach (var point in arrMotionPath)
                        {
                            Shape newShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sldShape, false, true, true);
                            newShape.Left = newShape.Left + shapeSize.Width * point.X;
                            newShape.Top = newShape.Top + shapeSize.Height * point.Y;
                            ShapeArrangement.ShapeArranger.TagShapeName(newShape, -1, Resources3.StringTable.GetString2(60354));
                        }
                    }
                }
                else if (m_rbt3.Checked)
                {
                    foreach (object item in listBox1.SelectedItems)
                    {
                        AnimationModels.ValueItem valueItem = item as AnimationModels.ValueItem;
                        if (valueItem != null)
                        {
                            Sketching.StrokeRecorder motion = valueItem.ObjValue as Sketching.StrokeRecorder;
                            if (motion != null && (motion.Style == MotionPathEditing.MotionPathEditor.PathCommand.End || motion.Style == MotionPathEditing.MotionPathEditor.PathCommand.Close))
                            {
                                int selectItemsIndex = listBox1.Items.IndexOf(valueItem);
                                bool bFindEndPath = false;
                                PointF lastPoint = PointF.Empty;
                                for (int i = selectItemsIndex - 1; i >= 0; i--)
                                {
                                    Sketching.StrokeRecorder pm = ((AnimationModels.ValueItem)listBox1.Items[i]).ObjValue as Sketching.StrokeRecorder;
                                    if (pm != null && (pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.LineTo ||
                                        pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.Curve || 
                                        pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.MoveTo))
                                    {
                                        if (pm.Points != null && pm.Points.Count > 0)
                                        {
                                            lastPoint = pm.Points[pm.Points.Count - 1];
                                            bFindEndPath = true;
                                            break;
                                        }
                                    }
                                }
                                if (!bFindEndPath)
                                {
                                    for (int i = selectItemsIndex + 1; i < listBox1.Items.Count; i++)
                                    {
                                        Sketching.StrokeRecorder pm = ((AnimationModels.ValueItem)listBox1.Items[i]).ObjValue as Sketching.StrokeRecorder;
                                        if (pm != null && (pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.LineTo ||
                                            pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.Curve ||
                                            pm.Style == MotionPathEditing.MotionPathEditor.PathCommand.MoveTo))
                                        {
                                            if (pm.Points != null && pm.Points.Count > 0)
                                            {
                                                lastPoint = pm.Points[pm.Points.Count - 1];
                                                bFindEndPath = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!bFindEndPath)
                                    continue;

                                Shape newShape2 = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sldShape, false, true, true);
                                newShape2.Left = newShape2.Left + shapeSize.Width * lastPoint.X;
                                newShape2.Top = newShape2.Top + shapeSize.Height * lastPoint.Y;
                                ShapeArrangement.ShapeArranger.TagShapeName(newShape2, -1, Resources3.StringTable.GetString2(60354));
                            }
                            else if (motion != null && (motion.Style == MotionPathEditing.MotionPathEditor.PathCommand.LineTo ||
                                motion.Style == MotionPathEditing.MotionPathEditor.PathCommand.Curve ||
                                motion.Style == MotionPathEditing.MotionPathEditor.PathCommand.MoveTo))
                            {
                                Sketching.StrokeRecorder pm = valueItem.ObjValue as Sketching.StrokeRecorder;
                                if (pm != null && pm.Points != null && pm.Points.Count > 0)
                                {
                                    PointF lastPoint = pm.Points[pm.Points.Count - 1];
                                    Shape newShape3 = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sldShape, false, true, true);
                                    newShape3.Left = newShape3.Left + shapeSize.Width * lastPoint.X;
                                    newShape3.Top = newShape3.Top + shapeSize.Height * lastPoint.Y;
                                    ShapeArrangement.ShapeArranger.TagShapeName(newShape3, -1, Resources3.StringTable.GetString2(60354));
                                }
                            }
                        }
                    }
                }
            }
        }
        catch
        { }
        Dispose();
        App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
    }
}
}
