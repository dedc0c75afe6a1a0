/*
 * Declares, inside ShapeXmlExporter, a set of nested classes that only hold values. They use
 * public fields with initializers and no methods, and they describe a shape's fill, line, crop,
 * effects, 3D, picture, text frame and font settings with Microsoft Office Core enums.
 * EntryDetails sits at the top and owns one instance of most of the others, and those in turn own
 * ColorFormat2 and similar objects, so a single new EntryDetails builds the whole tree at once.
 * Every reference-typed field is created by its initializer, so a fresh object has no null members
 * until code assigns one. Many enum fields start at the Office Mixed member instead of a concrete
 * value.
 */
using System;
using System.Collections.Generic;

namespace ConfigurationLoading
{
    internal partial class ShapeXmlExporter : Office.ShapeXml.Base.AnimationStoreBase
    {
        #region  Nested type: EffectOptions

        /// <summary>
        /// A flat set of boolean flags with no nested objects. Five of them (IsVisible, IsLocked,
        /// IsEnabled, IsAnchored, IsActive) start true and the rest take the bool default of false,
        /// so a fresh instance does not have every flag off.
        /// </summary>
        public class EffectOptions
        {
            public bool IsVisible = true;

            public bool IsLocked = true;

            public bool IsEnabled = true;

            public bool HasHover;

            public bool IsSelected;

            public bool IsFocused;

            public bool IsDragging;

            public bool IsResizable;

            public bool IsRotatable;

            public bool IsMovable;

            public bool IsGrouped;

            public bool IsAnchored = true;

            public bool IsActive = true;

            public bool IsFlipped;

            public bool IsSnapped;

            public bool IsLinked;

            public bool IsHorizontal;

            public bool IsVertical;

            public bool IsTransparent;

            public bool IsEditable;

            public bool IsMirrored;

            public bool IsLocalized;

            public bool IsHighlighted;

            public bool IsPressed;

            public bool IsCollapsed;

            public bool IsExpanded;

            public bool IsDirty;
        }

        #endregion

        #region  Nested type: ColorFormat2

        /// <summary>
        /// Describes one color, and every owner creates its own instance, so changing a fill's back
        /// color does not touch a pattern's, a shadow's or a font's color. A fresh instance holds
        /// ColorType Mixed, Rgb 0, TintAndShade 0 and ThemeColor Dark1.
        /// </summary>
        public class ColorFormat2
        {
            public Microsoft.Office.Core.MsoColorType ColorType = Microsoft.Office.Core.MsoColorType.msoColorTypeMixed;

            public int Rgb;

            public float TintAndShade;

            /// <summary>
            /// Starts at Dark1 rather than at the enum's zero value, so a theme color is already
            /// set even while ColorType stays Mixed.
            /// </summary>
            public Microsoft.Office.Core.MsoThemeColorIndex ThemeColor = Microsoft.Office.Core.MsoThemeColorIndex.msoThemeColorDark1;
        }

        #endregion

        #region  Nested type: FillFormat3

        /// <summary>
        /// One fill that holds its own gradient, pattern, texture and back color objects, all
        /// created up front. A fill can therefore carry data for every fill kind at once, and
        /// nothing in this class ties those objects to FillType.
        /// </summary>
        public class FillFormat3
        {
            /// <summary>
            /// Stays -1 until assigned, which keeps it apart from any index of zero or more that
            /// code stores.
            /// </summary>
            public int Index = -1;

            /// <summary>
            /// Starts as msoTrue, unlike most tri-state fields in these classes, which start at
            /// Mixed or at the zero value msoFalse.
            /// </summary>
            public Microsoft.Office.Core.MsoTriState IsVisible = Microsoft.Office.Core.MsoTriState.msoTrue;

            public Microsoft.Office.Core.MsoFillType FillType = Microsoft.Office.Core.MsoFillType.msoFillMixed;

            public float Transparency;

            /// <summary>
            /// Gradient, Pattern and Texture exist even when FillType names another kind of fill.
            /// </summary>
            public GradientFormat Gradient = new GradientFormat();

            public PatternFormat2 Pattern = new PatternFormat2();

            public TextureFormat Texture = new TextureFormat();

            public ColorFormat2 BackColor = new ColorFormat2();
        }

        #endregion

        #region  Nested type: GradientFormat

        /// <summary>
        /// Stops starts as an empty list rather than null, so code can add to it or loop over it
        /// without a null check, and a gradient with no stops is the default state. StartAngle,
        /// EndAngle and Variant start at zero.
        /// </summary>
        public class GradientFormat
        {
            public List<GradientStop2> Stops = new List<GradientStop2>();

