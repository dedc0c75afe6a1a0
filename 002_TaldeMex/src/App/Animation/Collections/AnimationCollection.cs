/*
 * Keeps an ordered list of CollapsiblePanel items on top of CollectionBase's untyped list, so
 * callers can add, insert, find, fetch and remove panels by position without casting.
 */
using App.Animation.Items;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace App.Animation.Collections;

internal class AnimationCollection : CollectionBase
{
    public void AddItem(CollapsiblePanel item)
    {
        List.Add(item);
    }

    public void RemoveItemAt(int index)
    {
        // Valid indexes run from 0 to Count - 1: with three items, index 3 or -1 throws before the
        // list is touched.
        if (index >= Count || index < 0)
        {
            throw new IndexOutOfRangeException(Resources3.StringTable.GetString2(333198));
        }
        List.RemoveAt(index);
    }

    public CollapsiblePanel GetItemAt(int index)
    {
        if (index >= Count || index < 0)
        {
            throw new IndexOutOfRangeException(Resources3.StringTable.GetString2(333198));
        }
        return (CollapsiblePanel)List[index];
    }

    public void InsertItemAt(int index, CollapsiblePanel item)
    {
        List.Insert(index, item);
    }

    public void CopyTo(Array array, int index)
    {
        List.CopyTo(array, index);
    }

    public int IndexOfItem(CollapsiblePanel item)
    {
        // Returns -1 when the panel is not in the list.
        return List.IndexOf(item);
    }
}
