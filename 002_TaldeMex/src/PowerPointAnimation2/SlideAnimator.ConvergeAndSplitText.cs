/*
 * Builds PowerPoint animations for a selected range. One routine makes every shape in the range
 * zoom and move toward the last shape. Another turns each run of digits in a text shape into a box
 * that counts through the values. Each effect is first looked up by group in an animation XML
 * stream or file, and a default effect is added to the slide's main sequence only when none is
 * found. ConvergeShapes hands the sequential mode to ConvergeShapesChained, and ProcessTextShapes
 * passes each shape that holds text to SplitNumberedText.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using System.Xml.Linq;
using Microsoft.Office.Core;
using SyvoMex;
using Layout;
using PowerPointTools2;
using ShapeArrangement;
using AnimationDemo;
using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;
using AnimationGroup = SlideAnimation.SlideAnimator.AnimationGroup;
using ColorKind = SlideAnimation.SlideAnimator.ColorChoice.ColorKind;

namespace PowerPointAnimation2
{
    partial class SlideAnimator
    {
        /// <summary>
        /// Makes the last shape in the range the target. The target gets one main effect started on
        /// page click, and every other shape gets a zoom effect started with the previous one, plus
        /// a motion path ending at the target's centre. A stream takes priority over a file name;
        /// with no stream and an empty file name the built-in effects are used. The method returns
        /// S_FAILED only when no main effect can be found or added, and TriggerOntrigger is handed
        /// off before any effect is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static HRESULT ConvergeShapes(AnimationDirection eMode, ShapeRange oShapes, string szFile = "", System.IO.Stream oStream = null)
        {
            // This flag is only forwarded to the chained variant; this method checks oStream
            // directly wherever it needs to.
            var bUseCustomAnimation = (oStream != null);
            // COM collections are one-based, so oShapes[oShapes.Count] is the last shape of the
            // range. Motion offsets are divided by the slide size, not by the target's size.
            var oSlide = oShapes.Parent as Slide; var oMaxShape = oShapes[oShapes.Count]; PowerPointHelpers.StartUndoEntry(); var oMaxShapeSize = PowerPointHelpers.GetSlideSize();
            var oMaxShapeCenter = GeometryHelper.GetShapeCenter(oMaxShape);
            if (eMode == AnimationDirection.TriggerOntrigger) return ConvergeShapesChained(oShapes, bUseCustomAnimation, szFile, oStream);

            Microsoft.Office.Interop.PowerPoint.Effect oMainAnimation = null;
            if (oStream != null) oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
                oStream,
                new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSource, 0),
                      1, oMaxShape, null);
            else if (szFile != "") oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
            szFile,
                new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSource, 0),
                      1, oMaxShape, null);

            if (oMainAnimation == null) oMainAnimation = SlideAnimation2.ShapeAnimator.GetInstance()
                .AddZoomEffectWithPoints(oSlide, oMaxShape, false);
            if (oMainAnimation == null) return HRESULT.S_FAILED;
            // The main effect is the click that starts the whole group; the shape effects below
            // are set to With Previous so they run alongside it.
            oMainAnimation.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;

            // Collects the moving shapes' effects so that delays can be spread across them after
            // the loop.
            List<Microsoft.Office.Interop.PowerPoint.Effect> lstCustomAnimationinfos = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            // The target is skipped by reference, so a one-shape range adds only the main effect.
            foreach (Shape oTmp in oShapes)
                if (oMaxShape != oTmp)
                {
                    var oTmpPos = GeometryHelper.GetShapeCenter(oTmp);
                    // PowerPoint motion paths are measured in fractions of the slide width and
                    // height, so the offset from this shape's centre to the target's centre is
                    // divided by the slide size. For example, centres at x 200 and 600 on a
                    // 960-point-wide slide give (600 - 200) / 960 ≈ 0.417. The invariant culture
                    // keeps the decimal point a dot in every locale.
                    string oPath = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094),
                        (oMaxShapeCenter.X - oTmpPos.X) / oMaxShapeSize.Width, (oMaxShapeCenter.Y - oTmpPos.Y) / oMaxShapeSize.Height);
                    Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                    if (oStream != null) effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
                       oStream,
                       new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSp, 0),
                             1, oTmp, null);
                    else if (szFile != "") effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
                    szFile,
                       new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSp, 0),
                             1, oTmp, null);
                    // Zoom is the fallback when the stream or file yields no Sp_ScaleSp effect for
                    // this shape.
                    if (effect == null) effect = oSlide.TimeLine.MainSequence.AddEffect(oTmp, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom);
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                    // The motion is added as an extra behavior of the same effect, with no delay
                    // and the effect's own duration, so the shape zooms and travels together and
                    // arrives when the zoom ends.
                    var oNewAnimation = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                    oNewAnimation.MotionEffect.Path = oPath;
                    oNewAnimation.Timing.TriggerDelayTime = 0;
                    oNewAnimation.Timing.Duration = effect.Timing.Duration;
                    lstCustomAnimationinfos.Add(effect);
                }
            if (lstCustomAnimationinfos.Count > 0)
            {
                // The span passed to ApplyStaggeredDelays is 0.1 per moving shape, so 4 shapes
                // give 0.4. The last argument is 1 for TriggerOnOrder and 2 for TriggerOnOrderDes;
                // any other mode leaves all shapes starting together.
                if (eMode == AnimationDirection.TriggerOnOrder) AnimationSettingsForm.ApplyStaggeredDelays(lstCustomAnimationinfos, 0, 0.1f * lstCustomAnimationinfos.Count, 1);
                else if (eMode == AnimationDirection.TriggerOnOrderDes) AnimationSettingsForm.ApplyStaggeredDelays(lstCustomAnimationinfos, 0, 0.1f * lstCustomAnimationinfos.Count, 2);
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Sequential form. For each shape other than the last, the target first gets a new main
        /// effect, then that shape gets its zoom-and-move effect, so the sequence alternates
        /// target, shape, target, shape. The target therefore receives one effect per other shape,
        /// and a one-shape range adds nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static HRESULT ConvergeShapesChained(ShapeRange oShapes, bool bUseCustomAnimation, string szFile = "", System.IO.Stream oStream = null)
        {
            var oSlide = oShapes.Parent as Slide; var oMaxShape = oShapes[oShapes.Count]; PowerPointHelpers.StartUndoEntry(); var oMaxShapeSize = PowerPointHelpers.GetSlideSize();
            var oMaxShapeCenter = GeometryHelper.GetShapeCenter(oMaxShape);
            foreach (Shape oTmp in oShapes)
                if (oMaxShape != oTmp)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect oMainAnimation = null;
                    if (oStream != null) oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
                       oStream,
                       new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSource, 0),
                             1, oMaxShape, null);
                    else if (szFile != "") oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
                    szFile,
                       new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSource, 0),
                             1, oMaxShape, null);
                    if (oMainAnimation == null) oMainAnimation = SlideAnimation2.ShapeAnimator.GetInstance().AddZoomEffectWithPoints(oSlide, oMaxShape, false);

                    // After Previous on both effects chains each step behind the one before it, so
                    // no further click is needed once the sequence starts.
                    oMainAnimation.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    var oTmpPos = GeometryHelper.GetShapeCenter(oTmp);
                    // This is the same slide-relative offset as in ConvergeShapes, measured
                    // against the target centre taken once before the loop.
                    string oPath = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094),
                        (oMaxShapeCenter.X - oTmpPos.X) / oMaxShapeSize.Width, (oMaxShapeCenter.Y - oTmpPos.Y) / oMaxShapeSize.Height);

                    Microsoft.Office.Interop.PowerPoint.Effect effect2 = null;
                    if (oStream != null) effect2 = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
                        oStream,
                        new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSp, 0),
                             1, oTmp, null);
                    else if (szFile != "") effect2 = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
                     szFile,
                        new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_ScaleSp, 0),
                             1, oTmp, null);
                    if (effect2 == null) effect2 = oSlide.TimeLine.MainSequence.AddEffect(oTmp, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom);
                    effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    // The motion rides on the zoom effect with zero delay and matching duration,
                    // as in ConvergeShapes.
                    var oNewAnimation = effect2.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion);
                    oNewAnimation.MotionEffect.Path = oPath;
                    oNewAnimation.Timing.TriggerDelayTime = 0;
                    oNewAnimation.Timing.Duration = effect2.Timing.Duration;
                }
             return HRESULT.S_OK;
        }

        /// <summary>
        /// Shapes without a text frame, or whose frame holds no text, are passed over untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static HRESULT ProcessTextShapes(AnimationDirection eMode, ShapeRange oSel, string szFile = ""  , System.IO.Stream oStream = null)
        {
            var eReturn = HRESULT.S_OK;
            foreach (Shape shapeNumber in oSel)
                if (shapeNumber.HasTextFrame == MsoTriState.msoTrue && shapeNumber.TextFrame.HasText == MsoTriState.msoTrue)
                    if (SplitNumberedText(eMode, shapeNumber, shapeNumber.TextFrame.TextRange, szFile ,  oStream) == HRESULT.S_OK) eReturn = HRESULT.S_OK;

            return eReturn;
        }

        /// <summary>
        /// Replaces each run of digits in the shape's text with a text box listing every value from
        /// 0 up to that number, or back down. The text around the numbers goes into separate boxes,
        /// the counters are tagged, and then the original shape is deleted. Text with no digits
        /// creates nothing and the shape stays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static HRESULT SplitNumberedText(AnimationDirection eMode, Shape Shp1, TextRange trOld,string szFile = "" , System.IO.Stream oStream = null )
        {
            Slide pptSlide = null; pptSlide = PowerPointHelpers.GetOwningSlide(Shp1);
            string szText = trOld.Text; string bs = ""; List<KeyValuePair<string, int>> lstNumberPos = new List<KeyValuePair<string, int>>();
            // Each entry pairs a digit run with the zero-based index just past its last digit.
            // Only '0' to '9' count, so signs, decimal points and other numeral characters end a
            // run. For example, "Ab12cd345" records ("12", 4) while scanning. A run that reaches
            // the end of the text, here "345", is added after the loop with 9.
            var No = 0; foreach (var ch in szText) { if (Convert.ToInt32(ch) >= '0' && Convert.ToInt32(ch) <= '9') bs = bs + ch; else if (bs != "") { lstNumberPos.Add(new KeyValuePair<string, int>(bs, No)); bs = ""; } No++; }
            if (bs != "") { lstNumberPos.Add(new KeyValuePair<string, int>(bs, No)); bs = ""; }
            // textStart holds the index where the previous number ended, so each piece of plain
            // text runs from there up to the next number. bShapeDeleted turns true once any
            // counter box is fully laid out.
            bool bShapeDeleted = false; int textStart = 0;
            foreach (var number in lstNumberPos)
            {
                // Converts the digit run to an int. A run larger than int.MaxValue is skipped.
                // numlen is the width that every frame is zero-padded to.
                // For example, 42 gives 2, so the frames run "00".."42". Values of one million or
                // more pad to their own digit count.
                int num; if (!int.TryParse(number.Key, out num)) continue;  int numlen = 1; if (num < 10) numlen = 1; else if (num < 100) numlen = 2; else if (num < 1000) numlen = 3; else if (num < 10000) numlen = 4; else if (num < 100000) numlen = 5; else if (num < 1000000) numlen = 6; else numlen = num.ToString().Length;
                // For ("12", 4), numStart is 2 and numEnd is 4, a half-open zero-based range; 1 is
                // added wherever it is passed to the one-based Characters.
                int numStart = (int)(number.Value - number.Key.Length); int numEnd = number.Value;
                // The surrounding text is split into separate text boxes: the text between the
                // previous number (or the start) and this one, and after the last number the rest,
                // so none of it is lost when the original shape is deleted later.
                if (numStart > textStart || numEnd < szText.Length)
                {
                    if (numStart > textStart)
                    {
                        // Characters is one-based, so this range starts just after the previous
                        // number and covers the text that comes before the digits.
                        var numAfter = trOld.Characters(textStart + 1, numStart - textStart);
                        var newShape = pptSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, numAfter.BoundLeft, numAfter.BoundTop, numAfter.BoundWidth, numAfter.BoundHeight);
                        newShape.TextFrame2.TextRange.Text = numAfter.Text; newShape.TextFrame2.TextRange.LanguageID = numAfter.LanguageID;
                        // The box is widened 5 points at a time until its text fits on one line,
                        // for at most 2000 steps (10000 points), so a piece that never fits stops
                        // growing.
                        int maxTry = 2000; while (ShapeArranger.GetInstance().CountLines(newShape) > 1 && maxTry > 0) { newShape.Width = newShape.Width + 5; maxTry--; }
                        // PickUp on the original shape followed by Apply copies that shape's
                        // formatting onto the new box.
                        numAfter.Select(); Shp1.PickUp(); newShape.Apply();
                    }
                    // KeyValuePair equality compares both the digits and the end index, and end
                    // indexes are distinct, so only the final number matches and the trailing text
                    // is cut once. Characters starts at number.Value + 1, the first character
                    // after the digits.
                    if (numEnd < szText.Length && number.Equals(lstNumberPos[lstNumberPos.Count - 1]))
                    {
                        var numAfter = trOld.Characters(number.Value + 1, szText.Length - numEnd);
                        var newShape = pptSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, numAfter.BoundLeft, numAfter.BoundTop, numAfter.BoundWidth, numAfter.BoundHeight);
                        newShape.TextFrame2.TextRange.Text = numAfter.Text; newShape.TextFrame2.TextRange.LanguageID = numAfter.LanguageID;
                        int maxTry = 2000; while (ShapeArranger.GetInstance().CountLines(newShape) > 1 && maxTry > 0) { newShape.Width = newShape.Width + 5; maxTry--; }
                        numAfter.Select(); Shp1.PickUp(); newShape.Apply();
                    }
                }
                // Moving textStart past the digits makes the next number's leading text begin
                // right after this one.
                textStart = numEnd;
                // The counter lists num + 1 values joined by a separator from the string table,
                // each zero-padded to numlen. For 12 in the increasing direction that is 00, 01 …
                // 12; any other mode gives 12 down to 00.
                var text = ""; if (eMode == AnimationDirection.Direction_Incrase) { for (int i = 0; i <= num; i++) { if (text == "") text = i.ToString().PadLeft(numlen, '0'); else text = text + Resources3.StringTable.GetString2(56770) + i.ToString().PadLeft(numlen, '0'); } }
                else { for (int i = num; i >= 0; i--) { if (text == "") text = i.ToString().PadLeft(numlen, '0'); else text = text + Resources3.StringTable.GetString2(56770) + i.ToString().PadLeft(numlen, '0'); } }
                // The digits' own bounding box places the counter box, and its centre is saved now
                // because the box is resized later.
                var oRange = trOld.Characters(numStart + 1, numEnd - numStart); var shapeCenter = new PointF(oRange.BoundLeft + oRange.BoundWidth / 2, oRange.BoundTop + oRange.BoundHeight / 2);
                var newShape1 = pptSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, oRange.BoundLeft, oRange.BoundTop, oRange.BoundWidth, oRange.BoundHeight);
                newShape1.TextFrame2.TextRange.Text = text;
                newShape1.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
                try
                {
                    // Font size, name and bold are taken from the whole original range, then the
                    // original shape's formatting is applied on top. With LineRuleWithin false,
                    // SpaceWithin is a value in points, here 0.
                    newShape1.TextFrame2.TextRange.Font.Size = trOld.Font.Size; newShape1.TextFrame2.TextRange.Font.Name = trOld.Font.Name; newShape1.TextFrame2.TextRange.Font.Bold = trOld.Font.Bold;
                    Shp1.TextFrame2.TextRange.Select(); Shp1.PickUp(); newShape1.Apply(); newShape1.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse; newShape1.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0;

                    Microsoft.Office.Interop.PowerPoint.Effect oMainAnimation = null;
                    if (oStream != null) oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(
                      oStream,
                      new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Num, 0),
                            1, newShape1, null);
                    else if (szFile != "") oMainAnimation = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(
                        szFile,
                      new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Num, 0),
                            1, newShape1, null);
                    // Flash Once is the fallback when no Sp_Num effect is found.
                    if (oMainAnimation == null) oMainAnimation = pptSlide.TimeLine.MainSequence.AddEffect(newShape1, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce);
                    // The duration is forced to 0.5 whatever the source. With more than one
                    // number, each counter starts with the previous one so all counters animate
                    // together; a single number keeps the trigger its effect already had.
                    oMainAnimation.Timing.Duration = 0.5f; if (lstNumberPos.Count > 1) oMainAnimation.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                    // Width follows the original shape and height follows the digits' line.
                    // Resizing moves the box, so it is recentred on the point saved from the digit
                    // range.
                    newShape1.Width = Shp1.Width; newShape1.Height = oRange.BoundHeight;
                    ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(newShape1, shapeCenter);
                    // This is reached only when every step above succeeded. A SystemException
                    // skips the rest of the block and leaves the counter box on the slide without
                    // these settings.
                    bShapeDeleted = true;
                }
                catch (SystemException) { }

                // Tagging has its own try, so any exception here stops the remaining tags for this
                // number without touching the box or later numbers.
                try
                {
                    PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(57988), Resources3.StringTable.GetString2(69490));
                    PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(58044), Resources3.StringTable.GetString2(69516));
                    // The counted value, ten times that value and a direction flag ("False" when
                    // increasing, "True" otherwise) are stored as tags on the box.
                    PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69550), num.ToString());
                    PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69566), (num * 10).ToString());
                    PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69586), ((eMode == AnimationDirection.Direction_Incrase) ? "False" : "True"));
                    // A result of -1 writes no tags for this colour; any other value is stored
                    // beside the Color_Theme kind. The text colour, a visible solid fill and a
                    // visible line are each handled this way under their own pair of tags.
                    int No1 = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(pptSlide, PowerPointHelpers.ResolveCoreColorRgb(newShape1.TextFrame2.TextRange.Font.Fill.ForeColor), "");
                    if (No1 != -1)
                    {
                        PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69600), ColorKind.Color_Theme.ToString());
                        PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69634), No1.ToString());
                    }
                    // Fill colour is registered only for a visible solid fill, and line colour
                    // only for a visible outline.
                    if (newShape1.Fill.Type == MsoFillType.msoFillSolid && newShape1.Fill.Visible == MsoTriState.msoTrue)
                    {
                        No1 = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(pptSlide, PowerPointHelpers.ResolveColorRgb(newShape1.Fill.ForeColor), "");
                        if (No1 != -1)
                        {
                            PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69680), ColorKind.Color_Theme.ToString());
                            PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69714), No1.ToString());
                        }
                    }
                    if (newShape1.Line.Visible == MsoTriState.msoTrue)
                    {
                        No1 = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(pptSlide, PowerPointHelpers.ResolveColorRgb(newShape1.Line.ForeColor), "");
                        if (No1 != -1)
                        {
                            PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69760), ColorKind.Color_Theme.ToString());
                            PowerPointHelpers.SetShapeTag(newShape1, Resources3.StringTable.GetString2(69794), No1.ToString());
                        }
                    }
                    // TagShapes then runs over a one-shape range built from the new box.
                    var test = SlideAnimation.SlideAnimator.GetInstance(); var setList = new List<Shape>(); setList.Add(newShape1); test.TagShapes(PowerPointHelpers.ToShapeRange(setList), "");
                }
                catch { }
            }
            // Deletion happens once, after all numbers, so trOld's Characters ranges and bounds
            // stay usable while every piece is cut. It runs if at least one counter was laid out
            // successfully.
            if (bShapeDeleted == true)
            {
                Shp1.Delete();
            }
            return HRESULT.S_OK;
        }
    }
}
