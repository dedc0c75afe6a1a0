/*
 * Builds a path shape on the first selected slide from two expressions. The start expression,
 * sampled across the X range, gives each point's horizontal position, and the end expression,
 * sampled across the Y range, gives its vertical position. CreateArtShape goes through creatPath
 * to exeEffectPreview, which reads the ranges and size limits from the text boxes; exeEffect does
 * the same work from parameters and returns the shape. SettArtValue fills those boxes from a saved
 * ImageSet, and the settings toggle button collapses or expands the panel. All of these share the
 * controls built in InitializeComponent, which must run before anything reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArtPicker;
using ExpressionEngine;
using ShapeArrangement;
using PowerPointTools2;
using Core = Microsoft.Office.Core;
using Imaging2;
using Controls2;
using App.Controls2;
using ButtonControls2;
using Labels;
using ArtPicker;
using App.Animation.Shared;
using Resources3;
using SyvoMex;
using SyvoMex.QuickControl;
namespace ArtShapeEditor.Ui
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    /// <summary>
    /// 自定义路径控件
    /// </summary>
    [ToolboxItem(false)]
    internal class ArtShapePanel : UserControl, IArtShapeView
    {
        /// <summary>
        /// 所属面板
        /// </summary>
        ArtPickerPanel pickerPanel;

        private IContainer components = null;
        private TableLayoutPanel tlp_main;
        private PaSettingButton pa_setting;
        private TableLayoutPanel tlp_settings;
        /// <summary>
        /// Built checked and disabled; SettArtValue can still set it from the first saved flag.
        /// </summary>
        private AnimCheckBox chkOption;
        private DefaultLabel lblOption;
        private DefaultLabel lblSize;
        private DefaultLabel lblLineType;
        private TableLayoutPanel tlp_lineType;
        private Panel pnl_lineType;
        private AnimRadioButton rbCurve;
        private AnimRadioButton rbPolyline;
        private TableLayoutPanel tlp_shapeSize;
        /// <summary>
        /// Upper bounds for the generated shape's height and width; both boxes accept 1 to 999999.
        /// </summary>
        private NumericUpDown2 tbxShapeHeight;
        private NumericUpDown2 tbxShapeWidth;
        private TableLayoutPanel tlp_expression;
        private DefaultLabel lblStart;
        private DefaultLabel lblEnd;
        private TableLayoutPanel tlp_start;
        private StatefulButton btnStart;
        /// <summary>
        /// Holds the start expression as plain text (string input type), not a number; its text
        /// goes straight to ExpressionEvaluator.
        /// </summary>
        private NumericUpDown2 tbxStart;
        private TableLayoutPanel tlp_xRange;
        /// <summary>
        /// Ends of the X sampling range; these and the Y range boxes accept -9999 to 9999 with four
        /// decimals.
        /// </summary>
        private NumericUpDown2 tbxXMax;
        private NumericUpDown2 tbxXMin;
        private TableLayoutPanel tlp_end;
        private StatefulButton btnEnd;
        private NumericUpDown2 tbxEnd;
        private TableLayoutPanel tlp_yRange;
        private NumericUpDown2 tbxYMax;
        private NumericUpDown2 tbxYMin;

        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ArtShapePanel(ArtPickerPanel pickerPanel)
        {
            // The controls must exist before InitUI and pa_setting_change touch them.
            // pa_setting_change runs last, so the panel opens collapsed because pa_setting starts
            // unpushed.
            InitializeComponent();
            this.pickerPanel = pickerPanel;
            InitUI();
            pa_setting_change(null, null);
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitUI()
        {
            // Overrides the designer's default text so both expressions start empty.
            tbxStart.Text = "";
            tbxEnd.Text = "";
        }
        /// <summary>
        /// 生成效果
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PowerPoint.Shape exeEffect(string startExpr, string endExpr, float xMin, float xMax, float yMin, float yMax, float shapeWidth, float shapeHeight)
        {
            #region StartPoint
            // The flag is true when the expression contains the letter A in either case, and it is
            // passed to every Evaluate call for this path.
            ExpressionEvaluator startPath = new ExpressionEvaluator(startExpr);
            bool XYreversed_start = startExpr.ToUpper().Contains("A");
            #endregion

            #region EndPoint
            ExpressionEvaluator endPath = new ExpressionEvaluator(endExpr);
            bool XYreversed_end = endExpr.ToUpper().Contains("A");
            #endregion

            //上下文
            PowerPoint.Slide curSlide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();

            float xDistance = xMax - xMin;
            float yDistance = yMax - yMin;

            float increment = 0.001f;

            #region 生成路径点集
            // Aims for one sample per 0.001 of the X range, then rounds the count down to a
            // multiple of three plus one, which is the point count that PowerPoint's AddCurve
            // needs for chained Bezier segments. For example, 1001 becomes 333*3+1 = 1000, and a
            // zero-width range gives a single point. The steps are then recomputed so that X and Y
            // both advance over ptsCount samples.
            int ptsCount = (int)(xDistance / increment) + 1;
            ptsCount = ((int)(ptsCount / 3)) * 3 + 1;
            increment = (float)(xDistance / ptsCount);
            float incrementY = (float)(yDistance / ptsCount);

            // The row index runs from 0 and the column index from 1, so column 1 holds X and
            // column 2 holds Y for each point, as AddPolyline and AddCurve expect.
            Array ptsarr = Array.CreateInstance(typeof(float), new int[] { ptsCount, 2 }, new int[] { 0, 1 });
            float posX = xMin;
            float posY = yMin;
            float incrementx = increment;
            float incrementy = incrementY;
            // Cap used for both coordinates below; it shrinks as the slide's longer side grows.
            var maxValue = 169056 / (slideSize.Height > slideSize.Width ? slideSize.Height : slideSize.Width);
            for (int i = 0; i < ptsCount; i++)
            {
                // The evaluator output v maps to (v/2+0.5)*width, so -1 is the left edge, 0 the
                // centre and 1 the right edge; for example, 0.5 on a 960-wide slide gives 720.
                float x1r = Convert.ToSingle(startPath.Evaluate(posX, XYreversed_start));
                // Only the upper side is capped. Past maxValue, the value becomes maxValue-1,
                // which puts the coordinate at maxValue/2 times the slide size.
                if (x1r / 2 + 0.5 > maxValue) x1r = maxValue - 1;
                // Y comes from the end expression sampled along the Y range at the same index i,
                // so both ranges are walked in step.
                float y1r = Convert.ToSingle(endPath.Evaluate(posY, XYreversed_end));
                if (y1r / 2 + 0.5 > maxValue) y1r = maxValue - 1;
                ptsarr.SetValue((float)((x1r / 2.0f + 0.5) * slideSize.Width), i, 1);
                ptsarr.SetValue((float)((y1r / 2.0f + 0.5) * slideSize.Height), i, 2);
                posX += incrementx;
                posY += incrementy;
            }
            #endregion

            //添加路径形状
            PowerPoint.Shape animPath = null;
            // A polyline is always used under WPS, whatever the radio buttons say; otherwise the
            // curve option gives a Bezier curve through the points.
            if (rbPolyline.Checked || AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                animPath = curSlide.Shapes.AddPolyline(ptsarr);
            }
            else
                animPath = curSlide.Shapes.AddCurve(ptsarr);

            if (animPath != null)
            {
                // The aspect lock is forced on so that setting one side scales the other, then
                // restored after fitting. Only an oversized shape is shrunk, along the side with
                // the larger overshoot: 400x200 with limits 200x200 gives ratios 2 and 1, so Width
                // becomes 200 and Height follows to 100.
                Core.MsoTriState bkAspectRatio = animPath.LockAspectRatio;
                animPath.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                if (animPath.Width > shapeWidth || animPath.Height > shapeHeight)
                {
                    if (animPath.Width / shapeWidth > animPath.Height / shapeHeight)
                        animPath.Width = shapeWidth;
                    else
                        animPath.Height = shapeHeight;
                }

                // Called while the aspect lock is still on, after the size limit, and before the
                // saved lock state is restored.
                ShapeArranger.GetInstance().FitShapeToSlide(animPath, false);
                animPath.LockAspectRatio = bkAspectRatio;
            }

            // Hands the shape to the caller, unlike exeEffectPreview, which only leaves it on the
            // slide.
            return animPath;
        }
        /// <summary>
        /// 生成弧点形状
        /// </summary>
        /// <param name="startExpr"></param>
        /// <param name="endExpr"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void exeEffectPreview(string startExpr, string endExpr)
        {
            #region StartPoint
            // Mirrors exeEffect step for step, so a change to sampling or fitting in one needs the
            // same change in the other.
            ExpressionEvaluator startPath = new ExpressionEvaluator(startExpr);
            bool XYreversed_start = startExpr.ToUpper().Contains("A");
            #endregion

            #region EndPoint
            ExpressionEvaluator endPath = new ExpressionEvaluator(endExpr);
            bool XYreversed_end = endExpr.ToUpper().Contains("A");
            #endregion

            //上下文
            PowerPoint.Slide curSlide = PowerPointHelpers.GetSelectedSlides()[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();

            // Convert.ToSingle parses with the current culture and throws FormatException on
            // non-numeric text, so an empty or invalid box stops the method before any shape is
            // added.
            float xMin = Convert.ToSingle(tbxXMin.Text);
            float xMax = Convert.ToSingle(tbxXMax.Text);
            float yMin = Convert.ToSingle(tbxYMin.Text);
            float yMax = Convert.ToSingle(tbxYMax.Text);
            float shapeWidth = Convert.ToSingle(tbxShapeWidth.Text);
            float shapeHeight = Convert.ToSingle(tbxShapeHeight.Text);

            float xDistance = xMax - xMin;
            float yDistance = yMax - yMin;

            float increment = 0.001f;

            #region 生成路径点集
            int ptsCount = (int)(xDistance / increment) + 1;
            ptsCount = ((int)(ptsCount / 3)) * 3 + 1;
            increment = (float)(xDistance / ptsCount);
            float incrementY = (float)(yDistance / ptsCount);

            Array ptsarr = Array.CreateInstance(typeof(float), new int[] { ptsCount, 2 }, new int[] { 0, 1 });
            float posX = xMin;
            float posY = yMin;
            float incrementx = increment;
            float incrementy = incrementY;
            var maxValue = 169056 / (slideSize.Height > slideSize.Width ? slideSize.Height : slideSize.Width);
            for (int i = 0; i < ptsCount; i++)
            {
                float x1r = Convert.ToSingle(startPath.Evaluate(posX, XYreversed_start));
                if (x1r / 2 + 0.5 > maxValue) x1r = maxValue - 1;
                float y1r = Convert.ToSingle(endPath.Evaluate(posY, XYreversed_end));
                if (y1r / 2 + 0.5 > maxValue) y1r = maxValue - 1;
                ptsarr.SetValue((float)((x1r / 2.0f + 0.5) * slideSize.Width), i, 1);
                ptsarr.SetValue((float)((y1r / 2.0f + 0.5) * slideSize.Height), i, 2);
                posX += incrementx;
                posY += incrementy;
            }
            #endregion

            //添加路径形状
            PowerPoint.Shape animPath = null;
            if (rbPolyline.Checked || AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
            {
                animPath = curSlide.Shapes.AddPolyline(ptsarr);
            }
            else
                animPath = curSlide.Shapes.AddCurve(ptsarr);

            if (animPath != null)
            {
                Core.MsoTriState bkAspectRatio = animPath.LockAspectRatio;
                animPath.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                if (animPath.Width > shapeWidth || animPath.Height > shapeHeight)
                {
                    if (animPath.Width / shapeWidth > animPath.Height / shapeHeight)
                        animPath.Width = shapeWidth;
                    else
                        animPath.Height = shapeHeight;
                }

                ShapeArranger.GetInstance().FitShapeToSlide(animPath, false);
                animPath.LockAspectRatio = bkAspectRatio;
            }
        }
        /// <summary>
        /// 生成
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void creatPath()
        {
            // Passes the raw expression text; the ranges and size limits are read inside
            // exeEffectPreview.
            exeEffectPreview(tbxStart.Text, tbxEnd.Text);
        }
        /// <summary>
        /// 生成
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateArtShape()
        {
            creatPath();
        }
        /// <summary>
        /// 结果重设值
        /// </summary>
        /// <param name="result"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SettArtValue(ImageSet result)
        {
            // A null result leaves every control unchanged.
            if (result == null)
                return;

            // The weights are ordered X min, X max, Y min, Y max, shape width, shape height. Each
            // group is applied only when its list is long enough, so a short list leaves those
            // controls as they were.
            if (result.Weights.Count >= 6)
            {
                tbxXMin.Text = result.Weights[0].ToString();
                tbxXMax.Text = result.Weights[1].ToString();
                tbxYMin.Text = result.Weights[2].ToString();
                tbxYMax.Text = result.Weights[3].ToString();
                tbxShapeWidth.Text = result.Weights[4].ToString();
                tbxShapeHeight.Text = result.Weights[5].ToString();
            }
            if (result.Flags.Count >= 2)
            {
                chkOption.Checked = result.Flags[0];
                // Both radio buttons are set explicitly so that exactly one stays checked.
                rbPolyline.Checked = result.Flags[1];
                rbCurve.Checked = !result.Flags[1];
            }
            if (result.Labels.Count >= 2)
            {
                // The labels carry the start and end expressions as text.
                tbxStart.Text = result.Labels[0];
                tbxEnd.Text = result.Labels[1];
            }
        }
        /// <summary>
        /// 选择按钮
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void clickTab(object sender, EventArgs e)
        {
            // Wired to pa_setting's Click; the button's Pushed state is read after the click.
            pa_setting_change(null, null);
        }
        /// <summary>
        /// 改变控件高度
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pa_setting_change(object sender, EventArgs e)
        {
            // When expanded, the panel shows all of tlp_main. When collapsed, it is cut just below
            // the toggle, hiding the expression and range rows under it.
            Height = pa_setting.Pushed ? tlp_main.Height : pa_setting.Bottom;
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three-row layout: the settings (size, line type, option) at 85 pixels, the
        /// toggle button at 23, and the expression and range rows at 120. Layout is suspended while
        /// the controls are added and resumed at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tlp_main = new TableLayoutPanel();
            this.pa_setting = new PaSettingButton();
            this.tlp_settings = new TableLayoutPanel();
            this.chkOption = new AnimCheckBox();
            this.lblOption = new DefaultLabel();
            this.lblSize = new DefaultLabel();
            this.lblLineType = new DefaultLabel();
            this.tlp_lineType = new TableLayoutPanel();
            this.pnl_lineType = new Panel();
            this.rbCurve = new AnimRadioButton();
            this.rbPolyline = new AnimRadioButton();
            this.tlp_shapeSize = new TableLayoutPanel();
            this.tbxShapeHeight = new NumericUpDown2();
            this.tbxShapeWidth = new NumericUpDown2();
            this.tlp_expression = new TableLayoutPanel();
            this.lblStart = new DefaultLabel();
            this.lblEnd = new DefaultLabel();
            this.tlp_start = new TableLayoutPanel();
            this.btnStart = new StatefulButton();
            this.tbxStart = new NumericUpDown2();
            this.tlp_xRange = new TableLayoutPanel();
            this.tbxXMax = new NumericUpDown2();
            this.tbxXMin = new NumericUpDown2();
            this.tlp_end = new TableLayoutPanel();
            this.btnEnd = new StatefulButton();
            this.tbxEnd = new NumericUpDown2();
            this.tlp_yRange = new TableLayoutPanel();
            this.tbxYMax = new NumericUpDown2();
            this.tbxYMin = new NumericUpDown2();
            this.tlp_main.SuspendLayout();
            this.tlp_settings.SuspendLayout();
            this.tlp_lineType.SuspendLayout();
            this.pnl_lineType.SuspendLayout();
            this.tlp_shapeSize.SuspendLayout();
            this.tlp_expression.SuspendLayout();
            this.tlp_start.SuspendLayout();
            this.tlp_xRange.SuspendLayout();
            this.tlp_end.SuspendLayout();
            this.tlp_yRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_main
            // 
            this.tlp_main.ColumnCount = 1;
            this.tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_main.Controls.Add(this.pa_setting, 0, 1);
            this.tlp_main.Controls.Add(this.tlp_settings, 0, 0);
            this.tlp_main.Controls.Add(this.tlp_expression, 0, 2);
            this.tlp_main.Dock = DockStyle.Top;
            this.tlp_main.Location = new Point(0, 0);
            this.tlp_main.Name = StringTable.GetString2(160600);
            this.tlp_main.RowCount = 4;
            this.tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F));
            this.tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            this.tlp_main.RowStyles.Add(new RowStyle());
            this.tlp_main.Size = new Size(351, 235);
            this.tlp_main.TabIndex = 1;
            // 
            // pa_setting
            // 
            this.pa_setting.Dock = DockStyle.Fill;
            this.pa_setting.Font = new Font(StringTable.GetString2(65752), 9F);
            this.pa_setting.LineColor = Color.FromArgb(247, 247, 247);
            this.pa_setting.Location = new Point(3, 88);
            this.pa_setting.Name = StringTable.GetString2(160616);
            this.pa_setting.Pushed = false;
            this.pa_setting.SelectBorderColor = Color.FromArgb(245, 186, 157);
            this.pa_setting.SelectColor = Color.FromArgb(252, 228, 220);
            this.pa_setting.SelectLineColor = Color.FromArgb(253, 235, 229);
            this.pa_setting.SelectPicColor = Color.FromArgb(240, 98, 62);
            this.pa_setting.SelectTextColor = Color.FromArgb(210, 71, 38);
            this.pa_setting.Size = new Size(345, 17);
            this.pa_setting.TabIndex = 1;
            this.pa_setting.Text = StringTable.GetString2(160634);
            this.pa_setting.TextColor = Color.FromArgb(66, 66, 66);
            this.pa_setting.TriSep = new Size(-6, -6);
            this.pa_setting.UseVisualStyleBackColor = true;
            this.pa_setting.Click += new EventHandler(this.clickTab);
            // 
            // tlp_settings
            // 
            this.tlp_settings.ColumnCount = 2;
            this.tlp_settings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            this.tlp_settings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_settings.Controls.Add(this.chkOption, 1, 4);
            this.tlp_settings.Controls.Add(this.lblOption, 0, 4);
            this.tlp_settings.Controls.Add(this.lblSize, 0, 0);
            this.tlp_settings.Controls.Add(this.lblLineType, 0, 2);
            this.tlp_settings.Controls.Add(this.tlp_lineType, 1, 2);
            this.tlp_settings.Controls.Add(this.tlp_shapeSize, 1, 0);
            this.tlp_settings.Dock = DockStyle.Fill;
            this.tlp_settings.Location = new Point(3, 3);
            this.tlp_settings.Margin = new Padding(3, 3, 0, 3);
            this.tlp_settings.Name = StringTable.GetString2(161602);
            this.tlp_settings.RowCount = 5;
            this.tlp_settings.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlp_settings.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
            this.tlp_settings.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlp_settings.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
            this.tlp_settings.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tlp_settings.Size = new Size(348, 79);
            this.tlp_settings.TabIndex = 2;
            // 
            // chkOption
            // 
            this.chkOption.AutoSize = true;
            this.chkOption.BackColor = Color.Transparent;
            this.chkOption.BindData = null;
            this.chkOption.BRectangle = true;
            this.chkOption.Checked = true;
            this.chkOption.CheckState = CheckState.Checked;
            this.chkOption.Enabled = false;
            this.chkOption.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.chkOption.ForeColor = Color.FromArgb(66, 66, 66);
            this.chkOption.Location = new Point(67, 61);
            this.chkOption.Name = StringTable.GetString2(161642);
            this.chkOption.Size = new Size(75, 16);
            this.chkOption.TabIndex = 84;
            this.chkOption.Text = StringTable.GetString2(161678);
            this.chkOption.UseVisualStyleBackColor = true;
            // 
            // lblOption
            // 
            this.lblOption.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblOption.ForeColor = Color.FromArgb(66, 66, 66);
            this.lblOption.Location = new Point(3, 61);
            this.lblOption.Margin = new Padding(3);
            this.lblOption.Name = StringTable.GetString2(161690);
            this.lblOption.Size = new Size(56, 16);
            this.lblOption.TabIndex = 82;
            this.lblOption.Text = StringTable.GetString2(161716);
            // 
            // lblSize
            // 
            this.lblSize.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblSize.ForeColor = Color.FromArgb(66, 66, 66);
            this.lblSize.Location = new Point(3, 3);
            this.lblSize.Margin = new Padding(3, 3, 0, 0);
            this.lblSize.Name = StringTable.GetString2(161728);
            this.lblSize.Size = new Size(60, 17);
            this.lblSize.TabIndex = 80;
            this.lblSize.Text = StringTable.GetString2(161754);
            // 
            // lblLineType
            // 
            this.lblLineType.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblLineType.ForeColor = Color.FromArgb(66, 66, 66);
            this.lblLineType.Location = new Point(3, 32);
            this.lblLineType.Margin = new Padding(3);
            this.lblLineType.Name = StringTable.GetString2(161768);
            this.lblLineType.Size = new Size(56, 16);
            this.lblLineType.TabIndex = 81;
            this.lblLineType.Text = StringTable.GetString2(161794);
            // 
            // tlp_lineType
            // 
            this.tlp_lineType.ColumnCount = 2;
            this.tlp_lineType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 76.20818F));
            this.tlp_lineType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.79182F));
            this.tlp_lineType.Controls.Add(this.pnl_lineType, 0, 0);
            this.tlp_lineType.Dock = DockStyle.Fill;
            this.tlp_lineType.Location = new Point(64, 29);
            this.tlp_lineType.Margin = new Padding(0);
            this.tlp_lineType.Name = StringTable.GetString2(161806);
            this.tlp_lineType.RowCount = 1;
            this.tlp_lineType.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlp_lineType.Size = new Size(284, 22);
            this.tlp_lineType.TabIndex = 83;
            // 
            // pnl_lineType
            // 
            this.pnl_lineType.Controls.Add(this.rbCurve);
            this.pnl_lineType.Controls.Add(this.rbPolyline);
            this.pnl_lineType.Dock = DockStyle.Fill;
            this.pnl_lineType.Location = new Point(0, 0);
            this.pnl_lineType.Margin = new Padding(0);
            this.pnl_lineType.Name = StringTable.GetString2(161846);
            this.pnl_lineType.Size = new Size(216, 22);
            this.pnl_lineType.TabIndex = 0;
            // 
            // rbCurve
            // 
            this.rbCurve.AutoSize = true;
            this.rbCurve.BackColor = Color.Transparent;
            this.rbCurve.Checked = true;
            this.rbCurve.Dock = DockStyle.Right;
            this.rbCurve.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbCurve.ForeColor = Color.FromArgb(66, 66, 66);
            this.rbCurve.Location = new Point(125, 0);
            this.rbCurve.Name = StringTable.GetString2(161862);
            this.rbCurve.Size = new Size(91, 22);
            this.rbCurve.TabIndex = 92;
            this.rbCurve.TabStop = true;
            this.rbCurve.Text = StringTable.GetString2(161894);
            this.rbCurve.UseVisualStyleBackColor = true;
            // 
            // rbPolyline
            // 
            this.rbPolyline.AutoSize = true;
            this.rbPolyline.BackColor = Color.Transparent;
            this.rbPolyline.Dock = DockStyle.Left;
            this.rbPolyline.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rbPolyline.ForeColor = Color.FromArgb(66, 66, 66);
            this.rbPolyline.Location = new Point(0, 0);
            this.rbPolyline.Name = StringTable.GetString2(161910);
            this.rbPolyline.Size = new Size(86, 22);
            this.rbPolyline.TabIndex = 91;
            this.rbPolyline.Text = StringTable.GetString2(161942);
            this.rbPolyline.UseVisualStyleBackColor = true;
            // 
            // tlp_shapeSize
            // 
            this.tlp_shapeSize.ColumnCount = 3;
            this.tlp_shapeSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_shapeSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tlp_shapeSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_shapeSize.Controls.Add(this.tbxShapeHeight, 2, 0);
            this.tlp_shapeSize.Controls.Add(this.tbxShapeWidth, 0, 0);
            this.tlp_shapeSize.Dock = DockStyle.Fill;
            this.tlp_shapeSize.Location = new Point(64, 0);
            this.tlp_shapeSize.Margin = new Padding(0);
            this.tlp_shapeSize.Name = StringTable.GetString2(161956);
            this.tlp_shapeSize.RowCount = 1;
            this.tlp_shapeSize.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_shapeSize.Size = new Size(284, 22);
            this.tlp_shapeSize.TabIndex = 83;
            // 
            // tbxShapeHeight
            // 
            this.tbxShapeHeight.BoundControl = null;
            this.tbxShapeHeight.SetTagValue(null);
            this.tbxShapeHeight.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxShapeHeight.DecimalPlaces = 2;
            this.tbxShapeHeight.Dock = DockStyle.Fill;
            this.tbxShapeHeight.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxShapeHeight.ShowUnit = true;
            this.tbxShapeHeight.SetHideSelection(true);
            this.tbxShapeHeight.ImeMode = ImeMode.Disable;
            this.tbxShapeHeight.StepSize = 1F;
            this.tbxShapeHeight.ValueType = NumericTextBox.InputType.Double;
            this.tbxShapeHeight.Location = new Point(144, 1);
            this.tbxShapeHeight.Margin = new Padding(1);
            this.tbxShapeHeight.MaximumValue = 999999D;
            this.tbxShapeHeight.SetMaxLength(32767);
            this.tbxShapeHeight.MinimumValue = 1D;
            this.tbxShapeHeight.MinimumSize = new Size(2, 18);
            this.tbxShapeHeight.MixedState = false;
            this.tbxShapeHeight.SetMultiline(true);
            this.tbxShapeHeight.Name = StringTable.GetString2(161996);
            this.tbxShapeHeight.Size = new Size(139, 20);
            this.tbxShapeHeight.UnitSuffix = StringTable.GetString2(160992);
            this.tbxShapeHeight.TabIndex = 88;
            this.tbxShapeHeight.Text = StringTable.GetString2(162030);
            this.tbxShapeHeight.SetTextAlign(HorizontalAlignment.Left);
            this.tbxShapeHeight.TextColor = SystemColors.WindowText;
            // 
            // tbxShapeWidth
            // 
            this.tbxShapeWidth.BoundControl = null;
            this.tbxShapeWidth.SetTagValue(null);
            this.tbxShapeWidth.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxShapeWidth.DecimalPlaces = 2;
            this.tbxShapeWidth.Dock = DockStyle.Fill;
            this.tbxShapeWidth.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxShapeWidth.ShowUnit = true;
            this.tbxShapeWidth.SetHideSelection(true);
            this.tbxShapeWidth.ImeMode = ImeMode.Disable;
            this.tbxShapeWidth.StepSize = 1F;
            this.tbxShapeWidth.ValueType = NumericTextBox.InputType.Double;
            this.tbxShapeWidth.Location = new Point(1, 1);
            this.tbxShapeWidth.Margin = new Padding(1);
            this.tbxShapeWidth.MaximumValue = 999999D;
            this.tbxShapeWidth.SetMaxLength(32767);
            this.tbxShapeWidth.MinimumValue = 1D;
            this.tbxShapeWidth.MinimumSize = new Size(2, 18);
            this.tbxShapeWidth.MixedState = false;
            this.tbxShapeWidth.SetMultiline(true);
            this.tbxShapeWidth.Name = StringTable.GetString2(162046);
            this.tbxShapeWidth.Size = new Size(138, 20);
            this.tbxShapeWidth.UnitSuffix = StringTable.GetString2(160992);
            this.tbxShapeWidth.TabIndex = 87;
            this.tbxShapeWidth.Text = StringTable.GetString2(162030);
            this.tbxShapeWidth.SetTextAlign(HorizontalAlignment.Left);
            this.tbxShapeWidth.TextColor = SystemColors.WindowText;
            // 
            // tlp_expression
            // 
            this.tlp_expression.ColumnCount = 2;
            this.tlp_expression.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.17404F));
            this.tlp_expression.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80.82596F));
            this.tlp_expression.Controls.Add(this.lblStart, 0, 0);
            this.tlp_expression.Controls.Add(this.lblEnd, 0, 4);
            this.tlp_expression.Controls.Add(this.tlp_start, 1, 0);
            this.tlp_expression.Controls.Add(this.tlp_xRange, 1, 2);
            this.tlp_expression.Controls.Add(this.tlp_end, 1, 4);
            this.tlp_expression.Controls.Add(this.tlp_yRange, 1, 6);
            this.tlp_expression.Dock = DockStyle.Fill;
            this.tlp_expression.Location = new Point(3, 111);
            this.tlp_expression.Name = StringTable.GetString2(162076);
            this.tlp_expression.RowCount = 7;
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.tlp_expression.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlp_expression.Size = new Size(345, 114);
            this.tlp_expression.TabIndex = 3;
            // 
            // lblStart
            // 
            this.lblStart.Dock = DockStyle.Fill;
            this.lblStart.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblStart.ForeColor = Color.FromArgb(66, 66, 66);
            this.lblStart.Location = new Point(3, 0);
            this.lblStart.Name = StringTable.GetString2(162118);
            this.lblStart.Size = new Size(60, 24);
            this.lblStart.TabIndex = 80;
            this.lblStart.Text = StringTable.GetString2(162144);
            // 
            // lblEnd
            // 
            this.lblEnd.Dock = DockStyle.Fill;
            this.lblEnd.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblEnd.ForeColor = Color.FromArgb(66, 66, 66);
            this.lblEnd.Location = new Point(3, 60);
            this.lblEnd.Name = StringTable.GetString2(162156);
            this.lblEnd.Size = new Size(60, 24);
            this.lblEnd.TabIndex = 81;
            this.lblEnd.Text = StringTable.GetString2(162182);
            // 
            // tlp_start
            // 
            this.tlp_start.ColumnCount = 2;
            this.tlp_start.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_start.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tlp_start.Controls.Add(this.btnStart, 1, 0);
            this.tlp_start.Controls.Add(this.tbxStart, 0, 0);
            this.tlp_start.Dock = DockStyle.Fill;
            this.tlp_start.Location = new Point(66, 0);
            this.tlp_start.Margin = new Padding(0);
            this.tlp_start.Name = StringTable.GetString2(162194);
            this.tlp_start.RowCount = 1;
            this.tlp_start.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_start.Size = new Size(279, 24);
            this.tlp_start.TabIndex = 82;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = Color.FromArgb(235, 235, 235);
            this.btnStart.BackgroundImageLayout = ImageLayout.Center;
            this.btnStart.DisabledImage = null;
            this.btnStart.HoverImage = null;
            this.btnStart.NormalImage = null;
            this.btnStart.PressedImage = null;
            this.btnStart.DisabledBorderColor = Color.White;
            this.btnStart.DisabledBackColor = Color.Transparent;
            this.btnStart.Dock = DockStyle.Fill;
            this.btnStart.FlatAppearance.BorderColor = Color.FromArgb(235, 235, 235);
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = FlatStyle.Flat;
            this.btnStart.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnStart.ForeColor = Color.Transparent;
            this.btnStart.HoverBorderColor = Color.White;
            this.btnStart.HoverBackColor = Color.Transparent;
            this.btnStart.Location = new Point(256, 3);
            this.btnStart.Name = StringTable.GetString2(162230);
            this.btnStart.NormalBorderColor = Color.White;
            this.btnStart.NormalBackColor = Color.Transparent;
            this.btnStart.PressedBorderColor = Color.White;
            this.btnStart.PressedBackColor = Color.Transparent;
            this.btnStart.ShowBorder = false;
            this.btnStart.ShowBackColor = false;
            this.btnStart.Size = new Size(20, 18);
            this.btnStart.TabIndex = 89;
            this.btnStart.TabStop = false;
            this.btnStart.UseVisualStyleBackColor = false;
            // 
            // tbxStart
            // 
            this.tbxStart.BoundControl = null;
            this.tbxStart.SetTagValue(null);
            this.tbxStart.LayoutType = NumericUpDown2.LayoutKind.None;
            this.tbxStart.DecimalPlaces = 2;
            this.tbxStart.Dock = DockStyle.Fill;
            this.tbxStart.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxStart.ShowUnit = false;
            this.tbxStart.SetHideSelection(true);
            this.tbxStart.ImeMode = ImeMode.Disable;
            this.tbxStart.StepSize = 1F;
            this.tbxStart.ValueType = NumericTextBox.InputType.String;
            this.tbxStart.Location = new Point(1, 1);
            this.tbxStart.Margin = new Padding(1);
            this.tbxStart.MaximumValue = 99D;
            this.tbxStart.SetMaxLength(32767);
            this.tbxStart.MinimumValue = 1D;
            this.tbxStart.MinimumSize = new Size(0, 18);
            this.tbxStart.MixedState = false;
            this.tbxStart.SetMultiline(true);
            this.tbxStart.Name = StringTable.GetString2(162262);
            this.tbxStart.Size = new Size(251, 22);
            this.tbxStart.UnitSuffix = StringTable.GetString2(161078);
            this.tbxStart.TabIndex = 88;
            this.tbxStart.Text = StringTable.GetString2(142330);
            this.tbxStart.SetTextAlign(HorizontalAlignment.Left);
            this.tbxStart.TextColor = SystemColors.WindowText;
            // 
            // tlp_xRange
            // 
            this.tlp_xRange.ColumnCount = 3;
            this.tlp_xRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_xRange.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tlp_xRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_xRange.Controls.Add(this.tbxXMax, 2, 0);
            this.tlp_xRange.Controls.Add(this.tbxXMin, 0, 0);
            this.tlp_xRange.Dock = DockStyle.Fill;
            this.tlp_xRange.Location = new Point(66, 30);
            this.tlp_xRange.Margin = new Padding(0);
            this.tlp_xRange.Name = StringTable.GetString2(162286);
            this.tlp_xRange.RowCount = 1;
            this.tlp_xRange.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_xRange.Size = new Size(279, 24);
            this.tlp_xRange.TabIndex = 82;
            // 
            // tbxXMax
            // 
            this.tbxXMax.BoundControl = null;
            this.tbxXMax.SetTagValue(null);
            this.tbxXMax.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxXMax.DecimalPlaces = 4;
            this.tbxXMax.Dock = DockStyle.Fill;
            this.tbxXMax.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxXMax.ShowUnit = false;
            this.tbxXMax.SetHideSelection(true);
            this.tbxXMax.ImeMode = ImeMode.Disable;
            this.tbxXMax.StepSize = 0.01F;
            this.tbxXMax.ValueType = NumericTextBox.InputType.Double;
            this.tbxXMax.Location = new Point(142, 1);
            this.tbxXMax.Margin = new Padding(1);
            this.tbxXMax.MaximumValue = 9999D;
            this.tbxXMax.SetMaxLength(32767);
            this.tbxXMax.MinimumValue = -9999D;
            this.tbxXMax.MinimumSize = new Size(2, 18);
            this.tbxXMax.MixedState = false;
            this.tbxXMax.SetMultiline(true);
            this.tbxXMax.Name = StringTable.GetString2(162326);
            this.tbxXMax.Size = new Size(136, 22);
            this.tbxXMax.UnitSuffix = StringTable.GetString2(162358);
            this.tbxXMax.TabIndex = 87;
            this.tbxXMax.Text = StringTable.GetString2(162368);
            this.tbxXMax.SetTextAlign(HorizontalAlignment.Left);
            this.tbxXMax.TextColor = SystemColors.WindowText;
            // 
            // tbxXMin
            // 
            this.tbxXMin.BoundControl = null;
            this.tbxXMin.SetTagValue(null);
            this.tbxXMin.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxXMin.DecimalPlaces = 4;
            this.tbxXMin.Dock = DockStyle.Fill;
            this.tbxXMin.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxXMin.ShowUnit = false;
            this.tbxXMin.SetHideSelection(true);
            this.tbxXMin.ImeMode = ImeMode.Disable;
            this.tbxXMin.StepSize = 0.01F;
            this.tbxXMin.ValueType = NumericTextBox.InputType.Double;
            this.tbxXMin.Location = new Point(1, 1);
            this.tbxXMin.Margin = new Padding(1);
            this.tbxXMin.MaximumValue = 9999D;
            this.tbxXMin.SetMaxLength(32767);
            this.tbxXMin.MinimumValue = -9999D;
            this.tbxXMin.MinimumSize = new Size(2, 18);
            this.tbxXMin.MixedState = false;
            this.tbxXMin.SetMultiline(true);
            this.tbxXMin.Name = StringTable.GetString2(162384);
            this.tbxXMin.Size = new Size(136, 22);
            this.tbxXMin.UnitSuffix = StringTable.GetString2(162358);
            this.tbxXMin.TabIndex = 87;
            this.tbxXMin.Text = StringTable.GetString2(162420);
            this.tbxXMin.SetTextAlign(HorizontalAlignment.Left);
            this.tbxXMin.TextColor = SystemColors.WindowText;
            // 
            // tlp_end
            // 
            this.tlp_end.ColumnCount = 2;
            this.tlp_end.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_end.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.tlp_end.Controls.Add(this.btnEnd, 1, 0);
            this.tlp_end.Controls.Add(this.tbxEnd, 0, 0);
            this.tlp_end.Dock = DockStyle.Fill;
            this.tlp_end.Location = new Point(66, 60);
            this.tlp_end.Margin = new Padding(0);
            this.tlp_end.Name = StringTable.GetString2(162436);
            this.tlp_end.RowCount = 1;
            this.tlp_end.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_end.Size = new Size(279, 24);
            this.tlp_end.TabIndex = 82;
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = Color.FromArgb(235, 235, 235);
            this.btnEnd.BackgroundImageLayout = ImageLayout.Center;
            this.btnEnd.DisabledImage = null;
            this.btnEnd.HoverImage = null;
            this.btnEnd.NormalImage = null;
            this.btnEnd.PressedImage = null;
            this.btnEnd.DisabledBorderColor = Color.White;
            this.btnEnd.DisabledBackColor = Color.Transparent;
            this.btnEnd.Dock = DockStyle.Fill;
            this.btnEnd.FlatAppearance.BorderColor = Color.FromArgb(235, 235, 235);
            this.btnEnd.FlatAppearance.BorderSize = 0;
            this.btnEnd.FlatStyle = FlatStyle.Flat;
            this.btnEnd.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnEnd.ForeColor = Color.Transparent;
            this.btnEnd.HoverBorderColor = Color.White;
            this.btnEnd.HoverBackColor = Color.Transparent;
            this.btnEnd.Location = new Point(256, 3);
            this.btnEnd.Name = StringTable.GetString2(162472);
            this.btnEnd.NormalBorderColor = Color.White;
            this.btnEnd.NormalBackColor = Color.Transparent;
            this.btnEnd.PressedBorderColor = Color.White;
            this.btnEnd.PressedBackColor = Color.Transparent;
            this.btnEnd.ShowBorder = false;
            this.btnEnd.ShowBackColor = false;
            this.btnEnd.Size = new Size(20, 18);
            this.btnEnd.TabIndex = 88;
            this.btnEnd.TabStop = false;
            this.btnEnd.UseVisualStyleBackColor = false;
            // 
            // tbxEnd
            // 
            this.tbxEnd.BoundControl = null;
            this.tbxEnd.SetTagValue(null);
            this.tbxEnd.LayoutType = NumericUpDown2.LayoutKind.None;
            this.tbxEnd.DecimalPlaces = 2;
            this.tbxEnd.Dock = DockStyle.Fill;
            this.tbxEnd.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxEnd.ShowUnit = false;
            this.tbxEnd.SetHideSelection(true);
            this.tbxEnd.ImeMode = ImeMode.Disable;
            this.tbxEnd.StepSize = 1F;
            this.tbxEnd.ValueType = NumericTextBox.InputType.String;
            this.tbxEnd.Location = new Point(1, 1);
            this.tbxEnd.Margin = new Padding(1);
            this.tbxEnd.MaximumValue = 99D;
            this.tbxEnd.SetMaxLength(32767);
            this.tbxEnd.MinimumValue = 1D;
            this.tbxEnd.MinimumSize = new Size(0, 18);
            this.tbxEnd.MixedState = false;
            this.tbxEnd.SetMultiline(true);
            this.tbxEnd.Name = StringTable.GetString2(162504);
            this.tbxEnd.Size = new Size(251, 22);
            this.tbxEnd.UnitSuffix = StringTable.GetString2(161078);
            this.tbxEnd.TabIndex = 89;
            this.tbxEnd.Text = StringTable.GetString2(142330);
            this.tbxEnd.SetTextAlign(HorizontalAlignment.Left);
            this.tbxEnd.TextColor = SystemColors.WindowText;
            // 
            // tlp_yRange
            // 
            this.tlp_yRange.ColumnCount = 3;
            this.tlp_yRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_yRange.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tlp_yRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_yRange.Controls.Add(this.tbxYMax, 2, 0);
            this.tlp_yRange.Controls.Add(this.tbxYMin, 0, 0);
            this.tlp_yRange.Dock = DockStyle.Fill;
            this.tlp_yRange.Location = new Point(66, 90);
            this.tlp_yRange.Margin = new Padding(0);
            this.tlp_yRange.Name = StringTable.GetString2(162528);
            this.tlp_yRange.RowCount = 1;
            this.tlp_yRange.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_yRange.Size = new Size(279, 24);
            this.tlp_yRange.TabIndex = 82;
            // 
            // tbxYMax
            // 
            this.tbxYMax.BoundControl = null;
            this.tbxYMax.SetTagValue(null);
            this.tbxYMax.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxYMax.DecimalPlaces = 4;
            this.tbxYMax.Dock = DockStyle.Fill;
            this.tbxYMax.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxYMax.ShowUnit = false;
            this.tbxYMax.SetHideSelection(true);
            this.tbxYMax.ImeMode = ImeMode.Disable;
            this.tbxYMax.StepSize = 0.01F;
            this.tbxYMax.ValueType = NumericTextBox.InputType.Double;
            this.tbxYMax.Location = new Point(142, 1);
            this.tbxYMax.Margin = new Padding(1);
            this.tbxYMax.MaximumValue = 9999D;
            this.tbxYMax.SetMaxLength(32767);
            this.tbxYMax.MinimumValue = -9999D;
            this.tbxYMax.MinimumSize = new Size(2, 18);
            this.tbxYMax.MixedState = false;
            this.tbxYMax.SetMultiline(true);
            this.tbxYMax.Name = StringTable.GetString2(162568);
            this.tbxYMax.Size = new Size(136, 22);
            this.tbxYMax.UnitSuffix = StringTable.GetString2(162358);
            this.tbxYMax.TabIndex = 87;
            this.tbxYMax.Text = StringTable.GetString2(162368);
            this.tbxYMax.SetTextAlign(HorizontalAlignment.Left);
            this.tbxYMax.TextColor = SystemColors.WindowText;
            // 
            // tbxYMin
            // 
            this.tbxYMin.BoundControl = null;
            this.tbxYMin.SetTagValue(null);
            this.tbxYMin.LayoutType = NumericUpDown2.LayoutKind.Spinner;
            this.tbxYMin.DecimalPlaces = 4;
            this.tbxYMin.Dock = DockStyle.Fill;
            this.tbxYMin.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxYMin.ShowUnit = false;
            this.tbxYMin.SetHideSelection(true);
            this.tbxYMin.ImeMode = ImeMode.Disable;
            this.tbxYMin.StepSize = 0.01F;
            this.tbxYMin.ValueType = NumericTextBox.InputType.Double;
            this.tbxYMin.Location = new Point(1, 1);
            this.tbxYMin.Margin = new Padding(1);
            this.tbxYMin.MaximumValue = 9999D;
            this.tbxYMin.SetMaxLength(32767);
            this.tbxYMin.MinimumValue = -9999D;
            this.tbxYMin.MinimumSize = new Size(2, 18);
            this.tbxYMin.MixedState = false;
            this.tbxYMin.SetMultiline(true);
            this.tbxYMin.Name = StringTable.GetString2(162600);
            this.tbxYMin.Size = new Size(136, 22);
            this.tbxYMin.UnitSuffix = StringTable.GetString2(162358);
            this.tbxYMin.TabIndex = 87;
            this.tbxYMin.Text = StringTable.GetString2(162420);
            this.tbxYMin.SetTextAlign(HorizontalAlignment.Left);
            this.tbxYMin.TextColor = SystemColors.WindowText;
            // 
            // ArtShapePanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlp_main);
            this.Name = StringTable.GetString2(162636);
            this.Size = new Size(351, 300);
            this.tlp_main.ResumeLayout(false);
            this.tlp_settings.ResumeLayout(false);
            this.tlp_settings.PerformLayout();
            this.tlp_lineType.ResumeLayout(false);
            this.pnl_lineType.ResumeLayout(false);
            this.pnl_lineType.PerformLayout();
            this.tlp_shapeSize.ResumeLayout(false);
            this.tlp_expression.ResumeLayout(false);
            this.tlp_expression.PerformLayout();
            this.tlp_start.ResumeLayout(false);
            this.tlp_xRange.ResumeLayout(false);
            this.tlp_end.ResumeLayout(false);
            this.tlp_yRange.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
