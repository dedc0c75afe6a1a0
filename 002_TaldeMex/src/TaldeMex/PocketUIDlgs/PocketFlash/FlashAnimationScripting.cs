/*
 * Bridges a web page and PowerPoint. The page passes a JSON description of an animation resource,
 * which is parsed and stored as the current selection, and SelectionChanged is raised.
 * GenerateSlides later reads that stored selection and checks the user's level. It then downloads
 * the resource file, using an MD5-checked cached copy when there is one. Finally it builds slides
 * in a new presentation from the panel items: text, images and shapes. A "downpath" resource lays
 * items out on a scratch slide and hands them to SlideAnimator, while a "mine" resource passes
 * text lines and image paths to FlashExporter.ImportFlashFile. Progress is raised through
 * ProcessEvent as an integer percent, ending at 100.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TaldeMex.PAHelperTool;
using TaldeMex.PAHelperTool.download_helper;
using SyvoMex;
using SyvoMex.PAHelperTool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using File = System.IO.File;
using Math = System.Math;
using System.ComponentModel;
using Downloads.Resources;
using Downloads2;
using Updater2;
using Hashing;
using PowerPointTools2;
using SlideAnimation;
using ShapeArrangement;
using Telemetry.Usage;
using App.ItemPanels;
using PowerPointClipboard;
using PresentationFlashExport;
using Animation2;
using Resources3;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    /// <summary>
    /// 闪魔法页面交互
    /// </summary>
    [ComVisible(true)]
    public class FlashAnimationScripting : ObjectForScripting
    {
        /// <summary>
        /// Handler signature for progress reports; the value is a percent on a 0 to 100 scale.
        /// </summary>
        public delegate void ProcessEventHandler(Int32 value);
        public event ProcessEventHandler ProcessEvent;
        /// <summary>
        /// Raises ProcessEvent. The null-conditional call makes this a no-op when nothing is
        /// subscribed. Within GenerateSlides the values are not strictly rising: the item loop
        /// reports 0 to 25 again after 25 was already sent.
        /// </summary>
        protected void OnProcessEvent(Int32 percent)
        {
            ProcessEvent?.Invoke(percent);
        }
        /// <summary>
        /// 当前闪魔法
        /// </summary>
        private ResourceDescriptor currentAnim;
        /// <summary>
        /// Returns the selection stored by SelectedUnit. It is null before any selection and after
        /// a JSON string that failed to parse.
        /// </summary>
        internal ResourceDescriptor GetCurrentUnit()
        {
            return currentAnim;
        }
        /// <summary>
        /// Raised once per SelectedUnit call, including when parsing failed and the selection was
        /// set to null.
        /// </summary>
        public event EventHandler SelectionChanged;
        protected void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// 选中项
        /// </summary>
        /// <param name="jsContent">获取json信息</param>
        public override void DownloadFile(string jsContent)
        {
            // Despite the override's name, nothing is downloaded here; the JSON only becomes the
            // current selection.
            SelectedUnit(jsContent);
        }
        public void SelectedUnit(string jsContent)
        {
            // A parse failure yields null, and that null still replaces any earlier selection.
            ResourceDescriptor nrf = getnrf(jsContent);
            currentAnim = nrf;
            // Raised after the field is assigned, so handlers calling GetCurrentUnit see the new
            // value.
            this.OnSelectionChanged();
        }
        /// <summary>
        /// 选中项
        /// </summary>
        /// <param name="id">flash id</param>
        public void WebSelected(string id)
        {
            // Passes the id to the base class's WebRequire, together with the fixed action string
            // "act=selected".
            base.WebRequire("act=selected", id);
        }
        /// <summary>
        /// 获取闪魔法单位信息
        /// </summary>
        /// <param name="jsContent"></param>
        /// <returns></returns>
        private ResourceDescriptor getnrf(string jsContent)
        {
            ResourceDescriptor nrf;
            // TryParse's result decides the outcome: on false the out value is discarded and null
            // is returned.
            if (ResourceDescriptor.TryParse(jsContent, out nrf))
            {
                return nrf;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Error codes carried in the BaseResult from GenerateSlides. 100 means the level is None,
        /// 101 means access was refused at some other level, and 102 means a Basic user has used up
        /// the three allowed runs.
        /// </summary>
        public const int Error_NoLogin = 100, Error_NoVip = 101,Error_TimesLimit = 102;

        #region// 超级商城 downloader
        /// <summary>
        /// 下载闪魔法，获取闪魔法保存路径 Download flash magic and get the flash magic save path
        /// </summary>
        /// <param name="ai">ResourceDescriptor</param>
        /// <returns>闪魔法保存路径 The Save Path of Flash Magic</returns>
        private string DownloadSuperFlash(ResourceDescriptor ai, Int32 procressBeing = 0, Int32 procressTotal = 0)
        {
            // Starts as true so that a valid cached file, which skips the download, still counts
            // as success and still sends the usage report.
            bool downResult = true;
            string savePath = null;
            // The cache path depends only on the resource id, for example <temp
            // folder>mine//42.supch. The same file is reused for both resource types and across
            // calls.
            string targetfile = FlashExporter.GetTempWorkFolder() +"mine//"+  ai.ResourceId + ".supch";
            //校验md5 check MD5
            //md5错误重新下载 Md5 error re-download
            if ((File.Exists(targetfile) && !string.IsNullOrEmpty(ai.MD5) &&
                 FileHashHelper.GetChecksum(targetfile) != ai.MD5))
            {
                // A cached file is removed only when an MD5 is known and differs from the file's
                // checksum. With an empty MD5 the existing file is kept without any check.
                File.Delete(targetfile);
            }
            //判断文件是否存在 Determine whether the file exists
            if (!File.Exists(targetfile))
            {
                //执行下载 Perform download
                DownLoadInfo info = ai.GetDownloadInfo();
                FileDownloader loader = new FileDownloader(info);
                // A progress handler is attached only when a non-zero share of the progress range
                // is given; the default of 0 downloads silently.
                if (procressTotal > 0)
                {
                    loader.AddProgressHandler(delegate (object se, ProgressChangedEventArgs ev)
                    {
                        // Maps download progress into the slice [begin, begin + total]. For
                        // example, with begin 0 and total 20, a download at 50% reports 10.
                        int value = (Int32)((float)ev.ProgressPercentage * procressTotal / 100f) + procressBeing;
                        OnProcessEvent(value);
                    });
                }
                // The third argument is false; the boolean result is checked together with the
                // file's existence further down.
                downResult = loader.DownloadFile(FileDownloader.GetSendParam(info.StrUrl, info), targetfile, false);
                // If nothing was written to the cache path but the downloader's own local file
                // exists, that file is used instead.
                if (!File.Exists(targetfile) && File.Exists(info.StrLocalFile))
                {
                    targetfile = info.StrLocalFile;
                }
            }
            // Both the download result and the file's existence are required. Otherwise null is
            // returned, which both callers treat as a download failure.
            if (downResult && File.Exists(targetfile))
            {
                //增加下载量 Increase downloads
                UpdateService2.SendUsageReport(ai.ResourceId, ai.Type);
                // Normalises the path, which mixes folder separators, into a full path.
                savePath = new FileInfo(targetfile).FullName;
            }
            return savePath;
        }

        #endregion
        /// <summary>
        /// 进度改变函数
        /// </summary>
        /// <param name="percent"></param>
        private void processEvent(Int32 percent)
        {
            // Progress callback for ImportFlashFile. It maps the import's 0 to 100 into 20 to 100
            // of overall progress, after the download's first 20%. For example, 50 becomes 40 + 20
            // = 60.
            Int32 tempPercent = (Int32)(percent*0.8F);//下载进度占80% Download progress accounts for 80%
            tempPercent += 20;//之前进度20% 20% previously
            OnProcessEvent(tempPercent);
        }
        #region 生成超级模板

        /// <summary>
        /// 生成闪魔法 Generate flash magic slides
        /// </summary>
        /// <param name="officeShapes">officeShapes</param>
        /// <param name="loop">是否循环播放</param>
        /// <param name="randomColor">是否随机显示文字颜色</param>
        /// <returns></returns>
        internal BaseResult GenerateSlides(List<ItemPanel.ShapeItem> officeShapes, bool loop,bool randomColor)
        {
            // Every call starts at 0% and, whatever the outcome, ends at 100% at the bottom.
            OnProcessEvent(0);//起始0% Start 0%
            BaseResult Result = true;
            // Without a selection the result fails at once, and none of the later steps run.
            if (currentAnim == null)
            {
                Result = new BaseResult(false, "商城物品选择为空 Mall item selection is empty");
            }
            if (Result)
            {
                // The current level drives the access check below and, for "mine", the usage
                // limit.
                PowerPointHelpers.RefreshLevel result = PowerPointHelpers.GetInstance().GetState();
                // Levels that count as sufficient for the third label in the check below.
                List<PowerPointHelpers.RefreshLevel> vipLevels = new List<PowerPointHelpers.RefreshLevel>
                {
                    PowerPointHelpers.RefreshLevel.Enhanced,
                    PowerPointHelpers.RefreshLevel.Full,
                    PowerPointHelpers.RefreshLevel.Standard
                };
                // Access check. The first label is refused at every level. The second label and
                // the "mine" type need any level except None. The third label needs one of the
                // three levels listed above. All other selections pass.
                if (currentAnim.GetLabel() == StringTable.GetString2(57768) ||
                    (currentAnim.GetLabel() == StringTable.GetString2(57756) && result == PowerPointHelpers.RefreshLevel.None) ||
                    (currentAnim.GetLabel() == StringTable.GetString2(72384) && !vipLevels.Contains(result)) ||
                    (currentAnim.Type == "mine" && result == PowerPointHelpers.RefreshLevel.None))
                {
                    // Error code 100 when the level is None and 101 otherwise, so the caller can
                    // tell a login prompt from a membership prompt.
                    Result = new BaseResult(false, "请登录后再做尝试 Please log in and try again", result == PowerPointHelpers.RefreshLevel.None ? Error_NoLogin : Error_NoVip);
                }
                else
                {
                    if (currentAnim.Type == "downpath")
                    {
                        // Download progress fills 0 to 20% of the total.
                        string flashPath = DownloadSuperFlash(currentAnim, 0,20);
                        if (string.IsNullOrEmpty(flashPath))
                        {
                            Result = new BaseResult(false, "文件下载异常 File download exception");
                        }
                        if (Result)
                        {
                            OnProcessEvent(20);
                            SizeF size = PowerPointHelpers.GetSlideSize();                            
                            // Looping output forces a 405 by 720 slide. Otherwise the current
                            // slide size is kept, and it also sets the 80% width limit used for
                            // splitting below.
                            if (loop)
                            {
                                size = new SizeF(405,720);
                            }
                            // Every generated slide goes into a new presentation; the user's open
                            // presentation is not edited.
                            Presentation Presentation = PowerPointHelpers.AddNewPresentation(true);
                            PowerPointHelpers.SetPresentationSlideSize(Presentation, size);                            
                            // A blank scratch slide that collects all generated shapes. It is
                            // deleted once the animator has built its slides from them.
                            Slide slide = Presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                            // One generator, seeded from the hash code of a new provider object,
                            // drives font sizes, the colour-split choice and the animator's flag.
                            Random rd = new Random(new RNGCryptoServiceProvider().GetHashCode());


                            #region 添加文本框
                            OnProcessEvent(25);//添加文本前 25%  Before adding text 25%
                            // Scale for the per-item progress report at the end of the loop; items
                            // map onto 0 to 25%.
                            float rf = 25f;
                            foreach (ItemPanel.ShapeItem f in officeShapes)
                            {
                                if (f.Kind == ItemPanel.ItemKind.Text)
                                {
                                    int number = 0;
                                    // A numbered text item holding an integer above 1 becomes a
                                    // countdown: one box per value from that number down to 1.
                                    // Numbered items of 1 or less, or text that is not a number,
                                    // fall through to the word split.
                                    if (f.IsNumbered && int.TryParse(f.Text, out number) && number > 1)
                                    {
                                        // Padding width from the digit count. For example, 12
                                        // gives 2, so the boxes read "12", "11", … "01". Values of
                                        // one million or more pad to 10.
                                        int count = 1;
                                        //获取最大位数 Get the maximum number of digits
                                        if (number < 10)
                                        {
                                            count = 1;
                                        }
                                        else if (number < 100)
                                        {
                                            count = 2;
                                        }
                                        else if (number < 1000)
                                        {
                                            count = 3;
                                        }
                                        else if (number < 10000)
                                        {
                                            count = 4;
                                        }
                                        else if (number < 100000)
                                        {
                                            count = 5;
                                        }
                                        else if (number < 1000000)
                                        {
                                            count = 6;
                                        }
                                        else
                                        {
                                            count = 10;
                                        }
                                        // Counting downward adds the highest value first, so later
                                        // boxes hold smaller numbers.
                                        for (int i = number; i >= 1; i--)
                                        {
                                            string id =  i.ToString().PadLeft(count,'0');
                                            // Box width grows with digit count, for example "05"
                                            // gives 400 × 3 = 1200. All boxes start at the origin.
                                            Microsoft.Office.Interop.PowerPoint.Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0,  400 * (id.Length + 1), 100);
                                            textBox.TextFrame2.TextRange.Text = id;
                                            textBox.TextFrame2.TextRange.Font.Name = "Arial";
                                            textBox.TextFrame2.TextRange.Font.NameFarEast = "Arial";
                                            // Random size from 40 up to 119 points.
                                            textBox.TextFrame2.TextRange.Font.Size = rd.Next(80) + 40;
                                            textBox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0x000000;
                                            textBox.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoFalse;
                                            textBox.TextFrame2.TextRange.Font.Shadow.Visible = MsoTriState.msoFalse;
                                            textBox.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                                            // Tags every countdown box with the same name and
                                            // value pair from the string table.
                                            PowerPointHelpers.SetShapeTag(textBox, StringTable.GetString2(71558), StringTable.GetString2(57888));

                                        }
                                        // Skips the progress report at the end of the loop for
                                        // countdown items.
                                        continue;
                                    }
                                    else
                                    {
                                        // Bullet and dash characters become spaces so they act as
                                        // word separators; "well-known" becomes two words.
                                        var reText = f.Text.Replace("∙", "   ");
                                        reText = reText.Replace("▪", "   ");
                                        reText = reText.Replace("•", "   ");
                                        reText = reText.Replace("-", "   ");
                                        reText = reText.Replace("—", "   ");

                                        // Splits on space, comma and semicolon and drops empty
                                        // entries. For example, "a-b, c" becomes "a   b, c", which
                                        // gives "a", "b" and "c". Each word gets its own text box.
                                        var strs = reText.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string s in strs)
                                        {
                                            // Box width is 200 points per character plus one, for
                                            // example 1000 for a four-letter word.
                                            Microsoft.Office.Interop.PowerPoint.Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0,  200 * (s.Length + 1), 100);
                                            textBox.TextFrame2.TextRange.Text = s;
                                            textBox.TextFrame2.TextRange.Font.Name = "Arial";
                                            textBox.TextFrame2.TextRange.Font.NameFarEast = "Arial";
                                            // Random size from 40 up to 79 points.
                                            textBox.TextFrame2.TextRange.Font.Size = rd.Next(40) + 40;
                                            textBox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0x000000;
                                            textBox.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoFalse;
                                            textBox.TextFrame2.TextRange.Font.Shadow.Visible = MsoTriState.msoFalse;
                                            textBox.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;


                                            // The word's full bounds are measured before any
                                            // split. They are added as padding to each piece box,
                                            // so the pieces have room for the larger font.
                                            float height = textBox.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
                                            float width = textBox.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
                                            // Draws a number from 0 to 99. With randomColor, 0 to
                                            // 14 splits by run, 15 to 24 splits into single
                                            // characters, and 25 and above fall to the width
                                            // check. Words kept whole and narrower than 80% of the
                                            // slide stay as single boxes.
                                            int rn = rd.Next(100);
                                            if(rn<25 && randomColor!=false)
                                            {
                                                var pieces = new List<TextRange>();
                                                if (rn < 15)
                                                {
                                                    pieces = ShapeArranger.GetInstance().GetRunRanges(textBox);
                                                }
                                                else
                                                {
                                                    pieces = ShapeArranger.GetInstance().GetCharacterRanges(textBox, 1);
                                                }
                                                if (pieces.Count > 0)
                                                {
                                                    // Copies the word's formatting so that Apply can
                                                    // give it to each piece box.
                                                    textBox.PickUp();
                                                    foreach (TextRange tr in pieces)
                                                    {
                                                        // Each piece starts at its own position inside the
                                                        // original word, sized to its bounds plus the word's
                                                        // full size.
                                                        Microsoft.Office.Interop.PowerPoint.Shape textNode = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, tr.BoundLeft, tr.BoundTop, tr.BoundWidth + width, tr.BoundHeight + height);
                                                        textNode.TextFrame2.TextRange.Text = tr.Text;
                                                        textNode.Apply();
                                                        // The font grows by 4 points per piece, for example
                                                        // +20 for five pieces, so split words look larger
                                                        // than whole ones.
                                                        textNode.TextFrame2.TextRange.Font.Size = textBox.TextFrame2.TextRange.Font.Size + pieces.Count * 4;
                                                        textNode.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                                                        // Widens the box 5 points at a time until its text
                                                        // fits on one line. The 2000-step cap bounds this at
                                                        // 10000 points of growth.
                                                        var stepsLeft = 2000;
                                                        var lineCount = ShapeArranger.GetInstance().CountLines(textNode);                                                        
                                                        
                                                        while ((lineCount > 1) && stepsLeft>0)
                                                        {
                                                            textNode.Width += 5;
                                                            stepsLeft--;
                                                            lineCount = ShapeArranger.GetInstance().CountLines(textNode);
                                                        }
                                                    }
                                                    // The original word is removed only when pieces were
                                                    // created; with no pieces it stays on the slide.
                                                    textBox.Delete();
                                                }
                                            }
                                            else if (textBox.TextFrame2.TextRange.BoundWidth >= (size.Width * 0.8F) && s.Length>1)
                                            {
                                                // Pieces needed for each to fit within 80% of the
                                                // slide width, rounded up. For example, a limit of
                                                // 768 and a width of 1700 gives 2 with a remainder,
                                                // so 3.
                                                var pieceCount = (int)textBox.TextFrame2.TextRange.BoundWidth / (int)(size.Width * 0.8F);
                                                if ((int)textBox.TextFrame2.TextRange.BoundWidth % (int)(size.Width * 0.8F) != 0)
                                                {
                                                    pieceCount += 1;
                                                }
                                                //不可能是0 Can't be 0
                                                if(pieceCount <= 1)
                                                {
                                                    // The first check can still give 1, for example when
                                                    // the width exactly equals the limit. A word
                                                    // reaching this branch is always split into at least
                                                    // two pieces.
                                                    pieceCount = 2;
                                                }
                                                // Copies formatting for Apply on each piece below.
                                                textBox.PickUp();
                                                // Character positions in the text range are 1-based.
                                                var start = 1;
                                                // Each piece takes Length / pieceCount characters, the last
                                                // piece takes the rest, and the
                                                // second argument of get_Characters is a count, not
                                                // an end index. For example, 9 characters split into
                                                // 3 pieces gives characters 1-3, 4-6 and 7-9.
                                                var charsPerPiece = textBox.TextFrame2.TextRange.Length / pieceCount;
                                                // Also stops if start passes the text's end. With a
                                                // word shorter than pieceCount, charsPerPiece is 0,
                                                // and the earlier pieces are empty while the last
                                                // piece takes the whole word.
                                                for (int i = 1; i <= pieceCount && start <= textBox.TextFrame2.TextRange.Length; i++)
                                                {
                                                    Microsoft.Office.Core.TextRange2 tr = textBox.TextFrame2.TextRange.get_Characters(start, i < pieceCount ? charsPerPiece : textBox.TextFrame2.TextRange.Length - start + 1);
                                                    // Every piece is centred on the slide, so they are
                                                    // stacked on top of each other rather than laid side
                                                    // by side.
                                                    Microsoft.Office.Interop.PowerPoint.Shape textNode = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, (size.Width /2f) - ((tr.BoundWidth + width)/2f), (size.Height / 2f) - ((tr.BoundHeight + height) / 2f), tr.BoundWidth + width, tr.BoundHeight + height);
                                                    textNode.TextFrame2.TextRange.Text = tr.Text;
                                                    textNode.Apply();
                                                    // As in the run split, the font grows 4 points per
                                                    // piece.
                                                    textNode.TextFrame2.TextRange.Font.Size = textBox.TextFrame2.TextRange.Font.Size + pieceCount * 4;
                                                    textNode.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                                                    // Same one-line widening as above, capped at 2000
                                                    // steps of 5 points.
                                                    var stepsLeft = 2000;
                                                    var lineCount = ShapeArranger.GetInstance().CountLines(textNode);                                                    
                                                    while ((lineCount > 1) && stepsLeft > 0)
                                                    {                                                       
                                                        textNode.Width += 5;
                                                        stepsLeft--;
                                                        lineCount = ShapeArranger.GetInstance().CountLines(textNode);
                                                    }
                                                    // Moves to the first character of the next piece;
                                                    // this relies on every earlier piece having exactly
                                                    // charsPerPiece characters.
                                                    start = i * charsPerPiece + 1;
                                                }
                                                // The unsplit word is removed; only its pieces
                                                // remain.
                                                textBox.Delete();
                                            }
                                        }
                                    }
                                }
                                else if (f.Kind == ItemPanel.ItemKind.Image && File.Exists(f.Text))
                                {
                                    // The rectangle starts at the origin with the image's own
                                    // pixel size.
                                    RectangleF rectIf = Rectangle.Empty;
                                    using (Image img = Image.FromFile(f.Text))
                                    {
                                        rectIf.Width = img.Width;
                                        rectIf.Height = img.Height;
                                    }
                                    // Only an image at least as wide or as tall as the slide is
                                    // resized. Smaller ones are placed at the top-left at their
                                    // natural size.
                                    if (rectIf.Width >= size.Width || rectIf.Height >= size.Height)
                                    {
                                        // Without a stored size, a cropped rectangle is computed
                                        // from the file; with one, the stored size is fitted to
                                        // the slide.
                                        if (f.ImageSize == Size.Empty)
                                        {
                                            rectIf = ShapeArranger.GetInstance().GetCroppedImageRect(size, f.Text, false);
                                        }
                                        else
                                        {
                                            rectIf = ShapeArranger.GetInstance().ComputeFitRectangle(size, f.ImageSize, false);
                                        }
                                    }                                   
                                    // Embeds the picture rather than linking it, and saves it with
                                    // the presentation.
                                    slide.Shapes.AddPicture(f.Text, MsoTriState.msoFalse, MsoTriState.msoTrue, rectIf.X, rectIf.Y, rectIf.Width, rectIf.Height);

                                }
                                else if (f.Kind == ItemPanel.ItemKind.Shape &&
                                         PowerPointHelpers.IsShapeAccessible(f.SourceShape))
                                {
                                     // Shape items are pasted onto the scratch slide only when
                                     // they can still be accessed.
                                     PowerPointHelper2.PasteShapeToSlide(slide, f.SourceShape, false,true);
                                }
                                // Progress from the item's position. For example, the third of ten
                                // items (index 2) gives 0.2 × 25 = 5.
                                int num1 = (Int32)(((float)officeShapes.IndexOf(f) / (float)officeShapes.Count) * rf);
                                OnProcessEvent(num1);//添加文本框 Add text box
                            }
                            
                            #endregion
                            // Layout is done; the animation step starts at 50%.
                            OnProcessEvent(50);
                            // flashPath was checked non-empty, but the file may have gone missing
                            // since; that case takes the CreateFlashSlides branch.
                            bool isProFlash = !File.Exists(flashPath);
                            string exeoFlashFile = flashPath;
                            //生成闪魔法 Generate flash magic
                            var readyShape = ShapeArranger.GetInstance().ListShapes(slide.Shapes.Range());

                            // An existing resource file is exported together with the scratch
                            // slide's shapes and the resource id. The last argument is false while
                            // the Control key is held.
                            if (!isProFlash && File.Exists(exeoFlashFile))
                            {

                                SlideAnimator.GetInstance().ExportToArchive(exeoFlashFile, new List<Slide> { slide }, readyShape, Presentation, false,"",currentAnim.ResourceId.ToString(),!PowerPointHelpers.IsControlPressed());
                            }
                            else
                            {
                                // Without the file, slides are built from the shapes alone, with a
                                // random true or false flag.
                                SlideAnimator.GetInstance().CreateFlashSlides(readyShape, Presentation, false, rd.Next(100) % 2 == 0);
                            }                            
                            // The scratch slide is removed after the animator has used its shapes.
                            slide.Delete();
                            OnProcessEvent(90);//生成模板 Generate template
                            //用户闪魔法行为统计
                            UsageTracker.GetInstance().Record("flashCommon", "feedSelected", "flash_submit", "selectButton");
                            // DoEvents lets pending window messages run before the working
                            // presentation is closed. Any exception from these two calls is caught
                            // and ignored, and the method goes on.
                            try
                            {
                                System.Windows.Forms.Application.DoEvents();
                                AnimationCopier.GetInstance().CloseWorkingPresentation();
                            }
                            catch(Exception e)
                            {

                            }

                            // Tags every slide in the new presentation and its shapes with the
                            // resource id.
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Presentation.Slides)
                            {
                                FlashExporter.SetTagOnSlideAndShapes(item, currentAnim.ResourceId, true);
                            }                            
                        }
                    }
                    else if (currentAnim.Type == "mine")
                    {
                        // Only the Basic level is counted; higher levels have no limit here.
                        if (result == PowerPointHelpers.RefreshLevel.Basic)//非vip用户 Non vip users
                        {
                            int num = SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.GetSuperFlashUserTimes();
                            // At three or more stored uses the request fails with code 102.
                            // Otherwise the count is raised and saved before downloading, so a
                            // later failure still uses up a run.
                            if (num >= 3)
                            {
                                Result = new BaseResult(false, "您使用次数已满，请明日再试 You have used up the number of times. Please try again tomorrow", Error_TimesLimit);
                            }
                            else
                            {
                                SyvoMex.PAHelperTool.RegistryConfig.GlobleConfig.SetSuperFlashUserTimes(++num);
                            }
                        }
                        if (Result)
                        {                         
                            try
                            {
                                // Download exceptions, as well as those from the import below, are
                                // turned into a failed result by the catch at the end.
                                string flashPath = DownloadSuperFlash(currentAnim, 0, 20);//下载进度为总进度的20% Download progress is 20% of total progress
                                if (string.IsNullOrEmpty(flashPath))
                                {
                                    Result = new BaseResult(false, "文件下载异常 File download exception");
                                }
                                if (Result)
                                {
                                    OnProcessEvent(20);//下载完成 20% Download complete 20%
                                    // The first list collects text lines and the second collects
                                    // file paths, both passed to the importer.
                                    var imgOrGif = new List<string>();
                                    var imgOrVdo = new List<string>();
                                    foreach (ItemPanel.ShapeItem f in officeShapes)
                                    {
                                        // Text items, and shapes whose text can be edited, supply
                                        // lines of text.
                                        if ((f.Kind == ItemPanel.ItemKind.Text) || ((f.Kind == ItemPanel.ItemKind.Shape) && ShapeArranger.GetInstance().HasEditableText(f.SourceShape) ))
                                        {
                                            // For shapes, the text frame's trimmed text is used.
                                            var txt = (f.Kind == ItemPanel.ItemKind.Text) ? f.Text : f.SourceShape.TextFrame.TextRange.TrimText().Text;
                                            if (!string.IsNullOrEmpty(txt))
                                            {
                                                //分行截取文字 Segment transcript
                                                string[] strLines = txt.Split(new[] { '\r', '\n', '\t' });
                                                // Text is split on CR, LF and tab, each part is
                                                // trimmed, and blank parts are dropped. For example,
                                                // "A\r\n B" gives "A" and "B".
                                                foreach (string t in strLines)
                                                {
                                                    if (!string.IsNullOrEmpty(t))
                                                    {
                                                        var str = t.Trim();
                                                        if (!string.IsNullOrEmpty(str))
                                                        {
                                                            imgOrGif.Add(str);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if ((f.Kind == ItemPanel.ItemKind.Image && File.Exists(f.Text)) ||
                                                 ((f.Kind == ItemPanel.ItemKind.Shape && ShapeArranger.GetInstance().IsPictureShape(f.SourceShape))))
                                        {
                                            // Image files, and shapes recognised as pictures, add
                                            // the item's Text value as-is.
                                            imgOrVdo.Add(f.Text);
                                        }
                                    }
                                    // A new presentation receives the imported slides.
                                    var createPresentation = PowerPointHelpers.AddNewPresentation(true);
                                    // processEvent maps the importer's progress into 20 to 100%.
                                    FlashExporter.ImportFlashFile(createPresentation, flashPath, true, imgOrGif, imgOrVdo, processEvent, currentAnim.ResourceId);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the download or import becomes a failed result
                                // carrying its message, without an error code.
                                Result = new BaseResult(false, ex.Message);
                            }
                        }
                    }
                }
            }
            // Reported on both success and failure, so listeners can always close their progress
            // display.
            OnProcessEvent(100);//完成 Done
            return Result;
        }

        #endregion
    }
}
