using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using App.Animation.Shared;
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Puts the chosen file into the presentation at the current slide: the slides of a
        /// presentation file go in after it, a picture or a media file becomes a shape on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT InsertFile(Presentation presentation, string fileName)
        {
            if (presentation == null || !File.Exists(fileName))
            {
                return HRESULT.S_FAILED;
            }
            try
            {
                Slide slide = AnimationStore.CurrentAnimation.Application.ActiveWindow.View.Slide;
                string extension = Path.GetExtension(fileName).ToLowerInvariant();
                if (extension.StartsWith(".ppt") || extension.StartsWith(".pps") || extension.StartsWith(".pot") || extension == ".dps" || extension == ".dpt")
                {
                    presentation.Slides.InsertFromFile(fileName, slide.SlideIndex);
                }
                else if (extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".gif" || extension == ".emf" || extension == ".wmf" || extension == ".svg")
                {
                    slide.Shapes.AddPicture(fileName, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f);
                }
                else
                {
                    slide.Shapes.AddMediaObject2(fileName, MsoTriState.msoFalse, MsoTriState.msoTrue, 0f, 0f);
                }
                return HRESULT.S_OK;
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// Puts the slides of a downloaded or chosen presentation file into the active
        /// presentation after the selected slides: only its first slide when onlyCurrentPage is
        /// set, else all of them. The condition and the resource id are not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportSlideAnimations(string filePath, bool onlyCurrentPage, string condition, string resourceId, bool keepSourceFormatting)
        {
            // -1 takes every slide of the file.
            List<int> slideIndexes = new List<int>();
            slideIndexes.Add(onlyCurrentPage ? 1 : -1);
            List<Slide> insertedSlides = new List<Slide>();
            return this.ProcessSlidesWithFallback(filePath, slideIndexes, keepSourceFormatting, ref insertedSlides);
        }

        /// <summary>
        /// Applies a downloaded animation scheme (an XML file) through ApplyAnimations: to the
        /// selected slides, else to every slide of the active presentation; its music is looked up
        /// beside the file, and the resource id is written as the presentation's and the slides'
        /// tag. The retry flag of the download form is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyAnimationsFromFile(string filePath, bool IsUserAction, string resourceId)
        {
            try
            {
                if (!PowerPointTools2.PowerPointHelpers.HasActivePresentation() || !File.Exists(filePath))
                {
                    return HRESULT.S_FAILED;
                }
                XmlDom.EncryptedXmlDocument document = new XmlDom.EncryptedXmlDocument();
                document.XmlResolver = null;
                document.Load(filePath);
                if (document.DocumentElement == null)
                {
                    return HRESULT.S_FAILED;
                }
                Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
                List<Slide> slides = PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null) ? PowerPointTools2.PowerPointHelpers.GetSelectedSlideList() : null;
                if (slides == null || slides.Count == 0)
                {
                    slides = new List<Slide>();
                    foreach (Slide slide in presentation.Slides)
                    {
                        slides.Add(slide);
                    }
                }
                return this.ApplyAnimations(presentation, slides, document.DocumentElement, Path.GetDirectoryName(Path.GetFullPath(filePath)), "", resourceId);
            }
            catch (SystemException)
            {
                return HRESULT.S_FAILED;
            }
        }

        /// <summary>
        /// Saves the active presentation as an animation package: a zip holding a copy of the
        /// presentation (only the selected slides when selectedOnly is set), the cover picture
        /// when that file exists, and the title and description as the zip's comment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SaveAnimationPackage(string packagePath, string coverPicture, bool selectedOnly, string title, string description, bool overwrite)
        {
            Presentation presentation = PowerPointTools2.PowerPointHelpers.GetActivePresentation();
            if (presentation == null || (File.Exists(packagePath) && !overwrite))
            {
                return HRESULT.S_FAILED;
            }
            string copyPath = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString() + ".pptx");
            try
            {
                presentation.SaveCopyAs(copyPath);
                if (selectedOnly && PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                {
                    List<int> keep = new List<int>();
                    foreach (Slide slide in PowerPointTools2.PowerPointHelpers.GetSelectedSlideList())
                    {
                        keep.Add(slide.SlideIndex);
                    }
                    Presentation copy = AnimationStore.CurrentAnimation.Application.Presentations.Open(copyPath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    for (int i = copy.Slides.Count; i >= 1; i--)
                    {
                        if (!keep.Contains(i))
                        {
                            copy.Slides[i].Delete();
                        }
                    }
                    copy.Save();
                    copy.Close();
                }
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddFile(copyPath, "").FileName = Path.GetFileNameWithoutExtension(packagePath) + ".pptx";
                    if (File.Exists(coverPicture))
                    {
                        zip.AddFile(coverPicture, "");
                    }
                    zip.Comment = title + "\n" + description;
                    zip.Save(packagePath);
                }
                return HRESULT.S_OK;
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
            finally
            {
                if (File.Exists(copyPath))
                {
                    File.Delete(copyPath);
                }
            }
        }
    }
}
