/*
 * Turns PowerPoint slides into smart layout files and files them into archive groups, re-renders
 * slides from a layout, and previews a layout as an image. ExportSlidesToGroup builds a source
 * with BuildLayoutSource and saves it to a temp file. It then finds or creates the target group by
 * name and passes the file and its preview image to PresentationArchive. Finally it refreshes the
 * browser view and the group list. OnApplyLayoutClick and ReapplyLayoutToAllSlides read slide
 * content as ExportOptions, render new slides from it, and release the options afterward.
 * CreateTemplateCopy and LoadTemplatePresentation share defaultLayoutName, a saved template copy
 * that is recreated whenever its file is missing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using RecordModels;
using SyvoMex;
using AnimationModels;
using SyvoMex.PocketControls;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using PowerPointAutomation;
using SlideMapping;
using SmartLayoutExport;
using Office.ShapeXml.Base;
using TaldeMex.PersonalSmartLayout;
using PowerPointTools2;
using System.Threading;
using App.Common;
using TaldeMex;
using Controls2;
using Controls;
using Labels;
using WebBrowserHost;
using SlideArchiveTools;
using App.TextInput;
using Telemetry.Usage;
using Resources3;
namespace GroupManagement
{
	internal partial class DocumentPanel : TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportSlidesToGroup(object sender, EventArgs e)
		{
			// The usage event is recorded before any modifier key is checked, so every click is
			// counted, including Shift toggles.
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143510), StringTable.GetString2(60540), StringTable.GetString2(143520));
			// Shift only toggles the new-group name box and exports nothing; the box's visibility
			// matters below, because a visible, filled box forces group resolution by name.
			if (PowerPointHelpers.IsShiftPressed())
			{
				newGroupNameBox.Visible = !newGroupNameBox.Visible;
				return;
			}
			SmartLayoutSource source = BuildLayoutSource();
			// Ctrl exports every selected slide as a separate file into one group, under the
			// shared layout name; without a layout source nothing is exported.
			if (source != null && PowerPointHelpers.IsControlPressed())
			{
				List<Slide> slides = PowerPointHelpers.GetSelectedSlideList();
				bool groupCreated = false;
				ValueItem selectedItem = (groupComboBox.SelectedItem == null) ? null : (groupComboBox.SelectedItem as ValueItem);
				// An empty groupId, meaning nothing is selected in the combo, always sends the
				// first saved slide through group resolution.
				string groupId = (selectedItem == null) ? "" : ((RecordItem)selectedItem.ObjValue).Key;
				List<string> filePaths = new List<string>();
				List<string> summaries = new List<string>();
				try
				{
					foreach (Slide slide in slides)
					{
						// Each slide is selected, then paused for a second and the message queue
						// pumped before parsing, so ten selected slides take at least ten seconds.
						slide.Select();
						Thread.Sleep(1000);
						System.Windows.Forms.Application.DoEvents();
						SmartLayoutSource slideSource = LayoutPublisher.ParseSlideToSmartLayout(slide, null, false);
						// Every per-slide file takes the name of the combined source, so all files
						// of one export share a single layout name.
						slideSource.Name = source.Name;
						// The temp directory plus a fresh GUID plus a fixed suffix gives each
						// slide its own file, even within one export.
						string filePath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + StringTable.GetString2(199088);
						// A slide whose save fails or whose file is absent adds nothing to either
						// list, which keeps filePaths and summaries paired index by index.
						if ((bool)LayoutPublisher.SaveLayoutFile(slideSource, filePath, StringTable.GetString2(143486)) && File.Exists(filePath))
						{
							Predicate<RecordItem> matcher = null;
							GroupNameMatcher nameMatcher = new GroupNameMatcher();
							nameMatcher.newGroupName = newGroupNameBox.Text;
							// A group is created when none is selected, or when the name box is
							// visible and filled; an empty name falls back to a default, which
							// AddGroup then receives.
							if (string.IsNullOrEmpty(groupId) || (newGroupNameBox.Visible && !string.IsNullOrEmpty(nameMatcher.newGroupName)))
							{
								nameMatcher.newGroupName = (string.IsNullOrEmpty(nameMatcher.newGroupName) ? StringTable.GetString2(199106) : nameMatcher.newGroupName);
								List<RecordItem> groups = PresentationArchive.GetInstance().GetGroups();
								List<RecordItem> list = groups;
								if (matcher == null)
								{
									matcher = nameMatcher.MatchesName;
								}
								// A new group is added only when no existing group matches the
								// name; otherwise the matching group is reused, so repeated
								// exports with the same name do not duplicate the group.
								int matchIndex = list.FindIndex(matcher);
								if (matchIndex == -1)
								{
									// If AddGroup returns an empty id, groupId keeps its old value
									// and groupCreated stays false.
									string newGroupId = PresentationArchive.GetInstance().AddGroup(nameMatcher.newGroupName, false);
									if (!string.IsNullOrEmpty(newGroupId))
									{
										groupId = newGroupId;
										groupCreated = true;
									}
								}
								else
								{
									// On later slides groupId is already set, so this branch runs
									// again only while the name box is visible and filled.
									groupId = list[matchIndex].Key;
								}
							}
							// The file path and its preview image are appended together, as
							// AddFilesWithProgress receives them as parallel lists.
							filePaths.Add(filePath);
							summaries.Add(slideSource.SaveLayoutImageToTempFile());
						}
					}
				}
				catch
				{
				}
				// An exception inside the loop ends it, and the files saved up to that point are
				// still added here in one batch.
				PresentationArchive.GetInstance().AddFilesWithProgress(filePaths, summaries, groupId, source.Name, new PresentationArchive.ProgressCallback(ShowExportProgress));
				PresentationArchive.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
				webBrowser.InvokeScript(StringTable.GetString2(199024), new object[0]);
				// A full browser refresh happens only when a group was created; otherwise the
				// script call alone updates the view.
				if (groupCreated)
				{
					webBrowser.RefreshWithOption(WebBrowserRefreshOption.Completely);
				}
				ShowGroupList(null, EventArgs.Empty);
				return;
			}
			// The counts are read from source only after the null check.
			if (source != null)
			{
				nameField.Text = source.TextNum.ToString();
				descriptionField.Text = source.PictureNum.ToString();
				// ValidateLayout takes the source by ref and may replace it; it runs only while
				// applyLayoutCheckBox is unchecked.
				if (!applyLayoutCheckBox.Checked)
				{
					LayoutPublisher.ValidateLayout(ref source);
				}
				// When lockAspectCheckBox is checked, a missing template file is regenerated
				// before saving.
				if (lockAspectCheckBox.Checked && !File.Exists(defaultLayoutName))
				{
					defaultLayoutName = CreateTemplateCopy();
				}
				statusLabel.Visible = true;
				System.Windows.Forms.Application.DoEvents();
				ValueItem item = (groupComboBox.SelectedItem == null) ? null : (groupComboBox.SelectedItem as ValueItem);
				string layoutPath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + StringTable.GetString2(199088);
				if ((bool)LayoutPublisher.SaveLayoutFile(source, layoutPath, StringTable.GetString2(143486)) && File.Exists(layoutPath))
				{
					Predicate<RecordItem> groupMatcher = null;
					GroupNameMatcherAlt altMatcher = new GroupNameMatcherAlt();
					string targetGroupId = (item == null) ? "" : ((RecordItem)item.ObjValue).Key;
					bool created = false;
					altMatcher.newGroupName = newGroupNameBox.Text;
					// Same group resolution as the Ctrl path, done once for a single file.
					if (string.IsNullOrEmpty(targetGroupId) || (newGroupNameBox.Visible && !string.IsNullOrEmpty(altMatcher.newGroupName)))
					{
						altMatcher.newGroupName = (string.IsNullOrEmpty(altMatcher.newGroupName) ? StringTable.GetString2(199106) : altMatcher.newGroupName);
						List<RecordItem> existingGroups = PresentationArchive.GetInstance().GetGroups();
						List<RecordItem> groupList = existingGroups;
						if (groupMatcher == null)
						{
							groupMatcher = altMatcher.MatchesNameAlt;
						}
						int foundIndex = groupList.FindIndex(groupMatcher);
						if (foundIndex == -1)
						{
							string createdGroupId = PresentationArchive.GetInstance().AddGroup(altMatcher.newGroupName, false);
							if (!string.IsNullOrEmpty(createdGroupId))
							{
								targetGroupId = createdGroupId;
								created = true;
							}
						}
						else
						{
							targetGroupId = groupList[foundIndex].Key;
						}
					}
					// Unlike the Ctrl path, a single file entry is added, with its preview image
					// created at the call.
					PresentationArchive.GetInstance().AddFileEntry(layoutPath, source.SaveLayoutImageToTempFile(), targetGroupId, source.Name, new PresentationArchive.ProgressCallback(ShowExportProgress));
					PresentationArchive.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Groups);
					webBrowser.InvokeScript(StringTable.GetString2(199024), new object[0]);
					if (created)
					{
						webBrowser.RefreshWithOption(WebBrowserRefreshOption.Completely);
					}
				}
				statusLabel.Visible = false;
				ShowGroupList(null, EventArgs.Empty);
			}
			System.Windows.Forms.Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowExportProgress(int count)
		{
			// Passed as the archive's ProgressCallback; the queue is pumped after each update so
			// the label repaints during long archive work.
			statusLabel.Text = string.Format(StringTable.GetString2(143548), count);
			System.Windows.Forms.Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowProgressCount(int count)
		{
			// Same pattern as ShowExportProgress, with a different format string.
			statusLabel.Text = string.Format(StringTable.GetString2(143574), count);
			System.Windows.Forms.Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyLayoutClick(object sender, EventArgs e)
		{
			// The comparison with dismissButton selects the usage event and whether the original
			// slide survives.
			bool isDismissButton = (SyvoMex.PocketControls.PaButton.PaStyleButton)sender == dismissButton;
			if (isDismissButton)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143600), StringTable.GetString2(60540), StringTable.GetString2(143610));
			}
			else
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143636), StringTable.GetString2(60540), StringTable.GetString2(143646));
			}
			// Ctrl re-renders every slide of the presentation instead of the selection.
			if (PowerPointHelpers.IsControlPressed())
			{
				ReapplyLayoutToAllSlides();
				return;
			}
			SmartLayoutSource source = BuildLayoutSource();
			if (source != null && PowerPointHelpers.HasSelectedSlides(null))
			{
				// PowerPoint collections are 1-based, so index 1 is the first selected slide.
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ExportOptions options = LayoutPublisher.ReadSlideLayout(slide, true);
				Slide renderedSlide;
				BaseResult result = LayoutPublisher.RenderSmartLayoutSlide(source, options, out renderedSlide, null);
				// The original slide is deleted only when rendering succeeds and the sender is not
				// dismissButton, so dismissButton keeps both slides.
				if ((bool)result && !isDismissButton)
				{
					slide.Delete();
				}
				// Options are released whether or not rendering succeeded.
				options.Release();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReapplyLayoutToAllSlides()
		{
			SmartLayoutSource source = BuildLayoutSource();
			if (source != null)
			{
				// Options for all existing slides are read first, and rendering happens in a
				// second loop over this dictionary.
				Dictionary<Slide, ExportOptions> slideOptions = new Dictionary<Slide, ExportOptions>();
				foreach (Slide slide in PowerPointHelpers.GetActivePresentation().Slides)
				{
					slideOptions.Add(slide, LayoutPublisher.ReadSlideLayout(slide, true));
				}
				// New slides go after the last one: with five slides they land at 6, 7, 8, 9 and
				// 10, and the originals are kept.
				int insertIndex = PowerPointHelpers.GetActivePresentation().Slides.Count + 1;
				foreach (KeyValuePair<Slide, ExportOptions> pair in slideOptions)
				{
					ExportOptions options = pair.Value;
					options.SetSlideIndex(insertIndex);
					Slide renderedSlide;
					LayoutPublisher.RenderSmartLayoutSlide(source, options, out renderedSlide, null);
					insertIndex++;
					options.Release();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCaptureSlideClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143672), StringTable.GetString2(60540), StringTable.GetString2(143682));
			SmartLayoutSource source = BuildLayoutSource();
			if (source != null && PowerPointHelpers.HasSelectedSlides(null))
			{
				PowerPointHelpers.GetActiveDocumentWindow();
				Presentation activePresentation = PowerPointHelpers.GetActivePresentation();
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ExportOptions options = LayoutPublisher.ReadSlideLayout(slide, true);
				string imagePath = "";
				Presentation workPresentation = null;
				// A preview is made only when the slide has at least one text or picture.
				if (options.GetTexts().Count > 0 || options.GetPictures().Count > 0)
				{
					// Rendering goes into the session's own presentation; the session is disposed
					// at the end of the block.
					using (PowerPointSession session = new PowerPointSession())
					{
						workPresentation = session.GetPresentation();
						BaseResult result = LayoutPublisher.ExportSlideImage(source, options, ref imagePath, workPresentation);
						if ((bool)result)
						{
							layoutPreview.ImageLocation = imagePath;
							// The previous preview file is deleted only after a new one succeeds,
							// so at most one preview stays on disk.
							if (!string.IsNullOrEmpty(lastExportPath))
							{
								File.Delete(lastExportPath);
							}
							lastExportPath = imagePath;
						}
						options.Release();
						// Focus returns to the user's PowerPoint window and slide after rendering
						// in the separate session.
						activePresentation.Application.Activate();
						slide.Select();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormLoad10(object sender, EventArgs e)
		{
			// Counts are refreshed only while isDirty is false.
			if (!isDirty)
			{
				RefreshCounts();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToggleInputsOnMouseClick(object sender, MouseEventArgs e)
		{
			// Each click flips both fields' Enabled state.
			nameField.Enabled = !nameField.Enabled;
			descriptionField.Enabled = !descriptionField.Enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadTemplatePresentation(object sender, EventArgs e)
		{
			if (!File.Exists(defaultLayoutName))
			{
				// CreateTemplateCopy returns an empty string on failure, which the next check uses
				// to skip opening.
				defaultLayoutName = CreateTemplateCopy();
			}
			if (!string.IsNullOrEmpty(defaultLayoutName))
			{
				// A presentation already open at that path is reused before a new one is opened.
				presentation = PowerPointHelpers.FindPresentationByPath(defaultLayoutName);
				if (presentation == null)
				{
					presentation = PowerPointHelpers.OpenPresentation(defaultLayoutName, false, false, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string CreateTemplateCopy()
		{
			bool saved = false;
			string templatePath = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + StringTable.GetString2(67636);
			// Without layoutSource, saved stays false and the method returns an empty string.
			if (layoutSource != null)
			{
				saved = layoutSource.SavePptxFile(templatePath);
			}
			if (saved && File.Exists(templatePath))
			{
				Presentation presentation = null;
				try
				{
					presentation = PowerPointHelpers.OpenPresentation(templatePath, false, false, false);
					PowerPointHelpers.SetPresentationTag(presentation, StringTable.GetString2(67716), StringTable.GetString2(57888));
					PowerPointHelpers.SetPresentationTag(presentation, StringTable.GetString2(67742), StringTable.GetString2(67768));
					// At 72 points per inch, 720 by 540 points is a 10 by 7.5 inch, 4:3 page.
					presentation.PageSetup.SlideWidth = 720f;
					presentation.PageSetup.SlideHeight = 540f;
					// The file is saved and closed so the copy on disk holds the tags and page
					// size.
					presentation.Save();
					presentation.Close();
				}
				catch
				{
					// On any failure, the presentation is closed if it was opened, and failure is
					// reported through the empty return value.
					if (presentation != null)
					{
						try
						{
							presentation.Close();
						}
						catch
						{
						}
					}
					saved = false;
				}
			}
			if (!saved)
			{
				return "";
			}
			return templatePath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCleanupClick(object sender, EventArgs e)
		{
			LayoutPublisher.ExportSlides();
		}
	}
}
