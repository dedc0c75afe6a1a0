/*
 * Draws a spiral line on a PowerPoint slide from the values set in this panel. The constructor
 * links each slider to its numeric box and fills the two combos; the dash-style list comes from
 * the parent picker panel. CreateArtShape reads the boxes, computes the points, adds a curve or
 * polyline to the slide, then sets its line and centres it. SettArtValue can load saved values
 * into the same boxes beforehand. ReSetShowSize shrinks or grows the panel around the toggle
 * button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using static SyvoMex.TaldeMex;
using ArtPicker;
using PowerPointTools2;
using App.Animation.Shared;
using AnimationModels;
using Conversion;
using Imaging2;
using Controls2;
using Resources3;

namespace ArtShapes {

    [ToolboxItem(false)]
    internal partial class ArtShapePanel : UserControl, ArtPicker.IArtShapeView {
        public ArtShapePanel(ArtPickerPanel parent) {
            InitializeComponent();
            // parent must be stored before InitUIValue, which calls parent.FillDashStyleCombo.
            this.parent = parent;

            InitUIValue();
            ReSetShowSize();
        }

        ArtPickerPanel parent;

        void InitUIValue() {
            NumericUpDown2.BindControl(trackText5, textText5);
            NumericUpDown2.BindControl(trackText1, textText1);
            NumericUpDown2.BindControl(trackText2, textText2);
            parent.FillDashStyleCombo(comboItem2);
            comboItem1.Items.Clear();
            comboItem1.Items.Add(StringTable.GetString2(163328));
            comboItem1.Items.Add(StringTable.GetString2(163340));
            comboItem1.SelectedIndex = 0;
        }

        void CreateExpressionInfo(List<Shape> selectedShapes) {
            parent.AlignShapes(selectedShapes);
        }

        void CreateGeneralStar() {
            Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            // The count is three points per segment plus one start point, the shape AddCurve
            // expects for Bézier input; a value of 10 gives 31 points.
            int pointCount = Convert.ToInt32(textText5.Text) * 3 + 1;
            // Lower bounds 0 and 1 let rows be indexed from i = 0 while columns 1 and 2 hold x and
            // y.
            Array points = Array.CreateInstance(typeof(float), new int[] { pointCount, 2 }, new int[] { 0, 1 });
            float angleStep = Convert.ToSingle(textText1.Text);
            float spacing = Convert.ToSingle(textText2.Text);
            for (int i = 0; i < pointCount; i++) {
                // Each point steps by the angle read from textText1, in degrees. For example, with
                // a one-degree step, i=90 gives about 1.571 rad, which raised to 1.3 is
                // about 1.80.
                float angle = (float)(i * angleStep * Math.PI / 180d);
                // The radius grows linearly as i times the spacing while the angle is bent by the
                // 1.3 power, so the points wind outward as a spiral.
                points.SetValue((float)(slideSize.Width / 2f + i * spacing * Math.Cos(Math.Pow(angle, 1.3))), i, 1);
                points.SetValue((float)(slideSize.Width / 2f + i * spacing * Math.Sin(Math.Pow(angle, 1.3))), i, 2);
            }

            Shape shape = null;
            // A polyline is used when the second style is chosen or under WPS; otherwise the same
            // points become a smooth curve.
            if (comboItem1.SelectedIndex != 0 || AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS) {
                shape = slide.Shapes.AddPolyline(points);
            } else {
                shape = slide.Shapes.AddCurve(points);
            }

            if (shape != null) {
                // The selected item must be a ValueItem whose ObjValue holds an MsoLineDashStyle,
                // as filled by the parent.
                var dashStyle = (Microsoft.Office.Core.MsoLineDashStyle)((ValueItem)comboItem2.SelectedItem).ObjValue;
                shape.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(colorBack.Value);
                shape.Line.Weight = Convert.ToSingle(textText3.Text);
                shape.Line.DashStyle = dashStyle;
            }

            // Left and Top centre the shape's bounding box on the slide, whatever centre the
            // points were built around.
            SizeF size = PowerPointHelpers.GetSlideSize();
            shape.Left = size.Width / 2f - shape.Width / 2f;
            shape.Top = size.Height / 2f - shape.Height / 2f;
        }

        public void CreateArtShape() {
            CreateGeneralStar();
        }

        public void SettArtValue(ImageSet param) {
            if (param == null) { return; }
            // Each group is applied only when it has enough entries; a shorter list leaves those
            // controls as they are.
            if (param.Weights.Count >= 3) {
                textText2.Text = param.Weights[0].ToString();
                textText1.Text = param.Weights[1].ToString();
                textText3.Text = param.Weights[2].ToString();
            }

            if (param.Indices.Count >= 3) {
                textText5.Text = param.Indices[0].ToString();
                // These indices must fall inside the combo's items, or setting SelectedIndex
                // throws ArgumentOutOfRangeException.
                comboItem1.SelectedIndex = param.Indices[1];
                comboItem2.SelectedIndex = param.Indices[2];
            }

            if (param.Palette.Count >= 1) {
                colorBack.Value = param.Palette[0];
            }
        }
        //-------------------------------------------------------------------------
        // UI.
        //-------------------------------------------------------------------------
        void BtnPush(object sender, EventArgs e) {
            ReSetShowSize();
        }

        void ReSetShowSize() {
            // Under the designer layout the collapsed height is btnPush.Bottom, 118 + 17 = 135,
            // which hides the colour row; when pushed, all 181 pixels of tableMain show.
            this.Height = btnPush.Pushed ? tableMain.Height : btnPush.Bottom;
        }
    }
}
