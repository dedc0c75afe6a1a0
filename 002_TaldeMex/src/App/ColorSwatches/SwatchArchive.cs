/*
 * Keeps a store of color swatch entries on top of AnimationStoreBase. A single instance is built
 * by the static constructor. It reads the store file path and a swatch image folder from the
 * current user's registry key and sets the XML names the base class works with. Loaded "trans"
 * elements become PageEntry items indexed by category, and removing an entry deletes its image
 * file. Archive export and import carry the image named by "src", and AddColorSwatch renders a
 * preview image, appends an entry to the store file and invalidates the base class's shapes
 * section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Xml;
using System.IO;
using SyvoMex;
using RegistryAccess;
using Ionic.Zip;
using KS3;
using Office.ShapeXml.Base;
using AnimationTempFiles;
using ItemModels;
using XmlDom;
using Conversion;

namespace App.ColorSwatches
{
    class SwatchArchive : AnimationStoreBase
    {
        /// <summary>
        /// Assigned once by the static constructor before any static member is used; GetInstance
        /// only returns it.
        /// </summary>
        static SwatchArchive  instance;
        string swatchFilesPath;
        public static SwatchArchive   GetInstance()
        {
            return instance;
        }
        SwatchArchive ()
            : base()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();

            this.FilePath = registry.GetString(Microsoft.Win32.Registry.CurrentUser, "Software\\" + System.Windows.Forms.Application.ProductName, "TransitionPath");
            this.swatchFilesPath = registry.GetString(Microsoft.Win32.Registry.CurrentUser, "Software\\" + System.Windows.Forms.Application.ProductName, "TransitionFilesPath");
            // Folder creation errors are swallowed, so construction does not fail at this step.
            try
            {
                PathHelper.DirectoryCreate(swatchFilesPath);
            }
            catch { }
            try
            {
                // Creates the store file's parent folder so that AddColorSwatch can later save to
                // FilePath.
                FileInfo flinf = new FileInfo(this.FilePath);
                PathHelper.DirectoryCreate(flinf.Directory.FullName);

            }
            catch { }
            // These names drive the base class's loading; AddColorSwatch appends under ShapesXPath
            // and uses SpareText as the new element's name.
            this.RootElementName = "transition";
            this.GroupsXPath = "transition";
            this.GroupsElementName = "lang";
            this.GroupElementName = "diyzl";
            this.ShapesXPath = "/xml/transitions";
            this.ShapesElementName = "/xml/transitions/trans";
            this.SpareText = "trans";
        }

        static SwatchArchive()
        {
            instance = new SwatchArchive();
        }

        protected override void OnShapeRemoving(XmlElement element)
        {
            // When "src" is absent an empty name is combined with the folder, so nothing is
            // deleted unless that path is an existing file.
            string filePath = SlideAnimation.SlideAnimator.CombinePath(swatchFilesPath, element.HasAttribute("src") ? element.GetAttribute("src") : "");
            
            
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch { }
            // Checking again after the delete attempt catches a file that could not be removed,
            // and its path is handed to the temp log.
            if (File.Exists(filePath))
            {
                AnimationTempLog.GetInstance().AddEntry(filePath);
            }


        }

        protected override void OnShapeLoaded(XmlNode node)
        {
            try
            {
                // The cast throws for non-element nodes; the catch below then skips that node, as
                // it does for any other failure in this method.
                XmlElement element = (XmlElement)node;
                PageEntry _trans = new PageEntry();
                _trans.Id = element.GetAttribute("name");
                _trans.Title = element.GetAttribute("desc");
                // Subtitle holds the full image path in the swatch folder, not the bare "src"
                // value.
                _trans.Subtitle = swatchFilesPath + "\\" + element.GetAttribute("src");
                _trans.Category = element.GetAttribute("cate");
                List<int> clrs = new List<int>();
                if (element.HasAttribute("clrs"))
                {
                    // Parts that fail to parse are dropped, so "255|x|65280" yields [255, 65280].
                    string[] clrx = element.GetAttribute("clrs").Split(new char[] { '|' });
                    foreach (string part in clrx)
                    {
                        int cololr = 0;
                        if (Int32.TryParse(part, out cololr))
                        {
                            clrs.Add(cololr);
                        }
                    }
                }
                _trans.Extra = clrs;
                

                AnimationStoreBase.EffectTiming timing;
                timing = null;
                if (element.HasAttribute("zt"))
                {
                    timing = new AnimationStoreBase.EffectTiming();
                    // Convert.ToInt32 throws on non-numeric text, which skips the whole entry
                    // because Shapes.Add has not been reached yet.
                    timing.Flags = Convert.ToInt32(element.GetAttribute("zt"));
                    _trans.Schedule = timing;
                }
                if (element.HasAttribute("zo"))
                {
                    _trans.Icon = element.GetAttribute("zo");
                }
                Shapes.Add(_trans);
                // The category list is created on first use, and the IndexOf check keeps each id
                // listed once per category.
                if (!GroupShapeIds.ContainsKey(_trans.Category))
                {
                    this.GroupShapeIds.Add(_trans.Category, new List<string>());
                }
                if (GroupShapeIds[_trans.Category].IndexOf(_trans.Id) == -1)
                {
                    GroupShapeIds[_trans.Category].Add(_trans.Id);
                }
            }
            catch { }
        }

        protected override void AddShapeToArchive(XmlElement element, ZipFile zip)
        {
            // All images share one "/image" folder in the zip, which is added only if absent;
            // image files that do not exist are skipped.
            string imageDir = "/image";
            if (!zip.ContainsEntry(imageDir))
            {
                zip.AddDirectoryByName(imageDir);
            }
            string imagePath = swatchFilesPath + "\\" + element.GetAttribute("src");
            if (File.Exists(imagePath))
            {
                zip.AddFile(imagePath, imageDir);
            }

        }

        protected override HRESULT ImportShapeFile(ref XmlElement element, string sourcePath, string archiveDir, int depth = 0)
        {
            // Files are taken from the archive's "trans" subfolder into the swatch folder. Passing
            // the element by ref lets the helper replace it.
            return CopyReferencedFile(ref element, sourcePath, archiveDir + "/trans/", swatchFilesPath, "src", depth);
        }



        private void RenderSwatchImage(string sourcePath, string targetPath, System.Collections.Generic.List<Color> colors)
        {
            // The canvas is 400x50. The source icon fills the left 50x50 square, and the remaining
            // 350 pixels are split into color stripes.
            int width = 400;
            int height = 50;

            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.Transparent);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The using block disposes the image, releasing the file that Image.FromFile holds,
            // before the PNG is saved. This matters when the target path is the source itself.
            using (Image icon = Image.FromFile(sourcePath))
            {
                graphics.DrawImage(icon, new Rectangle(0, 0, height, height), 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel);
            }
            

            // For example, 3 colors give 350/3 = 116 after truncation, so stripes start at x 50,
            // 166 and 282, and the last 2 pixels stay transparent.
            int stripeWidth = (int)((float)(width - height) / (float)colors.Count);
            for (int i = 0; i < colors.Count; i++)
            {
                Brush brush = new SolidBrush(colors[i]);
                graphics.FillRectangle(brush, new Rectangle(height + i * stripeWidth, 0, stripeWidth, height));
            }
            bitmap.Save(targetPath, System.Drawing.Imaging.ImageFormat.Png);

        }

        public HRESULT AddColorSwatch(string desc, string category, string imagePath, System.Collections.Generic.List<Color> colors)
        {
            
            // An empty list is rejected first, which also keeps the stripe width calculation from
            // dividing by zero.
            if (colors.Count <= 0)
            {
                return HRESULT.S_FAILED;
            }
            try
            {
                EncryptedXmlDocument doc = new EncryptedXmlDocument();
                doc.Load(this.FilePath);
                if (doc != null)
                {
                    XmlNode parent = doc.SelectSingleNode(ShapesXPath);
                    XmlElement entry = doc.CreateElement(SpareText);
                    // The current tick count becomes the entry's id.
                    string name = System.DateTime.Now.Ticks.ToString();
                    entry.SetAttribute("name", name);
                    entry.SetAttribute("desc", desc);
                    // If the image exists, a preview is rendered into the swatch folder under the
                    // same file name and only that name is stored. Otherwise the given path is
                    // stored unchanged.
                    if (File.Exists(imagePath))
                    {
                        FileInfo fileInfo = new FileInfo(imagePath);
                        string targetPath = SlideAnimation.SlideAnimator.CombinePath(swatchFilesPath, fileInfo.Name);
                        RenderSwatchImage(imagePath, targetPath, colors);
                        imagePath = fileInfo.Name;
                    }
                    entry.SetAttribute("src", imagePath);
                    entry.SetAttribute("cate", category);
                    string colorText = "";
                    foreach(System.Drawing.Color color in colors)
                    {
                        // A "|" follows a color unless its first index in the list is the last
                        // position, so two colors A and B give "A|B" in the BGR hex form.
                        colorText += String.Format("{0}{1}", ColorMatcher.ToBgrHex(color), colors.IndexOf(color) != colors.Count - 1? "|":"");
                    }
                    entry.SetAttribute("clrs", colorText);
                    parent.AppendChild(entry);
                    doc.Save(this.FilePath);

                    // The file is saved before the shapes section is invalidated, so the base
                    // class sees the new entry in the file.
                    this.InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
                    return HRESULT.S_OK;
                }
            }
            catch { }
            // Any exception, including a failed load or a missing parent node, ends here with
            // S_FAILED.
            return HRESULT.S_FAILED;
        }




    }
}
