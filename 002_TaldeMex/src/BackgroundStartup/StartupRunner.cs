/*
 * Starts a background thread that calls PackUpdater's TryStartDownload(false) only if a connection
 * is reported, then reloads eleven singleton stores in a fixed order.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace BackgroundStartup
{
	internal class StartupRunner
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Start()
		{
			Thread thread = new Thread(new ThreadStart(RunStartupTasks));
			// As a background thread it does not keep the process alive; it ends once the last
			// foreground thread exits.
			thread.IsBackground = true;
			thread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RunStartupTasks()
		{
			// An exception from the connection check, the download or any reload ends the thread
			// silently and skips every later reload.
			try
			{
				if (Downloads.FileDownloader.IsInternetConnected())
				{
					Updater3.PackUpdater.GetInstance().TryStartDownload(false);
				}
				Services2.ShapeLibrary.GetInstance().Reload();
				ConfigurationLoading.ShapeXmlExporter.GetInstance().Reload();
				App.ColorSwatches.SwatchArchive.GetInstance().Reload();
				App.Animations.AnimationXmlStore.Instance().Reload();
				PowerPointAnimation.AnimationConfig.GetInstance().Reload();
				ConfigPatcher.ComponentInstaller.GetInstance().Reload();
				AnimationPresets.EffectPresetStore.GetInstance().Reload();
				AnimationPersistence.XmlAnimationStore.GetInstance().Reload();
				Settings3.CacheSettings.GetInstance().Reload();
				PageStore.ResourceCatalog.GetInstance().Reload();
				GradientPresetStorage.GradientPresetPlugin.GetInstance().Reload();
			}
			catch
			{
			}
		}
	}
}
