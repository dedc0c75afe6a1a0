using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests
{
    // The float box follows every selection for the whole session. The tests run with it turned off, as a user can
    // turn it off, so that only its own test shows it; the user's setting is put back with the others when the test
    // run's domain is unloaded (the test host ends without raising ProcessExit).
    static class FloatBoxSetting
    {
        [ModuleInitializer]
        internal static void TurnOff()
        {
            SavedSettings.PutBackOnUnload();
            SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat = false;
        }

        // The float box and its drop-downs are the add-in's windows for the whole session: a test's clean-up leaves them.
        internal static bool StaysOpen(System.Windows.Forms.Form form)
        {
            return form is FloatBox.FloatBoxForm || form.GetType().Name == "DropDownPanel`1";
        }
    }
}
