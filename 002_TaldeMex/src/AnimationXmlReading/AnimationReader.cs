/*
 * Reads an animation XML tree into AnimationNode objects and finds the largest frame number in it.
 * ScanMaxFrame walks an element subtree depth-first and keeps the highest integer value of one
 * attribute in maxFrame. Each AnimationNode reads its timing, name, repeat count and type from its
 * element's attributes. It then builds one KeyTrack per recognised child of a given container
 * element. Each KeyTrack pulls its Index out of its own element as soon as it is built, and the
 * node copies the first track's Index into FirstIndex.
 */
namespace AnimationXmlReading {
    using Bootstrap;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml;

    internal class AnimationReader {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationReader() {
            // Every constructor in this file calls EnsureInitialized before touching any field;
            // the reader itself starts with an empty node list and maxFrame at 0.
            Bootstrap.StartupHelper.EnsureInitialized();
            this.nodes = new List<AnimationNode>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ScanMaxFrame(XmlNode node) {
            try {
                if ((node != null) && (node.NodeType == XmlNodeType.Element)) {
                    XmlElement element = node as XmlElement;
                    // maxFrame only grows on a strictly larger value, and it starts at 0, so
                    // negative frames never replace it. For example, attribute values 10, 40 and
                    // 25 leave maxFrame at 40. An empty attribute makes Convert.ToInt32 throw,
                    // which the catch swallows.
                    if (((element != null) && element.HasAttribute(StringTable.GetString2(65014))) && (this.maxFrame < Convert.ToInt32(element.GetAttribute(StringTable.GetString2(65014))))) {
                        this.maxFrame = Convert.ToInt32(element.GetAttribute(StringTable.GetString2(65014)));
                    }
                    if (node.HasChildNodes) {
                        foreach (XmlNode child in node.ChildNodes) {
                            this.ScanMaxFrame(child);
                        }
                    }
                }
            } catch {
            }
        }

        // Fields
        protected Stream sourceStream;
        protected XmlDocument document;
        protected XmlElement rootElement;
        protected XmlElement animationElement;
        protected XmlElement sequenceElement;
        protected int maxFrame;
        protected List<AnimationNode> nodes;

        internal class FrameNode {
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FrameNode(XmlElement element) {
                Bootstrap.StartupHelper.EnsureInitialized();
                this.element = element;
            }

            // Fields
            private XmlElement element;
        }

        /// <summary>
        /// Holds a start frame, an end frame and a loop flag as given; nothing checks that
        /// StartFrame is at most EndFrame.
        /// </summary>
        internal class FrameSpan {
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FrameSpan(int startFrame, int endFrame, bool loop) {
                Bootstrap.StartupHelper.EnsureInitialized();
                this.StartFrame = startFrame;
                this.EndFrame = endFrame;
                this.Loop = loop;
            }

            // Fields
            public int StartFrame;
            public int EndFrame;
            public bool Loop;
        }

