/*
 * These members work with theme colour indexes that are recorded in shape and slide tags.
 * ShapeUsesColor is a read-only test with four modes. Modes 0 to 2 read a kind/index pair of shape
 * tags, and mode 3 reads slide tags instead. SelectShapesByColor uses that test to select the
 * listed shapes that carry a given index. ReplaceColorIndex first repoints an index in
 * Params.ColorScheme, then recolours the background and the listed shapes through ApplyColorMode
 * and picture tinting. ApplyColorMappings removes indexes from the colour map stored on the slide,
 * resets matching colours through ResetMatchingColor, and writes the reduced map back with
 * SaveColorMap.
 */
using SlideTagging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Linq;
using SyvoMex;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SlideAnimation
{
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Returns true only when the colour that the tags record for the chosen mode is of the
        /// requested kind and its index is in colorIndexs. Modes 0 to 2 use only shape, and mode 3
        /// uses only slide. Any other mode value returns false. Each Enum.Parse runs outside its
        /// try, so a tag value that is not a ColorKind name throws to the caller, while a failed
        /// Convert.ToInt32 is caught and the method returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ShapeUsesColor(PowerPoint.Slide slide, PowerPoint.Shape shape, int ColorCheck, ColorChoice.ColorKind colorType, List<int> colorIndexs)
        {
            // A shape missing either tag of the pair is reported as not using the colour.
            if (ColorCheck == 0)
            {
                if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69680)) && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69714)))
                {
                    ColorChoice.ColorKind _colorType = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69680)));
                    // A tag of Color_Mixed never matches, even when Color_Mixed is the requested
                    // kind.
                    if (_colorType != ColorChoice.ColorKind.Color_Mixed && _colorType == colorType)
                    {
                        try
                        {
                            Int32 colorIndex = Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69714)));

                            // A picture whose fill is hidden is rejected before the index is
                            // compared, even if its tagged index is in the list.
                            if (shape.Type == Office.MsoShapeType.msoPicture && shape.Fill.Visible == Office.MsoTriState.msoFalse)
                            {
                                return false;
                            }

                            // Since _colorType already equals colorType, only the theme kind can
                            // yield true. For example, with list [4, 6] and an index tag of "6"
                            // this returns true, but an RGB tag matched to an RGB request returns
                            // false.
                            return (colorType == ColorChoice.ColorKind.Color_Theme && colorIndexs.IndexOf(colorIndex) != -1);
                        }
                        catch (SystemException)
                        {

                        }
                    }
                }
            }
            else if (ColorCheck == 1)
            {
                //线条
                if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69760)) && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69794)))
                {
                    // The line mode reads its own tag pair and has no picture check.
                    ColorChoice.ColorKind _colorType = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69760)));
                    if (_colorType != ColorChoice.ColorKind.Color_Mixed && _colorType == colorType)
                    {
                        try
                        {
                            Int32 colorIndex = Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69794)));

                            return (colorType == ColorChoice.ColorKind.Color_Theme && colorIndexs.IndexOf(colorIndex) != -1);
                        }
                        catch (SystemException)
                        {

                        }
                    }
                }
            }
            else if (ColorCheck == 2)
            {
                //文字颜色

                if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame2.HasText == Office.MsoTriState.msoTrue && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69600)) && PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(69634)))
                {
                    // Reached only for shapes that have a text frame holding text and both text
                    // tags.
                    ColorChoice.ColorKind _colorType = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69600)));
                    if (_colorType != ColorChoice.ColorKind.Color_Mixed && _colorType == colorType)
                    {
                        try
                        {
                            // A non-solid text fill returns false before the index tag is read.
                            if (shape.TextFrame2.TextRange.Font.Fill.Type != Office.MsoFillType.msoFillSolid)
                            {
                                return false;
                            }

                            Int32 colorIndex = Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(69634)));

                            return (colorType == ColorChoice.ColorKind.Color_Theme && colorIndexs.IndexOf(colorIndex) != -1);
                        }
                        catch (SystemException)
                        {

                        }
                    }
                }
            }
            else if (ColorCheck == 3)
            {
                // 填充

                if (slide != null && PowerPointTools2.PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(75550)))
                {
                    // Mode 3 ignores the shape argument and is skipped when slide is null.
                    ColorChoice.ColorKind _slideBackColorType = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75550)));
                    if (colorType == _slideBackColorType)
                    {
                        // For the theme kind the slide's index tag must be present and its value
                        // in colorIndexs. The lambda re-reads and converts the tag for each list
                        // element, outside any try, so a non-numeric value throws here. Other
                        // kinds skip the index check.
                        if (_slideBackColorType != ColorChoice.ColorKind.Color_Theme || (PowerPointTools2.PowerPointHelpers.SlideHasTag(slide, Resources3.StringTable.GetString2(75528)) && colorIndexs.FindIndex((int i) =>
                        {
                            return i == Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528)));
                        }) != -1))
                        {
                            switch (_slideBackColorType)
                            {
                                case ColorChoice.ColorKind.Color_RGB:
                                case ColorChoice.ColorKind.Color_Rand:
                                case ColorChoice.ColorKind.Color_Gradient:
                                    // RGB and random kinds always return false here. Gradient
                                    // continues only when the live background fill is a gradient.
                                    if (slide.Background.Fill.Type == Office.MsoFillType.msoFillGradient && _slideBackColorType == ColorChoice.ColorKind.Color_Gradient)
                                    {
                                        // The same slide tag that holds a number for the theme
                                        // kind is parsed here as gradient text.
                                        ColorChoice gradientColorOld = ColorChoice.ParseGradient(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slide, Resources3.StringTable.GetString2(75528)));
                                        if (gradientColorOld.ColorType == ColorChoice.ColorKind.Color_Gradient && gradientColorOld.GradientStops.Count > 0)
                                        {
                                            // the fill's stops are 1-based and the choice's GradientStops are
                                            // 0-based, so stop i pairs with entry i - 1. The loop
                                            // stops at the shorter of the two: 3 live stops with 2
                                            // stored entries checks only stops 1 and 2.
                                            for (int i = 1; i <= slide.Background.Fill.GradientStops.Count && i <= gradientColorOld.GradientStops.Count; i++)
                                            {
                                                Office.GradientStop gradientStop = slide.Background.Fill.GradientStops[i];

                                                List<float> gradientParam = gradientColorOld.GradientStops[i - 1];
                                                // Each stored stop list needs at least four values:
                                                // position 1 is read as a colour index and position
                                                // 3 as a kind code. Shorter lists are skipped.
                                                if (gradientParam.Count >= 4)
                                                {
                                                    int colorOldType = (Int32)gradientParam[3];
                                                    if (colorOldType == 1)
                                                    {
                                                        if ((Int32)colorType == colorOldType)
                                                        {
                                                            // The first stop whose kind code is 1 and equals the
                                                            // requested kind's numeric value decides the result,
                                                            // and later stops are not examined.
                                                            return colorIndexs.Contains((Int32)gradientParam[1]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Reached when no stop decided.
                                        return false;
                                    }

                                    return false;
                                case ColorChoice.ColorKind.Color_Theme:
                                    {
                                        // The theme kind gets here only after the index membership
                                        // test above.
                                        return true;
                                    }
                            }
                        }
                    }
                }
            }



            // Every unmatched path, every caught conversion failure and every unknown mode end
            // here.
            return false;
        }

        /// <summary>
        /// Repoints colorIndexSource in the scheme to colorIndexDest, then recolours the background
        /// and the listed shapes. The scheme is changed before any recolouring, so a failure
        /// partway leaves the new mapping in place. SaveSlideContext runs after the try, whether
        /// the work ended normally or in a caught exception. A full run returns S_OK; every other
        /// path returns S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ReplaceColorIndex(SlideContext Params, int colorIndexSource, int colorIndexDest)
        {
            HRESULT result = HRESULT.S_OK;
            try
            {
                PowerPoint.Slide slideDest = Params.Slide2;
                // These early returns exit before the scheme is changed and before
                // SaveSlideContext runs.
                if (slideDest == null)
                {
                    return HRESULT.S_FAILED;
                }

                if (!Params.ColorScheme.Indexes.ContainsKey(colorIndexSource))
                {
                    return HRESULT.S_FAILED;
                }
                // The value the source key mapped to before this call. Shapes tagged with it are
                // the ones recoloured directly below.
                int orgColorIndex = Params.ColorScheme.Indexes[colorIndexSource];

                Params.ColorScheme.Indexes[colorIndexSource] = colorIndexDest;
                {
                    // Single-element lists make ApplyColorMode map exactly the source index to the
                    // destination.
                    List<int> colorIndexSrcList = new List<int>() { colorIndexSource };
                    List<int> colorIndexDestList = new List<int>() { colorIndexDest };
                    //幻灯片背景
                    ApplyColorMode(slideDest, null, 3, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);

                    // Ids are '|'-separated, and an empty ShapeIdList still yields one empty id to
                    // look up.
                    List<string> pickupSids = Params.ShapeIdList.Split('|').ToList();
                    // The flag turns false at the first id that does not resolve, and every later
                    // lookup receives false.
                    Boolean notOnlySelect = true;

                    foreach (string sid in pickupSids)
                    {
                        PowerPoint.Shape shape = PowerPointTools2.PowerPointHelpers.FindShapeById(slideDest, sid, notOnlySelect);
                        if (shape != null)
                        {
                            Int32 id = 0;

                            // The tag must parse, equal the old mapped value and differ from the
                            // destination. For example, with source 2 mapped to 10 and destination
                            // 15, a shape tagged "10" is recoloured and retagged "15", while one
                            // already tagged "15" is left alone.
                            if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, Resources3.StringTable.GetString2(62098)) && Int32.TryParse(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, Resources3.StringTable.GetString2(62098)), out id) && id == orgColorIndex && id != colorIndexDest)
                                //找到了要替换Id的形状
                            {
                                //形状是图片
                                if (shape.Type == Office.MsoShapeType.msoPicture)
                                {
                                    // A tinted copy is added only when some entry in
                                    // Params.Entries is the same shape. Either way the continue
                                    // below skips every ApplyColorMode pass for this picture.
                                    if (Params.Entries.Count > 0)
                                    {
                                        foreach (var page in Params.Entries)
                                        {
                                            if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(page.PowerPointShape, shape, false))
                                            {
                                                //新形状
                                                var destShape = ImageProcessing.ImageEffects.AddTintedPictureToSlide(slideDest, shape, Conversion.ColorMatcher.FromBgrHex(colorIndexDest));
                                                DuplicateSceneItem(Params, page, destShape, true, false, true);

                                                // The new shape receives the destination tag. The
                                                // break ends the entry search, not the shape loop.
                                                shape = destShape;
                                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(62098), colorIndexDest.ToString());
                                                break;
                                            }
                                        }
                                    }

                                    continue;
                                }
                                else
                                {
                                    // After the direct recolour and retag, the shape still goes
                                    // through the tag-based passes below.
                                    ShapeArrangement.ShapeArranger.GetInstance().ApplyColorToShape(shape, Conversion.ColorMatcher.FromBgrHex(colorIndexDest));
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(62098), colorIndexDest.ToString());
                                }
                            }

                            // For a group only the children go through the three modes. The
                            // continue skips the passes on the group itself.
                            if (shape.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape shapeChild in shape.GroupItems)
                                {
                                    ApplyColorMode(slideDest, shapeChild, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);
                                    ApplyColorMode(slideDest, shapeChild, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);
                                    ApplyColorMode(slideDest, shapeChild, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);
                                }
                                continue;
                            }
                            // Modes 0, 1 and 2 are the same fill, line and text modes that
                            // ShapeUsesColor tests.
                            ApplyColorMode(slideDest, shape, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);
                            ApplyColorMode(slideDest, shape, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);
                            ApplyColorMode(slideDest, shape, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList, colorIndexDestList, false);

                        }
                        else
                        {
                            notOnlySelect = false;
                        }
                    }
                }
            }
            catch (SystemException)
            {
                // The scheme entry written before the failure stays changed.
                result = HRESULT.S_FAILED;
            }
            SaveSlideContext(Params);
            return result;
        }

        /// <summary>
        /// Only checks that colorIndexSource is a key of the scheme. Its mapped value is not used,
        /// and shapes are matched on their tagged index. Returns S_OK only when something was
        /// selected, and S_FAILED when nothing matched, when a check fails or when an exception was
        /// caught. It does not call SaveSlideContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SelectShapesByColor(SlideContext Params, int colorIndexSource)
        {
            try
            {
                PowerPoint.Slide slideDest = Params.Slide2;
                if (slideDest == null)
                {
                    return HRESULT.S_FAILED;
                }

                if (!Params.ColorScheme.Indexes.ContainsKey(colorIndexSource))
                {
                    return HRESULT.S_FAILED;
                }

                List<int> colorIndexSrcList = new List<int>() { colorIndexSource };
                //幻灯片背景
                ShapeUsesColor(slideDest, null, 3, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList);

                List<string> pickupSids = Params.ShapeIdList.Split('|').ToList();
                Boolean notOnlySelect = true;

                List<PowerPoint.Shape> foundShapes = new List<PowerPoint.Shape>();
                List<PowerPoint.Shape> foundShapeChildren = new List<PowerPoint.Shape>();

                foreach (string sid in pickupSids)
                {
                    PowerPoint.Shape shape = PowerPointTools2.PowerPointHelpers.FindShapeById(slideDest, sid, notOnlySelect);
                    if (shape != null)
                    {
                        if (shape.Type == Office.MsoShapeType.msoGroup)
                        {
                            Boolean foundChild = false;
                            foreach (PowerPoint.Shape shapeChild in shape.GroupItems)
                            {
                                // Skips children already collected, which happens when a group's
                                // id appears twice in the list.
                                if (foundShapeChildren.Contains(shapeChild))//防止重复
                                {
                                    continue;
                                }

                                if (
                                    ShapeUsesColor(slideDest, shapeChild, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList) ||
                                    ShapeUsesColor(slideDest, shapeChild, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList) ||
                                    ShapeUsesColor(slideDest, shapeChild, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList)
                                    )
                                {
                                    foundShapeChildren.Add(shapeChild);
                                    foundChild = true;
                                }

                            }


                            // A group is added once, however many of its children matched.
                            if (foundChild == true && foundShapes.Contains(shape) == false)
                            {
                                foundShapes.Add(shape);
                            }

                        }
                        else
                        {
                            // The Contains test comes first, so a repeated id is not tested again.
                            if (foundShapes.Contains(shape) == false && (
                                ShapeUsesColor(slideDest, shape, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList) ||
                                ShapeUsesColor(slideDest, shape, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList) ||
                                ShapeUsesColor(slideDest, shape, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcList)
                                )
                        )
                            {
                                foundShapes.Add(shape);
                            }
                        }
                    }
                    else
                    {
                        notOnlySelect = false;
                    }
                }

                // Because a group is added whenever one of its children matches, a single found
                // shape with matched children is that group. For example, one group with two
                // matching children selects those two children rather than the group.
                if (foundShapes.Count == 1 && foundShapeChildren.Count > 0)
                {
                    //只有一个父形状，选中子形状
                    ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(foundShapeChildren);
                    return HRESULT.S_OK;
                }

                // Otherwise the top-level shapes are selected. This includes groups as whole
                // shapes when more than one shape matched.
                if (foundShapes.Count > 0)
                {
                    ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(foundShapes);
                    return HRESULT.S_OK;
                }

            }
            catch (SystemException)
            {
            }


            // Reached when nothing matched or an exception was caught.
            return HRESULT.S_FAILED;
        }


        /// <summary>
        /// The slide tag holds '|'-separated entries of the form key,value[,name], and parsing
        /// builds a key-to-entry map. Requested indexes found in the map are reset on the
        /// background and on all shapes, then the map is saved without every requested key. No try
        /// guards this method, so exceptions from the helpers reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyColorMappings(PowerPoint.Slide slideDest, List<int> colorIndexSrcList)
        {
            Dictionary<int, SlideColorForm.ColorEntry> orgColorIndexsSource = new Dictionary<int, SlideColorForm.ColorEntry>();

            // Without the map tag nothing is changed and S_FAILED is returned.
            if (!PowerPointTools2.PowerPointHelpers.SlideHasTag(slideDest, Resources3.StringTable.GetString2(74254)))
            {
                return HRESULT.S_FAILED;
            }

            string colorMapText = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(slideDest, Resources3.StringTable.GetString2(74254));
            if (colorMapText != null)
            {
                string[] arrPics = colorMapText.Split('|');
                if (arrPics.Length > 0)
                {
                    foreach (string strPic in arrPics)
                    {
                        int key = -1;
                        int value = -1;

                        string[] arrColorInfo = strPic.Split(',');

                        // Entries with fewer than two fields or with non-integer fields are
                        // skipped.
                        if (arrColorInfo.Length >= 2 && Int32.TryParse(arrColorInfo[0], out key) && Int32.TryParse(arrColorInfo[1], out value))
                        {
                            // A missing name becomes the table string followed by the entries
                            // parsed so far. For example, in "3,7,Accent|5,9" the second entry
                            // gets suffix 1. A repeated key makes Dictionary.Add throw.
                            orgColorIndexsSource.Add(key, new SlideColorForm.ColorEntry(arrColorInfo.Length > 2 ? arrColorInfo[2] : Resources3.StringTable.GetString2(78314) + orgColorIndexsSource.Count, key, value));
                        }
                    }
                }
            }

            List<int> colorIndexSrcListRec = new List<int>();
            // Each requested index is removed from the map whether or not it was present. For
            // example, with keys 3 and 5 and a request of [5, 8], only 5 is reset and the saved
            // map keeps only 3.
            foreach (int colorIndex in colorIndexSrcList)
            {
                if (orgColorIndexsSource.ContainsKey(colorIndex))
                {
                    colorIndexSrcListRec.Add(colorIndex);
                }

                orgColorIndexsSource.Remove(colorIndex);
            }

            // If no requested index is in the map, the method returns before any reset and the map
            // is not saved.
            if (colorIndexSrcListRec.Count == 0)
            {
                return HRESULT.S_FAILED;
            }

            //幻灯片背景
            ResetMatchingColor(slideDest, null, 3, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);

            // Unlike ReplaceColorIndex, a group is reset both through its children and as a shape
            // itself.
            foreach (PowerPoint.Shape orgShape in slideDest.Shapes)
            {
                if (orgShape.Type == Office.MsoShapeType.msoGroup)
                {
                    foreach (PowerPoint.Shape shapeChild in orgShape.GroupItems)
                    {
                        ResetMatchingColor(slideDest, shapeChild, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
                        ResetMatchingColor(slideDest, shapeChild, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
                        ResetMatchingColor(slideDest, shapeChild, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
                    }
                }

                ResetMatchingColor(slideDest, orgShape, 0, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
                ResetMatchingColor(slideDest, orgShape, 1, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
                ResetMatchingColor(slideDest, orgShape, 2, ColorChoice.ColorKind.Color_Theme, colorIndexSrcListRec);
            }

            // Writes back only the entries that were not requested.
            SaveColorMap(slideDest, orgColorIndexsSource);
            return HRESULT.S_OK;
        }
    }
}
