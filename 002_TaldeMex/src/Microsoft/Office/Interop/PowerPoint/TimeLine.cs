/*
 * Gives read-only COM access to two host objects: MainSequence returns one Sequence and
 * InteractiveSequences returns a Sequences collection, each as an interface pointer the runtime
 * wraps for .NET. Neither has a setter, so changes go through the returned objects.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The TimeLine interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("914934DC-5A91-11CF-8700-00AA0060263B")]
    public interface TimeLine
    {        
        /// <summary>
        /// MainSequence property.
        /// </summary>
        Sequence MainSequence
        {
            // The result is marshaled as an interface, so each read of this property is a new call
            // to the host.
            [System.Runtime.InteropServices.DispIdAttribute(2003)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// InteractiveSequences property.
        /// </summary>
        Sequences InteractiveSequences
        {
            [System.Runtime.InteropServices.DispIdAttribute(2004)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}

#pragma warning restore 1591
