/*
 * Builds a blurred "spotlight" version of the picture in the selected PowerPoint shape, previews
 * it, and writes it back into the shape. LoadSelectedShape takes the shape, gets its image either
 * from a copy stored earlier or by exporting it, and builds a pixel matrix. The Preview and Apply
 * handlers compare the current settings and marker with those of the last render, and start a new
 * render only when something differs. StartRender copies the settings into a RenderContext and
 * runs it on a worker thread; the completion callbacks switch back to the UI thread to enable
 * buttons or to fill the shape. The flags isRendered and isRendering, the resultImagePath and the
 * last* fields are shared between the UI thread and the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using App.Common;
using App.Controls2;
using App.Controls3;
using App.Layout;
using Controls;
using Controls2;
using Dialogs3;
using Downloads;
using ImageProcessing;
using Layout;
using TaldeMex.PocketUIDlgs.PocketDesign;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using RemoteConfig;
using ResourceBitmaps;
using Resources3;
using ShapeArrangement;
using SlideAnimation;
using Telemetry.Usage;
using WebBrowserHost;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using MsoFillType = Microsoft.Office.Core.MsoFillType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using CustomXMLPart = Microsoft.Office.Core.CustomXMLPart;

namespace PptImageSpotlight
{
	/// <summary>
	/// Single-instance form: the constructor is private, so callers reach it only through
	/// GetInstance.
	/// </summary>
	internal class SpotlightForm : TitleBarForm
	{
		/// <summary>
		/// Creates the working folder on first use and caches its path. The exit handler deletes
		/// the folder and clears the path, so the next render creates it again.
		/// </summary>
		private string GetTempFolder()
		{
			if (string.IsNullOrEmpty(this.tempFolder))
			{
				this.tempFolder = PowerPointHelpers.GetInstance().GetCommonDataPath();
				this.tempFolder += StringTable.GetString2(81208);
				PathHelper.DirectoryCreate(this.tempFolder);
			}
			return this.tempFolder;
		}

		/// <summary>
		/// Creates the form on the first call and returns the same instance on later calls.
		/// </summary>
		public static SpotlightForm GetInstance()
		{
			if (SpotlightForm.instance == null)
			{
				SpotlightForm.instance = new SpotlightForm();
			}
			return SpotlightForm.instance;
		}

		/// <summary>
		/// If the connectivity check throws, the embedded page is loaded just as when there is no
		/// connection. The marker starts in the middle of the preview with a radius of one eighth
		/// of its height; for a 566 by 387 box that is a center of (283, 193) and a radius of 48.
		/// </summary>
		private SpotlightForm()
		{
			this.tempFolder = "";
			this.sourceImagePath = "";
			this.degreeScale = 100;
			this.lastDegreeText = "";
			this.resultImagePath = string.Empty;
			this.lastCenter = Point.Empty;
			this.markerCenter = Point.Empty;
			this.InitializeComponent();
			this.degreeUpDown.TextChanged += new EventHandler(this.OnDegreeTextChanged);
			this.effectComboBox.SelectedIndexChanged += new EventHandler(this.OnEffectTypeChanged);
			this.showMarkerCheckBox.CheckedChanged += new EventHandler(this.OnShowMarkerCheckedChanged);
			try
			{
				if (FileDownloader.IsInternetConnected())
				{
					this.browser.NavigateTo(SettingsLoader.GetDefaultText());
				}
				else
				{
					this.browser.LoadEmbeddedPage();
				}
			}
			catch
			{
				this.browser.LoadEmbeddedPage();
			}
			this.browser.ScriptingObject = new objectForScript(this);
			base.CanClose = false;
			this.markerRadius = this.previewPictureBox.Height / 8;
			this.markerCenter = new Point(this.previewPictureBox.Width / 2, this.previewPictureBox.Height / 2);
			// The marker checkbox stays hidden until an effect other than index 0 is chosen, so
			// the marker is off at first.
			this.showMarkerCheckBox.Visible = false;
			this.SetMarkerVisible(this.showMarkerCheckBox.Visible);
		}

		private void OnShowMarkerCheckedChanged(object sender, EventArgs e)
		{
			this.SetMarkerVisible(this.showMarkerCheckBox.Checked);
		}

		/// <summary>
		/// If nothing is selected, the shape from an earlier call is kept and loaded again. If the
		/// image cannot be exported, the method returns with sourceBitmap null, and StartRender
		/// then does nothing.
		/// </summary>
		public void LoadSelectedShape()
		{
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				this.selectedShape = PowerPointHelpers.CollectSelectedShapes().First<Shape>();
			}
			bool noShapeSelected = this.selectedShape == null;
			if (!noShapeSelected)
			{
				this.hasText = ShapeArranger.GetInstance().HasEditableText(this.selectedShape);
				// When the shape already carries a stored original, that original is written to
				// sourceImagePath and Restore is enabled.
				this.hasEmbeddedBitmap = SlideAnimator.GetInstance().TrySaveEmbeddedBitmap(this.selectedShape, out this.sourceImagePath);
				this.restoreButton.Enabled = this.hasEmbeddedBitmap;
				if (!this.hasEmbeddedBitmap)
				{
					// Picture shapes are copied to a file and other shapes are exported as images.
					this.sourceImagePath = (ShapeArranger.GetInstance().IsPictureShape(this.selectedShape) ? PowerPointHelper2.CopyShapeToFile(this.selectedShape) : PowerPointHelper2.ExportShapeToTempFile(this.selectedShape, true, 0, 0, ""));
					if (File.Exists(this.sourceImagePath))
					{
						SizeF slideSizeFormat = PowerPointHelpers.GetSlideSize();
						// The exported image is scaled to fit twice the slide size, which limits
						// how many pixels each effect has to process.
						this.sourceImagePath = ShapeArranger.GetInstance().ResizeImageToTempFile(new SizeF(slideSizeFormat.Width * 2f, slideSizeFormat.Height * 2f), this.sourceImagePath, false, "");
						this.sourceBitmap = new Bitmap(this.sourceImagePath);
						// The background gets a fitted, blurred copy and the foreground shows the
						// source. Overlays and results later replace only Image, so this
						// background remains.
						Bitmap bitmap = ShapeArranger.GetInstance().FitBitmap(new SizeF((float)this.previewPictureBox.Width, (float)this.previewPictureBox.Height), (Bitmap)this.sourceBitmap.Clone(), true, "");
						Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
						ImageEffects.ApplyBlurEffect(ref bitmap, ref rect, 20f, false);
						this.previewPictureBox.BackgroundImage = bitmap;
						this.previewPictureBox.Image = this.sourceBitmap;
					}
					else
					{
						this.sourceBitmap = null;
						this.isRendered = false;
						return;
					}
				}
				else
				{
					this.sourceBitmap = new Bitmap(this.sourceImagePath);
					Bitmap bitmap2 = ShapeArranger.GetInstance().FitBitmap(new SizeF((float)this.previewPictureBox.Width, (float)this.previewPictureBox.Height), (Bitmap)this.sourceBitmap.Clone(), true, "");
					Rectangle rect2 = new Rectangle(0, 0, bitmap2.Width, bitmap2.Height);
					ImageEffects.ApplyBlurEffect(ref bitmap2, ref rect2, 20f, false);
					this.previewPictureBox.BackgroundImage = bitmap2;
					this.previewPictureBox.Image = this.sourceBitmap;
				}
				// The radial blurs read this matrix, and GetImageCenterAndRadius uses its size, so
				// it must be rebuilt whenever sourceBitmap changes.
				this.pixelColors = ImageEffects.GetPixelColorMatrix(this.sourceBitmap);
				this.isRendered = false;
			}
		}

		/// <summary>
		/// Deletes the working folder and resets the buttons and flags so the next session starts
		/// clean. Any error during cleanup is ignored.
		/// </summary>
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			base.buttonExit_Click(sender, e);
			try
			{
				PathHelper.DirectoryTryDelete(this.tempFolder, true);
				this.applyButton.Enabled = true;
				this.previewButton.Enabled = true;
				this.restoreButton.Enabled = true;
				this.isRendering = false;
				this.tempFolder = string.Empty;
			}
			catch
			{
			}
		}

		private bool HasFillTag(Shape shape)
		{
			return PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(64348));
		}

		/// <summary>
		/// Effect index 0 blurs the whole image and does not use the marker, so the marker is
		/// hidden for it. For the other effects the checkbox decides.
		/// </summary>
		private void OnEffectTypeChanged(object sender, EventArgs e)
		{
			this.isRendered = false;
			this.showMarkerCheckBox.Visible = (this.effectComboBox.SelectedIndex > 0);
			if (!this.showMarkerCheckBox.Visible)
			{
				this.SetMarkerVisible(false);
			}
			else
			{
				this.SetMarkerVisible(this.showMarkerCheckBox.Checked);
			}
		}

		private void OnDegreeTextChanged(object sender, EventArgs e)
		{
			this.isRendered = false;
		}

		/// <summary>
		/// pasteCopy is true when Ctrl is not held. In that case the shape returned by
		/// PasteShapeCopy becomes the target, and with Ctrl held the selected shape itself is
		/// filled.
		/// </summary>
		private void OnApplyClick(object sender, EventArgs e)
		{
			if (this.selectedShape != null)
			{
				bool pasteCopy = PowerPointHelpers.IsControlPressed();
				pasteCopy = !pasteCopy;
				// A render counts as stale if the level text or the effect changed, or if the
				// marker now maps to a different image center or radius than the one used last
				// time.
				if (this.lastDegreeText != this.degreeUpDown.Text || this.lastEffectType != this.effectComboBox.SelectedIndex)
				{
					this.isRendered = false;
				}
				else if (this.isRendered)
				{
					Point point;
					int radius;
					this.GetImageCenterAndRadius(out point, out radius);
					if (!point.Equals(this.lastCenter) || radius != this.lastRadius)
					{
						this.isRendered = false;
					}
				}
				if (!this.isRendered)
				{
					// The choice is saved because the fill happens later, in ApplyRenderedImage,
					// after the worker finishes.
					this.pasteCopyOnApply = pasteCopy;
					this.StartRender(new AsyncCallback(this.OnApplyRendered));
				}
				else
				{
					if (File.Exists(this.resultImagePath))
					{
						if (pasteCopy)
						{
							this.selectedShape = PowerPointHelper2.PasteShapeCopy(this.selectedShape, true, true, true);
						}
						this.HideWindow();
						// For a tagged group, only the members filled with a picture or texture
						// get the rendered image. All other shapes are filled as one shape.
						if (this.HasFillTag(this.selectedShape) && this.selectedShape.Type == MsoShapeType.msoGroup)
						{
							PowerPointHelpers.StartUndoEntry();
							List<Shape> targetShapes = new List<Shape>();
							if (this.selectedShape.Type == MsoShapeType.msoGroup)
							{
								IEnumerable<Shape> source = this.selectedShape.GroupItems.Cast<Shape>();
								Func<Shape, bool> func = (Shape ishape) => ishape.Fill.Type == MsoFillType.msoFillPicture || ishape.Fill.Type == MsoFillType.msoFillTextured;
								targetShapes = source.Where(func).ToList<Shape>();
							}
							else
							{
								targetShapes.Add(this.selectedShape);
							}
							ShapeArranger.GetInstance().FillShapesWithPicture(targetShapes, this.resultImagePath, this.selectedShape, this.selectedShape, true, false);
						}
						else
						{
							this.selectedShape = SlideAnimator.GetInstance().FillShapeWithPicture(this.selectedShape, false, null, this.resultImagePath, false, true);
						}
						this.selectedShape.Select(MsoTriState.msoTrue);
						// On the first apply, the untouched source is stored in the shape as a
						// base64 PNG inside a custom XML part and the shape is tagged. Setting
						// hasEmbeddedBitmap afterwards prevents it from being stored a second
						// time.
						if (!this.hasEmbeddedBitmap)
						{
							CustomXMLPart customerData = this.selectedShape.CustomerData.Add();
							XElement content = new XElement(StringTable.GetString2(81192), ImageEffects.ImageToBase64Png(this.sourceBitmap));
							customerData.LoadXML(content.ToString());
							PowerPointHelpers.SetShapeTag(this.selectedShape, StringTable.GetString2(81180), StringTable.GetString2(57888));
						}
						this.hasEmbeddedBitmap = true;
					}
				}
			}
		}

		/// <summary>
		/// Starts a render only when the current result is stale. Otherwise the existing preview
		/// stays as it is.
		/// </summary>
		private void OnPreviewClick(object sender, EventArgs e)
		{
			if (this.lastDegreeText != this.degreeUpDown.Text || this.lastEffectType != this.effectComboBox.SelectedIndex)
			{
				this.isRendered = false;
			}
			if (this.isRendered)
			{
				Point point;
				int radius;
				this.GetImageCenterAndRadius(out point, out radius);
				if (!point.Equals(this.lastCenter) || radius != this.lastRadius)
				{
					this.isRendered = false;
				}
			}
			if (!this.isRendered)
			{
				this.StartRender(new AsyncCallback(this.OnPreviewRendered));
			}
		}

		/// <summary>
		/// Run calls this on the worker thread, so the display step goes through Invoke to
		/// PreviewContext.Display on the UI thread. If the result file was not saved, the overlay
		/// is shown with ok set to true in place of the bitmap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowResult(Bitmap bitmap)
		{
			MethodInvoker value = null;
			PreviewContext context = new PreviewContext();
			context.bitmap = bitmap;
			context.owner = this;
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				if (value == null)
				{
					value = new MethodInvoker(context.Display);
				}
				base.Invoke(value);
			}
			else
			{
				if (File.Exists(this.resultImagePath))
				{
					this.previewPictureBox.Image = context.bitmap;
				}
				else
				{
					this.ShowOverlay(true);
				}
			}
		}

		/// <summary>
		/// Converts the marker from picture-box coordinates to image pixels for the Zoom layout,
		/// treating dimension 0 of the matrix as width. The larger ratio is the scale, and the
		/// letterbox offset is subtracted. Example: a 1000 by 500 image in a 566 by 387 box gives a
		/// scale of about 1.767. The marker (283, 193) becomes (500, 249), and a radius of 48
		/// becomes 84.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetImageCenterAndRadius(out Point point, out int radius)
		{
			Color[,] pixels = this.pixelColors;
			float scaleX = (float)pixels.GetLength(0) / (float)this.previewPictureBox.Width;
			float scaleY = (float)pixels.GetLength(1) / (float)this.previewPictureBox.Height;
			float scale = Math.Max(scaleX, scaleY);
			int x = (int)((float)this.markerCenter.X * scale - ((float)this.previewPictureBox.Width * scale - (float)pixels.GetLength(0)) / 2f);
			int y = (int)((float)this.markerCenter.Y * scale - ((float)this.previewPictureBox.Height * scale - (float)pixels.GetLength(1)) / 2f);
			point = new Point(x, y);
			radius = (int)((float)this.markerRadius * scale);
		}

		/// <summary>
		/// Renders nothing when there is no source bitmap. The effect, level text, center and
		/// radius are recorded so that later clicks can detect changes. Each render gets its own
		/// file name built from the current tick count. BeginInvoke runs Run on a pool thread and
		/// then calls the callback on that thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartRender(AsyncCallback callback)
		{
			try
			{
				if (this.sourceBitmap != null)
				{
					RenderContext context = new RenderContext();
					context.owner = this;
					this.isRendering = true;
					this.ShowOverlay(false);
					this.applyButton.Enabled = false;
					this.previewButton.Enabled = false;
					context.cloneBitmap = (Bitmap)this.sourceBitmap.Clone();
					context.type = this.effectComboBox.SelectedIndex;
					this.lastEffectType = context.type;
					// degreeScale is 100 as set, so this yields the entered value. The box shows
					// its unit after the number, so the unit is taken off before parsing.
					context.deree = this.degreeScale * int.Parse(this.degreeUpDown.Text.Replace(this.degreeUpDown.UnitSuffix, "")) / 100;
					this.lastDegreeText = this.degreeUpDown.Text;
					// Levels below 10 are raised to 10, so an entered 5 is rendered as 10.
					if (context.deree < 10)
					{
						context.deree = 10;
					}
					this.GetImageCenterAndRadius(out context.pointCenter, out context.radius);
					this.lastCenter = new Point(context.pointCenter.X, context.pointCenter.Y);
					this.lastRadius = context.radius;
					this.resultImagePath = this.GetTempFolder();
					string ticks = DateTime.Now.Ticks.ToString();
					this.resultImagePath = this.resultImagePath + ticks + StringTable.GetString2(58226);
					new MethodInvoker(context.Run).BeginInvoke(callback, StringTable.GetString2(81246));
				}
			}
			catch (Exception)
			{
				// Nothing was started, so the buttons and the flag set above are put back.
				this.isRendering = false;
				this.applyButton.Enabled = true;
				this.previewButton.Enabled = true;
			}
		}

		/// <summary>
		/// EndInvoke rethrows any exception thrown in Run. The catch then skips the rest of the
		/// method, so isRendered stays false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviewRendered(IAsyncResult result)
		{
			MethodInvoker value = null;
			try
			{
				((MethodInvoker)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
				this.isRendered = true;
				if (value == null)
				{
					value = new MethodInvoker(this.EnableButtons);
				}
				base.Invoke(value);
				this.isRendering = false;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs on the worker thread and hands the fill over to ApplyRenderedImage on the UI
		/// thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApplyRendered(IAsyncResult result)
		{
			MethodInvoker value = null;
			try
			{
				((MethodInvoker)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
				this.isRendered = true;
				if (value == null)
				{
					value = new MethodInvoker(this.ApplyRenderedImage);
				}
				base.Invoke(value);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Takes a screenshot of the preview area, darkens it with black at alpha 150, and draws
		/// one of two icons in the center. The sleep and DoEvents let pending paints finish before
		/// the screen is captured. The screen point is scaled for DPI before CopyFromScreen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOverlay(bool ok)
		{
			Bitmap bitmap = new Bitmap(this.previewPictureBox.Width, this.previewPictureBox.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			Thread.Sleep(10);
			System.Windows.Forms.Application.DoEvents();
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.CopyFromScreen(GeometryHelper.ScalePointToDpi(this.previewPictureBox.PointToScreen(Point.Empty)), Point.Empty, this.previewPictureBox.Size);
			graphics.FillRectangle(new SolidBrush(Color.FromArgb(150, 0, 0, 0)), new Rectangle(0, 0, base.Width, base.Height));
			Bitmap bitmap2 = ok ? ImageResources2.LoadBitmap01() : ImageResources2.LoadBitmap02();
			Point point = new Point((this.previewPictureBox.Width - bitmap2.Width) / 2, (this.previewPictureBox.Height - bitmap2.Height) / 2);
			graphics.DrawImage(bitmap2, point);
			this.previewPictureBox.Image = bitmap;
		}

		/// <summary>
		/// The type is 1-based and maps to combo index type-1. cx and cy are fractions of the
		/// preview size, so 0.5 and 0.5 in a 566 by 387 box gives (283, 193). The marker radius is
		/// left as it is. A warning is shown if nothing is selected or a render is running.
		/// Otherwise a preview is started, which renders only if something is stale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSpotParameters(int type, double cx, double cy, int level, int time)
		{
			if (!PowerPointHelpers.HasSelectedShapes(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(123932), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
			}
			else
			{
				bool busy = this.isRendering;
				if (busy)
				{
					MessageDisplay.Show2(StringTable.GetString2(190294), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
				}
				else
				{
					this.effectComboBox.SelectedIndex = type - 1;
					if (this.degreeUpDown.Text != level.ToString())
					{
						this.isRendered = false;
						this.degreeUpDown.Text = level.ToString();
					}
					int x = (int)(cx * (double)this.previewPictureBox.Width);
					int y = (int)(cy * (double)this.previewPictureBox.Height);
					if (this.markerCenter.X != x || this.markerCenter.Y != y)
					{
						this.markerCenter = new Point(x, y);
						this.previewPictureBox.Invalidate();
						this.isRendered = false;
					}
					this.OnPreviewClick(null, null);
				}
			}
		}

		/// <summary>
		/// Inside one undo entry, removes the stored original and refills the shape from
		/// sourceImagePath. The preview is reset and Restore is disabled in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRestoreClick(object sender, EventArgs e)
		{
			bool embedded = this.hasEmbeddedBitmap;
			if (embedded)
			{
				PowerPointHelpers.StartUndoEntry();
				SlideAnimator.GetInstance().RemoveEmbeddedBitmap(this.selectedShape);
				this.hasEmbeddedBitmap = false;
				this.selectedShape = SlideAnimator.GetInstance().FillShapeWithPicture(this.selectedShape, false, null, this.sourceImagePath, false, false);
				this.selectedShape.Select(MsoTriState.msoTrue);
			}
			this.previewPictureBox.Image = this.sourceBitmap;
			this.restoreButton.Enabled = false;
		}

		/// <summary>
		/// Any change of level makes the last render stale.
		/// </summary>
		private void OnDegreeValueChanged(object sender, EventArgs e)
		{
			this.isRendered = false;
		}

		private void OnSettingChanged(object sender, EventArgs e)
		{
			this.isRendered = false;
		}

		/// <summary>
		/// Reloads the browser page each time the form becomes visible.
		/// </summary>
		private void OnVisibleChanged(object sender, EventArgs e)
		{
			bool visible = base.Visible;
			if (visible)
			{
				this.browser.Refresh();
			}
		}

		/// <summary>
		/// Repaints only when the visibility actually changes.
		/// </summary>
		private void SetMarkerVisible(bool visible)
		{
			if (this.markerVisible != visible)
			{
				this.markerVisible = visible;
				this.previewPictureBox.Invalidate();
			}
		}

		/// <summary>
		/// A left press moves the marker center to the cursor and starts a drag. Move and release
		/// then set the radius to the distance from the center: a press at (100, 100) and a release
		/// at (130, 140) give a radius of 50.
		/// </summary>
		private void OnPreviewMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && this.markerVisible)
			{
				this.isDragging = true;
				this.markerCenter = new Point(e.X, e.Y);
				Control control = sender as Control;
				if (control != null)
				{
					control.Invalidate();
				}
			}
		}

		private void OnPreviewMouseUp(object sender, MouseEventArgs e)
		{
			if (this.isDragging && this.markerVisible)
			{
				this.isDragging = false;
				Point empty = new Point(e.X, e.Y);
				this.markerRadius = (int)Math.Sqrt((double)((this.markerCenter.X - empty.X) * (this.markerCenter.X - empty.X) + (this.markerCenter.Y - empty.Y) * (this.markerCenter.Y - empty.Y)));
				Control control = sender as Control;
				if (control != null)
				{
					control.Invalidate();
				}
			}
		}

		private void OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (this.isDragging && this.markerVisible)
			{
				Point empty = new Point(e.X, e.Y);
				this.markerRadius = (int)Math.Sqrt((double)((this.markerCenter.X - empty.X) * (this.markerCenter.X - empty.X) + (this.markerCenter.Y - empty.Y) * (this.markerCenter.Y - empty.Y)));
				Control control = sender as Control;
				if (control != null)
				{
					control.Invalidate();
				}
			}
		}

		/// <summary>
		/// Draws a green cross with 5-pixel arms at the center. The red circle is drawn only when
		/// the radius is positive.
		/// </summary>
		private void OnPreviewPaint(object sender, PaintEventArgs e)
		{
			if (this.markerVisible)
			{
				e.Graphics.DrawLine(Pens.Green, this.markerCenter.X - 5, this.markerCenter.Y, this.markerCenter.X + 5, this.markerCenter.Y);
				e.Graphics.DrawLine(Pens.Green, this.markerCenter.X, this.markerCenter.Y - 5, this.markerCenter.X, this.markerCenter.Y + 5);
				if (this.markerRadius > 0)
				{
					Rectangle rectangle = new Rectangle(this.markerCenter.X - this.markerRadius, this.markerCenter.Y - this.markerRadius, this.markerRadius * 2, this.markerRadius * 2);
					e.Graphics.DrawEllipse(Pens.Red, rectangle);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The five effect items are in the same order as the type values 0 to 4
		/// that Run handles. The level box accepts integers from 0 to 100. The preview takes 55% of
		/// the width and the browser 45%.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.applyButton = new PaStyleButton();
			this.effectComboBox = new FlatComboBox();
			this.effectLabel = new Label();
			this.previewButton = new PaStyleButton();
			this.degreeUpDown = new NumericUpDown2();
			this.previewPictureBox = new HoverBorderPictureBox();
			this.browser = new BrowserControl();
			this.mainLayout = new TableLayoutPanel();
			this.previewHeaderPanel = new Panel();
			this.previewLabel = new Label();
			this.settingsPanel = new Panel();
			this.showMarkerCheckBox = new AnimCheckBox();
			this.browserPanel = new DesignPanel();
			this.browserHeaderPanel = new Panel();
			this.browserLabel = new Label();
			this.restoreButton = new PaStyleButton();
			((ISupportInitialize)this.previewPictureBox).BeginInit();
			this.mainLayout.SuspendLayout();
			this.previewHeaderPanel.SuspendLayout();
			this.settingsPanel.SuspendLayout();
			this.browserPanel.SuspendLayout();
			this.browserHeaderPanel.SuspendLayout();
			base.SuspendLayout();
			this.ExitButton.FlatAppearance.BorderColor = Color.White;
			this.ExitButton.FlatAppearance.BorderSize = 0;
			this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.applyButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.applyButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.applyButton.Location = new Point(947, 454);
			this.applyButton.Margin = new Padding(4);
			this.applyButton.Name = StringTable.GetString2(190322);
			this.applyButton.RoundCorner = false;
			this.applyButton.Size = new Size(125, 30);
			this.applyButton.TabIndex = 2;
			this.applyButton.TabStop = false;
			this.applyButton.Text = StringTable.GetString2(169078);
			this.applyButton.Click += new EventHandler(this.OnApplyClick);
			this.effectComboBox.BackColor = Color.White;
			this.effectComboBox.SetTag(null);
			this.effectComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			this.effectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.effectComboBox.FlatStyle = FlatStyle.Flat;
			this.effectComboBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.effectComboBox.ForeColor = Color.Black;
			this.effectComboBox.FormattingEnabled = true;
			this.effectComboBox.SetArrowColor(Color.Black);
			this.effectComboBox.SetItemHeight(18);
			this.effectComboBox.Items.AddRange(new object[]
			{
				StringTable.GetString2(190348),
				StringTable.GetString2(190360),
				StringTable.GetString2(190372),
				StringTable.GetString2(190384),
				StringTable.GetString2(190396)
			});
			this.effectComboBox.Location = new Point(88, 5);
			this.effectComboBox.Margin = new Padding(4);
			this.effectComboBox.MaxDropDownItems = 100;
			this.effectComboBox.Name = StringTable.GetString2(190408);
			this.effectComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
			this.effectComboBox.Size = new Size(117, 24);
			this.effectComboBox.TabIndex = 3;
			this.effectLabel.AutoSize = true;
			this.effectLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.effectLabel.ForeColor = Color.Black;
			this.effectLabel.Location = new Point(4, 8);
			this.effectLabel.Margin = new Padding(0);
			this.effectLabel.Name = StringTable.GetString2(142720);
			this.effectLabel.Size = new Size(73, 20);
			this.effectLabel.TabIndex = 4;
			this.effectLabel.Text = StringTable.GetString2(190424);
			this.previewButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.previewButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this.previewButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.previewButton.Location = new Point(475, 4);
			this.previewButton.Margin = new Padding(4);
			this.previewButton.Name = StringTable.GetString2(190438);
			this.previewButton.RoundCorner = false;
			this.previewButton.Size = new Size(93, 30);
			this.previewButton.TabIndex = 2;
			this.previewButton.TabStop = false;
			this.previewButton.Text = StringTable.GetString2(190462);
			this.previewButton.Click += new EventHandler(this.OnPreviewClick);
			this.degreeUpDown.BoundControl = null;
			this.degreeUpDown.SetTagValue(null);
			this.degreeUpDown.LayoutType = NumericUpDown2.LayoutKind.ButtonsRight;
			this.degreeUpDown.DecimalPlaces = 2;
			this.degreeUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.degreeUpDown.ShowUnit = true;
			this.degreeUpDown.SetHideSelection(true);
			this.degreeUpDown.StepSize = 1f;
			this.degreeUpDown.ValueType = NumericTextBox.InputType.Integer;
			this.degreeUpDown.Location = new Point(212, 5);
			this.degreeUpDown.Margin = new Padding(1);
			this.degreeUpDown.MaximumValue = 100.0;
			this.degreeUpDown.SetMaxLength(32767);
			this.degreeUpDown.MinimumValue = 0.0;
			this.degreeUpDown.MinimumSize = new Size(0, 22);
			this.degreeUpDown.MixedState = false;
			this.degreeUpDown.SetMultiline(true);
			this.degreeUpDown.Name = StringTable.GetString2(190474);
			this.degreeUpDown.Size = new Size(93, 26);
			this.degreeUpDown.UnitSuffix = StringTable.GetString2(121688);
			this.degreeUpDown.TabIndex = 5;
			this.degreeUpDown.Text = StringTable.GetString2(72470);
			this.degreeUpDown.SetTextAlign(HorizontalAlignment.Left);
			this.degreeUpDown.TextColor = SystemColors.WindowText;
			this.HelpToolTip.SetToolTip(this.degreeUpDown, StringTable.GetString2(190500));
			this.degreeUpDown.AddValueChangedHandler(new EventHandler(this.OnDegreeValueChanged));
			this.previewPictureBox.BackColor = Color.White;
			this.previewPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
			this.previewPictureBox.DisabledBorderColor = Color.Gray;
			this.previewPictureBox.Dock = DockStyle.Fill;
			this.previewPictureBox.HoverBorderColor = Color.Gray;
			this.previewPictureBox.Location = new Point(23, 49);
			this.previewPictureBox.Margin = new Padding(3, 4, 3, 4);
			this.previewPictureBox.Name = StringTable.GetString2(190510);
			this.previewPictureBox.NormalBorderColor = Color.Gray;
			this.previewPictureBox.Size = new Size(566, 387);
			this.previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.previewPictureBox.TabIndex = 6;
			this.previewPictureBox.TabStop = false;
			this.previewPictureBox.Paint += new PaintEventHandler(this.OnPreviewPaint);
			this.previewPictureBox.MouseDown += new MouseEventHandler(this.OnPreviewMouseDown);
			this.previewPictureBox.MouseMove += new MouseEventHandler(this.OnPreviewMouseMove);
			this.previewPictureBox.MouseUp += new MouseEventHandler(this.OnPreviewMouseUp);
			this.browser.Dock = DockStyle.Fill;
			this.browser.Location = new Point(1, 1);
			this.browser.Margin = new Padding(1);
			this.browser.MinimumSize = new Size(27, 25);
			this.browser.Name = StringTable.GetString2(190526);
			this.browser.ScriptErrorsSuppressed = true;
			this.browser.ScrollBarsEnabled = false;
			this.browser.Size = new Size(458, 385);
			this.browser.TabIndex = 8;
			this.mainLayout.ColumnCount = 5;
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55f));
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16f));
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
			this.mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.mainLayout.Controls.Add(this.previewPictureBox, 1, 2);
			this.mainLayout.Controls.Add(this.applyButton, 3, 4);
			this.mainLayout.Controls.Add(this.previewHeaderPanel, 1, 1);
			this.mainLayout.Controls.Add(this.settingsPanel, 1, 4);
			this.mainLayout.Controls.Add(this.browserPanel, 3, 2);
			this.mainLayout.Controls.Add(this.browserHeaderPanel, 3, 1);
			this.mainLayout.Dock = DockStyle.Fill;
			this.mainLayout.Location = new Point(0, 39);
			this.mainLayout.Margin = new Padding(0);
			this.mainLayout.Name = StringTable.GetString2(132414);
			this.mainLayout.RowCount = 6;
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 38f));
			this.mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 19f));
			this.mainLayout.Size = new Size(1097, 507);
			this.mainLayout.TabIndex = 7;
			this.previewHeaderPanel.Controls.Add(this.previewLabel);
			this.previewHeaderPanel.Dock = DockStyle.Fill;
			this.previewHeaderPanel.Location = new Point(20, 10);
			this.previewHeaderPanel.Margin = new Padding(0);
			this.previewHeaderPanel.Name = StringTable.GetString2(133030);
			this.previewHeaderPanel.Size = new Size(572, 35);
			this.previewHeaderPanel.TabIndex = 9;
			this.previewLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.previewLabel.Location = new Point(4, 8);
			this.previewLabel.Margin = new Padding(4, 0, 4, 0);
			this.previewLabel.Name = StringTable.GetString2(146722);
			this.previewLabel.Size = new Size(64, 29);
			this.previewLabel.TabIndex = 0;
			this.previewLabel.Text = StringTable.GetString2(190558);
			this.settingsPanel.Controls.Add(this.showMarkerCheckBox);
			this.settingsPanel.Controls.Add(this.degreeUpDown);
			this.settingsPanel.Controls.Add(this.previewButton);
			this.settingsPanel.Controls.Add(this.effectComboBox);
			this.settingsPanel.Controls.Add(this.effectLabel);
			this.settingsPanel.Dock = DockStyle.Fill;
			this.settingsPanel.Location = new Point(20, 450);
			this.settingsPanel.Margin = new Padding(0);
			this.settingsPanel.Name = StringTable.GetString2(146706);
			this.settingsPanel.Size = new Size(572, 38);
			this.settingsPanel.TabIndex = 7;
			this.showMarkerCheckBox.AutoSize = true;
			this.showMarkerCheckBox.BackColor = Color.Transparent;
			this.showMarkerCheckBox.BindData = null;
			this.showMarkerCheckBox.BRectangle = true;
			this.showMarkerCheckBox.Checked = true;
			this.showMarkerCheckBox.CheckState = CheckState.Checked;
			this.showMarkerCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
			this.showMarkerCheckBox.Location = new Point(324, 5);
			this.showMarkerCheckBox.Margin = new Padding(4);
			this.showMarkerCheckBox.Name = StringTable.GetString2(190568);
			this.showMarkerCheckBox.Size = new Size(106, 24);
			this.showMarkerCheckBox.TabIndex = 7;
			this.showMarkerCheckBox.Text = StringTable.GetString2(190586);
			this.showMarkerCheckBox.UseVisualStyleBackColor = false;
			this.browserPanel.DrawBottomLine = true;
			this.browserPanel.BorderColor = Color.Gray;
			this.browserPanel.DrawLeftLine = true;
			this.browserPanel.DrawRightLine = true;
			this.browserPanel.DrawTopLine = true;
			this.browserPanel.ShowBorder = true;
			this.browserPanel.BorderWidth = 2;
			this.browserPanel.Controls.Add(this.browser);
			this.browserPanel.Dock = DockStyle.Fill;
			this.browserPanel.Location = new Point(612, 49);
			this.browserPanel.Margin = new Padding(4);
			this.browserPanel.Name = StringTable.GetString2(144194);
			this.browserPanel.BottomBorderOffset = 0;
			this.browserPanel.RightBorderOffset = 0;
			this.browserPanel.Padding = new Padding(1);
			this.browserPanel.Size = new Size(460, 387);
			this.browserPanel.TabIndex = 0;
			this.browserHeaderPanel.Controls.Add(this.browserLabel);
			this.browserHeaderPanel.Controls.Add(this.restoreButton);
			this.browserHeaderPanel.Dock = DockStyle.Fill;
			this.browserHeaderPanel.Location = new Point(608, 10);
			this.browserHeaderPanel.Margin = new Padding(0);
			this.browserHeaderPanel.Name = StringTable.GetString2(146586);
			this.browserHeaderPanel.Size = new Size(468, 35);
			this.browserHeaderPanel.TabIndex = 10;
			this.browserLabel.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.browserLabel.Location = new Point(4, 6);
			this.browserLabel.Margin = new Padding(4, 0, 4, 0);
			this.browserLabel.Name = StringTable.GetString2(146602);
			this.browserLabel.Size = new Size(84, 29);
			this.browserLabel.TabIndex = 0;
			this.browserLabel.Text = StringTable.GetString2(190600);
			this.restoreButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.restoreButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
			this.restoreButton.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.restoreButton.Location = new Point(339, 4);
			this.restoreButton.Margin = new Padding(4);
			this.restoreButton.Name = StringTable.GetString2(37398);
			this.restoreButton.RoundCorner = false;
			this.restoreButton.Size = new Size(121, 30);
			this.restoreButton.TabIndex = 2;
			this.restoreButton.TabStop = false;
			this.restoreButton.Text = StringTable.GetString2(190612);
			this.restoreButton.Click += new EventHandler(this.OnRestoreClick);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1097, 546);
			base.Controls.Add(this.mainLayout);
			base.Location = new Point(0, 0);
			base.Margin = new Padding(5);
			base.Name = StringTable.GetString2(190628);
			this.Text = StringTable.GetString2(190666);
			base.Controls.SetChildIndex(this.mainLayout, 0);
			((ISupportInitialize)this.previewPictureBox).EndInit();
			this.mainLayout.ResumeLayout(false);
			this.previewHeaderPanel.ResumeLayout(false);
			this.settingsPanel.ResumeLayout(false);
			this.settingsPanel.PerformLayout();
			this.browserPanel.ResumeLayout(false);
			this.browserHeaderPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Called through Invoke from the worker callback, so it runs on the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableButtons()
		{
			this.applyButton.Enabled = true;
			this.previewButton.Enabled = true;
			this.restoreButton.Enabled = true;
		}

		/// <summary>
		/// Runs on the UI thread after a render started by Apply. It follows the same fill steps as
		/// the immediate path in OnApplyClick, but opens an undo entry for every case. The window
		/// is hidden even if no result file exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyRenderedImage()
		{
			this.applyButton.Enabled = true;
			this.previewButton.Enabled = true;
			this.restoreButton.Enabled = true;
			PowerPointHelpers.StartUndoEntry();
			if (File.Exists(this.resultImagePath))
			{
				if (this.pasteCopyOnApply)
				{
					this.selectedShape = PowerPointHelper2.PasteShapeCopy(this.selectedShape, true, true, true);
				}
				if (this.HasFillTag(this.selectedShape) && this.selectedShape.Type == MsoShapeType.msoGroup)
				{
					List<Shape> targetShapes = new List<Shape>();
					if (this.selectedShape.Type == MsoShapeType.msoGroup)
					{
						IEnumerable<Shape> source = this.selectedShape.GroupItems.Cast<Shape>();
						Func<Shape, bool> func = (Shape ishape) => ishape.Fill.Type == MsoFillType.msoFillPicture || ishape.Fill.Type == MsoFillType.msoFillTextured;
						targetShapes = source.Where(func).ToList<Shape>();
					}
					else
					{
						targetShapes.Add(this.selectedShape);
					}
					ShapeArranger.GetInstance().FillShapesWithPicture(targetShapes, this.resultImagePath, this.selectedShape, this.selectedShape, true, false);
				}
				else
				{
					this.selectedShape = SlideAnimator.GetInstance().FillShapeWithPicture(this.selectedShape, false, null, this.resultImagePath, false, false);
				}
				this.selectedShape.Select(MsoTriState.msoTrue);
				if (!this.hasEmbeddedBitmap)
				{
					CustomXMLPart customerData = this.selectedShape.CustomerData.Add();
					XElement content = new XElement(StringTable.GetString2(81192), ImageEffects.ImageToBase64Png(this.sourceBitmap));
					customerData.LoadXML(content.ToString());
					PowerPointHelpers.SetShapeTag(this.selectedShape, StringTable.GetString2(81180), StringTable.GetString2(57888));
				}
				this.hasEmbeddedBitmap = true;
				this.isRendering = false;
			}
			this.HideWindow();
		}

		/// <summary>
		/// Kept between loads and replaced by the pasted copy or the refilled shape after each
		/// apply or restore.
		/// </summary>
		private Shape selectedShape;

		private Bitmap sourceBitmap;

		private string tempFolder;

		private string sourceImagePath;

		/// <summary>
		/// Percentage applied to the entered level in StartRender.
		/// </summary>
		private int degreeScale;

		/// <summary>
		/// True once the shape carries a stored original. It decides whether apply stores the
		/// source and whether restore does anything.
		/// </summary>
		private bool hasEmbeddedBitmap;

		/// <summary>
		/// Pixel matrix of sourceBitmap, read by the radial blurs on the worker thread.
		/// </summary>
		private Color[,] pixelColors;

		/// <summary>
		/// True when resultImagePath holds a render that matches the current settings. Any change
		/// to the settings clears it.
		/// </summary>
		private bool isRendered;

		/// <summary>
		/// The level text and effect index of the last render started, compared with the controls
		/// to detect stale results.
		/// </summary>
		private string lastDegreeText;

		private int lastEffectType;

		/// <summary>
		/// File of the latest render. Its existence decides whether the result is shown and
		/// applied.
		/// </summary>
		private string resultImagePath;

		/// <summary>
		/// Set while a worker render is running. SetSpotParameters refuses new parameters during
		/// that time.
		/// </summary>
		private bool isRendering;

		/// <summary>
		/// Chooses which level-to-blur formula effect 0 uses.
		/// </summary>
		private bool hasText;

		private bool pasteCopyOnApply;

		private static SpotlightForm instance;

		/// <summary>
		/// Image-pixel center and radius of the last render, compared with a new mapping of the
		/// marker.
		/// </summary>
		private Point lastCenter;

		private int lastRadius;

		private bool markerVisible;

		private bool isDragging;

		/// <summary>
		/// Marker center and radius in picture-box coordinates, as dragged by the user.
		/// </summary>
		private Point markerCenter;

		private int markerRadius;

		private IContainer components;

		private PaStyleButton applyButton;

		private FlatComboBox effectComboBox;

		private Label effectLabel;

		private PaStyleButton previewButton;

		private NumericUpDown2 degreeUpDown;

		private HoverBorderPictureBox previewPictureBox;

		private TableLayoutPanel mainLayout;

		private Panel settingsPanel;

		private BrowserControl browser;

		private Panel previewHeaderPanel;

		private Label previewLabel;

		private Panel browserHeaderPanel;

		private Label browserLabel;

		private PaStyleButton restoreButton;

		private DesignPanel browserPanel;

		private AnimCheckBox showMarkerCheckBox;

		/// <summary>
		/// Carries the result bitmap from the worker thread to the UI thread for Display.
		/// </summary>
		private sealed class PreviewContext
		{
			public SpotlightForm owner;

			public Bitmap bitmap;

			public void Display()
			{
				if (File.Exists(this.owner.resultImagePath))
				{
					this.owner.previewPictureBox.Image = this.bitmap;
				}
				else
				{
					this.owner.ShowOverlay(true);
				}
			}
		}

		/// <summary>
		/// A snapshot of the settings taken in StartRender. Run executes on a pool thread, saves
		/// the result to resultImagePath, and passes it to ShowResult. Indexes outside 0 to 4
		/// produce no file.
		/// </summary>
		private sealed class RenderContext
		{
			public void Run()
			{
				if (this.type == 0)
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(332544), StringTable.GetString2(60540), StringTable.GetString2(462020));
					Rectangle rect = new Rectangle(Point.Empty, this.owner.sourceBitmap.Size);
					int blurAmount;
					bool hasText = this.owner.hasText;
					if (hasText)
					{
						// Effect 0 reads the level text again. With text the blur is the level
						// divided by 3; otherwise it is (level/6.5) squared, capped at 255. A
						// level of 100 gives 33 or 236.
						blurAmount = int.Parse(this.owner.degreeUpDown.Text.Replace(this.owner.degreeUpDown.UnitSuffix, "")) / 3;
					}
					else
					{
						blurAmount = (int)Math.Pow((double)int.Parse(this.owner.degreeUpDown.Text.Replace(this.owner.degreeUpDown.UnitSuffix, "")) / 6.5, 2.0);
					}
					if (blurAmount > 255)
					{
						blurAmount = 255;
					}
					ImageEffects.ApplyBlurEffect(ref this.cloneBitmap, ref rect, (float)blurAmount, false);
					this.cloneBitmap.Save(this.owner.resultImagePath);
					this.owner.ShowResult(this.cloneBitmap);
				}
				else
				{
					if (this.type == 1)
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(462056), StringTable.GetString2(60540), StringTable.GetString2(462066));
						Bitmap bitmap = ImageEffects.ApplyRadialBlurParallel(this.owner.pixelColors, this.pointCenter, this.radius, this.deree, false);
						bitmap.Save(this.owner.resultImagePath);
						this.owner.ShowResult(bitmap);
					}
					else
					{
						if (this.type == 2)
						{
							UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(462102), StringTable.GetString2(60540), StringTable.GetString2(462112));
							Bitmap bitmap2 = ImageEffects.ApplyRadialBlurParallel(this.owner.pixelColors, this.pointCenter, this.radius, this.deree, true);
							bitmap2.Save(this.owner.resultImagePath);
							this.owner.ShowResult(bitmap2);
						}
						else
						{
							if (this.type == 3 || this.type == 4)
							{
								UsageTracker.GetInstance().Record(StringTable.GetString2(63724), StringTable.GetString2(462102), StringTable.GetString2(60540), StringTable.GetString2(462148));
								// For effect 3 the direction is 1 or 3, depending on whether the
								// center lies in the left or right half. For effect 4 it is 2 or
								// 4, depending on the top or bottom half. The strength is
								// deree/100 times 200, so a level of 50 gives 100.
								int filterDirect = (this.type == 3) ? ((this.pointCenter.X < this.cloneBitmap.Width / 2) ? 1 : 3) : ((this.pointCenter.Y < this.cloneBitmap.Height / 2) ? 2 : 4);
								Bitmap blurredBitmap = ImageEffects.ApplyDirectionalBlur(this.cloneBitmap, (int)((float)this.deree / 100f * 200f), filterDirect);
								blurredBitmap.Save(this.owner.resultImagePath);
								this.owner.ShowResult(blurredBitmap);
							}
						}
					}
				}
			}

			/// <summary>
			/// A clone of the source, so the worker never draws on the bitmap the preview shows.
			/// </summary>
			public Bitmap cloneBitmap;

			public int type;

			public int deree;

			/// <summary>
			/// Center and radius in image pixels, from GetImageCenterAndRadius.
			/// </summary>
			public Point pointCenter;

			public int radius;

			public SpotlightForm owner;
		}
	}
}
