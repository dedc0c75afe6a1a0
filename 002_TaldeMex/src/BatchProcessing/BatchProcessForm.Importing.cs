/*
 * Parts of the batch form that move data between the editor controls and the item list, and that
 * fill or empty that list. Items come from files on disk, selected PowerPoint shapes or selected
 * slides, and every import checks initialPageLimit before starting and again before each added
 * entry. ApplyEdits writes control values back onto the selected entries. StartProcessing runs
 * ApplyEdits and prunes the list, then hands a snapshot of the list to ProcessItems on a
 * background thread. The removal methods delete each entry's record files through SlideExporter
 * once the entry leaves the list.
 */
using Dialogs3;
using EffectPanels;
using PowerPointClipboard;
using PowerPointTools2;
using Microsoft.Office.Interop.PowerPoint;
using Resources3;
using ShapeArrangement;
using SlideEffects2;
using SlideExport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WebViewBase;

namespace BatchProcessing
{
	internal partial class BatchProcessForm : BrowserHostControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyEdits()
		{
			// When applyEdits is off, the entries keep their values and the controls' contents are
			// ignored.
			if (!applyEdits)
			{
				return;
			}
			if (SelectedItems != null && currentViewMode == EditorState.Photos)
			{
				// With several entries selected, an empty control leaves each entry's value
				// unchanged, so only filled fields overwrite. With one entry, an empty control is
				// written through. Example: two selected and an empty title box means both keep
				// their titles, while one selected means its title becomes "".
				bool multipleSelected = SelectedItems.Count > 1;
				foreach (SlideEntry entry in SelectedItems)
				{
					// Entries in these three categories read the first control set; the other
					// category reads the alt controls, and entries in any other category are left
					// untouched.
					if (entry.GetCategory() == StringTable.GetString2(72424) || entry.GetCategory() == StringTable.GetString2(63876) || entry.GetCategory() == StringTable.GetString2(72488))
					{
						entry.Title = string.IsNullOrEmpty(thumbnailSelector.Text) && multipleSelected ? entry.Title : thumbnailSelector.Text;
						entry.Type = string.IsNullOrEmpty(topLevelCombo.SelectedValue as string) && multipleSelected ? entry.Type : (topLevelCombo.SelectedValue as string);
						entry.SetSummary(string.IsNullOrEmpty(categoryComboBox.SelectedValue as string) && multipleSelected ? entry.GetSummary() : (categoryComboBox.SelectedValue as string));
						entry.Tags = string.IsNullOrEmpty(pageSelector.Text) && multipleSelected ? entry.Tags : pageSelector.Text;
						entry.SetOutputFolder((string.IsNullOrEmpty(primaryCombo.SelectedValue as string) && multipleSelected) ? entry.GetOutputFolder() : (primaryCombo.SelectedValue as string));
					}
					else if (entry.GetCategory() == StringTable.GetString2(72384))
					{
						entry.Title = string.IsNullOrEmpty(altTitleTextBox.Text) && multipleSelected ? entry.Title : altTitleTextBox.Text;
						entry.Type = string.IsNullOrEmpty(altTypeComboBox.SelectedValue as string) && multipleSelected ? entry.Type : (altTypeComboBox.SelectedValue as string);
						entry.SetSummary(string.IsNullOrEmpty(altCategoryComboBox.SelectedValue as string) && multipleSelected ? entry.GetSummary() : (altCategoryComboBox.SelectedValue as string));
						entry.Tags = string.IsNullOrEmpty(altTagsTextBox.Text) && multipleSelected ? entry.Tags : altTagsTextBox.Text;
						entry.SetOutputFolder((string.IsNullOrEmpty(altThemeComboBox.SelectedValue as string) && multipleSelected) ? entry.GetOutputFolder() : (altThemeComboBox.SelectedValue as string));
					}
				}
				// Entries whose files are gone are dropped before the layout refresh, so the list
				// shows only usable items.
				itemListView.RemoveMissingPhotos();
				itemListView.RefreshLayout();
			}
			// The photo branch tests for Photos mode and this one for Effects mode, so at most one
			// of the two edit passes runs per call.
			if (CurrentEntries == null || currentViewMode != EditorState.Effects)
			{
				return;
			}
			bool multipleEntries = CurrentEntries.Count > 1;
			foreach (EffectListPanel.EffectItem item in CurrentEntries)
			{
				SlideEntry val = item.Tag as SlideEntry;
				if (val != null)
				{
					val.Title = string.IsNullOrEmpty(altTitleTextBox.Text) && multipleEntries ? val.Title : altTitleTextBox.Text;
					val.Type = string.IsNullOrEmpty(altTypeComboBox.SelectedValue as string) && multipleEntries ? val.Type : (altTypeComboBox.SelectedValue as string);
					val.SetSummary(string.IsNullOrEmpty(altCategoryComboBox.SelectedValue as string) && multipleEntries ? val.GetSummary() : (altCategoryComboBox.SelectedValue as string));
					val.Tags = string.IsNullOrEmpty(altTagsTextBox.Text) && multipleEntries ? val.Tags : altTagsTextBox.Text;
					val.SetOutputFolder((string.IsNullOrEmpty(altThemeComboBox.SelectedValue as string) && multipleEntries) ? val.GetOutputFolder() : (altThemeComboBox.SelectedValue as string));
					// The list item's caption and active state follow the entry's new title and
					// completeness.
					item.Text = val.Title;
					itemNotifier.SetItemActive(item, val.IsComplete());
				}
			}
			itemNotifier.RefreshItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveAllItems()
		{
			// The entries are read before Clear so their record files can still be deleted
			// afterwards.
			List<SlideEntry> source = itemListView.GetPhotos();
			itemListView.Clear();
			foreach (SlideEntry item in source)
			{
				SlideExporter.DeleteRecordFiles(item);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseShapeSlides()
		{
			List<EffectListPanel.EffectItem> items = itemNotifier.GetItems();
			foreach (EffectListPanel.EffectItem item in items)
			{
				SlideEntry val = item.Tag as SlideEntry;
				// The tag is detached first, so the list item no longer points at an entry whose
				// files are deleted next.
				item.Tag = null;
				if (val != null)
				{
					SlideExporter.DeleteRecordFiles(val);
				}
			}
			itemNotifier.RefreshItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportFiles(string paths = "")
		{
			bool result = false;
			// A list already at the limit gets a message and no import, and no dialog is opened.
			if (itemListView.GetPhotos().Count >= initialPageLimit)
			{
				MessageDisplay.Show2(string.Format(StringTable.GetString2(173044), initialPageLimit), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return result;
			}
			List<string> files = new List<string>();
			// Only a string containing this marker is split on '|' as a path list. Parts that are
			// empty or name no existing file are dropped silently. Any other value, including the
			// default "", opens a multi-select file dialog.
			if (!string.IsNullOrEmpty(paths) && paths.Contains(StringTable.GetString2(60816)))
			{
				string[] parts = paths.Split('|');
				string[] candidates = parts;
				foreach (string item in candidates)
				{
					if (!string.IsNullOrEmpty(item) && File.Exists(item))
					{
						files.Add(item);
					}
				}
			}
			else
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = StringTable.GetString2(159494);
				openFileDialog.Multiselect = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					files.AddRange(openFileDialog.FileNames);
				}
			}
			if (files.Count > 0)
			{
				if (SecondLevelItems == null)
				{
					// The catalogs are loaded on first use, before new entries get their default
					// type and summary.
					EnsureCatalogsLoaded();
				}
				string error = "";
				string message = string.Empty;
				foreach (string item2 in files)
				{
					// The limit is checked again for each file, so an import can stop partway.
					// Example: limit 10, 9 entries, 3 files: the first is added and the second
					// breaks the loop.
					if (itemListView.GetPhotos().Count >= initialPageLimit)
					{
						// Error text is kept only for a single-file import. With several files it
						// is blanked, so their failures pass without a message.
						message = (files.Count == 1) ? string.Format(StringTable.GetString2(173044), initialPageLimit) : "";
						break;
					}
					FileInfo fileInfo = new FileInfo(item2);
					// Files larger than 1572864 bytes are skipped and not turned into records.
					if (fileInfo.Length > 1572864m)
					{
						message = ((files.Count == 1) ? StringTable.GetString2(173328) : "");
						continue;
					}
					SlideEntry val = SlideExporter.CreateImageRecord(item2, out error);
					if (val == null)
					{
						message = ((files.Count == 1) ? error : "");
						continue;
					}
					// File imports always take the fileType and fileTags defaults.
					val.Type = fileType;
					val.SetSummary(fileTags);
					itemListView.AddPhoto(val);
					result = true;
				}
				if (!string.IsNullOrEmpty(message))
				{
					MessageDisplay.Show2(string.Format(StringTable.GetString2(173356), message), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportSelectedShapes()
		{
			bool result = false;
			if (itemListView.GetPhotos().Count >= initialPageLimit)
			{
				MessageDisplay.Show2(string.Format(StringTable.GetString2(173044), initialPageLimit), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return result;
			}
			ShapeRange val = PowerPointHelpers.GetSelectedShapeRange();
			if (val != null)
			{
				if (TopLevelItems == null)
				{
					EnsureCatalogsLoaded();
				}
				string error = "";
				string str = string.Empty;
				// Each shape in the PowerPoint selection becomes at most one entry.
				foreach (Shape item in val)
				{
					bool alreadyListed = false;
					foreach (SlideEntry item2 in itemListView.GetPhotos())
					{
						// Duplicates are found by comparing the shape references, so a shape
						// already listed is skipped without using up a slot.
						if (item2.GetShape() == item)
						{
							alreadyListed = true;
						}
					}
					if (alreadyListed)
					{
						continue;
					}
					if (itemListView.GetPhotos().Count >= initialPageLimit)
					{
						str = ((val.Count == 1) ? string.Format(StringTable.GetString2(173044), initialPageLimit) : "");
						break;
					}
					// The shape is exported to a temporary image, and the picture record is built
					// from that file plus the shape itself.
					string imagePath = PowerPointHelper2.ExportShapeToTempFile(item, true, 0, 0, "");
					SlideEntry val2 = SlideExporter.CreatePictureRecord(imagePath, item, out error);
					if (val2 == null)
					{
						str = ((val.Count == 1) ? error : string.Empty);
						continue;
					}
					// Defaults depend on the category the record gets: the file defaults for one,
					// the picture type and caption for the other, and none for any other category.
					if (val2.GetCategory() == StringTable.GetString2(63876))
					{
						val2.Type = fileType;
						val2.SetSummary(fileTags);
					}
					else if (val2.GetCategory() == StringTable.GetString2(72424))
					{
						val2.Type = pictureType;
						val2.SetSummary(captionText);
					}
					itemListView.AddPhoto(val2);
					result = true;
				}
				if (!string.IsNullOrEmpty(str))
				{
					MessageDisplay.Show2(string.Format(StringTable.GetString2(173356), str), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportSlides()
		{
			bool result = false;
			// Without a selected slide the user is told and nothing is imported.
			if (!PowerPointHelpers.HasSelectedSlides(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(173380), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return result;
			}
			if (itemListView.GetPhotos().Count >= initialPageLimit)
			{
				MessageDisplay.Show2(string.Format(StringTable.GetString2(173044), initialPageLimit), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return result;
			}
			if (FourthLevelItems == null)
			{
				EnsureCatalogsLoaded();
			}
			string error = "";
			SizeF presentationSize = PowerPointHelpers.GetSlideSize();
			// The fit rectangle is computed from a 320x180 size and the presentation's slide size.
			ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(320f, 180f), presentationSize, false);
			SlideRange slides = PowerPointHelpers.GetSelectedSlides();
			foreach (Slide item in slides)
			{
				// Slides are deduplicated by slide index (entries without a slide never match),
				// so re-importing a selection adds only slides not yet listed.
				if (itemListView.GetPhotos().Any((SlideEntry e) => e.GetSlide() != null && e.GetSlide().SlideIndex == item.SlideIndex))
				{
					continue;
				}
				// Reaching the limit here ends the import with no message, unlike the checks at
				// the start.
				if (itemListView.GetPhotos().Count >= initialPageLimit)
				{
					break;
				}
				if (!ShapeArranger.GetInstance().HasVisibleContent(item))
				{
					// For a slide with no visible content, the background is taken from the slide
					// itself, its layout or the master, following the FollowMasterBackground flags
					// at each level.
					ShapeRange val = ((item.FollowMasterBackground != Microsoft.Office.Core.MsoTriState.msoTrue) ? item.Background : ((item.CustomLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue) ? item.Master.Background : item.CustomLayout.Background));
					// An empty slide whose background is missing or resolves to 16777215 gets a
					// message and is skipped, once for each such slide.
					if (val == null || PowerPointHelpers.ResolveColorRgb(val.Fill.ForeColor) == 16777215)
					{
						MessageDisplay.Show2(StringTable.GetString2(173436), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
						continue;
					}
				}
				// A slide whose record cannot be created is skipped without a message.
				SlideEntry val2 = SlideExporter.CreateSlideRecord(item, out error);
				if (val2 == null)
				{
					continue;
				}
				val2.Type = fourthLevelTypeId;
				val2.SetSummary(fourthLevelChildTypeId);
				itemListView.AddPhoto(val2);
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartProcessing()
		{
			// A run already in progress is not restarted; the user is only told.
			if (isBusy)
			{
				MessageDisplay.Show2(StringTable.GetString2(173464), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			cancelRequested = false;
			// Pending control edits are committed and missing entries pruned, so the worker sees
			// current and usable data.
			ApplyEdits();
			itemListView.RemoveMissingPhotos();
			// pendingEntries holds the list as it stands now, and the worker thread processes this
			// list.
			pendingEntries = itemListView.GetPhotos();
			if (pendingEntries.Count <= 0)
			{
				MessageDisplay.Show2(StringTable.GetString2(173484), null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return;
			}
			Thread thread = new Thread(ProcessItems);
			thread.IsBackground = true;
			// The worker runs in a single-threaded apartment as a background thread, so it does
			// not keep the process alive when the form's application exits.
			thread.SetApartmentState(ApartmentState.STA);
			// Progress is reset and the snapshot captured before Start, so ProcessItems begins
			// from this state.
			importProgress = 0;
			CaptureSnapshot();
			thread.Start();
		}
	}
}
