using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Net;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace ShapeAlignment2
{
    internal class ShapeAligner
    {
        public ShapeAligner.RulerTarget Scope;

        public ShapeAligner.SizeMode2 SizeOption;

        public ShapeAligner.PositionMode PositionOption;

        public bool ApplyContent;

        public bool KeepLayout;

        private List<ShapeAligner.ShapeInfo> templates;

        private static ShapeAligner instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeAligner GetInstance()
        {
            return ShapeAligner.instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShapeAligner()
        {
            this.Scope = ShapeAligner.RulerTarget.Ruler_All;
            this.SizeOption = ShapeAligner.SizeMode2.Size_FixedWidth | ShapeAligner.SizeMode2.Size_FixedHight;
            this.PositionOption = ShapeAligner.PositionMode.Position_TopLeftX | ShapeAligner.PositionMode.Position_TopLeftY;
            this.templates = new List<ShapeAligner.ShapeInfo>();
            this.LoadSettings();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            if (!registry.KeyExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI"))
            {
                registry.CreateKey(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI");
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex"))
            {
                // The values are written with ToString. These enums have no Flags attribute, so a
                // combined value is stored as a number. Example: the default size option 2 | 4 is
                // stored as "6", and Enum.Parse reads it back as 6.
                this.Scope = (ShapeAligner.RulerTarget)Enum.Parse(typeof(ShapeAligner.RulerTarget), registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex"));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex", this.Scope.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "SizeIndex"))
            {
                this.SizeOption = (ShapeAligner.SizeMode2)Enum.Parse(typeof(ShapeAligner.SizeMode2), registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "SizeIndex"));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "SizeIndex", this.SizeOption.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "RelativePositionIndex"))
            {
                this.PositionOption = (ShapeAligner.PositionMode)Enum.Parse(typeof(ShapeAligner.PositionMode), registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "RelativePositionIndex"));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "RelativePositionIndex", this.PositionOption.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName"))
            {
                this.ApplyContent = bool.Parse(registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName"));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName", this.ApplyContent.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster"))
            {
                this.KeepLayout = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster"));
                // WithMaster is the last setting, so returning here only skips writing its
                // default.
                return;
            }
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster", this.KeepLayout.ToString(), RegistryValueKind.String);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSettings()
        {
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex", this.Scope.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "SizeIndex", this.SizeOption.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "RelativePositionIndex", this.PositionOption.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName", this.ApplyContent.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster", this.KeepLayout.ToString(), RegistryValueKind.String);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollectShapes(List<Shape> shapes, bool preserveText = false)
        {
            if (this.templates == null)
            {
                this.templates = new List<ShapeAligner.ShapeInfo>();
            }
            this.templates.Clear();
            foreach (Shape shape in shapes)
            {
                ShapeAligner.ShapeInfo info = new ShapeAligner.ShapeInfo();
                info.Left = shape.Left;
                info.Top = shape.Top;
                info.Width = shape.Width;
                info.Height = shape.Height;
                info.Rotation = shape.Rotation;
                info.ShapeType = shape.Type.ToString();
                info.ShapeName = ShapeNameTranslation.Translator.GetInstance().GetShapeText(shape);
                info.Source = shape;
                // Font names are read only from shapes that have text. Otherwise they stay empty,
                // and empty names are skipped when applying.
                info.FontNameAscii = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Font.NameAscii : "");
                info.FontNameFarEast = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Font.NameFarEast : "");
                info.PreserveText = preserveText;
                // A failure while reading colours leaves them at -1, meaning not set, and does not
                // stop collection.
                try
                {
                    if (shape.Type != MsoShapeType.msoGroup)
                    {
                        if (shape.Type != MsoShapeType.msoTable || shape.Type != MsoShapeType.msoPlaceholder || (shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderObject && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderChart && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderBitmap && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderMediaClip && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderOrgChart && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderTable && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderVerticalObject && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderPicture))
                        {
                            info.FillColor = ((shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor) : -1);
                            info.LineColor = ((shape.Line.Visible == MsoTriState.msoTrue) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor) : -1);
                            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                // When the text has mixed colours, the first run's colour is used.
                                if (shape.TextFrame2.TextRange.Font.Fill.ForeColor.Type == MsoColorType.msoColorTypeMixed)
                                {
                                    info.FontColor = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.get_Runs(1, 1).Font.Fill.ForeColor);
                                }
                                else
                                {
                                    info.FontColor = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
                                }
                            }
                            else
                            {
                                info.FontColor = -1;
                            }
                        }
                    }
                }
                catch
                {
                }
                // For tables this starts empty, and the cell texts are appended in row-major order
                // below.
                info.Text = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Text : "");
                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    info.SubType = shape.AutoShapeType.ToString();
                }
                else if (shape.Type == MsoShapeType.msoPlaceholder)
                {
                    info.SubType = shape.PlaceholderFormat.Type.ToString();
                }
                bool isTable = false;
                try
                {
                    if (shape.Type == MsoShapeType.msoTable || (shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                    {
                        isTable = true;
                    }
                    else if (shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        if ((shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && shape.Table != null && shape.Table.Rows.Count > 0)
                        {
                            isTable = true;
                        }
                    }
                }
                catch
                {
                }
                // Each group child gets its own snapshot in Children2, in GroupItems order, so it
                // can later be paired by index.
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape child in shape.GroupItems)
                    {
                        List<ShapeAligner.ShapeInfo> children = info.Children2;
                        ShapeAligner.ShapeInfo childInfo = new ShapeAligner.ShapeInfo();
                        childInfo.Left = child.Left;
                        childInfo.Top = child.Top;
                        childInfo.Width = child.Width;
                        childInfo.Height = child.Height;
                        childInfo.Rotation = child.Rotation;
                        childInfo.ShapeType = child.Type.ToString();
                        childInfo.ShapeName = child.Name;
                        childInfo.FillColor = ((child.Fill.Visible == MsoTriState.msoTrue && child.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(child.Fill.ForeColor) : -1);
                        childInfo.LineColor = ((child.Line.Visible == MsoTriState.msoTrue) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(child.Line.ForeColor) : -1);
                        childInfo.FontColor = ((child.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(child.TextFrame2.TextRange.Font.Fill.ForeColor) : -1);
                        childInfo.FontNameAscii = ((child.HasTextFrame == MsoTriState.msoTrue && child.TextFrame2.HasText == MsoTriState.msoTrue) ? child.TextFrame2.TextRange.Font.NameAscii : "");
                        childInfo.FontNameFarEast = ((child.HasTextFrame == MsoTriState.msoTrue && child.TextFrame2.HasText == MsoTriState.msoTrue) ? child.TextFrame2.TextRange.Font.NameFarEast : "");
                        childInfo.Text = ((child.HasTextFrame == MsoTriState.msoTrue && child.TextFrame2.HasText == MsoTriState.msoTrue) ? child.TextFrame2.TextRange.Text : "");
                        childInfo.Source = child;
                        childInfo.PreserveText = preserveText;
                        childInfo.SubType = ((shape.Type == MsoShapeType.msoAutoShape) ? shape.AutoShapeType.ToString() : "");
                        children.Add(childInfo);
                    }
                }
                else if (isTable)
                {
                    // For tables, the fill recorded is the table background. It overwrites any
                    // shape fill read above.
                    info.FillColor = ((shape.Table.Background.Fill.Visible == MsoTriState.msoTrue && shape.Table.Background.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Table.Background.Fill.ForeColor) : -1);
                    for (int i = 1; i <= shape.Table.Rows.Count; i++)
                    {
                        for (int j = 1; j <= shape.Table.Columns.Count; j++)
                        {
                            Shape shape3 = shape.Table.Cell(i, j).Shape;
                            List<ShapeAligner.ShapeInfo> cells = info.Children2;
                            ShapeAligner.ShapeInfo cellInfo = new ShapeAligner.ShapeInfo();
                            cellInfo.FillColor = ((shape3.Fill.Visible == MsoTriState.msoTrue && shape3.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape3.Fill.ForeColor) : -1);
                            cellInfo.FontColor = ((shape3.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape3.TextFrame2.TextRange.Font.Fill.ForeColor) : -1);
                            cellInfo.FontNameAscii = ((shape3.HasTextFrame == MsoTriState.msoTrue && shape3.TextFrame2.HasText == MsoTriState.msoTrue) ? shape3.TextFrame2.TextRange.Font.NameAscii : "");
                            cellInfo.FontNameFarEast = ((shape3.HasTextFrame == MsoTriState.msoTrue && shape3.TextFrame2.HasText == MsoTriState.msoTrue) ? shape3.TextFrame2.TextRange.Font.NameFarEast : "");
                            cellInfo.Text = ((shape3.HasTextFrame == MsoTriState.msoTrue && shape3.TextFrame2.HasText == MsoTriState.msoTrue) ? shape3.TextFrame2.TextRange.Text : "");
                            // Row and Column are 1-based and are only set for table cells.
                            // Everything else keeps -1.
                            cellInfo.Row = i;
                            cellInfo.Column = j;
                            cellInfo.PreserveText = preserveText;
                            cellInfo.Width = (float)shape.Table.Columns[j].Width;
                            cellInfo.Height = (float)shape.Table.Rows[i].Height;
                            cellInfo.Source = shape3;
                            cells.Add(cellInfo);
                            info.Text += shape3.TextFrame2.TextRange.Text;
                        }
                    }
                }
                this.templates.Add(info);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CosineSimilarity(string first, string second)
        {
            List<string> firstWords = this.FetchChineseWords(first);
            List<string> secondWords = this.FetchChineseWords(second);
            // The union fixes one order of distinct words, so list4 and list5 line up index by
            // index as two count vectors.
            List<string> allWords = System.Linq.Enumerable.ToList<string>(System.Linq.Enumerable.Union<string>(firstWords, secondWords));
            List<int> firstCounts = new List<int>();
            List<int> secondCounts = new List<int>();
            foreach (string current in allWords)
            {
                ShapeAligner.TargetMatcher matcher = new ShapeAligner.TargetMatcher();
                matcher.str = current;
                firstCounts.Add(firstWords.Where(new Func<string, bool>(matcher.EqualsTarget)).Count());
                secondCounts.Add(secondWords.Where(new Func<string, bool>(matcher.EqualsTargetAlt)).Count());
            }
            double dotProduct = 0.0;
            double firstSquares = 0.0;
            double secondSquares = 0.0;
            for (int i = 0; i < allWords.Count; i++)
            {
                dotProduct += (double)firstCounts[i] * (double)secondCounts[i];
                firstSquares += Math.Pow((double)firstCounts[i], 2.0);
                secondSquares += Math.Pow((double)secondCounts[i], 2.0);
            }
            // Cosine of the two word-count vectors. Example: union {a,b}, counts [1,1] and [1,0]
            // give 1 / (sqrt 2 * 1) = 0.707. When either word list is empty the result is 0/0,
            // which is NaN, and NaN fails both the 0.95 and 0.5 tests used by the caller.
            return dotProduct / (Math.Sqrt(firstSquares) * Math.Sqrt(secondSquares));
        }

        /// <summary>
        /// Posts the text to a web translation service and keeps the returned "key" entries that
        /// pass the CJK range test. Any network or parse failure is swallowed and gives an empty
        /// list, so callers see no match rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> FetchChineseWords(string text)
        {
            List<string> words = new List<string>();
            try
            {
                CookieContainer cookieContainer = new CookieContainer();
                byte[] bytes = Encoding.ASCII.GetBytes("i=" + HttpUtility.UrlEncode(text) + "&simpleMeans=1");
                HttpWebRequest httpWebRequest = WebRequest.Create("http://fanyi.youdao.com/translate?smartresult=dict&smartresult=rule") as HttpWebRequest;
                httpWebRequest.Method = "POST";
                httpWebRequest.KeepAlive = false;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.ContentLength = bytes.Length;
                Stream requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                Stream responseStream = httpWebResponse.GetResponseStream();
                // The response body is decoded as UTF-16 ("Unicode").
                StreamReader streamReader = new StreamReader(responseStream, Encoding.GetEncoding("Unicode"));
                string response = streamReader.ReadToEnd();
                JObject jObject = JObject.Parse(response);
                JEnumerable<JToken> jEnumerable = jObject[Resources3.StringTable.GetString2(106862)].Children();
                foreach (JToken current in jEnumerable)
                {
                    JObject jObject2 = JObject.Parse(current.ToString());
                    string key = jObject2["key"].ToString();
                    bool endsInChinese = false;
                    string keyText = key;
                    for (int i = 0; i < keyText.Length; i++)
                    {
                        char c = keyText[i];
                        // The range U+4E00 to U+9FBB is the main CJK unified ideograph block.
                        if (c >= '\u4e00' && c <= '\u9fbb')
                        {
                            endsInChinese = true;
                        }
                        else
                        {
                            endsInChinese = false;
                        }
                    }
                    if (endsInChinese)
                    {
                        words.Add(key);
                    }
                }
            }
            catch
            {
            }
            return words;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ApplyAlignment(List<Shape> shapes, bool ignoreChildren = false, bool syncBackground = false, bool matchByName = false)
        {
            if (this.templates == null || this.templates.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2("组件的模板组件文件为空", null, "消息", Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, "Warning", "Microsoft YaHei UI", -1, false, "Warning", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return false;
            }
            if (shapes.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2("没有选中可编辑的选区", null, "消息", Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, "Warning", "Microsoft YaHei UI", -1, false, "Warning", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return false;
            }
            Dictionary<Shape, ShapeAligner.ShapeInfo> shapeTemplates = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
            // Templates are paired by comparing their stored name text with each shape's text.
            // Each template takes the first shape that matches.
            if (matchByName)
            {
                Dictionary<Shape, bool> candidateShapes = new Dictionary<Shape, bool>();
                foreach (Shape current in shapes)
                {
                    candidateShapes.Add(current, false);
                }
                foreach (ShapeAligner.ShapeInfo current2 in this.templates)
                {
                    foreach (KeyValuePair<Shape, bool> current3 in candidateShapes)
                    {
                        if (current2.ShapeName == ShapeNameTranslation.Translator.GetInstance().GetShapeText(current3.Key))
                        {
                            shapeTemplates.Add(current3.Key, current2);
                            break;
                        }
                    }
                }
            }
            else if (shapes.Count == 1)
            {
                // With a single selected shape, the first template is used whatever its type.
                shapeTemplates.Add(shapes[0], this.templates[0]);
            }
            else
            {
                // Shapes and templates are grouped by type so that pairing is tried within the
                // same type first. Template types are keyed by the string form of MsoShapeType,
                // which is why key.ToString() is used for lookups.
                Dictionary<MsoShapeType, List<Shape>> shapesByType = new Dictionary<MsoShapeType, List<Shape>>();
                foreach (Shape current4 in shapes)
                {
                    if (!shapesByType.ContainsKey(current4.Type))
                    {
                        shapesByType.Add(current4.Type, new List<Shape>());
                    }
                    shapesByType[current4.Type].Add(current4);
                }
                Dictionary<string, List<ShapeAligner.ShapeInfo>> templatesByType = new Dictionary<string, List<ShapeAligner.ShapeInfo>>();
                // Marks which templates are already paired. Every pass skips marked templates, so
                // each template is given to at most one shape.
                Dictionary<ShapeAligner.ShapeInfo, bool> templateUsed = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                foreach (ShapeAligner.ShapeInfo current5 in this.templates)
                {
                    if (!templatesByType.ContainsKey(current5.ShapeType))
                    {
                        templatesByType.Add(current5.ShapeType, new List<ShapeAligner.ShapeInfo>());
                    }
                    templatesByType[current5.ShapeType].Add(current5);
                    templateUsed.Add(current5, false);
                }
                Dictionary<Shape, ShapeAligner.ShapeInfo> pairedTemplates = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
                foreach (KeyValuePair<MsoShapeType, List<Shape>> current6 in shapesByType)
                {
                    MsoShapeType key = current6.Key;
                    if (templatesByType.ContainsKey(key.ToString()))
                    {
                        List<ShapeAligner.ShapeInfo> typeTemplates = templatesByType[key.ToString()];
                        foreach (Shape selectedShape in current6.Value)
                        {
                            // A group prefers an unused template with the same number of children.
                            // If there is none, it takes the first unused template of the group
                            // type.
                            if (selectedShape.Type == MsoShapeType.msoGroup)
                            {
                                Dictionary<int, List<ShapeAligner.ShapeInfo>> templatesByChildCount = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                foreach (ShapeAligner.ShapeInfo current8 in typeTemplates)
                                {
                                    if (!templateUsed.ContainsKey(current8) || (templateUsed.ContainsKey(current8) && !templateUsed[current8]))
                                    {
                                        if (!templatesByChildCount.ContainsKey(current8.Children2.Count))
                                        {
                                            templatesByChildCount.Add(current8.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                        }
                                        templatesByChildCount[current8.Children2.Count].Add(current8);
                                    }
                                }
                                if (templatesByChildCount.ContainsKey(selectedShape.GroupItems.Count))
                                {
                                    foreach (ShapeAligner.ShapeInfo current9 in templatesByChildCount[selectedShape.GroupItems.Count])
                                    {
                                        if ((templateUsed.ContainsKey(current9) && !templateUsed[current9]) || !templateUsed.ContainsKey(current9))
                                        {
                                            templateUsed[current9] = true;
                                            pairedTemplates.Add(selectedShape, current9);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (ShapeAligner.ShapeInfo current10 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current10) && !templateUsed[current10]) || !templateUsed.ContainsKey(current10))
                                        {
                                            templateUsed[current10] = true;
                                            pairedTemplates.Add(selectedShape, current10);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                bool isTable = false;
                                try
                                {
                                    if (selectedShape.Type == MsoShapeType.msoTable || (selectedShape.Type == MsoShapeType.msoPlaceholder && selectedShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                                    {
                                        isTable = true;
                                    }
                                    else if (selectedShape.Type == MsoShapeType.msoPlaceholder)
                                    {
                                        if ((selectedShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || selectedShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && selectedShape.Table != null && selectedShape.Table.Rows.Count > 0)
                                        {
                                            isTable = true;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                if (isTable)
                                {
                                    // A table prefers templates with the same cell count. A
                                    // template table stores one child per cell, so its child count
                                    // equals rows times columns.
                                    int cellCount = selectedShape.Table.Rows.Count * selectedShape.Table.Columns.Count;
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> templatesByCellCount = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo current11 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current11) && !templateUsed[current11]) || !templateUsed.ContainsKey(current11))
                                        {
                                            if (!templatesByCellCount.ContainsKey(current11.Children2.Count))
                                            {
                                                templatesByCellCount.Add(current11.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                            }
                                            templatesByCellCount[current11.Children2.Count].Add(current11);
                                        }
                                    }
                                    if (templatesByCellCount.ContainsKey(cellCount))
                                    {
                                        List<ShapeAligner.ShapeInfo> sameCellCountTemplates = templatesByCellCount[cellCount];
                                        // A single candidate was already filtered to unused ones,
                                        // so it is taken directly.
                                        if (sameCellCountTemplates.Count == 1)
                                        {
                                            if (!templateUsed[sameCellCountTemplates[0]])
                                            {
                                                templateUsed[sameCellCountTemplates[0]] = true;
                                                pairedTemplates.Add(selectedShape, sameCellCountTemplates[0]);
                                            }
                                        }
                                        else
                                        {
                                            // Several candidates are scored by how many cells have
                                            // equal text or contain each other's text. Each
                                            // template cell counts at most once. Ties keep the
                                            // earlier template. A score of 0 pairs nothing, so the
                                            // table is left to the fallback passes.
                                            int bestMatchCount = 0;
                                            ShapeAligner.ShapeInfo bestMatch = null;
                                            foreach (ShapeAligner.ShapeInfo current12 in sameCellCountTemplates)
                                            {
                                                if ((templateUsed.ContainsKey(current12) && !templateUsed[current12]) || !templateUsed.ContainsKey(current12))
                                                {
                                                    if (current12.Children2.Count > 0)
                                                    {
                                                        Dictionary<ShapeAligner.ShapeInfo, bool> matchedChildren = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                        int matchCount = 0;
                                                        for (int i = 1; i <= selectedShape.Table.Rows.Count; i++)
                                                        {
                                                            for (int j = 1; j <= selectedShape.Table.Columns.Count; j++)
                                                            {
                                                                Shape cellShape = selectedShape.Table.Cell(i, j).Shape;
                                                                string cellText = cellShape.TextFrame2.TextRange.Text;
                                                                foreach (ShapeAligner.ShapeInfo current13 in current12.Children2)
                                                                {
                                                                    string templateText = current13.Text;
                                                                    if (!matchedChildren.ContainsKey(current13) && (cellText == templateText || cellText.Contains(templateText) || templateText.Contains(cellText)))
                                                                    {
                                                                        matchCount++;
                                                                        matchedChildren.Add(current13, true);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if (matchCount > bestMatchCount)
                                                        {
                                                            bestMatchCount = matchCount;
                                                            bestMatch = current12;
                                                        }
                                                    }
                                                }
                                            }
                                            if (bestMatch != null)
                                            {
                                                templateUsed[bestMatch] = true;
                                                pairedTemplates.Add(selectedShape, bestMatch);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no equal cell count, every unused table template of
                                        // the type is scored by cell text the same way.
                                        int bestTableCount = 0;
                                        ShapeAligner.ShapeInfo bestTable = null;
                                        foreach (ShapeAligner.ShapeInfo current14 in typeTemplates)
                                        {
                                            if ((templateUsed.ContainsKey(current14) && !templateUsed[current14]) || !templateUsed.ContainsKey(current14))
                                            {
                                                if (current14.Children2.Count > 0)
                                                {
                                                    Dictionary<ShapeAligner.ShapeInfo, bool> tableMatchedChildren = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                    int tableMatchCount = 0;
                                                    for (int k = 1; k <= selectedShape.Table.Rows.Count; k++)
                                                    {
                                                        for (int l = 1; l <= selectedShape.Table.Columns.Count; l++)
                                                        {
                                                            Shape cellShape = selectedShape.Table.Cell(k, l).Shape;
                                                            string cellText = cellShape.TextFrame2.TextRange.Text;
                                                            foreach (ShapeAligner.ShapeInfo current15 in current14.Children2)
                                                            {
                                                                string templateText2 = current15.Text;
                                                                if (!tableMatchedChildren.ContainsKey(current15) && (templateText2 == cellText || cellText.Contains(templateText2) || templateText2.Contains(cellText)))
                                                                {
                                                                    tableMatchCount++;
                                                                    tableMatchedChildren.Add(current15, true);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (tableMatchCount > bestTableCount)
                                                    {
                                                        bestTableCount = tableMatchCount;
                                                        bestTable = current14;
                                                    }
                                                }
                                            }
                                        }
                                        if (bestTable != null)
                                        {
                                            templateUsed[bestTable] = true;
                                            pairedTemplates.Add(selectedShape, bestTable);
                                        }
                                    }
                                }
                                else if (selectedShape.HasTextFrame == MsoTriState.msoTrue && selectedShape.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    // Text is compared lower-cased. Empty text on either side
                                    // never lands in a bucket.
                                    string shapeText = selectedShape.TextFrame2.TextRange.Text.ToLower();
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> textMatchBuckets = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo current16 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current16) && !templateUsed[current16]) || !templateUsed.ContainsKey(current16))
                                        {
                                            string candidateText = current16.Text.ToLower();
                                            if (!string.IsNullOrEmpty(candidateText) && !string.IsNullOrEmpty(shapeText))
                                            {
                                                if (candidateText == shapeText)
                                                {
                                                    if (!textMatchBuckets.ContainsKey(1))
                                                    {
                                                        textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    textMatchBuckets[1].Add(current16);
                                                }
                                                else if (shapeText.Contains(candidateText) || candidateText.Contains(shapeText))
                                                {
                                                    if (!textMatchBuckets.ContainsKey(2))
                                                    {
                                                        textMatchBuckets.Add(2, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    textMatchBuckets[2].Add(current16);
                                                }
                                                else
                                                {
                                                    double similarity = this.CosineSimilarity(candidateText, shapeText);
                                                    // Both the above-0.95 and above-0.5 results go into
                                                    // bucket 1, the same bucket as an exact text match.
                                                    // Bucket 2 only ever holds substring matches.
                                                    if (similarity > 0.95)
                                                    {
                                                        if (!textMatchBuckets.ContainsKey(1))
                                                        {
                                                            textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        textMatchBuckets[1].Add(current16);
                                                    }
                                                    else if (similarity > 0.5)
                                                    {
                                                        if (!textMatchBuckets.ContainsKey(1))
                                                        {
                                                            textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        textMatchBuckets[1].Add(current16);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (textMatchBuckets.Count <= 0)
                                    {
                                        ShapeAligner.ShapeInfo nearest = null;
                                        // The nearest-geometry search only runs when more than one
                                        // template of this type exists. With exactly one, nothing
                                        // is paired here and the shape is left for the fallback
                                        // passes below.
                                        if (typeTemplates.Count > 1)
                                        {
                                            float bestDistance = 9999999f;
                                            foreach (ShapeAligner.ShapeInfo current17 in typeTemplates)
                                            {
                                                if ((templateUsed.ContainsKey(current17) && !templateUsed[current17]) || !templateUsed.ContainsKey(current17))
                                                {
                                                    // Distance is the sum of absolute differences of
                                                    // left, top, height and width. Example: template
                                                    // (10, 10, 100, 50) against shape (20, 10, 100, 40)
                                                    // gives 10 + 0 + 0 + 10 = 20.
                                                    float distance = Math.Abs(current17.Left - (float)selectedShape.Left) + Math.Abs(current17.Top - (float)selectedShape.Top) + Math.Abs(current17.Height - (float)selectedShape.Height) + Math.Abs(current17.Width - (float)selectedShape.Width);
                                                    if (distance < bestDistance)
                                                    {
                                                        bestDistance = distance;
                                                        nearest = current17;
                                                    }
                                                }
                                            }
                                        }
                                        if (nearest != null)
                                        {
                                            templateUsed[nearest] = true;
                                            pairedTemplates.Add(selectedShape, nearest);
                                        }
                                    }
                                    else
                                    {
                                        // Bucket 1 is taken when it exists. Otherwise the only
                                        // bucket present, 2, is used. Within the chosen bucket the
                                        // geometrically nearest template wins.
                                        KeyValuePair<int, List<ShapeAligner.ShapeInfo>> keyValuePair = textMatchBuckets.ElementAt(0);
                                        List<ShapeAligner.ShapeInfo> bucketTemplates = keyValuePair.Value;
                                        if (textMatchBuckets.ContainsKey(1))
                                        {
                                            bucketTemplates = textMatchBuckets[1];
                                        }
                                        ShapeAligner.ShapeInfo nearestMatch = null;
                                        if (bucketTemplates.Count > 0)
                                        {
                                            float bestDistance = 9999999f;
                                            foreach (ShapeAligner.ShapeInfo current18 in bucketTemplates)
                                            {
                                                float distance = Math.Abs(current18.Left - (float)selectedShape.Left) + Math.Abs(current18.Top - (float)selectedShape.Top) + Math.Abs(current18.Height - (float)selectedShape.Height) + Math.Abs(current18.Width - (float)selectedShape.Width);
                                                if (distance < bestDistance)
                                                {
                                                    bestDistance = distance;
                                                    nearestMatch = current18;
                                                }
                                            }
                                        }
                                        if (nearestMatch != null)
                                        {
                                            templateUsed[nearestMatch] = true;
                                            pairedTemplates.Add(selectedShape, nearestMatch);
                                        }
                                    }
                                }
                            }
                        }
                        // Second pass for this type: any shape still unpaired takes an unused
                        // template with the same auto-shape or placeholder subtype. Failing that,
                        // it takes the first unused template of the type.
                        foreach (Shape shape3 in current6.Value)
                        {
                            if (!pairedTemplates.ContainsKey(shape3))
                            {
                                bool subtypeMatched = false;
                                foreach (ShapeAligner.ShapeInfo current19 in typeTemplates)
                                {
                                    if ((templateUsed.ContainsKey(current19) && !templateUsed[current19]) || !templateUsed.ContainsKey(current19))
                                    {
                                        if (shape3.Type == MsoShapeType.msoAutoShape && current19.ShapeType == "msoAutoShape" && shape3.AutoShapeType.ToString() == current19.SubType)
                                        {
                                            templateUsed[current19] = true;
                                            pairedTemplates.Add(shape3, current19);
                                            subtypeMatched = true;
                                            break;
                                        }
                                        if (shape3.Type == MsoShapeType.msoPlaceholder && current19.ShapeType == "msoPlaceholder" && shape3.PlaceholderFormat.Type.ToString() == current19.SubType)
                                        {
                                            templateUsed[current19] = true;
                                            pairedTemplates.Add(shape3, current19);
                                            subtypeMatched = true;
                                            break;
                                        }
                                    }
                                }
                                if (!subtypeMatched)
                                {
                                    foreach (ShapeAligner.ShapeInfo current20 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current20) && !templateUsed[current20]) || !templateUsed.ContainsKey(current20))
                                        {
                                            templateUsed[current20] = true;
                                            pairedTemplates.Add(shape3, current20);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    // No template shares this type, so each shape takes the nearest unused
                    // template of any type, by the same distance sum.
                    foreach (Shape shape4 in current6.Value)
                    {
                        ShapeAligner.ShapeInfo closest = null;
                        if (this.templates.Count > 0)
                        {
                            float bestDistance = 9999999f;
                            foreach (ShapeAligner.ShapeInfo current21 in this.templates)
                            {
                                if ((templateUsed.ContainsKey(current21) && !templateUsed[current21]) || !templateUsed.ContainsKey(current21))
                                {
                                    float distance = Math.Abs(current21.Left - (float)shape4.Left) + Math.Abs(current21.Top - (float)shape4.Top) + Math.Abs(current21.Height - (float)shape4.Height) + Math.Abs(current21.Width - (float)shape4.Width);
                                    if (distance < bestDistance)
                                    {
                                        bestDistance = distance;
                                        closest = current21;
                                    }
                                }
                            }
                        }
                        if (closest != null)
                        {
                            templateUsed[closest] = true;
                            pairedTemplates.Add(shape4, closest);
                        }
                    }
                }
                // Last pass over the whole selection, so a shape is left unpaired only when every
                // template is already used.
                foreach (Shape current22 in shapes)
                {
                    if (!pairedTemplates.ContainsKey(current22))
                    {
                        bool subtypeFound = false;
                        foreach (ShapeAligner.ShapeInfo current23 in this.templates)
                        {
                            if ((templateUsed.ContainsKey(current23) && !templateUsed[current23]) || !templateUsed.ContainsKey(current23))
                            {
                                if ((current22.Type == MsoShapeType.msoAutoShape && current23.ShapeType == "msoAutoShape") || (current22.Type == MsoShapeType.msoPlaceholder && current23.ShapeType == "msoPlaceholder"))
                                {
                                    if (current23.SubType == current22.AutoShapeType.ToString())
                                    {
                                        templateUsed[current23] = true;
                                        pairedTemplates.Add(current22, current23);
                                        subtypeFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!subtypeFound)
                        {
                            foreach (ShapeAligner.ShapeInfo current24 in this.templates)
                            {
                                if ((templateUsed.ContainsKey(current24) && !templateUsed[current24]) || !templateUsed.ContainsKey(current24))
                                {
                                    templateUsed[current24] = true;
                                    pairedTemplates.Add(current22, current24);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Backgrounds are copied only when requested, when content is applied, and when
                // the first pair's template was collected with PreserveText. Both shapes must also
                // still be reachable. Only the first pair decides which slides are involved. The
                // outer catch keeps a background failure from stopping the shape changes below.
                try
                {
                    if (syncBackground && pairedTemplates.Count > 0 && this.ApplyContent)
                    {
                        KeyValuePair<Shape, ShapeAligner.ShapeInfo> keyValuePair2 = pairedTemplates.ElementAt(0);
                        if (keyValuePair2.Value.PreserveText)
                        {
                            keyValuePair2 = pairedTemplates.ElementAt(0);
                            if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(keyValuePair2.Key))
                            {
                                keyValuePair2 = pairedTemplates.ElementAt(0);
                                if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(keyValuePair2.Value.Source))
                                {
                                    keyValuePair2 = pairedTemplates.ElementAt(0);
                                    Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(keyValuePair2.Key);
                                    keyValuePair2 = pairedTemplates.ElementAt(0);
                                    Slide slide2 = PowerPointTools2.PowerPointHelpers.GetOwningSlide(keyValuePair2.Value.Source);
                                    if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
                                    {
                                        // FollowMasterBackground is turned off first; while it is
                                        // on, the slide shows the master's background and its own
                                        // fill is not used.
                                        slide.FollowMasterBackground = MsoTriState.msoFalse;
                                        slide.Background.Fill.Solid();
                                        slide.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.ForeColor);
                                    }
                                    else if (slide2.Background.Fill.Type == MsoFillType.msoFillPatterned)
                                    {
                                        slide.FollowMasterBackground = MsoTriState.msoFalse;
                                        slide.Background.Fill.Patterned(slide2.Background.Fill.Pattern);
                                        slide.Background.Fill.BackColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.BackColor);
                                        slide.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.ForeColor);
                                    }
                                    try
                                    {
                                        if (slide != null)
                                        {
                                            if (slide2.Master.Background.Fill.Type == MsoFillType.msoFillSolid)
                                            {
                                                slide.Master.Background.Fill.Solid();
                                                slide.Master.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.ForeColor);
                                            }
                                            else if (slide2.Background.Fill.Type == MsoFillType.msoFillPatterned)
                                            {
                                                slide.Master.Background.Fill.Patterned(slide2.Background.Fill.Pattern);
                                                slide.Master.Background.Fill.BackColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.BackColor);
                                                slide.Master.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(slide2.Background.Fill.ForeColor);
                                            }
                                            // Master shapes are paired by index, up to the shorter
                                            // of the two collections. Only font names and a solid
                                            // font colour are copied.
                                            for (int m = 1; m <= slide.Master.Shapes.Count && m <= slide2.Master.Shapes.Count; m++)
                                            {
                                                Shape shape5 = slide2.Master.Shapes[m];
                                                Shape shape6 = slide.Master.Shapes[m];
                                                if (shape5.HasTextFrame == MsoTriState.msoTrue && shape6.HasTextFrame == MsoTriState.msoTrue)
                                                {
                                                    shape6.TextFrame2.TextRange.Font.Name = shape5.TextFrame2.TextRange.Font.Name;
                                                    shape6.TextFrame2.TextRange.Font.NameAscii = shape5.TextFrame2.TextRange.Font.NameAscii;
                                                    shape6.TextFrame2.TextRange.Font.NameFarEast = shape5.TextFrame2.TextRange.Font.NameFarEast;
                                                    shape6.TextFrame2.TextRange.Font.NameComplexScript = shape5.TextFrame2.TextRange.Font.NameComplexScript;
                                                    if (shape5.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                                    {
                                                        shape6.TextFrame2.TextRange.Font.Fill.Solid();
                                                        shape6.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = shape5.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                                    }
                                                }
                                            }
                                            // Layout shapes are paired by index in the same way as
                                            // master shapes.
                                            for (int n = 1; n <= slide.CustomLayout.Shapes.Count && n <= slide2.CustomLayout.Shapes.Count; n++)
                                            {
                                                Shape shape7 = slide2.CustomLayout.Shapes[n];
                                                Shape shape8 = slide.CustomLayout.Shapes[n];
                                                if (shape7.HasTextFrame == MsoTriState.msoTrue && shape8.HasTextFrame == MsoTriState.msoTrue)
                                                {
                                                    shape8.TextFrame2.TextRange.Font.Name = shape7.TextFrame2.TextRange.Font.Name;
                                                    shape8.TextFrame2.TextRange.Font.NameAscii = shape7.TextFrame2.TextRange.Font.NameAscii;
                                                    shape8.TextFrame2.TextRange.Font.NameFarEast = shape7.TextFrame2.TextRange.Font.NameFarEast;
                                                    shape8.TextFrame2.TextRange.Font.NameComplexScript = shape7.TextFrame2.TextRange.Font.NameComplexScript;
                                                    if (shape7.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                                    {
                                                        shape8.TextFrame2.TextRange.Font.Fill.Solid();
                                                        shape8.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = shape7.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                // The type-based pairs are moved into the common map that the application loop
                // below reads.
                foreach (KeyValuePair<Shape, ShapeAligner.ShapeInfo> current25 in pairedTemplates)
                {
                    shapeTemplates.Add(current25.Key, current25.Value);
                }
            }
            if (shapeTemplates.Count > 0)
            {
                foreach (KeyValuePair<Shape, ShapeAligner.ShapeInfo> pair in shapeTemplates)
                {
                    ShapeAligner.ShapeInfo template = pair.Value;
                    Shape targetShape = pair.Key;
                    // This marks a table, or a table, object or vertical-object placeholder that
                    // holds a table. Only these shapes get the column, row, banding and cell
                    // formatting.
                    bool isTable = false;
                    try
                    {
                        if (targetShape.Type == MsoShapeType.msoTable || (targetShape.Type == MsoShapeType.msoPlaceholder && targetShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                        {
                            isTable = true;
                        }
                        else if (targetShape.Type == MsoShapeType.msoPlaceholder)
                        {
                            if ((targetShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || targetShape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && targetShape.Table != null && targetShape.Table.Rows.Count > 0)
                            {
                                isTable = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Each group of properties runs in its own try block, so a failure such as
                    // rotating a table does not stop size, position or content from being applied.
                    try
                    {
                        if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Rotation) != 0)
                        {
                            targetShape.Rotation = template.Rotation;
                            if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                            {
                                // Group children are paired by index. GroupItems is 1-based and
                                // Children2 is 0-based, and the loop stops at the shorter
                                // collection.
                                for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                {
                                    targetShape.GroupItems[itemIndex].Rotation = template.Children2[itemIndex - 1].Rotation;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Size) != 0)
                        {
                            // Aspect locking is cleared so that setting Width does not also
                            // rescale Height. The saved state is put back once sizing is done.
                            MsoTriState lockAspectRatio = targetShape.LockAspectRatio;
                            targetShape.LockAspectRatio = MsoTriState.msoFalse;
                            if ((this.SizeOption & ShapeAligner.SizeMode2.Size_Scale) != 0)
                            {
                                // The aspect ratio is taken before either dimension changes, so
                                // the side that is not copied can be rebuilt from it. Example: a
                                // 200 x 100 shape has ratio 2; width is not smaller than height,
                                // so with a template width of 300 the height becomes 150.
                                double aspectRatio = (double)targetShape.Width / (double)targetShape.Height;
                                if (targetShape.Height > targetShape.Width)
                                {
                                    targetShape.Height = template.Height;
                                    targetShape.Width = (float)((double)targetShape.Height * aspectRatio);
                                }
                                else
                                {
                                    targetShape.Width = template.Width;
                                    targetShape.Height = (float)((double)targetShape.Width / aspectRatio);
                                }
                            }
                            else
                            {
                                if ((this.SizeOption & ShapeAligner.SizeMode2.Size_FixedWidth) != 0)
                                {
                                    targetShape.Width = template.Width;
                                    if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                    {
                                        for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                        {
                                            targetShape.GroupItems[itemIndex].Width = template.Children2[itemIndex - 1].Width;
                                        }
                                    }
                                    if (!ignoreChildren)
                                    {
                                        if (isTable && template.Children2.Count > 0)
                                        {
                                            // Column widths come from the template cells. Every
                                            // cell in a column carries that column's width, so the
                                            // last one seen wins without changing the value.
                                            // Columns beyond the template's count keep their
                                            // width.
                                            Dictionary<int, float> columnWidths = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo current27 in template.Children2)
                                            {
                                                if (columnWidths.ContainsKey(current27.Column))
                                                {
                                                    columnWidths[current27.Column] = current27.Width;
                                                }
                                                else
                                                {
                                                    columnWidths.Add(current27.Column, current27.Width);
                                                }
                                            }
                                            for (int columnIndex = 1; columnIndex <= targetShape.Table.Columns.Count; columnIndex++)
                                            {
                                                if (columnWidths.ContainsKey(columnIndex))
                                                {
                                                    targetShape.Table.Columns[columnIndex].Width = columnWidths[columnIndex];
                                                }
                                            }
                                        }
                                    }
                                }
                                if ((this.SizeOption & ShapeAligner.SizeMode2.Size_FixedHight) != 0)
                                {
                                    targetShape.Height = template.Height;
                                    if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                    {
                                        for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                        {
                                            targetShape.GroupItems[itemIndex].Height = template.Children2[itemIndex - 1].Height;
                                        }
                                    }
                                    if (!ignoreChildren)
                                    {
                                        if (isTable && template.Children2.Count > 0)
                                        {
                                            // Row heights are rebuilt per row from the template
                                            // cells, in the same way as column widths.
                                            Dictionary<int, float> rowHeights = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo current28 in template.Children2)
                                            {
                                                if (rowHeights.ContainsKey(current28.Row))
                                                {
                                                    rowHeights[current28.Row] = current28.Height;
                                                }
                                                else
                                                {
                                                    rowHeights.Add(current28.Row, current28.Height);
                                                }
                                            }
                                            for (int rowIndex = 1; rowIndex <= targetShape.Table.Rows.Count; rowIndex++)
                                            {
                                                if (rowHeights.ContainsKey(rowIndex))
                                                {
                                                    targetShape.Table.Rows[rowIndex].Height = rowHeights[rowIndex];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            targetShape.LockAspectRatio = lockAspectRatio;
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // When either centre flag is set, the top-left flags are not looked at.
                        // The two modes never mix, even if both kinds of bit are stored.
                        if ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0 || (this.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0)
                        {
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0)
                            {
                                // This uses the shape's width after the size step above, so size
                                // must be applied before position. Example: template left 100 and
                                // width 200 give a centre of 200; a shape 50 wide then gets left
                                // 175.
                                targetShape.Left = (float)((double)template.Left + (double)template.Width / 2.0 - (double)targetShape.Width / 2.0);
                                if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                    {
                                        targetShape.GroupItems[itemIndex].Left = (float)((double)template.Children2[itemIndex - 1].Left + (double)template.Children2[itemIndex - 1].Width / 2.0 - (double)targetShape.GroupItems[itemIndex].Width / 2.0);
                                    }
                                }
                            }
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0)
                            {
                                targetShape.Top = (float)((double)template.Top + (double)template.Height / 2.0 - (double)targetShape.Height / 2.0);
                                if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                    {
                                        targetShape.GroupItems[itemIndex].Top = (float)((double)template.Children2[itemIndex - 1].Top + (double)template.Children2[itemIndex - 1].Height / 2.0 - (double)targetShape.GroupItems[itemIndex].Height / 2.0);
                                    }
                                }
                            }
                        }
                        else if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0 || (this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0)
                        {
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0)
                            {
                                targetShape.Left = template.Left;
                                if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                    {
                                        targetShape.GroupItems[itemIndex].Left = template.Children2[itemIndex - 1].Left;
                                    }
                                }
                            }
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0)
                            {
                                targetShape.Top = template.Top;
                                if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                    {
                                        targetShape.GroupItems[itemIndex].Top = template.Children2[itemIndex - 1].Top;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (this.ApplyContent)
                        {
                            targetShape.Name = template.ShapeName;
                            if (targetShape.HasTextFrame == MsoTriState.msoTrue && targetShape.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                if (!string.IsNullOrEmpty(template.FontNameAscii))
                                {
                                    targetShape.TextFrame2.TextRange.Font.NameAscii = template.FontNameAscii;
                                }
                                if (!string.IsNullOrEmpty(template.FontNameFarEast))
                                {
                                    // Font.Name is also set to the far-east name, so that it does
                                    // not override NameFarEast.
                                    targetShape.TextFrame2.TextRange.Font.Name = template.FontNameFarEast;
                                    targetShape.TextFrame2.TextRange.Font.NameFarEast = template.FontNameFarEast;
                                }
                                // -1 means no solid colour was recorded, so the shape's colour is
                                // left as it is.
                                if (template.FontColor != -1)
                                {
                                    targetShape.TextFrame2.TextRange.Font.Fill.Solid();
                                    targetShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = template.FontColor;
                                }
                                // Source is the live template shape, so the check guards against
                                // it having been deleted since it was collected.
                                if (template.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(template.Source) && template.Source.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    targetShape.TextFrame2.TextRange.Font.Size = template.Source.TextFrame2.TextRange.Font.Size;
                                    targetShape.TextFrame2.TextRange.ParagraphFormat.Alignment = template.Source.TextFrame2.TextRange.ParagraphFormat.Alignment;
                                    targetShape.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment = template.Source.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment;
                                    targetShape.TextFrame2.VerticalAnchor = template.Source.TextFrame2.VerticalAnchor;
                                    targetShape.TextFrame2.TextRange.ParagraphFormat.WordWrap = template.Source.TextFrame2.TextRange.ParagraphFormat.WordWrap;
                                    targetShape.TextFrame2.AutoSize = template.Source.TextFrame2.AutoSize;
                                    targetShape.TextFrame2.MarginLeft = template.Source.TextFrame2.MarginLeft;
                                    targetShape.TextFrame2.MarginTop = template.Source.TextFrame2.MarginTop;
                                    targetShape.TextFrame2.MarginRight = template.Source.TextFrame2.MarginRight;
                                    targetShape.TextFrame2.MarginBottom = template.Source.TextFrame2.MarginBottom;
                                    targetShape.TextFrame2.TextRange.ParagraphFormat.Bullet.Type = template.Source.TextFrame2.TextRange.ParagraphFormat.Bullet.Type;
                                }
                            }
                            // Fill is copied only to a shape that already shows a fill, or whose
                            // text equals the template's text. Tables are excluded here because
                            // their background is set below.
                            if (targetShape.Type != MsoShapeType.msoGroup && template.FillColor != -1 && !isTable && ((targetShape.HasTextFrame == MsoTriState.msoTrue && targetShape.TextFrame2.HasText == MsoTriState.msoTrue && targetShape.TextFrame2.TextRange.Text == template.Text) || targetShape.Fill.Visible == MsoTriState.msoTrue))
                            {
                                targetShape.Fill.Solid();
                                targetShape.Fill.Visible = MsoTriState.msoTrue;
                                targetShape.Fill.ForeColor.RGB = template.FillColor;
                            }
                            if (isTable && template.FillColor != -1)
                            {
                                targetShape.Table.Background.Fill.Solid();
                                targetShape.Table.Background.Fill.ForeColor.RGB = template.FillColor;
                            }
                            if (targetShape.Type != MsoShapeType.msoGroup && template.LineColor != -1 && targetShape.Line.Visible == MsoTriState.msoTrue)
                            {
                                targetShape.Line.ForeColor.RGB = template.LineColor;
                            }
                            if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                            {
                                for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                {
                                    Shape shape9 = targetShape.GroupItems[itemIndex];
                                    shape9.Name = template.Children2[itemIndex - 1].ShapeName;
                                    if (shape9.HasTextFrame == MsoTriState.msoTrue && shape9.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        if (!string.IsNullOrEmpty(template.FontNameAscii))
                                        {
                                            shape9.TextFrame2.TextRange.Font.NameAscii = template.FontNameAscii;
                                        }
                                        if (!string.IsNullOrEmpty(template.FontNameFarEast))
                                        {
                                            shape9.TextFrame2.TextRange.Font.Name = template.FontNameFarEast;
                                            shape9.TextFrame2.TextRange.Font.NameFarEast = template.FontNameFarEast;
                                        }
                                        if (template.FontColor != -1)
                                        {
                                            shape9.TextFrame2.TextRange.Font.Fill.Solid();
                                            shape9.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = template.FontColor;
                                        }
                                    }
                                    // The visibility checks read the group's own fill and line,
                                    // not each child's.
                                    if (template.FillColor != -1 && targetShape.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        shape9.Fill.Solid();
                                        shape9.Fill.ForeColor.RGB = template.FillColor;
                                    }
                                    if (template.LineColor != -1 && targetShape.Line.Visible == MsoTriState.msoTrue)
                                    {
                                        shape9.Line.ForeColor.RGB = template.LineColor;
                                    }
                                }
                            }
                            if (!ignoreChildren)
                            {
                                if (isTable && template.Children2.Count > 0)
                                {
                                    if (template.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(template.Source))
                                    {
                                        targetShape.Table.FirstCol = template.Source.Table.FirstCol;
                                        targetShape.Table.FirstRow = template.Source.Table.FirstRow;
                                        targetShape.Table.LastCol = template.Source.Table.LastCol;
                                        targetShape.Table.LastRow = template.Source.Table.LastRow;
                                        targetShape.Table.HorizBanding = template.Source.Table.HorizBanding;
                                        targetShape.Table.VertBanding = template.Source.Table.VertBanding;
                                    }
                                    // The cursor objects carry the current row and column into the
                                    // FindIndex predicates, which match template cells by their
                                    // 1-based Row and Column.
                                    ShapeAligner.RowCursor rowCursor = new ShapeAligner.RowCursor();
                                    rowCursor.Index = 1;
                                    while (rowCursor.Index <= targetShape.Table.Rows.Count)
                                    {
                                        ShapeAligner.CellCursor cellCursor = new ShapeAligner.CellCursor();
                                        cellCursor.Row = rowCursor;
                                        cellCursor.Column = 1;
                                        while (cellCursor.Column <= targetShape.Table.Columns.Count)
                                        {
                                            Shape shape10 = targetShape.Table.Cell(rowCursor.Index, cellCursor.Column).Shape;
                                            if (template.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCell)) != -1)
                                            {
                                                ShapeAligner.ShapeInfo cellInfo = template.Children2[template.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCellAlt))];
                                                if (shape10.HasTextFrame == MsoTriState.msoTrue && shape10.TextFrame2.HasText == MsoTriState.msoTrue)
                                                {
                                                    if (!string.IsNullOrEmpty(cellInfo.FontNameFarEast))
                                                    {
                                                        shape10.TextFrame2.TextRange.Font.Name = cellInfo.FontNameFarEast;
                                                        shape10.TextFrame2.TextRange.Font.NameFarEast = cellInfo.FontNameFarEast;
                                                    }
                                                    if (!string.IsNullOrEmpty(cellInfo.FontNameAscii))
                                                    {
                                                        shape10.TextFrame2.TextRange.Font.NameAscii = cellInfo.FontNameAscii;
                                                    }
                                                    if (cellInfo.FontColor != -1)
                                                    {
                                                        shape10.TextFrame2.TextRange.Font.Fill.Solid();
                                                        shape10.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = cellInfo.FontColor;
                                                    }
                                                    // Cell Source is a live cell shape of the template
                                                    // table and is read directly here.
                                                    if (cellInfo.Source != null && cellInfo.Source.HasTextFrame == MsoTriState.msoTrue)
                                                    {
                                                        shape10.TextFrame2.TextRange.Font.Size = cellInfo.Source.TextFrame2.TextRange.Font.Size;
                                                        shape10.TextFrame2.TextRange.ParagraphFormat.Alignment = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.Alignment;
                                                        shape10.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment;
                                                        shape10.TextFrame.VerticalAnchor = cellInfo.Source.TextFrame2.VerticalAnchor;
                                                        shape10.TextFrame2.TextRange.ParagraphFormat.WordWrap = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.WordWrap;
                                                        shape10.TextFrame2.MarginLeft = cellInfo.Source.TextFrame2.MarginLeft;
                                                        shape10.TextFrame2.MarginTop = cellInfo.Source.TextFrame2.MarginTop;
                                                        shape10.TextFrame2.MarginRight = cellInfo.Source.TextFrame2.MarginRight;
                                                        shape10.TextFrame2.MarginBottom = cellInfo.Source.TextFrame2.MarginBottom;
                                                    }
                                                }
                                                if (cellInfo.FillColor != -1 && shape10.Fill.Visible == MsoTriState.msoTrue)
                                                {
                                                    shape10.Fill.Solid();
                                                    shape10.Fill.ForeColor.RGB = cellInfo.FillColor;
                                                }
                                            }
                                            cellCursor.Column++;
                                        }
                                        rowCursor.Index++;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // True is returned even when nothing could be paired. False only reports an empty
            // template set or an empty selection.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShapeAligner()
        {
            ShapeAligner.instance = new ShapeAligner();
        }

        /// <summary>
        /// Snapshot of one template shape, group child or table cell. Colours use -1 for not set,
        /// and Row and Column use -1 outside tables.
        /// </summary>
        internal class ShapeInfo
        {
            public float Left;

            public float Top;

            public float Width;

            public float Height;

            public float Rotation;

            public int FillColor;

            public int LineColor;

            public int FontColor;

            public string ShapeName;

            public string ShapeType;

            public string SubType;

            public string Text;

            public int Row;

            public int Column;

            public string FontNameAscii;

            public string FontNameFarEast;

            public Shape Source;

            public bool PreserveText;

            public List<ShapeAligner.ShapeInfo> Children2;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeInfo()
            {
                this.FillColor = -1;
                this.LineColor = -1;
                this.FontColor = -1;
                this.ShapeName = "";
                this.ShapeType = "";
                this.SubType = "";
                this.Text = "";
                this.Row = -1;
                this.Column = -1;
                this.FontNameAscii = "";
                this.FontNameFarEast = "";
                this.Children2 = new List<ShapeAligner.ShapeInfo>();
            }
        }

        /// <summary>
        /// Holds the word being counted, so Where can compare each list item against it.
        /// </summary>
        private sealed class TargetMatcher
        {
            public string str;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool EqualsTarget(string x)
            {
                return x == this.str;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool EqualsTargetAlt(string x)
            {
                return x == this.str;
            }
        }

        /// <summary>
        /// Bit values. Ruler_All is 7, which is 1 | 2 | 4.
        /// </summary>
        public enum RulerTarget
        {
            Ruler_Size = 1,
            Ruler_Postion = 2,
            Ruler_Rotation = 4,
            Ruler_All = 7
        }

        public enum SizeMode2
        {
            Size_Scale = 1,
            Size_FixedWidth = 2,
            Size_FixedHight = 4
        }

        /// <summary>
        /// Bit values. Centre bits 1 and 2 take precedence over top-left bits 4 and 8 when applied.
        /// </summary>
        public enum PositionMode
        {
            Position_CenterX = 1,
            Position_CenterY = 2,
            Position_TopLeftX = 4,
            Position_TopLeftY = 8
        }

        private sealed class RowCursor
        {
            public int Index;
        }

        private sealed class CellCursor
        {
            public ShapeAligner.RowCursor Row;

            public int Column;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesCell(ShapeAligner.ShapeInfo ss)
            {
                return ss.Row == this.Row.Index && ss.Column == this.Column;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesCellAlt(ShapeAligner.ShapeInfo ss)
            {
                return ss.Row == this.Row.Index && ss.Column == this.Column;
            }
        }
    }
}
