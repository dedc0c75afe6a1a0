/*
 * Builds mosaics out of shapes and sets gradient fills, and finds tagged filled background shapes
 * on slide layouts. CreateMosaic exports a shape to a bitmap and splits it into a grid of cells.
 * It reduces each cell's pixels to one colour and adds a matching autoshape on the owning slide;
 * MosaicShapes runs it with fixed settings for each shape in a range. ApplyGradientFill and the
 * three SetGradient methods change a shape's gradient, and the last three pass their values to
 * WriteGradientXmlAndPaste only when the fill is already a gradient. The layout queries scan
 * custom layouts for shapes with a visible solid or gradient fill that carry the tag from
 * StringTable entry 62742.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Quantization;
using PowerPointTools2;
using SlideGridLayout;
using Conversion;
using Resources3;
using DrawingColor = System.Drawing.Color;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateMosaic(Shape sp, System.Drawing.Size blockSize, int yOffset = 0, int xOffset = 0, MsoAutoShapeType vMsoAutoShapeType = MsoAutoShapeType.msoShapeRectangle, bool boolAutoAdjust = true, MsoLineDashStyle vMsoLineDashStyle = MsoLineDashStyle.msoLineSolid, int lineColor = 16777215, bool grayscale = false, bool dither = false, bool transparency = false)
        {
            // The export is requested at the shape's own width and height. Pixel coordinates from
            // the bitmap are later added straight to the shape's Left and Top, so one pixel is
            // placed as one slide unit.
            string curTempImagePath = SlideLayoutHelper.ExportShapeImage(sp, Convert.ToInt32(sp.Width), Convert.ToInt32(sp.Height), 0);

            Bitmap bmp = (Bitmap)System.Drawing.Image.FromFile(curTempImagePath);

            // Float division followed by rounding up gives the column count, so a partial column
            // at the right edge still gets a cell. For example, width 103 with blocks of 5 and no
            // gap gives 20.6, which becomes 21 columns.
            float blockNumW = sp.Width / (blockSize.Width + xOffset);

            int blockNumWInt = (int)blockNumW;
            if ((blockNumW - blockNumWInt) != 0)
                blockNumWInt++;

            float blockNumH = sp.Height / (blockSize.Height + yOffset);

            int blockNumHInt = (int)blockNumH;
            if ((blockNumH - blockNumHInt) != 0)
                blockNumHInt++;

            System.Drawing.Color pixColor;

            // The top-left pixel is the reference colour. Cells whose own top-left pixel matches
            // it are treated as background and produce no tile.
            System.Drawing.Color firstPix = bmp.GetPixel(0, 0);

            List<BoundsColor> rects = new List<BoundsColor>();

            for (int i = 0; i < blockNumHInt; i++)
            {
                for (int j = 0; j < blockNumWInt; j++)
                {
                    int curLeft = j * (blockSize.Width + xOffset);
                    int curTop = i * (blockSize.Height + yOffset);

                    try
                    {
                        // Cells starting outside the bitmap are skipped. A cell starting exactly
                        // on the right or bottom edge makes GetPixel throw, and the empty catch
                        // below drops just that cell.
                        if (curLeft > bmp.Width || curLeft < 0 || curTop > bmp.Height || curTop < 0)
                        {
                            continue;
                        }

                        pixColor = bmp.GetPixel(curLeft, curTop);
                        // The cell at the origin always matches the reference, so it is kept only
                        // when the reference pixel is not white.
                        if (pixColor != firstPix || curLeft == 0 && curTop == 0 && firstPix != DrawingColor.White)
                        {
                            List<int> reccently2 = new List<int>();
                            // Pixels past the bitmap edge throw and are skipped by the inner
                            // catch, so partial edge cells average only their in-range pixels.
                            // Fully transparent pixels are left out of the sample.
                            for (int m = curLeft; m < curLeft + blockSize.Width; m++)
                            {
                                for (int n = curTop; n < curTop + blockSize.Height; n++)
                                {
                                    try
                                    {
                                        System.Drawing.Color ccc = bmp.GetPixel(m, n);
                                        if (ccc.A == 0)
                                            continue;

                                        reccently2.Add(ccc.ToArgb());
                                    }
                                    catch { }
                                }
                            }

                            ColorQuantizer quantizer = new ColorQuantizer(reccently2.ToArray(), 10);

                            var clusters = quantizer.clusterAverage();

                            // Only the first palette entry with all channels in 0–255 is used, and
                            // the break after the Add stops the loop. Each cell therefore adds at
                            // most one tile.
                            foreach (ColorQuantizer.PaletteEntry cc in clusters)
                            {
                                if (!(cc.R >= 0 && cc.G >= 0 && cc.B >= 0 && cc.R <= 255 && cc.G <= 255 && cc.B <= 255))
                                    continue;

                                DrawingColor color = System.Drawing.Color.FromArgb(cc.R, cc.G, cc.B);
                                Rectangle rect = new Rectangle(curLeft, curTop, blockSize.Width, blockSize.Height);
                                if (grayscale)
                                {
                                    // Grey uses the 0.299/0.587/0.114 luma weights on the cluster
                                    // colour.
                                    int grayCol = Convert.ToInt32(cc.R * 0.299 + cc.G * 0.587 + cc.B * 0.114);
                                    color = System.Drawing.Color.FromArgb(grayCol, grayCol, grayCol);
                                }

                                if (dither)
                                {
                                    // Dithering shrinks the tile around the cell centre in
                                    // proportion to darkness, so black fills the whole cell and
                                    // white gives a zero-size tile. For example, grey 128 in a 5×5
                                    // cell gives a factor of 127/255 ≈ 0.498, then a side of 2 and
                                    // an inset of (5 - 2) / 2 = 1. The size comes from the cluster
                                    // colour, so it is the same whether or not grayscale is set.
                                    int grayCol = Convert.ToInt32(cc.R * 0.299 + cc.G * 0.587 + cc.B * 0.114);
                                    float ff = (255.0f - grayCol) / 255;
                                    int wSqare = Convert.ToInt32(ff * blockSize.Width);
                                    int hSqare = Convert.ToInt32(ff * blockSize.Height);
                                    rect = new Rectangle(curLeft + (blockSize.Width - wSqare) / 2, curTop + (blockSize.Height - hSqare) / 2, wSqare, hSqare);
                                }
                                rects.Add(new BoundsColor(rect, color));
                                break;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }

            Slide curSl = PowerPointHelpers.GetOwningSlide(sp);

            List<Shape> newRects = new List<Shape>();
            foreach (BoundsColor ii in rects)
            {
                // Cell bounds are relative to the bitmap, so the source shape's position is added
                // to place each tile over it.
                Shape newRect = curSl.Shapes.AddShape(vMsoAutoShapeType, ii.Bounds.Left + sp.Left, ii.Bounds.Top + sp.Top, ii.Bounds.Width, ii.Bounds.Height);
                TagShapeName(newRect, -1, StringTable.GetString2(60354));
                // PowerPoint's RGB properties take a BGR-ordered integer, hence the conversion
                // from the Drawing colour.
                newRect.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(ii.Tint);

                if (boolAutoAdjust)
                {
                    newRect.Line.ForeColor.RGB = lineColor; //ffffff
                    newRect.Line.DashStyle = vMsoLineDashStyle;  //选用MsoLineDashStyle 默认设置为msoLineSolid实线
                    newRect.Line.Weight = 0.1f;
                }
                else
                {
                    newRect.Line.Visible = MsoTriState.msoFalse;
                }

                newRects.Add(newRect);
            }

            if (transparency)
            {
                // Select with msoTrue replaces the current selection and the rest are added with
                // msoFalse. The group made from the selection therefore holds only the new tiles.
                newRects[0].Select(MsoTriState.msoTrue);
                for (int ik = 1; ik < newRects.Count; ik++)
                    newRects[ik].Select(MsoTriState.msoFalse);
                PowerPointHelpers.GetSelectedShapeRange().Group();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MosaicShapes(ShapeRange shapes)
        {
            // Every shape gets a 5×5 grid with no gaps. Index 0 picks the oval tile shape, with
            // borders on and without grayscale, dithering or grouping.
            System.Drawing.Size blockSize = new System.Drawing.Size(5, 5);
            int yOffset = 0;
            int xOffset = 0;
            MsoAutoShapeType[] shapeTypes = new MsoAutoShapeType[]{
                MsoAutoShapeType.msoShapeOval,
                MsoAutoShapeType.msoShapeRectangle ,
                MsoAutoShapeType.msoShapeDiamond,
                MsoAutoShapeType.msoShape5pointStar
            };

            int shapeTypeId = 0;
            MsoAutoShapeType shapeTypee = shapeTypes[shapeTypeId];
            bool boolAutoAdjust = true;
            // Called once for the whole range before any mosaic is built.
            TagShapeRangeNames(shapes);
            {

                foreach (Shape sp in shapes)
                {

                    CreateMosaic(sp, blockSize, yOffset, xOffset, shapeTypee, boolAutoAdjust, MsoLineDashStyle.msoLineSolid, 16777215, false, false, false);
                }
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ApplyGradientFill(Shape shapee, Dictionary<float, List<float>> dictFillEffect, ref bool isBackgroundColorWhite, float gradientAngelll = -1, bool isCover = false)
        {
            // A single entry gives a one-colour gradient. The key becomes the first stop's
            // position, the first list value its BGR colour and the second its opacity.
            if (dictFillEffect.Count == 1)
            {
                shapee.Fill.OneColorGradient(MsoGradientStyle.msoGradientVertical, 1, 0);
                var kv = dictFillEffect.ElementAt(0);
                List<float> listColor = kv.Value;

                // The dictionary key becomes the stop position.
                shapee.Fill.GradientStops[1].Position = (dictFillEffect.ElementAt(0).Key);

                if (listColor.Count > 0)
                    shapee.Fill.GradientStops[1].Color.RGB = ((int)listColor[0]);
                if (listColor.Count > 1)
                    shapee.Fill.GradientStops[1].Transparency = 1f - listColor[1];

                // In the one-colour case the flag is set to true whatever colour was written.
                isBackgroundColorWhite = true;

                return SyvoMex.HRESULT.S_OK;
            }

            if (dictFillEffect.Count > 1)
            {
                // The generator is seeded from the hash code of a new provider object. It is used
                // only when the angle argument is -2.
                Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                if (isCover)
                {
                    // A cover fill radiates from the centre, and SetGradientVariant then rewrites
                    // the gradient with the value 1, because the fill type is now a gradient.
                    shapee.Fill.TwoColorGradient(MsoGradientStyle.msoGradientFromCenter, 2);
                    GetInstance().SetGradientVariant(shapee, 1);
                }
                else
                {
                    shapee.Fill.TwoColorGradient(MsoGradientStyle.msoGradientVertical, 1);
                }

                if (!isCover)
                {
                    // -2 picks a random angle in [0, 360), -1 keeps the style's default angle, and
                    // any other value is used as given. The angle is never changed for cover
                    // fills.
                    if (gradientAngelll == -2)
                    {
                        shapee.Fill.GradientAngle = (float)(rand.NextDouble() * 360);
                    }
                    else if (gradientAngelll != -1)
                    {
                        shapee.Fill.GradientAngle = (gradientAngelll);
                    }
                }

                // Stops are matched to entries by dictionary index, so a skipped entry with a
                // negative key still uses up its stop number. Its stop keeps the colour set by
                // TwoColorGradient.
                for (int i = 0; i < dictFillEffect.Count; i++)
                {
                    var kv = dictFillEffect.ElementAt(i);
                    float stop = kv.Key;
                    if (stop < 0)
                    {
                        continue;
                    }
                    int colori = -1;
                    float colorT = 0;
                    List<float> listColor = dictFillEffect.ElementAt(i).Value;
                    if (listColor.Count > 0)
                        colori = (int)listColor[0];
                    if (listColor.Count > 1)
                        colorT = 1f - listColor[1];

                    // Entries with an empty list keep colori at -1 and change nothing.
                    if (colori != -1)
                    {
                        var color = ColorMatcher.FromBgrHex(colori);
                        // The flag ends up reflecting the last coloured entry, which counts as
                        // white only when every channel is above 245.
                        isBackgroundColorWhite = color.R > 245 && color.G > 245 && color.B > 245;
                        if (i >= shapee.Fill.GradientStops.Count)
                        {
                            // Entries past the existing stops are appended. An index of -1 adds
                            // the stop at the end of the collection.
                            shapee.Fill.GradientStops.Insert(colori, stop, colorT, -1);
                            continue;
                        }
                        // Gradient stops are 1-based, so entry i updates stop i + 1.
                        shapee.Fill.GradientStops[i + 1].Position = (stop);
                        shapee.Fill.GradientStops[i + 1].Color.RGB = colori;
                        shapee.Fill.GradientStops[i + 1].Transparency = colorT;
                    }
                }

                return SyvoMex.HRESULT.S_OK;
            }

            // Reached only for an empty dictionary.
            return SyvoMex.HRESULT.S_FAILED;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Shape FindFirstFilledLayoutShape()
        {
            Shape background = null;
            // Only the layout of each selected slide is searched, and the first shape with a
            // visible solid or gradient fill and the tag is returned. The result is null when
            // there is no selection or no match.
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                SlideRange slideRangeOfAll = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide slide in slideRangeOfAll)
                {
                    foreach (Shape shp in slide.CustomLayout.Shapes)
                    {
                        if (shp.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if (shp.Fill.Type == MsoFillType.msoFillSolid || shp.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                if (PowerPointHelpers.ShapeHasTag(shp, StringTable.GetString2(62742)))
                                {
                                    background = shp;
                                    return background;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<CustomLayout> GetFilledLayouts(Slide slide)
        {
            // Each custom layout of the slide's master is added at most once, because the break
            // stops at its first matching shape. A null slide gives an empty list, and any
            // exception returns the layouts collected so far.
            List<CustomLayout> layoutBackgroundDict = new List<CustomLayout>();
            try
            {
                if (slide != null)
                {
                    if (slide.Design.SlideMaster.CustomLayouts != null)
                    {
                        foreach (CustomLayout csLayout in slide.Design.SlideMaster.CustomLayouts)
                        {
                            var shps = csLayout.Shapes;
                            foreach (Shape shp in shps)
                            {
                                if (shp.Fill.Visible == MsoTriState.msoTrue)
                                {
                                    if (shp.Fill.Type == MsoFillType.msoFillSolid || shp.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        if (PowerPointHelpers.ShapeHasTag(shp, StringTable.GetString2(62742)))
                                        {
                                            layoutBackgroundDict.Add(csLayout);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return layoutBackgroundDict;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeRange GetLayoutFilledShapes(Shape shps)
        {
            List<Shape> background = new List<Shape>();
            // Works only when the given shape sits on a custom layout; otherwise the result is
            // null. The tag alone decides here, without the fill checks the other queries apply.
            CustomLayout layoutBackgroundDict = shps.Parent as CustomLayout;
            if (layoutBackgroundDict != null)
            {
                foreach (Shape shp in layoutBackgroundDict.Shapes)
                {

                    if (PowerPointHelpers.ShapeHasTag(shp, StringTable.GetString2(62742)))
                    {
                        background.Add(shp);
                    }

                }

                if (background.Count > 0)
                {
                    return PowerPointHelpers.ToShapeRange(background);
                }
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFilledShapes()
        {
            List<Shape> background = new List<Shape>();
            // With no slide range the selected slides are searched, and their masters' layouts
            // too. onlyOne stops at the first match on a slide's own layout only.
            background = GetInstance().GetFilledBackgroundShapes(null, true);

            if (background != null && background.Count > 0)
            {
                return true;
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFilledShapesIn(SlideRange ss)
        {
            // A null range returns false here instead of falling back to the selected slides.
            if (ss == null)
            {
                return false;
            }
            List<Shape> background = new List<Shape>();
            // Passing a range skips the master-layout scan, so only each slide's own layout is
            // checked.
            background = GetInstance().GetFilledBackgroundShapes(ss, true);

            if (background != null && background.Count > 0)
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Shape> GetFilledBackgroundShapes(SlideRange ss = null, bool onlyOne = false)
        {
            // With no active presentation the list stays empty.
            List<Shape> background = new List<Shape>();
            if (PowerPointHelpers.HasActivePresentation())
            {

                // True only when the slides came from the selection. In that case every layout of
                // each slide's master is also scanned.
                bool oriInPaste = true;
                if (ss == null)
                {
                    ss = PowerPointHelpers.GetSelectedSlides();
                }
                else
                {
                    oriInPaste = false;
                }
                if (ss != null)
                {
                    foreach (Slide slide in ss)
                    {
                        if (slide.CustomLayout != null && slide.CustomLayout.Shapes != null)
                        {
                            foreach (Shape sp in slide.CustomLayout.Shapes)
                            {
                                if (sp.Fill.Visible == MsoTriState.msoTrue)
                                {
                                    if (sp.Fill.Type == MsoFillType.msoFillSolid || sp.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        if (PowerPointHelpers.ShapeHasTag(sp, StringTable.GetString2(62742)))
                                        {
                                            // Shapes are de-duplicated by name, so two layouts
                                            // holding shapes with the same name add only the
                                            // first.
                                            if (background.FindIndex(sp1 => sp1.Name == sp.Name) == -1)
                                                background.Add(sp);

                                            // Returns as soon as one match is found on a slide's
                                            // own layout. The master-layout loop below has no such
                                            // exit, so it can add several.
                                            if (onlyOne)
                                                return background;
                                        }
                                    }
                                }
                            }

                        }

                        if (oriInPaste && slide.Design != null && slide.Design.SlideMaster != null && slide.Design.SlideMaster.CustomLayouts != null)
                        {

                            foreach (CustomLayout layout in slide.Design.SlideMaster.CustomLayouts)
                            {
                                if (layout.Shapes != null)
                                {
                                    foreach (Shape sp in layout.Shapes)
                                    {
                                        if (sp.Fill.Visible == MsoTriState.msoTrue)
                                        {
                                            if (sp.Fill.Type == MsoFillType.msoFillSolid || sp.Fill.Type == MsoFillType.msoFillGradient)
                                            {
                                                if (PowerPointHelpers.ShapeHasTag(sp, StringTable.GetString2(62742)))
                                                {
                                                    if (background.FindIndex(sp1 => sp1.Name == sp.Name) == -1)
                                                        background.Add(sp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return background;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGradientPosition(Shape shp, PointF offset)
        {
            if (shp.Fill.Type != MsoFillType.msoFillGradient)
                return;

            // Offsets are scaled by 1000 and the opposite edges are filled in so each pair sums to
            // 100000. For example, offset (25, 40) gives left 25000, top 40000, right 75000 and
            // bottom 60000.
            int x = Convert.ToInt32(offset.X * 1000);
            int y = Convert.ToInt32(offset.Y * 1000);
            int right = 100000 - x;
            int bottom = 100000 - y;

            WriteGradientXmlAndPaste(shp, false, -1, x, y, right, bottom);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGradientAngle(Shape shp, PointF offset)
        {
            if (shp.Fill.Type != MsoFillType.msoFillGradient)
                return;

            // X is scaled by 60000 and Y is passed unscaled, so an offset of (45, 3) sends 2700000
            // and 3. The last two arguments are -1.
            int x = Convert.ToInt32(offset.X * 60000);
            int top = Convert.ToInt32(offset.Y);
            WriteGradientXmlAndPaste(shp, false, 0, x, top, -1, -1);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGradientVariant(Shape Shpe, int rotateWithShape)
        {
            if (Shpe.Fill.Type != MsoFillType.msoFillGradient)
                return;

            // A value of 0 does nothing. Any other value is passed on with -1 for every other
            // argument.
            if (rotateWithShape == 0)
                return;

            WriteGradientXmlAndPaste(Shpe, false, rotateWithShape, -1, -1, -1, -1);
        }
    }


}
