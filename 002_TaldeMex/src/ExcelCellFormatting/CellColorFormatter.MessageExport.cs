/*
 * Asks the user for one or more files, loads each one as a CDO message through an ADODB binary
 * stream, and writes one numbered row per message into the active workbook's first worksheet under
 * six bold, centered headers. Before a file is read, its name is given a number prefix: a file
 * whose name lacks the prefix is copied to a prefixed name in the same folder and the original is
 * deleted. The prefixed path is then used both for loading and for the hyperlink in the last
 * column. A file whose load or cell writes raise an IO or COM error is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using PowerPointTools2;
using Resources3;

namespace ExcelCellFormatting
{
	internal partial class CellColorFormatter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ExportMessagesToWorkbook()
		{
			PowerPointHelpers.IsControlPressed();
			List<string> files = new List<string>();
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = true;
			dialog.Filter = StringTable.GetString2(459890);
			dialog.FilterIndex = 1;
			dialog.Title = StringTable.GetString2(459956);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				files.AddRange(dialog.FileNames);
			}
			// Returning here means a cancelled dialog or no selection leaves the workbook
			// untouched.
			if (files.Count <= 0)
			{
				return;
			}

			Sheets sheets = AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.Sheets;
			object firstSheet = sheets[1];
			// The dynamic call site is built only on first use and cached in a shared static
			// field, so later calls reuse the same binder.
			if (RangeCallSites2.SheetsItemGetter == null)
			{
				RangeCallSites2.SheetsItemGetter = CallSite<Func<CallSite, Sheets, object, object>>.Create(
					Binder.InvokeMember(
						CSharpBinderFlags.None,
						StringTable.GetString2(115596),
						null,
						typeof(CellColorFormatter),
						new CSharpArgumentInfo[]
						{
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
							CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.NamedArgument, StringTable.GetString2(459274))
						}));
			}
			// The `as` cast leaves sheet null when the returned object is not a Worksheet.
			Worksheet sheet = RangeCallSites2.SheetsItemGetter.Target(RangeCallSites2.SheetsItemGetter, sheets, firstSheet) as Worksheet;
			// Lets pending window messages run, such as the repaint after the dialog closes,
			// before Excel is written to.
			System.Windows.Forms.Application.DoEvents();
			try
			{
				// Any failure to rename is swallowed and the sheet keeps its current name.
				sheet.Name = StringTable.GetString2(459982);
			}
			catch
			{
			}

			// Excel cell indexes are 1-based, so the header row is row 1 and data starts in row 2.
			int firstColumn = 1;
			int firstRow = 1;
			int row = firstRow;
			int column = firstColumn;
			int number = 1;

			List<string> headers = new List<string>();
			headers.Add(StringTable.GetString2(152078));
			headers.Add(StringTable.GetString2(459994));
			headers.Add(StringTable.GetString2(460006));
			headers.Add(StringTable.GetString2(460018));
			headers.Add(StringTable.GetString2(460030));
			headers.Add(StringTable.GetString2(460042));
			// The post-increment moves to the next column, so column - 1 addresses the cell just
			// written; this pattern repeats for every data cell below.
			foreach (string header in headers)
			{
				((Range)sheet.Cells[row, column++]).Value2 = header;
				((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
				((Range)sheet.Cells[row, column - 1]).Font.Bold = true;
			}

			foreach (string file in files)
			{
				// The prefix is built from number, which advances only after a message loads; a
				// file that fails reuses its number for the next file.
				string prefix = number.ToString() + StringTable.GetString2(107254);
				string numberedPath = file;
				// Contains matches the prefix anywhere in the name, so with number 3 a name
				// already holding that prefix text is not renamed.
				if (!Path.GetFileName(file).Contains(prefix))
				{
					numberedPath = Path.GetDirectoryName(file) + StringTable.GetString2(64546) + prefix + Path.GetFileName(file);
					// Copy with overwrite set, then delete, acts as a move that replaces any
					// existing file with the target name.
					File.Copy(file, numberedPath, true);
					File.Delete(file);
				}
				// The row advances before loading, so a file that fails leaves its row empty.
				row++;
				column = firstColumn;

				CDO.Message message = (CDO.Message)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.GetString2(460052))));
				ADODB.Stream stream = null;
				try
				{
					try
					{
						stream = (ADODB.Stream)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.GetString2(460128))));
						((ADODB._Stream)stream).Open(System.Reflection.Missing.Value, ADODB.ConnectModeEnum.adModeUnknown, ADODB.StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
						stream.Type = ADODB.StreamTypeEnum.adTypeBinary;
						stream.LoadFromFile(numberedPath);
						message.DataSource.OpenObject(stream, StringTable.GetString2(460204));

						Range numberCell = (Range)sheet.Cells[row, column++];
						// Taking the value and then incrementing writes 1 for the first loaded
						// message and prepares 2 for the next one.
						int current = number++;
						numberCell.Value2 = current.ToString();
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;

						((Range)sheet.Cells[row, column++]).Value2 = message.ReceivedTime.ToString();
						((Range)sheet.Cells[row, column - 1]).ColumnWidth = 15;
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;

						// The sender cell holds only the text between the two delimiter strings in
						// the From value, or the whole value when they are absent.
						string sender = message.From;
						// With the opening delimiter at index 5 and the closing one at 12, the
						// cell gets Substring(6, 6), the six characters between them.
						int senderOpen = sender.IndexOf(StringTable.GetString2(64576));
						int senderClose = sender.IndexOf(StringTable.GetString2(64582));
						((Range)sheet.Cells[row, column++]).Value2 = (senderOpen >= 0 && senderClose > senderOpen)
							? sender.Substring(senderOpen + 1, senderClose - senderOpen - 1)
							: sender;
						((Range)sheet.Cells[row, column - 1]).ColumnWidth = 20;
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignCenter;

						((Range)sheet.Cells[row, column++]).Value2 = message.Subject;
						((Range)sheet.Cells[row, column - 1]).ColumnWidth = 35;
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignLeft;

						((Range)sheet.Cells[row, column++]).Value2 = message.TextBody;
						((Range)sheet.Cells[row, column - 1]).RowHeight = 100;
						((Range)sheet.Cells[row, column - 1]).ColumnWidth = 85;
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignLeft;

						((Range)sheet.Cells[row, column++]).Value2 = Path.GetFileName(file);
						((Range)sheet.Cells[row, column - 1]).ColumnWidth = 35;
						((Range)sheet.Cells[row, column - 1]).HorizontalAlignment = XlHAlign.xlHAlignLeft;

						Hyperlinks links = sheet.Hyperlinks;
						// The link sits on the file-name cell and targets the prefixed path, which
						// is where the file now lives.
						links.Add((Range)sheet.Cells[row, column - 1], numberedPath, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
					}
					catch (IOException)
					{
					}
					catch (System.Runtime.InteropServices.COMException)
					{
					}
				}
				finally
				{
					// Closes this file's stream before the loop moves to the next file.
					stream.Close();
				}
			}
		}
	}
}