            public Microsoft.Office.Core.MsoGradientColorType ColorType = Microsoft.Office.Core.MsoGradientColorType.msoGradientColorMixed;

            public Microsoft.Office.Core.MsoGradientStyle Style = Microsoft.Office.Core.MsoGradientStyle.msoGradientMixed;

            public Microsoft.Office.Core.MsoPresetGradientType PresetType = Microsoft.Office.Core.MsoPresetGradientType.msoPresetGradientMixed;

            public Microsoft.Office.Core.MsoTriState Rotated = Microsoft.Office.Core.MsoTriState.msoTriStateMixed;

            public float StartAngle;

            public float EndAngle;

            public int Variant;
        }

        #endregion

        #region  Nested type: GradientStop2

        /// <summary>
        /// One entry in GradientFormat.Stops, and each stop owns a separate ColorFormat2, so two
        /// stops share a color object only if code assigns the same one to both.
        /// </summary>
        public class GradientStop2
        {
            public float Position;

            public float Transparency;

            public ColorFormat2 Color = new ColorFormat2();
        }

        #endregion

        #region  Nested type: TextureFormat

        /// <summary>
        /// TextureName starts as an empty string rather than null, and ScaleX and ScaleY start at
        /// 100 while both offsets start at 0.
        /// </summary>
        public class TextureFormat
        {
            public Microsoft.Office.Core.MsoTextureType TextureType = Microsoft.Office.Core.MsoTextureType.msoTextureTypeMixed;

            public Microsoft.Office.Core.MsoTextureAlignment Alignment = Microsoft.Office.Core.MsoTextureAlignment.msoTextureAlignmentMixed;

            public Microsoft.Office.Core.MsoPresetTexture PresetTexture = Microsoft.Office.Core.MsoPresetTexture.msoPresetTextureMixed;

            public string TextureName = "";

            public float ScaleX = 100;

            public float ScaleY = 100;

            public float OffsetX;

            public float OffsetY;

            public Microsoft.Office.Core.MsoTriState RotateWithShape = Microsoft.Office.Core.MsoTriState.msoTriStateMixed;

            public Microsoft.Office.Core.MsoTriState Tile = Microsoft.Office.Core.MsoTriState.msoTriStateMixed;
        }

        #endregion

        #region  Nested type: PatternFormat2

        /// <summary>
        /// Has its own ForeColor and BackColor, separate from the FillFormat3.BackColor that holds
        /// it, so one fill can carry two different back color objects.
        /// </summary>
        public class PatternFormat2
        {
            public Microsoft.Office.Core.MsoPatternType PatternType = Microsoft.Office.Core.MsoPatternType.msoPatternMixed;

            public ColorFormat2 ForeColor = new ColorFormat2();

            public ColorFormat2 BackColor = new ColorFormat2();
        }

        #endregion

        #region  Nested type: LineFormat2

        /// <summary>
        /// IsVisible starts at msoTrue and Weight at 1. IsConnector has no initializer, so it holds
        /// 0, which is msoFalse in MsoTriState, and every style, dash, arrowhead and pattern field
        /// starts at its Mixed member.
        /// </summary>
        public class LineFormat2
        {
            public Microsoft.Office.Core.MsoTriState IsVisible = Microsoft.Office.Core.MsoTriState.msoTrue;

            public float Weight = 1;

            public Microsoft.Office.Core.MsoTriState IsConnector;

            public float Transparency;

            public Microsoft.Office.Core.MsoLineStyle Style = Microsoft.Office.Core.MsoLineStyle.msoLineStyleMixed;

            public Microsoft.Office.Core.MsoLineDashStyle DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDashStyleMixed;

            public Microsoft.Office.Core.MsoArrowheadLength BeginArrowLength = Microsoft.Office.Core.MsoArrowheadLength.msoArrowheadLengthMixed;

            public Microsoft.Office.Core.MsoArrowheadStyle BeginArrowStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadStyleMixed;

            public Microsoft.Office.Core.MsoArrowheadWidth BeginArrowWidth = Microsoft.Office.Core.MsoArrowheadWidth.msoArrowheadWidthMixed;

            public Microsoft.Office.Core.MsoArrowheadLength EndArrowLength = Microsoft.Office.Core.MsoArrowheadLength.msoArrowheadLengthMixed;

            public Microsoft.Office.Core.MsoArrowheadStyle EndArrowStyle = Microsoft.Office.Core.MsoArrowheadStyle.msoArrowheadStyleMixed;

