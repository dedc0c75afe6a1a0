/*
 * Keeps colour-coding data for slide decorations in PowerPoint tags. A single slide tag holds
 * '|'-separated entries of two or three comma-separated fields. ReadShapeIdMap and
 * ReadReverseIdMap parse that tag with opposite key directions, RegisterShapeId adds an entry
 * numbered by NextFreeIndex, and SaveSlideContext and SaveColorMap overwrite the whole tag.
 * ResetMatchingColor removes a scheme and value tag pair from a shape or slide when it matches a
 * given colour kind. ProcessSlideColors resolves new values for a context's colour scheme, saves
 * them to the tag, then recolours or retints each listed shape whose stored colour value changed
 * and passes shapes on to ApplyColorMode.
 */
namespace SlideAnimation
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Drawing;
  using Microsoft.Office.Core;
  using Microsoft.Office.Interop;
  using Microsoft.Office.Interop.PowerPoint;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using PowerPointTools2;
  using Conversion;
  using ShapeArrangement;
  using ImageProcessing;
  using SlideTagging;

  internal partial class SlideAnimator
  {
    #region Color Code Shape

    /// <summary>
    /// param picks the tag pair: 0 animate, 1 emphasis, 2 motion, 3 the slide's own pair; any other
    /// value does nothing. For 0 to 2, both tags must exist and the scheme must parse to a
    /// ColorKind other than Color_Mixed that equals colorView. The stored value must also convert
    /// to an integer, or nothing is deleted. The slide argument is read only for param 3, and item
    /// only for 0 to 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetMatchingColor(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape item, int param, ColorChoice.ColorKind colorView, List<int> colorUsedList)
    {
        if (param == 0)
        {
            if (PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideAnimateScheme") && PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideAnimateColorValue"))
            {
                ColorChoice.ColorKind colorCode = ColorChoice.ColorKind.Color_Mixed;
                // A scheme tag that does not name a ColorKind ends the method at once, leaving
                // both tags in place.
                if (!Enum.TryParse(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideAnimateScheme"), out colorCode))
                {
                    return;
                }
                if (colorCode != ColorChoice.ColorKind.Color_Mixed && colorCode == colorView)
                {
                    try
                    {
                        // A value tag that is not an integer makes Convert.ToInt32 throw
                        // FormatException or OverflowException. The catch swallows it, so both
                        // tags stay.
                        int colorValue = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideAnimateColorValue"));
                        // Rand and RGB clear the tags whatever value is stored. Theme clears
                        // them only when the stored value is in colorUsedList, so a theme colour
                        // that is no longer in use keeps its tags.
                        if (colorView == ColorChoice.ColorKind.Color_Rand || colorView == ColorChoice.ColorKind.Color_RGB || (colorView == ColorChoice.ColorKind.Color_Theme && colorUsedList.IndexOf(colorValue) != -1))
                        {
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideAnimateScheme");
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideAnimateColorValue");
                        }
                    }
                    catch (System.SystemException) { }
                }
            }
        }
        else if (param == 1)
        {
            // Same rules as param 0, applied to the emphasis tag pair.
            if (PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideEmphasisScheme") && PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideEmphasisColorValue"))
            {
                ColorChoice.ColorKind colorCode = ColorChoice.ColorKind.Color_Mixed;
                if (!Enum.TryParse(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideEmphasisScheme"), out colorCode))
                {
                    return;
                }
                if (colorCode != ColorChoice.ColorKind.Color_Mixed && colorCode == colorView)
                {
                    try
                    {
                        int colorValue = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideEmphasisColorValue"));
                        if (colorView == ColorChoice.ColorKind.Color_Rand || colorView == ColorChoice.ColorKind.Color_RGB || (colorView == ColorChoice.ColorKind.Color_Theme && colorUsedList.IndexOf(colorValue) != -1))
                        {
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideEmphasisScheme");
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideEmphasisColorValue");
                        }
                    }
                    catch (System.SystemException) { }
                }
            }
        }
        else if (param == 2)
        {
            // Motion tags count only on shapes whose text frame holds text. HasTextFrame is tested
            // first, so TextFrame2 is read only when the shape has a text frame.
            if (item.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && item.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideMotionScheme") && PowerPointHelpers.ShapeHasTag(item, "QAAniPFullSlideMotionColorValue"))
            {
                ColorChoice.ColorKind colorCode = ColorChoice.ColorKind.Color_Mixed;
                if (!Enum.TryParse(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideMotionScheme"), out colorCode))
                {
                    return;
                }
                if (colorCode != ColorChoice.ColorKind.Color_Mixed && colorCode == colorView)
                {
                    try
                    {
                        int colorValue = Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(item, "QAAniPFullSlideMotionColorValue"));
                        if (colorView == ColorChoice.ColorKind.Color_Rand || colorView == ColorChoice.ColorKind.Color_RGB || (colorView == ColorChoice.ColorKind.Color_Theme && colorUsedList.IndexOf(colorValue) != -1))
                        {
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideMotionScheme");
                            PowerPointHelpers.DeleteShapeTag(item, "QAAniPFullSlideMotionColorValue");
                        }
                    }
                    catch (System.SystemException) { }
                }
            }
        }
        else if (param == 3)
        {
            // Unlike the shape branches, this one uses Enum.Parse and has no try, so an
            // unrecognised scheme name throws out to the caller.
            if (slide != null && PowerPointHelpers.SlideHasTag(slide, "QAAniPFullAnimateSlideColorScheme"))
            {
                var slideColorFlag = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointHelpers.GetSlideTagValue(slide, "QAAniPFullAnimateSlideColorScheme"));
                // The slide's own scheme must qualify first: Rand, RGB, or Theme with a value
                // tag whose number is in colorUsedList. A non-numeric value tag throws here.
                if ((slideColorFlag == ColorChoice.ColorKind.Color_Theme && PowerPointHelpers.SlideHasTag(slide, "QAAniPFullAnimateSlideColorValue") && colorUsedList.FindIndex((value) => value == Convert.ToInt32(PowerPointHelpers.GetSlideTagValue(slide, "QAAniPFullAnimateSlideColorValue"))) != -1) || slideColorFlag == ColorChoice.ColorKind.Color_Rand || slideColorFlag == ColorChoice.ColorKind.Color_RGB)
                {
                    // colorView is tested separately from the slide's own scheme. A slide tagged
                    // Rand passes the first test and is still cleared when colorView is Theme,
                    // provided its value is in colorUsedList. With an empty colorUsedList,
                    // FindIndex returns -1 without running the lambda, so Theme never matches.
                    if (colorView == ColorChoice.ColorKind.Color_Rand || colorView == ColorChoice.ColorKind.Color_RGB || (colorView == ColorChoice.ColorKind.Color_Theme && colorUsedList.FindIndex((value) => value == Convert.ToInt32(PowerPointHelpers.GetSlideTagValue(slide, "QAAniPFullAnimateSlideColorValue"))) != -1))
                    {
                        // The slide tags decide the match, and the deletion runs against the
                        // slide's tags.
                        slide.Tags.Delete("QAAniPFullAnimateSlideColorValue");
                        slide.Tags.Delete("QAAniPFullAnimateSlideColorScheme");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parses the tag into a map from each entry's second field to its first; a third field is
    /// ignored. For '1,7|2,9,Title' it returns {7→1, 9→2}. Entries with fewer than two fields or a
    /// non-integer field are skipped, and an empty tag gives an empty map. Two entries sharing a
    /// second field make Dictionary.Add throw ArgumentException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Dictionary<int, int> ReadShapeIdMap(Microsoft.Office.Interop.PowerPoint.Slide slide)
    {
        var colorCodeItemList = new Dictionary<int, int>();
        if (PowerPointHelpers.SlideHasTag(slide, "QAAniPDecorateItemColorCodeIndex"))
        {
            string colorCodeIndex = PowerPointHelpers.GetSlideTagValue(slide, "QAAniPDecorateItemColorCodeIndex");
            if (colorCodeIndex != null)
            {
                var itemList = colorCodeIndex.Split('|');
                if (itemList.Length > 0)
                {
                    int decorateNum = -1;
                    int decorateColorNum = -1;
                    foreach (var item in itemList)
                    {
                        decorateNum = -1;
                        decorateColorNum = -1;
                        var params1 = item.Split(',');
                        if (params1.Length >= 2)
                        {
                            if (int.TryParse(params1[0], out decorateNum) && int.TryParse(params1[1], out decorateColorNum))
                            {
                                colorCodeItemList.Add(decorateColorNum, decorateNum);
                            }
                        }
                    }
                }
            }
        }
        return colorCodeItemList;
    }

    /// <summary>
    /// Same parse as ReadShapeIdMap with the direction flipped, first field to second, so
    /// '1,7|2,9,Title' gives {1→7, 2→9}. Here a repeated first field makes Add throw.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Dictionary<int, int> ReadReverseIdMap(Microsoft.Office.Interop.PowerPoint.Slide slide)
    {
        var colorCodeItemList = new Dictionary<int, int>();
        if (PowerPointHelpers.SlideHasTag(slide, "QAAniPDecorateItemColorCodeIndex"))
        {
            string colorCodeIndex = PowerPointHelpers.GetSlideTagValue(slide, "QAAniPDecorateItemColorCodeIndex");
            if (colorCodeIndex != null)
            {
                var itemList = colorCodeIndex.Split('|');
                if (itemList.Length > 0)
                {
                    int decorateNum = -1;
                    int decorateColorNum = -1;
                    foreach (var item in itemList)
                    {
                        decorateNum = -1;
                        decorateColorNum = -1;
                        var params1 = item.Split(',');
                        if (params1.Length >= 2)
                        {
                            if (int.TryParse(params1[0], out decorateNum) && int.TryParse(params1[1], out decorateColorNum))
                            {
                                colorCodeItemList.Add(decorateNum, decorateColorNum);
                            }
                        }
                    }
                }
            }
        }
        return colorCodeItemList;
    }

    /// <summary>
    /// Returns one more than the largest value in the map, or 1 when it is empty. Values {1, 4, 2}
    /// sort to [1, 2, 4] and give 5; gaps such as 3 are not filled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int NextFreeIndex(Dictionary<int, int> colorCodeItems)
    {
        if (colorCodeItems.Count == 0) return 1;
        var valueItemList = new List<int>();
        foreach (var item in colorCodeItems)
        {
            valueItemList.Add(item.Value);
        }
        valueItemList.Sort();
        return valueItemList[valueItemList.Count - 1] + 1;
    }

    /// <summary>
    /// Returns the index for decorateId and creates it when absent. An id already present returns
    /// its index with no tag write. A new id gets NextFreeIndex, and the tag is rebuilt from the
    /// whole map as 'index,id[,name]' entries. Example: tag '1,7,Title', decorateId 9, name 'Box'
    /// gives the map {7→1, 9→2}, writes '1,7,Title|2,9,Box' and returns 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int RegisterShapeId(Microsoft.Office.Interop.PowerPoint.Slide slide, int decorateId, string decorateName = "")
    {
        var colorCodeItems = ReadShapeIdMap(slide);
        if (!colorCodeItems.ContainsKey(decorateId))
        {
            // New
            colorCodeItems.Add(decorateId, NextFreeIndex(colorCodeItems));
            var colorCodeNames = new Dictionary<int, string>();
            if (PowerPointHelpers.SlideHasTag(slide, "QAAniPDecorateItemColorCodeIndex"))
            {
                foreach (var entry in (PowerPointHelpers.GetSlideTagValue(slide, "QAAniPDecorateItemColorCodeIndex") ?? "").Split('|'))
                {
                    // Splitting into at most three fields keeps any commas inside a name as part
                    // of it. Names are keyed by the id in the second field, the same key
                    // ReadShapeIdMap uses, and entries without a third field get no name.
                    var fields = entry.Split(new[] { ',' }, 3);
                    int entryKey;
                    if (fields.Length == 3 && int.TryParse(fields[1], out entryKey))
                    {
                        colorCodeNames[entryKey] = fields[2];
                    }
                }
            }
            // An empty decorateName is stored here but dropped on output by the non-empty test
            // below.
            colorCodeNames[decorateId] = decorateName;
            string colorCodeString = "";
            foreach (var item in colorCodeItems)
            {
                if (colorCodeString == "")
                {
                    // decorateName, when given, is appended to the new entry only. Names that
                    // earlier entries carried in the tag are read back and kept.
                    colorCodeString = item.Value + "," + item.Key + (colorCodeNames.ContainsKey(item.Key) && colorCodeNames[item.Key] != "" ? "," + colorCodeNames[item.Key] : "");
                } else
                {
                    colorCodeString = colorCodeString + "|" + item.Value + "," + item.Key + (colorCodeNames.ContainsKey(item.Key) && colorCodeNames[item.Key] != "" ? "," + colorCodeNames[item.Key] : "");
                }
            }
            // The tag is replaced with exactly the entries in the map, so an entry that
            // ReadShapeIdMap skipped as unparseable does not survive this write.
            PowerPointHelpers.SetSlideTag(slide, "QAAniPDecorateItemColorCodeIndex", colorCodeString);
            return colorCodeItems[decorateId];
        } else
        {
            if (colorCodeItems.ContainsKey(decorateId))
            {
                return colorCodeItems[decorateId];
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns S_FAILED when the slide is null or any SystemException is raised, and S_OK
    /// otherwise, including when the scheme has no indexes. Work done before an exception, such as
    /// tags already written, is not undone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SyvoMex.HRESULT ProcessSlideColors(SlideAnimator.SlideContext data, bool isNotOneClickPre = false)
    {
        try
        {
            var slide = data.Slide2;
            if (slide == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            if (data.ColorScheme.Indexes.Count > 0)
            {
                var oldCCValue = new List<int>();
                var newCCValue = new List<int>();
                var oldNewChangeList = new Dictionary<int, int>();
                // Indexing by position with ElementAt instead of foreach lets the loop overwrite
                // values in the same dictionary it walks. oldNewChangeList maps each old value to
                // its resolved one, with the first occurrence winning, while oldCCValue collects
                // keys, not old values. If Indexes is {1:100, 2:200} and ResolveRandomHex returns
                // 300 and 200, the map becomes {100→300, 200→200}. Indexes becomes {1:300, 2:200},
                // oldCCValue [1, 2] and newCCValue [300, 200].
                for (int i = 0; i < data.ColorScheme.Indexes.Count; i++)
                {
                    var item = data.ColorScheme.Indexes.ElementAt(i);
                    var val = ColorMatcher.ResolveRandomHex(item.Value, isNotOneClickPre);
                    // This read comes before the write below, so it sees the old value for the
                    // key.
                    if (!oldNewChangeList.ContainsKey(data.ColorScheme.Indexes[data.ColorScheme.Indexes.ElementAt(i).Key]))
                    {
                        oldNewChangeList.Add(data.ColorScheme.Indexes[data.ColorScheme.Indexes.ElementAt(i).Key], val);
                    }
                    data.ColorScheme.Indexes[data.ColorScheme.Indexes.ElementAt(i).Key] = val;
                    oldCCValue.Add(data.ColorScheme.Indexes.ElementAt(i).Key);
                    newCCValue.Add(val);
                }
                // The slide-level pass and the save run before the per-shape loop, so the tag
                // already holds the new values if a later shape step throws.
                this.ApplyColorMode(slide, null, 3, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                this.SaveSlideContext(data);
                var splitKey = data.ShapeIdList.Split('|').ToList();
                // isFirstLoad stays true until the first id that finds no shape; every lookup
                // after that passes false.
                bool isFirstLoad = true;
                foreach (var item in splitKey)
                {
                    var shp = PowerPointHelpers.FindShapeById(slide, item, isFirstLoad);
                    if (shp != null)
                    {
                        var val = 0;
                        // Only shapes with a numeric colour tag whose old value maps to a
                        // different new value are recoloured. A value mapped to itself leaves the
                        // shape and its tag unchanged.
                        if (PowerPointHelpers.ShapeHasTag(shp, "QAAniPDecorateItemColorValue") && int.TryParse(PowerPointHelpers.GetShapeTagValue(shp, "QAAniPDecorateItemColorValue"), out val))
                        {
                            if (oldNewChangeList.ContainsKey(val))
                            {
                                if (val != oldNewChangeList[val])
                                {
                                    // Pictures are not recoloured in place. For the first entry in
                                    // data.Entries that IsSameShape matches, a tinted copy is
                                    // added, duplicated into the scene, and given the updated tag.
                                    // The continue then skips the ApplyColorMode calls for every
                                    // changed picture, matched or not.
                                    if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                    {
                                        if (data.Entries.Count > 0)
                                        {
                                            foreach (var dp in data.Entries)
                                            {
                                                if (ShapeArranger.GetInstance().IsSameShape(dp.PowerPointShape, shp, false))
                                                {
                                                    var thumbnailShape = ImageEffects.AddTintedPictureToSlide(slide, shp, ColorMatcher.FromBgrHex(oldNewChangeList[val]));
                                                    DuplicateSceneItem(data, dp, thumbnailShape, true, false, true);
                                                    shp = thumbnailShape;
                                                    PowerPointHelpers.SetShapeTag(shp, "QAAniPDecorateItemColorValue", oldNewChangeList[val].ToString());
                                                    break;
                                                }
                                            }
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        // Other shapes take the colour directly, and their tag is
                                        // set to the new value so a later run maps from it.
                                        ShapeArranger.GetInstance().ApplyColorToShape(shp, ColorMatcher.FromBgrHex(oldNewChangeList[val]));
                                        PowerPointHelpers.SetShapeTag(shp, "QAAniPDecorateItemColorValue", oldNewChangeList[val].ToString());
                                    }
                                }
                            }
                        }
                        // A group is handled through its children, each getting modes 0, 1 and 2;
                        // any other shape gets the same three calls itself. Shapes whose tag was
                        // absent or unchanged still reach these calls.
                        if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape gShape in shp.GroupItems)
                            {
                                ApplyColorMode(slide, gShape, 0, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                                ApplyColorMode(slide, gShape, 1, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                                ApplyColorMode(slide, gShape, 2, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                            }
                        }
                        else
                        {
                            ApplyColorMode(slide, shp, 0, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                            ApplyColorMode(slide, shp, 1, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                            ApplyColorMode(slide, shp, 2, ColorChoice.ColorKind.Color_Theme, oldCCValue, newCCValue, isNotOneClickPre);
                        }
                    } else
                    {
                        isFirstLoad = false;
                    }
                }
            }
            return SyvoMex.HRESULT.S_OK;
        } catch (System.SystemException) { }
        return SyvoMex.HRESULT.S_FAILED;
    }

    /// <summary>
    /// Overwrites the slide tag with 'key,value[,text]' entries, adding the text only when Texts
    /// holds that key. Indexes {1:300, 2:200} with Texts {2:'B'} gives '1,300|2,200,B'. With no
    /// indexes the tag is set to an empty string, and a null context writes nothing. ReadShapeIdMap
    /// reads these entries keyed by their value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SaveSlideContext(SlideAnimator.SlideContext itemParam)
    {
        if (itemParam != null)
        {
            string colorCodeString = "";
            if (itemParam.ColorScheme.Indexes.Count > 0)
            {
                foreach (var item in itemParam.ColorScheme.Indexes)
                {
                    if (colorCodeString == "")
                    {
                        colorCodeString = item.Key + "," + item.Value;
                    }
                    else
                    {
                        colorCodeString = colorCodeString + "|" + item.Key + "," + item.Value;
                    }
                    if (itemParam.ColorScheme.Texts.Count > 0 && itemParam.ColorScheme.Texts.ContainsKey(item.Key))
                    {
                        colorCodeString = colorCodeString + "," + itemParam.ColorScheme.Texts[item.Key];
                    }
                }
            }
            PowerPointHelpers.SetSlideTag(itemParam.Slide2, "QAAniPDecorateItemColorCodeIndex", colorCodeString);
        }
    }

    /// <summary>
    /// Overwrites the tag with 'key,ShapeIndex,Name' for every entry. Name is always appended, so
    /// an empty name leaves a trailing comma. An empty dictionary writes an empty string, clearing
    /// every entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SaveColorMap(Microsoft.Office.Interop.PowerPoint.Slide slide, Dictionary<int, SlideColorForm.ColorEntry> cCodeItems)
    {
        string colorCodeString = "";
        if (cCodeItems.Count > 0)
        {
            foreach (var item in cCodeItems)
            {
                if (colorCodeString == "")
                {
                    colorCodeString = item.Key + "," + item.Value.ShapeIndex + "," + item.Value.Name;
                }
                else
                {
                    colorCodeString = colorCodeString + "|" + item.Key + "," + item.Value.ShapeIndex + "," + item.Value.Name;
                }
            }
        }
        PowerPointHelpers.SetSlideTag(slide, "QAAniPDecorateItemColorCodeIndex", colorCodeString);
    }
    #endregion
  }
}
