/*
 * Sets up and tears down the animation editor window and keeps its shape selection in step with
 * PowerPoint. The constructor creates the editor's lists and lookup tables, loads the shared image
 * set, registers the form in ControlCache and wires the two list controls. Load runs a fixed
 * sequence of setup steps while the lock button is hidden. Activation, visibility and refresh
 * events all go through RebuildSelection. It clears the current effect and behavior and refreshes
 * the groups. It keeps the selected shape only while it still exists on a selected slide, then
 * reloads that shape's effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using AnimationModels;
using ControlRegistry;
using Imaging.Assets;
using PowerPointTools2;
using Resources3;
using Dialogs3;

namespace AnimationEditor {
    internal partial class AnimationEditor4 : TitleBarForm {
        public AnimationEditor4() {
            ShapeList = new ArrayList();
            EffectList = new ArrayList();
            BehaviorList = new ArrayList();
            restartItems = new ArrayList();
            SlideInfos = new List<PointValueKind>();
            ShapeKeyLists = new Dictionary<PointValueKind.ValueKind, ArrayList>();
            IsFirstActivation = true;
            AnimationGroups = new List<ValueItem>();
            AnimationGroupsByName = new Dictionary<string, ValueItem>();
            editorState = new EditorState();
            // Both start at -1, below any zero-based index, so no earlier property index or edit
            // mode counts as remembered.
            LastPropertyIndex = -1;
            LastEditMode = -1;
            points = new List<AnimationPoint>();
            syncLock = new object();
            InitializeComponent();
            CanClose = false;
            // Images must be loaded before the five phrase buttons read Image14; all five share
            // that one image.
            ImageSet.GetInstance().LoadImages();
            this.DelayPhraseButton.NormalImage = ImageSet.GetInstance().Image14;
            this.StartPhraseButton.NormalImage = ImageSet.GetInstance().Image14;
            this.ToPhraseButton.NormalImage = ImageSet.GetInstance().Image14;
            this.FromPhraseButton.NormalImage = ImageSet.GetInstance().Image14;
            this.FormulaPhraseButton.NormalImage = ImageSet.GetInstance().Image14;
            // Registered under the AnimationEditor key; the finalizer removes the same key.
            ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.AnimationEditor);
            WireButtonEvents();
        }

        /// <summary>
        /// effectList events go to the effect handlers and TextFormatB events to the behavior
        /// handlers; each list gets empty text plus click, selection-changed, key and double-click
        /// handlers.
        /// </summary>
        private void WireButtonEvents() {
            this.effectList.EmptyText = StringTable.GetString2(207358);
            this.TextFormatB.EmptyText = StringTable.GetString2(207380);
            this.effectList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnListContextMenu);
            this.effectList.SubscribeSelectionChanged(new System.EventHandler(this.EffectList_SelectionChanged));
            this.effectList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListUndoKeyDown);
            this.effectList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnHelpMouseClick);
            this.TextFormatB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnListMouseDown);
            this.TextFormatB.SubscribeSelectionChanged(new System.EventHandler(this.OnBehaviorSelectionChanged));
            this.TextFormatB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnPanelUndoKeyDown);
            this.TextFormatB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnToolMouseClick);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        ~AnimationEditor4() {
            // Runs only when the garbage collector finalizes the form, so the cache entry can
            // outlive a closed window until then.
            ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.AnimationEditor);
        }

        /// <summary>
        /// The window is hidden before termination is raised.
        /// </summary>
        protected override void buttonExit_Click(object a, System.EventArgs b) {
            ResetSelection();
            RaiseTerminated();
        }

        /// <summary>
        /// Only hides the window; selectedShape, currentEffect and currentBehavior are left as they
        /// are.
        /// </summary>
        private void ResetSelection() {
            HideWindow();
        }

        /// <summary>
        /// A hidden editor is not brought back by a slide selection change.
        /// </summary>
        protected override void AfterSlideSelectChanged() {
            if (this.Visible) {
                RestoreWindow();
            }
        }

        protected override void afterActivated(object a, System.EventArgs b) {
            // Any exception from the PowerPoint calls is swallowed, so a failing step just leaves
            // the later steps undone.
            try {
                // With no slides, both the editor and the remembered Presentation stay unchanged.
                if (PowerPointHelpers.GetActivePresentation().Slides.Count <= 0) {
                    return;
                }
                if (!PowerPointHelpers.HasSelectedSlides(default)) {
                    ResetSelection();
                    RaiseTerminated();
                    return;
                }
                // Presentation is null until the first activation that gets this far, so that one
                // only records it. Switching presentations later rebuilds with false, keeping
                // selectedShape for the slide check to drop if needed.
                if (Presentation != null && Presentation != PowerPointHelpers.GetActivePresentation()) {
                    RebuildSelection(false);
                }
                Presentation = PowerPointHelpers.GetActivePresentation();
            } catch {
                // Do nothing
            }
        }

        private void OnVisibleActivated(object a, System.EventArgs b) {
            // IsFirstActivation starts true, so the first activation skips the rebuild and only later
            // activations refresh the selection.
            if (this.Visible && !IsFirstActivation) {
                RebuildSelection(false);
            }
            IsFirstActivation = false;
        }

        /// <summary>
        /// Passing true forgets the selected shape. Passing false keeps it if it still lies on a
        /// selected slide.
        /// </summary>
        public void RebuildSelection(bool a = false) {
            if (!PowerPointHelpers.HasSelectedSlides(default)) {
                // Unlike afterActivated, this path warns the user before hiding and terminating.
                MessageDisplay.Show2(StringTable.GetString2(207396), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                ResetSelection();
                RaiseTerminated();
                return;
            }
            if (a) {
                selectedShape = null;
            }
            // Current effect and behavior are always cleared and the tab reset before effects are
            // reloaded.
            currentEffect = null;
            currentBehavior = null;
            ShowTab(null, true);
            RefreshAnimationGroups();
            if (selectedShape != null) {
                try {
                    // If it's already destroyed, this code will throw exception
                    string shapeName = selectedShape.Name;
                    // The owning slide is compared with each selected slide; a shape on an
                    // unselected slide is dropped.
                    Slide ss = PowerPointHelpers.GetOwningSlide(selectedShape);
                    SlideRange slides = PowerPointHelpers.GetSelectedSlides();
                    bool found = false;
                    foreach (Slide slide in slides) {
                        if (slide == ss) {
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        selectedShape = null;
                    }
                } catch {
                    // Any failure during the check is treated as the shape being gone.
                    selectedShape = null;
                }
            }
            // Receives null when no shape survived, as after a Refresh click.
            LoadShapeEffects(selectedShape, false);
        }

        public void ActivateIfPending() {
            // Each call steps PendingActivations down by one and activates the window, so it
            // activates only while the counter is non-zero.
            if (PendingActivations != 0) {
                PendingActivations--;
                Activate();
            }
        }

        protected override void buttonRefresh_Click(object a, System.EventArgs b) {
            // Refresh always passes true, so the selected shape is dropped every time.
            RebuildSelection(true);
        }

        /// <summary>
        /// Only forwards to the base handler.
        /// </summary>
        protected override void buttonLock_Click(object a, System.EventArgs b) {
            base.buttonLock_Click(a, b);
        }

        /// <summary>
        /// The lock button is hidden for the whole setup sequence and shown again only after every
        /// step has run, followed by a repaint.
        /// </summary>
        private void OnEditorLoad(object a, System.EventArgs b) {
            MarkNotReady();
            SetControlToolTips();
            RefreshSelectionState();
            ResetAnimationState();
            InitializeRulesAndGroups();
            ShowLockButton = true;
            this.Refresh();
        }

        private void MarkNotReady() {
            ShowLockButton = false;
        }

        private void RefreshSelectionState() {
            RefreshAnimationGroups();
            LoadTriggerAndRestartOptions();
            // At startup no shape is chosen, so effects load with the shape type's default value.
            LoadShapeEffects(default, false);
        }

        private void ResetAnimationState() {
            LoadTiming();
            LoadEffectOptions();
            LoadBehaviorGallery(MsoAnimType.msoAnimTypeMixed);
            TextFormatB.ResetSelection();
        }

        private void InitializeRulesAndGroups() {
            BuildRules();
            LoadAnimationGroups();
            UpdateTabVisibility();
        }
    }
}
