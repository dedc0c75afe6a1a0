using App.Common;
using Dialogs3;
using Resources3;
using System;
using System.Runtime.CompilerServices;

namespace App.Components
{
	internal partial class ColorSettingsForm : TitleBarForm
	{
		/// <summary>
		/// Late-bound call sites used when the palette is read from or written to a worksheet. Each
		/// one is filled in the first time its conversion runs.
		/// </summary>
		private static class WorksheetBindingSites
		{
			public static CallSite<Func<CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetSite01;
			public static CallSite<Func<CallSite, object, Microsoft.Office.Interop.Excel._Worksheet>> WorksheetSite02;
			public static CallSite<Func<CallSite, object, string>> SheetNameSite;
			public static CallSite<Func<CallSite, object, object>> ValueSite;
			public static CallSite<Func<CallSite, Type, string, object, object>> InvokeMemberSite;
		}

		/// <summary>
		/// Shows an information message with an OK button over this form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNotice(string text, string title)
		{
			MessageDisplay.Show2(text, this, title, MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
		}
	}
}
