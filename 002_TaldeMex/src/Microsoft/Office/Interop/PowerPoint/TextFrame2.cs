#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The TextFrame2 interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("914934F9-5A91-11CF-8700-00AA0060263B")]
    public interface TextFrame2
    {
        /// <summary>
        /// Parent property.
        /// </summary>
        System.Object Parent
        {
            // Parent comes back through IDispatch and is typed object, so callers must cast it or
            // use dynamic to reach its members; nothing here says which host type it is.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// MarginBottom property.
        /// </summary>
        float MarginBottom
        {
            // MarginBottom through MarginTop use DispIds 100 to 103. Each getter and setter pair
            // shares one id so that a late-bound read and a late-bound write reach the same host
            // member; changing only one of the pair would split the property.
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
            // InAttribute marks the value as passed into the host only; nothing is copied back, so
            // reading the margin after setting it is how to see the value the host now holds.
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MarginLeft property.
        /// </summary>
        float MarginLeft
        {
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MarginRight property.
        /// </summary>
        float MarginRight
        {
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MarginTop property.
        /// </summary>
        float MarginTop
        {
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Orientation property.
        /// </summary>
        Microsoft.Office.Core.MsoTextOrientation Orientation
        {
            // Orientation, the two anchors, PathFormat, WarpFormat and AutoSize travel as the
            // integer behind their enum. A number cast outside the named values still reaches the
            // host, and a failure result from the host surfaces as an exception.
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// HorizontalAnchor property.
        /// </summary>
        Microsoft.Office.Core.MsoHorizontalAnchor HorizontalAnchor
        {
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VerticalAnchor property.
        /// </summary>
        Microsoft.Office.Core.MsoVerticalAnchor VerticalAnchor
        {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PathFormat property.
        /// </summary>
        Microsoft.Office.Core.MsoPathFormat PathFormat
        {
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// WarpFormat property.
        /// </summary>
        Microsoft.Office.Core.MsoWarpFormat WarpFormat
        {
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// WordWrap property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState WordWrap
        {
            // WordWrap is an MsoTriState rather than a bool, so it is read and written with the
            // enum's members such as msoFalse, not with true or false.
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// AutoSize property.
        /// </summary>
        Microsoft.Office.Core.MsoAutoSize AutoSize
        {
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ThreeD property.
        /// </summary>
        ThreeDFormat ThreeD
        {
            // ThreeD has no setter; the 3-D settings are changed, if at all, through members of
            // the returned ThreeDFormat.
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// HasText property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState HasText
        {
            // HasText is read-only and also tri-state, so compare it with the enum's members
            // rather than converting it to bool.
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            get;
        }
        
        /// <summary>
        /// TextRange property.
        /// </summary>
        Microsoft.Office.Core.TextRange2 TextRange
        {
            // This returns Microsoft.Office.Core.TextRange2, not the TextRange interface of this
            // namespace; the two types are not interchangeable.
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}

#pragma warning restore 1591
