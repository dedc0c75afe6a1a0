using System.Drawing.Drawing2D;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace CCWin {
	public static class GraphicsPathHelper
	{
		/// <summary>
		/// Builds a closed outline of rect with the corners chosen by style rounded. radius is
		/// passed as arc width and height, so it acts as the corner's diameter: radius 8 gives a
		/// 4-pixel curve. A style not listed gives an empty path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			// With correction, the right and bottom edges move in by one pixel. A 10-wide rect at
			// X 0 ends at x 9 instead of 10, which keeps a drawn outline inside the rect's pixels.
			int inset = (correction ? 1 : 0);
			RoundStyle roundStyle = style;
			switch (roundStyle)
			{
			case RoundStyle.None:
				// Square corners ignore both radius and correction.
				graphicsPath.AddRectangle(rect);
				break;
			case RoundStyle.All:
				// Arcs run clockwise from the top-left corner. GDI+ joins consecutive segments
				// with straight edges.
				graphicsPath.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Y, radius, radius, 270f, 90f);
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Bottom - radius - inset, radius, radius, 0f, 90f);
				graphicsPath.AddArc(rect.X, rect.Bottom - radius - inset, radius, radius, 90f, 90f);
				break;
			case RoundStyle.Left:
				graphicsPath.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
				graphicsPath.AddLine(rect.Right - inset, rect.Y, rect.Right - inset, rect.Bottom - inset);
				graphicsPath.AddArc(rect.X, rect.Bottom - radius - inset, radius, radius, 90f, 90f);
				break;
			case RoundStyle.Right:
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Y, radius, radius, 270f, 90f);
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Bottom - radius - inset, radius, radius, 0f, 90f);
				graphicsPath.AddLine(rect.X, rect.Bottom - inset, rect.X, rect.Y);
				break;
			case RoundStyle.Top:
				graphicsPath.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Y, radius, radius, 270f, 90f);
				graphicsPath.AddLine(rect.Right - inset, rect.Bottom - inset, rect.X, rect.Bottom - inset);
				break;
			case RoundStyle.Bottom:
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Bottom - radius - inset, radius, radius, 0f, 90f);
				graphicsPath.AddArc(rect.X, rect.Bottom - radius - inset, radius, radius, 90f, 90f);
				graphicsPath.AddLine(rect.X, rect.Y, rect.Right - inset, rect.Y);
				break;
			case RoundStyle.BottomLeft:
				graphicsPath.AddArc(rect.X, rect.Bottom - radius - inset, radius, radius, 90f, 90f);
				graphicsPath.AddLine(rect.X, rect.Y, rect.Right - inset, rect.Y);
				graphicsPath.AddLine(rect.Right - inset, rect.Y, rect.Right - inset, rect.Bottom - inset);
				break;
			case RoundStyle.BottomRight:
				graphicsPath.AddArc(rect.Right - radius - inset, rect.Bottom - radius - inset, radius, radius, 0f, 90f);
				graphicsPath.AddLine(rect.X, rect.Bottom - inset, rect.X, rect.Y);
				graphicsPath.AddLine(rect.X, rect.Y, rect.Right - inset, rect.Y);
				break;
			}
			// Closing adds the final edge back to the first point, which the cases with only one
			// added line depend on.
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
