/*
 * Part of FontAccessor: the static constructor runs startup initialization, then creates the
 * shared instance; a helper reads a text range's font.
 */
namespace FontAccess
{
	internal partial class FontAccessor : global::Framework.BaseForm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static global::Microsoft.Office.Core.Font2 GetFont(global::Microsoft.Office.Core.TextRange2 range)
		{
			return range.Font;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static FontAccessor()
		{
			// Runs on the class's first use, before SharedInstance exists.
			global::Bootstrap.StartupHelper.EnsureInitialized();
			SharedInstance = new FontAccessor();
		}
	}
}
