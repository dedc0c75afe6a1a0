/*
 * Holds command handlers for the colorizer form that act on the PowerPoint selection or on the
 * whole active presentation. They fill picture-like shapes with images, cycle shape bounds, turn
 * XML elements into picture slides, move shape text through the clipboard and rewrite tag values.
 * FillPictureShapes and SwapShapeBounds gather their targets the same way: selected shapes win,
 * and otherwise every shape on the selected slides is taken. Image fills read from the form's
 * ShapeLookup, which maps a key to an image file and keeps its contents between clicks, so a later
 * click with Ctrl held can reuse or top up an earlier set. CopyShapeText and PasteShapeText walk
 * slides and shapes in the same order with the same text test, so a paste hands pieces back in the
 * order they were copied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using App.Common;
using Dialogs3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using PresentationFlashExport;
using Resources3;
using ShapeArrangement;
using XmlDom;

using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PowerPointTools3
{
    internal partial class SlideColorizerForm : TitleBarForm
    {
        /// <summary>
        /// Fills the chosen picture-like shapes with images from ShapeLookup, which the modifier
        /// keys decide how to refill. Ctrl+Shift+Alt asks for local files. No Ctrl, or Ctrl with an
        /// empty lookup, downloads a fresh set of one image per shape. Ctrl with a non-empty lookup
        /// keeps the earlier images and downloads only the shortfall. Shape i receives entry i of
        /// the lookup in its enumeration order, and shapes beyond the lookup's size are left
        /// untouched.
        /// </summary>
        private void FillPictureShapes(object sender, EventArgs e)
        {
            var shapes = new List<Shape>();
            // The text box value is passed as the download key and later stored as a tag on each
            // filled shape; it stays empty when the box is blank.
            var key = "";
            if (!string.IsNullOrEmpty(ShadowAngleTextBox.Text))
            {
                key = ShadowAngleTextBox.Text;
            }
            // A shape selection takes precedence over a slide selection; with slides selected,
            // picture shapes are taken slide by slide in collection order.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                var srs = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape sr in srs)
                {
                    if (ShapeArranger.GetInstance().IsPictureShape(sr))
                    {
                        shapes.Add(sr);
                    }
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                var sls = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide sl in sls)
                {
                    foreach (Shape sr in sl.Shapes)
                    {
                        if (ShapeArranger.GetInstance().IsPictureShape(sr))
                        {
                            shapes.Add(sr);
                        }
                    }
                }
            }
            if (shapes.Count <= 0)
            {
                return;
            }
            // The three-key chord is tested first, so the Ctrl branches below only see Ctrl
            // without both Shift and Alt.
            if (PowerPointHelpers.IsControlPressed() && PowerPointHelpers.IsShiftPressed() && PowerPointHelpers.IsAltPressed())
            {
                ShapeLookup.Clear();
                var items = ShapeArranger.PickFiles(StringTable.GetString2(55914), StringTable.GetString2(365066), true);
                // Files are reused round-robin, so with 2 picked files and 5 shapes the order is
                // 0,1,0,1,0. An empty pick leaves the lookup empty and nothing is filled.
                if (items == null || items.Count <= 0)
                {
                    return;
                }
                for (int i = 0; i < shapes.Count; i++)
                {
                    var id = shapes[i].Id.ToString();
                    // An id already in the lookup gets the loop index appended, so two shapes with
                    // id 5 at positions 0 and 3 become keys 5 and 5_3.
                    ShapeLookup.Add(ShapeLookup.ContainsKey(id) ? id + "_" + i : id, items[i % items.Count]);
                }
            }
            else if (!PowerPointHelpers.IsControlPressed() || (PowerPointHelpers.IsControlPressed() && ShapeLookup.Count <= 0))
            {
                ShapeLookup = FlashExporter.DownloadPictureSet(shapes.Count, key);
            }
            else if (ShapeLookup.Count < shapes.Count)
            {
                var dict = FlashExporter.DownloadPictureSet(shapes.Count - ShapeLookup.Count, key);
                foreach (var kv in dict)
                {
                    ShapeLookup.Add(kv.Key, kv.Value);
                }
            }
            if (ShapeLookup.Count > 0)
            {
                // Bounding by both counts keeps ElementAt inside the lookup when a download
                // returned fewer images than there are shapes.
                for (int i = 0; i < shapes.Count && i < ShapeLookup.Count; i++)
                {
                    var sr = shapes[i];
                    Shape imgShape = null;
                    var sl = PowerPointHelpers.GetOwningSlide(sr);
                    // A shape whose own fill is a visible picture or texture keeps its geometry
                    // and only gets the new image; this test comes first, so such a shape never
                    // reaches the replacement branch.
                    if (sr.Fill.Visible == MsoTriState.msoTrue && (sr.Fill.Type == MsoFillType.msoFillPicture || sr.Fill.Type == MsoFillType.msoFillTextured))
                    {
                        var db = ShapeArranger.GetInstance();
                        var targets = new List<Shape>();
                        targets.Add(sr);
                        db.FillShapesWithPicture(targets, ShapeLookup.ElementAt(i).Value, null, null, false, false);
                        imgShape = sr;
                    }
                    else if (sr.Type == MsoShapeType.msoLinkedPicture || sr.Type == MsoShapeType.msoPicture)
                    {
                        // Other picture shapes get a new cropped picture of the same width and
                        // height at the slide origin, which is handed to ReplaceShape together
                        // with the old shape.
                        imgShape = ShapeArranger.GetInstance().AddCroppedPicture(sl, new PointF(0, 0), new SizeF(sr.Width, sr.Height), ShapeLookup.ElementAt(i).Value);
                        ShapeArranger.GetInstance().ReplaceShape(sr, imgShape, false, true, true, false, true, true, true, false);
                    }
                    else if (sr.HasTextFrame == MsoTriState.msoTrue && sr.TextFrame2.HasText == MsoTriState.msoTrue && sr.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue)
                    {
                        if (sr.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillPicture || sr.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillTextured)
                        {
                            imgShape = sr;
                            imgShape.TextFrame2.TextRange.Font.Fill.UserTextured(ShapeLookup.ElementAt(i).Value);
                            imgShape.TextFrame2.TextRange.Font.Fill.TextureTile = MsoTriState.msoFalse;
                            imgShape.TextFrame2.TextRange.Font.Fill.RotateWithObject = MsoTriState.msoFalse;
                        }
                    }
                    if (imgShape != null)
                    {
                        // Only shapes that were actually changed get tags: the lookup key used, a
                        // fixed marker, and the download key.
                        PowerPointHelpers.SetShapeTag(imgShape, StringTable.GetString2(78644), ShapeLookup.ElementAt(i).Key);
                        PowerPointHelpers.SetShapeTag(imgShape, StringTable.GetString2(72912), StringTable.GetString2(63876));
                        PowerPointHelpers.SetShapeTag(imgShape, StringTable.GetString2(201106), key);
                    }
                }
            }
        }

        /// <summary>
        /// Rotates bounds by one place: each shape takes the position and size of the next and the
        /// last takes the first, so with A, B, C, A gets B's box, B gets C's and C gets A's. A
        /// single shape gets its own box back.
        /// </summary>
        private void SwapShapeBounds(object sender, EventArgs e)
        {
            var shapes = new List<Shape>();
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                var srs = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape sr in srs)
                {
                    shapes.Add(sr);
                }
            }
            else if (PowerPointHelpers.HasSelectedSlides(null))
            {
                var sls = PowerPointHelpers.GetSelectedSlides();
                foreach (Slide sl in sls)
                {
                    foreach (Shape sr in sl.Shapes)
                    {
                        shapes.Add(sr);
                    }
                }
            }
            if (shapes.Count <= 0)
            {
                return;
            }
            // All boxes are read before any shape moves; reading them in the loop would hand the
            // last shape the first shape's new box instead of its old one.
            var rects = new List<RectangleF>();
            foreach (var item in shapes)
            {
                rects.Add(new RectangleF(item.Left, item.Top, item.Width, item.Height));
            }
            for (int i = 0; i < shapes.Count; i++)
            {
                // Aspect lock is switched off so Width and Height can be set independently, then
                // restored to its earlier state.
                var ratio = shapes[i].LockAspectRatio;
                shapes[i].LockAspectRatio = MsoTriState.msoFalse;
                shapes[i].Left = rects[(i + 1) % rects.Count].Left;
                shapes[i].Top = rects[(i + 1) % rects.Count].Top;
                shapes[i].Width = rects[(i + 1) % rects.Count].Width;
                shapes[i].Height = rects[(i + 1) % rects.Count].Height;
                shapes[i].LockAspectRatio = ratio;
            }
        }

        /// <summary>
        /// Splits a user-chosen XML file into one file per matching element inside a new temporary
        /// folder, then builds picture slides from those files at a fixed 320 by 180 size.
        /// </summary>
        private void ImportSlidesFromXml(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = StringTable.GetString2(201200);
            dialog.Multiselect = false;
            dialog.Filter = StringTable.GetString2(201222);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var path = dialog.FileName;
                // The file is read with the system default encoding, and two markers in the raw
                // text are rewritten to the same replacement before parsing.
                var sr = new StreamReader(path, Encoding.Default);
                var s = sr.ReadToEnd().ToString();
                s = s.Replace(StringTable.GetString2(201252), StringTable.GetString2(64570));
                s = s.Replace(StringTable.GetString2(201260), StringTable.GetString2(64570));
                var doc = new EncryptedXmlDocument();
                // The resolver is cleared before LoadXml, so parsing runs without a resolver for
                // external references.
                doc.XmlResolver = null;
                doc.LoadXml(s);
                if (doc != null)
                {
                    var nodeList = doc.GetElementsByTagName(StringTable.GetString2(64226));
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        // The current tick count in the folder name gives repeated imports
                        // different folders unless two run within the same tick.
                        var savePath = PowerPointHelper2.GetTempSubFolder(StringTable.GetString2(201268) + DateTime.Now.Ticks.ToString());
                        var plist = new List<string>();
                        for (int i = 0; i < nodeList.Count; i++)
                        {
                            var n = nodeList[i];
                            if (n is XmlElement)
                            {
                                // An element without the name attribute falls back to the current
                                // tick count and its index as its file name.
                                var tag = DateTime.Now.Ticks.ToString() + "_" + i;
                                if (((XmlElement)n).HasAttribute(StringTable.GetString2(201280)))
                                {
                                    tag = ((XmlElement)n).GetAttribute(StringTable.GetString2(201280));
                                }
                                // A name from the attribute may contain separators or '..'; when
                                // the joined path does not sit directly inside savePath, the
                                // tick-and-index name is used instead.
                                var file = savePath + tag + StringTable.GetString2(201290);
                                if (!IsFileInFolder(savePath, file))
                                {
                                    file = savePath + DateTime.Now.Ticks.ToString() + "_" + i + StringTable.GetString2(201290);
                                }
                                // WriteAllText overwrites, so two elements with the same name
                                // attribute leave only the later one's file on disk, while the
                                // path is added to plist twice.
                                File.WriteAllText(file, n.OuterXml);
                                plist.Add(file);
                            }
                        }
                        // Slides are built only when at least one element was written.
                        if (plist.Count > 0)
                        {
                            ShapeArranger.GetInstance().BuildPictureSlides(plist, new SizeF(320, 180), 60);
                        }
                    }
                }
                sr.Close();
                sr.Dispose();
            }
        }

        /// <summary>
        /// True only when file resolves directly inside basePath: both are made absolute, file must
        /// start with basePath ignoring case, and no separator may follow past basePath's length.
        /// With base C:\t\x\, C:\t\x\a.xml passes, C:\t\x\s\a.xml fails on the separator, and
        /// C:\t\x\..\a.xml fails because it resolves to C:\t\a.xml.
        /// </summary>
        private static bool IsFileInFolder(string basePath, string file)
        {
            var fullBase = Path.GetFullPath(basePath);
            var fullFile = Path.GetFullPath(file);
            return fullFile.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase)
                && fullFile.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, fullBase.Length) < 0;
        }

        /// <summary>
        /// Joins the text of each shape with non-blank text across all slides, each preceded by a
        /// separator string, and puts it on the clipboard; with no such text nothing is copied and
        /// no message appears.
        /// </summary>
        private void CopyShapeText(object sender, EventArgs e)
        {
            var presentation = PowerPointHelpers.GetActivePresentation();
            var collectedText = "";
            foreach (Slide sl in presentation.Slides)
            {
                foreach (Shape shape in sl.Shapes)
                {
                    if (ShapeArranger.GetInstance().HasNonBlankText(shape))
                    {
                        // The separator goes in front of each text, so the copied string starts
                        // with one, which is why PasteShapeText drops an empty first piece.
                        collectedText += StringTable.GetString2(365086) + shape.TextFrame2.TextRange.Text;
                    }
                }
            }
            if (string.IsNullOrEmpty(collectedText))
            {
                return;
            }
            Clipboard.SetText(collectedText);
            MessageDisplay.Show2(StringTable.GetString2(365096), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.NotifyPopup, "", false);
        }

        /// <summary>
        /// Writes clipboard pieces back into shapes with non-blank text, in the same slide and
        /// shape order CopyShapeText uses; the confirmation message appears even when the clipboard
        /// holds no text.
        /// </summary>
        private void PasteShapeText(object sender, EventArgs e)
        {
            var presentation = PowerPointHelpers.GetActivePresentation();
            var clipboardText = Clipboard.GetText();
            if (!string.IsNullOrEmpty(clipboardText))
            {
                clipboardText = clipboardText.Replace(StringTable.GetString2(56770), "");
                // Any '+' inside a shape's own text also starts a new piece. The pieces "", "a",
                // "b" become "a", "b"; a text without '+' gives one piece that goes to every
                // shape.
                var ts = clipboardText.Split(new[] { '+' });
                if (ts.Length > 1 && ts[0].Length == 0)
                {
                    ts = ts.Skip(1).ToArray();
                }
                // With 2 pieces and 5 shapes that have text, the shapes receive pieces 0, 1, 0, 1,
                // 0.
                var count = 0;
                foreach (Slide sl in presentation.Slides)
                {
                    foreach (Shape shape in sl.Shapes)
                    {
                        if (ShapeArranger.GetInstance().HasNonBlankText(shape))
                        {
                            // Texts are handed out in slide and shape order and wrap around when
                            // there are fewer pieces than shapes. Because the copied text begins
                            // with a separator, an empty first piece is dropped after the split.
                            ShapeArranger.GetInstance().FitTextToShape(shape, ts[count++ % ts.Length], 0, false, true, null, false, true);
                        }
                    }
                }
            }
            MessageDisplay.Show2(StringTable.GetString2(365118), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.NotifyPopup, "", false);
        }

        /// <summary>
        /// For each selected shape, rewrites every tag value containing one marker string so that
        /// marker becomes another; tags without it stay as they are and shapes without tags are
        /// skipped.
        /// </summary>
        private void ReplaceTaggedText(object sender, EventArgs e)
        {
            var shapes = new List<Shape>();
            PowerPointHelpers.CollectSelectedShapesOut(out shapes);
            if (shapes.Count > 0)
            {
                foreach (var shape in shapes)
                {
                    var dic = PowerPointHelpers.GetShapeTags(shape);
                    if (dic != null && dic.Count > 0)
                    {
                        foreach (var kv in dic)
                        {
                            if (kv.Value.Contains(StringTable.GetString2(365142)))
                            {
                                PowerPointHelpers.SetShapeTag(shape, kv.Key, kv.Value.Replace(StringTable.GetString2(365142), StringTable.GetString2(365150)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container when managed resources are being released,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
