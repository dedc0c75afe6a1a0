/*
 * Turns shapes, clipboard content and image files into pictures on PowerPoint slides, and works
 * out how an image fits into a frame. Shapes and clipboard content are pasted as metafiles and
 * then ungrouped, and the new pieces are picked from the end of the slide's shape collection.
 * Picture slides are built by placing each file into a numbered grid cell through
 * InsertPictureAtGrid, which sizes each picture with ComputeFitRectangle. All of the fit methods
 * share one rule: bFitTotal false keeps the whole image inside the frame, and true fills the
 * frame. Several steps read the current selection or the clipboard, so calls that select, copy or
 * paste must keep their order.
 */
using SyvoMex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Animation.Shared;
using PowerPointClipboard;
using PowerPointTools2;
using SlideAnimation2;

namespace ShapeArrangement
{
	internal partial class ShapeArranger
	{
		/// <summary>
		/// For each shape in the range, replaces SmartArt, tables, charts, ink, arc and pie
		/// autoshapes and shape type 28 with pasted pieces, and leaves other types alone. The range
		/// is first copied into a list, so deleting originals does not disturb the loop. Any
		/// exception for one shape is swallowed and the loop moves on to the next shape.
		/// </summary>
		public void ConvertUnsupportedShapes(ShapeRange shapes, bool groupAfter = false)
		{
			var list = new List<Shape>();
			foreach (Shape item in shapes) list.Add(item);
			TagShapeRangeNames(shapes);
			foreach (Shape item in list)
			{
				try
				{
					Slide slide = PowerPointHelpers.GetOwningSlide(item);
					MsoShapeType shType = item.Type;
					
					// SmartArt goes through a host command that acts on the current selection. Its
					// result is read back as the first shape of the new selection, so the Select
					// call must come first.
					if (shType == MsoShapeType.msoSmartArt)
					{
						item.Select(MsoTriState.msoTrue);
						PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, Resources3.StringTable.GetString2(64082));
						Shape converted = PowerPointHelpers.GetSelectedShapeRange()[1];

						CenterOnShape(converted, item);
						// The original is deleted only after the replacement has been passed to
						// CenterOnShape together with it.
						item.Delete();
					}
					else if (shType == MsoShapeType.msoTable || shType == MsoShapeType.msoChart
						|| shType == MsoShapeType.msoInk || shType == MsoShapeType.msoInkComment
						|| (shType == MsoShapeType.msoAutoShape && item.AutoShapeType == MsoAutoShapeType.msoShapeArc)
						|| (shType == MsoShapeType.msoAutoShape && item.AutoShapeType == MsoAutoShapeType.msoShapePie)
						|| shType == (MsoShapeType)28 //msoGraphic
						)
					{
						PowerPointHelper2.CopyShape(item);
						bool btmp = false;
						Shape shp = null;
						// Effects are checked before the metafile paste. When there are any, a
						// copy of the original is pasted and kept in shp so its animation can
						// later be copied onto the pieces, after which the copy is removed.
						if (PowerPointHelpers.HasAnyEffect(item)) { btmp = true; shp = PowerPointHelper2.PasteShapeCopy(item, true, true, true); }
						// Pasting as an enhanced metafile gives one picture. Ungrouping it turns
						// it into a group of drawing shapes, and that group is ungrouped again
						// below.
						ShapeRange sr = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
						sr[1].Ungroup();
						try
						{
							sr.Select(MsoTriState.msoTrue);							
						}
						finally
						{
							int zorder = item.ZOrderPosition;
							//粘贴前的ZOrderPosition
							Shape tmp = slide.Shapes[slide.Shapes.Count];
							// The code treats the last shape in slide.Shapes as the newly pasted
							// content.
							CenterOnShape(tmp, item);
							sr = slide.Shapes[slide.Shapes.Count].Ungroup();
							// The original is deleted and the pieces are selected only when
							// ungrouping produced more than one piece. With a single piece, the
							// original stays on the slide.
							if (sr.Count > 1)
							{
								// pos counts back from the end by the number of pieces. The first
								// shape is selected with replace, and each later index is added
								// with msoFalse, building one selection that the animation copy
								// and the grouping read.
								int pos = slide.Shapes.Count - sr.Count;
								item.Delete();
								slide.Shapes[pos].Select();
								for (int i = pos; i <= slide.Shapes.Count; i++)
								{
									slide.Shapes[i].Select(MsoTriState.msoFalse);
								}
								if (btmp && shp != null)
								{
									ShapeAnimator.CopyAnimationToShapes(shp, PowerPointHelpers.GetSelectedShapeRange());
									shp.Delete();
								}
							}

							// groupAfter groups whatever is selected at this point, which in the
							// single-piece case is the selection made by sr.Select.
							if (groupAfter)
							{
								if (PowerPointHelpers.HasSelectedShapes(null))
									PowerPointHelpers.GetSelectedShapeRange().Group();
							}
						}
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Pastes the clipboard onto the first selected slide as a metafile and splits it into
		/// separate shapes. DetectClipboardKind 1 picks an enhanced metafile and any other positive
		/// value the older metafile format; zero or less shows a warning and returns null. Returns
		/// the group built from the pieces, or null when they stay ungrouped.
		/// </summary>
		public Shape PasteAsPictureGroup(bool groupAfter = false, bool bSelectAfterPaste = true)
		{
			Shape res = null;
			int attr = PowerPointHelper2.DetectClipboardKind();
			if (attr > 0)
			{
				Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				ShapeRange sr = slide.Shapes.PasteSpecial(
					attr == 1 ? PpPasteDataType.ppPasteEnhancedMetafile : PpPasteDataType.ppPasteMetafilePicture,
					MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
				sr[1].Ungroup();
				try
				{
					sr.Select(MsoTriState.msoTrue);
				}
				finally
				{
					// The first Ungroup turns the picture into a group, and this second Ungroup on
					// the slide's last shape splits that group into its pieces.
					ShapeRange tmps = slide.Shapes[slide.Shapes.Count].Ungroup();
					// More than 50 pieces are grouped even when groupAfter is false.
					// bSelectAfterPaste only controls whether a warning showing the piece count
					// appears.
					if (groupAfter || tmps.Count > 50)
					{
						res=tmps.Group();
						if (bSelectAfterPaste == true)
						{
							Dialogs3.MessageDisplay.Show2(@"形状过多（" + slide.Shapes[slide.Shapes.Count].GroupItems.Count + @"），将组合为一个形状",icon: Dialogs3.MessageDisplay.MessageIcon.Warning);
						}
					}
					else
					if (bSelectAfterPaste == true)
					{ Dialogs3.MessageDisplay.Show2(@"形状过多（" + tmps.Count + @"）", icon: Dialogs3.MessageDisplay.MessageIcon.Warning); }
				}
				return res;
			}
			else
				Dialogs3.MessageDisplay.Show2(@"剪贴板的内容不支持，请使用Office 2010以及后续的版本", icon: Dialogs3.MessageDisplay.MessageIcon.Warning);
			return res;
		}
		/// <summary>
		/// Reads the whole file as UTF-8 text and reports whether its lowercased content contains
		/// "four". Any exception, such as a missing or locked file, yields false instead of
		/// propagating. FileShare.ReadWrite lets the file be read while another process has it open
		/// for writing.
		/// </summary>
		public bool FileContainsText(string path)
		{
			//判断图片是否是怪怪的
			try
			{
				//打开文件
				using (FileStream sr = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					int len = (int)sr.Length;
					byte[] buf = new byte[len];
					sr.Read(buf, 0, (int)buf.Length);
					string s = System.Text.Encoding.UTF8.GetString(buf);
					return (s.ToLower().Contains("four"));
				};
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Inserts one picture file into cell number i (counted from 1) of a grid of cells of the
		/// given size, scales it to fit the cell and centers it there. Returns false when
		/// conversion fails twice or when every piece of a converted group is removed; otherwise
		/// returns true.
		/// </summary>
		public bool InsertPictureAtGrid(Slide slide, string path, int i, SizeF glScreen, SizeF size,
			bool crop = true, bool adjustname = false, bool convert = true, int nTry = 300)
		{
			// Example: slide width 720 and cell width 100 give 720 / 100 * 2 + 0.5 = 14.9, rounded
			// to 15 cells per row. Then i = 16 gives lY = 1 + 1 = 2 and lX = 15 % 15 + 1 = 1, the
			// first cell of row two.
			int cPerLine = (int)Math.Round(glScreen.Width / size.Width * 2f + 0.5);//一行几个
			int lY = i / cPerLine + (i % cPerLine == 0 ? 0 : 1);
			// lX runs from 1 to cPerLine and advances on the same index steps as lY. Change both
			// together, and keep the 0.5 cell offsets used for pos.
			int lX = (i - 1) % cPerLine + 1;

			Shape shp = null;
			try
			{
				// AddPicture2 with width and height -1 keeps the file's own size. It is tried only
				// outside WPS and when appVersion is above 2; a null result or any exception falls
				// back to AddPicture at the same top-left corner.
				if (AnimationStore.CurrentAnimation.AppType != SyvoMex.TaldeMex.ApplicationType.APP_WPS
					&& 2 < (int)AnimationStore.CurrentAnimation.appVersion)
					shp = slide.Shapes.AddPicture2(path, MsoTriState.msoFalse, MsoTriState.msoTrue, (lX - 1) * size.Width, (lY - 1) * size.Height, -1f, -1f, MsoPictureCompress.msoPictureCompressDocDefault);
			}
			catch { }
			if (shp == null)
			{
				shp = slide.Shapes.AddPicture(path, MsoTriState.msoFalse, MsoTriState.msoTrue, (lX - 1) * size.Width, (lY - 1) * size.Height);
			}
			string sName = System.IO.Path.GetFileNameWithoutExtension(path);
			if (adjustname)
			{
				sName = sName.Replace("_imorph0", "_imorph");
			}
			shp.Name = sName;
			Shape shNew = shp;
			if (convert)
			{
				// If ConvertToPicture returns null, it gets a second try after a one-second pause
				// and a DoEvents pass, and that retry always crops. If it still returns null, the
				// inserted shape is deleted and the method returns false.
				shNew = GetInstance().ConvertToPicture(shp, true, crop);
				if (shNew == null)
				{
					System.Threading.Thread.Sleep(1000);
					System.Windows.Forms.Application.DoEvents();
					shNew = GetInstance().ConvertToPicture(shp, true, true);
					if (shNew == null)
					{ shp.Delete(); return false; }
				}
			}
			// With bFitTotal false the picture keeps its aspect ratio and fits inside one cell.
			// Only the width and height are used here; the position comes from the cell center
			// below.
			RectangleF re = GetInstance().ComputeFitRectangle(size, new SizeF(shNew.Width, shNew.Height));
			// Cell centers sit half a cell in from the cell's corner. For example, lX = 2 and lY =
			// 1 with 100 x 75 cells give (150, 37.5).
			PointF pos = new PointF((lX - 0.5f) * size.Width, (lY - 0.5f) * size.Height);
			shNew.Width = re.Width;
			shNew.Height = re.Height;
			GetInstance().MoveShapeCenterTo(shNew, pos);
			// The "_imorph0" prefix is added only when crop is set, and the same name is given to
			// a lone remaining group item below.
			shNew.Name = (crop ? "_imorph0" : "") + sName;
			if (shNew.Type == MsoShapeType.msoGroup)
			{
				//可能有两个形状，一个图片，还有一个图片的复制

				if (convert)
				{
					// In a group produced by conversion, pieces that are not pictures and have
					// neither fill nor line are deleted, and the remaining filled pieces lose
					// their outline.
					List<Shape> lsts = new List<Shape>();
					foreach (Shape shp1 in shNew.GroupItems) { lsts.Add(shp1); }

					List<Shape> remains = new List<Shape>();
					List<Shape> lstslss = new List<Shape>();
					//删除无用的群组元素//把没有轮廓的黑色样式去掉

					foreach (Shape shp1 in lsts)
					{

						//删除出现的灰框
						if ((shp1.Type != MsoShapeType.msoPicture && shp1.Fill.Visible == MsoTriState.msoFalse && shp1.Line.Visible == MsoTriState.msoFalse))
						{
							remains.Add(shp1);
							shp1.Delete(); continue;
						}
						if (shp1.Fill.Visible == MsoTriState.msoTrue)
							shp1.Line.Visible = MsoTriState.msoFalse;
						lstslss.Add(shp1);
					}
					// The method reports failure if every piece was deleted.
					if (remains.Count == lsts.Count) return false;
					else
					{
						if (lstslss.Count == 1)
						{
							lstslss[0].Name = (crop ? "_imorph0" : "") + sName;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Adds blank slides and fills them with picture files in grid cells. A new slide starts
		/// with the first file and whenever the count of successful inserts reaches a multiple of
		/// pagelen. Pictures are inserted without conversion but with cropping and name adjustment.
		/// Failed files whose content contains "four" get up to four more passes on the last slide,
		/// using 120 x 120 cells.
		/// </summary>
		public void BuildPictureSlides(List<string> files, SizeF size, int pagelen = 300)
		{
			//文件过多的时候每pagelen个一页

			SizeF glScreen = PowerPointHelpers.GetSlideSize();

			int cnt = 0;
			// idx starts at the selected slide's index. Slides.Add inserts at that position and
			// idx then moves on, so each new page follows the previous new page.
			Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
			int idx = slide.SlideIndex; ;
			//先正常加，超出位置的待定用其他方法增加
			List<string> lstFailedSVGs = new List<string>();
			int i = 1;
			for (; i <= files.Count; i++)
			{
				string path = files[i - 1];

				using (FileStream sr = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// Files exactly 162 bytes long are skipped before any slide work. Because i
					// still advances, they still use up a grid position.
					if (sr.Length == 162) continue;
				};

				bool bNewPage = cnt % pagelen == 0 && cnt > 0;
				bNewPage |= i == 1;
				if (bNewPage)
				{
					slide = PowerPointHelpers.GetActivePresentation().Slides.Add(idx++, PpSlideLayout.ppLayoutBlank);
				}
				// Only successful inserts advance cnt. The grid index is (i - 1) % pagelen + 1, so it
				// runs from the file's position in the whole list, failures and skipped files
				// included, and it stays between 1 and pagelen.
				if (InsertPictureAtGrid(slide, path, (i - 1) % pagelen + 1, glScreen, size, true, true, false))
				{ cnt++; }
				else
				if (FileContainsText(path))
					lstFailedSVGs.Add(path);

				// The clipboard is cleared after every file, and any error from clearing it is
				// ignored.
				try { PowerPointHelper2.ClearClipboard(); }
				catch { }
			}
			//直接插剩下出错的，每个120大小
			if (lstFailedSVGs.Count > 0)
			{
				// ntry-- >= 0 is checked with 3, 2, 1 and 0, so at most four passes run. Each pass
				// keeps only the paths that failed again, and the loop stops early once none are
				// left.
				int ntry = 3;
				while (ntry-- >= 0 && lstFailedSVGs.Count > 0)
				{
					List<string> lst = new List<string>();
					foreach (var path in lstFailedSVGs)
					{
						// All retries go on the last slide used. The grid index continues from i,
						// which is files.Count + 1 after the main loop, and it keeps growing
						// across passes instead of wrapping at pagelen.
						bool bOK = InsertPictureAtGrid(slide, path, i++, glScreen, new SizeF(120, 120), true, true, false);
						if (!bOK) lst.Add(path);
					}
					lstFailedSVGs = lst;
				}
			}
		}

		/// <summary>
		/// Loads the image file and returns its placement within a frame of size destframe, in
		/// frame coordinates. Aspect ratios that match within 1e-05 give the full frame. Otherwise
		/// bFitTotal false keeps the whole image inside and centers it along the spare side, while
		/// true fills the frame and lets the image run past two edges with a negative X or Y. Any
		/// SystemException, such as an unreadable file, also returns the full frame.
		/// </summary>
		public RectangleF GetCroppedImageRect(SizeF destframe, string f, bool bFitTotal = false)
		{
			RectangleF outputSize = new RectangleF();
			try
			{
				using (var bmp = Image.FromFile(f))
				{
					// Each branch either matches the frame width (height = width / srcRatio,
					// centered vertically) or the frame height (width = height * srcRatio,
					// centered horizontally). When the image is relatively wider than the frame,
					// containing matches the width and filling matches the height; when it is
					// narrower, the reverse. Example: frame 200 x 100 and image 400 x 100 give 200
					// x 50 at (0, 25) to contain, or 400 x 100 at (-100, 0) to fill.
					float destRatio = destframe.Width / destframe.Height, srcRatio = (float)bmp.Width / bmp.Height;
					if (Layout.GeometryHelper.FloatApproxEqual(destRatio, srcRatio, 1e-05f))
					{
						// 宽高比相同
						outputSize = new RectangleF(0, 0, destframe.Width, destframe.Height);
					}
					else if (destRatio > 1) // 将要画的格子宽高比
					{
						if (srcRatio > 1)// 图片的宽高比
						{
							// 均为横向，需要比较

							if (srcRatio > destRatio)// 图片比格子宽 
							{
								if (bFitTotal)//则图片高度和格子高度等高，宽度按比例
								{
									outputSize.Height = destframe.Height;
									outputSize.Width = outputSize.Height * srcRatio;
									outputSize.X = (destframe.Width - outputSize.Width) / 2;
									outputSize.Y = 0;
								}
								else
								{
									outputSize.Width = destframe.Width;
									outputSize.Height = outputSize.Width / srcRatio;
									outputSize.X = 0;
									outputSize.Y = (destframe.Height - outputSize.Height) / 2;
								}
							}
							else// 宽度小于格子宽度
							{
								if (bFitTotal)  //则图片宽度和格子宽度等宽，高度按比例
								{
									outputSize.Width = destframe.Width;
									outputSize.Height = outputSize.Width / srcRatio;
									outputSize.X = 0;
									outputSize.Y = (destframe.Height - outputSize.Height) / 2;
								}
								else
								{
									outputSize.Height = destframe.Height;
									outputSize.Width = outputSize.Height * srcRatio;
									outputSize.X = (destframe.Width - outputSize.Width) / 2;
									outputSize.Y = 0;
								}
							}
						}
						else
						{
							if (bFitTotal)
							{
								outputSize.Width = destframe.Width;
								outputSize.Height = outputSize.Width / srcRatio;
								outputSize.X = 0;
								outputSize.Y = (destframe.Height - outputSize.Height) / 2;
							}
							else
							{
								outputSize.Height = destframe.Height;
								outputSize.Width = outputSize.Height * srcRatio;
								outputSize.X = (destframe.Width - outputSize.Width) / 2;
								outputSize.Y = 0;
							}
						}
					}
					else
					if (srcRatio <= 1)
					{
						if ((srcRatio) < destRatio)//图片比格子窄
						{
							if (bFitTotal)    // 则图片的宽度和格子宽度等宽，高度按高宽比设置
							{
								outputSize.Width = destframe.Width;
								outputSize.Height = outputSize.Width / srcRatio;
								outputSize.X = 0;
								outputSize.Y = (destframe.Height - outputSize.Height) / 2;
							}
							else
							{
								outputSize.Height = destframe.Height;
								outputSize.Width = outputSize.Height * srcRatio;
								outputSize.X = (destframe.Width - outputSize.Width) / 2;
								outputSize.Y = 0;
							}
						}
						else
						{
							if (!bFitTotal)
							{
								outputSize.Width = destframe.Width;
								outputSize.Height = outputSize.Width / srcRatio;
								outputSize.X = 0;
								outputSize.Y = (destframe.Height - outputSize.Height) / 2;
							}
							else
							{
								outputSize.Height = destframe.Height;
								outputSize.Width = outputSize.Height * srcRatio;
								outputSize.X = (destframe.Width - outputSize.Width) / 2;
								outputSize.Y = 0;
							}
						}

					}
					else//图片横向，图片按格子宽度，高度自动缩放
					{
						if (!bFitTotal) //或者图片按格子宽度，高度自动缩放
						{
							outputSize.Width = destframe.Width;
							outputSize.Height = outputSize.Width / srcRatio;
							outputSize.X = 0;
							outputSize.Y = (destframe.Height - outputSize.Height) / 2;
						}
						else
						{
							outputSize.Height = destframe.Height;
							outputSize.Width = outputSize.Height * srcRatio;
							outputSize.X = (destframe.Width - outputSize.Width) / 2;
							outputSize.Y = 0;
						}
					}
				}
			}
			catch(SystemException)
			{
				outputSize=new RectangleF(0, 0, destframe.Width, destframe.Height);
			}
			return outputSize;
		}

		/// <summary>
		/// Applies the same fit rules as GetCroppedImageRect to a given image size instead of a
		/// file, with no error fallback. Example: frame 100 x 200 and image 300 x 300 give 100 x
		/// 100 at (0, 50) to contain, or 200 x 200 at (-50, 0) to fill.
		/// </summary>
		public RectangleF ComputeFitRectangle(SizeF destframe, SizeF imgsize, bool bFitTotal = false)
		{
			RectangleF outputSize = new RectangleF();
			float destRatio = destframe.Width / destframe.Height, srcRatio = (float)imgsize.Width / imgsize.Height;
			if (Layout.GeometryHelper.FloatApproxEqual(destRatio, srcRatio, 1e-05f))
				outputSize = new RectangleF(0, 0, destframe.Width, destframe.Height);
			else if (destRatio > 1) // 将要画的格子宽高比
			{
				if (srcRatio > 1)// 图片的宽高比
				{
					// 均为横向，需要比较

					if (srcRatio > destRatio)// 图片比格子宽 
					{
						if (bFitTotal)//则图片高度和格子高度等高，宽度按比例
						{
							outputSize.Height = destframe.Height;
							outputSize.Width = outputSize.Height * srcRatio;
							outputSize.X = (destframe.Width - outputSize.Width) / 2;
							outputSize.Y = 0;
						}
						else
						{
							outputSize.Width = destframe.Width;
							outputSize.Height = outputSize.Width / srcRatio;
							outputSize.X = 0;
							outputSize.Y = (destframe.Height - outputSize.Height) / 2;
						}
					}
					else// 宽度小于格子宽度
					{
						if (bFitTotal)  //则图片宽度和格子宽度等宽，高度按比例
						{
							outputSize.Width = destframe.Width;
							outputSize.Height = outputSize.Width / srcRatio;
							outputSize.X = 0;
							outputSize.Y = (destframe.Height - outputSize.Height) / 2;
						}
						else
						{
							outputSize.Height = destframe.Height;
							outputSize.Width = outputSize.Height * srcRatio;
							outputSize.X = (destframe.Width - outputSize.Width) / 2;
							outputSize.Y = 0;
						}
					}
				}
				else
				{
					if (bFitTotal)
					{
						outputSize.Width = destframe.Width;
						outputSize.Height = outputSize.Width / srcRatio;
						outputSize.X = 0;
						outputSize.Y = (destframe.Height - outputSize.Height) / 2;
					}
					else
					{
						outputSize.Height = destframe.Height;
						outputSize.Width = outputSize.Height * srcRatio;
						outputSize.X = (destframe.Width - outputSize.Width) / 2;
						outputSize.Y = 0;
					}
				}
			}
			else
			if (srcRatio <= 1)
			{
				if ((srcRatio) < destRatio)//图片比格子窄
				{
					if (bFitTotal)    // 则图片的宽度和格子宽度等宽，高度按高宽比设置
					{
						outputSize.Width = destframe.Width;
						outputSize.Height = outputSize.Width / srcRatio;
						outputSize.X = 0;
						outputSize.Y = (destframe.Height - outputSize.Height) / 2;
					}
					else
					{
						outputSize.Height = destframe.Height;
						outputSize.Width = outputSize.Height * srcRatio;
						outputSize.X = (destframe.Width - outputSize.Width) / 2;
						outputSize.Y = 0;
					}
				}
				else
				{
					if (!bFitTotal)
					{
						outputSize.Width = destframe.Width;
						outputSize.Height = outputSize.Width / srcRatio;
						outputSize.X = 0;
						outputSize.Y = (destframe.Height - outputSize.Height) / 2;
					}
					else
					{
						outputSize.Height = destframe.Height;
						outputSize.Width = outputSize.Height * srcRatio;
						outputSize.X = (destframe.Width - outputSize.Width) / 2;
						outputSize.Y = 0;
					}
				}

			}
			else//图片横向，图片按格子宽度，高度自动缩放
			{
				if (!bFitTotal) //或者图片按格子宽度，高度自动缩放
				{
					outputSize.Width = destframe.Width;
					outputSize.Height = outputSize.Width / srcRatio;
					outputSize.X = 0;
					outputSize.Y = (destframe.Height - outputSize.Height) / 2;
				}
				else
				{
					outputSize.Height = destframe.Height;
					outputSize.Width = outputSize.Height * srcRatio;
					outputSize.X = (destframe.Width - outputSize.Width) / 2;
					outputSize.Y = 0;

				}
			}
			return outputSize;
		}
		/// <summary>
		/// Fits the size of imgsize into destframe and shifts the result by destframe's origin; the
		/// location of imgsize is ignored. Example: a frame at (10, 20) sized 200 x 100 and a 400 x
		/// 100 image give 200 x 50 at (10, 45).
		/// </summary>
		public RectangleF ComputeFitRectangleInBounds(RectangleF destframe, RectangleF imgsize, bool bFitTotal = false)
		{
			SizeF szdest = destframe.Size;
			SizeF szimg = imgsize.Size;

			RectangleF outputSize = ComputeFitRectangle(szdest, szimg, bFitTotal);

			RectangleF retret = new RectangleF(
				destframe.X + outputSize.X, destframe.Y + outputSize.Y,
				outputSize.Width, outputSize.Height
				);
			return retret;
		}
		/// <summary>
		/// An image smaller than the frame in both pixel dimensions is returned at its own size at
		/// the origin, so it is never enlarged. Equal or larger images go through
		/// ComputeFitRectangle. Exceptions from Image.FromFile are not caught here.
		/// </summary>
		public RectangleF ComputeFitRectangleForFile(SizeF destframe, string f, bool bFitTotal = false)
		{
			using (var bmp = Image.FromFile(f))
			{
				if (bmp.Width < destframe.Width && bmp.Height < destframe.Height)
					return new RectangleF(0, 0, bmp.Width, bmp.Height);
				return ComputeFitRectangle(destframe, new SizeF(bmp.Width, bmp.Height), bFitTotal);
			}
		}
		/// <summary>
		/// Writes a copy of the image scaled to the size from ComputeFitRectangleForFile and
		/// returns its path. A missing file returns an empty string. When both that size and the
		/// source pixel size already equal destframe, the original path is returned unchanged.
		/// </summary>
		public string ResizeImageToTempFile(SizeF destframe, string f, bool bFitTotal = false, string saveTo = "")
		{
			if (!File.Exists(f)) return "";

			RectangleF szpos = ComputeFitRectangleForFile(destframe, f, bFitTotal);
			SizeF srcSz = Layout.GeometryHelper.GetImagePixelSize(f);

			if (Layout.GeometryHelper.FloatApproxEqual(szpos.Width, destframe.Width, 1e-05f) && Layout.GeometryHelper.FloatApproxEqual(szpos.Height, destframe.Height, 1e-05f)
				&& Layout.GeometryHelper.FloatApproxEqual(srcSz.Width, destframe.Width, 1e-05f) && Layout.GeometryHelper.FloatApproxEqual(srcSz.Height, destframe.Height, 1e-05f)
				) return f;
			// The new bitmap takes the DPI read from a screen Graphics; 96 is only the starting
			// value.
			float dpis = 96, dpisY = 96;
			using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
			{
				dpis = g.DpiX;
				dpisY = g.DpiY;
			}
			// Only the fitted width and height are used, rounded to whole pixels; the offset in
			// szpos is dropped. The whole source image is scaled into a bitmap of exactly that
			// size over a transparent background.
			Rectangle rect = new Rectangle(0, 0, (int)Math.Round(szpos.Width), (int)Math.Round(szpos.Height));
			var oldBmp = (Bitmap)Image.FromFile(f);
			Bitmap newBmp = new Bitmap(rect.Width, rect.Height);
			newBmp.SetResolution(dpis, dpisY);
			using (var g = Graphics.FromImage(newBmp))
			{
				g.Clear(Color.Transparent);
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(oldBmp, new Rectangle(0, 0, rect.Width, rect.Height),
					new RectangleF(0, 0, oldBmp.Width, oldBmp.Height), GraphicsUnit.Pixel);
				g.Flush();
			}
			oldBmp.Dispose();
			// Without saveTo, the file path is the temp folder plus the current tick count plus
			// the source file's extension.
			if (saveTo == "") saveTo = System.IO.Path.GetTempPath() + DateTime.Now.Ticks.ToString() + System.IO.Path.GetExtension(f);
			newBmp.Save(saveTo);
			return saveTo;
		}
	}
}
