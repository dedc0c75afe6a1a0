/*
 * A task pane that builds a settings UI for shapes and applies it to the PowerPoint selection. The
 * constructor scales its panel heights for DPI, builds the controls, binds their handlers and
 * loads pages unless ShouldSkipFirstShow returns true. When the internet is reachable, LoadPages
 * shows a web page in the embedded browser. Otherwise it fills the controls from the shape
 * arranger's layout options and lists the cached page entries as thumbnails. Host selection and
 * slide events recompute whether Apply is enabled, and the page-count box and slider are kept in
 * step under the isSyncingSize guard, which also resizes the content panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TaldeMex.PersonalDesignLib.DesignPages;
using Resources3;
using WebViewBase;
using Layout;
using PPt = Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.QuickControl;
using SortablePanels;
using ItemModels;
using App.Templates;
using PowerPointTools2;
using Labels;
using Controls;
using Controls2;
using SliderControls2;
using App.Layout;
using App.Controls;
using App.Images;
using App.Animation.Shared;
using WebBrowserHost;
using ThumbnailGallery;
using Downloads;
using RemoteConfig;
using ShapeArrangement;
using DiagramShapes;
using EventDelegates;
using BrowserEvents;
using RegistryAccess;

namespace AnimationSettings2
{
	partial class AnimationTaskPane : BrowserHostControl
	{
		List<PPt.Shape> selectedShapes;
		List<PPt.Shape> shapeList;
		bool hasPendingChanges;
		bool isRefreshing;
		/// <summary>
		/// Set by LoadPages from the connectivity check: true means the browser view is shown,
		/// false means the local thumbnail list.
		/// </summary>
		bool isWebMode;
		bool controlsEnabled;
		bool isCompactMode;
		/// <summary>
		/// True only while PopulateControls is writing layout values into the controls.
		/// </summary>
		bool isLoadingSettings;
		/// <summary>
		/// Re-entry guard for OnPageCountChanged, which moves the slider; if that raises
		/// ValueChanged, the slider handler calls back in and returns at once.
		/// </summary>
		bool isSyncingSize;
		/// <summary>
		/// expandedHeight and collapsedHeight are the extra content heights for a page count above
		/// one and for one or less; currentPanelHeight holds whichever applies and is what the
		/// toggle adds or removes; baseHeight is the content panel's height with the toggle up.
		/// </summary>
		int expandedHeight;
		int collapsedHeight;
		int currentPanelHeight;
		int baseHeight;
		TemplateCache.PageData currentEntry;
		Dictionary<string, TemplateCache.PageData> entriesByKey;
		string currentKey;
		bool isDirty;
		/// <summary>
		/// The Apply button is enabled only when this and controlsEnabled are both true.
		/// </summary>
		bool hasActivePage;
		string cacheDirectory;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel rootLayout;
		private Panel contentPanel2;
		private Panel contentPanel;
		private TableLayoutPanel mainLayout;
		private PaSettingButton toggleButton;
		private TableLayoutPanel sizeLayout;
		private DefaultLabel widthLabel;
		private DefaultLabel heightLabel;
		private DefaultLabel marginLabel;
		private TableLayoutPanel pageCountLayout;
		private NumericUpDown2 pageStepInput;
		private NumericUpDown2 pageCountInput;
		private TrackSlider pageCountTrackBar;
		private TableLayoutPanel pageLayout;
		private NumericUpDown2 endPageInput;
		private TrackSlider endPageTrackBar;
		private TableLayoutPanel optionsLayout;
		private TableLayoutPanel delayLayout;
		private NumericUpDown2 durationInput;
		private NumericUpDown2 repeatInput;
		private TrackSlider durationTrackBar;
		private TrackSlider repeatTrackBar;
		private Panel radioPanel;
		private AnimRadioButton repeatRadio;
		private AnimRadioButton infiniteRadio;
		private TableLayoutPanel settingsLayout;
		private TableLayoutPanel animationLayout;
		private DefaultLabel startLabel;
		private DefaultLabel endLabel;
		private TableLayoutPanel directionLayout;
		private FlatComboBox directionComboBox;
		private Panel directionPanel;
		private AnimRadioButton noDirectionRadio;
		private AnimRadioButton horizontalRadio;
		private AnimRadioButton customDirectionRadio;
		private Panel effectPanel;
		private NumericUpDown2 loopInput;
		private TableLayoutPanel checkLayout;
		private AnimCheckBox autoAdvanceCheck;
		private AnimCheckBox loopCheck;
		private TableLayoutPanel soundLayout;
		private DefaultLabel soundLabel;
		private DesignPanel soundPicker;
		private AnimRadioButton revealRadio;
		private AnimRadioButton pushRadio;
		private AnimRadioButton splitRadio;
		private AnimRadioButton wipeRadio;
		private AnimRadioButton dissolveRadio;
		private AnimRadioButton noTransitionRadio;
		private Panel animationPanel;
		private AnimRadioButton noAnimationRadio;
		private AnimRadioButton zoomRadio;
		private AnimRadioButton flyInRadio;
		private AnimRadioButton fadeInRadio;
		private TableLayoutPanel previewLayout;
		private AnimCheckBox timingCheck;
		private NumericUpDown2 offsetInput;
		private AnimCheckBox repeatCheck;
		private NumericUpDown2 intervalInput;
		private AnimCheckBox soundCheck;
		private AnimCheckBox hideAfterCheck;
		private TableLayoutPanel bottomLayout;
		private FlatComboBox soundComboBox;
		private NumericUpDown2 speedInput;
		private DefaultLabel effectLabel;
		private DefaultLabel noteLabel;
		private TableLayoutPanel buttonLayout;
		private NumericUpDown2 heightInput;
		private NumericUpDown2 widthInput;
		private BrowserControl previewBrowser;
		private ThumbnailPanel effectListView;
		private TableLayoutPanel scrollLayout;
		private AnimVScrollPanel scrollPanel;
		private Panel messagePanel;
		private PictureBox previewImage;
		private TableLayoutPanel footerLayout;
		private RoundedButton applyButton;
		private NumericUpDown2 delayInput;
		private AnimCheckBox showAgainCheck;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public AnimationTaskPane(bool compactMode = false)
		{
			// currentPanelHeight starts equal to collapsedHeight, matching the page-count rule in
			// OnPageCountChanged for a count of one or less.
			expandedHeight = GeometryHelper.ScaleIntToDpi( 395);
			collapsedHeight = GeometryHelper.ScaleIntToDpi( 270);
			currentPanelHeight = GeometryHelper.ScaleIntToDpi( 270);
			baseHeight = GeometryHelper.ScaleIntToDpi( 148);

			entriesByKey = new Dictionary<string, TemplateCache.PageData>();

			currentKey = "";
			cacheDirectory = "";
			isCompactMode = compactMode;
			
			// The controls exist only after InitializeComponent, so hiding showAgainCheck and
			// binding events must come after it.
			InitializeComponent();

			if (compactMode)
			{
				showAgainCheck.Visible = false;
			}

			// Handlers are bound before LoadPages, so the control values that PopulateControls
			// writes also raise these handlers.
			BindEvents();
			if (!ShouldSkipFirstShow()) 
			{
				// Any exception while loading pages or checking the selection is swallowed, so the
				// pane is still constructed.
				try
				{
					LoadPages();
					UpdateApplyState();
				}
				catch
				{ }
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void BindEvents()
		{
			delayInput.AddValueChangedHandler(new EventHandler(OnRotationStepChanged));

			toggleButton.Click += new EventHandler(OnToggleClicked);

			pageStepInput.AddValueChangedHandler(new EventHandler(OnStartPageChanged));

			pageCountInput.AddValueChangedHandler(new EventHandler(OnPageCountChanged));

			pageCountTrackBar.ValueChanged += new EventHandler(OnPageCountSliderChanged);

			endPageInput.AddValueChangedHandler(new EventHandler(SyncRotationFromText));

			endPageTrackBar.ValueChanged += new EventHandler(OnEndPageSliderChanged);

			durationInput.AddValueChangedHandler(new EventHandler(ApplyWidthSettings));

			repeatInput.AddValueChangedHandler(new EventHandler(ApplyHeightSettings));

			durationTrackBar.ValueChanged += new EventHandler(OnDurationSliderChanged);

			repeatTrackBar.ValueChanged += new EventHandler(UpdateHeightText);

			repeatRadio.CheckedChanged += new EventHandler(ApplyEnabledStates);

			infiniteRadio.CheckedChanged += new EventHandler(ApplyEnabledStates);

			directionComboBox.SelectedIndexChanged += new EventHandler(OnLockAspectChanged);

			noDirectionRadio.CheckedChanged += new EventHandler(OnGridOptionChanged);
			horizontalRadio.CheckedChanged += new EventHandler(OnGridOptionChanged);
			customDirectionRadio.CheckedChanged += new EventHandler(OnGridOptionChanged);

			loopInput.AddValueChangedHandler(new EventHandler(OnAlignOptionChanged));

			autoAdvanceCheck.CheckedChanged += new EventHandler(OnSpacingChanged);

			loopCheck.CheckedChanged += new EventHandler(OnMarginChanged);

			revealRadio.CheckedChanged += new EventHandler(OnTransitionChanged);
			pushRadio.CheckedChanged += new EventHandler(OnTransitionChanged);
			splitRadio.CheckedChanged += new EventHandler(OnTransitionChanged);
			wipeRadio.CheckedChanged += new EventHandler(OnTransitionChanged);
			dissolveRadio.CheckedChanged += new EventHandler(OnTransitionChanged);
			noTransitionRadio.CheckedChanged += new EventHandler(OnTransitionChanged);

			noAnimationRadio.CheckedChanged += new EventHandler(OnAnchorChanged);
			zoomRadio.CheckedChanged += new EventHandler(OnAnchorChanged);
			flyInRadio.CheckedChanged += new EventHandler(OnAnchorChanged);
			fadeInRadio.CheckedChanged += new EventHandler(OnAnchorChanged);

			timingCheck.CheckedChanged += new EventHandler(ApplyRotateEnabled);
			offsetInput.AddValueChangedHandler(new EventHandler(OnSkewChanged));

			repeatCheck.CheckedChanged += new EventHandler(ApplyHeightLockEnabled);

			intervalInput.AddValueChangedHandler(new EventHandler(OnFlipChanged));

			soundCheck.CheckedChanged += new EventHandler(ApplyHueEnabledStates);

			hideAfterCheck.CheckedChanged += new EventHandler(ApplyOpacityEnabled);

			soundComboBox.SelectedIndexChanged += new EventHandler(ApplyHueRangeByIndex);

			speedInput.AddValueChangedHandler(new EventHandler(OnCropChanged));

			heightInput.AddValueChangedHandler(new EventHandler(OnFillChanged));

			widthInput.AddValueChangedHandler(new EventHandler(OnOutlineChanged));

			// Picking a thumbnail in the local list is routed to RefreshSelectionAsync.
			effectListView.AddItemSelected(new ItemSelectPanel.ItemEventHandler(RefreshSelectionAsync));

			applyButton.Click += new EventHandler(OnApplyClicked);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void LoadPages()
		{
			// Each call rebuilds the view: old content is removed and the content panel returns to
			// its collapsed height.
			contentPanel2.Controls.Clear();
			contentPanel.Height = baseHeight;

			scrollPanel.Controls.Clear();
			scrollPanel.Controls.Add(messagePanel);
			messagePanel.Dock = DockStyle.Fill;

			// Connectivity alone decides between the browser view and the local thumbnail list.
			isWebMode = FileDownloader.IsInternetConnected();

			applyButton.Enabled = false;

			_ = AnimationStore.CurrentAnimation.Application;

			if (isWebMode)
			{
				contentPanel2.Controls.Add(previewBrowser);

				previewBrowser.Visible = true;
				effectListView.Visible = false;

				previewBrowser.Dock = DockStyle.Fill;

				// The script object carries a reference to this pane and is set as the browser's
				// scripting object, with navigation errors sent to OnWebCompleted.
				var opio = new RoundCopyJsObject();
				opio.SetUserData(this);

				previewBrowser.ScriptingObject = opio;
				previewBrowser.AddScriptNotify( new ArtPanelEventHandler( OnWebCompleted));
				previewBrowser.NavigateTo( SettingsLoader.GetNoticeText()) ;

				applyButton.Enabled = false;
			}
			else
			{
				try
				{
					// 启动时从缓存中读取
					applyButton.Enabled = false;				

					// The local path first loads the stored layout options into the controls, then
					// builds the thumbnail list.
					var config = ShapeArranger.GetInstance();
					PopulateControls(config.LayoutOptions);

					contentPanel2.Controls.Add( effectListView);
					
					previewBrowser.Visible = false;
					effectListView.Visible = true;

					effectListView.Dock = DockStyle.Fill;
					effectListView.MultiSelect = false;
					effectListView.AllowDeselect = true;
					// The first list item is fixed, built from string-table text and the round
					// shape image, and carries a null tag, so it has no PageData behind it.
					var page = new ShapeItem();
					page.SetContent(
						StringTable.GetString2( 78114),
						StringTable.GetString2( 169500),
						effectListView.Colors,
						ImageResources2.roundShape,
						StringTable.GetString2( 169514),null);
					page.Tag2 = 0;
					page.Visible = true;
					effectListView.AddItem(page);

					var list = TemplateCache.GetInstance();

					int count = list.GetShapeCount();
					// Cached shapes whose Extra is not PageData are skipped, but the index text
					// still comes from i, so gaps can occur; if shape 1 lacks PageData the items
					// read "0" and "2".
					for (int i = 0; i < count; i++)
					{
						var item = list.GetShapeAt(i);
						var tag = item.Extra as TemplateCache.PageData;
						if (tag != null)
						{
							var pg = new ShapeItem();
							pg.SetContent(
								i.ToString(),
								tag.Source,
								effectListView.Colors,
								tag.Preview,
								tag.Label,
								tag);
							pg.Tag2 = 0;
							pg.Visible = true;
							effectListView.AddItem(pg);
						}
					}
					// Selects the first item, which is the fixed item added above.
					effectListView.SelectFirst();
				}
				catch (SystemException) { }
			}

			var vr = false;

			// The check box defaults to false and is read from the current-user registry value
			// only when that value exists.
			if (RegistryHelper.GetInstance().ValueExists( Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2( 102032), StringTable.GetString2( 168622)))
			{
				// bool.Parse accepts only True or False (case-insensitive); any other stored text
				// throws out of LoadPages.
				vr = bool.Parse( RegistryHelper.GetInstance().ReadValue( Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2( 102032), StringTable.GetString2( 168622)));
			}

			showAgainCheck.Checked = vr;

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void PopulateControls(ShapeArranger.LayoutSettings vr)
		{
			isLoadingSettings = true;

			// MinRows picks the radio when ShowGrid is true: 1 fade, 2 fly, 3 zoom; with ShowGrid
			// true and MinRows 4, none of the four is checked.
			noAnimationRadio.Checked = !vr.ShowGrid;

			fadeInRadio.Checked = vr.ShowGrid && vr.MinRows == 1;
			flyInRadio.Checked = vr.ShowGrid && vr.MinRows == 2;
			zoomRadio.Checked = vr.ShowGrid && vr.MinRows == 3;

			widthInput.Text = vr.DefaultCellSize.Width.ToString();
			heightInput.Text = vr.DefaultCellSize.Height.ToString();

			// MinColumns maps the same way when AllowResize is true: 1 dissolve, 2 wipe, 3 split,
			// 4 push, 5 reveal; AllowResize false checks the none radio.
			noTransitionRadio.Checked = !vr.AllowResize;
			dissolveRadio.Checked = vr.AllowResize && vr.MinColumns == 1;
			wipeRadio.Checked = vr.AllowResize && vr.MinColumns == 2;
			splitRadio.Checked = vr.AllowResize && vr.MinColumns == 3;
			pushRadio.Checked = vr.AllowResize && vr.MinColumns == 4;
			revealRadio.Checked = vr.AllowResize && vr.MinColumns == 5;

			repeatInput.Text = vr.ZoomFactor.ToString();
			infiniteRadio.Checked = !vr.ShowBorder;
			// repeatRadio needs both ShowBorder and a ZoomFactor above 1. With ZoomFactor 3 and
			// ShowBorder true, durationInput shows "3". With ZoomFactor 1 and ShowBorder true,
			// neither radio is checked and durationInput shows the string-table text.
			repeatRadio.Checked = vr.ZoomFactor > 1 && vr.ShowBorder;
			durationInput.Text = repeatRadio.Checked ? vr.ZoomFactor.ToString() : StringTable.GetString2( 57762);

			loopCheck.Checked = vr.UseSmoothCorners;

			noDirectionRadio.Checked = !vr.ShowLabels;
			// With labels shown, SpacingRows 0 selects horizontal; any other value selects custom
			// and sets the combo to SpacingRows minus one, so 2 gives index 1.
			horizontalRadio.Checked = noDirectionRadio.Checked == false && vr.SpacingRows == 0;
			customDirectionRadio.Checked = noDirectionRadio.Checked == false && vr.SpacingRows != 0;
			if (customDirectionRadio.Checked)
			{
				directionComboBox.SelectedIndex = vr.SpacingRows - 1;
			}
			else
			{
				directionComboBox.SelectedIndex = 0;
			}

			loopInput.Text = vr.MinWidth.ToString();

			pageCountInput.Text = vr.LineWidth.ToString();

			pageStepInput.Text = vr.MaxWidth.ToString();
			// The step box is editable only for a LineWidth above 1, the same rule
			// OnPageCountChanged applies.
			pageStepInput.Enabled = vr.LineWidth > 1;

			autoAdvanceCheck.Checked = vr.ShowTitles;

			endPageInput.Text = vr.PaddingTop.ToString();

			timingCheck.Checked = vr.ShowShadows;
			delayInput.Text = vr.MinHeight.ToString();

			intervalInput.Text = vr.MaxHeight.ToString();

			repeatCheck.Checked = vr.ShowNotes;

			soundCheck.Checked = vr.ShowHiddenShapes;
			// MaxColumns is used directly as the combo index.
			soundComboBox.SelectedIndex = vr.MaxColumns;
			speedInput.Text = vr.PaddingLeft.ToString();

			hideAfterCheck.Checked = vr.UseDashedLines;

			offsetInput.Text = vr.MaxRows.ToString();

			isLoadingSettings = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public override void OnReciveEvent(BrowserEventKind eventKind, string data)
		{
			// The base class handles every event first; only selection and slide changes refresh
			// the Apply state here.
			base.OnReciveEvent( eventKind, data);

			switch (eventKind)
			{
				case BrowserEventKind.SelectionChanged:
				case BrowserEventKind.SlideChanged:
					{
						UpdateApplyState();
					}
					break;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void UpdateApplyState()
		{
			// controlsEnabled records whether PowerPoint currently has shapes selected.
			controlsEnabled = PowerPointHelpers.HasSelectedShapes(null);
			applyButton.Enabled = hasActivePage && controlsEnabled;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				void OnWebCompleted(object sender, NavigateErrorEventArgs e)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void ResizeForToggle(object sender, Control settingsPanel, Control targetPanel, int delta)
		{
			// Only a PaSettingButton sender has an effect: pushed adds delta to the target height
			// and released subtracts it, so repeated clicks alternate.
			PaSettingButton btn = sender as PaSettingButton;
			if (btn != null)
			{
				targetPanel.Height += btn.Pushed ? delta : -delta;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void OnToggleClicked(object sender, EventArgs e)
		{
			// The amount toggled is currentPanelHeight, which OnPageCountChanged switches between
			// the expanded and collapsed heights.
			ResizeForToggle( sender, settingsLayout, contentPanel, currentPanelHeight);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void OnStartPageChanged(object sender, EventArgs e)
		{
			// Clears isRefreshing before asking for the update.
			isRefreshing = false;

			RequestUpdate( 8);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				private void OnPageCountChanged(object sender, EventArgs e)
		{
			if (isSyncingSize == true)
			{
				return;
			}

			isSyncingSize = true;

			// Parsing through double accepts text such as "2.0"; Convert.ToInt32 rounds halves to
			// even, so "2.5" gives 2, and empty or non-numeric text throws.
			var value = Convert.ToInt32( Convert.ToDouble( pageCountInput.Text));

			if(value != pageCountTrackBar.Value)
			{
				pageCountTrackBar.Value = value;
			}

			pageStepInput.Enabled = value > 1;

			// The timing, repeat and sound options make sense only with more than one page, and
			// their inputs also require their own check box. With value 1, every one of them is
			// disabled.
			timingCheck.Enabled = repeatCheck.Enabled = soundCheck.Enabled = value > 1;
			delayInput.Enabled = value > 1 && timingCheck.Checked;
			soundComboBox.Enabled = value > 1 && soundCheck.Checked;
			speedInput.Enabled = value > 1 && soundCheck.Checked;
			intervalInput.Enabled = value > 1 && repeatCheck.Checked;
			hideAfterCheck.Enabled = value > 1;

			if (value > 1) {
				currentPanelHeight = expandedHeight;
			} else {
				currentPanelHeight = collapsedHeight;
			}

			if (toggleButton.Pushed) {
				// With the toggle pushed and a value of 3, the height becomes baseHeight plus
				// expandedHeight. With a value of 1, it is baseHeight plus collapsedHeight. With
				// the toggle released, the panel stays at baseHeight.
				contentPanel.Height = baseHeight + ( value > 1 ? expandedHeight : collapsedHeight );
			} else {
				contentPanel.Height = baseHeight;
			}

			isRefreshing = false;

			RequestUpdate( 31);

			// Releasing the guard last lets callbacks raised during the sync above return early
			// instead of repeating it.
			isSyncingSize = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				void OnPageCountSliderChanged(object sender, EventArgs e)
		{
			// Copies the slider value into the box and runs the sync directly with a null sender.
			// If the text change also raises the box's handler, the guard stops a second pass.
			pageCountInput.Text = pageCountTrackBar.Value.ToString();
			OnPageCountChanged( null, EventArgs.Empty);
		}

	}
}
