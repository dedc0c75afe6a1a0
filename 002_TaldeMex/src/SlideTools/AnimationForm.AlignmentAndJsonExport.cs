/*
 * Restyles the tables in the current PowerPoint selection, copies lookup results for selected text
 * to the clipboard, and turns JSON data into CSV files. One export path downloads a file named
 * after a point in time, cuts it down to a JSON object and fills a five-column table. The other
 * reads every JSON file in a folder and builds a table for each through JsonToDataTable. Both
 * export paths finish in SaveDataTableToCsv. The only form state read is the search box text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Editing;
using Conversion;
using App.Common;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyvoMex;
namespace SlideTools
{
	internal partial class AnimationForm : TitleBarForm, IItemEditor
	{
		/// <summary>
		/// Restyles each table among the selected shapes: the header-row and first-column flags are
		/// turned off, cell text is centred and given fixed margins and a font, and cell borders
		/// are set by position. Holding Ctrl gives the cells a visible white fill; otherwise the
		/// fill is hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAlignRightClick(object sender, EventArgs e)
		{
			// With no selection the handler shows a message and returns before an undo entry is
			// opened.
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201832), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			List<Microsoft.Office.Interop.PowerPoint.Shape> tableShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
			// Ctrl is read once, so every cell of every table gets the same fill choice.
			bool ctrlPressed = PowerPointTools2.PowerPointHelpers.IsControlPressed();
			using (List<Microsoft.Office.Interop.PowerPoint.Shape>.Enumerator enumerator = tableShapes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Microsoft.Office.Interop.PowerPoint.Shape item = enumerator.Current;
					// Shapes that are not tables are passed over.
					if (item.Type == Microsoft.Office.Core.MsoShapeType.msoTable)
					{
						item.Table.FirstCol = false;
						item.Table.FirstRow = false;
						// Interop tables are 1-based and Cell takes (row, column), so i walks
						// columns and j walks rows.
						for (int i = 1; i <= item.Table.Columns.Count; i++)
						{
							for (int j = 1; j <= item.Table.Rows.Count; j++)
							{
								Microsoft.Office.Interop.PowerPoint.Cell cell = item.Table.Cell(j, i);
								Microsoft.Office.Interop.PowerPoint.Shape shape = cell.Shape;
								// Text formatting and borders sit in separate try blocks, so if
								// one cell's formatting fails, its borders are still set and the
								// loop goes on.
								try
								{
									// The fill visibility is read back right away, so the white
									// colour is set only when Ctrl made the fill visible.
									shape.Fill.Visible = (ctrlPressed ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
									if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
									{
										shape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.White);
									}
									shape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
									shape.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
									shape.TextFrame2.MarginLeft = 0.5f;
									shape.TextFrame2.MarginRight = 0.5f;
									shape.TextFrame2.TextRange.Font.Name = Resources3.StringTable.GetString2(65752);
								}
								catch
								{
								}
								// Left borders are hidden in column 1 and right borders in the
								// last column, which leaves the table's outer sides open. The
								// inner vertical lines are thin light-grey dashes.
								try
								{
									cell.Borders[PpBorderType.ppBorderLeft].DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
									cell.Borders[PpBorderType.ppBorderLeft].Weight = 0.5f;
									cell.Borders[PpBorderType.ppBorderLeft].ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(240, 240, 240));
									cell.Borders[PpBorderType.ppBorderLeft].Visible = ((i == 1) ? Microsoft.Office.Core.MsoTriState.msoFalse : Microsoft.Office.Core.MsoTriState.msoTrue);
									cell.Borders[PpBorderType.ppBorderRight].DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
									cell.Borders[PpBorderType.ppBorderRight].Weight = 0.5f;
									cell.Borders[PpBorderType.ppBorderRight].ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(240, 240, 240));
									cell.Borders[PpBorderType.ppBorderRight].Visible = ((i == item.Table.Columns.Count) ? Microsoft.Office.Core.MsoTriState.msoFalse : Microsoft.Office.Core.MsoTriState.msoTrue);
									cell.Borders[PpBorderType.ppBorderTop].Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
									// Rows 1 and 2 get a solid 1.5-point black top border and the
									// other rows get a thin grey dash. In a 4-row table this draws
									// solid lines at the table top and under row 1, and dashed
									// lines above rows 3 and 4.
									cell.Borders[PpBorderType.ppBorderTop].DashStyle = ((j == 1 || j == 2) ? Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid : Microsoft.Office.Core.MsoLineDashStyle.msoLineDash);
									cell.Borders[PpBorderType.ppBorderTop].Weight = ((j == 1 || j == 2) ? 1.5f : 0.5f);
									cell.Borders[PpBorderType.ppBorderTop].ForeColor.RGB = ((j == 1 || j == 2) ? 0 : ColorMatcher.ToBgrHex(Color.FromArgb(240, 240, 240)));
									cell.Borders[PpBorderType.ppBorderBottom].Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
									// Only the last row gets a solid 1.5-point black bottom
									// border, which closes the table. An RGB value of 0 is black.
									cell.Borders[PpBorderType.ppBorderBottom].DashStyle = ((j == item.Table.Rows.Count) ? Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid : Microsoft.Office.Core.MsoLineDashStyle.msoLineDash);
									cell.Borders[PpBorderType.ppBorderBottom].Weight = ((j == item.Table.Rows.Count) ? 1.5f : 0.5f);
									cell.Borders[PpBorderType.ppBorderBottom].ForeColor.RGB = ((j == item.Table.Rows.Count) ? 0 : ColorMatcher.ToBgrHex(Color.FromArgb(240, 240, 240)));
								}
								catch
								{
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a five-column table from a downloaded file and saves it as a CSV in the temp
		/// folder. If that file exists afterwards, the handler shows a message and hands the file
		/// to Process.Start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectAllClick(object sender, EventArgs e)
		{
			DataTable dataTable = new DataTable();
			// All five columns are created from the same type-name string. The first column holds
			// the timestamp.
			dataTable.Columns.Add(Resources3.StringTable.GetString2(115082), Type.GetType(Resources3.StringTable.GetString2(201986)));
			dataTable.Columns.Add(Resources3.StringTable.GetString2(202016), Type.GetType(Resources3.StringTable.GetString2(201986)));
			dataTable.Columns.Add(Resources3.StringTable.GetString2(202034), Type.GetType(Resources3.StringTable.GetString2(201986)));
			dataTable.Columns.Add(Resources3.StringTable.GetString2(202052), Type.GetType(Resources3.StringTable.GetString2(201986)));
			dataTable.Columns.Add(Resources3.StringTable.GetString2(202064), Type.GetType(Resources3.StringTable.GetString2(201986)));
			// The current time is the default. Non-empty search box text replaces it through an
			// exact-format parse.
			DateTime now = DateTime.Now;
			if (!string.IsNullOrEmpty(searchBox.Text))
			{
				// If the search box text does not match the expected format, the export is not run.
				if (!DateTime.TryParseExact(searchBox.Text, Resources3.StringTable.GetString2(202076), CultureInfo.CurrentCulture, DateTimeStyles.None, out now))
				{
					return;
				}
			}
			// The Unix epoch is converted to local time, so subtracting it from the local `now`
			// gives milliseconds since the epoch. For example, a `now` one second after the local
			// epoch gives unixMillis = 1000.
			DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			long unixMillis = (long)(now - d).TotalMilliseconds;
			string memberName = string.Format(Resources3.StringTable.GetString2(202096), unixMillis);
			// GetTempFileName creates an empty temp file that DownloadFile writes into.
			string cloudAnimationDestinationPath = Path.GetTempFileName();
			// The file is parsed only when the download returns S_OK. Otherwise the table stays
			// empty and a header-only CSV is still written.
			if (Updater2.UpdateService2.GetInstance().DownloadFile(memberName, cloudAnimationDestinationPath, false) == HRESULT.S_OK)
			{
				string json = File.ReadAllText(cloudAnimationDestinationPath, Encoding.UTF8);
				json = json.Trim();
				json = json.Replace(Resources3.StringTable.GetString2(58632), "").Replace(Resources3.StringTable.GetString2(55938), "").Replace(Resources3.StringTable.GetString2(129748), "").Replace(Resources3.StringTable.GetString2(62736), "").Replace(Resources3.StringTable.GetString2(64546), "");
				json = json.Replace(Resources3.StringTable.GetString2(64558), Resources3.StringTable.GetString2(202288));
				// The first cut drops everything through the first marker. The second search finds
				// the next marker and keeps the text from that marker on. For example, with the
				// marker at 3 and 10 in the original, the kept text starts at original index 10.
				int markerIndex = json.IndexOf(Resources3.StringTable.GetString2(147730));
				json = json.Substring(markerIndex + 1);
				markerIndex = json.IndexOf(Resources3.StringTable.GetString2(147730));
				json = json.Substring(markerIndex);
				// The text is cut before the last occurrence of the closing string, and that
				// string itself is excluded.
				json = json.Substring(0, json.LastIndexOf(Resources3.StringTable.GetString2(64570)));
				try
				{
					// The root must parse as a JSON object. Only two keys are acted on, and every
					// other key is ignored.
					Dictionary<string, object> root = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
					using (Dictionary<string, object>.Enumerator enumerator = root.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<string, object> keyValuePair = enumerator.Current;
							// The single-object key yields one row. Its first column is `now`, and
							// the object's values fill columns 1 onward in property order.
							if (keyValuePair.Key == Resources3.StringTable.GetString2(202294))
							{
								DataRow dataRow = dataTable.NewRow();
								dataRow[Resources3.StringTable.GetString2(115082)] = now.ToString();
								// The value is turned back into text and parsed again so that it
								// can be enumerated as a dictionary.
								Dictionary<string, object> values = JsonConvert.DeserializeObject<Dictionary<string, object>>(keyValuePair.Value.ToString());
								int column = 1;
								using (Dictionary<string, object>.Enumerator enumerator2 = values.GetEnumerator())
								{
									while (enumerator2.MoveNext())
									{
										KeyValuePair<string, object> keyValuePair2 = enumerator2.Current;
										dataRow[column++] = keyValuePair2.Value.ToString();
									}
								}
								dataTable.Rows.Add(dataRow);
							}
							else
							{
								// The array key yields one row per element. A property named like
								// the first column goes into that column, and the other properties
								// fill columns from 1 onward in order.
								if (keyValuePair.Key == Resources3.StringTable.GetString2(202318))
								{
									ArrayList arrayList = JsonConvert.DeserializeObject<ArrayList>(keyValuePair.Value.ToString());
									// DeserializeObject returns null for JSON `null`, so a null
									// array adds no rows.
									if (arrayList != null)
									{
										foreach (object obj in arrayList)
										{
											DataRow dataRow2 = dataTable.NewRow();
											Dictionary<string, object> entryValues = JsonConvert.DeserializeObject<Dictionary<string, object>>(obj.ToString());
											int column = 1;
											using (Dictionary<string, object>.Enumerator enumerator2 = entryValues.GetEnumerator())
											{
												while (enumerator2.MoveNext())
												{
													KeyValuePair<string, object> keyValuePair3 = enumerator2.Current;
													if (keyValuePair3.Key == Resources3.StringTable.GetString2(115082))
													{
														dataRow2[Resources3.StringTable.GetString2(115082)] = keyValuePair3.Value.ToString();
													}
													else
													{
														dataRow2[column++] = keyValuePair3.Value.ToString();
													}
												}
											}
											dataTable.Rows.Add(dataRow2);
										}
									}
								}
							}
						}
					}
				}
				catch (SystemException)
				{
				}
			}
			// The file name is built from the ticks of the same `now`, so different times give
			// different file names.
			string cloudAnimationDestinationPath2 = Path.GetTempPath() + now.Ticks.ToString() + Resources3.StringTable.GetString2(202346);
			this.SaveDataTableToCsv(dataTable, cloudAnimationDestinationPath2);
			if (File.Exists(cloudAnimationDestinationPath2))
			{
				MessageBox.Show(Resources3.StringTable.GetString2(149528));
				Process.Start(Resources3.StringTable.GetString2(63376), cloudAnimationDestinationPath2);
			}
		}

		/// <summary>
		/// Converts every file with a matching extension in one folder under the current directory
		/// into a CSV in a second folder. Each CSV is named after its source file. The method ends
		/// by waiting for a console input line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConvertJsonFilesToCsv()
		{
			string name = Environment.CurrentDirectory + Resources3.StringTable.GetString2(202366);
			string path = Environment.CurrentDirectory + Resources3.StringTable.GetString2(202386);
			string[] files = Directory.GetFiles(name);
			foreach (string filePath in files)
			{
				string json = string.Empty;
				string extension = Path.GetExtension(filePath);
				// string.Equals compares ordinally, so the extension must match exactly, including
				// case.
				if (extension.Equals(Resources3.StringTable.GetString2(202418)))
				{
					json = File.ReadAllText(filePath, Encoding.UTF8);
					// These are the same removals and replacement used in OnSelectAllClick, except
					// that the fifth removal is left out.
					json = json.Replace(Resources3.StringTable.GetString2(58632), "").Replace(Resources3.StringTable.GetString2(55938), "").Replace(Resources3.StringTable.GetString2(129748), "").Replace(Resources3.StringTable.GetString2(62736), "");
					json = json.Replace(Resources3.StringTable.GetString2(64558), Resources3.StringTable.GetString2(202288));
					string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
					DataTable dataTable = this.JsonToDataTable(json, fileNameWithoutExtension);
					string path2 = path + fileNameWithoutExtension + Resources3.StringTable.GetString2(202432);
					this.SaveDataTableToCsv(dataTable, path2);
				}
			}
			Console.ReadLine();
		}

		/// <summary>
		/// Flattens each element of a JSON array into text. Each element becomes fields split on
		/// '*', and each field splits on '#' into a name and a value. Only the first element
		/// creates columns; later elements fill cells by position. An empty array returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable JsonToDataTable(string json, string tableName)
		{
			DataTable dataTable = null;
			// The cast throws if the root is not a JSON array.
			JArray jarray = (JArray)JsonConvert.DeserializeObject(json);
			int i = 0;
			while (i < jarray.Count)
			{
				string rowText = jarray[i].ToString();
				rowText = rowText.Replace(Resources3.StringTable.GetString2(55944), "").Replace(Resources3.StringTable.GetString2(55938), "").Replace(Resources3.StringTable.GetString2(56770), "").Replace(Resources3.StringTable.GetString2(202450), Resources3.StringTable.GetString2(202458)).Replace(Resources3.StringTable.GetString2(202466), Resources3.StringTable.GetString2(202474)).ToString();
				// The first and last characters of the flattened element text are removed before
				// it is split.
				rowText = rowText.Remove(0, 1);
				rowText = rowText.Remove(rowText.Length - 1);
				string[] fields = rowText.Split(new char[]
				{
					'*'
				});
				if (dataTable == null)
				{
					dataTable = new DataTable();
					dataTable.TableName = tableName;
					foreach (string field in fields)
					{
						DataColumn dataColumn = new DataColumn();
						string[] parts = field.Split(new char[]
						{
							'#'
						});
						// Names that begin with the marker string lose their first and last
						// characters. For example, a 6-character name keeps characters 1 to 4.
						if (parts[0].Substring(0, 1) == Resources3.StringTable.GetString2(64570))
						{
							int length = parts[0].Length;
							dataColumn.ColumnName = parts[0].Substring(1, length - 2);
						}
						else
						{
							dataColumn.ColumnName = parts[0];
						}
						dataTable.Columns.Add(dataColumn);
					}
					dataTable.AcceptChanges();
				}
				DataRow dataRow = dataTable.NewRow();
				for (int k = 0; k < fields.Length; k++)
				{
					// Fields of length 0 or 1 leave the cell as DBNull. Longer fields store the
					// trimmed text after the first '#', with further replacements and one removal
					// applied.
					if (fields[k].Length > 1)
					{
						dataRow[k] = fields[k].Split(new char[]
						{
							'#'
						})[1].Trim().Replace(Resources3.StringTable.GetString2(80434), Resources3.StringTable.GetString2(57982)).Replace(Resources3.StringTable.GetString2(202482), Resources3.StringTable.GetString2(64540)).Replace(Resources3.StringTable.GetString2(64570), "");
					}
				}
				dataTable.Rows.Add(dataRow);
				dataTable.AcceptChanges();
				i++;
			}
			return dataTable;
		}

		/// <summary>
		/// Writes the table with a header line of column names followed by one line per row, using
		/// the same separator and line terminator for both. A null table only logs the path to the
		/// console. An existing file at the path is overwritten.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveDataTableToCsv(DataTable table, string path)
		{
			if (table == null)
			{
				Console.WriteLine(Resources3.StringTable.GetString2(202488) + path);
			}
			else
			{
				Console.WriteLine(Resources3.StringTable.GetString2(202510));
				string headerLine = "";
				FileStream stream = new FileStream(path, FileMode.Create);
				// Encoding.Default is the system's default encoding, not UTF-8.
				StreamWriter streamWriter = new StreamWriter(new BufferedStream(stream), Encoding.Default);
				for (int i = 0; i < table.Columns.Count; i++)
				{
					headerLine = headerLine + table.Columns[i].ColumnName + Resources3.StringTable.GetString2(129748);
				}
				// The loop adds a separator after every column, so the last character is dropped
				// before the line terminator is appended.
				headerLine = headerLine.Substring(0, headerLine.Length - 1) + Resources3.StringTable.GetString2(58632);
				streamWriter.Write(headerLine);
				foreach (object obj in table.Rows)
				{
					DataRow dataRow = (DataRow)obj;
					string line = "";
					for (int j = 0; j < table.Columns.Count; j++)
					{
						// Each cell is written with ToString and Trim, and DBNull becomes an empty
						// string.
						line = line + dataRow[j].ToString().Trim() + Resources3.StringTable.GetString2(129748);
					}
					line = line.Substring(0, line.Length - 1) + Resources3.StringTable.GetString2(58632);
					streamWriter.Write(line);
				}
				// Closing the writer flushes the buffered data into the file.
				streamWriter.Close();
				stream.Close();
				Console.WriteLine(Resources3.StringTable.GetString2(202532));
			}
		}

		/// <summary>
		/// Looks up the selected text, or the text of each selected shape, with a target chosen by
		/// the modifier keys. A non-empty result goes to the clipboard. A message is shown whether
		/// or not anything was found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMatchClick(object sender, EventArgs e)
		{
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202558), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			string matches = "";
			string target = Resources3.StringTable.GetString2(202582);
			// Ctrl+Shift is checked first, then Ctrl, then Alt, then Shift. For example, Ctrl+Alt
			// selects the Ctrl target, and no modifier keeps the default.
			if (PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsShiftPressed())
			{
				target = Resources3.StringTable.GetString2(112994);
			}
			else
			{
				if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
				{
					target = Resources3.StringTable.GetString2(202590);
				}
				else
				{
					if (PowerPointTools2.PowerPointHelpers.IsAltPressed())
					{
						target = Resources3.StringTable.GetString2(202598);
					}
					else
					{
						if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
						{
							target = Resources3.StringTable.GetString2(202606);
						}
					}
				}
			}
			// The same ref variable is passed to every lookup, so any change one call makes
			// carries into the next shape's call.
			string racesetter = Resources3.StringTable.GetString2(112994);
			// A text selection takes precedence, and only the selected characters are looked up
			// instead of whole shapes.
			if (PowerPointTools2.PowerPointHelpers.HasSelectedText())
			{
				matches = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(PowerPointTools2.PowerPointHelpers.GetSelectedCharacters().Text, ref racesetter, target);
			}
			else
			{
				if (PowerPointTools2.PowerPointHelpers.HasSelectedTextContent())
				{
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
					{
						if (ShapeArrangement.ShapeArranger.GetInstance().HasNonBlankText(shape))
						{
							string value = PowerPointTools2.PowerPointHelpers.FindMatchingEntry(shape.TextFrame2.TextRange.Text, ref racesetter, target);
							// A separator is added only once matches is non-empty, so results "",
							// "A", "B" join to "A", separator, "B".
							if (!string.IsNullOrEmpty(matches))
							{
								matches += Resources3.StringTable.GetString2(56770);
							}
							matches += value;
						}
					}
				}
			}
			if (!string.IsNullOrEmpty(matches))
			{
				System.Windows.Forms.Clipboard.SetText(matches);
			}
			Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202614), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
		}
	}
}
