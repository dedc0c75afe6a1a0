/*
 * Button handlers on the tag form write, number and clear PowerPoint tags, add tagged title text
 * boxes and export slides to a folder the user picks. Most handlers choose their targets from the
 * current selection in order: shapes inside groups, then selected shapes, then selected slides.
 * They write through PowerPointHelpers and then call RefreshTags to update the form. Tag keys and
 * values come from the shared form state PublicSettings and ShapeTagList, or from the string
 * table. TagTextShapes_Click hands its shapes to TagTextShapes, and ExportSlideImages passes its
 * files to SlideAnimator and PowerPointHelper2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Common;
using ShapeNameTranslation;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using ShapeArrangement;
using SlideAnimation;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace SlideTagging
{
	internal partial class SlideColorForm : TitleBarForm
	{
		/// <summary>
		/// Tags are written only when PublicSettings has entries or ShapeTagList is non-empty, but
		/// RefreshTags runs in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTags_Click(object sender, EventArgs e)
		{
			if (this.PublicSettings != null && this.PublicSettings.Count > 0 || this.ShapeTagList.Count > 0)
			{
				// Shapes inside a group take precedence and get only PublicSettings, so
				// ShapeTagList is ignored on this path.
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					ShapeRange shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
					foreach (Shape shape in shapeRange)
					{
						if (this.PublicSettings != null)
						foreach (KeyValuePair<string, string> keyValuePair in this.PublicSettings)
						{
							PowerPointHelpers.SetShapeTag(shape, keyValuePair.Key, keyValuePair.Value);
						}
					}
				}
				else
				{
					if (PowerPointHelpers.HasSelectedShapes(null))
					{
						// When shapes are selected, a non-empty ShapeTagList wins over
						// PublicSettings.
						if (this.ShapeTagList.Count > 0)
						{
							ShapeRange shapeRange2 = PowerPointHelpers.GetSelectedShapeRange();
							for (int i = 0; i < shapeRange2.Count; i++)
							{
								// Tag sets are handed out round-robin, so shape i gets set i mod
								// count. With three sets and five shapes, i = 3 and i = 4 wrap
								// back to sets 0 and 1.
								foreach (KeyValuePair<string, string> keyValuePair2 in this.ShapeTagList[i % this.ShapeTagList.Count])
								{
									// ShapeRange indexing is 1-based, hence i + 1 for the
									// zero-based loop counter.
									PowerPointHelpers.SetShapeTag(shapeRange2[i + 1], keyValuePair2.Key, keyValuePair2.Value);
								}
							}
						}
						else
						{
							// This branch runs only when ShapeTagList is empty, so the outer
							// condition guarantees that PublicSettings is non-null and non-empty
							// here.
							ShapeRange shapeRange3 = PowerPointHelpers.GetSelectedShapeRange();
							foreach (Shape shape2 in shapeRange3)
							{
								foreach (KeyValuePair<string, string> keyValuePair3 in this.PublicSettings)
								{
									PowerPointHelpers.SetShapeTag(shape2, keyValuePair3.Key, keyValuePair3.Value);
								}
							}
						}
					}
					else
					{
						// With no shapes selected, PublicSettings becomes slide tags on each
						// selected slide, and ShapeTagList is not used for slides.
						if (PowerPointHelpers.HasSelectedSlides(null))
						{
							SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
							foreach (Slide slide in slideRange)
							{
								if (this.PublicSettings != null)
								foreach (KeyValuePair<string, string> keyValuePair4 in this.PublicSettings)
								{
									PowerPointHelpers.SetSlideTag(slide, keyValuePair4.Key, keyValuePair4.Value);
								}
							}
						}
					}
				}
			}
			this.RefreshTags(false);
		}

		/// <summary>
		/// Adds one 500 by 50 point text box per selected slide at top -50, so its bottom edge
		/// meets the slide's top edge. The text is textBox2 wrapped between two string-table
		/// pieces, and the box gets the same tag key that TagTextShapes uses for translated names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddTitleTextbox_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in slideRange)
				{
					Shape shape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, -50f, 500f, 50f);
					shape.TextFrame2.TextRange.Text = Resources3.StringTable.GetString2(201038) + this.textBox2.Text + Resources3.StringTable.GetString2(238510);
					PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58118), Resources3.StringTable.GetString2(78056));
				}
				this.RefreshTags(false);
			}
		}

		/// <summary>
		/// Selected shapes come first. Otherwise every shape on the first selected slide is used,
		/// and only that slide, even when several slides are selected. With neither kind of
		/// selection nothing is tagged and no refresh happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TagTextShapes_Click(object sender, EventArgs e)
		{
			ShapeRange shapeRange = null;
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range(Type.Missing);
				}
			}
			if (shapeRange != null)
			{
				this.TagTextShapes(shapeRange, this.checkBox1.Checked);
				this.RefreshTags(false);
			}
		}

		/// <summary>
		/// Tags each shape that has non-empty text, whether top-level or a direct member of a
		/// group; the group shape itself gets no tag. Each such shape gets two scene tags taken
		/// from SlideAnimator enums. When checkBox2 is checked it also gets a translated name tag.
		/// When addToRenameArray is set, a number tag follows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TagTextShapes(ShapeRange slideShapes, bool addToRenameArray)
		{
			// Each distinct text gets a number in order of first appearance, starting at 0. Texts
			// "A", "B", "A" become 0, 1, 0, so shapes with identical text share a number.
			Dictionary<string, int> textNumbers = new Dictionary<string, int>();
			int nextNumber = 0;
			List<Shape> taggedShapes = new List<Shape>();
			foreach (Shape shape in slideShapes)
			{
				if (shape.Type == MsoShapeType.msoGroup)
				{
					foreach (Shape groupItem in shape.GroupItems)
					{
						// Only one level of group items is inspected, so shapes in nested groups
						// are not reached.
						if (groupItem.HasTextFrame == MsoTriState.msoTrue && groupItem.TextFrame2.HasText == MsoTriState.msoTrue && groupItem.TextFrame2.TextRange.Text != "")
						{
							string shapeText = groupItem.TextFrame2.TextRange.Text;
							char firstChar = shapeText[0];
							// A text is worth tagging if it has one character or contains at least
							// two different characters. "x" and "ab" qualify, while "----" is
							// skipped because every character equals the first.
							bool worthTagging = shapeText.Length <= 1;
							if (!worthTagging)
							{
								foreach (char ch in shapeText)
								{
									if (ch != firstChar)
									{
										worthTagging = true;
										break;
									}
								}
							}
							if (worthTagging)
							{
								taggedShapes.Add(groupItem);
								if (!textNumbers.ContainsKey(shapeText))
								{
									textNumbers.Add(shapeText, nextNumber++);
								}
								PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(57988), SlideAnimator.FillScope.SceneText.ToString());
								PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(58044), SlideAnimator.SceneKind.SceneTitleText.ToString());
								if (this.checkBox2.Checked)
								{
									PowerPointHelpers.SetShapeTag(groupItem, Resources3.StringTable.GetString2(58118), Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), groupItem.Name));
								}
							}
						}
					}
				}
				else
				{
					if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text != "")
					{
						string shapeText = shape.TextFrame2.TextRange.Text;
						char firstChar = shapeText[0];
						bool worthTagging = shapeText.Length <= 1;
						if (!worthTagging)
						{
							foreach (char ch in shapeText)
							{
								if (ch != firstChar)
								{
									worthTagging = true;
									break;
								}
							}
						}
						if (worthTagging)
						{
							taggedShapes.Add(shape);
							if (!textNumbers.ContainsKey(shapeText))
							{
								textNumbers.Add(shapeText, nextNumber++);
							}
							PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(57988), SlideAnimator.FillScope.SceneText.ToString());
							PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58044), SlideAnimator.SceneKind.SceneTitleText.ToString());
							if (this.checkBox2.Checked)
							{
								PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(58118), Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), shape.Name));
							}
						}
					}
				}
			}
			// Numbers are written in a second pass after all scene tags. The text is read again
			// from each shape, and the number is written only if that text is found in
			// textNumbers.
			if (addToRenameArray)
			{
				foreach (Shape taggedShape in taggedShapes)
				{
					if (textNumbers.ContainsKey(taggedShape.TextFrame2.TextRange.Text))
					{
						PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(71450), textNumbers[taggedShape.TextFrame2.TextRange.Text].ToString());
					}
				}
			}
		}

		/// <summary>
		/// Removes the two scene tags that TagTextShapes writes, checking shapes inside groups
		/// first and selected shapes otherwise. Each delete is guarded by ShapeHasTag. The name and
		/// number tags are kept. Unlike the other handlers, this one refreshes with true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearSceneTags_Click(object sender, EventArgs e)
		{
			ShapeRange shapeRange = null;
			if (PowerPointHelpers.SelectionHasChildShapes())
			{
				shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
			}
			else
			{
				if (PowerPointHelpers.HasSelectedShapes(null))
				{
					shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				}
			}
			if (shapeRange != null)
			{
				foreach (Shape shape in shapeRange)
				{
					if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(57988)))
					{
						PowerPointHelpers.DeleteShapeTag(shape, Resources3.StringTable.GetString2(57988));
					}
					if (PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(58044)))
					{
						PowerPointHelpers.DeleteShapeTag(shape, Resources3.StringTable.GetString2(58044));
					}
				}
				this.RefreshTags(true);
			}
		}

		/// <summary>
		/// Creates two subfolders by appending string-table suffixes to the chosen folder. It
		/// targets the selected slides or, with none selected, every slide of the active
		/// presentation. With slideSort set, the whole range goes to a single ExportSlides call,
		/// and the file lands in the chosen folder under the base name plus the tick count.
		/// Otherwise each slide is exported separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportSlideImages(bool slideSort = false)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = Resources3.StringTable.GetString2(64384);
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				string selectedPath = folderBrowserDialog.SelectedPath;
				string firstSubfolder = selectedPath + Resources3.StringTable.GetString2(238542);
				string secondSubfolder = selectedPath + Resources3.StringTable.GetString2(238556);
				PathHelper.DirectoryCreate(firstSubfolder);
				PathHelper.DirectoryCreate(secondSubfolder);
				List<Slide> slides = new List<Slide>();
				SlideRange slideRange = null;
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					slideRange = PowerPointHelpers.GetSelectedSlides();
					slides = PowerPointHelpers.GetSelectedSlideList();
				}
				else
				{
					if (PowerPointHelpers.HasActivePresentation())
					{
						slideRange = PowerPointHelpers.GetActivePresentation().Slides.Range(Type.Missing);
						slides = ShapeArranger.GetInstance().ListSlidesInRange(slideRange);
					}
				}
				if (slideRange != null)
				{
					PowerPointHelpers.GetActivePresentation();
					string baseName = PowerPointHelpers.GetActivePresentation().Name;
					// When the presentation has no name, the current tick count becomes the base
					// name; otherwise the extension is stripped.
					if (baseName == null)
					{
						baseName = DateTime.Now.Ticks.ToString();
					}
					else
					{
						baseName = Path.GetFileNameWithoutExtension(baseName);
					}
					if (slideSort)
					{
						baseName = SlideAnimator.CombinePath(selectedPath, baseName + Resources3.StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(60256));
						SlideAnimator.GetInstance().ExportSlides(slideRange, baseName, true);
					}
					else
					{
						// Sorting by slide index writes the files in deck order whatever order the
						// slides were selected in.
						slides = slides.OrderBy<Slide, int>(GetSlideIndex).ToList<Slide>();
						if (slides.Count > 0)
						{
							int exportCount = 1;
							foreach (Slide slide in slides)
							{
								// Each slide is selected and pending window messages are processed
								// before its export, which keeps the UI pumping during a long
								// loop.
								slide.Select();
								System.Windows.Forms.Application.DoEvents();
								// Both files for a slide go in the first subfolder, named by
								// presentation name plus slide index. Exporting again overwrites
								// the same names, and the counter exportCount is never read.
								string exportPath = SlideAnimator.CombinePath(firstSubfolder, baseName + slide.SlideIndex.ToString() + Resources3.StringTable.GetString2(60256));
								string imagePath = SlideAnimator.CombinePath(firstSubfolder, baseName + slide.SlideIndex.ToString() + Resources3.StringTable.GetString2(58226));
								// Every slide is written twice: once through PowerPointHelper2,
								// then as a one-slide range through SlideAnimator.
								PowerPointHelper2.ExportSlideToFile(slide, imagePath, 0, 0);
								List<Slide> singleSlide = new List<Slide>();
								singleSlide.Add(slide);
								SlideAnimator.GetInstance().ExportSlides(PowerPointHelpers.ToSlideRange(singleSlide), exportPath, true);
								exportCount++;
							}
							// The completion message appears only in per-slide mode and only when
							// at least one slide was exported.
							Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(238570), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
						}
					}
				}
			}
		}
	}
}
