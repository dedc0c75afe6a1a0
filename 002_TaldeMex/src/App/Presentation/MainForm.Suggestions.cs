/*
 * Backs the part of the main form that edits slide colours and pictures and offers keyword
 * suggestions for a library search. Every document edit goes through PrepareForChange, then a call
 * on the SlideAnimator singleton, then SaveAndRefresh. The isBusy flag is shared by
 * SyncColorSwatches and OnSwatchColorChanged, so swatch values pushed from the document are not
 * written back to it. Suggestions are fetched on a pool thread through a delegate's BeginInvoke,
 * and the links are laid out on the form's thread through Invoke. Usage events are recorded
 * through UsageTracker with keys taken from StringTable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using SyvoMex;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Resources;
using ButtonImages;
using ButtonControls2;
using Dialogs3;
using App.Common;
using WindowKind;
using SlideAnimation;
using StyledTabControls;
using App.Layout;
using App.Controls;
using App.Animation.Shared;
using Conversion;
using PanelModules;
using WebPanelModules;
using Layout;
using Telemetry.Usage;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;

namespace App.Presentation
{
    internal partial class MainForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPictureButtonClicked(object sender, EventArgs e)
        {
            // Usage is recorded before any check, so the event is logged even when nothing ends up
            // being applied.
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(154114), StringTable.GetString2(153470), StringTable.GetString2(154124));

            var sm = sender as RoundedButton;
            if (sm != null)
            {
                var buttonSettings = sm.Tag as SlideAnimator.ShapeEntry;
                // Three things are needed before anything is applied: an open document, a
                // ShapeEntry in the button's Tag, and a shape with a non-empty name.
                if (currentDocument != null && buttonSettings != null && buttonSettings.PowerPointShape.Name != "")
                {
                    var uipath = new List<string>();
                    // With Ctrl held, file paths are taken from the clipboard first.
                    if (PowerPointHelpers.IsControlPressed())
                    {
                        uipath = PowerPointHelper2.GetClipboardFilePaths();
                    }
                    // If Ctrl was not held, or the clipboard gave no paths, the user picks the
                    // files in a selection dialog instead.
                    if (uipath.Count == 0)
                    {
                        uipath = this.SelectFiles(true, StringTable.GetString2(154156), StringTable.GetString2(154186));
                    }
                    if (uipath.Count > 0) //Have some 
                    {
                        
                        // Runs before the animator call, and SaveAndRefresh runs it again
                        // afterwards.
                        this.PrepareForChange();
                        // Every chosen path is passed in one call, so several pictures can be
                        // applied at once.
                        SlideAnimator.GetInstance().ApplyPictureToCharacters(currentDocument, buttonSettings, uipath.ToArray());
                        this.SaveAndRefresh(null, EventArgs.Empty);
                    }

                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncColorSwatches(SlideAnimator.SlideContext context)
        {
            // OnSwatchColorChanged returns at once while this is true. Values assigned to swatches
            // below are therefore not sent back to the document if they raise that handler.
            this.isBusy = true;
            // The action button is enabled when the context has a primary match or indexed
            // colours, even if it has no indexed colours to show.
            this.actionButton.Enabled = (context.AnyPrimaryMatch() || context.HasIndexes());
            if (context.HasIndexes())
            {
                Dictionary<int, System.Drawing.Color> colors = context.GetIndexColors();
                List<ColorSwatch> objs = new List<ColorSwatch>();
                // Only ColorSwatch children of colorTable are collected; other controls in the
                // table are skipped.
                foreach (var cc in this.colorTable.Controls)
                {
                    if (cc is ColorSwatch)
                    {
                        objs.Add((ColorSwatch)cc);
                    }
                }
                foreach (var obj in objs)
                {
                    // Each swatch's Tag holds its colour index as an int. A swatch tagged 3 takes
                    // colors[3], and a swatch whose index is not in the map keeps its current
                    // colour.
                    int imageId = (int)obj.Tag;
                    if (colors.ContainsKey(imageId))
                    {
                        obj.Value = colors[imageId];
                    }
                }
            }
            this.isBusy = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitSelection(object sender, EventArgs e)
        {
            if (currentDocument != null)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359560), StringTable.GetString2(153470), StringTable.GetString2(359570));

                // Ctrl takes priority over the other two checks and always processes the slide
                // colours with true.
                if (PowerPointHelpers.IsControlPressed())
                {
                    SlideAnimator.GetInstance().ProcessSlideColors(this.currentDocument, true); 
                }
                else if (this.currentDocument.AnyPrimaryMatch())
                {
                    // The Ctrl key state is read again here rather than reused from the check
                    // above.
                    SlideAnimator.GetInstance().ApplyRandomColors(this.currentDocument, PowerPointHelpers.IsControlPressed());
                }
                else if (this.currentDocument.HasIndexes())
                {
                    SlideAnimator.GetInstance().ProcessSlideColors(this.currentDocument, PowerPointHelpers.IsControlPressed());
                }

                // Pending window messages are pumped before the save, refresh and swatch resync.
                Application.DoEvents();
                this.SaveAndRefresh(null, EventArgs.Empty);
                this.RefreshView(0, true);
                // Swatches are refreshed from the document after the change so they show the
                // colours now applied.
                this.SyncColorSwatches(this.currentDocument);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSwatchColorChanged(object sender, System.Drawing.Color color)
        {
            // Ignores changes made by SyncColorSwatches while it copies document colours into the
            // swatches.
            if (this.isBusy)
            {
                return;
            }
            ColorSwatch swatch = sender as ColorSwatch;
            if (swatch != null && this.currentDocument != null)
            {
                this.PrepareForChange();
                int imageId = (int)swatch.Tag;
                // The swatch's Tag index picks which indexed colour is replaced. The new colour is
                // passed as the string made by ColorMatcher.ToBgrHex.
                SlideAnimator.GetInstance().ReplaceColorIndex(this.currentDocument, imageId, ColorMatcher.ToBgrHex(swatch.Value));               
                this.SaveAndRefresh(null, EventArgs.Empty);
                UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359594), StringTable.GetString2(153470), StringTable.GetString2(359604));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleClicked(object sender, EventArgs e)
        {
            StatefulButton button = sender as StatefulButton;
            if (button != null && this.currentDocument != null)
            {
                this.PrepareForChange();
                // The button's Tag is the swatch it controls; the cast requires Tag to be a
                // ColorSwatch or null.
                ColorSwatch tag = (ColorSwatch)button.Tag;
                if (tag != null)
                {
                    // With Ctrl held the new colour is chosen near the current one; otherwise it
                    // is fully random. This method makes no animator call of its own.
                    tag.Value = PowerPointHelpers.IsControlPressed() ? ColorMatcher.PickRandomSimilar(tag.Value) : ColorMatcher.RandomColor();
                }
                UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359622), StringTable.GetString2(153470), StringTable.GetString2(359632));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSuggestions()
        {
            // Entries are fetched again while nothing has loaded yet or the list is empty, so an
            // empty result is retried on the next call.
            if (!this.suggestionsLoaded || this.suggestions.Count == 0)
            {
                this.suggestions = PowerPointHelpers.GetInstance().LoadPendingEntries();
            }
            if (this.suggestions.Count > 0)
            {
                // The loaded flag is set only when at least one entry came back.
                this.suggestionsLoaded = true;
            }
            // This runs on a pool thread (LoadSuggestionsAsync); the links are laid out on the form's thread.
            this.Invoke(new MethodInvoker(this.LayoutSuggestionLinks));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSuggestionsAsync()
        {
            // BeginInvoke runs LoadSuggestions on a thread-pool thread and returns at once. The
            // table string passed as state is not read by EndLoadSuggestions.
            MainForm.LoadSuggestionsDelegate loader = new MainForm.LoadSuggestionsDelegate(this.LoadSuggestions);
            loader.BeginInvoke(new AsyncCallback(this.EndLoadSuggestions), StringTable.GetString2(94696));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndLoadSuggestions(IAsyncResult result)
        {
            try
            {
                // The delegate is recovered from the remoting AsyncResult so EndInvoke can
                // complete the call. Any exception from the load is rethrown there and discarded
                // by the empty catch, which leaves the links as they were.
                MainForm.LoadSuggestionsDelegate loader = (MainForm.LoadSuggestionsDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
                loader.EndInvoke(result);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutSuggestionLinks()
        {
            // The row width starts with the icon and separator, and grows by each link that fits.
            int rowWidth = this.iconBox.Width + this.separatorLabel.Width;
            List<LinkLabel> labels = new List<LinkLabel>()
            {
            this.suggestionLinkFirst,
            this.suggestionLinkSecond,
            this.suggestionLinkThird,
            this.suggestionLinkFourth
            };

            List<string> keywords = new List<string>();
            foreach (string suggestion in this.suggestions)
                keywords.Add(suggestion);

            // With no loaded suggestions, four keywords from the string table are shown instead.
            if (keywords.Count == 0)
                keywords = new List<string>() { StringTable.GetString2(264326), StringTable.GetString2(359652), StringTable.GetString2(264366), StringTable.GetString2(359664) };
            int index = 0;
            // At most four labels are filled; index ends at the number of labels filled.
            for (index = 0; index < labels.Count && index < keywords.Count; ++index)
            {
                labels[index].Text = keywords[index];
                labels[index].Visible = true;
            }
          
            // Labels left without a keyword are hidden.
            if (index < labels.Count)
            {
                for (int hideIndex = index; hideIndex < labels.Count;)
                {
                    labels[hideIndex].Visible = false;
                    ++hideIndex;
                }
            }

            // Links are fitted greedily: each adds its measured text width plus 2. The first one
            // that would pass the search box width plus 6 is hidden, and so is every link after
            // it. With icon 20, separator 10, box 200 and texts of 60, 70 and 50, the widths run
            // 92, then 164, then 216, which is over 206, so the third link is hidden.
            bool overflowed = false;
            List<LinkLabel> shownLinks = new List<LinkLabel>();
            bool anyShown = false;
            foreach (LinkLabel linkLabel in labels)
            {
                if (overflowed)
                {
                    linkLabel.Visible = false;
                }
                else if (linkLabel.Visible)
                {
                    int newWidth = rowWidth + (int)GeometryHelper.MeasureTextSize(linkLabel.Text, linkLabel.Font).Width + 2;
                    if (newWidth <= this.searchBox.Width + 6)
                    {
                        anyShown = true;
                        rowWidth = newWidth;
                        shownLinks.Add(linkLabel);
                    }
                    else
                    {
                        overflowed = true;
                        linkLabel.Visible = false;
                    }
                }
            }

            if (anyShown)
            {
                Point location = this.searchBox.Location;
                // The row is centred under the search box. For X 100, row 164 and box 200, (164 -
                // 200) / 2 is -18, so left is 118.
                int left = location.X - (rowWidth - this.searchBox.Width) / 2;
                // The icon sits 5 pixels below the search box.
                this.iconBox.Location = new Point(left, this.searchBox.Location.Y + this.searchBox.Height + 5);
                int separatorLeft = left + this.iconBox.Width;
                // The separator is placed 2 × rowSize.Height below the icon's top.
                this.separatorLabel.Location = new Point(separatorLeft, this.iconBox.Location.Y + (int)(2f * this.rowSize.Height));
                left = separatorLeft + this.separatorLabel.Width;
                foreach (LinkLabel linkLabel in shownLinks)
                {
                    // Every shown link shares the separator's Y. The next link starts after this
                    // label's actual Width plus 2, which may differ from the measured text width
                    // used for fitting.
                    linkLabel.Location = new Point(left, this.separatorLabel.Location.Y);
                    left += linkLabel.Width + 2;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            if (sender is PocketSearchBox)
            {
                PocketSearchBox textBox = (PocketSearchBox)sender;
                // Empty text shows a warning and stops, so no search runs for an empty box.
                if (textBox.Text == "")
                {
                    MessageDisplay.Show2(StringTable.GetString2(154346), this, StringTable.GetString2(154372), MessageDisplay.MessageButtons.OK, false, false, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    return;
                }
                this.SearchFromBox(sender, e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchFromBox(object sender, EventArgs e)
        {
            // A sender that is not a PocketSearchBox leads to a search for the empty string.
            string text = "";
            if (sender is PocketSearchBox)
            {
                text = ((PocketSearchBox)sender).Text;
            }
            this.ShowLibraryFor(text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLibraryFor(string keyword)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(154106), StringTable.GetString2(359676), StringTable.GetString2(153470), StringTable.GetString2(359686));
            // The presentation window is activated before its LibraryPane task pane is looked up;
            // without such a pane nothing is shown.
            AnimationStore.CurrentAnimation.ActivateWindow(ActivationTarget.Presentation, AnimationStore.CurrentAnimation.Application.ActivePresentation);
            PocketCustomTaskPane pocketCustomTaskPane = AnimationStore.CurrentAnimation.GetActivePane(typeof(LibraryPane));
            if (pocketCustomTaskPane != null)
            {                
                pocketCustomTaskPane.Visible = true;
                ILibraryContainer libraryContainer = pocketCustomTaskPane.Control as ILibraryContainer;
                if (libraryContainer != null)
                {
                    // The keyword is passed as the second argument, after a fixed string from the
                    // table.
                    libraryContainer.ShowLibrary(StringTable.GetString2(154384), keyword);
                }
            }
        }

        /// <summary>
        /// Keywords
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSuggestionLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A string Tag is used instead of the visible text; otherwise a link with empty text
            // does nothing.
            Control control = sender as Control;
            if (control.Tag is string)
            {
                this.ShowLibraryFor(control.Tag.ToString());
            }
            else
            {
                if (control.Text != "")
                {
                    this.ShowLibraryFor(control.Text);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTabSelected(object sender, EventArgs e)
        {
            // The overlay is hidden only on the search tab, and suggestions are reloaded each time
            // that tab is selected.
            if (this.tabs.SelectedTab == this.searchTab)
            {
                this.overlayPanel.Visible = false;
                this.LoadSuggestionsAsync();
            }
            else
                this.overlayPanel.Visible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPreviewMouseUp(object sender, MouseEventArgs e)
        {
            // Mouse-up on the preview runs the same save and refresh as the other edits.
            this.SaveAndRefresh(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveAndRefresh(object sender, EventArgs e)
        {
            // Runs before the Office command, so callers that already ran PrepareForChange run it
            // twice.
            this.PrepareForChange();
            PowerPointHelpers.RunOfficeCommand();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIdle(object sender, EventArgs e)
        {
        }

        #region Dispose
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only for an explicit dispose, not from the
            // finalizer path.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
