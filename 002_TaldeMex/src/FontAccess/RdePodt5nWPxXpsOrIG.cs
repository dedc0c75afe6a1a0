namespace FontAccess
{
	internal partial class RdePodt5nWPxXpsOrIG : global::Framework.BaseForm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static global::Microsoft.Office.Core.Font2 GetFont(global::Microsoft.Office.Core.TextRange2 range)
		{
			// Returns the range's font settings object.
			return range.Font;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static RdePodt5nWPxXpsOrIG()
		{
			// The start-up routine runs before the shared instance is built, so the form
			// constructor can rely on its effects.
			global::Bootstrap.StartupHelper.EnsureInitialized();
			kHE0qHQmEbK = new RdePodt5nWPxXpsOrIG();
		}
	}
}
