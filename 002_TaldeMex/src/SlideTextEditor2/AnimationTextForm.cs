/*
 * A single shared dialog collects an ordered list of items in an item panel and passes them to one
 * of two browser-hosted scripting objects that generate slides. Items can be typed text, numbered
 * text, image files, or the selected PowerPoint shapes exported to temporary files. The add
 * buttons and the Enter key feed items into the panel, and a floating edit box lets the user
 * change a text item in place. OnGenerateClick chooses the scripting object from the selected tab,
 * then uses the result's Mark to choose an overlay state. The overlay state, screen snapshot and
 * progress value are shared by ShowOverlay, SetProgress, OnOverlayPaint and the overlay click
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using App.Common;
using App.Images;
using App.ItemPanels;
using App.Layout;
using App.Tabs.Pages;
using App.TextInput;
using ButtonControls2;
using Editing;
using Dialogs3;
using Layout;
using PaintSurface;
using TaldeMex.PocketUIDlgs.PocketFlash;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PAHelperTool;
using SyvoMex.PocketControls.PaButton;
using RemoteConfig;
using Resources3;
using Telemetry.Usage;
using UpdateService;
using WebBrowserHost;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideTextEditor2
{
	internal partial class AnimationTextForm : TitleBarForm, IItemEditor
	{
		/// <summary>
		/// Creates the instance only once, under instanceLock, and centers it on the active
		/// PowerPoint window by subtracting half the form size from that center: for a center of
		/// (960,540) and a width of 820, X = 960 - 410 = 550. Only creation is locked. The
		/// visibility check after the lock runs without it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowForm()
		{
			object lockObject;
			bool lockTaken;
			checked
			{
				lockObject = AnimationTextForm.instanceLock;
				lockTaken = false;
				try
				{
					Monitor.Enter(lockObject, ref lockTaken);
					if (AnimationTextForm.instance == null)
					{
						AnimationTextForm.instance = new AnimationTextForm();
						Point result;
						result = PowerPointHelpers.GetActiveWindowCenter();
						AnimationTextForm.instance.Location = new Point(result.X - AnimationTextForm.instance.Width / 2, result.Y - AnimationTextForm.instance.Height / 2);
						AnimationTextForm.instance.CanClose = false;
						AnimationTextForm.instance.TopMost = false;
						AnimationTextForm.instance.RestoreWindow();
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(lockObject);
					}
				}
				// A visible form is only raised. A hidden form also reloads both browser URLs,
				// because afterClose navigated both browsers to an empty address.
				if (AnimationTextForm.instance.Visible)
				{
					AnimationTextForm.instance.BringToFront();
				}
				else
				{
					AnimationTextForm.instance.RestoreWindow();
					AnimationTextForm.instance.primaryBrowser.Url = new Uri(SettingsLoader.GetPatchText());
					AnimationTextForm.instance.secondaryBrowser.Url = new Uri(SettingsLoader.GetUpdateText());
				}
			}
		}

		/// <summary>
		/// The order matters: InitializeBrowsers uses controls built by InitializeComponent, and
		/// HookEvents subscribes to the scripting objects that InitializeBrowsers creates. Hooking
		/// earlier would dereference null fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnimationTextForm()
		{
			checked
			{
				this.shapeTexts = new Dictionary<Shape, string>();
				this.progressText = StringTable.GetString2(197122);
				this.InitializeComponent();
				this.InitializeBrowsers();
				this.HookEvents();
				// The stored flag is cleared as soon as it is read, so the secondary tab is
				// preselected only on the first load.
				if (RegistryConfig.MellaDex.FirstLoadSuperFlash)
				{
					this.styleTabControl.SelectTab(this.secondaryTabPage);
					RegistryConfig.MellaDex.FirstLoadSuperFlash = false;
				}
			}
		}

		/// <summary>
		/// Returns the form to an empty state after closing: no input, no items, blank browsers and
		/// no overlay. ShowForm reloads the browsers the next time the form is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void afterClose()
		{
			checked
			{
				base.afterClose();
				this.inputTextBox.Text = "";
				this.itemPanel.ClearItems();
				AnimationTextForm.instance.primaryBrowser.NavigateTo("");
				AnimationTextForm.instance.secondaryBrowser.NavigateTo("");
				this.HideOverlay();
				base.Invalidate();
			}
		}

		/// <summary>
		/// Both scripting objects report progress to the same handler. Their selection changes, tab
		/// switches and changes to the item list all go to OnSelectionChanged, which recomputes
		/// whether Generate is enabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HookEvents()
		{
			this.primaryScripting.ProcessEvent += this.OnScriptProgress;
			this.secondaryScripting.ProcessEvent += this.OnScriptProgress;
			this.primaryScripting.SelectionChanged += this.OnSelectionChanged;
			this.secondaryScripting.SelectionChanged += this.OnSelectionChanged;
			this.styleTabControl.SelectedIndexChanged += this.OnSelectionChanged;
			this.itemPanel.ItemsChanged += new EventHandler(this.OnSelectionChanged);
		}

		/// <summary>
		/// Registers this form with the item panel as its edit host. Each browser gets its own
		/// FlashAnimationScripting object, with this form as user data. The final
		/// UpdateControlStates call disables Generate, because the panel is still empty at this
		/// point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeBrowsers()
		{
			this.itemPanel.SetEditHost(this);
			this.itemPanel.SetPlaceholderImage(ImageResources2.ImageResource05());
			this.primaryScripting = new FlashAnimationScripting();
			this.primaryScripting.SetUserData(this);
			this.secondaryScripting = new FlashAnimationScripting();
			this.secondaryScripting.SetUserData(this);
			this.primaryBrowser.ScriptingObject = this.primaryScripting;
			this.secondaryBrowser.ScriptingObject = this.secondaryScripting;
			this.primaryBrowser.Url = new Uri(SettingsLoader.GetPatchText());
			this.secondaryBrowser.Url = new Uri(SettingsLoader.GetUpdateText());
			this.UpdateControlStates();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormLoad(object sender, EventArgs e)
		{
			this.inputTextBox.Focus();
			this.inputTextBox.Invalidate();
		}

		/// <summary>
		/// Selecting all text on a visibility change means typing after the form reopens replaces
		/// the old input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormVisibleChanged(object sender, EventArgs e)
		{
			this.inputTextBox.SelectAll();
			this.inputTextBox.Invalidate();
		}

		/// <summary>
		/// After recording usage, this follows the same path as pressing Enter in the input box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddTextClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197160), StringTable.GetString2(59078), StringTable.GetString2(197170));
			this.CommitInputText();
		}

		/// <summary>
		/// Appends one Image item for each chosen path that still exists, in the order the dialog
		/// returns them. Cancelling the dialog adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddImageClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197194), StringTable.GetString2(59078), StringTable.GetString2(197204));
			new List<string>();
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Multiselect = true;
			openFileDialog.Filter = StringTable.GetString2(197228);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Title = StringTable.GetString2(60798);
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				foreach (string filePath in openFileDialog.FileNames)
				{
					if (File.Exists(filePath))
					{
						ItemPanel.ShapeItem item = new ItemPanel.ShapeItem
						{
							Kind = ItemPanel.ItemKind.Image,
							Text = filePath,
							IsEnabled = false
						};
						this.itemPanel.AddItem(item);
					}
				}
			}
		}

		/// <summary>
		/// If shapes are selected, each one is exported to a temporary file. The item keeps that
		/// file path as Text and keeps the live shape as SourceShape. With no selection, a warning
		/// is shown, but only once per form instance, because selectionHintShown is never reset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddShapeClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197466), StringTable.GetString2(59078), StringTable.GetString2(197476));
			if (PowerPointHelpers.HasSelectedShapes(null))
			{
				foreach (object obj in PowerPointHelpers.GetSelectedShapeRange())
				{
					Shape shape = (Shape)obj;
					// A shape is skipped only when all four hold: it has a text frame, no visible
					// fill, no visible line, and empty text. Any other shape is added.
					if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || shape.Fill.Visible != Microsoft.Office.Core.MsoTriState.msoFalse || shape.Line.Visible != Microsoft.Office.Core.MsoTriState.msoFalse || !string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
					{
						ItemPanel.ShapeItem item = new ItemPanel.ShapeItem
						{
							Kind = ItemPanel.ItemKind.Shape,
							SourceShape = shape,
							Text = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "")
						};
						this.itemPanel.AddItem(item);
					}
				}
			}
			else if (!this.selectionHintShown)
			{
				this.selectionHintShown = true;
				MessageDisplay.Show2(StringTable.GetString2(197500), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
			}
		}

		/// <summary>
		/// If the input parses as an integer greater than 1, the typed text becomes a numbered Text
		/// item and the input is cleared. "5" gives an item "5". Empty input, non-numeric text, 0,
		/// 1 or a negative number instead adds a numbered item with the table's default text, and
		/// the input is left as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAddNumberClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197598), StringTable.GetString2(59078), StringTable.GetString2(197608));
			int number = 0;
			if (!string.IsNullOrEmpty(this.inputTextBox.Text) && int.TryParse(this.inputTextBox.Text, out number) && number > 1)
			{
				ItemPanel.ShapeItem item = new ItemPanel.ShapeItem
				{
					Kind = ItemPanel.ItemKind.Text,
					Text = this.inputTextBox.Text,
					IsNumbered = true
				};
				this.itemPanel.AddItem(item);
				this.inputTextBox.Clear();
				return;
			}
			ItemPanel.ShapeItem item2 = new ItemPanel.ShapeItem
			{
				Kind = ItemPanel.ItemKind.Text,
				Text = StringTable.GetString2(72384),
				IsNumbered = true
			};
			this.itemPanel.AddItem(item2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnClearClick(object sender, EventArgs e)
		{
			this.itemPanel.ClearItems();
			this.itemPanel.RefreshLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEditLeave(object sender, EventArgs e)
		{
			this.ExitEditModel();
		}

		/// <summary>
		/// Updates the edited item live as the user types. The box is resized after RefreshLayout,
		/// so it uses the bounds from that layout pass. Bounds of 200x40 give a box of 202x50.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEditTextChanged(object sender, EventArgs e)
		{
			if (this.editingItem != null)
			{
				this.editingItem.Text = this.editTextBox.Text;
				this.itemPanel.RefreshLayout();
				checked
				{
					this.editTextBox.Size = new Size(this.editingItem.RenderBounds.Width + 2, this.editingItem.RenderBounds.Height + 10);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInputEnter(object sender, EventArgs e)
		{
			this.inputTextBox.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInputMouseEnter(object sender, EventArgs e)
		{
			this.inputTextBox.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInputSubmit(object sender, EventArgs e)
		{
			this.CommitInputText();
		}

		/// <summary>
		/// Edit callback for a panel item. For an image, the first existing file chosen replaces
		/// the item's path, and each further file is inserted after the previous one, so choosing
		/// A, B, C keeps that order. isEditing is true only while the dialog is open. For a text
		/// item, the edit box is placed over the item, and isEditing stays true until ExitEditModel
		/// runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ItemEdited(ItemPanel.ShapeItem item)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197630), StringTable.GetString2(59078), StringTable.GetString2(197640));
			this.isEditing = true;
			if (item.Kind == ItemPanel.ItemKind.Image)
			{
				new List<string>();
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = true;
				// This file filter uses a different string-table entry from the one used by the
				// add-image button.
				openFileDialog.Filter = StringTable.GetString2(63474);
				openFileDialog.FilterIndex = 1;
				openFileDialog.Title = StringTable.GetString2(60798);
				checked
				{
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						bool firstFile = true;
						foreach (string filePath in openFileDialog.FileNames)
						{
							// Missing files are skipped without using up the first-file slot, so
							// the first existing file is the one that replaces the item's path.
							if (File.Exists(filePath) && firstFile)
							{
								firstFile = false;
								item.Text = filePath;
							}
							else if (File.Exists(filePath))
							{
								ItemPanel.ShapeItem item2 = new ItemPanel.ShapeItem
								{
									Kind = ItemPanel.ItemKind.Image,
									Text = filePath,
									IsEnabled = false
								};
								this.itemPanel.InsertItemAfter(item, item2);
								// Moving item forward makes the next file go after the one just
								// inserted, not after the original item.
								item = item2;
							}
						}
					}
				}
				this.isEditing = false;
				return;
			}
			if (item.Kind == ItemPanel.ItemKind.Text)
			{
				this.editingItem = item;
				this.editTextBox.Visible = true;
				this.editTextBox.Location = new Point(item.RenderBounds.X, item.RenderBounds.Y);
				this.editTextBox.Size = new Size(this.editingItem.RenderBounds.Width + 2, this.editingItem.RenderBounds.Height + 10);
				this.editTextBox.Text = item.Text;
				this.editTextBox.Focus();
				// Places the caret at the end of the text rather than selecting it.
				this.editTextBox.SelectionStart = this.editTextBox.Text.Length;
				return;
			}
			this.isEditing = false;
			this.editingItem = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEditing()
		{
			return this.isEditing;
		}

		/// <summary>
		/// Writes the edit box text back to the item and removes the item if that text is empty.
		/// The reset that follows runs in every case, so calling this with no edit in progress only
		/// hides and clears the box. The edit box's Leave handler calls it, and so does
		/// CommitInputText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExitEditModel()
		{
			if (this.editingItem != null)
			{
				this.editingItem.Text = this.editTextBox.Text;
				this.itemPanel.RefreshLayout();
				if (string.IsNullOrEmpty(this.editingItem.Text))
				{
					this.itemPanel.RemoveItem(this.editingItem, true);
					this.editingItem = null;
				}
			}
			this.isEditing = false;
			this.editingItem = null;
			this.editTextBox.Visible = false;
			this.editTextBox.Text = "";
		}

		/// <summary>
		/// Works in two modes. During an in-place text edit, the input box text is applied to the
		/// edited item, and empty text removes the item; the input is then cleared and
		/// ExitEditModel ends the edit. Otherwise, empty input does nothing and non-empty input is
		/// appended as a new Text item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommitInputText()
		{
			if (this.editingItem != null && this.isEditing)
			{
				if (string.IsNullOrEmpty(this.inputTextBox.Text))
				{
					this.itemPanel.RemoveItem(this.editingItem, true);
				}
				this.editingItem.Text = this.inputTextBox.Text;
				if (string.IsNullOrEmpty(this.editingItem.Text))
				{
					this.itemPanel.RemoveItem(this.editingItem, true);
					this.editingItem = null;
				}
				this.itemPanel.RefreshLayout();
				this.inputTextBox.Clear();
				this.ExitEditModel();
				return;
			}
			if (string.IsNullOrEmpty(this.inputTextBox.Text))
			{
				return;
			}
			ItemPanel.ShapeItem item = new ItemPanel.ShapeItem
			{
				Kind = ItemPanel.ItemKind.Text,
				Text = this.inputTextBox.Text
			};
			this.itemPanel.AddItem(item);
			this.inputTextBox.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnScriptProgress(int progress)
		{
			this.SetProgress(progress);
		}

		/// <summary>
		/// Usage is recorded only when the sender is one of the two scripting objects. Tab switches
		/// and item-list changes only trigger the recompute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if (sender == this.primaryScripting)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197664), StringTable.GetString2(59078), StringTable.GetString2(197674));
			}
			else if (sender == this.secondaryScripting)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197702), StringTable.GetString2(59078), StringTable.GetString2(197712));
			}
			this.UpdateControlStates();
		}

		/// <summary>
		/// Generate is enabled only when the panel has at least one item and the selected tab's
		/// scripting object has a non-null current unit. Text still waiting in the input box does
		/// not count. The two option checkboxes are shown only on the primary tab.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControlStates()
		{
			List<ItemPanel.ShapeItem> items = this.itemPanel.GetItems();
			if (items.Count == 0)
			{
				this.generateButton.Enabled = false;
			}
			else if (this.styleTabControl.SelectedTab == this.primaryTabPage)
			{
				this.generateButton.Enabled = (this.primaryScripting.GetCurrentUnit() != null);
			}
			else
			{
				this.generateButton.Enabled = (this.secondaryScripting.GetCurrentUnit() != null);
			}
			this.rightOptionCheckBox.Visible = (this.styleTabControl.SelectedTab == this.primaryTabPage);
			this.leftOptionCheckBox.Visible = (this.styleTabControl.SelectedTab == this.primaryTabPage);
		}

		/// <summary>
		/// Text still in the input box is added as a final Text item to the list passed on.
		/// Generation runs synchronously on the UI thread, with the Processing overlay shown, on
		/// the selected tab's scripting object, and both checkbox values are passed. The overlay
		/// Retry path calls this again with a null sender.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGenerateClick(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(197150), StringTable.GetString2(197740), StringTable.GetString2(59078), StringTable.GetString2(197750));
			List<ItemPanel.ShapeItem> list = this.itemPanel.GetItems();
			if (!string.IsNullOrEmpty(this.inputTextBox.Text))
			{
				List<ItemPanel.ShapeItem> list2 = list;
				ItemPanel.ShapeItem item = new ItemPanel.ShapeItem
				{
					Kind = ItemPanel.ItemKind.Text,
					Text = this.inputTextBox.Text
				};
				list2.Add(item);
			}
			if (list.Count > 0)
			{
				this.ShowOverlay(AnimationTextForm.OverlayState.Processing);
				// This starting value is replaced in both branches below.
				BaseResult baseResult = (BaseResult)true;
				if (this.styleTabControl.SelectedTab == this.primaryTabPage)
				{
					baseResult = this.primaryScripting.GenerateSlides(list, this.rightOptionCheckBox.Checked, this.leftOptionCheckBox.Checked);
				}
				else
				{
					baseResult = this.secondaryScripting.GenerateSlides(list, this.rightOptionCheckBox.Checked, this.leftOptionCheckBox.Checked);
				}
				this.HideOverlay();
				// The result converts to bool. When it is false, Mark chooses the follow-up: 100
				// shows UpdateRequired, 101 shows ActivationRequired with no message, 102 shows
				// ActivationRequired plus the result message, and any other value shows Failed
				// plus the message.
				bool flag = (bool)baseResult;
				if (!flag)
				{
					checked
					{
						switch (baseResult.Mark)
						{
						case 100:
							this.ShowOverlay(AnimationTextForm.OverlayState.UpdateRequired);
							break;
						case 101:
							this.ShowOverlay(AnimationTextForm.OverlayState.ActivationRequired);
							break;
						case 102:
							this.ShowOverlay(AnimationTextForm.OverlayState.ActivationRequired);
							MessageDisplay.Show2(baseResult.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
							break;
						default:
							this.ShowOverlay(AnimationTextForm.OverlayState.Failed);
							MessageDisplay.Show2(baseResult.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
							break;
						}
					}
				}
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(197778), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
			}
		}

		/// <summary>
		/// Covers the content panel with a dimmed still image of itself. The overlay is hidden
		/// while the screen area under the panel is captured, and the previous snapshot is disposed
		/// and replaced. In the Processing state the form is made TopMost, which HideOverlay
		/// undoes, and the button is hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowOverlay(AnimationTextForm.OverlayState source)
		{
			if (source == AnimationTextForm.OverlayState.Processing)
			{
				base.TopMost = true;
			}
			this.overlayVisible = true;
			this.overlayState = source;
			Size size = this.contentPanel.Size;
			checked
			{
				this.overlayPanel.Visible = false;
				this.overlayPanel.Size = size;
				this.overlayPanel.Location = new Point(0, 0);
				this.overlayButton.Visible = (this.overlayState != AnimationTextForm.OverlayState.Processing);
				if (source == AnimationTextForm.OverlayState.Failed)
				{
					this.overlayButton.Text = StringTable.GetString2(197814);
				}
				else if (source == AnimationTextForm.OverlayState.UpdateRequired)
				{
					this.overlayButton.Text = StringTable.GetString2(197822);
				}
				else if (source == AnimationTextForm.OverlayState.ActivationRequired)
				{
					this.overlayButton.Text = StringTable.GetString2(197834);
				}
				if (this.overlayState != AnimationTextForm.OverlayState.Processing)
				{
					this.overlayButton.Size = GeometryHelper.ScaleSizeToDpi(new Size(96, 29));
					this.overlayButton.Location = GeometryHelper.ScalePointToDpi(new Point(368, 394));
					// Centers the button horizontally. With a panel width of 821 and a button
					// width of 96 at 100% DPI, Left = (821 - 96) / 2 = 362.
					this.overlayButton.Left = (this.overlayPanel.Width - this.overlayButton.Width) / 2;
				}
				Bitmap bitmap = new Bitmap(size.Width, size.Height);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// The pause and the message pumping let pending repaints reach the screen
					// before CopyFromScreen, so the capture shows the current content rather than
					// the overlay just hidden.
					Thread.Sleep(100);
					Application.DoEvents();
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					graphics.CopyFromScreen(this.contentPanel.PointToScreen(Point.Empty), Point.Empty, size);
					if (this.overlaySnapshot != null)
					{
						this.overlaySnapshot.Dispose();
						this.overlaySnapshot = null;
					}
					this.overlaySnapshot = bitmap;
				}
				this.overlayPanel.Visible = true;
				this.overlayPanel.BringToFront();
				this.overlayPanel.Invalidate();
				// Generation runs on this same thread, so pumping messages here lets the overlay
				// paint before the long call starts.
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Stores the value, and repaints only while the overlay is visible. Pumping messages is
		/// what lets progress appear during synchronous generation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetProgress(int value)
		{
			this.progressValue = value;
			if (this.overlayPanel.Visible)
			{
				this.overlayPanel.Invalidate();
				Application.DoEvents();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideOverlay()
		{
			base.TopMost = false;
			this.overlayPanel.Visible = false;
			this.overlayVisible = false;
			Application.DoEvents();
		}

		/// <summary>
		/// Draws the snapshot, then covers it with black at alpha 150 out of 255. It adds an image
		/// chosen by the overlay state, centered horizontally with a DPI-scaled Y of 190. In the
		/// Processing state, the progress label is drawn centered along the bottom of the image
		/// rectangle, shortened by 28 scaled pixels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOverlayPaint(object sender, PaintEventArgs e)
		{
			checked
			{
				if (this.overlayPanel.Visible && this.overlaySnapshot != null)
				{
					e.Graphics.DrawImage(this.overlaySnapshot, 0, 0);
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(150, 0, 0, 0)), 0, 0, this.overlaySnapshot.Width, this.overlaySnapshot.Height);
					Image image = null;
					if (this.overlayState == AnimationTextForm.OverlayState.Processing)
					{
						image = ImageResources2.LoadProcessingImage();
					}
					else if (this.overlayState == AnimationTextForm.OverlayState.Failed)
					{
						image = ImageResources2.LoadImage57();
					}
					if (this.overlayState == AnimationTextForm.OverlayState.UpdateRequired)
					{
						image = ImageResources2.LoadImage59();
					}
					if (this.overlayState == AnimationTextForm.OverlayState.ActivationRequired)
					{
						image = ImageResources2.LoadImage60();
					}
					if (image != null)
					{
						Point point = GeometryHelper.ScalePointToDpi(new Point(317, 190));
						Size size = GeometryHelper.ScaleSizeToDpi(image.Size);
						point.X = (this.overlayPanel.Width - size.Width) / 2;
						e.Graphics.DrawImage(image, new Rectangle(point, size));
						if (this.overlayState == AnimationTextForm.OverlayState.Processing)
						{
							Rectangle layoutRectangle = new Rectangle(point, size);
							layoutRectangle.Height -= GeometryHelper.ScaleIntToDpi(28);
							StringFormat stringFormat = new StringFormat();
							stringFormat.LineAlignment = StringAlignment.Far;
							stringFormat.Alignment = StringAlignment.Center;
							// A value from 0 to 100 is formatted into progressText plus the
							// string-table suffix, so 42 is inserted as 42. A value outside that
							// range, such as -1, shows progressText alone.
							string progressLabel = (this.progressValue >= 0 && this.progressValue <= 100) ? string.Format(this.progressText + StringTable.GetString2(184454), this.progressValue) : this.progressText;
							if (this.progressFont == null)
							{
								// The font is created on first use and then reused for every later
								// paint.
								this.progressFont = new Font(this.Font.FontFamily, (float)GeometryHelper.ScaleIntToDpi(11));
							}
							e.Graphics.DrawString(progressLabel, this.progressFont, Brushes.White, layoutRectangle, stringFormat);
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides the overlay first, then acts on the state that was shown. Failed retries the whole
		/// generation. UpdateRequired starts an update check and brings the form back to the front.
		/// ActivationRequired calls NotifyStartup. In the Processing state the button is hidden, so
		/// nothing happens here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOverlayButtonClick(object sender, EventArgs e)
		{
			this.HideOverlay();
			checked
			{
				if (this.overlayState == AnimationTextForm.OverlayState.Failed)
				{
					this.OnGenerateClick(null, EventArgs.Empty);
				}
				else if (this.overlayState != AnimationTextForm.OverlayState.Processing)
				{
					if (this.overlayState == AnimationTextForm.OverlayState.UpdateRequired)
					{
						Application.DoEvents();
						base.Invalidate();
						UpdateManager.GetInstance().CheckForUpdate();
						base.BringToFront();
					}
					else if (this.overlayState == AnimationTextForm.OverlayState.ActivationRequired)
					{
						Application.DoEvents();
						base.Invalidate();
						PowerPointHelpers.GetInstance().NotifyStartup();
					}
				}
			}
		}

		/// <summary>
		/// Clicking the dimmed background dismisses the overlay only in the three result states. It
		/// cannot cancel the Processing overlay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOverlayClick(object sender, EventArgs e)
		{
			if (this.overlayState == AnimationTextForm.OverlayState.Failed || this.overlayState == AnimationTextForm.OverlayState.UpdateRequired || this.overlayState == AnimationTextForm.OverlayState.ActivationRequired)
			{
				this.HideOverlay();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: it creates all controls, suspends their layout, sets their
		/// properties, and wires events. Enter in the input box goes to OnInputSubmit, edits go to
		/// OnEditTextChanged, and overlay clicks and paints go to their handlers. Layout is resumed
		/// at the end. The overlay panel starts small and hidden, and ShowOverlay resizes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			checked
			{
				this.inputPanel = new DesignPanel();
				this.inputLayout = new TableLayoutPanel();
				this.inputTextBox = new PlaceholderTextBox();
				this.addButtonPanel = new DesignPanel();
				this.addTextButton = new PaStyleButton();
				this.toolbarPanel = new Panel();
				this.addImageButton = new StatefulButton();
				this.addNumberButton = new StatefulButton();
				this.addShapeButton = new StatefulButton();
				this.rightOptionCheckBox = new AnimCheckBox();
				this.leftOptionCheckBox = new AnimCheckBox();
				this.itemsLabel = new Label();
				this.itemsPanelBorder = new DesignPanel();
				this.editTextBox = new PlaceholderTextBox();
				this.itemPanel = new ItemPanel();
				this.inputLabel = new Label();
				this.generateButton = new PaStyleButton();
				this.clearButton = new PaStyleButton();
				this.overlayPanel = new DesignPanel();
				this.overlayButton = new PaStyleButton();
				this.contentPanel = new DesignPanel();
				this.styleTabControl = new StyledTabControls.StyledTabControl();
				this.primaryTabPage = new ColoredTabPage();
				this.primaryBrowserPanel = new DesignPanel();
				this.primaryBrowser = new BrowserControl();
				this.secondaryTabPage = new ColoredTabPage();
				this.secondaryBrowserPanel = new DesignPanel();
				this.secondaryBrowser = new BrowserControl();
				this.inputPanel.SuspendLayout();
				this.inputLayout.SuspendLayout();
				this.addButtonPanel.SuspendLayout();
				this.toolbarPanel.SuspendLayout();
				this.itemsPanelBorder.SuspendLayout();
				this.overlayPanel.SuspendLayout();
				this.contentPanel.SuspendLayout();
				this.styleTabControl.SuspendLayout();
				this.primaryTabPage.SuspendLayout();
				this.primaryBrowserPanel.SuspendLayout();
				this.secondaryTabPage.SuspendLayout();
				this.secondaryBrowserPanel.SuspendLayout();
				base.SuspendLayout();
				this.ExitButton.FlatAppearance.BorderColor = Color.White;
				this.ExitButton.FlatAppearance.BorderSize = 0;
				this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
				this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
				this.inputPanel.BackColor = Color.White;
				this.inputPanel.DrawBottomLine = true;
				this.inputPanel.BorderColor = Color.FromArgb(194, 194, 194);
				this.inputPanel.DrawLeftLine = true;
				this.inputPanel.DrawRightLine = true;
				this.inputPanel.DrawTopLine = true;
				this.inputPanel.ShowBorder = true;
				this.inputPanel.BorderWidth = 2;
				this.inputPanel.Controls.Add(this.inputLayout);
				this.inputPanel.Location = new Point(26, 377);
				this.inputPanel.Name = StringTable.GetString2(144194);
				this.inputPanel.BottomBorderOffset = 0;
				this.inputPanel.RightBorderOffset = 0;
				this.inputPanel.Padding = new Padding(1);
				this.inputPanel.Size = new Size(391, 176);
				this.inputPanel.TabIndex = 51;
				this.inputLayout.ColumnCount = 1;
				this.inputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				this.inputLayout.Controls.Add(this.inputTextBox, 0, 3);
				this.inputLayout.Controls.Add(this.addButtonPanel, 0, 4);
				this.inputLayout.Controls.Add(this.toolbarPanel, 0, 1);
				this.inputLayout.Dock = DockStyle.Fill;
				this.inputLayout.Location = new Point(1, 1);
				this.inputLayout.Margin = new Padding(0);
				this.inputLayout.Name = StringTable.GetString2(132414);
				this.inputLayout.RowCount = 5;
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 4f));
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 18f));
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 31f));
				this.inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
				this.inputLayout.Size = new Size(389, 174);
				this.inputLayout.TabIndex = 0;
				this.inputTextBox.AcceptsReturn = true;
				this.inputTextBox.BorderStyle = BorderStyle.None;
				this.inputTextBox.Dock = DockStyle.Fill;
				this.inputTextBox.PlaceholderText = StringTable.GetString2(197848);
				this.inputTextBox.PlaceholderColor = Color.LightGray;
				this.inputTextBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
				this.inputTextBox.ForeColor = Color.DimGray;
				this.inputTextBox.ImeMode = ImeMode.On;
				this.inputTextBox.Location = new Point(0, 27);
				this.inputTextBox.Margin = new Padding(0);
				this.inputTextBox.Multiline = true;
				this.inputTextBox.Name = StringTable.GetString2(176122);
				this.inputTextBox.ShowBorder = false;
				this.inputTextBox.Size = new Size(389, 116);
				this.inputTextBox.TabIndex = 1;
				this.inputTextBox.CenterVertically = false;
				this.inputTextBox.AllowNewLine = false;
				this.inputTextBox.AddEnterPressedHandler(new EventHandler(this.OnInputSubmit));
				this.inputTextBox.Enter += this.OnInputEnter;
				this.inputTextBox.MouseEnter += this.OnInputMouseEnter;
				this.addButtonPanel.BackColor = Color.White;
				this.addButtonPanel.DrawBottomLine = false;
				this.addButtonPanel.BorderColor = Color.FromArgb(194, 194, 194);
				this.addButtonPanel.DrawLeftLine = false;
				this.addButtonPanel.DrawRightLine = false;
				this.addButtonPanel.DrawTopLine = true;
				this.addButtonPanel.ShowBorder = true;
				this.addButtonPanel.BorderWidth = 0;
				this.addButtonPanel.Controls.Add(this.addTextButton);
				this.addButtonPanel.Dock = DockStyle.Fill;
				this.addButtonPanel.Location = new Point(0, 143);
				this.addButtonPanel.Margin = new Padding(0);
				this.addButtonPanel.Name = StringTable.GetString2(149682);
				this.addButtonPanel.BottomBorderOffset = 0;
				this.addButtonPanel.RightBorderOffset = 0;
				this.addButtonPanel.Padding = new Padding(0, 1, 0, 0);
				this.addButtonPanel.Size = new Size(389, 31);
				this.addButtonPanel.TabIndex = 51;
				this.addTextButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
				this.addTextButton.Dock = DockStyle.Fill;
				this.addTextButton.Image = ImageResources2.GetBitmap29();
				this.addTextButton.Location = new Point(0, 1);
				this.addTextButton.Margin = new Padding(0);
				this.addTextButton.Name = StringTable.GetString2(197892);
				this.addTextButton.RoundCorner = false;
				this.addTextButton.ShowBorder = false;
				this.addTextButton.Size = new Size(389, 30);
				this.addTextButton.TabIndex = 106;
				this.addTextButton.Text = StringTable.GetString2(197916);
				this.addTextButton.Click += this.OnAddTextClick;
				this.toolbarPanel.Controls.Add(this.addImageButton);
				this.toolbarPanel.Controls.Add(this.addNumberButton);
				this.toolbarPanel.Controls.Add(this.addShapeButton);
				this.toolbarPanel.Dock = DockStyle.Fill;
				this.toolbarPanel.Location = new Point(0, 4);
				this.toolbarPanel.Margin = new Padding(0);
				this.toolbarPanel.Name = StringTable.GetString2(133030);
				this.toolbarPanel.Size = new Size(389, 18);
				this.toolbarPanel.TabIndex = 52;
				this.addImageButton.BackColor = Color.White;
				this.addImageButton.BackgroundImage = ImageResources2.GetBitmap61();
				this.addImageButton.BackgroundImageLayout = ImageLayout.Stretch;
				this.addImageButton.DisabledImage = null;
				this.addImageButton.HoverImage = ImageResources2.GetBitmap60();
				this.addImageButton.NormalImage = ImageResources2.GetBitmap61();
				this.addImageButton.PressedImage = ImageResources2.GetBitmap62();
				this.addImageButton.DisabledBorderColor = Color.White;
				this.addImageButton.DisabledBackColor = Color.Transparent;
				this.addImageButton.Checkable = false;
				this.addImageButton.FlatAppearance.BorderColor = Color.White;
				this.addImageButton.FlatAppearance.BorderSize = 0;
				this.addImageButton.FlatStyle = FlatStyle.Flat;
				this.addImageButton.ForeColor = Color.Transparent;
				this.addImageButton.HoverBorderColor = Color.White;
				this.addImageButton.HoverBackColor = Color.Transparent;
				this.addImageButton.Checked = false;
				this.addImageButton.Location = new Point(4, 0);
				this.addImageButton.Margin = new Padding(0);
				this.addImageButton.Name = StringTable.GetString2(189016);
				this.addImageButton.NormalBorderColor = Color.White;
				this.addImageButton.NormalBackColor = Color.Transparent;
				this.addImageButton.PressedBorderColor = Color.White;
				this.addImageButton.PressedBackColor = Color.Transparent;
				this.addImageButton.ShowBorder = false;
				this.addImageButton.ShowBackColor = false;
				this.addImageButton.Size = new Size(18, 18);
				this.addImageButton.TabIndex = 91;
				this.HelpToolTip.SetToolTip(this.addImageButton, StringTable.GetString2(189046));
				this.addImageButton.UseVisualStyleBackColor = false;
				this.addImageButton.Click += this.OnAddImageClick;
				this.addNumberButton.BackColor = Color.Transparent;
				this.addNumberButton.BackgroundImage = ImageResources2.Image14();
				this.addNumberButton.BackgroundImageLayout = ImageLayout.Stretch;
				this.addNumberButton.DisabledImage = null;
				this.addNumberButton.HoverImage = ImageResources2.Image15();
				this.addNumberButton.NormalImage = ImageResources2.Image14();
				this.addNumberButton.PressedImage = ImageResources2.Image15();
				this.addNumberButton.DisabledBorderColor = Color.White;
				this.addNumberButton.DisabledBackColor = Color.Transparent;
				this.addNumberButton.Checkable = false;
				this.addNumberButton.FlatAppearance.BorderColor = Color.White;
				this.addNumberButton.FlatAppearance.BorderSize = 0;
				this.addNumberButton.FlatStyle = FlatStyle.Flat;
				this.addNumberButton.ForeColor = Color.Transparent;
				this.addNumberButton.HoverBorderColor = Color.White;
				this.addNumberButton.HoverBackColor = Color.Transparent;
				this.addNumberButton.Checked = false;
				this.addNumberButton.Location = new Point(54, 0);
				this.addNumberButton.Margin = new Padding(0);
				this.addNumberButton.Name = StringTable.GetString2(197928);
				this.addNumberButton.NormalBorderColor = Color.White;
				this.addNumberButton.NormalBackColor = Color.Transparent;
				this.addNumberButton.PressedBorderColor = Color.White;
				this.addNumberButton.PressedBackColor = Color.Transparent;
				this.addNumberButton.ShowBorder = false;
				this.addNumberButton.ShowBackColor = false;
				this.addNumberButton.Size = new Size(18, 18);
				this.addNumberButton.TabIndex = 92;
				this.HelpToolTip.SetToolTip(this.addNumberButton, StringTable.GetString2(197948));
				this.addNumberButton.UseVisualStyleBackColor = false;
				this.addNumberButton.Click += this.OnAddNumberClick;
				this.addShapeButton.BackColor = Color.Transparent;
				this.addShapeButton.BackgroundImage = ImageResources2.ShapeButtonImage();
				this.addShapeButton.BackgroundImageLayout = ImageLayout.Stretch;
				this.addShapeButton.DisabledImage = null;
				this.addShapeButton.HoverImage = ImageResources2.ImageResource27();
				this.addShapeButton.NormalImage = ImageResources2.ShapeButtonImage();
				this.addShapeButton.PressedImage = ImageResources2.ImageResource29();
				this.addShapeButton.DisabledBorderColor = Color.White;
				this.addShapeButton.DisabledBackColor = Color.Transparent;
				this.addShapeButton.Checkable = false;
				this.addShapeButton.FlatAppearance.BorderColor = Color.White;
				this.addShapeButton.FlatAppearance.BorderSize = 0;
				this.addShapeButton.FlatStyle = FlatStyle.Flat;
				this.addShapeButton.ForeColor = Color.Transparent;
				this.addShapeButton.HoverBorderColor = Color.White;
				this.addShapeButton.HoverBackColor = Color.Transparent;
				this.addShapeButton.Checked = false;
				this.addShapeButton.Location = new Point(29, 0);
				this.addShapeButton.Margin = new Padding(0);
				this.addShapeButton.Name = StringTable.GetString2(188940);
				this.addShapeButton.NormalBorderColor = Color.White;
				this.addShapeButton.NormalBackColor = Color.Transparent;
				this.addShapeButton.PressedBorderColor = Color.White;
				this.addShapeButton.PressedBackColor = Color.Transparent;
				this.addShapeButton.ShowBorder = false;
				this.addShapeButton.ShowBackColor = false;
				this.addShapeButton.Size = new Size(18, 18);
				this.addShapeButton.TabIndex = 92;
				this.HelpToolTip.SetToolTip(this.addShapeButton, StringTable.GetString2(188970));
				this.addShapeButton.UseVisualStyleBackColor = false;
				this.addShapeButton.Click += this.OnAddShapeClick;
				this.rightOptionCheckBox.AutoSize = true;
				this.rightOptionCheckBox.BackColor = Color.Transparent;
				this.rightOptionCheckBox.BindData = null;
				this.rightOptionCheckBox.BRectangle = true;
				this.rightOptionCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
				this.rightOptionCheckBox.Location = new Point(108, 583);
				this.rightOptionCheckBox.Name = StringTable.GetString2(198006);
				this.rightOptionCheckBox.Size = new Size(87, 21);
				this.rightOptionCheckBox.TabIndex = 101;
				this.rightOptionCheckBox.Text = StringTable.GetString2(198026);
				this.rightOptionCheckBox.UseVisualStyleBackColor = false;
				this.leftOptionCheckBox.AutoSize = true;
				this.leftOptionCheckBox.BackColor = Color.Transparent;
				this.leftOptionCheckBox.BindData = null;
				this.leftOptionCheckBox.BRectangle = true;
				this.leftOptionCheckBox.Checked = true;
				this.leftOptionCheckBox.CheckState = CheckState.Checked;
				this.leftOptionCheckBox.Font = new Font(StringTable.GetString2(56636), 9f);
				this.leftOptionCheckBox.Location = new Point(27, 583);
				this.leftOptionCheckBox.Name = StringTable.GetString2(198040);
				this.leftOptionCheckBox.Size = new Size(75, 21);
				this.leftOptionCheckBox.TabIndex = 102;
				this.leftOptionCheckBox.Text = StringTable.GetString2(198074);
				this.HelpToolTip.SetToolTip(this.leftOptionCheckBox, StringTable.GetString2(198086));
				this.leftOptionCheckBox.UseVisualStyleBackColor = false;
				this.itemsLabel.AutoSize = true;
				this.itemsLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
				this.itemsLabel.ForeColor = Color.FromArgb(18, 18, 18);
				this.itemsLabel.Location = new Point(29, 10);
				this.itemsLabel.Name = StringTable.GetString2(146602);
				this.itemsLabel.Size = new Size(68, 20);
				this.itemsLabel.TabIndex = 100;
				this.itemsLabel.Text = StringTable.GetString2(198110);
				this.itemsPanelBorder.AutoSize = true;
				this.itemsPanelBorder.BackColor = Color.White;
				this.itemsPanelBorder.DrawBottomLine = true;
				this.itemsPanelBorder.BorderColor = Color.FromArgb(216, 216, 216);
				this.itemsPanelBorder.DrawLeftLine = true;
				this.itemsPanelBorder.DrawRightLine = true;
				this.itemsPanelBorder.DrawTopLine = true;
				this.itemsPanelBorder.ShowBorder = true;
				this.itemsPanelBorder.BorderWidth = 2;
				this.itemsPanelBorder.Controls.Add(this.editTextBox);
				this.itemsPanelBorder.Controls.Add(this.itemPanel);
				this.itemsPanelBorder.Location = new Point(26, 35);
				this.itemsPanelBorder.Name = StringTable.GetString2(198124);
				this.itemsPanelBorder.BottomBorderOffset = 0;
				this.itemsPanelBorder.RightBorderOffset = 0;
				this.itemsPanelBorder.Padding = new Padding(1);
				this.itemsPanelBorder.Size = new Size(391, 306);
				this.itemsPanelBorder.TabIndex = 104;
				this.editTextBox.AcceptsReturn = true;
				this.editTextBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
				this.editTextBox.BackColor = Color.White;
				this.editTextBox.BorderStyle = BorderStyle.None;
				this.editTextBox.PlaceholderText = StringTable.GetString2(197848);
				this.editTextBox.PlaceholderColor = Color.DarkGray;
				this.editTextBox.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
				this.editTextBox.ForeColor = Color.FromArgb(64, 64, 64);
				this.editTextBox.ImeMode = ImeMode.On;
				this.editTextBox.Location = new Point(3, 107);
				this.editTextBox.Margin = new Padding(0);
				this.editTextBox.Multiline = true;
				this.editTextBox.Name = StringTable.GetString2(198152);
				this.editTextBox.ShowBorder = true;
				this.editTextBox.Size = new Size(387, 63);
				this.editTextBox.TabIndex = 95;
				this.editTextBox.CenterVertically = true;
				this.editTextBox.Visible = false;
				this.editTextBox.AllowNewLine = false;
				this.editTextBox.TextChanged += this.OnEditTextChanged;
				this.itemPanel.AutoScroll = true;
				this.itemPanel.BackColor = Color.White;
				this.itemPanel.Dock = DockStyle.Fill;
				this.itemPanel.Location = new Point(1, 1);
				this.itemPanel.Name = StringTable.GetString2(198168);
				this.itemPanel.PanelColor = Color.White;
				this.itemPanel.Size = new Size(389, 304);
				this.itemPanel.TabIndex = 0;
				this.inputLabel.AutoSize = true;
				this.inputLabel.Font = new Font(StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
				this.inputLabel.ForeColor = Color.FromArgb(18, 18, 18);
				this.inputLabel.Location = new Point(30, 352);
				this.inputLabel.Name = StringTable.GetString2(174728);
				this.inputLabel.Size = new Size(102, 20);
				this.inputLabel.TabIndex = 100;
				this.inputLabel.Text = StringTable.GetString2(198200);
				this.generateButton.Location = new Point(697, 574);
				this.generateButton.Name = StringTable.GetString2(142986);
				this.generateButton.Size = new Size(95, 31);
				this.generateButton.TabIndex = 106;
				this.generateButton.Text = StringTable.GetString2(198220);
				this.generateButton.Click += this.OnGenerateClick;
				this.clearButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
				this.clearButton.Location = new Point(104, 10);
				this.clearButton.Name = StringTable.GetString2(198236);
				this.clearButton.RoundCorner = false;
				this.clearButton.Size = new Size(83, 23);
				this.clearButton.TabIndex = 107;
				this.clearButton.Text = StringTable.GetString2(198262);
				this.clearButton.Click += this.OnClearClick;
				this.overlayPanel.BackColor = Color.Silver;
				this.overlayPanel.DrawBottomLine = true;
				this.overlayPanel.BorderColor = Color.FromArgb(216, 216, 216);
				this.overlayPanel.DrawLeftLine = true;
				this.overlayPanel.DrawRightLine = true;
				this.overlayPanel.DrawTopLine = true;
				this.overlayPanel.ShowBorder = false;
				this.overlayPanel.BorderWidth = 2;
				this.overlayPanel.Controls.Add(this.overlayButton);
				this.overlayPanel.Location = new Point(298, 559);
				this.overlayPanel.Name = StringTable.GetString2(198274);
				this.overlayPanel.BottomBorderOffset = 0;
				this.overlayPanel.RightBorderOffset = 0;
				this.overlayPanel.Size = new Size(232, 87);
				this.overlayPanel.TabIndex = 108;
				this.overlayPanel.Visible = false;
				this.overlayPanel.Click += this.OnOverlayClick;
				this.overlayPanel.Paint += this.OnOverlayPaint;
				this.overlayButton.Location = new Point(77, 24);
				this.overlayButton.Name = StringTable.GetString2(198292);
				this.overlayButton.Size = new Size(95, 31);
				this.overlayButton.TabIndex = 106;
				this.overlayButton.Text = StringTable.GetString2(198220);
				this.overlayButton.Click += this.OnOverlayButtonClick;
				this.contentPanel.DrawBottomLine = true;
				this.contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
				this.contentPanel.DrawLeftLine = true;
				this.contentPanel.DrawRightLine = true;
				this.contentPanel.DrawTopLine = true;
				this.contentPanel.ShowBorder = false;
				this.contentPanel.BorderWidth = 2;
				this.contentPanel.Controls.Add(this.overlayPanel);
				this.contentPanel.Controls.Add(this.styleTabControl);
				this.contentPanel.Controls.Add(this.itemsLabel);
				this.contentPanel.Controls.Add(this.clearButton);
				this.contentPanel.Controls.Add(this.generateButton);
				this.contentPanel.Controls.Add(this.itemsPanelBorder);
				this.contentPanel.Controls.Add(this.inputLabel);
				this.contentPanel.Controls.Add(this.rightOptionCheckBox);
				this.contentPanel.Controls.Add(this.inputPanel);
				this.contentPanel.Controls.Add(this.leftOptionCheckBox);
				this.contentPanel.VerticalLines = StringTable.GetString2(198310);
				this.contentPanel.HorizontalLines = StringTable.GetString2(198346);
				this.contentPanel.Location = new Point(0, 31);
				this.contentPanel.Name = StringTable.GetString2(176708);
				this.contentPanel.BottomBorderOffset = 0;
				this.contentPanel.RightBorderOffset = 0;
				this.contentPanel.Size = new Size(821, 624);
				this.contentPanel.TabIndex = 109;
				this.styleTabControl.AutoAdjustWidth = true;
				this.styleTabControl.Controls.Add(this.primaryTabPage);
				this.styleTabControl.Controls.Add(this.secondaryTabPage);
				this.styleTabControl.Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
				this.styleTabControl.ItemSize = new Size(81, 25);
				this.styleTabControl.SetItemOffset(0);
				this.styleTabControl.SetLeftPadding(20);
				this.styleTabControl.Location = new Point(430, 8);
				this.styleTabControl.Margin = new Padding(0);
				this.styleTabControl.MinItemWidth = 40;
				this.styleTabControl.Name = StringTable.GetString2(198386);
				this.styleTabControl.SelectedIndex = 0;
				this.styleTabControl.SelectedTabFont = new Font(StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
				this.styleTabControl.IsDrawAddButton = false;
				this.styleTabControl.Size = new Size(368, 550);
				this.styleTabControl.SizeMode = TabSizeMode.Fixed;
				this.styleTabControl.BottomBorderColor = Color.White;
				this.styleTabControl.TabPageBorderWidth = 100;
				this.styleTabControl.BottomBorderWidth = 3;
				this.styleTabControl.BottomBorderRightMargin = 1;
				this.styleTabControl.ItemsSelectable = true;
				this.styleTabControl.ControlBackColor = Color.White;
				this.styleTabControl.SeparatorColor = Color.FromArgb(164, 164, 164);
				this.styleTabControl.TabIndex = 109;
				this.styleTabControl.ItemBorderColor = Color.Black;
				this.styleTabControl.SelectedItemBorderColor = Color.Black;
				this.styleTabControl.SeparatorMargin = 0;
				this.styleTabControl.ShowBottomBorder = true;
				this.styleTabControl.ShowItems = true;
				this.styleTabControl.ShowSelectionLine = false;
				this.styleTabControl.SelectionLineColor = Color.OrangeRed;
				this.styleTabControl.ShowCenterLine = true;
				this.styleTabControl.SeparatorWidth = 0f;
				this.styleTabControl.TagBackColor = Color.White;
				this.styleTabControl.TagSelectedBackColor = Color.Transparent;
				this.styleTabControl.TagSelectedTextColor = Color.FromArgb(235, 94, 71);
				this.styleTabControl.TagTextColor = Color.FromArgb(66, 66, 66);
				this.styleTabControl.TabPageLineLeftMargin = 0;
				this.styleTabControl.TabPageLineRightMargin = 0;
				this.styleTabControl.TabPageLineColor = Color.FromArgb(224, 224, 224);
				this.styleTabControl.TabPageLineWidth = 1;
				this.styleTabControl.TabHeight = 20;
				this.primaryTabPage.BackColor = Color.White;
				this.primaryTabPage.Controls.Add(this.primaryBrowserPanel);
				this.primaryTabPage.Location = new Point(4, 29);
				this.primaryTabPage.Margin = new Padding(0);
				this.primaryTabPage.Name = StringTable.GetString2(198406);
				this.primaryTabPage.SetTabImage(null);
				this.primaryTabPage.SetSelectedTabImage(null);
				this.primaryTabPage.Size = new Size(360, 517);
				this.primaryTabPage.TabIndex = 5;
				this.primaryTabPage.Text = StringTable.GetString2(198436);
				this.primaryTabPage.SetTabBackColor(Color.Black);
				this.primaryTabPage.ApplyTabBorderColor(Color.Red);
				this.primaryTabPage.SetTabBorderColor(Color.Red);
				this.primaryBrowserPanel.DrawBottomLine = true;
				this.primaryBrowserPanel.BorderColor = Color.FromArgb(216, 216, 216);
				this.primaryBrowserPanel.DrawLeftLine = true;
				this.primaryBrowserPanel.DrawRightLine = true;
				this.primaryBrowserPanel.DrawTopLine = false;
				this.primaryBrowserPanel.ShowBorder = true;
				this.primaryBrowserPanel.BorderWidth = 2;
				this.primaryBrowserPanel.Controls.Add(this.primaryBrowser);
				this.primaryBrowserPanel.Dock = DockStyle.Fill;
				this.primaryBrowserPanel.Location = new Point(0, 0);
				this.primaryBrowserPanel.Margin = new Padding(0);
				this.primaryBrowserPanel.Name = StringTable.GetString2(144218);
				this.primaryBrowserPanel.BottomBorderOffset = 0;
				this.primaryBrowserPanel.RightBorderOffset = 0;
				this.primaryBrowserPanel.Padding = new Padding(1);
				this.primaryBrowserPanel.Size = new Size(360, 517);
				this.primaryBrowserPanel.TabIndex = 110;
				this.primaryBrowser.Dock = DockStyle.Fill;
				this.primaryBrowser.Location = new Point(1, 1);
				this.primaryBrowser.MinimumSize = new Size(20, 20);
				this.primaryBrowser.Name = StringTable.GetString2(198448);
				this.primaryBrowser.ScriptErrorsSuppressed = true;
				this.primaryBrowser.ScrollBarsEnabled = false;
				this.primaryBrowser.Size = new Size(358, 515);
				this.primaryBrowser.TabIndex = 0;
				this.secondaryTabPage.BackColor = Color.Transparent;
				this.secondaryTabPage.Controls.Add(this.secondaryBrowserPanel);
				this.secondaryTabPage.Location = new Point(4, 29);
				this.secondaryTabPage.Margin = new Padding(0);
				this.secondaryTabPage.Name = StringTable.GetString2(198488);
				this.secondaryTabPage.SetTabImage(null);
				this.secondaryTabPage.SetSelectedTabImage(null);
				this.secondaryTabPage.Size = new Size(360, 517);
				this.secondaryTabPage.TabIndex = 0;
				this.secondaryTabPage.Text = StringTable.GetString2(198516);
				this.secondaryTabPage.SetTabBackColor(Color.Black);
				this.secondaryTabPage.ApplyTabBorderColor(Color.Red);
				this.secondaryTabPage.SetTabBorderColor(Color.Red);
				this.secondaryTabPage.ToolTipText = StringTable.GetString2(198528);
				this.secondaryBrowserPanel.DrawBottomLine = true;
				this.secondaryBrowserPanel.BorderColor = Color.FromArgb(216, 216, 216);
				this.secondaryBrowserPanel.DrawLeftLine = true;
				this.secondaryBrowserPanel.DrawRightLine = true;
				this.secondaryBrowserPanel.DrawTopLine = false;
				this.secondaryBrowserPanel.ShowBorder = true;
				this.secondaryBrowserPanel.BorderWidth = 2;
				this.secondaryBrowserPanel.Controls.Add(this.secondaryBrowser);
				this.secondaryBrowserPanel.Dock = DockStyle.Fill;
				this.secondaryBrowserPanel.Location = new Point(0, 0);
				this.secondaryBrowserPanel.Margin = new Padding(0);
				this.secondaryBrowserPanel.Name = StringTable.GetString2(144772);
				this.secondaryBrowserPanel.BottomBorderOffset = 0;
				this.secondaryBrowserPanel.RightBorderOffset = 0;
				this.secondaryBrowserPanel.Padding = new Padding(1);
				this.secondaryBrowserPanel.Size = new Size(360, 517);
				this.secondaryBrowserPanel.TabIndex = 111;
				this.secondaryBrowser.Dock = DockStyle.Fill;
				this.secondaryBrowser.Location = new Point(1, 1);
				this.secondaryBrowser.MinimumSize = new Size(20, 20);
				this.secondaryBrowser.Name = StringTable.GetString2(195896);
				this.secondaryBrowser.ScriptErrorsSuppressed = true;
				this.secondaryBrowser.ScrollBarsEnabled = false;
				this.secondaryBrowser.Size = new Size(358, 515);
				this.secondaryBrowser.TabIndex = 0;
				base.AutoScaleDimensions = new SizeF(6f, 12f);
				base.AutoScaleMode = AutoScaleMode.Font;
				base.ClientSize = new Size(820, 656);
				base.Controls.Add(this.contentPanel);
				base.Location = new Point(0, 0);
				base.Name = StringTable.GetString2(198622);
				this.Text = StringTable.GetString2(198516);
				base.Load += this.OnFormLoad;
				base.VisibleChanged += this.OnFormVisibleChanged;
				base.Controls.SetChildIndex(this.contentPanel, 0);
				this.inputPanel.ResumeLayout(false);
				this.inputLayout.ResumeLayout(false);
				this.inputLayout.PerformLayout();
				this.addButtonPanel.ResumeLayout(false);
				this.toolbarPanel.ResumeLayout(false);
				this.itemsPanelBorder.ResumeLayout(false);
				this.itemsPanelBorder.PerformLayout();
				this.overlayPanel.ResumeLayout(false);
				this.contentPanel.ResumeLayout(false);
				this.contentPanel.PerformLayout();
				this.styleTabControl.ResumeLayout(false);
				this.primaryTabPage.ResumeLayout(false);
				this.primaryBrowserPanel.ResumeLayout(false);
				this.secondaryTabPage.ResumeLayout(false);
				this.secondaryBrowserPanel.ResumeLayout(false);
				base.ResumeLayout(false);
			}
		}

		/// <summary>
		/// The one shared form. ShowForm creates it on the first call and reuses it on later calls.
		/// </summary>
		private static AnimationTextForm instance;

		/// <summary>
		/// Guards only the creation of instance.
		/// </summary>
		private static object instanceLock = new object();

		/// <summary>
		/// Bound to primaryBrowser and used when the primary tab is selected. secondaryScripting
		/// plays the same role for the secondary tab.
		/// </summary>
		private FlashAnimationScripting primaryScripting;

		private FlashAnimationScripting secondaryScripting;

		private Dictionary<Shape, string> shapeTexts;

		/// <summary>
		/// Set after the no-selection warning is shown and never cleared, which limits that warning
		/// to one showing.
		/// </summary>
		private bool selectionHintShown;

		/// <summary>
		/// True during an in-place text edit, and while the image re-selection dialog is open.
		/// </summary>
		private bool isEditing;

		/// <summary>
		/// The text item currently bound to editTextBox, or null when no edit is in progress.
		/// </summary>
		private ItemPanel.ShapeItem editingItem;

		/// <summary>
		/// Screen capture of the content panel that OnOverlayPaint draws. ShowOverlay disposes the
		/// old one before storing a new one.
		/// </summary>
		private Image overlaySnapshot;

		/// <summary>
		/// Keeps the last shown state after HideOverlay, because OnOverlayButtonClick reads it
		/// after hiding the overlay.
		/// </summary>
		private AnimationTextForm.OverlayState overlayState;

		private bool overlayVisible;

		/// <summary>
		/// Last progress reported by a scripting object. It is shown as a number only when it is
		/// between 0 and 100.
		/// </summary>
		private int progressValue;

		private string progressText;

		private Font progressFont;

		private System.ComponentModel.IContainer components;

		private DesignPanel inputPanel;

		private TableLayoutPanel inputLayout;

		private PlaceholderTextBox inputTextBox;

		private DesignPanel addButtonPanel;

		private Panel toolbarPanel;

		private StatefulButton addImageButton;

		private StatefulButton addNumberButton;

		private StatefulButton addShapeButton;

		private AnimCheckBox rightOptionCheckBox;

		private AnimCheckBox leftOptionCheckBox;

		private Label itemsLabel;

		private DesignPanel itemsPanelBorder;

		/// <summary>
		/// Normally hidden. ItemEdited places it over a text item's RenderBounds.
		/// </summary>
		private PlaceholderTextBox editTextBox;

		private ItemPanel itemPanel;

		private Label inputLabel;

		private PaStyleButton generateButton;

		private PaStyleButton addTextButton;

		private PaStyleButton clearButton;

		/// <summary>
		/// Resized to cover contentPanel whenever it is shown, and painted entirely by
		/// OnOverlayPaint.
		/// </summary>
		private DesignPanel overlayPanel;

		private DesignPanel contentPanel;

		private StyledTabControls.StyledTabControl styleTabControl;

		private ColoredTabPage primaryTabPage;

		private ColoredTabPage secondaryTabPage;

		private DesignPanel primaryBrowserPanel;

		private BrowserControl primaryBrowser;

		private DesignPanel secondaryBrowserPanel;

		private BrowserControl secondaryBrowser;

		private PaStyleButton overlayButton;
	}
}
