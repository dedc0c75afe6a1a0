/*
 * Exposes program settings as static properties backed by registry values under HKEY-style subkey
 * paths. Each property carries a Regkey attribute with its key name and subkey, plus optional
 * default, creation, always-read and encryption flags. Every getter and setter forwards to
 * RegkeyAttribute.GetValue or SetValue with its declaring class's type and the property's own
 * name. Settings are grouped by subkey: the outer class, GlobleConfig beneath it, and MellaDex
 * under its own key. GlobleConfig also packs a per-user, per-day counter into the SuperFlashTimes
 * string, which GetSuperFlashUserTimes reads and SetSuperFlashUserTimes rewrites.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoMex.PAHelperTool
{
    public static class RegistryConfig
    {
        /// <summary>
        /// The accessors in this class pass this type with nameof of the property, so renaming a
        /// property changes the name handed to RegkeyAttribute while the attribute's KeyName stays
        /// the same.
        /// </summary>
        private static Type ConfigType = typeof(RegistryConfig);

        [Regkey(KeyName = "IsDrawSmartAlignDebug",
            SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex",
            DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true
            )]
        public static bool IsDrawSmartAlignDebug
        {
            // This is the only property in the outer class with AlwayRead set to true; the four
            // below set it to false.
            get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsDrawSmartAlignDebug), null); }
            set { RegkeyAttribute.SetValue(ConfigType, nameof(IsDrawSmartAlignDebug), value); }
        }


        [Regkey(KeyName = "ShowFloat",
            SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex",
            DefaultValue = true, CreateWhenNotExist = true, AlwayRead = false
            )]
        public static bool IsShowFloat
        {
            get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowFloat), null); }
            set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowFloat), value); }
        }

        [Regkey(KeyName = "ShowFloatWPS",
            SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex",
            DefaultValue = false, CreateWhenNotExist = true, AlwayRead = false
            )]
        public static bool IsShowFloatWPS
        {
            get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowFloatWPS), null); }
            set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowFloatWPS), value); }
        }

        [Regkey(KeyName = "ShowFloatBox",
            SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex",
            DefaultValue = true, CreateWhenNotExist = true, AlwayRead = false
            )]
        public static bool IsShowFloatBox
        {
            // Unlike most accessors here, this getter passes a computed third argument instead of
            // null. It is true unless the current animation's AppType is APP_WPS, so the value
            // depends on AnimationStore.CurrentAnimation being available when the getter runs.
            get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowFloatBox), App.Animation.Shared.AnimationStore.CurrentAnimation.AppType != TaldeMex.ApplicationType.APP_WPS); }
            set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowFloatBox), value); }
        }
        //PowerPoint能打开折叠面板, WPS无渲染能力
        [Regkey(KeyName = "ExpandFloatBox",
            SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex",
            DefaultValue = true, CreateWhenNotExist = true, AlwayRead = false
            )]
        public static bool IsExpandFloatBox
        {
            // Same computed third argument as IsShowFloatBox: false only when the current
            // animation runs in WPS.
            get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsExpandFloatBox), App.Animation.Shared.AnimationStore.CurrentAnimation.AppType != TaldeMex.ApplicationType.APP_WPS); }
            set { RegkeyAttribute.SetValue(ConfigType, nameof(IsExpandFloatBox), value); }
        }


        /// <summary>
        /// Settings in this class live one level deeper, in the GlobleConfig subkey below the
        /// TaldeMex key. None of their attributes set AlwayRead.
        /// </summary>
        public static class GlobleConfig
        {
            /// <summary>
            /// This shadows the outer ConfigType, so the accessors here pass GlobleConfig rather
            /// than RegistryConfig to RegkeyAttribute.
            /// </summary>
            private static Type ConfigType = typeof(GlobleConfig);

            [Regkey(KeyName = "glCached",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig"
                )]

            public static string glCached
            {
                // The attribute on this property sets no DefaultValue or CreateWhenNotExist.
                // Instead, the getter passes a path built from GetLocalDataPath followed by a
                // "Config" folder with a trailing backslash.
                get { return RegkeyAttribute.GetValue<string>(ConfigType, nameof(glCached), PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath() + @"\Config\"); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(glCached), value); }
            }

            [Regkey(KeyName = "glSmartSize", SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig", DefaultValue = false, CreateWhenNotExist = true)]
            public static bool glSmartSize
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(glSmartSize), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(glSmartSize), value); }
            }
            [Regkey(KeyName = "ShowLogtips",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = true, CreateWhenNotExist = true
                )]
            public static bool IsShowLogtips
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowLogtips), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowLogtips), value); }
            }

            [Regkey(KeyName = "ShowPAInRibbon",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = true, CreateWhenNotExist = true
                )]
            public static bool IsShowInPptRibbon
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowInPptRibbon), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowInPptRibbon), value); }
            }


            [Regkey(KeyName = "ShowPAInContext",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = true, CreateWhenNotExist = true
                )]
            public static bool IsShowPAInContext
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowPAInContext), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowPAInContext), value); }
            }

            [Regkey(KeyName = "IsLoadWordColor",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = false, CreateWhenNotExist = true
                )]
            public static bool IsInitWordColor
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsInitWordColor), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(IsInitWordColor), value); }
            }

            //WPS检测到系统预装语言列表
            [Regkey(KeyName = "SupportLanguage",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = false, CreateWhenNotExist = false
                )]
            public static bool SupportLanguage
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(SupportLanguage), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(SupportLanguage), value); }
            }
           
            [Regkey(KeyName = "IsShowSmartLayout",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = true, CreateWhenNotExist = true
                )]
            public static bool IsShowSmartLayout
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(IsShowSmartLayout), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(IsShowSmartLayout), value); }
            }

            [Regkey(KeyName = "HasShowSmartLayouted",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = false, CreateWhenNotExist = true
                )]
            public static bool HasShowSmartLayouted
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(HasShowSmartLayouted), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(HasShowSmartLayouted), value); }
            }
            [Regkey(KeyName = "HasShowSmartTips",
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                DefaultValue = false, CreateWhenNotExist = true
                )]
            public static bool HasShowSmartTips
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(HasShowSmartTips), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(HasShowSmartTips), value); }
            }

            /// <summary>
            /// The attribute sets IsEncrypt and no DefaultValue. The string holds records separated
            /// by '|', each written as "userId,day,count".
            /// </summary>
            [Regkey(KeyName = "SuperFlashTimes", 
                SubKey = @"SOFTWARE\GARVAZA Studio\TaldeMex\GlobleConfig",
                CreateWhenNotExist = true, IsEncrypt = true)]
            public static string SuperFlashTimes
            {
                get { return RegkeyAttribute.GetValue<string>(ConfigType, nameof(SuperFlashTimes), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(SuperFlashTimes), value); }
            }

            /// <summary>
            /// Returns the count stored for the current endpoint's user on today's day of the
            /// month, or 0 when there is none. For example, with stored "0,05,3|42,05,7", user "42"
            /// and today the 5th, it returns 7. On the 6th it returns 0 because the day field no
            /// longer matches.
            /// </summary>
            public static int GetSuperFlashUserTimes()
            {
                int curTime = 0;
                DateTime date = DateTime.Now;
                // The format "dd" gives only the two-digit day of the month, such as "05". Get and
                // Set both use the same format so their comparisons line up.
                string strDay = date.ToString("dd");
                string userId = PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint();
                // When GetEndpoint returns null or empty, "0" is used as the user id. Set applies
                // the same rule, so both methods address the same record.
                userId = string.IsNullOrEmpty(userId) ? "0" : userId;
                string strTimes = SuperFlashTimes;
                if(!string.IsNullOrEmpty(strTimes))
                {
                    string[] arrTimes = strTimes.Split('|');
                    foreach (var item in arrTimes)
                    {
                        if (string.IsNullOrEmpty(item)) continue;
                        string[] strArr = item.Split(',');
                        // Records that do not split into exactly three fields are skipped, and
                        // only the first record for this user is considered.
                        if (strArr.Length == 3 && strArr[0] == userId)
                        {
                            // A record for this user with a different day ends the search with
                            // curTime still 0. Later records for the same user are not examined.
                            if (strArr[1] != strDay) break;
                            // If the count field is not an integer, TryParse sets curTime to 0, so
                            // a damaged record reads as zero.
                            int.TryParse(strArr[2], out curTime);
                            break;
                        }
                    }
                }
                return curTime;
            }

            /// <summary>
            /// Rewrites SuperFlashTimes so it keeps only today's records from other users and
            /// appends this user's new count. For example, with stored "0,04,2|42,05,7|9,05,1",
            /// user "42", the 5th and time 8, the result is "9,05,1|42,05,8".
            /// </summary>
            public static void SetSuperFlashUserTimes(int time)
            {
                DateTime date = DateTime.Now;
                string strDay = date.ToString("dd");
                string userId = PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint();
                userId = string.IsNullOrEmpty(userId) ? "0" : userId;
                List<string> arrSaveData = new List<string>();
                string strTimes = SuperFlashTimes;

                if (!string.IsNullOrEmpty(strTimes))
                {
                    string[] arrTimes = strTimes.Split('|');
                    foreach (var item in arrTimes)
                    {
                        if (string.IsNullOrEmpty(item)) continue;
                        string[] strArr = item.Split(',');
                        // Malformed records are dropped here rather than copied forward, so each
                        // write also removes them from the stored string.
                        if (strArr.Length != 3) continue;
                        // 当前userId的旧记录和非今天的记录都不保留
                        if (userId == strArr[0] || strArr[1] != strDay) continue;
                        arrSaveData.Add(item);
                    }
                }
                // The current user's record is always appended last, after any of their earlier
                // records were filtered out above. This leaves at most one record per user for
                // today.
                arrSaveData.Add(string.Format("{0},{1},{2}", userId, strDay, time));
                strTimes = string.Join("|", arrSaveData.ToArray());
                // Assigning the property writes the joined string back through SetValue. The read
                // near the start of this method and this write are separate registry calls.
                SuperFlashTimes = strTimes;
            }
        }

        /// <summary>
        /// Flags and guide image links kept under a separate "MellaDex" key. That key sits
        /// outside the TaldeMex subkey, so clearing the TaldeMex settings leaves
        /// these values in place.
        /// </summary>
        public static class MellaDex
        {
            /// <summary>
            /// Shadows the outer ConfigType so these accessors pass MellaDex to RegkeyAttribute.
            /// </summary>
            private static Type ConfigType = typeof(MellaDex);

            /// <summary>
            /// Every property in this class sets CreateWhenNotExist and AlwayRead to true under the
            /// same MellaDex subkey.
            /// </summary>
            [Regkey(KeyName = "InstalledPocket",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool InstalledPocket
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(InstalledPocket), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(InstalledPocket), value); }
            }

            [Regkey(KeyName = "DesignTools",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool DesignTools
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(DesignTools), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(DesignTools), value); }
            }

            [Regkey(KeyName = "UserGuideRecordAmin",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool UserGuideRecordAmin
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(UserGuideRecordAmin), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(UserGuideRecordAmin), value); }
            }
            [Regkey(KeyName = "UserGuideMonkeyAnim",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool UserGuideMonkeyAnim
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(UserGuideMonkeyAnim), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(UserGuideMonkeyAnim), value); }
            }
            [Regkey(KeyName = "FirstLoadDeisner",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = false, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool FirstLoadDeisner
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(FirstLoadDeisner), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(FirstLoadDeisner), value); }
            }

            /// <summary>
            /// This string setting and SmartLayoutShow below both set IsEncrypt, and each supplies
            /// a link as its DefaultValue.
            /// </summary>
            [Regkey(KeyName = "UserGuideMonkeyAnimGifURL", 
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = @"http://show.animtool.example/static/img/monkey.gif", CreateWhenNotExist = true, AlwayRead = true, IsEncrypt = true
                )]
            public static string UserGuideMonkeyAnimGifURL
            {
                get { return RegkeyAttribute.GetValue<string>(ConfigType, nameof(UserGuideMonkeyAnimGifURL), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(UserGuideMonkeyAnimGifURL), value); }
            }
            [Regkey(KeyName = "SmartLayoutShow",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = @"http://www.animtool.example/static/img/smartlayout.gif", CreateWhenNotExist = true, AlwayRead = true, IsEncrypt = true
                )]
            public static string SmartLayoutShow
            {
                get { return RegkeyAttribute.GetValue<string>(ConfigType, nameof(SmartLayoutShow), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(SmartLayoutShow), value); }
            }
            /// <summary>
            /// ModelTips and FirstLoadSuperFlash default to true, while the other boolean flags in
            /// this class default to false.
            /// </summary>
            [Regkey(KeyName = "ModelTips",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = true, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool ModelTips
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(ModelTips), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(ModelTips), value); }
            }
            [Regkey(KeyName = "FirstLoadSuperFlash",
                SubKey = @"SOFTWARE\MellaDex",
                DefaultValue = true, CreateWhenNotExist = true, AlwayRead = true)]
            public static bool FirstLoadSuperFlash
            {
                get { return RegkeyAttribute.GetValue<bool>(ConfigType, nameof(FirstLoadSuperFlash), null); }
                set { RegkeyAttribute.SetValue(ConfigType, nameof(FirstLoadSuperFlash), value); }
            }

        }
    }
}
