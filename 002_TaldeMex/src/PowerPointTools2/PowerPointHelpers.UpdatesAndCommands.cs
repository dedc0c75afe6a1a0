/*
 * Fetches command and entry lists from a remote service, keeps them on this helper, and adds small
 * shared helpers for Office automation and forms. FetchUpdates and LoadPendingEntries build the
 * same signed query. Values from UpdateService.UpdateManager go into both a hash input and a query
 * string, then the current Unix time is added, and the MD5 hex of the hash input is sent with that
 * time as a signature. FetchUpdates fills the commands list, filtered against values under one
 * current-user registry key. RemoveCommands writes to those same values, so a removed command
 * stays out until its Description changes. Excel and Word instances are kept in static fields and
 * created on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Cache;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using KS3;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Newtonsoft.Json;
using static SyvoMex.TaldeMex;
using Microsoft.Office.Core;
using Office = Microsoft.Office.Core;
using ApiClient;
using RemoteConfig;
using RegistryAccess;
using App.Animation.Shared;
using LinkStyles;
using ControlRegistry;
using ShapeArrangement;
using Resources3;


namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FetchUpdates()
        {
            // The same three UpdateManager values feed both the hash input and the query string,
            // so the server can rebuild the hash from the query.
            string loginName = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
            string trialLoginName = UpdateService.UpdateManager.GetInstance().ClientId;
            string nowTime = RequestHelper.UnixTimestampString(DateTime.Now);
            string postParam = StringTable.GetString2(112526);
            string filenameParam = StringTable.GetString2(64564);
            string email = UpdateService.UpdateManager.GetInstance().CurrentVersion;
            // The email segment is added only when CurrentVersion is non-empty, and it comes
            // before loginName in both strings. The order of appends is part of the signed text,
            // so changing it changes the hash.
            if (!string.IsNullOrEmpty(email))
            {
                postParam += string.Format(StringTable.GetString2(114436), email);
                filenameParam += string.Format(StringTable.GetString2(114460), email);
                postParam += StringTable.GetString2(113002);
                postParam += loginName;
                filenameParam += string.Format(StringTable.GetString2(114486), loginName);
            }
            else
            {
                postParam += StringTable.GetString2(113002);
                postParam += loginName;
                filenameParam += string.Format(StringTable.GetString2(113738), loginName);
            }
            // The trialLoginName segment is optional and is added only when ClientId is non-empty.
            if (!string.IsNullOrEmpty(trialLoginName))
            {
                postParam += string.Format(StringTable.GetString2(113772), trialLoginName);
                filenameParam += string.Format(StringTable.GetString2(113800), trialLoginName);
            }
            // The timestamp is appended last, so every second gives a different hash. It is also
            // sent in the query so the server can recompute the hash.
            postParam += nowTime;
            postParam = RequestHelper.ComputeMd5Hex(postParam);
            // The request URL is the base text from SettingsLoader.GetImportText, then
            // filenameParam, then a suffix formatted with the time and the hash.
            string fileUrl = SettingsLoader.GetImportText() + filenameParam + string.Format(StringTable.GetString2(112594), nowTime, postParam);


            dynamic response = RequestHelper.SendGetRequest(fileUrl, 100000, "", null, true);
            if (response != null)
            {
                // The response is dynamic, so its body stream is fetched by reflection, calling a
                // method by name and passing no arguments.
                Stream stream = (Stream)((object)response).GetType().GetMethod(StringTable.GetString2(95480)).Invoke((object)response, null);
                if (stream != null)
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding(StringTable.GetString2(71922))))
                        {
                            string text = sr.ReadToEnd();
                            Dictionary<string, object> dt = JsonConvert.DeserializeObject<Dictionary<string, object>>(text);
                            int status = 0;
                            // Only a status field that parses to 200 is accepted. Any other value,
                            // or a missing key, skips all processing. A missing key throws and
                            // lands in the outer catch.
                            if (int.TryParse(dt[StringTable.GetString2(112644)].ToString(), out status) && status == 200)
                            {
                               ArrayList jarray = JsonConvert.DeserializeObject<ArrayList>(dt[StringTable.GetString2(73804)].ToString());
                               if (jarray != null)
                               {
                                    foreach (var item in jarray)
                                    {
                                        // Each array item is re-serialized text that is parsed
                                        // again into its own dictionary.
                                        Dictionary<string, object> idt = JsonConvert.DeserializeObject<Dictionary<string, object>>(item.ToString());
                                        try
                                        {
                                            // If any of the four keys is missing, a
                                            // KeyNotFoundException goes to the empty catch below.
                                            // Only that item is skipped.
                                            CommandInfo s = new CommandInfo
                                            {
                                                CommandId = idt[StringTable.GetString2(115026)].ToString(),
                                                Name = idt[StringTable.GetString2(115048)].ToString(),
                                                Category = idt[StringTable.GetString2(115066)].ToString(),
                                                Description = idt[StringTable.GetString2(115082)].ToString(),
                                            };

                                            // A registry value named by CommandId means the
                                            // command was removed earlier. It is added back only
                                            // if the stored text differs from the new Description,
                                            // ignoring case. For example, stored "x" with new "X"
                                            // stays out, but new "y" is added.
                                            if (RegistryHelper.GetInstance().ValueExists(Registry.CurrentUser, StringTable.GetString2(115094), s.CommandId))
                                            {
                                                string regVersion = RegistryHelper.GetInstance().GetValue(Registry.CurrentUser, StringTable.GetString2(115094), s.CommandId);
                                                if (!regVersion.Equals(s.Description, System.StringComparison.OrdinalIgnoreCase))
                                                {
                                                    this.commands.Add(s);

                                                }

                                            }
                                            else
                                            {
                                                this.commands.Add(s);
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }

                                // This loops over the whole commands list, not just items added in
                                // this call, so entries kept from earlier calls are sent to
                                // UpdateRibbon again.
                                foreach (CommandInfo command in this.commands)
                                {
                                    AnimationStore.CurrentAnimation.UpdateRibbon(command.CommandId);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    stream.Dispose();
                }
                ((IDisposable)response).Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommandInfo FindCommand(string commandId)//根据commandId获取工具条信息
        {
            CommandInfo command;
            // List.Find returns the first match, or null when no command has this id.
            command = this.commands.Find(p => p.CommandId == commandId);

            return command;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveCommands(string commandId)
        {
            //json数据中是否含有commandId
            List<CommandInfo> found;
            // Every entry with the id is removed, not just the first. The registry value is
            // written first so that FetchUpdates leaves it out later while its Description is
            // unchanged.
            found = commands.FindAll(p => p.CommandId == commandId);
            if (found != null && found.Count > 0)
            {
                foreach (CommandInfo item in found)
                {
                    RegistryHelper.GetInstance().SetValue(Registry.CurrentUser, StringTable.GetString2(115094), commandId, item.Description, RegistryValueKind.String);
                    this.commands.Remove(item);

                }
                return true;
            }
            else
            {
                // False means nothing matched and the registry was not touched.
                return false;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> LoadPendingEntries()
        {
            try
            {
                // A non-empty list is treated as already loaded and returned as it is, with no new
                // request. While a load is running, the list being filled is returned, so a caller
                // may see it partly filled.
                if (this.pendingEntries2.Count > 0 || this.isLoading)
                {
                    return this.pendingEntries2;
                }
                this.isLoading = true;
                string loginName = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
                string trialLoginName = UpdateService.UpdateManager.GetInstance().ClientId;
                string nowTime = RequestHelper.UnixTimestampString(DateTime.Now);
                string postParam = StringTable.GetString2(112526);
                string filenameParam = StringTable.GetString2(64564);
                string email = UpdateService.UpdateManager.GetInstance().CurrentVersion;
                if (!string.IsNullOrEmpty(email))
                {
                    postParam += string.Format(StringTable.GetString2(114436), email);
                    filenameParam += string.Format(StringTable.GetString2(114460), email);
                    postParam += StringTable.GetString2(113002);
                    postParam += loginName;
                    filenameParam += string.Format(StringTable.GetString2(114486), loginName);
                }
                else
                {
                    postParam += StringTable.GetString2(113002);
                    postParam += loginName;
                    filenameParam += string.Format(StringTable.GetString2(113738), loginName);
                }
                if (!string.IsNullOrEmpty(trialLoginName))
                {
                    postParam += string.Format(StringTable.GetString2(113772), trialLoginName);
                    filenameParam += string.Format(StringTable.GetString2(113800), trialLoginName);
                }
                postParam += nowTime;
                postParam = RequestHelper.ComputeMd5Hex(postParam);
                // The signing matches FetchUpdates, but the base text comes from
                // SettingsLoader.GetSearchText.
                string fileUrl = SettingsLoader.GetSearchText() + filenameParam + string.Format(StringTable.GetString2(112594), nowTime, postParam);

                dynamic response = RequestHelper.SendGetRequest(fileUrl, 100000, "", null, true);
                if (response != null)
                {
                    Stream stream = (Stream)((object)response).GetType().GetMethod(StringTable.GetString2(95480)).Invoke((object)response, null);
                    if (stream != null)
                    {
                        using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding(StringTable.GetString2(71922))))
                        {
                            string text = sr.ReadToEnd();
                            Dictionary<string, object> dt = JsonConvert.DeserializeObject<Dictionary<string, object>>(text);
                            int status = 0;
                            if (int.TryParse(dt[StringTable.GetString2(112644)].ToString(), out status) && status == 200)
                            {

                                ArrayList jarray = JsonConvert.DeserializeObject<ArrayList>(dt[StringTable.GetString2(73804)].ToString());
                                if (jarray != null)
                                {
                                    // Items are cast to string. A non-string item throws, which
                                    // ends the loop in the outer catch but keeps entries already
                                    // added.
                                    foreach (string item in jarray)
                                    {
                                        int index = 0;
                                        double doublevalue = 0;
                                        bool boolvalue = false;
                                        // Numeric and boolean text is dropped. For example, "12",
                                        // "3.5" and "true" are skipped, while "abc" is kept.
                                        if (!(int.TryParse(item, out index) || double.TryParse(item, out doublevalue) || bool.TryParse(item, out boolvalue)))
                                        {
                                            // Duplicates are skipped with an ordinal,
                                            // case-sensitive match.
                                            if (this.pendingEntries2.Count == 0 || this.pendingEntries2.FindIndex(p => p.Equals(item, StringComparison.Ordinal)) == -1)
                                            {
                                                this.pendingEntries2.Add(item);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    ((IDisposable)response).Dispose();
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            catch { }
            // isLoading is reset after the catch, so a failed request still allows a retry. An
            // empty result also causes a new request on the next call.
            this.isLoading = false;
            return pendingEntries2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.Excel.Application GetExcelApp()
        {
            try
            {
                // An instance whose Path is empty is treated as unusable and replaced with a new
                // one.
                if (ExcelApp == null || string.IsNullOrEmpty(ExcelApp.Path)!=false)
                {
                    ExcelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.GetString2(115220))));
                }
            }
            catch
            {
                // Reading Path can throw when the held instance is no longer reachable, so a new
                // instance is created here. An exception from this creation is not caught.
                ExcelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.GetString2(115220))));
            }
            return ExcelApp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.Word.Application GetWordApp()
        {
            // This is created once and then reused, with no check that the held instance still
            // works.
            return WordApp ?? (WordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(StringTable.GetString2(115296)))));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseHiddenWindow()
        {
            // isReady is cleared first, so only the first call after it is set does anything.
            if (isReady)
            {
                isReady = false;
                // A zero-size LinkStyleForm is used only to run RestoreWindow and is disposed
                // right away.
                LinkStyleForm zwTitle = new LinkStyleForm() { Size = new Size(0, 0) };
                zwTitle.RestoreWindow();
                zwTitle.Dispose();
                ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.LogOut);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppVersion GetVersion()
        {
            return appVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetVersion(AppVersion value)
        {
            appVersion = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<CommandInfo> GetCommands()
        {
            // Returns the list itself, so changes by callers also change the list that FindCommand
            // and RemoveCommands use.
            return commands;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetEndpoint()
        {
            return endpoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEndpoint(string value)
        {
            endpoint = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFormOpen(string fromName)
        {
            // Checks forms open in this process by Name, with a case-sensitive match.
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Name == fromName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ShowOpenFileDialog(string title, bool multiselect, string filter)
        {
            var fileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Title = title,
                Multiselect = multiselect,
                Filter = filter
            };
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // When multiselect is false, FileNames holds the one chosen path.
                return fileDialog.FileNames;
            }
            // Null, not an empty array, means the dialog was cancelled or closed.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        static bool ShouldProcessShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // The choice is left to ShapeArranger.IsVisibleContentShape.
            return (ShapeArranger.GetInstance().IsVisibleContentShape(shape));
         
        }
    }
}
