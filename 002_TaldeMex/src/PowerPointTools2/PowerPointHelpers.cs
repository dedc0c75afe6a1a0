using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ActivityLogging;
using Bootstrap;
using DirectoryAccess;
using Downloads;
using FileSync2;
using Hashing;
using Microsoft.Win32;
using PowerPointAnimationHelper;
using RegistryAccess;
using Resources3;
using SlideAnimation;
using Updater2;

namespace PowerPointTools2
{
	internal partial class PowerPointHelpers
	{
		/// <summary>
		/// The singleton is created eagerly, so the constructor, and the StartupHelper call in it,
		/// runs the first time the type is touched.
		/// </summary>
		private static readonly PowerPointHelpers Instance = new PowerPointHelpers();

		private bool suspended;

		private bool enabled;

		private bool StoredFlag;

		private string StoredValue;

		private string SecondaryValue;

		private string userName;

		private bool stepCompleted;

		private RefreshLevel state;

		private bool isEnabled;

		private int checkIntervalMinutes;

		private int errorCode;

		private string serverMessage;

		private string BaseKey;

		private string InstallPath;

		private string UniqueId;

		public bool ConsentGiven;

		public bool ConsentShared;

		public string ContactName;

		public string ContactEmail;

		public string ReferenceCode;

		public DateTime LastSeen;

		public string DisplayLabel;

		public bool isTrial;

		private static HotKeyController host;

		private static AppTag currentModel;

		private static string cachedValueOne;

		private static string cachedValueTwo;

		private static string cachedValueThree;

		private static int activeIndex;

		private static Dictionary<SyvoMex.TaldeMex.ApplicationType, int> appIndexes = new Dictionary<SyvoMex.TaldeMex.ApplicationType, int>();

		private static Dictionary<SyvoMex.TaldeMex.ApplicationType, bool> appEnabled = new Dictionary<SyvoMex.TaldeMex.ApplicationType, bool>();

		private Dictionary<int, string> errorMessages;

		private bool floatBoxEnabled;

		private static ShellMode diagnostics;

		private string templateId;

		private string cachedFilePath;

		private string endpoint;

		private Bitmap logoImage;

		private string statusMessage;

		private EventHandler statusChanged;

		private readonly List<CommandInfo> commands;

		private List<DownloadTask> documentQueue;

		private List<DownloadTask> secondaryEntries;

		private List<DownloadTask> archivedEntries;

		private List<DownloadTask> pendingEntries;

		private List<DownloadTask> failedEntries;

		private List<DownloadTask> processedEntries;

		private List<DownloadTask> cachedEntries;

		private bool isInitialized;

		private Dictionary<string, bool> featureFlags;

		private List<string> pendingEntries2;

		private bool isLoading;

		public static Microsoft.Office.Interop.Excel.Application ExcelApp;

		public static Microsoft.Office.Interop.Word.Application WordApp;

		private bool isReady;

		private string categoryName;

		private SyvoMex.TaldeMex.AppVersion appVersion;

		[CompilerGenerated]
		private static Func<Microsoft.Office.Interop.PowerPoint.Shape, bool> shapeFilter;

		[CompilerGenerated]
		private static Func<Microsoft.Office.Interop.PowerPoint.Shape, bool> groupItemFilter;

		[CompilerGenerated]
		private static Func<Rectangle, Screen, Rectangle> screenBoundsSelector;

		[CompilerGenerated]
		private static Func<FileInfo, bool> fileFilter;

