/*
 * Event handlers on the partial form that act on the active PowerPoint presentation: recasing and
 * recolouring text, changing font sizes, hiding or adding guides, pruning and cycling slide
 * layouts, creating named slide shows and exporting slides to separate files. Each handler reads
 * the current selection or presentation through PowerPointHelpers and uses the ShapeArranger
 * singleton to decide which shapes carry editable text. Held Ctrl and Shift keys switch several
 * handlers between modes, and the form's searchBox text supplies a typed value (a font size or a
 * show name). Guide edits are gated by FeatureGate, and most COM failures are swallowed so one bad
 * shape or slide does not end the whole action.
 */
namespace SlideTools {
	
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;

	using Microsoft.Office.Core;
	using Microsoft.Office.Interop.PowerPoint;

	using App.Common;
	using App.Animation.Shared;
	using SyvoMex;
	using Editing;
	using OfficeFeatures;
	using Telemetry.Usage;
	using ShapeArrangement;
	using PowerPointTools2;
	using Conversion;
	using PowerPointClipboard;
	using Resources3;

	using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
	using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

	/// <summary>
	/// 演示常用工具
	/// </summary>
	internal partial class AnimationForm : TitleBarForm, IItemEditor {

		/// <summary>
		/// Uppercases the first character of each space-separated piece of text in every selected
		/// shape with editable text, using the leaf shapes when the selection reaches into groups,
		/// then writes the rejoined text back over the whole text range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CapitalizeWords(object sender, EventArgs e) {
			if (PowerPointHelpers.HasSelectedShapes(null)) {
				ShapeRange shapeRange = PowerPointHelpers.SelectionHasChildShapes() ? PowerPointHelpers.GetSelectedLeafShapeRange() : PowerPointHelpers.GetSelectedShapeRange();
				foreach (Shape shape in shapeRange) {
					if (ShapeArranger.GetInstance().HasEditableText(shape)) {
						string[] words = shape.TextFrame2.TextRange.Text.Split(' ');
						string capitalized = "";
						foreach (string word in words) {
							// The separator is only added once the output is non-empty, so leading
							// empty pieces (from leading spaces) add nothing: " ab" splits into ""
							// and "ab" and becomes "Ab".
							if (capitalized != "") {
								capitalized += StringTable.GetString2(55938);
							}
							// Only the first character changes and the rest is kept as typed, so
							// "aBC" becomes "ABC"; the uppercasing uses the current culture.
							capitalized += word.Length > 0 ? word[0].ToString().ToUpper() + (word.Length > 1 ? word.Substring(1, word.Length - 1) : "") : "";
						}
						shape.TextFrame2.TextRange.Text = capitalized;
					}
				}
			}
		}

