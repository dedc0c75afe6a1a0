/*
 * Describes a ribbon button by pairing the button type tag with two fixed lists: the callback
 * events it answers and the static attributes it accepts. Each RibbonBase subclass in this folder
 * supplies these three overrides. Each list method builds a new array per call, so a caller that
 * changes one does not change what later calls return.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_Button : RibbonBase
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_Button()
      {

         // Marks the button as an action element. It is the only class among these that sets this
         // inherited flag in its constructor; the others leave it as RibbonBase sets it.
         IsAction = true;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.button;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         return new[]
                {
                   ERibbonPropertyEventType.getDescription,
                   ERibbonPropertyEventType.getEnabled,
                   ERibbonPropertyEventType.getImage,
                   ERibbonPropertyEventType.getKeytip,
                   ERibbonPropertyEventType.getLabel,
                   ERibbonPropertyEventType.getScreentip,
                   ERibbonPropertyEventType.getShowImage,
                   ERibbonPropertyEventType.getSize,
                   ERibbonPropertyEventType.getSupertip,
                   ERibbonPropertyEventType.getVisible,
                };
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyType[] GetPropertys()
      {
         return new[]
                {
                   ERibbonPropertyType.description,
                   ERibbonPropertyType.enabled,
                   ERibbonPropertyType.image,
                   ERibbonPropertyType.imageMso,
                   ERibbonPropertyType.keytip,
                   ERibbonPropertyType.label,
                   ERibbonPropertyType.screentip,
                   ERibbonPropertyType.showImage,
                   ERibbonPropertyType.showLabel,
                   ERibbonPropertyType.size,
                   ERibbonPropertyType.supertip,
                   ERibbonPropertyType.visible,
                };
      }
   }
}
