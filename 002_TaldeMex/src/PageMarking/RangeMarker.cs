/*
 * Keeps a sorted list of disjoint integer intervals, merging each new range into any interval it
 * overlaps or touches, and paints the intervals as numbered bars onto an image file. AddInterval
 * keeps the list ordered and non-overlapping, and DrawMarkers numbers the bars in that order. The
 * interval count after each merge that changes the list is cached for GetLastCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;


namespace PageMarking
{
	internal class RangeMarker
	{
		/// <summary>
		/// Interval count after the latest AddInterval that changed the list; it is left as it was
		/// when a range is zero-length or already covered.
		/// </summary>
		private int lastCount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetLastCount()
		{
			return this.lastCount;
		}

		/// <summary>
		/// Ordered by X, each Point holding a start in X and an end in Y with X &lt; Y; no two
		/// overlap, and touching ranges such as (0,10) and (10,20) become one.
		/// </summary>
		private List<Point> intervals;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddInterval(Point range)
		{
			// Reversed ranges are normalised, so (30,10) is handled as (10,30).
			int start = Math.Min(range.X, range.Y);
			int end = Math.Max(range.X, range.Y);
			if (range.X == range.Y)
			{
				return;
			}
			if (this.intervals.Count == 0)
			{
				this.intervals.Add(new Point(start, end));
			}
			else
			{
				// startIndex ends as the interval containing start, or the last interval lying
				// wholly before it (-1 when start precedes all of them); endIndex is found the
				// same way for end, searching from startIndex onward.
				int startIndex = -1;
				int endIndex = -1;
				bool startInside = false;
				bool endInside = false;
				for (int i = 0; i < this.intervals.Count; i++)
				{
					Point point = this.intervals[i];
					startIndex = i;
					if (point.X > start)
					{
						startIndex--;
						startInside = false;
						break;
					}
					if (point.X <= start && point.Y >= start)
					{
						startInside = true;
						break;
					}
				}
				for (int i = Math.Max(startIndex, 0); i < this.intervals.Count; i++)
				{
					Point point2 = this.intervals[i];
					endIndex = i;
					if (point2.X > end)
					{
						endIndex--;
						endInside = false;
						break;
					}
					if (point2.X <= end && point2.Y >= end)
					{
						endInside = true;
						break;
					}
				}
				// The range lies inside a single existing interval, so the list stays as it is.
				if (startInside && endInside && startIndex == endIndex)
				{
					return;
				}
				// Example: with (0,10) and (20,30), adding (5,25) finds start in index 0 and end
				// in index 1, builds (0,30), removes index 1 and then index 0, and inserts at 0.
				int x = startInside ? this.intervals[startIndex].X : start;
				int y = endInside ? this.intervals[endIndex].Y : end;
				Point item = new Point(x, y);
				for (int i = 0; i < endIndex - startIndex; i++)
				{
					this.intervals.RemoveAt(startIndex + 1);
				}
				if (startInside)
				{
					this.intervals.RemoveAt(startIndex);
				}
				// When start lies outside every interval, the merged one goes just after the
				// interval preceding it.
				this.intervals.Insert(startIndex + (startInside ? 0 : 1), item);
			}
			this.UpdateLastCount(range);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Point> GetIntervals()
		{
			// Returns the live list, so a caller's changes alter this marker's state.
			return this.intervals;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLastCount(Point range)
		{
			this.lastCount = new List<Point>(this.intervals).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawMarkers(string path, bool horizontal, SizeF size)
		{
			if (new List<Point>(this.intervals).Count == 0 || string.IsNullOrEmpty(path))
			{
				return;
			}
			Bitmap bitmap = null;
			bool isNew = false;
			if (File.Exists(path))
			{
				// The loaded image is copied and disposed so the file is released before it is
				// deleted and rewritten below.
				Image image = Image.FromFile(path);
				bitmap = new Bitmap(image);
				image.Dispose();
			}
			else
			{
				// The extra 50 pixels give room for the marker strip beyond the given size.
				bitmap = new Bitmap((int)size.Width + 50, (int)size.Height + 50);
				isNew = true;
			}
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				if (isNew)
				{
					graphics.Clear(Color.White);
				}
				// The strip is 50 pixels thick, along the bottom edge at y = size.Height when
				// horizontal, otherwise along the right edge at x = size.Width.
				int width = horizontal ? ((int)size.Width) : 50;
				int height = horizontal ? 50 : ((int)size.Height);
				int x = horizontal ? 0 : ((int)size.Width);
				int y = horizontal ? ((int)size.Height) : 0;
				Brush blue = Brushes.Blue;
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				Font font = new Font(SystemFonts.DefaultFont.FontFamily, 20f);
				for (int i = 0; i < new List<Point>(this.intervals).Count; i++)
				{
					Point point = new List<Point>(this.intervals)[i];
					// Example: horizontal with size 800x600, interval (100,250) fills rectangle
					// (100,600,150,50) and is labelled with its 1-based position.
					int barLeft = horizontal ? point.X : ((int)size.Width);
					int barTop = horizontal ? ((int)size.Height) : point.X;
					int barWidth = horizontal ? (point.Y - point.X) : width;
					int barHeight = horizontal ? height : (point.Y - point.X);
					Rectangle rectangle = new Rectangle(barLeft, barTop, barWidth, barHeight);
					graphics.FillRectangle(blue, rectangle);
					graphics.DrawString((i + 1).ToString(), font, Brushes.Red, rectangle, stringFormat);
				}
				Pen framePen = new Pen(Color.Red, 3f);
				graphics.DrawRectangle(framePen, x, y, width - 2, height - 2);
				graphics.Dispose();
				File.Delete(path);
				bitmap.Save(path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RangeMarker()
		{
			this.intervals = new List<Point>();
		}
	}
}
