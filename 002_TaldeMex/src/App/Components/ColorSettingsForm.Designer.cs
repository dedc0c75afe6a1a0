using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Common;
using App.Controls2;
using App.Images;
using App.Layout;
using ColorPickerHost;
using Controls2;
using Labels;
using PocketSplitButton;
using Resources3;

namespace App.Components
{
    internal partial class ColorSettingsForm : TitleBarForm
    {
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ColorSettingsForm));
            settingsInnerPanel = new DesignPanel();
            swatchTable = new TableLayoutPanel();
            dark1LabelPanel = new Panel();
            dark1Label = new DefaultLabel();
            dark2LabelPanel = new Panel();
            dark2Label = new DefaultLabel();
            light1LabelPanel = new Panel();
            light1Label = new DefaultLabel();
            light2LabelPanel = new Panel();
            light2Label = new DefaultLabel();
            accent1LabelPanel = new Panel();
            accent1Label = new DefaultLabel();
            accent2LabelPanel = new Panel();
            accent2Label = new DefaultLabel();
            dark1SwatchPanel = new Panel();
            dark1Swatch = new ColorPicker();
            dark2SwatchPanel = new Panel();
            dark2Swatch = new ColorPicker();
            light1SwatchPanel = new Panel();
            light1Swatch = new ColorPicker();
            light2SwatchPanel = new Panel();
            light2Swatch = new ColorPicker();
            accent1SwatchPanel = new Panel();
            accent1Swatch = new ColorPicker();
            accent2SwatchPanel = new Panel();
            accent2Swatch = new ColorPicker();
            accent3LabelPanel = new Panel();
            accent3Label = new DefaultLabel();
            accent4LabelPanel = new Panel();
            accent4Label = new DefaultLabel();
            accent5LabelPanel = new Panel();
            accent5Label = new DefaultLabel();
            accent6LabelPanel = new Panel();
            accent6Label = new DefaultLabel();
            hyperlinkLabelPanel = new Panel();
            hyperlinkLabel = new DefaultLabel();
            followedHyperlinkLabelPanel = new Panel();
            followedHyperlinkLabel = new DefaultLabel();
            accent3SwatchPanel = new Panel();
            accent3Swatch = new ColorPicker();
            accent4SwatchPanel = new Panel();
            accent4Swatch = new ColorPicker();
            accent5SwatchPanel = new Panel();
            accent5Swatch = new ColorPicker();
            accent6SwatchPanel = new Panel();
            accent6Swatch = new ColorPicker();
            hyperlinkSwatchPanel = new Panel();
            hyperlinkSwatch = new ColorPicker();
            followedHyperlinkSwatchPanel = new Panel();
            followedHyperlinkSwatch = new ColorPicker();
            previewBox = new PictureBox();
            valueLabel = new Label();
            valueInput = new NumericUpDown2();
            leftSplitButton = new SplitButton2();
            rightSplitButton = new SplitButton2();
            settingsGroupPanel = new DesignPanel();
            previewGroupPanel = new DesignPanel();
            settingsTitleLabel = new Label();
            previewTitleLabel = new Label();
            settingsInnerPanel.SuspendLayout();
            swatchTable.SuspendLayout();
            dark1LabelPanel.SuspendLayout();
            dark2LabelPanel.SuspendLayout();
            light1LabelPanel.SuspendLayout();
            light2LabelPanel.SuspendLayout();
            accent1LabelPanel.SuspendLayout();
            accent2LabelPanel.SuspendLayout();
            dark1SwatchPanel.SuspendLayout();
            dark2SwatchPanel.SuspendLayout();
            light1SwatchPanel.SuspendLayout();
            light2SwatchPanel.SuspendLayout();
            accent1SwatchPanel.SuspendLayout();
            accent2SwatchPanel.SuspendLayout();
            accent3LabelPanel.SuspendLayout();
            accent4LabelPanel.SuspendLayout();
            accent5LabelPanel.SuspendLayout();
            accent6LabelPanel.SuspendLayout();
            hyperlinkLabelPanel.SuspendLayout();
            followedHyperlinkLabelPanel.SuspendLayout();
            accent3SwatchPanel.SuspendLayout();
            accent4SwatchPanel.SuspendLayout();
            accent5SwatchPanel.SuspendLayout();
            accent6SwatchPanel.SuspendLayout();
            hyperlinkSwatchPanel.SuspendLayout();
            followedHyperlinkSwatchPanel.SuspendLayout();
            ((ISupportInitialize)(previewBox)).BeginInit();
            settingsGroupPanel.SuspendLayout();
            previewGroupPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ExitButton
            // 
            ExitButton.FlatAppearance.BorderColor = Color.White;
            ExitButton.FlatAppearance.BorderSize = 0;
            ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            ExitButton.Location = new Point(7, 9);
            // 
            // settingsInnerPanel
            // 
            settingsInnerPanel.DrawBottomLine = true;
            settingsInnerPanel.BorderColor = Color.FromArgb(216, 216, 216);
            settingsInnerPanel.DrawLeftLine = true;
            settingsInnerPanel.DrawRightLine = true;
            settingsInnerPanel.DrawTopLine = true;
            settingsInnerPanel.ShowBorder = false;
            settingsInnerPanel.BorderWidth = 2;
            settingsInnerPanel.Controls.Add(swatchTable);
            settingsInnerPanel.Location = new Point(11, 11);
            settingsInnerPanel.Name = StringTable.GetString2(146706);
            settingsInnerPanel.BottomBorderOffset = 0;
            settingsInnerPanel.RightBorderOffset = 0;
            settingsInnerPanel.Size = new Size(467, 194);
            settingsInnerPanel.TabIndex = 91;
            // 
            // swatchTable
            // 
            swatchTable.ColumnCount = 5;
            swatchTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            swatchTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            swatchTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25));
            swatchTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            swatchTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            swatchTable.Controls.Add(dark1LabelPanel, 0, 0);
            swatchTable.Controls.Add(dark2LabelPanel, 0, 2);
            swatchTable.Controls.Add(light1LabelPanel, 0, 4);
            swatchTable.Controls.Add(light2LabelPanel, 0, 6);
            swatchTable.Controls.Add(accent1LabelPanel, 0, 8);
            swatchTable.Controls.Add(accent2LabelPanel, 0, 10);
            swatchTable.Controls.Add(dark1SwatchPanel, 1, 0);
            swatchTable.Controls.Add(dark2SwatchPanel, 1, 2);
            swatchTable.Controls.Add(light1SwatchPanel, 1, 4);
            swatchTable.Controls.Add(light2SwatchPanel, 1, 6);
            swatchTable.Controls.Add(accent1SwatchPanel, 1, 8);
            swatchTable.Controls.Add(accent2SwatchPanel, 1, 10);
            swatchTable.Controls.Add(accent3LabelPanel, 3, 0);
            swatchTable.Controls.Add(accent4LabelPanel, 3, 2);
            swatchTable.Controls.Add(accent5LabelPanel, 3, 4);
            swatchTable.Controls.Add(accent6LabelPanel, 3, 6);
            swatchTable.Controls.Add(hyperlinkLabelPanel, 3, 8);
            swatchTable.Controls.Add(followedHyperlinkLabelPanel, 3, 10);
            swatchTable.Controls.Add(accent3SwatchPanel, 4, 0);
            swatchTable.Controls.Add(accent4SwatchPanel, 4, 2);
            swatchTable.Controls.Add(accent5SwatchPanel, 4, 4);
            swatchTable.Controls.Add(accent6SwatchPanel, 4, 6);
            swatchTable.Controls.Add(hyperlinkSwatchPanel, 4, 8);
            swatchTable.Controls.Add(followedHyperlinkSwatchPanel, 4, 10);
            swatchTable.Dock = DockStyle.Fill;
            swatchTable.Location = new Point(0, 0);
            swatchTable.Margin = new Padding(0);
            swatchTable.Name = StringTable.GetString2(132414);
            swatchTable.RowCount = 12;
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            swatchTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            swatchTable.Size = new Size(467, 194);
            swatchTable.TabIndex = 84;
            // 
            // dark1LabelPanel
            // 
            dark1LabelPanel.Controls.Add(dark1Label);
            dark1LabelPanel.Dock = DockStyle.Fill;
            dark1LabelPanel.Location = new Point(0, 0);
            dark1LabelPanel.Margin = new Padding(0);
            dark1LabelPanel.Name = StringTable.GetString2(350306);
            dark1LabelPanel.Size = new Size(100, 23);
            dark1LabelPanel.TabIndex = 101;
            // 
            // dark1Label
            // 
            dark1Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dark1Label.ForeColor = Color.FromArgb(66, 66, 66);
            dark1Label.Location = new Point(0, 4);
            dark1Label.Name = StringTable.GetString2(350338);
            dark1Label.Size = new Size(99, 17);
            dark1Label.TabIndex = 79;
            dark1Label.Text = StringTable.GetString2(350372);
            dark1Label.TextAlign = ContentAlignment.BottomRight;
            // 
            // dark2LabelPanel
            // 
            dark2LabelPanel.Controls.Add(dark2Label);
            dark2LabelPanel.Dock = DockStyle.Fill;
            dark2LabelPanel.Location = new Point(0, 34);
            dark2LabelPanel.Margin = new Padding(0);
            dark2LabelPanel.Name = StringTable.GetString2(350396);
            dark2LabelPanel.Size = new Size(100, 23);
            dark2LabelPanel.TabIndex = 102;
            // 
            // dark2Label
            // 
            dark2Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dark2Label.ForeColor = Color.FromArgb(66, 66, 66);
            dark2Label.Location = new Point(0, 3);
            dark2Label.Name = StringTable.GetString2(350428);
            dark2Label.Size = new Size(99, 17);
            dark2Label.TabIndex = 79;
            dark2Label.Text = StringTable.GetString2(350462);
            dark2Label.TextAlign = ContentAlignment.BottomRight;
            // 
            // light1LabelPanel
            // 
            light1LabelPanel.Controls.Add(light1Label);
            light1LabelPanel.Dock = DockStyle.Fill;
            light1LabelPanel.Location = new Point(0, 68);
            light1LabelPanel.Margin = new Padding(0);
            light1LabelPanel.Name = StringTable.GetString2(350486);
            light1LabelPanel.Size = new Size(100, 23);
            light1LabelPanel.TabIndex = 84;
            // 
            // light1Label
            // 
            light1Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            light1Label.ForeColor = Color.FromArgb(66, 66, 66);
            light1Label.Location = new Point(0, 3);
            light1Label.Name = StringTable.GetString2(350516);
            light1Label.Size = new Size(99, 17);
            light1Label.TabIndex = 79;
            light1Label.Text = StringTable.GetString2(350550);
            light1Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // light2LabelPanel
            // 
            light2LabelPanel.Controls.Add(light2Label);
            light2LabelPanel.Dock = DockStyle.Fill;
            light2LabelPanel.Location = new Point(0, 102);
            light2LabelPanel.Margin = new Padding(0);
            light2LabelPanel.Name = StringTable.GetString2(350574);
            light2LabelPanel.Size = new Size(100, 23);
            light2LabelPanel.TabIndex = 86;
            // 
            // light2Label
            // 
            light2Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            light2Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            light2Label.ForeColor = Color.FromArgb(66, 66, 66);
            light2Label.Location = new Point(-1, 3);
            light2Label.Name = StringTable.GetString2(350604);
            light2Label.Size = new Size(99, 17);
            light2Label.TabIndex = 79;
            light2Label.Text = StringTable.GetString2(350638);
            light2Label.TextAlign = ContentAlignment.BottomRight;
            // 
            // accent1LabelPanel
            // 
            accent1LabelPanel.Controls.Add(accent1Label);
            accent1LabelPanel.Dock = DockStyle.Fill;
            accent1LabelPanel.Location = new Point(0, 136);
            accent1LabelPanel.Margin = new Padding(0);
            accent1LabelPanel.Name = StringTable.GetString2(350662);
            accent1LabelPanel.Size = new Size(100, 23);
            accent1LabelPanel.TabIndex = 104;
            // 
            // accent1Label
            // 
            accent1Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent1Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent1Label.Location = new Point(47, 3);
            accent1Label.Name = StringTable.GetString2(350698);
            accent1Label.Size = new Size(50, 17);
            accent1Label.TabIndex = 79;
            accent1Label.Text = StringTable.GetString2(350732);
            accent1Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // accent2LabelPanel
            // 
            accent2LabelPanel.Controls.Add(accent2Label);
            accent2LabelPanel.Dock = DockStyle.Fill;
            accent2LabelPanel.Location = new Point(0, 170);
            accent2LabelPanel.Margin = new Padding(0);
            accent2LabelPanel.Name = StringTable.GetString2(350748);
            accent2LabelPanel.Size = new Size(100, 23);
            accent2LabelPanel.TabIndex = 88;
            // 
            // accent2Label
            // 
            accent2Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent2Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent2Label.Location = new Point(47, 3);
            accent2Label.Name = StringTable.GetString2(350784);
            accent2Label.Size = new Size(50, 17);
            accent2Label.TabIndex = 79;
            accent2Label.Text = StringTable.GetString2(350818);
            accent2Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dark1SwatchPanel
            // 
            dark1SwatchPanel.Controls.Add(dark1Swatch);
            dark1SwatchPanel.Dock = DockStyle.Fill;
            dark1SwatchPanel.Location = new Point(100, 0);
            dark1SwatchPanel.Margin = new Padding(0);
            dark1SwatchPanel.Name = StringTable.GetString2(350834);
            dark1SwatchPanel.Size = new Size(121, 23);
            dark1SwatchPanel.TabIndex = 100;
            // 
            // dark1Swatch
            // 
            dark1Swatch.BackColor = Color.Transparent;
            dark1Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            dark1Swatch.ColorFondHover = true;
            dark1Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            dark1Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            dark1Swatch.Location = new Point(0, 0);
            dark1Swatch.Margin = new Padding(0);
            dark1Swatch.Name = StringTable.GetString2(350872);
            dark1Swatch.UseCompatibleTextRendering = true;
            dark1Swatch.UseEffectSurvol = true;
            dark1Swatch.Size = new Size(121, 22);
            dark1Swatch.TabIndex = 83;
            dark1Swatch.Value = Color.SteelBlue;
            dark1Swatch.Load += new EventHandler(OnPreviewResized);
            // 
            // dark2SwatchPanel
            // 
            dark2SwatchPanel.Controls.Add(dark2Swatch);
            dark2SwatchPanel.Dock = DockStyle.Fill;
            dark2SwatchPanel.Location = new Point(100, 34);
            dark2SwatchPanel.Margin = new Padding(0);
            dark2SwatchPanel.Name = StringTable.GetString2(350906);
            dark2SwatchPanel.Size = new Size(121, 23);
            dark2SwatchPanel.TabIndex = 103;
            // 
            // dark2Swatch
            // 
            dark2Swatch.BackColor = Color.Transparent;
            dark2Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            dark2Swatch.ColorFondHover = true;
            dark2Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            dark2Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            dark2Swatch.Location = new Point(0, 0);
            dark2Swatch.Margin = new Padding(0);
            dark2Swatch.Name = StringTable.GetString2(350944);
            dark2Swatch.UseCompatibleTextRendering = true;
            dark2Swatch.UseEffectSurvol = true;
            dark2Swatch.Size = new Size(121, 22);
            dark2Swatch.TabIndex = 83;
            dark2Swatch.Value = Color.Brown;
            // 
            // light1SwatchPanel
            // 
            light1SwatchPanel.Controls.Add(light1Swatch);
            light1SwatchPanel.Dock = DockStyle.Fill;
            light1SwatchPanel.Location = new Point(100, 68);
            light1SwatchPanel.Margin = new Padding(0);
            light1SwatchPanel.Name = StringTable.GetString2(350978);
            light1SwatchPanel.Size = new Size(121, 23);
            light1SwatchPanel.TabIndex = 85;
            // 
            // light1Swatch
            // 
            light1Swatch.BackColor = Color.Transparent;
            light1Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            light1Swatch.ColorFondHover = true;
            light1Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            light1Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            light1Swatch.Location = new Point(0, 0);
            light1Swatch.Margin = new Padding(0);
            light1Swatch.Name = StringTable.GetString2(351014);
            light1Swatch.UseCompatibleTextRendering = true;
            light1Swatch.UseEffectSurvol = true;
            light1Swatch.Size = new Size(121, 22);
            light1Swatch.TabIndex = 83;
            light1Swatch.Value = Color.Khaki;
            // 
            // light2SwatchPanel
            // 
            light2SwatchPanel.Controls.Add(light2Swatch);
            light2SwatchPanel.Dock = DockStyle.Fill;
            light2SwatchPanel.Location = new Point(100, 102);
            light2SwatchPanel.Margin = new Padding(0);
            light2SwatchPanel.Name = StringTable.GetString2(351050);
            light2SwatchPanel.Size = new Size(121, 23);
            light2SwatchPanel.TabIndex = 87;
            // 
            // light2Swatch
            // 
            light2Swatch.BackColor = Color.Transparent;
            light2Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            light2Swatch.ColorFondHover = true;
            light2Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            light2Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            light2Swatch.Location = new Point(0, 0);
            light2Swatch.Margin = new Padding(0);
            light2Swatch.Name = StringTable.GetString2(351086);
            light2Swatch.UseCompatibleTextRendering = true;
            light2Swatch.UseEffectSurvol = true;
            light2Swatch.Size = new Size(121, 22);
            light2Swatch.TabIndex = 83;
            light2Swatch.Value = Color.DarkMagenta;
            light2Swatch.Load += new EventHandler(OnPreviewResized);
            // 
            // accent1SwatchPanel
            // 
            accent1SwatchPanel.Controls.Add(accent1Swatch);
            accent1SwatchPanel.Dock = DockStyle.Fill;
            accent1SwatchPanel.Location = new Point(100, 136);
            accent1SwatchPanel.Margin = new Padding(0);
            accent1SwatchPanel.Name = StringTable.GetString2(351122);
            accent1SwatchPanel.Size = new Size(121, 23);
            accent1SwatchPanel.TabIndex = 105;
            // 
            // accent1Swatch
            // 
            accent1Swatch.BackColor = Color.Transparent;
            accent1Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent1Swatch.ColorFondHover = true;
            accent1Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent1Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent1Swatch.Location = new Point(0, 0);
            accent1Swatch.Margin = new Padding(0);
            accent1Swatch.Name = StringTable.GetString2(351148);
            accent1Swatch.UseCompatibleTextRendering = true;
            accent1Swatch.UseEffectSurvol = true;
            accent1Swatch.Size = new Size(121, 22);
            accent1Swatch.TabIndex = 83;
            accent1Swatch.Value = Color.Red;
            // 
            // accent2SwatchPanel
            // 
            accent2SwatchPanel.Controls.Add(accent2Swatch);
            accent2SwatchPanel.Dock = DockStyle.Fill;
            accent2SwatchPanel.Location = new Point(100, 170);
            accent2SwatchPanel.Margin = new Padding(0);
            accent2SwatchPanel.Name = StringTable.GetString2(351178);
            accent2SwatchPanel.Size = new Size(121, 23);
            accent2SwatchPanel.TabIndex = 89;
            // 
            // accent2Swatch
            // 
            accent2Swatch.BackColor = Color.Transparent;
            accent2Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent2Swatch.ColorFondHover = true;
            accent2Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent2Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent2Swatch.Location = new Point(0, 0);
            accent2Swatch.Margin = new Padding(0);
            accent2Swatch.Name = StringTable.GetString2(351204);
            accent2Swatch.UseCompatibleTextRendering = true;
            accent2Swatch.UseEffectSurvol = true;
            accent2Swatch.Size = new Size(121, 22);
            accent2Swatch.TabIndex = 83;
            accent2Swatch.Value = Color.White;
            // 
            // accent3LabelPanel
            // 
            accent3LabelPanel.Controls.Add(accent3Label);
            accent3LabelPanel.Dock = DockStyle.Fill;
            accent3LabelPanel.Location = new Point(246, 0);
            accent3LabelPanel.Margin = new Padding(0);
            accent3LabelPanel.Name = StringTable.GetString2(351234);
            accent3LabelPanel.Size = new Size(100, 23);
            accent3LabelPanel.TabIndex = 106;
            // 
            // accent3Label
            // 
            accent3Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent3Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent3Label.Location = new Point(47, 4);
            accent3Label.Name = StringTable.GetString2(351270);
            accent3Label.Size = new Size(50, 17);
            accent3Label.TabIndex = 79;
            accent3Label.Text = StringTable.GetString2(351304);
            accent3Label.TextAlign = ContentAlignment.TopRight;
            // 
            // accent4LabelPanel
            // 
            accent4LabelPanel.Controls.Add(accent4Label);
            accent4LabelPanel.Dock = DockStyle.Fill;
            accent4LabelPanel.Location = new Point(246, 34);
            accent4LabelPanel.Margin = new Padding(0);
            accent4LabelPanel.Name = StringTable.GetString2(351320);
            accent4LabelPanel.Size = new Size(100, 23);
            accent4LabelPanel.TabIndex = 90;
            // 
            // accent4Label
            // 
            accent4Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            accent4Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent4Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent4Label.Location = new Point(47, 4);
            accent4Label.Name = StringTable.GetString2(351356);
            accent4Label.Size = new Size(50, 17);
            accent4Label.TabIndex = 79;
            accent4Label.Text = StringTable.GetString2(351390);
            accent4Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // accent5LabelPanel
            // 
            accent5LabelPanel.Controls.Add(accent5Label);
            accent5LabelPanel.Dock = DockStyle.Fill;
            accent5LabelPanel.Location = new Point(246, 68);
            accent5LabelPanel.Margin = new Padding(0);
            accent5LabelPanel.Name = StringTable.GetString2(351406);
            accent5LabelPanel.Size = new Size(100, 23);
            accent5LabelPanel.TabIndex = 96;
            // 
            // accent5Label
            // 
            accent5Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent5Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent5Label.Location = new Point(47, 3);
            accent5Label.Name = StringTable.GetString2(351442);
            accent5Label.Size = new Size(50, 17);
            accent5Label.TabIndex = 79;
            accent5Label.Text = StringTable.GetString2(351476);
            accent5Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // accent6LabelPanel
            // 
            accent6LabelPanel.Controls.Add(accent6Label);
            accent6LabelPanel.Dock = DockStyle.Fill;
            accent6LabelPanel.Location = new Point(246, 102);
            accent6LabelPanel.Margin = new Padding(0);
            accent6LabelPanel.Name = StringTable.GetString2(351492);
            accent6LabelPanel.Size = new Size(100, 23);
            accent6LabelPanel.TabIndex = 92;
            // 
            // accent6Label
            // 
            accent6Label.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            accent6Label.ForeColor = Color.FromArgb(66, 66, 66);
            accent6Label.Location = new Point(46, 4);
            accent6Label.Name = StringTable.GetString2(351528);
            accent6Label.Size = new Size(50, 17);
            accent6Label.TabIndex = 79;
            accent6Label.Text = StringTable.GetString2(351564);
            accent6Label.TextAlign = ContentAlignment.TopRight;
            // 
            // hyperlinkLabelPanel
            // 
            hyperlinkLabelPanel.Controls.Add(hyperlinkLabel);
            hyperlinkLabelPanel.Dock = DockStyle.Fill;
            hyperlinkLabelPanel.Location = new Point(246, 136);
            hyperlinkLabelPanel.Margin = new Padding(0);
            hyperlinkLabelPanel.Name = StringTable.GetString2(351580);
            hyperlinkLabelPanel.Size = new Size(100, 23);
            hyperlinkLabelPanel.TabIndex = 98;
            // 
            // hyperlinkLabel
            // 
            hyperlinkLabel.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            hyperlinkLabel.ForeColor = Color.FromArgb(66, 66, 66);
            hyperlinkLabel.Location = new Point(35, 3);
            hyperlinkLabel.Name = StringTable.GetString2(351622);
            hyperlinkLabel.Size = new Size(63, 17);
            hyperlinkLabel.TabIndex = 79;
            hyperlinkLabel.Text = StringTable.GetString2(351644);
            hyperlinkLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // followedHyperlinkLabelPanel
            // 
            followedHyperlinkLabelPanel.Controls.Add(followedHyperlinkLabel);
            followedHyperlinkLabelPanel.Dock = DockStyle.Fill;
            followedHyperlinkLabelPanel.Location = new Point(246, 170);
            followedHyperlinkLabelPanel.Margin = new Padding(0);
            followedHyperlinkLabelPanel.Name = StringTable.GetString2(351660);
            followedHyperlinkLabelPanel.Size = new Size(100, 23);
            followedHyperlinkLabelPanel.TabIndex = 94;
            // 
            // followedHyperlinkLabel
            // 
            followedHyperlinkLabel.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            followedHyperlinkLabel.ForeColor = Color.FromArgb(66, 66, 66);
            followedHyperlinkLabel.Location = new Point(10, 3);
            followedHyperlinkLabel.Name = StringTable.GetString2(351706);
            followedHyperlinkLabel.Size = new Size(87, 17);
            followedHyperlinkLabel.TabIndex = 79;
            followedHyperlinkLabel.Text = StringTable.GetString2(351742);
            followedHyperlinkLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // accent3SwatchPanel
            // 
            accent3SwatchPanel.Controls.Add(accent3Swatch);
            accent3SwatchPanel.Dock = DockStyle.Fill;
            accent3SwatchPanel.Location = new Point(346, 0);
            accent3SwatchPanel.Margin = new Padding(0);
            accent3SwatchPanel.Name = StringTable.GetString2(351762);
            accent3SwatchPanel.Size = new Size(121, 23);
            accent3SwatchPanel.TabIndex = 107;
            // 
            // accent3Swatch
            // 
            accent3Swatch.BackColor = Color.Transparent;
            accent3Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent3Swatch.ColorFondHover = true;
            accent3Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent3Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent3Swatch.Location = new Point(0, 0);
            accent3Swatch.Margin = new Padding(0);
            accent3Swatch.Name = StringTable.GetString2(351788);
            accent3Swatch.UseCompatibleTextRendering = true;
            accent3Swatch.UseEffectSurvol = true;
            accent3Swatch.Size = new Size(121, 22);
            accent3Swatch.TabIndex = 83;
            accent3Swatch.Value = Color.Red;
            // 
            // accent4SwatchPanel
            // 
            accent4SwatchPanel.Controls.Add(accent4Swatch);
            accent4SwatchPanel.Dock = DockStyle.Fill;
            accent4SwatchPanel.Location = new Point(346, 34);
            accent4SwatchPanel.Margin = new Padding(0);
            accent4SwatchPanel.Name = StringTable.GetString2(351818);
            accent4SwatchPanel.Size = new Size(121, 23);
            accent4SwatchPanel.TabIndex = 91;
            // 
            // accent4Swatch
            // 
            accent4Swatch.BackColor = Color.Transparent;
            accent4Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent4Swatch.ColorFondHover = true;
            accent4Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent4Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent4Swatch.Location = new Point(0, 0);
            accent4Swatch.Margin = new Padding(0);
            accent4Swatch.Name = StringTable.GetString2(351844);
            accent4Swatch.UseCompatibleTextRendering = true;
            accent4Swatch.UseEffectSurvol = true;
            accent4Swatch.Size = new Size(121, 22);
            accent4Swatch.TabIndex = 83;
            accent4Swatch.Value = Color.Red;
            // 
            // accent5SwatchPanel
            // 
            accent5SwatchPanel.Controls.Add(accent5Swatch);
            accent5SwatchPanel.Dock = DockStyle.Fill;
            accent5SwatchPanel.Location = new Point(346, 68);
            accent5SwatchPanel.Margin = new Padding(0);
            accent5SwatchPanel.Name = StringTable.GetString2(351874);
            accent5SwatchPanel.Size = new Size(121, 23);
            accent5SwatchPanel.TabIndex = 97;
            // 
            // accent5Swatch
            // 
            accent5Swatch.BackColor = Color.Transparent;
            accent5Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent5Swatch.ColorFondHover = true;
            accent5Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent5Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent5Swatch.Location = new Point(0, 0);
            accent5Swatch.Margin = new Padding(0);
            accent5Swatch.Name = StringTable.GetString2(351900);
            accent5Swatch.UseCompatibleTextRendering = true;
            accent5Swatch.UseEffectSurvol = true;
            accent5Swatch.Size = new Size(121, 22);
            accent5Swatch.TabIndex = 83;
            accent5Swatch.Value = Color.Red;
            // 
            // accent6SwatchPanel
            // 
            accent6SwatchPanel.Controls.Add(accent6Swatch);
            accent6SwatchPanel.Dock = DockStyle.Fill;
            accent6SwatchPanel.Location = new Point(346, 102);
            accent6SwatchPanel.Margin = new Padding(0);
            accent6SwatchPanel.Name = StringTable.GetString2(351930);
            accent6SwatchPanel.Size = new Size(121, 23);
            accent6SwatchPanel.TabIndex = 93;
            // 
            // accent6Swatch
            // 
            accent6Swatch.BackColor = Color.Transparent;
            accent6Swatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            accent6Swatch.ColorFondHover = true;
            accent6Swatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            accent6Swatch.Font = new Font(StringTable.GetString2(56636), 9F);
            accent6Swatch.Location = new Point(0, 0);
            accent6Swatch.Margin = new Padding(0);
            accent6Swatch.Name = StringTable.GetString2(351956);
            accent6Swatch.UseCompatibleTextRendering = true;
            accent6Swatch.UseEffectSurvol = true;
            accent6Swatch.Size = new Size(121, 22);
            accent6Swatch.TabIndex = 83;
            accent6Swatch.Value = Color.Red;
            // 
            // hyperlinkSwatchPanel
            // 
            hyperlinkSwatchPanel.Controls.Add(hyperlinkSwatch);
            hyperlinkSwatchPanel.Dock = DockStyle.Fill;
            hyperlinkSwatchPanel.Location = new Point(346, 136);
            hyperlinkSwatchPanel.Margin = new Padding(0);
            hyperlinkSwatchPanel.Name = StringTable.GetString2(351986);
            hyperlinkSwatchPanel.Size = new Size(121, 23);
            hyperlinkSwatchPanel.TabIndex = 99;
            // 
            // hyperlinkSwatch
            // 
            hyperlinkSwatch.BackColor = Color.Transparent;
            hyperlinkSwatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            hyperlinkSwatch.ColorFondHover = true;
            hyperlinkSwatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            hyperlinkSwatch.Font = new Font(StringTable.GetString2(56636), 9F);
            hyperlinkSwatch.Location = new Point(0, 0);
            hyperlinkSwatch.Margin = new Padding(0);
            hyperlinkSwatch.Name = StringTable.GetString2(352018);
            hyperlinkSwatch.UseCompatibleTextRendering = true;
            hyperlinkSwatch.UseEffectSurvol = true;
            hyperlinkSwatch.Size = new Size(121, 22);
            hyperlinkSwatch.TabIndex = 83;
            hyperlinkSwatch.Value = Color.Red;
            // 
            // followedHyperlinkSwatchPanel
            // 
            followedHyperlinkSwatchPanel.Controls.Add(followedHyperlinkSwatch);
            followedHyperlinkSwatchPanel.Dock = DockStyle.Fill;
            followedHyperlinkSwatchPanel.Location = new Point(346, 170);
            followedHyperlinkSwatchPanel.Margin = new Padding(0);
            followedHyperlinkSwatchPanel.Name = StringTable.GetString2(352052);
            followedHyperlinkSwatchPanel.Size = new Size(121, 23);
            followedHyperlinkSwatchPanel.TabIndex = 95;
            // 
            // followedHyperlinkSwatch
            // 
            followedHyperlinkSwatch.BackColor = Color.Transparent;
            followedHyperlinkSwatch.ColorFondBouton = Color.FromArgb(224, 224, 224);
            followedHyperlinkSwatch.ColorFondHover = true;
            followedHyperlinkSwatch.ColorFondSurvol = Color.FromArgb(242, 242, 242);
            followedHyperlinkSwatch.Font = new Font(StringTable.GetString2(56636), 9F);
            followedHyperlinkSwatch.Location = new Point(0, 0);
            followedHyperlinkSwatch.Margin = new Padding(0);
            followedHyperlinkSwatch.Name = StringTable.GetString2(352088);
            followedHyperlinkSwatch.UseCompatibleTextRendering = true;
            followedHyperlinkSwatch.UseEffectSurvol = true;
            followedHyperlinkSwatch.Size = new Size(121, 22);
            followedHyperlinkSwatch.TabIndex = 83;
            followedHyperlinkSwatch.Value = Color.Red;
            // 
            // previewBox
            // 
            previewBox.Location = new Point(10, 10);
            previewBox.Name = StringTable.GetString2(352130);
            previewBox.Size = new Size(214, 197);
            previewBox.TabIndex = 92;
            previewBox.TabStop = false;
            // 
            // valueLabel
            // 
            valueLabel.AutoSize = true;
            valueLabel.Font = new Font(StringTable.GetString2(56636), 9F);
            valueLabel.ForeColor = Color.FromArgb(66, 66, 66);
            valueLabel.Location = new Point(23, 297);
            valueLabel.Name = StringTable.GetString2(146722);
            valueLabel.Size = new Size(95, 17);
            valueLabel.TabIndex = 93;
            valueLabel.Text = StringTable.GetString2(352152);
            // 
            // valueInput
            // 
            valueInput.BoundControl = null;
            valueInput.SetTagValue(null);
            valueInput.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            valueInput.DecimalPlaces = 2;
            valueInput.ShowUnit = true;
            valueInput.SetHideSelection(true);
            valueInput.StepSize = 1F;
            valueInput.ValueType = NumericTextBox.InputType.Decimal;
            valueInput.Location = new Point(121, 296);
            valueInput.Margin = new Padding(1);
            valueInput.MaximumValue = 2147483647D;
            valueInput.SetMaxLength(32767);
            valueInput.MinimumValue = 0D;
            valueInput.MinimumSize = new Size(0, 18);
            valueInput.MixedState = false;
            valueInput.SetMultiline(true);
            valueInput.Name = StringTable.GetString2(352172);
            valueInput.Size = new Size(135, 21);
            valueInput.UnitSuffix = "";
            valueInput.TabIndex = 94;
            valueInput.Text = StringTable.GetString2(57768);
            valueInput.SetTextAlign(HorizontalAlignment.Left);
            valueInput.TextColor = SystemColors.WindowText;
            // 
            // leftSplitButton
            // 
            leftSplitButton.AutoClose = true;
            leftSplitButton.AutoHideDropDown = false;
            leftSplitButton.BackColor = Color.White;
            leftSplitButton.ChildBordColor = SystemColors.Control;
            leftSplitButton.ChildBordWidth = 0;
            leftSplitButton.ChildPadding = new Padding(0);
            leftSplitButton.DropPosition = DropDownPosition.Down;
            leftSplitButton.DropDownButtonBackImage = null;
            leftSplitButton.DropDownButtonPressedColor = Color.FromArgb(210, 88, 68);
            leftSplitButton.DropDownButtonHoverColor = Color.FromArgb(232, 112, 92);
            leftSplitButton.DropDownButtonPressedImage = ImageResources2.GetImage22();
            leftSplitButton.DropDownButtonHoverImage = ImageResources2.GetImage24();
            leftSplitButton.DropDownButtonBackColor = Color.FromArgb(235, 94, 71);
            leftSplitButton.DropDownButtonOutside = false;
            leftSplitButton.DropDownButtonSize = 28;
            leftSplitButton.DropDownButtonImage = ImageResources2.GetImage232();
            leftSplitButton.DropDownButtonGap = 1;
            leftSplitButton.HadDroped = false;
            leftSplitButton.HoverToOpen = false;
            leftSplitButton.DropDownBackColor = Color.FromArgb(235, 94, 71);
            leftSplitButton.ChildFont = new Font(StringTable.GetString2(56636), 10F);
            leftSplitButton.ChildForeColor = Color.White;
            leftSplitButton.ChildHeight = 38;
            leftSplitButton.ChildSpacing = 1;
            leftSplitButton.ChildPressedColor = Color.FromArgb(210, 88, 68);
            leftSplitButton.ChildHoverColor = Color.FromArgb(232, 112, 92);
            leftSplitButton.ChildWidth = 265;
            leftSplitButton.Location = new Point(399, 328);
            leftSplitButton.Margin = new Padding(0);
            leftSplitButton.MaxDropDownHeight = 156;
            leftSplitButton.Name = StringTable.GetString2(352210);
            leftSplitButton.DropDownOffset = new Point(0, 1);
            leftSplitButton.Size = new Size(170, 27);
            leftSplitButton.Direction = SplitDirection.Horizontal;
            leftSplitButton.ControlKind = ControlType.Button;
            leftSplitButton.TabIndex = 95;
            // 
            // rightSplitButton
            // 
            rightSplitButton.AutoClose = true;
            rightSplitButton.AutoHideDropDown = false;
            rightSplitButton.BackColor = Color.White;
            rightSplitButton.ChildBordColor = SystemColors.Control;
            rightSplitButton.ChildBordWidth = 0;
            rightSplitButton.ChildPadding = new Padding(0);
            rightSplitButton.DropPosition = DropDownPosition.Down;
            rightSplitButton.DropDownButtonBackImage = null;
            rightSplitButton.DropDownButtonPressedColor = Color.FromArgb(210, 88, 68);
            rightSplitButton.DropDownButtonHoverColor = Color.FromArgb(232, 112, 92);
            rightSplitButton.DropDownButtonPressedImage = ImageResources2.GetImage22();
            rightSplitButton.DropDownButtonHoverImage = ImageResources2.GetImage24();
            rightSplitButton.DropDownButtonBackColor = Color.FromArgb(235, 94, 71);
            rightSplitButton.DropDownButtonOutside = false;
            rightSplitButton.DropDownButtonSize = 28;
            rightSplitButton.DropDownButtonImage = ImageResources2.GetImage232();
            rightSplitButton.DropDownButtonGap = 1;
            rightSplitButton.HadDroped = false;
            rightSplitButton.HoverToOpen = false;
            rightSplitButton.DropDownBackColor = Color.FromArgb(235, 94, 71);
            rightSplitButton.ChildFont = new Font(StringTable.GetString2(56636), 10F);
            rightSplitButton.ChildForeColor = Color.White;
            rightSplitButton.ChildHeight = 38;
            rightSplitButton.ChildSpacing = 1;
            rightSplitButton.ChildPressedColor = Color.FromArgb(210, 88, 68);
            rightSplitButton.ChildHoverColor = Color.FromArgb(232, 112, 92);
            rightSplitButton.ChildWidth = 265;
            rightSplitButton.Location = new Point(579, 328);
            rightSplitButton.Margin = new Padding(0);
            rightSplitButton.MaxDropDownHeight = 156;
            rightSplitButton.Name = StringTable.GetString2(352234);
            rightSplitButton.DropDownOffset = new Point(0, 1);
            rightSplitButton.Size = new Size(170, 27);
            rightSplitButton.Direction = SplitDirection.Horizontal;
            rightSplitButton.ControlKind = ControlType.Button;
            rightSplitButton.TabIndex = 96;
            // 
            // settingsGroupPanel
            // 
            settingsGroupPanel.DrawBottomLine = true;
            settingsGroupPanel.BorderColor = Color.FromArgb(230, 230, 230);
            settingsGroupPanel.DrawLeftLine = true;
            settingsGroupPanel.DrawRightLine = true;
            settingsGroupPanel.DrawTopLine = true;
            settingsGroupPanel.ShowBorder = true;
            settingsGroupPanel.BorderWidth = 2;
            settingsGroupPanel.Controls.Add(settingsInnerPanel);
            settingsGroupPanel.Location = new Point(24, 72);
            settingsGroupPanel.Name = StringTable.GetString2(144194);
            settingsGroupPanel.BottomBorderOffset = 0;
            settingsGroupPanel.RightBorderOffset = 0;
            settingsGroupPanel.Size = new Size(487, 217);
            settingsGroupPanel.TabIndex = 98;
            // 
            // previewGroupPanel
            // 
            previewGroupPanel.DrawBottomLine = true;
            previewGroupPanel.BorderColor = Color.FromArgb(230, 230, 230);
            previewGroupPanel.DrawLeftLine = true;
            previewGroupPanel.DrawRightLine = true;
            previewGroupPanel.DrawTopLine = true;
            previewGroupPanel.ShowBorder = true;
            previewGroupPanel.BorderWidth = 2;
            previewGroupPanel.Controls.Add(previewBox);
            previewGroupPanel.Location = new Point(527, 72);
            previewGroupPanel.Name = StringTable.GetString2(144218);
            previewGroupPanel.BottomBorderOffset = 0;
            previewGroupPanel.RightBorderOffset = 0;
            previewGroupPanel.Size = new Size(232, 217);
            previewGroupPanel.TabIndex = 99;
            // 
            // settingsTitleLabel
            // 
            settingsTitleLabel.AutoSize = true;
            settingsTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            settingsTitleLabel.ForeColor = Color.FromArgb(18, 18, 18);
            settingsTitleLabel.Location = new Point(18, 48);
            settingsTitleLabel.Name = StringTable.GetString2(352256);
            settingsTitleLabel.Size = new Size(65, 20);
            settingsTitleLabel.TabIndex = 93;
            settingsTitleLabel.Text = StringTable.GetString2(352288);
            settingsTitleLabel.Click += new EventHandler(OnExportClick);
            // 
            // previewTitleLabel
            // 
            previewTitleLabel.AutoSize = true;
            previewTitleLabel.Font = new Font(StringTable.GetString2(56636), 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            previewTitleLabel.ForeColor = Color.FromArgb(18, 18, 18);
            previewTitleLabel.Location = new Point(520, 48);
            previewTitleLabel.Name = StringTable.GetString2(174728);
            previewTitleLabel.Size = new Size(37, 20);
            previewTitleLabel.TabIndex = 93;
            previewTitleLabel.Text = StringTable.GetString2(352300);
            // 
            // ColorSettingsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = ((Image)(resources.GetObject(StringTable.GetString2(182708))));
            ChildBorderWidth = 10;
            ClientSize = new Size(778, 376);
            Controls.Add(previewGroupPanel);
            Controls.Add(previewTitleLabel);
            Controls.Add(settingsTitleLabel);
            Controls.Add(valueLabel);
            Controls.Add(settingsGroupPanel);
            Controls.Add(valueInput);
            Controls.Add(rightSplitButton);
            Controls.Add(leftSplitButton);
            Location = new Point(0, 0);
            Margin = new Padding(4, 4, 4, 4);
            Name = StringTable.GetString2(352308);
            Text = StringTable.GetString2(239348);
            TitleHeight = 35;
            Load += new EventHandler(SelectDarkPreview);
            Controls.SetChildIndex(leftSplitButton, 0);
            Controls.SetChildIndex(rightSplitButton, 0);
            Controls.SetChildIndex(valueInput, 0);
            Controls.SetChildIndex(settingsGroupPanel, 0);
            Controls.SetChildIndex(valueLabel, 0);
            Controls.SetChildIndex(settingsTitleLabel, 0);
            Controls.SetChildIndex(previewTitleLabel, 0);
            Controls.SetChildIndex(previewGroupPanel, 0);
            settingsInnerPanel.ResumeLayout(false);
            swatchTable.ResumeLayout(false);
            dark1LabelPanel.ResumeLayout(false);
            dark1LabelPanel.PerformLayout();
            dark2LabelPanel.ResumeLayout(false);
            dark2LabelPanel.PerformLayout();
            light1LabelPanel.ResumeLayout(false);
            light1LabelPanel.PerformLayout();
            light2LabelPanel.ResumeLayout(false);
            light2LabelPanel.PerformLayout();
            accent1LabelPanel.ResumeLayout(false);
            accent1LabelPanel.PerformLayout();
            accent2LabelPanel.ResumeLayout(false);
            accent2LabelPanel.PerformLayout();
            dark1SwatchPanel.ResumeLayout(false);
            dark2SwatchPanel.ResumeLayout(false);
            light1SwatchPanel.ResumeLayout(false);
            light2SwatchPanel.ResumeLayout(false);
            accent1SwatchPanel.ResumeLayout(false);
            accent2SwatchPanel.ResumeLayout(false);
            accent3LabelPanel.ResumeLayout(false);
            accent3LabelPanel.PerformLayout();
            accent4LabelPanel.ResumeLayout(false);
            accent4LabelPanel.PerformLayout();
            accent5LabelPanel.ResumeLayout(false);
            accent5LabelPanel.PerformLayout();
            accent6LabelPanel.ResumeLayout(false);
            accent6LabelPanel.PerformLayout();
            hyperlinkLabelPanel.ResumeLayout(false);
            hyperlinkLabelPanel.PerformLayout();
            followedHyperlinkLabelPanel.ResumeLayout(false);
            followedHyperlinkLabelPanel.PerformLayout();
            accent3SwatchPanel.ResumeLayout(false);
            accent4SwatchPanel.ResumeLayout(false);
            accent5SwatchPanel.ResumeLayout(false);
            accent6SwatchPanel.ResumeLayout(false);
            hyperlinkSwatchPanel.ResumeLayout(false);
            followedHyperlinkSwatchPanel.ResumeLayout(false);
            ((ISupportInitialize)(previewBox)).EndInit();
            settingsGroupPanel.ResumeLayout(false);
            previewGroupPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
