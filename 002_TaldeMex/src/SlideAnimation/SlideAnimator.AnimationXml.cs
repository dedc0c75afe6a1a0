/*
 * Reads settings from XML files loaded through EncryptedXmlDocument, splits delimited strings into
 * key/value collections, and changes PowerPoint shapes based on those settings.
 * ProcessAnimationXml, HasFlaggedNode and FitGroupToSlide all find their data the same way: load
 * the file, take the document's first child, select one node under it by a string-table key, then
 * look among that node's children. FitGroupToSlide compares the width and height stored there with
 * the current slide size, resizes the given shape range when they differ, and can write values
 * back into the same file. ApplyShapeColor sets a shape's fill, line or text color from a mode
 * string and a color value, using a lookup table in theme mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using XmlDom;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace SlideAnimation;

internal partial class SlideAnimator
{
	/// <summary>
	/// Returns S_FAILED only when the node under the document's first child is missing. It returns
	/// S_OK otherwise, including when the second-level section is absent or empty. Each child is
	/// cast to XmlElement, so a text or comment node among them throws InvalidCastException, and
	/// nothing here catches it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public HRESULT ProcessAnimationXml(string path)
	{
		EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
		xmlDocument.Load(path);
		if (xmlDocument == null)
		{
			return HRESULT.S_FAILED;
		}
		// FirstChild serves as the root, so the key is resolved relative to the document's first
		// node and not the document itself.
		XmlNode xmlNode = xmlDocument.FirstChild.SelectSingleNode(StringTable.GetString2(75896));
		if (xmlNode == null)
		{
			return HRESULT.S_FAILED;
		}
		XmlNode xmlNode2 = xmlNode.SelectSingleNode(StringTable.GetString2(77918));
		if (xmlNode2 != null && xmlNode2.ChildNodes.Count > 0)
		{
			XmlElement xmlElement = (XmlElement)xmlNode2.SelectSingleNode(StringTable.GetString2(77940));
			if (xmlElement != null && xmlElement.ChildNodes.Count > 0)
			{
				xmlElement.GetAttribute(StringTable.GetString2(77964));
				xmlElement.GetAttribute(StringTable.GetString2(77978));
				IEnumerator enumerator = xmlElement.ChildNodes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						XmlElement xmlElement2 = (XmlElement)enumerator.Current;
						xmlElement2.GetAttribute(StringTable.GetString2(77964));
						xmlElement2.GetAttribute(StringTable.GetString2(77978));
						foreach (object childNode in xmlElement2.ChildNodes)
						{
							XmlElement xmlElement3 = (XmlElement)childNode;
							xmlElement2.GetAttribute(StringTable.GetString2(65014));
							xmlElement2.GetAttribute(StringTable.GetString2(73804));
						}
					}
				}
				finally
				{
					// The XmlNodeList enumerator is disposed only when it implements IDisposable,
					// which is the same cleanup a foreach performs.
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
			}
			XmlElement xmlElement4 = (XmlElement)xmlNode2.SelectSingleNode(StringTable.GetString2(77990));
			if (xmlElement4 != null && xmlElement4.ChildNodes.Count > 0)
			{
				xmlElement4.GetAttribute(StringTable.GetString2(77964));
				xmlElement4.GetAttribute(StringTable.GetString2(77978));
				IEnumerator enumerator2 = xmlElement4.ChildNodes.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						XmlElement xmlElement5 = (XmlElement)enumerator2.Current;
						xmlElement5.GetAttribute(StringTable.GetString2(77964));
						xmlElement5.GetAttribute(StringTable.GetString2(77978));
						foreach (object childNode2 in xmlElement5.ChildNodes)
						{
							XmlElement xmlElement6 = (XmlElement)childNode2;
							xmlElement5.GetAttribute(StringTable.GetString2(65014));
							xmlElement5.GetAttribute(StringTable.GetString2(73804));
						}
					}
				}
				finally
				{
					if (enumerator2 is IDisposable disposable2)
					{
						disposable2.Dispose();
					}
				}
			}
		}
		return HRESULT.S_OK;
	}

	/// <summary>
	/// Splits str on firstSplit, then each entry on secondSplit. Entries with fewer than two parts
	/// are skipped, and any parts after the second are dropped. The first occurrence of a key wins,
	/// so "a=1;b=2;a=3" with ';' and '=' gives {a:1, b:2}. An empty string yields an empty map, and
	/// a null str throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Dictionary<string, string> ParseKeyValueMap(string str, char firstSplit, char secondSplit)
	{
		Dictionary<string, string> map = new Dictionary<string, string>();
		string[] entries = str.Split(new char[1] { firstSplit });
		if (entries.Length > 0)
		{
			foreach (string entry in entries)
			{
				string[] parts = entry.Split(new char[1] { secondSplit });
				if (parts.Length >= 2 && !map.ContainsKey(parts[0]))
				{
					map.Add(parts[0], parts[1]);
				}
			}
		}
		return map;
	}

	/// <summary>
	/// Uses the same splitting as ParseKeyValueMap but keeps every pair in input order, duplicates
	/// included, so "a=1;a=2" gives [(a,1),(a,2)].
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<KeyValuePair<string, string>> ParseKeyValueList(string str, char firstSplit, char secondSplit)
	{
		List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
		string[] entries = str.Split(new char[1] { firstSplit });
		if (entries.Length > 0)
		{
			foreach (string entry in entries)
			{
				string[] parts = entry.Split(new char[1] { secondSplit });
				if (parts.Length >= 2)
				{
					pairs.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
				}
			}
		}
		return pairs;
	}

	/// <summary>
	/// A row with three or more parts whose first part parses as an int is stored whole, first part
	/// included, under that int. Any other row with at least two parts gets the key rows.Count + 1
	/// and keeps only its first two parts. Example with ';' and ',': "5,x,y;p,q" gives {5:[5,x,y],
	/// 2:[p,q]}. A duplicate key makes Add throw, and the empty catch drops that row, as with
	/// "p,q;1,x,y".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Dictionary<int, List<string>> ParseGroupedRows(string str, char firstSplit, char secondSplit)
	{
		Dictionary<int, List<string>> rows = new Dictionary<int, List<string>>();
		string[] entries = str.Split(new char[1] { firstSplit });
		if (entries.Length > 0)
		{
			foreach (string entry in entries)
			{
				string[] parts = entry.Split(new char[1] { secondSplit });
				if (parts.Length < 2)
				{
					continue;
				}
				try
				{
					int key = -1;
					if (parts.Length >= 3 && int.TryParse(parts[0], out key))
					{
						List<string> row = new List<string>();
						for (int j = 0; j < parts.Length; j++)
						{
							row.Add(parts[j]);
						}
						rows.Add(key, row);
					}
					else
					{
						rows.Add(rows.Count + 1, new List<string>
						{
							parts[0],
							parts[1]
						});
					}
				}
				catch
				{
				}
			}
		}
		return rows;
	}

	/// <summary>
	/// Only the first child with the looked-up name is checked, and the result is whether that
	/// child has a given attribute. False comes back when the section, or a child with that name,
	/// is missing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool HasFlaggedNode(string path)
	{
		EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
		xmlDocument.Load(path);
		if (xmlDocument == null)
		{
			return false;
		}
		XmlNode xmlNode = xmlDocument.FirstChild.SelectSingleNode(StringTable.GetString2(75896));
		if (xmlNode == null)
		{
			return false;
		}
		XmlNode xmlNode2 = xmlNode.SelectSingleNode(StringTable.GetString2(77348));
		if (xmlNode2 != null && xmlNode2.ChildNodes.Count > 0)
		{
			for (int i = 0; i < xmlNode2.ChildNodes.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNode2.ChildNodes.Item(i);
				if (xmlElement.Name == StringTable.GetString2(77370))
				{
					return xmlElement.HasAttribute(StringTable.GetString2(75614));
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Works on the first child element with the looked-up name, and the loop breaks after it.
	/// Stored width and height default to 960 by 540 when either attribute is missing or not a
	/// float. If both match the current slide size within 1e-05, nothing changes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FitGroupToSlide(string path, ref ShapeRange sr)
	{
		EncryptedXmlDocument xmlDocument = new EncryptedXmlDocument();
		xmlDocument.Load(path);
		if (xmlDocument == null)
		{
			return;
		}
		XmlNode xmlNode = xmlDocument.FirstChild.SelectSingleNode(StringTable.GetString2(75896));
		if (xmlNode == null)
		{
			return;
		}
		XmlNode xmlNode2 = xmlNode.SelectSingleNode(StringTable.GetString2(77348));
		if (xmlNode2 != null && xmlNode2.ChildNodes.Count > 0)
		{
			for (int i = 0; i < xmlNode2.ChildNodes.Count; i++)
			{
				// Pumps pending window messages for each child that is visited.
				System.Windows.Forms.Application.DoEvents();
				XmlElement xmlElement = (XmlElement)xmlNode2.ChildNodes.Item(i);
				if (!(xmlElement.Name == StringTable.GetString2(77370)))
				{
					continue;
				}
				float parsedWidth = 0f;
				float parsedHeight = 0f;
				float storedWidth = 960f;
				float storedHeight = 540f;
				if (xmlElement.HasAttribute(StringTable.GetString2(77412)) && xmlElement.HasAttribute(StringTable.GetString2(77436)) && float.TryParse(xmlElement.GetAttribute(StringTable.GetString2(77412)), out parsedWidth) && float.TryParse(xmlElement.GetAttribute(StringTable.GetString2(77436)), out parsedHeight))
				{
					storedWidth = parsedWidth;
					storedHeight = parsedHeight;
				}
				SizeF widthHeight = PowerPointHelpers.GetSlideSize();
				if (!GeometryHelper.FloatApproxEqual(storedWidth, widthHeight.Width, 1e-05f) || !GeometryHelper.FloatApproxEqual(storedHeight, widthHeight.Height, 1e-05f))
				{
					RectangleF shapeRangeRect = GeometryHelper.GetShapeRangeBounds(sr, 1f, 1f);
					RectangleF slideRect = new RectangleF(0f, 0f, widthHeight.Width, widthHeight.Height);
					RectangleF storedRect = new RectangleF(0f, 0f, storedWidth, storedHeight);
					// Inflate adds 10 on every side, so bounds reaching up to 10 past the stored
					// slide edges, from -10 to storedWidth + 10, still count as inside.
					storedRect.Inflate(10f, 10f);
					float newWidth = shapeRangeRect.Width;
					float newHeight = shapeRangeRect.Height;
					float aspectRatio = newWidth / newHeight;
					bool widthClamped = false;
					bool heightClamped = false;
					// Shapes inside the stored slide are only shrunk. The longer side is clamped
					// to the matching side of the current slide, and the other side follows the
					// aspect ratio. A square goes to the height check. Example: stored 1280 by
					// 720, current 960 by 540, bounds 1200 by 600 give 960 by 480, with
					// widthClamped set.
					if (storedRect.Contains(shapeRangeRect))
					{
						if (shapeRangeRect.Width > shapeRangeRect.Height)
						{
							if (slideRect.Width < shapeRangeRect.Width)
							{
								newWidth = slideRect.Width;
								newHeight = newWidth / aspectRatio;
								widthClamped = true;
							}
						}
						else if (slideRect.Height < shapeRangeRect.Height)
						{
							newHeight = slideRect.Height;
							newWidth = newHeight * aspectRatio;
							heightClamped = true;
						}
					}
					else if (!slideRect.Contains(shapeRangeRect) && xmlElement.HasAttribute(StringTable.GetString2(78012)))
					{
						newWidth = widthHeight.Width * shapeRangeRect.Width / storedWidth;
						newHeight = widthHeight.Height * shapeRangeRect.Height / storedHeight;
					}
					// Width is compared exactly through boxed floats, while height uses the 1e-05
					// tolerance. When neither differs, the shapes are left untouched.
					if (!object.Equals(newWidth, shapeRangeRect.Width) || !GeometryHelper.FloatApproxEqual(newHeight, shapeRangeRect.Height, 1e-05f))
					{
						// Because sr is passed by ref, the caller receives the ShapeRange that
						// Ungroup returns, not the range it passed in.
						sr = PowerPointHelpers.GetTopLevelShapeRange(sr);
						Shape shape = sr.Group();
						// Half of each size change is taken from Left and Top, which keeps the
						// group's center where it was.
						float leftShift = (shape.Width - newWidth) / 2f;
						float topShift = (shape.Height - newHeight) / 2f;
						shape.Width = newWidth;
						shape.Height = newHeight;
						shape.Left += leftShift;
						shape.Top += topShift;
						sr = shape.Ungroup();
						// After a clamp, half the stored width or height is written to an
						// attribute, for example "640" for 1280, and the file is saved to path. A
						// failed write or save is ignored, and the shapes stay resized.
						if (widthClamped || heightClamped)
						{
							try
							{
								if (widthClamped)
								{
									xmlElement.SetAttribute(StringTable.GetString2(75286), (storedWidth / 2f).ToString());
								}
								if (heightClamped)
								{
									xmlElement.SetAttribute(StringTable.GetString2(75292), (storedHeight / 2f).ToString());
								}
								xmlDocument.Save(path);
							}
							catch
							{
							}
						}
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// type picks the target: 0 is the solid fill, 1 the line, 2 the text fill, and any other value
	/// does nothing. srcColor is converted to an int. In theme mode it is a key into dicHistColor
	/// and the mapped value is applied, while in RGB mode it is applied directly. A color is
	/// written only when it differs from the current one. Parse and COM errors are swallowed before
	/// any write.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyShapeColor(Shape sp, int type, Dictionary<int, int> dicHistColor, string srcColorMode, string srcColor)
	{
		if (type == 0)
		{
			try
			{
				if (sp.Fill.Visible == MsoTriState.msoTrue && sp.Fill.Type == MsoFillType.msoFillSolid && (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() || srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString()))
				{
					int currentFill = PowerPointHelpers.ResolveColorRgb(sp.Fill.ForeColor);
					int requestedFill = Convert.ToInt32(srcColor);
					// Example: dicHistColor {5:255}, srcColor "5", current fill 0 sets the fill to
					// 255. In theme mode, a key missing from the table leaves the fill as it is.
					if (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() && dicHistColor.ContainsKey(requestedFill) && dicHistColor[requestedFill] != currentFill)
					{
						sp.Fill.ForeColor.RGB = dicHistColor[requestedFill];
					}
					else if (srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString() && requestedFill != currentFill)
					{
						sp.Fill.ForeColor.RGB = requestedFill;
					}
				}
			}
			catch
			{
			}
		}
		else if (type == 1)
		{
			try
			{
				// Charts are skipped for line color, and returning here ends the method.
				if (sp.Type == MsoShapeType.msoChart)
				{
					return;
				}
				if (sp.Line.Visible == MsoTriState.msoTrue && (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() || srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString()))
				{
					int currentLine = PowerPointHelpers.ResolveColorRgb(sp.Line.ForeColor);
					int requestedLine = Convert.ToInt32(srcColor);
					if (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() && dicHistColor.ContainsKey(requestedLine) && dicHistColor[requestedLine] != currentLine)
					{
						sp.Line.ForeColor.RGB = dicHistColor[requestedLine];
					}
					else if (srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString() && requestedLine != currentLine)
					{
						sp.Line.ForeColor.RGB = requestedLine;
					}
				}
			}
			catch
			{
			}
		}
		else if (type == 2)
		{
			try
			{
				if (sp.TextFrame2.TextRange.Font.Fill.Visible == MsoTriState.msoTrue && sp.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid && (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() || srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString()))
				{
					// TextFrame2's font fill exposes an Office core ColorFormat, so the current
					// color is read through ResolveCoreColorRgb rather than ResolveColorRgb.
					int currentText = PowerPointHelpers.ResolveCoreColorRgb(sp.TextFrame2.TextRange.Font.Fill.ForeColor);
					int requestedText = Convert.ToInt32(srcColor);
					if (srcColorMode == ColorChoice.ColorKind.Color_Theme.ToString() && dicHistColor.ContainsKey(requestedText) && dicHistColor[requestedText] != currentText)
					{
						sp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = dicHistColor[requestedText];
					}
					else if (srcColorMode == ColorChoice.ColorKind.Color_RGB.ToString() && requestedText != currentText)
					{
						sp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = requestedText;
					}
				}
			}
			catch
			{
			}
		}
	}
}
