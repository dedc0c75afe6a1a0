using System.Runtime.CompilerServices;
using System.Windows.Forms;

using PowerPointTools2;
using RemoteConfig;
using Downloads;

using WebBrowserHost;
using BrowserEvents;
using Resources3;

namespace WebBrowserHost2
{
	/// <summary>
	/// A user control hosting a bordered browser that shows the configured
	/// start page, or the embedded page when offline.
	/// </summary>
	internal partial class BrowserHostControl : UserControl
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BrowserHostControl"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BrowserHostControl()
		{
			// The document-completed handler is attached after InitializeComponent because
			// browserControl only exists once the designer code has run.
			this.InitializeComponent();

			// Make sure that on load we do these functions
			browserControl.AddDocumentCompleted(new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted));

			// Navigate to the start page
			this.NavigateToUrl(GetStartUrl());
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Sets the download mark on the browser control.
		/// </summary>
		/// <param name="mark">The mark to set.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDownloadMark(string mark)
		{
			browserControl.SetDownloadMark(mark);
		}
		#endregion

		#region Protected methods

		/// <summary>
		/// This method gets the URL to Load.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetStartUrl()
		{
			// The same settings key is passed for the first three arguments, with an empty string
			// as the fourth.
			return SettingsLoader.BuildFullText(StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(57762), "");
		}

		/// <summary>
		/// Called after the document has finished loading.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Send the Document loaded event
			SendDocumentLoaded();
		}

		/// <summary>
		/// Navigates to the given URL, or loads the embedded page when there is
		/// no internet connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void NavigateToUrl(string url)
		{
			try
			{
				// Any exception from the connectivity check or from navigation also falls back to
				// the embedded page, so the control never stays empty.
				if (FileDownloader.IsInternetConnected())
				{
					browserControl.NavigateTo(url);
				}
				else
				{
					browserControl.LoadEmbeddedPage();
				}
			}
			catch
			{
				browserControl.LoadEmbeddedPage();
			}
		}

		/// <summary>
		/// Called when navigation fails.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="NavigateErrorEventArgs"/> instance containing the event data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnNavigationError(object sender, NavigateErrorEventArgs e)
		{
			BrowserControl browser = sender as BrowserControl;
			if (browser != null)
			{
				// On a client or server error, show the embedded page instead

				// category code to check for
				int c = e.GetStatusCode() / 100;
				// Status codes are grouped by their hundreds digit, so 404 gives 4 and 503 gives
				// 5; any 4xx or 5xx code, or the one negative code checked here, swaps in the
				// embedded page, while other codes leave the failed navigation alone.
				if ((e.GetStatusCode() == -2146697211) || (c == 4) || c == 5)
				{
					browser.LoadEmbeddedPage();
				}
			}

			// Cancel event
			e.Cancel = true;
		}

		/// <summary>
		/// This method tells the page whether shapes are currently selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendDocumentLoaded()
		{
			// Check whether shapes are selected
			bool b = PowerPointHelpers.HasSelectedShapes(null);

			// Send the details
			CallScript(StringTable.GetString2(141700), b);
		}

		/// <summary>
		/// This method encapsulates the call to any function within the
		/// web page so that we protect against document not loaded although
		/// should already be so.
		/// </summary>
		/// <param name="strFunctionName">Name of the function.</param>
		/// <param name="parms">The PRMS.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CallScript(string strFunctionName, params object[] parms)
		{
			try
			{
				// Call function if possible
				if (browserControl != null)
				{
					// Any failure here is swallowed on purpose, so a page that lacks the function
					// or has not finished loading cannot break the caller.
					browserControl.InvokeScript(strFunctionName, parms);
				}
			}
			catch
			{
				// Do nothing
			}
		}
		#endregion
	}
}
