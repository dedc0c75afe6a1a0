/*
 * Inserts a blank column or row beside the selection in the active Excel sheet, across the
 * selection's current region, then merges the new cells with their neighbours. Modifier keys read
 * when it runs choose the layout: Shift picks columns instead of rows, Ctrl puts the insert after
 * the selection instead of before it, and Alt changes which cells are merged. Cells the filter
 * predicate matches against the selection keep their own merges. Other cells are joined with the
 * new cell beside them.
 */
using Dialogs3;
using PowerPointTools2;
using Microsoft.Office.Interop.Excel;
using App.Animation.Shared;
using Resources3;
using System;
using System.Collections.Generic;

namespace ExcelCellFormatting
{
    internal partial class CellColorFormatter
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MergeSelectedRanges()
		{
			_Worksheet excelWorksheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet as _Worksheet;
			Range selectionRange = excelWorksheet.UsedRange;
			// An empty selection only shows a warning, and the method returns before any sheet or
			// alert setting is changed.
			if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count < 1)
			{
				MessageDisplay.Show2(StringTable.GetString2(460222), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			selectionRange = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
			bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
			// Alerts are turned off so that Excel's merge prompts don't interrupt the loop. The
			// old value is restored at the end.
			AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
			bool insertBefore = !PowerPointHelpers.IsControlPressed();
			bool isColumnDirection = PowerPointHelpers.IsShiftPressed();
			bool followOutlineLevelAndColor = PowerPointHelpers.IsAltPressed();
			bool isFirstCell = true;
			int targetIndex = 0;
			List<Range> selectedCells = new List<Range>();
			// Each selected cell is kept for matching later. targetIndex ends as the lowest row or
			// column when inserting before, or the highest when inserting after (Ctrl held).
			foreach (Range cell in selectionRange.Cells)
			{
				selectedCells.Add(cell);
				if (isFirstCell)
				{
					targetIndex = (isColumnDirection ? cell.Column : cell.Row);
					isFirstCell = false;
				}
				else if (!insertBefore)
				{
					if (isColumnDirection && cell.Column > targetIndex)
					{
						targetIndex = cell.Column;
					}
					else if (!isColumnDirection && cell.Row > targetIndex)
					{
						targetIndex = cell.Row;
					}
				}
				else if (isColumnDirection && cell.Column < targetIndex)
				{
					targetIndex = cell.Column;
				}
				else if (!isColumnDirection && cell.Row < targetIndex)
				{
					targetIndex = cell.Row;
				}
			}
			Range currentRegion = selectionRange.CurrentRegion;
			// Example: with C2:E4 selected and Shift held, the new column goes at C, so the old C
			// moves to D and becomes the neighbour. With Ctrl also held, it goes at F (5 + 1), and
			// E is the neighbour.
			if (isColumnDirection)
			{
				if (!insertBefore)
				{
					targetIndex++;
				}
				Range startCell = excelWorksheet.Cells[currentRegion.Row, targetIndex];
				Range endCell = excelWorksheet.Cells[currentRegion.Rows.Count + currentRegion.Row - 1, targetIndex];
				Range insertRange = excelWorksheet[startCell, endCell];
				XlInsertShiftDirection xlInsertShiftDirection = XlInsertShiftDirection.xlShiftToRight;
				insertRange.Columns.Insert(xlInsertShiftDirection, Type.Missing);
				for (int i = currentRegion.Row; i < currentRegion.Row + currentRegion.Rows.Count; i++)
				{
					OriginalSelectionFilter filter = new OriginalSelectionFilter();
					if (!insertBefore)
					{
						filter.OriginalSelection = (excelWorksheet.Cells[i, targetIndex - 1] as Range);
					}
					else
					{
						filter.OriginalSelection = (excelWorksheet.Cells[i, targetIndex + 1] as Range);
					}
					// With Alt, or when the neighbour is selected, the new cell only copies a
					// vertical merge from the neighbour. Otherwise it is merged sideways into the
					// neighbour.
					if (followOutlineLevelAndColor || selectedCells.FindIndex(new Predicate<Range>(filter.MatchesOriginalSelection)) != -1)
					{
						if (filter.OriginalSelection.MergeArea != null && filter.OriginalSelection.MergeArea.Rows.Count > 1)
						{
							Range rng = excelWorksheet.Cells[i, targetIndex] as Range;
							Range to = excelWorksheet.Cells[i + filter.OriginalSelection.MergeArea.Rows.Count - 1, targetIndex] as Range;
							excelWorksheet[rng, to].Merge(Type.Missing);
							// This skips the rows just merged. A neighbour merged over 3 rows
							// merges rows i to i+2, and the loop then goes on at i+3.
							i += filter.OriginalSelection.MergeArea.Rows.Count - 1;
						}
					}
					else
					{
						Range rng2 = excelWorksheet.Cells[i, targetIndex] as Range;
						// Indexing the sheet with two cells gives the range spanning both, so the
						// neighbour and the new cell become one merged cell.
						Range to2 = excelWorksheet[filter.OriginalSelection, rng2] as Range;
						to2.Merge(Type.Missing);
					}
				}
			}
			else
			{
				if (!insertBefore)
				{
					targetIndex++;
				}
				Range startCell2 = excelWorksheet.Cells[targetIndex, currentRegion.Column];
				Range endCell2 = excelWorksheet.Cells[targetIndex, currentRegion.Columns.Count + currentRegion.Column - 1];
				Range insertRange2 = excelWorksheet[startCell2, endCell2];
				XlInsertShiftDirection xlInsertShiftDirection2 = XlInsertShiftDirection.xlShiftDown;
				insertRange2.Rows.Insert(xlInsertShiftDirection2, Type.Missing);
				for (int j = currentRegion.Column; j < currentRegion.Column + currentRegion.Columns.Count; j++)
				{
					ColumnMergeCursor cursor = new ColumnMergeCursor();
					if (!insertBefore)
					{
						cursor.OriginalSelection = (excelWorksheet.Cells[targetIndex - 1, j] as Range);
					}
					else
					{
						cursor.OriginalSelection = (excelWorksheet.Cells[targetIndex + 1, j] as Range);
					}
					// This mirrors the column case with rows and columns swapped, copying
					// horizontal merges across the inserted row.
					if (followOutlineLevelAndColor || selectedCells.FindIndex(new Predicate<Range>(cursor.MatchesOriginalSelection)) != -1)
					{
						if (cursor.OriginalSelection.MergeArea != null && cursor.OriginalSelection.MergeArea.Columns.Count > 1)
						{
							Range rng3 = excelWorksheet.Cells[targetIndex, j] as Range;
							Range to3 = excelWorksheet.Cells[targetIndex, j + cursor.OriginalSelection.MergeArea.Columns.Count - 1] as Range;
							excelWorksheet[rng3, to3].Merge(Type.Missing);
							// This skips the columns covered by the merge just made.
							j += cursor.OriginalSelection.MergeArea.Columns.Count - 1;
						}
					}
					else
					{
						Range rng4 = excelWorksheet.Cells[targetIndex, j] as Range;
						Range to4 = excelWorksheet[cursor.OriginalSelection, rng4] as Range;
						to4.Merge(Type.Missing);
					}
				}
			}
			// This puts back the alert setting saved before the insert.
			AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
		}
	}
}
