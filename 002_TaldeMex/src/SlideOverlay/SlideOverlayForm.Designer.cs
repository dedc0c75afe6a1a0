using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SyvoMex;
using SyvoMex.PocketControls;
using PowerPointRecorder;
using SyvoMex.PocketControls.PaButton;
using System.Threading;
namespace SlideOverlay
{
    internal class SlideOverlayForm : FormLibrary.BackdropForm
    {
        private PowerPointRecorder.AnimationRecorderForm recorderForm;
        private int waitTicks;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private StyledTabControls.StyledTabControl tabPPT;
        private System.Windows.Forms.TabPage taPPT1;
        private System.Windows.Forms.TabPage taPPT2;
        private System.Windows.Forms.TabPage taPPT3;
        private System.Windows.Forms.TabPage taPPT4;
        private System.Windows.Forms.TabPage taPPT5;
        private System.Windows.Forms.TabPage taPPT6;
        private System.Windows.Forms.TabPage taPPT7;
        private System.Windows.Forms.TabPage taPPT8;
        private System.Windows.Forms.TabPage taPPT9;
        private System.Windows.Forms.TabPage taPPT10;
        private System.Windows.Forms.TabPage taPPT11;
        private System.Windows.Forms.TabPage taPPT12;
        private System.Windows.Forms.Timer selectionTimer;
        private System.Windows.Forms.Timer effectTimer;
        private System.Windows.Forms.Timer editTimer;
        private SyvoMex.PocketControls.PaButton.PaStyleButton writeMemoButton;
        private System.Windows.Forms.TableLayoutPanel totalPPTLayout;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.TableLayoutPanel totalPPT1Layout;
        private ButtonControls2.StatefulButton nextButton;
        private System.Windows.Forms.TableLayoutPanel pageNumberLayout;
        private ButtonControls2.StatefulButton preButton1;
        private System.Windows.Forms.TableLayoutPanel totalPPT2Layout;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.TableLayoutPanel totalPPT21Layout;
        private ButtonControls2.StatefulButton preButton2;
        private System.Windows.Forms.TableLayoutPanel totalPPT3Layout;
        private System.Windows.Forms.TableLayoutPanel totalPPT31Layout;
        private ButtonControls2.StatefulButton nextButton1;
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.TableLayoutPanel tmpa4Layout;
        private System.Windows.Forms.Panel blackPanel;
        private System.Windows.Forms.TableLayoutPanel blackPanelLayout;
        private System.Windows.Forms.PictureBox pic41;
        private System.Windows.Forms.TableLayoutPanel totalPPT5Layout;
        private System.Windows.Forms.PictureBox pic5;
        private System.Windows.Forms.TableLayoutPanel totalPPT51Layout;
        private ButtonControls2.StatefulButton preButton4;
        private System.Windows.Forms.TableLayoutPanel tmpa6Layout;
        private System.Windows.Forms.Panel effectPanel;
        private System.Windows.Forms.TableLayoutPanel effectPanelLayout;
        private SyvoMex.PocketControls.PaButton.PaStyleButton closeButton2;
        private System.Windows.Forms.TableLayoutPanel closeButton2Layout;
        private System.Windows.Forms.TableLayoutPanel totalPPT7Layout;
        private System.Windows.Forms.Panel previewPanel7;
        private System.Windows.Forms.TableLayoutPanel previewPanel7Layout;
        private System.Windows.Forms.Panel nextPanel7;
        private System.Windows.Forms.TableLayoutPanel totalPPT8Layout;
        private System.Windows.Forms.Panel previewPanel8;
        private System.Windows.Forms.TableLayoutPanel previewPanel8Layout;
        private System.Windows.Forms.TableLayoutPanel closeButton7Layout;
        private SyvoMex.PocketControls.PaButton.PaStyleButton closeButton7;
        private System.Windows.Forms.TableLayoutPanel totalPPT9Layout;
        private System.Windows.Forms.Panel previewPanel9;
        private System.Windows.Forms.TableLayoutPanel previewPanel9Layout;
        private System.Windows.Forms.TableLayoutPanel hintPanel9Layout;
        private System.Windows.Forms.TableLayoutPanel totalPPT10Layout;
        private System.Windows.Forms.PictureBox pic11;
        private System.Windows.Forms.TableLayoutPanel totalPPT101Layout;
        private ButtonControls2.StatefulButton preButton10;
        private System.Windows.Forms.TableLayoutPanel totalPPT11Layout;
        private System.Windows.Forms.Panel previewPanel11;
        private System.Windows.Forms.TableLayoutPanel previewPanel11Layout;
        private System.Windows.Forms.TableLayoutPanel closeButton11Layout;
        private SyvoMex.PocketControls.PaButton.PaStyleButton closeButton11;
        private System.Windows.Forms.TableLayoutPanel totalPPT12Layout;
        private System.Windows.Forms.PictureBox picFinal;
        private System.Windows.Forms.TableLayoutPanel totalPPT121Layout;
        private ButtonControls2.StatefulButton linkButton;
        private System.Windows.Forms.TableLayoutPanel restartLayout;
        private ButtonControls2.StatefulButton restartButton;
        private System.Windows.Forms.TableLayoutPanel toPPT4Layout;
        private System.Windows.Forms.PictureBox pic42;
        private System.Windows.Forms.TableLayoutPanel stPPT7Layout;
        private System.Windows.Forms.PictureBox pic71;
        private System.Windows.Forms.PictureBox pic72;
        private System.Windows.Forms.TableLayoutPanel stPPT71Layout;
        private System.Windows.Forms.PictureBox pic73;
        private System.Windows.Forms.PictureBox pic8;
        private System.Windows.Forms.TableLayoutPanel toPPT7Layout;
        private System.Windows.Forms.TableLayoutPanel stPPT81Layout;
        private System.Windows.Forms.PictureBox pic81;
        private System.Windows.Forms.PictureBox pic82;
        private System.Windows.Forms.TableLayoutPanel ndPPT9Layout;
        private System.Windows.Forms.PictureBox pic101;
        private System.Windows.Forms.PictureBox pic102;
        private System.Windows.Forms.PictureBox pic91;
        private System.Windows.Forms.TableLayoutPanel totalPPT91Layout;
        private ButtonControls2.StatefulButton preButton8;
        private System.Windows.Forms.TableLayoutPanel stPPT111Layout;
        private System.Windows.Forms.PictureBox pic111;
        private System.Windows.Forms.PictureBox pic112;
        
        
        
        #region 창 만들기
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SlideOverlayForm()
        {
            InitializeComponent();
			tabPPT.ShowItems = false;
            recorderForm = new PowerPointRecorder.AnimationRecorderForm();
            AttachTimerHandlers();
        }
        #endregion

