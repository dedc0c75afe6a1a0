using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using DiagramShapes;
using Bootstrap;
using Resources3;
using ConfigurationLoading;
using ShapeArrangement;
using ItemModels;
using PowerPointTools2;

namespace ShapeFormatting
{
	internal class ShapeFormatPainter : ShapeItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoShape()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoDbClick()
		{
			PageEntry entry = (PageEntry)this.Tag2;
			if (entry != null && PowerPointHelpers.HasSelectedShapes(null))
			{
				ShapeRange shapes = PowerPointHelpers.GetSelectedLeafShapeRange();
				ShapeXmlExporter.EntryDetails details = (ShapeXmlExporter.EntryDetails)entry.Extra;
				if (details != null)
				{
					if (entry != null && entry.Icon != "")
					{
						ShapeArranger.SetShapeRangeNamePrefix(shapes, entry.Icon);
					}
					else
					{
						// Without an icon on the entry, a prefix from the string table is used
						// instead.
						ShapeArranger.SetShapeRangeNamePrefix(shapes, StringTable.GetString2(75046));
					}
					bool splitFill = false;
					// ShapeRange indexing is 1-based, so the stored format goes onto the first
					// selected shape; the call may set splitFill, which picks how the rest are
					// formatted.
					ShapeXmlExporter.GetInstance().ApplyShapeFormat(shapes[1], details, ref splitFill);
					if (shapes.Count > 1)
					{
						// Any failure here is swallowed, so the renaming and the first shape's
						// format stay in place.
						try
						{
							// When splitFill is set, every other shape gets the stored format applied
							// itself rather than a copy from the first shape.
							if (splitFill)
							{
								shapes[1].PickUp();
								foreach (object obj in shapes)
								{
									Shape shape = (Shape)obj;
									if (shape != shapes[1])
									{
										ShapeXmlExporter.GetInstance().ApplyShapeFormat(shape, details, ref splitFill);
									}
								}
							}
							else
							{
								// Otherwise the first shape's finished format is picked up and
								// pasted onto each other shape.
								shapes[1].PickUp();
								foreach (object obj2 in shapes)
								{
									Shape shape2 = (Shape)obj2;
									if (shape2 != shapes[1])
									{
										shape2.Apply();
									}
								}
							}
						}
						catch
						{
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeFormatPainter()
		{
			StartupHelper.EnsureInitialized();
		}
	}
}
