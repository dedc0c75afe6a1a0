/*
 * Subclasses a native host window and turns its custom window messages into add-in actions:
 * opening task panes, file commands, library and layout views, and importing pending usage data.
 * The constructor attaches the handle through a HandleHolder that is given this instance, and
 * Release detaches it. WndProc first drops a repeated WParam, then dispatches on the message
 * number, and finally passes the message to the default handler.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using App.Animation.Shared;
using MessageHandling;
using MessageForwarding;
using PanelModules;
using TaldeMex.PersonalSmartLayout;
using PowerPointTools2;
using SyvoMex;
using RegistryAccess;
using Resources3;
using Telemetry.Usage;
using WebPanelModules;
using WindowKind;
using System.Runtime.CompilerServices;

namespace NativeWindowing
{
	/// <summary>
	///处理PowerPoint窗体消息的类（继承自MessageHandlerBase类）
	/// </summary>
	internal class NativeWindowHost : MessageHandlerBase
	{
		#region 构造函数,及释放
		[MethodImpl(MethodImplOptions.NoInlining)]

		public NativeWindowHost(IntPtr handle)
		{
			// Starting at -1 means the first message is treated as a repeat only if its WParam is
			// also -1.
			m_lastWnd = -1;

			m_nativeWnd = new HandleHolder(this);
			m_nativeWnd.AssignHandle(handle);
			m_pptHandle = handle;
		}


		/// <summary>
		///释放窗体句柄
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		public void Release()
		{
			// Undoes the AssignHandle call made in the constructor.
			m_nativeWnd.ReleaseHandle();
		}
		#endregion

		#region 属性
		/// <summary>
		///ppt窗口句柄
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		public IntPtr GetHandle()
		{
			return m_pptHandle;
		}
		#endregion

		#region 消息
		[MethodImpl(MethodImplOptions.NoInlining)]

		public override HRESULT WndProc(ref Message message)
		{
			try
			{
				IntPtr p = (IntPtr)message.WParam;
				// The WParam is compared with the previous one whatever the message number. For
				// example, 9216 with WParam 5 followed by 9217 with WParam 5 drops the second
				// message. Only 9236 and 9221 bypass this check.
				if (p.ToInt32() == m_lastWnd && message.Msg != 9236 && message.Msg != 9221)
				{
					// A dropped message returns here, so it skips both the dispatch and
					// DefaultWndProc.
					return HRESULT.S_FAILED;
				}
				else
				{
					m_lastWnd = (int)message.WParam.ToInt32();
				}
			}
			catch (Exception)
			{
			}

			switch (message.Msg)
			{
				case 9218:
					AnimationStore.CurrentAnimation.OnMagicMuban(null);
					break;
				case 9216:
					AnimationStore.CurrentAnimation.OnSaveToFile(null);
					break;
				case 9217:
					AnimationStore.CurrentAnimation.OnLoadToCurFile(null);
					break;
				case 9219:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(26804), "");
					break;
				case 9220:
					AnimationStore.CurrentAnimation.SetContextViewType(ActivationTarget.Library, AnimationStore.CurrentAnimation.Application.ActivePresentation);
					{
						Type tp = typeof(LibraryPane);
						PocketCustomTaskPane tp0 = AnimationStore.CurrentAnimation.GetActivePane(tp);
						if (tp0 != null)
						{
							tp0.Visible = true;
							ILibraryContainer tp1 = tp0.Control as ILibraryContainer;
							string mainpath = RegistryHelper.Instance.ReadString(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(102134));
							if (tp1 != null)
							{
								tp1.ShowLibrary(StringTable.GetString2(102164), mainpath);
							}
						}
					}
					break;
				case 9221:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(39898), "");
					break;
				case 9234:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(102196), "");
					break;
				case 9235:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(102232), "");
					break;
				case 9236:
					AnimationStore.CurrentAnimation.SetContextViewType(ActivationTarget.Library, AnimationStore.CurrentAnimation.Application.ActivePresentation);
					{
						Type tp = typeof(LibraryPane);
						PocketCustomTaskPane tp0 = AnimationStore.CurrentAnimation.GetActivePane(tp);
						if (tp0 != null)
						{
							tp0.Visible = true;
							ILibraryContainer tp1 = tp0.Control as ILibraryContainer;
							string mainpath = RegistryHelper.Instance.ReadString(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(102134));
							if (tp1 != null)
							{
								tp1.ShowLibrary(StringTable.GetString2(102274), mainpath);
							}
						}
					}
					break;
				case 9237:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(102298), "");
					break;
				case 9222:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(39694), "");
					break;
				case 9223:
					AnimationStore.CurrentAnimation.OnReSaveFile(null);
					break;
				case 9224:
					AnimationStore.CurrentAnimation.OnReopenFile(null);
					break;
				case 9225:
					AnimationStore.CurrentAnimation.OnFileLocation(null);
					break;
				case 9232:
					UsageTracker.GetInstance().ImportPending();
					break;
				case 9239:
					Type tp2 = typeof(PersonalSmartLayoutLib);
					PocketCustomTaskPane tp3 = AnimationStore.CurrentAnimation.GetActivePane(tp2);
					if (tp3 != null)
					{
						// The view type is switched only when the layout pane already exists.
						AnimationStore.CurrentAnimation.SetContextViewType(ActivationTarget.SmartLayout, PowerPointHelpers.GetActivePresentation());
					}

					// The pane is looked up again so the visibility check sees its state after the
					// view switch.
					tp3 = AnimationStore.CurrentAnimation.GetActivePane(tp2);
					if (tp3 != null && tp3.Visible)
					{
						PersonalSmartLayoutLib tp4 = tp3.Control as PersonalSmartLayoutLib;
						if (tp4 != null)
						{
							// Layout data is refreshed only when the pane is visible and hosts a
							// PersonalSmartLayoutLib.
							tp4.ShowLayoutDatas(null, false);
						}
					}
					break;
				case 9238:
					AnimationStore.CurrentAnimation.ShowTaskPane(StringTable.GetString2(31330), "");
					break;
			}
			// Handled and unknown messages alike continue to the default processing.
			return base.DefaultWndProc(ref message);
		}

		#endregion
		private readonly HandleHolder m_nativeWnd;
		private readonly IntPtr m_pptHandle;

		/// <summary>
		/// Holds the WParam of the last message that passed the repeat check.
		/// </summary>
		private int m_lastWnd;
	}
}
