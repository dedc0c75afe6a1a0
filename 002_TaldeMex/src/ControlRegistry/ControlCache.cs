using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlRegistry
{
    /// <summary>
    /// Keeps the single open instance of each tool window or panel, so a second request brings
    /// back the window already open instead of building another.
    /// </summary>
    internal class ControlCache
    {
        public enum ControlKey2
        {
            MainForm,
            MainPanel,
            FloatBox,
            AnimationEditor,
            ArtPickerHost,
            ColorSettings,
            DesUIForm,
            LogOut,
            NAVIGATIONDRAW_NORMAL,
            NAVIGATIONDRAW_WHITEBOARD,
            Recolor,
            Rotation,
            ShapeAlign,
            ShapeAlignForm,
            ShapeTextEditor,
            pdfReaderWithTextInTaldeMex
        }

        private static ControlCache instance = new ControlCache();

        private readonly Dictionary<ControlKey2, Control> controls = new Dictionary<ControlKey2, Control>();

        private ControlCache()
        {
        }

        public static ControlCache GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Stores the control under the key, replacing what was there.
        /// </summary>
        public void RegisterControl(Control control, ControlKey2 key)
        {
            lock (controls)
            {
                controls[key] = control;
            }
        }

        public void UnregisterControl(ControlKey2 key)
        {
            lock (controls)
            {
                controls.Remove(key);
            }
        }

        /// <summary>
        /// Whether a live control is stored under the key; a disposed one is dropped.
        /// </summary>
        public bool ContainsControl(ControlKey2 key)
        {
            lock (controls)
            {
                Control control;
                if (!controls.TryGetValue(key, out control))
                {
                    return false;
                }
                if (control == null || control.IsDisposed)
                {
                    controls.Remove(key);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The control stored under the key, or null.
        /// </summary>
        public Control GetControl(ControlKey2 key)
        {
            return ContainsControl(key) ? controls[key] : null;
        }
    }
}
