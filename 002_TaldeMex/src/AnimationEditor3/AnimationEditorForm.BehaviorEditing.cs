/*
 * Event handlers for the animation editor's behavior panel, kept in sync with a PowerPoint
 * animation effect. Choosing a property, switching between effect and point modes, or adding a
 * behavior writes the change straight into the selected AnimationBehavior and then redraws the
 * list or panels. The from, to, start and duration boxes share one lazily built phrase-picker
 * popup, whose submissions come back to OnSuggestionChosen and are routed by the text box that
 * sent them. Entered text that is not a plain number is saved to the formula store through
 * ValidateFormula. Most handlers do nothing while suppressEvents is set, so the form can fill its
 * controls from the model without writing back to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.Timers;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using SyvoMex;
using Microsoft.Win32;
using Ionic.Zip;
using SyvoMex.QuickControl;
namespace AnimationEditor3
{
	internal partial class AnimationEditorForm : global::App.Common.TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertySelectionChanged(object a, EventArgs b)
		{
			// Leaves at once when the selection has not really changed or the combo box is
			// disabled; currentIndex is what tells a real change from a repeated event.
			if (this.currentIndex == this.propertyComboBox.SelectedIndex || !this.propertyComboBox.Enabled)
			{
				return;
			}
			this.currentIndex = this.propertyComboBox.SelectedIndex;
			global::AnimationModels.ValueItem valueItem = this.propertyComboBox.SelectedItem as global::AnimationModels.ValueItem;
			if (valueItem != null)
			{
				// An item with no ObjValue is not a real property. Outside suppressed loading,
				// choosing it shows a warning and removes the item, and nothing on the behavior
				// changes.
				if (valueItem.ObjValue == null && !this.suppressEvents)
				{
					global::Dialogs3.MessageDisplay.Show2((global::Resources3.StringTable.GetString2(209296)), this, (global::Resources3.StringTable.GetString2(55902)), default(global::Dialogs3.MessageDisplay.MessageButtons), true, true, (global::Resources3.StringTable.GetString2(55914)), (global::Resources3.StringTable.GetString2(55922)), -1, false, (global::Resources3.StringTable.GetString2(55914)), false, global::Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
					this.propertyComboBox.Items.Remove(valueItem);
					return;
				}
				if (valueItem.ObjValue != null)
				{
					// A trailing entry with no value is dropped once a real property is picked.
					// This assumes the list is not empty, which holds here because the selected
					// item is in it.
					global::AnimationModels.ValueItem lastItem = this.propertyComboBox.Items[this.propertyComboBox.Items.Count - 1] as global::AnimationModels.ValueItem;
					if (lastItem.ObjValue == null)
					{
						this.propertyComboBox.Items.Remove(lastItem);
					}
					bool flag = false;
					global::Microsoft.Office.Interop.PowerPoint.PropertyEffect propertyEffect = this.selectedBehavior.PropertyEffect;
					MsoAnimProperty property = (MsoAnimProperty)valueItem.ObjValue;
					try
					{
						// Only a real change is written. The old and new properties are kept in
						// propertyPair, and flag tells UpdateEditorState that the property
						// changed.
						if (!this.suppressEvents && propertyEffect.Property != property)
						{
							this.propertyPair = new global::System.Collections.Generic.KeyValuePair<MsoAnimProperty, MsoAnimProperty>(propertyEffect.Property, property);
							propertyEffect.Property = property;
							flag = true;
						}
					}
					catch
					{
						// If reading or comparing the current property throws, the new property is
						// still assigned, but no pair is recorded and flag stays false.
						propertyEffect.Property = property;
					}
					AnimationEditorForm.AnimationEntry.EffectKind effectKind = this.FindEffectKind(property);
					this.settings.Interpolation = effectKind;
					// The effect list is built on first use so that FindByProperty has entries to
					// search.
					if (this.animationItems.Count <= 0)
					{
						this.BuildEffectList();
					}
					AnimationEditorForm.AnimationEntry animationEntry = this.FindByProperty(property);
					// Color effects always use the Default trigger; every other kind takes the
					// trigger of the matching entry. Direction comes from the entry in every case.
					this.settings.Trigger = ((effectKind == AnimationEditorForm.AnimationEntry.EffectKind.Color) ? AnimationEditorForm.AnimationEntry.EntryKey.Default : animationEntry.Trigger);
					this.settings.Direction = animationEntry.Direction;
					// Panel visibility, editor state and item text are refreshed only for user
					// changes, not while the form is being filled.
					if (!this.suppressEvents)
					{
						this.ShowPanelsForKind(effectKind);
						this.UpdateEditorState(flag);
						this.RefreshItemText(null);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnModeChanged(object a, EventArgs b)
		{
			// lastIndex stores the active mode: 0 for the effect radio and 1 for the no-path
			// radio. A repeated event for the mode already active is ignored, which also stops the
			// point clearing below from running twice.
			if ((this.lastIndex == 0 && this.effectRadio.Checked) || (this.lastIndex == 1 && this.noPathRadio.Checked))
			{
				return;
			}
			this.lastIndex = (this.noPathRadio.Checked ? 1 : 0);
			if (this.noPathRadio.Checked)
			{
				this.modeTabs.SelectedTab = this.pointsTab;
				this.propertyPanel.Enabled = false;
				this.pathPointsButton.Enabled = true;
				if (!this.suppressEvents)
				{
					// Points are loaded from the effect first and then deleted from the last index
					// to the first. Going backwards keeps the indices still to be visited valid
					// while items are removed.
					this.LoadPoints(this.selectedBehavior.PropertyEffect);
					for (int i = animationPoints.Count - 1; i >= 0; i--)
					{
						this.animationPoints[i].Delete();
					}
					this.hintContent.ClearPoints(true);
					this.settings.Timing = AnimationEditorForm.AnimationPointHolder.AnimationMode.Points;
				}
			}
			else if (this.effectRadio.Checked)
			{
				this.propertyPanel.Enabled = true;
				this.pathPointsButton.Enabled = false;
				this.modeTabs.SelectedTab = this.effectTab;
				this.settings.Timing = AnimationEditorForm.AnimationPointHolder.AnimationMode.Effect;
			}
			if (!this.suppressEvents)
			{
				this.UpdateEditorState(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnReverseCheckChanged(object a, EventArgs b)
		{
			// The reverse flag is copied to all three controls so they never disagree.
			this.fromColorPicker.IsReversed = this.reverseCheckBox.Checked;
			this.endReverseFlag.IsReversed = this.reverseCheckBox.Checked;
			this.toColorPicker.IsReversed = this.reverseCheckBox.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPropertyBehavior(object a, EventArgs b)
		{
			if (!this.suppressEvents && this.selectedBehavior != null)
			{
				// num becomes the 1-based position of the selected behavior in the effect's
				// Behaviors. If the behavior is third, num is 3; if it is not found, num is Count
				// + 1.
				int num = 1;
				foreach (global::Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in this.currentEffect.Behaviors)
				{
					if (animationBehavior == this.selectedBehavior)
					{
						break;
					}
					num++;
				}
				// A new property behavior is inserted at the old one's position, takes its
				// settings, and then the old one is deleted, so the replacement keeps its place.
				// The list selection uses num - 1 because the list is 0-based.
				global::Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior2 = this.currentEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, num);
				global::BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(animationBehavior2, this.selectedBehavior);
				this.selectedBehavior.Delete();
				this.selectedBehavior = animationBehavior2;
				this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
				this.behaviorList.SelectedIndices.Clear();
				this.behaviorList.SelectedIndex = num - 1;
				this.behaviorList.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddVisibilityBehavior(object a, EventArgs b)
		{
			if (!this.suppressEvents && this.selectedBehavior != null)
			{
				int num = 1;
				foreach (global::Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in this.currentEffect.Behaviors)
				{
					if (animationBehavior == this.selectedBehavior)
					{
						break;
					}
					num++;
				}
				global::Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior2 = this.currentEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, num);
				// Matches AddPropertyBehavior, except that the new behavior is set to visibility
				// before the old settings are copied onto it.
				animationBehavior2.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
				global::BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(animationBehavior2, this.selectedBehavior);
				this.selectedBehavior.Delete();
				this.selectedBehavior = animationBehavior2;
				this.RefreshBehaviorList(MsoAnimType.msoAnimTypeMixed);
				this.behaviorList.SelectedIndices.Clear();
				this.behaviorList.SelectedIndex = num - 1;
				this.behaviorList.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClick(object a, EventArgs b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderChanged(object a, EventArgs b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateFormula(string a)
		{
			try
			{
				AnimationEditorForm.FormulaHolder formulaHolder = new AnimationEditorForm.FormulaHolder();
				formulaHolder.strFormula = a;
				float num = 0f;
				// Plain numbers are never stored. Any other text is saved as a new formula preset,
				// with a fixed category, unless an equal entry is already in the store, which the
				// FormulaHolder predicate checks.
				if (!float.TryParse(formulaHolder.strFormula, out num))
				{
					List<global::PresetModels.PresetItem> list = (List<global::PresetModels.PresetItem>)global::XmlSettings.SettingsStore.GetInstance().LoadEntries(global::XmlSettings.SettingsStore.StoreKey.Formulas, true);
					if (list != null)
					{
						List<global::PresetModels.PresetItem> list2 = list;
						Predicate<global::PresetModels.PresetItem> match = new Predicate<global::PresetModels.PresetItem>(formulaHolder.MatchesFormula);
						if (list2.FindIndex(match) == -1)
						{
							global::PresetModels.PresetItem presetItem = new global::PresetModels.PresetItem(formulaHolder.strFormula, 0f, 0f, false, false, "", (global::Resources3.StringTable.GetString2(192422)));
							presetItem.Category = (global::Resources3.StringTable.GetString2(134032));
							global::XmlSettings.SettingsStore.GetInstance().SaveEntry(global::XmlSettings.SettingsStore.StoreKey.Formulas, presetItem);
						}
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFromValueSuggestions(object a, EventArgs b)
		{
			// Only one popup is created for all value boxes. It subscribes once, and its sender
			// argument later tells which box a submission belongs to.
			if (this.suggestionPopup == null)
			{
				this.suggestionPopup = new global::PhrasePicker.PhrasePickerForm(this);
				this.suggestionPopup.Submitted += new global::PhrasePicker.PhrasePickerForm.TextSubmittedHandler(this.OnSuggestionChosen);
			}
			this.suggestionPopup.ShowPrompt(this.fromTextBox, false, this.fromTextBox.Text);
			// The popup is placed using the box's left and right top corners in screen
			// coordinates. GetPopupLocation fits it to the popup's size, and the result is moved
			// down by the box's height so the popup opens under it.
			Point point = this.pathPointsButton.PointToScreen(this.fromTextBox.Location);
			Point pt = new Point(point.X + this.fromTextBox.Width, point.Y);
			point = global::PowerPointTools2.PowerPointHelpers.GetPopupLocation(point, pt, this.suggestionPopup.Width, this.suggestionPopup.Height);
			this.suggestionPopup.Location = new Point(point.X, point.Y + this.fromTextBox.Height);
			this.suggestionPopup.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFromValueTextChanged(object a, string b)
		{
			// Empty text is ignored. Other text is wrapped with table strings when it does not
			// already start with '(' or end with ')', so parentheses the user typed are never
			// doubled.
			if (b == "")
			{
				return;
			}
			if (b[0] != '(')
			{
				b = global::Resources3.StringTable.GetString2(72234) + b;
			}
			if (b[b.Length - 1] != ')')
			{
				b += global::Resources3.StringTable.GetString2(59442);
			}
			// The wrapped text goes into the box and is offered to the formula store, and the
			// usual text-changed handler then applies it as if the user had typed it.
			this.fromTextBox.Text = b;
			if (b != "")
			{
				this.ValidateFormula(b);
			}
			this.OnFromTextChanged(this.fromTextBox, new EventArgs());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowToValueSuggestions(object a, EventArgs b)
		{
			if (this.suggestionPopup == null)
			{
				this.suggestionPopup = new global::PhrasePicker.PhrasePickerForm(this);
				this.suggestionPopup.Submitted += new global::PhrasePicker.PhrasePickerForm.TextSubmittedHandler(this.OnSuggestionChosen);
			}
			this.suggestionPopup.ShowPrompt(this.toTextBox, false, this.toTextBox.Text);
			Point point = this.pathPointsButton.PointToScreen(this.toTextBox.Location);
			Point pt = new Point(point.X + this.toTextBox.Width, point.Y);
			point = global::PowerPointTools2.PowerPointHelpers.GetPopupLocation(point, pt, this.suggestionPopup.Width, this.suggestionPopup.Height);
			this.suggestionPopup.Location = new Point(point.X, point.Y + this.toTextBox.Height);
			this.suggestionPopup.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnToValueTextChanged(object a, string b)
		{
			// Same wrapping rules as the from value, applied to the to box and its handler.
			if (b == "")
			{
				return;
			}
			if (b[0] != '(')
			{
				b = global::Resources3.StringTable.GetString2(72234) + b;
			}
			if (b[b.Length - 1] != ')')
			{
				b += global::Resources3.StringTable.GetString2(59442);
			}
			this.toTextBox.Text = b;
			if (b != "")
			{
				this.ValidateFormula(b);
			}
			this.OnToTextChanged(this.toTextBox, new EventArgs());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowStartValueSuggestions(object a, EventArgs b)
		{
			// Records a usage event each time the start-value suggestions are opened.
			global::Telemetry.Usage.UsageTracker.GetInstance().Record((global::Resources3.StringTable.GetString2(72318)), (global::Resources3.StringTable.GetString2(169572)), (global::Resources3.StringTable.GetString2(63876)), (global::Resources3.StringTable.GetString2(209324)));
			if (this.suggestionPopup == null)
			{
				this.suggestionPopup = new global::PhrasePicker.PhrasePickerForm(this);
				this.suggestionPopup.Submitted += new global::PhrasePicker.PhrasePickerForm.TextSubmittedHandler(this.OnSuggestionChosen);
			}
			// Unlike the from and to popups, this one is placed relative to propertyPanel.
			this.suggestionPopup.ShowPrompt(this.effectSource, false, this.effectSource.Text);
			Point point = this.propertyPanel.PointToScreen(this.effectSource.Location);
			Point pt = new Point(point.X + this.effectSource.Width, point.Y);
			point = global::PowerPointTools2.PowerPointHelpers.GetPopupLocation(point, pt, this.suggestionPopup.Width, this.suggestionPopup.Height);
			this.suggestionPopup.Location = new Point(point.X, point.Y + this.effectSource.Height);
			this.suggestionPopup.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSuggestionChosen(object a, string b)
		{
			// Submissions are routed by sender identity. A sender that matches none of the five
			// boxes is dropped without any effect.
			if (a == this.effectSource)
			{
				this.OnStartValueTextChanged(a, b);
				return;
			}
			if (a == this.fromTextBox)
			{
				this.OnFromValueTextChanged(a, b);
				return;
			}
			if (a == this.toTextBox)
			{
				this.OnToValueTextChanged(a, b);
				return;
			}
			if (a == this.durationBox2)
			{
				this.OnDurationTextChanged(a, b);
				return;
			}
			if (a == this.delayBox)
			{
				this.SetFormulaText(a, b);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStartValueTextChanged(object a, string b)
		{
			// A non-empty start value is offered to the formula store first. Empty text is then
			// replaced with a default table string, so the box never ends up blank.
			if (b != "")
			{
				this.ValidateFormula(b);
			}
			if (b == "")
			{
				b = global::Resources3.StringTable.GetString2(57762);
			}
			this.effectSource.Text = b;
			this.OnValueChanged(this.effectSource, new EventArgs());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowDurationSuggestions(object a, EventArgs b)
		{
			global::Telemetry.Usage.UsageTracker.GetInstance().Record((global::Resources3.StringTable.GetString2(72318)), (global::Resources3.StringTable.GetString2(169572)), (global::Resources3.StringTable.GetString2(63876)), (global::Resources3.StringTable.GetString2(209324)));
			if (this.suggestionPopup == null)
			{
				this.suggestionPopup = new global::PhrasePicker.PhrasePickerForm(this);
				this.suggestionPopup.Submitted += new global::PhrasePicker.PhrasePickerForm.TextSubmittedHandler(this.OnSuggestionChosen);
			}
			// The duration prompt is the only one that passes true as the second ShowPrompt
			// argument.
			this.suggestionPopup.ShowPrompt(this.durationBox2, true, this.durationBox2.Text);
			Point point = this.propertyPanel.PointToScreen(this.durationBox2.Location);
			Point pt = new Point(point.X + this.durationBox2.Width, point.Y);
			point = global::PowerPointTools2.PowerPointHelpers.GetPopupLocation(point, pt, this.suggestionPopup.Width, this.suggestionPopup.Height);
			this.suggestionPopup.Location = new Point(point.X, point.Y + this.durationBox2.Height);
			this.suggestionPopup.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDurationTextChanged(object a, string b)
		{
			// Unlike the start value, an empty duration is written to the box as it is, with no
			// default put in its place.
			if (b != "")
			{
				this.ValidateFormula(b);
			}
			this.durationBox2.Text = b;
			this.OnFormulaChanged(this.durationBox2, new EventArgs());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshPointList()
		{
			// Rebuilds the list from the behavior's current points. Each item holds its point and
			// a label formatted with its 1-based number, so the first point gets 1.
			this.pointList.Items.Clear();
			this.LoadPoints(this.selectedBehavior.PropertyEffect);
			this.pointList.DisplayMember = (global::Resources3.StringTable.GetString2(141900));
			this.pointList.ValueMember = (global::Resources3.StringTable.GetString2(141918));
			for (int i = 0; i < this.animationPoints.Count; i++)
			{
				this.pointList.Items.Add(new global::AnimationModels.ValueItem(this.animationPoints[i], string.Format(global::Resources3.StringTable.GetString2(209342), i + 1), null));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPointAfterCurrent(object a, EventArgs b)
		{
			if (this.selectedBehavior == null)
			{
				return;
			}
			// The new point goes after the index reported by SortPointsByPosition. When that
			// already refers to the last point and the selected value is 1 or more, num is lowered
			// by one. For example, with three points, a returned 2 and a selected value of 1.0,
			// num drops from 3 to 2 and Points.Add(3) places the new point before the last one.
			int num = this.hintContent.SortPointsByPosition(true) + 1;
			float num2 = this.hintContent.GetSelectedValue();
			if (this.selectedBehavior.PropertyEffect.Points.Count == num && num2 >= 1f)
			{
				num--;
			}
			global::Microsoft.Office.Interop.PowerPoint.AnimationPoint animationPoint = this.selectedBehavior.PropertyEffect.Points.Add(num + 1);
			// The list is rebuilt before the value is applied so the new point is included. The
			// points are then sorted and the property panel is redrawn.
			this.RefreshPointList();
			this.ApplyPointValue(animationPoint, this.settings.Interpolation, true);
			this.SortAnimationPoints();
			this.RefreshPropertyPanel();
		}
	}
}
