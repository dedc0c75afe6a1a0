/*
 * A single shared dialog that shows and edits slide and shape tag data, using a tab control, two
 * embedded browser panes and many input controls. GetInstance creates it on first use and returns
 * the same object after that. The exit button hides the form rather than closing it, so later
 * showings reuse it. Changes to the shape or slide selection, the refresh button and the form
 * becoming visible all call RefreshTags(true). ParseShapeTags turns a slide tag into ColorEntry
 * objects keyed by order, and NextFreeOrder picks the next order number after the highest
 * SlideIndex among those entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.QuickControl;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.PAHelperTool;
using App.Common;
using App.Layout;
using App.Tabs.Pages;
using App.TextInput;
using ColorPickerHost;
using Controls;
using Controls2;
using Galleries;
using Labels;
using PaintSurface;
using PowerPointTools2;
using RemoteConfig;
using Resources3;
using SlideAnimation;
using StyledTabControls;
using WebBrowserHost;

namespace SlideTagging {
	internal partial class SlideColorForm : TitleBarForm {
		#region Fields
		/// <summary>
		/// Scripting objects handed to the two browser controls in the constructor. Each field is
		/// assigned to the browser whose name does not match it.
		/// </summary>
		private ObjectForScripting helpScriptBridge;
		private ObjectForScripting previewScriptBridge;
		public ShapeRange SelectedShapes;
		public Slide CurrentSlide;
		#endregion

		//默认唯一
		public static SlideColorForm instance;
		/// <summary>
		/// 根据条件初始化对象
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SlideColorForm GetInstance() {
			// Only the first call runs the private constructor. Every later call returns the same
			// form without re-running InitializeComponent or resetting the browsers.
			if (instance == null) {
				instance = new SlideColorForm();
			}
			return instance;
		}
		/// <summary>
		/// Starts empty in the constructor and is filled from scene types grouped by fill scope.
		/// </summary>
		private Dictionary<SlideAnimator.FillScope, List<SlideAnimator.SceneKind>> sceneTypeMap;
		private Dictionary<string, string> privateSettings;
		public Dictionary<string, string> PublicSettings;
		public List<Dictionary<string, string>>
		ShapeTagList;

		private System.ComponentModel.IContainer components;
		private PaintPanel paintPanel;
		private DefaultLabel label1;
		private DefaultLabel label2;
		private AnimRadioButton ApplyColorRadio;
		private AnimRadioButton radioButton1;
		private ColorPicker colorIndexBox;
		private AnimationGallery colorList;
		private DefaultLabel label3;
		private PlaceholderTextBox hexLabel;
		private ColorPicker colorPicker;
		private PlaceholderTextBox tagValueBox;
		private PaStyleButton button1;
		private PaStyleButton button2;
		private DefaultLabel label4;
		private AnimationGallery tagManager;
		private StyledTabControl mainTabs;
		private TabPage GeneralTab;
		private AnimRadioButton primaryOptionRadio;
		private AnimRadioButton secondaryOptionRadio;
		private PlaceholderTextBox titleTextBox;
		private PlaceholderTextBox nameTextBox;
		private PlaceholderTextBox valueTextBox;
		private PaStyleButton button3;
		private PaStyleButton button4;
		private PaStyleButton button5;
		private PaStyleButton button6;
		private FlatComboBox shapeList;
		private FlatComboBox sceneTypeList;
		private DefaultLabel label5;
		private DefaultLabel label6;
		private DefaultLabel label7;
		private DefaultLabel label8;
		private DefaultLabel label9;
		private DefaultLabel label10;
		private TabPage EntranceTab;
		private TabPage EmphasisTab;
		private TabPage ExitTab;
		private DefaultLabel label11;
		private DefaultLabel label12;
		private DefaultLabel label13;
		private NumericUpDown2 firstTextBox;
		private NumericUpDown2 secondTextBox;
		private NumericUpDown2 thirdTextBox;
		private PaStyleButton button7;
		private PaStyleButton button8;
		private PaStyleButton button9;
		private PaStyleButton button10;
		private DefaultLabel label14;
		private NumericUpDown2 countTextBox;
		private PaStyleButton button11;
		private PaStyleButton button12;
		private PaStyleButton button13;
		private PaStyleButton button14;
		private NumericUpDown2 SuffixBox;
		private NumericUpDown2 PrefixBox;
		private PlaceholderTextBox NameBox;
		private AnimRadioButton PositionRadio;
		private AnimRadioButton EnabledRadio;
		private AnimRadioButton radioButton2;
		private FlatComboBox ModeComboBox;
		private NumericUpDown2 ValueBox;
		private AnimRadioButton radioButton3;
		private AnimRadioButton FixedTextRadio;
		private AnimRadioButton radioButton4;
		private AnimRadioButton SecondaryRadio;
		private DefaultLabel label15;
		private DefaultLabel label16;
		private DefaultLabel label17;
		private DefaultLabel label18;
		private DefaultLabel label19;
		private DefaultLabel label20;
		private BrowserControl PreviewBrowser;
		private BrowserControl HelpBrowser;
		private Panel leftPanel;
		private Panel panel1;
		private TabPage ReplaceTab;
		private AnimRadioButton ReplaceRadio;
		private AnimRadioButton AllSlidesRadio;
		private PaStyleButton button15;
		private PaStyleButton button16;
		private PaStyleButton button17;
		private PaStyleButton button18;
		private PaStyleButton button19;
		private PlaceholderTextBox textBox1;
		private PlaceholderTextBox ReplaceTextBox;
		private PlaceholderTextBox FindTextBox;
		private DefaultLabel label21;
		private DefaultLabel label22;
		private DefaultLabel label23;
		private DefaultLabel label24;
		private DefaultLabel label25;
		private DefaultLabel label26;
		private DefaultLabel label27;
		private PlaceholderTextBox textBox2;
		private AnimCheckBox optionOneCheckBox;
		private AnimCheckBox InvertCheckBox;
		private AnimCheckBox ApplyCheckBox;
		private AnimCheckBox optionTwoCheckBox;
		private AnimCheckBox backgroundCheckBox;
		private AnimCheckBox textCheckBox;
		private AnimCheckBox lineCheckBox;
		private AnimCheckBox fillCheckBox;
		private AnimCheckBox picCheckBox;
		private AnimCheckBox masterCheckBox;
		private AnimCheckBox optionThreeCheckBox;
		private AnimCheckBox optionFourCheckBox;
		private AnimCheckBox contentCheckBox;
		private AnimCheckBox optionSixCheckBox;
		private AnimCheckBox checkBox1;
		private PaStyleButton button20;
		private DefaultLabel label28;
		private PaStyleButton button21;
		private PaStyleButton button22;
		private PaStyleButton button23;
		private DesignPanel designPanel1;
		private PaStyleButton button24;
		private PaStyleButton button25;
		private PaStyleButton button26;
		private PaStyleButton button27;
		private DefaultLabel label29;
		private DesignPanel designPanel2;
		private DefaultLabel label30;
		private ColoredTabPage coloredTabPage1;
		private ColoredTabPage coloredTabPage2;
		private ColoredTabPage coloredTabPage3;
		private ColoredTabPage coloredTabPage4;
		private DesignPanel designPanel3;
		private PaStyleButton button28;
		private PaStyleButton button29;
		private PaStyleButton button30;
		private DesignPanel designPanel4;
		private DefaultLabel tagStatusLabel;
		private DesignPanel designPanel5;
		private TableLayoutPanel tableLayoutPanel1;
		private DesignPanel designPanel6;
		private DesignPanel designPanel7;
		private DesignPanel generalPanel;
		private DesignPanel entrancePanel;
		private DesignPanel emphasisPanel;
		private DesignPanel exitPanel;
		private DefaultLabel label31;
		private DesignPanel replacePanel;
		private AnimCheckBox checkBox2;
		private PaStyleButton button31;
		private DefaultLabel label32;
		private PlaceholderTextBox labelTextBox;
		private DefaultLabel label33;
		private PaStyleButton button32;
		private PaStyleButton button33;
		private PaStyleButton button34;
		private PaStyleButton button35;
		private AnimCheckBox optionSevenCheckBox;
		private AnimCheckBox optionEightCheckBox;
		private AnimCheckBox numberCheckBox;

		/// <summary>
		/// Returns the address loaded into HelpBrowser. The constructor parses it with
		/// UriKind.Absolute, so a relative string makes new Uri throw UriFormatException and the
		/// form is never created.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetHelpUrl() {
			return SettingsLoader.BuildWrappedText();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetBlankPageUrl() {
			return SettingsLoader.BuildBracketText("", "");
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			HideWindow();
			RaiseTerminated();
			App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void buttonRefresh_Click(object sender, EventArgs e) {
			RefreshTags(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AfterShapeSelectChanged() {
			RefreshTags(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AfterSlideSelectChanged() {
			RefreshTags(true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private SlideColorForm() {
			// These collections are created before InitializeComponent, so anything the designer
			// code triggers finds them non-null rather than null.
			sceneTypeMap = new Dictionary<SlideAnimator.FillScope, List<SlideAnimator.SceneKind>>();
			privateSettings = new Dictionary<string, string>();
			PublicSettings = new Dictionary<string, string>();
			ShapeTagList = new List<Dictionary<string, string>>();
			InitializeComponent();
			HelpBrowser.Url = new System.Uri(GetHelpUrl(), System.UriKind.Absolute);
			PreviewBrowser.Url = new System.Uri(GetBlankPageUrl(), System.UriKind.Absolute);
			helpScriptBridge = new ObjectForScripting();
			previewScriptBridge = new ObjectForScripting();
			PreviewBrowser.ScriptingObject = helpScriptBridge;
			HelpBrowser.ScriptingObject = previewScriptBridge;
			// Setting SelectedTabFont to the control's own Font makes the selected tab header use
			// the same font as the unselected headers.
			mainTabs.SelectedTabFont = mainTabs.Font;
			InitSceneTypes();
			// Sizes the tab control once for the tab selected at startup. The SelectedIndexChanged
			// handler is attached only on the next line, so it does not cover this initial layout.
			ResizeToSelectedTab();
			mainTabs.SelectedIndexChanged += OnMainTabsSelectedIndexChanged;
			// Navigates the help pane to the same address already assigned to its Url two
			// statements above.
			HelpBrowser.NavigateTo(GetHelpUrl());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMainTabsSelectedIndexChanged(object sender, EventArgs e) {
			ResizeToSelectedTab();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResizeToSelectedTab() {
			// The tab control's height is the selected tab's content panel height plus this
			// padding. For example, a 300-pixel emphasisPanel gives a 340-pixel tab control.
			int padding = 40;
			// Each of the five tabs is checked in turn against the selected tab. If the selected
			// page is none of them, the height stays unchanged.
			if (mainTabs.SelectedTab == GeneralTab) {
				mainTabs.Height = generalPanel.Height + padding;
			}
			if (mainTabs.SelectedTab == EntranceTab) {
				mainTabs.Height = entrancePanel.Height + padding;
			}
			if (mainTabs.SelectedTab == EmphasisTab) {
				mainTabs.Height = emphasisPanel.Height + padding;
			}
			if (mainTabs.SelectedTab == ExitTab) {
				mainTabs.Height = exitPanel.Height + padding;
			}
			if (mainTabs.SelectedTab == ReplaceTab) {
				mainTabs.Height = replacePanel.Height + padding;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPaneVisibleChanged(object sender, EventArgs e) {
			// Acts only when the form becomes visible. It reloads the tags and refreshes both
			// browser panes; hiding the form does nothing here.
			if (Visible) {
				RefreshTags(true);
				HelpBrowser.Refresh();
				PreviewBrowser.Refresh();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRefreshRequested(object sender, EventArgs e) {
			// This handler rebuilds the scene type data only and does not reload the tag list.
			InitSceneTypes();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Dictionary<int, ColorEntry> ParseShapeTags(Slide slide) {
			Dictionary<int, ColorEntry> dict = new Dictionary<int, ColorEntry>();
			if (PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(74254))) {
				string tagValue = PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(74254));
				if (tagValue != null) {
					string[] paramList = tagValue.Split('|');
					if (paramList.Length > 0) {
						foreach (string item in paramList) {
							int firstValue = -1;
							int order = -1;
							// Items with fewer than two fields, or whose first two fields are not
							// integers, are skipped without error. Fields after the third are
							// ignored.
							string[] arrays = item.Split(',');
							if (arrays.Length >= 2) {
								//解析ID，如果没有检测到，则给新名称
								if (int.TryParse(arrays[0], out firstValue)) {
									if (int.TryParse(arrays[1], out order)) {
										// An item with no third field gets a generated name: a
										// fixed prefix followed by the number of entries accepted
										// so far. For the tag value "3,1,Red|5,2", the first item
										// yields ColorEntry("Red", 3, 1) under key 1. The second
										// yields a generated name ending in "1" with values 5 and
										// 2, stored under key 2.
										ColorEntry entry = new ColorEntry(arrays.Length > 2 ? arrays[2] :
										StringTable.GetString2(78314) + dict.Count.ToString(), firstValue, order);
										// The order is the dictionary key. A later item with an
										// order already present is dropped, so the first
										// occurrence wins.
										if (!dict.ContainsKey(order)) {
											dict.Add(order, entry);
										}
									}
								}
							}
						}
					}
				}
			}
			return dict;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int NextFreeOrder(Dictionary<int, ColorEntry> entries) {
			// An empty dictionary yields 1.
			if (entries.Count == 0) {
				return 1;
			}
			// Reads each entry's SlideIndex, not the dictionary key. Sorts those values ascending
			// and returns the last one plus one. For example, SlideIndex values 4, 2 and 7 sort to
			// [2, 4, 7], which yields 8. Gaps below the maximum are never reused.
			List<int> orders = new List<int>();
			foreach (KeyValuePair<int, ColorEntry> pair in entries) {
				orders.Add(pair.Value.SlideIndex);
			}
			orders.Sort();
			return orders[orders.Count - 1] + 1;
		}
	}
}
