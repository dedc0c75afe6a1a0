/*
 * Event handlers for a group-management panel that work on the shared PresentationArchive
 * singleton and refresh an embedded web browser view. OpenDocument branches on which modifier keys
 * are held: Alt exports a decoded copy of the archive file, Control alone imports a file, Control
 * with Shift merges duplicate groups, and no modifier exports every group. UpdatePreview swaps
 * slide images between two picture boxes, moving the previous preview into the slot box. Other
 * handlers reselect slides, toggle smart layout shape flags from the Control key, restyle a hover
 * label, start a window drag and dispose designer components.
 */
using App.Common;
using RegistryAccess;
using XmlDom;
using RecordModels;
using ItemModels;
using SlideArchiveTools;
using PowerPointClipboard;
using NativeAccessibility;
using SyvoMex;
using AnimationModels;
using PowerPointTools2;
using Office.ShapeXml.Base;
using Resources3;
using Dialogs3;
using TaldeMex.PersonalSmartLayout;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace GroupManagement
{
	internal partial class DocumentPanel : TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenDocument(object sender, EventArgs e)
		{
			RegistryHelper registryHelper = RegistryHelper.GetInstance();
			// Branch order matters: Alt is tested first, so Alt wins over Control or Shift; the
			// else-if then covers every case except Control and Shift held together.
			if (PowerPointHelpers.IsAltPressed())
			{
				string sourcePath = PresentationArchive.GetInstance().FilePath;
				// The archive path has one substring replaced to find a companion file; nothing
				// happens if that file is absent.
				sourcePath = sourcePath.Replace(StringTable.GetString2(199286), StringTable.GetString2(64546));
				if (File.Exists(sourcePath))
				{
					EncryptedXmlDocument document = new EncryptedXmlDocument();
					try
					{
						// Any exception while loading, saving or starting processes lands in the
						// empty catch, so this branch ends quietly on failure.
						document.Load(sourcePath);
						if (document != null)
						{
							string targetPath = PowerPointHelper2.GetTempSubFolder(StringTable.GetString2(199356)) + Path.GetFileName(sourcePath);
							if (File.Exists(targetPath))
							{
								// An existing file of the same name is first copied to a name
								// prefixed with the current tick count, so each earlier export
								// stays in the temp subfolder before the target is replaced.
								string backupPath = PowerPointHelper2.GetTempSubFolder(StringTable.GetString2(199356)) + DateTime.Now.Ticks.ToString() + StringTable.GetString2(55952) + Path.GetFileName(sourcePath);
								File.Copy(targetPath, backupPath, true);
								File.Delete(targetPath);
							}
							document.SaveBaseToFile(targetPath);
							if (File.Exists(targetPath))
							{
								// Two processes are started with the same argument prefix, one for
								// the saved copy and one for the source file.
								Process.Start(StringTable.GetString2(63376), StringTable.GetString2(199380) + targetPath);
								Process.Start(StringTable.GetString2(63376), StringTable.GetString2(199380) + sourcePath);
							}
						}
					}
					catch
					{
					}
				}
			}
			else if (!PowerPointHelpers.IsControlPressed() || !PowerPointHelpers.IsShiftPressed())
			{
				if (PowerPointHelpers.IsControlPressed())
				{
					System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
					openFileDialog.Filter = StringTable.GetString2(199400);
					openFileDialog.FilterIndex = 1;
					openFileDialog.Multiselect = false;
					openFileDialog.Title = StringTable.GetString2(199462);
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						// The label is shown and DoEvents is called so it can paint before the
						// blocking import; ShowProgress receives progress callbacks meanwhile.
						statusLabel.Visible = true;
						Application.DoEvents();
						statusLabel.Text = StringTable.GetString2(199482);
						PresentationArchive.GetInstance().ImportFile(openFileDialog.FileName, "", "", true, 1, new AnimationStoreBase.ProgressCallback(ShowProgress));
						statusLabel.Visible = false;
						Application.DoEvents();
					}
					// The script call and full refresh run even when the dialog is cancelled.
					webBrowser.InvokeScript(StringTable.GetString2(199024), new object[0]);
					webBrowser.RefreshWithOption(WebBrowserRefreshOption.Completely);
				}
				else
				{
					string exePath = registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(73550));
					string dataFolder = registryHelper.GetValue(Registry.CurrentUser, StringTable.GetString2(124338), StringTable.GetString2(199502));
					// Export needs both registry values under the current user: an existing file
					// path and an existing folder; otherwise only an error message is shown.
					if (File.Exists(exePath) && Directory.Exists(dataFolder))
					{
						System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
						saveFileDialog.Filter = StringTable.GetString2(199400);
						saveFileDialog.FilterIndex = 1;
						saveFileDialog.Title = StringTable.GetString2(199522);
						if (saveFileDialog.ShowDialog() == DialogResult.OK)
						{
							List<RecordItem> groups = PresentationArchive.GetInstance().GetGroups();
							// Every group returned by GetGroups is exported, mapped to ids through
							// GetGroupId; only an S_OK result gives the success message and starts
							// a process on the saved file.
							if (PresentationArchive.GetInstance().ExportGroups(saveFileDialog.FileName, groups.Select(GetGroupId).ToList()) == HRESULT.S_OK)
							{
								MessageDisplay.Show2(StringTable.GetString2(199544), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.current, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, showno: false, StringTable.GetString2(55914), showtip: false, MessageDisplay.MessageIcon.Choice_AA001, "", false);
								Process.Start(StringTable.GetString2(63376), StringTable.GetString2(199380) + saveFileDialog.FileName);
							}
							else
							{
								MessageDisplay.Show2(StringTable.GetString2(199562), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.current, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, showno: false, StringTable.GetString2(55914), showtip: false, MessageDisplay.MessageIcon.Choice_AA001, "", false);
							}
						}
					}
					else
					{
						MessageDisplay.Show2(StringTable.GetString2(199584), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.current, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, showno: false, StringTable.GetString2(55914), showtip: false, MessageDisplay.MessageIcon.Choice_AA001, "", false);
					}
				}
			}
			else
			{
				List<RecordItem> allGroups = PresentationArchive.GetInstance().GetGroups();
				// Reversing makes the last group in archive order the one that is kept. For groups
				// A, B, A2 where MatchesGroup pairs A with A2, the loop sees A2, B, A; A2 and B
				// are stored, then A matches A2, its shapes are renamed to A2's key and A is
				// queued for removal.
				allGroups.Reverse();
				Dictionary<RecordItem, List<PageEntry>> groupShapes = new Dictionary<RecordItem, List<PageEntry>>();
				List<string> duplicateIds = new List<string>();
				foreach (RecordItem grp in allGroups)
				{
					GroupContext context = new GroupContext();
					context.Group = grp;
					List<PageEntry> shapes = PresentationArchive.GetInstance().GetShapesByGroup(grp.Key);
					if (groupShapes.Count > 0)
					{
						List<RecordItem> keys = groupShapes.Keys.ToList();
						// Only groups already stored are searched, so the first group of each
						// matching set is always stored.
						int index = keys.FindIndex(context.MatchesGroup);
						if (index != -1)
						{
							// Shapes are renamed only when the duplicate owns some; the duplicate
							// is queued for removal either way.
							if (shapes != null && shapes.Count > 0)
							{
								PresentationArchive.GetInstance().RenameShape(grp.Key, keys[index].Key);
							}
							duplicateIds.Add(grp.Key);
						}
						else
						{
							groupShapes.Add(grp, shapes);
						}
					}
					else
					{
						groupShapes.Add(grp, shapes);
					}
				}
				// Removal waits until every group has been scanned, so renames are done before any
				// group is dropped.
				if (duplicateIds.Count > 0)
				{
					foreach (string groupId in duplicateIds)
					{
						PresentationArchive.GetInstance().RemoveGroup(groupId);
					}
				}
				webBrowser.InvokeScript(StringTable.GetString2(199024), new object[0]);
				webBrowser.RefreshWithOption(WebBrowserRefreshOption.Completely);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatePreview(object sender, EventArgs e)
		{
			if (currentSlide.SelectedResource != null)
			{
				// ExtractSlideText returns a file path; the preview changes only if that file
				// exists.
				string imagePath = PresentationArchive.GetInstance().ExtractSlideText(currentSlide.SelectedResource.ResourceId);
				if (File.Exists(imagePath))
				{
					// When a previous preview image and file exist, that image is handed to the
					// slot box and its file deletion is tried, with any deletion error ignored.
					if (File.Exists(currentImagePath) && previewPicture.Image != null)
					{
						slotPicture.Image.Dispose();
						try
						{
							File.Delete(currentImagePath);
						}
						catch
						{
						}
						slotPicture.Image = previewPicture.Image;
						slotPicture.SizeMode = PictureBoxSizeMode.Zoom;
					}
					// The new path is stored so the next call can delete this file in turn.
					currentImagePath = imagePath;
					previewPicture.Image = Image.FromFile(imagePath);
					previewPicture.SizeMode = PictureBoxSizeMode.Zoom;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnVisibleRepaint(object sender, EventArgs e)
		{
			if (base.Visible)
			{
				// Repainting the cancel button is limited to the case where the form is visible.
				cancelButton.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteSelectedResource(object sender, EventArgs e)
		{
			if (currentSlide.SelectedResource != null)
			{
				// Removes the selected resource from the archive and runs the browser script
				// without a full refresh.
				PresentationArchive.GetInstance().RemoveShapeById(currentSlide.SelectedResource.ResourceId);
				webBrowser.InvokeScript(StringTable.GetString2(199024), new object[0]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenSourceFile(object sender, EventArgs e)
		{
			// Selects the slide for previousResourceId; OnSourceMouseClick does the same for mouse
			// clicks.
			PresentationArchive.GetInstance().SelectSlide(previousResourceId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSourceMouseClick(object sender, MouseEventArgs e)
		{
			PresentationArchive.GetInstance().SelectSlide(previousResourceId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshDetails(object sender, EventArgs e)
		{
			newGroupNameBox.Text = "";
			// The combo box selection must be a ValueItem, whose StrText becomes the details text.
			detailsText.Text = (groupComboBox.SelectedItem as ValueItem).StrText;
			// The prefix is added only when the tree has exactly one root node with no children
			// and the description field equals a fixed table string.
			if (shapeTree.Nodes.Count == 1 && shapeTree.Nodes[0].Nodes.Count == 0 && descriptionField.Text == StringTable.GetString2(57762))
			{
				detailsText.Text = StringTable.GetString2(199052) + detailsText.Text;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartWindowDrag(object sender, MouseEventArgs e)
		{
			// Mouse capture is released before the system command is sent to the form's own handle
			// with a fixed parameter, so the form can be dragged from this control.
			NativeMethods.ReleaseCapture();
			NativeMethods.SendMessage(base.Handle, (int)WindowMessages.MessageId.WM_SYSCOMMAND, 61458, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowHoverStyle(object sender, EventArgs e)
		{
			hoverLabel.ForeColor = Color.Blue;
			hoverLabel.Font = new Font(hoverLabel.Font.FontFamily, hoverLabel.Font.Size, FontStyle.Bold | FontStyle.Underline);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNormalStyle(object sender, EventArgs e)
		{
			// Restores the non-hover look: a fixed orange-red colour and bold without underline.
			hoverLabel.ForeColor = Color.FromArgb(235, 94, 71);
			hoverLabel.Font = new Font(hoverLabel.Font.FontFamily, hoverLabel.Font.Size, FontStyle.Bold);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToggleDetailsVisibility(object sender, MouseEventArgs e)
		{
			// Each click flips the visibility of the new group name box.
			newGroupNameBox.Visible = !newGroupNameBox.Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenExportPath(object sender, MouseEventArgs e)
		{
			// Unlike OpenSourceFile, this selects the slide for currentResourceId.
			PresentationArchive.GetInstance().SelectSlide(currentResourceId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPictureFlags(object sender, EventArgs e)
		{
			// The Control key state is the value written: held sets the flag on every shape, not
			// held clears it.
			bool enabled = PowerPointHelpers.IsControlPressed();
			if (layoutSource != null)
			{
				foreach (SmartLayoutShape smartShape in layoutSource.SmartShapes)
				{
					smartShape.IsPictureShape = enabled;
				}
				// The layout is recounted after the flags change and then reloaded so the panel
				// shows the new counts.
				layoutSource.ReCountSmartLayout();
				LoadSource(layoutSource);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTextFlags(object sender, EventArgs e)
		{
			// Same pattern as ApplyPictureFlags, but for the text flag of each smart shape.
			bool enabled = PowerPointHelpers.IsControlPressed();
			if (layoutSource != null)
			{
				foreach (SmartLayoutShape smartShape in layoutSource.SmartShapes)
				{
					smartShape.IsTextShape = enabled;
				}
				layoutSource.ReCountSmartLayout();
				LoadSource(layoutSource);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit dispose, never from a finalizer
			// call, and the base form is always disposed afterwards.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
