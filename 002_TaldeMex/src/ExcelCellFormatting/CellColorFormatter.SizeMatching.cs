/*
 * Gives the selected Excel columns one common width, or the selected rows one common height, or
 * nudges each of them by a fixed step, depending on the modifier keys held when it runs.
 * MatchSelectionSizes reads the active sheet's selection, gathers its distinct columns or rows,
 * sorts them by size and uses the first one as the reference. Excel's DisplayAlerts is switched
 * off during the work, and the saved value is written back on the normal exit and on the two
 * refusal paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using App.Animation.Shared;

namespace ExcelCellFormatting
{
    internal partial class CellColorFormatter
    {
        /// <summary>
        /// With byColumns true only column widths are changed; with false only row heights. The
        /// other list may still be filled but is never applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MatchSelectionSizes(bool byColumns = true)
        {
            Microsoft.Office.Interop.Excel._Worksheet sheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range range = sheet.UsedRange;
            // An empty selection shows a notice and returns before DisplayAlerts has been touched,
            // so there is nothing to restore on this path.
            if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(458970), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            // Saved here so every later exit can put Excel's alert setting back the way the user
            // had it.
            bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
            bool controlPressed = PowerPointTools2.PowerPointHelpers.IsControlPressed();
            // Ctrl+Alt+Shift also satisfies the Ctrl+Alt test for grow, so shrink has to clear
            // grow explicitly. Both modes need Ctrl, so the list stays in descending order
            // whenever either is active.
            bool shrink = PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsAltPressed() && PowerPointTools2.PowerPointHelpers.IsShiftPressed();
            bool grow = PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsAltPressed();
            if (shrink)
            {
                grow = false;
            }
            List<Microsoft.Office.Interop.Excel.Range> rows = new List<Microsoft.Office.Interop.Excel.Range>();
            List<Microsoft.Office.Interop.Excel.Range> columns = new List<Microsoft.Office.Interop.Excel.Range>();
            // A selection as tall as the sheet means whole columns are selected. Only width
            // matching is allowed; the row mode restores alerts and refuses.
            if (range.Rows.Count == sheet.Rows.Count)
            {
                if (byColumns)
                {
                    foreach (Microsoft.Office.Interop.Excel.Range cell in range.Columns)
                    {
                        // Find on the column number keeps one entry per column, even if the
                        // selection yields the same column more than once.
                        if (columns.Find(delegate(Microsoft.Office.Interop.Excel.Range existing) { return existing.Column == cell.Column; }) == null)
                        {
                            columns.Add(cell);
                        }
                    }
                }
                else
                {
                    AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(459802), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                    return;
                }
            }
            else if (range.Columns.Count == sheet.Columns.Count)
            {
                // A selection as wide as the sheet means whole rows are selected. Only height
                // matching is allowed here; the column mode is refused.
                if (!byColumns)
                {
                    foreach (Microsoft.Office.Interop.Excel.Range cell in range.Rows)
                    {
                        if (rows.Find(delegate(Microsoft.Office.Interop.Excel.Range existing) { return existing.Row == cell.Row; }) == null)
                        {
                            rows.Add(cell);
                        }
                    }
                }
                else
                {
                    AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(459846), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                    return;
                }
            }
            else
            {
                // For an ordinary block both lists are built, and byColumns later decides which
                // one is applied.
                foreach (Microsoft.Office.Interop.Excel.Range cell in range.Rows)
                {
                    if (rows.Find(delegate(Microsoft.Office.Interop.Excel.Range existing) { return existing.Row == cell.Row; }) == null)
                    {
                        rows.Add(cell);
                    }
                }
                foreach (Microsoft.Office.Interop.Excel.Range cell in range.Columns)
                {
                    if (columns.Find(delegate(Microsoft.Office.Interop.Excel.Range existing) { return existing.Column == cell.Column; }) == null)
                    {
                        columns.Add(cell);
                    }
                }
            }
            if (rows.Count > 0)
            {
                rows = rows.OrderByDescending(row => row.RowHeight).ToList();
            }
            if (columns.Count > 0)
            {
                columns = columns.OrderByDescending(column => column.ColumnWidth).ToList();
            }
            // Without Ctrl the descending order is reversed, so the first item and the reference
            // become the smallest. For example, widths 20, 12, 8 turn into 8, 12, 20, and every
            // column gets width 8. With Ctrl alone the order stays descending, and all columns
            // take 20.
            if (!controlPressed)
            {
                if (rows.Count > 0)
                {
                    rows.Reverse();
                }
                if (columns.Count > 0)
                {
                    columns.Reverse();
                }
            }
            if (byColumns)
            {
                foreach (Microsoft.Office.Interop.Excel.Range column in columns)
                {
                    // In step mode each column changes by its own amount and never looks at the
                    // reference. If Excel throws, that column keeps its old width and the loop
                    // moves on.
                    if (grow || shrink)
                    {
                        if (grow)
                        {
                            try
                            {
                                column.ColumnWidth += 1;
                                continue;
                            }
                            catch { continue; }
                        }
                        try
                        {
                            column.ColumnWidth -= 1;
                            continue;
                        }
                        catch { continue; }
                    }
                    // columns[0] is the reference picked by the sort. Its own turn assigns its
                    // width to itself, so it stays the same.
                    column.ColumnWidth = columns[0].ColumnWidth;
                }
            }
            else
            {
                foreach (Microsoft.Office.Interop.Excel.Range row in rows)
                {
                    if (grow || shrink)
                    {
                        if (grow)
                        {
                            try
                            {
                                // Rows use different steps: +5 when growing and -6 when shrinking,
                                // not the ±1 used for columns.
                                row.RowHeight += 5;
                                continue;
                            }
                            catch { continue; }
                        }
                        try
                        {
                            row.RowHeight -= 6;
                            continue;
                        }
                        catch { continue; }
                    }
                    // The same reference rule as for columns: the smallest height without Ctrl and
                    // the largest with it.
                    row.RowHeight = rows[0].RowHeight;
                }
            }
            // Restores the user's alert setting after all changes have been made.
            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
        }
    }
}
