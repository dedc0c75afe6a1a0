/*
 * Declares, for COM interop, a set of 3-D effect settings. It holds rotations on three axes,
 * depth, extrusion and contour colors, perspective and projection flags, lighting and material
 * presets, top and bottom bevels, field of view and light angle. IncrementRotationX, Y and Z and
 * SetPresetCamera are void methods: a failure result from the host comes back as an exception
 * rather than a return value. With no using directives in this file, Core types are written fully
 * qualified, while ColorFormat is resolved within this namespace.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    
    
    /// <summary>
    /// The ThreeDFormat interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("91493483-5A91-11CF-8700-00AA0060263B")]
    public interface ThreeDFormat
    {
        
        /// <summary>
        /// IncrementRotationX(Single) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void IncrementRotationX([System.Runtime.InteropServices.InAttribute()] float Increment);
        
        /// <summary>
        /// IncrementRotationY(Single) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void IncrementRotationY([System.Runtime.InteropServices.InAttribute()] float Increment);

        /// <summary>
        /// Depth property.
        /// </summary>
        float Depth
        {
            // Depth is a plain float with a getter and a setter at DispId 100. A double from the
            // caller needs an explicit cast, and a value such as 0.1 is held only to single
            // precision.
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExtrusionColor property.
        /// </summary>
        ColorFormat ExtrusionColor
        {
            // ExtrusionColor has only a getter, so the color is changed, if at all, through
            // members of the returned ColorFormat and not by assigning a new object here.
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Perspective property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState Perspective
        {
            // Perspective, Visible and ProjectText are tri-state enums, not bool, so they are set
            // with the enum's members such as msoFalse.
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PresetLightingDirection property.
        /// </summary>
        Microsoft.Office.Core.MsoPresetLightingDirection PresetLightingDirection
        {
            // The lighting direction, lighting softness and material presets travel as the integer
            // behind their Core enums. A number cast outside the named values still reaches the
            // host, and any failure result it returns becomes an exception.
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PresetLightingSoftness property.
        /// </summary>
        Microsoft.Office.Core.MsoPresetLightingSoftness PresetLightingSoftness
        {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PresetMaterial property.
        /// </summary>
        Microsoft.Office.Core.MsoPresetMaterial PresetMaterial
        {
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RotationX property.
        /// </summary>
        float RotationX
        {
            // RotationX, RotationY and RotationZ are read/write floats. IncrementRotationX, Y and
            // Z are separate methods taking one float each, with DispIds of their own.
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RotationY property.
        /// </summary>
        float RotationY
        {
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Visible property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState Visible
        {
            // Visible follows the same tri-state pattern. Its getter and setter both use DispId
            // 111, so a late-bound read and write meet one host member.
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// SetPresetCamera(MsoPresetCamera) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SetPresetCamera([System.Runtime.InteropServices.InAttribute()] Microsoft.Office.Core.MsoPresetCamera PresetCamera);
        
        /// <summary>
        /// IncrementRotationZ(Single) method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void IncrementRotationZ([System.Runtime.InteropServices.InAttribute()] float Increment);
        
        /// <summary>
        /// PresetLighting property.
        /// </summary>
        Microsoft.Office.Core.MsoLightRigType PresetLighting
        {
            // PresetLighting uses MsoLightRigType, a different enum from the direction and
            // softness presets, so a value of one cannot be assigned to the other without a cast.
            // SetPresetCamera and IncrementRotationZ, declared just above with DispIds 15 and 16,
            // come after members in the 100s. This shows that declaration order, not id order,
            // fixes each vtable slot, so moving a member shifts every later slot.
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Z property.
        /// </summary>
        float Z
        {
            // Z is a read/write float at DispId 113; nothing in this interface links it to the
            // other members.
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelTopType property.
        /// </summary>
        Microsoft.Office.Core.MsoBevelType BevelTopType
        {
            // The top bevel is set through three members, type, inset and depth, at DispIds 114 to
            // 116; the bottom bevel repeats the pattern at 117 to 119.
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelTopInset property.
        /// </summary>
        float BevelTopInset
        {
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelTopDepth property.
        /// </summary>
        float BevelTopDepth
        {
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelBottomType property.
        /// </summary>
        Microsoft.Office.Core.MsoBevelType BevelBottomType
        {
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelBottomInset property.
        /// </summary>
        float BevelBottomInset
        {
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BevelBottomDepth property.
        /// </summary>
        float BevelBottomDepth
        {
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(119)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// RotationZ property.
        /// </summary>
        float RotationZ
        {
            // RotationZ sits at DispId 121 after the bevel members, away from RotationX and
            // RotationY at 109 and 110. Its place in the declaration, not its name, decides its
            // slot.
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ContourWidth property.
        /// </summary>
        float ContourWidth
        {
            // ContourWidth is a float read and written through DispId 122; the setter passes the
            // value in only.
            [System.Runtime.InteropServices.DispIdAttribute(122)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(122)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ContourColor property.
        /// </summary>
        ColorFormat ContourColor
        {
            // Like ExtrusionColor, ContourColor returns an interface pointer wrapped for .NET, and
            // reading it twice makes two calls to the host.
            [System.Runtime.InteropServices.DispIdAttribute(123)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// FieldOfView property.
        /// </summary>
        float FieldOfView
        {
            // FieldOfView is a float with matching getter and setter ids, so late-bound access
            // needs no special handling.
            [System.Runtime.InteropServices.DispIdAttribute(124)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(124)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ProjectText property.
        /// </summary>
        Microsoft.Office.Core.MsoTriState ProjectText
        {
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(125)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LightAngle property.
        /// </summary>
        float LightAngle
        {
            // LightAngle is the last member, at DispId 126. A member added later belongs after it,
            // so that every earlier slot keeps its position.
            [System.Runtime.InteropServices.DispIdAttribute(126)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(126)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore 1591
