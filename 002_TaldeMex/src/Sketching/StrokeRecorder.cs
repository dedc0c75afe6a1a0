/*
 * Holds one stroke as a path command and an ordered list of points, with points appended one at a
 * time after construction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using MotionPathEditing;

namespace Sketching
{
    internal class StrokeRecorder
    {
        #region Fields

        public MotionPathEditor.PathCommand Style;

        public List<PointF> Points;

        public bool IsComplete;

        public object Tag;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StrokeRecorder(MotionPathEditor.PathCommand style, List<PointF> points)
        {
            this.Style = style;
            // Stores the given list itself rather than a copy, so the caller shares it; null is
            // accepted here.
            this.Points = points;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPoint(PointF point)
        {
            // If the list was null, a new one is created on the first add.
            if ( this.Points == null)
            {
                this.Points = new List<PointF>();
            }
            this.Points.Add(point);
        }

        #endregion
    }
}
