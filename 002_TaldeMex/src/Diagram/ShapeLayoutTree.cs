/*
 * Holds shape attributes, builds a tree of layout nodes over those shapes, and tracks a set of
 * occupied rectangles for placement tests. UpdateBounds walks the node tree bottom-up so each
 * node's Bounds covers its own shape and every descendant. The same pass sets Level, so it must
 * run before DrawTree, which picks a pen from the list by Level. BoundingRegion keeps a list of
 * rectangles plus a running extent, and tests new rectangles against that list. Both drawing paths
 * load an existing image file if there is one, draw on top of it and write it back to the same
 * path, so repeated calls layer their output into one picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace Diagram
{
	/// <summary>
	/// Plain attribute holder with no logic of its own; the layout code here reads only GetBounds
	/// from it.
	/// </summary>
	internal class Shape2
	{
		private int layer = 0;
		private int order = 0;
		private int priority = 0;
		private bool visible = false;
		private int group = 0;
		private int shapeType = 0;
		private int index = 0;
		private bool locked = false;
		private bool selected = false;
		private bool hidden = false;
		private RectangleF shapeRect;
		/// <summary>
		/// Rectangle that LayoutNode uses both for its extent and as the filled area in DrawTree;
		/// ShapeRect is a separate value that the layout code does not read.
		/// </summary>
		private RectangleF bounds;
		private RectangleF textBounds;
		private string fontName = "微软雅黑";
		private bool bold = false;
		private float fontSize = 28;
		private float rotation = 0;
		private bool filled = false;
		private bool outlined = false;
		private string text = "";
		public int GetLayer()
		{
			return layer;
		}
		public void SetLayer(int value)
		{
			layer = value;
		}
		public int GetOrder()
		{
			return order;
		}
		public void SetOrder(int value)
		{
			order = value;
		}
		public int GetPriority()
		{
			return priority;
		}
		public void SetPriority(int value)
		{
			priority = value;
		}
		public bool GetVisible()
		{
			return visible;
		}
		public void SetVisible(bool value)
		{
			visible = value;
		}
		public int GetGroup()
		{
			return group;
		}
		public void SetGroup(int value)
		{
			group = value;
		}
		public int ShapeType
		{
			get
			{
				return shapeType;
			}
			set
			{
				shapeType = value;
			}
		}
		public int GetIndex()
		{
			return index;
		}
		public void SetIndex(int value)
		{
			index = value;
		}
		public bool GetLocked()
		{
			return locked;
		}
		public void SetLocked(bool value)
		{
			locked = value;
		}
		public bool GetSelected()
		{
			return selected;
		}
		public void SetSelected(bool value)
		{
			selected = value;
		}
		public bool GetHidden()
		{
			return hidden;
		}
		public void SetHidden(bool value)
		{
			hidden = value;
		}
		public RectangleF ShapeRect
		{
			get
			{
				return shapeRect;
			}
			set
			{
				shapeRect = value;
			}
		}
		public RectangleF GetBounds()
		{
			return bounds;
		}
		public void SetBounds(RectangleF value)
		{
			bounds = value;
		}
		public RectangleF GetTextBounds()
		{
			return textBounds;
		}
		public void SetTextBounds(RectangleF value)
		{
			textBounds = value;
		}
		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}
		public bool GetBold()
		{
			return bold;
		}
		public void SetBold(bool value)
		{
			bold = value;
		}
		public float GetFontSize()
		{
			return fontSize;
		}
		public void SetFontSize(float value)
		{
			fontSize = value;
		}
		public float Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}
		public bool GetFilled()
		{
			return filled;
		}
		public void SetFilled(bool value)
		{
			filled = value;
		}
		public bool GetOutlined()
		{
			return outlined;
		}
		public void SetOutlined(bool value)
		{
			outlined = value;
		}
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
	}
}
namespace Layout4
{
	using Diagram;
	/// <summary>
	/// Bounds and ChildBounds stay Empty until UpdateBounds has run on this node or on an ancestor.
	/// </summary>
	internal class LayoutNode
	{
		public List<LayoutNode> Children;
		public int Level;
		public string Label;
		public Shape2 OwnerShape;
		public RectangleF Bounds = RectangleF.Empty;
		public RectangleF ChildBounds = RectangleF.Empty;
		/// <summary>
		/// Level is not set here and stays 0 until UpdateBounds runs; shape must be non-null,
		/// because UpdateBounds and DrawTree both read its bounds.
		/// </summary>
		public LayoutNode(Shape2 shape, string label)
		{
			Children = new List<LayoutNode>();
			OwnerShape = shape;
			Label = label;
		}
		/// <summary>
		/// Children are updated first, depth-first, so each child's Bounds is current before the
		/// parent merges it. Example: shape (0,0,10,10) with one child whose Bounds are (20,5,5,5)
		/// gives Bounds (0,0,25,10) and ChildBounds (20,5,5,5).
		/// </summary>
		public void UpdateBounds(int level = 0)
		{
			float left = OwnerShape.GetBounds().Left;
			float right = OwnerShape.GetBounds().Right;
			float top = OwnerShape.GetBounds().Top;
			float bottom = OwnerShape.GetBounds().Bottom;
			float childLeft = 0f;
			float childRight = 0f;
			float childTop = 0f;
			float childBottom = 0f;
			if (Children != null && Children.Count > 0)
			{
				foreach (LayoutNode item in Children)
				{
					item.UpdateBounds(level + 1);
					RectangleF itemBounds = item.Bounds;
					// The first child's rectangle seeds the child extent, so the zero starting
					// values cannot stretch ChildBounds toward the origin.
					if (Children.IndexOf(item) == 0)
					{
						childLeft = itemBounds.Left;
						childRight = itemBounds.Right;
						childTop = itemBounds.Top;
						childBottom = itemBounds.Bottom;
					}
					left = Math.Min(left, itemBounds.Left);
					right = Math.Max(right, itemBounds.Right);
					top = Math.Min(top, itemBounds.Top);
					bottom = Math.Max(bottom, itemBounds.Bottom);
					childLeft = Math.Min(childLeft, itemBounds.Left);
					childRight = Math.Max(childRight, itemBounds.Right);
					childTop = Math.Min(childTop, itemBounds.Top);
					childBottom = Math.Max(childBottom, itemBounds.Bottom);
				}
			}
			// A leaf gets an Empty ChildBounds, while its Bounds is just its shape's rectangle.
			ChildBounds = ((Children != null && Children.Count > 0) ? new RectangleF(childLeft, childTop, childRight - childLeft, childBottom
				- childTop) : Rectangle.Empty);
			Bounds = new RectangleF(left, top, right - left, bottom - top);
			// Depth comes from the recursion argument; a root called with the default gets Level
			// 0.
			Level = level;
		}
		/// <summary>
		/// Nothing is drawn if Bounds is still Empty or the path is empty. A null pen list is
		/// replaced by a new one and handed back through ref, so later calls reuse the same level
		/// colors.
		/// </summary>
		public void RenderToFile(string path, ref List<Pen> pens, SizeF size)
		{
			if (Bounds == RectangleF.Empty || string.IsNullOrEmpty(path))
			{
				return;
			}
			Bitmap bitmap = null;
			if (pens == null)
			{
				pens = new List<Pen>();
			}
			bool isNew = false;
			if (File.Exists(path))
			{
				// The image is copied into a new Bitmap and disposed, so the file is released
				// before it is deleted and saved again below.
				Image image = Image.FromFile(path);
				bitmap = new Bitmap(image);
				image.Dispose();
			}
			else
			{
				// A new canvas is 50 pixels wider and taller than the given size.
				bitmap = new Bitmap((int)size.Width + 50, (int)size.Height + 50);
				isNew = true;
			}
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				if (isNew)
				{
					g.Clear(Color.White);
				}
				DrawTree(g, ref pens, size);
				g.Dispose();
				File.Delete(path);
				bitmap.Save(path);
			}
		}
		/// <summary>
		/// Missing pens are created up to this node's Level, and each new pen also draws a legend
		/// swatch at the left. Pen index k sits at y = 10 + (k+1)*25, so the first pen's swatch is
		/// at y 35, labelled "1".
		/// </summary>
		public void DrawTree(Graphics graphics, ref List<Pen> pens, SizeF size)
		{
			int level = Level;
			if (pens.Count <= level)
			{
				// Seeding from a new Guid's hash gives a different color sequence on each call.
				Random random = new Random(Guid.NewGuid().GetHashCode());
				Font font = new Font(SystemFonts.DefaultFont.FontFamily, 15f);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				while (pens.Count <= level)
				{
					int red = random.Next(256);
					int green = random.Next(256);
					int blue = random.Next(256);
					// Light candidates are rejected and the loop draws again. For example,
					// (200,200,150) sums to 550 and is skipped.
					if (red + green + blue <= 500)
					{
						Color color = Color.FromArgb(red, green, blue);
						Pen pen = new Pen(color);
						pen.Width = 2f;
						pens.Add(pen);
						int penIndex = pens.Count - 1;
						Rectangle rectangle = new Rectangle(10, 10 + (penIndex + 1) * 25, 40,
							20);
						graphics.FillRectangle(new SolidBrush(color), rectangle);
						graphics.DrawRectangle(pen, rectangle);
						graphics.DrawString((penIndex + 1).ToString(), font, Brushes.White, rectangle, stringFormat);
					}
				}
			}
			// The shape's own rectangle is filled with the level color at alpha 100 so it stays
			// see-through. The whole subtree's Bounds is outlined with the opaque pen.
			Color color2 = pens[level].Color;
			color2 = Color.FromArgb(100, color2.R, color2.G, color2.B);
			graphics.FillRectangle(new SolidBrush(color2), OwnerShape.GetBounds());
			graphics.DrawRectangle(pens[level], Bounds.Left, Bounds.Top, Bounds.Width, Bounds
				.Height);
			if (Children != null)
			{
				foreach (LayoutNode item in Children)
				{
					// Children draw after their parent, on top of it, and share the pen list,
					// which grows when a deeper Level first appears.
					item.DrawTree(graphics, ref pens, size);
				}
			}
		}
	}
}
namespace Packing
{
	/// <summary>
	/// A set of rectangles with a running outer extent; the property setters change the extent
	/// without touching the list.
	/// </summary>
	internal class BoundingRegion
	{
		/// <summary>
		/// Extent fields start at 0 for the parameterless constructor and only take real values
		/// once a rectangle is added.
		/// </summary>
		private float left;
		private float top;
		private float right;
		private float bottom;
		private List<RectangleF> rects;
		public float Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}
		public float Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}
		public float Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}
		public float Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}
		public BoundingRegion()
		{
			rects = new List<RectangleF>();
		}
		public BoundingRegion(RectangleF rect)
		{
			rects = new List<RectangleF>();
			AddRect(rect, true);
		}
		/// <summary>
		/// When only one rectangle is stored, the extent is copied from it, which replaces the zero
		/// defaults. Otherwise it grows to include rect. Example: an extent of (0,0)-(10,10) plus
		/// (5,5,20,3) moves Right to 25.
		/// </summary>
		private void UpdateExtent(RectangleF rect)
		{
			if (rects.Count == 1)
			{
				left = rects[0].Left;
				top = rects[0].Top;
				right = rects[0].Right;
				bottom = rects[0].Bottom;
			}
			else
			{
				left = Math.Min(left, rect.Left);
				top = Math.Min(top, rect.Top);
				right = Math.Max(right, rect.Right);
				bottom = Math.Max(bottom, rect.Bottom);
			}
		}
		/// <summary>
		/// The test rectangle is grown by 1 on each side so that rectangles touching within one
		/// unit count as overlapping. Corner containment is checked in both directions, along with
		/// any other intersection such as two rectangles crossing.
		/// </summary>
		public bool Overlaps(RectangleF rect)
		{
			bool result = false;
			RectangleF rectangleF = new RectangleF(rect.Left, rect.Top, rect.Width, rect.Height);
			rectangleF.Inflate(1f, 1f);
			foreach (RectangleF item in rects)
			{
				if (item.Contains(rectangleF.Left, rectangleF.Top) || item.Contains(rectangleF.Left,
					rectangleF.Bottom) || item.Contains(rectangleF.Right, rectangleF.Top) || item.Contains
					(rectangleF.Right, rectangleF.Bottom) || rectangleF.Contains(item.Left, item.Top)
					 || rectangleF.Contains(item.Left, item.Bottom) || rectangleF.Contains(item.Right
					, item.Top) || rectangleF.Contains(item.Right, item.Bottom) || item.IntersectsWith(rectangleF))
				{
					result = true;
					break;
				}
			}
			// An empty region never overlaps anything.
			return result;
		}
		/// <summary>
		/// True only when one stored rectangle by itself contains rect; a rect covered by the union
		/// of several stored ones still returns false. An empty region returns false.
		/// </summary>
		public bool ContainsRect(RectangleF rect)
		{
			bool result = false;
			foreach (RectangleF item in rects)
			{
				result = item.Contains(rect);
				if (result)
				{
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// A rectangle already inside a stored one changes nothing, extent included. Every stored
		/// rectangle that the new one contains is overwritten with it, so the same rectangle can
		/// appear more than once. It is appended only when it contained none of them.
		/// </summary>
		public void AddRect(RectangleF rect, bool skipIfContained = true)
		{
			if (skipIfContained && ContainsRect(rect))
			{
				return;
			}
			bool replaced = false;
			for (int i = 0; i < rects.Count; i++)
			{
				if (rect.Contains(rects[i]))
				{
					rects[i] = rect;
					replaced = true;
				}
			}
			if (!replaced)
			{
				rects.Add(rect);
			}
			UpdateExtent(rect);
		}
		/// <summary>
		/// Draws every stored rectangle in blue and writes count in red at the center of the
		/// extent. It loads and rewrites the file the same way RenderToFile does, and returns early
		/// when there are no rectangles or the path is empty.
		/// </summary>
		public void SaveWithCount(string path, int count, SizeF size)
		{
			if (rects.Count == 0 || string.IsNullOrEmpty(path))
			{
				return;
			}
			Bitmap bitmap = null;
			bool isNew = false;
			if (File.Exists(path))
			{
				Image image = Image.FromFile(path);
				bitmap = new Bitmap(image);
				image.Dispose();
			}
			else
			{
				bitmap = new Bitmap((int)size.Width + 50, (int)size.Height + 50);
				isNew = true;
			}
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				if (isNew)
				{
					graphics.Clear(Color.White);
				}
				Pen pen = new Pen(Color.Blue, 2f);
				foreach (RectangleF item in rects)
				{
					RectangleF rectangleF = new RectangleF(item.Left, item.Top, item.Width, item.Height);
					graphics.DrawRectangle(pen, rectangleF.Left, rectangleF.Top, rectangleF.Width, rectangleF.Height);
				}
				RectangleF layout = new RectangleF(left, top, right - left, bottom - top);
				StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Center,
					LineAlignment = StringAlignment.Center
				};
				Font font = new Font(SystemFonts.DefaultFont.FontFamily, 20f);
				graphics.DrawString(count.ToString(), font, Brushes.Red, layout, format);
				graphics.Dispose();
				File.Delete(path);
				bitmap.Save(path);
			}
		}
		/// <summary>
		/// Returns the extent as a rectangle; for example, left 5, top 5, right 25 and bottom 10
		/// give (5,5,20,5).
		/// </summary>
		internal RectangleF ToRectangle()
		{
			return new RectangleF(left, top, right - left, bottom -
				top);
		}
	}
}
