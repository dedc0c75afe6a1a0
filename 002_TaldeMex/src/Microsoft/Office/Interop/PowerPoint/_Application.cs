/*
 * Declares, for COM interop, the top-level application interface. It exposes open presentations
 * and document windows, the active window and presentation, command bars, add-ins, VBE, file
 * dialogs, SmartArt layouts and tri-state toggles for grid lines and guides. It also declares void
 * calls to Activate and StartNewUndoEntry, whose failure results come back as exceptions. File
 * dialogs are reached three ways: the indexer at DispId 2045, the FileDialog property typed
 * FileDialogProperty, and get_FileDialog. Every member calls into the host through the runtime
 * callable wrapper.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Microsoft.Vbe.Interop;
    
    
    /// <summary>
    /// The _Application interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    public interface _Application
    {
        /// <summary>
        /// Presentations property.
        /// </summary>
        Presentations Presentations
        {
            // Presentations, Windows, ActiveWindow and ActivePresentation have getters only. Each
            // read asks the host again, so an object kept from an earlier read may no longer be
            // the active one.
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Windows property.
        /// </summary>
        DocumentWindows Windows
        {
            // The property named Windows returns DocumentWindows; the System.Windows.Forms import
            // above plays no part in resolving it.
            [System.Runtime.InteropServices.DispIdAttribute(2002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ActiveWindow property.
        /// </summary>
        DocumentWindow ActiveWindow
        {
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ActivePresentation property.
        /// </summary>
        Presentation ActivePresentation
        {
            // If the host reports a failure for this read, the runtime throws instead of returning
            // a value, so code that may run with nothing open should expect an exception here.
            [System.Runtime.InteropServices.DispIdAttribute(2005)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// CommandBars property.
        /// </summary>
        Microsoft.Office.Core.CommandBars CommandBars
        {
            // CommandBars is written with its Core namespace, so it does not depend on the using
            // directives.
            [System.Runtime.InteropServices.DispIdAttribute(2007)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Path property.
        /// </summary>
        string Path
        {
            // Path, Build and Version are read-only strings that the host returns as BSTR; this
            // interface fixes no format for their contents.
            [System.Runtime.InteropServices.DispIdAttribute(2008)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Caption property.
        /// </summary>
        string Caption
        {
            [System.Runtime.InteropServices.DispIdAttribute(2009)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Caption is the only string here with a setter; the new text goes to the host as an
            // in-only BSTR under the getter's DispId 2009.
            [System.Runtime.InteropServices.DispIdAttribute(2009)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Build property.
        /// </summary>
        string Build
        {
            [System.Runtime.InteropServices.DispIdAttribute(2013)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Version property.
        /// </summary>
        string Version
        {
            [System.Runtime.InteropServices.DispIdAttribute(2014)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// AddIns property.
        /// </summary>
        AddIns AddIns
        {
            // The AddIns type name is unqualified, so it is looked up in this namespace before the
            // using directives are searched.
            [System.Runtime.InteropServices.DispIdAttribute(2018)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// VBE property.
        /// </summary>
        Microsoft.Vbe.Interop.VBE VBE
        {
            // VBE is fully qualified to Microsoft.Vbe.Interop, so the matching import above is not
            // what resolves it.
            [System.Runtime.InteropServices.DispIdAttribute(2019)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// HWND property.
        /// </summary>
        int HWND
        {
            // HWND comes back as a 32-bit int with no marshaling attribute and has no setter.
            [System.Runtime.InteropServices.DispIdAttribute(2031)]
            get;
        }
        
        /// <summary>
        /// Activate() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2033)]
        void Activate();
        
        /// <summary>
        /// COMAddIns property.
        /// </summary>
        Microsoft.Office.Core.COMAddIns COMAddIns
        {
            // COMAddIns is the Core collection, a separate type and DispId from the AddIns
            // property above.
            [System.Runtime.InteropServices.DispIdAttribute(2035)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FileDialog(MsoFileDialogType) property.
        /// </summary>
        Microsoft.Office.Core.FileDialog this[[System.Runtime.InteropServices.InAttribute()] Microsoft.Office.Core.MsoFileDialogType Type]
        {
            // In C# this indexer is read as app[type]; app.FileDialog[type] and
            // app.get_FileDialog(type) are the two members below.
            [System.Runtime.InteropServices.DispIdAttribute(2045)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// FileDialog property, read as app.FileDialog[type].
        /// </summary>
        FileDialogProperty FileDialog
        {
            // The real FileDialog is a property with a parameter; a source interface offers the
            // app.FileDialog[type] form only through a value indexed by the dialog type.
            get;
        }

        /// <summary>
        /// get_FileDialog(MsoFileDialogType) method, the accessor form of the FileDialog property.
        /// </summary>
        Microsoft.Office.Core.FileDialog get_FileDialog([System.Runtime.InteropServices.InAttribute()] Microsoft.Office.Core.MsoFileDialogType Type);

        /// <summary>
        /// DisplayGridLines property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState DisplayGridLines
        {
            // DisplayGridLines is tri-state with getter and setter on DispId 2046, so it is read
            // back as the enum, not as bool.
            [System.Runtime.InteropServices.DispIdAttribute(2046)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2046)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SmartArtLayouts property.
        /// </summary>
        Microsoft.Office.Core.SmartArtLayouts SmartArtLayouts
        {
            // SmartArtLayouts has only a getter and returns the Core collection as an interface
            // wrapped for .NET.
            [System.Runtime.InteropServices.DispIdAttribute(2060)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// StartNewUndoEntry() method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2067)]
        void StartNewUndoEntry();
        
        /// <summary>
        /// DisplayGuides property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState DisplayGuides
        {
            // DisplayGuides repeats the DisplayGridLines pattern: a tri-state toggle whose getter
            // and setter share one id.
            [System.Runtime.InteropServices.DispIdAttribute(2071)]
            get;
            // The new value is passed into the host only, so read the property back to see what
            // the host holds.
            [System.Runtime.InteropServices.DispIdAttribute(2071)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore 1591
