/*
 * Lays out a word cloud inside the non-transparent area of a mask bitmap, then draws it. The mask
 * is sampled at half resolution into a Grid where 0 marks a free entry. Each picked word is
 * measured and turned into a Board of 2×2-pixel cells. TryFit walks rays out from the grid centre,
 * trying each rotation, until CheckPlacement finds a free spot; Stamp then marks those entries as
 * blocked in the shared grid. Generate repeats this, lowering the font size by 3 on failures and
 * after enough words at the largest size, and stops once the size falls below the minimum.
 */
using Boards;
using Cells;
using Grids;
using Helpers;
using Labels2;
using Layout2;
using Placements;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Labels2
{
    internal class Label2
    {
        public string Text;
        /// <summary>
        /// Inclusive bounds of this label's slot in the draw range. The last label's Range[1] sets
        /// the draw limit, and Random.Next never returns that limit itself.
        /// </summary>
        public int[] Range;
        public int Weight;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Label2()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            Range = new int[2];
            Weight = 1;
        }
    }
}
namespace Layout2
{
    /// <summary>
    /// One placed word as Generate stores it. X, Y, FontSize and Size are converted from 96-dpi
    /// pixels to points by the factor 72/96, and Angle is the board rotation in degrees that
    /// fitted.
    /// </summary>
    internal class PlacedText
    {
        public int X;
        public int Y;
        public float FontSize;
        public string Content;
        public SizeF Size;
        public double Angle;
        public Color Color;
        public string Note;
        public string Hint;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlacedText()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
namespace Grids
{
    /// <summary>
    /// Half-resolution occupancy map of the mask bitmap, with one entry per 2×2 pixel block.
    /// Entries are stored row by row, HalfWidth entries per row.
    /// </summary>
    internal class Grid
    {
        public int HalfWidth;
        public int HalfHeight;
        /// <summary>
        /// 0 means free (a non-transparent mask pixel). 1 means blocked: either a transparent mask
        /// pixel or a cell already stamped by a placed word.
        /// </summary>
        public List<int> Pixels;
        public int Width;
        public int Height;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Grid()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            Pixels = new List<int>();
        }
    }
}
namespace Cells
{
    /// <summary>
    /// One 2×2-pixel block of a word's board. BaseX/BaseY hold its rotated position around the grid
    /// centre, and X/Y its grid position once an offset is added; Value 0 marks an empty cell,
    /// which is skipped.
    /// </summary>
    internal class Cell2
    {
        public int X;
        public int Y;
        public int Value;
        public int BaseX;
        public int BaseY;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Cell2(int a, int b, int c, int d, int e)
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            this.X = a;
            this.Y = b;
            this.Value = c;
            this.BaseX = d;
            this.BaseY = e;
        }
    }
}
namespace Placements
{
    /// <summary>
    /// Result of a successful TryFit: the rotation used, the board centre in full-resolution pixels
    /// (grid position times 2), and the ray angle in degrees where the fit was found.
    /// </summary>
    internal class Placement
    {
        public int Rotation;
        public int OffsetX;
        public int OffsetY;
        public int Degree;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Placement()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
namespace Boards
{
    /// <summary>
    /// Row-major block of Cell2, Columns per row, standing for one word. Cells has to be assigned
    /// before use, because nothing here creates the list.
    /// </summary>
    internal class Board
    {
        public int Columns;
        public int Rows;
        public List<Cell2> Cells;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CheckPlacement(int a, int b, int c, int d, List<int> e)
        {
            for (int i = 0; i < this.Rows; i++)
            {
                for (int j = 0; j < this.Columns; j++)
                {
                    int pos = i * this.Columns + j;
                    Cell2 node = this.Cells[pos];
                    if (node.Value != 0)
                    {
                        node.X = node.BaseX + a;
                        node.Y = node.BaseY + b;
                        if (node.X < 0 || node.Y < 0 || node.X >= c || node.Y >= d)
                        {
                            return 3;
                        }
                        // pos is reused as the row-major grid index, c entries per row.
                        pos = node.Y * c + node.X;
                        if (node.Value != 0)
                        {
                            if (e[pos] == node.Value)
                            {
                                return 1;
                            }
                        }
                    }
                }
            }
            return 2;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FillCells(List<int> values, int columns, int rows)
        {
            this.Columns = columns;
            this.Rows = rows;
            int cnt = 0;
            for (int j = 0; j < rows; j++)
            {
                for (int i = 0; i < columns; i++)
                {
                    int value = values[cnt];
                    Cell2 node = new Cell2(i, j, value, 0, 0);
                    this.Cells.Add(node);
                    cnt++;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Stamp(int width, int height, ref List<int> pixels)
        {
            for (int j = 0; j < this.Rows; j++)
            {
                for (int i = 0; i < this.Columns; i++)
                {
                    int pos = j * this.Columns + i;
                    Cell2 node = this.Cells[pos];
                    pos = node.Y * width + node.X;
                    if (node.Value != 0)
                    {
                        pixels[pos] = node.Value;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Board()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
namespace Spiral
{
    /// <summary>
    /// Holds the layout settings and the shared Grid. Generate stamps placed words into that grid
    /// and never clears it, so a second call on the same instance starts with the earlier words
    /// still blocking.
    /// </summary>
    internal class WordCloud2
    {
        private double maxFontSize;
        private double minFontSize;
        private Font baseFont;

        private List<Label2> words;
        /// <summary>
        /// Rotations in degrees, tried in order for each ray. The list stays {0} when the
        /// constructor gets null.
        /// </summary>
        private List<int> rotations = new List<int>() { 0 };
        private List<Color> colors;
        private Grid grid;
        private double padding;
        private int maxRange;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WordCloud2(float a, float b, Font c, List<Label2> d, List<int> e, List<Color> f, Bitmap g, double h)
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            this.maxFontSize = a;
            this.minFontSize = b;
            this.baseFont = c;
            this.words = d;
            if (e != null)
            {
                this.rotations = e;
            }
            this.colors = f;
            this.grid = Helpers.Geometry.ToGrid(g);
            this.padding = h;
            this.maxRange = d[words.Count - 1].Range[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string PickWord()
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            Random rand = new Random(rng.GetHashCode());
            int pick = rand.Next(this.maxRange);
            foreach (var item in words)
            {
                if (pick >= item.Range[0] && pick <= item.Range[1])
                {
                    return item.Text;
                }
            }
            return "";
        }

        /// <summary> 绘制整张图 </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<PlacedText> Generate(out Image image)
        {
            List<PlacedText> list = new List<PlacedText>();
            float startFontSize = (float)this.maxFontSize;
            int index = 0; //颜色切换计数
            Placement placement = new Placement();
            Boards.Board board = new Boards.Board();
            int cnt = 0;
            image = new Bitmap(grid.Width, grid.Height);
            while (true)
            {
                string text = PickWord();
                //生成颜色                
                Color color = colors[index++];
                index %= colors.Count;
                //计算高宽
                Font font = new Font(this.baseFont.Name, (float)startFontSize);
                double width, height, offsetX, offsetY;
                // The height returned is the average character width, not a measured line height
                // (see MeasureText).
                Helpers.Geometry.MeasureText(font, grid.Width, grid.Height, text, out width, out height, out offsetX, out offsetY);
                // A truncated width or height that is odd gets 2 added before padding. CreateBoard
                // later halves the truncated size into 2-pixel cells.
                if ((int)width % 2 != 0)
                {
                    width += 2;
                }
                if ((int)height % 2 != 0)
                {
                    height += 2;
                }
                width += this.padding;
                height += this.padding;
                List<Cell2> cells = null;
                int columns = 0;
                int rows = 0;
                // Each cell covers 2×2 pixels, so a padded size of 60.5×30 px gives 30 columns and
                // 15 rows, all with Value 1.
                Helpers.Geometry.CreateBoard((int)width, (int)height, out cells, out columns, out rows);
                board.Columns = columns;
                board.Rows = rows;
                // The same Board and Placement objects are reused for every word; only the cell
                // list is replaced here.
                board.Cells = cells;

                bool s = this.TryFit(0d, board, placement, rotations);
                if (s)
                {
                    // OffsetX/OffsetY give the board centre in pixels, and the board spans
                    // Columns*2 by Rows*2 pixels, so subtracting Columns and Rows gives its
                    // top-left corner. Example: OffsetX 400 with 30 columns gives startX 370.
                    int startX = placement.OffsetX - board.Columns;
                    int startY = placement.OffsetY - board.Rows;

                    PlacedText to = new PlacedText();
                    // Integer 72/96 scaling turns 370 pixels into 277 points.
                    to.X = startX * 72 / 96;
                    to.Y = startY * 72 / 96;
                    to.FontSize = startFontSize * 72f / 96f;
                    to.Content = text;
                    // The board's pixel span is scaled to points in integer arithmetic, then the
                    // padding is added again in float: 30 columns give 60*72/96 = 45 plus padding.
                    to.Size = new System.Drawing.SizeF(board.Columns * 2 * 72 / 96 + (float)this.padding, board.Rows * 2 * 72 / 96 + (float)this.padding);
                    to.Color = color;
                    to.Angle = placement.Rotation;
                    list.Add(to);
                    // Counting happens only while the size still equals the maximum. The
                    // comparison uses a tolerance because one value is a float and the other a
                    // double.
                    if (Math.Abs(startFontSize - this.maxFontSize) < 0.000001)
                    {
                        cnt++;
                        if (cnt > this.words.Count)
                        {
                            startFontSize -= 3;
                            cnt = 0;
                        }
                    }
                }
                else
                {
                    // A failed fit drops the picked word, lowers the size, and ends the loop once
                    // the size falls below the minimum.
                    startFontSize -= 3;
                    if (startFontSize < this.minFontSize)
                    {
                        break;
                    }
                }
            }
            // Drawing starts only after layout finishes and uses the point-scaled positions and
            // sizes from the list. Each word is centred in its rectangle, and the negated angle is
            // passed to the drawing helper.
            Graphics screenGraph = Graphics.FromImage(image);
            TaldeMex.PAHelperTool.other.GraphicsText other = new TaldeMex.PAHelperTool.other.GraphicsText();
            other.Graphics = screenGraph;
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            foreach (PlacedText item in list)
            {
                Font font = new Font(this.baseFont.Name, (float)item.FontSize);
                other.DrawString(item.Content, font, new System.Drawing.SolidBrush(item.Color), new System.Drawing.RectangleF(item.X, item.Y, item.Size.Width, item.Size.Height), sf, (float)-item.Angle);
            }
            return list;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool TryFit(double startAngle, Boards.Board board, Placement placement, List<int> rotations)
        {
            //计算中心点(单位长度为2像素)
            int centerX = grid.HalfWidth / 2;
            // HalfWidth and HalfHeight are already in grid cells, so halving them gives the centre
            // cell: an 800×600 mask gives (200, 150).
            int centerY = grid.HalfHeight / 2;
            bool isValid = true;

            //遍历所有角度
            for (int i = (int)startAngle; i <= 360; i++)
            {
                int rotationIndex = 0;
                // rotationIndex then points at the next rotation to try on this ray.
                int rotation = rotations[rotationIndex++];

                // Turning the board also sets its cells' base positions around the grid centre,
                // which the board as built leaves all at 0, so every ray turns it first.
                Helpers.Geometry.RotateCells(board, rotation, centerX, centerY);

                double trigonCos = Helpers.Geometry.CosDegrees(i) * 1;
                double trigonSin = Helpers.Geometry.SinDegrees(i) * 1;

                int preX = 0;
                int preY = 0;

                // The first check happens only after one more step is added, so the offset (0, 0)
                // is never tested. Example at 0°: the first offset tested is (2, 0), then (3, 0).
                double stepX = trigonCos;
                double stepY = trigonSin;

                int x = 0;
                int y = 0;

                //检测是否与原有图案重合
                int retCode = 1;
                while (true)
                {
                    // A position is checked only when rounding moved it, so steps that round to
                    // the same cell are not checked twice.
                    if (x != preX || y != preY)
                    {
                        preX = x;
                        preY = y;

                        //1=碰到原有的文字 2=可以放下当前生成的文字 3=超出边界                        
                        retCode = board.CheckPlacement(x, y, grid.HalfWidth, grid.HalfHeight, grid.Pixels);
                        if (retCode == 3)
                        {
                            // Leaving the grid with rotations left turns the board to the next one
                            // and restarts the walk near the centre by resetting the step sums; x
                            // and y are recomputed before the next check.
                            if (rotationIndex < rotations.Count)
                            {
                                rotation = rotations[rotationIndex++];
                                Helpers.Geometry.RotateCells(board, rotation, centerX, centerY);
                                stepX = trigonCos;
                                stepY = trigonSin;
                                preX = 0;
                                preY = 0;
                            }
                            else
                            {
                                // With no rotation left, this ray fails. The outer loop moves on
                                // to the next angle, which can still set isValid back to true.
                                placement.Rotation = 0;
                                isValid = false;
                                break;
                            }
                        }
                        else if (retCode == 2)
                        {
                            isValid = true;
                            // Stamping straight after the successful check relies on every cell's
                            // X/Y having just been set by that check.
                            board.Stamp(grid.HalfWidth, grid.HalfHeight, ref grid.Pixels);
                            placement.Rotation = rotation;
                            // Offsets are stored in full-resolution pixels: grid offset (5, -3)
                            // from centre (200, 150) gives (410, 294).
                            placement.OffsetX = (x + centerX) * 2;
                            placement.OffsetY = (y + centerY) * 2;
                            placement.Degree = i;
                            break;
                        }
                    }
                    // The running sums are rounded with a ceiling to give grid offsets.
                    stepX += trigonCos;
                    stepY += trigonSin;
                    x = (int)Helpers.Geometry.RoundUp(stepX);
                    y = (int)Helpers.Geometry.RoundUp(stepY);
                }
                if (i > 360)
                {
                    placement.Rotation = 0;
                    isValid = false;
                    break;
                }
                else if (retCode == 2)
                {
                    break;
                }
            }
            return isValid;
        }
    }
}
namespace Helpers
{
    internal class Geometry
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Grid ToGrid(Bitmap a)
        {
            Grid pInfo = new Grid();
            pInfo.HalfWidth = a.Width / 2;
            pInfo.HalfHeight = a.Height / 2;
            pInfo.Width = a.Width;
            pInfo.Height = a.Height;

            Grid e = pInfo;
            for (int i = 0; i < e.HalfHeight; i++)
            {
                for (int j = 0; j < e.HalfWidth; j++)
                {
                    Color color = a.GetPixel(j * 2, i * 2);
                    if (color.A == 0)
                    {
                        e.Pixels.Add(1);
                    }
                    else
                    {
                        e.Pixels.Add(0);
                    }
                }
            }
            return pInfo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateBoard(int width, int height, out List<Cell2> cells, out int columns, out int rows)
        {
            cells = new List<Cell2>();
            columns = width / 2;
            rows = height / 2;
            for (int j = 0; j < rows; j++)
            {
                for (int i = 0; i < columns; i++)
                {
                    int value = 1;
                    Cell2 node = new Cell2(i, j, value, 0, 0);
                    cells.Add(node);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MeasureText(Font font, int areaWidth, int areaHeight, string text, out double width, out double height, out double offsetX, out double offsetY)
        {
            Bitmap bmp = new Bitmap(1, 1);
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(bmp);
            System.Drawing.StringFormat stringFormat = System.Drawing.StringFormat.GenericTypographic;
            stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            SizeF sizef = graph.MeasureString(text, font, 0, stringFormat);
            width = sizef.Width;
            height = sizef.Width / text.Length;
            offsetX = 0;
            offsetY = 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RotateCells(Boards.Board board, double angle, int startX, int startY)
        {
            int r = board.Columns;
            int c = board.Rows;
            int totalWidth = r * 2;
            int totalHeight = c * 2;
            int halfWidth = totalWidth / 2;
            int halfHeight = totalHeight / 2;
            int x = 0;
            int y = 0;
            List<Cell2> cells = board.Cells;
            double thcosA = CosDegrees(angle);
            double thsinA = SinDegrees(angle);
            for (int j = 0; j < c; j++)
            {
                for (int i = 0; i < r; i++)
                {
                    int pos = j * r + i;
                    Cell2 node = cells[pos];
                    node.X = i;
                    node.Y = j;
                    node.X = node.X * 2 - halfWidth;
                    node.Y = node.Y * 2 - halfHeight;
                    x = node.X;
                    y = node.Y;
                    node.X = (int)(x * thcosA - y * thsinA);
                    node.Y = (int)(x * thsinA + y * thcosA);
                    node.X /= 2;
                    node.Y /= 2;
                    node.X += startX;
                    node.Y += startY;
                    node.BaseX = node.X;
                    node.BaseY = node.Y;
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double RoundUp(double value) => Math.Ceiling(value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CosDegrees(double degrees)
        {
            double radians = degrees / 180 * Math.PI;
            return Math.Cos(radians);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double SinDegrees(double degrees)
        {
            double radians = degrees / 180 * Math.PI;
            return Math.Sin(radians);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ToRadians(double degrees)
        {
            return degrees / 180 * Math.PI;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Geometry()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
