/*
 * A list of ShapeItem that also carries grid dimensions, a capacity count and thumbnail and
 * preview images set through accessors.
 */
using System.Collections.Generic;
using System.Drawing;
using PresentationShapes;

namespace PresentationCollections
{
	internal class ShapeItemList : List<ShapeItem>
	{
		private Image thumbnail;

		private Image preview;

		public int Columns;

		public int Rows;

		/// <summary>
		/// This public field hides the inherited List&lt;T&gt;.Capacity property when accessed
		/// through a ShapeItemList reference.
		/// </summary>
		public int Capacity;

		public Image GetThumbnail()
		{
			return this.thumbnail;
		}

		public void SetThumbnail(Image a)
		{
			this.thumbnail = a;
		}

		public Image GetPreview()
		{
			return this.preview;
		}

		public void SetPreview(Image a)
		{
			this.preview = a;
		}
	}
}
