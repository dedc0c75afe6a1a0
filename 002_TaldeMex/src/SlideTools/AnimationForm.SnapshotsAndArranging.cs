/*
 * Captures and restores the position, size and rotation of selected PowerPoint shapes, fills
 * shapes with downloaded pictures, and lays out slide images in a grid on a new slide.
 * CaptureSnapshot records geometry into ShapeInfo objects kept in paneItems; RefreshSnapshots
 * rebuilds that list from the selection, and RestoreShapesToSnapshots pairs each selected shape
 * with a stored entry and passes both to RestoreShapeGeometry. ReapplyLayout chooses between
 * capturing and restoring. ArrangeSelectedShapes and ArrangeFromFiles export slides or opened
 * files to temporary images and hand the paths to ArrangeShapesOnNewSlide, which inserts a blank
 * slide after the highest-indexed source slide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ionic.Zip;
using Newtonsoft.Json;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using App.Common;
using Editing;
using Dialogs3;
using PowerPointClipboard;
using PowerPointTools2;
using PresentationFlashExport;
using ShapeAlignment2;
using ShapeArrangement;
using SlideAnimation;
using SlideTables;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideTools {
	internal partial class AnimationForm : TitleBarForm, IItemEditor {
		/// <summary>
		/// Records the shape's own left, top, width, height and rotation; for a group it also
		/// appends one entry per member to Children2 in GroupItems order, so restoring can match
		/// members by position. Members of nested groups are not visited.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeAligner.ShapeInfo CaptureSnapshot(Shape a) {
			ShapeAligner.ShapeInfo b = new ShapeAligner.ShapeInfo();
			b.Left = a.Left;
			b.Top = a.Top;
			b.Width = a.Width;
			b.Height = a.Height;
			b.Rotation = a.Rotation;
			if ((a.Type == MsoShapeType.msoGroup)) {
				foreach (Shape c in a.GroupItems) {
					var g = b.Children2;
					var d = new ShapeAligner.ShapeInfo();
					d.Left = c.Left;
					d.Top = c.Top;
					d.Width = c.Width;
					d.Height = c.Height;
					d.Rotation = c.Rotation;
					g.Add(d);
				}
			}

			return b;
		}


		/// <summary>
		/// Returns false only when the snapshot is null, after showing a warning; otherwise it
		/// returns true even if a step threw. Rotation, size and position sit in separate try
		/// blocks so a failure in one still lets the next run. When c is true and the shape is a
		/// group, members are restored by position up to the shorter of the two counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RestoreShapeGeometry(ShapeAligner.ShapeInfo a, Shape b, bool c = false) {
			if ((a == null)) {
				MessageDisplay.Show2("找不到这个位置的形状", null, "保存位置时出现错误", MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false, MessageDisplay.MessageIcon.Warning, "", false);
				return false;
			}

			try {
				b.Rotation = a.Rotation;
				if (((c && (b.Type == MsoShapeType.msoGroup)) && (a.Children2.Count > 0))) {
					var iii = 1;
					// GroupItems is 1-based while Children2 is 0-based, hence the iii - 1 offset.
					for (; (iii <= b.GroupItems.Count && iii <= a.Children2.Count); iii++) {
						b.GroupItems.Item(iii).Rotation = a.Children2[(iii - 1)].Rotation;
					}
				}
			} catch {
			}

			try {
				// The aspect lock is turned off so width and height can be set independently, then
				// put back; if setting a size throws, the lock stays off.
				MsoTriState lockAspectRatio = b.LockAspectRatio;
				b.LockAspectRatio = MsoTriState.msoFalse;
				b.Width = a.Width;
				if (((c && (b.Type == MsoShapeType.msoGroup)) && (a.Children2.Count > 0))) {
					var iii = 1;
					for (; (iii <= b.GroupItems.Count && iii <= a.Children2.Count); iii++) {
						b.GroupItems.Item(iii).Width = a.Children2[(iii - 1)].Width;
					}
				}

				b.Height = a.Height;
				if (((c && (b.Type == MsoShapeType.msoGroup)) && (a.Children2.Count > 0))) {
					var iii = 1;
					for (; (iii <= b.GroupItems.Count && iii <= a.Children2.Count); iii++) {
						b.GroupItems.Item(iii).Height = a.Children2[(iii - 1)].Height;
					}
				}

				b.LockAspectRatio = lockAspectRatio;
			} catch {
			}

			try {
				// Runs after resizing because it uses the shape's current width: it keeps the
				// snapshot's centre, not its left edge. Example: snapshot Left 100, Width 200
				// gives centre 200; if the shape ends up 150 wide, Left becomes 200 - 75 = 125.
				b.Left = (float)(((a.Left + (a.Width / 2)) - (b.Width / 2)));
				if (((c && (b.Type == MsoShapeType.msoGroup)) && (a.Children2.Count > 0))) {
					var iii = 1;
					for (; (iii <= b.GroupItems.Count && iii <= a.Children2.Count); iii++) {
						b.GroupItems.Item(iii).Left = (float)(((a.Children2[(iii - 1)].Left + (a.Children2[(iii - 1)].Width / 2)) - (b.GroupItems.Item(iii).Width / 2)));
					}
				}

				b.Top = (float)(((a.Top + (a.Height / 2)) - (b.Height / 2)));
				if (((c && (b.Type == MsoShapeType.msoGroup)) && (a.Children2.Count > 0))) {
					var iii = 1;
					for (; (iii <= b.GroupItems.Count && iii <= a.Children2.Count); iii++) {
						b.GroupItems.Item(iii).Top = (float)(((a.Children2[(iii - 1)].Top + (a.Children2[(iii - 1)].Height / 2)) - (b.GroupItems.Item(iii).Height / 2)));
					}
				}
			} catch {
			}

			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshSnapshots(object a, EventArgs b) {
			// With nothing selected the existing snapshots are left untouched rather than cleared.
			if (!PowerPointHelpers.HasSelectedShapes(null)) {
				return;
			}

			paneItems.Clear();
			List<Shape> c = PowerPointHelpers.GetSelectedShapeList();
			foreach (var d in c) {
				paneItems.Add(CaptureSnapshot(d));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReapplyLayout() {
			// Holding Control forces a fresh capture even when snapshots already exist.
			if (((paneItems.Count == 0) || PowerPointHelpers.IsControlPressed())) {
				RefreshSnapshots(null, EventArgs.Empty);
				return;
			}

			RestoreShapesToSnapshots(null, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreShapesToSnapshots(object a, EventArgs b) {
			if (!PowerPointHelpers.HasSelectedShapes(null) || paneItems.Count == 0) {
				return;
			}

			List<Shape> c = PowerPointHelpers.GetSelectedShapeList();
			// Snapshots are reused cyclically: five selected shapes and two snapshots use entries
			// 0, 1, 0, 1, 0. Group members are not restored because c keeps its default of false.
			for (var d = 0; (d < c.Count); d++) {
				this.RestoreShapeGeometry(paneItems[(d % paneItems.Count)], c[d]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InspectFirstShape(object a, EventArgs b) {
			if (PowerPointHelpers.HasSelectedShapes(null)) {
				SlideTableExporter c = new SlideTableExporter();
				// Shape ranges are 1-based, so [1] is the first selected shape.
				c.ImportShape(PowerPointHelpers.GetSelectedShapeRange()[1]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLabelsToShapes(object a, EventArgs b) {
			var selectShapes = new List<Shape>();
			var type = "";
			// An empty search box leaves type as the empty string, which is still passed on as the
			// query.
			if (!string.IsNullOrEmpty(searchBox.Text)) {
				type = searchBox.Text;
			}

			//检查是否有选中对象
			if (PowerPointHelpers.HasSelectedShapes(null)) {
				foreach (Shape item in PowerPointHelpers.GetSelectedShapeRange()) {
					if (ShapeArranger.GetInstance().IsEligibleShape(item)) {
						selectShapes.Add(item);
					}
				}
			} else if (PowerPointHelpers.HasSelectedSlides(null)) {
				foreach (Slide slide in PowerPointHelpers.GetSelectedSlides()) {
					foreach (Shape shape in slide.Shapes) {
						if (shape.Type == MsoShapeType.msoGroup) {
							foreach (Shape item in shape.GroupItems) {
								if (ShapeArranger.GetInstance().IsEligibleShape(item)) {
									selectShapes.Add(item);
								}
							}
						} else {
							if (ShapeArranger.GetInstance().IsEligibleShape(shape)) {
								selectShapes.Add(shape);
							}
						}
					}
				}
			}

			if (selectShapes.Count <= 0) {
				return;
			}

			// Without Control, or with Control but an empty pages collection, a fresh set replaces
			// pages. With Control and too few pages, only the shortfall is fetched and appended;
			// with Control and enough pages, the existing pages are reused.
			if ((!PowerPointHelpers.IsControlPressed() || (
				PowerPointHelpers.IsControlPressed() && pages.Count <= 0))) {
				pages = FlashExporter.DownloadPictureSet(selectShapes.Count, type);
			} else if (pages.Count < selectShapes.Count) {
				var json2 = FlashExporter.DownloadPictureSet((selectShapes.Count - pages.Count), type);
				foreach (var pv in json2) {
					pages.Add(pv.Key, pv.Value);
				}
			}


			if (pages.Count > 0) {
				// Shapes and pages are paired by enumeration position; shapes beyond the page
				// count are left unchanged, and shapes for which ApplyPictureFill returns null get
				// no tags.
				for (var ii = 0; ii < selectShapes.Count; ii++) {
					if (ii >= pages.Count) {
						break;
					}

					var newShape = ShapeArranger.GetInstance().ApplyPictureFill(selectShapes[ii], pages.ElementAt(ii).Value);

					if (newShape != null) {
						// The tags store the picture's key and the query text, so
						// ApplyLabelToFirstShape can later reuse the text through the data tag.
						PowerPointHelpers.SetShapeTag(newShape, "file_path", pages.ElementAt(ii).Key);
						PowerPointHelpers.SetShapeTag(newShape, "source", "taldemex");
						PowerPointHelpers.SetShapeTag(newShape, "data", type);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyLabelToFirstShape(object a, EventArgs b) {
			if (PowerPointHelpers.HasSelectedShapes(null)) {
				var s = PowerPointHelpers.GetSelectedShapeRange()[1];
				PowerPointHelpers.GetOwningSlide(s);
				var newText = "";
				// The query comes from the shape's own non-blank text, else from its data tag,
				// else it stays empty.
				if (ShapeArranger.GetInstance().HasNonBlankText(s)) {
					newText = s.TextFrame2.TextRange.Text;
				} else if (PowerPointHelpers.ShapeHasTag(s, "data")) {
					newText = PowerPointHelpers.GetShapeTagValue(s, "data");
				}

				var json2 = FlashExporter.DownloadPictureSet(1, newText);

				if (json2.Count > 0) {
					foreach (var pv in json2) {
						SlideAnimator.GetInstance().ApplyFromFile(pv.Value, 3, true, ShapeArranger.GetInstance().IsEligibleShape(s), 0, 0, null, false, "", false, true, false, false);
						// Tags go to whatever shape is first in the selection after ApplyFromFile
						// returns.
						var newShape = PowerPointHelpers.GetSelectedShapeRange()[1];
						PowerPointHelpers.SetShapeTag(newShape, "file_path", pv.Key);
						PowerPointHelpers.SetShapeTag(newShape, "source", "taldemex");
						PowerPointHelpers.SetShapeTag(newShape, "data", newText);
					}
				}
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Shape> ArrangeSelectedShapes(int a = 4, int b = 20, int c = 10, bool d = false) {
			PowerPointHelpers.GetActivePresentation();
			SlideRange slideRange = null;
			// When d is true or no slides are selected, every slide in the active presentation is
			// used; otherwise only the selected slides.
			if ((d || !PowerPointHelpers.HasSelectedSlides(null))) {
				slideRange = PowerPointHelpers.GetActivePresentation().Slides.Range();
			} else if ((!d && PowerPointHelpers.HasSelectedSlides(null))) {
				slideRange = PowerPointHelpers.GetSelectedSlides();
			}
			return this.ArrangeSlideRange(slideRange, a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Shape> ArrangeShapesOnNewSlide(Presentation a, List<string> b, int c, int d = 4, int e = 20, int f = 10) {
			var slideSize = PowerPointHelpers.GetSlideSize();

			var newShapes = new List<Shape>();

			Slide slide = (Slide)a.Slides.Add((c + 1), PpSlideLayout.ppLayoutBlank);

			if ((b.Count == 1)) {
				foreach (string d0 in b) {
					newShapes.Add(ShapeArranger.GetInstance().AddPictureFullSlide(slide, d0, true));
				}
			} //一行
			else if (b.Count < d) {
				// Gaps of e surround every item. Example: a 960-wide slide, three images, e = 20
				// gives (960 - 80) / 3 ≈ 293.3 wide, and height keeps the slide's ratio, 540 / 960
				// × 293.3 = 165.
				float itemWidth = (float)(((slideSize.Width - ((b.Count + 1) * e)) / b.Count));
				float itemHeight =
					(float)(slideSize.Height / slideSize.Width * itemWidth);
				float top = (float)(((slideSize.Height - itemHeight) / 2));
				foreach (string d0 in b) {
					var shape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new PointF(0, 0),
						new SizeF(itemWidth, itemHeight), d0, true, false);
					var index = b.IndexOf(d0);
					// Each item sits at e + index × (width + e), so neighbours are separated by
					// exactly one gap.
					shape.Left = (e + (index * itemWidth) +
					                       ((index > 0 ? index : 0) * e));
					shape.Top = top;
					newShapes.Add(shape);
				}
			} else {
				var cellWidth = (float)(((slideSize.Width - ((d + 1) * e)) / d));
				var cellHeight = (float)(slideSize.Height / slideSize.Width * cellWidth);

				var columns = d;
				// Rows are rounded up: ten paths in four columns give three rows, and the break
				// below leaves the last row with two items.
				var rows = (((b.Count % d) == 0) ? (b.Count / d) : ((b.Count / d) + 1));
				for (var row = 0; (row < rows); row++) {
					for (var column = 0; (column < columns); column++) {
						var itemIndex = ((row * columns) + column);
						if ((itemIndex >= b.Count)) {
							break;
						}

						var cellShape = ShapeArranger.GetInstance().AddPictureToSlide(slide, new PointF(0, 0),
							new SizeF(cellWidth, cellHeight), b[itemIndex], true, false);
						cellShape.Left = (e + (column * cellWidth) +
						                      ((column > 0 ? column : 0) * e));
						// Unlike the single-row case, the grid starts at the top margin f rather
						// than being centred vertically, and f is also the gap between rows.
						cellShape.Top = (f + (row * cellHeight) +
						                     ((row > 0 ? row : 0) * f));
						newShapes.Add(cellShape);
					}
				}
			}

			return newShapes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Shape> ArrangeSlideRange(SlideRange a, int b = 4, int c = 20, int d = 10, bool e = false) {
			List<Shape> newShapes = null;
			if ((a != null)) {
				var paths = new List<string>();
				var slideList = ShapeArranger.GetInstance().ListSlidesInRange(a);
				// Sorting by SlideIndex puts the exported images in slide order regardless of how
				// the range listed them.
				slideList = slideList.OrderBy(f => f.SlideIndex).ToList();
				foreach (var slide in slideList) {
					string ppath = "";
					PowerPointHelper2.ExportSlideToTempFile(slide, ref ppath, 0, 0);
					paths.Add(ppath);
				}

				int newmaxindex = slideList[0].SlideIndex;
				foreach (var newindex in slideList) {
					if (newindex.SlideIndex > newmaxindex) {
						newmaxindex = newindex.SlideIndex;
					}
				}

				// The new slide is added to the presentation that owns the first slide, directly
				// after the highest-indexed slide in the range.
				var patent = (Presentation)slideList[0].Parent;
				newShapes = this.ArrangeShapesOnNewSlide(patent, paths, newmaxindex, b, c, d);
			}
			return newShapes;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ArrangeFromFiles(object a, EventArgs b) {
			// The undo entry is opened before any change so the work that follows can be undone
			// together.
			PowerPointHelpers.StartUndoEntry();
			// Control switches to arranging the first slide of each chosen file; files that fail
			// to open or export are skipped silently, and the other files are still processed.
			if (PowerPointHelpers.IsControlPressed()) {
				OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
				OpenFileDialog1.Filter = "json文件|*.json"; //设置要选择的文件的类型
				OpenFileDialog1.FilterIndex = 1;
				OpenFileDialog1.Multiselect = true; //设置是否可以多选
				OpenFileDialog1.Title = "请选择需要添加的Json文件"; //设置标题

				if (OpenFileDialog1.ShowDialog() == DialogResult.OK) {
					var paths = new List<string>();
					foreach (var file in OpenFileDialog1.FileNames) {
						try {
							var pre = AnimationStore.CurrentAnimation.Application.Presentations.Open(file, MsoTriState.msoFalse,
								MsoTriState.msoFalse, MsoTriState.msoTrue);
							// The opened presentation is tagged and its window recorded before
							// export, and it is closed once its first slide is saved as an image.
							PowerPointHelpers.SetPresentationTag(pre, "pocket_parent", "taldemex");
							PowerPointHelpers.RecordWindowHandle(pre);
							string ppath = "";
							PowerPointHelper2.ExportSlideToTempFile(pre.Slides[1], ref ppath, 0, 0);
							paths.Add(ppath);

							pre.Close();
						} catch {
						}
					}


					var patent = PowerPointHelpers.GetActivePresentation();
					List<Slide> slideList = ShapeArranger.GetInstance().ListSlides(patent.Slides);
					slideList = slideList.OrderBy(f => f.SlideIndex).ToList();
					// The new slide goes after the last slide of the active presentation and uses
					// the default four-column layout.
					int newmaxindex = slideList[0].SlideIndex;
					foreach (var newindex in slideList) {
						if (newindex.SlideIndex > newmaxindex) {
							newmaxindex = newindex.SlideIndex;
						}
					}

					this.ArrangeShapesOnNewSlide(patent, paths,
						newmaxindex);
					// Temporary images are deleted only after all of them have been placed, and
					// deletion errors are ignored.
					foreach (string ppath in paths) {
						try {
							File.Delete(ppath);
						} catch {
						}
					}
				}
			} else {
				this.ArrangeSelectedShapes();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNoOpEvent(object a, EventArgs b) {
		}
	}
}
