/*
 * Builds PowerPoint word clouds. It checks the settings, posts them to a remote service, turns the
 * returned XML layout and base64 images into a FrameSequence, and then inserts either one textbox
 * per word or a single picture on the first selected slide. Every inserted shape gets the same
 * mark tag plus settings, weights and position tags, and FindWordCloudTag, FindShapesByTag and the
 * Read methods read these back to edit an existing cloud. Textbox positions can be corrected by
 * per-word offsets: RenderWordImages exports each word as coloured images, StoreWordBounds
 * measures and caches their edges, and InsertWordCloudShapes looks them up by font name. Other
 * helpers count words, save colour schemes to a local file, fetch word data and check a usage
 * quota.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
using PocketWordCloud = TaldeMex.PocketUIDlgs.PocketWordCloud;
using System.Drawing;
using System.Globalization;
using SyvoMex;
using WordCloudRequests;
using PresentationSettings;
using PowerPointTools2;
using PowerPointClipboard;
using WordCloudRequests;
using WordCloudModels;
using Layout2;
using ShapeArrangement;
using SlideAnimation2;
using Conversion;
using Hashing;
using ApiClient;
using RemoteConfig;
using Downloads;
using ActivityLogging;
using MachineId;

namespace PowerPointWordCloud
{
    /// <summary>
    /// Every member is static. The only shared state is the bounds cache below, which lasts for the
    /// life of the process and is not synchronised.
    /// </summary>
    internal class WordCloudHelper
    {
        /// <summary>
        /// Outer key is the string given to StoreWordBounds; InsertWordCloudShapes reads it back
        /// using config.FontName. Inner key is the word text. A repeated word replaces its earlier
        /// factors.
        /// </summary>
        static Dictionary<string, Dictionary<string, ScaleFactors>> _cacheWordsInfo = new Dictionary<string, Dictionary<string, ScaleFactors>>();

        /// <summary>
        /// Point size at which RenderWordImages draws each word. MeasureWordBounds divides by
        /// defaultFontSize / 100, so the stored offsets are normalised to 100 pt, and
        /// InsertWordCloudShapes scales them back by FontSize / 100.
        /// </summary>
        static internal float defaultFontSize = 100;

        /// <summary>
        /// Walks the selection and stops at the first shape whose mark tag is non-empty and whose
        /// type tag parses as a WordCloudType. sel_shape is null unless such a shape is found.
        /// </summary>
        static internal string FindWordCloudTag(ShapeRange selectedShapes, out PocketWordCloud.WordCloudType wcType, out Shape sel_shape)
        {
            wcType = PocketWordCloud.WordCloudType.Unkown;
            sel_shape = null;
            string mark = "";
            
            foreach (Shape shape in selectedShapes)
            {
                // mark is overwritten on every pass. With no match, the result is the tag of the
                // last shape in the range, which may be empty or may belong to a shape whose type
                // tag did not parse.
                mark = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_mark);

                if (!string.IsNullOrEmpty(mark))
                {
                    string settingtp = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_settingtp);

                    // A failed Enum.TryParse sets wcType to the enum's default value. So once a
                    // marked shape with an unparsable type is seen, wcType no longer holds the
                    // initial Unkown. Numeric strings also parse.
                    if (Enum.TryParse(settingtp, out wcType))
                    {
                        sel_shape = shape;
                        break;
                    }
                }
            }

            return mark;
        }

        /// <summary>
        /// Same as FindWordCloudTag, but drops the matched shape.
        /// </summary>
        static internal string GetWordCloudTag(ShapeRange selectedShapes, out PocketWordCloud.WordCloudType wcType)
        {
            Shape tmp = null;
            return FindWordCloudTag(selectedShapes, out wcType, out tmp);
        }

        /// <summary>
        /// Rebuilds the settings of a text-shape cloud from one of its shapes. The settings tag is
        /// parsed first, then the weights tag, so weight parsing runs on the already-configured
        /// object. Layout values come from ReadShapeLayout.
        /// </summary>
        static internal OverlayConfig ReadTextShapeData(Shape shape, out int index, out int order, out Point position)
        {
            OverlayConfig res = new OverlayConfig();
            string wcsetting_text = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_settingtxt);
            res.ParseConfigString(wcsetting_text);

            string weights = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_wordsCount);
            res.ParseWeights(weights);

            // The layout tags are independent of the config, so reading them last does not change
            // what the config holds.
            ReadShapeLayout(shape, out index, out order, out position);
            return res;
        }

        /// <summary>
        /// Rebuilds the settings of a picture-based cloud. It exports every sibling shape that
        /// carries icon info as an image and package file and records the path, new/old flag and
        /// index in matching positions of Tags, Names and Indexes.
        /// </summary>
        static internal ShapeSettings ReadPictureShapeData(Shape shape, out int index, out int order, out Point position)
        {
            ShapeSettings res = new ShapeSettings();
            string wcsetting_text = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_settingtxt);
            res.Deserialize(wcsetting_text);

            string wcmark = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_mark);
            // Siblings are found by the shared mark, on the first selected slide only. The shape
            // passed in is included if it carries icon info.
            List<Shape> relatedShapes = FindShapesByTag(wcmark);
            List<string> handled = new List<string>();
            foreach (Shape item in relatedShapes)
            {
                string info = PowerPointHelpers.GetShapeTagValue(item, TagList.wordcloud_iconinfo);
                if (string.IsNullOrEmpty(info))
                {
                    continue;
                }

                bool isNew = false;
                int itemIndex = 1;
                float width = 100f;
                float height = 100f;
                // Icon info is a comma list: id, a bool new flag, an int index, and optionally
                // width and height. Entries with fewer than three parts, or with a bad bool or
                // int, are skipped.
                string[] parts = info.Split(',');
                // handled tracks ids, so when several shapes share one id only the first is
                // exported.
                if (parts.Length >= 3 && !handled.Contains(parts[0]) && bool.TryParse(parts[1], out isNew) && int.TryParse(parts[2], out itemIndex))
                {
                    handled.Add(parts[0]);
                    // With only three parts, the shape is exported at the 100 x 100 defaults. If a
                    // fourth or fifth part fails to parse, TryParse sets that size to 0.
                    if (parts.Length >= 5)
                    {
                        float.TryParse(parts[3], out width);
                        float.TryParse(parts[4], out height);
                    }

                    // The shape is straightened and set to its stored size before export so the
                    // image matches the stored size. The original values are saved first so they
                    // can be put back afterwards.
                    float oldRotation = item.Rotation;
                    float oldWidth = item.Width;
                    float oldHeight = item.Height;
                    item.Rotation = 0f;
                    item.Width = width;
                    item.Height = height;

                    // A new GUID name keeps each export separate. The package file shares the base
                    // name and gets a .png extension.
                    string imagePath = GetTempFolder() + "\\" + Guid.NewGuid().ToString("N") + ".jpg";
                    string packagePath = GetPngPath(imagePath);
                    // Both paths are made absolute and lower-cased before use. The stored Tags
                    // entry is this normalised path.
                    imagePath = new FileInfo(imagePath).FullName.ToLower();
                    packagePath = new FileInfo(packagePath).FullName.ToLower();
                    // The three lists are appended together and only on a successful export, which
                    // keeps their indexes aligned. The package save runs only in that case too.
                    if (PowerPointHelper2.ExportShape(item, imagePath, true, 0, 0) == SyvoMex.HRESULT.S_OK)
                    {
                        res.Tags.Add(imagePath);
                        res.Names.Add(isNew ? "new" : "old");
                        res.Indexes.Add(itemIndex);
                        PowerPointHelper2.SaveShapeAsPackage(item, packagePath);
                    }

                    // Restores size before rotation, the reverse of the order in which they were
                    // changed above.
                    item.Width = oldWidth;
                    item.Height = oldHeight;
                    item.Rotation = oldRotation;
                }
            }

            ReadShapeLayout(shape, out index, out order, out position);
            return res;
        }

        /// <summary>
        /// Reads the animation index and the "order,x,y" position tag. Missing or malformed parts
        /// keep the defaults: index -1, order 0, position (0,0).
        /// </summary>
        static internal void ReadShapeLayout(Shape shape, out int index, out int order, out Point position)
        {
            index = -1;
            position = Point.Empty;
            order = 0;

            string content = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_wordmark);
            // int.TryParse sets index to 0 when it fails, so a missing wordmark tag gives 0, not
            // the -1 assigned above.
            int.TryParse(content, out index);

            // The position tag is written by the insert methods as OffsetX, OffsetY, Duration, so
            // those three values come back here as order, X and Y. Each part is parsed separately,
            // so one bad part leaves only its own default.
            string temp = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_pos);
            if (!string.IsNullOrEmpty(temp))
            {
                string[] parts = temp.Split(',');
                if (parts.Length >= 3)
                {
                    int parsedOrder;
                    if (int.TryParse(parts[0], out parsedOrder))
                    {
                        order = parsedOrder;
                    }

                    int parsedX;
                    if (int.TryParse(parts[1], out parsedX))
                    {
                        position.X = parsedX;
                    }

                    int parsedY;
                    if (int.TryParse(parts[2], out parsedY))
                    {
                        position.Y = parsedY;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every shape on the first selected slide whose mark tag equals mark. An empty
        /// mark, or no selected slide, gives an empty list.
        /// </summary>
        static internal List<Shape> FindShapesByTag(string mark)
        {
            List<Shape> res = new List<Shape>();
            if (!string.IsNullOrEmpty(mark) && PowerPointHelpers.HasSelectedSlides(null))
            {
                // The selected-slides collection is indexed from 1, so [1] is the first selected
                // slide.
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                foreach (Shape shape in slide.Shapes)
                {
                    string value = PowerPointHelpers.GetShapeTagValue(shape, TagList.wordcloud_mark);
                    if (value == mark)
                    {
                        res.Add(shape);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Swaps the extension for .png on the full path; for example "C:\t\a.jpg" becomes
        /// "C:\t\a.png". A path without an extension simply has ".png" appended.
        /// </summary>
        static internal string GetPngPath(string path)
        {
            FileInfo info = new FileInfo(path);
            string res = info.FullName;
            res = res.Substring(0, res.Length - info.Extension.Length) + ".png";
            return res;
        }

        static internal string GetTempFolder()
        {
            // Path.GetTempPath ends with a separator, so this gives "<temp>\wordcloud" with no
            // trailing separator. Callers add "\\" themselves.
            string path = Path.GetTempPath() + @"wordcloud";
            PathHelper.DirectoryCreate(path);
            return path;
        }

        /// <summary>
        /// Posts the cloud settings as a multipart form and fills frames from the reply: one
        /// PlacedText per layout element, plus the main image and an optional border image. Errors
        /// come back as a failed BaseResult rather than as exceptions.
        /// </summary>
        static internal SyvoMex.BaseResult SendWordCloudRequest(OverlayConfig config, out FrameSequence frames)
        {
            frames = new FrameSequence();
            // Checks run before any request: connectivity, then the image file, then the word
            // text. The first check that fails decides the message.
            if (!FileDownloader.IsInternetConnected())
            {
                return new SyvoMex.BaseResult(false, "网络连接失败，请检查网络后重试。");
            }
            // When Enabled is set, Title must be an existing file. Title is always passed to the
            // upload as the file argument.
            if (config.Enabled && !File.Exists(config.Title))
            {
                return new SyvoMex.BaseResult(false, string.Format("找不到图片文件：{0}", config.Title));
            }
            // Without Enabled, Subtitle is required and is sent below as word_source.
            if (!config.Enabled && string.IsNullOrEmpty(config.Subtitle))
            {
                return new SyvoMex.BaseResult(false, "词云文字内容不能为空。");
            }

            try
            {
                // Numbers are turned into strings with ToString() under the current culture. model
                // is always sent as "old" here.
                var parameters = new Dictionary<string, string>();
                parameters.Add("words", config.GetWordsText());
                parameters.Add("shape", config.ShapeType.ToString());
                parameters.Add("repeat", config.RepeatCount.ToString());
                parameters.Add("font", config.FontName);
                parameters.Add("spacing", config.Spacing.ToString());
                parameters.Add("model", "old");
                parameters.Add("opacity", config.Opacity.ToString());
                parameters.Add("width", config.Width.ToString());
                parameters.Add("height", config.Height.ToString());
                parameters.Add("buffer", config.BufferSize2().ToString());
                parameters.Add("color", config.GetColorsHtml());
                if (!config.Enabled)
                {
                    parameters.Add("word_source", config.Subtitle);
                }
                parameters.Add("scale", config.Scale.ToString());
                if (config.BorderColor != Color.Empty)
                {
                    parameters.Add("border_color", config.GetBorderColorHex());
                }

                // agent_code is sent only when a client id is set.
                if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                {
                    parameters.Add("agent_code", UpdateService.UpdateManager.GetInstance().ClientId);
                }

                var objUC = UpdateService.UpdateManager.GetInstance();
                // If the installer args are empty, they are set to the machine id and kept on the
                // shared UpdateManager, so later requests and CheckUsageQuota send the same
                // customerID.
                if (objUC.GetInstallerArgs() == "")
                {
                    objUC.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }
                parameters.Add("customerID", objUC.GetInstallerArgs());

                // The reply is JSON with status, content and msg. content is itself a JSON string,
                // so it is deserialized a second time below.
                string strsResult = RequestHelper.UploadMultipartForm(config.Title, SettingsLoader.GetWordCloudUrl(), parameters, null, null);
                Dictionary<string, object> objReturn = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(strsResult);
                int status = 0;
                // status is 200 only when the key exists and parses. A missing key or a parse
                // failure leaves it at 0, which leads to the error branch.
                if (objReturn.ContainsKey("status") && int.TryParse(objReturn["status"].ToString(), out status) && status == 200)
                {
                    var objContent = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(objReturn["content"].ToString());
                    if (objContent.ContainsKey("layout"))
                    {
                        XmlDocument document = new XmlDocument();
                        document.XmlResolver = null;
                        // With XmlResolver set to null, external DTDs and entities are not fetched
                        // while the layout is loaded.
                        document.LoadXml(objContent["layout"].ToString());
                        XmlElement root = document.DocumentElement;
                        // 0.75 is 72/96, the same pixel-to-point factor used elsewhere in this
                        // file. For example, x = 200 becomes 150, and a size of 41 becomes
                        // (int)30.75 = 30.
                        float ratio = 0.75f;
                        if (root != null && root.HasChildNodes)
                        {
                            XmlElement node = root.FirstChild as XmlElement;
                            // Walks siblings from the first child. The loop stops at the first
                            // sibling that is not an element, such as whitespace text or a
                            // comment. A missing numeric attribute makes float.Parse throw, and
                            // the outer catch handles it.
                            while (node != null)
                            {
                                PlacedText word = new PlacedText();
                                word.Content = node.GetAttribute("text");
                                word.X = (int)(float.Parse(node.GetAttribute("x"), CultureInfo.InvariantCulture) * ratio);
                                word.Y = (int)(float.Parse(node.GetAttribute("y"), CultureInfo.InvariantCulture) * ratio);
                                word.FontSize = (int)(float.Parse(node.GetAttribute("size"), CultureInfo.InvariantCulture) * ratio);
                                // Only the exact value "horizontal" gives 0°. Any other direction
                                // is treated as vertical, 90°.
                                word.Angle = node.GetAttribute("direction") == "horizontal" ? 0 : 90;
                                word.Size = new SizeF(float.Parse(node.GetAttribute("width"), CultureInfo.InvariantCulture) * ratio, float.Parse(node.GetAttribute("height"), CultureInfo.InvariantCulture) * ratio);
                                word.Note = config.FontName;
                                word.Hint = config.Tag;

                                int red = 0;
                                int green = 0;
                                int blue = 0;
                                // Colour is an "r,g,b" string. With fewer than three parts, or a
                                // part that does not parse, that channel stays 0, so the fallback
                                // is black.
                                string[] rgb = node.GetAttribute("color").Split(',');
                                if (rgb.Length >= 3)
                                {
                                    int.TryParse(rgb[0], out red);
                                    int.TryParse(rgb[1], out green);
                                    int.TryParse(rgb[2], out blue);
                                }
                                // A channel outside 0–255 makes FromArgb throw, and the whole
                                // request then fails through the catch below.
                                word.Color = Color.FromArgb(red, green, blue);

                                node = node.NextSibling as XmlElement;
                                frames.Add(word);
                            }
                        }
                    }

                    if (objContent.ContainsKey("image"))
                    {
                        // The base64 image becomes the sequence's first image, which Init and
                        // InsertWordCloudPicture later size from.
                        byte[] data = Convert.FromBase64String(objContent["image"].ToString());
                        using (MemoryStream ms = new MemoryStream(data))
                        using (Bitmap tmp = new Bitmap(ms))
                        {
                            // The bitmap is copied because a GDI+ bitmap loaded from a stream
                            // needs that stream to stay open, and both are disposed at the end of
                            // this block.
                            frames.FirstImage(new Bitmap(tmp));
                        }
                    }

                    // The border image is taken only when a border colour was asked for, even if
                    // the reply contains one.
                    if (config.BorderColor != Color.Empty && objContent.ContainsKey("border_image"))
                    {
                        byte[] data = Convert.FromBase64String(objContent["border_image"].ToString());
                        using (MemoryStream ms = new MemoryStream(data))
                        using (Bitmap tmp = new Bitmap(ms))
                        {
                            frames.SecondImage(new Bitmap(tmp));
                        }
                    }

                    // Relies on BaseResult's implicit conversion from bool to report success.
                    return true;
                }

                if (status != 200)
                {
                    // The failure message includes the status and, if present, the server's msg.
                    // Any content text is written to the activity log under "WordCloud" before the
                    // failure is returned.
                    string msg = objReturn.ContainsKey("msg") ? string.Format("生成词云失败(错误代码:{0}) ({1})。", status, objReturn["msg"].ToString()) : string.Format("生成词云失败(错误代码:{0})。", status);
                    string content = objReturn.ContainsKey("content") ? objReturn["content"].ToString() : "";
                    if (!string.IsNullOrEmpty(content))
                    {
                        XmlActivityLogger.GetInstance().WriteEntry("WordCloud", content, false);
                    }
                    return new SyvoMex.BaseResult(false, msg);
                }
            }
            catch (Exception exp)
            {
                // Covers network, JSON, XML, base64 and bitmap errors alike. The exception is kept
                // in the result.
                return new SyvoMex.BaseResult(false, exp.Message, exp);
            }
            return false;
        }

        /// <summary>
        /// Adds the border picture (if any) and one textbox per word to the first selected slide,
        /// tags them all alike, selects them, and optionally animates them. The undo entry is
        /// started before any shape is added.
        /// </summary>
        static internal SyvoMex.BaseResult InsertWordCloudShapes(FrameSequence frames, OverlayConfig config, int animationIndex = -1, string mark = "")
        {
            try
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    PowerPointHelpers.StartUndoEntry();
                    // Fills in the offsets when OffsetX is 0. It reads FirstImage, so the sequence
                    // must hold an image at that point.
                    Init(ref frames);
                    // May be null when no bounds were stored for this font. In that case every
                    // word uses the centring fallback below.
                    Dictionary<string, ScaleFactors> wordBounds = GetCachedWordBounds(config.FontName);
                    // Reusing the mark passed in lets a regenerated cloud keep the identity of the
                    // one it replaces. Otherwise a new GUID becomes the group mark.
                    string d = string.IsNullOrEmpty(mark) ? Guid.NewGuid().ToString("N") : mark;
                    string e = PocketWordCloud.WordCloudType.TextShape.ToString();
                    string weights = config.SerializeWeights();
                    string settings = config.ToConfigString();
                    List<Shape> shapes = new List<Shape>();
                    Slide slide = PowerPointHelpers.GetSelectedSlides()[1];

                    // The border picture is added first and sized in points (pixels × 72 / 96), at
                    // the same OffsetY/Duration origin as the words.
                    if (frames.SecondImage() != null)
                    {
                        string f = GetTempFolder() + "\\" + Guid.NewGuid().ToString("N") + ".jpg";
                        frames.SecondImage().Save(f);
                        Shape h = ShapeArranger.GetInstance().AddPictureFromFile(f, frames.OffsetY, frames.Duration, frames.SecondImage().Width * 72 / 96, frames.SecondImage().Height * 72 / 96, false);
                        // The temporary file is deleted as soon as the picture has been added. A
                        // failed delete is ignored.
                        if (File.Exists(f))
                        {
                            try
                            {
                                File.Delete(f);
                            }
                            catch { }
                        }
                        // Each shape gets the same set of tags as the word textboxes below, plus
                        // the border colour. This lets FindShapesByTag and ReadTextShapeData
                        // recover the cloud from any of its shapes.
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_mark, d);
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_settingtp, e);
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_setecolor, config.GetBorderColorHex());
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_wordsCount, weights);
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_settingtxt, settings);
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_wordmark, animationIndex.ToString());
                        // The position string is "OffsetX,OffsetY,Duration", which ReadShapeLayout
                        // reads back as order, X and Y.
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_pos, string.Format(@"{0},{1},{2}", frames.OffsetX, frames.OffsetY, frames.Duration));
                        shapes.Add(h);
                    }

                    foreach (PlacedText word in frames)
                    {
                        // Bounds apply only when the cache exists and holds this exact word text.
                        ScaleFactors bounds = wordBounds != null && !string.IsNullOrEmpty(word.Content) && wordBounds.ContainsKey(word.Content) ? wordBounds[word.Content] : null;
                        // The box starts at zero size with zero margins, and the auto-size set
                        // below grows it to fit the text.
                        Shape txtShape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 0, 0);
                        txtShape.TextFrame.MarginTop = 0;
                        txtShape.TextFrame.MarginBottom = 0;
                        txtShape.TextFrame.MarginLeft = 0;
                        txtShape.TextFrame.MarginRight = 0;
                        txtShape.TextFrame.TextRange.Text = word.Content;
                        // Sizes below 1 are raised to 1.
                        txtShape.TextFrame.TextRange.Font.Size = word.FontSize < 1f ? 1f : (float)word.FontSize;
                        txtShape.TextFrame.TextRange.Font.NameAscii = word.Note;
                        if (!string.IsNullOrEmpty(word.Hint))
                        {
                            // The far-east font is set through TextFrame2 and only when a Hint is
                            // given. Otherwise that script keeps PowerPoint's default.
                            txtShape.TextFrame2.TextRange.Font.NameFarEast = word.Hint;
                        }
                        txtShape.TextFrame.AutoSize = Microsoft.Office.Interop.PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText;
                        txtShape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                        // The angle is negated, so a vertical word (90) is rotated by -90 degrees.
                        txtShape.Rotation = -(float)word.Angle;
                        // OffsetY is the slide's left origin and Duration its top origin, as set
                        // by Init. Word coordinates are already in points.
                        txtShape.Left = frames.OffsetY + word.X;
                        txtShape.Top = frames.Duration + word.Y;
                        // With no measured bounds, the text is centred in the server's box. For
                        // example, Size.Width 80 with BoundWidth 60 adds (80 - 60/1.2)/2 = 15, and
                        // Size.Height 40 with BoundHeight 30 adds (40 - 36)/2 = 2.
                        if (bounds == null)
                        {
                            txtShape.Left += (int)((word.Size.Width - txtShape.TextFrame.TextRange.BoundWidth / 1.2) / 2d);
                            txtShape.Top += (int)((word.Size.Height - txtShape.TextFrame.TextRange.BoundHeight * 1.2) / 2d);
                        }
                        else
                        {
                            // Measured offsets are per 100 pt in pixels, so they are scaled to the
                            // word's size and to points. For example, FontSize 50 with ScaleB 12
                            // gives 0.5 × 12 × 0.75 = 4.5 pt. Vertical words use ScaleB and ScaleC
                            // in place of ScaleA and ScaleB.
                            float offsetLeft = word.FontSize / 100f * (word.Angle == 90d ? bounds.ScaleB : bounds.ScaleA) * 72f / 96f;
                            float offsetTop = word.FontSize / 100f * (word.Angle == 90d ? bounds.ScaleC : bounds.ScaleB) * 72f / 96f;
                            txtShape.Left -= offsetLeft;
                            txtShape.Top -= offsetTop;
                        }
                        // Rotation turns the box about its centre, so Left and Top are shifted to
                        // put the visible box where the unrotated one was. For example, width 100
                        // and height 30 move Left by -35 and Top by +35.
                        if (word.Angle == 90d)
                        {
                            txtShape.Left = (txtShape.Height - txtShape.Width) / 2f + txtShape.Left;
                            txtShape.Top = (txtShape.Width - txtShape.Height) / 2f + txtShape.Top;
                        }
                        // The colour goes through ColorMatcher.ToBgrHex before being set on the
                        // RGB property.
                        txtShape.TextFrame.TextRange.Font.Color.RGB = ColorMatcher.ToBgrHex(word.Color);
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_mark, d);
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_settingtp, e);
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_wordsCount, weights);
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_settingtxt, settings);
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_wordmark, animationIndex.ToString());
                        PowerPointHelpers.SetShapeTag(txtShape, TagList.wordcloud_pos, string.Format(@"{0},{1},{2}", frames.OffsetX, frames.OffsetY, frames.Duration));
                        shapes.Add(txtShape);
                    }

                    ShapeArranger.GetInstance().SelectShapes(shapes);
                    // -1 means no animation. Otherwise all new shapes are animated with that index
                    // and an Office command is run.
                    if (animationIndex != -1)
                    {
                        ShapeAnimator.GetInstance().AnimateShapes(slide, shapes, animationIndex);
                        PowerPointHelpers.RunOfficeCommand();
                    }
                    return true;
                }
                // No shapes are added and no undo entry is started when no slide is selected.
                return new SyvoMex.BaseResult(false, "请先选择一页幻灯片。");
            }
            catch (System.Exception ex)
            {
                return new SyvoMex.BaseResult(false, ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the rendered image as a single picture, centred by Init, and tags it as a
        /// TextPicture cloud. Unlike InsertWordCloudShapes, there is no slide check here: with no
        /// slide selected, Init puts it at 0,0.
        /// </summary>
        static internal SyvoMex.BaseResult InsertWordCloudPicture(FrameSequence frames, OverlayConfig config, string mark = "")
        {
            try
            {
                // FirstImage must be non-null: both Init and the Save below read it.
                Init(ref frames);
                string d;
                if (string.IsNullOrEmpty(mark))
                {
                    d = Guid.NewGuid().ToString("N");
                }
                else
                {
                    d = mark;
                }
                string e = PocketWordCloud.WordCloudType.TextPicture.ToString();
                string f = GetTempFolder() + "\\" + Guid.NewGuid().ToString("N") + ".jpg";

                frames.FirstImage().Save(f);
                // -1 for width and height is passed so the picture keeps the size
                // AddPictureFromFile gives it.
                Shape h = ShapeArranger.GetInstance().AddPictureFromFile(f, frames.OffsetY, frames.Duration, -1, -1, false);

                if (File.Exists(f))
                {
                    try
                    {
                        System.IO.File.Delete(f);
                    }
                    catch { }
                }

                // Tags are set only if a picture was created. The method reports success either
                // way.
                if (h != null)
                {
                    PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_mark, d);
                    PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_settingtp, e);
                    PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_pos, string.Format(@"{0},{1},{2}", frames.OffsetX, frames.OffsetY, frames.Duration));
                    if (config != null)
                    {
                        // An empty weights string is not written, so an older weights tag on a
                        // reused shape is left unchanged.
                        string temp = config.SerializeWeights();
                        if (!string.IsNullOrEmpty(temp))
                        {
                            PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_wordsCount, temp);
                        }
                        PowerPointHelpers.SetShapeTag(h, TagList.wordcloud_settingtxt, config.ToConfigString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                return new SyvoMex.BaseResult(false, ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Turns punctuation into spaces and collapses runs of spaces. For example, "Hi, there...!"
        /// becomes "Hi there " (leading and trailing spaces are not trimmed). Null or empty input
        /// is returned as is.
        /// </summary>
        static internal string RemovePunctuation(string phrase)
        {
            if (!string.IsNullOrEmpty(phrase))
            {
                string[] chars = { ",", ".", "?", "'", ";", "#", "/", "$", "/", "@", ":", "!", "(", ")", "/", "/", "/", "/", "%", "~", "[", "]", "<", ">", "“", "”", "(", ")", "@", ";", "'", "。", "，", "？", "：", "‘", "’" };
                // The class subtraction [\p{P}-[.]] matches every Unicode punctuation character
                // except '.', and each run of them becomes one space.
                phrase = Regex.Replace(phrase, @"[\p{P}-[.]]+", " ");
                // The list then covers '.' and symbols the regex class leaves alone, such as $, <,
                // > and ~. Duplicate entries only repeat a replacement.
                foreach (string c in chars)
                {
                    phrase = phrase.Replace(c, " ");
                }
                // Replacing "  " repeatedly shrinks any run of spaces to a single space.
                while (phrase.IndexOf("  ") >= 0)
                {
                    phrase = phrase.Replace("  ", " ");
                }
            }
            return phrase;
        }

        /// <summary>
        /// Exact whole-string match against single characters, so longer words that contain one of
        /// them are kept.
        /// </summary>
        static internal bool IsStopWord(string word)
        {
            string[] stopWords = { "我", "你", "他", "她", "它", "是", "在", "这", "走", "上",
                               "下", "那", "的", "了", "一", "啊", "哦", "个", "哈", "型",
                               "地", "发", "不", "小", "和", "么", "大", "就", "动", "装",
                               "也"};
            return stopWords.Contains(word);
        }

        /// <summary>
        /// Returns word → count. It uses the pre-counted form when check mode applies, otherwise
        /// splits punctuation-free text on spaces, or, with onlytxt, asks PowerPoint for word
        /// ranges. Stop words and empty keys are dropped in both text modes.
        /// </summary>
        static internal Dictionary<string, int> CountWords(string txt, bool onlytxt = false, bool checkmode = false)
        {
            Dictionary<string, int> res = new Dictionary<string, int>();

            if (string.IsNullOrEmpty(txt))
            {
                return res;
            }

            // Check mode accepts a pre-counted "word,count;word,count" list. A count of 0 or
            // below, or one that does not parse, becomes 1. A repeated word keeps its last count.
            // An entry without a comma is dropped. If nothing is parsed, the text is counted
            // as plain text.
            if (checkmode && txt.Contains("?count=") && txt.Contains(";"))
            {
                string[] arrayWords = txt.Split(';');
                foreach (string strWord in arrayWords)
                {
                    string[] parts = strWord.Split(',');
                    if (parts.Length > 1)
                    {
                        int count = 1;
                        if (int.TryParse(parts[1], out count) && count > 0)
                        {
                            res[parts[0]] = count;
                        }
                        else
                        {
                            res[parts[0]] = 1;
                        }
                    }
                }
            }

            // A result here can only come from check mode, so the plain-text counting below is
            // skipped.
            if (res.Count > 0)
            {
                return res;
            }

            txt = RemovePunctuation(txt);

            if (!onlytxt)
            {
                // Splitting on single spaces works because RemovePunctuation has already collapsed
                // runs of spaces. For example, "a b a" gives {a:2, b:1}.
                string[] strArray = txt.Split(' ');
                foreach (string str in strArray)
                {
                    string key = str.Trim();
                    if (!string.IsNullOrEmpty(key) && !IsStopWord(key))
                    {
                        if (res.ContainsKey(key))
                        {
                            res[key] = res[key] + 1;
                        }
                        else
                        {
                            res.Add(key, 1);
                        }
                    }
                }
            }
            else
            {
                // Word splitting is left to the word ranges of a temporary textbox. With no slide
                // selected, this mode returns an empty result.
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    Microsoft.Office.Interop.PowerPoint.Slide sds = PowerPointHelpers.GetSelectedSlides()[1];
                    // The temporary box is placed far off the slide at -1000,-1000 and deleted
                    // after counting.
                    Microsoft.Office.Interop.PowerPoint.Shape txtShape = sds.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, -1000, -1000, 100, 100);
                    txtShape.TextFrame2.TextRange.Text = txt;
                    List<Microsoft.Office.Core.TextRange2> lstTxtRng = ShapeArranger.GetInstance().GetWordsOfShape(txtShape);
                    foreach (var w in lstTxtRng)
                    {
                        var the_word = w.TrimText().Text;
                        if (!string.IsNullOrEmpty(the_word) && !IsStopWord(the_word))
                        {
                            if (res.ContainsKey(the_word))
                            {
                                res[the_word] = res[the_word] + 1;
                            }
                            else
                            {
                                res.Add(the_word, 1);
                            }
                        }
                    }
                    txtShape.Delete();
                }
            }
            return res;
        }

        /// <summary>
        /// The file lives in the "wordcloud" folder under the local data path. The folder is
        /// created if missing.
        /// </summary>
        private static string GetWordColorsFilePath()
        {
            string path = PowerPointHelpers.GetInstance().GetLocalDataPath() + "wordcloud\\";
            PathHelper.DirectoryCreate(path);
            return path + "ColorCellsInfo";
        }

        /// <summary>
        /// 保存每个字对应的色块具体颜色
        /// </summary>
        static internal void SaveColorScheme(List<List<Color>> saveWords)
        {
            try
            {
                // Each scheme is written as HTML colours joined by ';', encoded through
                // FileHashHelper.EncodeText, and schemes are separated by "&&", the same format
                // LoadColorScheme splits on.
                StringBuilder sb = new StringBuilder();
                foreach (List<Color> lstColor in saveWords)
                {
                    // ColorTranslator.ToHtml drops alpha and may give a colour name instead of
                    // "#RRGGBB". FromHtml accepts both forms when loading.
                    List<string> lstColorString = (from c in lstColor select ColorTranslator.ToHtml(c)).ToList();

                    string contentResult = FileHashHelper.EncodeText(string.Join(@";", lstColorString.ToArray()));
                    sb.Append(contentResult);
                    sb.Append(@"&&");
                }
                // Removes the separator left after the last scheme. An empty input list writes an
                // empty file.
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                string filePath = GetWordColorsFilePath();
                // The old file is removed and a new one is created. Any I/O or encoding error is
                // swallowed, leaving whatever state the failure left.
                if (File.Exists(filePath)) File.Delete(filePath);

                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(sb.ToString());
                        sw.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the saved colour schemes, or the built-in palettes when nothing could be read.
        /// Each scheme becomes one list of colours.
        /// </summary>
        static internal List<List<Color>> LoadColorScheme()
        {
            /*
             * 最终解析后的结果
             */
            List<string[]> backcolorString = new List<string[]>();
            
            string filePath = GetWordColorsFilePath();
            // The saved file is read only when the registry flag is set. The flag is set the first
            // time the built-in palettes are used below.
            if (File.Exists(filePath) && SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsInitWordColor)
            {
                // The file is read with the system's default ANSI encoding and is never explicitly
                // closed here.
                StreamReader sr = new StreamReader(filePath, Encoding.Default);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line)) continue;
                    // A line holds encoded schemes joined by '&&', as SaveColorScheme writes them;
                    // each decoded scheme splits its colours on ';' or ','.
                    foreach (string part in line.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string decoded = FileHashHelper.DecodeText(part);
                        // Decoded colours are split on ';' or ','.
                        string[] lstColorString = decoded.Split(';', ',');
                        backcolorString.Add(lstColorString);
                    }
                }
            }
            // Nothing read, because there is no file, the flag is off, or every line is empty,
            // falls back to the built-in list and marks the colours as initialised.
            if (backcolorString.Count <= 0)
            {
                SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.IsInitWordColor = true;
                backcolorString = new List<string[]>()
                {
                    new string[]{"#FFFF00","#FFFF33","#FFFF66","#FFFF99"},
                    new string[]{"#009999","#33FFFF","#00CCFF","#66FFFF"},
                    new string[]{"#339933"},
                    new string[]{"#008000"},
                    new string[]{"#CC0000"},
                    new string[]{"#FF6600"},
                    new string[]{"#FFFFFF","#F2F2F2"},
                    new string[]{"#000000","#262626"},
                    new string[]{"#956E5D","#785956"},
                    new string[]{"#D5B097","#C8A485"},
                    new string[]{"#0630ff","#12458b"},
                    new string[]{"#ff0632","#8b1230"},
                    new string[]{"#fdffb8","#bbbf61","#878b33"},
                    new string[]{"#ca61bb","#ca6161","#60cbf8"},
                    new string[]{"#0fa0e2","#3477aa","#2468c2"},
                    new string[]{"#e2555c","#cf4b53","#fec71c"},
                    new string[]{"#f5ba16","#8b1230","#c5e956"},
                    new string[]{"#e9f8ab","#f4fdc3","#f4fde4","#e2f7bd","#e9f8ab","#f4fdc3","#f4fde4","#e2f7bd"},
                    new string[]{"#e9f8ab","#f4fdc3","#f4fde4","#e2f7bd","#e9f8ab","#f4fdc3","#f4fde4","#e2f7bd"},
                    new string[]{"#fdc4f6","#fdd8dd","#fad9f8","#fbddd7","#fdc4f6","#fdd8dd","#fad9f8","#fbddd7"},
                    new string[]{"#f8c8af","#f7d7dc","#fed8b5","#f8d9c0","#f8c8af","#f7d7dc","#fed8b5","#f8d9c0"},
                    new string[]{"#c5c4f9","#c6e3ed","#c5e5e9","#c4f9f7","#c5c4f9","#c6e3ed","#c5e5e9","#c4f9f7"},
                    new string[]{"#25ad74","#60c4af","#8cadc8","#c38c8e","#25ad74","#60c4af","#8cadc8","#c38c8e"},
                    new string[]{"#45a7b2","#9090cc","#c0adda","#a99eb8","#45a7b2","#9090cc","#c0adda","#a99eb8"},
                    new string[]{"#eac5ed","#c18fd0","#c67ccc","#8f33ad","#eac5ed","#c18fd0","#c67ccc","#8f33ad"},
                    new string[]{"#8a57db","#7c7ae2","#6c57da","#310fa9","#8a57db","#7c7ae2","#6c57da","#310fa9"},
                    new string[]{"#c9e3ce","#e6f4bf","#acd99a","#95b283","#c9e3ce","#e6f4bf","#acd99a","#95b283"}
                };
            }
            List<List<Color>> res = new List<List<Color>>();
            // A scheme with any entry that FromHtml rejects is dropped as a whole rather than
            // partly kept.
            foreach (var scheme in backcolorString)
            {
                try
                {
                    List<Color> colors = (from a in scheme
                                          select ColorTranslator.FromHtml(a)).ToList();
                    res.Add(colors);
                }
                catch { }
            }
            return res;
        }

        /// <summary>
        /// Centres the first image on the slide, but only when OffsetX is 0. Otherwise the stored
        /// offsets are left as they are. OffsetY gets the left edge and Duration the top edge.
        /// </summary>
        private static void Init(ref FrameSequence a)
        {
            if (a.OffsetX == 0)
            {
                if (PowerPointHelpers.HasSelectedSlides(null))
                {
                    System.Drawing.SizeF size = PowerPointHelpers.GetSlideSize();
                    // The size is converted to points with integer division and centred. For
                    // example, a 960 x 540 slide with an 800 x 600 px image (600 x 450 pt) gives
                    // OffsetY 180 and Duration 45. Only Duration is clamped at 0; OffsetY can be
                    // negative.
                    a.OffsetY = (int)(size.Width - ((a.FirstImage().Width * 72 / 96))) / 2;
                    a.Duration = (int)(size.Height - ((a.FirstImage().Height * 72 / 96))) / 2;
                    if (a.Duration < 0)
                    {
                        a.Duration = 0;
                    }
                }
                else
                {
                    a.OffsetY = 0;
                    a.Duration = 0;
                }
            }
        }

        /// <summary>
        /// Fetches a word → value map from the words host with a signed GET request. It returns an
        /// empty dictionary on a null response, a non-200 status or any parsing error.
        /// </summary>
        static internal Dictionary<string, string> BuildServerParameters()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            string customerID = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
            string devicestring = PowerPointHelpers.GetInstance().GetEndpoint();
            string TimeStr = RequestHelper.UnixTimestampString(DateTime.Now);

            // get_content is the signature input. The literal "customerID" and the id are appended
            // directly, with no separator. For example, without username_enc or device it is
            // "username=customerID" + id + timestamp before hashing.
            string get_content = "username=";
            string dataCombin = "?function=ppt_word_cloud_data";
            string usernameenc = UpdateService.UpdateManager.GetInstance().CurrentVersion;
            if (!string.IsNullOrEmpty(usernameenc))
            {
                get_content += string.Format("&username_enc={0}", usernameenc);
                dataCombin += string.Format("&username_enc={0}", usernameenc);
                get_content += "customerID";
                get_content += customerID;
                dataCombin += string.Format("&username_cid={0}", customerID);
            }
            else
            {
                get_content += "customerID";
                get_content += customerID;
                dataCombin += string.Format("&customer={0}", customerID);
            }
            if (!string.IsNullOrEmpty(devicestring))
            {
                get_content += string.Format("&device={0}", devicestring);
                dataCombin += string.Format("&user_device={0}", devicestring);
            }
            // The same timestamp goes into both the signature and the get_time parameter, so the
            // signed string and the query stay in step.
            get_content += TimeStr;
            get_content = RequestHelper.ComputeMd5Hex(get_content);
            string urlConfig = SettingsLoader.GetWordsHost() + dataCombin + string.Format("&get_time={0}&get_content={1}", TimeStr, get_content);
            // The request is sent with a timeout value of 100000. The response object and its
            // stream are disposed after reading.
            dynamic jReturn = RequestHelper.SendGetRequest(urlConfig, new int?(100000), "", null, true);
            if (jReturn != null)
            {
                Stream stream = jReturn.GetResponseStream();
                if (stream != null)
                {
                    try
                    {
                        StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                        var strsResult = sr.ReadToEnd();
                        Dictionary<string, object> dicReader = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(strsResult);
                        int statuscode = 0;
                        // A missing status key throws KeyNotFoundException, which is swallowed
                        // below, and the result stays empty.
                        if (int.TryParse(dicReader["status"].ToString(), out statuscode) && statuscode == 200)
                        {
                            dicReader = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(dicReader["content"].ToString());
                            if (dicReader != null && dicReader.ContainsKey("words"))
                            {
                                Dictionary<string, object> objWords = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(dicReader["words"].ToString());
                                if (objWords != null)
                                {
                                    foreach (var k in objWords)
                                    {
                                        // Keys are unique in a JSON object, so this guard only
                                        // protects against repeats.
                                        if (!res.ContainsKey(k.Key))
                                        {
                                            res.Add(k.Key, k.Value.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                    ((IDisposable)stream).Dispose();
                }
                ((IDisposable)jReturn).Dispose();
            }
            return res;
        }

        /// <summary>
        /// Asks the server how much free use remains for this cloud type. It starts as success and
        /// becomes a failure on a used-up quota, a non-200 status or an exception.
        /// </summary>
        static internal SyvoMex.BaseResult CheckUsageQuota(PocketWordCloud.WordCloudType wcType, bool model)
        {
            int freenumber = 0;
            int maxnumbertoday = 0;

            var bsresult = new SyvoMex.BaseResult(true, "");
            try
            {
                string word_type = "";
                // Types outside these four send an empty word_type.
                if (wcType == PocketWordCloud.WordCloudType.TextShape)
                {
                    word_type = "text";
                }
                else if (wcType == PocketWordCloud.WordCloudType.TextPicture)
                {
                    word_type = "text_picture";
                }
                else if (wcType == PocketWordCloud.WordCloudType.IconShape)
                {
                    word_type = "icon";
                }
                else if (wcType == PocketWordCloud.WordCloudType.IconPicture)
                {
                    word_type = "icon_picture";
                }

                var cudcs3_params = new Dictionary<string, string>()
                {
                    {"word_type", word_type},
                    {"word_source", ""},
                    {"use_model",model?"new":"old"},
                };

                if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                {
                    cudcs3_params.Add("agent_code", UpdateService.UpdateManager.GetInstance().ClientId);
                }

                var objUC = UpdateService.UpdateManager.GetInstance();

                if (objUC.GetInstallerArgs() == "")
                {
                    objUC.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }

                cudcs3_params.Add("customerID", objUC.GetInstallerArgs());

                // Posted with signed parameters and a 5000 timeout value. A null response, or a
                // null stream, leaves the initial success result.
                dynamic jReturn = RequestHelper.PostSignedParams(SettingsLoader.GetQuaternaryText(), cudcs3_params, null, new int?(5000), "", Encoding.UTF8, null, true, true, true);
                if (jReturn != null)
                {
                    Stream stream = jReturn.GetResponseStream();
                    if (stream != null)
                    {
                        StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                        var strsResult = sr.ReadToEnd();
                        Dictionary<string, object> objReturn = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(strsResult);
                        int status = 0;
                        if (objReturn.ContainsKey("status") && int.TryParse(objReturn["status"].ToString(), out status) && status == 200)
                        {
                            var objContent = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(objReturn["content"].ToString());
                            if (objContent.ContainsKey("content"))
                            {
                                int.TryParse(objContent["content"].ToString(), out freenumber);
                            }
                            if (objContent.ContainsKey("vipmax"))
                            {
                                int.TryParse(objContent["vipmax"].ToString(), out maxnumbertoday);
                            }

                            // Fails when the used count exceeds the daily maximum or when no
                            // maximum is given. For example, content 3 and vipmax 5 passes, 6 and
                            // 5 fails, and a missing vipmax (0) always fails. Mark 1000 lets
                            // callers tell this case apart.
                            if (freenumber > maxnumbertoday || maxnumbertoday == 0)
                            {
                                bsresult = new SyvoMex.BaseResult(false, "当前免费作业已达上限，请试试VIP中心或明天再尝试。");
                                bsresult.Mark = 1000;
                            }
                        }
                        else if (status != 200)
                        {
                            // A non-200 reply gives a failure with the status and msg when msg is
                            // present, or a fixed message otherwise.
                            string msg = objReturn.ContainsKey("msg") ? string.Format("发生错误，操作结果可能不符合预期。((错误代码:{0}) ({1})。", status, objReturn["msg"].ToString()) : "免费额度已达上限，试试VIP额度或者明天再修改。";
                            bsresult = new SyvoMex.BaseResult(false, msg);
                        }
                        else
                        {
                            bsresult = false;
                        }
                    }

                    ((IDisposable)jReturn).Dispose();
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                bsresult = new SyvoMex.BaseResult(false, exp.Message, exp);
            }
            return bsresult;
        }

        /// <summary>
        /// Exports each distinct non-empty word as an image: blue text on a solid red fill at
        /// defaultFontSize, with zero margins and no wrapping. MeasureWordBounds depends on this
        /// colour pair. The result maps word → temp path. Words whose export fails are left out.
        /// The files are not deleted here.
        /// </summary>
        static internal SyvoMex.BaseResult RenderWordImages(List<string> words, string fontname, string farfontname, out Dictionary<string, string> imgsPath)
        {
            imgsPath = new Dictionary<string, string>();
            try
            {
                if (PowerPointHelpers.HasSelectedSlides(null) && words != null)
                {
                    //文档信息
                    Microsoft.Office.Interop.PowerPoint.Slide sds = PowerPointHelpers.GetSelectedSlides()[1];

                    foreach (var word in words)
                    {
                        // Repeated words are rendered only once, because the dictionary key must
                        // be unique.
                        if (string.IsNullOrEmpty(word) || imgsPath.ContainsKey(word))
                            continue;

                        Microsoft.Office.Interop.PowerPoint.Shape txtShape = sds.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 10, 10);
                        txtShape.TextFrame.MarginTop = 0;
                        txtShape.TextFrame.MarginBottom = 0;
                        txtShape.TextFrame.MarginLeft = 0;
                        txtShape.TextFrame.MarginRight = 0;
                        txtShape.TextFrame.TextRange.Text = word;
                        txtShape.TextFrame.TextRange.Font.Size = defaultFontSize;
                        txtShape.TextFrame.TextRange.Font.NameAscii = fontname;
                        if (!string.IsNullOrEmpty(farfontname))
                        {
                            txtShape.TextFrame2.TextRange.Font.NameFarEast = farfontname;
                        }
                        txtShape.TextFrame.AutoSize = Microsoft.Office.Interop.PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText;
                        txtShape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;

                        //设置颜色
                        txtShape.TextFrame.TextRange.Font.Color.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(0, 0, 255));
                        // The red fill marks the box edges and the blue text marks the glyph
                        // edges. FindEdges tells them apart with R == 255 and B > 50.
                        txtShape.Fill.Solid();
                        txtShape.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(255, 0, 0));

                        //先另存图片，然后通过图片作业
                        string tempSavePath = GetTempFolder() + "\\" + Guid.NewGuid().ToString("N") + ".jpg";
                        // The textbox is removed whether or not the export succeeded.
                        if (PowerPointHelper2.ExportShape(txtShape, tempSavePath, true, 0, 0) == SyvoMex.HRESULT.S_OK)
                        {
                            imgsPath.Add(word, tempSavePath);
                        }
                        txtShape.Delete();
                    }

                    return true;
                }

                return new SyvoMex.BaseResult(false, "当前演示文档或选中内容无效。");
            }
            catch (Exception exp)
            {
                return new SyvoMex.BaseResult(false, exp.Message, exp);
            }
        }

        /// <summary>
        /// Measures the rendered word images and merges the factors into the cache under
        /// defLayerPath. New values replace old ones for the same word. The cache is left unchanged
        /// if measuring reports failure.
        /// </summary>
        static internal SyvoMex.BaseResult StoreWordBounds(string defLayerPath, Dictionary<string, string> imgPathInfo)
        {
            try
            {
                Dictionary<string, ScaleFactors> infos;
                var bsresult = MeasureWordBounds(imgPathInfo, out infos);

                if ((bool)bsresult)
                {
                    Dictionary<string, ScaleFactors> winfos;
                    // The cache entry for defLayerPath is created on first use. Later calls add to
                    // it rather than replace it.
                    if (_cacheWordsInfo.ContainsKey(defLayerPath))
                    {
                        winfos = _cacheWordsInfo[defLayerPath];
                    }
                    else
                    {
                        winfos = new Dictionary<string, ScaleFactors>();
                        _cacheWordsInfo.Add(defLayerPath, winfos);
                    }

                    foreach (var item in infos)
                    {
                        if (winfos.ContainsKey(item.Key))
                        {
                            winfos[item.Key] = item.Value;
                        }
                        else
                        {
                            winfos.Add(item.Key, item.Value);
                        }
                    }
                }

                return bsresult;
            }
            catch (Exception ex)
            {
                return new SyvoMex.BaseResult(false, ex.Message);
            }
        }

        /// <summary>
        /// Returns null for an empty key or an unknown key. Callers must handle null.
        /// </summary>
        static internal Dictionary<string, ScaleFactors> GetCachedWordBounds(string defLayerPath)
        {
            Dictionary<string, ScaleFactors> infos = null;
            if (!string.IsNullOrEmpty(defLayerPath) && _cacheWordsInfo.ContainsKey(defLayerPath))
            {
                infos = _cacheWordsInfo[defLayerPath];
            }

            return infos;
        }


        /// <summary>
        /// For each existing image file, finds where the red fill and the blue text begin on the
        /// left, right and top, and stores the gaps as ScaleFactors divided by defaultFontSize /
        /// 100. Missing files are skipped. The result always reports success.
        /// </summary>
        static SyvoMex.BaseResult MeasureWordBounds(Dictionary<string, string> a, out Dictionary<string, ScaleFactors> b)
        {
            b = new Dictionary<string, ScaleFactors>();
            foreach (var img in a)
            {
                if (File.Exists(img.Value))
                {
                    // At the default size of 100, Scale is 1, so the factors are raw pixel
                    // differences.
                    float Scale = defaultFontSize / 100f;

                    using (Bitmap bitmap = new Bitmap(img.Value))
                    {
                        int left1 = -1;
                        int left2 = -1;
                        int right1 = -1;
                        int right2 = -1;
                        int top1 = -1;
                        int top2 = -1;
                        int bottom1 = -1;
                        int bottom2 = -1;
                        // The first value of each pair is the fill edge and the second the text
                        // edge. Either stays -1 when that colour is not found.
                        FindEdges(1, bitmap, out left1, out left2);
                        FindEdges(2, bitmap, out right1, out right2);
                        FindEdges(3, bitmap, out top1, out top2);
                        // Both bottom values are the bitmap height, so ScaleD is 0.
                        bottom1 = bitmap.Height;
                        bottom2 = bitmap.Height;

                        // Taking the minimum clamps left text that lies inside the fill to the
                        // fill edge. For example, fill 0 and text 5 gives ScaleA 0, while fill 3
                        // and text 1 gives -2.
                        left2 = System.Math.Min(left1, left2);
                        // Taking the maximum clamps text inside the fill to 0 and leaves positive
                        // ScaleC only when the text reaches past the right fill edge.
                        right2 = System.Math.Max(right1, right2);

                        // ScaleB is not clamped: text starting 12 rows below the fill's top gives
                        // 12, and text above the fill gives a negative value.
                        ScaleFactors info = new ScaleFactors
                        {
                            Label = img.Key,
                            ScaleA = (left2 - left1) / Scale,
                            ScaleB = (top2 - top1) / Scale,
                            ScaleC = (right2 - right1) / Scale,
                            ScaleD = (bottom2 - bottom1) / Scale
                        };
                        b.Add(img.Key, info);
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Finds two edges from one side of the bitmap. a is 1 for left, 2 for right, 3 for top and
        /// 4 for bottom. c is the first column or row with a pure-red (R == 255) pixel, and d is
        /// the first with a blue (B &gt; 50) pixel, both -1 if not found.
        /// </summary>
        static private void FindEdges(int a, Bitmap b, out int c, out int d)
        {
            bool walkingBack = false;
            d = -1;
            c = -1;
            int temp = -1;
            // Columns are scanned from the chosen side inward. A column is examined only when its
            // middle pixel is not fully transparent.
            if (a == 1 || a == 2)
            {
                bool fromLeft = a == 1;
                int column = fromLeft ? 0 : (b.Width - 1);
                while (true)
                {
                    if (!walkingBack)
                    {
                        Color pixel = b.GetPixel(column, b.Height / 2);
                        if (pixel.A != 0)
                        {
                            for (int i = 0; i < b.Height; i++)
                            {
                                Color pixel2 = b.GetPixel(column, i);
                                if (pixel2.A != 0)
                                {
                                    // Each of c and d is set once, at the first qualifying column.
                                    // The row loop stops when both are known.
                                    if (c == -1 && pixel2.R == 255)
                                    {
                                        c = column;
                                    }
                                    if (d == -1 && pixel2.B > 50)
                                    {
                                        d = column;
                                    }
                                    if (c >= 0 && d >= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (c >= 0 && d >= 0)
                            {
                                // If the fill comes before the text from this side, the scan is
                                // done. If the text starts at or before the fill, the scan turns
                                // back to follow the text outward.
                                if ((fromLeft && c < d) || (!fromLeft && c > d))
                                {
                                    break;
                                }
                                // From now on, each step goes back toward the starting side, and d
                                // is moved to every column that still contains blue.
                                walkingBack = true;
                            }
                        }
                    }
                    else
                    {
                        // d moves outward while blue is found. The first column without blue, or
                        // the bitmap edge, ends the scan.
                        temp = -1;
                        for (int j = 0; j < b.Height; j++)
                        {
                            Color pixel3 = b.GetPixel(column, j);
                            if (pixel3.A != 0 && pixel3.B > 50)
                            {
                                temp = column;
                                break;
                            }
                        }
                        if (temp == -1)
                        {
                            break;
                        }
                        d = temp;
                    }
                    // Step direction: +1 moving inward from the left, -1 moving inward from the
                    // right. After walkingBack is set, both directions are reversed so the scan walks
                    // back outward.
                    column += fromLeft ? (walkingBack ? (-1) : 1) : (-(walkingBack ? (-1) : 1));
                    // Leaving the bitmap on either side ends the scan. d then holds the outermost
                    // blue column reached.
                    if (column < 0)
                    {
                        break;
                    }
                    if (column >= b.Width)
                    {
                        return;
                    }
                }
            }
            else if (a == 3 || a == 4)
            {
                // Same scan as the column case but over rows, checking the middle column's pixel
                // and then every pixel across the row.
                bool fromTop = a == 3;
                int i = fromTop ? 0 : (b.Height - 1);
                while (true)
                {
                    if (!walkingBack)
                    {
                        Color pixel4 = b.GetPixel(b.Width / 2, i);
                        if (pixel4.A != 0)
                        {
                            for (int j = 0; j < b.Width; j++)
                            {
                                Color pixel5 = b.GetPixel(j, i);
                                if (pixel5.A != 0)
                                {
                                    if (c == -1 && pixel5.R == 255)
                                    {
                                        c = i;
                                    }
                                    if (d == -1 && pixel5.B > 50)
                                    {
                                        d = i;
                                    }
                                    if (c >= 0 && d >= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                            // The same order rule as for columns: fill before text ends the scan,
                            // otherwise rows are walked back to extend d.
                            if (c >= 0 && d >= 0)
                            {
                                if ((fromTop && c < d) || (!fromTop && c > d))
                                {
                                    break;
                                }
                                walkingBack = true;
                            }
                        }
                    }
                    else
                    {
                        temp = -1;
                        for (int j = 0; j < b.Width; j++)
                        {
                            Color pixel6 = b.GetPixel(j, i);
                            if (pixel6.A != 0 && pixel6.B > 50)
                            {
                                temp = i;
                                break;
                            }
                        }
                        if (temp == -1)
                        {
                            break;
                        }
                        d = temp;
                    }
                    i += fromTop ? (walkingBack ? (-1) : 1) : (-(walkingBack ? (-1) : 1));
                    // Row bounds end the scan the same way column bounds do.
                    if (i < 0)
                    {
                        break;
                    }
                    if (i >= b.Height)
                    {
                        return;
                    }
                }
            }
        }
    }
}
