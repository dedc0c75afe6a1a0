using System.Runtime.CompilerServices;
using AnimationPersistence;
using DiagramShapes;
using ItemModels;

namespace ShapeActions
{
    /// <summary>
    /// Gallery item of the group animation library: a double-click puts the stored effect (an
    /// EffectRecord in the entry's Extra) on every selected shape.
    /// </summary>
    internal class ShapeEditTool : ShapeItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DoDbClick()
        {
            PageEntry entry = (PageEntry)this.Tag2;
            if (entry != null)
            {
                XmlAnimationStore.GetInstance().ApplyEffectToAllShapes((XmlAnimationStore.EffectRecord)entry.Extra);
            }
        }
    }
}
