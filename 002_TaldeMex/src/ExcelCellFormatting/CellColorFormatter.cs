/*
 * Scans the active Excel sheet's selection, or its used range when the selection count is zero,
 * for cells whose text names a .jpg or .png and also contains one of a set of table-looked-up
 * substrings, then downloads each matching file. Normally each download goes to a temporary work
 * folder, is inserted as an embedded picture fitted into a 160 by 90 point box over its cell, and
 * moves the cell's text into the picture's alternative text. Holding Ctrl and Shift at the start
 * instead asks for a folder and only saves the downloads there. Dynamic conversions use call sites
 * created on first use and cached in MixedCallSites.
 */
using App.Animation.Shared;
using Dialogs3;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Updater2;

namespace ExcelCellFormatting
{
	internal partial class CellColorFormatter
	{
		private static Func<Microsoft.Office.Interop.Excel.Range, object> cellValueGetter;

		private static Func<Microsoft.Office.Interop.Excel.Range, object> columnKeySelector;

		/// <summary>
		/// The whole sequence runs synchronously on the calling thread. A failure for one matched
		/// cell is caught, reported in a message box, and the loop goes on to the next cell;
		/// failures before the download loop, such as reading the active sheet, reach the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InsertThumbnails()
		{
			if (CellColorFormatter.MixedCallSites.MixedWorksheetSource == null)
			{
				// The call site is built only while the cached one is null, so later runs reuse it
				// to convert the dynamic ActiveSheet to _Worksheet.
				CellColorFormatter.MixedCallSites.MixedWorksheetSource = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(Microsoft.Office.Interop.Excel._Worksheet), typeof(CellColorFormatter)));
			}
			Microsoft.Office.Interop.Excel._Worksheet worksheet = CellColorFormatter.MixedCallSites.MixedWorksheetSource.Target(CellColorFormatter.MixedCallSites.MixedWorksheetSource, AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet);
			Microsoft.Office.Interop.Excel.Range targetRange = worksheet.UsedRange;
			if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 0)
			{
				targetRange = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
			}
			// The key state is read once, here, so releasing Ctrl or Shift during the run does not
			// change the mode.
			bool saveToFolder = PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed();
			string outputFolder = PowerPointHelper2.GetTempWorkFolder();
			if (saveToFolder)
			{
				// A trailing backslash is added so generated file names can be appended directly
				// to the chosen folder.
				outputFolder = ShapeArranger.PickFolder("Unknown", "Unknown") + "\\";
			}
			MessageDisplay progressDialog = MessageDisplay.CreateDialog("Making GIF...", null, "", MessageDisplay.MessageButtons.OK, true, true, "Unknown", "Unknown", 400, false, "Unknown", false, MessageDisplay.MessageIcon.POINT11, "", false);
			progressDialog.TopMost = true;
			Point center = PowerPointHelpers.GetActiveWindowCenter();
			// Centres the dialog on the active window: a centre of (800, 450) with a 400-wide
			// dialog gives a left edge of 600.
			progressDialog.Location = new Point(center.X - progressDialog.Width / 2, center.Y - progressDialog.Height / 2);
			progressDialog.ShowNonModal();
			List<Microsoft.Office.Interop.Excel.Range> imageCells = new List<Microsoft.Office.Interop.Excel.Range>();
			int index = 0;
			// One flag for the whole run: each matched cell overwrites it, so the last matched
			// cell decides how every file in the second loop is downloaded.
			bool downloadAsImage = true;
			foreach (Microsoft.Office.Interop.Excel.Range cell in targetRange.Cells)
			{
				if (CellColorFormatter.MixedCallSites.MixedTextReader01 == null)
				{
					CellColorFormatter.MixedCallSites.MixedTextReader01 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(string), typeof(CellColorFormatter)));
				}
				Func<System.Runtime.CompilerServices.CallSite, object, string> cellTextConverter = CellColorFormatter.MixedCallSites.MixedTextReader01.Target;
				System.Runtime.CompilerServices.CallSite cellTextSite = CellColorFormatter.MixedCallSites.MixedTextReader01;
				if (CellColorFormatter.MixedCallSites.MixedValueBinder01 == null)
				{
					CellColorFormatter.MixedCallSites.MixedValueBinder01 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, "ToString", null, typeof(CellColorFormatter), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]
					{
						Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsStaticType, null),
						Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)
					}));
				}
				// Calls Convert.ToString on the dynamic cell value through the cached InvokeMember
				// site; the next line turns that result into a string.
				object cellTextValue = CellColorFormatter.MixedCallSites.MixedValueBinder01.Target(CellColorFormatter.MixedCallSites.MixedValueBinder01, typeof(Convert), cell.Value);
				string cellText = cellTextConverter(cellTextSite, cellTextValue);
				if (!string.IsNullOrEmpty(cellText))
				{
					// Lowercasing makes the extension and substring tests case-insensitive; the
					// second loop re-reads the cell, so downloads use the original casing.
					cellText = cellText.ToLower();
					if (cellText.Contains(".jpg") || cellText.Contains(".png"))
					{
						// A cell counts only if it has an image extension and at least one of
						// these table strings.
						if (cellText.Contains(StringTable.GetString2(63366)) || cellText.Contains(StringTable.GetString2(63356)) || cellText.Contains(StringTable.GetString2(201856)) || cellText.Contains(StringTable.GetString2(201868)) || cellText.Contains(StringTable.GetString2(201878)) || cellText.Contains(StringTable.GetString2(201888)) || cellText.Contains(StringTable.GetString2(201898)) || cellText.Contains(StringTable.GetString2(64226)) || cellText.Contains(StringTable.GetString2(201908)) || cellText.Contains(StringTable.GetString2(201918)) || cellText.Contains(StringTable.GetString2(201930)) || cellText.Contains(StringTable.GetString2(201940)) || cellText.Contains(StringTable.GetString2(201950)))
						{
							// Cleared when the text contains either of the last two table strings,
							// set back to true otherwise.
							downloadAsImage = (!cellText.Contains(StringTable.GetString2(201940)) && !cellText.Contains(StringTable.GetString2(201950)));
							imageCells.Add(cell);
						}
					}
					// The counter advances only for non-empty cells, so with blank cells the first
					// number stays below the total cell count shown beside it.
					progressDialog.SetMessage(string.Format("初始化参数 {0}/{1}   有效参数{2}", index + 1, targetRange.Cells.Count, imageCells.Count));
					System.Windows.Forms.Application.DoEvents();
					index++;
				}
			}
			progressDialog.SetMessage(string.Format("开始制作预览，总共{0}张", imageCells.Count));
			System.Windows.Forms.Application.DoEvents();
			// Reset so the second phase counts matched cells from 1.
			index = 0;
			foreach (Microsoft.Office.Interop.Excel.Range imageCell in imageCells)
			{
				if (CellColorFormatter.MixedCallSites.MixedTextReader02 == null)
				{
					CellColorFormatter.MixedCallSites.MixedTextReader02 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(string), typeof(CellColorFormatter)));
				}
				Func<System.Runtime.CompilerServices.CallSite, object, string> pathConverter = CellColorFormatter.MixedCallSites.MixedTextReader02.Target;
				System.Runtime.CompilerServices.CallSite pathSite = CellColorFormatter.MixedCallSites.MixedTextReader02;
				if (CellColorFormatter.MixedCallSites.MixedValueBinder02 == null)
				{
					CellColorFormatter.MixedCallSites.MixedValueBinder02 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, "ToString", null, typeof(CellColorFormatter), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]
					{
						Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsStaticType, null),
						Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)
					}));
				}
				object pathValue = CellColorFormatter.MixedCallSites.MixedValueBinder02.Target(CellColorFormatter.MixedCallSites.MixedValueBinder02, typeof(Convert), imageCell.Value);
				string path = pathConverter(pathSite, pathValue);
				try
				{
					progressDialog.SetMessage(string.Format("开始制作此GIF预览 {0}/{1} ", index + 1, imageCells.Count));
					System.Windows.Forms.Application.DoEvents();
					index++;
					// A 100-point row leaves room for the 90-point box plus 5-point margins.
					imageCell.RowHeight = 100f;
					if (imageCell.Count == 1)
					{
						if (CellColorFormatter.MixedCallSites.MixedValueReader01 == null)
						{
							CellColorFormatter.MixedCallSites.MixedValueReader01 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, float>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(float), typeof(CellColorFormatter)));
						}
						float cellWidth = CellColorFormatter.MixedCallSites.MixedValueReader01.Target(CellColorFormatter.MixedCallSites.MixedValueReader01, imageCell.Width);
						if (CellColorFormatter.MixedCallSites.MixedValueReader02 == null)
						{
							CellColorFormatter.MixedCallSites.MixedValueReader02 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, float>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(float), typeof(CellColorFormatter)));
						}
						// Dividing the width in points by ColumnWidth in character units gives
						// points per unit; for example 48 / 8.43 is about 5.69.
						float pointsPerWidthUnit = cellWidth / CellColorFormatter.MixedCallSites.MixedValueReader02.Target(CellColorFormatter.MixedCallSites.MixedValueReader02, imageCell.ColumnWidth);
						// Sets the column to 170 points, the 160-point box plus 5 on each side;
						// with 5.69 points per unit this is 170 / 5.69 + 0.5, about 30.4 units.
						imageCell.ColumnWidth = 170.0 / (double)pointsPerWidthUnit + 0.5;
					}
					if (CellColorFormatter.MixedCallSites.MixedValueReader03 == null)
					{
						CellColorFormatter.MixedCallSites.MixedValueReader03 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, float>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(float), typeof(CellColorFormatter)));
					}
					// Left and Top are read after the resizing above, so they match the current
					// row and column sizes.
					double cellLeft = CellColorFormatter.MixedCallSites.MixedValueReader03.Target(CellColorFormatter.MixedCallSites.MixedValueReader03, imageCell.Left);
					if (CellColorFormatter.MixedCallSites.MixedValueReader04 == null)
					{
						CellColorFormatter.MixedCallSites.MixedValueReader04 = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, float>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ConvertExplicit, typeof(float), typeof(CellColorFormatter)));
					}
					double cellTop = CellColorFormatter.MixedCallSites.MixedValueReader04.Target(CellColorFormatter.MixedCallSites.MixedValueReader04, imageCell.Top);
					// The name is 32 hex digits from a new GUID plus everything after the last dot
					// in the path, so "a/b.png" gives "<guid>.png"; a path with no dot makes the
					// whole path the extension.
					string localFile = outputFolder + Guid.NewGuid().ToString().Replace("-", "") + "." + path.Substring(path.LastIndexOf('.') + 1, path.Length - path.LastIndexOf('.') - 1);
					progressDialog.SetMessage(string.Format("开始制作第{0}个GIF格式  总共{1}个", imageCells.IndexOf(imageCell) + 1, imageCells.Count));
					System.Windows.Forms.Application.DoEvents();
					// Starts as a failure and is replaced by whichever download call runs.
					HRESULT result = HRESULT.S_FAILED;
					// DownloadImage is used only in folder mode while the shared flag is set;
					// every other case uses DownloadFile.
					if (saveToFolder && downloadAsImage)
					{
						result = UpdateService2.GetInstance().DownloadImage(path, localFile);
					}
					else
					{
						result = UpdateService2.GetInstance().DownloadFile(path, localFile, false);
					}
					System.Windows.Forms.Application.DoEvents();
					// In folder mode nothing is inserted and the downloaded file stays in the
					// chosen folder.
					if (result == HRESULT.S_OK && !saveToFolder && File.Exists(localFile))
					{
						progressDialog.SetMessage(string.Format("开始制作第{0}个缩略图 总共{1}个", imageCells.IndexOf(imageCell) + 1, imageCells.Count));
						System.Windows.Forms.Application.DoEvents();
						// The returned rectangle's position is used as an offset inside the 160 by
						// 90 box and its size as the picture size.
						RectangleF imageRect = ShapeArranger.GetInstance().GetCroppedImageRect(new SizeF(160f, 90f), localFile, false);
						double pictureTop = (double)imageRect.Y + cellTop + 5.0;
						// LinkToFile false and SaveWithDocument true embed the picture in the
						// workbook, which is what lets the temporary file be deleted below.
						Shape picture = worksheet.Shapes.AddPicture(localFile, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (float)((double)imageRect.Left + cellLeft + 5.0), (float)pictureTop, imageRect.Width, imageRect.Height);
						if (picture != null)
						{
							// Top and Left are assigned again after insertion with the same
							// 5-point offsets from the cell.
							picture.Top = (float)pictureTop;
							picture.Left = (float)((double)imageRect.Left + cellLeft + 5.0);
							// xlMoveAndSize makes the picture move and resize with its cell when
							// rows or columns change.
							picture.Placement = XlPlacement.xlMoveAndSize;
							// The cell is cleared, and its original path text is kept in the
							// picture's alternative text.
							imageCell.Value = "";
							picture.AlternativeText = path;
						}
						// Errors while deleting the temporary file are ignored so they do not
						// trigger the error message for this cell.
						try
						{
							if (File.Exists(localFile))
							{
								File.Delete(localFile);
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
					// Reports the failing path and continues with the next matched cell.
					MessageDisplay.Show2("制作此GIF预览时发生异常！" + path, null, "Error", MessageDisplay.MessageButtons.OK, true, true, "Unknown", "Unknown", -1, false, "Unknown", false, MessageDisplay.MessageIcon.POINT11, "", false);
				}
			}
			// Closed only after both loops finish; an exception before this point would leave the
			// dialog open.
			progressDialog.CloseDialog();
		}
	}
}
