/*
 * Fetches remote settings with a timestamped, MD5-signed GET request and copies the returned
 * values into the shared fields that drive the refresh state, error code, server message, enabled
 * flag and check interval. It also relays host events and requests to the open LibraryPane task
 * panes, then raises statusChanged, whose handlers are added and removed without locks. The rest
 * shows permission dialogs, starts FetchUpdates on a background thread, and exposes the
 * download-task lists as plain field accessors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using SyvoMex;
using PanelModules;
using WebPanelModules;
using Dialogs3;
using UpdateService;
using WebViewBase;
using ApiClient;
using App.Animation.Shared;
using Resources3;
using ActivityLogging;
using RemoteConfig;

namespace PowerPointTools2
{
	internal partial class PowerPointHelpers
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SyncRemoteSettings(string requestKey)
		{
			// An empty or null key returns false at once, with no request and no log entry.
			if (string.IsNullOrEmpty(requestKey))
			{
				return false;
			}
			bool result = false;
			try
			{
				string str = UpdateManager.GetInstance().GetInstallerArgs();
				string text = RequestHelper.UnixTimestampString(DateTime.Now);
				// text2 collects the signature input (installer args, key, then timestamp) and
				// text3 the query string; both must use the same args, key and timestamp, or the
				// server's signature check cannot match.
				string text2 = StringTable.GetString2(112526);
				string text3 = StringTable.GetString2(64564);
				text2 += StringTable.GetString2(113002);
				text2 += str;
				text3 += string.Format(StringTable.GetString2(113738), str);
				text2 += string.Format(StringTable.GetString2(113772), requestKey);
				text3 += string.Format(StringTable.GetString2(113800), requestKey);
				text2 += text;
				// The MD5 hex of text2 goes into the URL together with the timestamp, and the
				// plain timestamp is never hashed apart from this.
				text2 = RequestHelper.ComputeMd5Hex(text2);
				string url = SettingsLoader.GetConfirmText() + text3 + string.Format(StringTable.GetString2(112594), text, text2);
				dynamic response = RequestHelper.SendGetRequest(url, 100000, "", null, true);
				if (response != null)
				{
					Stream stream = response.GetResponseStream();
					if (stream != null)
					{
						try
						{
							StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding(StringTable.GetString2(71922)));
							string text4 = streamReader.ReadToEnd();
							Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(text4);
							XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(113832), string.Format(StringTable.GetString2(113852), text4), false);
							// The body is written to the log before this check, so even a rejected
							// reply is kept in full; a missing status key throws and ends in the
							// inner catch.
							if (dictionary[StringTable.GetString2(112644)].ToString() != StringTable.GetString2(95536))
							{
								XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(114024), string.Format(StringTable.GetString2(114054), text4, url), false);
							}
							else
							{
								// The payload field holds JSON nested as a string, so it is parsed
								// a second time.
								Dictionary<string, object> dictionary2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(dictionary[StringTable.GetString2(73804)].ToString());
								if (dictionary2 != null)
								{
									// Each value is parsed and assigned in turn, so a bad enum
									// name, number or boolean throws partway and leaves the
									// earlier fields already updated.
									SetState((RefreshLevel)Enum.Parse(typeof(RefreshLevel), dictionary2[StringTable.GetString2(113892)].ToString()));
									errorCode = int.Parse(dictionary2[StringTable.GetString2(113912)].ToString());
									serverMessage = dictionary2[StringTable.GetString2(65014)].ToString();
									isEnabled = bool.Parse(dictionary2[StringTable.GetString2(113948)].ToString());
									checkIntervalMinutes = int.Parse(dictionary2[StringTable.GetString2(113962)].ToString());
									// Clamps a raised level back to Basic unless an error code is
									// set or the flag is true; for example, a level above Basic
									// with errorCode 0 and the flag "false" becomes Basic, while
									// errorCode 3 keeps it.
									if (GetState() > RefreshLevel.Basic && errorCode <= 0 && !bool.Parse(dictionary2[StringTable.GetString2(113990)].ToString()))
									{
										SetState(RefreshLevel.Basic);
									}
								}
							}
						}
						catch (Exception ex)
						{
							XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), string.Format(StringTable.GetString2(114112), ex.Message), false);
							result = false;
						}
						((IDisposable)stream).Dispose();
					}
					((IDisposable)response).Dispose();
					// Set after the inner try, so any non-null response returns true, including
					// when reading or parsing the body failed.
					result = true;
				}
				else
				{
					result = false;
					// A null response is the only path that logs this entry and returns false
					// without an exception.
					XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(114160), StringTable.GetString2(114172), false);
				}
			}
			catch (Exception ex3)
			{
				// Exceptions outside the body parsing, such as from building the URL or sending,
				// leave result false.
				XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(114212), XmlActivityLogger.DescribeException(ex3), false);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BroadcastToPanels(BrowserHostControl.BrowserEventKind eventKind, string payload)
		{
			// Every pane whose control is a LibraryPane gets the event; statusChanged fires
			// afterwards even when there are no panes.
			Type type = typeof(LibraryPane);
			List<PocketCustomTaskPane> peansListFromType = AnimationStore.CurrentAnimation.GetPeansListFromType(type);
			if (peansListFromType != null)
			{
				foreach (PocketCustomTaskPane item in peansListFromType)
				{
					LibraryPane libraryPane = (item.Control as LibraryPane);
					if (libraryPane != null)
					{
						libraryPane.ReceiveHostEvent(eventKind, payload);
					}
				}
			}
			if (statusChanged != null)
			{
				statusChanged(this, EventArgs.Empty);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddStatusChanged(EventHandler value)
		{
			// Compare-and-swap loop: if another thread replaced statusChanged between the read and
			// the exchange, CompareExchange returns that newer value and the combine is retried on
			// it, so no handler is lost.
			EventHandler current = statusChanged;
			EventHandler expected;
			do
			{
				expected = current;
				EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
				current = Interlocked.CompareExchange(ref statusChanged, updated, expected);
			}
			while (current != expected);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveStatusChanged(EventHandler value)
		{
			// Same retry loop as AddStatusChanged; removing a handler that was never added leaves
			// the delegate unchanged.
			EventHandler current = statusChanged;
			EventHandler expected;
			do
			{
				expected = current;
				EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
				current = Interlocked.CompareExchange(ref statusChanged, updated, expected);
			}
			while (current != expected);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string RequestFromWebPanel(string command, string argument)
		{
			Type type = typeof(LibraryPane);
			List<PocketCustomTaskPane> peansListFromType = AnimationStore.CurrentAnimation.GetPeansListFromType(type);
			if (peansListFromType != null)
			{
				foreach (PocketCustomTaskPane item in peansListFromType)
				{
					// Only the first pane whose control implements ILibraryContainer answers; with
					// none, or a null pane list, the result is an empty string.
					ILibraryContainer container = item.Control as ILibraryContainer;
					if (container != null)
					{
						return container.WebRequire(command, argument);
					}
				}
			}
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowPermissionPrompt()
		{
			// OK activates the permission, Yes calls NotifyStartup on the shared instance, and any
			// other result does nothing.
			DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(114232), null, StringTable.GetString2(114310), MessageDisplay.MessageButtons.OK, false, false, StringTable.GetString2(114322), "", -1, true, StringTable.GetString2(114336), true, MessageDisplay.MessageIcon.Permission, "", false);
			if (dialogResult == DialogResult.OK)
			{
				AnimationStore.CurrentAnimation.OnActivePermission(null);
			}
			else if (dialogResult == DialogResult.Yes)
			{
				GetInstance().NotifyStartup();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowPermissionReminder()
		{
			// Same dialog and outcomes as ShowPermissionPrompt, differing only in the message and
			// one button text.
			DialogResult dialogResult = MessageDisplay.Show2(StringTable.GetString2(114350), null, StringTable.GetString2(114310), MessageDisplay.MessageButtons.OK, false, false, StringTable.GetString2(114322), "", -1, true, StringTable.GetString2(114422), true, MessageDisplay.MessageIcon.Permission, "", false);
			if (dialogResult == DialogResult.OK)
			{
				AnimationStore.CurrentAnimation.OnActivePermission(null);
			}
			else if (dialogResult == DialogResult.Yes)
			{
				GetInstance().NotifyStartup();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginFetchUpdates()
		{
			SyncWorkerDelegate syncWorker = FetchUpdates;
			AsyncCallback callback = OnAsyncSyncCompleted;
			// BeginInvoke runs FetchUpdates on a thread-pool thread and returns at once; the
			// string is passed only as the state object.
			syncWorker.BeginInvoke(callback, StringTable.GetString2(94696));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAsyncSyncCompleted(IAsyncResult asyncResult)
		{
			try
			{
				// EndInvoke collects the background call's outcome, and the empty catch discards
				// any exception from it or from the cast.
				BackgroundTaskAction backgroundTask = (BackgroundTaskAction)((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate;
				backgroundTask.EndInvoke(asyncResult);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each getter returns the list object itself, not a copy, so changes made by a caller
		/// change the shared list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetPrimaryEntries()
		{
			return documentQueue;
		}

		/// <summary>
		/// Replaces the reference outright; null is accepted and later getters then return null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPrimaryEntries(List<DownloadTask> value)
		{
			documentQueue = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetSecondaryEntries()
		{
			return secondaryEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecondaryEntries(List<DownloadTask> value)
		{
			secondaryEntries = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetArchivedEntries()
		{
			return archivedEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetArchivedEntries(List<DownloadTask> value)
		{
			archivedEntries = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetPendingEntries()
		{
			return pendingEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPendingEntries(List<DownloadTask> value)
		{
			pendingEntries = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetFailedEntries()
		{
			return failedEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFailedEntries(List<DownloadTask> value)
		{
			failedEntries = value;
		}

		/// <summary>
		/// The completed entries are stored in processedEntries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetCompletedEntries()
		{
			return processedEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCompletedEntries(List<DownloadTask> value)
		{
			processedEntries = value;
		}

		/// <summary>
		/// Cached entries follow the same rules as the other lists: the stored reference is
		/// returned and replaced as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<DownloadTask> GetCachedEntries()
		{
			return cachedEntries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCachedEntries(List<DownloadTask> value)
		{
			cachedEntries = value;
		}
	}
}
