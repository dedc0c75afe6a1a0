/*
 * A WinForms user control that pairs a main control with a small drop-down button, and shows a
 * pop-up panel of stacked child buttons or numeric up-down fields when that button is clicked, or
 * hovered if enabled. ChildControlCollection keeps the children in a growable array, adds them to
 * the shared controlPanel, and keeps a running width and height. LayoutChildren reads that size to
 * set the panel size and to place each child from top to bottom. UpdateLayout fits the main
 * control and the drop-down button inside the control's padding; it runs on every size change and
 * from most layout setters. DropDownButtonClick places the pop-up against the screen working area,
 * raises the opening and opened callbacks, and child clicks are passed on through itemClicked or
 * childClicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Controls2;
using App.Dropdown;
using App.Images;
using ButtonControls2;
using Controls2;
using Layout;
using NativeAccessibility;
using Resources3;
using DropDownHosts;

namespace PocketSplitButton
{
	internal partial class SplitButton2 : UserControl, DropDownControls2.IDropDownControl
	{
		/// <summary>
		/// Array-backed list of the pop-up's child controls: slots from 0 to count-1 are live, and
		/// later slots are null. Width and Height are a size estimate for the pop-up content that
		/// owner.LayoutChildren reads. AddItem, Add, Remove, RemoveAt and Clear also change
		/// owner.ControlPanel and re-run the layout. Insert and the indexer setter only change the
		/// array.
		/// </summary>
		internal class ChildControlCollection : IList<Control>, ICollection<Control>, IEnumerable<Control>, IEnumerable
		{
			/// <summary>
			/// Shared zero-length array, so an empty collection allocates nothing; Capacity falls
			/// back to it when set to 0.
			/// </summary>
			private static readonly Control[] EmptyItems = new Control[0];

			private Control[] items;

			private int count;

			private SplitButton2 owner;

			/// <summary>
			/// Each AddItem or Add overwrites this with the newest control's width plus the left
			/// and right padding; only RecalculateSize takes the widest child.
			/// </summary>
			private int width;

			/// <summary>
			/// Top plus bottom padding, plus every child height, plus one childSpacing between each
			/// pair of neighbours; it is 0 when the collection is empty.
			/// </summary>
			private int height;

			public ChildControlCollection(SplitButton2 owner)
			{
				this.items = ChildControlCollection.EmptyItems;
				this.owner = owner;
			}

			public int Width
			{
				get
				{
					return this.width;
				}
				set
				{
					this.width = value;
				}
			}

			public int Height
			{
				get
				{
					return this.height;
				}
				set
				{
					this.height = value;
				}
			}

			public int Count
			{
				get
				{
					return this.count;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Reallocates to exactly the requested length and copies the live items. A value below
			/// count throws. A value equal to count passes the check, so 0 can only be reached when
			/// the collection is empty and then selects EmptyItems.
			/// </summary>
			private int Capacity
			{
				get
				{
					return this.items.Length;
				}
				set
				{
					if (value != this.items.Length)
					{
						if (value < this.count)
						{
							throw new ArgumentOutOfRangeException(StringTable.GetString2(343490), StringTable.GetString2(343510));
						}
						if (value > 0)
						{
							Control[] array = new Control[value];
							if (this.count > 0)
							{
								Array.Copy(this.items, 0, array, 0, this.count);
							}
							this.items = array;
							return;
						}
						this.items = ChildControlCollection.EmptyItems;
					}
				}
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public virtual Control this[int index]
			{
				// Bounds are checked against count, not against the array length, so spare
				// capacity slots can never be read.
				get
				{
					if (index < 0 || index >= this.count)
					{
						throw new ArgumentOutOfRangeException(StringTable.GetString2(74678), StringTable.GetString2(343614));
					}
					return this.items[index];
				}
				// Only replaces the array slot: the old control stays on ControlPanel and the new
				// one is not added, and Width and Height are unchanged.
				set
				{
					if (index < 0 || index >= this.count)
					{
						throw new ArgumentOutOfRangeException(StringTable.GetString2(74678), StringTable.GetString2(343614));
					}
					this.items[index] = value;
				}
			}

			/// <summary>
			/// Builds a child from text and tag according to owner.ControlKind, puts it on
			/// ControlPanel, and grows Height. Example: with padding 3 top and bottom, spacing 2
			/// and ChildHeight 20, a button is 14 high. The first button makes Height 6+14=20, and
			/// a second makes it 20+2+14=36. For a ControlKind other than the two handled, no
			/// control is added, but the padding or spacing is still counted.
			/// </summary>
			public void AddItem(string text, object tag = null)
			{
				// EnsureCapacity grows the array to exactly count+1, so every append beyond the
				// current capacity copies the whole array.
				if (this.count == this.items.Length)
				{
					this.EnsureCapacity(this.count + 1);
				}
				int itemWidth = 0;
				Padding padding = this.owner.ChildPadding;
				// The first child adds the top and bottom padding, and each later child adds the
				// spacing above it; this matches the placement done in LayoutChildren.
				this.height += (this.count == 0) ? (padding.Top + padding.Bottom) : this.owner.childSpacing;
				if (this.owner.ControlKind == ControlType.Button)
				{
					Button button = new Button();
					button.Text = text;
					// Buttons span the owner's width minus the horizontal padding. Their height is
					// ChildHeight minus the vertical padding, so ChildHeight includes that
					// padding.
					button.Size = new Size(this.owner.Width - padding.Left - padding.Right, this.owner.ChildHeight - padding.Top - padding.Bottom);
					button.FlatStyle = FlatStyle.Flat;
					button.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
					button.FlatAppearance.MouseOverBackColor = this.owner.ChildHoverColor;
					// The colours are read once here, so changing ChildHoverColor,
					// ChildPressedColor, ChildForeColor or ChildBackColor later does not restyle
					// buttons already made.
					button.FlatAppearance.MouseDownBackColor = this.owner.childPressedColor;
					button.ForeColor = this.owner.childForeColor;
					button.BackColor = this.owner.ChildBackColor;
					// The border is turned off here; DropDownButtonClick applies ChildBordWidth
					// and ChildBordColor to every child button each time the pop-up opens.
					button.FlatAppearance.BorderSize = 0;
					button.FlatAppearance.BorderColor = button.BackColor;
					button.Tag = tag;
					itemWidth += button.Width;
					// HandleChildItemClick reports this button's Text and casts its Tag to string,
					// so the tag passed in must be null or a string.
					button.Click += this.owner.HandleChildItemClick;
					this.owner.ControlPanel.Controls.Add(button);
					// The array slot is written before count is raised, so the new item lands at
					// the old count.
					this.items[this.count++] = button;
					this.height += button.Height;
				}
				else if (this.owner.ControlKind == ControlType.ComboBox)
				{
					NumericUpDown2 numericUpDown = new NumericUpDown2();
					numericUpDown.BoundControl = null;
					numericUpDown.LayoutType = NumericUpDown2.LayoutKind.One;
					numericUpDown.DecimalPlaces = 2;
					numericUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
					numericUpDown.TextColor = Color.FromArgb(40, 40, 40);
					numericUpDown.ShowUnit = false;
					numericUpDown.SetHideSelection(true);
					numericUpDown.ImeMode = ImeMode.Disable;
					numericUpDown.StepSize = 1f;
					numericUpDown.ValueType = NumericTextBox.InputType.Single;
					numericUpDown.Margin = new Padding(1);
					numericUpDown.MaximumValue = 99.0;
					numericUpDown.SetMaxLength(32767);
					numericUpDown.MinimumValue = 1.0;
					numericUpDown.MinimumSize = new Size(0, 18);
					numericUpDown.MixedState = false;
					numericUpDown.SetMultiline(true);
					numericUpDown.Name = StringTable.GetString2(154472);
					numericUpDown.TabIndex = 101;
					numericUpDown.Tag = tag;
					numericUpDown.Text = text;
					numericUpDown.SetTextAlign(HorizontalAlignment.Left);
					// Value changes go through OnChildClicked to the childClicked subscribers,
					// with the numeric control as sender.
					numericUpDown.AddValueChangedHandler(new EventHandler(this.owner.OnChildClicked));
					// Unlike buttons, numeric fields use ChildWidth and the full ChildHeight,
					// without subtracting padding.
					numericUpDown.Size = new Size(this.owner.ChildWidth, this.owner.ChildHeight);
					itemWidth = numericUpDown.Width;
					this.owner.ControlPanel.Controls.Add(numericUpDown);
					this.items[this.count++] = numericUpDown;
					this.height += numericUpDown.Height;
				}
				// Overwritten rather than widened, so the width describes only the most recent
				// child.
				this.width = padding.Left + itemWidth + padding.Right;
				this.owner.LayoutChildren();
			}

			/// <summary>
			/// Appends a ready-made control at its current size, with the same height accounting as
			/// AddItem. Layout is suspended around the panel insertion and LayoutChildren, so the
			/// panel lays out once when it resumes.
			/// </summary>
			public void Add(Control control)
			{
				if (this.count == this.items.Length)
				{
					this.EnsureCapacity(this.count + 1);
				}
				Padding padding = this.owner.ChildPadding;
				this.width = control.Width + padding.Left + padding.Right;
				this.height += (this.count == 0) ? (padding.Top + padding.Bottom) : this.owner.childSpacing;
				this.height += control.Height;
				this.items[this.count++] = control;
				this.owner.ControlPanel.SuspendLayout();
				this.owner.ControlPanel.Controls.Add(control);
				this.owner.LayoutChildren();
				this.owner.ControlPanel.ResumeLayout();
			}

			/// <summary>
			/// Does nothing when the collection is already empty. Otherwise it nulls the live slots
			/// but keeps the array capacity, resets only Height, and Width keeps its last value.
			/// ControlPanel.Controls.Clear removes every control on the panel, including any that
			/// were added to it directly.
			/// </summary>
			public void Clear()
			{
				if (this.count > 0)
				{
					Array.Clear(this.items, 0, this.count);
					this.count = 0;
					this.height = 0;
					this.owner.ControlPanel.SuspendLayout();
					this.owner.ControlPanel.Controls.Clear();
					this.owner.LayoutChildren();
					this.owner.ControlPanel.ResumeLayout();
				}
			}

			public bool Contains(Control control)
			{
				return this.IndexOf(control) != -1;
			}

			public void CopyTo(Control[] array, int arrayIndex)
			{
				Array.Copy(this.items, 0, array, arrayIndex, this.count);
			}

			public int IndexOf(Control control)
			{
				// Searches only the live slots with the default equality comparer and returns -1
				// when the control is not found.
				return Array.IndexOf<Control>(this.items, control, 0, this.count);
			}

			/// <summary>
			/// An index equal to count appends. Items from index onward shift right by one. The
			/// control is not added to ControlPanel, and neither the size nor the layout is
			/// updated.
			/// </summary>
			public void Insert(int index, Control control)
			{
				if (index < 0 || index > this.count)
				{
					throw new ArgumentOutOfRangeException(StringTable.GetString2(74678), StringTable.GetString2(343706));
				}
				if (this.count == this.items.Length)
				{
					this.EnsureCapacity(this.count + 1);
				}
				if (index < this.count)
				{
					Array.Copy(this.items, index, this.items, index + 1, this.count - index);
				}
				this.items[index] = control;
				this.count++;
			}

			/// <summary>
			/// Returns false when the control is not in the list. RemoveAt already takes the
			/// control off ControlPanel before the next panel removal runs.
			/// </summary>
			public bool Remove(Control control)
			{
				int index = this.IndexOf(control);
				if (index < 0 || index >= this.count)
				{
					return false;
				}
				this.RemoveAt(index);
				this.owner.ControlPanel.Controls.Remove(control);
				return true;
			}

			/// <summary>
			/// count is lowered first, so count-index is the number of items after the removed
			/// slot. Example: with 4 items, removing index 1 makes count 3, copies slots 2 and 3
			/// into slots 1 and 2, and then nulls slot 3.
			/// </summary>
			public void RemoveAt(int index)
			{
				if (index < 0 || index >= this.count)
				{
					throw new ArgumentOutOfRangeException(StringTable.GetString2(74678), StringTable.GetString2(343614));
				}
				this.count--;
				this.owner.ControlPanel.Controls.Remove(this.items[index]);
				if (index < this.count)
				{
					Array.Copy(this.items, index + 1, this.items, index, this.count - index);
				}
				// Clears the now-unused last slot so that the array stops referring to the moved
				// item.
				this.items[this.count] = null;
				// Left empty, the height is 0 as after Clear: Add counts the padding for a first item.
				if (this.count > 0)
				{
					// The size is rebuilt from the children that remain, so Width becomes the
					// widest remaining child instead of the last one added.
					this.RecalculateSize();
				}
				else
				{
					this.height = 0;
				}
				this.owner.ControlPanel.SuspendLayout();
				this.owner.LayoutChildren();
				this.owner.ControlPanel.ResumeLayout();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				for (int i = 0; i < this.count; i++)
				{
					yield return this.items[i];
				}
			}

			/// <summary>
			/// A plain iterator over the live slots with no version check, so changing the
			/// collection during a foreach is not detected.
			/// </summary>
			public IEnumerator<Control> GetEnumerator()
			{
				for (int i = 0; i < this.count; i++)
				{
					yield return this.items[i];
				}
			}

			/// <summary>
			/// Starting from the current length and raising it to min always yields exactly min, so
			/// capacity grows one slot at a time.
			/// </summary>
			private void EnsureCapacity(int min)
			{
				if (this.items.Length < min)
				{
					int newCapacity = this.items.Length;
					if (newCapacity < min)
					{
						newCapacity = min;
					}
					this.Capacity = newCapacity;
				}
			}

			/// <summary>
			/// Rebuilds Width as the widest child plus the horizontal padding, and Height as
			/// described on the field. Example: with padding 2 on every side, spacing 2, and
			/// children 50×14 and 60×14, the width is max(4, 54, 64) = 64. The height is 4 + (14+2)
			/// + (14+2) - 2 = 34.
			/// </summary>
			internal void RecalculateSize()
			{
				Padding padding = this.owner.ChildPadding;
				int newWidth = padding.Left + padding.Right;
				int newHeight = padding.Top + padding.Bottom;
				for (int i = 0; i < this.count; i++)
				{
					Control control = this.items[i];
					int controlWidth = control.Width + padding.Left + padding.Right;
					newWidth = (newWidth > controlWidth) ? newWidth : controlWidth;
					newHeight += control.Height + this.owner.childSpacing;
				}
				if (this.count > 0)
				{
					// Removes the spacing that the loop added after the last child.
					newHeight -= this.owner.childSpacing;
				}
				this.width = newWidth;
				this.height = newHeight;
			}
		}

		/// <summary>
		/// Receives the clicked button's Text and its Tag cast to string.
		/// </summary>
		public delegate void ItemClickHandler(string str, string id);

		/// <summary>
		/// These add/remove pairs are the subscription points for the private delegate fields;
		/// there are no event declarations.
		/// </summary>
		public void AddItemClicked(ItemClickHandler handler)
		{
			this.itemClicked += handler;
		}

		public void RemoveItemClicked(ItemClickHandler handler)
		{
			this.itemClicked -= handler;
		}

		public void AddChildClicked(EventHandler handler)
		{
			this.childClicked += handler;
		}

		public void RemoveChildClicked(EventHandler handler)
		{
			this.childClicked -= handler;
		}

		public void AddDropDownOpenedHandler(EventHandler handler)
		{
			this.dropDownOpened += handler;
		}

		public void RemoveDropDownOpenedHandler(EventHandler handler)
		{
			this.dropDownOpened -= handler;
		}

		public void AddDropDownOpeningHandler(EventHandler handler)
		{
			this.dropDownOpening += handler;
		}

		public void RemoveDropDownOpeningHandler(EventHandler handler)
		{
			this.dropDownOpening -= handler;
		}

		[Description("获取按钮集合")]
		[Category("PocketSplitButton")]
		public SplitButton2.ChildControlCollection Items
		{
			get
			{
				return this.items;
			}
		}

		[Description("获取或设置下拉按钮背景图片")]
		[Category("PocketSplitButton")]
		public Bitmap DropDownButtonImage
		{
			get
			{
				return this.dropDownButtonImage;
			}
			set
			{
				this.dropDownButtonImage = value;
				// Only BackgroundImage is replaced; the button's other state images stay as they
				// are.
				this.DropDownButton.BackgroundImage = this.dropDownButtonImage;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取下拉显示")]
		public Panel ControlPanel
		{
			get
			{
				return this.controlPanel;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取下拉按钮")]
		public StatefulButton DropDownButton
		{
			get
			{
				return this.dropDownButton;
			}
		}

		[Category("PocketSplitButton")]
		[Description("下拉按钮宽度或高度")]
		public int DropDownButtonSize
		{
			get
			{
				return this.dropDownButtonSize;
			}
			set
			{
				// The value is scaled by GeometryHelper.ScaleIntToDpi when set, so reading the
				// property and setting it back scales it a second time. ChildHeight, ChildWidth
				// and MaxDropDownHeight work the same way.
				this.dropDownButtonSize = GeometryHelper.ScaleIntToDpi(value);
				this.UpdateLayout();
			}
		}

		[Category("PocketSplitButton")]
		[Description("下拉按钮背景")]
		public Color DropDownButtonBackColor
		{
			get
			{
				return this.dropDownButtonBackColor;
			}
			set
			{
				this.dropDownButtonBackColor = value;
				this.dropDownButton.BackColor = this.dropDownButtonBackColor;
				this.UpdateLayout();
			}
		}

		[Description("下拉按钮与按钮之间的宽度")]
		[Category("PocketSplitButton")]
		public int DropDownButtonGap
		{
			get
			{
				return this.dropDownButtonGap;
			}
			set
			{
				// Used by UpdateLayout both to shrink the main control and to offset the drop-down
				// button.
				this.dropDownButtonGap = value;
				this.UpdateLayout();
			}
		}

		[Category("PocketSplitButton")]
		[Description("分栏方向")]
		public SplitDirection Direction
		{
			get
			{
				return this.direction;
			}
			set
			{
				this.direction = value;
				this.UpdateLayout();
			}
		}

		[Description("控件类型")]
		[Category("PocketSplitButton")]
		public ControlType ControlKind
		{
			get
			{
				return this.controlKind;
			}
			// UpdateLayout only builds a default main control when none exists, so changing the
			// kind after one exists does not replace it. Existing children are not rebuilt either.
			set
			{
				this.controlKind = value;
				this.UpdateLayout();
			}
		}

		[Category("PocketSplitButton")]
		[Description("子按钮按下颜色")]
		public Color ChildPressedColor
		{
			get
			{
				return this.childPressedColor;
			}
			set
			{
				this.childPressedColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("子按钮鼠标hover颜色")]
		public Color ChildHoverColor
		{
			get
			{
				return this.childHoverColor;
			}
			set
			{
				this.childHoverColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("子按钮高度")]
		public int ChildHeight
		{
			get
			{
				return this.childHeight;
			}
			set
			{
				this.childHeight = GeometryHelper.ScaleIntToDpi(value);
				this.LayoutChildren();
			}
		}

		[Description("子按钮间隔")]
		[Category("PocketSplitButton")]
		public int ChildSpacing
		{
			get
			{
				return this.childSpacing;
			}
			set
			{
				this.childSpacing = value;
				this.LayoutChildren();
			}
		}

		[Description("子按钮背景色")]
		[Category("PocketSplitButton")]
		public Color ChildBackColor
		{
			get
			{
				return this.childBackColor;
			}
			set
			{
				this.childBackColor = value;
			}
		}

		[Description("子按钮前景色")]
		[Category("PocketSplitButton")]
		public Color ChildForeColor
		{
			get
			{
				return this.childForeColor;
			}
			set
			{
				this.childForeColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("子按钮字体")]
		public Font ChildFont
		{
			get
			{
				return this.childFont;
			}
			set
			{
				this.childFont = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("主显控件")]
		public Control MainControl
		{
			get
			{
				return this.mainControl;
			}
			// Removes the previous control from Controls before the new one is added. Setting null
			// leaves no main control, and the next UpdateLayout then builds a default one for
			// ControlKind.
			set
			{
				if (this.mainControl != null)
				{
					base.Controls.Remove(this.mainControl);
				}
				this.mainControl = value;
				if (this.mainControl != null)
				{
					// The hover hooks are attached only here. A default main control built by
					// UpdateLayout gets none, so only controls set through this property open the
					// pop-up on hover or show an auto-hidden button.
					this.mainControl.Font = this.Font;
					this.mainControl.MouseEnter += this.MainControlMouseEnter;
					this.mainControl.MouseLeave += this.MainControlMouseLeave;
					base.Controls.Add(this.mainControl);
					this.UpdateLayout();
				}
			}
		}

		[Category("PocketSplitButton")]
		[Description("自动收起子控件面板")]
		public bool AutoClose
		{
			get
			{
				return this.autoClose;
			}
			set
			{
				this.autoClose = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("下拉按钮位置在主控件外还是内部")]
		public bool DropDownButtonOutside
		{
			get
			{
				return this.dropDownButtonOutside;
			}
			set
			{
				this.dropDownButtonOutside = value;
				this.UpdateLayout();
			}
		}

		[Description("获取或设置是否hover下拉控件触发弹出")]
		[Category("PocketSplitButton")]
		public bool HoverToOpen
		{
			get
			{
				return this.hoverToOpen;
			}
			set
			{
				this.hoverToOpen = value;
			}
		}

		[Description("弹出界面中控件宽度")]
		[Category("PocketSplitButton")]
		public int ChildWidth
		{
			get
			{
				return this.childWidth;
			}
			set
			{
				this.childWidth = GeometryHelper.ScaleIntToDpi(value);
				this.LayoutChildren();
			}
		}

		[Description("弹出界面中控件边距")]
		[Category("PocketSplitButton")]
		public Padding ChildPadding
		{
			get
			{
				return this.childPadding;
			}
			set
			{
				this.childPadding = value;
				this.LayoutChildren();
			}
		}

		[Description("弹出界面中控件相对于父按钮位置")]
		[Category("PocketSplitButton")]
		public Point DropDownOffset
		{
			get
			{
				return this.dropDownOffset;
			}
			set
			{
				// Added to the control's screen location before DropDownButtonClick clamps the
				// pop-up position.
				this.dropDownOffset = value;
			}
		}

		[Description("获取和设置下拉按钮是否自动隐藏")]
		[Category("PocketSplitButton")]
		public bool AutoHideDropDown
		{
			get
			{
				return this.autoHideDropDown;
			}
			// Setting this does not change the button's visibility; it takes effect at the next
			// UpdateLayout or mouse event.
			set
			{
				this.autoHideDropDown = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉显示控件最大高度")]
		public int MaxDropDownHeight
		{
			get
			{
				return this.maxDropDownHeight;
			}
			set
			{
				// Caps the pop-up panel height in LayoutChildren; setting this does not re-run the
				// layout.
				this.maxDropDownHeight = GeometryHelper.ScaleIntToDpi(value);
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉按钮hover背景色")]
		public Color DropDownButtonHoverColor
		{
			get
			{
				return this.dropDownButtonHoverColor;
			}
			set
			{
				this.dropDownButtonHoverColor = value;
				this.DropDownButton.FlatAppearance.MouseOverBackColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉按钮按下背景色")]
		public Color DropDownButtonPressedColor
		{
			get
			{
				return this.dropDownButtonPressedColor;
			}
			set
			{
				this.dropDownButtonPressedColor = value;
				this.DropDownButton.FlatAppearance.MouseDownBackColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉按钮按下背景图片")]
		public Bitmap DropDownButtonPressedImage
		{
			get
			{
				return this.dropDownButtonPressedImage;
			}
			set
			{
				this.dropDownButtonPressedImage = value;
				this.DropDownButton.PressedImage = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉按钮按下背景图片")]
		public Bitmap DropDownButtonHoverImage
		{
			get
			{
				return this.dropDownButtonHoverImage;
			}
			set
			{
				this.dropDownButtonHoverImage = value;
				this.DropDownButton.HoverImage = value;
			}
		}

		[Description("获取和设置下拉按钮按下背景图片")]
		[Category("PocketSplitButton")]
		public Bitmap DropDownButtonBackImage
		{
			get
			{
				return this.dropDownButtonBackImage;
			}
			set
			{
				this.dropDownButtonBackImage = value;
				// Despite the name, this image becomes the button's DisabledImage.
				this.DropDownButton.DisabledImage = value;
			}
		}

		[Description("获取和设置下拉控件显示位置")]
		[Category("PocketSplitButton")]
		public DropDownPosition DropPosition
		{
			get
			{
				return this.dropPosition;
			}
			set
			{
				this.dropPosition = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉控件是否显示")]
		public bool HadDroped
		{
			get
			{
				return this.hadDropped;
			}
			// Cleared by CloseDropdown; nothing here sets it to true.
			set
			{
				this.hadDropped = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉控件边框宽度")]
		public int ChildBordWidth
		{
			get
			{
				return this.childBorderWidth;
			}
			set
			{
				this.childBorderWidth = value;
			}
		}

		[Description("获取和设置下拉控件边框颜色")]
		[Category("PocketSplitButton")]
		public Color ChildBordColor
		{
			get
			{
				return this.childBorderColor;
			}
			set
			{
				this.childBorderColor = value;
			}
		}

		[Category("PocketSplitButton")]
		[Description("获取和设置下拉控件背景颜色")]
		[DefaultValue(typeof(Color), "Control")]
		public Color DropDownBackColor
		{
			get
			{
				return this.controlPanel.BackColor;
			}
			// Stored directly on controlPanel rather than in a field.
			set
			{
				this.controlPanel.BackColor = value;
			}
		}

		/// <summary>
		/// The order is needed. The size and gap fields must be set before UpdateLayout reads them,
		/// and InitializeComponent must create dropDownButton first. controlPanel, dropDownPanel
		/// and items are created last, so ChildHeight, ChildWidth, ChildSpacing and ChildPadding
		/// must not be set, and LayoutChildren must not run, before construction finishes. These
		/// unscaled defaults skip the DPI scaling that the setters apply.
		/// </summary>
		public SplitButton2()
		{
			this.dropDownButtonSize = 10;
			this.dropDownButtonGap = 2;
			this.childPressedColor = Color.FromArgb(210, 88, 68);
			this.childHoverColor = Color.FromArgb(232, 112, 92);
			this.childForeColor = Color.White;
			this.childBackColor = Color.FromArgb(235, 94, 71);
			this.childHeight = 15;
			this.childSpacing = 2;
			this.childFont = new Font(StringTable.GetString2(65752), 10f);
			this.autoClose = true;
			this.childWidth = 10;
			this.childPadding = Padding.Empty;
			this.dropDownButtonBackColor = Color.FromArgb(235, 94, 71);
			this.dropDownButtonHoverColor = Color.FromArgb(232, 112, 92);
			this.dropDownButtonPressedColor = Color.FromArgb(210, 88, 68);
			this.dropDownOffset = new Point(0);
			this.maxDropDownHeight = 100;
			this.childBorderColor = System.Drawing.SystemColors.Control;
			this.InitializeComponent();
			// Builds the default main control from the current controlKind and fits the main
			// control and the button to the initial size.
			this.UpdateLayout();
			this.dropDownButton.MouseEnter += OnDropDownButtonMouseEnter;
			this.MouseEnter += OnControlMouseEnter;
			this.controlPanel = new Panel();
			this.controlPanel.Padding = new Padding(0);
			this.controlPanel.Size = new Size(0, 0);
			this.controlPanel.AutoScroll = true;
			this.controlPanel.TabIndex = 0;
			this.dropDownPanel = new DropDownPanel<string>(this);
			this.dropDownPanel.SetContent(this.controlPanel);
			this.items = new ChildControlCollection(this);
		}

		private void OnControlMouseEnter(object sender, EventArgs e)
		{
			if (this.autoHideDropDown)
			{
				this.DropDownButton.Visible = true;
			}
		}

		private void OnDropDownButtonMouseEnter(object sender, EventArgs e)
		{
			this.mouseOverDropDownButton = true;
			if (this.autoHideDropDown)
			{
				this.DropDownButton.Visible = true;
			}
		}

		/// <summary>
		/// Disables controlPanel, clears HadDroped and hides the pop-up; DropDownButtonClick
		/// re-enables the panel before showing it again.
		/// </summary>
		public void CloseDropdown(bool accept)
		{
			this.controlPanel.Enabled = false;
			this.HadDroped = false;
			if (this.dropDownPanel != null)
			{
				this.dropDownPanel.Hide();
			}
		}

		/// <summary>
		/// Example: Width 167, no padding, button size 10, gap 2, horizontal. With the button
		/// inside, the main control is 155 wide and the button sits at x=157, leaving a 2 px gap.
		/// With DropDownButtonOutside, the main control is 167 wide and the button sits at x=155
		/// over its right part. The vertical direction does the same with heights.
		/// </summary>
		public void UpdateLayout()
		{
			if (this.mainControl == null)
			{
				if (this.controlKind == ControlType.Button)
				{
					this.mainControl = new StatefulButton();
					this.mainControl.Click += this.HandleChildItemClick;
					this.mainControl.AutoSize = false;
					base.Controls.Add(this.mainControl);
				}
				else if (this.controlKind == ControlType.ComboBox)
				{
					NumericUpDown2 numericUpDown = new NumericUpDown2();
					numericUpDown.BoundControl = null;
					numericUpDown.LayoutType = NumericUpDown2.LayoutKind.One;
					numericUpDown.DecimalPlaces = 2;
					numericUpDown.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
					numericUpDown.TextColor = Color.FromArgb(40, 40, 40);
					numericUpDown.ShowUnit = false;
					numericUpDown.SetHideSelection(true);
					numericUpDown.ImeMode = ImeMode.Disable;
					numericUpDown.StepSize = 1f;
					numericUpDown.ValueType = NumericTextBox.InputType.Single;
					numericUpDown.Margin = new Padding(1);
					numericUpDown.MaximumValue = 99.0;
					numericUpDown.SetMaxLength(32767);
					numericUpDown.MinimumValue = 1.0;
					numericUpDown.MinimumSize = new Size(0, 18);
					numericUpDown.MixedState = false;
					numericUpDown.SetMultiline(true);
					numericUpDown.Name = StringTable.GetString2(343386);
					numericUpDown.TabIndex = 101;
					numericUpDown.Tag = null;
					numericUpDown.Text = "";
					numericUpDown.SetTextAlign(HorizontalAlignment.Left);
					numericUpDown.AddValueChangedHandler(new EventHandler(this.OnChildClicked));
					this.mainControl = numericUpDown;
					base.Controls.Add(this.mainControl);
				}
			}
			if (this.mainControl != null)
			{
				if (this.direction == SplitDirection.Horizontal)
				{
					this.mainControl.Size = new Size(this.dropDownButtonOutside ? (base.Width - base.Padding.Left - base.Padding.Right) : (base.Width - this.dropDownButtonSize - this.dropDownButtonGap - base.Padding.Left - base.Padding.Right), base.Height - base.Padding.Top - base.Padding.Bottom);
					this.mainControl.Location = new Point(base.Padding.Left, base.Padding.Top);
				}
				else
				{
					this.mainControl.Size = new Size(base.Width - base.Padding.Left - base.Padding.Right, this.dropDownButtonOutside ? (base.Height - base.Padding.Top - base.Padding.Bottom) : (base.Height - this.dropDownButtonSize - this.dropDownButtonGap - base.Padding.Top - base.Padding.Bottom));
					this.mainControl.Location = new Point(base.Padding.Left, base.Padding.Top);
				}
			}
			if (this.direction == SplitDirection.Horizontal)
			{
				this.dropDownButton.Size = new Size(this.dropDownButtonSize, base.Height - base.Padding.Top - base.Padding.Bottom);
				this.dropDownButton.Location = new Point(this.dropDownButtonOutside ? (base.ClientRectangle.Right - base.Padding.Right - this.dropDownButtonSize - this.dropDownButtonGap) : (base.ClientRectangle.Right - base.Padding.Right - this.dropDownButtonSize), base.Padding.Top);
			}
			else
			{
				this.dropDownButton.Size = new Size(base.Width - base.Padding.Left - base.Padding.Right, this.dropDownButtonSize);
				this.dropDownButton.Location = new Point(base.Padding.Left, this.dropDownButtonOutside ? (base.ClientRectangle.Bottom - base.Padding.Bottom - this.dropDownButtonSize - this.dropDownButtonGap) : (base.ClientRectangle.Bottom - base.Padding.Bottom - this.dropDownButtonSize));
			}
			// Each layout pass resets the visibility: the button is hidden when AutoHideDropDown
			// is set and shown otherwise, overriding any mouse-driven state.
			this.dropDownButton.Visible = !this.autoHideDropDown;
		}

		/// <summary>
		/// Sets the panel to the collection's size, with the height capped at maxDropDownHeight.
		/// Then it hands the panel to dropDownPanel again and stacks the children at
		/// ChildPadding.Left, each one below the previous plus ChildSpacing.
		/// </summary>
		public void LayoutChildren()
		{
			this.controlPanel.Size = new Size(this.items.Width, (this.maxDropDownHeight > this.items.Height) ? this.items.Height : this.maxDropDownHeight);
			// When the content reaches or passes the cap, the panel is widened by the
			// dxyLineButton value read for its handle; this leaves room for the scroll bar that
			// AutoScroll adds. Reading Handle creates the window handle if it does not exist yet.
			if (this.maxDropDownHeight <= this.items.Height)
			{
				NativeMethods.SCROLLBARINFO scrollBarInfo = default(NativeMethods.SCROLLBARINFO);
				scrollBarInfo.cbSize = Marshal.SizeOf(scrollBarInfo);
				NativeMethods.GetScrollBarInfo(this.controlPanel.Handle, 4294967291u, ref scrollBarInfo);
				this.controlPanel.Width = this.controlPanel.Width + scrollBarInfo.dxyLineButton;
			}
			this.dropDownPanel.SetContent(this.controlPanel);
			// The first child starts at the top padding, matching the padding that the collection
			// added to Height for its first item.
			int top = this.childPadding.Top;
			foreach (object obj in this.items)
			{
				Control control = (Control)obj;
				control.Location = new Point(this.childPadding.Left, top);
				top = top + this.childSpacing + control.Height;
			}
		}

		private void HandleSizeChanged(object sender, EventArgs e)
		{
			this.UpdateLayout();
		}

		/// <summary>
		/// Hover handlers also call this with null arguments, which it never reads. It needs a
		/// Parent to map the position to the screen. DropPosition values other than Down and Left
		/// keep the offset location unchanged.
		/// </summary>
		private void DropDownButtonClick(object sender, EventArgs e)
		{
			if (this.dropDownOpening != null)
			{
				this.dropDownOpening(this, EventArgs.Empty);
			}
			this.controlPanel.Enabled = true;
			Point point = base.Parent.PointToScreen(base.Location);
			point.Offset(this.DropDownOffset);
			Rectangle rectangle = base.Parent.RectangleToScreen(base.Bounds);
			Rectangle workingArea = Screen.GetWorkingArea(this);
			if (this.DropPosition == DropDownPosition.Down)
			{
				// Example: the control is at screen (100,200), 167×27, with no offset, so the
				// pop-up starts at (100,227). If a 120-wide pop-up passes the working-area right
				// edge of 200, x becomes 267-120=147, aligning its right edge with the control's
				// right edge. Bottom overflow moves it above the control, and negative coordinates
				// are clamped to 0.
				point.Y += base.Height;
				if (point.X + this.dropDownPanel.Width > workingArea.Right)
				{
					point.X = rectangle.Right - this.dropDownPanel.Width;
				}
				if (point.X < 0)
				{
					point.X = 0;
				}
				if (point.Y + this.dropDownPanel.Height > workingArea.Bottom)
				{
					point.Y = rectangle.Top - this.dropDownPanel.Height;
				}
				if (point.Y < 0)
				{
					point.Y = 0;
				}
			}
			else if (this.DropPosition == DropDownPosition.Left)
			{
				if (point.X < 0)
				{
					point.X = 0;
				}
				// The overflow test uses the unshifted X. If it fits, the pop-up starts at the
				// control's right edge plus the offset. Otherwise rect.Right minus Width equals
				// rect.Left, so the pop-up ends at the control's left edge, moved by -offset.X.
				if (point.X + this.dropDownPanel.Width > workingArea.Right)
				{
					point.X = rectangle.Right - this.dropDownPanel.Width - base.Width - this.DropDownOffset.X;
				}
				else
				{
					point.X += base.Width;
				}
				if (point.Y + this.dropDownPanel.Height > workingArea.Bottom)
				{
					// On bottom overflow the pop-up's bottom is aligned with the control's bottom.
					point.Y = rectangle.Bottom - this.dropDownPanel.Height;
				}
				if (point.Y < 0)
				{
					point.Y = 0;
				}
			}
			this.dropDownPanel.Location = point;
			// Reapplies the border settings at every opening, overriding the zero border that
			// AddItem gives new buttons.
			foreach (Control control in this.Items)
			{
				if (control is Button)
				{
					Button button = (Button)control;
					button.FlatAppearance.BorderSize = this.ChildBordWidth;
					button.FlatAppearance.BorderColor = this.ChildBordColor;
				}
			}
			this.dropDownPanel.ShowDropDown(this);
			// The delegate is copied to a local before the null check, so an unsubscribe between
			// the check and the call cannot cause a null call.
			EventHandler eventHandler = this.dropDownOpened;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Serves both the child buttons and the default button-style main control. The sender must
		/// be a Button with a null or string Tag; otherwise the as-cast yields null or the string
		/// cast throws.
		/// </summary>
		public void HandleChildItemClick(object sender, EventArgs e)
		{
			if (this.itemClicked != null)
			{
				Button button = sender as Button;
				this.itemClicked(button.Text, (string)button.Tag);
			}
		}

		/// <summary>
		/// Forwards value changes from numeric children, and from the default numeric main control,
		/// to childClicked unchanged.
		/// </summary>
		public void OnChildClicked(object sender, EventArgs e)
		{
			if (this.childClicked != null)
			{
				this.childClicked(sender, e);
			}
		}

		public void RelayChildClick(object sender, EventArgs e)
		{
			if (this.childClicked != null)
			{
				this.childClicked(sender, e);
			}
		}

		/// <summary>
		/// Opens through the same path as a click when HoverToOpen is set.
		/// </summary>
		private void DropDownButtonMouseHover(object sender, EventArgs e)
		{
			if (this.hoverToOpen)
			{
				this.DropDownButtonClick(null, null);
			}
		}

		/// <summary>
		/// The button is hidden only if the pointer is not also marked as over the main control.
		/// </summary>
		private void DropDownButtonMouseLeave(object sender, EventArgs e)
		{
			this.mouseOverDropDownButton = false;
			if (this.autoHideDropDown && !this.mouseOverMainControl)
			{
				this.DropDownButton.Visible = false;
			}
		}

		private void MainControlMouseEnter(object sender, EventArgs e)
		{
			this.mouseOverMainControl = true;
			if (this.autoHideDropDown)
			{
				this.DropDownButton.Visible = true;
			}
			if (this.HoverToOpen)
			{
				this.DropDownButtonClick(null, null);
			}
		}

		private void MainControlMouseLeave(object sender, EventArgs e)
		{
			// Clears the main-control flag, and hides the button only when the button's own flag
			// is also false.
			this.mouseOverMainControl = false;
			if (this.autoHideDropDown && !this.mouseOverDropDownButton)
			{
				this.DropDownButton.Visible = false;
			}
		}

		protected virtual void OnDropDownOpened()
		{
			EventHandler eventHandler = this.dropDownOpened;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Direct override; the next UpdateLayout or hover event can change it again.
		/// </summary>
		public void SetDropDownButtonVisible(bool visible)
		{
			this.DropDownButton.Visible = visible;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style setup of the drop-down button and the control's base size. The location
		/// and size set here are replaced by the constructor's UpdateLayout. SizeChanged is hooked
		/// after base.Size is set, so the initial size does not trigger a layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.dropDownButton = new StatefulButton();
			base.SuspendLayout();
			this.dropDownButton.BackColor = Color.FromArgb(235, 94, 71);
			this.dropDownButton.BackgroundImage = ImageResources2.GetImage232();
			this.dropDownButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.dropDownButton.DisabledImage = ImageResources2.GetImage24();
			this.dropDownButton.HoverImage = ImageResources2.GetImage22();
			this.dropDownButton.NormalImage = ImageResources2.GetImage232();
			this.dropDownButton.PressedImage = null;
			this.dropDownButton.FlatAppearance.BorderColor = Color.FromArgb(255, 58, 24);
			this.dropDownButton.FlatAppearance.BorderSize = 0;
			this.dropDownButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(230, 70, 41);
			this.dropDownButton.FlatAppearance.MouseOverBackColor = Color.Tomato;
			this.dropDownButton.FlatStyle = FlatStyle.Flat;
			this.dropDownButton.ForeColor = Color.Transparent;
			this.dropDownButton.Location = new Point(148, 0);
			this.dropDownButton.Margin = new Padding(0);
			this.dropDownButton.Name = StringTable.GetString2(343426);
			this.dropDownButton.Size = new Size(19, 27);
			this.dropDownButton.TabIndex = 1;
			this.dropDownButton.UseVisualStyleBackColor = false;
			this.dropDownButton.Click += this.DropDownButtonClick;
			this.dropDownButton.MouseLeave += this.DropDownButtonMouseLeave;
			this.dropDownButton.MouseHover += this.DropDownButtonMouseHover;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(247, 247, 247);
			base.Controls.Add(this.dropDownButton);
			base.Margin = new Padding(0);
			base.Name = StringTable.GetString2(343452);
			base.Size = new Size(167, 27);
			base.SizeChanged += this.HandleSizeChanged;
			base.ResumeLayout(false);
		}

		/// <summary>
		/// AutoScroll panel shown inside dropDownPanel; the collection adds every child to it.
		/// </summary>
		private Panel controlPanel;

		private DropDownPanel<string> dropDownPanel;

		private int dropDownButtonSize;

		private int dropDownButtonGap;

		private Color childPressedColor;

		private Color childHoverColor;

		private Color childForeColor;

		private Color childBackColor;

		private int childHeight;

		private int childSpacing;

		/// <summary>
		/// Created last in the constructor; LayoutChildren reads its Width and Height.
		/// </summary>
		private ChildControlCollection items;

		private Font childFont;

		private Control mainControl = null;

		private SplitDirection direction;

		private ControlType controlKind;

		private bool autoClose;

		private bool dropDownButtonOutside;

		private bool hoverToOpen;

		private int childWidth;

		private Padding childPadding;

		private Bitmap dropDownButtonImage;

		private Color dropDownButtonBackColor;

		private Color dropDownButtonHoverColor;

		private Color dropDownButtonPressedColor;

		private Bitmap dropDownButtonPressedImage = null;

		private Bitmap dropDownButtonHoverImage = null;

		private Bitmap dropDownButtonBackImage = null;

		private Point dropDownOffset;

		private bool autoHideDropDown = false;

		/// <summary>
		/// Together with mouseOverDropDownButton, decides whether an auto-hidden drop-down button
		/// may hide when the pointer leaves one part.
		/// </summary>
		private bool mouseOverMainControl;

		private bool mouseOverDropDownButton;

		private int maxDropDownHeight;

		private DropDownPosition dropPosition;

		private bool hadDropped;

		private int childBorderWidth;

		private Color childBorderColor;

		/// <summary>
		/// These callback fields are null when nothing is subscribed, so every call site checks
		/// them first.
		/// </summary>
		private EventHandler childClicked;

		private ItemClickHandler itemClicked;

		private EventHandler dropDownOpened;

		private EventHandler dropDownOpening;

		private IContainer components = null;

		private StatefulButton dropDownButton;
	}
}
