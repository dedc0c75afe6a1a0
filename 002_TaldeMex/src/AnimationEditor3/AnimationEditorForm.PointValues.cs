/*
 * Fills an animation behavior's property effect with default start and end values and then
 * rebuilds the editor's point display. UpdateEditorState is the entry point, and its path depends
 * on the timing mode in settings. In FromTo mode it writes From and To straight onto the effect
 * and mirrors them into the color pickers, combos or text boxes. In Keyframes mode it either
 * renames property references inside the existing point values and formulas, or replaces the
 * points with two new ones at times 0 and 1, seeded by SetDefaultPointValues. Both keyframe paths
 * end in ReloadEditor, which re-reads the effect's points through LoadPoints into the shared
 * animationPoints list and refreshes the hint view, the combos and the panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.CSharp;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using AnimationModels;
using App.Common;
using Dialogs3;

namespace AnimationEditor3
{
	internal partial class AnimationEditorForm : TitleBarForm
	{
		/// <summary>
		/// The start point always gets the same string-table value first. The end point is set only
		/// for X, Y, Width, Height and Opacity, so for any other property it keeps whatever value
		/// it already had.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetDefaultPointValues(AnimationPoint startPoint, AnimationPoint endPoint, MsoAnimProperty property)
		{
			startPoint.Value = Resources3.StringTable.GetString2(57768);
			if (property == MsoAnimProperty.msoAnimX)
			{
				endPoint.Value = Resources3.StringTable.GetString2(56556);
			}
			else if (property == MsoAnimProperty.msoAnimY)
			{
				endPoint.Value = Resources3.StringTable.GetString2(56572);
			}
			else if (property == MsoAnimProperty.msoAnimWidth)
			{
				endPoint.Value = Resources3.StringTable.GetString2(56170);
			}
			else if (property == MsoAnimProperty.msoAnimHeight)
			{
				endPoint.Value = Resources3.StringTable.GetString2(56258);
			}
			else if (property == MsoAnimProperty.msoAnimOpacity)
			{
				// Opacity overwrites the start value assigned above, so its start and end use the
				// same two entries as the general case but in reverse order.
				startPoint.Value = Resources3.StringTable.GetString2(57762);
				endPoint.Value = Resources3.StringTable.GetString2(57768);
			}
		}

		/// <summary>
		/// Both controls are disabled before any check, so an early return for a missing behavior
		/// or missing property effect leaves them disabled. Only Keyframes mode re-enables the
		/// property panel, and FromTo mode enables only the path points button.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateEditorState(bool remapProperties = false)
		{
			this.propertyPanel.Enabled = false;
			this.pathPointsButton.Enabled = false;
			if (this.selectedBehavior == null)
			{
				return;
			}
			PropertyEffect propertyEffect = this.selectedBehavior.PropertyEffect;
			if (propertyEffect == null)
			{
				return;
			}
			if (this.settings.Timing == AnimationEditorForm.AnimationPointHolder.AnimationMode.FromTo)
			{
				this.pathPointsButton.Enabled = true;
				if (this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Color)
				{
					// Color From/To are stored as plain integers on the effect, and each is
					// converted with FromBgrHex before it is shown in its picker.
					int num = 255;
					int num2 = 0;
					propertyEffect.From = num;
					propertyEffect.To = num2;
					this.fromColorPicker.Value = Conversion.ColorMatcher.FromBgrHex(num);
					this.endReverseFlag.Value = Conversion.ColorMatcher.FromBgrHex(num2);
					return;
				}
				if (this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Choice || this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Toggle)
				{
					// Both combos are filled with the same interpolation and trigger. A failed
					// fill of the first combo shows the error but does not stop the second fill
					// from being tried. On success, Toggle preselects index 1 and Choice
					// preselects index 0.
					if (this.FillComboItems(this.directionCombo, this.settings.Interpolation, this.settings.Trigger) == HRESULT.S_OK)
					{
						if (this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Toggle)
						{
							this.directionCombo.SelectedIndex = 1;
						}
						else
						{
							this.directionCombo.SelectedIndex = 0;
						}
					}
					else
					{
						MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
					}
					if (this.FillComboItems(this.secondaryCombo, this.settings.Interpolation, this.settings.Trigger) == HRESULT.S_OK)
					{
						this.secondaryCombo.SelectedIndex = 0;
						return;
					}
					MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
					return;
				}
				else
				{
					// Any exception in the writes below returns silently, and whatever From, To or
					// text was already assigned stays in place.
					try
					{
						propertyEffect.From = Resources3.StringTable.GetString2(57768);
						this.fromTextBox.Text = Resources3.StringTable.GetString2(57768);
						this.fromTextBox.SetTagValue(propertyEffect);
						this.toTextBox.SetTagValue(propertyEffect);
						if (propertyEffect.Property == MsoAnimProperty.msoAnimX)
						{
							propertyEffect.To = Resources3.StringTable.GetString2(69944);
							this.toTextBox.Text = Resources3.StringTable.GetString2(69944);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimY)
						{
							propertyEffect.To = Resources3.StringTable.GetString2(69994);
							this.toTextBox.Text = Resources3.StringTable.GetString2(69994);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimWidth)
						{
							propertyEffect.To = Resources3.StringTable.GetString2(70036);
							this.toTextBox.Text = Resources3.StringTable.GetString2(70036);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimHeight)
						{
							propertyEffect.To = Resources3.StringTable.GetString2(70078);
							this.toTextBox.Text = Resources3.StringTable.GetString2(70078);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimOpacity)
						{
							propertyEffect.From = Resources3.StringTable.GetString2(57762);
							this.fromTextBox.Text = Resources3.StringTable.GetString2(57762);
							propertyEffect.To = Resources3.StringTable.GetString2(57768);
							this.toTextBox.Text = Resources3.StringTable.GetString2(57768);
						}
						else
						{
							propertyEffect.To = Resources3.StringTable.GetString2(57762);
							this.toTextBox.Text = Resources3.StringTable.GetString2(57762);
						}
						return;
					}
					catch
					{
						return;
					}
				}
			}
			if (this.settings.Timing == AnimationEditorForm.AnimationPointHolder.AnimationMode.Keyframes)
			{
				this.propertyPanel.Enabled = true;
				this.LoadPoints(this.selectedBehavior.PropertyEffect);
				// The rename runs only when the caller asks for it and the interpolation is
				// numeric. Resetting the parameter affects only this call.
				if (remapProperties && this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Numeric)
				{
					remapProperties = false;
					List<MsoAnimProperty> list = new List<MsoAnimProperty>();
					list.Add(MsoAnimProperty.msoAnimX);
					list.Add(MsoAnimProperty.msoAnimY);
					list.Add(MsoAnimProperty.msoAnimWidth);
					list.Add(MsoAnimProperty.msoAnimHeight);
					list.Add(MsoAnimProperty.msoAnimRotation);
					List<MsoAnimProperty> list2 = list;
					// Key and Value must differ and both appear in the five-property list. Their
					// positions pick names from the ten-entry array, where entries 0–4 line up
					// with list2 and entries 5–9 give a second name for the same properties.
					// Example: Key = X (0) and Value = Width (2) map array[0] to array[2] and
					// array[5] to array[7].
					if (!this.propertyPair.Key.Equals(this.propertyPair.Value) && list2.IndexOf(this.propertyPair.Key) != -1 && list2.IndexOf(this.propertyPair.Value) != -1)
					{
						string[] array = new string[]
						{
							Resources3.StringTable.GetString2(56556),
							Resources3.StringTable.GetString2(56572),
							Resources3.StringTable.GetString2(56170),
							Resources3.StringTable.GetString2(56258),
							Resources3.StringTable.GetString2(57966),
							Resources3.StringTable.GetString2(56346),
							Resources3.StringTable.GetString2(56404),
							Resources3.StringTable.GetString2(57152),
							Resources3.StringTable.GetString2(57184),
							Resources3.StringTable.GetString2(58448)
						};
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add(array[list2.IndexOf(this.propertyPair.Key)], array[list2.IndexOf(this.propertyPair.Value)]);
						dictionary.Add(array[list2.IndexOf(this.propertyPair.Key) + 5], array[list2.IndexOf(this.propertyPair.Value) + 5]);
						// A point whose conversion or replacement throws a SystemException is left
						// as it was, and the loop moves on to the next point.
						for (int num3 = 0; num3 < this.animationPoints.Count; num3++)
						{
							try
							{
								// Turns the point's value into a string by reflection: a public
								// static string method is looked up by a string-table name and
								// called with a string-table argument followed by the value.
								string text = (string)typeof(string).InvokeMember(Resources3.StringTable.GetString2(68754), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[]
								{
									Resources3.StringTable.GetString2(57112),
									this.animationPoints[num3].Value
								});
								// The two pairs are applied in order, so text produced by the
								// first replacement can be changed again by the second pair.
								if (text.Contains(dictionary.ElementAt(0).Key))
								{
									text = text.Replace(dictionary.ElementAt(0).Key, dictionary.ElementAt(0).Value);
								}
								if (text.Contains(dictionary.ElementAt(1).Key))
								{
									text = text.Replace(dictionary.ElementAt(1).Key, dictionary.ElementAt(1).Value);
								}
								this.animationPoints[num3].Value = text;
								// Formulas that are null or empty are skipped, and only the value
								// is rewritten.
								if (this.animationPoints[num3].Formula != null && this.animationPoints[num3].Formula != string.Empty)
								{
									string text2 = this.animationPoints[num3].Formula;
									if (text2.Contains(dictionary.ElementAt(0).Key))
									{
										text2 = text2.Replace(dictionary.ElementAt(0).Key, dictionary.ElementAt(0).Value);
									}
									if (text2.Contains(dictionary.ElementAt(1).Key))
									{
										text2 = text2.Replace(dictionary.ElementAt(1).Key, dictionary.ElementAt(1).Value);
									}
									this.animationPoints[num3].Formula = text2;
								}
							}
							catch (SystemException)
							{
							}
						}
						// After a rename the existing points are kept, and the reset below is
						// skipped.
						this.ReloadEditor();
						return;
					}
				}
				// Records whether any points existed before the deletion, because the cleanup at
				// the end depends on it.
				bool flag = this.animationPoints.Count > 0;
				for (int num4 = 0; num4 < this.animationPoints.Count; num4++)
				{
					// Each cached point is deleted from the effect, but the cached list itself is
					// not cleared here. LoadPoints refreshes it later inside ReloadEditor.
					this.animationPoints[num4].Delete();
				}
				AnimationPoint animationPoint = this.selectedBehavior.PropertyEffect.Points.Add(-1);
				AnimationPoint animationPoint2 = this.selectedBehavior.PropertyEffect.Points.Add(-1);
				animationPoint.Time = 0f;
				animationPoint2.Time = 1f;
				// The first new point, at time 0, becomes the current point in settings.
				this.settings.Point = animationPoint;
				if (this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Color)
				{
					// Only the end picker is updated here. The start point gets 255 and the end
					// point gets 0, the same pair used in FromTo mode.
					this.toColorPicker.Value = Conversion.ColorMatcher.FromBgrHex(255);
					animationPoint.Value = 255;
					animationPoint2.Value = 0;
				}
				else if (this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Choice || this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Toggle)
				{
					if (this.FillComboItems(this.choiceBox, this.settings.Interpolation, this.settings.Trigger) == HRESULT.S_OK)
					{
						// This reads the first two entries of the filled choiceBox as the start
						// and end values. Integer and Boolean triggers or the Toggle kind store
						// them as ints, a Text trigger stores strings, and any other trigger
						// leaves both points unset.
						ValueItem valueItem = this.choiceBox.Items[0] as ValueItem;
						ValueItem valueItem2 = this.choiceBox.Items[1] as ValueItem;
						if (this.settings.Trigger == AnimationEditorForm.AnimationEntry.EntryKey.Integer || this.settings.Interpolation == AnimationEditorForm.AnimationEntry.EffectKind.Toggle || this.settings.Trigger == AnimationEditorForm.AnimationEntry.EntryKey.Boolean)
						{
							animationPoint.Value = Convert.ToInt32(valueItem.ObjValue);
							animationPoint2.Value = Convert.ToInt32(valueItem2.ObjValue);
						}
						else if (this.settings.Trigger == AnimationEditorForm.AnimationEntry.EntryKey.Text)
						{
							animationPoint.Value = valueItem.ObjValue.ToString();
							animationPoint2.Value = valueItem2.ObjValue.ToString();
						}
					}
					else
					{
						MessageDisplay.Show2(Resources3.StringTable.GetString2(209148), this, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
					}
				}
				else
				{
					this.SetDefaultPointValues(animationPoint, animationPoint2, this.selectedBehavior.PropertyEffect.Property);
					this.effectSource.Text = Resources3.StringTable.GetString2(57768);
				}
				// When points existed before, the entry at index 1 of the effect's point
				// collection is deleted after the two new points are added.
				if (flag)
				{
					this.selectedBehavior.PropertyEffect.Points[1].Delete();
				}
				this.ReloadEditor();
			}
		}

		/// <summary>
		/// Rebuilds the cached list so it mirrors the effect's points in enumeration order. Indexes
		/// into animationPoints elsewhere rely on this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadPoints(PropertyEffect effect)
		{
			this.animationPoints.Clear();
			foreach (AnimationPoint animationPoint in effect.Points)
			{
				this.animationPoints.Add(animationPoint);
			}
		}

		/// <summary>
		/// isDirty stays true for the whole rebuild and is cleared only at the end, so if an
		/// exception escapes RefreshPointList or RefreshPropertyPanel it remains true. Points are
		/// pushed to the hint view one by one, and the first point is then selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadEditor()
		{
			this.isDirty = true;
			this.LoadPoints(this.selectedBehavior.PropertyEffect);
			this.hintContent.ClearPoints(true);
			try
			{
				foreach (AnimationPoint a in this.animationPoints)
				{
					this.ApplyPointValue(a, this.settings.Interpolation, false);
				}
				this.hintContent.SelectPoint(0, true);
			}
			catch
			{
				// A failure while applying or selecting points disables the property panel, and
				// the rest of the reload still runs.
				this.propertyPanel.Enabled = false;
			}
			try
			{
				// effectCombo2 is filled with its five choices only while it is empty, so repeated
				// reloads add no duplicates, and each reload resets the selection to the first
				// choice.
				if (this.effectCombo2.Items.Count <= 0)
				{
					this.effectCombo2.DisplayMember = Resources3.StringTable.GetString2(141900);
					this.effectCombo2.ValueMember = Resources3.StringTable.GetString2(141918);
					this.effectCombo2.Items.Add(new ValueItem(AnimationEditorForm.PropertyChoice.First, Resources3.StringTable.GetString2(68512), null));
					this.effectCombo2.Items.Add(new ValueItem(AnimationEditorForm.PropertyChoice.Second, Resources3.StringTable.GetString2(209230), null));
					this.effectCombo2.Items.Add(new ValueItem(AnimationEditorForm.PropertyChoice.Third, Resources3.StringTable.GetString2(209242), null));
					this.effectCombo2.Items.Add(new ValueItem(AnimationEditorForm.PropertyChoice.Fourth, Resources3.StringTable.GetString2(209254), null));
					this.effectCombo2.Items.Add(new ValueItem(AnimationEditorForm.PropertyChoice.Fifth, Resources3.StringTable.GetString2(209266), null));
				}
				this.effectCombo2.SelectedIndex = 0;
			}
			catch
			{
			}
			this.RefreshPointList();
			this.RefreshPropertyPanel();
			this.isDirty = false;
		}
	}
}
