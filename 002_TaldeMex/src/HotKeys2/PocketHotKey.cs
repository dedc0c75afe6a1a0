/*
 * Describes one system-wide hot key: an identifier, a display name, a primary modifier-plus-key
 * binding and, when given, a second chord wrapped in a HotKeyChord. The constructor checks its
 * input and builds that chord, and ToString joins the primary binding text with the chord text.
 * NativeMethods exposes the user32 RegisterHotKey and UnregisterHotKey calls, which take a window
 * handle, an integer id, modifier flags and a key.
 */
#region

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HotKeys.Chords;
using Interop;
using SyvoMex.HelperTool;
using Resources3;
using HotKeyModifiers;

#endregion

namespace HotKeys2
{
    internal class HotKey
    {
        private int id;

        private PocketHotKeyId hotKeyId;
        private string name;

        private ModifierKeys2 modifiers;
        private Keys key;
        private HotKeyChord secondaryChord;

        public HotKey(PocketHotKeyId id, string name, ModifierKeys2 keys, Keys key,
            ModifierKeys2 modifier = ModifierKeys2.None, Keys assistKey = Keys.None)
        {
            if (name == null) throw new ArgumentNullException("_name");
            if (key == Keys.None)
                throw new ArgumentException(
                    "key must not be set to Keys.None, otherwise it cannot be registered in the System",
                    "_vkKeyCode");

            this.hotKeyId = id;
            this.name = name;
            this.modifiers = keys;
            this.key = key;

            // The second chord is created only if its modifier or its key is set, so
            // GetSecondaryChord returns null when both are left at their None defaults.
            if (assistKey != Keys.None || modifier != ModifierKeys2.None)
                this.secondaryChord = new HotKeyChord(modifier, assistKey);
        }


        /// <summary>
        /// Stays 0 until it is assigned through the internal setter.
        /// </summary>
        internal int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public PocketHotKeyId GetHotKeyId() { return this.hotKeyId; }

        public string Name
        {
            get { return this.name; }
        }


        public ModifierKeys2 Modifiers
        {
            get { return this.modifiers; }
        }

        public Keys Key
        {
            get { return this.key; }
        }

        public HotKeyChord GetSecondaryChord() { return this.secondaryChord; }

        public override string ToString()
        {
            string result = this.DescribeBinding();
            // The separator from the string table and the chord text are added only when a second
            // chord exists and its text is not empty.
            if (!string.IsNullOrEmpty(this.DescribeSecondaryChord())) 
                result = result + StringTable.GetString2(57982)
                     + this.DescribeSecondaryChord();
            return result;
        }

        public string DescribeBinding()
        {
            return Modifiers + "" + Key;
        }

        public string DescribeSecondaryChord()
        {
            if (this.GetSecondaryChord() == null)
                return "";
            return this.GetSecondaryChord().ToString();
        }
    }
}
namespace Interop
{
    class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        public static extern bool RegisterHotKey(IntPtr p0, int p1, uint p2, Keys p3);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        public static extern bool UnregisterHotKey(IntPtr p0, int p1);
    }
}
