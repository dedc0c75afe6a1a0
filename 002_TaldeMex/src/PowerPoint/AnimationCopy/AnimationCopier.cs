/*
 * Copies animation settings from one PowerPoint effect object onto another through Office interop;
 * in every copy method the first argument is the target and the second the source. CopyBehavior
 * copies the shared behavior flags, then switches on the target's animation type to copy motion,
 * color, scale, rotation, property, command, filter or set data, and ends with CopyTiming.
 * ApplyEffectInformation rebuilds an effect through the sequence's conversion methods, then copies
 * dim color and sound, using TryResolveSoundFile to find sound files. Most property copies sit in
 * their own try block, so one failing COM property does not stop the rest.
 */
namespace PowerPoint.AnimationCopy;

using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using Conversion;
using MotionPathEditing;
using OfficeFeatures;
using Resources3;
using SlideAnimation;
using ColorFormat = Microsoft.Office.Interop.PowerPoint.ColorFormat;
using EffectParameters = Microsoft.Office.Interop.PowerPoint.EffectParameters;

internal partial class AnimationCopier
{
    /// <summary>
    /// Copies behavior b onto behavior a. Writes happen only when values differ. Accumulate and
    /// Additive are copied first, each in its own guard. The switch uses the target's Type, not the
    /// source's. The outer try covers the switch and the final CopyTiming call, so an exception
    /// that escapes any case also skips the timing copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyBehavior(AnimationBehavior a, AnimationBehavior b)
    {
        // A failure here is swallowed so Additive and the type-specific data are still copied.
        try
        {
            if (a.Accumulate != b.Accumulate)
            {
                a.Accumulate = b.Accumulate;
            }
        }
        catch (SystemException ex)
        {
        }

        try
        {
            if (a.Additive != b.Additive)
            {
                a.Additive = b.Additive;
            }
        }
        catch (SystemException ex2)
        {
        }

        try
        {
            // Dispatch uses a.Type. Types not listed fall through with nothing type-specific
            // copied, and only the timing is copied.
            switch (a.Type)
            {
            case MsoAnimType.msoAnimTypeMotion:
                // Any exception left over from the motion copy is caught here, so the method still
                // goes on to CopyTiming.
                try
                {
                    // The whole path string is copied only when the source has a non-empty path
                    // and either the path or the timing speed differs. In every other case,
                    // including an empty source path, the separate By, From and To components are
                    // copied instead.
                    if (b.MotionEffect.Path != string.Empty &&
                        (a.MotionEffect.Path != b.MotionEffect.Path || 
                            b.Timing.Speed != a.Timing.Speed))
                    {
                        try
                        {
                            // If the source timing speed is exactly -1, the source path goes
                            // through MotionPathEditor.NormalizePath before it is assigned. Any
                            // other speed copies the path string as it is.
                            if (b.Timing.Speed == -1f)
                            {
                                MotionPathEditor pathEditor = new MotionPathEditor(b.MotionEffect.Path);
                                a.MotionEffect.Path = pathEditor.NormalizePath();
                            }
                            else
                            {
                                a.MotionEffect.Path = b.MotionEffect.Path;
                            }
                        }
                        catch (SystemException ex3)
                        {
                            // If normalizing or assigning fails, the raw source path is assigned
                            // once more. A second failure goes to the enclosing catch.
                            a.MotionEffect.Path = b.MotionEffect.Path;
                        }
                    }
                    else
                    {
                        // Each coordinate has its own guard. When the comparison or write fails,
                        // the catch tries the write one more time, and a second failure is caught
                        // by the motion case's outer try.
                        try
                        {
                            if (a.MotionEffect.ByX != b.MotionEffect.ByX)
                            {
                                a.MotionEffect.ByX = b.MotionEffect.ByX;
                            }
                        }
                        catch (SystemException ex4)
                        {
                            a.MotionEffect.ByX = b.MotionEffect.ByX;
                        }

                        try
                        {
                            if (a.MotionEffect.ByY != b.MotionEffect.ByY)
                            {
                                a.MotionEffect.ByY = b.MotionEffect.ByY;
                            }
                        }
                        catch (SystemException ex5)
                        {
                            a.MotionEffect.ByY = b.MotionEffect.ByY;
                        }

                        try
                        {
                            if (a.MotionEffect.FromX != b.MotionEffect.FromX)
                            {
                                a.MotionEffect.FromX = b.MotionEffect.FromX;
                            }
                        }
                        catch (SystemException ex6)
                        {
                            a.MotionEffect.FromX = b.MotionEffect.FromX;
                        }

                        try
                        {
                            if (a.MotionEffect.FromY != b.MotionEffect.FromY)
                            {
                                a.MotionEffect.FromY = b.MotionEffect.FromY;
                            }
                        }
                        catch (SystemException ex7)
                        {
                            a.MotionEffect.FromY = b.MotionEffect.FromY;
                        }

                        try
                        {
                            if (a.MotionEffect.ToX != b.MotionEffect.ToX)
                            {
                                a.MotionEffect.ToX = b.MotionEffect.ToX;
                            }
                        }
                        catch (SystemException ex8)
                        {
                            a.MotionEffect.ToX = b.MotionEffect.ToX;
                        }

                        try
                        {
                            if (a.MotionEffect.ToY != b.MotionEffect.ToY)
                            {
                                a.MotionEffect.ToY = b.MotionEffect.ToY;
                            }
                        }
                        catch (SystemException ex9)
                        {
                            a.MotionEffect.ToY = b.MotionEffect.ToY;
                        }
                    }
                }
                catch (SystemException ex10)
                {
                }

                break;
            // These calls have no local try, so a color exception goes to the method's outer catch
            // and the timing copy is skipped.
            case MsoAnimType.msoAnimTypeColor:
                this.CopyColorFormat(a.ColorEffect.From, b.ColorEffect.From);
                this.CopyColorFormat(a.ColorEffect.To, b.ColorEffect.To);
                break;
            // X and Y are handled in separate try blocks, so a failure on one axis does not block
            // the other.
            case MsoAnimType.msoAnimTypeScale:
                try
                {
                    // ByX is copied first because the test below reads the target's ByX after it
                    // has been updated.
                    if (a.ScaleEffect.ByX != b.ScaleEffect.ByX)
                    {
                        a.ScaleEffect.ByX = b.ScaleEffect.ByX;
                    }

                    // If the copied ByX is not 100 and the From/To pair differs from the source,
                    // the target is rebuilt as a From-100 scale to ByX. For example, ByX 150 with
                    // source FromX 80 and ToX 120 gives target FromX 100 and ToX 150. Otherwise
                    // the source ToX and FromX are copied as they are.
                    if (a.ScaleEffect.ByX != 100f &&
                        (a.ScaleEffect.FromX != b.ScaleEffect.FromX || a.ScaleEffect.ToX != b.ScaleEffect.ToX))
                    {
                        a.ScaleEffect.FromX = 100f;
                        a.ScaleEffect.ToX = a.ScaleEffect.ByX;
                    }
                    else
                    {
                        try
                        {
                            a.ScaleEffect.ToX = b.ScaleEffect.ToX;
                        }
                        catch (SystemException ex11)
                        {
                            a.ScaleEffect.ToX = b.ScaleEffect.ToX;
                        }

                        try
                        {
                            a.ScaleEffect.FromX = b.ScaleEffect.FromX;
                        }
                        catch (SystemException ex12)
                        {
                            a.ScaleEffect.FromX = b.ScaleEffect.FromX;
                        }
                    }
                }
                catch (SystemException ex13)
                {
                }

                try
                {
                    // This is the same rule as the X axis, applied to ByY, FromY and ToY. Here
                    // From is written before To.
                    if (a.ScaleEffect.ByY != b.ScaleEffect.ByY)
                    {
                        a.ScaleEffect.ByY = b.ScaleEffect.ByY;
                    }

                    if (a.ScaleEffect.ByY != 100f &&
                        (a.ScaleEffect.FromY != b.ScaleEffect.FromY || a.ScaleEffect.ToY != b.ScaleEffect.ToY))
                    {
                        a.ScaleEffect.FromY = 100f;
                        a.ScaleEffect.ToY = a.ScaleEffect.ByY;
                    }
                    else
                    {
                        try
                        {
                            a.ScaleEffect.FromY = b.ScaleEffect.FromY;
                        }
                        catch (SystemException ex14)
                        {
                            a.ScaleEffect.FromY = b.ScaleEffect.FromY;
                        }

                        try
                        {
                            a.ScaleEffect.ToY = b.ScaleEffect.ToY;
                        }
                        catch (SystemException ex15)
                        {
                            a.ScaleEffect.ToY = b.ScaleEffect.ToY;
                        }
                    }
                }
                catch (SystemException ex16)
                {
                }

                break;
            // From, By and To are each copied on their own, so a failure on one still lets the
            // other two be tried.
            case MsoAnimType.msoAnimTypeRotation:
                try
                {
                    if (a.RotationEffect.From != b.RotationEffect.From)
                    {
                        a.RotationEffect.From = b.RotationEffect.From;
                    }
                }
                catch (SystemException ex17)
                {
                    a.RotationEffect.From = b.RotationEffect.From;
                }

                try
                {
                    if (a.RotationEffect.By != b.RotationEffect.By)
                    {
                        a.RotationEffect.By = b.RotationEffect.By;
                    }
                }
                catch (SystemException ex18)
                {
                    a.RotationEffect.By = b.RotationEffect.By;
                }

                try
                {
                    if (a.RotationEffect.To != b.RotationEffect.To)
                    {
                        a.RotationEffect.To = b.RotationEffect.To;
                    }
                }
                catch (SystemException ex19)
                {
                    a.RotationEffect.To = b.RotationEffect.To;
                }

                break;
            case MsoAnimType.msoAnimTypeProperty:
                try
                {
                    if (a.PropertyEffect.Property != b.PropertyEffect.Property)
                    {
                        a.PropertyEffect.Property = b.PropertyEffect.Property;
                    }
                }
                catch (SystemException ex20)
                {
                    a.PropertyEffect.Property = b.PropertyEffect.Property;
                }

                // Keyframe points take priority. When the source has at least one point, the
                // points are synchronized and From/To are not touched. With zero points, the plain
                // From and To values are copied.
                if (b.PropertyEffect.Points.Count > 0)
                {
                    this.CopyAnimationPoints(a.PropertyEffect.Points, b.PropertyEffect.Points);
                }
                else
                {
                    try
                    {
                        if (a.PropertyEffect.From != b.PropertyEffect.From)
                        {
                            a.PropertyEffect.From = b.PropertyEffect.From;
                        }
                    }
                    catch (SystemException ex21)
                    {
                        a.PropertyEffect.From = b.PropertyEffect.From;
                    }

                    try
                    {
                        if (a.PropertyEffect.To != b.PropertyEffect.To)
                        {
                            a.PropertyEffect.To = b.PropertyEffect.To;
                        }
                    }
                    catch (SystemException ex22)
                    {
                        a.PropertyEffect.To = b.PropertyEffect.To;
                    }
                }

                break;
            // Command text, command type and bookmark are each copied with one retry in the catch.
            case MsoAnimType.msoAnimTypeCommand:
                try
                {
                    if (a.CommandEffect.Command != b.CommandEffect.Command)
                    {
                        a.CommandEffect.Command = b.CommandEffect.Command;
                    }
                }
                catch (SystemException ex23)
                {
                    a.CommandEffect.Command = b.CommandEffect.Command;
                }

                try
                {
                    if (a.CommandEffect.Type != b.CommandEffect.Type)
                    {
                        a.CommandEffect.Type = b.CommandEffect.Type;
                    }
                }
                catch (SystemException ex24)
                {
                    a.CommandEffect.Type = b.CommandEffect.Type;
                }

                try
                {
                    if (a.CommandEffect.bookmark != b.CommandEffect.bookmark)
                    {
                        a.CommandEffect.bookmark = b.CommandEffect.bookmark;
                    }
                }
                catch (SystemException ex25)
                {
                    a.CommandEffect.bookmark = b.CommandEffect.bookmark;
                }

                break;
            case MsoAnimType.msoAnimTypeFilter:
                try
                {
                    // Reveal and Type are copied before Subtype, so the subtype is applied to a
                    // filter that already has the source's type.
                    if (a.FilterEffect.Reveal != b.FilterEffect.Reveal)
                    {
                        a.FilterEffect.Reveal = b.FilterEffect.Reveal;
                    }
                }
                catch (SystemException ex26)
                {
                    a.FilterEffect.Reveal = b.FilterEffect.Reveal;
                }

                try
                {
                    if (a.FilterEffect.Type != b.FilterEffect.Type)
                    {
                        a.FilterEffect.Type = b.FilterEffect.Type;
                    }
                }
                catch (SystemException ex27)
                {
                    a.FilterEffect.Reveal = b.FilterEffect.Reveal;
                }

                // Subtype is copied for every source filter type except the six listed here.
                if (b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve && 
                    b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade && 
                    b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage && 
                    b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate && 
                    b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge && 
                    b.FilterEffect.Type != MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch)
                {
                    try
                    {
                        if (a.FilterEffect.Subtype != b.FilterEffect.Subtype)
                        {
                            a.FilterEffect.Subtype = b.FilterEffect.Subtype;
                        }
                    }
                    catch (SystemException ex28)
                    {
                        a.FilterEffect.Subtype = b.FilterEffect.Subtype;
                    }
                }

                break;
            // The property is copied before the target value, so To is assigned against the copied
            // property.
            case MsoAnimType.msoAnimTypeSet:
                try
                {
                    if (a.SetEffect.Property != b.SetEffect.Property)
                    {
                        a.SetEffect.Property = b.SetEffect.Property;
                    }
                }
                catch (SystemException ex29)
                {
                    a.SetEffect.Property = b.SetEffect.Property;
                }

                try
                {
                    if (a.SetEffect.To != b.SetEffect.To)
                    {
                        a.SetEffect.To = b.SetEffect.To;
                    }
                }
                catch (SystemException ex30)
                {
                    a.SetEffect.To = b.SetEffect.To;
                }

                break;
            }

            // This runs after every case, so timing is copied whatever the animation type. It is
            // skipped only when an exception reaches the outer catch.
            this.CopyTiming(a.Timing, b.Timing);
        }
        catch (SystemException ex31)
        {
        }
    }

