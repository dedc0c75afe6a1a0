/*
 * Collects details about the running client and posts them as form fields through
 * RequestHelper.PostSignedParams, either on the calling thread or on a thread-pool thread started
 * with delegate BeginInvoke. One shared instance offers two paths. SendReport builds a SessionInfo
 * whose file names, entries and version tag feed PostReport. SendBatch and BeginSendBatch turn a
 * list of RequestPayload items into a JSON array that PostBatch adds to a common set of client
 * fields. Both paths read settings from the UpdateManager singleton and may write a machine id
 * back into it, and the posting steps discard any exception they hit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TextEncoding;
using Newtonsoft.Json;
using UpdateService;
using ApiClient;
using System.Runtime.Remoting.Messaging;
using MachineId;
using Microsoft.Win32;
using App.Animation.Shared;
using RemoteConfig;
using ActivityLogging;
using UpdateService;
using System.Security.Cryptography;
using PowerPointTools2;
using Telemetry.Usage;
using Telemetry.Snapshots;
using RequestModels;

namespace ClientReporting
{
    /// <summary>
    ///  本类用来上传一些错误信息上去
    /// </summary>
    class ReportSender
    {
        /// <summary>
        /// Created eagerly when the class is first used. With the private constructor below, this
        /// is the only instance, and GetInstance hands it out.
        /// </summary>
        private static ReportSender instance = new ReportSender();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ReportSender GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Private, so callers can only reach the class through GetInstance.
        /// </summary>
        private ReportSender() { }

        /// <summary>
        /// 上传报错
        /// </summary>
        /// <param name="isNewThread">是否在新线程中报错</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendReport(bool isNewThread = false)
        {
            // The snapshot is created on the caller's thread even when isNewThread is true. Only
            // its extracted strings are passed to the background call.
            SessionInfo a = new SessionInfo();
            ReportSnapshot(a, isNewThread);
        }

        /// <summary>
        /// These signatures match PostReport and PostBatch so both can be queued with BeginInvoke.
        /// EndPostReport and EndSendBatch cast AsyncDelegate back to these exact types.
        /// </summary>
        private delegate void PostReportDelegate(string strParm1, string strParm2, string strParm3);
        private delegate void SendBatchDelegate(List<RequestPayload> funinfos);

        public void BeginSendBatch(System.Collections.Generic.List<RequestPayload> funinfos)
        {
            try
            {
                // BeginInvoke returns at once and runs PostBatch on a pool thread; EndSendBatch
                // finishes the call. The state object is not read by either callback, and the
                // empty catch only covers failures to start the call.
                SendBatchDelegate sendBatchDelegate = new SendBatchDelegate(PostBatch);
                // The list is passed by reference, so the caller must not change it until the
                // upload ends. A change during PostBatch's foreach throws, and the exception is
                // swallowed without sending anything.
                sendBatchDelegate.BeginInvoke(funinfos, new AsyncCallback(EndSendBatch), Resources3.StringTable.GetString2(94696));
            }
            catch { }
        }

        /// <summary>
        /// 在当前线程上传信息
        /// </summary>
        /// <param name="funinfos">要上传的信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendBatch(System.Collections.Generic.List<RequestPayload> funinfos)
        {
            // Runs PostBatch synchronously, so the caller is blocked until the request returns.
            PostBatch(funinfos);
        }

        /// <summary>
        /// 上传报错
        /// </summary>
        /// <param name="snapshot">错误信息</param>
        /// <param name="isNewThread">是否新开线程去做</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportSnapshot(object snapshot, bool isNewThread)
        {
            try
            {
                // `as` yields null for any other type, and the getter calls below would then throw
                // into the empty catch, so nothing is sent. SendReport always passes a
                // SessionInfo.
                SessionInfo errInfo = snapshot as SessionInfo;
                if (isNewThread)
                {
                    PostReportDelegate postReportDelegate = new PostReportDelegate(PostReport);
                    // The three getters run on this thread before queuing, so the background
                    // PostReport only receives strings.
                    postReportDelegate.BeginInvoke(errInfo.GetFileNames(), errInfo.GetEntries(), errInfo.GetVersionTag(), new AsyncCallback(EndPostReport), Resources3.StringTable.GetString2(94696));
                }
                else
                {
                    // Synchronous branch: the caller waits for the whole report, including the
                    // network post.
                    PostReport(errInfo.GetFileNames(), errInfo.GetEntries(), errInfo.GetVersionTag());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 真正的报错函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostReport(string strParm1, string strParm2, string strParm3)
        {
            try
            {
                UpdateService.UpdateManager config = UpdateService.UpdateManager.GetInstance();
                // The report is dropped silently when any of the three UpdateManager paths equals
                // "". The comparison is with "" only, so a null path does not stop it here.
                if (config.GetSourceDirectory() == "" || config.GetTargetDirectory() == "" || config.GetLauncherPath() == "")
                    return;

                #region MyRegion
                // These four values stay empty unless StatusText parses and matches. Empty values
                // are later left out of the form.
                string MsgInfo = "";
                string ExceptionInfo = "";
                string ExceptionTarget = "";
                string java_codes = "";
                if (!String.IsNullOrEmpty(UpdateService.UpdateManager.StatusText))
                {
                    try
                    {
                        // Each nested level is read by calling ToString() on a value and
                        // deserializing that text again. This works whether the value arrived as a
                        // JSON string or as a nested object.
                        Dictionary<string, object> dictmp = JsonConvert.DeserializeObject<Dictionary<string, object>>(UpdateService.UpdateManager.StatusText);
                        // A missing key makes the indexer throw KeyNotFoundException. That is a
                        // SystemException, so the handler below logs it and the report continues
                        // with whatever fields were already set. Malformed JSON raises a
                        // Newtonsoft exception that is not a SystemException, so it passes that
                        // handler, and the outer catch ends the report unsent.
                        if (String.CompareOrdinal(dictmp[Resources3.StringTable.GetString2(113378)].ToString(), Resources3.StringTable.GetString2(113394)) == 0)
                        {
                            if (dictmp.ContainsKey(Resources3.StringTable.GetString2(73804)))
                            {
                                Dictionary<string, object> dictInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictmp[Resources3.StringTable.GetString2(73804)].ToString());
                                if (dictInfo != null)
                                {
                                    Dictionary<string, object> dictdata = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictInfo[Resources3.StringTable.GetString2(113412)].ToString());
                                    if (dictdata != null)
                                    {
                                        if (dictdata.ContainsKey(Resources3.StringTable.GetString2(113462)))
                                            MsgInfo = dictdata[Resources3.StringTable.GetString2(113462)].ToString();

                                        if (dictdata.ContainsKey(Resources3.StringTable.GetString2(113432)))
                                            ExceptionInfo = dictdata[Resources3.StringTable.GetString2(113432)].ToString();

                                        if (dictdata.ContainsKey(Resources3.StringTable.GetString2(113452)))
                                            ExceptionTarget = dictdata[Resources3.StringTable.GetString2(113452)].ToString();

                                    }
                                }

                            }
                            // java_codes is read from the top-level object, independent of the
                            // nested data, but only when the status comparison above matched.
                            if (dictmp.ContainsKey(Resources3.StringTable.GetString2(440244)))
                                java_codes = dictmp[Resources3.StringTable.GetString2(440244)].ToString();

                        }
                    }
                    catch (SystemException ex)
                    {
                        // Only the exception message is written to the XML activity log; the
                        // report then carries on.
                        XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(440254), ex.Message, false);
                    }

                }
                #endregion

                // Dictionary.Add throws on a duplicate key, and the outer catch would then drop
                // the whole report. Each Add below therefore needs a distinct key.
                Dictionary<string, string> dic = new Dictionary<string, string>();

                if (!String.IsNullOrEmpty(MsgInfo))
                {
                    dic.Add(Resources3.StringTable.GetString2(113028), MsgInfo);
                }

                // Stores the machine id into UpdateManager the first time it is needed. Later
                // reports and PostBatch reuse that stored value instead of recomputing it.
                if (config.GetInstallerArgs() == "")
                {
                    config.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }
                string tmpstr1 = config.GetInstallerArgs();
                dic.Add(Resources3.StringTable.GetString2(113002), tmpstr1);

                if (!String.IsNullOrEmpty(ExceptionInfo))
                {
                    // Only ExceptionInfo goes through ToUnicodeHex here; MsgInfo and
                    // ExceptionTarget are sent as they are.
                    dic.Add(Resources3.StringTable.GetString2(113432), TextCodec.ToUnicodeHex(ExceptionInfo));
                }

                if (!String.IsNullOrEmpty(ExceptionTarget))
                {
                    dic.Add(Resources3.StringTable.GetString2(440296), ExceptionTarget);
                }

                if (!String.IsNullOrEmpty(config.CurrentVersion))
                {
                    dic.Add(Resources3.StringTable.GetString2(121850), config.CurrentVersion);
                }

                // Next(0, 100) returns 0–99, so values 0–44 pass, about 45 chances in 100.
                // Together with IsFirstRunToday this decides whether one usage event is recorded.
                // It does not change the form being built.
                Random ran = new Random(new RNGCryptoServiceProvider().GetHashCode());
                if (ran.Next(0, 100) < 45 && PowerPointHelpers.IsFirstRunToday())
                {
                    UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(57756), Resources3.StringTable.GetString2(440318), Resources3.StringTable.GetString2(57762), Resources3.StringTable.GetString2(440328));
                }
                string username = Environment.UserName;
                dic.Add(Resources3.StringTable.GetString2(440340), username);

                // Added even when the token is null or empty, because Dictionary accepts null
                // values.
                dic.Add(Resources3.StringTable.GetString2(440360), UpdateService.UpdateManager.GetInstance().Token);

                string tmpComputerName = strParm1;
                if (!String.IsNullOrEmpty(tmpComputerName))
                {
                    dic.Add(Resources3.StringTable.GetString2(39150), tmpComputerName);
                }
                string tmpWorkGroupName = strParm2;
                // strParm2 is hex-encoded before the emptiness test, so the test checks the
                // encoded text.
                tmpWorkGroupName = TextCodec.ToUnicodeHex(tmpWorkGroupName);
                if (!String.IsNullOrEmpty(tmpWorkGroupName))
                {
                    dic.Add(Resources3.StringTable.GetString2(440386), tmpWorkGroupName);
                }
                string schoolinfo = config.GetAppTypeName();
                dic.Add(Resources3.StringTable.GetString2(440402), schoolinfo);

                #region 版本信息
                // Starts from a string-table default. When a manifest exists it becomes
                // versionString, with a separator and updateUrl appended if updateUrl is not "".
                // For example, "V" and "U" give "V" + separator + "U".
                string orgname = Resources3.StringTable.GetString2(440416);
                UpdateService.UpdateManager.UpdateManifest SchInfo = UpdateService.UpdateManager.GetInstance().GetManifest();
                if (SchInfo != null)
                {
                    orgname = SchInfo.versionString;
                    if (SchInfo.updateUrl != "")
                    {
                        orgname = orgname + Resources3.StringTable.GetString2(107254) + SchInfo.updateUrl;
                    }
                }
                dic.Add(Resources3.StringTable.GetString2(440430), orgname);
                #endregion

                dic.Add(Resources3.StringTable.GetString2(440454), PowerPointHelpers.GetModelType().ToString());
                dic.Add(Resources3.StringTable.GetString2(440472), Resources3.StringTable.GetString2(440494) + PowerPointHelpers.GetInstance().GetOfficeMajorVersion());

                string gradeInfo = "";
                // Checks that the HKCU value exists before reading it, so a missing value leaves
                // gradeInfo empty and the field is skipped.
                if (RegistryAccess.RegistryHelper.GetInstance().ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(440534), Resources3.StringTable.GetString2(438416)))
                {
                    gradeInfo = RegistryAccess.RegistryHelper.GetInstance().GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(440534), Resources3.StringTable.GetString2(438416));
                }
                if (!String.IsNullOrEmpty(gradeInfo))
                {
                    dic.Add(Resources3.StringTable.GetString2(440608), gradeInfo);
                }

                OperatingSystem os1 = System.Environment.OSVersion;
                // Spaces become underscores, so "Microsoft Windows NT X" is sent as
                // "Microsoft_Windows_NT_X".
                string sys1 = os1.ToString().Replace(' ', '_');
                dic.Add(Resources3.StringTable.GetString2(440632), sys1);//获取当前操作系统

                string errorID = config.GetInstalledSubKeys();
                if (!String.IsNullOrEmpty(errorID))
                {
                    dic.Add(Resources3.StringTable.GetString2(440674), TextCodec.ToUnicodeHex(errorID));
                }
                string tmpappinfo = strParm3;
                if (!String.IsNullOrEmpty(tmpappinfo))
                {
                    dic.Add(Resources3.StringTable.GetString2(440690), tmpappinfo);
                }
                if (!String.IsNullOrEmpty(java_codes))
                {
                    dic.Add(Resources3.StringTable.GetString2(440720), java_codes);
                }
                // The single entry is the same string-table key used above for ExceptionTarget. It
                // is passed as PostSignedParams' third argument.
                List<string> fileList = new List<string>();
                fileList.Add(Resources3.StringTable.GetString2(440296));

                // Posts to the address from SettingsLoader.GetConfirmText(). PostBatch uses the
                // same call with GetUsageReportUrl() and no list in that position.
                RequestHelper.PostSignedParams(SettingsLoader.GetConfirmText(), dic, fileList, 5000, "", Encoding.UTF8, null, true, true, true);
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EndPostReport(IAsyncResult r)
        {
            try
            {
                // For delegate BeginInvoke the IAsyncResult is an AsyncResult whose AsyncDelegate
                // is the invoked delegate. EndInvoke completes the call and rethrows any escaped
                // exception, which the empty catch discards.
                AsyncResult async = (AsyncResult)r;
                PostReportDelegate entd = (PostReportDelegate)async.AsyncDelegate;
                entd.EndInvoke(r);
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EndSendBatch(IAsyncResult r)
        {
            try
            {
                AsyncResult async = (AsyncResult)r;
                // Same pattern as EndPostReport, cast to the batch delegate type.
                SendBatchDelegate entd = (SendBatchDelegate)async.AsyncDelegate;
                entd.EndInvoke(r);
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PostBatch(System.Collections.Generic.List<RequestPayload> funinfos)
        {
            try
            {
                UpdateService.UpdateManager config = UpdateService.UpdateManager.GetInstance();
                Dictionary<string, string> dic = new Dictionary<string, string>();
                if (!String.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                {
                    // ClientId is stored under the same key that PostReport uses for MsgInfo.
                    dic.Add(Resources3.StringTable.GetString2(113028), UpdateService.UpdateManager.GetInstance().ClientId);
                }

                if (config.GetInstallerArgs() == "")
                {
                    // Same lazy machine-id step as in PostReport; whichever path runs first stores
                    // the value.
                    config.SetInstallerArgs(HardwareIdentifier.GetMachineId());
                }
                dic.Add(Resources3.StringTable.GetString2(113002), config.GetInstallerArgs());

                if (!String.IsNullOrEmpty(config.CurrentVersion))
                {
                    dic.Add(Resources3.StringTable.GetString2(121850), config.CurrentVersion);
                }

                string tmpip = Resources3.StringTable.GetString2(437668);
                UpdateService.UpdateManager.UpdateManifest SchInfo = UpdateService.UpdateManager.GetInstance().GetManifest();
                if (SchInfo != null)
                {
                    tmpip = SchInfo.versionString;
                    // Unlike PostReport, updateUrl is appended only when the manifest is marked
                    // mandatory and the URL is not "".
                    if (SchInfo.isMandatory && SchInfo.updateUrl != "")
                    {
                        tmpip = tmpip + Resources3.StringTable.GetString2(107254) + SchInfo.updateUrl;
                    }
                }
                dic.Add(Resources3.StringTable.GetString2(440430), tmpip);

                string qualityenv_string = "";
                // Maps the current animation's application type to one of three string-table
                // values. Any type other than the two listed gets the default value.
                switch (AnimationStore.CurrentAnimation.AppType)
                {
                    case SyvoMex.TaldeMex.ApplicationType.App_MSO:
                        qualityenv_string = Resources3.StringTable.GetString2(123756);
                        break;
                    case SyvoMex.TaldeMex.ApplicationType.APP_WPS:
                        qualityenv_string = Resources3.StringTable.GetString2(123766);
                        break;
                    default:
                        qualityenv_string = Resources3.StringTable.GetString2(440750);
                        break;
                }

                dic.Add(Resources3.StringTable.GetString2(440768), qualityenv_string);//获取当前使用的软件

                List<Dictionary<string, string>> liststring = new List<Dictionary<string, string>>();
                // Each payload becomes its own eight-field dictionary, with fields 7 and 8
                // hex-encoded. An empty list serializes to "[]" and is still sent. A null list
                // throws here, and the outer catch ends the batch unsent.
                foreach (var item in funinfos)
                {
                    Dictionary<string, string> stringPair = new Dictionary<string, string>();
                    stringPair.Add(Resources3.StringTable.GetString2(440786), item.RequestField5);
                    stringPair.Add(Resources3.StringTable.GetString2(73878), item.RequestField4);
                    stringPair.Add(Resources3.StringTable.GetString2(168288), item.RequestField1);
                    stringPair.Add(Resources3.StringTable.GetString2(440810), item.RequestField2);
                    stringPair.Add(Resources3.StringTable.GetString2(440836), item.RequestField6);
                    stringPair.Add(Resources3.StringTable.GetString2(440860), item.RequestField3);
                    stringPair.Add(Resources3.StringTable.GetString2(77978), TextCodec.ToUnicodeHex(item.RequestField7));
                    stringPair.Add(Resources3.StringTable.GetString2(440674), TextCodec.ToUnicodeHex(item.RequestField8));
                    liststring.Add(stringPair);
                }

                try
                {
                    // If serialization fails, the batch field is left out but the request below
                    // still goes out with the client fields alone.
                    string jsonString = JsonConvert.SerializeObject(liststring);
                    dic.Add(Resources3.StringTable.GetString2(73804), jsonString);
                }
                catch { }

                RequestHelper.PostSignedParams(SettingsLoader.GetUsageReportUrl(), dic, null, 5000, "", Encoding.UTF8, null, true, true, true);
            }
            catch (Exception)
            {

            }
        }

    }
}
