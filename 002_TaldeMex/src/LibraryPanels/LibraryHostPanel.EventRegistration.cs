using System;
using System.Runtime.CompilerServices;
using App.Animation.Shared;

namespace LibraryPanels
{
	internal partial class LibraryHostPanel
	{
		/// <summary>
		/// Follows the page strip's page changes and the host's selection changes. Without a page
		/// strip only the selection is followed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterEventHandlers()
		{
			if (this.pageStrip != null)
			{
				this.pageStrip.AddPageChanged(new EventHandler(this.OnPageStripSelectionChanged));
			}
			AnimationStore.CurrentAnimation.Application.WindowSelectionChange += this.OnSelectionChanged;
		}
	}
}
