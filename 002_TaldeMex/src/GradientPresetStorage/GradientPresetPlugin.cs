/*
 * Stores colour presets, each a picture plus a list of colours, as elements of an XML store file,
 * and keeps the pictures in an image folder; both locations come from one registry value. A single
 * instance, built in the static constructor, sets the element and attribute names that the
 * AnimationStoreBase base class uses to read the store. SavePreset draws a palette strip image
 * from the picture and colours, writes a new element with the colours encoded in ColorDescription,
 * and invalidates the shapes section. OnShapeLoaded reads such elements back into PageEntry
 * objects that carry an ImageSet and are grouped by their Thumbnail attribute. The other overrides
 * delete, archive or import the image that each element names in PhotoOutputPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyvoMex;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Ionic.Zip;
using Microsoft.Win32;
using System.Drawing;
using ActivityLogging;
using AnimationTempFiles;
using ArtKinds;
using Conversion;
using Imaging2;
using ItemModels;
using Office.ShapeXml.Base;
using RegistryAccess;
using SlideAnimation;
using XmlDom;

namespace GradientPresetStorage
{
    /// <summary>
    /// Singleton store of colour presets: the constructor is private and the static constructor
    /// creates the only instance.
    /// </summary>
    class GradientPresetPlugin : AnimationStoreBase
    {
        /// <summary>
        /// Folder for the images that elements name in PhotoOutputPath; image paths are built by
        /// joining it with that attribute.
        /// </summary>
        string photoWarehouse;
        private static GradientPresetPlugin instance;

        public static GradientPresetPlugin GetInstance()
        {
            return instance;
        }

        private GradientPresetPlugin()
        {
            RegistryHelper registryHelper = RegistryHelper.GetInstance();

            // FilePath and photoWarehouse are both read from the same PhotoWarehouse value.
            // FilePath is loaded and saved as the XML store, and photoWarehouse is used as the
            // image folder.
            FilePath = registryHelper.RegGetValue(
                Registry.CurrentUser, @"HKEY_CURRENT_USER\Software\BraririxH3D\Syromex", "PhotoWarehouse");

            photoWarehouse = registryHelper.RegGetValue(
               Registry.CurrentUser, @"HKEY_CURRENT_USER\Software\BraririxH3D\Syromex", "PhotoWarehouse");

            //创建自定义图片的文件夹
            try
            {
                // Failures are swallowed so that the static constructor does not throw, since a
                // throw there would make the type unusable.
                PathHelper.DirectoryCreate(photoWarehouse);
            }
            catch
            {
            }
            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                // Creates the folder that contains the store file, not a folder at FilePath
                // itself.
                PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
            }
            catch
            {

            }

            // These names tell the base class how the store XML is laid out; SavePreset also uses
            // ShapesXPath to find the parent node and SpareText as the name of each new element.
            RootElementName = "ImageThemes";
            GroupsXPath = "Element";
            GroupsElementName = "PathKey";
            GroupElementName = "PhotoPath";

            ShapesXPath = "Gallery";
            ShapesElementName = "ImageThemes";

            SpareText = "Element";
        }

        static GradientPresetPlugin()
        {
            instance = new GradientPresetPlugin();
        }

        protected override void OnShapeRemoving(System.Xml.XmlElement childElem)
        {
            // A missing PhotoOutputPath gives an empty name, so the path is the folder itself;
            // File.Exists reports false for a folder, so nothing is deleted.
            string filePath = SlideAnimator.CombinePath(photoWarehouse, childElem.HasAttribute("PhotoOutputPath") ? childElem.GetAttribute("PhotoOutputPath") : "");
            try
            {
                if (File.Exists(filePath))
                    File.Delete(filePath);
            }
            catch { }

            // If the delete failed and the file is still there, its path is recorded in
            // AnimationTempLog instead.
            if (File.Exists(filePath))
                AnimationTempLog.GetInstance().AddEntry(filePath);
        }


        protected override void OnShapeLoaded(XmlNode elem)
        {
            try
            {
                XmlElement xmlElem = (XmlElement)elem;
                // Only elements that carry both colour attributes become presets; all others are
                // ignored without logging.
                if (xmlElem.HasAttribute("ColorStatement") && xmlElem.HasAttribute("ColorDescription"))
                {
                    PageEntry photoModel = new PageEntry();
                    // Mapping: PathKey becomes the id, PhotoPath the title, UsCount the
                    // description, and Thumbnail the category used for grouping below.
                    photoModel.Id = xmlElem.GetAttribute("PathKey");
                    photoModel.Title = xmlElem.GetAttribute("PhotoPath");
                    photoModel.Description = xmlElem.GetAttribute("UsCount");
                    photoModel.Subtitle = photoWarehouse + @"\" + xmlElem.GetAttribute("PhotoOutputPath");
                    photoModel.Category = xmlElem.GetAttribute("Thumbnail");


                    ImageSet ColorModel = null;
                    try
                    {
                        // A "TemplateColor." prefix is stripped to leave the ArtKind member name,
                        // so "TemplateColor.Custom" becomes "Custom". An unknown name makes
                        // Enum.Parse throw, which is caught below and leaves ColorModel null.
                        string colorType = xmlElem.GetAttribute("ColorStatement").Replace("TemplateColor.", "");

                        ArtKind colorT = (ArtKind)(Enum.Parse(typeof(ArtKind), colorType));
                        ColorModel = new ImageSet(colorT,
                            photoModel.Title,
                            photoModel.Description,
                            photoModel.Subtitle);

                        string Temp_ColorDescription = xmlElem.GetAttribute("ColorDescription");
                        // ColorDescription holds sections separated by ';', each a name followed
                        // by ','-separated values. For example, "COLORS,255,65280;FONTCOLORS,a,b"
                        // gives two palette entries and two labels.
                        string[] Temp_colorDarr = Temp_ColorDescription.Split(new char[] { ';' });

                        foreach (string Temp_cDescNames in Temp_colorDarr)
                        {
                            string[] Temp_colors = Temp_cDescNames.Split(new char[] { ',' });

                            // Skips a section that has a name but no values, and an empty piece
                            // after a trailing ';'.
                            if (Temp_colors.Length < 2) continue;

                            // Names are compared after ToUpper, so case does not matter; a section
                            // with an unrecognised name is ignored.
                            if (Temp_colors[0].ToUpper() == "COLORS")
                            {
                                for (int k = 1; k < Temp_colors.Length; k++)
                                {
                                    try
                                    {
                                        // Each value is parsed as a decimal integer and read as a
                                        // BGR colour; a value that fails is dropped without
                                        // affecting the others.
                                        Color Temp_cl = ColorMatcher.FromBgrHex(Convert.ToInt32(Temp_colors[k]));
                                        ColorModel.Palette.Add(Temp_cl);
                                    }
                                    catch { }
                                }
                            }
                            else if (Temp_colors[0].ToUpper() == "BRIGHTNESSS")
                            {
                                // Matches the exact name BRIGHTNESSS, with three S's; its values
                                // go to Indices as integers.
                                for (int k = 1; k < Temp_colors.Length; k++)
                                {
                                    try
                                    {
                                        int Temp_ld = Convert.ToInt32(Temp_colors[k]);
                                        ColorModel.Indices.Add(Temp_ld);
                                    }
                                    catch { }
                                }
                            }
                            else if (Temp_colors[0].ToUpper() == "SATURATIONS")
                            {
                                for (int k = 1; k < Temp_colors.Length; k++)
                                {
                                    try
                                    {
                                        // Convert.ToSingle uses the current culture, so the
                                        // decimal separator accepted depends on it.
                                        float Temp_bd = Convert.ToSingle(Temp_colors[k]);
                                        ColorModel.Weights.Add(Temp_bd);
                                    }
                                    catch { }
                                }
                            }
                            else if (Temp_colors[0].ToUpper() == "ENABLETEXT")
                            {
                                for (int k = 1; k < Temp_colors.Length; k++)
                                {
                                    try
                                    {
                                        // Convert.ToBoolean accepts "True" or "False" in any case;
                                        // other text is dropped.
                                        bool Temp_bd = Convert.ToBoolean(Temp_colors[k]);
                                        ColorModel.Flags.Add(Temp_bd);
                                    }
                                    catch { }
                                }
                            }
                            else if (Temp_colors[0].ToUpper() == "FONTCOLORS")
                            {

                                for (int k = 1; k < Temp_colors.Length; k++)
                                {
                                    // Labels are kept as raw strings without parsing.
                                    ColorModel.Labels.Add(Temp_colors[k]);
                                }
                            }
                        }
                    }
                    catch (System.SystemException Exc)
                    {
                        // Errors in the colour data are logged, but the preset is still added with
                        // Extra null or only partly filled.
                        XmlActivityLogger.GetInstance().WriteEntry("转换错误:", Exc.Message, true);
                    }

                    photoModel.Extra = ColorModel;


                    if (xmlElem.HasAttribute("UsCount"))
                    {
                        var UsCountModel = new AnimationStoreBase.EffectTiming();
                        // A non-numeric UsCount throws here, and the outer catch then drops the
                        // whole preset, because Shapes.Add has not run yet.
                        UsCountModel.Flags = Convert.ToInt32(xmlElem.GetAttribute("UsCount"));
                        photoModel.Schedule = UsCountModel;
                    }
                    if (xmlElem.HasAttribute("MusicRandom"))
                    {
                        photoModel.Icon = xmlElem.GetAttribute("MusicRandom");
                    }
                    Shapes.Add(photoModel);

                    if (!GroupShapeIds.ContainsKey(photoModel.Category))
                    {
                        GroupShapeIds.Add(photoModel.Category, new List<string>());
                    }
                    // The IndexOf check keeps an id listed only once in its category, even if the
                    // same element is loaded again.
                    if (GroupShapeIds[photoModel.Category].IndexOf(photoModel.Id) == -1)
                        GroupShapeIds[photoModel.Category].Add(photoModel.Id);
                }
            }
            catch (SystemException e)
            {
                // Any other failure, such as elem not being an XmlElement, is logged and the
                // element is skipped.
                XmlActivityLogger.GetInstance().WriteEntry("转换错误:", e.Message, true);
            }
        }


        protected override void AddShapeToArchive(XmlElement shapeElem, Ionic.Zip.ZipFile zipFile)
        {
            string relativePath = "Photos";
            // The Photos folder entry is added once and shared by every image put into the
            // archive.
            if (!zipFile.ContainsEntry(relativePath))
            {
                zipFile.AddDirectoryByName(relativePath);
            }

            string fromImage = photoWarehouse + @"\" + shapeElem.GetAttribute("PhotoOutputPath");


            // An image missing from the folder is left out of the archive without any error.
            if (File.Exists(fromImage))
            {
                zipFile.AddFile(fromImage, relativePath);//拖放压缩进去
            }
        }

        protected override HRESULT ImportShapeFile(ref XmlElement TargetElem, string pathKey, string photoPath, int UsCount = 0)
        {
            // Delegates to the base class, passing photoPath with a trailing backslash, the image
            // folder as the target, and PhotoOutputPath as the attribute that names the file.
            return CopyReferencedFile(ref TargetElem, pathKey, photoPath + @"\", photoWarehouse, "PhotoOutputPath", UsCount);
        }




        /// <summary>
        /// 绘制RGB图片
        /// </summary>
        /// <param name="originalPath">原图</param>
        /// <param name="paletteImgPath"></param>
        /// <param name="colorlist"></param>
        private void Draw(string originalPath, string paletteImgPath, List<Color> colorlist)
        {
            // The strip is 400 by 50 pixels: the picture is scaled into a 50 by 50 square on the
            // left, and the remaining 350 pixels are split among the colours.
            int width = 400;
            int heigh = 50;

            Bitmap Bit = new Bitmap(width, heigh);
            Graphics g = Graphics.FromImage(Bit);

            g.Clear(Color.Transparent);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Image photShow = Bitmap.FromFile(originalPath);
            // The whole source image is squeezed into the square, whatever its aspect ratio.
            g.DrawImage(photShow, new System.Drawing.Rectangle(0, 0, heigh, heigh), 0, 0, photShow.Width, photShow.Height, System.Drawing.GraphicsUnit.Pixel);
            photShow.Dispose();

            int count = colorlist.Count;

            // The strip width is truncated. With 4 colours, 350/4 = 87.5 becomes 87 pixels each,
            // covering 348 pixels and leaving the last 2 transparent. With more than 350 colours
            // the width is 0. SavePreset rejects an empty list, so count is never 0 here.
            int tempWidth = (int)((float)(width - heigh) / (float)count);

            for (int i = 0; i < colorlist.Count; i++)
            {
                g.FillRectangle(new SolidBrush(colorlist[i]), new Rectangle(heigh + i * tempWidth, 0, tempWidth, heigh));
            }

            // Writes PNG data whatever extension paletteImgPath has; SavePreset passes the
            // source's own file name, so a .jpg name ends up holding PNG content.
            Bit.Save(paletteImgPath, System.Drawing.Imaging.ImageFormat.Png);

        }

        public HRESULT SavePreset(string pathkey, string photoName, string photoPath, List<Color> colorlist)
        {
            // An empty colour list is refused before the store is touched.
            if (colorlist.Count <= 0)
                return HRESULT.S_FAILED;
            try
            {
                EncryptedXmlDocument x = new EncryptedXmlDocument();
                x.Load(FilePath);

                if (x != null)
                {
                    // If no node matches ShapesXPath, AppendChild below throws and the catch turns
                    // that into S_FAILED.
                    XmlNode xmlNode = x.SelectSingleNode(ShapesXPath);

                    XmlElement xmlElement = x.CreateElement(SpareText);
                    // The current tick count serves as the new preset's id.
                    string title = DateTime.Now.Ticks.ToString();
                    xmlElement.SetAttribute("PathKey", title);
                    // The caller's pathkey is stored as PhotoPath, which OnShapeLoaded reads back
                    // as the title.
                    xmlElement.SetAttribute("PhotoPath", pathkey);


                    //图片 转换JPG到PNG

                    if (File.Exists(photoPath))
                    {
                        FileInfo fileInfo = new FileInfo(photoPath);
                        string _photoPath = SlideAnimator.CombinePath(photoWarehouse, fileInfo.Name);

                        Draw(photoPath, _photoPath, colorlist);

                        // Only the bare file name is stored, because the other methods prefix it
                        // with the image folder. If the picture does not exist, no strip is drawn
                        // and photoPath is stored unchanged.
                        photoPath = fileInfo.Name;
                    }
                    xmlElement.SetAttribute("PhotoOutputPath", photoPath);

                    // Thumbnail becomes the category, so photoName decides which group the preset
                    // joins on load.
                    xmlElement.SetAttribute("Thumbnail", photoName);

                    // The result is a single section with no ';'; for example, two colours give
                    // "COLORS,x,y".
                    string ColorlStr = "COLORS,";

                    for (int i = 0; i < colorlist.Count; i++)
                    {
                        // Colours are stored as BGR integers in the "COLORS" section that
                        // OnShapeLoaded reads, separated by "," with none after the last.
                        ColorlStr += string.Format("{0}{1}", ColorMatcher.ToBgrHex(colorlist[i]), (i != colorlist.Count - 1 ? "," : ""));

                    }

                    // A preset of the user's own colours is of the custom kind.
                    xmlElement.SetAttribute("ColorStatement", ArtKind.Custom.ToString());
                    xmlElement.SetAttribute("ColorDescription", ColorlStr);


                    xmlNode.AppendChild(xmlElement);

                    // The document is saved before the section is invalidated, so a reload sees
                    // the new element.
                    x.Save(FilePath);

                    InvalidateSection(StoreSection.Shapes);

                    return HRESULT.S_OK;
                }
            }
            catch { }
            // Any exception while loading, drawing or saving ends here as S_FAILED.
            return HRESULT.S_FAILED;
        }
    }
}
