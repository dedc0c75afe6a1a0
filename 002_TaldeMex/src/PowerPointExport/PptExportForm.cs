/*
 * Shows a small progress dialog that downloads a material file on a background thread and, once
 * the download completes, inserts the result into PowerPoint according to downloadInfo.Type. The
 * constructor registers the completion handler, OnLoad builds the request URL and starts the
 * download thread, and OnDownloadCompleted either closes the dialog on error or cancellation or
 * calls BuildPresentation, which moves itself onto the UI thread. Types "1" and "2" insert
 * downloaded files, "3" inserts a template, and "4" builds a scratch slide from the items passed
 * to SetSlides and merges it into the presentation. For type "4", SetSlides must run before the
 * download finishes, because slideItems is enumerated there.
 */
namespace PowerPointExport
{
    using c7o0L40WPjIf3As8H5C;
    using FbEQsLkKbXn1R0VNqyw;
    using hA1HCRmFsC1SQdrFN92;
    using hELM0hTxpOxKGh3GbL1;
    using h6ePoTmmfhNpn8WVWWL;
    using Ionic.Zip;
    using KBQfFZcsrg6laRtbchh;
    using Txl1TVadA6agwax7Du6;
    using TaldeMex.PAHelperTool.download_helper;
    using qF3LwjgmJIpqvu6EHwS;
    using SyvoMex;
    using static SyvoMex.TaldeMex;
    using SyvoMex.QuickControl;
    using SIresbrKVSMLqShqh6;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Windows.Forms;
    using veb6LsavKVluc0YWgOt;
    using WGIApS0qXpNc1hRCPov;
    using xXZJ1pUcK3TFvhQei55;
    using XVxU0UOkxhxKRn8m81X;

