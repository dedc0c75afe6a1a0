/*
 * Runs a series of environment checks, scores them, and reports the result on the update form.
 * ThreadTest drives the whole sequence: it switches to the tab at index 2 and runs each check in a
 * fixed order. For each check it adds points to a local score and appends a localized line to
 * logLabel. A passing check clears one featureFlags option; a failing one counts in rating. The
 * aboutLogo progress value climbs from 0 to 100 along the way. Two checks are delegated:
 * DetectorOffice compares the local and server manifests through UpdateManager, and
 * TestIndividualKeyRunningLogs checks registry values for the entries in sectionFiles and
 * cachedPages, filling those collections on first use. At the end the score goes into saveButton's
 * text and decides which image and buttons are shown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

using static SyvoMex.TaldeMex;

using App.Common;
using App.Animation.Shared;
using App.Images;
using Resources3;
using UpdateService;
using PowerPointTools2;
using RegistryAccess;
using RemoteConfig;
using LibraryCleanup;
using Downloads;
using System.Runtime.CompilerServices;

namespace App.Launcher
{
    internal partial class UpdateForm : TitleBarForm
    {
        /// <summary>
        /// Touches form controls directly while it runs, and the progress values it sets (10, 20,
        /// 25, 50, 55, 65, 75, 85, 100) track the order of the checks. The highest possible score
        /// is exactly 100: 10 for the host version, 10 for DetectorOffice returning 0, 5 for the
        /// version match, 20 for the registry entries, 10 for the user flag, 10 for the libraries,
        /// 10 for the machine check, 5 for the file, 5 for the length match and 15 from the final
        /// loop. Any single shortfall therefore drops below 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThreadTest()
        {
            // The progress value is reset before it is shown, so a second run does not briefly
            // display the previous run's value.
            aboutLogo.Value = 0;
            aboutLogo.Visible = true;
            mainTabs.SelectTabByIndex(2);

            // score collects the points; rating is incremented once for each check that does not
            // reach its best outcome.
            int score = 0;
            int rating = 0;

            logLabel.Text = StringTable.GetString2(429660);

            //测试与MSO的兼容性
            switch (AnimationStore.CurrentAnimation.appVersion)
            {
                // Newer MSO versions earn 10 points and clear OptionOne. 2010 earns 5, 2007 and
                // 2003 earn 1, and the unknown lower version earns 0; all four of those count in
                // rating. Any value not listed falls to default, which adds no points, no text and
                // no rating.
                case AppVersion.MSO_UnkownUper:
                    score += 10;
                    this.featureFlags.OptionOne = false;
                    logLabel.Text += StringTable.GetString2(429730);
                    logLabel.Text += StringTable.GetString2(429788);
                    logLabel.Text += StringTable.GetString2(429846);
                    break;
                case AppVersion.MSO_2016:
                    score += 10;
                    this.featureFlags.OptionOne = false;
                    logLabel.Text += StringTable.GetString2(429900);
                    logLabel.Text += StringTable.GetString2(429788);
                    logLabel.Text += StringTable.GetString2(429846);
                    break;
                case AppVersion.MSO_2013:
                    score += 10;
                    this.featureFlags.OptionOne = false;
                    logLabel.Text += StringTable.GetString2(429952);
                    logLabel.Text += StringTable.GetString2(429788);
                    logLabel.Text += StringTable.GetString2(429846);
                    break;
                case AppVersion.MSO_2010:
                    score += 5;
                    logLabel.Text += StringTable.GetString2(429952);
                    logLabel.Text += StringTable.GetString2(430004);
                    logLabel.Text += StringTable.GetString2(430144);
                    rating++;
                    break;
                case AppVersion.MSO_2007:
                    score += 1;
                    logLabel.Text += StringTable.GetString2(430196);
                    logLabel.Text += StringTable.GetString2(430248);
                    logLabel.Text += StringTable.GetString2(430382);
                    rating++;
                    break;
                case AppVersion.MSO_2003:
                    score += 1;
                    logLabel.Text += StringTable.GetString2(430434);
                    logLabel.Text += StringTable.GetString2(430248);
                    logLabel.Text += StringTable.GetString2(430382);
                    rating++;
                    break;
                case AppVersion.MSO_UnkownLower:
                    score += 0;
                    logLabel.Text += StringTable.GetString2(430486);
                    logLabel.Text += StringTable.GetString2(430248);
                    logLabel.Text += StringTable.GetString2(430540);
                    rating++;
                    break;
                case AppVersion.WPS_2013:
                case AppVersion.WPS_2016:
                case AppVersion.WPS_UnkonwUper:
                    score += 10;
                    this.featureFlags.OptionOne = false;
                    // Picks one of three strings for the WPS version: one for 2013, one for 2016,
                    // and a third for the unknown upper version. The chosen string is formatted
                    // into the message on the next line.
                    string wpsversionstr = AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_2013 ? StringTable.GetString2(430622) : (AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_2016 ? StringTable.GetString2(430610) : StringTable.GetString2(430592));
                    logLabel.Text += string.Format(StringTable.GetString2(430634), wpsversionstr);
                    logLabel.Text += StringTable.GetString2(430674);
                    logLabel.Text += StringTable.GetString2(430722);
                    rating++;
                    break;
                case AppVersion.WPS_UnkonwLower:
                    score += 0;
                    logLabel.Text += StringTable.GetString2(430766);
                    logLabel.Text += StringTable.GetString2(430810);
                    logLabel.Text += StringTable.GetString2(430922);
                    rating++;
                    break;
                default:
                    break;
            }
            aboutLogo.Value = 10;

            logLabel.Text += StringTable.GetString2(430964);
            string strOfficeAppName = "";
            // strOfficeAppPath keeps this table string as its starting value and is later shown
            // next to appName in the messages for the -1 outcome.
            string strOfficeAppPath = StringTable.GetString2(56770);
            int officeTestResult = DetectorOffice(ref strOfficeAppPath, ref strOfficeAppName);
            // A result of 0 means the manifests compared equal or newer; -1 means the local one is
            // behind. Every other value, which DetectorOffice returns as -2, takes the final else
            // branch with 0 points.
            if (officeTestResult == 0)
            {
                score += 10;
                this.featureFlags.OptionTwo = false;
                logLabel.Text += string.Format(StringTable.GetString2(431000), strOfficeAppName);
                logLabel.Text += string.Format(StringTable.GetString2(431050));
            }
            else if (officeTestResult == -1)
            {
                UpdateManager updateManager = UpdateManager.GetInstance();
                UpdateManager.UpdateManifest.VersionNumber version = updateManager.GetManifest().version;

                // Packs the manifest version as major*10000 + minor*100 + build, e.g. 2.3.3 gives
                // 20303 and 3.0.0 gives 30000; a minor or build above 99 counts as 99, so it
                // does not spill into the next field.
                int wordVertrion = version.Major * 10000 + Math.Min(version.Minor, 99) * 100 + Math.Min(version.Build, 99);

                // Even the best branch here counts in rating. Worked example: version 2.5.0 packs
                // to 20500, which falls in the 20303–29999 band and earns 2 points. Version 2.3.2
                // packs to 20302 and earns only 1.
                if (wordVertrion >= 30000)
                {
                    score += 5;
                    logLabel.Text += string.Format(StringTable.GetString2(431086), strOfficeAppName, strOfficeAppPath);
                    logLabel.Text += string.Format(StringTable.GetString2(431164));
                    rating++;
                }
                else if (wordVertrion >= 20303)
                {
                    score += 2;
                    logLabel.Text += string.Format(StringTable.GetString2(431198), strOfficeAppName, strOfficeAppPath);
                    logLabel.Text += string.Format(StringTable.GetString2(431274));
                    rating++;
                }
                else
                {
                    score += 1;
                    logLabel.Text += string.Format(StringTable.GetString2(431308), strOfficeAppName, strOfficeAppPath);
                    logLabel.Text += string.Format(StringTable.GetString2(431424));
                    rating++;
                }
            }
            else
            {
                score += 0;
                logLabel.Text += string.Format(StringTable.GetString2(431458));
                logLabel.Text += string.Format(StringTable.GetString2(431508));
                rating++;
            }
            aboutLogo.Value = 20;

            // brandZipFile turns true only when the file exists, the registry value exists, and
            // that value equals the file's formatted version. Any exception, including an empty
            // config path failing the last-character index, leaves it false.
            bool brandZipFile = false;
            string softwareDirPath = "";
            try
            {
                softwareDirPath = PowerPointHelpers.GetInstance().GetConfigPath();
                // Appends a directory separator only when the path lacks one, so the file name
                // below is joined as a proper child of the directory.
                if (softwareDirPath[softwareDirPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    softwareDirPath += Path.DirectorySeparatorChar;
                }
                softwareDirPath += StringTable.GetString2(341986);
                if (File.Exists(softwareDirPath))
                {
                    FileVersionInfo taldeMexDllVersionInfo = FileVersionInfo.GetVersionInfo(softwareDirPath);
                    // Only the major, minor and build parts go into the comparison string; the
                    // revision part is ignored.
                    string fileVersion = string.Format(StringTable.GetString2(431542), taldeMexDllVersionInfo.FileMajorPart, taldeMexDllVersionInfo.FileMinorPart, taldeMexDllVersionInfo.FileBuildPart);

                    RegistryHelper reg = RegistryHelper.GetInstance();
                    if (reg.GetItemExist(Registry.CurrentUser, StringTable.GetString2(431568), StringTable.GetString2(431660)))
                    {
                        if (reg.GetItemStringValue(Registry.CurrentUser, StringTable.GetString2(431568), StringTable.GetString2(431660)) == fileVersion)
                        {
                            brandZipFile = true;
                        }
                    }
                }
            }
            catch
            {
            }
            if (brandZipFile)
            {
                score += 5;
                this.featureFlags.OptionThree = false;
                logLabel.Text += string.Format(StringTable.GetString2(431682));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(431730));
                rating++;
            }
            aboutLogo.Value = 25;

            logLabel.Text += StringTable.GetString2(431780);
            // Worth 20 points, the largest single item in the score.
            if (TestIndividualKeyRunningLogs())
            {
                score += 20;
                this.featureFlags.OptionFour = false;
                logLabel.Text += string.Format(StringTable.GetString2(431836));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(431892));
                rating++;
            }
            aboutLogo.Value = 50;

            if (CheckCurrentUserFlag())
            {
                score += 10;
                this.featureFlags.OptionFive = false;
                logLabel.Text += string.Format(StringTable.GetString2(431946));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(432002));
                rating++;
            }
            aboutLogo.Value = 55;

            logLabel.Text += StringTable.GetString2(432054);
            if (LibraryCleaner.GetInstance().AreLibrariesClean())
            {
                score += 10;
                this.featureFlags.OptionTwelve = false;
                logLabel.Text += string.Format(StringTable.GetString2(432092));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(432146));
                rating++;
            }
            aboutLogo.Value = 65;

            logLabel.Text += StringTable.GetString2(432206);
            // Both 1 and -1 earn 10 points and clear OptionSix, but each shows its own message.
            // Any other return value counts as a failure.
            int machineResult = CheckMachineRequirements();
            if (machineResult == 1)
            {
                score += 10;
                this.featureFlags.OptionSix = false;
                logLabel.Text += string.Format(StringTable.GetString2(432250));
            }
            else if (machineResult == -1)
            {
                score += 10;
                this.featureFlags.OptionSix = false;
                logLabel.Text += string.Format(StringTable.GetString2(432296));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(432360));
                rating++;
            }
            aboutLogo.Value = 75;

            logLabel.Text += StringTable.GetString2(432436);
            RegistryHelper registry = RegistryHelper.GetInstance();
            // The same value name is the one TestIndividualKeyRunningLogs accepts when it equals
            // the config path. Its string is used as a plain prefix, with the file name
            // concatenated directly and no separator added.
            string zipRegKey = registry.GetItemStringValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
            string zipFilePath = zipRegKey + StringTable.GetString2(432474);
            if (File.Exists(zipFilePath))
            {
                score += 5;
                this.featureFlags.OptionSeven = false;
                logLabel.Text += string.Format(StringTable.GetString2(432508));
            }
            else
            {
                logLabel.Text += string.Format(StringTable.GetString2(432552));
                rating++;
            }

            string dllPath0 = "";
            try
            {
                dllPath0 = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                dllPath0 = dllPath0.Substring(8, dllPath0.Length - 8);
                string dllPath1 = zipRegKey + StringTable.GetString2(64546) + System.IO.Path.GetFileName(dllPath0);
                if (File.Exists(dllPath1))
                {
                    FileInfo fi0 = new FileInfo(dllPath0);
                    FileInfo fi1 = new FileInfo(dllPath1);
                    // Two files of equal byte length count as a match; their contents are not
                    // read.
                    if (fi0.Length == fi1.Length)
                    {
                        score += 5;
                        this.featureFlags.OptionEight = false;
                        logLabel.Text += string.Format(StringTable.GetString2(432638));
                    }
                }
            }
            catch
            {
            }

            // The failure message and rating depend on OptionEight still being set after the check
            // above. That covers a missing copy, different lengths and a thrown exception alike.
            if (this.featureFlags.OptionEight)
            {
                logLabel.Text += string.Format(StringTable.GetString2(432682));
                rating++;
            }
            aboutLogo.Value = 85;

            logLabel.Text += StringTable.GetString2(432754);
            // Adds 15 points, one per pass, sleeping 10 ms each time, which takes roughly 150 ms
            // in total.
            int ad = 15;
            while (ad-- > 0)
            {
                score++;
                System.Threading.Thread.Sleep(10);
            }
            aboutLogo.Value = 100;

            logLabel.Text += string.Format(StringTable.GetString2(432790));
            this.featureFlags.OptionThirteen = false;
            saveButton.Text = string.Format(StringTable.GetString2(432848), score);
            aboutLogo.Visible = false;

            // A score of 100 or more shows one image. Anything lower shows another and reveals
            // loadButton with its text and Tag set.
            if (score >= 100)
            {
                saveButton.Image = ImageResources2.GetImage_ChangeOSIcon();
            }
            else
            {
                saveButton.Image = ImageResources2.ImageResource60();
                loadButton.Text = StringTable.GetString2(432872);
                loadButton.Tag = StringTable.GetString2(432884);
                loadButton.Visible = true;
            }
        }

        /// <summary>
        /// Returns 0 when the local manifest compares equal to or newer than the server's, and -1
        /// when it is behind. It returns -2 when offline, when the server manifest cannot be
        /// loaded, when no comparison ran, or on a SystemException. appName is written only on the
        /// 0 and -1 paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int DetectorOffice(ref string checkpath, ref string appName)
        {
            try
            {
                // Without an internet connection it returns -2 immediately, before touching the
                // managers.
                if (!FileDownloader.IsInternetConnected())
                {
                    return -2;
                }

                UpdateManager updateManager = UpdateManager.GetInstance();
                UpdateManager.UpdateManifest manifest = updateManager.GetManifest();

                PowerPointHelpers helpers = PowerPointHelpers.GetInstance();
                // compareResult stays -3 unless CompareManifests runs, and -3 reaches the default
                // case and ends in -2. That includes the registered branch below: there a
                // successful reload still skips the comparison.
                int compareResult = -3;
                // It first tries LoadServerManifest(true). On failure it retries with false only
                // when no server manifest is present, or when one is present and the helpers
                // report registration. A failed retry, or a failure with neither condition met,
                // returns -2.
                if (!updateManager.LoadServerManifest(true))
                {
                    bool failed = true;
                    if (updateManager.GetServerManifest() == null)
                    {
                        failed = !updateManager.LoadServerManifest(false);
                        if (!failed)
                        {
                            compareResult = updateManager.CompareManifests();
                        }
                    }
                    else if (helpers.IsRegistered())
                    {
                        failed = !updateManager.LoadServerManifest(false);
                    }
                    if (failed)
                    {
                        return -2;
                    }
                }
                else
                {
                    UpdateManager.UpdateManifest serverManifest = updateManager.GetServerManifest();
                    // When the server manifest names a device id, the client is registered and the
                    // license key differs from that id, the manifest is reloaded with false before
                    // comparing. The result of that reload is not checked.
                    if (serverManifest.requiredDeviceId != "" && helpers.IsRegistered() && helpers.GetLicenseKey() != serverManifest.requiredDeviceId)
                    {
                        updateManager.LoadServerManifest(false);
                    }
                    compareResult = updateManager.CompareManifests();
                }

                switch (compareResult)
                {
                    // Results 0 and 1 both end with the same appName text and a return of 0,
                    // whichever branch inside is taken.
                    case 0:
                    case 1:
                        string s = "";
                        // s stays empty unless the local manifest has a display name, in which
                        // case it becomes a table prefix followed by that name.
                        if (manifest.displayName != "")
                        {
                            s = StringTable.GetString2(107254) + manifest.displayName;
                        }
                        if (compareResult == 0)
                        {
                            string officePath = manifest.versionString + s;
                            string officeAssumbleFromProPath = PowerPointHelpers.GetInstance().GetUserName();
                            if (officeAssumbleFromProPath != "")
                            {
                                if (officeAssumbleFromProPath != officePath)
                                {
                                    appName = string.Format(StringTable.GetString2(432900), manifest.versionString, s);
                                    return 0;
                                }
                            }
                        }
                        appName = string.Format(StringTable.GetString2(432900), manifest.versionString, s);
                        return 0;
                    // Results -2 and -1 return -1, and appName is built from the local manifest's
                    // version string and display name.
                    case -2:
                    case -1:
                        UpdateManager.UpdateManifest moff2 = updateManager.GetServerManifest();
                        string moff = "";
                        if (manifest.displayName != "")
                        {
                            moff = StringTable.GetString2(107254) + manifest.displayName;
                        }
                        if (moff2.displayName != "")
                        {
                            string.Concat(StringTable.GetString2(107254), moff2.displayName);
                        }
                        appName = string.Format(StringTable.GetString2(432900), manifest.versionString, moff);
                        return -1;
                    default:
                        break;
                }
            }
            catch (SystemException)
            {
            }
            // Reached after a caught SystemException or an unmatched compareResult such as -3.
            return -2;
        }

        /// <summary>
        /// Counts every missing key, missing value or value without its expected substring in
        /// ErrNum, and returns true only when ErrNum is still 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TestIndividualKeyRunningLogs()
        {
            string RegKeyStr = "";
            if (RegKeyStr == "")
            {
                // RegKeyStr becomes the config path, which is the one exact value accepted for the
                // special value name checked further down.
                RegKeyStr = PowerPointHelpers.GetInstance().GetConfigPath();
            }
            int ErrNum = 0;
            RegistryHelper reg = RegistryHelper.GetInstance();
            // sectionFiles is filled on first use, so the loop below always works from the
            // populated set.
            if (sectionFiles.Count <= 0)
            {
                PopulateSections();
            }
            string CodeBase = PowerPointHelpers.GetInstance().GetLocalDataPath();
            // A missing key adds one error in total, without its values being checked one by one.
            // In an existing key, each missing value adds one error, and each present value must
            // contain the local data path followed by the separator string. The exception is the
            // special value name whose content equals RegKeyStr, which is skipped.
            foreach (var item in sectionFiles)
            {
                if (reg.ItemExist(Registry.CurrentUser, item.Key))
                {
                    foreach (var valueItem in item.Value)
                    {
                        if (!reg.GetItemExist(Registry.CurrentUser, item.Key, valueItem))
                        {
                            ErrNum++;
                        }
                        else
                        {
                            string strReg = reg.GetItemStringValue(Registry.CurrentUser, item.Key, valueItem);
                            if (valueItem == StringTable.GetString2(107498))
                            {
                                if (RegKeyStr == strReg)
                                {
                                    continue;
                                }
                            }
                            if (!strReg.Contains(CodeBase + StringTable.GetString2(64546)))
                            {
                                ErrNum++;
                            }
                        }
                    }
                }
                else
                {
                    ErrNum++;
                }
            }

            // cachedPages is built on first use. If it is still empty after building, this whole
            // block adds no errors.
            if (cachedPages.Count <= 0)
            {
                BuildFileGroups();
            }
            if (cachedPages.Count > 0)
            {
                string reflectionkey = SettingsLoader.GetFooterLabel();
                foreach (var item in cachedPages)
                {
                    if (reg.ItemExist(Registry.CurrentUser, item.Key))
                    {
                        foreach (var valueItem in item.Value)
                        {
                            if (!reg.GetItemExist(Registry.CurrentUser, item.Key, valueItem))
                            {
                                ErrNum++;
                            }
                            else
                            {
                                string strReg = reg.GetItemStringValue(Registry.CurrentUser, item.Key, valueItem);
                                // Each value in these keys must contain the footer label text; a
                                // value lacking it adds one error.
                                if (!strReg.Contains(reflectionkey))
                                {
                                    ErrNum++;
                                }
                            }
                        }
                    }
                    else
                    {
                        ErrNum++;
                    }
                }
            }

            // A missing key adds one error, and so does an existing key without the named value.
            if (reg.ItemExist(Registry.CurrentUser, StringTable.GetString2(128486)))
            {
                if (!reg.GetItemExist(Registry.CurrentUser, StringTable.GetString2(128486), StringTable.GetString2(432932)))
                {
                    ErrNum++;
                }
            }
            else
            {
                ErrNum++;
            }

            // The extra registry value is required only when the current application type is WPS.
            if (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS)
            {
                if (!reg.GetItemExist(Registry.CurrentUser, StringTable.GetString2(432964), StringTable.GetString2(433042)))
                {
                    ErrNum++;
                }
            }

            // Returns true when ErrNum is 0 and false for any positive count.
            return !(ErrNum > 0);
        }
    }
}
