/*
 * Downloads a resource chosen by a DownLoadInfo, showing a small progress window, then puts what
 * it got into PowerPoint and closes itself. The constructor sets up a FileDownloader and registers
 * OnDownloadCompleted, and OnLoad builds a signed query URL and starts a background thread that
 * runs the download into the local path from downloadInfo. When the download completes,
 * ProcessDownloadedFile moves itself onto the UI thread and branches on downloadInfo.Type: it
 * applies downloaded files or an archive's contents, applies a single file, or builds a temporary
 * slide from the items given through SetPageItems. For that last branch, SetPageItems must be
 * called before the download finishes. Every branch ends by disposing the form and activating the
 * PowerPoint application.
 */
using App.Common;
using TaldeMex.PAHelperTool.download_helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Downloads2;

using Labels;

using ShapeArrangement;

using Animation2;

using PowerPointTools2;

using ApiClient;

using SlideAnimation;

using App.Animation.Shared;

using Telemetry.Usage;

using UpdateService;

using App.ItemPanels;

using System.IO;

using Ionic.Zip;

using PowerPointClipboard;

using Microsoft.Office.Interop.PowerPoint;

using Resources3;

using System.Drawing;

using System.Reflection;

namespace PptImport
{
    internal class DownloadProgressForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownloadProgressForm(DownLoadInfo info)
        {
            // Defaults to true so random splitting of words is on unless SetPageItems turns it
            // off.
            this.allowRandomSplit = true;
            // Runs before the type check below, so the title and label text set there replace the
            // defaults from InitializeComponent.
            this.InitializeComponent();
            this.downloader = new FileDownloader(info);
            this.downloadInfo = info;
            if (info.Type == StringTable.GetString2(66716))
            {
                this.Text = StringTable.GetString2(183704);
                this.statusLabel.Text = StringTable.GetString2(183716);
            }
            // The handler is registered here, before OnLoad starts the thread, so a download that
            // finishes quickly still reaches ProcessDownloadedFile.
            this.downloader.AddCompletedHandler(new AsyncCompletedEventHandler(this.OnDownloadCompleted));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // This may run on the download's thread; ProcessDownloadedFile moves itself to the UI
            // thread with BeginInvoke.
            this.ProcessDownloadedFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            // The worker carries the URL and a reference back to this form into the thread,
            // because the thread start delegate takes only an untyped state argument, which
            // RunDownload ignores.
            DownloadProgressForm.DownloadWorker worker = new DownloadProgressForm.DownloadWorker();
            worker.owner = this;
            base.OnLoad(e);
            Control.CheckForIllegalCrossThreadCalls = false;
            // The URL is built here on the UI thread before the thread starts, so the slide size
            // read and any templateType written back to downloadInfo happen before the download
            // begins.
            worker.strUrl = this.BuildDownloadUrl();
            this.downloadThread = new Thread(new ParameterizedThreadStart(worker.RunDownload));
            this.downloadThread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // The thread is stopped only while it is still running; after the download has ended,
            // the exit goes straight to the base handler.
            if (this.downloadThread.IsAlive)
            {
                this.downloadThread.Abort();
            }
            base.buttonExit_Click(sender, e);
        }

