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
            foreach (Shape current in shapes)
            {
                ShapeAligner.ShapeInfo info = new ShapeAligner.ShapeInfo();
                info.Left = (float)current.Left;
                info.Top = (float)current.Top;
                info.Width = (float)current.Width;
                info.Height = (float)current.Height;
                info.Rotation = (float)current.Rotation;
                info.ShapeType = current.Type.ToString();
                info.ShapeName = ShapeNameTranslation.Translator.GetInstance().GetShapeText(current);
                info.Source = current;
                // Font names are read only from shapes that have text. Otherwise they stay empty,
                // and empty names are skipped when applying.
                info.FontNameAscii = ((current.HasTextFrame == MsoTriState.msoTrue && current.TextFrame2.HasText == MsoTriState.msoTrue) ? current.TextFrame2.TextRange.Font.NameAscii : "");
                info.FontNameFarEast = ((current.HasTextFrame == MsoTriState.msoTrue && current.TextFrame2.HasText == MsoTriState.msoTrue) ? current.TextFrame2.TextRange.Font.NameFarEast : "");
                info.PreserveText = preserveText;
                // A failure while reading colours leaves them at -1, meaning not set, and does not
                // stop collection.
                try
                {
                    if (current.Type != MsoShapeType.msoGroup)
                    {
                        if (current.Type != MsoShapeType.msoTable || current.Type != MsoShapeType.msoPlaceholder || (current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderObject && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderChart && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderBitmap && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderMediaClip && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderOrgChart && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderTable && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderVerticalObject && current.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderPicture))
                        {
                            info.FillColor = ((current.Fill.Visible == MsoTriState.msoTrue && current.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(current.Fill.ForeColor) : -1);
                            info.LineColor = ((current.Line.Visible == MsoTriState.msoTrue) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(current.Line.ForeColor) : -1);
                            if (current.HasTextFrame == MsoTriState.msoTrue && current.TextFrame2.HasText == MsoTriState.msoTrue && current.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                // When the text has mixed colours, the first run's colour is used.
                                if (current.TextFrame2.TextRange.Font.Fill.ForeColor.Type == MsoColorType.msoColorTypeMixed)
                                {
                                    info.FontColor = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(current.TextFrame2.TextRange.get_Runs(1, 1).Font.Fill.ForeColor);
                                }
                                else
                                {
                                    info.FontColor = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(current.TextFrame2.TextRange.Font.Fill.ForeColor);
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
                info.Text = ((current.HasTextFrame == MsoTriState.msoTrue && current.TextFrame2.HasText == MsoTriState.msoTrue) ? current.TextFrame2.TextRange.Text : "");
                if (current.Type == MsoShapeType.msoAutoShape)
                {
                    info.SubType = current.AutoShapeType.ToString();
                }
                else if (current.Type == MsoShapeType.msoPlaceholder)
                {
                    info.SubType = current.PlaceholderFormat.Type.ToString();
                }
                bool isTable = false;
                try
                {
                    if (current.Type == MsoShapeType.msoTable || (current.Type == MsoShapeType.msoPlaceholder && current.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                    {
                        isTable = true;
                    }
                    else if (current.Type == MsoShapeType.msoPlaceholder)
                    {
                        if ((current.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || current.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && current.Table != null && current.Table.Rows.Count > 0)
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
                if (current.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape shape2 in current.GroupItems)
                    {
                        List<ShapeAligner.ShapeInfo> children = info.Children2;
                        ShapeAligner.ShapeInfo childInfo = new ShapeAligner.ShapeInfo();
                        childInfo.Left = (float)shape2.Left;
                        childInfo.Top = (float)shape2.Top;
                        childInfo.Width = (float)shape2.Width;
                        childInfo.Height = (float)shape2.Height;
                        childInfo.Rotation = (float)shape2.Rotation;
                        childInfo.ShapeType = shape2.Type.ToString();
                        childInfo.ShapeName = shape2.Name;
                        childInfo.FillColor = ((shape2.Fill.Visible == MsoTriState.msoTrue && shape2.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape2.Fill.ForeColor) : -1);
                        childInfo.LineColor = ((shape2.Line.Visible == MsoTriState.msoTrue) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape2.Line.ForeColor) : -1);
                        childInfo.FontColor = ((shape2.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shape2.TextFrame2.TextRange.Font.Fill.ForeColor) : -1);
                        childInfo.FontNameAscii = ((shape2.HasTextFrame == MsoTriState.msoTrue && shape2.TextFrame2.HasText == MsoTriState.msoTrue) ? shape2.TextFrame2.TextRange.Font.NameAscii : "");
                        childInfo.FontNameFarEast = ((shape2.HasTextFrame == MsoTriState.msoTrue && shape2.TextFrame2.HasText == MsoTriState.msoTrue) ? shape2.TextFrame2.TextRange.Font.NameFarEast : "");
                        childInfo.Text = ((shape2.HasTextFrame == MsoTriState.msoTrue && shape2.TextFrame2.HasText == MsoTriState.msoTrue) ? shape2.TextFrame2.TextRange.Text : "");
                        childInfo.Source = shape2;
                        childInfo.PreserveText = preserveText;
                        childInfo.SubType = ((current.Type == MsoShapeType.msoAutoShape) ? current.AutoShapeType.ToString() : "");
                        children.Add(childInfo);
                    }
                }
                else if (isTable)
                {
                    // For tables, the fill recorded is the table background. It overwrites any
                    // shape fill read above.
                    info.FillColor = ((current.Table.Background.Fill.Visible == MsoTriState.msoTrue && current.Table.Background.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(current.Table.Background.Fill.ForeColor) : -1);
                    for (int i = 1; i <= current.Table.Rows.Count; i++)
                    {
                        for (int j = 1; j <= current.Table.Columns.Count; j++)
                        {
                            Shape shape3 = current.Table.Cell(i, j).Shape;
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
                            cellInfo.Width = (float)current.Table.Columns[j].Width;
                            cellInfo.Height = (float)current.Table.Rows[i].Height;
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
            Dictionary<Shape, ShapeAligner.ShapeInfo> dictionary = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
            // Templates are paired by comparing their stored name text with each shape's text.
            // Each template takes the first shape that matches.
            if (matchByName)
            {
                Dictionary<Shape, bool> dictionary2 = new Dictionary<Shape, bool>();
                foreach (Shape current in shapes)
                {
                    dictionary2.Add(current, false);
                }
                foreach (ShapeAligner.ShapeInfo current2 in this.templates)
                {
                    foreach (KeyValuePair<Shape, bool> current3 in dictionary2)
                    {
                        if (current2.ShapeName == ShapeNameTranslation.Translator.GetInstance().GetShapeText(current3.Key))
                        {
                            dictionary.Add(current3.Key, current2);
                            break;
                        }
                    }
                }
            }
            else if (shapes.Count == 1)
            {
                // With a single selected shape, the first template is used whatever its type.
                dictionary.Add(shapes[0], this.templates[0]);
            }
            else
            {
                // Shapes and templates are grouped by type so that pairing is tried within the
                // same type first. Template types are keyed by the string form of MsoShapeType,
                // which is why key.ToString() is used for lookups.
                Dictionary<MsoShapeType, List<Shape>> dictionary3 = new Dictionary<MsoShapeType, List<Shape>>();
                foreach (Shape current4 in shapes)
                {
                    if (!dictionary3.ContainsKey(current4.Type))
                    {
                        dictionary3.Add(current4.Type, new List<Shape>());
                    }
                    dictionary3[current4.Type].Add(current4);
                }
                Dictionary<string, List<ShapeAligner.ShapeInfo>> dictionary4 = new Dictionary<string, List<ShapeAligner.ShapeInfo>>();
                // Marks which templates are already paired. Every pass skips marked templates, so
                // each template is given to at most one shape.
                Dictionary<ShapeAligner.ShapeInfo, bool> templateUsed = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                foreach (ShapeAligner.ShapeInfo current5 in this.templates)
                {
                    if (!dictionary4.ContainsKey(current5.ShapeType))
                    {
                        dictionary4.Add(current5.ShapeType, new List<ShapeAligner.ShapeInfo>());
                    }
                    dictionary4[current5.ShapeType].Add(current5);
                    templateUsed.Add(current5, false);
                }
                Dictionary<Shape, ShapeAligner.ShapeInfo> pairedTemplates = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
                foreach (KeyValuePair<MsoShapeType, List<Shape>> current6 in dictionary3)
                {
                    MsoShapeType key = current6.Key;
                    if (dictionary4.ContainsKey(key.ToString()))
                    {
                        List<ShapeAligner.ShapeInfo> typeTemplates = dictionary4[key.ToString()];
                        foreach (Shape current7 in current6.Value)
                        {
                            // A group prefers an unused template with the same number of children.
                            // If there is none, it takes the first unused template of the group
                            // type.
                            if (current7.Type == MsoShapeType.msoGroup)
                            {
                                Dictionary<int, List<ShapeAligner.ShapeInfo>> dictionary7 = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                foreach (ShapeAligner.ShapeInfo current8 in typeTemplates)
                                {
                                    if (!templateUsed.ContainsKey(current8) || (templateUsed.ContainsKey(current8) && !templateUsed[current8]))
                                    {
                                        if (!dictionary7.ContainsKey(current8.Children2.Count))
                                        {
                                            dictionary7.Add(current8.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                        }
                                        dictionary7[current8.Children2.Count].Add(current8);
                                    }
                                }
                                if (dictionary7.ContainsKey(current7.GroupItems.Count))
                                {
                                    foreach (ShapeAligner.ShapeInfo current9 in dictionary7[current7.GroupItems.Count])
                                    {
                                        if ((templateUsed.ContainsKey(current9) && !templateUsed[current9]) || !templateUsed.ContainsKey(current9))
                                        {
                                            templateUsed[current9] = true;
                                            pairedTemplates.Add(current7, current9);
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
                                            pairedTemplates.Add(current7, current10);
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
                                    if (current7.Type == MsoShapeType.msoTable || (current7.Type == MsoShapeType.msoPlaceholder && current7.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                                    {
                                        isTable = true;
                                    }
                                    else if (current7.Type == MsoShapeType.msoPlaceholder)
                                    {
                                        if ((current7.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || current7.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && current7.Table != null && current7.Table.Rows.Count > 0)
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
                                    int cellCount = current7.Table.Rows.Count * current7.Table.Columns.Count;
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> dictionary8 = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo current11 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current11) && !templateUsed[current11]) || !templateUsed.ContainsKey(current11))
                                        {
                                            if (!dictionary8.ContainsKey(current11.Children2.Count))
                                            {
                                                dictionary8.Add(current11.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                            }
                                            dictionary8[current11.Children2.Count].Add(current11);
                                        }
                                    }
                                    if (dictionary8.ContainsKey(cellCount))
                                    {
                                        List<ShapeAligner.ShapeInfo> sameCellCountTemplates = dictionary8[cellCount];
                                        // A single candidate was already filtered to unused ones,
                                        // so it is taken directly.
                                        if (sameCellCountTemplates.Count == 1)
                                        {
                                            if (!templateUsed[sameCellCountTemplates[0]])
                                            {
                                                templateUsed[sameCellCountTemplates[0]] = true;
                                                pairedTemplates.Add(current7, sameCellCountTemplates[0]);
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
                                                        Dictionary<ShapeAligner.ShapeInfo, bool> dictionary9 = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                        int matchCount = 0;
                                                        for (int i = 1; i <= current7.Table.Rows.Count; i++)
                                                        {
                                                            for (int j = 1; j <= current7.Table.Columns.Count; j++)
                                                            {
                                                                Shape cellShape = current7.Table.Cell(i, j).Shape;
                                                                string cellText = cellShape.TextFrame2.TextRange.Text;
                                                                foreach (ShapeAligner.ShapeInfo current13 in current12.Children2)
                                                                {
                                                                    string templateText = current13.Text;
                                                                    if (!dictionary9.ContainsKey(current13) && (cellText == templateText || cellText.Contains(templateText) || templateText.Contains(cellText)))
                                                                    {
                                                                        matchCount++;
                                                                        dictionary9.Add(current13, true);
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
                                                pairedTemplates.Add(current7, bestMatch);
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
                                                    Dictionary<ShapeAligner.ShapeInfo, bool> dictionary10 = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                    int tableMatchCount = 0;
                                                    for (int k = 1; k <= current7.Table.Rows.Count; k++)
                                                    {
                                                        for (int l = 1; l <= current7.Table.Columns.Count; l++)
                                                        {
                                                            Shape cellShape = current7.Table.Cell(k, l).Shape;
                                                            string cellText = cellShape.TextFrame2.TextRange.Text;
                                                            foreach (ShapeAligner.ShapeInfo current15 in current14.Children2)
                                                            {
                                                                string templateText2 = current15.Text;
                                                                if (!dictionary10.ContainsKey(current15) && (templateText2 == cellText || cellText.Contains(templateText2) || templateText2.Contains(cellText)))
                                                                {
                                                                    tableMatchCount++;
                                                                    dictionary10.Add(current15, true);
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
                                            pairedTemplates.Add(current7, bestTable);
                                        }
                                    }
                                }
                                else if (current7.HasTextFrame == MsoTriState.msoTrue && current7.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    // Text is compared lower-cased. Empty text on either side
                                    // never lands in a bucket.
                                    string shapeText = current7.TextFrame2.TextRange.Text.ToLower();
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> dictionary11 = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo current16 in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(current16) && !templateUsed[current16]) || !templateUsed.ContainsKey(current16))
                                        {
                                            string candidateText = current16.Text.ToLower();
                                            if (!string.IsNullOrEmpty(candidateText) && !string.IsNullOrEmpty(shapeText))
                                            {
                                                if (candidateText == shapeText)
                                                {
                                                    if (!dictionary11.ContainsKey(1))
                                                    {
                                                        dictionary11.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    dictionary11[1].Add(current16);
                                                }
                                                else if (shapeText.Contains(candidateText) || candidateText.Contains(shapeText))
                                                {
                                                    if (!dictionary11.ContainsKey(2))
                                                    {
                                                        dictionary11.Add(2, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    dictionary11[2].Add(current16);
                                                }
                                                else
                                                {
                                                    double similarity = this.CosineSimilarity(candidateText, shapeText);
                                                    // Both the above-0.95 and above-0.5 results go into
                                                    // bucket 1, the same bucket as an exact text match.
                                                    // Bucket 2 only ever holds substring matches.
                                                    if (similarity > 0.95)
                                                    {
                                                        if (!dictionary11.ContainsKey(1))
                                                        {
                                                            dictionary11.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        dictionary11[1].Add(current16);
                                                    }
                                                    else if (similarity > 0.5)
                                                    {
                                                        if (!dictionary11.ContainsKey(1))
                                                        {
                                                            dictionary11.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        dictionary11[1].Add(current16);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (dictionary11.Count <= 0)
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
                                                    float distance = Math.Abs(current17.Left - (float)current7.Left) + Math.Abs(current17.Top - (float)current7.Top) + Math.Abs(current17.Height - (float)current7.Height) + Math.Abs(current17.Width - (float)current7.Width);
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
                                            pairedTemplates.Add(current7, nearest);
                                        }
                                    }
                                    else
                                    {
                                        // Bucket 1 is taken when it exists. Otherwise the only
                                        // bucket present, 2, is used. Within the chosen bucket the
                                        // geometrically nearest template wins.
                                        KeyValuePair<int, List<ShapeAligner.ShapeInfo>> keyValuePair = dictionary11.ElementAt(0);
                                        List<ShapeAligner.ShapeInfo> bucketTemplates = keyValuePair.Value;
                                        if (dictionary11.ContainsKey(1))
                                        {
                                            bucketTemplates = dictionary11[1];
                                        }
                                        ShapeAligner.ShapeInfo nearestMatch = null;
                                        if (bucketTemplates.Count > 0)
                                        {
                                            float bestDistance = 9999999f;
                                            foreach (ShapeAligner.ShapeInfo current18 in bucketTemplates)
                                            {
                                                float distance = Math.Abs(current18.Left - (float)current7.Left) + Math.Abs(current18.Top - (float)current7.Top) + Math.Abs(current18.Height - (float)current7.Height) + Math.Abs(current18.Width - (float)current7.Width);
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
                                            pairedTemplates.Add(current7, nearestMatch);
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
                    dictionary.Add(current25.Key, current25.Value);
                }
            }
            if (dictionary.Count > 0)
            {
                foreach (KeyValuePair<Shape, ShapeAligner.ShapeInfo> current26 in dictionary)
                {
                    ShapeAligner.ShapeInfo value = current26.Value;
                    Shape key2 = current26.Key;
                    // This marks a table, or a table, object or vertical-object placeholder that
                    // holds a table. Only these shapes get the column, row, banding and cell
                    // formatting.
                    bool isTable = false;
                    try
                    {
                        if (key2.Type == MsoShapeType.msoTable || (key2.Type == MsoShapeType.msoPlaceholder && key2.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTable))
                        {
                            isTable = true;
                        }
                        else if (key2.Type == MsoShapeType.msoPlaceholder)
                        {
                            if ((key2.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || key2.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject) && key2.Table != null && key2.Table.Rows.Count > 0)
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
                            key2.Rotation = value.Rotation;
                            if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                            {
                                // Group children are paired by index. GroupItems is 1-based and
                                // Children2 is 0-based, and the loop stops at the shorter
                                // collection.
                                for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                {
                                    key2.GroupItems[itemIndex].Rotation = value.Children2[itemIndex - 1].Rotation;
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
                            MsoTriState lockAspectRatio = key2.LockAspectRatio;
                            key2.LockAspectRatio = MsoTriState.msoFalse;
                            if ((this.SizeOption & ShapeAligner.SizeMode2.Size_Scale) != 0)
                            {
                                // The aspect ratio is taken before either dimension changes, so
                                // the side that is not copied can be rebuilt from it. Example: a
                                // 200 x 100 shape has ratio 2; width is not smaller than height,
                                // so with a template width of 300 the height becomes 150.
                                double aspectRatio = (double)key2.Width / (double)key2.Height;
                                if (key2.Height > key2.Width)
                                {
                                    key2.Height = value.Height;
                                    key2.Width = (float)((double)key2.Height * aspectRatio);
                                }
                                else
                                {
                                    key2.Width = value.Width;
                                    key2.Height = (float)((double)key2.Width / aspectRatio);
                                }
                            }
                            else
                            {
                                if ((this.SizeOption & ShapeAligner.SizeMode2.Size_FixedWidth) != 0)
                                {
                                    key2.Width = value.Width;
                                    if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                    {
                                        for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                        {
                                            key2.GroupItems[itemIndex].Width = value.Children2[itemIndex - 1].Width;
                                        }
                                    }
                                    if (!ignoreChildren)
                                    {
                                        if (isTable && value.Children2.Count > 0)
                                        {
                                            // Column widths come from the template cells. Every
                                            // cell in a column carries that column's width, so the
                                            // last one seen wins without changing the value.
                                            // Columns beyond the template's count keep their
                                            // width.
                                            Dictionary<int, float> dictionary12 = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo current27 in value.Children2)
                                            {
                                                if (dictionary12.ContainsKey(current27.Column))
                                                {
                                                    dictionary12[current27.Column] = current27.Width;
                                                }
                                                else
                                                {
                                                    dictionary12.Add(current27.Column, current27.Width);
                                                }
                                            }
                                            for (int columnIndex = 1; columnIndex <= key2.Table.Columns.Count; columnIndex++)
                                            {
                                                if (dictionary12.ContainsKey(columnIndex))
                                                {
                                                    key2.Table.Columns[columnIndex].Width = dictionary12[columnIndex];
                                                }
                                            }
                                        }
                                    }
                                }
                                if ((this.SizeOption & ShapeAligner.SizeMode2.Size_FixedHight) != 0)
                                {
                                    key2.Height = value.Height;
                                    if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                    {
                                        for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                        {
                                            key2.GroupItems[itemIndex].Height = value.Children2[itemIndex - 1].Height;
                                        }
                                    }
                                    if (!ignoreChildren)
                                    {
                                        if (isTable && value.Children2.Count > 0)
                                        {
                                            // Row heights are rebuilt per row from the template
                                            // cells, in the same way as column widths.
                                            Dictionary<int, float> dictionary13 = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo current28 in value.Children2)
                                            {
                                                if (dictionary13.ContainsKey(current28.Row))
                                                {
                                                    dictionary13[current28.Row] = current28.Height;
                                                }
                                                else
                                                {
                                                    dictionary13.Add(current28.Row, current28.Height);
                                                }
                                            }
                                            for (int rowIndex = 1; rowIndex <= key2.Table.Rows.Count; rowIndex++)
                                            {
                                                if (dictionary13.ContainsKey(rowIndex))
                                                {
                                                    key2.Table.Rows[rowIndex].Height = dictionary13[rowIndex];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            key2.LockAspectRatio = lockAspectRatio;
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
                                key2.Left = (float)((double)value.Left + (double)value.Width / 2.0 - (double)key2.Width / 2.0);
                                if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                    {
                                        key2.GroupItems[itemIndex].Left = (float)((double)value.Children2[itemIndex - 1].Left + (double)value.Children2[itemIndex - 1].Width / 2.0 - (double)key2.GroupItems[itemIndex].Width / 2.0);
                                    }
                                }
                            }
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0)
                            {
                                key2.Top = (float)((double)value.Top + (double)value.Height / 2.0 - (double)key2.Height / 2.0);
                                if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                    {
                                        key2.GroupItems[itemIndex].Top = (float)((double)value.Children2[itemIndex - 1].Top + (double)value.Children2[itemIndex - 1].Height / 2.0 - (double)key2.GroupItems[itemIndex].Height / 2.0);
                                    }
                                }
                            }
                        }
                        else if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0 || (this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0)
                        {
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0)
                            {
                                key2.Left = value.Left;
                                if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                    {
                                        key2.GroupItems[itemIndex].Left = value.Children2[itemIndex - 1].Left;
                                    }
                                }
                            }
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0)
                            {
                                key2.Top = value.Top;
                                if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                    {
                                        key2.GroupItems[itemIndex].Top = value.Children2[itemIndex - 1].Top;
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
                            key2.Name = value.ShapeName;
                            if (key2.HasTextFrame == MsoTriState.msoTrue && key2.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                if (!string.IsNullOrEmpty(value.FontNameAscii))
                                {
                                    key2.TextFrame2.TextRange.Font.NameAscii = value.FontNameAscii;
                                }
                                if (!string.IsNullOrEmpty(value.FontNameFarEast))
                                {
                                    // Font.Name is also set to the far-east name, so that it does
                                    // not override NameFarEast.
                                    key2.TextFrame2.TextRange.Font.Name = value.FontNameFarEast;
                                    key2.TextFrame2.TextRange.Font.NameFarEast = value.FontNameFarEast;
                                }
                                // -1 means no solid colour was recorded, so the shape's colour is
                                // left as it is.
                                if (value.FontColor != -1)
                                {
                                    key2.TextFrame2.TextRange.Font.Fill.Solid();
                                    key2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = value.FontColor;
                                }
                                // Source is the live template shape, so the check guards against
                                // it having been deleted since it was collected.
                                if (value.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(value.Source) && value.Source.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    key2.TextFrame2.TextRange.Font.Size = value.Source.TextFrame2.TextRange.Font.Size;
                                    key2.TextFrame2.TextRange.ParagraphFormat.Alignment = value.Source.TextFrame2.TextRange.ParagraphFormat.Alignment;
                                    key2.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment = value.Source.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment;
                                    key2.TextFrame2.VerticalAnchor = value.Source.TextFrame2.VerticalAnchor;
                                    key2.TextFrame2.TextRange.ParagraphFormat.WordWrap = value.Source.TextFrame2.TextRange.ParagraphFormat.WordWrap;
                                    key2.TextFrame2.AutoSize = value.Source.TextFrame2.AutoSize;
                                    key2.TextFrame2.MarginLeft = value.Source.TextFrame2.MarginLeft;
                                    key2.TextFrame2.MarginTop = value.Source.TextFrame2.MarginTop;
                                    key2.TextFrame2.MarginRight = value.Source.TextFrame2.MarginRight;
                                    key2.TextFrame2.MarginBottom = value.Source.TextFrame2.MarginBottom;
                                    key2.TextFrame2.TextRange.ParagraphFormat.Bullet.Type = value.Source.TextFrame2.TextRange.ParagraphFormat.Bullet.Type;
                                }
                            }
                            // Fill is copied only to a shape that already shows a fill, or whose
                            // text equals the template's text. Tables are excluded here because
                            // their background is set below.
                            if (key2.Type != MsoShapeType.msoGroup && value.FillColor != -1 && !isTable && ((key2.HasTextFrame == MsoTriState.msoTrue && key2.TextFrame2.HasText == MsoTriState.msoTrue && key2.TextFrame2.TextRange.Text == value.Text) || key2.Fill.Visible == MsoTriState.msoTrue))
                            {
                                key2.Fill.Solid();
                                key2.Fill.Visible = MsoTriState.msoTrue;
                                key2.Fill.ForeColor.RGB = value.FillColor;
                            }
                            if (isTable && value.FillColor != -1)
                            {
                                key2.Table.Background.Fill.Solid();
                                key2.Table.Background.Fill.ForeColor.RGB = value.FillColor;
                            }
                            if (key2.Type != MsoShapeType.msoGroup && value.LineColor != -1 && key2.Line.Visible == MsoTriState.msoTrue)
                            {
                                key2.Line.ForeColor.RGB = value.LineColor;
                            }
                            if (!ignoreChildren && key2.Type == MsoShapeType.msoGroup && value.Children2.Count > 0)
                            {
                                for (int itemIndex = 1; itemIndex <= key2.GroupItems.Count && itemIndex <= value.Children2.Count; itemIndex++)
                                {
                                    Shape shape9 = key2.GroupItems[itemIndex];
                                    shape9.Name = value.Children2[itemIndex - 1].ShapeName;
                                    if (shape9.HasTextFrame == MsoTriState.msoTrue && shape9.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        if (!string.IsNullOrEmpty(value.FontNameAscii))
                                        {
                                            shape9.TextFrame2.TextRange.Font.NameAscii = value.FontNameAscii;
                                        }
                                        if (!string.IsNullOrEmpty(value.FontNameFarEast))
                                        {
                                            shape9.TextFrame2.TextRange.Font.Name = value.FontNameFarEast;
                                            shape9.TextFrame2.TextRange.Font.NameFarEast = value.FontNameFarEast;
                                        }
                                        if (value.FontColor != -1)
                                        {
                                            shape9.TextFrame2.TextRange.Font.Fill.Solid();
                                            shape9.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = value.FontColor;
                                        }
                                    }
                                    // The visibility checks read the group's own fill and line,
                                    // not each child's.
                                    if (value.FillColor != -1 && key2.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        shape9.Fill.Solid();
                                        shape9.Fill.ForeColor.RGB = value.FillColor;
                                    }
                                    if (value.LineColor != -1 && key2.Line.Visible == MsoTriState.msoTrue)
                                    {
                                        shape9.Line.ForeColor.RGB = value.LineColor;
                                    }
                                }
                            }
                            if (!ignoreChildren)
                            {
                                if (isTable && value.Children2.Count > 0)
                                {
                                    if (value.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(value.Source))
                                    {
                                        key2.Table.FirstCol = value.Source.Table.FirstCol;
                                        key2.Table.FirstRow = value.Source.Table.FirstRow;
                                        key2.Table.LastCol = value.Source.Table.LastCol;
                                        key2.Table.LastRow = value.Source.Table.LastRow;
                                        key2.Table.HorizBanding = value.Source.Table.HorizBanding;
                                        key2.Table.VertBanding = value.Source.Table.VertBanding;
                                    }
                                    // The cursor objects carry the current row and column into the
                                    // FindIndex predicates, which match template cells by their
                                    // 1-based Row and Column.
                                    ShapeAligner.RowCursor rowCursor = new ShapeAligner.RowCursor();
                                    rowCursor.Index = 1;
                                    while (rowCursor.Index <= key2.Table.Rows.Count)
                                    {
                                        ShapeAligner.CellCursor cellCursor = new ShapeAligner.CellCursor();
                                        cellCursor.Row = rowCursor;
                                        cellCursor.Column = 1;
                                        while (cellCursor.Column <= key2.Table.Columns.Count)
                                        {
                                            Shape shape10 = key2.Table.Cell(rowCursor.Index, cellCursor.Column).Shape;
                                            if (value.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCell)) != -1)
                                            {
                                                ShapeAligner.ShapeInfo cellInfo = value.Children2[value.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCellAlt))];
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
