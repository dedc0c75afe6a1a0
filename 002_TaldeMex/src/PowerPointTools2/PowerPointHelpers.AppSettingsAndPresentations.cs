/*
 * Reads and writes per-user registry settings for the host application (timeouts per host type,
 * display flags, a model tag, and startup and permission bits for each version), sends lookups to
 * a remote service, and opens, finds and creates presentations through COM. Most methods read the
 * current host from AnimationStore.CurrentAnimation, so that must be set before they run. Timeouts
 * share the static appIndexes table: GetCheckInterval rebuilds it from one registry string, and
 * SaveAppTimeout updates it and writes the MSO and WPS entries back. FindMatchingEntry chains one
 * or two QueryRemoteLookup calls, each posting signed parameters and parsing a JSON reply. The
 * presentation helpers recover from a failed Open or Add by picking up a presentation that
 * appeared anyway.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using static SyvoMex.TaldeMex;
using System.Reflection;
using SyvoMex;
using SyvoMex.PAHelperTool;
using System.Windows.Forms;
using App.Animation.Shared;

namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Stores a timeout for the current host and persists the table. For example, saving 30000
        /// while the host is WPS sets WPS to 30000 and leaves MSO at no less than 60000. Only the
        /// MSO and WPS entries go into the registry string, so a timeout for any other host type
        /// lives only in memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveAppTimeout(int timeout)
        {
            // Reload first, so the values written back reflect what is already in the registry
            // rather than an empty table.
            if (appIndexes.Count == 0 || !appIndexes.ContainsKey(AnimationStore.CurrentAnimation.AppType))
            {
                GetCheckInterval();
            }
            // Both entries must exist before the format call below, which indexes them directly
            // and would throw on a missing key.
            if (!appIndexes.ContainsKey(SyvoMex.TaldeMex.ApplicationType.App_MSO))
            {
                appIndexes.Add(SyvoMex.TaldeMex.ApplicationType.App_MSO, 60000);
            }
            if (!appIndexes.ContainsKey(SyvoMex.TaldeMex.ApplicationType.APP_WPS))
            {
                appIndexes.Add(SyvoMex.TaldeMex.ApplicationType.APP_WPS, 60000);
            }
            // Floor both stored entries at 60000 ms. This runs before the current host's value is
            // assigned, so the caller's timeout itself can still be below 60000.
            if (appIndexes[SyvoMex.TaldeMex.ApplicationType.App_MSO] < 60000)
            {
                appIndexes[SyvoMex.TaldeMex.ApplicationType.App_MSO] = 60000;
            }
            if (appIndexes[SyvoMex.TaldeMex.ApplicationType.APP_WPS] < 60000)
            {
                appIndexes[SyvoMex.TaldeMex.ApplicationType.APP_WPS] = 60000;
            }
            if (appIndexes.ContainsKey(AnimationStore.CurrentAnimation.AppType))
            {
                appIndexes[AnimationStore.CurrentAnimation.AppType] = timeout;
            }
            else
            {
                appIndexes.Add(AnimationStore.CurrentAnimation.AppType, timeout);
            }
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            // The string holds each host name followed by its timeout, which is the layout
            // GetCheckInterval scans for.
            string Value = string.Format(Resources3.StringTable.GetString2(112324), ApplicationType.App_MSO.ToString(), appIndexes[ApplicationType.App_MSO].ToString(), ApplicationType.APP_WPS.ToString(), appIndexes[ApplicationType.APP_WPS].ToString());
            registryHelper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(112498), Value, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Returns the timeout in milliseconds for the current host. The table is reloaded from the
        /// registry string that SaveAppTimeout writes, where each host's name is followed by its
        /// timeout; a host without an entry gets 60000 ms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCheckInterval()
        {
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            string value = "";
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(112498)))
            {
                value = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(112498)) ?? "";
            }
            // Clearing drops any in-memory entries, including those for host types other than MSO
            // and WPS, since only these two are read back.
            appIndexes.Clear();
            foreach (SyvoMex.TaldeMex.ApplicationType type in new SyvoMex.TaldeMex.ApplicationType[] { ApplicationType.App_MSO, ApplicationType.APP_WPS })
            {
                // Ordinal search on the enum name, so the match is case-sensitive and the first
                // occurrence wins.
                int index = value.IndexOf(type.ToString(), StringComparison.Ordinal);
                if (index < 0)
                {
                    continue;
                }
                index += type.ToString().Length;
                // Skip any separator characters after the name, then collect the run of digits. If
                // the string contains "App_MSO" followed by "=90000;", index stops on '9', end
                // stops on ';', and 90000 is parsed. A minus sign is skipped as a separator, so
                // negative values can't be read.
                while (index < value.Length && !char.IsDigit(value[index]))
                {
                    index++;
                }
                int end = index;
                while (end < value.Length && char.IsDigit(value[end]))
                {
                    end++;
                }
                int timeout;
                // An empty digit run, or one too large for int, fails TryParse and leaves that
                // host without an entry.
                if (int.TryParse(value.Substring(index, end - index), out timeout))
                {
                    appIndexes[type] = timeout;
                }
            }
            // A host missing from the registry string gets the 60000 ms default, which is also
            // added to the table.
            if (!appIndexes.ContainsKey(AnimationStore.CurrentAnimation.AppType))
            {
                appIndexes[AnimationStore.CurrentAnimation.AppType] = 60000;
            }
            return appIndexes[AnimationStore.CurrentAnimation.AppType];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsFloatBoxShown()
        {
            return SyvoMex.PAHelperTool.RegistryConfig.IsShowFloatBox;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsFloatShownForApp()
        {
            // Only WPS uses its own flag; every other host type, MSO included, reads the general
            // one.
            if (AnimationStore.CurrentAnimation.AppType != ApplicationType.APP_WPS)
            {
                return SyvoMex.PAHelperTool.RegistryConfig.IsShowFloat;
            }
            return SyvoMex.PAHelperTool.RegistryConfig.IsShowFloatWPS;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StoreAppTag(AppTag a)
        {
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            // The in-memory copy is updated before the registry write, so it changes even if the
            // write throws.
            currentModel = a;
            registryHelper.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(111896), a.ToString(), Microsoft.Win32.RegistryValueKind.String);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsPocketNotInstalled()
        {
            return !RegistryConfig.MellaDex.InstalledPocket;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MarkPocketInstalled()
        {
            RegistryConfig.MellaDex.InstalledPocket = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetFloatBoxEnabled()
        {
            return floatBoxEnabled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetFloatBoxEnabled(bool a)
        {
            floatBoxEnabled = a;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAddInAllowed()
        {
            // The registry key path is built from the running host's version string, so each
            // installed version has its own flags value.
            string PPVersion = AnimationStore.CurrentAnimation.Application.Version;
            PPVersion = string.Format(Resources3.StringTable.GetString2(112656), PPVersion);
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, PPVersion, Resources3.StringTable.GetString2(112772)))
            {
                // Convert.ToInt32 on the stored string throws if it isn't numeric.
                int PAFType = Convert.ToInt32(registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, PPVersion, Resources3.StringTable.GetString2(112772)));
                // The add-in is allowed only when bits 2 and 3 of the flags are both clear. A
                // missing value means allowed.
                return Layout.GeometryHelper.GetBit(PAFType, 2) == 0 && Layout.GeometryHelper.GetBit(PAFType, 3) == 0;
            }
            return true;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStartupEnabled()
        {
            string PPVersion = AnimationStore.CurrentAnimation.Application.Version;
            PPVersion = string.Format(Resources3.StringTable.GetString2(112656), PPVersion);
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, PPVersion, Resources3.StringTable.GetString2(112772)))
            {
                int PAFType = Convert.ToInt32(registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, PPVersion, Resources3.StringTable.GetString2(112772)));
                // Startup is enabled only when bit 0 is set. A missing value means disabled.
                return Layout.GeometryHelper.GetBit(PAFType, 0) == 1;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when the value is absent; the secondary reader below behaves the
        /// same way for a second value under the same key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReadUserSettingPrimary()
        {
            string OpenPPTURL = "";
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(112822), Resources3.StringTable.GetString2(112924)))
            {
                OpenPPTURL = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(112822), Resources3.StringTable.GetString2(112924));
            }
            return OpenPPTURL;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReadUserSettingSecondary()
        {
            string DownLoadURL = "";
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            if (registryHelper.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(112822), Resources3.StringTable.GetString2(112956)))
            {
                DownLoadURL = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(112822), Resources3.StringTable.GetString2(112956));
            }
            return DownLoadURL;
        }

        /// <summary>
        /// Resolves a query by one or two remote lookups. If scope and target are both not the
        /// special string-table value and the query fails the pattern, the first lookup asks for
        /// that special target and may rewrite scope. If the new scope contains target, the result
        /// is empty. Otherwise the first result is looked up again with the special value as scope.
        /// Any other input goes straight to a single lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string FindMatchingEntry(string query, ref string scope, string target)
        {
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex(Resources3.StringTable.GetString2(112980));
            if (!scope.Equals(Resources3.StringTable.GetString2(112994)) && !pattern.Match(query).Success && !target.Equals(Resources3.StringTable.GetString2(112994)))
            {
                string str = QueryRemoteLookup(query, ref scope, Resources3.StringTable.GetString2(112994));
                // An empty target is found at index 0 by IndexOf, so it always returns an empty
                // string here.
                if (scope.IndexOf(target) != -1)
                {
                    return "";
                }
                else
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        // A local copy is passed by ref, so the caller's scope keeps the value set
                        // by the first lookup, not the second.
                        string domainBug = Resources3.StringTable.GetString2(112994);
                        str = QueryRemoteLookup(str, ref domainBug, target);
                        return str;
                    }
                }
            }
            else
            {
                return QueryRemoteLookup(query, ref scope, target);
            }
            return "";
        }


        /// <summary>
        /// Posts the query, scope and target with the installer arguments and an endpoint, then
        /// reads a JSON reply. Returns the reply's query field, or "" when the response is null,
        /// the status doesn't match, or the data is missing. Also overwrites scope when the reply
        /// carries a scope field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string QueryRemoteLookup(string query, ref string scope, string target)
        {
            string OpenPPTURL = "";
            UpdateService.UpdateManager updateManager = UpdateService.UpdateManager.GetInstance();
            System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
            // Installer arguments are filled in from the machine id on first use, so later
            // requests send the same value.
            if (updateManager.GetInstallerArgs() == "")
            {
                updateManager.SetInstallerArgs(MachineId.HardwareIdentifier.GetMachineId());
            }
            dictionary.Add(Resources3.StringTable.GetString2(113002), updateManager.GetInstallerArgs());
            dictionary.Add(Resources3.StringTable.GetString2(113028), GetInstance().GetEndpoint());
            dictionary.Add(Resources3.StringTable.GetString2(78590), query);
            dictionary.Add(Resources3.StringTable.GetString2(93998), scope);
            dictionary.Add(Resources3.StringTable.GetString2(94010), target);
            // The response is handled through dynamic binding; the cached call sites below
            // evaluate response != null, call a member on it named from the string table, and wrap
            // that member's result in a StreamReader.
            object response = ApiClient.RequestHelper.PostSignedParams(RemoteConfig.SettingsLoader.GetMarkerText(), dictionary, null, new int?(100000), "", null, null, true, true, false);
            // Each call site is created once, on first use, and reused on later calls.
            if (CallSiteCache2.IsTrueSite == null)
            {
                CallSiteCache2.IsTrueSite = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(PowerPointHelpers), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
            }
            System.Func<System.Runtime.CompilerServices.CallSite, object, bool> isTrue = CallSiteCache2.IsTrueSite.Target;
            System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> isTrueSite = CallSiteCache2.IsTrueSite;
            if (CallSiteCache2.NotEqualSite == null)
            {
                CallSiteCache2.NotEqualSite = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(PowerPointHelpers), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.Constant, null) }));
            }
            object notNull = CallSiteCache2.NotEqualSite.Target(CallSiteCache2.NotEqualSite, response, null);
            if (isTrue(isTrueSite, notNull))
            {
                if (CallSiteCache2.ReaderCtorSite == null)
                {
                    CallSiteCache2.ReaderCtorSite = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, Type, object, System.IO.StreamReader>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeConstructor(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(PowerPointHelpers), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
                        Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsStaticType, null),
                        Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                }
                System.Func<System.Runtime.CompilerServices.CallSite, Type, object, System.IO.StreamReader> createReader = CallSiteCache2.ReaderCtorSite.Target;
                System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, Type, object, System.IO.StreamReader>> readerSite = CallSiteCache2.ReaderCtorSite;
                Type readerType = typeof(System.IO.StreamReader);
                if (CallSiteCache2.ReadToEndSite == null)
                {
                    CallSiteCache2.ReadToEndSite = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, Resources3.StringTable.GetString2(95480), null, typeof(PowerPointHelpers), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
                        Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                }
                object stream = CallSiteCache2.ReadToEndSite.Target(CallSiteCache2.ReadToEndSite, response);
                string responseText = createReader(readerSite, readerType, stream).ReadToEnd();
                System.Collections.Generic.Dictionary<string, object> result = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(responseText);
                // The status key is read with the indexer, so a reply without that key throws
                // instead of returning "".
                if (result != null && result[Resources3.StringTable.GetString2(112644)].ToString() == Resources3.StringTable.GetString2(95536) && result.ContainsKey(Resources3.StringTable.GetString2(73804)))
                {
                    // The data field is itself JSON text and is parsed into a second dictionary.
                    System.Collections.Generic.Dictionary<string, object> data = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(result[Resources3.StringTable.GetString2(73804)].ToString());
                    if (data != null)
                    {
                        if (data.ContainsKey(Resources3.StringTable.GetString2(78590)))
                        {
                            OpenPPTURL = data[Resources3.StringTable.GetString2(78590)].ToString();
                        }
                        // The same string-table keys name the request fields and the reply fields,
                        // so the reply's scope feeds back through the ref parameter.
                        if (data.ContainsKey(Resources3.StringTable.GetString2(93998)))
                        {
                            scope = data[Resources3.StringTable.GetString2(93998)].ToString();
                        }
                    }
                }
            }
            return OpenPPTURL;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Application GetPowerPointApp()
        {
            return AnimationStore.CurrentAnimation.Application;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Presentation GetActivePresentation()
        {
            // Returns the active presentation, or the first one if asking for the active one
            // throws. Returns null when there are none.
            Microsoft.Office.Interop.PowerPoint.Presentations presenObj = GetPowerPointApp().Presentations;
            if (presenObj != null)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation result;
                try
                {
                    if (presenObj.Count > 0)
                    {
                        try
                        {
                            result = GetPowerPointApp().ActivePresentation;
                            return result;
                        }
                        catch
                        {
                            // COM collections are 1-based, so index 1 is the first presentation.
                            result = presenObj[1];
                            return result;
                        }
                    }
                }
                finally
                {
                    // The finally block runs on both return paths, releasing the Presentations
                    // wrapper but not the returned presentation.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(presenObj)) System.Runtime.InteropServices.Marshal.ReleaseComObject(presenObj);
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Presentation FindPresentationByPath(string presenPath)
        {
            Microsoft.Office.Interop.PowerPoint.Presentations presenObjs = GetPowerPointApp().Presentations;
            if (presenObjs != null)
            {
                // FileInfo resolves a relative path against the current directory, so both sides
                // of the comparison are full paths.
                presenPath = new System.IO.FileInfo(presenPath).FullName;
                Microsoft.Office.Interop.PowerPoint.Presentation presenObj = null;
                try
                {
                    if (presenObjs.Count > 0)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Presentation pp in presenObjs)
                        {
                            // The comparison ignores case by upper-casing both paths. The first
                            // match wins, and null is returned if none matches.
                            if (pp.FullName.ToUpper() == presenPath.ToUpper())
                            {
                                presenObj = pp;
                                break;
                            }

                        }
                    }

                }
                finally
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(presenObjs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(presenObjs);
                }
                return presenObj;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Presentation GetPresentationFromShape(Shape shape)
        {
            // The as cast yields null when GetOwningSlide returns anything other than a
            // Presentation.
            return GetOwningSlide(shape) as Microsoft.Office.Interop.PowerPoint.Presentation;
        }


        /// <summary>
        /// Opens a file with the chosen window, read-only and untitled flags. A path that doesn't
        /// exist returns the active presentation instead of failing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Presentation OpenPresentation(string presenPath, bool isOpenMileWindow = false, bool isOpenMileReadOnly = false, bool Open_WithWindowN = true)
        {
            if (System.IO.File.Exists(presenPath))
            {
                Microsoft.Office.Interop.PowerPoint.Presentation presenObj = null;
                // The count before opening lets the catch below detect a presentation that opened
                // even though the call threw.
                int i = AnimationStore.CurrentAnimation.Application.Presentations.Count;
                try
                {
                    // The condition groups as (MSO and 2003) or WPS; those hosts use Open, and
                    // every other host tries Open2007 first.
                    if (AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.App_MSO && AnimationStore.CurrentAnimation.appVersion == SyvoMex.TaldeMex.AppVersion.MSO_2003 || AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                    {
                        presenObj = AnimationStore.CurrentAnimation.Application.Presentations.Open(presenPath, (isOpenMileWindow ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (isOpenMileReadOnly ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (Open_WithWindowN ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse));
                    }
                    else
                    {
                        try
                        {
                            // If Open2007 throws, the plain Open call is tried with the same
                            // flags.
                            presenObj = AnimationStore.CurrentAnimation.Application.Presentations.Open2007(presenPath, (isOpenMileWindow ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (isOpenMileReadOnly ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (Open_WithWindowN ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), Microsoft.Office.Core.MsoTriState.msoFalse);
                        }
                        catch
                        {
                            presenObj = AnimationStore.CurrentAnimation.Application.Presentations.Open(presenPath, (isOpenMileWindow ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (isOpenMileReadOnly ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse), (Open_WithWindowN ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse));
                        }
                    }

                }
                catch
                {
                    int k = AnimationStore.CurrentAnimation.Application.Presentations.Count;
                    // For example, with 2 presentations before and 3 after a throwing call,
                    // Presentations[3] is returned as the new one. With no growth the result stays
                    // null.
                    if (k > i)
                    {
                        presenObj = AnimationStore.CurrentAnimation.Application.Presentations[k];
                    }
                }
                return presenObj;
            }
            return GetActivePresentation();
        }

        //新建空白演示文稿
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal static Microsoft.Office.Interop.PowerPoint.Presentation AddNewPresentation(bool readWindow = true)
        {
            Presentation presenObj = null;
            int countBefore = AnimationStore.CurrentAnimation.Application.Presentations.Count;
            try
            {
                presenObj = AnimationStore.CurrentAnimation.Application.Presentations.Add(readWindow ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            catch (Exception)
            {
                int i = AnimationStore.CurrentAnimation.Application.Presentations.Count;
                // As in OpenPresentation, a presentation added despite the exception is taken from
                // the last index. Otherwise null is returned.
                if (i > countBefore)
                {
                    presenObj = AnimationStore.CurrentAnimation.Application.Presentations[i];
                }
            }
            return presenObj;
        }


        //适当的解决遮挡问题
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLayeredWindow(IntPtr intPtr)
        {
            if (intPtr == IntPtr.Zero)
            {
                return;
            }

            // With the Win32 meanings, -20 selects the extended style and 524288 (0x80000) is the
            // layered-window bit, which is added only if missing.
            int index = NativeAccessibility.NativeMethods.GetWindowLong(intPtr, -20);
            if ((index & 524288) == 0)
            {
                NativeAccessibility.NativeMethods.SetWindowLong(intPtr, -20, index | 524288);
            }

            int colorKey = 0;
            int alpha = 0;
            int flags = 0;
            // Attributes are rewritten when they can't be read or alpha isn't already 0. Flag 2
            // applies the alpha value, and alpha 0 makes the window invisible.
            if (!NativeAccessibility.NativeMethods.GetLayeredWindowAttributes(intPtr, ref colorKey, ref alpha, ref flags) || alpha != 0)
            {
                NativeAccessibility.NativeMethods.SetLayeredWindowAttributes(intPtr, 0, 0, 2);
            }
        }


        //插入撤消操作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartUndoEntry()
        {
            try
            {
                // Only the 2013, 2016 and later-unknown MSO versions get a new undo entry; any
                // other version, and any exception, leave undo untouched.
                if (AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2013 || AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_2016 || AnimationStore.CurrentAnimation.appVersion == AppVersion.MSO_UnkownUper)
                {
                    GetPowerPointApp().StartNewUndoEntry();
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunOfficeCommand()
        {
            Microsoft.Office.Interop.PowerPoint.Application PPTAppObj = AnimationStore.CurrentAnimation.Application;
            // Sends a fixed command, taken from the string table, to the host application.
            PowerPointHelper.ExcutemCmd(PPTAppObj, Resources3.StringTable.GetString2(113050));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ActivateFirstWindow()
        {
            Microsoft.Office.Interop.PowerPoint.Application PPTAppObj = GetPowerPointApp();
            // Throws if no presentation is active. The window is activated before the command is
            // sent, so the command runs with that window active.
            PPTAppObj.ActivePresentation.Windows[1].Activate();
            PowerPointHelper.ExcutemCmd(PPTAppObj, Resources3.StringTable.GetString2(113086));
        }

        /// <summary>
        /// Holds the dynamic call sites that QueryRemoteLookup creates lazily, so each site is
        /// bound once and reused.
        /// </summary>
        private static class CallSiteCache2
        {
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> IsTrueSite;

            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object, object>> NotEqualSite;

            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, Type, object, System.IO.StreamReader>> ReaderCtorSite;

            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object>> ReadToEndSite;
        }
    }
}