    /// <summary>
    /// Applies the settings in d to effect b through sequence a. The conversion calls return an
    /// effect that replaces b, which is why b is passed by ref: the caller ends up holding the
    /// converted effect. After the conversions, the dim color and sound are copied from d into c.
    /// Any failure is swallowed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void ApplyEffectInformation(Sequence a, ref Effect b, EffectInformation c, EffectInformation d)
    {
        try
        {
            // Build-by-level is applied only when the value lies between the all-levels and
            // fifth-level enum members. Values outside that range leave the effect unconverted.
            if (d.BuildByLevelEffect >= MsoAnimateByLevel.msoAnimateTextByAllLevels && d.BuildByLevelEffect <= MsoAnimateByLevel.msoAnimateTextByFifthLevel)
            {
                b = a.ConvertToBuildLevel(b, d.BuildByLevelEffect);
            }

            // The background conversion is applied only for msoTrue. False and other tri-state
            // values leave the effect as it is.
            if (d.AnimateBackground == MsoTriState.msoTrue)
            {
                b = a.ConvertToAnimateBackground(b, d.AnimateBackground);
            }

            // Mixed is treated as "no single text unit", and every other value is applied.
            if (d.TextUnitEffect != MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed)
            {
                b = a.ConvertToTextUnitEffect(b, d.TextUnitEffect);
            }

            // The dim conversion is given black as a BGR hex color that is not a scheme color. The
            // actual dim color is then copied from d. That copy has its own guard, so a color
            // failure does not skip the sound copy.
            if (d.AfterEffect == MsoAnimAfterEffect.msoAnimAfterEffectDim)
            {
                b = a.ConvertToAfterEffect(b, MsoAnimAfterEffect.msoAnimAfterEffectDim, ColorMatcher.ToBgrHex(Color.Black), PpColorSchemeIndex.ppNotSchemeColor);
                try
                {
                    this.CopyColorFormat(c.Dim, d.Dim);
                }
                catch (SystemException ex)
                {
                }
            }

            try
            {
                // The sound is copied only when both SoundEffect objects report a non-null
                // Application.
                if (c.SoundEffect.Application != null && d.SoundEffect.Application != null)
                {
                    this.CopySoundEffect(c.SoundEffect, d.SoundEffect);
                }
            }
            catch (SystemException ex2)
            {
            }
        }
        catch (SystemException ex3)
        {
        }
    }

