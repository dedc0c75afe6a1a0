/*
 * Serializes PowerPoint formatting objects into XML. Each writer creates one element under the
 * given parent, fills it with attributes read from the format object's properties and converted
 * with ToString, then appends it at the end; soft edge and reflection are the exceptions, writing
 * nothing at all for a none or mixed type. Element and attribute names come from the string table,
 * and the same key is reused for a shared property such as visibility, type, style or
 * transparency, so those attributes carry one name across every element. The effect and 3-D
 * writers check the options flags to pick which parts to write, and place the shadow, soft-edge,
 * glow and reflection writers' output as children of one effects element. Colors go to WriteColor
 * for Office core ColorFormat objects and to WriteInteropColor for PowerPoint interop ones.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Microsoft.Office.Core;

namespace ConfigurationLoading
    {
    internal partial class ShapeXmlExporter : Office.ShapeXml.Base.AnimationStoreBase
        {
            /// <summary>
            /// NoInlining keeps the JIT from inlining this writer, so it stays a separate frame in
            /// stack traces; every writer in this class carries the same attribute.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteFill(XmlElement parent, Microsoft.Office.Interop.PowerPoint.FillFormat format)
            {
                // Visible and Type are written for every fill type, so a mixed fill ends up with
                // just these two attributes. Visible is an MsoTriState, so it is written as an
                // enum name such as "msoTrue".
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89282));
                element.SetAttribute(Resources3.StringTable.GetString2(90228), format.Visible.ToString());
                element.SetAttribute(Resources3.StringTable.GetString2(79042), format.Type.ToString());
                // A mixed fill has no single set of type-specific properties to read, so it gets
                // no child element.
                if (format.Type != MsoFillType.msoFillMixed)
                {
                    if (format.Type == MsoFillType.msoFillSolid)
                    {
                        XmlElement solid = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90246));
                        // Transparency is a float written with parameterless ToString, which uses
                        // the current culture, so 0.5 can appear as "0,5" where the decimal
                        // separator is a comma; a reader has to parse with a matching culture.
                        solid.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                        // The fill's own ForeColor is a PowerPoint interop ColorFormat, hence
                        // WriteInteropColor here.
                        WriteInteropColor(solid, format.ForeColor);
                        element.AppendChild(solid);
                    }
                    else if (format.Type == MsoFillType.msoFillGradient)
                    {
                        XmlElement gradient = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90288));
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90344), format.GradientColorType.ToString());
                        // GradientDegree is added only for one-color gradients; two-color and
                        // preset gradients leave that attribute out.
                        if (format.GradientColorType == MsoGradientColorType.msoGradientOneColor)
                        {
                            gradient.SetAttribute(Resources3.StringTable.GetString2(90470), format.GradientDegree.ToString());
                        }
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90382), format.PresetGradientType.ToString());
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90410), format.GradientStyle.ToString());
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90440), format.GradientAngle.ToString());
                        gradient.SetAttribute(Resources3.StringTable.GetString2(90502), format.GradientVariant.ToString());
                        XmlElement stops = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90536));
                        // One stop element per gradient stop, in collection order, so a gradient
                        // with three stops gives three children under the stops element, each with
                        // position, transparency and a color.
                        foreach (GradientStop gradientStop in format.GradientStops)
                        {
                            XmlElement stopElement = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(92568));
                            stopElement.SetAttribute(Resources3.StringTable.GetString2(90566), gradientStop.Position.ToString());
                            // The transparency key is the same one used on the solid child, so
                            // readers find stop and solid transparency under one attribute name.
                            stopElement.SetAttribute(Resources3.StringTable.GetString2(90260), gradientStop.Transparency.ToString());
                            // Gradient stops hold core ColorFormat objects, so they go through
                            // WriteColor rather than WriteInteropColor.
                            WriteColor(stopElement, gradientStop.Color);
                            stops.AppendChild(stopElement);
                        }
                        gradient.AppendChild(stops);
                        element.AppendChild(gradient);
                    }
                    else if (format.Type == MsoFillType.msoFillPatterned)
                    {
                        XmlElement pattern = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(90586));
                        pattern.SetAttribute(Resources3.StringTable.GetString2(90608), format.Pattern.ToString());
                        // WriteInteropColor returns the color element it writes. Each returned
                        // element is tagged with the same role attribute but a different value, so
                        // the back color (written first) and the fore color can be told apart.
                        XmlElement color = WriteInteropColor(pattern, format.BackColor);
                        color.SetAttribute(Resources3.StringTable.GetString2(90640), Resources3.StringTable.GetString2(90662));
                        color = WriteInteropColor(pattern, format.ForeColor);
                        color.SetAttribute(Resources3.StringTable.GetString2(90640), Resources3.StringTable.GetString2(90674));
                        element.AppendChild(pattern);
                    }
                    else if (format.Type != MsoFillType.msoFillBackground && format.Type != MsoFillType.msoFillPicture)
                    {
                        XmlElement texture = element.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(81102));
                        texture.SetAttribute(Resources3.StringTable.GetString2(90704), format.TextureType.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90736), format.TextureAlignment.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90772), format.PresetTexture.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90802), format.TextureName.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90828), format.TextureHorizontalScale.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90876), format.TextureVerticalScale.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(92596), format.TextureTile.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90920), format.TextureOffsetX.ToString());
                        texture.SetAttribute(Resources3.StringTable.GetString2(90952), format.TextureOffsetY.ToString());
                        element.AppendChild(texture);
                    }
                    // RotateWithObject goes on the outer fill element, not on the child, and only
                    // for gradient and textured fills; solid and patterned fills never have it.
                    if (format.Type == MsoFillType.msoFillGradient || format.Type == MsoFillType.msoFillTextured)
                    {
                        element.SetAttribute(Resources3.StringTable.GetString2(90308), format.RotateWithObject.ToString());
                    }
                }
                // No try surrounds the property reads in this method, so an exception from any of
                // them propagates to the caller and the fill element is not appended.
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteCoreLineFormat(XmlElement parent, Microsoft.Office.Core.LineFormat format)
            {
                // The element name key matches WriteInteropLineFormat, so core and interop line
                // formats produce elements of the same shape.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89294));
                // Properties are read in two separate try blocks. Within a block, attributes set
                // before the property that throws are kept and the rest of that block is skipped.
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(90228), format.Visible.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90984), format.Weight.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91000), format.InsetPen.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(89258), format.Style.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91020), format.DashStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91042), format.Pattern.ToString());
                }
                catch
                {
                }
                // Arrowhead values have their own block, so a line whose arrowhead properties
                // throw still keeps its weight, style and dash attributes.
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(91060), format.BeginArrowheadLength.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91104), format.EndArrowheadLength.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91144), format.BeginArrowheadStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91186), format.EndArrowheadStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91224), format.BeginArrowheadWidth.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91266), format.EndArrowheadWidth.ToString());
                }
                catch
                {
                }
                // The color is written outside both try blocks, so a failure there propagates and
                // the line element is not appended.
                WriteColor(element, format.ForeColor);
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteInteropLineFormat(XmlElement parent, Microsoft.Office.Interop.PowerPoint.LineFormat format)
            {
                // Same attribute set and error handling as WriteCoreLineFormat; only the color
                // writer differs, because this ForeColor is the PowerPoint interop type.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89294));
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(90228), format.Visible.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90984), format.Weight.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91000), format.InsetPen.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(89258), format.Style.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91020), format.DashStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91042), format.Pattern.ToString());
                }
                catch
                {
                }
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(91060), format.BeginArrowheadLength.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91104), format.EndArrowheadLength.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91144), format.BeginArrowheadStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91186), format.EndArrowheadStyle.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91224), format.BeginArrowheadWidth.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91266), format.EndArrowheadWidth.ToString());
                }
                catch
                {
                }
                // As in the core version, the color sits outside the try blocks, so an exception
                // here leaves the line element unappended.
                WriteInteropColor(element, format.ForeColor);
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteInteropShadow(XmlElement parent, Microsoft.Office.Interop.PowerPoint.ShadowFormat format)
            {
                // Every read, the color included, shares one try block. The first property that
                // throws ends the attributes there, but the partly filled element is still
                // appended.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(91320));
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(81180), format.Blur.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91372), format.Obscured.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91336), format.OffsetX.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91354), format.OffsetY.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92622), format.RotateWithShape.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(83916), format.Size.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(89258), format.Style.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(79042), format.Type.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90228), format.Visible.ToString());
                    WriteInteropColor(element, format.ForeColor);
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteCoreShadow(XmlElement parent, Microsoft.Office.Core.ShadowFormat format)
            {
                // Mirrors WriteInteropShadow for the Office core ShadowFormat, with the same
                // element and attribute keys, using WriteColor for the core ForeColor.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(91320));
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(81180), format.Blur.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91372), format.Obscured.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91336), format.OffsetX.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(91354), format.OffsetY.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(92622), format.RotateWithShape.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(83916), format.Size.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(89258), format.Style.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(79042), format.Type.ToString());
                    element.SetAttribute(Resources3.StringTable.GetString2(90228), format.Visible.ToString());
                    WriteColor(element, format.ForeColor);
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteSoftEdge(XmlElement parent, Microsoft.Office.Core.SoftEdgeFormat format)
            {
                // None and mixed return before any element is created, so the parent then has no
                // soft-edge child at all.
                if (format.Type == MsoSoftEdgeType.msoSoftEdgeTypeNone || format.Type == MsoSoftEdgeType.msoSoftEdgeTypeMixed)
                {
                    return;
                }
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(91428));
                try
                {
                    // Radius is added only when the feature gate reports SoftEdgeRadius available;
                    // otherwise the element carries Type alone.
                    if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.SoftEdgeRadius))
                    {
                        element.SetAttribute(Resources3.StringTable.GetString2(91448), format.Radius.ToString());
                    }
                    element.SetAttribute(Resources3.StringTable.GetString2(79042), format.Type.ToString());
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteReflection(XmlElement parent, Microsoft.Office.Core.ReflectionFormat format)
            {
                // As with soft edge, none and mixed produce no reflection element.
                if (format.Type == MsoReflectionType.msoReflectionTypeNone || format.Type == MsoReflectionType.msoReflectionTypeMixed)
                {
                    return;
                }
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(91464));
                try
                {
                    // All five attributes, Type included, sit behind the ReflectionDetails gate,
                    // so with the feature unavailable an empty reflection element is still
                    // appended.
                    if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ReflectionDetails))
                    {
                        element.SetAttribute(Resources3.StringTable.GetString2(81180), format.Blur.ToString());
                        element.SetAttribute(Resources3.StringTable.GetString2(91488), format.Offset.ToString());
                        element.SetAttribute(Resources3.StringTable.GetString2(83916), format.Size.ToString());
                        element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                        element.SetAttribute(Resources3.StringTable.GetString2(79042), format.Type.ToString());
                    }
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteGlow(XmlElement parent, Microsoft.Office.Core.GlowFormat format)
            {
                // Glow has no early return on its type, so a glow element is appended whenever
                // this writer is called, with whatever radius the format reports.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(91504));
                try
                {
                    element.SetAttribute(Resources3.StringTable.GetString2(91448), format.Radius.ToString());
                    // Radius is always attempted; transparency only when the GlowTransparency
                    // feature is available.
                    if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.GlowTransparency))
                    {
                        element.SetAttribute(Resources3.StringTable.GetString2(90260), format.Transparency.ToString());
                    }
                    // Glow.Color is a core ColorFormat, hence WriteColor.
                    WriteColor(element, format.Color);
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteShapeEffects(XmlElement parent, Microsoft.Office.Interop.PowerPoint.Shape shape)
            {
                // Shape and font effects share this element name key, so both produce the same
                // container element.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89306));
                // The effect properties such as shape.Shadow are read here, outside the
                // sub-writers' own catches. If one throws, the outer catch skips all effects after
                // it; for example, a throwing SoftEdge also drops glow and reflection, while the
                // effects element is still appended.
                try
                {
                    // Each effect is gated by its own options flag: HasHover writes the shadow,
                    // IsDragging the soft edge, IsSelected the glow and IsFocused the reflection.
                    // With all four false, an empty effects element is appended.
                    if (options.HasHover)
                    {
                        // The shape's shadow is the PowerPoint interop ShadowFormat, so the
                        // interop shadow writer is used.
                        WriteInteropShadow(element, shape.Shadow);
                    }
                    if (options.IsDragging)
                    {
                        WriteSoftEdge(element, shape.SoftEdge);
                    }
                    if (options.IsSelected)
                    {
                        WriteGlow(element, shape.Glow);
                    }
                    if (options.IsFocused)
                    {
                        WriteReflection(element, shape.Reflection);
                    }
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteFontEffects(XmlElement parent, Microsoft.Office.Core.Font2 font)
            {
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89306));
                try
                {
                    // For fonts, IsHorizontal gates glow, IsLinked gates reflection and IsSnapped
                    // gates the shadow; with none set, an empty effects element results.
                    if (options.IsHorizontal)
                    {
                        WriteGlow(element, font.Glow);
                    }
                    if (options.IsLinked)
                    {
                        WriteReflection(element, font.Reflection);
                    }
                    if (options.IsSnapped)
                    {
                        // A Font2 shadow is the Office core ShadowFormat, so WriteCoreShadow is
                        // used here rather than the interop writer.
                        WriteCoreShadow(element, font.Shadow);
                    }
                }
                catch
                {
                }
                parent.AppendChild(element);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteThreeD2(XmlElement parent, Microsoft.Office.Interop.PowerPoint.ThreeDFormat format)
            {
                // Properties fall into two groups, each gated by its own options flag and wrapped
                // in its own try, so a failure among the bevel and lighting values does not stop
                // the rotation values from being written.
                XmlElement element = parent.OwnerDocument.CreateElement(Resources3.StringTable.GetString2(89318));
                try
                {
                    // IsResizable gates bevel, contour, depth and lighting values together with
                    // the two colors.
                    if (options.IsResizable)
                    {
                        try
                        {
                            element.SetAttribute(Resources3.StringTable.GetString2(91516), format.BevelBottomDepth.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91552), format.BevelBottomInset.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91588), format.BevelBottomType.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91622), format.BevelTopDepth.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91652), format.BevelTopInset.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91682), format.BevelTopType.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91710), format.ContourWidth.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91738), format.Depth.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91802), format.PresetLighting.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91834), format.PresetLightingDirection.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91884), format.PresetLightingSoftness.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91752), format.LightAngle.ToString());
                            // The contour color is written first and the extrusion color second;
                            // nothing else in this method marks which is which.
                            WriteInteropColor(element, format.ContourColor);
                            WriteInteropColor(element, format.ExtrusionColor);
                        }
                        catch
                        {
                        }
                    }
                    // IsRotatable gates the perspective, material, text projection and the X, Y
                    // and Z rotation values.
                    if (options.IsRotatable)
                    {
                        try
                        {
                            element.SetAttribute(Resources3.StringTable.GetString2(91990), format.Perspective.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91776), format.FieldOfView.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91932), format.PresetMaterial.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(91964), format.ProjectText.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(92016), format.RotationX.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(92038), format.RotationY.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(92060), format.RotationZ.ToString());
                            element.SetAttribute(Resources3.StringTable.GetString2(69150), format.Z.ToString());
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                // The 3-D element is appended even when both flags are off or every read failed,
                // in which case it carries no attributes.
                parent.AppendChild(element);
            }
        }
    }
