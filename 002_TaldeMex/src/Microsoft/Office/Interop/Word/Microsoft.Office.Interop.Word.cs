#pragma warning disable 1591

using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{


    // Summary:
    //     Represents an open document in Microsoft Word.
    [ComImport]
    [DefaultMember("Name")]
    [Guid("0002096B-0000-0000-C000-000000000046")]
    public interface _Document
    {
        //
        // Summary:
        //     Gets the name of the object.
        //
        // Returns:
        //     Returns the name of the object as a string. Read-only String.
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        //
        // Summary:
        //     Gets an Application object that represents the Microsoft Word application.
        //
        // Returns:
        //     The Microsoft Word application. Read-only.
        [DispId(1)]
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] get; }
        //
        // Summary:
        //     Gets a collection that represents every paragraph in the document.
        //
        // Returns:
        //     Returns a Paragraphs object that represents the paragraphs in the document.
        //     Use the Item argument of this object to return a single Paragraph object.
        //     Read-only.
        [DispId(16)]
        Paragraphs Paragraphs { [return: MarshalAs(UnmanagedType.Interface)] get; }

        //
        // Summary:
        //     Gets a collection that represents all the styles in the document.
        //
        // Returns:
        //     Returns a Styles object that represents the collection of styles in the document.
        //     Read-only.
        [DispId(22)]
        Styles Styles { [return: MarshalAs(UnmanagedType.Interface)] get; }
        //
        // Summary:
        //     Gets a string that represents the name of the document, together with the path
        //     to the document. To return only the document name, use the Name property.
        //
        // Returns:
        //     Returns the path and file name of the document as a string. Read-only.
        [DispId(29)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        //
        // Summary:
        //     Returns or sets a Boolean value that represents whether the document has been
        //     changed since it was last saved.
        //
        // Returns:
        //     Returns a Boolean value that indicates whether the document has been saved
        //     since it was last edited. Read/write.
        [DispId(40)]
        bool Saved { get; [param: In]set; }
        //
        // Summary:
        //     Gets a Window object that represents the active window for the document. If
        //     the document isn't open, an error occurs.
        //
        // Returns:
        //     Returns a Window object that represents the active document window. To return
        //     an inactive window, use the Item argument of the Windows object. Read-only
        [DispId(42)]
        Window ActiveWindow { [return: MarshalAs(UnmanagedType.Interface)] get; }
        //
        // Summary:
        //     Gets a Shapes collection that represents all the shapes in the document (including
        //     callouts, drawings, OLE objects, legacy form fields, ActiveX controls, pictures,
        //     and text boxes).
        //
        // Returns:
        //     Returns a Shapes object that represents the collection of shapes in the document,
        //     or is Nothing if there are no shapes. Read-only.
        [DispId(62)]
        Shapes Shapes { [return: MarshalAs(UnmanagedType.Interface)] get; }

        //
        // Summary:
        //     Closes the document.
        //
        // Parameters:
        //   SaveChanges:
        //     Specifies the save options. Can be one of the following WdSaveOptions constants:
        //     wdDoNotSaveChanges, wdPromptToSaveChanges, or wdSaveChanges. If you omit this
        //     argument, Word uses the wdPromptToSaveChanges constant.
        //
        //   OriginalFormat:
        //     Specifies the format in which to save the document. Can be one of the following
        //     WdOriginalFormat constants: wdOriginalDocumentFormat, wdPromptUser, or wdWordDocument.
        //
        //   RouteDocument:
        //     True to route the document to the next recipient. Ignored if the document doesn't
        //     have a routing slip attached.
        [DispId(1105)]
        void Close([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        //
        // Summary:
        //     Saves the document.
        [DispId(108)]
        void Save();
        //
        // Summary:
        //     Defines the document as a Range object.
        //
        // Parameters:
        //   Start:
        //     The beginning character position for the range in the document.
        //
        //   End:
        //     The ending character position for the range in the document.
        //
        // Returns:
        //     Returns a Range object that represents the part of the document contained in
        //     the specified character positions.
        [DispId(2000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Range Range([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Start, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object End);
        //
        // Summary:
        //     Saves any changes to the document with a new name.
        //
        // Parameters:
        //   FileName:
        //     The name of the document.
        //
        //   FileFormat:
        //     The file format to use when saving the document. Use WdSaveFormat constants.
        //
        //   LockComments:
        //     True to lock the saved document for comments. The default value is False. This
        //     option is ignored if the document isn't tracking changes.
        //
        //   Password:
        //     A password string (case-sensitive, up to 15 characters) to be stored with
        //     the document. If a document already has a password, the password string must
        //     be supplied or the document can't be saved. If this argument is omitted, the
        //     existing password is used.
        //
        //   AddToRecentFiles:
        //     True to add the document to the list of recently used files on the File menu.
        //     The default value is True.
        //
        //   WritePassword:
        //     A string that contains a password to permit modification of the document. If
        //     a document has a write password, the password string must be supplied, or the
        //     document can't be saved. If this argument is omitted, the existing write password
        //     is used.
        //
        //   ReadOnlyRecommended:
        //     True to display a message box recommending that future writers open this document
        //     as read-only.
        //
        //   EmbedTrueTypeFonts:
        //     True to save TrueType fonts with the document.
        //
        //   SaveNativePictureFormat:
        //     True to save only the Windows metafile (WMF) version for pictures imported from
        //     the Macintosh. Used only in Windows versions of Word.
        //
        //   SaveFormsData:
        //     True to save the data entered in a form as a data record. Doesn't include the
        //     text in the document, just the data entered by the user. Applies only to documents
        //     that contain forms.
        //
        //   SaveAsAOCELetter:
        //     True to save new messages as an Electronic letter for Microsoft Exchange Server.
        //
        //   Encoding:
        //     The code page or character set to be used if the document is saved in an encoded
        //     format.
        //
        //   InsertLineBreaks:
        //     True to insert line breaks at the end of each line of text when saving the file
        //     as text with line breaks.
        //
        //   AllowSubstitutions:
        //     True to allow bytes to be substituted in place of Unicode characters from a mail
        //     merge data file.
        //
        //   LineEnding:
        //     The end of line character to be used.
        //
        //   AddBiDiMarks:
        //     Determines whether right-to-left marks are added to the document.
        [DispId(376)]
        void SaveAs([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FileName, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FileFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object LockComments, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object WritePassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object EmbedTrueTypeFonts, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveNativePictureFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveFormsData, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveAsAOCELetter, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object InsertLineBreaks, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AllowSubstitutions, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object LineEnding, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AddBiDiMarks);

        //
        // Summary:
        //     Saves the document with a new name and file format.
        //
        // Parameters:
        //   FileName:
        //     The name of the document.
        //
        //   FileFormat:
        //     The file format to use when saving the document. Use WdSaveFormat constants.
        //
        //   LockComments:
        //     True to lock the saved document for comments. The default value is False. This
        //     option is ignored if the document isn't tracking changes.
        //
        //   Password:
        //     A password string (case-sensitive, up to 15 characters) to be stored with
        //     the document. If a document already has a password, the password string must
        //     be supplied or the document can't be saved. If this argument is omitted, the
        //     existing password is used.
        //
        //   AddToRecentFiles:
        //     True to add the document to the list of recently used files on the File menu.
        //     The default value is True.
        //
        //   WritePassword:
        //     A string that contains a password to permit modification of the document. If
        //     a document has a write password, the password string must be supplied, or the
        //     document can't be saved. If this argument is omitted, the existing write password
        //     is used.
        //
        //   ReadOnlyRecommended:
        //     True to display a message box recommending that future writers open this document
        //     as read-only.
        //
        //   EmbedTrueTypeFonts:
        //     True to save TrueType fonts with the document.
        //
        //   SaveNativePictureFormat:
        //     True to save only the Windows metafile (WMF) version for pictures imported from
        //     the Macintosh. Used only in Windows versions of Word.
        //
        //   SaveFormsData:
        //     True to save the data entered in a form as a data record. Doesn't include the
        //     text in the document, just the data entered by the user. Applies only to documents
        //     that contain forms.
        //
        //   SaveAsAOCELetter:
        //     True to save new messages as an Electronic letter for Microsoft Exchange Server.
        //
        //   Encoding:
        //     The code page or character set to be used if the document is saved in an encoded
        //     format.
        //
        //   InsertLineBreaks:
        //     True to insert line breaks at the end of each line of text when saving the file
        //     as text with line breaks.
        //
        //   AllowSubstitutions:
        //     True to allow bytes to be substituted in place of Unicode characters from a mail
        //     merge data file.
        //
        //   LineEnding:
        //     The end of line character to be used.
        //
        //   AddBiDiMarks:
        //     Determines whether right-to-left marks are added to the document.
        //
        //   CompatibilityMode:
        //     The compatibility mode to use when saving the file.
        [DispId(568)]
        void SaveAs2([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FileName, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FileFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object LockComments, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object WritePassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object EmbedTrueTypeFonts, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveNativePictureFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveFormsData, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SaveAsAOCELetter, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object InsertLineBreaks, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AllowSubstitutions, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object LineEnding, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AddBiDiMarks, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object CompatibilityMode);
    }
}

namespace Microsoft.Vbe.Interop
{


    //
    // Summary:
    //     Represents the Visual Basic for Applications editor.
    [ComImport]
    [Guid("0002E166-0000-0000-C000-000000000046")]
    public interface VBE : Application
    {
        //
        // Summary:
        //     Returns a VBProjects collection containing details of all VBProject objects
        //     in the application.
        [DispId(107)]
        VBProjects VBProjects { [return: MarshalAs(UnmanagedType.Interface)] get; }


    }
}

namespace Microsoft.Vbe.Interop
{
    //
    // Summary:
    //     Provides the different types of component that may be contained in the extensibility
    //     model.
    [Guid("BE39F3D5-1B13-11D0-887F-00A0C90F2744")]
    public enum vbext_ComponentType
    {
        //
        // Summary:
        //     The type of the component is a standard module (.Bas).
        vbext_ct_StdModule = 1,
        //
        // Summary:
        //     The type of the component is a class module (.Cls).
        vbext_ct_ClassModule = 2,
        //
        // Summary:
        //     The type of the component is a user form module (.Frm).
        vbext_ct_MSForm = 3,
        //
        // Summary:
        //     The type of the component is an ActiveX Designer.
        vbext_ct_ActiveXDesigner = 11,
        //
        // Summary:
        //     The type of the component is a Host Document module (such as Sheet1, ThisWorkbook,
        //     etc.).
        vbext_ct_Document = 100,
    }
}
namespace Playback
{
    /// <summary>
    /// Contract for one animation effect: a duration, a start, a move to a point, and finished and
    /// progress notifications. The duration can be reached both through the Duration property and
    /// through GetDuration/SetDuration, so an implementation needs all three to read and write the
    /// same stored value. Otherwise a caller that sets it one way and reads it the other gets a
    /// stale number. The duration is an int; its unit is not fixed here.
    /// </summary>
    internal interface EffectBase
    {
        // Properties
        int Duration { get; set; }

        // Methods
        int GetDuration();
        /// <summary>
        /// Same job as the Duration setter. Keep the two in step, as noted above.
        /// </summary>
        void SetDuration(int duration);
        /// <summary>
        /// Attach the finished and progress handlers before calling Start. This contract offers no
        /// way to learn of a notification raised before a handler was added.
        /// </summary>
        void Start();
        /// <summary>
        /// The coordinates are double while the duration is int, so fractional positions can be
        /// passed. Whether x and y are absolute or an offset is left to each implementation.
        /// </summary>
        void Move(double x, double y);
        /// <summary>
        /// Handlers are plain EventHandler delegates, so the EventArgs carry no data and the sender
        /// is the only context a handler gets.
        /// </summary>
        void AddFinishedHandler(EventHandler handler);
        /// <summary>
        /// Pass the same delegate instance that was added. A new lambda around the same code is a
        /// different delegate and does not match in ordinary -= removal.
        /// </summary>
        void RemoveFinishedHandler(EventHandler handler);
        /// <summary>
        /// Also a plain EventHandler, so a progress handler gets no fraction or time in its
        /// arguments and must query the sender for any state it needs.
        /// </summary>
        void AddProgressHandler(EventHandler handler);
        /// <summary>
        /// As with the finished handler, removal needs the same delegate instance that was added.
        /// </summary>
        void RemoveProgressHandler(EventHandler handler);
    }
}
