namespace App.Launcher
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using App.Common;
	using App.Images;
	using SyvoMex.PocketControls.PaButton;
	using RegistryAccess;
	using Resources3;
	using UpdateService;

	internal partial class UpdateForm : TitleBarForm
	{
        /// <summary>
        /// Copies the path stored under one per-user key into new values under two other keys,
        /// appending a different suffix for each. If the stored value is null, string concatenation
        /// treats it as empty, so only the suffixes are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyUserRegistryValues()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            string storedValue = registry.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
            // Each target key is created first if it is absent, because the values are written
            // into it straight afterwards.
            if (!registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(85008)))
            {
                registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(85008));
            }

            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(73550), storedValue + StringTable.GetString2(111188), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(85008), StringTable.GetString2(85136), storedValue + StringTable.GetString2(111308), RegistryValueKind.String);

            if (!registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(85336)))
            {
                registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(85336));
            }

            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(85336), StringTable.GetString2(73550), storedValue + StringTable.GetString2(111394), RegistryValueKind.String);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateUserRegistryEntries()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();
            if (registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(433076)))
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(433222), StringTable.GetString2(72384), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(434816), StringTable.GetString2(434842), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(434916), StringTable.GetString2(433042), RegistryValueKind.String);
            }
            else
            if (registry.KeyExists(Registry.CurrentUser, StringTable.GetString2(433250)))
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433250), StringTable.GetString2(433222), StringTable.GetString2(72384), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433250), StringTable.GetString2(434816), StringTable.GetString2(434842), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433250), StringTable.GetString2(434916), StringTable.GetString2(433042), RegistryValueKind.String);
            }
            else
            {
                registry.CreateKey(Registry.CurrentUser, StringTable.GetString2(433076));
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(433222), StringTable.GetString2(72384), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(434816), StringTable.GetString2(434842), RegistryValueKind.String);
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(433076), StringTable.GetString2(434916), StringTable.GetString2(433042), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Returns true only when the machine key exists and its value reads back as the expected
        /// text. Every failing path appends a message to logLabel before returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool EnsureMachineRegistryValue()
        {
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                // Creating the key under LocalMachine needs write access to the machine hive. The
                // existence check is repeated after creation so that a creation that silently
                // failed is reported and returns false.
                if (!registry.KeyExists(Registry.LocalMachine, StringTable.GetString2(433372)))
                {
                    registry.CreateKey(Registry.LocalMachine, StringTable.GetString2(433372));
                    if (!registry.KeyExists(Registry.LocalMachine, StringTable.GetString2(433372)))
                    {
                        this.logLabel.Text += StringTable.GetString2(434944);
                        return false;
                    }
                    else
                    {
                        this.logLabel.Text += StringTable.GetString2(434976);
                    }
                }

                // Writes the value as DWord 0 when it is missing or when its string form differs
                // from the expected text. It is then read back, because a write can fail without
                // throwing, and only the re-read decides success.
                if (!registry.ValueExists(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488)))
                {
                    registry.SetValue(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488), 0, RegistryValueKind.DWord);
                }
                else
                {
                    string val = registry.GetValue(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488));
                    if (val != StringTable.GetString2(57768))
                    {
                        registry.SetValue(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488), 0, RegistryValueKind.DWord);
                    }
                }

                if (!registry.ValueExists(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488)))
                {
                    this.logLabel.Text += StringTable.GetString2(435008);
                    return false;
                }

                string newVal = registry.GetValue(Registry.LocalMachine, StringTable.GetString2(433372), StringTable.GetString2(433488));
                if (newVal != StringTable.GetString2(57768))
                {
                    this.logLabel.Text += StringTable.GetString2(435048);
                    return false;
                }
            }
            catch
            {
                this.logLabel.Text += StringTable.GetString2(435082);
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormShown(object sender, EventArgs e)
        {
            ThreadTest();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCloseRequested(object sender, EventArgs e)
        {
            BeginCheckAsync();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnTagButtonClick(object sender, EventArgs e)
		{
			PaStyleButton button = sender as PaStyleButton;
			if (button != null && button.Tag != null)
			{
				string tagName = button.Tag.ToString();
				// This comparison is ordinal and case-sensitive, unlike the tag checks in
				// OnActionButtonClick.
				if (string.Equals(tagName, StringTable.GetString2(432884)))
				{
                    RunPreflightChecks();
				}
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstStepClick(object sender, EventArgs e)
		{
            // Both step buttons return to the first tab, index 0.
            this.mainTabs.SelectTabByIndex(0);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSecondStepClick(object sender, EventArgs e)
		{
            this.mainTabs.SelectTabByIndex(0);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnActionButtonClick(object sender, EventArgs e)
		{
			Control control = sender as Control;
			if (control != null && control.Tag != null)
			{
				string TagName = control.Tag.ToString();
				// Tag matching ignores case. A control with no Tag, or an unknown Tag, does
				// nothing.
				if (string.Equals(TagName, StringTable.GetString2(435336), StringComparison.OrdinalIgnoreCase))
				{
                    RunPreflightChecks();
				}
				else
				if (string.Equals(TagName, StringTable.GetString2(429076), StringComparison.OrdinalIgnoreCase))
				{
					// Dispose is called directly instead of Close, so the form is torn down with
					// the Abort result already set for the caller.
					DialogResult = DialogResult.Abort;
					this.Dispose();
				}
				else
				if (string.Equals(TagName, StringTable.GetString2(429208), StringComparison.OrdinalIgnoreCase))
				{
					// Passes null sender and args. LoadSetupDetails ignores both, so it can be
					// called directly.
					LoadSetupDetails(null, null);
				}
				else
				if (string.Equals(TagName, StringTable.GetString2(429380), StringComparison.OrdinalIgnoreCase))
				{
					ApplyUpdate();
				}
				else
				if (string.Equals(TagName, StringTable.GetString2(429488), StringComparison.OrdinalIgnoreCase))
				{
					BeginCheckAsync();
				}
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSetupDetails(object sender, EventArgs e)
		{
			string Warning = "";
			if (this.manifest.displayName != "")
			{
				Warning = StringTable.GetString2(107254) + this.manifest.displayName;
			}

			this.saveButton.Text = string.Format(StringTable.GetString2(435362), this.manifest.versionString, Warning);
			this.logLabel.Text = "";
			// The server manifest takes priority. The local manifest from GetManifest is used only
			// when the server copy is null. If both are null, the Count checks below throw, but
			// only while detailsText is still empty.
			UpdateManager.UpdateManifest manifest = UpdateManager.GetInstance().GetServerManifest();
			if (manifest == null)
			{
				manifest = UpdateManager.GetInstance().GetManifest();
			}

            // detailsText is built only once per form instance. Opening the details tab again
            // reuses the cached text, so a manifest that changes after the first visit is not
            // shown until the form is recreated.
            if (this.detailsText == "")
            {
                if (manifest.messages.Count > 0)
                {
                    this.detailsText += StringTable.GetString2(435388);
				    for (int i = 0; i< manifest.messages.Count; i++)
				    {
					    UpdateManager.ManifestKey entry = manifest.messages[i];
					    this.detailsText += FormatListItem(i+ 1, entry.valueName, entry.valueData);
				    }
                    this.detailsText += StringTable.GetString2(56770);
				}

                if (manifest.patchEntries.Count > 0)
                {
                    this.detailsText += StringTable.GetString2(435412);
				    for (int i = 0; i< manifest.patchEntries.Count; i++)
				    {
					    UpdateManager.ManifestItem entry = manifest.patchEntries[i];
					    this.detailsText += FormatListItem(i+ 1, entry.name, entry.text);
				    }
                    this.detailsText += StringTable.GetString2(56770);
				}

                if (manifest.fileEntries.Count > 0)
                {
                    this.detailsText += StringTable.GetString2(435434);
				    for (int i = 0; i< manifest.fileEntries.Count; i++)
				    {
					    UpdateManager.ManifestFile entry = manifest.fileEntries[i];
					    this.detailsText += FormatListItem(i+ 1, entry.fileUrl, entry.fileHash);
				    }
				}
			}

            // Trims one trailing separator so the log does not end on an empty line. The Length -
            // 2 test assumes that separator is two characters long; a separator of any other
            // length is left in place, and text shorter than the separator where it is not found
            // also fails the test.
            if (this.detailsText.LastIndexOf(StringTable.GetString2(56770)) == this.detailsText.Length - 2)
            {
                this.detailsText = this.detailsText.Substring(0, this.detailsText.Length - 2);
            }

            this.logLabel.Text += this.detailsText;
			this.aboutLogo.Visible = false;
            this.loadButton.Visible = false;
            this.saveButton.Image = global::App.Images.ImageResources2.ImageResource58();
			// Tab index 2 is the details page. Focusing the scroll panel lets the keyboard scroll
			// the log straight away.
			this.mainTabs.SelectTabByIndex(2);
            this.scrollPanel.Select();
            this.scrollPanel.Focus();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string FormatListItem(int n, string id, string msg)
		{
			// The separator is inserted only when the marker appears after the first character of
			// msg. A marker at position 0 counts the same as no marker, because IndexOf returns 0
			// there. A null msg throws.
			return string.Format(StringTable.GetString2(435452), new object[] { n, id, (msg.IndexOf(StringTable.GetString2(58632)) > 0) ? StringTable.GetString2(56770) : "", msg });
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool bDisposing)
		{
			if (bDisposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(bDisposing);
		}
	}
}
