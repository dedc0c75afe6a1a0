/*
 * Holds the scope type and the per-scope effect lists that RefreshUI builds and DisplayEffects
 * shows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ShapeNameTranslation;
using Controls;
using SyvoMex.QuickControl;
using SyvoMex.PocketControls.PaButton;
using Labels;
using App.Layout;
using ListBoxControls;

namespace PowerPointAnimationPanel
{
    partial class AnimationEffectPanel : App.Common.TitleBarForm
    {
        private Dictionary<EffectScope, List<Microsoft.Office.Interop.PowerPoint.Effect>> sortEffect;

        // Nested Types

        enum EffectScope
        {
            /// <summary>
            /// Only effects whose shape is in the current shape selection.
            /// </summary>
            SelectedShape,
            AllSlideShape,
        }
    }
}
