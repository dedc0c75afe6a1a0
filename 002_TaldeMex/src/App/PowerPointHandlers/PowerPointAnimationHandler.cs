/*
 * Inserts shapes into a slide on a click or double click on this item. Both handlers read a root
 * folder from an HKCU registry value, append UserData's text, and pass that path to
 * SlideAnimator.InsertShapes at the cursor on the page held in Tag2. They then run a string-table
 * command on the current PowerPoint application. The two differ only in the last InsertShapes
 * argument: false for DoShape, true for DoDbClick.
 */
using System.Windows.Forms;
using SyvoMex;
using Microsoft.Win32;
using App.Animation.Shared;
using DiagramShapes;
using ItemModels;
using RegistryAccess;
using Resources3;
using SlideAnimation;

namespace App.PowerPointHandlers
{
    internal class PowerPointAnimationHandler : ShapeItem
    {
        public override void DoShape()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            // No separator is added, so the path is exactly the stored value followed by
            // UserData's text.
            string rootPath = registry.ReadString(Registry.CurrentUser, StringTable.GetString2(74880), StringTable.GetString2(75018));
            SlideAnimator.GetInstance().InsertShapes(rootPath + UserData.ToString(),
                Cursor.Position,
                (PageEntry)Tag2, false);

            Microsoft.Office.Interop.PowerPoint.Application app
                = AnimationStore.CurrentAnimation.Application;

            // Runs only after InsertShapes returns.
            PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(113050));

        }

        public override void DoDbClick()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            string rootPath = registry.ReadString(Registry.CurrentUser, StringTable.GetString2(74880), StringTable.GetString2(75018));
            SlideAnimator.GetInstance().InsertShapes(rootPath + UserData.ToString(),
                Cursor.Position,
                (PageEntry)Tag2, true);
            Microsoft.Office.Interop.PowerPoint.Application app
                = AnimationStore.CurrentAnimation.Application;

            PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(113050));
        }
    }
}
