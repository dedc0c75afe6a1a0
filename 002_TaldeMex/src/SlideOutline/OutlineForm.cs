/*
 * A tool window that works on the active PowerPoint presentation. Picking slides builds a model of
 * OutlineNode objects (slide, then shape, then group item), each sorted into a kind, and mirrors
 * that model in an owner-drawn TreeView whose nodes point back to the model through Tag. Selecting
 * a tree node loads that node's timing, caption, title, preview image and text into the side
 * controls. Edits made in the caption and title boxes write back to the node, and cmdInsert_Click
 * later uses them to re-caption text nodes by matching their text. The other buttons act on slides
 * directly: they duplicate slides with swapped layouts and colours, split text into one slide per
 * character, or create and fill text boxes from '|'-separated input.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using PowerPointTools2;
using ShapeArrangement;
using PowerPointClipboard;
using Resources3;
using Dialogs3;
using Controls;

namespace SlideOutline
{
	/// <summary>
	/// Keeps the outline model in nodes and its visible copy in tv; the handlers that rebuild one
	/// rebuild the other in the same pass.
	/// </summary>
	internal class OutlineForm : TitleBarForm
	{
		/// <summary>
		/// One entry of the outline model, created for a slide, a shape, a group or a group item.
		/// BuildTextIndex also uses clones of it as merged text records.
		/// </summary>
		public class OutlineNode
		{
			/// <summary>
			/// Slide has the value 0, so a node whose kind is never assigned reads as a Slide.
			/// </summary>
			public enum NodeKind
			{
				Slide = 0,
				Group = 1,
				Shape = 2,
				Text = 3,
				Link = 4
			}

			/// <summary>
			/// Slide nodes hold their shape nodes and group nodes hold their item nodes; other
			/// kinds keep the empty list made by the constructor.
			/// </summary>
			public List<OutlineNode> children;

			/// <summary>
			/// Grouping key used by BuildTextIndex, edited through txtSingleWordSep. Text nodes
			/// that share a caption are merged into one index entry.
			/// </summary>
			public string caption;

			/// <summary>
			/// Edited through txtReplace. A node joins an existing caption group only if its title
			/// equals the title of that group's first node.
			/// </summary>
			public string title;

			public Shape shape;

			public Slide slide;

			/// <summary>
			/// Tree text saved at build time, so AddNodeToTree can recreate the TreeNode without
			/// asking PowerPoint again.
			/// </summary>
			public string displayText;

			/// <summary>
			/// The TreeNode currently showing this node; that TreeNode's Tag points back here.
			/// AddNodeToTree replaces it on every rebuild.
			/// </summary>
			public TreeNode treeNode;

			public NodeKind kind;

			/// <summary>
			/// Temporary preview image exported for shapes and group items; it stays empty for
			/// slide nodes.
			/// </summary>
			public string imagePath;

			/// <summary>
			/// Filled only on the clones built by BuildTextIndex, where it holds the concatenated
			/// text of every node merged under one caption.
			/// </summary>
			public string matchKey;

			/// <summary>
			/// Shallow copy: the clone shares the children list and the COM references. Setting
			/// matchKey on the clone leaves the source node's matchKey unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal OutlineNode Clone()
			{
				OutlineNode copy = new OutlineNode();
				copy.children = children;
				copy.caption = caption;
				copy.title = title;
				copy.shape = shape;
				copy.slide = slide;
				copy.displayText = displayText;
				copy.treeNode = treeNode;
				copy.kind = kind;
				copy.imagePath = imagePath;
				copy.matchKey = matchKey;
				return copy;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public OutlineNode()
			{
				children = new List<OutlineNode>();
				// Each new node gets its own braced GUID as caption and title. Two fresh nodes
				// therefore never merge in BuildTextIndex until a user edits the caption to match.
				caption = Guid.NewGuid().ToString("B");
				title = Guid.NewGuid().ToString("B");
				displayText = "";
				imagePath = "";
				matchKey = "";
			}
		}

		/// <summary>
		/// After cmdSel_Click this holds one node per slide. After cmdBgLayoutChange_Click it holds
		/// a flat list of shape and group-item nodes.
		/// </summary>
		public List<OutlineNode> nodes;

		/// <summary>
		/// Tracks whether the last bulk action on tv was a collapse. The rebuild handlers set it to
		/// true so the toggle button expands on its next click.
		/// </summary>
		private bool treeCollapsed;

		private IContainer components;

		private System.Windows.Forms.TreeView tv;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdSel;

		private Labels.DefaultLabel label1;

		private GroupBox groupBox6;

		private SyvoMex.AnimCheckBox chkAdvanceOnTime;

		private Controls2.NumericUpDown2 nudAdvanceTime;

		private Labels.DefaultLabel label4;

		private Labels.DefaultLabel label3;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdChain1;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdChain2;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdChain0;

		private TextBox txtText;

		private Labels.DefaultLabel label2;

		private Labels.DefaultLabel label5;

		private GroupBox groupBox7;

		private TextBox txtBackTextAll;

		private GroupBox groupBox5;

		private PictureBox picShow;

		private Labels.DefaultLabel label13;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdSameFontSize;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdFontBig;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdFontSmall;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdFontLast;

		private FlatComboBox cboFontName;

		private Labels.DefaultLabel label6;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdBgLayoutChange;

		private Labels.DefaultLabel label9;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdClearText;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdChangeAnimation;

		private SyvoMex.AnimCheckBox chkChangeAnimation;

		private SyvoMex.PocketControls.PaButton.PaStyleButton btnEditPpt;

		private Labels.DefaultLabel label10;

		private SyvoMex.PocketControls.PaButton.PaStyleButton pbOfficeDock8By12;

		private SyvoMex.PocketControls.PaButton.PaStyleButton pbOfficeDock9By16;

		private SyvoMex.PocketControls.PaButton.PaStyleButton pbOfficeClassic4By3;

		private TextBox txtSingleWordSep;

		private Labels.DefaultLabel label8;

		private SyvoMex.PocketControls.PaButton.PaStyleButton button1;

		private SyvoMex.AnimCheckBox chkAddText;

		private SyvoMex.AnimCheckBox chkJustChangeTextShowBackText;

		private StyledTabControls.StyledTabControl tabControl2;

		private TabPage tabPage5;

		private TabPage Page2;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdReplaceText;

		private Labels.DefaultLabel label11;

		private TabPage IndexTab;

		private TabPage tabPage1;

		private TextBox txtReplace;

		private Labels.DefaultLabel label12;

		private GroupBox groupBox2;

		private TextBox txtIndexStart;

		private Labels.DefaultLabel label16;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdReplaceFirst;

		private SyvoMex.PocketControls.PaButton.PaStyleButton cmdInsert;

		private RadioButton rbtnIndexCharcter;

		private RadioButton rbtnIndexRev123;

		private RadioButton rbtnIndex123;

		private Labels.DefaultLabel label7;

		public OutlineForm()
		{
			nodes = new List<OutlineNode>();
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSelection(Selection selection)
		{
		}

		/// <summary>
		/// Builds a fresh text index on each call and returns the caption of the first enumerated
		/// entry whose merged text equals text exactly. If there is no match or no model, it
		/// returns a new braced GUID, so the result never collides with an existing caption.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindCaptionForText(string text)
		{
			// With no model, BuildTextIndex would return null, so a fresh GUID is returned before
			// the index is built.
			if (nodes.Count == 0)
			{
				Guid guid = Guid.NewGuid();
				return guid.ToString("B");
			}
			Dictionary<string, OutlineNode> dictionary = BuildTextIndex();
			foreach (KeyValuePair<string, OutlineNode> item in dictionary)
			{
				if (item.Value.matchKey == text)
				{
					return item.Value.caption;
				}
			}
			return Guid.NewGuid().ToString("B");
		}

		/// <summary>
		/// Same lookup as FindCaptionForText, but it takes an index built once by the caller, so
		/// cmdInsert_Click does not rebuild it for every node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindCaption(Dictionary<string, OutlineNode> textIndex, string text)
		{
			// A null index (from an empty model) or an empty one both fall back to a new unique
			// caption.
			if (nodes.Count == 0 || textIndex == null || textIndex.Count == 0)
			{
				Guid guid = Guid.NewGuid();
				return guid.ToString("B");
			}
			foreach (KeyValuePair<string, OutlineNode> item in textIndex)
			{
				if (item.Value.matchKey == text)
				{
					return item.Value.caption;
				}
			}
			return Guid.NewGuid().ToString("B");
		}

		/// <summary>
		/// Builds a caption-to-merged-node index from at most the last three slide nodes, newest
		/// first. Inside each slide, text nodes and group items are grouped by caption. A later
		/// node joins a group only if its title matches the first member's title, and the group's
		/// shape texts are joined into matchKey. The per-slide results are then merged across
		/// slides by the same caption and title rule, with their matchKeys joined in the order the
		/// slides were visited. Returns null when nodes is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<string, OutlineNode> BuildTextIndex()
		{
			if (nodes.Count == 0)
			{
				return null;
			}
			Dictionary<string, List<OutlineNode>> dictionary = new Dictionary<string, List<OutlineNode>>();
			// The loop visits at most three indices counting down from the last: with 5 slides it
			// visits 4, 3 and 2; with 2 slides it visits 1 and 0.
			for (int index = nodes.Count - 1; index > nodes.Count - 4 && index >= 0; index--)
			{
				OutlineNode slideNode = nodes.ElementAt(index);
				if (slideNode.children.Count <= 0)
				{
					continue;
				}
				// Per-slide groups keyed by caption. A node whose caption is already present but
				// whose title differs from the first member's title is dropped.
				Dictionary<string, List<OutlineNode>> dictionary2 = new Dictionary<string, List<OutlineNode>>();
				for (int i = 0; i < slideNode.children.Count; i++)
				{
					OutlineNode child = slideNode.children[i];
					if (child.kind == OutlineNode.NodeKind.Text)
					{
						if (!dictionary2.ContainsKey(child.caption))
						{
							dictionary2.Add(child.caption, new List<OutlineNode>());
							dictionary2[child.caption].Add(child);
						}
						else if (dictionary2[child.caption][0].title == child.title)
						{
							dictionary2[child.caption].Add(child);
						}
					}
					else if (child.children.Count > 0)
					{
						// Every item of a non-text shape that has children is indexed, whatever
						// the item's own kind.
						for (int j = 0; j < child.children.Count; j++)
						{
							OutlineNode groupItem = child.children[j];
							if (!dictionary2.ContainsKey(groupItem.caption))
							{
								dictionary2.Add(groupItem.caption, new List<OutlineNode>());
								dictionary2[groupItem.caption].Add(groupItem);
							}
							else if (dictionary2[groupItem.caption][0].title == groupItem.title)
							{
								dictionary2[groupItem.caption].Add(groupItem);
							}
						}
					}
				}
				// Merges each caption group into one clone of its first member. For example, two
				// members with texts "Ab" and "Cd" give matchKey "AbCd".
				Dictionary<string, OutlineNode> dictionary3 = new Dictionary<string, OutlineNode>();
				foreach (KeyValuePair<string, List<OutlineNode>> item in dictionary2)
				{
					foreach (OutlineNode item2 in item.Value)
					{
						if (dictionary3.ContainsKey(item2.caption))
						{
							// The text is appended to the clone already stored for this caption,
							// not to the source node.
							dictionary3[item2.caption].matchKey += item2.shape.TextFrame2.TextRange.Text;
						}
						else
						{
							OutlineNode copy = item2.Clone();
							copy.matchKey = copy.shape.TextFrame2.TextRange.Text;
							dictionary3.Add(item2.caption, copy);
						}
					}
				}
				// Adds this slide's merged node under its caption across slides, using the same
				// title check. Because slides are visited last-first, the latest slide's entry
				// leads each list.
				foreach (KeyValuePair<string, OutlineNode> item3 in dictionary3)
				{
					if (!dictionary.ContainsKey(item3.Key))
					{
						dictionary.Add(item3.Key, new List<OutlineNode>());
						dictionary[item3.Key].Add(item3.Value);
					}
					else if (dictionary[item3.Key][0].title == item3.Value.title)
					{
						dictionary[item3.Key].Add(item3.Value);
					}
				}
			}
			// Final merge across slides. Caption A with matchKey "Hello" on slide 5 and "World" on
			// slide 4, both with the same title, gives one entry whose matchKey is "HelloWorld".
			Dictionary<string, OutlineNode> dictionary4 = new Dictionary<string, OutlineNode>();
			foreach (KeyValuePair<string, List<OutlineNode>> item4 in dictionary)
			{
				foreach (OutlineNode item5 in item4.Value)
				{
					if (dictionary4.ContainsKey(item5.caption))
					{
						dictionary4[item5.caption].matchKey += item5.matchKey;
					}
					else
					{
						OutlineNode copy2 = item5.Clone();
						copy2.matchKey = item5.matchKey;
						dictionary4.Add(item5.caption, copy2);
					}
				}
			}
			return dictionary4;
		}

		/// <summary>
		/// Rebuilds the model and tree from the selected slides, or from every slide when one or
		/// none is selected. Each slide becomes a Slide node with its shapes below it, and group
		/// shapes get their items as grandchildren. Each shape and item is classified and exported
		/// to a temporary preview image. The tree is left collapsed, with treeCollapsed set to
		/// match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdSel_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				// Passing Missing to Slides.Range selects every slide in the presentation.
				if (slideRange.Count <= 1)
				{
					slideRange = PowerPointHelpers.GetActivePresentation().Slides.Range(System.Reflection.Missing.Value);
				}
				tv.BeginUpdate();
				tv.Nodes.Clear();
				nodes.Clear();
				label9.Visible = true;
				// DoEvents lets label9 repaint while the long COM loop runs on the UI thread.
				System.Windows.Forms.Application.DoEvents();
				List<Slide> slides = ShapeArranger.GetInstance().ListSlidesInRange(slideRange);
				foreach (Slide slide in slides)
				{
					TreeNode slideTreeNode = new TreeNode();
					slideTreeNode.Text = slide.Name;
					OutlineNode slideNode = new OutlineNode();
					slideNode.slide = slide;
					slideNode.kind = OutlineNode.NodeKind.Slide;
					slideNode.treeNode = slideTreeNode;
					slideNode.displayText = slideTreeNode.Text;
					slideTreeNode.Tag = slideNode;
					List<Shape> shapes = ShapeArranger.GetInstance().ListShapesInCollection(slide.Shapes);
					label9.Text = StringTable.GetString2(190678) + (slides.IndexOf(slide) + 1) + StringTable.GetString2(64552) + slides.Count;
					System.Windows.Forms.Application.DoEvents();
					// The order is reversed from what ListShapesInCollection returns; the same is
					// done for group items.
					shapes.Reverse();
					foreach (Shape shape in shapes)
					{
						TreeNode shapeTreeNode = new TreeNode();
						shapeTreeNode.Text = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shape.Name);
						OutlineNode shapeNode = new OutlineNode();
						shapeNode.slide = slide;
						shapeNode.shape = shape;
						shapeNode.treeNode = shapeTreeNode;
						// The preview file path is kept for tv_AfterSelect, which loads it only if
						// the file still exists.
						shapeNode.imagePath = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "");
						shapeNode.kind = OutlineNode.NodeKind.Shape;
						shapeTreeNode.Tag = shapeNode;
						if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
						{
							List<Shape> groupItems = ShapeArranger.GetInstance().ListGroupItems(shape.GroupItems);
							groupItems.Reverse();
							foreach (Shape groupItem in groupItems)
							{
								TreeNode itemTreeNode = new TreeNode();
								itemTreeNode.Text = ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), groupItem.Name);
								OutlineNode itemNode = new OutlineNode();
								itemNode.slide = slide;
								itemNode.shape = groupItem;
								itemNode.treeNode = itemTreeNode;
								itemNode.imagePath = PowerPointHelper2.ExportShapeToTempFile(groupItem, true, 0, 0, "");
								// Classification order: a transparent text shape becomes Text,
								// otherwise a shape with non-blank text becomes Link, otherwise it
								// stays Shape.
								itemNode.kind = ShapeArranger.GetInstance().IsTransparentTextShape(groupItem) ? OutlineNode.NodeKind.Text : (ShapeArranger.GetInstance().HasNonBlankText(groupItem) ? OutlineNode.NodeKind.Link : OutlineNode.NodeKind.Shape);
								itemTreeNode.Tag = itemNode;
								// Text nodes show their actual text in the tree instead of the
								// translated shape name.
								if (itemNode.kind == OutlineNode.NodeKind.Text)
								{
									itemTreeNode.Text = itemNode.shape.TextFrame2.TextRange.Text;
								}
								itemNode.displayText = itemTreeNode.Text;
								shapeNode.children.Add(itemNode);
								shapeTreeNode.Nodes.Add(itemTreeNode);
							}
							// A group is marked Group only after its items are added, overriding
							// the Shape kind set above; groups are never classified as Text or
							// Link.
							shapeNode.kind = OutlineNode.NodeKind.Group;
							shapeTreeNode.Tag = shapeNode;
							shapeNode.displayText = shapeTreeNode.Text;
						}
						else
						{
							shapeNode.kind = ShapeArranger.GetInstance().IsTransparentTextShape(shape) ? OutlineNode.NodeKind.Text : (ShapeArranger.GetInstance().HasNonBlankText(shape) ? OutlineNode.NodeKind.Link : OutlineNode.NodeKind.Shape);
							if (shapeNode.kind == OutlineNode.NodeKind.Text)
							{
								shapeTreeNode.Text = shapeNode.shape.TextFrame2.TextRange.Text;
							}
							shapeNode.displayText = shapeTreeNode.Text;
						}
						slideTreeNode.Nodes.Add(shapeTreeNode);
						slideNode.children.Add(shapeNode);
					}
					nodes.Add(slideNode);
					tv.Nodes.Add(slideTreeNode);
				}
				// Each rebuild ends collapsed so the expand toggle starts from a known state.
				tv.CollapseAll();
				treeCollapsed = true;
				label9.Visible = false;
				System.Windows.Forms.Application.DoEvents();
				tv.EndUpdate();
				tv.Invalidate();
			}
		}

		/// <summary>
		/// Lists the shapes of the first selected slide as a flat tree, one level of group items
		/// deep, and expands it. Tree nodes here carry Shape objects in Tag, while nodes receives
		/// matching OutlineNode entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdBgLayoutChange_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				// This view tags tree nodes with raw Shape objects rather than OutlineNode, so
				// tv_AfterSelect skips them and tv_DrawNode draws their text without a kind badge.
				// Nodes added here carry no kind or slide.
				tv.Nodes.Clear();
				nodes.Clear();
				tv.AllowDrop = true;
				// SlideRange indexing is 1-based, so [1] is the first selected slide; only that
				// slide is listed.
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				List<Shape> slideShapes = new List<Shape>();
				foreach (Shape shape in slide.Shapes)
				{
					slideShapes.Add(shape);
				}
				// Shapes are copied into a list first so they can be reversed before display.
				slideShapes.Reverse();
				foreach (Shape shape2 in slideShapes)
				{
					TreeNode treeNode = new TreeNode(ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shape2.Name));
					treeNode.Tag = shape2;
					if (shape2.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
					{
						List<Shape> groupItems = new List<Shape>();
						foreach (Shape item in shape2.GroupItems)
						{
							groupItems.Add(item);
						}
						groupItems.Reverse();
						foreach (Shape item2 in groupItems)
						{
							TreeNode treeNode2 = new TreeNode(ShapeNameTranslation.Translator.GetInstance().TranslateText(StringTable.GetString2(64452), item2.Name));
							treeNode2.Tag = item2;
							treeNode.Nodes.Add(treeNode2);
							OutlineNode itemNode = new OutlineNode();
							itemNode.shape = item2;
							itemNode.treeNode = treeNode2;
							// Group items are added to nodes before their parent group, so nodes
							// ends up as a flat list of items followed by their group.
							nodes.Add(itemNode);
						}
						// A group's tree text gets a prefix from the string table ahead of its
						// translated name.
						treeNode.Text = StringTable.GetString2(190696) + treeNode.Text;
					}
					// Only shape and treeNode are set, so kind keeps its default value, Slide.
					OutlineNode shapeNode = new OutlineNode();
					shapeNode.shape = shape2;
					shapeNode.treeNode = treeNode;
					nodes.Add(shapeNode);
					tv.Nodes.Add(treeNode);
				}
				tv.ExpandAll();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdFontLast_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Makes two duplicates after the first selected slide: the first uses another layout of
		/// the master with swapped colours, the second uses the slide's own layout and text colour.
		/// If the master has only one layout, a blank layout whose background is the text colour is
		/// created for the swap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdSameFontSize_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				CustomLayout ownLayout = slide.CustomLayout;
				CustomLayout otherLayout = null;
				// Picks the first layout of the master that is not the slide's own layout,
				// compared by object reference.
				foreach (CustomLayout layout in slide.Master.CustomLayouts)
				{
					if ((object)ownLayout != (object)layout)
					{
						otherLayout = layout;
						break;
					}
				}
				// When the layout follows the master background, the colour is read from the
				// master instead of the layout.
				int ownBackground = (ownLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue) ? PowerPointHelpers.ResolveColorRgb(slide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(ownLayout.Background.Fill.ForeColor);
				int textColor = -1;
				// The colour is taken from the last shape with editable text, because the loop
				// does not break. If no such shape exists, textColor stays at -1 and the method returns
				// without changes.
				foreach (Shape shape in slide.Shapes)
				{
					if (ShapeArranger.GetInstance().HasEditableText(shape))
					{
						textColor = PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
					}
				}
				if (textColor == -1)
				{
					return;
				}
				if (otherLayout == null)
				{
					// The new layout is added at position Count. Its shapes are copied to a list
					// before deletion so the collection being enumerated does not change under the
					// loop.
					otherLayout = slide.Master.CustomLayouts.Add(slide.Master.CustomLayouts.Count);
					List<Shape> layoutShapes = new List<Shape>();
					foreach (Shape item in otherLayout.Shapes)
					{
						layoutShapes.Add(item);
					}
					foreach (Shape layoutShape in layoutShapes)
					{
						layoutShape.Delete();
					}
					// The background is made a solid fill of the text colour, so the equality
					// check below always holds for a newly created layout.
					otherLayout.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
					otherLayout.Background.Fill.Solid();
					otherLayout.Background.Fill.ForeColor.RGB = textColor;
				}
				int otherBackground = (otherLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue) ? PowerPointHelpers.ResolveColorRgb(slide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(otherLayout.Background.Fill.ForeColor);
				int altTextColor = 0;
				// Only when the alternative layout's background equals the text colour does the
				// copy's text take the original background colour. Otherwise altTextColor stays at 0.
				if (otherBackground == textColor)
				{
					// Example: black text on a white slide gives a new black layout, so the first
					// copy gets white text.
					altTextColor = ownBackground;
				}
				int copiesLeft = 2;
				// copiesLeft runs 1 and then 0, so the first duplicate uses otherLayout and altTextColor and the second
				// uses ownLayout and textColor. Each duplicate is made from the previous one, so the copies
				// come out in order after the source.
				while (copiesLeft-- > 0)
				{
					// Duplicate returns a range; [1] is the new slide, which PowerPoint places
					// right after its source.
					Slide copy = slide.Duplicate()[1];
					copy.CustomLayout = ((copiesLeft == 1) ? otherLayout : ownLayout);
					foreach (Shape copyShape in copy.Shapes)
					{
						if (ShapeArranger.GetInstance().HasEditableText(copyShape))
						{
							copyShape.TextFrame2.TextRange.Font.Fill.Solid();
							copyShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ((copiesLeft == 1) ? altTextColor : textColor);
							// Only the first editable text shape on each copy is recoloured.
							break;
						}
					}
					slide = copy;
				}
			}
		}

		/// <summary>
		/// Moves the first selected slide to the next layout of its master and recolours its first
		/// editable text shape so it stays readable. If the master has fewer than two layouts, a
		/// layout with a solid background in the text colour is created first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdFontSmall_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				CustomLayout customLayout = slide.CustomLayout;
				List<CustomLayout> layouts = new List<CustomLayout>();
				foreach (CustomLayout layout in slide.Master.CustomLayouts)
				{
					layouts.Add(layout);
				}
				int backColor = (customLayout.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue) ? PowerPointHelpers.ResolveColorRgb(slide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(customLayout.Background.Fill.ForeColor);
				int textColor = 0;
				CustomLayout nextLayout = null;
				// With a single layout there is nothing to cycle to, so a new layout is built from
				// the slide's text colour.
				if (layouts.Count < 2)
				{
					foreach (Shape shape in slide.Shapes)
					{
						if (ShapeArranger.GetInstance().HasEditableText(shape))
						{
							textColor = PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
						}
					}
					// If text and background are the same colour, each channel c becomes 255 - c,
					// so (255,255,255) becomes (0,0,0). This keeps the new layout visibly
					// different.
					if (textColor == backColor)
					{
						Color color = Conversion.ColorMatcher.FromBgrHex(backColor);
						textColor = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B));
					}
					// The new layout is also appended to the local list, though the index lookup
					// below is not reached in this branch.
					nextLayout = slide.Master.CustomLayouts.Add(slide.Master.CustomLayouts.Count);
					nextLayout.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
					nextLayout.Background.Fill.Solid();
					nextLayout.Background.Fill.ForeColor.RGB = textColor;
					layouts.Add(nextLayout);
				}
				else
				{
					// Wraps around the list: with 3 layouts and the current one at index 2, (2 +
					// 1) % 3 gives 0. If IndexOf returns -1, the result is 0, the first layout.
					nextLayout = layouts[(layouts.IndexOf(customLayout) + 1) % layouts.Count];
				}
				// The next layout's background colour is resolved. When it equals the old
				// background, the text takes the inverted old background colour instead.
				int nextBackColor;
				if (nextLayout.FollowMasterBackground != Microsoft.Office.Core.MsoTriState.msoTrue)
				{
					nextBackColor = PowerPointHelpers.ResolveColorRgb(nextLayout.Background.Fill.ForeColor);
				}
				else
				{
					nextBackColor = PowerPointHelpers.ResolveColorRgb(slide.Master.Background.Fill.ForeColor);
				}
				// By default the text takes the old background colour, so text that was black on
				// white becomes white on the new layout's background.
				int newTextColor = backColor;
				if (nextBackColor == backColor)
				{
					Color inverse = Conversion.ColorMatcher.FromBgrHex(backColor);
					newTextColor = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(255 - inverse.R, 255 - inverse.G, 255 - inverse.B));
				}
				// The layout is switched before the recolouring loop, which then breaks after the
				// first editable text shape.
				slide.CustomLayout = nextLayout;
				foreach (Shape shape2 in slide.Shapes)
				{
					if (ShapeArranger.GetInstance().HasEditableText(shape2))
					{
						shape2.TextFrame2.TextRange.Font.Fill.Solid();
						shape2.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = newTextColor;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the text in txtText in one of two ways. Without Ctrl held, it appends one blank
		/// slide per non-empty '|'-separated part, each with a centred 88-point black text box.
		/// With Ctrl held, it writes the parts into the editable text shapes of the selected shapes
		/// or slides, reusing the parts in turn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdClearText_Click(object sender, EventArgs e)
		{
			// Empty input shows a warning and changes nothing.
			if (string.IsNullOrEmpty(txtText.Text))
			{
				MessageDisplay.Show2(StringTable.GetString2(190708), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				return;
			}
			// The Ctrl state is read when the click is handled and picks between the two modes.
			if (!PowerPointHelpers.IsControlPressed())
			{
				string inputText = txtText.Text;
				inputText = inputText.Replace(StringTable.GetString2(56770), StringTable.GetString2(60816));
				inputText = inputText.Replace(StringTable.GetString2(58632), StringTable.GetString2(60816));
				// Both string-table substitutions turn certain text into the same replacement
				// before splitting on '|'.
				string[] parts = inputText.Split('|');
				Presentation presentation = PowerPointHelpers.GetActivePresentation();
				SizeF slideSize = PowerPointHelpers.GetSlideSize();
				foreach (string part in parts)
				{
					if (!string.IsNullOrEmpty(part))
					{
						// Slides.Add at index Count + 1 appends after the current last slide.
						Slide slide = presentation.Slides.Add(presentation.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
						// The box spans the full slide width, is 100 points tall and is centred
						// vertically: on a 540-point-high slide its top is 540 / 2 - 50 = 220.
						Shape textbox = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, slideSize.Height / 2f - 50f, slideSize.Width, 100f);
						textbox.TextFrame2.TextRange.Font.Name = StringTable.GetString2(190732);
						textbox.TextFrame2.TextRange.Font.NameFarEast = StringTable.GetString2(190732);
						textbox.TextFrame2.TextRange.Text = part;
						textbox.TextFrame2.TextRange.Font.Size = 88f;
						textbox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
						textbox.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
						textbox.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
						textbox.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
						textbox.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
					}
				}
				return;
			}
			// In this mode, empty parts from input such as "a||b" are kept and written as empty
			// text.
			string fillText = txtText.Text;
			fillText = fillText.Replace(StringTable.GetString2(56770), StringTable.GetString2(60816));
			fillText = fillText.Replace(StringTable.GetString2(58632), StringTable.GetString2(60816));
			string[] fillParts = fillText.Split('|');
			List<Shape> targets = new List<Shape>();
			// Selected shapes take priority; only when none are selected are all shapes of the
			// selected slides used.
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				PowerPointHelpers.CollectSelectedShapesOut(out targets);
			}
			else if (PowerPointHelpers.HasSelectedSlides(null))
			{
				SlideRange slideRange = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide selectedSlide in slideRange)
				{
					foreach (Shape shape in selectedSlide.Shapes)
					{
						targets.Add(shape);
					}
				}
			}
			if (targets.Count > 0)
			{
				int index = 0;
				foreach (Shape target in targets)
				{
					if (ShapeArranger.GetInstance().HasEditableText(target))
					{
						// index advances only on text shapes and wraps by modulo: 3 parts over 5
						// text shapes gives parts 0, 1, 2, 0, 1.
						target.TextFrame2.TextRange.Text = fillParts[index++ % fillParts.Length];
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdChangeAnimation_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdReplaceText_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdFontBig_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdChain0_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdChain2_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdChain1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Splits the first editable text shape of the first selected slide into one slide per
		/// character, each with a font 1.2 times larger, and then deletes the source slide.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbOfficeDock8By12_Click(object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				string shapeText = "";
				// Only the first shape with editable text supplies the characters.
				foreach (Shape shape in slide.Shapes)
				{
					if (ShapeArranger.GetInstance().HasEditableText(shape))
					{
						shapeText = shape.TextFrame2.TextRange.Text;
						break;
					}
				}
				List<Slide> copies = new List<Slide>();
				Slide last = slide;
				// Each copy is duplicated from the previous one, so the copies stay in reading
				// order after the source.
				for (int i = 0; i < shapeText.Length; i++)
				{
					Slide copy = last.Duplicate()[1];
					copies.Add(copy);
					last = copy;
				}
				foreach (Slide copy2 in copies)
				{
					foreach (Shape shape2 in copy2.Shapes)
					{
						if (ShapeArranger.GetInstance().HasEditableText(shape2))
						{
							// get_Characters is 1-based, so copy k keeps character k + 1: "ABC"
							// gives slides showing "A", "B" and "C", and a 20-point font becomes
							// 24.
							shape2.TextFrame2.TextRange.Text = shape2.TextFrame2.TextRange.get_Characters(copies.IndexOf(copy2) + 1, 1).Text;
							shape2.TextFrame2.TextRange.Font.Size *= 1.2f;
							break;
						}
					}
				}
				// The source slide is deleted even when it had no text and no copies were made.
				slide.Delete();
			}
		}

		/// <summary>
		/// Fits txtText into the shape of the Text node last selected in the tree; txtText.Tag is
		/// set only by tv_AfterSelect, and only for Text nodes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbOfficeDock9By16_Click(object sender, EventArgs e)
		{
			OutlineNode outlineNode = (OutlineNode)txtText.Tag;
			if (outlineNode != null)
			{
				ShapeArranger.GetInstance().FitTextToShape(outlineNode.shape, txtText.Text, 1, true, true, null, false, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboFontName_SelectionChangeCommitted(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnEditPpt_Click(object sender, EventArgs e)
		{
			SyvoMex.PowerPointHelper.ExcutemCmd("");
		}

		/// <summary>
		/// Loads the selected model node into the side controls and selects its slide, and its
		/// shape when there is one, in PowerPoint. Tree nodes whose Tag is not an OutlineNode are
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tv_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Any exception from the COM calls is swallowed, so a failure partway leaves the
			// controls partly updated.
			try
			{
				OutlineNode outlineNode = e.Node.Tag as OutlineNode;
				if (outlineNode != null)
				{
					// The timing box is enabled and filled only when the slide advances on time.
					chkAdvanceOnTime.Checked = (outlineNode.slide.SlideShowTransition.AdvanceOnTime == Microsoft.Office.Core.MsoTriState.msoTrue);
					nudAdvanceTime.Enabled = chkAdvanceOnTime.Checked;
					if (nudAdvanceTime.Enabled)
					{
						nudAdvanceTime.Text = outlineNode.slide.SlideShowTransition.AdvanceTime.ToString();
					}
					outlineNode.slide.Select();
					// The title and caption boxes are bound to this node through Tag, so later
					// edits write back through their TextChanged handlers.
					txtReplace.Text = outlineNode.title;
					txtReplace.Tag = outlineNode;
					txtSingleWordSep.Text = outlineNode.caption;
					txtSingleWordSep.Tag = outlineNode;
					// Slide nodes have no preview image, and a missing temporary file is skipped
					// too.
					if (outlineNode.kind != OutlineNode.NodeKind.Slide && File.Exists(outlineNode.imagePath))
					{
						picShow.Image = Image.FromFile(outlineNode.imagePath);
						picShow.SizeMode = PictureBoxSizeMode.Zoom;
						// Setting Checked here raises chkAddText_CheckStateChanged. chkAddText.Tag
						// is cleared first, so that handler changes no node, and then set to this one.
						chkAddText.Tag = null;
						chkAddText.Checked = (outlineNode.kind == OutlineNode.NodeKind.Shape);
						chkAddText.Tag = outlineNode;
						if (outlineNode.kind == OutlineNode.NodeKind.Text)
						{
							txtText.Text = outlineNode.shape.TextFrame2.TextRange.Text;
							txtText.Tag = outlineNode;
						}
						outlineNode.shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Owner-draws only rows that are visible: a highlighted background when selected, then for
		/// model nodes a square kind badge followed by the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tv_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Skips zero-height rows and rows lying fully above or below the control's client
			// area.
			if (e.Bounds.Height != 0 && e.Bounds.Y + e.Bounds.Height > 0 && e.Bounds.Y <= tv.Height)
			{
				// The row is stretched to the control's width minus a 5-pixel margin, not just the
				// text width.
				Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, tv.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);
				if (e.Node.IsSelected)
				{
					SolidBrush brush = new SolidBrush(Color.FromArgb(255, 243, 241));
					Pen pen = new Pen(Color.FromArgb(246, 177, 167));
					Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - 1);
					e.Graphics.FillRectangle(brush, rect2);
					e.Graphics.DrawRectangle(pen, rect2);
				}
				else
				{
					SolidBrush brush2 = new SolidBrush(Color.FromArgb(255, 255, 255));
					e.Graphics.FillRectangle(brush2, rect);
				}
				OutlineNode outlineNode = e.Node.Tag as OutlineNode;
				if (outlineNode != null)
				{
					// The badge is square and as tall as the row minus 3: with ItemHeight 20 it is
					// 17 by 17. The text rectangle is offset by one pixel to centre the label
					// visually.
					Rectangle rectangle = new Rectangle(rect.X + 1, rect.Y + 1, rect.Height - 3, rect.Height - 3);
					Rectangle rectangle2 = new Rectangle(rect.X + 1, rect.Y + 2, rect.Height - 2, rect.Height - 2);
					string badgeText = StringTable.GetString2(143230);
					Color color = Color.White;
					// Group shows pink, Text yellow and Link blue; Slide keeps white with its own
					// label, and Shape keeps white with the default label.
					if (outlineNode.kind == OutlineNode.NodeKind.Group)
					{
						badgeText = StringTable.GetString2(190750);
						color = Color.LightPink;
					}
					else if (outlineNode.kind == OutlineNode.NodeKind.Text)
					{
						badgeText = StringTable.GetString2(143242);
						color = Color.LightYellow;
					}
					else if (outlineNode.kind == OutlineNode.NodeKind.Link)
					{
						badgeText = StringTable.GetString2(143248);
						color = Color.LightBlue;
					}
					else if (outlineNode.kind == OutlineNode.NodeKind.Slide)
					{
						badgeText = StringTable.GetString2(190756);
					}
					StringFormat badgeFormat = new StringFormat();
					badgeFormat.LineAlignment = StringAlignment.Center;
					badgeFormat.Alignment = StringAlignment.Center;
					e.Graphics.FillRectangle(new SolidBrush(color), rectangle);
					e.Graphics.DrawRectangle(Pens.Black, rectangle);
					e.Graphics.DrawString(badgeText, new System.Drawing.Font(tv.Font.FontFamily, tv.Font.Size - 1f), new SolidBrush(tv.ForeColor), rectangle2, badgeFormat);
					// The node text starts 2 pixels to the right of the badge.
					Rectangle rect3 = new Rectangle(rectangle.Right + 2, rect.Y, rect.Width - rectangle.Width, rect.Height);
					StringFormat textFormat = new StringFormat();
					textFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(e.Node.Text, tv.Font, new SolidBrush(tv.ForeColor), rect3, textFormat);
				}
				else
				{
					// Tree nodes tagged with raw Shape objects are drawn as plain text across the
					// whole row.
					StringFormat textFormat = new StringFormat();
					textFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(e.Node.Text, tv.Font, new SolidBrush(tv.ForeColor), rect, textFormat);
				}
			}
		}

		/// <summary>
		/// Selects a node on any mouse button, but only when the click lands right of the node's
		/// left edge, so clicks on the expand glyph and indent area do not select.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tv_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode nodeAt = tv.GetNodeAt(e.X, e.Y);
			if (nodeAt != null && nodeAt.Bounds.Left < e.X)
			{
				tv.SelectedNode = nodeAt;
			}
		}

		/// <summary>
		/// Toggles between expanding and collapsing the whole tree based on treeCollapsed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbOfficeClassic4By3_Click(object sender, EventArgs e)
		{
			if (treeCollapsed)
			{
				tv.ExpandAll();
			}
			else
			{
				tv.CollapseAll();
			}
			treeCollapsed = !treeCollapsed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reclassifies the node bound through chkAddText.Tag and repaints the tree. The new kind
		/// depends on the other checkbox and the shape's text, not on this box's checked state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chkAddText_CheckStateChanged(object sender, EventArgs e)
		{
			OutlineNode outlineNode = (OutlineNode)chkAddText.Tag;
			// Slide and Group nodes are never reclassified. When no rule below matches, the kind
			// stays as it was.
			if (outlineNode != null && (outlineNode.kind == OutlineNode.NodeKind.Link || outlineNode.kind == OutlineNode.NodeKind.Shape || outlineNode.kind == OutlineNode.NodeKind.Text))
			{
				if (chkJustChangeTextShowBackText.Checked)
				{
					outlineNode.kind = OutlineNode.NodeKind.Shape;
				}
				else if (ShapeArranger.GetInstance().HasEditableText(outlineNode.shape))
				{
					outlineNode.kind = OutlineNode.NodeKind.Text;
				}
				else if (ShapeArranger.GetInstance().HasNonBlankText(outlineNode.shape))
				{
					outlineNode.kind = OutlineNode.NodeKind.Link;
				}
				tv.Invalidate();
			}
		}

		/// <summary>
		/// Recursively rebuilds TreeNodes from model nodes and rebinds each node's treeNode. Shape
		/// nodes are left out unless chkJustChangeTextShowBackText is checked, and leaving one out
		/// also drops its whole subtree.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddNodeToTree(OutlineNode node, TreeNodeCollection treeNodes)
		{
			// Group, Text, Link and Slide nodes are always added.
			if (node.kind != OutlineNode.NodeKind.Shape || chkJustChangeTextShowBackText.Checked)
			{
				TreeNode treeNode = new TreeNode();
				treeNode.Text = node.displayText;
				node.treeNode = treeNode;
				treeNode.Tag = node;
				if (node.children.Count > 0)
				{
					foreach (OutlineNode child in node.children)
					{
						AddNodeToTree(child, treeNode.Nodes);
					}
				}
				treeNodes.Add(treeNode);
			}
		}

		/// <summary>
		/// Rebuilds the whole tree from nodes so that Shape nodes are shown or hidden to match the
		/// checkbox. The box is checked in the designer before this handler is attached, so no
		/// rebuild runs during InitializeComponent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chkJustChangeTextShowBackText_CheckStateChanged(object sender, EventArgs e)
		{
			tv.BeginUpdate();
			tv.Nodes.Clear();
			label9.Visible = true;
			System.Windows.Forms.Application.DoEvents();
			foreach (OutlineNode current in nodes)
			{
				label9.Text = StringTable.GetString2(190678) + (nodes.IndexOf(current) + 1) + StringTable.GetString2(64552) + nodes.Count;
				System.Windows.Forms.Application.DoEvents();
				AddNodeToTree(current, tv.Nodes);
			}
			tv.CollapseAll();
			treeCollapsed = true;
			label9.Visible = false;
			System.Windows.Forms.Application.DoEvents();
			tv.EndUpdate();
			tv.Invalidate();
		}

		/// <summary>
		/// Writes the title text back to the bound node; with no node bound, edits are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtReplace_TextChanged(object sender, EventArgs e)
		{
			OutlineNode outlineNode = (OutlineNode)txtReplace.Tag;
			if (outlineNode != null)
			{
				outlineNode.title = txtReplace.Text;
			}
		}

		/// <summary>
		/// Writes the caption text back to the bound node. The caption is the key BuildTextIndex
		/// groups by.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtSingleWordSep_TextChanged(object sender, EventArgs e)
		{
			OutlineNode outlineNode = (OutlineNode)txtSingleWordSep.Tag;
			if (outlineNode != null)
			{
				outlineNode.caption = txtSingleWordSep.Text;
			}
		}

		/// <summary>
		/// Re-captions every Text node in the model from a text index built once from the current
		/// captions. Text that matches an index entry takes that entry's caption, and unmatched
		/// text gets a fresh GUID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmdInsert_Click(object sender, EventArgs e)
		{
			label9.Visible = true;
			System.Windows.Forms.Application.DoEvents();
			// The index is built before any caption changes, so updates made in this pass do not
			// affect matches later in the same pass.
			Dictionary<string, OutlineNode> dictionary = BuildTextIndex();
			foreach (OutlineNode current in nodes)
			{
				label9.Text = StringTable.GetString2(190762) + (nodes.IndexOf(current) + 1) + StringTable.GetString2(64552) + nodes.Count;
				System.Windows.Forms.Application.DoEvents();
				UpdateCaption(dictionary, current);
			}
			label9.Visible = false;
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Sets a node's caption from the index by exact match on its current shape text. For
		/// example, if caption C merged only the text "Hi", every Text node reading "Hi" receives
		/// caption C.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCaption(Dictionary<string, OutlineNode> textIndex, OutlineNode node)
		{
			// Only Text nodes are re-captioned. UpdateCaption recurses into children, so it also
			// reaches the nodes below the slide nodes built by cmdSel_Click.
			if (node.kind == OutlineNode.NodeKind.Text)
			{
				node.caption = FindCaption(textIndex, node.shape.TextFrame2.TextRange.Text);
			}
			foreach (OutlineNode child in node.children)
			{
				UpdateCaption(textIndex, child);
			}
		}

		/// <summary>
		/// Disposes the designer components container, then lets the base form dispose its
		/// controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and attaches their handlers. cmdReplaceFirst is wired
		/// to cmdFontLast_Click. chkJustChangeTextShowBackText is checked before its handler is
		/// attached, and tv uses owner-drawn text with a row height of 20, which tv_DrawNode uses
		/// to size its badges.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlineForm));
			this.tv = new System.Windows.Forms.TreeView();
			this.cmdSel = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label1 = new Labels.DefaultLabel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.chkAdvanceOnTime = new SyvoMex.AnimCheckBox();
			this.nudAdvanceTime = new Controls2.NumericUpDown2();
			this.cmdSameFontSize = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdFontBig = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdFontSmall = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdFontLast = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label13 = new Labels.DefaultLabel();
			this.label4 = new Labels.DefaultLabel();
			this.label3 = new Labels.DefaultLabel();
			this.chkAddText = new SyvoMex.AnimCheckBox();
			this.txtSingleWordSep = new System.Windows.Forms.TextBox();
			this.cboFontName = new FlatComboBox();
			this.label6 = new Labels.DefaultLabel();
			this.label8 = new Labels.DefaultLabel();
			this.pbOfficeDock9By16 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.pbOfficeDock8By12 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdChain1 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdChain2 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.cmdChain0 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label2 = new Labels.DefaultLabel();
			this.label5 = new Labels.DefaultLabel();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtBackTextAll = new System.Windows.Forms.TextBox();
			this.cmdClearText = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label10 = new Labels.DefaultLabel();
			this.cmdChangeAnimation = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.picShow = new System.Windows.Forms.PictureBox();
			this.cmdBgLayoutChange = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label9 = new Labels.DefaultLabel();
			this.chkChangeAnimation = new SyvoMex.AnimCheckBox();
			this.btnEditPpt = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.pbOfficeClassic4By3 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.button1 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.chkJustChangeTextShowBackText = new SyvoMex.AnimCheckBox();
			this.tabControl2 = new StyledTabControls.StyledTabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.label12 = new Labels.DefaultLabel();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.Page2 = new System.Windows.Forms.TabPage();
			this.cmdReplaceText = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label11 = new Labels.DefaultLabel();
			this.IndexTab = new System.Windows.Forms.TabPage();
			this.txtIndexStart = new System.Windows.Forms.TextBox();
			this.label16 = new Labels.DefaultLabel();
			this.cmdReplaceFirst = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cmdInsert = new SyvoMex.PocketControls.PaButton.PaStyleButton();
			this.label7 = new Labels.DefaultLabel();
			this.rbtnIndex123 = new System.Windows.Forms.RadioButton();
			this.rbtnIndexRev123 = new System.Windows.Forms.RadioButton();
			this.rbtnIndexCharcter = new System.Windows.Forms.RadioButton();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picShow).BeginInit();
			this.tabControl2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.Page2.SuspendLayout();
			this.IndexTab.SuspendLayout();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.tv.AllowDrop = true;
			this.tv.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.tv.ItemHeight = 20;
			this.tv.Location = new System.Drawing.Point(32, 96);
			this.tv.Name = "tv";
			this.tv.ShowNodeToolTips = true;
			this.tv.Size = new System.Drawing.Size(428, 515);
			this.tv.TabIndex = 10;
			this.tv.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(tv_DrawNode);
			this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tv_AfterSelect);
			this.tv.MouseDown += new System.Windows.Forms.MouseEventHandler(tv_MouseDown);
			this.cmdSel.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdSel.Location = new System.Drawing.Point(32, 64);
			this.cmdSel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdSel.Name = "cmdSel";
			this.cmdSel.Size = new System.Drawing.Size(76, 28);
			this.cmdSel.TabIndex = 0;
			this.cmdSel.Text = "选中幻灯片";
			this.cmdSel.Click += new System.EventHandler(cmdSel_Click);
			this.label1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(19, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "工作区：";
			this.groupBox6.Controls.Add(this.chkAdvanceOnTime);
			this.groupBox6.Controls.Add(this.nudAdvanceTime);
			this.groupBox6.Controls.Add(this.cmdSameFontSize);
			this.groupBox6.Controls.Add(this.cmdFontBig);
			this.groupBox6.Controls.Add(this.cmdFontSmall);
			this.groupBox6.Controls.Add(this.cmdFontLast);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.label4);
			this.groupBox6.Controls.Add(this.label3);
			this.groupBox6.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox6.Location = new System.Drawing.Point(476, 257);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(327, 126);
			this.groupBox6.TabIndex = 12;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "播放设置";
			this.chkAdvanceOnTime.AutoSize = true;
			this.chkAdvanceOnTime.BackColor = System.Drawing.Color.Transparent;
			this.chkAdvanceOnTime.BindData = null;
			this.chkAdvanceOnTime.BRectangle = true;
			this.chkAdvanceOnTime.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkAdvanceOnTime.Location = new System.Drawing.Point(90, 31);
			this.chkAdvanceOnTime.Name = "chkAdvanceOnTime";
			this.chkAdvanceOnTime.Size = new System.Drawing.Size(51, 21);
			this.chkAdvanceOnTime.TabIndex = 13;
			this.chkAdvanceOnTime.Text = "启用";
			this.chkAdvanceOnTime.UseVisualStyleBackColor = true;
			this.nudAdvanceTime.BoundControl = null;
			this.nudAdvanceTime.SetTagValue(null);
			this.nudAdvanceTime.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
			this.nudAdvanceTime.DecimalPlaces = 3;
			this.nudAdvanceTime.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.nudAdvanceTime.ShowUnit = true;
			this.nudAdvanceTime.SetHideSelection(true);
			this.nudAdvanceTime.StepSize = 0.01f;
			this.nudAdvanceTime.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
			this.nudAdvanceTime.Location = new System.Drawing.Point(90, 56);
			this.nudAdvanceTime.Margin = new System.Windows.Forms.Padding(1);
			this.nudAdvanceTime.MaximumValue = 2147483647.0;
			this.nudAdvanceTime.SetMaxLength(32767);
			this.nudAdvanceTime.MinimumValue = 0.0;
			this.nudAdvanceTime.MinimumSize = new System.Drawing.Size(0, 18);
			this.nudAdvanceTime.MixedState = false;
			this.nudAdvanceTime.SetMultiline(true);
			this.nudAdvanceTime.Name = "nudAdvanceTime";
			this.nudAdvanceTime.Size = new System.Drawing.Size(145, 23);
			this.nudAdvanceTime.UnitSuffix = "";
			this.nudAdvanceTime.TabIndex = 12;
			this.nudAdvanceTime.Text = "0";
			this.nudAdvanceTime.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.nudAdvanceTime.TextColor = System.Drawing.SystemColors.WindowText;
			this.cmdSameFontSize.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdSameFontSize.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdSameFontSize.Location = new System.Drawing.Point(241, 89);
			this.cmdSameFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdSameFontSize.Name = "cmdSameFontSize";
			this.cmdSameFontSize.Size = new System.Drawing.Size(71, 22);
			this.cmdSameFontSize.TabIndex = 0;
			this.cmdSameFontSize.Text = "相同字体";
			this.cmdSameFontSize.Click += new System.EventHandler(cmdSameFontSize_Click);
			this.cmdFontBig.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdFontBig.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdFontBig.Location = new System.Drawing.Point(167, 89);
			this.cmdFontBig.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdFontBig.Name = "cmdFontBig";
			this.cmdFontBig.Size = new System.Drawing.Size(71, 22);
			this.cmdFontBig.TabIndex = 0;
			this.cmdFontBig.Text = "字体变大";
			this.cmdFontBig.Click += new System.EventHandler(cmdFontBig_Click);
			this.cmdFontSmall.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdFontSmall.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdFontSmall.Location = new System.Drawing.Point(90, 89);
			this.cmdFontSmall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdFontSmall.Name = "cmdFontSmall";
			this.cmdFontSmall.Size = new System.Drawing.Size(71, 22);
			this.cmdFontSmall.TabIndex = 0;
			this.cmdFontSmall.Text = "字体变小";
			this.cmdFontSmall.Click += new System.EventHandler(cmdFontSmall_Click);
			this.cmdFontLast.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdFontLast.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdFontLast.Location = new System.Drawing.Point(242, 57);
			this.cmdFontLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdFontLast.Name = "cmdFontLast";
			this.cmdFontLast.Size = new System.Drawing.Size(71, 22);
			this.cmdFontLast.TabIndex = 0;
			this.cmdFontLast.Text = "应用";
			this.cmdFontLast.Click += new System.EventHandler(cmdFontLast_Click);
			this.label13.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(17, 91);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(59, 17);
			this.label13.TabIndex = 11;
			this.label13.Text = "字体效果：";
			this.label4.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(17, 59);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 17);
			this.label4.TabIndex = 11;
			this.label4.Text = "字体名称：";
			this.label3.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(17, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 17);
			this.label3.TabIndex = 11;
			this.label3.Text = "字体大小：";
			this.chkAddText.AutoSize = true;
			this.chkAddText.BackColor = System.Drawing.Color.Transparent;
			this.chkAddText.BindData = null;
			this.chkAddText.BRectangle = true;
			this.chkAddText.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkAddText.Location = new System.Drawing.Point(11, 116);
			this.chkAddText.Name = "chkAddText";
			this.chkAddText.Size = new System.Drawing.Size(75, 21);
			this.chkAddText.TabIndex = 13;
			this.chkAddText.Text = "加为留言";
			this.chkAddText.UseVisualStyleBackColor = true;
			this.chkAddText.CheckStateChanged += new System.EventHandler(chkAddText_CheckStateChanged);
			this.txtSingleWordSep.Location = new System.Drawing.Point(74, 10);
			this.txtSingleWordSep.Margin = new System.Windows.Forms.Padding(1);
			this.txtSingleWordSep.MinimumSize = new System.Drawing.Size(4, 18);
			this.txtSingleWordSep.Multiline = true;
			this.txtSingleWordSep.Name = "txtSingleWordSep";
			this.txtSingleWordSep.Size = new System.Drawing.Size(229, 22);
			this.txtSingleWordSep.TabIndex = 12;
			this.txtSingleWordSep.TextChanged += new System.EventHandler(txtSingleWordSep_TextChanged);
			this.cboFontName.BackColor = System.Drawing.Color.White;
			this.cboFontName.SetTag(null);
			this.cboFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboFontName.ForeColor = System.Drawing.Color.Black;
			this.cboFontName.FormattingEnabled = true;
			this.cboFontName.SetArrowColor(System.Drawing.Color.Black);
			this.cboFontName.SetItemHeight(15);
			this.cboFontName.Location = new System.Drawing.Point(78, 7);
			this.cboFontName.MaxDropDownItems = 100;
			this.cboFontName.Name = "cboFontName";
			this.cboFontName.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
			this.cboFontName.Size = new System.Drawing.Size(221, 21);
			this.cboFontName.TabIndex = 13;
			this.cboFontName.SelectionChangeCommitted += new System.EventHandler(cboFontName_SelectionChangeCommitted);
			this.label6.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(5, 9);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 17);
			this.label6.TabIndex = 11;
			this.label6.Text = "字体名称：";
			this.label8.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(3, 13);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 17);
			this.label8.TabIndex = 11;
			this.label8.Text = "单字间距：";
			this.pbOfficeDock9By16.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
			this.pbOfficeDock9By16.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.pbOfficeDock9By16.Location = new System.Drawing.Point(209, 74);
			this.pbOfficeDock9By16.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pbOfficeDock9By16.Name = "pbOfficeDock9By16";
			this.pbOfficeDock9By16.Size = new System.Drawing.Size(93, 22);
			this.pbOfficeDock9By16.TabIndex = 0;
			this.pbOfficeDock9By16.Text = "9:16 显示器";
			this.pbOfficeDock9By16.Click += new System.EventHandler(pbOfficeDock9By16_Click);
			this.pbOfficeDock8By12.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.pbOfficeDock8By12.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.pbOfficeDock8By12.Location = new System.Drawing.Point(76, 126);
			this.pbOfficeDock8By12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pbOfficeDock8By12.Name = "pbOfficeDock8By12";
			this.pbOfficeDock8By12.Size = new System.Drawing.Size(51, 22);
			this.pbOfficeDock8By12.TabIndex = 0;
			this.pbOfficeDock8By12.Text = "8:12";
			this.pbOfficeDock8By12.Click += new System.EventHandler(pbOfficeDock8By12_Click);
			this.cmdChain1.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdChain1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdChain1.Location = new System.Drawing.Point(133, 102);
			this.cmdChain1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdChain1.Name = "cmdChain1";
			this.cmdChain1.Size = new System.Drawing.Size(51, 22);
			this.cmdChain1.TabIndex = 0;
			this.cmdChain1.Text = "中间";
			this.cmdChain1.Click += new System.EventHandler(cmdChain1_Click);
			this.cmdChain2.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdChain2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdChain2.Location = new System.Drawing.Point(190, 102);
			this.cmdChain2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdChain2.Name = "cmdChain2";
			this.cmdChain2.Size = new System.Drawing.Size(51, 22);
			this.cmdChain2.TabIndex = 0;
			this.cmdChain2.Text = "末尾";
			this.cmdChain2.Click += new System.EventHandler(cmdChain2_Click);
			this.cmdChain0.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdChain0.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdChain0.Location = new System.Drawing.Point(76, 101);
			this.cmdChain0.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdChain0.Name = "cmdChain0";
			this.cmdChain0.Size = new System.Drawing.Size(51, 22);
			this.cmdChain0.TabIndex = 0;
			this.cmdChain0.Text = "开头";
			this.cmdChain0.Click += new System.EventHandler(cmdChain0_Click);
			this.txtText.Location = new System.Drawing.Point(76, 5);
			this.txtText.Margin = new System.Windows.Forms.Padding(1);
			this.txtText.MinimumSize = new System.Drawing.Size(4, 18);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(224, 64);
			this.txtText.TabIndex = 12;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(3, 102);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 17);
			this.label2.TabIndex = 11;
			this.label2.Text = "自动换字：";
			this.label5.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(3, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 17);
			this.label5.TabIndex = 11;
			this.label5.Text = "摘抄文本：";
			this.groupBox7.Controls.Add(this.txtBackTextAll);
			this.groupBox7.Controls.Add(this.cmdClearText);
			this.groupBox7.Controls.Add(this.label10);
			this.groupBox7.Controls.Add(this.cmdChangeAnimation);
			this.groupBox7.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox7.Location = new System.Drawing.Point(821, 60);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(307, 446);
			this.groupBox7.TabIndex = 12;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "复制文本";
			this.txtBackTextAll.Location = new System.Drawing.Point(15, 23);
			this.txtBackTextAll.Margin = new System.Windows.Forms.Padding(1);
			this.txtBackTextAll.MinimumSize = new System.Drawing.Size(4, 18);
			this.txtBackTextAll.Multiline = true;
			this.txtBackTextAll.Name = "txtBackTextAll";
			this.txtBackTextAll.Size = new System.Drawing.Size(281, 387);
			this.txtBackTextAll.TabIndex = 12;
			this.cmdClearText.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
			this.cmdClearText.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdClearText.Location = new System.Drawing.Point(232, 415);
			this.cmdClearText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdClearText.Name = "cmdClearText";
			this.cmdClearText.Size = new System.Drawing.Size(64, 22);
			this.cmdClearText.TabIndex = 0;
			this.cmdClearText.Text = "清空";
			this.cmdClearText.Click += new System.EventHandler(cmdClearText_Click);
			this.label10.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label10.ForeColor = System.Drawing.Color.Silver;
			this.label10.Location = new System.Drawing.Point(12, 417);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(116, 17);
			this.label10.TabIndex = 13;
			this.label10.Text = "暂时只能清空文本";
			this.label10.Visible = false;
			this.cmdChangeAnimation.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
			this.cmdChangeAnimation.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdChangeAnimation.Location = new System.Drawing.Point(160, 415);
			this.cmdChangeAnimation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdChangeAnimation.Name = "cmdChangeAnimation";
			this.cmdChangeAnimation.Size = new System.Drawing.Size(66, 22);
			this.cmdChangeAnimation.TabIndex = 0;
			this.cmdChangeAnimation.Text = "转换动画";
			this.cmdChangeAnimation.Click += new System.EventHandler(cmdChangeAnimation_Click);
			this.groupBox5.Controls.Add(this.picShow);
			this.groupBox5.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox5.Location = new System.Drawing.Point(476, 60);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(327, 197);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "预览";
			this.picShow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.picShow.Location = new System.Drawing.Point(14, 23);
			this.picShow.Name = "picShow";
			this.picShow.Size = new System.Drawing.Size(296, 157);
			this.picShow.TabIndex = 0;
			this.picShow.TabStop = false;
			this.cmdBgLayoutChange.Location = new System.Drawing.Point(897, 583);
			this.cmdBgLayoutChange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdBgLayoutChange.Name = "cmdBgLayoutChange";
			this.cmdBgLayoutChange.Size = new System.Drawing.Size(48, 28);
			this.cmdBgLayoutChange.TabIndex = 0;
			this.cmdBgLayoutChange.Text = "布局";
			this.cmdBgLayoutChange.Click += new System.EventHandler(cmdBgLayoutChange_Click);
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(821, 525);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(124, 17);
			this.label9.TabIndex = 13;
			this.label9.Text = "正在处理幻灯片：";
			this.label9.Visible = false;
			this.chkChangeAnimation.AutoSize = true;
			this.chkChangeAnimation.BackColor = System.Drawing.Color.Transparent;
			this.chkChangeAnimation.BindData = null;
			this.chkChangeAnimation.BRectangle = true;
			this.chkChangeAnimation.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkChangeAnimation.Location = new System.Drawing.Point(816, 587);
			this.chkChangeAnimation.Name = "chkChangeAnimation";
			this.chkChangeAnimation.Size = new System.Drawing.Size(75, 21);
			this.chkChangeAnimation.TabIndex = 13;
			this.chkChangeAnimation.Text = "使用动画";
			this.chkChangeAnimation.UseVisualStyleBackColor = true;
			this.btnEditPpt.Location = new System.Drawing.Point(951, 583);
			this.btnEditPpt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnEditPpt.Name = "btnEditPpt";
			this.btnEditPpt.Size = new System.Drawing.Size(62, 28);
			this.btnEditPpt.TabIndex = 0;
			this.btnEditPpt.Text = "编辑PPT";
			this.btnEditPpt.Click += new System.EventHandler(btnEditPpt_Click);
			this.pbOfficeClassic4By3.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
			this.pbOfficeClassic4By3.Location = new System.Drawing.Point(376, 71);
			this.pbOfficeClassic4By3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pbOfficeClassic4By3.Name = "pbOfficeClassic4By3";
			this.pbOfficeClassic4By3.Size = new System.Drawing.Size(84, 22);
			this.pbOfficeClassic4By3.TabIndex = 0;
			this.pbOfficeClassic4By3.Text = "4:3 经典显示器";
			this.pbOfficeClassic4By3.Click += new System.EventHandler(pbOfficeClassic4By3_Click);
			this.button1.Location = new System.Drawing.Point(1019, 581);
			this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(98, 28);
			this.button1.TabIndex = 0;
			this.button1.Text = "拆分文本及动画";
			this.button1.Click += new System.EventHandler(button1_Click);
			this.chkJustChangeTextShowBackText.AutoSize = true;
			this.chkJustChangeTextShowBackText.BackColor = System.Drawing.Color.Transparent;
			this.chkJustChangeTextShowBackText.BindData = null;
			this.chkJustChangeTextShowBackText.BRectangle = true;
			this.chkJustChangeTextShowBackText.Checked = true;
			this.chkJustChangeTextShowBackText.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkJustChangeTextShowBackText.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.chkJustChangeTextShowBackText.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
			this.chkJustChangeTextShowBackText.Location = new System.Drawing.Point(113, 69);
			this.chkJustChangeTextShowBackText.Name = "chkJustChangeTextShowBackText";
			this.chkJustChangeTextShowBackText.Size = new System.Drawing.Size(99, 21);
			this.chkJustChangeTextShowBackText.TabIndex = 13;
			this.chkJustChangeTextShowBackText.Text = "展现被留言文本";
			this.chkJustChangeTextShowBackText.UseVisualStyleBackColor = true;
			this.chkJustChangeTextShowBackText.CheckStateChanged += new System.EventHandler(chkJustChangeTextShowBackText_CheckStateChanged);
			this.tabControl2.AutoAdjustWidth = true;
			this.tabControl2.Controls.Add(this.tabPage1);
			this.tabControl2.Controls.Add(this.tabPage5);
			this.tabControl2.Controls.Add(this.Page2);
			this.tabControl2.Controls.Add(this.IndexTab);
			this.tabControl2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.tabControl2.ItemSize = new System.Drawing.Size(60, 25);
			this.tabControl2.SetItemOffset(0);
			this.tabControl2.SetLeftPadding(12);
			this.tabControl2.Location = new System.Drawing.Point(6, 19);
			this.tabControl2.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl2.MinItemWidth = 40;
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.Padding = new System.Drawing.Point(1, 0);
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.SelectedTabFont = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.tabControl2.ShowBorder = false;
			this.tabControl2.Size = new System.Drawing.Size(318, 206);
			this.tabControl2.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl2.BottomBorderColor = System.Drawing.Color.White;
			this.tabControl2.BottomBorderLeftMargin = 30;
			this.tabControl2.BottomBorderWidth = 0;
			this.tabControl2.BottomBorderRightMargin = 0;
			this.tabControl2.ItemsSelectable = true;
			this.tabControl2.ControlBackColor = System.Drawing.Color.White;
			this.tabControl2.SeparatorColor = System.Drawing.Color.Transparent;
			this.tabControl2.TabIndex = 21;
			this.tabControl2.ItemBorderColor = System.Drawing.Color.Transparent;
			this.tabControl2.SelectedItemBorderColor = System.Drawing.Color.FromArgb(219, 92, 70);
			this.tabControl2.SeparatorMargin = 1;
			this.tabControl2.ShowBottomBorder = true;
			this.tabControl2.ShowItems = true;
			this.tabControl2.ShowSelectionLine = false;
			this.tabControl2.SelectionLineColor = System.Drawing.Color.Transparent;
			this.tabControl2.ShowCenterLine = true;
			this.tabControl2.SeparatorWidth = 0f;
			this.tabControl2.TagBackColor = System.Drawing.Color.Transparent;
			this.tabControl2.TagSelectedBackColor = System.Drawing.Color.FromArgb(251, 211, 205);
			this.tabControl2.TagSelectedTextColor = System.Drawing.Color.FromArgb(235, 94, 71);
			this.tabControl2.TagTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.tabControl2.TabPageLineLeftMargin = 4;
			this.tabControl2.TabPageLineRightMargin = 4;
			this.tabControl2.TabPageLineColor = System.Drawing.Color.DarkGray;
			this.tabControl2.TabPageLineWidth = 0;
			this.tabControl2.TextSpacing = 6;
			this.tabPage1.Controls.Add(this.rbtnIndexCharcter);
			this.tabPage1.Controls.Add(this.rbtnIndexRev123);
			this.tabPage1.Controls.Add(this.rbtnIndex123);
			this.tabPage1.Controls.Add(this.cmdInsert);
			this.tabPage1.Controls.Add(this.txtReplace);
			this.tabPage1.Controls.Add(this.txtSingleWordSep);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.label12);
			this.tabPage1.Controls.Add(this.chkAddText);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Location = new System.Drawing.Point(4, 29);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(310, 173);
			this.tabPage1.TabIndex = 3;
			this.tabPage1.Text = "一键摘抄";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.txtReplace.Location = new System.Drawing.Point(74, 37);
			this.txtReplace.Margin = new System.Windows.Forms.Padding(1);
			this.txtReplace.MinimumSize = new System.Drawing.Size(4, 18);
			this.txtReplace.Multiline = true;
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(163, 22);
			this.txtReplace.TabIndex = 12;
			this.txtReplace.TextChanged += new System.EventHandler(txtReplace_TextChanged);
			this.label12.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(3, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(68, 17);
			this.label12.TabIndex = 11;
			this.label12.Text = "替换为：";
			this.tabPage5.Controls.Add(this.label5);
			this.tabPage5.Controls.Add(this.pbOfficeDock9By16);
			this.tabPage5.Controls.Add(this.label2);
			this.tabPage5.Controls.Add(this.pbOfficeDock8By12);
			this.tabPage5.Controls.Add(this.txtText);
			this.tabPage5.Controls.Add(this.cmdChain1);
			this.tabPage5.Controls.Add(this.cmdChain0);
			this.tabPage5.Controls.Add(this.cmdChain2);
			this.tabPage5.Location = new System.Drawing.Point(4, 29);
			this.tabPage5.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(310, 173);
			this.tabPage5.TabIndex = 0;
			this.tabPage5.Text = "插页";
			this.tabPage5.UseVisualStyleBackColor = true;
			this.Page2.Controls.Add(this.cmdReplaceText);
			this.Page2.Controls.Add(this.label11);
			this.Page2.Location = new System.Drawing.Point(4, 29);
			this.Page2.Margin = new System.Windows.Forms.Padding(0);
			this.Page2.Name = "Page2";
			this.Page2.Size = new System.Drawing.Size(310, 173);
			this.Page2.TabIndex = 1;
			this.Page2.Text = "隔字";
			this.Page2.UseVisualStyleBackColor = true;
			this.cmdReplaceText.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdReplaceText.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdReplaceText.Location = new System.Drawing.Point(81, 10);
			this.cmdReplaceText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdReplaceText.Name = "cmdReplaceText";
			this.cmdReplaceText.Size = new System.Drawing.Size(71, 22);
			this.cmdReplaceText.TabIndex = 0;
			this.cmdReplaceText.Text = "替换文本";
			this.cmdReplaceText.Click += new System.EventHandler(cmdReplaceText_Click);
			this.label11.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(8, 13);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(59, 17);
			this.label11.TabIndex = 11;
			this.label11.Text = "替换字：";
			this.IndexTab.Controls.Add(this.txtIndexStart);
			this.IndexTab.Controls.Add(this.cboFontName);
			this.IndexTab.Controls.Add(this.label16);
			this.IndexTab.Controls.Add(this.label6);
			this.IndexTab.Controls.Add(this.cmdReplaceFirst);
			this.IndexTab.Location = new System.Drawing.Point(4, 29);
			this.IndexTab.Name = "IndexTab";
			this.IndexTab.Padding = new System.Windows.Forms.Padding(3);
			this.IndexTab.Size = new System.Drawing.Size(310, 173);
			this.IndexTab.TabIndex = 2;
			this.IndexTab.Text = "批量校对";
			this.IndexTab.UseVisualStyleBackColor = true;
			this.txtIndexStart.Location = new System.Drawing.Point(77, 36);
			this.txtIndexStart.Margin = new System.Windows.Forms.Padding(1);
			this.txtIndexStart.MinimumSize = new System.Drawing.Size(4, 18);
			this.txtIndexStart.Multiline = true;
			this.txtIndexStart.Name = "txtIndexStart";
			this.txtIndexStart.Size = new System.Drawing.Size(151, 22);
			this.txtIndexStart.TabIndex = 14;
			this.label16.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label16.ForeColor = System.Drawing.Color.Black;
			this.label16.Location = new System.Drawing.Point(5, 39);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(68, 17);
			this.label16.TabIndex = 11;
			this.label16.Text = "从序号：";
			this.cmdReplaceFirst.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
			this.cmdReplaceFirst.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdReplaceFirst.Location = new System.Drawing.Point(231, 37);
			this.cmdReplaceFirst.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdReplaceFirst.Name = "cmdReplaceFirst";
			this.cmdReplaceFirst.Size = new System.Drawing.Size(71, 22);
			this.cmdReplaceFirst.TabIndex = 0;
			this.cmdReplaceFirst.Text = "应用";
			this.cmdReplaceFirst.Click += new System.EventHandler(cmdFontLast_Click);
			this.groupBox2.Controls.Add(this.tabControl2);
			this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox2.Location = new System.Drawing.Point(476, 386);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(327, 225);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "实用功能";
			this.cmdInsert.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.Cancel;
			this.cmdInsert.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.cmdInsert.Location = new System.Drawing.Point(240, 37);
			this.cmdInsert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmdInsert.Name = "cmdInsert";
			this.cmdInsert.Size = new System.Drawing.Size(63, 22);
			this.cmdInsert.TabIndex = 14;
			this.cmdInsert.Text = "替换字";
			this.cmdInsert.Click += new System.EventHandler(cmdInsert_Click);
			this.label7.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(3, 70);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 17);
			this.label7.TabIndex = 11;
			this.label7.Text = "编号风格：";
			this.rbtnIndex123.AutoSize = true;
			this.rbtnIndex123.Checked = true;
			this.rbtnIndex123.ForeColor = System.Drawing.Color.DimGray;
			this.rbtnIndex123.Location = new System.Drawing.Point(76, 68);
			this.rbtnIndex123.Name = "rbtnIndex123";
			this.rbtnIndex123.Size = new System.Drawing.Size(50, 21);
			this.rbtnIndex123.TabIndex = 15;
			this.rbtnIndex123.TabStop = true;
			this.rbtnIndex123.Text = "123";
			this.rbtnIndex123.UseVisualStyleBackColor = true;
			this.rbtnIndexRev123.AutoSize = true;
			this.rbtnIndexRev123.ForeColor = System.Drawing.Color.DimGray;
			this.rbtnIndexRev123.Location = new System.Drawing.Point(131, 69);
			this.rbtnIndexRev123.Name = "rbtnIndexRev123";
			this.rbtnIndexRev123.Size = new System.Drawing.Size(74, 21);
			this.rbtnIndexRev123.TabIndex = 15;
			this.rbtnIndexRev123.Text = "123倒置";
			this.rbtnIndexRev123.UseVisualStyleBackColor = true;
			this.rbtnIndexCharcter.AutoSize = true;
			this.rbtnIndexCharcter.ForeColor = System.Drawing.Color.DimGray;
			this.rbtnIndexCharcter.Location = new System.Drawing.Point(210, 70);
			this.rbtnIndexCharcter.Name = "rbtnIndexCharcter";
			this.rbtnIndexCharcter.Size = new System.Drawing.Size(74, 21);
			this.rbtnIndexCharcter.TabIndex = 15;
			this.rbtnIndexCharcter.Text = "ABCDEF";
			this.rbtnIndexCharcter.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1143, 636);
			base.Controls.Add(this.chkJustChangeTextShowBackText);
			base.Controls.Add(this.chkChangeAnimation);
			base.Controls.Add(this.pbOfficeClassic4By3);
			base.Controls.Add(this.cmdSel);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox7);
			base.Controls.Add(this.groupBox6);
			base.Controls.Add(this.btnEditPpt);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.cmdBgLayoutChange);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.tv);
			this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Location = new System.Drawing.Point(0, 0);
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.Name = "SplitTextForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "化整为零";
			base.TopMost = true;
			base.Controls.SetChildIndex(this.tv, 0);
			base.Controls.SetChildIndex(this.label1, 0);
			base.Controls.SetChildIndex(this.cmdBgLayoutChange, 0);
			base.Controls.SetChildIndex(this.button1, 0);
			base.Controls.SetChildIndex(this.btnEditPpt, 0);
			base.Controls.SetChildIndex(this.groupBox6, 0);
			base.Controls.SetChildIndex(this.groupBox7, 0);
			base.Controls.SetChildIndex(this.groupBox5, 0);
			base.Controls.SetChildIndex(this.groupBox2, 0);
			base.Controls.SetChildIndex(this.label9, 0);
			base.Controls.SetChildIndex(this.cmdSel, 0);
			base.Controls.SetChildIndex(this.pbOfficeClassic4By3, 0);
			base.Controls.SetChildIndex(this.chkChangeAnimation, 0);
			base.Controls.SetChildIndex(this.chkJustChangeTextShowBackText, 0);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picShow).EndInit();
			this.tabControl2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.Page2.ResumeLayout(false);
			this.Page2.PerformLayout();
			this.IndexTab.ResumeLayout(false);
			this.IndexTab.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
