/*
 * Supplies the screen and window geometry used to place popups, and starts background work on pool
 * threads through delegate BeginInvoke with completion callbacks. LoadThumbnailWorker parses the
 * JSON status text from UpdateManager. It resolves or downloads a cached picture under the common
 * data path, retries SyncRemoteSettings and composes a 64x64 Thumbnail that depends on the
 * resulting state. It then sends messages to the window handle it was given. The worker writes the
 * shared fields (templateId, cachedFilePath, categoryName, endpoint, logoImage, state) that the
 * properties and GetTemplateId later read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Newtonsoft.Json;
using SyvoMex.PAHelperTool;
using ActivityLogging;
using App.Animation.Shared;
using ClientReporting;
using Downloads2;
using Hashing;
using HelpViewer;
using ImageProcessing;
using Resources3;
using Telemetry.Usage;
using UpdateService;

namespace PowerPointTools2
{
	internal partial class PowerPointHelpers
	{
		/// <summary>
		/// Reads the main PowerPoint window's rectangle through GetWindowRect on the application
		/// HWND and converts it to a Rectangle.
		/// </summary>
		internal static Rectangle GetApplicationWindowBounds()
		{
			NativeAccessibility.NativeMethods.NativeRect rect = default(NativeAccessibility.NativeMethods.NativeRect);
			NativeAccessibility.NativeMethods.GetWindowRect(new IntPtr(AnimationStore.CurrentAnimation.Application.HWND), ref rect);
			return rect.ToRectangle();
		}

		/// <summary>
		/// Prefers the active document window and falls back to the application window when
		/// GetActiveDocumentWindow returns null.
		/// </summary>
		internal static Rectangle GetActiveWindowBounds()
		{
			NativeAccessibility.NativeMethods.NativeRect rect = default(NativeAccessibility.NativeMethods.NativeRect);
			Microsoft.Office.Interop.PowerPoint.DocumentWindow activeWindow = GetActiveDocumentWindow();
			if (activeWindow == null)
			{
				return GetApplicationWindowBounds();
			}
			NativeAccessibility.NativeMethods.GetWindowRect(new IntPtr(activeWindow.HWND), ref rect);
			return rect.ToRectangle();
		}

		/// <summary>
		/// Folds every screen into one rectangle through UnionWithScreen, starting from an empty
		/// rectangle at the origin.
		/// </summary>
		internal static Rectangle GetAllScreensBounds()
		{
			Rectangle zero = default(Rectangle);
			Screen[] allScreens = Screen.AllScreens;
			zero = allScreens.Aggregate(zero, UnionWithScreen);
			return zero;
		}

		/// <summary>
		/// Picks the screen whose horizontal span contains the window's left edge plus 8 pixels,
		/// and tests only X. For example, Left = -8 tests X = 0, which lies in a screen spanning 0
		/// to 1920.
		/// </summary>
		internal static Rectangle GetWindowScreenBounds()
		{
			NativeAccessibility.NativeMethods.NativeRect rect = default(NativeAccessibility.NativeMethods.NativeRect);
			NativeAccessibility.NativeMethods.GetWindowRect(new IntPtr(AnimationStore.CurrentAnimation.Application.HWND), ref rect);
			Rectangle srect = rect.ToRectangle();
			Screen[] allScreens = Screen.AllScreens;
			foreach (Screen val in allScreens)
			{
				if (srect.Left + 8 >= val.Bounds.Left && srect.Left + 8 < val.Bounds.Right)
				{
					return val.Bounds;
				}
			}
			// Reached when no screen contains that X, for example when the window's left edge is
			// off every screen.
			return Screen.PrimaryScreen.Bounds;
		}

		/// <summary>
		/// maxw and maxh are the largest Right and Bottom over all screens, not the values for the
		/// screen under mLoc.
		/// </summary>
		internal static Point GetPopupLocation(Point mLoc, Point hLoc, int width, int height)
		{
			Point newL = mLoc;
			int maxw = 0;
			int maxh = 0;
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Right > maxw)
				{
					maxw = screen.Bounds.Right;
				}
				if (screen.Bounds.Bottom > maxh)
				{
					maxh = screen.Bounds.Bottom;
				}
			}
			// Each axis flips on its own. With maxw = 1920, mLoc.X = 1800 and width = 200, 2000 >
			// 1920, so X becomes hLoc.X - 202, which keeps a 2-pixel gap left of hLoc.
			newL.X = ((mLoc.X + width > maxw) ? (hLoc.X - width - 2) : mLoc.X);
			newL.Y = ((mLoc.Y + height > maxh) ? (hLoc.Y - height - 2) : mLoc.Y);
			return newL;
		}

		private void ShowPanel()
		{
			UpdateManager.GetInstance().RefreshUpdateInfo(true);
		}

		public void ShowPanelInBackground()
		{
			MethodInvoker d = ShowPanel;
			// The delegate runs ShowPanel on a pool thread. The string passed as state is never
			// read by the callback.
			d.BeginInvoke(OnShowPanelCompleted, StringTable.GetString2(94696));
		}

		/// <summary>
		/// EndInvoke completes the asynchronous call and rethrows anything ShowPanel threw. Every
		/// exception here, including one from SendReport, is discarded.
		/// </summary>
		private void OnShowPanelCompleted(IAsyncResult t)
		{
			try
			{
				((MethodInvoker)((AsyncResult)t).AsyncDelegate).EndInvoke(t);
				// A report is sent only when StatusText is null or empty after the refresh.
				if (string.IsNullOrEmpty(UpdateManager.StatusText))
				{
					ReportSender.GetInstance().SendReport(false);
				}
			}
			catch
			{
			}
		}

		public void SendWindowCommand()
		{
			UpdateManager.GetInstance().StartOverlay(AnimationStore.CurrentAnimation.AppHandle, 5120);
		}

		/// <summary>
		/// StopOverlay and ReleaseWatcher run outside the try, so their exceptions reach the
		/// caller, while everything after them is swallowed.
		/// </summary>
		public void ClearCacheFolder()
		{
			UpdateManager.GetInstance().StopOverlay();
			UpdateManager.GetInstance().ReleaseWatcher();
			try
			{
				DirectoryInfo diroad = new DirectoryInfo(GetInstance().GetCommonDataPath());
				if (diroad != null)
				{
					// GetFiles lists only the folder's top level, so subfolders are never cleaned.
					// Only files passing FileMatchesFilter are collected.
					FileInfo[] pptFileinfo = diroad.GetFiles();
					List<string> fileNames = new List<string>();
					if (pptFileinfo.Length > 0)
					{
						fileNames.AddRange(pptFileinfo.Where(FileMatchesFilter).Select(GetFullPath));
					}
					if (fileNames.Count <= 0)
					{
						return;
					}
					foreach (string fn in fileNames)
					{
						// Each delete has its own try, so one locked file does not stop the
						// remaining deletions.
						try
						{
							File.Delete(fn);
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		public string CategoryName
		{
			get
			{
				return categoryName;
			}
			set
			{
				categoryName = value;
			}
		}

		/// <summary>
		/// Set by LoadThumbnailWorker on the pool thread that BeginLoadThumbnail starts.
		/// </summary>
		public Bitmap Thumbnail
		{
			get
			{
				return logoImage;
			}
			private set
			{
				logoImage = value;
			}
		}

		/// <summary>
		/// Returns an empty string until a load finds the id, and again after each load resets it.
		/// </summary>
		public string GetTemplateId()
		{
			return templateId;
		}

		/// <summary>
		/// Resets every cached field and restores the default login image first. A missing or
		/// unmatched status therefore leaves empty values and that image.
		/// </summary>
		private void LoadThumbnailWorker(nint v)
		{
			try
			{
				string userinfofile = UpdateManager.GetInstance().GetStatusText();
				templateId = "";
				cachedFilePath = "";
				CategoryName = "";
				endpoint = "";
				logoImage = ImageResources.ImageResources2.login;
				state = RefreshLevel.None;
				if (!string.IsNullOrEmpty(userinfofile))
				{
					// The status is nested JSON: the values under two keys are themselves JSON
					// strings, and each is deserialized again.
					Dictionary<string, object> dictuser = JsonConvert.DeserializeObject<Dictionary<string, object>>(userinfofile);
					// The indexer throws when this key is absent. The outer catch then logs the
					// error, and the window messages at the end are not sent.
					if (dictuser[StringTable.GetString2(113378)].ToString() == StringTable.GetString2(113394))
					{
						if (dictuser.ContainsKey(StringTable.GetString2(113402)))
						{
							CategoryName = dictuser[StringTable.GetString2(113402)].ToString();
						}
						if (dictuser.ContainsKey(StringTable.GetString2(73804)))
						{
							Dictionary<string, object> dictuser2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictuser[StringTable.GetString2(73804)].ToString());
							if (dictuser2 != null && dictuser2.ContainsKey(StringTable.GetString2(113412)))
							{
								Dictionary<string, object> dictuser3 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictuser2[StringTable.GetString2(113412)].ToString());
								if (dictuser3 != null)
								{
									if (dictuser3.ContainsKey(StringTable.GetString2(113432)))
									{
										templateId = dictuser3[StringTable.GetString2(113432)].ToString();
									}
									string path = "";
									if (dictuser3.ContainsKey(StringTable.GetString2(113452)))
									{
										path = dictuser3[StringTable.GetString2(113452)].ToString();
									}
									if (dictuser3.ContainsKey(StringTable.GetString2(113462)))
									{
										endpoint = dictuser3[StringTable.GetString2(113462)].ToString();
									}
									// endpoint from the JSON is appended straight into the path,
									// and the check below keeps both resolved paths under picRoot.
									// If either escapes, nothing is downloaded and cachedFilePath
									// stays empty.
									string picRoot = GetCommonDataPath() + StringTable.GetString2(113478);
									string subPicFolder = picRoot + endpoint;
									string headPicPath = subPicFolder + StringTable.GetString2(113502);
									if (IsPathUnderRoot(picRoot, subPicFolder) && IsPathUnderRoot(picRoot, headPicPath))
									{
										if (Directory.Exists(subPicFolder))
										{
											FileInfo f_ = new FileInfo(headPicPath);
											// Deletes a zero-length file so the check below treats
											// it as missing and downloads it again.
											if (f_.Exists && f_.Length == 0)
											{
												File.Delete(headPicPath);
											}
										}
										// Downloads only when the folder or the file is missing.
										// cachedFilePath is set only if the download reports
										// success.
										if (!Directory.Exists(subPicFolder) || !File.Exists(headPicPath))
										{
											SyvoMex.PathHelper.DirectoryCreate(subPicFolder);
											if (FileDownloader.DownloadFileStatic(path, headPicPath))
											{
												cachedFilePath = headPicPath;
											}
										}
										else
										{
											cachedFilePath = headPicPath;
										}
									}
								}
							}
						}
						// GetState is read again after the sync loop, so the checks and switch
						// below use whatever state holds by then.
						SetState(RefreshLevel.Basic);
						// num takes the old k, and the loop breaks once num > 3. That allows calls
						// with num = 0, 1, 2, 3 and 4, so SyncRemoteSettings runs at most five
						// times.
						int k = 0;
						while (true)
						{
							if (SyncRemoteSettings(endpoint))
							{
								break;
							}
							int num = k;
							k = num + 1;
							if (num > 3)
							{
								break;
							}
						}
						// A cached file whose uppercase hash equals a fixed string-table value is
						// dropped, and the fallback icon is used instead.
						if (File.Exists(cachedFilePath) && FileHashHelper.ComputeFileHash(cachedFilePath).ToUpper() == StringTable.GetString2(113532))
						{
							cachedFilePath = "";
						}
						// Next(2) yields 0 or 1, choosing between two fallback bitmaps. The seed
						// comes from a fresh Guid rather than the clock.
						int icoRandom = new Random(Guid.NewGuid().GetHashCode()).Next(2);
						Bitmap icoNoLogin = ImageResources.ImageResources2.LoadBitmap173();
						if (icoRandom == 1)
						{
							icoNoLogin = ImageResources.ImageResources2.LoadBitmap18();
						}
						// Any state other than None turns off IsShowLogtips.
						if (GetState() != RefreshLevel.None)
						{
							RegistryConfig.GlobleConfig.IsShowLogtips = false;
						}
						// Every branch composes onto a 64x64 size with the lower-right 32x32
						// quarter. Standard, Enhanced and Full differ only in the texture chosen
						// when GetErrorCode() > 0. A None state keeps the login image set at the
						// start.
						switch (GetState())
						{
						case RefreshLevel.Basic:
							if (File.Exists(cachedFilePath))
							{
								Thumbnail = ImageEffects.ComposeFileOnTexture(cachedFilePath, new Size(64, 64), App.Images.ImageResources2.GetImage222(), new Rectangle(32, 32, 32, 32), true);
							}
							else
							{
								Thumbnail = ImageEffects.ComposeBitmapOnTexture(icoNoLogin, new Size(64, 64), App.Images.ImageResources2.GetImage222(), new Rectangle(32, 32, 32, 32), true);
							}
							break;
						case RefreshLevel.Standard:
						case RefreshLevel.Enhanced:
							if (File.Exists(cachedFilePath))
							{
								Thumbnail = ImageEffects.ComposeFileOnTexture(cachedFilePath, new Size(64, 64), (GetErrorCode() > 0) ? App.Images.ImageResources2.LoadImage03() : ImageResources.ImageResources3.LoadBitmap10(), new Rectangle(32, 32, 32, 32), true);
							}
							else
							{
								Thumbnail = ImageEffects.ComposeBitmapOnTexture(icoNoLogin, new Size(64, 64), (GetErrorCode() > 0) ? App.Images.ImageResources2.LoadImage03() : ImageResources.ImageResources3.LoadBitmap10(), new Rectangle(32, 32, 32, 32), true);
							}
							break;
						case RefreshLevel.Full:
							if (File.Exists(cachedFilePath))
							{
								Thumbnail = ImageEffects.ComposeFileOnTexture(cachedFilePath, new Size(64, 64), (GetErrorCode() > 0) ? App.Images.ImageResources2.LoadImage07() : ImageResources.ImageResources3.LoadBitmap10(), new Rectangle(32, 32, 32, 32), true);
							}
							else
							{
								Thumbnail = ImageEffects.ComposeBitmapOnTexture(icoNoLogin, new Size(64, 64), (GetErrorCode() > 0) ? App.Images.ImageResources2.LoadImage07() : ImageResources.ImageResources3.LoadBitmap10(), new Rectangle(32, 32, 32, 32), true);
							}
							break;
						}
					}
				}
				else
				{
					// Empty status text means no session data, so the state stays None and the raw
					// text is logged. A logging failure is swallowed.
					state = RefreshLevel.None;
					try
					{
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(113600), StringTable.GetString2(113636) + userinfofile, true);
					}
					catch
					{
					}
				}
				// Sent whether or not the status was parsed. SendMessage blocks until v handles
				// it. MSO_2003 gets a second message, and other versions refresh the ribbon
				// instead.
				WindowInterop.NativeMethods.SendMessage(v, 5122, 0, 0);
				if (AnimationStore.CurrentAnimation.appVersion == SyvoMex.TaldeMex.AppVersion.MSO_2003)
				{
					WindowInterop.NativeMethods.SendMessage(v, 5121, 0, 0);
				}
				else
				{
					AnimationStore.CurrentAnimation.UpdateRibbon();
				}
			}
			catch (Exception ex)
			{
				XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(113664), ex.Message, false);
			}
		}

		/// <summary>
		/// GetFullPath resolves ".." segments before the case-insensitive prefix test. For example,
		/// root C:\d\pics with candidate C:\d\pics\..\x resolves to C:\d\x and fails.
		/// </summary>
		private static bool IsPathUnderRoot(string root, string candidate)
		{
			string fullRoot = Path.GetFullPath(root);
			string fullCandidate = Path.GetFullPath(candidate);
			return fullCandidate.StartsWith(fullRoot, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// EndInvoke rethrows worker exceptions. Only SystemException is caught and logged here.
		/// </summary>
		private void OnLoadThumbnailCompleted(IAsyncResult iar)
		{
			try
			{
				LoadThumbnailAction ar = (LoadThumbnailAction)((AsyncResult)iar).AsyncDelegate;
				ar.EndInvoke(iar);
			}
			catch (SystemException ex)
			{
				XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(113690), ex.Message, true);
			}
		}

		/// <summary>
		/// Returns at once. The worker runs on a pool thread and reports back to hwnd through
		/// SendMessage.
		/// </summary>
		public void BeginLoadThumbnail(nint hwnd)
		{
			try
			{
				LoadThumbnailAction wcb = LoadThumbnailWorker;
				wcb.BeginInvoke(hwnd, OnLoadThumbnailCompleted, StringTable.GetString2(94696));
			}
			catch
			{
			}
		}

		public bool IsLoggedIn()
		{
			// A null StatusText passes the != "" test, unlike the IsNullOrEmpty check in
			// OnShowPanelCompleted.
			return UpdateManager.GetInstance().HasActiveSessions() && UpdateManager.StatusText != "";
		}

		/// <summary>
		/// Ends a background call started by SendUsageReport and discards any exception it raised.
		/// </summary>
		private void OnFirstTaskCompleted(IAsyncResult iar)
		{
			try
			{
				BackgroundTaskAction ar = (BackgroundTaskAction)((AsyncResult)iar).AsyncDelegate;
				ar.EndInvoke(iar);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Ends a background call started by SendCrashReport and discards any exception it raised.
		/// </summary>
		private void OnSecondTaskCompleted(IAsyncResult iar)
		{
			try
			{
				BackgroundTaskAction ar = (BackgroundTaskAction)((AsyncResult)iar).AsyncDelegate;
				ar.EndInvoke(iar);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Records the usage entry synchronously, then runs CheckForUpdate on a pool thread.
		/// </summary>
		public void SendUsageReport()
		{
			try
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(113700));
				BackgroundTaskAction m = UpdateManager.GetInstance().CheckForUpdate;
				m.BeginInvoke(OnFirstTaskCompleted, StringTable.GetString2(94696));
			}
			catch
			{
			}
		}

		/// <summary>
		/// The caller's callback receives the IAsyncResult and has to call EndInvoke itself to
		/// observe CheckForUpdate failures.
		/// </summary>
		public void BeginSendUsageReport(AsyncCallback uploadfinishCallback)
		{
			try
			{
				BackgroundTaskAction m = UpdateManager.GetInstance().CheckForUpdate;
				m.BeginInvoke(uploadfinishCallback, StringTable.GetString2(94696));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Records the usage entry, then runs CleanupUpdate in the background.
		/// </summary>
		public void SendCrashReport()
		{
			try
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(57756), StringTable.GetString2(72384), StringTable.GetString2(57762), StringTable.GetString2(113708));
				BackgroundTaskAction m = UpdateManager.GetInstance().CleanupUpdate;
				m.BeginInvoke(OnSecondTaskCompleted, StringTable.GetString2(94696));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Not wrapped in try, so failures from Record or ShowPage reach the caller.
		/// </summary>
		public void NotifyStartup()
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(57756), StringTable.GetString2(57756), StringTable.GetString2(57762), StringTable.GetString2(113716));
			HelpForm.ShowPage(1);
		}
	}
}
