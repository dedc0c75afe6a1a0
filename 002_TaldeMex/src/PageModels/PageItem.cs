/*
 * Holds one list entry: its text, an index, two points and a selected flag, with ToString
 * returning the text so the item shows its label wherever it is converted to a string. The panel
 * draws Text and uses the selected flag as the row's checkbox state; it does not read Index,
 * location or anchor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
namespace PageModels
{
    class PageItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Text;
        }
        string text;
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { text = value; }
        }

        int index;
        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return index; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { index = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF GetLocation()
        {
            return this.location;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLocation(PointF value)
        {
            this.location = value;
        }
        PointF location;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF GetAnchor()
        {
            return this.anchor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAnchor(PointF value)
        {
            this.anchor = value;
        }
        PointF anchor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSelected()
        {
            return this.selected;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelected(bool value)
        {
            this.selected = value;
        }
        /// <summary>
        /// Checked state toggled by the panel's checkbox clicks; separate from the panel's selected
        /// row.
        /// </summary>
        bool selected;
    }
}
