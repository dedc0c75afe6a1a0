/*
 * Colors cells of the active Excel sheet from their text, or writes a cell's fill color back as
 * text, and resets cell fonts. Both public methods use the current selection when there is one and
 * otherwise the sheet's used range, and work cell by cell through COM calls. ApplyColorRules
 * chooses its direction from whether Control is held. After each fill change, the font is set to
 * black or white by brightness.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.CSharp.RuntimeBinder;
using App.Animation.Shared;
using Conversion;
using PowerPointTools2;
using Resources3;

namespace ExcelCellFormatting
{
	internal partial class CellColorFormatter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResetFontNames()
		{
			Excel._Worksheet worksheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
			Excel.Range range = worksheet.UsedRange;
			// A single selected cell has Count 1, so the whole used range is reset unless at least
			// two cells are selected.
			if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 1)
			{
				range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
			}
			bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
			PowerPointHelpers.IsControlPressed();
			foreach (Excel.Range cell in range.Cells)
			{
				cell.Font.Name = StringTable.GetString2(56636);
			}
			AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyColorRules()
		{
			Excel._Worksheet worksheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
			Excel.Range range = worksheet.UsedRange;
			// Unlike ResetFontNames, any selection here, even a single cell, replaces the used
			// range.
			if (AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 0)
			{
				range = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
			}
			bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
			bool controlPressed;
			// This is read once before the loop, so pressing or releasing Control mid-run does not
			// change the mode.
			controlPressed = PowerPointHelpers.IsControlPressed();
			foreach (Excel.Range cell in range.Cells)
			{
				if (controlPressed)
				{
					// -4142 is Excel's xlNone color index, meaning no fill; such cells get a fixed
					// string-table text instead of a color code.
					if (cell.Interior.ColorIndex == -4142)
					{
						cell.set_Value(Missing.Value, StringTable.GetString2(459002));
					}
					else
					{
						Color color = ColorMatcher.FromBgrHex((int)cell.Interior.Color);
						cell.set_Value(Missing.Value, ColorMatcher.ToHtmlString(color));
						cell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
						// Brightness is 0.3R+0.59G+0.11B, truncated. Yellow (255,255,0) gives 226,
						// which is above 125, so the font is black (0); red (255,0,0) gives 76, so
						// the font is white.
						int brightness = (int)((float)color.R * 0.3f + (float)color.G * 0.59f + (float)color.B * 0.11f);
						if (brightness > 125)
						{
							cell.Font.Color = 0;
						}
						else
						{
							cell.Font.Color = ColorMatcher.ToBgrHex(Color.White);
						}
					}
				}
				else
				{
					string text = Convert.ToString(cell.get_Value(Missing.Value));
					// Empty or null cells are left untouched.
					if (string.IsNullOrEmpty(text))
					{
						continue;
					}
					if (text.Contains(StringTable.GetString2(130340)))
					{
						try
						{
							// ColorTranslator.FromHtml throws on text it cannot parse; the empty
							// catch then moves on to the next cell.
							cell.Interior.Color = ColorMatcher.ToBgrHex(ColorTranslator.FromHtml(text));
							// The color is read back from the cell, so the brightness check uses
							// the value Excel stored.
							Color color2 = ColorMatcher.FromBgrHex((int)cell.Interior.Color);
							cell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
							int brightness = (int)((float)color2.R * 0.3f + (float)color2.G * 0.59f + (float)color2.B * 0.11f);
							if (brightness > 125)
							{
								cell.Font.Color = 0;
							}
							else
							{
								cell.Font.Color = ColorMatcher.ToBgrHex(Color.White);
							}
						}
						catch
						{
						}
						continue;
					}
					if (text.Contains(StringTable.GetString2(57982)))
					{
						string[] parts = text.Split(new char[]
						{
							','
						});
						int red = -1;
						int green = -1;
						int blue = -1;
						// At least three comma parts are needed, and the first three must be
						// integers; extra parts are ignored.
						if (parts.Length > 2 && int.TryParse(parts[0], out red) && int.TryParse(parts[1], out green) && int.TryParse(parts[2], out blue))
						{
							// Each channel is reduced modulo 256, so "300,20,10" fills with
							// (44,20,10).
							cell.Interior.Color = ColorMatcher.ToBgrHex(Color.FromArgb(red % 256, green % 256, blue % 256));
							Color color3 = ColorMatcher.FromBgrHex((int)cell.Interior.Color);
							cell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
							int brightness = (int)((float)color3.R * 0.3f + (float)color3.G * 0.59f + (float)color3.B * 0.11f);
							if (brightness > 125)
							{
								cell.Font.Color = 0;
							}
							else
							{
								cell.Font.Color = ColorMatcher.ToBgrHex(Color.White);
							}
						}
					}
				}
			}
			AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<string> ExtractMarkedSegments(string input)
		{
			int position = 0;
			string endMarker = StringTable.GetString2(459014);
			string startMarker = StringTable.GetString2(459032);
			// Variant spellings are first rewritten to the two canonical markers, so the loop
			// below searches for only one start string and one end string.
			input = input.Replace(StringTable.GetString2(55944), StringTable.GetString2(55938));
			input = input.Replace(StringTable.GetString2(55938), StringTable.GetString2(55938));
			input = input.Replace(StringTable.GetString2(459042), StringTable.GetString2(55938));
			input = input.Replace(StringTable.GetString2(459052), StringTable.GetString2(55938));
			input = input.Replace(StringTable.GetString2(459064), StringTable.GetString2(459032));
			input = input.Replace(StringTable.GetString2(459088), StringTable.GetString2(459032));
			List<string> segments = new List<string>();
			int searchFrom = position;
			// Each segment starts at the first start marker found after the end of the previous
			// segment. An end marker with no start marker before it gives no segment.
			while ((position = input.IndexOf(endMarker, position)) != -1)
			{
				// searchFrom is the end of the previous match, so a start marker inside an earlier
				// segment is never reused.
				int start = input.IndexOf(startMarker, searchFrom);
				position += endMarker.Length;
				searchFrom = position;
				if (start == -1 || start >= position)
				{
					continue;
				}
				// Segments keep both markers. With start S and end E, "S a E b E S c E" yields "S
				// a E" and "S c E"; the middle E finds the next S after itself, so it is skipped.
				string segment = input.Substring(start, position - start);
				segments.Add(segment);
			}
			if (segments.Count == 0 && input.Contains(StringTable.GetString2(459114)))
			{
				// If nothing was found, one more token is treated as a start marker, and the
				// search is retried on the rewritten text.
				return CellColorFormatter.ExtractMarkedSegments(input.Replace(StringTable.GetString2(459114), StringTable.GetString2(459032)));
			}
			return segments;
		}
	}
}
