/*
 * Brings the editor's option controls in line with the selected behavior's property effect.
 * RefreshOptions fills the effect list and kind combo only when they are empty, then looks up an
 * entry matching the property effect. With no match, it disables the editing controls and shows
 * one placeholder property. With a match, it enables them and selects the entry's kind and
 * property. In both paths the point count chooses keyframe or simple timing, and suppressEvents
 * stays raised while the controls change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex.QuickControl;
using SharedModels;
using AnimationModels;
using App.Layout;
using ShapeNameTranslation;
using App.Common;
using Resources3;
using ButtonControls2;
using Controls;

namespace AnimationEditor3
{
	internal partial class AnimationEditorForm : TitleBarForm
	{
		/// <summary>
		/// Read without a null check in RefreshOptions, so it must be set before that method runs.
		/// </summary>
		private AnimationBehavior selectedBehavior = null;
		private List<AnimationEntry> animationItems = null;
		private bool suppressEvents = false;
		private AnimationPointHolder settings = null;
		private SliderControl hintContent = null;
		private DesignPanel propertyPanel = null;
		private FlatComboBox entryCombo = null;
		private FlatComboBox propertyComboBox = null;
		private DesignPanel pathPointsButton = null;
		private AnimRadioButton noPathRadio = null;
		private AnimRadioButton effectRadio = null;
		private StatefulButton durationInput = null;
		private StatefulButton delayInput = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshOptions()
		{
			// Building only when empty lets repeated refreshes reuse the list.
			if(this.animationItems.Count <= 0)
			{
				this.BuildEffectList();
			}
			this.suppressEvents = true;
			if(this.entryCombo.Items.Count <= 0)
			{
				this.FillKindCombo(this.entryCombo);
			}
			// A null result means no entry matches this property effect, so the controls are
			// locked below.
			AnimationEntry entry = this.FindByPropertyEffect(this.selectedBehavior.PropertyEffect);
			if(entry == null)
			{
				this.durationInput.Enabled = false;
				this.delayInput.Enabled = false;
				this.propertyComboBox.Enabled = false;
				this.effectRadio.Enabled = false;
				this.noPathRadio.Enabled = false;
				this.pathPointsButton.Enabled = false;
				this.propertyPanel.Enabled = false;
				// Any failure in this block is swallowed, so the placeholder item below is still
				// installed.
				try
				{
					// Any points mean keyframe timing, which enables the property panel and
					// disables the path-points button. No points mean simple timing, which does
					// the reverse and clears the slider's points.
					if(this.selectedBehavior.PropertyEffect.Points.Count > 0)
					{
						this.settings.Timing = AnimationPointHolder.AnimationMode.Keyframes;
						this.effectRadio.Checked = true;
						this.noPathRadio.Checked = false;
						this.propertyPanel.Enabled = true;
						this.pathPointsButton.Enabled = false;
					}
					else
					{
						this.settings.Timing = AnimationPointHolder.AnimationMode.Simple;
						this.effectRadio.Checked = false;
						this.noPathRadio.Checked = true;
						this.propertyPanel.Enabled = false;
						this.pathPointsButton.Enabled = true;
						this.hintContent.ClearPoints(true);
					}
					// No entry supplies a kind, so the default kind drives both the panels and the
					// stored interpolation.
					this.ShowPanelsForKind(AnimationEntry.EffectKind.Default);
					this.settings.Interpolation = AnimationEntry.EffectKind.Default;
					this.RefreshEffectState();
				}
				catch
				{
				}
				ValueItem placeholderItem = new ValueItem(null, Translator.GetInstance().LookupTranslation(StringTable.GetString2(207530), StringTable.GetString2(209108), true), null);
				this.propertyComboBox.Items.Clear();
				this.propertyComboBox.DisplayMember = StringTable.GetString2(141900);
				this.propertyComboBox.ValueMember = StringTable.GetString2(141918);
				this.propertyComboBox.Items.Add(placeholderItem);
				this.propertyComboBox.SelectedIndex = 0;
				// Selecting index 0 requires entryCombo to hold at least one item.
				this.entryCombo.SelectedIndex = 0;
				this.suppressEvents = false;
				return;
			}
			this.propertyComboBox.Enabled = true;
			this.effectRadio.Enabled = true;
			this.noPathRadio.Enabled = true;
			this.propertyPanel.Enabled = true;
			this.pathPointsButton.Enabled = false;
			// Every item is cast to ValueItem with an EffectBehavior value. The first match is
			// selected; with none, the previous selection stays.
			foreach(object item in this.entryCombo.Items)
			{
				if(entry.Behavior == (AnimationEntry.EffectBehavior)((ValueItem)item).ObjValue)
				{
					this.entryCombo.SelectedItem = item;
					break;
				}
			}
			this.SelectPropertyChoice(this.propertyComboBox, entry.Behavior, entry.Property);
			// Same timing rule as in the no-match path.
			if(this.selectedBehavior.PropertyEffect.Points.Count > 0)
			{
				this.settings.Timing = AnimationPointHolder.AnimationMode.Keyframes;
				this.effectRadio.Checked = true;
				this.noPathRadio.Checked = false;
				this.propertyPanel.Enabled = true;
				this.pathPointsButton.Enabled = false;
			}
			else
			{
				this.settings.Timing = AnimationPointHolder.AnimationMode.Simple;
				this.effectRadio.Checked = false;
				this.noPathRadio.Checked = true;
				this.propertyPanel.Enabled = false;
				this.pathPointsButton.Enabled = true;
				this.hintContent.ClearPoints(true);
			}
			// Panels and stored interpolation follow the entry's own kind before the effect state
			// is refreshed.
			this.ShowPanelsForKind(entry.Interpolation);
			this.settings.Interpolation = entry.Interpolation;
			this.RefreshEffectState();
			// Cleared only after every control has been updated.
			this.suppressEvents = false;
		}
	}
}
