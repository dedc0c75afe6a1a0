/*
 * Shows a dialog that lets the user pick nodes of the first selected PowerPoint shape and smooth
 * the shape at those nodes. On load, a temporary freeform copy of the shape is rendered into a
 * preview bitmap, and its nodes become PageItem entries whose anchors are mapped into
 * preview-panel pixels. The user toggles nodes by clicking dots in the preview or through the list
 * panel, and hover and selection are kept in step between the two. UpdateControlStates derives the
 * select-all checkbox and the Apply button state from the items. Apply builds a smoothed shape,
 * copies the source's formatting onto it and deletes the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Controls2;
using App.Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Controls2;
using SyvoMex.PocketControls.PaButton;
using SyvoMex;
using PowerPointClipboard;
using PowerPointTools2;
using Bootstrap;
using Layout;
using ShapeArrangement;
using PageList;
using PageModels;
using Dialogs3;
using Resources3;
using Font = System.Drawing.Font;
namespace ShapePointEditor
{
	
	internal class PointEditorForm : TitleBarForm
	{
		/// <summary>
		/// Shape chosen at load time; Apply checks that it is still accessible, uses it as the
		/// smoothing input and deletes it afterwards.
		/// </summary>
		private Shape sourceShape;
		/// <summary>
		/// One item per freeform node: Index holds the node key, Location holds slide coordinates,
		/// and Anchor holds preview-panel pixels used for hit testing and drawing.
		/// </summary>
		private List<PageItem> pointItems;
		private PageItem hoveredItem;
		private PageItem selectedItem;
		/// <summary>
		/// Set while UpdateControlStates writes the checkbox, so that the select-all handler
		/// ignores its own programmatic change.
		/// </summary>
		private bool isUpdating;
		private IContainer components;
		private PaStyleButton applyButton;
		private PageListPanel pointListPanel;
		private Label previewLabel;
		private Label pointsLabel;
		private AnimCheckBox selectAllCheckBox;
		private Label smoothValueLabel;
		private DesignPanel previewPanel;
		private DesignPanel listContainerPanel;
		private NumericUpDown2 smoothValueBox;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointEditorForm()
		{
			StartupHelper.EnsureInitialized();
			pointItems = new List<PageItem>();
			InitializeComponent();
			// Runs after InitializeComponent because the handlers attach to controls created
			// there.
			AttachEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachEvents()
		{
			applyButton.Click += new EventHandler(ApplyButton_Click);
			Load += new EventHandler(PointEditorForm_Load);
			previewPanel.Paint += new PaintEventHandler(PreviewPanel_Paint);
			previewPanel.MouseMove += new MouseEventHandler(PreviewPanel_MouseMove);
			previewPanel.MouseClick += new MouseEventHandler(PreviewPanel_MouseClick);
			pointListPanel.AddHoveredItemChanged(new EventHandler(PointListPanel_HoveredItemChanged));
			pointListPanel.AddSelectedItemChanged(new EventHandler(PointListPanel_SelectedItemChanged));
			pointListPanel.AddItemCheckedChanged(new EventHandler(PointListPanel_ItemCheckedChanged));
			selectAllCheckBox.CheckStateChanged += new EventHandler(SelectAllCheckBox_CheckStateChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectAllCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if (!isUpdating)
			{
				bool selectAll = selectAllCheckBox.Checked;
				foreach (PageItem item in pointItems)
				{
					item.SetSelected(selectAll);
				}
				InvalidatePreview();
				// Refreshes the list so that its checkmarks match the new selected states.
				pointListPanel.RefreshLayout();
				UpdateControlStates();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PointListPanel_ItemCheckedChanged(object sender, EventArgs e)
		{
			previewPanel.Invalidate();
			UpdateControlStates();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PointListPanel_SelectedItemChanged(object sender, EventArgs e)
		{
			// Both list handlers copy both values, because either change can alter hover and
			// selection together.
			selectedItem = pointListPanel.SelectedItem;
			hoveredItem = pointListPanel.HoveredItem;
			previewPanel.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PointListPanel_HoveredItemChanged(object sender, EventArgs e)
		{
			selectedItem = pointListPanel.SelectedItem;
			hoveredItem = pointListPanel.HoveredItem;
			previewPanel.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PointEditorForm_Load(object sender, EventArgs e)
		{
			LoadShapePoints();
			UpdateControlStates();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadShapePoints()
		{
			if (!PowerPointHelpers.HasSelectedShapes(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(207080), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				// The return after Close keeps execution from indexing an empty selection.
				Close();
				return;
			}
			// PowerPoint collections are 1-based, so this takes only the first selected shape.
			Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
			sourceShape = shape;
			pointListPanel.ClearItems();
			pointItems.Clear();
			previewPanel.BackgroundImage = null;
			// The converted shape is temporary and is deleted at the end of this method, whether
			// or not it turned out to be a freeform.
			Shape shape2 = ShapeArranger.GetInstance().ConvertToFreeform(shape, true);
			if (shape2 != null && shape2.Type == MsoShapeType.msoFreeform)
			{
				// The freeform's bounds in slide points form the source frame for mapping nodes
				// into the preview.
				RectangleF rectangleF = new RectangleF((float)shape2.Left, (float)shape2.Top, (float)shape2.Width, (float)shape2.Height);
				int margin = GeometryHelper.ScaleIntToDpi(30);
				string text = PowerPointHelper2.ExportShapeToTempFile(shape2, false, 0, 0, "");
				Image image = Image.FromFile(text);
				Bitmap bitmap = new Bitmap(previewPanel.Width, previewPanel.Height);
				// With a 269x214 panel and a margin of 30 at 100% scaling, the image is fitted
				// into a 209x154 box.
				SizeF size = new SizeF(previewPanel.Width - margin * 2, previewPanel.Height - margin * 2);
				RectangleF rectangleF2 = ShapeArranger.GetInstance().ComputeFitRectangle(size, image.Size, false);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// Centres the fitted image inside the margin box; the margin offset restores the
					// margin removed from size. Anchors computed below rely on these X/Y values.
					rectangleF2.X = (size.Width - rectangleF2.Width) / 2f + (float)margin;
					rectangleF2.Y = (size.Height - rectangleF2.Height) / 2f + (float)margin;
					graphics.DrawImage(image, rectangleF2);
				}
				// The image is disposed before the file is deleted because Image.FromFile keeps
				// the file locked while the image lives.
				image.Dispose();
				System.IO.File.Delete(text);
				previewPanel.BackgroundImage = bitmap;
				Dictionary<int, PointF> dictionary = ShapeArranger.GetInstance().GetFreeformNodePoints(shape2);
				for (int i = 0; i < dictionary.Count; i++)
				{
					KeyValuePair<int, PointF> keyValuePair = dictionary.ElementAt(i);
					// Maps slide coordinates linearly into the fitted rectangle. For example, with
					// Left 100, Width 200, a fitted X of 40 and a fitted width of 100, a node at X
					// 150 maps to 50*100/200+40 = 90.
					PointF point = new PointF((keyValuePair.Value.X - rectangleF.X) * rectangleF2.Width / rectangleF.Width + rectangleF2.X, (keyValuePair.Value.Y - rectangleF.Y) * rectangleF2.Height / rectangleF.Height + rectangleF2.Y);
					PageItem item = new PageItem();
					// The label uses the 1-based list position, while Index keeps the node key
					// used by SmoothShape.
					item.Text = StringTable.GetString2(207106) + (i + 1);
					item.Index = keyValuePair.Key;
					item.SetLocation(keyValuePair.Value);
					item.SetAnchor(point);
					pointItems.Add(item);
				}
				pointListPanel.SetItems(pointItems);
			}
			if (shape2 != null)
			{
				shape2.Delete();
			}
			InvalidatePreview();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControlStates()
		{
			// With no items, allSelected stays true and anySelected stays false, so the checkbox
			// ends up checked and Apply disabled.
			isUpdating = true;
			bool allSelected = true;
			bool anySelected = false;
			foreach (PageItem item in pointItems)
			{
				if (item.GetSelected())
				{
					anySelected = true;
				}
				if (!item.GetSelected())
				{
					allSelected = false;
				}
			}
			selectAllCheckBox.Checked = allSelected;
			applyButton.Enabled = anySelected;
			isUpdating = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			if (!PowerPointHelpers.IsShapeAccessible(sourceShape))
			{
				return;
			}
			List<int> list = new List<int>();
			// When select-all is checked, the index list stays empty, and that empty list is what
			// SmoothShape receives.
			if (!selectAllCheckBox.Checked)
			{
				foreach (PageItem item in pointItems)
				{
					if (item.GetSelected())
					{
						list.Add(item.Index);
					}
				}
			}
			if (selectAllCheckBox.Checked || list.Count != 0)
			{
				float result;
				// Text that does not parse falls back to a smoothing value of 10.
				if (!float.TryParse(smoothValueBox.Text, out result))
				{
					result = 10f;
				}
				PowerPointHelpers.StartUndoEntry();
				Shape shape = ShapeArranger.GetInstance().SmoothShape(sourceShape, result, list);
				// PickUp and Apply copy the source's formatting onto the smoothed shape. The new
				// shape is then sent back one layer and selected, and the source is deleted.
				sourceShape.PickUp();
				shape.Apply();
				shape.ZOrder(MsoZOrderCmd.msoSendBackward);
				shape.Select();
				sourceShape.Delete();
				Close();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewPanel_MouseMove(object sender, MouseEventArgs e)
		{
			Point location = e.Location;
			// Hit testing is a 5-pixel square around each anchor, not scaled for DPI; the first
			// matching item wins.
			int hitRadius = 5;
			PageItem hitItem = null;
			foreach (PageItem item in pointItems)
			{
				PointF pointF = item.GetAnchor();
				if (Math.Abs(pointF.X - (float)location.X) <= (float)hitRadius && Math.Abs(item.GetAnchor().Y - (float)location.Y) <= (float)hitRadius)
				{
					hitItem = item;
					break;
				}
			}
			// Repaints and updates the list only when the hovered item actually changes.
			if (hoveredItem != hitItem)
			{
				hoveredItem = hitItem;
				pointListPanel.HoveredItem = hitItem;
				InvalidatePreview();
			}
			previewPanel.Cursor = ((hoveredItem == null) ? Cursors.Default : Cursors.Hand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewPanel_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			DrawPoints(graphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PreviewPanel_MouseClick(object sender, MouseEventArgs e)
		{
			if (hoveredItem != null)
			{
				// A click toggles the hovered node's checked state and makes it the selected item.
				hoveredItem.SetSelected(!hoveredItem.GetSelected());
				UpdateControlStates();
				if (selectedItem != hoveredItem)
				{
					selectedItem = hoveredItem;
				}
				if (pointListPanel.SelectedItem != selectedItem)
				{
					pointListPanel.SelectedItem = selectedItem;
				}
				else
				{
					// If the list selection already matched, setting it again would not redraw, so
					// the layout is refreshed to show the toggled check.
					pointListPanel.RefreshLayout();
				}
				InvalidatePreview();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InvalidatePreview()
		{
			previewPanel.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawPoints(Graphics graphics)
		{
			foreach (PageItem item in pointItems)
			{
				bool isSelectedItem = selectedItem == item;
				bool isHovered = hoveredItem == item;
				bool isChecked = item.GetSelected();
				PointF pointF = item.GetAnchor();
				// Hovered or selected dots get radius 6 instead of 4, scaled for DPI.
				int dotRadius = GeometryHelper.ScaleIntToDpi((isHovered || isSelectedItem) ? 6 : 4);
				RectangleF rect = new RectangleF(pointF.X - (float)dotRadius, pointF.Y - (float)dotRadius, dotRadius * 2, (float)(dotRadius * 2));
				// Checked nodes are filled red and unchecked ones white, with a dark outline in
				// both cases.
				Color color = isChecked ? Color.FromArgb(247, 76, 76) : Color.White;
				using (Pen pen = new Pen(Color.FromArgb(32, 32, 32)))
				using (Brush brush = new SolidBrush(color))
				{
					graphics.FillEllipse(brush, rect);
					graphics.DrawEllipse(pen, rect);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			applyButton = new PaStyleButton();
			pointListPanel = new PageListPanel();
			previewLabel = new Label();
			pointsLabel = new Label();
			selectAllCheckBox = new AnimCheckBox();
			smoothValueLabel = new Label();
			previewPanel = new DesignPanel();
			listContainerPanel = new DesignPanel();
			smoothValueBox = new NumericUpDown2();
			listContainerPanel.SuspendLayout();
			SuspendLayout();
			ExitButton.FlatAppearance.BorderColor = Color.White;
			ExitButton.FlatAppearance.BorderSize = 0;
			ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			applyButton.Location = new Point(419, 307);
			applyButton.Name = StringTable.GetString2(207114);
			applyButton.Size = new Size(83, 29);
			applyButton.TabIndex = 4;
			applyButton.Text = StringTable.GetString2(207128);
			pointListPanel.Dock = DockStyle.Fill;
			pointListPanel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			pointListPanel.Location = new Point(1, 1);
			pointListPanel.Name = StringTable.GetString2(207144);
			pointListPanel.Size = new Size(187, 178);
			pointListPanel.TabIndex = 5;
			previewLabel.AutoSize = true;
			previewLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			previewLabel.Location = new Point(20, 47);
			previewLabel.Name = StringTable.GetString2(146722);
			previewLabel.Size = new Size(68, 17);
			previewLabel.TabIndex = 6;
			previewLabel.Text = StringTable.GetString2(207162);
			pointsLabel.AutoSize = true;
			pointsLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			pointsLabel.Location = new Point(311, 47);
			pointsLabel.Name = StringTable.GetString2(146602);
			pointsLabel.Size = new Size(68, 17);
			pointsLabel.TabIndex = 6;
			pointsLabel.Text = StringTable.GetString2(207176);
			selectAllCheckBox.AutoSize = true;
			selectAllCheckBox.BackColor = Color.Transparent;
			selectAllCheckBox.BindData = null;
			selectAllCheckBox.BRectangle = true;
			selectAllCheckBox.Font = new Font(StringTable.GetString2(65752), 9f);
			selectAllCheckBox.Location = new Point(362, 315);
			selectAllCheckBox.Name = StringTable.GetString2(207190);
			selectAllCheckBox.Size = new Size(51, 21);
			selectAllCheckBox.TabIndex = 7;
			selectAllCheckBox.Text = StringTable.GetString2(207204);
			selectAllCheckBox.UseVisualStyleBackColor = false;
			smoothValueLabel.AutoSize = true;
			smoothValueLabel.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			smoothValueLabel.Location = new Point(311, 268);
			smoothValueLabel.Name = StringTable.GetString2(174728);
			smoothValueLabel.Size = new Size(68, 17);
			smoothValueLabel.TabIndex = 6;
			smoothValueLabel.Text = StringTable.GetString2(207212);
			previewPanel.DrawBottomLine = true;
			previewPanel.BorderColor = Color.FromArgb(216, 216, 216);
			previewPanel.DrawLeftLine = true;
			previewPanel.DrawRightLine = true;
			previewPanel.DrawTopLine = true;
			previewPanel.ShowBorder = true;
			previewPanel.BorderWidth = 2;
			previewPanel.Location = new Point(22, 72);
			previewPanel.Name = StringTable.GetString2(207226);
			previewPanel.BottomBorderOffset = 0;
			previewPanel.RightBorderOffset = 0;
			previewPanel.Padding = new Padding(10);
			previewPanel.Size = new Size(269, 214);
			previewPanel.TabIndex = 31;
			listContainerPanel.DrawBottomLine = true;
			listContainerPanel.BorderColor = Color.FromArgb(216, 216, 216);
			listContainerPanel.DrawLeftLine = true;
			listContainerPanel.DrawRightLine = true;
			listContainerPanel.DrawTopLine = true;
			listContainerPanel.ShowBorder = true;
			listContainerPanel.BorderWidth = 2;
			listContainerPanel.Controls.Add(pointListPanel);
			listContainerPanel.Location = new Point(313, 72);
			listContainerPanel.Name = StringTable.GetString2(144194);
			listContainerPanel.BottomBorderOffset = 0;
			listContainerPanel.RightBorderOffset = 0;
			listContainerPanel.Padding = new Padding(1);
			listContainerPanel.Size = new Size(189, 180);
			listContainerPanel.TabIndex = 33;
			smoothValueBox.BoundControl = null;
			smoothValueBox.SetTagValue(null);
			smoothValueBox.LayoutType = NumericUpDown2.LayoutKind.Compact;
			smoothValueBox.DecimalPlaces = 2;
			smoothValueBox.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			smoothValueBox.ForeColor = Color.Black;
			smoothValueBox.ShowUnit = true;
			smoothValueBox.SetHideSelection(true);
			smoothValueBox.ImeMode = ImeMode.Disable;
			smoothValueBox.StepSize = 1f;
			smoothValueBox.ValueType = NumericTextBox.InputType.Decimal;
			smoothValueBox.Location = new Point(380, 264);
			smoothValueBox.Margin = new Padding(1);
			smoothValueBox.MaximumValue = 99999999.0;
			smoothValueBox.SetMaxLength(32767);
			smoothValueBox.MinimumValue = 0.01;
			smoothValueBox.MinimumSize = new Size(0, 18);
			smoothValueBox.MixedState = false;
			smoothValueBox.SetMultiline(true);
			smoothValueBox.Name = StringTable.GetString2(207244);
			smoothValueBox.Size = new Size(121, 22);
			smoothValueBox.UnitSuffix = StringTable.GetString2(207266);
			smoothValueBox.TabIndex = 34;
			smoothValueBox.Text = StringTable.GetString2(207274);
			smoothValueBox.SetTextAlign(HorizontalAlignment.Left);
			smoothValueBox.TextColor = SystemColors.WindowText;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(524, 354);
			Controls.Add(smoothValueBox);
			Controls.Add(listContainerPanel);
			Controls.Add(previewPanel);
			Controls.Add(selectAllCheckBox);
			Controls.Add(smoothValueLabel);
			Controls.Add(pointsLabel);
			Controls.Add(previewLabel);
			Controls.Add(applyButton);
			Location = new Point(0, 0);
			Name = StringTable.GetString2(207288);
			Text = StringTable.GetString2(207320);
			Controls.SetChildIndex(applyButton, 0);
			Controls.SetChildIndex(previewLabel, 0);
			Controls.SetChildIndex(pointsLabel, 0);
			Controls.SetChildIndex(smoothValueLabel, 0);
			Controls.SetChildIndex(selectAllCheckBox, 0);
			Controls.SetChildIndex(previewPanel, 0);
			Controls.SetChildIndex(listContainerPanel, 0);
			Controls.SetChildIndex(smoothValueBox, 0);
			listContainerPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