            public Microsoft.Office.Core.MsoArrowheadWidth EndArrowWidth = Microsoft.Office.Core.MsoArrowheadWidth.msoArrowheadWidthMixed;

            public Microsoft.Office.Core.MsoPatternType PatternType = Microsoft.Office.Core.MsoPatternType.msoPatternMixed;

            public ColorFormat2 ForeColor = new ColorFormat2();
        }

        #endregion

        #region  Nested type: CropValues

        /// <summary>
        /// The four crop edges start at different values: CropLeft and CropTop at -1, and CropRight
        /// and CropBottom at a much larger negative number.
        /// </summary>
        public class CropValues
        {
            public bool IsCropped;

            public bool IsRelative;

            public float CropLeft = -1;

            public float CropTop = -1;

            /// <summary>
            /// 10000000000 does not fit in int, so the literal is a long. The product -1 *
            /// 10000000000 is the long -10000000000, which is converted implicitly to float on
            /// assignment and is stored exactly.
            /// </summary>
            public float CropRight = -1 * 10000000000;

            public float CropBottom = -1 * 10000000000;

            public float ScaledWidth;

            /// <summary>
            /// None of the three tri-state fields has an initializer, so each starts at msoFalse.
            /// </summary>
            public Microsoft.Office.Core.MsoTriState IsScaled;

            public Microsoft.Office.Core.MsoTriState LockAspect;

            public Microsoft.Office.Core.MsoTriState IsScaledRelative;
        }

        #endregion

        #region  Nested type: ShadowFormat2

        /// <summary>
        /// IsVisible, IsObscured and RotateWithShape start at msoFalse, while ShadowStyle and
        /// ShadowType start at Mixed. All the numeric fields start at 0.
        /// </summary>
        public class ShadowFormat2
        {
            public float Blur;

            public ColorFormat2 Color = new ColorFormat2();

            public Microsoft.Office.Core.MsoTriState IsVisible;

            public float OffsetX;

            public float OffsetY;

            public Microsoft.Office.Core.MsoTriState IsObscured;

            public float Transparency;

            public Microsoft.Office.Core.MsoShadowStyle ShadowStyle = Microsoft.Office.Core.MsoShadowStyle.msoShadowStyleMixed;

            public float Size;

            public Microsoft.Office.Core.MsoShadowType ShadowType = Microsoft.Office.Core.MsoShadowType.msoShadowMixed;

            public Microsoft.Office.Core.MsoTriState RotateWithShape;
        }

        #endregion

        #region  Nested type: SoftEdgeFormat2

        /// <summary>
        /// Radius starts at 0, and SoftEdgeType has no initializer, so it holds the enum's zero
        /// value.
        /// </summary>
        public class SoftEdgeFormat2
        {
            public float Radius;

            public Microsoft.Office.Core.MsoSoftEdgeType SoftEdgeType;
        }

        #endregion

        #region  Nested type: GlowFormat2

        /// <summary>
        /// A glow with its own color object, with Radius and Transparency starting at 0.
        /// </summary>
        public class GlowFormat2
        {
            public ColorFormat2 Color = new ColorFormat2();

            public float Radius;

            public float Transparency;
        }

        #endregion

        #region  Nested type: ReflectionFormat2

        /// <summary>
        /// Every field starts at zero, including ReflectionType, which has no initializer and so
        /// holds the enum's zero value.
        /// </summary>
        public class ReflectionFormat2
        {
            public float BlurRadius;

            public float Distance;

            public float Size;

            public float Transparency;

            public Microsoft.Office.Core.MsoReflectionType ReflectionType;
        }

        #endregion

        #region  Nested type: EffectFormat

        /// <summary>
        /// The Has flags sit beside the effect objects rather than replacing them. Shadow,
        /// SoftEdge, Glow and Reflection all exist on a fresh instance while every Has flag is
        /// false, so a null test cannot tell whether an effect is present, and only the flag can.
        /// </summary>
        public class EffectFormat
        {
            public bool HasShadow;

            public bool HasSoftEdge;

            public bool HasGlow;

            public bool HasReflection;

            public ShadowFormat2 Shadow = new ShadowFormat2();

            public SoftEdgeFormat2 SoftEdge = new SoftEdgeFormat2();

            public GlowFormat2 Glow = new GlowFormat2();

            public ReflectionFormat2 Reflection = new ReflectionFormat2();
        }

        #endregion

        #region  Nested type: FillFormat2

