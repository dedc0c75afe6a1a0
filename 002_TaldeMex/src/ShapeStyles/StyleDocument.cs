using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ShapeStyles
{
    /// <summary>
    /// The XML part of a copied slide, read from a stream, whose shapes get or lose their lock
    /// flags (the no-group, no-select, no-move... attributes of each shape's locks element) by
    /// shape id. The nine bits of the protection level stand for the first nine lock attributes
    /// in the order of the schema; a kind of shape that has no such attribute skips that bit.
    /// </summary>
    internal class StyleDocument
    {
        private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

        private static readonly string[] LockAttributes = new string[]
        {
            "noGrp", "noSelect", "noRot", "noChangeAspect", "noMove", "noResize", "noEditPoints", "noAdjustHandles", "noChangeArrowheads"
        };

        protected XmlDocument Document;

        protected List<TagInfo> TagInfos;

        /// <summary>
        /// The tags of a shape that the object model could not read: the relationship id of its
        /// tags part and the protection values found there.
        /// </summary>
        internal class TagInfo
        {
            public string RelationId;

            public Dictionary<string, string> Attributes;

            public TagInfo(string relationId)
            {
                RelationId = relationId;
                Attributes = new Dictionary<string, string>();
            }
        }

        public StyleDocument(Stream stream, List<TagInfo> tagInfos)
        {
            TagInfos = tagInfos ?? new List<TagInfo>();
            Document = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the XML loads.
            Document.XmlResolver = null;
            Document.Load(stream);
        }

        /// <summary>
        /// Sets the lock attributes of the bits of flags on each shape whose id is listed.
        /// </summary>
        public void ApplyFlagsByIds(List<int> ids, int flags)
        {
            foreach (XmlElement properties in GetShapeProperties())
            {
                if (ids.Contains(GetShapeId(properties)))
                {
                    XmlElement locks = GetLocks(properties, true);
                    for (int i = 0; i < LockAttributes.Length; i++)
                    {
                        if ((flags & (1 << i)) != 0 && IsAllowed(locks, i))
                        {
                            locks.SetAttribute(LockAttributes[i], "1");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the lock attributes of each listed shape, and of each shape whose tags part is
        /// given and holds no password. Returns false when no shape was cleared, or when all
        /// shapes were to be cleared and one still carries a lock.
        /// </summary>
        public bool TryClearFlagsByIds(List<int> ids, bool allShapes)
        {
            bool cleared = false;
            bool locked = false;
            foreach (XmlElement properties in GetShapeProperties())
            {
                TagInfo tagInfo = GetTagInfo(properties);
                XmlElement locks = GetLocks(properties, false);
                if (ids.Contains(GetShapeId(properties)) || (tagInfo != null && !tagInfo.Attributes.ContainsKey(Resources3.StringTable.GetString2(103782))))
                {
                    if (locks != null)
                    {
                        foreach (string name in LockAttributes)
                        {
                            locks.RemoveAttribute(name);
                        }
                    }
                    cleared = true;
                }
                else if (locks != null && Array.Exists(LockAttributes, name => locks.GetAttribute(name) == "1"))
                {
                    locked = true;
                }
            }
            return cleared && !(allShapes && locked);
        }

        /// <summary>
        /// The document is written at the stream's current position. The stream is then rewound to
        /// 0 so the caller reads the saved XML from the start.
        /// </summary>
        public SyvoMex.HRESULT SaveToStream(ref MemoryStream stream)
        {
            Document.Save(stream);
            stream.Flush();
            stream.Seek(0, SeekOrigin.Begin);
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// The non-visual properties of every shape (the parent of each element holding an id),
        /// nested ones included.
        /// </summary>
        private List<XmlElement> GetShapeProperties()
        {
            List<XmlElement> result = new List<XmlElement>();
            foreach (XmlNode node in Document.GetElementsByTagName("*"))
            {
                if (node.LocalName == "cNvPr" && node.ParentNode is XmlElement)
                {
                    result.Add((XmlElement)node.ParentNode);
                }
            }
            return result;
        }

        private static int GetShapeId(XmlElement properties)
        {
            foreach (XmlNode node in properties.ChildNodes)
            {
                int id;
                if (node.LocalName == "cNvPr" && int.TryParse(((XmlElement)node).GetAttribute("id"), out id))
                {
                    return id;
                }
            }
            return -1;
        }

        /// <summary>
        /// The locks element inside the shape's own non-visual properties (cNvSpPr holds
        /// spLocks, cNvPicPr picLocks and so on); made when it is missing and create is set.
        /// </summary>
        private static XmlElement GetLocks(XmlElement properties, bool create)
        {
            foreach (XmlNode node in properties.ChildNodes)
            {
                if (node is XmlElement && node.LocalName.StartsWith("cNv") && node.LocalName != "cNvPr" && node.LocalName.EndsWith("Pr"))
                {
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child is XmlElement && child.LocalName.EndsWith("Locks"))
                        {
                            return (XmlElement)child;
                        }
                    }
                    if (!create)
                    {
                        return null;
                    }
                    string kind = node.LocalName.Substring(3, node.LocalName.Length - 5);
                    XmlElement locks = node.OwnerDocument.CreateElement("a", char.ToLower(kind[0]) + kind.Substring(1) + "Locks", DrawingNamespace);
                    node.PrependChild(locks);
                    return locks;
                }
            }
            return null;
        }

        /// <summary>
        /// A group's locks have no point, handle or arrowhead lock; a frame's have no rotation
        /// lock either.
        /// </summary>
        private static bool IsAllowed(XmlElement locks, int bit)
        {
            if (locks.LocalName == "grpSpLocks")
            {
                return bit < 6;
            }
            if (locks.LocalName == "graphicFrameLocks")
            {
                return bit < 6 && bit != 2;
            }
            return true;
        }

        /// <summary>
        /// The given tags of the shape, found by the relationship id of its tags element.
        /// </summary>
        private TagInfo GetTagInfo(XmlElement properties)
        {
            foreach (XmlNode node in properties.GetElementsByTagName("*"))
            {
                if (node.LocalName == "tags")
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        if (attribute.LocalName == "id")
                        {
                            TagInfo tagInfo = TagInfos.Find(info => info.RelationId == attribute.Value);
                            if (tagInfo != null)
                            {
                                return tagInfo;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
