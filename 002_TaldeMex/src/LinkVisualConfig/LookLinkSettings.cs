/*
 * Holds one shared set of display and behaviour options, grouped by the prefixes Look, Link and
 * Copy, and keeps them in string values under the current user's registry hive. The static
 * constructor builds the only instance. The private constructor assigns defaults and then calls
 * LoadSettings, which reads each value that already exists and writes the default for each one
 * that does not. Properties change only the in-memory fields. SaveSettings writes every property
 * back as text through RegistryHelper, so changes persist only after it runs. Every caller of
 * GetInstance gets the same object, so a change made by one holder is seen by all of them.
 */
using System;
using Resources3;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Conversion;
using RegistryAccess;
using System.Runtime.CompilerServices;

namespace LinkVisualConfig
{
    /// <summary>
    /// Singleton. There is no public constructor, and the one instance lives in the static field
    /// returned by GetInstance.
    /// </summary>
    class LookLinkSettings
    {
        /// <summary>
        /// Returns the instance built by the static constructor. Each call yields the same object,
        /// so callers share and mutate one state rather than copies. By the time a caller receives
        /// it, LoadSettings has already run.
        /// </summary>
        public static LookLinkSettings GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The CLR runs a static constructor once, before the type's static members are first used,
        /// so the instance is created a single time even when several threads call GetInstance. If
        /// the registry work in the instance constructor throws, the failure surfaces as a
        /// TypeInitializationException and the type stays unusable for the rest of the process.
        /// </summary>
        static LookLinkSettings()
        {
            instance = new LookLinkSettings();
        }

        /// <summary>
        /// Defaults must be assigned before LoadSettings runs. LoadSettings keeps them when a value
        /// is missing and writes them into the registry as the first stored value. If the call
        /// moved above these assignments, every missing value would be seeded with 0, 0f or False
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LookLinkSettings()
        {
            // Boolean defaults are written as bool.ToString text, "True" or "False", when the
            // registry lacks them.
            this.ShowLookRoundLine = true;
            // Colors are held as the int that ColorMatcher.ToBgrHex returns and are persisted as
            // that int's decimal text. A stored color therefore round-trips only through
            // int.ToString and Convert.ToInt32.
            this.ClrLookRoundLine = ColorMatcher.ToBgrHex(Color.FromArgb(224, 224, 224));
            // Opacity defaults start at 0f. No range is enforced here, in the setters, or on load.
            this.ClrLookRoundLineOpcity = 0f;
            this.ClrLookRoundFill = ColorMatcher.ToBgrHex(Color.Aqua);
            this.ClrLookRoundFillOpcity = 0f;

            // An int selector. A missing value is seeded as "0".
            this.ClrLookPointType = 0;
            // The int literal 10 widens to the float property, so a missing value is written as
            // "10" and read back as 10f.
            this.ClrLookPointSize = 10;
            this.ShowLookStartPos = false;
            this.ShowLookNum = false;
            this.LookAfterDel = false;
            // 30 becomes 30f, is written as "30" on first run, and is read back with
            // Convert.ToSingle.
            this.LookAfterDelTime = 30;

            // LinkLineType and LinkLineWidth get no default in this constructor. Unless the
            // registry supplies them, they keep the field defaults 0 and 0f, which LoadSettings
            // then writes as "0".
            this.LinkType = 0;
            this.CustomLinkLineColor = true;
            this.LinkLineColor = ColorMatcher.ToBgrHex(Color.Crimson);
            this.LinkLineColorOpcity = 0f;
            // A raw int color literal, kept and persisted as-is without passing through
            // ColorMatcher.
            this.LinkPointColor = 15773696;
            this.LinkPointColorOpcity = 0f;
            this.ShowLinkPoint = true;
            this.LinkPointType = 0;
            this.LinkPointSize = 10;
            this.LinkAfterGroup = false;

            // The Copy group defaults. CopyAfterRotate, CopyAfterColor and CopyAfterValue start at
            // 0, and CopyAfterAnim starts at 1.
            this.CopyAfterRotate = 0;
            this.CopyAfterColor = 0;
            this.CopyAfterValue = 0;
            this.CopyAfterAnim = 1;
            // 1f is written as "1" and read back with Convert.ToSingle.
            this.CopyAfterAnimTime = 1f;
            // CopyNum is a float, but LoadSettings reads it with Convert.ToInt32. Its default 15f
            // is written as "15", a whole-number form that parse accepts.
            this.CopyNum = 15f;

            // This runs during type initialization, so the first touch of the class pays for every
            // registry read and write below.
            this.LoadSettings();
        }

