/*
 * Wraps one PowerPoint interop shape as a serializable record of its id, display name, bounds,
 * rotation, type, flags and child shapes. The live shape and the thumbnail image are not
 * serialized. The boolean flags are written to a tag string with GetTags and read back with
 * ApplyTags, which also accepts a plain pipe-separated form. RefreshFromShape copies current
 * values from the held shape, so after deserialization the Shape property must be set again before
 * refreshing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Xml.Serialization;
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;

namespace TaldeMex.PocketUIDlgs.PocketFlash
{
    [Serializable]
	public class FlashAnimationShape
	{
		/// <summary>
		/// Leaves Shape null and Bound empty, but creates the child list so callers can add
		/// children without a null check.
		/// </summary>
		public FlashAnimationShape()
		{
			this.m_bound = RectangleF.Empty;
            this.m_childList = new List<FlashAnimationShape>();
		}


        /// <summary>
        /// If the shape is not accessible, the object stays as the parameterless constructor leaves
        /// it: ShapeID 0, Name null, Bound empty.
        /// </summary>
        public FlashAnimationShape(Shape shape)
        {
            this.m_bound = RectangleF.Empty;
            this.m_childList = new List<FlashAnimationShape>();
            if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(shape))
            {
                this.m_shape = shape;
                this.m_shapeID = shape.Id;

                // A transparent text shape is named by its text with carriage returns, line feeds
                // and tabs turned into spaces, so "A\r\nB" becomes "A  B" with two spaces.
                if (ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                {
                    this.m_name = shape.TextFrame.TextRange.Text.Replace('\r',' ').Replace('\n',' ').Replace('\t',' ');
                }
                // Falls back to the shape's own name when the shape is not transparent text or its
                // text is empty.
                if (string.IsNullOrEmpty(this.m_name))
                {
                    this.m_name = shape.Name;
                }

                // Left, Top, Width and Height are stored without rotation applied; the angle is
                // kept separately in Rotation.
                this.m_bound = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
                this.m_rotation = shape.Rotation;
                this.m_shapeType = (int)shape.Type;
            }
        }

        private int m_shapeID;
        public int ShapeID
        {
            get { return m_shapeID; }
            set { m_shapeID = value; }
        }

        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private bool m_isTextShape = false;
		/// <summary>
		/// IsTextShape, IsPictureShape, IsBackMusic and IsDelete carry TagsObject attributes, and
		/// only IsDelete's attribute gives a false argument.
		/// </summary>
		[TagsObject("IsTextShape",null)]
        public bool IsTextShape
        {
            get { return m_isTextShape; }
            set { m_isTextShape = value; }
        }

        private bool m_isPictureShape = false;

		[TagsObject("IsPictureShape",null)]
        public bool IsPictureShape
        {
            get { return m_isPictureShape; }
            set { m_isPictureShape = value; }
        }

		private bool m_isBackMusic = false; //是否为背景音乐
		[TagsObject("IsBackMusic",null)]
        public bool IsBackMusic
        {
			get { return m_isBackMusic; }
			set { m_isBackMusic = value; }
        }

		private FlashAnimationText m_textObj; //文本对象
        public FlashAnimationText TextObj
        {
            get { return m_textObj; }
            set { m_textObj = value; }
        }

        private FlashAnimationPicture m_pictureObj; //图片对象
        public FlashAnimationPicture PictureObj
        {
            get { return m_pictureObj; }
            set { m_pictureObj = value; }
        }

        /// <summary>
        /// Initialized by both constructors, but the setter accepts any value, including null.
        /// </summary>
        private List<FlashAnimationShape> m_childList; //子元素列表
        public List<FlashAnimationShape> ChildList
        {
            get { return m_childList; }
            set { m_childList = value; }
        }

        private RectangleF m_bound;
        public RectangleF Bound
        {
            get { return m_bound; }
            set { m_bound = value; }
        }

        private float m_rotation;
        public float Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        private int m_shapeType = 0;
        public int ShapeType
        {
            get { return m_shapeType; }
            set { m_shapeType = value; }
        }

		private bool m_isDelete = false;
		[TagsObject("IsDelete",false)]
        public bool IsDelete
        {
			get { return m_isDelete;}
			set { m_isDelete = value;}
        }

        /// <summary>
        /// The backing field is NonSerialized as well as SoapIgnore, so after deserialization this
        /// property is null.
        /// </summary>
        [SoapIgnore]
        public Microsoft.Office.Interop.PowerPoint.Shape Shape
        {
            get { return m_shape; }
            set { m_shape = value; }
        }

        [SoapIgnore]
        public System.Drawing.Image Thumbnail
        {
            get { return m_thumbnail; }
            set { m_thumbnail = value; }
        }

        #region 自义定序列化

		[System.Xml.Serialization.SoapIgnoreAttribute()]
		[NonSerializedAttribute]
		private Microsoft.Office.Interop.PowerPoint.Shape m_shape = null;

		[System.Xml.Serialization.SoapIgnoreAttribute()]
		[NonSerializedAttribute]
        private Image m_thumbnail; //生成的缩略图图片

		internal string GetTags()
        {
            return TagsObjectAttribute.GetTagsString(this);
        }

        internal void ApplyTags(string tagsString)
        {
            if (!string.IsNullOrEmpty(tagsString))
            {
                // The attribute-based parser is used only when the looked-up marker is found at a
                // position after the first character; otherwise the pipe-separated form is parsed.
                if (tagsString.IndexOf(Resources3.StringTable.GetString2(64540)) > 0)
                {
                    TagsObjectAttribute.SetTagsString(this, tagsString);
                }
                else
                {
                    // The pipe-separated form is positional: "true|false|true" sets IsTextShape
                    // true, IsPictureShape false and IsDelete true. A field whose part is missing
                    // keeps its value, and a part that does not parse as a boolean sets its field
                    // to false. IsBackMusic is never read here.
                    string[] props = tagsString.Split('|');
                    if (props.Length > 0)
                    {
                        bool.TryParse(props[0], out m_isTextShape);
                    }
                    if (props.Length > 1)
                    {
                        bool.TryParse(props[1], out m_isPictureShape);
                    }
                    if (props.Length > 2)
                    {
                        bool.TryParse(props[2], out m_isDelete);
                    }
                }
            }
        }

		/// <summary>
		/// Does nothing unless Shape is assigned and accessible. A name that is already set is kept
		/// when the shape is not transparent text. Children and Thumbnail are not touched.
		/// </summary>
		internal void RefreshFromShape( )
		{
            if (PowerPointTools2.PowerPointHelpers.IsShapeAccessible(m_shape))
            {
                this.m_shapeID = m_shape.Id;

                if (ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(m_shape))
                {
                    this.m_name = m_shape.TextFrame.TextRange.Text.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
                }
                if (string.IsNullOrEmpty(this.m_name))
                {
                    this.m_name = m_shape.Name;
                }

                this.m_bound = new RectangleF(m_shape.Left, m_shape.Top, m_shape.Width, m_shape.Height);
                this.m_rotation = m_shape.Rotation;
                this.m_shapeType = (int)m_shape.Type;
            }
		}
        #endregion
    }
}
