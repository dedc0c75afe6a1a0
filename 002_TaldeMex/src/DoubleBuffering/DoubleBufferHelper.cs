/*
 * Switches on a drawing option for a control and, recursively, for every control nested beneath
 * it, by invoking a non-public instance method through reflection with the argument true.
 */
using System.Windows.Forms;

namespace DoubleBuffering
{
    internal static class DoubleBufferHelper
    {
        public static void EnableDoubleBuffering(Control control)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // GetMethod returns null when no method has that name, and Invoke on the next line
            // would then throw NullReferenceException.
            System.Reflection.MethodInfo method = control.GetType().GetMethod(Resources3.StringTable.GetString2(245964), flags);
            method.Invoke(control, new object[] { true });
            foreach (Control child in control.Controls)
            {
                EnableDoubleBuffering(child);
            }
        }
    }
}