        /// <summary>
        /// For each setting, reads the value under the GetString2(105176) key when it exists and
        /// converts it to the property's type. Otherwise it writes the constructor's default as a
        /// REG_SZ string. After one full run every covered value exists, so later runs only read.
        /// If stored text does not parse for its type, the Convert call throws. That stops the
        /// method, and later properties keep their defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            // One RegistryHelper reference is reused for every call in this method.
            var registry = RegistryHelper.GetInstance();

            // Creates the settings key when it is absent, so the values read and written below
            // have a parent key.
            if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176)))
            {
                registry.CreateKey(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176));
            }

            // Every block below follows this pattern. ValueExists decides between loading the
            // stored text into the property and seeding the registry with the default already
            // assigned.
            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105314)))
            {
                // When GetValue returns the stored string, Convert.ToBoolean accepts "True" or
                // "False" in any casing, which is what bool.ToString writes. Any other text throws
                // a FormatException.
                this.ShowLookRoundLine = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105314)));
            }
            else
            {
                // Seeds the missing value with the current default, so a first run stores "True"
                // here.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105314), this.ShowLookRoundLine.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105352)))
            {
                // The color is parsed from decimal text. Non-digit text throws FormatException,
                // and a number beyond the int range throws OverflowException.
                this.ClrLookRoundLine = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105352)));
            }
            else
            {
                // Writes the ToBgrHex result for the light grey default as decimal text.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105352), this.ClrLookRoundLine.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105388)))
            {
                // float.ToString and Convert.ToSingle both use the current culture. The decimal
                // separator in the stored text must therefore match the culture in effect when it
                // is read back.
                this.ClrLookRoundLineOpcity = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105388)));
            }
            else
            {
                // A first run stores "0" from the 0f default.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105388), this.ClrLookRoundLineOpcity.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106256)))
            {
                // The fill color is parsed the same way as the line color: decimal int text only.
                this.ClrLookRoundFill = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106256)));
            }
            else
            {
                // Seeds the ToBgrHex result for Color.Aqua as decimal text.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106256), this.ClrLookRoundFill.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105436)))
            {
                // Culture-dependent float parse, as for the line opacity.
                this.ClrLookRoundFillOpcity = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105436)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105436), this.ClrLookRoundFillOpcity.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105484)))
            {
                // Parsed as an int. Fractional text such as "1.5" throws rather than rounding.
                this.ClrLookPointType = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105484)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105484), this.ClrLookPointType.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105520)))
            {
                // Read with Convert.ToSingle, so fractional text such as "12.5" (in the current
                // culture) loads as 12.5f.
                this.ClrLookPointSize = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105520)));
            }
            else
            {
                // A first run writes "10" from the constructor's default.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105520), this.ClrLookPointSize.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105556)))
            {
                // A boolean flag with the same "True"/"False" rule. A missing value is seeded as
                // "False".
                this.ShowLookStartPos = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105556)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105556), this.ShowLookStartPos.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105592)))
            {
                // A boolean flag. A missing value is seeded as "False".
                this.ShowLookNum = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105592)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105592), this.ShowLookNum.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105618)))
            {
                // A boolean flag. A missing value is seeded as "False".
                this.LookAfterDel = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105618)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105618), this.LookAfterDel.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105646)))
            {
                // Fractional text is accepted here. A missing value is seeded as "30".
                this.LookAfterDelTime = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105646)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105646),
                    this.LookAfterDelTime.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105682)))
            {
                // This flag is loaded independently of LinkLineColor. Neither value's load depends
                // on the other.
                this.CustomLinkLineColor = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105682)));
            }
            else
            {
                // A first run writes "True" from the constructor's default.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105682), this.CustomLinkLineColor.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105724)))
            {
                // Parsed as a decimal int, the same form the raw literal default is written in.
                this.LinkPointColor = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105724)));
            }
            else
            {
                // Seeds the constructor's int literal as its decimal text.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105724), this.LinkPointColor.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105756)))
            {
                // Culture-dependent float parse.
                this.LinkPointColorOpcity = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105756)));
            }
            else
            {
                // A first run stores "0".
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105756),
                    this.LinkPointColorOpcity.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105800)))
            {
                // A boolean flag. A missing value is seeded as "True".
                this.ShowLinkPoint = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105800)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105800), this.ShowLinkPoint.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105830)))
            {
                // A boolean flag. A missing value is seeded as "False".
                this.LinkAfterGroup = Convert.ToBoolean(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105830)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105830), this.LinkAfterGroup.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105862)))
            {
                // The link line color is loaded here, after the link point values. The order among
                // these blocks does not affect the result.
                this.LinkLineColor = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105862)));
            }
            else
            {
                // Seeds the ToBgrHex result for Color.Crimson as decimal text.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105862), this.LinkLineColor.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105892)))
            {
                // An int selector. A missing value is seeded as "0".
                this.LinkType = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105892)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105892), this.LinkType.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105912)))
            {
                // Culture-dependent float parse.
                this.LinkLineColorOpcity = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105912)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105912),
                    this.LinkLineColorOpcity.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105954)))
            {
                // An int selector. Text with a fractional part throws.
                this.LinkPointType = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105954)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105954), this.LinkPointType.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105984)))
            {
                // With no constructor default, a first run writes "0" here and the property stays
                // 0.
                this.LinkLineType = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(105984)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(105984), this.LinkLineType.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106012)))
            {
                // Read with Convert.ToSingle. When the value is missing, the unassigned field's 0f
                // is written as "0".
                this.LinkLineWidth = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106012)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106012), this.LinkLineWidth.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106042)))
            {
                // A float size. A missing value is seeded as "10".
                this.LinkPointSize = Convert.ToSingle(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106042)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106042), this.LinkPointSize.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106072)))
            {
                // Int parse. A missing value is seeded as "0".
                this.CopyAfterRotate = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106072)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106072), this.CopyAfterRotate.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106106)))
            {
                // Int parse. A missing value is seeded as "0".
                this.CopyAfterColor = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106106)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106106), this.CopyAfterColor.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106138)))
            {
                // Int parse. A missing value is seeded as "1".
                this.CopyAfterAnim = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106138)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106138), this.CopyAfterAnim.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106168)))
            {
                // Read through Convert.ToInt32 and widened to float. The stored text must be a
                // whole number such as "15", because Convert.ToInt32 on a string does not accept a
                // fractional part.
                this.CopyNum = Convert.ToInt32(registry.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106168)));
            }
            else
            {
                // A first run writes "15", from float.ToString of 15f.
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106168), this.CopyNum.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106186)))
            {
                // Int parse. A missing value is seeded as "0".
                this.CopyAfterValue = Convert.ToInt32(
                    registry.GetValue(Microsoft.Win32.Registry.CurrentUser,
                        StringTable.GetString2(105176),
                        StringTable.GetString2(106186)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106186), this.CopyAfterValue.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }

            if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106218)))
            {
                // Culture-dependent float parse. A missing value is seeded as "1".
                this.CopyAfterAnimTime = Convert.ToSingle(registry.GetValue(
                    Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106218)));
            }
            else
            {
                registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(105176),
                    StringTable.GetString2(106218), this.CopyAfterAnimTime.ToString(),
                    Microsoft.Win32.RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Writes every property as REG_SZ text, overwriting whatever is stored. There is no
        /// ValueExists check because all values are written unconditionally. Setters change only
        /// memory, so callers must run this for changes to survive a restart. The write order
        /// differs from LoadSettings, but each value is independent, so the final stored state is
        /// the same. If one SetValue throws, the values after it keep their previously stored text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSettings()
        {
            // The same shared RegistryHelper that LoadSettings used.
            var registry = RegistryHelper.GetInstance();

            // Ensures the key named by GetString2(102648) exists. Every SetValue below targets the
            // key named by GetString2(105176), which LoadSettings already created when the
            // instance was built.
            if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(102648)))
            {
                registry.CreateKey(Microsoft.Win32.Registry.CurrentUser,
                    StringTable.GetString2(102648));
            }

            // Booleans go out as "True" or "False", the text Convert.ToBoolean reads back.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105314),
                this.ShowLookRoundLine.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Colors are written as decimal int text, the form Convert.ToInt32 parses on load.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105352),
                this.ClrLookRoundLine.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Float text depends on the current culture, which must match at the next load.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(105176),
                StringTable.GetString2(105388),
                this.ClrLookRoundLineOpcity.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The fill color as decimal int text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106256),
                this.ClrLookRoundFill.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The fill opacity as culture-dependent float text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(105176),
                StringTable.GetString2(105436),
                this.ClrLookRoundFillOpcity.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int selector as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105484),
                this.ClrLookPointType.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A float size. For example, 12.5f is written as "12.5" under a culture that uses a
            // dot.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105520),
                this.ClrLookPointSize.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105556),
                this.ShowLookStartPos.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105592),
                this.ShowLookNum.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105618),
                this.LookAfterDel.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The float time. The default 30f is written as "30".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105646),
                this.LookAfterDelTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The int selector, written before the link flags. Order has no effect on the outcome.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105892),
                this.LinkType.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105682),
                this.CustomLinkLineColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105800),
                this.ShowLinkPoint.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A boolean flag as "True"/"False".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105830),
                this.LinkAfterGroup.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The int color as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105724),
                this.LinkPointColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Culture-dependent float text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105756),
                this.LinkPointColorOpcity.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // The int color as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105862),
                this.LinkLineColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Culture-dependent float text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105912),
                this.LinkLineColorOpcity.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int selector as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105954),
                this.LinkPointType.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Written even if nothing ever set it, in which case the field default 0f becomes "0".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106012),
                this.LinkLineWidth.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // A float size as culture-dependent text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106042),
                this.LinkPointSize.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Written even if nothing ever set it, in which case the field default 0 becomes "0".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(105984),
                this.LinkLineType.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int value as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106072),
                this.CopyAfterRotate.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int value as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106106),
                this.CopyAfterColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int value as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106138),
                this.CopyAfterAnim.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Written as float text, so 15f becomes "15", the whole-number form LoadSettings
            // parses with Convert.ToInt32.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106168),
                this.CopyNum.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // An int value as decimal text.
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106186),
                this.CopyAfterValue.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Culture-dependent float text. The default 1f is written as "1".
            registry.SetValue(Microsoft.Win32.Registry.CurrentUser,
                StringTable.GetString2(105176),
                StringTable.GetString2(106218),
                this.CopyAfterAnimTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Each property in this class is a plain read/write wrapper over its backing field, with
        /// no validation and no change notification. The NoInlining attributes keep each accessor a
        /// real call rather than letting the JIT inline it.
        /// </summary>
        public bool ShowLookRoundLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.showLookRoundLine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.showLookRoundLine = value; }
        }

        /// <summary>
        /// The color is passed and returned as the int form, not as a Color. Callers convert, for
        /// example with ColorMatcher.ToBgrHex as the constructor does.
        /// </summary>
        public int ClrLookRoundLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookRoundLine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookRoundLine = value; }
        }

        /// <summary>
        /// No clamp. Any float, including negatives, is kept and saved.
        /// </summary>
        public float ClrLookRoundLineOpcity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookRoundLineOpcity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookRoundLineOpcity = value; }
        }

        /// <summary>
        /// An int color, persisted as decimal text.
        /// </summary>
        public int ClrLookRoundFill
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookRoundFill; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookRoundFill = value; }
        }

        /// <summary>
        /// An unclamped float, saved with the current culture's formatting.
        /// </summary>
        public float ClrLookRoundFillOpcity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookRoundFillOpcity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookRoundFillOpcity = value; }
        }

        /// <summary>
        /// An int selector. Any int is accepted and stored.
        /// </summary>
        public int ClrLookPointType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookPointType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookPointType = value; }
        }

        /// <summary>
        /// A float size. Fractional values survive a save and load.
        /// </summary>
        public float ClrLookPointSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.clrLookPointSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.clrLookPointSize = value; }
        }

        /// <summary>
        /// A boolean flag persisted as "True"/"False".
        /// </summary>
        public bool ShowLookStartPos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.showLookStartPos; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.showLookStartPos = value; }
        }

        public bool ShowLookNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.showLookNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.showLookNum = value; }
        }

        /// <summary>
        /// A boolean flag persisted as "True"/"False".
        /// </summary>
        public bool LookAfterDel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.lookAfterDel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.lookAfterDel = value; }
        }

        /// <summary>
        /// A float. The constructor default is 30f.
        /// </summary>
        public float LookAfterDelTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.lookAfterDelTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.lookAfterDelTime = value; }
        }

        /// <summary>
        /// An int selector. The constructor default is 0.
        /// </summary>
        public int LinkType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkType = value; }
        }

        /// <summary>
        /// A boolean flag. The constructor default is true.
        /// </summary>
        public bool CustomLinkLineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.customLinkLineColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.customLinkLineColor = value; }
        }

        /// <summary>
        /// An int color. The default comes from ColorMatcher.ToBgrHex(Color.Crimson).
        /// </summary>
        public int LinkLineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkLineColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkLineColor = value; }
        }

        /// <summary>
        /// An unclamped float, saved with culture-dependent formatting.
        /// </summary>
        public float LinkLineColorOpcity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkLineColorOpcity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkLineColorOpcity = value; }
        }

        /// <summary>
        /// Changed only by LoadSettings or callers. Until then it holds the field default 0f.
        /// </summary>
        public float LinkLineWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkLineWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkLineWidth = value; }
        }

        /// <summary>
        /// An int color. The constructor default is a raw int literal.
        /// </summary>
        public int LinkPointColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkPointColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkPointColor = value; }
        }

        public float LinkPointColorOpcity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkPointColorOpcity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkPointColorOpcity = value; }
        }

        /// <summary>
        /// Changed only by LoadSettings or callers. Until then it holds the field default 0.
        /// </summary>
        public int LinkLineType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkLineType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkLineType = value; }
        }

        /// <summary>
        /// A boolean flag. The constructor default is true.
        /// </summary>
        public bool ShowLinkPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.showLinkPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.showLinkPoint = value; }
        }

        /// <summary>
        /// An int selector. The constructor default is 0.
        /// </summary>
        public int LinkPointType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkPointType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkPointType = value; }
        }

        /// <summary>
        /// A float size. The constructor default is 10f.
        /// </summary>
        public float LinkPointSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkPointSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkPointSize = value; }
        }

        /// <summary>
        /// A boolean flag. The constructor default is false.
        /// </summary>
        public bool LinkAfterGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.linkAfterGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.linkAfterGroup = value; }
        }

        /// <summary>
        /// An int value. The constructor default is 0.
        /// </summary>
        public int CopyAfterRotate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyAfterRotate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyAfterRotate = value; }
        }

        public int CopyAfterColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyAfterColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyAfterColor = value; }
        }

        public int CopyAfterValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyAfterValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyAfterValue = value; }
        }

        /// <summary>
        /// An int value. The constructor default is 1.
        /// </summary>
        public int CopyAfterAnim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyAfterAnim; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyAfterAnim = value; }
        }

        /// <summary>
        /// A float. The constructor default is 1f.
        /// </summary>
        public float CopyAfterAnimTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyAfterAnimTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyAfterAnimTime = value; }
        }

        /// <summary>
        /// A float that accepts fractions here, while its stored text is read back only through
        /// Convert.ToInt32.
        /// </summary>
        public float CopyNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.copyNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.copyNum = value; }
        }

        /// <summary>
        /// Assigned once by the static constructor and never replaced. GetInstance returns it.
        /// </summary>
        private static LookLinkSettings instance;
        /// <summary>
        /// Backing fields for the properties above. Each is private and changes only through its
        /// property or the constructor.
        /// </summary>
        private bool showLookRoundLine;
        private int clrLookRoundLine;
        private float clrLookRoundLineOpcity;
        private int clrLookRoundFill;
        private float clrLookRoundFillOpcity;
        private int clrLookPointType;
        private float clrLookPointSize;
        private bool showLookStartPos;
        private bool showLookNum;
        private bool lookAfterDel;
        private float lookAfterDelTime;
        private int linkType;
        private bool customLinkLineColor;
        private int linkLineColor;
        private float linkLineColorOpcity;
        /// <summary>
        /// The constructor does not assign this field, so it starts at 0f.
        /// </summary>
        private float linkLineWidth;
        private int linkPointColor;
        private float linkPointColorOpcity;
        /// <summary>
        /// The constructor does not assign this field, so it starts at 0.
        /// </summary>
        private int linkLineType;
        private bool showLinkPoint;
        private int linkPointType;
        private float linkPointSize;
        private bool linkAfterGroup;
        private int copyAfterRotate;
        private int copyAfterColor;
        private int copyAfterValue;
        private int copyAfterAnim;
        private float copyAfterAnimTime;
        /// <summary>
        /// Holds the float behind CopyNum. Its constructor default is 15f.
        /// </summary>
        private float copyNum;
    }
}
