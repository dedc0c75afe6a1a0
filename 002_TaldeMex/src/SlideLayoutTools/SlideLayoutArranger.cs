/*
 * Builds an animated picture gallery on a PowerPoint slide: a central frame shows one full-size
 * picture at a time, and a strip of smaller thumbnail slots sits on one side of it. ArrangeShapes
 * sizes the frame from the median-area selected shape and computes the slot rectangles into a
 * LayoutContext. It then exports each shape to a temporary image and re-adds it as a cropped
 * thumbnail. CreatePictureGallery does the same from image files, taking a layout whose frame and
 * slots are already set. Both hand parallel picture and thumbnail lists to AnimateGallery, which
 * fits every shape to its place and appends the main-sequence effects that step through the
 * gallery one click at a time.
 */
using LayoutModel;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace SlideLayoutTools
{
    internal class SlideLayoutArranger
    {
        /// <summary>
        /// Lays out a gallery for shapes that are already on a slide. Position 0 puts the strip
        /// left of the frame, 1 right, and 2 above. Any other value puts it below. A modeIndex of 0
        /// selects Page mode and any other value selects Scroll. gapRatio is the share of the frame
        /// edge left for gaps between slots. A negative spacing asks for the default distance
        /// between the strip and the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ArrangeShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, int modeIndex, int slotCount, int position, float gapRatio = 0.2f, float spacing = -1f)
        {
            // An empty list fails at once, before any undo entry is opened or any shape is
            // touched.
            bool isEmpty = shapes.Count <= 0;
            SyvoMex.HRESULT result;
            if (isEmpty)
            {
                result = SyvoMex.HRESULT.S_FAILED;
            }
            else
            {
                // Opened before the first thumbnail is added, so the changes below follow it.
                PowerPointHelpers.StartUndoEntry();
                // All thumbnails are added to the slide that owns the first shape, and the slide
                // size comes from that slide's presentation.
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetOwningSlide(shapes[0]);
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                SizeF slideSize = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
                LayoutContext layout = new LayoutContext();
                // A non-positive slot count means one slot per shape, so every thumbnail fits on a
                // single page.
                bool noSlotCount = slotCount <= 0;
                if (noSlotCount)
                {
                    slotCount = shapes.Count;
                }
                // Turns the gap share into the share the slots fill: the default 0.2 becomes 0.8.
                gapRatio = 1f - gapRatio;
                // Fallback frame size. The loop below replaces it with the first shape whose
                // truncated area equals the median, and that area was computed the same way from
                // the same list.
                SizeF frameSize = new SizeF(500f, 281.25f);
                List<int> areas = new List<int>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    areas.Add((int)(shape.Width * shape.Height));
                }
                // After sorting, Count / 2 takes the upper median for even counts. For areas [100,
                // 400, 900, 1600], index 2 gives 900.
                areas.Sort();
                int medianArea = areas[areas.Count / 2];
                foreach (Microsoft.Office.Interop.PowerPoint.Shape candidate in shapes)
                {
                    bool isMedian = medianArea.Equals((int)(candidate.Width * candidate.Height));
                    if (isMedian)
                    {
                        frameSize = new SizeF(candidate.Width, candidate.Height);
                        break;
                    }
                }
                // Positions 2 and 3 lay the slots out in a row, so slot sizes derive from the
                // frame width. The other positions use a column.
                bool horizontal = position == 2 || position == 3;
                int slots = slotCount;
                // Example for a 500 x 281.25 frame, 4 slots and ratio 0.8: slotWidth = 500 / 4 *
                // 0.8 = 100, slotHeight = 56.25, and slotGap = (500 - 400) / 3 ≈ 33.3.
                float slotWidth = frameSize.Width / (float)slots * gapRatio;
                float slotHeight = slotWidth * frameSize.Height / frameSize.Width;
                // With one slot the divisor is held at one, so the single slot keeps the leftover
                // length as its gap.
                float slotGap = (frameSize.Width - slotWidth * (float)slots) / (float)Math.Max(slots - 1, 1);
                // The default distance is 8% of the frame edge facing the strip. For a row above
                // or below a 281.25-high frame, that is 22.5.
                float distance = (spacing >= 0f) ? spacing : (((horizontal ? frameSize.Height : frameSize.Width) * 0.08f));
                bool vertical = !horizontal;
                // A column divides the frame height instead and keeps the frame's aspect ratio.
                // For the same frame and 4 slots: slotHeight = 56.25, slotWidth = 100, slotGap =
                // 18.75.
                if (vertical)
                {
                    slotHeight = frameSize.Height / (float)slots * gapRatio;
                    slotWidth = slotHeight * frameSize.Width / frameSize.Height;
                    slotGap = (frameSize.Height - slotHeight * (float)slots) / (float)Math.Max(slots - 1, 1);
                }
                // Centres the frame together with one slot width plus one gap for a side strip.
                // With position 0 the frame moves right by that amount. Example: a 960-wide slide
                // with the column above gives (960 - 500 - 118.75) / 2 = 170.625, plus 118.75 for
                // position 0.
                float frameLeft = (slideSize.Width - frameSize.Width - (horizontal ? 0f : (slotWidth + slotGap))) / 2f + ((position == 0) ? (slotWidth + slotGap) : 0f);
                // The same centring on the vertical axis. Position 2 moves the frame down by one
                // slot height plus one gap, leaving room for the row above.
                float frameTop = (slideSize.Height - frameSize.Height - (horizontal ? (slotHeight + slotGap) : 0f)) / 2f + ((position == 2) ? (slotHeight + slotGap) : 0f);
                layout.SetFrame(new RectangleF(frameLeft, frameTop, frameSize.Width, frameSize.Height));
                // Slots are stacked from the frame's top edge for a column, or laid from its left
                // edge for a row. Each step is one slot plus one gap, and the strip sits
                // `distance` away from the frame.
                for (int i = 0; i < slots; i++)
                {
                    bool atLeft = position == 0;
                    if (atLeft)
                    {
                        // The left column ends `distance` before the frame's left edge.
                        layout.Slots().Add(new RectangleF(layout.Frame().Left - slotWidth - distance, layout.Frame().Y + slotHeight * (float)i + slotGap * (float)i, slotWidth, slotHeight));
                    }
                    else
                    {
                        bool atRight = position == 1;
                        if (atRight)
                        {
                            layout.Slots().Add(new RectangleF(layout.Frame().Right + distance, layout.Frame().Y + slotHeight * (float)i + slotGap * (float)i, slotWidth, slotHeight));
                        }
                        else
                        {
                            bool atTop = position == 2;
                            if (atTop)
                            {
                                layout.Slots().Add(new RectangleF(layout.Frame().X + slotWidth * (float)i + slotGap * (float)i, layout.Frame().Top - distance - slotHeight, slotWidth, slotHeight));
                            }
                            else
                            {
                                // Every position other than 0, 1 or 2 falls through to a row below
                                // the frame.
                                layout.Slots().Add(new RectangleF(layout.Frame().X + slotWidth * (float)i + slotGap * (float)i, layout.Frame().Bottom + distance, slotWidth, slotHeight));
                            }
                        }
                    }
                }
                layout.SetMode((modeIndex == 0) ? LayoutContext.ArrangeMode.Page : LayoutContext.ArrangeMode.Scroll);
                // Only Left or Up is set here, so layouts built by this method always use the
                // scroll paths that run toward the first slot.
                layout.SetFlow(horizontal ? LayoutContext.FlowDirection.Left : LayoutContext.FlowDirection.Up);
                List<Microsoft.Office.Interop.PowerPoint.Shape> thumbnails = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                // All slots share one size, so slot 0 supplies the thumbnail size.
                SizeF thumbnailSize = layout.Slots()[0].Size;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape source in shapes)
                {
                    // A GUID-named file in the temp folder, with no extension, receives the
                    // exported image.
                    string tempFile = Path.GetTempPath() + Guid.NewGuid().ToString();
                    // The first failed export ends the method with that HRESULT, and
                    // AnimateGallery is not run.
                    SyvoMex.HRESULT hresult = PowerPointHelper2.ExportShape(source, tempFile, false, 0, 0);
                    bool failed = hresult != SyvoMex.HRESULT.S_OK;
                    if (failed)
                    {
                        return hresult;
                    }
                    // Width and height of -1 insert the picture at its native size at the slide
                    // origin. Its placement is set later in AnimateGallery.
                    Microsoft.Office.Interop.PowerPoint.Shape thumbnail = slide.Shapes.AddPicture(tempFile, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
                    thumbnails.Add(thumbnail);
                    // The width is set to the slot width first, and the height is limited only if
                    // it then exceeds the slot. The crop brings the picture to the exact thumbnail
                    // size.
                    thumbnail.Width = thumbnailSize.Width;
                    bool tooTall = thumbnail.Height > thumbnailSize.Height;
                    if (tooTall)
                    {
                        thumbnail.Height = thumbnailSize.Height;
                    }
                    ShapeArranger.GetInstance().CropPictureToSize(thumbnail, thumbnailSize, true, 0);
                    try
                    {
                        // A failed delete is ignored so that a leftover temp file does not stop
                        // the gallery.
                        File.Delete(tempFile);
                    }
                    catch
                    {
                    }
                }
                // The BaseResult is converted to bool, so any failure message from AnimateGallery
                // is reduced to S_FAILED.
                bool succeeded = (bool)AnimateGallery(shapes, thumbnails, layout);
                if (succeeded)
                {
                    result = SyvoMex.HRESULT.S_OK;
                }
                else
                {
                    result = SyvoMex.HRESULT.S_FAILED;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a gallery from image files on the given slide. When no slide is passed, element
        /// [1] of the selected slides is used. Each file yields two shapes: a picture at native
        /// size and a rectangle filled with the same image as its thumbnail. The layout must
        /// already hold a frame, at least one slot and a mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.BaseResult CreatePictureGallery(List<string> imagePaths, LayoutContext layout, Microsoft.Office.Interop.PowerPoint.Slide slide = null)
        {
            bool noSlide = slide == null;
            if (noSlide)
            {
                slide = PowerPointHelpers.GetSelectedSlides()[1];
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> pictures = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            List<Microsoft.Office.Interop.PowerPoint.Shape> thumbnails = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            for (int i = 0; i < imagePaths.Count; i++)
            {
                string imagePath = imagePaths[i];
                Microsoft.Office.Interop.PowerPoint.Shape picture = slide.Shapes.AddPicture(imagePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
                pictures.Add(picture);
                // Every thumbnail starts on slot 0. AnimateGallery then moves each one into its
                // own slot.
                RectangleF slot = layout.Slots()[0];
                Microsoft.Office.Interop.PowerPoint.Shape thumbnail = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, slot.Left, slot.Top, slot.Width, slot.Height);
                thumbnail.Fill.UserPicture(imagePath);
                thumbnails.Add(thumbnail);
            }
            return AnimateGallery(pictures, thumbnails, layout);
        }

        /// <summary>
        /// Places pictures[i] in the frame and thumbnails[i] in its slot, then appends effects to
        /// the slide's main sequence. At the start, all pictures and the thumbnails beyond the
        /// first page are hidden. Each later click shrinks the previous thumbnail, turns the page
        /// or scrolls the strip when a new page starts, grows the current thumbnail, and swaps in
        /// the matching picture. The lists must be non-empty and of equal length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SyvoMex.BaseResult AnimateGallery(List<Microsoft.Office.Interop.PowerPoint.Shape> pictures, List<Microsoft.Office.Interop.PowerPoint.Shape> thumbnails, LayoutContext layout)
        {
            // An empty list or a length mismatch returns a failure carrying a string-table
            // message, and no shape is changed.
            bool invalid = pictures.Count == 0 || pictures.Count != thumbnails.Count;
            SyvoMex.BaseResult result;
            if (invalid)
            {
                result = new SyvoMex.BaseResult(false, StringTable.GetString2(186462));
            }
            else
            {
                try
                {
                    int slotCount = layout.Slots().Count;
                    for (int i = 0; i < pictures.Count; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape picture = pictures[i];
                        // Only picture shapes are cropped to the frame size. Filled rectangles
                        // skip the crop and are only fitted.
                        bool isPicture = ShapeArranger.GetInstance().IsPictureShape(picture);
                        if (isPicture)
                        {
                            ShapeArranger.GetInstance().CropPictureToSize(picture, layout.Frame().Size, true, 0);
                        }
                        RectangleF pictureBounds = new RectangleF(picture.Left, picture.Top, picture.Width, picture.Height);
                        // The fitted rectangle inside the frame replaces all four placement
                        // properties of the picture.
                        RectangleF fittedPicture = ShapeArranger.GetInstance().ComputeFitRectangleInBounds(layout.Frame(), pictureBounds, false);
                        picture.Width = fittedPicture.Width;
                        picture.Height = fittedPicture.Height;
                        picture.Left = fittedPicture.Left;
                        picture.Top = fittedPicture.Top;
                        int slotIndex = 0;
                        // page = i / slotCount and slotIndex = i % slotCount. With 3 slots, i = 5
                        // gives page 1 and slot 2.
                        int page = Math.DivRem(i, slotCount, out slotIndex);
                        bool scrolling = layout.Mode() == LayoutContext.ArrangeMode.Scroll;
                        if (scrolling)
                        {
                            bool towardStart = layout.Flow() == LayoutContext.FlowDirection.Left || layout.Flow() == LayoutContext.FlowDirection.Up;
                            if (towardStart)
                            {
                                // When flow runs toward the start, a short last page is pushed to
                                // the end slots. With 7 pictures and 3 slots, i = 6 is on page 2
                                // with 1 item: the remainder is 1, so slotIndex = 0 + 3 - 1 = 2.
                                // Pages with a full set, and galleries of one page or less, are
                                // not shifted.
                                bool lastPartialPage = pictures.Count - page * slotCount < slotCount && pictures.Count > slotCount;
                                if (lastPartialPage)
                                {
                                    int remainder = 0;
                                    Math.DivRem(pictures.Count, slotCount, out remainder);
                                    slotIndex = slotIndex + slotCount - remainder;
                                }
                            }
                        }
                        Microsoft.Office.Interop.PowerPoint.Shape thumbnail = thumbnails[i];
                        RectangleF thumbnailBounds = new RectangleF(thumbnail.Left, thumbnail.Top, thumbnail.Width, thumbnail.Height);
                        // Thumbnails are fitted inside their own slot rectangle in the same way
                        // pictures are fitted to the frame.
                        RectangleF fittedThumbnail = ShapeArranger.GetInstance().ComputeFitRectangleInBounds(layout.Slots()[slotIndex], thumbnailBounds, false);
                        thumbnail.Width = fittedThumbnail.Width;
                        thumbnail.Height = fittedThumbnail.Height;
                        thumbnail.Left = fittedThumbnail.Left;
                        thumbnail.Top = fittedThumbnail.Top;
                    }
                    Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetOwningSlide(pictures[0]);
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                    SizeF slideSize = new SizeF(presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight);
                    List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    // Durations are in seconds. pulseDuration times each grow or shrink, and
                    // scrollDuration is shared across one page scroll.
                    float pulseDuration = 0.3f;
                    float scrollDuration = 0.6f;
                    for (int index = 0; index < pictures.Count; index++)
                    {
                        int column = 0;
                        // `column` is the position within the page. Zero marks the first thumbnail
                        // of a page.
                        Math.DivRem(index, slotCount, out column);
                        bool isFirst = index == 0;
                        if (isFirst)
                        {
                            // Runs once, at index 0: exit-type Appear effects, linked to the
                            // previous effect, hide every picture and every thumbnail past the
                            // first page before the first click.
                            for (int k = 0; k < pictures.Count; k++)
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect hidePicture = slide.TimeLine.MainSequence.AddEffect(pictures[k], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                hidePicture.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                effects.Add(hidePicture);
                            }
                            for (int l = slotCount; l < pictures.Count; l++)
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect hideThumbnail = slide.TimeLine.MainSequence.AddEffect(thumbnails[l], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                hideThumbnail.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                effects.Add(hideThumbnail);
                            }
                        }
                        bool hasPrevious = index > 0;
                        if (hasPrevious)
                        {
                            // The shrink on the previous thumbnail is the only click-triggered
                            // effect, so each index after 0 costs one click. The effects added
                            // after it run with it or after it.
                            Microsoft.Office.Interop.PowerPoint.Effect shrinkEffect = slide.TimeLine.MainSequence.AddEffect(thumbnails[index - 1], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowShrink, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            shrinkEffect.Timing.Duration = pulseDuration;
                            shrinkEffect.Behaviors[1].ScaleEffect.ByX = 90f;
                            shrinkEffect.Behaviors[1].ScaleEffect.ByY = 90f;
                            effects.Add(shrinkEffect);
                        }
                        // A new page starts at every index that is a multiple of slotCount, except
                        // 0.
                        bool startsNewPage = column == 0 && index > 0;
                        if (startsNewPage)
                        {
                            bool pageMode = layout.Mode() == LayoutContext.ArrangeMode.Page;
                            if (pageMode)
                            {
                                // Page mode: in the same click, each thumbnail of the new page
                                // appears and the thumbnail one page earlier is hidden. The loop
                                // stops at the end of the list, so a short last page hides only as
                                // many old thumbnails as it shows.
                                int k = index;
                                while (k < thumbnails.Count && k < index + slotCount)
                                {
                                    Microsoft.Office.Interop.PowerPoint.Effect showThumbnail = slide.TimeLine.MainSequence.AddEffect(thumbnails[k], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                    showThumbnail.Exit = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    effects.Add(showThumbnail);
                                    int previous = k - slotCount;
                                    bool hasPreviousPage = previous >= 0;
                                    if (hasPreviousPage)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Effect hideOldThumbnail = slide.TimeLine.MainSequence.AddEffect(thumbnails[previous], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                        hideOldThumbnail.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                        effects.Add(hideOldThumbnail);
                                    }
                                    k++;
                                }
                            }
                            else
                            {
                                // Scroll mode: visibleCount is the number of thumbnails entering.
                                // The step is 0.6 / slotCount rounded to two places in decimal: 3
                                // slots give 0.2, and 7 give 0.09.
                                int visibleCount = Math.Min(pictures.Count - index, slotCount);
                                float stepDuration = (float)Math.Round((decimal)scrollDuration / slotCount, 2);
                                Microsoft.Office.Interop.PowerPoint.MsoAnimDirection direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
                                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect pathEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft;
                                bool towardStart = layout.Flow() == LayoutContext.FlowDirection.Left || layout.Flow() == LayoutContext.FlowDirection.Up;
                                bool horizontalFlow = layout.Flow() == LayoutContext.FlowDirection.Left || layout.Flow() == LayoutContext.FlowDirection.Right;
                                if (layout.Flow() == LayoutContext.FlowDirection.Left)
                                {
                                    direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
                                    pathEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft;
                                }
                                else if (layout.Flow() == LayoutContext.FlowDirection.Right)
                                {
                                    direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                    pathEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRight;
                                }
                                else if (layout.Flow() == LayoutContext.FlowDirection.Up)
                                {
                                    direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionUp;
                                    pathEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathUp;
                                }
                                else if (layout.Flow() == LayoutContext.FlowDirection.Down)
                                {
                                    direction = Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionDown;
                                    pathEffect = Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDown;
                                }
                                // The incoming offset spans from the edge of the first entry slot
                                // to the far edge of the last one used. For a Left row with slots
                                // at x = 0, 133.3 and 266.7, each 100 wide, and three entering,
                                // offsetX = 366.7 - 0.
                                RectangleF firstSlot = towardStart ? layout.Slots()[slotCount - 1] : layout.Slots()[0];
                                RectangleF lastSlot = towardStart ? layout.Slots()[slotCount - visibleCount] : layout.Slots()[visibleCount - 1];
                                float offsetX = horizontalFlow ? (towardStart ? (firstSlot.Right - lastSlot.Left) : (firstSlot.Left - lastSlot.Right)) : (firstSlot.Left - lastSlot.Left);
                                float offsetY = horizontalFlow ? (firstSlot.Top - lastSlot.Top) : (towardStart ? (firstSlot.Bottom - lastSlot.Top) : (firstSlot.Top - lastSlot.Bottom));
                                // The offset is passed as a fraction of slide width and height for
                                // the start point, with zero for the end point. Incoming
                                // thumbnails therefore travel from the offset into their fitted
                                // slots.
                                string inPath = string.Format(StringTable.GetString2(186480), new object[]
                                {
                                    offsetX / slideSize.Width,
                                    offsetY / slideSize.Height,
                                    0,
                                    0
                                });
                                // Incoming thumbnails are taken in slot order for flows toward the
                                // start and in reverse otherwise. Each wipe starts one step later
                                // than the one before. Every move lasts the full scroll, so the
                                // strip slides as one.
                                for (int m = 0; m < visibleCount; m++)
                                {
                                    int order = towardStart ? m : (visibleCount - 1 - m);
                                    Microsoft.Office.Interop.PowerPoint.Shape incoming = thumbnails[index + order];
                                    Microsoft.Office.Interop.PowerPoint.Effect wipeIn = slide.TimeLine.MainSequence.AddEffect(incoming, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                    wipeIn.Exit = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    wipeIn.EffectParameters.Direction = direction;
                                    wipeIn.Timing.Duration = stepDuration;
                                    wipeIn.Timing.TriggerDelayTime = stepDuration * m;
                                    effects.Add(wipeIn);
                                    Microsoft.Office.Interop.PowerPoint.Effect moveIn = slide.TimeLine.MainSequence.AddEffect(incoming, pathEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                    moveIn.Timing.Duration = stepDuration * visibleCount;
                                    moveIn.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    moveIn.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    moveIn.Behaviors[1].MotionEffect.Path = inPath;
                                    effects.Add(moveIn);
                                }
                                // A full incoming page moves the old page by the negated incoming
                                // offset. A short page moves it by the distance between the end
                                // slot and the slot just past the incoming ones. With 3 slots, 1
                                // entering and Left flow, that is slot 1 minus slot 2, one slot
                                // width plus one gap.
                                RectangleF fromSlot = (visibleCount == slotCount) ? System.Drawing.RectangleF.Empty : (towardStart ? layout.Slots()[slotCount - 1] : layout.Slots()[0]);
                                RectangleF toSlot = (visibleCount == slotCount) ? System.Drawing.RectangleF.Empty : (towardStart ? layout.Slots()[slotCount - visibleCount - 1] : layout.Slots()[visibleCount]);
                                float outX = (visibleCount == slotCount) ? (-offsetX) : (toSlot.X - fromSlot.X);
                                float outY = (visibleCount == slotCount) ? (-offsetY) : (toSlot.Y - fromSlot.Y);
                                string outPath = string.Format(StringTable.GetString2(186480), new object[]
                                {
                                    0,
                                    0,
                                    outX / slideSize.Width,
                                    outY / slideSize.Height
                                });
                                // All thumbnails of the previous page move. Only the first
                                // visibleCount of them, in the same order, wipe out. The rest stay
                                // visible and shift along to make room.
                                for (int n = 0; n < slotCount; n++)
                                {
                                    int order = towardStart ? n : (slotCount - 1 - n);
                                    Microsoft.Office.Interop.PowerPoint.Shape outgoing = thumbnails[index - slotCount + order];
                                    bool wipesOut = n < visibleCount;
                                    if (wipesOut)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Effect wipeOut = slide.TimeLine.MainSequence.AddEffect(outgoing, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                        wipeOut.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                        wipeOut.EffectParameters.Direction = direction;
                                        wipeOut.Timing.Duration = stepDuration;
                                        wipeOut.Timing.TriggerDelayTime = stepDuration * n;
                                        effects.Add(wipeOut);
                                    }
                                    Microsoft.Office.Interop.PowerPoint.Effect moveOut = slide.TimeLine.MainSequence.AddEffect(outgoing, pathEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                                    moveOut.Timing.Duration = stepDuration * visibleCount;
                                    moveOut.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    moveOut.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    moveOut.Behaviors[1].MotionEffect.Path = outPath;
                                    effects.Add(moveOut);
                                }
                            }
                        }
                        // At the start of a scrolled page, the grow waits until the scroll has
                        // finished. Otherwise it runs together with the click's shrink.
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType growTrigger = (layout.Mode() == LayoutContext.ArrangeMode.Scroll && column == 0 && index > 0) ? Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious : Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        // The current thumbnail grows to 110% as the marker of the picture now
                        // shown.
                        Microsoft.Office.Interop.PowerPoint.Effect growEffect = slide.TimeLine.MainSequence.AddEffect(thumbnails[index], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowShrink, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, growTrigger, -1);
                        growEffect.Timing.Duration = pulseDuration;
                        growEffect.Behaviors[1].ScaleEffect.ByX = 110f;
                        growEffect.Behaviors[1].ScaleEffect.ByY = 110f;
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType showTrigger = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        // The matching picture appears in the frame, and the previous picture is
                        // hidden in the same step.
                        Microsoft.Office.Interop.PowerPoint.Effect showPicture = slide.TimeLine.MainSequence.AddEffect(pictures[index], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, showTrigger, -1);
                        showPicture.Exit = Microsoft.Office.Core.MsoTriState.msoFalse;
                        effects.Add(showPicture);
                        bool hidesPrevious = index > 0;
                        if (hidesPrevious)
                        {
                            Microsoft.Office.Interop.PowerPoint.Effect hidePreviousPicture = slide.TimeLine.MainSequence.AddEffect(pictures[index - 1], Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious, -1);
                            hidePreviousPicture.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                            effects.Add(hidePreviousPicture);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while placing shapes or adding effects returns a failure with
                    // its message. Effects added before the exception stay in the sequence.
                    return new SyvoMex.BaseResult(false, ex.Message);
                }
                result = (SyvoMex.BaseResult)true;
            }
            return result;
        }
    }
}
