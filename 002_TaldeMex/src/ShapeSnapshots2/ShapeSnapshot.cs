/*
 * Records the state of a set of PowerPoint shapes as a numbered snapshot that can be compared with
 * the one before it, drawn as one slide-sized picture, and written back to the shapes. TryCreate
 * builds each snapshot from a shape list, with one ShapeTracker per shape Id, and refuses one when
 * the shape set differs from its predecessor or, unless allowed, when nothing changed. GetImage
 * renders lazily through RenderShapes and caches the bitmap, which ReleaseImage,
 * RemoveInaccessibleShapes and the finalizer dispose.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using SyvoMex;
using ShapeAnimation2;
using PowerPointClipboard;
using PowerPointTools2;

namespace ShapeSnapshots2
{
    /// <summary>
    /// One step in a chain of snapshots: the shapes, their trackers keyed by Id string, a cached
    /// image and timing values.
    /// </summary>
    internal class ShapeSnapshot
    {
        /// <summary>
        /// Zero for a snapshot made without a predecessor, otherwise the predecessor's index plus
        /// one.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Guards the lazy render in GetImage so two threads do not both render and overwrite the
        /// cache.
        /// </summary>
        private object syncRoot;
        /// <summary>
        /// Null until GetImage first runs, and again after ReleaseImage or
        /// RemoveInaccessibleShapes.
        /// </summary>
        private System.Drawing.Image image = null;
        private List<Shape> shapes;
        /// <summary>
        /// Stays null on a snapshot made with the constructor until TryCreate assigns it.
        /// </summary>
        private Dictionary<string, ShapeTracker> trackers;
        /// <summary>
        /// Timing values are only stored and read through their accessors, apart from duration,
        /// which CopyFrom also copies.
        /// </summary>
        private long startTime = 0;
        private long endTime = 0;
        private long duration = 0;
        private long delay = 0;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~ShapeSnapshot()
        {
            // Frees the bitmap's GDI+ resources if the owner never called ReleaseImage.
            this.ReleaseImage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReleaseImage()
        {
            if (image != null)
            {
                image.Dispose();
                // Nulling after Dispose makes a repeated release a no-op and lets GetImage render
                // again.
                image = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.Dictionary<string,ShapeTracker> GetTrackers()
        {
            return trackers;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetStartTime()
        {
            return startTime;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetStartTime(long value)
        {
            startTime = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetEndTime()
        {
            return endTime;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEndTime(long value)
        {
            endTime = value;
        }

        public long Duration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return duration; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { duration = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetDelay()
        {
            return delay;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDelay(long value)
        {
            delay = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetIndex()
        {
            return index;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetIndex(int value)
        {
            index = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Drawing.Image GetImage()
        {
            // Rendering exports every shape to disk, so it runs once and the result is reused
            // until released.
            lock (syncRoot)
            {
                if (image == null)
                {
                    image = RenderShapes(shapes);
                }
            }
            return image;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BaseResult TryCreate(List<Shape> shapeList, ShapeSnapshot previous, out ShapeSnapshot snapshot, bool allowUnchanged=false)
        {
            // Starts as success; each check below may replace it with a failure, and later checks
            // run only while it is still a success.
            BaseResult result = (BaseResult)true;
            snapshot = null;
            // A null or empty list fails at once and leaves snapshot null.
            if (shapeList != null && shapeList.Count > 0)
            {
                int nextIndex = 0;
                Dictionary<string, ShapeTracker> newTrackers = new Dictionary<string, ShapeTracker>();
                bool changed;
                if (previous != null)
                {
                    changed = false;
                    // For example, a predecessor tracking three shapes and a list of four fails
                    // here before any shape is compared.
                    if (shapeList.Count != previous.trackers.Keys.Count)
                    {
                        result = new BaseResult(false, "9Ud34dF7F3x3f4");
                    }

                    if ((bool)result)
                    {
                        {
                            // Each accessible shape needs an Id the predecessor already tracks, or
                            // the loop stops with a failure; inaccessible shapes are skipped and
                            // get no tracker.
                            foreach (Shape shape in shapeList)
                            {
                                if (PowerPointHelpers.IsShapeAccessible(shape))
                                {
                                    string id = shape.Id.ToString();
                                    if (!previous.trackers.ContainsKey(id))
                                    {
                                        result = new BaseResult(false, "9Ud34dF7F3x3f4");
                                        break;
                                    }
                                    ShapeTracker previousTracker = previous.trackers[id];
                                    ShapeTracker tracker = new ShapeTracker(shape);
                                    // After the first difference, later shapes still get trackers
                                    // but are no longer compared.
                                    if (!changed)
                                    {
                                        changed = !previousTracker.MatchesSnapshot(tracker);
                                    }
                                    // Add throws if two shapes in the list share an Id.
                                    newTrackers.Add(id, tracker);
                                }
                            }
                        }
                    }

                    // With no difference found the snapshot is refused unless allowUnchanged is
                    // set, so the chain grows only when some shape changed.
                    if ((bool)result && !changed && !allowUnchanged)
                    {
                        result = new BaseResult(false, "l9GspKbPPcFrvxVjbQX");
                    }

                    nextIndex = previous.index + 1;
                }
                else
                {
                    // Without a predecessor every shape is tracked, with no accessibility check,
                    // and the index stays zero.
                    foreach (Shape shape in shapeList)
                    {
                        ShapeTracker tracker = new ShapeTracker(shape);
                        newTrackers.Add(shape.Id.ToString(), tracker);
                    }
                }

                if ((bool)result)
                {
                    snapshot = new ShapeSnapshot();
                    snapshot.shapes = new List<Shape>();
                    // A new list, so later changes to the caller's list and
                    // RemoveInaccessibleShapes here do not affect each other.
                    snapshot.shapes.AddRange(shapeList);
                    snapshot.trackers = newTrackers;
                    snapshot.index = nextIndex;
                }
            }
            else
            {
                result = new BaseResult(false, "UZ6JbSApnE6gps72vQ2");
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Image RenderShapes(System.Collections.Generic.List<Shape> shapeList)
        {
            // A GUID-named temp folder keeps files from different calls apart; each PNG also gets
            // its own GUID name.
            string tempDir = System.IO.Path.GetTempPath() + System.Guid.NewGuid().ToString("N") + @"\";
            PathHelper.DirectoryCreate(tempDir);
            System.Collections.Generic.Dictionary<string, string> imagePaths = new System.Collections.Generic.Dictionary<string, string>();
            System.Collections.Generic.Dictionary<string, System.Drawing.RectangleF> bounds = new System.Collections.Generic.Dictionary<string, System.Drawing.RectangleF>();
            {
                foreach (Shape shape in shapeList)
                {
                    string id = shape.Id.ToString();
                    string imagePath = tempDir + System.Guid.NewGuid().ToString("N") + ".png";
                    try
                    {
                        HRESULT hr = PowerPointHelper2.ExportShape(shape, imagePath, true, 0, 0);
                        // A shape is kept only if export returned S_OK, its Id is not yet taken
                        // and the file exists; any other outcome, including an exception caught
                        // below, drops just that shape.
                        if (hr == HRESULT.S_OK && !imagePaths.ContainsKey(id) && System.IO.File.Exists(imagePath))
                        {
                            imagePaths.Add(id, imagePath);
                            // Position and size in slide units are used unchanged as pixel
                            // coordinates on the bitmap.
                            bounds.Add(id, new System.Drawing.RectangleF(shape.Left, shape.Top, shape.Width, shape.Height));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            System.Drawing.SizeF slideSize = PowerPointHelpers.GetSlideSize();
            // Slide size truncated to whole pixels; on a 960 by 540 slide, a shape at Left 100,
            // Top 50, Width 200, Height 80 fills pixels 100 to 300 across and 50 to 130 down.
            System.Drawing.Image result = new System.Drawing.Bitmap((int)slideSize.Width, (int)slideSize.Height);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result))
            {
                // White fill so areas without shapes are not transparent.
                graphics.FillRectangle(System.Drawing.Brushes.White, 0, 0, result.Width, result.Height);
                foreach (string id in imagePaths.Keys)
                {
                    if (bounds.ContainsKey(id))
                    {
                        // Disposing each loaded image before the folder is deleted matters because
                        // Image.FromFile keeps its file open while the image lives.
                        using (System.Drawing.Image shapeImage = System.Drawing.Image.FromFile(imagePaths[id]))
                        {
                            graphics.DrawImage(shapeImage, bounds[id]);
                        }
                    }
                }
            }
            try
            {
                // A failed cleanup is ignored so the finished picture is still returned.
                PathHelper.DirectoryDelete(tempDir, true);
            }
            catch
            {
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CopyFrom(ShapeSnapshot source)
        {
            // Each snapshot gets its own image copy to dispose; trackers are cloned one by one,
            // while index, shapes, start and end times and delay are not copied.
            image = source.image != null ? (source.image.Clone() as System.Drawing.Image) : null;
            trackers.Clear();
            foreach (string key in source.trackers.Keys)
            {
                trackers.Add(key, source.trackers[key].CloneTracker());
            }
            duration = source.duration;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveInaccessibleShapes()
        {
            // Shapes are gathered first and removed afterwards because a List cannot change while
            // foreach enumerates it.
            System.Collections.Generic.List<Shape> removedShapes = new System.Collections.Generic.List<Shape>();
            {
                foreach (Shape shape in shapes)
                {
                    if (!PowerPointHelpers.IsShapeAccessible(shape))
                    {
                        removedShapes.Add(shape);
                    }
                }
            }
            // When every shape is still accessible nothing changes and the cached image is kept.
            if (removedShapes.Count > 0)
            {
                {
                    foreach (Shape shape in removedShapes)
                    {
                        shapes.Remove(shape);
                    }
                }
                System.Collections.Generic.List<string> removedKeys = new System.Collections.Generic.List<string>();
                {
                    foreach (string key in trackers.Keys)
                    {
                        // Trackers are tested through their own Shape reference, not matched
                        // against the removed list.
                        if (!PowerPointHelpers.IsShapeAccessible(trackers[key].Shape))
                        {
                            removedKeys.Add(key);
                        }
                    }
                }
                {
                    foreach (string key in removedKeys)
                    {
                        trackers.Remove(key);
                    }
                }
                // The cache shows shapes that are gone, so it is dropped and the next GetImage
                // renders only the remaining ones.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyAll()
        {
            {
                foreach (ShapeTracker tracker in trackers.Values)
                {
                    // Writes each tracker's recorded state back to its shape.
                    tracker.ApplySnapshot();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShapeSnapshot()
        {
            // trackers is left null here; TryCreate sets it.
            syncRoot = new object();
            shapes = new List<Shape>();
        }
    }
}
