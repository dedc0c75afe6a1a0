/*
 * Declares, for COM interop, a view interface with one member, Slide: a read/write value carried
 * as IDispatch and typed dynamic, so its members are bound at run time.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    
    
    /// <summary>
    /// The View interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("91493458-5A91-11CF-8700-00AA0060263B")]
    public interface View
    {
        
        /// <summary>
        /// Slide property.
        /// </summary>
        dynamic Slide
        {
            // Because Slide is dynamic, a misspelled member on the result fails only when that
            // line runs, not at build time.
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The setter sends the assigned value to the host as an in-only IDispatch pointer
            // under the same DispId as the getter.
            [System.Runtime.InteropServices.DispIdAttribute(2006)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    }
}

#pragma warning restore 1591
