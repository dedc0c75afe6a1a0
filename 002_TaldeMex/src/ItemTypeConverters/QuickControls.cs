#define HORIZONTAL
#define VERTICAL
#define GROUPBUTTON
#define PICTUREBUTTON
#define HTTPGET
#define CHECKBOX
#define CHECKBOXALIGN
#define CHECKBOXGROUP
#define TEXTBOX
#if NO_XML
#undef NO_XML
#endif
#if NO_WEB
#undef NO_WEB
#endif

using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

#if (!NO_XML)
#endif

using SyvoMex;
using Galleries;
using ListItems;

namespace ItemTypeConverters
{
    #region QuickUtilities 
    /// <summary>
    /// This class defines a type converter that returns a instance descriptor that will make it 
    /// serialize to Code DOM with the item's parameterless constructor.
    /// </summary>
    internal class ItemTypeConverter : TypeConverter
    {
        /// <summary>
        /// Indicates whether the current object can be converted to the specified type. Overridden to mark the current object can be converted to instance descriptors.
        /// </summary>
        /// <param name="context">Information about the context of a component.</param>
        /// <param name="type">A Type that represents the type you wish to convert to.</param>
        /// <returns>true if the current instance can be converted to the indicated type; otherwise, false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, type);
        }
        /// <summary>
        /// Converts the specified value to the indicated type. Overridden for when the destination type is an instance descriptor to return instance descriptors.
        /// </summary>
        /// <param name="context">Information about the context of a component.</param>
        /// <param name="culture">The CultureInfo being used.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="type">The Type to convert the value parameter to.</param>
        /// <returns> An Object representing the converted value if successful and of the specified type.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
        {
            if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is TagListItem)
            {
                System.Reflection.ConstructorInfo constructor = typeof(TagListItem).GetConstructor(new Type[]{});
                if (constructor != null)
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, null, false);
            }
            return base.ConvertTo(context, culture, value, type);
        }
    }
    #endregion
}

namespace ValueTypeConverters
{
    /// <summary>
    /// This class defines a type converter that returns a instance descriptor for convertible values
    /// so they serialize to Code DOM with their parameterless constructor.
    /// </summary>
    internal class ConvertibleValueTypeConverter : TypeConverter
    {
        /// <summary>
        /// Indicates whether the current object can be converted to the specified type. Overridden to mark the current object can be converted to instance descriptors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, type);
        }
        /// <summary>
        /// Converts the specified value to the indicated type. Overridden for when the destination type is an instance descriptor to return instance descriptors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
        {
            if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is ConvertibleValue)
            {
                System.Reflection.ConstructorInfo constructor = typeof(ConvertibleValue).GetConstructor(new Type[]{});
                if (constructor != null)
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, null, false);
            }
            return base.ConvertTo(context, culture, value, type);
        }
    }
}

namespace ItemCollections
{
    #region "ItemCollection"
    /// <summary>
    /// This class defines a custom collection of TagListItems
    /// </summary>
    internal class ItemCollection : CollectionBase
    {
        #region Locals
        private ItemChangedHandler mChangedHandler;
        private AnimationGallery mParent;
        private bool mUserData;
        #endregion

        #region Events
        /// <summary>
        /// Subscribes a handler that is called when the collection changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddChangedHandler(ItemChangedHandler value)
        {
            ItemChangedHandler ChangedHandler = mChangedHandler;
            ItemChangedHandler previous;
            do
            {
                previous = ChangedHandler;
                ItemChangedHandler combined = (ItemChangedHandler)System.Delegate.Combine(previous, value);
                ChangedHandler = System.Threading.Interlocked.CompareExchange(ref mChangedHandler, combined, previous);
            } while ((object)ChangedHandler != (object)previous);
        }
        /// <summary>
        /// Unsubscribes a handler that is called when the collection changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveChangedHandler(ItemChangedHandler value)
        {
            ItemChangedHandler ChangedHandler = mChangedHandler;
            ItemChangedHandler previous;
            do
            {
                previous = ChangedHandler;
                ItemChangedHandler remaining = (ItemChangedHandler)System.Delegate.Remove(previous, value);
                ChangedHandler = System.Threading.Interlocked.CompareExchange(ref mChangedHandler, remaining, previous);
            } while ((object)ChangedHandler != (object)previous);
        }
        /// <summary>
        /// This method is raised when an item of the collection changes.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CollectionChanged(object sender, ItemChangedEventArgs e)
        {
            AnimationGallery.WriteTrace(Resources3.StringTable.GetString2(346814));
            if (mChangedHandler != null && !mUserData)
                mChangedHandler.Invoke(sender, e);
        }
        #endregion

