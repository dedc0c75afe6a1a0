using System;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex.QuickControl;
using System.ComponentModel;
using System.Resources;
using App.Layout;
using App.Controls;
using App.Controls2;
using Controls2;
using Controls;
namespace LibraryDialogs
{
    internal partial class LibraryPickerForm
    {
        private IContainer components;

        private AnimRadioButton subShapeRadio;

        private AnimRadioButton selectedFileRadio;

        private NumericUpDown2 nameTextBox;

        private OpenFileDialog openFileDialog;

        private AnimRadioButton batchRadio;

        private RoundedButton browseButton;

        private NumericUpDown2 filePathTextBox;

        private DesignPanel optionsPanel;

        private DesignPanel mainPanel;

        private ImageList imageList;

        private FlatComboBox subShapeComboBox;

        private RoundedButton cancelButton;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LibraryPickerForm));

            browseButton = new RoundedButton();
            filePathTextBox = new NumericUpDown2();
            nameTextBox = new NumericUpDown2();
            batchRadio = new AnimRadioButton();
            subShapeRadio = new AnimRadioButton();
            selectedFileRadio = new AnimRadioButton();
            openFileDialog = new OpenFileDialog();
            optionsPanel = new DesignPanel();
            subShapeComboBox = new FlatComboBox();
            mainPanel = new DesignPanel();
            imageList = new ImageList(components);
            cancelButton = new RoundedButton();
            optionsPanel.SuspendLayout();
            mainPanel.SuspendLayout();
            SuspendLayout();

            // quickButtonOKFlat1
            browseButton.FillColor = Color.FromArgb(255, 58, 24);
            browseButton.ForeColor = Color.White;
            browseButton.Location = new Point(274, 3);
            browseButton.Name = "quickButtonOKFlat1";
            browseButton.Size = new Size(57, 23);
            browseButton.TabIndex = 5;
            browseButton.Text = "확인";
            browseButton.TextColor = Color.White;
            browseButton.Click += BrowseButton_Click;

            // quickTextBox1
            filePathTextBox.BackColor = Color.White;
            filePathTextBox.BoundControl = null;
            filePathTextBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            filePathTextBox.DecimalPlaces = 2;
            filePathTextBox.Enabled = false;
            filePathTextBox.ShowUnit = false;
            filePathTextBox.SetHideSelection(true);
            filePathTextBox.StepSize = 0.01f;
            filePathTextBox.ValueType = NumericTextBox.InputType.String;
            filePathTextBox.Location = new Point(3, 3);
            filePathTextBox.Margin = new Padding(1);
            filePathTextBox.MaximumValue = 2.147483647E+09d;
            filePathTextBox.SetMaxLength(32767);
            filePathTextBox.MinimumValue = 0.0;
            filePathTextBox.MinimumSize = new Size(2, 18);
            filePathTextBox.MixedState = false;
            filePathTextBox.SetMultiline(true);
            filePathTextBox.Name = "quickTextBox1";
            filePathTextBox.Size = new Size(269, 21);
            filePathTextBox.UnitSuffix = "";
            filePathTextBox.TabIndex = 4;
            filePathTextBox.Text = "aaaaaa";
            filePathTextBox.SetTextAlign(HorizontalAlignment.Left);

            // quickTextBox2
            nameTextBox.BoundControl = null;
            nameTextBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            nameTextBox.DecimalPlaces = 2;
            nameTextBox.ShowUnit = false;
            nameTextBox.SetHideSelection(true);
            nameTextBox.StepSize = 0.01f;
            nameTextBox.ValueType = NumericTextBox.InputType.String;
            nameTextBox.Location = new Point(84, 26);
            nameTextBox.Margin = new Padding(1);
            nameTextBox.MaximumValue = 2.147483647E+09d;
            nameTextBox.SetMaxLength(32767);
            nameTextBox.MinimumValue = 0.0;
            nameTextBox.MinimumSize = new Size(0, 18);
            nameTextBox.MixedState = false;
            nameTextBox.SetMultiline(true);
            nameTextBox.Name = "quickTextBox2";
            nameTextBox.Size = new Size(232, 21);
            nameTextBox.UnitSuffix = "";
            nameTextBox.TabIndex = 3;
            nameTextBox.Text = "aaaaaa";
            nameTextBox.SetTextAlign(HorizontalAlignment.Left);

            // quickLabelRadioBtn1
            batchRadio.BackColor = Color.Transparent;
            batchRadio.Font = new Font("GulimChe", 9f, FontStyle.Regular);
            batchRadio.Location = new Point(7, 5);
            batchRadio.Name = "quickLabelRadioBtn1";
            batchRadio.Size = new Size(203, 16);
            batchRadio.TabIndex = 1;
            batchRadio.Text = "Batch - File, Texture 선택 가져오기";
            batchRadio.UseVisualStyleBackColor = true;
            batchRadio.CheckedChanged += Radio_CheckedChanged;

            // quickLabelRadioBtn2
            subShapeRadio.BackColor = Color.Transparent;
            subShapeRadio.Checked = true;
            subShapeRadio.Font = new Font("GulimChe", 9f, FontStyle.Regular);
            subShapeRadio.Location = new Point(7, 53);
            subShapeRadio.Name = "quickLabelRadioBtn2";
            subShapeRadio.Size = new Size(107, 16);
            subShapeRadio.TabIndex = 1;
            subShapeRadio.TabStop = true;
            subShapeRadio.Text = "지정 SubShape";
            subShapeRadio.UseVisualStyleBackColor = true;
            subShapeRadio.CheckedChanged += Radio_CheckedChanged;

            // quickLabelRadioBtn3
            selectedFileRadio.BackColor = Color.Transparent;
            selectedFileRadio.Font = new Font("GulimChe", 9f, FontStyle.Regular);
            selectedFileRadio.Location = new Point(7, 29);
            selectedFileRadio.Name = "quickLabelRadioBtn3";
            selectedFileRadio.Size = new Size(71, 16);
            selectedFileRadio.TabIndex = 1;
            selectedFileRadio.Text = "선택파일";
            selectedFileRadio.UseVisualStyleBackColor = true;
            selectedFileRadio.CheckedChanged += Radio_CheckedChanged;

            // openFileDialog1
            openFileDialog.FileName = "openFileDialog1";

            // quickGroupBox1
            optionsPanel.BorderColor = Color.FromArgb(216, 216, 216);
            optionsPanel.ShowBorder = false;
            optionsPanel.BorderWidth = 2;
            optionsPanel.Controls.Add(subShapeComboBox);
            optionsPanel.Controls.Add(selectedFileRadio);
            optionsPanel.Controls.Add(subShapeRadio);
            optionsPanel.Controls.Add(batchRadio);
            optionsPanel.Controls.Add(nameTextBox);
            optionsPanel.ForeColor = Color.Black;
            optionsPanel.Location = new Point(4, 28);
            optionsPanel.Name = "quickGroupBox1";
            optionsPanel.Size = new Size(327, 76);
            optionsPanel.TabIndex = 28;

            // quickFileListView1
            subShapeComboBox.BackColor = Color.White;
            subShapeComboBox.HoverBorderColor = Color.Red;
            subShapeComboBox.BorderColor = Color.LightGray;
            subShapeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            subShapeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            subShapeComboBox.FlatStyle = FlatStyle.Flat;
            subShapeComboBox.Font = new Font("GulimChe", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            subShapeComboBox.ForeColor = Color.Black;
            subShapeComboBox.FormattingEnabled = true;
            subShapeComboBox.SetArrowColor(Color.Black);
            subShapeComboBox.SetItemHeight(15);
            subShapeComboBox.Location = new Point(116, 52);
            subShapeComboBox.MaxDropDownItems = 100;
            subShapeComboBox.Name = "quickFileListView1";
            subShapeComboBox.Size = new Size(200, 21);
            subShapeComboBox.TabIndex = 4;

            // quickGroupBox2
            mainPanel.BackColor = Color.White;
            mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
            mainPanel.BorderColor = Color.FromArgb(216, 216, 216);
            mainPanel.ShowBorder = true;
            mainPanel.BorderWidth = 2;
            mainPanel.Controls.Add(filePathTextBox);
            mainPanel.Controls.Add(browseButton);
            mainPanel.Controls.Add(optionsPanel);
            mainPanel.Location = new Point(5, 37);
            mainPanel.Name = "quickGroupBox2";
            mainPanel.Size = new Size(334, 109);
            mainPanel.TabIndex = 38;

            // imageList1
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "piggy.png");

            // quickButtonCancelFlat1
            cancelButton.FillColor = Color.FromArgb(255, 58, 24);
            cancelButton.ForeColor = Color.White;
            cancelButton.Location = new Point(255, 148);
            cancelButton.Name = "quickButtonCancelFlat1";
            cancelButton.Size = new Size(81, 25);
            cancelButton.TabIndex = 29;
            cancelButton.Text = "취소";
            cancelButton.TextColor = Color.White;

            // ImportParticleFRm
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(344, 176);
            Controls.Add(cancelButton);
            Controls.Add(mainPanel);
            ForeColor = Color.Yellow;
            Location = new Point(0, 0);
            Name = "ImportParticleFRm";
            Padding = new Padding(0);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Particle Import";
            Load += Form_Load;
            Controls.SetChildIndex(mainPanel, 0);
            Controls.SetChildIndex(cancelButton, 0);
            optionsPanel.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
