/*
 * Edits one behaviour of a PowerPoint animation effect through interop objects. It lets the user
 * pick the animated property, switch between from/to and point-list editing, replace a behaviour
 * in place and add animation points. Property and mode handlers write into the shared editorState
 * and refresh the panels only while isUpdating is false, so bulk loads can set controls without
 * side effects. Formula entry goes through one PhrasePickerForm that is created on first use and
 * shared by four Show…Menu handlers. Its Submitted event reaches RouteEditorText, which picks a
 * setter by the text box passed as sender, and each setter stores new non-numeric formulas through
 * ValidateFormula before running that box's change handler.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex;
using App.Common;
using PhrasePicker;
using PowerPointTools2;
using PresetModels;
using XmlSettings;

namespace AnimationEditor
{
	internal partial class AnimationEditor4 : TitleBarForm
	{
		/// <summary>
		/// Writes the property chosen in PropertyBox into the current behaviour's PropertyEffect,
		/// then looks up its category, pacing and orientation and stores them in editorState.
		/// LastPropertyIndex is updated before any other work, so a second event for the same index
		/// does nothing, and a disabled box is ignored entirely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertySelected(object sender, EventArgs e)
		{
			if (this.LastPropertyIndex == this.PropertyBox.SelectedIndex || !this.PropertyBox.Enabled)
			{
				return;
			}
			this.LastPropertyIndex = this.PropertyBox.SelectedIndex;
			AnimationModels.ValueItem item = this.PropertyBox.SelectedItem as AnimationModels.ValueItem;
			if (item != null)
			{
				// Choosing a placeholder outside an update shows a warning, removes the item and
				// returns without touching the behaviour.
				if (item.ObjValue == null && !this.isUpdating)
				{
					Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(209296), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
					this.PropertyBox.Items.Remove(item);
					return;
				}
				if (item.ObjValue != null)
				{
					// If the list still ends with a placeholder, that placeholder is removed here.
					AnimationModels.ValueItem lastItem = this.PropertyBox.Items[this.PropertyBox.Items.Count - 1] as AnimationModels.ValueItem;
					if (lastItem.ObjValue == null)
					{
						this.PropertyBox.Items.Remove(lastItem);
					}
					bool propertyChanged = false;
					Microsoft.Office.Interop.PowerPoint.PropertyEffect propertyEffect = this.currentBehavior.PropertyEffect;
					// ObjValue is unboxed straight to MsoAnimProperty, so any non-null ObjValue
					// must hold that enum or the cast throws.
					Microsoft.Office.Interop.PowerPoint.MsoAnimProperty msoAnimProperty = (Microsoft.Office.Interop.PowerPoint.MsoAnimProperty)item.ObjValue;
					try
					{
						// The old and new properties are remembered only when the property really
						// changes outside a bulk update; propertyChanged tells RefreshControls that the
						// property moved.
						if (!this.isUpdating && propertyEffect.Property != msoAnimProperty)
						{
							this.PropertyPair = new KeyValuePair<Microsoft.Office.Interop.PowerPoint.MsoAnimProperty, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty>(propertyEffect.Property, msoAnimProperty);
							propertyEffect.Property = msoAnimProperty;
							propertyChanged = true;
						}
					}
					catch
					{
						// If reading or comparing the property throws, the assignment is retried
						// once without recording the pair or setting propertyChanged.
						propertyEffect.Property = msoAnimProperty;
					}
					AnimationEditor4.PointValueKind.ActionKind mode = this.FindModeForProperty(msoAnimProperty);
					this.editorState.Category = mode;
					// BuildRules runs only while SlideInfos is empty, and it runs before
					// FindEntryByProperty is consulted.
					if (this.SlideInfos.Count <= 0)
					{
						this.BuildRules();
					}
					AnimationEditor4.PointValueKind entry = this.FindEntryByProperty(msoAnimProperty);
					// For example, a Visibility category always gets Discrete timing whatever the
					// entry says; any other category takes the entry's Pacing.
					this.editorState.Timing = ((mode == AnimationEditor4.PointValueKind.ActionKind.Visibility) ? AnimationEditor4.PointValueKind.ValueKind.Discrete : entry.Pacing);
					this.editorState.Direction = entry.Orientation;
					// During a bulk update editorState is still filled in, but panels, controls
					// and caption are left for the caller to refresh.
					if (!this.isUpdating)
					{
						this.ApplyPanelMode(this.editorState.Category);
						this.RefreshControls(propertyChanged);
						this.UpdateBehaviorCaption(null);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEditModeChanged(object sender, EventArgs e)
		{
			// Each radio change fires for both buttons; LastEditMode (1 for FromToRadio, 0 for PointsRadio) makes the
			// repeat call return early.
			if (this.LastEditMode == 0 && this.PointsRadio.Checked)
			{
				return;
			}
			if (this.LastEditMode == 1 && this.FromToRadio.Checked)
			{
				return;
			}
			// LastEditMode is stored before any panel changes, so calls made later for the same
			// radio state return early.
			this.LastEditMode = (this.FromToRadio.Checked ? 1 : 0);
			if (this.FromToRadio.Checked)
			{
				this.OptionsTabControl.SelectedTab = this.FromToTab;
				this.PointsPanel.Enabled = false;
				this.FromToPanel.Enabled = true;
				// Entering from/to mode outside an update removes every stored point, walking from
				// the last index down so the indices still to visit stay valid if the list shrinks
				// as points are deleted. The slider is cleared to match. Switching to points mode
				// creates no points.
				if (!this.isUpdating)
				{
					this.LoadPoints(this.currentBehavior.PropertyEffect);
					for (int i = this.points.Count - 1; i >= 0; i--)
					{
						this.points[i].Delete();
					}
					this.PointSlider.ClearPoints(true);
					this.editorState.Value = AnimationEditor4.EditorState.EditMode.FromTo;
				}
			}
			else if (this.PointsRadio.Checked)
			{
				this.PointsPanel.Enabled = true;
				this.FromToPanel.Enabled = false;
				this.OptionsTabControl.SelectedTab = this.PointsTab;
				this.editorState.Value = AnimationEditor4.EditorState.EditMode.Points;
			}
			if (!this.isUpdating)
			{
				this.RefreshControls(false);
			}
		}

		/// <summary>
		/// One check box drives the Linked flag of all three colour pickers, so they are always set
		/// together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEffectCheckChanged(object sender, EventArgs e)
		{
			this.FromColorPicker.Linked = this.PropertyColorLinkCheck.Checked;
			this.ToColorPicker.Linked = this.PropertyColorLinkCheck.Checked;
			this.PointColorPicker.Linked = this.PropertyColorLinkCheck.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReplaceBehavior(object sender, EventArgs e)
		{
			// Replacing a behaviour: find its one-based position, add a property behaviour at that
			// same position, copy settings across, delete the old one, then reselect it with a
			// zero-based index (position - 1).
			if (!this.isUpdating && this.currentBehavior != null)
			{
				int position = 1;
				// If the current behaviour is not found, position ends at Count + 1, which adds the new
				// behaviour at the end.
				foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in this.currentEffect.Behaviors)
				{
					if (animationBehavior == this.currentBehavior)
					{
						break;
					}
					position++;
				}
				// The new behaviour is added at the old one's position and filled by CopyBehavior
				// while both still exist; the old one is deleted only after the copy.
				Microsoft.Office.Interop.PowerPoint.AnimationBehavior newBehavior = this.currentEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, position);
				BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(newBehavior, this.currentBehavior);
				this.currentBehavior.Delete();
				this.currentBehavior = newBehavior;
				// The gallery is reloaded before the selection is reset and set, so
				// SetSelectedIndex works on the rebuilt list.
				this.LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMixed);
				this.TextFormatB.ResetSelection();
				this.TextFormatB.SetSelectedIndex(position - 1);
			}
		}

		/// <summary>
		/// Works like ReplaceBehavior, except the new behaviour's property is set to visibility
		/// before CopyBehavior runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReplaceBehaviorWithVisibility(object sender, EventArgs e)
		{
			if (!this.isUpdating && this.currentBehavior != null)
			{
				int position = 1;
				foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior animationBehavior in this.currentEffect.Behaviors)
				{
					if (animationBehavior == this.currentBehavior)
					{
						break;
					}
					position++;
				}
				Microsoft.Office.Interop.PowerPoint.AnimationBehavior newBehavior = this.currentEffect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, position);
				newBehavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
				BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(newBehavior, this.currentBehavior);
				this.currentBehavior.Delete();
				this.currentBehavior = newBehavior;
				this.LoadBehaviorGallery(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMixed);
				this.TextFormatB.ResetSelection();
				this.TextFormatB.SetSelectedIndex(position - 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoopChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointsChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Text that parses as a float is treated as a plain number and is not stored. Any other
		/// text is searched for in the stored formula list with MatchesFormula and saved as a new
		/// preset only when absent, so a repeated formula is stored once. A null list saves
		/// nothing, and any exception is swallowed so the edit itself goes on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateFormula(string formula)
		{
			AnimationEditor4.FormulaInput input = new AnimationEditor4.FormulaInput();
			input.strFormula = formula;
			try
			{
				float number = 0f;
				if (!float.TryParse(input.strFormula, out number))
				{
					List<PresetItem> list = (List<PresetItem>)SettingsStore.GetInstance().LoadEntries(SettingsStore.StoreKey.Formulas, true);
					if (list != null && list.FindIndex(new Predicate<PresetItem>(input.MatchesFormula)) == -1)
					{
						PresetItem preset = new PresetItem(input.strFormula, 0f, 0f, false, false, "", Resources3.StringTable.GetString2(192422));
						preset.Category = Resources3.StringTable.GetString2(134032);
						SettingsStore.GetInstance().SaveEntry(SettingsStore.StoreKey.Formulas, preset);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the shared picker under fromTextBox. Submitted is hooked only when the picker is
		/// created, so RouteEditorText is never attached twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFormulaMenu(object sender, EventArgs e)
		{
			if (this.ContextHolder == null)
			{
				this.ContextHolder = new PhrasePickerForm(this);
				this.ContextHolder.Submitted += new PhrasePickerForm.TextSubmittedHandler(this.RouteEditorText);
			}
			this.ContextHolder.ShowPrompt(this.fromTextBox, false, this.fromTextBox.Text);
			Point point = this.FromToPanel.PointToScreen(this.fromTextBox.Location);
			// Both screen edges of the box go to GetPopupLocation; the result is then moved down
			// by the box height so the popup opens just below it.
			Point rightEdge = new Point(point.X + this.fromTextBox.Width, point.Y);
			point = PowerPointHelpers.GetPopupLocation(point, rightEdge, this.ContextHolder.Width, this.ContextHolder.Height);
			this.ContextHolder.Location = new Point(point.X, point.Y + this.fromTextBox.Height);
			this.ContextHolder.Show();
		}

		/// <summary>
		/// An empty submission is ignored. Otherwise a string-table prefix is added when the text
		/// does not start with '(' and a suffix when it does not end with ')'. The text is then
		/// stored, validated and passed on through OnFromTextChanged as if the user had typed it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetFormulaText(object sender, string text)
		{
			if (text == "")
			{
				return;
			}
			if (text[0] != '(')
			{
				text = Resources3.StringTable.GetString2(72234) + text;
			}
			if (text[text.Length - 1] != ')')
			{
				text += Resources3.StringTable.GetString2(59442);
			}
			this.fromTextBox.Text = text;
			if (text != "")
			{
				this.ValidateFormula(text);
			}
			this.OnFromTextChanged(this.fromTextBox, EventArgs.Empty);
		}

		/// <summary>
		/// Same as ShowFormulaMenu but anchored under toTextBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSecondMenu(object sender, EventArgs e)
		{
			if (this.ContextHolder == null)
			{
				this.ContextHolder = new PhrasePickerForm(this);
				this.ContextHolder.Submitted += new PhrasePickerForm.TextSubmittedHandler(this.RouteEditorText);
			}
			this.ContextHolder.ShowPrompt(this.toTextBox, false, this.toTextBox.Text);
			Point point = this.FromToPanel.PointToScreen(this.toTextBox.Location);
			Point rightEdge = new Point(point.X + this.toTextBox.Width, point.Y);
			point = PowerPointHelpers.GetPopupLocation(point, rightEdge, this.ContextHolder.Width, this.ContextHolder.Height);
			this.ContextHolder.Location = new Point(point.X, point.Y + this.toTextBox.Height);
			this.ContextHolder.Show();
		}

		/// <summary>
		/// Mirrors SetFormulaText for toTextBox and ends by calling OnToTextChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSecondText(object sender, string text)
		{
			if (text == "")
			{
				return;
			}
			if (text[0] != '(')
			{
				text = Resources3.StringTable.GetString2(72234) + text;
			}
			if (text[text.Length - 1] != ')')
			{
				text += Resources3.StringTable.GetString2(59442);
			}
			this.toTextBox.Text = text;
			if (text != "")
			{
				this.ValidateFormula(text);
			}
			this.OnToTextChanged(this.toTextBox, EventArgs.Empty);
		}

		/// <summary>
		/// Records a usage event, then opens the shared picker under PointValueBox, placed relative
		/// to PointsPanel instead of FromToPanel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowStartMenu(object sender, EventArgs e)
		{
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(209324));
			if (this.ContextHolder == null)
			{
				this.ContextHolder = new PhrasePickerForm(this);
				this.ContextHolder.Submitted += new PhrasePickerForm.TextSubmittedHandler(this.RouteEditorText);
			}
			this.ContextHolder.ShowPrompt(this.PointValueBox, false, this.PointValueBox.Text);
			Point point = this.PointsPanel.PointToScreen(this.PointValueBox.Location);
			Point rightEdge = new Point(point.X + this.PointValueBox.Width, point.Y);
			point = PowerPointHelpers.GetPopupLocation(point, rightEdge, this.ContextHolder.Width, this.ContextHolder.Height);
			this.ContextHolder.Location = new Point(point.X, point.Y + this.PointValueBox.Height);
			this.ContextHolder.Show();
		}

		/// <summary>
		/// Dispatches a picker submission by the identity of the box passed as sender; a sender
		/// that matches none of the five boxes is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RouteEditorText(object sender, string text)
		{
			if (sender == this.PointValueBox)
			{
				this.SetStartText(sender, text);
				return;
			}
			if (sender == this.fromTextBox)
			{
				this.SetFormulaText(sender, text);
				return;
			}
			if (sender == this.toTextBox)
			{
				this.SetSecondText(sender, text);
				return;
			}
			if (sender == this.PointFormulaBox)
			{
				this.SetDelayText(sender, text);
				return;
			}
			if (sender == this.SetValueBox)
			{
				this.SetFormula(sender, text);
			}
		}

		/// <summary>
		/// Unlike the from/to setters, no brackets are added. Empty text is replaced with a default
		/// string from the table rather than ignored, so PointValueBox is never left blank.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetStartText(object sender, string text)
		{
			if (text != "")
			{
				this.ValidateFormula(text);
			}
			if (text == "")
			{
				text = Resources3.StringTable.GetString2(57762);
			}
			this.PointValueBox.Text = text;
			this.OnValueChanged(this.PointValueBox, EventArgs.Empty);
		}

		/// <summary>
		/// Same placement as ShowStartMenu for PointFormulaBox, but ShowPrompt gets true where
		/// every other menu passes false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowDelayMenu(object sender, EventArgs e)
		{
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(72318), Resources3.StringTable.GetString2(169572), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(209324));
			if (this.ContextHolder == null)
			{
				this.ContextHolder = new PhrasePickerForm(this);
				this.ContextHolder.Submitted += new PhrasePickerForm.TextSubmittedHandler(this.RouteEditorText);
			}
			this.ContextHolder.ShowPrompt(this.PointFormulaBox, true, this.PointFormulaBox.Text);
			Point point = this.PointsPanel.PointToScreen(this.PointFormulaBox.Location);
			Point rightEdge = new Point(point.X + this.PointFormulaBox.Width, point.Y);
			point = PowerPointHelpers.GetPopupLocation(point, rightEdge, this.ContextHolder.Width, this.ContextHolder.Height);
			this.ContextHolder.Location = new Point(point.X, point.Y + this.PointFormulaBox.Height);
			this.ContextHolder.Show();
		}

		/// <summary>
		/// Empty text is accepted here: the box is cleared and OnFormulaChanged still runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetDelayText(object sender, string text)
		{
			if (text != "")
			{
				this.ValidateFormula(text);
			}
			this.PointFormulaBox.Text = text;
			this.OnFormulaChanged(this.PointFormulaBox, EventArgs.Empty);
		}

		/// <summary>
		/// Rebuilds pointList from scratch after reloading points from the current behaviour. Each
		/// point is labelled through a format string with its one-based number, so index 0 gets 1.
		/// DisplayMember and ValueMember are set before items are added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshPointList()
		{
			this.pointList.Items.Clear();
			this.LoadPoints(this.currentBehavior.PropertyEffect);
			this.pointList.DisplayMember = Resources3.StringTable.GetString2(141900);
			this.pointList.ValueMember = Resources3.StringTable.GetString2(141918);
			for (int i = 0; i < this.points.Count; i++)
			{
				this.pointList.Items.Add(new AnimationModels.ValueItem(this.points[i], string.Format(Resources3.StringTable.GetString2(209342), i + 1), null));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPoint(object sender, EventArgs e)
		{
			if (this.currentBehavior == null)
			{
				return;
			}
			// SortPointsByPosition returns a zero-based index, so slot is one-based; for
			// example, a return of 2 gives slot 3.
			int slot = this.PointSlider.SortPointsByPosition(true) + 1;
			float selectedValue = this.PointSlider.GetSelectedValue();
			// When the slot equals the current point count and the selected slider value is at
			// least 1, the slot is stepped back one. For example, with 3 points, a sort result of
			// 2 gives slot 3, a value of 1.0 drops it to 2, and the point is added at 3.
			if (this.currentBehavior.PropertyEffect.Points.Count == slot && selectedValue >= 1f)
			{
				slot--;
			}
			// A WPS host takes one more step back, so in the example above the slot falls to 1 and
			// the point is added at 2.
			if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
			{
				slot--;
			}
			// Points.Add takes a one-based index, so slot + 1 converts the adjusted slot into the
			// insert position.
			Microsoft.Office.Interop.PowerPoint.AnimationPoint animationPoint = this.currentBehavior.PropertyEffect.Points.Add(slot + 1);
			// The list is refreshed first so it includes the new point. The point then gets a
			// value for the current category, and the slider points and animation view are rebuilt
			// from the updated behaviour.
			this.RefreshPointList();
			this.ApplyPointValue(animationPoint, this.editorState.Category, true);
			this.RebuildPoints();
			this.SyncAnimationView();
		}
	}
}
