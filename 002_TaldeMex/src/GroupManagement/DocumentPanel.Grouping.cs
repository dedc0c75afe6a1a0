/*
 * Handles the panel's grouping actions: publishing selected PowerPoint slides as layout files into
 * a group, listing groups, applying a chosen layout, and clearing unreferenced files from the
 * archive folder. Every archive call goes through the PresentationArchive singleton, and the
 * form's currentSlide field supplies both the group id and the selected resource. Modifier keys
 * read at click time choose between branches. While long loops run, the status label is updated
 * and Application.DoEvents is called so the label repaints on the UI thread. After publishing, the
 * archive's shape section is invalidated before the embedded page is told to refresh.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Office.ShapeXml.Base;
using TaldeMex.PersonalSmartLayout;
using TaldeMex.PocketUIDlgs.PocketFlash;
using RecordModels;
using ItemModels;
using SlideArchiveTools;
using Dialogs3;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace GroupManagement
{
    internal partial class DocumentPanel : App.Common.TitleBarForm
    {
        /// <summary>
        /// With Ctrl held, publishes every selected slide as a layout file into a group. Without
        /// Ctrl, it switches to the main panel with the current group preselected and starts the
        /// import-from-slide flow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGroupSlidesClick(object sender, EventArgs e)
        {
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                List<Slide> selectedSlides = PowerPointTools2.PowerPointHelpers.GetSelectedSlideList();
                bool groupCreated = false;
                // With no current slide, the group id is empty. That later forces the new-group
                // branch for every published slide.
                string grpId = currentSlide != null ? currentSlide.curDataType : "";
                List<RecordItem> groups = PresentationArchive.GetInstance().GetGroups();
                // The display name comes from the group record whose key matches grpId. It stays
                // empty when no record matches, and then published layouts keep the names the
                // parser gave them.
                string groupName = (groups.Find((RecordItem x) => x.Key == grpId) != null) ? groups.Find((RecordItem x) => x.Key == grpId).Value : "";
                // The numeric suffix starts at the group's current shape count. For example, a
                // group holding 3 shapes names the next layouts with suffixes 3, 4 and so on.
                int nextIndex = 1;
                if (!string.IsNullOrEmpty(grpId))
                {
                    List<PageEntry> groupShapes = PresentationArchive.GetInstance().GetShapesByGroup(grpId);
                    if (groupShapes != null && groupShapes.Count > 0)
                    {
                        nextIndex = groupShapes.Count;
                    }
                }
                List<Slide> skippedSlides = new List<Slide>();
                int publishedCount = 0;
                try
                {
                    statusLabel.Visible = true;
                    statusLabel.Text = "准备发布...";
                    Application.DoEvents();
                    foreach (Slide slide in selectedSlides)
                    {
                        // An exception on one slide abandons only that slide. It is counted
                        // neither as published nor as skipped, and the loop moves on.
                        try
                        {
                            slide.Select();
                            // Each slide pauses for one second after being selected and before
                            // being parsed, so publishing N slides takes at least N seconds.
                            Thread.Sleep(1000);
                            Application.DoEvents();
                            statusLabel.Text = $"正在发布第{selectedSlides.IndexOf(slide) + 1}/{selectedSlides.Count}页...";
                            Application.DoEvents();
                            SmartLayoutSource smartLayoutSource = SmartLayoutExport.LayoutPublisher.ParseSlideToSmartLayout(slide, null, false);
                            string layoutName = "";
                            if (!string.IsNullOrEmpty(groupName))
                            {
                                // The suffix is consumed even if the slide is skipped below, so
                                // the numbers can have gaps.
                                int index = nextIndex++;
                                layoutName = groupName + index;
                                smartLayoutSource.Name = layoutName;
                            }
                            // A slide is skipped when it has no text and fewer than two pictures.
                            // For example, 0 texts with 1 picture is skipped, while 0 texts with 2
                            // pictures is published.
                            if (smartLayoutSource.TextNum == 0 && smartLayoutSource.PictureNum < 2)
                            {
                                skippedSlides.Add(slide);
                            }
                            else
                            {
                                // The count rises before saving, so a failed save still counts as
                                // published in the final message.
                                publishedCount++;
                                string layoutFile = SmartLayoutExport.LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + ".pptslide";
                                bool? saved = SmartLayoutExport.LayoutPublisher.SaveLayoutFile(smartLayoutSource, layoutFile, "1+");
                                // Upload happens only when the save reported true and the file
                                // exists on disk. A null or false result silently drops the slide.
                                if (saved==true && File.Exists(layoutFile))
                                {
                                    string newGroupName = newGroupNameBox.Text;
                                    // A new group is only considered when no group is selected or
                                    // the new-group box is visible and filled; an empty name falls
                                    // back to the default group name. When a group with that name
                                    // already exists, its id is used.
                                    if (string.IsNullOrEmpty(grpId) || (newGroupNameBox.Visible && !string.IsNullOrEmpty(newGroupName)))
                                    {
                                        newGroupName = (string.IsNullOrEmpty(newGroupName) ? "智能版式" : newGroupName);
                                        List<RecordItem> existingGroups = PresentationArchive.GetInstance().GetGroups();
                                        // Groups are matched by display name, not key, and the
                                        // first match wins if names repeat.
                                        int existingIndex = existingGroups.FindIndex((RecordItem x) => x.Value == newGroupName);
                                        if (existingIndex == -1)
                                        {
                                            string newGroupId = PresentationArchive.GetInstance().AddGroup(newGroupName, false);
                                            if (!string.IsNullOrEmpty(newGroupId))
                                            {
                                                // Because grpId is replaced here, later slides in
                                                // the same run skip group creation unless the
                                                // new-group box is visible and filled.
                                                grpId = newGroupId;
                                                groupCreated = true;
                                            }
                                        }
                                        else
                                        {
                                            grpId = existingGroups[existingIndex].Key;
                                        }
                                    }
                                    statusLabel.Text = "准备上传文件...";
                                    Application.DoEvents();
                                    string layoutInfo = smartLayoutSource.SaveLayoutImageToTempFile();
                                    statusLabel.Text = "上传文件...";
                                    Application.DoEvents();
                                    // The layout file, its preview image, the resolved group id
                                    // and the layout name are sent together. The name is empty
                                    // when the group had no display name.
                                    PresentationArchive.GetInstance().AddFileEntry(layoutFile, layoutInfo, grpId, layoutName, new PresentationArchive.ProgressCallback(ShowExportProgress));
                                }
                            }
                        }
                        catch (SystemException)
                        {
                        }
                    }
                }
                catch
                {
                }
                statusLabel.Text = "刷新列表...";
                Application.DoEvents();
                // The cached shape list is invalidated first so the page script reads fresh
                // entries. A full browser reload follows only when a new group was added.
                PresentationArchive.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
                webBrowser.InvokeScript("refreshLayoutPage", new object[0]);
                if (groupCreated)
                {
                    webBrowser.RefreshWithOption(WebBrowserRefreshOption.Completely);
                }
                statusLabel.Text = "刷新列表成功...";
                Application.DoEvents();
                statusLabel.Visible = false;
                Application.DoEvents();
                if (skippedSlides.Count > 0)
                {
                    // Skipped slides are left selected so the user can see which pages were not
                    // published.
                    PowerPointTools2.PowerPointHelpers.ToSlideRange(skippedSlides).Select();
                    Application.DoEvents();
                }
                MessageDisplay.Show2($"已发布：{publishedCount}, 跳过：{skippedSlides.Count}页", this, "", MessageDisplay.MessageButtons.OK,  true, true, "", "确定", -1, false, "", false, MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            listPanel.Visible = false;
            mainPanel.Visible = true;
            // The combo items wrap RecordItem values. The first item whose key equals the current
            // slide's data type is selected.
            foreach (object comboItem in groupComboBox.Items)
            {
                if (currentSlide.curDataType == ((RecordItem)((AnimationModels.ValueItem)comboItem).ObjValue).Key)
                {
                    groupComboBox.SelectedItem = comboItem;
                    break;
                }
            }
            OnImportFromSlideClicked(null, EventArgs.Empty);
        }

        /// <summary>
        /// Switches to the list panel and appends one combo entry per archived group, selecting the
        /// first. Items are added without clearing earlier ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowGroupList(object sender, EventArgs e)
        {
            listPanel.Visible = true;
            mainPanel.Visible = false;
            List<RecordItem> groups = PresentationArchive.GetInstance().GetGroups();
            if (groups != null && groups.Count > 0)
            {
                foreach (RecordItem group in groups)
                {
                    groupComboBox.Items.Add(new AnimationModels.ValueItem(group, group.Value, null));
                }
                groupComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Ctrl+Shift+Alt deletes files in the archive base folder that no shape entry references.
        /// Otherwise it applies the selected layout, optionally after arranging shapes or splitting
        /// elements depending on the modifiers held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyLayoutOrClean(object sender, EventArgs e)
        {
            bool ctrlPressed = PowerPointTools2.PowerPointHelpers.IsControlPressed();
            bool shiftPressed = PowerPointTools2.PowerPointHelpers.IsShiftPressed();
            bool altPressed = PowerPointTools2.PowerPointHelpers.IsAltPressed();
            if (ctrlPressed && shiftPressed && altPressed)
            {
                string basePath = PresentationArchive.GetInstance().GetBasePath();
                if (Directory.Exists(basePath))
                {
                    List<PageEntry> shapes = PresentationArchive.GetInstance().GetShapes();
                    List<string> keptFiles = new List<string>();
                    foreach (PageEntry entry in shapes)
                    {
                        // Both the subtitle file and the source file of each entry count as
                        // referenced when they exist. The kept path has "/json" removed before it
                        // is stored.
                        string filePath = SlideAnimation.SlideAnimator.CombinePath(basePath, entry.Subtitle);
                        if (File.Exists(filePath))
                        {
                            keptFiles.Add(filePath.Replace("/json", ""));
                        }
                        filePath = SlideAnimation.SlideAnimator.CombinePath(basePath, entry.Source);
                        if (File.Exists(filePath))
                        {
                            keptFiles.Add(filePath.Replace("/json", ""));
                        }
                    }
                    DirectoryInfo directoryInfo = new DirectoryInfo(basePath);
                    // Only files directly in the base folder are examined, and subfolders are left
                    // untouched.
                    List<FileInfo> files = directoryInfo.GetFiles().ToList();
                    List<string> orphanFiles = new List<string>();
                    foreach (FileInfo file in files)
                    {
                        // Matching is an exact, case-sensitive string comparison against the kept
                        // paths. Any path difference means the file is deleted.
                        if (keptFiles.IndexOf(file.FullName) == -1)
                        {
                            orphanFiles.Add(file.FullName);
                        }
                    }
                    foreach (string orphanFile in orphanFiles)
                    {
                        try
                        {
                            // Delete failures, such as a locked file, are ignored and the
                            // remaining files are still processed.
                            File.Delete(orphanFile);
                        }
                        catch
                        {
                        }
                    }
                }
                return;
            }
            if (currentSlide.SelectedResource != null)
            {
                bool splitElement = false;
                List<Shape> arrangedShapes = null;
                // The order of checks matters: Ctrl+Alt arranges all slides, Ctrl+Shift arranges
                // the selected shapes, and Ctrl alone only sets the split flag. The all-three case
                // has already returned above.
                if (ctrlPressed && altPressed)
                {
                    arrangedShapes = SlideTools.AnimationForm.GetInstance().ArrangeSlideRange(PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides.Range(), 4, 20, 10, false);
                }
                else if (ctrlPressed && shiftPressed)
                {
                    arrangedShapes = SlideTools.AnimationForm.GetInstance().ArrangeSelectedShapes(4, 20, 10, false);
                }
                else if (ctrlPressed)
                {
                    splitElement = true;
                }
                Slide slide = null;
                if (arrangedShapes != null && arrangedShapes.Count > 0)
                {
                    // The slide holding the first arranged shape is selected before navigation and
                    // then deleted afterwards, once the layout has been applied.
                    slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(arrangedShapes[0]);
                    slide.Select();
                }
                PresentationArchive.GetInstance().NavigateToEntry(currentSlide.SelectedResource.ResourceId, splitElement);
                if (slide != null)
                {
                    slide.Delete();
                }
            }
            else
            {
                MessageDisplay.Show2("请先选择版式文件....", this, "", MessageDisplay.MessageButtons.OK,  true, true, "", "确定", -1, false, "", false, MessageDisplay.MessageIcon.Information, "", false);
            }
        }

        /// <summary>
        /// Shows an upload percentage in the status label and pumps messages so the change is
        /// visible during blocking work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowProgress(float percent)
        {
            statusLabel.Text = $"当前上传进度：{percent}%...";
            Application.DoEvents();
        }
    }
}
