/*
 * Holds one slide's shape groups, group renderers, label settings and page writers, and writes
 * them out as image files. Callers fill the state through the get/set pairs first; the export and
 * query methods only read it. ExportPages passes a path built from a resource-string directory
 * plus the current time to each page region and to both range markers. SaveGroupImage draws either
 * the group renderers or a fallback view of group bounds, coloured member outlines and a legend
 * into one bitmap. GetConnectorPoints turns the label kind and the numbered, labelled and bordered
 * flags into a list of arrange modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
namespace SlideRendering
{
      internal class SlideLayoutExporter
    {
        List<List<Diagram.Shape2>> groups;
        List<Layout4.LayoutNode> groupRenderers;
        /// <summary>
        /// Starts at -1, outside the enum's named range, to mean "no label kind"; HasLabelKind
        /// tests for that and GetConnectorPoints returns an empty list for it.
        /// </summary>
        AlignmentMode labelKind;
        bool isLabelled;
        bool isNumbered;
        bool isBordered;
        List<Packing.BoundingRegion> pageWriters;
        PageMarking.RangeMarker summaryWriter;
        PageMarking.RangeMarker indexWriter;
        Dictionary<int, Diagram.Shape2> shapesById;
        /// <summary>
        /// Only stored and returned here; GetShapesByIds takes its own id list rather than reading
        /// this one.
        /// </summary>
        List<int> shapeIds;
        SizeF slideSize;
        /// <summary>
        /// pageNumber and pageTotal are only stored and returned within this class.
        /// </summary>
        int pageNumber;
        int pageTotal;
        public SlideLayoutExporter()
        {
            groups = new List<List<Diagram.Shape2>>();
            groupRenderers = new List<Layout4.LayoutNode>();
            labelKind = (AlignmentMode)(-1);
            shapesById = new Dictionary<int, Diagram.Shape2>();
            shapeIds = new List<int>();
            slideSize = Size.Empty;
        }
        public List<List<Diagram.Shape2>> Groups
        {
            get { return groups; }
            set { groups = value; }
        }
        public List<Layout4.LayoutNode> GetGroupRenderers()
        {
            return groupRenderers;
        }
        public void SetGroupRenderers(List<Layout4.LayoutNode> a)
        {
            groupRenderers = a;
        }
        internal AlignmentMode GetLabelKind()
        {
            return labelKind;
        }
        internal void SetLabelKind(AlignmentMode a)
        {
            labelKind = a;
        }
        public bool GetIsLabelled()
        {
            return isLabelled;
        }
        public void SetIsLabelled(bool a)
        {
            isLabelled = a;
        }
        public bool GetIsNumbered()
        {
            return isNumbered;
        }
        public void SetIsNumbered(bool a)
        {
            isNumbered = a;
        }
        public bool GetIsBordered()
        {
            return isBordered;
        }
        public void SetIsBordered(bool a)
        {
            isBordered = a;
        }
        public List<Packing.BoundingRegion> GetPageWriters()
        {
            return pageWriters;
        }
        public void SetPageWriters(List<Packing.BoundingRegion> a)
        {
            pageWriters = a;
        }
        public PageMarking.RangeMarker GetSummaryWriter()
        {
            return summaryWriter;
        }
        public void SetSummaryWriter(PageMarking.RangeMarker a)
        {
            summaryWriter = a;
        }
        public PageMarking.RangeMarker GetIndexWriter()
        {
            return indexWriter;
        }
        public void SetIndexWriter(PageMarking.RangeMarker a)
        {
            indexWriter = a;
        }
        public Dictionary<int, Diagram.Shape2> GetShapesById()
        {
            return shapesById;
        }
        public void SetShapesById(Dictionary<int, Diagram.Shape2> a)
        {
            shapesById = a;
        }
        public List<int> GetShapeIds()
        {
            return shapeIds;
        }
        public void SetShapeIds(List<int> a)
        {
            shapeIds = a;
        }
        public SizeF SlideSize
        {
            get
            {
                return slideSize;
            }
            set
            {
                slideSize = value;
            }
        }
        public int GetPageNumber()
        {
            return pageNumber;
        }
        public void SetPageNumber(int a)
        {
            pageNumber = a;
        }
        public int GetPageTotal()
        {
            return pageTotal;
        }
        public void SetPageTotal(int a)
        {
            pageTotal = a;
        }
        /// <summary>
        /// Writes one file set per page region, then the summary and index markers, all under a
        /// shared time-stamped path prefix.
        /// </summary>
        public void ExportPages()
        {
            // With no page writers nothing is written, and the marker writers are not called
            // either.
            if (pageWriters == null || pageWriters.Count == 0)
            {
                return;
            }
            try
            {
                string output_path = Resources3.StringTable.GetString2(68412);
                if (!System.IO.Directory.Exists(output_path))
                {
                    System.IO.Directory.CreateDirectory(output_path);
                }
                // The current time, formatted by a resource string, is appended to the directory
                // path so each run gets its own prefix.
                output_path = output_path + System.DateTime.Now.ToString(Resources3.StringTable.GetString2(68432));
                // Starts at 0 and is incremented before use, so the first page region is saved
                // with count 1.
                int index = 0;
                foreach (Packing.BoundingRegion sp in pageWriters)
                {
                    index++;
                    sp.SaveWithCount(output_path + Resources3.StringTable.GetString2(68466), index, slideSize);
                }
                // The summary marker gets true and the index marker false for the same flag; both
                // receive the same path suffix as the page regions.
                summaryWriter.DrawMarkers(output_path + Resources3.StringTable.GetString2(68466), true, slideSize);
                indexWriter.DrawMarkers(output_path + Resources3.StringTable.GetString2(68466), false, slideSize);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Renders all groups into one bitmap saved under a time-stamped name; nothing happens when
        /// Groups is null or empty.
        /// </summary>
        public void SaveGroupImage()
        {
            if (Groups != null && Groups.Count > 0)
            {
                string output_path = Resources3.StringTable.GetString2(68412);
                if (!System.IO.Directory.Exists(output_path))
                {
                    System.IO.Directory.CreateDirectory(output_path);
                }
                output_path = output_path + System.DateTime.Now.ToString(Resources3.StringTable.GetString2(68432));
                var size = slideSize;
                // A 50-pixel strip on the left holds the legend, so the bitmap is 50 pixels wider
                // than the slide and every shape is drawn shifted right by 50.
                var legendWidth = 50;
                using (Bitmap bmp = new Bitmap((int)size.Width + legendWidth, (int)size.Height))
                {
                    var g = Graphics.FromImage(bmp);
                    g.Clear(Color.White);
                    if (GetGroupRenderers() != null && GetGroupRenderers().Count > 0)
                    {
                        // One pen list is passed by ref to every renderer, so pens added by one
                        // renderer are available to the ones after it.
                        List<Pen> pens = new List<Pen>();
                        foreach (var itgroup in GetGroupRenderers())
                        {
                            itgroup.DrawTree(g, ref pens, size);
                        }
                    }
                    else
                    {
                        List<Color> colorlist = new List<Color>();
                        List<Pen> pencolorlist = new List<Pen>();
                        // Seeded from a new Guid's hash, so colours differ from one call to the
                        // next.
                        var random = new Random(Guid.NewGuid().GetHashCode());
                        // One colour is made for each member position of the largest group. A member
                        // at position i in any group uses colour i.
                        int memberCount = Groups.Max(grp => grp.Count);
                        for (int i = 0; i < memberCount; i++)
                        {
                            int rColor = random.Next(256);
                            int gColor = random.Next(256);
                            int bColor = random.Next(256);
                            // A colour whose channels sum above 500 is rejected and the same slot
                            // is drawn again; for example (200, 200, 150) sums to 550 and is
                            // retried, while (100, 150, 200) sums to 450 and is kept. This keeps
                            // every colour dark enough for the white legend digits drawn on it.
                            if (rColor + gColor + bColor > 500)
                            {
                                i--;
                                continue;
                            }
                            var color = Color.FromArgb(rColor, gColor, bColor);
                            colorlist.Add(color);
                            Pen pen = new Pen(color);
                            pen.Width = 2;
                            pencolorlist.Add(pen);
                        }
                        // Group backgrounds are all filled before any outline is drawn, so a later
                        // group's fill cannot cover an earlier group's outlines.
                        foreach (var groups in Groups)
                        {
                            // Bounds are in slide coordinates; only X is shifted by the legend
                            // width because the legend strip adds no height.
                            var bounds = GetGroupBounds(groups);
                            bounds.X = bounds.X + legendWidth;
                            g.FillRectangle(Brushes.LightPink, bounds);
                        }
                        foreach (var groups in Groups)
                        {
                            for (int i = 0; i < groups.Count; i++)
                            {
                                var rect = groups[i].GetBounds();
                                // The pen is chosen by the member's position in its group, so the
                                // second shape of every group shares colour 2 in the legend.
                                g.DrawRectangle(pencolorlist[i], rect.X + legendWidth, rect.Y, rect.Width, rect.Height);
                            }
                        }
                        Font font = new Font(SystemFonts.DefaultFont.FontFamily, 15);
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        string w_Drawing_text = "";
                        // The legend heading is a resource string chosen by the label kind; any
                        // kind without its own case, including -1, uses the default string.
                        switch (labelKind)
                        {
                            case AlignmentMode.MarkerUp:
                                w_Drawing_text = Resources3.StringTable.GetString2(68480);
                                break;
                            case AlignmentMode.MarkerDown:
                                w_Drawing_text = Resources3.StringTable.GetString2(68488);
                                break;
                            case AlignmentMode.MarkerRight:
                                w_Drawing_text = Resources3.StringTable.GetString2(68496);
                                break;
                            case AlignmentMode.MarkerLeft:
                                w_Drawing_text = Resources3.StringTable.GetString2(68504);
                                break;
                            default:
                                w_Drawing_text = Resources3.StringTable.GetString2(68512);
                                break;
                        }
                        g.DrawString(w_Drawing_text, font, Brushes.Black, new Rectangle(5, 10, 50, 20), sf);
                        for (int i = 0; i < colorlist.Count; i++)
                        {
                            // Legend swatches stack downwards under the heading, 25 pixels apart:
                            // position 0 sits at y 35, position 1 at y 60.
                            Rectangle rect = new Rectangle(10, 10 + (i + 1) * 25, 40, 20);
                            g.FillRectangle(new SolidBrush(colorlist[i]), rect);
                            g.DrawRectangle(pencolorlist[i], rect);
                            g.DrawString((i + 1).ToString(), font, Brushes.White, rect, sf);
                        }
                    }
                    // The Graphics is disposed before saving so all drawing is finished; the
                    // bitmap itself is disposed by the using block.
                    g.Dispose();
                    bmp.Save(output_path + Resources3.StringTable.GetString2(68518));
                }
            }
        }
        /// <summary>
        /// Returns true only when every shape in the map reports GetHidden as true, stopping at the
        /// first one that does not. A null map gives false; an empty map gives true.
        /// </summary>
        public bool AreAllShapesValid()
        {
            if (GetShapesById() == null)
            {
                return false;
            }
            bool allValid = true;
            foreach (var it in GetShapesById().Values)
            {
                allValid = allValid && it.GetHidden();
                if (!allValid)
                {
                    break;
                }
            }
            return allValid;
        }
        /// <summary>
        /// Looks up the given ids in order and skips those not in the map, so the result may be
        /// shorter than ids; a repeated id adds the same shape twice. A null map gives an empty
        /// list.
        /// </summary>
        public List<Diagram.Shape2> GetShapesByIds(List<int> ids)
        {
            List<Diagram.Shape2> shapes = new List<Diagram.Shape2>();
            if (GetShapesById() != null)
            {
                foreach (int it in ids)
                {
                    if (GetShapesById().ContainsKey(it))
                    {
                        shapes.Add(GetShapesById()[it]);
                    }
                }
            }
            return shapes;
        }
        internal static RectangleF GetGroupBounds(List<Diagram.Shape2> list)
        {
            return GetShapeBounds(list.ToArray());
        }
        /// <summary>
        /// Returns the smallest rectangle containing every shape's bounds, or an empty rectangle
        /// for a null or empty array.
        /// </summary>
        internal static RectangleF GetShapeBounds(Diagram.Shape2[] shapes)
        {
            if (shapes == null || shapes.Length == 0)
            {
                return Rectangle.Empty;
            }
            // Seeding with the first shape's edges makes revisiting it in the loop harmless. For
            // shapes at (0,0,10,10) and (5,20,10,5) the result is left 0, top 0, right 15, bottom
            // 25, i.e. (0, 0, 15, 25).
            float left = shapes[0].GetBounds().Left, right = shapes[0].GetBounds().Right, top = shapes[0].GetBounds().Top, bottom = shapes[0].GetBounds().Bottom;
            foreach (Diagram.Shape2 it in shapes)
            {
                left = Math.Min(left, it.GetBounds().Left);
                right = Math.Max(right, it.GetBounds().Right);
                top = Math.Min(top, it.GetBounds().Top);
                bottom = Math.Max(bottom, it.GetBounds().Bottom);
            }
            return new RectangleF(left, top, right - left, bottom - top);
        }
        internal bool HasLabelKind()
        {
            return (int)labelKind >= 0;
        }
        /// <summary>
        /// Picks the arrange modes that apply to the current label kind and flags; any kind not
        /// handled below, including the unset -1, gives an empty list.
        /// </summary>
        internal List<ArrangeMode> GetConnectorPoints()
        {
            List<ArrangeMode> modes = new List<ArrangeMode>();
            int kind = (int)labelKind;
            // Label kinds whose integer value is 0 to 5 share one set of rules; the Circle and
            // ZGroupRight branches are reached only when the value is outside that range.
            if (kind >= 0 && kind <= 5)
            {
                // With both flags set, the list is the four edge alignments followed by the four
                // outside or "then" modes, eight in all. With neither flag set the list stays
                // empty.
                if (isNumbered && isLabelled)
                {
                    modes.Add(ArrangeMode.AlignLeft);
                    modes.Add(ArrangeMode.AlignRight);
                    modes.Add(ArrangeMode.AlignTop);
                    modes.Add(ArrangeMode.AlignBottom);
                    modes.Add(ArrangeMode.AlignBottomOutside);
                    modes.Add(ArrangeMode.AlignTopOutside);
                    modes.Add(ArrangeMode.TopOutsideThenBottom);
                    modes.Add(ArrangeMode.BottomInsideThenTop);
                }
                else if (isNumbered)
                {
                    modes.Add(ArrangeMode.AlignLeft);
                    modes.Add(ArrangeMode.AlignRight);
                    modes.Add(ArrangeMode.AlignTopOutside);
                    modes.Add(ArrangeMode.BottomInsideThenTop);
                }
                else if (isLabelled)
                {
                    modes.Add(ArrangeMode.AlignTop);
                    modes.Add(ArrangeMode.AlignBottom);
                    modes.Add(ArrangeMode.AlignBottomOutside);
                    modes.Add(ArrangeMode.TopOutsideThenBottom);
                }
            }
            else if (labelKind == AlignmentMode.Circle)
            {
                // For Circle with both flags set only the four outside or "then" modes are
                // offered, without the plain edge alignments; the single-flag cases match the 0 to
                // 5 range.
                if (isNumbered && isLabelled)
                {
                    modes.Add(ArrangeMode.AlignBottomOutside);
                    modes.Add(ArrangeMode.AlignTopOutside);
                    modes.Add(ArrangeMode.TopOutsideThenBottom);
                    modes.Add(ArrangeMode.BottomInsideThenTop);
                }
                else if (isNumbered)
                {
                    modes.Add(ArrangeMode.AlignLeft);
                    modes.Add(ArrangeMode.AlignRight);
                    modes.Add(ArrangeMode.AlignTopOutside);
                    modes.Add(ArrangeMode.BottomInsideThenTop);
                }
                else if (isLabelled)
                {
                    modes.Add(ArrangeMode.AlignTop);
                    modes.Add(ArrangeMode.AlignBottom);
                    modes.Add(ArrangeMode.AlignBottomOutside);
                    modes.Add(ArrangeMode.TopOutsideThenBottom);
                }
            }
            else if (labelKind == AlignmentMode.ZGroupRight)
            {
                // This kind ignores the numbered and labelled flags and always offers the three
                // equal-size modes; merging is added only when isBordered is set, giving four
                // modes.
                modes.Add(ArrangeMode.ToEqualHeight);
                modes.Add(ArrangeMode.ToEqualWidth);
                modes.Add(ArrangeMode.ToEqualBox);
                if (isBordered)
                {
                    modes.Add(ArrangeMode.MergeShapes);
                }
            }
            return modes;
        }
    }
}
