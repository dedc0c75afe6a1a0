/*
 * Runs the lifecycle of an animation editor window inside PowerPoint. The constructor creates
 * empty collections, sets both indexes to -1, loads shared images and registers the form in a
 * control cache, which the finalizer later leaves. Activation, slide-selection changes and refresh
 * requests lead into RefreshAnimations, which closes the window when no slides are selected and
 * otherwise rebinds the effect list. Loading runs in a fixed order and keeps the lock button
 * hidden until the views, the animation panel and the panels are built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Common;
using Bootstrap;
using ControlRegistry;
using Dialogs3;
using Imaging.Assets;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;

namespace AnimationEditor3
{
	internal partial class AnimationEditorForm : TitleBarForm
	{
		public AnimationEditorForm()
		{
			StartupHelper.EnsureInitialized();
			effectList = new ArrayList();
			behaviorList2 = new ArrayList();
			effectList2 = new ArrayList();
			restartItems = new ArrayList();
			animationItems = new List<AnimationEntry>();
			entriesByKey = new Dictionary<AnimationEntry.EntryKey, ArrayList>();
			selectionList = new ArrayList();
			settings = new AnimationPointHolder();
			// A value of -1 marks that no entry is current or last yet.
			currentIndex = -1;
			lastIndex = -1;
			animationPoints = new List<AnimationPoint>();
			syncLock = new object();
			InitializeComponent();
			CanClose = false;
			// Images are loaded before they are assigned, and all five bindings get the same
			// Image14.
			ImageSet.GetInstance().LoadImages();
			nameBinding.ActiveImage = ImageSet.GetInstance().Image14;
			Thao9mQk2y6.ActiveImage = ImageSet.GetInstance().Image14;
			valueBinding.ActiveImage = ImageSet.GetInstance().Image14;
			captionBinding.ActiveImage = ImageSet.GetInstance().Image14;
			tagBinding.ActiveImage = ImageSet.GetInstance().Image14;
			ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.AnimationEditor);
		}

		/// <summary>
		/// This undoes the registration made in the constructor, so the key is released only when
		/// the garbage collector finalizes the form.
		/// </summary>
		~AnimationEditorForm()
		{
			ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.AnimationEditor);
		}

		protected override void buttonExit_Click(object a, EventArgs b)
		{
			ClearState();
			RaiseTerminated();
		}

		private void ClearState()
		{
			HideWindow();
		}

		protected override void AfterSlideSelectChanged()
		{
			if (this.Visible)
			{
				RestoreWindow();
			}
		}

		protected override void afterActivated(object a, EventArgs b)
		{
			// Every exception raised during activation is swallowed.
			try
			{
				if (PowerPointHelpers.GetActivePresentation().Slides.Count <= 0)
				{
					return;
				}
				// When the presentation has slides but none are selected, the editor closes
				// itself. Animations are reloaded only when a previously seen presentation differs
				// from the active one, so the first activation just records the presentation.
				if (!PowerPointHelpers.HasSelectedSlides(null))
				{
					ClearState();
					RaiseTerminated();
				} 
				else
				{
					if (activePresentation != null && PowerPointHelpers.GetActivePresentation() != activePresentation)
					{
						RefreshAnimations();
					}
					activePresentation = PowerPointHelpers.GetActivePresentation();
				}
			} 
			catch
			{
			}
		}

		private void OnRefreshRequested(object a, EventArgs b)
		{
			if (this.Visible)
			{
				RefreshAnimations();
			}
		}

		public void RefreshAnimations()
		{
			if (!PowerPointHelpers.HasSelectedSlides(null))
			{
				// The warning is shown before the window is hidden and the terminated event is
				// raised.
				MessageDisplay.Show2(StringTable.GetString2(207396), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				ClearState();
				RaiseTerminated();
				return;
			}
			currentEffect = null;
			selectedBehavior = null;
			ShowTab(null, true);
			RefreshSelectionList();
			if (selectedShape != null)
			{
				try
				{
					// Reading Name probes the shape, and any exception clears the selection.
					_ = selectedShape.Name;
					Slide a = PowerPointHelpers.GetOwningSlide(selectedShape);
					SlideRange b = PowerPointHelpers.GetSelectedSlides();
					bool c = false;
					// The shape is kept only if its slide is among the selected slides; otherwise
					// BindEffectList receives null.
					foreach (Slide d in b)
					{
						if (d == a)
						{
							c = true;
							break;
						}
					}
					if (!c)
					{
						selectedShape = null;
					}
				} 
				catch
				{
					selectedShape = null;
				}
			}
			BindEffectList(selectedShape);
		}

		public void ReleaseActivationHold()
		{
			// Each call uses up one pending activation, and at zero it does nothing.
			if (pendingActivations != 0)
			{
				pendingActivations--;
				Activate();
			}
		}

		protected override void buttonRefresh_Click(object a, EventArgs b)
		{
			RefreshAnimations();
		}

		protected override void buttonLock_Click(object a, EventArgs b)
		{
			base.buttonLock_Click(a, b);
		}

		private void OnFormLoad(object a, EventArgs b)
		{
			// The lock button stays hidden while the views and panels are built, and is shown
			// again after RebuildPanels.
			ClearReadyFlag();
			InitializeToolTips();
			ResetViews();
			ResetAnimationPanel();
			RebuildPanels();
			ShowLockButton = true;
			this.Refresh();
		}

		private void ClearReadyFlag()
		{
			ShowLockButton = false;
		}

		private void ResetViews()
		{
			RefreshSelectionList();
			LoadStaticOptions();
			BindEffectList(null);
		}

		private void ResetAnimationPanel()
		{
			LoadTiming();
			LoadEffectOptions();
			// Behaviors are listed for the mixed animation type and left with nothing selected.
			RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
			behaviorList.ClearSelected();
			behaviorList.Refresh();
		}

		private void RebuildPanels()
		{
			BuildEffectList();
			LoadGroups();
			UpdateTabPages();
		}
	}
}
