/*
 * Builds "rolling counter" digit animations on a slide and moves slide animation settings to and
 * from an XML file. ApplyAnimation makes sure one text shape exists per digit of a count, adding
 * or dropping shapes as needed. It fills each shape with a shuffled run of digits, tags it, and
 * gives it fast character-by-character flash effects with random delays and durations.
 * ExportShapeGroups first writes a settings element through SaveSlideXml, then hands shapes
 * grouped by their group tag to AnimationXmlReader for the same file. ApplyFromFile reads that
 * element back through ParseSettings and passes the resulting preset on to ApplyEffect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml;
using AnimationImport;
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using Shuffling;
using SlideEffectRemoval;
using XmlDom;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Turns the GridPosition shapes of the context into one counter column per decimal digit
        /// of count, so the slide appears to roll through numbers. Every exception is swallowed,
        /// and the method returns S_OK on every path, including early exits that change nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyAnimation(SlideContext context, ShapeEntry entry, int count)
        {
            try
            {
                // A missing or unreachable shape is not treated as an error; the method reports
                // success without touching the slide.
                if (entry == null || !PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape))
                {
                    return HRESULT.S_OK;
                }
                Slide slide = PowerPointHelpers.GetOwningSlide(entry.PowerPointShape);
                GridPosition position = entry.Payload as GridPosition;
                // A count of 0 or 1 has no digits to roll, so nothing is done.
                if (position == null || count <= 1)
                {
                    return HRESULT.S_OK;
                }
                // Collects every reachable shape in the context whose payload is a GridPosition,
                // in entry order; list order later decides which shape shows which digit position.
                List<Shape> shapes = new List<Shape>();
                foreach (ShapeEntry item in context.Entries)
                {
                    if (item.Payload is GridPosition && PowerPointHelpers.IsShapeAccessible(item.PowerPointShape))
                    {
                        shapes.Add(item.PowerPointShape);
                    }
                }
                // bounds covers the whole slide and is used below only to centre the digit shapes
                // vertically.
                float size = 0f;
                SizeF slideSize = PowerPointHelpers.GetSlideSize();
                RectangleF bounds = new RectangleF(0f, 0f, slideSize.Width, slideSize.Height);
                if (shapes.Count > 0)
                {
                    GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
                }
                // Works out how many decimal digits count has and what its first digit is; for
                // example, 345 gives digitCount 3 and leadingDigit 3.
                int digitCount = 1;
                int leadingDigit = 1;
                if (count < 10)
                {
                    digitCount = 1;
                    leadingDigit = count;
                }
                else if (count < 100)
                {
                    digitCount = 2;
                    leadingDigit = count / 10;
                }
                else if (count < 1000)
                {
                    digitCount = 3;
                    leadingDigit = count / 100;
                }
                else if (count < 10000)
                {
                    digitCount = 4;
                    leadingDigit = count / 1000;
                }
                else if (count < 100000)
                {
                    digitCount = 5;
                    leadingDigit = count / 10000;
                }
                else if (count < 1000000)
                {
                    digitCount = 6;
                    leadingDigit = count / 100000;
                }
                else if (count < 10000000)
                {
                    digitCount = 7;
                    leadingDigit = count / 1000000;
                }
                else if (count < 100000000)
                {
                    digitCount = 8;
                    leadingDigit = count / 10000000;
                }
                else
                {
                    digitCount = 9;
                    leadingDigit = count / 100000000;
                }
                // missing is positive when shapes must be created and negative when shapes are
                // dropped; any nonzero value triggers the re-layout further down.
                int missing = digitCount - shapes.Count;
                // Shapes past index digitCount-1 are dropped from the working list but are not
                // deleted from the slide.
                if (shapes.Count > digitCount)
                {
                    List<Shape> surplus = new List<Shape>();
                    for (int i = digitCount; i < shapes.Count; i++)
                    {
                        string shapeId = shapes[i].Id.ToString();
                        // context.ShapeIdList is split on '|'; when it contains the dropped
                        // shape's id, the list is rebuilt without it, joined with a separator
                        // taken from the string table.
                        List<string> ids = (from x in context.ShapeIdList.Split('|')
                                            select x).ToList();
                        if (ids.IndexOf(shapeId) != -1)
                        {
                            ids.Remove(shapeId);
                            string joined = "";
                            foreach (string id in ids)
                            {
                                joined = ((!(joined == "")) ? (joined + Resources3.StringTable.GetString2(60816) + id) : id);
                            }
                            context.ShapeIdList = joined;
                        }
                        surplus.Add(shapes[i]);
                    }
                    foreach (Shape extra in surplus)
                    {
                        shapes.Remove(extra);
                    }
                }
                else if (shapes.Count < digitCount)
                {
                    // New digit boxes start as squares the height of the first existing shape, or
                    // 30 points when there is none; the size is overwritten below once a template
                    // shape is known.
                    size = ((shapes.Count > 0) ? shapes[0].Height : 30f);
                    for (int j = shapes.Count; j < digitCount; j++)
                    {
                        Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, size, size);
                        shape.TextFrame2.TextRange.Text = Resources3.StringTable.GetString2(55938);
                        Dictionary<string, string> tags = new Dictionary<string, string>();
                        // When no digit shape exists yet, the first context entry acts as the
                        // template. After the first new box is added, shapes[0] is that box, so
                        // later boxes copy it.
                        if (shapes.Count == 0)
                        {
                            Shape source = context.Entries[0].PowerPointShape;
                            if (source.Tags.Count > 0)
                            {
                                for (int k = 1; k <= source.Tags.Count; k++)
                                {
                                    // Tags are copied into a dictionary first and applied after
                                    // the box is formatted; a duplicate tag name would make Add
                                    // throw, which the outer catch swallows.
                                    tags.Add(source.Tags.Name(k), source.Tags.Value(k));
                                }
                            }
                            if (source.HasTextFrame == MsoTriState.msoTrue)
                            {
                                shape.TextFrame2.TextRange.Font.Size = source.TextFrame2.TextRange.Font.Size;
                                shape.TextFrame2.TextRange.Font.Name = source.TextFrame2.TextRange.Font.Name;
                                shape.TextFrame2.TextRange.Font.Bold = source.TextFrame2.TextRange.Font.Bold;
                                // PickUp and Apply copy the template's formatting onto the new
                                // box, on top of the font size, name and bold state set just
                                // above.
                                source.TextFrame2.TextRange.Select();
                                source.PickUp();
                                shape.Apply();
                            }
                            shape.Height = source.Height;
                            // Each new box is twice as wide as it is tall and sits exactly on top
                            // of its template until the re-layout below.
                            shape.Width = shape.Height * 2f;
                            shape.Left = source.Left;
                            shape.Top = source.Top;
                        }
                        else
                        {
                            if (shapes[0].Tags.Count > 0)
                            {
                                for (int l = 1; l <= shapes[0].Tags.Count; l++)
                                {
                                    tags.Add(shapes[0].Tags.Name(l), shapes[0].Tags.Value(l));
                                }
                            }
                            if (shapes[0].HasTextFrame == MsoTriState.msoTrue)
                            {
                                shape.TextFrame2.TextRange.Font.Size = shapes[0].TextFrame2.TextRange.Font.Size;
                                shape.TextFrame2.TextRange.Font.Name = shapes[0].TextFrame2.TextRange.Font.Name;
                                shape.TextFrame2.TextRange.Font.Bold = shapes[0].TextFrame2.TextRange.Font.Bold;
                                shapes[0].TextFrame2.TextRange.Select();
                                shapes[0].PickUp();
                                shape.Apply();
                            }
                            shape.Height = shapes[0].Height;
                            shape.Width = shape.Height * 2f;
                            shape.Left = shapes[0].Left;
                            shape.Top = shapes[0].Top;
                        }
                        foreach (KeyValuePair<string, string> tag in tags)
                        {
                            PowerPointHelpers.SetShapeTag(shape, tag.Key, tag.Value);
                        }
                        shapes.Add(shape);
                    }
                }
                // Lays the digit shapes out in a centred row whenever shapes were added or
                // dropped. With a 960-point-wide slide and three shapes 40 points high: start =
                // (960 - 3*(80+40))/2 = 300, so the lefts are 300, 380 and 460.
                if (missing != 0)
                {
                    float gap = shapes[0].Height;
                    float start = (slideSize.Width - shapes.Count * (shapes[0].Height * 2f + gap)) / 2f;
                    for (int m = 0; m < shapes.Count; m++)
                    {
                        Shape digitShape = shapes[m];
                        digitShape.Left = start + m * (digitShape.Height + gap);
                        // Centres each shape vertically on the slide.
                        digitShape.Top = bounds.Height / 2f + bounds.Top - digitShape.Height / 2f;
                    }
                }
                List<int> digits = new List<int>
                {
                    0,
                    1,
                    2,
                    3,
                    4,
                    5,
                    6,
                    7,
                    8,
                    9
                };
                // The leading column rolls only through 0..leadingDigit. The n < digits.Count
                // check caps it at ten entries when count is 1,000,000,000 or more and
                // leadingDigit reaches 10 or above.
                List<int> leadingDigits = new List<int>();
                for (int n = 0; n <= leadingDigit && n < digits.Count; n++)
                {
                    leadingDigits.Add(digits[n]);
                }
                // Both digit pools are shuffled with ListShuffler.ShuffleAvoidingPairs before any
                // text is built.
                leadingDigits = ListShuffler.ShuffleAvoidingPairs(leadingDigits, null);
                digits = ListShuffler.ShuffleAvoidingPairs(digits, null);
                List<Effect> effects = new List<Effect>();
                // Only the first digitCount shapes are filled; after the add or drop step above,
                // that is every shape in the list.
                for (int index = 0; index < digitCount; index++)
                {
                    string text = "";
                    // The first shape gets the shortened leading-digit run, for example "2013" for
                    // a leadingDigit of 3. Every other shape gets all ten digits in shuffled
                    // order.
                    if (index == 0)
                    {
                        foreach (int digit in leadingDigits)
                        {
                            text += digit;
                        }
                    }
                    else
                    {
                        foreach (int digit in digits)
                        {
                            text += digit;
                        }
                        // Reshuffles after each use, so the non-leading columns do not all show
                        // the same sequence.
                        digits = ListShuffler.ShuffleAvoidingPairs(digits, null);
                    }
                    shapes[index].TextFrame2.TextRange.Text = text;
                    // A spacing of -100 points pulls the characters together so the run reads as a
                    // single changing digit rather than a row of digits.
                    shapes[index].TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0f;
                    shapes[index].TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -100f;
                    shapes[index].TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12f;
                    // Marks each shape with fixed table-keyed tags, the target count and its
                    // column index.
                    PowerPointHelpers.SetShapeTag(shapes[index], Resources3.StringTable.GetString2(57988), Resources3.StringTable.GetString2(58020));
                    PowerPointHelpers.SetShapeTag(shapes[index], Resources3.StringTable.GetString2(58044), Resources3.StringTable.GetString2(76784));
                    PowerPointHelpers.SetShapeTag(shapes[index], Resources3.StringTable.GetString2(69566), count.ToString());
                    PowerPointHelpers.SetShapeTag(shapes[index], Resources3.StringTable.GetString2(76816), Resources3.StringTable.GetString2(57888));
                    PowerPointHelpers.SetShapeTag(shapes[index], Resources3.StringTable.GetString2(76836), index.ToString());
                    // Newly created shapes sit at the end of the list, so indices from
                    // digitCount-missing upward are exactly the ones added in this call. They get
                    // a fresh effect; older shapes keep theirs.
                    if (missing > 0 && index >= digitCount - missing)
                    {
                        SlideEffectRemover remover = SlideEffectRemover.GetInstance();
                        List<Shape> targets = new List<Shape>();
                        targets.Add(shapes[index]);
                        // Clears any effects on the new shape first, so it ends up with only the
                        // flash effect added next.
                        remover.RemoveEffectsFromShapes(targets, false);
                        // A Flash Once effect is converted to run by character and repeated 9999
                        // times, starting with the previous effect. This makes the characters
                        // flicker continuously.
                        Effect effect = slide.TimeLine.MainSequence.AddEffect(shapes[index], MsoAnimEffect.msoAnimEffectFlashOnce, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
                        effect.Timing.RepeatCount = 9999;
                        effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        effect.Timing.Duration = 0.01f;
                        // The value 100 is passed to AnimationCopier as the per-character
                        // separation duration of the new effect.
                        float value = 100f;
                        Dictionary<Animation2.AnimationCopier.AnimationProperty, object> parameters = new Dictionary<Animation2.AnimationCopier.AnimationProperty, object>();
                        parameters.Add(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur, value);
                        Animation2.AnimationCopier copier = Animation2.AnimationCopier.GetInstance();
                        copier.CopyEffectWithParameters(shapes[index], effect, parameters);
                        effects.Add(effect);
                    }
                    else
                    {
                        // For existing shapes, only main-sequence effects shorter than 0.04
                        // seconds are collected, such as the 0.01-second flash effects made above;
                        // other effects are left alone.
                        foreach (Effect existing in PowerPointHelpers.GetMainEffects(shapes[index]))
                        {
                            if (existing.Timing.Duration < 0.04)
                            {
                                effects.Add(existing);
                            }
                        }
                    }
                }
                // Each collected effect gets a random delay and duration in steps of 1/100.
                // random.Next(100) yields 0..99, so delays range from 0 to 4.95 seconds and
                // durations from 0 to 3.96 seconds.
                Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                foreach (Effect effect in effects)
                {
                    effect.Timing.TriggerDelayTime = random.Next(100) / 100f * 5f;
                    effect.Timing.Duration = random.Next(100) / 100f * 4f;
                }
                // Turns on timed advance for the slide's transition.
                slide.SlideShowTransition.AdvanceOnTime = MsoTriState.msoTrue;
                return HRESULT.S_OK;
            }
            catch
            {
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Writes the slide's settings element to filePath through SaveSlideXml, then passes the
        /// tagged shapes, grouped by AnimationGroup, to AnimationXmlReader for the same file. Fails
        /// without touching the file when the slide lacks a usable solution tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportShapeGroups(ShapeRange shapes, string name, ref string filePath)
        {
            Slide slide = shapes.Parent as Slide;
            if (SaveSlideXml(slide, name, ref filePath) == HRESULT.S_FAILED)
            {
                return HRESULT.S_FAILED;
            }
            // A shape is grouped only if its group tag parses to a nonzero AnimationGroup; shapes
            // with the same value share one list, and untagged shapes are skipped.
            Dictionary<AnimationGroup, List<Shape>> dictionary = new Dictionary<AnimationGroup, List<Shape>>();
            foreach (Shape item in shapes)
            {
                AnimationGroup result = AnimationGroup.None;
                if (PowerPointHelpers.ShapeHasTag(item, Resources3.StringTable.GetString2(78384)) && Enum.TryParse(PowerPointHelpers.GetShapeTagValue(item, Resources3.StringTable.GetString2(78384)), out result) && result != 0)
                {
                    if (!dictionary.ContainsKey(result))
                    {
                        dictionary.Add(result, new List<Shape>());
                    }
                    dictionary[result].Add(item);
                }
            }
            // This call runs only after SaveSlideXml has saved the file, so the settings element
            // is already on disk.
            AnimationXmlReader.GetInstance().ApplyShapeEffects(filePath, dictionary, slide, true);
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Writes a new XML file with a root element holding one settings element. That element
        /// carries the name, a tick-based id, the solution category, a tag string, and optionally a
        /// direction and notes. ParseSettings reads these attributes back under the same
        /// string-table keys, so the two methods must change together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HRESULT SaveSlideXml(Slide slide, string name, ref string filePath)
        {
            // The id is the current time in ticks, so two saves made in the same tick would share
            // an id.
            string id = DateTime.Now.Ticks.ToString();
            AnimationSolution result = AnimationSolution.Solution_Mixed;
            // A slide without the solution tag, or with an unparsable or Solution_Mixed (0) value, cannot be
            // exported.
            if (!PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(78406)) || !Enum.TryParse(PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(78406)), out result) || result == AnimationSolution.Solution_Mixed)
            {
                return HRESULT.S_FAILED;
            }
            // When the slide has no such tag, a default value from the string table is written
            // instead.
            string tag = PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(78434)) ? PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(78434)) : Resources3.StringTable.GetString2(78462);
            EncryptedXmlDocument document = new EncryptedXmlDocument();
            document.CreateXmlDeclaration(Resources3.StringTable.GetString2(71912), Resources3.StringTable.GetString2(71922), null);
            XmlElement xmlElement = document.CreateElement(Resources3.StringTable.GetString2(78482));
            XmlElement xmlElement2 = document.CreateElement(Resources3.StringTable.GetString2(74554));
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73210), name);
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(65014), id);
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73878), result.ToString());
            xmlElement2.SetAttribute(Resources3.StringTable.GetString2(73288), tag);
            AnimationDirection result2 = AnimationDirection.None;
            // The direction attribute is written only when the slide tag parses to a nonzero
            // AnimationDirection.
            if (PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(78504)) && Enum.TryParse(PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(78504)), out result2) && result2 != 0)
            {
                xmlElement2.SetAttribute(Resources3.StringTable.GetString2(78538), result2.ToString());
            }
            if (PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(78556)))
            {
                xmlElement2.SetAttribute(Resources3.StringTable.GetString2(78590), PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(78556)));
            }
            xmlElement.AppendChild(xmlElement2);
            document.AppendChild(xmlElement);
            // Save overwrites any existing file at filePath.
            document.Save(filePath);
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Rebuilds an AnimationPreset from the element SaveSlideXml writes. Returns null when the
        /// document is null, or when the root element, the settings element or its id attribute is
        /// missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationPreset ParseSettings(EncryptedXmlDocument document)
        {
            if (document == null)
            {
                return null;
            }
            XmlNode xmlNode = document.SelectSingleNode(Resources3.StringTable.GetString2(78482));
            if (xmlNode == null)
            {
                return null;
            }
            XmlElement xmlElement = (XmlElement)xmlNode.SelectSingleNode(Resources3.StringTable.GetString2(74554));
            if (xmlElement == null || !xmlElement.HasAttribute(Resources3.StringTable.GetString2(65014)))
            {
                return null;
            }
            // The id attribute is the only required field; every other attribute is optional and
            // keeps the preset's default when it is missing.
            AnimationPreset preset = new AnimationPreset(xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)));
            AnimationSolution result = AnimationSolution.Solution_Mixed;
            AnimationDirection result2 = AnimationDirection.None;
            // Enum.TryParse accepts names and numeric strings. When parsing fails, the category is
            // not set and stays at its default.
            if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73878)) && Enum.TryParse(xmlElement.GetAttribute(Resources3.StringTable.GetString2(73878)), out result))
            {
                preset.Category = result;
            }
            // Unlike the save side, a parsed value of None is still assigned to EffectType.
            if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(78538)) && Enum.TryParse(xmlElement.GetAttribute(Resources3.StringTable.GetString2(78538)), out result2))
            {
                preset.EffectType = result2;
            }
            if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73288)))
            {
                preset.Tag = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73288));
            }
            if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(78590)))
            {
                preset.Notes = xmlElement.GetAttribute(Resources3.StringTable.GetString2(78590));
            }
            return preset;
        }

        /// <summary>
        /// Loads a settings file, rejects it when ParseSettings gives null or a Solution_Mixed
        /// category, and otherwise applies it through
        /// PowerPointAnimation2.SlideAnimator.ApplyEffect. Needs an open presentation;
        /// SystemException errors such as a missing or malformed file give S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyFromFile(string filePath, bool applyNow = false, string option = "")
        {
            try
            {
                if (!PowerPointHelpers.HasActivePresentation())
                {
                    return HRESULT.S_FAILED;
                }
                EncryptedXmlDocument document = new EncryptedXmlDocument();
                // With XmlResolver set to null, Load does not resolve external DTDs or entities
                // while reading the file.
                document.XmlResolver = null;
                document.Load(filePath);
                AnimationPreset preset = null;
                if (document != null)
                {
                    preset = ParseSettings(document);
                    // A Solution_Mixed (0) category counts as unusable, matching the rule used when saving.
                    if (preset == null || preset.Category == AnimationSolution.Solution_Mixed)
                    {
                        return HRESULT.S_FAILED;
                    }
                    // ApplyEffect receives both the parsed preset and the file path; its result is
                    // returned after AnimationCopier closes its working presentation.
                    HRESULT result = PowerPointAnimation2.SlideAnimator.ApplyEffect(preset, filePath, null, applyNow, option);
                    Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                    return result;
                }
            }
            catch (SystemException)
            {
            }
            // Reached only after a caught SystemException.
            return HRESULT.S_FAILED;
        }
    }
}
