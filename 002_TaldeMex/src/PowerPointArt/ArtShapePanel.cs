/*
 * Builds a spiral of triangles on the current PowerPoint slide from the values in this panel's
 * inputs, and can load those inputs from a saved parameter set. The constructor wires the designer
 * controls to the owning picker panel, which supplies the dash-style items and aligns the finished
 * shapes. CreateArtShape reads the inputs at call time, adds one polyline per step and hands the
 * list to the picker. SettArtValue only writes the inputs, so nothing is drawn until
 * CreateArtShape runs. The settings button toggles the panel between a collapsed and a full
 * height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerPointArt
{
    [ToolboxItem(false)]
    partial class ArtShapePanel : UserControl, ArtPicker.IArtShapeView
    {
        /// <summary>
        /// Owner passed in by the constructor; used to fill the dash-style combo and to align the
        /// drawn shapes.
        /// </summary>
        private ArtPicker.ArtPickerPanel artPicker;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ArtShapePanel(ArtPicker.ArtPickerPanel picker)
        {
            InitializeComponent();
            // Must be assigned before InitializeControls, which calls the picker to fill the
            // dash-style combo.
            artPicker = picker;
            InitializeControls();
            // Applies the collapsed height at start, since the settings button begins unpushed.
            UpdateHeight();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            // Pairs each slider with the numeric box beside it in the parameter layout.
            Controls2.NumericUpDown2.BindControl(angleSlider, angleBox);
            Controls2.NumericUpDown2.BindControl(countSlider, countBox);

            artPicker.FillDashStyleCombo(dashStyleCombo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignCreatedShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            artPicker.AlignShapes(shapes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawArtShape()
        {
            // PowerPoint collections are 1-based, so index 1 is the first selected slide; every
            // point below is placed relative to the slide centre, half the slide size.
            var slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
            System.Drawing.SizeF sizeF = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            float length = Convert.ToSingle(lengthBox.Text);
            int count = Convert.ToInt32(countBox.Text);
            float lengthStep = Convert.ToSingle(lengthStepBox.Text);
            // The box holds degrees; the trigonometry below needs radians.
            float angle = (float)(Convert.ToSingle(angleBox.Text) * Math.PI / 180);
            float offsetX = (float)(Math.Cos(angle) * length);
            float offsetY = (float)(Math.Sin(angle) * length);

            // Ray mode steps the angle backwards and sector mode forwards; with slide y growing
            // downward, forwards turns clockwise on screen.
            int direction = rayRadio.Checked ? -1 : 1;

            var shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            var dashStyle = (Microsoft.Office.Core.MsoLineDashStyle)((AnimationModels.ValueItem)dashStyleCombo.SelectedItem).ObjValue;

            for (int index = 0; index < count; index++)
            {
                // Rows 0 to 3 are the four points and columns 1 and 2 hold x and y.
                int[] lengths = { 4, 2 };
                int[] lowerBounds = { 0, 1 };
                Array points = Array.CreateInstance(typeof(float), lengths, lowerBounds);
                points.SetValue(sizeF.Width / 2,  0, 1);
                // Point 0 is the slide centre.
                points.SetValue(sizeF.Height / 2, 0, 2);

                // Point 1 is the previous outer point. On the first pass it lies length units from
                // the centre in the direction of the chosen start angle.
                points.SetValue((float)(sizeF.Width / 2  + offsetX), 1, 1);
                points.SetValue((float)(sizeF.Height / 2 + offsetY), 1, 2);

                // Each step adds a leg of lengthStep at right angles to the current radius, so the
                // radius turns by atan(step/length) and grows to the hypotenuse. Example: length 3
                // and step 4 turn by about 53.13 degrees, and the next length is 5.
                angle += (float)Math.Atan(lengthStep / length) * direction;

                length = (float)Math.Sqrt(Math.Pow(length, 2) + Math.Pow(lengthStep, 2));

                offsetX = (float)(Math.Cos(angle) * length);
                offsetY = (float)(Math.Sin(angle) * length);

                // Point 2 is the new outer point; it becomes point 1 of the next triangle, so
                // neighbouring triangles share an edge.
                points.SetValue((float)(sizeF.Width / 2 + offsetX), 2, 1);
                points.SetValue((float)(sizeF.Height / 2 + offsetY), 2, 2);

                // Point 3 returns to the centre, closing the triangle outline.
                points.SetValue(sizeF.Width / 2,  3, 1);
                points.SetValue(sizeF.Height / 2, 3, 2);

                var shape = slide.Shapes.AddPolyline(points);
                shape.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(lineColorPicker.Value);
                shape.Line.Weight = Convert.ToSingle(lineWeightBox.Text);

                shape.Line.DashStyle = dashStyle;

                // The fill colour is applied only when the closed-shape box is checked; otherwise
                // the fill is hidden and only the outline shows.
                if (closedShapeCheckBox.Checked)
                {
                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    shape.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(fillColorPicker.Value);
                }
                else
                {
                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                }

                shapes.Add(shape);
            }

            // Alignment runs once over the full list; with a count of zero or less the loop adds
            // nothing and the list is empty.
            AlignCreatedShapes(shapes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateArtShape()
        {
            DrawArtShape();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SettArtValue(Imaging2.ImageSet ampParam)
        {

            if (ampParam == null)
            {
                return;
            }

            // Each group is applied only if its list is long enough; a shorter list leaves those
            // inputs unchanged. Weights map to length, angle, length step and line weight, in that
            // order.
            if (ampParam.Weights.Count >= 4)
            {
                lengthBox.Text = ampParam.Weights[0].ToString();
                angleBox.Text = ampParam.Weights[1].ToString();
                lengthStepBox.Text = ampParam.Weights[2].ToString();
                lineWeightBox.Text = ampParam.Weights[3].ToString();
            }

            if (ampParam.Indices.Count >= 2)
            {
                // Indices hold the triangle count and the dash-style combo position.
                countBox.Text = ampParam.Indices[0].ToString();
                dashStyleCombo.SelectedIndex = ampParam.Indices[1];
            }

            if (ampParam.Palette.Count >= 2)
            {
                lineColorPicker.Value = ampParam.Palette[0];
                fillColorPicker.Value = ampParam.Palette[1];
            }

            if (ampParam.Flags.Count >= 2)
            {
                // Both radios are set so that exactly one mode is checked: Flags[0] true selects
                // ray mode. Flags[1] sets the closed-shape box.
                rayRadio.Checked = ampParam.Flags[0];
                sectorRadio.Checked = !ampParam.Flags[0];

                closedShapeCheckBox.Checked = ampParam.Flags[1];
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void settingsButton_Click(object ampSender, EventArgs ampE)
        {
            UpdateHeight();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateHeight()
        {
            // When pushed, the panel shows the whole layout including the style rows; otherwise it
            // ends at the bottom of the settings button, hiding the style section below it.
            Height = settingsButton.Pushed ? mainLayout.Height : settingsButton.Bottom;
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
    }
}
