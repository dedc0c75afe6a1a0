/*
 * These are serializable records for a layout tree. SmartLayoutShape stores a shape's bound,
 * rotation, type code, name, ID and ratio flag. It also holds one text record, one picture record
 * and a list of child SmartLayoutShape nodes, so layouts can nest. SmartLayoutText and
 * SmartLayoutPicture can be filled straight from a PowerPoint Shape: each copies Left, Top, Width
 * and Height into a RectangleF. They read the z-order only when FeatureGate reports the
 * PowerPoint2007 feature. The text record also reads content, font size and counts. The picture
 * record reads the pixel size of an image file on disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.Office.Interop.PowerPoint;
using OfficeFeatures;
using ShapeArrangement;

namespace TaldeMex.PersonalSmartLayout
{
    /// <summary>
    /// A node of the layout tree. Every field has a public read/write property, so all of them are
    /// written when the object is serialized. The IsTextShape and IsPictureShape flags are set
    /// separately from TextObj and PictureObj, and the constructor creates both of those objects
    /// whatever the flags say.
    /// </summary>
    [Serializable]
    public class SmartLayoutShape
    {
        bool _isTextShape;

        bool _isPictureShape;

        string _remark;


        /// <summary>
        /// Starts as RectangleF.Empty (0, 0, 0, 0), so IsEmpty is true until a caller assigns a
        /// real bound.
        /// </summary>
        RectangleF _bound;

        float _rotation;

        /// <summary>
        /// Held as an int cast from MsoShapeType rather than as the enum, so it is stored as a
        /// plain number.
        /// </summary>
        int _shapeType;

        string _shapeName;

        int _shapeID;

        bool _keepRatio;

        public bool IsTextShape
        {
            get => _isTextShape;
            set => _isTextShape = value;
        }

        public bool IsPictureShape
        {
            get => _isPictureShape;
            set => _isPictureShape = value;
        }

        public string Remark
        {
            get => _remark;
            set => _remark = value;
        }
        public RectangleF Bound
        {
            get => _bound;
            set => _bound = value;
        }
        public float Rotation
        {
            get => _rotation;
            set => _rotation = value;
        }
        public int ShapeType
        {
            get => _shapeType;
            set => _shapeType = value;
        }
        public string ShapeName
        {
            get => _shapeName;
            set => _shapeName = value;
        }

        public int ShapeID
        {
            get => _shapeID;
            set => _shapeID = value;
        }

        public bool KeepRatio
        {
            get => _keepRatio;
            set => _keepRatio = value;
        }

        public SmartLayoutText TextObj
        {
            get { return _textObj; }
            set { _textObj = value; }
        }

        public SmartLayoutPicture PictureObj
        {
            get { return _pictureObj; }
            set { _pictureObj = value; }
        }

        /// <summary>
        /// Children are full SmartLayoutShape nodes, so a group can contain further groups to any
        /// depth. The setter accepts any list, including null.
        /// </summary>
        public List<SmartLayoutShape> ChildList
        {
            get { return _childList; }
            set { _childList = value; }
        }

        SmartLayoutText _textObj;

        SmartLayoutPicture _pictureObj;

        List<SmartLayoutShape> _childList;


        /// <summary>
        /// 构造函数
        /// </summary>
        public SmartLayoutShape()
        {
            _textObj = new SmartLayoutText();
            _pictureObj = new SmartLayoutPicture();
            // The type begins as msoShapeTypeMixed until a caller assigns the shape's actual type.
            _shapeType = (int)Microsoft.Office.Core.MsoShapeType.msoShapeTypeMixed;
            _bound = RectangleF.Empty;
            // An empty list is created up front, so callers can add children straight away.
            _childList = new List<SmartLayoutShape>();
        }
    }

    /// <summary>
    /// The z-order starts at -1 and the text type at Other in both constructors. Several fields
    /// (content, font size, counts, z-order, bound, type, effect) are exposed through properties
    /// declared after the constructors.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 自定义排版文字对象
    /// </summary>
    public class SmartLayoutText
    {
        #region 字段
        /// <summary>
        /// 文本内容
        /// </summary>
        string _textContent;
        /// <summary>
        /// 字号大小
        /// </summary>
        float _fontSize;
        /// <summary>
        /// 字数统计
        /// </summary>
        int _chartCount;
        /// <summary>
        /// 行数统计
        /// </summary>
        int _lineCount;
        /// <summary>
        /// 页面上形状的Z序
        /// </summary>
        int _shapeZIndex;
        /// <summary>
        /// 形状的位置及区域
        /// </summary>
        RectangleF _shapeRec;
        /// <summary>
        /// 文本类型
        /// </summary>
        SmartLayoutTextType _shapeType;
        /// <summary>
        /// 文本特效
        /// </summary>
        SmartLayoutTextEffect _textEffect;
        /// <summary>
        /// 自定义标签索引
        /// </summary>
        int _index;
        /// <summary>
        /// 是否自适应大小
        /// </summary>
        bool _autoResize;
        /// <summary>
        /// 是否锁定尺寸
        /// </summary>
        bool _lockSize;
        /// <summary>
        /// 保持比例类型
        /// </summary>
        SmartLayoutKeepMode _keepMode;
        #endregion

        #region 属性

        /// <summary>
        /// 自定义标签索引
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// 是否自适应大小
        /// </summary>
        public bool AutoSize
        {
            get { return _autoResize; }
            set { _autoResize = value; }
        }
        /// <summary>
        /// 是否锁定尺寸
        /// </summary>
        public bool FixedSize
        {
            get { return _lockSize; }
            set { _lockSize = value; }
        }
        /// <summary>
        /// 保持比例类型
        /// </summary>
        public SmartLayoutKeepMode KeepMode
        {
            get { return _keepMode; }
            set { _keepMode = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SmartLayoutText()
        {
            // A z-order of -1 means no position was read from a slide.
            _shapeZIndex = -1;
            _shapeRec = RectangleF.Empty;
            _shapeType = SmartLayoutTextType.Other;
        }

        /// <summary>
        /// With a null shape, this gives the same defaults as the parameterless constructor.
        /// Otherwise the shape must have a TextFrame, because its TextRange text and font size are
        /// read directly.
        /// </summary>
        public SmartLayoutText(Shape shape)
        {
            _shapeZIndex = -1;
            _shapeRec = RectangleF.Empty;
            _shapeType = SmartLayoutTextType.Other;
            if (shape != null)
            {
                _shapeRec = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
                _textContent = shape.TextFrame.TextRange.Text;
                _fontSize = shape.TextFrame.TextRange.Font.Size;
                // Counts every character of the text, line breaks included. For example, "Ab" plus
                // a break plus "Cd" gives 5.
                _chartCount = _textContent.Length;
                // The line count is delegated to the ShapeArranger singleton, which is given the
                // whole shape.
                _lineCount = ShapeArranger.GetInstance().CountLines(shape);
                // ZOrderPosition is read only when this feature check passes. Otherwise the
                // z-order stays at -1, and callers that sort by it must allow for that.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2007))
                {
                    _shapeZIndex = shape.ZOrderPosition;
                }
            }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string TextContent
        {
            get { return _textContent; }
            set { _textContent = value; }
        }
        /// <summary>
        /// 字号大小
        /// </summary>
        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        /// <summary>
        /// 字数统计
        /// </summary>
        public int TextCount
        {
            // Backed by _chartCount, the character count taken from the text length.
            get { return _chartCount; }
            set { _chartCount = value; }
        }
        /// <summary>
        /// 行数统计
        /// </summary>
        public int LineCount
        {
            get { return _lineCount; }
            set { _lineCount = value; }
        }
        /// <summary>
        /// 页面上形状的Z序
        /// </summary>
        public int ShapeZIndex
        {
            get { return _shapeZIndex; }
            set { _shapeZIndex = value; }
        }
        /// <summary>
        /// 形状的位置及区域
        /// </summary>
        public RectangleF ShapeBound
        {
            get { return _shapeRec; }
            set { _shapeRec = value; }
        }
        /// <summary>
        /// 文本类型
        /// </summary>
        public SmartLayoutTextType TextType
        {
            // Backed by a field named _shapeType, but it holds a SmartLayoutTextType. It is
            // unrelated to SmartLayoutShape.ShapeType, which is an int.
            get { return _shapeType; }
            set { _shapeType = value; }
        }
        /// <summary>
        /// 文本特效
        /// </summary>
        public SmartLayoutTextEffect TextEffect
        {
            get { return _textEffect; }
            set { _textEffect = value; }
        }
    }

    /// <summary>
    /// 自定义排版图片对象
    /// </summary>
    [Serializable]
    public class SmartLayoutPicture
    {
        #region 字段
        /// <summary>
        /// 自定义标签索引
        /// </summary>
        int _index;
        /// <summary>
        /// 保持比例类型
        /// </summary>
        SmartLayoutKeepMode _keepMode;
        /// <summary>
        /// 是否图片组
        /// </summary>
        bool _isPictureGroup;
        /// <summary>
        /// 是否是填充类型的参考线
        /// </summary>
        bool _isFillRefColor;
        /// <summary>
        /// 图片路径
        /// </summary>
        string _imgFile;
        /// <summary>
        /// 图片尺寸
        /// </summary>
        Size _imgSize;
        /// <summary>
        /// 页面上形状的Z序
        /// </summary>
        int _shapeZIndex;
        /// <summary>
        /// 形状的位置及区域
        /// </summary>
        RectangleF _shapeRec;
        /// <summary>
        /// 图片类型：图片、背景、装饰等
        /// </summary>
        SmartLayoutPictureType _pictureType;
        /// <summary>
        /// 图片特效
        /// </summary>
        SmartLayoutPictureEffect _pictureEffect;
        #endregion

        #region 属性

        /// <summary>
        /// 自定义标签索引
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// 保持比例类型
        /// </summary>
        public SmartLayoutKeepMode KeepMode
        {
            get { return _keepMode; }
            set { _keepMode = value; }
        }
        /// <summary>
        /// 是否图片组
        /// </summary>
        public bool IsPictureGroup
        {
            get { return _isPictureGroup; }
            set { _isPictureGroup = value; }
        }
        /// <summary>
        /// 是否是填充类型的参考线
        /// </summary>
        public bool IsFillRefColor
        {
            get { return _isFillRefColor; }
            set { _isFillRefColor = value; }
        }

        /// <summary>
        /// XmlIgnore keeps ImageFile and ImageSize out of XmlSerializer output. After XML
        /// deserialization the path is null and the size is 0 x 0 until they are set again. The
        /// attribute is placed before the doc comment but still applies to this property.
        /// </summary>
        [XmlIgnore()]
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImageFile
        {
            get { return _imgFile; }
            set { _imgFile = value; }
        }
        [XmlIgnore()]
        /// <summary>
        /// 图片尺寸
        /// </summary>
        public Size ImageSize
        {
            get { return _imgSize; }
            set { _imgSize = value; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SmartLayoutPicture()
        {
            _shapeZIndex = -1;
            _shapeRec = RectangleF.Empty;
            _pictureType = SmartLayoutPictureType.PictureBox;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SmartLayoutPicture(Shape shape, string imageFile)
        {
            // These defaults match the parameterless constructor. The type begins as PictureBox,
            // and a null shape leaves bound and z-order unset.
            _shapeZIndex = -1;
            _shapeRec = RectangleF.Empty;
            _pictureType = SmartLayoutPictureType.PictureBox;
            if (shape != null)
            {
                _shapeRec = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
                // This is the same gate as in the text record: without the feature, ShapeZIndex
                // remains -1.
                if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.PowerPoint2007))
                {
                    _shapeZIndex = shape.ZOrderPosition;
                }
            }
            // The path and size are recorded only for a non-empty path to an existing file.
            // Otherwise ImageFile stays null and ImageSize stays 0 x 0, even though the shape data
            // above was still copied.
            if (!string.IsNullOrEmpty(imageFile) && System.IO.File.Exists(imageFile))
            {
                _imgFile = imageFile;
                // Image.FromFile keeps the file open while the Image lives. The using block
                // disposes it once the size is read, so the file is not held by this object.
                using (Image img = Image.FromFile(imageFile))
                {
                   // Size is the image's width and height in pixels, unlike ShapeBound, which is
                   // in the slide's own units.
                   _imgSize = img.Size;
                }
            }
        }

        /// <summary>
        /// 页面上形状的Z序
        /// </summary>
        public int ShapeZIndex
        {
            // Holds -1 when the shape was null, the feature check failed, or the parameterless
            // constructor was used.
            get { return _shapeZIndex; }
            set { _shapeZIndex = value; }
        }
        /// <summary>
        /// 形状的位置及区域
        /// </summary>
        public RectangleF ShapeBound
        {
            get { return _shapeRec; }
            set { _shapeRec = value; }
        }
        /// <summary>
        /// 图片类型：图片、背景、装饰等
        /// </summary>
        public SmartLayoutPictureType PictureType
        {
            // Defaults to PictureBox in both constructors. Callers change it for other roles.
            get { return _pictureType; }
            set { _pictureType = value; }
        }
        /// <summary>
        /// 图片特效
        /// </summary>
        public SmartLayoutPictureEffect PictureEffect
        {
            get { return _pictureEffect; }
            set { _pictureEffect = value; }
        }
    }
}
