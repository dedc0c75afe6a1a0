/*
 * Event handlers for an export form that collects words or pictures plus a background image, then
 * triggers an export. Each handler first records a usage event through UsageTracker with
 * string-table keys, then changes shared form state: the image fields (CurrentImageType,
 * CurrentImagePath, ImageSourceKind, imageSize), the word and picture grids, or the colour
 * swatches. Several handlers then call OnExportClicked to refresh the result, but only when the
 * active view has items (ViewMode 0 checks wordItems, ViewMode 1 checks pictureItems) and the
 * image source is usable. The two apply handlers queue an export and, on failure, steer the user
 * by the result's Mark code.
 */
using App.ColorPalette;
using App.Common;
using Dialogs3;
using TaldeMex.PocketControls;
using PowerPointClipboard;
using PowerPointTools2;
using PowerPointWordCloud;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telemetry.Usage;
using TextEditing;

namespace Animation.Playlist
{
	internal partial class ExportForm : TitleBarForm
	{
		/// <summary>
		/// Lets the user pick one background image file, shrinks it if needed, shows it in
		/// PreviewBox and re-exports when the form is ready.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BrowseImageFile(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423630), StringTable.GetString2(60540), StringTable.GetString2(423640));
			string[] files = PowerPointHelpers.ShowOpenFileDialog(StringTable.GetString2(423672), false, StringTable.GetString2(423694));
			// Multi-select is off in the dialog call, so only files[0] is used; a null or empty
			// result skips everything.
			if (files != null && files.Length > 0)
			{
				try
				{
					string imagePath = files[0];
					FileInfo fileInfo = new FileInfo(imagePath);
					System.Drawing.Image image = System.Drawing.Image.FromFile(imagePath);
					System.Drawing.SizeF slideSize = PowerPointHelpers.GetSlideSize();
					// A file over 1048576 bytes, or an image whose pixel width or height exceeds
					// the values GetSlideSize returns, is replaced by a resized copy. For example,
					// a 2 MB photo is resized even if it fits the slide. The copy's path goes into
					// TempFiles.
					if (fileInfo.Length > 1048576L || image.Size.Width > slideSize.Width || image.Size.Height > slideSize.Height)
					{
						imagePath = SaveResizedImage(image, slideSize, false);
						TempFiles.Add(imagePath);
					}
					// Image.FromFile keeps the file locked until the image is disposed, so
					// disposal comes before the path is stored and shown again.
					image.Dispose();
					// Type 0 marks a file-based image (the later checks call File.Exists on it),
					// and ImageSourceKind 0 marks a browsed file, unlike the 2 used for slide
					// captures.
					CurrentImageType = 0;
					CurrentImagePath = imagePath;
					ImageSourceKind = 0;
					ShowImageFromFile(CurrentImagePath);
					imageSize = PreviewBox.Image.Size;
				}
				catch
				{
				}
				// This runs even if loading threw and was swallowed, so the inner test re-checks
				// the source: type 0 needs an existing file, type 1 a non-empty path.
				if ((ViewMode == 0 && wordItems.Count > 0) || (ViewMode == 1 && pictureItems.Count > 0))
				{
					if ((CurrentImageType == 0 && File.Exists(CurrentImagePath)) || (CurrentImageType == 1 && !string.IsNullOrEmpty(CurrentImagePath)))
					{
						OnExportClicked(null, EventArgs.Empty);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOnlineWords(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423748), StringTable.GetString2(60540), StringTable.GetString2(423758));
			// The download mark joins CaptionText, a separator string and ViewMode, so the words
			// and pictures views set different marks before the popup is placed under the button.
			HotkeyListener.SetDownloadMark(CaptionText + StringTable.GetString2(55952) + ViewMode.ToString());
			PositionPopupBelow(OnlineWordsButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CaptureSlidePreview(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423790), StringTable.GetString2(60540), StringTable.GetString2(423800));
			// Builds a unique temp file path from the temp folder, a GUID formatted with a
			// string-table format and a string-table suffix.
			string pathName = WordCloudHelper.GetTempFolder() + StringTable.GetString2(64546) + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + StringTable.GetString2(71862);
			System.Drawing.SizeF pptSlideSize = PowerPointHelpers.GetSlideSize();
			// Selected shapes take priority over selected slides; with neither selected, no file
			// is written and the warning below is shown.
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				PowerPointHelper2.ExportShapeRange(shapeRange, pathName, true);
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlideList()[0];
					int slideBackgroundColor = ShapeArranger.GetInstance().GetSlideBackgroundColor(slide);
					// When GetSlideBackgroundColor returns 16777215 or -1, a plain light-gray
					// bitmap is saved instead of exporting the slide.
					if (slideBackgroundColor == 16777215 || slideBackgroundColor == -1)
					{
						// Size is scaled by 96/72: a 960 × 540 slide size gives a 1280 × 720
						// bitmap; the export below uses the same scaling.
						using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap((int)(pptSlideSize.Width * 96f / 72f), (int)(pptSlideSize.Height * 96f / 72f)))
						{
							System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
							graphics.Clear(System.Drawing.Color.LightGray);
							bitmap.Save(pathName);
							graphics.Dispose();
						}
					}
					else
					{
						PowerPointHelper2.ExportSlideToFile(slide, pathName, (int)(pptSlideSize.Width * 96f / 72f), (int)(pptSlideSize.Height * 96f / 72f));
					}
				}
			}
			// File.Exists is the only success test for whichever branch ran above.
			if (File.Exists(pathName))
			{
				CurrentImageType = 0;
				CurrentImagePath = pathName;
				ImageSourceKind = 2;
				// The offset is reset to the origin for each new capture.
				ImageOffset = new System.Drawing.PointF(0f, 0f);
				ShowImageFromFile(CurrentImagePath);
				imageSize = PreviewBox.Image.Size;
				TempFiles.Add(pathName);
				// Only the file check is needed here because CurrentImageType was just set to 0.
				if (((ViewMode == 0 && wordItems.Count > 0) || (ViewMode == 1 && pictureItems.Count > 0)) && File.Exists(CurrentImagePath))
				{
					OnExportClicked(sender, e);
				}
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(423832), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportText(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423870), StringTable.GetString2(60540), StringTable.GetString2(423880));
			// Ctrl is sampled twice: once before the dialog, passed negated to FillWordList, and
			// once after it closes, passed to CountWords.
			bool controlPressed = PowerPointHelpers.IsControlPressed();
			TextEditDialog dialog = new TextEditDialog();
			DialogResult dr = dialog.ShowModalWithHook(null);
			// Any result other than OK abandons the import.
			bool canceled = dr != DialogResult.OK;
			if (!canceled)
			{
				Dictionary<string, int> wordCounts = WordCloudHelper.CountWords(dialog.EnteredText, dialog.OptionChecked, PowerPointHelpers.IsControlPressed());
				// An empty count dictionary leaves the word list unchanged and skips the export.
				bool noWords = wordCounts.Count <= 0;
				if (!noWords)
				{
					FillWordList(wordCounts, !controlPressed);
					if (((ViewMode == 0 && wordItems.Count > 0) || (ViewMode == 1 && pictureItems.Count > 0)) && ((CurrentImageType == 0 && File.Exists(CurrentImagePath)) || (CurrentImageType == 1 && !string.IsNullOrEmpty(CurrentImagePath))))
					{
						OnExportClicked(sender, e);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSelectedText(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423912), StringTable.GetString2(60540), StringTable.GetString2(423922));
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				// CountTextOccurrences builds the word list from the selected shapes' text; the
				// export then follows the same readiness test as the other handlers.
				CountTextOccurrences(shapeRange);
				if (((ViewMode == 0 && wordItems.Count > 0) || (ViewMode == 1 && pictureItems.Count > 0)) && ((CurrentImageType == 0 && File.Exists(CurrentImagePath)) || (CurrentImageType == 1 && !string.IsNullOrEmpty(CurrentImagePath))))
				{
					OnExportClicked(sender, e);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveSelectedWordRows(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423954), StringTable.GetString2(60540), StringTable.GetString2(423964));
			// Selected rows take precedence; only when none are selected is the current cell's row
			// removed instead.
			if (WordGrid.SelectedRows != null && WordGrid.SelectedRows.Count > 0)
			{
				DataGridViewSelectedRowCollection selectedRows = WordGrid.SelectedRows;
				foreach (DataGridViewRow selectedRow in selectedRows)
				{
					// The placeholder new row is skipped because DataGridView does not allow it to
					// be removed.
					if (!selectedRow.IsNewRow)
					{
						WordGrid.Rows.Remove(selectedRow);
					}
				}
				// Usage is recorded once per click here, even when every selected row was the
				// placeholder.
				TrackUsage(2);
			}
			else
			{
				if (WordGrid.CurrentCell != null)
				{
					DataGridViewRow row = WordGrid.Rows[WordGrid.CurrentCell.RowIndex];
					if (!row.IsNewRow)
					{
						WordGrid.Rows.Remove(row);
						TrackUsage(2);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BeginNewWordRow(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423992), StringTable.GetString2(60540), StringTable.GetString2(424002));
			try
			{
				// NewRowIndex is -1 when the grid has no placeholder row, and adding must be
				// allowed.
				if (WordGrid.NewRowIndex >= 0 && WordGrid.AllowUserToAddRows)
				{
					// With MaxWords 100 and 100 items, a last-selected new row gives limit 101, so
					// editing starts; without that selection the limit stays 100 and nothing
					// happens.
					int wordCount = wordItems.Count;
					// The limit MaxWords is raised by one while the placeholder new row is the
					// last selected row, so editing can start on it when the count is exactly at
					// the limit.
					int wordLimit = MaxWords + ((WordGrid.SelectedRows.Count > 0 && WordGrid.SelectedRows[WordGrid.SelectedRows.Count - 1].IsNewRow) ? 1 : 0);
					// Editing begins on the new row only while wordItems holds fewer items than
					// that limit.
					if (wordCount < wordLimit)
					{
						// Puts the current cell in the Name column of the new row, selects that
						// row and starts editing with the cell's text selected.
						WordGrid.CurrentCell = WordGrid[NameColumn.Index, WordGrid.NewRowIndex];
						WordGrid.Rows[WordGrid.NewRowIndex].Selected = true;
						WordGrid.BeginEdit(true);
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSelectedObjects(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424030), StringTable.GetString2(60540), StringTable.GetString2(424040));
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				// Each selected shape is passed to ReplaceShapeWithImage separately, with null as
				// the second argument.
				foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
				{
					ReplaceShapeWithImage(shape, null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddLocalPictures(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424072), StringTable.GetString2(60540), StringTable.GetString2(424082));
			AddImagesFromDialog(true, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveSelectedPictureRows(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424114), StringTable.GetString2(60540), StringTable.GetString2(424124));
			// Unlike word removal, there is no current-cell fallback, and usage is recorded
			// whenever SelectedRows is non-null, even if it is empty.
			if (PictureGrid.SelectedRows != null)
			{
				DataGridViewSelectedRowCollection selectedRows = PictureGrid.SelectedRows;
				foreach (DataGridViewRow selectedRow in selectedRows)
				{
					if (!selectedRow.IsNewRow)
					{
						PictureGrid.Rows.Remove(selectedRow);
					}
				}
				TrackUsage(2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOnlineIcons(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424152), StringTable.GetString2(60540), StringTable.GetString2(424162));
			// Same as the online words handler, but the mark starts with ExitKeyPrefix instead of
			// CaptionText.
			HotkeyListener.SetDownloadMark(ExitKeyPrefix + StringTable.GetString2(55952) + ViewMode.ToString());
			PositionPopupBelow(OnlineIconsButton);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPaletteColors(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424194), StringTable.GetString2(60540), StringTable.GetString2(424204));
			List<System.Drawing.Color> preSetColor = PaletteSelector.GetColors();
			// An empty palette changes no swatches; with Ctrl held the palette colours are
			// appended, otherwise they update the selected swatches.
			if (preSetColor.Count > 0)
			{
				if (PowerPointHelpers.IsControlPressed())
				{
					SwatchPanel.AddColors(preSetColor);
				}
				else
				{
					SwatchPanel.UpdateSelectedColors(preSetColor);
				}
			}
			// Whether or not colours changed, every swatch is reduced to its colour list and the
			// whole set is saved through SaveColorScheme.
			List<ColorPalettePanel.ColorSwatch> listElementColor = SwatchPanel.CopySwatches();
			List<List<System.Drawing.Color>> noticeColor = new List<List<System.Drawing.Color>>();
			foreach (ColorPalettePanel.ColorSwatch item in listElementColor)
			{
				noticeColor.Add(item.GetColors());
			}
			WordCloudHelper.SaveColorScheme(noticeColor);
		}

		/// <summary>
		/// Queues an export for the current view, passing true as the second argument; this
		/// argument is the only difference from ApplyAnimations.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyAnimationsWithNotice(object sender, EventArgs e)
		{
			PowerPointHelpers.RefreshLevel num = UpdateModeButtons(false);
			// RefreshLevel.None from UpdateModeButtons means no export is queued; a usage report
			// is sent and a separate usage event is recorded instead.
			if (num == PowerPointHelpers.RefreshLevel.None)
			{
				PowerPointHelpers.GetInstance().SendUsageReport();
				UsageTracker.GetInstance().Record(StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(113700));
			}
			else
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424236), StringTable.GetString2(60540), StringTable.GetString2(424246));
				// ViewMode 0 queues the word-cloud export; any other mode queues the slide export.
				BaseResult br = (ViewMode == 0) ? QueueWordCloudExport(false, true) : QueueSlideExport(false, true);
				// BaseResult converts to bool, and false means the queue failed, with br.Message
				// shown as a warning.
				bool flag = !(bool)br;
				if (flag)
				{
					MessageDisplay.Show2(br.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					// Mark codes pick the follow-up: 1000 calls NotifyStartup, 1001 selects tab
					// index 1, 1002 the options tab and 1003 the pictures tab; any other Mark only
					// shows the message.
					bool flag2 = br.Mark == 1000;
					if (flag2)
					{
						PowerPointHelpers.GetInstance().NotifyStartup();
					}
					else
					{
						bool flag3 = br.Mark == 1001;
						if (flag3)
						{
							MainTabs.SelectTabByIndex(1);
						}
						else
						{
							bool flag4 = br.Mark == 1002;
							if (flag4)
							{
								MainTabs.SelectTab(OptionsTab);
							}
							else
							{
								bool flag5 = br.Mark == 1003;
								if (flag5)
								{
									MainTabs.SelectTab(PicturesTab);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as ApplyAnimationsWithNotice, but passes false as the second argument to both
		/// queue methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyAnimations(object sender, EventArgs e)
		{
			PowerPointHelpers.RefreshLevel num = UpdateModeButtons(false);
			if (num == PowerPointHelpers.RefreshLevel.None)
			{
				PowerPointHelpers.GetInstance().SendUsageReport();
				UsageTracker.GetInstance().Record(StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(57762), StringTable.GetString2(113700));
			}
			else
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(424236), StringTable.GetString2(60540), StringTable.GetString2(424246));
				BaseResult br = (ViewMode == 0) ? QueueWordCloudExport(false, false) : QueueSlideExport(false, false);
				bool flag = !(bool)br;
				if (flag)
				{
					MessageDisplay.Show2(br.Message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					bool flag2 = br.Mark == 1000;
					if (flag2)
					{
						PowerPointHelpers.GetInstance().NotifyStartup();
					}
					else
					{
						bool flag3 = br.Mark == 1001;
						if (flag3)
						{
							MainTabs.SelectTabByIndex(1);
						}
						else
						{
							bool flag4 = br.Mark == 1002;
							if (flag4)
							{
								MainTabs.SelectTab(OptionsTab);
							}
							else
							{
								bool flag5 = br.Mark == 1003;
								if (flag5)
								{
									MainTabs.SelectTab(PicturesTab);
								}
							}
						}
					}
				}
			}
		}
	}
}
