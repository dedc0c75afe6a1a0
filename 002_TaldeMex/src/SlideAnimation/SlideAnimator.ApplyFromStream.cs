/*
 * Applies animation scripts or image files to the active PowerPoint presentation through three
 * entry points. ApplyFromStream loads an encrypted XML library from a stream and parses it into an
 * AnimationPreset. It hands the preset and the stream to
 * PowerPointAnimation2.SlideAnimator.ApplyEffect, then closes the AnimationCopier working
 * presentation. ApplyFromFile wraps its single name and custom script into one-element lists and
 * delegates to ApplyFromFiles. ApplyFromFiles checks that a file exists and a presentation is
 * open, may fill selected shapes with pictures directly, and otherwise gathers target shapes and
 * passes everything to InsertFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Animation2;
using Dialogs3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using XmlDom;

namespace SlideAnimation
{
    partial class SlideAnimator
    {
        /// <summary>
        /// 载入动画脚本库数据流
        /// </summary>
        /// <param name="aStream">动画脚本库数据流</param>
        /// <param name="aIsLoadFromOnline">是否加载来自线上的脚本库标记</param>
        [MethodImpl(MethodImplOptions.NoInlining)] // 对抗IL Inline
        public SyvoMex.HRESULT ApplyFromStream(Stream aStream, Boolean aIsLoadFromOnline = false, String aSourceName = "")
        {
            // Any exception from loading, parsing or applying is swallowed, and the method then
            // returns S_FAILED.
            try
            {
                // Without an open presentation there is nothing to apply to, so the stream is
                // never read.
                if (!PowerPointHelpers.HasActivePresentation())
                {
                    return HRESULT.S_FAILED;
                }

                EncryptedXmlDocument Librarys_XML = new EncryptedXmlDocument();
                Librarys_XML.Load(aStream);

                if (Librarys_XML != null)
                {
                    AnimationPreset zmsRawLibrary = null;
                    // ParseSettings turns the loaded XML into a preset, and a null result means
                    // the library could not be used.
                    zmsRawLibrary = ParseSettings(Librarys_XML);

                    // A preset whose Category has the integer value 0 is rejected the same way as
                    // a null preset.
                    if ((zmsRawLibrary == null) || ((Int32)zmsRawLibrary.Category == (Int32)0))
                        return HRESULT.S_FAILED;

                    // The stream that was just loaded is passed on again along with the preset,
                    // the online flag and the source name, and the caller receives this call's
                    // result.
                    HRESULT result = PowerPointAnimation2.SlideAnimator.ApplyEffect(zmsRawLibrary, "", aStream, aIsLoadFromOnline, aSourceName);

                    // The working presentation is closed whether ApplyEffect succeeded or failed,
                    // but this line is skipped if an exception was thrown above.
                    AnimationCopier.GetInstance().CloseWorkingPresentation();
                    return result;
                }
            }
            catch { }

            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// 单一个动画，字体脚本，音效脚本应用到选中对象。
        /// </summary>
        /// <param name="aAnimationName">动画脚本名称</param>
        /// <param name="aActionStyle">运行方式：0：顺序单次运行；1.顺序循环运行；2.随机单次运行；3.智能运行；4.字体效果；5.音效动画；大于20000的动画索引：片内动画；小于20000的动画索引：片间动画</param>
        /// <param name="aRunWithChanging">是否一面播放动画一面切换动画</param>
        /// <param name="aNeedCoverExisted">是否需要覆盖已存在的动画</param>
        /// <param name="aTimeSpan">动画间隔时间(毫秒)</param>
        /// <param name="aTimeDuration">动画持续时间(豪秒)</param>
        /// <param name="aVariables">动画脚本的改写方案</param>
        /// <param name="aIsSceneSelect">是否场景选择</param>
        /// <param name="aRunWithCustom">瞬时自定义脚本，而不是选用内置动画脚本</param>
        /// <param name="aIsContinueExecutedWhenConflict">是否存在冲突时继续执行</param>
        /// <param name="aIsAdvancedSetting">是否高级编辑模式，true表示是</param>
        /// <param name="aIsForceExecuting">是否强制执行</param>
        /// <param name="aIsSelfDirectoryFirst">自定义脚文件夹优先</param>
        [MethodImpl(MethodImplOptions.NoInlining)] // 对抗IL Inline
        public SyvoMex.HRESULT ApplyFromFile(String aAnimationName, Int32 aActionStyle, Boolean aRunWithChanging = false, Boolean aNeedCoverExisted = true, Int32 aTimeSpan = 0, Int32 aTimeDuration = 0, Dictionary<String, Dictionary<String, String>> aVariables = null, Boolean aIsSceneSelect = false, String aRunWithCustom = "", Boolean aIsContinueExecutedWhenConflict = false, Boolean aIsForceExecuting = true, Boolean aIsAdvancedSetting = false, Boolean aIsSelfDirectoryFirst = false)
        {
            // Single values become one-element lists and aIsCustomFirst is fixed to false, so all
            // of the batch method's checks and shortcuts apply.
            return this.ApplyFromFiles(new List<string>() { aAnimationName }, aActionStyle, aRunWithChanging, aNeedCoverExisted, aTimeSpan, aTimeDuration, aVariables, aIsSceneSelect, new List<String>() { aRunWithCustom }, aIsContinueExecutedWhenConflict, aIsForceExecuting, aIsAdvancedSetting, aIsSelfDirectoryFirst, false);
        }

        /// <summary>
        /// 批量动画，字体脚本，音效脚本应用到选中对象。
        /// </summary>
        /// <param name="aAnimationNames">动画脚本名称</param>
        /// <param name="aActionStyle">运行方式：0：顺序单次运行；1.顺序循环运行；2.随机单次运行；3.智能运行；4.字体效果；5.音效动画；大于20000的动画索引：片内动画；小于20000的动画索引：片间动画</param>
        /// <param name="aRunWithChanging">是否一面播放动画一面切换动画</param>
        /// <param name="aNeedCoverExisted">是否需要覆盖已存在的动画</param>
        /// <param name="aTimeSpan">动画间隔时间(毫秒)</param>
        /// <param name="aTimeDuration">动画持续时间(豪秒)</param>
        /// <param name="aVariables">动画脚本的改写方案</param>
        /// <param name="aIsSceneSelect">是否场景选择</param>
        /// <param name="aRunWithCustoms">瞬时自定义脚本，而不是选用内置动画脚本</param>
        /// <param name="aIsContinueExecutedWhenConflict">是否存在冲突时继续执行</param>
        /// <param name="aIsAdvancedSetting">是否高级编辑模式，true表示是</param>
        /// <param name="aIsForceExecuting">是否强制执行</param>
        /// <param name="aIsSelfDirectoryFirst">自定义脚文件夹优先</param>
        [MethodImpl(MethodImplOptions.NoInlining)] // 对抗IL Inline
        public SyvoMex.HRESULT ApplyFromFiles(List<String> aAnimationNames, Int32 aActionStyle, Boolean aRunWithChanging = false, Boolean aNeedCoverExisted = true, Int32 aTimeSpan = 0, Int32 aTimeDuration = 0, Dictionary<String, Dictionary<String, String>> aVariables = null, Boolean aIsSceneSelect = false, List<String> aRunWithCustoms = null, Boolean aIsContinueExecutedWhenConflict = false, Boolean aIsForceExecuting = true, Boolean aIsAdvancedSetting = false, Boolean aIsSelfDirectoryFirst = false, Boolean aIsCustomFirst = false)
        {
            // Set to true as soon as any entry names an existing file; the remaining entries are
            // still checked but cannot reset it.
            var zddNotExist = false;
            aAnimationNames.ForEach(xk =>
            {
                if (System.IO.File.Exists(xk)) 
                {
                    zddNotExist = true;
                }
            });

            // When no listed file exists the call ends with E_NONEFILE, and the warning dialog
            // appears only when aRunWithChanging is false, so a run that switches animations while
            // playing fails silently.
            if (!zddNotExist)
            {
                if (!aRunWithChanging)
                {
                    MessageDisplay.Show2(StringTable.GetString2(78608), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }

                return SyvoMex.HRESULT.E_NONEFILE;
            }

            // A missing presentation also returns E_NONEFILE, again warning only outside
            // aRunWithChanging mode.
            if (!PowerPointHelpers.HasActivePresentation())
            {
                if (!aRunWithChanging)
                {
                    MessageDisplay.Show2(StringTable.GetString2(77606), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }

                return SyvoMex.HRESULT.E_NONEFILE;
            }
            else
            {
                // Advanced setting bypasses everything below: only the first name is passed to
                // InsertLayoutPicture, and the remaining names and options are ignored.
                if (aIsAdvancedSetting)
                {
                    return this.InsertLayoutPicture(aAnimationNames[0]);
                }
            }

            Int32 nIndex = 0;

            // The direct picture-fill path runs only when the self-directory flag is set, shapes
            // are selected and style 3 is requested; otherwise control goes straight to shape
            // collection.
            if (aIsSelfDirectoryFirst && PowerPointHelpers.HasSelectedShapes(null) && (aActionStyle == 3)) //快速切换多图片
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange zmsShapeRange = PowerPointHelpers.GetSelectedShapeRange();

                if (zmsShapeRange.Count > 1)
                {
                    Boolean zmsIsAllFillPicture = false;

                    // Every path through the loop body ends in break, so the flag comes from the
                    // first shape alone: it is true only when that shape is not a picture and
                    // shows a visible picture or textured fill.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape zmsShape in zmsShapeRange)
                    {
                        if ((zmsShape.Type != Microsoft.Office.Core.MsoShapeType.msoPicture) && (zmsShape.Fill.Visible == MsoTriState.msoTrue))
                        {
                            if ((zmsShape.Fill.Type == MsoFillType.msoFillPicture) || (zmsShape.Fill.Type == MsoFillType.msoFillTextured))
                            {
                                zmsIsAllFillPicture = true;
                                break;
                            }
                        }

                        zmsIsAllFillPicture = false;
                        break;
                    }

                    if (zmsIsAllFillPicture)
                    {
                        // With one name, every shape is filled with the same image in a single
                        // call; with several names, each shape gets its own picture.
                        if (aAnimationNames.Count == 1)
                        {
                            ShapeArranger.GetInstance().FillShapesWithImage(zmsShapeRange, aAnimationNames[0], false, null, null);
                            return SyvoMex.HRESULT.S_OK;
                        }
                        else if (aAnimationNames.Count > 1)
                        {
                            // Shapes are indexed from 1 as in the COM collection, and names repeat
                            // in a cycle through the modulo: for 3 shapes and 2 names, shape 1
                            // gets name 0, shape 2 gets name 1 and shape 3 gets name 0 again.
                            for (nIndex = 1; nIndex <= zmsShapeRange.Count; nIndex++)
                            {
                                ShapeArranger.GetInstance().FillShapeWithPicture(zmsShapeRange[nIndex], aAnimationNames[(nIndex - 1) % aAnimationNames.Count]);
                            }

                            return SyvoMex.HRESULT.S_OK;
                        }
                    }
                }
                else // 如果只有一个对象。
                {
                    // A lone selected shape receives the first name only if it is not a picture
                    // and already shows a picture or texture fill; any other shape falls through
                    // to the general path.
                    if ((zmsShapeRange[1].Type != Microsoft.Office.Core.MsoShapeType.msoPicture) && (zmsShapeRange[1].Fill.Visible == MsoTriState.msoTrue))
                    {
                        if ((zmsShapeRange[1].Fill.Type == MsoFillType.msoFillPicture) || (zmsShapeRange[1].Fill.Type == MsoFillType.msoFillTextured))
                        {
                            ShapeArranger.GetInstance().FillShapeWithPicture(zmsShapeRange[1], aAnimationNames[0]);
                            return SyvoMex.HRESULT.S_OK;
                        }
                    }
                }
            }

            PowerPointHelpers.GetActivePresentation();

            List<Microsoft.Office.Interop.PowerPoint.Shape> zmsCurSelectSlideShapes = null;

            // When the selection reports child shapes, GetSelectedShapeList is used instead of
            // CollectSelectedShapes; with no selection the list stays null.
            if (PowerPointHelpers.SelectionHasChildShapes())
            {
                zmsCurSelectSlideShapes = PowerPointHelpers.GetSelectedShapeList();
            }
            else if (PowerPointHelpers.HasSelectedShapes(null))
            {
                zmsCurSelectSlideShapes = PowerPointHelpers.CollectSelectedShapes();
            }

            if (aIsSceneSelect)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> zmsSelectShapes = null;

                if (zmsCurSelectSlideShapes == null)
                {
                    // With nothing selected, scene selection takes every shape on the first item
                    // of the one-based selected-slides collection.
                    zmsSelectShapes = PowerPointHelpers.GetSelectedSlides()[1].Shapes.Range().Cast<Microsoft.Office.Interop.PowerPoint.Shape>().ToList();
                }
                else
                {
                    zmsSelectShapes = zmsCurSelectSlideShapes.ToList();
                }

                // Each candidate is paired through CreateShapeTagPair, kept only if
                // HasRequiredTags accepts the pair, and turned back into a shape by GetMapShape,
                // so the result can be empty or differ from the selection.
                zmsCurSelectSlideShapes = zmsSelectShapes.Select(CreateShapeTagPair).Where(HasRequiredTags).Select(GetMapShape).ToList();
            }

            // All options are forwarded unchanged together with the computed shape list, which
            // stays null when nothing was selected and scene selection was off.
            return this.InsertFiles(aAnimationNames, aActionStyle, aRunWithChanging, aNeedCoverExisted, aTimeSpan, aTimeDuration, aVariables, aIsSceneSelect, aRunWithCustoms, aIsContinueExecutedWhenConflict, aIsForceExecuting, aIsAdvancedSetting, aIsSelfDirectoryFirst, zmsCurSelectSlideShapes, aIsCustomFirst);
        }
    }
}
