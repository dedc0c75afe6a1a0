/*
 * Handles an item whose UserData carries effect settings. A single click starts a new highlighter
 * in target-shape effect mode. A double click requires selected shapes: without them it shows a
 * message and returns. With them it applies the effect, then runs a string-table command on the
 * current PowerPoint application. GetShape returns UserData unchanged.
 */
using SyvoMex;
using App.Animation.Shared;
using AnimationPresets;
using DiagramShapes;
using Dialogs3;
using PowerPointTools2;
using Resources3;
using SlideHighlighter;

namespace App.ShapeTags
{
    internal class ShapeTagHandler : ShapeItem
    {

       
        public override void DoShape()
        {
            // A new highlighter is built on every click and is not kept in a field.
            ShapeHoverHighlighter mIcon = new ShapeHoverHighlighter(UserData);
            mIcon.StartHighlighting(ShapeHoverHighlighter.HighlightMode.TargetShape_EFFECT);
        }

        public override void DoDbClick()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(182806), null, StringTable.GetString2(55902),
                    MessageDisplay.MessageButtons.OK, true, true,
                    StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
                    StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            
                // The cast throws if UserData holds some other type.
                EffectPresetStore.EffectSettings effect = (EffectPresetStore.EffectSettings)UserData;
                EffectPresetStore.GetInstance().ApplyEffect(effect);
                Microsoft.Office.Interop.PowerPoint.Application app
                    = AnimationStore.CurrentAnimation.Application;

                PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(113050));
           
        }

        public object GetShape()
        {
            return UserData;
        }
    }
}
