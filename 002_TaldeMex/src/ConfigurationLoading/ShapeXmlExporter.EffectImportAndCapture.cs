/*
 * Reads shape-effect and 3-D settings from XML attributes into value structs, and copies a live
 * PowerPoint shape's fill, line, effect and 3-D state into an EntryDetails struct. On the import
 * side, each attribute that is present is parsed with Convert.ToSingle or Enum.Parse inside its
 * own try/catch, so a bad value leaves only that field unchanged and the other attributes are
 * still read. Each successful parse also raises a presence flag on the target struct. On the
 * capture side, CaptureShapeState calls CaptureFill, CaptureLine, CopyShapeEffects and
 * CaptureThreeDFormat in a fixed order, and the fill and line readers pass their colours to
 * CaptureColor. All targets are passed by ref, so values the XML or shape does not supply keep
 * whatever the caller already stored.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Microsoft.Office.Core;
using Office.ShapeXml.Base;
using Resources3;
using ShapeArrangement;
using ColorFormat = Microsoft.Office.Interop.PowerPoint.ColorFormat;
using FillFormat = Microsoft.Office.Interop.PowerPoint.FillFormat;
using LineFormat = Microsoft.Office.Interop.PowerPoint.LineFormat;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace ConfigurationLoading
{
    internal partial class ShapeXmlExporter : AnimationStoreBase
    {
        /// <summary>
        /// Fills an EffectFormat from the child elements of the given element, choosing by element
        /// name among four kinds: shadow, soft edge, reflection and glow. A child with an unknown
        /// name is skipped. If two children share a name, the later one overwrites any attribute it
        /// repeats, and fields it omits keep the earlier value. Flags are only ever set to true
        /// here, never cleared, so the caller must start from a struct whose flags already mean
        /// "absent".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadEffectAttributes(XmlElement element, ref EffectFormat effect)
        {
            // These locals are declared once, outside the loop, and reused by every reflection
            // child. Each is assigned right before it is read, so no value carries over from one
            // child to the next.
            float distance;
            float size;
            foreach (XmlElement childNode in element.ChildNodes)
            {
                // Shadow child: each of the ten optional attributes is read on its own, so a
                // shadow element that carries only a blur still yields a shadow with HasShadow
                // set.
                if (childNode.Name == StringTable.GetString2(91320))
                {
                    if (childNode.HasAttribute(StringTable.GetString2(81180)))
                    {
                        try
                        {
                            // Convert.ToSingle(string) parses using the current thread culture, so
                            // the decimal separator in the XML must match that culture. An empty
                            // or non-numeric value throws, and the catch leaves Blur and HasShadow
                            // as they were.
                            effect.Shadow.Blur = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(81180)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91336)))
                    {
                        try
                        {
                            effect.Shadow.OffsetX = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(91336)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91354)))
                    {
                        try
                        {
                            effect.Shadow.OffsetY = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(91354)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(90260)))
                    {
                        try
                        {
                            effect.Shadow.Size = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(90260)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(83916)))
                    {
                        try
                        {
                            effect.Shadow.Transparency = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(83916)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91372)))
                    {
                        try
                        {
                            // Enum.Parse accepts a member name (case-sensitive) or a numeric
                            // string. A number that matches no named member still parses and is
                            // stored as is.
                            effect.Shadow.IsVisible = (MsoTriState)Enum.Parse(typeof(MsoTriState), childNode.GetAttribute(StringTable.GetString2(91372)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91392)))
                    {
                        try
                        {
                            effect.Shadow.IsObscured = (MsoTriState)Enum.Parse(typeof(MsoTriState), childNode.GetAttribute(StringTable.GetString2(91392)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(89258)))
                    {
                        try
                        {
                            effect.Shadow.ShadowStyle = (MsoShadowStyle)Enum.Parse(typeof(MsoShadowStyle), childNode.GetAttribute(StringTable.GetString2(89258)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(79042)))
                    {
                        try
                        {
                            effect.Shadow.ShadowType = (MsoShadowType)Enum.Parse(typeof(MsoShadowType), childNode.GetAttribute(StringTable.GetString2(79042)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(90228)))
                    {
                        try
                        {
                            effect.Shadow.RotateWithShape = (MsoTriState)Enum.Parse(typeof(MsoTriState), childNode.GetAttribute(StringTable.GetString2(90228)));
                            effect.HasShadow = true;
                        }
                        catch
                        {
                        }
                    }

                    // The color import is OR-ed in, so it can raise HasShadow but never clear a
                    // flag already set by one of the attributes above. A shadow child with only
                    // color attributes still counts as present.
                    effect.HasShadow |= ImportColorFormat(childNode, ref effect.Shadow.Color);
                }
                else if (childNode.Name == StringTable.GetString2(91428))
                {
                    // Soft-edge child: the radius and type attributes are read here, and each
                    // successful parse sets HasReflection.
                    if (childNode.HasAttribute(StringTable.GetString2(91448)))
                    {
                        try
                        {
                            effect.SoftEdge.Radius = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(91448)));
                            effect.HasReflection = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(79042)))
                    {
                        try
                        {
                            effect.SoftEdge.SoftEdgeType = (MsoSoftEdgeType)Enum.Parse(typeof(MsoSoftEdgeType), childNode.GetAttribute(StringTable.GetString2(79042)));
                            effect.HasReflection = true;
                        }
                        catch
                        {
                        }
                    }
                }
                else if (childNode.Name == StringTable.GetString2(91464))
                {
                    // Reflection child: each successful parse sets HasSoftEdge. The blur attribute
                    // uses the same key that is read as the shadow blur.
                    if (childNode.HasAttribute(StringTable.GetString2(81180)))
                    {
                        try
                        {
                            effect.Reflection.BlurRadius = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(81180)));
                            effect.HasSoftEdge = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91488)))
                    {
                        try
                        {
                            // Worked case: "-2000000" parses but fails the guard below, so
                            // Distance stays as it was. HasSoftEdge is still set, because the flag
                            // follows a successful parse, not an applied value.
                            distance = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(91488)));
                            if (distance > -1000000f)
                            {
                                effect.Reflection.Distance = distance;
                            }

                            effect.HasSoftEdge = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(83916)))
                    {
                        try
                        {
                            size = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(83916)));
                            // Size is written only when it is non-negative and differs from the
                            // stored value. For example, "-5" is parsed but dropped, "0" is
                            // accepted, and a value equal to the current Size causes no write. In
                            // every case the flag below is still set.
                            if (size >= 0f && effect.Reflection.Size != size)
                            {
                                effect.Reflection.Size = size;
                            }

                            effect.HasSoftEdge = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(90260)))
                    {
                        try
                        {
                            // The transparency here is read from the attribute key that the shadow
                            // branch uses for Size, and the key used above is the one the shadow
                            // branch uses for Transparency.
                            effect.Reflection.Transparency = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(90260)));
                            effect.HasSoftEdge = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(79042)))
                    {
                        try
                        {
                            effect.Reflection.ReflectionType = (MsoReflectionType)Enum.Parse(typeof(MsoReflectionType), childNode.GetAttribute(StringTable.GetString2(79042)));
                            effect.HasSoftEdge = true;
                        }
                        catch
                        {
                        }
                    }
                }
                else if (childNode.Name == StringTable.GetString2(91504))
                {
                    // Glow child: transparency and radius are read first, then the glow color. Any
                    // one of them is enough to set HasGlow.
                    if (childNode.HasAttribute(StringTable.GetString2(90260)))
                    {
                        try
                        {
                            effect.Glow.Transparency = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(90260)));
                            effect.HasGlow = true;
                        }
                        catch
                        {
                        }
                    }

                    if (childNode.HasAttribute(StringTable.GetString2(91448)))
                    {
                        try
                        {
                            effect.Glow.Radius = Convert.ToSingle(childNode.GetAttribute(StringTable.GetString2(91448)));
                            effect.HasGlow = true;
                        }
                        catch
                        {
                        }
                    }

                    // As with the shadow, the color import can only add to HasGlow through the OR.
                    effect.HasGlow |= ImportColorFormat(childNode, ref effect.Glow.Color);
                }
            }
        }

        /// <summary>
        /// Reads 3-D settings from attributes on the element itself, not from its children, into a
        /// FillFormat2. Attributes fall into two groups. Extrusion, bevel, contour, rotation,
        /// lighting and color attributes raise IsVisible. Uniform-rotation, rotated, distortion,
        /// elevation, shift and field-of-view attributes raise IsPerspective. Every read is
        /// independent, so any subset of attributes may appear, and a malformed value only skips
        /// its own field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadThreeDAttributes(XmlElement element, ref FillFormat2 glow3d)
        {
            if (element.HasAttribute(StringTable.GetString2(91516)))
            {
                try
                {
                    // A non-numeric depth throws inside the try, so Depth and IsVisible keep their
                    // earlier values and parsing continues with the height attribute.
                    glow3d.Depth = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91516)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91552)))
            {
                try
                {
                    glow3d.Height = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91552)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91588)))
            {
                try
                {
                    // Bevel types go through Enum.Parse, so either a MsoBevelType member name or
                    // its numeric value is accepted.
                    glow3d.BevelTop = (MsoBevelType)Enum.Parse(typeof(MsoBevelType), element.GetAttribute(StringTable.GetString2(91588)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91622)))
            {
                try
                {
                    glow3d.BevelTopWidth = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91622)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91652)))
            {
                try
                {
                    glow3d.BevelTopHeight = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91652)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            // Only a bottom bevel type is read. The bottom bevel has no width or height attributes
            // here, unlike the top bevel above.
            if (element.HasAttribute(StringTable.GetString2(91682)))
            {
                try
                {
                    glow3d.BevelBottom = (MsoBevelType)Enum.Parse(typeof(MsoBevelType), element.GetAttribute(StringTable.GetString2(91682)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91710)))
            {
                try
                {
                    glow3d.ContourWidth = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91710)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91738)))
            {
                try
                {
                    glow3d.ContourColorDepth = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91738)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91752)))
            {
                try
                {
                    // The attribute read first is stored as RotationY and the next one as
                    // RotationX. Each keeps its own key, so swapping the two assignments would
                    // swap the meaning of the stored values.
                    glow3d.RotationY = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91752)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91776)))
            {
                try
                {
                    glow3d.RotationX = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(91776)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(90228)))
            {
                try
                {
                    // This uses the same attribute key that ReadEffectAttributes reads as the
                    // shadow's RotateWithShape, here parsed as a MsoTriState into IsEdgeSmooth.
                    glow3d.IsEdgeSmooth = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(StringTable.GetString2(90228)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91802)))
            {
                try
                {
                    // The lighting rig, lighting direction, lighting softness and material below
                    // are preset enums. Each parse stands alone, so an unknown name for one does
                    // not stop the others from being read.
                    glow3d.LightRig = (MsoLightRigType)Enum.Parse(typeof(MsoLightRigType), element.GetAttribute(StringTable.GetString2(91802)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91834)))
            {
                try
                {
                    glow3d.LightingDirection = (MsoPresetLightingDirection)Enum.Parse(typeof(MsoPresetLightingDirection), element.GetAttribute(StringTable.GetString2(91834)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91884)))
            {
                try
                {
                    glow3d.LightingSoftness = (MsoPresetLightingSoftness)Enum.Parse(typeof(MsoPresetLightingSoftness), element.GetAttribute(StringTable.GetString2(91884)));
                    glow3d.IsVisible = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91932)))
            {
                try
                {
                    // Unlike the attributes above, a parsed material does not set IsVisible.
                    glow3d.Material = (MsoPresetMaterial)Enum.Parse(typeof(MsoPresetMaterial), element.GetAttribute(StringTable.GetString2(91932)));
                }
                catch
                {
                }
            }

            // Both color imports read from the same element and are OR-ed into IsVisible, so
            // either one can mark the 3-D format present but neither can clear it.
            glow3d.IsVisible |= ImportColorFormat(element, ref glow3d.ExtrusionColor);
            glow3d.IsVisible |= ImportColorFormat(element, ref glow3d.ContourColor);
            if (element.HasAttribute(StringTable.GetString2(91964)))
            {
                try
                {
                    // From here on, a successful parse sets IsPerspective rather than IsVisible. A
                    // perspective-only element therefore leaves IsVisible as the caller set it.
                    glow3d.IsUniformRotation = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(StringTable.GetString2(91964)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(91990)))
            {
                try
                {
                    glow3d.IsRotated = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(StringTable.GetString2(91990)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(92016)))
            {
                try
                {
                    glow3d.Distortion = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(92016)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(92038)))
            {
                try
                {
                    glow3d.Elevation = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(92038)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(92060)))
            {
                try
                {
                    glow3d.Shift = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(92060)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }

            if (element.HasAttribute(StringTable.GetString2(69150)))
            {
                try
                {
                    glow3d.FieldOfView = Convert.ToSingle(element.GetAttribute(StringTable.GetString2(69150)));
                    glow3d.IsPerspective = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies a shape's current formatting into an EntryDetails. IsVisible is set first, then
        /// fill, line, effects and 3-D are copied in that order. The whole body runs in one try, so
        /// an exception from any COM call stops at that step: fields filled earlier keep their new
        /// values, and later ones keep what the caller passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CaptureShapeState(Shape shape, ref EntryDetails fill)
        {
            try
            {
                fill.IsVisible = true;
                // IsLocked is only ever set to true here. When the shape has no editable text, the
                // caller's existing value is kept.
                if (ShapeArranger.GetInstance().HasEditableText(shape))
                {
                    fill.IsLocked = true;
                }

                CaptureFill(shape.Fill, ref fill.Fill);
                // IsConnector records whether the fill is visible, and IsGroup below records
                // whether the line is visible. Both compare against msoTrue only, so msoMixed or
                // msoFalse both give false.
                fill.IsConnector = shape.Fill.Visible == MsoTriState.msoTrue;
                fill.IsGroup = shape.Line.Visible == MsoTriState.msoTrue;
                CaptureLine(shape.Line, ref fill.Line);
                // IsLinked is set to true unconditionally once the fill and line have been copied
                // without throwing. It therefore marks that execution got past those steps.
                fill.IsLinked = true;
                CopyShapeEffects(shape, ref fill.Effects);
                // IsAnchorLocked mirrors ThreeD.Visible with the same msoTrue-only test, and is
                // read before CaptureThreeDFormat copies the remaining 3-D details.
                fill.IsAnchorLocked = shape.ThreeD.Visible == MsoTriState.msoTrue;
                CaptureThreeDFormat(shape.ThreeD, ref fill.ThreeD);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies an interop FillFormat into FillFormat3. It always stores Visible, and it stores
        /// type-specific details only when the fill is visible. The switch decides which sub-struct
        /// is written, so fields that belong to other fill types keep their previous contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CaptureFill(FillFormat FF, ref FillFormat3 fs)
        {
            fs.IsVisible = FF.Visible;
            // An invisible or mixed fill stops here, so FillType and all sub-structs are left as
            // they were. Only IsVisible reflects the shape.
            if (fs.IsVisible != MsoTriState.msoTrue)
            {
                return;
            }

            fs.FillType = FF.Type;
            switch (fs.FillType)
            {
                // A background fill carries nothing beyond its type, which has already been stored
                // above.
                case MsoFillType.msoFillBackground:
                    break;
                case MsoFillType.msoFillSolid:
                    // A solid fill stores its transparency, and the shape's ForeColor is copied
                    // into fs.BackColor.
                    fs.Transparency = FF.Transparency;
                    CaptureColor(FF.ForeColor, ref fs.BackColor);
                    break;
                case MsoFillType.msoFillGradient:
                    // The gradient's angle and degree are copied as EndAngle and StartAngle
                    // respectively. No gradient stop colors are captured.
                    fs.Gradient.Rotated = FF.RotateWithObject;
                    fs.Gradient.ColorType = FF.GradientColorType;
                    fs.Gradient.PresetType = FF.PresetGradientType;
                    fs.Gradient.Style = FF.GradientStyle;
                    fs.Gradient.EndAngle = FF.GradientAngle;
                    fs.Gradient.StartAngle = FF.GradientDegree;
                    fs.Gradient.Variant = FF.GradientVariant;
                    break;
                case MsoFillType.msoFillPatterned:
                    // A patterned fill writes the shape's BackColor into Pattern.ForeColor and the
                    // shape's ForeColor into Pattern.BackColor.
                    fs.Pattern.PatternType = FF.Pattern;
                    CaptureColor(FF.BackColor, ref fs.Pattern.ForeColor);
                    CaptureColor(FF.ForeColor, ref fs.Pattern.BackColor);
                    break;
                case MsoFillType.msoFillTextured:
                case MsoFillType.msoFillPicture:
                    // Textured and picture fills share one branch. Besides the Texture fields,
                    // they reuse Gradient.Rotated to hold RotateWithObject.
                    fs.Gradient.Rotated = FF.RotateWithObject;
                    fs.Texture.TextureType = FF.TextureType;
                    fs.Texture.Alignment = FF.TextureAlignment;
                    fs.Texture.PresetTexture = FF.PresetTexture;
                    fs.Texture.TextureName = FF.TextureName;
                    fs.Texture.ScaleX = FF.TextureHorizontalScale;
                    fs.Texture.ScaleY = FF.TextureVerticalScale;
                    fs.Texture.OffsetX = FF.TextureOffsetX;
                    fs.Texture.OffsetY = FF.TextureOffsetY;
                    break;
            }
        }

        /// <summary>
        /// Copies an interop LineFormat into LineFormat2. As with fills, nothing but IsVisible is
        /// written unless the line is visible as msoTrue. Each property read sits in its own try,
        /// so a getter that throws for a given line only leaves its own field unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CaptureLine(LineFormat lf, ref LineFormat2 ls)
        {
            ls.IsVisible = lf.Visible;
            if (ls.IsVisible != MsoTriState.msoTrue)
            {
                return;
            }

            try
            {
                ls.Weight = lf.Weight;
            }
            catch
            {
            }

            try
            {
                // InsetPen is stored in the field named IsConnector.
                ls.IsConnector = lf.InsetPen;
            }
            catch
            {
            }

            try
            {
                ls.Transparency = lf.Transparency;
            }
            catch
            {
            }

            try
            {
                ls.Style = lf.Style;
            }
            catch
            {
            }

            try
            {
                ls.DashStyle = lf.DashStyle;
            }
            catch
            {
            }

            try
            {
                ls.PatternType = lf.Pattern;
            }
            catch
            {
            }

            try
            {
                // The arrowhead length, style and width are each read separately for the begin and
                // end of the line. A line with no arrowheads simply yields whatever values those
                // getters return.
                ls.BeginArrowLength = lf.BeginArrowheadLength;
            }
            catch
            {
            }

            try
            {
                ls.EndArrowLength = lf.EndArrowheadLength;
            }
            catch
            {
            }

            try
            {
                ls.BeginArrowStyle = lf.BeginArrowheadStyle;
            }
            catch
            {
            }

            try
            {
                ls.EndArrowStyle = lf.EndArrowheadStyle;
            }
            catch
            {
            }

            try
            {
                ls.BeginArrowWidth = lf.BeginArrowheadWidth;
            }
            catch
            {
            }

            try
            {
                ls.EndArrowWidth = lf.EndArrowheadWidth;
            }
            catch
            {
            }

            // The color read is not wrapped in a try, so an exception here propagates to the
            // caller. In CaptureShapeState that skips effects and 3-D capture.
            CaptureColor(lf.ForeColor, ref ls.ForeColor);
        }

        /// <summary>
        /// Copies an interop ColorFormat into ColorFormat2. Only scheme colors store ThemeColor,
        /// and only RGB colors store Rgb. For any other color type both fields keep their prior
        /// values, while ColorType still records the actual type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CaptureColor(ColorFormat CF, ref ColorFormat2 cc)
        {
            cc.ColorType = CF.Type;
            switch (cc.ColorType)
            {
                case MsoColorType.msoColorTypeScheme:
                    cc.ThemeColor = CF.ObjectThemeColor;
                    break;
                case MsoColorType.msoColorTypeRGB:
                    cc.Rgb = CF.RGB;
                    break;
            }

            // Brightness is copied for every color type, and the method returns true
            // unconditionally. A caller that ORs the result into a flag will therefore always set
            // it when no exception is thrown.
            cc.TintAndShade = CF.Brightness;
            return true;
        }

        /// <summary>
        /// Same mapping as CaptureColor, but for the Office Core ColorFormat rather than the
        /// PowerPoint interop type aliased at the top of the file. It has the same rules:
        /// ThemeColor only for scheme colors, Rgb only for RGB colors, Brightness always, and a
        /// result that is always true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CaptureCoreColor(Microsoft.Office.Core.ColorFormat CF, ref ColorFormat2 cc)
        {
            cc.ColorType = CF.Type;
            switch (cc.ColorType)
            {
                case MsoColorType.msoColorTypeScheme:
                    cc.ThemeColor = CF.ObjectThemeColor;
                    break;
                case MsoColorType.msoColorTypeRGB:
                    cc.Rgb = CF.RGB;
                    break;
            }

            cc.TintAndShade = CF.Brightness;
            return true;
        }
    }
}
