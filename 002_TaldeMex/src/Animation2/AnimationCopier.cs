/*
 * Edits and reads animation settings of PowerPoint shapes by sending a scratch slide through the
 * clipboard and rewriting its package XML. One shared AnimationCopier keeps a helper presentation
 * with a scratch slide and shape. A property operation calls EnsureWorkingPresentation, copies the
 * user's animation onto the scratch shape and copies the slide. It then opens the clipboard data
 * as a zip archive, lets an XML editor change or read one entry, writes the archive back, pastes
 * the slide and copies the animation back. Methods that declare a PresentationGuard close the
 * helper on return, and the next call rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml;
using Ionic.Zip;
using System.Drawing;

namespace Animation2
{
    /// <summary>
    /// Process-wide singleton: the constructor is private, and the static constructor builds the
    /// only instance, which GetInstance returns. All fields below are shared by every caller, so
    /// two operations running at once would overwrite each other's scratch slide, scratch shape and
    /// effectIndices. The state is only meaningful inside one operation.
    /// </summary>
    internal class AnimationCopier
    {
        private static AnimationCopier instance;

        /// <summary>
        /// Turns true as soon as CreateWorkingPresentation starts and stays true even if that build
        /// fails part way. Nothing in this class sets it back; only SetIsOpening can. While false,
        /// EnsureWorkingPresentation builds a new helper at once; while true, it probes the helper
        /// it already holds.
        /// </summary>
        private bool isOpening;
        /// <summary>
        /// Helper presentation built by CreateWorkingPresentation and tagged with a string-table
        /// name and value pair. Closing it does not clear this field, so the reference can point at
        /// a closed presentation until the next EnsureWorkingPresentation notices this and
        /// rebuilds.
        /// </summary>
        private Presentation workingPresentation;
        /// <summary>
        /// Scratch slide inside the helper. It is swapped for the pasted copy after each XML edit
        /// and replaced by a new blank slide when EnsureWorkingPresentation finds it unusable. It
        /// is set to null when CloseWorkingPresentation or a successful edit closes the helper.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Slide workingSlide;
        /// <summary>
        /// Shape on workingSlide that carries the copied animation. Slides are emptied before it is
        /// added, so after a slide paste the operations re-read it as Shapes[1] of the new slide.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape workingShape;
        /// <summary>
        /// Result of the most recent HasAnyEffect check. Each method that tests it sets it
        /// immediately before, so no value carries from one call to the next.
        /// </summary>
        private bool hasEffect;
   
        /// <summary>
        /// Maps a 0-based position in GetAllEffects order to that effect's Index: a shape whose
        /// effects sit at Index 3 and 7 gives {0: 3, 1: 7}. Every operation clears it first; the
        /// Paste methods store only the chosen effect, under key 0.
        /// </summary>
        private Dictionary<int, int> effectIndices;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AnimationCopier()
        {
            AnimationCopier.instance = new AnimationCopier();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AnimationCopier()
        {
            this.effectIndices = new Dictionary<int, int>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ~AnimationCopier()
        {
           // Runs on the finalizer thread and tries to close the helper; ReleasePresentation
           // swallows any error from that Close.
           this.ReleasePresentation();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetIsOpening()
        {
            return this.isOpening;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetIsOpening(bool value)
        {
            // Passing false makes the next EnsureWorkingPresentation build a fresh helper without
            // probing the current one. Passing true makes it probe a helper that may never have
            // been built; the probe then throws and the catch rebuilds.
            this.isOpening = value;
        }
     
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AnimationCopier GetInstance()
        {
            return AnimationCopier.instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateWorkingPresentation()
        {
            // The whole build sits in one try. A SystemException at any step stops it there and is
            // swallowed, leaving isOpening true and the fields as far as they were set, for
            // example a new presentation with the old workingSlide. Callers get no signal of the
            // failure.
            try
            {
                this.isOpening = true;

                // A helper from an earlier build is closed before the new one replaces it. The
                // inner catch ignores an error from closing one that is already closed, so the
                // build still goes on.
                if (this.workingPresentation != null)
                {
                    try
                    {
                        this.workingPresentation.Close();
                    }
                    catch
                    {
                    }
                }

                PowerPointTools2.PowerPointHelpers.RecordPresentationIndex(null);

                this.workingPresentation = PowerPointTools2.PowerPointHelpers.AddNewPresentation(true);

                // DoEvents lets queued window messages be handled before the application's window
                // handle is read and passed to SetLayeredWindow.
                System.Windows.Forms.Application.DoEvents();

                PowerPointTools2.PowerPointHelpers.SetLayeredWindow(new System.IntPtr(this.workingPresentation.Application.HWND));

                // Tags the helper with a name and value taken from the string table.
                // EnsureWorkingPresentation compares the tags of both the helper and the slide's
                // parent presentation against this same pair, and treats a mismatch as a sign that
                // the object it holds is not the helper.
                PowerPointTools2.PowerPointHelpers.SetPresentationTag(this.workingPresentation, Resources3.StringTable.GetString2(67742), Resources3.StringTable.GetString2(67768));

                PowerPointTools2.PowerPointHelpers.RecordWindowHandle(this.workingPresentation);

                this.workingSlide =  this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                // CustomLayout.Index is 1-based and the list below is 0-based, hence the -1. If
                // the new blank slide uses layout 7, list item 6 is kept and every other layout is
                // deleted, so the master ends up with the blank slide's layout only.
                int keptLayoutIndex = workingSlide.CustomLayout.Index - 1;
                // The layouts are gathered into a list before any is deleted. The deletions
                // therefore do not change the COM collection while it is being enumerated, and
                // each list index still names the layout it named at the start.
                List<CustomLayout> customLayouts = new List<CustomLayout>();
                foreach (CustomLayout slideLayout in workingPresentation.SlideMaster.CustomLayouts)
                {
                    customLayouts.Add(slideLayout);
                }

                for (int i = 0; i < customLayouts.Count; i++)
                {
                    if (i != keptLayoutIndex)
                    {
                        customLayouts[i].Delete();
                    }
                }

                // Shapes are cleared from the master, from the kept layout and from the slide, so
                // a slide copied later holds only the shapes the operations add. Each clearing
                // runs only when its collection has shapes.
                if (workingSlide.Master.Shapes.Count > 0)
                {
                    workingSlide.Master.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                if (workingSlide.CustomLayout.Shapes.Count > 0)
                {
                    workingSlide.CustomLayout.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                // A 1 by 1 point line serves as the default scratch shape. The property operations
                // delete it and add their own shape before copying an animation.
                this.workingShape = this.workingSlide.Shapes.AddLine(0f, 0f, 1f, 1f);

                // GWL_HWNDPARENT returns the owner window of the helper's first document window.
                // That owner handle, not the document window's own, is passed to the taskbar tab
                // manager with false.
                IntPtr intPtr = NativeAccessibility.NativeMethods.GetWindowLongPtr(new System.IntPtr(this.workingPresentation.Windows[1].HWND), NativeAccessibility.NativeMethods.WindowLongIndex.GWL_HWNDPARENT);

                TaskbarTabs.TaskbarTabManager.SetTabRegistered(intPtr, false);
            }
            catch (System.SystemException) 
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReleasePresentation()
        {
            // Used by the finalizer. A null helper needs nothing; otherwise Close is tried and any
            // error is ignored. Unlike CloseWorkingPresentation, it leaves workingSlide as it is,
            // and neither method clears workingPresentation.
            if (this.workingPresentation == null)
            {
                return;
            }

            try
            {
                this.workingPresentation.Close();
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseWorkingPresentation()
        {
            // Called by PresentationGuard and by the operations themselves. If Close throws, as it
            // does when workingPresentation is null, the catch swallows it and workingSlide keeps
            // its old value. On success only the slide reference is cleared.
            try 
            {
                this.workingPresentation.Close();
                this.workingSlide = null;
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureWorkingPresentation()
        {
            // Before any helper has been built, one is created and the method returns without
            // further checks. isOpening is true from then on, so every later call takes the
            // probing path below.
            if (!this.GetIsOpening())
            {
                this.CreateWorkingPresentation();
                
                return;
            }

            try
            {
                 // Closing leaves workingPresentation set, so these reads act as the liveness
                 // test: if either throws, the catch rebuilds the helper. The values read are not
                 // used.
                 string name = this.workingPresentation.Name;
                 string path = this.workingPresentation.Path;
                 // A helper that is still reachable but has no window open is rebuilt too.
                 if (this.workingPresentation.Windows.Count == 0)
                 {
                     this.CreateWorkingPresentation();
                 }
             }
            catch
            {
                this.CreateWorkingPresentation();
            }

            try
            {
                // The slide is probed the same way; a null workingSlide, as
                // CloseWorkingPresentation leaves it, also throws here. The catch adds a new blank
                // slide at position 1 of the helper. A failure of that add is ignored and leaves
                // workingSlide unchanged.
                int slideId = this.workingSlide.SlideID;
                string name2 = this.workingSlide.Name;
            }
            catch
            {
                try
                {
                    this.workingSlide = this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                }
                catch
                {
                }
            }
            try
            {
                // If the helper lacks the tag name set at creation, or holds another value under
                // it, the whole helper is rebuilt and the method returns without checking the
                // slide again.
                if (!PowerPointTools2.PowerPointHelpers.TagsContainName(this.workingPresentation.Tags, Resources3.StringTable.GetString2(67742)) || PowerPointTools2.PowerPointHelpers.GetTagValue(this.workingPresentation.Tags, Resources3.StringTable.GetString2(67742)) != Resources3.StringTable.GetString2(67768))
                {
                     this.CreateWorkingPresentation();
                    
                    return;
                }
                
                // The slide must sit in a presentation that carries the same tag; otherwise a new
                // blank slide is added to the helper and used instead. Errors from either tag
                // check are swallowed, so no failure reaches the caller.
                Presentation workingSlideParent = (Presentation)this.workingSlide.Parent;
                if (!PowerPointTools2.PowerPointHelpers.TagsContainName(workingSlideParent.Tags, Resources3.StringTable.GetString2(67742)) || PowerPointTools2.PowerPointHelpers.GetTagValue(workingSlideParent.Tags, Resources3.StringTable.GetString2(67742)) != Resources3.StringTable.GetString2(67768))
                {
                    this.workingSlide = this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                }
            }
            catch
            {
            }
        }
     
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyEffectAnimation(AnimationProperty property, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect effect, object value)
        {
            // Turns an Effect into its 0-based position in the shape's own effect list, which
            // CopyShapeAnimation passes to the editor; the third effect of a shape gives position
            // 2. If the effect is not among the shape's effects, the result is S_FAILED and the
            // helper is not touched.
            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int effectPosition = effects.IndexOf(effect);
            if (effectPosition != -1)
            {
               return this.CopyShapeAnimation(property, shape, value, effectPosition);
            }

            return SyvoMex.HRESULT.S_FAILED;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyShapeAnimation(AnimationProperty property, Microsoft.Office.Interop.PowerPoint.Shape shape, object value, int effectIndex = -1)
        {
            // EnsureWorkingPresentation runs before the guard is declared. The guard disposes when
            // the method returns, after the inner finally has cleared the clipboard, so each
            // return below also closes the helper.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            // A shape without effects fails before the scratch slide is touched; the early return
            // still disposes the guard and closes the helper.
            this.hasEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape);
            if (!this.hasEffect)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);

            int position = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects)
            {
                this.effectIndices.Add(position++, item.Index);
            }

            try
            {
                // The slide is emptied before the scratch shape is added so that, after the edited
                // slide is pasted, Shapes[1] is that shape. Here the scratch shape is a 1 by 1
                // point rectangle; the other property paths use a line. Errors in this block are
                // swallowed, leaving the previous workingShape in use.
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                this.workingShape = this.workingSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0f, 0f, 1f, 1f);
            }
            catch
            {
            }

            // Copies the user's animation onto the scratch shape with both flags false.
            // CopyWorkingSlide then refuses a slide without animations, so a copy that brought
            // none ends the call with S_FAILED.
            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, this.workingShape, false, false);
            
            if (this.CopyWorkingSlide() == SyvoMex.HRESULT.S_FAILED)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
            // The editor gets one span naming the scratch shape by Id, with -1 as its second value
            // and the IsTextShape result as its third.
            customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(this.workingShape.Id, -1, this.IsTextShape(this.workingShape)));

            try
            {
                // The slide copy that CopyWorkingSlide left on the clipboard is read back in the
                // format named by the string table and opened as a zip archive. The catch below
                // turns any exception while reading or editing into S_FAILED.
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if(zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                // If the archive has no such entry, or the entry is a directory, the result is
                // S_OK with nothing edited or copied back, not a failure.
                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                // The entry is extracted into memory and rewound to the start before the editor
                // parses it.
                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                // Only S_OK from the editor leads to writing back; any other result returns
                // S_FAILED and leaves the user's shape unchanged.
                SyvoMex.HRESULT hr1 = slideData.SetEffectProperty(customAnimationInfo, property, value, effectIndex);

                if (hr1 == SyvoMex.HRESULT.S_OK)
                {
                    // The edited XML is saved to a fresh stream, rewound and put in place of the
                    // same entry in the archive.
                    System.IO.MemoryStream slideXmlStream1 = new System.IO.MemoryStream();
                    slideData.SaveToStream(ref slideXmlStream1);
                    slideXmlStream1.Flush();
                    slideXmlStream1.Seek(0, System.IO.SeekOrigin.Begin);

                    zip.UpdateEntry(fileName, slideXmlStream1);

                    System.IO.MemoryStream zipStream = new System.IO.MemoryStream();

                    // A SystemException from saving the archive is swallowed, and the method goes
                    // on with whatever zipStream then holds.
                    try
                    {
                        zip.Save(zipStream);
                    }
                    catch(System.SystemException)
                    { 
                    }

                    zipStream.Seek(0, System.IO.SeekOrigin.Begin);
                    zipStream.Flush();
                  
                    // Putting the rebuilt archive on the clipboard in the same format is what
                    // makes the Paste below insert the edited slide rather than the original copy.
                    System.Windows.Forms.Clipboard.SetData(format, zipStream);

                    try
                    {
                        // Pasting at the scratch slide's own index puts the edited copy there and
                        // pushes the old slide one place down. The old slide is then deleted, and
                        // the pasted slide and its first shape become the working objects. A
                        // SystemException here is swallowed, and the copy-back below then reads
                        // whatever workingShape holds.
                        int SlideIndex = this.workingSlide.SlideIndex;
                        Microsoft.Office.Interop.PowerPoint.Slide slide = workingPresentation.Slides.Paste(SlideIndex)[1];
                        this.workingSlide.Delete();
                        this.workingSlide = slide;

                        this.workingShape = this.workingSlide.Shapes[1];

                        ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);
                    }
                    catch (System.SystemException)
                    {
                    }

                    // Copies the edited animation from the scratch shape back onto the user's
                    // shape, again with both flags false.
                    SlideAnimation2.ShapeAnimator.CopyShapeAnimation(this.workingShape, shape, false, false);

                    try
                    {
                        // The helper is closed once the edit has been applied. The guard closes it
                        // a second time on return and swallows any error from that.
                        this.workingPresentation.Close();
                        this.workingSlide = null;
                    }
                    catch
                    {
                    }

                    return SyvoMex.HRESULT.S_OK;
                }
                else
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            finally
            {
                // Every exit from this try, including the early returns, clears the clipboard;
                // CopyWorkingSlide had already replaced what the caller had on it.
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }
  
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyEffectWithParameters(Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect effect, Dictionary<AnimationProperty, object> properties)
        {
            // Same effect lookup as CopyEffectAnimation, but the whole property dictionary goes to
            // CopyAnimationCore. A throwaway shape list and no callback are passed, so shape
            // replacement in the repeat path is not reported back.
            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int effectPosition = effects.IndexOf(effect);

            if (effectPosition != -1)
            {
                List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                return this.CopyAnimationCore(shape, properties, ref shapes, effectPosition, null);
            }
            
            return SyvoMex.HRESULT.S_FAILED;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyEffectWithShapes(Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect effect, Dictionary<AnimationProperty, object> properties, ref List<Microsoft.Office.Interop.PowerPoint.Shape> collectedShapes, 
            SyvoMex.UpdateShapeCollects updateShapes = null)
        {
            // Variant for callers that track shapes: collectedShapes and updateShapes pass through
            // to CopyAnimationCore. It invokes updateShapes only when it re-pastes a set of
            // trigger shapes, just before deleting the old ones.
            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int effectPosition = effects.IndexOf(effect);

            if (effectPosition != -1)
            {
                return this.CopyAnimationCore(shape, properties, ref collectedShapes, effectPosition, updateShapes);
            }

            return SyvoMex.HRESULT.S_FAILED;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyAnimationCore(Microsoft.Office.Interop.PowerPoint.Shape shape, Dictionary<AnimationProperty, object> properties, ref List<Microsoft.Office.Interop.PowerPoint.Shape> collectedShapes, int effectIndex = -1, SyvoMex.UpdateShapeCollects updateShapes = null)
        {
            // Applies several properties in one pass, with effectIndex as the effect's position or
            // -1. A negative AnimRepeatCount selects a path that pastes the real shapes, together
            // with their click triggers, into the helper instead of copying the animation onto a
            // line.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            // Unlike CopyShapeAnimation, this checks that EnsureWorkingPresentation left both
            // helper objects set before going on.
            if (this.workingPresentation == null || this.workingSlide == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            this.hasEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape);
            if (!this.hasEffect)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int position = 0;

            // shapes and shapesN name one list. It starts with the animated shape and gains the
            // trigger shape of each effect triggered by a click on another shape. A trigger shared
            // by two effects is added twice; the multi-shape branch later drops duplicates by
            // slide index.
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapesN = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            shapesN.Add(shape);

            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = shapesN;
            foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects)
            {
                effectIndices.Add(position++, item.Index);

                if (item.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick && item.Shape != item.Timing.TriggerShape)
                {
                    shapes.Add(item.Timing.TriggerShape);
                }
            }
          
            // The flag comes from HasInteractiveEffect and is used only in the repeat path, to
            // decide whether the animated shape is pasted alone or with its trigger shapes.
            bool IsGroupWithLineShape = PowerPointTools2.PowerPointHelpers.HasInteractiveEffect(shape);

            Microsoft.Office.Interop.PowerPoint.ShapeRange previousTriggerSubShapeRange = null;
            Microsoft.Office.Interop.PowerPoint.ShapeRange workingShapeRange = null;
            List<int> subShapesOldOrder = new List<int>();
            List<int> allEffectsOldOrder = new List<int>();
            // A negative repeat count selects the paste path: -1 gives true, 3 gives false and a
            // missing key gives false. The value goes through Convert.ToInt64 outside any try, so
            // a value it cannot convert throws to the caller.
            bool IsRepeatCountIndefinite = properties.ContainsKey(AnimationProperty.AnimRepeatCount) && Convert.ToInt64(properties[AnimationProperty.AnimRepeatCount]) < 0;

            if (IsRepeatCountIndefinite)
            {
                // In the repeat path the real shape, with its animation, is pasted onto the
                // emptied slide rather than having its animation copied onto a line.
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                if (IsGroupWithLineShape)
                {
                    if (shapes.Count == 1)
                    {
                        // No trigger shapes besides the animated one, so the shape is pasted
                        // alone.
                        this.workingShape = PowerPointClipboard.PowerPointHelper2.PasteShapeToSlide(this.workingSlide, shape, true, true);
                    }
                    else
                    {
                        // copy the trigger shapes together with the animated shape
                        Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);

                        List<int> triggerShapeIds = new List<int>();

                        // Each shape is located by its FindShapeIndex slot on the owning slide. A
                        // slot of -1 or one already taken is skipped, so a trigger listed twice is
                        // used once. Z-order positions are recorded only when the feature gate
                        // allows, one per kept slot.
                        for (int i = 0; i < shapes.Count; i++)
                        {
                            int orderPosition = PowerPointTools2.PowerPointHelpers.FindShapeIndex(shapes[i]);
                            if (orderPosition != -1 && !triggerShapeIds.Contains(orderPosition))
                            {
                                triggerShapeIds.Add(orderPosition);

                                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition))
                                {
                                    subShapesOldOrder.Add(shapes[i].ZOrderPosition);
                                }
                            }
                        }

                        // Sorting matches the order in which the range lists its shapes, since a
                        // range follows slide order. The recorded z-orders are sorted the same
                        // way, so the restore loop pairs them by index.
                        triggerShapeIds.Sort();
                        subShapesOldOrder.Sort();
                        // The range is built from the sorted slots. The Index of each
                        // main-sequence effect on it is recorded in the order
                        // GetMainEffectsForRange returns them, to be restored after the edited
                        // shapes replace these.
                        previousTriggerSubShapeRange = slide.Shapes.Range(triggerShapeIds.ToArray());
                        List<Microsoft.Office.Interop.PowerPoint.Effect> sameShapeEffects = PowerPointTools2.PowerPointHelpers.GetMainEffectsForRange(previousTriggerSubShapeRange);

                        if (sameShapeEffects.Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Effect item in sameShapeEffects)
                            {
                                allEffectsOldOrder.Add(item.Index);
                            }
                        }

                        // The whole range is pasted onto the working slide, and its first shape
                        // becomes the working shape that the span below names.
                        workingShapeRange = PowerPointClipboard.PowerPointHelper2.PasteShapeRangeToSlide(this.workingSlide, previousTriggerSubShapeRange);

                        this.workingShape = workingShapeRange[1];
                    }
                }
                else
                {
                    this.workingShape = PowerPointClipboard.PowerPointHelper2.PasteShapeToSlide(this.workingSlide, shape, true, true);
                }
            }
            else
            {
                try
                {
                    if (this.workingSlide.Shapes.Count > 0)
                    {
                        this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                    }

                    // Without a negative repeat count, the line scratch shape receives a copy of
                    // the animation, as in CopyShapeAnimation. Errors from emptying the slide or
                    // adding the line are swallowed.
                    this.workingShape = this.workingSlide.Shapes.AddLine(0f, 0f, 1f, 1f);
                }
                catch
                {
                }

                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, this.workingShape, false, false);
            }

            // CopyWorkingSlide must find an animation on the working slide; if the paste or copy
            // brought none, the call ends with S_FAILED.
            if (this.CopyWorkingSlide() == SyvoMex.HRESULT.S_FAILED)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();

            // If workingShape is null, the span list stays empty and is passed to the editor as it
            // is.
            if (this.workingShape != null)
            {
                customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(this.workingShape.Id, -1, this.IsTextShape(this.workingShape)));
            }

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                // The whole dictionary is applied in one editor call, with effectIndex, the
                // effect's 0-based position, or -1 from callers that gave none.
                SyvoMex.HRESULT hr1 = slideData.ApplyEffectProperties(customAnimationInfo, properties, effectIndex);

                if (hr1 == SyvoMex.HRESULT.S_OK)
                {
                    System.IO.MemoryStream slideXmlStream1 = new System.IO.MemoryStream();
                    slideData.SaveToStream(ref slideXmlStream1);
                    slideXmlStream1.Flush();
                    slideXmlStream1.Seek(0, System.IO.SeekOrigin.Begin);

                    zip.UpdateEntry(fileName, slideXmlStream1);

                    System.IO.MemoryStream zipStream = new System.IO.MemoryStream();

                    try
                    {
                        zip.Save(zipStream);
                    }
                    catch (System.SystemException)
                    {
                    }

                    zipStream.Seek(0, System.IO.SeekOrigin.Begin);
                    zipStream.Flush();

                    System.Windows.Forms.Clipboard.SetData(format, zipStream);

                    try
                    {
                        int SlideIndex = this.workingSlide.SlideIndex;
                        Microsoft.Office.Interop.PowerPoint.Slide slide = workingPresentation.Slides.Paste(SlideIndex)[1];
                        this.workingSlide.Delete();
                        this.workingSlide = slide;

                        this.workingShape = this.workingSlide.Shapes[1];

                        ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);
                    }
                    catch (System.SystemException)
                    {
                    }

                    // How the edit returns to the user's slide depends on the earlier path. A lone
                    // repeat shape and the non-repeat path copy the animation back from the
                    // scratch shape with true as the last flag. The multi-shape case replaces the
                    // original shapes with the edited ones.
                    if (IsRepeatCountIndefinite)
                    {
                        if (shapes.Count == 1)
                        {
                            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(this.workingShape, shape, false, true);
                        }
                        else
                        {
                            // Acts only when the trigger range was built above; otherwise this
                            // branch copies nothing back.
                            if (previousTriggerSubShapeRange != null)
                            {
                                // All shapes on the working slide are pasted onto the slide the
                                // original range came from and centered over that range, so they
                                // stand where the originals stood.
                                Microsoft.Office.Interop.PowerPoint.Slide slideNow = previousTriggerSubShapeRange.Parent as Microsoft.Office.Interop.PowerPoint.Slide;

                                workingShapeRange = this.workingSlide.Shapes.Range(System.Reflection.Missing.Value);
                                workingShapeRange = PowerPointClipboard.PowerPointHelper2.PasteShapeRangeToSlide(slideNow, workingShapeRange);

                                ShapeArrangement.ShapeArranger.GetInstance().CenterShapesOnShapes(workingShapeRange, previousTriggerSubShapeRange);

                                // The callback receives the old and new ranges while the old
                                // shapes still exist, so the caller can swap its references in
                                // collectedShapes before the originals are deleted.
                                if (updateShapes != null)
                                {
                                    updateShapes(ref collectedShapes, previousTriggerSubShapeRange, workingShapeRange);
                                }

                                // Deleting the originals also removes their effects from that
                                // slide's timeline, which is why the recorded indices are
                                // reapplied below.
                                previousTriggerSubShapeRange.Delete();

                                // The recorded z-orders were sorted ascending and are paired by
                                // index with the new shapes in the order ListShapes returns them.
                                // With recorded values 4 and 9, the first new shape is set to 4
                                // and the second to 9. This runs only when the gate is on and
                                // positions were recorded.
                                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition) && subShapesOldOrder.Count > 0)
                                {
                                    List<Microsoft.Office.Interop.PowerPoint.Shape> shapesx = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(workingShapeRange);

                                    for (int i = 0; i < subShapesOldOrder.Count; i++)
                                    {
                                        ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(shapesx[i], subShapesOldOrder[i]);
                                    }
                                }

                                // The new effects are sorted by current Index and moved one by one
                                // to the recorded indices. With recorded [2, 5] and new effects at
                                // 9 and 10, the effect at 9 moves to 2, and the one at 10, still
                                // at 10 after that move, goes to 5. Extra items on either list are
                                // left as they are.
                                List<Microsoft.Office.Interop.PowerPoint.Effect> newShapeEffects = PowerPointTools2.PowerPointHelpers.GetMainEffectsForRange(workingShapeRange);

                                if (allEffectsOldOrder.Count > 0 && newShapeEffects.Count > 0)
                                {
                                    newShapeEffects = newShapeEffects.OrderBy(n => n.Index).ToList();

                                    for (int i = 0; i < newShapeEffects.Count && i < allEffectsOldOrder.Count; i++)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Effect newShapeEffect = newShapeEffects[i];
                                        newShapeEffect.MoveTo(allEffectsOldOrder[i]);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The non-repeat path copies the edited animation from the scratch line
                        // back to the user's shape with true as the last flag, where
                        // CopyShapeAnimation passes false.
                        SlideAnimation2.ShapeAnimator.CopyShapeAnimation(this.workingShape, shape, false, true);
                    }

                    try
                    {
                        this.workingPresentation.Close();
                        this.workingSlide = null;
                    }
                    catch
                    {
                    }

                    return SyvoMex.HRESULT.S_OK;
                }

                // Any editor result other than S_OK ends here, and the guard closes the helper.
                return SyvoMex.HRESULT.S_FAILED;
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object CopyAnimationFromClipboard(AnimationProperty property, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Reads one property for the shape's whole animation, passing -1 as the effect
            // position. The return type is object: failures come back as boxed HRESULT values and
            // a missing archive entry as boxed S_OK, so callers must check the type before
            // treating the result as a property value.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            if (this.workingPresentation == null || this.workingSlide == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            this.hasEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape);
            if (!this.hasEffect)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int position = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects)
            {
                effectIndices.Add(position++, item.Index);
            }

            try
            {
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                this.workingShape = this.workingSlide.Shapes.AddLine(0f, 0f, 1f, 1f);
            }
            catch
            {
            }
            SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, this.workingShape, false, false);
            if (this.CopyWorkingSlide() == SyvoMex.HRESULT.S_FAILED)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
            customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(this.workingShape.Id, -1, this.IsTextShape(this.workingShape)));

            // This try has no catch. Exceptions from reading the clipboard or the archive reach
            // the caller, after the clipboard is cleared and the guard closes the helper.
            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                return slideData.GetEffectProperty(customAnimationInfo, property, -1);
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object PasteAnimationFromClipboard(AnimationProperty property, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            // Reads one property of a single effect, addressed by its position in the shape's
            // effect list. As in CopyAnimationFromClipboard, failures come back as boxed HRESULT
            // values.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int effectPosition = effects.IndexOf(effect);
     
            if (effectPosition != -1)
            {
                // Only the selected effect is registered, as position 0. The read below still
                // addresses it by its position effectPosition in the shape's list.
                effectIndices.Add(0, effect.Index);
            }

            this.hasEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape);
            if (!this.hasEffect)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            try
            {
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                this.workingShape = this.workingSlide.Shapes.AddLine(0f, 0f, 1f, 1f);
            }
            catch
            {
            }

            // For AnimRepeatCount on an effect whose RepeatCount is negative, CopyAnimation with
            // null carries the animation onto the scratch line instead of CopyShapeAnimation.
            // Effect.Timing is read here whether or not the effect was found on the shape.
            bool isAnimRepeatCount = property == AnimationProperty.AnimRepeatCount && effect.Timing.RepeatCount < 0;

            if (isAnimRepeatCount)
            {
                SlideAnimation2.ShapeAnimator.CopyAnimation(shape, this.workingShape, null);
            }
            else
            {
                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, this.workingShape, false, false);
            }

            // DoEvents lets queued messages run between copying the animation and copying the
            // slide to the clipboard; no other method here does this before CopyWorkingSlide.
            System.Windows.Forms.Application.DoEvents();
            if (this.CopyWorkingSlide() == SyvoMex.HRESULT.S_FAILED)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
            customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(this.workingShape.Id, -1, this.IsTextShape(this.workingShape)));

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                // A -1 effectPosition, from an effect not found on the shape, is passed through to the editor
                // as is.
                return slideData.GetEffectProperty(customAnimationInfo, property, effectPosition);
            }
            catch
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object PasteRepeatingAnimation(List<AnimationProperty> properties, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            // The guard is created before the helper is ensured, and it only acts when it is
            // disposed at the method's end. The order here has no effect on the call itself.
            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            this.EnsureWorkingPresentation();

            // Reads several properties at once. A found effect is read at its own position. An
            // effect missing from a shape that has effects falls back to position 0, the shape's
            // first effect. A shape with no effects returns null rather than an HRESULT.
            this.effectIndices.Clear();

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetAllEffects(shape);
            int effectPosition = effects.IndexOf(effect);

            if (effectPosition != -1)
            {
                effectIndices.Add(0, effect.Index);
            }
            else if (effectPosition == -1 && effects.Count > 0)
            {
                effectPosition = 0;
            }
            else
            {
                return null;
            }

            this.hasEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape);
            if (!this.hasEffect)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            try
            {
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                this.workingShape = this.workingSlide.Shapes.AddLine(0f, 0f, 1f, 1f);
            }
            catch
            {
            }

            // The repeat switch applies when the list contains AnimRepeatCount and the given
            // effect's RepeatCount is negative; the other listed properties do not affect which
            // copy method is used.
            bool isAnimRepeatCount = properties.Contains(AnimationProperty.AnimRepeatCount) && effect.Timing.RepeatCount < 0;

            if (isAnimRepeatCount)
            {
                SlideAnimation2.ShapeAnimator.CopyAnimation(shape, this.workingShape, null);
            }
            else
            {
                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape, this.workingShape, false, false);
            }

            if (this.CopyWorkingSlide() == SyvoMex.HRESULT.S_FAILED)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
            customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(this.workingShape.Id, -1, this.IsTextShape(this.workingShape)));

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                if (clipboardData == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                // GetEffectProperties gets the span, the list and the chosen position, and its
                // result is returned as it is. No catch surrounds this read, so exceptions reach
                // the caller after the clipboard is cleared.
                return slideData.GetEffectProperties(customAnimationInfo, properties, effectPosition);
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SyvoMex.HRESULT CopyWorkingSlide()
        {
            // Refuses a slide with no animations. Each caller stops with S_FAILED on that result,
            // so this is the check that the animation copy brought something.
            if (!PowerPointTools2.PowerPointHelpers.HasAnimationsOnSlide(this.workingSlide))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            // Copies the whole working slide, leaving its package data on the clipboard for the
            // caller to read.
            PowerPointClipboard.PowerPointHelper2.CopySlide(this.workingSlide);

            try
            {
                // The data object fetched here is dropped; each caller fetches its own. A
                // SystemException from the fetch is logged with its message and does not change
                // the S_OK result.
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
            }
            catch (System.SystemException e)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
            }

            return SyvoMex.HRESULT.S_OK;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsTextShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // True only for groups, autoshapes and text boxes whose HasTextFrame is msoTrue. A
            // picture gives false at the first test; an autoshape reporting msoFalse gives false
            // at the second.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape && shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox)
            {
                return false;
            }
            if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ExtractEmbeddedMedia(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, ref Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> mediaFiles)
        {
            // Maps each media shape in shapes to a file path in mediaFiles: linked media to their
            // source, embedded media to a file extracted into the temp folder. Embedded ones are
            // pasted into the helper and that slide is copied. In its package, animation nodes
            // give a target per shape, the relationship entry turns targets into file names, and
            // the files are written out.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            PowerPointTools2.PowerPointHelpers.GetShapeIndices(shapes, false);

            List<Microsoft.Office.Interop.PowerPoint.Shape> mediaShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
            {
                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoMedia)
                {
                    mediaShapes.Add(item);
                }
            }

            // With no media among the shapes, mediaFiles is returned unchanged and the guard
            // closes the helper.
            if (mediaShapes.Count == 0)
            {
                return SyvoMex.HRESULT.S_OK;
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> embeddedMedia = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in mediaShapes)
            {
                // Linked-only media map straight to their source path and embedded-only media go
                // on to extraction; media reporting both or neither are left out. Add throws if
                // the caller's dictionary already holds the shape.
                if (item.MediaFormat.IsLinked && !item.MediaFormat.IsEmbedded)
                {
                    mediaFiles.Add(item, item.LinkFormat.SourceFullName);
                }
                else if (!item.MediaFormat.IsLinked && item.MediaFormat.IsEmbedded)
                {
                    embeddedMedia.Add(item);
                }
            }

            if (embeddedMedia.Count > 0)
            {
                // The embedded shapes are copied together and pasted onto a new blank slide in the
                // helper. That slide is then copied as a slide so its package reaches the
                // clipboard.
                Microsoft.Office.Interop.PowerPoint.ShapeRange range = PowerPointTools2.PowerPointHelpers.ToShapeRange(embeddedMedia);

                Microsoft.Office.Interop.PowerPoint.Application Application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

                Microsoft.Office.Interop.PowerPoint.Slide slide = this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                if (slide.Shapes.Count > 0)
                {
                    slide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                range.Copy();

                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes.Paste()[1];

                PowerPointClipboard.PowerPointHelper2.CopySlide(slide);

                try
                {
                    ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                    IDataObject clipboardData = new System.Windows.Forms.DataObject();
                    PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
                }
                catch (System.SystemException e)
                {
                    ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
                }
                // This try has no catch, so errors in reading or extracting reach the caller once
                // the clipboard is cleared. Here a missing stream or entry is a failure, whereas
                // the animation methods report a missing entry as S_OK.
                try
                {
                    IDataObject clipboardData = new System.Windows.Forms.DataObject();
                    PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                    string format = Resources3.StringTable.GetString2(64750);
                    System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                    if (clipboardStream == null)
                    {
                        return SyvoMex.HRESULT.S_FAILED;
                    }

                    ZipFile zip = ZipFile.Read(clipboardStream);

                    if (zip == null)
                    {
                        return SyvoMex.HRESULT.S_FAILED;
                    }

                    var fileName = Resources3.StringTable.GetString2(64814);

                    ZipEntry slideXmlZipEntry = zip[fileName];
                    if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                    {
                        return SyvoMex.HRESULT.S_FAILED;
                    }

                    System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                    slideXmlZipEntry.Extract(slideXmlStream);

                    slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                    PresentationXml.AnimationDocument slideData = new PresentationXml.AnimationDocument(slideXmlStream);

                    List<PresentationXml.AnimationDocument.AnimationNode> mediaList = slideData.GetNodes();
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    Dictionary<string, PresentationXml.AnimationDocument.AnimationNode> dictionary2 = new Dictionary<string, PresentationXml.AnimationDocument.AnimationNode>();

                    // Nodes and embedded shapes are paired by position, and the loop stops at the
                    // shorter list: with three nodes and two shapes, only the first two nodes are
                    // used. Nodes with TriggerType 0 add nothing. dictionary keeps each distinct
                    // target once; dictionary2 keeps the last node seen for each target.
                    for (int i = 0; i < mediaList.Count && i < embeddedMedia.Count; i++)
                    {
                        PresentationXml.AnimationDocument.AnimationNode item = mediaList[i];
                        if (item.TriggerType != 0)
                        {
                            mediaFiles.Add(embeddedMedia[i], item.TriggerTarget);

                            if (!dictionary.ContainsKey(item.TriggerTarget))
                            {
                                dictionary.Add(item.TriggerTarget, "");
                            }

                            if (!dictionary2.ContainsKey(item.TriggerTarget))
                            {
                                dictionary2.Add(item.TriggerTarget, item);
                            }
                            else
                            {
                                dictionary2[item.TriggerTarget] = item;
                            }
                        }
                    }

                    ZipEntry slideXmlZipEntry1 = zip[Resources3.StringTable.GetString2(441146)];

                    System.IO.MemoryStream slideXmlStream1 = new System.IO.MemoryStream();
                    slideXmlZipEntry1.Extract(slideXmlStream1);

                    slideXmlStream1.Seek(0, System.IO.SeekOrigin.Begin);

                    XmlDocument relationships = new XmlDocument();
                    // With XmlResolver set to null, loading does not resolve external references.
                    relationships.XmlResolver = null;
                    relationships.Load(slideXmlStream1);

                    Dictionary<string, string> dictionary1 = new Dictionary<string, string>();

                    XmlNode documentElement = relationships.DocumentElement;

                    if (documentElement != null)
                    {
                        Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
                        // For each target, every element whose first string-table attribute equals
                        // it and that also has the second attribute yields a file name: the last
                        // path segment of that second attribute.
                        foreach (KeyValuePair<string, string> item in dictionary)
                        {
                            foreach (XmlElement childNode in documentElement.ChildNodes)
                            {
                                if (childNode.HasAttribute(Resources3.StringTable.GetString2(64952))
                                    && childNode.HasAttribute(Resources3.StringTable.GetString2(64960))
                                    && childNode.GetAttribute(Resources3.StringTable.GetString2(64952)) == item.Key)
                                {
                                    var mediaShortName = System.IO.Path.GetFileName(childNode.GetAttribute(Resources3.StringTable.GetString2(64960)));

                                    // Two file names from the string table get indirect handling.
                                    // When the target's node has non-empty Text, the pair of
                                    // target and Text goes into dictionary3 for the second pass,
                                    // and this element is skipped without extracting its file.
                                    if (mediaShortName == Resources3.StringTable.GetString2(441226) || mediaShortName == Resources3.StringTable.GetString2(441238))
                                    {
                                        if (dictionary2.ContainsKey(item.Key) && dictionary2[item.Key].Text != "")
                                        {
                                            dictionary3.Add(item.Key, dictionary2[item.Key].Text);
                                            continue;
                                        }
                                    }

                                    // Other names are looked up in the archive through a
                                    // string-table format and written under the same name in the
                                    // temp folder. The target is recorded only if the file then
                                    // exists. A second element with the same target would make
                                    // this Add throw.
                                    ZipEntry slideXmlZipEntry2 = zip[String.Format(Resources3.StringTable.GetString2(441250), mediaShortName)];
                                    if (slideXmlZipEntry2 != null)
                                    {
                                        System.IO.MemoryStream slideXmlStream2 = new System.IO.MemoryStream();
                                        slideXmlZipEntry2.Extract(slideXmlStream2);

                                        slideXmlStream2.Seek(0, System.IO.SeekOrigin.Begin);

                                        var tempFile = System.IO.Path.GetTempPath() + mediaShortName;

                                        SlideAnimation.SlideAnimator.SaveStreamToFile(slideXmlStream2, tempFile);

                                        if (System.IO.File.Exists(tempFile))
                                        {
                                            dictionary1.Add(item.Key, tempFile);
                                        }
                                    }
                                }
                            }
                        }

                        // Second pass: each stored Text is looked up as an attribute value in the
                        // same elements. The file it names is extracted and stored under the
                        // original target, so the shape paired with that target receives it.
                        foreach (KeyValuePair<string, string> item in dictionary3)
                        {
                            foreach (XmlElement childNode in documentElement.ChildNodes)
                            {
                                if (childNode.HasAttribute(Resources3.StringTable.GetString2(64952))
                                    && childNode.HasAttribute(Resources3.StringTable.GetString2(64960))
                                    && childNode.GetAttribute(Resources3.StringTable.GetString2(64952)) == item.Value)
                                {
                                    string relIDFileName = System.IO.Path.GetFileName(childNode.GetAttribute(Resources3.StringTable.GetString2(64960)));

                                    ZipEntry slideXmlZipEntry2 = zip[String.Format(Resources3.StringTable.GetString2(441250), relIDFileName)];
                                    if (slideXmlZipEntry2 != null)
                                    {
                                        System.IO.MemoryStream slideXmlStream2 = new System.IO.MemoryStream();
                                        slideXmlZipEntry2.Extract(slideXmlStream2);

                                        slideXmlStream2.Seek(0, System.IO.SeekOrigin.Begin);

                                        var tempFile = System.IO.Path.GetTempPath() + relIDFileName;

                                        SlideAnimation.SlideAnimator.SaveStreamToFile(slideXmlStream2, tempFile);

                                        if (System.IO.File.Exists(tempFile))
                                        {
                                            dictionary1.Add(item.Key, tempFile);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, String> dictionary4 = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string>();

                    // Entries that are not embedded media, such as the linked paths added
                    // earlier, are carried over as they are.
                    foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> entry in mediaFiles)
                    {
                        if (!embeddedMedia.Contains(entry.Key))
                        {
                            dictionary4.Add(entry.Key, entry.Value);
                        }
                    }

                    if (dictionary1.Count > 0)
                    {
                        // Adds the embedded shapes whose stored relationship id resolved to an
                        // existing temp file. Embedded entries whose value matches no extracted
                        // id are not carried over.
                        foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> entry1 in mediaFiles)
                        {
                            foreach (KeyValuePair<string, string> entry2 in dictionary1)
                            {
                                if (entry1.Value == entry2.Key)
                                {
                                    if (System.IO.File.Exists(entry2.Value))
                                    {
                                        dictionary4.Add(entry1.Key, entry2.Value);
                                    }
                                }
                            }
                        }
                    }

                    // The caller's dictionary is replaced by dictionary4 through the ref
                    // parameter.
                    mediaFiles = dictionary4;
                }
                finally
                {
                    PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                }
            }

            return SyvoMex.HRESULT.S_OK;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ConvertShapeToImage(Microsoft.Office.Interop.PowerPoint.Shape shape, out string pathData)
        {
            // Produces an outline path for the shape in pathData, empty when none could be
            // derived. AutoShapes return S_OK even when pathData stays empty, and freeforms return
            // the converter's result. Every other shape type returns S_FAILED with an empty path.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            pathData = "";

            Microsoft.Office.Interop.PowerPoint.Application Application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

            Microsoft.Office.Core.MsoShapeType Type = shape.Type;
            if (Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
            {
                bool IsFreeForm = true;
                try
                {
                    // Reading ConnectorFormat picks the route. If the read succeeds with a type
                    // other than mixed, the shape goes through an enhanced-metafile paste. If it
                    // throws while IsFreeForm is still true, the catch edits the nodes of a
                    // duplicate instead. A mixed connector type takes neither route and leaves
                    // pathData empty.
                    if (shape.ConnectorFormat.Type != Microsoft.Office.Core.MsoConnectorType.msoConnectorTypeMixed)
                    {
                        IsFreeForm = false;
                        PowerPointClipboard.PowerPointHelper2.ClearClipboard();

                        PowerPointClipboard.PowerPointHelper2.CopyShape(shape);

                        // The shape is copied and pasted onto the working slide as an enhanced
                        // metafile, without linking, and the pasted picture is ungrouped into
                        // drawing shapes.
                        Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = workingSlide.Shapes.PasteSpecial(PpPasteDataType.ppPasteEnhancedMetafile, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);

                        shapeRange[1].Ungroup();
                        try
                        {
                            shapeRange.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                        }
                        finally
                        {
                            // Whether or not the Select throws, the last shape on the working
                            // slide is ungrouped again. Only when that yields more than one piece
                            // is the last piece converted to a path and all pieces deleted; with
                            // one piece, pathData stays empty.
                            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange1 = workingSlide.Shapes[workingSlide.Shapes.Count].Ungroup();
                            if (shapeRange1.Count > 1)
                            {
                                PowerPointClipboard.PowerPointHelper2.ClearClipboard();

                                Microsoft.Office.Interop.PowerPoint.Shape lastShape = shapeRange1[shapeRange1.Count];
                                SlideAnimation.SlideAnimator g3 = SlideAnimation.SlideAnimator.GetInstance();
                                // The last piece's path is written straight into pathData.
                                SyvoMex.HRESULT hr = g3.GetFreeformPath(ref lastShape, out pathData, true, true, 0f);
                                shapeRange1.Delete();
                            }
                        }
                    }
                }
                catch (System.SystemException)
                {
                    if (IsFreeForm)
                    {
                        try
                        {
                            // A duplicate of the shape is selected, and a command named in the
                            // string table is run on it through ExcutemCmd. When that reports
                            // false, a node is inserted after node 1, and node 2, the one just
                            // inserted, is deleted, leaving the node count as it was. The
                            // duplicate's path is then read into pathData.
                            Microsoft.Office.Interop.PowerPoint.Shape shape1 = PowerPointClipboard.PowerPointHelper2.DuplicateShape(shape, false);

                            try
                            {
                                shape1.Select(Microsoft.Office.Core.MsoTriState.msoTrue);

                                if (!SyvoMex.PowerPointHelper.ExcutemCmd(Application, Resources3.StringTable.GetString2(62134)))
                                {
                                    shape1.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, 0f, 0f, 0f, 0f, 0f, 0f);
                                    shape1.Nodes.Delete(2);
                                }

                                SlideAnimation.SlideAnimator gq2 = SlideAnimation.SlideAnimator.GetInstance();
                                SyvoMex.HRESULT hr1 = gq2.GetFreeformPath(ref shape1, out pathData, true, true, 0f);
                            }
                            catch (System.Exception)
                            {
                                // If any step of that attempt throws, the same insert and delete
                                // run on the duplicate and its path is read again. An error here
                                // goes to the outer catch.
                                shape1.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, 0f, 0f, 0f, 0f, 0f, 0f);
                                shape1.Nodes.Delete(2);

                                SlideAnimation.SlideAnimator gq2 = SlideAnimation.SlideAnimator.GetInstance();
                                SyvoMex.HRESULT hr1 = gq2.GetFreeformPath(ref shape1, out pathData, true, true, 0f);
                            }
                            // The duplicate is deleted once its path has been read.
                            shape1.Delete();
                        }
                        catch
                        {
                        }
                    }
                }

                // The helper is closed before returning; the guard closes it again on return and
                // swallows the error from that.
                this.CloseWorkingPresentation();

                return SyvoMex.HRESULT.S_OK;
            }
            else if (Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                // A freeform needs no scratch work. The helper is closed first, and the path is
                // read from the user's shape itself through a ref parameter.
                this.CloseWorkingPresentation();

                SlideAnimation.SlideAnimator pathConverter = SlideAnimation.SlideAnimator.GetInstance();
                return pathConverter.GetFreeformPath(ref shape, out pathData, true, true, 0f);
            }

            this.CloseWorkingPresentation();
            return SyvoMex.HRESULT.S_FAILED;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyGroupedShapes(Microsoft.Office.Interop.PowerPoint.Slide targetSlide, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            // The helper is ensured first, because workingPresentation is used directly below.
            this.EnsureWorkingPresentation();

            using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

            Microsoft.Office.Interop.PowerPoint.Application Application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

            // Groups shapes on targetSlide while keeping their animations. Duplicates of the
            // shapes are grouped on targetSlide, and a copy of that group goes to a helper slide,
            // together with a copy of each original carrying its animation. The slide XML is
            // edited with AnimTargetShape and a map from each copy's id to a child id of the
            // group. The edited group is pasted back, the duplicates' group and the originals are
            // deleted, and the carried effects are moved to their recorded indices.
            Microsoft.Office.Interop.PowerPoint.Slide slide = this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            if (slide.Shapes.Count > 0)
            {
                slide.Shapes.Range(System.Reflection.Missing.Value).Delete();
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> pastedShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // Each paste onto targetSlide lands as Shapes.Paste()[1] and is moved to the
            // original's Left and Top, so the duplicates sit exactly over the originals.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
            {
                item.Copy();

                pastedShapes.Add(targetSlide.Shapes.Paste()[1]);

                pastedShapes[pastedShapes.Count - 1].Left = item.Left;
                pastedShapes[pastedShapes.Count - 1].Top = item.Top;
            }

            // The first Select replaces any current selection and the rest add to it, so the
            // selection holds exactly the duplicates when it is grouped.
            pastedShapes[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
            for(int i= 1;i < pastedShapes.Count;i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = pastedShapes[i];
                shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
            }
            
            // HasSelectedShapes with null decides whether there is a selection to group; without
            // one the call ends with S_FAILED.
            if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            // The duplicates are grouped in place. A copy of that group is pasted onto the helper
            // slide at the same position as shape2, whose XML tree later supplies the child ids.
            Microsoft.Office.Interop.PowerPoint.Shape shape1 = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Group();
            shape1.Copy();

            Microsoft.Office.Interop.PowerPoint.Shape shape2 = slide.Shapes.Paste()[1];
            shape2.Left = shape1.Left;
            shape2.Top = shape1.Top;

            List<Microsoft.Office.Interop.PowerPoint.Shape> helperCopies = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            Dictionary<int, int> dictionary = new Dictionary<int, int>();
            try
            {
                // effectOrder numbers recorded effects 1, 2, 3 and so on across all shapes in list
                // order. dictionary maps each matched effect's Index, as read when its shape is
                // examined, to that number.
                int effectOrder = 1;
                Microsoft.Office.Interop.PowerPoint.Shape shape3 = null;

                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
                {
                    bool hasEffects = PowerPointTools2.PowerPointHelpers.SlideHasAnyEffectForShape(targetSlide, item);
                    if (hasEffects)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect item1 in targetSlide.TimeLine.MainSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item1.Shape, item, false))
                            {
                                dictionary.Add(item1.Index, effectOrder++);
                            }
                        }

                        // shape3 holds the latest animated original. It is deleted only when the
                        // next animated original is found, or after the loop, so it still exists
                        // when its animation is copied to its helper copy a few lines below.
                        if (shape3 != null)
                        {
                            shape3.Delete();
                        }
                        shape3 = item;
                    }

                    // Every original is pasted into the helper at its own position. Only animated
                    // ones get their animation copied onto the copy, and shape3 is the same shape
                    // as item at that point.
                    item.Copy();

                    Microsoft.Office.Interop.PowerPoint.Shape item2 = slide.Shapes.Paste()[1];

                    if (hasEffects && shape3 != null)
                    {
                        SlideAnimation2.ShapeAnimator.CopyShapeAnimation(shape3, item2, false, false);
                    }

                    helperCopies.Add(item2);
                    item2.Left = item.Left;
                    item2.Top = item.Top;
                }

                if (shape3 != null)
                {
                    shape3.Delete();
                }
            }
            catch (System.SystemException)
            {
            }

            // Reading the tree copies shape2 to the clipboard and then clears it. The children of
            // the depth-0 root are the group's direct members, in the order the package lists
            // them.
            AnimationCopier.ShapeNode groupTree = this.ReadShapeTreeFromClipboard(shape2);

            List<AnimationXmlReading.AnimationReader.FrameSpan> customAnimationInfo = new List<AnimationXmlReading.AnimationReader.FrameSpan>();

            Dictionary<string, string> dictionary1 = new Dictionary<string, string>();
            
            // Helper copy i is paired with child i of the group: copies 21 and 22 against children
            // 5 and 6 give {"21": "5", "22": "6"}, and a missing child gives "-1". Each copy also
            // gets a non-text span for the editor.
            for (int i = 0; i < helperCopies.Count; i++)
            {
                dictionary1.Add(helperCopies[i].Id.ToString(), this.FindChildIdAt(groupTree, 0, i).ToString());
                customAnimationInfo.Add(new AnimationXmlReading.AnimationReader.FrameSpan(helperCopies[i].Id, -1, false));
            }

            // If no helper copy brought an animation, the helper slide's main sequence is empty
            // and S_FAILED is returned before any clipboard edit.
            if (slide.TimeLine.MainSequence.Count <= 0)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            PowerPointClipboard.PowerPointHelper2.CopySlide(slide);

            try
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
            }
            catch (System.SystemException e)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
            }

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                TimingXml.TimingXmlEditor slideData = new TimingXml.TimingXmlEditor(slideXmlStream);

                // The editor receives AnimTargetShape with dictionary1, the copy-to-child id map,
                // and -1 as the position. Only S_OK from it leads to the paste-back; anything else
                // gives S_FAILED.
                SyvoMex.HRESULT hr1 = slideData.SetEffectProperty(customAnimationInfo, AnimationProperty.AnimTargetShape, dictionary1, -1);

                if (hr1 == SyvoMex.HRESULT.S_OK)
                {
                    System.IO.MemoryStream slideXmlStream1 = new System.IO.MemoryStream();
                    slideData.SaveToStream(ref slideXmlStream1);
                    slideXmlStream1.Flush();
                    slideXmlStream1.Seek(0, System.IO.SeekOrigin.Begin);

                    zip.UpdateEntry(fileName, slideXmlStream1);

                    System.IO.MemoryStream zipStream = new System.IO.MemoryStream();

                    try
                    {
                        zip.Save(zipStream);
                    }
                    catch(System.SystemException)
                    { 
                    }

                    zipStream.Seek(0, System.IO.SeekOrigin.Begin);
                    zipStream.Flush();

                    System.Windows.Forms.Clipboard.SetData(format, zipStream);

                    try
                    {
                        // The edited slide is pasted at the helper slide's index and the old
                        // helper slide is deleted. All steps up to the effect moves share one
                        // catch, so a failure stops them and the method still returns S_OK.
                        int SlideIndex = slide.SlideIndex;
                        Microsoft.Office.Interop.PowerPoint.Slide slide1 = workingPresentation.Slides.Paste(SlideIndex)[1];
                        slide.Delete();
                      
                        ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);

                        // Only the first shape that is either the group read earlier, matched by
                        // Id, or any group at all is copied to targetSlide at its own Left and
                        // Top. The loose helper copies stay behind.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape3 in slide1.Shapes)
                        {
                            if((null != groupTree && shape3.Id == groupTree.ShapeId)|| shape3.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                shape3.Copy();

                                Microsoft.Office.Interop.PowerPoint.Shape item1 = targetSlide.Shapes.Paste()[1];
                                item1.Left = shape3.Left;
                                item1.Top = shape3.Top;
                                break;      
                            }
                        }

                        // The duplicates' group is deleted here, then each original in turn.
                        shape1.Delete();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
                        {
                            try
                            {
                                // Animated originals were already deleted above.
                                item.Delete();
                            }
                            catch (System.SystemException)
                            {
                            }
                        }

                        if (dictionary.Count > 0)
                        {
                            // Pasted shapes bring their effects in at the end of the main
                            // sequence. So the last dictionary.Count effects are the new ones.
                            // Example: 10 effects with 3 recorded gives oldEffectCount 7, and MainSequence
                            // items 8, 9 and 10 are picked, since the collection is 1-based.
                            int oldEffectCount = targetSlide.TimeLine.MainSequence.Count - dictionary.Count;

                            // Original indices are visited in ascending order, and each receives
                            // the copied effect whose recorded number it holds.
                            IOrderedEnumerable<KeyValuePair<int, int>> orderedEnumerable = from his in dictionary orderby his.Key ascending select his;
                            List<Microsoft.Office.Interop.PowerPoint.Effect> copiedEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                            for (int i = 0; i < dictionary.Count; i++)
                            {
                                copiedEffects.Add(targetSlide.TimeLine.MainSequence[oldEffectCount + i + 1]);
                            }

                            foreach (KeyValuePair<int, int> item in orderedEnumerable)
                            {
                                // The value is the 1-based counter given when the effect was
                                // recorded, hence the -1 to index copiedEffects.
                                Microsoft.Office.Interop.PowerPoint.Effect effect = copiedEffects[item.Value - 1];
                                effect.MoveTo(item.Key);
                            }
                        }
                    }
                    catch (System.SystemException)
                    {
                    }

                    return SyvoMex.HRESULT.S_OK;
                }

                return SyvoMex.HRESULT.S_FAILED;
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string FindMatchingShapeId(Microsoft.Office.Interop.PowerPoint.Shape source, Microsoft.Office.Interop.PowerPoint.Shape copy, Microsoft.Office.Interop.PowerPoint.Shape target)
        {
            // Walks source and its copy in step. It returns the copy's Id at the place where
            // source equals target, or "" if target is never reached. In a group, the i-th
            // GroupItems entry of each side is paired, so when target is the second item of
            // source, the Id of the copy's second item comes back.
            if (source == target)
            {
                return copy.Id.ToString();
            }

            if (source.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                for (int i = 1; i <= source.GroupItems.Count; i++)
                {
                    string matchedId = this.FindMatchingShapeId(source.GroupItems[i], copy.GroupItems[i], target);
                    if (matchedId != "")
                    {
                        return matchedId.ToString();
                    }
                }
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyShapeWithEffects(Microsoft.Office.Interop.PowerPoint.Slide targetSlide, Microsoft.Office.Interop.PowerPoint.Shape groupShape, Microsoft.Office.Interop.PowerPoint.Shape childShape)
        {
            this.EnsureWorkingPresentation();

            // Rebuilds groupShape on targetSlide from a helper copy whose package XML is changed
            // by MoveNodeToContainer for the copy of childShape. It then deletes groupShape and
            // moves the new effects to the group's old indices. No guard is declared here, so the
            // helper stays open when the method returns.
            bool hasShapeEffect = PowerPointTools2.PowerPointHelpers.HasAnyEffect(groupShape);

            List<int> allEffectsOldOrder = new List<int>();

            if (hasShapeEffect)
            {
                // The Index of each main-sequence effect on groupShape is recorded in sequence
                // order before anything changes; IsSameShape decides which effects belong to it.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect item1 in targetSlide.TimeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(item1.Shape, groupShape, false))
                    {
                        allEffectsOldOrder.Add(item1.Index);
                    }
                }
            }

            Microsoft.Office.Interop.PowerPoint.Application Application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;

            // A copy of the group is pasted on a new blank helper slide at the group's position,
            // and the copy's counterpart of childShape is located. A child not inside the group
            // ends the call with S_FAILED before the clipboard is used.
            Microsoft.Office.Interop.PowerPoint.Slide slide = this.workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            if (slide.Shapes.Count > 0)
            {
                slide.Shapes.Range(System.Reflection.Missing.Value).Delete();
            }

            groupShape.Copy();

            Microsoft.Office.Interop.PowerPoint.Shape shape1 = slide.Shapes.Paste()[1];
            shape1.Left = groupShape.Left;
            shape1.Top = groupShape.Top;

            string childCopyId = this.FindMatchingShapeId(groupShape, shape1, childShape);
            if (childCopyId == "")
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            PowerPointClipboard.PowerPointHelper2.CopySlide(slide);

            try
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
            }
            catch (System.SystemException e)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
            }

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(64750);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                ZipFile zip = ZipFile.Read(clipboardStream);

                if (zip == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }

                var fileName = Resources3.StringTable.GetString2(64814);

                ZipEntry slideXmlZipEntry = zip[fileName];
                if (slideXmlZipEntry == null || slideXmlZipEntry.IsDirectory)
                {
                    return SyvoMex.HRESULT.S_OK;
                }

                System.IO.MemoryStream slideXmlStream = new System.IO.MemoryStream();
                slideXmlZipEntry.Extract(slideXmlStream);

                slideXmlStream.Seek(0, System.IO.SeekOrigin.Begin);

                PresentationXml.AnimationDocument slideData = new PresentationXml.AnimationDocument(slideXmlStream);

                // Only S_OK from MoveNodeToContainer leads to writing back. Any other result falls
                // through to the S_FAILED at the end, after the clipboard is cleared.
                if (slideData.MoveNodeToContainer(childCopyId) == SyvoMex.HRESULT.S_OK)
                {
                    System.IO.MemoryStream slideXmlStream1 = new System.IO.MemoryStream();
                    slideData.SaveToStream(ref slideXmlStream1);
                    slideXmlStream1.Flush();
                    slideXmlStream1.Seek(0, System.IO.SeekOrigin.Begin);

                    zip.UpdateEntry(fileName, slideXmlStream1);

                    System.IO.MemoryStream zipStream = new System.IO.MemoryStream();

                    try
                    {
                        zip.Save(zipStream);
                    }
                    catch (System.SystemException)
                    {
                    }

                    zipStream.Seek(0, System.IO.SeekOrigin.Begin);
                    zipStream.Flush();

                    System.Windows.Forms.Clipboard.SetData(format, zipStream);

                    try
                    {
                        // The edited slide is pasted at the helper slide's index and the old one
                        // deleted. Everything up to the effect moves shares one catch, so a
                        // failure still returns S_OK.
                        int SlideIndex = slide.SlideIndex;
                        Microsoft.Office.Interop.PowerPoint.Slide slide1 = workingPresentation.Slides.Paste(SlideIndex)[1];
                        slide.Delete();

                        ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);

                        // Every shape of the pasted slide is copied to targetSlide: groups keep
                        // their own Left and Top, and any other shape is placed at childShape's
                        // original Left and Top.
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in slide1.Shapes)
                        {
                            if (shape2.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                shape2.Copy();

                                Microsoft.Office.Interop.PowerPoint.Shape shape3 = targetSlide.Shapes.Paste()[1];
                                shape3.Left = shape2.Left;
                                shape3.Top = shape2.Top;
                            }
                            else
                            {
                                shape2.Copy();

                                Microsoft.Office.Interop.PowerPoint.Shape shape3 = targetSlide.Shapes.Paste()[1];
                                shape3.Left = childShape.Left;
                                shape3.Top = childShape.Top;
                            }
                        }

                        // Deleting the original group removes its effects; the code then takes the
                        // last effects of the main sequence to be the pasted ones.
                        groupShape.Delete();

                        if (allEffectsOldOrder.Count > 0)
                        {
                            List<Microsoft.Office.Interop.PowerPoint.Effect> newShapeEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();

                            for (int i = 0; i < allEffectsOldOrder.Count; i++)
                            {
                                // The last allEffectsOldOrder.Count effects are moved in order.
                                // With 12 effects and 3 recorded at 2, 4 and 6, items 10, 11 and
                                // 12 move to 2, 4 and 6.
                                newShapeEffects.Add(targetSlide.TimeLine.MainSequence[targetSlide.TimeLine.MainSequence.Count - allEffectsOldOrder.Count + i + 1]);
                            }

                            for (int i = 0; i < allEffectsOldOrder.Count; i++)
                            {
                                newShapeEffects[i].MoveTo( allEffectsOldOrder[i]);
                            }
                        }
                    }
                    catch (System.SystemException)
                    {
                    }

                    return SyvoMex.HRESULT.S_OK;
                }
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }

            return SyvoMex.HRESULT.S_FAILED;
        }
      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildShapeTree(ref AnimationCopier.ShapeNode node, PresentationXml.AnimationDocument.AnimationNode source, AnimationCopier.ShapeNode parent = null, int depth = 0)
        {
            // Makes a node from the XML node's Id, parsed with Convert.ToInt32, at the given
            // depth, and descends only into nodes with Kind 0 that have children. A group 10
            // holding 11 and a Kind-0 node 12 that holds 13 gives 10 at depth 0, 11 and 12 at
            // depth 1, and 13 at depth 2.
            node = new AnimationCopier.ShapeNode(parent, Convert.ToInt32(source.Id), depth);
            
            if (source.Kind == 0 && source.Children.Count > 0)
            {
                   foreach (PresentationXml.AnimationDocument.AnimationNode child in source.Children)
                   {
                        AnimationCopier.ShapeNode childNode = null;

                        BuildShapeTree(ref childNode, child, node, depth + 1);

                        node.Children.Add(childNode);
                   }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimationCopier.ShapeNode ReadGroupShapeTree(Microsoft.Office.Interop.PowerPoint.Shape groupShape)
        {
            // Copies the group as a single shape, so its package, read in the string-table format
            // also read after shape copies elsewhere here, describes the group alone. The first
            // log and fetch only record the copy; the data below comes from a second fetch.
            PowerPointClipboard.PowerPointHelper2.CopyShape(groupShape);
            
            try
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
            }
            catch (System.SystemException e)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
            }

            try
            {
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                string format = Resources3.StringTable.GetString2(62772);
                System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                List<PresentationXml.AnimationDocument.AnimationNode> shapePairs = PresentationXml.AnimationDocument.ReadNodesFromZip(clipboardStream);

                // Only the first node read becomes the root. Each member in GroupItems is attached
                // to the first node, depth-first, with the same Id; members with no matching node
                // are skipped without error.
                if (shapePairs.Count > 0)
                {
                     AnimationCopier.ShapeNode root = null;
                     BuildShapeTree(ref root, shapePairs[0], null, 0);

                     foreach (Microsoft.Office.Interop.PowerPoint.Shape gs in groupShape.GroupItems)
                     {
                         root.MatchShape(gs);
                     }

                     return root;
                }
            }
            finally
            {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }

            // Returns null when the package yields no nodes. Exceptions while reading propagate
            // after the clipboard is cleared.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimationCopier.ShapeNode ReadShapeTreeFromClipboard(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Same as ReadGroupShapeTree but without attaching shapes, so TargetShape stays null
            // in every node. Works on any shape, and overwrites and then clears the clipboard.
            PowerPointClipboard.PowerPointHelper2.CopyShape(shape);

            try
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
                IDataObject clipboardData = new System.Windows.Forms.DataObject();
                PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);
            }
            catch (System.SystemException e)
            {
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + e.Message, true);
            }

                  try
                  {
                      IDataObject clipboardData = new System.Windows.Forms.DataObject();
                      PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref clipboardData);

                      string format = Resources3.StringTable.GetString2(62772);
                      System.IO.MemoryStream clipboardStream = clipboardData.GetData(format) as System.IO.MemoryStream;
                      List<PresentationXml.AnimationDocument.AnimationNode> shapePairs = PresentationXml.AnimationDocument.ReadNodesFromZip(clipboardStream);

                      if(shapePairs.Count > 0)
                      {
                            AnimationCopier.ShapeNode root = null;
                            BuildShapeTree(ref root, shapePairs[0], null, 0);
                                     
                            return root;
                      }
                  }
                  finally
                    {
                        PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                    }

                  return null;
          }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindShapeIndex(Microsoft.Office.Interop.PowerPoint.Shape groupShape, Microsoft.Office.Interop.PowerPoint.Shape childShape)
        {
            // Returns the depth of childShape's node in the group's tree: 0 for the root and 1 for
            // a direct member. It returns -1 when no tree is read or no node has that Id.
            AnimationCopier.ShapeNode s = this.ReadShapeTreeFromClipboard(groupShape);
            
            if (s != null)
            {
                return s.FindPosition(childShape.Id);
            }
            
            return -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindChildShapeId(Microsoft.Office.Interop.PowerPoint.Shape groupShape, int position, int childIndex)
        {
            // position selects the first node, in depth-first order, at that depth, and childIndex
            // picks among its children; an out-of-range childIndex gives -1. Position 0 with
            // childIndex 1 gives the second direct member of the group.
            AnimationCopier.ShapeNode s = this.ReadShapeTreeFromClipboard(groupShape);
            if (s != null)
            {
                List<AnimationCopier.ShapeNode> children = s.GetChildrenOf(position);

                if (childIndex < children.Count && childIndex >= 0)
                {
                    return children[childIndex].ShapeId;
                }
            }

            return -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindChildIdAt(AnimationCopier.ShapeNode root, int position, int childIndex)
        {
            // Same lookup on a tree read earlier, so no clipboard work is done; a null root gives
            // -1.
            if (root != null)
            {
                List<AnimationCopier.ShapeNode> children = root.GetChildrenOf(position);

                if (childIndex < children.Count && childIndex >= 0)
                {
                    return children[childIndex].ShapeId;
                }
            }

            return -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float GetTotalDuration(List<Microsoft.Office.Interop.PowerPoint.Effect> effects)
        {
            // The first effect's delay plus duration starts the total, whatever its trigger.
            // effects must not be empty, or effects[0] throws; the caller checks the count first.
            float totalDuration = effects[0].Timing.TriggerDelayTime + effects[0].Timing.Duration;
            float stepStart = 0f;

            foreach (Microsoft.Office.Interop.PowerPoint.Effect item in effects)
            {
                if (effects[0] != item)
                {
                    // With-previous effects can only stretch the current step, measured from
                    // stepStart. On-click effects start a new step at the running total, and any
                    // other trigger adds nothing. A first effect of 2 s gives 2, a with-previous
                    // effect of 3 s plus 0.5 s delay gives 3.5, and an on-click effect of 1 s then
                    // gives 4.5.
                    if (item.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                    {
                        if (totalDuration < stepStart + item.Timing.Duration + item.Timing.TriggerDelayTime)
                        {
                            totalDuration = stepStart + item.Timing.Duration + item.Timing.TriggerDelayTime;
                        }
                    }
                    else if (item.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick)
                    {
                        stepStart = totalDuration;
                        totalDuration += item.Timing.Duration + item.Timing.TriggerDelayTime;
                    }
                }
            }
            return totalDuration;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ExportVideo(String path, int durationSeconds)
        {
            // GetTempFileName creates an empty temp file. The video is written to that name with a
            // string-table suffix appended, and that suffixed path is what the method returns.
            var tempFile = System.IO.Path.GetTempFileName() + Resources3.StringTable.GetString2(441326);

            // Exports the helper with its timings and narrations, 5 seconds for slides without
            // timing, 720 lines, 30 frames per second and quality 85. The helper must already be
            // open, since workingPresentation is used without EnsureWorkingPresentation.
            workingPresentation.CreateVideo(tempFile, true, 5, 720, 30, 85);
            
            bool inProgress = true;

            // CreateVideo returns before the video is finished. This loop pumps messages and polls
            // the status until it reports failed or done, with no time limit.
            do
            {
                System.Windows.Forms.Application.DoEvents();
                if (workingPresentation.CreateVideoStatus == PpMediaTaskStatus.ppMediaTaskStatusFailed ||
                   workingPresentation.CreateVideoStatus == PpMediaTaskStatus.ppMediaTaskStatusDone)
                {
                    inProgress = false;
                }
            }
            while (inProgress);

            // When a video file exists, an external converter from the configuration folder is run
            // with the temp file and the destination path, with double quotes removed from the
            // path. The method blocks until that process exits.
            if (System.IO.File.Exists(tempFile))
            {
                System.Diagnostics.Process videoConverter = new System.Diagnostics.Process();

                videoConverter.StartInfo.FileName = PowerPointTools2.PowerPointHelpers.GetInstance().GetConfigPath() + Resources3.StringTable.GetString2(441338);
                String cmd = Resources3.StringTable.GetString2(441392) + tempFile + Resources3.StringTable.GetString2(441402) + (path ?? string.Empty).Replace("\"", string.Empty);

                videoConverter.StartInfo.Arguments = cmd;
                videoConverter.StartInfo.UseShellExecute = false;
                videoConverter.StartInfo.RedirectStandardError = true;
                videoConverter.StartInfo.CreateNoWindow = false;
                videoConverter.Start();
                videoConverter.BeginErrorReadLine();
                videoConverter.WaitForExit();
                videoConverter.Close();
                videoConverter.Dispose();
            }

            // The suffixed temp path is returned whether or not a video was written, and both
            // callers delete it.
            return tempFile;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyShapeRangeAsVideoHtml(Microsoft.Office.Interop.PowerPoint.ShapeRange range, String path)
        {
            // Copies the shape range, empties the helper of every slide and pastes the range onto
            // a single new slide that advances after 0 seconds. The length of its main sequence,
            // from GetTotalDuration, goes to ExportVideo. The temp video is then deleted and an
            // HTML snippet built from path goes on the clipboard.
            PowerPointClipboard.PowerPointHelper2.CopyShapeRange(range);

            // The slides are collected into a list before deletion, so the live Slides collection
            // is not enumerated while it shrinks.
            List<Microsoft.Office.Interop.PowerPoint.Slide> lst = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide st in workingPresentation.Slides)
            {
                lst.Add(st);
            }

            foreach (Microsoft.Office.Interop.PowerPoint.Slide st in lst)
            {
                st.Delete();
            }

            Microsoft.Office.Interop.PowerPoint.Slide slide = workingPresentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);

            slide.Shapes.Paste();

            slide.SlideShowTransition.AdvanceOnTime = Microsoft.Office.Core.MsoTriState.msoTrue;
            slide.SlideShowTransition.AdvanceTime = 0.0f;

            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            foreach (Microsoft.Office.Interop.PowerPoint.Effect build in slide.TimeLine.MainSequence)
            {
                effects.Add(build);
            }

            // With no main-sequence effects the method returns at once: no video is made and the
            // clipboard still holds the copied range.
            if (effects.Count == 0)
            {
                return;
            }

            // 0.5 is added before Math.Round, which rounds halves to even. A total of 4.2 gives
            // round(4.7) = 5, while 3.0 and 4.0 give round(3.5) and round(4.5), both 4.
            int duration = (int)(Math.Round(this.GetTotalDuration(effects) + 0.5));

            var f1 = this.ExportVideo(path, duration);

            if (System.IO.File.Exists(f1))
            {
                System.IO.File.Delete(f1);
            }

            // Occurrences of one string-table value in path are replaced by another before path is
            // formatted into the HTML text, which then replaces the clipboard content.
            System.Windows.Forms.Clipboard.SetText(String.Format(Resources3.StringTable.GetString2(441428), path.Replace(Resources3.StringTable.GetString2(64546), Resources3.StringTable.GetString2(64552))), System.Windows.Forms.TextDataFormat.Html);

            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopySlideRangeAsVideoHtml(Microsoft.Office.Interop.PowerPoint.SlideRange slides, String path)
        {
            // Same as the shape version, but for whole slides: each pasted slide advances after 0
            // seconds, and ExportVideo receives 0 with no check for effects.
            PowerPointClipboard.PowerPointHelper2.CopySlideRange(slides);

            List<Microsoft.Office.Interop.PowerPoint.Slide> lst = new List<Microsoft.Office.Interop.PowerPoint.Slide>();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide st in workingPresentation.Slides)
            {
                lst.Add(st);
            }

            foreach (Microsoft.Office.Interop.PowerPoint.Slide st in lst)
            {
                st.Delete();
            }

            // paste
            workingPresentation.Slides.Paste();

            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in workingPresentation.Slides)
            {
                slide.SlideShowTransition.AdvanceOnTime = Microsoft.Office.Core.MsoTriState.msoTrue;
                slide.SlideShowTransition.AdvanceTime = 0.0f;
            }

            var f2 = this.ExportVideo(path, 0);

            if (System.IO.File.Exists(f2))
            {
                System.IO.File.Delete(f2);
            }

            System.Windows.Forms.Clipboard.SetText(String.Format(Resources3.StringTable.GetString2(442674), path.Replace(Resources3.StringTable.GetString2(64546), Resources3.StringTable.GetString2(64552))), System.Windows.Forms.TextDataFormat.Html);
            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape InsertMediaOnSlide(Microsoft.Office.Interop.PowerPoint.Slide slide, string mediaPath, Microsoft.Office.Core.MsoTriState hideWhileNotPlaying, Microsoft.Office.Core.MsoTriState playOnEntry, Microsoft.Office.Core.MsoTriState loopUntilStopped, Microsoft.Office.Core.MsoTriState pauseAnimation, Microsoft.Office.Core.MsoTriState rewindMovie, int stopAfterSlides = 999)
        {
            try
            {
                // The guard is declared inside the try, so it closes the helper when the try block
                // ends, before the catch runs if anything failed.
                this.EnsureWorkingPresentation();

                using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

                // The working slide is emptied so the inserted media is its only shape while its
                // play settings are set.
                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                Microsoft.Office.Interop.PowerPoint.Shape shape = null;
                // AddMediaObject2 embeds the file, not linked and saved with the document, at 10
                // by 10 points. It is used only for PowerPoint hosts newer than 2010; an exception
                // from it goes straight to the catch rather than to the fallback.
                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == (int)SyvoMex.TaldeMex.ApplicationType.PowerPoint && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > (int)SyvoMex.TaldeMex.AppVersion.MSO_2010)
                {
                    shape = this.workingSlide.Shapes.AddMediaObject2(mediaPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, 10f, 10f);
                }

                // The fallback runs for other hosts or versions, or if AddMediaObject2 returned
                // null. It copies the file into a folder under the common data path, creating the
                // folder, and inserts that copy. A failed copy is ignored, and AddMediaObject is
                // still tried on the target path.
                if (shape == null)
                {
                    string path = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(59712);
                    SyvoMex.PathHelper.DirectoryCreate(path);
                    string path1 = SlideAnimation.SlideAnimator.CombinePath(path, System.IO.Path.GetFileName(mediaPath));
                    try
                    {
                        System.IO.File.Copy(mediaPath, path1, true);
                    }
                    catch
                    { 
                    }

                    shape = this.workingSlide.Shapes.AddMediaObject(path1, 0f, 0f, 10f, 10f);
                }

                if (shape == null)
                {
                    return null;
                }
                // Play settings are set on the scratch media shape before it moves;
                // stopAfterSlides defaults to 999.
                shape.AnimationSettings.PlaySettings.HideWhileNotPlaying = hideWhileNotPlaying;
                shape.AnimationSettings.PlaySettings.PlayOnEntry = playOnEntry;
                shape.AnimationSettings.PlaySettings.PauseAnimation = pauseAnimation;
                shape.AnimationSettings.PlaySettings.LoopUntilStopped = loopUntilStopped;
                shape.AnimationSettings.PlaySettings.RewindMovie = rewindMovie;
                shape.AnimationSettings.PlaySettings.StopAfterSlides = stopAfterSlides;

                // Cut and paste moves the configured media from the helper to the target slide.
                // The pasted shape is returned, and the cut shape stays on the clipboard.
                shape.Cut();

                return slide.Shapes.Paste()[1];
            }
            catch
            {
                 // Any exception shows an error message built from string-table texts, and the
                 // method returns null.
                 Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(80038), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape InsertMediaInShapes(Microsoft.Office.Interop.PowerPoint.Shapes targetShapes, string mediaPath, Microsoft.Office.Core.MsoTriState hideWhileNotPlaying, Microsoft.Office.Core.MsoTriState playOnEntry, Microsoft.Office.Core.MsoTriState loopUntilStopped, Microsoft.Office.Core.MsoTriState pauseAnimation, Microsoft.Office.Core.MsoTriState rewindMovie, int stopAfterSlides = 999)
        {
            try
            {
                // Same as InsertMediaOnSlide, except that the media is pasted into the Shapes
                // collection the caller passes.
                this.EnsureWorkingPresentation();

                using AnimationCopier.PresentationGuard guard = new AnimationCopier.PresentationGuard(this);

                if (this.workingSlide.Shapes.Count > 0)
                {
                    this.workingSlide.Shapes.Range(System.Reflection.Missing.Value).Delete();
                }

                Microsoft.Office.Interop.PowerPoint.Shape shape = null;
                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == (int)SyvoMex.TaldeMex.ApplicationType.PowerPoint && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > (int)SyvoMex.TaldeMex.AppVersion.MSO_2010)
                {
                    shape = this.workingSlide.Shapes.AddMediaObject2(mediaPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, 10f, 10f);
                }

                if (shape == null)
                {
                    string path = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + Resources3.StringTable.GetString2(59712);
                    SyvoMex.PathHelper.DirectoryCreate(path);
                    string path1 = SlideAnimation.SlideAnimator.CombinePath(path, System.IO.Path.GetFileName(mediaPath));
                    try
                    {
                        System.IO.File.Copy(mediaPath, path1, true);
                    }
                    catch
                    {
                    }

                    shape = this.workingSlide.Shapes.AddMediaObject(path1, 0f, 0f, 10f, 10f);
                }

                if (shape == null)
                {
                    return null;
                }
                shape.AnimationSettings.PlaySettings.HideWhileNotPlaying = hideWhileNotPlaying;
                shape.AnimationSettings.PlaySettings.PlayOnEntry = playOnEntry;
                shape.AnimationSettings.PlaySettings.PauseAnimation = pauseAnimation;
                shape.AnimationSettings.PlaySettings.LoopUntilStopped = loopUntilStopped;
                shape.AnimationSettings.PlaySettings.RewindMovie = rewindMovie;
                shape.AnimationSettings.PlaySettings.StopAfterSlides = stopAfterSlides;

                shape.Cut();

                return targetShapes.Paste()[1];
            }
            catch
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(80038), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.PowerPoint.Shape BuildShapeFromSlideXml(Microsoft.Office.Interop.PowerPoint.Slide slide, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            // Bounds come back in points and are turned into EMU at 12700 per point, truncated to
            // int: an X of 72 points gives 914400. These EMU values later size and place the
            // merged shape.
            RectangleF rectangleF = Layout.GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
            int left = (int)(rectangleF.X * 12700f);
            int top = (int)(rectangleF.Y * 12700f);
            int width = (int)(rectangleF.Width * 12700f);
            int height = (int)(rectangleF.Height * 12700f);
            // GetShapesXml converts the shapes to freeforms and returns their copied package XML;
            // a null result ends the method with null.
            XmlDocument xmlDocument = AnimationCopier.GetShapesXml(slide, shapes);
            if (xmlDocument != null)
            {
                Dictionary<XmlNode, Rectangle> xmlNodes = new Dictionary<XmlNode, Rectangle>();
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                xmlNamespaceManager.AddNamespace(Resources3.StringTable.GetString2(63074), Resources3.StringTable.GetString2(63104));
                // For each element with the string-table tag name, the two child elements that
                // later receive the new shape's position and size give a Rectangle. X and Y come
                // from the first and width and height from the second, all in EMU.
                foreach (XmlNode elementsByTagName in xmlDocument.GetElementsByTagName(Resources3.StringTable.GetString2(88692)))
                {
                    XmlElement xmlElement = (XmlElement)elementsByTagName.SelectSingleNode(Resources3.StringTable.GetString2(75106), xmlNamespaceManager);
                    if (xmlElement == null)
                    {
                        continue;
                    }
                    XmlElement xmlElement1 = (XmlElement)xmlElement.SelectSingleNode(Resources3.StringTable.GetString2(443974), xmlNamespaceManager);
                    Size size = new Size(Convert.ToInt32(xmlElement1.GetAttribute(Resources3.StringTable.GetString2(75286))), Convert.ToInt32(xmlElement1.GetAttribute(Resources3.StringTable.GetString2(75292))));
                    xmlElement1 = (XmlElement)xmlElement.SelectSingleNode(Resources3.StringTable.GetString2(75146), xmlNamespaceManager);
                    Size size1 = new Size(Convert.ToInt32(xmlElement1.GetAttribute(Resources3.StringTable.GetString2(75160))), Convert.ToInt32(xmlElement1.GetAttribute(Resources3.StringTable.GetString2(75168))));
                    // Elements without a match for the node path in the string table are skipped.
                    // Otherwise the first match is kept as the key, with its rectangle as the
                    // value.
                    if (elementsByTagName.SelectNodes(Resources3.StringTable.GetString2(443988), xmlNamespaceManager).Count <= 0)
                    {
                        continue;
                    }
                    xmlNodes.Add(elementsByTagName.SelectSingleNode(Resources3.StringTable.GetString2(443988), xmlNamespaceManager), new Rectangle(size.Width, size.Height, size1.Width, size1.Height));
                }
                if (xmlNodes != null)
                {
                    // A 100 by 100 point rectangle is added and converted to a freeform by
                    // CopyShapeAsXml, which puts the converted shape back into shape. If no XML
                    // can be read, that shape is deleted and null returned.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0f, 0f, 100f, 100f);
                    try
                    {
                        XmlDocument xmlDocument1 = AnimationCopier.CopyShapeAsXml(ref shape);
                        if (xmlDocument1 == null)
                        {
                            shape.Delete();
                            return null;
                        }
                        XmlNamespaceManager item = new XmlNamespaceManager(xmlDocument.NameTable);
                        item.AddNamespace(Resources3.StringTable.GetString2(63074), Resources3.StringTable.GetString2(63104));
                        // Only one child of the root's first child is processed. Children with
                        // another name or no children of their own are skipped, and the break at
                        // the end of the loop body stops after the first that matches.
                        foreach (XmlNode xmlNode in xmlDocument1.DocumentElement.FirstChild.ChildNodes)
                        {
                            if (xmlNode.Name != Resources3.StringTable.GetString2(444046) || !xmlNode.HasChildNodes)
                            {
                                continue;
                            }
                            foreach (XmlNode childNode in xmlNode.ChildNodes)
                            {
                                if (childNode.Name == Resources3.StringTable.GetString2(147856))
                                {
                                    foreach (XmlNode childNode1 in childNode.ChildNodes)
                                    {
                                        if (childNode1.Name == Resources3.StringTable.GetString2(444080))
                                        {
                                            XmlNodeList childNodes = childNode1.ChildNodes;
                                            for (int i = 0; i < childNodes.Count; i++)
                                            {
                                                XmlElement item1 = (XmlElement)childNodes.Item(i);
                                                if (item1.Name != Resources3.StringTable.GetString2(444100) || !item1.HasAttribute(Resources3.StringTable.GetString2(73210)))
                                                {
                                                    continue;
                                                }
                                                // Each matching element's attribute is set to a
                                                // fixed prefix plus the current DateTime ticks, so
                                                // the value differs from one call to the next.
                                                item1.SetAttribute(Resources3.StringTable.GetString2(73210), Resources3.StringTable.GetString2(444118) + DateTime.Now.Ticks.ToString());
                                            }
                                        }
                                        else if (childNode1.Name == Resources3.StringTable.GetString2(88692))
                                        {
                                            XmlElement xmlElement2 = (XmlElement)childNode1.SelectSingleNode(Resources3.StringTable.GetString2(75106), item);
                                            if (xmlElement2 != null)
                                            {
                                                XmlElement xmlElement3 = (XmlElement)xmlElement2.SelectSingleNode(Resources3.StringTable.GetString2(75146), item);
                                                // The new shape's size and position are set to the
                                                // combined bounds in EMU, the same values the
                                                // coordinates below are measured against.
                                                xmlElement3.SetAttribute(Resources3.StringTable.GetString2(75160), width.ToString());
                                                xmlElement3.SetAttribute(Resources3.StringTable.GetString2(75168), height.ToString());
                                                xmlElement3 = (XmlElement)xmlElement2.SelectSingleNode(Resources3.StringTable.GetString2(443974), item);
                                                xmlElement3.SetAttribute(Resources3.StringTable.GetString2(75286), left.ToString());
                                                xmlElement3.SetAttribute(Resources3.StringTable.GetString2(75292), top.ToString());
                                            }
                                            XmlElement xmlElement4 = (XmlElement)childNode1.SelectSingleNode(Resources3.StringTable.GetString2(75122), item);
                                            if (xmlElement2 != null)
                                            {
                                                // Two child elements are removed from this element
                                                // when present.
                                                XmlElement xmlElement5 = (XmlElement)xmlElement4.SelectSingleNode(Resources3.StringTable.GetString2(444148), item);
                                                if (xmlElement5 != null)
                                                {
                                                    xmlElement4.RemoveChild(xmlElement5);
                                                }
                                                xmlElement5 = (XmlElement)xmlElement4.SelectSingleNode(Resources3.StringTable.GetString2(444166), item);
                                                if (xmlElement5 != null)
                                                {
                                                    xmlElement4.RemoveChild(xmlElement5);
                                                }
                                                xmlElement5 = (XmlElement)xmlElement4.SelectSingleNode(Resources3.StringTable.GetString2(75176), item);
                                                if (xmlElement5 != null)
                                                {
                                                    XmlElement xmlElement6 = (XmlElement)xmlElement5.SelectSingleNode(Resources3.StringTable.GetString2(62906), item);
                                                    if (xmlElement6 != null)
                                                    {
                                                        // The target element loses all attributes and
                                                        // children and gets the bounds' width and height.
                                                        // The children of every collected source node are
                                                        // then imported into it. In each imported node,
                                                        // child elements with both coordinate attributes are
                                                        // shifted by the source's offset from the bounds: a
                                                        // source at X 1270000 with left 635000 adds 635000,
                                                        // so 100 becomes 635100.
                                                        xmlElement6.RemoveAll();
                                                        xmlElement6.SetAttribute(Resources3.StringTable.GetString2(75198), width.ToString());
                                                        xmlElement6.SetAttribute(Resources3.StringTable.GetString2(53528), height.ToString());
                                                        foreach (KeyValuePair<XmlNode, Rectangle> xmlNode1 in xmlNodes)
                                                        {
                                                            Rectangle value = xmlNode1.Value;
                                                            int x = value.X - left;
                                                            int y = xmlNode1.Value.Y - top;
                                                            foreach (XmlNode childNode2 in xmlNode1.Key.ChildNodes)
                                                            {
                                                                XmlNode xmlNodes1 = xmlDocument1.ImportNode(childNode2, true);
                                                                foreach (XmlNode xmlNodes2 in xmlNodes1)
                                                                {
                                                                    if (xmlNodes2.NodeType != XmlNodeType.Element || !((XmlElement)xmlNodes2).HasAttribute(Resources3.StringTable.GetString2(75286)) || !((XmlElement)xmlNodes2).HasAttribute(Resources3.StringTable.GetString2(75292)))
                                                                    {
                                                                        continue;
                                                                    }
                                                                    ((XmlElement)xmlNodes2).SetAttribute(Resources3.StringTable.GetString2(75286), (Convert.ToInt64(((XmlElement)xmlNodes2).GetAttribute(Resources3.StringTable.GetString2(75286))) + (long)x).ToString());
                                                                    ((XmlElement)xmlNodes2).SetAttribute(Resources3.StringTable.GetString2(75292), (Convert.ToInt64(((XmlElement)xmlNodes2).GetAttribute(Resources3.StringTable.GetString2(75292))) + (long)y).ToString());
                                                                }
                                                                xmlElement6.AppendChild(xmlNodes1);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        // The rectangle is copied so the clipboard holds its package. The edited
                        // XML replaces the DataShapePath entry, and the rebuilt archive goes back
                        // on the clipboard in the same format.
                        PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                        PowerPointClipboard.PowerPointHelper2.CopyShape(shape);
                        IDataObject dataObject = new System.Windows.Forms.DataObject();
                        PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);
                        string clipType = Resources3.StringTable.GetString2(62772);
                        System.IO.MemoryStream data = dataObject.GetData(clipType) as System.IO.MemoryStream;
                        // The stream is rewound before ZipFile.Read opens it.
                        data.Seek(0, System.IO.SeekOrigin.Begin);
                        data.Flush();
                        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                        
                        xmlDocument1.Save(memoryStream);
                        memoryStream.Flush();
                        memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                        ZipFile zipFiles = ZipFile.Read(data);
                        zipFiles.UpdateEntry(Services2.ShapeLibrary.GetInstance().DataShapePath, memoryStream);
                        MemoryStream memoryStreams = new MemoryStream();
                        zipFiles.Save(memoryStreams);
                        Clipboard.SetData(clipType, memoryStreams);
                        data.Dispose();
                        memoryStream.Dispose();
                        memoryStreams.Dispose();
                        // The rectangle is deleted, and the paste of the edited package takes its
                        // place at the bounds' X and Y, in points. Any SystemException is
                        // swallowed and the current shape reference is returned.
                        shape.Delete();
                        shape = slide.Shapes.Paste()[1];
                        shape.Left = rectangleF.X;
                        shape.Top = rectangleF.Y;
                    }
                    catch (System.SystemException)
                    {
                    }
                    return shape;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlDocument GetShapesXml(Microsoft.Office.Interop.PowerPoint.Slide slide, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            // Each shape passes through ConvertToFreeform with true, and null results are left
            // out. The converted shapes are copied as one range and then deleted, so only their
            // package XML, read from the clipboard, is kept. The clipboard is not cleared
            // afterwards.
            List<Microsoft.Office.Interop.PowerPoint.Shape> freeforms = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapes)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = ShapeArrangement.ShapeArranger.GetInstance().ConvertToFreeform(item, true);
                if (shape != null)
                {
                    freeforms.Add(shape);
                }
            }
            PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.ToSlideShapeRange(slide, freeforms);
            PowerPointClipboard.PowerPointHelper2.CopyShapeRange(shapeRange);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in freeforms)
            {
                shape2.Delete();
            }
            return AnimationCopier.ReadXmlFromClipboard();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlDocument GetShapeRangeXml(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.ShapeRange range)
        {
            // Lists the range's shapes and hands them to GetShapesXml.
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
            {
                shapes.Add(shape);
            }
            return AnimationCopier.GetShapesXml(slide, shapes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlDocument CopyShapeAsXml(ref Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // The ref parameter receives the converted shape, so the caller holds the shape
            // actually copied; ConvertToFreeform is called with false here. The clipboard is
            // cleared before copying.
            shape = ShapeArrangement.ShapeArranger.GetInstance().ConvertToFreeform(shape, false);
            PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            PowerPointClipboard.PowerPointHelper2.CopyShape(shape);
            return AnimationCopier.ReadXmlFromClipboard();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlDocument ReadXmlFromClipboard()
        {
            IDataObject dataObject = new System.Windows.Forms.DataObject();
            PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);
            // Returns null when the data object, the stream or the DataShapePath entry is missing,
            // or when any step throws. The stream is rewound first, and the XML is loaded without
            // an external resolver.
            if (dataObject != null)
            {
                string clipType = Resources3.StringTable.GetString2(62772);
                System.IO.MemoryStream clipData = dataObject.GetData(clipType) as System.IO.MemoryStream;
                if (clipData == null)
                {
                    return null;
                }
                clipData.Seek(0, System.IO.SeekOrigin.Begin);
                clipData.Flush();
                try
                {
                    ZipFile clipFiles = ZipFile.Read(clipData);
                    if (clipFiles != null)
                    {
                        ZipEntry clipFileEntry = clipFiles[Services2.ShapeLibrary.GetInstance().DataShapePath];
                        if (clipFileEntry != null && !clipFileEntry.IsDirectory)
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream();
                            clipFileEntry.Extract(stream);

                            stream.Seek(0, System.IO.SeekOrigin.Begin);

                            var xml = new System.Xml.XmlDocument();
                            xml.XmlResolver = null;
                            xml.Load(stream);
                            return xml;
                        }
                    }
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the owner's helper when the guard is disposed, at the end of the method that made
        /// it (a using declaration), never later from the finalizer thread.
        /// </summary>
        public class PresentationGuard : System.IDisposable
        {
            /// <summary>
            /// The AnimationCopier whose helper this guard closes; a null owner makes Dispose do
            /// nothing.
            /// </summary>
            private AnimationCopier owner;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PresentationGuard(AnimationCopier owner)
            {
                this.owner = owner;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Errors from closing are swallowed, so leaving a using scope never throws from
                // here.
                try
                {
                    if (this.owner != null)
                    {
                        this.owner.CloseWorkingPresentation();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Property keys passed through to the timing editor, which decides how each is read or
        /// written. In this file only AnimRepeatCount, when negative, and AnimTargetShape, with an
        /// id map, change the path taken.
        /// </summary>
        public enum AnimationProperty
        {
            AnimClassType,
            AnimFixed,
            AnimCharSepDur,
            AnimXShare,
            AnimYShare,
            AnimXShare1,
            AnimYShare2,
            AnimRepeatCount,
            AnimTargetShape,
            AnimH,
            AnimS,
            AnimL,
            AnimBehaviorWay,
        }

        public class ShapeNode
        {
            /// <summary>
            /// Depth in the tree as BuildShapeTree passes it: 0 for the root, 1 for its members,
            /// and so on. The constructor defaults it to 0.
            /// </summary>
            public int Position;
            /// <summary>
            /// Id parsed from the package XML node.
            /// </summary>
            public int ShapeId;
            public AnimationCopier.ShapeNode Parent;
            /// <summary>
            /// Set only by MatchShape; it stays null in trees from ReadShapeTreeFromClipboard.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.Shape TargetShape;
            public List<AnimationCopier.ShapeNode> Children;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ShapeNode(AnimationCopier.ShapeNode parent, int shapeId, int position = 0)
            {
                this.Children = new List<AnimationCopier.ShapeNode>();
                this.Parent = parent;
                this.ShapeId = shapeId;
                this.Position = position;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SyvoMex.HRESULT MatchShape(Microsoft.Office.Interop.PowerPoint.Shape shape)
            {
                // Depth-first search in pre-order: the first node with the shape's Id takes it and
                // the search stops. S_FAILED means no node matched.
                if (shape.Id == this.ShapeId)
                {
                    this.TargetShape = shape;
                    return SyvoMex.HRESULT.S_OK;
                }
                else
                {
                    if (this.Children.Count > 0)
                    {
                        foreach (AnimationCopier.ShapeNode item in this.Children)
                        {
                            if (item.MatchShape(shape) == SyvoMex.HRESULT.S_OK)
                            {
                                return SyvoMex.HRESULT.S_OK;
                            }
                        }
                    }
                }
                return SyvoMex.HRESULT.S_FAILED;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public int FindPosition(int shapeId)
            {
                // Returns the depth of the first pre-order node with that Id, or -1. A match on
                // the root returns 0, which is a valid result, not a miss.
                if (shapeId == this.ShapeId)
                {
                    return this.Position;
                }
                else
                {
                    if (this.Children.Count > 0)
                    {
                        foreach (AnimationCopier.ShapeNode item in this.Children)
                        {
                            int foundPosition = item.FindPosition(shapeId);
                            if (foundPosition != -1)
                            {
                                return foundPosition;
                            }
                        }
                    }
                }
                return -1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public List<AnimationCopier.ShapeNode> GetChildrenOf(int position)
            {
                // Returns the live Children list of the first pre-order node at that depth, or
                // null when no node is that deep. Position 1 gives the children of the root's
                // first member, even when that list is empty and a later member has children.
                if (position == this.Position)
                {
                    return this.Children;
                }
                else
                {
                    if (this.Children.Count > 0)
                    {
                        foreach (AnimationCopier.ShapeNode item in this.Children)
                        {
                            List<AnimationCopier.ShapeNode> foundChildren = item.GetChildrenOf(position);
                            if (foundChildren != null)
                            {
                                return foundChildren;
                            }
                        }
                    }
                }
                return null;
            }
        }
    }
}
