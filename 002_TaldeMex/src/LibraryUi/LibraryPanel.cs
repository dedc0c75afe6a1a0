/*
 * Provides a base WinForms control for library panes, where each pane holds groups of shape items
 * in collapsible panels stacked inside spaced stack panels. Subclasses supply the real panels and
 * library type through virtual hooks such as GetActivePanel, GetLibPanel, GetAllPanels and
 * CurrentLibType, which here return null or Lib_Unkown. Groups are found and removed by their Tag
 * string. The shapeItems and libItems lists are kept in step with what the groups show. Menu
 * handlers open add, edit, rename and pick dialogs, then remove or reload groups depending on the
 * dialog result, while search keeps state so that repeating the same text steps through the
 * matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DiagramShapes;
using SyvoMex;
using Office.ShapeXml.Base;
using StackLayout;
using Services2;
using PowerPointAnimation;
using AnimationPersistence;
using AnimationPresets;
using ConfigPatcher;
using Settings3;
using PageStore;
using ConfigurationLoading;
using App.ColorSwatches;
using App.Animations;
using Enums3;
using Enums;
using App.Tabs;
using BrowserEvents;
using App.AnimationLibraryUi;
using Dialogs3;
using App.Animation.Items;
using LibraryDialogs;
using LibraryDialogs2;
using WebBrowserHost;
using Enums2;
using Resources3;
using Dialogs;
using Office.ShapeXml.Base;
using App.Rendering;
using Layout;
using ShapeNameTranslation;
using AnimationLibraryUi;
using App.Animation.Items;
using RecordModels;
using ItemModels;
using ConfigModels;

namespace LibraryUi
{
	internal class LibraryPanel : UserControl
	{
		public SyvoMex.DragForm DragForm;

		/// <summary>
		/// Shared by every panel and created empty by the static constructor.
		/// </summary>
		public static Dictionary<SyvoMex.LibType, string> LibTitles;

		/// <summary>
		/// Group the group-level menu handlers act on; they read its Tag as the group name and do
		/// nothing while it is null.
		/// </summary>
		protected CollapsiblePanel selectedGroupItem;

		/// <summary>
		/// Item the item-level menu handlers act on; its Tag2 carries the PageEntry that links it
		/// to libItems and to the backing store.
		/// </summary>
		protected ShapeItem selectedItem;

		/// <summary>
		/// Kept parallel with libItems: whenever a ShapeItem is dropped here, the PageEntry in its
		/// Tag2 is dropped from libItems too.
		/// </summary>
		protected List<ShapeItem> shapeItems;

		protected List<PageEntry> libItems;

		protected Dictionary<SyvoMex.LibType, bool> libEnabled;

		/// <summary>
		/// Backing delegate for the changed event; it is only replaced through the compare-and-swap
		/// loops in AddChanged and RemoveChanged.
		/// </summary>
		private EventHandler changed;

		/// <summary>
		/// Text of the previous SearchItems call; when the same text is searched again, the stored
		/// results are stepped through instead of searching anew.
		/// </summary>
		private string lastSearchText;

		/// <summary>
		/// Groups that had matches in the last fresh search, each with its matching cells, in the
		/// order the groups were scanned.
		/// </summary>
		private Dictionary<CollapsiblePanel, List<GridCell>> searchResults;

		/// <summary>
		/// The base does nothing; subclasses override this and the other empty virtual hooks to
		/// show a group, size items or refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ShowLibrary(LibraryGroupId groupId = LibraryGroupId.Null, string groupName = "")
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual LibraryGroupId GetShowDesignPaneGroupId()
		{
			return LibraryGroupId.Null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void UpdateItemSize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void UpdateShowShapes()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetPaneVisible(bool visible = true)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RefreshPanel()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ClearSelection()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetInteractive(bool enabled)
		{
		}

		/// <summary>
		/// Adds a handler without a lock: it combines the handler with a snapshot of the field and
		/// stores the result only if the field still holds that snapshot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void AddChanged(EventHandler handler)
		{
			EventHandler current = this.changed;
			EventHandler expected;
			do
			{
				expected = current;
				EventHandler updated = (EventHandler)Delegate.Combine(expected, handler);
				// CompareExchange returns the value it found; if another thread changed the field
				// in between, the loop retries using that newer value, so no concurrent add or
				// remove is lost.
				current = Interlocked.CompareExchange<EventHandler>(ref this.changed, updated, expected);
			}
			while (current != expected);
		}

		/// <summary>
		/// Mirror of AddChanged using Delegate.Remove, with the same retry rule; removing a handler
		/// that was never added leaves the delegate unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void RemoveChanged(EventHandler handler)
		{
			EventHandler current = this.changed;
			EventHandler expected;
			do
			{
				expected = current;
				EventHandler updated = (EventHandler)Delegate.Remove(expected, handler);
				current = Interlocked.CompareExchange<EventHandler>(ref this.changed, updated, expected);
			}
			while (current != expected);
		}

		/// <summary>
		/// Handlers receive this panel as sender and EventArgs.Empty; nothing happens when no
		/// handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void RaiseChanged()
		{
			if (this.changed != null)
			{
				this.changed(this, EventArgs.Empty);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			// Raised before base.OnLoad, so changed subscribers run before the control's Load
			// event handlers.
			this.RaiseChanged();
			base.OnLoad(e);
		}

		/// <summary>
		/// Returns a base size for each layout mode multiplied by the DPI scale, with any
		/// non-positive scale factor treated as 1. For example, Normal at scale 1.5 gives 95 × 1.5
		/// = 142.5, which Convert.ToInt32 rounds to the even value 142, and 60 × 1.5 = 90, giving
		/// 142×90.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Size GetDefaultItemSize(LayoutMode mode)
		{
			SizeF sizeF = GeometryHelper.GetDpiScale();
			bool isNormal = mode == LayoutMode.Normal;
			Size result;
			if (isNormal)
			{
				result = new Size(Convert.ToInt32(95f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(60f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
			}
			else
			{
				if (mode == LayoutMode.Small)
				{
					result = new Size(Convert.ToInt32(70f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(45f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
				}
				else
				{
					if (mode == LayoutMode.List)
					{
						// The list-style modes share a base width of 100; List is 45 high, and
						// LargeList, SmallList and Small2List are all 25 high.
						result = new Size(Convert.ToInt32(100f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(45f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
					}
					else
					{
						if (mode == LayoutMode.LargeList)
						{
							result = new Size(Convert.ToInt32(100f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(25f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
						}
						else
						{
							if (mode == LayoutMode.SmallList)
							{
								result = new Size(Convert.ToInt32(100f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(25f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
							}
							else
							{
								if (mode == LayoutMode.Small2List)
								{
									result = new Size(Convert.ToInt32(100f * ((sizeF.Width <= 0f) ? 1f : sizeF.Width)), Convert.ToInt32(25f * ((sizeF.Height <= 0f) ? 1f : sizeF.Height)));
								}
								else
								{
									// Any other mode gets a fixed 60×60 that is not scaled for
									// DPI.
									result = new Size(60, 60);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Navigate-error handler: for one specific status code, and only when the sender is a
		/// BrowserControl, it loads the embedded page. The error navigation is cancelled in every
		/// case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void HandleClosingCheck(object sender, NavigateErrorEventArgs e)
		{
			BrowserControl browser = sender as BrowserControl;
			if (e.GetStatusCode() == -2146697211 && browser != null)
			{
				browser.LoadEmbeddedPage();
			}
			e.Cancel = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnVisibleChanged()
		{
		}

		/// <summary>
		/// Divides the tab control width, less 10, evenly among the tabs and keeps the current
		/// height. For example, width 410 with 4 tabs gives a tab width of 100. Any exception is
		/// swallowed, including division by zero when there are no tabs, and the size is then left
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResizeTabs(OwnerDrawTabControl tabControl)
		{
			try
			{
				tabControl.SetItemSizeValue(new Size((tabControl.Width - 10) / tabControl.TabCount, tabControl.GetItemSizeValue().Height));
				tabControl.Invalidate();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBaseShapeItemClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Forwards a double click to the item itself; senders that are not ShapeItem are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBaseShapeItemDbClick(object sender, MouseEventArgs e)
		{
			ShapeItem shapeItem = sender as ShapeItem;
			bool noItem = shapeItem == null;
			if (!noItem)
			{
				shapeItem.DoDbClick();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBaseShapeItemAction(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Wires every panel from GetAllPanels so that a right click reaches the space-area handler
		/// and a left double click runs ExecutePowerPointCommand. Each call adds another
		/// subscription. With the base GetAllPanels returning null, nothing is wired.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SubscribePanelEvents()
		{
			List<SpacedStackPanel> allPanels = this.GetAllPanels();
			if (allPanels != null && allPanels.Count > 0)
			{
				foreach (SpacedStackPanel panel in allPanels)
				{
					panel.RightClick += new EventHandler<EventArgs>(this.CollapsibleItem_PanelSpaceAreaClicked);
					panel.LeftDoubleClick += new EventHandler<MouseEventArgs>(this.ExecutePowerPointCommand);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual List<SpacedStackPanel> GetAllPanels()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool HasGroupItem(SyvoMex.LibType libType, string groupName)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual CollapsiblePanel GetGroupItem(SyvoMex.LibType libType, string groupName)
		{
			return null;
		}

		/// <summary>
		/// Lists the child group panels of one library's panel, or returns null when GetLibPanel
		/// has none. Each child is cast to CollapsiblePanel, so the panel is expected to hold only
		/// group panels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual List<CollapsiblePanel> GetLibGroupItems(SyvoMex.LibType libType)
		{
			SpacedStackPanel libPanel = this.GetLibPanel(libType);
			bool noLibPanel = libPanel == null;
			List<CollapsiblePanel> result;
			if (noLibPanel)
			{
				result = null;
			}
			else
			{
				List<CollapsiblePanel> groupItems = new List<CollapsiblePanel>();
				foreach (Control control in libPanel.Controls)
				{
					CollapsiblePanel groupItem = (CollapsiblePanel)control;
					if (groupItem != null)
					{
						groupItems.Add(groupItem);
					}
				}
				result = groupItems;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CollapsibleItem_PanelItemPopupMenu(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CollapsibleItem_PanelSpaceAreaClicked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only the animation, animation-set, text-animation and path libraries respond. It runs a
		/// PowerPoint command, named by a string-table entry, against the application of the
		/// current animation, and any failure is swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ExecutePowerPointCommand(object sender, MouseEventArgs e)
		{
			try
			{
				SyvoMex.LibType libType = this.CurrentLibType();
				if (libType == SyvoMex.LibType.Lib_AnimLib || libType == SyvoMex.LibType.Lib_AnimSetLib || libType == SyvoMex.LibType.Lib_TextAnimLib || libType == SyvoMex.LibType.Lib_PathLib)
				{
					Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
					PowerPointHelper.ExcutemCmd(application, StringTable.GetString2(113050));
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds a styled, expanded group panel whose images come from the resources of
		/// AnimationLibraryPanel and whose title is the translated group name. It wires the popup,
		/// click and canvas handlers, then adds the group to the given panel and repaints both the
		/// panel and the owner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CollapsiblePanel CreateGroupItem(LibraryPanel owner, SpacedStackPanel panel, string groupName = "newItemGroup")
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AnimationLibraryPanel));
			CollapsiblePanel groupItem = new CollapsiblePanel();
			groupItem.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			groupItem.AutoScroll = true;
			groupItem.BackColor = Color.White;
			groupItem.CollapsedLogo = (Image)componentResourceManager.GetObject(StringTable.GetString2(177052));
			groupItem.GradientEndColor = Color.FromArgb(192, 64, 0);
			groupItem.HoverEndColor = Color.FromArgb(128, 64, 0);
			groupItem.ExpandedLogo = (Image)componentResourceManager.GetObject(StringTable.GetString2(177130));
			groupItem.TitleIcon = (Image)componentResourceManager.GetObject(StringTable.GetString2(177204));
			groupItem.Location = new Point(4, 1);
			groupItem.Name = StringTable.GetString2(177274);
			groupItem.Size = new Size(211, 151);
			groupItem.GradientStartColor = Color.FromArgb(255, 128, 0);
			groupItem.HoverStartColor = Color.Lime;
			groupItem.TabIndex = 0;
			groupItem.TitleFont = new Font(StringTable.GetString2(177324), 9.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			groupItem.TitleForeColor = Color.Yellow;
			groupItem.TitleText = Translator.GetInstance().LookupTranslation(StringTable.GetString2(177336), groupName, true);
			groupItem.SetTheme(CollapsiblePanel.PanelTheme.LargeList);
			groupItem.ExpandState = ExpandState.Expanded;
			// The Tag holds the untranslated group name; GetGroupItem and RemoveTaggedControl
			// match on it later, while TitleText may differ because it is translated.
			groupItem.Tag = groupName;
			groupItem.AddRightClickHandler(new EventHandler<MouseEventArgs>(this.CollapsibleItem_PanelItemPopupMenu));
			groupItem.AddClickHandler(new EventHandler<EventArgs>(this.CollapsibleItem_PanelSpaceAreaClicked));
			groupItem.AddCanvasMouseHandler(new EventHandler<MouseEventArgs>(this.ExecutePowerPointCommand));
			groupItem.AddGroup(owner);
			panel.Controls.Add(groupItem);
			panel.Invalidate();
			owner.Invalidate();
			return groupItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveItemFromActivePanel(CollapsiblePanel groupItem)
		{
			SpacedStackPanel activePanel = this.GetActivePanel();
			this.RemoveGroupItemFromPanel(activePanel, groupItem);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveTaggedItem(string groupName)
		{
			SpacedStackPanel activePanel = this.GetActivePanel();
			this.RemoveTaggedControl(activePanel, groupName);
		}

		/// <summary>
		/// Same collection rule as GetLibGroupItems, applied to the panel returned by
		/// GetActivePanel; returns null when there is none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<CollapsiblePanel> GetActivePanelItems()
		{
			SpacedStackPanel activePanel = this.GetActivePanel();
			bool noActivePanel = activePanel == null;
			List<CollapsiblePanel> result;
			if (noActivePanel)
			{
				result = null;
			}
			else
			{
				List<CollapsiblePanel> groupItems = new List<CollapsiblePanel>();
				foreach (Control control in activePanel.Controls)
				{
					CollapsiblePanel groupItem = (CollapsiblePanel)control;
					if (groupItem != null)
					{
						groupItems.Add(groupItem);
					}
				}
				result = groupItems;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual SpacedStackPanel GetActivePanel()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual SpacedStackPanel GetLibPanel(SyvoMex.LibType libType)
		{
			return null;
		}

		/// <summary>
		/// Returns the first collapsed group of the active panel, or null when there is no active
		/// panel or no collapsed group. The SetActiveItem methods use this group as their target.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual CollapsiblePanel GetDefaultItem()
		{
			SpacedStackPanel activePanel = this.GetActivePanel();
			bool hasActivePanel = activePanel != null;
			CollapsiblePanel result;
			if (hasActivePanel)
			{
				result = this.FindDefaultItem(activePanel);
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the first group in the active panel whose Tag, read as a string, equals
		/// groupName, or null if none matches or there is no active panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual CollapsiblePanel GetGroupItem(string groupName)
		{
			SpacedStackPanel activePanel = this.GetActivePanel();
			bool noActivePanel = activePanel == null;
			CollapsiblePanel result;
			if (noActivePanel)
			{
				result = null;
			}
			else
			{
				CollapsiblePanel groupItem = null;
				foreach (Control control in activePanel.Controls)
				{
					if ((string)control.Tag == groupName)
					{
						groupItem = (CollapsiblePanel)control;
						break;
					}
				}
				result = groupItem;
			}
			return result;
		}

		/// <summary>
		/// Removes the group only if it is a direct child of the panel. The loop breaks right after
		/// the removal so the enumeration does not continue over the changed collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveGroupItemFromPanel(SpacedStackPanel panel, CollapsiblePanel groupItem)
		{
			bool noPanel = panel == null;
			if (!noPanel)
			{
				foreach (Control control in panel.Controls)
				{
					if (control == groupItem)
					{
						panel.Controls.Remove(groupItem);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Removes the first control whose Tag matches groupName, with the same early break as
		/// above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveTaggedControl(SpacedStackPanel panel, string groupName)
		{
			bool noPanel = panel == null;
			if (!noPanel)
			{
				foreach (Control control in panel.Controls)
				{
					if ((string)control.Tag == groupName)
					{
						panel.Controls.Remove(control);
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CollapsiblePanel FindDefaultItem(SpacedStackPanel panel)
		{
			foreach (Control control in panel.Controls)
			{
				CollapsiblePanel groupItem = (CollapsiblePanel)control;
				if (groupItem != null && groupItem.ExpandState == ExpandState.Collapsed)
				{
					return groupItem;
				}
			}
			return null;
		}

		/// <summary>
		/// Reloads the named group through the subclass hook, then repaints this control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ReloadLibAndRefresh(string groupName)
		{
			this.ReloadLibData(groupName);
			base.Refresh();
		}

		/// <summary>
		/// Drops the group's items from shapeItems and libItems, leaving the group panel itself in
		/// place, then refreshes the group. Items not found in shapeItems are skipped, so their
		/// PageEntry stays in libItems.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveGroupItems(string groupName)
		{
			CollapsiblePanel groupItem = this.GetGroupItem(groupName);
			List<ShapeItem> items = groupItem.GetItems();
			if (items != null)
			{
				foreach (ShapeItem shapeItem in items)
				{
					if (this.shapeItems.IndexOf(shapeItem) != -1)
					{
						this.shapeItems.Remove(shapeItem);
						PageEntry item = (PageEntry)shapeItem.Tag2;
						this.libItems.Remove(item);
					}
				}
				groupItem.RefreshItems();
			}
		}

		/// <summary>
		/// Order matters here: RemoveGroupItems finds the group by its Tag, so the items must be
		/// removed before RemoveTaggedItem takes the group control out of the panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveLibItem(string groupName)
		{
			this.RemoveGroupItems(groupName);
			this.RemoveTaggedItem(groupName);
		}

		/// <summary>
		/// Finds the item whose PageEntry Id equals id, removes it from the group and from both
		/// lists, and redraws the group. Only the first match is removed, and the break also stops
		/// the walk right after the group's items change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveItemByName(string groupName, string id)
		{
			CollapsiblePanel groupItem = this.GetGroupItem(groupName);
			List<ShapeItem> items = groupItem.GetItems();
			if (items != null)
			{
				foreach (ShapeItem shapeItem in items)
				{
					PageEntry entry = (PageEntry)shapeItem.Tag2;
					if (entry.Id == id)
					{
						groupItem.RemoveItem(shapeItem);
						this.shapeItems.Remove(shapeItem);
						this.libItems.Remove(entry);
						groupItem.RefreshCanvas();
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ReloadLibData(string groupName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ReloadLibData()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ReloadAllLibData()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ReloadLibData(SyvoMex.LibType libType)
		{
		}

		/// <summary>
		/// The default Lib_Unkown makes OnAddLibItemClick do nothing, makes
		/// ExecutePowerPointCommand skip its command, and makes GetLibManager return null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SyvoMex.LibType CurrentLibType()
		{
			return SyvoMex.LibType.Lib_Unkown;
		}

		/// <summary>
		/// Maps a library type to its store singleton. Types not listed, such as Lib_Unkown, yield
		/// null, and callers such as OnRemoveItemClick then skip the store step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AnimationStoreBase GetLibManager(SyvoMex.LibType libType)
		{
			AnimationStoreBase result = null;
			if (libType == SyvoMex.LibType.Lib_ShapeLib)
			{
				result = ShapeLibrary.GetInstance();
			}
			else
			{
				if (libType == SyvoMex.LibType.Lib_ShapeColorLib)
				{
					result = SwatchArchive.GetInstance();
				}
				else
				{
					if (libType == SyvoMex.LibType.Lib_ShapeStyleLib)
					{
						result = ShapeXmlExporter.GetInstance();
					}
					else
					{
						if (libType == SyvoMex.LibType.Lib_PathLib)
						{
							result = AnimationConfig.GetInstance();
						}
						else
						{
							if (libType == SyvoMex.LibType.Lib_AnimLib)
							{
								result = AnimationXmlStore.Instance();
							}
							else
							{
								if (libType == SyvoMex.LibType.Lib_GroupAnimLib)
								{
									result = XmlAnimationStore.GetInstance();
								}
								else
								{
									if (libType == SyvoMex.LibType.Lib_TextAnimLib)
									{
										result = EffectPresetStore.GetInstance();
									}
									else
									{
										if (libType == SyvoMex.LibType.Lib_AnimSetLib)
										{
											result = ComponentInstaller.GetInstance();
										}
										else
										{
											if (libType == SyvoMex.LibType.Lib_DocLib)
											{
												result = CacheSettings.GetInstance();
											}
											else
											{
												if (libType == SyvoMex.LibType.Lib_LinkLib)
												{
													result = ResourceCatalog.GetInstance();
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the entry editor with an empty name and a true flag for the current library. On OK
		/// it reloads library data and refreshes the active panel if there is one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnAddLibItemClick(object sender, EventArgs e)
		{
			SyvoMex.LibType libType = this.CurrentLibType();
			bool unknownType = libType == SyvoMex.LibType.Lib_Unkown;
			if (!unknownType)
			{
				LibraryEditor.EntryEditDialog dialog = new LibraryEditor.EntryEditDialog("", true, libType);
				DialogResult dialogResult = dialog.ShowModalWithHook(null);
				if (dialogResult == DialogResult.OK)
				{
					this.ReloadLibData();
					SpacedStackPanel activePanel = this.GetActivePanel();
					if (activePanel != null)
					{
						activePanel.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Acts on the selected group according to the picker result. Yes removes the group and its
		/// items, then reloads the group named by the returned record's Key. OK drops only the
		/// items and keeps the group panel. Ignore removes both. The active panel is refreshed
		/// after any result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnManageGroupClick(object sender, EventArgs e)
		{
			if (this.selectedGroupItem != null)
			{
				SyvoMex.LibType libType = this.CurrentLibType();
				string item = this.selectedGroupItem.Tag.ToString();
				LibraryPickerDialog dialog = new LibraryPickerDialog(item, libType);
				DialogResult dialogResult = dialog.ShowModalWithHook(null);
				if (dialogResult == DialogResult.Yes)
				{
					RecordItem record = dialog.BackInfo;
					this.RemoveLibItem(item);
					this.ReloadLibAndRefresh(record.Key);
				}
				else
				{
					if (dialogResult == DialogResult.OK)
					{
						this.RemoveGroupItems(item);
					}
					else
					{
						if (dialogResult == DialogResult.Ignore)
						{
							this.RemoveLibItem(item);
						}
					}
				}
				this.GetActivePanel().Refresh();
			}
		}

		/// <summary>
		/// On OK, the group found by the dialog's result Key is retitled with the result Value; the
		/// Tag is not changed, so later lookups still use the old key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnEditLibItemClick(object sender, EventArgs e)
		{
			if (this.selectedGroupItem != null)
			{
				SyvoMex.LibType libType = this.CurrentLibType();
				string item = this.selectedGroupItem.Tag.ToString();
				LibraryEditor.EntryEditDialog dialog = new LibraryEditor.EntryEditDialog(item, false, libType);
				DialogResult dialogResult = dialog.ShowModalWithHook(null);
				if (dialogResult == DialogResult.OK)
				{
					CollapsiblePanel groupItem = this.GetGroupItem(dialog.Result.Key);
					groupItem.TitleText = dialog.Result.Value;
					groupItem.Refresh();
				}
			}
		}

		/// <summary>
		/// Collapses only the first expanded group in the active panel; any other expanded groups
		/// stay open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnDeselectItemClick(object sender, EventArgs e)
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			foreach (CollapsiblePanel groupItem in groupItems)
			{
				if (groupItem.ExpandState == ExpandState.Expanded)
				{
					groupItem.SetExpandState(ExpandState.Collapsed);
					break;
				}
			}
		}

		/// <summary>
		/// Expands only the first collapsed group in the active panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnSelectFirstItemClick(object sender, EventArgs e)
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			foreach (CollapsiblePanel groupItem in groupItems)
			{
				if (groupItem.ExpandState == ExpandState.Collapsed)
				{
					groupItem.SetExpandState(ExpandState.Expanded);
					break;
				}
			}
		}

		/// <summary>
		/// Deletes the selected item from the backing store by Id when a store exists for the
		/// current library, then removes it from the UI. The entry's Category is used as the group
		/// name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnRemoveItemClick(object sender, EventArgs e)
		{
			if (this.selectedItem != null)
			{
				PageEntry entry = this.selectedItem.Tag2 as PageEntry;
				if (entry != null)
				{
					SyvoMex.LibType libType = this.CurrentLibType();
					AnimationStoreBase manager = GetLibManager(libType);
					if (manager != null)
					{
						manager.RemoveShapeById(entry.Id);
					}
					this.RemoveItemByName(entry.Category, entry.Id);
				}
			}
		}

		/// <summary>
		/// A non-empty new Name makes it remove the item and reload the group named by that new
		/// Name. Otherwise a non-empty FilePath becomes the item's text and its group is redrawn.
		/// The group lookup uses the two-argument GetGroupItem, which returns null in the base
		/// class, so the redraw happens only when a subclass overrides it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnEditItemClick(object sender, EventArgs e)
		{
			PageEntry entry = this.selectedItem.Tag2 as PageEntry;
			if (entry != null)
			{
				SyvoMex.LibType libType = this.CurrentLibType();
				EntryEditor.EntryEditDialog dialog = new EntryEditor.EntryEditDialog(entry, libType);
				DialogResult dialogResult = dialog.ShowModalWithHook(null);
				if (dialogResult == DialogResult.OK)
				{
					FileDescriptor changes = dialog.changes;
					if (changes.Name != null && changes.Name != "")
					{
						this.RemoveItemByName(entry.Category, entry.Id);
						this.ReloadLibAndRefresh(changes.Name);
					}
					else
					{
						if (changes.FilePath != null && changes.FilePath != "")
						{
							ShapeItem shapeItem = this.selectedItem;
							shapeItem.Text = changes.FilePath;
							CollapsiblePanel groupItem = this.GetGroupItem(libType, entry.Category);
							if (groupItem != null)
							{
								groupItem.RefreshCanvas();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// On OK it removes the item from the group named by the result's Name and reloads the
		/// group named by the result's FilePath. On any other result, the item's text is restored
		/// to the entry's Title if the two differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnRenameItemClick(object sender, EventArgs e)
		{
			if (this.selectedItem != null)
			{
				PageEntry entry = this.selectedItem.Tag2 as PageEntry;
				if (entry != null)
				{
					SyvoMex.LibType libType = this.CurrentLibType();
					RenameDialog dialog = new RenameDialog(entry.Id, entry.Category, libType);
					DialogResult dialogResult = dialog.ShowModalWithHook(null);
					FileDescriptor descriptor = dialog.Result;
					if (dialogResult == DialogResult.OK)
					{
						this.RemoveItemByName(descriptor.Name, entry.Id);
						this.ReloadLibAndRefresh(descriptor.FilePath);
					}
					else
					{
						ShapeItem shapeItem = this.selectedItem;
						if (shapeItem.Text != entry.Title)
						{
							shapeItem.Text = entry.Title;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies one content size to every group in the active panel; SetLibItemSize does the
		/// same for the groups of a given library type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetAllItemSize(Size size)
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			if (groupItems != null && groupItems.Count > 0)
			{
				foreach (CollapsiblePanel groupItem in groupItems)
				{
					groupItem.ContentSize = size;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetLibItemSize(SyvoMex.LibType libType, Size size)
		{
			List<CollapsiblePanel> groupItems = this.GetLibGroupItems(libType);
			if (groupItems != null && groupItems.Count > 0)
			{
				foreach (CollapsiblePanel groupItem in groupItems)
				{
					groupItem.ContentSize = size;
				}
			}
		}

		/// <summary>
		/// Reports the alignment of the first group in the active panel, or Normal when there are
		/// no groups.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual LayoutMode GetActiveItemStyle()
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			bool hasItems = groupItems != null && groupItems.Count > 0;
			LayoutMode result;
			if (hasItems)
			{
				result = groupItems[0].GetItemAlignment();
			}
			else
			{
				result = LayoutMode.Normal;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetAllItemStyle(LayoutMode mode)
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			if (groupItems != null && groupItems.Count > 0)
			{
				foreach (CollapsiblePanel groupItem in groupItems)
				{
					groupItem.SetItemAlignment(mode);
				}
			}
		}

		/// <summary>
		/// Both SetActiveItem methods target only the group returned by GetDefaultItem, which is
		/// the first collapsed group, and do nothing when there is none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetActiveItemFormat(ScrollMode mode)
		{
			CollapsiblePanel activePanelItem = this.GetDefaultItem();
			if (activePanelItem != null)
			{
				activePanelItem.SetFilterMode(mode);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetActiveItemBorder(AnchorMode mode)
		{
			CollapsiblePanel activePanelItem = this.GetDefaultItem();
			if (activePanelItem != null)
			{
				activePanelItem.SetSortOrder(mode);
			}
		}

		/// <summary>
		/// With new text, or with no stored results, it searches every group, keeps the groups that
		/// matched, checks the first match and returns the total match count. Repeating the same
		/// text moves the check to the next match and returns 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int SearchItems(string text)
		{
			List<CollapsiblePanel> groupItems = this.GetActivePanelItems();
			bool hasItems = groupItems != null && groupItems.Count > 0;
			int result;
			if (hasItems)
			{
				if (this.lastSearchText == text && this.searchResults.Count > 0)
				{
					bool isSet = false;
					bool moved = false;
					// Steps to the next match. The loop finds the cell that is currently active,
					// clears its group's selection and checks the following cell, even if that
					// cell is in the next group. For example, with A:[a1,a2] and B:[b1], if a2 is
					// active then b1 is checked.
					for (int i = 0; i < this.searchResults.Count && !moved; i++)
					{
						KeyValuePair<CollapsiblePanel, List<GridCell>> group = this.searchResults.ElementAt(i);
						for (int j = 0; j < group.Value.Count; j++)
						{
							if (isSet)
							{
								SpacedStackPanel panel = (SpacedStackPanel)group.Key.Parent;
								panel.SelectItem(group.Key);
								group.Key.SetItemChecked((ShapeItem)group.Value[j], true);
								moved = true;
								break;
							}
							if (group.Value[j].IsActive)
							{
								isSet = true;
								group.Key.ClearSelection();
								// The active cell was the very last match, so the check wraps
								// around to the first match of the first group, as when b1 is
								// active in the example above.
								if (i == this.searchResults.Count - 1 && j == group.Value.Count - 1)
								{
									SpacedStackPanel panel2 = (SpacedStackPanel)this.searchResults.ElementAt(0).Key.Parent;
									panel2.SelectItem(this.searchResults.ElementAt(0).Key);
									this.searchResults.ElementAt(0).Key.SetItemChecked((ShapeItem)this.searchResults.ElementAt(0).Value[0], true);
									break;
								}
							}
						}
					}
					// No stored match was active, for example because the selection moved
					// elsewhere, so every group is cleared and the first match is checked.
					if (!isSet)
					{
						foreach (KeyValuePair<CollapsiblePanel, List<GridCell>> keyValuePair in this.searchResults)
						{
							keyValuePair.Key.ClearSelection();
						}
						SpacedStackPanel panel3 = (SpacedStackPanel)this.searchResults.ElementAt(0).Key.Parent;
						panel3.SelectItem(this.searchResults.ElementAt(0).Key);
						this.searchResults.ElementAt(0).Key.SetItemChecked((ShapeItem)this.searchResults.ElementAt(0).Value[0], true);
					}
					this.lastSearchText = text;
					result = 1;
				}
				else
				{
					// Fresh search: groups with no matches are not stored, but the count still
					// covers every group. Zero matches leave nothing checked and return 0.
					this.searchResults.Clear();
					int matchCount = 0;
					foreach (CollapsiblePanel groupItem in groupItems)
					{
						List<GridCell> matches = groupItem.FindItems(text);
						if (matches.Count > 0)
						{
							this.searchResults.Add(groupItem, matches);
						}
						matchCount += matches.Count;
					}
					if (this.searchResults.Count > 0)
					{
						SpacedStackPanel panel4 = (SpacedStackPanel)this.searchResults.ElementAt(0).Key.Parent;
						panel4.SelectItem(this.searchResults.ElementAt(0).Key);
						this.searchResults.ElementAt(0).Key.SetItemChecked((ShapeItem)this.searchResults.ElementAt(0).Value[0], true);
					}
					this.lastSearchText = text;
					result = matchCount;
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void AddShapeToLib()
		{
		}

		/// <summary>
		/// Only the shape library opens the library form; any other type shows a string-table
		/// message with an OK button instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OpenShapeLibDialog()
		{
			SyvoMex.LibType libType = this.CurrentLibType();
			if (libType == SyvoMex.LibType.Lib_ShapeLib)
			{
				AnimationLibraryForm form = new AnimationLibraryForm(null, libType);
				form.ShowModalWithHook(null);
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(177902), null, StringTable.GetString2(177938), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.弄不动, "", false);
			}
		}

		/// <summary>
		/// The shape library's picker form triggers a reload when it closes with Yes; other library
		/// types get a string-table message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ConfirmShapeLibReset()
		{
			SyvoMex.LibType libType = this.CurrentLibType();
			if (libType == SyvoMex.LibType.Lib_ShapeLib)
			{
				LibraryPickerForm form = new LibraryPickerForm(libType);
				if (form.ShowModalWithHook(null) == DialogResult.Yes)
				{
					this.ReloadLibData();
				}
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(177948), null, StringTable.GetString2(177938), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.弄不动, "", false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnLibTypeChanged(SyvoMex.LibType libType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void UpdateLayout()
		{
		}

		/// <summary>
		/// Calls a script function by name in the hosted page, passing args; a null browser is
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SendCommand(BrowserControl browser, string command, object[] args = null)
		{
			if (browser != null)
			{
				browser.InvokeScript(command, args);
			}
		}

		/// <summary>
		/// Creates the collections so the list, search and removal helpers never see null. The
		/// empty lastSearchText still leads to a fresh search for empty text, because searchResults
		/// starts empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LibraryPanel()
		{
			this.shapeItems = new List<ShapeItem>();
			this.libItems = new List<PageEntry>();
			this.libEnabled = new Dictionary<SyvoMex.LibType, bool>();
			this.lastSearchText = "";
			this.searchResults = new Dictionary<CollapsiblePanel, List<GridCell>>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LibraryPanel()
		{
			LibraryPanel.LibTitles = new Dictionary<SyvoMex.LibType, string>();
		}
	}
}