    /// <summary>
    /// Progress dialog whose lifetime covers one download and one insertion; BuildPresentation
    /// disposes it when the insertion is done.
    /// </summary>
    internal class PptExportForm : BaseForm
    {
        /// <summary>
        /// Created in the constructor from the same DownLoadInfo; its completed event drives
        /// OnDownloadCompleted.
        /// </summary>
        private FileDownloader downloader;
        /// <summary>
        /// Describes the request and the local target file; BuildUrl can write templateType back
        /// into it.
        /// </summary>
        private DownLoadInfo downloadInfo;
        /// <summary>
        /// Runs downloader.Download so the dialog stays responsive; buttonExit_Click aborts it if
        /// it is still alive.
        /// </summary>
        private Thread downloadThread;
        /// <summary>
        /// Content for type "4" only, supplied by SetSlides; each item is a text, picture or slide
        /// source.
        /// </summary>
        private List<SlideModel.SlideItem> slideItems;
        /// <summary>
        /// When false, only the random 25% split of words is skipped; over-wide words are still
        /// broken into lines.
        /// </summary>
        private bool allowSplit = true;
        /// <summary>
        /// When true, type "4" ignores the current slide size and uses 405 by 720 points.
        /// </summary>
        private bool portrait;
        private IContainer components;
        private GifPictureBox gifPictureBox;
        private StatusLabel labelDoing;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PptExportForm(DownLoadInfo info)
        {
            // Must run first, because labelDoing is assigned just below and would still be null
            // otherwise.
            this.InitializeComponent();
            this.downloader = new FileDownloader(info);
            this.downloadInfo = info;
            // Type "4" replaces both the caption and the status text set by InitializeComponent.
            if (info.Type == "4")
            {
                base.Text = "正在制作VIP会员特权";
                this.labelDoing.Text = "正在制作VIP会员特权";
            }
            // The completed event may fire on the download thread, so the handler must not touch
            // the UI directly.
            this.downloader.AddCompletedHandler(new AsyncCompletedEventHandler(this.OnDownloadCompleted));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download closes the dialog without inserting anything.
            if ((e.Error != null) || e.Cancelled)
            {
                // Close is queued through BeginInvoke so it runs on the UI thread, whatever thread
                // raised the event.
                base.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
            // BuildPresentation checks InvokeRequired itself, so calling it from any thread is
            // fine.
            this.BuildPresentation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This static property turns off WinForms cross-thread checking for every form in the
            // process, not just this one.
            Form.CheckForIllegalCrossThreadCalls = false;
            // The URL is built on the UI thread before the thread starts and is captured by the
            // lambda below.
            string strUrl = this.BuildUrl();
            // The thread's start argument goes unread; the lambda passes the captured URL and
            // downloadInfo.StrLocalFile to Download.
            this.downloadThread = new Thread(new ParameterizedThreadStart(s => this.downloader.Download(strUrl, this.downloadInfo.StrLocalFile, false)));
            this.downloadThread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // Abort is only attempted while the download is still running; a finished thread is
            // left alone.
            if (this.downloadThread.IsAlive)
            {
                this.downloadThread.Abort();
            }
            // The base handler runs in both cases after the thread check.
            base.buttonExit_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildUrl()
        {
            // One timestamp is reused for the rd parameter and as the tail of the encoded node
            // string.
            string timestamp = UrlHelper.GetTimestamp(DateTime.Now);
            // This is a plain literal, not a format string, so the doubled-brace placeholders stay
            // in the text as written.
            string nodeParams = "nUrl={{nUrl}}&nPid=us_mac_ppt&nCid=5&nOid={{nOid}}&nCode={{nCode}}&nProgram={{nProgram}}";
            // Two strings are built side by side, and each optional field goes into both,
            // sometimes under different keys: nDirectId vs nds, officeVersion vs o, nCot vs cot.
            string query = "openUrl=https://www.addin-service.example/api/openapi/config?nCode={{nCode}}";
            if (!string.IsNullOrEmpty(this.downloadInfo.Type))
            {
                nodeParams = nodeParams + "&nType=" + this.downloadInfo.Type;
                query = query + "&nType=" + this.downloadInfo.Type;
            }
            if (!string.IsNullOrEmpty(this.downloadInfo.content))
            {
                nodeParams = nodeParams + "&nContent=" + this.downloadInfo.content;
                query = query + "&nContent=" + this.downloadInfo.content;
            }
            if (!string.IsNullOrEmpty(this.downloadInfo.PcId))
            {
                nodeParams = nodeParams + "&nDirectId=" + this.downloadInfo.PcId;
                query = query + "&nds=" + this.downloadInfo.PcId;
            }
            // Template downloads (type "3") also send a size class and an Office version.
            if (this.downloadInfo.Type == "3")
            {
                // templateType is only computed when the caller left it empty; the computed value
                // is stored in downloadInfo, so later calls reuse it.
                if (string.IsNullOrEmpty(this.downloadInfo.templateType))
                {
                    SizeF size = PresentationHelper.GetSlideSize();
                    // Width over height of the current slide: a 16:9 slide gives 1.78 and becomes
                    // "big", while a 4:3 slide gives 1.33 and becomes "small".
                    float ratio = size.Width / size.Height;
                    this.downloadInfo.templateType = (ratio > 1.55555555555556) ? "big" : "small";
                }
                nodeParams = nodeParams + string.Format("&size={0}", this.downloadInfo.templateType);
                query = query + string.Format("&size={0}", this.downloadInfo.templateType);
                // Only MSO_2003 maps to "2007"; every other host version reports "2010".
                string officeVersion = (OfficeHost.Instance().appVersion == AppVersion.MSO_2003) ? "2007" : "2010";
                nodeParams = nodeParams + string.Format("&officeVersion={0}", officeVersion);
                query = query + string.Format("&o={0}", officeVersion);
            }
            // The channel is appended only when GetChannel returns a non-empty string.
            if (!string.IsNullOrEmpty(UserSession.Instance().GetChannel()))
            {
                nodeParams = nodeParams + string.Format("&nCot={0}", UserSession.Instance().GetChannel());
                query = query + string.Format("&cot={0}", UserSession.Instance().GetChannel());
            }
            // The timestamp is concatenated with no key or separator before the whole node string
            // is encoded.
            nodeParams = nodeParams + timestamp;
            nodeParams = UrlHelper.Encode(nodeParams);
            // The result is StrUrl, then the query, then rd and node_code; no separator is added
            // between StrUrl and the query here.
            return (this.downloadInfo.StrUrl + query + string.Format("&rd={0}&node_code={1}", timestamp, nodeParams));
        }

        /// <summary>
        /// Only stores the settings; they are read later, when BuildPresentation handles type "4".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSlides(List<SlideModel.SlideItem> items, bool allowSplit = true, bool portrait = false)
        {
            this.slideItems = items;
            this.allowSplit = allowSplit;
            this.portrait = portrait;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildPresentation()
        {
            // When called from the download thread, it re-enters itself on the UI thread through
            // the delegate, and the else branch then runs there.
            if (base.InvokeRequired)
            {
                BuildPresentationDelegate method = new BuildPresentationDelegate(this.BuildPresentation);
                base.BeginInvoke(method);
            }
            else
            {
                // Types "1" and "2" insert downloaded files directly; they differ only in the
                // insert mode and in the logged values.
                if (string.Equals(this.downloadInfo.Type, "1") || string.Equals(this.downloadInfo.Type, "2"))
                {
                    List<string> filePaths;
                    List<string> resourceIds = new List<string>();
                    // bList means the download is a zip holding several files, which are extracted
                    // to a fresh temp folder named after the current tick count.
                    if (this.downloadInfo.bList)
                    {
                        ZipFile zip = new ZipFile(this.downloadInfo.StrLocalFile);
                        string tempFolder = Path.GetTempPath() + DateTime.Now.Ticks.ToString();
                        PathHelper.DirectoryCreate(tempFolder);
                        System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(tempFolder);
                        if (folder.Exists)
                        {
                            zip.ExtractAll(folder.FullName);
                        }
                        // GetFiles without options returns only top-level files, so anything in
                        // subfolders of the archive is not inserted.
                        System.IO.FileInfo[] files = folder.GetFiles();
                        filePaths = files.Select(fileInfo => fileInfo.FullName).ToList();
                        zip.Dispose();
                        // ResourceIds is a comma list; Split keeps empty entries, so "12,,34"
                        // yields "12", "" and "34".
                        if (!string.IsNullOrEmpty(this.downloadInfo.ResourceIds))
                        {
                            string[] ids = this.downloadInfo.ResourceIds.Split(new char[] { ',' });
                            if (ids.Length > 0)
                            {
                                foreach (string id in ids)
                                {
                                    resourceIds.Add(id);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a single download, the local file itself is inserted and ResourceId
                        // is its only id.
                        List<string> single = new List<string>();
                        single.Add(this.downloadInfo.StrLocalFile);
                        filePaths = single;
                        resourceIds.Add(this.downloadInfo.ResourceId.ToString());
                    }
                    // Type "1" uses insert mode 1 and type "2" uses mode 3; the resource ids
                    // travel with the file paths.
                    PathResolver.Instance().InsertFiles(filePaths, this.downloadInfo.Type == "1" ? 1 : 3, false, false, this.downloadInfo.backGround, this.downloadInfo.bSingleBorder, this.downloadInfo.tag, true, resourceIds, false, true, false, false, false);
                    EventLogger.Instance().LogEvent("insert_material_download_file", (this.downloadInfo.Type == "1") ? "51" : "2", "material_id", (this.downloadInfo.Type == "1") ? this.downloadInfo.ResourceId.ToString() : this.downloadInfo.PcId);
                }
                else if (string.Equals(this.downloadInfo.Type, "3"))
                {
                    // The template is inserted from the downloaded file, which is then deleted if
                    // it still exists.
                    PathResolver.Instance().InsertTemplateFile(this.downloadInfo.StrLocalFile, this.downloadInfo.ResourceId.ToString());
                    if (File.Exists(this.downloadInfo.StrLocalFile))
                    {
                        File.Delete(this.downloadInfo.StrLocalFile);
                    }
                    EventLogger.Instance().LogEvent("insert_material_download_file", "4", "material_id", "3");
                }
                else if (string.Equals(this.downloadInfo.Type, "4"))
                {
                    // Type "4" composes content on a blank scratch slide, hands its shapes over,
                    // and deletes the slide at the end.
                    this.labelDoing.Text = "正在制作VIP会员特权";
                    // Sizes come from the active presentation unless portrait forces 405 by 720;
                    // the width drives the line-split limit below.
                    SizeF slideSize = PresentationHelper.GetSlideSize();
                    if (this.portrait)
                    {
                        slideSize = new SizeF(405f, 720f);
                    }
                    Microsoft.Office.Interop.PowerPoint.Presentation pre = PresentationHelper.CreatePresentation(true);
                    PresentationHelper.SetSlideSize(pre, slideSize);
                    Microsoft.Office.Interop.PowerPoint.Slide destSlide = pre.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                    // One generator supplies every random font size, the split choice and the
                    // final InsertShapes flag.
                    Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                    foreach (SlideModel.SlideItem item in this.slideItems)
                    {
                        if (item.Kind == SlideModel.ItemKind.Text)
                        {
                            int count = 0;
                            // A countdown needs integer content greater than 1; "1" or non-numeric
                            // content falls through to the word path.
                            if (item.IsCountdown && (int.TryParse(item.Content, out count) && (count > 1)))
                            {
                                // Sets the zero-padding width; for example, 250 gives 3 digits, so
                                // the boxes read "250" down to "001".
                                int number = count;
                                int digits = 1;
                                if (number < 10)
                                {
                                    digits = 1;
                                }
                                else if (number < 100)
                                {
                                    digits = 2;
                                }
                                else if (number < 1000)
                                {
                                    digits = 3;
                                }
                                else if (number < 10000)
                                {
                                    digits = 4;
                                }
                                else if (number < 100000)
                                {
                                    digits = 5;
                                }
                                else if (number < 1000000)
                                {
                                    digits = 6;
                                }
                                else
                                {
                                    digits = 10;
                                }
                                // Adds one textbox per number, each 400 points per character plus
                                // one wide, with a random font size from 40 to 119.
                                for (int i = count; i >= 1; i--)
                                {
                                    string numberText = i.ToString().PadLeft(digits, '0');
                                    Microsoft.Office.Interop.PowerPoint.Shape numberShape = destSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(400 * (numberText.Length + 1)), 100f);
                                    numberShape.TextFrame2.TextRange.Text = numberText;
                                    numberShape.TextFrame2.TextRange.Font.Name = "黑体极简体";
                                    numberShape.TextFrame2.TextRange.Font.NameFarEast = "黑体极简体";
                                    numberShape.TextFrame2.TextRange.Font.Size = random.Next(80) + 40;
                                    numberShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
                                    numberShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    numberShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    numberShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                    PresentationHelper.ApplyTextEffect(numberShape, "#202020", "#FFFFFF");
                                }
                                // Skips the word handling for countdown items.
                                continue;
                            }
                            // Commas and semicolons become spaces and runs of spaces are reduced;
                            // "a, b;c" becomes "a b c" and then the words a, b and c.
                            // RemoveEmptyEntries drops any empties left over.
                            string content = item.Content.Replace(",", " ");
                            content = content.Replace(";", " ");
                            content = content.Replace("  ", " ");
                            content = content.Replace("   ", " ");
                            content = content.Replace("    ", " ");
                            char[] separator = new char[] { ' ', ',', ';' };
                            StringSplitOptions removeEmptyEntries = StringSplitOptions.RemoveEmptyEntries;
                            string[] words = content.Split(separator, removeEmptyEntries);
                            foreach (string word in words)
                            {
                                // Each word gets its own box, 200 points per character plus one
                                // wide, with a random font size from 40 to 79.
                                Microsoft.Office.Interop.PowerPoint.Shape wordShape = destSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(200 * (word.Length + 1)), 100f);
                                wordShape.TextFrame2.TextRange.Text = word;
                                wordShape.TextFrame2.TextRange.Font.Name = "黑体极简体";
                                wordShape.TextFrame2.TextRange.Font.NameFarEast = "黑体极简体";
                                wordShape.TextFrame2.TextRange.Font.Size = random.Next(40) + 40;
                                wordShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
                                wordShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                wordShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                wordShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                // The full text's bounds are measured before any split and later
                                // added as padding to every part box.
                                float boundHeight = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
                                float boundWidth = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
                                // chance is 0 to 99: below 15 (15%) splits into words, 15 to 24
                                // (10%) splits into segments; only when allowSplit is set.
                                int chance = random.Next(100);
                                if ((chance < 25) && this.allowSplit)
                                {
                                    List<Microsoft.Office.Interop.PowerPoint.TextRange> unuseTexts = null;
                                    if (chance < 15)
                                    {
                                        unuseTexts = ShapeHelper.Instance().SplitWords(wordShape);
                                    }
                                    else
                                    {
                                        unuseTexts = ShapeHelper.Instance().SplitSegments(wordShape, 1);
                                    }
                                    // With no parts returned, the original box is kept and nothing
                                    // is split.
                                    if (unuseTexts.Count > 0)
                                    {
                                        // PickUp copies the original formatting, so each part's
                                        // Apply takes on its font and effects.
                                        wordShape.PickUp();
                                        foreach (Microsoft.Office.Interop.PowerPoint.TextRange range in unuseTexts)
                                        {
                                            Microsoft.Office.Interop.PowerPoint.Shape partShape = destSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, range.BoundLeft, range.BoundTop, range.BoundWidth + boundWidth, range.BoundHeight + boundHeight);
                                            partShape.TextFrame2.TextRange.Text = range.Text;
                                            partShape.Apply();
                                            // Parts grow by 4 points for each part, so three parts
                                            // make each one 12 points larger than the original.
                                            partShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + unuseTexts.Count * 4;
                                            partShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                            // Widens the box by 5 points until the text fits on
                                            // one line, at most 2000 times (10000 points).
                                            for (int attempts = 2000; (ShapeHelper.Instance().GetLineCount(partShape) > 1) && (attempts > 0); attempts--)
                                            {
                                                partShape.Width += 5f;
                                            }
                                        }
                                        wordShape.Delete();
                                    }
                                }
                                else if ((wordShape.TextFrame2.TextRange.BoundWidth >= (slideSize.Width * 0.8f)) && (word.Length > 1))
                                {
                                    // Ceiling division of the text width by 80% of the slide
                                    // width: for a 960-wide slide the limit is 768, so 1700 gives
                                    // 2 with a remainder and becomes 3 parts.
                                    int parts = (int) wordShape.TextFrame2.TextRange.BoundWidth / (int) (slideSize.Width * 0.8f);
                                    if (((int) wordShape.TextFrame2.TextRange.BoundWidth % (int) (slideSize.Width * 0.8f)) != 0)
                                    {
                                        parts++;
                                    }
                                    // A width exactly at the limit divides to 1, so at least two
                                    // parts are forced.
                                    if (parts <= 1)
                                    {
                                        parts = 2;
                                    }
                                    wordShape.PickUp();
                                    int start = 1;
                                    // The characters are shared evenly: 10 characters in 3 parts
                                    // give lengths 3, 3 and then the remaining 4.
                                    int partLength = wordShape.TextFrame2.TextRange.Length / parts;
                                    int partIndex = 1;
                                    while ((partIndex <= parts) && (start <= wordShape.TextFrame2.TextRange.Length))
                                    {
                                        // The last part, or any part that would run past the end,
                                        // takes every remaining character.
                                        Microsoft.Office.Core.TextRange2 partRange = wordShape.TextFrame2.TextRange.get_Characters(start, ((partIndex < parts) && ((start + partLength) <= wordShape.TextFrame2.TextRange.Length)) ? partLength : (wordShape.TextFrame2.TextRange.Length - start + 1));
                                        // Each line box is centred on the slide, padded by the
                                        // full text's bounds.
                                        Microsoft.Office.Interop.PowerPoint.Shape lineShape = destSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, (slideSize.Width / 2f) - ((partRange.BoundWidth + boundWidth) / 2f), (slideSize.Height / 2f) - ((partRange.BoundHeight + boundHeight) / 2f), partRange.BoundWidth + boundWidth, partRange.BoundHeight + boundHeight);
                                        lineShape.TextFrame2.TextRange.Text = partRange.Text;
                                        lineShape.Apply();
                                        lineShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + (parts * 4);
                                        lineShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                        for (int lineAttempts = 2000; (ShapeHelper.Instance().GetLineCount(lineShape) > 1) && (lineAttempts > 0); lineAttempts--)
                                        {
                                            lineShape.Width += 5f;
                                        }
                                        // Starts are derived from partIndex, not from the previous
                                        // range, so parts stay aligned to multiples of partLength.
                                        start = (partIndex * partLength) + 1;
                                        partIndex++;
                                    }
                                    wordShape.Delete();
                                }
                            }
                            continue;
                        }
                        // Picture items must exist on disk; their pixel size is used directly as
                        // the shape size in points.
                        if ((item.Kind == SlideModel.ItemKind.Picture) && File.Exists(item.Content))
                        {
                            // Rectangle.Empty puts X and Y at 0, so a picture that fits is placed
                            // at the top-left corner at its natural size.
                            RectangleF bounds = Rectangle.Empty;
                            using (Image image = Image.FromFile(item.Content))
                            {
                                bounds.Width = image.Width;
                                bounds.Height = image.Height;
                            }
                            // Only a picture that reaches or exceeds the slide in either dimension
                            // is fitted, either from the file or from the stored ImageSize.
                            if ((bounds.Width >= slideSize.Width) || (bounds.Height >= slideSize.Height))
                            {
                                if (item.ImageSize == Size.Empty)
                                {
                                    bounds = ShapeHelper.Instance().FitImage(slideSize, item.Content, false);
                                }
                                else
                                {
                                    bounds = ShapeHelper.Instance().FitSize(slideSize, item.ImageSize, false);
                                }
                            }
                            destSlide.Shapes.AddPicture(item.Content, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                        }
                        else if ((item.Kind == SlideModel.ItemKind.Slide) && PresentationHelper.IsValidPresentation(item.FilePath))
                        {
                            SlideImporter.ImportSlides(destSlide, item.FilePath, false, true);
                        }
                    }
                    // If the downloaded template exists, the collected shapes are merged through
                    // it; otherwise they are inserted directly with a random true/false flag.
                    bool fileMissing = !File.Exists(this.downloadInfo.StrLocalFile);
                    string strLocalFile = this.downloadInfo.StrLocalFile;
                    List<Microsoft.Office.Interop.PowerPoint.Shape> destShapes = ShapeHelper.Instance().GetShapes(destSlide.Shapes.Range(System.Reflection.Missing.Value));
                    if (!fileMissing && File.Exists(strLocalFile))
                    {
                        PathResolver.Instance().InsertWithTemplate(strLocalFile, new List<Microsoft.Office.Interop.PowerPoint.Slide> { destSlide }, destShapes, pre, false, "", this.downloadInfo.ResourceId.ToString(), !PresentationHelper.IsLegacyMode());
                    }
                    else
                    {
                        PathResolver.Instance().InsertShapes(destShapes, pre, false, (random.Next(100) % 2) == 0);
                    }
                    // The scratch slide is removed after its shapes have been handed over.
                    destSlide.Delete();
                    // bClean deletes every file in FileList, but only while the main local file
                    // still exists.
                    if (this.downloadInfo.bClean && File.Exists(this.downloadInfo.StrLocalFile))
                    {
                        foreach (DownloadFile downloadFile in this.downloadInfo.FileList)
                        {
                            if (File.Exists(downloadFile.StrLocalFile))
                            {
                                File.Delete(downloadFile.StrLocalFile);
                            }
                        }
                    }
                    EventLogger.Instance().LogEvent("insert_material_download_file", "5", "material_id", "4");
                    // A failure in the refresh is swallowed so the dialog is still disposed and
                    // the host activated.
                    try
                    {
                        Application.DoEvents();
                        BuildPropertyHost.Instance().Refresh();
                    }
                    catch
                    {
                    }
                }
                // Runs for every type, including unrecognised ones that insert nothing, and then
                // brings the host application to the front.
                base.Dispose();
                OfficeHost.Instance().Application.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container before the base form cleanup.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out an animated picture and a status label; the constructor may replace the default
        /// caption and status text for type "4".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PptExportForm));
            this.gifPictureBox = new GifPictureBox();
            this.labelDoing = new StatusLabel();
            ((ISupportInitialize)this.gifPictureBox).BeginInit();
            base.SuspendLayout();
            this.gifPictureBox.Image = (Image)manager.GetObject("gifPictureBox1.Image");
            this.gifPictureBox.Location = new Point(0x5f, 0x2b);
            this.gifPictureBox.Name = "gifPictureBox1";
            this.gifPictureBox.Size = new Size(0x71, 0x69);
            this.gifPictureBox.TabIndex = 2;
            this.gifPictureBox.TabStop = false;
            this.labelDoing.SetWordWrap(false);
            this.labelDoing.SetLineAlignment(StringAlignment.Near);
            this.labelDoing.AutoSize = true;
            this.labelDoing.Font = new Font("黑体极简体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelDoing.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.labelDoing.Location = new Point(0x74, 0x99);
            this.labelDoing.Name = "lab_Doing";
            this.labelDoing.Size = new Size(0x4d, 0x11);
            this.labelDoing.TabIndex = 3;
            this.labelDoing.Text = "正在制作插入模式";
            this.labelDoing.SetTextAlignment(StringAlignment.Near);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12f, 0xba);
            base.Controls.Add(this.labelDoing);
            base.Controls.Add(this.gifPictureBox);
            base.Location = new Point(0, 0);
            base.Name = "frm_油猴子正在下载";
            base.Text = "正在制作插入模式";
            base.Controls.SetChildIndex(this.gifPictureBox, 0);
            base.Controls.SetChildIndex(this.labelDoing, 0);
            ((ISupportInitialize)this.gifPictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Lets BuildPresentation be queued onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void BuildPresentationDelegate();
    }
}
