/*
 * Data for one shape: a PowerPoint Shape reference, position, sizes, stacking order, color, text,
 * selection state, tag and level.
 */
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;

namespace PresentationShapes
{
	internal class ShapeItem
	{
		public Size Size;

		public Size MaxSize;

		public int Left;

		public int Top;

		public int ZOrder;

		public Color Color;

		public string Text;

		public bool IsSelected;

		public Shape Shape;

		public string Tag;

		public int Level;

		/// <summary>
		/// Tag starts empty rather than null, and Level starts at 1.
		/// </summary>
		public ShapeItem()
		{
			this.Tag = "";
			this.Level = 1;
		}
	}
}
