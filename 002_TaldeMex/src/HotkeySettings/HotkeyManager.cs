/*
 * Builds and keeps the application's table of global hotkey bindings, and registers, saves and
 * restores them. The single shared instance finds its settings file path in the current user's
 * registry on first use and then fills Bindings by calling LoadHotKey. LoadHotKey mixes built-in
 * defaults with entries read from the XML file. RegisterBindings and SaveBindings turn each
 * binding's key list into a Win32-style modifier mask plus one key and pass it to the
 * HotKeyController from PowerPointHelpers. SaveBindings also writes the changed key text back into
 * elements that already exist in the file, and ApplyDefaultBindings re-registers only the
 * recording bindings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using ActivityLogging;
using App.Animation.Shared;
using PowerPointAnimationHelper;
using PowerPointTools2;
using SyvoMex.HelperTool;
using RegistryAccess;
using Resources3;
using XmlDom;

namespace HotkeySettings
{
    partial class HotkeyManager
    {
        /// <summary>
        /// Full path of the XML hotkey file. It stays empty if the registry lookup in the
        /// constructor throws, and then LoadHotKey finds no file to read.
        /// </summary>
        private String strHotKeySettingFile = "";
        /// <summary>
        /// Live binding table that GetBindings hands out by reference. RegisterBindings appends to
        /// it and writes its Registered flags, and lookups by Id return the first entry with that
        /// Id.
        /// </summary>
        public List<HotkeyBinding> Bindings;

        /// <summary>
        /// Built by the static initializer, so the registry access and LoadHotKey run on first use
        /// of the class, not at an explicit call.
        /// </summary>
        private static HotkeyManager instance = new HotkeyManager();


        public static HotkeyManager GetInstance()
        {
            return instance;
        }


        /// <summary>
        /// Each of the two steps swallows SystemException on its own, so a registry failure still
        /// lets LoadHotKey run, and a load failure leaves whatever bindings were added before the
        /// throw.
        /// </summary>
        private HotkeyManager()
        {

            //加载配置文件路径
            this.strHotKeySettingFile = "";
            this.Bindings = new List<HotkeyBinding>();
            try
            {
                // The key is created first so the later value lookup and SetValue have a parent
                // key to work against.
                RegistryHelper regeditControl = RegistryHelper.GetInstance();
                if (!regeditControl.IsSubKeyExist(Registry.CurrentUser, @"SOFTWARE\TaldeMex"))
                {
                    regeditControl.CreateSubKey(Registry.CurrentUser, @"SOFTWARE\TaldeMex");
                }
                if (regeditControl.IsValueExist(Registry.CurrentUser, @"SOFTWARE\TaldeMex", "HotKeyFile"))
                {
                    // A path stored by an earlier run wins, even if the file at that path no
                    // longer exists.
                    this.strHotKeySettingFile = regeditControl.GetValue(Registry.CurrentUser, @"SOFTWARE\TaldeMex", "HotKeyFile");
                    XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(158176), StringTable.GetString2(158204) + this.strHotKeySettingFile, true);
                }
                else
                {
                    // On first run the default file path goes under LocalApplicationData and is
                    // written back to the registry, so later runs take the branch above.
                    this.strHotKeySettingFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\HotKey.xml";
                    regeditControl.SetValue(Registry.CurrentUser, @"SOFTWARE\TaldeMex", "HotKeyFile", this.strHotKeySettingFile, Microsoft.Win32.RegistryValueKind.String);
                    XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(158368), StringTable.GetString2(158204) + this.strHotKeySettingFile, true);
                }
            }
            catch (SystemException)
            {
            }
            try
            {
                // Any FormatException from a bad ID or Position number, or a null reference inside
                // LoadHotKey, ends the load here without an error. The bindings after that point
                // are then missing.
                LoadHotKey();
            }
            catch (SystemException)
            {
            }

        }

        /// <summary>
        /// Rebuilds Bindings in a fixed order: one default, then the file entries, then the
        /// remaining defaults. The order matters because the file loop drops any Id that is already
        /// present, so the first default cannot be overridden from the file, while every later
        /// default is appended without an Id check.
        /// </summary>
        private void LoadHotKey()
        {
            // Clearing makes a reload replace the table instead of appending a second copy of
            // every default.
            this.Bindings.Clear();

            // 衬底
            HotkeyBinding hotKeyInfo = new HotkeyBinding();
            // Added before the file is read, so a file element with this Id fails the duplicate
            // check below and is ignored.
            hotKeyInfo.Id = PocketHotKeyId.Hot_ShapePosition;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "衬底";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.L };
            this.Bindings.Add(hotKeyInfo);

            // 读取用户保存的热键
            EncryptedXmlDocument document = new EncryptedXmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the file
            // refers to.
            document.XmlResolver = null;
            // If the file is missing, the document stays empty and DocumentElement is null, so
            // only the built-in defaults are loaded.
            if (File.Exists(this.strHotKeySettingFile))
            {
                document.Load(this.strHotKeySettingFile);
            }
            if (document.DocumentElement != null)
            {
                foreach (XmlElement element in document.DocumentElement.ChildNodes)
                {
                    // Elements without both attributes are skipped silently. IsSet, Position and
                    // the name attribute are optional.
                    if (element.HasAttribute("ID") && element.HasAttribute("HotKey"))
                    {
                        HotkeyBinding fileInfo = new HotkeyBinding();
                        // A non-numeric ID throws FormatException here. This is outside the inner
                        // try, so it ends LoadHotKey and the constructor swallows the exception.
                        fileInfo.Id = (PocketHotKeyId)System.Convert.ToInt32(element.GetAttribute("ID"));
                        // A missing IsSet attribute means disabled, unlike the constructor default
                        // of true. The value is read with Convert.ToBoolean, which accepts the
                        // "True"/"False" text that SaveBindings writes.
                        fileInfo.Enabled = element.HasAttribute("IsSet") && System.Convert.ToBoolean(element.GetAttribute("IsSet"));
                        fileInfo.ActionName = element.HasAttribute(StringTable.GetString2(158432)) ? element.GetAttribute(StringTable.GetString2(158432)) : StringTable.GetString2(158458);
                        // Without the attribute, Position falls back to Unset, the same as the
                        // constructor default.
                        fileInfo.Position = element.HasAttribute(StringTable.GetString2(73878)) ? (HotkeyPosition)System.Convert.ToInt32(element.GetAttribute(StringTable.GetString2(73878))) : HotkeyPosition.Unset;

                        // The text is split on '+', for example "CTRL+Shift+L" gives three tokens.
                        string[] keyTexts = element.GetAttribute("HotKey").Split(new char[] { '+' });
                        if (keyTexts.Length <= 0)
                        {
                            return;
                        }
                        try
                        {
                            // Only "CTRL" is matched without regard to case. Every other token
                            // goes through Enum.Parse, which is case-sensitive here. The first
                            // token that fails throws out of the loop and keeps the keys already
                            // parsed, so "CTRL+Shift+Foo+A" yields Control and Shift only.
                            foreach (string keyText in keyTexts)
                            {
                                if (keyText.ToUpper() == "CTRL")
                                {
                                    fileInfo.KeyCombination.Add(Keys.Control);
                                }
                                else
                                {
                                    fileInfo.KeyCombination.Add((Keys)Enum.Parse(typeof(Keys), keyText));
                                }
                            }
                        }
                        catch
                        {
                            // 无法识别的按键，保留已解析的部分
                        }

                        // 旧版的 Ctrl+Shift+方向键 改为 Ctrl+Alt+方向键
                        if (fileInfo.KeyCombination.Count == 3 && fileInfo.KeyCombination.Contains(Keys.Control) && fileInfo.KeyCombination.Contains(Keys.Shift))
                        {
                            // Migration of stored three-key Ctrl+Shift+arrow combinations:
                            // "CTRL+Shift+Up" becomes Control, Alt, Up. The four-key
                            // Ctrl+Shift+Alt+arrow recording bindings have a count of 4, so they
                            // do not match.
                            foreach (Keys arrow in new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right })
                            {
                                if (fileInfo.KeyCombination.Contains(arrow))
                                {
                                    fileInfo.KeyCombination.Clear();
                                    fileInfo.KeyCombination.Add(Keys.Control);
                                    fileInfo.KeyCombination.Add(Keys.Alt);
                                    fileInfo.KeyCombination.Add(arrow);
                                    break;
                                }
                            }
                        }

                        // An entry is kept only if at least one key parsed and its Id is not
                        // already in the table. Among duplicate Ids in the file, the first element
                        // wins.
                        if (fileInfo.KeyCombination.Count > 0 && this.Bindings.FindIndex(delegate (HotkeyBinding hotKeyFile)
                        {
                            return hotKeyFile.Id == fileInfo.Id;
                        }) == -1)
                        {
                            this.Bindings.Add(fileInfo);
                        }
                    }
                }
            }

            // 雷电风暴温度染色
            hotKeyInfo = new HotkeyBinding();
            // From here on, defaults are appended without checking the Id. If the file already
            // supplied one of these Ids, the table holds two entries for it, and Id lookups find
            // the file entry first.
            hotKeyInfo.Id = PocketHotKeyId.Hot_ThunderStrom;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "雷电风暴温度染色";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.T };
            this.Bindings.Add(hotKeyInfo);

            // 随机鲜花主题
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape0;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机鲜花主题";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D0 };
            this.Bindings.Add(hotKeyInfo);

            // 随机视频转场
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape1;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机视频转场";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D1 };
            this.Bindings.Add(hotKeyInfo);

            // 随机卡通动漫
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape2;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机卡通动漫";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D2 };
            this.Bindings.Add(hotKeyInfo);

            // 随机图形元素
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape3;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机图形元素";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D3 };
            this.Bindings.Add(hotKeyInfo);

            // 随机音频特效
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape4;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机音频特效";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D4 };
            this.Bindings.Add(hotKeyInfo);

            // 随机3D视频（免宝）
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape5;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机3D视频（免宝）";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D5 };
            this.Bindings.Add(hotKeyInfo);

            // 随机背景模版
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape6;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机背景模版";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D6 };
            this.Bindings.Add(hotKeyInfo);

            // 随机遮罩PNG
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape7;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机遮罩PNG";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D7 };
            this.Bindings.Add(hotKeyInfo);

            // 随机遮罩SVG
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape8;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "随机遮罩SVG";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D8 };
            this.Bindings.Add(hotKeyInfo);

            // 图片抠背景
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RandShape9;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "图片抠背景";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.D9 };
            this.Bindings.Add(hotKeyInfo);

            // 文字属性 阴影
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_InsertText1;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "文字属性 阴影";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.H };
            this.Bindings.Add(hotKeyInfo);

            // 文字属性 边框
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_SetTextFont1;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "文字属性 边框";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Shift, Keys.Control, Keys.F };
            this.Bindings.Add(hotKeyInfo);

            // 图形属性 阴影
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_SetShapeShadow;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "图形属性 阴影";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.F };
            this.Bindings.Add(hotKeyInfo);



            // 删除对象
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_DelAnim;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "删除对象";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.Delete };
            this.Bindings.Add(hotKeyInfo);

            // 打开软件目录
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_OpenDir;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "打开软件目录";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.O };
            this.Bindings.Add(hotKeyInfo);

            // 打开截图工具
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_ClipTool;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "打开截图工具";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.P };
            this.Bindings.Add(hotKeyInfo);

            // 录屏热键
            if (AnimationStore.CurrentAnimation.AppType != SyvoMex.TaldeMex.ApplicationType.APP_WPS || (int)AnimationStore.CurrentAnimation.appVersion < 10)
            {
                // Recording bindings are skipped only when the app type is APP_WPS and appVersion
                // is 10 or higher. If CurrentAnimation is null, the property access throws, and
                // every binding from here on is missing.
                this.AddRecordingBindings(ref this.Bindings);
            }


            //预览截图
            hotKeyInfo = new HotkeyBinding();
            // Added after the recording bindings, so this entry's position in the table depends on
            // the branch above.
            hotKeyInfo.Id = PocketHotKeyId.Hot_Preview;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "预览截图";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.F5 };
            this.Bindings.Add(hotKeyInfo);

            // 设为当前参考对象
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_SetAsReferObj;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "参考对象隐藏";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.E };
            this.Bindings.Add(hotKeyInfo);

            // 以参考重设
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_ChangeByRef;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "参考对象重设大小";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.R };
            this.Bindings.Add(hotKeyInfo);
        }

        /// <summary>
        /// Appends the four Ctrl+Shift+Alt+arrow recording bindings to the given list. It is shared
        /// by LoadHotKey, which passes the live table, and ApplyDefaultBindings, which passes a
        /// fresh list.
        /// </summary>
        private void AddRecordingBindings(ref List<HotkeyBinding> hotKeyInfos)
        {
            // 录屏预览片段 后退
            HotkeyBinding hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RecordPreve;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "录屏预览片段 后退";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.Left };
            hotKeyInfos.Add(hotKeyInfo);

            // 录屏预览片段 前进
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RecordNext;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "录屏预览片段 前进";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.Right };
            hotKeyInfos.Add(hotKeyInfo);

            // 录屏预览片段 暂停/播放
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RecordPuasePlay;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "录屏预览片段 暂停/播放";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.Up };
            hotKeyInfos.Add(hotKeyInfo);

            // 录屏开始、暂停录制
            hotKeyInfo = new HotkeyBinding();
            hotKeyInfo.Id = PocketHotKeyId.Hot_RecordStartStop;
            hotKeyInfo.Enabled = true;
            hotKeyInfo.ActionName = "录屏开始、暂停录制";
            hotKeyInfo.Position = HotkeyPosition.Default;
            hotKeyInfo.KeyCombination = new List<Keys>() { Keys.Control, Keys.Shift, Keys.Alt, Keys.Down };
            hotKeyInfos.Add(hotKeyInfo);
        }

        /// <summary>
        /// 恢复默认
        /// </summary>
        public void ApplyDefaultBindings()
        {
            // Only the four recording bindings are restored and registered. Other bindings, their
            // registrations and the settings file are left as they are.
            List<HotkeyBinding> defaultHotkeyInfos = new List<HotkeyBinding>();
            this.AddRecordingBindings(ref defaultHotkeyInfos);
            this.RegisterBindings(defaultHotkeyInfos);
        }

        /// <summary>
        /// 注册热键
        /// </summary>
        /// <param name="Keysinfos"></param>
        public void RegisterBindings(List<HotkeyBinding> Keysinfos)
        {
            // Registers every enabled binding in the list. Disabled ones are skipped and not
            // unregistered, and nothing is written to the file.
            HotKeyController keysRegister = PowerPointHelpers.GetInstance().GetHotkeyRegistrar();
            foreach (HotkeyBinding info in Keysinfos)
            {
                if (info.Enabled)
                {
                    int mod = 0;
                    // Keys.A is the fallback when the list holds only modifiers. Among several
                    // non-modifier keys, the last one is used. For example, Control, Shift, Alt,
                    // Left gives mod 2|4|1 = 7 and key Left.
                    Keys key = Keys.A;
                    foreach (Keys k in info.KeyCombination)
                    {
                        if (k == Keys.Control)
                        {
                            mod |= 2; // MOD_CONTROL
                        }
                        else if (k == Keys.Shift)
                        {
                            mod |= 4; // MOD_SHIFT
                        }
                        else if (k == Keys.Alt)
                        {
                            mod |= 1; // MOD_ALT
                        }
                        else
                        {
                            key = k; //最后一个为真实的键
                        }
                    }
                    // A binding whose Id is new to the table is added by reference, so later
                    // changes to the caller's object also show in Bindings.
                    if (Bindings.FindIndex(delegate (HotkeyBinding hotKeyFile)
                    {
                        return hotKeyFile.Id == info.Id;
                    }) == -1)
                    {
                        this.Bindings.Add(info); //记录最新的热键信息
                    }
                    // The reference lookup finds the caller's own object if it is in the table.
                    // Otherwise it falls back to the first entry with the same Id, and that entry,
                    // not the argument, receives the Registered result.
                    int index = Bindings.IndexOf(info);
                    if (index == -1)
                    {
                        index = Bindings.FindIndex(delegate (HotkeyBinding hotKeyFile)
                        {
                            return hotKeyFile.Id == info.Id;
                        });
                    }
                    Bindings[index].Registered = keysRegister.RegisterHotKey(info.Id, info.ActionName, mod, key);
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that change it change the manager's state.
        /// </summary>
        public List<HotkeyBinding> GetBindings()
        {
            return Bindings;
        }

        /// <summary>
        /// 保存热键设置
        /// </summary>
        /// <param name="Keysinfos"></param>
        public void SaveBindings(List<HotkeyBinding> Keysinfos)
        {
            // First applies registration changes for modified bindings, then rewrites the key text
            // of matching elements in the settings file. The in-memory Bindings entries are not
            // updated here.
            HotKeyController keysRegister = PowerPointHelpers.GetInstance().GetHotkeyRegistrar();
            foreach (HotkeyBinding info in Keysinfos)
            {
                // ActionMode 2 or 3 registers or unregisters according to Enabled. Mode 1
                // unregisters and then registers with the new keys. Any other non-zero value
                // changes no registration but still reaches the file update below.
                if (info.ActionMode != 0) //0表示该热键没有修改
                {
                    HotkeyBinding current = this.Bindings.Find(delegate (HotkeyBinding hotKeyFile)
                    {
                        return hotKeyFile.Id == info.Id;
                    });
                    // The Id must already be in Bindings; a binding unknown to the manager gets no
                    // registration change, though its file element is still updated.
                    if (current != null)
                    {
                        Keys key = Keys.A;
                        int mod = 0;
                        foreach (Keys k in info.KeyCombination)
                        {
                            if (k == Keys.Control || k == Keys.Shift || k == Keys.Alt)
                            {
                                mod |= k == Keys.Control ? 2 : (k == Keys.Shift ? 4 : 1);
                            }
                            else
                            {
                                key = k; //最后一个为真实的键
                            }
                        }
                        if (info.ActionMode == 3 || info.ActionMode == 2)
                        {
                            if (info.Enabled)
                            {
                                keysRegister.RegisterHotKey(info.Id, info.ActionName, mod, key);
                            }
                            else
                            {
                                keysRegister.UnregisterHotKey(info.Id);
                            }
                        }
                        else if (info.ActionMode == 1)
                        {
                            keysRegister.UnregisterHotKey(info.Id);
                            keysRegister.RegisterHotKey(info.Id, info.ActionName, mod, key);
                        }
                    }
                }
            }

            // 保存快捷键到配置文件中
            EncryptedXmlDocument document = new EncryptedXmlDocument();
            document.XmlResolver = null;
            // There is no existence check before loading here, so the file must already exist when
            // saving.
            document.Load(this.strHotKeySettingFile);
            if (document != null)
            {
                // Only elements already in the file with both ID and HotKey are updated. Bindings
                // without a matching element are not added to the file.
                foreach (XmlElement element in document.DocumentElement.ChildNodes)
                {
                    if (element.HasAttribute("ID") && element.HasAttribute("HotKey"))
                    {
                        int id = System.Convert.ToInt32(element.GetAttribute("ID"));

                        // 更新匹配的热键信息
                        HotkeyBinding finfo = Keysinfos.Find(delegate (HotkeyBinding hotKeyFile)
                        {
                            return (int)hotKeyFile.Id == id;
                        });
                        if (finfo != null)
                        {
                            // Every binding in the argument that matches an element is written,
                            // whatever its ActionMode, including mode 0. Position and the name
                            // attribute are left untouched.
                            element.SetAttribute("IsSet", finfo.Enabled.ToString());
                            string hotKeyRecord = "";
                            // Keys are joined with '+', Control is written as "CTRL" and the
                            // others use Keys.ToString, so Control, Alt, Up becomes "CTRL+Alt+Up".
                            // This is the form LoadHotKey parses back.
                            for (int k = 0; k < finfo.KeyCombination.Count; k++)
                            {
                                string key_text = "";
                                Keys key = finfo.KeyCombination[k];
                                if (key == Keys.Control)
                                {
                                    key_text = "CTRL";
                                }
                                else
                                {
                                    key_text = key.ToString();
                                }

                                if (k == 0)
                                {
                                    hotKeyRecord = key_text;
                                }
                                else
                                {
                                    hotKeyRecord += "+" + key_text;
                                }
                            }
                            element.SetAttribute("HotKey", hotKeyRecord);
                        }
                    }
                }
            }
            // The whole document is saved back to the same path it was loaded from.
            document.Save(this.strHotKeySettingFile);
        }

        /// <summary>
        /// A single hotkey entry. Id is the key used for lookups and for register and unregister
        /// calls, and KeyCombination lists modifiers plus one real key.
        /// </summary>
        public class HotkeyBinding
        {
            public bool Enabled;
            /// <summary>
            /// Set only by RegisterBindings from the controller's return value; SaveBindings does
            /// not update it.
            /// </summary>
            public bool Registered;
            public PocketHotKeyId Id;
            public string ActionName;
            public HotkeyPosition Position;
            /// <summary>
            /// Left at 0 by the constructor, which SaveBindings treats as unchanged, so only
            /// callers that set 1, 2 or 3 cause registration changes.
            /// </summary>
            public int ActionMode;
            public List<Keys> KeyCombination;

            /// <summary>
            /// Fields not set in the constructor start at their C# defaults: Registered is false,
            /// ActionMode is 0 and Id is the enum's zero value.
            /// </summary>
            public HotkeyBinding()
            {
                Enabled = true;
                ActionName = StringTable.GetString2(158846);
                Position = HotkeyPosition.Unset;
                KeyCombination = new List<Keys>();
            }
        }
    }
}
