/*
 * Describes a ribbon check box: its type tag plus the callback events and static attributes it
 * accepts. Each list is rebuilt as a new array on every call.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_CheckBox : RibbonBase
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.checkBox;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // Unlike the button lists, getPressed is included here. Image, showImage and size appear
         // in neither of the check box lists.
         return new[]
                {
                   ERibbonPropertyEventType.getDescription,
                   ERibbonPropertyEventType.getEnabled,
                   ERibbonPropertyEventType.getKeytip,
                   ERibbonPropertyEventType.getLabel,
                   ERibbonPropertyEventType.getPressed,
                   ERibbonPropertyEventType.getScreentip,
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
                   ERibbonPropertyType.keytip,
                   ERibbonPropertyType.label,
                   ERibbonPropertyType.screentip,
                   ERibbonPropertyType.supertip,
                   ERibbonPropertyType.visible
                };
      }
      /// <summary>
      /// The constructor does nothing extra, so IsAction keeps whatever RibbonBase assigns.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_CheckBox()
      {

      }
   }
}
