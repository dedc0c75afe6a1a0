/*
 * Breaks shape text into TextRange2 pieces (paragraphs, lines, words, runs or fixed-size character
 * groups) by asking for pieces by index until the text runs out, and turns those pieces into
 * separate shapes. ApplyLayoutToSelection picks a split mode for each selected shape and passes it
 * to SplitTextIntoShapes. SplitTextIntoShapes gathers ranges through the getters, converts each
 * range into a new shape in the source's parent collection, and removes the source once anything
 * was made. The rest lists and flattens shape and slide collections, tests slides for visible
 * content, and moves shapes so their centers land on a point, on other shapes or on the slide
 * center. AddAutoShapeAtSelection keeps lastPresentation, lastSlide, lastShape and CreatedAt
 * across calls, so a quick follow-up addition is sized, placed and stacked relative to the
 * previous shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Layout;
using OfficeFeatures;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Get a list of all the words of a specific shape
        /// </summary>
        /// <param name="selectedShape"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetWordsOfShape(Shape selectedShape)
        {
            List<TextRange2> allWords = new List<TextRange2>();

            // The list comes back empty when the shape has no text frame or the frame reports no
            // text, so callers never see a range from an empty shape here.
            if (selectedShape.HasTextFrame == MsoTriState.msoTrue &&
                selectedShape.TextFrame.HasText == MsoTriState.msoTrue)
            {

                // The text length caps the number of attempts, because a text cannot hold more
                // words than characters. A length of zero runs no pass at all.
                int len = selectedShape.TextFrame2.TextRange.Text.Length;
                int wordNum = 1;
                while (len-- != 0)
                {
                    try
                    {
                        // Word indexes are 1-based and wordNum advances after each call, so the
                        // n-th pass asks for word n.
                        TextRange2 word = selectedShape.TextFrame2.TextRange.get_Words(wordNum++, -1);
                        // A null or empty range, like an exception in the catch below, is taken as
                        // the end of the words. The loop stops and keeps the words already
                        // gathered.
                        if (word == null || word.Text == "")
                        {
                            break;
                        }

                        allWords.Add(word);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            return allWords;
        }
        /// <summary>
        /// Get a list of all the runs of a specific shape
        /// </summary>
        /// <param name="selectedShape"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetRunsOfShape(Shape selectedShape)
        {
            List<TextRange2> allRuns = new List<TextRange2>();

            if (selectedShape.HasTextFrame == MsoTriState.msoTrue)
            {
                // With a text frame but no text, the else branch still returns one element, the
                // frame's whole TextRange2. Callers then get a single empty range instead of an
                // empty list, unlike the word and character getters.
                if (selectedShape.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    // As with words, the character count bounds the number of runs requested, and
                    // an empty text skips the loop.
                    int len = selectedShape.TextFrame2.TextRange.Text.Length;
                    int runNum = 1;
                    while (len-- != 0)
                    {
                        try
                        {
                            // Each pass requests run runNum and then advances it. A failed, null
                            // or empty result ends the scan.
                            TextRange2 run = selectedShape.TextFrame2.TextRange.get_Runs(runNum++, -1);
                            if (run == null || run.Text == "")
                            {
                                break;
                            }
                            allRuns.Add(run);
                        }
                        catch
                        {
                            break;
                        }
                    }
                }
                else if (selectedShape.TextFrame2 != null)
                {
                    allRuns.Add(selectedShape.TextFrame2.TextRange);
                }
             }
            return allRuns;
        }
        /// <summary>
        /// Get a list of all the characters of a specific shape
        /// </summary>
        /// <param name="selectedShape"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetCharactersOfShape(Shape selectedShape, int charCountFrame = 1)
        {
            List<TextRange2> allCharacters = new List<TextRange2>();

            if (selectedShape.HasTextFrame == MsoTriState.msoTrue &&
                selectedShape.TextFrame.HasText == MsoTriState.msoTrue)
            {

                // No more attempts are made than there are characters, whatever the size of
                // charCountFrame.
                int len = selectedShape.TextFrame2.TextRange.Text.Length;
                int charNum = 1;
                while (len-- != 0)
                {
                    try
                    {
                        // Each piece is charCountFrame characters long, starting at charNum. With
                        // a frame of 3, pieces start at 1, 4, 7 and so on until a request returns
                        // empty, returns null or throws.
                        TextRange2 run = selectedShape.TextFrame2.TextRange.get_Characters(charNum, charCountFrame);
                        
                        if (run == null || run.Text == "")
                        {
                            break;
                        }
                        // The start moves forward only after a non-empty piece is found, and
                        // always by the full frame size.
                        charNum = charNum + charCountFrame;
                        allCharacters.Add(run);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            return allCharacters;
        }
        /// <summary>
        /// Get a list of all the paragraphs of a specific TextRange2
        /// </summary>
        /// <param name="textRange"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetParagraphs(TextRange2 textRange)
        {
            List<TextRange2> allCharacters = new List<TextRange2>();

            // Unlike the shape getters, these TextRange2 getters read textRange.Text directly and
            // do no text-frame check, so they need a non-null range. An empty text returns an
            // empty list.
            int len = textRange.Text.Length;
            int charNum = 1;
            while (len-- != 0)
            {
                try
                {
                    // Paragraphs are read with a count of -1, as in the other getters. It stops
                    // when the range comes back null or empty, or throws.
                    TextRange2 character = textRange.get_Paragraphs(charNum++, -1);
                    if (character == null || character.Text == "")
                    {
                        break;
                    }

                    allCharacters.Add(character);
                }
                catch
                {
                    break;
                }
            }

            return allCharacters;
        }
        /// <summary>
        /// Get a list of all the lines of a specific TextRange2
        /// </summary>
        /// <param name="textRange"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetLines(TextRange2 textRange)
        {
            List<TextRange2> list = new List<TextRange2>();

            // The length of the text limits how many line indexes are tried.
            int len = textRange.Text.Length;
            int lineNum = 1;
            while (len-- != 0)
            {
                try
                {
                    // Lines are requested by 1-based index, and the index advances on every pass.
                    TextRange2 line = textRange.get_Lines(lineNum++, -1);
                    // The first null or empty line, or the first exception, ends the list.
                    if (line == null || line.Text == "")
                    {
                        break;
                    }

                    list.Add(line);
                }
                catch
                {
                    break;
                }
            }

            return list;
        }
        /// <summary>
        /// Get a list of all the words of a specific TextRange2
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetWords(TextRange2 textRange)
        {
            List<TextRange2> list = new List<TextRange2>();

            // Same bounded scan as GetWordsOfShape, applied to an arbitrary range instead of a
            // whole shape's text.
            int len = textRange.Text.Length;
            int wordNum = 1;
            while (len-- != 0)
            {
                try
                {
                    // The word at index wordNum is requested, then the index moves on. A failure
                    // ends the list with the words found so far.
                    TextRange2 word = textRange.get_Words(wordNum++, -1);
                    if (word == null || word.Text == "")
                    {
                        break;
                    }

                    list.Add(word);
                }
                catch
                {
                    break;
                }
            }

            return list;
        }
        /// <summary>
        /// Get a list of all the runs of a specific TextRange2
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetRuns(TextRange2 textRange)
        {
            List<TextRange2> list = new List<TextRange2>();

            // Runs are scanned the same way, bounded by the character count of the range.
            int len = textRange.Text.Length;
            int runNum = 1;
            while (len-- != 0)
            {
                try
                {
                    // A run that comes back null or empty, or a thrown exception, marks the end of
                    // the runs.
                    TextRange2 run = textRange.get_Runs(runNum++, -1);
                    if (run == null || run.Text == "")
                    {
                        break;
                    }

                    list.Add(run);
                }
                catch
                {
                    break;
                }
            }

            return list;
        }
        /// <summary>
        /// Get a list of all the char of a specific TextRange2
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TextRange2> GetCharacters(TextRange2 textRange, int charCountFrame = 1)
        {
            List<TextRange2> list = new List<TextRange2>();

            // The range is walked in steps of charCountFrame characters, with at most one attempt
            // per character of text.
            int len = textRange.Text.Length;
            int charNum = 1;
            while (len-- != 0)
            {
                try
                {
                    // With the default frame of 1, each element is a single character, so a range
                    // of n characters yields up to n elements.
                    TextRange2 character = textRange.get_Characters(charNum, charCountFrame);
                    if (character == null || character.Text == "")
                    {
                        break;
                    }
                    // The start advances by the frame size only after a non-empty piece, just
                    // before the piece is stored.
                    charNum = charNum + charCountFrame;
                    list.Add(character);
                }
                catch
                {
                    break;
                }
            }

            return list;
        }
        /// <summary>
        /// Split the text of each selected shape (or of each member of a selected group)
        /// into separate shapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyLayoutToSelection(int r_shapeConstraint = -1)
        {
            // Without a shape selection the method returns before opening an undo entry or
            // changing anything.
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                return;
            }
            // StartUndoEntry is called once, before any selected shape is changed.
            PowerPointHelpers.StartUndoEntry();

            ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();

            foreach (Shape shape in shapeRange)
            {
                // An explicit constraint overrides the automatic choice for every selected shape,
                // groups included. The % 5 maps it onto modes 0 to 4 of SplitTextIntoShapes, so 7
                // becomes mode 2 (runs). A negative value other than -1 keeps a negative
                // remainder, which matches no mode and leaves the shape as it is.
                if (r_shapeConstraint != -1)
                {
                    SplitTextIntoShapes(shape, r_shapeConstraint % 5);
                    continue;
                }

                if (shape.Type != MsoShapeType.msoGroup)
                {
                    // When CountCharacterRanges reports a single range, the shape is split
                    // further. It is split into characters when CountWords finds one word and into
                    // words otherwise. Any other count uses mode 0, the character ranges.
                    if (CountCharacterRanges(shape) == 1)
                    {
                        if (CountWords(shape) == 1)
                        {
                            SplitTextIntoShapes(shape, 4);
                        }
                        else
                        {
                            SplitTextIntoShapes(shape, 3);
                        }
                    }
                    else
                    {
                        SplitTextIntoShapes(shape);
                    }
                }
                else
                {
                    // The members of a group each get the same three-way choice, one member at a
                    // time. The group shape itself is never passed to SplitTextIntoShapes.
                    foreach (Shape itemShape in shape.GroupItems)
                    {
                        if (CountCharacterRanges(itemShape) == 1)
                        {
                            if (CountWords(itemShape) == 1)
                            {
                                SplitTextIntoShapes(itemShape, 4);
                            }
                            else
                            {
                                SplitTextIntoShapes(itemShape, 3);
                            }
                        }
                        else
                        {
                            SplitTextIntoShapes(itemShape);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Split the text of a shape into separate shapes, one per text range.
        /// </summary>
        /// <param name="shape">shape holding the text</param>
        /// <param name="charLabPicType">how the text is split into ranges</param>
        /// <param name="deleteOld">delete the original shape, true for yes</param>
        /// <param name="selectNew">select the new shapes, true for yes</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> SplitTextIntoShapes(Shape shape, int charLabPicType = 0, bool deleteOld=true, bool selectNew=true)
        {
            // The list is returned empty when the shape has no editable text, the mode is not 0 to
            // 4, no parent collection is found, or no range converts into a shape.
            List<Shape> allCharPicShapes = new List<Shape>();
            if (HasEditableText(shape))
            {
                List<TextRange2> chars = new List<TextRange2>();
                Shapes shapes;

                // Modes: 0 uses GetCharacterRanges2, 1 uses GetLineRanges2, 2 uses runs, 3 uses
                // words and 4 uses single characters. Any other value leaves chars empty, so
                // nothing is converted.
                switch (charLabPicType)
                {
                    case 0:
                        chars = GetCharacterRanges2(shape);
                        break;
                    case 1:
                        chars = GetLineRanges2(shape);
                        break;
                    case 2:
                        chars = GetRunsOfShape(shape);
                        break;
                    case 3:
                        chars = GetWordsOfShape(shape);
                        break;
                    case 4:
                        chars = GetCharactersOfShape(shape, 1);
                        break;
                }

                // Converted shapes are added to the collection GetParentShapes returns for the
                // source. When that is null, the method stops before converting anything or
                // touching the original.
                shapes = PowerPointHelpers.GetParentShapes(shape);
                if (shapes == null)
                {
                    return allCharPicShapes;
                }
                if ( chars.Count > 0 )
                {
                    foreach (TextRange2 textRange in chars)
                    {
                        // Ranges whose text equals either of these two table strings are skipped
                        // and produce no shape.
                        if (textRange.Text == StringTable.GetString2(62736) ||
                            textRange.Text == StringTable.GetString2(56770))
                        {
                            continue;
                        }
                        // Each remaining range is converted into the parent collection. A null
                        // result is dropped, so the output can hold fewer shapes than chars has
                        // ranges.
                        Shape picShape = PowerPointHelper2.ConvertTextToShape(
                                textRange, shapes, false);
                        if (picShape != null)
                        {
                            allCharPicShapes.Add(picShape);
                        }
                    }
                    // Exceptions from Delete or from selecting are swallowed. An exception in
                    // Delete also skips the selection, and the created shapes are still returned.
                    try
                    {
                        // The source is deleted only when at least one new shape exists, so a
                        // split that produced nothing never loses the original text.
                        if (allCharPicShapes.Count > 0)
                        {
                            if (deleteOld)
                            {
                                shape.Delete();
                            }
                            if (selectNew)
                            {
                                SelectShapes(allCharPicShapes);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return allCharPicShapes;
        }
        /// <summary>
        /// Convert the selected text into a shape
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ConvertSelectedTextToShape()
        {
            if (PowerPointHelpers.HasSelectedText())
            {
                // When no character range is returned for the selected text, no undo entry is
                // opened and nothing is converted.
                TextRange2 textRange = PowerPointHelpers.GetSelectedCharacters();

                if (textRange != null)
                {
                    PowerPointHelpers.StartUndoEntry();
                    // A true last argument with null shapes lets the conversion choose its own
                    // target collection. The result is selected when one was made.
                    Shape txtShape = PowerPointHelper2.ConvertTextToShape(textRange, null, true);
                    if (txtShape != null)
                    {
                        txtShape.Select(MsoTriState.msoTrue);
                    }
                }
            }
        }
        /// <summary>
        /// Convert ShapeRange to List of shape
        /// </summary>
        /// <param name="shapeRange"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> ListShapes(ShapeRange shapeRange)
        {
            List<Shape> shapes = new List<Shape>();
            // A SystemException, the base of COM interop exceptions, is swallowed, so callers
            // always receive a list, which may be empty.
            try
            {
                shapes.AddRange(shapeRange.Cast<Shape>());
            }
            catch (System.SystemException)
            {
               
            }
            return shapes;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> ListShapesInCollection(Shapes shapes)
        {
            List<Shape> shapelist = new List<Shape>();
            try
            {
                // Shapes enumerated before a failure stay in the list that is returned.
                foreach (Shape shape in shapes)
                {
                    shapelist.Add(shape);
                }
            }
            catch (System.SystemException)
            {

            }
            return shapelist;
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> ListGroupItems(GroupShapes shapes)
        {
            List<Shape> shapelist = new List<Shape>();
            try
            {
                // As with the Shapes collection, group members enumerated before a failure are
                // kept and the error is swallowed.
                foreach (Shape shape in shapes)
                {
                    shapelist.Add(shape);
                }
            }
            catch (System.SystemException)
            {

            }
            return shapelist;
        }

        /// <summary>
        /// Convert SlideRange to List of slides
        /// </summary>
        /// <param name="slides"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Slide> ListSlidesInRange(SlideRange slides)
        {
            List<Slide> slidelist = new List<Slide>();

            // There is no try block here, so an enumeration error reaches the caller, unlike in
            // the shape listing methods above.
            foreach (Slide slide in slides)
            {
                slidelist.Add(slide);
            }
            return slidelist;
        }
        /// <summary>
        /// Convert Slides to List of slides
        /// </summary>
        /// <param name="slides"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Slide> ListSlides(Slides slides)
        {
            List<Slide> slidelist = new List<Slide>();

            // Slides are copied in the collection's enumeration order, and exceptions are left to
            // the caller.
            foreach (Slide slide in slides)
            {
                slidelist.Add(slide);
            }
            return slidelist;
        }
        /// <summary>
        /// List the shapes in a shape range with ungroup. 
        /// if the shape is a group, list member shapes.
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> FlattenShapeRange(ShapeRange shapes)
        {
            List<Shape> list = new List<Shape>();
            foreach (Shape shape in shapes)
            {
                // Groups are expanded through FlattenGroupShapes, which recurses into nested
                // groups, so only non-group shapes come out, in enumeration order. For example,
                // shape A followed by a group of B and an inner group of C gives A, B, C.
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    list.AddRange(FlattenGroupShapes(shape.GroupItems));
                }
                else
                {
                    list.Add(shape);
                }
            }
            return list;
        }
        /// <summary>
        /// List the shapes of a group with ungroup. 
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> FlattenGroupShapes(GroupShapes shapes)
        {
            List<Shape> list = new List<Shape>();
            foreach (Shape shape in shapes)
            {
                // if member is also a group, recursively retreive inside shape
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    // The result for a nested group is appended in place, so the final list keeps
                    // a depth-first order.
                    List<Shape> ungroupedList = FlattenGroupShapes(shape.GroupItems);
                    foreach (Shape ungroupedShape in ungroupedList)
                    {
                        list.Add(ungroupedShape);
                    }
                }
                else
                {
                    list.Add(shape);
                }
            }
            return list;
        }
        /// <summary>
        /// add shape at focus shape
        /// </summary>
        /// <param name="rShapeType">0: rectangle covering the slide, 1: rectangle, 2: ellipse,
        /// 3: triangle, 4: rounded rectangle, 5: pentagon, 6: hexagon, 7: octagon, 8: star, 9: donut</param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddAutoShapeAtSelection(int rShapeType)
        {
            // The slide size sets both the full-slide rectangle and the default size of the other
            // shapes.
            SizeF slideSize = PowerPointHelpers.GetSlideSize();

            // Mode 0 covers the first selected slide (COM collections are 1-based) from the origin
            // and returns at once. It leaves lastShape and the other remembered state unchanged,
            // so later additions never link to this rectangle.
            if (rShapeType == 0)
            {
                Shape shape = PowerPointHelpers.GetSelectedSlides()[1].Shapes.AddShape(
                    MsoAutoShapeType.msoShapeRectangle, 0, 0,
                    slideSize.Width, slideSize.Height);
                shape.Line.Visible = MsoTriState.msoFalse;

                shape.Select();
                return;
            }

            // Despite its name, sameShape being true means the new shape may be sized and placed
            // from lastShape. It is set when no last shape exists, or when the last creation was
            // at least 5 ms ago. A presentation or slide change leaves it false.
            bool sameShape = false;
            TimeSpan ts1, ts2, ts;
            // A different presentation, or a different first selected slide than at the last
            // creation, rules out linking.
            if (PowerPointHelpers.GetActivePresentation() != lastPresentation)
            {
                sameShape = false;
            }
            else if (PowerPointHelpers.HasSelectedSlides(null) && 
                PowerPointHelpers.GetSelectedSlides()[1] != lastSlide)
            {
                sameShape = false;
            }
            else if (lastShape == null)
            {
                sameShape = true;
            }
            else
            {
                try
                {
                    // Reading Name checks whether the remembered shape still exists. If it was
                    // deleted, the read throws and the catch sets sameShape. The second read below
                    // then fails too, so shouldLink stays false and the default size is used.
                    string n = lastShape.Name;

                    DateTime dt = DateTime.Now;
                    ts1 = new TimeSpan(dt.Ticks);
                    ts2 = new TimeSpan(CreatedAt.Ticks);
                    ts = ts1.Subtract(ts2);
                    // Duration makes the gap absolute, so a CreatedAt later than now still gives a
                    // positive value. A CreatedAt of DateTime.MinValue enables linking on its own.
                    TimeSpan tsabs = ts.Duration();
                    if (CreatedAt == DateTime.MinValue || 
                        tsabs.TotalMilliseconds >= 5)
                    {
                        sameShape = true;
                    }
                }
                catch
                {
                    sameShape = true;
                }
            }

            // By default the height is 20% of the slide height and the width 15% of the slide
            // width. On a 960 by 540 slide that gives 144 wide and 108 high.
            float height = slideSize.Height * 0.2f;
            float width = slideSize.Width * 0.15f;
            bool shouldLink = false;
            if (sameShape == true && lastShape != null)
            {
                try
                {
                    string n = lastShape.Name;

                    // A linked shape grows from the last one: 20 taller, and 30 wider, or 20 wider
                    // for an ellipse. A 100 by 50 predecessor gives 130 by 70, or 120 by 70 for an
                    // ellipse.
                    height = lastShape.Height + 20;
                    width = lastShape.Width + (rShapeType == 2 ? 20 : 30);
                    shouldLink = true;
                }
                catch
                {
                }
            }

            // An unlinked ellipse becomes a circle sized to the smaller side, so the 144 by 108
            // default becomes 108 by 108.
            if (rShapeType == 2 && shouldLink == false)
            {
                width = Math.Min(width, height);
                height = width;
            }

            // The order matches rShapeType 1 to 9, read with rShapeType - 1, so rShapeType must
            // lie between 1 and 9 on this path.
            MsoAutoShapeType[] msoAutoShapeTypes = new MsoAutoShapeType[]
            {
                MsoAutoShapeType.msoShapeRectangle,
                MsoAutoShapeType.msoShapeOval,
                MsoAutoShapeType.msoShapeIsoscelesTriangle,
                MsoAutoShapeType.msoShapeRoundedRectangle,
                MsoAutoShapeType.msoShapeRegularPentagon,
                MsoAutoShapeType.msoShapeHexagon,
                MsoAutoShapeType.msoShapeOctagon,
                MsoAutoShapeType.msoShape5pointStar,
                MsoAutoShapeType.msoShapeDonut,
            };

            // Without a selected slide no shape is added and the remembered presentation, slide
            // and shape stay as they were.
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                int zIndex = -1;
                // The predecessor's z-order position is taken before the new shape is added, since
                // AddShape puts the new shape on top of the stack.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.ZOrderBehindLastShape))
                {
                    if (shouldLink)
                    {
                        zIndex = lastShape.ZOrderPosition;
                    }
                }

                // Every shape starts centered on the slide. A linked shape is then moved relative
                // to its predecessor below.
                Shape shape = PowerPointHelpers.GetSelectedSlides()[1].Shapes.AddShape(
                    msoAutoShapeTypes[rShapeType-1],
                    slideSize.Width / 2 - width / 2, slideSize.Height / 2 - height / 2, width, height);
                shape.Line.Visible = MsoTriState.msoFalse;
                if (shouldLink)
                {
                    // The mouse button held during the call picks the placement. With no button
                    // the shape is centered on the last shape, and with the middle button it is
                    // also turned 5 degrees further. With the last shape at Left 100 and Width 50,
                    // a left-button addition gets Left 150.
                    if (System.Windows.Forms.Control.MouseButtons == MouseButtons.None)
                    {
                        CenterOnShape(shape, lastShape);
                    }
                    else if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
                    {
                        //on the right side
                        shape.Left = lastShape.Left + lastShape.Width;
                        shape.Top = lastShape.Top + lastShape.Height / 2 - shape.Height / 2;
                    }
                    else if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Right)
                    {
                        //under shape
                        shape.Left = lastShape.Left + lastShape.Width / 2 - shape.Width / 2;
                        shape.Top = lastShape.Top + lastShape.Height;
                    }
                    else if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Middle)
                    {
                        CenterOnShape(shape, lastShape);
                        shape.Rotation = lastShape.Rotation + 5;
                    }
                } 
                // The new shape becomes the reference for the next call, together with the current
                // presentation and first selected slide.
                lastPresentation = PowerPointHelpers.GetActivePresentation();
                lastSlide = PowerPointHelpers.GetSelectedSlides()[1];

                lastShape = shape;

                try
                {
                    if (shouldLink)
                    {
                        // A linked shape is added to the current selection and an unlinked one
                        // replaces it, so a chain of quick additions ends up selected together.
                        lastShape.Select(MsoTriState.msoFalse);
                        if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.ZOrderBehindLastShape))
                        {
                            // The difference between the new shape's position and the captured one
                            // gives the number of backward steps. A predecessor at 3 and a new
                            // shape at 4 give one step, which leaves the new shape at 3, directly
                            // behind the predecessor.
                            int dzIndex = lastShape.ZOrderPosition - zIndex;
                            for (int i=0;i<dzIndex;i++)
                            {
                                lastShape.ZOrder(MsoZOrderCmd.msoSendBackward);
                            }
                        }
                    }
                    else
                    {
                      lastShape.Select(MsoTriState.msoTrue);
                    }
                }
                catch
                {
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool HasVisibleContent(Slide slide)
        {
            // A missing slide, or one with no shapes, counts as having no visible content.
            if (slide == null || slide.Shapes.Count == 0)
            {
                return false;
            }

            foreach (Shape shape in slide.Shapes)
            {
                // A visible picture fill is enough by itself to make the slide count as having
                // content.
                if (shape.Fill.Visible == MsoTriState.msoTrue &&
                    shape.Fill.Type == MsoFillType.msoFillPicture)
                {
                    return true;
                }
                // The method returns true at the first shape that is not a text-frame shape per
                // HasTextFrameShape, passes either HasVisibleLineOrFill check, or holds text.
                // False comes only when every shape is a text-frame shape that fails both checks
                // and has empty text.
                if (!HasTextFrameShape(shape) ||
                    HasVisibleLineOrFill(shape, false) ||
                    HasVisibleLineOrFill(shape, true) ||
                    !string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Center the shapes of a shape range at a point
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CenterShapesAt(ShapeRange shapeRange, PointF pointF)
        {
            // The point becomes the center of the combined bounds of the whole range, not of each
            // shape separately.
            MoveShapesToCenter(ListShapes(shapeRange), pointF, true);
        }
        /// <summary>
        /// Center the shapes of a shape range on the center of other shapes
        /// </summary>
        /// <param name="shapeRange"></param>
        /// <param name="specificShapePosition"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CenterShapesOnShapes(ShapeRange shapeRange, ShapeRange specificShapePosition)
        {
            // The target point is the center of the other range's overall bounds. Bounds at Left
            // 100 and Top 50, 200 wide and 100 high, give the point 200, 100.
            RectangleF specificShapeRect = 
                GeometryHelper.GetShapeRangeBounds(specificShapePosition, 1f, 1f);

            MoveShapesToCenter(
                ListShapes(shapeRange),
                new PointF(specificShapeRect.Left + specificShapeRect.Width / 2,
                    specificShapeRect.Top + specificShapeRect.Height / 2),
                true
                );
        }
        /// <summary>
        /// Move shapes so that their center (or their left/top corner) lies on specificPnt.
        /// </summary>
        /// <param name="shapeList"></param>
        /// <param name="specificPnt"></param>
        /// <param name="bCenter"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveShapesToCenter(List<Shape> shapeList, PointF specificPnt, bool bCenter = true)
        {
            // One offset is computed from the combined bounds and applied to every shape, so the
            // shapes keep their positions relative to each other.
            RectangleF shapesRect = 
                GeometryHelper.GetBoundsExcluding(shapeList, 1f, 1f, null);

            // With bounds at Left 100 and Top 50, 200 by 100, and a target of 400, 300, centering
            // gives an offset of 200, 200. With bCenter false the top-left corner goes to the
            // point instead, giving 300, 250.
            float dx = specificPnt.X - (shapesRect.Left + (bCenter ? shapesRect.Width / 2 : 0));
            float dy = specificPnt.Y - (shapesRect.Top + (bCenter ? shapesRect.Height / 2 : 0));

            foreach (Shape shape in shapeList)
            {
                // A shape that rejects the move is skipped, and the others still move by the same
                // offset.
                try
                {
                    shape.Left += dx;
                    shape.Top += dy;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Center the shapeRange on the slide.
        /// </summary>
        /// <param name="shapeRange"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CenterShapesOnSlide(ShapeRange shapeRange)
        {
            // A range reporting a negative width or height returns without moving anything.
            if (shapeRange.Width < 0 || shapeRange.Height < 0) return;

            try
            {
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                // The range is positioned as a whole, so its members keep their layout. A 200 by
                // 100 range on a 960 by 540 slide gets Left 380 and Top 220.
                shapeRange.Left = slideSize.Width / 2 - shapeRange.Width / 2;
                shapeRange.Top = slideSize.Height / 2 - shapeRange.Height / 2;
            }
            catch (System.SystemException)
            {

            }
            
        }
        /// <summary>
        /// Center a shape on another shape.
        /// </summary>
        /// <param name="shapeToMove"></param>
        /// <param name="targetShape"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CenterOnShape(Shape shapeToMove, Shape targetShape)
        {
            // The target's center is computed from its Left, Top, Width and Height.
            MoveShapeCenterTo(shapeToMove, 
                new PointF(targetShape.Left + targetShape.Width / 2,
                           targetShape.Top + targetShape.Height / 2));
        }
        /// <summary>
        /// Put shapeMoved into the center of shapeRange
        /// </summary>
        /// <param name="shapeMoved"></param>
        /// <param name="shapeRange"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CenterShapeOnShapes(Shape shapeMoved, ShapeRange shapeRange)
        {
            // The shape is centered on the overall bounds of the whole range, not on any single
            // member.
            RectangleF rect = 
                GeometryHelper.GetShapeRangeBounds(shapeRange, 1f, 1f);
            MoveShapeCenterTo(shapeMoved,
                new PointF(rect.Left + rect.Width / 2,
                    rect.Top + rect.Height / 2)
                    );
        }
        /// <summary>
        /// Center a shape on its slide, optionally shrinking it when it is wider than the slide.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="shrinkToFit"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FitShapeToSlide(Shape shape, bool shrinkToFit = false)
        {
            if (shape.Width < 0 || shape.Height < 0) return;

            try
            {
                // The slide size from GetSlideSize is the fallback. When the owning slide's parent
                // is a Presentation, that presentation's PageSetup size replaces it.
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                Slide slide = PowerPointHelpers.GetOwningSlide(shape);
                if (slide != null)
                {
                    Presentation presentation = slide.Parent as Presentation;
                    if (presentation != null)
                    {
                        slideSize.Width = presentation.PageSetup.SlideWidth;
                        slideSize.Height = presentation.PageSetup.SlideHeight;
                        // Shrinking happens only when requested and only when the shape is wider
                        // than the slide. A shape that is too tall but not too wide is not
                        // resized.
                        if (shrinkToFit && shape.Width > slideSize.Width)
                        {
                            // A text-only shape (a text frame with no visible fill or line) is
                            // narrowed to the slide width, and its font size is halved and
                            // truncated to an integer, so 25 becomes 12.
                            if (shape.HasTextFrame == MsoTriState.msoTrue &&
                                shape.Fill.Visible == MsoTriState.msoFalse &&
                                shape.Line.Visible == MsoTriState.msoFalse)
                            {
                                shape.Width = slideSize.Width;
                                shape.TextFrame2.TextRange.Font.Size = (int)(shape.TextFrame2.TextRange.Font.Size * 0.5f);
                            }
                            else
                            {
                                // Other shapes keep their width-to-height ratio, so 1200 by 600 on
                                // a 960-wide slide becomes 960 by 480. LockAspectRatio is turned
                                // off while resizing and then restored to its earlier value.
                                float ratio = shape.Width / shape.Height;
                                MsoTriState lockAspectRatio = shape.LockAspectRatio;
                                shape.LockAspectRatio = MsoTriState.msoFalse;
                                shape.Width = slideSize.Width;
                                shape.Height = shape.Width / ratio;
                                shape.LockAspectRatio = lockAspectRatio;
                            }
                        }
                    }
                }
                // Centering runs even when no owning slide or presentation was found, using the
                // fallback size.
                shape.Left = slideSize.Width / 2 - shape.Width / 2;
                shape.Top = slideSize.Height / 2 - shape.Height / 2;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Move shape so that its center lies on specificPnt.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="specificPnt"></param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MoveShapeCenterTo(Shape shape, PointF specificPnt)
        {
            try
            {
                // Exceptions are swallowed, which can leave the shape unmoved, or moved
                // horizontally only if setting Top fails.
                shape.Left = specificPnt.X - shape.Width / 2;
                shape.Top = specificPnt.Y - shape.Height / 2;
            }
            catch (System.SystemException)
            {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetZOrderLike(Shape shapeToAlign, Shape targetShape)
        {
            // The index FindShapeIndex returns for the target is passed to SetShapeZOrder for the
            // shape being aligned.
            int index = PowerPointHelpers.FindShapeIndex(targetShape);
            SetShapeZOrder(shapeToAlign, index);
        }
    }
}
