/*
 * Describes a ribbon toggle button: the same twelve static properties as the button and control,
 * plus a pressed state that appears only as the getPressed event. Both lists are returned as new
 * arrays on each call, so callers may change them freely.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_ToggleButton : RibbonBase
   {

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.toggleButton;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // Twelve events: the control's eleven plus getPressed, which the check box also lists.
         // The plain button lists neither getPressed nor getShowLabel.
         return new[]
                {
                   ERibbonPropertyEventType.getDescription,
                   ERibbonPropertyEventType.getEnabled,
                   ERibbonPropertyEventType.getImage,
                   ERibbonPropertyEventType.getKeytip,
                   ERibbonPropertyEventType.getLabel,
                   ERibbonPropertyEventType.getPressed,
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
         // There is no pressed entry here, so the pressed state cannot be set as a static
         // attribute through this list. As with the control, imageMso has no get counterpart.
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
      /// Unlike Ribbon_Button, this constructor leaves IsAction as the base sets it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_ToggleButton()
      {

      }
   }
}
