/*
 * Describes a generic ribbon control with the control type tag and the same twelve static
 * properties as the button, returned as fresh arrays on each call. Apart from the type tag, it
 * differs from the toggle button only in lacking getPressed.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_Control : RibbonBase
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.control;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // Eleven callback events: the button's ten plus getShowLabel. So every property in the
         // list below except imageMso has a matching get event here.
         return new[]
                {
                   ERibbonPropertyEventType.getDescription,
                   ERibbonPropertyEventType.getEnabled,
                   ERibbonPropertyEventType.getImage,
                   ERibbonPropertyEventType.getKeytip,
                   ERibbonPropertyEventType.getLabel,
                   ERibbonPropertyEventType.getScreentip,
                   ERibbonPropertyEventType.getShowImage,
                   ERibbonPropertyEventType.getShowLabel,
                   ERibbonPropertyEventType.getSize,
                   ERibbonPropertyEventType.getSupertip,
                   ERibbonPropertyEventType.getVisible,
                };
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyType[] GetPropertys()
      {
         // imageMso is the one entry with no get event in the list above. Every other property can
         // be given either statically or through its callback.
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
      /// <summary>
      /// Unlike the button's constructor, this one leaves IsAction untouched.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_Control()
      {
      }
   }
}
