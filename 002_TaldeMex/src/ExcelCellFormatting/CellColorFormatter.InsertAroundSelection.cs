/*
 * Puts an empty margin around the block of cells that holds the current Excel selection: one blank
 * row above and below it and one blank column to its left and right. It then sets row height 26 on
 * two rows and column width 2 on two columns, all found through that block. Excel is reached only
 * through AnimationStore.CurrentAnimation.ExcelApplication. Each dynamic conversion of an
 * object-typed COM result uses a call site that is created on first use and kept in a static field
 * of a nested cache class. The small nested classes each hold one Range and offer a row, column or
 * top-left-cell match against it.
 */
namespace ExcelCellFormatting
{
    internal partial class CellColorFormatter
    {
        /// <summary>
        /// Works on the active sheet of the active workbook. It reads every row and column
        /// reference from the region before any insert is made. It turns alerts off while rows and
        /// columns are inserted. Last, it registers an Undo entry. It returns nothing, and the
        /// caller learns of a failed COM call only through its exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertAroundSelection()
        {
            // Call sites are built once per process and then reused, so this null check runs the
            // binder only on the first call.
            if (CellColorFormatter.InsertionCallSites.ActiveSheetConverter == null)
            {
                // ActiveSheet comes back as object, so a runtime Convert binder turns it into
                // _Worksheet. Binder flags None means an implicit conversion, unlike the explicit
                // ones used for the Range results below.
                CellColorFormatter.InsertionCallSites.ActiveSheetConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(Microsoft.Office.Interop.Excel._Worksheet), typeof(CellColorFormatter)));
            }
            // Invoking Target with its own call site is the standard way to run a cached dynamic
            // site.
            Microsoft.Office.Interop.Excel._Worksheet ws = CellColorFormatter.InsertionCallSites.ActiveSheetConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.ActiveSheetConverter, App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet);
            // UsedRange is only the fallback starting range, for when the window reports an empty
            // selection.
            Microsoft.Office.Interop.Excel.Range oriSel = ws.UsedRange;
            // When the selection holds one cell or more, it becomes the starting range instead. A
            // single selected cell is enough to find the whole block around it.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count >= 1)
            {
                // RangeSelection gives the selected cells even when a shape or chart is selected.
                oriSel = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            }
            // Keeps the user's DisplayAlerts setting so that it can be put back after the inserts.
            bool fla = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
            // Turning alerts off stops Excel prompting while whole rows and columns are inserted
            // beside existing data.
            App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
            // CurrentRegion widens the start range to the block bounded by empty rows and columns.
            // For example, selecting C3 inside data in B2:D5 yields B2:D5.
            Microsoft.Office.Interop.Excel.Range fRgn = oriSel.CurrentRegion;
            // Range.Item returns object, so each indexed cell below goes through its own explicit
            // Range conversion site.
            if (CellColorFormatter.InsertionCallSites.FirstCellRowConverter == null)
            {
                // ConvertExplicit is needed because the result of Item is object and must be cast
                // down to Range.
                CellColorFormatter.InsertionCallSites.FirstCellRowConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Item(1,1) is the region's top-left cell, and EntireRow widens it to the full sheet
            // row. For B2:D5 this is row 2.
            Microsoft.Office.Interop.Excel.Range fCell = CellColorFormatter.InsertionCallSites.FirstCellRowConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.FirstCellRowConverter, fRgn.get_Item(1, 1)).EntireRow;
            // Column counterpart of the previous lookup, using a separate cached site.
            if (CellColorFormatter.InsertionCallSites.FirstCellColumnConverter == null)
            {
                // Same explicit Range conversion, cached in its own field.
                CellColorFormatter.InsertionCallSites.FirstCellColumnConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // EntireColumn of the top-left cell gives the region's first column, which is column B
            // for B2:D5.
            Microsoft.Office.Interop.Excel.Range fColl = CellColorFormatter.InsertionCallSites.FirstCellColumnConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.FirstCellColumnConverter, fRgn.get_Item(1, 1)).EntireColumn;
            // This site converts the cell found just below the region.
            if (CellColorFormatter.InsertionCallSites.LastRowCellConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.LastRowCellConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Item indexes are relative to the range and may run past it. Rows.Count + 1 therefore
            // lands one row below the region: for B2:D5 that is 4 + 1 = 5, which is cell B6, so
            // row 6.
            Microsoft.Office.Interop.Excel.Range bCell = CellColorFormatter.InsertionCallSites.LastRowCellConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.LastRowCellConverter, fRgn.get_Item(fRgn.Rows.Count + 1, 1)).EntireRow;
            // This site converts the cell found just right of the region.
            if (CellColorFormatter.InsertionCallSites.LastColumnCellConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.LastColumnCellConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Columns.Count + 1 steps one column past the right edge. For B2:D5 that is 3 + 1 = 4,
            // which is cell E2, so column E.
            Microsoft.Office.Interop.Excel.Range bColl = CellColorFormatter.InsertionCallSites.LastColumnCellConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.LastColumnCellConverter, fRgn.get_Item(1, fRgn.Columns.Count + 1)).EntireColumn;
            // Inserting at the region's first row pushes that row and everything below it down,
            // leaving a blank row above the block. Both optional arguments are Missing, so Excel
            // chooses the shift direction and the formatting source.
            fCell.Rows.Insert(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // Inserts a blank row at the row found below the region. That reference was taken
            // before the first insert.
            bCell.Rows.Insert(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // Inserting at the region's first column shifts the block right, which opens a blank
            // column on its left.
            fColl.Insert(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // Inserts a blank column at the column found right of the region.
            bColl.Insert(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            // After the inserts, fCell and bCell are re-pointed through fRgn to single cells, so
            // the size settings target rows and columns found from the region's current position.
            if (CellColorFormatter.InsertionCallSites.RowAfterInsertConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.RowAfterInsertConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Top-left cell of fRgn as it stands after the inserts.
            fCell = CellColorFormatter.InsertionCallSites.RowAfterInsertConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.RowAfterInsertConverter, fRgn.get_Item(1, 1));
            // RowHeight set on a single cell applies to the whole sheet row, measured in points.
            fCell.RowHeight = 26;
            // Site for the cell in the region's last row.
            if (CellColorFormatter.InsertionCallSites.LastRowHeightConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.LastRowHeightConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Unlike the earlier lookup, there is no + 1 here: Item(Rows.Count, 1) is a cell
            // inside the region's last row.
            bCell = CellColorFormatter.InsertionCallSites.LastRowHeightConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.LastRowHeightConverter, fRgn.get_Item(fRgn.Rows.Count, 1));
            // Gives that last row the same height of 26 points as the top one.
            bCell.RowHeight = 26;
            // Site for the cell one column left of the region.
            if (CellColorFormatter.InsertionCallSites.FirstColumnWidthConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.FirstColumnWidthConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Column index 0 is relative, one column before the range's first column. It reaches
            // the column to the left of fRgn without computing an absolute address.
            fColl = CellColorFormatter.InsertionCallSites.FirstColumnWidthConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.FirstColumnWidthConverter, fRgn.get_Item(1, 0));
            // ColumnWidth set on one cell sets the whole column, in character widths, so 2 makes a
            // narrow gutter.
            fColl.ColumnWidth = 2;
            // Site for the cell one column right of the region.
            if (CellColorFormatter.InsertionCallSites.LastColumnWidthConverter == null)
            {
                // Created once, like the other conversion sites.
                CellColorFormatter.InsertionCallSites.LastColumnWidthConverter = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(Microsoft.Office.Interop.Excel.Range), typeof(CellColorFormatter)));
            }
            // Again Columns.Count + 1, one column past fRgn's right edge, which is re-read after
            // the inserts.
            bColl = CellColorFormatter.InsertionCallSites.LastColumnWidthConverter.Target.Invoke(CellColorFormatter.InsertionCallSites.LastColumnWidthConverter, fRgn.get_Item(1, fRgn.Columns.Count + 1));
            // Same narrow width of 2 for the right-hand gutter.
            bColl.ColumnWidth = 2;
            // Puts back the alert setting saved before the inserts, so the user's choice is kept
            // after a normal run.
            App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = fla;
            // Application.OnUndo sets the Undo command's caption and the procedure that Undo runs.
            // Both come from the string table. It is the last step so that it describes the
            // finished change.
            App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.OnUndo(Resources3.StringTable.GetString2(460248), Resources3.StringTable.GetString2(460264));
        }
        /// <summary>
        /// Hands back RowHeight exactly as Excel returns it, boxed as object with no conversion, so
        /// any caller must deal with the runtime type itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object GetRowHeight(Microsoft.Office.Interop.Excel.Range range)
        {
            // The property is read straight off the COM range.
            return range.RowHeight;
        }
        /// <summary>
        /// Column counterpart of GetRowHeight, returning ColumnWidth as an unconverted object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object GetColumnWidth(Microsoft.Office.Interop.Excel.Range range)
        {
            return range.ColumnWidth;
        }
        /// <summary>
        /// Predicate holder: IsSameRow tests whether a range starts on the same sheet row as the
        /// stored cell.
        /// </summary>
        private sealed class RowFilter
        {
            /// <summary>
            /// The range to compare against. It must be set before IsSameRow is called, or the
            /// predicate throws a NullReferenceException.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range cell;
            /// <summary>
            /// Range.Row gives the first row of a range, so for ranges of several cells only their
            /// top rows are compared. For example, A5:C9 and F5 match because both give 5.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameRow(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Row == this.cell.Row;
            }
            /// <summary>
            /// Parameterless constructor. The cell field is assigned afterwards.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public RowFilter()
            {
            }
        }

        /// <summary>
        /// Predicate holder: IsSameColumn tests whether a range starts in the same sheet column as
        /// the stored cell.
        /// </summary>
        private sealed class ColumnFilter
        {
            /// <summary>
            /// Must be set before the predicate runs.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range cell;
            /// <summary>
            /// Compares the first column numbers only. For example, C2 and C10:C12 match because
            /// both give 3.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameColumn(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Column == this.cell.Column;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColumnFilter()
            {
            }
        }
        /// <summary>
        /// Holds its range in Cell2 and performs the same first-column test as ColumnFilter.
        /// </summary>
        private sealed class CellColumnFilter
        {
            /// <summary>
            /// The range to compare against. It must be set before IsSameColumn is called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range Cell2;

            /// <summary>
            /// True when r's first column equals Cell2's first column.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameColumn(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Column == this.Cell2.Column;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CellColumnFilter()
            {
            }
        }
        /// <summary>
        /// Holds its range in Cell2 and performs the same first-row test as RowFilter.
        /// </summary>
        private sealed class CellRowFilter
        {
            /// <summary>
            /// The range to compare against. It must be set before IsSameRow is called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range Cell2;

            /// <summary>
            /// True when r's first row equals Cell2's first row.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameRow(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Row == this.Cell2.Row;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CellRowFilter()
            {
            }
        }
        /// <summary>
        /// Another first-row predicate over Cell2, with the same logic as CellRowFilter.
        /// </summary>
        private sealed class MixedRowFilter
        {
            /// <summary>
            /// The range to compare against. It must be set before IsSameRow is called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range Cell2;
            /// <summary>
            /// Compares only the top row numbers of the two ranges.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameRow(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Row == this.Cell2.Row;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public MixedRowFilter()
            {
            }
        }
        /// <summary>
        /// Another first-column predicate over Cell2, with the same logic as CellColumnFilter.
        /// </summary>
        private sealed class ColumnCellMatcher
        {
            /// <summary>
            /// The range to compare against. It must be set before IsSameColumn is called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range Cell2;
            /// <summary>
            /// Compares only the left column numbers of the two ranges.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsSameColumn(Microsoft.Office.Interop.Excel.Range r)
            {
                return r.Column == this.Cell2.Column;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColumnCellMatcher()
            {
            }
        }
        /// <summary>
        /// Predicate holder that matches a range whose top-left cell is the top-left cell of the
        /// stored selection.
        /// </summary>
        private sealed class OriginalSelectionFilter
        {
            /// <summary>
            /// The selection to compare against. It must be set before the predicate is called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range OriginalSelection;
            /// <summary>
            /// Both coordinates must agree. For example, with OriginalSelection C4:E9, f = C4 gives
            /// 3 = 3 and 4 = 4, so the result is true, while f = C5 gives false.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesOriginalSelection(Microsoft.Office.Interop.Excel.Range f)
            {
                // The column is checked first, and the row is only read when the columns agree.
                if (f.Column == this.OriginalSelection.Column)
                {
                    return f.Row == this.OriginalSelection.Row;
                }
                // A column mismatch ends the test without reading Row.
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public OriginalSelectionFilter()
            {
            }
        }
        /// <summary>
        /// Same top-left-cell test as OriginalSelectionFilter, over its own OriginalSelection
        /// field.
        /// </summary>
        private sealed class ColumnMergeCursor
        {
            /// <summary>
            /// The selection to compare against. It must be set before MatchesOriginalSelection is
            /// called.
            /// </summary>
            public Microsoft.Office.Interop.Excel.Range OriginalSelection;
            /// <summary>
            /// True only when both the first column and the first row equal those of
            /// OriginalSelection.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MatchesOriginalSelection(Microsoft.Office.Interop.Excel.Range f)
            {
                if (f.Column == this.OriginalSelection.Column)
                {
                    return f.Row == this.OriginalSelection.Row;
                }
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColumnMergeCursor()
            {
            }
        }
        /// <summary>
        /// Static cache of dynamic call sites. Each field stays null until code that uses it
        /// creates the site, and it is then reused.
        /// </summary>
        private static class SheetBinderCache
        {
            /// <summary>
            /// Converts an object to _Worksheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetConverter;
            /// <summary>
            /// The signature takes an object and yields a string.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string>> StringGetter;
            /// <summary>
            /// The receiver is a Type, so this site works on a static target and an object
            /// argument, returning object.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, System.Type, object, object>> TypeObjectConverter;
            /// <summary>
            /// Same object-to-string signature as StringGetter.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string>> StringSetter;
            /// <summary>
            /// Same Type-and-object signature as TypeObjectConverter.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, System.Type, object, object>> TypeObjectGetter;
        }
        /// <summary>
        /// Static cache of dynamic call sites for reading cell values. Each is created on first
        /// use.
        /// </summary>
        private static class CellValueCallSites
        {
            /// <summary>
            /// Converts an object to _Worksheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetConverter;
            /// <summary>
            /// Converts an object result to bool.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> BoolConverter;
            /// <summary>
            /// Takes a receiver and an int argument and returns object, which fits an indexed
            /// access.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int, object>> IndexedGetter;
            /// <summary>
            /// Converts an object result to int.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int>> IntConverter;
            /// <summary>
            /// Converts an object result to string.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string>> StringConverter;
            /// <summary>
            /// Static Type receiver with one object argument, returning object.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, System.Type, object, object>> TypeObjectConverter;
            /// <summary>
            /// Object-to-int conversion kept separate, so that its cached binding is independent of
            /// the others.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int>> RowCountConverter;
            /// <summary>
            /// Object-to-int conversion, separate from RowCountConverter.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int>> ColumnCountConverter;
        }
        /// <summary>
        /// Holds a single cached object-to-_Worksheet conversion site.
        /// </summary>
        private static class WorksheetCallSite
        {
            /// <summary>
            /// Null until first use, then reused.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetAccessor;
        }
        /// <summary>
        /// Static cache of conversion sites. Each Range field needs its own site because every call
        /// site caches its own binding.
        /// </summary>
        private static class RangeCallSites2
        {
            /// <summary>
            /// The receiver is a Sheets collection with one object argument, returning object,
            /// which fits an indexed look-up of a sheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, Microsoft.Office.Interop.Excel.Sheets, object, object>> SheetsItemGetter;
            /// <summary>
            /// The RangeConverter fields from 01 to 22 all share one object-to-Range signature.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter03;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter04;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter05;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter06;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter07;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter08;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter09;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter10;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter11;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter12;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter13;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter14;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter15;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter16;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter17;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter18;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter19;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter20;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter21;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RangeConverter22;
        }
        /// <summary>
        /// Static cache of one worksheet conversion site and fourteen object-to-Range conversion
        /// sites.
        /// </summary>
        private static class CallSiteCache
        {
            /// <summary>
            /// Converts an object to _Worksheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetConverter;
            /// <summary>
            /// PageRangeConverter01 through PageRangeConverter14 are object-to-Range sites, each
            /// created on first use.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter01;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter02;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter03;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter04;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter05;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter06;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter07;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter08;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter09;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter10;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter11;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter12;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter13;
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> PageRangeConverter14;
        }
        /// <summary>
        /// Call sites used only by InsertAroundSelection. Each one is null until the first call
        /// builds it.
        /// </summary>
        private static class InsertionCallSites
        {
            /// <summary>
            /// Converts ActiveSheet to _Worksheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> ActiveSheetConverter;
            /// <summary>
            /// Converts the region's top-left cell before EntireRow is taken.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> FirstCellRowConverter;
            /// <summary>
            /// Converts the region's top-left cell before EntireColumn is taken.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> FirstCellColumnConverter;
            /// <summary>
            /// Converts the cell one row below the region.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> LastRowCellConverter;
            /// <summary>
            /// Converts the cell one column right of the region.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> LastColumnCellConverter;
            /// <summary>
            /// Converts the region's top-left cell after the inserts, for the row height.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> RowAfterInsertConverter;
            /// <summary>
            /// Converts the cell in the region's last row, for the row height.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> LastRowHeightConverter;
            /// <summary>
            /// Converts the cell one column left of the region, for the column width.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> FirstColumnWidthConverter;
            /// <summary>
            /// Converts the cell one column right of the region after the inserts, for the column
            /// width.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel.Range>> LastColumnWidthConverter;
        }
        /// <summary>
        /// Static cache of call sites whose signatures fit row and column sizing. Each is created
        /// on first use.
        /// </summary>
        private static class ColumnWidthCallSites
        {
            /// <summary>
            /// Converts an object to _Worksheet.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetConverter;
            /// <summary>
            /// Receiver plus an int argument, returning object, which fits an indexed access to a
            /// row.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int, object>> RowIndexer;
            /// <summary>
            /// Same receiver-and-int signature as RowIndexer, with a separate cached binding.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int, object>> RowHeightSetter;
            /// <summary>
            /// Receiver plus an int argument, returning object, which fits an indexed access to a
            /// column.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int, object>> ColumnIndexer;

            /// <summary>
            /// Same signature as ColumnIndexer, cached separately.
            /// </summary>
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, int, object>> ColumnWidthSetter;
        }
    }
}