        /// <summary>
        /// Holds 3D values: bevels, extrusion and contour colors, rotation, lighting and material.
        /// BevelTop and BevelBottom start at msoBevelNone, LightingDirection at msoLightingNone and
        /// IsEdgeSmooth at msoTrue, while most of the other enums start at Mixed.
        /// </summary>
        public class FillFormat2
        {
            public bool IsVisible;

            public bool IsPerspective;

            public float Depth;

            public float Height;

            public Microsoft.Office.Core.MsoBevelType BevelTop = Microsoft.Office.Core.MsoBevelType.msoBevelNone;

            public float BevelTopWidth;

            public float BevelTopHeight;

            public Microsoft.Office.Core.MsoBevelType BevelBottom = Microsoft.Office.Core.MsoBevelType.msoBevelNone;

            public ColorFormat2 ExtrusionColor = new ColorFormat2();

            public float ContourWidth;

            public float ContourColorDepth;

            public ColorFormat2 ContourColor = new ColorFormat2();

            public Microsoft.Office.Core.MsoExtrusionColorType ExtrusionColorKind = Microsoft.Office.Core.MsoExtrusionColorType.msoExtrusionColorTypeMixed;

            public float RotationX;

            public float RotationY;

            public Microsoft.Office.Core.MsoTriState IsRotated;

            public Microsoft.Office.Core.MsoLightRigType LightRig = Microsoft.Office.Core.MsoLightRigType.msoLightRigMixed;

            public Microsoft.Office.Core.MsoPresetLightingDirection LightingDirection = Microsoft.Office.Core.MsoPresetLightingDirection.msoLightingNone;

            public Microsoft.Office.Core.MsoPresetLightingSoftness LightingSoftness = Microsoft.Office.Core.MsoPresetLightingSoftness.msoPresetLightingSoftnessMixed;

            public Microsoft.Office.Core.MsoPresetMaterial Material = Microsoft.Office.Core.MsoPresetMaterial.msoPresetMaterialMixed;

            public Microsoft.Office.Core.MsoTriState IsUniformRotation;

            public float Distortion;

            public float Elevation;

            public float Shift;

            public Microsoft.Office.Core.MsoTriState IsEdgeSmooth = Microsoft.Office.Core.MsoTriState.msoTrue;

            public float FieldOfView;
        }

        #endregion

        #region  Nested type: PictureFormat2

        /// <summary>
        /// Picture adjustments. Crop here is a PictureOffsets, a different type from
        /// EntryDetails.Crop, which is a CropValues.
        /// </summary>
        public class PictureFormat2
        {
            public float Brightness;

            public Microsoft.Office.Core.MsoPictureColorType ColorType = Microsoft.Office.Core.MsoPictureColorType.msoPictureMixed;

            public float Contrast;

            public PictureOffsets Crop = new PictureOffsets();

            public float Sharpness;

            public float Saturation;

            public float Gamma;

            public float Tint;

            public int TransparentColorIndex;

            /// <summary>
            /// The only enum besides ColorType with an initializer here, and it starts at Mixed
            /// rather than msoFalse.
            /// </summary>
            public Microsoft.Office.Core.MsoTriState IsTransparentBackground = Microsoft.Office.Core.MsoTriState.msoTriStateMixed;
        }

        #endregion

        #region  Nested type: PictureOffsets

        /// <summary>
        /// Four crop amounts and four offsets, all floats starting at 0, without the negative
        /// starting values used in CropValues.
        /// </summary>
        public class PictureOffsets
        {
            public float CropTop;

            public float CropBottom;

            public float CropLeft;

            public float CropRight;

            public float OffsetTop;

            public float OffsetLeft;

            public float OffsetBottom;

            public float OffsetRight;
        }

        #endregion

        #region  Nested type: TextFrame3

        /// <summary>
        /// Holds word wrap twice, as the bool HasWordWrap and the tri-state WordWrap, and nothing
        /// here keeps the two in step. HorizontalAnchor starts at msoAnchorNone and VerticalAnchor
        /// at Mixed.
        /// </summary>
        public class TextFrame3
        {
            public bool HasWordWrap;

            public bool IsRightToLeft;

            public float MarginLeft;

            public float MarginTop;

            public float MarginRight;

            public float MarginBottom;

            public Microsoft.Office.Core.MsoAutoSize AutoSize;

            public Microsoft.Office.Core.MsoTextOrientation Orientation = Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationMixed;

            public Microsoft.Office.Core.MsoTriState WordWrap;

            public Microsoft.Office.Core.MsoHorizontalAnchor HorizontalAnchor = Microsoft.Office.Core.MsoHorizontalAnchor.msoAnchorNone;