		/// <summary>
		/// Replaces each selected text shape with solid rectangles, one per non-empty text run from
		/// ShapeArranger.GetRuns, each sized to the run's bounds and filled with that run's font
		/// colour, so the text becomes coloured blocks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void HighlightTextRuns(object sender, EventArgs e) {
            List<Shape> selectedShapes = PowerPointHelpers.GetSelectedShapeList();
            if (selectedShapes != null && selectedShapes.Count > 0) {
				// All rectangles are added to the slide of the first selected shape.
				Slide currentSlide = selectedShapes[0].Parent as Slide;
                foreach (Shape shape in selectedShapes) {
                    if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                        List<TextRange2> shapes = ShapeArranger.GetInstance().GetRuns(shape.TextFrame2.TextRange);
                        if (shapes.Count > 0) {
                            foreach (TextRange2 textRange2 in shapes) {
                                if (!string.IsNullOrEmpty(textRange2.Text)) {
                                    // The run's left bound is shifted left by the text frame's
                                    // left margin, while top, width and height come straight from
                                    // the run's bounds.
                                    Shape shape2 = currentSlide.Shapes.AddShape(
                                        Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle,
                                        textRange2.BoundLeft - shape.TextFrame2.MarginLeft,
                                        textRange2.BoundTop,
                                        textRange2.BoundWidth,
                                        textRange2.BoundHeight);
                                    shape2.Fill.Solid();
                                    shape2.Fill.ForeColor.RGB = PowerPointHelpers.ResolveCoreColorRgb(textRange2.Font.Fill.ForeColor);
                                    shape2.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                }
                            }
                        }
                        // The source shape is deleted once it has editable text, even when none of
                        // its runs produced a rectangle.
                        shape.Delete();
                    }
                }
            }
        }
		
		/// <summary>
		/// fontSize doubles as a mode: -1 (no modifier) adds one point, -2 (Ctrl) subtracts one
		/// point, and a positive value sets that exact size. Ctrl wins over Shift; Shift only takes
		/// effect when searchBox holds a number above zero, so Shift with "24" sets every size to
		/// 24, while Shift with "0" or "abc" falls back to adding one point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustFontSize(object sender, EventArgs e) {
            float delta = 0F, fontSize = -1;
            if (PowerPointHelpers.IsControlPressed()) {
                fontSize = -2;
            } else if (PowerPointHelpers.IsShiftPressed() && !string.IsNullOrEmpty(searchBox.Text) && float.TryParse(searchBox.Text, out delta) && delta > 0) {
                fontSize = delta;
            }
            List<Shape> selectedShapes = PowerPointHelpers.GetSelectedShapeList();
            if (selectedShapes != null && selectedShapes.Count > 0) {
                foreach (Shape shape in selectedShapes) {
                    if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                        if (fontSize > 0) {
                            shape.TextFrame2.TextRange.Font.Size = fontSize;
                        } else if (fontSize == -1) {
                            shape.TextFrame2.TextRange.Font.Size += 1;
                        } else {
                            shape.TextFrame2.TextRange.Font.Size += -1;
                        }
                    }
                }
            }
        }
		
		/// <summary>
		/// Ctrl and Shift form a bitmask (Ctrl = 1, Shift = 2): 0 or 3 deletes every guide, 1
		/// deletes only horizontal guides, 2 deletes only vertical guides; afterwards guide display
		/// is switched off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideGuides(object sender, EventArgs e) {
			Presentation pres = PowerPointHelpers.GetActivePresentation();
			try {
				// The early return exits the whole method, so when guides are unavailable neither
				// the usage record nor the display toggle below runs.
				if (!FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides)) {
					return;
				}
				int value = 0;
				if (PowerPointHelpers.IsControlPressed()) {
					value += 1;
				}
				if (PowerPointHelpers.IsShiftPressed()) {
					value += 2;
				}
				// Guides are copied into a list first so that deleting them does not change the
				// collection being enumerated.
				List<Guide> removableGuideGroup = new List<Guide>();
				foreach (Guide guide in pres.Guides) {
					removableGuideGroup.Add(guide);
				}
				foreach (Guide guide in removableGuideGroup) {
					if (guide.Orientation == PpGuideOrientation.ppHorizontalGuide) {
						if (value == 0 || value == 1 || value == 3) {
							guide.Delete();
							continue;
						}
					}
					if (guide.Orientation == PpGuideOrientation.ppVerticalGuide) {
						if (value == 0 || value == 2 || value == 3) {
							guide.Delete();
							continue;
						}
					}
				}
			} catch (SystemException) {
			}
			try {
				// This block runs even when deleting guides failed, since the failure above is
				// swallowed.
				UsageTracker.GetInstance().Record(StringTable.GetString2(63716), StringTable.GetString2(63724), StringTable.GetString2(60540), StringTable.GetString2(63734));
				_Application app = PowerPointHelpers.GetPowerPointApp();
				// When GetOfficeVersion returns 0 the gridline display is switched off instead of
				// the guide display; ShowShapeGuides uses the same branch to switch it on.
				if ((int)PowerPointHelpers.GetOfficeVersion() == 0) {
					app.DisplayGridLines = MsoTriState.msoFalse;
				} else {
					app.DisplayGuides = MsoTriState.msoFalse;
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Turns the guide display on and then adds guides around each selected shape. With no
		/// modifier it adds horizontal guides at top and bottom and vertical guides at left and
		/// right; Ctrl skips the horizontal pair, Shift skips the vertical pair, and Ctrl+Shift
		/// adds one guide of each orientation through the shape's centre.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowShapeGuides(object sender, EventArgs e) {
			try {
				_Application app = PowerPointHelpers.GetPowerPointApp();
				if ((int)PowerPointHelpers.GetOfficeVersion() == 0) {
					app.DisplayGridLines = MsoTriState.msoTrue;
				} else {
					app.DisplayGuides = MsoTriState.msoTrue;
				}
			} catch {
			}
			Presentation pres = PowerPointHelpers.GetActivePresentation();
			
			List<Shape> selectedShapes = PowerPointHelpers.GetSelectedShapeList();
			// The dictionaries key existing guides by exact position, keeping the first guide per
			// position; only the Ctrl+Shift centre mode consults them, while the edge guides below
			// are added without this check.
			Dictionary<float, Guide> horizontalGuides = new Dictionary<float, Guide>();
			Dictionary<float, Guide> verticalGuides = new Dictionary<float, Guide>();
			foreach (Guide guide in pres.Guides) {
				if (guide.Orientation == PpGuideOrientation.ppHorizontalGuide) {
					if (!horizontalGuides.ContainsKey(guide.Position)) {
						horizontalGuides.Add(guide.Position, guide);
					}
				} else {
					if (!verticalGuides.ContainsKey(guide.Position)) {
						verticalGuides.Add(guide.Position, guide);
					}
				}
			}
			
			// Modifier keys are read again for every shape, so their state at each iteration picks
			// the mode.
			for (int i = 0; i < selectedShapes.Count; i++) {
				Shape shape = selectedShapes[i];
				if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed()) {
					try {
						// Centre example: Top 100 and Height 50 give a horizontal guide at 125,
						// and Left 200 and Width 80 a vertical one at 240. The new guide is added
						// to the dictionary, so shapes sharing a centre get only one guide.
						if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides) && !horizontalGuides.ContainsKey(shape.Top + shape.Height / 2)) {
							horizontalGuides.Add(shape.Top + shape.Height / 2, pres.Guides.Add(PpGuideOrientation.ppHorizontalGuide, shape.Top + shape.Height / 2));
						}
					} catch (SystemException) {
					}
					try {
						if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides) && !verticalGuides.ContainsKey(shape.Left + shape.Width / 2)) {
							verticalGuides.Add(shape.Left + shape.Width / 2, pres.Guides.Add(PpGuideOrientation.ppVerticalGuide, shape.Left + shape.Width / 2));
						}
					} catch (SystemException) {
					}
				} else {
					if (!PowerPointHelpers.IsControlPressed()) {
						// Each guide is added in its own try block so a failure on one edge does
						// not stop the others or the remaining shapes.
						try {
							if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides)) {
								pres.Guides.Add(PpGuideOrientation.ppHorizontalGuide, shape.Top);
							}
						} catch (SystemException) {
						}
						try {
							if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides)) {
								pres.Guides.Add(PpGuideOrientation.ppHorizontalGuide, shape.Top + shape.Height);
							}
						} catch (SystemException) {
						}
					}
					if (!PowerPointHelpers.IsShiftPressed()) {
						try {
							if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides)) {
								pres.Guides.Add(PpGuideOrientation.ppVerticalGuide, shape.Left);
							}
						} catch (SystemException) {
						}
						try {
							if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.Guides)) {
								pres.Guides.Add(PpGuideOrientation.ppVerticalGuide, shape.Left + shape.Width);
							}
						} catch (SystemException) {
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes every custom layout, across all designs' slide masters, that no slide in the
		/// presentation uses. Used layouts are gathered first and all master layouts are listed
		/// before any deletion, so the COM collections are not changed while being enumerated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveUnusedLayouts(object sender, EventArgs e) {
			Presentation presentation = PowerPointHelpers.GetActivePresentation();
			List<CustomLayout> existLayout = new List<CustomLayout>();
			foreach (Slide s in presentation.Slides) {
				if (existLayout.IndexOf(s.CustomLayout) == -1) {
					existLayout.Add(s.CustomLayout);
				}
			}
			List<CustomLayout> masterCustomLayout = new List<CustomLayout>();
			foreach (Design design in presentation.Designs) {
				foreach (CustomLayout custom in design.SlideMaster.CustomLayouts) {
					masterCustomLayout.Add(custom);
				}
			}
			foreach (CustomLayout custom in masterCustomLayout) {
				if (existLayout.IndexOf(custom) == -1) {
					custom.Delete();
				}
			}
		}

		/// <summary>
		/// Switches the first selected slide to another layout of its master and recolours its
		/// first editable text with the slide's old background colour. With two or more layouts it
		/// takes the next one after the current, wrapping around: with 3 layouts and the current at
		/// position 2, (2 + 1) % 3 = 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void CycleSlideLayout(object sender, EventArgs e) {
            if (PowerPointHelpers.HasSelectedSlides(null)) {
                // SlideRange indexing is 1-based, so [1] is the first selected slide.
                Slide currentSlide = PowerPointHelpers.GetSelectedSlides()[1];
                CustomLayout currentCustomLayout = currentSlide.CustomLayout;
                List<CustomLayout> customLayouts = new List<CustomLayout>();
                foreach (CustomLayout l in currentSlide.Master.CustomLayouts) {
                    customLayouts.Add(l);
                }
                
                // The effective background comes from the master when the layout follows the
                // master background, otherwise from the layout's own fill.
                int currentBgColor = currentCustomLayout.FollowMasterBackground == MsoTriState.msoTrue ? PowerPointHelpers.ResolveColorRgb(currentSlide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(currentCustomLayout.Background.Fill.ForeColor);
                int textColor = 0;
                CustomLayout otherCustomLayout = null;
                if (customLayouts.Count < 2) {
                    // The loop keeps overwriting textColor, so the last editable shape's font
                    // colour is used as the new layout's background.
                    foreach (Shape shape in currentSlide.Shapes) {
                        if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                            textColor = PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
                        }
                    }
                    // When that text colour equals the background, each RGB channel is inverted,
                    // e.g. (10, 200, 255) becomes (245, 55, 0).
                    if (textColor == currentBgColor) {
                        System.Drawing.Color col = ColorMatcher.FromBgrHex(currentBgColor);
                        textColor = ColorMatcher.ToBgrHex(Color.FromArgb(255 - col.R, 255 - col.G, 255 - col.B));
                    }
                    otherCustomLayout = currentSlide.Master.CustomLayouts.Add(currentSlide.Master.CustomLayouts.Count);
					otherCustomLayout.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                    otherCustomLayout.Background.Fill.Solid();
					otherCustomLayout.Background.Fill.ForeColor.RGB = textColor;
					customLayouts.Add(otherCustomLayout);
                } else {
                    otherCustomLayout = customLayouts[(customLayouts.IndexOf(currentCustomLayout) + 1) % customLayouts.Count];
                }
                int otherBgColor = otherCustomLayout.FollowMasterBackground == MsoTriState.msoTrue ? PowerPointHelpers.ResolveColorRgb(currentSlide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(otherCustomLayout.Background.Fill.ForeColor);
				// From here textColor holds the old background colour, which is what the text
				// receives after the switch.
				textColor = currentBgColor;
				currentSlide.CustomLayout = otherCustomLayout;
                foreach (Shape shape in currentSlide.Shapes) {
                    if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                        shape.TextFrame2.TextRange.Font.Fill.Solid();
						shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = textColor;
                        // The break limits recolouring to the first editable shape on the slide.
                        break;
                    }
                }
            }
        }
		
		/// <summary>
		/// Appends two copies of the first selected slide: the first uses an alternate layout with
		/// adjusted text colour, the second restores the original layout and text colour. The
		/// alternate is the first master layout other than the current one, created when none
		/// exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void DuplicateWithAlternateLayout(object sender, EventArgs e) {
            if (PowerPointHelpers.HasSelectedSlides(null)) {
                Slide currentSlide = PowerPointHelpers.GetSelectedSlides()[1];
                CustomLayout currentCustomLayout = currentSlide.CustomLayout;
                CustomLayout layout = null;
                foreach (CustomLayout custom in currentSlide.Master.CustomLayouts) {
                    if (currentCustomLayout != custom) {
                        layout = custom;
                        break;
                    }
                }
                int bgColor = currentCustomLayout.FollowMasterBackground == MsoTriState.msoTrue ? PowerPointHelpers.ResolveColorRgb(currentSlide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(currentCustomLayout.Background.Fill.ForeColor);
                int textColor = -1;
                foreach (Shape shape in currentSlide.Shapes) {
                    if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                        textColor = PowerPointHelpers.ResolveCoreColorRgb(shape.TextFrame2.TextRange.Font.Fill.ForeColor);
                    }
                }
                // -1 marks that no editable text was found, in which case nothing is duplicated or
                // created.
                if (textColor == -1) {
                    return;
                }
                if (layout == null) {
                    layout = currentSlide.Master.CustomLayouts.Add(currentSlide.Master.CustomLayouts.Count);
                    // The new layout's shapes are collected before deletion so the collection is
                    // not altered during enumeration, leaving a bare layout whose solid background
                    // takes the text colour.
                    List<Shape> shapes = new List<Shape>();
                    foreach (Shape shape in layout.Shapes) {
                        shapes.Add(shape);
                    }
                    foreach (Shape shape in shapes) {
                        shape.Delete();
                    }
					layout.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
					layout.Background.Fill.Solid();
					layout.Background.Fill.ForeColor.RGB = textColor;
                }
                int newBgColor = layout.FollowMasterBackground == MsoTriState.msoTrue ? PowerPointHelpers.ResolveColorRgb(currentSlide.Master.Background.Fill.ForeColor) : PowerPointHelpers.ResolveColorRgb(layout.Background.Fill.ForeColor);
                int newTextColor = 0;
                // Example: black text (0) on white (16777215) and an alternate background of 0
                // make newTextColor 16777215, so the text stays readable; when the backgrounds
                // differ it remains 0.
                if (newBgColor == textColor) {
					newTextColor = bgColor;
                }
                // i is incremented at the end of the body and currentSlide becomes the copy, so
                // the second iteration duplicates the first copy rather than the original.
                for (int i = 0; i < 2; ) {
                    Slide newSlide = currentSlide.Duplicate()[1];
					newSlide.CustomLayout = i == 0 ? layout : currentCustomLayout;
                    foreach (Shape shape in newSlide.Shapes) {
                        if (ShapeArranger.GetInstance().HasEditableText(shape)) {
                            shape.TextFrame2.TextRange.Font.Fill.Solid();
                            shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = i == 0 ? newTextColor : textColor;
                            break;
                        }
                    }
                    i++;
                    currentSlide = newSlide;
                }
            }
        }

		/// <summary>
		/// Creates a named slide show from the selected slides, using the searchBox text as its
		/// name; an existing show with the same name triggers a message and nothing is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateNamedSlideShow(object sender, EventArgs e) {
            if (PowerPointHelpers.HasSelectedSlides(null) && searchBox.Text != "") {
                List<string> names = new List<string>();
                foreach (NamedSlideShow show in PowerPointHelpers.GetActivePresentation().SlideShowSettings.NamedSlideShows) {
                    names.Add(show.Name);
                }
                if (names.IndexOf(searchBox.Text) != -1) {
                    MessageBox.Show(StringTable.GetString2(201186));
                    return;
                }
                SlideRange slides = PowerPointHelpers.GetSelectedSlides();
                // The array is created with a lower bound of 1 so its indices line up with the
                // 1-based SlideRange loop; three selected slides fill indices 1 to 3 with their
                // SlideIDs.
                Array slideIds = Array.CreateInstance(typeof(int), new int[] { slides.Count }, new int[] { 1 });
                for (int i = 1; i <= slides.Count; i++) {
                    slideIds.SetValue(slides[i].SlideID, i);
                }
                PowerPointHelpers.GetActivePresentation().SlideShowSettings.NamedSlideShows.Add(searchBox.Text, slideIds);
            }
        }

		/// <summary>
		/// Exports the selected slides, or every slide of the active presentation when none are
		/// selected, each into its own presentation file in a folder built next to the source file,
		/// plus a fitted 231 by 130 image of the slide.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportSlidesToFiles(object sender, EventArgs e) {
            SlideRange slides = null;
            if (PowerPointHelpers.HasSelectedSlides(null)) {
                slides = PowerPointHelpers.GetSelectedSlides();
            } else if (PowerPointHelpers.HasActivePresentation()) {
                // Range called with Missing.Value returns every slide of the presentation.
                slides = PowerPointHelpers.GetActivePresentation().Slides.Range(Missing.Value);
            }
            if (slides != null) {
                string fullName = PowerPointHelpers.GetActivePresentation().FullName;
                string directory = Path.GetDirectoryName(fullName);
                string folder = directory + StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(fullName);
                PathHelper.DirectoryCreate(folder);
                int index = 0;
                foreach (Slide slide in slides) {
                    try {
                        // The slide is copied to the clipboard first; the paste into the new
                        // presentation below relies on the clipboard still holding it.
                        slide.Copy();
                        // The name joins the folder, slide name, running index and current ticks,
                        // so repeated exports do not reuse a name; index only advances once the
                        // copy succeeded.
                        string fileName = string.Concat(new string[] {
                            folder,
                            StringTable.GetString2(64546),
                            slide.Name,
                            StringTable.GetString2(55952),
                            (index++).ToString(),
                            StringTable.GetString2(55952),
                            DateTime.Now.Ticks.ToString()
                        });
                        string imagePath = Path.GetDirectoryName(fileName) + StringTable.GetString2(64546) + Path.GetFileName(fileName) + StringTable.GetString2(58226);
                        string tempFile = "";
                        PowerPointHelper2.ExportSlideToTempFile(slide, ref tempFile, 0, 0);
                        imagePath = ShapeArranger.GetInstance().SaveFittedImage(new SizeF(231f, 130f), tempFile, false, imagePath);
                        // The new presentation is created without a window through the application
                        // held by AnimationStore.CurrentAnimation.
                        Presentation newPresentation = AnimationStore.CurrentAnimation.Application.Presentations.Add(MsoTriState.msoFalse);
                        newPresentation.Slides.Paste(-1);
                        newPresentation.SaveAs(fileName, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);
                        try {
                            newPresentation.Close();
                        } catch {
                        }
                    } catch {
                    }
                    // Messages are pumped and the loop pauses 500 ms between slides before the
                    // next clipboard copy.
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(500);
                }
                // The completion message and the launch of the folder only happen if the folder
                // exists after the loop.
                if (Directory.Exists(folder)) {
                    MessageBox.Show(StringTable.GetString2(149528));
                    Process.Start(StringTable.GetString2(63376), "\"" + folder + "\"");
                }
            }
        }
	}
}
