// Stand-in for Microsoft Excel, one of the hosts that load the add-in, which does not run here: a plain in-memory
// model of workbooks, sheets and cells (values, fonts, fills, alignment, sizes, merged areas, inserted and
// deleted rows and columns, pictures, links) behind the interop interfaces of stubs/Office/Excel. It computes
// nothing and draws nothing. See OfficeObject.cs for how members the classes here do not declare behave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace PowerPointStandIn
{
    public class ExcelApplication : OfficeObject
    {
        internal readonly List<ExcelWorkbook> Open = new List<ExcelWorkbook>();
        internal ExcelWorkbook Active;
        readonly System.Windows.Forms.Form mainWindow = new System.Windows.Forms.Form();

        public static Excel.Application Start()
        {
            var app = new ExcelApplication();
            Create<Excel.Application>(app);
            app.Workbooks = Create<Excel.Workbooks>(new ExcelWorkbookList(app));
            app.ActiveWindow = Create<Excel.Window>(new ExcelWindow(app));
            app.Set("DisplayAlerts", true);
            return (Excel.Application)app.Self;
        }

        /// <summary>Selects a range of the active sheet, as the user does.</summary>
        public static void Select(Excel.Range range)
        {
            ExcelRange model = ModelOf<ExcelRange>(range);
            model.Sheet.Selected = model;
        }

        public Excel.Workbooks Workbooks { get; private set; }

        public Excel.Window ActiveWindow { get; private set; }

        public Excel.Workbook ActiveWorkbook
        {
            get { return Active == null ? null : (Excel.Workbook)Active.Self; }
        }

        public string Version
        {
            get { return "16.0"; }
        }

        public int Hwnd
        {
            get { return (int)mainWindow.Handle; }
        }
    }

    public class ExcelWindow : OfficeObject
    {
        readonly ExcelApplication app;

        public ExcelWindow(ExcelApplication app)
        {
            this.app = app;
        }

        // The selected cells of the active sheet: A1 until something else is selected, as in Excel.
        public Excel.Range RangeSelection
        {
            get
            {
                ExcelSheet sheet = app.Active == null ? null : app.Active.ActiveSheetModel;
                return sheet == null ? null : (Excel.Range)(sheet.Selected ?? sheet.Box(1, 1, 1, 1)).Self;
            }
        }

        public int Hwnd
        {
            get { return app.Hwnd; }
        }
    }

    public class ExcelWorkbookList : OfficeObject
    {
        readonly ExcelApplication app;

        public ExcelWorkbookList(ExcelApplication app)
        {
            this.app = app;
        }

        public Excel.Workbook Add()
        {
            return Open("Book" + (app.Open.Count + 1));
        }

        public Excel.Workbook Open(string Filename)
        {
            var workbook = new ExcelWorkbook(app, Filename);
            Create<Excel.Workbook>(workbook);
            app.Open.Add(workbook);
            app.Active = workbook;
            return (Excel.Workbook)workbook.Self;
        }
    }

    public class ExcelWorkbook : OfficeObject
    {
        readonly ExcelApplication app;
        internal readonly List<ExcelSheet> SheetModels = new List<ExcelSheet>();
        string fullName;

        public ExcelWorkbook(ExcelApplication app, string fullName)
        {
            this.app = app;
            this.fullName = fullName;
            var sheet = new ExcelSheet("Sheet1");
            Create<Excel.Worksheet>(sheet);
            SheetModels.Add(sheet);
            Sheets = Create<Excel.Sheets>(new ExcelSheetList(this));
        }

        internal ExcelSheet ActiveSheetModel
        {
            get { return SheetModels.FirstOrDefault(); }
        }

        public object ActiveSheet
        {
            get { return ActiveSheetModel.Self; }
        }

        public Excel.Sheets Sheets { get; private set; }

        public string FullName
        {
            get { return fullName; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(fullName.Replace('\\', '/')); }
        }

        public void SaveAs(object Filename)
        {
            fullName = Convert.ToString(Filename);
        }

        public void Close()
        {
            app.Open.Remove(this);
            if (app.Active == this)
                app.Active = app.Open.LastOrDefault();
        }
    }

    public class ExcelSheetList : OfficeObject
    {
        readonly ExcelWorkbook workbook;

        public ExcelSheetList(ExcelWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return workbook.SheetModels.Count; }
        }

        public object get_Item(object Index)
        {
            ExcelSheet sheet = Index is string
                ? workbook.SheetModels.First(s => s.Name == (string)Index)
                : workbook.SheetModels[Convert.ToInt32(Index) - 1];
            return sheet.Self;
        }

        public IEnumerator GetEnumerator()
        {
            return workbook.SheetModels.Select(s => s.Self).ToList().GetEnumerator();
        }
    }

    /// <summary>One cell's content and format.</summary>
    public class ExcelCell
    {
        internal object Value;
        internal readonly OfficeObject Font = new OfficeObject();
        internal readonly OfficeObject Interior = new OfficeObject();
        internal object HorizontalAlignment = (int)Excel.XlHAlign.xlHAlignGeneral;
        internal string Hyperlink;

        internal bool IsEmpty
        {
            get { return Value == null || "".Equals(Value); }
        }
    }

    public class ExcelSheet : OfficeObject
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        internal readonly Dictionary<Tuple<int, int>, ExcelCell> Content = new Dictionary<Tuple<int, int>, ExcelCell>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<int[]> Merged = new List<int[]>();
        internal readonly List<OfficeObject> Pictures = new List<OfficeObject>();
        readonly List<WeakReference> ranges = new List<WeakReference>();
        internal ExcelRange Selected;

        public ExcelSheet(string name)
        {
            Set("Name", name);
        }

        internal string Name
        {
            get { return ((Excel.Worksheet)Self).Name; }
        }

        internal ExcelCell Cell(int row, int column)
        {
            ExcelCell cell;
            var key = Tuple.Create(row, column);
            if (!Content.TryGetValue(key, out cell))
                Content[key] = cell = new ExcelCell();
            return cell;
        }

        internal ExcelCell Peek(int row, int column)
        {
            ExcelCell cell;
            Content.TryGetValue(Tuple.Create(row, column), out cell);
            return cell;
        }

        internal bool IsEmpty(int row, int column)
        {
            ExcelCell cell = Peek(row, column);
            return cell == null || cell.IsEmpty;
        }

        /// <summary>A range of cells; it follows its cells when rows or columns are inserted or deleted, as in Excel.</summary>
        internal ExcelRange Box(int row1, int column1, int row2, int column2, ExcelRange.Kind kind = ExcelRange.Kind.Cells)
        {
            var range = new ExcelRange(this, row1, column1, row2, column2, kind);
            Create<Excel.Range>(range);
            ranges.RemoveAll(r => !r.IsAlive);
            ranges.Add(new WeakReference(range));
            return range;
        }

        public Excel.Range Cells
        {
            get { return (Excel.Range)Box(1, 1, MaxRow, MaxColumn).Self; }
        }

        public Excel.Range Rows
        {
            get { return (Excel.Range)Box(1, 1, MaxRow, MaxColumn, ExcelRange.Kind.Rows).Self; }
        }

        public Excel.Range Columns
        {
            get { return (Excel.Range)Box(1, 1, MaxRow, MaxColumn, ExcelRange.Kind.Columns).Self; }
        }

        // The box around the cells that hold something; A1 on an empty sheet.
        public Excel.Range UsedRange
        {
            get
            {
                var used = Content.Where(c => !c.Value.IsEmpty).Select(c => c.Key).ToList();
                if (used.Count == 0)
                    return (Excel.Range)Box(1, 1, 1, 1).Self;
                return (Excel.Range)Box(used.Min(k => k.Item1), used.Min(k => k.Item2), used.Max(k => k.Item1), used.Max(k => k.Item2)).Self;
            }
        }

        public Excel.Range get_Range(object Cell1, object Cell2)
        {
            ExcelRange first = Resolve(Cell1), last = Cell2 == null || Cell2 is System.Reflection.Missing ? first : Resolve(Cell2);
            return (Excel.Range)Box(Math.Min(first.Row1, last.Row1), Math.Min(first.Column1, last.Column1),
                Math.Max(first.Row2, last.Row2), Math.Max(first.Column2, last.Column2)).Self;
        }

        public Excel.Shapes Shapes
        {
            get { return Create<Excel.Shapes>(new ExcelPictureList(this)); }
        }

        public Excel.Hyperlinks Hyperlinks
        {
            get { return Create<Excel.Hyperlinks>(new ExcelLinkList()); }
        }

        /// <summary>A range given as a range or as an address such as "B2" or "A1:C3".</summary>
        internal ExcelRange Resolve(object cell)
        {
            if (!(cell is string))
                return ModelOf<ExcelRange>(cell);
            string[] parts = ((string)cell).Replace("$", "").ToUpperInvariant().Split(':');
            Tuple<int, int> a = ParseCell(parts[0]), b = ParseCell(parts[parts.Length - 1]);
            return Box(a.Item1, a.Item2, b.Item1, b.Item2);
        }

        static Tuple<int, int> ParseCell(string text)
        {
            int column = 0, i = 0;
            for (; i < text.Length && char.IsLetter(text[i]); i++)
                column = column * 26 + (text[i] - 'A' + 1);
            return Tuple.Create(int.Parse(text.Substring(i)), column);
        }

        internal double RowHeight(int row)
        {
            double height;
            return RowHeights.TryGetValue(row, out height) ? height : 15;
        }

        internal double ColumnWidth(int column)
        {
            double width;
            return ColumnWidths.TryGetValue(column, out width) ? width : 8.43;
        }

        // A column width counts characters of the standard font (7 pixels each, plus 5 pixels of margin).
        internal double ColumnPoints(int column)
        {
            return (ColumnWidth(column) * 7 + 5) * 0.75;
        }

        /// <summary>
        /// Moves the cells from a row (or column) on by a count (negative: deletes that many first), within the
        /// columns (or rows) from..to, and the ranges that point at them.
        /// </summary>
        internal void Shift(bool rows, int at, int by, int from, int to)
        {
            Func<Tuple<int, int>, int> along = k => rows ? k.Item1 : k.Item2;
            Func<Tuple<int, int>, int> across = k => rows ? k.Item2 : k.Item1;
            var moved = Content.Where(c => across(c.Key) >= from && across(c.Key) <= to && along(c.Key) >= at).ToList();
            foreach (var pair in moved)
                Content.Remove(pair.Key);
            foreach (var pair in moved)
            {
                int place = along(pair.Key) + by;
                if (by < 0 && along(pair.Key) < at - by)
                    continue;
                Content[rows ? Tuple.Create(place, pair.Key.Item2) : Tuple.Create(pair.Key.Item1, place)] = pair.Value;
            }
            bool whole = from == 1 && to == (rows ? MaxColumn : MaxRow);
            if (whole)
            {
                Dictionary<int, double> sizes = rows ? RowHeights : ColumnWidths;
                foreach (var pair in sizes.Where(s => s.Key >= at).OrderBy(s => by > 0 ? -s.Key : s.Key).ToList())
                {
                    sizes.Remove(pair.Key);
                    if (by > 0 || pair.Key >= at - by)
                        sizes[pair.Key + by] = pair.Value;
                }
            }
            foreach (ExcelRange range in ranges.Select(r => r.Target).OfType<ExcelRange>())
                range.Follow(rows, at, by, from, to);
        }
    }

    public class ExcelRange : OfficeObject
    {
        public enum Kind { Cells, Rows, Columns }

        internal readonly ExcelSheet Sheet;
        internal int Row1, Column1, Row2, Column2;
        readonly Kind kind;

        public ExcelRange(ExcelSheet sheet, int row1, int column1, int row2, int column2, Kind kind)
        {
            Sheet = sheet;
            Row1 = row1;
            Column1 = column1;
            Row2 = row2;
            Column2 = column2;
            this.kind = kind;
        }

        bool WholeRows
        {
            get { return Column1 == 1 && Column2 == ExcelSheet.MaxColumn; }
        }

        bool WholeColumns
        {
            get { return Row1 == 1 && Row2 == ExcelSheet.MaxRow; }
        }

        internal void Follow(bool rows, int at, int by, int from, int to)
        {
            int first = rows ? Row1 : Column1, last = rows ? Row2 : Column2;
            int acrossFirst = rows ? Column1 : Row1, acrossLast = rows ? Column2 : Row2;
            if (acrossFirst < from || acrossLast > to || last < at)
                return;
            if (first >= at)
                first = Math.Max(first + by, at);
            last = Math.Max(last + by, first);
            if (rows) { Row1 = first; Row2 = last; } else { Column1 = first; Column2 = last; }
        }

        IEnumerable<Tuple<int, int>> Positions
        {
            get
            {
                for (int row = Row1; row <= Row2; row++)
                    for (int column = Column1; column <= Column2; column++)
                        yield return Tuple.Create(row, column);
            }
        }

        ExcelCell First
        {
            get { return Sheet.Cell(Row1, Column1); }
        }

        Excel.Range Of(int row1, int column1, int row2, int column2, Kind seen = Kind.Cells)
        {
            return (Excel.Range)Sheet.Box(row1, column1, row2, column2, seen).Self;
        }

        public string Address
        {
            get
            {
                string first = "$" + Letters(Column1) + "$" + Row1;
                return Row1 == Row2 && Column1 == Column2 ? first : first + ":$" + Letters(Column2) + "$" + Row2;
            }
        }

        static string Letters(int column)
        {
            string text = "";
            for (; column > 0; column = (column - 1) / 26)
                text = (char)('A' + (column - 1) % 26) + text;
            return text;
        }

        public int Row
        {
            get { return Row1; }
        }

        public int Column
        {
            get { return Column1; }
        }

        public int Count
        {
            get
            {
                if (kind == Kind.Rows)
                    return Row2 - Row1 + 1;
                if (kind == Kind.Columns)
                    return Column2 - Column1 + 1;
                return (Row2 - Row1 + 1) * (Column2 - Column1 + 1);
            }
        }

        public Excel.Range Cells
        {
            get { return Of(Row1, Column1, Row2, Column2); }
        }

        public Excel.Range Rows
        {
            get { return Of(Row1, Column1, Row2, Column2, Kind.Rows); }
        }

        public Excel.Range Columns
        {
            get { return Of(Row1, Column1, Row2, Column2, Kind.Columns); }
        }

        public Excel.Range EntireRow
        {
            get { return Of(Row1, 1, Row2, ExcelSheet.MaxColumn, Kind.Rows); }
        }

        public Excel.Range EntireColumn
        {
            get { return Of(1, Column1, ExcelSheet.MaxRow, Column2, Kind.Columns); }
        }

        public IEnumerator GetEnumerator()
        {
            if (kind == Kind.Rows)
                return Enumerable.Range(Row1, Row2 - Row1 + 1).Select(r => Of(r, Column1, r, Column2)).GetEnumerator();
            if (kind == Kind.Columns)
                return Enumerable.Range(Column1, Column2 - Column1 + 1).Select(c => Of(Row1, c, Row2, c)).GetEnumerator();
            return Positions.Select(p => Of(p.Item1, p.Item2, p.Item1, p.Item2)).GetEnumerator();
        }

        // Items count from the range's first cell: (row, column), or one number along the rows (cells row by row).
        public object get_Item(object RowIndex, object ColumnIndex)
        {
            int index = Convert.ToInt32(RowIndex);
            if (ColumnIndex != null && !(ColumnIndex is System.Reflection.Missing))
            {
                int row = Row1 + index - 1, column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                return Of(row, column, row, column);
            }
            if (kind == Kind.Rows)
                return Of(Row1 + index - 1, Column1, Row1 + index - 1, Column2);
            if (kind == Kind.Columns)
                return Of(Row1, Column1 + index - 1, Row2, Column1 + index - 1);
            int width = Column2 - Column1 + 1;
            return Of(Row1 + (index - 1) / width, Column1 + (index - 1) % width, Row1 + (index - 1) / width, Column1 + (index - 1) % width);
        }

        public object get__Default(object RowIndex, object ColumnIndex)
        {
            return get_Item(RowIndex, ColumnIndex);
        }

        public void set_Item(object RowIndex, object ColumnIndex, object RHS)
        {
            ((Excel.Range)get_Item(RowIndex, ColumnIndex)).Value2 = RHS;
        }

        public void set__Default(object RowIndex, object ColumnIndex, object RHS)
        {
            set_Item(RowIndex, ColumnIndex, RHS);
        }

        public Excel.Range get_Range(object Cell1, object Cell2)
        {
            return Sheet.get_Range(Cell1, Cell2);
        }

        // One cell gives its value; several give a 1-based array of their values, row by row.
        public object Value
        {
            get
            {
                if (Row1 == Row2 && Column1 == Column2)
                    return Sheet.Peek(Row1, Column1) == null ? null : Sheet.Peek(Row1, Column1).Value;
                var values = (object[,])Array.CreateInstance(typeof(object), new[] { Row2 - Row1 + 1, Column2 - Column1 + 1 }, new[] { 1, 1 });
                foreach (var p in Positions)
                    values[p.Item1 - Row1 + 1, p.Item2 - Column1 + 1] = Sheet.Peek(p.Item1, p.Item2) == null ? null : Sheet.Peek(p.Item1, p.Item2).Value;
                return values;
            }
            set
            {
                var values = value as object[,];
                foreach (var p in Positions)
                    Sheet.Cell(p.Item1, p.Item2).Value = values == null ? value
                        : values[p.Item1 - Row1 + values.GetLowerBound(0), p.Item2 - Column1 + values.GetLowerBound(1)];
            }
        }

        public object Value2
        {
            get { return Value; }
            set { Value = value; }
        }

        public object get_Value(object RangeValueDataType)
        {
            return Value;
        }

        public void set_Value(object RangeValueDataType, object RHS)
        {
            Value = RHS;
        }

        public object HorizontalAlignment
        {
            get { return First.HorizontalAlignment; }
            set { foreach (var p in Positions) Sheet.Cell(p.Item1, p.Item2).HorizontalAlignment = value; }
        }

        public Excel.Font Font
        {
            get { return Create<Excel.Font>(new ExcelFormat(this, c => c.Font)); }
        }

        public Excel.Interior Interior
        {
            get { return Create<Excel.Interior>(new ExcelFormat(this, c => c.Interior)); }
        }

        internal IEnumerable<ExcelCell> AllCells
        {
            get { return Positions.Select(p => Sheet.Cell(p.Item1, p.Item2)); }
        }

        public object RowHeight
        {
            get { return Sheet.RowHeight(Row1); }
            set { for (int row = Row1; row <= Row2; row++) Sheet.RowHeights[row] = Convert.ToDouble(value); }
        }

        public object ColumnWidth
        {
            get { return Sheet.ColumnWidth(Column1); }
            set { for (int column = Column1; column <= Column2; column++) Sheet.ColumnWidths[column] = Convert.ToDouble(value); }
        }

        public object Left
        {
            get { return Enumerable.Range(1, Column1 - 1).Sum(c => Sheet.ColumnPoints(c)); }
        }

        public object Top
        {
            get { return Enumerable.Range(1, Row1 - 1).Sum(r => Sheet.RowHeight(r)); }
        }

        public object Width
        {
            get { return Enumerable.Range(Column1, Column2 - Column1 + 1).Sum(c => Sheet.ColumnPoints(c)); }
        }

        int[] MergedArea
        {
            get { return Sheet.Merged.FirstOrDefault(m => Row1 >= m[0] && Column1 >= m[1] && Row1 <= m[2] && Column1 <= m[3]); }
        }

        public object MergeCells
        {
            get { return MergedArea != null; }
        }

        public Excel.Range MergeArea
        {
            get
            {
                int[] area = MergedArea;
                return area == null ? Of(Row1, Column1, Row1, Column1) : Of(area[0], area[1], area[2], area[3]);
            }
        }

        // Merging keeps the top-left value only, as Excel does.
        public void Merge()
        {
            UnMerge();
            foreach (var p in Positions.Skip(1))
                Sheet.Cell(p.Item1, p.Item2).Value = null;
            Sheet.Merged.Add(new[] { Row1, Column1, Row2, Column2 });
        }

        public void UnMerge()
        {
            Sheet.Merged.RemoveAll(m => m[0] <= Row2 && m[2] >= Row1 && m[1] <= Column2 && m[3] >= Column1);
        }

        // The block of filled cells around this range, up to the first empty row and column on each side.
        public Excel.Range CurrentRegion
        {
            get
            {
                int r1 = Row1, c1 = Column1, r2 = Row2, c2 = Column2;
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    foreach (var key in Sheet.Content.Where(c => !c.Value.IsEmpty).Select(c => c.Key).ToList())
                    {
                        if (key.Item1 >= r1 - 1 && key.Item1 <= r2 + 1 && key.Item2 >= c1 - 1 && key.Item2 <= c2 + 1
                            && (key.Item1 < r1 || key.Item1 > r2 || key.Item2 < c1 || key.Item2 > c2))
                        {
                            r1 = Math.Min(r1, key.Item1);
                            r2 = Math.Max(r2, key.Item1);
                            c1 = Math.Min(c1, key.Item2);
                            c2 = Math.Max(c2, key.Item2);
                            grown = true;
                        }
                    }
                }
                return Of(r1, c1, r2, c2);
            }
        }

        // Whole rows and columns move those after them; other cells move down (or right, for a range wider than tall).
        public object Insert(object Shift)
        {
            bool rows = Down(Shift);
            if (rows)
                Sheet.Shift(true, Row1, Row2 - Row1 + 1, Column1, Column2);
            else
                Sheet.Shift(false, Column1, Column2 - Column1 + 1, Row1, Row2);
            return true;
        }

        public object Delete(object Shift)
        {
            bool rows = Down(Shift);
            if (rows)
                Sheet.Shift(true, Row1, -(Row2 - Row1 + 1), Column1, Column2);
            else
                Sheet.Shift(false, Column1, -(Column2 - Column1 + 1), Row1, Row2);
            return true;
        }

        bool Down(object shift)
        {
            if (WholeRows)
                return true;
            if (WholeColumns)
                return false;
            if (shift is Excel.XlInsertShiftDirection || shift is int)
                return Convert.ToInt32(shift) == (int)Excel.XlInsertShiftDirection.xlShiftDown;
            if (kind == Kind.Rows)
                return true;
            if (kind == Kind.Columns)
                return false;
            return Column2 - Column1 >= Row2 - Row1;
        }
    }

    /// <summary>The font or fill of a range: read from its first cell, set on all of its cells.</summary>
    public class ExcelFormat : OfficeObject
    {
        readonly ExcelRange range;
        readonly Func<ExcelCell, OfficeObject> part;

        public ExcelFormat(ExcelRange range, Func<ExcelCell, OfficeObject> part)
        {
            this.range = range;
            this.part = part;
        }

        object Get(string name)
        {
            object value;
            return part(range.AllCells.First()).TryGet(name, out value) ? value : null;
        }

        void SetAll(string name, object value)
        {
            foreach (ExcelCell cell in range.AllCells)
                part(cell).Set(name, value);
        }

        // Excel keeps colours as BGR numbers; a colour given as a System.Drawing.Color is stored as one.
        public object Color
        {
            get { return Get("Color") ?? (Interface == typeof(Excel.Interior) ? 16777215 : 0); }
            set { SetAll("Color", value is System.Drawing.Color ? System.Drawing.ColorTranslator.ToOle((System.Drawing.Color)value) : value); }
        }

        // A cell without a fill of its own has no colour index (xlColorIndexNone); else that of the nearest basic colour.
        public object ColorIndex
        {
            get
            {
                object color = Get("Color");
                if (color == null)
                    return -4142;
                System.Drawing.Color c = System.Drawing.ColorTranslator.FromOle(Convert.ToInt32(color));
                var basic = new[] { 0x000000, 0xFFFFFF, 0x0000FF, 0x00FF00, 0xFF0000, 0x00FFFF, 0xFF00FF, 0xFFFF00 }
                    .Select(System.Drawing.ColorTranslator.FromOle).ToList();
                return 1 + basic.IndexOf(basic.OrderBy(b => Math.Pow(b.R - c.R, 2) + Math.Pow(b.G - c.G, 2) + Math.Pow(b.B - c.B, 2)).First());
            }
        }

        public object Bold
        {
            get { return Get("Bold") ?? false; }
            set { SetAll("Bold", value); }
        }

        public object Name
        {
            get { return Get("Name") ?? "Calibri"; }
            set { SetAll("Name", value); }
        }
    }

    public class ExcelPictureList : OfficeObject
    {
        readonly ExcelSheet sheet;

        public ExcelPictureList(ExcelSheet sheet)
        {
            this.sheet = sheet;
        }

        public Excel.Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var picture = new OfficeObject();
            var shape = Create<Excel.Shape>(picture);
            shape.Left = Left;
            shape.Top = Top;
            picture.Set("Width", Width);
            picture.Set("Height", Height);
            picture.Set("FileName", Filename);
            sheet.Pictures.Add(picture);
            return shape;
        }
    }

    public class ExcelLinkList : OfficeObject
    {
        // The link is kept on the cell it is anchored to, as its address.
        public object Add(object Anchor, string Address)
        {
            foreach (ExcelCell cell in ModelOf<ExcelRange>(Anchor).AllCells)
                cell.Hyperlink = Address;
            return Address;
        }
    }
}
