/*
 * Provides four Excel commands that work on the active window's selection. They split merged areas
 * back into cells filled from the merged text, merge a selection into one cell holding its cells'
 * joined text, open web addresses found in cell text, and delete the entire rows or columns the
 * selection spans. Each command reaches the running Excel application through
 * AnimationStore.CurrentAnimation, and modifier keys held at call time, read through
 * PowerPointHelpers, choose among variants. The merge and delete commands turn off DisplayAlerts
 * while they work and then restore the saved value.
 */
using Dialogs3;
using PowerPointTools2;
using Microsoft.Office.Interop.Excel;
using App.Animation.Shared;
using Resources3;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExcelCellFormatting
{
    internal partial class CellColorFormatter
    {
        /// <summary>
        /// Splits every merged area in the selection and writes its text back into the freed cells.
        /// Without any merged cell it shows an error message and changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnmergeAndFillSelection()
        {
            _Worksheet activeSheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range range = activeSheet.UsedRange;
            if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 0)
            {
                // Control is read once, before any work, so the key state at the start decides
                // whether multi-line text is spread over the cells.
                bool newLine2Colon = PowerPointHelpers.IsControlPressed();
                range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
                // Keys are row and column numbers joined by a separator string. range.Cells yields
                // every cell of a merge area on its own, so this set lets each area be grouped
                // only once.
                Dictionary<string, Microsoft.Office.Interop.Excel.Range> visitedCells = new Dictionary<string, Microsoft.Office.Interop.Excel.Range>();
                List<Dictionary<string, Microsoft.Office.Interop.Excel.Range>> cellGroups = new List<Dictionary<string, Microsoft.Office.Interop.Excel.Range>>();
                bool foundMerged = false;
                foreach (Microsoft.Office.Interop.Excel.Range item in range.Cells)
                {
                    var cellStr = string.Concat(item.Row.ToString(), StringTable.GetString2(56450), item.Column.ToString());
                    if (visitedCells.ContainsKey(cellStr))
                    {
                        continue;
                    }

                    if (item.MergeCells)
                    {
                        Dictionary<string, Microsoft.Office.Interop.Excel.Range> diccells = new Dictionary<string, Microsoft.Office.Interop.Excel.Range>();
                        // All cells of the area go into one group and into the visited set, so
                        // later cells of the same area are skipped by the check above.
                        foreach (Microsoft.Office.Interop.Excel.Range mergedCell in item.MergeArea)
                        {
                            var cellStr2 = string.Concat(mergedCell.Row.ToString(), StringTable.GetString2(56450), mergedCell.Column.ToString());
                            visitedCells.Add(cellStr2, mergedCell);
                            diccells.Add(cellStr2, mergedCell);
                        }

                        cellGroups.Add(diccells);
                        foundMerged = true;
                    }
                    else
                    {
                        // Unmerged cells form one-entry groups, which the second loop passes over.
                        Dictionary<string, Microsoft.Office.Interop.Excel.Range> dicCell = new Dictionary<string, Microsoft.Office.Interop.Excel.Range>();
                        dicCell.Add(cellStr, item);
                        visitedCells.Add(cellStr, item);
                        cellGroups.Add(dicCell);
                    }
                }

                // The check runs before any cell is unmerged, so a selection with no merged cells
                // is left as it was.
                if (!foundMerged)
                {
                    MessageDisplay.Show2(StringTable.GetString2(458970), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);

                    return;
                }

                foreach (Dictionary<string, Microsoft.Office.Interop.Excel.Range> cellGroup in cellGroups)
                {
                    if (cellGroup.Count <= 1)
                    {
                        continue;
                    }

                    // Excel keeps a merged area's content in its top-left cell, which MergeArea
                    // enumerates first, so this entry holds the text for the whole group.
                    Microsoft.Office.Interop.Excel.Range value = cellGroup.ElementAt(0).Value;
                    string mergedText = Convert.ToString(value.Value);
                    // Merged areas with no text are not unmerged at all.
                    if (string.IsNullOrEmpty(mergedText))
                    {
                        continue;
                    }

                    // Unmerging comes before writing, so each former member cell can take its own
                    // value.
                    value.UnMerge();
                    if (newLine2Colon && mergedText.Contains('\n'))
                    {
                        // One string-table string is replaced by another before the split on '\n'.
                        // If the split then yields only one piece, nothing is written and the
                        // top-left cell keeps its value from the unmerge.
                        mergedText = mergedText.Replace(StringTable.GetString2(56770), StringTable.GetString2(58632));
                        var lines = mergedText.Split('\n');
                        if (lines.Length > 1)
                        {
                            int lineIndex = 0;
                            // Lines go to cells in group order, one each. For example, two lines
                            // across a three-cell area fill the first two cells and leave the
                            // third empty, while four lines across two cells drop the last two
                            // lines.
                            foreach (KeyValuePair<string, Microsoft.Office.Interop.Excel.Range> entry in cellGroup)
                            {
                                entry.Value.Value = lines[lineIndex++];
                                if (lineIndex >= lines.Length)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without Control, or with single-line text, every cell of the former area
                        // gets the full text, including the top-left cell.
                        foreach (KeyValuePair<string, Microsoft.Office.Interop.Excel.Range> entry in cellGroup)
                        {
                            entry.Value.Value = mergedText;
                        }
                    }
                }
            }
            else
            {
                MessageDisplay.Show2(StringTable.GetString2(458970), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
            }
        }

        /// <summary>
        /// Joins the non-empty texts of the selected cells, merges the selection, and writes the
        /// joined text into it. With an empty selection it shows an error message and returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MergeSelectedCells()
        {
            _Worksheet activeSheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range range = activeSheet.UsedRange;
            if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count <= 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(458970), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                return;
            }

            range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            // The old DisplayAlerts value is saved so it can be restored at the end. Turning
            // alerts off stops Excel from asking whether to keep only one value when merging cells
            // that hold several.
            bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
            string text = "";
            // Alt selects which of two string-table separators joins the texts.
            bool newLine2Colon = PowerPointHelpers.IsAltPressed();
            // Cells are read in range.Cells order, and empty cells add no separator. For example,
            // "A", empty, "B" gives "A", separator, "B".
            foreach (Microsoft.Office.Interop.Excel.Range item in range.Cells)
            {
                var cellText = Convert.ToString(item.Value);
                if (!string.IsNullOrEmpty(cellText))
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += newLine2Colon ? StringTable.GetString2(57982) : StringTable.GetString2(56770);
                    }

                    text += cellText;
                }
            }

            range.Cells.Merge(Type.Missing);
            // The selection is read again after the merge, and alignment and text are applied to
            // it.
            range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            range.Value = text;
            // Text is centered by default. Control switches it to left alignment, and Shift,
            // checked only when Control is up, switches it to right.
            if (PowerPointHelpers.IsControlPressed())
            {
                range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            }
            else if (PowerPointHelpers.IsShiftPressed())
            {
                range.HorizontalAlignment = XlHAlign.xlHAlignRight;
            }

            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
        }

        /// <summary>
        /// Opens in the default handler every cell text that contains either of two string-table
        /// markers and converts to a web address. With no selection it scans the sheet's used range
        /// instead of showing a message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OpenLinksInSelection()
        {
            _Worksheet activeSheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range range = activeSheet.UsedRange;
            if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 0)
            {
                range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            }

            foreach (Microsoft.Office.Interop.Excel.Range item in range.Cells)
            {
                var text = Convert.ToString(item.Value);
                if (!string.IsNullOrEmpty(text))
                {
                    // The text is lowercased before the marker check, so the address that is
                    // parsed and opened is lowercase as well.
                    text = text.ToLower();
                    if (text.Contains(StringTable.GetString2(126982)) || text.Contains(StringTable.GetString2(125654)))
                    {
                        // Trimming removes surrounding whitespace, so padding in a cell does not
                        // stop the address from parsing.
                        Uri uri = ToWebUri(text.Trim());
                        if (uri != null)
                        {
                            System.Diagnostics.Process.Start(uri.AbsoluteUri);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an absolute http or https URI for the text, or null.
        /// </summary>
        private static Uri ToWebUri(string text)
        {
            Uri uri;
            if (!Uri.TryCreate(text, UriKind.Absolute, out uri))
            {
                Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + text, UriKind.Absolute, out uri);
            }

            if (uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri;
            }

            return null;
        }

        /// <summary>
        /// Deletes the entire rows, or the entire columns, that the selection spans, without
        /// looking at their content. With an empty selection it shows an error message and returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteEmptyRowsAndColumns(bool enabled = true)
        {
            _Worksheet activeSheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range range = activeSheet.UsedRange;
            if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count <= 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(458970), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                return;
            }

            range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
            List<Microsoft.Office.Interop.Excel.Range> rows = new List<Microsoft.Office.Interop.Excel.Range>();
            List<Microsoft.Office.Interop.Excel.Range> columns = new List<Microsoft.Office.Interop.Excel.Range>();
            // Each row of the selection is turned into its whole worksheet row, and each column
            // below into its whole worksheet column, before anything is deleted.
            foreach (Microsoft.Office.Interop.Excel.Range cell in range.Rows)
            {
                if (rows.Find(x => cell.Address == x.Address) == null)
                {
                    rows.Add(cell.EntireRow);
                }
            }

            foreach (Microsoft.Office.Interop.Excel.Range cell2 in range.Columns)
            {
                if (columns.Find(x => cell2.Address == x.Address) == null)
                {
                    columns.Add(cell2.EntireColumn);
                }
            }

            // Control alone deletes the columns, Control with Alt deletes the columns and then the
            // rows, and no Control deletes only the rows.
            if (PowerPointHelpers.IsControlPressed())
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    // An exception from a single deletion is swallowed, so the loop goes on with
                    // the remaining entries.
                    try
                    {
                        columns[i].Delete(Type.Missing);
                    }
                    catch
                    {
                    }
                }

                if (PowerPointHelpers.IsAltPressed())
                {
                    for (int j = 0; j < rows.Count; j++)
                    {
                        try
                        {
                            rows[j].Delete(Type.Missing);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                for (int k = 0; k < rows.Count; k++)
                {
                    try
                    {
                        rows[k].Delete(Type.Missing);
                    }
                    catch
                    {
                    }
                }
            }

            // The saved DisplayAlerts value is put back after the deletions.
            AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
        }
    }
}
