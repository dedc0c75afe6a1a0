/*
 * Connects the animation editor's input controls to the PowerPoint behavior held in
 * selectedBehavior, covering set, color, rotation, scale and command effects. Each Load method
 * sets suppressEvents, copies the effect's current values into the controls and then clears the
 * flag, so the change handlers that check the flag don't write those values straight back. After
 * loading, the handlers write one edited value at a time into the effect object. Most of them take
 * that object from the control's tag when one is stored there, and otherwise from
 * selectedBehavior. Errors from the effect objects fall into empty catch blocks, so a write the
 * object refuses is dropped without a message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Dialogs3;
using Ionic.Zip;
using Resources3;
using PowerPointTools2;
using Controls2;
using ColorFormat = Microsoft.Office.Interop.PowerPoint.ColorFormat;

namespace AnimationEditor3
{
	internal partial class AnimationEditorForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// Reads the pick from sourceCombo. An item with a null ObjValue raises a warning, but only
		/// outside loading, and is removed from propertyComboBox. An item with a value is cast to
		/// MsoAnimProperty, written to the set effect, and the controls are then rebuilt for that
		/// property's effect kind.
		/// </summary>
		private void OnAnimPropertySelected(object sender, EventArgs e)
		{
			AnimationModels.ValueItem val = sourceCombo.SelectedItem as AnimationModels.ValueItem;
			if (val != null)
			{
				if (val.ObjValue == null && !suppressEvents)
				{
					MessageDisplay.Show2(StringTable.GetString2(209296), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
					propertyComboBox.Items.Remove(val);
				}
				else if (val.ObjValue != null)
				{
					Microsoft.Office.Interop.PowerPoint.SetEffect setEffect = selectedBehavior.SetEffect;
					Microsoft.Office.Interop.PowerPoint.MsoAnimProperty property = (Microsoft.Office.Interop.PowerPoint.MsoAnimProperty)val.ObjValue;
					// The current Property is read first. If that read throws, the catch still
					// assigns, so a property that can't be read is set anyway.
					try
					{
						if (setEffect.Property != property)
						{
							setEffect.Property = property;
						}
					}
					catch
					{
						setEffect.Property = property;
					}

					// The kind is worked out only after the property has been written, so the
					// controls and item text are refreshed for the new property.
					AnimationEntry.EffectKind type = FindEffectKind(property);
					UpdateControlsForTarget(type, property);
					RefreshItemText(null);
				}
			}
		}

		/// <summary>
		/// Writes delayBox's text as the set effect's To. The effect comes from delayBox's tag when
		/// the tag holds one, otherwise from selectedBehavior, and the method returns when neither
		/// gives one.
		/// </summary>
		private void OnToTextChanged2(object sender, EventArgs e)
		{
			Microsoft.Office.Interop.PowerPoint.SetEffect setEffect = null;
			if (delayBox.GetTagValue() != null && delayBox.GetTagValue() is Microsoft.Office.Interop.PowerPoint.SetEffect)
			{
				setEffect = (Microsoft.Office.Interop.PowerPoint.SetEffect)delayBox.GetTagValue();
			}
			if (setEffect == null && selectedBehavior != null)
			{
				setEffect = selectedBehavior.SetEffect;
			}
			if (setEffect == null)
			{
				return;
			}
			AnimationEntry type = null;
			type = FindBySetEffect(setEffect);

			// The write happens only when FindBySetEffect finds an entry for this effect. A To
			// value the effect refuses is discarded by the empty catch.
			if (type != null)
			{
				try
				{
					setEffect.To = delayBox.Text;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Writes effectCombo's pick as the To value, typed by the entry that FindBySetEffect
		/// returns. Integer, numeric and boolean entries need the value to parse as an int, text
		/// entries get the string, and any other kind writes nothing.
		/// </summary>
		private void OnToValueSelected(object sender, EventArgs e)
		{
			if (selectedBehavior == null)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.SetEffect setEffect = selectedBehavior.SetEffect;
			if (setEffect == null)
			{
				return;
			}
			AnimationModels.ValueItem val = effectCombo.SelectedItem as AnimationModels.ValueItem;
			if (val != null)
			{
				AnimationEntry type = null;
				type = FindBySetEffect(setEffect);
				if (type != null)
				{
					if (type.Trigger == AnimationEntry.EntryKey.Integer || type.Interpolation == AnimationEntry.EffectKind.Numeric || type.Trigger == AnimationEntry.EntryKey.Boolean)
					{
						int result;
						// For example, an ObjValue of 5 becomes "5" and then To = 5. "1.5" fails
						// TryParse, so the warning shows and To keeps its old value.
						if (int.TryParse(val.ObjValue.ToString(), out result))
						{
							setEffect.To = result;
						}
						else
						{
							MessageDisplay.Show2(StringTable.GetString2(209440), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
						}
					}
					else if (type.Trigger == AnimationEntry.EntryKey.Text)
					{
						setEffect.To = val.ObjValue.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Writes delayInput2's color to the set effect's To after converting it with
		/// ColorMatcher.ToBgrHex. Returns early when no behavior or set effect is selected.
		/// </summary>
		private void ApplyToColor(Color color)
		{
			if (selectedBehavior == null)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.SetEffect setEffect = selectedBehavior.SetEffect;
			if (setEffect == null)
			{
				return;
			}
			setEffect.To = Conversion.ColorMatcher.ToBgrHex(delayInput2.Value);
		}

		/// <summary>
		/// Creates the PhrasePicker popup and subscribes OnSuggestionChosen only on first use, so
		/// later calls reuse one instance and don't stack handlers.
		/// </summary>
		private void ShowColorPicker(object sender, EventArgs e)
		{
			if (suggestionPopup == null)
			{
				suggestionPopup = new PhrasePicker.PhrasePickerForm(this);
				suggestionPopup.Submitted += new PhrasePicker.PhrasePickerForm.TextSubmittedHandler(OnSuggestionChosen);
			}
			suggestionPopup.ShowPrompt(delayBox, false, delayBox.Text);
			// The preferred point is just right of delayBox in screen coordinates. That point, the
			// box's own point and the popup size go to GetPopupLocation, and the result is moved
			// down by the box's height.
			Point screen = setEffectPanel.PointToScreen(delayBox.Location);
			Point optimalDisplayPoint = new Point(screen.X + delayBox.Width, screen.Y);
			screen = PowerPointHelpers.GetPopupLocation(screen, optimalDisplayPoint, suggestionPopup.Width, suggestionPopup.Height);
			suggestionPopup.Location = new Point(screen.X, screen.Y + delayBox.Height);
			suggestionPopup.Show();
		}

		/// <summary>
		/// Wraps a non-empty formula by checking only its first and last characters. For "x", the
		/// first character isn't '(', so the table prefix is prepended; the last isn't ')', so the
		/// table suffix is appended. "(x)" passes through unchanged.
		/// </summary>
		private void SetFormulaText(object sender, string formula)
		{
			if (formula.Length > 0 && formula[0] != '(')
			{
				formula = StringTable.GetString2(72234) + formula;
			}
			if (formula.Length > 0 && formula[formula.Length - 1] != ')')
			{
				formula += StringTable.GetString2(59442);
			}
			// An empty formula skips both wraps and the validation, but the box is still cleared,
			// and the call below still writes the empty text to To.
			delayBox.Text = formula;
			if (formula != "")
			{
				ValidateFormula(formula);
			}
			// Runs after delayBox.Text is set, so the set effect receives the finished, wrapped
			// text.
			OnToTextChanged2(delayBox, EventArgs.Empty);
		}

		/// <summary>
		/// Reads the By, From and To colors through ResolveColorRgb and FromBgrHex into the three
		/// pickers. It then fixes the mode at index 0 and disables both the mode combo and the By
		/// picker.
		/// </summary>
		private void LoadColorEffect()
		{
			suppressEvents = true;
			Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect = selectedBehavior.ColorEffect;
			// If a read throws, the later pickers keep their previous values and the enabled
			// states aren't changed.
			try
			{
				ColorFormat by6 = colorEffect.By;
				colorByPicker.Value = Conversion.ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(by6));
				ColorFormat from = colorEffect.From;
				colorFromPicker.Value = Conversion.ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(from));
				ColorFormat to = colorEffect.To;
				colorToPicker.Value = Conversion.ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(to));
				colorModeCombo.SelectedIndex = 0;
				colorModeCombo.Enabled = false;
				colorByPicker.Enabled = false;
			}
			catch
			{
			}
			// Sits after the catch, so a failed read doesn't leave the Apply handlers muted for
			// good.
			suppressEvents = false;
		}

		/// <summary>
		/// Writes one picker color into the color effect's From and does nothing while a load is in
		/// progress. The To and By methods below follow the same pattern.
		/// </summary>
		private void ApplyColorEffectFrom(Color color)
		{
			if (suppressEvents)
			{
				return;
			}
			try
			{
				Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect = selectedBehavior.ColorEffect;
				((ColorFormat)colorEffect.From).RGB = Conversion.ColorMatcher.ToBgrHex(color);
			}
			catch
			{
			}
		}

		private void ApplyColorEffectTo(Color color)
		{
			if (suppressEvents)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect = selectedBehavior.ColorEffect;
			try
			{
				((ColorFormat)colorEffect.To).RGB = Conversion.ColorMatcher.ToBgrHex(color);
			}
			catch
			{
			}
		}

		private void ApplyColorEffectBy(Color color)
		{
			if (suppressEvents)
			{
				return;
			}
			try
			{
				Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect = selectedBehavior.ColorEffect;
				((ColorFormat)colorEffect.By).RGB = Conversion.ColorMatcher.ToBgrHex(color);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes all three pickers at once on a mouse event and doesn't check suppressEvents. The
		/// writes run in From, To, By order inside one try, so a failure skips the writes after it.
		/// </summary>
		private void ApplyColorEffectValues(object sender, MouseEventArgs e)
		{
			Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect = selectedBehavior.ColorEffect;
			try
			{
				((ColorFormat)colorEffect.From).RGB = Conversion.ColorMatcher.ToBgrHex(colorFromPicker.Value);
				((ColorFormat)colorEffect.To).RGB = Conversion.ColorMatcher.ToBgrHex(colorToPicker.Value);
				((ColorFormat)colorEffect.By).RGB = Conversion.ColorMatcher.ToBgrHex(colorByPicker.Value);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies the checkbox state into LivePreview on all three pickers, keeping them in step
		/// with each other.
		/// </summary>
		private void OnUseDefaultChanged(object sender, EventArgs e)
		{
			colorFromPicker.LivePreview = autoPreviewCheckBox.Checked;
			colorToPicker.LivePreview = autoPreviewCheckBox.Checked;
			colorByPicker.LivePreview = autoPreviewCheckBox.Checked;
		}

		/// <summary>
		/// Fills the By, From and To inputs, then fixes the mode at index 1 and disables its combo.
		/// </summary>
		private void LoadRotationEffect()
		{
			suppressEvents = true;
			Microsoft.Office.Interop.PowerPoint.RotationEffect rotationEffect = selectedBehavior.RotationEffect;
			try
			{
				rotationByInput.Text = rotationEffect.By.ToString();
				rotationFromInput.Text = rotationEffect.From.ToString();
				rotationToInput.Text = rotationEffect.To.ToString();
				// Tagging each input with this RotationEffect lets OnRotationValueChanged write to
				// it directly instead of going through selectedBehavior.
				rotationByInput.SetTagValue(rotationEffect);
				rotationFromInput.SetTagValue(rotationEffect);
				rotationToInput.SetTagValue(rotationEffect);
				rotationModeCombo.SelectedIndex = 1;
				rotationModeCombo.Enabled = false;
			}
			catch
			{
			}
			suppressEvents = false;
		}

		/// <summary>
		/// Routes the edited input by reference. By writes only By, while From and To also switch
		/// the mode combo to index 0. Text that Convert.ToSingle can't parse, which uses the
		/// current culture, throws into the catch and leaves the effect unchanged.
		/// </summary>
		private void OnRotationValueChanged(object sender, EventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}
			NumericUpDown2 val = sender as NumericUpDown2;
			if (val != null)
			{
				Microsoft.Office.Interop.PowerPoint.RotationEffect rotationEffect = null;
				if (val.GetTagValue() != null && val.GetTagValue() is Microsoft.Office.Interop.PowerPoint.RotationEffect)
				{
					rotationEffect = (Microsoft.Office.Interop.PowerPoint.RotationEffect)val.GetTagValue();
				}
				if (rotationEffect == null && selectedBehavior != null)
				{
					rotationEffect = selectedBehavior.RotationEffect;
				}
				if (rotationEffect == null)
				{
					return;
				}
				try
				{
					if (val == rotationByInput)
					{
						rotationEffect.By = Convert.ToSingle(val.Text);
					}
					else
					{
						// The mode changes before the conversion, so it switches even when the
						// value then fails to parse.
						rotationModeCombo.SelectedIndex = 0;
						if (val == rotationFromInput)
						{
							rotationEffect.From = Convert.ToSingle(rotationFromInput.Text);
						}
						else if (val == rotationToInput)
						{
							rotationEffect.To = Convert.ToSingle(rotationToInput.Text);
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Mirrors LoadRotationEffect for the six scale values, tagging every input with the same
		/// ScaleEffect and fixing the mode at index 1.
		/// </summary>
		private void LoadScaleEffect()
		{
			suppressEvents = true;
			Microsoft.Office.Interop.PowerPoint.ScaleEffect scaleEffect = selectedBehavior.ScaleEffect;
			try
			{
				scaleFromXInput.Text = scaleEffect.FromX.ToString();
				scaleFromYInput.Text = scaleEffect.FromY.ToString();
				scaleToXInput.Text = scaleEffect.ToX.ToString();
				scaleToYInput.Text = scaleEffect.ToY.ToString();
				scaleByXInput.Text = scaleEffect.ByX.ToString();
				scaleByYInput.Text = scaleEffect.ByY.ToString();
				scaleFromXInput.SetTagValue(scaleEffect);
				scaleFromYInput.SetTagValue(scaleEffect);
				scaleToXInput.SetTagValue(scaleEffect);
				scaleToYInput.SetTagValue(scaleEffect);
				scaleByXInput.SetTagValue(scaleEffect);
				scaleByYInput.SetTagValue(scaleEffect);
				scaleModeCombo.SelectedIndex = 1;
				scaleModeCombo.Enabled = false;
			}
			catch
			{
			}
			suppressEvents = false;
		}

		/// <summary>
		/// Writes one scale component, chosen by which of the six tagged inputs sent the event. A
		/// sender that matches none of them writes nothing.
		/// </summary>
		private void OnScaleValueChanged(object sender, EventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}
			NumericUpDown2 val = sender as NumericUpDown2;
			if (val != null)
			{
				Microsoft.Office.Interop.PowerPoint.ScaleEffect scaleEffect = null;
				if (val.GetTagValue() != null && val.GetTagValue() is Microsoft.Office.Interop.PowerPoint.ScaleEffect)
				{
					scaleEffect = (Microsoft.Office.Interop.PowerPoint.ScaleEffect)val.GetTagValue();
				}
				if (scaleEffect == null && selectedBehavior != null)
				{
					scaleEffect = selectedBehavior.ScaleEffect;
				}
				if (scaleEffect == null)
				{
					return;
				}
				try
				{
					// The text is converted once, before any component is chosen, so unparsable
					// text throws here and nothing is written. For example, "150" sets the chosen
					// component to 150f.
					float single = Convert.ToSingle(val.Text);
					if (val == scaleFromXInput)
					{
						scaleEffect.FromX = single;
					}
					else if (val == scaleFromYInput)
					{
						scaleEffect.FromY = single;
					}
					else if (val == scaleToXInput)
					{
						scaleEffect.ToX = single;
					}
					else if (val == scaleToYInput)
					{
						scaleEffect.ToY = single;
					}
					else if (val == scaleByXInput)
					{
						scaleEffect.ByX = single;
					}
					else if (val == scaleByYInput)
					{
						scaleEffect.ByY = single;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Fills commandTypeCombo only when it is empty, in Event, Call, Verb order. The indexes
		/// chosen below rely on that order.
		/// </summary>
		private void LoadCommandEffect()
		{
			suppressEvents = true;
			Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect = selectedBehavior.CommandEffect;
			try
			{
				if (commandTypeCombo.Items.Count <= 0)
				{
					commandTypeCombo.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeEvent, StringTable.GetString2(209612), null));
					commandTypeCombo.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeCall, StringTable.GetString2(209624), null));
					commandTypeCombo.Items.Add(new AnimationModels.ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeVerb, StringTable.GetString2(209636), null));
				}
				commandTypeCombo.DisplayMember = StringTable.GetString2(141900);
				commandTypeCombo.ValueMember = StringTable.GetString2(141918);
				// Call maps to index 1 and Event to index 0. Every other type, Verb included,
				// falls to index 2.
				if (commandEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeCall)
				{
					commandTypeCombo.SelectedIndex = 1;
				}
				else if (commandEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeEvent)
				{
					commandTypeCombo.SelectedIndex = 0;
				}
				else
				{
					commandTypeCombo.SelectedIndex = 2;
				}
				// Runs after the type index is set, because it searches commandCombo and expects
				// that list to match the selected type.
				SelectCommandItem();
			}
			catch
			{
			}
			suppressEvents = false;
		}

		/// <summary>
		/// Selects the first item whose ObjValue string exactly equals the effect's Command. With
		/// no match, the current selection stays as it is.
		/// </summary>
		private void SelectCommandItem()
		{
			Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect = selectedBehavior.CommandEffect;
			try
			{
				foreach (object item in commandCombo.Items)
				{
					// Verb items hold the ints 0 and 1, so they are compared as "0" and "1".
					if (((AnimationModels.ValueItem)item).ObjValue.ToString() == commandEffect.Command)
					{
						commandCombo.SelectedItem = item;
						break;
					}
				}
				// Only Call commands containing that table text show the hint. Nothing here hides
				// the label otherwise.
				if (commandEffect.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeCall && commandEffect.Command.Contains(StringTable.GetString2(94106)))
				{
					commandHintLabel.Visible = true;
					commandHintLabel.Text = StringTable.GetString2(125298);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This runs both while suppressEvents is true and on a user change. The lists are
		/// rebuilt from LoadCommandEffect's selection as well as from a user pick, which also
		/// writes the new type to the effect.
		/// </summary>
		private void OnCommandTypeChanged(object sender, EventArgs e)
		{
			if (selectedBehavior == null)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect = selectedBehavior.CommandEffect;
			try
			{
				AnimationModels.ValueItem val = commandTypeCombo.SelectedItem as AnimationModels.ValueItem;
				if (val != null)
				{
					// Clearing first means the list holds only the commands of the chosen type.
					// The Type write below also runs during a load, where it writes back the value
					// just read.
					commandCombo.Items.Clear();
					commandCombo.DisplayMember = StringTable.GetString2(141900);
					commandCombo.ValueMember = StringTable.GetString2(141918);
					// An ObjValue outside these three cases leaves the list empty, so the
					// SelectedIndex = 0 that follows throws and the catch absorbs it.
					switch ((Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType)val.ObjValue)
					{
						case Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeCall:
							commandEffect.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeCall;
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209648), StringTable.GetString2(209660), null));
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209672), StringTable.GetString2(209692), null));
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209716), StringTable.GetString2(209730), null));
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209742), StringTable.GetString2(209758), null));
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209770), StringTable.GetString2(209796), null));
							break;
						case Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeEvent:
							commandEffect.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeEvent;
							commandCombo.Items.Add(new AnimationModels.ValueItem(StringTable.GetString2(209812), StringTable.GetString2(209838), null));
							break;
						case Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeVerb:
							commandEffect.Type = Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType.msoAnimCommandTypeVerb;
							commandCombo.Items.Add(new AnimationModels.ValueItem(0, StringTable.GetString2(209854), null));
							commandCombo.Items.Add(new AnimationModels.ValueItem(1, StringTable.GetString2(209866), null));
							break;
					}
					// Selecting the first entry here fires the command selection handler, which
					// writes it to the effect's Command only on a user change, not while loading.
					commandCombo.SelectedIndex = 0;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the chosen command to the effect, except while a load is in progress. Only the
		/// item matching table string 209672 shows the hint and is formatted together with the hint
		/// text. Any other item hides the hint and is written as its raw value.
		/// </summary>
		private void OnCommandNameChanged(object sender, EventArgs e)
		{
			if (suppressEvents)
			{
				return;
			}
			Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect = selectedBehavior.CommandEffect;
			try
			{
				AnimationModels.ValueItem val = commandCombo.SelectedItem as AnimationModels.ValueItem;
				if (val != null)
				{
					string text = val.ObjValue.ToString();
					if (text == StringTable.GetString2(209672))
					{
						commandHintLabel.Visible = true;
						commandHintLabel.Text = StringTable.GetString2(125298);
						text = string.Format(StringTable.GetString2(168446), text, StringTable.GetString2(125298));
					}
					else
					{
						commandHintLabel.Visible = false;
					}
					commandEffect.Command = text;
				}
			}
			catch
			{
			}
		}

		private void HandleNoOp(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Has no suppressEvents check, so it also runs during loads. It writes Command only for
		/// the item matching table string 209672 and leaves Command and the hint untouched for
		/// every other item.
		/// </summary>
		private void OnCommandSelectionChanged(object sender, EventArgs e)
		{
			Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect = selectedBehavior.CommandEffect;
			try
			{
				AnimationModels.ValueItem val = commandCombo.SelectedItem as AnimationModels.ValueItem;
				if (val != null)
				{
					string text = val.ObjValue.ToString();
					if (text == StringTable.GetString2(209672))
					{
						commandHintLabel.Visible = true;
						commandHintLabel.Text = StringTable.GetString2(125298);
						text = string.Format(StringTable.GetString2(168446), text, StringTable.GetString2(125298));
						commandEffect.Command = text;
					}
				}
			}
			catch
			{
			}
		}
	}

}
