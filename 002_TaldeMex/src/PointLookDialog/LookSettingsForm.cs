/*
 * Fills the dialog's controls from the shared LookLinkSettings instance on construction, then
 * writes them back and saves when OK is clicked. Colors are split into a BGR hex value and a
 * separately stored opacity that is the inverse of the color's alpha. After saving, any selected
 * shapes get their look points redrawn, the form disposes itself, and the current animation's
 * application window is activated again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OfficeCore = Microsoft.Office.Core;
namespace PointLookDialog
{
    internal partial class LookSettingsForm : App.Common.TitleBarForm
    {
        public LookSettingsForm()
        {
            InitializeComponent();

            // Item order matters because the point type is saved as SelectedIndex: 0 oval, 1
            // rectangle, 2 diamond, 3 five-point star, so reordering changes what saved values
            // mean.
            cboClrLookPointType.Items.Clear();
            cboClrLookPointType.Items.Add(new AnimationModels.ValueItem(OfficeCore.MsoAutoShapeType.msoShapeOval, "圆", null));
            cboClrLookPointType.Items.Add(new AnimationModels.ValueItem(OfficeCore.MsoAutoShapeType.msoShapeRectangle, "矩形", null));
            cboClrLookPointType.Items.Add(new AnimationModels.ValueItem(OfficeCore.MsoAutoShapeType.msoShapeDiamond, "菱形", null));
            cboClrLookPointType.Items.Add(new AnimationModels.ValueItem(OfficeCore.MsoAutoShapeType.msoShape5pointStar, "五角星", null));
            cboClrLookPointType.DisplayMember = "Text";
            cboClrLookPointType.ValueMember = "Valued";

            LinkVisualConfig.LookLinkSettings item = LinkVisualConfig.LookLinkSettings.GetInstance();
            chkShowLinkPoint.Checked = item.ShowLinkPoint;
            // Alpha is (1 - opacity) * 255; a stored opacity of 0.2 gives alpha 204.
            // Color.FromArgb throws unless the result is in 0..255, so opacity must stay within
            // 0..1.
            tbClrLookRoundLine.Value = Color.FromArgb(Convert.ToInt32((1.0f - item.ClrLookRoundLineOpcity) * 255), Conversion.ColorMatcher.FromBgrHex(item.ClrLookRoundLine));//路径引导点线条颜色
            tbClrLookRoundFill.Value = Color.FromArgb(Convert.ToInt32((1.0f - item.ClrLookRoundFillOpcity) * 255), Conversion.ColorMatcher.FromBgrHex(item.ClrLookRoundFill));//路径引导点填充颜色
            // A saved index outside -1..3 throws ArgumentOutOfRangeException.
            cboClrLookPointType.SelectedIndex = item.ClrLookPointType;//引导点类型
            tbClrLookPointSize.Text = item.ClrLookPointSize.ToString();//端点尺寸
            chkShowLookStartPos.Checked = item.ShowLookStartPos;//描述图形路径
            chkShowLookNum.Checked = item.ShowLookNum;//显示序号
            chkLookAfterDel.Checked = item.LookAfterDel;//路径播放后消失
            tbLookAfterDelTime.Text = item.LookAfterDelTime.ToString();//等待时间
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void Event_Btn_Click(object sender, EventArgs e)
        {
            LinkVisualConfig.LookLinkSettings parasSkin = LinkVisualConfig.LookLinkSettings.GetInstance();
            parasSkin.ShowLinkPoint = chkShowLinkPoint.Checked;//显示端点点
            parasSkin.ClrLookRoundLine = Conversion.ColorMatcher.ToBgrHex(tbClrLookRoundLine.Value);//路径引导点线条颜色
            // Inverse of the load step: alpha 204 gives (255 - 204) / 255 = 0.2.
            parasSkin.ClrLookRoundLineOpcity = (255 - tbClrLookRoundLine.Value.A) / 255.0f;
            parasSkin.ClrLookRoundFill = Conversion.ColorMatcher.ToBgrHex(tbClrLookRoundFill.Value);//路径引导点填充颜色
            parasSkin.ClrLookRoundFillOpcity = (255 - tbClrLookRoundFill.Value.A) / 255.0f;
            parasSkin.ClrLookPointType = cboClrLookPointType.SelectedIndex;//引导点类型
            // Non-numeric text throws FormatException here, so SaveSettings is never reached.
            parasSkin.ClrLookPointSize = Convert.ToSingle(tbClrLookPointSize.Text);//端点尺寸
            parasSkin.ShowLookStartPos = chkShowLookStartPos.Checked;//描述图形路径
            parasSkin.ShowLookNum = chkShowLookNum.Checked;//显示序号
            parasSkin.LookAfterDel = chkLookAfterDel.Checked;//路径播放后消失
            parasSkin.LookAfterDelTime = Convert.ToSingle(tbLookAfterDelTime.Text);//等待时间
            parasSkin.SaveSettings();

            // 选中了形状时，重新绘制引导点
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeArrangement.ShapeArranger.GetInstance().DrawLookPoints(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            }

            // Disposing closes the dialog before focus is handed back to the application window.
            this.Dispose();

            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void LookSettingsForm_Load(object sender, EventArgs e)
        {
            cboClrLookPointType.Refresh();
        }
    }
}
