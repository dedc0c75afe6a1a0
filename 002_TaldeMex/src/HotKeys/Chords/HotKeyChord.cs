/*
 * Holds one modifier-plus-key combination that serves as the optional second chord of a hot key,
 * together with a registration flag and an id that start as false and -1 until callers set them.
 */
#region

using System;
using System.Windows.Forms;
using Interop;
using HotKeyModifiers;

#endregion

namespace HotKeys.Chords
{
    class HotKeyChord
    {
        private ModifierKeys2 modifiers;
        private Keys key;
        private bool registered;

        public int RegisteredId;

        public HotKeyChord(ModifierKeys2 _modKeys, Keys _assistKey)
        {
            // Starts at -1 until a caller assigns an id.
            this.RegisteredId = -1;
            this.modifiers = _modKeys;
            this.key = _assistKey;
            this.registered = false;
        }

        public ModifierKeys2 Modifiers
        {
            get { return this.modifiers; }
        }

        public Keys Key
        {
            get { return this.key; }
        }

        public bool GetRegistered()
        {
            return this.registered;
        }

        public void SetRegistered(bool val)
        {
            this.registered = val;
        }

        public override string ToString()
        {
            string strModKeys = "";
            string strAssistKey = "";

            if (this.Modifiers != ModifierKeys2.None)
                strModKeys = this.Modifiers + "";

            if (this.Key != Keys.None)
                strAssistKey = this.Key + "";

            // Each part stays empty when it is None, the modifier text and key text are joined
            // with no separator, and any '+' characters at either end of the result are trimmed.
            return (strModKeys + "" + strAssistKey).Trim('+');
        }
    }
}
