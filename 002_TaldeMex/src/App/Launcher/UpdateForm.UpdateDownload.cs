/*
 * Runs the update flow behind the launcher's update page. CheckForUpdate runs on a background
 * delegate and loads the local and server manifests. It stores the comparison in hasPendingUpdate
 * and pendingState, then marshals back to the UI thread to tag checkStatus. OnStatusButtonClick
 * reads that tag to choose a page layout, or to start ApplyUpdate. ApplyUpdate validates the
 * package path, reuses a matching file or downloads it, and the completion handlers verify, apply
 * and delete the package before redrawing the buttons and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;

using System.Windows.Forms;
using System.Runtime.CompilerServices;

using System.Net;
namespace App.Launcher
{
    partial class UpdateForm : App.Common.TitleBarForm
    {
		/// <summary>
		/// Rebuilds cachedPages with two keyed groups; every lookup after the first Add takes the
		/// most recently added entry, so the first group gets one string and the second group gets
		/// three.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void BuildFileGroups()
		{
			cachedPages.Clear();
			cachedPages.Add( Resources3.StringTable.GetString2( 0x68A5E ), new List<string>() );
			KeyValuePair<string, List<string>> firstGroup = this.cachedPages.ElementAt<KeyValuePair<string, List<string>>>( this.cachedPages.Count - 1 );
			firstGroup.Value.Add( Resources3.StringTable.GetString2( 0x1EEC2 ) );
			cachedPages.Add( Resources3.StringTable.GetString2( 0x68AE2 ), new List<string>() );
			KeyValuePair<string, List<string>> secondGroup = this.cachedPages.ElementAt<KeyValuePair<string, List<string>>>( this.cachedPages.Count - 1 );
			secondGroup.Value.Add( Resources3.StringTable.GetString2( 0x68B56 ) );
			KeyValuePair<string, List<string>> lastGroup = this.cachedPages.ElementAt<KeyValuePair<string, List<string>>>( this.cachedPages.Count - 1 );
			lastGroup.Value.Add( Resources3.StringTable.GetString2( 0x68B74 ) );
			this.cachedPages.ElementAt<KeyValuePair<string, List<string>>>( this.cachedPages.Count - 1 ).Value.Add( Resources3.StringTable.GetString2( 0x68B9A ) );
		}
		/// <summary>
		/// Only FlatLabel senders with a non-null Tag are handled; the Tag values compared here are
		/// the ones CheckForUpdate assigns to checkStatus, so each branch matches one status
		/// outcome of that check.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnStatusButtonClick( object sender, System.EventArgs e )
		{
			FlatLabels.FlatLabel label = sender as FlatLabels.FlatLabel;
			if ( label != null )
			{
				if ( label.Tag != null )
				{
					// The suffix stays empty unless the local manifest has a display name, so the
					// formatted message then shows only the version string.
					string suffix = "";
					if ( this.manifest.displayName != "" )
					{
						suffix = Resources3.StringTable.GetString2( 0x1A2F6 ) + this.manifest.displayName;
					}
					string tag = label.Tag.ToString();
					if ( string.Equals( tag, Resources3.StringTable.GetString2( 0x68BC0 ) ) )
					{
						this.busyPanel.Visible = true;
						this.bodyPanel.Visible = false;
						this.backButton.Text = Resources3.StringTable.GetString2( 0x68BE6 );
						this.actionButton.Text = Resources3.StringTable.GetString2( 0x68C08 );
						this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68C14 );
						this.actionButton.Visible = true;
						this.backButton.Image = App.Images.ImageResources2.ImageResource52();
						this.messageLabel.Visible = true;
						this.messageLabel.Text = string.Format( Resources3.StringTable.GetString2( 0x68C26 ), this.manifest.versionString, suffix );
						this.progressBar.Visible = false;
						this.mainTabs.SelectTabByIndex( 1 );
					}
					else if ( string.Equals( tag, Resources3.StringTable.GetString2( 0x68C40 ) ) )
					{
						this.busyPanel.Visible = true;
						this.bodyPanel.Visible = false;
						this.backButton.Text = Resources3.StringTable.GetString2( 0x68C6E );
						this.actionButton.Text = Resources3.StringTable.GetString2( 0x68C88 );
						this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68C98 );
						this.actionButton.Visible = true;
						this.backButton.Image = App.Images.ImageResources2.ImageResource52();
						this.messageLabel.Visible = true;
						this.messageLabel.Text = string.Format( Resources3.StringTable.GetString2( 0x68CAA ), this.manifest.versionString, suffix );
						this.progressBar.Visible = false;
						this.mainTabs.SelectTabByIndex( 1 );
					}
					else if ( string.Equals( tag, Resources3.StringTable.GetString2( 0x68CC4 ) ) )
					{
						this.busyPanel.Visible = true;
						this.bodyPanel.Visible = false;
						this.backButton.Text = Resources3.StringTable.GetString2( 0x68CE0 );
						this.actionButton.Visible = false;
						this.messageLabel.Text = string.Format( Resources3.StringTable.GetString2( 0x68CAA ), this.manifest.versionString, suffix );
						this.progressBar.Visible = false;
						this.mainTabs.SelectTabByIndex( 1 );
					}
					else if ( string.Equals( tag, Resources3.StringTable.GetString2( 0x68D06 ) ) )
					{
						// This tag is set for the -1 and -2 comparison results, the only states in
						// which ApplyUpdate goes on to fetch a package.
						ApplyUpdate();
					}
				}
			}
		}
		/// <summary>
		/// Every exit except the early return for states 0 and 1 and the paths that wait for
		/// download events ends in the same failure layout: the progress bar and message are hidden
		/// and the action button is retagged. An exception anywhere is swallowed and falls through
		/// to that layout.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void ApplyUpdate()
		{
			try
			{
				this.mainTabs.SelectTabByIndex( 1 );
				Telemetry.Usage.UsageTracker.GetInstance().Record( Resources3.StringTable.GetString2( 0x18BEC ), Resources3.StringTable.GetString2( 0x3FBB0 ), Resources3.StringTable.GetString2( 0x1049C ), Resources3.StringTable.GetString2( 0x3FBBA ) );
				// The check runs in the background, so this call reads pendingState as it stands
				// now rather than the result of the check just started.
				if ( !this.hasPendingUpdate ) this.BeginCheckAsync();
				long state = this.pendingState;
				// A state of 0 or 1 leaves the page untouched; OnDownloadFileCompleted sets
				// pendingState to 0 after a successful install, so later clicks return here.
				if ( state == 0 || state == 1 ) { return; }
				if ( this.hasPendingUpdate )
				{
					if ( state == -1 || state == -2 )
					{
						UpdateService.UpdateManager updater = UpdateService.UpdateManager.GetInstance();
						UpdateService.UpdateManager.UpdateManifest manifest = updater.GetServerManifest();
						if ( manifest != null )
						{
							if ( manifest.packageFileName != string.Empty )
							{
								string baseUrl = updater.GetDownloadBaseUrl();
								// The file name comes from the server manifest, so the joined path
								// is checked against the data folder before anything is deleted or
								// written.
								string packagePath = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2( 0xFC22 ) + manifest.packageFileName;
								if ( !IsWithinDataFolder( packagePath ) )
								{
									this.progressBar.Visible = false;
									this.messageLabel.Visible = false;
									this.backButton.Text = Resources3.StringTable.GetString2( 0x68D1E );
									this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
									this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
									return;
								}
								try
								{
									// A package file held open elsewhere is not deleted; the form
									// instead listens for the download events and waits for those
									// handlers to update the page.
									if ( !IsFileUnlocked( packagePath ) )
									{
										SubscribeDownloadEvents();
										return;
									}
									if ( System.IO.File.Exists( packagePath ) ) { System.IO.File.Delete( packagePath ); }
								}
								catch ( SystemException )
								{
									SubscribeDownloadEvents();
									return;
								}
								bool downloaded = false;
								// An existing file is accepted without downloading only when the
								// manifest has a hash, that hash equals the file's hash ignoring
								// case, and the file is not empty.
								if ( System.IO.File.Exists( packagePath ) )
								{
									string fileHash = Hashing.FileHashHelper.HashFile( packagePath );
									System.IO.FileInfo packageInfo = new System.IO.FileInfo( packagePath );
									if ( manifest.packageHash != "" && string.Equals( manifest.packageHash.ToUpper(), fileHash.ToUpper() ) && packageInfo.Length != 0 )
									{
										downloaded = true;
									}
								}
								if ( !downloaded )
								{
									// The remote URL is the download base URL, the same separator
									// string and the manifest's package file name, mirroring the
									// local path.
									downloaded = this.TryDownload( baseUrl + Resources3.StringTable.GetString2( 0xFC22 ) + manifest.packageFileName, packagePath, true );
								}
								if ( !downloaded )
								{
									this.progressBar.Visible = false;
									this.messageLabel.Visible = false;
									this.backButton.Text = Resources3.StringTable.GetString2( 0x68D1E );
									this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
									this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
								}
							}
							else
							{
								this.progressBar.Visible = false;
								this.messageLabel.Visible = false;
								this.backButton.Text = Resources3.StringTable.GetString2( 0x68D1E );
								this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
								this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
							}
							return;
						}
					}
				}
			}
			catch { }
			this.progressBar.Visible = false;
			this.messageLabel.Visible = false;
			this.backButton.Text = Resources3.StringTable.GetString2( 0x68D1E );
			this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
			this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void SubscribeDownloadEvents()
		{
			Updater2.UpdateService2.GetInstance().AddDownloadProgressHandler( new System.Net.DownloadProgressChangedEventHandler( this.OnDownloadProgressChanged ) );
			UpdateService.UpdateManager.GetInstance().AddUpdateCompletedHandler( new UpdateService.UpdateManager.UpdateCompletedHandler( this.OnDownloadCompleted ) );
		}
		/// <summary>
		/// On success the page shows the finished layout and removes the package file, but only
		/// when it lies inside the data folder and exists; a delete failure is ignored. On failure
		/// the retry layout is shown.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnDownloadCompleted( bool succeeded )
		{
			if ( succeeded )
			{
				this.progressBar.Visible = false;
				this.progressBar.Value = 0;
				UpdateService.UpdateManager updater = UpdateService.UpdateManager.GetInstance();
				UpdateService.UpdateManager.UpdateManifest manifest = updater.GetServerManifest();
				string packagePath = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2( 0xFC22 ) + manifest.packageFileName;
				this.messageLabel.Text = string.Format( Resources3.StringTable.GetString2( 0x68D62 ), manifest.displayName );
				this.busyPanel.Visible = true;
				this.bodyPanel.Visible = false;
				this.actionButton.Text = Resources3.StringTable.GetString2( 0x68C08 );
				this.backButton.Text = Resources3.StringTable.GetString2( 0x68BE6 );
				this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68C14 );
				this.actionButton.Visible = true;
				this.messageLabel.Visible = true;
				this.mainTabs.SelectTabByIndex( 1 );
				try
				{
					if ( IsWithinDataFolder( packagePath ) && System.IO.File.Exists( packagePath ) ) { System.IO.File.Delete( packagePath ); }
				}
				catch { }
				return;
			}
			else
			{
				this.busyPanel.Visible = true;
				this.bodyPanel.Visible = false;
				this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
				this.backButton.Text = Resources3.StringTable.GetString2( 0x68D78 );
				this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
				this.actionButton.Visible = true;
				this.backButton.Image = App.Images.ImageResources2.ImageResource52();
				this.mainTabs.SelectTabByIndex( 1 );
			}
		}
		/// <summary>
		/// Both paths are resolved with GetFullPath and the folder gets a trailing separator. The
		/// package counts as inside only if its full path is longer than the folder and starts with
		/// it, ignoring case. For example, with folder C:\D\, C:\D\p.zip passes, C:\D\ itself fails
		/// the length test, and C:\D\..\p.zip resolves to C:\p.zip and fails the prefix test. Any
		/// SystemException from resolving the paths yields false.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private bool IsWithinDataFolder( string packagePath )
		{
			try
			{
				string folder = System.IO.Path.GetFullPath( PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2( 0xFC22 ) );
				if ( !folder.EndsWith( System.IO.Path.DirectorySeparatorChar.ToString() ) ) folder += System.IO.Path.DirectorySeparatorChar;
				string fullPath = System.IO.Path.GetFullPath( packagePath );
				return fullPath.Length > folder.Length && fullPath.StartsWith( folder, StringComparison.OrdinalIgnoreCase );
			}
			catch ( SystemException )
			{
				return false;
			}
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private bool IsFileUnlocked( string path )
		{
			// A missing file counts as unlocked, so ApplyUpdate can go straight on to download
			// into that path.
			if ( !System.IO.File.Exists( path ) ) { return true; }
			// The open is only a probe: a handle equal to invalidHandle means the file could not
			// be opened and is reported as locked, and any other handle is closed at once.
			IntPtr handle = LOpen( path, 0x00000042 );
			if ( handle == this.invalidHandle ) { return false; }
			try { CloseHandle( handle ); }
			catch { }
			return true;
		}
		/// <summary>
		/// The overwrite flag is passed straight to the downloader, and its boolean result is what
		/// ApplyUpdate uses to decide between success and the failure layout.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private bool TryDownload( string url, string targetPath, bool overwrite = true )
		{
			return this.downloader.DownloadFile( url, targetPath, overwrite );
		}
		private delegate void Callback();
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void BeginCheckAsync()
		{
			// BeginInvoke runs CheckForUpdate on a thread-pool thread and calls EndCheckAsync when
			// it finishes; the string passed as state is not read by EndCheckAsync.
			Callback check = new Callback( CheckForUpdate );
			check.BeginInvoke( EndCheckAsync, Resources3.StringTable.GetString2( 0x171E8 ) );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void EndCheckAsync( IAsyncResult result )
		{
			try
			{
				// EndInvoke completes the asynchronous call and rethrows anything CheckForUpdate
				// threw; such exceptions are discarded here.
				Callback check = (Callback)( (System.Runtime.Remoting.Messaging.AsyncResult)result ).AsyncDelegate;
				check.EndInvoke( result );
			}
			catch { }
		}
		/// <summary>
		/// Runs off the UI thread, so every control change is wrapped in Invoke. Without a
		/// connection it shows the offline layout and leaves hasPendingUpdate and pendingState
		/// unchanged.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void CheckForUpdate()
		{
			try
			{
				UpdateService.UpdateManager.UpdateManifest serverManifest = null;
				if ( !global::Downloads.FileDownloader.IsInternetConnected() )
				{
					this.Invoke( new MethodInvoker( delegate
					{
						this.busyPanel.Visible = true;
						this.bodyPanel.Visible = false;
						this.backButton.Text = Resources3.StringTable.GetString2( 0x68D84 );
						this.actionButton.Text = Resources3.StringTable.GetString2( 0x68DA4 );
						this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68DB0 );
						this.actionButton.Visible = true;
						this.backButton.Image = App.Images.ImageResources2.ImageResource52();
						this.messageLabel.Visible = false;
						this.mainTabs.SelectTabByIndex( 1 );
					} ) );
					return;
				}
				UpdateService.UpdateManager updater = UpdateService.UpdateManager.GetInstance();
				this.manifest = updater.GetManifest();
				PowerPointTools2.PowerPointHelpers helpers = PowerPointTools2.PowerPointHelpers.GetInstance();
				// The result starts at -3, the value meaning no comparison was made. For example,
				// when the first load fails, a server manifest is still present, the user is
				// registered, and the second load succeeds, failed becomes false but no compare
				// runs. The result stays -3 and hasPendingUpdate becomes false.
				int result = -3;
				bool failed;
				if ( !updater.LoadServerManifest( true ) )
				{
					failed = true;
					if ( updater.GetServerManifest() == null )
					{
						// With no server manifest at all, a load with false is tried, and only its
						// success leads to a comparison.
						failed = !updater.LoadServerManifest( false );
						if ( !failed ) result = updater.CompareManifests();
					}
					else
					{
						if ( helpers.IsRegistered() ) failed = !updater.LoadServerManifest( false );
					}
					if ( failed ) return;
				}
				else
				{
					serverManifest = updater.GetServerManifest();
					// A non-empty requiredDeviceId that differs from the registered license key
					// triggers a reload with false before comparing; the reload's return value is
					// ignored.
					if ( serverManifest.requiredDeviceId != "" && helpers.IsRegistered() && helpers.GetLicenseKey() != serverManifest.requiredDeviceId )
					{
						updater.LoadServerManifest( false );
					}
					result = updater.CompareManifests();
				}
				this.hasPendingUpdate = ( result != -3 );
				// pendingState changes only when a comparison produced something other than -3, so
				// a failed check keeps the previous state that ApplyUpdate reads.
				if ( this.hasPendingUpdate ) this.pendingState = result;
				// The result is copied into status before the delegate runs on the UI thread, so
				// the switch uses this check's value.
				int status = result;
				this.Invoke( new MethodInvoker( delegate
				{
					switch ( status )
					{
					case 0:
						string suffix = "";
						if ( manifest.displayName != "" )
						{
							suffix = Resources3.StringTable.GetString2( 0x1A2F6 ) + manifest.displayName;
						}
						if ( result == 0 )
						{
							string currentVersion = this.manifest.versionString + suffix;
							string userName = PowerPointTools2.PowerPointHelpers.GetInstance().GetUserName();
							// If the helper reports a non-empty user name that differs from the
							// current version plus suffix, checkStatus is checked with the tag for
							// the first branch in OnStatusButtonClick and the install status is
							// not changed.
							if ( userName != "" && userName != currentVersion )
							{
								checkStatus.Checked = true;
								checkStatus.Tag = Resources3.StringTable.GetString2( 0x68BC0 );
								break;
							}
						}
						this.checkStatus.Checked = false;
						this.installStatus.Checked = true;
						this.checkStatus.Tag = Resources3.StringTable.GetString2( 0x68C40 );
						break;
					case 1:
						this.checkStatus.Checked = false;
						this.installStatus.Checked = true;
						this.checkStatus.Tag = Resources3.StringTable.GetString2( 0x68CC4 );
						break;
					case -1:
					case -2:
						this.checkStatus.Checked = true;
						this.checkStatus.Tag = Resources3.StringTable.GetString2( 0x68D06 );
						break;
					case -3:
						break;
					}
				} ) );
			}
			catch ( SystemException )
			{
			}
		}
		/// <summary>
		/// Progress events are serialized on progressLock, and lockTaken ensures the lock is
		/// released only if Enter actually took it.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnDownloadProgressChanged( object sender, DownloadProgressChangedEventArgs e )
		{
			bool lockTaken = false;
			object lockObject = this.progressLock;
			try
			{
				System.Threading.Monitor.Enter( lockObject, ref lockTaken );
				// A bar still at zero marks the first progress event of a download, which is when
				// nextButton's text is switched.
				if ( this.progressBar.Value == 0 ) this.nextButton.Text = Resources3.StringTable.GetString2( 0x68DC8 );
				this.progressBar.Value = e.ProgressPercentage;
				// Byte counts are converted to megabytes by dividing twice by 1024; for example,
				// 5,242,880 bytes gives 5.0.
				float totalMb = (float)( e.TotalBytesToReceive / 1024d / 1024d );
				float receivedMb = (float)( e.BytesReceived / 1024d / 1024d );
				string progressText = string.Format( Resources3.StringTable.GetString2( 0x68DDC ), receivedMb, totalMb );
				this.messageLabel.Text = progressText;
			}
			finally
			{
				if ( lockTaken ) System.Threading.Monitor.Exit( lockObject );
			}
		}
		/// <summary>
		/// Verifies the downloaded package, then installs it and saves the local manifest; any
		/// SystemException is shown in a message dialog rather than rethrown.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnDownloadFileCompleted( object sender, AsyncCompletedEventArgs e )
		{
			try
			{
				this.progressBar.Visible = false;
				this.progressBar.Value = 0;
				UpdateService.UpdateManager updater = UpdateService.UpdateManager.GetInstance();
				UpdateService.UpdateManager.UpdateManifest manifest = updater.GetServerManifest();
				string packagePath = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2( 0xFC22 ) + manifest.packageFileName;
				bool insideFolder = IsWithinDataFolder( packagePath );
				// The file is hashed only when it lies inside the data folder; otherwise the hash
				// is empty and the path is rejected below anyway.
				string fileHash = insideFolder ? Hashing.FileHashHelper.HashFile( packagePath ) : "";
				System.IO.FileInfo packageInfo = new System.IO.FileInfo( packagePath );
				// The package is rejected if it is outside the folder, missing, empty, or the
				// download reported an error, or if the manifest gives a hash that does not match.
				// The existence test comes before the length test, so a missing file never reaches
				// packageInfo.Length, which would throw.
				if ( !insideFolder || !System.IO.File.Exists( packagePath ) || ( manifest.packageHash != "" && manifest.packageHash.ToUpper() != fileHash.ToUpper() || packageInfo.Length == 0 || e.Error != null ) )
				{
					this.busyPanel.Visible = true;
					this.bodyPanel.Visible = false;
					this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
					this.actionButton.Visible = true;
					this.backButton.Text = Resources3.StringTable.GetString2( 0x68D78 );
					this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
					this.backButton.Image = App.Images.ImageResources2.ImageResource52();
					this.mainTabs.SelectTabByIndex( 1 );
					return;
				}
				if ( System.IO.File.Exists( packagePath ) )
				{
					updater.ApplyUpdatePackage( packagePath );
					try
					{
						if ( System.IO.File.Exists( packagePath ) ) { System.IO.File.Delete( packagePath ); }
					}
					catch { }
					// After the package is applied and its file removed, the local manifest is
					// saved and pendingState reset to 0, so a later ApplyUpdate returns early
					// instead of downloading again.
					updater.SaveLocalManifest();
					this.pendingState = 0;
					this.busyPanel.Visible = true;
					this.bodyPanel.Visible = false;
					this.actionButton.Text = Resources3.StringTable.GetString2( 0x68C08 );
					this.actionButton.Visible = true;
					this.backButton.Text = Resources3.StringTable.GetString2( 0x68E0A );
					this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68C14 );
					this.messageLabel.Visible = true;
					// The message reports the installed package size in megabytes, using the
					// FileInfo captured before the file was deleted.
					string sizeText = string.Format( Resources3.StringTable.GetString2( 0x68E28 ), ( (float)packageInfo.Length / 1024f / 1024f ) );
					this.messageLabel.Text = sizeText;
					this.mainTabs.SelectTabByIndex( 1 );
				}
				else
				{
					this.busyPanel.Visible = true;
					this.bodyPanel.Visible = false;
					this.actionButton.Text = Resources3.StringTable.GetString2( 0x68D38 );
					this.actionButton.Visible = true;
					this.backButton.Text = Resources3.StringTable.GetString2( 0x68E48 );
					this.actionButton.Tag = Resources3.StringTable.GetString2( 0x68D44 );
					this.backButton.Image = App.Images.ImageResources2.ImageResource52();
					this.messageLabel.Visible = false;
					this.mainTabs.SelectTabByIndex( 1 );
				}
			}
			catch ( SystemException ex )
			{
				Dialogs3.MessageDisplay.Show2( ex.Message, this, Resources3.StringTable.GetString2( 0xDA5E ), Dialogs3.MessageDisplay.MessageButtons.ExceptionLogin, true, true, Resources3.StringTable.GetString2( 0xDA6A ), Resources3.StringTable.GetString2( 0xDA72 ), -1, false, Resources3.StringTable.GetString2( 0xDA6A ), false, Dialogs3.MessageDisplay.MessageIcon.NoError, "", false );
			}
		}
	}
}
