/*
 * Handles an export click that either copies document property names and values to the clipboard
 * or, when Control is held and the search box has text, writes name:value pairs into document
 * properties. With Alt and Shift held it works on each presentation picked in a multi-select file
 * dialog; otherwise it works on the active presentation. Built-in and custom properties are
 * gathered into one list, so a key that matches either kind is overwritten. Keys that match
 * neither are added as new string custom properties. A message box reports the result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Reflection;

namespace SlideTools {
	internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnExportClick(object a, System.EventArgs b) {
			string cliptext = "";
			// Write mode needs both the Control key and non-empty search text; otherwise the
			// handler only reads properties.
			bool filtProps = PowerPointTools2.PowerPointHelpers.IsControlPressed() && !String.IsNullOrEmpty(searchBox.Text);
			var pairlist = new List<KeyValuePair<string, string>>();
			if (filtProps) {
				// Entries are split on ';' and then on ':'. Entries with no colon are dropped, and
				// text after a second colon is ignored. For example, "Title:Q1;Status:Draft;x"
				// yields two pairs, and "Author:A:B" sets Author to "A".
				string[] propsArr = searchBox.Text.Split(';');
				foreach (string prop in propsArr) {
					string[] pair = prop.Split(':');
					if (pair.Length > 1)
						pairlist.Add(new KeyValuePair<string, string>(pair[0], pair[1]));
				}
			}
			// Alt together with Shift selects batch mode over files chosen in the picker.
			if (PowerPointTools2.PowerPointHelpers.IsAltPressed() && PowerPointTools2.PowerPointHelpers.IsShiftPressed()) {
				Microsoft.Office.Core.FileDialog oDialog = App.Animation.Shared.AnimationStore.CurrentAnimation.Application.FileDialog[MsoFileDialogType.msoFileDialogFilePicker];
				oDialog.AllowMultiSelect = true;
				oDialog.Filters.Add(Resources3.StringTable.GetString2(202646), Resources3.StringTable.GetString2(202726), Missing.Value);
				oDialog.FilterIndex = 1;
				oDialog.ButtonName = Resources3.StringTable.GetString2(202788);
				oDialog.Title = Resources3.StringTable.GetString2(202800);
				// Show returns -1 only when the user confirms; cancelling does nothing and shows
				// no message.
				if (oDialog.Show() == -1) {
					// SelectedItems is a 1-based Office collection, hence the loop from 1 to Count
					// inclusive.
					for (int i = 1; i <= oDialog.SelectedItems.Count; i++) {
						string path = oDialog.SelectedItems.Item(i);
						cliptext += path + Resources3.StringTable.GetString2(56770);
						// The file is opened with ReadOnly false so that Save can write the
						// changed properties back.
						Microsoft.Office.Interop.PowerPoint.Presentation presentation = App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Presentations.Open(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
						Microsoft.Office.Core.DocumentProperties properties = (DocumentProperties)presentation.BuiltInDocumentProperties;
						var proplist = new List<Microsoft.Office.Core.DocumentProperty>();
						// Built-in properties go in first, so FindIndex finds a built-in property
						// before a custom one with the same name.
						foreach (Microsoft.Office.Core.DocumentProperty prop in properties) {
							proplist.Add(prop);
						}
						foreach (Microsoft.Office.Core.DocumentProperty prop in (DocumentProperties)presentation.CustomDocumentProperties) {
							proplist.Add(prop);
						}
						if (filtProps) {
							foreach (KeyValuePair<string, string> pair in pairlist) {
								// Name matching uses ordinal, case-sensitive Equals, so "title"
								// does not match "Title" and is added as a new custom property.
								if (proplist.FindIndex(prop => prop.Name.Equals(pair.Key)) != -1)
									proplist[proplist.FindIndex(prop => prop.Name.Equals(pair.Key))].Value = pair.Value;
								else
									((DocumentProperties)presentation.CustomDocumentProperties).Add(pair.Key, false, MsoDocProperties.msoPropertyTypeString, pair.Value, Missing.Value);
							}
						}
						else {
							// In batch read mode every built-in property is listed, whatever its
							// type. Any property whose Value throws on reading is skipped by the
							// empty catch.
							foreach (Microsoft.Office.Core.DocumentProperty prop in properties) {
								try {
									cliptext += prop.Name + Resources3.StringTable.GetString2(64540) + prop.Value + Resources3.StringTable.GetString2(56770);
								}
								catch { }
							}
						}
						// Only write mode saves. The presentation is closed in both modes, so
						// read-only runs leave the files unchanged.
						if (filtProps)
							presentation.Save();
						presentation.Close();
					}
					if (filtProps)
						Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202822), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
					else {
						// The clipboard text holds each file path, followed by that file's
						// name/value lines.
						System.Windows.Forms.Clipboard.SetText(cliptext);
						Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202836), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
					}
				}
			} else {
				// In single mode the properties are changed in the open presentation but not saved
				// here.
				Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
				Microsoft.Office.Core.DocumentProperties properties = (DocumentProperties)presentation.BuiltInDocumentProperties;
				var proplist = new List<Microsoft.Office.Core.DocumentProperty>();
				foreach (Microsoft.Office.Core.DocumentProperty prop in properties) {
					proplist.Add(prop);
				}
				foreach (Microsoft.Office.Core.DocumentProperty prop in (DocumentProperties)presentation.CustomDocumentProperties) {
					proplist.Add(prop);
				}
				if (filtProps) {
					foreach (KeyValuePair<string, string> pair in pairlist) {
						if (proplist.FindIndex(prop => prop.Name.Equals(pair.Key)) != -1)
							proplist[proplist.FindIndex(prop => prop.Name.Equals(pair.Key))].Value = pair.Value;
						else
							((DocumentProperties)presentation.CustomDocumentProperties).Add(pair.Key, false, MsoDocProperties.msoPropertyTypeString, pair.Value, Missing.Value);
					}
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202822), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				}
                else {
					// Single-presentation read mode lists only string-typed built-in properties,
					// and a null value is replaced by a fixed fallback string.
					foreach (Microsoft.Office.Core.DocumentProperty prop in properties) {
						if (prop.Type == MsoDocProperties.msoPropertyTypeString) {
							try {
								cliptext += prop.Name + Resources3.StringTable.GetString2(64540) + (prop.Value != null ? prop.Value : Resources3.StringTable.GetString2(55938)) + Resources3.StringTable.GetString2(56770);
							}
							catch { }
						}
					}
					System.Windows.Forms.Clipboard.SetText(cliptext);
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(202836), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				}
			}
		}
	}
}
