using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AnimateSelectedShapes()
        {
            // 检查依赖组件是否存在
            EnsureDataFileExists();

            // 检验
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null) == false)
                return;

            List<Microsoft.Office.Interop.PowerPoint.Shape> draw_shapes = PowerPointTools2.PowerPointHelpers.CollectSelectedShapes();
            List<float> starts = new List<float>();

            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in draw_shapes)
            {
                starts.Add(0f);
            }

            List<Microsoft.Office.Interop.PowerPoint.Shape> temp_shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            // 拆分文本
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in draw_shapes)
            {
                if (ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                {
                    int count = ShapeArrangement.ShapeArranger.GetInstance().CountLines(shape);
                    if (count > 0)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> ss = ShapeArrangement.ShapeArranger.GetInstance().SplitTextIntoShapes(shape, 1, true, true);
                        if (ss.Count > 0)
                        {
                            temp_shapes.AddRange(ss.ToArray());
                        }
                    }
                }
                else
                {
                    temp_shapes.Add(shape);
                }
            }

            // 绘制动画
            PromptAndInsertShapes(
                temp_shapes,
                starts,
                temp_shapes.Count,
                PowerPointTools2.PowerPointHelpers.IsControlPressed(),
                null,
                null,
                false,
                0.5f,
                true
                );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateTextboxesFromText(string input)
        {
            // 将转义过的/n转换回来
            if (input != null)
                input = input.Replace(@"\n", "\n");

            if (!string.IsNullOrEmpty(input))
            {
                string[] text = input.Split(new char[] { '\n' });
                if (text.Length > 0)
                {
                    AddAndArrangeTextboxes(text.ToArray().ToList<string>(), 40f, 80f);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Microsoft.Office.Interop.PowerPoint.Shape> AddTextboxesToSlide(List<string> texts, float min_font_size = 40, float max_font_size = 80)
        {
            // Slide
            Microsoft.Office.Interop.PowerPoint.Slide curSlide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[1];

            // 最大宽度
            System.Drawing.SizeF maxRowWidth = PowerPointTools2.PowerPointHelpers.GetSlideSize();

            // 多行随机文字
            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());

            // 创建文本框
            List<Microsoft.Office.Interop.PowerPoint.Shape> _s = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

            // 创建文本框
            foreach (string mText in texts)
            {
                Microsoft.Office.Interop.PowerPoint.Shape text_button = curSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, maxRowWidth.Width, 0, maxRowWidth.Width, 100);
                text_button.TextFrame2.TextRange.Text = mText;
                text_button.TextFrame2.TextRange.Font.Size = (float)(random.NextDouble() * (Math.Max(max_font_size, min_font_size) - Math.Min(max_font_size, min_font_size))) + Math.Min(max_font_size, min_font_size);
                text_button.TextFrame2.TextRange.LanguageID = Microsoft.Office.Core.MsoLanguageID.msoLanguageIDEnglishAUS;
                text_button.TextFrame2.TextRange.Font.NameFarEast = "Microsoft Sans Serif";
                text_button.TextFrame2.TextRange.Font.Name = "Microsoft Sans Serif";
                text_button.TextFrame2.MarginLeft = text_button.TextFrame2.MarginRight = text_button.TextFrame2.MarginTop = text_button.TextFrame2.MarginBottom = 0;
                text_button.Height = text_button.TextFrame2.TextRange.BoundHeight;
                text_button.Width = text_button.TextFrame2.TextRange.BoundWidth;

                // 检查是否有折行
                if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    // WPS
                    // 使用SHAPE字体大小检查是否折行
                    float ori = text_button.TextFrame2.TextRange.BoundHeight;
                    float temp = text_button.TextFrame2.TextRange.get_Characters(1, 1).BoundHeight;

                    int count = 2000;
                    while (ori > temp && count > 0)
                    {
                        text_button.Width += 20;
                        count--;
                        ori = text_button.TextFrame2.TextRange.BoundHeight;
                    }
                }
                else
                {
                    // POWERPOINT
                    // 使用行数检查是否有文本折行
                    int count = ShapeArrangement.ShapeArranger.GetInstance().CountLines(text_button);

                    int i = 2000;
                    while (count > 1 && i > 0)
                    {
                        text_button.Width += 20;
                        i--;
                        count = ShapeArrangement.ShapeArranger.GetInstance().CountLines(text_button);
                    }
                }

                text_button.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeTextToFitShape;
                text_button.Height = text_button.TextFrame2.TextRange.BoundHeight;
                _s.Add(text_button);
            }

            return _s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddAndArrangeTextboxes(List<string> texts, float min_font_size = 40, float max_font_size = 80)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> ss = AddTextboxesToSlide(texts, min_font_size, max_font_size);
            AnimateShapes(ss, null, int.MaxValue, false, null, false, 0.5f, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PromptAndInsertShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, List<float> starts = null, int count = 2147483647, bool is_whizz = false, App.Common.TitleBarForm owner_form = null, Label progress_label = null, bool force_SelectToText = false, float span = 0.5f, bool is_continue = true)
        {
            // 检查依赖组件是否存在
            EnsureDataFileExists();

            // 设置作品出处
            Microsoft.Office.Interop.PowerPoint.Slide current_slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
            try
            {
                current_slide.NotesPage.Shapes.Placeholders[2].TextFrame2.TextRange.Text = "http://d.animation.example/" + RemoteConfig.SettingsLoader.GetHeaderLabel();
            }
            catch
            {
            }

            if (!GetInstance().AnimateShapes(shapes, starts, count, is_whizz, progress_label, force_SelectToText, span, is_continue))
                return;

            // 进度显示
            if (progress_label != null)
            {
                progress_label.Text = "正在整理对象...";
            }
            System.Windows.Forms.Application.DoEvents();

            System.Windows.Forms.DialogResult op = Dialogs3.MessageDisplay.Show2("动画效果预设已经完成。\n现在需要插入延时图片作为背景吗？(请先全选今天需要显示的页面)", owner_form, "是否添加背景(建议延长播放页面停留时间)", Dialogs3.MessageDisplay.MessageButtons.YesNoCancel, false, false, "插入背景图片", "", -1, false, "关闭(&C)", true, Dialogs3.MessageDisplay.MessageIcon.Information, "制作更多动画效果请点击工具栏中[其它工具]中'All in one自动化动画'使用 [最右侧按钮]", false);

            if (op == DialogResult.OK)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "*.jpg,*.png|*.jpg;*.png";
                ofd.FilterIndex = 1;
                ofd.Title = "选择一张今日延时图片";
                ofd.Multiselect = false;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Telemetry.Usage.UsageTracker.GetInstance().Record("Effect", "Background", "Inusrance", "1");

                    try
                    {
                        App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
                        Microsoft.Office.Interop.PowerPoint.Shape pic = Animation2.AnimationCopier.GetInstance().InsertMediaOnSlide(current_slide, ofd.FileName, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoTrue, 1);
                        List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointTools2.PowerPointHelpers.GetMainEffects(pic);
                        GetInstance().PlaceEffectsAtIndex(current_slide, effects, 0);
                        Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                    }
                    catch
                    {
                    }
                    PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
                }

            }
            else if (op == DialogResult.Yes)
            {
                Telemetry.Usage.UsageTracker.GetInstance().Record("Effect", "No-Background", "Inusrance", "1");
                PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
            } 

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetDataFolderPath()
        {
            string target = PowerPointTools2.PowerPointHelpers.GetInstance().GetCommonDataPath() + @"\Kingsoft\POWERPOINT\AddinsPackage\pptcore";
            if (!System.IO.Directory.Exists(target))
            {
                SyvoMex.PathHelper.DirectoryCreate(target);
            }
            return target + @"\plugins\SyvoMex.dll";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureDataFileExists()
        {
            string dll = GetDataFolderPath();
            if (!System.IO.File.Exists(dll))
            {
                Downloads.FileDownloader up = new Downloads.FileDownloader();
                up.DownloadFile(RemoteConfig.SettingsLoader.GetGroupText(), dll, true);
            }
        }

    }
}
