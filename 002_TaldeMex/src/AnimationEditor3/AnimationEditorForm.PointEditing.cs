/*
 * Keeps animation keyframes (PowerPoint AnimationPoint objects) in step with the hintContent point
 * control and the form's editors. ApplyPointValue adds a point to the control, sets its time and
 * copies the value of the point that was selected before. It then maps the value to a display
 * position for the effect kind. OnProgressChanged runs the reverse path, mapping a position from
 * the control back to a colour, a choice index or a numeric text. OnDeletePointClicked removes the
 * selected point from both the control and the animation, then re-tags the points that remain.
 */
using System;

namespace AnimationEditor3
{
    partial class AnimationEditorForm : App.Common.TitleBarForm
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void ApplyPointValue(Microsoft.Office.Interop.PowerPoint.AnimationPoint point, AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind kind, bool fromSelection = false)
		{
			// The previous selection is captured before InsertDataPoint, so its value can be
			// copied onto the new point.
			Microsoft.Office.Interop.PowerPoint.AnimationPoint selectedPoint = null;
			if ((fromSelection))
			{
				try
				{
					selectedPoint = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
				}
				catch (System.Exception)
				{
				}
			}
			hintContent.InsertDataPoint(point);
			if ((!fromSelection))
			{
				hintContent.SetSelectedValue(point.Time);
			}
			else
			{
				float time = hintContent.GetSelectedValue();
				hintContent.GetSelectedTag();
				// Clamps the time into the range 0 to 0.9. For example, 1.2 becomes 0.9 and -0.1
				// becomes 0.
				time = ((time >= 1) ? 0.9F : ((time < 0) ? 0 : time));
				point.Time = time;
				hintContent.SetSelectedValue(point.Time);
			}
			settings.Point = point;
			AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind selectedKind = kind;
			switch (selectedKind)
			{
				default:
					return;
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Switch:
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Choice:
					if ((fromSelection))
					{
						try
						{
							if ((selectedPoint != null))
							{
								point.Value = Convert.ToInt32(selectedPoint.Value);
							}
						}
						catch (System.Exception)
						{
								point.Value = 0;
						}
					}
					// Finds the position of the item whose value matches the point's value as
					// text. If no item matches, index ends equal to itemCount.
					int itemCount = choiceBox.Items.Count;
					int index = 0;
					foreach (object item in choiceBox.Items)
					{
						AnimationModels.ValueItem valueItem = item as AnimationModels.ValueItem;
						if ((valueItem != null && valueItem.ObjValue.ToString() == Convert.ToString(point.Value)))
						{
							break;
						}
							index++;
					}
					// Spreads the items evenly over 0 to 100 and offsets by 5 into the slot. With
					// 4 items and index 2, 100/4*2+5 gives 55, which OnProgressChanged maps back
					// to index 2.
					hintContent.SetSelectedDisplayValue(100 / itemCount * index + 5);
					hintContent.SetSelectedLocked(true);
					return;
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Color:
					if ((fromSelection))
					{
						try
						{
							if ((selectedPoint != null))
							{
								point.Value = Convert.ToInt32(selectedPoint.Value);
							}
						}
						catch (System.Exception)
						{
								// If the copied value is not an integer, the colour falls back to
								// 255.
								point.Value = 255;
						}
					}
					try
					{
						int colorValue = Convert.ToInt32(point.Value);
						hintContent.SetSelectedDisplayValue(colorValue);
					}
					catch (System.Exception)
					{
					}
					break;
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Numeric:
					if ((fromSelection))
					{
						try
						{
							if ((selectedPoint != null))
							{
								point.Value = Convert.ToInt32(selectedPoint.Value);
							}
						}
						catch (System.Exception)
						{
							// Non-integer values are kept as they are. The display conversion
							// below then throws and is ignored, leaving the display unchanged.
							if ((selectedPoint != null))
							{
								point.Value = selectedPoint.Value;
							}
						}
					}
					try
					{
						// Numeric values are shown divided by 9.99. For example, 500 becomes
						// 50.05, which rounds to 50. The default branch of OnProgressChanged
						// multiplies by 9.99 again.
						int scaledValue = Convert.ToInt32(Convert.ToInt32(point.Value) / 9.99);
						hintContent.SetSelectedDisplayValue(scaledValue);
						hintContent.SetSelectedLocked(true);
					}
					catch (System.SystemException)
					{
					}
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnDeletePointClicked(object sender, System.EventArgs args)
		{
			if ((selectedBehavior == null))
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.AnimationPoint point = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
			if (point != null)
			{
				// If the control refuses the removal, the animation point is left undeleted.
				if ((!hintContent.RemoveSelectedPoint(false)))
				{
				
					return;
				
				}
				point.Delete();
				// After a deletion, every remaining point is re-tagged at its position in
				// PropertyEffect.Points, so GetPointTagAt(index) matches the animation's order
				// again.
				int index = 0;
				foreach (Microsoft.Office.Interop.PowerPoint.AnimationPoint animationPoint in selectedBehavior.PropertyEffect.Points)
				{
					hintContent.SetPointTagAt(animationPoint,index++);
				}
			}
			else
			{
				Dialogs3.MessageDisplay.Show2("add", this, "keyframe", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "1", "120", -1, false, "1", false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
			}
			RefreshPointList();
			RefreshPropertyPanel();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnBehaviorChanged(object sender, System.EventArgs args)
		{
			if ((selectedBehavior == null))
			{
				return;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnRefreshRequested(object state)
		{
			RefreshPropertyPanel();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OnProgressChanged(int index, object value, System.EventArgs args)
		{
			// Changes are ignored while events are suppressed or the form is dirty.
			if ((suppressEvents || isDirty))
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.AnimationPoint point = hintContent.GetPointTagAt(index) as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
			switch (settings.Interpolation)
			{
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Color:
				{
						int color = Convert.ToInt32(value);
						// The integer is read as a BGR colour for the picker and also written
						// straight onto the point.
						toColorPicker.Value = Conversion.ColorMatcher.FromBgrHex(color);
						if ((point != null))
						{
							point.Value = color;
						}
						break;
				}
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Choice:
				case AnimationEditor3.AnimationEditorForm.AnimationEntry.EffectKind.Switch:
				{
						float amount = Convert.ToSingle(value);
						// Converts the position into a percentage of the control's maximum, then
						// picks the slot it falls in. With 4 items, step is 25; 55 fails at 25 and
						// 50 and passes at 75, giving index 2. An exact 50 matches position 2,
						// which is capped at the last index. A percentage above every slot leaves
						// index 0.
						int percent = Convert.ToInt32((amount/Convert.ToSingle(hintContent.DataRange.Maximum) * 100));
						int step = 100 / choiceBox.Items.Count;
						int selectedIndex = 0;
						for (int position = 1; position <= choiceBox.Items.Count; position++)
						{
							if (((position * step) > percent))
							{
								selectedIndex = position - 1;
								break;
							}
							if (((position * step) == percent))
							{
								selectedIndex = Math.Min(position, choiceBox.Items.Count - 1);
								break;
							}
						}
						choiceBox.SelectedIndex = selectedIndex;
						break;
				}
				default:
				{
						effectSource.Text = ((Convert.ToDouble(hintContent.GetSelectedDisplayValue()) * 9.99)).ToString();
						break;
				}
			}
		}
    }
}
