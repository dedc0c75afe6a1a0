/*
 * Builds WordArt and mosaic effects on PowerPoint slides, and searches layouts for marked shapes
 * with a fill. InsertWordArtText picks an installed font family, builds a text effect in a scratch
 * Word document and copies it through the clipboard. It pastes the effect as a metafile into the
 * first selected slide, ungroups it, moves it and recolours the pieces; when no font fits, it
 * starts a font download and returns instead. AddMosaicShapes renders a shape to a bitmap, samples
 * it on a grid and adds one coloured autoshape per sampled block, and ApplyMosaic runs it over a
 * shape range with fixed settings. ApplyGradientFill writes gradient stops from a dictionary keyed
 * by position, and the remaining methods test custom layouts with IsMarkedShape under the same
 * string key, or report whether CollectShapes returns any shapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex.HelperTool;
using Quantization;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Inserts text a as WordArt at point b. The font name c is used only when its upper-case
        /// form contains the keyed string 115274 and it also equals an installed family name
        /// exactly; otherwise a fallback family is searched for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertWordArtText(string a,PointF b,string c)
        {
            // Any SystemException from the steps below is caught and dropped, so a failure ends
            // the method with no report, and steps already done, such as a pasted picture, stay on
            // the slide.
            try
            {

            
            string word = c;
            bool bvalid = false;
            // The containment test ignores case, but the IndexOf lookup below is an exact,
            // case-sensitive match, so c must match the installed name's casing for bvalid to
            // become true.
            if(c.ToUpper().Contains(Localization.Strings.Get(115274)))
            {

                word = c;

                var fontFamilies = System.Drawing.FontFamily.Families;
                var allFamilyNames = new List<string>();
                foreach (var ffs in fontFamilies)
                {
                    allFamilyNames.Add(ffs.Name);
                }
                bvalid = allFamilyNames.IndexOf(word) != -1;
            }
            if (!bvalid)
            {
                // The family list is built again here because the earlier list exists only inside
                // the previous block.
                var fontFamilies = System.Drawing.FontFamily.Families;
                var allFamilyNames = new List<string>();
                foreach (var ffs in fontFamilies)
                {
                    allFamilyNames.Add(ffs.Name);
                }

                int sIndex = -1;
                for (int s = 0; s < allFamilyNames.Count; s++)
                {
                    var sa = allFamilyNames[s].ToUpper();

                    // The first family in enumeration order wins if its upper-cased name contains
                    // any one of the three keyed strings and also the 115274 string; sIndex stays
                    // -1 when no family qualifies.
                    if (sa.Contains(Localization.Strings.Get(376938)) || sa.Contains(Localization.Strings.Get(376946)) || sa.Contains(Localization.Strings.Get(376954)))
                    {
                        if (sa.Contains(Localization.Strings.Get(115274)))
                        {
                            sIndex = s;
                            break;
                        }
                    }
                }



                // This data folder is deleted on every fallback path, whether or not a family is
                // found, and any delete error is ignored.
                var path1 = Formatting.AppState.Instance().GetDataFolder() + Localization.Strings.Get(376876);
                try
                {
                    SyvoMex.PathHelper.DirectoryDelete(path1, true);
                }
                catch { }


                // With no usable family, the method prepares a folder, clears the old zip, starts
                // a download handled by OnFontDownloadCompleted, shows a message and returns, so
                // nothing is inserted on this call.
                if (sIndex == -1)
                {

                    var zip6 = NetworkHost.FileDownloadService.Instance().GetServerUrl() + Localization.Strings.Get(377098);
                    path1 = Formatting.AppState.Instance().GetDataFolder() + Localization.Strings.Get(377166);
                    SyvoMex.PathHelper.DirectoryCreate(path1);


                    var zipFile = Formatting.AppState.Instance().GetDataFolder() + Localization.Strings.Get(376822);

                    // A stale zip is removed before the download; delete errors are swallowed and
                    // the download starts regardless.
                    try
                    {
                        if (System.IO.File.Exists(zipFile))
                        {
                            System.IO.File.Delete(zipFile);
                        }
                    }
                    catch
                    {

                    }

                    // zipFile is passed by ref, so the download service can change the path it
                    // stores the file under.
                    NetworkHost.FileDownloadService.Instance().DownloadFile( NetworkHost.FileDownloadService.DownloadKind.THIS_SUBSRCIPTION_ALWAYS_DONT_PAY, ref zipFile, new DownloadFileCompleted(OnFontDownloadCompleted),zip6);
                    Diagnostics2.Dialogs.ShowMessage(Localization.Strings.Get(377200), null, Localization.Strings.Get(52670), Diagnostics2.Dialogs.MessageButtons2.U_OK, true, true, Localization.Strings.Get(52682), Localization.Strings.Get(52690), -1, false, Localization.Strings.Get(52682), false, Diagnostics2.Dialogs.MessageButtons.U_OK, "") ;
                    return;
                }
                // word becomes the fallback family's exact installed name, which AddTextEffect
                // then receives as the font.
                word = allFamilyNames[sIndex];
            }



            {

                // The WordArt is built in a new scratch Word document and carried to PowerPoint
                // through the clipboard by Selection.Copy and PasteSpecial.
                var word2Application = Formatting.AppState.GetWordApplication();
                var word2Documents = word2Application.Documents;

                var word2Document = word2Documents.Add();

                var word2Shapes = word2Document.Shapes;
                {
                    var word2ArtSryle = MsoPresetTextEffect.msoTextEffect1;

                    string defaulttext = a;

                    // Preset effect 1 at size 90, not bold, not italic, placed at 0,0 in the
                    // scratch document.
                    var word2SS = word2Shapes.AddTextEffect(word2ArtSryle, defaulttext,word , 90,
                               MsoTriState.msoFalse, MsoTriState.msoFalse, 0f, 0f, System.Reflection.Missing.Value);

                    var givenShape = word2SS;

                    givenShape.Select(System.Reflection.Missing.Value);

                    word2Application.Selection.Copy();

                    // Interop collections are 1-based, so index 1 is the first selected slide.
                    Slide slide = Formatting.AppState.GetSelectedSlides()[1];
                    var shapes = slide.Shapes;

                    // oldCount is the shape count before pasting; the pieces are later addressed
                    // from oldCount + 1 onward, which relies on pasted content being appended at
                    // the end of the slide's shapes.
                    var oldCount = shapes.Count;

                    // Pasting as a metafile picture makes the WordArt a picture that PowerPoint
                    // can ungroup into drawing shapes.
                    var shapess = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteMetafilePicture, Microsoft.Office.Core.MsoTriState.msoFalse, "",0,"",Microsoft.Office.Core.MsoTriState.msoFalse);

                    // Marking the scratch document as saved before Close stops Word from asking
                    // whether to save it.
                    word2Document.Saved = true;
                    ((Microsoft.Office.Interop.Word._Document)word2Document).Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                    shapess[1].Ungroup();

                    // The finally block runs even when selecting the pasted range throws, so
                    // positioning and recolouring still happen; the exception then reaches the
                    // outer catch.
                    try
                    {
                        shapess.Select(MsoTriState.msoTrue);
                        //above failed ,if count == 0

                    }
                    finally
                    {
                        // The last shape in the collection is taken as the pasted object and moved
                        // to point b.
                        var shape1 = shapes[shapes.Count];

                        MoveShapeTo(shape1,b);

                        // The second ungroup splits it into separate pieces; pieces are deleted
                        // and recoloured only when this yields more than one shape.
                        var shapeRange = shapes[shapes.Count].Ungroup();
                        if (shapeRange.Count > 1)
                        {
                            // int3 is the length of a after removing three keyed strings, plus 2,
                            // and that many shapes are deleted at index oldCount + 1. For example,
                            // stripped text "ABC" gives 5 deletions. Each deletion shifts later
                            // shapes down, so the same index is reused every time.
                            var ws = a.Replace(Localization.Strings.Get(53124), "");
                            ws = ws.Replace(Localization.Strings.Get(55926), "");
                            ws = ws.Replace(Localization.Strings.Get(66470), "");
                            var int3 = ws.Length + 2;

                            var int1 = 0;
                            // int1 is compared before the increment, so starting from 0 the body
                            // runs exactly int3 times.
                            while (int1++ < int3)
                            {
                                shapes[oldCount + 1].Delete();
                            }

                            // After the deletions, the shape at oldCount + 1 is the first piece
                            // left. It is selected alone, replacing the selection, and given a
                            // fill of RGB(0,176,240) with a white outline.
                            var numberr = oldCount + 1;

                            shapes[numberr].Select(MsoTriState.msoTrue);
                            shapes[numberr].Fill.Visible = MsoTriState.msoTrue;
                            shapes[numberr].Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 176, 240));

                            shapes[numberr].Line.ForeColor.RGB = ColorTranslator.ToOle(Color.White);// Color.FromArgb(255, 255, 255);

                            

                            // The loop restarts at the same index and adds every shape up to the
                            // end of the collection to the selection with the same styling, so the
                            // first piece is styled twice.
                            int1 = numberr;
                            for (; int1 <= shapes.Count; int1++)
                            {
                               
                                shapes[int1].Select(MsoTriState.msoFalse);
                                shapes[int1].Fill.Visible = MsoTriState.msoTrue;
                                shapes[int1].Fill.ForeColor.RGB = ColorTranslator.ToOle(Color.FromArgb(0, 176, 240));
                                shapes[int1].Line.ForeColor.RGB = ColorTranslator.ToOle(Color.White);// Color.FromArgb(255, 255, 255);
                            }
                            


                        }
                    }
                }
            }
            }
            catch (SystemException ex)
            {

            }
        }
        /// <summary>
        /// Renders shape to a bitmap and splits it into cells of blockSize plus a gap of jumpx and
        /// jumpy. A cell is kept when its top-left pixel differs from pixel (0,0), or when it is
        /// the origin cell and pixel (0,0) is not white. One autoshape per kept cell is then added
        /// over the source shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMosaicShapes(Microsoft.Office.Interop.PowerPoint.Shape shape, System.Drawing.Size blockSize, int jumpy = 0, int jumpx = 0, MsoAutoShapeType shapetype = MsoAutoShapeType.msoShapeRectangle,bool isOutline=true, MsoLineDashStyle lineDashStyle=MsoLineDashStyle.msoLineSolid,int lineRGB=16777215,bool isScale= false, bool isTransparent = false, bool isGroup = false)
        {
            {

                // 1. 비트맵 이미지를 불러옴
                string fileName1 = RenderingHelpers.ShapeRenderer.ExportShapeImage(shape, System.Convert.ToInt32(shape.Width), System.Convert.ToInt32(shape.Height), 0);
                Bitmap bitmap = (Bitmap)Image.FromFile(fileName1);

                // The column count rounds up. For example, width 103 with block width 5 and jumpx
                // 0 gives 20.6, so iw is 21 and the last column starts at x = 100.
                float d1w = shape.Width / ((float)(blockSize.Width + jumpx));
                int iw = (int)d1w;
                if (d1w - iw != 0)
                {
                    iw++;
                }
                float d1h = shape.Height / ((float)(blockSize.Height + jumpy));
                int ih = (int)d1h;
                if (d1h - ih != 0)
                {
                    ih++;
                }



                // Pixel (0,0) serves as the background colour; cells whose top-left pixel matches
                // it are skipped.
                Color samecolor = bitmap.GetPixel(0, 0);
                List<ColoredRegion> chdt = new List<ColoredRegion>();

                for (var int1 = 0; int1 < ih; int1++)
                {


                    for (var int2 = 0; int2 < iw; int2++)
                    {


                        int nowx = int2 * (blockSize.Width + jumpx);
                        int nowy = int1 * (blockSize.Height + jumpy);
                        try
                        {
                            // Cells whose origin falls outside the bitmap are skipped; any
                            // GetPixel failure in this cell is caught below and drops the cell as
                            // well.
                            if (nowx > bitmap.Width || nowx < 0 || nowy > bitmap.Height || nowy < 0)
                            {
                                continue;
                            }
                            var currentcolor = bitmap.GetPixel(nowx, nowy);
                            if (currentcolor != samecolor|| (nowx == 0 &&nowy == 0 && samecolor != Color.White) )
                            {
                                List<int> ss = new List<int>();

                                {

                                   
                                    // Gathers the ARGB of each pixel in the block that is not
                                    // fully transparent. Pixels past the bitmap edge throw and the
                                    // inner catch ignores them, so edge blocks sample fewer
                                    // pixels.
                                    for (var x2 = nowx; x2 < nowx + blockSize.Width; x2++)
                                    {
                                        for (var y2 = nowy; y2 < nowy + blockSize.Height; y2++)
                                        {
                                            try
                                            {
                                                var tggg22 = bitmap.GetPixel(x2, y2);

                                                if (tggg22.A == 0)
                                                {
                                                    continue;
                                                }
                                                ss.Add(tggg22.ToArgb());
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }

                                    

                                    // The samples go to ColorQuantizer with the argument 10. The
                                    // first palette colour whose R, G and B all lie in 0..255
                                    // becomes the block colour, and the break below limits each
                                    // block to one region.
                                    var shadd = new ColorQuantizer(ss.ToArray(), 10);
                                    ColorQuantizer.PaletteColor[] fg1 = shadd.GetColors();
                                    foreach (var v1 in fg1)
                                    {
                                        if (v1.R >= 0 && v1.G >= 0 && v1.B >= 0 && v1.R <= 255 && v1.G <= 255 && v1.B <= 255)
                                        {

                                            Color col1 = Color.FromArgb(v1.R, v1.G, v1.B);

                                            {
                                                Rectangle rec1 = new Rectangle(nowx, nowy, blockSize.Width, blockSize.Height);

                                                if (isScale)
                                                {
                                                    // The gray level is 0.299R + 0.587G + 0.114B; for
                                                    // example (255,0,0) gives 76.245, which rounds to
                                                    // 76.
                                                    var gray = System.Convert.ToInt32(v1.R * 0.299 + v1.G * 0.587 + v1.B * 0.114);
                                                    col1 = Color.FromArgb(gray,gray,gray);
                                                }
                                                if (isTransparent)
                                                {
                                                    // Transparent mode shrinks the rectangle about the
                                                    // block centre by darkness: gray 0 keeps full size
                                                    // and gray 255 gives size 0. With a 5-pixel block
                                                    // and gray 128, curTrans is about 0.498, the width
                                                    // is 2 and the offset is (5 - 2) / 2 = 1. The colour
                                                    // itself changes only if isScale is also set.
                                                    var gray = System.Convert.ToInt32(v1.R * 0.299 + v1.G * 0.587 + v1.B * 0.114);

                                                    var curTrans = (255 - (float)gray) / 255f;

                                                    var width34 = System.Convert.ToInt32(curTrans * blockSize.Width);
                                                    var height34 = System.Convert.ToInt32(curTrans * blockSize.Height);

                                                    rec1 = new Rectangle(nowx + (blockSize.Width - width34) / 2, nowy + (blockSize.Height - height34) / 2, width34, height34);
                                                }

                                                // The rectangle is in bitmap pixels, and it is used
                                                // as points below; this lines up because the image
                                                // was exported at the shape's width and height.
                                                chdt.Add(new ColoredRegion(rec1, col1));
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                        catch
                        {

                        }
                    }
                }




                // New shapes go on the slide that owns the source shape, offset by its Left and
                // Top.
                var slide1 = shape.Parent as Slide;
                
                {

                    var qt = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    foreach (var v2 in chdt)
                    {
                        var widget1 = slide1.Shapes.AddShape(shapetype,  v2.Bounds.Left + shape.Left, v2.Bounds.Top + shape.Top, v2.Bounds.Width,  v2.Bounds.Height);


                        SetShapeTransparency(widget1, -1);
                        widget1.Fill.ForeColor.RGB = ColorHelpers.ColorConverter.ToOleRgb(v2.FillColor);


                       
                        // With outline on, the line gets lineRGB (the default 16777215 is white in
                        // OLE order), the dash style and a 0.1 pt weight; otherwise the line is
                        // hidden.
                        if (isOutline)
                        {
                            widget1.Line.ForeColor.RGB =lineRGB;

                            widget1.Line.DashStyle = lineDashStyle;
                            widget1.Line.Weight = (float)0.1;
                        }
                        else
                        {
                            
                            widget1.Line.Visible =MsoTriState.msoFalse;

                        }

                        qt.Add(widget1);
                    }


                    // Grouping selects the first new shape alone, adds the others to the
                    // selection, then groups whatever AppState reports as selected.
                    if (isGroup)
                    {
                        qt[0].Select(MsoTriState.msoTrue);
                        for (var int1 = 1; int1 < qt.Count; int1++)
                        {
                            qt[int1].Select(MsoTriState.msoFalse);
                        }

                        Formatting.AppState.GetSelectedShapes().Group();
                    }

                }
            }
        }
        /// <summary>
        /// Selects the range, then mosaics each shape on its own with 5x5 blocks, no gaps, an
        /// outline and the first type in the array (oval, since int2 is 0). Every other option
        /// keeps its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyMosaic(ShapeRange shapes)
        {
            Size blockSize = new System.Drawing.Size(5, 5);
            int f1w1 = 0;
            int f1h1 = 0;
            MsoAutoShapeType[] shapeTypes= { MsoAutoShapeType.msoShapeOval, MsoAutoShapeType.msoShapeRectangle, MsoAutoShapeType.msoShapeDiamond, MsoAutoShapeType.msoShape5pointStar };
            
            var int2 = 0;
            MsoAutoShapeType s23 = shapeTypes[int2];

            bool isOutlin1 = true;
            SelectShapes(shapes);

            foreach (Microsoft.Office.Interop.PowerPoint.Shape q1 in shapes)
            {


                AddMosaicShapes(q1, blockSize, f1w1, f1h1, s23, isOutlin1);
            }
        }

        /// <summary>
        /// Keys are stop positions and each list holds an OLE RGB value and then an opacity, which
        /// becomes Transparency as 1 minus the opacity (0.8 gives 0.2). An empty dictionary returns
        /// S_FAILED and leaves the shape untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT ApplyGradientFill(Microsoft.Office.Interop.PowerPoint.Shape shape, Dictionary<float, List<float>> fillEffects,  ref bool isBackgroundColorWhite, float color1 = -1,bool bCircle =false)
        {

            // A single entry makes a one-colour gradient; list values are the OLE RGB colour and
            // then the opacity.
            if (fillEffects.Count == 1)
            {
                shape.Fill.OneColorGradient(MsoGradientStyle.msoGradientVertical, 1, 0f);
                var vc= fillEffects.ElementAt(0);

                var list1 = vc.Value;
                shape.Fill.GradientStops[1].Position = fillEffects.ElementAt(0).Key;
                if(list1.Count>0)
                {
                    shape.Fill.GradientStops[1].Color.RGB =(int)list1[0];
                }
                if (list1.Count > 1)
                {
                    shape.Fill.GradientStops[1].Transparency = 1f - list1[1];
                }
                // In the single-entry case the flag is set to true whatever the colour is.
                isBackgroundColorWhite = true;

                return SyvoMex.HRESULT.S_OK;
            }
            else if (fillEffects.Count > 1)//gradient
            {



                // The seed is the hash code of a new RNGCryptoServiceProvider object, and the
                // generator is used only for the random angle below.
                var qq1 = new Random(new RNGCryptoServiceProvider().GetHashCode());

              
                // A shape that is not circular gets a vertical two-colour gradient (variant 1). A
                // circular one gets a centre-out gradient (variant 2), and stop 1 is then
                // duplicated through DuplicateGradientStop.
                if(!bCircle)
                {

                    shape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientVertical, 1);
                }
                else
                {
                    shape.Fill.TwoColorGradient(MsoGradientStyle.msoGradientFromCenter, 2);
                    GetShapeTools().DuplicateGradientStop(shape, 1);
                }


                
                // For shapes that are not circular, color1 selects the angle: -2 picks a random
                // angle from 0 to 360, -1 keeps the default, and any other value is used as the
                // angle in degrees.
                if (!bCircle)
                {
                    if (color1 == -2)
                    {
                        shape.Fill.GradientAngle = (float)(qq1.NextDouble() * 360);
                    }
                    else if (color1 != -1)//gravity
                    {
                        shape.Fill.GradientAngle = color1;
                    }
                }

                // Stops are written in the dictionary's enumeration order, and entry int1 targets
                // stop int1 + 1.
                for (var int1 = 0; int1 < fillEffects.Count; int1++)
                {
                    var zd1 = fillEffects.ElementAt(int1);
                       
                        var key = zd1.Key;

                        // An entry with a negative key is skipped but still uses up an index. With
                        // keys {-1, 0.5}, the 0.5 entry writes stop 2.
                        if (key < 0)
                        {

                        }
                        else
                        {

                            int color = -1;
                            float transparence = 0;

                            var list1 = fillEffects.ElementAt(int1).Value;//rgb,transparence

                           

                            if (list1.Count > 0)
                            {
                                color = (int)list1[0];
                            }
                            if(list1.Count>1)
                            {
                                transparence = 1f-list1[1];
                            }



                            // An entry with an empty list keeps color -1 and is skipped, as is an
                            // entry whose colour value is exactly -1.
                            if (color != -1)
                            {
                                var ttt = ColorHelpers.ColorConverter.FromOleRgb(color);

                                // isBackgroundColorWhite reflects only the last coloured entry: true when every
                                // channel is above 245, which is near white.
                                isBackgroundColorWhite = ttt.R > 245 && ttt.G > 245 && ttt.B > 245;



                                // Stops that already exist are overwritten in place; once int1
                                // reaches the stop count, later entries are added with
                                // Insert(color, key, transparence). In the plain two-colour case,
                                // the third entry is the first one inserted.
                                if (int1 < shape.Fill.GradientStops.Count)
                                {

                                    shape.Fill.GradientStops[int1+1].Position=key;
                                    shape.Fill.GradientStops[int1 + 1].Color.RGB = color;
                                    shape.Fill.GradientStops[int1+1].Transparency = transparence;
                                }
                                else
                                {
                                    shape.Fill.GradientStops.Insert(color, key, transparence);
                                }

                            }

                        }
                }
                return SyvoMex.HRESULT.S_OK;
            }

            return SyvoMex.HRESULT.S_FAILED;

        }


        /// <summary>
        /// Walks the selected slides in order and returns the first shape on a slide's custom
        /// layout that has a visible solid or gradient fill and passes IsMarkedShape with key
        /// 66666; it returns null when no slide is selected or no shape matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Shape FindFilledLayoutShape()
        {
            if (Formatting.AppState.HasSelectedSlides(null))
            {
                var selectedSlides = Formatting.AppState.GetSelectedSlides();

                foreach (Slide sld in selectedSlides)
                {



                    foreach (Microsoft.Office.Interop.PowerPoint.Shape wer1 in sld.CustomLayout.Shapes)
                    {
                        if (wer1.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if (
                                wer1.Fill.Type == MsoFillType.msoFillSolid ||
                                 wer1.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                if (Formatting.AppState.IsMarkedShape(wer1,Localization.Strings.Get(66666)))
                                {
                                        return wer1;
                                }

                            
                            }
                        }
                    }



                }
            }
            return null;
        }




        


        
        /// <summary>
        /// Returns each custom layout of the slide's master that holds at least one marked shape
        /// with a visible solid or gradient fill. The break adds each layout at most once. A null
        /// slide gives an empty list, and an exception gives the layouts found so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<CustomLayout> GetFilledCustomLayouts(Slide slide)
        {

            List<CustomLayout> y1 = new List<CustomLayout>();
            try
            {


                if (slide != null)
                {

                    {

                        foreach (CustomLayout csl in slide.Design.SlideMaster.CustomLayouts)
                        {


                            foreach (Microsoft.Office.Interop.PowerPoint.Shape wer1 in csl.Shapes)
                            {
                                if (wer1.Fill.Visible == MsoTriState.msoTrue)
                                {
                                    if (
                                        wer1.Fill.Type == MsoFillType.msoFillSolid ||
                                        wer1.Fill.Type == MsoFillType.msoFillGradient)
                                    {

                                        if (Formatting.AppState.IsMarkedShape(wer1, Localization.Strings.Get(66666)))
                                        {
                                            y1.Add(csl);
                                            break;
                                        }


                                    }
                                }
                            }


                        }
                    }
                }
            }
            catch
            {

            }
            return y1;
        }

 

        /// <summary>
        /// Works only when shape sits directly on a CustomLayout. It collects every marked shape
        /// there without checking the fill, unlike the two searches above, and returns null when
        /// there is no layout or no match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeRange GetFilledLayoutShapes(Microsoft.Office.Interop.PowerPoint.Shape shape )
        {
            var foundShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            CustomLayout layout = shape.Parent as CustomLayout;
            if (layout != null)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape wer1 in layout.Shapes)
                {
                    if (Formatting.AppState.IsMarkedShape(wer1, Localization.Strings.Get(66666)))
                    {
                        foundShapes.Add(wer1);
                    }
                }

                if (foundShapes.Count > 0)
                {
                    return Formatting.AppState.ToShapeRange(foundShapes);
                }

            }

            return null;
        }


        /// <summary>
        /// Returns true when CollectShapes with no slide range and true as its second argument
        /// yields a non-empty list, and false on null or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasAnyShapes()
        {
            var dv1 = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            dv1 = GetShapeTools().CollectShapes(null, true);

            if (dv1 != null && dv1.Count > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// A null range returns false without calling CollectShapes; otherwise the result is true
        /// only for a non-empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasShapesInSlides(SlideRange a)
        {
            if (a == null)
            {
                return false;
            }
            var dv1 = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            dv1 = GetShapeTools().CollectShapes(a, true);

            if (dv1 != null && dv1.Count > 0)
            {
                return true;
            }


            return false;
        }
    }
}
