// Stand-in for PowerPoint itself (the host, which does not run here): the text of a shape, seen through its
// TextFrame and TextFrame2 and their ranges (characters, words, lines, paragraphs). Fonts and paragraph settings
// of a range keep what the add-in sets (see OfficeObject.cs); nothing is laid out.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    /// <summary>A shape's TextFrame or TextFrame2; both show the shape's one text.</summary>
    public class TextFrameModel : OfficeObject
    {
        readonly ShapeModel shape;

        public TextFrameModel(ShapeModel shape)
        {
            this.shape = shape;
        }

        public object Parent
        {
            get { return shape.Self; }
        }

        public MsoTriState HasText
        {
            get { return shape.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public object TextRange
        {
            get { return TextRangeModel.Of(shape, Interface == typeof(TextFrame) ? typeof(TextRange) : typeof(TextRange2), 0, -1); }
        }
    }

    /// <summary>A piece of a shape's text: from a 0-based start, a length (-1: to the end of the text).</summary>
    public class TextRangeModel : OfficeObject
    {
        readonly ShapeModel shape;
        readonly Type kind;
        readonly int start;
        int length;

        TextRangeModel(ShapeModel shape, Type kind, int start, int length)
        {
            this.shape = shape;
            this.kind = kind;
            this.start = start;
            this.length = length;
        }

        /// <summary>The range object for a piece of text: the same one each time, so that its fonts are kept.</summary>
        internal static object Of(ShapeModel shape, Type kind, int start, int length)
        {
            string key = kind.Name + "|" + start + "|" + length;
            TextRangeModel range;
            if (!shape.TextRanges.TryGetValue(key, out range))
            {
                range = new TextRangeModel(shape, kind, start, length);
                Create(kind, range);
                shape.TextRanges[key] = range;
            }
            return range.Self;
        }

        public object Parent
        {
            get { return kind == typeof(TextRange) ? shape.TextFrame : (object)shape.TextFrame2; }
        }

        public string Text
        {
            get { return shape.Text.Substring(Math.Min(start, shape.Text.Length), Length); }
            set
            {
                int from = Math.Min(start, shape.Text.Length);
                shape.Text = shape.Text.Substring(0, from) + value + shape.Text.Substring(from + Length);
                if (length >= 0)
                    length = value.Length;
            }
        }

        public int Start
        {
            get { return start + 1; }
        }

        public int Length
        {
            get
            {
                int from = Math.Min(start, shape.Text.Length);
                return length < 0 ? shape.Text.Length - from : Math.Min(length, shape.Text.Length - from);
            }
        }

        public int Count
        {
            get { return 1; }
        }

        // Start and Length count characters (or words, lines, paragraphs) from 1 within this range; both left
        // out give all of them, a Start alone gives one.
        public object Characters(int Start, int Length)
        {
            string text = Text;
            var pieces = Enumerable.Range(0, text.Length).Select(i => Tuple.Create(i, 1)).ToList();
            return Piece(pieces, Start, Length);
        }

        public object Words(int Start, int Length)
        {
            return Piece(Split(' ', '\r'), Start, Length);
        }

        public object Lines(int Start, int Length)
        {
            return Paragraphs(Start, Length);
        }

        public object Paragraphs(int Start, int Length)
        {
            return Piece(Split('\r'), Start, Length);
        }

        public object Runs(int Start, int Length)
        {
            return Piece(new List<Tuple<int, int>> { Tuple.Create(0, this.Length) }, Start, Length);
        }

        public object get_Characters(int Start, int Length)
        {
            return Characters(Start, Length);
        }

        public object get_Words(int Start, int Length)
        {
            return Words(Start, Length);
        }

        public object get_Lines(int Start, int Length)
        {
            return Lines(Start, Length);
        }

        public object get_Paragraphs(int Start, int Length)
        {
            return Paragraphs(Start, Length);
        }

        public object get_Runs(int Start, int Length)
        {
            return Runs(Start, Length);
        }

        public object TrimText()
        {
            return Of(shape, kind, start, Text.TrimEnd().Length);
        }

        public void Delete()
        {
            Text = "";
        }

        public void Select()
        {
            ((Shape)shape.Self).Select(MsoTriState.msoTrue);
        }

        public void Copy()
        {
            PowerPointApplication.Of(shape.Slide.Application).ClipText = Text;
        }

        public object Paste()
        {
            Text = PowerPointApplication.Of(shape.Slide.Application).ClipText;
            return Self;
        }

        /// <summary>The pieces of this range's text that end at a separator, which stays with the piece before it.</summary>
        List<Tuple<int, int>> Split(params char[] separators)
        {
            string text = Text;
            var pieces = new List<Tuple<int, int>>();
            int from = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (separators.Contains(text[i]))
                {
                    pieces.Add(Tuple.Create(from, i + 1 - from));
                    from = i + 1;
                }
            }
            if (from < text.Length || pieces.Count == 0)
                pieces.Add(Tuple.Create(from, text.Length - from));
            return pieces;
        }

        object Piece(List<Tuple<int, int>> pieces, int first, int count)
        {
            if (first < 1 && count < 0)
                return Of(shape, kind, start, length < 0 ? -1 : Length);
            first = Math.Max(first, 1);
            count = count < 0 ? 1 : count;
            if (pieces.Count == 0 || first > pieces.Count)
                return Of(shape, kind, start + Length, 0);
            int last = Math.Min(first + count - 1, pieces.Count);
            int from = pieces[first - 1].Item1;
            return Of(shape, kind, start + from, pieces[last - 1].Item1 + pieces[last - 1].Item2 - from);
        }
    }
}
