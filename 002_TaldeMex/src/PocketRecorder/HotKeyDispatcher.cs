/*
 * Routes hot key presses to registered animation recorder forms through one shared dispatcher.
 * Forms join and leave the list via Register and Unregister, and HandleHotKey forwards each key to
 * them, swallowing any exception. With no form registered and shapes selected, the start/stop key
 * first opens a new recorder form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using SyvoMex;
using Newtonsoft.Json;
using SyvoMex.HelperTool;

namespace PocketRecorder
{
    class HotKeyDispatcher
    {
        List<PowerPointRecorder.AnimationRecorderForm> recorders;

        static HotKeyDispatcher instance;

        /// <summary>
        /// Private, so the static constructor's instance is the only one.
        /// </summary>
        HotKeyDispatcher()
        {
            recorders = new List<PowerPointRecorder.AnimationRecorderForm>();
        }

        public static HotKeyDispatcher GetInstance()
        {
            return instance;
        }

        public void Register(PowerPointRecorder.AnimationRecorderForm recorder)
        {
            try
            {
                this.recorders.Add(recorder);
            }
            catch { }
        }

        public void Unregister(PowerPointRecorder.AnimationRecorderForm recorder)
        {
            try
            {
                if (this.recorders.IndexOf(recorder) != -1)
                {
                    this.recorders.Remove(recorder);
                }
            }
            catch { }
        }

        public void HandleHotKey(PocketHotKeyId hotKey)
        {
            try
            {
                if ((this.recorders.Count == 0) && (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null) == true) && (hotKey == PocketHotKeyId.Hot_RecordStartStop))
                {
                    PowerPointRecorder.AnimationRecorderForm form = new PowerPointRecorder.AnimationRecorderForm();
                    System.Drawing.Point center = PowerPointTools2.PowerPointHelpers.GetActiveWindowCenter();
                    // Centres the form on the window: a centre of (800,450) and a 400x300 form
                    // give (600,300).
                    form.Location = new System.Drawing.Point(center.X - form.Width / 2, center.Y - form.Height / 2);
                    form.RestoreWindow();
                }

                // Count is read again here; if the list is still empty, the key goes to
                // RunOfficeCommand instead.
                if (this.recorders.Count > 0)
                {
                    foreach (PowerPointRecorder.AnimationRecorderForm recorder in this.recorders)
                    {
                        try
                        {
                            recorder.HandleHotKey(hotKey);

                            // The preview key reaches only the first registered recorder.
                            if (hotKey == PocketHotKeyId.Hot_Preview) break;
                        }
                        catch { }
                    }
                }
                else
                {
                    PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs before first use, so GetInstance never returns null.
        /// </summary>
        static HotKeyDispatcher()
        {
            instance = new HotKeyDispatcher();
        }
    }
}
