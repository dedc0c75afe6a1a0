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
            Bootstrap.StartupHelper.EnsureInitialized();
            this.nodes = new List<AnimationNode>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ScanMaxFrame(XmlNode a) {
            // Any exception is swallowed, so maxFrame keeps the largest value found before the
            // failure (0 if none).
            try {
                // Text, comment and other non-element nodes are neither read nor descended into.
                if ((a != null) && (a.NodeType == XmlNodeType.Element)) {
                    XmlElement z = a as XmlElement;
                    // A missing attribute is skipped, but a value that Convert.ToInt32 cannot
                    // parse throws and the catch below ends the whole scan for this subtree; later
                    // siblings are not visited.
                    if (((z != null) && z.HasAttribute(StringTable.GetString2(65014))) && (this.maxFrame < Convert.ToInt32(z.GetAttribute(StringTable.GetString2(65014))))) {
                        this.maxFrame = Convert.ToInt32(z.GetAttribute(StringTable.GetString2(65014)));
                    }
                    if (a.HasChildNodes) {
                        foreach (XmlNode next in a.ChildNodes) {
                            this.ScanMaxFrame(next);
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
            public FrameNode(XmlElement a) {
                Bootstrap.StartupHelper.EnsureInitialized();
                this.element = a;
            }

            // Fields
            private XmlElement element;
        }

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
            public KeyTrack(XmlElement a, TrackType b) {
                Bootstrap.StartupHelper.EnsureInitialized();
                this.frames = new List<FrameNode>();
                this.source = a;
                this.trackType = b;
                // Index is read here once, from the element as it is at construction.
                this.ReadIndex();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ReadIndex() {
                // Index stays 0 when no matching child and attribute is found.
                foreach (XmlNode node in this.source.ChildNodes) {
                    if (node.NodeType == XmlNodeType.Element) {
                        XmlElement element = node as XmlElement;
                        if (element.Name == StringTable.GetString2(444616)) {
                            foreach (XmlNode node2 in element.ChildNodes) {
                                // Only the first child of each element is examined, and it is cast
                                // without a type check, so a text node in that position throws
                                // InvalidCastException out of the constructor.
                                if (((node2.NodeType == XmlNodeType.Element) && node2.HasChildNodes) && ((XmlElement) node2.FirstChild).HasAttribute(StringTable.GetString2(444634))) {
                                    this.Index = Convert.ToInt32(((XmlElement) node2.FirstChild).GetAttribute(StringTable.GetString2(444634)));
                                    // The first match inside one index element stops that inner
                                    // loop only; a later index element in the same source can
                                    // overwrite Index again.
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
            public AnimationNode(XmlElement a, int b) {
                Bootstrap.StartupHelper.EnsureInitialized();
                // Order, Name and Repeat get defaults before Load runs so a partial load leaves
                // known values; Order is then replaced by b.
                this.Order = -1;
                this.Name = "";
                this.Repeat = -1;
                this.Tracks = new List<KeyTrack>();
                this.element = a;
                this.Order = b;
                this.Load();
                // Throws if Load added no recognised track element, so every AnimationNode ends up
                // with at least one track; FirstIndex is the first track's Index.
                this.FirstIndex = (this.Tracks.ElementAt<KeyTrack>(0)).Index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetFirstIndexText() {
                // Reads the first track again rather than FirstIndex, so it reflects later changes
                // to Tracks; it throws on an empty list.
                return this.Tracks[0].Index.ToString();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetRepeat(int a) {
                this.Repeat = a;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Load() {
                // A missing attribute gives an empty string, which makes Convert.ToInt32 throw;
                // start time and length are therefore required, while name may be empty.
                this.StartTime = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444646)));
                this.Name = this.element.GetAttribute(StringTable.GetString2(444666));
                this.Length = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444692)));
                // Repeat is read only when present, otherwise it stays -1 from the constructor.
                if (this.element.HasAttribute(StringTable.GetString2(444722))) {
                    this.Repeat = Convert.ToInt32(this.element.GetAttribute(StringTable.GetString2(444722)));
                }
                // An unknown or missing type name leaves Type at its default value rather than
                // failing the load.
                try {
                    this.Type = (SyvoMex.nodeType) Enum.Parse(typeof(SyvoMex.nodeType), this.element.GetAttribute(StringTable.GetString2(444736)));
                } catch {
                }
                foreach (XmlNode node in this.element.ChildNodes) {
                    if (node.NodeType == XmlNodeType.Element) {
                        XmlElement child = node as XmlElement;
                        if (child.Name == StringTable.GetString2(444756)) {
                            foreach (XmlNode node2 in child.ChildNodes) {
                                if (node2.NodeType == XmlNodeType.Element) {
                                    string modifiers;
                                    XmlElement element2 = node2 as XmlElement;
                                    if ((modifiers = element2.Name) != null) {
                                        // The name-to-number table is built once on first use and
                                        // shared through KeyCache; this check is not locked.
                                        if (KeyCache.LookupTable01 == null) {
                                            Dictionary<string, int> dictionary1 = new Dictionary<string, int>(8);
                                            dictionary1.Add(StringTable.GetString2(444784), 0);
                                            dictionary1.Add(StringTable.GetString2(444798), 1);
                                            dictionary1.Add(StringTable.GetString2(444814), 2);
                                            dictionary1.Add(StringTable.GetString2(444842), 3);
                                            dictionary1.Add(StringTable.GetString2(444864), 4);
                                            dictionary1.Add(StringTable.GetString2(444890), 5);
                                            dictionary1.Add(StringTable.GetString2(444912), 6);
                                            dictionary1.Add(StringTable.GetString2(444940), 7);
                                            KeyCache.LookupTable01 = dictionary1;
                                        }
                                        int num2;
                                        // Element names not in the table, and name casing that
                                        // differs, are skipped silently without adding a track.
                                        if (KeyCache.LookupTable01.TryGetValue(modifiers, out num2)) {
                                            switch (num2) {
                                                case 0:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.None));
                                                    break;

                                                case 1:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Color));
                                                    break;

                                                // The numbers from the table do not match the enum
                                                // values: 2 maps to Rotate and 3 and 4 to Opacity
                                                // and Offset, so the mapping is by this switch, not
                                                // by casting the number.
                                                case 2:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Rotate));
                                                    break;

                                                case 3:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Opacity));
                                                    break;

                                                case 4:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Offset));
                                                    break;

                                                case 5:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Skew));
                                                    break;

                                                case 6:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Transform));
                                                    break;

                                                case 7:
                                                    this.Tracks.Add(new KeyTrack(element2, KeyTrack.TrackType.Zoom));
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
