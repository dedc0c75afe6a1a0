using System.Runtime.CompilerServices;
using Animation.Effects;
using App.Animations;
using DiagramShapes;
using ItemModels;

namespace ShapeAnimationTools
{
    /// <summary>
    /// Gallery item of the animation library: a double-click puts the stored effect (an
    /// AnimationEffectInfo in the entry's Extra) on every selected shape.
    /// </summary>
    internal class AnimationShapeTool : ShapeItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DoDbClick()
        {
            PageEntry entry = (PageEntry)this.Tag2;
            if (entry != null)
            {
                AnimationXmlStore.Instance().ApplyToAllShapes((AnimationEffectInfo)entry.Extra);
            }
        }
    }
}