            public Microsoft.Office.Core.MsoVerticalAnchor VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoVerticalAnchorMixed;

            public Microsoft.Office.Core.MsoPathFormat PathFormat;

            public Microsoft.Office.Core.MsoWarpFormat WarpFormat;
        }

        #endregion

        #region  Nested type: ParagraphSettings

        /// <summary>
        /// Used by EntryDetails as TextMargins. It has left, top and right margins but no bottom
        /// one, whereas TextFrame3 has all four.
        /// </summary>
        public class ParagraphSettings
        {
            public Microsoft.Office.Core.MsoTriState IsAutoSize;

            public Microsoft.Office.Core.MsoTriState IsCentered;

            public Microsoft.Office.Core.MsoTriState IsRotated;

            public float MarginLeft;

            public float MarginTop;

            public float MarginRight;
        }

        #endregion

        #region  Nested type: FontSettings

        /// <summary>
        /// Name starts as an empty string rather than null. Size, Spacing and Kerning start at 0,
        /// and each tri-state style flag starts at msoFalse.
        /// </summary>
        public class FontSettings
        {
            public float Size;

            public Microsoft.Office.Core.MsoTriState IsBold;

            public Microsoft.Office.Core.MsoTriState IsItalic;

            public Microsoft.Office.Core.MsoTriState IsStrikethrough;

            public Microsoft.Office.Core.MsoTriState IsShadow;

            public Microsoft.Office.Core.MsoTextCaps Caps;

            public string Name = "";

            public float Spacing;

            public Microsoft.Office.Core.MsoTriState IsKerned;

            public float Kerning;

            public Microsoft.Office.Core.MsoTriState IsEmboss;

            public Microsoft.Office.Core.MsoTriState IsOutline;

            public Microsoft.Office.Core.MsoTriState IsSmallCaps;

            /// <summary>
            /// The font color is its own ColorFormat2, separate from any fill or line color.
            /// </summary>
            public ColorFormat2 Color = new ColorFormat2();

            public Microsoft.Office.Core.MsoTextUnderlineType Underline;
        }

        #endregion

        #region  Nested type: EntryDetails

        /// <summary>
        /// The root record. One new EntryDetails allocates its whole tree, including three
        /// ColorFormat2 objects inside each FillFormat3 (its back color plus the pattern's two
        /// colors) and more in the line, effects, 3D and font parts, so creating many entries
        /// creates many small objects.
        /// </summary>
        public class EntryDetails
        {
            public bool IsVisible;

            public bool IsLocked;

            /// <summary>
            /// Stays -1 until assigned, just like FillFormat3.Index.
            /// </summary>
            public int Index = -1;

            public bool IsConnector;

            public bool IsGroup;

            public bool IsPlaceholder;

            public bool IsLinked;

            public bool IsAnchorLocked;

            /// <summary>
            /// Fill is a single fill object apart from the Fills list below, so adding to Fills
            /// does not change Fill.
            /// </summary>
            public FillFormat3 Fill = new FillFormat3();

            public LineFormat2 Line = new LineFormat2();

            public CropValues Crop = new CropValues();

            public EffectFormat Effects = new EffectFormat();

            //  三维效果
            public FillFormat2 ThreeD = new FillFormat2();

            public bool IsDecorative;

            public bool IsRotated;

            public bool IsMirrored;

            public bool IsHighlighted;

            public bool IsSelected;

            public bool IsFlipped;

            public bool IsFocused;

            /// <summary>
            /// Starts as an empty list, not null.
            /// </summary>
            public List<FillFormat3> Fills = new List<FillFormat3>();

            /// <summary>
            /// BorderLine is a second, independent LineFormat2 that starts with the same defaults
            /// as Line, so changing one leaves the other untouched.
            /// </summary>
            public LineFormat2 BorderLine = new LineFormat2();

            /// <summary>
            /// DefaultEffects is independent of Effects, and both start with every Has flag false.
            /// </summary>
            public EffectFormat DefaultEffects = new EffectFormat();

            /// <summary>
            /// ThreeDDefaults is a separate FillFormat2 from ThreeD, so writing to one does not
            /// change the other.
            /// </summary>
            public FillFormat2 ThreeDDefaults = new FillFormat2();

            /// <summary>
            /// The text frame, font and margin settings each get their own object, so text settings
            /// exist on every entry even when no code fills them in.
            /// </summary>
            public TextFrame3 Text = new TextFrame3();

            public FontSettings Font = new FontSettings();

            public ParagraphSettings TextMargins = new ParagraphSettings();
        }

        #endregion
    }
}
