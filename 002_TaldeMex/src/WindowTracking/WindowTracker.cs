/*
 * Fills a caller-owned list of wrappers, one NativeWindowHost per PowerPoint window handle, and
 * only BindToWindow can create them because the constructor is private. Entries are matched by
 * Handle, so a handle already in the list is not wrapped twice. The finalizer detaches the handle
 * when a wrapper is collected.
 */
using System;
using System.Collections.Generic;
using App.Animation.Shared;
using NativeAccessibility;
using NativeWindowing;
using SyvoMex;
using System.Runtime.CompilerServices;

namespace WindowTracking
{
	/// <summary>
	///接管ppt界面窗体类
	/// </summary>
	internal class WindowTracker
	{
		#region 属性
		/// <summary>
		///窗体句柄
		/// </summary>
	    public nint Handle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_controller != null)
				{
					return _controller.GetHandle();
				}
				return IntPtr.Zero;
			}
		}

		#endregion
		private NativeWindowHost _controller;

		[MethodImpl(MethodImplOptions.NoInlining)]

		private WindowTracker(nint handle)
		{
			_controller = new NativeWindowHost(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		~WindowTracker()
		{
			// Exceptions from Release are swallowed so they never escape the finalizer.
			try
			{
				if (_controller != null)
				{
					_controller.Release();
				}
			}
			catch
			{
			}
		}

		#region 操作
		/// <summary>
		///绑定到窗体
		/// </summary>
		/// <param name="mums"></param>
		/// <param name="appHwnd">窗体句柄</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]

        public static HRESULT BindToWindow(ref List<WindowTracker> mums, IntPtr appHwnd)
		{
			bool isBind = false;
			if (appHwnd != IntPtr.Zero)
			{
				// When appVersion is above 2, the document window replaces appHwnd as the final
				// target if it is found. In that case appHwnd itself and its top window are also
				// wrapped if they are missing.
				IntPtr targetHwnd = appHwnd;
				//编辑层
				if ((int)AnimationStore.CurrentAnimation.appVersion > 2)
				{
                    IntPtr tmphandle = NativeMethods.GetRelatedWindow(appHwnd, NativeMethods.WindowLongIndex.DocumentWindow);
					if (tmphandle != IntPtr.Zero)
					{
						targetHwnd = tmphandle;
					}

					if (mums.FindIndex(mm => (IntPtr)mm.Handle == appHwnd) == -1)
					{
						mums.Add(new WindowTracker(appHwnd));
						isBind = true;
					}

                    IntPtr toptmphandle = NativeMethods.GetRelatedWindow(appHwnd, NativeMethods.WindowLongIndex.TopWindow);
					if (toptmphandle != IntPtr.Zero && mums.FindIndex(mm => (IntPtr)mm.Handle == toptmphandle) == -1)
					{
						mums.Add(new WindowTracker(toptmphandle));
						isBind = true;
					}

				}

				// If the document-window lookup returned zero, targetHwnd is appHwnd, which was
				// already added above, so nothing more is added. The method returns S_OK when at
				// least one wrapper was added, and S_FAILED for a zero handle or when all handles
				// were already present.
				if (mums.FindIndex(mm => (IntPtr)mm.Handle == targetHwnd) == -1)
				{
					mums.Add(new WindowTracker(targetHwnd));
					isBind = true;
				}
			}
			return isBind ? HRESULT.S_OK : HRESULT.S_FAILED;
		}
		#endregion
	}
}
