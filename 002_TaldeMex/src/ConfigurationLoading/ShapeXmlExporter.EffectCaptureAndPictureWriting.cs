/*
 * Copies a PowerPoint shape's visual effects into in-memory records and writes colors, crops,
 * picture adjustments and fills as XML elements. The two capture methods read shadow, soft edge,
 * reflection, glow and 3-D properties from interop objects and store them through ref parameters,
 * raising a Has or Is flag after each read that succeeds. The Write methods create an element in
 * the parent's owner document, set attributes whose names come from Resources3.StringTable by
 * number, and append it to the parent. WriteFill and WritePictureFormat call WriteColor and
 * WriteCrop to nest child elements. Most interop reads sit in their own empty catch, so a property
 * that cannot be read is left out and the export continues.
 */
using System;
using System.Drawing;
using Layout;
using Office.ShapeXml.Base;
using OfficeFeatures;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml;
namespace ConfigurationLoading {
    internal partial class ShapeXmlExporter : AnimationStoreBase {
        /// <summary>
        /// Fills effects from shape in four independent groups, each entered only when that effect
        /// is present: shadow when Shadow.Visible is msoTrue, soft edge and reflection when their
        /// Type is neither None nor Mixed, and glow when Radius is not about zero. Every property
        /// read is wrapped on its own, so a throwing getter drops only that value and later groups
        /// still run. A flag becomes true on the first successful assignment that sets it; if every
        /// such read throws, the flag keeps whatever value the caller's variable already held.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyShapeEffects(Microsoft.Office.Interop.PowerPoint.Shape shape, ref EffectFormat effects) {
            // Only msoTrue enters the block; msoFalse and the mixed tri-state both skip the shadow
            // entirely and leave the caller's shadow fields untouched.
            if (shape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                // The flag is assigned after the copy, so it is raised only if the interop getter
                // returned without throwing.
                try {
                    effects.Shadow.Blur = shape.Shadow.Blur;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.OffsetX = shape.Shadow.OffsetX;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.OffsetY = shape.Shadow.OffsetY;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.Size = shape.Shadow.Transparency;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.Transparency = shape.Shadow.Size;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.IsVisible = shape.Shadow.Obscured;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.IsObscured = shape.Shadow.RotateWithShape;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.ShadowStyle = shape.Shadow.Style;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.ShadowType = shape.Shadow.Type;
                    effects.HasShadow = true;
                }
                catch {
                }
                try {
                    effects.Shadow.RotateWithShape = shape.Shadow.Visible;
                    effects.HasShadow = true;
                }
                catch {
                }
                // The shadow color is captured after the scalar fields and outside any local try,
                // so an exception from CaptureColor would leave this method and skip the soft
                // edge, reflection and glow groups; its return value is not used here.
                CaptureColor(shape.Shadow.ForeColor, ref effects.Shadow.Color);
            }
            // A concrete soft-edge type is required; both None and Mixed skip the block, so Radius
            // is read only when the shape reports a single soft-edge setting.
            if (shape.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone && shape.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeMixed) {
                try {
                    effects.SoftEdge.Radius = shape.SoftEdge.Radius;
                    effects.HasReflection = true;
                }
                catch {
                }
                try {
                    effects.SoftEdge.SoftEdgeType = shape.SoftEdge.Type;
                    effects.HasReflection = true;
                }
                catch {
                }
            }
            // Same gate as the soft edge: reflection values are read only when the shape reports
            // one concrete reflection type, not None or Mixed.
            if (shape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone && shape.Reflection.Type != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeMixed) {
                try {
                    effects.Reflection.BlurRadius = shape.Reflection.Blur;
                    effects.HasSoftEdge = true;
                }
                catch {
                }
                try {
                    effects.Reflection.Distance = shape.Reflection.Offset;
                    effects.HasSoftEdge = true;
                }
                catch {
                }
                try {
                    effects.Reflection.Size = shape.Reflection.Size;
                    effects.HasSoftEdge = true;
                }
                catch {
                }
                try {
                    effects.Reflection.Transparency = shape.Reflection.Transparency;
                    effects.HasSoftEdge = true;
                }
                catch {
                }
                try {
                    effects.Reflection.ReflectionType = shape.Reflection.Type;
                    effects.HasSoftEdge = true;
                }
                catch {
                }
            }
            // The glow block is skipped when Radius is within 0.00001 of 0f, compared through
            // GeometryHelper rather than with ==.
            if (!GeometryHelper.FloatApproxEqual(shape.Glow.Radius, 0f, 0.00001f)) {
                // With the 0.00001 tolerance, a radius of 0.000005 counts as zero and skips the
                // glow, while a radius of 0.5 is captured along with its transparency and color.
                try {
                    effects.Glow.Transparency = shape.Glow.Transparency;
                    effects.HasGlow = true;
                }
                catch {
                }
                try {
                    effects.Glow.Radius = shape.Glow.Radius;
                    effects.HasGlow = true;
                }
                catch {
                }
                // Like the shadow color, the glow color is captured without a local try, through
                // CaptureCoreColor rather than CaptureColor.
                CaptureCoreColor(shape.Glow.Color, ref effects.Glow.Color);
            }
        }

