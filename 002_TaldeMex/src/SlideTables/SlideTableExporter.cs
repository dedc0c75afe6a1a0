/*
 * Loads an external assembly whose path is stored under the current user's registry, creates one
 * handler object from it, and calls that handler's methods by reflection. The handler receives the
 * raw bytes of a file made from a PowerPoint shape and returns JSON. From that JSON the code
 * either builds PowerPoint tables out of three cell sections per table, or places the extracted
 * text in a new textbox. The handler object and its init arguments are static and shared by every
 * exporter, while HandlerType and the parsed tableLayouts belong to each instance. targetSlide is
 * set by the import entry points before InsertTable uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace SlideTables
{
    internal class SlideTableExporter
    {
        /// <summary>
        /// Static, so each successful construction replaces the handler object that all instances
        /// use.
        /// </summary>
        private static object sdkInstance;
        public Type HandlerType;
        private static string extraSetting;
        private static string initArgument1;
        private static string initArgument2;
        private List<TableLayouts.TableLayoutInfo> tableLayouts;
        private Microsoft.Office.Interop.PowerPoint.Slide targetSlide;

        static SlideTableExporter()
        {
            sdkInstance = null;
            extraSetting = Resources3.StringTable.GetString2(117444);
            initArgument1 = Resources3.StringTable.GetString2(117464);
            initArgument2 = Resources3.StringTable.GetString2(117516);
        }

        /// <summary>
        /// Returns early, leaving HandlerType null, when the registry value is missing or names a
        /// file that doesn't exist. ConvertDocumentToTextbox and ImportTablesFromFile check for
        /// that null and return false.
        /// </summary>
        public SlideTableExporter()
        {
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            string text = "";
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(116638), Resources3.StringTable.GetString2(116682)))
            {
                text = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(116638), Resources3.StringTable.GetString2(116682));
            }
            if (!File.Exists(text))
            {
                return;
            }
            Assembly assembly = Assembly.LoadFile(text);
            HandlerType = assembly.GetType(Resources3.StringTable.GetString2(116702));
            object[] args = new object[2]
            {
        initArgument1,
        initArgument2
            };
            // Picks the constructor that takes the two static init arguments.
            sdkInstance = Activator.CreateInstance(HandlerType, args);
        }
        /// <summary>
        /// Reads each array item's column and row from the first element of their arrays and raises
        /// maxRow and maxColumn to the largest values seen. The callers start both at -1, so an
        /// empty section leaves -1.
        /// </summary>
        private void ParseCells(JToken cellsToken, List<TableCells.CellInfo> cells, ref int maxRow, ref int maxColumn, TableCells.CellInfo originCell)
        {
            JArray jArray = JArray.Parse(cellsToken.ToString());
            foreach (JToken item in jArray)
            {
                JObject jObject = JObject.Parse(item.ToString());
                TableCells.CellInfo cellInfo = new TableCells.CellInfo
                {
                    Column = (int)jObject[Resources3.StringTable.GetString2(116740)][0],
                    Row = (int)jObject[Resources3.StringTable.GetString2(116756)][0],
                    Text = jObject[Resources3.StringTable.GetString2(106876)].ToString()
                };
                if (maxColumn < cellInfo.Column)
                {
                    maxColumn = cellInfo.Column;
                }
                if (maxRow < cellInfo.Row)
                {
                    maxRow = cellInfo.Row;
                }
                cells.Add(cellInfo);
            }
            foreach (TableCells.CellInfo item2 in cells)
            {
                // If several cells sit at (0,0), the last one in the list is the one kept.
                if (item2.Column == 0 && item2.Row == 0)
                {
                    originCell = item2;
                }
            }
        }

        /// <summary>
        /// Returns false when the result has the error key or when the status field isn't 3.
        /// Otherwise it replaces tableLayouts with one layout per table and fills each layout's
        /// three section lists.
        /// </summary>
        private bool ParseTableResult(JObject result)
        {
            JToken value = null;
            if (result.TryGetValue(Resources3.StringTable.GetString2(116766), out value))
            {
                return false;
            }
            if ((int)result[Resources3.StringTable.GetString2(113378)][Resources3.StringTable.GetString2(116790)] == 3)
            {
                JObject jObject = JObject.Parse(result[Resources3.StringTable.GetString2(113378)][Resources3.StringTable.GetString2(116810)].ToString());
                int tableCount = (int)jObject[Resources3.StringTable.GetString2(116836)];
                tableLayouts = new List<TableLayouts.TableLayoutInfo>(tableCount);
                for (int i = 0; i < tableCount; i++)
                {
                    TableLayouts.TableLayoutInfo tableLayoutInfo = new TableLayouts.TableLayoutInfo();
                    int maxColumn1 = -1;
                    int maxRow1 = -1;
                    int maxColumn2 = -1;
                    int maxRow2 = -1;
                    int maxColumn3 = -1;
                    int maxRow3 = -1;
                    ParseCells(jObject[Resources3.StringTable.GetString2(116856)][i][Resources3.StringTable.GetString2(116870)], tableLayoutInfo.FirstSectionCells(), ref maxRow1, ref maxColumn1, tableLayoutInfo.FirstSectionOrigin());
                    ParseCells(jObject[Resources3.StringTable.GetString2(116856)][i][Resources3.StringTable.GetString2(116882)], tableLayoutInfo.SecondSectionCells(), ref maxRow2, ref maxColumn2, tableLayoutInfo.SecondSectionOrigin());
                    ParseCells(jObject[Resources3.StringTable.GetString2(116856)][i][Resources3.StringTable.GetString2(116898)], tableLayoutInfo.ThirdSectionCells(), ref maxRow3, ref maxColumn3, tableLayoutInfo.ThirdSectionOrigin());
                    // Each section covers maxRow + 1 rows, so the sum adds 3. For example, maximum
                    // rows of 2, 1 and 0 give 2+1+0+3 = 6 rows. An empty section's -1 adds
                    // nothing.
                    tableLayoutInfo.Rows = maxRow1 + maxRow2 + maxRow3 + 3;
                    // Uses the widest section. If all three are empty, this gives -1 + 1 = 0
                    // columns.
                    tableLayoutInfo.Columns = Math.Max(Math.Max(maxColumn1, maxColumn3), maxColumn2) + 1;
                    tableLayouts.Add(tableLayoutInfo);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike ImportShape, this has no export fallback and no error dialog. A missing or empty
        /// file path makes ImportTablesFromFile return false.
        /// </summary>
        public bool TryImportShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if (shape == null)
            {
                return false;
            }
            // `as` gives null when the parent isn't a slide, and InsertTable then uses the first
            // selected slide instead.
            targetSlide = shape.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            string text = PowerPointClipboard.PowerPointHelper2.CopyShapeToFile(shape);
            return ImportTablesFromFile(text);
        }
        public bool ImportShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if (shape == null)
            {
                return false;
            }
            targetSlide = shape.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
            string text = PowerPointClipboard.PowerPointHelper2.CopyShapeToFile(shape);
            if (string.IsNullOrEmpty(text))
            {
                // Used only when copying the shape to a file gave no path.
                text = PowerPointClipboard.PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
            }
            if (string.IsNullOrEmpty(text) || !File.Exists(text))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(116914), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                return false;
            }
            return ConvertDocumentToTextbox(text);
        }
        /// <summary>
        /// Sends the file bytes to the handler twice. The first call passes the bytes only, and any
        /// exception from it is swallowed with its result just printed. The second call adds an
        /// option dictionary, and its result decides what this method returns.
        /// </summary>
        public bool ConvertDocumentToTextbox(string filePath)
        {
            if (HandlerType == null)
            {
                return false;
            }
            byte[] fileBytes = File.ReadAllBytes(filePath);
            try
            {
                MethodInfo method = HandlerType.GetMethod(Resources3.StringTable.GetString2(116956));
                object firstResult = method.Invoke(sdkInstance, new object[1]
                {
            fileBytes
                });
                Console.WriteLine(firstResult);
            }
            catch
            {
            }
            string text = "";
            Dictionary<string, object> dictionary = new Dictionary<string, object>
            {
                {
            Resources3.StringTable.GetString2(116986),
            Resources3.StringTable.GetString2(57888)
                },
                {
            Resources3.StringTable.GetString2(117022),
            Resources3.StringTable.GetString2(57888)
                }
            };
            MethodInfo method2 = HandlerType.GetMethod(Resources3.StringTable.GetString2(116956));
            // `as JObject` gives null if the handler returns anything else.
            JObject jObject = method2.Invoke(sdkInstance, new object[2]
            {
        fileBytes,
        dictionary
            }) as JObject;
            Console.WriteLine(jObject);
            JToken value = null;
            if (jObject.TryGetValue(Resources3.StringTable.GetString2(116766), out value))
            {
                return false;
            }
            // A positive count returns true even when the concatenated text ends up empty and no
            // textbox is added.
            if ((int)jObject[Resources3.StringTable.GetString2(117048)] > 0)
            {
                JArray jArray = JArray.Parse(jObject[Resources3.StringTable.GetString2(117084)].ToString());
                int tableCount = (int)jObject[Resources3.StringTable.GetString2(117048)];
                tableLayouts = new List<TableLayouts.TableLayoutInfo>(tableCount);
                foreach (JToken item in jArray)
                {
                    JObject jObject2 = JObject.Parse(item.ToString());
                    // Appends each array item's field followed by a separator string from the
                    // string table, so the text ends with one trailing separator.
                    text = text + jObject2[Resources3.StringTable.GetString2(106862)].ToString() + Resources3.StringTable.GetString2(56770);
                }
                if (!string.IsNullOrEmpty(text))
                {
                    // Slide index 1 is the first selected slide, because PowerPoint collections
                    // are 1-based. The textbox is placed at the slide origin with a size of 300 by
                    // 500 points.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1].Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 300f, 500f);
                    shape.TextFrame2.TextRange.Text = text;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Calls one handler method with a fixed string, first alone and then with a four-entry
        /// option dictionary, and writes both results to the console. It expects HandlerType and
        /// the handler object to be set.
        /// </summary>
        public void TestRemoteInvocation()
        {
            string text = Resources3.StringTable.GetString2(117112);
            MethodInfo method = HandlerType.GetMethod(Resources3.StringTable.GetString2(117168));
            object value = method.Invoke(sdkInstance, new object[1]
            {
        text
            });
            Console.WriteLine(value);
            Dictionary<string, object> dictionary = new Dictionary<string, object>
            {
                {
            Resources3.StringTable.GetString2(117202),
            Resources3.StringTable.GetString2(117232)
                },
                {
            Resources3.StringTable.GetString2(116986),
            Resources3.StringTable.GetString2(57888)
                },
                {
            Resources3.StringTable.GetString2(117250),
            Resources3.StringTable.GetString2(57888)
                },
                {
            Resources3.StringTable.GetString2(117022),
            Resources3.StringTable.GetString2(57888)
                }
            };
            Dictionary<string, object> dictionary2 = dictionary;
            MethodInfo method2 = HandlerType.GetMethod(Resources3.StringTable.GetString2(117168));
            object value2 = method2.Invoke(sdkInstance, new object[2]
            {
        text,
        dictionary2
            });
            Console.WriteLine(value2);
        }

        /// <summary>
        /// Returns false only when the file is missing. Otherwise the returned field is read but
        /// not kept, and the method returns true unless that read throws.
        /// </summary>
        public bool ValidateFileMetadata(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            byte[] fileBytes = File.ReadAllBytes(filePath);
            MethodInfo method = HandlerType.GetMethod(Resources3.StringTable.GetString2(117284));
            JObject jObject = method.Invoke(sdkInstance, new object[1]
            {
        fileBytes
            }) as JObject;
            jObject[Resources3.StringTable.GetString2(117334)].ToString();
            return true;
        }
        public bool ImportTablesFromFile(string filePath)
        {
            if (HandlerType == null || !File.Exists(filePath))
            {
                return false;
            }
            byte[] fileBytes = File.ReadAllBytes(filePath);
            MethodInfo method = HandlerType.GetMethod(Resources3.StringTable.GetString2(117354));
            JObject jObject = method.Invoke(sdkInstance, new object[1]
            {
        fileBytes
            }) as JObject;
            // The parsed content is not kept. Reading and parsing this file only has an effect
            // through the exceptions it can throw.
            string value = File.ReadAllText(Resources3.StringTable.GetString2(117402));
            JObject.Parse(value);
            bool imported = ParseTableResult(jObject);
            if (!imported)
            {
                return false;
            }
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            // Uses the non-short-circuit &, so every layout is inserted even after one fails. The
            // result is true only if every insertion succeeded.
            imported = tableLayouts.Aggregate(imported, (bool succeeded, TableLayouts.TableLayoutInfo layout) => succeeded & InsertTable(layout));
            return imported;
        }
        /// <summary>
        /// With asTable true, it creates a Rows by Columns table and writes the section cells into
        /// it. Otherwise it only draws cell positions onto a bitmap and saves it. The shown caller
        /// always uses the default, true.
        /// </summary>
        private bool InsertTable(TableLayouts.TableLayoutInfo layout, bool asTable = true)
        {
            if (targetSlide == null)
            {
                targetSlide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
            }
            if (targetSlide == null)
            {
                return false;
            }
            if (asTable)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = targetSlide.Shapes.AddTable(layout.Rows, layout.Columns);
                // Sections are stacked third, first, second: each starts on the row below the last
                // row of the one before it.
                int firstOffset = layout.ThirdSectionCells().Select(c => c.Row + 1).DefaultIfEmpty(0).Max();
                // With third-section rows 0 to 1, firstOffset is 2. With first-section rows 0 to
                // 2, secondOffset is 2 + 3 = 5. This matches the row total computed in
                // ParseTableResult.
                int secondOffset = firstOffset + layout.FirstSectionCells().Select(c => c.Row + 1).DefaultIfEmpty(0).Max();
                foreach (TableCells.CellInfo item in layout.ThirdSectionCells())
                {
                    // PowerPoint table cells are 1-based, so the zero-based JSON row and column
                    // each get +1.
                    Microsoft.Office.Interop.PowerPoint.Cell cell = shape.Table.Cell(item.Row + 1, item.Column + 1);
                    cell.Shape.TextFrame.TextRange.Text = item.Text;
                }
                foreach (TableCells.CellInfo item2 in layout.FirstSectionCells())
                {
                    Microsoft.Office.Interop.PowerPoint.Cell cell2 = shape.Table.Cell(firstOffset + item2.Row + 1, item2.Column + 1);
                    cell2.Shape.TextFrame.TextRange.Text = item2.Text;
                }
                foreach (TableCells.CellInfo item3 in layout.SecondSectionCells())
                {
                    Microsoft.Office.Interop.PowerPoint.Cell cell3 = shape.Table.Cell(secondOffset + item3.Row + 1, item3.Column + 1);
                    cell3.Shape.TextFrame.TextRange.Text = item3.Text;
                }
                return true;
            }
            // The canvas is fixed at 1920 by 1080. Each cell is marked with a 1-pixel red
            // rectangle at its X and Y, and the bitmap is saved to a path from the string table.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1920, 1080, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.White), 0, 0, 1920, 1080);
                System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Red);
                foreach (TableCells.CellInfo item4 in layout.FirstSectionCells())
                {
                    graphics.DrawRectangle(pen, item4.X, item4.Y, 1, 1);
                }
                foreach (TableCells.CellInfo item5 in layout.ThirdSectionCells())
                {
                    graphics.DrawRectangle(pen, item5.X, item5.Y, 1, 1);
                }
                foreach (TableCells.CellInfo item6 in layout.SecondSectionCells())
                {
                    graphics.DrawRectangle(pen, item6.X, item6.Y, 1, 1);
                }
            }
            bitmap.Save(Resources3.StringTable.GetString2(117422));
            return true;
        }
    }
}
