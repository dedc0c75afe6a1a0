/*
 * Fills a caller-owned fill, line or color struct from attributes and child elements of an XML
 * element, passing each struct by reference so only the fields that parse get overwritten. Each
 * attribute is checked with HasAttribute before it is read, then turned into an enum with
 * Enum.Parse or into a number with Convert. Most parses sit in empty catch blocks, so a bad value
 * leaves that field at whatever the caller put in. ImportFillFormat and ImportLineFormat both pass
 * nested color elements to ImportColorFormat. FindChildElement locates the child sections, and a
 * null result ends that part of the import.
 */
using Microsoft.Office.Core;
using Office.ShapeXml.Base;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ConfigurationLoading
{
	internal partial class ShapeXmlExporter : AnimationStoreBase
	{
		/// <summary>
		/// Reads visibility, index and fill type from the element's own attributes, then reads only
		/// the child section that matches the resulting fill type; any other child sections are
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportFillFormat(XmlElement element, ref ShapeXmlExporter.FillFormat3 fillFormat)
		{
			// A value that Enum.Parse rejects is swallowed, and IsVisible keeps its incoming
			// value; Enum.Parse accepts either a member name or a numeric string, and it is
			// case-sensitive here.
			if (element.HasAttribute(Resources3.StringTable.GetString2(90228)))
			{
				try
				{
					MsoTriState visible = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(90228)));
					fillFormat.IsVisible = visible;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(89272)))
			{
				try
				{
					// Convert.ToInt32 expects a decimal integer string, so "3" gives 3 and "3.5"
					// throws, which leaves Index unchanged.
					fillFormat.Index = Convert.ToInt32(element.GetAttribute(Resources3.StringTable.GetString2(89272)));
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				try
				{
					MsoFillType msoFillType = (MsoFillType)Enum.Parse(typeof(MsoFillType), element.GetAttribute(Resources3.StringTable.GetString2(79042)));
					fillFormat.FillType = msoFillType;
				}
				catch
				{
				}
			}
			// The switch tests FillType after the optional override above, so with no fill-type
			// attribute the branch comes from the value the caller passed in; for example, a
			// struct that arrives as msoFillGradient reads the gradient section even though the
			// element never names a type.
			switch (fillFormat.FillType)
			{
			case MsoFillType.msoFillSolid:
			{
				// A solid fill with no children keeps its colors and transparency as they were
				// passed in.
				if (!element.HasChildNodes)
				{
					return;
				}
				XmlElement solidElement = FindChildElement(element, Resources3.StringTable.GetString2(90246));
				if (solidElement == null)
				{
					return;
				}
				if (solidElement.HasAttribute(Resources3.StringTable.GetString2(90260)))
				{
					// Convert.ToSingle parses with the current culture's number format.
					fillFormat.Transparency = Convert.ToSingle(solidElement.GetAttribute(Resources3.StringTable.GetString2(90260)));
				}
				XmlElement colorElement = FindChildElement(solidElement, Resources3.StringTable.GetString2(74240));
				if (colorElement == null)
				{
					return;
				}
				// The solid color is written into BackColor, and the solid section is only
				// searched for its first matching color child.
				this.ImportColorFormat(colorElement, ref fillFormat.BackColor);
				return;
			}
			case MsoFillType.msoFillGradient:
			{
				// Unlike the solid and pattern branches, this one looks for the child without
				// first checking HasChildNodes; a missing child still ends the import.
				XmlElement gradientElement = this.FindChildElement(element, Resources3.StringTable.GetString2(90288));
				if (gradientElement == null)
				{
					return;
				}
				if (element.HasAttribute(Resources3.StringTable.GetString2(90308)))
				{
					MsoTriState rotated = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(90308)));
					// A Mixed value is dropped and the incoming Rotated value is kept; the same
					// filter applies to color type, preset type and style below.
					if (rotated != MsoTriState.msoTriStateMixed)
					{
						fillFormat.Gradient.Rotated = rotated;
					}
				}
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90344)))
				{
					try
					{
						MsoGradientColorType msoGradientColorType = (MsoGradientColorType)Enum.Parse(typeof(MsoGradientColorType), gradientElement.GetAttribute(Resources3.StringTable.GetString2(90344)));
						if (msoGradientColorType != MsoGradientColorType.msoGradientColorMixed)
						{
							fillFormat.Gradient.ColorType = msoGradientColorType;
						}
					}
					catch
					{
					}
				}
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90382)))
				{
					try
					{
						MsoPresetGradientType msoPresetGradientType = (MsoPresetGradientType)Enum.Parse(typeof(MsoPresetGradientType), gradientElement.GetAttribute(Resources3.StringTable.GetString2(90382)));
						if (msoPresetGradientType != MsoPresetGradientType.msoPresetGradientMixed)
						{
							fillFormat.Gradient.PresetType = msoPresetGradientType;
						}
					}
					catch
					{
					}
				}
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90410)))
				{
					try
					{
						MsoGradientStyle msoGradientStyle = (MsoGradientStyle)Enum.Parse(typeof(MsoGradientStyle), gradientElement.GetAttribute(Resources3.StringTable.GetString2(90410)));
						if (msoGradientStyle != MsoGradientStyle.msoGradientMixed)
						{
							fillFormat.Gradient.Style = msoGradientStyle;
						}
					}
					catch
					{
					}
				}
				// The end and start angles and the variant are read independently, so any subset
				// of them can appear.
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90440)))
				{
					fillFormat.Gradient.EndAngle = Convert.ToSingle(gradientElement.GetAttribute(Resources3.StringTable.GetString2(90440)));
				}
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90470)))
				{
					fillFormat.Gradient.StartAngle = Convert.ToSingle(gradientElement.GetAttribute(Resources3.StringTable.GetString2(90470)));
				}
				if (gradientElement.HasAttribute(Resources3.StringTable.GetString2(90502)))
				{
					fillFormat.Gradient.Variant = Convert.ToInt32(gradientElement.GetAttribute(Resources3.StringTable.GetString2(90502)));
				}
				// With no stops container, or an empty one, the gradient keeps only the attributes
				// read above.
				XmlElement stopsElement = FindChildElement(gradientElement, Resources3.StringTable.GetString2(90536));
				if (stopsElement == null || !stopsElement.HasChildNodes)
				{
					return;
				}
				// Each child becomes a new stop appended to the existing Stops list, and nothing
				// here clears that list, so importing the same element twice into one struct
				// doubles the stops; the loop casts every child node to XmlElement.
				foreach (XmlElement stopElement in stopsElement.ChildNodes)
				{
					// Position and Transparency keep the new stop's defaults when their attributes
					// are absent.
					ShapeXmlExporter.GradientStop2 gradientStop = new ShapeXmlExporter.GradientStop2();
					if (stopElement.HasAttribute(Resources3.StringTable.GetString2(90566)))
					{
						gradientStop.Position = Convert.ToSingle(stopElement.GetAttribute(Resources3.StringTable.GetString2(90566)));
					}
					if (stopElement.HasAttribute(Resources3.StringTable.GetString2(90260)))
					{
						gradientStop.Transparency = Convert.ToSingle(stopElement.GetAttribute(Resources3.StringTable.GetString2(90260)));
					}
					// Without a color child, the stop is still added, with its default Color.
					XmlElement stopColorElement = this.FindChildElement(stopElement, Resources3.StringTable.GetString2(74240));
					if (stopColorElement != null)
					{
						this.ImportColorFormat(stopColorElement, ref gradientStop.Color);
					}
					fillFormat.Gradient.Stops.Add(gradientStop);
				}
				break;
			}
			case MsoFillType.msoFillPatterned:
			{
				if (!element.HasChildNodes)
				{
					return;
				}
				// The pattern section must exist; its type attribute is optional and goes through
				// the same Mixed filter.
				XmlElement patternElement = FindChildElement(element, Resources3.StringTable.GetString2(90586));
				if (patternElement == null)
				{
					return;
				}
				if (patternElement.HasAttribute(Resources3.StringTable.GetString2(90608)))
				{
					try
					{
						MsoPatternType msoPatternType = (MsoPatternType)Enum.Parse(typeof(MsoPatternType), patternElement.GetAttribute(Resources3.StringTable.GetString2(90608)));
						if (msoPatternType != MsoPatternType.msoPatternMixed)
						{
							fillFormat.Pattern.PatternType = msoPatternType;
						}
					}
					catch
					{
					}
				}
				if (!patternElement.HasChildNodes)
				{
					return;
				}
				// Only children whose tag name equals the color tag are considered, and any other
				// child is skipped.
				foreach (XmlElement childElement in patternElement.ChildNodes)
				{
					if (childElement.Name == Resources3.StringTable.GetString2(74240))
					{
						// One attribute decides the target: one value fills ForeColor, a second
						// fills BackColor, and any other value is ignored; if two children carry
						// the same value, the later one is imported into the same struct on top of
						// the first.
						if (childElement.GetAttribute(Resources3.StringTable.GetString2(90640)) == Resources3.StringTable.GetString2(90662))
						{
							this.ImportColorFormat(childElement, ref fillFormat.Pattern.ForeColor);
						}
						else if (childElement.GetAttribute(Resources3.StringTable.GetString2(90640)) == Resources3.StringTable.GetString2(90674))
						{
							this.ImportColorFormat(childElement, ref fillFormat.Pattern.BackColor);
						}
					}
				}
				break;
			}
			// Textured and picture fills share this branch and read the same texture section.
			case MsoFillType.msoFillTextured:
			case MsoFillType.msoFillPicture:
				// The whole branch sits in a single try, so the first exception stops reading the
				// remaining texture attributes, while fields assigned before it keep their new
				// values.
				try
				{
					XmlElement textureElement = FindChildElement(element, Resources3.StringTable.GetString2(90686));
					if (textureElement != null)
					{
						if (element.HasAttribute(Resources3.StringTable.GetString2(90308)))
						{
							MsoTriState visible2 = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(90308)));
							if (visible2 != MsoTriState.msoTriStateMixed)
							{
								fillFormat.Gradient.Rotated = visible2;
							}
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90608)))
						{
							try
							{
								MsoTextureType msoTextureType = (MsoTextureType)Enum.Parse(typeof(MsoTextureType), textureElement.GetAttribute(Resources3.StringTable.GetString2(90704)));
								if (msoTextureType != MsoTextureType.msoTextureTypeMixed)
								{
									fillFormat.Texture.TextureType = msoTextureType;
								}
							}
							catch
							{
							}
						}
						// Alignment and preset texture each go through the Mixed filter and their
						// own try, so a bad value skips only that field.
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90736)))
						{
							try
							{
								MsoTextureAlignment msoTextureAlignment = (MsoTextureAlignment)Enum.Parse(typeof(MsoTextureAlignment), textureElement.GetAttribute(Resources3.StringTable.GetString2(90736)));
								if (msoTextureAlignment != MsoTextureAlignment.msoTextureAlignmentMixed)
								{
									fillFormat.Texture.Alignment = msoTextureAlignment;
								}
							}
							catch
							{
							}
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90772)))
						{
							try
							{
								MsoPresetTexture msoPresetTexture = (MsoPresetTexture)Enum.Parse(typeof(MsoPresetTexture), textureElement.GetAttribute(Resources3.StringTable.GetString2(90772)));
								if (msoPresetTexture != MsoPresetTexture.msoPresetTextureMixed)
								{
									fillFormat.Texture.PresetTexture = msoPresetTexture;
								}
							}
							catch
							{
							}
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90802)))
						{
							// The texture name is copied as the raw attribute string, with no
							// parsing.
							fillFormat.Texture.TextureName = textureElement.GetAttribute(Resources3.StringTable.GetString2(90802));
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90828)))
						{
							// Scale and offset values are read as single-precision floats in the
							// current culture, one attribute per axis.
							fillFormat.Texture.ScaleX = Convert.ToSingle(textureElement.GetAttribute(Resources3.StringTable.GetString2(90828)));
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90876)))
						{
							fillFormat.Texture.ScaleY = Convert.ToSingle(textureElement.GetAttribute(Resources3.StringTable.GetString2(90876)));
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90920)))
						{
							fillFormat.Texture.OffsetX = Convert.ToSingle(textureElement.GetAttribute(Resources3.StringTable.GetString2(90920)));
						}
						if (textureElement.HasAttribute(Resources3.StringTable.GetString2(90952)))
						{
							fillFormat.Texture.OffsetY = Convert.ToSingle(textureElement.GetAttribute(Resources3.StringTable.GetString2(90952)));
						}
					}
				}
				catch
				{
				}
				break;
			}
		}

		/// <summary>
		/// Reads every line attribute independently, each in its own try, so one bad value loses
		/// only its own field and the rest are still applied. It then imports a color child, if
		/// there is one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportLineFormat(XmlElement element, ref ShapeXmlExporter.LineFormat2 lineFormat)
		{
			if (element.HasAttribute(Resources3.StringTable.GetString2(90228)))
			{
				try
				{
					MsoTriState visible = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(90228)));
					lineFormat.IsVisible = visible;
				}
				catch
				{
				}
			}
			// Weight and transparency are floats; for example, "1.5" yields 1.5 under a culture
			// that uses a period as its decimal separator.
			if (element.HasAttribute(Resources3.StringTable.GetString2(90984)))
			{
				try
				{
					lineFormat.Weight = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(90984)));
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91000)))
			{
				try
				{
					MsoTriState isConnector = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(91000)));
					lineFormat.IsConnector = isConnector;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(90260)))
			{
				try
				{
					lineFormat.Transparency = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(90260)));
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(89258)))
			{
				try
				{
					MsoLineStyle lineStyle = (MsoLineStyle)Enum.Parse(typeof(MsoLineStyle), element.GetAttribute(Resources3.StringTable.GetString2(89258)));
					lineFormat.Style = lineStyle;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91020)))
			{
				try
				{
					MsoLineDashStyle dashStyle = (MsoLineDashStyle)Enum.Parse(typeof(MsoLineDashStyle), element.GetAttribute(Resources3.StringTable.GetString2(91020)));
					lineFormat.DashStyle = dashStyle;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91042)))
			{
				try
				{
					MsoPatternType msoPatternType = (MsoPatternType)Enum.Parse(typeof(MsoPatternType), element.GetAttribute(Resources3.StringTable.GetString2(91042)));
					lineFormat.PatternType = msoPatternType;
				}
				catch
				{
				}
			}
			// Begin and end arrowheads use separate attributes for length, style and width, so one
			// end can be set without touching the other.
			if (element.HasAttribute(Resources3.StringTable.GetString2(91060)))
			{
				try
				{
					MsoArrowheadLength beginArrowLength = (MsoArrowheadLength)Enum.Parse(typeof(MsoArrowheadLength), element.GetAttribute(Resources3.StringTable.GetString2(91060)));
					lineFormat.BeginArrowLength = beginArrowLength;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91104)))
			{
				try
				{
					MsoArrowheadLength endArrowLength = (MsoArrowheadLength)Enum.Parse(typeof(MsoArrowheadLength), element.GetAttribute(Resources3.StringTable.GetString2(91104)));
					lineFormat.EndArrowLength = endArrowLength;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91144)))
			{
				try
				{
					MsoArrowheadStyle beginArrowStyle = (MsoArrowheadStyle)Enum.Parse(typeof(MsoArrowheadStyle), element.GetAttribute(Resources3.StringTable.GetString2(91144)));
					lineFormat.BeginArrowStyle = beginArrowStyle;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91186)))
			{
				try
				{
					MsoArrowheadStyle endArrowStyle = (MsoArrowheadStyle)Enum.Parse(typeof(MsoArrowheadStyle), element.GetAttribute(Resources3.StringTable.GetString2(91186)));
					lineFormat.EndArrowStyle = endArrowStyle;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91224)))
			{
				try
				{
					MsoArrowheadWidth beginArrowWidth = (MsoArrowheadWidth)Enum.Parse(typeof(MsoArrowheadWidth), element.GetAttribute(Resources3.StringTable.GetString2(91224)));
					lineFormat.BeginArrowWidth = beginArrowWidth;
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(91266)))
			{
				try
				{
					MsoArrowheadWidth endArrowWidth = (MsoArrowheadWidth)Enum.Parse(typeof(MsoArrowheadWidth), element.GetAttribute(Resources3.StringTable.GetString2(91266)));
					lineFormat.EndArrowWidth = endArrowWidth;
				}
				catch
				{
				}
			}
			// The line color goes into ForeColor; without a color child, ForeColor keeps its
			// incoming value.
			XmlElement colorElement = this.FindChildElement(element, Resources3.StringTable.GetString2(74240));
			if (colorElement != null)
			{
				this.ImportColorFormat(colorElement, ref lineFormat.ForeColor);
			}
		}

		/// <summary>
		/// Sets the color type, then the value that belongs to that type, then tint and shade, and
		/// returns true if at least one field was assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportColorFormat(XmlElement element, ref ShapeXmlExporter.ColorFormat2 colorFormat)
		{
			bool result = false;
			if (element.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				try
				{
					MsoColorType colorType = (MsoColorType)Enum.Parse(typeof(MsoColorType), element.GetAttribute(Resources3.StringTable.GetString2(79042)));
					colorFormat.ColorType = colorType;
					result = true;
				}
				catch
				{
				}
			}
			// As in the fill switch, a missing or unparsable type attribute means the branch
			// follows the ColorType already in the struct; color types other than RGB and scheme
			// read nothing here.
			switch (colorFormat.ColorType)
			{
			case MsoColorType.msoColorTypeRGB:
			{
				if (element.HasAttribute(Resources3.StringTable.GetString2(83972)))
				{
					// The RGB value is a decimal integer string, so "255" is stored as 255; this
					// Convert call has no try of its own.
					colorFormat.Rgb = Convert.ToInt32(element.GetAttribute(Resources3.StringTable.GetString2(83972)));
					result = true;
				}
				break;
			}
			case MsoColorType.msoColorTypeScheme:
			{
				if (element.HasAttribute(Resources3.StringTable.GetString2(91304)))
				{
					try
					{
						MsoThemeColorIndex themeColor = (MsoThemeColorIndex)Enum.Parse(typeof(MsoThemeColorIndex), element.GetAttribute(Resources3.StringTable.GetString2(91304)));
						colorFormat.ThemeColor = themeColor;
						result = true;
					}
					catch
					{
					}
				}
				break;
			}
			}
			// Tint and shade are read for every color type, so an element that carries only a tint
			// attribute still returns true.
			try
			{
				if (element.HasAttribute(Resources3.StringTable.GetString2(83948)))
				{
					colorFormat.TintAndShade = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(83948)));
					result = true;
				}
			}
			catch
			{
			}
			// A false result means the struct was left exactly as it was passed in.
			return result;
		}
	}
}
