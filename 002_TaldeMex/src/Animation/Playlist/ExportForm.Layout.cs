using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ActivityLogging;
using App.Animation.Shared;
using App.ColorPalette;
using App.Common;
using App.Layout;
using AsyncStage;
using ButtonControls2;
using ColorPalette;
using ColorPickerHost;
using Controls;
using Controls2;
using Labels;
using PresentationSettings;
using StyledTabControls;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using SyvoMex.QuickControl;
using TaldeMex.PocketControls;
using WebBrowserHost;
using WordCloudRequests;

namespace Animation.Playlist
{
    /// <summary>
    /// The window lookup, the show/hide switch, the start-up settings and the control layout of
    /// the word cloud export window.
    /// </summary>
    internal partial class ExportForm : TitleBarForm
    {
        /// <summary>
        /// Receives the confirmations LogSafely writes.
        /// </summary>
        private XmlActivityLogger logger = XmlActivityLogger.GetInstance();

        /// <summary>
        /// Returns the window of the current PowerPoint instance for word clouds (wordMode true,
        /// view mode 0, kept in WindowsByHandle) or for picture clouds (view mode 1, kept in
        /// ActiveWindowsByHandle), creating and showing it when there is none. isSilent is set
        /// when the window was not on screen before, so the caller need not confirm anything;
        /// isReady tells whether the window can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ExportForm GetOrCreateWindow(bool wordMode, out bool isReady, out bool isSilent)
        {
            IntPtr handle = AnimationStore.CurrentAnimation.AppHandle;
            Dictionary<IntPtr, ExportForm> windows = wordMode ? WindowsByHandle : ActiveWindowsByHandle;
            ExportForm window = null;
            if (windows.ContainsKey(handle))
            {
                window = windows[handle];
                if (window == null || window.IsDisposed)
                {
                    windows.Remove(handle);
                    window = null;
                }
            }
            if (window == null)
            {
                // The selection handler serves every window of the instance, so it is attached
                // once, with the instance's first window.
                if (!WindowsByHandle.ContainsKey(handle) && !ActiveWindowsByHandle.ContainsKey(handle))
                {
                    AnimationStore.CurrentAnimation.Application.WindowSelectionChange += UpdateSelectionState;
                }
                window = new ExportForm();
                window.SetViewMode(wordMode ? 0 : 1);
                windows.Add(handle, window);
                isSilent = true;
            }
            else
            {
                isSilent = !window.Visible;
                window.SetActive(true);
            }
            isReady = !window.IsDisposed && window.Visible;
            return window;
        }