        #region "Add Methods"
        /// <summary>
        /// This method is raised when the collection is cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClear()
        {
            foreach (TagListItem item in List)
                item.RemoveChangedHandler(new ItemChangedHandler(CollectionChanged));
            if (mChangedHandler != null)
                mChangedHandler.Invoke(this, new ItemChangedEventArgs(SyvoMex.ChangedTypes.ItemCollectionChanged, null, null, null));
        }
        /// <summary>
        /// Creates a new ItemCollection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemCollection(AnimationGallery parent)
            : base()
        {
            this.mParent = parent;
        }
        /// <summary>
        /// Gets or sets a extra user information.
        /// </summary>
        [Browsable(false),
        Description("Extra user information."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UserData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.mUserData; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.mUserData = value; }
        }
        [Browsable(false),
        Description("Parent"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnimationGallery Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.mParent; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mParent = value;
                foreach (TagListItem tagItem in this.List)tagItem.Parent = this.mParent;
            }
        }
        /// <summary>
        /// Gets or sets a TagListItem in the collection.
        /// </summary>
        [Browsable(true),
        Description("Item Collection"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TagListItem this[int index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (TagListItem)this.List[index]; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.List[index] = value; }
        }
        /// <summary>
        /// Gets the selected TagListItems in the collection.
        /// </summary>
        [Browsable(false),
        Description("Selected Items Array"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TagListItem> SelectedItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<TagListItem> qitemsItems = new List<TagListItem>();
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Selected)
                        qitemsItems.Add(this[i]);
                }
                return qitemsItems;
            }
        }
        /// <summary>
        /// Gets the first selected TagListItem, or null if none is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TagListItem GetFirstSelected()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Selected)
                    return this[i];
            }
            return null;
        }
        /// <summary>
        /// Selects the specified item, unselecting the items before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectItem(TagListItem item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == item)
                {
                    this[i].Selected = true;
                    return;
                }
                this[i].Selected = false;
            }
        }
        /// <summary>
        /// Gets the index of the first selected item, or -1 if none is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetSelectedIndex()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Selected)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Selects the item at the specified index, unselecting the items before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectIndex(int index)
        {
            for (int i = 0; i < Count; i++)
            {
                if (i == index)
                {
                    this[i].Selected = true;
                    return;
                }
                this[i].Selected = false;
            }
        }
        /// <summary>
        /// Gets the TagListItems whose first text item is checked.
        /// </summary>
        [Browsable(false),
        Description("Checked Items Array"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TagListItem> CheckedItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<TagListItem> qitemsItems = new List<TagListItem>();
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].SubItems.Count > 0 && this[i].SubItems[0].Checked)
                        qitemsItems.Add(this[i]);
                }
                return qitemsItems;
            }
        }
        /// <summary>
        /// Gets the indices of the selected TagListItems in the collection.
        /// </summary>
        [Browsable(false),
        Description("Selected Items Array Of Indicies"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList SelectedIndices
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                ArrayList ilISelected = new ArrayList();
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Selected)
                        ilISelected.Add(i);
                }
                return ilISelected;
            }
        }
        /// <summary>
        /// Adds several elements to the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddRange(TagListItem[] items)
        {
            int i;
            bool lockTaken = false;
            object syncRoot=null;
            try
            {
                System.Threading.Monitor.Enter(syncRoot = this.List.SyncRoot, ref lockTaken);
                for (i = 0; i < items.Length; i++)
                    AddItem(items[i]);
            }
            finally { if (lockTaken) System.Threading.Monitor.Exit(syncRoot); }
        }
        /// <summary>
        /// Adds a TagListItem.
        /// </summary>
        /// <param name="Text">The value of the object's Text property.</param>
        /// <returns>The new TagListItem.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TagListItem AddWithText(string Text)
        {
            return this.InsertWithText(-1, Text);
        }
        /// <summary>
        /// Adds a TagListItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddItem(TagListItem item)
        {
            return this.InsertItem(-1, item);
        }
        /// <summary>
        /// Inserts a TagListItem at a specified index location.
        /// </summary>
        /// <param name="index">The location in the collection to insert the element.</param>
        /// <param name="Text">The value of the object's Text property.</param>
        /// <returns>The new TagListItem.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TagListItem InsertWithText(int index, string Text)
        {
            TagListItem item = new TagListItem(Parent); 
            item.SubItems[0].Text = Text;
            index = InsertItem(index, item);
            return item;
        }
        /// <summary>
        /// Inserts a TagListItem at a specified index location.
        /// </summary>
        /// <param name="index">The location in the collection to insert the element.</param>
        /// <param name="item">TagListItem</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int InsertItem(int index, TagListItem item)
        {
            ///subscribe to any change events
            item.Parent = Parent;
            item.AddChangedHandler(new ItemChangedHandler(CollectionChanged));
            if (index < 0)
                index = List.Add(item);
            else List.Insert(index, item);
            if (mChangedHandler != null)
                mChangedHandler.Invoke(this, new ItemChangedEventArgs(SyvoMex.ChangedTypes.ItemCollectionChanged, null, null, null));
            return index;
        }
        /// <summary>
        /// Removes the element at a specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove(int index)
        {
            if (index >= Count || index < 0) return;
            this[index].RemoveChangedHandler(new ItemChangedHandler(CollectionChanged));
            List.RemoveAt(index);
            if (mChangedHandler != null)
                mChangedHandler.Invoke(this, new ItemChangedEventArgs(SyvoMex.ChangedTypes.ItemCollectionChanged, null, null, null));

        }
        /// <summary>
        /// Removes a TagListItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveItem(TagListItem item)
        {
            List.Remove(item);
            item.RemoveChangedHandler(new ItemChangedHandler(CollectionChanged));
            if (mChangedHandler != null)
                mChangedHandler.Invoke(this, new ItemChangedEventArgs(SyvoMex.ChangedTypes.ItemCollectionChanged, null, null, null));
        }
        /// <summary>
        /// Sets all items to unselected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearSelection()
        {
            for (int i = 0; i < this.List.Count; i++)
                this[i].Selected = false;
        }
        /// <summary>
        /// Sets all items to unselected except for the one specified. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearSelectionExcept(TagListItem item)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                TagListItem qitem = this[i];
                if (qitem != item)
                    qitem.Selected = false;
            }
        }
        #endregion

        #region Lookup Methods
        /// <summary>
        /// Searches for an item that matches the string specified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindIndexByText(int start, int column, string s)
        {
            if (start < 0 || start > Count)
                start = 0;
            for (int index = start; index < Count; index++)
            {
                if (s == this[index].SubItems[column].Text)
                    return index;
            }
            return -1;
        }
        /// <summary>
        /// Finds the index of the next selected item after the specified index
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindNextSelected(int i)
        {
            if (i < 0 || i > Count)
                i = -1;
            for (int index = i + 1; index < Count; index++)
            {
                if (this[index].Selected)
                    return index;
            }
            return -1;
        }
        /// <summary>
        /// Finds the index of the specified element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOfItem(TagListItem item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (item == this[i]) return i;
            }
            return -1;
        }
        #endregion
    }
    #endregion
}

