using Microsoft.Office.Core;
using System.Runtime.CompilerServices;

namespace Office.TextStyling
{
	internal partial class FontAccessor : App.Common.TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font2 GetFont(TextRange2 textRange)
		{
			// Returns the run's Font2 object.
			return textRange.Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static FontAccessor()
		{
			// Runs before SharedInstance is created, so the shared helper is built only after
			// startup setup completes.
			Bootstrap.StartupHelper.EnsureInitialized();
			SharedInstance = new FontAccessor();
		}
	}
}
