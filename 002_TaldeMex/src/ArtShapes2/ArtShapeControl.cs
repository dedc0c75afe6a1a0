/*
 * Draws regular polygons centred on a PowerPoint slide from the values in its controls, then
 * passes the new shapes to the owning ArtPickerPanel for alignment. The constructor builds the
 * controls, stores the parent, binds each slider to its numeric box, fills the line-style list
 * through the parent and then collapses the panel. CreateArtShape reads the controls at call time,
 * so SettArtValue must run first when a stored ImageSet is to be drawn. Clicking the header button
 * resizes the panel to show or hide the basic settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex.QuickControl;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using SyvoMex;
using ArtPicker;
using ArtPicker;
using AnimationModels;
using Conversion;
using Controls;
using Controls2;
using ColorPickerHost;
using Imaging2;
using Labels;
using Layout;
using PowerPointTools2;
using SliderControls2;
namespace ArtShapes2 {
    [ToolboxItem(false)]
    internal partial class ArtShapeControl : UserControl, IArtShapeView {
        #region ParentH
        /// <summary>
        /// Owning panel; it fills the dash-style list and receives every rendered shape list for
        /// alignment.
        /// </summary>
        ArtPickerPanel parent;
        #endregion

        #region UI
        IContainer components;
        /// <summary>
        /// Rows from top to bottom: the polygon definition sliders, the header button, then the
        /// basic settings body that SetClose can hide.
        /// </summary>
        TableLayoutPanel table_main;
        TableLayoutPanel table_SettingBody;
        TableLayoutPanel table_shapeart;
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArtShapeControl(ArtPickerPanel a)
        {
            InitializeComponent();
            // The parent must be set before InitializeUI_SyncStatus, because that method calls
            // into it.
            parent = a;
            InitializeUI_SyncStatus();
            // grp_other starts unpushed, so the panel opens collapsed to the header.
            SetClose();
        }

        /// <summary>
        /// 初始化UI内部的同步状态绑定关系
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeUI_SyncStatus()
        {
            // Corner count, radius and step angle each get a slider bound to its numeric box.
            NumericUpDown2.BindControl(trb_corner, numeric_cornercount);
            NumericUpDown2.BindControl(trb_radius, numeric_radius);
            NumericUpDown2.BindControl(trb_field, numeric_field);
            parent.FillDashStyleCombo(ddl_linestyle);
        }

        /// <summary>
        /// 将生成的图形交给父面板排列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Rendered(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            parent.AlignShapes(shapes);
        }

        /// <summary>
        /// 最终渲染图形时使用的函数，它依各个设置渲染图形.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DefaultRender()
        {
            // Office collections are 1-based, so index 1 is the first selected slide.
            Slide tslide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF csize = PowerPointHelpers.GetSlideSize();
            int cornercount = Convert.ToInt32(numeric_cornercount.Text);
            // Step angle in degrees between successive polygons; the box limits it to 1 to 360.
            float mt_angleDelta = Convert.ToSingle(numeric_field.Text);
            float angleDelta = (float)(2 * Math.PI / cornercount);
            float fieldSize = Convert.ToSingle(numeric_radius.Text);
            float cpx = csize.Width / 2;
            float cpy = csize.Height / 2;
            // Union mode draws a single polygon. Otherwise the count is 180 divided by the step,
            // truncated: a step of 30 gives 6, a step of 7 gives 25, and a step over 180 gives 0,
            // so nothing is drawn.
            int mt_loopCount = addition.Checked ? 1 : (int)(180 / mt_angleDelta);
            List<Microsoft.Office.Interop.PowerPoint.Shape> result = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            for (int w = 0; w < mt_loopCount; w++)
            {
                // Rotation of polygon w in radians; with a step of 30, polygon 2 starts at 60°,
                // which is π/3.
                float mt_angleInital = (float)(w * mt_angleDelta / 180.0 * Math.PI);
                // Shrinks the radius so each new polygon fits inside the last one rotated by the
                // step angle: r' = r·cos(π/n)/cos(π/n − step). Example: n=6, step 30°, r=100 gives
                // 100·0.866/0.866 = 100; with a step of 10°, r becomes about 87.9. This is
                // skipped for the first polygon, so it keeps the radius that was set.
                if (w > 0)
                    fieldSize = (float)(fieldSize * Math.Cos((double)(angleDelta / 2)) / Math.Cos(angleDelta / 2 - mt_angleDelta / 180.0 * Math.PI));
                List<PointF> cell = new List<PointF>();
                // Vertex i sits at the rotation angle plus i·2π/n on the circle. For example, a
                // 960×540 slide has its centre at (480,270), so with r=100 and rotation 0, vertex
                // 0 is at (580,270).
                for (int i = 0; i < cornercount; i++)
                    cell.Add(new PointF((float)(cpx + fieldSize * Math.Cos((double)(mt_angleInital + i * angleDelta))),
                        (float)(cpy + fieldSize * Math.Sin((double)(mt_angleInital + i * angleDelta)))));
                // With postivity checked, each edge becomes a separate line, and the last line
                // closes from vertex n−1 back to vertex 0. Otherwise each polygon becomes one
                // freeform shape.
                if (postivity.Checked)
                {
                    for (int i = 0; i < cornercount; i++)
                        if (i < cornercount - 1)
                            result.Add(tslide.Shapes.AddLine(cell[i].X, cell[i].Y, cell[i + 1].X, cell[i + 1].Y));
                        else
                            result.Add(tslide.Shapes.AddLine(cell[i].X, cell[i].Y, cell[0].X, cell[0].Y));
                }
                else result.Add(GeometryHelper.BuildFreeformShape(tslide, cell));
            }
            // Styling and alignment only happen when at least one shape was made.
            if (result.Count > 0)
            {
                // Needs an item selected in ddl_linestyle; its ObjValue holds the dash style.
                MsoLineDashStyle ds = (MsoLineDashStyle)((ValueItem)ddl_linestyle.SelectedItem).ObjValue;
                foreach (var t in result)
                {
                    t.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(cp_main.Value);
                    t.Line.Weight = Convert.ToSingle(numeric_lnwidth.Text);
                    t.Line.DashStyle = ds;
                    // The else belongs to the inner if, so fill is only turned on or off for
                    // freeform shapes; separate lines keep their default fill.
                    if (!postivity.Checked) if (fill.Checked)
                        {
                            t.Fill.Visible = MsoTriState.msoTrue;
                            t.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(cp_other.Value);
                        }
                        else t.Fill.Visible = MsoTriState.msoFalse;
                }
                Rendered(result);
            }
        }

        /// <summary>
        /// Public entry through IArtShapeView; every value comes from the controls as they stand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateArtShape() { DefaultRender(); }

        /// <summary>
        /// 设置图形
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettArtValue(ImageSet a)
        {
            // Each group below is applied only when its list has enough entries, so a short list
            // leaves those controls unchanged.
            if (a == null) return;
            if (a.Weights.Count >= 3)
            {
                // Weights map to step angle, radius and line width; Indices map to corner count
                // and line-style index; Palette maps to line and fill colour.
                numeric_field.Text = a.Weights[0].ToString();
                numeric_radius.Text = a.Weights[1].ToString();
                numeric_lnwidth.Text = a.Weights[2].ToString();
            }
            if (a.Indices.Count >= 2)
            {
                numeric_cornercount.Text = a.Indices[0].ToString();
                ddl_linestyle.SelectedIndex = a.Indices[1];
            }
            if (a.Palette.Count >= 2)
            {
                cp_main.Value = a.Palette[0];
                cp_other.Value = a.Palette[1];
            }
            if (a.Flags.Count >= 3)
            {
                // Both buttons of each radio pair are set, so the pair stays consistent whatever
                // the flag.
                postivity.Checked = a.Flags[0];
                conline.Checked = !a.Flags[0];
                addition.Checked = a.Flags[1];
                xor.Checked = !a.Flags[1];
                fill.Checked = a.Flags[2];
            }
        }

        /// <summary>
        /// The resize follows the header's current Pushed state. When pushed, the panel takes the
        /// full table height; otherwise it stops at the header's bottom edge, which hides the basic
        /// settings row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void grp_other_Click(object sender, EventArgs e) { SetClose(); }
        /// <summary>
        /// 设置全开全关
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetClose() { this.Height = grp_other.Pushed ? table_main.Height : grp_other.Bottom; }
        /// <summary>
        /// 释放资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
