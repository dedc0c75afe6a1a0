namespace SlideTextEditor2
{
	internal partial class AnimationTextForm
	{
		/// <summary>
		/// What the overlay over the form shows: work in progress, or why the last run failed.
		/// </summary>
		private enum OverlayState
		{
			Processing,
			Failed,
			UpdateRequired,
			ActivationRequired
		}
	}
}
