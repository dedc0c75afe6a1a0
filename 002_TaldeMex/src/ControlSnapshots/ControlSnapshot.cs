/*
 * Holds a control with a floating-point position and a per-step offset; Reset puts the position at
 * the control's client origin and zeroes the step, and each Advance then moves the position by one
 * step.
 */
using System.Drawing;
using System.Windows.Forms;
using TabSlideHost;

namespace ControlSnapshots
{
    internal class ControlSnapshot
    {
        public PointF Position;

        public PointF Step;

        private Control control;

        public Control GetControl()
        {
            return control;
        }

        private void SetControl(Control value)
        {
            control = value;
        }

        public ControlSnapshot(Control value)
        {
            SetControl(value);
        }

        public void Reset()
        {
            Step = new PointF(0, 0);
            // ClientRectangle always starts at (0, 0) in Windows Forms, so this places the
            // position at the origin; a null control from the constructor throws here.
            Position = new PointF(GetControl().ClientRectangle.X, GetControl().ClientRectangle.Y);
        }

        /// <summary>
        /// Example: with Step (20, 0) and Position (0, 0), three calls give (60, 0); the in-place
        /// += works only because Position is a field and not a property.
        /// </summary>
        public void Advance()
        {
            Position.X += Step.X;
            Position.Y += Step.Y;
        }
    }
}
