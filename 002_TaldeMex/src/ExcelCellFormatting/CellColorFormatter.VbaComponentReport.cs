/*
 * Builds a report of the active workbook's VBA project: it reads the code of every class, form,
 * standard and document module, groups the modules by component type, and writes one table per
 * reported type onto a new worksheet placed after the first sheet. The project summary follows:
 * sheet count and sheet-name list. The same figures are gathered in parallel into a plain-text
 * summary, which ends up on the Windows clipboard. Every cell write goes through a lazily created
 * dynamic conversion site kept in the static RangeCallSites holder, forty-two of them plus one for
 * Sheets.Add, so the first run builds them and later runs reuse them. Excel's DisplayAlerts
 * setting is switched off during the run and set back to its saved value at the end, and a project
 * with no components leaves the workbook untouched.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Animation.Shared;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Vbe.Interop;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace ExcelCellFormatting
{
	internal partial class CellColorFormatter
	{
		/// <summary>
		/// Seçili projeyi Excelde gösterir.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteComponentReport()
		{
			// The project is reached through the Excel application held by
			// AnimationStore.CurrentAnimation; when it has zero components the whole block below
			// is skipped, so no sheet is added, nothing is copied and DisplayAlerts is not
			// touched.
			VBComponents vbProject = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.VBProject.VBComponents;
			if (vbProject.Count > 0)
			{
				int totalLines = 0;
				// The current DisplayAlerts value is saved so it can be put back after the report
				// is written; alerts stay off meanwhile so Excel prompts such as the one raised
				// when merging cells do not stop the run.
				bool displayAlerts = AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts;
				AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
				// The key is the component type's enum name as a string, for example
				// "vbext_ct_StdModule", which is also what customNames is keyed by; each value
				// pairs a component with the list returned for its code, in the order the
				// components were enumerated.
				Dictionary<string, List<KeyValuePair<VBComponent, List<string>>>> componentsByType = new Dictionary<string, List<KeyValuePair<VBComponent, List<string>>>>();
				List<VBComponent> documentComponents = new List<VBComponent>();
				foreach (VBComponent component in vbProject)
				{
					string typeName = component.Type.ToString();
					vbext_ComponentType componentType = component.Type;
					// Class, form, standard and document modules have their code scanned and grouped
					// by type. Document modules are also kept in a separate list, and every other
					// kind is skipped.
					if (componentType != vbext_ComponentType.vbext_ct_ClassModule && componentType != vbext_ComponentType.vbext_ct_MSForm && componentType != vbext_ComponentType.vbext_ct_StdModule)
					{
						if (componentType == vbext_ComponentType.vbext_ct_Document)
						{
							_ = component.Name;
							documentComponents.Add(component);
						}
						else
							continue;
					}
					// CountOfLines is the module's physical line count; it is shown later in
					// column E, separately from the number of strings extracted from the code.
					int countOfLines = component.CodeModule.CountOfLines;
					totalLines += countOfLines;
					List<string> codeLines = new List<string>();
					// Empty modules skip the read and keep an empty list, so they later count as
					// small modules with zero segments and zero characters.
					if (countOfLines > 0)
					{
						codeLines = ExtractMarkedSegments(component.CodeModule.get_Lines(1, countOfLines));
					}
					// A type's list is created together with its first component, so every list in
					// the dictionary holds at least one entry; the merge of column B later depends
					// on that count.
					if (!componentsByType.ContainsKey(component.Type.ToString()))
					{
						componentsByType.Add(typeName, new List<KeyValuePair<VBComponent, List<string>>>());
					}
					componentsByType[typeName].Add(new KeyValuePair<VBComponent, List<string>>(component, codeLines));
				}
				string summary = "";
				// Only these three keys are reported: form modules are read and grouped above but
				// have no entry here, so the report loop passes over their group without writing
				// anything.
				Dictionary<string, string> customNames = new Dictionary<string, string>
				{
					{ "vbext_ct_ClassModule", "Class Module" },
					{ "vbext_ct_StdModule", "Standart Module" },
					{ "vbext_ct_Document", "Document Module" }
				};
				// The Sheets.Add call site is built once and kept in a static field; the call
				// passes the first sheet as the named After argument, so the report sheet is
				// inserted as the second sheet of the workbook.
				if (CellColorFormatter.RangeCallSites.SheetsIndexer == null)
				{
					CellColorFormatter.RangeCallSites.SheetsIndexer = CallSite<Func<CallSite, Sheets, object, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, "Add", null, typeof(CellColorFormatter), new CSharpArgumentInfo[2]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.NamedArgument, "After")
					}));
				}
				Func<CallSite, Sheets, object, object> target = CellColorFormatter.RangeCallSites.SheetsIndexer.Target;
				CallSite addSite = CellColorFormatter.RangeCallSites.SheetsIndexer;
				Sheets sheets = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets;
				object firstSheet = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets[1];
				Worksheet worksheet = target(addSite, sheets, firstSheet) as Worksheet;
				System.Windows.Forms.Application.DoEvents();
				// Renaming can throw, for instance when a sheet with that name already exists; the
				// error is swallowed and the sheet keeps the name Excel gave it.
				try
				{
					worksheet.Name = Resources3.StringTable.GetString2(459290);
				}
				catch
				{
				}
				// The report starts at cell B2; row and column form a write cursor, and column is
				// reset to startColumn after every row so each row fills columns B through F.
				int startColumn = 2;
				int startRow = 2;
				int row = startRow;
				int column = startColumn;
				// Groups are visited in the dictionary's enumeration order; each reported group
				// writes a header row, one row per component, a totals row, and then leaves one
				// blank row.
				foreach (KeyValuePair<string, List<KeyValuePair<VBComponent, List<string>>>> group in componentsByType)
				{
					if (customNames.ContainsKey(group.Key))
					{
						List<string> headerList = new List<string>();
						headerList.Add("Module Type");
						// Document modules get a different second caption; every reported group
						// writes its five captions to B through F of the header row.
						headerList.Add((group.Key == "vbext_ct_Document") ? "VBE Item Count" : "Module Count");
						headerList.Add("Module Name");
						headerList.Add("Module Line");
						headerList.Add("Module Char");
						List<string> headers = headerList;
						foreach (string header in headers)
						{
							// Cells[row, column] is typed as object here, so each access is turned
							// into a Range through a dynamic explicit-conversion call site; each
							// numbered site is created on first use, stored in a static field and
							// reused on every later call. The same pattern repeats for every cell
							// write below.
							if (CellColorFormatter.RangeCallSites.RangeSite01 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite01 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							// column++ advances the cursor after the write, so the alignment and
							// bold steps that follow address the same cell through column - 1.
							CellColorFormatter.RangeCallSites.RangeSite01.Target(CellColorFormatter.RangeCallSites.RangeSite01, worksheet.Cells[row, column++]).Value2 = header;
							if (CellColorFormatter.RangeCallSites.RangeSite02 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite02 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite02.Target(CellColorFormatter.RangeCallSites.RangeSite02, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							if (CellColorFormatter.RangeCallSites.RangeSite03 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite03 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite03.Target(CellColorFormatter.RangeCallSites.RangeSite03, worksheet.Cells[row, column - 1]).Font.Bold = true;
						}
						// After the header row the cursor moves to the first data row, back at
						// column B.
						row++;
						column = startColumn;
						if (!string.IsNullOrEmpty(summary))
						{
							summary += "\r\n";
						}
						// Each group's block in the clipboard text starts with its display name
						// followed by a string-table suffix; groups after the first are separated
						// by an extra line break.
						summary = summary + customNames[group.Key] + Resources3.StringTable.GetString2(459368);
						// lineTotal sums segment counts, codeLineTotal sums CountOfLines and
						// charTotal sums segment lengths across the group; the small, medium and
						// large counters sort components by their number of extracted segments.
						int lineTotal = 0;
						int charTotal = 0;
						int codeLineTotal = 0;
						int smallCount = 0;
						int mediumCount = 0;
						int largeCount = 0;
						foreach (KeyValuePair<VBComponent, List<string>> entry in group.Value)
						{
							lineTotal += entry.Value.Count;
							// Size bands by segment count: 0 to 3 is small, 4 to 8 is medium, 9 or
							// more is large; for example a module with 5 segments counts as medium
							// and one with 9 as large.
							if (entry.Value.Count <= 3)
							{
								smallCount++;
							}
							else if (entry.Value.Count > 3 && entry.Value.Count <= 8)
							{
								mediumCount++;
							}
							else
							{
								largeCount++;
							}
							// Each component adds an arrow line with its name, then tab-indented
							// lines for its figures, to the clipboard text.
							summary = summary + "\r\n↳ " + entry.Key.Name + "\r\n";
							if (CellColorFormatter.RangeCallSites.RangeSite04 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite04 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							// Each data row writes, in order, the type's display name in B, the
							// component name in C, the segment count in D, CountOfLines in E and
							// the summed segment length in F, centring each cell.
							CellColorFormatter.RangeCallSites.RangeSite04.Target(CellColorFormatter.RangeCallSites.RangeSite04, worksheet.Cells[row, column++]).Value2 = customNames[group.Key];
							if (CellColorFormatter.RangeCallSites.RangeSite05 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite05 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite05.Target(CellColorFormatter.RangeCallSites.RangeSite05, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							if (CellColorFormatter.RangeCallSites.RangeSite06 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite06 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite06.Target(CellColorFormatter.RangeCallSites.RangeSite06, worksheet.Cells[row, column++]).Value2 = entry.Key.Name;
							if (CellColorFormatter.RangeCallSites.RangeSite07 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite07 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite07.Target(CellColorFormatter.RangeCallSites.RangeSite07, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							summary = summary + "\t Satır Sayısı " + entry.Value.Count.ToString() + "\r\n";
							if (CellColorFormatter.RangeCallSites.RangeSite08 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite08 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite08.Target(CellColorFormatter.RangeCallSites.RangeSite08, worksheet.Cells[row, column++]).Value2 = entry.Value.Count;
							if (CellColorFormatter.RangeCallSites.RangeSite09 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite09 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite09.Target(CellColorFormatter.RangeCallSites.RangeSite09, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							// This summary line takes CountOfLines as its value, the same figure
							// written to column E.
							summary = summary + "\t Karakter Sayısı " + entry.Key.CodeModule.CountOfLines + "\r\n";
							if (CellColorFormatter.RangeCallSites.RangeSite10 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite10 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite10.Target(CellColorFormatter.RangeCallSites.RangeSite10, worksheet.Cells[row, column++]).Value2 = entry.Key.CodeModule.CountOfLines;
							if (CellColorFormatter.RangeCallSites.RangeSite11 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite11 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite11.Target(CellColorFormatter.RangeCallSites.RangeSite11, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							// moduleChars holds this component's total segment length while
							// charTotal keeps the running total for the group; for two segments of
							// lengths 10 and 25, both grow by 35.
							int moduleChars = 0;
							codeLineTotal += entry.Key.CodeModule.CountOfLines;
							foreach (string line in entry.Value)
							{
								charTotal += line.Length;
								moduleChars += line.Length;
							}
							summary = summary + "\t Halka Satır Karakter Sayısı " + moduleChars + "\r\n";
							if (CellColorFormatter.RangeCallSites.RangeSite12 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite12 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite12.Target(CellColorFormatter.RangeCallSites.RangeSite12, worksheet.Cells[row, column++]).Value2 = moduleChars;
							if (CellColorFormatter.RangeCallSites.RangeSite13 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite13 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							// Once column F is written the whole row is auto-fitted to its
							// contents.
							CellColorFormatter.RangeCallSites.RangeSite13.Target(CellColorFormatter.RangeCallSites.RangeSite13, worksheet.Cells[row, column - 1]).EntireRow.AutoFit();
							if (CellColorFormatter.RangeCallSites.RangeSite14 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite14 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							CellColorFormatter.RangeCallSites.RangeSite14.Target(CellColorFormatter.RangeCallSites.RangeSite14, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
							// The next component goes on the following row, starting again at
							// column B.
							row++;
							column = startColumn;
						}
						System.Windows.Forms.Application.DoEvents();
						try
						{
							// Alerts are switched off again right before the merge, since Excel
							// otherwise asks before merging cells that hold values; with alerts
							// off only the top-left value is kept, and here all merged cells carry
							// the same type name.
							AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
							Worksheet mergeSheet = worksheet;
							if (CellColorFormatter.RangeCallSites.RangeSite15 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite15 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							// Here row is one past the last data row and column is B, so the merge
							// covers column B from the last data row up to the first; for three
							// components on rows 3 to 5, row is 6 and the range is B5 to B3. Any
							// SystemException from the merge is ignored and the cells stay
							// separate.
							Range lastCell = CellColorFormatter.RangeCallSites.RangeSite15.Target(CellColorFormatter.RangeCallSites.RangeSite15, worksheet.Cells[row - 1, column]);
							if (CellColorFormatter.RangeCallSites.RangeSite16 == null)
							{
								CellColorFormatter.RangeCallSites.RangeSite16 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
							}
							mergeSheet[lastCell, CellColorFormatter.RangeCallSites.RangeSite16.Target(CellColorFormatter.RangeCallSites.RangeSite16, worksheet.Cells[row - group.Value.Count, column])].Merge(Missing.Value);
						}
						catch (SystemException)
						{
						}
						summary += "\r\n↳↳ Halka ";
						if (CellColorFormatter.RangeCallSites.RangeSite17 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite17 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						// The totals row sits directly under the last data row: "Toplam" in bold
						// in B, the group count with its size bands in C, and the three totals in
						// D, E and F, each of those columns auto-fitted.
						CellColorFormatter.RangeCallSites.RangeSite17.Target(CellColorFormatter.RangeCallSites.RangeSite17, worksheet.Cells[row, column++]).Value2 = "Toplam";
						if (CellColorFormatter.RangeCallSites.RangeSite18 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite18 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite18.Target(CellColorFormatter.RangeCallSites.RangeSite18, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
						if (CellColorFormatter.RangeCallSites.RangeSite19 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite19 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite19.Target(CellColorFormatter.RangeCallSites.RangeSite19, worksheet.Cells[row, column - 1]).Font.Bold = true;
						summary += $"Tipdeki {group.Value.Count} adet modülün ";
						if (CellColorFormatter.RangeCallSites.RangeSite20 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite20 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						// The C cell lists count, small, medium and large separated by '>'; four
						// modules with 2 small, 1 medium and 1 large give "4 adet > 2 > 1 > 1".
						CellColorFormatter.RangeCallSites.RangeSite20.Target(CellColorFormatter.RangeCallSites.RangeSite20, worksheet.Cells[row, column++]).Value2 = $"{group.Value.Count} adet > {smallCount} > {mediumCount} > {largeCount}";
						if (CellColorFormatter.RangeCallSites.RangeSite21 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite21 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite21.Target(CellColorFormatter.RangeCallSites.RangeSite21, worksheet.Cells[row, column - 1]).EntireColumn.AutoFit();
						if (CellColorFormatter.RangeCallSites.RangeSite22 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite22 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite22.Target(CellColorFormatter.RangeCallSites.RangeSite22, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
						// Both type-level lines in the text summary use the same label: this one
						// carries the segment total and the next the CountOfLines total.
						summary += $"\tSatır Sayısı {lineTotal}\r\n";
						if (CellColorFormatter.RangeCallSites.RangeSite23 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite23 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite23.Target(CellColorFormatter.RangeCallSites.RangeSite23, worksheet.Cells[row, column++]).Value2 = lineTotal;
						if (CellColorFormatter.RangeCallSites.RangeSite24 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite24 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite24.Target(CellColorFormatter.RangeCallSites.RangeSite24, worksheet.Cells[row, column - 1]).EntireColumn.AutoFit();
						if (CellColorFormatter.RangeCallSites.RangeSite25 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite25 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite25.Target(CellColorFormatter.RangeCallSites.RangeSite25, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
						summary += $"\tSatır Sayısı {codeLineTotal}\r\n";
						if (CellColorFormatter.RangeCallSites.RangeSite26 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite26 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite26.Target(CellColorFormatter.RangeCallSites.RangeSite26, worksheet.Cells[row, column++]).Value2 = codeLineTotal;
						if (CellColorFormatter.RangeCallSites.RangeSite27 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite27 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite27.Target(CellColorFormatter.RangeCallSites.RangeSite27, worksheet.Cells[row, column - 1]).EntireColumn.AutoFit();
						if (CellColorFormatter.RangeCallSites.RangeSite28 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite28 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite28.Target(CellColorFormatter.RangeCallSites.RangeSite28, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
						summary += $"\tHalka Satır Karakter Sayısı {charTotal}\r\n";
						if (CellColorFormatter.RangeCallSites.RangeSite29 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite29 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite29.Target(CellColorFormatter.RangeCallSites.RangeSite29, worksheet.Cells[row, column++]).Value2 = charTotal;
						if (CellColorFormatter.RangeCallSites.RangeSite30 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite30 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite30.Target(CellColorFormatter.RangeCallSites.RangeSite30, worksheet.Cells[row, column - 1]).EntireColumn.AutoFit();
						if (CellColorFormatter.RangeCallSites.RangeSite31 == null)
						{
							CellColorFormatter.RangeCallSites.RangeSite31 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
						}
						CellColorFormatter.RangeCallSites.RangeSite31.Target(CellColorFormatter.RangeCallSites.RangeSite31, worksheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
						// Moving down two rows leaves one blank row before the next group's
						// header; in the example above the totals are on row 6 and the next header
						// lands on row 8.
						row += 2;
						column = startColumn;
					}
				}
				// The project part always appends its header and the sheet count, so the text
				// handed to the clipboard is never empty.
				if (!string.IsNullOrEmpty(summary))
				{
					summary += "\r\n";
				}
				summary += "*Proje Özeti*";
				// The sheet count is read after the report sheet was added, so it includes that
				// sheet.
				summary += $"\r\nToplam Sayfa Sayısı : {AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets.Count}";
				if (CellColorFormatter.RangeCallSites.RangeSite32 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite32 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				// row is two past the last totals row, or still 2 if no group was reported, so the
				// project row uses row + 1; the label goes in B and the count in C, which leaves
				// the cursor at D.
				CellColorFormatter.RangeCallSites.RangeSite32.Target(CellColorFormatter.RangeCallSites.RangeSite32, worksheet.Cells[row + 1, column++]).Value2 = "Toplam Sayfa Sayısı";
				if (CellColorFormatter.RangeCallSites.RangeSite33 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite33 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite33.Target(CellColorFormatter.RangeCallSites.RangeSite33, worksheet.Cells[row + 1, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
				if (CellColorFormatter.RangeCallSites.RangeSite34 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite34 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite34.Target(CellColorFormatter.RangeCallSites.RangeSite34, worksheet.Cells[row + 1, column - 1]).Font.Bold = true;
				if (CellColorFormatter.RangeCallSites.RangeSite35 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite35 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite35.Target(CellColorFormatter.RangeCallSites.RangeSite35, worksheet.Cells[row + 1, column++]).Value2 = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets.Count;
				if (CellColorFormatter.RangeCallSites.RangeSite36 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite36 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite36.Target(CellColorFormatter.RangeCallSites.RangeSite36, worksheet.Cells[row + 1, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
				string sheetNames = "";
				// Sheet names are gathered one per line, in workbook order, both for the cell and
				// for the clipboard text.
				foreach (Worksheet sheet in AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets)
				{
					sheetNames += $"{sheet.Name}\r\n";
					summary += $"{sheet.Name}\r\n";
				}
				if (CellColorFormatter.RangeCallSites.RangeSite37 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite37 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				// The names go into column D with wrapping on, so each line break shows as a new
				// line inside the cell.
				CellColorFormatter.RangeCallSites.RangeSite37.Target(CellColorFormatter.RangeCallSites.RangeSite37, worksheet.Cells[row + 1, column]).Value2 = sheetNames;
				if (CellColorFormatter.RangeCallSites.RangeSite38 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite38 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite38.Target(CellColorFormatter.RangeCallSites.RangeSite38, worksheet.Cells[row + 1, column]).WrapText = true;
				try
				{
					AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = false;
					Worksheet summarySheet = worksheet;
					if (CellColorFormatter.RangeCallSites.RangeSite39 == null)
					{
						CellColorFormatter.RangeCallSites.RangeSite39 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
					}
					// The names cell is merged with the two cells to its right, D through F of the
					// same row; a failed merge is ignored as in the group loop.
					Range namesCell = CellColorFormatter.RangeCallSites.RangeSite39.Target(CellColorFormatter.RangeCallSites.RangeSite39, worksheet.Cells[row + 1, column]);
					if (CellColorFormatter.RangeCallSites.RangeSite40 == null)
					{
						CellColorFormatter.RangeCallSites.RangeSite40 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
					}
					summarySheet[namesCell, CellColorFormatter.RangeCallSites.RangeSite40.Target(CellColorFormatter.RangeCallSites.RangeSite40, worksheet.Cells[row + 1, column + 2])].Merge(Missing.Value);
				}
				catch (SystemException)
				{
				}
				if (CellColorFormatter.RangeCallSites.RangeSite41 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite41 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				// AutoFit runs first, but the fixed height of 120 points set next replaces
				// whatever height it worked out.
				CellColorFormatter.RangeCallSites.RangeSite41.Target(CellColorFormatter.RangeCallSites.RangeSite41, worksheet.Cells[row + 1, column]).EntireRow.AutoFit();
				if (CellColorFormatter.RangeCallSites.RangeSite42 == null)
				{
					CellColorFormatter.RangeCallSites.RangeSite42 = CallSite<Func<CallSite, object, Range>>.Create(Binder.Convert(CSharpBinderFlags.ConvertExplicit, typeof(Range), typeof(CellColorFormatter)));
				}
				CellColorFormatter.RangeCallSites.RangeSite42.Target(CellColorFormatter.RangeCallSites.RangeSite42, worksheet.Cells[row + 1, column]).RowHeight = 120;
				// The finished text summary is put on the Windows clipboard; Clipboard.SetText
				// needs to run on an STA thread and is given a string that is never empty here.
				System.Windows.Forms.Clipboard.SetText(summary);
				// Restoring here undoes both the switch-off at the start and the ones made before
				// each merge.
				AnimationStore.CurrentAnimation.ExcelApplication.DisplayAlerts = displayAlerts;
			}
		}
	}
}