namespace HorizontalScrollBars
{
    #region "Focusable HScrollBar"

    /// <summary>
    /// A horizontal scroll bar that passes focus on to its parent and only applies changed values.
    /// </summary>
    internal class FocusableHorizontalScrollBar : HScrollBar
    {
        /// <summary>
        /// Constructor for the scroll bar class
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FocusableHorizontalScrollBar()
            : base()
        {
            base.TabStop = false;
            base.GotFocus += new EventHandler(OnGotFocus);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnGotFocus(object sender, EventArgs e)
        {
            this.Parent.Focus();
        }
        #region IHScrollBar
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTop(int value) { if (base.Top != value) base.Top = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLeft(int value) { if (value != base.Left) base.Left = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetVisibleWidth()
        {
            if (!Visible) return 0;
            return base.Width;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetWidth(int value)
        {
            if (base.Width != value)
                base.Width = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetVisibleHeight()
        {
            if (!Visible) return 0;
            return base.Height;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetHeight(int value)
        {
            if (base.Height != value)
                base.Height = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVisible(bool value) { if (base.Visible != value) base.Visible = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSmallChange(int value) { if (base.SmallChange != value) base.SmallChange = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLargeChange(int value) { if (base.LargeChange != value) base.LargeChange = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMaximum(int value) { if (base.Maximum != value) base.Maximum = value; }
        #endregion
    }
    #endregion
}

namespace VerticalScrollBars
{
    #region "Focusable VScrollBar"
    /// <summary>
    /// A vertical scroll bar that passes focus on to its parent and only applies changed values.
    /// </summary>
    internal class FocusableVerticalScrollBar : VScrollBar
    {
        /// <summary>
        /// Constructor for the scroll bar class
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FocusableVerticalScrollBar()
            : base()
        {
            base.TabStop = false;
            base.GotFocus += new EventHandler(OnGotFocus);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnGotFocus(object sender, EventArgs e)
        {
            this.Parent.Focus();
        }

        #region IVScrollBar
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTop(int value) { if (base.Top != value) base.Top = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLeft(int value) { if (value != base.Left) base.Left = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetVisibleWidth()
        {
            if (!Visible) return 0;
            return base.Width;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetWidth(int value)
        {
            if (base.Width != value)
                base.Width = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetVisibleHeight()
        {
            if (!Visible) return 0;
            return base.Height;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetHeight(int value)
        {
            if (base.Height != value)
                base.Height = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetVisible(bool value) { if (base.Visible != value) base.Visible = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSmallChange(int value) { if (base.SmallChange != value) base.SmallChange = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLargeChange(int value) { if (base.LargeChange != value) base.LargeChange = value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMaximum(int value) { if (base.Maximum != value) base.Maximum = value; }
        #endregion
    }
    #endregion
}
