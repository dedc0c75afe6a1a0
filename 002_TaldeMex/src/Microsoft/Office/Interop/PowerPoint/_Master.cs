/*
 * Declares, for COM interop, a master interface with read-only access to its shapes, background
 * shape range, timeline, custom layouts and Core theme. Every member is a getter that returns an
 * interface the runtime wraps for .NET, so changes go through the returned objects and nothing
 * here can be assigned.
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
    /// The _Master interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("9149346C-5A91-11CF-8700-00AA0060263B")]
    public interface _Master
    {
        /// <summary>
        /// Shapes property.
        /// </summary>
        Shapes Shapes
        {
            // Shapes returns a Shapes collection, while Background below returns a ShapeRange;
            // these are distinct types in this interface.
            [System.Runtime.InteropServices.DispIdAttribute(2003)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Background property.
        /// </summary>
        ShapeRange Background
        {
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// TimeLine property.
        /// </summary>
        TimeLine TimeLine
        {
            // The property and its type are both named TimeLine. C# reads the name as the type in
            // the declaration and as the property in member access.
            [System.Runtime.InteropServices.DispIdAttribute(2015)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// CustomLayouts property.
        /// </summary>
        CustomLayouts CustomLayouts
        {
            // CustomLayouts returns its collection as an interface pointer, so each read is a
            // separate host call.
            [System.Runtime.InteropServices.DispIdAttribute(2017)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Theme property.
        /// </summary>
        Microsoft.Office.Core.OfficeTheme Theme
        {
            // Theme is fully qualified to Microsoft.Office.Core, so it does not depend on the
            // using directives above.
            [System.Runtime.InteropServices.DispIdAttribute(2018)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}

#pragma warning restore 1591
