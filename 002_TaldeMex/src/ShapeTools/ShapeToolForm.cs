/*
 * Builds a topmost tool window whose lists offer six auto-shape types, two move options and the
 * line dash styles, then applies a mosaic to every selected PowerPoint shape. The constructor
 * fills these lists and selects the first entry of each. Apply reads the "w,h" size text, two
 * distances, the chosen shape and dash style, the line color and the check boxes, and passes them
 * to ShapeArranger.CreateMosaic once per selected shape. SizeText_Changed rewrites the size text
 * into a normalized form. The constructor is private, so the form is reached only through
 * GetInstance.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using AnimationModels;
using App.Animation.Shared;
using App.Common;
using Conversion;
using ShapeNameTranslation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using sEtNPwvyKAOc71L5vH6;
using ShapeArrangement;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
#endregion

namespace ShapeTools
{
    internal partial class ShapeToolForm : TitleBarForm
    {
        private ShapeToolForm()
        {
            InitializeComponent();
            TopMost = true;

            cmb_Shape.Items.Clear();
            // Each ValueItem pairs a shape type with its caption; the DisplayMember and
            // ValueMember settings show Caption and bind ObjValue, which ApplyButton_Click casts
            // back to MsoAutoShapeType.
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShapeOval, 
                StringTable.GetString2(168652), null));
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShapeDiamond, 
                StringTable.GetString2(168668), null));
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShapeRectangle, 
                StringTable.GetString2(168660), null));
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShapeHexagon, 
                StringTable.GetString2(398950), null));
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShapeRegularPentagon, 
                StringTable.GetString2(398960), null));
            cmb_Shape.Items.Add(new ValueItem(MsoAutoShapeType.msoShape5pointStar, 
                StringTable.GetString2(168676), null));
            cmb_Shape.DisplayMember = "Caption";
            cmb_Shape.ValueMember = "ObjValue";

            cmb_Move.Items.Clear();
            // Only the position of these entries is used: ApplyButton_Click passes renderType true
            // when index 1 is selected and false when index 0 is selected.
            cmb_Move.Items.Add(StringTable.GetString2(396776));
            cmb_Move.Items.Add(StringTable.GetString2(398970));

            cbxArrow.Items.Clear();
            foreach (MsoLineDashStyle value in Enum.GetValues(typeof(MsoLineDashStyle)))
            {
                // The mixed value is skipped, so only single dash styles are listed, each
                // captioned by the Translator using the enum name as the lookup key.
                if (value != MsoLineDashStyle.msoLineDashStyleMixed)
                {
                    var item = new ValueItem(value, Translator.GetInstance().LookupTranslation(
                        StringTable.GetString2(168694), value.ToString(), true), null);
                    cbxArrow.Items.Add(item);
                }
            }
            cbxArrow.DisplayMember = "Caption";
            cbxArrow.ValueMember = "ObjValue";

            // Starting every list at index 0 gives each one a selected item before the user picks
            // anything.
            cmb_Shape.SelectedIndex = 0;
            cmb_Move.SelectedIndex = 0;
            cbxArrow.SelectedIndex = 0;
        }



        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // The window is hidden first, then Terminated is raised, then the current animation's
            // application is brought back to the front.
            HideWindow();
            RaiseTerminated();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (PowerPointHelpers.HasSelectedSlides(null) 
                && PowerPointHelpers.HasSelectedShapes(null))
            {
                var obj = PowerPointHelpers.GetSelectedShapeRange();
                Int32 w = 5;
                Int32 h = 5;
                
                // The size text has the form "w,h". For example, "4,3" gives Size(4,3). If either
                // part fails to parse, nothing is applied.
                var strs = txt_GSIZE.Text.Split(',');
                
                if(Int32.TryParse(strs[0], out w) && Int32.TryParse(strs[1], out h))
                {
                    System.Drawing.Size s = new System.Drawing.Size(w, h);
                    // Each distance is parsed as a double and rounded to an int by
                    // Convert.ToInt32, which rounds halves to even: 2.5 becomes 2 and 3.5 becomes
                    // 4.
                    var dis1 = Convert.ToInt32(Convert.ToDouble(compute11.Text));
                    var dis2 = Convert.ToInt32(Convert.ToDouble(compute121.Text));
                    ValueItem item = cmb_Shape.SelectedItem as ValueItem;
                    ValueItem item2 = cbxArrow.SelectedItem as ValueItem;
                    var renderType = cmb_Move.SelectedIndex == 1;
                    var withborder = cbxLine.Checked;
                    MsoAutoShapeType shapeType = (MsoAutoShapeType)item.ObjValue;
                    MsoLineDashStyle dashStyle = (MsoLineDashStyle)item2.ObjValue;
                    // The color is converted to BGR hex once and reused for every shape.
                    var lineColor = ColorMatcher.ToBgrHex(SelLineColor.Value);
                    foreach (Shape shape in obj)
                    {
                        ShapeArranger.GetInstance().CreateMosaic(shape, s, dis1, dis2,
                           shapeType, cbxArrowHead.Checked, dashStyle, lineColor, renderType, withborder, cbxArrow2.Checked);
                    }
                }
            }
        }

        private void SizeText_Changed(object sender, EventArgs e)
        {
            if (txt_GSIZE.Text != "")
            {
                Int32 w = 5;
                Int32 h = 5;
                var strs = txt_GSIZE.Text.Split(',');
                // Both parts must parse. Values below 1 are raised to 1, so "0,-3" becomes 1 and
                // 1, and the text is rewritten through a format string.
                if ((strs.Length) >= 1 && Int32.TryParse(strs[0], out w)
                    && (strs.Length) >= 2 && Int32.TryParse(strs[1], out h))
                {
                    w = w < 1 ? 1 : w;
                    h = h < 1 ? 1 : h;
                    txt_GSIZE.Text = string.Format(StringTable.GetString2(61524), w, h);
                    return;
                }   
            }
            // Empty text, a single number or an unparsable part resets the box to a fixed string.
            txt_GSIZE.Text = StringTable.GetString2(398980);
        }
    }
}
