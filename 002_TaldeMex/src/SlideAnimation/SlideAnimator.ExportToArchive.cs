namespace SlideAnimation
{
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using SyvoMex;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// The flash slides built on a downloaded template: the template file's slides are
        /// inserted after the last of the work slides, then the shapes are turned into flash
        /// slides as CreateFlashSlides does (bgColor and phraserelax are passed on). The name and
        /// resource id name the template; nothing else reads them here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportToArchive(string templatePath, List<PowerPoint.Slide> slides, List<PowerPoint.Shape> shapes, PowerPoint.Presentation presentation, bool bgColor, string name, string resourceId, bool phraserelax)
        {
            if (!File.Exists(templatePath) || presentation == null)
            {
                return HRESULT.S_FAILED;
            }
            int index = presentation.Slides.Count;
            foreach (PowerPoint.Slide slide in slides)
            {
                index = slide.SlideIndex;
            }
            presentation.Slides.InsertFromFile(templatePath, index, 1, -1);
            return CreateFlashSlides(shapes, presentation, bgColor, phraserelax);
        }
    }
}
