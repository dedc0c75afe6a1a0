/*
 * Turns a list of shapes into a timed, looping slide deck, using an XML screen description for the
 * settings. It reads animation dimension lists, loop nodes, size, background, timing and color
 * settings from the XML. It then gets or creates a presentation and pastes each shape onto its own
 * blank slide. Borderless multi-piece text is split so that each piece gets its own slide, and the
 * pasted items receive random effects. A final pass over every slide sets notes, tags, advance
 * times, effect scaling and backgrounds. The method returns S_OK, or S_FAILED when no presentation
 * is obtained or a SystemException escapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using Animation2;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Xml;
using ShapeArrangement;
using Dialogs3;
using PowerPointTools2;
using Conversion;
using PowerPointClipboard;
using PowerPointAnimation2;
using Resources3;
using SyvoMex;
using System.Runtime.CompilerServices;
using AnimationTools2;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// pres is replaced through ref with the presentation that gets built. When isFile is
        /// false, preRatio or the active presentation may be filled instead, and slides it already
        /// holds also get timings and backgrounds. fullRatio and templateName are comma-list and
        /// tag inputs, and isRemoveMedia enables text splitting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HRESULT BuildPresentation(ref Presentation pres, string filePath, XmlNode screen, List<Shape> lstShape, Presentation preRatio = null, bool isFile = true, string fullRatio = "", string templateName = "", bool isRemoveMedia = true)
        {
        try
		{
            // The size node supplies the pr, bg, time and bgc attributes read below. The slide
            // node's type chooses the effect mode: "cmr" passes true to ApplyRandomEffect, and any
            // other non-empty value passes false.
            XmlNode node = screen.SelectSingleNode("size");
            XmlNode slLink = screen.SelectSingleNode("slide");
            String type = (slLink != null) ? ((XmlElement)slLink).GetAttribute("type") : "";
            List<Dimensions> cmO2f = new List<Dimensions>();

            // The custom list is parsed only when type is exactly "cm", so for "cmr" an empty list
            // is passed to the effects. For example, "3.5,7" gives {Width=3, Height=5} and
            // {Width=0, Height=7}.
            if (slLink != null && type == "cm" && ((XmlElement)slLink).HasAttribute("custom"))
            {
                var slides = ((XmlElement)slLink).GetAttribute("custom").Split(',');
                foreach (var val in slides)
                {
                    if (val.Contains('.'))
                    {
                        int a = 0, b = 0;
                        var cmSp = val.Split('.');
                        // Only the first two dot parts are used, so "1.2.3" gives {1,2}. Entries
                        // that fail to parse are dropped without error.
                        if (cmSp.Length > 1 && int.TryParse(cmSp[0], out a) && int.TryParse(cmSp[1], out b))
                            cmO2f.Add(new Dimensions { Width = a, Height = b });
                    }
                    else
                    {
                        int a = 0;
                        if (int.TryParse(val, out a))
                            cmO2f.Add(new Dimensions { Width = 0, Height = a });
                    }

                }
            }
            // cmImg maps the running item counter idx to one dimension, overriding cmO2f for that
            // item. For example, "4.9" gives key 4 with {0,9}, and "4.2.9" gives key 4 with {2,9}.
            // The first entry for a key wins, and entries with no dot or with four or more parts
            // are ignored.
            var cmImg = new Dictionary<int, Dimensions>();
            if (slLink != null && ((XmlElement)slLink).HasAttribute("cmimg"))
            {
                var slides = ((XmlElement)slLink).GetAttribute("cmimg").Split(',');

                foreach (var val in slides)
                {
                    if (val.Contains('.'))
                    {
                        int a = 0, b = 0, c = 0;
                        var cmSp = val.Split('.');
                        if (cmSp.Length == 2 && int.TryParse(cmSp[0], out a) && !cmImg.ContainsKey(a) && int.TryParse(cmSp[1], out b))
                            cmImg.Add(a, new Dimensions { Width = 0, Height = b });
                        else if (cmSp.Length == 3 && int.TryParse(cmSp[0], out a) && int.TryParse(cmSp[1], out b) && int.TryParse(cmSp[2], out c) && !cmImg.ContainsKey(a))
                            cmImg.Add(a, new Dimensions { Width = b, Height = c });
                    }
                }
            }
            // Only element children named p that have a t attribute are kept, and the first node
            // per t value wins. The same map is handed to every ApplyRandomEffect call.
            var loop = screen.SelectSingleNode("loop");
            Dictionary<String, XmlNode> objLoop = new Dictionary<String, XmlNode>();
            if (loop != null)
            {
                foreach (XmlNode nLoop in loop.ChildNodes)
                {
                    if (nLoop.Name == "p" && nLoop.NodeType == XmlNodeType.Element && ((XmlElement)nLoop).HasAttribute("t") && !objLoop.ContainsKey(((XmlElement)nLoop).GetAttribute("t")))
                    {
                        objLoop.Add(((XmlElement)nLoop).GetAttribute("t"), nLoop);
                    }
                }
            }

            // This size is read before the presentation is chosen and is copied onto a newly
            // created file presentation.
            var szSlide = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            // The presentation is picked in this order: a new one when isFile is true, else
            // preRatio, else the active presentation, else a new one.
            pres = isFile ? PowerPointTools2.PowerPointHelpers.AddNewPresentation(true) : preRatio != null ? preRatio : PowerPointTools2.PowerPointHelpers.HasActivePresentation() ? PowerPointTools2.PowerPointHelpers.GetActivePresentation() : PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);
            if (pres == null)
                return HRESULT.S_FAILED;

            if (isFile)
                PowerPointTools2.PowerPointHelpers.SetPresentationSlideSize(pres, szSlide);

            if (templateName != "")
            {
                PowerPointTools2.PowerPointHelpers.SetPresentationTag(pres, "_Fill Ratio", templateName);
            }
            // A pr value such as "960,540" sets the width to 960 and the height to 540 and
            // overrides the copied size. A value with a non-positive or unparseable part leaves
            // the size unchanged.
            if (node != null && ((XmlElement)node).HasAttribute("pr"))
            {
                var sz = ((XmlElement)node).GetAttribute("pr").Split(',');
                float width = 0;
                float height = 0;
                if (sz.Length > 1 && float.TryParse(sz[0], out width) && float.TryParse(sz[1], out height) && width > 0 && height > 0)
                {
                    pres.PageSetup.SlideWidth = width;
                    pres.PageSetup.SlideHeight = height;
                }
            }
            // The ratio keywords are matched without regard to case. SHORTS forces a 405 by 702
            // slide, overriding pr. NOPIC turns off text splitting even when isRemoveMedia is
            // true. An empty fullRatio yields one empty entry that matches neither keyword.
            var frmRatio = fullRatio.Split(',');
            var isPicture = isRemoveMedia;
            if (frmRatio.Length > 0)
            {
                foreach (var ratio in frmRatio)
                {

                    if (ratio.ToUpper() == "SHORTS")
                    {
                        pres.PageSetup.SlideWidth = 405;
                        pres.PageSetup.SlideHeight = 702;
                    }
                    else if (ratio.ToUpper() == "NOPIC")
                    {
                        isPicture = false;
                    }
                }
            }
            // rand is used only to pick the background mode for each slide in the final loop.
            var rand = new Random(new RNGCryptoServiceProvider().GetHashCode());
            var lstSlide = new List<Slide>();
            // Shape slides are inserted from position 1 upward, so they keep the order of lstShape
            // and come before any slides the presentation already had.
            var indexdelete = 1;
            // idx counts every animated item in the whole run, whether a split text piece or a
            // whole shape, and serves as the key into cmImg.
            var idx = 0;
            // The size is read again after the size settings are applied. Its Width is the
            // half-slide threshold used to enlarge short text pieces.
            szSlide = PowerPointTools2.PowerPointHelpers.GetSlideSize();

            // These maps keep only the first tagged shape per tag value. A later shape with the
            // same value, or a tagged shape lacking the extra required tag, is skipped before any
            // slide is added for it.
            Dictionary<string, Shape> dicPic = new Dictionary<string, Shape>();
            Dictionary<string, Shape> dicPicLeft = new Dictionary<string, Shape>();

            foreach (Shape data in lstShape)
            {
                // A SystemException abandons only the current shape. Any slides already added for
                // it stay in the presentation and still pass through the final timing loop.
                try
                {
                    var shape = data;
                    ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, "");
                    // Media shapes get no slide at all.
                    if (shape.Type == MsoShapeType.msoMedia)
                        continue;
                    // This branch only filters duplicates among tagged text shapes. Shapes that
                    // pass it, or are untagged, go on to be pasted like any other shape.
                    if (shape.Type != MsoShapeType.msoGroup && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text != string.Empty)
                    {
                        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)) && PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(57988)) == "text" && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(71450)))
                        {
                            if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(70942)))
                                continue;
                            if (dicPic.ContainsKey(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(71450))))
                                continue;

                            dicPic.Add(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(71450)), shape);
                        }
                    }
                    else if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)) && PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(57988)) == "sub" && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(70518)))
                    {
                        if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(70942)))
                            continue;
                        if (dicPicLeft.ContainsKey(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(70518))))
                            continue;
                        dicPicLeft.Add(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(70518)), shape);
                    }

                    var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);

                    // Each shape gets a fresh blank slide at the next insertion position.
                    slide = pres.Slides.Add(indexdelete++, PpSlideLayout.ppLayoutBlank);

                    // shb is the pasted copy on the new slide, while the original shape is still
                    // used for reading text, fill and line.
                    var shb = PowerPointHelper2.PasteShapeToSlide(slide, shape, false, true);

                    // Splitting applies only to text without visible fill or line, longer than one
                    // character, and only when isPicture is still true.
                    if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(shape) && (int)shape.Fill.Visible == 0 && (int)shape.Line.Visible == 0 && shape.TextFrame2.TextRange.Text.Length > 1 && isPicture != false)
                    {
                        var text = shape.TextFrame2.TextRange.Text.Replace("。", "\r"); ;
                        text = text.Replace("．", "\r");
                        text = text.Replace(".", "\r");
                        text = text.Replace("、", "\r");
                        text = text.Replace("，", "\r");
                        // Sentence marks become line breaks first. Pieces are then cut on line breaks,
                        // spaces, commas and semicolons, and empty pieces are dropped.
                        var arrP = text.Split(new[] { '\r', ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // For example, "Hello. World, again" becomes "Hello\r World, again" and
                        // splits into three pieces. Only results with two or more pieces are split
                        // across slides.
                        if (arrP.Length > 1)
                        {
                            // PickUp copies the original's formatting so that each new textbox's
                            // Apply() receives it. The first character's bounds set the initial
                            // box size of width × (length + 1) by one line height.
                            shape.PickUp();
                            var bH = shape.TextFrame2.TextRange.get_Characters(1).BoundHeight;
                            var bW = shape.TextFrame2.TextRange.get_Characters(1).BoundWidth;

                            var index = 0;
                            foreach (var strRan in arrP)
                            {
                                try
                                {
                                    var txbNew1 = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, bW * (strRan.Length + 1), 1 * bH);

                                    txbNew1.TextFrame2.TextRange.Text = strRan;
                                    txbNew1.Apply();
                                    txbNew1.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;

                                    // A piece narrower than half the slide gets its font raised by
                                    // 40 points. The box is then resized from the new character
                                    // bounds and widened 5 points at a time until it fits on one
                                    // line. The 2000-step cap limits the widening to 10000 points.
                                    if (txbNew1.TextFrame2.TextRange.BoundWidth < szSlide.Width / 2)
                                    {
                                        txbNew1.TextFrame2.TextRange.Font.Size += 40;

                                        var bW1 = txbNew1.TextFrame2.TextRange.get_Characters(1).BoundWidth;
                                        var bH1 = txbNew1.TextFrame2.TextRange.get_Characters(1).BoundHeight;

                                        if (txbNew1.Width < bW1 * (strRan.Length + 1))
                                            txbNew1.Width = bW1 * (strRan.Length + 1);
                                        txbNew1.Height = bH1 + 2;

                                        int iCtrlMax = 2000;
                                        int baseLine = ShapeArrangement.ShapeArranger.GetInstance().CountLines(txbNew1);
                                        while (baseLine > 1 && iCtrlMax > 0)
                                        {
                                            txbNew1.Width += 5;
                                            iCtrlMax--;
                                            baseLine = ShapeArrangement.ShapeArranger.GetInstance().CountLines(txbNew1);
                                        }
                                    }

                                    txbNew1.TextFrame2.TextRange.ParagraphFormat.BaselineAlignment = MsoBaselineAlignment.msoBaselineAlignCenter;
                                    txbNew1.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                                    // After centering, the text shrinks to fit the shape before
                                    // the shape is fitted to the slide.
                                    txbNew1.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;

                                    ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(txbNew1, true);

                                    // A cmImg entry for the current idx wins over cmO2f and
                                    // applies even when type is empty. With no entry and an empty
                                    // type, the item gets no effect.
                                    if (cmImg.ContainsKey(idx))
                                    {
                                        if (type == "cmr")
                                            PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(txbNew1, true, false, objLoop, new List<Dimensions> { cmImg[idx] });
                                        else
                                            PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(txbNew1, false, false, objLoop, new List<Dimensions> { cmImg[idx] });
                                    }
                                    else if (type != "")
                                    {
                                        if (type == "cmr")
                                            PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(txbNew1, true, false, objLoop, cmO2f);
                                        else
                                            PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(txbNew1, false, false, objLoop, cmO2f);
                                    }
                                    idx++;

                                    // A new slide is opened after every piece except the last. For
                                    // three pieces on slides A, B and C, A and B are recorded here
                                    // and C is recorded after the loop.
                                    if (index++ != arrP.Length - 1)
                                    {
                                        lstSlide.Add(slide);
                                        slide = pres.Slides.Add(indexdelete++, PpSlideLayout.ppLayoutBlank);
                                    }
                                }
                                catch (SystemException)
                                {
                                }
                            }
                            // The pasted original is removed once its pieces replace it.
                            shb.Delete();
                        }
                        else
                        {
                            // Single-piece text keeps the pasted copy, which is only fitted and
                            // centered.
                            ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(shb, true);
                            shb.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                            if (cmImg.ContainsKey(idx))
                            {
                                if (type == "cmr")
                                    PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, true, false, objLoop, new List<Dimensions> { cmImg[idx] });
                                else
                                    PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, false, false, objLoop, new List<Dimensions> { cmImg[idx] });
                            }
                            else if (type != "")
                            {
                                if (type == "cmr")
                                    PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, true, false, objLoop, cmO2f);
                                else
                                    PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, false, false, objLoop, cmO2f);
                            }
                            idx++;
                        }
                    }
                    else
                    {

                        // Shapes that are not split, including pictures and groups, are fitted to
                        // the slide and animated whole.
                        ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(shb, true);

                        if (cmImg.ContainsKey(idx))
                        {
                            if (type == "cmr")
                                PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, true, false, objLoop, new List<Dimensions> { cmImg[idx] });
                            else
                                PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, false, false, objLoop, new List<Dimensions> { cmImg[idx] });
                        }
                        else if (type != "")
                        {
                            if (type == "cmr")
                                PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, true, false, objLoop, cmO2f);
                            else
                                PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(shb, false, false, objLoop, cmO2f);
                        }
                        idx++;

                    }

                    lstSlide.Add(slide);

                }
                catch (SystemException)
                {
                }
            }

            // The background file path is built from filePath, a string-table prefix and the bg
            // value. If the file is missing, nothing happens. If the file exists but inserting it
            // fails, a warning dialog is shown.
            if (node != null && ((XmlElement)node).HasAttribute("bg"))
            {
                var bgs = CombinePath(filePath, Resources3.StringTable.GetString2(80022) + ((XmlElement)node).GetAttribute("bg"));
                if (File.Exists(bgs))
                {
                    try
                    {
                        // The background slide goes to position 1, ahead of all shape slides.
                        var slide = pres.Slides.Add(1, PpSlideLayout.ppLayoutBlank);

                        Animation2.AnimationCopier.GetInstance().InsertMediaOnSlide(slide, bgs, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoTrue, 999);

                        lstSlide.Insert(0, slide);
                    }
                    catch (SystemException)
                    {
                        Dialogs3.MessageDisplay.Show2("Không tìm thấy background: ", null, "OK", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "Cảnh báo", "Background", -1, false, "Cảnh báo", false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                    }
                }
            }
            // The time value maps a slide position to seconds. For example, "0,2.5;3,1;-1,0.5"
            // gives the first slide 2.5 s, the fourth slide 1 s and all others 0.5 s. Key -2 turns
            // on cycling, and the first entry per key wins.
            var dicAdt = new Dictionary<int, float>();

            if (node != null && ((XmlElement)node).HasAttribute("time"))
            {
                var ss = ((XmlElement)node).GetAttribute("time").Split(';');
                foreach (var strSS in ss)
                {
                    var time = strSS.Split(',');
                    var index = 0;
                    float dur = 0;
                    if (time.Length > 1 && int.TryParse(time[0], out index) && float.TryParse(time[1], out dur) && !dicAdt.ContainsKey(index))
                    {
                        dicAdt.Add(index, dur);
                    }
                }
            }
            // Without bgc, the colors default to 0 and white. In a bgc value, the first number
            // sets both colors, a second number overrides only bgColor, and each -1 draws its own
            // random value. For example, "255,-1" gives bgColor1 = 255 and a random bgColor.
            var bgColor = Conversion.ColorMatcher.ToBgrHex(Color.White);
            var bgColor1 = 0;
            if (node != null && ((XmlElement)node).HasAttribute("bgc"))
            {
                var color = ((XmlElement)node).GetAttribute("bgc").Split(',');
                var color1 = 0;
                var color2 = 0;
                if (color.Length > 0 && int.TryParse(color[0], out color1))
                {
                    bgColor1 = color1 == -1 ? Conversion.ColorMatcher.RandomBgrHex() : color1;
                    bgColor = color1 == -1 ? Conversion.ColorMatcher.RandomBgrHex() : color1;
                    if (color.Length > 1 && int.TryParse(color[1], out color2))
                    {
                        bgColor = color2 == -1 ? Conversion.ColorMatcher.RandomBgrHex() : color2;
                    }
                }
            }
            // When no -1 entry is given, unlisted slides advance after 0.3 s.
            if (!dicAdt.ContainsKey(-1))
            {
                dicAdt.Add(-1, 0.3f);
            }
            var presSlides = pres.Slides;
            // This loop runs over all slides in the presentation, including pre-existing and
            // background slides, not only those in lstSlide.
            for (var i = 1; i <= presSlides.Count; i++)
            {

                var sl = presSlides[i];
                try
                {
                    // Notes placeholder 2 gets a leading line break plus the header label. Slides
                    // where this throws are left unchanged.
                    sl.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text = "\r" + RemoteConfig.SettingsLoader.GetHeaderLabel();
                }
                catch
                { }

                // Every slide is tagged, even with an empty templateName.
                PowerPointTools2.PowerPointHelpers.SetSlideTag(sl, "_Fill Ratio", templateName);

                sl.SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;

                var onetime = dicAdt.ContainsKey(-2);

                // With -2 present, positions wrap modulo the map's count, which includes the -1
                // and -2 keys. For example, with keys {0,1,-1,-2}, slide 5 uses key 0 and slide 3
                // falls back to the default.
                var timeidx = onetime ? (i - 1) % dicAdt.Count : i - 1;

                // Slides carrying this tag keep their existing advance time and effect timings.
                if (!PowerPointTools2.PowerPointHelpers.SlideHasTag(sl, "_IgnoreAdjustTimeQA"))
                {
                    if (dicAdt.ContainsKey(timeidx))
                    {
                        sl.SlideShowTransition.AdvanceTime = dicAdt[timeidx];
                    }
                    else
                    {
                        sl.SlideShowTransition.AdvanceTime = dicAdt.ContainsKey(-1) ? dicAdt[-1] : 0.4f;
                    }
                    var tsEf = new List<Effect>();
                    tsEf = PowerPointTools2.PowerPointHelpers.GetSlideEffects(sl);

                    // When the animations outlast the advance time, every effect is scaled down to
                    // fit. For example, 6 s of effects with a 2 s advance scales them by 1/3.
                    if (tsEf != null && tsEf.Count > 0)
                    {
                        var tt = AnimationTools2.AnimationHelper.GetSlideDuration(sl);
                        if (tt > sl.SlideShowTransition.AdvanceTime && sl.SlideShowTransition.AdvanceTime > 0)
                        {
                            AnimationDemo.AnimationSettingsForm.ScaleEffectTimings(tsEf, sl.SlideShowTransition.AdvanceTime / tt);
                        }
                    }

                }

                // About one slide in five gets background mode 0, and the rest get mode 1.
                if (rand.Next(100) < 20)
                {
                    ApplySlideBackground(sl, 0, bgColor1, bgColor);
                }
                else
                {
                    ApplySlideBackground(sl, 1, bgColor1, bgColor);
                }

            }
            pres.SlideShowSettings.LoopUntilStopped = MsoTriState.msoTrue;

            return HRESULT.S_OK;
		}
		catch (System.SystemException)
		{
		}
		// pres may already hold a partly built presentation when this failure result is returned.
		return HRESULT.S_FAILED;
        }
    }
}
