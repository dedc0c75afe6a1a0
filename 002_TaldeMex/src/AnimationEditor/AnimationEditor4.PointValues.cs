/*
 * Resets a PowerPoint property effect to default values for the editor's current edit mode and
 * rebuilds the point editor from that effect. RefreshControls is the entry point. With no current
 * behavior or effect, it leaves both panels disabled. In from/to mode it writes default From and
 * To values to the effect and mirrors them into the colour pickers, choice boxes or text boxes. In
 * points mode it either rewrites existing point values and formulas to swap one numeric property's
 * tokens for another's, or deletes the points and adds a fresh start and end point whose numeric
 * defaults come from SetPointValues. Both points-mode paths end in RebuildEditor, which refills
 * the shared points list through LoadPoints and repopulates the slider, operation box and list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Microsoft.CSharp.RuntimeBinder;

namespace AnimationEditor
{
	internal partial class AnimationEditor4 : global::App.Common.TitleBarForm
	{
		/// <summary>
		/// Fills the default values of a freshly added start and end point for a numeric property.
		/// The start always gets the same string-table value first. X, Y, Width and Height each
		/// give the end its own entry. Opacity overwrites the start with a different entry and
		/// gives the end the entry the start had. Any other property leaves the end point's value
		/// as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPointValues(AnimationPoint startPoint, AnimationPoint endPoint, MsoAnimProperty property)
		{
			startPoint.Value = global::Resources3.StringTable.GetString2(57768);
			if (property == MsoAnimProperty.msoAnimX)
			{
				endPoint.Value = global::Resources3.StringTable.GetString2(56556);
				return;
			}
			if (property == MsoAnimProperty.msoAnimY)
			{
				endPoint.Value = global::Resources3.StringTable.GetString2(56572);
				return;
			}
			if (property == MsoAnimProperty.msoAnimWidth)
			{
				endPoint.Value = global::Resources3.StringTable.GetString2(56170);
				return;
			}
			if (property == MsoAnimProperty.msoAnimHeight)
			{
				endPoint.Value = global::Resources3.StringTable.GetString2(56258);
				return;
			}
			if (property == MsoAnimProperty.msoAnimOpacity)
			{
				startPoint.Value = global::Resources3.StringTable.GetString2(57762);
				endPoint.Value = global::Resources3.StringTable.GetString2(57768);
			}
		}

		/// <summary>
		/// swapProperties only matters in points mode with a numeric category, where existing
		/// points are then rewritten instead of replaced. Both panels start disabled and only the
		/// branch that applies enables one, so an early return leaves nothing editable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshControls(bool swapProperties = false)
		{
			this.PointsPanel.Enabled = false;
			this.FromToPanel.Enabled = false;
			if (this.currentBehavior == null)
			{
				return;
			}
			PropertyEffect propertyEffect = this.currentBehavior.PropertyEffect;
			if (propertyEffect == null)
			{
				return;
			}
			// Every path through the from/to branch returns, so the points-mode check below is
			// reached only in other modes.
			if (this.editorState.Value == AnimationEditor4.EditorState.EditMode.FromTo)
			{
				this.FromToPanel.Enabled = true;
				if (this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Color)
				{
					// The same two integers go to the effect and, through FromBgrHex, to the
					// pickers, so the shown colours match the stored From and To.
					int value = 255;
					int value2 = 0;
					propertyEffect.From = value;
					propertyEffect.To = value2;
					this.FromColorPicker.Value = global::Conversion.ColorMatcher.FromBgrHex(value);
					this.ToColorPicker.Value = global::Conversion.ColorMatcher.FromBgrHex(value2);
					return;
				}
				else if (this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Choice || this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Boolean)
				{
					// A failed fill of the From box shows the error dialog but does not stop the
					// To box from being filled. A Boolean From starts at the second item while the
					// To starts at the first, so the two differ; other choices start both at the
					// first item.
					if (this.PopulateChoices(this.FromChoiceBox, this.editorState.Category, this.editorState.Timing) == SyvoMex.HRESULT.S_OK)
					{
						if (this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Boolean)
						{
							this.FromChoiceBox.SelectedIndex = 1;
						}
						else
						{
							this.FromChoiceBox.SelectedIndex = 0;
						}
					}
					else
					{
						global::Dialogs3.MessageDisplay.Show2(global::Resources3.StringTable.GetString2(209148), this, global::Resources3.StringTable.GetString2(55902), global::Dialogs3.MessageDisplay.MessageButtons.OK, true, true, global::Resources3.StringTable.GetString2(55914), global::Resources3.StringTable.GetString2(55922), -1, false, global::Resources3.StringTable.GetString2(55914), false, global::Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
					}
					if (this.PopulateChoices(this.ToChoiceBox, this.editorState.Category, this.editorState.Timing) == SyvoMex.HRESULT.S_OK)
					{
						this.ToChoiceBox.SelectedIndex = 0;
						return;
					}
					else
					{
						global::Dialogs3.MessageDisplay.Show2(global::Resources3.StringTable.GetString2(209148), this, global::Resources3.StringTable.GetString2(55902), global::Dialogs3.MessageDisplay.MessageButtons.OK, true, true, global::Resources3.StringTable.GetString2(55914), global::Resources3.StringTable.GetString2(55922), -1, false, global::Resources3.StringTable.GetString2(55914), false, global::Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
						return;
					}
				}
				else
				{
					// Any exception while setting the effect or the text boxes is swallowed and
					// ends the refresh, leaving whatever was written before the failure.
					try
					{
						propertyEffect.From = global::Resources3.StringTable.GetString2(57768);
						this.fromTextBox.Text = global::Resources3.StringTable.GetString2(57768);
						this.fromTextBox.SetTagValue(propertyEffect);
						this.toTextBox.SetTagValue(propertyEffect);
						if (propertyEffect.Property == MsoAnimProperty.msoAnimX)
						{
							propertyEffect.To = global::Resources3.StringTable.GetString2(69944);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(69944);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimY)
						{
							propertyEffect.To = global::Resources3.StringTable.GetString2(69994);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(69994);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimWidth)
						{
							propertyEffect.To = global::Resources3.StringTable.GetString2(70036);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(70036);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimHeight)
						{
							propertyEffect.To = global::Resources3.StringTable.GetString2(70078);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(70078);
						}
						else if (propertyEffect.Property == MsoAnimProperty.msoAnimOpacity)
						{
							// Opacity is the only property whose From is overwritten here; its
							// From/To pair uses the same two entries as the Opacity case in
							// SetPointValues.
							propertyEffect.From = global::Resources3.StringTable.GetString2(57762);
							this.fromTextBox.Text = global::Resources3.StringTable.GetString2(57762);
							propertyEffect.To = global::Resources3.StringTable.GetString2(57768);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(57768);
						}
						else
						{
							// Any property other than X, Y, Width, Height and Opacity gets this To
							// value.
							propertyEffect.To = global::Resources3.StringTable.GetString2(57762);
							this.toTextBox.Text = global::Resources3.StringTable.GetString2(57762);
						}
						return;
					}
					catch
					{
						return;
					}
				}
			}
			if (this.editorState.Value == AnimationEditor4.EditorState.EditMode.Points)
			{
				this.PointsPanel.Enabled = true;
				// The points list is refreshed from the effect first, so both the swap and the
				// reset below work on its current points.
				this.LoadPoints(this.currentBehavior.PropertyEffect);
				if (swapProperties && this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Numeric)
				{
					swapProperties = false;
					List<MsoAnimProperty> swappableProperties = new List<MsoAnimProperty>
					{
						MsoAnimProperty.msoAnimX,
						MsoAnimProperty.msoAnimY,
						MsoAnimProperty.msoAnimWidth,
						MsoAnimProperty.msoAnimHeight,
						MsoAnimProperty.msoAnimRotation
					};
					// The swap runs only when the two properties differ and both are among the
					// five listed; otherwise control falls through and the points are replaced
					// with a fresh pair.
					if (this.PropertyPair.Key != this.PropertyPair.Value && swappableProperties.IndexOf(this.PropertyPair.Key) != -1 && swappableProperties.IndexOf(this.PropertyPair.Value) != -1)
					{
						// Two groups of five tokens aligned with swappableProperties: indexes k
						// and k+5 both belong to property k. For example, swapping X (index 0) for
						// Height (index 3) maps token 0 to token 3 and token 5 to token 8. The
						// first four entries are the ones SetPointValues uses as end values for X,
						// Y, Width and Height.
						string[] propertyTokens = new string[]
						{
							global::Resources3.StringTable.GetString2(56556),
							global::Resources3.StringTable.GetString2(56572),
							global::Resources3.StringTable.GetString2(56170),
							global::Resources3.StringTable.GetString2(56258),
							global::Resources3.StringTable.GetString2(57966),
							global::Resources3.StringTable.GetString2(56346),
							global::Resources3.StringTable.GetString2(56404),
							global::Resources3.StringTable.GetString2(57152),
							global::Resources3.StringTable.GetString2(57184),
							global::Resources3.StringTable.GetString2(58448)
						};
						// The two replacements are applied in turn to each text, so the second one
						// runs on the output of the first.
						Dictionary<string, string> tokenReplacements = new Dictionary<string, string>();
						tokenReplacements.Add(propertyTokens[swappableProperties.IndexOf(this.PropertyPair.Key)], propertyTokens[swappableProperties.IndexOf(this.PropertyPair.Value)]);
						tokenReplacements.Add(propertyTokens[swappableProperties.IndexOf(this.PropertyPair.Key) + 5], propertyTokens[swappableProperties.IndexOf(this.PropertyPair.Value) + 5]);
						for (int i = 0; i < this.points.Count; i++)
						{
							try
							{
								// The point's value is turned into text by a public static method
								// of string found through reflection, whose name and first
								// argument come from the string table. A SystemException here or
								// in the replacements skips only that point.
								string valueText = (string)typeof(string).InvokeMember(global::Resources3.StringTable.GetString2(68754), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[] { global::Resources3.StringTable.GetString2(57112), this.points[i].Value });
								if (valueText.Contains(tokenReplacements.ElementAt(0).Key))
								{
									valueText = valueText.Replace(tokenReplacements.ElementAt(0).Key, tokenReplacements.ElementAt(0).Value);
								}
								if (valueText.Contains(tokenReplacements.ElementAt(1).Key))
								{
									valueText = valueText.Replace(tokenReplacements.ElementAt(1).Key, tokenReplacements.ElementAt(1).Value);
								}
								// The rewritten text is stored back as the point's value, and a
								// non-empty formula gets the same two replacements.
								this.points[i].Value = valueText;
								if (this.points[i].Formula != null && this.points[i].Formula != string.Empty)
								{
									string formula = this.points[i].Formula;
									if (formula.Contains(tokenReplacements.ElementAt(0).Key))
									{
										formula = formula.Replace(tokenReplacements.ElementAt(0).Key, tokenReplacements.ElementAt(0).Value);
									}
									if (formula.Contains(tokenReplacements.ElementAt(1).Key))
									{
										formula = formula.Replace(tokenReplacements.ElementAt(1).Key, tokenReplacements.ElementAt(1).Value);
									}
									this.points[i].Formula = formula;
								}
							}
							catch (global::System.SystemException)
							{
							}
						}
						// RebuildEditor reloads the points from the effect so the editor shows the
						// rewritten values, and the return skips the reset below.
						this.RebuildEditor();
						return;
					}
				}
				// Records whether the effect had points before they are deleted, since a later
				// delete depends on it.
				bool hadPoints = this.points.Count > 0;
				for (int i = 0; i < this.points.Count; i++)
				{
					// Every loaded point is deleted from the effect; two new points are then added
					// at index -1 and timed at 0 and 1 as start and end.
					this.points[i].Delete();
				}
				AnimationPoint startPoint = this.currentBehavior.PropertyEffect.Points.Add(-1);
				AnimationPoint endPoint = this.currentBehavior.PropertyEffect.Points.Add(-1);
				startPoint.Time = 0f;
				endPoint.Time = 1f;
				// The new start point becomes the editor's current point.
				this.editorState.Point = startPoint;
				if (this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Color)
				{
					this.PointColorPicker.Value = global::Conversion.ColorMatcher.FromBgrHex(255);
					startPoint.Value = 255;
					endPoint.Value = 0;
				}
				else if (this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Choice || this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Boolean)
				{
					// The first two items of the filled box become the start and end values, so
					// PopulateChoices must yield at least two items. Number or Enumeration timing,
					// or a Boolean category, stores them as integers; Text timing stores them as
					// strings; any other timing leaves both points without a value.
					if (this.PopulateChoices(this.PointChoiceBox, this.editorState.Category, this.editorState.Timing) == SyvoMex.HRESULT.S_OK)
					{
						global::AnimationModels.ValueItem firstItem = this.PointChoiceBox.Items[0] as global::AnimationModels.ValueItem;
						global::AnimationModels.ValueItem secondItem = this.PointChoiceBox.Items[1] as global::AnimationModels.ValueItem;
						if (this.editorState.Timing == AnimationEditor4.PointValueKind.ValueKind.Number || this.editorState.Category == AnimationEditor4.PointValueKind.ActionKind.Boolean || this.editorState.Timing == AnimationEditor4.PointValueKind.ValueKind.Enumeration)
						{
							startPoint.Value = Convert.ToInt32(firstItem.ObjValue);
							endPoint.Value = Convert.ToInt32(secondItem.ObjValue);
						}
						else if (this.editorState.Timing == AnimationEditor4.PointValueKind.ValueKind.Text)
						{
							startPoint.Value = firstItem.ObjValue.ToString();
							endPoint.Value = secondItem.ObjValue.ToString();
						}
					}
					else
					{
						global::Dialogs3.MessageDisplay.Show2(global::Resources3.StringTable.GetString2(209148), this, global::Resources3.StringTable.GetString2(55902), global::Dialogs3.MessageDisplay.MessageButtons.OK, true, true, global::Resources3.StringTable.GetString2(55914), global::Resources3.StringTable.GetString2(55922), -1, false, global::Resources3.StringTable.GetString2(55914), false, global::Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
					}
				}
				else
				{
					// Numeric properties take their defaults from SetPointValues, and the value
					// box shows the same entry SetPointValues gives every start point first.
					this.SetPointValues(startPoint, endPoint, this.currentBehavior.PropertyEffect.Property);
					this.PointValueBox.Text = global::Resources3.StringTable.GetString2(57768);
				}
				// Only when the effect had points before is the point at index 1 of its collection
				// deleted, after the new pair was added.
				if (hadPoints)
				{
					this.currentBehavior.PropertyEffect.Points[1].Delete();
				}
				this.RebuildEditor();
			}
		}

		/// <summary>
		/// Replaces the shared points list with the effect's current points in collection order. An
		/// item that is not an AnimationPoint throws an InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadPoints(PropertyEffect effect)
		{
			this.points.Clear();
			foreach (object pointObject in effect.Points)
			{
				AnimationPoint animationPoint = (AnimationPoint)pointObject;
				this.points.Add(animationPoint);
			}
		}

		/// <summary>
		/// IsBusy is held true across the whole rebuild and cleared only at the end. The points are
		/// reloaded before the slider is cleared and refilled, each applied with the current
		/// category, and the first one is selected. A failure there disables the points panel
		/// instead of stopping the rebuild.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RebuildEditor()
		{
			this.IsBusy = true;
			this.LoadPoints(this.currentBehavior.PropertyEffect);
			this.PointSlider.ClearPoints(true);
			try
			{
				foreach (AnimationPoint point in this.points)
				{
					this.ApplyPointValue(point, this.editorState.Category, false);
				}
				this.PointSlider.SelectPoint(0, true);
			}
			catch
			{
				this.PointsPanel.Enabled = false;
			}
			try
			{
				// The operation box is filled only while it is empty, with five items in the order
				// None, Add, Insert, Delete, Reverse. Every rebuild then selects the first, None,
				// and failures here are ignored.
				if (this.PointOperationBox.Items.Count <= 0)
				{
					this.PointOperationBox.DisplayMember = global::Resources3.StringTable.GetString2(141900);
					this.PointOperationBox.ValueMember = global::Resources3.StringTable.GetString2(141918);
					this.PointOperationBox.Items.Add(new global::AnimationModels.ValueItem(AnimationEditor4.EffectActionKind.None, global::Resources3.StringTable.GetString2(68512), null));
					this.PointOperationBox.Items.Add(new global::AnimationModels.ValueItem(AnimationEditor4.EffectActionKind.Add, global::Resources3.StringTable.GetString2(209230), null));
					this.PointOperationBox.Items.Add(new global::AnimationModels.ValueItem(AnimationEditor4.EffectActionKind.Insert, global::Resources3.StringTable.GetString2(209242), null));
					this.PointOperationBox.Items.Add(new global::AnimationModels.ValueItem(AnimationEditor4.EffectActionKind.Delete, global::Resources3.StringTable.GetString2(209254), null));
					this.PointOperationBox.Items.Add(new global::AnimationModels.ValueItem(AnimationEditor4.EffectActionKind.Reverse, global::Resources3.StringTable.GetString2(209266), null));
				}
				this.PointOperationBox.SelectedIndex = 0;
			}
			catch
			{
			}
			// The point list and animation view are refreshed only after the slider and operation
			// box have been set.
			this.RefreshPointList();
			this.SyncAnimationView();
			this.IsBusy = false;
		}
	}
}
