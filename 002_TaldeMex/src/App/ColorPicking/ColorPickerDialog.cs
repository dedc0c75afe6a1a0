/*
 * Shows a dialog that pulls candidate colors from an image file and saves a chosen set of them as
 * a color swatch under a preset group. The constructor fills the group combo box and then starts
 * LoadColors on a worker thread. LoadColors reads the opaque pixels, reduces them to a palette
 * with ColorQuantizer, and marshals the preview image and palette back to the dialog's thread. The
 * OK handler records the chosen group name in the shared LibraryPanel.LibTitles, runs LoadColors
 * synchronously if the background run has not finished, and stores either every detected color or
 * only the grid's selected colors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Net;
using AnimationModels;
using App.ColorSwatches;
using App.Common;
using App.Controls;
using App.Controls2;
using App.EllipseRendering;
using App.Layout;
using App.Rendering;
using App.Themes;
using ConfigModels;
using Controls;
using Controls2;
using Imaging;
using Labels;
using LibraryUi;
using SyvoMex;
using RecordModels;
using ThumbnailGrid;
using Quantization;

namespace App.ColorPicking
{
  internal class ColorPickerDialog : TitleBarForm
  {
    private Bitmap sourceImage;

    private string imagePath;

    /// <summary>
    /// ARGB values of every pixel whose alpha is not zero, collected in column-major order; it is
    /// filled only while empty, so a repeated LoadColors call skips the pixel scan.
    /// </summary>
    private List<int> pixelColors;

    /// <summary>
    /// Becomes true only after a palette has been built and shown; an exception leaves it false, so
    /// OK retries the work.
    /// </summary>
    private bool colorsLoaded;

    /// <summary>
    /// Blocks a second LoadColors call from running while one is already in progress.
    /// </summary>
    private bool isLoading;

    private delegate void LoadColorsAction();

    private List<Color> detectedColors;

    /// <summary>
    /// Name receives the chosen or newly created group name when OK is pressed.
    /// </summary>
    public FileDescriptor Selection;

    private IContainer components;

    private RoundedButton btnOk;

    private FlatComboBox cmbPreColor;

    private DesignPanel pnlBack;

    private DefaultLabel lblPreColor;

    private DefaultLabel lblKeyValue;

    private PictureBox picMain;

    private RichTextBox txtTips;

    private NumericUpDown2 txtKeyValue;

    private DefaultLabel lblText;

    private AnimCheckBox chkDetectMode;

    private ThumbnailGridPanel pnlCustomColor;

    private DefaultLabel lblCustomColor;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public ColorPickerDialog(string imageFile, string libraryTitle = null)
    {
      pixelColors = new List<int>();
      detectedColors = new List<Color>();
      Selection = new FileDescriptor();
      InitializeComponent();
      // This replaces the text that InitializeComponent gave the key box.
      txtKeyValue.Text = "跟随主体";
      txtTips.Text = string.Format("注意：\r\n1、取色功能必须在PowerPoint程序中进行\r\n2、取色功能会记录本次取的颜色，并在下次使用随形动画时提供可选的颜色\r\n3、当主体图是PNG图片时，可以尝试取图片本身的颜色\r\n4、取色时可使用键盘方向键微调取色的位置\r\n5、取色時可使用鼠标的滚轮缩小或放大取色的区域\r\n\r\n主机名：{0}\r\n时间：{1}", Dns.GetHostName(), DateTime.Now.ToLocalTime().ToString());
      imagePath = imageFile;
      sourceImage = (Bitmap)Image.FromFile(imageFile);
      LoadPresetLibraries(libraryTitle);
      // The pixel scan runs off the dialog's thread, so the form can be shown while colors are
      // still being found.
      LoadColorsAsync();
      pnlCustomColor.HorizontalScroll.Enabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLoadColorsCompleted(IAsyncResult result)
    {
      // Recovers the delegate that BeginInvoke started so that EndInvoke can complete the
      // asynchronous call.
      LoadColorsAction loadColorsAction = (LoadColorsAction)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
      loadColorsAction.EndInvoke(result);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadColorsAsync()
    {
      LoadColorsAction loadColorsAction = new LoadColorsAction(LoadColors);
      loadColorsAction.BeginInvoke(new AsyncCallback(OnLoadColorsCompleted), "ir");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadPresetLibraries(string libraryTitle = null)
    {
      string text = "赛车";
      // An explicit libraryTitle wins; otherwise the last stored title is used, falling back to
      // the built-in default.
      if (libraryTitle == null && LibraryPanel.LibTitles.ContainsKey(LibType.Lib_ShapeColorLib))
      {
        text = LibraryPanel.LibTitles[LibType.Lib_ShapeColorLib];
      }
      int groupCount = SwatchArchive.GetInstance().GetGroupCount();
      int selectedIndex = 0;
      for (int i = 0; i < groupCount; i++)
      {
        RecordItem recordItem = SwatchArchive.GetInstance().GetGroupAt(i);
        ValueItem o = new ValueItem(recordItem.Key, recordItem.Value, null);
        cmbPreColor.Items.Add(o);
        // If several groups match, the last one wins; with no match, the first group is selected.
        if ((libraryTitle != null && recordItem.Key == libraryTitle) || (libraryTitle == null && recordItem.Key == text))
        {
          selectedIndex = i;
        }
      }
      cmbPreColor.DisplayMember = "Title";
      cmbPreColor.ValueMember = "Value";
      if (cmbPreColor.Items.Count > 0)
      {
        cmbPreColor.SelectedIndex = selectedIndex;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadColors()
    {
      if (!isLoading)
      {
        isLoading = true;
        try
        {
          // The loop skips pixels whose alpha is zero; for example, a 2×2 image with one
          // transparent pixel adds three values.
          if (pixelColors.Count <= 0)
          {
            for (int i = 0; i < sourceImage.Size.Width; i++)
            {
              for (int j = 0; j < sourceImage.Size.Height; j++)
              {
                Color pixel = sourceImage.GetPixel(i, j);
                if (pixel.A != 0)
                {
                  pixelColors.Add(pixel.ToArgb());
                }
              }
            }
            // The controls belong to the dialog's thread, so they are changed there; on that
            // thread (the OK button's call) Invoke runs at once.
            Invoke((MethodInvoker)delegate
            {
              picMain.Image = sourceImage;
              picMain.SizeMode = PictureBoxSizeMode.Zoom;
            });
          }
          if (!colorsLoaded)
          {
            detectedColors.Clear();
            // The quantizer is passed all collected pixels together with the fixed argument 40.
            ColorQuantizer colorQuantizer = new ColorQuantizer(pixelColors.ToArray(), 40);
            ColorQuantizer.PaletteEntry[] array = colorQuantizer.clusterAverage();
            foreach (ColorQuantizer.PaletteEntry entry in array)
            {
              // Null palette entries and entries with any channel outside 0–255 are dropped,
              // because Color.FromArgb throws on such values.
              if (entry != null && entry.R >= 0 && entry.G >= 0 && entry.B >= 0 && entry.R <= 255 && entry.G <= 255 && entry.B <= 255)
              {
                detectedColors.Add(Color.FromArgb(entry.R, entry.G, entry.B));
              }
            }
            // Rebuilds the grid so that it holds exactly one ellipse item for each detected color.
            Invoke((MethodInvoker)delegate
            {
              pnlCustomColor.ClearItems();
              foreach (Color color in detectedColors)
              {
                pnlCustomColor.AddItem(new EllipseItemRenderer
                {
                Color = color
                });
              }
            });
            colorsLoaded = true;
          }
        }
        catch (SystemException)
        {
        }
        // The flag is reset after the swallowed exception as well, so a later call can try again.
        isLoading = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (sourceImage != null)
      {
        // With no groups to choose from, a new group is created and its returned name is used.
        if (cmbPreColor.Items.Count <= 0)
        {
          Selection.Name = SwatchArchive.GetInstance().AddGroup("ObjectBoth", false);
        }
        else
        {
          ValueItem valueItem = cmbPreColor.SelectedItem as ValueItem;
          Selection.Name = valueItem.ObjValue.ToString();
        }
        if (!LibraryPanel.LibTitles.ContainsKey(LibType.Lib_ShapeColorLib))
        {
          LibraryPanel.LibTitles.Add(LibType.Lib_ShapeColorLib, Selection.Name);
        }
        else
        {
          LibraryPanel.LibTitles[LibType.Lib_ShapeColorLib] = Selection.Name;
        }
        // An empty group name skips saving and closes the dialog with DialogResult.No.
        if (Selection.Name != "")
        {
          if (!colorsLoaded)
          {
            LoadColors();
          }
          List<Color> list = new List<Color>();
          // Detect mode takes every detected color; otherwise only the grid cells the user has
          // picked are used.
          if (chkDetectMode.Checked && detectedColors.Count > 0)
          {
            list = detectedColors;
          }
          else if (pnlCustomColor.GetSelectedItems().Count > 0)
          {
            foreach (GridCell cell in pnlCustomColor.GetSelectedItems())
            {
              list.Add(((EllipseItemRenderer)cell).Color);
            }
          }
          else
          {
            Dialogs3.MessageDisplay.Show2("提示", this, "请从画布中提取图形的填充颜色或者从下拉列表中选择一种预设颜色，然后重新运行本工具", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "确定", "加载随形动画", -1, false, "确定", false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
            // Returns without disposing, so the dialog stays open for the user to correct the
            // choice.
            return;
          }
          HRESULT hRESULT = SwatchArchive.GetInstance().AddColorSwatch(txtKeyValue.Text, Selection.Name, imagePath, list);
          if (hRESULT == HRESULT.S_OK)
          {
            // Only a successful add sets OK; the dialog is disposed whether or not the add
            // succeeds.
            DialogResult = DialogResult.OK;
          }
          Dispose();
          return;
        }
      }
      DialogResult = DialogResult.No;
      Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and places the controls; LoadColors needs picMain and pnlCustomColor, so this method
    /// must run before loading starts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ColorPickerDialog));
      ColorTheme2 colorTheme = new ColorTheme2();
      btnOk = new RoundedButton();
      cmbPreColor = new FlatComboBox();
      pnlBack = new DesignPanel();
      pnlCustomColor = new ThumbnailGridPanel();
      chkDetectMode = new AnimCheckBox();
      picMain = new PictureBox();
      txtTips = new RichTextBox();
      txtKeyValue = new NumericUpDown2();
      lblCustomColor = new DefaultLabel();
      lblText = new DefaultLabel();
      lblPreColor = new DefaultLabel();
      lblKeyValue = new DefaultLabel();
      pnlBack.SuspendLayout();
      ((ISupportInitialize)picMain).BeginInit();
      SuspendLayout();
      btnOk.FillColor = Color.FromArgb(255, 58, 24);
      btnOk.DialogResult = DialogResult.Cancel;
      btnOk.ForeColor = Color.White;
      btnOk.Location = new Point(318, 249);
      btnOk.Margin = new Padding(0);
      btnOk.Name = "ObjColorPickerForm";
      btnOk.Size = new Size(75, 26);
      btnOk.TabIndex = 2;
      btnOk.Text = "确定";
      btnOk.TextColor = Color.White;
      btnOk.Click += new EventHandler(btnOk_Click);
      cmbPreColor.BackColor = Color.White;
      cmbPreColor.HoverBorderColor = Color.Red;
      cmbPreColor.BorderColor = Color.LightGray;
      cmbPreColor.DrawMode = DrawMode.OwnerDrawVariable;
      cmbPreColor.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbPreColor.FlatStyle = FlatStyle.Flat;
      cmbPreColor.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
      cmbPreColor.ForeColor = Color.Black;
      cmbPreColor.FormattingEnabled = true;
      cmbPreColor.SetArrowColor(Color.Black);
      cmbPreColor.SetItemHeight(15);
      cmbPreColor.Location = new Point(62, 29);
      cmbPreColor.MaxDropDownItems = 100;
      cmbPreColor.Name = "CmbPreColor";
      cmbPreColor.Size = new Size(217, 21);
      cmbPreColor.TabIndex = 29;
      pnlBack.BackgroundImageLayout = ImageLayout.Stretch;
      pnlBack.BorderColor = Color.FromArgb(216, 216, 216);
      pnlBack.ShowBorder = true;
      pnlBack.BorderWidth = 2;
      pnlBack.Controls.Add(pnlCustomColor);
      pnlBack.Controls.Add(chkDetectMode);
      pnlBack.Controls.Add(picMain);
      pnlBack.Controls.Add(txtTips);
      pnlBack.Controls.Add(txtKeyValue);
      pnlBack.Controls.Add(cmbPreColor);
      pnlBack.Controls.Add(lblCustomColor);
      pnlBack.Controls.Add(lblText);
      pnlBack.Controls.Add(lblPreColor);
      pnlBack.Controls.Add(lblKeyValue);
      pnlBack.Location = new Point(4, 40);
      pnlBack.Name = "back";
      pnlBack.Size = new Size(389, 206);
      pnlBack.TabIndex = 33;
      pnlCustomColor.AutoScroll = true;
      pnlCustomColor.BackColor = Color.White;
      pnlCustomColor.BorderStyle = BorderStyle.FixedSingle;
      pnlCustomColor.AllowDeselect = false;
      pnlCustomColor.ItemBackColor = Color.Transparent;
      pnlCustomColor.ItemFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
      pnlCustomColor.TextColor = Color.Black;
      pnlCustomColor.BorderColor = Color.Transparent;
      pnlCustomColor.CaptureBackColor = Color.FromArgb(252, 228, 220);
      pnlCustomColor.SelectedItemFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
      pnlCustomColor.SelectedTextColor = Color.Black;
      pnlCustomColor.HorizontalSpacing = 5;
      pnlCustomColor.Colors = colorTheme;
      pnlCustomColor.SelectedBackColor = Color.FromArgb(245, 180, 157);
      pnlCustomColor.SelectedBorderColor = Color.FromArgb(255, 128, 128);
      pnlCustomColor.ItemSize = new Size(25, 25);
      pnlCustomColor.VerticalSpacing = 10;
      pnlCustomColor.Location = new Point(62, 94);
      pnlCustomColor.Margin = new Padding(3, 3, 2, 2);
      pnlCustomColor.MultiSelect = true;
      pnlCustomColor.Name = "pnlCustomColor";
      pnlCustomColor.Padding = new Padding(1);
      pnlCustomColor.PanelBackColor = Color.White;
      pnlCustomColor.OrderMode = Enums3.AnchorMode.TopLeft;
      pnlCustomColor.Direction = Enums.ScrollMode.Vertical;
      pnlCustomColor.Style = Enums2.LayoutMode.Flow;
      pnlCustomColor.PanelPadding = new Padding(5, 4, 2, 1);
      pnlCustomColor.RoundedCorners = true;
      pnlCustomColor.UseBalloonTips = false;
      pnlCustomColor.ShowTooltips = true;
      pnlCustomColor.Size = new Size(324, 108);
      pnlCustomColor.TabIndex = 87;
      chkDetectMode.AutoSize = true;
      chkDetectMode.BackColor = Color.Transparent;
      chkDetectMode.Checked = true;
      chkDetectMode.CheckState = CheckState.Checked;
      chkDetectMode.Font = new Font("Microsoft Sans Serif", 9f);
      chkDetectMode.ForeColor = Color.Black;
      chkDetectMode.Location = new Point(286, 69);
      chkDetectMode.Margin = new Padding(0);
      chkDetectMode.Name = "RadIsukemDi";
      chkDetectMode.Size = new Size(99, 21);
      chkDetectMode.TabIndex = 35;
      chkDetectMode.Text = "颜色识别模式";
      chkDetectMode.UseVisualStyleBackColor = true;
      picMain.BorderStyle = BorderStyle.FixedSingle;
      picMain.Location = new Point(286, 3);
      picMain.Name = "picbox_main";
      picMain.Size = new Size(100, 63);
      picMain.TabIndex = 34;
      picMain.TabStop = false;
      txtTips.BorderStyle = BorderStyle.FixedSingle;
      txtTips.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
      txtTips.Location = new Point(62, 52);
      txtTips.Margin = new Padding(1);
      txtTips.MaxLength = 32767;
      txtTips.MinimumSize = new Size(4, 18);
      txtTips.Name = "TxtTips";
      txtTips.Size = new Size(217, 38);
      txtTips.TabIndex = 33;
      txtTips.Text = "";
      txtKeyValue.BoundControl = null;
      txtKeyValue.LayoutType = NumericUpDown2.LayoutKind.Normal;
      txtKeyValue.DecimalPlaces = 2;
      txtKeyValue.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
      txtKeyValue.ShowUnit = false;
      txtKeyValue.SetHideSelection(true);
      txtKeyValue.StepSize = 0.01f;
      txtKeyValue.ValueType = NumericTextBox.InputType.Decimal;
      txtKeyValue.Location = new Point(62, 5);
      txtKeyValue.Margin = new Padding(1);
      txtKeyValue.MaximumValue = 2147483647.0;
      txtKeyValue.SetMaxLength(32767);
      txtKeyValue.MinimumValue = 0.0;
      txtKeyValue.MinimumSize = new Size(0, 18);
      txtKeyValue.MixedState = false;
      txtKeyValue.SetMultiline(true);
      txtKeyValue.Name = "TxtKeyValue";
      txtKeyValue.Size = new Size(217, 23);
      txtKeyValue.UnitSuffix = "";
      txtKeyValue.TabIndex = 33;
      txtKeyValue.Text = "主体动";
      txtKeyValue.SetTextAlign(HorizontalAlignment.Left);
      lblCustomColor.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
      lblCustomColor.ForeColor = Color.Black;
      lblCustomColor.Location = new Point(3, 97);
      lblCustomColor.Name = "RadCustom";
      lblCustomColor.Size = new Size(59, 17);
      lblCustomColor.TabIndex = 32;
      lblCustomColor.Text = "自定义色";
      lblText.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
      lblText.ForeColor = Color.Black;
      lblText.Location = new Point(3, 53);
      lblText.Name = "RadTxt";
      lblText.Size = new Size(59, 17);
      lblText.TabIndex = 32;
      lblText.Text = "关键字";
      lblPreColor.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
      lblPreColor.ForeColor = Color.Black;
      lblPreColor.Location = new Point(3, 30);
      lblPreColor.Name = "RadPreColor";
      lblPreColor.Size = new Size(59, 17);
      lblPreColor.TabIndex = 32;
      lblPreColor.Text = "预选色";
      lblKeyValue.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
      lblKeyValue.ForeColor = Color.Black;
      lblKeyValue.Location = new Point(3, 5);
      lblKeyValue.Name = "RadKeyValue";
      lblKeyValue.Size = new Size(59, 17);
      lblKeyValue.TabIndex = 32;
      lblKeyValue.Text = "关键字";
      AutoScaleDimensions = new SizeF(6f, 12f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.White;
      ClientSize = new Size(400, 277);
      Controls.Add(pnlBack);
      Controls.Add(btnOk);
      ForeColor = Color.Lime;
      Location = new Point(0, 0);
      Name = "ObjColorPickerForm";
      Text = "随形动画";
      Controls.SetChildIndex(btnOk, 0);
      Controls.SetChildIndex(pnlBack, 0);
      pnlBack.ResumeLayout(false);
      pnlBack.PerformLayout();
      ((ISupportInitialize)picMain).EndInit();
      ResumeLayout(false);
    }
  }
}
