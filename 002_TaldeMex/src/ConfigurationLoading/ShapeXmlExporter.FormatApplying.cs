/*
 * Applies stored formatting settings to live PowerPoint shapes and their text through Office
 * interop, and moves files referenced by shape XML elements in and out of an output folder and zip
 * archive. ApplyShapeFormat is the entry point: flags on an EntryDetails object choose which
 * appliers run for fill, line, size, effects, 3D, text frame, font and paragraph. Those appliers
 * call ApplyCoreColor for Office Core color objects and ApplyColor for PowerPoint ones. Most
 * appliers wrap their property writes in catch-all handlers, so the first failing write silently
 * skips the rest of that applier without failing the caller. The file helpers share the
 * baseDirectory field.
 */
namespace ConfigurationLoading
{
    internal partial class ShapeXmlExporter : Office.ShapeXml.Base.AnimationStoreBase
    {
        /// <summary>
        /// Writes a fill description onto an Office Core FillFormat by choosing a branch on
        /// settings.FillType. The outer catch-all means any failing COM write ends the method
        /// quietly, with earlier writes already in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyFill2(Microsoft.Office.Core.FillFormat fill, FillFormat3 settings)
        {
            try
            {
                // Visibility is written before the type branches, so it takes effect even when
                // FillType matches none of them, for example a mixed fill type.
                fill.Visible = settings.IsVisible;

                if (settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    fill.Transparency = settings.Transparency;
                    // The solid color comes from settings.BackColor and is written into the fill's
                    // ForeColor.
                    ApplyCoreColor(fill.ForeColor, settings.BackColor);
                }
                else if (settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    // The preset, one-color and two-color calls each rebuild the gradient with its
                    // own default stops, which the loop below then overwrites. With fewer than two
                    // stops and neither preset nor one-color type, no gradient is created and the
                    // loop only edits whatever stops the fill already has.
                    if (settings.Gradient.ColorType == Microsoft.Office.Core.MsoGradientColorType.msoGradientPresetColors)
                    { fill.PresetGradient(settings.Gradient.Style, 1, settings.Gradient.PresetType); }
                    else if (settings.Gradient.ColorType == Microsoft.Office.Core.MsoGradientColorType.msoGradientOneColor)
                    { fill.OneColorGradient(settings.Gradient.Style, 1, 0); }
                    else if (settings.Gradient.Stops.Count >= 2)
                    { fill.TwoColorGradient(settings.Gradient.Style, 1); }

                    // A failure on any stop abandons the remaining stops silently, but execution
                    // still reaches the RotateWithObject write after this block.
                    try
                    {
                        for (int j = 0; j < settings.Gradient.Stops.Count; ++j)
                        {
                            float position = settings.Gradient.Stops[j].Position;
                            float transparency = settings.Gradient.Stops[j].Transparency;
                            float brightness = settings.Gradient.Stops[j].Color.TintAndShade;

                            // Stops that already exist are updated in place; the COM collection is
                            // 1-based, hence j + 1. Example: four stored stops on a fill left with
                            // two stops by TwoColorGradient gives j = 0 and 1 updating stops 1 and
                            // 2, and j = 2 and 3 inserted as new stops.
                            if (j < fill.GradientStops.Count)
                            {
                                fill.GradientStops[j + 1].Position = position;
                                ApplyCoreColor(fill.GradientStops[j + 1].Color, settings.Gradient.Stops[j].Color);
                                fill.GradientStops[j + 1].Transparency = transparency;
                            }
                            else
                            {
                                int value = -1;
                                if (settings.Gradient.Stops[j].Color.ColorType == Microsoft.Office.Core.MsoColorType.msoColorTypeRGB)
                                { value = settings.Gradient.Stops[j].Color.Rgb; }
                                else if (settings.Gradient.Stops[j].Color.ColorType == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
                                {
                                    try
                                    {
                                        // Scheme colors are resolved against the theme of the
                                        // first selected slide (index 1 in the 1-based COM
                                        // collection). If nothing is selected the lookup throws,
                                        // the error is logged and value stays -1.
                                        Microsoft.Office.Interop.PowerPoint.Slide sl = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];
                                        value = -1;
                                        try
                                        {
                                            // Only a positive theme color index is looked up; zero
                                            // or negative leaves value at -1, so no stop is
                                            // inserted.
                                            if ((int)settings.Gradient.Stops[j].Color.ThemeColor > 0)
                                            { value = sl.ThemeColorScheme.Colors((Microsoft.Office.Core.MsoThemeColorSchemeIndex)settings.Gradient.Stops[j].Color.ThemeColor).RGB; }
                                        }
                                        catch (System.SystemException ex)
                                        {
                                            // The log entry carries the exception message; the
                                            // stop is then skipped because value is still -1.
                                            ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(92656), ex.Message, true);
                                        }
                                    }
                                    catch (System.SystemException ex)
                                    {
                                        ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(92656), ex.Message, true);
                                    }
                                }

                                // A value of -1 skips the insert. It remains when the color type
                                // is neither RGB nor scheme, or when the scheme lookup fails.
                                if (value != -1)
                                {
                                    // The Insert2 path also passes the stop's TintAndShade as
                                    // brightness and -1 as the index argument; the older Insert
                                    // path carries no brightness.
                                    if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint_2010))
                                    { fill.GradientStops.Insert2(value, position, transparency, -1, brightness); }
                                    else
                                    { fill.GradientStops.Insert(value, position, transparency); }
                                }
                            }
                        }
                    }
                    catch
                    { }