        /// <summary>
        /// Copies 3-D format values into settings only when format.Visible is msoTrue; otherwise
        /// settings is left as the caller passed it. Two flags track progress: IsVisible for the
        /// reads of bevel, contour, depth, lighting and field of view plus the two colors, and
        /// IsPerspective for the projection, perspective, rotation and Z reads at the end. Each
        /// read is guarded on its own, so a getter that throws skips only that value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CaptureThreeDFormat(Microsoft.Office.Interop.PowerPoint.ThreeDFormat format, ref FillFormat2 settings) {
            if (format.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                try {
                    settings.Depth = format.BevelBottomDepth;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.Height = format.BevelBottomInset;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.BevelTop = format.BevelBottomType;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.BevelTopWidth = format.BevelTopDepth;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.BevelTopHeight = format.BevelTopInset;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.BevelBottom = format.BevelTopType;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.ContourWidth = format.ContourWidth;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.ContourColorDepth = format.Depth;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.RotationY = format.LightAngle;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.RotationX = format.FieldOfView;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.IsEdgeSmooth = format.Visible;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.LightRig = format.PresetLighting;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.LightingDirection = format.PresetLightingDirection;
                    settings.IsVisible = true;
                }
                catch {
                }
                try {
                    settings.LightingSoftness = format.PresetLightingSoftness;
                    settings.IsVisible = true;
                }
                catch {
                }
                // Material is copied without raising IsVisible, so a shape whose only readable
                // value is its material leaves IsVisible unchanged.
                try {
                    settings.Material = format.PresetMaterial;
                }
                catch {
                }
                // CaptureColor returns a flag that is ORed in: IsVisible stays true once any
                // earlier read set it, becomes true if a color was captured, and a false result
                // never clears it.
                settings.IsVisible |= CaptureColor(format.ContourColor, ref settings.ExtrusionColor);
                settings.IsVisible |= CaptureColor(format.ExtrusionColor, ref settings.ContourColor);
                // From here each successful read raises IsPerspective instead of IsVisible, so
                // IsPerspective records separately whether any of the remaining six reads
                // succeeded.
                try {
                    settings.IsUniformRotation = format.ProjectText;
                    settings.IsPerspective = true;
                }
                catch {
                }
                try {
                    settings.IsRotated = format.Perspective;
                    settings.IsPerspective = true;
                }
                catch {
                }
                try {
                    settings.Distortion = format.RotationX;
                    settings.IsPerspective = true;
                }
                catch {
                }
                try {
                    settings.Elevation = format.RotationY;
                    settings.IsPerspective = true;
                }
                catch {
                }
                try {
                    settings.Shift = format.Z;
                    settings.IsPerspective = true;
                }
                catch {
                }
                try {
                    settings.FieldOfView = format.RotationZ;
                    settings.IsPerspective = true;
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Writes a PowerPoint interop ColorFormat as a child of parent and returns the element
        /// whether or not it was attached. The type attribute is set first. Brightness is added
        /// only when FeatureGate reports Office2010 available, then RGB for RGB colors or
        /// ObjectThemeColor for scheme colors. The element is appended only with two or more
        /// attributes, that is, at least one value beyond the type. Example: a scheme color without
        /// the feature has type and theme color, which makes two attributes, so it is appended. A
        /// color of any other type without the feature keeps only its type and stays detached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlElement WriteInteropColor(XmlElement parent, Microsoft.Office.Interop.PowerPoint.ColorFormat color) {
            XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(74240));
            element.SetAttribute(Resources3.StringTable.GetString2(79042), color.Type.ToString());
            // A throw from any getter here jumps past the append, so the returned element carries
            // the attributes set before the failure but is not in the tree.
            try {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010)) {
                    element.SetAttribute(Resources3.StringTable.GetString2(83948), color.Brightness.ToString());
                }
                if (color.Type == MsoColorType.msoColorTypeRGB) {
                    element.SetAttribute(Resources3.StringTable.GetString2(83972), color.RGB.ToString());
                }
                else if (color.Type == MsoColorType.msoColorTypeScheme) {
                    element.SetAttribute(Resources3.StringTable.GetString2(91304), color.ObjectThemeColor.ToString());
                }
                if (element.Attributes.Count >= 2) {
                    parent.AppendChild(element);
                }
            }
            catch {
            }
            return element;
        }

        /// <summary>
        /// Same steps as WriteInteropColor for the Office core ColorFormat, used by WriteFill for
        /// solid, gradient stop and pattern colors. A caller may add attributes to the returned
        /// element, but if the two-attribute check failed, that element and its additions stay out
        /// of the document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlElement WriteColor(XmlElement parent, Microsoft.Office.Core.ColorFormat color) {
            XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(74240));
            element.SetAttribute(Resources3.StringTable.GetString2(79042), color.Type.ToString());
            try {
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Office2010)) {
                    element.SetAttribute(Resources3.StringTable.GetString2(83948), color.Brightness.ToString());
                }
                if (color.Type == MsoColorType.msoColorTypeRGB) {
                    element.SetAttribute(Resources3.StringTable.GetString2(83972), color.RGB.ToString());
                }
                else if (color.Type == MsoColorType.msoColorTypeScheme) {
                    element.SetAttribute(Resources3.StringTable.GetString2(91304), color.ObjectThemeColor.ToString());
                }
                if (element.Attributes.Count >= 2) {
                    parent.AppendChild(element);
                }
            }
            catch {
            }
            return element;
        }

        /// <summary>
        /// Writes the picture offsets and sizes and the shape position and size of crop as eight
        /// attributes on one element, then appends it to parent. All reads share one try, so if any
        /// getter throws, the element is returned detached and holds only the attributes set before
        /// the failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlElement WriteCrop(XmlElement parent, Microsoft.Office.Core.Crop crop) {
            XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(92082));
            try {
                element.SetAttribute(Resources3.StringTable.GetString2(92094), crop.PictureOffsetX.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92126), crop.PictureOffsetY.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92158), crop.PictureHeight.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92188), crop.PictureWidth.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92216), crop.ShapeLeft.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92238), crop.ShapeTop.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92258), crop.ShapeWidth.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(92282), crop.ShapeHeight.ToString());
                parent.AppendChild(element);
            }
            catch {
            }
            return element;
        }

        /// <summary>
        /// Writes the picture adjustments and crop values of shape only when options.IsExpanded is
        /// true; otherwise it returns an empty element that is never attached. A throw from any
        /// PictureFormat getter skips the append to parent. A crop failure does not, because
        /// WriteCrop catches its own errors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlElement WritePictureFormat(XmlElement parent, Microsoft.Office.Interop.PowerPoint.Shape shape) {
            XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(81102));
            if (options.IsExpanded) {
                try {
                    Microsoft.Office.Interop.PowerPoint.PictureFormat picture = shape.PictureFormat;
                    element.SetAttribute(Resources3.StringTable.GetString2(83948), picture.Brightness.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92308), picture.Contrast.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92328), picture.ColorType.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92370), picture.TransparentBackground.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92416), picture.TransparencyColor.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92454), picture.CropLeft.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92474), picture.CropRight.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92496), picture.CropTop.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92514), picture.CropBottom.ToString());
                    // WriteCrop attaches its element to this one before this one is attached to
                    // parent, so the crop ends up nested once the next line runs.
                    WriteCrop(element, picture.Crop);
                    parent.AppendChild(element);
                }
                catch {
                }
            }
            return element;
        }

        /// <summary>
        /// Creates an empty element, attaches it to parent and returns it, so the caller can add
        /// children to an element that is already in the tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlElement WritePictureEffects(XmlElement parent, Microsoft.Office.Core.PictureEffects effects) {
            XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(92538));
            try {
                parent.AppendChild(element);
            }
            catch {
            }
            return element;
        }

        /// <summary>
        /// Writes one fill as an element carrying its visibility, type and the caller's index,
        /// followed by a child element for the fill kind. Unlike the other writers it has no try,
        /// so an exception from an interop getter leaves the method before parent.AppendChild and
        /// nothing is attached. Mixed, background and picture fills get only the three header
        /// attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteFill(XmlElement parent, Microsoft.Office.Core.FillFormat fill, int index) {
            XmlElement fillElement = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89282));
            fillElement.SetAttribute(Resources3.StringTable.GetString2(90228), fill.Visible.ToString());
            fillElement.SetAttribute(Resources3.StringTable.GetString2(79042), fill.Type.ToString());
            fillElement.SetAttribute(Resources3.StringTable.GetString2(89272), index.ToString());
            // A mixed fill describes several fills at once, so no per-kind property is read and
            // the element keeps only its header attributes.
            if (fill.Type != MsoFillType.msoFillMixed) {
                if (fill.Type == MsoFillType.msoFillSolid) {
                    XmlElement solid = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90246));
                    solid.SetAttribute(Resources3.StringTable.GetString2(90260), fill.Transparency.ToString());
                    WriteColor(solid, fill.ForeColor);
                    fillElement.AppendChild(solid);
                }
                else if (fill.Type == MsoFillType.msoFillGradient) {
                    XmlElement gradient = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90288));
                    gradient.SetAttribute(Resources3.StringTable.GetString2(90344), fill.GradientColorType.ToString());
                    // GradientDegree is written only for one-color gradients, the kind where the
                    // degree sets how light or dark the gradient is.
                    if (fill.GradientColorType == MsoGradientColorType.msoGradientOneColor) {
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90470), fill.GradientDegree.ToString());
                    }
                    gradient.SetAttribute(Resources3.StringTable.GetString2(90382), fill.PresetGradientType.ToString());
                    gradient.SetAttribute(Resources3.StringTable.GetString2(90410), fill.GradientStyle.ToString());
                    gradient.SetAttribute(Resources3.StringTable.GetString2(90440), fill.GradientAngle.ToString());
                    gradient.SetAttribute(Resources3.StringTable.GetString2(90502), fill.GradientVariant.ToString());
                    XmlElement stops = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90536));
                    // Each gradient stop becomes its own element with position, transparency and a
                    // nested color, kept in collection order under the stops element.
                    foreach (Microsoft.Office.Core.GradientStop stop in fill.GradientStops) {
                        XmlElement stopElement = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(92568));
                        stopElement.SetAttribute(Resources3.StringTable.GetString2(90566), stop.Position.ToString());
                        stopElement.SetAttribute(Resources3.StringTable.GetString2(90260), stop.Transparency.ToString());
                        WriteColor(stopElement, stop.Color);
                        stops.AppendChild(stopElement);
                    }
                    gradient.AppendChild(stops);
                    fillElement.AppendChild(gradient);
                }
                else if (fill.Type == MsoFillType.msoFillPatterned) {
                    XmlElement pattern = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90586));
                    pattern.SetAttribute(Resources3.StringTable.GetString2(90608), fill.Pattern.ToString());
                    // Back and fore colors share one element name, and the attribute set on each
                    // returned element marks which role it plays. If WriteColor did not attach an
                    // element, its role attribute is set on an element that is not in the
                    // document.
                    XmlElement backColor = WriteColor(pattern, fill.BackColor);
                    backColor.SetAttribute(Resources3.StringTable.GetString2(90640), Resources3.StringTable.GetString2(90662));
                    XmlElement foreColor = WriteColor(pattern, fill.ForeColor);
                    foreColor.SetAttribute(Resources3.StringTable.GetString2(90640), Resources3.StringTable.GetString2(90674));
                    fillElement.AppendChild(pattern);
                }
                else if (fill.Type != MsoFillType.msoFillBackground && fill.Type != MsoFillType.msoFillPicture) {
                    XmlElement texture = fillElement.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90686));
                    texture.SetAttribute(Resources3.StringTable.GetString2(90704), fill.TextureType.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90736), fill.TextureAlignment.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90772), fill.PresetTexture.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90802), fill.TextureName.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90828), fill.TextureHorizontalScale.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90876), fill.TextureVerticalScale.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(92596), fill.TextureTile.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90920), fill.TextureOffsetX.ToString());
                    texture.SetAttribute(Resources3.StringTable.GetString2(90952), fill.TextureOffsetY.ToString());
                    fillElement.AppendChild(texture);
                }

                // RotateWithObject is written only for gradient and textured fills, and it goes on
                // the fill element itself rather than on the kind-specific child.
                if (fill.Type == MsoFillType.msoFillGradient || fill.Type == MsoFillType.msoFillTextured) {
                    fillElement.SetAttribute(Resources3.StringTable.GetString2(90308), fill.RotateWithObject.ToString());
                }
            }
            // Reached for every fill type, mixed included, as long as no getter above threw.
            parent.AppendChild(fillElement);
        }
    }
}
