/*
 * Holds one SmartLayoutSource, lets the user edit its layout-level fields and per-shape settings,
 * and sends the result to layout files, an export, or PowerPoint slides. A layout comes either
 * from a file through LayoutPublisher.LoadSmartLayout or from parsing the first selected slide.
 * LoadLayoutSource then copies it into the controls and builds a shape tree whose node tags are
 * the SmartLayoutShape objects themselves. Selecting a node first writes the controls back into
 * the shape shown before (currentNode) and then loads the new one, so edits live in those shared
 * shape objects. Every output action starts with BuildLayoutSource, which flushes the current
 * shape and returns a deep copy carrying the layout-level values from the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Common;
using Labels;
using Resources3;
using App.TextInput;
using Controls2;
using ColorPickerHost;
using App.Layout;
using App.Controls2;
using TaldeMex.PersonalSmartLayout;
using SmartLayoutExport;
using SlideMapping;
using PowerPointAutomation;
using PowerPointTools2;
using SyvoMex;
using Dialogs3;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using Conversion;
using Telemetry.Usage;
using AnimationModels;
using Controls;
using ShapeArrangement;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;

namespace SmartLayoutEditor
{
	internal class SmartLayoutForm : TitleBarForm
	{
		/// <summary>
		/// Highlight for the selected shape, in preview-box pixels; RectangleF.Empty means no
		/// highlight is drawn, and each load resets it to that.
		/// </summary>
		private RectangleF highlightRect;

		/// <summary>
		/// Rotation of the selected shape, applied around the highlight's center by RotateTransform
		/// when the preview paints.
		/// </summary>
		private float highlightRotation;

		/// <summary>
		/// Node whose shape the property controls are showing; SaveShapeProperties writes into this
		/// node's shape, and null means there is nothing to write back.
		/// </summary>
		private TreeNode currentNode;

		/// <summary>
		/// File behind the current preview image; it is deleted when a newer preview replaces it
		/// and again in Dispose. An empty string means no file is held.
		/// </summary>
		private string previewImagePath;

		/// <summary>
		/// Working layout, null until something is loaded; tree node tags point into its shape
		/// lists, so SaveShapeProperties changes it in place.
		/// </summary>
		private SmartLayoutSource layoutSource;

		/// <summary>
		/// Set while ShowShapeProperties fills the controls, so the type checkboxes'
		/// CheckStateChanged handler does not trigger a recount in the middle of a load.
		/// </summary>
		private bool isLoadingShape;

		private IContainer components;

		private DefaultLabel textCountLabel;

		private DefaultLabel pictureCountLabel;

		private DefaultLabel textGroupTitleLabel;

		private DefaultLabel pictureGroupTitleLabel;

		private AnimCheckBox isTextShapeCheckBox;

		private AnimCheckBox isPictureShapeCheckBox;

		private PaStyleButton readSlideButton;

		private PaStyleButton saveLayoutButton;

		private PaStyleButton replaceLayoutButton;

		private PictureBox previewPictureBox;

		private DefaultLabel textIndexLabel;

		private PlaceholderTextBox textIndexTextBox;

		private PaStyleButton openLayoutButton;

		private DefaultLabel fillModeLabel;

		private TreeView shapeTreeView;

		private DesignPanel previewPanel;

		private DesignPanel shapePropertiesPanel;

		private DefaultLabel shapeNameLabel;

		private PlaceholderTextBox shapeNameTextBox;

		/// <summary>
		/// Read with int.TryParse in BuildLayoutSource, so empty or non-numeric text becomes a
		/// count of 0.
		/// </summary>
		private NumericUpDown2 textCountBox;

		private NumericUpDown2 pictureCountBox;

		private DefaultLabel layoutNameLabel;

		private PlaceholderTextBox layoutNameTextBox;

		private ColorPicker fillColorPicker;

		private DefaultLabel remarkLabel;

		private PlaceholderTextBox remarkTextBox;

		private GroupBox layoutInfoGroupBox;

		private GroupBox shapesGroupBox;

		private GroupBox previewGroupBox;

		private PaStyleButton previewButton;

		/// <summary>
		/// Checked by default; while checked, save and export skip LayoutPublisher.ValidateLayout.
		/// </summary>
		private AnimCheckBox skipValidationCheckBox;

		private DesignPanel pictureKeepModePanel;

		private AnimRadioButton pictureNoKeepRadio;

		private AnimRadioButton pictureNoKeepSizeRadio;

		private AnimRadioButton pictureKeepOriginalRadio;

		private AnimRadioButton textNoKeepRadio;

		private AnimRadioButton textKeepOriginalRadio;

		private DefaultLabel textKeepModeLabel;

		private DefaultLabel pictureKeepModeLabel;

		private DesignPanel fillPanel;

		private AnimRadioButton noFillRadio;

		private AnimRadioButton solidFillRadio;

		private AnimRadioButton pictureFillRadio;

		private PaStyleButton choosePictureButton;

		private PaStyleButton exportButton;

		private AnimCheckBox textAutoSizeCheckBox;

		private GroupBox slideActionsGroupBox;

		private PaStyleButton insertLayoutButton;

		private GroupBox fileGroupBox;

		private DefaultLabel textTypeLabel;

		private FlatComboBox pictureTypeComboBox;

		private FlatComboBox textTypeComboBox;

		private DefaultLabel pictureTypeLabel;

		private DefaultLabel pictureIndexLabel;

		private PlaceholderTextBox pictureIndexTextBox;

		private AnimCheckBox fillBackReplacedCheckBox;

		private GroupBox textGroupBox;

		private GroupBox pictureGroupBox;

		private PaStyleButton recountButton;

		private AnimCheckBox pictureGroupCheckBox;

		private FlatComboBox pictureEffectComboBox;

		private DefaultLabel pictureEffectLabel;

		private AnimCheckBox fillAutoColorCheckBox;

		private AnimCheckBox fillRefColorCheckBox;

		/// <summary>
		/// Items carry int mode values 2, 3 and 1, in that order; ExportButton_Click casts the
		/// selected ObjValue to int and does nothing while no item is selected.
		/// </summary>
		private FlatComboBox exportModeComboBox;

		/// <summary>
		/// Hidden except while a slide is read or exported; the progress callbacks write the
		/// percentage into it.
		/// </summary>
		private DefaultLabel progressLabel;

		private FlatComboBox textEffectComboBox;

		private DefaultLabel textEffectLabel;

		private AnimCheckBox textFixedSizeCheckBox;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SmartLayoutForm()
		{
			// The items and bindings below need the controls created by InitializeComponent, and
			// InitializeEvents adds its handlers and combo items only after that, so this order
			// must hold.
			highlightRect = RectangleF.Empty;
			previewImagePath = "";
			InitializeComponent();
			// No item is preselected here, so export stays inert until the user picks a mode.
			exportModeComboBox.Items.Add(new ValueItem(2, StringTable.GetString2(143076), null));
			exportModeComboBox.Items.Add(new ValueItem(3, StringTable.GetString2(143092), null));
			exportModeComboBox.Items.Add(new ValueItem(1, StringTable.GetString2(143110), null));
			// Display and value member names come from the string table and are shared with every
			// combo that holds ValueItem entries.
			exportModeComboBox.DisplayMember = StringTable.GetString2(141900);
			exportModeComboBox.ValueMember = StringTable.GetString2(141918);
			InitializeEvents();
		}

		/// <summary>
		/// Only factory for the form, since the constructor is private.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SmartLayoutForm CreateForm()
		{
			return new SmartLayoutForm();
		}

		/// <summary>
		/// The preview file is deleted before the disposing check, so it is removed on both the
		/// Dispose and the finalizer path; File.Delete does not throw when the file is already
		/// gone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (!string.IsNullOrEmpty(previewImagePath))
			{
				File.Delete(previewImagePath);
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns null until a layout is loaded; callers treat null as "nothing to do". It first
		/// flushes the shape being edited into layoutSource, then deep-copies it, so the control
		/// values below go only into the copy, and the copy is what later validation, saving and
		/// rendering use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SmartLayoutSource BuildLayoutSource()
		{
			if (layoutSource == null)
			{
				return null;
			}
			SaveShapeProperties();
			SmartLayoutSource smartLayoutSource = layoutSource.DeepCopy();
			smartLayoutSource.Name = layoutNameTextBox.Text;
			int result = 0;
			int result2 = 0;
			// TryParse leaves the out value at 0 on failure, so a blank count box yields 0 instead
			// of an exception.
			int.TryParse(textCountBox.Text, out result);
			int.TryParse(pictureCountBox.Text, out result2);
			smartLayoutSource.TextNum = result;
			smartLayoutSource.PictureNum = result2;
			smartLayoutSource.Remark = remarkTextBox.Text;
			// Checks noFill first, then solid, and falls back to FillPicture, so if no fill radio
			// is checked the copy still gets FillPicture.
			smartLayoutSource.FillMode = (noFillRadio.Checked ? SmartLayoutFillMode.NoFill : ((!solidFillRadio.Checked) ? SmartLayoutFillMode.FillPicture : SmartLayoutFillMode.FillSolid));
			// The stored picture data survives in the copy only when picture fill is chosen; the
			// working layoutSource keeps it either way.
			if (smartLayoutSource.FillMode != SmartLayoutFillMode.FillPicture)
			{
				smartLayoutSource.FillPictureBase64 = "";
			}
			// Only solid fill stores the picker color, converted to the BGR integer form; every
			// other mode stores the fixed value below.
			if (smartLayoutSource.FillMode == SmartLayoutFillMode.FillSolid)
			{
				smartLayoutSource.FillSlideBgrColor = ColorMatcher.ToBgrHex(fillColorPicker.Value);
			}
			else
			{
				smartLayoutSource.FillSlideBgrColor = 16777215;
			}
			smartLayoutSource.FillBackReplaced = fillBackReplacedCheckBox.Checked;
			smartLayoutSource.FillAutoColor = fillAutoColorCheckBox.Checked;
			// Recount runs last, after the shape flags and counts are set; RecountButton_Click
			// shows the TextNum and PictureNum the copy holds after this call.
			smartLayoutSource.ReCountSmartLayout();
			return smartLayoutSource;
		}

		/// <summary>
		/// Replace and insert share one handler, which tells them apart by the sender. The type and
		/// effect combos are filled here, and ShowShapeProperties later matches their items by
		/// value, not by position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeEvents()
		{
			replaceLayoutButton.Click += ApplyLayoutButton_Click;
			insertLayoutButton.Click += ApplyLayoutButton_Click;
			previewButton.Click += PreviewButton_Click;
			saveLayoutButton.Click += SaveLayoutButton_Click;
			readSlideButton.Click += ReadSlideButton_Click;
			openLayoutButton.Click += OpenLayoutButton_Click;
			exportButton.Click += ExportButton_Click;
			choosePictureButton.Click += ChoosePictureButton_Click;
			recountButton.Click += RecountButton_Click;
			previewPictureBox.Paint += PreviewPictureBox_Paint;
			shapeTreeView.MouseDown += ShapeTreeView_MouseDown;
			shapeTreeView.DrawNode += ShapeTreeView_DrawNode;
			shapeTreeView.AfterSelect += ShapeTreeView_AfterSelect;
			textTypeComboBox.Items.Add(new ValueItem(SmartLayoutTextType.Title, StringTable.GetString2(143126), null));
			textTypeComboBox.Items.Add(new ValueItem(SmartLayoutTextType.Subtitle, StringTable.GetString2(143134), null));
			textTypeComboBox.Items.Add(new ValueItem(SmartLayoutTextType.Content, StringTable.GetString2(143144), null));
			textTypeComboBox.Items.Add(new ValueItem(SmartLayoutTextType.Other, StringTable.GetString2(143152), null));
			pictureTypeComboBox.Items.Add(new ValueItem(SmartLayoutPictureType.Background, StringTable.GetString2(143160), null));
			pictureTypeComboBox.Items.Add(new ValueItem(SmartLayoutPictureType.PictureBox, StringTable.GetString2(143172), null));
			pictureTypeComboBox.Items.Add(new ValueItem(SmartLayoutPictureType.IconPic, StringTable.GetString2(143184), null));
			pictureEffectComboBox.Items.Add(new ValueItem(SmartLayoutPictureEffect.None, StringTable.GetString2(143196), null));
			pictureEffectComboBox.Items.Add(new ValueItem(SmartLayoutPictureEffect.GaussianBlur, StringTable.GetString2(143206), null));
			textEffectComboBox.Items.Add(new ValueItem(SmartLayoutTextEffect.None, StringTable.GetString2(143196), null));
			textEffectComboBox.Items.Add(new ValueItem(SmartLayoutTextEffect.SingleSplit, StringTable.GetString2(143218), null));
			textTypeComboBox.DisplayMember = StringTable.GetString2(141900);
			textTypeComboBox.ValueMember = StringTable.GetString2(141918);
			pictureTypeComboBox.DisplayMember = StringTable.GetString2(141900);
			pictureTypeComboBox.ValueMember = StringTable.GetString2(141918);
			pictureEffectComboBox.DisplayMember = StringTable.GetString2(141900);
			pictureEffectComboBox.ValueMember = StringTable.GetString2(141918);
			textEffectComboBox.DisplayMember = StringTable.GetString2(141900);
			textEffectComboBox.ValueMember = StringTable.GetString2(141918);
		}

		/// <summary>
		/// Maps the selected shape's slide-unit bounds into preview pixels for the highlight, then
		/// switches the property controls to the new shape. Only shape nodes are handled, and these
		/// exist only after a load, so layoutSource is set here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShapeTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeView treeView = sender as TreeView;
			TreeNode selectedNode = treeView.SelectedNode;
			if (selectedNode != null && selectedNode.Tag is SmartLayoutShape)
			{
				SmartLayoutShape smartLayoutShape = selectedNode.Tag as SmartLayoutShape;
				SizeF slideSize = layoutSource.SlideSize;
				RectangleF rectangleF = ShapeArranger.GetInstance().ComputeFitRectangle(previewPictureBox.Size, slideSize, false);
				SizeF slideSize2 = layoutSource.SlideSize;
				float scaleX = slideSize2.Width / rectangleF.Width;
				float scaleY = layoutSource.SlideSize.Height / rectangleF.Height;
				RectangleF bound = smartLayoutShape.Bound;
				// Shape bounds are in slide units and must be mapped into preview pixels. The fit
				// rectangle is where the slide image sits inside the zoomed picture box. For
				// example, with a 960x540 slide and a fit rectangle 395 pixels wide, scaleX is about
				// 2.43, so a shape at Left 240 maps to about 98.8 pixels before the fit
				// rectangle's X offset is added.
				RectangleF right = new RectangleF(bound.Left / scaleX, smartLayoutShape.Bound.Top / scaleY, smartLayoutShape.Bound.Width / scaleX, smartLayoutShape.Bound.Height / scaleY);
				right.X += rectangleF.X;
				right.Y += rectangleF.Y;
				// Shapes that are tiny or zero-sized at preview scale are widened to one pixel so
				// the highlight still draws.
				if (right.Width < 1f)
				{
					right.Width = 1f;
				}
				if (right.Height < 1f)
				{
					right.Height = 1f;
				}
				highlightRect = right;
				highlightRotation = smartLayoutShape.Rotation;
				// Must run before ShowShapeProperties: currentNode still points at the previous
				// node, so the pending edits go into that node's shape and not into the one being
				// selected.
				SaveShapeProperties();
				previewPictureBox.Invalidate();
				ShowShapeProperties(selectedNode);
			}
		}

		/// <summary>
		/// The tree uses OwnerDrawText, so each row draws its own background, a type badge and the
		/// shape name. Rows that have no height or lie fully outside the control are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShapeTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			if (e.Bounds.Height == 0 || e.Bounds.Y + e.Bounds.Height <= 0 || e.Bounds.Y > shapeTreeView.Height)
			{
				return;
			}
			// The row is stretched to the client width less 5 pixels, so the selection band spans
			// the whole row and not only the text.
			Rectangle rectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, shapeTreeView.ClientRectangle.Width - e.Bounds.X - 5, e.Bounds.Height);
			if (e.Node.IsSelected)
			{
				Rectangle rectangle2 = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height - 1);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), rectangle2);
				e.Graphics.DrawRectangle(new Pen(Color.FromArgb(246, 177, 167)), rectangle2);
			}
			else
			{
				SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 255));
				e.Graphics.FillRectangle(brush, rectangle);
			}
			SmartLayoutShape smartLayoutShape = e.Node.Tag as SmartLayoutShape;
			if (smartLayoutShape != null)
			{
				// The badge is a square as tall as the row less 3 pixels; with the tree's
				// ItemHeight of 20 that is 17 pixels. Its text rectangle is moved down one pixel
				// so the label sits centered in it.
				Rectangle layoutRect = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Height - 3, rectangle.Height - 3);
				Rectangle layoutRect2 = new Rectangle(rectangle.X + 1, rectangle.Y + 2, rectangle.Height - 2, rectangle.Height - 2);
				string typeLabel = StringTable.GetString2(143230);
				Color white = Color.White;
				// Badge color and label depend on the type flags: both flags give pink, text only
				// yellow, picture only light blue, and neither keeps white with the default label.
				if (smartLayoutShape.IsTextShape && smartLayoutShape.IsPictureShape)
				{
					typeLabel = StringTable.GetString2(143236);
					white = Color.LightPink;
				}
				else if (smartLayoutShape.IsTextShape)
				{
					typeLabel = StringTable.GetString2(143242);
					white = Color.LightYellow;
				}
				else if (smartLayoutShape.IsPictureShape)
				{
					typeLabel = StringTable.GetString2(143248);
					white = Color.LightBlue;
				}
				StringFormat stringFormat = new StringFormat();
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Alignment = StringAlignment.Center;
				e.Graphics.FillRectangle(new SolidBrush(white), layoutRect);
				e.Graphics.DrawRectangle(Pens.Black, layoutRect);
				e.Graphics.DrawString(typeLabel, new Font(shapeTreeView.Font.FontFamily, shapeTreeView.Font.Size - 1f), new SolidBrush(shapeTreeView.ForeColor), layoutRect2, stringFormat);
				// The name starts 2 pixels to the right of the badge and is centered vertically in
				// the row.
				Rectangle layoutRect3 = new Rectangle(layoutRect.Right + 2, rectangle.Y, rectangle.Width - layoutRect.Width, rectangle.Height);
				StringFormat stringFormat2 = new StringFormat();
				stringFormat2.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(smartLayoutShape.ShapeName, shapeTreeView.Font, new SolidBrush(shapeTreeView.ForeColor), layoutRect3, stringFormat2);
			}
		}

		/// <summary>
		/// A click to the right of a node's left edge selects that node, which raises AfterSelect
		/// if the selection changes. A click anywhere else, such as blank space or left of the
		/// node, only flushes the current edits into the shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShapeTreeView_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode nodeAt = shapeTreeView.GetNodeAt(e.X, e.Y);
			if (nodeAt != null && nodeAt.Bounds.Left < e.X)
			{
				shapeTreeView.SelectedNode = nodeAt;
				return;
			}
			SaveShapeProperties();
		}

		/// <summary>
		/// Rotates the drawing around the highlight's integer center, so the box turns in place
		/// like the shape. ResetTransform then clears the rotation so other painting on this
		/// Graphics is not rotated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewPictureBox_Paint(object sender, PaintEventArgs e)
		{
			if (highlightRect != Rectangle.Empty)
			{
				Pen pen = new Pen(Color.Red, 1f);
				Point point = new Point((int)highlightRect.Width / 2 + (int)highlightRect.X, (int)highlightRect.Height / 2 + (int)highlightRect.Y);
				e.Graphics.TranslateTransform(point.X, point.Y);
				e.Graphics.RotateTransform(highlightRotation);
				e.Graphics.TranslateTransform(-point.X, -point.Y);
				e.Graphics.DrawRectangle(pen, highlightRect.X, highlightRect.Y, highlightRect.Width, highlightRect.Height);
				e.Graphics.ResetTransform();
			}
		}

		/// <summary>
		/// Copies one shape's settings into the controls while isLoadingShape suppresses recounts.
		/// A null or non-shape node clears only the name and index boxes and currentNode;
		/// checkboxes, radios and combos keep their previous values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowShapeProperties(TreeNode node)
		{
			isLoadingShape = true;
			TreeNode treeNode = node;
			if (treeNode != null && treeNode.Tag is SmartLayoutShape)
			{
				SmartLayoutShape smartLayoutShape = treeNode.Tag as SmartLayoutShape;
				isTextShapeCheckBox.Checked = smartLayoutShape.IsTextShape;
				textAutoSizeCheckBox.Checked = smartLayoutShape.TextObj.AutoSize;
				textFixedSizeCheckBox.Checked = smartLayoutShape.TextObj.FixedSize;
				isPictureShapeCheckBox.Checked = smartLayoutShape.IsPictureShape;
				pictureGroupCheckBox.Checked = smartLayoutShape.PictureObj.IsPictureGroup;
				fillRefColorCheckBox.Checked = smartLayoutShape.PictureObj.IsFillRefColor;
				shapeNameTextBox.Text = smartLayoutShape.ShapeName;
				// Negative indexes display as empty text; SaveShapeProperties turns empty text
				// back into -1, so unset indexes survive a round trip.
				pictureIndexTextBox.Text = ((smartLayoutShape.PictureObj.Index < 0) ? "" : smartLayoutShape.PictureObj.Index.ToString());
				textIndexTextBox.Text = ((smartLayoutShape.TextObj.Index < 0) ? "" : smartLayoutShape.TextObj.Index.ToString());
				currentNode = node;
				textNoKeepRadio.Checked = (smartLayoutShape.TextObj.KeepMode == SmartLayoutKeepMode.NoKeep);
				textKeepOriginalRadio.Checked = !textNoKeepRadio.Checked;
				// NoKeep and KeepOriginal have their own radios; any other keep mode is shown with
				// the third radio, which SaveShapeProperties writes back as KeepShape.
				if (smartLayoutShape.PictureObj.KeepMode == SmartLayoutKeepMode.NoKeep)
				{
					pictureNoKeepRadio.Checked = true;
					pictureKeepOriginalRadio.Checked = false;
					pictureNoKeepSizeRadio.Checked = false;
				}
				else if (smartLayoutShape.PictureObj.KeepMode == SmartLayoutKeepMode.KeepOriginal)
				{
					pictureNoKeepRadio.Checked = false;
					pictureKeepOriginalRadio.Checked = true;
					pictureNoKeepSizeRadio.Checked = false;
				}
				else
				{
					pictureNoKeepRadio.Checked = false;
					pictureKeepOriginalRadio.Checked = false;
					pictureNoKeepSizeRadio.Checked = true;
				}
				// Selects the combo item whose value equals the shape's value; if none matches,
				// the combo keeps its previous selection.
				foreach (object item in textTypeComboBox.Items)
				{
					if ((SmartLayoutTextType)((ValueItem)item).ObjValue == smartLayoutShape.TextObj.TextType)
					{
						textTypeComboBox.SelectedItem = item;
						break;
					}
				}
				foreach (object item2 in pictureTypeComboBox.Items)
				{
					if ((SmartLayoutPictureType)((ValueItem)item2).ObjValue == smartLayoutShape.PictureObj.PictureType)
					{
						pictureTypeComboBox.SelectedItem = item2;
						break;
					}
				}
				foreach (object item3 in pictureEffectComboBox.Items)
				{
					if ((SmartLayoutPictureEffect)((ValueItem)item3).ObjValue == smartLayoutShape.PictureObj.PictureEffect)
					{
						pictureEffectComboBox.SelectedItem = item3;
						break;
					}
				}
				foreach (object item4 in textEffectComboBox.Items)
				{
					if ((SmartLayoutTextEffect)((ValueItem)item4).ObjValue == smartLayoutShape.TextObj.TextEffect)
					{
						textEffectComboBox.SelectedItem = item4;
						break;
					}
				}
			}
			else
			{
				pictureIndexTextBox.Text = "";
				shapeNameTextBox.Text = "";
				textIndexTextBox.Text = "";
				currentNode = null;
			}
			isLoadingShape = false;
		}

		/// <summary>
		/// Reverse of ShowShapeProperties: writes the controls into currentNode's shape, and does
		/// nothing when no shape is being edited. Because tree tags point into layoutSource, this
		/// changes the working layout directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveShapeProperties()
		{
			TreeNode treeNode = currentNode;
			if (treeNode != null && treeNode.Tag is SmartLayoutShape)
			{
				SmartLayoutShape smartLayoutShape = treeNode.Tag as SmartLayoutShape;
				smartLayoutShape.ShapeName = shapeNameTextBox.Text;
				smartLayoutShape.IsTextShape = isTextShapeCheckBox.Checked;
				smartLayoutShape.IsPictureShape = isPictureShapeCheckBox.Checked;
				smartLayoutShape.PictureObj.IsPictureGroup = pictureGroupCheckBox.Checked;
				smartLayoutShape.PictureObj.IsFillRefColor = fillRefColorCheckBox.Checked;
				smartLayoutShape.TextObj.AutoSize = textAutoSizeCheckBox.Checked;
				smartLayoutShape.TextObj.FixedSize = textFixedSizeCheckBox.Checked;
				smartLayoutShape.TextObj.AutoSize = textAutoSizeCheckBox.Checked;
				smartLayoutShape.TextObj.KeepMode = (textNoKeepRadio.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal);
				smartLayoutShape.TextObj.TextType = (SmartLayoutTextType)((ValueItem)textTypeComboBox.SelectedItem).ObjValue;
				smartLayoutShape.TextObj.TextEffect = (SmartLayoutTextEffect)((ValueItem)textEffectComboBox.SelectedItem).ObjValue;
				smartLayoutShape.PictureObj.KeepMode = (pictureNoKeepRadio.Checked ? SmartLayoutKeepMode.NoKeep : (pictureKeepOriginalRadio.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape));
				smartLayoutShape.PictureObj.PictureType = (SmartLayoutPictureType)((ValueItem)pictureTypeComboBox.SelectedItem).ObjValue;
				smartLayoutShape.PictureObj.PictureEffect = (SmartLayoutPictureEffect)((ValueItem)pictureEffectComboBox.SelectedItem).ObjValue;
				// An index box that is empty or non-numeric stores -1, the value
				// ShowShapeProperties displays as an empty box.
				int result = -1;
				if (int.TryParse(pictureIndexTextBox.Text, out result))
				{
					smartLayoutShape.PictureObj.Index = result;
				}
				else
				{
					smartLayoutShape.PictureObj.Index = -1;
				}
				int result2 = -1;
				if (int.TryParse(textIndexTextBox.Text, out result2))
				{
					smartLayoutShape.TextObj.Index = result2;
				}
				else
				{
					smartLayoutShape.TextObj.Index = -1;
				}
				// Renames the tree node so a changed shape name shows in the tree at once.
				treeNode.Text = smartLayoutShape.ShapeName;
				smartLayoutShape.TextObj.KeepMode = (textNoKeepRadio.Checked ? SmartLayoutKeepMode.NoKeep : SmartLayoutKeepMode.KeepOriginal);
				smartLayoutShape.PictureObj.KeepMode = (pictureNoKeepRadio.Checked ? SmartLayoutKeepMode.NoKeep : (pictureKeepOriginalRadio.Checked ? SmartLayoutKeepMode.KeepOriginal : SmartLayoutKeepMode.KeepShape));
			}
		}

		/// <summary>
		/// A null source is ignored, so a failed open or read leaves the current layout as it was.
		/// The fill radios are all cleared before one is set by FillMode; a mode outside the three
		/// cases leaves none checked, which BuildLayoutSource reads as FillPicture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadLayoutSource(SmartLayoutSource source)
		{
			if (source == null)
			{
				return;
			}
			highlightRect = RectangleF.Empty;
			layoutSource = source;
			if (layoutSource != null)
			{
				previewPictureBox.Image = layoutSource.LayoutImage;
			}
			layoutNameTextBox.Text = layoutSource.Name;
			textCountBox.Text = layoutSource.TextNum.ToString();
			pictureCountBox.Text = layoutSource.PictureNum.ToString();
			remarkTextBox.Text = layoutSource.Remark;
			noFillRadio.Checked = false;
			solidFillRadio.Checked = false;
			pictureFillRadio.Checked = false;
			fillBackReplacedCheckBox.Checked = layoutSource.FillBackReplaced;
			fillAutoColorCheckBox.Checked = layoutSource.FillAutoColor;
			switch (layoutSource.FillMode)
			{
			case SmartLayoutFillMode.NoFill:
				noFillRadio.Checked = true;
				break;
			case SmartLayoutFillMode.FillSolid:
				solidFillRadio.Checked = true;
				break;
			case SmartLayoutFillMode.FillPicture:
				pictureFillRadio.Checked = true;
				break;
			}
			fillColorPicker.Value = ColorMatcher.FromBgrHex(layoutSource.FillSlideBgrColor);
			// The tree is rebuilt from the new layout's shape objects, replacing all nodes that
			// pointed into the previous layout.
			shapeTreeView.Nodes.Clear();
			TreeNodeCollection nodes = shapeTreeView.Nodes;
			AddShapeNodes(layoutSource.SmartShapes, nodes);
			// Clears currentNode, so the next SaveShapeProperties cannot write the old controls
			// into a shape from the layout just replaced.
			ShowShapeProperties(null);
		}

		/// <summary>
		/// Mirrors the shape hierarchy depth-first: each shape becomes a node tagged with the shape
		/// itself, and its ChildList is added recursively under that node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddShapeNodes(List<SmartLayoutShape> shapes, TreeNodeCollection nodes)
		{
			foreach (SmartLayoutShape current in shapes)
			{
				TreeNode treeNode = new TreeNode();
				treeNode.Text = current.ShapeName;
				treeNode.Tag = current;
				nodes.Add(treeNode);
				if (current.ChildList.Count > 0)
				{
					AddShapeNodes(current.ChildList, treeNode.Nodes);
				}
			}
		}

		/// <summary>
		/// Builds a copy only to read its recomputed counts back into the count boxes. As a side
		/// effect it flushes the shape being edited into the working layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecountButton_Click(object sender, EventArgs e)
		{
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource == null)
			{
				return;
			}
			textCountBox.Text = smartLayoutSource.TextNum.ToString();
			pictureCountBox.Text = smartLayoutSource.PictureNum.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenLayoutButton_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143264), StringTable.GetString2(60540), StringTable.GetString2(143274));
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StringTable.GetString2(143302);
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				SmartLayoutSource source = LayoutPublisher.LoadSmartLayout(openFileDialog.FileName);
				LoadLayoutSource(source);
			}
		}

		/// <summary>
		/// PowerPoint collections are 1-based, so index 1 is the first selected slide. DoEvents
		/// lets the progress label paint before the synchronous parse starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadSlideButton_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143344), StringTable.GetString2(60540), StringTable.GetString2(143354));
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				progressLabel.Visible = true;
				Application.DoEvents();
				SmartLayoutSource smartLayoutSource = LayoutPublisher.ParseSlideToSmartLayout(slide, new LayoutPublisher.ProgressCallback(ShowReadProgress), true);
				if (smartLayoutSource == null)
				{
					MessageDisplay.Show2(StringTable.GetString2(143380), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					return;
				}
				LoadLayoutSource(smartLayoutSource);
				// The label reads 100 percent even if the parser's last callback reported less,
				// before it is hidden.
				ShowReadProgress(100);
				progressLabel.Visible = false;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Works only when a layout is loaded and picture fill is selected. The picture goes into
		/// the working layoutSource, so every later BuildLayoutSource copy carries it while picture
		/// fill stays selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChoosePictureButton_Click(object sender, EventArgs e)
		{
			if (layoutSource != null && pictureFillRadio.Checked)
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = StringTable.GetString2(143402);
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					layoutSource.SetFillPictureData(openFileDialog.FileName);
				}
			}
		}

		/// <summary>
		/// The layout is built and validated only after the user confirms a file name, and the copy
		/// that may have been changed by validation is what gets written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveLayoutButton_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143448), StringTable.GetString2(60540), StringTable.GetString2(143458));
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource != null)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = StringTable.GetString2(143302);
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					if (!skipValidationCheckBox.Checked)
					{
						LayoutPublisher.ValidateLayout(ref smartLayoutSource);
					}
					LayoutPublisher.SaveLayoutFile(smartLayoutSource, saveFileDialog.FileName, StringTable.GetString2(143486));
				}
			}
		}

		/// <summary>
		/// Needs both a loaded layout and a chosen export mode. The mode's ObjValue (2, 3 or 1)
		/// goes to ExportSlide, and the returned result's message is shown whatever the outcome.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportButton_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143510), StringTable.GetString2(60540), StringTable.GetString2(143520));
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource != null && exportModeComboBox.SelectedItem != null)
			{
				if (!skipValidationCheckBox.Checked)
				{
					LayoutPublisher.ValidateLayout(ref smartLayoutSource);
				}
				progressLabel.Visible = true;
				Application.DoEvents();
				BaseResult baseResult = LayoutPublisher.ExportSlide(smartLayoutSource, (int)((ValueItem)exportModeComboBox.SelectedItem).ObjValue, new LayoutPublisher.ProgressCallback(ShowExportProgress), null);
				progressLabel.Visible = false;
				MessageDisplay.Show2(baseResult.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
			}
		}

		/// <summary>
		/// Progress callbacks call DoEvents so the label repaints while the caller's synchronous
		/// work holds the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowExportProgress(int percent)
		{
			progressLabel.Text = string.Format(StringTable.GetString2(143548), percent);
			Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowReadProgress(int percent)
		{
			progressLabel.Text = string.Format(StringTable.GetString2(143574), percent);
			Application.DoEvents();
		}

		/// <summary>
		/// Holding Ctrl sends either button to ApplyLayoutToAllSlides. Otherwise the content of the
		/// first selected slide is read and rendered into the layout. Replace deletes the source
		/// slide only when the render result converts to true, while insert keeps it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLayoutButton_Click(object sender, EventArgs e)
		{
			bool isInsert = (PaStyleButton)sender == insertLayoutButton;
			if (isInsert)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143600), StringTable.GetString2(60540), StringTable.GetString2(143610));
			}
			else
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143636), StringTable.GetString2(60540), StringTable.GetString2(143646));
			}
			if (PowerPointHelpers.IsControlPressed())
			{
				ApplyLayoutToAllSlides();
				return;
			}
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource != null && PowerPointHelpers.HasSelectedSlides(null))
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ExportOptions exportOptions = LayoutPublisher.ReadSlideLayout(slide, true);
				Slide newSlide;
				BaseResult result = LayoutPublisher.RenderSmartLayoutSlide(smartLayoutSource, exportOptions, out newSlide, null);
				if ((bool)result && !isInsert)
				{
					slide.Delete();
				}
				exportOptions.Release();
			}
		}

		/// <summary>
		/// All slides are read into the dictionary before rendering starts, so the slides created
		/// during the loop are not themselves read. New slides are placed from Count + 1 onward:
		/// with 5 slides the rendered ones go to positions 6 through 10, one per source slide. Each
		/// options object is released after its render.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLayoutToAllSlides()
		{
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource != null)
			{
				Dictionary<Slide, ExportOptions> dictionary = new Dictionary<Slide, ExportOptions>();
				foreach (Slide slide in PowerPointHelpers.GetActivePresentation().Slides)
				{
					dictionary.Add(slide, LayoutPublisher.ReadSlideLayout(slide, true));
				}
				int slideIndex = PowerPointHelpers.GetActivePresentation().Slides.Count + 1;
				foreach (KeyValuePair<Slide, ExportOptions> current in dictionary)
				{
					ExportOptions value = current.Value;
					value.SetSlideIndex(slideIndex);
					Slide newSlide;
					LayoutPublisher.RenderSmartLayoutSlide(smartLayoutSource, value, out newSlide, null);
					slideIndex++;
					value.Release();
				}
			}
		}

		/// <summary>
		/// Renders the first selected slide's content into the layout as an image inside a separate
		/// PowerPointSession presentation, then shows that image in the preview. Nothing happens
		/// when the slide yields no texts and no pictures.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewButton_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(143254), StringTable.GetString2(143672), StringTable.GetString2(60540), StringTable.GetString2(143682));
			SmartLayoutSource smartLayoutSource = BuildLayoutSource();
			if (smartLayoutSource != null && PowerPointHelpers.HasSelectedSlides(null))
			{
				PowerPointHelpers.GetActiveDocumentWindow();
				Presentation presentation = PowerPointHelpers.GetActivePresentation();
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ExportOptions exportOptions = LayoutPublisher.ReadSlideLayout(slide, true);
				string previewPath = "";
				Presentation exportPresentation = null;
				if (exportOptions.GetTexts().Count > 0 || exportOptions.GetPictures().Count > 0)
				{
					using (PowerPointSession session = new PowerPointSession())
					{
						exportPresentation = session.GetPresentation();
						BaseResult baseResult = LayoutPublisher.ExportSlideImage(smartLayoutSource, exportOptions, ref previewPath, exportPresentation);
						// On success the old preview file is deleted and the new path takes its
						// place, so the form holds at most one preview file at a time.
						if ((bool)baseResult)
						{
							previewPictureBox.ImageLocation = previewPath;
							if (!string.IsNullOrEmpty(previewImagePath))
							{
								File.Delete(previewImagePath);
							}
							previewImagePath = previewPath;
						}
						exportOptions.Release();
						// Brings PowerPoint back to the front and reselects the source slide after
						// rendering in the session.
						presentation.Application.Activate();
						slide.Select();
					}
				}
			}
		}

		/// <summary>
		/// Attached in InitializeComponent to both type checkboxes, so toggling a shape's text or
		/// picture flag refreshes the counts at once; this is skipped while ShowShapeProperties is
		/// filling the controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShapeTypeCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if (!isLoadingShape)
			{
				RecountButton_Click(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Builds the control tree with layout suspended and sets the defaults that the handlers
		/// rely on: no fill, no-keep for text and picture, fill-back-replaced checked, and
		/// skip-validation checked. Each top-level control is moved to child index 0 in turn, so
		/// the last one moved ends up in front. The form is TopMost and keeps its fixed designer
		/// positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			textCountLabel = new DefaultLabel();
			pictureCountLabel = new DefaultLabel();
			textGroupTitleLabel = new DefaultLabel();
			pictureGroupTitleLabel = new DefaultLabel();
			isTextShapeCheckBox = new AnimCheckBox();
			isPictureShapeCheckBox = new AnimCheckBox();
			readSlideButton = new PaStyleButton();
			saveLayoutButton = new PaStyleButton();
			replaceLayoutButton = new PaStyleButton();
			previewPictureBox = new PictureBox();
			textIndexLabel = new DefaultLabel();
			textIndexTextBox = new PlaceholderTextBox();
			openLayoutButton = new PaStyleButton();
			fillModeLabel = new DefaultLabel();
			shapeTreeView = new TreeView();
			previewPanel = new DesignPanel();
			shapePropertiesPanel = new DesignPanel();
			shapeNameTextBox = new PlaceholderTextBox();
			shapeNameLabel = new DefaultLabel();
			textGroupBox = new GroupBox();
			textEffectComboBox = new FlatComboBox();
			textNoKeepRadio = new AnimRadioButton();
			textKeepOriginalRadio = new AnimRadioButton();
			textTypeComboBox = new FlatComboBox();
			textFixedSizeCheckBox = new AnimCheckBox();
			textAutoSizeCheckBox = new AnimCheckBox();
			textKeepModeLabel = new DefaultLabel();
			textEffectLabel = new DefaultLabel();
			textTypeLabel = new DefaultLabel();
			pictureGroupBox = new GroupBox();
			pictureEffectComboBox = new FlatComboBox();
			pictureTypeComboBox = new FlatComboBox();
			pictureKeepModePanel = new DesignPanel();
			pictureNoKeepRadio = new AnimRadioButton();
			pictureNoKeepSizeRadio = new AnimRadioButton();
			pictureKeepOriginalRadio = new AnimRadioButton();
			fillRefColorCheckBox = new AnimCheckBox();
			pictureGroupCheckBox = new AnimCheckBox();
			pictureIndexTextBox = new PlaceholderTextBox();
			pictureTypeLabel = new DefaultLabel();
			pictureEffectLabel = new DefaultLabel();
			pictureIndexLabel = new DefaultLabel();
			pictureKeepModeLabel = new DefaultLabel();
			textCountBox = new NumericUpDown2();
			pictureCountBox = new NumericUpDown2();
			layoutNameLabel = new DefaultLabel();
			layoutNameTextBox = new PlaceholderTextBox();
			fillColorPicker = new ColorPicker();
			remarkLabel = new DefaultLabel();
			remarkTextBox = new PlaceholderTextBox();
			layoutInfoGroupBox = new GroupBox();
			exportModeComboBox = new FlatComboBox();
			recountButton = new PaStyleButton();
			fillPanel = new DesignPanel();
			choosePictureButton = new PaStyleButton();
			fillBackReplacedCheckBox = new AnimCheckBox();
			noFillRadio = new AnimRadioButton();
			fillAutoColorCheckBox = new AnimCheckBox();
			solidFillRadio = new AnimRadioButton();
			pictureFillRadio = new AnimRadioButton();
			shapesGroupBox = new GroupBox();
			previewGroupBox = new GroupBox();
			previewButton = new PaStyleButton();
			skipValidationCheckBox = new AnimCheckBox();
			exportButton = new PaStyleButton();
			slideActionsGroupBox = new GroupBox();
			insertLayoutButton = new PaStyleButton();
			fileGroupBox = new GroupBox();
			progressLabel = new DefaultLabel();
			((ISupportInitialize)previewPictureBox).BeginInit();
			previewPanel.SuspendLayout();
			shapePropertiesPanel.SuspendLayout();
			textGroupBox.SuspendLayout();
			pictureGroupBox.SuspendLayout();
			pictureKeepModePanel.SuspendLayout();
			layoutInfoGroupBox.SuspendLayout();
			fillPanel.SuspendLayout();
			shapesGroupBox.SuspendLayout();
			previewGroupBox.SuspendLayout();
			slideActionsGroupBox.SuspendLayout();
			fileGroupBox.SuspendLayout();
			SuspendLayout();
			textCountLabel.BackColor = Color.Transparent;
			textCountLabel.ForeColor = Color.Black;
			textCountLabel.Location = new Point(181, 58);
			textCountLabel.Name = StringTable.GetString2(142652);
			textCountLabel.Size = new Size(65, 16);
			textCountLabel.TabIndex = 3;
			textCountLabel.Text = StringTable.GetString2(143706);
			textCountLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureCountLabel.BackColor = Color.Transparent;
			pictureCountLabel.ForeColor = Color.Black;
			pictureCountLabel.Location = new Point(20, 58);
			pictureCountLabel.Name = StringTable.GetString2(142686);
			pictureCountLabel.Size = new Size(65, 16);
			pictureCountLabel.TabIndex = 3;
			pictureCountLabel.Text = StringTable.GetString2(143722);
			pictureCountLabel.TextAlign = ContentAlignment.MiddleLeft;
			textGroupTitleLabel.BackColor = Color.Transparent;
			textGroupTitleLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			textGroupTitleLabel.ForeColor = Color.Black;
			textGroupTitleLabel.Location = new Point(7, 17);
			textGroupTitleLabel.Name = StringTable.GetString2(132726);
			textGroupTitleLabel.Size = new Size(39, 17);
			textGroupTitleLabel.TabIndex = 3;
			textGroupTitleLabel.Text = StringTable.GetString2(143738);
			textGroupTitleLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureGroupTitleLabel.BackColor = Color.Transparent;
			pictureGroupTitleLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			pictureGroupTitleLabel.ForeColor = Color.Black;
			pictureGroupTitleLabel.Location = new Point(6, 19);
			pictureGroupTitleLabel.Name = StringTable.GetString2(143750);
			pictureGroupTitleLabel.Size = new Size(39, 17);
			pictureGroupTitleLabel.TabIndex = 3;
			pictureGroupTitleLabel.Text = StringTable.GetString2(143774);
			pictureGroupTitleLabel.TextAlign = ContentAlignment.MiddleLeft;
			isTextShapeCheckBox.AutoSize = true;
			isTextShapeCheckBox.BackColor = Color.Transparent;
			isTextShapeCheckBox.BindData = null;
			isTextShapeCheckBox.BRectangle = true;
			isTextShapeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			isTextShapeCheckBox.Location = new Point(76, 15);
			isTextShapeCheckBox.Name = StringTable.GetString2(143786);
			isTextShapeCheckBox.Size = new Size(51, 21);
			isTextShapeCheckBox.TabIndex = 5;
			isTextShapeCheckBox.Text = StringTable.GetString2(143816);
			isTextShapeCheckBox.UseVisualStyleBackColor = false;
			isTextShapeCheckBox.CheckStateChanged += ShapeTypeCheckBox_CheckStateChanged;
			isPictureShapeCheckBox.AutoSize = true;
			isPictureShapeCheckBox.BackColor = Color.Transparent;
			isPictureShapeCheckBox.BindData = null;
			isPictureShapeCheckBox.BRectangle = true;
			isPictureShapeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			isPictureShapeCheckBox.Location = new Point(79, 17);
			isPictureShapeCheckBox.Name = StringTable.GetString2(143824);
			isPictureShapeCheckBox.Size = new Size(51, 21);
			isPictureShapeCheckBox.TabIndex = 5;
			isPictureShapeCheckBox.Text = StringTable.GetString2(143816);
			isPictureShapeCheckBox.UseVisualStyleBackColor = false;
			isPictureShapeCheckBox.CheckStateChanged += ShapeTypeCheckBox_CheckStateChanged;
			readSlideButton.ButtonStyle = PaStyleButton.PaButtonStyle.White;
			readSlideButton.Location = new Point(11, 31);
			readSlideButton.Name = StringTable.GetString2(143860);
			readSlideButton.Size = new Size(197, 29);
			readSlideButton.TabIndex = 6;
			readSlideButton.Text = StringTable.GetString2(143878);
			saveLayoutButton.ButtonStyle = PaStyleButton.PaButtonStyle.White;
			saveLayoutButton.Location = new Point(114, 28);
			saveLayoutButton.Name = StringTable.GetString2(143898);
			saveLayoutButton.Size = new Size(98, 29);
			saveLayoutButton.TabIndex = 6;
			saveLayoutButton.Text = StringTable.GetString2(143928);
			replaceLayoutButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			replaceLayoutButton.Location = new Point(11, 99);
			replaceLayoutButton.Name = StringTable.GetString2(143944);
			replaceLayoutButton.Size = new Size(197, 29);
			replaceLayoutButton.TabIndex = 6;
			replaceLayoutButton.Text = StringTable.GetString2(143974);
			previewPictureBox.BackColor = Color.FromArgb(240, 240, 240);
			previewPictureBox.Dock = DockStyle.Fill;
			previewPictureBox.Location = new Point(1, 1);
			previewPictureBox.Name = StringTable.GetString2(143988);
			previewPictureBox.Size = new Size(395, 228);
			previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			previewPictureBox.TabIndex = 7;
			previewPictureBox.TabStop = false;
			textIndexLabel.BackColor = Color.Transparent;
			textIndexLabel.ForeColor = Color.FromArgb(60, 60, 60);
			textIndexLabel.Location = new Point(7, 97);
			textIndexLabel.Name = StringTable.GetString2(144020);
			textIndexLabel.Size = new Size(63, 17);
			textIndexLabel.TabIndex = 3;
			textIndexLabel.Text = StringTable.GetString2(144044);
			textIndexLabel.TextAlign = ContentAlignment.MiddleLeft;
			textIndexTextBox.BorderStyle = BorderStyle.FixedSingle;
			textIndexTextBox.PlaceholderText = null;
			textIndexTextBox.PlaceholderColor = Color.DarkGray;
			textIndexTextBox.Font = new Font(StringTable.GetString2(56636), 9f);
			textIndexTextBox.Location = new Point(76, 95);
			textIndexTextBox.Name = StringTable.GetString2(144060);
			textIndexTextBox.ShowBorder = true;
			textIndexTextBox.Size = new Size(169, 23);
			textIndexTextBox.TabIndex = 4;
			textIndexTextBox.CenterVertically = true;
			textIndexTextBox.AllowNewLine = true;
			openLayoutButton.ButtonStyle = PaStyleButton.PaButtonStyle.White;
			openLayoutButton.Location = new Point(11, 28);
			openLayoutButton.Name = StringTable.GetString2(144088);
			openLayoutButton.Size = new Size(97, 29);
			openLayoutButton.TabIndex = 6;
			openLayoutButton.Text = StringTable.GetString2(144114);
			fillModeLabel.BackColor = Color.Transparent;
			fillModeLabel.ForeColor = Color.Black;
			fillModeLabel.Location = new Point(9, 83);
			fillModeLabel.Name = StringTable.GetString2(144130);
			fillModeLabel.Size = new Size(74, 18);
			fillModeLabel.TabIndex = 3;
			fillModeLabel.Text = StringTable.GetString2(144154);
			fillModeLabel.TextAlign = ContentAlignment.MiddleLeft;
			shapeTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
			shapeTreeView.ItemHeight = 20;
			shapeTreeView.Location = new Point(16, 20);
			shapeTreeView.Name = StringTable.GetString2(144172);
			shapeTreeView.Size = new Size(236, 346);
			shapeTreeView.TabIndex = 9;
			previewPanel.DrawBottomLine = true;
			previewPanel.BorderColor = Color.FromArgb(216, 216, 216);
			previewPanel.DrawLeftLine = true;
			previewPanel.DrawRightLine = true;
			previewPanel.DrawTopLine = true;
			previewPanel.ShowBorder = true;
			previewPanel.BorderWidth = 1;
			previewPanel.Controls.Add(previewPictureBox);
			previewPanel.Location = new Point(13, 20);
			previewPanel.Name = StringTable.GetString2(144194);
			previewPanel.BottomBorderOffset = 0;
			previewPanel.RightBorderOffset = 0;
			previewPanel.Padding = new Padding(1);
			previewPanel.Size = new Size(397, 230);
			previewPanel.TabIndex = 10;
			shapePropertiesPanel.DrawBottomLine = true;
			shapePropertiesPanel.BorderColor = Color.FromArgb(216, 216, 216);
			shapePropertiesPanel.DrawLeftLine = true;
			shapePropertiesPanel.DrawRightLine = true;
			shapePropertiesPanel.DrawTopLine = true;
			shapePropertiesPanel.ShowBorder = false;
			shapePropertiesPanel.BorderWidth = 2;
			shapePropertiesPanel.Controls.Add(shapeNameTextBox);
			shapePropertiesPanel.Controls.Add(shapeNameLabel);
			shapePropertiesPanel.Controls.Add(textGroupBox);
			shapePropertiesPanel.Controls.Add(pictureGroupBox);
			shapePropertiesPanel.Location = new Point(258, 20);
			shapePropertiesPanel.Name = StringTable.GetString2(144218);
			shapePropertiesPanel.BottomBorderOffset = 0;
			shapePropertiesPanel.RightBorderOffset = 0;
			shapePropertiesPanel.Size = new Size(337, 346);
			shapePropertiesPanel.TabIndex = 11;
			shapeNameTextBox.BorderStyle = BorderStyle.FixedSingle;
			shapeNameTextBox.PlaceholderText = null;
			shapeNameTextBox.PlaceholderColor = Color.DarkGray;
			shapeNameTextBox.Font = new Font(StringTable.GetString2(56636), 9f);
			shapeNameTextBox.Location = new Point(91, 6);
			shapeNameTextBox.Name = StringTable.GetString2(144242);
			shapeNameTextBox.ShowBorder = true;
			shapeNameTextBox.Size = new Size(172, 23);
			shapeNameTextBox.TabIndex = 4;
			shapeNameTextBox.CenterVertically = true;
			shapeNameTextBox.AllowNewLine = true;
			shapeNameLabel.BackColor = Color.Transparent;
			shapeNameLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			shapeNameLabel.ForeColor = Color.Black;
			shapeNameLabel.Location = new Point(18, 10);
			shapeNameLabel.Name = StringTable.GetString2(144270);
			shapeNameLabel.Size = new Size(63, 17);
			shapeNameLabel.TabIndex = 3;
			shapeNameLabel.Text = StringTable.GetString2(144296);
			shapeNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			textGroupBox.Controls.Add(textEffectComboBox);
			textGroupBox.Controls.Add(textNoKeepRadio);
			textGroupBox.Controls.Add(textKeepOriginalRadio);
			textGroupBox.Controls.Add(isTextShapeCheckBox);
			textGroupBox.Controls.Add(textTypeComboBox);
			textGroupBox.Controls.Add(textFixedSizeCheckBox);
			textGroupBox.Controls.Add(textAutoSizeCheckBox);
			textGroupBox.Controls.Add(textIndexTextBox);
			textGroupBox.Controls.Add(textKeepModeLabel);
			textGroupBox.Controls.Add(textEffectLabel);
			textGroupBox.Controls.Add(textIndexLabel);
			textGroupBox.Controls.Add(textGroupTitleLabel);
			textGroupBox.Controls.Add(textTypeLabel);
			textGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			textGroupBox.Location = new Point(16, 30);
			textGroupBox.Name = StringTable.GetString2(144312);
			textGroupBox.Size = new Size(314, 152);
			textGroupBox.TabIndex = 19;
			textGroupBox.TabStop = false;
			textEffectComboBox.BackColor = Color.White;
			textEffectComboBox.SetTag(null);
			textEffectComboBox.HoverBorderColor = Color.Red;
			textEffectComboBox.BorderColor = Color.DarkGray;
			textEffectComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			textEffectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			textEffectComboBox.FlatStyle = FlatStyle.Flat;
			textEffectComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			textEffectComboBox.ForeColor = Color.Black;
			textEffectComboBox.FormattingEnabled = true;
			textEffectComboBox.SetArrowColor(Color.Black);
			textEffectComboBox.SetItemHeight(15);
			textEffectComboBox.Location = new Point(75, 124);
			textEffectComboBox.MaxDropDownItems = 12;
			textEffectComboBox.Name = StringTable.GetString2(144334);
			textEffectComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			textEffectComboBox.Size = new Size(170, 21);
			textEffectComboBox.TabIndex = 56;
			textNoKeepRadio.AutoSize = true;
			textNoKeepRadio.BackColor = Color.Transparent;
			textNoKeepRadio.Checked = true;
			textNoKeepRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			textNoKeepRadio.Location = new Point(80, 68);
			textNoKeepRadio.Name = StringTable.GetString2(144364);
			textNoKeepRadio.Size = new Size(98, 21);
			textNoKeepRadio.TabIndex = 6;
			textNoKeepRadio.TabStop = true;
			textNoKeepRadio.Text = StringTable.GetString2(144386);
			textNoKeepRadio.UseVisualStyleBackColor = false;
			textKeepOriginalRadio.AutoSize = true;
			textKeepOriginalRadio.BackColor = Color.Transparent;
			textKeepOriginalRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			textKeepOriginalRadio.Location = new Point(187, 68);
			textKeepOriginalRadio.Name = StringTable.GetString2(144402);
			textKeepOriginalRadio.Size = new Size(122, 21);
			textKeepOriginalRadio.TabIndex = 6;
			textKeepOriginalRadio.Text = StringTable.GetString2(144426);
			textKeepOriginalRadio.UseVisualStyleBackColor = false;
			textTypeComboBox.BackColor = Color.White;
			textTypeComboBox.SetTag(null);
			textTypeComboBox.HoverBorderColor = Color.Red;
			textTypeComboBox.BorderColor = Color.DarkGray;
			textTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			textTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			textTypeComboBox.FlatStyle = FlatStyle.Flat;
			textTypeComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			textTypeComboBox.ForeColor = Color.Black;
			textTypeComboBox.FormattingEnabled = true;
			textTypeComboBox.SetArrowColor(Color.Black);
			textTypeComboBox.SetItemHeight(15);
			textTypeComboBox.Location = new Point(76, 41);
			textTypeComboBox.MaxDropDownItems = 12;
			textTypeComboBox.Name = StringTable.GetString2(144446);
			textTypeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			textTypeComboBox.Size = new Size(170, 21);
			textTypeComboBox.TabIndex = 55;
			textFixedSizeCheckBox.AutoSize = true;
			textFixedSizeCheckBox.BackColor = Color.Transparent;
			textFixedSizeCheckBox.BindData = null;
			textFixedSizeCheckBox.BRectangle = true;
			textFixedSizeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			textFixedSizeCheckBox.Location = new Point(220, 15);
			textFixedSizeCheckBox.Name = StringTable.GetString2(144472);
			textFixedSizeCheckBox.Size = new Size(75, 21);
			textFixedSizeCheckBox.TabIndex = 5;
			textFixedSizeCheckBox.Text = StringTable.GetString2(144498);
			textFixedSizeCheckBox.UseVisualStyleBackColor = false;
			textAutoSizeCheckBox.AutoSize = true;
			textAutoSizeCheckBox.BackColor = Color.Transparent;
			textAutoSizeCheckBox.BindData = null;
			textAutoSizeCheckBox.BRectangle = true;
			textAutoSizeCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			textAutoSizeCheckBox.Location = new Point(130, 15);
			textAutoSizeCheckBox.Name = StringTable.GetString2(144510);
			textAutoSizeCheckBox.Size = new Size(87, 21);
			textAutoSizeCheckBox.TabIndex = 5;
			textAutoSizeCheckBox.Text = StringTable.GetString2(144542);
			textAutoSizeCheckBox.UseVisualStyleBackColor = false;
			textKeepModeLabel.BackColor = Color.Transparent;
			textKeepModeLabel.ForeColor = Color.Black;
			textKeepModeLabel.Location = new Point(7, 70);
			textKeepModeLabel.Name = StringTable.GetString2(144556);
			textKeepModeLabel.Size = new Size(75, 17);
			textKeepModeLabel.TabIndex = 3;
			textKeepModeLabel.Text = StringTable.GetString2(144580);
			textKeepModeLabel.TextAlign = ContentAlignment.MiddleLeft;
			textEffectLabel.BackColor = Color.Transparent;
			textEffectLabel.ForeColor = Color.FromArgb(60, 60, 60);
			textEffectLabel.Location = new Point(7, 123);
			textEffectLabel.Name = StringTable.GetString2(144598);
			textEffectLabel.Size = new Size(63, 17);
			textEffectLabel.TabIndex = 3;
			textEffectLabel.Text = StringTable.GetString2(144624);
			textEffectLabel.TextAlign = ContentAlignment.MiddleLeft;
			textTypeLabel.BackColor = Color.Transparent;
			textTypeLabel.ForeColor = Color.FromArgb(60, 60, 60);
			textTypeLabel.Location = new Point(7, 43);
			textTypeLabel.Name = StringTable.GetString2(144640);
			textTypeLabel.Size = new Size(63, 17);
			textTypeLabel.TabIndex = 3;
			textTypeLabel.Text = StringTable.GetString2(144666);
			textTypeLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureGroupBox.Controls.Add(pictureEffectComboBox);
			pictureGroupBox.Controls.Add(pictureTypeComboBox);
			pictureGroupBox.Controls.Add(pictureGroupTitleLabel);
			pictureGroupBox.Controls.Add(pictureKeepModePanel);
			pictureGroupBox.Controls.Add(fillRefColorCheckBox);
			pictureGroupBox.Controls.Add(pictureGroupCheckBox);
			pictureGroupBox.Controls.Add(isPictureShapeCheckBox);
			pictureGroupBox.Controls.Add(pictureIndexTextBox);
			pictureGroupBox.Controls.Add(pictureTypeLabel);
			pictureGroupBox.Controls.Add(pictureEffectLabel);
			pictureGroupBox.Controls.Add(pictureIndexLabel);
			pictureGroupBox.Controls.Add(pictureKeepModeLabel);
			pictureGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			pictureGroupBox.Location = new Point(16, 188);
			pictureGroupBox.Name = StringTable.GetString2(144682);
			pictureGroupBox.Size = new Size(314, 155);
			pictureGroupBox.TabIndex = 19;
			pictureGroupBox.TabStop = false;
			pictureEffectComboBox.BackColor = Color.White;
			pictureEffectComboBox.SetTag(null);
			pictureEffectComboBox.HoverBorderColor = Color.Red;
			pictureEffectComboBox.BorderColor = Color.DarkGray;
			pictureEffectComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			pictureEffectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			pictureEffectComboBox.FlatStyle = FlatStyle.Flat;
			pictureEffectComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			pictureEffectComboBox.ForeColor = Color.Black;
			pictureEffectComboBox.FormattingEnabled = true;
			pictureEffectComboBox.SetArrowColor(Color.Black);
			pictureEffectComboBox.SetItemHeight(15);
			pictureEffectComboBox.Location = new Point(76, 124);
			pictureEffectComboBox.MaxDropDownItems = 12;
			pictureEffectComboBox.Name = StringTable.GetString2(144704);
			pictureEffectComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			pictureEffectComboBox.Size = new Size(169, 21);
			pictureEffectComboBox.TabIndex = 55;
			pictureTypeComboBox.BackColor = Color.White;
			pictureTypeComboBox.SetTag(null);
			pictureTypeComboBox.HoverBorderColor = Color.Red;
			pictureTypeComboBox.BorderColor = Color.DarkGray;
			pictureTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			pictureTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			pictureTypeComboBox.FlatStyle = FlatStyle.Flat;
			pictureTypeComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			pictureTypeComboBox.ForeColor = Color.Black;
			pictureTypeComboBox.FormattingEnabled = true;
			pictureTypeComboBox.SetArrowColor(Color.Black);
			pictureTypeComboBox.SetItemHeight(15);
			pictureTypeComboBox.Location = new Point(78, 41);
			pictureTypeComboBox.MaxDropDownItems = 12;
			pictureTypeComboBox.Name = StringTable.GetString2(144740);
			pictureTypeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			pictureTypeComboBox.Size = new Size(169, 21);
			pictureTypeComboBox.TabIndex = 55;
			pictureKeepModePanel.DrawBottomLine = true;
			pictureKeepModePanel.BorderColor = Color.FromArgb(216, 216, 216);
			pictureKeepModePanel.DrawLeftLine = true;
			pictureKeepModePanel.DrawRightLine = true;
			pictureKeepModePanel.DrawTopLine = true;
			pictureKeepModePanel.ShowBorder = false;
			pictureKeepModePanel.BorderWidth = 2;
			pictureKeepModePanel.Controls.Add(pictureNoKeepRadio);
			pictureKeepModePanel.Controls.Add(pictureNoKeepSizeRadio);
			pictureKeepModePanel.Controls.Add(pictureKeepOriginalRadio);
			pictureKeepModePanel.Location = new Point(77, 70);
			pictureKeepModePanel.Name = StringTable.GetString2(144772);
			pictureKeepModePanel.BottomBorderOffset = 0;
			pictureKeepModePanel.RightBorderOffset = 0;
			pictureKeepModePanel.Size = new Size(217, 21);
			pictureKeepModePanel.TabIndex = 8;
			pictureNoKeepRadio.AutoSize = true;
			pictureNoKeepRadio.BackColor = Color.Transparent;
			pictureNoKeepRadio.Checked = true;
			pictureNoKeepRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureNoKeepRadio.Location = new Point(3, 0);
			pictureNoKeepRadio.Name = StringTable.GetString2(144796);
			pictureNoKeepRadio.Size = new Size(50, 21);
			pictureNoKeepRadio.TabIndex = 6;
			pictureNoKeepRadio.TabStop = true;
			pictureNoKeepRadio.Text = StringTable.GetString2(144816);
			pictureNoKeepRadio.UseVisualStyleBackColor = false;
			pictureNoKeepSizeRadio.AutoSize = true;
			pictureNoKeepSizeRadio.BackColor = Color.Transparent;
			pictureNoKeepSizeRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureNoKeepSizeRadio.Location = new Point(59, 0);
			pictureNoKeepSizeRadio.Name = StringTable.GetString2(144824);
			pictureNoKeepSizeRadio.Size = new Size(74, 21);
			pictureNoKeepSizeRadio.TabIndex = 6;
			pictureNoKeepSizeRadio.Text = StringTable.GetString2(144856);
			pictureNoKeepSizeRadio.UseVisualStyleBackColor = false;
			pictureKeepOriginalRadio.AutoSize = true;
			pictureKeepOriginalRadio.BackColor = Color.Transparent;
			pictureKeepOriginalRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureKeepOriginalRadio.Location = new Point(139, 0);
			pictureKeepOriginalRadio.Name = StringTable.GetString2(144868);
			pictureKeepOriginalRadio.Size = new Size(74, 21);
			pictureKeepOriginalRadio.TabIndex = 6;
			pictureKeepOriginalRadio.Text = StringTable.GetString2(144896);
			pictureKeepOriginalRadio.UseVisualStyleBackColor = false;
			fillRefColorCheckBox.AutoSize = true;
			fillRefColorCheckBox.BackColor = Color.Transparent;
			fillRefColorCheckBox.BindData = null;
			fillRefColorCheckBox.BRectangle = true;
			fillRefColorCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			fillRefColorCheckBox.Location = new Point(250, 124);
			fillRefColorCheckBox.Name = StringTable.GetString2(144908);
			fillRefColorCheckBox.Size = new Size(51, 21);
			fillRefColorCheckBox.TabIndex = 5;
			fillRefColorCheckBox.Text = StringTable.GetString2(144940);
			fillRefColorCheckBox.UseVisualStyleBackColor = false;
			pictureGroupCheckBox.AutoSize = true;
			pictureGroupCheckBox.BackColor = Color.Transparent;
			pictureGroupCheckBox.BindData = null;
			pictureGroupCheckBox.BRectangle = true;
			pictureGroupCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureGroupCheckBox.Location = new Point(251, 97);
			pictureGroupCheckBox.Name = StringTable.GetString2(144948);
			pictureGroupCheckBox.Size = new Size(51, 21);
			pictureGroupCheckBox.TabIndex = 5;
			pictureGroupCheckBox.Text = StringTable.GetString2(144984);
			pictureGroupCheckBox.UseVisualStyleBackColor = false;
			pictureIndexTextBox.BorderStyle = BorderStyle.FixedSingle;
			pictureIndexTextBox.PlaceholderText = null;
			pictureIndexTextBox.PlaceholderColor = Color.DarkGray;
			pictureIndexTextBox.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureIndexTextBox.Location = new Point(76, 96);
			pictureIndexTextBox.Name = StringTable.GetString2(144992);
			pictureIndexTextBox.ShowBorder = true;
			pictureIndexTextBox.Size = new Size(169, 23);
			pictureIndexTextBox.TabIndex = 4;
			pictureIndexTextBox.CenterVertically = true;
			pictureIndexTextBox.AllowNewLine = true;
			pictureTypeLabel.BackColor = Color.Transparent;
			pictureTypeLabel.ForeColor = Color.FromArgb(60, 60, 60);
			pictureTypeLabel.Location = new Point(6, 45);
			pictureTypeLabel.Name = StringTable.GetString2(145026);
			pictureTypeLabel.Size = new Size(63, 17);
			pictureTypeLabel.TabIndex = 3;
			pictureTypeLabel.Text = StringTable.GetString2(145052);
			pictureTypeLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureEffectLabel.BackColor = Color.Transparent;
			pictureEffectLabel.ForeColor = Color.FromArgb(60, 60, 60);
			pictureEffectLabel.Location = new Point(6, 126);
			pictureEffectLabel.Name = StringTable.GetString2(145068);
			pictureEffectLabel.Size = new Size(63, 17);
			pictureEffectLabel.TabIndex = 3;
			pictureEffectLabel.Text = StringTable.GetString2(144624);
			pictureEffectLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureIndexLabel.BackColor = Color.Transparent;
			pictureIndexLabel.ForeColor = Color.FromArgb(60, 60, 60);
			pictureIndexLabel.Location = new Point(6, 100);
			pictureIndexLabel.Name = StringTable.GetString2(145094);
			pictureIndexLabel.Size = new Size(63, 17);
			pictureIndexLabel.TabIndex = 3;
			pictureIndexLabel.Text = StringTable.GetString2(145118);
			pictureIndexLabel.TextAlign = ContentAlignment.MiddleLeft;
			pictureKeepModeLabel.BackColor = Color.Transparent;
			pictureKeepModeLabel.ForeColor = Color.FromArgb(60, 60, 60);
			pictureKeepModeLabel.Location = new Point(6, 73);
			pictureKeepModeLabel.Name = StringTable.GetString2(142720);
			pictureKeepModeLabel.Size = new Size(75, 17);
			pictureKeepModeLabel.TabIndex = 3;
			pictureKeepModeLabel.Text = StringTable.GetString2(144580);
			pictureKeepModeLabel.TextAlign = ContentAlignment.MiddleLeft;
			textCountBox.BoundControl = null;
			textCountBox.SetTagValue(null);
			textCountBox.LayoutType = NumericUpDown2.LayoutKind.Plain;
			textCountBox.DecimalPlaces = 0;
			textCountBox.ShowUnit = false;
			textCountBox.SetHideSelection(true);
			textCountBox.StepSize = 1f;
			textCountBox.ValueType = NumericTextBox.InputType.Integer;
			textCountBox.Location = new Point(246, 56);
			textCountBox.Margin = new Padding(1);
			textCountBox.MaximumValue = 2147483647.0;
			textCountBox.SetMaxLength(32767);
			textCountBox.MinimumValue = 0.0;
			textCountBox.MinimumSize = new Size(0, 18);
			textCountBox.MixedState = false;
			textCountBox.SetMultiline(true);
			textCountBox.Name = StringTable.GetString2(145134);
			textCountBox.Size = new Size(81, 21);
			textCountBox.UnitSuffix = "";
			textCountBox.TabIndex = 12;
			textCountBox.Text = StringTable.GetString2(57768);
			textCountBox.SetTextAlign(HorizontalAlignment.Left);
			textCountBox.TextColor = SystemColors.WindowText;
			pictureCountBox.BoundControl = null;
			pictureCountBox.SetTagValue(null);
			pictureCountBox.LayoutType = NumericUpDown2.LayoutKind.Plain;
			pictureCountBox.DecimalPlaces = 0;
			pictureCountBox.ShowUnit = false;
			pictureCountBox.SetHideSelection(true);
			pictureCountBox.StepSize = 1f;
			pictureCountBox.ValueType = NumericTextBox.InputType.Integer;
			pictureCountBox.Location = new Point(87, 56);
			pictureCountBox.Margin = new Padding(1);
			pictureCountBox.MaximumValue = 2147483647.0;
			pictureCountBox.SetMaxLength(32767);
			pictureCountBox.MinimumValue = 0.0;
			pictureCountBox.MinimumSize = new Size(0, 18);
			pictureCountBox.MixedState = false;
			pictureCountBox.SetMultiline(true);
			pictureCountBox.Name = StringTable.GetString2(145158);
			pictureCountBox.Size = new Size(75, 21);
			pictureCountBox.UnitSuffix = "";
			pictureCountBox.TabIndex = 12;
			pictureCountBox.Text = StringTable.GetString2(57768);
			pictureCountBox.SetTextAlign(HorizontalAlignment.Left);
			pictureCountBox.TextColor = SystemColors.WindowText;
			layoutNameLabel.BackColor = Color.Transparent;
			layoutNameLabel.ForeColor = Color.Black;
			layoutNameLabel.Location = new Point(20, 26);
			layoutNameLabel.Name = StringTable.GetString2(145188);
			layoutNameLabel.Size = new Size(65, 16);
			layoutNameLabel.TabIndex = 3;
			layoutNameLabel.Text = StringTable.GetString2(145214);
			layoutNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			layoutNameTextBox.BorderStyle = BorderStyle.FixedSingle;
			layoutNameTextBox.PlaceholderText = null;
			layoutNameTextBox.PlaceholderColor = Color.DarkGray;
			layoutNameTextBox.Font = new Font(StringTable.GetString2(56636), 9f);
			layoutNameTextBox.Location = new Point(87, 24);
			layoutNameTextBox.Name = StringTable.GetString2(145230);
			layoutNameTextBox.ShowBorder = true;
			layoutNameTextBox.Size = new Size(159, 23);
			layoutNameTextBox.TabIndex = 4;
			layoutNameTextBox.CenterVertically = true;
			layoutNameTextBox.AllowNewLine = true;
			fillColorPicker.BackColor = Color.White;
			fillColorPicker.BorderColor = Color.FromArgb(216, 216, 216);
			fillColorPicker.ShowBorder = true;
			fillColorPicker.HoverColor = Color.FromArgb(224, 224, 224);
			fillColorPicker.Location = new Point(81, 23);
			fillColorPicker.Margin = new Padding(0);
			fillColorPicker.Name = StringTable.GetString2(145248);
			fillColorPicker.ShowColorText = true;
			fillColorPicker.ShowDropDownArrow = true;
			fillColorPicker.Size = new Size(108, 21);
			fillColorPicker.TabIndex = 14;
			fillColorPicker.Value = Color.FromArgb(235, 94, 72);
			remarkLabel.BackColor = Color.Transparent;
			remarkLabel.ForeColor = Color.Black;
			remarkLabel.Location = new Point(20, 187);
			remarkLabel.Name = StringTable.GetString2(145290);
			remarkLabel.Size = new Size(65, 16);
			remarkLabel.TabIndex = 3;
			remarkLabel.Text = StringTable.GetString2(145316);
			remarkLabel.TextAlign = ContentAlignment.MiddleLeft;
			remarkTextBox.AcceptsReturn = true;
			remarkTextBox.BorderStyle = BorderStyle.FixedSingle;
			remarkTextBox.PlaceholderText = null;
			remarkTextBox.PlaceholderColor = Color.DarkGray;
			remarkTextBox.Font = new Font(StringTable.GetString2(56636), 9f);
			remarkTextBox.Location = new Point(87, 187);
			remarkTextBox.Multiline = true;
			remarkTextBox.Name = StringTable.GetString2(145332);
			remarkTextBox.ScrollBars = ScrollBars.Vertical;
			remarkTextBox.ShowBorder = true;
			remarkTextBox.Size = new Size(290, 66);
			remarkTextBox.TabIndex = 4;
			remarkTextBox.CenterVertically = true;
			remarkTextBox.AllowNewLine = true;
			layoutInfoGroupBox.Controls.Add(textCountBox);
			layoutInfoGroupBox.Controls.Add(remarkTextBox);
			layoutInfoGroupBox.Controls.Add(pictureCountBox);
			layoutInfoGroupBox.Controls.Add(exportModeComboBox);
			layoutInfoGroupBox.Controls.Add(layoutNameTextBox);
			layoutInfoGroupBox.Controls.Add(recountButton);
			layoutInfoGroupBox.Controls.Add(fillPanel);
			layoutInfoGroupBox.Controls.Add(layoutNameLabel);
			layoutInfoGroupBox.Controls.Add(textCountLabel);
			layoutInfoGroupBox.Controls.Add(remarkLabel);
			layoutInfoGroupBox.Controls.Add(pictureCountLabel);
			layoutInfoGroupBox.Controls.Add(fillModeLabel);
			layoutInfoGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			layoutInfoGroupBox.Location = new Point(15, 45);
			layoutInfoGroupBox.Name = StringTable.GetString2(145354);
			layoutInfoGroupBox.Size = new Size(393, 262);
			layoutInfoGroupBox.TabIndex = 15;
			layoutInfoGroupBox.TabStop = false;
			layoutInfoGroupBox.Text = StringTable.GetString2(145376);
			exportModeComboBox.BackColor = Color.White;
			exportModeComboBox.SetTag(null);
			exportModeComboBox.HoverBorderColor = Color.Red;
			exportModeComboBox.BorderColor = Color.DarkGray;
			exportModeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			exportModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			exportModeComboBox.FlatStyle = FlatStyle.Flat;
			exportModeComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			exportModeComboBox.ForeColor = Color.Black;
			exportModeComboBox.FormattingEnabled = true;
			exportModeComboBox.SetArrowColor(Color.Black);
			exportModeComboBox.SetItemHeight(15);
			exportModeComboBox.Location = new Point(252, 26);
			exportModeComboBox.MaxDropDownItems = 12;
			exportModeComboBox.Name = StringTable.GetString2(145388);
			exportModeComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			exportModeComboBox.Size = new Size(114, 21);
			exportModeComboBox.TabIndex = 55;
			recountButton.ButtonStyle = PaStyleButton.PaButtonStyle.Cancel;
			recountButton.Location = new Point(328, 56);
			recountButton.Name = StringTable.GetString2(145416);
			recountButton.Size = new Size(38, 21);
			recountButton.TabIndex = 6;
			recountButton.Text = StringTable.GetString2(145436);
			fillPanel.DrawBottomLine = true;
			fillPanel.BorderColor = Color.FromArgb(216, 216, 216);
			fillPanel.DrawLeftLine = true;
			fillPanel.DrawRightLine = true;
			fillPanel.DrawTopLine = true;
			fillPanel.ShowBorder = false;
			fillPanel.BorderWidth = 2;
			fillPanel.Controls.Add(choosePictureButton);
			fillPanel.Controls.Add(fillColorPicker);
			fillPanel.Controls.Add(fillBackReplacedCheckBox);
			fillPanel.Controls.Add(noFillRadio);
			fillPanel.Controls.Add(fillAutoColorCheckBox);
			fillPanel.Controls.Add(solidFillRadio);
			fillPanel.Controls.Add(pictureFillRadio);
			fillPanel.Location = new Point(85, 83);
			fillPanel.Name = StringTable.GetString2(145444);
			fillPanel.BottomBorderOffset = 0;
			fillPanel.RightBorderOffset = 0;
			fillPanel.Size = new Size(302, 98);
			fillPanel.TabIndex = 8;
			choosePictureButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			choosePictureButton.Location = new Point(81, 50);
			choosePictureButton.Name = StringTable.GetString2(145468);
			choosePictureButton.Size = new Size(108, 21);
			choosePictureButton.TabIndex = 6;
			choosePictureButton.Text = StringTable.GetString2(145512);
			fillBackReplacedCheckBox.AutoSize = true;
			fillBackReplacedCheckBox.BackColor = Color.Transparent;
			fillBackReplacedCheckBox.BindData = null;
			fillBackReplacedCheckBox.BRectangle = true;
			fillBackReplacedCheckBox.Checked = true;
			fillBackReplacedCheckBox.CheckState = CheckState.Checked;
			fillBackReplacedCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			fillBackReplacedCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			fillBackReplacedCheckBox.Location = new Point(3, 74);
			fillBackReplacedCheckBox.Name = StringTable.GetString2(145524);
			fillBackReplacedCheckBox.Size = new Size(147, 21);
			fillBackReplacedCheckBox.TabIndex = 13;
			fillBackReplacedCheckBox.Text = StringTable.GetString2(145562);
			fillBackReplacedCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			fillBackReplacedCheckBox.UseVisualStyleBackColor = false;
			noFillRadio.AutoSize = true;
			noFillRadio.BackColor = Color.Transparent;
			noFillRadio.Checked = true;
			noFillRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			noFillRadio.Location = new Point(3, 1);
			noFillRadio.Name = StringTable.GetString2(145586);
			noFillRadio.Size = new Size(62, 21);
			noFillRadio.TabIndex = 6;
			noFillRadio.TabStop = true;
			noFillRadio.Text = StringTable.GetString2(145610);
			noFillRadio.UseVisualStyleBackColor = false;
			fillAutoColorCheckBox.AutoSize = true;
			fillAutoColorCheckBox.BackColor = Color.Transparent;
			fillAutoColorCheckBox.BindData = null;
			fillAutoColorCheckBox.BRectangle = true;
			fillAutoColorCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			fillAutoColorCheckBox.Location = new Point(198, 23);
			fillAutoColorCheckBox.Name = StringTable.GetString2(145620);
			fillAutoColorCheckBox.Size = new Size(75, 21);
			fillAutoColorCheckBox.TabIndex = 5;
			fillAutoColorCheckBox.Text = StringTable.GetString2(145646);
			fillAutoColorCheckBox.UseVisualStyleBackColor = false;
			solidFillRadio.AutoSize = true;
			solidFillRadio.BackColor = Color.Transparent;
			solidFillRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			solidFillRadio.Location = new Point(3, 25);
			solidFillRadio.Name = StringTable.GetString2(145658);
			solidFillRadio.Size = new Size(74, 21);
			solidFillRadio.TabIndex = 6;
			solidFillRadio.Text = StringTable.GetString2(145684);
			solidFillRadio.UseVisualStyleBackColor = false;
			pictureFillRadio.AutoSize = true;
			pictureFillRadio.BackColor = Color.Transparent;
			pictureFillRadio.Font = new Font(StringTable.GetString2(56636), 9f);
			pictureFillRadio.Location = new Point(3, 49);
			pictureFillRadio.Name = StringTable.GetString2(145696);
			pictureFillRadio.Size = new Size(74, 21);
			pictureFillRadio.TabIndex = 6;
			pictureFillRadio.Text = StringTable.GetString2(145726);
			pictureFillRadio.UseVisualStyleBackColor = false;
			shapesGroupBox.Controls.Add(shapeTreeView);
			shapesGroupBox.Controls.Add(shapePropertiesPanel);
			shapesGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			shapesGroupBox.Location = new Point(15, 313);
			shapesGroupBox.Name = StringTable.GetString2(145738);
			shapesGroupBox.Size = new Size(606, 372);
			shapesGroupBox.TabIndex = 16;
			shapesGroupBox.TabStop = false;
			shapesGroupBox.Text = StringTable.GetString2(145760);
			previewGroupBox.Controls.Add(previewPanel);
			previewGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			previewGroupBox.Location = new Point(430, 45);
			previewGroupBox.Name = StringTable.GetString2(145772);
			previewGroupBox.Size = new Size(418, 262);
			previewGroupBox.TabIndex = 17;
			previewGroupBox.TabStop = false;
			previewGroupBox.Text = StringTable.GetString2(145794);
			previewButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			previewButton.Location = new Point(11, 65);
			previewButton.Name = StringTable.GetString2(145812);
			previewButton.Size = new Size(197, 29);
			previewButton.TabIndex = 6;
			previewButton.Text = StringTable.GetString2(145840);
			skipValidationCheckBox.AutoSize = true;
			skipValidationCheckBox.BackColor = Color.Transparent;
			skipValidationCheckBox.BindData = null;
			skipValidationCheckBox.BRectangle = true;
			skipValidationCheckBox.Checked = true;
			skipValidationCheckBox.CheckState = CheckState.Checked;
			skipValidationCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			skipValidationCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
			skipValidationCheckBox.Location = new Point(629, 631);
			skipValidationCheckBox.Name = StringTable.GetString2(145852);
			skipValidationCheckBox.Size = new Size(87, 21);
			skipValidationCheckBox.TabIndex = 13;
			skipValidationCheckBox.Text = StringTable.GetString2(145874);
			skipValidationCheckBox.TextAlign = ContentAlignment.MiddleCenter;
			skipValidationCheckBox.UseVisualStyleBackColor = false;
			exportButton.Location = new Point(727, 623);
			exportButton.Name = StringTable.GetString2(145888);
			exportButton.Size = new Size(121, 29);
			exportButton.TabIndex = 6;
			exportButton.Text = StringTable.GetString2(145918);
			slideActionsGroupBox.Controls.Add(readSlideButton);
			slideActionsGroupBox.Controls.Add(previewButton);
			slideActionsGroupBox.Controls.Add(insertLayoutButton);
			slideActionsGroupBox.Controls.Add(replaceLayoutButton);
			slideActionsGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			slideActionsGroupBox.Location = new Point(629, 318);
			slideActionsGroupBox.Name = StringTable.GetString2(145934);
			slideActionsGroupBox.Size = new Size(219, 169);
			slideActionsGroupBox.TabIndex = 18;
			slideActionsGroupBox.TabStop = false;
			slideActionsGroupBox.Text = StringTable.GetString2(145956);
			insertLayoutButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			insertLayoutButton.Location = new Point(11, 133);
			insertLayoutButton.Name = StringTable.GetString2(145972);
			insertLayoutButton.Size = new Size(197, 29);
			insertLayoutButton.TabIndex = 6;
			insertLayoutButton.Text = StringTable.GetString2(146002);
			fileGroupBox.Controls.Add(openLayoutButton);
			fileGroupBox.Controls.Add(saveLayoutButton);
			fileGroupBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			fileGroupBox.Location = new Point(627, 511);
			fileGroupBox.Name = StringTable.GetString2(146016);
			fileGroupBox.Size = new Size(219, 70);
			fileGroupBox.TabIndex = 18;
			fileGroupBox.TabStop = false;
			fileGroupBox.Text = StringTable.GetString2(146038);
			progressLabel.BackColor = Color.Transparent;
			progressLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			progressLabel.ForeColor = Color.FromArgb(60, 60, 60);
			progressLabel.Location = new Point(632, 599);
			progressLabel.Name = StringTable.GetString2(146050);
			progressLabel.Size = new Size(68, 17);
			progressLabel.TabIndex = 3;
			progressLabel.Text = StringTable.GetString2(146074);
			progressLabel.TextAlign = ContentAlignment.MiddleLeft;
			progressLabel.Visible = false;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(872, 697);
			Controls.Add(progressLabel);
			Controls.Add(fileGroupBox);
			Controls.Add(slideActionsGroupBox);
			Controls.Add(skipValidationCheckBox);
			Controls.Add(exportButton);
			Controls.Add(previewGroupBox);
			Controls.Add(shapesGroupBox);
			Controls.Add(layoutInfoGroupBox);
			Location = new Point(0, 0);
			Name = StringTable.GetString2(146088);
			Text = StringTable.GetString2(146122);
			TopMost = true;
			Controls.SetChildIndex(layoutInfoGroupBox, 0);
			Controls.SetChildIndex(shapesGroupBox, 0);
			Controls.SetChildIndex(previewGroupBox, 0);
			Controls.SetChildIndex(exportButton, 0);
			Controls.SetChildIndex(skipValidationCheckBox, 0);
			Controls.SetChildIndex(slideActionsGroupBox, 0);
			Controls.SetChildIndex(fileGroupBox, 0);
			Controls.SetChildIndex(progressLabel, 0);
			((ISupportInitialize)previewPictureBox).EndInit();
			previewPanel.ResumeLayout(false);
			shapePropertiesPanel.ResumeLayout(false);
			shapePropertiesPanel.PerformLayout();
			textGroupBox.ResumeLayout(false);
			textGroupBox.PerformLayout();
			pictureGroupBox.ResumeLayout(false);
			pictureGroupBox.PerformLayout();
			pictureKeepModePanel.ResumeLayout(false);
			pictureKeepModePanel.PerformLayout();
			layoutInfoGroupBox.ResumeLayout(false);
			layoutInfoGroupBox.PerformLayout();
			fillPanel.ResumeLayout(false);
			fillPanel.PerformLayout();
			shapesGroupBox.ResumeLayout(false);
			previewGroupBox.ResumeLayout(false);
			slideActionsGroupBox.ResumeLayout(false);
			fileGroupBox.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