        /// <summary>
        /// Shows and activates the window, or hides it; the window is never closed, so its lists
        /// stay for the next use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActive(bool active)
        {
            if (active)
            {
                if (!Visible)
                {
                    Show();
                }
                Activate();
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// Fills the option controls with the default settings of the current view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            if (ViewMode == 0)
            {
                ApplyWordOptions(new OverlayConfig());
            }
            else
            {
                ApplySlideOptions(new ShapeSettings());
            }
        }

        private static TableLayoutPanel NewRowLayout(int columns)
        {
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.ColumnCount = columns;
            layout.RowCount = 1;
            for (int i = 0; i < columns; i++)
            {
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            }
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            layout.Dock = DockStyle.Fill;
            layout.Margin = new Padding(0);
            return layout;
        }

        private static void SetUpButton(Control button, string text)
        {
            button.Text = text;
            button.Dock = DockStyle.Fill;
            button.Margin = new Padding(2);
        }

        private static void SetUpLabel(Control label, string text)
        {
            label.Text = text;
            label.Dock = DockStyle.Fill;
            label.Margin = new Padding(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.Components = new Container();
            this.HeaderPanel = new DesignPanel();
            this.MainTabs = new StyledTabControl();
            this.PicturesTab = new TabPage();
            this.TextTab = new TabPage();
            this.OptionsTab = new TabPage();
            this.ExtraTab = new TabPage();
            this.PictureLayout = new TableLayoutPanel();
            this.PreviewBox = new PictureBox();
            this.ButtonLayout = NewRowLayout(4);
            this.InsertButton = new PaStyleButton();
            this.RemoveButton = new PaStyleButton();
            this.ClearButton = new PaStyleButton();
            this.ClosePanelButton = new PaStyleButton();
            this.SettingsLayout = NewRowLayout(2);
            this.ChoosePictureButton = new StatefulButton();
            this.CurrentSlideButton = new StatefulButton();
            this.WidthLabel = new DesignPanel();
            this.HeightLabel = new DesignPanel();
            this.Browser = new BrowserControl();
            this.OpacityLabel = new DesignPanel();
            this.OpacityLayout = NewRowLayout(3);
            this.SelectedTextButton = new StatefulButton();
            this.ImportTextButton = new StatefulButton();
            this.ScaleLabel = new DesignPanel();
            this.EffectLayout = new TableLayoutPanel();
            this.FontSizeLabel = new DefaultLabel();
            this.FontLabel = new DefaultLabel();
            this.AnimationLabel = new DefaultLabel();
            this.OpaqueRadio = new AnimRadioButton();
            this.TranslucentRadio = new AnimRadioButton();
            this.CaptionLabel = new FlatComboBox();
            this.ApplyButton = new PaStyleButton();
            this.CommandStage = new StageLoader(this.Components);
            this.SwatchPanel = new ColorPalettePanel();
            this.PaletteSelector = new PaletteControl();
            this.WordGrid = new PaGrid();
            this.FontCombo = new FlatComboBox();
            this.TransparencyLabel = new DefaultLabel();
            this.ExtraLayout = new TableLayoutPanel();
            this.OnlineWordsButton = new StatefulButton();
            this.MarginLayout = NewRowLayout(3);
            this.MarginLabel = new DesignPanel();
            this.FormatPanelLayout = new TableLayoutPanel();
            this.FormatLayout = NewRowLayout(3);
            this.FormatLabel = new DesignPanel();
            this.FormatButton = new PaStyleButton();
            this.FormatHintLabel = new DesignPanel();
            this.ResetButton = new PaStyleButton();
            this.ActionLayout = new TableLayoutPanel();
            this.ActionLabel = new DesignPanel();
            this.PictureGrid = new PaGrid();
            this.NoteLayout = NewRowLayout(2);
            this.NoteLabel = new DesignPanel();
            this.ColumnLayout = NewRowLayout(4);
            this.OnlineIconsButton = new StatefulButton();
            this.SelectedObjectsButton = new StatefulButton();
            this.ColumnLabel = new DesignPanel();
            this.LocalPictureButton = new PaStyleButton();
            this.ColumnNameLabel = new DesignPanel();
            this.DeleteButton = new PaStyleButton();
            this.StatusLabel = new DesignPanel();
            this.AutoApplyCheck = new AnimCheckBox();
            this.SortModeCombo = new FlatComboBox();
            this.SpacingLabel = new DefaultLabel();
            this.ShapeLabel = new DefaultLabel();
            this.SortLabel = new DesignPanel();
            this.SparseRadio = new AnimRadioButton();
            this.DenseRadio = new AnimRadioButton();
            this.GroupLabel = new DesignPanel();
            this.GridPanel = new Panel();
            this.EmptyLabel = new Label();
            this.NameColumn = new PaDataGridViewTextBoxColumn();
            this.FormatColumn = new PaDataGridViewFormatTextBoxColumn();
            this.ThumbnailColumn = new DataGridViewImageColumn();
            this.ValueColumn = new PaDataGridViewFormatTextBoxColumn();
            this.SelectColumn = new DataGridViewCheckBoxColumn();
            this.NoOutlineCheck = new AnimCheckBox();
            this.OutlineLabel = new DefaultLabel();
            this.BorderColorPicker = new ColorPicker();
            this.WidthBox = new DefaultLabel();
            this.PreviewHost = new NumericUpDown2();
            this.InfoLayout = new TableLayoutPanel();
            this.TopLabel = new DesignPanel();
            this.BottomLabel = new DesignPanel();
            this.ExpandLabel = new DesignPanel();
            this.CollapseLabel = new DesignPanel();
            this.MainTabs.SuspendLayout();
            this.SuspendLayout();

            Font font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

            // Pictures page: the shape picture the cloud is drawn into, and where it comes from.
            this.PreviewBox.Dock = DockStyle.Fill;
            this.PreviewBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.WidthLabel.Dock = DockStyle.Fill;
            this.WidthLabel.Padding = new Padding(2);
            this.WidthLabel.BackgroundImageLayout = ImageLayout.Stretch;
            this.WidthLabel.Controls.Add(this.PreviewBox);
            SetUpButton(this.ChoosePictureButton, "选择图片");
            SetUpButton(this.CurrentSlideButton, "当前幻灯片");
            this.SettingsLayout.Controls.Add(this.ChoosePictureButton, 0, 0);
            this.SettingsLayout.Controls.Add(this.CurrentSlideButton, 1, 0);
            this.PictureLayout.ColumnCount = 1;
            this.PictureLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.PictureLayout.RowCount = 2;
            this.PictureLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.PictureLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.PictureLayout.Controls.Add(this.WidthLabel, 0, 0);
            this.PictureLayout.Controls.Add(this.SettingsLayout, 0, 1);
            this.PictureLayout.Dock = DockStyle.Fill;
            this.PicturesTab.Controls.Add(this.PictureLayout);
            this.PicturesTab.Text = "形状";

            // Text page: the words of the cloud with their weights.
            SetUpButton(this.OnlineWordsButton, "在线词库");
            SetUpButton(this.ImportTextButton, "导入文本");
            SetUpButton(this.SelectedTextButton, "选中文字");
            this.MarginLayout.Controls.Add(this.OnlineWordsButton, 0, 0);
            this.MarginLayout.Controls.Add(this.ImportTextButton, 1, 0);
            this.MarginLayout.Controls.Add(this.SelectedTextButton, 2, 0);
            SetUpLabel(this.FormatLabel, "");
            SetUpButton(this.FormatButton, "添加");
            SetUpButton(this.ResetButton, "删除");
            this.FormatLayout.Controls.Add(this.FormatLabel, 0, 0);
            this.FormatLayout.Controls.Add(this.FormatButton, 1, 0);
            this.FormatLayout.Controls.Add(this.ResetButton, 2, 0);
            this.NameColumn.DataPropertyName = "Text";
            this.NameColumn.HeaderText = "文字";
            this.NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FormatColumn.DataPropertyName = "Time";
            this.FormatColumn.HeaderText = "权重";
            this.FormatColumn.Width = 60;
            this.WordGrid.AutoGenerateColumns = false;
            this.WordGrid.Columns.AddRange(new DataGridViewColumn[] { this.NameColumn, this.FormatColumn });
            this.WordGrid.Dock = DockStyle.Fill;
            this.WordGrid.AllowUserToAddRows = true;
            this.EmptyLabel.Dock = DockStyle.Bottom;
            this.EmptyLabel.Height = 0;
            this.GridPanel.Dock = DockStyle.Fill;
            this.GridPanel.Controls.Add(this.WordGrid);
            this.GridPanel.Controls.Add(this.EmptyLabel);
            this.FormatPanelLayout.ColumnCount = 1;
            this.FormatPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.FormatPanelLayout.RowCount = 3;
            this.FormatPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.FormatPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.FormatPanelLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.FormatPanelLayout.Controls.Add(this.MarginLayout, 0, 0);
            this.FormatPanelLayout.Controls.Add(this.FormatLayout, 0, 1);
            this.FormatPanelLayout.Controls.Add(this.GridPanel, 0, 2);
            this.FormatPanelLayout.Dock = DockStyle.Fill;
            this.TextTab.Controls.Add(this.FormatPanelLayout);
            this.TextTab.Text = "文字";

            // Extra page: the pictures of a picture cloud with their weights.
            SetUpButton(this.OnlineIconsButton, "在线图标");
            SetUpButton(this.LocalPictureButton, "本地图片");
            SetUpButton(this.SelectedObjectsButton, "选中对象");
            SetUpButton(this.DeleteButton, "删除");
            this.ColumnLayout.Controls.Add(this.OnlineIconsButton, 0, 0);
            this.ColumnLayout.Controls.Add(this.LocalPictureButton, 1, 0);
            this.ColumnLayout.Controls.Add(this.SelectedObjectsButton, 2, 0);
            this.ColumnLayout.Controls.Add(this.DeleteButton, 3, 0);
            this.ThumbnailColumn.DataPropertyName = "Image";
            this.ThumbnailColumn.HeaderText = "图片";
            this.ThumbnailColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.ThumbnailColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ValueColumn.DataPropertyName = "Time";
            this.ValueColumn.HeaderText = "权重";
            this.ValueColumn.Width = 60;
            this.SelectColumn.DataPropertyName = "KeepColor";
            this.SelectColumn.HeaderText = "原色";
            this.SelectColumn.Width = 50;
            this.PictureGrid.AutoGenerateColumns = false;
            this.PictureGrid.Columns.AddRange(new DataGridViewColumn[] { this.ThumbnailColumn, this.ValueColumn, this.SelectColumn });
            this.PictureGrid.Dock = DockStyle.Fill;
            this.PictureGrid.AllowUserToAddRows = false;
            this.ActionLayout.ColumnCount = 1;
            this.ActionLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.ActionLayout.RowCount = 1;
            this.ActionLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.ActionLayout.Controls.Add(this.PictureGrid, 0, 0);
            this.ActionLayout.Dock = DockStyle.Fill;
            this.ExtraLayout.ColumnCount = 1;
            this.ExtraLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.ExtraLayout.RowCount = 2;
            this.ExtraLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.ExtraLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.ExtraLayout.Controls.Add(this.ColumnLayout, 0, 0);
            this.ExtraLayout.Controls.Add(this.ActionLayout, 0, 1);
            this.ExtraLayout.Dock = DockStyle.Fill;
            this.ExtraTab.Controls.Add(this.ExtraLayout);
            this.ExtraTab.Text = "图片";

            // Options page: font, animation, cloud shape, opacity, spacing, border and colours.
            SetUpLabel(this.FontLabel, "字体");
            this.FontCombo.Dock = DockStyle.Fill;
            this.FontCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            SetUpLabel(this.FontSizeLabel, "字号");
            this.PreviewHost.Dock = DockStyle.Fill;
            SetUpLabel(this.AnimationLabel, "动画");
            this.CaptionLabel.Dock = DockStyle.Fill;
            this.CaptionLabel.DropDownStyle = ComboBoxStyle.DropDownList;
            SetUpLabel(this.ShapeLabel, "形状");
            this.SortModeCombo.Dock = DockStyle.Fill;
            this.SortModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SortModeCombo.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            SetUpLabel(this.TransparencyLabel, "透明");
            this.OpaqueRadio.Text = "不透明";
            this.TranslucentRadio.Text = "半透明";
            this.OpacityLayout.Controls.Add(this.OpacityLabel, 0, 0);
            this.OpacityLayout.Controls.Add(this.OpaqueRadio, 1, 0);
            this.OpacityLayout.Controls.Add(this.TranslucentRadio, 2, 0);
            SetUpLabel(this.SpacingLabel, "间距");
            this.DenseRadio.Text = "紧密";
            this.SparseRadio.Text = "稀疏";
            this.NoteLayout.Controls.Add(this.DenseRadio, 0, 0);
            this.NoteLayout.Controls.Add(this.SparseRadio, 1, 0);
            SetUpLabel(this.OutlineLabel, "描边");
            this.NoOutlineCheck.Text = "无";
            this.BorderColorPicker.Dock = DockStyle.Fill;
            this.AutoApplyCheck.Text = "自动配色";
            this.AutoApplyCheck.Dock = DockStyle.Fill;
            this.SwatchPanel.Dock = DockStyle.Fill;
            this.PaletteSelector.Dock = DockStyle.Fill;
            SetUpButton(this.ApplyButton, "应用颜色");
            this.EffectLayout.ColumnCount = 3;
            this.EffectLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
            this.EffectLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.EffectLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.EffectLayout.RowCount = 10;
            for (int i = 0; i < 7; i++)
            {
                this.EffectLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            }
            this.EffectLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.EffectLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            this.EffectLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.EffectLayout.Controls.Add(this.FontLabel, 0, 0);
            this.EffectLayout.Controls.Add(this.FontCombo, 1, 0);
            this.EffectLayout.SetColumnSpan(this.FontCombo, 2);
            this.EffectLayout.Controls.Add(this.FontSizeLabel, 0, 1);
            this.EffectLayout.Controls.Add(this.PreviewHost, 1, 1);
            this.EffectLayout.Controls.Add(this.AnimationLabel, 0, 2);
            this.EffectLayout.Controls.Add(this.CaptionLabel, 1, 2);
            this.EffectLayout.SetColumnSpan(this.CaptionLabel, 2);
            this.EffectLayout.Controls.Add(this.ShapeLabel, 0, 3);
            this.EffectLayout.Controls.Add(this.SortModeCombo, 1, 3);
            this.EffectLayout.Controls.Add(this.TransparencyLabel, 0, 4);
            this.EffectLayout.Controls.Add(this.OpacityLayout, 1, 4);
            this.EffectLayout.SetColumnSpan(this.OpacityLayout, 2);
            this.EffectLayout.Controls.Add(this.SpacingLabel, 0, 5);
            this.EffectLayout.Controls.Add(this.NoteLayout, 1, 5);
            this.EffectLayout.SetColumnSpan(this.NoteLayout, 2);
            this.EffectLayout.Controls.Add(this.OutlineLabel, 0, 6);
            this.EffectLayout.Controls.Add(this.NoOutlineCheck, 1, 6);
            this.EffectLayout.Controls.Add(this.BorderColorPicker, 2, 6);
            this.EffectLayout.Controls.Add(this.SwatchPanel, 0, 7);
            this.EffectLayout.SetColumnSpan(this.SwatchPanel, 3);
            this.EffectLayout.Controls.Add(this.PaletteSelector, 0, 8);
            this.EffectLayout.SetColumnSpan(this.PaletteSelector, 3);
            this.EffectLayout.Controls.Add(this.AutoApplyCheck, 0, 9);
            this.EffectLayout.SetColumnSpan(this.AutoApplyCheck, 2);
            this.EffectLayout.Controls.Add(this.ApplyButton, 2, 9);
            this.EffectLayout.Dock = DockStyle.Fill;
            this.OptionsTab.Controls.Add(this.EffectLayout);
            this.OptionsTab.Text = "设置";

            this.MainTabs.Dock = DockStyle.Fill;
            this.MainTabs.TabPages.Add(this.PicturesTab);
            this.MainTabs.TabPages.Add(this.TextTab);
            this.MainTabs.TabPages.Add(this.OptionsTab);

            // The rows under the pages; SetViewMode sizes InfoLayout by ExpandLabel's height.
            this.ExpandLabel.Height = 0;
            this.InfoLayout.ColumnCount = 1;
            this.InfoLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.InfoLayout.RowCount = 1;
            this.InfoLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.InfoLayout.Controls.Add(this.ExpandLabel, 0, 0);
            this.InfoLayout.Dock = DockStyle.Bottom;
            SetUpButton(this.InsertButton, "生成词云");
            SetUpButton(this.RemoveButton, "");
            SetUpButton(this.ClearButton, "");
            SetUpButton(this.ClosePanelButton, "关闭");
            this.ClosePanelButton.Click += (sender, e) => SetActive(false);
            this.ButtonLayout.Controls.Add(this.InsertButton, 0, 0);
            this.ButtonLayout.Controls.Add(this.RemoveButton, 1, 0);
            this.ButtonLayout.Controls.Add(this.ClearButton, 2, 0);
            this.ButtonLayout.Controls.Add(this.ClosePanelButton, 3, 0);
            this.ButtonLayout.Dock = DockStyle.Bottom;
            this.ButtonLayout.Height = 34;

            this.CommandStage.Stage = this.MainTabs;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 600);
            this.Font = font;
            this.Controls.Add(this.MainTabs);
            this.Controls.Add(this.InfoLayout);
            this.Controls.Add(this.ButtonLayout);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MainTabs.ResumeLayout(false);
            this.ResumeLayout(false);
            SetStyle();
        }
    }
}