        #region 창 위치 설정
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            recorderForm.StartPosition = FormStartPosition.Manual;
            if (PositionBesideSlide(recorderForm) == false)
            {
                recorderForm.Left = this.Left + global::Layout.GeometryHelper.ScaleIntToDpi(716);
                recorderForm.Top = this.Top + global::Layout.GeometryHelper.ScaleIntToDpi(297);
            }
            recorderForm.Opacity = 0;
            recorderForm.RestoreWindow();
            recorderForm.HideWindow();
            recorderForm.Opacity = 1;
        }
        #endregion
        #region 메모창 닫기
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            recorderForm.Close();
            base.OnClosing(e);
        }
        #endregion

        #region 타이머, 단계 이동
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AttachTimerHandlers()
        {
            selectionTimer.Tick += new System.EventHandler(SelectionTimer_Tick);
            editTimer.Tick += new System.EventHandler(EditTimer_Tick);
            effectTimer.Tick += new System.EventHandler(EffectTimer_Tick);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EffectTimer_Tick(object sender, EventArgs e)
        {
            if (recorderForm.EffectCount() >= 3)
            {
                this.Visible = true;
                Thread.Sleep(50);
                Application.DoEvents();

                Bitmap bitmap2 = new Bitmap(recorderForm.Size.Width, recorderForm.Size.Height);
                recorderForm.DrawToBitmap(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));

                effectTimer.Enabled = false;

                effectPanel.BackgroundImage = bitmap2;
                this.BringToFront();
                this.Select();
                this.Focus();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditTimer_Tick(object sender, EventArgs e)
        {
            if (recorderForm.EditCount() >= 1)
            {
                Bitmap bitmap2 = new Bitmap(recorderForm.Size.Width, recorderForm.Size.Height);
                recorderForm.DrawToBitmap(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));

                editTimer.Enabled = false;
                previewPanel11.BackgroundImage = bitmap2;
                this.Visible = true;

                this.BringToFront();
                this.Select();
                this.Focus();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectionTimer_Tick(object sender, EventArgs e)
        {
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                selectionTimer.Enabled = false;
                this.Visible = true;
                this.BringToFront();
                this.Select();
                this.Focus();
            }
            if (waitTicks <= 0)
            {
                selectionTimer.Enabled = false;
                ShowStep(tabPPT.SelectedIndex - 1);
                this.Visible = true;
            }
            else
            {
                waitTicks--;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowStep(int idx)
        {
            tabPPT.SelectedIndex = idx;
            if (tabPPT.SelectedTab == taPPT4)
            {
                this.Visible = false;
                PowerPointTools2.PowerPointHelpers.ClearSelection();
                waitTicks = 100;
                selectionTimer.Enabled = true;
            }
            else if (tabPPT.SelectedTab == taPPT6)
            {
                this.Visible = false;
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                {
                    recorderForm.StartFromExternal();
                }
                effectTimer.Enabled = true;
            }
            else if (tabPPT.SelectedTab == taPPT7)
            {
                recorderForm.StopExternal(false);
                Bitmap bitmap2 = new Bitmap(recorderForm.Size.Width, recorderForm.Size.Height);
                recorderForm.DrawToBitmap(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                previewPanel7.BackgroundImage = bitmap2;
                previewPanel8.BackgroundImage = bitmap2;
            }
            else if (tabPPT.SelectedTab == taPPT8)
            {
                recorderForm.ContinueExternal();
                Bitmap bitmap2 = new Bitmap(recorderForm.Size.Width, recorderForm.Size.Height);
                recorderForm.DrawToBitmap(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                previewPanel9.BackgroundImage = bitmap2;
            }
            else if (tabPPT.SelectedTab == taPPT11)
            {
                this.Visible = false;
                editTimer.Enabled = true;
            }
            else if (tabPPT.SelectedTab == taPPT12)
            {
                recorderForm.StopExternal(false);
            }
        }
        #endregion

        #region 메모창 배치 조정
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool PositionBesideSlide(Control control)
        {
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.Shape pShape = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange()[1];
                if (pShape != null)
                {
                    int offsetX = 8;
                    int offsetY = 0;
                    if (pShape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        offsetX *= 2;
                        offsetY -= 4;
                    }
                    Rectangle windowBounds = PowerPointTools2.PowerPointHelpers.GetApplicationWindowBounds();
                    Rectangle screenBounds = PowerPointTools2.PowerPointHelpers.GetAllScreensBounds();
                    int shapeLeft = PowerPointTools2.PowerPointHelpers.ConvertPointsToPixelX(pShape.Left);
                    int shapeTop = PowerPointTools2.PowerPointHelpers.ConvertPointsToPixelY(pShape.Top);
                    int shapeRight = PowerPointTools2.PowerPointHelpers.ConvertPointsToPixelX((pShape.Left + pShape.Width));
                    int shapeBottom = PowerPointTools2.PowerPointHelpers.ConvertPointsToPixelY((pShape.Top + pShape.Height));
                    if ((((shapeLeft >= windowBounds.Right) || (shapeTop >= windowBounds.Bottom)) || (shapeRight <= screenBounds.Left)) || (shapeBottom <= 0))
                    {
                        return false;
                    }
                    int X = shapeRight + offsetX;
                    int Y = shapeTop + offsetY;
                    if ((shapeRight + control.Width) + offsetX > windowBounds.Right)
                    {
                        if ((shapeRight + control.Width) <= windowBounds.Right)
                        {
                            X = windowBounds.Right - control.Width;
                        }
                        else
                        {
                            X = shapeLeft - control.Width - offsetX;
                        }
                    }
                    else
                    {
                        X = shapeRight + offsetX;
                    }
                    if ((shapeTop + control.Height) > windowBounds.Bottom)
                    {
                        Y = windowBounds.Bottom - control.Height;
                    }
                    control.Location = new Point(X, Y);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 창 스타일
        protected override CreateParams CreateParams
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= 131072;
                return createParams;
            }
        }

        protected override bool ShowWithoutActivation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
        #endregion

        #region 버튼 이벤트
        #region 다음버튼 빈페이지(진행버튼) 다음 ppt로 가기(끝버튼)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NextButton_Click(object sender, EventArgs e)
        {
            int idx = tabPPT.SelectedIndex;
            if (idx == -1)
            {
                idx = 0;
            }
            if (tabPPT.SelectedTab == taPPT7)
            {
                recorderForm.ShowPreview();
            }
            else if (tabPPT.SelectedTab == taPPT11)
            {
                recorderForm.StopExternal(false);
                recorderForm.ShowPreview();
            }
            else if (tabPPT.SelectedTab == taPPT12)
            {
                recorderForm.Close();
                this.Close();
            }
            if ((idx + 1) < tabPPT.TabCount)
            {
                ShowStep(idx + 1);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RestartButton_Click(object sender, EventArgs e)
        {
            recorderForm.FinishExternal();
            ShowStep(0);
        }
        #endregion

        #region ted 종료 버튼
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseButton_Click(object sender, EventArgs e)
        {
            recorderForm.Close();
            this.Close();
        }
        #endregion
        #endregion

        #region 창 전체 삭제
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 버튼 배치
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideOverlayForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabPPT = new StyledTabControls.StyledTabControl();
            this.taPPT1 = new System.Windows.Forms.TabPage();
            this.totalPPTLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.totalPPT1Layout = new System.Windows.Forms.TableLayoutPanel();
            this.nextButton = new ButtonControls2.StatefulButton();
            this.pageNumberLayout = new System.Windows.Forms.TableLayoutPanel();
            this.preButton1 = new ButtonControls2.StatefulButton();
            this.taPPT2 = new System.Windows.Forms.TabPage();
            this.totalPPT2Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.totalPPT21Layout = new System.Windows.Forms.TableLayoutPanel();
            this.preButton2 = new ButtonControls2.StatefulButton();
            this.taPPT3 = new System.Windows.Forms.TabPage();
            this.totalPPT3Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.totalPPT31Layout = new System.Windows.Forms.TableLayoutPanel();
            this.nextButton1 = new ButtonControls2.StatefulButton();
            this.taPPT4 = new System.Windows.Forms.TabPage();
            this.tmpa4Layout = new System.Windows.Forms.TableLayoutPanel();
            this.blackPanel = new System.Windows.Forms.Panel();
            this.blackPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.writeMemoButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.toPPT4Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic41 = new System.Windows.Forms.PictureBox();
            this.pic42 = new System.Windows.Forms.PictureBox();
            this.taPPT5 = new System.Windows.Forms.TabPage();
            this.totalPPT5Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic5 = new System.Windows.Forms.PictureBox();
            this.totalPPT51Layout = new System.Windows.Forms.TableLayoutPanel();
            this.preButton4 = new ButtonControls2.StatefulButton();
            this.taPPT6 = new System.Windows.Forms.TabPage();
            this.tmpa6Layout = new System.Windows.Forms.TableLayoutPanel();
            this.effectPanel = new System.Windows.Forms.Panel();
            this.effectPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton2Layout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton2 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.stPPT7Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic71 = new System.Windows.Forms.PictureBox();
            this.pic72 = new System.Windows.Forms.PictureBox();
            this.taPPT7 = new System.Windows.Forms.TabPage();
            this.totalPPT7Layout = new System.Windows.Forms.TableLayoutPanel();
            this.previewPanel7 = new System.Windows.Forms.Panel();
            this.previewPanel7Layout = new System.Windows.Forms.TableLayoutPanel();
            this.nextPanel7 = new System.Windows.Forms.Panel();
            this.toPPT7Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic8 = new System.Windows.Forms.PictureBox();
            this.stPPT71Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic73 = new System.Windows.Forms.PictureBox();
            this.taPPT8 = new System.Windows.Forms.TabPage();
            this.totalPPT8Layout = new System.Windows.Forms.TableLayoutPanel();
            this.stPPT81Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic81 = new System.Windows.Forms.PictureBox();
            this.pic82 = new System.Windows.Forms.PictureBox();
            this.previewPanel8 = new System.Windows.Forms.Panel();
            this.previewPanel8Layout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton7Layout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton7 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.taPPT9 = new System.Windows.Forms.TabPage();
            this.totalPPT9Layout = new System.Windows.Forms.TableLayoutPanel();
            this.previewPanel9 = new System.Windows.Forms.Panel();
            this.previewPanel9Layout = new System.Windows.Forms.TableLayoutPanel();
            this.hintPanel9Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic91 = new System.Windows.Forms.PictureBox();
            this.ndPPT9Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic101 = new System.Windows.Forms.PictureBox();
            this.pic102 = new System.Windows.Forms.PictureBox();
            this.totalPPT91Layout = new System.Windows.Forms.TableLayoutPanel();
            this.preButton8 = new ButtonControls2.StatefulButton();
            this.taPPT10 = new System.Windows.Forms.TabPage();
            this.totalPPT10Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic11 = new System.Windows.Forms.PictureBox();
            this.totalPPT101Layout = new System.Windows.Forms.TableLayoutPanel();
            this.preButton10 = new ButtonControls2.StatefulButton();
            this.taPPT11 = new System.Windows.Forms.TabPage();
            this.totalPPT11Layout = new System.Windows.Forms.TableLayoutPanel();
            this.stPPT111Layout = new System.Windows.Forms.TableLayoutPanel();
            this.pic111 = new System.Windows.Forms.PictureBox();
            this.pic112 = new System.Windows.Forms.PictureBox();
            this.previewPanel11 = new System.Windows.Forms.Panel();
            this.previewPanel11Layout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton11Layout = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton11 = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.taPPT12 = new System.Windows.Forms.TabPage();
            this.totalPPT12Layout = new System.Windows.Forms.TableLayoutPanel();
            this.picFinal = new System.Windows.Forms.PictureBox();
            this.totalPPT121Layout = new System.Windows.Forms.TableLayoutPanel();
            this.linkButton = new ButtonControls2.StatefulButton();
            this.restartLayout = new System.Windows.Forms.TableLayoutPanel();
            this.restartButton = new ButtonControls2.StatefulButton();
            this.selectionTimer = new System.Windows.Forms.Timer(this.components);
            this.effectTimer = new System.Windows.Forms.Timer(this.components);
            this.editTimer = new System.Windows.Forms.Timer(this.components);
            this.tabPPT.SuspendLayout();
            this.taPPT1.SuspendLayout();
            this.totalPPTLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.totalPPT1Layout.SuspendLayout();
            this.pageNumberLayout.SuspendLayout();
            this.taPPT2.SuspendLayout();
            this.totalPPT2Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            this.totalPPT21Layout.SuspendLayout();
            this.taPPT3.SuspendLayout();
            this.totalPPT3Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            this.totalPPT31Layout.SuspendLayout();
            this.taPPT4.SuspendLayout();
            this.tmpa4Layout.SuspendLayout();
            this.blackPanel.SuspendLayout();
            this.blackPanelLayout.SuspendLayout();
            this.toPPT4Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic42)).BeginInit();
            this.taPPT5.SuspendLayout();
            this.totalPPT5Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).BeginInit();
            this.totalPPT51Layout.SuspendLayout();
            this.taPPT6.SuspendLayout();
            this.tmpa6Layout.SuspendLayout();
            this.effectPanel.SuspendLayout();
            this.effectPanelLayout.SuspendLayout();
            this.closeButton2Layout.SuspendLayout();
            this.stPPT7Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic71)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic72)).BeginInit();
            this.taPPT7.SuspendLayout();
            this.totalPPT7Layout.SuspendLayout();
            this.previewPanel7.SuspendLayout();
            this.previewPanel7Layout.SuspendLayout();
            this.toPPT7Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic8)).BeginInit();
            this.stPPT71Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic73)).BeginInit();
            this.taPPT8.SuspendLayout();
            this.totalPPT8Layout.SuspendLayout();
            this.stPPT81Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic81)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic82)).BeginInit();
            this.previewPanel8.SuspendLayout();
            this.previewPanel8Layout.SuspendLayout();
            this.closeButton7Layout.SuspendLayout();
            this.taPPT9.SuspendLayout();
            this.totalPPT9Layout.SuspendLayout();
            this.previewPanel9.SuspendLayout();
            this.previewPanel9Layout.SuspendLayout();
            this.hintPanel9Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic91)).BeginInit();
            this.ndPPT9Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic101)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic102)).BeginInit();
            this.totalPPT91Layout.SuspendLayout();
            this.taPPT10.SuspendLayout();
            this.totalPPT10Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic11)).BeginInit();
            this.totalPPT101Layout.SuspendLayout();
            this.taPPT11.SuspendLayout();
            this.totalPPT11Layout.SuspendLayout();
            this.stPPT111Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic111)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic112)).BeginInit();
            this.previewPanel11.SuspendLayout();
            this.previewPanel11Layout.SuspendLayout();
            this.closeButton11Layout.SuspendLayout();
            this.taPPT12.SuspendLayout();
            this.totalPPT12Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFinal)).BeginInit();
            this.totalPPT121Layout.SuspendLayout();
            this.restartLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPPT
            // 
            this.tabPPT.AutoAdjustWidth = true;
            this.tabPPT.Controls.Add(this.taPPT1);
            this.tabPPT.Controls.Add(this.taPPT2);
            this.tabPPT.Controls.Add(this.taPPT3);
            this.tabPPT.Controls.Add(this.taPPT4);
            this.tabPPT.Controls.Add(this.taPPT5);
            this.tabPPT.Controls.Add(this.taPPT6);
            this.tabPPT.Controls.Add(this.taPPT7);
            this.tabPPT.Controls.Add(this.taPPT8);
            this.tabPPT.Controls.Add(this.taPPT9);
            this.tabPPT.Controls.Add(this.taPPT10);
            this.tabPPT.Controls.Add(this.taPPT11);
            this.tabPPT.Controls.Add(this.taPPT12);
            this.tabPPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPPT.ItemSize = new System.Drawing.Size(126, 15);
            this.tabPPT.SetItemOffset(0);
            this.tabPPT.SetLeftPadding(0);
            this.tabPPT.Location = new System.Drawing.Point(0, 0);
            this.tabPPT.Margin = new System.Windows.Forms.Padding(0);
            this.tabPPT.MinItemWidth = 20;
            this.tabPPT.Name = "TabPPT";
            this.tabPPT.SelectedIndex = 0;
            this.tabPPT.SelectedTabFont = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPPT.ShowBorder = false;
            this.tabPPT.Size = new System.Drawing.Size(1000, 700);
            this.tabPPT.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabPPT.BottomBorderColor = System.Drawing.Color.Red;
            this.tabPPT.BottomBorderLeftMargin = 0;
            this.tabPPT.BottomBorderWidth = 0;
            this.tabPPT.BottomBorderRightMargin = 0;
            this.tabPPT.ItemsSelectable = false;
            this.tabPPT.ControlBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tabPPT.SeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tabPPT.TabIndex = 1;
            this.tabPPT.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tabPPT.SelectedItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tabPPT.SeparatorMargin = 1;
            this.tabPPT.ShowBottomBorder = false;
            this.tabPPT.ShowItems = true;
            this.tabPPT.ShowSelectionLine = false;
            this.tabPPT.SelectionLineColor = System.Drawing.Color.OrangeRed;
            this.tabPPT.ShowCenterLine = false;
            this.tabPPT.SeparatorWidth = 3F;
            this.tabPPT.TagBackColor = System.Drawing.Color.Black;
            this.tabPPT.TagSelectedBackColor = System.Drawing.Color.YellowGreen;
            this.tabPPT.TagSelectedTextColor = System.Drawing.Color.SaddleBrown;
            this.tabPPT.TagTextColor = System.Drawing.Color.White;
            this.tabPPT.TabPageLineLeftMargin = 30;
            this.tabPPT.TabPageLineRightMargin = 0;
            this.tabPPT.TabPageLineColor = System.Drawing.Color.Red;
            this.tabPPT.TabPageLineWidth = 0;
            this.tabPPT.TextSpacing = 6;
            this.tabPPT.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT1
            // 
            this.taPPT1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT1.Controls.Add(this.totalPPTLayout);
            this.taPPT1.Location = new System.Drawing.Point(4, 19);
            this.taPPT1.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT1.Name = "taPPT1";
            this.taPPT1.Size = new System.Drawing.Size(992, 677);
            this.taPPT1.TabIndex = 0;
            this.taPPT1.Text = "taPPT1";
            // 
            // totalPPTLayout
            // 
            this.totalPPTLayout.ColumnCount = 3;
            this.totalPPTLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPTLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 332F));
            this.totalPPTLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPTLayout.Controls.Add(this.pic1, 1, 1);
            this.totalPPTLayout.Controls.Add(this.totalPPT1Layout, 1, 3);
            this.totalPPTLayout.Controls.Add(this.pageNumberLayout, 1, 5);
            this.totalPPTLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPTLayout.Location = new System.Drawing.Point(0, 0);
            this.totalPPTLayout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPTLayout.Name = "TotalPPT";
            this.totalPPTLayout.RowCount = 7;
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.68139F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 257F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.totalPPTLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.31861F));
            this.totalPPTLayout.Size = new System.Drawing.Size(992, 677);
            this.totalPPTLayout.TabIndex = 1;
            // 
            // pic1
            // 
            this.pic1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic1.Image = global::App.Images.ImageResources2.LoadImage15();
            this.pic1.Location = new System.Drawing.Point(330, 145);
            this.pic1.Margin = new System.Windows.Forms.Padding(0);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(332, 257);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic1.TabIndex = 0;
            this.pic1.TabStop = false;
            // 
            // totalPPT1Layout
            // 
            this.totalPPT1Layout.ColumnCount = 3;
            this.totalPPT1Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT1Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT1Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT1Layout.Controls.Add(this.nextButton, 1, 0);
            this.totalPPT1Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT1Layout.Location = new System.Drawing.Point(330, 449);
            this.totalPPT1Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT1Layout.Name = "TotalPPT1";
            this.totalPPT1Layout.RowCount = 1;
            this.totalPPT1Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT1Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT1Layout.Size = new System.Drawing.Size(332, 59);
            this.totalPPT1Layout.TabIndex = 1;
            // 
            // nextButton
            // 
            this.nextButton.BackgroundImage = global::App.Images.ImageResources2.LoadImage14();
            this.nextButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextButton.DisabledImage = null;
            this.nextButton.HoverImage = global::App.Images.ImageResources2.LoadImage13();
            this.nextButton.NormalImage = global::App.Images.ImageResources2.LoadImage14();
            this.nextButton.PressedImage = global::App.Images.ImageResources2.LoadImage14();
            this.nextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton.DisabledBorderColor = System.Drawing.Color.White;
            this.nextButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.nextButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nextButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.nextButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextButton.ForeColor = System.Drawing.Color.Transparent;
            this.nextButton.HoverBorderColor = System.Drawing.Color.White;
            this.nextButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.nextButton.Location = new System.Drawing.Point(83, 0);
            this.nextButton.Margin = new System.Windows.Forms.Padding(0);
            this.nextButton.Name = "nExtBtnApp";
            this.nextButton.NormalBorderColor = System.Drawing.Color.White;
            this.nextButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.nextButton.PressedBorderColor = System.Drawing.Color.White;
            this.nextButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.nextButton.ShowBorder = false;
            this.nextButton.ShowBackColor = false;
            this.nextButton.Size = new System.Drawing.Size(166, 59);
            this.nextButton.TabIndex = 0;
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // pageNumberLayout
            // 
            this.pageNumberLayout.ColumnCount = 3;
            this.pageNumberLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pageNumberLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.pageNumberLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pageNumberLayout.Controls.Add(this.preButton1, 1, 0);
            this.pageNumberLayout.Location = new System.Drawing.Point(330, 531);
            this.pageNumberLayout.Margin = new System.Windows.Forms.Padding(0);
            this.pageNumberLayout.Name = "pageNumber";
            this.pageNumberLayout.RowCount = 1;
            this.pageNumberLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pageNumberLayout.Size = new System.Drawing.Size(332, 15);
            this.pageNumberLayout.TabIndex = 2;
            // 
            // preButton1
            // 
            this.preButton1.BackgroundImage = global::App.Images.ImageResources2.LoadImage04();
            this.preButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preButton1.DisabledImage = null;
            this.preButton1.HoverImage = global::App.Images.ImageResources2.LoadImage03();
            this.preButton1.NormalImage = global::App.Images.ImageResources2.LoadImage04();
            this.preButton1.PressedImage = global::App.Images.ImageResources2.LoadImage04();
            this.preButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preButton1.DisabledBorderColor = System.Drawing.Color.White;
            this.preButton1.DisabledBackColor = System.Drawing.Color.Transparent;
            this.preButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preButton1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.preButton1.FlatAppearance.BorderSize = 0;
            this.preButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.preButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.preButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preButton1.ForeColor = System.Drawing.Color.Transparent;
            this.preButton1.HoverBorderColor = System.Drawing.Color.White;
            this.preButton1.HoverBackColor = System.Drawing.Color.Transparent;
            this.preButton1.Location = new System.Drawing.Point(99, 0);
            this.preButton1.Margin = new System.Windows.Forms.Padding(0);
            this.preButton1.Name = "preBtnApp1";
            this.preButton1.NormalBorderColor = System.Drawing.Color.White;
            this.preButton1.NormalBackColor = System.Drawing.Color.Transparent;
            this.preButton1.PressedBorderColor = System.Drawing.Color.White;
            this.preButton1.PressedBackColor = System.Drawing.Color.Transparent;
            this.preButton1.ShowBorder = false;
            this.preButton1.ShowBackColor = false;
            this.preButton1.Size = new System.Drawing.Size(133, 15);
            this.preButton1.TabIndex = 0;
            this.preButton1.UseVisualStyleBackColor = true;
            this.preButton1.Visible = false;
            this.preButton1.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // taPPT2
            // 
            this.taPPT2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT2.Controls.Add(this.totalPPT2Layout);
            this.taPPT2.Location = new System.Drawing.Point(4, 19);
            this.taPPT2.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT2.Name = "taPPT2";
            this.taPPT2.Size = new System.Drawing.Size(992, 677);
            this.taPPT2.TabIndex = 7;
            this.taPPT2.Text = "taPPT2";
            // 
            // totalPPT2Layout
            // 
            this.totalPPT2Layout.ColumnCount = 3;
            this.totalPPT2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 583F));
            this.totalPPT2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT2Layout.Controls.Add(this.pic2, 1, 1);
            this.totalPPT2Layout.Controls.Add(this.totalPPT21Layout, 1, 3);
            this.totalPPT2Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT2Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT2Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT2Layout.Name = "TotalPPT2";
            this.totalPPT2Layout.RowCount = 5;
            this.totalPPT2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.64062F));
            this.totalPPT2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 589F));
            this.totalPPT2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.totalPPT2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.35938F));
            this.totalPPT2Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT2Layout.TabIndex = 0;
            // 
            // pic2
            // 
            this.pic2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic2.Image = ((System.Drawing.Image)(resources.GetObject("nDGoLQHMsgu.Image")));
            this.pic2.Location = new System.Drawing.Point(204, 2);
            this.pic2.Margin = new System.Windows.Forms.Padding(0);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(583, 589);
            this.pic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic2.TabIndex = 1;
            this.pic2.TabStop = false;
            // 
            // totalPPT21Layout
            // 
            this.totalPPT21Layout.ColumnCount = 3;
            this.totalPPT21Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT21Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT21Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT21Layout.Controls.Add(this.preButton2, 1, 0);
            this.totalPPT21Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT21Layout.Location = new System.Drawing.Point(204, 615);
            this.totalPPT21Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT21Layout.Name = "TotalPPT21";
            this.totalPPT21Layout.RowCount = 1;
            this.totalPPT21Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT21Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT21Layout.Size = new System.Drawing.Size(583, 59);
            this.totalPPT21Layout.TabIndex = 2;
            // 
            // preButton2
            // 
            this.preButton2.BackgroundImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preButton2.DisabledImage = null;
            this.preButton2.HoverImage = global::App.Images.ImageResources2.LoadImage07();
            this.preButton2.NormalImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton2.PressedImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preButton2.DisabledBorderColor = System.Drawing.Color.White;
            this.preButton2.DisabledBackColor = System.Drawing.Color.Transparent;
            this.preButton2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preButton2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.preButton2.FlatAppearance.BorderSize = 0;
            this.preButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.preButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.preButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preButton2.ForeColor = System.Drawing.Color.Transparent;
            this.preButton2.HoverBorderColor = System.Drawing.Color.White;
            this.preButton2.HoverBackColor = System.Drawing.Color.Transparent;
            this.preButton2.Location = new System.Drawing.Point(208, 0);
            this.preButton2.Margin = new System.Windows.Forms.Padding(0);
            this.preButton2.Name = "preBtnApp2";
            this.preButton2.NormalBorderColor = System.Drawing.Color.White;
            this.preButton2.NormalBackColor = System.Drawing.Color.Transparent;
            this.preButton2.PressedBorderColor = System.Drawing.Color.White;
            this.preButton2.PressedBackColor = System.Drawing.Color.Transparent;
            this.preButton2.ShowBorder = false;
            this.preButton2.ShowBackColor = false;
            this.preButton2.Size = new System.Drawing.Size(166, 59);
            this.preButton2.TabIndex = 3;
            this.preButton2.UseVisualStyleBackColor = true;
            this.preButton2.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT3
            // 
            this.taPPT3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT3.Controls.Add(this.totalPPT3Layout);
            this.taPPT3.Location = new System.Drawing.Point(4, 19);
            this.taPPT3.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT3.Name = "taPPT3";
            this.taPPT3.Size = new System.Drawing.Size(992, 677);
            this.taPPT3.TabIndex = 7;
            this.taPPT3.Text = "taPPT3";
            // 
            // totalPPT3Layout
            // 
            this.totalPPT3Layout.ColumnCount = 3;
            this.totalPPT3Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT3Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 371F));
            this.totalPPT3Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT3Layout.Controls.Add(this.pic3, 1, 1);
            this.totalPPT3Layout.Controls.Add(this.totalPPT31Layout, 1, 3);
            this.totalPPT3Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT3Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT3Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT3Layout.Name = "TotalPPT3";
            this.totalPPT3Layout.RowCount = 5;
            this.totalPPT3Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.20838F));
            this.totalPPT3Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.totalPPT3Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.totalPPT3Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT3Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.79162F));
            this.totalPPT3Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT3Layout.TabIndex = 0;
            // 
            // pic3
            // 
            this.pic3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic3.Image = global::App.Images.ImageResources2.LoadImage17();
            this.pic3.Location = new System.Drawing.Point(310, 270);
            this.pic3.Margin = new System.Windows.Forms.Padding(0);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(371, 53);
            this.pic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic3.TabIndex = 3;
            this.pic3.TabStop = false;
            // 
            // totalPPT31Layout
            // 
            this.totalPPT31Layout.ColumnCount = 3;
            this.totalPPT31Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT31Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT31Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT31Layout.Controls.Add(this.nextButton1, 1, 0);
            this.totalPPT31Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT31Layout.Location = new System.Drawing.Point(310, 370);
            this.totalPPT31Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT31Layout.Name = "TotalPPT31";
            this.totalPPT31Layout.RowCount = 1;
            this.totalPPT31Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT31Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT31Layout.Size = new System.Drawing.Size(371, 59);
            this.totalPPT31Layout.TabIndex = 2;
            // 
            // nextButton1
            // 
            this.nextButton1.BackgroundImage = global::App.Images.ImageResources2.LoadImage10();
            this.nextButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextButton1.DisabledImage = null;
            this.nextButton1.HoverImage = global::App.Images.ImageResources2.LoadImage09();
            this.nextButton1.NormalImage = global::App.Images.ImageResources2.LoadImage10();
            this.nextButton1.PressedImage = global::App.Images.ImageResources2.LoadImage10();
            this.nextButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextButton1.DisabledBorderColor = System.Drawing.Color.White;
            this.nextButton1.DisabledBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nextButton1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.nextButton1.FlatAppearance.BorderSize = 0;
            this.nextButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextButton1.ForeColor = System.Drawing.Color.Transparent;
            this.nextButton1.HoverBorderColor = System.Drawing.Color.White;
            this.nextButton1.HoverBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.Location = new System.Drawing.Point(102, 0);
            this.nextButton1.Margin = new System.Windows.Forms.Padding(0);
            this.nextButton1.Name = "nExtBtnApp1";
            this.nextButton1.NormalBorderColor = System.Drawing.Color.White;
            this.nextButton1.NormalBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.PressedBorderColor = System.Drawing.Color.White;
            this.nextButton1.PressedBackColor = System.Drawing.Color.Transparent;
            this.nextButton1.ShowBorder = false;
            this.nextButton1.ShowBackColor = false;
            this.nextButton1.Size = new System.Drawing.Size(166, 59);
            this.nextButton1.TabIndex = 0;
            this.nextButton1.UseVisualStyleBackColor = true;
            this.nextButton1.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT4
            // 
            this.taPPT4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT4.Controls.Add(this.tmpa4Layout);
            this.taPPT4.Location = new System.Drawing.Point(4, 19);
            this.taPPT4.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT4.Name = "taPPT4";
            this.taPPT4.Size = new System.Drawing.Size(992, 677);
            this.taPPT4.TabIndex = 3;
            this.taPPT4.Text = "taPPT4";
            // 
            // tmpa4Layout
            // 
            this.tmpa4Layout.ColumnCount = 3;
            this.tmpa4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tmpa4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.tmpa4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tmpa4Layout.Controls.Add(this.blackPanel, 1, 1);
            this.tmpa4Layout.Controls.Add(this.toPPT4Layout, 1, 3);
            this.tmpa4Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tmpa4Layout.Location = new System.Drawing.Point(0, 0);
            this.tmpa4Layout.Margin = new System.Windows.Forms.Padding(0);
            this.tmpa4Layout.Name = "tmpa4";
            this.tmpa4Layout.RowCount = 5;
            this.tmpa4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tmpa4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.tmpa4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tmpa4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tmpa4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tmpa4Layout.Size = new System.Drawing.Size(992, 677);
            this.tmpa4Layout.TabIndex = 4;
            // 
            // blackPanel
            // 
            this.blackPanel.BackgroundImage = global::App.Images.ImageResources2.LoadImage18();
            this.blackPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.blackPanel.Controls.Add(this.blackPanelLayout);
            this.blackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blackPanel.Location = new System.Drawing.Point(204, 46);
            this.blackPanel.Margin = new System.Windows.Forms.Padding(0);
            this.blackPanel.Name = "blackPanel";
            this.blackPanel.Size = new System.Drawing.Size(584, 425);
            this.blackPanel.TabIndex = 5;
            // 
            // blackPanelLayout
            // 
            this.blackPanelLayout.BackColor = System.Drawing.Color.Transparent;
            this.blackPanelLayout.ColumnCount = 3;
            this.blackPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.blackPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.blackPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.blackPanelLayout.Controls.Add(this.writeMemoButton, 1, 1);
            this.blackPanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blackPanelLayout.Location = new System.Drawing.Point(0, 0);
            this.blackPanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.blackPanelLayout.Name = "bp_pointMng";
            this.blackPanelLayout.RowCount = 3;
            this.blackPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 321F));
            this.blackPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.blackPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.blackPanelLayout.Size = new System.Drawing.Size(584, 425);
            this.blackPanelLayout.TabIndex = 0;
            // 
            // writeMemoButton
            // 
            this.writeMemoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.writeMemoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.writeMemoButton.Location = new System.Drawing.Point(250, 321);
            this.writeMemoButton.Margin = new System.Windows.Forms.Padding(0);
            this.writeMemoButton.Name = "write_Memo";
            this.writeMemoButton.Size = new System.Drawing.Size(84, 30);
            this.writeMemoButton.TabIndex = 3;
            this.writeMemoButton.Text = "필기하기";
            this.writeMemoButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // toPPT4Layout
            // 
            this.toPPT4Layout.ColumnCount = 3;
            this.toPPT4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.toPPT4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.toPPT4Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.toPPT4Layout.Controls.Add(this.pic41, 1, 0);
            this.toPPT4Layout.Controls.Add(this.pic42, 0, 2);
            this.toPPT4Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toPPT4Layout.Location = new System.Drawing.Point(204, 486);
            this.toPPT4Layout.Margin = new System.Windows.Forms.Padding(0);
            this.toPPT4Layout.Name = "toPPT4";
            this.toPPT4Layout.RowCount = 4;
            this.toPPT4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.toPPT4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.toPPT4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.toPPT4Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toPPT4Layout.Size = new System.Drawing.Size(584, 160);
            this.toPPT4Layout.TabIndex = 7;
            // 
            // pic41
            // 
            this.pic41.Image = global::App.Images.ImageResources2.LoadImage01();
            this.pic41.Location = new System.Drawing.Point(231, 0);
            this.pic41.Margin = new System.Windows.Forms.Padding(0);
            this.pic41.Name = "pic41";
            this.pic41.Size = new System.Drawing.Size(70, 51);
            this.pic41.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic41.TabIndex = 6;
            this.pic41.TabStop = false;
            // 
            // pic42
            // 
            this.toPPT4Layout.SetColumnSpan(this.pic42, 3);
            this.pic42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic42.Image = global::App.Images.ImageResources2.LoadImage20();
            this.pic42.Location = new System.Drawing.Point(0, 69);
            this.pic42.Margin = new System.Windows.Forms.Padding(0);
            this.pic42.Name = "pic42";
            this.pic42.Size = new System.Drawing.Size(584, 52);
            this.pic42.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic42.TabIndex = 7;
            this.pic42.TabStop = false;
            // 
            // taPPT5
            // 
            this.taPPT5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT5.Controls.Add(this.totalPPT5Layout);
            this.taPPT5.Location = new System.Drawing.Point(4, 19);
            this.taPPT5.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT5.Name = "taPPT5";
            this.taPPT5.Size = new System.Drawing.Size(992, 677);
            this.taPPT5.TabIndex = 4;
            this.taPPT5.Text = "taPPT5";
            // 
            // totalPPT5Layout
            // 
            this.totalPPT5Layout.ColumnCount = 3;
            this.totalPPT5Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT5Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.totalPPT5Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT5Layout.Controls.Add(this.pic5, 1, 1);
            this.totalPPT5Layout.Controls.Add(this.totalPPT51Layout, 1, 3);
            this.totalPPT5Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT5Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT5Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT5Layout.Name = "TotalPPT5";
            this.totalPPT5Layout.RowCount = 5;
            this.totalPPT5Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.20838F));
            this.totalPPT5Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.totalPPT5Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.totalPPT5Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT5Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.79162F));
            this.totalPPT5Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT5Layout.TabIndex = 1;
            // 
            // pic5
            // 
            this.pic5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic5.Image = global::App.Images.ImageResources2.LoadImage21();
            this.pic5.Location = new System.Drawing.Point(373, 270);
            this.pic5.Margin = new System.Windows.Forms.Padding(0);
            this.pic5.Name = "pic5";
            this.pic5.Size = new System.Drawing.Size(245, 53);
            this.pic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic5.TabIndex = 3;
            this.pic5.TabStop = false;
            // 
            // totalPPT51Layout
            // 
            this.totalPPT51Layout.ColumnCount = 3;
            this.totalPPT51Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT51Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT51Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT51Layout.Controls.Add(this.preButton4, 1, 0);
            this.totalPPT51Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT51Layout.Location = new System.Drawing.Point(373, 370);
            this.totalPPT51Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT51Layout.Name = "TotalPPT51";
            this.totalPPT51Layout.RowCount = 1;
            this.totalPPT51Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT51Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT51Layout.Size = new System.Drawing.Size(245, 59);
            this.totalPPT51Layout.TabIndex = 2;
            // 
            // preButton4
            // 
            this.preButton4.BackgroundImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preButton4.DisabledImage = null;
            this.preButton4.HoverImage = global::App.Images.ImageResources2.LoadImage09();
            this.preButton4.NormalImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton4.PressedImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preButton4.DisabledBorderColor = System.Drawing.Color.White;
            this.preButton4.DisabledBackColor = System.Drawing.Color.Transparent;
            this.preButton4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preButton4.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.preButton4.FlatAppearance.BorderSize = 0;
            this.preButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.preButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.preButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preButton4.ForeColor = System.Drawing.Color.Transparent;
            this.preButton4.HoverBorderColor = System.Drawing.Color.White;
            this.preButton4.HoverBackColor = System.Drawing.Color.Transparent;
            this.preButton4.Location = new System.Drawing.Point(39, 0);
            this.preButton4.Margin = new System.Windows.Forms.Padding(0);
            this.preButton4.Name = "preBtnApp4";
            this.preButton4.NormalBorderColor = System.Drawing.Color.White;
            this.preButton4.NormalBackColor = System.Drawing.Color.Transparent;
            this.preButton4.PressedBorderColor = System.Drawing.Color.White;
            this.preButton4.PressedBackColor = System.Drawing.Color.Transparent;
            this.preButton4.ShowBorder = false;
            this.preButton4.ShowBackColor = false;
            this.preButton4.Size = new System.Drawing.Size(166, 59);
            this.preButton4.TabIndex = 0;
            this.preButton4.UseVisualStyleBackColor = true;
            this.preButton4.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT6
            // 
            this.taPPT6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT6.Controls.Add(this.tmpa6Layout);
            this.taPPT6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT6.Location = new System.Drawing.Point(4, 19);
            this.taPPT6.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT6.Name = "taPPT6";
            this.taPPT6.Size = new System.Drawing.Size(992, 677);
            this.taPPT6.TabIndex = 2;
            this.taPPT6.Text = "taPPT6";
            // 
            // tmpa6Layout
            // 
            this.tmpa6Layout.ColumnCount = 3;
            this.tmpa6Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tmpa6Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.tmpa6Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tmpa6Layout.Controls.Add(this.effectPanel, 1, 1);
            this.tmpa6Layout.Controls.Add(this.stPPT7Layout, 1, 3);
            this.tmpa6Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tmpa6Layout.Location = new System.Drawing.Point(0, 0);
            this.tmpa6Layout.Margin = new System.Windows.Forms.Padding(0);
            this.tmpa6Layout.Name = "tmpa6";
            this.tmpa6Layout.RowCount = 5;
            this.tmpa6Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tmpa6Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.tmpa6Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tmpa6Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tmpa6Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tmpa6Layout.Size = new System.Drawing.Size(992, 677);
            this.tmpa6Layout.TabIndex = 5;
            // 
            // effectPanel
            // 
            this.effectPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.effectPanel.Controls.Add(this.effectPanelLayout);
            this.effectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectPanel.Location = new System.Drawing.Point(206, 48);
            this.effectPanel.Margin = new System.Windows.Forms.Padding(2);
            this.effectPanel.Name = "bp_pointMng";
            this.effectPanel.Size = new System.Drawing.Size(580, 421);
            this.effectPanel.TabIndex = 5;
            // 
            // effectPanelLayout
            // 
            this.effectPanelLayout.BackColor = System.Drawing.Color.Transparent;
            this.effectPanelLayout.ColumnCount = 3;
            this.effectPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.effectPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 566F));
            this.effectPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.effectPanelLayout.Controls.Add(this.closeButton2Layout, 1, 3);
            this.effectPanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectPanelLayout.Location = new System.Drawing.Point(0, 0);
            this.effectPanelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.effectPanelLayout.Name = "Panel3";
            this.effectPanelLayout.RowCount = 5;
            this.effectPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.effectPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
            this.effectPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.effectPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.effectPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.effectPanelLayout.Size = new System.Drawing.Size(580, 421);
            this.effectPanelLayout.TabIndex = 0;
            // 
            // closeButton2Layout
            // 
            this.closeButton2Layout.ColumnCount = 3;
            this.closeButton2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 382F));
            this.closeButton2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.closeButton2Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton2Layout.Controls.Add(this.closeButton2, 1, 0);
            this.closeButton2Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton2Layout.Location = new System.Drawing.Point(7, 369);
            this.closeButton2Layout.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton2Layout.Name = "Panel2";
            this.closeButton2Layout.RowCount = 1;
            this.closeButton2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton2Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.closeButton2Layout.Size = new System.Drawing.Size(566, 30);
            this.closeButton2Layout.TabIndex = 0;
            // 
            // closeButton2
            // 
            this.closeButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton2.Location = new System.Drawing.Point(382, 0);
            this.closeButton2.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton2.Name = "closeBtn2";
            this.closeButton2.Size = new System.Drawing.Size(84, 30);
            this.closeButton2.TabIndex = 3;
            this.closeButton2.Text = "닫기";
            this.closeButton2.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // stPPT7Layout
            // 
            this.stPPT7Layout.ColumnCount = 3;
            this.stPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.stPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.stPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.stPPT7Layout.Controls.Add(this.pic71, 1, 0);
            this.stPPT7Layout.Controls.Add(this.pic72, 0, 2);
            this.stPPT7Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stPPT7Layout.Location = new System.Drawing.Point(204, 486);
            this.stPPT7Layout.Margin = new System.Windows.Forms.Padding(0);
            this.stPPT7Layout.Name = "stPPT7";
            this.stPPT7Layout.RowCount = 4;
            this.stPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.stPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.stPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.stPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.stPPT7Layout.Size = new System.Drawing.Size(584, 160);
            this.stPPT7Layout.TabIndex = 8;
            // 
            // pic71
            // 
            this.pic71.Image = global::App.Images.ImageResources2.LoadImage01();
            this.pic71.Location = new System.Drawing.Point(359, 0);
            this.pic71.Margin = new System.Windows.Forms.Padding(0);
            this.pic71.Name = "pic71";
            this.pic71.Size = new System.Drawing.Size(70, 51);
            this.pic71.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic71.TabIndex = 6;
            this.pic71.TabStop = false;
            // 
            // pic72
            // 
            this.stPPT7Layout.SetColumnSpan(this.pic72, 3);
            this.pic72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic72.Image = global::App.Images.ImageResources2.LoadImage22();
            this.pic72.Location = new System.Drawing.Point(0, 69);
            this.pic72.Margin = new System.Windows.Forms.Padding(0);
            this.pic72.Name = "pic72";
            this.pic72.Size = new System.Drawing.Size(584, 52);
            this.pic72.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic72.TabIndex = 7;
            this.pic72.TabStop = false;
            // 
            // taPPT7
            // 
            this.taPPT7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT7.Controls.Add(this.totalPPT7Layout);
            this.taPPT7.Location = new System.Drawing.Point(4, 19);
            this.taPPT7.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT7.Name = "taPPT7";
            this.taPPT7.Size = new System.Drawing.Size(992, 677);
            this.taPPT7.TabIndex = 8;
            this.taPPT7.Text = "taPPT7";
            // 
            // totalPPT7Layout
            // 
            this.totalPPT7Layout.ColumnCount = 3;
            this.totalPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.totalPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT7Layout.Controls.Add(this.previewPanel7, 1, 1);
            this.totalPPT7Layout.Controls.Add(this.stPPT71Layout, 1, 3);
            this.totalPPT7Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT7Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT7Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT7Layout.Name = "TotalPPT7";
            this.totalPPT7Layout.RowCount = 5;
            this.totalPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.totalPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.totalPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.totalPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.totalPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.totalPPT7Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT7Layout.TabIndex = 6;
            // 
            // previewPanel7
            // 
            this.previewPanel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previewPanel7.Controls.Add(this.previewPanel7Layout);
            this.previewPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel7.Location = new System.Drawing.Point(206, 48);
            this.previewPanel7.Margin = new System.Windows.Forms.Padding(2);
            this.previewPanel7.Name = "bp_pointMng";
            this.previewPanel7.Size = new System.Drawing.Size(580, 421);
            this.previewPanel7.TabIndex = 5;
            // 
            // previewPanel7Layout
            // 
            this.previewPanel7Layout.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel7Layout.ColumnCount = 3;
            this.previewPanel7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.previewPanel7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel7Layout.Controls.Add(this.nextPanel7, 1, 1);
            this.previewPanel7Layout.Controls.Add(this.toPPT7Layout, 2, 0);
            this.previewPanel7Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel7Layout.Location = new System.Drawing.Point(0, 0);
            this.previewPanel7Layout.Margin = new System.Windows.Forms.Padding(0);
            this.previewPanel7Layout.Name = "Panel2";
            this.previewPanel7Layout.RowCount = 3;
            this.previewPanel7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.previewPanel7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.previewPanel7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.previewPanel7Layout.Size = new System.Drawing.Size(580, 421);
            this.previewPanel7Layout.TabIndex = 1;
            // 
            // nextPanel7
            // 
            this.nextPanel7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nextPanel7.Location = new System.Drawing.Point(250, 144);
            this.nextPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.nextPanel7.Name = "nextBtnApp7";
            this.nextPanel7.Size = new System.Drawing.Size(80, 100);
            this.nextPanel7.TabIndex = 0;
            this.nextPanel7.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // toPPT7Layout
            // 
            this.toPPT7Layout.ColumnCount = 3;
            this.toPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.toPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.toPPT7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toPPT7Layout.Controls.Add(this.pic8, 1, 1);
            this.toPPT7Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toPPT7Layout.Location = new System.Drawing.Point(330, 0);
            this.toPPT7Layout.Margin = new System.Windows.Forms.Padding(0);
            this.toPPT7Layout.Name = "toPPT7";
            this.toPPT7Layout.RowCount = 3;
            this.previewPanel7Layout.SetRowSpan(this.toPPT7Layout, 2);
            this.toPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.toPPT7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.toPPT7Layout.Size = new System.Drawing.Size(250, 244);
            this.toPPT7Layout.TabIndex = 1;
            // 
            // pic8
            // 
            this.pic8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic8.Image = global::App.Images.ImageResources2.LoadImage02();
            this.pic8.Location = new System.Drawing.Point(1, 112);
            this.pic8.Margin = new System.Windows.Forms.Padding(0);
            this.pic8.Name = "pic8";
            this.pic8.Size = new System.Drawing.Size(83, 32);
            this.pic8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic8.TabIndex = 7;
            this.pic8.TabStop = false;
            // 
            // stPPT71Layout
            // 
            this.stPPT71Layout.ColumnCount = 3;
            this.stPPT71Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.stPPT71Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.stPPT71Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.stPPT71Layout.Controls.Add(this.pic73, 0, 2);
            this.stPPT71Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stPPT71Layout.Location = new System.Drawing.Point(204, 486);
            this.stPPT71Layout.Margin = new System.Windows.Forms.Padding(0);
            this.stPPT71Layout.Name = "stPPT71";
            this.stPPT71Layout.RowCount = 4;
            this.stPPT71Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.stPPT71Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.stPPT71Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.stPPT71Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.stPPT71Layout.Size = new System.Drawing.Size(584, 160);
            this.stPPT71Layout.TabIndex = 9;
            // 
            // pic73
            // 
            this.stPPT71Layout.SetColumnSpan(this.pic73, 3);
            this.pic73.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic73.Image = global::App.Images.ImageResources2.LoadImage23();
            this.pic73.Location = new System.Drawing.Point(0, 25);
            this.pic73.Margin = new System.Windows.Forms.Padding(0);
            this.pic73.Name = "pic72";
            this.pic73.Size = new System.Drawing.Size(584, 52);
            this.pic73.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic73.TabIndex = 7;
            this.pic73.TabStop = false;
            // 
            // taPPT8
            // 
            this.taPPT8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT8.Controls.Add(this.totalPPT8Layout);
            this.taPPT8.Location = new System.Drawing.Point(4, 19);
            this.taPPT8.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT8.Name = "taPPT8";
            this.taPPT8.Size = new System.Drawing.Size(992, 677);
            this.taPPT8.TabIndex = 5;
            this.taPPT8.Text = "taPPT8";
            // 
            // totalPPT8Layout
            // 
            this.totalPPT8Layout.ColumnCount = 3;
            this.totalPPT8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.totalPPT8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT8Layout.Controls.Add(this.stPPT81Layout, 1, 3);
            this.totalPPT8Layout.Controls.Add(this.previewPanel8, 1, 1);
            this.totalPPT8Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT8Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT8Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT8Layout.Name = "TotalPPT8";
            this.totalPPT8Layout.RowCount = 5;
            this.totalPPT8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.totalPPT8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.totalPPT8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.totalPPT8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.totalPPT8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.totalPPT8Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT8Layout.TabIndex = 6;
            // 
            // stPPT81Layout
            // 
            this.stPPT81Layout.ColumnCount = 3;
            this.stPPT81Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.stPPT81Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.stPPT81Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.stPPT81Layout.Controls.Add(this.pic81, 1, 0);
            this.stPPT81Layout.Controls.Add(this.pic82, 0, 2);
            this.stPPT81Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stPPT81Layout.Location = new System.Drawing.Point(204, 486);
            this.stPPT81Layout.Margin = new System.Windows.Forms.Padding(0);
            this.stPPT81Layout.Name = "stPPT81";
            this.stPPT81Layout.RowCount = 4;
            this.stPPT81Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.stPPT81Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.stPPT81Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.stPPT81Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.stPPT81Layout.Size = new System.Drawing.Size(584, 160);
            this.stPPT81Layout.TabIndex = 9;
            // 
            // pic81
            // 
            this.pic81.Image = global::App.Images.ImageResources2.LoadImage01();
            this.pic81.Location = new System.Drawing.Point(359, 0);
            this.pic81.Margin = new System.Windows.Forms.Padding(0);
            this.pic81.Name = "pic81";
            this.pic81.Size = new System.Drawing.Size(70, 51);
            this.pic81.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic81.TabIndex = 6;
            this.pic81.TabStop = false;
            // 
            // pic82
            // 
            this.stPPT81Layout.SetColumnSpan(this.pic82, 3);
            this.pic82.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic82.Image = global::App.Images.ImageResources2.LoadImage24();
            this.pic82.Location = new System.Drawing.Point(0, 69);
            this.pic82.Margin = new System.Windows.Forms.Padding(0);
            this.pic82.Name = "pic82";
            this.pic82.Size = new System.Drawing.Size(584, 53);
            this.pic82.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic82.TabIndex = 7;
            this.pic82.TabStop = false;
            // 
            // previewPanel8
            // 
            this.previewPanel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previewPanel8.Controls.Add(this.previewPanel8Layout);
            this.previewPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel8.Location = new System.Drawing.Point(206, 48);
            this.previewPanel8.Margin = new System.Windows.Forms.Padding(2);
            this.previewPanel8.Name = "bp_pointMng";
            this.previewPanel8.Size = new System.Drawing.Size(580, 421);
            this.previewPanel8.TabIndex = 5;
            // 
            // previewPanel8Layout
            // 
            this.previewPanel8Layout.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel8Layout.ColumnCount = 3;
            this.previewPanel8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 566F));
            this.previewPanel8Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel8Layout.Controls.Add(this.closeButton7Layout, 1, 3);
            this.previewPanel8Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel8Layout.Location = new System.Drawing.Point(0, 0);
            this.previewPanel8Layout.Margin = new System.Windows.Forms.Padding(0);
            this.previewPanel8Layout.Name = "Panel3";
            this.previewPanel8Layout.RowCount = 5;
            this.previewPanel8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.previewPanel8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
            this.previewPanel8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.previewPanel8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.previewPanel8Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.previewPanel8Layout.Size = new System.Drawing.Size(580, 421);
            this.previewPanel8Layout.TabIndex = 0;
            // 
            // closeButton7Layout
            // 
            this.closeButton7Layout.ColumnCount = 3;
            this.closeButton7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 382F));
            this.closeButton7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.closeButton7Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton7Layout.Controls.Add(this.closeButton7, 1, 0);
            this.closeButton7Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton7Layout.Location = new System.Drawing.Point(7, 369);
            this.closeButton7Layout.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton7Layout.Name = "Panel2";
            this.closeButton7Layout.RowCount = 1;
            this.closeButton7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton7Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.closeButton7Layout.Size = new System.Drawing.Size(566, 30);
            this.closeButton7Layout.TabIndex = 0;
            // 
            // closeButton7
            // 
            this.closeButton7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton7.Location = new System.Drawing.Point(382, 0);
            this.closeButton7.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton7.Name = "closeBtn7";
            this.closeButton7.Size = new System.Drawing.Size(84, 30);
            this.closeButton7.TabIndex = 3;
            this.closeButton7.Text = "닫기";
            this.closeButton7.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT9
            // 
            this.taPPT9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT9.Controls.Add(this.totalPPT9Layout);
            this.taPPT9.Location = new System.Drawing.Point(4, 19);
            this.taPPT9.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT9.Name = "taPPT9";
            this.taPPT9.Size = new System.Drawing.Size(992, 677);
            this.taPPT9.TabIndex = 6;
            this.taPPT9.Text = "taPPT9";
            // 
            // totalPPT9Layout
            // 
            this.totalPPT9Layout.ColumnCount = 3;
            this.totalPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.totalPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT9Layout.Controls.Add(this.previewPanel9, 1, 1);
            this.totalPPT9Layout.Controls.Add(this.ndPPT9Layout, 0, 3);
            this.totalPPT9Layout.Controls.Add(this.totalPPT91Layout, 1, 5);
            this.totalPPT9Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT9Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT9Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT9Layout.Name = "TotalPPT9";
            this.totalPPT9Layout.RowCount = 7;
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.totalPPT9Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT9Layout.TabIndex = 7;
            // 
            // previewPanel9
            // 
            this.previewPanel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previewPanel9.Controls.Add(this.previewPanel9Layout);
            this.previewPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel9.Location = new System.Drawing.Point(206, 1);
            this.previewPanel9.Margin = new System.Windows.Forms.Padding(2);
            this.previewPanel9.Name = "bp_pointMng";
            this.previewPanel9.Size = new System.Drawing.Size(580, 421);
            this.previewPanel9.TabIndex = 5;
            // 
            // previewPanel9Layout
            // 
            this.previewPanel9Layout.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel9Layout.ColumnCount = 3;
            this.previewPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 566F));
            this.previewPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel9Layout.Controls.Add(this.hintPanel9Layout, 1, 2);
            this.previewPanel9Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel9Layout.Location = new System.Drawing.Point(0, 0);
            this.previewPanel9Layout.Margin = new System.Windows.Forms.Padding(0);
            this.previewPanel9Layout.Name = "Panel3";
            this.previewPanel9Layout.RowCount = 4;
            this.previewPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.previewPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
            this.previewPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.previewPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.previewPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.previewPanel9Layout.Size = new System.Drawing.Size(580, 421);
            this.previewPanel9Layout.TabIndex = 0;
            // 
            // hintPanel9Layout
            // 
            this.hintPanel9Layout.ColumnCount = 5;
            this.hintPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.hintPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.hintPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.hintPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.hintPanel9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.hintPanel9Layout.Controls.Add(this.pic91, 1, 0);
            this.hintPanel9Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hintPanel9Layout.Location = new System.Drawing.Point(7, 351);
            this.hintPanel9Layout.Margin = new System.Windows.Forms.Padding(0);
            this.hintPanel9Layout.Name = "Panel2";
            this.hintPanel9Layout.RowCount = 1;
            this.hintPanel9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.hintPanel9Layout.Size = new System.Drawing.Size(566, 58);
            this.hintPanel9Layout.TabIndex = 0;
            // 
            // pic91
            // 
            this.pic91.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic91.Image = global::App.Images.ImageResources2.LoadImage28();
            this.pic91.Location = new System.Drawing.Point(100, 0);
            this.pic91.Margin = new System.Windows.Forms.Padding(0);
            this.pic91.Name = "pic91";
            this.pic91.Size = new System.Drawing.Size(202, 58);
            this.pic91.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic91.TabIndex = 7;
            this.pic91.TabStop = false;
            // 
            // ndPPT9Layout
            // 
            this.ndPPT9Layout.ColumnCount = 3;
            this.totalPPT9Layout.SetColumnSpan(this.ndPPT9Layout, 3);
            this.ndPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ndPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ndPPT9Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ndPPT9Layout.Controls.Add(this.pic101, 1, 0);
            this.ndPPT9Layout.Controls.Add(this.pic102, 0, 2);
            this.ndPPT9Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndPPT9Layout.Location = new System.Drawing.Point(0, 439);
            this.ndPPT9Layout.Margin = new System.Windows.Forms.Padding(0);
            this.ndPPT9Layout.Name = "ndPPT9";
            this.ndPPT9Layout.RowCount = 4;
            this.ndPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.ndPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.ndPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.ndPPT9Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ndPPT9Layout.Size = new System.Drawing.Size(992, 160);
            this.ndPPT9Layout.TabIndex = 10;
            // 
            // pic101
            // 
            this.pic101.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic101.Image = global::App.Images.ImageResources2.LoadImage01();
            this.pic101.Location = new System.Drawing.Point(368, 0);
            this.pic101.Margin = new System.Windows.Forms.Padding(0);
            this.pic101.Name = "pic101";
            this.pic101.Size = new System.Drawing.Size(70, 51);
            this.pic101.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic101.TabIndex = 6;
            this.pic101.TabStop = false;
            // 
            // pic102
            // 
            this.ndPPT9Layout.SetColumnSpan(this.pic102, 3);
            this.pic102.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic102.Image = global::App.Images.ImageResources2.LoadImage25();
            this.pic102.Location = new System.Drawing.Point(0, 69);
            this.pic102.Margin = new System.Windows.Forms.Padding(0);
            this.pic102.Name = "pic102";
            this.pic102.Size = new System.Drawing.Size(992, 87);
            this.pic102.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic102.TabIndex = 7;
            this.pic102.TabStop = false;
            // 
            // totalPPT91Layout
            // 
            this.totalPPT91Layout.ColumnCount = 3;
            this.totalPPT91Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT91Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT91Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT91Layout.Controls.Add(this.preButton8, 1, 0);
            this.totalPPT91Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT91Layout.Location = new System.Drawing.Point(204, 619);
            this.totalPPT91Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT91Layout.Name = "TotalPPT91";
            this.totalPPT91Layout.RowCount = 1;
            this.totalPPT91Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT91Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT91Layout.Size = new System.Drawing.Size(584, 59);
            this.totalPPT91Layout.TabIndex = 11;
            // 
            // preButton8
            // 
            this.preButton8.BackgroundImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preButton8.DisabledImage = null;
            this.preButton8.HoverImage = global::App.Images.ImageResources2.LoadImage07();
            this.preButton8.NormalImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton8.PressedImage = global::App.Images.ImageResources2.LoadImage08();
            this.preButton8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preButton8.DisabledBorderColor = System.Drawing.Color.White;
            this.preButton8.DisabledBackColor = System.Drawing.Color.Transparent;
            this.preButton8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preButton8.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.preButton8.FlatAppearance.BorderSize = 0;
            this.preButton8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.preButton8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.preButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preButton8.ForeColor = System.Drawing.Color.Transparent;
            this.preButton8.HoverBorderColor = System.Drawing.Color.White;
            this.preButton8.HoverBackColor = System.Drawing.Color.Transparent;
            this.preButton8.Location = new System.Drawing.Point(209, 0);
            this.preButton8.Margin = new System.Windows.Forms.Padding(0);
            this.preButton8.Name = "preBtnApp8";
            this.preButton8.NormalBorderColor = System.Drawing.Color.White;
            this.preButton8.NormalBackColor = System.Drawing.Color.Transparent;
            this.preButton8.PressedBorderColor = System.Drawing.Color.White;
            this.preButton8.PressedBackColor = System.Drawing.Color.Transparent;
            this.preButton8.ShowBorder = false;
            this.preButton8.ShowBackColor = false;
            this.preButton8.Size = new System.Drawing.Size(166, 59);
            this.preButton8.TabIndex = 3;
            this.preButton8.UseVisualStyleBackColor = true;
            this.preButton8.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT10
            // 
            this.taPPT10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT10.Controls.Add(this.totalPPT10Layout);
            this.taPPT10.Location = new System.Drawing.Point(4, 19);
            this.taPPT10.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT10.Name = "taPPT10";
            this.taPPT10.Size = new System.Drawing.Size(992, 677);
            this.taPPT10.TabIndex = 6;
            this.taPPT10.Text = "taPPT10";
            // 
            // totalPPT10Layout
            // 
            this.totalPPT10Layout.ColumnCount = 3;
            this.totalPPT10Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT10Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.totalPPT10Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT10Layout.Controls.Add(this.pic11, 1, 1);
            this.totalPPT10Layout.Controls.Add(this.totalPPT101Layout, 1, 3);
            this.totalPPT10Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT10Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT10Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT10Layout.Name = "TotalPPT10";
            this.totalPPT10Layout.RowCount = 5;
            this.totalPPT10Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.20838F));
            this.totalPPT10Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.totalPPT10Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.totalPPT10Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT10Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.79162F));
            this.totalPPT10Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT10Layout.TabIndex = 2;
            // 
            // pic11
            // 
            this.pic11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic11.Image = global::App.Images.ImageResources2.LoadImage26();
            this.pic11.Location = new System.Drawing.Point(373, 270);
            this.pic11.Margin = new System.Windows.Forms.Padding(0);
            this.pic11.Name = "pic11";
            this.pic11.Size = new System.Drawing.Size(245, 53);
            this.pic11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic11.TabIndex = 3;
            this.pic11.TabStop = false;
            // 
            // totalPPT101Layout
            // 
            this.totalPPT101Layout.ColumnCount = 3;
            this.totalPPT101Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT101Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT101Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT101Layout.Controls.Add(this.preButton10, 1, 0);
            this.totalPPT101Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT101Layout.Location = new System.Drawing.Point(373, 370);
            this.totalPPT101Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT101Layout.Name = "TotalPPT101";
            this.totalPPT101Layout.RowCount = 1;
            this.totalPPT101Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT101Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT101Layout.Size = new System.Drawing.Size(245, 59);
            this.totalPPT101Layout.TabIndex = 2;
            // 
            // preButton10
            // 
            this.preButton10.BackgroundImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.preButton10.DisabledImage = null;
            this.preButton10.HoverImage = global::App.Images.ImageResources2.LoadImage09();
            this.preButton10.NormalImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton10.PressedImage = global::App.Images.ImageResources2.LoadImage10();
            this.preButton10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.preButton10.DisabledBorderColor = System.Drawing.Color.White;
            this.preButton10.DisabledBackColor = System.Drawing.Color.Transparent;
            this.preButton10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preButton10.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.preButton10.FlatAppearance.BorderSize = 0;
            this.preButton10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.preButton10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.preButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preButton10.ForeColor = System.Drawing.Color.Transparent;
            this.preButton10.HoverBorderColor = System.Drawing.Color.White;
            this.preButton10.HoverBackColor = System.Drawing.Color.Transparent;
            this.preButton10.Location = new System.Drawing.Point(39, 0);
            this.preButton10.Margin = new System.Windows.Forms.Padding(0);
            this.preButton10.Name = "preBtnApp10";
            this.preButton10.NormalBorderColor = System.Drawing.Color.White;
            this.preButton10.NormalBackColor = System.Drawing.Color.Transparent;
            this.preButton10.PressedBorderColor = System.Drawing.Color.White;
            this.preButton10.PressedBackColor = System.Drawing.Color.Transparent;
            this.preButton10.ShowBorder = false;
            this.preButton10.ShowBackColor = false;
            this.preButton10.Size = new System.Drawing.Size(166, 59);
            this.preButton10.TabIndex = 0;
            this.preButton10.UseVisualStyleBackColor = true;
            this.preButton10.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT11
            // 
            this.taPPT11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT11.Controls.Add(this.totalPPT11Layout);
            this.taPPT11.Location = new System.Drawing.Point(4, 19);
            this.taPPT11.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT11.Name = "taPPT11";
            this.taPPT11.Size = new System.Drawing.Size(992, 677);
            this.taPPT11.TabIndex = 6;
            this.taPPT11.Text = "taPPT11";
            // 
            // totalPPT11Layout
            // 
            this.totalPPT11Layout.ColumnCount = 3;
            this.totalPPT11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 584F));
            this.totalPPT11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT11Layout.Controls.Add(this.stPPT111Layout, 1, 3);
            this.totalPPT11Layout.Controls.Add(this.previewPanel11, 1, 1);
            this.totalPPT11Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT11Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT11Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT11Layout.Name = "TotalPPT11";
            this.totalPPT11Layout.RowCount = 5;
            this.totalPPT11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.totalPPT11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.totalPPT11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.totalPPT11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.totalPPT11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.totalPPT11Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT11Layout.TabIndex = 7;
            // 
            // stPPT111Layout
            // 
            this.stPPT111Layout.ColumnCount = 3;
            this.stPPT111Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.stPPT111Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.stPPT111Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.stPPT111Layout.Controls.Add(this.pic111, 1, 0);
            this.stPPT111Layout.Controls.Add(this.pic112, 0, 2);
            this.stPPT111Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stPPT111Layout.Location = new System.Drawing.Point(204, 486);
            this.stPPT111Layout.Margin = new System.Windows.Forms.Padding(0);
            this.stPPT111Layout.Name = "stPPT111";
            this.stPPT111Layout.RowCount = 4;
            this.stPPT111Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.stPPT111Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.stPPT111Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.stPPT111Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.stPPT111Layout.Size = new System.Drawing.Size(584, 160);
            this.stPPT111Layout.TabIndex = 9;
            // 
            // pic111
            // 
            this.pic111.Image = global::App.Images.ImageResources2.LoadImage01();
            this.pic111.Location = new System.Drawing.Point(359, 0);
            this.pic111.Margin = new System.Windows.Forms.Padding(0);
            this.pic111.Name = "pic111";
            this.pic111.Size = new System.Drawing.Size(70, 51);
            this.pic111.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic111.TabIndex = 6;
            this.pic111.TabStop = false;
            // 
            // pic112
            // 
            this.stPPT111Layout.SetColumnSpan(this.pic112, 3);
            this.pic112.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic112.Image = global::App.Images.ImageResources2.LoadImage27();
            this.pic112.Location = new System.Drawing.Point(0, 69);
            this.pic112.Margin = new System.Windows.Forms.Padding(0);
            this.pic112.Name = "pic112";
            this.pic112.Size = new System.Drawing.Size(584, 52);
            this.pic112.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic112.TabIndex = 7;
            this.pic112.TabStop = false;
            // 
            // previewPanel11
            // 
            this.previewPanel11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previewPanel11.Controls.Add(this.previewPanel11Layout);
            this.previewPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel11.Location = new System.Drawing.Point(206, 48);
            this.previewPanel11.Margin = new System.Windows.Forms.Padding(2);
            this.previewPanel11.Name = "bp_pointMng";
            this.previewPanel11.Size = new System.Drawing.Size(580, 421);
            this.previewPanel11.TabIndex = 5;
            // 
            // previewPanel11Layout
            // 
            this.previewPanel11Layout.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel11Layout.ColumnCount = 3;
            this.previewPanel11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 566F));
            this.previewPanel11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.previewPanel11Layout.Controls.Add(this.closeButton11Layout, 1, 3);
            this.previewPanel11Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel11Layout.Location = new System.Drawing.Point(0, 0);
            this.previewPanel11Layout.Margin = new System.Windows.Forms.Padding(0);
            this.previewPanel11Layout.Name = "Panel3";
            this.previewPanel11Layout.RowCount = 5;
            this.previewPanel11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.previewPanel11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
            this.previewPanel11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.previewPanel11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.previewPanel11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.previewPanel11Layout.Size = new System.Drawing.Size(580, 421);
            this.previewPanel11Layout.TabIndex = 0;
            // 
            // closeButton11Layout
            // 
            this.closeButton11Layout.ColumnCount = 3;
            this.closeButton11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 382F));
            this.closeButton11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.closeButton11Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton11Layout.Controls.Add(this.closeButton11, 1, 0);
            this.closeButton11Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton11Layout.Location = new System.Drawing.Point(7, 369);
            this.closeButton11Layout.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton11Layout.Name = "Panel2";
            this.closeButton11Layout.RowCount = 1;
            this.closeButton11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.closeButton11Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.closeButton11Layout.Size = new System.Drawing.Size(566, 30);
            this.closeButton11Layout.TabIndex = 0;
            // 
            // closeButton11
            // 
            this.closeButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeButton11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.closeButton11.Location = new System.Drawing.Point(382, 0);
            this.closeButton11.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton11.Name = "closeBtn11";
            this.closeButton11.Size = new System.Drawing.Size(84, 30);
            this.closeButton11.TabIndex = 3;
            this.closeButton11.Text = "닫기";
            this.closeButton11.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // taPPT12
            // 
            this.taPPT12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.taPPT12.Controls.Add(this.totalPPT12Layout);
            this.taPPT12.Location = new System.Drawing.Point(4, 19);
            this.taPPT12.Margin = new System.Windows.Forms.Padding(0);
            this.taPPT12.Name = "taPPT12";
            this.taPPT12.Size = new System.Drawing.Size(992, 677);
            this.taPPT12.TabIndex = 6;
            this.taPPT12.Text = "taPPT12";
            // 
            // totalPPT12Layout
            // 
            this.totalPPT12Layout.ColumnCount = 3;
            this.totalPPT12Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT12Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 217F));
            this.totalPPT12Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT12Layout.Controls.Add(this.picFinal, 1, 1);
            this.totalPPT12Layout.Controls.Add(this.totalPPT121Layout, 1, 3);
            this.totalPPT12Layout.Controls.Add(this.restartLayout, 1, 5);
            this.totalPPT12Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT12Layout.Location = new System.Drawing.Point(0, 0);
            this.totalPPT12Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT12Layout.Name = "TotalPPT12";
            this.totalPPT12Layout.RowCount = 7;
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.68139F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.totalPPT12Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.31861F));
            this.totalPPT12Layout.Size = new System.Drawing.Size(992, 677);
            this.totalPPT12Layout.TabIndex = 2;
            // 
            // picFinal
            // 
            this.picFinal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFinal.Image = global::App.Images.ImageResources2.LoadImage16();
            this.picFinal.Location = new System.Drawing.Point(387, 183);
            this.picFinal.Margin = new System.Windows.Forms.Padding(0);
            this.picFinal.Name = "picRenleren";
            this.picFinal.Size = new System.Drawing.Size(217, 184);
            this.picFinal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFinal.TabIndex = 0;
            this.picFinal.TabStop = false;
            // 
            // totalPPT121Layout
            // 
            this.totalPPT121Layout.ColumnCount = 3;
            this.totalPPT121Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT121Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.totalPPT121Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.totalPPT121Layout.Controls.Add(this.linkButton, 1, 0);
            this.totalPPT121Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalPPT121Layout.Location = new System.Drawing.Point(387, 414);
            this.totalPPT121Layout.Margin = new System.Windows.Forms.Padding(0);
            this.totalPPT121Layout.Name = "TotalPPT121";
            this.totalPPT121Layout.RowCount = 1;
            this.totalPPT121Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.totalPPT121Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.totalPPT121Layout.Size = new System.Drawing.Size(217, 59);
            this.totalPPT121Layout.TabIndex = 1;
            // 
            // linkButton
            // 
            this.linkButton.BackgroundImage = global::App.Images.ImageResources2.LoadImage12();
            this.linkButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.linkButton.DisabledImage = null;
            this.linkButton.HoverImage = global::App.Images.ImageResources2.LoadImage11();
            this.linkButton.NormalImage = global::App.Images.ImageResources2.LoadImage12();
            this.linkButton.PressedImage = global::App.Images.ImageResources2.LoadImage12();
            this.linkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkButton.DisabledBorderColor = System.Drawing.Color.White;
            this.linkButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.linkButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.linkButton.FlatAppearance.BorderSize = 0;
            this.linkButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.linkButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.linkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.linkButton.ForeColor = System.Drawing.Color.Transparent;
            this.linkButton.HoverBorderColor = System.Drawing.Color.White;
            this.linkButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.linkButton.Location = new System.Drawing.Point(25, 0);
            this.linkButton.Margin = new System.Windows.Forms.Padding(0);
            this.linkButton.Name = "link";
            this.linkButton.NormalBorderColor = System.Drawing.Color.White;
            this.linkButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.linkButton.PressedBorderColor = System.Drawing.Color.White;
            this.linkButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.linkButton.ShowBorder = false;
            this.linkButton.ShowBackColor = false;
            this.linkButton.Size = new System.Drawing.Size(166, 59);
            this.linkButton.TabIndex = 0;
            this.linkButton.UseVisualStyleBackColor = true;
            this.linkButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // restartLayout
            // 
            this.restartLayout.ColumnCount = 3;
            this.restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.restartLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.restartLayout.Controls.Add(this.restartButton, 1, 0);
            this.restartLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.restartLayout.Location = new System.Drawing.Point(387, 496);
            this.restartLayout.Margin = new System.Windows.Forms.Padding(0);
            this.restartLayout.Name = "stPPT124";
            this.restartLayout.RowCount = 1;
            this.restartLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.restartLayout.Size = new System.Drawing.Size(217, 16);
            this.restartLayout.TabIndex = 2;
            // 
            // restartButton
            // 
            this.restartButton.BackgroundImage = global::App.Images.ImageResources2.LoadImage06();
            this.restartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.restartButton.DisabledImage = null;
            this.restartButton.HoverImage = global::App.Images.ImageResources2.LoadImage05();
            this.restartButton.NormalImage = global::App.Images.ImageResources2.LoadImage06();
            this.restartButton.PressedImage = global::App.Images.ImageResources2.LoadImage06();
            this.restartButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartButton.DisabledBorderColor = System.Drawing.Color.White;
            this.restartButton.DisabledBackColor = System.Drawing.Color.Transparent;
            this.restartButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.restartButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.restartButton.FlatAppearance.BorderSize = 0;
            this.restartButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.restartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.restartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.restartButton.ForeColor = System.Drawing.Color.Transparent;
            this.restartButton.HoverBorderColor = System.Drawing.Color.White;
            this.restartButton.HoverBackColor = System.Drawing.Color.Transparent;
            this.restartButton.Location = new System.Drawing.Point(35, 0);
            this.restartButton.Margin = new System.Windows.Forms.Padding(0);
            this.restartButton.Name = "closeBtn12";
            this.restartButton.NormalBorderColor = System.Drawing.Color.White;
            this.restartButton.NormalBackColor = System.Drawing.Color.Transparent;
            this.restartButton.PressedBorderColor = System.Drawing.Color.White;
            this.restartButton.PressedBackColor = System.Drawing.Color.Transparent;
            this.restartButton.ShowBorder = false;
            this.restartButton.ShowBackColor = false;
            this.restartButton.Size = new System.Drawing.Size(146, 16);
            this.restartButton.TabIndex = 0;
            this.restartButton.UseVisualStyleBackColor = true;
            this.restartButton.Click += new System.EventHandler(this.RestartButton_Click);
            // 
            // SlideOverlayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabPPT);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "TotalPPT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "tedPen";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.tabPPT.ResumeLayout(false);
            this.taPPT1.ResumeLayout(false);
            this.totalPPTLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.totalPPT1Layout.ResumeLayout(false);
            this.pageNumberLayout.ResumeLayout(false);
            this.taPPT2.ResumeLayout(false);
            this.totalPPT2Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            this.totalPPT21Layout.ResumeLayout(false);
            this.taPPT3.ResumeLayout(false);
            this.totalPPT3Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            this.totalPPT31Layout.ResumeLayout(false);
            this.taPPT4.ResumeLayout(false);
            this.tmpa4Layout.ResumeLayout(false);
            this.blackPanel.ResumeLayout(false);
            this.blackPanelLayout.ResumeLayout(false);
            this.toPPT4Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic42)).EndInit();
            this.taPPT5.ResumeLayout(false);
            this.totalPPT5Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).EndInit();
            this.totalPPT51Layout.ResumeLayout(false);
            this.taPPT6.ResumeLayout(false);
            this.tmpa6Layout.ResumeLayout(false);
            this.effectPanel.ResumeLayout(false);
            this.effectPanelLayout.ResumeLayout(false);
            this.closeButton2Layout.ResumeLayout(false);
            this.stPPT7Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic71)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic72)).EndInit();
            this.taPPT7.ResumeLayout(false);
            this.totalPPT7Layout.ResumeLayout(false);
            this.previewPanel7.ResumeLayout(false);
            this.previewPanel7Layout.ResumeLayout(false);
            this.toPPT7Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic8)).EndInit();
            this.stPPT71Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic73)).EndInit();
            this.taPPT8.ResumeLayout(false);
            this.totalPPT8Layout.ResumeLayout(false);
            this.stPPT81Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic81)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic82)).EndInit();
            this.previewPanel8.ResumeLayout(false);
            this.previewPanel8Layout.ResumeLayout(false);
            this.closeButton7Layout.ResumeLayout(false);
            this.taPPT9.ResumeLayout(false);
            this.totalPPT9Layout.ResumeLayout(false);
            this.previewPanel9.ResumeLayout(false);
            this.previewPanel9Layout.ResumeLayout(false);
            this.hintPanel9Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic91)).EndInit();
            this.ndPPT9Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic101)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic102)).EndInit();
            this.totalPPT91Layout.ResumeLayout(false);
            this.taPPT10.ResumeLayout(false);
            this.totalPPT10Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic11)).EndInit();
            this.totalPPT101Layout.ResumeLayout(false);
            this.taPPT11.ResumeLayout(false);
            this.totalPPT11Layout.ResumeLayout(false);
            this.stPPT111Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic111)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic112)).EndInit();
            this.previewPanel11.ResumeLayout(false);
            this.previewPanel11Layout.ResumeLayout(false);
            this.closeButton11Layout.ResumeLayout(false);
            this.taPPT12.ResumeLayout(false);
            this.totalPPT12Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFinal)).EndInit();
            this.totalPPT121Layout.ResumeLayout(false);
            this.restartLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
