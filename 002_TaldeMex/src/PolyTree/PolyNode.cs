/*
 * A node in a tree of polygons. Each node owns a point list, join and end settings and a list of
 * children, and each child records its parent and its slot in that parent's list. That slot lets
 * GetFirstChild and GetNextSibling walk the tree depth-first, and hole status comes from the
 * node's depth rather than from a stored flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace PolyTree {
    using PolyTreeCache;
    using Numerics;

    internal class PolyNode {
        internal PolyNode Parent;
        internal List<SyvoMex.IntPoint> Polygon;
        internal int Index;
        internal SyvoMex.JoinType JoinType;
        internal SyvoMex.EndType EndType;
        internal List<PolyNode> Children;
        private bool isOpen;
        private bool ComputeIsHole() {
            bool b = true;
            // Flips once per ancestor, so the root reports true, its children false, its
            // grandchildren true again, and so on.
            for( var node = Parent; node != null; node = node.Parent ) b = !b;
            return b;
        }
        public int get_ChildCount()
        {
            return Children.Count;
        }
        public List<SyvoMex.IntPoint> get_Polygon() {
            return Polygon;
        }
        internal void AddChild( PolyNode child ) {
            var cnt = Children.Count;
            Children.Add( child );
            child.Parent = this;
            // Index must equal the child's slot in Parent.Children, because GetNextSibling uses it
            // to find the following entry.
            child.Index = cnt;
        }
        public PolyNode GetFirstChild()
        {
            if( Children.Count > 0 ) return Children[ 0 ]; else return GetNextSibling();
        }
        internal PolyNode GetNextSibling() {
            // At the last child the walk climbs to the parent's next sibling, which gives a
            // pre-order traversal; reaching the root returns null and ends the walk.
            if( Parent == null ) return null;
            else if( Index == Parent.Children.Count - 1 )
                return Parent.GetNextSibling();
            else return Parent.Children[ Index + 1 ];
        }
        public List<PolyNode> get_Children() {
            return Children;
        }
        public PolyNode get_Parent() {
            return Parent;
        }
        public bool get_IsHole() {
            return ComputeIsHole();
        }
        public bool get_IsOpen() {
            return isOpen;
        }
        public void set_IsOpen( bool value ) {
            isOpen = value;
        }
        public PolyNode() {
            Polygon = new List<SyvoMex.IntPoint>();
            Children = new List<PolyNode>();
        }
    }
}