        /// <summary>
        /// Builds two strings side by side: signSource, a plain concatenation of the parameter
        /// values, and query, the URL query text. Each optional field that is present goes into
        /// both, in a fixed order. The timestamp goes last into signSource, which is then replaced
        /// by its MD5 hex digest, and the timestamp and digest are formatted onto the end of the
        /// URL. Because the digest covers the exact concatenation, adding, dropping or reordering a
        /// field changes the hash, so any change must be made to both strings in the same place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildDownloadUrl()
        {
            // One timestamp value is used both in the hash input and in the final URL, so the two
            // always match.
            string timestamp = RequestHelper.UnixTimestampString(DateTime.Now);
            string signSource = StringTable.GetString2(112526);
            string query = StringTable.GetString2(64564);
            // Empty or null fields are left out of both strings entirely, not sent as empty
            // values.
            if (!string.IsNullOrEmpty(this.downloadInfo.Type))
            {
                signSource = signSource + StringTable.GetString2(127022) + this.downloadInfo.Type;
                query = query + StringTable.GetString2(151872) + this.downloadInfo.Type;
            }
            if (!string.IsNullOrEmpty(this.downloadInfo.content))
            {
                signSource = signSource + StringTable.GetString2(78590) + this.downloadInfo.content;
                query = query + StringTable.GetString2(151892) + this.downloadInfo.content;
            }
            if (!string.IsNullOrEmpty(this.downloadInfo.PcId))
            {
                signSource += StringTable.GetString2(113002);
                signSource += this.downloadInfo.PcId;
                query += string.Format(StringTable.GetString2(114486), this.downloadInfo.PcId);
            }
            // Only this type adds the layout and Office-kind parameters.
            if (this.downloadInfo.Type == StringTable.GetString2(60540))
            {
                SizeF slideSize;
                // When no templateType was given, it is chosen from the active slide's aspect
                // ratio and stored back into downloadInfo, so it stays set for later use. For
                // example, a 960 by 540 slide gives about 1.78, above the threshold of about 1.56,
                // and picks the first string; a 720 by 540 slide gives about 1.33 and picks the
                // second.
                if (string.IsNullOrEmpty(this.downloadInfo.templateType))
                {
                    slideSize = PowerPointHelpers.GetSlideSize();
                    float ratio = slideSize.Width / slideSize.Height;
                    this.downloadInfo.templateType = ((ratio > 1.5555555555555554) ? StringTable.GetString2(132340) : StringTable.GetString2(132332));
                }
                signSource += string.Format(StringTable.GetString2(133664), this.downloadInfo.templateType);
                query += string.Format(StringTable.GetString2(133698), this.downloadInfo.templateType);
                // The Office-kind parameter takes one value for the MSO_2003 application version
                // and another for every other version.
                string officeKind = (AnimationStore.CurrentAnimation.appVersion == SyvoMex.TaldeMex.AppVersion.MSO_2003) ? StringTable.GetString2(133748) : StringTable.GetString2(133736);
                signSource += string.Format(StringTable.GetString2(133760), officeKind);
                query += string.Format(StringTable.GetString2(133800), officeKind);
            }
            // The client id is read from the update manager each time and added only when it is
            // non-empty.
            if (!string.IsNullOrEmpty(UpdateManager.GetInstance().ClientId))
            {
                signSource += string.Format(StringTable.GetString2(113772), UpdateManager.GetInstance().ClientId);
                query += string.Format(StringTable.GetString2(113800), UpdateManager.GetInstance().ClientId);
            }
            signSource += timestamp;
            signSource = RequestHelper.ComputeMd5Hex(signSource);
            // The final URL is the base StrUrl, then the query, then the formatted timestamp and
            // signature.
            return this.downloadInfo.StrUrl + query + string.Format(StringTable.GetString2(112594), timestamp, signSource);
        }

