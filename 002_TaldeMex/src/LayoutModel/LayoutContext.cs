/*
 * Holds the settings a gallery animation reads: the large frame rectangle, the list of thumbnail
 * slots, the arrange mode and the flow direction, each read and written through a pair of get and
 * set methods.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LayoutModel
{
    internal partial class LayoutContext
    {
        private RectangleF frame;
        private List<RectangleF> slots;
        private LayoutContext.ArrangeMode mode;
        private LayoutContext.FlowDirection flow;

        public LayoutContext()
        {
            // The slot list starts empty, so callers can add slots through Slots() without first
            // calling SetSlots.
            slots = new List<RectangleF>();
        }

        public RectangleF Frame()
        {
            return frame;
        }

        public void SetFrame(RectangleF value)
        {
            frame = value;
        }
        public LayoutContext.ArrangeMode Mode() { return mode; }
        public void SetMode(LayoutContext.ArrangeMode value) { mode = value; }
        public LayoutContext.FlowDirection Flow() { return flow; }
        public void SetFlow(LayoutContext.FlowDirection value) { flow = value; }
        public List<RectangleF> Slots() { return slots; }
        public void SetSlots(List<RectangleF> value) { slots = value; }
    }
}
