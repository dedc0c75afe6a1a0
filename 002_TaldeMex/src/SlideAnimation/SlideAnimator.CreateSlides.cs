/*
 * Builds slide decks through the PowerPoint interop API. One path copies each given shape onto its
 * own blank slide and splits unfilled, borderless multi-word text into one slide per word. Each
 * result is fitted and randomly animated, and then every slide is timed and given a black or white
 * background with contrasting text. The other path clears earlier tagged background shapes from
 * the active presentation's layouts and adds layouts until there is one per image. It then puts a
 * tinted or gradient rectangle and a cropped picture on each layout and flips black or white text
 * to suit.
 */
namespace SlideAnimation
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using System.Security.Cryptography;
	using System.Runtime.CompilerServices;
	using System.Linq;

    using SyvoMex;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Core;
    using static SyvoMex.TaldeMex;

    using PowerPointTools2;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    using System.Windows.Forms;

    internal partial class SlideAnimator
	{
		/// <summary>
		/// Returns S_OK when every step finishes, or S_FAILED if a SystemException escapes; slides
		/// added before the failure stay in the target presentation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT CreateFlashSlides(List<PowerPoint.Shape> shapes, PowerPoint.Presentation presentation = null, bool bgColor=true, bool phraserelax=false)
		{
            try
            {
                // The mode is fixed to Whole_Flash, so the per-slide branch below runs for every
                // shape.
                SyvoMex.HelperTool.WholeanimaType animaType = SyvoMex.HelperTool.WholeanimaType.Whole_Flash;

                // When bgColor is true a new presentation is always created and the presentation
                // argument is ignored; otherwise the given presentation is used, else the active
                // one, else a new one.
                PowerPoint.Presentation newpptt = bgColor ? PowerPointTools2.PowerPointHelpers.AddNewPresentation(true) : presentation ?? (PowerPointTools2.PowerPointHelpers.HasActivePresentation() ? PowerPointTools2.PowerPointHelpers.GetActivePresentation() : PowerPointTools2.PowerPointHelpers.AddNewPresentation(true));


                // This generator is only used to pick each slide's background, about one in five
                // white.
                var random = new System.Random(new RNGCryptoServiceProvider().GetHashCode());
                List<PowerPoint.Slide> slides = new List<PowerPoint.Slide>();
                // One-based insertion position for the next blank slide, so added slides go to
                // positions 1, 2, 3 and so on, ahead of any slides an existing presentation
                // already has.
                int cnt = 1;

                foreach (var shape in shapes)
                {
                    PowerPoint.Shape sp = shape;
                    ShapeArrangement.ShapeArranger.TagShapeName(sp, -1, Resources3.StringTable.GetString2(60354));

                    // Replaced at once by a new blank slide, because the mode test below is always
                    // true.
                    PowerPoint.Slide currentSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(sp);
                    if (animaType == SyvoMex.HelperTool.WholeanimaType.Whole_Flash)
                    {
                        currentSlide = newpptt.Slides.Add(cnt++, PowerPoint.PpSlideLayout.ppLayoutBlank);
                        PowerPoint.Shape spInSlide = PowerPointClipboard.PowerPointHelper2.PasteShapeToSlide(currentSlide,sp, false, true);
                        // The test reads the source shape, not the pasted copy: it needs editable
                        // text, no visible fill, no visible outline and more than one character.
                        if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(sp) && sp.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && sp.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && sp.TextFrame2.TextRange.Text.Length > 1)
                        {
                            // Five string-table sequences are each replaced by the same
                            // string-table value before splitting, so they count as separators
                            // too.
                            string text = sp.TextFrame2.TextRange.Text.Replace(Resources3.StringTable.GetString2(80434), Resources3.StringTable.GetString2(57982)).Replace(Resources3.StringTable.GetString2(80440), Resources3.StringTable.GetString2(57982)).Replace(Resources3.StringTable.GetString2(56770), Resources3.StringTable.GetString2(57982)).Replace(Resources3.StringTable.GetString2(62736), Resources3.StringTable.GetString2(57982)).Replace(Resources3.StringTable.GetString2(58632), Resources3.StringTable.GetString2(57982));
                            // Splits on space, comma and semicolon and drops empty pieces, so "a,
                            // b" gives ["a", "b"].
                            string[] subtexts= text.Split(new char[] { ' ', ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries);

                            if (subtexts.Length > 1)
                            {
                                // Copies the source's formatting so that Apply on each new textbox
                                // gives every word the same look.
                                sp.PickUp();

                                // The bounds of the whole source text set the starting box size:
                                // width is w times (word length + 1), so with w = 200 the word
                                // "go" gets a 600-point box.
                                float height = sp.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
                                float w = sp.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;


                                int jj = 0;

                                foreach (var st in subtexts)
                                {
                                    try
                                    {
                                        var sp1 = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, w * (st.Length + 1), height * 1f);
                                        sp1.TextFrame2.TextRange.Text = st;
                                        // Widens the box by 5 points until the word fits on one
                                        // line, giving up after 2000 tries, which is 10000 points
                                        // in all.
                                        int cterr = 2000;
                                        int lb = ShapeArrangement.ShapeArranger.GetInstance().CountLines(sp1);
                                        while (lb > 1 && cterr>0)
                                        {
                                            sp1.Width += 5;
                                            cterr--;
                                            lb = ShapeArrangement.ShapeArranger.GetInstance().CountLines(sp1);
                                        }
                                        // Applies the formatting picked up from the source shape.
                                        sp1.Apply();

                                        ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(sp1, true);
                                        PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(sp1, phraserelax, false, null, null);
                                        
                                        // Every word but the last records the current slide and
                                        // opens a new blank slide, and the last word's slide is
                                        // recorded after the loop. So n words make n slides, and a
                                        // word whose steps throw is skipped silently.
                                        if (jj++!=subtexts.Length-1)
                                        {
                                            slides.Add(currentSlide);
                                            currentSlide = newpptt.Slides.Add(cnt++, PowerPoint.PpSlideLayout.ppLayoutBlank);

                                        }
                                    }
                                    catch
                                    { }
                                }
                                // The pasted copy on the first slide is removed once its words
                                // have their own textboxes.
                                spInSlide.Delete();
                            }
                            else
                            {
                                ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(spInSlide, true);

                                PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(spInSlide, phraserelax, false, null, null);
                            }
                        }
                        else
                        {
                            ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(spInSlide, true);

                            
                            PowerPointAnimation2.SlideAnimator.ApplyRandomEffect(spInSlide, phraserelax, false, null, null);

                        }
                    }
                    slides.Add(currentSlide);
                }

                // White as a BGR integer; black is 0 in both RGB and BGR order.
                int whiteColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.White);

                int blackColor = 0;

                // Walks every slide in the target presentation, so slides that were already in a
                // reused presentation also get the timing and a background.
                foreach (PowerPoint.Slide s in newpptt.Slides)
                {
                    s.SlideShowTransition.AdvanceOnTime = Microsoft.Office.Core.MsoTriState.msoTrue;
                    // Each slide advances on its own after 0.4 seconds.
                    s.SlideShowTransition.AdvanceTime = 0.4f;
                    // Next(100) < 20 picks mode 0 for about 20% of slides, which
                    // ApplySlideBackground turns into a white background; the rest get black.
                    if (random.Next(100) < 20)
                    {
                        ApplySlideBackground(s, 0, blackColor, whiteColor);
                    }
                    else
                    {
                        ApplySlideBackground(s, 1, blackColor, whiteColor);

                    }
                }


                return HRESULT.S_OK;
            }
            catch (SystemException)
            {
            }
            return HRESULT.S_FAILED;
		}

        /// <summary>
        /// Mode 0 fills the slide with whitecolor and mode 1 with blackcolor, because key 0 maps to
        /// white and the white key maps to black. Mode -1 keeps the current color and continues
        /// only when it is black or white, swapping it. Unfilled, borderless text is then recolored
        /// to contrast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySlideBackground(PowerPoint.Slide s, int bgcolor, int blackcolor, int whitecolor)
        {
            Dictionary<int, int> colorBindings = new Dictionary<int, int>();
            int whiteColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.White);

            colorBindings.Add(0, whitecolor);
            colorBindings.Add(whiteColor, blackcolor);
            // ElementAt picks the first or second inserted key, 0 or white; any bgcolor other than
            // -1 or 0 takes the second.
            int bgColor = bgcolor == -1 ? s.Background.Fill.ForeColor.RGB : (bgcolor == 0 ? colorBindings.ElementAt(0).Key : colorBindings.ElementAt(1).Key);


            int key;

            // Only reachable for mode -1, when the slide's existing background is neither key.
            if (colorBindings.ContainsKey(bgColor))
                key = bgColor;
            else
                return;
            s.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
            s.Background.Fill.Solid();
            s.Background.Fill.ForeColor.RGB = colorBindings[key];


            foreach (PowerPoint.Shape oldShape in s.Shapes)
            {
                if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(oldShape) && oldShape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && oldShape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                {

                    // These tests read the background after it was set, so black text on a black
                    // slide turns white and white text on a white slide turns black.
                    if (oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == 0 && s.Background.Fill.ForeColor.RGB == blackcolor)
                        oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = whiteColor;
                    else if (oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == whiteColor && s.Background.Fill.ForeColor.RGB == whitecolor)
                        oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;

                    // Any text still matching the background gets the inverse color, so a
                    // background of (200, 100, 50) gives text of (55, 155, 205).
                    if (oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == s.Background.Fill.ForeColor.RGB)
                    {
                        System.Drawing.Color color2 = Conversion.ColorMatcher.FromBgrHex(s.Background.Fill.ForeColor.RGB);
                        oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = (int)Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.FromArgb((255 - color2.R), (255 - color2.G), (255 - color2.B)));
                    }
                }
            }
        }

        /// <summary>
        /// Strips shapes with a string-table tag from the active presentation's layouts, and
        /// deletes a layout after its first such shape when no slide uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveTaggedLayouts()
        {
            var PPT = PowerPointTools2.PowerPointHelpers.GetActivePresentation();

            List<PowerPoint.CustomLayout> customLayouts = new List<CustomLayout>();

            foreach (PowerPoint.CustomLayout layout in PPT.SlideMaster.CustomLayouts)
            {
                // Shapes are copied into a list first, so deleting them does not alter the COM
                // collection being walked.
                List<PowerPoint.Shape> shapes = new List<Shape>();

                foreach (PowerPoint.Shape shape in layout.Shapes)
                    shapes.Add(shape);

                foreach (PowerPoint.Shape shape in shapes)
                    if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(62742)))
                    {
                        shape.Delete();
                        // Set when some slide uses this layout; in that case the layout is kept
                        // and its other tagged shapes are still deleted.
                        bool hasdeleted = false;
                        foreach (PowerPoint.Slide slide in PPT.Slides)
                            if (slide.CustomLayout.Index == layout.Index)
                            {
                                hasdeleted = true;
                                break;
                            }

                        if (!hasdeleted)
                        {
                            customLayouts.Add(layout);
                            // Once the layout is queued for deletion, its remaining shapes are not
                            // checked.
                            break;
                        }
                    }


            }

            // Layouts are deleted only after the walk over the layout collection ends, so that
            // collection is never changed while it is enumerated.
            for (int i = 0; i < customLayouts.Count; i++)
            {
                PowerPoint.CustomLayout layout = customLayouts[i];
                layout.Delete();
            }
        }

        //--------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT CreateImageSlides(List<string> backImageList, Dictionary<float,List<float>> gradientAngles = null, bool angleInWPS=true, int cornerType=0, string backPlaceholderText = "", string backPlaceholderOpc="")
        {
            // Nothing is done and S_OK is returned when there are no images or no gradient data.
            if(backImageList.Count==0||gradientAngles==null||gradientAngles.Count==0)
                return HRESULT.S_OK;

            // Opens an undo entry before any change to the presentation.
            PowerPointHelpers.StartUndoEntry();
            Dictionary<int, List<PowerPoint.Slide>> slideByLayout = new Dictionary<int, List<Slide>>();
            Dictionary<int, PowerPoint.CustomLayout> layoutsbyIndex = new Dictionary<int, CustomLayout>();

            if (!PowerPointTools2.PowerPointHelpers.HasActivePresentation())
                return HRESULT.S_FAILED;
            PowerPoint.Presentation pp = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            var slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();

            List<PowerPoint.CustomLayout> customLayouts = new List<CustomLayout>();

            // Same pass as RemoveTaggedLayouts: drops the tagged background shapes left by an
            // earlier call and deletes the layouts that no slide uses.
            foreach (PowerPoint.CustomLayout layout in pp.SlideMaster.CustomLayouts)
            {
                List<PowerPoint.Shape> shapes = new List<Shape>();

                foreach (PowerPoint.Shape shape in layout.Shapes)
                    shapes.Add(shape);

                foreach (PowerPoint.Shape shape in shapes)
                    if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(62742)))
                    {
                        shape.Delete();
                        bool hasdeleted = false;
                        foreach (PowerPoint.Slide slide in pp.Slides)
                            if (slide.CustomLayout.Index == layout.Index)
                            {
                                hasdeleted = true;
                                break;
                            }

                        if (!hasdeleted)
                        {
                            customLayouts.Add(layout);
                            break;
                        }
                    }
                           

            }

            for (int i = 0; i < customLayouts.Count; i++)
            {
                PowerPoint.CustomLayout layout = customLayouts[i];
                layout.Delete();
            }

            bool hasNormal = false;
            // Groups slides by layout index; each layout with slides later gets its own
            // background, even when it has many slides.
            foreach (PowerPoint.Slide sd in pp.Slides)
            {
                if (!slideByLayout.ContainsKey(sd.CustomLayout.Index))
                {
                    slideByLayout.Add(sd.CustomLayout.Index,new List<Slide>());
                    layoutsbyIndex.Add(sd.CustomLayout.Index, sd.CustomLayout);
                }
                // Checks whether any slide uses the layout at index 2.
                if (sd.CustomLayout.Index == 2 )
                    hasNormal = true;
                slideByLayout[sd.CustomLayout.Index].Add(sd);
            }

            // If no slide uses it, the master's layout at position 2 is added as a group anyway.
            // The try skips this when the master has fewer than two layouts.
            if(!hasNormal)
            {
                try
                {
                    if (!slideByLayout.ContainsKey(pp.SlideMaster.CustomLayouts[2].Index))
                    {
                        slideByLayout.Add(pp.SlideMaster.CustomLayouts[2].Index, new List<Slide>());
                        layoutsbyIndex.Add(pp.SlideMaster.CustomLayouts[2].Index, pp.SlideMaster.CustomLayouts[2]);
                    }
                }
                catch
                {
                }
            }

            // Adds blank layouts until there are at least as many groups as images, so 3 images
            // and 1 group add 2 layouts. Their default shapes are deleted.
            if (slideByLayout.Count < backImageList.Count)
            {
                int ccnt = backImageList.Count - slideByLayout.Count;
                while (ccnt-- > 0)
                {
                    var newlayout = pp.SlideMaster.CustomLayouts.Add(pp.SlideMaster.CustomLayouts.Count + 1);
                    var shapesInLayout = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(newlayout.Shapes.Range());
                    foreach (var csp in shapesInLayout)
                        csp.Delete();

                    if (!slideByLayout.ContainsKey(newlayout.Index))
                    {
                        slideByLayout.Add(newlayout.Index, new List<Slide>());
                        layoutsbyIndex.Add(newlayout.Index, newlayout);
                    }
                }
            }
         
            int cnt = 0;

            // Explicit per-layout angles come from key -2 of gradientAngles and are used in group
            // order.
            List<float> angles = new List<float>();
            if (gradientAngles.ContainsKey(-2))
                angles = gradientAngles[-2];

            // The angle starts at cornerType and is carried from one layout to the next.
            float THEtaStart = cornerType;

            foreach (var kv in slideByLayout)
            {
                var layout = layoutsbyIndex[kv.Key];

                // Z-order slot for the picture: one past the last shape that covers the slide to
                // within 10 points. With a full-size shape second of three, the slot is 3; with
                // none, it is 1.
                int cntcnt = 1;

                int cntphclder = 1;
                foreach(PowerPoint.Shape sph in layout.Shapes)
                {
                    if (sph.Width > slideSize.Width - 10 && sph.Height > slideSize.Height - 10)
                    {
                        cntcnt = cntphclder + 1;
                    }
                    cntphclder++;
                }

                bool whiteTheme = false;


                // The full-slide rectangle is added after counting, so it does not change the
                // slot.
                var shape = layout.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, slideSize.Width, slideSize.Height);
                shape.Line.Visible = MsoTriState.msoFalse;

                // Solid fill path, used when angleInWPS is set or the host is WPS; otherwise a
                // gradient is applied.
                if (angleInWPS || App.Animation.Shared.AnimationStore.CurrentAnimation.AppType==SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    if (gradientAngles.Count > 0)
                    {
                        var pairgradient = gradientAngles.ElementAt(0);
                        if (pairgradient.Value.Count > 0)
                        {
                            // The first entry's first value is the fill color, and the theme
                            // counts as white when all three channels are above 245.
                            shape.Fill.ForeColor.RGB =(int) gradientAngles.ElementAt(0).Value[0];

                            System.Drawing.Color cc1 = Conversion.ColorMatcher.FromBgrHex(shape.Fill.ForeColor.RGB);

                            whiteTheme = cc1.R > 245 && cc1.G > 245 && cc1.B > 245;

                            if (!angleInWPS && App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                            {
                                shape.Fill.Transparency = 0.5f;
                            }
                            else
                            {
                                var pairgradient2 = gradientAngles.ElementAt(0);
                                // A second value is read as opacity, so 0.8 gives a transparency
                                // of 0.2; without it, transparency is 0.5.
                                if (pairgradient2.Value.Count > 1)
                                    shape.Fill.Transparency = 1 - gradientAngles.ElementAt(0).Value[1];
                                else
                                    shape.Fill.Transparency = 0.5f;
                            }
                        }
                    }
                }
                else
                {
                    float anglel = THEtaStart;

                    // An explicit angle wins. Otherwise cornerType 2, 3 or 4 adds 45, 90 or 180
                    // degrees to the previous angle, modulo 360, and cornerType 1 gives -2. With
                    // cornerType 2 and no list, the angles run 47, 92, 137 and so on.
                    if (angles.Count > cnt)
                        anglel = angles[cnt];
                    else if (cornerType == 1)
                        anglel = -2;
                    else if (cornerType == 2)
                        anglel = (THEtaStart + 45) % 360;
                    else if (cornerType == 3)
                        anglel = (THEtaStart + 90) % 360;
                    else if (cornerType == 4)
                        anglel = (THEtaStart + 180) % 360;

                    THEtaStart = anglel;

                    ShapeArrangement.ShapeArranger.GetInstance().ApplyGradientFill(shape, gradientAngles, ref whiteTheme, anglel, anglel == 360);

                }

                // This tag is the one the removal pass checks, so the next call deletes this
                // rectangle and the picture before adding new ones.
                PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(62742), Resources3.StringTable.GetString2(57888));
                // Images are used in turn by cnt, modulo the image count: with 2 images and 3
                // layouts the order is 0, 1, 0.
                var sizeRect1 = ShapeArrangement.ShapeArranger.GetInstance().GetCroppedImageRect(slideSize, backImageList[cnt % backImageList.Count], true);
                var bitmap = layout.Shapes.AddPicture(backImageList[cnt % backImageList.Count], Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, sizeRect1.Left, sizeRect1.Top, sizeRect1.Width, sizeRect1.Height);

                // Only app versions 2 and above crop the picture to the slide and fit it.
                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 2)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().CropToSlideSize(bitmap, false);
                    ShapeArrangement.ShapeArranger.GetInstance().FitShapeToSlide(bitmap, false);

                }

                // Moves on to the next image and the next explicit angle.
                cnt++;
                // The picture takes the computed slot and the rectangle goes one above it, so the
                // tint sits over the picture.
                ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(bitmap, cntcnt);
                ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(shape, cntcnt + 1);


                PowerPointHelpers.SetShapeTag(bitmap, Resources3.StringTable.GetString2(62742), Resources3.StringTable.GetString2(57888));
                PowerPointHelpers.SetShapeTag(bitmap, Resources3.StringTable.GetString2(80604), Resources3.StringTable.GetString2(57888));

                if (!string.IsNullOrEmpty(backPlaceholderOpc))
                    PowerPointHelpers.SetShapeTag(bitmap, Resources3.StringTable.GetString2(78644), backPlaceholderOpc);

                if(!string.IsNullOrEmpty(backPlaceholderText))
                PowerPointHelpers.SetShapeTag(bitmap, Resources3.StringTable.GetString2(80640), backPlaceholderText);

                // On slides using this layout, unfilled text in the theme's own color is flipped:
                // white text turns black on a white theme, and black text turns white otherwise.
                int whiteColor = Conversion.ColorMatcher.ToBgrHex(System.Drawing.Color.White);

                foreach (PowerPoint.Slide s in pp.Slides)
                {
                    if (s.CustomLayout.Index == layout.Index)
                    {
                        foreach (PowerPoint.Shape oldShape in s.Shapes)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(oldShape) && oldShape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                if (oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == (whiteTheme ? whiteColor : 0))
                                    oldShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = whiteTheme ? 0 : whiteColor;
                            }
                        }
                    }
                }

                // The same flip is applied to the layout's own text shapes, including
                // placeholders.
                foreach (PowerPoint.Shape layoutShape in layout.Shapes)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(layoutShape) && layoutShape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                    {
                        if (layoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB == (whiteTheme ? whiteColor : 0))
                            layoutShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = whiteTheme ? 0 : whiteColor;
                    }
                }

            }

            // Exceptions from the interop calls in this method are not caught, so they reach the
            // caller.
            return HRESULT.S_OK;
        }
    }
}
