/*
 * Writes one slide's animation settings into an XML document. It rebuilds a single transition
 * element under the document's root and fills a transList with one transItem per tagged shape. It
 * then adds a positions block holding the base position, slide-level tag values, slide size and
 * the background fill from the lookup state. Most values are copied from PowerPoint slide and
 * shape tags through PowerPointHelpers, with most names taken from StringTable, so a tag name and
 * its XML attribute name usually match. Group shapes and charts also get attributes that pack
 * per-item data into comma- and hyphen-separated strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using Resources3;
using XmlDom;
using SyvoMex.HelperTool;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// Builds the transition subtree for the slide that owns shapes[0], so shapes must be
		/// non-empty and every shape is expected to sit on that same slide. The transition element
		/// has two children in order: transList, then positions. l2Value and l3Value are written as
		/// given. basePosition goes to basicPos, and lookupState supplies the background fill and
		/// the optional breakLvls list. Repeated calls on the same document replace, rather than
		/// add to, the earlier output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteSlide(EncryptedXmlDocument document, List<Shape> shapes, string l3Value, string l2Value, PointF basePosition, SceneLookupState lookupState)
		{
			// SelectSingleNode with a bare name only searches direct children of the root, so the
			// transition element is reused when it already sits there and created otherwise.
			var transition = document.FirstChild.SelectSingleNode(@"transition");
			if (transition == null)
			{
				transition = document.CreateElement(@"transition");
				document.FirstChild.AppendChild(transition);
			}
			// RemoveAll drops both the attributes and the children of a reused transition element,
			// so nothing from an earlier write survives into this one.
			transition.RemoveAll();
			// With an empty shapes list this indexer throws before anything else is written,
			// leaving transition emptied but without children.
			var slide = PowerPointHelpers.GetOwningSlide(shapes[0]);
			// A flag is true only when the tag exists and Convert.ToBoolean accepts its value
			// ("True"/"False" in any case); any other text makes Convert throw a FormatException.
			bool spBtn = PowerPointHelpers.SlideHasTag(slide, "spBtn") && Convert.ToBoolean(PowerPointHelpers.GetSlideTagValue(slide, @"spBtn"));
			bool sBtn = PowerPointHelpers.SlideHasTag(slide, @"sBtn") && Convert.ToBoolean(PowerPointHelpers.GetSlideTagValue(slide, @"sBtn"));
			((XmlElement)transition).SetAttribute(@"l2", l2Value);
			((XmlElement)transition).SetAttribute(@"l3", l3Value);
			((XmlElement)transition).SetAttribute(@"s", @"L2ThenL3");
			// Only the presence of the slide tag is checked, so a dir tag with any value, even
			// empty, produces dir="t".
			if (PowerPointHelpers.SlideHasTag(slide, "dir"))
			{
				((XmlElement)transition).SetAttribute("dir", @"t");
			}
			var tr2 = document.CreateElement(@"transList");
			string idTag = StringTable.GetString2(57988);
			// The loop visits every shape, but only shapes carrying both the idTag tag and the
			// name tag get a transItem; the rest are skipped with no placeholder.
			for (int i = 0; i < shapes.Count; ++i)
			{
				if (PowerPointHelpers.ShapeHasTag(shapes[i], idTag) && PowerPointHelpers.ShapeHasTag(shapes[i], @"name"))
				{
					var trIt = document.CreateElement("transItem");
					// The index written is the shape's zero-based position in the shapes list, not
					// a count of emitted items. For example, if shape 0 lacks tags and shape 1 has
					// them, the single transItem carries index 1.
					trIt.SetAttribute(StringTable.GetString2(65014), i.ToString());
					trIt.SetAttribute(idTag, PowerPointHelpers.GetShapeTagValue(shapes[i], idTag));
					trIt.SetAttribute(@"name", PowerPointHelpers.GetShapeTagValue(shapes[i], @"name"));
					// Each optional tag that follows is copied under the same attribute name, with
					// its raw string value, only when the shape has it.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(58118)))
					{
						trIt.SetAttribute(StringTable.GetString2(58118), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(58118)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76020)))
					{
						trIt.SetAttribute(StringTable.GetString2(76020), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76020)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76044)))
					{
						trIt.SetAttribute(StringTable.GetString2(76044), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76044)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(70518)))
					{
						trIt.SetAttribute(StringTable.GetString2(70518), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(70518)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], @"sx"))
					{
						trIt.SetAttribute(@"sx", PowerPointHelpers.GetShapeTagValue(shapes[i], @"sx"));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(71450)))
					{
						trIt.SetAttribute(StringTable.GetString2(71450), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(71450)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], @"px"))
					{
						trIt.SetAttribute(@"px", PowerPointHelpers.GetShapeTagValue(shapes[i], @"px"));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], @"py"))
					{
						trIt.SetAttribute(@"py", PowerPointHelpers.GetShapeTagValue(shapes[i], @"py"));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76118)))
					{
						trIt.SetAttribute(StringTable.GetString2(76118), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76118)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76142)))
					{
						trIt.SetAttribute(StringTable.GetString2(76142), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76142)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(70810)))
					{
						trIt.SetAttribute(StringTable.GetString2(70810), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(70810)));
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(62098)))
					{
						trIt.SetAttribute(StringTable.GetString2(62098), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(62098)));
					}
					// These two tags travel as a pair: neither is written unless the shape has
					// both.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76168)) && PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76200)))
					{
						trIt.SetAttribute(StringTable.GetString2(76168), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76168)));
						trIt.SetAttribute(StringTable.GetString2(76200), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76200)));
					}
					var sceneType = SceneAnimType.SceneNone;
					// The && chain short-circuits, so TryParse runs only when the tag exists. A
					// value that fails to parse, or that parses to SceneNone, leaves the scene
					// attribute and any tl child out.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76240)) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76240)), out sceneType) && sceneType != SceneAnimType.SceneNone)
					{
						trIt.SetAttribute(StringTable.GetString2(76240), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76240)));
						// Only the timeline scene type gets a tl child; any other valid scene type
						// writes just the scene attribute.
						if (sceneType == SceneAnimType.SceneTimeLine)
						{
							var tl = document.CreateElement(@"tl");
							// The tl element is attached only when this first tag exists. Without
							// it the created tl stays detached, and the optional tags below are
							// not read at all.
							if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76290)))
							{
								tl.SetAttribute(StringTable.GetString2(76290), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76290)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76306)))
									tl.SetAttribute(StringTable.GetString2(76306), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76306)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76340)))
									tl.SetAttribute(StringTable.GetString2(76340), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76340)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76356)))
									tl.SetAttribute(StringTable.GetString2(76356), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76356)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76370)))
									tl.SetAttribute(StringTable.GetString2(76370), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76370)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76390)))
									tl.SetAttribute(StringTable.GetString2(76390), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76390)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76410)))
									tl.SetAttribute(StringTable.GetString2(76410), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76410)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76426)))
									tl.SetAttribute(StringTable.GetString2(76426), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76426)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76442)))
									tl.SetAttribute(StringTable.GetString2(76442), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76442)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76468)))
									tl.SetAttribute(StringTable.GetString2(76468), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76468)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76492)))
									tl.SetAttribute(StringTable.GetString2(76492), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76492)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76520)))
									tl.SetAttribute(StringTable.GetString2(76520), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76520)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76542)))
									tl.SetAttribute(StringTable.GetString2(76542), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76542)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76562)))
									tl.SetAttribute(StringTable.GetString2(76562), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76562)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76586)))
									tl.SetAttribute(StringTable.GetString2(76586), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76586)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76614)))
									tl.SetAttribute(StringTable.GetString2(76614), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76614)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76638)))
									tl.SetAttribute(StringTable.GetString2(76638), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76638)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76660)))
									tl.SetAttribute(StringTable.GetString2(76660), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76660)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76682)))
									tl.SetAttribute(StringTable.GetString2(76682), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76682)));
								if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76704)))
									tl.SetAttribute(StringTable.GetString2(76704), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76704)));
								// tl is a child of transItem, so a timeline item carries nested
								// XML rather than only attributes.
								trIt.AppendChild(tl);
							}
						}
					}
					if (PowerPointHelpers.ShapeHasTag(shapes[i], @"ic"))
					{
						trIt.SetAttribute(@"ic", PowerPointHelpers.GetShapeTagValue(shapes[i], @"ic"));
					}
					// This block runs only for shapes whose idTag value equals this exact
					// string-table entry, and it copies up to four extra tags.
					if (PowerPointHelpers.GetShapeTagValue(shapes[i], idTag) == StringTable.GetString2(69490))
					{
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69550)))
							trIt.SetAttribute(StringTable.GetString2(69550), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69550)));
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69566)))
							trIt.SetAttribute(StringTable.GetString2(69566), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69566)));
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69586)))
							trIt.SetAttribute(StringTable.GetString2(69586), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69586)));
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76772)))
							trIt.SetAttribute(StringTable.GetString2(76772), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76772)));
					}
					// The name tag value selects this block. Both this block and the previous one
					// can apply to the same shape; if both copy entry 69566, SetAttribute writes
					// the same value twice.
					if (PowerPointHelpers.GetShapeTagValue(shapes[i], @"name") == StringTable.GetString2(76784))
					{
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69566)))
							trIt.SetAttribute(StringTable.GetString2(69566), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69566)));
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76816)))
							trIt.SetAttribute(StringTable.GetString2(76816), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76816)));
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(76836)))
							trIt.SetAttribute(StringTable.GetString2(76836), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(76836)));
					}
					// Group shapes and tagged charts are mutually exclusive here because of the
					// else-if. A chart branch never runs for a group even if the group has the
					// tag.
					if (shapes[i].Type == MsoShapeType.msoGroup)
					{
						// Three accumulators collect per-child entries as "index-value-value"
						// joined by commas. Each accumulator is written only if at least one child
						// contributed to it.
						string idxWithSmtChart = "", idxWithSmtTable = "", idxWithSmtPic = "";
						// GroupItems is a one-based COM collection, so j runs from 1 through
						// Count, and those one-based indexes are what appear in the strings.
						for (int j = 1; j <= shapes[i].GroupItems.Count; ++j)
						{
							var groupItem = shapes[i].GroupItems[j];
							if (PowerPointHelpers.ShapeHasTag(groupItem, idTag) && PowerPointHelpers.ShapeHasTag(groupItem, @"name"))
							{
								// The optional return-type tag is read first but appended last,
								// after the chart entry for this child has been built.
								string retType = "";
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(58118)))
								{
									retType = PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(58118));
								}
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(76168)) && PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(76200)))
								{
									// The empty-string check decides whether a leading comma is
									// needed. The first entry is written bare and later ones are
									// prefixed with ",".
									if (idxWithSmtTable == "")
									{
										idxWithSmtTable = j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(76168)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(76200));
									}
									else
									{
										idxWithSmtTable += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(76168)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(76200));
									}
								}
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(71450)))
								{
									if (idxWithSmtPic == "")
									{
										idxWithSmtPic = j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(71450));
									}
									else
									{
										idxWithSmtPic += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(71450));
									}
								}
								// Every child that passed the idTag and name test adds a chart
								// entry, whatever other tags it has. Children 2 and 5 give
								// "2-id-name,5-id-name".
								if (idxWithSmtChart == "")
								{
									idxWithSmtChart = j + "-" + PowerPointHelpers.GetShapeTagValue(groupItem, idTag) + "-" + PowerPointHelpers.GetShapeTagValue(groupItem, @"name");
								}
								else
								{
									idxWithSmtChart += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, idTag) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, @"name");
								}
								// The suffix is appended to the end of the whole string, which is
								// the entry just added. For example, "2-a-b" followed by child 5
								// with return type r gives "2-a-b,5-c-d-r".
								if (retType != "")
								{
									idxWithSmtChart += @"-" + retType;
								}
							}
						}
						if (idxWithSmtChart != "")
						{
							trIt.SetAttribute(@"idxWithSmtChart", idxWithSmtChart);
						}
						if (idxWithSmtTable != "")
						{
							trIt.SetAttribute("idxWithSmtTable", idxWithSmtTable);
						}
						if (idxWithSmtPic != "")
						{
							trIt.SetAttribute(@"idxWithSmtPic", idxWithSmtPic);
						}
					}
					else if (shapes[i].Type == MsoShapeType.msoChart && PowerPointHelpers.ShapeHasTag(shapes[i], @"hasAni"))
					{
						// The chart branch needs the hasAni tag on the shape. The tag's value is
						// ignored here, because the attribute of the same name is rebuilt from the
						// chart's series below.
						var seriesCollection = (SeriesCollection)shapes[i].Chart.SeriesCollection();
						string idxWithSmtElement = "";
						// Series are numbered from 1, and every series index is written, even one
						// with no picture-filled points.
						for (int j = 1; j <= seriesCollection.Count; ++j)
						{
							var series = seriesCollection.Item(j);
							var points = (Points)series.Points();
							if (idxWithSmtElement != "")
								idxWithSmtElement += @",";
							idxWithSmtElement += j;
							// The point loop runs from 1 through points.Count, so every point of
							// each series is checked.
							for (int k = 1; k <= points.Count; ++k)
							{
								var point = points.Item(k);
								// Only points filled with a picture or texture are listed. Other
								// fill types leave the series index alone in the string.
								if (point.Format.Fill.Type == MsoFillType.msoFillPicture ||
									point.Format.Fill.Type == MsoFillType.msoFillTextured)
								{
									// By this point the series index has already been appended, so
									// the string is never empty here and each point index is
									// joined with "-". For example, series 1 with points 3 and 4
									// and series 2 with none give "1-3-4,2".
									if (idxWithSmtElement != "")
										idxWithSmtElement += @"-";
									idxWithSmtElement += k;
								}
							}
						}
						// The check fails only when the chart has no series, so any chart with at
						// least one series writes hasAni, replacing the value copied earlier, if
						// any.
						if (idxWithSmtElement != "")
						{
							trIt.SetAttribute(@"hasAni", idxWithSmtElement);
						}
					}
					// For shapes whose name tag equals this string-table entry, two tags are
					// copied under different attribute names than the tag names they come from.
					if (PowerPointHelpers.GetShapeTagValue(shapes[i], @"name") == StringTable.GetString2(76996))
					{
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(77028)))
						{
							trIt.SetAttribute(StringTable.GetString2(77058), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(77028)));
						}
						if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(77068)))
						{
							trIt.SetAttribute(StringTable.GetString2(77100), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(77068)));
						}
						if (shapes[i].Type == MsoShapeType.msoGroup)
						{
							string firstIndexes = "";
							string secondIndexes = "";
							// Child indexes are joined with "-" rather than ",". A child with both
							// marker tags is counted only in the first list because of the
							// else-if.
							for (int j = 1; j <= shapes[i].GroupItems.Count; ++j)
							{
								var groupItem = shapes[i].GroupItems[j];
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(77120)))
								{
									if (firstIndexes == "")
									{
										firstIndexes = j.ToString();
									}
									else
									{
										firstIndexes += @"-" + j;
									}
								}
								else if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(77156)))
								{
									if (secondIndexes == "")
									{
										secondIndexes = j.ToString();
									}
									else
									{
										secondIndexes += @"-" + j;
									}
								}
							}
							// The lists are written only when non-empty, so a group with no marked
							// children adds neither attribute.
							if (firstIndexes != "")
							{
								trIt.SetAttribute(StringTable.GetString2(77202), firstIndexes);
							}
							if (secondIndexes != "")
							{
								trIt.SetAttribute(StringTable.GetString2(77240), secondIndexes);
							}
						}
					}
					// This block and the two below share one pattern for a pair of tags. A
					// non-group shape copies both values directly. A group writes a fixed
					// string-table value into the first attribute and a "j-a-b" list, comma-joined
					// over matching children, into the second.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69680)) && PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69714)))
					{
						if (shapes[i].Type == MsoShapeType.msoGroup)
						{
							string groupValues = "";
							// The loop gathers only children that carry both tags of the pair.
							// Children 1 and 3 matching give "1-x-y,3-u-v".
							for (int j = 1; j <= shapes[i].GroupItems.Count; ++j)
							{
								var groupItem = shapes[i].GroupItems[j];
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69680)) && PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69714)))
								{
									if (groupValues == "")
									{
										groupValues = j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69680)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69714));
									}
									else
									{
										groupValues += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69680)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69714));
									}
								}
							}
							// Unlike the earlier group attributes, these two are written even when
							// no child matched, in which case the second attribute is an empty
							// string.
							trIt.SetAttribute(StringTable.GetString2(69680), StringTable.GetString2(77288));
							trIt.SetAttribute(StringTable.GetString2(69714), groupValues);
						}
						else
						{
							trIt.SetAttribute(StringTable.GetString2(69680), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69680)));
							trIt.SetAttribute(StringTable.GetString2(69714), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69714)));
						}
					}
					// Same pair pattern as above, with a different pair of tags and a different
					// fixed marker value for groups.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69760)) && PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69794)))
					{
						if (shapes[i].Type == MsoShapeType.msoGroup)
						{
							string groupValues = "";
							for (int j = 1; j <= shapes[i].GroupItems.Count; ++j)
							{
								var groupItem = shapes[i].GroupItems[j];
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69760)) && PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69794)))
								{
									if (groupValues == "")
									{
										groupValues = j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69760)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69794));
									}
									else
									{
										groupValues += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69760)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69794));
									}
								}
							}
							trIt.SetAttribute(StringTable.GetString2(69760), StringTable.GetString2(77312));
							trIt.SetAttribute(StringTable.GetString2(69794), groupValues);
						}
						else
						{
							trIt.SetAttribute(StringTable.GetString2(69760), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69760)));
							trIt.SetAttribute(StringTable.GetString2(69794), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69794)));
						}
					}
					// Third instance of the pair pattern. Its group-level marker comes from yet
					// another string-table entry.
					if (PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69600)) && PowerPointHelpers.ShapeHasTag(shapes[i], StringTable.GetString2(69634)))
					{
						if (shapes[i].Type == MsoShapeType.msoGroup)
						{
							string groupValues = "";
							for (int j = 1; j <= shapes[i].GroupItems.Count; ++j)
							{
								var groupItem = shapes[i].GroupItems[j];
								if (PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69600)) && PowerPointHelpers.ShapeHasTag(groupItem, StringTable.GetString2(69634)))
								{
									if (groupValues == "")
									{
										groupValues = j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69600)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69634));
									}
									else
									{
										groupValues += @"," + j + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69600)) + @"-" + PowerPointHelpers.GetShapeTagValue(groupItem, StringTable.GetString2(69634));
									}
								}
							}
							trIt.SetAttribute(StringTable.GetString2(69600), StringTable.GetString2(77336));
							trIt.SetAttribute(StringTable.GetString2(69634), groupValues);
						}
						else
						{
							trIt.SetAttribute(StringTable.GetString2(69600), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69600)));
							trIt.SetAttribute(StringTable.GetString2(69634), PowerPointHelpers.GetShapeTagValue(shapes[i], StringTable.GetString2(69634)));
						}
					}
					// transItem is attached only after all optional attributes and the tl child
					// are set, so transList holds items in shape-list order.
					tr2.AppendChild(trIt);
				}
			}
			// transList is added before positions, so readers that depend on child order see
			// transList first.
			transition.AppendChild(tr2);
			var positions = document.CreateElement("positions");
			var basicPos = document.CreateElement("basicPos");
			// float.ToString() with no format provider uses the current culture, so the decimal
			// separator in these coordinates depends on the machine's locale.
			basicPos.SetAttribute(StringTable.GetString2(75286), basePosition.X.ToString());
			basicPos.SetAttribute(StringTable.GetString2(75292), basePosition.Y.ToString());
			// The attribute is set when either the slide tag exists, whatever its value, or
			// PowerPoint's own slide-show transition is set to advance on time.
			if (PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(77384)) || slide.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue)
			{
				basicPos.SetAttribute(StringTable.GetString2(77384), @"t");
			}
			if (spBtn)
			{
				basicPos.SetAttribute(@"spBtn", @"t");
			}
			if (sBtn)
			{
				basicPos.SetAttribute(@"sBtn", @"t");
			}
			// Slide size comes from the helper rather than from the slide object, and it is
			// written with the same culture-dependent ToString as the base position.
			var sldSz = PowerPointHelpers.GetSlideSize();
			basicPos.SetAttribute(StringTable.GetString2(77412), sldSz.Width.ToString());
			basicPos.SetAttribute(StringTable.GetString2(77436), sldSz.Height.ToString());
			// The tag value is parsed only to test it against zero. The raw tag string, not the
			// parsed integer, is what gets written. A missing tag counts as zero, and a
			// non-numeric value makes Convert.ToInt32 throw.
			var spd = PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(77462)) ? Convert.ToInt32(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77462))) : 0;
			if (spd != 0)
				basicPos.SetAttribute(StringTable.GetString2(77462), PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77462)));
			var dur = PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(77474)) ? Convert.ToInt32(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77474))) : 0;
			if (dur != 0)
				basicPos.SetAttribute(StringTable.GetString2(77474), PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77474)));
			// The same zero test as above, using Convert.ToSingle, so fractional values such as
			// "0.5" pass and "0" or "0.0" are omitted.
			var advT = PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(77492)) ? Convert.ToSingle(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77492))) : 0;
			if (advT != 0)
				basicPos.SetAttribute(StringTable.GetString2(77492), PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(77492)));
			// Same rule for advDur: written verbatim only when it parses to a non-zero float.
			var advDur = PowerPointHelpers.SlideHasTag(slide, "advDur") ? Convert.ToSingle(PowerPointHelpers.GetSlideTagValue(slide, "advDur")) : 0;
			if (advDur != 0)
				basicPos.SetAttribute("advDur", PowerPointHelpers.GetSlideTagValue(slide, "advDur"));
			// The literal "dur" tag is copied whenever it exists, with no parsing and no zero
			// check.
			if (PowerPointHelpers.SlideHasTag(slide, @"dur"))
			{
				basicPos.SetAttribute(@"dur", PowerPointHelpers.GetSlideTagValue(slide, @"dur"));
			}
			var bgFill = document.CreateElement(@"bgFill");
			// Background fill comes from the lookup state rather than the slide. A mixed color
			// kind writes no attributes, leaving an empty bgFill.
			var tFW = lookupState.DefaultColor;
			if (tFW.ColorType != ColorChoice.ColorKind.Color_Mixed)
			{
				bgFill.SetAttribute(@"fillType", tFW.ColorType.ToString());
				// A gradient with at least one stop is serialized through ToSettingString. Any
				// other kind, including a gradient with no stops, falls back to writing the
				// color's Index.
				if (tFW.ColorType == ColorChoice.ColorKind.Color_Gradient && tFW.GradientStops.Count > 0)
				{
					bgFill.SetAttribute(StringTable.GetString2(75528), tFW.ToSettingString());
				}
				else
				{
					bgFill.SetAttribute(StringTable.GetString2(75528), tFW.Index.ToString());
				}
			}
			// breakLvls is added only when IndexMap has entries. Each entry becomes an lvIt in the
			// map's enumeration order, and its key is also used to look up an optional arrange
			// value in NameMap.
			if (lookupState.IndexMap.Count > 0)
			{
				var breakLvls = document.CreateElement("breakLvls");
				foreach (var lvl in lookupState.IndexMap)
				{
					var lvIt = document.CreateElement(@"lvIt");
					lvIt.SetAttribute(StringTable.GetString2(65014), lvl.Key.ToString());
					lvIt.SetAttribute(@"level", lvl.Value.ToString());
					// A key missing from NameMap just omits arrange instead of throwing, because
					// the indexer is reached only after ContainsKey succeeds.
					if (lookupState.NameMap.ContainsKey(lvl.Key))
					{
						lvIt.SetAttribute(@"arrange", lookupState.NameMap[lvl.Key]);
					}
					breakLvls.AppendChild(lvIt);
				}
				bgFill.AppendChild(breakLvls);
			}
			// The nesting built here is positions > basicPos > bgFill > breakLvls, and positions
			// is the last child of transition.
			basicPos.AppendChild(bgFill);
			positions.AppendChild(basicPos);
			transition.AppendChild(positions);
		}
	}
}
