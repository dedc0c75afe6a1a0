using System;

namespace SyvoMex
{
    /// <summary>
    /// Runs the host's built-in ribbon commands by their control id.
    /// </summary>
    internal static class PowerPointHelper
    {
        /// <summary>
        /// Runs the command only when the host has it enabled. Returns false when it is disabled or
        /// the host refuses it.
        /// </summary>
        public static bool ExcutemCmd(Microsoft.Office.Interop.PowerPoint._Application application, string command)
        {
            try
            {
                if (!application.CommandBars.GetEnabledMso(command))
                {
                    return false;
                }
                application.CommandBars.ExecuteMso(command);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the command in the application the add-in is connected to.
        /// </summary>
        public static bool ExcutemCmd(string command)
        {
            return ExcutemCmd(App.Animation.Shared.AnimationStore.CurrentAnimation.Application, command);
        }
    }
}
