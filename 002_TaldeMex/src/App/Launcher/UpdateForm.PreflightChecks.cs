/*
 * Runs the launcher's preflight sequence: a package update, install-key and user-registry setup,
 * library cleanup, and a check for an installed file followed by an attempt to start it. Each step
 * is gated by a feature flag. RunPreflightChecks runs the steps in a fixed order and appends
 * status text to logLabel after each one. It also raises progressTarget stage by stage, while a
 * 100 ms timer handled by OnProgressTick moves the progress bar one point per tick toward that
 * target. Several failure paths clear autoUpdate, and once the bar reaches 100 the tick handler
 * stops its timer and chooses the final button layout from that flag. ApplyPendingUpdate
 * downloads, verifies and applies a server package, steered by the hasPendingUpdate and
 * pendingState fields it shares with the rest of the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using App.Animation.Shared;
using App.Common;
using App.Images;
using Hashing;
using LibraryCleanup;
using PowerPointTools2;
using RegistryAccess;
using Resources3;
using UpdateService;

namespace App.Launcher
{
    internal partial class UpdateForm : TitleBarForm
    {
        /// <summary>
        /// Returns true only when the chosen HKCU value equals the expected string. The second key
        /// is read only when the first key is absent, so if the first key exists without the value,
        /// the result is false and there is no fallback.
        /// </summary>
        private bool CheckCurrentUserFlag()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            bool enabled = false;
            if (registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(433076)))
            {
                if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(433222)))
                {
                    string value = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(433222));
                    enabled = value == StringTable.GetString2(72384);
                }
            }
            else if (registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(433250)))
            {
                if (registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(433250), StringTable.GetString2(433222)))
                {
                    string value = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(433250), StringTable.GetString2(433222));
                    enabled = value == StringTable.GetString2(72384);
                }
            }
            return enabled;
        }

        /// <summary>
        /// Returns one of three codes. It gives 1 when the HKLM key exists and its value equals the
        /// expected string, and 0 when the key or value is missing or differs. For example, a
        /// missing value makes failures 1, which returns 0.
        /// </summary>
        private int CheckMachineRequirements()
        {
            int failures = 0;
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                if (registry.KeyExists(Registry.LocalMachine, StringTable.GetString2(433372)))
                {
                    if (!registry.ValueExists(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488)))
                    {
                        failures++;
                    }
                    else
                    {
                        string value = registry.GetValue(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488));
                        if (value != StringTable.GetString2(57768))
                        {
                            failures++;
                        }
                    }
                }
                else
                {
                    failures++;
                }
            }
            catch
            {
                // The -1 marker lets an exception from any registry call be reported apart from an
                // ordinary mismatch.
                failures = -1;
            }
            if (failures == 0)
            {
                return 1;
            }
            if (failures == -1)
            {
                return -1;
            }
            return 0;
        }

        private void RunPreflightChecks()
        {
            // Resetting the target before the timer starts keeps early ticks from moving the bar
            // until a stage raises progressTarget.
            progressTarget = 0;
            progressBar.Visible = true;
            progressBar.Value = 0;
            // This is a Windows Forms timer, so its ticks run on the UI thread. OnProgressTick
            // stops and disposes it once the bar reaches 100.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(OnProgressTick);
            timer.Start();
            messageLabel.Visible = false;
            bodyPanel.Visible = false;
            busyPanel.Visible = true;
            actionButton.Visible = false;
            backButton.Text = StringTable.GetString2(433506);
            backButton.Image = ImageResources2.ImageResource60();
            logLabel.Text = "";
            mainTabs.SelectTabByIndex(1);
            // Both app-type branches append two log lines and turn autoUpdate off, so with this
            // flag set the run ends in the manual button layout.
            if (featureFlags.OptionTwo)
            {
                if ((int)AnimationStore.CurrentAnimation.AppType == 0)
                {
                    logLabel.Text += StringTable.GetString2(433528);
                    logLabel.Text += StringTable.GetString2(433602);
                    autoUpdate = false;
                }
                else
                {
                    logLabel.Text += StringTable.GetString2(433652);
                    logLabel.Text += StringTable.GetString2(433692);
                    autoUpdate = false;
                }
            }
            // Each stage raises progressTarget before its work, and the timer walks the bar up to
            // that value one point per tick.
            progressTarget = 10;
            // A nonzero DetectorOffice result disables automatic update. The two strings it fills
            // by reference are not read afterwards.
            if (featureFlags.OptionTwo || featureFlags.OptionThree)
            {
                logLabel.Text += StringTable.GetString2(433732);
                ApplyPendingUpdate();
                string first = "";
                string second = "";
                int result = DetectorOffice(ref first, ref second);
                if (result == 0)
                {
                    logLabel.Text += StringTable.GetString2(433766);
                }
                else
                {
                    autoUpdate = false;
                    logLabel.Text += StringTable.GetString2(433602);
                }
            }
            progressTarget = 20;
            if (featureFlags.OptionFour)
            {
                logLabel.Text += StringTable.GetString2(433810);
                ConfigureInstallKeys();
                logLabel.Text += StringTable.GetString2(433846);
            }
            progressTarget = 30;
            if (featureFlags.OptionFive)
            {
                logLabel.Text += StringTable.GetString2(433890);
                UpdateUserRegistryEntries();
                logLabel.Text += StringTable.GetString2(433932);
            }
            // installPath is read once here and reused by both stages that check for the file.
            RegistryHelper registry = RegistryHelper.GetInstance();
            string installPath = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
            progressTarget = 40;
            if (featureFlags.OptionTwelve)
            {
                logLabel.Text += StringTable.GetString2(434004);
                LibraryCleaner.GetInstance().CleanLibraryFolders();
                logLabel.Text += StringTable.GetString2(434034);
            }
            progressTarget = 60;
            if (featureFlags.OptionSix)
            {
                logLabel.Text += StringTable.GetString2(434058);
                if (EnsureMachineRegistryValue())
                {
                    logLabel.Text += StringTable.GetString2(434100);
                }
                else
                {
                    autoUpdate = false;
                    logLabel.Text += StringTable.GetString2(434126);
                }
            }
            progressTarget = 70;
            if (featureFlags.OptionSeven)
            {
                logLabel.Text += StringTable.GetString2(434152);
                // Here a missing file disables automatic update, while the launch stage below only
                // logs a missing file.
                if (File.Exists(installPath + StringTable.GetString2(432474)))
                {
                    logLabel.Text += StringTable.GetString2(434210);
                }
                else
                {
                    logLabel.Text += StringTable.GetString2(434232);
                    autoUpdate = false;
                }
            }
            progressTarget = 80;
            if (featureFlags.OptionEight)
            {
                logLabel.Text += StringTable.GetString2(434296);
                if (!File.Exists(installPath + StringTable.GetString2(432474)))
                {
                    logLabel.Text += StringTable.GetString2(434334);
                }
                else
                {
                    // A failed start is caught so the sequence still reaches its last stage, and
                    // the failure disables automatic update.
                    try
                    {
                        System.Diagnostics.Process.Start(installPath + StringTable.GetString2(432474));
                        logLabel.Text += StringTable.GetString2(434210);
                    }
                    catch
                    {
                        autoUpdate = false;
                        logLabel.Text += StringTable.GetString2(434406);
                    }
                }
            }
            // A target of 100 lets OnProgressTick finish once the bar catches up.
            progressTarget = 100;
            logLabel.Text += StringTable.GetString2(434432);
        }

        /// <summary>
        /// While the bar is below 100, each tick adds at most one point and stops at
        /// progressTarget. Going from 0 to 100 takes at least 100 ticks, about ten seconds at the
        /// 100 ms interval.
        /// </summary>
        private void OnProgressTick(object sender, EventArgs e)
        {
            if (progressTarget <= 100 && progressBar.Value < 100)
            {
                if (progressBar.Value < progressTarget)
                {
                    progressBar.Value += 1;
                }
                return;
            }
            progressBar.Visible = false;
            // The handler stops the timer that raised the event, so the final layout below is
            // applied for that timer only once.
            Timer timer = sender as Timer;
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }
            // If autoUpdate is still set, only the back button is shown, with its finished text
            // and image.
            if (autoUpdate)
            {
                bodyPanel.Visible = false;
                busyPanel.Visible = true;
                actionButton.Visible = false;
                backButton.Text = StringTable.GetString2(434450);
                backButton.Image = ImageResources2.ImageResource53();
                return;
            }
            // Otherwise the action button is shown, and its Tag is set to a string naming the
            // action for whatever reads it on click.
            bodyPanel.Visible = false;
            busyPanel.Visible = true;
            actionButton.Visible = true;
            actionButton.Text = StringTable.GetString2(434464);
            actionButton.Tag = StringTable.GetString2(434476);
            backButton.Text = StringTable.GetString2(434502);
            backButton.Image = ImageResources2.ImageResource52();
        }

        /// <summary>
        /// Starts BeginCheckAsync when no pending update is known. A pendingState of 0 or 1 returns
        /// true at once. The download path runs only when hasPendingUpdate is set and pendingState
        /// is -1 or -2, and every other combination also returns true. Returns false when the
        /// package name is bad, the file is locked, the download fails or verification fails.
        /// </summary>
        private bool ApplyPendingUpdate()
        {
            if (!hasPendingUpdate)
            {
                BeginCheckAsync();
            }
            if (pendingState == 0 || pendingState == 1)
            {
                return true;
            }
            if (hasPendingUpdate && (pendingState == -1 || pendingState == -2))
            {
                UpdateManager manager = UpdateManager.GetInstance();
                UpdateManager.UpdateManifest manifest = manager.GetServerManifest();
                // A null manifest skips the update and still returns true.
                if (manifest != null)
                {
                    if (manifest.packageFileName == string.Empty)
                    {
                        return false;
                    }
                    // Invalid filename characters include path separators, so rejecting them and
                    // the . and .. names keeps the appended name a single entry in the common data
                    // folder.
                    if (manifest.packageFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || manifest.packageFileName == "." || manifest.packageFileName == "..")
                    {
                        return false;
                    }
                    string baseUrl = manager.GetDownloadBaseUrl();
                    string localPath = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(64546) + manifest.packageFileName;
                    try
                    {
                        // A locked package file makes the method return false before any delete is
                        // attempted.
                        if (!IsFileUnlocked(localPath))
                        {
                            return false;
                        }
                        if (File.Exists(localPath))
                        {
                            File.Delete(localPath);
                        }
                    }
                    catch (SystemException)
                    {
                    }
                    // Delete errors are swallowed above. If an old file survives, it is reused
                    // when its hash matches and it is not empty.
                    string hash = "";
                    FileInfo info = null;
                    bool ready = false;
                    if (File.Exists(localPath))
                    {
                        hash = FileHashHelper.HashFile(localPath);
                        info = new FileInfo(localPath);
                        // Hashes are compared case-insensitively. An empty packageHash never marks
                        // an existing file ready, so the package is downloaded again.
                        if (manifest.packageHash != "" && manifest.packageHash.ToUpper() == hash.ToUpper() && info.Length != 0L)
                        {
                            ready = true;
                        }
                    }
                    if (!ready)
                    {
                        ready = TryDownload(baseUrl + StringTable.GetString2(64546) + manifest.packageFileName, localPath, false);
                    }
                    if (!ready)
                    {
                        return false;
                    }
                    // After the download the file is hashed again. With an empty packageHash, only
                    // its existence and nonzero length are checked.
                    hash = FileHashHelper.HashFile(localPath);
                    info = new FileInfo(localPath);
                    if (!File.Exists(localPath) || (manifest.packageHash != "" && manifest.packageHash.ToUpper() != hash.ToUpper()) || info.Length == 0L)
                    {
                        return false;
                    }
                    if (!File.Exists(localPath))
                    {
                        return false;
                    }
                    // The package is applied only after verification. The file is then deleted,
                    // and delete errors are ignored.
                    manager.ApplyUpdatePackage(localPath);
                    try
                    {
                        if (File.Exists(localPath))
                        {
                            File.Delete(localPath);
                        }
                    }
                    catch
                    {
                    }
                    // Saving the local manifest and setting pendingState to 0 makes the next call
                    // return true immediately.
                    manager.SaveLocalManifest();
                    pendingState = 0;
                    // Each command is removed and its ribbon control invalidated so the ribbon
                    // asks for that control's state again.
                    string[] commands = new string[] { StringTable.GetString2(126734), StringTable.GetString2(26218) };
                    foreach (string command in commands)
                    {
                        PowerPointHelpers.GetInstance().RemoveCommands(command);
                        AnimationStore.CurrentAnimation.ribbon.InvalidateControl(command);
                    }
                }
            }
            return true;
        }
    }
}
