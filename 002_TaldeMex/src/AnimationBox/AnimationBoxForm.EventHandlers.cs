/*
 * Handles the animation box form's clicks, tab changes and two timer ticks. Start and restart
 * clicks record a usage event, close the presenter's overlay and call MarkPocketInstalled.
 * Changing tabs starts or stops the timers: the error tab runs OnShakeTick on fadeTimer, and the
 * slideshow tab runs OnSlideshowTick on animationTimer, which cycles frames and then calls
 * NavigateTab. The counters frameIndex and pendingIndex are shared fields, so their values carry
 * across tab visits until OnResetClick or the slideshow wrap clears them.
 */
using AnimationBox;
using Layout;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Overlay;

namespace AnimationBox
{
    partial class AnimationBoxForm : System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAnimationStartClick(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150926), Resources3.StringTable.GetString2(419114), Resources3.StringTable.GetString2(150944), Resources3.StringTable.GetString2(419124));
            animationPresenter.CloseOverlay();
            PowerPointTools2.PowerPointHelpers.MarkPocketInstalled();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnResetClick(object sender, EventArgs e)
        {
            // Zeroing both counters lets the slideshow restart from its first frame and lets the
            // error-tab cursor shake run its full 200 ticks again.
            frameIndex = 0;
            pendingIndex = 0;
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150926), Resources3.StringTable.GetString2(419136), Resources3.StringTable.GetString2(150944), Resources3.StringTable.GetString2(419146));
            tabControl.SelectedIndex = 1;
            App.Presentation.MainForm.GetInstance().HideWindow();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeadMoreClick(object sender, EventArgs e)
        {
            // NavigateTab runs first, then the current animation's head-more action runs with a
            // null argument.
            NavigateTab(sender, e); App.Animation.Shared.AnimationStore.CurrentAnimation.OnAnimBoxHeadMore(null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTabSelectedChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == finishTab)
            {
                Type t = typeof(PanelModules.LibraryPane);
                var apane = App.Animation.Shared.AnimationStore.CurrentAnimation.GetActivePane(t);
                // The head-more action runs only when no library pane is active or the one found
                // is hidden, so returning to the finish tab does not reopen a pane that is already
                // shown.
                if (apane == null || (apane != null && !apane.Visible))
                {
                    App.Animation.Shared.AnimationStore.CurrentAnimation.OnAnimBoxHeadMore(null);
                }
            }
            else if (tabControl.SelectedTab == advancedModeTab)
            {
                // The mode action is skipped when the model type is Model_Simple.
                if (PowerPointTools2.PowerPointHelpers.GetModelType() != PowerPointTools2.PowerPointHelpers.AppTag.Model_Simple)
                {
                  App.Animation.Shared.AnimationStore.CurrentAnimation.OnAnmiMode(null);
                }
            }
            if (errorTab == tabControl.SelectedTab)
            {
                MouseInput2.MouseClicker.ScreenPoint cursor;
                MouseInput2.MouseClicker.GetCursorPos(out cursor);
                // Moves the cursor 50 pixels right and 120 pixels down, both scaled to the screen
                // DPI.
                MouseInput2.MouseClicker.SetCursorPos(cursor.X + GeometryHelper.ScaleIntToDpi(50), cursor.Y + GeometryHelper.ScaleIntToDpi(120));
                this.fadeTimer.Interval = 10;
                // Removing the handler before adding it keeps exactly one OnShakeTick attached, so
                // repeated visits to the error tab do not make each tick run more than once.
                this.fadeTimer.Tick -= OnShakeTick;
                this.fadeTimer.Tick += OnShakeTick;
                this.fadeTimer.Start();
            }
            else
            {
                this.fadeTimer.Stop();
            }

            if (slideshowTab == tabControl.SelectedTab)
            {
                this.animationTimer.Interval = 1200;
                this.animationTimer.Tick -= OnSlideshowTick;
                this.animationTimer.Tick += OnSlideshowTick;
                this.animationTimer.Start();
            }
            else
            {
                this.animationTimer.Stop();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSlideshowTick(object sender, EventArgs e)
        {
            // With zero or one frame, the tick does nothing.
            if (frames.Count > 1)
            {
                // With 3 frames, ticks one to three show frames 0, 1 and 2 and raise frameIndex to
                // 3. Tick four shows frame 0 again and raises frameIndex to 4, which is
                // frames.Count + 1, so NavigateTab runs and the counter resets.
                this.slideshowPanel.BackgroundImage = frames[frameIndex++ % frames.Count];
                if (frameIndex % (frames.Count + 1) == 0)
                {
                    NavigateTab(sender, e);
                    frameIndex = 0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShakeTick(object sender, EventArgs e)
        {
            // The target is the horizontal centre of anchorControl, one pixel above its bottom
            // edge, converted from the parent's client coordinates to screen coordinates.
            Point p = anchorControl.Parent.PointToScreen(
                        new Point(anchorControl.Location.X + anchorControl.Width / 2,
                                  anchorControl.Location.Y + anchorControl.Height - 1));
            MouseInput2.MouseClicker.ScreenPoint cursor;
            MouseInput2.MouseClicker.GetCursorPos(out cursor);
            // The offset alternates between +1 and -1, so the cursor jumps between two points two
            // pixels apart on a diagonal.
            int offset = (pendingIndex++) % 2 == 0 ? 1 : -1;
            MouseInput2.MouseClicker.SetCursorPos(p.X + offset, p.Y + offset);
            // pendingIndex is not cleared here. Once it reaches 200, a later visit to the error
            // tab stops the timer after one tick until OnResetClick zeroes it.
            if (pendingIndex >= 200)
            {
                fadeTimer.Stop();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRestartClick(object sender, EventArgs e)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(150926), Resources3.StringTable.GetString2(403152), Resources3.StringTable.GetString2(150944), Resources3.StringTable.GetString2(419158));
            animationPresenter.CloseOverlay();
            PowerPointTools2.PowerPointHelpers.MarkPocketInstalled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUserGuideClick(object sender, EventArgs e)
        {
            List<PowerPointTools2.PowerPointHelpers.DownloadTask> llist = null;
            llist = PowerPointTools2.PowerPointHelpers.GetInstance().GetCachedEntries();
            // Only the first cached entry is used: the loop breaks after one modal form, and an
            // empty list goes straight to NavigateTab.
            foreach (PowerPointTools2.PowerPointHelpers.DownloadTask item in llist)
            {
                item.Progress.UserGuide = true;
                DownloadForms.DownloadForm startP1 = new DownloadForms.DownloadForm(item.Progress);
                startP1.ShowModalWithHook(null);
                break;
            }
            NavigateTab(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