        /// <summary>
        /// Stores the items that the page-building branch of ProcessDownloadedFile lays out, plus
        /// its options. allowSplit turns the random splitting of words on or off, and portrait
        /// replaces the slide size with a fixed 405 by 720.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPageItems(List<ItemPanel.ShapeItem> items, bool allowSplit = true, bool portrait = false)
        {
            this.pageItems = items;
            this.allowRandomSplit = allowSplit;
            this.usePortraitSize = portrait;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessDownloadedFile()
        {
            // The completion event can arrive on a non-UI thread; the call is queued to the UI
            // thread and this invocation returns, so the rest always runs on the thread that owns
            // the form.
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new DownloadProgressForm.RefreshDelegate(this.ProcessDownloadedFile));
                return;
            }
            // Two types share this branch and differ only in the mode number passed to
            // ApplyFromFiles (1 for the first, 3 for the second) and in the usage labels.
            if (string.Equals(this.downloadInfo.Type, StringTable.GetString2(72424)) || string.Equals(this.downloadInfo.Type, StringTable.GetString2(63876)))
            {
                List<string> files = null;
                List<string> resourceIds = new List<string>();
                // When bList is set, the local file is treated as a zip archive and unpacked into
                // a new temporary folder named from the current tick count.
                if (this.downloadInfo.bList)
                {
                    ZipFile zipFile = new ZipFile(this.downloadInfo.StrLocalFile);
                    string extractPath = Path.GetTempPath() + DateTime.Now.Ticks.ToString();
                    SyvoMex.PathHelper.DirectoryCreate(extractPath);
                    DirectoryInfo directoryInfo = new DirectoryInfo(extractPath);
                    if (directoryInfo.Exists)
                    {
                        string basePath = directoryInfo.FullName;
                        // The prefix always ends in a separator, so a sibling folder whose name
                        // merely starts with the same text does not match the check below.
                        string basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
                        foreach (ZipEntry entry in zipFile)
                        {
                            // Each entry's name is combined with the folder and resolved to a full
                            // path, and the entry is extracted only when that path lies inside the
                            // extraction folder (compared case-insensitively); other entries are
                            // skipped.
                            string targetPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                            if (!targetPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            entry.Extract(basePath);
                        }
                    }
                    // GetFiles without arguments lists only files directly in the folder, so files
                    // extracted into subfolders are not passed on.
                    FileInfo[] fileInfos = directoryInfo.GetFiles();
                    files = (from fileInfo in fileInfos
                             select fileInfo.FullName).ToList<string>();
                    zipFile.Dispose();
                    // The comma-separated ResourceIds are copied one by one; Split keeps empty
                    // entries, so "12,,5" yields "12", "" and "5".
                    if (!string.IsNullOrEmpty(this.downloadInfo.ResourceIds))
                    {
                        string[] ids = this.downloadInfo.ResourceIds.Split(new char[]
                        {
                            ','
                        });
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
                    // Without bList, the single downloaded file and its one ResourceId are passed
                    // on as one-element lists.
                    List<string> singleFile = new List<string>();
                    singleFile.Add(this.downloadInfo.StrLocalFile);
                    files = singleFile;
                    resourceIds.Add(this.downloadInfo.ResourceId.ToString());
                }
                SlideAnimator.GetInstance().ApplyFromFiles(files, (this.downloadInfo.Type == StringTable.GetString2(72424)) ? 1 : 3, false, false, this.downloadInfo.backGround, this.downloadInfo.bSingleBorder, this.downloadInfo.tag, true, resourceIds, false, true, false, false, false);
                UsageTracker.GetInstance().Record(StringTable.GetString2(72470), (this.downloadInfo.Type == StringTable.GetString2(72424)) ? StringTable.GetString2(72478) : StringTable.GetString2(72510), StringTable.GetString2(72488), (this.downloadInfo.Type == StringTable.GetString2(72424)) ? StringTable.GetString2(151704) : StringTable.GetString2(151688));
            }
            else if (string.Equals(this.downloadInfo.Type, StringTable.GetString2(60540)))
            {
                // The downloaded file is applied and then deleted from disk, if it is still there.
                SlideAnimator.GetInstance().ApplyTemplateFile(this.downloadInfo.StrLocalFile, this.downloadInfo.ResourceId.ToString());
                if (File.Exists(this.downloadInfo.StrLocalFile))
                {
                    File.Delete(this.downloadInfo.StrLocalFile);
                }
                UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72560), StringTable.GetString2(72488), StringTable.GetString2(183740));
            }
            else if (string.Equals(this.downloadInfo.Type, StringTable.GetString2(66716)))
            {
                // Page-building branch: it builds a blank temporary slide from pageItems, turns
                // its shapes into output through SlideAnimator, then deletes the slide.
                this.statusLabel.Text = StringTable.GetString2(183754);
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                // The portrait option ignores the active slide size and uses a fixed 405 by 720
                // size instead.
                if (this.usePortraitSize)
                {
                    slideSize = new SizeF(405f, 720f);
                }
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.AddNewPresentation(true);
                PowerPointHelpers.SetPresentationSlideSize(presentation, slideSize);
                Slide currentSlide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                // This one Random instance feeds every font size, split decision and the final
                // mode choice in this branch.
                Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                // This loop reads pageItems, so SetPageItems must have been called before the
                // download completes.
                foreach (ItemPanel.ShapeItem item in this.pageItems)
                {
                    if (item.Kind == ItemPanel.ItemKind.Text)
                    {
                        int count = 0;
                        // A numbered text item becomes a countdown only when its text parses as an
                        // integer greater than 1; "1" or text that is not a number falls through
                        // to the word-splitting branch.
                        if (item.IsNumbered && int.TryParse(item.Text, out count) && count > 1)
                        {
                            // digits is the width used to zero-pad each number. For example, 250
                            // falls under 1000 and gives 3, so the numbers go 250, 249, … 001. Any
                            // value of 1,000,000 or more pads to 10.
                            int maxValue = count;
                            int digits = 1;
                            if (maxValue < 10)
                            {
                                digits = 1;
                            }
                            else if (maxValue < 100)
                            {
                                digits = 2;
                            }
                            else if (maxValue < 1000)
                            {
                                digits = 3;
                            }
                            else if (maxValue < 10000)
                            {
                                digits = 4;
                            }
                            else if (maxValue < 100000)
                            {
                                digits = 5;
                            }
                            else if (maxValue < 1000000)
                            {
                                digits = 6;
                            }
                            else
                            {
                                digits = 10;
                            }
                            // One textbox per number is created, from count down to 1, all at the
                            // slide origin and each given the same tag.
                            for (int i = count; i >= 1; i--)
                            {
                                string numberText = i.ToString().PadLeft(digits, '0');
                                // The box is 400 points wide for each padded character plus one
                                // more, so 3 digits give 1600.
                                Microsoft.Office.Interop.PowerPoint.Shape numberShape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(400 * (numberText.Length + 1)), 100f);
                                numberShape.TextFrame2.TextRange.Text = numberText;
                                numberShape.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
                                numberShape.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
                                // Number font sizes are random from 40 to 119.
                                numberShape.TextFrame2.TextRange.Font.Size = (float)random.Next(80) + 40;
                                numberShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
                                numberShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                numberShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                numberShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                PowerPointHelpers.SetShapeTag(numberShape, StringTable.GetString2(71558), StringTable.GetString2(57888));
                            }
                        }
                        else
                        {
                            // Several table strings are each replaced with the same replacement
                            // string before splitting, so the split below sees the text after
                            // these replacements.
                            string normalized = item.Text.Replace(StringTable.GetString2(80434), StringTable.GetString2(57982));
                            normalized = normalized.Replace(StringTable.GetString2(80440), StringTable.GetString2(57982));
                            normalized = normalized.Replace(StringTable.GetString2(56770), StringTable.GetString2(57982));
                            normalized = normalized.Replace(StringTable.GetString2(62736), StringTable.GetString2(57982));
                            normalized = normalized.Replace(StringTable.GetString2(58632), StringTable.GetString2(57982));
                            // Splitting on space, comma and semicolon with empty entries removed
                            // means runs of separators never yield empty words.
                            string[] words = normalized.Split(new char[]
                            {
                                ' ',
                                ',',
                                ';'
                            }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < words.Length; j++)
                            {
                                string word = words[j];
                                // Word boxes are 200 points wide for each character plus one more,
                                // so a 4-letter word gets 1000.
                                Microsoft.Office.Interop.PowerPoint.Shape wordShape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(200 * (word.Length + 1)), 100f);
                                wordShape.TextFrame2.TextRange.Text = word;
                                wordShape.TextFrame2.TextRange.Font.Name = StringTable.GetString2(56636);
                                wordShape.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(56636);
                                // Word font sizes are random from 40 to 79, narrower than the
                                // range used for numbers.
                                wordShape.TextFrame2.TextRange.Font.Size = (float)random.Next(40) + 40;
                                wordShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
                                wordShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                wordShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                wordShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                // The whole word's measured height and width are added later as
                                // padding to the size of each part's box.
                                float boundHeight = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
                                float boundWidth = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
                                // One draw from 0 to 99 decides the word's fate: below 15 it is
                                // split by runs, 15 to 24 it is split by single characters, and
                                // only when allowRandomSplit is set; otherwise the width check
                                // below may still split it.
                                int chance = random.Next(100);
                                if (chance < 25 && this.allowRandomSplit)
                                {
                                    List<Microsoft.Office.Interop.PowerPoint.TextRange> ranges = null;
                                    if (chance < 15)
                                    {
                                        ranges = ShapeArranger.GetInstance().GetRunRanges(wordShape);
                                    }
                                    else
                                    {
                                        ranges = ShapeArranger.GetInstance().GetCharacterRanges(wordShape, 1);
                                    }
                                    if (ranges.Count > 0)
                                    {
                                        // PickUp copies the word's formatting so that Apply can
                                        // put it on each part; the word is deleted only after
                                        // every part has been made.
                                        wordShape.PickUp();
                                        foreach (Microsoft.Office.Interop.PowerPoint.TextRange textRange in ranges)
                                        {
                                            Microsoft.Office.Interop.PowerPoint.Shape partShape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, textRange.BoundLeft, textRange.BoundTop, textRange.BoundWidth + boundWidth, textRange.BoundHeight + boundHeight);
                                            partShape.TextFrame2.TextRange.Text = textRange.Text;
                                            partShape.Apply();
                                            // Parts are enlarged by 4 points for each part, so a
                                            // word cut into 3 parts gets 12 points more than the
                                            // original.
                                            partShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + (float)(ranges.Count * 4);
                                            partShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                            // The box is widened 5 points at a time until the text
                                            // fits on one line, with at most 2000 steps, so a box
                                            // grows by no more than 10000 points.
                                            int attempts = 2000;
                                            int lineCount = ShapeArranger.GetInstance().CountLines(partShape);
                                            while (lineCount > 1 && attempts > 0)
                                            {
                                                partShape.Width += 5f;
                                                attempts--;
                                                lineCount = ShapeArranger.GetInstance().CountLines(partShape);
                                            }
                                        }
                                        wordShape.Delete();
                                    }
                                }
                                else if (wordShape.TextFrame2.TextRange.BoundWidth >= slideSize.Width * 0.8f && word.Length > 1)
                                {
                                    // pieceCount is the ceiling of the width over the limit, at
                                    // least 2. For example, width 1700 on a 960-wide slide gives a
                                    // limit of 768; 1700 divided by 768 is 2 with a remainder, so
                                    // 3 pieces. A 10-character word then gives pieceLength 3, with
                                    // pieces starting at 1, 4 and 7, and the last piece takes 4
                                    // characters.
                                    int pieceCount = (int)wordShape.TextFrame2.TextRange.BoundWidth / (int)(slideSize.Width * 0.8f);
                                    if ((int)wordShape.TextFrame2.TextRange.BoundWidth % (int)(slideSize.Width * 0.8f) != 0)
                                    {
                                        pieceCount++;
                                    }
                                    if (pieceCount <= 1)
                                    {
                                        pieceCount = 2;
                                    }
                                    wordShape.PickUp();
                                    int start = 1;
                                    // Pieces have equal length by integer division; the last piece
                                    // also takes any remainder characters, and the loop stops
                                    // early once start passes the text length.
                                    int pieceLength = wordShape.TextFrame2.TextRange.Length / pieceCount;
                                    for (int k = 1; k <= pieceCount; k++)
                                    {
                                        if (start > wordShape.TextFrame2.TextRange.Length)
                                        {
                                            break;
                                        }
                                        // The last piece takes what remains of the text, so no
                                        // character is left out.
                                        Microsoft.Office.Core.TextRange2 pieceRange = wordShape.TextFrame2.TextRange.get_Characters(start, (k < pieceCount) ? pieceLength : (wordShape.TextFrame2.TextRange.Length - start + 1));
                                        // Each piece box is sized from the piece's bounds plus the
                                        // whole word's bounds and centred on the slide by
                                        // subtracting half that size from the slide's centre.
                                        Microsoft.Office.Interop.PowerPoint.Shape pieceShape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, slideSize.Width / 2f - (pieceRange.BoundWidth + boundWidth) / 2f, slideSize.Height / 2f - (pieceRange.BoundHeight + boundHeight) / 2f, pieceRange.BoundWidth + boundWidth, pieceRange.BoundHeight + boundHeight);
                                        pieceShape.TextFrame2.TextRange.Text = pieceRange.Text;
                                        pieceShape.Apply();
                                        pieceShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + (float)(pieceCount * 4);
                                        pieceShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                                        int attempts = 2000;
                                        int lineCount = ShapeArranger.GetInstance().CountLines(pieceShape);
                                        while (lineCount > 1 && attempts > 0)
                                        {
                                            pieceShape.Width += 5f;
                                            attempts--;
                                            lineCount = ShapeArranger.GetInstance().CountLines(pieceShape);
                                        }
                                        // The next start is computed from the piece index rather
                                        // than from the characters actually taken.
                                        start = k * pieceLength + 1;
                                    }
                                    wordShape.Delete();
                                }
                            }
                        }
                    }
                    else if (item.Kind == ItemPanel.ItemKind.Image && File.Exists(item.Text))
                    {
                        // The rectangle starts at the origin with the image's pixel size; an image
                        // smaller than the slide in both dimensions is placed at that natural size
                        // at the top-left corner.
                        RectangleF pictureRect = Rectangle.Empty;
                        // The image is opened only to read its size and is released before
                        // AddPicture reads the same file.
                        using (Image image = Image.FromFile(item.Text))
                        {
                            pictureRect.Width = (float)image.Width;
                            pictureRect.Height = (float)image.Height;
                        }
                        if (pictureRect.Width >= slideSize.Width || pictureRect.Height >= slideSize.Height)
                        {
                            // Oversized images are fitted to the slide: with no stored ImageSize
                            // the rectangle comes from cropping against the file itself; otherwise
                            // it is fitted from the stored size.
                            if (item.ImageSize == Size.Empty)
                            {
                                pictureRect = ShapeArranger.GetInstance().GetCroppedImageRect(slideSize, item.Text, false);
                            }
                            else
                            {
                                pictureRect = ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, item.ImageSize, false);
                            }
                        }
                        currentSlide.Shapes.AddPicture(item.Text, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, pictureRect.X, pictureRect.Y, pictureRect.Width, pictureRect.Height);
                    }
                    else if (item.Kind == ItemPanel.ItemKind.Shape && PowerPointHelpers.IsShapeAccessible(item.SourceShape))
                    {
                        // Shape items are pasted only when their source shape can still be
                        // accessed; items of other kinds, or images whose file is missing, are
                        // skipped.
                        PowerPointHelper2.PasteShapeToSlide(currentSlide, item.SourceShape, false, true);
                    }
                }
                bool noLocalFile = !File.Exists(this.downloadInfo.StrLocalFile);
                string localFile = this.downloadInfo.StrLocalFile;
                // Range called with Missing.Value takes every shape on the slide, so the list
                // covers all the text, pictures and pasted shapes added above.
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = ShapeArranger.GetInstance().ListShapes(currentSlide.Shapes.Range(Missing.Value));
                // When the local file exists, the slide and its shapes are exported to it.
                // Otherwise flash slides are created from the shapes, with the last argument set
                // by a random coin toss.
                if (!noLocalFile && File.Exists(localFile))
                {
                    SlideAnimator.GetInstance().ExportToArchive(localFile, new List<Slide>
                    {
                        currentSlide
                    }, shapes, presentation, false, "", this.downloadInfo.ResourceId.ToString(), !PowerPointHelpers.IsControlPressed());
                }
                else
                {
                    SlideAnimator.GetInstance().CreateFlashSlides(shapes, presentation, false, random.Next(100) % 2 == 0);
                }
                // The temporary slide is removed only after the shapes have been consumed by the
                // export or creation call.
                currentSlide.Delete();
                // Each file in FileList is deleted, but only when bClean is set and the main local
                // file still exists.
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
                UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(183774), StringTable.GetString2(59078), StringTable.GetString2(183784));
                // Pending messages are processed before the working presentation is closed; any
                // exception from either step is ignored so the form still closes below.
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    AnimationCopier.GetInstance().CloseWorkingPresentation();
                }
                catch
                {
                }
            }
            // Every type reaches this, including types matched by no branch, so the form always
            // closes and focus returns to the PowerPoint application.
            base.Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the animated loading picture and the status label with fixed positions in a 303
        /// by 186 client area. The constructor may replace the title and label text afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressForm));
            this.loadingPicture = new SyvoMex.QuickControl.GifPictureBox();
            this.statusLabel = new DefaultLabel();
            ((ISupportInitialize)this.loadingPicture).BeginInit();
            base.SuspendLayout();
            this.loadingPicture.Image = (Image)resources.GetObject(StringTable.GetString2(151914));
            this.loadingPicture.Location = new System.Drawing.Point(95, 43);
            this.loadingPicture.Name = StringTable.GetString2(132694);
            this.loadingPicture.Size = new Size(113, 105);
            this.loadingPicture.TabIndex = 2;
            this.loadingPicture.TabStop = false;
            this.statusLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.statusLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.statusLabel.Location = new System.Drawing.Point(116, 153);
            this.statusLabel.Name = StringTable.GetString2(151958);
            this.statusLabel.Size = new Size(77, 17);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.Text = StringTable.GetString2(183800);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(303, 186);
            base.Controls.Add(this.statusLabel);
            base.Controls.Add(this.loadingPicture);
            base.Location = new System.Drawing.Point(0, 0);
            base.Name = StringTable.GetString2(183820);
            this.Text = StringTable.GetString2(183846);
            base.Controls.SetChildIndex(this.loadingPicture, 0);
            base.Controls.SetChildIndex(this.statusLabel, 0);
            ((ISupportInitialize)this.loadingPicture).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Created once per form in the constructor from the same DownLoadInfo; the worker thread
        /// calls it through its owner reference.
        /// </summary>
        private FileDownloader downloader;

        /// <summary>
        /// Shared with the worker thread, which reads StrLocalFile; BuildDownloadUrl may also write
        /// templateType into it.
        /// </summary>
        private DownLoadInfo downloadInfo;

        /// <summary>
        /// Set in OnLoad, so the exit handler assumes OnLoad has already run.
        /// </summary>
        private Thread downloadThread;

        private List<ItemPanel.ShapeItem> pageItems;

        private bool allowRandomSplit;

        private bool usePortraitSize;

        private IContainer components;

        private SyvoMex.QuickControl.GifPictureBox loadingPicture;

        private DefaultLabel statusLabel;

        /// <summary>
        /// Runs the download on the thread started in OnLoad, writing to the owner's StrLocalFile;
        /// completion is reported through the handler registered in the constructor.
        /// </summary>
        private sealed class DownloadWorker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RunDownload(object state)
            {
                this.owner.downloader.DownloadFile(this.strUrl, this.owner.downloadInfo.StrLocalFile, false);
            }

            public string strUrl;

            public DownloadProgressForm owner;
        }

        /// <summary>
        /// Matches the signature of ProcessDownloadedFile so that method can be queued back to
        /// itself through BeginInvoke.
        /// </summary>
        private delegate void RefreshDelegate();
    }
}