        internal class KeyTrack {
            internal enum TrackType {
                None = 0,
                Color = 1,
                Opacity = 2,
                Offset = 3,
                Rotate = 4,
                Skew = 5,
                Transform = 6,
                Zoom = 7
            }

            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyTrack(XmlElement element, TrackType type) {
                Bootstrap.StartupHelper.EnsureInitialized();
                this.frames = new List<FrameNode>();
                this.source = element;
                this.trackType = type;
                this.ReadIndex();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ReadIndex() {
                foreach (XmlNode node in this.source.ChildNodes) {
                    if (node.NodeType == XmlNodeType.Element) {
                        XmlElement element = node as XmlElement;
                        if (element.Name == StringTable.GetString2(444616)) {
                            foreach (XmlNode node2 in element.ChildNodes) {
                                // FirstChild is cast straight to XmlElement, so a text or comment
                                // node in that position throws InvalidCastException, which nothing
                                // in this class catches.
                                if (((node2.NodeType == XmlNodeType.Element) && node2.HasChildNodes) && ((XmlElement) node2.FirstChild).HasAttribute(StringTable.GetString2(444634))) {
                                    this.Index = Convert.ToInt32(((XmlElement) node2.FirstChild).GetAttribute(StringTable.GetString2(444634)));
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Fields
            private TrackType trackType;
            private XmlElement source;
            private List<FrameNode> frames;
            public int Index;
        }

        internal class AnimationNode {
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AnimationNode(XmlElement element, int order) {
                Bootstrap.StartupHelper.EnsureInitialized();
                // Order, Name and Repeat get defaults before Load runs so a partial load leaves
                // known values; Order is then replaced by order.
                this.Order = -1;
                this.Name = "";
                this.Repeat = -1;
                this.Tracks = new List<KeyTrack>();
                this.element = element;
                this.Order = order;
                this.Load();
                // Load must add at least one recognised track, otherwise ElementAt(0) throws
                // ArgumentOutOfRangeException and the node is never built.
                this.FirstIndex = (this.Tracks.ElementAt<KeyTrack>(0)).Index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetFirstIndexText() {
                // Reads Tracks[0].Index at call time rather than the FirstIndex copied in the
                // constructor; the two differ only if Index is changed afterwards.
                return this.Tracks[0].Index.ToString();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetRepeat(int repeat) {
                this.Repeat = repeat;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Load() {
                this.StartTime = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444646)));
                this.Name = this.element.GetAttribute(StringTable.GetString2(444666));
                this.Length = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444692)));
                // Repeat is overwritten only when the attribute exists, so an absent attribute
                // keeps the -1 default.
                if (this.element.HasAttribute(StringTable.GetString2(444722))) {
                    this.Repeat = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444722)));
                }
                // A type string that Enum.Parse rejects (unknown, empty or wrongly cased) is
                // swallowed, and Type keeps its default value of 0. A numeric string is also
                // accepted by Enum.Parse.
                try {
                    this.Type = (SyvoMex.nodeType) Enum.Parse(typeof(SyvoMex.nodeType), this.element.GetAttribute(StringTable.GetString2(444736)));
                } catch {
                }
                foreach (XmlNode node in this.element.ChildNodes) {
                    if (node.NodeType == XmlNodeType.Element) {
                        XmlElement child = node as XmlElement;
                        // Only children of elements with this one name become tracks, added in
                        // document order, so Tracks[0] is the first recognised track element.
                        if (child.Name == StringTable.GetString2(444756)) {
                            foreach (XmlNode trackNode in child.ChildNodes) {
                                if (trackNode.NodeType == XmlNodeType.Element) {
                                    string trackName;
                                    XmlElement trackElement = trackNode as XmlElement;
                                    if ((trackName = trackElement.Name) != null) {
                                        // The name-to-kind table is built once on first use and
                                        // kept in KeyCache.LookupTable01, so later nodes reuse it.
                                        if (KeyCache.LookupTable01 == null) {
                                            Dictionary<string, int> trackKinds = new Dictionary<string, int>(8);
                                            trackKinds.Add(StringTable.GetString2(444784), 0);
                                            trackKinds.Add(StringTable.GetString2(444798), 1);
                                            trackKinds.Add(StringTable.GetString2(444814), 2);
                                            trackKinds.Add(StringTable.GetString2(444842), 3);
                                            trackKinds.Add(StringTable.GetString2(444864), 4);
                                            trackKinds.Add(StringTable.GetString2(444890), 5);
                                            trackKinds.Add(StringTable.GetString2(444912), 6);
                                            trackKinds.Add(StringTable.GetString2(444940), 7);
                                            KeyCache.LookupTable01 = trackKinds;
                                        }
                                        int trackKind;
                                        // Element names missing from the table are skipped
                                        // silently and add no track.
                                        if (KeyCache.LookupTable01.TryGetValue(trackName, out trackKind)) {
                                            // Each table value selects one TrackType for the new
                                            // KeyTrack; the number stored in the table is not cast
                                            // to the enum, so the switch alone fixes which type
                                            // each name gets.
                                            switch (trackKind) {
                                                case 0:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.None));
                                                    break;

                                                case 1:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Color));
                                                    break;

                                                case 2:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Rotate));
                                                    break;

                                                case 3:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Opacity));
                                                    break;

                                                case 4:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Offset));
                                                    break;

                                                case 5:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Skew));
                                                    break;

                                                case 6:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Transform));
                                                    break;

                                                case 7:
                                                    this.Tracks.Add(new KeyTrack(trackElement, KeyTrack.TrackType.Zoom));
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Fields
            public int Order;
            public int FirstIndex;
            public int StartTime;
            public string Name;
            public int Length;
            public int Repeat;
            public SyvoMex.nodeType Type;
            public XmlElement element;
            public List<KeyTrack> Tracks;
        }
    }
}
