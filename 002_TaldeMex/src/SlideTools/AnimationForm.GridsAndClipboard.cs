/*
 * Lays out, groups and styles PowerPoint shapes, and moves images between the clipboard, files and
 * slides, as handlers on the animation form. ArrangeShapesInGrid reads a column count and gap from
 * the search box. It puts the first shape as a header above a grid of the other shapes, stacks or
 * lines up any leftover shapes below, and passes everything to GroupWithBackdrop.
 * GroupWithBackdrop adds a borderless white rectangle under the lowest shape and groups it with
 * them. ImportPresentationSlides feeds that layout from opened presentation files, from arranged
 * selected shapes or from the current selection, after fitting each shape to the first one's
 * bounds. Several handlers read the Ctrl, Alt and Shift keys to choose between branches.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Media;
using System.Runtime.InteropServices;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

using Core = Microsoft.Office.Core;
using Xml = System.Xml;
using Thread = System.Threading.Thread;


#pragma warning disable

namespace SlideTools
{
    internal partial class AnimationForm : App.Common.TitleBarForm, Editing.IItemEditor
    {
                  /// <summary>
                  /// Mutates the caller's list and returns the group shape. The list must hold at
                  /// least one shape, because the first is taken as the header. When b is true and
                  /// two or more shapes are left over, those leftovers are laid out side by side in
                  /// one row instead of being stacked.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private Microsoft.Office.Interop.PowerPoint.Shape ArrangeShapesInGrid(List<Microsoft.Office.Interop.PowerPoint.Shape> a, bool b = false)
        {
            // The search box text is read either as a bare column count or as comma-separated
            // fields "columns,gap,...". If nothing parses, the defaults of 2 columns and a 5-point
            // gap apply.
            string c = searchBox.Text;
            int d = 2;
            float e = 5f;
            int f;
            float g, h;
            string[] i;

            if (!string.IsNullOrEmpty(searchBox.Text))
            {
                f = 0;
                g = 0f;
                h = 0f;

                if (int.TryParse(c, out f))
                {
                    // The column count is clamped to at least 2, so "0" or "1" both give 2, while
                    // "4" gives 4.
                    d = f > 2 ? f : 2;
                }
                else
                {
                    // For example, "3,8" gives 3 columns and a gap of 8. If the first field does
                    // not parse, the column count stays at 2.
                    i = c.Split(new char[] { ',' });
                    if (int.TryParse(i[0], out f))
                    {
                        d = f > 2 ? f : 2;
                    }

                    // The gap changes only when a second field exists and parses as a float.
                    if (i.Length > 1 && float.TryParse(i[1], out g))
                    {
                        e = g;
                        if (i.Length > 2)
                        {
                            float.TryParse(i[2], out h);
                        }
                    }
                }
            }


            // With Ctrl held, the shapes are made the same size before any placement, so the grid
            // cells line up.
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                ShapeArrangement.ShapeArranger.GetInstance().MatchShapeSize(a, 2);
            }


            // The header is pulled out so the grid holds only the remaining shapes. It is appended
            // again after placement so that it ends up in the group.
            Microsoft.Office.Interop.PowerPoint.Shape j = a[0];
            a.RemoveAt(0);

            // l is the number of shapes that would not fill a complete row. For example, 11 shapes
            // after the header with 4 columns gives l = 3: the grid keeps 8 shapes in 2 full rows
            // and the last 3 become leftovers.
            int l = 0;
            if (a.Count % d != 0)
            {
                l = a.Count % d;
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> m = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            int n;
            // Leftovers are removed from the end so the grid keeps the earliest shapes in their
            // order. This collects them in reverse, which the Reverse call below undoes.
            for (n = 0; n < l; n++)
            {
                m.Add(a[a.Count - 1]);
                a.RemoveAt(a.Count - 1);
            }

            // The grid routine receives the gap multiplied by 100 for both spacing arguments. The
            // bounds of the placed grid are measured right afterwards and anchor every later
            // placement.
            SlideShapeAlignment.ShapeAlignForm.ArrangeShapesInGrid(a, false, d, e * 100f, e * 100f);
            RectangleF o = global::Layout.GeometryHelper.GetBoundsExcluding(a, 1f, 1f, null);

            // Locking the aspect ratio makes the height follow the new width. Top is computed
            // after the resize, so the header's bottom edge sits exactly one gap above the grid.
            j.LockAspectRatio = MsoTriState.msoTrue;
            j.Width = o.Width;
            j.Left = o.Left;
            j.Top = o.Top - e - j.Height;
            a.Add(j);

            if (m.Count > 0)
            {
                m.Reverse();

                // In row mode each leftover gets the width p = (grid width − gaps between them) /
                // count. For a 400-wide grid, a gap of 5 and 3 leftovers: p = (400 − 10) / 3 =
                // 130, with lefts at offsets 0, 135 and 270 from the grid's left.
                if (b && m.Count >= 2)
                {
                    float p = (o.Width - e * (m.Count - 1)) / m.Count;
                    int q;
                    for (q = 0; q < m.Count; q++)
                    {
                        m[q].LockAspectRatio = MsoTriState.msoTrue;
                        m[q].Width = p;
                        m[q].Left = o.Left + q * (p + e);
                        m[q].Top = o.Bottom + e;
                        a.Add(m[q]);
                    }

                    // The row's height is taken from the first leftover only, since all of them
                    // share the same top.
                    o.Height += e + m[0].Height;
                }
                else
                {
                    // In stack mode each leftover spans the full grid width. The bounds grow by
                    // one gap plus that shape's height on each pass, so o.Bottom moves down and
                    // the next shape is placed under the previous one.
                    int r;
                    for (r = 0; r < m.Count; r++)
                    {
                        m[r].LockAspectRatio = MsoTriState.msoTrue;
                        m[r].Width = o.Width;
                        m[r].Left = o.Left;
                        m[r].Top = o.Bottom + e;
                        o.Height += e + m[r].Height;
                        a.Add(m[r]);
                    }
                }
            }

            // The header, grid and leftovers are grouped with a 5-point padding.
            return GroupWithBackdrop(a, 5f);
        }

        
                  /// <summary>
                  /// Ctrl+Alt+Shift batch-processes presentation files, Ctrl+Alt arranges the
                  /// selected shapes, and otherwise the current shape selection is used. Ctrl alone
                  /// also picks row mode for the final layout.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void ImportPresentationSlides(object a, System.EventArgs b)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            List<Microsoft.Office.Interop.PowerPoint.Shape> c = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            bool d = PowerPointTools2.PowerPointHelpers.IsControlPressed();
            if (d && PowerPointTools2.PowerPointHelpers.IsAltPressed())
            {
                if (PowerPointTools2.PowerPointHelpers.IsShiftPressed())
                {
                    // Several files can be chosen. Each one is processed on its own and exported
                    // to an image next to the source file.
                    OpenFileDialog e = new OpenFileDialog();
                    e.Filter = Resources3.StringTable.GetString2(149254);

                    e.FilterIndex = 1;
                    e.Multiselect = true;
                    e.Title = Resources3.StringTable.GetString2(149366);

                    if (e.ShowDialog() == DialogResult.OK)
                    {
                        bool f = true;
                        foreach (var g in e.FileNames)
                        {
                            try
                            {
                                // The output path is built from the source file's folder and base
                                // name joined with string-table pieces.
                                string h = Path.GetDirectoryName(g) + Resources3.StringTable.GetString2(64546) + Path.GetFileNameWithoutExtension(g) + Resources3.StringTable.GetString2(201162);
                                if (!f && File.Exists(h))
                                {
                                    continue;
                                }

                                // The file is opened with ReadOnly false, Untitled false and
                                // WithWindow true. A window is needed because the slides are
                                // selected through it below.
                                Microsoft.Office.Interop.PowerPoint.Presentation i = App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Presentations.Open(g, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                                PowerPointTools2.PowerPointHelpers.SetPresentationTag(i, Resources3.StringTable.GetString2(67742), Resources3.StringTable.GetString2(67768));
                                PowerPointTools2.PowerPointHelpers.RecordWindowHandle(i);

                                // Normal view is forced so that the slide selection below works on
                                // the slides pane.
                                if (i.Windows[1].ViewType != Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNormal)
                                {
                                    i.Windows[1].ViewType = Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNormal;
                                }

                                // Each slide is selected in turn. DoEvents plus a 10 ms sleep let
                                // the message loop process each selection before the next one.
                                foreach (Microsoft.Office.Interop.PowerPoint.Slide j in i.Slides)
                                {
                                    j.Select();
                                    System.Windows.Forms.Application.DoEvents();
                                    Thread.Sleep(10);
                                }

                                // All slides are turned into shapes and laid out in row mode. The
                                // resulting group is exported to the output path, and the
                                // presentation is closed.
                                c = ArrangeSlideRange(i.Slides.Range(System.Reflection.Missing.Value), 4, 20, 10, true);
                                Microsoft.Office.Interop.PowerPoint.Shape l = ArrangeShapesInGrid(c, true);

                                PowerPointClipboard.PowerPointHelper2.ExportShape(l, h, true, 0, 0);
                                i.Close();
                                System.Windows.Forms.Application.DoEvents();
                            }
                            catch (SystemException)
                            {
                            }
                        }
                    }
                    // Clearing c makes the batch path stop at the empty check below, so no
                    // selection is resized afterwards.
                    c = null;
                }
                else
                {
                    c = ArrangeSelectedShapes(4, 20, 10, true);
                }
            }
            else if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                c = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            }

            // There is nothing to lay out when no branch produced shapes.
            if (c == null || c.Count == 0)
            {
                return;
            }

            // Every shape is resized to the fit rectangle inside the first shape's bounds, so all
            // cells match the first shape's size. The first shape fits itself.
            RectangleF m = global::Layout.GeometryHelper.GetShapeBounds(c[0], 1f, 1f);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape n in c)
            {
                RectangleF o = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangleInBounds(m, global::Layout.GeometryHelper.GetShapeBounds(n, 1f, 1f), false);

                n.Width = o.Width;
                n.Height = o.Height;
            }

            // The returned group is not used here. d is true whenever Ctrl was held, which selects
            // row mode for the leftovers.
            ArrangeShapesInGrid(c, d);
        }

        
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void GroupSelectedShapes(object a, System.EventArgs b)
        {
            // Without a selection a message is shown and nothing changes. Otherwise the search
            // box, if it parses as a float, replaces the default 5-point padding.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201832), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Information, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.MiddleCenter, "", false);
                return;
            }

            float c = 5f;
            float parsed;
            if (!string.IsNullOrEmpty(searchBox.Text) && float.TryParse(searchBox.Text, out parsed))
            {
                c = parsed;
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> d = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            GroupWithBackdrop(d, c);
        }

        
                  /// <summary>
                  /// The backdrop is added to the list, so the caller's list grows by one. The list
                  /// must hold at least one shape, since the rectangle is added to the first
                  /// shape's container.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private Microsoft.Office.Interop.PowerPoint.Shape GroupWithBackdrop(List<Microsoft.Office.Interop.PowerPoint.Shape> a, float b = 5f)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            // 100000 acts as a ceiling while the loop finds the lowest z-order position among the
            // shapes.
            int c = 100000;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape d in a)
            {
                if (d.ZOrderPosition < c)
                {
                    c = d.ZOrderPosition;
                }
            }

            RectangleF e = global::Layout.GeometryHelper.GetBoundsExcluding(a, 1f, 1f, null);
            // Inflate grows each side by 2 × b. With b = 5, every edge moves out 10 points, so the
            // width and height each grow by 20.
            e.Inflate(b * 2f, b * 2f);

            Microsoft.Office.Interop.PowerPoint.Shape f = PowerPointTools2.PowerPointHelpers.GetParentShapes(a[0]).AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, e.Left, e.Top, e.Width, e.Height);
            f.Line.Visible = MsoTriState.msoFalse;
            // The outline is hidden and the fill is set to white after conversion to the byte
            // order Office colors use.
            f.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(Color.White);

            // Moving the rectangle to the lowest position found puts it behind all the grouped
            // shapes.
            ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(f, c);
            a.Add(f);
            
            // A failed selection is ignored, because grouping works on the shape range rather than
            // on the selection.
            try
            {
                ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(a);
            }
            catch
            {
            }
            
            return PowerPointTools2.PowerPointHelpers.ToShapeRange(a).Group();
        }

        
                  /// <summary>
                  /// The source is the first selected shape, in list order, that has editable text.
                  /// If no shape has text, nothing happens.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void ApplyFontFromFirstShape(object a, System.EventArgs b)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201832), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Information, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.MiddleCenter, "", false);
                return;
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> c = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            Microsoft.Office.Interop.PowerPoint.Shape d = null;

            foreach (Microsoft.Office.Interop.PowerPoint.Shape e in c)
            {
                if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(e))
                {
                    d = e;
                    break;
                }
            }

            if (d != null)
            {
                // With Ctrl held, PickUp and Apply copy the source's full formatting to every
                // other text shape. Otherwise only the three font-name properties are copied.
                if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
                {
                    d.PickUp();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape f in c)
                    {
                        if (f != d && ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(f))
                        {
                            f.Apply();
                        }
                    }
                }
                else
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape g in c)
                    {
                        if (g != d && ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(g))
                        {
                            try
                            {
                                // The Latin, ASCII and complex-script font names are copied across
                                // each shape's whole text range. A failure on one shape is skipped
                                // so the rest still change.
                                g.TextFrame2.TextRange.Font.Name = d.TextFrame2.TextRange.Font.Name;
                                g.TextFrame2.TextRange.Font.NameAscii = d.TextFrame2.TextRange.Font.NameAscii;
                                g.TextFrame2.TextRange.Font.NameComplexScript = d.TextFrame2.TextRange.Font.NameComplexScript;
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        
                  /// <summary>
                  /// With Ctrl held, pictures come from clipboard file paths, from clipboard text
                  /// or from base64 image text. Without Ctrl, they come from a file picker.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void PasteClipboardImage(object a, System.EventArgs b)
        {
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                List<string> c = new List<string>();
                c = PowerPointClipboard.PowerPointHelper2.GetClipboardFilePaths();

                if (c.Count > 0)
                {
                    foreach (string d in c)
                    {
                        ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(d, 0f, 0f, -1f, -1f, true);
                    }
                }
                else
                {
                    // Clipboard text is downloaded only when it contains one of two string-table
                    // markers and also one of a longer list of markers. Anything else falls
                    // through to base64 decoding.
                    string e = Clipboard.GetText();
                    if (!string.IsNullOrEmpty(e))
                    {
                        if (e.Contains(Resources3.StringTable.GetString2(126982)) || e.Contains(Resources3.StringTable.GetString2(125654)))
                        {
                            if (e.Contains(Resources3.StringTable.GetString2(63366)) || e.Contains(Resources3.StringTable.GetString2(63356)) || e.Contains(Resources3.StringTable.GetString2(201856)) || e.Contains(Resources3.StringTable.GetString2(201868)) || e.Contains(Resources3.StringTable.GetString2(201878)) || e.Contains(Resources3.StringTable.GetString2(201888)) || e.Contains(Resources3.StringTable.GetString2(201898)) || e.Contains(Resources3.StringTable.GetString2(64226)) || e.Contains(Resources3.StringTable.GetString2(201908)) || e.Contains(Resources3.StringTable.GetString2(201918)) || e.Contains(Resources3.StringTable.GetString2(201930)) || e.Contains(Resources3.StringTable.GetString2(201940)) || e.Contains(Resources3.StringTable.GetString2(201950)))
                            {
                                // The temp file name is a new GUID plus a joiner and the text
                                // after its last dot. For example, text ending "x.abc" gives the
                                // extension "abc". Text with no dot makes LastIndexOf return −1,
                                // so the whole text is used.
                                string f = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(107254) + e.Substring((e.LastIndexOf('.') + 1), (e.Length - e.LastIndexOf('.') - 1));
                                SyvoMex.HRESULT g = Updater2.UpdateService2.GetInstance().DownloadFile(e, f, false);
                                // A failed download or a missing file ends the handler without
                                // trying the base64 path.
                                if (g != SyvoMex.HRESULT.S_OK || !File.Exists(f))
                                {
                                    return;
                                }

                                // Two of the markers send the download to media insertion, and all
                                // the others insert it as a picture.
                                if (e.Contains(Resources3.StringTable.GetString2(201940)) || e.Contains(Resources3.StringTable.GetString2(201950)))
                                {
                                    ShapeArrangement.ShapeArranger.GetInstance().AddMediaFromFile(f, 0f, 0f, -1f, -1f);
                                }
                                else
                                {
                                    ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(f, 0f, 0f, -1f, -1f, false);
                                }

                                return;
                            }
                        }
                    }

                    // Text that did not lead to a download is decoded as a base64 image. When
                    // decoding gives an image, it is saved under a GUID name in the temp work
                    // folder and inserted.
                    Bitmap h = (Bitmap)ImageProcessing.ImageEffects.Base64ToImage(e);
                    if (h != null)
                    {
                        string i = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(58226);
                        h.Save(i);
                        if (File.Exists(i))
                        {
                            ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(i, 0f, 0f, -1f, -1f, false);
                            return;
                        }
                    }
                }
            }
            else
            {
                List<string> j = new List<string>();
                // Every file picked in the dialog is inserted as a picture.
                j = ShapeArrangement.ShapeArranger.PickFiles(Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(60798), true);

                foreach (string l in j)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(l, 0f, 0f, -1f, -1f, true);
                }
            }
        }

        
                  /// <summary>
                  /// The two branches are a round trip. Ctrl copies the selection to the clipboard
                  /// as base64 PNG text, and the other branch turns such text back into a picture.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void CopyShapeAsImage(object a, System.EventArgs b)
        {
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                {
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201960), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Information, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.MiddleCenter, "", false);
                    return;
                }

                Microsoft.Office.Interop.PowerPoint.ShapeRange c = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
                // The selected shapes are exported to a temporary image file that exists only long
                // enough to be encoded.
                string d = PowerPointClipboard.PowerPointHelper2.ExportShapeRangeToTempFile(c, true);

                if (File.Exists(d))
                {
                    string e;
                    // The using block disposes the image before the delete below, because
                    // Image.FromFile keeps the file locked until disposal.
                    using (Image image = Image.FromFile(d))
                    {
                        e = ImageProcessing.ImageEffects.ImageToBase64Png(image);
                    }
                    Clipboard.SetText(e);

                    try
                    {
                        // A failed delete only leaves the temp file behind. The clipboard text is
                        // already set.
                        File.Delete(d);
                    }
                    catch { }
                }
            }
            else
            {
                // Clipboard text is decoded as a base64 image, written to a GUID-named temp file
                // and inserted.
                string f = Clipboard.GetText();
                Bitmap g = (Bitmap)ImageProcessing.ImageEffects.Base64ToImage(f);

                if (g != null)
                {
                    string h = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + Guid.NewGuid().ToString() + Resources3.StringTable.GetString2(58226);
                    g.Save(h);
                    if (File.Exists(h))
                    {
                        ShapeArrangement.ShapeArranger.GetInstance().AddPictureFromFile(h, 0f, 0f, -1f, -1f, false);
                    }
                }
            }
        }

        
                  /// <summary>
                  /// Without a selection a message is shown. Otherwise each selected picture is
                  /// cropped to the slide size and then passed alone to the DirectionalUp shape
                  /// action.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void ApplyShapeEffects(object a, System.EventArgs b)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(201832), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.Information, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.MiddleCenter, "", false);
                return;
            }

            // Shapes come from the selection. Slide pictures are gathered only when no shapes are
            // selected.
            List<Microsoft.Office.Interop.PowerPoint.Shape> c = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                c = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            }

            else if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
            {
                Microsoft.Office.Interop.PowerPoint.SlideRange d = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                foreach (Microsoft.Office.Interop.PowerPoint.Slide e in d)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape f in e.Shapes)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsPictureShape(f))
                        {
                            c.Add(f);
                        }
                    }
                }
            }

            if (c.Count <= 0)
            {
                return;
            }

            foreach (Microsoft.Office.Interop.PowerPoint.Shape g in c)
            {
                // Shapes that are not pictures are skipped, so a selection that mixes text boxes
                // and pictures changes only the pictures.
                if (ShapeArrangement.ShapeArranger.GetInstance().IsPictureShape(g))
                {
                    ShapeArrangement.ShapeArranger.GetInstance().CropToSlideSize(g, true);

                    ShapeArrangement.ShapeArranger.GetInstance().ApplyShapeAction(new List<Microsoft.Office.Interop.PowerPoint.Shape>
                    {
                        g
                    }, ShapeArrangement.ShapeArranger.AlignCommand.DirectionalUp);
                }
            }
        }

        
                  /// <summary>
                  /// The clipboard contents are pasted onto each selected slide. Without a slide
                  /// selection, they are pasted into the active presentation's slide list instead.
                  /// </summary>
                  [MethodImpl(MethodImplOptions.NoInlining)]
                  private void PasteSlideShapes(object a, System.EventArgs b)
        {
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();

            // Any paste failure ends the handler without a message.
            try
            {
                if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                {
                    Microsoft.Office.Interop.PowerPoint.SlideRange c = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();

                    foreach (Microsoft.Office.Interop.PowerPoint.Slide d in c)
                    {
                        d.Shapes.Paste();
                    }
                }
                else
                {
                    PowerPointTools2.PowerPointHelpers.GetActivePresentation().Slides.Paste(-1);
                }
            }
            catch
            {
            }
        }
    }
}
