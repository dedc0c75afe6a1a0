/*
 * Provides the do-nothing base for window message handlers: every virtual hook, from mouse, focus
 * and paint events to the raw WndProc, returns HRESULT.S_OK without acting. A subclass overrides
 * only the messages it handles and inherits success for the rest. Each instance also records the
 * local time at which it was built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex;
using System.Runtime.CompilerServices;

namespace MessageHandling
{
	/// <summary>
	///ppt窗体消息的处理基类
	/// </summary>
	internal class MessageHandlerBase
	{
		/// <summary>
		/// Creation time as DateTime.Now.ToLongTimeString() text, formatted by the current culture
		/// and set once per instance in the constructor.
		/// </summary>
		private string _createdTime;

		[MethodImpl(MethodImplOptions.NoInlining)]

		public MessageHandlerBase()
		{
			_createdTime = "";
			_createdTime = DateTime.Now.ToLongTimeString();
		}

		#region 消息事件
		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnSizeChanged(long keyCode, long flags)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnMouseDown(Point point)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnMouseMove(Point point)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnMouseUp(Point point)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnMouseClick(Point point)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnActiveChanged(bool yes)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnClosing()
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnVisibleChanged(bool yes)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnMouseWheel()
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnHandleCreated(IntPtr handle)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnHandleDestroyed(IntPtr handle)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnUpdate()
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnPaint()
		{
			return HRESULT.S_OK;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT OnFocusChanged(IntPtr appHwnd, bool isFullScreen)
		{
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT DefaultWndProc(ref Message message)
		{
			return HRESULT.S_OK;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]

		public virtual HRESULT WndProc(ref Message message)
		{
			return HRESULT.S_OK;
		}
		#endregion
	}
}
