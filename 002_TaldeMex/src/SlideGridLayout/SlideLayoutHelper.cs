/*
 * Lays PowerPoint shapes out on a grid taken from a template shape, which is the last shape of the
 * given range. The template is exported as a PNG the size of its own width and height in points,
 * so pixel offsets can also serve as point offsets. BuildGridCells samples that image on a regular
 * lattice and keeps a cell wherever the sampled pixel is opaque enough. ArrangeMosaic can first
 * merge random cells with edge-sharing neighbours, then stretches one duplicate of the other
 * shapes over each cell. ScatterShapes instead moves the original shapes onto random cells,
 * preferring placements that do not overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Layout;
using PowerPointClipboard;
using PowerPointTools2;
using ShapeArrangement;
using Shuffling;

namespace SlideGridLayout
{
    internal partial class SlideLayoutHelper
    {
        public partial class GridCell
        {
            /// <summary>
            /// Integer rectangle of the cell in template-image pixels; SetBounds rebuilds Corners
            /// and Edges whenever it replaces this.
            /// </summary>
            public System.Drawing.Rectangle Bounds;
            /// <summary>
            /// Rectangle actually covered by a shape scattered onto this cell; ScatterShapes sets
            /// it and tests it against later placements. It starts empty, and the copy constructor
            /// does not carry it over.
            /// </summary>
            public System.Drawing.RectangleF Area;
            /// <summary>
            /// Corners in a fixed order: top-left, bottom-left, top-right, bottom-right, as
            /// SetBounds builds them.
            /// </summary>
            public List<System.Drawing.Point> Corners;
            /// <summary>
            /// Sides indexed 0 left, 1 top, 2 right, 3 bottom; GetMergeDirection turns the matching
            /// index into a MergeDirection, so this order must stay in step with it.
            /// </summary>
            public List<GeometryHelper.LineSegment> Edges;
            /// <summary>
            /// Number of successful merges into this cell; once it exceeds 4, SharesEdgeWith and
            /// MergeWith refuse the cell.
            /// </summary>
            public int MergeCount;
            /// <summary>
            /// Set by ArrangeMosaic when the cell is chosen as a merge base, so it is not chosen
            /// again.
            /// </summary>
            public bool IsSelected;
            /// <summary>
            /// Set by ScatterShapes once a shape has been placed on the cell.
            /// </summary>
            public bool IsOccupied;

            /// <summary>
            /// Builds a cell from its top-left corner and size; the lists are created before
            /// SetBounds fills them.
            /// </summary>
            public GridCell(int x, int y, int width, int height)
            {
                Bounds = new System.Drawing.Rectangle();
                Area = new System.Drawing.RectangleF();
                Corners = new List<System.Drawing.Point>();
                Edges = new List<GeometryHelper.LineSegment>();
                SetBounds(x, y, width, height);
            }

            /// <summary>
            /// Copies bounds, MergeCount and IsSelected, but leaves IsOccupied false and Area
            /// empty.
            /// </summary>
            public GridCell(GridCell hc)
            {
                Bounds = new System.Drawing.Rectangle();
                Area = new System.Drawing.RectangleF();
                Corners = new List<System.Drawing.Point>();
                Edges = new List<GeometryHelper.LineSegment>();
                SetBounds(hc.Bounds.X, hc.Bounds.Y, hc.Bounds.Width, hc.Bounds.Height);
                MergeCount = hc.MergeCount;
                IsSelected = hc.IsSelected;
            }

            /// <summary>
            /// Geometry changes go through here so that Corners and Edges match Bounds for the
            /// adjacency tests. Example: (0,0,20,10) gives corners (0,0), (0,10), (20,0), (20,10).
            /// </summary>
            private void SetBounds(int x, int y, int width, int height)
            {
                Bounds = new System.Drawing.Rectangle(x, y, width, height);
                Corners.Clear();
                Corners.Add(new System.Drawing.Point(x, y));
                Corners.Add(new System.Drawing.Point(x, y + height));
                Corners.Add(new System.Drawing.Point(x + width, y));
                Corners.Add(new System.Drawing.Point(x + width, y + height));
                Edges.Clear();
                Edges.Add(new GeometryHelper.LineSegment(Corners[0], Corners[1]));
                Edges.Add(new GeometryHelper.LineSegment(Corners[0], Corners[2]));
                Edges.Add(new GeometryHelper.LineSegment(Corners[2], Corners[3]));
                Edges.Add(new GeometryHelper.LineSegment(Corners[1], Corners[3]));
            }

            public bool SharesEdgeWith(GridCell hc)
            {
                // Cells merged more than four times count as having no neighbours, which limits
                // how far one cell can grow.
                if (hc.MergeCount > 4 || MergeCount > 4)
                {
                    return false;
                }
                // Counts corners of hc that exactly equal one of this cell's corners; two or more
                // mean a shared side. Example: (0,0,20,20) and (20,0,20,20) share (20,0) and
                // (20,20). Cells that meet only at a corner share one and fail.
                int num = 0;
                foreach (System.Drawing.Point p in hc.Corners)
                {
                    if (Corners.FindIndex((System.Drawing.Point pp) => pp == p) != -1)
                    {
                        num++;
                    }
                }
                return num >= 2;
            }

            /// <summary>
            /// Finds which side of this cell coincides, by EqualsSegment, with a side of hc; the
            /// first of hc's edges that matches decides. When hc lies to the left, hc's right edge
            /// equals this cell's edge 0, which gives Left.
            /// </summary>
            public MergeDirection GetMergeDirection(GridCell hc)
            {
                foreach (GeometryHelper.LineSegment l in hc.Edges)
                {
                    int num = Edges.FindIndex((GeometryHelper.LineSegment ll) => ll.EqualsSegment(l));
                    if (num != -1)
                    {
                        // The index is into this cell's Edges, so the order set in SetBounds is
                        // what maps 0 to 3 onto left, top, right and bottom.
                        switch (num)
                        {
                            case 0:
                                return MergeDirection.Left;
                            case 1:
                                return MergeDirection.Top;
                            case 2:
                                return MergeDirection.Right;
                            default:
                                return MergeDirection.Bottom;
                        }
                    }
                }
                // No common side, for instance when the cells touch only at a corner.
                return MergeDirection.None;
            }

            /// <summary>
            /// Grows this cell to cover both itself and hc, taking hc to lie on the given side. hc
            /// is not changed, so the caller must remove it from its list. Returns false, leaving
            /// the cell unchanged, when either cell is past four merges or the direction is None.
            /// </summary>
            public bool MergeWith(GridCell hc, MergeDirection location)
            {
                if (hc.MergeCount > 4 || MergeCount > 4 || location == MergeDirection.None)
                {
                    return false;
                }
                // For Left and Top the new origin and cross-axis size come from hc, which lies
                // before this cell. Example: this (40,0,20,20) with hc (20,0,20,20) on the Left
                // becomes (20,0,40,20).
                if (location == MergeDirection.Left)
                {
                    SetBounds(hc.Bounds.X, hc.Bounds.Y, hc.Bounds.Width + Bounds.Width, hc.Bounds.Height);
                }
                else if (location == MergeDirection.Right)
                {
                    // For Right and Bottom the origin stays and only the size grows; (20,0,40,20)
                    // merged with (60,0,20,20) on the Right becomes (20,0,60,20).
                    SetBounds(Bounds.X, Bounds.Y, hc.Bounds.Width + Bounds.Width, Bounds.Height);
                }
                else if (location == MergeDirection.Top)
                {
                    SetBounds(hc.Bounds.X, hc.Bounds.Y, hc.Bounds.Width, hc.Bounds.Height + Bounds.Height);
                }
                else if (location == MergeDirection.Bottom)
                {
                    SetBounds(Bounds.X, Bounds.Y, Bounds.Width, hc.Bounds.Height + Bounds.Height);
                }
                // Counted once per merge, however large hc was.
                MergeCount++;
                return true;
            }
            /// <summary>
            /// Read-only views of Bounds that the layout methods use for positioning.
            /// </summary>
            public int X
            {
                get
                {
                    return Bounds.X;
                }
            }
            public int Y
            {
                get
                {
                    return Bounds.Y;
                }
            }
            public int Width
            {
                get
                {
                    return Bounds.Width;
                }
            }
            public int Height
            {
                get
                {
                    return Bounds.Height;
                }
            }
        }
        /// <summary>
        /// Cached "not yet selected" test, created on first use in ArrangeMosaic and reused by
        /// later calls.
        /// </summary>
        private static Predicate<GridCell> unselectedCellPredicate;
        /// <summary>
        /// Samples the image every grid.Width pixels across and every grid.Height pixels down, in
        /// row-major order. It adds one grid-sized cell centred on each sample point whose alpha is
        /// above 20 on the 0–255 scale. Transparent parts of the template get no cells, and cells
        /// on the top and left edges reach half a cell into negative coordinates.
        /// </summary>
        public static List<GridCell> BuildGridCells(System.Drawing.Bitmap img, System.Drawing.Size grid)
        {
            int width = img.Width;
            int height = img.Height;
            float columnsExact = (float)width / (float)grid.Width;
            // Convert.ToInt32 rounds to nearest, with ties to even, and one column is added unless
            // the ratio was already whole. Example: width 300 with cell 100 gives 3, and 250 gives
            // 2.5, which rounds to 2 and then becomes 3. Width 260 gives 2.6, which rounds to 3
            // and then becomes 4.
            int columns = Convert.ToInt32(columnsExact);
            if (columnsExact - Convert.ToInt32(columns) != 0f)
            {
                columns++;
            }
            float rowsExact = (float)height / (float)grid.Height;
            // Rows are counted the same way from the height.
            int rows = Convert.ToInt32(rowsExact);
            if (rowsExact - Convert.ToInt32(rows) != 0f)
            {
                rows++;
            }

            List<GridCell> cells = new List<GridCell>();
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    // Sample points are multiples of the cell size measured from the image's
                    // top-left pixel.
                    int x = j * grid.Width;
                    int y = i * grid.Height;
                    if (img.Width >= x && img.Height > y && img.GetPixel(x, y).A > 20)
                    {
                        // Integer halving centres the cell on the point: with a 25-pixel cell, the
                        // point (50,0) gives a 25x25 cell at (38,-12).
                        cells.Add(new GridCell(x - grid.Width / 2, y - grid.Height / 2, grid.Width, grid.Height));
                    }
                }
            }
            return cells;
        }
        /// <summary>
        /// Exports the shape through PowerPointHelper2 to a temporary PNG, then redraws it centred
        /// on a new imgWidth by imgHeight bitmap at 120 dpi. The redraw is scaled to fit while
        /// keeping the aspect ratio, saved as a second temporary PNG, and that path is returned.
        /// leftInset shrinks the drawn image by that many pixels on every side, not only the left.
        /// </summary>
        public static string ExportShapeImage(Microsoft.Office.Interop.PowerPoint.Shape shapeBase, int imgWidth, int imgHeight, int leftInset = 0)
        {
            string tempPath = Path.GetTempPath();
            // Both files go in the temp folder and are named after DateTimeOffset.Now.Ticks.
            string exportPath = tempPath + string.Format("/{0}.png", DateTimeOffset.Now.Ticks);
            PowerPointHelper2.ExportShape(shapeBase, exportPath, true, 0, 0);
            System.Drawing.Image image = System.Drawing.Image.FromFile(exportPath);
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(imgWidth, imgHeight);
            bitmap.SetResolution(120f, 120f);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // Comparing the ratios picks the limiting side: when the target is wider than the
            // image, the height is filled and the image is centred horizontally.
            float targetRatio = (float)imgWidth / (float)imgHeight;
            float imageRatio = (float)image.Width / (float)image.Height;
            if (targetRatio > imageRatio)
            {
                int drawHeight = imgHeight;
                // Example: a 200x100 target and a 100x100 image give drawWidth 100 and x 50; with
                // leftInset 2 the image is drawn into (52,2,96,96).
                int drawWidth = Convert.ToInt32((float)image.Width / (float)image.Height * (float)imgHeight);
                int x = (imgWidth - drawWidth) / 2;
                graphics.DrawImage(image, new System.Drawing.Rectangle(x + leftInset, leftInset, drawWidth - 2 * leftInset, drawHeight - 2 * leftInset), new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.GraphicsUnit.Pixel);
            }
            else
            {
                // Otherwise the width is filled and the image is centred vertically; a 100x200
                // target with a 100x100 image is drawn at y 50.
                int drawWidth = imgWidth;
                int drawHeight = Convert.ToInt32(imgWidth / ((float)image.Width / (float)image.Height));
                int y = Convert.ToInt32(((float)imgHeight - (float)drawHeight) / 2f);
                graphics.DrawImage(image, new System.Drawing.Rectangle(leftInset, y + leftInset, drawWidth - 2 * leftInset, drawHeight - 2 * leftInset), new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.GraphicsUnit.Pixel);
            }

            string resultPath = tempPath + string.Format("/{0}.png", DateTimeOffset.Now.Ticks);
            bitmap.Save(resultPath, System.Drawing.Imaging.ImageFormat.Png);
            // The caller owns the returned file; ScatterShapes deletes it when done.
            return resultPath;
        }

        /// <summary>
        /// Fills the template's cells with duplicates of the other shapes, cycling shapes 1 to
        /// Count-1 in order until there is one copy per cell. textSplitMode 1 or 2 makes one copy
        /// per character or word range of a text shape. rotationScheme 1 to 3 adds a random,
        /// ascending or descending rotation, and mergeCells joins random neighbouring cells first.
        /// The template and the sources are deleted unless the keep flags are set.
        /// </summary>
        public static void ArrangeMosaic(Microsoft.Office.Interop.PowerPoint.ShapeRange shapes, int cellWidth, int cellHeight, int rotationScheme, int textSplitMode, bool mergeCells, bool resize, bool keepSourceShapes = true, bool keepTemplate = true)
        {
            // The template plus at least one source are needed; with fewer shapes the method
            // returns before even opening an undo entry.
            if (shapes.Count < 2)
            {
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            System.Drawing.Size grid = new System.Drawing.Size(cellWidth, cellHeight);
            // ShapeRange indices start at 1, so this is the last shape in the range.
            Microsoft.Office.Interop.PowerPoint.Shape templateShape = shapes[shapes.Count];
            // The image matches the template's size in points, so each pixel stands for one point
            // and cell coordinates can be added straight to the template's Left and Top below.
            string imagePath = ExportShapeImage(templateShape, Convert.ToInt32(templateShape.Width), Convert.ToInt32(templateShape.Height), 0);
            List<GridCell> cells = BuildGridCells((System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath), grid);
            // Seeded from the hash code of a new RNGCryptoServiceProvider object; the same
            // generator drives merge picks and random rotation.
            Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
            if (mergeCells)
            {
                // About a fifth of the cells are tried as merge bases, rounded to nearest; 12
                // cells give 2.4, so 2 tries. A try that lands on an already selected cell is used
                // up without merging.
                int mergeCount = Convert.ToInt32(0.2f * cells.Count);
                for (int i = 0; i < mergeCount; i++)
                {
                    if (unselectedCellPredicate == null)
                    {
                        unselectedCellPredicate = ((GridCell a) => !a.IsSelected);
                    }
                    // Stops early once every cell has been selected as a merge base.
                    if (cells.FindIndex(unselectedCellPredicate) == -1)
                    {
                        break;
                    }
                    int cellIndex = random.Next(0, cells.Count);
                    // Cells picked before, or grown past four merges, are skipped.
                    if (!cells[cellIndex].IsSelected && cells[cellIndex].MergeCount <= 4)
                    {
                        cells[cellIndex].IsSelected = true;
                        GridCell cell = cells[cellIndex];
                        GridCell neighbour = null;
                        // The list goes through ListShuffler.ShuffleAvoidingPairs before each
                        // search, and the first edge-sharing cell in the new order is taken; cell
                        // still refers to the same object.
                        cells = ListShuffler.ShuffleAvoidingPairs<GridCell>(cells, null);
                        foreach (GridCell candidate in cells)
                        {
                            if (candidate != cell)
                            {
                                bool adjacent = cell.SharesEdgeWith(candidate);
                                if (adjacent)
                                {
                                    neighbour = candidate;
                                    break;
                                }
                            }
                        }
                        if (neighbour != null)
                        {
                            // The absorbed neighbour leaves the list, so each merge lowers the
                            // cell count, and with it the number of copies needed, by one.
                            cell.MergeWith(neighbour, cell.GetMergeDirection(neighbour));
                            cells.Remove(neighbour);
                            neighbour = null;
                            // A second neighbour is sought for the enlarged cell, using its new
                            // corners. For (20,0,40,20), the cell (20,20,20,20) below shares only
                            // one corner, while (60,0,20,20) shares two and extends the row to
                            // (20,0,60,20).
                            cells = ListShuffler.ShuffleAvoidingPairs<GridCell>(cells, null);
                            foreach (GridCell candidate in cells)
                            {
                                if (candidate != cell)
                                {
                                    bool adjacent = cell.SharesEdgeWith(candidate);
                                    if (adjacent)
                                    {
                                        neighbour = candidate;
                                        break;
                                    }
                                }
                            }
                            if (neighbour != null)
                            {
                                cell.MergeWith(neighbour, cell.GetMergeDirection(neighbour));
                                cells.Remove(neighbour);
                            }
                        }
                    }
                }
            }
            // Every shape except the template is a source, in range order.
            List<Microsoft.Office.Interop.PowerPoint.Shape> sourceShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            for (int j = 1; j <= shapes.Count - 1; j++)
            {
                sourceShapes.Add(shapes[j]);
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> copies = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // The outer loop repeats over the sources until the copy count reaches the cell count.
            // If no source produces any copy, for example when every text shape splits into zero
            // ranges, nothing is arranged.
            while (copies.Count < cells.Count)
            {
                // Used to detect a full pass over the sources that added no copy.
                int copiesBefore = copies.Count;
                // Set when the last needed copy is made, so that both the range loop and the
                // source loop are left.
                bool filled = false;
                for (int l = 0; l < sourceShapes.Count; l++)
                {
                    try
                    {
                        sourceShapes[l].Id.ToString();
                    }
                    catch
                    {
                    }
                    // Splitting applies only to shapes with a text frame that holds text; other
                    // shapes, and all shapes when textSplitMode is 0, are duplicated whole.
                    if (textSplitMode > 0 && sourceShapes[l].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && sourceShapes[l].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.TextRange> textRanges = new List<Microsoft.Office.Interop.PowerPoint.TextRange>();
                        // Any mode other than 1 or 2 leaves textRanges empty, so a text shape then
                        // yields no copies.
                        if (textSplitMode == 1)
                        {
                            // Mode 1 asks ShapeArranger for character ranges with argument 1; mode
                            // 2 asks for word ranges.
                            textRanges = ShapeArranger.GetInstance().GetCharacterRanges(sourceShapes[l], 1);
                        }
                        else if (textSplitMode == 2)
                        {
                            textRanges = ShapeArranger.GetInstance().GetWordRanges(sourceShapes[l]);
                        }
                        if (textRanges.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.TextRange textRange in textRanges)
                            {
                                // Each piece duplicates the whole source, replaces its text with
                                // the range's text and sets the text to shrink to fit the shape.
                                Microsoft.Office.Interop.PowerPoint.Shape textCopy = PowerPointHelper2.DuplicateShape(sourceShapes[l], false);
                                textCopy.TextFrame.TextRange.Text = textRange.Text;
                                textCopy.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeTextToFitShape;
                                copies.Add(textCopy);
                                // Copying stops as soon as there is one copy per cell, even
                                // partway through a shape's ranges.
                                if (copies.Count >= cells.Count)
                                {
                                    filled = true;
                                    break;
                                }
                            }
                            if (filled)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape copy = PowerPointHelper2.DuplicateShape(sourceShapes[l], false);
                        copies.Add(copy);
                        if (copies.Count >= cells.Count)
                        {
                            filled = true;
                            break;
                        }
                    }
                }
                if (filled)
                {
                    break;
                }
                if (copies.Count == copiesBefore)
                {
                    return;
                }
            }
            // Copy m goes to cell m, and the loop above leaves at least cells.Count copies. Aspect
            // locking is switched off so that Width and Height can be set separately, and the
            // original setting is restored afterwards.
            for (int m = 0; m < cells.Count; m++)
            {
                Microsoft.Office.Core.MsoTriState lockAspectRatio = copies[m].LockAspectRatio;
                copies[m].LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoFalse;
                // Cell offsets are added to the template's top-left corner; the negative offsets
                // of edge cells place those copies partly outside the template.
                System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF((float)templateShape.Left + cells[m].X, (float)templateShape.Top + cells[m].Y, (float)cells[m].Width, (float)cells[m].Height);
                if (resize)
                {
                    // With resize, the rectangle that GeometryHelper.FitRectangle returns for the
                    // cell and the copy's current bounds replaces the cell rectangle.
                    rectangleF = GeometryHelper.FitRectangle(rectangleF, new System.Drawing.RectangleF(copies[m].Left, copies[m].Top, copies[m].Width, copies[m].Height), true);
                }
                copies[m].Left = rectangleF.X;
                copies[m].Top = rectangleF.Y;
                copies[m].Width = rectangleF.Width;
                copies[m].Height = rectangleF.Height;
                // Rotation is added to the copy's existing rotation. With 8 cells, scheme 2 adds
                // 0, 45, ..., 315 degrees by cell index and scheme 3 adds 360, 315, ..., 45.
                // Scheme 1 adds a random angle below 360.
                if (rotationScheme > 0)
                {
                    if (rotationScheme == 1)
                    {
                        copies[m].Rotation += (float)(random.NextDouble() * 360.0);
                    }
                    else if (rotationScheme == 2)
                    {
                        copies[m].Rotation += (float)(360.0 / cells.Count * m);
                    }
                    else if (rotationScheme == 3)
                    {
                        copies[m].Rotation += (float)(360.0 / cells.Count * (cells.Count - m));
                    }
                }
                copies[m].LockAspectRatio = lockAspectRatio;
                PowerPointHelpers.SetShapeTag(copies[m], "DSKShapeExtensions.MaskContainer.Tile", "ColorImageToBoundaries");
            }
            // Deletion comes after every copy has been placed relative to the template. Any
            // failure is swallowed, and a failing template deletion also skips deleting the
            // sources.
            try
            {
                if (!keepTemplate)
                {
                    templateShape.Delete();
                }
                if (!keepSourceShapes)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape sourceShape in sourceShapes)
                    {
                        sourceShape.Delete();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the source shapes themselves, shapes 1 to Count-1 of the range, onto random cells
        /// of the last shape's grid. Each shape's centre goes to its cell's top-left corner. While
        /// free cells remain, each shape gets its own cell, and a placement that does not overlap
        /// earlier ones is preferred. After that, shapes reuse random cells.
        /// </summary>
        public static void ScatterShapes(Microsoft.Office.Interop.PowerPoint.ShapeRange shapes, int cellWidth, int cellHeight, bool merging)
        {
            if (shapes.Count < 2)
            {
                return;
            }
            PowerPointHelpers.StartUndoEntry();
            System.Drawing.Size grid = new System.Drawing.Size(cellWidth, cellHeight);
            Microsoft.Office.Interop.PowerPoint.Shape templateShape = shapes[shapes.Count];
            // An inset of 2 draws the template two pixels in from every side before the grid is
            // sampled.
            string imagePath = ExportShapeImage(templateShape, Convert.ToInt32(templateShape.Width), Convert.ToInt32(templateShape.Height), 2);
            System.Drawing.Image image = System.Drawing.Image.FromFile(imagePath);
            List<GridCell> cells = BuildGridCells((System.Drawing.Bitmap)image, grid);
            // Disposed only after sampling; this also releases the file that Image.FromFile keeps
            // open, so it can be deleted at the end.
            image.Dispose();
            Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
            List<Microsoft.Office.Interop.PowerPoint.Shape> sourceShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            for (int i = 1; i <= shapes.Count - 1; i++)
            {
                sourceShapes.Add(shapes[i]);
            }
            int placedCount = 0;
            // Each source is handled once, in range order.
            for (int j = 0; j < sourceShapes.Count && cells.Count > 0; j++)
            {
                // Skipped when the template yields no cells, because Next(0) returns 0 and the list
                // is empty.
                GridCell cell = cells[random.Next(cells.Count)];
                // This first pick is kept only when every cell already holds a shape.
                System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF(cell.X, cell.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                // Each placement in this branch occupies a distinct cell, so while placedCount is
                // below the cell count an unoccupied cell exists and the reroll loop ends.
                if (placedCount < cells.Count)
                {
                    while (cell.IsOccupied)
                    {
                        cell = cells[random.Next(cells.Count)];
                    }
                    rectangleF = new System.Drawing.RectangleF(cell.X, cell.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                    // The cell is free when the rectangle at its origin, sized like the shape,
                    // meets no Area recorded on an occupied cell.
                    bool free = true;
                    foreach (GridCell occupiedCell in cells)
                    {
                        if (occupiedCell.IsOccupied && occupiedCell.Area.IntersectsWith(rectangleF))
                        {
                            free = false;
                        }
                    }

                    if (!free)
                    {
                        // On overlap the cell list is split at a random index from 1 to
                        // cells.Count, and the lower part is searched first. With 10 cells and
                        // splitIndex 4, indices 0 to 3 are tried, then 4 to 9.
                        int splitIndex = random.Next(cells.Count + 1);
                        while (splitIndex <= 0)
                        {
                            splitIndex = random.Next(cells.Count + 1);
                        }
                        // Maps each cell index in the part to whether it has been drawn already.
                        Dictionary<int, bool> dictionary = new Dictionary<int, bool>();
                        for (int k = 0; k < splitIndex; k++)
                        {
                            dictionary.Add(k, false);
                        }
                        // One draw first. A candidate is accepted when it is unoccupied and its
                        // rectangle does not meet the rectangle of the cell rerolled above.
                        KeyValuePair<int, bool> keyValuePair = dictionary.ElementAt(random.Next(dictionary.Count));
                        GridCell candidate = cells[keyValuePair.Key];
                        if (!candidate.IsOccupied && !keyValuePair.Value)
                        {
                            RectangleF rectangleF2 = new System.Drawing.RectangleF(candidate.X, candidate.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                            if (!rectangleF2.IntersectsWith(rectangleF))
                            {
                                free = true;
                                cell = candidate;
                                dictionary[keyValuePair.Key] = true;
                            }
                        }
                        if (!free)
                        {
                            // Then come up to Count-1 more draws; only draws of unmarked indices
                            // count l down. A failed first draw stays unmarked and can come up
                            // again. With splitIndex 1 the part has one index and no extra draws
                            // are made.
                            int l = dictionary.Count - 1;
                            while (l > 0)
                            {
                                int index = random.Next(dictionary.Count);
                                keyValuePair = dictionary.ElementAt(index);
                                if (!keyValuePair.Value)
                                {
                                    l--;
                                    dictionary[keyValuePair.Key] = true;
                                    candidate = cells[keyValuePair.Key];
                                    if (!candidate.IsOccupied)
                                    {
                                        RectangleF rectangleF3 = new System.Drawing.RectangleF(candidate.X, candidate.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                                        if (!rectangleF3.IntersectsWith(rectangleF))
                                        {
                                            free = true;
                                            cell = candidate;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The upper part is searched the same way only if the lower part failed
                        // and the upper part is not empty; splitIndex equal to cells.Count leaves
                        // it empty.
                        if (!free && splitIndex < cells.Count)
                        {
                            Dictionary<int, bool> dictionary2 = new Dictionary<int, bool>();
                            for (int m = splitIndex; m < cells.Count; m++)
                            {
                                dictionary2.Add(m, false);
                            }
                            KeyValuePair<int, bool> keyValuePair2 = dictionary2.ElementAt(random.Next(dictionary2.Count));
                            GridCell candidate2 = cells[keyValuePair2.Key];
                            if (!candidate2.IsOccupied)
                            {
                                RectangleF rectangleF4 = new System.Drawing.RectangleF(candidate2.X, candidate2.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                                if (!rectangleF4.IntersectsWith(rectangleF))
                                {
                                    free = true;
                                    cell = candidate2;
                                }
                            }
                            if (!free)
                            {
                                int n = dictionary2.Count - 1;
                                while (n > 0)
                                {
                                    keyValuePair2 = dictionary2.ElementAt(random.Next(dictionary2.Count));
                                    if (!keyValuePair2.Value)
                                    {
                                        n--;
                                        dictionary2[keyValuePair2.Key] = true;
                                        candidate2 = cells[keyValuePair2.Key];
                                        if (!candidate2.IsOccupied)
                                        {
                                            RectangleF rectangleF5 = new System.Drawing.RectangleF(candidate2.X, candidate2.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                                            if (!rectangleF5.IntersectsWith(rectangleF))
                                            {
                                                free = true;
                                                cell = candidate2;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // cell changes only on success, so after a failure it is still the
                        // unoccupied cell rerolled above, and the shape goes there despite the
                        // overlap.
                        if (!free)
                        {
                            while (cell.IsOccupied)
                            {
                                cell = cells[random.Next(cells.Count)];
                            }
                        }
                        rectangleF = new System.Drawing.RectangleF(cell.X, cell.Y, sourceShapes[j].Width, sourceShapes[j].Height);
                    }
                    cell.IsOccupied = true;
                }
                // When every cell already holds a shape, the random first pick is used and its
                // Area overwritten; with 3 cells and 5 shapes, the fourth and fifth shapes land on
                // used cells.
                cell.IsOccupied = true;
                cell.Area = rectangleF;
                placedCount++;
                // Cell positions are offsets in points from the template's top-left corner. The
                // cell corner lies half a cell up and left of the sampled lattice point.
                ShapeArranger.GetInstance().MoveShapeCenterTo(sourceShapes[j], new System.Drawing.PointF((float)templateShape.Left + cell.X, (float)templateShape.Top + cell.Y));
            }
            // Removes the exported template image; any failure is ignored.
            try
            {
                if (File.Exists(imagePath))
                {
                    File.Delete(imagePath);
                }
            }
            catch
            {
            }
        }
    }
}
