/*
 * Holds one smart layout's metadata, fill settings, preview image, drawing data and pptx file in a
 * form XmlSerializer can write, with binary content kept as Base64 strings. The preview image
 * exists twice: as a serialized Base64 string and as a lazily decoded Image cache that is excluded
 * from serialization. Setting either side keeps the other side consistent. Load methods read files
 * into the Base64 fields, and the Save and Get methods turn them back into files or streams.
 * ReCountSmartLayout derives TextNum, PictureNum and SubNum from the shapes, and DeepCopy
 * round-trips the object through XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Conversion;
using SmartLayoutExport;


namespace TaldeMex.PersonalSmartLayout
{
    [Serializable]
    public class SmartLayoutSource
    {
        private string layoutId;
        private string layoutName;
        private int picNum;
        private int textNum;
        private string layoutRemark;
        private SizeF slideSize;
        private SmartLayoutFillMode fillMode;
        private int fillColor;
        private string fillPictureData;
        private bool fillBackReplaced;
        private bool fillAutoColor;
        /// <summary>
        /// Binary serialization skips the decoded image; LayoutImageBase64 is the persisted copy,
        /// and the getter rebuilds this cache from it on demand.
        /// </summary>
        [NonSerialized]
        private Image layoutImage;
        private string layoutImageBase64;
        private string ppDrawData;
        private string ppxFileData;
        private List<SmartLayoutShape> lstShape;

        /// <summary>
        /// Both values are exposed only through XmlIgnore properties, so XML serialization drops
        /// them and DeepCopy carries them over by hand.
        /// </summary>
        private string serviceId;
        private string subNum;

        /// <summary>
        /// Strings default to empty rather than null so the Base64 helpers see "no data".
        /// FillBackReplaced starts true, so a picture fill counts as an extra picture in
        /// ReCountSmartLayout.
        /// </summary>
        public SmartLayoutSource()
        {
            slideSize = SizeF.Empty;
            fillPictureData = "";
            fillBackReplaced = true;
            ppDrawData = "";
            ppxFileData = "";
            lstShape = new List<SmartLayoutShape>();
            subNum = "";
        }

        /// <summary>
        /// The id is generated on first read as 32 hex digits without dashes and kept from then on.
        /// Assigning null or empty makes the next read generate a fresh one.
        /// </summary>
        public string Id
        {
            get
            {
                if (string.IsNullOrEmpty(layoutId))
                {
                    layoutId = Guid.NewGuid().ToString("N");
                }
                return layoutId;
            }
            set { layoutId = value; }
        }

        public string Name
        {
            get { return layoutName; }
            set { layoutName = value; }
        }

        public int PictureNum
        {
            get { return picNum; }
            set { picNum = value; }
        }

        public int TextNum
        {
            get { return textNum; }
            set { textNum = value; }
        }

        public string Remark
        {
            get { return layoutRemark; }
            set { layoutRemark = value; }
        }

        public SizeF SlideSize
        {
            get { return slideSize; }
            set { slideSize = value; }
        }

        public SmartLayoutFillMode FillMode
        {
            get { return fillMode; }
            set { fillMode = value; }
        }

        /// <summary>
        /// The serialized form of the fill colour; FillSlideColor is the same value seen as a Color
        /// through ColorMatcher and is not serialized itself.
        /// </summary>
        public int FillSlideBgrColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        [XmlIgnore]
        public Color FillSlideColor
        {
            get { return ColorMatcher.FromBgrHex(fillColor); }
            set { fillColor = ColorMatcher.ToBgrHex(value); }
        }

        public string FillPictureBase64
        {
            get { return fillPictureData; }
            set { fillPictureData = value; }
        }

        public bool FillBackReplaced
        {
            get { return fillBackReplaced; }
            set { fillBackReplaced = value; }
        }

        public bool FillAutoColor
        {
            get { return fillAutoColor; }
            set { fillAutoColor = value; }
        }

        [XmlIgnore]
        public Image LayoutImage
        {
            get
            {
                // With no Base64 text there is no image, even if a stale cache object exists.
                if (string.IsNullOrEmpty(layoutImageBase64))
                    return null;

                // Decoding happens once and is cached. If decoding yields null, the cache stays
                // null and every later read tries again.
                if (layoutImage == null)
                {
                    layoutImage = Base64ToImage(layoutImageBase64);
                }

                return layoutImage;
            }
            set
            {
                // The caller's image object itself becomes the cache and is encoded as PNG.
                // Assigning null stores "", so later reads return null.
                layoutImage = value;
                layoutImageBase64 = ImageToBase64(value);
            }
        }

        public string LayoutImageBase64
        {
            get { return layoutImageBase64; }
            set
            {
                // Only a real change invalidates the cache. The old image is disposed, so an Image
                // obtained earlier from LayoutImage must not be used after new Base64 text is
                // assigned.
                if (layoutImageBase64 != value)
                {
                    layoutImageBase64 = value;
                    if (layoutImage != null)
                    {
                        try
                        {
                            layoutImage.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    layoutImage = null;
                }
            }
        }

        public string PPTDrawingData
        {
            get { return ppDrawData; }
            set { ppDrawData = value; }
        }

        public string PPTXFileData
        {
            get { return ppxFileData; }
            set { ppxFileData = value; }
        }

        public List<SmartLayoutShape> SmartShapes
        {
            get { return lstShape; }
            set { lstShape = value; }
        }

        internal void LoadPptDrawingData(string file)
        {
            // Cleared first, so a missing file leaves empty data rather than the previous content.
            ppDrawData = "";
            if (File.Exists(file))
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, (int)fs.Length);
                    ppDrawData = Convert.ToBase64String(bt);
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a new MemoryStream that the caller owns and should dispose, or null for empty or
        /// whitespace data. Malformed Base64 text throws from Convert.
        /// </summary>
        internal Stream GetPptDrawingStream()
        {
            string base64 = ppDrawData;
            if (base64 == null || base64.Trim().Length == 0)
            {
                return null;
            }

            char[] by = base64.ToCharArray();
            byte[] bt = Convert.FromBase64CharArray(by, 0, by.Length);

            MemoryStream ms = new MemoryStream(bt);

            return ms;
        }

        internal void LoadPptxFile(string file)
        {
            ppxFileData = "";
            if (File.Exists(file))
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, (int)fs.Length);
                    ppxFileData = Convert.ToBase64String(bt);
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        internal bool SavePptxFile(string filePath)
        {
            // Without data there is nothing to write and no file is created.
            string base64 = ppxFileData;
            if (base64 == null || base64.Trim().Length == 0)
            {
                return false;
            }

            try
            {
                char[] by = base64.ToCharArray();
                byte[] bt = Convert.FromBase64CharArray(by, 0, by.Length);

                // FileMode.Create overwrites an existing file. Malformed Base64 or any IO error is
                // caught below and reported as false.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(bt, 0, bt.Length);
                    fs.Close();
                    fs.Dispose();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        internal string SavePptxToTempFile()
        {
            // The directory string is joined directly to the file name with no separator added
            // here. A GUID name keeps concurrent exports apart.
            string tempFile = LayoutPublisher.CreateTempDirectory() + Guid.NewGuid().ToString() + ".pptx";
            if (SavePptxFile(tempFile))
            {
                return tempFile;
            }

            // Failure is reported as an empty string, not null, so callers must test for empty.
            return "";
        }

        /// <summary>
        /// 获取需要等比例缩放的形状集合
        /// </summary>
        /// <returns></returns>
        public List<int> GetKeepRatioShapes()
        {
            // Only top-level shapes are checked, not their ChildList entries. IDs come back in
            // list order, and the list is empty when no shape keeps its ratio.
            List<int> keepShapes = new List<int>();
            foreach (SmartLayoutShape shape in lstShape)
            {
                if (shape.KeepRatio)
                {
                    keepShapes.Add(shape.ShapeID);
                }
            }

            return keepShapes;
        }

        internal static string ImageToBase64(Image layoutImage)
        {
            // A null image encodes to empty text, which the LayoutImage getter treats as no image.
            if (layoutImage == null)
                return "";

            MemoryStream ms = new MemoryStream();
            // Always re-encoded as PNG, whatever format the source image had.
            layoutImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] bt = ms.ToArray();
            ms.Close();
            ms.Dispose();

            return Convert.ToBase64String(bt);
        }

        internal static Image Base64ToImage(string base64)
        {
            if (base64 == null || base64.Trim().Length == 0)
            {
                return null;
            }

            // This conversion sits outside the try below, so malformed Base64 text throws while
            // undecodable image bytes return null.
            char[] by = base64.ToCharArray();
            byte[] bt = Convert.FromBase64CharArray(by, 0, by.Length);

            MemoryStream ms = new MemoryStream(bt);
            Bitmap img = null;
            try
            {
                // GDI+ needs a Bitmap's source stream to stay open for the bitmap's lifetime.
                // Copying into a new Bitmap lets the stream be closed below while the returned
                // image stays usable.
                using (Bitmap src = new Bitmap(ms))
                {
                    img = new Bitmap(src);
                }
            }
            catch
            {
                img = null;
            }
            ms.Close();
            ms.Dispose();

            return img;
        }



        internal void LoadLayoutImageFile(string imageFile)
        {
            // Copying into a new Bitmap releases the file handle when the using block ends.
            // Assigning through LayoutImage also refreshes the Base64 copy.
            using (Image rst = Image.FromFile(imageFile))
            {
                LayoutImage = new Bitmap(rst);
                rst.Dispose();
            }
        }

        internal string SaveLayoutImageToTempFile()
        {
            // The name comes from the current tick count. If there is no image, nothing is written
            // and the File.Exists check returns "".
            string imagePath = LayoutPublisher.CreateTempDirectory() + DateTime.Now.Ticks.ToString() + ".png";
            if (LayoutImage != null)
            {
                LayoutImage.Save(imagePath);
            }

            if (File.Exists(imagePath))
            {
                return imagePath;
            }

            return "";
        }

        internal void SetFillPictureData(string file)
        {
            // The mode is switched before the file is read, so if Image.FromFile throws, the mode
            // is already FillPicture while the old picture data is kept.
            this.FillMode = SmartLayoutFillMode.FillPicture;
            using (Image img = Image.FromFile(file))
            {
                // The picture is stored as PNG Base64, like the layout image.
                FillPictureBase64 = ImageToBase64(img);
                img.Dispose();
            }
        }

        /// <summary>
        /// 服务ID
        /// </summary>
        [XmlIgnore]
        public string ServiceID
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        [XmlIgnore]
        public string SubNum
        {
            get { return subNum; }
            set { subNum = value; }
        }

        internal SmartLayoutSource DeepCopy()
        {
            // Copies whatever XmlSerializer writes: public read/write properties, including both
            // Base64 fields and the shape list. The copy decodes its own image from Base64 rather
            // than sharing the cached Image.
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(SmartLayoutSource));
                xs.Serialize(ms, this);
                ms.Position = 0;
                SmartLayoutSource copy = xs.Deserialize(ms) as SmartLayoutSource;
                if (copy != null)
                {
                    // ServiceID and SubNum are XmlIgnore and would otherwise come back as null and
                    // empty.
                    copy.serviceId = serviceId;
                    copy.subNum = subNum;
                }
                return copy;
            }
        }


        /// <summary>
        /// Counts text and picture slots across top-level shapes and one level of ChildList,
        /// counting each Index once per kind; the first shape seen with an index decides its
        /// category. The locals picNum and subNum shadow the fields, which change only through the
        /// properties at the end.
        /// </summary>
        public void ReCountSmartLayout()
        {
            int txtNum = 0;
            int picNum = 0;
            string subNum = "";
            int txtTitle = 0;
            int txtSubTitle = 0;
            int txtContent = 0;
            int txtOther = 0;
            int picFill = 0;
            int picBox = 0;
            int picOther = 0;
            List<int> subtxt = new List<int>();
            List<int> subpic = new List<int>();
            // Example: top-level text shapes with indices 0 and 1 plus a child text shape with
            // index 1 give TextNum 2, because the repeated index is skipped.
            foreach (SmartLayoutShape child in SmartShapes)
            {
                if (child.IsTextShape && !subtxt.Contains(child.TextObj.Index))
                {
                    subtxt.Add(child.TextObj.Index);
                    if (child.TextObj.TextType == SmartLayoutTextType.Title)
                    {
                        txtTitle++;
                    }
                    else if (child.TextObj.TextType == SmartLayoutTextType.Subtitle)
                    {
                        txtSubTitle++;
                    }
                    else if (child.TextObj.TextType == SmartLayoutTextType.Content)
                    {
                        txtContent++;
                    }
                    else
                    {
                        txtOther++;
                    }
                }

                if (child.IsPictureShape && !subpic.Contains(child.PictureObj.Index))
                {
                    subpic.Add(child.PictureObj.Index);
                    if (child.PictureObj.PictureType == SmartLayoutPictureType.Background)
                    {
                        picFill++;
                    }
                    else if (child.PictureObj.PictureType == SmartLayoutPictureType.PictureBox)
                    {
                        picBox++;
                    }
                    else
                    {
                        picOther++;
                    }
                }

                // Deeper nesting is not visited; grandchildren are never counted.
                if (child.ChildList.Count > 0)
                {
                    foreach (SmartLayoutShape child1 in child.ChildList)
                    {
                        if (child1.IsTextShape && !subtxt.Contains(child1.TextObj.Index))
                        {
                            subtxt.Add(child1.TextObj.Index);
                            if (child1.TextObj.TextType == SmartLayoutTextType.Title)
                            {
                                txtTitle++;
                            }
                            else if (child1.TextObj.TextType == SmartLayoutTextType.Subtitle)
                            {
                                txtSubTitle++;
                            }
                            else if (child1.TextObj.TextType == SmartLayoutTextType.Content)
                            {
                                txtContent++;
                            }
                            else
                            {
                                txtOther++;
                            }
                        }

                        if (child1.IsPictureShape && !subpic.Contains(child1.PictureObj.Index))
                        {
                            subpic.Add(child1.PictureObj.Index);
                            if (child1.PictureObj.PictureType == SmartLayoutPictureType.Background)
                            {
                                picFill++;
                            }
                            else if (child1.PictureObj.PictureType == SmartLayoutPictureType.PictureBox)
                            {
                                picBox++;
                            }
                            else
                            {
                                picOther++;
                            }
                        }
                    }
                }
            }

            // A replaceable background picture fill counts as one more picture slot.
            if (this.FillMode == SmartLayoutFillMode.FillPicture && this.FillBackReplaced)
            {
                // int.MaxValue serves as an index no real shape is expected to use, so this slot
                // adds one to PictureNum without colliding with a shape index.
                subpic.Add(int.MaxValue);
                picFill++;
            }

            txtNum = subtxt.Count;
            picNum = subpic.Count;
            // Example: one title, one content text, the background fill and two picture boxes give
            // "T_1/S_0/C_1/O_0/F_1/P_2/O_0". The first O counts other text and the second counts
            // other pictures.
            subNum = string.Format("T_{0}/S_{1}/C_{2}/O_{3}/F_{4}/P_{5}/O_{6}", txtTitle, txtSubTitle, txtContent,
                txtOther, picFill, picBox, picOther);

            this.TextNum = txtNum;
            this.PictureNum = picNum;
            this.SubNum = subNum;
        }
    }
}
