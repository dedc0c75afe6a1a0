/*
 * Implements the timing and trigger parts of the animation settings form: handlers that keep
 * paired numeric controls and text boxes in step (control value = text value × 100), show or hide
 * option panels and refill the trigger combo boxes, plus three workers that change a list of
 * PowerPoint effects in place. ApplyTriggerChanges either rewrites matching trigger types or, in
 * advanced mode, groups consecutive effects into EffectTimeline objects and restructures them.
 * ApplyTimingAdjustments rescales or sets durations and optionally delays, and ApplyTriggerDelays
 * assigns delays from a random, linear or expression-curve generator. All of them read their
 * parameters from form controls at call time, and text read with Convert.ToSingle throws on
 * non-numeric input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Office.Interop.PowerPoint;
using AnimationModels;
using App.Animation.Shared;
using App.Common;
using EffectSequencing;
using ExpressionEngine;

namespace AnimationDemo
{
	internal partial class AnimationSettingsForm : TitleBarForm
	{
        #region Functions
		/// <summary>
		/// Swaps the range label, the items of easingOptionA and the layout between simple and
		/// advanced modes. Simple mode lists four trigger types and shows the target, easing and
		/// shape controls. Advanced mode lists four other entries, moves easingOptionA to
		/// easingValueBox's column and hides those controls. In advanced mode ApplyTriggerChanges
		/// reads only easingOptionA.SelectedIndex, so each item's position, not its value, decides
		/// the grouping rule.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAnimationModeChanged(object sender, EventArgs e)
		{
			bool simpleMode = simpleRadioButton.Checked;
			if (simpleMode)
			{
                advancedValueBox.Text = "预览范围";
				easingValueBox.Visible = true;
				easingTargetBox.Visible = true;
				easingOptionB.Visible = true;
				easingOptionC.Visible = true;
				easingOptionA.Items.Clear();
				easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnPageClick, "页面单击时", null));
			    easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一效果同时", null));
			    easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一效果之后", null));
			    easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnShapeClick, "对象单击时", null));
				easingOptionA.SelectedIndex = 0;
				easingOptionA.Location = new Point(easingOptionB.Location.X, easingOptionA.Location.Y);
			}
			else
			{
                advancedValueBox.Text = "批量调整范围";
				easingOptionA.Items.Clear();
				easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一效果之后", null));
				easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一效果同时", null));
				easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一效果之后", null));
				easingOptionA.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnPageClick, "页面单击时", null));
				easingOptionA.SelectedIndex = 0;
				easingOptionA.Location = new Point(easingValueBox.Location.X, easingOptionA.Location.Y);
				easingValueBox.Visible = false;
				easingTargetBox.Visible = false;
				easingOptionB.Visible = false;
				easingOptionC.Visible = false;
			}
		}

		/// <summary>
		/// Changes the triggers of the given effects. In simple mode each effect whose trigger
		/// equals the easingOptionA value gets the easingOptionB trigger, plus the easingOptionC
		/// shape for on-shape-click. In advanced mode effects are grouped into timelines and each
		/// group is rebuilt. The list is passed by ref because advanced mode replaces it with a
		/// sorted list that the caller then sees.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTriggerChanges(ref List<Effect> effects)
		{
			_ = AnimationStore.CurrentAnimation.Application;
			// Both casts run before the mode check, so each combo box needs a selected ValueItem
			// even in advanced mode, where these values go unused.
			MsoAnimTriggerType sourceTrigger = (MsoAnimTriggerType)((ValueItem)easingOptionA.SelectedItem).ObjValue;
			MsoAnimTriggerType targetTrigger = (MsoAnimTriggerType)((ValueItem)easingOptionB.SelectedItem).ObjValue;
			int lastIndex;
			List<EffectTimeline> timelines;
			EffectTimeline timeline;
			Shape triggerShape;
			bool advancedMode = advancedRadioButton.Checked;
			if (advancedMode)
			{
				// Sorting by GetEffectIndex puts effects in sequence order, so the adjacency test
				// below can compare each Index with the previous one.
				effects = effects.OrderBy(GetEffectIndex).ToList();
				lastIndex = -1;
				timelines = new List<EffectTimeline>();
				timeline = null;
				foreach (Effect effect in effects)
				{
					bool isFirst = lastIndex == -1;
					if (isFirst)
					{
						timeline = new EffectTimeline(effect);
						lastIndex = effect.Index;
					}
					else
					{
						// An effect joins the open timeline only if its Index directly follows the
						// previous one (e.g. 4 after 3) and the chosen option allows it. Options 0
						// and 2 always allow it, option 1 only for with-previous or after-previous
						// effects, and option 3 only for with-previous effects. A gap in indices,
						// or a page-click effect under option 1, starts a new timeline.
						bool joinsTimeline = lastIndex == effect.Index - 1 && (easingOptionA.SelectedIndex == 0 || (easingOptionA.SelectedIndex == 1 && (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious || effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerAfterPrevious)) || (easingOptionA.SelectedIndex == 2 || (easingOptionA.SelectedIndex == 3 && effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious))) && timeline != null;
						if (joinsTimeline)
						{
							timeline.AddEffect(effect);
							lastIndex = effect.Index;
						}
						else
						{
							// The closed timeline is stored as a new EffectTimeline built from its
							// groups before the variable is reused for the next one.
							timelines.Add(new EffectTimeline(timeline.EffectGroups));
							timeline = new EffectTimeline(effect);
							lastIndex = effect.Index;
						}
					}
				}
				// The last open timeline is only stored here, after the loop; when the list is
				// empty there is none to add.
				if (timeline != null)
				{
					timelines.Add(timeline);
				}
				foreach (EffectTimeline group in timelines)
				{
					// Options 0 and 1 flatten each timeline's triggers; options 2 and 3 regroup by
					// start time, and only option 3 passes true.
					bool flatten = easingOptionA.SelectedIndex == 0 || easingOptionA.SelectedIndex == 1;
					if (flatten)
					{
						group.FlattenTriggers();
					}
					else
					{
						group.RegroupByStartTime(easingOptionA.SelectedIndex == 3);
					}
				}
				// Advanced mode ends here, so the simple trigger replacement below does not run.
				return;
			}
			// Any failure silently ends the remaining loop; effects already changed keep their new
			// trigger.
			try
			{
				foreach (Effect effect in effects)
				{
					bool otherTrigger = effect.Timing.TriggerType != sourceTrigger;
					if (!otherTrigger)
					{
						// The trigger type is written before the shape is read. If reading
						// easingOptionC fails, the inner catch keeps the new type without a shape
						// and moves on to the next effect.
						effect.Timing.TriggerType = targetTrigger;
						try
						{
							triggerShape = (Shape)((ValueItem)easingOptionC.SelectedItem).ObjValue;
							// A shape is attached only for the on-shape-click target with a
							// non-null selection; other targets leave TriggerShape untouched.
							bool useShape = targetTrigger == MsoAnimTriggerType.msoAnimTriggerOnShapeClick && triggerShape != null;
							if (useShape)
							{
								effect.Timing.TriggerShape = triggerShape;
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Enables the shape picker only when noSourceRadio is off and easingOptionB holds the
		/// on-shape-click item. The 'is' test keeps an empty or non-ValueItem selection from
		/// throwing and leaves the picker disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEasingChanged(object sender, EventArgs e)
		{
			object selectedItem = easingOptionB.SelectedItem;
			ValueItem selected = (selectedItem is ValueItem) ? ((ValueItem)selectedItem) : null;
			easingOptionC.Enabled = (!noSourceRadio.Checked && selected != null && (MsoAnimTriggerType)selected.ObjValue == MsoAnimTriggerType.msoAnimTriggerOnShapeClick);
		}

		/// <summary>
		/// Rebuilds easingOptionB, offering the on-shape-click target only when onClickRadioButton
		/// or afterPreviousRadioButton is checked. The selection always returns to the first item,
		/// page click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshTriggerItems()
		{
			bool allowShapeClick = onClickRadioButton.Checked || afterPreviousRadioButton.Checked;
			if (allowShapeClick)
			{
				easingOptionB.Items.Clear();
				easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnPageClick, "页面单击时", null));
                easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一效果同时", null));
                easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一效果之后", null));
                easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnShapeClick, "对象单击时", null));
				easingOptionB.DisplayMember = "Text";
				easingOptionB.ValueMember = "ObjValue";
			}
			else
			{
				easingOptionB.Items.Clear();
				easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerOnPageClick, "页面单击时", null));
                easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerWithPrevious, "与上一效果同时", null));
                easingOptionB.Items.Add(new ValueItem((object)MsoAnimTriggerType.msoAnimTriggerAfterPrevious, "上一效果之后", null));
                easingOptionB.DisplayMember = "Text";
                easingOptionB.ValueMember = "ObjValue";
			}
			easingOptionB.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleRefresh(object sender, EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Changes the duration, and optionally the delay, of every effect, and does nothing for a
		/// null or empty list. previewStopRadioButton applies one amount to all effects,
		/// resumeRadioButton a start plus a per-position step, and otherwise each effect gets its
		/// own random value. forwardRadioButton makes values percentages, and autoPlayCheckBox
		/// chooses relative change over replacement. A property is written only when the new value
		/// differs from the current one by more than about 1e-6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTimingAdjustments(ref List<Effect> effects)
		{
			bool isEmpty = effects == null || effects.Count == 0;
			if (!isEmpty)
			{
				bool uniformMode = previewStopRadioButton.Checked;
				if (uniformMode)
				{
					float amount = Convert.ToSingle(linkedTextBoxOne.Text);
					bool percentMode = forwardRadioButton.Checked;
					if (percentMode)
					{
						// Percent input becomes a fraction. With 10 and autoPlayCheckBox checked,
						// a 2 s duration becomes 2 × 1.1 = 2.2 s; unchecked, it becomes 2 × 0.1 =
						// 0.2 s.
						amount /= 100f;
						foreach (Effect effect in effects)
						{
							float duration = effect.Timing.Duration;
							bool additive = autoPlayCheckBox.Checked;
							if (additive)
							{
								duration *= 1f + amount;
							}
							else
							{
								duration *= amount;
							}
							bool tooSmall = duration <= 0f;
							if (tooSmall)
							{
								// Clamped to a small positive value rather than zero, so the
								// durationChanged test, which needs a positive result, still lets
								// it be written.
								duration = 0.0001f;
							}
							bool durationChanged = duration > 0f && Math.Abs(duration - effect.Timing.Duration) > 9.999999747378752E-07;
							if (durationChanged)
							{
								effect.Timing.Duration = duration;
							}
							// Delays are adjusted only when autoPlayCheckBox2 is checked and the
							// effect already has a non-zero delay; an effect with no delay keeps
							// zero.
							bool adjustDelay = autoPlayCheckBox2.Checked && Math.Abs(effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
							if (adjustDelay)
							{
								duration = effect.Timing.TriggerDelayTime;
								additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration *= 1f + amount;
								}
								else
								{
									duration *= amount;
								}
								// Unlike the duration, a delay that would come out zero or
								// negative is not clamped and keeps its old value.
								bool delayChanged = duration > 0f && Math.Abs(duration - effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
								if (delayChanged)
								{
									effect.Timing.TriggerDelayTime = duration;
								}
							}
						}
					}
					else
					{
						foreach (Effect effect in effects)
						{
							float duration = effect.Timing.Duration;
							bool additive = autoPlayCheckBox.Checked;
							if (additive)
							{
								duration += amount;
							}
							else
							{
								// In seconds mode the amount is either added (1.5 s + 0.5 = 2.0 s)
								// or replaces the duration outright.
								duration = amount;
							}
							bool tooSmall = duration <= 0f;
							if (tooSmall)
							{
								duration = 0.0001f;
							}
							bool durationChanged = duration > 0f && Math.Abs(duration - effect.Timing.Duration) > 9.999999747378752E-07;
							if (durationChanged)
							{
								effect.Timing.Duration = duration;
							}
							bool adjustDelay = autoPlayCheckBox2.Checked && Math.Abs(effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
							if (adjustDelay)
							{
								duration = effect.Timing.TriggerDelayTime;
								additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration += amount;
								}
								else
								{
									duration = amount;
								}
								bool delayChanged = duration > 0f && Math.Abs(duration - effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
								if (delayChanged)
								{
									effect.Timing.TriggerDelayTime = duration;
								}
							}
						}
					}
				}
				else
				{
					bool steppedMode = resumeRadioButton.Checked;
					if (steppedMode)
					{
						float startValue = Convert.ToSingle(linkedTextBoxTwo.Text);
						float step = Convert.ToSingle(linkedTextBoxThree.Text);
						int position = 0;
						bool percentMode = forwardRadioButton.Checked;
						if (percentMode)
						{
							startValue /= 100f;
							step /= 100f;
						}
						foreach (Effect effect in effects)
						{
							// Each effect takes start plus step times its position, for example
							// start 0.5 with step 0.2 gives 0.5, 0.7, 0.9. In percent mode both
							// are divided by 100 first.
							float value = startValue + step * (float)(position++);
							float duration = effect.Timing.Duration;
							// This is the same check as percentMode above; it chooses between
							// multiplying by the per-effect value and adding it.
							bool scaleMode = forwardRadioButton.Checked;
							if (scaleMode)
							{
								bool additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration *= 1f + value;
								}
								else
								{
									duration *= value;
								}
							}
							else
							{
								bool additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration += value;
								}
								else
								{
									duration = value;
								}
							}
							bool tooSmall = duration <= 0f;
							if (tooSmall)
							{
								duration = 0.0001f;
							}
							bool durationChanged = duration > 0f && Math.Abs(duration - effect.Timing.Duration) > 9.999999747378752E-07;
							if (durationChanged)
							{
								effect.Timing.Duration = duration;
							}
							bool adjustDelay = autoPlayCheckBox2.Checked && Math.Abs(effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
							if (adjustDelay)
							{
								duration = effect.Timing.TriggerDelayTime;
								bool delayScaleMode = forwardRadioButton.Checked;
								if (delayScaleMode)
								{
									bool additive = autoPlayCheckBox.Checked;
									if (additive)
									{
										duration *= 1f + value;
									}
									else
									{
										duration *= value;
									}
								}
								else
								{
									bool additive = autoPlayCheckBox.Checked;
									if (additive)
									{
										duration += value;
									}
									else
									{
										duration = value;
									}
								}
								bool delayChanged = duration > 0f && Math.Abs(duration - effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
								if (delayChanged)
								{
									effect.Timing.TriggerDelayTime = duration;
								}
							}
						}
					}
					else
					{
						// Random mode draws one value per effect between the two boxes, given in
						// either order, and applies it like the uniform amount. Percent scaling
						// happens after drawing, so bounds 10 and 30 yield factors from 0.10 to
						// 0.30.
						float minValue = Convert.ToSingle(linkedTextBoxFour.Text);
						float maxValue = Convert.ToSingle(linkedTextBoxFive.Text);
						List<float> randomValues = new List<float>();
						AnimationSettingsForm.FillRandomValues(ref randomValues, maxValue, minValue, effects.Count);
						bool percentMode = forwardRadioButton.Checked;
						if (percentMode)
						{
							for (int i = 0; i < effects.Count; i++)
							{
								// FillRandomValues returns count values, so this guard stops the
								// loop only if fewer were produced.
								bool outOfValues = i >= randomValues.Count;
								if (outOfValues)
								{
									break;
								}
								float value = randomValues[i];
								value /= 100f;
								Effect effect = effects[i];
								float duration = effect.Timing.Duration;
								bool additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration *= 1f + value;
								}
								else
								{
									duration *= value;
								}
								bool tooSmall = duration <= 0f;
								if (tooSmall)
								{
									duration = 0.0001f;
								}
								bool durationChanged = duration > 0f && Math.Abs(duration - effect.Timing.Duration) > 9.999999747378752E-07;
								if (durationChanged)
								{
									effect.Timing.Duration = duration;
								}
								bool adjustDelay = autoPlayCheckBox2.Checked && Math.Abs(effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
								if (adjustDelay)
								{
									duration = effect.Timing.TriggerDelayTime;
									additive = autoPlayCheckBox.Checked;
									if (additive)
									{
										duration *= 1f + value;
									}
									else
									{
										duration *= value;
									}
									bool delayChanged = duration > 0f && Math.Abs(duration - effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
									if (delayChanged)
									{
										effect.Timing.TriggerDelayTime = duration;
									}
								}
							}
						}
						else
						{
							// In seconds mode each random value is used directly as seconds,
							// either added or replacing the duration.
							for (int j = 0; j < effects.Count; j++)
							{
								bool outOfValues = j >= randomValues.Count;
								if (outOfValues)
								{
									break;
								}
								float value = randomValues[j];
								Effect effect = effects[j];
								float duration = effect.Timing.Duration;
								bool additive = autoPlayCheckBox.Checked;
								if (additive)
								{
									duration += value;
								}
								else
								{
									duration = value;
								}
								bool tooSmall = duration <= 0f;
								if (tooSmall)
								{
									duration = 0.0001f;
								}
								bool durationChanged = duration > 0f && Math.Abs(duration - effect.Timing.Duration) > 9.999999747378752E-07;
								if (durationChanged)
								{
									effect.Timing.Duration = duration;
								}
								bool adjustDelay = autoPlayCheckBox2.Checked && Math.Abs(effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
								if (adjustDelay)
								{
									duration = effect.Timing.TriggerDelayTime;
									additive = autoPlayCheckBox.Checked;
									if (additive)
									{
										duration += value;
									}
									else
									{
										duration = value;
									}
									bool delayChanged = duration > 0f && Math.Abs(duration - effect.Timing.TriggerDelayTime) > 9.999999747378752E-07;
									if (delayChanged)
									{
										effect.Timing.TriggerDelayTime = duration;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the option panel that belongs to the checked mode radio button and hides the other
		/// two.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateOptionPanels(object sender, EventArgs e)
		{
			previewOptionControl.Visible = previewPlayRadioButton.Checked;
			oneOptionsPanel.Visible = previewStopRadioButton.Checked;
			pauseOptionControl.Visible = resumeRadioButton.Checked;
		}

		/// <summary>
		/// The control-to-text handlers show the control value divided by 100 with two decimals,
		/// e.g. 125 → "1.25".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MinSliderToText(object sender, EventArgs e)
		{
			string text = Convert.ToSingle((float)previewSourceSelector.Value / 100f).ToString("f2");
			linkedTextBoxFour.Text = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MaxSliderToText(object sender, EventArgs e)
		{
			string text = Convert.ToSingle((float)previewListSelector.Value / 100f).ToString("f2");
			linkedTextBoxFive.Text = text;
		}

		/// <summary>
		/// Parses the text and multiplies it by 100, applying the result only when it lies within
		/// the control's Minimum and Maximum. Unparsable or out-of-range text leaves the control as
		/// it was, and Convert.ToInt32 rounds to the nearest integer, halves to even.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MinTextToSlider(object sender, EventArgs e)
		{
			float value;
			if (float.TryParse(linkedTextBoxFour.Text, out value))
			{
				float scaled = value * 100f;
				if ((double)scaled >= Convert.ToDouble(previewSourceSelector.Minimum) && (double)scaled <= Convert.ToDouble(previewSourceSelector.Maximum))
				{
					previewSourceSelector.Value = Convert.ToInt32(scaled);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MaxTextToSlider(object sender, EventArgs e)
		{
			float value;
			if (float.TryParse(linkedTextBoxFive.Text, out value))
			{
				float scaled = value * 100f;
				if ((double)scaled >= Convert.ToDouble(previewListSelector.Minimum) && (double)scaled <= Convert.ToDouble(previewListSelector.Maximum))
				{
					previewListSelector.Value = Convert.ToInt32(scaled);
				}
			}
		}

		/// <summary>
		/// The start, step and duration text handlers write parsed text × 100 to their control;
		/// unparsable text leaves the control unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartValueTextToSlider(object sender, EventArgs e)
		{
			float value;
			if (float.TryParse(linkedTextBoxTwo.Text, out value))
			{
				pauseTargetSelector.Value = Convert.ToInt32(value * 100f);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StepTextToSlider(object sender, EventArgs e)
		{
			float value;
			if (float.TryParse(linkedTextBoxThree.Text, out value))
			{
				pauseListSelector.Value = Convert.ToInt32(value * 100f);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartValueSliderToText(object sender, EventArgs e)
		{
			string text = Convert.ToSingle((float)pauseTargetSelector.Value / 100f).ToString("f2");
			linkedTextBoxTwo.Text = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StepSliderToText(object sender, EventArgs e)
		{
			string text = Convert.ToSingle((float)pauseListSelector.Value / 100f).ToString("f2");
			linkedTextBoxThree.Text = text;
		}

		/// <summary>
		/// All five amount boxes share one hint: a percent example when forwardRadioButton is
		/// checked and a seconds example otherwise, matching how ApplyTimingAdjustments reads them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateUnitSuffixes(object sender, EventArgs e)
		{
			linkedTextBoxOne.HintText = linkedTextBoxTwo.HintText = linkedTextBoxThree.HintText = linkedTextBoxFour.HintText = linkedTextBoxFive.HintText = (forwardRadioButton.Checked ? "如 10，表示增加 10%" : "如 0.1，表示增加 0.1 秒");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DurationSliderToText(object sender, EventArgs e)
		{
			string text = Convert.ToSingle((float)oneValueUpDown.Value / 100f).ToString("f2");
			linkedTextBoxOne.Text = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DurationTextToSlider(object sender, EventArgs e)
		{
			float value;
			if (float.TryParse(linkedTextBoxOne.Text, out value))
			{
				oneValueUpDown.Value = Convert.ToInt32(value * 100f);
			}
		}

		/// <summary>
		/// Sets each effect's trigger delay from a generated list. The random-range generator runs
		/// when previewRadioButton is checked, the linear one when effectsSelectedRadioButton is,
		/// and otherwise the expression curve. Each generator is asked for effects.Count values,
		/// and value i goes to effect i in the list's current order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTriggerDelays(ref List<Effect> effects)
		{
			List<float> delays = new List<float>();
			bool randomMode = previewRadioButton.Checked;
			if (randomMode)
			{
				FillRandomRangeValues(ref delays, effects.Count);
			}
			else
			{
				bool linearMode = effectsSelectedRadioButton.Checked;
				if (linearMode)
				{
					FillLinearValues(ref delays, effects.Count);
				}
				else
				{
					FillCurveValues(ref delays, effects.Count);
				}
			}
			for (int i = 0; i < delays.Count; i++)
			{
				float delay = delays[i];
				bool keepExisting = lockCheckBox.Checked;
				if (keepExisting)
				{
					// With lockCheckBox checked the generated value is added to the existing delay
					// instead of replacing it, e.g. 0.5 s + 1.0 s = 1.5 s.
					delay += effects[i].Timing.TriggerDelayTime;
				}
				bool isNegative = delay < 0f;
				if (isNegative)
				{
					// Negative results, possible from curves or negative inputs, are floored at
					// zero; the delay is then written even if unchanged.
					delay = 0f;
				}
				effects[i].Timing.TriggerDelayTime = delay;
			}
		}

		/// <summary>
		/// Replaces the list contents with count random floats between the two bounds, whose order
		/// does not matter; a count of zero or less leaves the list empty. Bounds are scaled by
		/// 10000 to integers, and Random.Next picks from low up to but excluding high, or low
		/// itself when they are equal. A NextDouble fraction is added and the sum scaled back, e.g.
		/// bounds 0.5 and 1.0 give 5000..10000, and 7342 + 0.6 gives 0.73426. The final clamp keeps
		/// results in [min, max].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillRandomValues(ref List<float> values, float first, float second, int count)
		{
			values.Clear();
			// The seed is the hash code of a new RNGCryptoServiceProvider object; no bytes are
			// drawn from that provider.
			Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
			float min = Math.Min(second, first);
			float max = Math.Max(second, first);
			while (count-- > 0)
			{
				// Convert.ToInt32 throws OverflowException when a bound times 10000 falls outside
				// the int range.
				int lowBound = Convert.ToInt32(min * 10000f);
				int highBound = Convert.ToInt32(max * 10000f);
				int picked = random.Next(lowBound, highBound);
				float item = Convert.ToSingle((double)picked + random.NextDouble()) / 10000f;
				item = ((item > max) ? max : ((item < min) ? min : item));
				values.Add(item);
			}
		}

		/// <summary>
		/// Draws count random delays between the two text boxes, then sorts them ascending when
		/// optionOneRadio is checked, descending when fitRadioButton is, and otherwise leaves them
		/// in draw order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillRandomRangeValues(ref List<float> values, int count)
		{
			float min = Math.Min(Convert.ToSingle(musicScaleBox.Text), Convert.ToSingle(delaySpinBox.Text));
			float max = Math.Max(Convert.ToSingle(musicScaleBox.Text), Convert.ToSingle(delaySpinBox.Text));
			AnimationSettingsForm.FillRandomValues(ref values, max, min, count);
			bool ascending = optionOneRadio.Checked;
			if (ascending)
			{
				values.Sort();
			}
			else
			{
				bool descending = fitRadioButton.Checked;
				if (descending)
				{
					values.Sort();
					values.Reverse();
				}
			}
		}

		/// <summary>
		/// Builds count evenly spaced delays. In absolute mode step stays 0, so every value equals
		/// the durationText value. Otherwise values run from start + |step| × (count − 1) down to
		/// start and are sorted ascending for a positive step. For example, start 1 and count 3
		/// give 1.0, 1.2, 1.4 for step 0.2 and 1.4, 1.2, 1.0 for step −0.2, so values never fall
		/// below start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillLinearValues(ref List<float> values, int count)
		{
			values.Clear();
			float start = 0f;
			float step = 0f;
			bool absoluteMode = absoluteRadio.Checked;
			if (absoluteMode)
			{
				start = Convert.ToSingle(durationText.Text);
				while (count > 0)
				{
					values.Add(start + step * (float)(count - 1));
					count--;
				}
			}
			else
			{
				start = Convert.ToSingle(delayNumericBox.Text);
				step = Convert.ToSingle(amountText.Text);
				while (count > 0)
				{
					values.Add(start + Math.Abs(step) * (float)(count - 1));
					count--;
				}
				bool increasing = step > 0f;
				if (increasing)
				{
					values.Sort();
				}
			}
		}

		/// <summary>
		/// Fills delays from the expression in nameBox, appending without clearing the list. With
		/// radioAutoTiming checked, x is the effect position 0, 1, 2 and so on. Otherwise x covers
		/// the range of the two boxes in count equal steps, starting at the lower bound and
		/// stopping one step short of the upper, e.g. 0 to 1 over 4 effects gives 0, 0.25, 0.5,
		/// 0.75.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillCurveValues(ref List<float> values, int count)
		{
			ExpressionEvaluator evaluator = new ExpressionEvaluator(nameBox.Text);
			// The second Evaluate argument is false whenever the expression text contains RANDOM
			// in any letter case.
			bool isDeterministic = !nameBox.Text.ToUpper().Contains("RANDOM");
			bool byIndex = radioAutoTiming.Checked;
			if (byIndex)
			{
				int index = 0;
				while (index < count)
				{
					values.Add(Convert.ToSingle(evaluator.Evaluate(index++, isDeterministic)));
				}
			}
			else
			{
				float min = Math.Min(Convert.ToSingle(durationBox.Text), Convert.ToSingle(delayBox.Text));
				float max = Math.Max(Convert.ToSingle(durationBox.Text), Convert.ToSingle(delayBox.Text));
				float step = (max - min) / (float)count;
				int position = 0;
				while (position < count)
				{
					values.Add(Convert.ToSingle(evaluator.Evaluate(min + step * (float)(position++), isDeterministic)));
				}
			}
		}
#endregion
	}
}
