/*
 * Holds a ribbon definition together with its images, and turns the whole object into XML bytes or
 * an XML file and back. Images are stored as Base64 PNG text under lowercased keys. SetImage and
 * GetImage apply the same lowercasing, so image names are case-insensitive. Every Save and Load
 * first calls EnsureSerializer, which builds one static XmlSerializer that all calls then share.
 * If the serializer cannot be built, Save returns false and Load returns null.
 */
namespace TaldeMex.RibbonStructs
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// 用来序列化和反序列化编辑好的格式信息
    /// </summary>
    [Serializable]
    public class RibbonSource
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RibbonSource()
        {
            // Both members start non-null, so the image methods work on a new instance; the
            // setters can replace them later.
            this.imageList = new XmlDictionary<string, string>();
            this.ribbons = new RibbonStruct();
        }
        
        /// <summary>
        /// 获取或设置功能区源信息
        /// </summary>
        public RibbonStruct Ribbons
        {
            get
            {
                return this.ribbons;
            }
            set
            {
                this.ribbons = value;
            }
        }
        
        /// <summary>
        /// Keys are lowercased image names and values are Base64 PNG text from ImageToString; an
        /// empty value stands for a null image.
        /// </summary>
        public XmlDictionary<string, string> ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                this.imageList = value;
            }
        }
        
        /// <summary>
        /// 设置图片
        /// </summary>
        /// <param name="imageKey"></param>
        /// <param name="image"></param>
        public void SetImage(string imageKey, Image image)
        {
            // A null or empty key is ignored without error, so nothing is stored.
            if (string.IsNullOrEmpty(imageKey))
            {
                return;
            }

            // "Icon" and "ICON" both become "icon". A null image is still stored, as an empty
            // string.
            imageKey = imageKey.ToLower();
            string target = ImageToString(image);
            // An existing key is overwritten, so Add is only reached for keys not yet present.
            if (this.imageList.ContainsKey(imageKey))
            {
                this.imageList[imageKey] = target;
                return;
            }

            this.imageList.Add(imageKey, target);
        }
        
        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="imageKey"></param>
        /// <returns></returns>
        public Image GetImage(string imageKey)
        {
            // A null, empty or unknown key gives null, and so does an entry that was stored from a
            // null image.
            imageKey = string.IsNullOrEmpty(imageKey) ? "" : imageKey.ToLower();
            if (!string.IsNullOrEmpty(imageKey) && this.imageList.Keys.Contains(imageKey))
            {
                // Each call decodes a fresh Bitmap, so two calls with the same key return separate
                // objects.
                return StringToImage(this.imageList[imageKey]);
            }
            else
            {
                return null;
            }
        }
        
        public void ClearImage()
        {
            this.imageList.Clear();
        }
        
        /// <summary>
        /// 将图片转换为字符串
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static string ImageToString(Image bitmap)
        {
            // The empty string is the marker that StringToImage turns back into null.
            if (bitmap == null)
            {
                return "";
            }

            MemoryStream ms = new MemoryStream();
            // The image is re-encoded as PNG whatever its source format was.
            bitmap.Save(ms, ImageFormat.Png);
            var bytes = ms.ToArray();
            ms.Close();
            return Convert.ToBase64String(bytes);
        }
        
        /// <summary>
        /// 将字符串转换为图片
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Image StringToImage(string str)
        {
            // Blank or whitespace-only text gives null. Malformed Base64 still throws from the
            // conversion below, because only the bitmap creation is guarded.
            if (str == null || str.Trim().Length == 0)
            {
                return null;
            }

            var chars = str.ToCharArray();
            var bytes = Convert.FromBase64CharArray(chars, 0, chars.Length);
            MemoryStream ms = new MemoryStream(bytes);
            Bitmap bitmap = null;
            try
            {
                // The image is copied and the stream-backed bitmap is disposed, so the returned
                // bitmap no longer depends on the stream that is closed below.
                using (Bitmap src = new Bitmap(ms))
                {
                    bitmap = new Bitmap(src);
                }
                bitmap.MakeTransparent(Color.Transparent);
            }
            catch
            {
                // Any failure while creating the bitmap turns into a null result instead of an
                // exception.
                bitmap = null;
            }

            ms.Close();
            return bitmap;
        }
        
        /// <summary>
        /// Builds the shared serializer on first use and reuses it on later calls. After a failure
        /// the field stays null, so the next call tries again.
        /// </summary>
        private static bool EnsureSerializer()
        {
            if (serializer != null)
            {
                return true;
            }

            try
            {
                // Passing the known types lets the serializer write and read the derived ribbon
                // element classes.
                serializer = new XmlSerializer(typeof(RibbonSource), RibbonSource.GetKnownTypes());
                return true;
            }
            catch
            {
                serializer = null;
                return false;
            }
        }
        
        /// <summary>
        /// 将功能区信息存储到外部缓存中
        /// </summary>
        /// <param name="rps"></param>
        /// <param name="sources"></param>
        /// <returns></returns>
        public static bool Save(RibbonSource rps, out byte[] sources)
        {
            // The caller gets null bytes whenever false is returned.
            sources = null;
            if (!EnsureSerializer())
            {
                return false;
            }

            using (var rs = new MemoryStream())
            {
                // Exceptions from Serialize propagate to the caller; they are not turned into
                // false.
                serializer.Serialize(rs, rps);
                var bytes = rs.ToArray();
                rs.Close();
                rs.Dispose();
                sources = bytes;
                return true;
            }
        }
        
        /// <summary>
        /// 将功能区信息存储到文件中
        /// </summary>
        /// <param name="rps"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool Save(RibbonSource rps, string path)
        {
            if (!EnsureSerializer())
            {
                return false;
            }

            // FileMode.Create overwrites an existing file, replacing its previous contents.
            using (var rs = File.Open(path, FileMode.Create))
            {
                serializer.Serialize(rs, rps);
                return true;
            }
        }
        
        /// <summary>
        /// 从外部缓存中读取功能区信息序列化
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static RibbonSource Load(byte[] bytes)
        {
            if (!EnsureSerializer())
            {
                return null;
            }

            // A null array makes the MemoryStream constructor throw before anything is
            // deserialized.
            using (var rs = new MemoryStream(bytes))
            {
                var res = (RibbonSource)serializer.Deserialize(rs);
                rs.Close();
                rs.Dispose();
                return res;
            }
        }
        
        /// <summary>
        /// 从文件中反序列化功能区信息
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static RibbonSource Load(string path)
        {
            if (!EnsureSerializer())
            {
                return null;
            }

            // FileMode.Open throws if the file does not exist.
            using (var res = new FileStream(path, FileMode.Open))
            {
                res.Position = 0;
                var ribbons = (RibbonSource)serializer.Deserialize(res);
                res.Close();
                res.Dispose();
                return ribbons;
            }
        }
        
        /// <summary>
        /// The element types the serializer must know. A new ribbon element class has to be added
        /// here before it can be saved or loaded.
        /// </summary>
        internal static Type[] GetKnownTypes() {
            return new Type[] {
                        typeof(RibbonBase),
                        typeof(Ribbon_Tab),
                        typeof(Ribbon_Group),
                        typeof(Ribbon_ContextMenu),
                        typeof(Ribbon_SplitButton),
                        typeof(Ribbon_Menu),
                        typeof(Ribbon_Button),
                        typeof(Ribbon_CheckBox),
                        typeof(Ribbon_MenuSeparator),
                        typeof(Ribbon_Separator),
                        typeof(Ribbon_ToggleButton),
                        typeof(Ribbon_Control),
                        typeof(Ribbon_Gallery),
            };
        }
        
        #region Private Fields

        /// <summary>
        /// 功能区的图片列表（Image）
        /// </summary>
        private XmlDictionary<string, string> imageList;

        /// <summary>
        /// 功能区信息
        /// </summary>
        private RibbonStruct ribbons;

        /// <summary>
        /// One instance is shared by all Save and Load calls; EnsureSerializer is the only place
        /// that sets it.
        /// </summary>
        private static XmlSerializer serializer;

        #endregion
    }
}
