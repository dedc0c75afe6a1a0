/*
 * On double-click, launches the entry held in Tag2 through the operating system, choosing how by
 * whether the entry is primary and what kind of path its source is; any SystemException is
 * swallowed.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.IO;

namespace FileLauncher
{
	internal class OpenFileItemAction : DiagramShapes.ShapeItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoDbClick()
		{
			try
			{
				// A Tag2 of another type throws InvalidCastException, and a null one throws
				// NullReferenceException at IsPrimary; both are caught below.
				ItemModels.PageEntry pageEntry = (ItemModels.PageEntry)base.Tag2;
				if (!pageEntry.IsPrimary)
				{
					Process.Start(pageEntry.Source);
				}
				else if (PageStore.ResourceCatalog.IsValidPath(pageEntry.Source))
				{
					// Checked before the plain existence test, so matching sources launch directly
					// rather than through the command at the next branch.
					if (Path.GetExtension(pageEntry.Source).ToUpper() == Resources3.StringTable.GetString2(253434) && (File.Exists(pageEntry.Source) || pageEntry.Source.ToUpper().Contains(Resources3.StringTable.GetString2(253446))))
					{
						Process.Start(pageEntry.Source);
					}
					else if (File.Exists(pageEntry.Source))
					{
						Process.Start(Resources3.StringTable.GetString2(63376), Resources3.StringTable.GetString2(199380) + pageEntry.Source);
					}
					else if (PageStore.ResourceCatalog.IsSpecialFolderName(pageEntry.Source))
					{
						// Special folder names are resolved to a real path before launching.
						Process.Start(PageStore.ResourceCatalog.ResolveSpecialFolder(pageEntry.Source));
					}
					else
					{
						Process.Start(pageEntry.Source);
					}
				}
			}
			catch (SystemException)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenFileItemAction()
		{
			// Runs the shared startup initialization when each instance is created.
			Bootstrap.StartupHelper.EnsureInitialized();
		}
	}
}
