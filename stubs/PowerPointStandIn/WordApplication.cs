// Stand-in for Microsoft Word, one of the hosts that load the add-in, which does not run here: a plain in-memory
// model of documents as text (paragraphs end with "\r", as in Word), ranges of it, find and replace, behind the
// interop interfaces of stubs/Office/Word. It lays out, renders and converts nothing.
// See OfficeObject.cs for how members the classes here do not declare behave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace PowerPointStandIn
{
    public class WordApplication : OfficeObject
    {
        internal readonly List<WordDocument> Open = new List<WordDocument>();
        internal WordDocument Active;

        public static Word.Application Start()
        {
            var app = new WordApplication();
            Create<Word.Application>(app);
            app.Documents = Create<Word.Documents>(new WordDocumentList(app));
            app.Selection = Create<Word.Selection>(new WordSelection(app));
            return (Word.Application)app.Self;
        }

        /// <summary>A new document holding a text, as the user would have typed it.</summary>
        public static Word.Document AddDocument(Word.Application application, string name, string text)
        {
            Word.Document document = ModelOf<WordDocumentList>(application.Documents).Open(name);
            ModelOf<WordDocument>(document).Text = text.EndsWith("\r") ? text : text + "\r";
            return document;
        }

        public Word.Documents Documents { get; private set; }

        public Word.Selection Selection { get; private set; }

        public Word.Document ActiveDocument
        {
            get { return Active == null ? null : (Word.Document)Active.Self; }
        }

        public string Version
        {
            get { return "16.0"; }
        }
    }

    public class WordDocumentList : OfficeObject
    {
        readonly WordApplication app;

        public WordDocumentList(WordApplication app)
        {
            this.app = app;
        }

        public Word.Document Add()
        {
            return Open("Document" + (app.Open.Count + 1));
        }

        public Word.Document Open(object FileName)
        {
            var document = new WordDocument(app, Convert.ToString(FileName));
            Create<Word.Document>(document);
            app.Open.Add(document);
            app.Active = document;
            return (Word.Document)document.Self;
        }
    }

    public class WordDocument : OfficeObject
    {
        readonly WordApplication app;
        string fullName;
        internal string Text = "\r";

        public WordDocument(WordApplication app, string fullName)
        {
            this.app = app;
            this.fullName = fullName;
        }

        public Word.Application Application
        {
            get { return (Word.Application)app.Self; }
        }

        public string FullName
        {
            get { return fullName; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(fullName.Replace('\\', '/')); }
        }

        /// <summary>Start and end of each paragraph, its mark included.</summary>
        internal List<Tuple<int, int>> ParagraphBounds
        {
            get
            {
                var bounds = new List<Tuple<int, int>>();
                for (int start = 0, i = 0; i < Text.Length; i++)
                {
                    if (Text[i] == '\r')
                    {
                        bounds.Add(Tuple.Create(start, i + 1));
                        start = i + 1;
                    }
                }
                return bounds;
            }
        }

        public Word.Paragraphs Paragraphs
        {
            get { return Create<Word.Paragraphs>(new WordParagraphList(this)); }
        }

        // Start and End count characters from 0; left out, the range reaches the document's start or end.
        public Word.Range Range(object Start, object End)
        {
            int start = Start == null || Start is System.Reflection.Missing ? 0 : Convert.ToInt32(Start);
            int end = End == null || End is System.Reflection.Missing ? Text.Length : Convert.ToInt32(End);
            return WordRange.Of(this, start, end);
        }

        public void Save()
        {
            Set("Saved", true);
        }

        public void SaveAs(object FileName)
        {
            fullName = Convert.ToString(FileName);
            Save();
        }

        public void SaveAs2(object FileName)
        {
            SaveAs(FileName);
        }

        public void Close()
        {
            app.Open.Remove(this);
            if (app.Active == this)
                app.Active = app.Open.LastOrDefault();
        }
    }

    public class WordParagraphList : OfficeObject
    {
        readonly WordDocument document;

        public WordParagraphList(WordDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.ParagraphBounds.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(0, Count).Select(i => Create<Word.Paragraph>(new WordParagraph(document, i))).ToList().GetEnumerator();
        }
    }

    /// <summary>A paragraph, by its place in the document: its range follows the text as it changes.</summary>
    public class WordParagraph : OfficeObject
    {
        readonly WordDocument document;
        readonly int index;

        public WordParagraph(WordDocument document, int index)
        {
            this.document = document;
            this.index = index;
        }

        public Word.Range Range
        {
            get
            {
                Tuple<int, int> bounds = document.ParagraphBounds[index];
                return WordRange.Of(document, bounds.Item1, bounds.Item2);
            }
        }
    }

    public class WordRange : OfficeObject
    {
        internal readonly WordDocument Document;
        internal int From, To;

        WordRange(WordDocument document, int start, int end)
        {
            Document = document;
            From = Math.Max(0, Math.Min(start, document.Text.Length));
            To = Math.Max(From, Math.Min(end, document.Text.Length));
        }

        internal static Word.Range Of(WordDocument document, int start, int end)
        {
            var range = new WordRange(document, start, end);
            Create<Word.Range>(range);
            range.Find = Create<Word.Find>(new WordFind(range));
            return (Word.Range)range.Self;
        }

        public string Text
        {
            get { return Document.Text.Substring(From, To - From); }
        }

        public int Start
        {
            get { return From; }
        }

        public Word.Find Find { get; private set; }
    }

    public class WordFind : OfficeObject
    {
        readonly WordRange range;

        public WordFind(WordRange range)
        {
            this.range = range;
            Set("Text", "");
            Replacement = Create<Word.Replacement>(new OfficeObject());
            Replacement.Text = "";
        }

        public Word.Replacement Replacement { get; private set; }

        public void ClearFormatting()
        {
        }

        // Finds the text in the range (matching case); wdReplaceOne or wdReplaceAll replace what is found.
        public bool Execute(object FindText, object MatchCase, object MatchWholeWord, object MatchWildcards, object MatchSoundsLike,
            object MatchAllWordForms, object Forward, object Wrap, object Format, object ReplaceWith, object Replace)
        {
            string find = Given(FindText) ? Convert.ToString(FindText) : ((Word.Find)Self).Text;
            string with = Given(ReplaceWith) ? Convert.ToString(ReplaceWith) : Replacement.Text;
            int replace = Given(Replace) ? Convert.ToInt32(Replace) : (int)Word.WdReplace.wdReplaceNone;
            if (find.Length == 0)
                return false;
            bool found = false;
            for (int at = range.Document.Text.IndexOf(find, range.From, range.To - range.From, StringComparison.Ordinal);
                at >= 0 && at + find.Length <= range.To;
                at = range.Document.Text.IndexOf(find, at + with.Length, Math.Max(0, range.To - at - with.Length), StringComparison.Ordinal))
            {
                found = true;
                if (replace == (int)Word.WdReplace.wdReplaceNone)
                    break;
                range.Document.Text = range.Document.Text.Substring(0, at) + with + range.Document.Text.Substring(at + find.Length);
                range.To += with.Length - find.Length;
                if (replace == (int)Word.WdReplace.wdReplaceOne)
                    break;
            }
            return found;
        }

        static bool Given(object value)
        {
            return value != null && !(value is System.Reflection.Missing);
        }
    }

    public class WordSelection : OfficeObject
    {
        readonly WordApplication app;

        public WordSelection(WordApplication app)
        {
            this.app = app;
        }

        // The caret at the start of the active document, until something is selected.
        public Word.Range Range
        {
            get
            {
                object start, end;
                return app.Active == null ? null : WordRange.Of(app.Active, TryGet("Start", out start) ? (int)start : 0, TryGet("End", out end) ? (int)end : 0);
            }
        }

        /// <summary>Selects a range of the active document, as the user does.</summary>
        public static void Select(Word.Range range)
        {
            WordRange model = ModelOf<WordRange>(range);
            WordSelection selection = ModelOf<WordSelection>(model.Document.Application.Selection);
            selection.Set("Start", model.From);
            selection.Set("End", model.To);
        }

        // The number of the section (parts between section breaks, "\f") that the selection ends in.
        public object get_Information(Word.WdInformation Type)
        {
            if (Type != Word.WdInformation.wdActiveEndSectionNumber || app.Active == null)
                return null;
            Word.Range range = Range;
            return 1 + app.Active.Text.Substring(0, ModelOf<WordRange>(range).To).Count(c => c == '\f');
        }
    }
}
