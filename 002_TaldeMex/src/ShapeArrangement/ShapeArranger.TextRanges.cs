/*
 * Works on the text inside PowerPoint shapes. It builds overflow captions beside a shape and fits
 * new text into a shape, either by widening it or by shrinking its fonts. It also sorts shapes by
 * kind of content and splits a shape's text into paragraph, line, word, run or character ranges.
 * Line counts from GetLineRanges2, reached through CountLines on GetInstance(), drive both the
 * caption shrink loop and the widening in FitTextToShape. A source shape and its caption are
 * linked only through two tags on the source, written at the end of CreateOverflowLabel and read
 * at its start.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using MSCore = Microsoft.Office.Core;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
namespace ShapeArrangement {
internal partial class ShapeArranger
{
    /// <summary>
    /// Places a caption textbox on the source shape's slide showing text and shrinks the caption
    /// until it wraps into no more lines than the source. The source is tagged so the next call can
    /// find the caption. A null shape returns without changes. Calling again with the caption's
    /// current text leaves the caption as it is. Different text deletes the old caption and builds
    /// a new one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateOverflowLabel(Ppt.Shape shape, string text)
    {
        if (shape == null)
        {
            return;
        }
        // A shape carrying the first tag was given a caption by an earlier call, so that caption
        // is looked up to be kept or replaced.
        if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(
            shape, Resources3.StringTable.GetString2(63240)))
        {
            Ppt.Shape oriLabel = FindShapeByNameOnSlide(shape);
            if (oriLabel != null)
            {
                // Matching text means the existing caption is already correct, so the method stops
                // before building anything.
                if (text.Equals(oriLabel.TextFrame.TextRange.Text))
                {
                    return;
                }
                // The old caption is removed before a new one is built below, so this path never
                // leaves two captions for one shape.
                oriLabel.Delete();
            }
            else
            {
                // The tag refers to a caption no longer found on the slide, so both tags are
                // dropped, and they are set again for the new caption at the end.
                PowerPointTools2.PowerPointHelpers.DeleteShapeTag(
                    shape, Resources3.StringTable.GetString2(63240));
                PowerPointTools2.PowerPointHelpers.DeleteShapeTag(
                    shape, Resources3.StringTable.GetString2(63214));
            }
        }
        Ppt.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
        // This flag counts only a solid fill that is not white as a filled background. It chooses
        // the caption's text color and whether the caption copies the source fill.
        bool hasSolidFill = shape.Fill.Type == MSCore.MsoFillType.msoFillSolid && 
                !(shape.Fill.ForeColor.RGB == Conversion
                .ColorMatcher.ToBgrHex(Color.White));
        // The textbox starts at zero size with the source's text orientation. Position and width
        // are set below, and autosize grows it to fit its text.
        Ppt.Shape label = slide.Shapes.AddTextbox(
            shape.TextFrame.Orientation, 0, 0, 0, 0);
        label.TextFrame.TextRange.Text = text;
        label.TextFrame.TextRange.Font.Name = shape.TextFrame.TextRange.Font.Name;
        // A source font under 16 points gives a caption 4 points smaller, and anything from 16 up
        // gives a fixed 14. For example, 12 gives 8 and 24 gives 14.
        label.TextFrame.TextRange.Font.Size = shape.TextFrame.TextRange.Font.Size < 16 ? 
                shape.TextFrame.TextRange.Font.Size - 4 : 14;
        // Dark gray 67,67,67 goes on a filled background and lighter gray 149,149,149 otherwise.
        // Both are converted with ColorMatcher.ToBgrHex, the same conversion used for the white
        // comparison above.
        label.TextFrame.TextRange.Font.Color.RGB = hasSolidFill ? Conversion
                .ColorMatcher.ToBgrHex(Color.FromArgb(67, 67, 67)) : Conversion
                .ColorMatcher.ToBgrHex(Color.FromArgb(149, 149, 149));
        // Autosize is set before the shrink loop, so each font change reflows and resizes the
        // caption before its lines are recounted.
        label.TextFrame.AutoSize = Ppt.PpAutoSize.ppAutoSizeShapeToFitText;
        label.TextFrame.TextRange.ParagraphFormat.Alignment =
                shape.TextFrame.TextRange.ParagraphFormat.Alignment;
        // Vertical text puts the caption to the left of the source with a 4-point gap. For
        // example, a source at Left 200 and Width 50 gives Left 146. The caption also takes the
        // source's top, height, width and anchors.
        if (label.TextFrame.Orientation == MSCore.MsoTextOrientation.msoTextOrientationVertical ||
                label.TextFrame.Orientation == MSCore.MsoTextOrientation.msoTextOrientationVerticalFarEast)
        {
            label.Left = shape.Left - shape.Width - 4;
            label.Top = shape.Top;
            label.Height = shape.Height;
            label.Width = shape.Width;
            label.TextFrame.HorizontalAnchor = shape.TextFrame.HorizontalAnchor;
            label.TextFrame.VerticalAnchor = shape.TextFrame.VerticalAnchor;
        }
        else
        {
            // Horizontal text puts the caption 4 points below the source's bottom edge, with the
            // same left edge and width, and autosize sets its height. For example, Top 100 and
            // Height 40 give Top 144.
            label.Top = shape.Top + shape.Height + 4;
            label.Left = shape.Left;
            label.Width = shape.Width;
        }
        // Each pass lowers the caption font by one point and recounts, so the caption ends up
        // wrapping into no more lines than the source shape holds. For example, with a source of 2
        // lines and a caption first laid out in 3, the size drops from 14 to 13, 12 and so on
        // until the count reaches 2. The size does not go below 1 point.
        while (GetInstance().CountLines(label) > GetInstance().CountLines(shape) &&
                label.TextFrame.TextRange.Font.Size - 1.0f >= 1.0f)
        {
            label.TextFrame.TextRange.Font.Size -= 1.0f;
        }
        // The fill is copied only when the source has a solid non-white fill, the same case that
        // chose the dark gray text.
        if (hasSolidFill)
        {
            label.Fill.Solid();
            label.Fill.ForeColor.RGB = shape.Fill.ForeColor.RGB;
        }
        label.TextFrame.WordWrap = MSCore.MsoTriState.msoTrue;
        // The first tag marks the source as captioned, and the next call checks it to decide
        // whether to look for an old caption. The second tag stores the new caption's Id.
        PowerPointTools2.PowerPointHelpers.SetShapeTag(
            shape, Resources3.StringTable.GetString2(63240), 
                Resources3.StringTable.GetString2(57888));
        PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, 
            Resources3.StringTable.GetString2(63214), 
                label.Id.ToString());
    }
        /// <summary>
        /// Puts text into the shape and, unless useTargetMethod is true (the default), resizes it.
        /// Method 0 widens the shape and method 1 shrinks fonts. Any other method value only sets
        /// the text and re-centers. Returns false only when the shape has no text frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool FitTextToShape(Ppt.Shape shape, string text, int method,
                                    bool useTargetMethod = true,
                                    bool useBaseSize = true,
                                    Bitmap bitmap = null,
                                    bool useBoth = false,
                                    bool keepInSlide = true)
    {
        if (shape.HasTextFrame != MSCore.MsoTriState.msoTrue)
        {
            return false;
        }

        // num is the line count of the text before replacement, and an empty frame counts as one
        // line. Method 0 widens until the new text is back to this count.
        int num = 1; 
        // These bounds are measured on the old text, so method 1 shrinks the new text until it
        // fits the space the old text took.
        float oldHeight = shape.TextFrame2.TextRange.BoundHeight;
        float oldWidth = shape.TextFrame2.TextRange.BoundWidth;

        if (string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
        {
            num = 1;
        }
        else
        {
            num = GetInstance().CountLines(shape);
        }

        // Store center pos
        float centerY = shape.Top + shape.Height / 2.0f;
        float centerX = shape.Left + shape.Width / 2.0f;

        // contentRect is the slide inset by 20 points on every side. For example, a 960 by 540
        // slide gives a rectangle at 20,20 sized 920 by 500. Only the keepInSlide loops read it.
        SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
        RectangleF contentRect = new RectangleF(20, 20, slideSize.Width - 40, slideSize.Height - 40);
        // A slide narrower than 40 points would give a negative width, so the full slide width is
        // used instead.
        if (contentRect.Width < 0)
        {
            contentRect.Size = new SizeF(slideSize.Width, contentRect.Height);
        }
        if (contentRect.Width < 0)
        {
            contentRect.Size = new SizeF(contentRect.Width, slideSize.Height);
        }

        // With useTargetMethod the text is replaced and the method returns at once, with no
        // measuring, resizing or re-centering.
        if (useTargetMethod)
        {
            // Just Set the content
            shape.TextFrame2.TextRange.Text = text;
            return true;
        }
        // Each loop below may run at most 2000 passes, so a shape that never reaches its target
        // still stops; the counter is reset before every loop.
        int whileTimes = 2000;
        
        // With a bitmap, the text goes in through ReflowTextRuns; otherwise a plain assignment
        // replaces all text.
        if (bitmap != null)
        {
            ReflowTextRuns(shape, text, bitmap);
        }else
        {
            shape.TextFrame2.TextRange.Text = text;
        }
        List<MSCore.TextRange2> textRanges = new List<MSCore.TextRange2>();
        // Runs are collected after the new text is in place, so the shrink loops change the fonts
        // of the new text's runs.
        textRanges = GetRunsOfShape(shape);
        // isVertical chooses which bound method 1 compares and whether Left is restored at the
        // end.
        bool isVertical = shape.TextFrame.Orientation == MSCore.MsoTextOrientation.msoTextOrientationVertical ||
            shape.TextFrame.Orientation == MSCore.MsoTextOrientation.msoTextOrientationVerticalFarEast;
        // Method 0 adds 5 points of width per pass until the line count is no longer above num.
        // For example, text that was one line but now wraps to three keeps widening until it lays
        // out in one line or the passes run out.
        if (method == 0)
        {
            while (GetInstance().CountLines(shape) > num && whileTimes > 0)
            {
                whileTimes--;
                shape.Width = shape.Width + 5;
            }
            whileTimes = 2000;
            if (keepInSlide)
            {
                // The bounding box of the text, not the shape, must lie horizontally inside
                // contentRect. When it does not, the shape is narrowed again in 5-point steps,
                // while it stays wider than one step, which can give back some of the widening
                // done above.
                while ((shape.TextFrame2.TextRange.BoundLeft < contentRect.Left ||
                    shape.TextFrame2.TextRange.BoundLeft + shape.TextFrame2.TextRange.BoundWidth > contentRect.Right) &&
                    shape.Width > 5 && whileTimes > 0)
                {
                    whileTimes--;
                    shape.Width = shape.Width - 5;
                }
            }
        }
        else if (method == 1)
        {
            // Each pass lowers every run above 1 point by one point, then measures again. With
            // useBoth, both width and height must return within the old bounds. Otherwise vertical
            // text checks only width and horizontal text only height. For example, an old height
            // of 40 and a new height of 58 keep shrinking until the height is at most 40.
            float height = shape.TextFrame2.TextRange.BoundHeight;
            float width = shape.TextFrame2.TextRange.BoundWidth;
            while ((useBoth ?
                (width > oldWidth || height > oldHeight) :
                (isVertical ? (width > oldWidth) : (height > oldHeight))) && whileTimes > 0)
            {
                whileTimes--;
                bool hasReduce = false;
                foreach (var tgA in textRanges)
                {
                    if (tgA.Font.Size > 1.0f)
                    {
                        float size = tgA.Font.Size - 1.0f;
                        if (size < 1.0f) size = 1.0f;
                        tgA.Font.Size = size;
                        hasReduce = true;
                    }
                }
                // Once every run is at 1 point nothing can shrink, so the loop ends even if the
                // text is still too large.
                if (!hasReduce)
                {
                    break;
                }
                height = shape.TextFrame2.TextRange.BoundHeight;
                width = shape.TextFrame2.TextRange.BoundWidth;
            }
            whileTimes = 2000;
            if (keepInSlide)
            {
                // The same one-point shrink repeats until the text's whole bounding box lies
                // inside contentRect, every run reaches 1 point, or the passes run out.
                while (
                    !contentRect.Contains(new RectangleF(
                    shape.TextFrame2.TextRange.BoundLeft,
                    shape.TextFrame2.TextRange.BoundTop,
                    shape.TextFrame2.TextRange.BoundWidth,
                    shape.TextFrame2.TextRange.BoundHeight)) && whileTimes > 0)
                {
                    whileTimes--;
                    bool hasReduce = false;
                    foreach (var tgA in textRanges)
                    {
                        if (tgA.Font.Size > 1.0f)
                        {
                            float size = tgA.Font.Size - 1.0f;
                            if (size < 1.0f) size = 1.0f;
                            tgA.Font.Size = size;
                            hasReduce = true;
                        }
                    }
                    if (!hasReduce)
                    {
                        break;
                    }
                }
            }

        }
        // Reloc the shape
        shape.Top = centerY - shape.Height / 2.0f;
        // Top is always restored around the stored vertical center, while Left is reset only for
        // vertical text. For example, a center of 125 and a new height of 70 give Top 90.
        if (isVertical)
        {
            shape.Left = centerX - shape.Width / 2.0f;
        }
        return true;
    }
    // Shape could be null.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ppt.Shape GetShapeFromTextRange(Ppt.TextRange text)
    {
        // Walks from the range to its parent TextFrame and then to that frame's parent; the
        // range's parent is expected to be a TextFrame.
        return (text.Parent as Ppt.TextFrame).Parent as Ppt.Shape;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ppt.Shape GetShapeFromTextRange2(MSCore.TextRange2 text)
    {
        // A TextRange2 parent can be either interop TextFrame2 type, so both are tried. Any other
        // parent, or a frame whose parent is not a Shape, gives null.
        if (text.Parent is Ppt.TextFrame2)
        {
            return (text.Parent as Ppt.TextFrame2).Parent as Ppt.Shape;
        }
        else if (text.Parent is MSCore.TextFrame2)
        {
            return (text.Parent as MSCore.TextFrame2).Parent as Ppt.Shape;
        }
        return null;
    }
        /// <summary>
        /// True only for autoshapes, freeforms, placeholders and text boxes whose text still has
        /// characters after three string-table entries are removed. Text made only of those entries
        /// counts as not editable. Any exception while reading the shape gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasEditableText(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            switch (shape.Type)
            {
                case MSCore.MsoShapeType.msoAutoShape:
                case MSCore.MsoShapeType.msoFreeform:
                case MSCore.MsoShapeType.msoPlaceholder:
                case MSCore.MsoShapeType.msoTextBox:
                    if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue)
                    {
                        if (shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue ||
                            shape.TextFrame2.HasText == MSCore.MsoTriState.msoTrue)
                        {
                            string text = shape.TextFrame2.TextRange.Text;
                            // Each Replace removes every occurrence of one string-table entry
                            // before the emptiness check.
                            text = text.Replace(Resources3.StringTable.GetString2(56770), "");
                            text = text.Replace(Resources3.StringTable.GetString2(58632), "");
                            text = text.Replace(Resources3.StringTable.GetString2(62736), "");
                            return !string.IsNullOrEmpty(text);
                        }
                    }
                    break;
            }
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// A shape counts as a picture through any of four checks, tried in order: a visible
        /// picture or texture fill, a picture or linked-picture shape type, a visible picture or
        /// texture fill on the text font, or a bitmap or picture placeholder. Exceptions give
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsPictureShape(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            if (shape.Fill.Visible == MSCore.MsoTriState.msoTrue)
            {
                if (shape.Fill.Type == MSCore.MsoFillType.msoFillPicture ||
                    shape.Fill.Type == MSCore.MsoFillType.msoFillTextured)
                    return true;
            }
            if (shape.Type == MSCore.MsoShapeType.msoLinkedPicture ||
                shape.Type == MSCore.MsoShapeType.msoPicture)
                return true;
            if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue &&
                shape.TextFrame2.HasText == MSCore.MsoTriState.msoTrue &&
                shape.TextFrame2.TextRange.Font.Fill.Visible == MSCore.MsoTriState.msoTrue)
            {
                if (shape.TextFrame2.TextRange.Font.Fill.Type == MSCore.MsoFillType.msoFillPicture ||
                    shape.TextFrame2.TextRange.Font.Fill.Type == MSCore.MsoFillType.msoFillTextured)
                    return true;
            }
            if (shape.Type == MSCore.MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.Type == Ppt.PpPlaceholderType.ppPlaceholderBitmap ||
                    shape.PlaceholderFormat.Type == Ppt.PpPlaceholderType.ppPlaceholderPicture)
                    return true;
            }
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// True only for a media shape whose media type is sound; the type test runs first, so
        /// MediaType is read only on media shapes. Exceptions give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsSoundShape(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            return (shape.Type == MSCore.MsoShapeType.msoMedia &&
                shape.MediaType == Ppt.PpMediaType.ppMediaTypeSound);
        }
        catch { }
        return false;
    }
        /// <summary>
        /// True for a text-capable shape that holds text while both its fill and its outline are
        /// hidden. Placeholders of the listed non-text kinds are rejected first, even when they
        /// hold text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsTransparentTextShape(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            if (shape.Type == MSCore.MsoShapeType.msoPlaceholder)
            {
                // The list is built on each call, and a placeholder whose type is in it returns
                // false before the fill and line test.
                List<Ppt.PpPlaceholderType> notCountPlaceholderStart = new List<Ppt.PpPlaceholderType>
                {
                    Ppt.PpPlaceholderType.ppPlaceholderMixed,
                    Ppt.PpPlaceholderType.ppPlaceholderObject,
                    Ppt.PpPlaceholderType.ppPlaceholderChart,
                    Ppt.PpPlaceholderType.ppPlaceholderBitmap,
                    Ppt.PpPlaceholderType.ppPlaceholderMediaClip,
                    Ppt.PpPlaceholderType.ppPlaceholderOrgChart,
                    Ppt.PpPlaceholderType.ppPlaceholderTable,
                    Ppt.PpPlaceholderType.ppPlaceholderSlideNumber,
                    Ppt.PpPlaceholderType.ppPlaceholderDate,
                    Ppt.PpPlaceholderType.ppPlaceholderVerticalObject,
                    Ppt.PpPlaceholderType.ppPlaceholderPicture
                };
                if (notCountPlaceholderStart.Contains(shape.PlaceholderFormat.Type))
                {
                    return false;
                }
            }
            switch (shape.Type)
            {
                case MSCore.MsoShapeType.msoAutoShape:
                case MSCore.MsoShapeType.msoFreeform:
                case MSCore.MsoShapeType.msoPlaceholder:
                case MSCore.MsoShapeType.msoTextBox:
                    if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue)
                    {
                        if (shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue ||
                            shape.TextFrame2.HasText == MSCore.MsoTriState.msoTrue)
                        {
                            // Both Visible values must be exactly msoFalse, so a mixed or true
                            // value on either gives false.
                            return (shape.Fill.Visible == MSCore.MsoTriState.msoFalse) &&
                                (shape.Line.Visible == MSCore.MsoTriState.msoFalse);
                        }
                    }
                    break;
            }
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// Text-capable shapes that hold text count as visible whatever their fill and line. Every
        /// other shape, including a text-capable one with an empty frame, is visible only when its
        /// fill or its outline is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsVisibleContentShape(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            switch (shape.Type)
            {
                case MSCore.MsoShapeType.msoAutoShape:
                case MSCore.MsoShapeType.msoFreeform:
                case MSCore.MsoShapeType.msoPlaceholder:
                case MSCore.MsoShapeType.msoTextBox:
                    if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue)
                    {
                        if (shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue ||
                            shape.TextFrame2.HasText == MSCore.MsoTriState.msoTrue)
                        {
                            return true;
                        }
                    }
                    break;
            }
            return shape.Fill.Visible == MSCore.MsoTriState.msoTrue ||
                shape.Line.Visible == MSCore.MsoTriState.msoTrue;
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// Only autoshapes, freeforms, placeholders and text boxes report their HasTextFrame value;
        /// every other type returns false without asking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasTextFrameShape(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            switch (shape.Type)
            {
                case MSCore.MsoShapeType.msoAutoShape:
                case MSCore.MsoShapeType.msoFreeform:
                case MSCore.MsoShapeType.msoPlaceholder:
                case MSCore.MsoShapeType.msoTextBox:
                    return shape.HasTextFrame == MSCore.MsoTriState.msoTrue;
                default:
                    break;
            }
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// Whitespace-only text is trimmed to empty and gives false. Unlike HasEditableText, no
        /// shape type is checked first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasNonBlankText(Ppt.Shape shape)
    {
        if (shape == null)
        {
            return false;
        }
        try
        {
            if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue &&
                shape.TextFrame2.HasText == MSCore.MsoTriState.msoTrue &&
                !string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text.Trim()))
            {
                return true;
            }
        }
        catch
        {
        }
        return false;
    }
        /// <summary>
        /// Each entry from GetCharacterRanges2 is one character, so this counts the characters that
        /// loop reached before stopping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountCharacterRanges(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = GetCharacterRanges2(shape);
        return list.Count;
    }
        /// <summary>
        /// Gives 0 for a shape without a text frame or without text. CreateOverflowLabel and
        /// FitTextToShape compare counts from this method to measure wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountLines(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = GetLineRanges2(shape);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountWords(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = GetWordsOfShape(shape);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountRuns(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = GetRunsOfShape(shape);
        return list.Count;
    }
        /// <summary>
        /// incLen is passed on to GetCharactersOfShape unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountCharacters(Ppt.Shape shape, int incLen = 1)
    {
        List<MSCore.TextRange2> list = GetCharactersOfShape(shape, incLen);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountParagraphs2(MSCore.TextRange2 tgText)
    {
        List<MSCore.TextRange2> list = GetParagraphs(tgText);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountLines2(MSCore.TextRange2 tgText)
    {
        List<MSCore.TextRange2> list = GetLines(tgText);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountWords2(MSCore.TextRange2 tgText)
    {
        List<MSCore.TextRange2> list = GetWords(tgText);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountRuns2(MSCore.TextRange2 tgText)
    {
        List<MSCore.TextRange2> list = GetRuns(tgText);
        return list.Count;
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
    public int CountCharacterBlocks2(MSCore.TextRange2 tgText, int incLen = 1)
    {
        List<MSCore.TextRange2> list = GetCharacters(tgText, incLen);
        return list.Count;
    }
        /// <summary>
        /// Asks for paragraph 1, 2, 3 and so on until one comes back null or empty or the call
        /// throws. The loop condition never changes inside the loop, so only those breaks end it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Ppt.TextRange> GetParagraphRanges(Ppt.Shape shape)
    {
        List<Ppt.TextRange> list = new List<Ppt.TextRange>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            //Text paragraph
            int len = shape.TextFrame.TextRange.Text.Length;
            int count = 1;
            while (len > 0)
            {
                try
                {
                    Ppt.TextRange tgText = shape.TextFrame.TextRange.Paragraphs(count++);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
        /// <summary>
        /// Same pattern using Lines, so the result follows the frame's current wrapping and changes
        /// when width or font size change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Ppt.TextRange> GetLineRanges(Ppt.Shape shape)
    {
        List<Ppt.TextRange> list = new List<Ppt.TextRange>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            //Text line
            int len = shape.TextFrame.TextRange.Text.Length;
            int count = 1;
            while (len > 0)
            {
                try
                {
                    Ppt.TextRange tgText = shape.TextFrame.TextRange.Lines(count++);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
        /// <summary>
        /// Same pattern using Words, ending at the first null or empty word or exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Ppt.TextRange> GetWordRanges(Ppt.Shape shape)
    {
        List<Ppt.TextRange> list = new List<Ppt.TextRange>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            //Text word
            int len = shape.TextFrame.TextRange.Text.Length;
            int count = 1;
            while (len > 0)
            {
                try
                {
                    Ppt.TextRange tgText = shape.TextFrame.TextRange.Words(count++);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
        /// <summary>
        /// Makes at most one pass per character of text. A frame without text yields its whole text
        /// range as the single entry, while a shape without a text frame yields an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Ppt.TextRange> GetRunRanges(Ppt.Shape shape)
    {
        List<Ppt.TextRange> list = new List<Ppt.TextRange>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue)
        {
            if (shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
            {
                int len = shape.TextFrame.TextRange.Text.Length;
                int count = 1;
                while (len-- != 0)
                {
                    try
                    {
                        Ppt.TextRange tgText = shape.TextFrame.TextRange.Runs(count++);
                        if (tgText == null || tgText.Text == "")
                        {
                            break;
                        }
                        list.Add(tgText);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            else
            {
                list.Add(shape.TextFrame.TextRange);
            }
        }
        return list;
    }
        /// <summary>
        /// Collects blocks of incLen characters starting at 1, 1+incLen and so on. For example,
        /// text of length 5 with incLen 2 gives blocks starting at 1, 3 and 5, and the next request
        /// ends the list or uses up the five passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<Ppt.TextRange> GetCharacterRanges(Ppt.Shape shape, int incLen = 1)
    {
        List<Ppt.TextRange> list = new List<Ppt.TextRange>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            int len = shape.TextFrame.TextRange.Text.Length;
            int count = 1;
            while (len-- != 0)
            {
                //Character
                try
                {
                    Ppt.TextRange tgText = shape.TextFrame.TextRange.Characters(count, incLen);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    // The start index advances only after a non-empty block, so the next request
                    // begins right after it.
                    count += incLen;
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
        /// <summary>
        /// Returns one-character ranges from TextFrame2. The HasText check reads TextFrame while
        /// the length comes from TextFrame2, and passes are capped at that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<MSCore.TextRange2> GetCharacterRanges2(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = new List<MSCore.TextRange2>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            int len = shape.TextFrame2.TextRange.Text.Length;
            int count = 1;
            while (len-- != 0)
            {
                try
                {
                    MSCore.TextRange2 tgText = shape.TextFrame2.TextRange.get_Characters(count++, 1);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
        /// <summary>
        /// Backs CountLines. Lines are read from TextFrame2 one index at a time, with passes capped
        /// at the text length, until a null or empty line or an exception ends the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
    public List<MSCore.TextRange2> GetLineRanges2(Ppt.Shape shape)
    {
        List<MSCore.TextRange2> list = new List<MSCore.TextRange2>();
        if (shape.HasTextFrame == MSCore.MsoTriState.msoTrue
            && shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
        {
            //Text line
            int len = shape.TextFrame2.TextRange.Text.Length;
            int count = 1;
            while (len-- != 0)
            {
                try
                {
                    MSCore.TextRange2 tgText = shape.TextFrame2.TextRange.get_Lines(count++, -1);
                    if (tgText == null || tgText.Text == "")
                    {
                        break;
                    }
                    list.Add(tgText);
                }
                catch
                {
                    break;
                }
            }
        }
        return list;
    }
}
}
