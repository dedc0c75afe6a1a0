/*
 * The root of a polygon tree. It adds a second list, ChildrenCache, alongside the inherited
 * Children. ClearChildren empties both lists, and the finalizer calls it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SyvoMex;

namespace PolyTreeCache {
    internal class PolyTree : global::PolyTree.PolyNode {
        internal List<global::PolyTree.PolyNode> ChildrenCache;
        ~PolyTree() { ClearChildren(); }
        public void ClearChildren()
        {
            for( int i = 0; i < ChildrenCache.Count; ++i ) ChildrenCache[ i ] = null;
            ChildrenCache.Clear();

            Children.Clear();
        }
        public global::PolyTree.PolyNode FirstChildOrNull() {
            if( Children.Count > 0 ) return Children[ 0 ];
            else return null;
        }
        public int get_ActiveChildCount()
        {
            var result = ChildrenCache.Count;
            // The count is one less than the cache size when the first inherited child is a
            // different object from the first cached node; a cache of 3 with a mismatched head
            // reports 2, and an empty cache reports 0.
            if( result > 0 && ( object )Children[ 0 ] != ( object )ChildrenCache[ 0 ] ) result--;
            return result;
        }
        public PolyTree() //构造函数
        {
            ChildrenCache = new List<global::PolyTree.PolyNode>();
        }
    }
}
