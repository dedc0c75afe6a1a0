/*
 * Copies geometry and formatting from a remembered set of PowerPoint shapes onto another
 * selection. CollectShapes snapshots each chosen shape, including group members and table cells,
 * into ShapeInfo templates kept in the shared templates list. ApplyAlignment later pairs each
 * target shape with an unused template and writes rotation, size, position and, when ApplyContent
 * is set, names, fonts, colours and text layout. Pairing goes by name text, by the single first
 * template, or by a type-based search that weighs child or cell counts, text likeness and
 * distance; text likeness can send text to a web service over HTTP. The options live on one shared
 * instance that reads them from the current user's registry when the type is first initialised and
 * writes them back in SaveSettings. CollectShapes must run before ApplyAlignment, which otherwise
 * warns and returns false.
 */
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
    /// <summary>
    /// Holds one shared set of alignment options and the template list. All callers reach it
    /// through GetInstance, so options changed by one caller are seen by the next, and the
    /// templates from the last CollectShapes call stay until the next such call replaces them.
    /// </summary>
    internal class ShapeAligner
    {
        /// <summary>
        /// Bit set of RulerTarget values that chooses which of rotation, size and position
        /// ApplyAlignment writes. Each part is tested with its own bit, so Ruler_All (7) turns on
        /// all three. Persisted under the PositionIndex registry value.
        /// </summary>
        public ShapeAligner.RulerTarget Scope;

        /// <summary>
        /// Bit set of SizeMode2 values. When Size_Scale is present, the fixed-width and
        /// fixed-height bits are not looked at; otherwise each of those two bits copies its own
        /// dimension. Persisted under SizeIndex.
        /// </summary>
        public ShapeAligner.SizeMode2 SizeOption;

        /// <summary>
        /// Bit set of PositionMode values. If either centre bit is set, only centre alignment runs
        /// and the top-left bits are not looked at. Persisted under RelativePositionIndex.
        /// </summary>
        public ShapeAligner.PositionMode PositionOption;

        /// <summary>
        /// When true, ApplyAlignment also copies names, fonts, colours, text layout and table
        /// styling, and background syncing becomes possible. Persisted under the ShapeName registry
        /// value.
        /// </summary>
        public bool ApplyContent;

        /// <summary>
        /// Persisted under the WithMaster registry value alongside the other options.
        /// </summary>
        public bool KeepLayout;

        /// <summary>
        /// Snapshots from the last CollectShapes call, in the order of the list passed there.
        /// ApplyAlignment reads them and lets each one serve at most one target per call; it does
        /// not change their content.
        /// </summary>
        private List<ShapeAligner.ShapeInfo> templates;

        /// <summary>
        /// The one instance, assigned by the static constructor, so the registry is read once, when
        /// the type is first initialised.
        /// </summary>
        private static ShapeAligner instance;

        /// <summary>
        /// Returns the shared instance. It is set before any static member of the type can run, so
        /// callers get the same object every time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ShapeAligner GetInstance()
        {
            return ShapeAligner.instance;
        }

        /// <summary>
        /// Private so the shared instance is the only one. The fields get their defaults first
        /// (Ruler_All for scope, 2 | 4 = 6 for size, 4 | 8 = 12 for position, false for both
        /// flags), so LoadSettings can write these out as the stored defaults wherever a value is
        /// missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ShapeAligner()
        {
            this.Scope = ShapeAligner.RulerTarget.Ruler_All;
            this.SizeOption = ShapeAligner.SizeMode2.Size_FixedWidth | ShapeAligner.SizeMode2.Size_FixedHight;
            this.PositionOption = ShapeAligner.PositionMode.Position_TopLeftX | ShapeAligner.PositionMode.Position_TopLeftY;
            this.templates = new List<ShapeAligner.ShapeInfo>();
            this.LoadSettings();
        }

        /// <summary>
        /// For each option, reads the stored value if there is one, else writes the current
        /// default, so after the first run every value exists. The enums carry no Flags attribute,
        /// so a combination with no named member is written as its number (the default size option
        /// 6 becomes "6") while Ruler_All is written by name; Enum.Parse reads both forms back.
        /// Text that Enum.Parse or bool.Parse cannot read makes them throw, and nothing here
        /// catches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            // RegistryHelper is another shared instance; every option is kept as a string value
            // under one key in the current user's hive.
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            // Creating the key first lets the SetValue calls below write into it on a first run
            // where the key does not exist yet.
            if (!registry.KeyExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI"))
            {
                registry.CreateKey(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI");
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex"))
            {
                // Reverse of SaveSettings: the text written by Scope.ToString() is parsed back
                // into the enum, whether it holds a member name or a plain number.
                this.Scope = (ShapeAligner.RulerTarget)Enum.Parse(typeof(ShapeAligner.RulerTarget), registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex"));
            }
            else
            {
                // A missing value is written from the default already in the field, so the next
                // load finds it.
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
                // The ShapeName value holds ApplyContent, written as "True" or "False" by
                // bool.ToString, which bool.Parse reads back without regard to case.
                this.ApplyContent = bool.Parse(registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName"));
            }
            else
            {
                registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName", this.ApplyContent.ToString(), RegistryValueKind.String);
            }
            if (registry.ValueExists(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster"))
            {
                // WithMaster is the last setting, so returning here skips only the write-back
                // below, which runs just when that value is missing.
                this.KeepLayout = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster"));
                return;
            }
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster", this.KeepLayout.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// Writes all five options unconditionally under the same value names LoadSettings reads,
        /// so a change to the public fields survives a restart only once this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSettings()
        {
            // Same key and value names as LoadSettings; every value is stored as a string.
            RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "PositionIndex", this.Scope.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "SizeIndex", this.SizeOption.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "RelativePositionIndex", this.PositionOption.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "ShapeName", this.ApplyContent.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, "Software\\TaldeNex\\QuickPPT\\UI", "WithMaster", this.KeepLayout.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// Replaces the templates with one ShapeInfo per shape, in list order, recording position,
        /// size, rotation, type, name text, fonts, colours and text. Groups get one child entry per
        /// direct member and tables one entry per cell in row-major order. preserveText is stored
        /// on every entry; ApplyAlignment reads it only from the first pair's template when
        /// deciding on background syncing. Exceptions outside the colour and table-detection blocks
        /// are not caught and leave the list holding only the shapes already added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollectShapes(List<Shape> shapes, bool preserveText = false)
        {
            // Guards against a null list even though the constructor creates one; Clear then drops
            // the previous snapshot, so two calls never mix their templates.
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
                // The name text comes from the Translator helper, the same call ApplyAlignment
                // makes on each target when matchByName is set, so both sides are compared in the
                // same form.
                info.ShapeName = ShapeNameTranslation.Translator.GetInstance().GetShapeText(shape);
                // Keeps a live reference to the shape: ApplyAlignment reads text layout, table
                // switches and backgrounds from it at apply time, so those parts reflect the shape
                // as it is then rather than as it was here.
                info.Source = shape;
                // Font names come from the whole text range. A shape without a text frame or
                // without text gets empty names, which ApplyAlignment treats as nothing to copy.
                info.FontNameAscii = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Font.NameAscii : "");
                info.FontNameFarEast = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Font.NameFarEast : "");
                info.PreserveText = preserveText;
                // Colour reading sits in its own try block: any COM failure leaves FillColor,
                // LineColor and FontColor at their -1 defaults, meaning nothing will be copied for
                // them, while the rest of the snapshot continues.
                try
                {
                    // Groups keep -1 colours at the top level; their members get their own colours
                    // in the group branch further down.
                    if (shape.Type != MsoShapeType.msoGroup)
                    {
                        if (shape.Type != MsoShapeType.msoTable || shape.Type != MsoShapeType.msoPlaceholder || (shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderObject && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderChart && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderBitmap && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderMediaClip && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderOrgChart && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderTable && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderVerticalObject && shape.PlaceholderFormat.Type != PpPlaceholderType.ppPlaceholderPicture))
                        {
                            // A fill counts only when it is visible and solid; any other fill,
                            // such as a gradient or picture, is stored as -1. The line colour
                            // needs only visibility.
                            info.FillColor = ((shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor) : -1);
                            info.LineColor = ((shape.Line.Visible == MsoTriState.msoTrue) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor) : -1);
                            // Text colour is recorded only for a shape that has text whose fill is
                            // solid; otherwise it stays -1.
                            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                // When the text has several colours the range reports a mixed
                                // colour, so the first run's colour stands for the whole text.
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
                // For tables this starts empty and the cell texts are appended in the table
                // branch.
                info.Text = ((shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue) ? shape.TextFrame2.TextRange.Text : "");
                // SubType narrows the type for the later subtype fallbacks: the AutoShapeType name
                // for autoshapes and the placeholder type name for placeholders; every other shape
                // keeps the empty default.
                if (shape.Type == MsoShapeType.msoAutoShape)
                {
                    info.SubType = shape.AutoShapeType.ToString();
                }
                else if (shape.Type == MsoShapeType.msoPlaceholder)
                {
                    info.SubType = shape.PlaceholderFormat.Type.ToString();
                }
                // Table detection: a real table, a table placeholder, or an object or vertical
                // object placeholder holding a table with at least one row. Any exception while
                // probing leaves isTable false, so such a shape is treated as a plain one.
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
                // Groups record their direct members in GroupItems order. ApplyAlignment pairs
                // them back by index, so the member order of template and target groups has to
                // correspond for the right members to line up.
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
                        // Unlike the top-level shape, a member's text colour is taken from the
                        // whole range without the mixed-colour case, and its name is the plain
                        // Name rather than the translated text.
                        childInfo.FontColor = ((child.HasTextFrame == MsoTriState.msoTrue && child.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(child.TextFrame2.TextRange.Font.Fill.ForeColor) : -1);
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
                    // A table stores its background colour as the entry's fill colour, replacing
                    // whatever the colour block recorded for the shape.
                    info.FillColor = ((shape.Table.Background.Fill.Visible == MsoTriState.msoTrue && shape.Table.Background.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shape.Table.Background.Fill.ForeColor) : -1);
                    // Cells are recorded row by row with 1-based Row and Column, so a 2 × 3 table
                    // yields six children: (1,1), (1,2), (1,3), (2,1), (2,2), (2,3). Each cell's
                    // width is its column's width and its height its row's height, which is what
                    // lets ApplyAlignment rebuild column widths and row heights from the children.
                    for (int i = 1; i <= shape.Table.Rows.Count; i++)
                    {
                        for (int j = 1; j <= shape.Table.Columns.Count; j++)
                        {
                            Shape cellShape = shape.Table.Cell(i, j).Shape;
                            List<ShapeAligner.ShapeInfo> cells = info.Children2;
                            ShapeAligner.ShapeInfo cellInfo = new ShapeAligner.ShapeInfo();
                            cellInfo.FillColor = ((cellShape.Fill.Visible == MsoTriState.msoTrue && cellShape.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveColorRgb(cellShape.Fill.ForeColor) : -1);
                            cellInfo.FontColor = ((cellShape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid) ? PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(cellShape.TextFrame2.TextRange.Font.Fill.ForeColor) : -1);
                            cellInfo.FontNameAscii = ((cellShape.HasTextFrame == MsoTriState.msoTrue && cellShape.TextFrame2.HasText == MsoTriState.msoTrue) ? cellShape.TextFrame2.TextRange.Font.NameAscii : "");
                            cellInfo.FontNameFarEast = ((cellShape.HasTextFrame == MsoTriState.msoTrue && cellShape.TextFrame2.HasText == MsoTriState.msoTrue) ? cellShape.TextFrame2.TextRange.Font.NameFarEast : "");
                            cellInfo.Text = ((cellShape.HasTextFrame == MsoTriState.msoTrue && cellShape.TextFrame2.HasText == MsoTriState.msoTrue) ? cellShape.TextFrame2.TextRange.Text : "");
                            // Row and Column let ApplyAlignment find this cell again by
                            // coordinates rather than by list position.
                            cellInfo.Row = i;
                            cellInfo.Column = j;
                            cellInfo.PreserveText = preserveText;
                            cellInfo.Width = (float)shape.Table.Columns[j].Width;
                            cellInfo.Height = (float)shape.Table.Rows[i].Height;
                            // Each cell keeps its own live shape so cell text layout can be read
                            // from it at apply time.
                            cellInfo.Source = cellShape;
                            cells.Add(cellInfo);
                            // Appending every cell's text without separators gives the table a
                            // single Text for whole-shape comparison; cells "A" and "B" give "AB".
                            info.Text += cellShape.TextFrame2.TextRange.Text;
                        }
                    }
                }
                // Added only after its children or cells are filled, so an exception in those
                // branches keeps this entry out of the list.
                this.templates.Add(info);
            }
        }

        /// <summary>
        /// Scores two texts from 0 to 1 by the cosine of their word-count vectors, with words from
        /// FetchChineseWords. Example: words [A, B, A] and [A, C] give the union [A, B, C], counts
        /// [2, 1, 0] and [1, 0, 1], dot product 2 and lengths √5 and √2, so 2 / √10 ≈ 0.632. When
        /// either word list is empty the division is 0 / 0 and the result is NaN, which fails every
        /// threshold in ApplyAlignment. Each call makes two web requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CosineSimilarity(string first, string second)
        {
            List<string> firstWords = this.FetchChineseWords(first);
            List<string> secondWords = this.FetchChineseWords(second);
            // Union drops duplicates and keeps first-seen order, so each distinct word becomes one
            // dimension of both vectors.
            List<string> allWords = System.Linq.Enumerable.ToList<string>(System.Linq.Enumerable.Union<string>(firstWords, secondWords));
            List<int> firstCounts = new List<int>();
            List<int> secondCounts = new List<int>();
            foreach (string current in allWords)
            {
                // A fresh matcher per word carries that word into the two counting predicates;
                // both use ordinal string equality, so case and spacing matter.
                ShapeAligner.TargetMatcher matcher = new ShapeAligner.TargetMatcher();
                matcher.str = current;
                firstCounts.Add(firstWords.Where(new Func<string, bool>(matcher.EqualsTarget)).Count());
                secondCounts.Add(secondWords.Where(new Func<string, bool>(matcher.EqualsTargetAlt)).Count());
            }
            double dotProduct = 0.0;
            double firstSquares = 0.0;
            double secondSquares = 0.0;
            // Each index is one word: the products add up to the dot product and the squares to
            // the squared lengths of the two count vectors.
            for (int i = 0; i < allWords.Count; i++)
            {
                dotProduct += (double)firstCounts[i] * (double)secondCounts[i];
                firstSquares += Math.Pow((double)firstCounts[i], 2.0);
                secondSquares += Math.Pow((double)secondCounts[i], 2.0);
            }
            return dotProduct / (Math.Sqrt(firstSquares) * Math.Sqrt(secondSquares));
        }

        /// <summary>
        /// Posts the text as a form field to a web service, parses the JSON reply, and returns the
        /// "key" strings of the entries in one array whose last character is a CJK ideograph. Any
        /// failure, from the network to JSON parsing, is swallowed and the words gathered so far
        /// are returned, possibly none. The call is synchronous and blocks until the reply arrives
        /// or the request fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> FetchChineseWords(string text)
        {
            List<string> words = new List<string>();
            try
            {
                CookieContainer cookieContainer = new CookieContainer();
                // UrlEncode turns the text into percent-encoded UTF-8, so the body is pure ASCII
                // and encoding it as ASCII loses nothing.
                byte[] bytes = Encoding.ASCII.GetBytes("i=" + HttpUtility.UrlEncode(text) + "&simpleMeans=1");
                HttpWebRequest httpWebRequest = WebRequest.Create("http://fanyi.youdao.com/translate?smartresult=dict&smartresult=rule") as HttpWebRequest;
                httpWebRequest.Method = "POST";
                // No connection reuse and a fresh cookie container per call, so successive
                // requests share no state.
                httpWebRequest.KeepAlive = false;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                httpWebRequest.CookieContainer = cookieContainer;
                // ContentLength is set before GetRequestStream and equals the byte count written,
                // since HttpWebRequest does not let it change once the stream is open.
                httpWebRequest.ContentLength = bytes.Length;
                Stream requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                // Closing the request stream completes the body; GetResponse then waits for the
                // reply.
                requestStream.Close();
                // An HTTP error status makes GetResponse throw a WebException, which the catch at
                // the end absorbs.
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                Stream responseStream = httpWebResponse.GetResponseStream();
                // The response body is JSON in UTF-8, the charset the request is sent in.
                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string response = streamReader.ReadToEnd();
                // A reply that is not a JSON object makes Parse throw, ending the method through
                // the catch with an empty list.
                JObject jObject = JObject.Parse(response);
                // The array is found under a key taken from the resource string table; each child
                // is parsed again as an object so its "key" field can be read.
                JEnumerable<JToken> jEnumerable = jObject[Resources3.StringTable.GetString2(106862)].Children();
                foreach (JToken current in jEnumerable)
                {
                    JObject jObject2 = JObject.Parse(current.ToString());
                    string key = jObject2["key"].ToString();
                    bool endsInChinese = false;
                    string keyText = key;
                    // The flag is reassigned on every character, so only the last one decides:
                    // "abc中" is kept, "中abc" is not, and an empty key is dropped. The range U+4E00
                    // to U+9FBB covers most of the CJK Unified Ideographs block.
                    for (int i = 0; i < keyText.Length; i++)
                    {
                        char c = keyText[i];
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
            // A failed request or an unexpected reply returns the partial list instead of an
            // error, so callers cannot tell failure from a text with no such words.
            return words;
        }

        /// <summary>
        /// Pairs each target with at most one template and writes that template's properties onto
        /// it according to the options; targets left without a template are not touched. Returns
        /// false only when there are no templates or no targets, after a warning dialog; otherwise
        /// true, even when nothing was paired or every write failed. ignoreChildren skips group
        /// members, table columns and rows, and table cells; syncBackground allows copying
        /// backgrounds; matchByName pairs by name text instead of the type-based search.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ApplyAlignment(List<Shape> shapes, bool ignoreChildren = false, bool syncBackground = false, bool matchByName = false)
        {
            // A null or empty template list means CollectShapes has not produced anything to copy
            // from.
            if (this.templates == null || this.templates.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2("组件的模板组件文件为空", null, "消息", Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, "Warning", "Microsoft YaHei UI", -1, false, "Warning", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return false;
            }
            // The template check runs first, so with neither templates nor targets the template
            // warning is the one shown.
            if (shapes.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2("没有选中可编辑的选区", null, "消息", Dialogs3.MessageDisplay.MessageButtons.Ok, true, true, "Warning", "Microsoft YaHei UI", -1, false, "Warning", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return false;
            }
            // Final pairing of target to template, filled by exactly one of the three pairing
            // modes and then applied in the loop at the end.
            Dictionary<Shape, ShapeAligner.ShapeInfo> shapeTemplates = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
            // Templates are paired by comparing their stored name text with each shape's text.
            // Each template takes the first shape that matches and is not paired yet.
            if (matchByName)
            {
                // Tracks which targets are already paired so two templates with the same name text
                // cannot both land on one shape; a target whose name text no template shares stays
                // unpaired and unchanged.
                Dictionary<Shape, bool> candidateShapes = new Dictionary<Shape, bool>();
                foreach (Shape shape in shapes)
                {
                    candidateShapes.Add(shape, false);
                }
                foreach (ShapeAligner.ShapeInfo namedTemplate in this.templates)
                {
                    foreach (KeyValuePair<Shape, bool> candidate in candidateShapes)
                    {
                        if (!candidate.Value && namedTemplate.ShapeName == ShapeNameTranslation.Translator.GetInstance().GetShapeText(candidate.Key))
                        {
                            // Marking the target and breaking stops this template from taking a
                            // second target and the target from taking a second template.
                            candidateShapes[candidate.Key] = true;
                            shapeTemplates.Add(candidate.Key, namedTemplate);
                            break;
                        }
                    }
                }
            }
            else if (shapes.Count == 1)
            {
                // With a single target and no name matching, the first collected template is used
                // whatever its type.
                shapeTemplates.Add(shapes[0], this.templates[0]);
            }
            else
            {
                // Type-based pairing. Targets are grouped by their MsoShapeType and templates by
                // the stored type name; since templates store Type.ToString(), the enum's ToString
                // form links the two dictionaries.
                Dictionary<MsoShapeType, List<Shape>> shapesByType = new Dictionary<MsoShapeType, List<Shape>>();
                foreach (Shape shape in shapes)
                {
                    if (!shapesByType.ContainsKey(shape.Type))
                    {
                        shapesByType.Add(shape.Type, new List<Shape>());
                    }
                    shapesByType[shape.Type].Add(shape);
                }
                Dictionary<string, List<ShapeAligner.ShapeInfo>> templatesByType = new Dictionary<string, List<ShapeAligner.ShapeInfo>>();
                // Every template starts unused and is marked used when paired, so across all
                // passes each template serves at most one target. Every template is a key here, so
                // the ContainsKey tests below always hold and the used flag alone decides.
                Dictionary<ShapeAligner.ShapeInfo, bool> templateUsed = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                foreach (ShapeAligner.ShapeInfo typeTemplate in this.templates)
                {
                    if (!templatesByType.ContainsKey(typeTemplate.ShapeType))
                    {
                        templatesByType.Add(typeTemplate.ShapeType, new List<ShapeAligner.ShapeInfo>());
                    }
                    templatesByType[typeTemplate.ShapeType].Add(typeTemplate);
                    templateUsed.Add(typeTemplate, false);
                }
                // Pairs found by the type-based passes; they become the final pairing only after
                // the background step has read the first of them.
                Dictionary<Shape, ShapeAligner.ShapeInfo> pairedTemplates = new Dictionary<Shape, ShapeAligner.ShapeInfo>();
                // Templates taken while handling one type are no longer available to the types
                // handled after it, including the cross-type fallback.
                foreach (KeyValuePair<MsoShapeType, List<Shape>> typeGroup in shapesByType)
                {
                    MsoShapeType key = typeGroup.Key;
                    if (templatesByType.ContainsKey(key.ToString()))
                    {
                        List<ShapeAligner.ShapeInfo> typeTemplates = templatesByType[key.ToString()];
                        foreach (Shape selectedShape in typeGroup.Value)
                        {
                            // Groups: among unused templates of the group type, prefer the first
                            // one whose member count equals the target's; if no count matches,
                            // take the first unused group template.
                            if (selectedShape.Type == MsoShapeType.msoGroup)
                            {
                                Dictionary<int, List<ShapeAligner.ShapeInfo>> templatesByChildCount = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                {
                                    // Only unused templates are sorted into the member-count
                                    // buckets.
                                    if (!templateUsed.ContainsKey(candidate) || (templateUsed.ContainsKey(candidate) && !templateUsed[candidate]))
                                    {
                                        if (!templatesByChildCount.ContainsKey(candidate.Children2.Count))
                                        {
                                            templatesByChildCount.Add(candidate.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                        }
                                        templatesByChildCount[candidate.Children2.Count].Add(candidate);
                                    }
                                }
                                if (templatesByChildCount.ContainsKey(selectedShape.GroupItems.Count))
                                {
                                    foreach (ShapeAligner.ShapeInfo candidate in templatesByChildCount[selectedShape.GroupItems.Count])
                                    {
                                        if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                        {
                                            templateUsed[candidate] = true;
                                            pairedTemplates.Add(selectedShape, candidate);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                        {
                                            templateUsed[candidate] = true;
                                            pairedTemplates.Add(selectedShape, candidate);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same table test as in CollectShapes, applied to the target.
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
                                    // Tables: unused templates are bucketed by cell-entry count,
                                    // which CollectShapes made rows × columns, so a 3 × 4 target
                                    // matches a 12-cell template even if that template is 4 × 3 or
                                    // 2 × 6.
                                    int cellCount = selectedShape.Table.Rows.Count * selectedShape.Table.Columns.Count;
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> templatesByCellCount = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                        {
                                            if (!templatesByCellCount.ContainsKey(candidate.Children2.Count))
                                            {
                                                templatesByCellCount.Add(candidate.Children2.Count, new List<ShapeAligner.ShapeInfo>());
                                            }
                                            templatesByCellCount[candidate.Children2.Count].Add(candidate);
                                        }
                                    }
                                    if (templatesByCellCount.ContainsKey(cellCount))
                                    {
                                        List<ShapeAligner.ShapeInfo> sameCellCountTemplates = templatesByCellCount[cellCount];
                                        // A single template of the right size is taken without
                                        // looking at its text.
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
                                            // Several same-size templates: each scores how many
                                            // target cells find a not yet matched template cell
                                            // whose text equals, contains or is contained in
                                            // theirs. The strictly highest score wins, ties keep
                                            // the earlier template, and a best score of 0 pairs
                                            // nothing, leaving the target to the fallback passes.
                                            int bestMatchCount = 0;
                                            ShapeAligner.ShapeInfo bestMatch = null;
                                            foreach (ShapeAligner.ShapeInfo candidate in sameCellCountTemplates)
                                            {
                                                if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                                {
                                                    // A template with no cell entries cannot score and
                                                    // is skipped.
                                                    if (candidate.Children2.Count > 0)
                                                    {
                                                        Dictionary<ShapeAligner.ShapeInfo, bool> matchedChildren = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                        int matchCount = 0;
                                                        for (int i = 1; i <= selectedShape.Table.Rows.Count; i++)
                                                        {
                                                            for (int j = 1; j <= selectedShape.Table.Columns.Count; j++)
                                                            {
                                                                Shape cellShape = selectedShape.Table.Cell(i, j).Shape;
                                                                string cellText = cellShape.TextFrame2.TextRange.Text;
                                                                foreach (ShapeAligner.ShapeInfo candidateChild in candidate.Children2)
                                                                {
                                                                    string templateText = candidateChild.Text;
                                                                    // An empty string is contained in every string, so
                                                                    // an empty template cell matches any target cell and
                                                                    // raises the score.
                                                                    if (!matchedChildren.ContainsKey(candidateChild) && (cellText == templateText || cellText.Contains(templateText) || templateText.Contains(cellText)))
                                                                    {
                                                                        matchCount++;
                                                                        matchedChildren.Add(candidateChild, true);
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if (matchCount > bestMatchCount)
                                                        {
                                                            bestMatchCount = matchCount;
                                                            bestMatch = candidate;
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
                                        // No template has the right cell count: the same text
                                        // scoring runs over every unused template of this type,
                                        // whatever its cell count.
                                        int bestTableCount = 0;
                                        ShapeAligner.ShapeInfo bestTable = null;
                                        foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                        {
                                            if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                            {
                                                if (candidate.Children2.Count > 0)
                                                {
                                                    Dictionary<ShapeAligner.ShapeInfo, bool> tableMatchedChildren = new Dictionary<ShapeAligner.ShapeInfo, bool>();
                                                    int tableMatchCount = 0;
                                                    for (int k = 1; k <= selectedShape.Table.Rows.Count; k++)
                                                    {
                                                        for (int l = 1; l <= selectedShape.Table.Columns.Count; l++)
                                                        {
                                                            Shape cellShape = selectedShape.Table.Cell(k, l).Shape;
                                                            string cellText = cellShape.TextFrame2.TextRange.Text;
                                                            foreach (ShapeAligner.ShapeInfo candidateChild in candidate.Children2)
                                                            {
                                                                string templateText2 = candidateChild.Text;
                                                                if (!tableMatchedChildren.ContainsKey(candidateChild) && (templateText2 == cellText || cellText.Contains(templateText2) || templateText2.Contains(cellText)))
                                                                {
                                                                    tableMatchCount++;
                                                                    tableMatchedChildren.Add(candidateChild, true);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (tableMatchCount > bestTableCount)
                                                    {
                                                        bestTableCount = tableMatchCount;
                                                        bestTable = candidate;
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
                                    string shapeText = selectedShape.TextFrame2.TextRange.Text.ToLower();
                                    Dictionary<int, List<ShapeAligner.ShapeInfo>> textMatchBuckets = new Dictionary<int, List<ShapeAligner.ShapeInfo>>();
                                    foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                        {
                                            // Lower-casing both sides makes the comparison ignore
                                            // letter case; characters without case compare as they
                                            // are.
                                            string candidateText = candidate.Text.ToLower();
                                            if (!string.IsNullOrEmpty(candidateText) && !string.IsNullOrEmpty(shapeText))
                                            {
                                                if (candidateText == shapeText)
                                                {
                                                    if (!textMatchBuckets.ContainsKey(1))
                                                    {
                                                        textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    textMatchBuckets[1].Add(candidate);
                                                }
                                                else if (shapeText.Contains(candidateText) || candidateText.Contains(shapeText))
                                                {
                                                    if (!textMatchBuckets.ContainsKey(2))
                                                    {
                                                        textMatchBuckets.Add(2, new List<ShapeAligner.ShapeInfo>());
                                                    }
                                                    textMatchBuckets[2].Add(candidate);
                                                }
                                                else
                                                {
                                                    // Runs only when neither text contains the other,
                                                    // and each call sends both texts over the network. A
                                                    // NaN result fails both tests, so the template stays
                                                    // out of the buckets.
                                                    double similarity = this.CosineSimilarity(candidateText, shapeText);
                                                    if (similarity > 0.95)
                                                    {
                                                        if (!textMatchBuckets.ContainsKey(1))
                                                        {
                                                            textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        textMatchBuckets[1].Add(candidate);
                                                    }
                                                    else if (similarity > 0.5)
                                                    {
                                                        if (!textMatchBuckets.ContainsKey(1))
                                                        {
                                                            textMatchBuckets.Add(1, new List<ShapeAligner.ShapeInfo>());
                                                        }
                                                        textMatchBuckets[1].Add(candidate);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // No text match: take the nearest unused template of the type
                                    // by summed absolute differences of left, top, height and
                                    // width. This only runs when the type has more than one
                                    // template; with exactly one, the target stays unpaired here
                                    // and the unpaired-target pass can still give it that
                                    // template.
                                    if (textMatchBuckets.Count <= 0)
                                    {
                                        ShapeAligner.ShapeInfo nearest = null;
                                        if (typeTemplates.Count > 1)
                                        {
                                            float bestDistance = 9999999f;
                                            foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                            {
                                                if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                                {
                                                    // Example: a template at (100, 50) sized 200 × 80
                                                    // and a target at (110, 40) sized 190 × 80 give 10 +
                                                    // 10 + 0 + 10 = 30. With a starting best of 9999999,
                                                    // a total difference at or above that never wins.
                                                    float distance = Math.Abs(candidate.Left - (float)selectedShape.Left) + Math.Abs(candidate.Top - (float)selectedShape.Top) + Math.Abs(candidate.Height - (float)selectedShape.Height) + Math.Abs(candidate.Width - (float)selectedShape.Width);
                                                    if (distance < bestDistance)
                                                    {
                                                        bestDistance = distance;
                                                        nearest = candidate;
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
                                        // Bucket 1 wins whenever it exists; otherwise the only
                                        // other bucket, 2, is used. Within the chosen bucket the
                                        // nearest template by the same distance is taken; every
                                        // bucket member was unused when added.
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
                                            foreach (ShapeAligner.ShapeInfo candidate in bucketTemplates)
                                            {
                                                float distance = Math.Abs(candidate.Left - (float)selectedShape.Left) + Math.Abs(candidate.Top - (float)selectedShape.Top) + Math.Abs(candidate.Height - (float)selectedShape.Height) + Math.Abs(candidate.Width - (float)selectedShape.Width);
                                                if (distance < bestDistance)
                                                {
                                                    bestDistance = distance;
                                                    nearestMatch = candidate;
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
                        // Targets of this type still unpaired, including shapes with no text that
                        // are neither groups nor tables, first look for an unused template with
                        // the same autoshape type or placeholder type, and then take the first
                        // unused template of the type.
                        foreach (Shape unpairedShape in typeGroup.Value)
                        {
                            if (!pairedTemplates.ContainsKey(unpairedShape))
                            {
                                bool subtypeMatched = false;
                                foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                {
                                    if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                    {
                                        if (unpairedShape.Type == MsoShapeType.msoAutoShape && candidate.ShapeType == "msoAutoShape" && unpairedShape.AutoShapeType.ToString() == candidate.SubType)
                                        {
                                            templateUsed[candidate] = true;
                                            pairedTemplates.Add(unpairedShape, candidate);
                                            subtypeMatched = true;
                                            break;
                                        }
                                        if (unpairedShape.Type == MsoShapeType.msoPlaceholder && candidate.ShapeType == "msoPlaceholder" && unpairedShape.PlaceholderFormat.Type.ToString() == candidate.SubType)
                                        {
                                            templateUsed[candidate] = true;
                                            pairedTemplates.Add(unpairedShape, candidate);
                                            subtypeMatched = true;
                                            break;
                                        }
                                    }
                                }
                                if (!subtypeMatched)
                                {
                                    foreach (ShapeAligner.ShapeInfo candidate in typeTemplates)
                                    {
                                        if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                        {
                                            templateUsed[candidate] = true;
                                            pairedTemplates.Add(unpairedShape, candidate);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Skips the cross-type fallback, which serves only target types that have
                        // no template of their own.
                        continue;
                    }
                    // No template shares this type: each target takes the nearest unused template
                    // of any type by the same left, top, height and width distance. When every
                    // template is already used, the target stays unpaired.
                    foreach (Shape unpairedShape in typeGroup.Value)
                    {
                        ShapeAligner.ShapeInfo closest = null;
                        if (this.templates.Count > 0)
                        {
                            float bestDistance = 9999999f;
                            foreach (ShapeAligner.ShapeInfo candidate in this.templates)
                            {
                                if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                {
                                    float distance = Math.Abs(candidate.Left - (float)unpairedShape.Left) + Math.Abs(candidate.Top - (float)unpairedShape.Top) + Math.Abs(candidate.Height - (float)unpairedShape.Height) + Math.Abs(candidate.Width - (float)unpairedShape.Width);
                                    if (distance < bestDistance)
                                    {
                                        bestDistance = distance;
                                        closest = candidate;
                                    }
                                }
                            }
                        }
                        if (closest != null)
                        {
                            templateUsed[closest] = true;
                            pairedTemplates.Add(unpairedShape, closest);
                        }
                    }
                }
                // Last pass over every target still without a template, which happens when its
                // type ran out of unused templates. It prefers an unused autoshape or placeholder
                // template of the same kind whose SubType equals the target's AutoShapeType text,
                // then any unused template. With fewer templates than targets, the excess targets
                // stay unpaired.
                foreach (Shape shape in shapes)
                {
                    if (!pairedTemplates.ContainsKey(shape))
                    {
                        bool subtypeFound = false;
                        foreach (ShapeAligner.ShapeInfo candidate in this.templates)
                        {
                            if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                            {
                                if ((shape.Type == MsoShapeType.msoAutoShape && candidate.ShapeType == "msoAutoShape") || (shape.Type == MsoShapeType.msoPlaceholder && candidate.ShapeType == "msoPlaceholder"))
                                {
                                    if (candidate.SubType == shape.AutoShapeType.ToString())
                                    {
                                        templateUsed[candidate] = true;
                                        pairedTemplates.Add(shape, candidate);
                                        subtypeFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!subtypeFound)
                        {
                            foreach (ShapeAligner.ShapeInfo candidate in this.templates)
                            {
                                if ((templateUsed.ContainsKey(candidate) && !templateUsed[candidate]) || !templateUsed.ContainsKey(candidate))
                                {
                                    templateUsed[candidate] = true;
                                    pairedTemplates.Add(shape, candidate);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Background syncing happens only in this type-based mode, and only when
                // syncBackground and ApplyContent are both set and the first pair's template was
                // collected with preserveText. The slides used are those owning the first target
                // and that template's source shape; no other pair affects them. Everything sits in
                // try blocks, so a failure here still lets the alignment continue.
                try
                {
                    if (syncBackground && pairedTemplates.Count > 0 && this.ApplyContent)
                    {
                        // ElementAt(0) takes the first entry of the dictionary's enumeration;
                        // nothing is added in between, so every repeated call returns that same
                        // pair.
                        KeyValuePair<Shape, ShapeAligner.ShapeInfo> firstPair = pairedTemplates.ElementAt(0);
                        if (firstPair.Value.PreserveText)
                        {
                            firstPair = pairedTemplates.ElementAt(0);
                            if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(firstPair.Key))
                            {
                                firstPair = pairedTemplates.ElementAt(0);
                                if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(firstPair.Value.Source))
                                {
                                    firstPair = pairedTemplates.ElementAt(0);
                                    Slide targetSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(firstPair.Key);
                                    firstPair = pairedTemplates.ElementAt(0);
                                    Slide templateSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(firstPair.Value.Source);
                                    // Only solid and patterned slide backgrounds are copied; for
                                    // any other fill type the target slide keeps its background.
                                    // Turning off FollowMasterBackground first lets the slide hold
                                    // its own fill.
                                    if (templateSlide.Background.Fill.Type == MsoFillType.msoFillSolid)
                                    {
                                        targetSlide.FollowMasterBackground = MsoTriState.msoFalse;
                                        targetSlide.Background.Fill.Solid();
                                        // The colour goes through ResolveColorRgb, the same helper
                                        // CollectShapes uses for shape fills.
                                        targetSlide.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Background.Fill.ForeColor);
                                    }
                                    else if (templateSlide.Background.Fill.Type == MsoFillType.msoFillPatterned)
                                    {
                                        targetSlide.FollowMasterBackground = MsoTriState.msoFalse;
                                        targetSlide.Background.Fill.Patterned(templateSlide.Background.Fill.Pattern);
                                        targetSlide.Background.Fill.BackColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Background.Fill.BackColor);
                                        targetSlide.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Background.Fill.ForeColor);
                                    }
                                    // The master is changed as well, which affects every slide
                                    // that uses the target's master, not only the target slide.
                                    // This block has its own try, so a master failure does not
                                    // undo the slide background already set.
                                    try
                                    {
                                        if (targetSlide != null)
                                        {
                                            if (templateSlide.Master.Background.Fill.Type == MsoFillType.msoFillSolid)
                                            {
                                                targetSlide.Master.Background.Fill.Solid();
                                                targetSlide.Master.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Master.Background.Fill.ForeColor);
                                            }
                                            else if (templateSlide.Master.Background.Fill.Type == MsoFillType.msoFillPatterned)
                                            {
                                                targetSlide.Master.Background.Fill.Patterned(templateSlide.Master.Background.Fill.Pattern);
                                                targetSlide.Master.Background.Fill.BackColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Master.Background.Fill.BackColor);
                                                targetSlide.Master.Background.Fill.ForeColor.RGB = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(templateSlide.Master.Background.Fill.ForeColor);
                                            }
                                            // Master shapes are paired by index up to the shorter
                                            // of the two shape lists; where both have text frames,
                                            // the four font names and a solid font colour are
                                            // copied.
                                            for (int m = 1; m <= targetSlide.Master.Shapes.Count && m <= templateSlide.Master.Shapes.Count; m++)
                                            {
                                                Shape templateMasterShape = templateSlide.Master.Shapes[m];
                                                Shape targetMasterShape = targetSlide.Master.Shapes[m];
                                                if (templateMasterShape.HasTextFrame == MsoTriState.msoTrue && targetMasterShape.HasTextFrame == MsoTriState.msoTrue)
                                                {
                                                    targetMasterShape.TextFrame2.TextRange.Font.Name = templateMasterShape.TextFrame2.TextRange.Font.Name;
                                                    targetMasterShape.TextFrame2.TextRange.Font.NameAscii = templateMasterShape.TextFrame2.TextRange.Font.NameAscii;
                                                    targetMasterShape.TextFrame2.TextRange.Font.NameFarEast = templateMasterShape.TextFrame2.TextRange.Font.NameFarEast;
                                                    targetMasterShape.TextFrame2.TextRange.Font.NameComplexScript = templateMasterShape.TextFrame2.TextRange.Font.NameComplexScript;
                                                    if (templateMasterShape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                                    {
                                                        targetMasterShape.TextFrame2.TextRange.Font.Fill.Solid();
                                                        // Font colours on master and layout shapes are
                                                        // copied as the raw RGB value rather than through
                                                        // the resolving helper.
                                                        targetMasterShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = templateMasterShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                                    }
                                                }
                                            }
                                            // The same index pairing runs over the shapes of the
                                            // two slides' layouts.
                                            for (int n = 1; n <= targetSlide.CustomLayout.Shapes.Count && n <= templateSlide.CustomLayout.Shapes.Count; n++)
                                            {
                                                Shape templateLayoutShape = templateSlide.CustomLayout.Shapes[n];
                                                Shape targetLayoutShape = targetSlide.CustomLayout.Shapes[n];
                                                if (templateLayoutShape.HasTextFrame == MsoTriState.msoTrue && targetLayoutShape.HasTextFrame == MsoTriState.msoTrue)
                                                {
                                                    targetLayoutShape.TextFrame2.TextRange.Font.Name = templateLayoutShape.TextFrame2.TextRange.Font.Name;
                                                    targetLayoutShape.TextFrame2.TextRange.Font.NameAscii = templateLayoutShape.TextFrame2.TextRange.Font.NameAscii;
                                                    targetLayoutShape.TextFrame2.TextRange.Font.NameFarEast = templateLayoutShape.TextFrame2.TextRange.Font.NameFarEast;
                                                    targetLayoutShape.TextFrame2.TextRange.Font.NameComplexScript = templateLayoutShape.TextFrame2.TextRange.Font.NameComplexScript;
                                                    if (templateLayoutShape.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                                    {
                                                        targetLayoutShape.TextFrame2.TextRange.Font.Fill.Solid();
                                                        targetLayoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = templateLayoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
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
                // The type-based pairs now become the final pairing used by the apply loop.
                foreach (KeyValuePair<Shape, ShapeAligner.ShapeInfo> paired in pairedTemplates)
                {
                    shapeTemplates.Add(paired.Key, paired.Value);
                }
            }
            // Each pair is handled on its own, and each aspect (rotation, size, position, content)
            // sits in its own try block, so a failing COM call skips only the rest of that aspect
            // for that target; writes made before the failure stay.
            if (shapeTemplates.Count > 0)
            {
                foreach (KeyValuePair<Shape, ShapeAligner.ShapeInfo> pair in shapeTemplates)
                {
                    ShapeAligner.ShapeInfo template = pair.Value;
                    Shape targetShape = pair.Key;
                    // Table test again, this time for the target; it decides column, row and cell
                    // handling below.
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
                    try
                    {
                        // Rotation is copied as an absolute angle. Group members take the angles
                        // of template members at the same list position, up to the shorter list;
                        // GroupItems is 1-based and Children2 0-based, hence the minus one.
                        if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Rotation) != 0)
                        {
                            targetShape.Rotation = template.Rotation;
                            if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                            {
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
                        // Size runs before position, so the centring step uses the new width and
                        // height.
                        if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Size) != 0)
                        {
                            // The aspect lock is turned off so width and height can be set
                            // separately without the other following, then restored afterwards. An
                            // exception before the restore leaves the lock off.
                            MsoTriState lockAspectRatio = targetShape.LockAspectRatio;
                            targetShape.LockAspectRatio = MsoTriState.msoFalse;
                            // Scale mode keeps the target's own proportions and copies only the
                            // template's size along the target's longer side. Example: a 100 × 200
                            // target (width × height) and a template height of 150 give height 150
                            // and width 75; a 300 × 100 target and template width 150 give width
                            // 150 and height 50. Square targets follow the width branch. Group
                            // members and table columns are left alone in this mode.
                            if ((this.SizeOption & ShapeAligner.SizeMode2.Size_Scale) != 0)
                            {
                                // The ratio is taken before either dimension changes, so the
                                // second assignment keeps the original proportions.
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
                                // Fixed width and fixed height are independent; with both bits, as
                                // in the default 6, the target takes the template's exact size.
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
                                            // All cells of one column carry the same width, so
                                            // keeping the last one per column loses nothing.
                                            // Target columns with no template entry keep their
                                            // width, and template columns beyond the target's
                                            // count are not used.
                                            Dictionary<int, float> columnWidths = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo child in template.Children2)
                                            {
                                                if (columnWidths.ContainsKey(child.Column))
                                                {
                                                    columnWidths[child.Column] = child.Width;
                                                }
                                                else
                                                {
                                                    columnWidths.Add(child.Column, child.Width);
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
                                            // Row heights are rebuilt the same way from the cells'
                                            // Row values, applied to target rows that have a
                                            // template entry.
                                            Dictionary<int, float> rowHeights = new Dictionary<int, float>();
                                            foreach (ShapeAligner.ShapeInfo child in template.Children2)
                                            {
                                                if (rowHeights.ContainsKey(child.Row))
                                                {
                                                    rowHeights[child.Row] = child.Height;
                                                }
                                                else
                                                {
                                                    rowHeights.Add(child.Row, child.Height);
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
                        // Position is applied only when Scope holds Ruler_Postion. When either
                        // centre flag is set, the top-left flags are not looked at. The two modes
                        // never mix, even if both kinds of bit are stored.
                        if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Postion) != 0 && ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0 || (this.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0))
                        {
                            // Centre mode keeps the target's size and moves it so its centre meets
                            // the template's centre. Example: a template at left 100 with width
                            // 200 has its centre at 200; a 50-wide target gets left 200 − 25 =
                            // 175. Group members are centred on the template member with the same
                            // index.
                            if ((this.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0)
                            {
                                targetShape.Left = (float)((double)template.Left + (double)template.Width / 2.0 - (double)targetShape.Width / 2.0);
                                if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                                {
                                    for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                    {
                                        // Each member uses its own current width, which the size
                                        // step may already have changed.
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
                        else if ((this.Scope & ShapeAligner.RulerTarget.Ruler_Postion) != 0 && ((this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0 || (this.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0))
                        {
                            // Top-left mode copies left and top directly, each axis only when its
                            // bit is set, so with only Position_TopLeftX the target keeps its
                            // vertical place.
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
                        // Content copying: the name first, then fonts and colours from the
                        // snapshot, then text layout read live from the template's source shape.
                        // Text settings apply only when the target has text; a target without text
                        // keeps its fonts.
                        if (this.ApplyContent)
                        {
                            // For a top-level template the name written is the text the Translator
                            // helper gave at collection time.
                            targetShape.Name = template.ShapeName;
                            if (targetShape.HasTextFrame == MsoTriState.msoTrue && targetShape.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // Empty names, recorded when the template shape had no text, leave
                                // the target's fonts as they are.
                                if (!string.IsNullOrEmpty(template.FontNameAscii))
                                {
                                    targetShape.TextFrame2.TextRange.Font.NameAscii = template.FontNameAscii;
                                }
                                if (!string.IsNullOrEmpty(template.FontNameFarEast))
                                {
                                    // The stored far-east name is written to both Name and
                                    // NameFarEast.
                                    targetShape.TextFrame2.TextRange.Font.Name = template.FontNameFarEast;
                                    targetShape.TextFrame2.TextRange.Font.NameFarEast = template.FontNameFarEast;
                                }
                                // -1 means the template's text colour was not solid or could not
                                // be read.
                                if (template.FontColor != -1)
                                {
                                    // Solid is called before the colour so the text has a
                                    // single-colour fill to take the RGB value.
                                    targetShape.TextFrame2.TextRange.Font.Fill.Solid();
                                    targetShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = template.FontColor;
                                }
                                // These settings are not part of the snapshot and are read from
                                // the source shape now, so the template shape must still exist;
                                // when IsShapeAccessible returns false the whole block is skipped.
                                if (template.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(template.Source) && template.Source.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    // Size, alignment, anchor, wrapping, autosize, margins and
                                    // bullet type come from the source's whole text range, in that
                                    // order.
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
                            // Fill goes only to targets that are neither groups nor tables, only
                            // when the template recorded a solid visible fill, and only when the
                            // target's text equals the template's text exactly or its fill is
                            // already visible. A hidden fill on a target whose text differs stays
                            // hidden.
                            if (targetShape.Type != MsoShapeType.msoGroup && template.FillColor != -1 && !isTable && ((targetShape.HasTextFrame == MsoTriState.msoTrue && targetShape.TextFrame2.HasText == MsoTriState.msoTrue && targetShape.TextFrame2.TextRange.Text == template.Text) || targetShape.Fill.Visible == MsoTriState.msoTrue))
                            {
                                // Solid makes the fill a single colour and Visible makes it show
                                // even when it was hidden but the texts matched.
                                targetShape.Fill.Solid();
                                targetShape.Fill.Visible = MsoTriState.msoTrue;
                                targetShape.Fill.ForeColor.RGB = template.FillColor;
                            }
                            // Tables take the template's fill colour as the table background,
                            // which for a table template CollectShapes read from its own table
                            // background.
                            if (isTable && template.FillColor != -1)
                            {
                                targetShape.Table.Background.Fill.Solid();
                                targetShape.Table.Background.Fill.ForeColor.RGB = template.FillColor;
                            }
                            // The line is only recoloured, never switched on: a target with a
                            // hidden line keeps it hidden.
                            if (targetShape.Type != MsoShapeType.msoGroup && template.LineColor != -1 && targetShape.Line.Visible == MsoTriState.msoTrue)
                            {
                                targetShape.Line.ForeColor.RGB = template.LineColor;
                            }
                            // Group members get name, fonts and colours from the template member
                            // at the same index, up to the shorter list.
                            if (!ignoreChildren && targetShape.Type == MsoShapeType.msoGroup && template.Children2.Count > 0)
                            {
                                for (int itemIndex = 1; itemIndex <= targetShape.GroupItems.Count && itemIndex <= template.Children2.Count; itemIndex++)
                                {
                                    Shape groupItem = targetShape.GroupItems[itemIndex];
                                    ShapeAligner.ShapeInfo childTemplate = template.Children2[itemIndex - 1];
                                    // Member names come from the plain Name recorded for each
                                    // template member.
                                    groupItem.Name = childTemplate.ShapeName;
                                    if (groupItem.HasTextFrame == MsoTriState.msoTrue && groupItem.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        if (!string.IsNullOrEmpty(childTemplate.FontNameAscii))
                                        {
                                            groupItem.TextFrame2.TextRange.Font.NameAscii = childTemplate.FontNameAscii;
                                        }
                                        if (!string.IsNullOrEmpty(childTemplate.FontNameFarEast))
                                        {
                                            groupItem.TextFrame2.TextRange.Font.Name = childTemplate.FontNameFarEast;
                                            groupItem.TextFrame2.TextRange.Font.NameFarEast = childTemplate.FontNameFarEast;
                                        }
                                        if (childTemplate.FontColor != -1)
                                        {
                                            groupItem.TextFrame2.TextRange.Font.Fill.Solid();
                                            groupItem.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = childTemplate.FontColor;
                                        }
                                    }
                                    if (childTemplate.FillColor != -1 && targetShape.Fill.Visible == MsoTriState.msoTrue)
                                    {
                                        groupItem.Fill.Solid();
                                        groupItem.Fill.ForeColor.RGB = childTemplate.FillColor;
                                    }
                                    if (childTemplate.LineColor != -1 && targetShape.Line.Visible == MsoTriState.msoTrue)
                                    {
                                        groupItem.Line.ForeColor.RGB = childTemplate.LineColor;
                                    }
                                }
                            }
                            if (!ignoreChildren)
                            {
                                if (isTable && template.Children2.Count > 0)
                                {
                                    // Header, total-row and banding switches come from the live
                                    // source table when it is accessible.
                                    if (template.Source != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(template.Source))
                                    {
                                        targetShape.Table.FirstCol = template.Source.Table.FirstCol;
                                        targetShape.Table.FirstRow = template.Source.Table.FirstRow;
                                        targetShape.Table.LastCol = template.Source.Table.LastCol;
                                        targetShape.Table.LastRow = template.Source.Table.LastRow;
                                        targetShape.Table.HorizBanding = template.Source.Table.HorizBanding;
                                        targetShape.Table.VertBanding = template.Source.Table.VertBanding;
                                    }
                                    // Walks the target's cells row by row; the cursor objects
                                    // carry the current row and column into the predicates that
                                    // find the template cell with the same coordinates. Cells with
                                    // no such entry, for example in an extra row or column, are
                                    // left alone.
                                    ShapeAligner.RowCursor rowCursor = new ShapeAligner.RowCursor();
                                    rowCursor.Index = 1;
                                    // Rows.Count is read again on every pass; the loop does not
                                    // add or remove rows.
                                    while (rowCursor.Index <= targetShape.Table.Rows.Count)
                                    {
                                        ShapeAligner.CellCursor cellCursor = new ShapeAligner.CellCursor();
                                        cellCursor.Row = rowCursor;
                                        cellCursor.Column = 1;
                                        while (cellCursor.Column <= targetShape.Table.Columns.Count)
                                        {
                                            Shape cellShape = targetShape.Table.Cell(rowCursor.Index, cellCursor.Column).Shape;
                                            // FindIndex runs twice with equivalent predicates,
                                            // once to test for a match and once to take its index.
                                            // Because the predicates read Row.Index through the
                                            // shared RowCursor, the row advanced in the outer loop
                                            // is seen without a new cursor.
                                            if (template.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCell)) != -1)
                                            {
                                                ShapeAligner.ShapeInfo cellInfo = template.Children2[template.Children2.FindIndex(new Predicate<ShapeAligner.ShapeInfo>(cellCursor.MatchesCellAlt))];
                                                if (cellShape.HasTextFrame == MsoTriState.msoTrue && cellShape.TextFrame2.HasText == MsoTriState.msoTrue)
                                                {
                                                    // Cells write the far-east name before the ASCII
                                                    // name, the reverse of the order used for whole
                                                    // shapes.
                                                    if (!string.IsNullOrEmpty(cellInfo.FontNameFarEast))
                                                    {
                                                        cellShape.TextFrame2.TextRange.Font.Name = cellInfo.FontNameFarEast;
                                                        cellShape.TextFrame2.TextRange.Font.NameFarEast = cellInfo.FontNameFarEast;
                                                    }
                                                    if (!string.IsNullOrEmpty(cellInfo.FontNameAscii))
                                                    {
                                                        cellShape.TextFrame2.TextRange.Font.NameAscii = cellInfo.FontNameAscii;
                                                    }
                                                    if (cellInfo.FontColor != -1)
                                                    {
                                                        cellShape.TextFrame2.TextRange.Font.Fill.Solid();
                                                        cellShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = cellInfo.FontColor;
                                                    }
                                                    // Cell layout is read live from the source cell
                                                    // shape recorded by CollectShapes.
                                                    if (cellInfo.Source != null && cellInfo.Source.HasTextFrame == MsoTriState.msoTrue)
                                                    {
                                                        cellShape.TextFrame2.TextRange.Font.Size = cellInfo.Source.TextFrame2.TextRange.Font.Size;
                                                        cellShape.TextFrame2.TextRange.ParagraphFormat.Alignment = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.Alignment;
                                                        cellShape.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment;
                                                        // The vertical anchor is written through the cell's
                                                        // TextFrame object, with the value read from the
                                                        // source's TextFrame2.
                                                        cellShape.TextFrame.VerticalAnchor = cellInfo.Source.TextFrame2.VerticalAnchor;
                                                        cellShape.TextFrame2.TextRange.ParagraphFormat.WordWrap = cellInfo.Source.TextFrame2.TextRange.ParagraphFormat.WordWrap;
                                                        cellShape.TextFrame2.MarginLeft = cellInfo.Source.TextFrame2.MarginLeft;
                                                        cellShape.TextFrame2.MarginTop = cellInfo.Source.TextFrame2.MarginTop;
                                                        cellShape.TextFrame2.MarginRight = cellInfo.Source.TextFrame2.MarginRight;
                                                        cellShape.TextFrame2.MarginBottom = cellInfo.Source.TextFrame2.MarginBottom;
                                                    }
                                                }
                                                // Cell fill is only recoloured when the target
                                                // cell's fill is already visible.
                                                if (cellInfo.FillColor != -1 && cellShape.Fill.Visible == MsoTriState.msoTrue)
                                                {
                                                    cellShape.Fill.Solid();
                                                    cellShape.Fill.ForeColor.RGB = cellInfo.FillColor;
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
            // True means the input checks passed, not that any shape changed.
            return true;
        }

        /// <summary>
        /// Runs once before the type is first used, creating the shared instance and so loading the
        /// registry settings. An exception from LoadSettings reaches the first caller as a type
        /// initialisation failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShapeAligner()
        {
            ShapeAligner.instance = new ShapeAligner();
        }

        /// <summary>
        /// Snapshot of one shape, group member or table cell taken by CollectShapes. Colours are
        /// RGB integers with -1 meaning none recorded, and ApplyAlignment skips any colour equal to
        /// -1. Children2 holds group members or table cells, one level deep.
        /// </summary>
        internal class ShapeInfo
        {
            /// <summary>
            /// Position and size in the points PowerPoint uses for Left, Top, Width and Height;
            /// table cell entries fill only Width and Height, from their column and row.
            /// </summary>
            public float Left;

            public float Top;

            public float Width;

            public float Height;

            /// <summary>
            /// Absolute rotation in degrees, copied back as is.
            /// </summary>
            public float Rotation;

            /// <summary>
            /// Solid fill colour or, for a table, the table background colour; -1 when none was
            /// recorded.
            /// </summary>
            public int FillColor;

            /// <summary>
            /// Line colour when the line was visible; -1 otherwise.
            /// </summary>
            public int LineColor;

            /// <summary>
            /// Colour of solid-filled text, taken from the first run when the text has several
            /// colours; -1 otherwise.
            /// </summary>
            public int FontColor;

            /// <summary>
            /// Name text compared when matchByName is set and written back as the target's name
            /// when ApplyContent is on.
            /// </summary>
            public string ShapeName;

            /// <summary>
            /// MsoShapeType name such as "msoAutoShape", compared as a string with the target's
            /// type name.
            /// </summary>
            public string ShapeType;

            /// <summary>
            /// AutoShapeType or placeholder type name, empty for other shapes; read by the subtype
            /// fallbacks.
            /// </summary>
            public string SubType;

            /// <summary>
            /// The shape's text; for a table, all cell texts joined in row-major order.
            /// </summary>
            public string Text;

            /// <summary>
            /// Row and Column are 1-based cell coordinates, -1 when the entry is not a table cell.
            /// </summary>
            public int Row;

            public int Column;

            /// <summary>
            /// Font names from the whole text range; an empty name means nothing to copy.
            /// </summary>
            public string FontNameAscii;

            public string FontNameFarEast;

            /// <summary>
            /// Live reference to the collected shape or cell, read again at apply time for text
            /// layout, table switches and backgrounds; it may no longer be accessible by then.
            /// </summary>
            public Shape Source;

            /// <summary>
            /// The flag passed to CollectShapes; ApplyAlignment reads it from the first pair's
            /// template to allow background syncing.
            /// </summary>
            public bool PreserveText;

            /// <summary>
            /// Members of a group or cells of a table in collection order; empty for other shapes.
            /// </summary>
            public List<ShapeAligner.ShapeInfo> Children2;

            /// <summary>
            /// The defaults mark every colour, coordinate and text as absent, so an entry whose
            /// reading failed copies nothing for those fields.
            /// </summary>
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
        /// Carries one word into the predicates CosineSimilarity uses to count that word in each
        /// list.
        /// </summary>
        private sealed class TargetMatcher
        {
            public string str;

            /// <summary>
            /// Ordinal equality with the current word; the two predicates behave the same and serve
            /// the two lists.
            /// </summary>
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
        /// Bits tested one by one in ApplyAlignment: 1 size, 2 position, 4 rotation, and Ruler_All
        /// is 1 | 2 | 4 = 7. Without a Flags attribute, combinations other than 7 turn into plain
        /// numbers when written out, such as "3" for size and position.
        /// </summary>
        public enum RulerTarget
        {
            Ruler_Size = 1,
            Ruler_Postion = 2,
            Ruler_Rotation = 4,
            Ruler_All = 7
        }

        /// <summary>
        /// Size bits: Size_Scale takes precedence over the other two; Size_FixedWidth and
        /// Size_FixedHight each copy one dimension and together make 6.
        /// </summary>
        public enum SizeMode2
        {
            Size_Scale = 1,
            Size_FixedWidth = 2,
            Size_FixedHight = 4
        }

        /// <summary>
        /// Position bits: the centre bits 1 and 2 take precedence over the top-left bits 4 and 8;
        /// the default is 4 | 8 = 12.
        /// </summary>
        public enum PositionMode
        {
            Position_CenterX = 1,
            Position_CenterY = 2,
            Position_TopLeftX = 4,
            Position_TopLeftY = 8
        }

        /// <summary>
        /// Mutable row index shared by every CellCursor of the same row walk.
        /// </summary>
        private sealed class RowCursor
        {
            public int Index;
        }

        /// <summary>
        /// Pairs the shared row with a column so the predicates can find the template cell at that
        /// position; Row must be set before a predicate runs.
        /// </summary>
        private sealed class CellCursor
        {
            public ShapeAligner.RowCursor Row;

            public int Column;

            /// <summary>
            /// Matches an entry whose Row and Column equal the cursor's current row and column;
            /// entries holding -1 never match, since the walk starts at 1.
            /// </summary>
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
