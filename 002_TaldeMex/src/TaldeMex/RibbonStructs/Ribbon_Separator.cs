/*
 * Describes a plain ribbon separator, which exposes only visibility, either as a static attribute
 * or through the getVisible callback.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_Separator : RibbonBase
   {

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.separator;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // A single entry. Compare the menu separator, which lists title instead of visible.
         return new[]
                {
                   ERibbonPropertyEventType.getVisible,
                };
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyType[] GetPropertys()
      {
         return new[]
                {
                   ERibbonPropertyType.visible,
                };
      }
      /// <summary>
      /// Empty constructor; nothing is set beyond what RibbonBase does.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_Separator()
      {

      }
   }
}
