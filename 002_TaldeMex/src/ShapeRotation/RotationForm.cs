/*
 * A small always-on-top form reads and sets the rotation of the PowerPoint shapes that are
 * currently selected. The slider holds tenths of a degree (0 to 3600) and the numeric box holds
 * degrees with one decimal, and each control's handler copies its value into the other. Moving the
 * slider calls ApplyRotation. When the checkbox is unchecked, ApplyRotation sets Rotation
 * directly; when it is checked, it rebuilds each shape through an intersect merge with a rotated
 * square. The form registers itself in ControlCache under the Rotation key when built and
 * unregisters in afterClose and in the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ShapeRotation
{
	internal class RotationForm : App.Common.TitleBarForm
	{
		/// <summary>
		/// Seeds both controls from the first selected shape, rounded to one decimal: 45.26 becomes
		/// 45.3 in the box and 453 on the slider. Any exception is swallowed, and one thrown before
		/// the registration call also skips the registration.
		/// </summary>
		public RotationForm()
		{
			InitializeComponent();
			try
			{
				Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
				if (PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Count > 0)
				{
					double rotation = Math.Round((double)PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange()[1].Rotation, 1, MidpointRounding.AwayFromZero);
					angleInput.Text = rotation.ToString(Resources3.StringTable.GetString2(115906));
					angleSlider.Value = Convert.ToInt32(rotation * 10.0);
				}
				ControlRegistry.ControlCache.GetInstance().RegisterControl(this, ControlRegistry.ControlCache.ControlKey2.Rotation);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Mirrors afterClose, so the Rotation key is removed even if the form is collected without
		/// closing.
		/// </summary>
		~RotationForm()
		{
			ControlRegistry.ControlCache.GetInstance().UnregisterControl(ControlRegistry.ControlCache.ControlKey2.Rotation);
		}

		/// <summary>
		/// True when at least one selected shape has a text frame and is neither a placeholder nor
		/// a text box, and, under WPS, is also an autoshape. An empty selection or any exception
		/// gives false.
		/// </summary>
		public static bool HasTextShapes()
		{
			bool result;
			try
			{
				Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
				if (PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Count > 0)
				{
					List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
					{
						if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder && shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox && (PowerPointTools2.PowerPointHelpers.GetOfficeVersion() != PowerPointTools2.PowerPointHelpers.DesktopMode.Wps || shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape))
						{
							list.Add(shape);
						}
					}
					return list.Count > 0;
				}
			}
			catch
			{
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Clearing the box when disabling makes ApplyRotation take the plain Rotation path.
		/// </summary>
		public void SetFrameRotationEnabled(bool enabled)
		{
			frameRotationCheckBox.Enabled = enabled;
			if (!enabled)
			{
				frameRotationCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// A non-numeric box text makes the conversion throw, which shows the error dialog.
		/// </summary>
		private void ApplyRotation()
		{
			try
			{
				float rotation = Convert.ToSingle(angleInput.Text);
				Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
				if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
				{
					// The loop body changes the selection and adds shapes, so the selected shapes
					// are collected before any change.
					List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange())
					{
						list.Add(shape);
					}
					foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in list)
					{
						// Under WPS only autoshapes are rotated; other shapes are skipped.
						if (PowerPointTools2.PowerPointHelpers.GetOfficeVersion() != PowerPointTools2.PowerPointHelpers.DesktopMode.Wps || shape2.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
						{
							if (!frameRotationCheckBox.Checked)
							{
								shape2.Rotation = rotation;
							}
							else
							{
								// The collection the shape belongs to is found from its Parent; if
								// none of the three cases matches, the shape is left unchanged.
								Microsoft.Office.Interop.PowerPoint.Shapes shapes = null;
								if (shape2.Parent is Microsoft.Office.Interop.PowerPoint.Slide)
								{
									shapes = ((Microsoft.Office.Interop.PowerPoint.Slide)shape2.Parent).Shapes;
								}
								else if (shape2.Parent is Microsoft.Office.Interop.PowerPoint.CustomLayout)
								{
									shapes = ((Microsoft.Office.Interop.PowerPoint.CustomLayout)shape2.Parent).Shapes;
								}
								else if (shape2.Parent is Microsoft.Office.Interop.PowerPoint.Shapes)
								{
									shapes = (Microsoft.Office.Interop.PowerPoint.Shapes)shape2.Parent;
								}
								if (shapes != null)
								{
									// -1 marks that the z-order could not be read; it is only used
									// under the same feature check further down.
									int zorderPosition = OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition) ? shape2.ZOrderPosition : -1;
									// Name and text are saved because the merge result is a
									// different shape that must take them over.
									string name = shape2.Name;
									string text = "";
									if (shape2.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape2.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
									{
										text = shape2.TextFrame.TextRange.Text;
									}
									// Half the diagonal of the shape's bounding box. A square of
									// side 2*halfDiagonal centred on the shape covers the shape at any
									// rotation, so the intersect step below keeps its whole
									// outline. Example: 300 x 400 gives halfDiagonal = 250 and a 500 x 500
									// square.
									double halfDiagonal = Math.Sqrt(Math.Pow((double)shape2.Width, 2.0) + Math.Pow((double)shape2.Height, 2.0)) / 2.0;
									// Centre of the unrotated bounding box; the square is built
									// around it.
									PointF pointF = new PointF((float)(shape2.Left + shape2.Width / 2.0), (float)(shape2.Top + shape2.Height / 2.0));
									// Closed square path: it starts and ends at the top-left
									// corner, centre minus halfDiagonal on both axes.
									Microsoft.Office.Interop.PowerPoint.FreeformBuilder freeformBuilder = shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(pointF.X - halfDiagonal), (float)(pointF.Y - halfDiagonal));
									freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(pointF.X + halfDiagonal), (float)(pointF.Y - halfDiagonal), 0f, 0f, 0f, 0f);
									freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(pointF.X + halfDiagonal), (float)(pointF.Y + halfDiagonal), 0f, 0f, 0f, 0f);
									freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(pointF.X - halfDiagonal), (float)(pointF.Y + halfDiagonal), 0f, 0f, 0f, 0f);
									freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, (float)(pointF.X - halfDiagonal), (float)(pointF.Y - halfDiagonal), 0f, 0f, 0f, 0f);
									Microsoft.Office.Interop.PowerPoint.Shape shape3 = freeformBuilder.ConvertToShape();
									// The square takes the target angle, then receives the
									// original's formatting through PickUp and Apply.
									shape3.Rotation = rotation;
									shape2.PickUp();
									shape3.Apply();
									// Selecting the square with replace and then the original
									// without replace leaves both selected for the merge.
									shape3.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
									shape2.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
									Microsoft.Office.Interop.PowerPoint.ShapeRange sr = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
									ShapeArrangement.ShapeArranger.GetInstance().ApplyMergeOperation(sr, shape3, ShapeArrangement.ShapeArranger.MergeMode.ShapesIntersect);
									// The merge result is taken to be the last shape in the
									// collection.
									shape3 = shapes[shapes.Count];
									shape3.Name = name;
									if (text != "")
									{
										shape3.TextFrame.TextRange.Text = text;
									}
									if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition))
									{
										int zorderPosition2 = shape3.ZOrderPosition;
										// Sends the result back one step at a time to the saved
										// position: saved 3 and now 7 gives four steps.
										for (int i = 0; i < zorderPosition2 - zorderPosition; i++)
										{
											shape3.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
										}
									}
									shape3.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
								}
							}
						}
					}
				}
			}
			catch
			{
				// The first failure stops the loop, so shapes handled before it keep their
				// changes.
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(402842), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
			}
		}

		/// <summary>
		/// Slider tenths become degrees, e.g. 453 becomes 45.3, and the rotation is applied at
		/// once.
		/// </summary>
		private void AngleSlider_ValueChanged(object sender, EventArgs e)
		{
			angleInput.Text = Convert.ToSingle((float)angleSlider.Value / 10f).ToString(Resources3.StringTable.GetString2(376594));
			ApplyRotation();
		}

		/// <summary>
		/// Only moves the slider and does not call ApplyRotation itself; 12.5 gives 125, and text
		/// that does not parse is ignored.
		/// </summary>
		private void AngleInput_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				angleSlider.Value = Convert.ToInt32(Convert.ToSingle(angleInput.Text) * 10f);
			}
			catch
			{
			}
		}

		protected override void afterClose()
		{
			ControlRegistry.ControlCache.GetInstance().UnregisterControl(ControlRegistry.ControlCache.ControlKey2.Rotation);
		}

		/// <summary>
		/// Same read as the constructor but without registering, so the form can follow a new
		/// selection.
		/// </summary>
		public void RefreshFromSelection()
		{
			try
			{
				Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
				if (PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Count > 0)
				{
					double rotation = Math.Round((double)PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange()[1].Rotation, 1, MidpointRounding.AwayFromZero);
					angleInput.Text = rotation.ToString(Resources3.StringTable.GetString2(115906));
					angleSlider.Value = Convert.ToInt32(rotation * 10.0);
				}
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The slider maximum of 3600 matches the box's 0 to 360 range with one decimal, and the
		/// checkbox starts checked, so the merge path is the default.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RotationForm));
			angleLabel = new Labels.DefaultLabel();
			angleSlider = new SliderControls2.TrackSlider();
			angleInput = new Controls2.NumericUpDown2();
			frameRotationCheckBox = new SyvoMex.AnimCheckBox();
			SuspendLayout();
			angleLabel.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			angleLabel.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
			angleLabel.Location = new System.Drawing.Point(11, 43);
			angleLabel.Name = Resources3.StringTable.GetString2(146602);
			angleLabel.Size = new System.Drawing.Size(68, 20);
			angleLabel.TabIndex = 29;
			angleLabel.Text = "旋转角度";
			angleSlider.BackColor = System.Drawing.Color.Transparent;
			angleSlider.BorderColor = System.Drawing.Color.DarkGray;
			angleSlider.ThumbBorderColor = System.Drawing.Color.DarkGray;
			angleSlider.ThumbColor = System.Drawing.Color.White;
			angleSlider.ThumbImage = null;
			angleSlider.ThumbSize = new System.Drawing.Size(8, 8);
			angleSlider.Style = SliderControls2.TrackSlider.SliderStyle.Rounded;
			angleSlider.Cursor = System.Windows.Forms.Cursors.Hand;
			angleSlider.ElapsedColor = System.Drawing.Color.FromArgb(235, 91, 70);
			angleSlider.ElapsedBorderColor = System.Drawing.Color.FromArgb(235, 91, 70);
			angleSlider.LargeChange = 5u;
			angleSlider.Location = new System.Drawing.Point(175, 44);
			angleSlider.Margin = new System.Windows.Forms.Padding(0);
			angleSlider.Maximum = 3600;
			angleSlider.Name = Resources3.StringTable.GetString2(402882);
			angleSlider.Size = new System.Drawing.Size(207, 18);
			angleSlider.SmallChange = 1u;
			angleSlider.TabIndex = 31;
			angleSlider.TrackColor = System.Drawing.Color.LightGray;
			angleSlider.TrackBorderColor = System.Drawing.Color.White;
			angleSlider.ThumbRoundRectSize = new System.Drawing.Size(6, 6);
			angleSlider.TrackThickness = 8;
			angleSlider.TrackInset = 6;
			angleSlider.Value = 1200;
			angleSlider.ValueChanged += AngleSlider_ValueChanged;
			angleInput.BackColor = System.Drawing.Color.White;
			angleInput.BoundControl = null;
			angleInput.SetTagValue(null);
			angleInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Standard;
			angleInput.DecimalPlaces = 1;
			angleInput.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			angleInput.ForeColor = System.Drawing.Color.Black;
			angleInput.ShowUnit = true;
			angleInput.SetHideSelection(true);
			angleInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
			angleInput.StepSize = 1f;
			angleInput.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
			angleInput.Location = new System.Drawing.Point(79, 42);
			angleInput.Margin = new System.Windows.Forms.Padding(1);
			angleInput.MaximumValue = 360.0;
			angleInput.SetMaxLength(32767);
			angleInput.MinimumValue = 0.0;
			angleInput.MinimumSize = new System.Drawing.Size(2, 18);
			angleInput.MixedState = false;
			angleInput.SetMultiline(true);
			angleInput.Name = Resources3.StringTable.GetString2(220940);
			angleInput.Size = new System.Drawing.Size(95, 24);
			angleInput.UnitSuffix = Resources3.StringTable.GetString2(172240);
			angleInput.TabIndex = 32;
			angleInput.Text = "0";
			angleInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Right);
			angleInput.TextColor = System.Drawing.SystemColors.WindowText;
			angleInput.AddValueChangedHandler(AngleInput_ValueChanged);
			frameRotationCheckBox.AutoSize = true;
			frameRotationCheckBox.BackColor = System.Drawing.Color.Transparent;
			frameRotationCheckBox.BindData = null;
			frameRotationCheckBox.BRectangle = true;
			frameRotationCheckBox.Checked = true;
			frameRotationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			frameRotationCheckBox.Font = new System.Drawing.Font("微软雅黑", 9f);
			frameRotationCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			frameRotationCheckBox.Location = new System.Drawing.Point(393, 43);
			frameRotationCheckBox.Name = Resources3.StringTable.GetString2(402904);
			frameRotationCheckBox.Size = new System.Drawing.Size(75, 21);
			frameRotationCheckBox.TabIndex = 33;
			frameRotationCheckBox.Text = "增益旋转";
			frameRotationCheckBox.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(Resources3.StringTable.GetString2(182708));
			ButtonTopMargin = 1;
			ClientSize = new System.Drawing.Size(488, 80);
			Controls.Add(frameRotationCheckBox);
			Controls.Add(angleInput);
			Controls.Add(angleSlider);
			Controls.Add(angleLabel);
			Location = new System.Drawing.Point(0, 0);
			Name = Resources3.StringTable.GetString2(402944);
			Text = "RoofCtrl";
			TopMost = true;
			Controls.SetChildIndex(angleLabel, 0);
			Controls.SetChildIndex(angleSlider, 0);
			Controls.SetChildIndex(angleInput, 0);
			Controls.SetChildIndex(frameRotationCheckBox, 0);
			ResumeLayout(false);
			PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private Labels.DefaultLabel angleLabel;

		/// <summary>
		/// Position in tenths of a degree.
		/// </summary>
		private SliderControls2.TrackSlider angleSlider;

		private Controls2.NumericUpDown2 angleInput;

		/// <summary>
		/// Checked selects the merge path in ApplyRotation; unchecked sets Rotation directly.
		/// </summary>
		private SyvoMex.AnimCheckBox frameRotationCheckBox;
	}
}
