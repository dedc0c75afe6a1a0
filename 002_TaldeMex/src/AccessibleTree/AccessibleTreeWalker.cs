/*
 * Finds a named element in another window's accessibility tree. The constructor asks the native
 * accessibility API for the window's object, steps up to that object's parent, and searches
 * downward from there for a child whose name comes from the string table. It stores the match, or
 * null if there is none, in targetAccessible. The public helpers walk the same tree either by a
 * path of child indexes or by a depth-first name search, and both read children through
 * GetChildren.
 */
using System;
using System.Runtime.InteropServices;

namespace AccessibleTree
{
    internal class AccessibleTreeWalker
    {
        private IntPtr windowHandle;
        private Microsoft.Office.Core.IAccessible targetAccessible;

        public AccessibleTreeWalker(IntPtr handle)
        {
            windowHandle = handle;
            // The lookup runs once here, so targetAccessible reflects the tree as it was at
            // construction time.
            LocateTarget(handle, out targetAccessible);
        }

        /// <summary>
        /// Sizes the array from accChildCount and lets AccessibleChildren fill it from index 0; the
        /// count it actually returns is discarded.
        /// </summary>
        private Microsoft.Office.Core.IAccessible[] GetChildren(Microsoft.Office.Core.IAccessible parent)
        {
            Microsoft.Office.Core.IAccessible[] children = new Microsoft.Office.Core.IAccessible[parent.accChildCount];
            NativeAccessibility.NativeMethods.AccessibleChildren(parent, 0, parent.accChildCount, children, out int _);
            return children;
        }

        /// <summary>
        /// Each call takes the first index, moves to that child, and recurses with the rest of the
        /// path. For example, [2, 0] means child 2, then that child's child 0. An empty path
        /// returns parent itself, and an index past the child count throws.
        /// </summary>
        public Microsoft.Office.Core.IAccessible GetDescendantByPath(Microsoft.Office.Core.IAccessible parent, int[] path)
        {
            if (path.Length > 0)
            {
                Microsoft.Office.Core.IAccessible child = GetChildren(parent)[path[0]];
                // Builds a copy of the path without its first element for the recursive call.
                int[] childPath = new int[path.Length - 1];
                for (int i = 0; i < path.Length - 1; i++)
                {
                    childPath[i] = path[i + 1];
                }
                return GetDescendantByPath(child, childPath);
            }
            return parent;
        }

        /// <summary>
        /// Searches depth-first and pre-order: a child's own name is tested before its subtree. The
        /// first match in child order wins, and null means no node in the subtree matched.
        /// </summary>
        public Microsoft.Office.Core.IAccessible FindChildByName(Microsoft.Office.Core.IAccessible parent, string name)
        {
            Microsoft.Office.Core.IAccessible[] children = GetChildren(parent);
            foreach (Microsoft.Office.Core.IAccessible child in children)
            {
                // Any exception while reading a child skips that child and its whole subtree, and
                // the search goes on with the next sibling.
                try
                {
                    // The state value is discarded; if reading it throws, the child is skipped.
                    child.get_accState(System.Reflection.Missing.Value);
                    string childName = child[System.Reflection.Missing.Value];
                    if (childName == name)
                    {
                        return child;
                    }
                    if (child.accChildCount > 0)
                    {
                        Microsoft.Office.Core.IAccessible found = FindChildByName(child, name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        private void LocateTarget(IntPtr handle, out Microsoft.Office.Core.IAccessible target)
        {
            Guid iid = new Guid(1636251360u, 15421, 4559, 129, 12, 0, 170, 0, 56, 155, 113);
            Microsoft.Office.Core.IAccessible ppvObject = null;
            // This depends on the call filling ppvObject, because the next line reads accParent
            // from it.
            NativeAccessibility.NativeMethods.AccessibleObjectFromWindow(handle, -4, ref iid, ref ppvObject);
            // The search starts one level above the window's own object, so sibling elements are
            // searched as well.
            ppvObject = (Microsoft.Office.Core.IAccessible)ppvObject.accParent;
            target = null;
            target = FindChildByName(ppvObject, Resources3.StringTable.GetString2(117584));
        }
    }
}
