/*
 * Describes a menu separator, whose only entry in either list is its title, given statically or
 * through getTitle.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_MenuSeparator : RibbonBase
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.menuSeparator;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // A one-element array. Unlike the other types here, no visible or enabled entry is
         // listed.
         return new[]
                {
                   ERibbonPropertyEventType.getTitle,
                };
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyType[] GetPropertys()
      {
         return new[]
                {
                   ERibbonPropertyType.title,
                };
      }

      /// <summary>
      /// Adds nothing to base construction.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_MenuSeparator()
      {

      }
   }
}