                    // Applied after the stop loop even if the loop threw, because the loop's own
                    // catch absorbs the failure.
                    fill.RotateWithObject = settings.Gradient.Rotated;
                }
                else if (settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillPatterned)
                {
                    // A mixed pattern cannot be assigned, so the whole pattern branch, colors
                    // included, is skipped.
                    if (settings.Pattern.PatternType != Microsoft.Office.Core.MsoPatternType.msoPatternMixed)
                    {
                        fill.Patterned(settings.Pattern.PatternType);
                        // The stored pattern ForeColor goes into the fill's BackColor, and the
                        // stored BackColor into its ForeColor.
                        ApplyCoreColor(fill.BackColor, settings.Pattern.ForeColor);
                        ApplyCoreColor(fill.ForeColor, settings.Pattern.BackColor);
                    }
                }
                else if (settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillTextured || settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                {
                    // A mixed texture type skips all texture settings below.
                    if (settings.Texture.TextureType != Microsoft.Office.Core.MsoTextureType.msoTextureTypeMixed)
                    {
                        // Texture creation failures are swallowed so the scale, offset and
                        // alignment writes after this block still run.
                        try
                        {
                            if (settings.Texture.TextureType == Microsoft.Office.Core.MsoTextureType.msoTexturePreset)
                            { fill.PresetTextured(settings.Texture.PresetTexture); }
                            else if (settings.Texture.TextureType == Microsoft.Office.Core.MsoTextureType.msoTextureUserDefined)
                            { fill.UserTextured(settings.Texture.TextureName); }
                        }
                        catch { }
                        // These writes run for preset and user-defined textures and also for
                        // picture fills, which share this branch.
                        fill.TextureVerticalScale = settings.Texture.ScaleY;
                        fill.TextureHorizontalScale = settings.Texture.ScaleX;
                        fill.TextureOffsetX = settings.Texture.OffsetX;
                        fill.TextureOffsetY = settings.Texture.OffsetY;
                        // A mixed tri-state cannot be assigned, so the rotation setting is left
                        // unchanged.
                        if (settings.Texture.RotateWithShape != Microsoft.Office.Core.MsoTriState.msoTriStateMixed)
                        { fill.RotateWithObject = settings.Texture.RotateWithShape; }
                        fill.TextureAlignment = settings.Texture.Alignment;
                        fill.TextureTile = settings.Texture.Tile;
                    }
                }
                else if (settings.FillType == Microsoft.Office.Core.MsoFillType.msoFillBackground)
                {
                    // Background makes the fill follow the slide background; no other settings are
                    // read here.
                    fill.Background();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Copies stored line settings onto a PowerPoint LineFormat, using ApplyColor for the
        /// color. All writes share one try, so a failing write skips every later one, including the
        /// color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyPowerPointLine(Microsoft.Office.Interop.PowerPoint.LineFormat line, LineFormat2 settings)
        {
            try
            {
                line.Visible = settings.IsVisible;
                line.Weight = settings.Weight;
                line.InsetPen = settings.IsConnector;
                // The line's current transparency is read and written back, so the stored settings
                // have no effect on transparency.
                line.Transparency = line.Transparency;
                line.Style = settings.Style;
                line.DashStyle = settings.DashStyle;
                ApplyColor(line.ForeColor, settings.ForeColor);
            }
            catch
            { }
        }

        /// <summary>
        /// Same sequence as ApplyPowerPointLine but for an Office Core LineFormat, which
        /// ApplyShapeFormat uses for the text outline, with ApplyCoreColor for the color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyOfficeLine(Microsoft.Office.Core.LineFormat line, LineFormat2 settings)
        {
            try
            {
                line.Visible = settings.IsVisible;
                line.Weight = settings.Weight;
                line.InsetPen = settings.IsConnector;
                line.Transparency = line.Transparency;
                line.Style = settings.Style;
                line.DashStyle = settings.DashStyle;
                ApplyCoreColor(line.ForeColor, settings.ForeColor);
            }
            catch
            { }
        }

        /// <summary>
        /// Writes size, rotation, flips and position onto a shape. Unlike the other appliers it has
        /// no try, so a failing COM write propagates to ApplyShapeFormat and onward to its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyShapeSize(Microsoft.Office.Interop.PowerPoint.Shape shape, CropValues settings)
        {
            if (settings.IsCropped)
            {
                // A stored value of -1 means not set and leaves the shape's current width or
                // height unchanged.
                if (settings.CropLeft != -1)
                { shape.Width = settings.CropLeft; }
                if (settings.CropTop != -1)
                { shape.Height = settings.CropTop; }
                // Rotation is taken from ScaledWidth.
                shape.Rotation = settings.ScaledWidth;
                if (settings.IsScaled == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // Flip toggles the current state, so applying this to a shape that is already
                    // flipped horizontally un-flips it.
                    shape.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipHorizontal);
                }
                if (settings.LockAspect == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    shape.Flip(Microsoft.Office.Core.MsoFlipCmd.msoFlipVertical);
                }
                // The aspect lock is written after width and height, so it does not constrain
                // those writes.
                shape.LockAspectRatio = settings.IsScaledRelative;
            }
            // Position is handled independently of IsCropped, so it can be written when the size
            // block is skipped.
            if (settings.IsRelative)
            {
                // The value -10000000000 marks an unset coordinate and leaves the shape's current
                // Left or Top in place.
                if (settings.CropRight != -10000000000)
                { shape.Left = settings.CropRight; }
                if (settings.CropBottom != -10000000000)
                { shape.Top = settings.CropBottom; }
            }
        }

        /// <summary>
        /// Writes stored shadow settings onto a PowerPoint ShadowFormat. The tri-state
        /// RotateWithShape both sets visibility and gates the detail writes, which run only when it
        /// is msoTrue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyPowerPointShadow(Microsoft.Office.Interop.PowerPoint.ShadowFormat shadow, ShadowFormat2 settings)
        {
            try
            {
                shadow.Visible = settings.RotateWithShape;

                if (settings.RotateWithShape == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    try
                    {
                        shadow.Blur = settings.Blur;
                        shadow.Obscured = settings.IsVisible;
                        shadow.OffsetX = settings.OffsetX;
                        shadow.OffsetY = settings.OffsetY;
                        // A mixed style cannot be assigned, so the shape keeps its current style.
                        if (settings.ShadowStyle != Microsoft.Office.Core.MsoShadowStyle.msoShadowStyleMixed)
                        {
                            shadow.Style = settings.ShadowStyle;
                        }
                        shadow.RotateWithShape = settings.IsObscured;
                        // Size is taken from the stored Transparency and Transparency from the
                        // stored Size.
                        shadow.Size = settings.Transparency;
                        shadow.Transparency = settings.Size;
                        if (settings.ShadowType != Microsoft.Office.Core.MsoShadowType.msoShadowMixed)
                        { shadow.Type = settings.ShadowType; }
                        // An inner failure, including in the color write, is caught here, so the
                        // outer catch only sees failures from the visibility write.
                        ApplyColor(shadow.ForeColor, settings.Color);
                    }
                    catch (System.SystemException)
                    {
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same sequence as ApplyPowerPointShadow for an Office Core ShadowFormat, as used on text
        /// fonts, with ApplyCoreColor for the color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyOfficeShadow(Microsoft.Office.Core.ShadowFormat shadow, ShadowFormat2 settings)
        {
            try
            {
                shadow.Visible = settings.RotateWithShape;

                if (settings.RotateWithShape == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    try
                    {
                        shadow.Blur = settings.Blur;
                        shadow.Obscured = settings.IsVisible;
                        shadow.OffsetX = settings.OffsetX;
                        shadow.OffsetY = settings.OffsetY;
                        if (settings.ShadowStyle != Microsoft.Office.Core.MsoShadowStyle.msoShadowStyleMixed)
                        {
                            shadow.Style = settings.ShadowStyle;
                        }
                        shadow.RotateWithShape = settings.IsObscured;
                        shadow.Size = settings.Transparency;
                        shadow.Transparency = settings.Size;
                        if (settings.ShadowType != Microsoft.Office.Core.MsoShadowType.msoShadowMixed)
                        { shadow.Type = settings.ShadowType; }
                        ApplyCoreColor(shadow.ForeColor, settings.Color);
                    }
                    catch (System.SystemException)
                    {
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sets the soft-edge type, then the radius only on PowerPoint_2013-capable hosts. The
        /// radius test reads the type back from the object after the write, not from settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplySoftEdge(Microsoft.Office.Core.SoftEdgeFormat softEdge, SoftEdgeFormat2 settings)
        {
            try
            {
                softEdge.Type = settings.SoftEdgeType;

                if(OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint_2013) && softEdge.Type != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeMixed)
                { softEdge.Radius = softEdge.Type != Microsoft.Office.Core.MsoSoftEdgeType.msoSoftEdgeTypeNone ? settings.Radius : 0; }
            }
            catch
            { }
        }

        /// <summary>
        /// Writes reflection type and, on PowerPoint_2012-capable hosts, blur, offset, transparency
        /// and size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyReflection(Microsoft.Office.Core.ReflectionFormat reflection, ReflectionFormat2 settings)
        {
            try
            {
                // A mixed type is not written, but the value writes below still run with the
                // stored numbers because Mixed is not None.
                if (settings.ReflectionType != Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeMixed)
                { reflection.Type = settings.ReflectionType; }
                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint_2012))
                {
                    // When the stored type is None, blur, offset, transparency and size are all
                    // zeroed instead of copied.
                    reflection.Blur = settings.ReflectionType == Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone ? 0 : settings.BlurRadius;
                    reflection.Offset = settings.ReflectionType == Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone ? 0 : settings.Distance;
                    reflection.Transparency = settings.ReflectionType == Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone ? 0 : settings.Transparency;
                    reflection.Size = settings.ReflectionType == Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone ? 0 : settings.Size;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Writes glow radius and color on every host and transparency only where PowerPoint_2011
        /// is available. A failing radius write skips the color as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyGlow(Microsoft.Office.Core.GlowFormat glow, GlowFormat2 settings)
        {
            try
            {
                glow.Radius = settings.Radius;
                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.PowerPoint_2011))
                { glow.Transparency = settings.Transparency; }
                ApplyCoreColor(glow.Color, settings.Color);
            }
            catch
            { }
        }

        /// <summary>
        /// Dispatches a shape's effect settings, each flag gating one applier. HasReflection gates
        /// the soft-edge applier and HasSoftEdge gates the reflection applier. Each applier catches
        /// its own failures, but reading the shape's effect properties here is not guarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyShapeEffects(Microsoft.Office.Interop.PowerPoint.Shape shape, EffectFormat settings)
        {
            if (settings.HasShadow)
            {
                ApplyPowerPointShadow(shape.Shadow, settings.Shadow);
            }
            if (settings.HasGlow)
            {
                ApplyGlow(shape.Glow, settings.Glow);
            }
            if (settings.HasReflection)
            {
                ApplySoftEdge(shape.SoftEdge, settings.SoftEdge);
            }
            if (settings.HasSoftEdge)
            {
                ApplyReflection(shape.Reflection, settings.Reflection);
            }
        }

        /// <summary>
        /// Text counterpart of ApplyShapeEffects: shadow and glow use their own flags, reflection
        /// is gated by HasSoftEdge, and fonts get no soft-edge step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyTextEffects(Microsoft.Office.Core.Font2 font, EffectFormat settings)
        {
            if (settings.HasShadow)
            {
                ApplyOfficeShadow(font.Shadow, settings.Shadow);
            }
            if (settings.HasGlow)
            {
                ApplyGlow(font.Glow, settings.Glow);
            }
            if (settings.HasSoftEdge)
            {
                ApplyReflection(font.Reflection, settings.Reflection);
            }
        }

        /// <summary>
        /// Writes stored 3D settings onto a PowerPoint ThreeDFormat in two independent parts: the
        /// main block under IsVisible and the rotation block under IsPerspective. Either part can
        /// run without the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Apply3DFormat(Microsoft.Office.Interop.PowerPoint.ThreeDFormat threeD, FillFormat2 settings)
        {
            try
            {
                if (settings.IsVisible)
                {
                    threeD.Visible = settings.IsEdgeSmooth;
                    if (settings.IsUniformRotation != Microsoft.Office.Core.MsoTriState.msoTriStateMixed)
                    { threeD.ProjectText = settings.IsUniformRotation; }
                    if (settings.Material != Microsoft.Office.Core.MsoPresetMaterial.msoPresetMaterialMixed)
                    { threeD.PresetMaterial = settings.Material; }
                    // When the stored material is mixed but the object already has a concrete
                    // material, the stored depth is set to 0, so the Depth write below uses 0.
                    // This changes the passed settings object, and the caller keeps the change.
                    if (settings.Material == Microsoft.Office.Core.MsoPresetMaterial.msoPresetMaterialMixed && threeD.PresetMaterial != Microsoft.Office.Core.MsoPresetMaterial.msoPresetMaterialMixed)
                    { settings.ContourColorDepth = 0; }

                    // The stored top bevel drives the object's bottom bevel; when it is None the
                    // bottom bevel is reset to None with zero depth and inset.
                    if (settings.BevelTop != Microsoft.Office.Core.MsoBevelType.msoBevelNone)
                    {
                        threeD.BevelBottomType = settings.BevelTop;
                        threeD.BevelBottomDepth = settings.BevelTopWidth;
                        threeD.BevelBottomInset = settings.Height;
                    }
                    else
                    {
                        threeD.BevelBottomType = Microsoft.Office.Core.MsoBevelType.msoBevelNone;
                        threeD.BevelBottomDepth = 0;
                        threeD.BevelBottomInset = 0;
                    }
                    // There is no else here, so when the stored bottom bevel is None the object's
                    // top bevel keeps its current values.
                    if (settings.BevelBottom != Microsoft.Office.Core.MsoBevelType.msoBevelNone)
                    {
                        threeD.BevelTopType = settings.BevelBottom;
                        // Depth reuses BevelTopWidth, the same value written to the bottom bevel's
                        // depth above.
                        threeD.BevelTopDepth = settings.BevelTopWidth;
                        threeD.BevelTopInset = settings.BevelTopHeight;
                    }

                    // Perspective and field of view are written only for a true tri-state; false
                    // and mixed both leave them unchanged.
                    if (settings.IsRotated != Microsoft.Office.Core.MsoTriState.msoFalse && settings.IsRotated != Microsoft.Office.Core.MsoTriState.msoTriStateMixed)
                    {
                        threeD.Perspective = settings.IsRotated;
                        threeD.FieldOfView = settings.RotationX;
                    }
                    if (settings.LightRig != Microsoft.Office.Core.MsoLightRigType.msoLightRigMixed)
                    {
                        threeD.PresetLighting = settings.LightRig;
                        threeD.LightAngle = settings.RotationY;
                        threeD.PresetLightingDirection = settings.LightingDirection;
                        // A mixed softness setting cannot be assigned and is skipped.
                        if (settings.LightingSoftness != Microsoft.Office.Core.MsoPresetLightingSoftness.msoPresetLightingSoftnessMixed)
                        { threeD.PresetLightingSoftness = settings.LightingSoftness; }
                    }
                    // Color failures are swallowed so contour width and depth are still written.
                    try
                    {
                        ApplyColor(threeD.ContourColor, settings.ExtrusionColor);
                        ApplyColor(threeD.ExtrusionColor, settings.ContourColor);
                    }
                    catch { }
                    threeD.ContourWidth = settings.ContourWidth;
                    // At this point ContourColorDepth may be the 0 set a few lines above.
                    threeD.Depth = settings.ContourColorDepth;
                }
                if (settings.IsPerspective)
                {
                    try
                    {
                        threeD.RotationX = settings.Distortion;
                        threeD.RotationY = settings.Elevation;
                        threeD.RotationZ = settings.Shift;
                        // Z has its own handler, so a failure here does not undo the X, Y and Z
                        // rotations already written.
                        try
                        { threeD.Z = settings.FieldOfView; }
                        catch (System.SystemException)
                        {
                        }
                    }
                    catch { }
                }
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Writes stored text frame settings in two separately guarded parts, so a failure in the
        /// margin and anchor part does not prevent the path and warp writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyTextFrame(Microsoft.Office.Interop.PowerPoint.TextFrame2 textFrame, TextFrame3 settings)
        {
            try
            {
                if (settings.HasWordWrap)
                {
                    // Each margin is read from a different stored field than its name: bottom from
                    // MarginLeft, left from MarginTop and top from MarginBottom.
                    textFrame.MarginBottom = settings.MarginLeft;
                    textFrame.MarginLeft = settings.MarginTop;
                    textFrame.MarginRight = settings.MarginRight;
                    textFrame.MarginTop = settings.MarginBottom;
                    // AutoSize is written only when the frame already contains text; an empty
                    // frame keeps its current setting.
                    if (textFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    { textFrame.AutoSize = settings.AutoSize; }
                    if (settings.Orientation != Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationMixed)
                    { textFrame.Orientation = settings.Orientation; }
                    textFrame.WordWrap = settings.WordWrap;
                    if (settings.HorizontalAnchor != Microsoft.Office.Core.MsoHorizontalAnchor.msoHorizontalAnchorMixed)
                    { textFrame.HorizontalAnchor = settings.HorizontalAnchor; }
                    if (settings.VerticalAnchor != Microsoft.Office.Core.MsoVerticalAnchor.msoVerticalAnchorMixed)
                    { textFrame.VerticalAnchor = settings.VerticalAnchor; }
                }
            }
            catch { }
            try
            {
                // IsRightToLeft is the flag that gates the path and warp writes.
                if (settings.IsRightToLeft)
                {
                    textFrame.PathFormat = settings.PathFormat;
                    textFrame.WarpFormat = settings.WarpFormat;
                }
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Copies stored font settings onto an Office Core Font2 in a fixed sequence; the first
        /// failing write stops the rest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyFont(Microsoft.Office.Core.Font2 font, FontSettings settings)
        {
            try
            {
                // Each write reads a stored field of a different name, for example BaselineOffset
                // from Size and Size from Spacing, so stored data has to be built with this same
                // mapping.
                font.BaselineOffset = settings.Size;
                font.Name = settings.Name;
                font.Size = settings.Spacing;
                font.Spacing = settings.Kerning;
                font.Bold = settings.IsBold;
                font.Italic = settings.IsItalic;
                font.DoubleStrikeThrough = settings.IsStrikethrough;
                font.Equalize = settings.IsShadow;
                font.Caps = settings.Caps;
                font.Smallcaps = settings.IsKerned;
                font.StrikeThrough = settings.IsEmboss;
                font.Subscript = settings.IsOutline;
                font.Superscript = settings.IsSmallCaps;
                font.UnderlineStyle = settings.Underline;
                // The stored color is written to the underline color only; the font's fill color
                // is not touched here.
                ApplyCoreColor(font.UnderlineColor, settings.Color);
            }
            catch (System.SystemException)
            {
            }
        }


        /// <summary>
        /// Copies stored line rules and spacing onto a ParagraphFormat2. The rules are written
        /// first, so each spacing value is read under its new rule: lines when the rule is true,
        /// points when false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyParagraphFormat(Microsoft.Office.Core.ParagraphFormat2 paragraph, ParagraphSettings settings)
        {
            try
            {
                paragraph.LineRuleAfter = settings.IsAutoSize;
                paragraph.LineRuleBefore = settings.IsCentered;
                paragraph.LineRuleWithin = settings.IsRotated;
                paragraph.SpaceAfter = settings.MarginLeft;
                paragraph.SpaceBefore = settings.MarginTop;
                paragraph.SpaceWithin = settings.MarginRight;
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Entry point that applies a stored EntryDetails to one shape. IsVisible gates the
        /// shape-level appliers and IsLocked the text-level ones. It always returns S_OK, and only
        /// failures that escape the appliers (such as from ApplyShapeSize or from reading
        /// TextFrame2) reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ApplyShapeFormat(Microsoft.Office.Interop.PowerPoint.Shape shape, EntryDetails details, ref bool splitFill)
        {
            // Default
            splitFill = false;

            // Each flag below gates exactly one applier; the flag names do not match the applier
            // they gate, so the pairing shown here is the contract stored data must follow.
            if (details.IsVisible)
            {
                if (details.IsConnector)
                {
                    ApplyFill(shape.Fill, details.Fill);
                }
                if (details.IsGroup)
                {
                    ApplyPowerPointLine(shape.Line, details.Line);
                }

                if (details.IsPlaceholder)
                {
                    ApplyShapeSize(shape, details.Crop);
                }
                if (details.IsLinked)
                {
                    ApplyShapeEffects(shape, details.Effects);
                }
                if (details.IsAnchorLocked)
                {
                    Apply3DFormat(shape.ThreeD, details.ThreeD);
                }
            }

            if (details.IsLocked)
            {
                // Text fills need at least one stored fill and a shape with a text frame;
                // otherwise the fill step is skipped and the later text steps still run.
                if (details.IsDecorative && details.Fills.Count > 0 && shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // A single fill is applied to the whole text, and splitFill stays false.
                    if (details.Fills.Count == 1)
                    {
                        ApplyFill2(shape.TextFrame2.TextRange.Font.Fill, details.Fills[0]);
                    }
                    else if (details.Index != -1)
                    {
                        // Each fill's Index acts as a weight and details.Index is the total they
                        // are divided by, so each fill receives its proportional share of the
                        // characters.
                        System.Collections.Generic.List<int> ints = new System.Collections.Generic.List<int>();
                        foreach (FillFormat3 fill in details.Fills)
                        {
                            ints.Add(fill.Index);
                        }

                        System.Collections.Generic.List<Microsoft.Office.Core.TextRange2> textRange2s = new System.Collections.Generic.List<Microsoft.Office.Core.TextRange2>();
                        int charCount = shape.TextFrame2.TextRange.Text.Length;
                        int intIndex = 0;

                        int start, length;
                        for (start = 0; start < charCount; start++)
                        {
                            // Length comes from round(weight / total * charCount). Example: 10
                            // characters, total 100, weights 30 and 70: the first range is
                            // round(0.3 * 10) = 3, giving characters 1 to 3. The second starts at
                            // 3, and because one range already exists (Fills.Count - 1), it takes
                            // the remaining 7 characters, giving characters 4 to 10.
                            length = System.Convert.ToInt32(System.Math.Round(((float)ints[intIndex++ % ints.Count] / (float)details.Index) * charCount));
                            // The last fill always takes whatever remains, so rounding cannot
                            // leave trailing characters uncovered.
                            if (textRange2s.Count == details.Fills.Count-1)
                            { length = charCount - start; }
                            // A range that would run past the end is clamped to the remaining
                            // characters; get_Characters is 1-based, hence start + 1.
                            if (start + length <= charCount)
                            {
                                textRange2s.Add(shape.TextFrame2.TextRange.get_Characters(start + 1, length));
                            }
                            else if(start<charCount)
                            {
                                textRange2s.Add(shape.TextFrame2.TextRange.get_Characters(start + 1, charCount - start));
                            }
                            // Together with the loop increment this advances start by length. A
                            // length of 0 leaves start unchanged, so the next fill begins at the
                            // same character.
                            start += length - 1;
                        }

                        // Set even when the text is empty and no ranges were built.
                        splitFill = true;
                        // Range i receives fill i; extra ranges or extra fills are ignored.
                        for (int i=0; i<textRange2s.Count && i < details.Fills.Count; i++)
                        {
                            ApplyFill2(textRange2s[i].Font.Fill, details.Fills[i]);
                        }
                    }
                    else
                    {
                        // With Index -1 the proportional split is not used and the first fill
                        // covers all the text.
                        ApplyFill2(shape.TextFrame2.TextRange.Font.Fill, details.Fills[0]);
                    }
                }
                if (details.IsRotated)
                {
                    // The text outline is written through ApplyOfficeLine from BorderLine.
                    ApplyOfficeLine(shape.TextFrame2.TextRange.Font.Line, details.BorderLine);
                }

                if (details.IsSelected)
                {
                    ApplyTextFrame(shape.TextFrame2, details.Text);
                }

                if (details.IsFlipped)
                {
                    ApplyFont(shape.TextFrame2.TextRange.Font, details.Font);
                }
                if (details.IsFocused)
                {
                    ApplyParagraphFormat(shape.TextFrame2.TextRange.ParagraphFormat, details.TextMargins);
                }
                if (details.IsMirrored)
                {
                    ApplyTextEffects(shape.TextFrame2.TextRange.Font, details.DefaultEffects);
                }
                if (details.IsHighlighted)
                {
                    // The text frame's own 3D format uses the separate ThreeDDefaults settings,
                    // not the shape's ThreeD settings.
                    Apply3DFormat(shape.TextFrame2.ThreeD, details.ThreeDDefaults);
                }
            }

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Copies a file into baseDirectory under its own file name, overwriting an existing copy.
        /// It returns S_FAILED when the directory is missing, and exceptions from File.Copy
        /// propagate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyFileToOutput(string sourcePath)
        {
            if (System.IO.Directory.Exists(baseDirectory))
            {
                System.IO.File.Copy(sourcePath, System.IO.Path.Combine(baseDirectory, System.IO.Path.GetFileName(sourcePath)), true);
                return SyvoMex.HRESULT.S_OK;
            }
            else
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// Adds the file named by an element's attribute to a fixed folder inside the zip. The
        /// ContainsEntry check keeps the folder entry from being added twice when this runs for
        /// several elements on the same archive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AddShapeToArchive(System.Xml.XmlElement element, Ionic.Zip.ZipFile zip)
        {
            string archiveFolder = Resources3.StringTable.GetString2(73906);
            if (!zip.ContainsEntry(archiveFolder))
            { zip.AddDirectoryByName(archiveFolder); }

            // The path is plain concatenation of baseDirectory, a separator string and the
            // attribute value, with no Path.Combine.
            string path = baseDirectory + Resources3.StringTable.GetString2(64546) + element.GetAttribute(Resources3.StringTable.GetString2(35044));
            // A file that does not exist on disk is skipped with no error, leaving the archive
            // without it.
            if (System.IO.File.Exists(path))
            {
                zip.AddFile(path, archiveFolder);
            }
        }

        /// <summary>
        /// Passes the element, source, the destination with a fixed suffix, baseDirectory and the
        /// same attribute name AddShapeToArchive reads on to CopyReferencedFile, and returns its
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override SyvoMex.HRESULT ImportShapeFile(ref System.Xml.XmlElement element, string source, string destination, int option = 0)
        {
            return CopyReferencedFile(ref element, source, destination + Resources3.StringTable.GetString2(73922), baseDirectory, Resources3.StringTable.GetString2(35044), option);
        }
    }
}
