/*
 * Captures a PowerPoint shape as a slide-sized white bitmap with the shape drawn at its slide
 * position, together with a ShapeTracker for that shape and offset and end-time values. Building
 * from a Shape creates the tracker and can render at once, while Refresh asks the tracker whether
 * the shape changed and re-renders only then. Rendering goes through a temporary PNG export whose
 * path is kept so the next render or the finalizer can delete it. Detach and the comparison
 * methods hand their work to the tracker.
 */
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using ShapeAnimation2;
using System;
using System.Drawing;
using System.IO;

namespace ShapeSnapshots
{
    class ShapeSnapshot
    {
        public ShapeTracker Source;

        public float OffsetX;

        public float OffsetY;

        public float EndTime;

        public Image Picture;

        private string tempFilePath;

        /// <summary>
        /// Cleanup runs only when a picture exists, and a failed delete is ignored; since clones
        /// share tempFilePath, whichever copy is finalized first removes the file for all of them.
        /// </summary>
        ~ShapeSnapshot()
        {
            if (Picture != null)
            {
                Picture.Dispose();

                try
                {
                    if (File.Exists(tempFilePath))
                    {
                        File.Delete(tempFilePath);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The flag b chooses whether to render immediately; any exception from tracking or
        /// rendering is swallowed, which can leave Source or Picture unset.
        /// </summary>
        public ShapeSnapshot(Shape a, bool b = true)
        {
            if (a != null)
            {
                try
                {
                    Source = new ShapeTracker(a);

                    if (b)
                    {
                        RenderPicture();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// A null tracker leaves every field at its default, so offsets and end time stay zero.
        /// </summary>
        public ShapeSnapshot(ShapeTracker a, float b, float c, float d)
        {
            if (a != null)
            {
                Source = a;
                OffsetX = b;
                OffsetY = c;
                EndTime = d;
            }
        }

        public void Detach()
        {
            Source.ApplySnapshot();
        }

        public ShapeSnapshot Clone()
        {
            // A null shape makes the constructor do nothing, so no render happens before the
            // fields are copied over.
            ShapeSnapshot a = new ShapeSnapshot((Shape)null, true);
            a.Source = Source.CloneTracker();
            a.OffsetX = OffsetX;
            a.OffsetY = OffsetY;
            a.EndTime = EndTime;
            // The clone gets its own copy of the Image and shares the temp path with this
            // snapshot.
            a.Picture = Picture == null ? null : (Image)Picture.Clone();
            a.tempFilePath = tempFilePath;
            return a;
        }

        public void RenderPicture()
        {
            if (Picture != null)
            {
                try
                {
                    if (File.Exists(tempFilePath))
                    {
                        File.Delete(tempFilePath);
                    }
                }
                catch { }

                Picture = null;
            }

            var a = PowerPointHelpers.GetSlideSize();
            // The bitmap size truncates the slide size, so 960.7 by 540.2 gives 960 by 540.
            Picture = new Bitmap((int)a.Width, (int)a.Height);
            ((System.Drawing.Bitmap)Picture).SetResolution(120f, 120f);
            var b = Graphics.FromImage(Picture);
            b.Clear(Color.White);
            RectangleF c = new RectangleF(0f, 0f, a.Width, a.Height);
            RectangleF d = new RectangleF(Source.Shape.Left, Source.Shape.Top, Source.Shape.Width, Source.Shape.Height);

            // A shape lying wholly off the slide skips the export, leaving a plain white picture
            // and tempFilePath at its old value.
            if (c.IntersectsWith(d))
            {
                var e = Path.GetTempPath();
                // The tick count makes each export file name distinct across calls.
                var f = e + "pa-" + DateTimeOffset.Now.Ticks + ".png";
                PowerPointHelper2.ExportShape(Source.Shape, f, true, 0, 0);
                using (var image = Image.FromFile(f))
                {
                    b.DrawImage(image, Source.Shape.Left, Source.Shape.Top);
                }
                tempFilePath = f;
            }
        }

        public bool Refresh()
        {
            bool a = false;
            // Re-rendering happens only when the tracker reports a change, and the result tells
            // the caller whether it did.
            a |= Source.RefreshIfChanged();

            if (a)
            {
                RenderPicture();
            }

            return a;
        }

        public bool SameSourceAs(ShapeSnapshot a)
        {
            return Source.MatchesSnapshot(a.Source);
        }

        public bool SamePropertyAs(ShapeSnapshot a, FrameInfoPropType b)
        {
            return Source.MatchesProperty(a.Source, b);
        }
    }
}
