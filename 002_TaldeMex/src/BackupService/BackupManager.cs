/*
 * Keeps one process-wide automatic backup controller that zips a data folder into
 * password-protected, timestamped archives in a backup directory. Settings are read from one
 * current-user registry key when the single instance is created and are written back by the
 * finalizer; the cleanup time is also saved as soon as it changes. A System.Timers.Timer fires
 * every backupTime hours and calls RunBackup. RunBackup hashes the data files and compares them
 * with the newest readable archive, then either starts an asynchronous archive or renames that
 * archive to the new timestamp. Each run ends with CleanOldBackups, which at most once a day
 * deletes older archives whose contents equal a newer one's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace BackupService
{
	/// <summary>
	/// 自动备份器
	/// </summary>
	class BackupManager : IDisposable
	{
		/// <summary>
		/// Created when the type is first used, so the constructor's registry reads and directory
		/// checks happen then; the private constructor leaves this as the only instance.
		/// </summary>
		static BackupManager instance = new BackupManager();

		/// <summary>
		/// Whether the timer should run; it starts true and is then overwritten from the registry.
		/// </summary>
		bool backupEnabled;

		/// <summary>
		/// Backup interval in hours. The timer interval is this value times 3,600,000 ms, so 0.5
		/// gives 1,800,000 ms. It must stay above zero because System.Timers.Timer rejects an
		/// interval of zero or less.
		/// </summary>
		float backupTime;

		string backupDir;

		/// <summary>
		/// True once a last-backup time was read from the registry or a silent archive succeeded;
		/// while it is false, CheckAndBackup backs up at once instead of waiting for the interval.
		/// </summary>
		bool hasLastBackup;

		DateTime lastBackup;
		/// <summary>
		/// DateTime.MinValue marks that no cleanup has been recorded, which CleanOldBackups treats
		/// as due.
		/// </summary>
		DateTime lastCleanup;

		/// <summary>
		/// Created with a 3-second interval but left disabled; the interval is only replaced when
		/// backups are enabled or CheckAndBackup re-arms the timer.
		/// </summary>
		System.Timers.Timer timer;
		/// <summary>
		/// While stopRequested is true, each step of RunBackup's scanning loops sleeps 400 ms and
		/// skips its archive or entry; isRunning is set and cleared only by RunBackup.
		/// </summary>
		bool stopRequested, isRunning;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static BackupManager GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// 垃圾回收释放
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Only the timer is released here; settings are persisted by the finalizer, not by
			// Dispose.
			this.timer.Dispose();
		}

		/// <summary>
		/// 是否开启自动备份功能
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetBackupEnabled()
		{
			return this.backupEnabled;
		}

		/// <summary>
		/// 是否开启自动备份功能
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetBackupEnabled(bool a)
		{
			// Acts only on a change, so enabling when already enabled (the default is true) leaves
			// the timer untouched.
			if (this.backupEnabled != a)
			{
				this.backupEnabled = a;
				if(this.backupEnabled)
				{
					// Hours to milliseconds: with backupTime 2 this is 2 * 60 * 60 * 1000 =
					// 7,200,000.
					this.timer.Interval = this.backupTime * 60f * 60f * 1000f;
					// Removing before adding keeps a single subscription of OnTimerElapsed,
					// however often backups are enabled.
					this.timer.Elapsed -= this.OnTimerElapsed;
					this.timer.Elapsed += this.OnTimerElapsed;//到达时间的时候执行事件  
					this.timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)  
					this.timer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件 
				}
				else
				{
					// Disabling stops further Elapsed events but does not interrupt a backup
					// already running on a timer thread.
					this.timer.Enabled = false;
				}
			}
		}
		
		/// <summary>
		/// 自动备份间隔时间（小时）
		/// 默认1小时
		/// </summary>

		public float BackupTime
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.backupTime;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Only stores the value; the timer picks it up when backups are next enabled or
				// when CheckAndBackup re-arms it, and the finalizer persists it.
				this.backupTime = value;
			}
		}
		
		/// <summary>
		/// 备份目录
		/// </summary>

		public string BackupDir
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.backupDir;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// No existence check here; unlike the constructor's registry path, a missing
				// folder set here is neither created nor replaced.
				this.backupDir = value;
			}
		}

		/// <summary>
		/// 开始时间
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DateTime GetLastBackup()
		{
			return this.lastBackup;
		}

		/// <summary>
		/// 开始时间
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetLastBackup(DateTime a)
		{
			// Changes only the timestamp, not hasLastBackup, so it affects CheckAndBackup's
			// waiting only once that flag is already set.
			this.lastBackup = a;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		BackupManager()
		{
			// Defaults used when the registry lacks a value. Any exception in the try block is
			// swallowed, so fields read before a failure keep their registry values and the rest
			// keep these defaults.
			this.backupEnabled = true;
			this.backupTime = 1f;
			this.backupDir = "";
			this.lastBackup = DateTime.Now;
			this.lastCleanup = DateTime.MinValue;
			// Constructing the timer with an interval does not start it; Enabled stays false until
			// SetBackupEnabled or CheckAndBackup sets it.
			this.timer = new System.Timers.Timer(3000);//设置间隔时间为3000（3秒）  			
			try
			{
				var registry = RegistryAccess.RegistryHelper.GetInstance();
				// Every setting is a string value under this one current-user key, which is
				// created first so the later writes have a parent.
				if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782)))
				{
					registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782));
				}
				// A missing value is seeded with a default string; otherwise the stored string is
				// converted, and malformed text makes Convert throw, which ends the whole block.
				if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458338)))
				{
					registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458338), Resources3.StringTable.GetString2(57888), Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					this.backupEnabled = Convert.ToBoolean(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458338)));
				}
				if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458362)))
				{
					registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458362), Resources3.StringTable.GetString2(56546), Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					// Convert.ToSingle parses with the current culture, the same culture the
					// finalizer's float ToString uses when writing.
					this.backupTime = Convert.ToSingle(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458362)));
				}
				// Only a stored timestamp sets hasLastBackup; without one, lastBackup keeps the
				// construction time and the flag stays false.
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458386)))
				{
					this.lastBackup = DateTime.Parse(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458386)));
					this.hasLastBackup = true;
				}
				if (registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458410)))
				{
					this.lastCleanup = DateTime.Parse(registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458410)));
				}
				// A missing directory value is replaced by the local data path, which is written
				// back at once.
				if (!registry.ValueExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458444)))
				{
					this.backupDir = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath();
					registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458444), this.backupDir, Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					this.backupDir = registry.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458444));
					// A stored folder that no longer exists is recreated. If that fails, the local
					// data path is used instead, and the finalizer later writes that path over the
					// stored value.
					if (!System.IO.Directory.Exists(this.backupDir))
					{
						if (!(bool)SyvoMex.PathHelper.DirectoryTryCreate(this.backupDir))
						{
							this.backupDir = PowerPointTools2.PowerPointHelpers.GetInstance().GetLocalDataPath();
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 释放
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		~BackupManager()
		{
			// Persists all five settings as strings on finalization, recreating the key if it is
			// gone; both dates use one fixed format string that the constructor reads back with
			// DateTime.Parse.
			var registry = RegistryAccess.RegistryHelper.GetInstance();
			if (!registry.KeyExists(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782)))
			{
				registry.CreateKey(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782));
			}
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458338), this.backupEnabled.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458362), this.backupTime.ToString(), Microsoft.Win32.RegistryValueKind.String);
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458386), this.lastBackup.ToString(Resources3.StringTable.GetString2(128076)), Microsoft.Win32.RegistryValueKind.String);
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458410), this.lastCleanup.ToString(Resources3.StringTable.GetString2(128076)), Microsoft.Win32.RegistryValueKind.String);
			registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458444), this.backupDir, Microsoft.Win32.RegistryValueKind.String);
		}

		/// <summary>
		/// 计时器事件
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void OnAsyncCompleted(IAsyncResult a)
		{
			// Completion callback for the asynchronous delegate calls: EndInvoke finishes the
			// call, and any exception raised here is dropped.
			try
			{
				// The IAsyncResult from a delegate BeginInvoke is a remoting AsyncResult whose
				// AsyncDelegate is the delegate that was invoked.
				var asyncResult = (System.Runtime.Remoting.Messaging.AsyncResult)a;
				var action = (ArchiveAction)asyncResult.AsyncDelegate;
				action.EndInvoke(a);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs CheckAndBackup on a thread-pool thread through asynchronous delegate invocation, so
		/// the caller does not wait for hashing or archiving; the state string is not read by the
		/// callback.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartCheck()
		{
			try
			{
				var check = new CheckAction(this.CheckAndBackup);
				check.BeginInvoke(new AsyncCallback(OnAsyncCompleted), Resources3.StringTable.GetString2(94696));
			}
			catch
			{
			}
		}

		/// <summary>
		/// 自动备份间隔到时间后调用
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void CheckAndBackup()
		{
			try
			{
				// With a recorded backup the interval is enforced; with none, the first check
				// backs up straight away.
				if (this.backupEnabled && this.hasLastBackup)
				{
					System.TimeSpan now = new System.TimeSpan(DateTime.Now.Ticks);
					System.TimeSpan start = new System.TimeSpan(this.lastBackup.Ticks);
					// Duration makes the difference absolute, so a last-backup time in the future
					// counts by its distance too: a timestamp 90 minutes ahead still passes a
					// 60-minute threshold.
					System.TimeSpan elapsed = now.Subtract(start).Duration();
					// With backupTime 1 the threshold is 1 * 60 = 60 minutes.
					if (elapsed.TotalMinutes >= (this.backupTime * 60f))
					{
						this.RunBackup();
					}
				}
				else if (this.backupEnabled)
				{
					this.RunBackup();
				}
			}
			catch
			{
			}
			try
			{
				// Afterwards the timer is restarted on the hourly interval when backups are
				// enabled, whether or not a backup ran.
				this.timer.Interval = this.backupTime * 60f * 60f * 1000f;
				this.timer.Elapsed -= this.OnTimerElapsed;
				this.timer.Elapsed += this.OnTimerElapsed;//到达时间的时候执行事件  
				this.timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)  
				// Enabled follows backupEnabled, so a check made while disabled leaves the timer
				// off. A backupTime of zero or less throws at the interval assignment; the
				// exception is swallowed and the earlier settings are kept.
				this.timer.Enabled = this.backupEnabled;//是否执行System.Timers.Timer.Elapsed事件 	
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnTimerElapsed(object a, System.Timers.ElapsedEventArgs b)//到达时间的时候执行事件  
		{
			// Timer ticks back up without CheckAndBackup's elapsed-time test; AutoReset repeats
			// this every interval on a thread-pool thread.
			this.RunBackup();
		}

		/// <summary>
		/// 请求停止备份
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetStopRequested()
		{
			return this.stopRequested;
		}

		/// <summary>
		/// 请求停止备份
		/// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetStopRequested(bool a)
		{
			// RunBackup never resets this flag. While it stays true, no archive is read, so every
			// run finds no match and starts a new archive unless the data folder is empty.
			this.stopRequested = a;
		}

		/// <summary>
		/// 是否正在备份
		/// </summary>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetIsRunning()
		{
			return this.isRunning;
		}

		/// <summary>
		/// 是否正在备份
		/// </summary>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetIsRunning(bool a)
		{
			this.isRunning = a;
		}

		/// <summary>
		/// 执行备份任务
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RunBackup(bool showMessage = false)
		{
			try
			{
				this.isRunning = true;//执开始备份
				bool isSame = false;
				var configPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetConfigPath();//获取当前数据目录
				// The data folder is the config path plus a fixed suffix; the new archive name
				// joins backupDir, a fixed prefix, the current time in a fixed format and an
				// extension.
				string dataDir = configPath + Resources3.StringTable.GetString2(150694);
				string backupFile = this.backupDir + Resources3.StringTable.GetString2(458466) + DateTime.Now.ToLocalTime().ToString(Resources3.StringTable.GetString2(458506)) + Resources3.StringTable.GetString2(60256);
				string latestFile = "";
				var backupFolder = new System.IO.DirectoryInfo(this.backupDir);
				// Only files matching this search pattern count as earlier backups; with none,
				// isSame stays false and a new archive is always started.
				var backups = backupFolder.GetFiles(Resources3.StringTable.GetString2(458540));
				if (backups.Length > 0)
				{
					var currentHashes = new List<string>();
					var dataFolder = new System.IO.DirectoryInfo(dataDir);
					// Hashes every matching file in all subdirectories; order does not matter
					// because the comparison below uses membership and count.
					var dataFiles = dataFolder.GetFiles(Resources3.StringTable.GetString2(150636), System.IO.SearchOption.AllDirectories);
					foreach (var dataFile in dataFiles)
					{
						currentHashes.Add(Hashing.FileHashHelper.HashFile(dataFile.FullName));
					}
					var backupHashes = new List<string>();
					// Sorted oldest to newest by last write time, so walking the index downward
					// tries the newest archive first.
					Array.Sort(backups, delegate (System.IO.FileInfo first, System.IO.FileInfo second) {
						return first.LastWriteTime.CompareTo(second.LastWriteTime);
					});
					// Only the newest archive that opens and has entries is hashed; one that
					// throws a SystemException, or has no entries, is passed over for the next
					// older one.
					for (int index = backups.Length - 1; index >= 0; index--)
					{
						if (this.stopRequested)
						{
							// During a stop request this index is consumed after the sleep, so
							// that archive is never examined.
							System.Threading.Thread.Sleep(400);
						}
						else
						{
							var backup = backups[index];
							Ionic.Zip.ZipFile zip = null;
							try
							{
								zip = new Ionic.Zip.ZipFile(backup.FullName, System.Text.Encoding.Default);
								// Entries must be read with the same password CreateArchive uses;
								// an entry that fails to extract loses its hash, so the comparison
								// then finds a mismatch.
								zip.Password = Resources3.StringTable.GetString2(150738);
								if ((object)zip != null && zip.Entries.Count > 0)
								{
									foreach (var entry in zip.Entries)
									{
										if (this.stopRequested)
										{
											System.Threading.Thread.Sleep(400);
										}
										else if (!entry.IsDirectory)
										{
											try
											{
												// Each entry is extracted into memory and rewound
												// before hashing so the hash covers its whole
												// content.
												var stream = new System.IO.MemoryStream();
												entry.Extract(stream);
												stream.Flush();
												stream.Seek(0, System.IO.SeekOrigin.Begin);
												backupHashes.Add(Hashing.FileHashHelper.HashStream(stream));
											}
											catch
											{
											}
										}
									}
									// Remembered so that unchanged data can reuse this file
									// instead of producing a new archive.
									latestFile = backup.FullName;
									break;
								}
							}
							catch (System.SystemException)
							{
							}
							finally
							{
								if (zip != null)
								{
									zip.Dispose();
								}
							}
						}
					}
					//判断备份文件与当前数据是否一致
					isSame = backupHashes.All(currentHashes.Contains) && backupHashes.Count == currentHashes.Count;
				}
				// Example: data hashes {a, b, c} against archive hashes {a, b, c} give isSame
				// true; archive hashes {a, b} fail the count test and start a new archive.
				if (!isSame)
				{
					// StartArchive only queues the work, so cleanup runs and isRunning is cleared
					// while the new archive may still be written.
					this.StartArchive(backupFile, dataDir, showMessage);
				}
				else
				{
					try
					{
						// If no archive was read, latestFile is empty and File.Exists returns
						// false, so nothing is touched.
						if (System.IO.File.Exists(latestFile))
						{
							// Refreshing the write time keeps this file newest in the sort order,
							// and the move gives it the current timestamped name; lastBackup is
							// not updated on this path.
							System.IO.File.SetLastWriteTime(latestFile,DateTime.Now);//修改时间为当前时间
							var latest = new System.IO.FileInfo(latestFile);//重命名文件
							latest.MoveTo(backupFile);
						}
					}
					catch (System.SystemException)
					{
					}
				}
				// Runs after both branches; CleanOldBackups decides for itself whether a day has
				// passed.
				this.CleanOldBackups();//检测并删除旧备份
				this.isRunning = false;//执行结束
			}
			catch
			{
			}
		}

		/// <summary>
		/// 检测并删除旧备份
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void CleanOldBackups()
		{
			try
			{
				TimeSpan now = new TimeSpan(DateTime.Now.Ticks);
				TimeSpan last = new TimeSpan(this.lastCleanup.Ticks);
				var elapsed = now.Subtract(last).Duration();
				// Runs at most once per 24 hours; MinValue also makes the elapsed time huge, so
				// the first call always cleans.
				if (this.lastCleanup == DateTime.MinValue || elapsed.TotalHours >= 24)
				{
					var folder = new System.IO.DirectoryInfo(this.backupDir);
					var backups = folder.GetFiles(Resources3.StringTable.GetString2(458540));
					// Same oldest-to-newest order as RunBackup, so the outer walk starts at the
					// newest archive, which this pass never deletes.
					Array.Sort(backups, delegate (System.IO.FileInfo first, System.IO.FileInfo second) {
						return first.LastWriteTime.CompareTo(second.LastWriteTime);
					});
					//确保至少有一个是使用当前程序数据创建的备份，删除旧备份
					for (int index = backups.Length - 1; index >= 0; index--)
					{
						try
						{
							var current = backups[index];
							var zip = new Ionic.Zip.ZipFile(current.FullName, System.Text.Encoding.Default);
							zip.Password = Resources3.StringTable.GetString2(150738);
							if ((object)zip != null && zip.Entries.Count > 0)
							{
								var currentHashes = new List<string>();
								foreach (var entry in zip.Entries)
								{
									if(!entry.IsDirectory)
									{
										try
										{
											var stream = new System.IO.MemoryStream();
											entry.Extract(stream);
											stream.Flush();
											stream.Seek(0, System.IO.SeekOrigin.Begin);
											currentHashes.Add(Hashing.FileHashHelper.HashStream(stream));
										}
										catch
										{
										}
									}
								}
								//删除与此相同的旧备份
								for (int olderIndex = index; olderIndex >= 0; olderIndex--)
								{
									var older = backups[olderIndex];

									// The inner walk starts at index itself, which this name check
									// skips. Example with A, B, C from oldest to newest: C's pass
									// deletes B if it equals C, then A if it equals C too, and the
									// first older archive that differs ends the pass.
									if (older.FullName != current.FullName)
									{
										// A failure while reading this older archive only skips
										// it, and the walk continues with the next older one.
										try
										{
											var olderHashes = new List<string>();
											using (var olderZip = new Ionic.Zip.ZipFile(older.FullName, System.Text.Encoding.Default))
											{
												olderZip.Password = Resources3.StringTable.GetString2(150738);//打开时密码必须和压缩时一致
												if (olderZip.Entries.Count > 0)
												{
													foreach (var olderEntry in olderZip.Entries)
													if (!olderEntry.IsDirectory)
													{
														try
														{
															var olderStream = new System.IO.MemoryStream();
															olderEntry.Extract(olderStream);
															olderStream.Flush();
															olderStream.Seek(0, System.IO.SeekOrigin.Begin);
															olderHashes.Add(Hashing.FileHashHelper.HashStream(olderStream));
														}
														catch
														{
														}
													}
												}
											}
											//相同则删除
											if (currentHashes.All(olderHashes.Contains) && currentHashes.Count == olderHashes.Count)
											{
												try
												{
													older.Delete();
												}
												catch
												{
												}
												// Lowering index makes the outer loop skip the
												// archive just deleted; once it falls below zero, no
												// older archives remain and the pass stops.
												index--;
												if (index < 0)
												{
													break;
												}
											}
											else
											{
												// Stops at the first older archive that differs, so
												// only the run of identical backups directly before
												// the current one is removed.
												break;
											}
										}
										catch
										{
										}
									}
								}
							}
						}
						catch (System.SystemException)
						{
						}
					}
					// Saved to the registry immediately, unlike the other settings, which wait for
					// the finalizer.
					this.lastCleanup = DateTime.Now;
					var registry = RegistryAccess.RegistryHelper.GetInstance();
					registry.SetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(107782), Resources3.StringTable.GetString2(458410), this.lastCleanup.ToString(Resources3.StringTable.GetString2(128076)), Microsoft.Win32.RegistryValueKind.String);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 手动备份当前数据
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void BackupNow(bool askPath = false, bool showMessage = false)
		{
			// Without a path the normal backup runs synchronously on the caller's thread,
			// including the comparison that may rename an archive instead of creating one.
			if (!askPath)
			{
				this.RunBackup(showMessage);
			}
			else
			{
				// With a path, the chosen file is always archived without comparison or cleanup.
				// Because showMessage is passed as true, lastBackup is not updated, and cancelling
				// the dialog does nothing.
				System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
				dialog.Title = Resources3.StringTable.GetString2(458552);
				dialog.Filter = Resources3.StringTable.GetString2(458570);
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					var fileName = dialog.FileName;
					var configPath = PowerPointTools2.PowerPointHelpers.GetInstance().GetConfigPath();
					var dataDir = configPath + Resources3.StringTable.GetString2(150694);
					this.StartArchive(fileName, dataDir, true);
				}
			}
		}
		/// <summary>
		/// Writes a password-protected zip of dir with its contents under a fixed folder name
		/// inside the archive; save errors are swallowed, and success is judged only by whether the
		/// file exists afterwards.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void CreateArchive(string path, string dir, bool showMessage)
		{
			try
			{
				var zip = new Ionic.Zip.ZipFile(System.Text.Encoding.Default);
				zip.Password = Resources3.StringTable.GetString2(150738);//打开时密码必须和压缩时一致
				zip.AddDirectory(dir, Resources3.StringTable.GetString2(124588));
				zip.Save(path);
			}
			catch
			{
			}
			if (System.IO.File.Exists(path))
			{
				if (showMessage)
				{
					// Interactive archives show a success message, then start a process whose
					// argument is a fixed prefix followed by the archive path.
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(458612), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Success, "", false);
					System.Diagnostics.Process.Start(Resources3.StringTable.GetString2(63376), Resources3.StringTable.GetString2(63396) + path);
				}
				else
				{
					// Only silent, automatic archives move lastBackup and set hasLastBackup, which
					// restarts CheckAndBackup's interval; the value reaches the registry only
					// through the finalizer.
					this.lastBackup = DateTime.Now;//开始时间
					this.hasLastBackup = true;
				}
			}
		}
		/// <summary>
		/// Runs CreateArchive on a thread-pool thread through asynchronous delegate invocation, a
		/// .NET Framework feature, and OnAsyncCompleted ends the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void StartArchive(string path, string dir, bool showMessage)
		{
			var archive = new ArchiveAction(this.CreateArchive);
			archive.BeginInvoke(path, dir, showMessage, new AsyncCallback(OnAsyncCompleted), Resources3.StringTable.GetString2(94696));
		}
		/// <summary>
		/// These delegate types exist for BeginInvoke: CheckAction wraps CheckAndBackup and
		/// ArchiveAction wraps CreateArchive.
		/// </summary>
		delegate void CheckAction();
		delegate void ArchiveAction(string path, string Dir, bool bMsg);
	}
}