    /// <summary>
    /// Copies effect parameters b onto a, one property per guard, so unsupported parameters for a
    /// given effect fail silently and the others are still copied. Color2 is copied last through
    /// CopyColorFormat.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopyEffectParameters(EffectParameters a, EffectParameters b)
    {
        try
        {
            if (a.Amount != b.Amount)
            {
                a.Amount = b.Amount;
            }
        }
        catch (SystemException ex)
        {
        }

        try
        {
            if (a.Direction != b.Direction)
            {
                a.Direction = b.Direction;
            }
        }
        catch (SystemException ex2)
        {
        }

        try
        {
            if (a.FontName != b.FontName)
            {
                a.FontName = b.FontName;
            }
        }
        catch (SystemException ex3)
        {
        }

        try
        {
            if (a.Relative != b.Relative)
            {
                a.Relative = b.Relative;
            }
        }
        catch (SystemException ex4)
        {
        }

        try
        {
            if (a.Size != b.Size)
            {
                a.Size = b.Size;
            }
        }
        catch (SystemException ex5)
        {
        }

        try
        {
            this.CopyColorFormat(a.Color2, b.Color2);
        }
        catch (SystemException ex6)
        {
        }
    }

    /// <summary>
    /// Copies play settings c onto b. In the default mode only HideWhileNotPlaying is copied. In
    /// any other mode all seven settings are copied, each in its own guard, so one rejected setting
    /// does not block the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopyPlaySettings(PlaySettingsMode a, PlaySettings b, PlaySettings c)
    {
        PlaySettingsMode uID = a;
        if (uID == default(PlaySettingsMode))
        {
            try
            {
                b.HideWhileNotPlaying = c.HideWhileNotPlaying;
            }
            catch (SystemException ex)
            {
            }
        }
        else
        {
            try
            {
                b.ActionVerb = c.ActionVerb;
            }
            catch (SystemException ex2)
            {
            }

            try
            {
                b.HideWhileNotPlaying = c.HideWhileNotPlaying;
            }
            catch (SystemException ex3)
            {
            }

            try
            {
                b.LoopUntilStopped = c.LoopUntilStopped;
            }
            catch (SystemException ex4)
            {
            }

            try
            {
                b.PauseAnimation = c.PauseAnimation;
            }
            catch (SystemException ex5)
            {
            }

            try
            {
                b.PlayOnEntry = c.PlayOnEntry;
            }
            catch (SystemException ex6)
            {
            }

            try
            {
                b.RewindMovie = c.RewindMovie;
            }
            catch (SystemException ex7)
            {
            }

            try
            {
                b.StopAfterSlides = c.StopAfterSlides;
            }
            catch (SystemException ex8)
            {
            }
        }
    }

