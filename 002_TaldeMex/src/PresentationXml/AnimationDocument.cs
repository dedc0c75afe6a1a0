/*
 * Loads an XML part from a stream, finds one container element under its root, and wraps that
 * container's group, shape and caption children as a tree of AnimationNode objects. Each node
 * reads its id, name, trigger setting and text from prefixed child elements. The tree is used to
 * find elements by id, so MoveNodeToContainer can detach a nested element and append it directly
 * under the container; the whole XmlDocument can then be saved to a file or stream.
 * ReadNodesFromZip builds the same kind of tree from a zip entry with a different prefix, without
 * keeping any document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PresentationXml
{
    internal partial class AnimationDocument
    {
        protected Stream SourceStream;

        protected XmlDocument Document;

        protected XmlElement RootElement;

        /// <summary>
        /// Set only when both the matching section and the container inside it are found;
        /// MoveNodeToContainer appends into it.
        /// </summary>
        protected XmlElement ContainerElement;

        /// <summary>
        /// Holds only the container's direct children; nested nodes live in each group's Children
        /// list.
        /// </summary>
        protected List<AnimationNode> Nodes;

        public AnimationDocument(Stream stream)
        {
            Nodes = new List<AnimationNode>();
            SourceStream = stream;
            Document = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading.
            Document.XmlResolver = null;
            Document.Load(stream);

            if (Document != null)
            {
                RootElement = Document.DocumentElement;

                // Only the first section with the matching name and child nodes is searched. The
                // outer break stops the scan after that section even when no container was found
                // in it.
                foreach (XmlNode section in RootElement.ChildNodes)
                {
                    if (section.Name == Resources3.StringTable.GetString2(104114) && section.HasChildNodes)
                    {
                        foreach (XmlNode child in section.ChildNodes)
                        {
                            if (child.Name == Resources3.StringTable.GetString2(64976))
                            {
                                ContainerElement = (XmlElement)child;

                                // Because the loop breaks after the first container, the list
                                // holds only that container's nodes.
                                Nodes.Clear();

                                // Children whose names match none of the three lookups are skipped
                                // and get no node.
                                foreach (XmlElement element in ContainerElement.ChildNodes)
                                {
                                    if (element.Name == Resources3.StringTable.GetString2(104156))
                                    {
                                        Nodes.Add(new AnimationNode(element, NodeKind.Group, Resources3.StringTable.GetString2(444186)));
                                    }
                                    else if (element.Name == Resources3.StringTable.GetString2(104130))
                                    {
                                        Nodes.Add(new AnimationNode(element, NodeKind.Shape, Resources3.StringTable.GetString2(444186)));
                                    }
                                    else if (element.Name == Resources3.StringTable.GetString2(104142))
                                    {
                                        Nodes.Add(new AnimationNode(element, NodeKind.Caption, Resources3.StringTable.GetString2(444186)));
                                    }
                                }

                                break;
                            }
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that checks the node itself before recursing, and recurses
        /// only into groups. With duplicate ids, the first match in document order wins; it returns
        /// null when nothing matches.
        /// </summary>
        private XmlElement FindElement(AnimationNode node, string id)
        {
            if (node.Id == id)
            {
                return node.Element;
            }

            if (node.Kind == NodeKind.Group && node.Children.Count > 0)
            {
                foreach (AnimationNode child in node.Children)
                {
                    XmlElement found = FindElement(child, id);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tries each top-level node in order and stops at the first subtree that yields an
        /// element, so the result is null only if every subtree misses.
        /// </summary>
        private XmlElement FindElementById(string id)
        {
            XmlElement result = null;

            foreach (AnimationNode node in Nodes)
            {
                result = FindElement(node, id);

                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the current in-memory document, including any moves made since loading;
        /// exceptions from Save are not caught here.
        /// </summary>
        public SyvoMex.HRESULT SaveToFile(string path)
        {
            Document.Save(path);
            return SyvoMex.HRESULT.S_OK;
        }

        public SyvoMex.HRESULT SaveToStream(ref MemoryStream stream)
        {
            Document.Save(stream);
            stream.Flush();
            // Rewinds after writing so the caller can read the saved XML from the start without
            // seeking.
            stream.Seek(0, SeekOrigin.Begin);
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Moves a nested element so it becomes a direct child of the container. It fails if the id
        /// already belongs to a top-level node or is not found anywhere in the tree.
        /// </summary>
        public SyvoMex.HRESULT MoveNodeToContainer(string id)
        {
            foreach (AnimationNode node in Nodes)
            {
                if (node.Id == id)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }
            }

            XmlElement element = FindElementById(id);
            if (element == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            // Detaches the element from its current parent group, then appends it as the
            // container's last child. Only the XML changes; Nodes and each group's Children keep
            // the structure read at construction.
            element.ParentNode.RemoveChild(element);
            ContainerElement.AppendChild(element);

            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by a caller affect this
        /// instance.
        /// </summary>
        public List<AnimationNode> GetNodes()
        {
            return Nodes;
        }

        /// <summary>
        /// Reads one named entry from a zip archive and parses it into top-level nodes using a
        /// different prefix than the constructor. It returns an empty list when the archive has no
        /// such entry or the entry is a directory.
        /// </summary>
        public static List<AnimationNode> ReadNodesFromZip(Stream stream)
        {
            List<AnimationNode> result = new List<AnimationNode>();

            try
            {
                Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(stream);

                if (zip == null)
                {
                    return result;
                }

                string entryName = Resources3.StringTable.GetString2(444194);
                Ionic.Zip.ZipEntry entry = zip[entryName];

                if (entry == null || entry.IsDirectory)
                {
                    return result;
                }

                // The entry is extracted into memory and rewound so XmlDocument.Load reads it from
                // the beginning.
                MemoryStream content = new MemoryStream();
                entry.Extract(content);
                content.Seek(0, SeekOrigin.Begin);

                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(content);

                if (document != null)
                {
                    // Walks the children of the root's first child, one level deeper than the
                    // constructor, which walks the root's children directly.
                    foreach (XmlNode section in document.DocumentElement.FirstChild.ChildNodes)
                    {
                        if (section.Name == Resources3.StringTable.GetString2(444046) && section.HasChildNodes)
                        {
                            foreach (XmlNode child in section.ChildNodes)
                            {
                                if (child.Name == Resources3.StringTable.GetString2(444260))
                                {
                                    result.Add(new AnimationNode((XmlElement)child, NodeKind.Group, Resources3.StringTable.GetString2(104242)));
                                }
                                else if (child.Name == Resources3.StringTable.GetString2(147856))
                                {
                                    result.Add(new AnimationNode((XmlElement)child, NodeKind.Shape, Resources3.StringTable.GetString2(104242)));
                                }
                                else if (child.Name == Resources3.StringTable.GetString2(147868))
                                {
                                    result.Add(new AnimationNode((XmlElement)child, NodeKind.Caption, Resources3.StringTable.GetString2(104242)));
                                }
                            }

                            // As in the constructor, only the first matching section with children
                            // is used.
                            break;
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }

            // A SystemException thrown partway through is swallowed, so the list may be empty or
            // hold only the nodes added before the failure.
            return result;
        }

        /// <summary>
        /// Wraps one group, shape or caption element. The element prefix is joined with
        /// string-table names to match its child elements.
        /// </summary>
        internal class AnimationNode
        {
            public XmlElement Element;

            public string Id;

            public string Name;

            public string Prefix;

            public NodeKind Kind;

            /// <summary>
            /// Left at its default value when no trigger setting with the target attribute is
            /// found.
            /// </summary>
            public TriggerKind TriggerType;

            public string TriggerTarget;

            public string Text;

            public List<AnimationNode> Children;

            /// <summary>
            /// Field defaults are assigned first, then kind and prefix overwrite them. The
            /// kind-specific parser then fills Id, Name, trigger data and Text, and for groups
            /// builds Children recursively.
            /// </summary>
            public AnimationNode(XmlElement element, NodeKind kind, string prefix = "p:")
            {
                Id = Resources3.StringTable.GetString2(57768);
                Name = "";
                Prefix = Resources3.StringTable.GetString2(444186);
                Kind = NodeKind.Shape;
                TriggerTarget = "";
                Text = "";
                Children = new List<AnimationNode>();

                Element = element;
                Kind = kind;
                Prefix = prefix;

                if (kind == NodeKind.Shape)
                {
                    ParseShape();
                }
                else if (kind == NodeKind.Caption)
                {
                    ParseCaption();
                }
                else
                {
                    ParseGroup();
                }
            }

            /// <summary>
            /// Reads two kinds of prefixed child: one gives Id and Name from attributes, the other
            /// gives trigger and text settings. It returns true if either kind was seen, and
            /// missing attributes leave earlier values unchanged.
            /// </summary>
            private bool ReadProperties(XmlElement element)
            {
                bool result = false;

                foreach (XmlElement child in element.ChildNodes)
                {
                    if (child.Name == Prefix + Resources3.StringTable.GetString2(444278))
                    {
                        if (child.HasAttribute(Resources3.StringTable.GetString2(65014)))
                        {
                            Id = child.GetAttribute(Resources3.StringTable.GetString2(65014));
                        }

                        if (child.HasAttribute(Resources3.StringTable.GetString2(73210)))
                        {
                            Name = child.GetAttribute(Resources3.StringTable.GetString2(73210));
                        }

                        result = true;
                    }
                    else if (child.Name == Prefix + Resources3.StringTable.GetString2(444292))
                    {
                        foreach (XmlNode setting in child.ChildNodes)
                        {
                            // Settings are read in order and each trigger match overwrites the
                            // previous one. If both trigger forms are present, the later one in
                            // the document decides TriggerType and TriggerTarget.
                            if (setting.Name == Resources3.StringTable.GetString2(444304) &&
                                setting.NodeType == XmlNodeType.Element &&
                                ((XmlElement)setting).HasAttribute(Resources3.StringTable.GetString2(88628)))
                            {
                                TriggerType = TriggerKind.AfterPrevious;
                                TriggerTarget = ((XmlElement)setting).GetAttribute(Resources3.StringTable.GetString2(88628));
                            }
                            else if (setting.Name == Resources3.StringTable.GetString2(444330) &&
                                     setting.NodeType == XmlNodeType.Element &&
                                     ((XmlElement)setting).HasAttribute(Resources3.StringTable.GetString2(88628)))
                            {
                                TriggerType = TriggerKind.WithPrevious;
                                TriggerTarget = ((XmlElement)setting).GetAttribute(Resources3.StringTable.GetString2(88628));
                            }
                            else if (setting.Name == Resources3.StringTable.GetString2(444356))
                            {
                                string value = "";
                                // Text is replaced only when a non-empty value is found, so an
                                // earlier Text survives a setting that lacks the attribute.
                                FindAttribute((XmlElement)setting, Resources3.StringTable.GetString2(444376), Resources3.StringTable.GetString2(66502), ref value);
                                if (value != "")
                                {
                                    Text = value;
                                }
                            }
                        }

                        result = true;
                    }
                }

                return result;
            }

            /// <summary>
            /// Depth-first search for the first element with the given name that carries the
            /// attribute. The value must start as an empty string, because the loop stops at the
            /// first child whose search leaves it non-empty. For example, with a matching element
            /// in both the second and third child subtrees, only the second child's value is
            /// returned.
            /// </summary>
            private void FindAttribute(XmlElement element, string elementName, string attributeName, ref string value)
            {
                if (element.Name == elementName && element.HasAttribute(attributeName))
                {
                    value = element.GetAttribute(attributeName);
                }
                else if (element.HasChildNodes)
                {
                    foreach (XmlNode child in element.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            FindAttribute((XmlElement)child, elementName, attributeName, ref value);
                            if (value != "")
                            {
                                break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Only the properties child with the shape-specific name is read; shapes never get
            /// children.
            /// </summary>
            private void ParseShape()
            {
                foreach (XmlNode child in Element.ChildNodes)
                {
                    if (child.Name == Prefix + Resources3.StringTable.GetString2(444398))
                    {
                        XmlElement properties = (XmlElement)child;
                        ReadProperties(properties);
                    }
                }
            }

            /// <summary>
            /// Same as ParseShape, but it matches the caption-specific properties name.
            /// </summary>
            private void ParseCaption()
            {
                foreach (XmlNode child in Element.ChildNodes)
                {
                    if (child.Name == Prefix + Resources3.StringTable.GetString2(444442))
                    {
                        XmlElement properties = (XmlElement)child;
                        ReadProperties(properties);
                    }
                }
            }

            /// <summary>
            /// Reads the group's own properties and builds a child node for each nested group,
            /// shape or caption. Nested groups recurse through the constructor, so a tree of any
            /// depth is built.
            /// </summary>
            private void ParseGroup()
            {
                foreach (XmlNode child in Element.ChildNodes)
                {
                    if (child.Name == Prefix + Resources3.StringTable.GetString2(444480))
                    {
                        XmlElement properties = (XmlElement)child;
                        ReadProperties(properties);
                    }
                    else if (child.Name == Prefix + Resources3.StringTable.GetString2(444520))
                    {
                        // Children inherit this node's prefix, so a tree read by ReadNodesFromZip
                        // keeps its prefix at every level.
                        Children.Add(new AnimationNode((XmlElement)child, NodeKind.Group, Prefix));
                    }
                    else if (child.Name == Prefix + Resources3.StringTable.GetString2(444534))
                    {
                        Children.Add(new AnimationNode((XmlElement)child, NodeKind.Shape, Prefix));
                    }
                    else if (child.Name == Prefix + Resources3.StringTable.GetString2(113452))
                    {
                        Children.Add(new AnimationNode((XmlElement)child, NodeKind.Caption, Prefix));
                    }
                }
            }
        }
    }
}
