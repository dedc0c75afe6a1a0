/*
 * Runs a single, top-most panel inside PowerPoint that pairs an embedded browser with a tree of
 * smart-layout shapes and a scaled slide preview. ShowForm creates the one shared instance under a
 * lock and later re-shows it, reloading the browser page that afterClose blanks. The constructor
 * makes a PocketSmartSlideScript the browser's scripting object, so selections made in the page
 * reach HandleSelectionChanged, which rotates preview images between two picture boxes. Picking a
 * shape node maps its slide bounds into preview pixels for the highlight, and BuildLayoutSource
 * turns the current form state into a recounted deep copy of the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using SyvoMex;
using SyvoMex.QuickControl;
using SyvoMex.PocketControls.PaButton;
using TaldeMex.PocketUIDlgs.PocketFlash;
using TaldeMex.PersonalSmartLayout;
using Microsoft.Office.Interop.PowerPoint;
using RecordModels;
using Office.ShapeXml.Base;
using RemoteConfig;
using StyledTabControls;
using App.Common;
using Controls;
using App.TextInput;
using Controls2;
using App.Layout;
using App.Controls3;
using ColorPickerHost;
using PocketSplitButton;
using WebBrowserHost;
using Conversion;
using Labels;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;
using AnimationModels;
using App.Images;
using SlideArchiveTools;

namespace GroupManagement
{
	internal partial class DocumentPanel : TitleBarForm 
	{
		/// <summary>
		/// The one shared panel, created lazily by ShowForm and reused on every later call.
		/// </summary>
		private static DocumentPanel instance;
		/// <summary>
		/// Guards only the creation of instance in ShowForm; the visibility check after the lock
		/// runs unguarded.
		/// </summary>
		private static object lockObject = new object();
		private PocketSmartSlideScript currentSlide;
		/// <summary>
		/// Highlight rectangle in layoutPreview pixel coordinates, with its offset already added;
		/// HandleTreeAfterSelect sets it together with highlightRotation and then invalidates the
		/// preview.
		/// </summary>
		private RectangleF highlightBounds = RectangleF.Empty;
		private float highlightRotation;
		private TreeNode layoutRootNode;
		private string lastExportPath = "";
		private SmartLayoutSource layoutSource;
		private string defaultLayoutName = string.Empty;
		private Presentation presentation;
		private string previousResourceId = "";
		private string currentResourceId = "";
		private bool isDirty;
		/// <summary>
		/// Disk path of the image now shown in previewPicture; HandleSelectionChanged deletes that
		/// file once the image has moved to slotPicture.
		/// </summary>
		private string currentImagePath = "";
		private System.ComponentModel.IContainer components;
		private BrowserControl webBrowser;
		private DesignPanel thumbnailPanel;
		private HoverBorderPictureBox slotPicture;
		private PaStyleButton applyButton;
		private PaStyleButton cancelButton;
		private PaStyleButton okButton;
		private FlatComboBox groupComboBox;
		private DesignPanel slotPanel;
		private DesignPanel mainPanel;
		private DefaultLabel hoverLabel;
		private TreeView shapeTree;
		private SplitButton2 toolbar;
		private PaStyleButton addShapeButton;
		private StyledTabControl detailTabs;
		private TabPage textTab;
		private DesignPanel textPanel;
		private FlatComboBox textEffectBox;
		private AnimCheckBox autoFitCheckBox;
		private AnimRadioButton alignLeftRadio;
		private AnimCheckBox boldCheckBox;
		private AnimRadioButton alignCenterRadio;
		private AnimCheckBox autoSizeCheckBox;
		private FlatComboBox textTypeBox;
		private DefaultLabel titleSizeGroup;
		private PlaceholderTextBox textColorField;
		private DefaultLabel textColorLabel;
		private DefaultLabel marginGroup;
		private DefaultLabel indentGroup;
		private TabPage pictureTab;
		private DesignPanel pictureListPanel;
		private AnimCheckBox keepAspectCheckBox;
		private FlatComboBox pictureEffectBox;
		private FlatComboBox pictureTypeBox;
		private DefaultLabel pictureBorderGroup;
		private DefaultLabel pictureCropGroup;
		private DesignPanel pictureDetailPanel;
		private AnimRadioButton fillNoneRadio;
		private AnimRadioButton fillPictureRadio;
		private AnimRadioButton fillBlendRadio;
		private DefaultLabel fillGroup;
		private AnimCheckBox fillRefColorCheckBox;
		private DefaultLabel shadowGroup;
		private AnimCheckBox pictureGroupCheckBox;
		private PlaceholderTextBox pictureIndexBox;
		private AnimCheckBox isPictureCheckBox;
		private DefaultLabel groupNameLabel;
		private PaStyleButton closeButton;
		private DesignPanel footerPanel;
		private NumericUpDown2 nameField;
		private DesignPanel descriptionPanel;
		private AnimCheckBox autoFillCheckBox;
		private AnimRadioButton fillAutoRadio;
		private DesignPanel colorPanel;
		private ColorPicker colorValueSpinner;
		private AnimCheckBox autoColorCheckBox;
		private AnimRadioButton fillGradientRadio;
		private DesignPanel fillNoneControl;
		private AnimRadioButton fillDefaultRadio;
		private DefaultLabel fillSolidGroup;
		private DefaultLabel fillPictureGroup;
		private PlaceholderTextBox detailsText;
		private NumericUpDown2 descriptionField;
		private DefaultLabel reflectionGroup;
		private DefaultLabel reflectionSizeGroup;
		private DesignPanel previewPanel;
		private PaStyleButton addTextButton;
		private PictureBox layoutPreview;
		private PaStyleButton deleteShapeButton;
		private DefaultLabel shadowColorGroup;
		private DesignPanel listPanel;
		private DesignPanel shapeListBox;
		private HoverBorderPictureBox previewPicture;
		private PaStyleButton moveUpButton;
		private PaStyleButton moveDownButton;
		private GroupBox textGroupBox;
		private PlaceholderTextBox shapeNameBox;
		private PaStyleButton importButton;
		private PaStyleButton dismissButton;
		private DefaultLabel titleGroup;
		private AnimCheckBox applyLayoutCheckBox;
		private PaStyleButton resetButton;
		private GroupBox pictureGroupBox;
		private PaStyleButton browseButton;
		private PaStyleButton removePictureButton;
		private AnimCheckBox lockAspectCheckBox;
		private PaStyleButton zoomInButton;
		private PaStyleButton previewButton;
		private PaStyleButton clearPictureButton;
		private PlaceholderTextBox newGroupNameBox;
		private Label statusLabel;

		/// <summary>
		/// Creates the panel once, centred on the active PowerPoint window, with CanClose set to
		/// false. A visible panel is only brought to the front. A hidden one is restored and its
		/// browser URL is set again, because afterClose navigates the browser to an empty address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowForm()
		{
			lock (lockObject)
			{
				if (instance == null)
				{
					instance = new DocumentPanel();
					var orgPoint = PowerPointHelpers.GetActiveWindowCenter();
					// Centring subtracts half the form size from the window centre, e.g. a centre
					// of (800, 450) and a 600x400 form give a location of (500, 250).
					instance.Location = new Point(
						orgPoint.X - (instance.Width / 2),
						orgPoint.Y - (instance.Height / 2));
					instance.CanClose = false;
					instance.TopMost = true;
					instance.RestoreWindow();
				}
			}
			if (instance.Visible)
			{
				instance.BringToFront();
			}
			else
			{
				instance.RestoreWindow();
				instance.webBrowser.Url = new Uri(SettingsLoader.GetRevisionText());
				instance.TopMost = true;
			}
		}
		/// <summary>
		/// Builds the controls, then links the browser and script object both ways before wiring
		/// any handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentPanel()
		{
			InitializeComponent();

			currentSlide = new PocketSmartSlideScript();
			currentSlide.SetUserData(this);
			// The script object is both the browser's scripting target and, through its events
			// below, the source of the selection and process callbacks.
			webBrowser.ScriptingObject = currentSlide;
			webBrowser.Url = new Uri(SettingsLoader.GetRevisionText());
			currentSlide.ProcessEvent += new PocketSmartSlideScript.ProcessEventHandler(HandleProcessEvent);
			currentSlide.SelectionChanged += new EventHandler(HandleSelectionChanged);

			var smlist = PresentationArchive.GetInstance().GetGroups();
			// With no groups, the combo stays empty with no selection, and HandleTemplateApply
			// then returns without archiving anything.
			if (smlist != null && smlist.Count > 0)
			{
				foreach (var item in smlist)
				{
					groupComboBox.Items.Add(new ValueItem(item, item.Value));
				}
				groupComboBox.SelectedIndex = 0;
			}
			toolbar.Items.AddItem(StringTable.GetString2(149100));
			toolbar.DropDownButton.ShowBackColor = true;
			toolbar.DropDownButton.BackgroundImageLayout = ImageLayout.Center;
			toolbar.DropDownButton.NormalBorderColor = Color.FromArgb(170, 170, 170);
			toolbar.DropDownButton.HoverBackColor = Color.FromArgb(235, 94, 71);
			toolbar.DropDownButton.PressedBackColor = Color.FromArgb(235, 94, 71);
			toolbar.DropDownButton.NormalBackColor = Color.FromArgb(66, 66, 66);
			toolbar.DropDownButtonImage = ImageResources2.GetImage08();
			toolbar.DropDownButton.FlatAppearance.BorderSize = 1;
			toolbar.DropDownButton.FlatAppearance.BorderColor = Color.FromArgb(170, 170, 170);
			// closeButton is detached from its designer parent so that it can become the main part
			// of the split button; its Click is wired later in WireEventHandlers.
			closeButton.Parent.Controls.Remove(closeButton);
			toolbar.MainControl = closeButton;
			WireEventHandlers();
			// Called directly with a null sender once all handlers are wired.
			ShowGroupList(null, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleProcessEvent(Int32 a)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleSelectionChanged(Object sender, EventArgs e)
		{
			if(currentSlide.SelectedResource != null)
			{
				string a1 = PresentationArchive.GetInstance().GetEntryFilePath(currentSlide.SelectedResource.ResourceId);
				if (System.IO.File.Exists(a1))
				{
					// This step runs only if an earlier preview exists and its file is still on
					// disk. It moves that preview image into slotPicture and deletes the old
					// file, so the two boxes show the last two selected slides.
					if(System.IO.File.Exists(currentImagePath) && previewPicture.Image != null)
					{
						if(slotPicture.Image != null)
						slotPicture.Image.Dispose();
						try
						{
							System.IO.File.Delete(currentImagePath);
						}
						catch { }
						slotPicture.Image = previewPicture.Image;
						slotPicture.SizeMode = PictureBoxSizeMode.Zoom;
					}
					currentImagePath = a1;
					previousResourceId = currentResourceId;
					currentResourceId = currentSlide.SelectedResource.ResourceId;
					// The new image is loaded only after the old preview has been handed to
					// slotPicture, so the old image is never overwritten before it is moved.
					previewPicture.Image = Image.FromFile(a1);
					previewPicture.SizeMode = PictureBoxSizeMode.Zoom;
				}
			}
		}
		/// <summary>
		/// Calls the base close logic first, then blanks the shared instance's browser page, which
		/// ShowForm reloads the next time the panel is shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void afterClose()
		{
			base.afterClose();
			instance.webBrowser.NavigateTo("");
			this.Invalidate();
		}
		/// <summary>
		/// Archives the first selected slide under the group chosen in the combo; it does nothing
		/// when no slide is selected or no group item is chosen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTemplateApply(Object sender, EventArgs e)
		{
			if (PowerPointHelpers.HasSelectedSlides(null))
			{
				var item = groupComboBox.SelectedItem as ValueItem;
				if (item == null)
				{
					return;
				}
				// PowerPoint interop collections are 1-based, so index 1 is the first selected
				// slide; the combo item's ObjValue must be a RecordItem whose Key names the target
				// group.
				PresentationArchive.GetInstance().AddSlideArchive(PowerPointHelpers.GetSelectedSlides()[1], (item.ObjValue as RecordItem).Key, StringTable.GetString2(199008));
				// The Shapes section is invalidated before the page script runs.
				PresentationArchive.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
				webBrowser.InvokeScript(StringTable.GetString2(199024));
			}
		}
		/// <summary>
		/// Returns null when no layout is loaded. Otherwise it runs ApplyShapeProperties and then
		/// writes the form's name and fill settings onto a deep copy of layoutSource, not onto
		/// layoutSource itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SmartLayoutSource BuildLayoutSource()
		{
			if(layoutSource == null)
			{
				return null;
			}
			ApplyShapeProperties();
			var newsmart =  layoutSource.DeepCopy();
			newsmart.Name = detailsText.Text;
			// The solid radio wins over the gradient radio, and any other state, including no
			// radio checked, yields FillPicture.
			newsmart.FillMode = fillDefaultRadio.Checked ? SmartLayoutFillMode.FillSolid : fillGradientRadio.Checked ? SmartLayoutFillMode.FillGradient : SmartLayoutFillMode.FillPicture;
			if(newsmart.FillMode != SmartLayoutFillMode.FillPicture)
			{
				// Picture data is kept only in picture mode, so a solid or gradient layout carries
				// no image.
				newsmart.FillPictureBase64 = string.Empty;
			}
			if(newsmart.FillMode == SmartLayoutFillMode.FillSolid)
			{
				newsmart.FillSlideBgrColor = ColorMatcher.ToBgrHex(colorValueSpinner.Value);
			}
			else
			{
				// Non-solid modes store 0xffffff, which is white in BGR as well as RGB order.
				newsmart.FillSlideBgrColor = 0xffffff;
			}
			newsmart.FillBackReplaced = autoFillCheckBox.Checked;
			newsmart.FillAutoColor = autoColorCheckBox.Checked;

			
			// Recounting runs last, after every field above has been set on the copy.
			newsmart.ReCountSmartLayout();
			return newsmart;
		}
		/// <summary>
		/// Attaches click, paint, tree and check handlers, then fills the four type and effect
		/// combos with ValueItem entries. closeButton and dismissButton share one click handler,
		/// and three check boxes share OnFormLoad10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WireEventHandlers()
		{
			closeButton.Click += new EventHandler(OnApplyLayoutClick);
			dismissButton.Click += new EventHandler(OnApplyLayoutClick);
			addTextButton.Click += new EventHandler(OnCaptureSlideClick);
			removePictureButton.Click += new EventHandler(OnSaveClicked);
			addShapeButton.Click += new EventHandler(OnImportFromSlideClicked);
			browseButton.Click += new EventHandler(OnOpenFileClicked);
			deleteShapeButton.Click += new EventHandler(ExportSlidesToGroup);
			importButton.Click += new EventHandler(OnBrowseFillPictureClicked);
			resetButton.Click += new EventHandler(OnRefreshClicked);
			layoutPreview.Paint += new PaintEventHandler(PaintSelection);
			toolbar.AddItemClicked(RouteActionClick);
			previewButton.Click += new EventHandler(LoadTemplatePresentation);
			shapeTree.MouseDown += new MouseEventHandler(OnShapeTreeMouseDown);
			shapeTree.DrawNode += new DrawTreeNodeEventHandler(DrawShapeNode);
			shapeTree.AfterSelect += new TreeViewEventHandler(HandleTreeAfterSelect);
			shapeListBox.MouseDoubleClick += new MouseEventHandler(ToggleInputsOnMouseClick);
			autoFitCheckBox.CheckedChanged += new EventHandler(OnFormLoad10);
			autoFillCheckBox .CheckedChanged += new EventHandler(OnFormLoad10 );
			isPictureCheckBox .CheckedChanged += new EventHandler(OnFormLoad10);

			textTypeBox.Items.Add(new ValueItem(SmartLayoutTextType.Title, StringTable.GetString2(143126)));
			textTypeBox.Items.Add(new ValueItem(SmartLayoutTextType.Subtitle, StringTable.GetString2(143134)));
			textTypeBox.Items.Add(new ValueItem(SmartLayoutTextType.Content, StringTable.GetString2(143144)));
			textTypeBox.Items.Add(new ValueItem(SmartLayoutTextType.Other, StringTable.GetString2(143152)));
			pictureTypeBox.Items.Add(new ValueItem(SmartLayoutPictureType.Background, StringTable.GetString2(143160)));
			pictureTypeBox.Items.Add(new ValueItem(SmartLayoutPictureType.PictureBox, StringTable.GetString2(143172)));
			pictureTypeBox.Items.Add(new ValueItem(SmartLayoutPictureType.IconPic, StringTable.GetString2(143184)));
			pictureEffectBox.Items.Add(new ValueItem(SmartLayoutPictureEffect.None, StringTable.GetString2(143196)));
			pictureEffectBox.Items.Add(new ValueItem(SmartLayoutPictureEffect.GaussianBlur, StringTable.GetString2(143206)));
			textEffectBox.Items.Add(new ValueItem(SmartLayoutTextEffect.None, StringTable.GetString2(143196)));
			textEffectBox.Items.Add(new ValueItem(SmartLayoutTextEffect.SingleSplit, StringTable.GetString2(143218)));


			// All four combos use the same pair of display and value member names from the string
			// table.
			textTypeBox.DisplayMember = StringTable.GetString2(141900);
			textTypeBox.ValueMember = StringTable.GetString2(141918);

			pictureTypeBox.DisplayMember = StringTable.GetString2(141900);
			pictureTypeBox.ValueMember = StringTable.GetString2(141918);

			pictureEffectBox.DisplayMember = StringTable.GetString2(141900);
			pictureEffectBox.ValueMember = StringTable.GetString2(141918);

			textEffectBox.DisplayMember = StringTable.GetString2(141900);
			textEffectBox.ValueMember = StringTable.GetString2(141918);
		}
		/// <summary>
		/// Reacts only to nodes whose Tag is a SmartLayoutShape. It scales the shape's slide bounds
		/// into the fitted preview area and stores them as the highlight for the preview's paint
		/// handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleTreeAfterSelect(Object sender, TreeViewEventArgs e)
		{
			var treeView = sender as TreeView;
			TreeNode selectedNode = treeView.SelectedNode;
			if (selectedNode != null && selectedNode.Tag is SmartLayoutShape)
			{
				Rectangle bounds = selectedNode.Bounds;
				bounds.Width = treeView.Width - bounds.Left;

				{
					var shape = (SmartLayoutShape)selectedNode.Tag;
					SizeF v_size = layoutSource.SlideSize;

					// The fit rectangle is where the slide image sits inside layoutPreview, so its
					// X and Y are the offsets added below.
					RectangleF v_RectF = ShapeArranger.GetInstance().ComputeFitRectangle(layoutPreview.Size, v_size, false);

					// Ratios are slide units per preview pixel. For a 960x540 slide fitted into
					// 480x270 at (10, 20), both ratios are 2, and a shape at (100, 50, 200, 100)
					// maps to (60, 45, 100, 50).
					float v_wRatio = layoutSource.SlideSize.Width / v_RectF.Width;
					float v_hRatio = layoutSource.SlideSize.Height / v_RectF.Height;

					RectangleF z0 = new RectangleF(shape.Bound.Left / v_wRatio, shape.Bound.Top / v_hRatio,
						shape.Bound.Width  /v_wRatio, shape.Bound.Height / v_hRatio);
					z0.X += v_RectF.X ;
					z0.Y += v_RectF.Y;
					// The highlight is kept at least 1 pixel wide and high, so very small shapes
					// still get an outline.
					if (z0.Width < 1)
					{
						z0.Width = 1;
					}
					if (z0.Height < 1)
					{
						z0.Height = 1;
					}
					highlightBounds = z0;
					highlightRotation = shape.Rotation;
					// ApplyShapeProperties runs before ShowShapeProperties fills the property
					// controls for the newly selected node.
					ApplyShapeProperties();
					layoutPreview.Invalidate();
					ShowShapeProperties(selectedNode);
				}

			}
		}
	}
}