    /// <summary>
    /// Looks for a file named a in the folder made from the application's path plus a string-table
    /// entry. The name comparison ignores case, through ToUpper on both sides. On the first match,
    /// a is replaced with the combined full path and the method returns true. When the folder is
    /// missing or nothing matches, a is left unchanged and the result is false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool TryResolveSoundFile(ref string a)
    {
        string path = AnimationStore.CurrentAnimation.Application.Path + StringTable.GetString2(68532);
        if (Directory.Exists(path))
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            FileInfo[] files = directoryInfo.GetFiles();
            foreach (FileInfo fileInfo in files)
            {
                if (fileInfo.Name.ToUpper() == a.ToUpper())
                {
                    a = SlideAnimator.CombinePath(path, a);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Copies sound b onto a. File sounds are resolved by name through TryResolveSoundFile. The
    /// bare catch swallows every exception, not only SystemException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopySoundEffect(SoundEffect a, SoundEffect b)
    {
        try
        {
            if (b.Type == PpSoundEffectType.ppSoundFile)
            {
                string soundName = b.Name;
                // The return value is ignored. File.Exists below decides the branch, whether or
                // not the name was changed to a full path.
                TryResolveSoundFile(ref soundName);
                if (!File.Exists(soundName))
                {
                    // When no file exists at the resolved name, the active presentation is saved
                    // and only the name is assigned. An existing file is imported into the target
                    // sound.
                    AnimationStore.CurrentAnimation.Application.ActivePresentation.Save();
                    a.Name = soundName;
                }
                else
                {
                    a.ImportFromFile(soundName);
                }
            }
            else if (b.Type == PpSoundEffectType.ppSoundStopPrevious)
            {
                a.Type = b.Type;
            }
            else if (a.Type != b.Type)
            {
                a.Type = b.Type;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Copies color b onto a. For RGB sources the RGB value is copied, and for scheme sources the
    /// scheme index; any other color type copies no color value. Brightness is copied only when the
    /// feature gate reports ColorBrightness as available. A failure in the color value itself is
    /// not caught here and propagates to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopyColorFormat(ColorFormat a, ColorFormat b)
    {
        if (b.Type == MsoColorType.msoColorTypeRGB && a.RGB != b.RGB)
        {
            a.RGB = b.RGB;
        }
        else if (b.Type == MsoColorType.msoColorTypeScheme && a.SchemeColor != b.SchemeColor)
        {
            a.SchemeColor = b.SchemeColor;
        }

        try
        {
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.ColorBrightness) && a.Brightness != b.Brightness)
            {
                _ = b.Brightness;
                a.Brightness = b.Brightness;
            }
        }
        catch (SystemException ex)
        {
        }
    }

    /// <summary>
    /// Copies timing b onto a in two guarded groups. Trigger settings come first, and a failure
    /// there does not stop the duration, repeat and easing copy. In the second group, an exception
    /// skips every property after the one that failed, except for Speed, which has its own guard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopyTiming(Timing a, Timing b)
    {
        try
        {
            if (a.TriggerType != b.TriggerType)
            {
                a.TriggerType = b.TriggerType;
            }

            // This checks the target's trigger type after the update above, so the trigger shape
            // or bookmark that gets copied matches the copied trigger type.
            if (a.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
            {
                a.TriggerShape = b.TriggerShape;
            }
            else if (a.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnMediaBookmark)
            {
                a.TriggerBookmark = b.TriggerBookmark;
            }
        }
        catch (SystemException ex)
        {
        }

        try
        {
            // Bounce settings are copied only when the feature gate reports BounceEnd as
            // available.
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.BounceEnd))
            {
                if (a.BounceEnd != b.BounceEnd)
                {
                    a.BounceEnd = b.BounceEnd;
                }

                if (a.BounceEndIntensity != b.BounceEndIntensity)
                {
                    a.BounceEndIntensity = b.BounceEndIntensity;
                }
            }

            if (a.Duration != b.Duration)
            {
                a.Duration = b.Duration;
            }

            if (a.AutoReverse != b.AutoReverse)
            {
                a.AutoReverse = b.AutoReverse;
            }

            // Any negative source repeat count is written as 9999. For example, a source value of
            // -1 gives a target RepeatCount of 9999. Non-negative counts are copied only when they
            // differ.
            if (b.RepeatCount < 0)
            {
                a.RepeatCount = 9999;
            }
            else if (a.RepeatCount != b.RepeatCount)
            {
                a.RepeatCount = b.RepeatCount;
            }

            if (a.RepeatDuration != b.RepeatDuration)
            {
                a.RepeatDuration = b.RepeatDuration;
            }

            if (a.Restart != b.Restart)
            {
                a.Restart = b.Restart;
            }

            if (a.RewindAtEnd != b.RewindAtEnd)
            {
                a.RewindAtEnd = b.RewindAtEnd;
            }

            if (a.SmoothEnd != b.SmoothEnd)
            {
                a.SmoothEnd = b.SmoothEnd;
            }

            if (a.SmoothStart != b.SmoothStart)
            {
                a.SmoothStart = b.SmoothStart;
            }

            // The speed write is isolated so a rejected speed does not skip acceleration,
            // deceleration and trigger delay.
            try
            {
                if (a.Speed != b.Speed)
                {
                    a.Speed = b.Speed;
                }
            }
            catch
            {
            }

            if (a.Accelerate != b.Accelerate)
            {
                a.Accelerate = b.Accelerate;
            }

            if (a.Decelerate != b.Decelerate)
            {
                a.Decelerate = b.Decelerate;
            }

            if (a.TriggerDelayTime != b.TriggerDelayTime)
            {
                a.TriggerDelayTime = b.TriggerDelayTime;
            }
        }
        catch (SystemException ex2)
        {
        }
    }

    /// <summary>
    /// Makes the point list a match the length of b, then copies every point. An empty source
    /// leaves a untouched. The collections are 1-based. Failures from Delete or Add are not caught
    /// here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void CopyAnimationPoints(AnimationPoints a, AnimationPoints b)
    {
        if (b.Count <= 0)
        {
            return;
        }

        // Extra target points are removed from the end. For example, with 5 target points and 3
        // source points, num is 2, so a[5] and then a[4] are deleted, because a.Count drops after
        // each deletion.
        if (a.Count > b.Count)
        {
            int num = a.Count - b.Count;
            while (num-- > 0)
            {
                a[a.Count].Delete();
            }
        }
        else if (a.Count < b.Count)
        {
            // Missing points are added at the end with Add(-1) and filled straight away from the
            // matching source index. For example, with 2 target and 4 source points, new points 3
            // and 4 take b[3] and b[4].
            for (int i = a.Count + 1; i <= b.Count; i++)
            {
                AnimationPoint animationPoint = a.Add(-1);
                this.CopyAnimationPoint(animationPoint, b[i]);
            }
        }

        // Every index from 1 to b.Count is copied here, including points that were just added and
        // filled.
        for (int j = 1; j <= b.Count; j++)
        {
            this.CopyAnimationPoint(a[j], b[j]);
        }
    }

    /// <summary>
    /// Copies a point's Time, Value and Formula in that order. Each write is retried once in its
    /// catch, and a second failure propagates to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyAnimationPoint(AnimationPoint a, AnimationPoint b)
    {
        try
        {
            if (a.Time != b.Time)
            {
                a.Time = b.Time;
            }
        }
        catch
        {
            a.Time = b.Time;
        }

        try
        {
            if (a.Value != b.Value)
            {
                a.Value = b.Value;
            }
        }
        catch
        {
            a.Value = b.Value;
        }

        try
        {
            if (a.Formula != b.Formula)
            {
                a.Formula = b.Formula;
            }
        }
        catch
        {
            a.Formula = b.Formula;
        }
    }
}
