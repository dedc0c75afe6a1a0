/*
 * Moves a presentation's theme colors between PowerPoint and Excel, in one of two directions
 * chosen by whether Control is held when the button is clicked. With Control held, the slide
 * master's thirteen theme colors are written as HTML color strings into row 2 of a new workbook,
 * which is saved, closed and then opened. Otherwise an existing workbook is read row by row from
 * row 2 down. Each row yields a copy of the active presentation, saved next to it and then opened.
 * Excel's untyped members are reached through runtime-binder call sites that are created on first
 * use and kept in static fields for later clicks.
 */
using App.Common;
using Resources3;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ActivityLogging;
using Conversion;
using Dialogs3;
using PowerPointTools2;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
using _Excel = Microsoft.Office.Interop.Excel;
using _PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace App.Components
{
	internal partial class ColorSettingsForm : TitleBarForm
	{
		/// <summary>
		/// Holding Control exports the theme colors; a plain click imports variants from a
		/// workbook.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExportClick(object sender, EventArgs e)
		{
			// Read before the branch so the export path can take the slide master's theme from it.
			_PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (PowerPointHelpers.IsControlPressed())
			{
				// Nothing is created in Excel unless the user confirms a target file.
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = StringTable.GetString2(349876);
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.Title = StringTable.GetString2(349946);
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					_Excel.Application excelApp = PowerPointHelpers.GetExcelApp();
					// Turns off Excel prompts so SaveAs can overwrite an existing file without
					// asking.
					excelApp.DisplayAlerts = false;
					_Workbook workbook = excelApp.Workbooks.Add(Missing.Value);
					// Workbook.ActiveSheet is typed as object, so a cached convert site casts it
					// to _Worksheet at run time; the site is built once and reused by every later
					// export.
					if (ColorSettingsForm.WorksheetBindingSites.WorksheetSite01 == null)
					{
						ColorSettingsForm.WorksheetBindingSites.WorksheetSite01 = CallSite<Func<CallSite, object, _Excel._Worksheet>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(_Excel._Worksheet), typeof(ColorSettingsForm)));
					}
					_Excel._Worksheet worksheet = ColorSettingsForm.WorksheetBindingSites.WorksheetSite01.Target(ColorSettingsForm.WorksheetBindingSites.WorksheetSite01, workbook.ActiveSheet);
					// Only the layout is set here; the range addresses come from the string table.
					worksheet.Columns.get_Range(StringTable.GetString2(349970), Missing.Value).ColumnWidth = 14;
					worksheet.Columns.get_Range(StringTable.GetString2(349980), Missing.Value).ColumnWidth = 5;
					worksheet.Rows.get_Range(StringTable.GetString2(250670), Missing.Value).RowHeight = 20;
					// Row 1 holds thirteen headers in columns 1 to 13, matching the thirteen color
					// columns filled in row 2.
					worksheet.Cells.set_Item(1, 1, StringTable.GetString2(152078));
					worksheet.Cells.set_Item(1, 2, StringTable.GetString2(349988));
					worksheet.Cells.set_Item(1, 3, StringTable.GetString2(350000));
					worksheet.Cells.set_Item(1, 4, StringTable.GetString2(350012));
					worksheet.Cells.set_Item(1, 5, StringTable.GetString2(350024));
					worksheet.Cells.set_Item(1, 6, StringTable.GetString2(350036));
					worksheet.Cells.set_Item(1, 7, StringTable.GetString2(350050));
					worksheet.Cells.set_Item(1, 8, StringTable.GetString2(350064));
					worksheet.Cells.set_Item(1, 9, StringTable.GetString2(350078));
					worksheet.Cells.set_Item(1, 10, StringTable.GetString2(350092));
					worksheet.Cells.set_Item(1, 11, StringTable.GetString2(350106));
					worksheet.Cells.set_Item(1, 12, StringTable.GetString2(350120));
					worksheet.Cells.set_Item(1, 13, StringTable.GetString2(350134));
					// Bolds the header range so the labels stand apart from the color values.
					worksheet.Cells.get_Range(StringTable.GetString2(350152), Missing.Value).Font.Bold = true;
					ThemeColorScheme themeColorScheme = presentation.SlideMaster.Theme.ThemeColorScheme;
					// With no theme color scheme, the workbook is saved with the header row only.
					if (themeColorScheme != null)
					{
						worksheet.Cells.set_Item(2, 1, StringTable.GetString2(57762));
						// Office reports RGB with red in the low byte, so each value goes through
						// FromBgrHex before ToHtmlString. Columns 2 to 13 hold Dark1, Light1,
						// Dark2, Light2, Accent1 to Accent6, Hyperlink and FollowedHyperlink, in
						// that order.
						worksheet.Cells.set_Item(2, 2, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark1).RGB)));
						worksheet.Cells.set_Item(2, 3, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight1).RGB)));
						worksheet.Cells.set_Item(2, 4, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeDark2).RGB)));
						worksheet.Cells.set_Item(2, 5, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeLight2).RGB)));
						worksheet.Cells.set_Item(2, 6, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent1).RGB)));
						worksheet.Cells.set_Item(2, 7, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent2).RGB)));
						worksheet.Cells.set_Item(2, 8, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent3).RGB)));
						worksheet.Cells.set_Item(2, 9, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent4).RGB)));
						worksheet.Cells.set_Item(2, 10, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent5).RGB)));
						worksheet.Cells.set_Item(2, 11, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeAccent6).RGB)));
						worksheet.Cells.set_Item(2, 12, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB)));
						worksheet.Cells.set_Item(2, 13, ColorMatcher.ToHtmlString(ColorMatcher.FromBgrHex(themeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB)));
					}
					// The workbook is saved and closed before the message and the launch below, so
					// the file on disk is complete when it is opened.
					string fileName = saveFileDialog.FileName;
					((_Workbook)workbook).SaveAs(fileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
					((_Workbook)workbook).Close(Missing.Value, Missing.Value, Missing.Value);
					MessageDisplay.Show2(StringTable.GetString2(149528), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					// The file is launched only if SaveAs actually produced it.
					if (File.Exists(fileName))
					{
						Process.Start(StringTable.GetString2(63376), fileName);
					}
				}
			}
			else
			{
				_Excel.Application excelApp2 = PowerPointHelpers.GetExcelApp();
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = StringTable.GetString2(350166);
				openFileDialog.FilterIndex = 1;
				// Several files can be picked, but only FileName is used below.
				openFileDialog.Multiselect = true;
				openFileDialog.Title = StringTable.GetString2(350214);
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The chosen workbook is opened in the shared Excel instance and closed once
					// every row has been processed.
					_Workbook sourceWorkbook = excelApp2.Workbooks.Open(openFileDialog.FileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
					if (ColorSettingsForm.WorksheetBindingSites.WorksheetSite02 == null)
					{
						ColorSettingsForm.WorksheetBindingSites.WorksheetSite02 = CallSite<Func<CallSite, object, _Excel._Worksheet>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(_Excel._Worksheet), typeof(ColorSettingsForm)));
					}
					_Excel._Worksheet worksheet2 = ColorSettingsForm.WorksheetBindingSites.WorksheetSite02.Target(ColorSettingsForm.WorksheetBindingSites.WorksheetSite02, sourceWorkbook.ActiveSheet);
					// CurrentRegion grows from the cell named by the string table to the whole
					// contiguous block around it, so its row count decides how many variants are
					// made. Example: a header plus three data rows gives 4 rows, so i runs 2, 3, 4
					// and three copies are produced.
					Range range = worksheet2[StringTable.GetString2(349980), Missing.Value].CurrentRegion;
					// The active presentation is fetched again after the file dialog has closed.
					presentation = PowerPointHelpers.GetActivePresentation();
					// Pending changes are saved first, so FullName points to a saved file and each
					// copy is named relative to that location.
					if (presentation.Saved == MsoTriState.msoFalse)
					{
						presentation.Save();
					}
					string fullName = presentation.FullName;
					// Row 1 is the header row, so data starts at row 2.
					int i = 2;
					while (i <= range.Rows.Count)
					{
						string str;
						// Each cached site is created once and then reused across rows and clicks.
						if (ColorSettingsForm.WorksheetBindingSites.SheetNameSite == null)
						{
							ColorSettingsForm.WorksheetBindingSites.SheetNameSite = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(ColorSettingsForm)));
						}
						Func<CallSite, object, string> convertTarget = ColorSettingsForm.WorksheetBindingSites.SheetNameSite.Target;
						CallSite<Func<CallSite, object, string>> convertSite = ColorSettingsForm.WorksheetBindingSites.SheetNameSite;
						if (ColorSettingsForm.WorksheetBindingSites.InvokeMemberSite == null)
						{
							// The site calls a static member of string whose name comes from the
							// string table. It passes a constant format argument and the cell's
							// value, and the result is converted back to string.
							ColorSettingsForm.WorksheetBindingSites.InvokeMemberSite = CallSite<Func<CallSite, Type, string, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.GetString2(68754), null, typeof(ColorSettingsForm), new CSharpArgumentInfo[]
							{
								CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
								CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
								CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
							}));
						}
						Func<CallSite, Type, string, object, object> invokeTarget = ColorSettingsForm.WorksheetBindingSites.InvokeMemberSite.Target;
						CallSite<Func<CallSite, Type, string, object, object>> invokeSite = ColorSettingsForm.WorksheetBindingSites.InvokeMemberSite;
						Type stringType = typeof(string);
						string formatArgument = StringTable.GetString2(350236);
						if (ColorSettingsForm.WorksheetBindingSites.ValueSite == null)
						{
							ColorSettingsForm.WorksheetBindingSites.ValueSite = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.GetString2(77336), typeof(ColorSettingsForm), new CSharpArgumentInfo[]
							{
								CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
							}));
						}
						// The text for row i comes from the Value of its column 1 cell, run
						// through the static string call above. This variant name labels both the
						// log entries and the output file.
						string variantName = convertTarget(convertSite, invokeTarget(invokeSite, stringType, formatArgument, ColorSettingsForm.WorksheetBindingSites.ValueSite.Target(ColorSettingsForm.WorksheetBindingSites.ValueSite, range.Cells.get_Item(i, 1))));
						// The copy is written to the presentation's own directory. Its name joins
						// the variant name and the original file name with two separator strings.
						str = Path.GetDirectoryName(fullName) + StringTable.GetString2(64546) + variantName + StringTable.GetString2(55952) + Path.GetFileName(fullName);
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(350258) + variantName, str, true);
						try
						{
							// Row i's colors are applied to the theme color scheme of each slide
							// in turn.
							foreach (_PowerPoint.Slide slide in presentation.Slides)
							{
								ApplyThemeColors(range, i, slide.ThemeColorScheme);
							}
						}
						catch (SystemException ex)
						{
							// A SystemException is only logged with the variant name. The copy for
							// this row is still saved and opened below.
							XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(350274) + variantName, ex.Message, true);
						}
						// SaveCopyAs writes the copy to the new path while the open presentation
						// keeps its own file name, so later rows keep building their paths from
						// the same FullName.
						presentation.SaveCopyAs(str, _PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);
						// Each variant is opened as soon as it is written, so one import can open
						// several presentations.
						PowerPointHelpers.OpenPresentation(str, false, false, true);
						i++;
					}
					((_Workbook)sourceWorkbook).Close(Missing.Value, Missing.Value, Missing.Value);
					return;
				}
			}
		}
	}
}
