/*
 * Turns the selected text of one PowerPoint shape into an animated reveal. A copy of the shape is
 * reduced to just the selected text and laid over where that text sat. Optionally a second copy
 * holds a row of label characters to act as a cover. The selection in the original is then
 * replaced by placeholder characters, and both copies are centred over it. Finally the copy gets
 * an entrance effect and the cover an exit effect that starts with it, either on a page click or
 * on a click of the original shape.
 */
using System.Runtime.CompilerServices;

namespace SlideTextAnimation
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;

    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Singleton: callers reach the one eagerly created instance through GetInstance, and the
    /// private constructor blocks any other.
    /// </summary>
    class TextSplitAnimator
    {
        private static TextSplitAnimator instance = new TextSplitAnimator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TextSplitAnimator GetInstance() { return instance; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TextSplitAnimator() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateSelectedText(PowerPoint.ShapeRange shapes)
        {
            var settings = RegistryConfiguration.RegistrySettings.GetInstance();
            var slide = shapes.Parent as PowerPoint.Slide;
            // Only one shape may be handled; with several selected, a warning dialog is shown and
            // nothing is changed.
            if (shapes.Count > 1)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(55856), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            // If no text is selected, the method does nothing.
            if (PowerPointTools2.PowerPointHelpers.HasSelectedText())
            {
                var range = PowerPointTools2.PowerPointHelpers.GetSelectedTextRange();
                var tframe = range.Parent as PowerPoint.TextFrame;
                var shape = tframe.Parent as PowerPoint.Shape;

                int start = range.Start;
                int length = range.Length;

                int startLeft = start;
                int lengthLeft = length;

                int position = -1;


                // At Level 0 or 1, a partial selection widens the measured range by one character
                // on one or both sides, and position records which sides. Example: start 5, length
                // 3 in mid-text gives position 2, startLeft 4, lengthLeft 5.
                if (settings.Level <= 1)
                {
                    // A selection that matches the frame's start and the selected text's own
                    // length is the whole text, so no widening applies and position stays -1.
                    if (start != tframe.TextRange.Start || length != range.Text.Length)
                    {
                        if (start == tframe.TextRange.Start)
                        {
                            startLeft -= 1;
                            position = 0;
                        }
                        else if (start + length == range.Text.Length)
                        {
                            lengthLeft += 1;
                            position = 1;
                        }
                        else
                        {
                            position = 2;
                            startLeft -= 1;
                            lengthLeft += 2;
                        }
                    }
                }

                // The bounds of the widened range set where both copies are centred; top is nudged
                // up by 2 points.
                var tmpRange = tframe.TextRange.Characters(startLeft, lengthLeft);

                var left = tmpRange.BoundLeft;
                var top = tmpRange.BoundTop - 2;
                var width = tmpRange.BoundWidth;
                var height = tmpRange.BoundHeight;

                var rangeWidth = range.BoundWidth;
                var rangeHeight = range.BoundHeight;

                // The shape is pasted as a copy, and PickUp/Apply carries the original's
                // formatting onto it.
                shape.Copy();

                var textCopy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, true);
                shape.PickUp();
                textCopy.Apply();

                // The tail after the selection is deleted before the head, so start still indexes
                // the same character when the head is removed.
                if (start + length <= textCopy.TextFrame.TextRange.Length)
                {
                    textCopy.TextFrame.TextRange.Characters(start + length, textCopy.TextFrame.TextRange.Length - start + length).Delete();
                }
                if (start > 1)
                {
                    textCopy.TextFrame.TextRange.Characters(1, start - 1).Delete();
                }

                // With no wrap, no bullets and text fitted to the shape, the copy can be sized to
                // the selection's own bounds.
                textCopy.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeTextToFitShape;
                textCopy.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
                textCopy.TextFrame2.TextRange.ParagraphFormat.Bullet.Visible =
                    Office.MsoTriState.msoFalse;

                textCopy.Width = rangeWidth; textCopy.Height = rangeHeight;
                ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(textCopy, new PointF(left + width / 2, top + height / 2));
                var s = ""; var i = 0; var w = width;

                PowerPoint.Shape shape2 = null;

                // range is fetched again from the original frame, so later steps use the
                // selection's position in the source shape.
                range = tframe.TextRange.Characters(start, length);

                // The cover shape is only built when Label differs from string 55938; otherwise
                // shape2 stays null and w keeps the measured width.
                if (settings.Label != Resources3.StringTable.GetString2(55938))
                {
                    shape.Copy();

                    shape2 = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, true);

                    if (position == 0 || position == 2)
                    {
                        // Position 0 or 2 prefixes one extra character, Label at Level 0 or string
                        // 55938 at Level 1. This mirrors the characters added on the left when
                        // measuring.
                        s = settings.Level == 0 ? settings.Label : settings.Level == 1 ? Resources3.StringTable.GetString2(55938) : "";
                    }

                    // i starts at 0, so Label is appended exactly once per character in range; 3
                    // selected characters give three Labels.
                    while (i++ < range.Count)
                    {
                        s += settings.Label;
                    }

                    // Position 1 or 2 appends the matching character on the right.
                    if (position == 1 || position == 2)
                    {
                        s += settings.Level == 0 ? settings.Label : settings.Level == 1 ? Resources3.StringTable.GetString2(55938) : "";
                    }

                    if (start + length <= textCopy.TextFrame.TextRange.Length)
                    {
                        shape2.TextFrame.TextRange.Characters(start + length, shape2.TextFrame.TextRange.Length - start + length).Delete();
                    }
                    if (start > 1)
                    {
                        shape2.TextFrame.TextRange.Characters(1, start - 1).Delete();
                    }

                    // The cover is sized to the widened range's bounds and centred on the same
                    // point as textCopy.
                    tmpRange = tframe.TextRange.Characters(startLeft, lengthLeft);

                    var boundWidth = tmpRange.BoundWidth;
                    var boundHeight = tmpRange.BoundHeight;

                    shape2.TextFrame.TextRange.Replace(shape2.TextFrame.TextRange.Text, s, 0, Office.MsoTriState.msoFalse);

                    shape2.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeTextToFitShape;
                    shape2.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
                    shape2.TextFrame2.TextRange.ParagraphFormat.Bullet.Visible =
                        Office.MsoTriState.msoFalse;

                    w = shape2.TextFrame.TextRange.BoundWidth;

                    shape2.Width = boundWidth; shape2.Height = boundHeight;
                    ShapeArrangement.ShapeArranger.GetInstance().MoveShapeCenterTo(shape2, new PointF(left + width / 2, top + height / 2));
                    // w is read again after sizing and moving, and this final width is the minimum
                    // the placeholder text below must reach.
                    w = shape2.TextFrame.TextRange.BoundWidth;
                }

                s = ""; i = 0;
                // lengthLeft copies of string 55944 stand in for the selection, one per character
                // of the widened range.
                while (i++ < lengthLeft)
                {
                    s += Resources3.StringTable.GetString2(55944);
                }

                range.Replace(range.Text, s, 0, Office.MsoTriState.msoFalse);
                // Characters are appended until the placeholder is at least as wide as w, so the
                // overlays fit the gap left in the original text.
                while (range.BoundWidth < w)
                {
                    range.Text += Resources3.StringTable.GetString2(55938);
                }

                // Both overlays are centred horizontally on the placeholder. Their vertical
                // position is left as set earlier.
                textCopy.Left = range.BoundLeft + range.BoundWidth / 2 - textCopy.Width / 2;
                if (shape2 != null)
                {
                    shape2.Left = range.BoundLeft + range.BoundWidth / 2 - shape2.Width / 2;
                }

                // settings.Limit indexes this 13-entry array, so it must be 0 to 12.
                var effect = new PowerPoint.MsoAnimEffect[] {
                    PowerPoint.MsoAnimEffect.msoAnimEffectAppear, PowerPoint.MsoAnimEffect.msoAnimEffectFade, PowerPoint.MsoAnimEffect.msoAnimEffectFadedZoom,
                    PowerPoint.MsoAnimEffect.msoAnimEffectPeek, PowerPoint.MsoAnimEffect.msoAnimEffectFloat,
                    PowerPoint.MsoAnimEffect.msoAnimEffectThinLine, PowerPoint.MsoAnimEffect.msoAnimEffectFlip,
                    PowerPoint.MsoAnimEffect.msoAnimEffectBoomerang, PowerPoint.MsoAnimEffect.msoAnimEffectSpiral, PowerPoint.MsoAnimEffect.msoAnimEffectRiseUp,
                    PowerPoint.MsoAnimEffect.msoAnimEffectSling, PowerPoint.MsoAnimEffect.msoAnimEffectZip, PowerPoint.MsoAnimEffect.msoAnimEffectPinwheel
                };

                // When Enabled, the effects join the main sequence and run on a page click.
                // Otherwise they go in a new interactive sequence triggered by clicking the
                // original shape.
                if (settings.Enabled)
                {
                    slide.TimeLine.MainSequence.AddEffect(
                        textCopy, effect[settings.Limit],
                        PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                        PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                    // The cover only gets an effect if Label is neither string 55938 nor 55952 and
                    // the cover exists.
                    if (settings.Label != Resources3.StringTable.GetString2(55938) &&
                        settings.Label != Resources3.StringTable.GetString2(55952) && shape2 != null)
                    {
                        var e1 = slide.TimeLine.MainSequence.AddEffect(
                               shape2, effect[settings.Limit],
                            PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                            PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                        // Marked as an exit that runs with the previous effect, the cover vanishes
                        // as textCopy appears.
                        e1.Exit = Office.MsoTriState.msoTrue;
                        e1.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }
                else
                {

                    // Add(-1) creates a new interactive sequence whose trigger is set by
                    // AddTriggerEffect.
                    var sequence = slide.TimeLine.InteractiveSequences.Add(-1);

                    sequence.AddTriggerEffect(textCopy, effect[settings.Limit],
                        PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape, "",
                        PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);

                    if (settings.Label != Resources3.StringTable.GetString2(55938) &&
                        settings.Label != Resources3.StringTable.GetString2(55952) && shape2 != null)
                    {
                        var e2 = sequence.AddTriggerEffect(
                               shape2, effect[settings.Limit],
                           PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape, "",
                            PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                        // As in the main-sequence case, the cover exits together with the copy's
                        // entrance on the same shape click.
                        e2.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        e2.Exit = Office.MsoTriState.msoTrue;
                    }
                }
            }
        }
    }
}
