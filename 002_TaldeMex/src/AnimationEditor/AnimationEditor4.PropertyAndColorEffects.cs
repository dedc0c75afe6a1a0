using App.Common;
using Conversion;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex;

namespace AnimationEditor
{
	internal partial class AnimationEditor4 : TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshEffectControls2()
		{
			if (this.currentBehavior == null)
			{
				return;
			}
			AnimationEditor4.PointValueKind entry = this.FindEntryBySet(this.currentBehavior.SetEffect);
			if (entry == null)
			{
				this.SetColorPicker.Enabled = false;
				this.SetValueBox.Enabled = false;
				this.SetChoiceBox.Enabled = false;
				return;
			}
			if (this.currentBehavior.SetEffect.Property == MsoAnimProperty.msoAnimNone)
			{
				this.SetColorPicker.Enabled = false;
				this.SetValueBox.Enabled = false;
				this.SetChoiceBox.Enabled = false;
				return;
			}
			this.SetColorPicker.Enabled = true;
			this.SetValueBox.Enabled = true;
			this.SetChoiceBox.Enabled = true;
			this.SetColorPicker.Visible = false;
			this.SetValueBox.Visible = false;
			this.SetChoiceBox.Visible = false;
			this.FormulaPhraseButton.Visible = false;
			SetEffect setEffect = this.currentBehavior.SetEffect;
			if (entry.Kind == AnimationEditor4.PointValueKind.ActionKind.MsoAnimTypeColor)
			{
				this.SetColorPicker.Visible = true;
				this.SetColorPicker.Value = ColorMatcher.FromBgrHex(setEffect.To);
				return;
			}
			if (entry.Kind == AnimationEditor4.PointValueKind.ActionKind.MsoAnimTypeProperty || entry.Kind == AnimationEditor4.PointValueKind.ActionKind.MsoAnimTypeMotion)
			{
				this.SetChoiceBox.Visible = true;
				if (this.ShapeKeyLists.Count <= 0)
				{
					this.LoadAnimationGroups();
				}
				AnimationEditor4.PointValueKind.ValueKind valueKind;
				if (entry.Kind == AnimationEditor4.PointValueKind.ActionKind.MsoAnimTypeMotion)
				{
					valueKind = AnimationEditor4.PointValueKind.ValueKind.Number;
				}
				else
				{
					valueKind = entry.Pacing;
				}
				if (this.ShapeKeyLists.ContainsKey(valueKind))
				{
					ArrayList items = this.ShapeKeyLists[valueKind];
					this.SetChoiceBox.Items.Clear();
					this.SetChoiceBox.DisplayMember = "Key";
					this.SetChoiceBox.ValueMember = "Value";
					foreach (object current in items)
					{
						AnimationModels.ValueItem item = current as AnimationModels.ValueItem;
						try
						{
							this.SetChoiceBox.Items.Add(current);
							string target = string.Format("{0}", setEffect.To);
							if (item.ObjValue.ToString() == target)
							{
								this.SetChoiceBox.SelectedItem = current;
							}
							else
							{
								if (target.ToLower() == "left" || target.ToLower() == "right")
								{
									target = "horizontal";
								}
								else if (target.ToLower() == "top" || target.ToLower() == "bottom")
								{
									target = "vertical";
								}
								if (item.ObjValue.ToString() == target)
								{
									this.SetChoiceBox.SelectedItem = current;
								}
							}
						}
						catch
						{
						}
					}
					return;
				}
				Dialogs3.MessageDisplay.Show2("Sequence_33", this, "Error", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "OK", "Cancel", -1, false, "OK", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				return;
			}
			this.SetValueBox.Visible = true;
			this.FormulaPhraseButton.Visible = true;
			this.SetValueBox.Text = string.Format("{0}", setEffect.To);
			this.SetValueBox.SetTagValue(setEffect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCategoryChanged(object obj, EventArgs ea)
		{
			AnimationModels.ValueItem item = this.SetCategoryBox.SelectedItem as AnimationModels.ValueItem;
			if (item != null && !this.isUpdating)
			{
				AnimationEditor4.PointValueKind.ChoiceValue choice = (AnimationEditor4.PointValueKind.ChoiceValue)item.ObjValue;
				this.PopulateEffectItems(this.SetPropertyBox, choice, 0);
				this.SetPropertyBox.SelectedIndex = 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged(object obj, EventArgs ea)
		{
			AnimationModels.ValueItem item = this.SetPropertyBox.SelectedItem as AnimationModels.ValueItem;
			if (item != null)
			{
				if (item.ObjValue == null && !this.isUpdating)
				{
					Dialogs3.MessageDisplay.Show2("Sequence_29", this, "Error", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "OK", "Cancel", -1, false, "OK", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
					this.PropertyBox.Items.Remove(item);
					return;
				}
				if (item.ObjValue != null)
				{
					SetEffect setEffect = this.currentBehavior.SetEffect;
					MsoAnimProperty objValue = (MsoAnimProperty)item.ObjValue;
					try
					{
						if (setEffect.Property != objValue)
						{
							setEffect.Property = objValue;
						}
					}
					catch
					{
						setEffect.Property = objValue;
					}
					this.UpdateControls(this.FindModeForProperty(objValue), objValue);
					this.UpdateBehaviorCaption(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormulaChanged2(object obj, EventArgs ea)
		{
			SetEffect setEffect = null;
			if (this.SetValueBox.GetTagValue() != null && this.SetValueBox.GetTagValue() is SetEffect)
			{
				setEffect = (SetEffect)this.SetValueBox.GetTagValue();
			}
			if (setEffect == null && this.currentBehavior != null)
			{
				setEffect = this.currentBehavior.SetEffect;
			}
			if (setEffect == null)
			{
				return;
			}
			AnimationEditor4.PointValueKind entry = null;
			entry = this.FindEntryBySet(setEffect);
			if (entry != null)
			{
				try
				{
					setEffect.To = this.SetValueBox.Text;
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChoiceChanged(object obj, EventArgs ea)
		{
			if (this.currentBehavior == null)
			{
				return;
			}
			SetEffect setEffect = this.currentBehavior.SetEffect;
			if (setEffect == null)
			{
				return;
			}
			AnimationModels.ValueItem item = this.SetChoiceBox.SelectedItem as AnimationModels.ValueItem;
			if (item != null)
			{
				AnimationEditor4.PointValueKind entry = null;
				entry = this.FindEntryBySet(setEffect);
				if (entry != null)
				{
					if (entry.Pacing == AnimationEditor4.PointValueKind.ValueKind.Number || entry.Kind == AnimationEditor4.PointValueKind.ActionKind.MsoAnimTypeMotion || entry.Pacing == AnimationEditor4.PointValueKind.ValueKind.Integer)
					{
						int num = 0;
						if (int.TryParse(item.ObjValue.ToString(), out num))
						{
							setEffect.To = num;
							return;
						}
						Dialogs3.MessageDisplay.Show2("Sequence_36", this, "Error", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "OK", "Cancel", -1, false, "OK", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
						return;
					}
					else if (entry.Pacing == AnimationEditor4.PointValueKind.ValueKind.Text)
					{
						setEffect.To = item.ObjValue.ToString();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPickedColor(Color c)
		{
			if (this.currentBehavior == null)
			{
				return;
			}
			SetEffect setEffect = this.currentBehavior.SetEffect;
			if (setEffect == null)
			{
				return;
			}
			setEffect.To = ColorMatcher.ToBgrHex(this.SetColorPicker.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFormulaPopup(object obj, EventArgs ea)
		{
			if (this.ContextHolder == null)
			{
				this.ContextHolder = new PhrasePicker.PhrasePickerForm(this);
				this.ContextHolder.Submitted += new PhrasePicker.PhrasePickerForm.TextSubmittedHandler(this.RouteEditorText);
			}
			this.ContextHolder.ShowPrompt(this.SetValueBox, false, this.SetValueBox.Text);
			Point point = this.NoteBoxB.PointToScreen(this.SetValueBox.Location);
			Point point2 = new Point(point.X + this.SetValueBox.Width, point.Y);
			point = PowerPointHelpers.GetPopupLocation(point, point2, this.ContextHolder.Width, this.ContextHolder.Height);
			this.ContextHolder.Location = new Point(point.X, point.Y + this.SetValueBox.Height);
			this.ContextHolder.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetFormula(object obj, string value)
		{
			if (value.Length > 0 && value[0] != '(')
			{
				value = "(" + value;
			}
			if (value.Length > 0 && value[value.Length - 1] != ')')
			{
				value += ")";
			}
			this.SetValueBox.Text = value;
			if (value != "")
			{
				this.ValidateFormula(value);
			}
			this.OnFormulaChanged2(this.SetValueBox, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadColorEffect()
		{
			this.isUpdating = true;
			ColorEffect colorEffect = this.currentBehavior.ColorEffect;
			try
			{
				ColorFormat by = colorEffect.By;
				this.ColorEffectByPicker.Value = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(by));
				ColorFormat from = colorEffect.From;
				this.ColorEffectFromPicker.Value = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(from));
				ColorFormat to = colorEffect.To;
				this.ColorEffectToPicker.Value = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(to));
				this.ThumbnailS.SelectedIndex = 0;
				this.ThumbnailS.Enabled = false;
				this.ColorEffectByPicker.Enabled = false;
			}
			catch
			{
			}
			this.isUpdating = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetFromColor(Color c)
		{
			if (this.isUpdating)
			{
				return;
			}
			try
			{
				ColorEffect colorEffect = this.currentBehavior.ColorEffect;
				colorEffect.From.RGB = ColorMatcher.ToBgrHex(c);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetToColor(Color c)
		{
			if (this.isUpdating)
			{
				return;
			}
			ColorEffect colorEffect = this.currentBehavior.ColorEffect;
			try
			{
				colorEffect.To.RGB = ColorMatcher.ToBgrHex(c);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetByColor(Color c)
		{
			if (this.isUpdating)
			{
				return;
			}
			try
			{
				ColorEffect colorEffect = this.currentBehavior.ColorEffect;
				colorEffect.By.RGB = ColorMatcher.ToBgrHex(c);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveColorEffect(object obj, MouseEventArgs ea)
		{
			ColorEffect colorEffect = this.currentBehavior.ColorEffect;
			try
			{
				colorEffect.From.RGB = ColorMatcher.ToBgrHex(this.ColorEffectFromPicker.Value);
				colorEffect.To.RGB = ColorMatcher.ToBgrHex(this.ColorEffectToPicker.Value);
				colorEffect.By.RGB = ColorMatcher.ToBgrHex(this.ColorEffectByPicker.Value);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SyncColorLinks(object obj, EventArgs ea)
		{
			this.ColorEffectFromPicker.Linked = this.ColorEffectLinkCheck.Checked;
			this.ColorEffectToPicker.Linked = this.ColorEffectLinkCheck.Checked;
			this.ColorEffectByPicker.Linked = this.ColorEffectLinkCheck.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadRotationEffect()
		{
			this.isUpdating = true;
			RotationEffect rotationEffect = this.currentBehavior.RotationEffect;
			try
			{
				this.RotationByBox.Text = rotationEffect.By.ToString();
				this.RotationFromBox.Text = rotationEffect.From.ToString();
				this.RotationToBox.Text = rotationEffect.To.ToString();
				this.RotationByBox.SetTagValue(rotationEffect);
				this.RotationFromBox.SetTagValue(rotationEffect);
				this.RotationToBox.SetTagValue(rotationEffect);
				this.rotationModeComboBox.SelectedIndex = 1;
				this.rotationModeComboBox.Enabled = false;
			}
			catch
			{
			}
			this.isUpdating = false;
		}
	}
}
