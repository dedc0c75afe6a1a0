/*
 * Declares, for COM interop, a range of text. It exposes its position and length, a bounding box,
 * the text itself, font and paragraph format, and sub-ranges by paragraph, word, character, line
 * or run, plus select, copy, delete and replace. Paragraphs, Words, Characters, Lines and Runs
 * each take Start and Length defaulting to -1, so a call that omits them still sends -1 for each.
 * Each of these returns another TextRange, which lets calls chain, as in Paragraphs(2).Words(1,
 * 3). Replace sends After 0 and msoFalse for MatchCase and WholeWords when those are omitted.
 * DefaultMember names Text, matching its DispId 0.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The TextRange interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("9149348F-5A91-11CF-8700-00AA0060263B")]
    [System.Reflection.DefaultMemberAttribute("Text")]
    public interface TextRange : Collection, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count property.
        /// </summary>
        int Count
        {
            // Count is read-only and carries DispId 11, unlike the 2000-range ids of the other
            // members here; the host matches on that number, so it has to stay as declared.
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// Parent property.
        /// </summary>
        object Parent
        {
            // Parent arrives through IDispatch typed as object, so callers cast it or use dynamic;
            // this interface does not state its host type.
            [System.Runtime.InteropServices.DispIdAttribute(2002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Start property.
        /// </summary>
        int Start
        {
            // Start and Length have only getters; to work with a different stretch of text, ask
            // for a new range through one of the sub-range methods rather than assigning these.
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            get;
        }
        
        /// <summary>
        /// Length property.
        /// </summary>
        int Length
        {
            [System.Runtime.InteropServices.DispIdAttribute(2005)]
            get;
        }
        
        /// <summary>
        /// BoundLeft property.
        /// </summary>
        float BoundLeft
        {
            // The four bound values are read through four separate getters, so building one box
            // from them takes four calls to the host.
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            get;
        }

        /// <summary>
        /// BoundTop property.
        /// </summary>
        float BoundTop
        {
            [System.Runtime.InteropServices.DispIdAttribute(2007)]
            get;
        }
        
        /// <summary>
        /// BoundWidth property.
        /// </summary>
        float BoundWidth
        {
            [System.Runtime.InteropServices.DispIdAttribute(2008)]
            get;
        }
        
        /// <summary>
        /// BoundHeight property.
        /// </summary>
        float BoundHeight
        {
            [System.Runtime.InteropServices.DispIdAttribute(2009)]
            get;
        }
        
        /// <summary>
        /// Paragraphs(Int32,Int32) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2010)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Paragraphs([System.Runtime.InteropServices.InAttribute()] int Start = -1, [System.Runtime.InteropServices.InAttribute()] int Length = -1);
        
        /// <summary>
        /// Words(Int32,Int32) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2012)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Words([System.Runtime.InteropServices.InAttribute()] int Start = -1, [System.Runtime.InteropServices.InAttribute()] int Length = -1);

        /// <summary>
        /// Characters(Int32,Int32) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2013)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Characters([System.Runtime.InteropServices.InAttribute()] int Start = -1, [System.Runtime.InteropServices.InAttribute()] int Length = -1);
        
        /// <summary>
        /// Lines(Int32,Int32) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2014)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Lines([System.Runtime.InteropServices.InAttribute()] int Start = -1, [System.Runtime.InteropServices.InAttribute()] int Length = -1);
        
        /// <summary>
        /// Runs(Int32,Int32) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2015)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Runs([System.Runtime.InteropServices.InAttribute()] int Start = -1, [System.Runtime.InteropServices.InAttribute()] int Length = -1);
        
        /// <summary>
        /// TrimText() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2016)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange TrimText();

        /// <summary>
        /// Text property.
        /// </summary>
        string Text
        {
            // Text at DispId 0 is the member that DefaultMember above points to; the getter turns
            // the host's BSTR into a .NET string.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the new string as an in-only BSTR under the same id 0 as the
            // getter, so late-bound reads and writes of the default value meet one member.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Font property.
        /// </summary>
        Font Font
        {
            // The Font type name is looked up in this namespace before the using directives are
            // searched, which matters here because System.Drawing, imported above, also has a
            // Font.
            [System.Runtime.InteropServices.DispIdAttribute(2022)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ParagraphFormat property.
        /// </summary>
        ParagraphFormat ParagraphFormat
        {
            // ParagraphFormat has no setter, so paragraph settings change, if at all, through
            // members of the object it returns.
            [System.Runtime.InteropServices.DispIdAttribute(2023)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Select() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2025)]
        void Select();
        
        /// <summary>
        /// Copy() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2027)]
        void Copy();
        
        /// <summary>
        /// Delete() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2028)]
        void Delete();
        
        /// <summary>
        /// Replace(String,String,Int32,MsoTriState,MsoTriState) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2034)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TextRange Replace([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FindWhat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ReplaceWhat, [System.Runtime.InteropServices.InAttribute()] int After = 0, [System.Runtime.InteropServices.InAttribute()] Microsoft.Office.Core.MsoTriState MatchCase = Microsoft.Office.Core.MsoTriState.msoFalse, [System.Runtime.InteropServices.InAttribute()] Microsoft.Office.Core.MsoTriState WholeWords = Microsoft.Office.Core.MsoTriState.msoFalse);
        
        /// <summary>
        /// LanguageID property.
        /// </summary>
        Microsoft.Office.Core.MsoLanguageID LanguageID
        {
            // LanguageID travels as the integer behind the Core enum, with both accessors on
            // DispId 2036.
            [System.Runtime.InteropServices.DispIdAttribute(2036)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2036)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore 1591
