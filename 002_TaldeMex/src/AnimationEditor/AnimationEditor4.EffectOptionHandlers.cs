/*
 * Writes the quick animation window's control edits back to the PowerPoint effect or behavior
 * being edited, and runs the effect list's mouse and context-menu commands. Effect-level handlers
 * return while IsLoadingOptions is set, and behavior-level handlers return while isUpdating is
 * set, so filling the controls from the model does not write back into it. Each timing handler
 * first looks for an Effect or AnimationBehavior bound to the sending control and falls back to
 * currentEffect or currentBehavior. Conversion handlers replace currentEffect with the effect that
 * the owning Sequence returns. The copy commands fill the shared AnimationEffectManager and
 * BehaviorCopier instances, which the paste command and the context menu's enabled states read
 * later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using App.Common;
using Controls;
using Controls2;
using AnimationModels;
using OfficeFeatures;
using Conversion;
using AnimationTools;
using AnimationTools2;
using ItemStrip2;
using Telemetry.Usage;
using PowerPointTools2;
using SlideAnimation2;

namespace AnimationEditor
{
	/// <summary>
	/// 快捷动画窗口
	/// </summary>
	internal partial class AnimationEditor4 : TitleBarForm
	{
		/// <summary>
		/// Converts the current effect to the text-unit mode chosen in TextUnitBox. The list index
		/// is cast straight to MsoAnimTextUnitEffect, so the list entries must stay in the enum's
		/// order. currentEffect is replaced because the sequence hands back the effect to keep
		/// editing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTextUnitEffectChanged(object sender, EventArgs e)
		{
			if (currentEffect == null)
				return;

			// While the options are being loaded from an effect, setting the box's index raises
			// this event, and this return keeps that load from converting the effect again.
			if (IsLoadingOptions)
				return;

			Sequence sequence = GetOwningSequence(currentEffect);
			currentEffect = sequence.ConvertToTextUnitEffect(currentEffect, (MsoAnimTextUnitEffect)TextUnitBox.SelectedIndex);
		}

		/// <summary>
		/// Same pattern as the text-unit handler. BuildLevelBox's index is cast directly to
		/// MsoAnimateByLevel, and the converted effect replaces currentEffect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBuildLevelChanged(object sender, EventArgs e)
		{
			if (currentEffect == null)
				return;

			if (IsLoadingOptions)
				return;

			Sequence sequence = GetOwningSequence(currentEffect);
			currentEffect = sequence.ConvertToBuildLevel(currentEffect, (MsoAnimateByLevel)BuildLevelBox.SelectedIndex);
		}

		/// <summary>
		/// Index 1 is handled as the dim after-effect. It shows the colour picker and passes the
		/// picker's colour through ColorMatcher.ToBgrHex with ppNotSchemeColor. Any other index is
		/// cast to MsoAnimAfterEffect, sent with colour 0, and hides the picker, so the remaining
		/// list entries must match the enum's values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAfterEffectChanged(object sender, EventArgs e)
		{
			if (currentEffect == null)
				return;

			if (IsLoadingOptions)
				return;

			Sequence sequence = GetOwningSequence(currentEffect);
			if (AfterEffectBox.SelectedIndex == 1)  //更改动画颜色
			{
				DimColorPicker.Visible = true;
				currentEffect = sequence.ConvertToAfterEffect(currentEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, ColorMatcher.ToBgrHex(DimColorPicker.Value), Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
			}
			else
			{
				DimColorPicker.Visible = false;
				currentEffect = sequence.ConvertToAfterEffect(currentEffect, (MsoAnimAfterEffect)AfterEffectBox.SelectedIndex, 0, Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
			}
		}

		/// <summary>
		/// The color argument is not read. The dim colour always comes from DimColorPicker, so that box
		/// must hold the wanted value before this is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyDimColor(Color color)
		{
			if (currentEffect == null)
				return;

			if (IsLoadingOptions)
				return;

			Sequence sequence = GetOwningSequence(currentEffect);

			// Makes the same call as the dim branch of OnAfterEffectChanged. Picking a colour
			// therefore always sets the dim after-effect, whatever AfterEffectBox shows.
			currentEffect = sequence.ConvertToAfterEffect(currentEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimAfterEffect.msoAnimAfterEffectDim, ColorMatcher.ToBgrHex(DimColorPicker.Value), Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex.ppNotSchemeColor);
		}

		/// <summary>
		/// The Exit flag is written only when AnimationHelper.IsSupportedEffect accepts the current
		/// effect. For any other effect the tick is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExitChanged(object sender, EventArgs e)
		{
			if (IsLoadingOptions)
				return;

			if (currentEffect == null)
				return;

			if (AnimationHelper.IsSupportedEffect(currentEffect))
			{
				currentEffect.Exit = ExitCheck.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
			}

		}

		/// <summary>
		/// Serves both TriggerTypeBox and TriggerShapeBox. The timing comes from an Effect stored
		/// in the sender's tag. When the tag holds none, or reading it throws, the timing of
		/// currentEffect is used instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTriggerChanged(object sender, EventArgs e)
		{
			if (IsLoadingOptions)
				return;

			FlatComboBox tb = sender as FlatComboBox;
			ValueItem item;

			Timing timing = null;
			if (tb != null)
			{
				try
				{
					// If reading the tag throws, the catch leaves timing null, so the fallback to
					// currentEffect below runs.
					if (tb.GetTag() != null && tb.GetTag() is Effect)
					{
						timing = ((Effect)tb.GetTag()).Timing;
					}
				}
				catch
				{
					timing = null;
				}
			}

			if (timing == null)
			{
				if (currentEffect == null)
					return;

				timing = currentEffect.Timing;

				if (timing == null)
					return;
			}


			if (tb != null)
			{
				item = tb.SelectedItem as ValueItem;

				if (tb == TriggerTypeBox)
				{
					// Each trigger-type item carries its MsoAnimTriggerType value in ObjValue.
					timing.TriggerType = (MsoAnimTriggerType)item.ObjValue;
				}
				else if (tb == TriggerShapeBox)
				{
					// The trigger shape is only set while the trigger type is "on shape click".
					// This test reads the same timing that was found above. If the item does not
					// hold a Shape, the cast throws and the error is ignored.
					if (timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
					{
						try
						{
							Shape s = (Shape)item.ObjValue;
							timing.TriggerShape = s;
						}
						catch (SystemException)
						{

						}
					}
				}

			}

		}

		/// <summary>
		/// Writes one timing flag per checkbox, chosen by comparing the sender by reference against
		/// the effect-level checkboxes. A sender that matches none of them changes nothing. The
		/// timing is found the same way as in OnTriggerChanged, through BindData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEffectFlagChanged(object sender, EventArgs e)
		{
			if (IsLoadingOptions)
				return;

			Timing timing = null;
			SyvoMex.AnimCheckBox tb = sender as SyvoMex.AnimCheckBox;

			// When the sender is not an AnimCheckBox, tb is null and this access throws. The catch
			// runs, the timing falls back to currentEffect, and the later tb check then skips all
			// writes.
			try
			{
				if (tb.BindData != null && tb.BindData is Effect)
				{
					timing = ((Effect)tb.BindData).Timing;
				}
			}
			catch
			{
				timing = null;
			}

			if (timing == null)
			{
				if (currentEffect == null)
					return;

				timing = currentEffect.Timing;

				if (timing == null)
					return;
			}




			if (tb != null)
			{

				if (tb == EffectAutoReverseCheck)//自动反转
				{
					timing.AutoReverse = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
				}
				else if (tb == EffectRewindCheck)//返回开始播放
				{
					timing.RewindAtEnd = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
				}
				else if (tb == EffectBounceEndCheck)//弹跳结束
				{
					// BounceEnd is written only when the Pptver14 feature is available. Otherwise
					// the tick has no effect on the timing.
					if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Pptver14))
					{
						timing.BounceEnd = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
					}
				}
				else if (tb == EffectSmoothStartCheck)//平滑开始
				{
					timing.SmoothStart = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
					// After SmoothStart changes, the accelerate box is reloaded from the timing so
					// it shows the value the timing now reports. The smooth-end branch does the
					// same for the decelerate box.
					EffectAccelerateBox.Text = timing.Accelerate.ToString();
				}
				else if (tb == EffectSmoothEndCheck)//平滑结束
				{
					timing.SmoothEnd = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
					EffectDecelerateBox.Text = timing.Decelerate.ToString();
				}


			}


		}

		/// <summary>
		/// Parses the sender's text as a float and writes it to the matching field of the effect's
		/// timing. Text that does not parse makes Convert.ToSingle throw, and no catch here handles
		/// that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEffectValueChanged(object sender, EventArgs e)
		{
			if (IsLoadingOptions)
				return;

			Timing timing = null;
			NumericUpDown2 tb = sender as NumericUpDown2;

			try
			{
				if (tb.GetTagValue() != null && tb.GetTagValue() is Effect)
				{
					timing = ((Effect)tb.GetTagValue()).Timing;
				}
			}
			catch
			{
				timing = null;
			}

			if (timing == null)
			{
				if (currentEffect == null)
					return;

				timing = currentEffect.Timing;

				if (timing == null)
					return;
			}


			if (tb != null)
			{
				// An empty box is first filled with a string from the resource table, so the parse
				// below reads that text rather than an empty string.
				if (tb.Text == "")
					tb.Text = Resources3.StringTable.GetString2(57768);

				float fv = 0f;
				// BookmarkBox holds a bookmark name, not a number, so it is not parsed. fv stays 0 for
				// it.
				if (tb != BookmarkBox)
					fv = Convert.ToSingle(tb.Text);

				if (tb == EffectDurationBox)//持续时间
				{
					timing.Duration = fv;
				}
				else if (tb == EffectDelayBox)//延时
				{
					timing.TriggerDelayTime = fv;
				}
				else if (tb == EffectRepeatCountBox)//重复
				{
					// Convert.ToInt32 rounds to the nearest integer, with ties going to the even
					// number. For example, 2.5 becomes 2, 3.5 becomes 4, and 2.6 becomes 3.
					timing.RepeatCount = Convert.ToInt32(fv);
				}
				else if (tb == EffectRepeatDurationBox)//重复期限
				{
					timing.RepeatDuration = fv;
					// A change to the repeat duration also copies EffectAutoReverseCheck's state
					// into AutoReverse.
					timing.AutoReverse = EffectAutoReverseCheck.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
				}
				else if (tb == EffectSpeedBox)//速度
				{
					timing.Speed = fv;
				}
				else if (tb == EffectAccelerateBox)//平滑开始时间
				{
					timing.Accelerate = fv;
				}
				else if (tb == EffectDecelerateBox)//平滑结束时间
				{
					timing.Decelerate = fv;
				}
				else if (tb == BookmarkBox)//书签
				{
					if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Pptver14))
					{
						// The bookmark name is taken from the box's text as it stands, and only
						// when Pptver14 is available.
						timing.TriggerBookmark = tb.Text;
					}
				}
				else if (tb == EffectBounceIntensityBox)//弹跳幅度
				{
					timing.BounceEndIntensity = fv;
				}

			}
		}

		/// <summary>
		/// The behavior-level boxes use the isUpdating guard instead of IsLoadingOptions. Any exception
		/// thrown while setting the values is swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBehaviorValueChanged(object sender, EventArgs e)
		{
			if (isUpdating)
				return;

			Timing timing = null;
			NumericUpDown2 tb = sender as NumericUpDown2;

			try
			{
				if (tb.GetTagValue() != null && tb.GetTagValue() is AnimationBehavior)
				{
					timing = ((AnimationBehavior)tb.GetTagValue()).Timing;
				}
			}
			catch
			{
				timing = null;
			}

			if (timing == null)
			{
				if (currentBehavior == null)
					return;

				timing = currentBehavior.Timing;

				if (timing == null)
					return;
			}


			if (tb != null)
			{
				if (tb.Text == "") tb.Text = Resources3.StringTable.GetString2(57768);
				// The parse runs before the try, so the catch below covers only the timing setters
				// and not a text that fails to parse. Unlike the effect handler, every behavior
				// box is parsed as a number.
				float fv = Convert.ToSingle(tb.Text);

				try
				{
					if (tb == BehaviorDurationBox)//持续时间
					{
						timing.Duration = fv;
						// After a behavior's duration changes, the effect duration box is reloaded
						// from currentEffect's timing so it shows whatever duration the effect now
						// reports.
						if (currentEffect != null)
							EffectDurationBox.Text = currentEffect.Timing.Duration.ToString();
					}
					else if (tb == BehaviorDelayBox)//延时
					{
						timing.TriggerDelayTime = fv;
					}
					else if (tb == BehaviorRepeatCountBox)//重复
					{
						// fv is already a float, so this rounds half to even. For example, 1.5
						// becomes 2 and 0.5 becomes 0.
						timing.RepeatCount = Convert.ToInt32(Convert.ToSingle(fv));
					}
					else if (tb == BehaviorRepeatDurationBox)//重复期限
					{
						timing.RepeatDuration = fv;
						// The behavior branch pairs the repeat duration with RewindAtEnd from
						// BehaviorRewindCheck, whereas the effect branch pairs it with
						// AutoReverse.
						timing.RewindAtEnd = (BehaviorRewindCheck.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse);
					}
					else if (tb == BehaviorSpeedBox)//速度
					{
						timing.Speed = fv;
					}
					else if (tb == BehaviorAccelerateBox)//平滑开始时间
					{
						timing.Accelerate = fv;
					}
					else if (tb == BehaviorDecelerateBox)//平滑结束时间
					{
						timing.Decelerate = fv;
					}
					else if (tb == BehaviorBounceIntensityBox)//弹跳幅度
					{
						timing.BounceEndIntensity = fv;
					}
				}
				catch (SystemException)
				{

				}
			}
		}

		/// <summary>
		/// Works like OnEffectFlagChanged but on behaviors. The target comes from an
		/// AnimationBehavior in BindData, or from currentBehavior when there is none, and the
		/// checked state is turned into a tri-state value once and reused for every branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBehaviorFlagChanged(object sender, EventArgs e)
		{
			if (isUpdating)
				return;

			Timing timing = null;

			SyvoMex.AnimCheckBox tb = sender as SyvoMex.AnimCheckBox;
			try
			{
				if (tb.BindData != null && tb.BindData is AnimationBehavior)
				{
					timing = ((AnimationBehavior)tb.BindData).Timing;
				}
			}
			catch
			{
				timing = null;
			}

			if (timing == null)
			{
				if (currentBehavior == null)
					return;

				timing = currentBehavior.Timing;

				if (timing == null)
					return;
			}

			if (tb != null)
			{
				MsoTriState v = tb.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
				if (tb == BehaviorSmoothStartCheck)//平滑开始
				{
					timing.SmoothStart = v;
				}
				else if (tb == BehaviorSmoothEndCheck)//平滑结束
				{
					timing.SmoothEnd = v;
				}
				else if (tb == BehaviorAutoReverseCheck)//自动反转
				{
					timing.AutoReverse = v;
				}
				else if (tb == BehaviorRewindCheck)//返回开始播放
				{
					timing.RewindAtEnd = v;
				}
				else if (tb == BehaviorBounceEndCheck)//弹跳结束
				{
					// The same Pptver14 gate as for effects. Without that feature the bounce-end
					// tick is ignored.
					if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Pptver14))
					{
						timing.BounceEnd = v;
					}
				}
			}
		}

		/// <summary>
		/// Sets the target behavior's Accumulate: checked gives always and unchecked gives none.
		/// The target comes from the sender's BindData, or from currentBehavior when BindData holds
		/// no behavior.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAccumulateChanged(object sender, EventArgs e)
		{
			if (isUpdating)
				return;

			SyvoMex.AnimCheckBox tb = sender as SyvoMex.AnimCheckBox;
			AnimationBehavior bindItem = null;
			try
			{
				if (tb.BindData != null && tb.BindData is AnimationBehavior)
				{
					bindItem = (AnimationBehavior)tb.BindData;
				}
			}
			catch
			{
				bindItem = null;
			}

			if (bindItem == null)
			{
				if (currentBehavior == null)
					return;

				bindItem = currentBehavior;

				if (bindItem == null)
					return;
			}

			// The checked state is read from AccumulateCheck, not from the sender.
			bindItem.Accumulate = AccumulateCheck.Checked == true ? MsoAnimAccumulate.msoAnimAccumulateAlways : MsoAnimAccumulate.msoAnimAccumulateNone;
		}

		/// <summary>
		/// Sets the target behavior's Additive: checked gives AddSum and unchecked gives AddBase.
		/// The target is found the same way as in OnAccumulateChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAdditiveChanged(object sender, EventArgs e)
		{
			if (isUpdating)
				return;

			SyvoMex.AnimCheckBox tb = sender as SyvoMex.AnimCheckBox;
			AnimationBehavior bindItem = null;
			try
			{
				if (tb.BindData != null && tb.BindData is AnimationBehavior)
				{
					bindItem = (AnimationBehavior)tb.BindData;
				}
			}
			catch
			{
				bindItem = null;
			}

			if (bindItem == null)
			{
				if (currentBehavior == null)
					return;

				bindItem = currentBehavior;

				if (bindItem == null)
					return;
			}

			// The checked state is read from AdditiveCheck, not from the sender.
			bindItem.Additive = AdditiveCheck.Checked == true ? MsoAnimAdditive.msoAnimAdditiveAddSum : MsoAnimAdditive.msoAnimAdditiveAddBase;
		}

		/// <summary>
		/// A left click on empty space in TextFormatB clears its selection when something is
		/// selected. The modifier test compares the whole key set, so Ctrl or Shift held alone
		/// keeps the selection, but Ctrl+Shift together still clears it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnListMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int itemindex = TextFormatB.GetItemIndexAt(e.X, e.Y);

				if ((itemindex < 0) && (Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift) && (TextFormatB.GetFirstSelectedItem() != null))
				{
					TextFormatB.ResetSelection();
				}
			}

		}

		/// <summary>
		/// On a left click, TextFormatB's selection is cleared only when the click hits the single
		/// selected item of effectList and neither Ctrl nor Shift is held alone. A right click
		/// records usage, sets the menu's enabled states and opens the menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnListContextMenu(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int itemindex = effectList.GetItemIndexAt(e.Location);
				if ((itemindex >= 0) && (Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift) && (effectList.GetSelectedItems().Count == 1) && (effectList.GetSelectedIndex() == itemindex))
				{
					TextFormatB.ResetSelection();
				}
			}

			if (e.Button == MouseButtons.Right)
			{
				UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211438));

				// Copy needs at least one item in the list, and paste needs at least one stored
				// effect. RemoveEffectsMenuItem is enabled when behaviors are stored or paste is
				// enabled.
				CopyEffectsMenuItem.Enabled = effectList.GetItems().Count > 0;
				PasteEffectsMenuItem.Enabled = AnimationEffectManager.GetInstance().CountValidEffects() != 0;
				CopyBehaviorsMenuItem.Enabled = CopyEffectsMenuItem.Enabled;
				RemoveEffectsMenuItem.Enabled = (BehaviorCopying.BehaviorCopier.GetInstance().CountValidBehaviors() != 0) || (PasteEffectsMenuItem.Enabled == true);



				int itemindex2 = effectList.GetItemIndexAt(e.Location);

				// The reverse item and its separator appear only when an effect is current and the
				// click hit a list item.
				ReverseEffectsMenuItem.Visible = (currentEffect != null) && (!(itemindex2 == -1));
				ReverseEffectsMenuItem.Enabled = (currentEffect != null) && (!(itemindex2 == -1));
				PreviewSeparatorB.Visible = (currentEffect != null) && (!(itemindex2 == -1));

				// The menu opens only when at least one of the four items is enabled. Because
				// copy-behaviors mirrors copy, it opens when the list has items or when effects or
				// behaviors are stored.
				bool havesub = CopyEffectsMenuItem.Enabled | PasteEffectsMenuItem.Enabled | CopyBehaviorsMenuItem.Enabled | RemoveEffectsMenuItem.Enabled;

				if (havesub)
				{
					RectangleF irec;
					Point pt;

					// On empty space a 1×1 rectangle at the click point is used, so the menu opens
					// just below the cursor. On an item it opens below that item's bottom edge, at
					// the click's X position.
					if (itemindex2 == -1)
					{
						irec = new RectangleF(e.Location.X, e.Location.Y, 1f, 1f);

					}
					else
					{
						irec = effectList.GetItemScreenBounds(itemindex2);
					}
					pt = effectList.Parent.PointToScreen(new Point(e.Location.X, (int)(irec.Y + irec.Height)));


					// The width is kept, and the height is 152 when the reverse item is enabled or
					// 125 otherwise, scaled to the screen DPI.
					EffectListMenu.Size = global::Layout.GeometryHelper.ScaleSizeToDpi(new Size(EffectListMenu.Size.Width, ReverseEffectsMenuItem.Enabled == true ? 152 : 125));
					this.EffectListMenu.Show(pt);
				}

			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNoOp(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Records usage, starts an undo entry and collects the Effect tags of the selected list
		/// items. The stored effects are replaced only when at least one was found, so an empty
		/// selection keeps the previous copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCopyEffectsClicked(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(211456));
			PowerPointHelpers.StartUndoEntry();

			List<Effect> eList = new List<Effect>();
			Effect oitem;
			foreach (ItemStripPanel.StripItem item in this.effectList.GetSelectedItems())
			{
				if (item != null)
				{
					if (item.Tag != null)
					{
						oitem = (Effect)(item.Tag);

						if (oitem != null)
							eList.Add(oitem);
					}
				}
			}

			if (eList.Count > 0)
			{
				AnimationEffectManager.GetInstance().SetStoredEffects(eList);
			}
		}

		/// <summary>
		/// Returns null when nothing is selected in ShapeCombo, when the item is not a ValueItem
		/// holding an AnimationTarget, or when that target has no shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Shape GetSelectedShape()
		{
			ValueItem item = ShapeCombo.SelectedItem as ValueItem;
			if (item != null)
			{
				AnimationTarget target = item.ObjValue as AnimationTarget;
				if (target != null)
				{
					Shape shape = target.GetShape();
					if (shape != null)
						return shape;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns without a message when no effects are stored. With no shape selected it shows a
		/// warning dialog instead of pasting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPasteEffectsClicked(object sender, EventArgs e)
		{
			if (AnimationEffectManager.GetInstance().CountValidEffects() == 0)
				return;

			Shape shape = GetSelectedShape();
			if (shape != null)
			{
				AnimationEffectManager.GetInstance().ApplyEffectsToShape(shape);
				RebuildSelection(false);
			}
			else
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(211478), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
			}
		}

		/// <summary>
		/// Clones each selected effect with CloneEffectToShape(item, null), so currentEffect ends
		/// up as the last clone. It then clears currentBehavior, reloads the groups and the
		/// selected shape's effects, and restores the window if it is hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDuplicateEffectsClicked(object sender, EventArgs e)
		{
			List<Effect> eList = new List<Effect>();
			Effect oitem;
			foreach (ItemStripPanel.StripItem item in this.effectList.GetSelectedItems())
			{
				if (item != null)
				{
					if (item.Tag != null)
					{
						oitem = (Effect)(item.Tag);

						if (oitem != null)
							eList.Add(oitem);
					}
				}
			}

			if (eList.Count > 0)
			{
				foreach (Effect item in eList)
				{
					currentEffect = ShapeAnimator.CloneEffectToShape(item, null);
				}

				currentBehavior = null;

				RefreshAnimationGroups();
				LoadShapeEffects(selectedShape, false);

				if (this.Visible != true)
					RestoreWindow();
			}
		}

		/// <summary>
		/// Flattens the Behaviors of every selected effect, in selection order, into one list. For
		/// example, two effects with 3 and 1 behaviors store 4. The stored behaviors are replaced
		/// only when that list is not empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCopyBehaviorsClicked(object sender, EventArgs e)
		{
			List<Effect> eList = new List<Effect>();
			Effect oitem;
			foreach (ItemStripPanel.StripItem item in this.effectList.GetSelectedItems())
			{
				if (item != null)
				{
					if (item.Tag != null)
					{
						oitem = (Effect)(item.Tag);

						if (oitem != null)
							eList.Add(oitem);
					}
				}
			}

			if (eList.Count > 0)
			{
				List<AnimationBehavior> aList = new List<AnimationBehavior>();
				foreach (Effect item in eList)
				{
					foreach (AnimationBehavior oitem2 in item.Behaviors)
					{
						aList.Add(oitem2);

					}
				}

				if (aList.Count > 0)
				{
					BehaviorCopying.BehaviorCopier.GetInstance().SetBehaviors(aList);
				}
			}
		}

		/// <summary>
		/// Reverses each selected effect inside its own try, so a failure on one does not stop the
		/// rest. The selection is then rebuilt once, and the window is restored if it is hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnReverseEffectsClicked(object sender, EventArgs e)
		{
			List<Effect> eList = new List<Effect>();
			Effect oitem;
			foreach (ItemStripPanel.StripItem item in this.effectList.GetSelectedItems())
			{
				if (item != null)
				{
					if (item.Tag != null)
					{
						oitem = (Effect)(item.Tag);

						if (oitem != null)
							eList.Add(oitem);
					}
				}
			}

			if (eList.Count > 0)
			{
				foreach (Effect item in eList)
				{
					try
					{
						ShapeAnimator.ReverseEffect(item);
					}
					catch
					{
					}
				}

				RebuildSelection(false);

				if (this.Visible != true)
					RestoreWindow();
			}
		}
	}
}
