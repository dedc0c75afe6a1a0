using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PresentationFlashExport;
using SyvoMex;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Builds flash slides in the presentation from the downloaded flash template at
        /// templatePath, filled with the texts and pictures of the given shapes (the content of
        /// the work slides); the new slides are tagged with the resource id. isPackage tells
        /// whether the template is the password-protected package or a plain presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ExportToArchive(string templatePath, List<Slide> slides, List<Shape> shapes, Presentation presentation, bool bgColor, string styleName, string resourceId, bool isPackage)
        {
            List<string> texts = new List<string>();
            List<string> pictures = new List<string>();
            foreach (Shape shape in shapes)
            {
                if (shape.Type == MsoShapeType.msoPicture)
                {
                    pictures.Add(PowerPointClipboard.PowerPointHelper2.ExportShapeToTempFile(shape));
                }
                else if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                {
                    texts.Add(shape.TextFrame2.TextRange.Text);
                }
            }
            BaseResult result = FlashExporter.ImportFlashFile(presentation, templatePath, isPackage, texts, pictures, null, resourceId);
            return result.IsSucessed ? HRESULT.S_OK : HRESULT.S_FAILED;
        }
    }
}
