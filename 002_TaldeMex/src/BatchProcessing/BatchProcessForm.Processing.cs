using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using App.Animation.Shared;
using Dialogs3;
using EffectPanels;
using Resources3;
using SlideEffects2;
using SlideExport;
using WebViewBase;

namespace BatchProcessing
{
    internal partial class BatchProcessForm : BrowserHostControl
    {
        /// <summary>
        /// Hooks the lists, combo boxes, upload progress, the overlay's cancel area and the
        /// PowerPoint selection to their handlers. Called once from the constructor, after the
        /// designer controls exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLayout()
        {
            this.itemListView.add_ItemsChanged(new EventHandler(this.UpdateUploadButtonState));
            this.itemListView.add_SelectionChanged(new EventHandler(this.OnRefreshRequested));
            this.itemNotifier.SelectionChanged += this.OnItemSelected;
            this.topLevelCombo.SelectedIndexChanged += this.OnTypeSelectionChanged;
            this.altTypeComboBox.SelectedIndexChanged += this.OnSubTypeSelectionChanged;
            SlideExporter.AddProgress(new EventHandler<SlideExporter.ProgressEventArgs>(this.OnPanelDataReceived));
            this.logger.AddClickHandler(new EventHandler(this.OnCancelClicked));
            AnimationStore.CurrentAnimation.Application.WindowSelectionChange += this.UpdateSelectionState;
        }

        /// <summary>
        /// Shows the photo list after an import: upload follows whether the list holds entries,
        /// and the editor fields show the selected photos.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowImportedItems()
        {
            this.itemListView.RefreshLayout();
            this.uploadButton.Enabled = this.itemListView.GetPhotos().Count > 0;
            this.ShowSelectedEntries(this.itemListView.GetSelectedPhotos());
        }

        /// <summary>
        /// The effect-list counterpart of StartProcessing: the records attached to the effect
        /// items are uploaded by the same worker, and importProgress 1 leads back to the effects
        /// view afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitChanges()
        {
            if (isBusy)
            {
                return;
            }
            cancelRequested = false;
            ApplyEdits();
            pendingEntries = new List<SlideEntry>();
            foreach (EffectListPanel.EffectItem item in itemNotifier.GetItems())
            {
                SlideEntry entry = item.Tag as SlideEntry;
                if (entry != null)
                {
                    pendingEntries.Add(entry);
                }
            }
            if (pendingEntries.Count <= 0)
            {
                return;
            }
            Thread thread = new Thread(ProcessItems);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            importProgress = 1;
            CaptureSnapshot();
            thread.Start();
        }

        /// <summary>
        /// Worker of StartProcessing and CommitChanges: uploads pendingEntries one by one until
        /// the list ends or cancel is requested, keeping every result and the entries that went
        /// up, then finishes on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessItems()
        {
            isBusy = true;
            completedItems = new List<SlideEntry>();
            results = new List<SyvoMex.BaseResult>();
            try
            {
                int done = 0;
                foreach (SlideEntry entry in pendingEntries)
                {
                    if (cancelRequested)
                    {
                        break;
                    }
                    SyvoMex.BaseResult result = SlideExporter.UploadSlideRecord(entry);
                    results.Add(result);
                    if (result.IsSucessed)
                    {
                        completedItems.Add(entry);
                    }
                    done++;
                    logger.SetProgress(done * 100 / pendingEntries.Count);
                }
            }
            catch
            {
            }
            finally
            {
                isBusy = false;
                if (IsHandleCreated)
                {
                    BeginInvoke(new Action(FinishProcessing));
                }
            }
        }

        /// <summary>
        /// Drops the uploaded entries from the list they came from, hides the overlay, shows the
        /// server's message of the first failed upload, and opens the progress view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishProcessing()
        {
            foreach (SlideEntry entry in completedItems)
            {
                if (importProgress == 0)
                {
                    itemListView.RemovePhoto(entry);
                }
                else
                {
                    foreach (EffectListPanel.EffectItem item in itemNotifier.GetItems())
                    {
                        if (item.Tag == entry)
                        {
                            itemNotifier.RemoveItem(item, false);
                            break;
                        }
                    }
                }
                SlideExporter.DeleteRecordFiles(entry);
            }
            itemNotifier.RefreshItems();
            HideOverlay();
            foreach (SyvoMex.BaseResult result in results)
            {
                if (!result.IsSucessed)
                {
                    MessageDisplay.Show2(result.Message, null, StringTable.GetString2(58852), MessageDisplay.MessageButtons.Hand, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                    break;
                }
            }
            SetViewMode(EditorState.Progress, true);
        }
    }
}
