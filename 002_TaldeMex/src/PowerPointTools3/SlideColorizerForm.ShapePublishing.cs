/*
 * Handles a button click that publishes each selected PowerPoint shape as an image with colour
 * metadata. Each shape is exported to a temporary image file and analysed for dominant colours.
 * Those colours are grouped by HSL colour name to produce tags, a short palette and a description,
 * and the result goes to AnimationPublisher with a title. The text box that supplies an optional
 * title doubles as a progress display while the loop runs, and the list of fallback titles is kept
 * on the form between clicks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Animation.Publishing;
using App.Common;
using ColorModels;
using Conversion;
using Imaging;
using PowerPointClipboard;
using PowerPointTools2;
using Resources3;

namespace PowerPointTools3
{
	internal partial class SlideColorizerForm : TitleBarForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRunButtonClick(object sender, EventArgs e)
		{
			// The title is read before the loop because the same text box is overwritten with
			// progress messages; reading it afterwards would return a progress string instead of
			// the user's entry.
			string customTitle = this.ShadowAngleTextBox.Text;
			// The fallback title list is filled only when empty, so it is built on the first click
			// and reused on later clicks.
			if (this.shapeNames.Count == 0)
			{
				this.shapeNames = new List<string>
				{
					StringTable.GetString2(362616),
					StringTable.GetString2(362628),
					StringTable.GetString2(362642),
					StringTable.GetString2(362654),
					StringTable.GetString2(362666),
					StringTable.GetString2(362678),
					StringTable.GetString2(362690),
					StringTable.GetString2(362704),
					StringTable.GetString2(362726),
					StringTable.GetString2(362740),
					StringTable.GetString2(362758),
					StringTable.GetString2(362772),
					StringTable.GetString2(362784),
					StringTable.GetString2(362798),
					StringTable.GetString2(362816),
					StringTable.GetString2(362826),
					StringTable.GetString2(362834),
					StringTable.GetString2(362848),
					StringTable.GetString2(362860),
					StringTable.GetString2(362874),
					StringTable.GetString2(362892),
					StringTable.GetString2(362902),
					StringTable.GetString2(362912),
					StringTable.GetString2(362926),
					StringTable.GetString2(362940),
					StringTable.GetString2(362948),
					StringTable.GetString2(362964),
					StringTable.GetString2(362690),
					StringTable.GetString2(362978),
					StringTable.GetString2(362992),
					StringTable.GetString2(363002),
					StringTable.GetString2(363018),
					StringTable.GetString2(363032),
					StringTable.GetString2(363044),
					StringTable.GetString2(363054),
					StringTable.GetString2(363064),
					StringTable.GetString2(363078),
					StringTable.GetString2(363090),
					StringTable.GetString2(363102),
					StringTable.GetString2(363116),
					StringTable.GetString2(363130),
					StringTable.GetString2(363144),
					StringTable.GetString2(363158),
					StringTable.GetString2(363172),
					StringTable.GetString2(363186),
					StringTable.GetString2(363200),
					StringTable.GetString2(363214),
					StringTable.GetString2(363228),
					StringTable.GetString2(363242),
					StringTable.GetString2(363256),
					StringTable.GetString2(363270),
					StringTable.GetString2(363284),
					StringTable.GetString2(363298),
					StringTable.GetString2(363312),
					StringTable.GetString2(363326),
					StringTable.GetString2(363340),
					StringTable.GetString2(363354),
					StringTable.GetString2(363368),
					StringTable.GetString2(363382),
					StringTable.GetString2(363396),
					StringTable.GetString2(363410),
					StringTable.GetString2(363424),
					StringTable.GetString2(363438),
					StringTable.GetString2(363452),
					StringTable.GetString2(363466),
					StringTable.GetString2(363480),
					StringTable.GetString2(363494),
					StringTable.GetString2(363508),
					StringTable.GetString2(363522),
					StringTable.GetString2(363536),
					StringTable.GetString2(363550),
					StringTable.GetString2(363564),
					StringTable.GetString2(363578),
					StringTable.GetString2(363592),
					StringTable.GetString2(363606),
					StringTable.GetString2(363624),
					StringTable.GetString2(363640),
					StringTable.GetString2(363654),
					StringTable.GetString2(363668),
					StringTable.GetString2(363682),
					StringTable.GetString2(363696),
					StringTable.GetString2(362834),
					StringTable.GetString2(363710),
					StringTable.GetString2(363724),
					StringTable.GetString2(363738),
					StringTable.GetString2(363752),
					StringTable.GetString2(363766),
					StringTable.GetString2(363780),
					StringTable.GetString2(363792),
					StringTable.GetString2(363804),
					StringTable.GetString2(363816),
					StringTable.GetString2(363828),
					StringTable.GetString2(363840),
					StringTable.GetString2(363852),
					StringTable.GetString2(363864),
					StringTable.GetString2(363876),
					StringTable.GetString2(363888),
					StringTable.GetString2(363900),
					StringTable.GetString2(363912),
					StringTable.GetString2(363924),
					StringTable.GetString2(363938),
					StringTable.GetString2(363952),
					StringTable.GetString2(363966),
					StringTable.GetString2(363980),
					StringTable.GetString2(363994),
					StringTable.GetString2(364008),
					StringTable.GetString2(364022),
					StringTable.GetString2(364036),
					StringTable.GetString2(364050),
					StringTable.GetString2(364064),
					StringTable.GetString2(364078),
					StringTable.GetString2(364092),
					StringTable.GetString2(364106),
					StringTable.GetString2(364120),
					StringTable.GetString2(364120),
					StringTable.GetString2(364134),
					StringTable.GetString2(364148),
					StringTable.GetString2(364162),
					StringTable.GetString2(362926),
					StringTable.GetString2(364176),
					StringTable.GetString2(364190),
					StringTable.GetString2(364204),
					StringTable.GetString2(364218),
					StringTable.GetString2(364234),
					StringTable.GetString2(364250),
					StringTable.GetString2(364266),
					StringTable.GetString2(364282),
					StringTable.GetString2(364298),
					StringTable.GetString2(364314),
					StringTable.GetString2(364330),
					StringTable.GetString2(364346),
					StringTable.GetString2(364362),
					StringTable.GetString2(364378),
					StringTable.GetString2(364394),
					StringTable.GetString2(364410),
					StringTable.GetString2(364426),
					StringTable.GetString2(364442),
					StringTable.GetString2(364458),
					StringTable.GetString2(364474),
					StringTable.GetString2(364490),
					StringTable.GetString2(364506),
					StringTable.GetString2(364522),
					StringTable.GetString2(364538),
					StringTable.GetString2(364554),
					StringTable.GetString2(364570),
					StringTable.GetString2(364586),
					StringTable.GetString2(364602),
					StringTable.GetString2(364618),
					StringTable.GetString2(364634),
					StringTable.GetString2(364650),
					StringTable.GetString2(364666),
					StringTable.GetString2(364682),
					StringTable.GetString2(364698),
					StringTable.GetString2(364714)
				};
			}
			// The Random is seeded from the hash code of a fresh RNGCryptoServiceProvider object,
			// so the starting title differs between clicks.
			Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
			// titleIndex starts at a random position and advances once per published shape. With 5
			// names and a start of 4, the first shape gets name 4 and the next gets 5 % 5 = 0.
			int titleIndex = random.Next(this.shapeNames.Count);
			List<Microsoft.Office.Interop.PowerPoint.Shape> shapesToPublish = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			// The out parameter replaces the empty list allocated above, so shapesToPublish ends
			// up holding whatever the helper collected.
			PowerPointHelpers.CollectSelectedShapesOut(out shapesToPublish);
			// With no shapes selected, nothing is exported and the text box keeps the user's
			// entry.
			if (shapesToPublish.Count > 0)
			{
				int shapeIndex = 0;
				while (shapeIndex < shapesToPublish.Count)
				{
					// Progress messages pass the zero-based shapeIndex and the total, so the first
					// shape of three is reported with 0 and 3.
					this.ShadowAngleTextBox.Text = string.Format(StringTable.GetString2(364730), shapeIndex, shapesToPublish.Count);
					string imagePath = PowerPointHelper2.ExportShapeToTempFile(shapesToPublish[shapeIndex], true, 0, 0, "");
					// If the export produced no file, this shape is skipped without publishing and
					// the loop moves to the next one.
					if (File.Exists(imagePath))
					{
						this.ShadowAngleTextBox.Text = string.Format(StringTable.GetString2(364760), shapeIndex, shapesToPublish.Count);
						Dictionary<Color, int> dominantColors = new Dictionary<Color, int>();
						// maxColors caps how many dominant colours the analysis returns.
						int maxColors = 40;
						// The loop always makes three attempts. Exceptions are swallowed, so
						// dominantColors ends as the result of the last successful attempt, or
						// stays empty if every attempt fails.
						for (int k = 3; k > 0; k--)
						{
							try
							{
								// The analysis gets a clone, and the bitmap loaded from the file
								// is disposed afterwards, because Image.FromFile keeps the file
								// open until disposal.
								Bitmap bitmap = (Bitmap)Image.FromFile(imagePath);
								dominantColors = ColorParsing.ColorParser.GetDominantColors((Bitmap)bitmap.Clone(), maxColors, 24);
								bitmap.Dispose();
							}
							catch
							{
							}
						}
						this.ShadowAngleTextBox.Text = string.Format(StringTable.GetString2(364806), shapeIndex, shapesToPublish.Count);
						// Pixel counts are summed per colour name, so two reds counted 30 and 10
						// become Red with 40.
						Dictionary<HslColor.ColorName, int> countsByName = new Dictionary<HslColor.ColorName, int>();
						foreach (KeyValuePair<Color, int> keyValuePair in dominantColors)
						{
							HslColor.ColorName colorName = new HslColor(keyValuePair.Key).GetColorName();
							if (!countsByName.ContainsKey(colorName))
							{
								countsByName.Add(colorName, keyValuePair.Value);
							}
							else
							{
								countsByName[colorName] = countsByName[colorName] + keyValuePair.Value;
							}
						}
						// countsByName is reordered through the GetShapeCount, GetShapeKey and
						// ReadShapeCount selectors. Later code reads only its Count, in the
						// description choice.
						countsByName = countsByName.OrderBy(GetShapeCount).ToDictionary(GetShapeKey, ReadShapeCount);
						// dominantColors is rebuilt in the order given by GetColorCount. The loop
						// below walks the dictionary in that order, so the ordering decides which
						// colours fill the 12 palette slots.
						dominantColors = dominantColors.OrderBy(GetColorCount).ToDictionary(GetColorKey, ReadColorCount);
						List<Color> colors = new List<Color>();
						string tags = "";
						List<string> colorTags = new List<string>();
						foreach (KeyValuePair<Color, int> keyValuePair2 in dominantColors)
						{
							// Colours within tolerance 5 of white are skipped entirely: they add
							// no tag and do not count toward the palette limit.
							if (!ColorMatcher.IsWithinTolerance(keyValuePair2.Key, Color.White, 5))
							{
								HslColor.ColorName colorName2 = new HslColor(keyValuePair2.Key).GetColorName();
								// Each recognised colour name adds its tag at most once, however
								// many colours share that name. A name without a case here still
								// adds its colour to the palette, but no tag.
								switch (colorName2)
								{
								case HslColor.ColorName.Red:
									if (!colorTags.Contains(StringTable.GetString2(364852)))
									{
										colorTags.Add(StringTable.GetString2(364852));
									}
									break;
								case HslColor.ColorName.Yellow:
									if (!colorTags.Contains(StringTable.GetString2(364860)))
									{
										colorTags.Add(StringTable.GetString2(364860));
									}
									break;
								case HslColor.ColorName.Green:
									if (!colorTags.Contains(StringTable.GetString2(364868)))
									{
										colorTags.Add(StringTable.GetString2(364868));
									}
									break;
								case HslColor.ColorName.Blue:
									if (!colorTags.Contains(StringTable.GetString2(364876)))
									{
										colorTags.Add(StringTable.GetString2(364876));
									}
									break;
								case HslColor.ColorName.Purple:
									if (!colorTags.Contains(StringTable.GetString2(364884)))
									{
										colorTags.Add(StringTable.GetString2(364884));
									}
									break;
								case HslColor.ColorName.Yellow_green:
									if (!colorTags.Contains(StringTable.GetString2(364892)))
									{
										colorTags.Add(StringTable.GetString2(364892));
									}
									break;
								case HslColor.ColorName.Orange:
									if (!colorTags.Contains(StringTable.GetString2(364900)))
									{
										colorTags.Add(StringTable.GetString2(364900));
									}
									break;
								case HslColor.ColorName.Gray:
									if (!colorTags.Contains(StringTable.GetString2(364908)))
									{
										colorTags.Add(StringTable.GetString2(364908));
									}
									break;
								case HslColor.ColorName.Cyan:
									if (!colorTags.Contains(StringTable.GetString2(364916)))
									{
										colorTags.Add(StringTable.GetString2(364916));
									}
									break;
								case HslColor.ColorName.Pink:
									if (!colorTags.Contains(StringTable.GetString2(364924)))
									{
										colorTags.Add(StringTable.GetString2(364924));
									}
									break;
								}
								// The colour is added even when its name produced no tag.
								colors.Add(keyValuePair2.Key);
								// The palette stops at 12 non-white colours, and no colour beyond
								// that point is tagged.
								if (colors.Count >= 12)
								{
									break;
								}
							}
						}
						// With no tags collected, tags stays an empty string rather than the
						// result of joining an empty list.
						if (colorTags.Count > 0)
						{
							tags = string.Join(StringTable.GetString2(57982), colorTags);
						}
						this.ShadowAngleTextBox.Text = string.Format(StringTable.GetString2(364932), shapeIndex, shapesToPublish.Count);
						// The request gathers palette, file path, description, title and tags
						// before a single PublishAnimation call for this shape.
						AnimationPublisher.AnimationRequest updateInfoHelper = new AnimationPublisher.AnimationRequest();
						updateInfoHelper.SetColors(colors);
						updateInfoHelper.SetFilePath(imagePath);
						// The description is picked by how many distinct colour names were found:
						// one string for exactly one, another for exactly two, and a third for
						// every other count, including zero when analysis failed.
						updateInfoHelper.SetDescription((countsByName.Count == 1) ? StringTable.GetString2(175692) : ((countsByName.Count == 2) ? StringTable.GetString2(364974) : StringTable.GetString2(175702)));
						// An empty custom title uses the rotating fallback name, and only that
						// branch advances titleIndex. A non-empty entry gives every shape in this
						// click the same title.
						updateInfoHelper.Title = ((customTitle == "") ? this.shapeNames[titleIndex++ % this.shapeNames.Count] : customTitle);
						// The tags string joins the collected colour tags with a separator from
						// the string table.
						updateInfoHelper.Tags = tags;
						AnimationPublisher.PublishAnimation(updateInfoHelper);
					}
					// The index advances by one, so every shape in the selection is processed.
					shapeIndex++;
				}
			}
		}
	}
}
