/*
 * Builds a SlideContext for the slide that owns a given shape by reading string-table-keyed tags
 * from the shape, its slide and the slide's shapes. Four cases are tried in a fixed order, and the
 * first that matches returns. The first case applies when the active shape carries four scene
 * tags: the shapes listed in one of them are turned into ShapeEntry objects with animation,
 * timeline, numbering and chart-point data. The second applies when the slide carries a layout
 * tag: it collects text and picture shapes and sorts them with CompareByZOrder. The third and
 * fourth collect cutting or fill-range shapes, looking one level into groups. The context is
 * passed by ref to ReadShapeAnimation and ClassifyShape so they can add to it; no match, or any
 * exception, gives null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Media;
using System.Resources;
using Microsoft.Office.Interop.PowerPoint;
using Ionic.Zip;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PowerPointTools2;
using SyvoMex.HelperTool;
using ShapeInspection;

using SlideAnimation;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
		/// <summary>
		/// NoInlining asks the JIT never to inline this method. The result is null both when no
		/// case matches and when anything inside throws, so a caller cannot tell the two apart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SlideContext BuildSlideData(Shape activeShape)

        {
			// Every COM call and every Convert call below can throw; the empty catch turns any
			// such failure, even for one shape, into a null result for the whole slide.
			try
            {
				Slide activeSlide = PowerPointHelpers.GetOwningSlide(activeShape);
                // All four tags must be present on the active shape; if any one is missing, this
                // case is skipped and the slide-level tag check below is tried instead.
                if (PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(75774)) && PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(75798)) && PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(75816)) && PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(75844)))
				{
					// The raw value is kept whole in ShapeIdList and later split on '|', so a
					// value of "12|15|20" leads to three shape lookups.
					string tName = PowerPointHelpers.GetShapeTagValue(activeShape, Resources3.StringTable.GetString2(75816));
					var sInfo = new SlideContext()
					{
						SceneId = PowerPointHelpers.GetShapeTagValue(activeShape, Resources3.StringTable.GetString2(75774)),
						SceneName = PowerPointHelpers.GetShapeTagValue(activeShape, Resources3.StringTable.GetString2(75798)),
						SceneVersion = PowerPointHelpers.GetShapeTagValue(activeShape, Resources3.StringTable.GetString2(75844)),
						ShapeIdList = tName,

					};
					// This extra scene value is optional; when the tag is absent, SceneExtra keeps
					// whatever default SlideContext gives it.
					if (PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(75868)))
					{
						sInfo.SceneExtra = PowerPointHelpers.GetShapeTagValue(activeShape, Resources3.StringTable.GetString2(75868));
					}
					sInfo.Slide2 = activeSlide;

					string[] tNames = tName.Split('|');


					// The same flag is passed into every lookup and is reset to false whenever a
					// lookup returns null.
					bool is_found = false;
					foreach (var t in tNames)
					{
						// An ID with no matching shape is skipped without any entry or error.
						Shape obj = PowerPointHelpers.FindShapeById(activeSlide, t, is_found);
						
						if(obj != null)
						{
							// These defaults only seed the out variables; if either TryParse below
							// fails, the shape gets no entry at all, not even one with default
							// types.
							FillScope stype = FillScope.SceneShape;
							SceneKind ntype = SceneKind.SceneSimpleShape;

							if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(57988)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(58044))
							)
							{
								// Enum.TryParse with this overload is case-sensitive and also
								// accepts numeric strings, so the tag values must match the enum
								// names exactly or be valid numbers.
								if (Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(57988)), out stype) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(58044)), out ntype))
								{
									var sceneObj = new ShapeEntry(obj, stype, ntype, null);
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(58118)))
									{
										sceneObj.Title = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(58118));
									}
								

									// A missing tag, an unparsable value or SceneNone all leave
									// AnimationType unset and skip the property list and the
									// timeline block.
									SceneAnimType animtype = SceneAnimType.SceneNone;
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76240)) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76240)), out animtype))
									{
										if (animtype != SceneAnimType.SceneNone)
										{
											sceneObj.AnimationType = animtype;
											if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76736)))
											{
												// Items whose key does not parse to an
												// MsoAnimProperty, or parses to msoAnimNone, are
												// dropped; values are stored as the raw strings.
												var propStrs = ParseKeyValueList(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76736)), '|', '@');
												if (propStrs.Count > 0)
												{
													foreach (var item in propStrs)
													{
														MsoAnimProperty property = MsoAnimProperty.msoAnimNone;
														string sValue = item.Value;
														if (Enum.TryParse(item.Key, out property) && property!= MsoAnimProperty.msoAnimNone)
														{
															sceneObj.AnimationProperties.Add(new KeyValuePair<MsoAnimProperty, string>(property, sValue));
														}
													}
												}
											}
											// Only timeline entries are added to AnimatedEntries
											// and set HasItems. Other animation types keep
											// only their properties.
											if (animtype == SceneAnimType.SceneTimeLine)
											{
												// The node is created and attached as Payload at the
												// end of this block even when the required tags
												// below fail, so a timeline entry can carry a node
												// with no settings applied.
												var giw = new ShapeNode(sceneObj.PowerPointShape);
												TimeLineLTDiretion direction = TimeLineLTDiretion.H;
												// No tag is read for alignment here, so Alignment is
												// set to ByFirst whenever the node is filled.
												TimeLineLTalign align = TimeLineLTalign.ByFirst;
												TimeLineLTPos pos = TimeLineLTPos.Center;
												FollowType followType = FollowType.Content;
												int step = 1;
												int startIndex = 0;
												// The conditions short-circuit left to right, so a
												// missing tag stops parsing early. If any check
												// fails, the whole fill block is skipped and the
												// node keeps its defaults.
												if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76290)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76614))
													&& Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76614)), out followType) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76638)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76682)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76682)), out startIndex) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76306)) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76306)), out direction) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76390)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76390)), out step))
												{

													// A step of zero or less, or a missing offset tag,
													// also leaves the node unfilled, even though all
													// other required tags parsed.
													if (step > 0 && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76442)))
													{
														giw.Label = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76290));
														giw.Direction = direction;
														giw.Alignment = align;


														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(78092)) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(78092)), out pos))
														{
															giw.Position = pos;
														}
														// When the offset tag equals this string-table
														// constant, IsEnabled2 is set and no offsets are
														// read. Otherwise the value is treated as a
														// comma-separated pair of floats.
														if (PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76442)) == Resources3.StringTable.GetString2(78114))
														{
															giw.IsEnabled2 = true;
														}
														else
														{
															giw.IsEnabled2 = false;
															var tempSplit = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76442)).Split(',');
															var splitDelta1 = 0.0f;
															var splitDelta2 = 0.0f;
															// With two numbers, for example "1.5,2", StartOffset
															// becomes 1.5 and EndOffset becomes 2. With one
															// number, the direction decides which of the two it
															// sets.
															if (tempSplit.Length > 1 && float.TryParse(tempSplit[0], out splitDelta1) && float.TryParse(tempSplit[1], out splitDelta2))
															{
																giw.StartOffset = splitDelta1;
																giw.EndOffset = splitDelta2;
															}
															else if (tempSplit.Length > 0 && float.TryParse(tempSplit[0], out splitDelta1))
															{
																// A single value such as "3" sets StartOffset to 3
																// for direction H and EndOffset to 3 for any other
																// direction.
																if (direction == TimeLineLTDiretion.H)
																{
																	giw.StartOffset = splitDelta1;
																}
																else
																{
																	giw.EndOffset = splitDelta1;

																}
															}
														}
														giw.SpeedFactor = step;

														// The initial values in this run only seed TryParse.
														// A property is assigned only when its tag exists
														// and parses; otherwise it keeps the ShapeNode
														// default.
														int splitIndex = -1;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76468)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76468)), out splitIndex))
														{
															giw.Delay = splitIndex;
														}

														bool splitAlways = false;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76492)) && bool.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76492)), out splitAlways))
														{
															giw.IsReversed = splitAlways;
														}


														int splitLeft = 0;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76542)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76542)), out splitLeft))
														{
															giw.GroupIndex = splitLeft;
														}
														int splitRight = 0;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76520)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76520)), out splitRight))
														{
															giw.Order = splitRight;
														}
														// The seeds 1 here and 99 below are never written to
														// the node by themselves; they matter only as the
														// starting value of the out variable.
														int lineSplitUp = 1;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76410)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76410)), out lineSplitUp))
														{
															giw.StepCount = lineSplitUp;
														}

														int lineSplitDown = 99;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76426)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76426)), out lineSplitDown))
														{
															giw.Opacity = lineSplitDown;
														}

														bool mergeAsTagNumber = false;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76562)) && bool.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76562)), out mergeAsTagNumber))
														{
															giw.AutoResize = mergeAsTagNumber;
														}

														int mergehorizontalgap = 0;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76586)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76586)), out mergehorizontalgap))
														{
															giw.ExtraLength = mergehorizontalgap;
														}

														// FollowKind, Text and FollowIndex come from tags
														// already checked in the large condition above.
														// Caption falls back to an empty string when its tag
														// is absent.
														var linewrappingmode = new FollowOptions();
														linewrappingmode.FollowKind = followType;
														linewrappingmode.Text = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76638));
														linewrappingmode.FollowIndex = startIndex;
														linewrappingmode.Caption = PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76660)) ? PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76660)) : "";


														// Duration is set only when its tag parses as an
														// int; otherwise it keeps the FollowOptions default.
														int fixedcount = -1;
														if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76704)) && int.TryParse(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76704)), out fixedcount))
														{
															linewrappingmode.Duration = fixedcount;
														}
														giw.Follow = linewrappingmode;
													}
												}
												// Timeline entries end up in AnimatedEntries and
												// also in Entries further down, because the same
												// object is added to both lists.
												sceneObj.Payload = giw;

												sInfo.HasItems = true;
												sInfo.AnimatedEntries.Add(sceneObj);
										    }
										}
									}
									// Both tags are required together. IsAnimated is true only
									// when the upper-cased value equals a string-table constant.
									// Level is 0 when the second value equals another constant and
									// 1 for any other value.
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76168)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76200)))
									{
										sceneObj.IsAnimated = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76168)).ToUpper() == Resources3.StringTable.GetString2(71676);
										sceneObj.Level = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76200)) == Resources3.StringTable.GetString2(57768) ? 0 : 1;
									}

									// The following optional tags are copied as they stand or
									// compared, after upper-casing, with the same constant used
									// for IsAnimated. An absent tag leaves the property untouched.
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(78076)))
									{
										sceneObj.ImageSource = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(78076));
									}

									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76066)))
									{
										sceneObj.IsHidden = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76066)).ToUpper() == Resources3.StringTable.GetString2(71676);
									}
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76080)))
									{
										sceneObj.IsGrouped = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76080)).ToUpper() == Resources3.StringTable.GetString2(71676);
									}

									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(71450)))
									{
										sceneObj.Tag = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(71450));
									}
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76100)))
									{
										sceneObj.GroupName = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76100));
									}
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76118)))
									{
										// IsAutomatic belongs to the shared context, not the
										// entry, so the last listed shape that carries this tag
										// decides its value.
										sInfo.IsAutomatic = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76118)).ToUpper() == Resources3.StringTable.GetString2(71676);
									}

									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(70810)))
									{
										sceneObj.Flagged = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(70810)).ToUpper() == Resources3.StringTable.GetString2(71676);
									}


									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(78126)))
									{
										sceneObj.IsEnabled = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(78126)).ToUpper() == Resources3.StringTable.GetString2(71676);
									}
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76142)))
									{
										sceneObj.Notes = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76142));
									}
									if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(58162)))
									{
										sceneObj.Alias = PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(58162));
									}

									

									// For the number category, a missing or zero limit hits
									// continue. That skips everything after this point for this
									// shape, including ReadShapeAnimation and the add to Entries.
									// A non-numeric or negative value makes Convert throw, and the
									// outer catch then returns null.
									if (sceneObj.Category == FillScope.SceneNumber)
									{
										uint limitnum = (uint)(PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(69550)) ? Convert.ToUInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(69550))) : 0);
										if(limitnum == 0)
										{
											continue;
										}
										// The step defaults to -1, and both flags default to true
										// when their tags are absent; Convert.ToBoolean accepts
										// only "True" or "False" in any case.
										int limitstep = -1;
										bool isWithEffect = true;
										bool isWithAnimate = true;
										if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(69566)))
										{
											limitstep = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(69566)));
										}
										if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(69586)))
										{
											isWithEffect = Convert.ToBoolean(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(69586)));
										}
										if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76772)))
										{
											isWithAnimate = Convert.ToBoolean(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76772)));
										}
										// Payload is overwritten here, so a ShapeNode set by the
										// timeline block is replaced for number shapes. The
										// turntable and ID-number checks below can overwrite it
										// again, and the last matching check wins.
										var item = new ChartShape(limitnum, limitstep, isWithEffect, isWithAnimate);
										sceneObj.Payload = item;
									}
									if (sceneObj.PictureKindValue == SceneKind.SceneTurntable)
									{
										// The count defaults to 1 without its tag. The flag below
										// is true for any value above zero, so "0" or a negative
										// number turns it off.
										int tsnumber = PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(77058)) ? Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(77058))) : 1;
										bool isuppertexttotagnumber = true;

										if (PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(77100)))
										{
											isuppertexttotagnumber = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(77100))) > 0 ? true : false;
										}

										var item = new GroupedShape(tsnumber, isuppertexttotagnumber);

										sceneObj.Payload = item;
									}
																		// 编号图元信息
									if (sceneObj.PictureKindValue == SceneKind.SceneIDNumbers && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(69566)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76816)) && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76836)))
									{
										int sid = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(69566)));
										int eid = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76836)));
										var item = new GridPosition(sid, eid);
										sceneObj.Payload = item;
									}
																		// Non-group shapes are read directly. Groups are
																		// handled in the else branch, where each child is
																		// read separately and the group itself is not passed
																		// to ReadShapeAnimation.
																		if (obj.Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
									{
										// Sound media shapes are forced visible before their
										// animation is read.
										if (obj.Type == Microsoft.Office.Core.MsoShapeType.msoMedia && obj.MediaType == PpMediaType.ppMediaTypeSound)
										{
											sceneObj.IsVisible = true;
										}
										// The false argument marks a top-level read, while group
										// children below pass true. The context goes by ref so the
										// callee can record data on it.
										var siibject = ReadShapeAnimation(obj, ref sInfo, false);
										if (siibject != null)
										{
											sceneObj.PrimaryColor = siibject.PrimaryColor ;
											sceneObj.TertiaryColor = siibject.TertiaryColor;
											sceneObj.TertiaryColor = siibject.TertiaryColor;
										}
										// Classification runs after the colours are copied, so it
										// sees the colours taken from the read animation.
										ClassifyShape(sceneObj, ref sInfo);
										// The tag lists 1-based series indices, each with point
										// indices. Out-of-range indices are skipped. For example,
										// if series 2 has 3 points and the list holds points 1 and
										// 5, only point 1 gets an entry.
										if (obj.Type == Microsoft.Office.Core.MsoShapeType.msoChart && PowerPointHelpers.ShapeHasTag(obj, Resources3.StringTable.GetString2(76962)))
									    {
									    	SeriesCollection collection = obj.Chart.SeriesCollection();
									    	var ds = ParseGroupedRows(PowerPointHelpers.GetShapeTagValue(obj, Resources3.StringTable.GetString2(76962)), '|', ',');
									    	foreach (var item in ds)
									    	{
									    		int i = item.Key;
									    		if (collection.Count >= i && i >= 1)
									    		{
													Points datas = collection.Item(i).Points();
									    			foreach (var p in item.Value)
									    			{
									    				int j = Convert.ToInt32(p);
									    				if (datas.Count >= j && j > 0)
									    				{
															sInfo.HasItems = true;
															// Each valid point becomes its own entry with the
															// same category and kind as the chart. It goes into
															// PointEntries, not Entries, and it marks the
															// context as having items.
															var pointObj = new ShapeEntry(obj, stype, ntype, null);
															pointObj.AnchorPoint = datas.Item(j);
															sInfo.PointEntries.Add(pointObj);
									    				}
									    			}
									    		}
									    	}
									    }
									}
									else
									{
										// Children for which ReadShapeAnimation returns null are
										// left out, so Children can be shorter than GroupItems.
										foreach (Shape child in obj.GroupItems)
										{
											var childObj = ReadShapeAnimation(child, ref sInfo, true);
											if (childObj != null)
											{
												sceneObj.Children.Add(childObj);
											}
										}
										// The group is classified only after all its children are
										// collected, so ClassifyShape sees the full Children list.
										ClassifyShape(sceneObj, ref sInfo);
									}
									// Only shapes that passed both enum parses and were not
									// skipped by the number-limit check reach this list.
									sInfo.Entries.Add(sceneObj);
								}
							}
						}
						else
						{
							is_found = false;
						}
					}
					// The context is returned even when no listed shape was found, in which case
					// its lists stay empty.
					return sInfo;
				}

				// This case is reached only when the active shape lacks the scene tags. It works
				// from a tag on the slide, not on the shape, and scans every shape on the slide.
				if (PowerPointHelpers.SlideHasTag(activeSlide, Resources3.StringTable.GetString2(78148)))
				{
					var smartInfo = new SlideContext();
					smartInfo.LayoutInfo = ShapeInspector.GetBackgroundInfo(activeSlide);
					smartInfo.IsAutomatic = true;
					// The COM shape collection is copied into a list once, before the loop.
					var slideShapes = activeSlide.Shapes.Cast<Shape>().ToList();
					ShapeEntry entry = null;
					foreach (var sp in slideShapes)
					{
						bool merged = false;
						PictureFlags flags = ShapeInspector.GetShapeEquipType(sp);
						// Text shapes that split singly and share a group name are folded into the
						// first matching text entry. Both shapes become group text, the later text
						// is appended to its Text, and the later shape is not added
						// separately.
						if (flags.HasFlag(PictureFlags.Text) || flags.HasFlag(PictureFlags.NullText))
						{
							SlideModels.EmphasisInfo emphasis = ShapeInspector.GetEmphasisInfo(sp);
							entry = new ShapeEntry(sp, FillScope.SceneSmartText, SceneKind.SceneSmartSiglText, null);
							entry.Emphasis = emphasis;
							entry.GroupName = emphasis.GroupName;
							// The loop does not break, so a new text shape can join several
							// existing entries. The split-mode test uses the new shape's emphasis,
							// not the existing entry's. For example, with text shapes A, B and C
							// in one group, B and C both become children of A, A's Text gains both
							// texts, and only A stays in Entries.
							foreach (var existing in smartInfo.Entries)
							{
								if (existing.Category == FillScope.SceneSmartText && emphasis.TextEffect == TaldeMex.PersonalSmartLayout.SmartLayoutTextEffect.SingleSplit && existing.GroupName == entry.GroupName)
								{
									existing.PictureKindValue = SceneKind.SceneSmartGroupText;
									entry.PictureKindValue = SceneKind.SceneSmartGroupText;
									existing.Children.Add(entry);
									existing.Text += sp.TextFrame2.TextRange.Text;
									merged = true;
								}
							}
						}
						else if (flags.HasFlag(PictureFlags.Picture) || flags.HasFlag(PictureFlags.PictureArt) || flags.HasFlag(PictureFlags.PictureGroup) || flags.HasFlag(PictureFlags.NullPicture))
						{
							EffectModels.PictureShapeInfo picture = ShapeInspector.GetPictureInfo(sp);
							// Picture-group shapes get the group-picture kind; every other picture
							// flag gets the single-picture kind.
							var pictureEntry = new ShapeEntry(sp, FillScope.SceneSmartPic, flags.HasFlag(PictureFlags.PictureGroup) ? SceneKind.SceneSmartGroupPic : SceneKind.SceneSmartShapePic, null);
							pictureEntry.Transition = picture;
							entry = pictureEntry;
							entry.GroupName = picture.GroupName;
						}
						else
						{
							// Shapes with neither text nor picture flags are left out of the
							// result.
							continue;
						}
						if (!merged)
						{
							smartInfo.Entries.Add(entry);
						}
					}
					// Sorting happens once, after every entry is added, so merged children keep
					// the order in which they were found.
					smartInfo.Entries.Sort(CompareByZOrder);
					return smartInfo;
				}

				// The active shape's tag chooses this case, but entries come from every shape on
				// the slide that carries the same tag. Each entry's group name is the tag value.
				if (PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(64280)))
				{
					var cutInfo = new SlideContext();
					cutInfo.IsAutomatic = true;
					var slideShapes = activeSlide.Shapes.Cast<Shape>().ToList();
					foreach (var sp in slideShapes)
					{
						// Only one level of a group is searched: a tagged group shape itself is
						// not added, and nested groups inside it are not entered.
						if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
						{
							foreach (Shape child in sp.GroupItems)
							{
								if (PowerPointHelpers.ShapeHasTag(child, Resources3.StringTable.GetString2(64280)))
								{
									var cutObj = new ShapeEntry(child, FillScope.SceneCutting, SceneKind.SceneCutting, null);
									cutObj.GroupName = PowerPointHelpers.GetShapeTagValue(child, Resources3.StringTable.GetString2(64280));
									cutInfo.Entries.Add(cutObj);
								}
							}
							continue;
						}
						if (PowerPointHelpers.ShapeHasTag(sp, Resources3.StringTable.GetString2(64280)))
						{
							var cutObj = new ShapeEntry(sp, FillScope.SceneCutting, SceneKind.SceneCutting, null);
							cutObj.GroupName = PowerPointHelpers.GetShapeTagValue(sp, Resources3.StringTable.GetString2(64280));
							cutInfo.Entries.Add(cutObj);
						}
					}
					return cutInfo;
				}

				// This case works like the cutting case above, but uses the fill-range tag and
				// kinds. It is reached only when the cutting tag is absent from the active shape.
				if (PowerPointHelpers.ShapeHasTag(activeShape, Resources3.StringTable.GetString2(64348)))
				{
					var fillInfo = new SlideContext();
					fillInfo.IsAutomatic = true;
					var slideShapes = activeSlide.Shapes.Cast<Shape>().ToList();
					foreach (var sp in slideShapes)
					{
						if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
						{
							foreach (Shape child in sp.GroupItems)
							{
								if (PowerPointHelpers.ShapeHasTag(child, Resources3.StringTable.GetString2(64348)))
								{
									var fillObj = new ShapeEntry(child, FillScope.SceneFillRange, SceneKind.SceneFillRange, null);
									fillObj.GroupName = PowerPointHelpers.GetShapeTagValue(child, Resources3.StringTable.GetString2(64348));
									fillInfo.Entries.Add(fillObj);
								}
							}
							continue;
						}
						if (PowerPointHelpers.ShapeHasTag(sp, Resources3.StringTable.GetString2(64348)))
						{
							var fillObj = new ShapeEntry(sp, FillScope.SceneFillRange, SceneKind.SceneFillRange, null);
							fillObj.GroupName = PowerPointHelpers.GetShapeTagValue(sp, Resources3.StringTable.GetString2(64348));
							fillInfo.Entries.Add(fillObj);
						}
					}
					return fillInfo;
				}
			}
			catch (Exception)
			{
			}
			// Reached when none of the four cases matched or when the catch swallowed an
			// exception.
			return null;
        }
    }
}
