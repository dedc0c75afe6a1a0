/*
 * Edits the motion and filter settings of the PowerPoint animation effect that the form has
 * selected. LoadMotionEffect copies a MotionEffect's coordinates and path into the boxes and tags
 * each numeric box with that MotionEffect. OnValueChanged2 and OnPathTextChanged then write user
 * edits back to it, and PathModeBox switches between coordinate mode (index 0) and path-text mode
 * (index 1). The shared isUpdating flag stops write-back while the form fills the boxes itself.
 * After most changes a new MotionPathEditor is built from currentEffect and currentBehavior and
 * passed to SlideExporter.LoadPath.
 */
namespace AnimationEditor
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.Office.Core;
	using Microsoft.Office.Interop.PowerPoint;
	using Newtonsoft.Json;
	using Controls2;
	using CurveDrawing;
	using Controls;
	using SyvoMex.QuickControl;
	using MotionPathEditing;
	using App.Common;
	using PowerPointTools2;
	using ShapeNameTranslation;
	using AnimationModels;
	using Resources3;

	internal partial class AnimationEditor4 : TitleBarForm
	{
		/// <summary>
		/// Clears the list first, so each call shows only the subtypes for the given filter type.
		/// Dissolve, Fade, Image, Pixelate, Wedge and Stretch leave it empty, and None gets one
		/// entry. Other types set DisplayMember and ValueMember, then add a fixed set of
		/// ValueItems, each pairing a subtype enum with a translated label. For example, Barn
		/// yields four items: InVertical, OutVertical, InHorizontal and OutHorizontal.
		/// </summary>
		private void PopulateSubtypes(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType effectType)
		{
			FilterSubtypeBox.Items.Clear();
			if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeDissolve || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeImage || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypePixelate || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeWedge || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeStretch)
			{
				return;
			}
			if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeNone)
			{
				FilterSubtypeBox.DisplayMember = StringTable.GetString2(141900);
				FilterSubtypeBox.ValueMember = StringTable.GetString2(141918);
				// Every label is looked up under the same first key, with a per-entry second key;
				// the true argument is passed unchanged on every lookup.
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeNone, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209878), true), null));
				return;
			}
			// These bindings are set before the type checks below, so a type that matches no
			// branch still gets them but keeps an empty list.
			FilterSubtypeBox.DisplayMember = StringTable.GetString2(141900);
			FilterSubtypeBox.ValueMember = StringTable.GetString2(141918);
			if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeBarn)
			{
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeInVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOutVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeInHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210096), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOutHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210176), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeBlinds || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeRandomBar)
			{
				// Blinds and RandomBar share one list, and its two label keys are the same ones
				// used for the first two Barn entries. Those lists therefore show the same labels
				// while carrying different subtype values.
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeHorizontal, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeVertical, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeBox || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeCircle || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeDiamond || effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypePlus)
			{
				// Box, Circle, Diamond and Plus all offer just the In and Out subtypes.
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeIn, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeOut, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeCheckerboard)
			{
				// The Down subtype here is the same enum value that Wipe uses below, but it is
				// listed under a different label key.
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeAcross, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(209942), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210018), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeSlide)
			{
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210258), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210330), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromTop, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210404), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeFromBottom, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210474), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeStrips)
			{
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDownLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210550), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUpLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210622), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDownRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210690), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUpRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210764), true), null));
			}
			else if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeWheel)
			{
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes1, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210834), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes2, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210904), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes3, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(210974), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes4, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211044), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeSpokes8, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211114), true), null));
			}
			else
			{
				// Only Wipe reaches the item adds in this branch; any other unmatched type returns
				// with the list cleared.
				if (effectType != Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType.msoAnimFilterEffectTypeWipe)
				{
					return;
				}
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeLeft, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211184), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211248), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211314), true), null));
				FilterSubtypeBox.Items.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeUp, Translator.GetInstance().LookupTranslation(StringTable.GetString2(209036), StringTable.GetString2(211378), true), null));
			}
		}

		/// <summary>
		/// Fills the motion boxes from currentBehavior.MotionEffect and picks the mode from whether
		/// the path is empty. isUpdating stays true throughout, so text changes made here are not
		/// written back by OnValueChanged2 or OnPathTextChanged. The flag is reset at the end
		/// outside the try, so it is cleared even when a COM call fails and the exception is
		/// swallowed.
		/// </summary>
		private void LoadMotionEffect()
		{
			isUpdating = true;
			Microsoft.Office.Interop.PowerPoint.MotionEffect motionEffect = currentBehavior.MotionEffect;
			try
			{
				// All six coordinates and the path are read into locals before any box text is
				// set.
				float fromX = motionEffect.FromX;
				float fromY = motionEffect.FromY;
				float toX = motionEffect.ToX;
				float toY = motionEffect.ToY;
				float byX = motionEffect.ByX;
				float byY = motionEffect.ByY;
				string path = motionEffect.Path;
				MotionFromXBox.Text = fromX.ToString();
				MotionFromYBox.Text = fromY.ToString();
				MotionToXBox.Text = toX.ToString();
				MotionToYBox.Text = toY.ToString();
				MotionByXBox.Text = byX.ToString();
				MotionByYBox.Text = byY.ToString();
				NotesBoxB.Text = path;
				// Tagging each box with this MotionEffect lets OnValueChanged2 write to the same
				// object later, even if currentBehavior changes.
				MotionFromXBox.SetTagValue(motionEffect);
				MotionFromYBox.SetTagValue(motionEffect);
				MotionToXBox.SetTagValue(motionEffect);
				MotionToYBox.SetTagValue(motionEffect);
				MotionByXBox.SetTagValue(motionEffect);
				MotionByYBox.SetTagValue(motionEffect);
				// Every control is disabled first; only the branch chosen below re-enables its own
				// set. The By boxes are never re-enabled here.
				MotionFromXBox.Enabled = false;
				MotionFromYBox.Enabled = false;
				MotionToXBox.Enabled = false;
				MotionToYBox.Enabled = false;
				MotionByXBox.Enabled = false;
				MotionByYBox.Enabled = false;
				NotesBoxB.Enabled = false;
				// A non-empty path selects path mode (index 1) and enables only the path text box.
				if (NotesBoxB.Text != "")
				{
					NotesBoxB.Enabled = true;
					PathModeBox.SelectedIndex = 1;
				}
				else
				{
					// With no path, the From and To values just read are assigned back unchanged,
					// and the four From/To boxes become editable in coordinate mode (index 0).
					motionEffect.FromX = fromX;
					motionEffect.FromY = fromY;
					motionEffect.ToX = toX;
					motionEffect.ToY = toY;
					MotionFromYBox.Enabled = true;
					MotionFromXBox.Enabled = true;
					MotionToXBox.Enabled = true;
					MotionToYBox.Enabled = true;
					PathModeBox.SelectedIndex = 0;
				}
				// The preview is rebuilt from the current effect and behavior once the boxes
				// reflect the stored values.
				MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, currentBehavior);
				if (pathEditor != null)
				{
					SlideExporter.LoadPath(pathEditor);
				}
			}
			catch
			{
			}
			isUpdating = false;
		}

		/// <summary>
		/// Runs without checking isUpdating. It first disables the From/To boxes and the path box,
		/// then enables the set that matches the chosen mode.
		/// </summary>
		private void OnPathModeChanged(object sender, System.EventArgs e)
		{
			MotionFromYBox.Enabled = false;
			MotionFromXBox.Enabled = false;
			MotionToXBox.Enabled = false;
			MotionToYBox.Enabled = false;
			NotesBoxB.Enabled = false;
			if (PathModeBox.SelectedIndex == 1)
			{
				// Path mode leaves the existing path text in place for editing.
				NotesBoxB.Enabled = true;
			}
			else
			{
				// Coordinate mode empties the path box before enabling the four From/To boxes; the
				// By boxes stay disabled.
				NotesBoxB.Text = "";
				MotionFromYBox.Enabled = true;
				MotionFromXBox.Enabled = true;
				MotionToXBox.Enabled = true;
				MotionToYBox.Enabled = true;
			}
			// The preview is rebuilt after every mode switch, whichever mode was chosen.
			MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, currentBehavior);
			if (pathEditor != null)
			{
				SlideExporter.LoadPath(pathEditor);
			}
		}

		/// <summary>
		/// Writes a numeric box's value into the matching MotionEffect property, then rebuilds the
		/// path preview. Nothing happens while isUpdating is set, when the sender is not a
		/// NumericUpDown2, or when no MotionEffect can be found.
		/// </summary>
		private void OnValueChanged2(object sender, System.EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			NumericUpDown2 numeric = sender as NumericUpDown2;
			if (numeric != null && currentBehavior != null)
			{
				Microsoft.Office.Interop.PowerPoint.MotionEffect motionEffect = null;
				// The tag set by LoadMotionEffect is preferred; the behavior's current
				// MotionEffect is only a fallback.
				if (numeric.GetTagValue() != null && numeric.GetTagValue() is Microsoft.Office.Interop.PowerPoint.MotionEffect)
				{
					motionEffect = (Microsoft.Office.Interop.PowerPoint.MotionEffect)numeric.GetTagValue();
				}
				if (motionEffect == null && currentBehavior != null)
				{
					motionEffect = currentBehavior.MotionEffect;
				}
				if (motionEffect == null)
				{
					return;
				}
				try
				{
					// Convert.ToSingle parses with the current culture. Text such as "abc" or ""
					// throws, the catch swallows it, and the property and preview stay unchanged.
					// Text "120" in MotionToXBox sets ToX to 120.
					float single = System.Convert.ToSingle(numeric.Text);
					// The target property is chosen by comparing the sender with each box by
					// reference. A NumericUpDown2 that is none of the six changes nothing, yet
					// still rebuilds the preview.
					if (numeric == MotionFromXBox)
					{
						motionEffect.FromX = single;
					}
					else if (numeric == MotionFromYBox)
					{
						motionEffect.FromY = single;
					}
					else if (numeric == MotionToXBox)
					{
						motionEffect.ToX = single;
					}
					else if (numeric == MotionToYBox)
					{
						motionEffect.ToY = single;
					}
					else if (numeric == MotionByXBox)
					{
						motionEffect.ByX = single;
					}
					else if (numeric == MotionByYBox)
					{
						motionEffect.ByY = single;
					}
					MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, currentBehavior);
					if (pathEditor != null)
					{
						SlideExporter.LoadPath(pathEditor);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Outside isUpdating, pushes the path box text into the behavior's motion path. The
		/// preview is rebuilt only when MotionPathEditor.IsMultiSegmentPath accepts the stored
		/// path. During loading the path is not written, but that check still runs against the path
		/// already stored.
		/// </summary>
		private void OnPathTextChanged(object sender, System.EventArgs e)
		{
			if (!isUpdating)
			{
				currentBehavior.MotionEffect.Path = NotesBoxB.Text;
			}
			if (MotionPathEditor.IsMultiSegmentPath(currentBehavior.MotionEffect.Path))
			{
				MotionPathEditor pathEditor = new MotionPathEditor(currentEffect, currentBehavior);
				if (pathEditor != null)
				{
					SlideExporter.LoadPath(pathEditor);
				}
			}
		}

		/// <summary>
		/// Finds the sequence an effect belongs to. For a shape-click trigger it uses the effect's
		/// Parent, which the "as" cast turns into null if the parent is not a Sequence. Any other
		/// trigger uses the main sequence of selectedShape's timeline.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Sequence GetOwningSequence(Microsoft.Office.Interop.PowerPoint.Effect effect)
		{
			Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(selectedShape);
			if (effect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
			{
				return effect.Parent as Microsoft.Office.Interop.PowerPoint.Sequence;
			}
			return timeLine.MainSequence;
		}

		/// <summary>
		/// Converts the current effect to or from animating the background, based on RadioButtonB.
		/// Nothing happens with no current effect or while IsLoadingOptions is set, so filling the
		/// options does not trigger a conversion.
		/// </summary>
		private void OnAnimateBackgroundChanged(object sender, System.EventArgs e)
		{
			if (currentEffect == null)
			{
				return;
			}
			if (IsLoadingOptions)
			{
				return;
			}
			if (RadioButtonB.Checked)
			{
				// ConvertToAnimateBackground returns an Effect, and currentEffect is replaced with
				// it. Later edits and MotionPathEditor builds then use the returned effect rather
				// than the one passed in.
				currentEffect = GetOwningSequence(currentEffect).ConvertToAnimateBackground(currentEffect, Microsoft.Office.Core.MsoTriState.msoTrue);
			}
			else
			{
				// Unchecked maps to msoFalse, so the same call is used in both directions; only
				// the tri-state argument differs.
				currentEffect = GetOwningSequence(currentEffect).ConvertToAnimateBackground(currentEffect, Microsoft.Office.Core.MsoTriState.msoFalse);
			}
		}
	}
}
