/*
 * Event handlers on the form that write tags onto the current PowerPoint selection, taking tag
 * values from the form's lists, text boxes, check boxes and radio buttons. Most handlers pass a
 * tag name and a value to SetTagValue and then call RefreshTags(false) to update the form; the
 * check-box handlers refresh only when SetTagValue returns true. Handlers that work on the
 * selection directly resolve selected shapes first, switching to leaf shapes when the selection
 * has child shapes, and otherwise fall back to selected slides. GroupShapesByKey builds a ring of
 * shapes on the first selected slide and tags each piece with the centre shape's Id. Tag names and
 * fixed tag values all come from StringTable by numeric id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Reflection;
using System.Runtime.CompilerServices;

using Dialogs3;
using Microsoft.Office.Core;
using Resources3;
using SlideAnimation;
using AnimationModels;
using Conversion;
using SlideTagging;
using PowerPointTools2;
using ShapeArrangement;
using App.Common;
using App.TextInput;
using Controls2;
using Controls;
using SyvoMex.QuickControl;
using SyvoMex;



namespace SlideTagging
{
	internal partial class SlideColorForm : TitleBarForm
	{
		/// <summary>
		/// Tags each resolved shape with the FillScope held by the sceneTypeList item and the
		/// SceneKind held by the shapeList item. Both list items are read again for every shape,
		/// and if either is missing or has a null ObjValue, no shape is tagged but RefreshTags
		/// still runs. With no shape selected, an information message with an OK button is shown
		/// instead, and nothing is refreshed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySceneTags(object a, EventArgs b)
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				// With child shapes in the selection, the leaf range replaces the top-level range,
				// so the tags land on the individual members rather than on their group.
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
				}
				if (shapeRange != null && shapeRange.Count > 0)
				{
					foreach (Shape shape in shapeRange)
					{
						ValueItem selectedItem = this.sceneTypeList.SelectedItem as ValueItem;
						ValueItem selectedItem2 = this.shapeList.SelectedItem as ValueItem;
						if (selectedItem != null && selectedItem.ObjValue != null && selectedItem2 != null && selectedItem2.ObjValue != null)
						{
							SlideAnimator.FillScope fillScope = (SlideAnimator.FillScope)selectedItem.ObjValue;
							SlideAnimator.SceneKind sceneKind = (SlideAnimator.SceneKind)selectedItem2.ObjValue;
							// A member of a group also makes its top-level shape a SceneShape of
							// kind SceneSimpleShape. The parent is tagged before the member itself
							// gets the chosen pair.
							if (PowerPointHelpers.IsGroupedShape(shape))
							{
								Shape shape2 = PowerPointHelpers.GetTopLevelShape(shape);
								PowerPointHelpers.SetShapeTag(shape2, StringTable.GetString2(57988), (SlideAnimator.FillScope.SceneShape).ToString());
								PowerPointHelpers.SetShapeTag(shape2, StringTable.GetString2(58044), (SlideAnimator.SceneKind.SceneSimpleShape).ToString());
							}
							PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), fillScope.ToString());
							PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), sceneKind.ToString());
						}
					}
				}
				this.RefreshTags(false);
				return;
			}
			MessageDisplay.Show2(StringTable.GetString2(238272), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
		}

		/// <summary>
		/// Shapes take precedence over slides: with shapes selected, each one gets the text under
		/// one tag name, and otherwise each selected slide gets it under a different tag name.
		/// RefreshTags runs even when nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyValueText(object a, EventArgs b)
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
				}
				if (shapeRange != null && shapeRange.Count > 0)
				{
					foreach (Shape shape in shapeRange)
					{
						PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58118), this.valueTextBox.Text);
					}
				}
			}
			else if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in slideRange)
				{
					PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(238326), this.valueTextBox.Text);
				}
			}
			this.RefreshTags(false);
		}

		/// <summary>
		/// Holding Ctrl with slides selected sends every shape on each selected slide to
		/// ApplyToShapes and returns without calling RefreshTags. Otherwise the name text goes
		/// through SetTagValue, and the Ctrl state is still passed on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyCaption(object a, EventArgs b)
		{
			string tagName = StringTable.GetString2(76100);
			bool allSlides = PowerPointHelpers.IsControlPressed();
			if (allSlides && PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in slideRange)
				{
					this.ApplyToShapes(slide.Shapes.Range(Missing.Value), true, tagName, this.nameTextBox.Text);
				}
				return;
			}
			// Assigned only when shapes are selected, and read only inside that branch.
			ShapeRange shapeRange;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
				}
				// Only the first shape is checked, using PowerPoint's one-based index. If its
				// fill-scope tag (the tag ApplySceneTags fills) has one particular value, the
				// alternate tag name is used for the whole SetTagValue call below.
				if (PowerPointHelpers.ShapeHasTag(shapeRange[1], StringTable.GetString2(57988)) && PowerPointHelpers.GetShapeTagValue(shapeRange[1], StringTable.GetString2(57988)) == StringTable.GetString2(70410))
				{
					tagName = StringTable.GetString2(71450);
				}
			}
			this.SetTagValue(true, tagName, this.nameTextBox.Text, allSlides);
			this.RefreshTags(false);
		}

		/// <summary>
		/// Writes the title and then the same fixed SceneShape and SceneSimpleShape pair that
		/// ApplySceneTags puts on group parents. The Ctrl key is read separately for each of the
		/// three calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySceneValues(object a, EventArgs b)
		{
			this.SetTagValue(true, StringTable.GetString2(76142), this.titleTextBox.Text, PowerPointHelpers.IsControlPressed());
			this.SetTagValue(true, StringTable.GetString2(57988), (SlideAnimator.FillScope.SceneShape).ToString(), PowerPointHelpers.IsControlPressed());
			this.SetTagValue(true, StringTable.GetString2(58044), (SlideAnimator.SceneKind.SceneSimpleShape).ToString(), PowerPointHelpers.IsControlPressed());
			this.RefreshTags(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLabelText(object a, EventArgs b)
		{
			this.SetTagValue(true, StringTable.GetString2(58162), this.labelTextBox.Text, false);
			this.RefreshTags(false);
		}

		/// <summary>
		/// Stores one of two fixed strings for checked and unchecked. Only this handler and
		/// OnSevenChecked pass the live Ctrl state; OnOneChecked and OnEightChecked always pass
		/// true, and the others pass false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFourChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(76066), (this.optionFourCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), PowerPointHelpers.IsControlPressed())) {
                this.RefreshTags(false);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOneChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(70534), (this.optionOneCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), true)) {
                this.RefreshTags(false);
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEightChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(76080), (this.optionEightCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), true)) {
                this.RefreshTags(false);
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSevenChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(76118), (this.optionSevenCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), PowerPointHelpers.IsControlPressed())) {
                this.RefreshTags(false);
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnThreeChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(70810), (this.optionThreeCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), false)) {
                this.RefreshTags(false);
            }
		}

		/// <summary>
		/// An empty handler that does nothing when raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClick2(object a, EventArgs b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNineChecked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(78126), (this.numberCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), false)) {
                this.RefreshTags(false);
            }
		}

		/// <summary>
		/// Writes the master flag and the current radio choice, even when the master box is
		/// unchecked. It then enables both radio buttons only while the master box is checked, and
		/// refreshes whatever SetTagValue returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMasterChecked(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(76168), (this.masterCheckBox.Checked ? StringTable.GetString2(57888) : StringTable.GetString2(71008)), false);
            this.SetTagValue(true, StringTable.GetString2(76200), (this.secondaryOptionRadio.Checked ? StringTable.GetString2(57768) : StringTable.GetString2(57762)), false);
            this.secondaryOptionRadio.Enabled = this.masterCheckBox.Checked;
            this.primaryOptionRadio.Enabled = this.masterCheckBox.Checked;
            this.RefreshTags(false);
		}

		/// <summary>
		/// Has the same body as OnSecondaryRadioClicked, so either event writes the radio choice
		/// under the same tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSecondaryRadioChanged(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(76200), (this.secondaryOptionRadio.Checked ? StringTable.GetString2(57768) : StringTable.GetString2(57762)), false)) {
                this.RefreshTags(false);
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSecondaryRadioClicked(object a, EventArgs b)
		{
            if (this.SetTagValue(true, StringTable.GetString2(76200), (this.secondaryOptionRadio.Checked ? StringTable.GetString2(57768) : StringTable.GetString2(57762)), false)) {
                this.RefreshTags(false);
            }
		}

		/// <summary>
		/// Passes the live Ctrl state, unlike ApplySecondText and ApplyFirstText, which always pass
		/// false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyThirdText(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(69550), this.thirdTextBox.Text, PowerPointHelpers.IsControlPressed());
            this.RefreshTags(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySecondText(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(69566), this.secondTextBox.Text, false);
            this.RefreshTags(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyFirstText(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(238358), this.firstTextBox.Text, false);
            this.RefreshTags(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyFourFlag(object a, EventArgs b)
		{
            // Stored as the bool's ToString value ("True" or "False"), not the checked or
            // unchecked strings the other option handlers use. ApplyFiveFlag does the same.
            this.SetTagValue(true, StringTable.GetString2(69586), this.optionSixCheckBox.Checked.ToString(), false);
            this.RefreshTags(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyFiveFlag(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(76772), this.contentCheckBox.Checked.ToString(), false);
            this.RefreshTags(false);
		}

		/// <summary>
		/// Stores the count text as typed, without parsing it. GroupShapesByKey parses the same box
		/// before using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyCountText(object a, EventArgs b)
		{
            this.SetTagValue(true, StringTable.GetString2(77028), this.countTextBox.Text, false);
            this.RefreshTags(false);
		}

		/// <summary>
		/// Builds a ring of ringCount pieces on the first selected slide. BuildShapeRing fills a
		/// dictionary whose keys are read here as 0 for the centre, 1 for the segments and 2 for a
		/// third group of shapes; any other key is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GroupShapesByKey(object a, EventArgs b)
		{
			// TryParse overwrites the initial 1 and sets it to 0 on failure. So "abc" fails the
			// parse, "0" parses but fails the >= 1 test, and in both cases nothing is built or
			// refreshed.
			int ringCount = 1;
			if (int.TryParse(this.countTextBox.Text, out ringCount) && ringCount >= 1)
			{
				Dictionary<int, List<Shape>> couponCardInfo = new Dictionary<int, List<Shape>>();
				ShapeArranger.GetInstance().BuildShapeRing(PowerPointHelpers.GetSelectedSlides()[1], ringCount, 360f, 360f, 480f, 270f, true, false, true, ref couponCardInfo);
				Shape shape = null;
				// The entries for keys 1 and 2 use the shape set from the key-0 entry earlier in
				// the enumeration as their centre.
				if (couponCardInfo.Count > 0)
				{
					foreach (KeyValuePair<int, List<Shape>> keyValuePair in couponCardInfo)
					{
						if (keyValuePair.Key == 0)
						{
							// The first key-0 shape becomes the centre: its outline is hidden and
							// it is tagged as a SceneShape of kind SceneTurntable.
							keyValuePair.Value[0].Line.Visible = MsoTriState.msoFalse;
							shape = keyValuePair.Value[0];
							PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(57988), (SlideAnimator.FillScope.SceneShape).ToString());
							PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(58044), (SlideAnimator.SceneKind.SceneTurntable).ToString());
						}
						else
						{
							if (keyValuePair.Key == 1)
							{
								// The centre records how many segments there are. Each segment
								// gets a random solid fill and a tag formatted from the centre's
								// Id and the segment's position in the list; for example, with
								// centre Id 12, the third segment is formatted with 12 and "2".
								PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(77028), keyValuePair.Value.Count.ToString());
								PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69680), StringTable.GetString2(77288));
								PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(69714), StringTable.GetString2(78328));
								foreach (Shape shape2 in keyValuePair.Value)
								{
									shape2.Fill.Solid();
									shape2.Fill.ForeColor.RGB = ColorMatcher.RandomBgrHex();
									PowerPointHelpers.SetShapeTag(shape2, StringTable.GetString2(77120), string.Format(StringTable.GetString2(72208), shape.Id, keyValuePair.Value.IndexOf(shape2).ToString()));
									PowerPointHelpers.SetShapeTag(shape2, StringTable.GetString2(69680), SlideAnimator.ColorChoice.ColorKind.Color_Rand.ToString());
									PowerPointHelpers.SetShapeTag(shape2, StringTable.GetString2(69714), StringTable.GetString2(78068));
								}
							}
							else
							{
								if (keyValuePair.Key == 2)
								{
									// For key 2 the centre records the group's count, and each
									// shape is tagged with the centre's Id together with its own
									// text.
									PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(77068), keyValuePair.Value.Count.ToString());
									foreach (Shape shape3 in keyValuePair.Value)
									{
										PowerPointHelpers.SetShapeTag(shape3, StringTable.GetString2(77156), string.Format(StringTable.GetString2(72208), shape.Id, shape3.TextFrame2.TextRange.Text));
									}
								}
							}
						}
					}
				}
				// Refreshes even when BuildShapeRing returned no groups.
				this.RefreshTags(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTwoFlag(object a, EventArgs b)
		{
            // Writes "True" or "False" under the same tag name that GroupShapesByKey uses for the
            // key-2 count.
            this.SetTagValue(true, StringTable.GetString2(77068), this.optionTwoCheckBox.Checked.ToString(), PowerPointHelpers.IsControlPressed());
            this.RefreshTags(false);
        }

		/// <summary>
		/// An empty handler that does nothing when raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClickA(object a, EventArgs b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClickB(object a, EventArgs b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlaceholderClickC(object a, EventArgs b)
		{
		}

		/// <summary>
		/// Resolves the selected shapes, or else all shapes on the first selected slide, and hands
		/// them to TagPictureShapes. Unlike the other handlers, it does not switch to leaf shapes
		/// and does not call RefreshTags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyZOrder(object a, EventArgs b)
		{
			ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else if (PowerPointHelpers.HasSelectedSlides(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
			}
			if (shapeRange != null)
			{
				this.TagPictureShapes(shapeRange);
			}
		}

		/// <summary>
		/// Resolves shapes the same way as ApplyZOrder and passes them to TagTextShapes with true.
		/// RefreshTags is not called here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyAlignment(object a, EventArgs b)
		{
			ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else if (PowerPointHelpers.HasSelectedSlides(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Missing.Value);
			}
			if (shapeRange != null)
			{
				this.TagTextShapes(shapeRange, true);
			}
		}
	}
}
