/*
 * Finds shapes near a rectangle by bucketing each shape's four bounding-box corners into 5x5 grid
 * cells, then growing the result with shapes that overlap those already found. BuildIndex must run
 * before FindIntersecting returns anything, since lookups on unbuilt maps yield nothing. It reads
 * the shared shape dictionary, so later edits to that dictionary need a rebuild. FindIntersecting
 * gathers keys from every cell the area covers and removes duplicates, then AddOverlapping chains
 * in further shapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;


namespace SpatialIndexing
{
	internal class GridIndex
	{
		private Size cellSize;

		/// <summary>
		/// Nested by row, then column; each cell lists the keys of shapes whose top-left corner
		/// falls there, and the other three maps do the same for their own corners.
		/// </summary>
		private Dictionary<int, Dictionary<int, List<int>>> topLeftCells;

		private Dictionary<int, Dictionary<int, List<int>>> topRightCells;

		private Dictionary<int, Dictionary<int, List<int>>> bottomLeftCells;

		private Dictionary<int, Dictionary<int, List<int>>> bottomRightCells;

		private Dictionary<int, Diagram.Shape2> shapes;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GridIndex(Dictionary<int, Diagram.Shape2> shapes)
		{
			this.cellSize = new Size(5, 5);
			this.shapes = shapes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildIndex()
		{
			this.topLeftCells = new Dictionary<int, Dictionary<int, List<int>>>();
			this.topRightCells = new Dictionary<int, Dictionary<int, List<int>>>();
			this.bottomLeftCells = new Dictionary<int, Dictionary<int, List<int>>>();
			this.bottomRightCells = new Dictionary<int, Dictionary<int, List<int>>>();
			int column = 0;
			int row = 0;
			foreach (KeyValuePair<int, Diagram.Shape2> item in this.shapes)
			{
				// Cell indices come from truncating coordinate / 5: a box from (12,3) to (27,14)
				// puts its top-left in row 0 column 2 and its bottom-right in row 2 column 5.
				column = (int)(item.Value.GetBounds().Left / this.cellSize.Width);
				row = (int)(item.Value.GetBounds().Top / this.cellSize.Height);
				this.AddToCell(this.topLeftCells, row, column, item.Key);
				row = (int)item.Value.GetBounds().Bottom / this.cellSize.Height;
				this.AddToCell(this.bottomLeftCells, row, column, item.Key);
				column = (int)item.Value.GetBounds().Right / this.cellSize.Width;
				this.AddToCell(this.bottomRightCells, row, column, item.Key);
				row = (int)item.Value.GetBounds().Top / this.cellSize.Height;
				this.AddToCell(this.topRightCells, row, column, item.Key);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddToCell(Dictionary<int, Dictionary<int, List<int>>> cells, int row, int column, int key)
		{
			if (!cells.ContainsKey(row))
			{
				cells.Add(row, new Dictionary<int, List<int>>());
			}
			Dictionary<int, List<int>> dictionary = cells[row];
			if (!dictionary.ContainsKey(column))
			{
				dictionary.Add(column, new List<int>());
			}
			List<int> list = dictionary[column];
			// Keeps each key at most once per cell.
			if (!list.Contains(key))
			{
				list.Add(key);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<int> FindIntersecting(RectangleF area)
		{
			List<int> list = new List<int>();
			// Both ends are inclusive, so area (10,10,20,20) scans rows and columns 2 to 6; at
			// this stage a shape is picked up only if one of its corners lies in a scanned cell.
			int firstRow = (int)area.Top / this.cellSize.Height;
			int lastRow = (int)area.Bottom / this.cellSize.Height;
			int firstColumn = (int)area.Left / this.cellSize.Width;
			int lastColumn = (int)area.Right / this.cellSize.Width;
			for (int i = firstRow; i <= lastRow; i++)
			{
				for (int j = firstColumn; j <= lastColumn; j++)
				{
					list.AddRange(this.GetCell(this.topLeftCells, i, j));
					list.AddRange(this.GetCell(this.topRightCells, i, j));
					list.AddRange(this.GetCell(this.bottomLeftCells, i, j));
					list.AddRange(this.GetCell(this.bottomRightCells, i, j));
				}
			}
			// One shape can be reached through several corners or cells, so duplicates are dropped
			// before expansion.
			list = list.Distinct().ToList();
			this.AddOverlapping(ref list);
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddOverlapping(ref List<int> found)
		{
			// Candidates are all shapes not yet found.
			List<int> remaining = new List<int>(this.shapes.Keys);
			foreach (int item in found)
			{
				if (remaining.Contains(item))
				{
					remaining.Remove(item);
				}
			}
			// found grows inside this loop, so newly added shapes are checked in turn, pulling in
			// chains of overlapping shapes until the candidates run out.
			for (int i = 0; i < found.Count; i++)
			{
				if (remaining.Count == 0)
				{
					break;
				}
				int key = found[i];
				if (remaining.Contains(key))
				{
					remaining.Remove(key);
				}
				RectangleF bounds = this.shapes[key].GetBounds();
				for (int j = 0; j < remaining.Count; j++)
				{
					int otherKey = remaining[j];
					RectangleF otherBounds = this.shapes[otherKey].GetBounds();
					// A candidate is added if it overlaps this shape without enclosing it, or lies
					// inside it; a shape that only encloses a found shape is not added through
					// that shape.
					if ((bounds.IntersectsWith(otherBounds) && !otherBounds.Contains(bounds)) || bounds.Contains(otherBounds))
					{
						found.Add(otherKey);
						// Stepping j back stops the scan from skipping the element that shifted
						// into slot j.
						remaining.RemoveAt(j);
						j--;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<int> GetCell(Dictionary<int, Dictionary<int, List<int>>> cells, int row, int column)
		{
			List<int> list = new List<int>();
			// Null maps, as before BuildIndex, and empty cells give an empty list.
			if (cells != null && cells.ContainsKey(row))
			{
				Dictionary<int, List<int>> dictionary = cells[row];
				if (dictionary.ContainsKey(column))
				{
					list.AddRange(dictionary[column]);
				}
			}
			return list;
		}
	}
}
