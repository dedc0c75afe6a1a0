/*
 * Applies motion to the page entry held in Tag2. A drag lazily creates one ShapeHoverHighlighter
 * and starts motion-path highlighting; DoShape applies it at the cursor only if a drag has already
 * created it. A double click skips the highlighter and applies the configured motion directly.
 */
namespace App.ShapeHandlers
{
    using DiagramShapes;
    using ItemModels;
    using PowerPointAnimation;
    using SlideHighlighter;

    internal class DragShapeHandler : ShapeItem
    {
        private ShapeHoverHighlighter moveIcon;

        public override void StartDrageShape()
        {
            PageEntry o = (PageEntry) this.Tag2;
            if (this.moveIcon == null)
            {
                this.moveIcon = new ShapeHoverHighlighter(o);
            }
            this.moveIcon.StartHighlighting(ShapeHoverHighlighter.HighlightMode.ApplyMotionPath);
        }

        public override void DoShape()
        {
            if (this.moveIcon != null)
            {
                this.moveIcon.ApplyAtCursor();
            }
        }

        public override void DoDbClick()
        {
            PageEntry objToApply = (PageEntry) this.Tag2;
            AnimationConfig.GetInstance().ApplyConfiguredMotion(objToApply, null);
        }
    }
}
