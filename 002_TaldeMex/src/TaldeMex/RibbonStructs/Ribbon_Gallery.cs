/*
 * Describes a ribbon gallery, the richest of these types. Besides the usual label, image and state
 * entries, it lists per-item callbacks and layout attributes for a grid of items. Both lists are
 * built fresh on every call, as in the other element classes.
 */
using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.RibbonStructs
{
   [Serializable]
   public class Ribbon_Gallery : RibbonBase
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override ERibbonType RibbonType()
      {
         return ERibbonType.gallery;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override ERibbonPropertyEventType[] GetPropertyEvents()
      {
         // Twenty-one events. The getItem group (count, ID, image, label, screentip, supertip,
         // height, width) lets item contents come from callbacks. getSelectedItemID and
         // getSelectedItemIndex address the selection by ID or by position.
         return new[]
                {
                   ERibbonPropertyEventType.getDescription,
                   ERibbonPropertyEventType.getEnabled,
                   ERibbonPropertyEventType.getImage,
                   ERibbonPropertyEventType.getItemCount,
                   ERibbonPropertyEventType.getItemHeight,
                   ERibbonPropertyEventType.getItemID,
                   ERibbonPropertyEventType.getItemImage,
                   ERibbonPropertyEventType.getItemLabel,
                   ERibbonPropertyEventType.getItemScreentip,
                   ERibbonPropertyEventType.getItemSupertip,
                   ERibbonPropertyEventType.getItemWidth,
                   ERibbonPropertyEventType.getKeytip,
                   ERibbonPropertyEventType.getLabel,
                   ERibbonPropertyEventType.getScreentip,
                   ERibbonPropertyEventType.getSelectedItemID,
                   ERibbonPropertyEventType.getSelectedItemIndex,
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
         // Eighteen properties, not in strict alphabetical order (screentip follows showLabel).
         // columns, rows, sizeString, showItemImage and showItemLabel have no get event in the
         // list above. itemHeight and itemWidth appear in both lists, so they can be given either
         // way.
         return new[]
                {
                   ERibbonPropertyType.columns,
                   ERibbonPropertyType.description,
                   ERibbonPropertyType.enabled,
                   ERibbonPropertyType.image,
                   ERibbonPropertyType.itemHeight,
                   ERibbonPropertyType.itemWidth,
                   ERibbonPropertyType.keytip,
                   ERibbonPropertyType.label,
                   ERibbonPropertyType.rows,
                   ERibbonPropertyType.showImage,
                   ERibbonPropertyType.showItemImage,
                   ERibbonPropertyType.showItemLabel,
                   ERibbonPropertyType.showLabel,
                   ERibbonPropertyType.screentip,
                   ERibbonPropertyType.size,
                   ERibbonPropertyType.sizeString,
                   ERibbonPropertyType.supertip,
                   ERibbonPropertyType.visible,
                };
      }

      /// <summary>
      /// No initialisation beyond the base constructor; IsAction is not set here.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Ribbon_Gallery()
      {

      }
   }
}
