/*
 * Gives the settings form a static, never-inlined accessor for a setting entry's PowerPoint shape,
 * plus two callback delegate types: one parameterless, one taking an object.
 */
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointShapes
{
    internal partial class SettingsForm : Framework.BaseForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Shape GetShape(Data.AnimationTypes.SettingEntry a)
        {
            return a.Shape;
        }

        private delegate void ActionCallback();

        private delegate void ObjectCallback(object type);
    }
}
