/*
 * Keeps a tree of styles, slides and shapes in step with the edit controls, the preview box and
 * the PowerPoint presentation. Each node's Tag holds a FlashAnimationStyle, FlashAnimationSlide or
 * FlashAnimationShape, and each handler branches on that Tag type. On selection,
 * SaveSelectedNodeData first writes the controls back into the model of currentNode, then
 * ShowNodeDetails fills them for the new node, and RefreshPreview redraws. Mouse down stores the
 * click count in selectedIndex, which the before-select and before-collapse handlers read to
 * cancel changes during a double click, and key presses reset it. The Delete key and the context
 * menu toggle ignore and delete flags, merge and split styles, and assign text and picture indexes
 * in batches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TaldeMex.PocketUIDlgs.PocketFlash;
using SyvoMex;

namespace AnimationEditor2
{
	internal partial class AnimationEditorForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// Copies the detail controls into the model object of currentNode, then re-applies the
		/// style that contains that node. Callers run it before ShowNodeDetails reloads the
		/// controls, so edits that are still pending are not lost.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSelectedNodeData()
		{
			// This reads currentNode rather than the tree's SelectedNode, because by the time
			// OnTreeAfterSelect calls this method SelectedNode already refers to the newly chosen
			// node.
			TreeNode selectedNode = currentNode;
			if (selectedNode != null)
			{
				FlashAnimationStyle flashAnimationStyle;
				FlashAnimationSlide flashAnimationSlide;
				float advanceTime;
				FlashAnimationShape flashAnimationShape;
				int textIndex;
				int wordStart;
				int wordCount;
				int pictureIndex;
				int repeatMaxTimes;
				if (selectedNode.Tag is FlashAnimationStyle)
				{
					flashAnimationStyle = selectedNode.Tag as FlashAnimationStyle;
					flashAnimationStyle.Name = styleNameBox.Text;
					// The cast needs a ValueItem to be selected in the combo box; the enum value
					// comes from its ObjValue.
					flashAnimationStyle.Type = (FlashAnimationStyleType)((AnimationModels.ValueItem)styleTypeChoice.SelectedItem).ObjValue;
				}
				else if (selectedNode.Tag is FlashAnimationSlide)
				{
					flashAnimationSlide = (selectedNode.Tag as FlashAnimationSlide);
					flashAnimationSlide.SlideType = (FlashAnimationSlideType)((AnimationModels.ValueItem)slideTypeChoice.SelectedItem).ObjValue;
					// This writes straight to the PowerPoint slide's transition, so the live
					// presentation changes at once and not only the model.
					flashAnimationSlide.Slide.SlideShowTransition.AdvanceOnTime = (advanceOnTimeCheck.Checked ? MsoTriState.msoTrue : MsoTriState.msoFalse);
					// The advance time is stored only when the box is checked and the text parses.
					// For example, "abc" leaves the slide's existing time unchanged.
					if (advanceOnTimeCheck.Checked && float.TryParse(advanceTimeBox.Text, out advanceTime))
					{
						flashAnimationSlide.Slide.SlideShowTransition.AdvanceTime = advanceTime;
					}
				}
				else if (selectedNode.Tag is FlashAnimationShape)
				{
					flashAnimationShape = (selectedNode.Tag as FlashAnimationShape);
					flashAnimationShape.IsTextShape = textShapeCheck.Checked;
					flashAnimationShape.IsPictureShape = pictureShapeCheck.Checked;
					// The back-music flag stays false unless ShapeArranger also reports the shape
					// as a sound shape, whatever the checkbox says.
					flashAnimationShape.IsBackMusic = (backMusicCheck.Checked && ShapeArrangement.ShapeArranger.GetInstance().IsSoundShape(flashAnimationShape.Shape));
					// The text and picture objects are created on demand before their fields are
					// written. The else branches below set them to null when the flag is cleared,
					// so unchecking a box discards those settings.
					if (flashAnimationShape.IsTextShape && flashAnimationShape.TextObj == null)
					{
						flashAnimationShape.TextObj = new FlashAnimationText();
					}
					if (flashAnimationShape.IsPictureShape && flashAnimationShape.PictureObj == null)
					{
						flashAnimationShape.PictureObj = new FlashAnimationPicture();
					}
					if (flashAnimationShape.IsTextShape)
					{
						// When TryParse fails it sets the out value to 0, so an empty or
						// non-numeric box stores 0.
						int.TryParse(textIndexBox.Text, out textIndex);
						int.TryParse(wordStartBox.Text, out wordStart);
						int.TryParse(wordNumBox.Text, out wordCount);
						flashAnimationShape.TextObj.Index = textIndex;
						flashAnimationShape.TextObj.WordStart = wordStart;
						flashAnimationShape.TextObj.WordNum = wordCount;
						flashAnimationShape.TextObj.AutoSize = autoSizeCheck.Checked;
						flashAnimationShape.TextObj.FixedSize = fixedSizeCheck.Checked;
						flashAnimationShape.TextObj.WordReverse = autoStartCheckBox.Checked;
						flashAnimationShape.TextObj.WordMoveMode = (FlashAnimationMoveMode)((AnimationModels.ValueItem)moveModeCombo.SelectedItem).ObjValue;
						flashAnimationShape.TextObj.WordSplit = wordSplitCheck.Checked;
						flashAnimationShape.TextObj.IsDividedEqually = dividedEquallyCheck.Checked;
					}
					else
					{
						flashAnimationShape.TextObj = null;
					}
					if (flashAnimationShape.IsPictureShape)
					{
						int.TryParse(pictureIndexBox.Text, out pictureIndex);
						int.TryParse(repeatMaxTimesBox.Text, out repeatMaxTimes);
						flashAnimationShape.PictureObj.Index = pictureIndex;
						flashAnimationShape.PictureObj.IsRepeat = isRepeatCheck.Checked;
						flashAnimationShape.PictureObj.RandomPic = randomPicCheck.Checked;
						flashAnimationShape.PictureObj.RepeatMaxTimes = repeatMaxTimes;
						flashAnimationShape.PictureObj.RepeatMove = (FlashAnimationMoveMode)((AnimationModels.ValueItem)repeatMoveChoice.SelectedItem).ObjValue;
						flashAnimationShape.PictureObj.Effect = (FlashAnimationPictureEffect)((AnimationModels.ValueItem)effectChoice.SelectedItem).ObjValue;
						flashAnimationShape.PictureObj.GroupID = groupIdBox.Text;
					}
					else
					{
						flashAnimationShape.PictureObj = null;
					}
				}
				// The walk upward starts at the parent, so it finds the nearest enclosing style
				// and never uses the saved node's own Tag.
				TreeNode treeNode = selectedNode.Parent;
				while (treeNode != null && !(treeNode.Tag is FlashAnimationStyle))
				{
					treeNode = treeNode.Parent;
				}
				if (treeNode != null && treeNode.Tag is FlashAnimationStyle)
				{
					(treeNode.Tag as FlashAnimationStyle).ApplyStyle();
					// Giving the style node a new random Text updates that node in the tree after
					// the style has been re-applied.
					treeNode.Text = Guid.NewGuid().ToString();
				}
			}
		}

		/// <summary>
		/// Chooses which slide thumbnail to show and computes the outline of the selected shape in
		/// preview-box coordinates. The paint code reads these values through RotatedBounds,
		/// SelectionRect and RotationAngle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshPreview(TreeNode node)
		{
			if (node != null && animationSource != null)
			{
				FlashAnimationSlide flashAnimationSlide = null;
				bool thumbnailShown = false;
				if (node.Tag is FlashAnimationStyle)
				{
					// A style node previews its first child, and only when that child is a slide.
					if (node.Nodes.Count > 0 && node.Nodes[0].Tag is FlashAnimationSlide)
					{
						flashAnimationSlide = (FlashAnimationSlide)node.Nodes[0].Tag;
					}

					RotatedBounds = RectangleF.Empty;
					SelectionRect = RectangleF.Empty;
				}
				else if (node.Tag is FlashAnimationSlide)
				{
					flashAnimationSlide = (node.Tag as FlashAnimationSlide);

					RotatedBounds = RectangleF.Empty;
					SelectionRect = RectangleF.Empty;
				}
				else if (node.Tag is FlashAnimationShape)
				{
					// A shape's slide may be its parent or its grandparent node, so both levels
					// are checked.
					if (node.Parent != null && node.Parent.Tag is FlashAnimationSlide)
					{
						flashAnimationSlide = (FlashAnimationSlide)node.Parent.Tag;
					}
					else if (node.Parent != null && node.Parent.Parent != null && node.Parent.Parent.Tag is FlashAnimationSlide)
					{
						flashAnimationSlide = (FlashAnimationSlide)node.Parent.Parent.Tag;
					}
					FlashAnimationShape flashAnimationShape = node.Tag as FlashAnimationShape;
					SizeF slideSize = animationSource.SlideSize;
					RectangleF fitRect = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(previewBox.Size, slideSize, false);
					// Scale factors from slide units to preview pixels. For example, a 960-wide
					// slide fitted into a 480-wide rectangle gives scaleX = 2, so a shape at Left 100
					// lands at 50 plus the fit rectangle's X offset.
					float scaleX = animationSource.SlideSize.Width / fitRect.Width;
					float scaleY = animationSource.SlideSize.Height / fitRect.Height;
					RectangleF shapeBounds = flashAnimationShape.Bound;
					RectangleF outline = new RectangleF(shapeBounds.Left / scaleX, flashAnimationShape.Bound.Top / scaleY, flashAnimationShape.Bound.Width / scaleX, flashAnimationShape.Bound.Height / scaleY);
					outline.X += fitRect.X;
					outline.Y += fitRect.Y;
					if (outline.Width < 1f)
					{
						outline.Width = 1f;
					}
					if (outline.Height < 1f)
					{
						outline.Height = 1f;
					}
					RotatedBounds = outline;
					// A selection rectangle exists only for word-split text shapes. An empty
					// WordSplitRect falls back to the whole outline; otherwise WordSplitRect is
					// scaled by the same factors. Every other shape gets an empty rectangle.
					SelectionRect = ((flashAnimationShape.IsTextShape && flashAnimationShape.TextObj != null && flashAnimationShape.TextObj.WordSplit) ? ((flashAnimationShape.TextObj.WordSplitRect == Rectangle.Empty) ? outline : new RectangleF((float)flashAnimationShape.TextObj.WordSplitRect.Left / scaleX, (float)flashAnimationShape.TextObj.WordSplitRect.Top / scaleY, (float)flashAnimationShape.TextObj.WordSplitRect.Width / scaleX, (float)flashAnimationShape.TextObj.WordSplitRect.Height / scaleY)) : Rectangle.Empty);
					RotationAngle = flashAnimationShape.Rotation;
					SizeF sizeF = PowerPointTools2.PowerPointHelpers.GetSlideSize();
					// A shape thumbnail is used only for picture shapes that are nearly as large
					// as the slide in both directions. For example, on a 960×540 slide the shape
					// must be wider than 955 and taller than 535.
					if (flashAnimationShape.IsPictureShape && flashAnimationShape.Shape.Width - (sizeF.Width - 5f) > 0f && flashAnimationShape.Shape.Height - (sizeF.Height - 5f) > 0f)
					{
						string thumbnailPath = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(58226);
						// The shape is exported to a temporary image only when no thumbnail is
						// cached yet; after that the cached Bitmap is reused.
						if (flashAnimationShape.Thumbnail == null && PowerPointClipboard.PowerPointHelper2.ExportShape(flashAnimationShape.Shape, thumbnailPath, true, 0, 0) == HRESULT.S_OK && File.Exists(thumbnailPath))
						{
							// Image.FromFile keeps the file locked until the image is disposed.
							// Copying it into a new Bitmap lets the image be disposed and the
							// temporary file deleted.
							using (Image image = Image.FromFile(thumbnailPath))
							{
								flashAnimationShape.Thumbnail = new Bitmap(image);
							}
							File.Delete(thumbnailPath);
							thumbnailShown = true;
							previewBox.Image = flashAnimationShape.Thumbnail;
						}
						else if (flashAnimationShape.Thumbnail != null)
						{
							thumbnailShown = true;
							previewBox.Image = flashAnimationShape.Thumbnail;
						}
					}
				}
				// thumbnailShown is set only when a shape thumbnail was shown, so the slide thumbnail is
				// used otherwise.
				if (flashAnimationSlide != null && !thumbnailShown)
				{
					previewBox.Image = flashAnimationSlide.Thumbnail;
				}
			}
			else
			{
				// With no node or no animation source, the overlay rectangles are cleared so that
				// no stale outline is drawn.
				RotatedBounds = RectangleF.Empty;
				SelectionRect = RectangleF.Empty;
			}
			previewBox.Invalidate();
		}

		/// <summary>
		/// The order matters: first save the controls into the previous node, then load the new
		/// node's details, then redraw the preview, and finally give focus back to the tree.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode selectedNode = (sender as TreeView).SelectedNode;
			if (selectedNode != null && animationSource != null)
			{
				SaveSelectedNodeData();
				ShowNodeDetails(selectedNode, false);
				RefreshPreview(selectedNode);
				animationTree.Select();
			}
		}

		/// <summary>
		/// Stores the click count for the before-select and before-collapse handlers. It selects
		/// the node under the cursor, handles double-click navigation into PowerPoint, and opens
		/// the context menu on a right click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTreeMouseDown(object sender, MouseEventArgs e)
		{
			TreeNode nodeAt = animationTree.GetNodeAt(e.X, e.Y);
			selectedIndex = e.Clicks;
			// The node counts as hit only when the click lies right of its left edge, that is, on
			// its label rather than in the indent or on the expand glyph.
			if (nodeAt != null && nodeAt.Bounds.Left < e.X)
			{
				// Setting the node here makes a right click select it too. On the second click of
				// a double click, OnTreeBeforeSelect cancels this change because selectedIndex is
				// 2.
				animationTree.SelectedNode = nodeAt;

				if (e.Button == MouseButtons.Left && e.Clicks >= 2 && nodeAt != null)
				{
					if (nodeAt.Tag is FlashAnimationStyle && nodeAt.Nodes.Count > 0)
					{
						// A double click on a style acts on its first child.
						nodeAt = nodeAt.Nodes[0];
					}
					if (nodeAt.Tag is FlashAnimationSlide)
					{
						FlashAnimationSlide flashAnimationSlide = nodeAt.Tag as FlashAnimationSlide;
						flashAnimationSlide.Slide.Select();
						PowerPointHelper.ExcutemCmd(App.Animation.Shared.AnimationStore.CurrentAnimation.Application, Resources3.StringTable.GetString2(113050));
					}
					else if (nodeAt.Tag is FlashAnimationShape)
					{
						FlashAnimationShape flashAnimationShape = nodeAt.Tag as FlashAnimationShape;
						// Errors from selecting the slide or shape in PowerPoint are caught and
						// ignored, so a double click never throws out of the handler.
						Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(flashAnimationShape.Shape);
						if (slide != null)
						{
							try
							{
								slide.Select();
								flashAnimationShape.Shape.Select(MsoTriState.msoTrue);
							}
							catch
							{
							}
						}
					}
				}
				else if (e.Button == MouseButtons.Right)
				{
					// The menu opens at the cursor's x position, just below the clicked node.
					treeContextMenu.Show(animationTree.PointToScreen(new Point(e.X, nodeAt.Bounds.Bottom)));
				}
			}
			else
			{
				// A click outside any node's label still saves the pending edits.
				SaveSelectedNodeData();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTreeBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// While the last mouse press was a double click, selection changes are cancelled, so
			// the double click only navigates in PowerPoint.
			if (selectedIndex >= 2)
			{
				e.Cancel = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTreeBeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// This also blocks the collapse that a double click on an expanded node would
			// otherwise trigger.
			if (selectedIndex >= 2)
			{
				e.Cancel = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTreeKeyDown(object sender, KeyEventArgs e)
		{
			// Resetting the count here stops an earlier double click from blocking keyboard
			// navigation.
			selectedIndex = 0;
			if (e.KeyCode == Keys.Delete)
			{
				TreeNode selectedNode = animationTree.SelectedNode;
				if (selectedNode != null)
				{
					if (selectedNode.Tag is FlashAnimationStyle)
					{
						SaveSelectedNodeData();
						FlashAnimationStyle flashAnimationStyle = selectedNode.Tag as FlashAnimationStyle;
						// Delete toggles between Ignore and Normal, and the earlier type is not
						// kept. For example, a style of some other type pressed twice becomes
						// Ignore and then Normal.
						if (flashAnimationStyle.Type == FlashAnimationStyleType.Ignore)
						{
							flashAnimationStyle.Type = FlashAnimationStyleType.Normal;
						}
						else
						{
							flashAnimationStyle.Type = FlashAnimationStyleType.Ignore;
						}
						// The controls are reloaded so they show the new type, and the node text
						// is refreshed to match.
						ShowNodeDetails(selectedNode, false);
						RefreshNodeText(selectedNode);
					}
					else if (selectedNode.Tag is FlashAnimationSlide)
					{
						SaveSelectedNodeData();
						FlashAnimationSlide flashAnimationSlide = selectedNode.Tag as FlashAnimationSlide;
						if (flashAnimationSlide.SlideType == FlashAnimationSlideType.Ignore)
						{
							flashAnimationSlide.SlideType = FlashAnimationSlideType.Normal;
						}
						else
						{
							flashAnimationSlide.SlideType = FlashAnimationSlideType.Ignore;
						}
						ShowNodeDetails(selectedNode, false);
						RefreshNodeText(selectedNode);
					}
					else if (selectedNode.Tag is FlashAnimationShape)
					{
						SaveSelectedNodeData();
						FlashAnimationShape flashAnimationShape = selectedNode.Tag as FlashAnimationShape;
						// For shapes, Delete toggles the IsDelete flag instead of removing the
						// node, so a second press restores the shape.
						flashAnimationShape.IsDelete = !flashAnimationShape.IsDelete;
						ShowNodeDetails(selectedNode, false);
						RefreshNodeText(selectedNode);
					}
				}
			}
			if (e.KeyCode == Keys.Apps)
			{
				// The Apps key toggles the context menu: it hides the menu if it is open, and
				// otherwise shows it below the selected node.
				if (treeContextMenu.Visible)
				{
					treeContextMenu.Hide();
					return;
				}
				if (animationTree.SelectedNode != null)
				{
					treeContextMenu.Show(animationTree.PointToScreen(new Point(animationTree.SelectedNode.Bounds.Left, animationTree.SelectedNode.Bounds.Bottom)));
				}
			}
		}

		/// <summary>
		/// Runs the context-menu commands on the selected node. Each branch checks both the clicked
		/// item and the node's Tag type, so an item does nothing on a node of the wrong kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode selectedNode = animationTree.SelectedNode;
			if (e.ClickedItem == mergeWithPreviousMenuItem && selectedNode.Tag is FlashAnimationStyle && selectedNode.Index > 0)
			{
				// Styles are top-level nodes, so the previous style is the root node just before
				// this one.
				TreeNode previousNode = animationTree.Nodes[selectedNode.Index - 1];
				FlashAnimationStyle previousStyle = previousNode.Tag as FlashAnimationStyle;
				FlashAnimationStyle mergedStyle = selectedNode.Tag as FlashAnimationStyle;
				if (mergedStyle != null && previousStyle != null)
				{
					// Always taking child 0 moves the children in their existing order, adding
					// them after the previous style's own slides.
					while (selectedNode.Nodes.Count > 0)
					{
						TreeNode childNode = selectedNode.Nodes[0];
						childNode.Remove();
						previousNode.Nodes.Add(childNode);
					}
					previousStyle.Slides.AddRange(mergedStyle.Slides);
					// The merge target is selected before the merged node is removed, so the
					// selection lands on the target.
					animationTree.SelectedNode = previousNode;
					selectedNode.Remove();

					// The merged style is also dropped from the animation source's style list, so
					// the source and the tree keep the same styles.
					if (animationSource.GetStyles().Contains(mergedStyle))
					{
						animationSource.GetStyles().Remove(mergedStyle);
					}
				}
			}
			else if (e.ClickedItem == refreshStyleMenuItem && selectedNode.Tag is FlashAnimationStyle)
			{
				SaveSelectedNodeData();
				FlashAnimationStyle style = selectedNode.Tag as FlashAnimationStyle;
				PresentationFlashExport.FlashExporter.RefreshStyle(style);
				ShowNodeDetails(selectedNode, false);
				RefreshNodeText(selectedNode);
			}
			else if (e.ClickedItem == splitStyleMenuItem && selectedNode.Tag is FlashAnimationSlide && selectedNode.Index > 0)
			{
				TreeNode parentNode = selectedNode.Parent;
				FlashAnimationSlide selectedSlide = selectedNode.Tag as FlashAnimationSlide;
				FlashAnimationStyle oldStyle = parentNode.Tag as FlashAnimationStyle;
				FlashAnimationStyle newStyle = new FlashAnimationStyle();
				newStyle.Id = Guid.NewGuid().ToString();
				newStyle.Name = selectedSlide.Name;
				TreeNode newNode = new TreeNode();
				newNode.Text = newStyle.Name;
				newNode.Tag = newStyle;
				animationTree.Nodes.Insert(parentNode.Index + 1, newNode);
				// The new style is placed right after the old one both in the tree and in the
				// source list, so the two orders stay aligned.
				animationSource.GetStyles().Insert(animationSource.GetStyles().IndexOf(oldStyle) + 1, newStyle);
				int splitIndex = selectedNode.Index;
				// Each Remove shifts later slides down into splitIndex. For example, with slides 0
				// to 4 and a split at 2, slides 2, 3 and 4 move in order to the new style and the
				// old style keeps 0 and 1.
				while (parentNode.Nodes.Count > splitIndex)
				{
					TreeNode movedNode = parentNode.Nodes[splitIndex];
					FlashAnimationSlide movedSlide = movedNode.Tag as FlashAnimationSlide;
					if (oldStyle.Slides.Contains(movedSlide))
					{
						oldStyle.Slides.Remove(movedSlide);
					}
					newStyle.Slides.Add(movedSlide);
					movedNode.Remove();
					newNode.Nodes.Add(movedNode);
				}
				animationTree.SelectedNode = selectedNode;
			}
			else if ((e.ClickedItem == deleteShapeMenuItem || e.ClickedItem == restoreShapeMenuItem) && selectedNode.Tag is FlashAnimationShape)
			{
				FlashAnimationShape flashAnimationShape = (FlashAnimationShape)selectedNode.Tag;
				// Delete and Restore share one branch: IsDelete becomes true only for the delete
				// item.
				flashAnimationShape.IsDelete = (e.ClickedItem == deleteShapeMenuItem);
				selectedNode.Text = Guid.NewGuid().ToString();
			}
			else if (e.ClickedItem == splitTextEvenlyMenuItem && (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle))
			{
				// The controls are saved first so the exporter sees the current edits;
				// ShowNodeDetails afterwards reloads the controls from the updated model.
				SaveSelectedNodeData();
				// A slide node gives just that slide, and a style node gives all of its child
				// slides.
				List<FlashAnimationSlide> list = new List<FlashAnimationSlide>();
				if (selectedNode.Tag is FlashAnimationSlide)
				{
					list.Add((FlashAnimationSlide)selectedNode.Tag);
				}
				else if (selectedNode.Tag is FlashAnimationStyle)
				{
					foreach (TreeNode treeNode6 in selectedNode.Nodes)
					{
						if (treeNode6.Tag is FlashAnimationSlide)
						{
							list.Add((FlashAnimationSlide)treeNode6.Tag);
						}
					}
				}
				PresentationFlashExport.FlashExporter.SplitTextEvenly(list);
				SaveSelectedNodeData();
				ShowNodeDetails(selectedNode, false);
			}
			else if (e.ClickedItem == assignTextIndexesMenuItem && (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle))
			{
				SaveSelectedNodeData();
				List<FlashAnimationSlide> slides = new List<FlashAnimationSlide>();
				if (selectedNode.Tag is FlashAnimationSlide)
				{
					slides.Add((FlashAnimationSlide)selectedNode.Tag);
				}
				else if (selectedNode.Tag is FlashAnimationStyle)
				{
					foreach (TreeNode treeNode7 in selectedNode.Nodes)
					{
						if (treeNode7.Tag is FlashAnimationSlide)
						{
							slides.Add((FlashAnimationSlide)treeNode7.Tag);
						}
					}
				}
				PresentationFlashExport.FlashExporter.AssignTextIndexes(slides);
				SaveSelectedNodeData();
				ShowNodeDetails(selectedNode, false);
			}
			else if ((e.ClickedItem == sequentialPictureIndexMenuItem || e.ClickedItem == samePictureIndexMenuItem || e.ClickedItem == exportMenuItem) && (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle))
			{
				// Three items share this branch: the same-index item sets every picture Index to
				// 0, the sequential item numbers them 0, 1, 2 and so on, and exportMenuItem gives
				// them a common GroupID instead.
				bool sameIndex = e.ClickedItem == samePictureIndexMenuItem;
				bool setGroup = e.ClickedItem == exportMenuItem;
				SaveSelectedNodeData();
				List<FlashAnimationSlide> slides = new List<FlashAnimationSlide>();
				if (selectedNode.Tag is FlashAnimationSlide)
				{
					slides.Add((FlashAnimationSlide)selectedNode.Tag);
				}
				else if (selectedNode.Tag is FlashAnimationStyle)
				{
					foreach (TreeNode treeNode8 in selectedNode.Nodes)
					{
						if (treeNode8.Tag is FlashAnimationSlide)
						{
							slides.Add((FlashAnimationSlide)treeNode8.Tag);
						}
					}
				}
				// One group id is made per click and shared by the picture shapes of every
				// collected slide.
				string groupId = Guid.NewGuid().ToString();
				foreach (FlashAnimationSlide flashAnimationSlide4 in slides)
				{
					List<FlashAnimationShape> pictureShapes = new List<FlashAnimationShape>();
					foreach (FlashAnimationShape item in flashAnimationSlide4.GetShapes())
					{
						if (item.IsPictureShape)
						{
							pictureShapes.Add(item);
						}
					}
					// Only slides with two or more picture shapes change. For example, a slide
					// with three pictures gets indexes 0, 1 and 2 in GetShapes order, while a
					// slide with a single picture keeps its index.
					if (pictureShapes.Count > 1)
					{
						int count = pictureShapes.Count;
						for (int i = 0; i < count; i++)
						{
							FlashAnimationShape flashAnimationShape2 = pictureShapes[i];
							if (setGroup)
							{
								flashAnimationShape2.PictureObj.GroupID = groupId;
							}
							else
							{
								flashAnimationShape2.PictureObj.Index = (sameIndex ? 0 : i);
							}
						}
					}
				}
				SaveSelectedNodeData();
				ShowNodeDetails(selectedNode, false);
			}
		}

		/// <summary>
		/// Enables the menu items that match the selected node's Tag type before the menu is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			TreeNode selectedNode = animationTree.SelectedNode;
			// Merge is enabled for any style, including the first one; for the first style the
			// click handler then does nothing because it requires Index > 0.
			mergeWithPreviousMenuItem.Enabled = (selectedNode.Tag is FlashAnimationStyle);
			splitStyleMenuItem.Enabled = (selectedNode.Tag is FlashAnimationSlide);
			refreshStyleMenuItem.Enabled = (selectedNode.Tag is FlashAnimationStyle);
			splitTextEvenlyMenuItem.Enabled = (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle);
			assignTextIndexesMenuItem.Enabled = (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle);
			sequentialPictureIndexMenuItem.Enabled = (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle);
			samePictureIndexMenuItem.Enabled = (selectedNode.Tag is FlashAnimationSlide || selectedNode.Tag is FlashAnimationStyle);
			if (selectedNode.Tag is FlashAnimationShape)
			{
				FlashAnimationShape flashAnimationShape = (FlashAnimationShape)selectedNode.Tag;
				// For a shape, only one of Restore and Delete is enabled at a time, chosen by its
				// current IsDelete flag.
				restoreShapeMenuItem.Enabled = flashAnimationShape.IsDelete;
				deleteShapeMenuItem.Enabled = !restoreShapeMenuItem.Enabled;
				return;
			}
			restoreShapeMenuItem.Enabled = false;
			deleteShapeMenuItem.Enabled = false;
		}
	}
}