		[CompilerGenerated]
		private static Func<FileInfo, string> fileNameSelector;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PowerPointHelpers GetInstance()
		{
			return PowerPointHelpers.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PowerPointHelpers()
		{
			StartupHelper.EnsureInitialized();
			enabled = true;
			StoredValue = "";
			SecondaryValue = "";
			userName = "";
			serverMessage = "";
			BaseKey = "";
			InstallPath = "";
			UniqueId = "";
			ContactName = "";
			ContactEmail = "";
			ReferenceCode = "";
			// DateTime.MinValue means no registration has been saved in this session yet.
			LastSeen = DateTime.MinValue;
			DisplayLabel = "";
			errorMessages = new Dictionary<int, string>();
			templateId = "";
			cachedFilePath = "";
			endpoint = "";
			statusMessage = string.Empty;
			commands = new List<CommandInfo>();
			documentQueue = new List<DownloadTask>();
			secondaryEntries = new List<DownloadTask>();
			archivedEntries = new List<DownloadTask>();
			pendingEntries = new List<DownloadTask>();
			failedEntries = new List<DownloadTask>();
			processedEntries = new List<DownloadTask>();
			cachedEntries = new List<DownloadTask>();
			featureFlags = new Dictionary<string, bool>();
			pendingEntries2 = new List<string>();
			isReady = true;
			CategoryName = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~PowerPointHelpers()
		{
			// Instance is static, so this finalizer normally runs only at process shutdown. It
			// quits the shared Excel instance that other code may still reference through
			// ExcelApp.
			if (PowerPointHelpers.ExcelApp != null)
			{
				PowerPointHelpers.ExcelApp.Quit();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConfigureConnections()
		{
			// This limit only applies to ServicePoints created after it is set. It therefore has
			// to run before LoadSettings or any other request opens a connection.
			ServicePointManager.DefaultConnectionLimit = 200;
			LoadSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SaveVersionToRegistry()
		{
			int versionValue = 0;
			// Only majors 7 to 11 map to a registry value. Any other major leaves versionValue at 0, and
			// the method returns false without touching the registry.
			switch (GetOfficeMajorVersion())
			{
			case 7:
				versionValue = 7000;
				break;
			case 8:
				versionValue = 8888;
				break;
			case 9:
				versionValue = 9999;
				break;
			case 10:
				versionValue = 10001;
				break;
			case 11:
				versionValue = 11001;
				break;
			}
			if (versionValue == 0)
			{
				return false;
			}
			string fileName = Path.GetFileName(Application.ExecutablePath);
			// The value name is the running executable's file name, so each host process gets its
			// own DWORD under HKCU.
			RegistryHelper.GetInstance().SetValue(Registry.CurrentUser, StringTable.GetString2(107022), fileName, versionValue, RegistryValueKind.DWord);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetOfficeMajorVersion()
		{
			// 7 is returned when the file's version info cannot be read or the separator is not
			// found. If the text before the separator is not a number, int.TryParse sets the
			// result to 0. SaveVersionToRegistry then writes nothing.
			int result = 7;
			try
			{
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(StringTable.GetString2(107190));
				string fileVersion = versionInfo.FileVersion;
				int separatorIndex = fileVersion.IndexOf(StringTable.GetString2(107254));
				if (separatorIndex != -1)
				{
					string majorText = fileVersion.Substring(0, separatorIndex);
					// The prefix before the first separator is the major version, e.g. "11.0.8324"
					// gives 11.
					int.TryParse(majorText, out result);
				}
			}
			catch
			{
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LaunchInstaller(bool withOption = false)
		{
			try
			{
				string path = GetConfigPath();
				string installerPath = SlideAnimator.CombinePath(path, StringTable.GetString2(107260));
				// The installer is started only if it exists in the configured install folder. A
				// missing file and a failed start both return silently.
				if (File.Exists(installerPath))
				{
					try
					{
						string arguments = StringTable.GetString2(107292);
						if (withOption)
						{
							// The extra argument is appended to the base arguments, never sent on
							// its own.
							arguments += StringTable.GetString2(107300);
						}
						Process.Start(installerPath, arguments);
					}
					catch
					{
						return;
					}
				}
			}
			catch (SystemException)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		internal bool IsSuspended()
		{
			return suspended;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		internal void SetSuspended(bool value)
		{
			suspended = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		internal bool IsEnabled()
		{
			return enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		internal void SetEnabled(bool value)
		{
			enabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLicenseKey()
		{
			return StoredValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsRegistered()
		{
			return StoredFlag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasActivationCode()
		{
			return SecondaryValue == StringTable.GetString2(107334);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUserName()
		{
			return userName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserName(string name)
		{
			userName = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public RefreshLevel GetState()
		{
			return state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		private void SetState(RefreshLevel value)
		{
			state = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public bool IsReminderShown()
		{
			return isEnabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public void SetReminderShown(bool value)
		{
			isEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public int GetPendingCount()
		{
			return checkIntervalMinutes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public void SetPendingCount(int value)
		{
			checkIntervalMinutes = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public int GetErrorCode()
		{
			return errorCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public void SetErrorCode(int value)
		{
			errorCode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public string GetServerUrl()
		{
			return serverMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[CompilerGenerated]
		public void SetServerUrl(string value)
		{
			serverMessage = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunPresentationCheck()
		{
			if (!stepCompleted)
			{
				try
				{
					if (FileDownloader.IsInternetConnected() && FileDownloader.IsInternetConnected())
					{
						UpdateService2.GetInstance().StartUpdateCheck();
					}
				}
				catch
				{
				}
				// The flag is set even when there is no connection or the check throws. The update
				// check is attempted at most once per instance, with no retry.
				stepCompleted = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetCommonDataPath()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringTable.GetString2(86720);
			path += StringTable.GetString2(107386);
			// The folder is created on every call. Callers get the same path whether or not it
			// already existed.
			SyvoMex.PathHelper.DirectoryCreate(path);
			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLocalDataPath()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringTable.GetString2(86720);
			path += StringTable.GetString2(107386);
			// This is the per-user counterpart of GetCommonDataPath and follows the same sub-path,
			// so both folders share one layout.
			SyvoMex.PathHelper.DirectoryCreate(path);
			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ValidateStoredLicense()
		{
			try
			{
				RegistryHelper registryHelper = RegistryHelper.GetInstance();
				// Without the install-folder value there is nothing to check. With it, a log entry
				// is written only when full control is not granted.
				if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498)))
				{
					return;
				}
				string text = registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
				if (!DirectoryGuard.GetInstance().HasFullControlAccess(text))
				{
					if (!DirectoryGuard.IsPathAllowed(text))
					{
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(107534), StringTable.GetString2(107546), true);
					}
					else if (!DirectoryGuard.GetInstance().HasFullControlAccess(text))
					{
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(107534), StringTable.GetString2(107612), true);
					}
					else
					{
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(107534), StringTable.GetString2(107628), true);
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunFirstRunSetup()
		{
			try
			{
				RegistryHelper registryHelper = RegistryHelper.GetInstance();
				// Nothing happens unless the install-folder value exists under HKCU.
				if (!registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498)))
				{
					return;
				}
				bool flag = registryHelper.ValueExists(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107644));
				// A missing value counts as false, so file sync starts. A value Convert.ToBoolean
				// cannot parse throws. The outer catch then swallows it and sync is skipped.
				if (flag)
				{
					flag = Convert.ToBoolean(registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107644)));
				}
				if (!flag)
				{
					try
					{
						FileSyncService.GetInstance().StartAsync();
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveLicenseRecord(string name, string label, bool requireComplete = false)
		{
			// This check reads the fields before they are overwritten below. Any empty detail
			// replaces the incoming name with a fixed string.
			if (requireComplete && (ContactName == "" || ContactEmail == "" || DisplayLabel == ""))
			{
				name = StringTable.GetString2(57768);
			}
			RegistryHelper registryHelper = RegistryHelper.GetInstance();
			ContactEmail = ContactName;
			ContactName = name;
			// LastSeen records the time of this save, not the time of the registration.
			LastSeen = DateTime.Now;
			DisplayLabel = label;
			registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107686), ContactEmail, RegistryValueKind.String);
			registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107714), ContactName, RegistryValueKind.String);
			// ToString uses the current culture, so the stored text's format depends on the user's
			// regional settings.
			registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107734), LastSeen.ToString(), RegistryValueKind.String);
			// Only a hash of the label is persisted. The plain label stays in DisplayLabel for
			// this session only.
			registryHelper.SetValue(Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107758), FileHashHelper.ComputeHash(label), RegistryValueKind.String);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetConfigPath()
		{
			return InstallPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDataPath()
		{
			return UniqueId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAssemblyLocation()
		{
			string result = "";
			try
			{
				result = Assembly.GetExecutingAssembly().CodeBase;
				result = result.Substring(8, result.Length - 8);
			}
			catch
			{
			}
			return result;
		}
	}
}
