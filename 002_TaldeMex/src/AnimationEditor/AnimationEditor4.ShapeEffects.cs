/*
 * Builds the animation editor's shape picker and effect list from the slides selected in
 * PowerPoint, and keeps both in step with what the user picks. RefreshAnimationGroups walks each
 * selected slide. It creates one slide-wide entry plus one entry per visible shape, and files
 * every visible effect from the main and interactive sequences under both its shape and its slide.
 * Shape entries are found again through the string key built by GetShapeKey. LoadShapeEffects
 * binds the entries to ShapeCombo and selects one, then ApplyRefresh cascades from shape to effect
 * list to preview. The IsCancelled and IsReloadingEffects flags stop the control event handlers
 * from starting that cascade while the lists are being rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using AnimationModels;
using AnimationTools2;
using ButtonControls2;
using Controls;
using ItemStrip2;
using Layout;
using ShapeNameTranslation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using App.Images;

namespace AnimationEditor
{
	internal partial class AnimationEditor4 : TitleBarForm
	{
		/// <summary>
		/// Builds a string that identifies a shape from its Id, its container kind and a suffix
		/// that depends on the container, so shapes with the same Id on different slides, layouts
		/// or masters get different keys. An inaccessible shape gets the empty string, which
		/// FindAnimationTarget treats as no match. A container kind other than 1, 2 or 3 leaves the
		/// suffix empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetShapeKey(Shape shape)
		{
			string key = "";
			if (PowerPointHelpers.IsShapeAccessible(shape))
			{
				int id = shape.Id;
				int containerKind = ShapeArranger.GetInstance().GetShapeContainerKind(shape);
				string suffix = "";
				if (containerKind == 1)
				{
					Slide slide = PowerPointHelpers.GetOwningSlide(shape);
					// Without a custom layout, the key uses the slide's master and falls back to
					// the design's title master when Master is null. If both are null the suffix
					// stays empty.
					if (slide.CustomLayout == null)
					{
						if (slide.Master == null && slide.Design.TitleMaster != null)
						{
							suffix = string.Format(StringTable.GetString2(68072), slide.SlideID, slide.Design.TitleMaster);
						}
						else if (slide.Master != null)
						{
							suffix = string.Format(StringTable.GetString2(68072), slide.SlideID, slide.Master);
						}
					}
					else
					{
						suffix = string.Format(StringTable.GetString2(68128), slide.SlideID, slide.CustomLayout.Index, slide.Master);
					}
				}
				else if (containerKind == 2)
				{
					CustomLayout customLayout = shape.Parent as CustomLayout;
					// Kinds 2 and 3 share one format string, filled with the layout index or with
					// the master object.
					suffix = string.Format(StringTable.GetString2(208528), customLayout.Index);
				}
				else if (containerKind == 3)
				{
					Master master = shape.Parent as Master;
					suffix = string.Format(StringTable.GetString2(208528), master);
				}
				key = string.Format(StringTable.GetString2(184090), id, containerKind, suffix);
			}
			return key;
		}

		/// <summary>
		/// Maps a shape to its entry through GetShapeKey. It returns null for inaccessible shapes
		/// and for shapes not listed by the last RefreshAnimationGroups. It never returns a slide
		/// entry, because slide entries are stored under random GUIDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private AnimationEditor4.AnimationTarget FindAnimationTarget(Shape shape)
		{
			string key = GetShapeKey(shape);
			if (!string.IsNullOrEmpty(key) && this.AnimationGroupsByName.ContainsKey(key))
			{
				return this.AnimationGroupsByName[key].ObjValue as AnimationEditor4.AnimationTarget;
			}
			return null;
		}

		/// <summary>
		/// Rebuilds AnimationGroups, AnimationGroupsByName and ShapeList from scratch, and adds
		/// nothing when no slides are selected. Any exception ends the rebuild silently and keeps
		/// whatever was added up to that point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshAnimationGroups()
		{
			try
			{
				this.AnimationGroups.Clear();
				this.AnimationGroupsByName.Clear();
				this.ShapeList.Clear();
				_Application application = AnimationStore.CurrentAnimation.Application;
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					// This list is shared across all selected slides, so a display name already
					// used on an earlier slide also counts as a repeat.
					List<string> usedNames = new List<string>();
					foreach (object obj in application.ActiveWindow.Selection.SlideRange)
					{
						Slide slide = (Slide)obj;
						// Each slide gets a leading entry that collects all of its visible
						// effects. It is keyed by a fresh GUID, so it never collides with a shape
						// key and can only be reached by position.
						AnimationEditor4.AnimationTarget slideTarget = new AnimationEditor4.AnimationTarget(StringTable.GetString2(208542), true, null);
						ValueItem item = new ValueItem(slideTarget, StringTable.GetString2(208588), null);
						this.AnimationGroups.Add(item);
						this.AnimationGroupsByName.Add(Guid.NewGuid().ToString(), item);
						IEnumerator enumerator2 = slide.Shapes.GetEnumerator();
						{
							while (enumerator2.MoveNext())
							{
								object obj2 = enumerator2.Current;
								Shape shape = (Shape)obj2;
								string displayName = shape.Name;
								try
								{
									// If translation throws, the raw shape name stays as the
									// display name.
									displayName = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shape.Name);
								}
								catch
								{
								}
								if (shape.Visible != 0)
								{
									// Only a repeated name is extended with the shape's text, and
									// only when that text is non-empty; the first shape with a
									// given name keeps it plain. The extended name is cut to fit
									// 80% of the combo width.
									if (usedNames.IndexOf(displayName) != -1 && ShapeArranger.GetInstance().HasTextFrameShape(shape) && !string.IsNullOrEmpty(shape.TextFrame.TextRange.Text))
									{
										displayName = StringTable.GetString2(71710) + displayName + StringTable.GetString2(69270) + shape.TextFrame.TextRange.Text;
										GeometryHelper.TruncateTextToFit((float)this.ShapeCombo.Width * 0.8f, ref displayName, this.ShapeCombo.Font, null);
									}
									usedNames.Add(displayName);
									ValueItem shapeItem = new ValueItem(new AnimationEditor4.AnimationTarget(displayName, false, shape), displayName, null);
									this.AnimationGroups.Add(shapeItem);
									// The same key is recomputed by FindAnimationTarget below,
									// which is how effects reach this entry.
									this.AnimationGroupsByName.Add(this.GetShapeKey(shape), shapeItem);
									this.ShapeList.Add(new ValueItem(shape, displayName, null));
									ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
								}
							}
						}
						// Each visible effect goes to its shape's entry when one exists, and
						// always to the slide entry, so the slide entry holds every visible effect
						// in sequence order.
						foreach (object obj3 in slide.TimeLine.MainSequence)
						{
							Microsoft.Office.Interop.PowerPoint.Effect effect = (Microsoft.Office.Interop.PowerPoint.Effect)obj3;
							if (effect.Shape.Visible != 0)
							{
								AnimationEditor4.AnimationTarget shapeTarget = this.FindAnimationTarget(effect.Shape);
								if (shapeTarget != null)
								{
									shapeTarget.AddEffect(effect);
								}
								slideTarget.AddEffect(effect);
							}
						}
						// Interactive sequences are read after the main sequence, so their effects
						// follow the main-sequence ones in each list.
						IEnumerator enumerator4 = slide.TimeLine.InteractiveSequences.GetEnumerator();
						{
							while (enumerator4.MoveNext())
							{
								object obj4 = enumerator4.Current;
								Microsoft.Office.Interop.PowerPoint.Sequence sequence = (Microsoft.Office.Interop.PowerPoint.Sequence)obj4;
								foreach (object obj5 in sequence)
								{
									Microsoft.Office.Interop.PowerPoint.Effect effect2 = (Microsoft.Office.Interop.PowerPoint.Effect)obj5;
									if (effect2.Shape.Visible != 0)
									{
										AnimationEditor4.AnimationTarget interactiveTarget = this.FindAnimationTarget(effect2.Shape);
										if (interactiveTarget != null)
										{
											interactiveTarget.AddEffect(effect2);
										}
										slideTarget.AddEffect(effect2);
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Binds ShapeCombo to AnimationGroups and selects the entry for the given shape, or the
		/// first entry when no usable shape is given. When shapes are selected in PowerPoint, the
		/// first selected shape replaces the argument if forceSelection is set or no shape was
		/// passed, unless ContainsShape reports the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadShapeEffects(Shape shape = null, bool forceSelection = false)
		{
			try
			{
				if (PowerPointHelpers.HasSelectedShapes(null) && (forceSelection || shape == null) && !PowerPointHelpers.ContainsShape(shape))
				{
					shape = PowerPointHelpers.GetSelectedShapeRange()[1];
				}
				// Rebinding the DataSource raises SelectedIndexChanged. IsCancelled makes
				// ShapeCombo_SelectedIndexChanged ignore those events, and the refresh runs once
				// explicitly at the end instead.
				this.IsCancelled = true;
				// Setting null first forces the combo to rebind even though the same list object
				// is assigned again.
				this.ShapeCombo.DataSource = null;
				this.ShapeCombo.DataSource = this.AnimationGroups;
				if (this.AnimationGroups.Count > 0)
				{
					this.ShapeCombo.DisplayMember = StringTable.GetString2(141900);
					this.ShapeCombo.ValueMember = StringTable.GetString2(141918);
				}
				shape = ((shape != null && PowerPointHelpers.IsShapeAccessible(shape)) ? shape : null);
				if (shape != null)
				{
					int comboIndex = 0;
					string shapeKey = this.GetShapeKey(shape);
					// The combo index is found by counting keys, which relies on
					// AnimationGroupsByName enumerating keys in the order the entries were added
					// to AnimationGroups. If no key matches, the selection left by the binding
					// stays.
					foreach (string key in this.AnimationGroupsByName.Keys)
					{
						if (key.Equals(shapeKey))
						{
							this.ShapeCombo.SelectedIndex = comboIndex;
							break;
						}
						comboIndex++;
					}
				}
				else
				{
					// Index 0 is the slide-wide entry of the first selected slide.
					this.ShapeCombo.SelectedIndex = 0;
				}
				this.UpdateActionButtons();
				this.ApplyRefresh(AnimationEditor4.RefreshMode.SelShapeChange);
				this.ShapeCombo.Invalidate();
				this.IsCancelled = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fills the effect strip with one row per effect, each tagged with its Effect object.
		/// Effects whose Timing.Duration cannot be read are first removed from the passed list
		/// itself; the probe loops over a copy so the removal does not disturb the enumeration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateEffectList(List<Microsoft.Office.Interop.PowerPoint.Effect> effects)
		{
			this.effectList.SuspendLayout();
			this.effectList.RemoveAllItems();
			try
			{
				try
				{
					foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects.ToList())
					{
						try
						{
							float duration = item.Timing.Duration;
						}
						catch
						{
							effects.Remove(item);
						}
					}
				}
				catch
				{
				}
				List<ItemStripPanel.StripItem> stripItems = new List<ItemStripPanel.StripItem>();
				foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
				{
					SyvoMex.EffectTypeClassType effectTypeClassType = SyvoMex.EffectTypeClassType.anim_None;
					string effectName = "";
					string exitSuffix = "";
					try
					{
						// The exit suffix is added only for supported exit effects, so the
						// translation lookup uses a separate entry for the exit form of an effect
						// type.
						if (AnimationHelper.IsSupportedEffect(effect) && effect.Exit == MsoTriState.msoTrue)
						{
							exitSuffix = StringTable.GetString2(178730);
						}
						effectTypeClassType = AnimationHelper.GetEffectClass(effect);
						effectName = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), effect.EffectType.ToString() + exitSuffix, true);
					}
					catch (SystemException)
					{
						// On a SystemException the row gets a generic translated name. If the
						// class was not read yet it stays anim_None, which takes the custom icon
						// below.
						effectName = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), StringTable.GetString2(69198), true);
					}
					Bitmap image = null;
					switch (effectTypeClassType)
					{
					case SyvoMex.EffectTypeClassType.anim_None:
						image = ImageResources2.GetCustomIcon();
						break;
					case SyvoMex.EffectTypeClassType.anim_Enter:
						image = ImageResources2.GetEntranceIcon();
						break;
					case SyvoMex.EffectTypeClassType.anim_Emphasize:
						image = ImageResources2.GetEmphasisIcon();
						break;
					case SyvoMex.EffectTypeClassType.anim_Path:
						image = ImageResources2.GetMotionPathIcon();
						break;
					case SyvoMex.EffectTypeClassType.anim_Exit:
						image = ImageResources2.GetExitIcon();
						break;
					case SyvoMex.EffectTypeClassType.anim_Custom:
						image = ImageResources2.GetCustomIcon();
						break;
					}
					string arg = "";
					try
					{
						// Only on-shape-click and media-bookmark triggers get a trigger label;
						// other triggers and read failures leave it empty.
						if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
						{
							arg = StringTable.GetString2(208600);
						}
						else if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnMediaBookmark)
						{
							arg = StringTable.GetString2(208612);
						}
					}
					catch
					{
					}
					// Two labels are built: plainLabel carries the bare shape name and is passed as the
					// item's extra text, while the displayed label is rebuilt with the shape's
					// text truncated to 55% of the list width.
					string shapeLabel = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), effect.Shape.Name);
					string label = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), effect.Shape.Name);
					if (ShapeArranger.GetInstance().HasTextFrameShape(effect.Shape) && !String.IsNullOrEmpty(effect.Shape.TextFrame.TextRange.Text))
					{
						shapeLabel = StringTable.GetString2(71710) + shapeLabel + StringTable.GetString2(69270) + effect.Shape.TextFrame.TextRange.Text;
						GeometryHelper.TruncateTextToFit((float)effectList.Width * 0.55f, ref shapeLabel, effectList.Font, null);
						// Removes every occurrence of a string-table entry from the truncated
						// label.
						shapeLabel = shapeLabel.Replace(StringTable.GetString2(134934), "");
					}
					string plainLabel = String.Format(StringTable.GetString2(208624), new object[] { label, effectName, arg });
					label = String.Format(StringTable.GetString2(208624), new object[] { shapeLabel, effectName, arg });
					stripItems.Add(new ItemStripPanel.StripItem(label, image, effect, plainLabel));
				}
				effectList.AddItems(stripItems);
				// The first row is selected automatically only when saving is off, which matches
				// EffectList_SelectionChanged ignoring changes while IsReloadingEffects is set.
				if (!IsReloadingEffects && effectList.GetItems().Count > 0)
				{
					effectList.SetSelectedIndex(0);
				}
			}
			catch
			{
			}
			finally
			{
				// ResumeLayout runs in finally so the strip is not left suspended when building
				// the rows throws.
				this.effectList.ResumeLayout();
			}
		}

		/// <summary>
		/// Runs one refresh level. SelShapeChange and EffectChange each end by calling the next
		/// level, so a shape change refreshes the effect list, then the current effect, then the
		/// preview and tabs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyRefresh(AnimationEditor4.RefreshMode mode)
		{
			switch (mode)
			{
			case AnimationEditor4.RefreshMode.SelShapeChange:
				OnSelectedShapeChanged();
				return;
			case AnimationEditor4.RefreshMode.EffectChange:
				OnSelectedEffectChanged();
				return;
			case AnimationEditor4.RefreshMode.PreviewChange:
				RefreshEditor();
				this.UpdateTabVisibility();
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Lists the effects of the target behind the combo's selected entry, then moves on to the
		/// effect level. It refreshes nothing when the selection is not an AnimationTarget entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedShapeChanged()
		{
			ValueItem item = this.ShapeCombo.SelectedItem as ValueItem;
			if (item == null)
			{
				return;
			}
			AnimationEditor4.AnimationTarget target = item.ObjValue as AnimationEditor4.AnimationTarget;
			if (target == null)
			{
				return;
			}
			this.selectedShape = target.GetShape();
			// The effect's shape is selected in the presentation only when the panel is TopMost
			// and the shape is not already selected. PendingActivations is bumped whenever this
			// panel caused a selection change itself.
			if (this.TopMost && this.selectedShape != null && !PowerPointHelpers.ContainsShape(this.selectedShape))
			{
				this.selectedShape.Select(MsoTriState.msoTrue);
				this.PendingActivations++;
			}
			// PopulateEffectList may select the first row, and OnSelectedEffectChanged then reads
			// whichever row is selected.
			this.PopulateEffectList(target.GetEffects());
			this.ApplyRefresh(AnimationEditor4.RefreshMode.EffectChange);
		}

		/// <summary>
		/// While IsDirty is set, the current effect and preview are left unchanged. Otherwise
		/// currentEffect follows the strip's first selected row, becoming null when nothing is
		/// selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedEffectChanged()
		{
			if (this.IsDirty)
			{
				return;
			}
			ItemStripPanel.StripItem selectedItem = this.effectList.GetFirstSelectedItem();
			if (selectedItem != null)
			{
				this.currentEffect = (selectedItem.Tag as Microsoft.Office.Interop.PowerPoint.Effect);
				if (this.TopMost && this.currentEffect != null && !PowerPointHelpers.ContainsShape(this.currentEffect.Shape))
				{
					this.currentEffect.Shape.Select(MsoTriState.msoTrue);
					this.PendingActivations++;
				}
			}
			else
			{
				this.currentEffect = null;
			}
			this.ApplyRefresh(AnimationEditor4.RefreshMode.PreviewChange);
		}

		/// <summary>
		/// Does nothing while LoadShapeEffects holds IsCancelled, which avoids a second cascade
		/// during rebinding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShapeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.IsCancelled)
			{
				return;
			}
			this.UpdateActionButtons();
			this.ApplyRefresh(AnimationEditor4.RefreshMode.SelShapeChange);
		}

		/// <summary>
		/// Does nothing while IsReloadingEffects is set. With no row selected it only updates the
		/// action buttons, and currentEffect keeps its old value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EffectList_SelectionChanged(object sender, EventArgs e)
		{
			if (this.IsReloadingEffects)
			{
				return;
			}
			ItemStripPanel.StripItem selectedItem = this.effectList.GetFirstSelectedItem();
			if (selectedItem != null)
			{
				Microsoft.Office.Interop.PowerPoint.Effect effect = selectedItem.Tag as Microsoft.Office.Interop.PowerPoint.Effect;
				// The timing button is off for the effect with Index 1, the first in its sequence
				// under the 1-based numbering, and for a row with no Effect.
				this.EffectTimingButton.Enabled = (effect != null && effect.Index != 1);
				// Selecting the current effect again returns early and skips UpdateActionButtons as
				// well.
				if (effect == this.currentEffect)
				{
					return;
				}
				this.ApplyRefresh(AnimationEditor4.RefreshMode.EffectChange);
			}
			this.UpdateActionButtons();
		}

		/// <summary>
		/// Moves the effect to position index in place, matching by reference. Nothing changes if
		/// the effect is absent or index is outside 0 to Count-1. Example: [A, B, C] with A and
		/// index 2 becomes [B, C] after the removal, then [B, C, A].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveEffect(ref List<Microsoft.Office.Interop.PowerPoint.Effect> effects, Microsoft.Office.Interop.PowerPoint.Effect effect, int index)
		{
			int currentIndex = effects.FindIndex((Microsoft.Office.Interop.PowerPoint.Effect item) => item == effect);
			if (currentIndex != -1 && index < effects.Count && index >= 0)
			{
				effects.RemoveAt(currentIndex);
				effects.Insert(index, effect);
			}
		}
	}
}
