/*
 * Lets the user create a new hyperlink entry in the resource catalog or edit an existing
 * PageEntry, with a name, an address, a description text, a preview image and a link style. The
 * constructor fills the fields from the given entry or from defaults. Form_Load fills the style
 * combo from the catalog's groups and selects one. The confirm handler checks the input, works out
 * the style, stores it in LibraryPanel.LibTitles, then calls ResetLink for an existing entry or
 * Setting for a new one, and disposes the form. The picker handlers set the address or img_Path
 * through the Office FileDialog of the current animation's application.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using SyvoMex.QuickControl;
using SyvoMex;
using PageStore;
using ppt=Microsoft.Office.Interop.PowerPoint;
using ItemModels;
using ConfigModels;
using TextItems;
using RecordModels;
using LibraryUi;
using Dialogs3;
using App.Images;
using App.Animation.Shared;

namespace LibraryLinkDialogs
{
    internal partial class LibraryItemDialog : 
        App.Common.TitleBarForm
    {
        /// <summary>
        /// Style name passed in by the caller; when it is not null, Form_Load selects the group
        /// with this value instead of the default style.
        /// </summary>
        string LINKSTYLE;
        /// <summary>
        /// Entry being edited; null means the dialog creates a new entry, and this decides whether
        /// ResetLink or Setting runs.
        /// </summary>
        PageEntry LINK;
        /// <summary>
        /// Path of the preview image file; it stays empty unless the entry's Subtitle file exists
        /// or the user picks an image.
        /// </summary>
        string img_Path;
        ResourceCatalog Helper;
        /// <summary>
        /// Only its Style is set, in the confirm handler; the field is public so it can be read
        /// after the dialog closes.
        /// </summary>
        public FileDescriptor selectedLink;
        public LibraryItemDialog(PageEntry link = null,string styleName = null)
            :
        base()
        {            
            img_Path = "";
            selectedLink = new FileDescriptor();
            InitializeComponent();
            Helper = ResourceCatalog.GetInstance();
            LINKSTYLE = styleName;
            LINK = link;
            // Edit mode: Subtitle holds the image path, and both radios are disabled so the jump
            // type of an existing entry can't be changed.
            if (link != null)
            {
                NextButton.Text = "设置超级链接";
                if (File.Exists(link.Subtitle))
                {
                    picBx_preImg.Image = Image.FromFile(link.Subtitle);
                    img_Path = link.Subtitle;
                }
                txt_Name.Text = link.Title;
                txt_TTip.Text = link.Description;
                txt_Link.Text = link.Source;
                radio_CurrPG.Enabled = false;
                radio_NextPG.Enabled = false;
            }
            else
            {
                // New mode: the default description contains the current date and time and the
                // host name.
                txt_TTip.Text = string.Format("已为页面建立节点：{0}\n主机名：{1}", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(), Dns.GetHostName());
                txt_Name.Text = "新建超级链接";
            }
            HelpToolTip.SetToolTip(txt_Name, "自定义超级链接名称（选填）");
            HelpToolTip.SetToolTip(txt_Link, "请输入网址（http://）或绝对路径\n（若为PPT格式请使用\"#\"标识转跳位置，例：Sample.pptx#Slide1）");
            HelpToolTip.SetToolTip(txt_TTip, "自定义超级链接显示文本（选填）");
            HelpToolTip.SetToolTip(picBx_preImg, "点击可选择超链接显示图片");
        }
        //确定
        void btn_Abord_Click(object sender, EventArgs e)
        {
            // Checks run in order: empty address, then a missing page number when jumping is
            // chosen, then no style selected; each one shows a message and returns with the dialog
            // still open.
            if (txt_Link.Text == string.Empty)
            {
                MessageDisplay.Show2("超级链接地址不能为空 !", this);
                return;
            }
            string style = "";
            if (radio_NextPG.Checked && txt_Slide.Text == string.Empty)
            {
                MessageDisplay.Show2("若需在跳转目标文件中指定转跳页码，请输入页码 !", this);
                return;
            }
            TextItem item = (TextItem)Cmb_Style.SelectedItem;
            if (item == null)
            {
                MessageDisplay.Show2("请选择超链接样式对象 !", this);
                return;
            }
            style = item.StrValue;
            // When jumping is chosen, the style becomes the result of AddGroup for the entered
            // page text, not the value picked in the combo.
            if (radio_NextPG.Checked)
            {
                style = Helper.AddGroup(txt_Slide.Text, false);
            }
            selectedLink.Style = style;
            //设置《超级链接样式库》配置文件
            LibraryPanel.LibTitles[SyvoMex.LibType.Lib_LinkLib] = style;
            if (LINK != null)
            {//修改
                ResetLink(style);
            }
            else
            {//新建
                Setting(style);
            }
            // The result is Yes only for a non-empty style; the form is disposed in either case.
            if (style != "")
                DialogResult = DialogResult.Yes;
            base.Dispose();
        }
        void Setting(string style)
        {
            bool outsider = ResourceCatalog.IsValidPath(txt_Link.Text);
            // Any preview other than the two resource images counts as custom: an existing
            // img_Path file is added as a file entry, otherwise the Image object itself is passed
            // to AddImageEntry. For the resource images, img_Path is passed as it is and may be
            // empty.
            if (picBx_preImg.Image != null && picBx_preImg.Image != ImageResources2.LoadImage04() && picBx_preImg.Image != ImageResources2.LoadImage08())
            {
                //样式是自定义的
                if (img_Path != string.Empty && File.Exists(img_Path))
                {//更换过图片样式
                    Helper.AddFileEntry(txt_Name.Text, style, txt_Link.Text, txt_TTip.Text, img_Path, outsider);
                }
                else//使用系统超链样式
                {
                    Helper.AddImageEntry(txt_Name.Text, style, txt_Link.Text, txt_TTip.Text, picBx_preImg.Image, outsider);
                }
            }
            else
            {//样式是系统预设的样式
                Helper.AddFileEntry(txt_Name.Text, style, txt_Link.Text, txt_TTip.Text, img_Path, outsider);
            }
        }
        void ResetLink(string style)
        {
            // The IsValidPath result is stored in LINK.Enabled and also passed to UpdateFileEntry.
            bool outsider = ResourceCatalog.IsValidPath(txt_Link.Text);
            LINK.Enabled = outsider;
            LINK.Title = txt_Name.Text;
            LINK.Description = txt_TTip.Text;
            if (File.Exists(img_Path))
            {
                System.IO.FileInfo fo = new FileInfo(img_Path);
                // The new Subtitle is the image folder plus the entry Id plus the chosen file's
                // extension; for example, Id 12 and "a.png" give "<folder>\12.png". If no image
                // file exists, Subtitle is left unchanged.
                LINK.Subtitle = Helper.GetImageFolder() + @"\" + LINK.Id + fo.Extension;
            }
            LINK.Source = txt_Link.Text;
            Helper.UpdateFileEntry(LINK.Id, txt_Name.Text, style, txt_Link.Text, txt_TTip.Text, img_Path, outsider);
        }
        //超链样式
        void Form_Load(object sender, EventArgs e)
        {
            if (Helper == null)
                return;
            // Default style, used unless no LINKSTYLE was passed and LibTitles has an entry for
            // Lib_ShapeStyleLib.
            string style = "超级链接6";
            if (LINKSTYLE == null && LibraryPanel.LibTitles.ContainsKey(LibType.Lib_ShapeStyleLib))
            {
                style = LibraryPanel.LibTitles[LibType.Lib_ShapeStyleLib];
            }
            int count = Helper.GetGroupCount();
            Helper.GetShapeCount();
            int index = 0;
            // index ends at the last group that matches, or stays 0 if no group matches.
            for (int i = 0; i < count; i++)
            {
                RecordItem item = Helper.GetGroupAt(i);
                if ((LINKSTYLE != null && LINKSTYLE == item.Value) || LINKSTYLE == null && item.Value == style)
                {
                    index = i;
                }
                Cmb_Style.Items.Add(new TextItem(item.Value, item.Value));
            }
            Cmb_Style.DisplayMember = "Name";
            Cmb_Style.ValueMember = "Value";
            Cmb_Style.SelectedIndex = index;
        }
        //选择其它PPT文件
        void btn_SelectPPT_Click(object sender, EventArgs e)
        {
            // Show returns -1 when the user confirms; SelectedItems is 1-based, so Item(1) is the
            // single chosen file, which becomes the link address.
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];
            fileDialog.AllowMultiSelect = false;
            fileDialog.Filters.Add("支持的图片格式", "*.bmp; *.jpg; *.png; *.tif; *.gif; *.tga");
            fileDialog.Filters.Add("JPEG(*.jpeg;*.jpg;*.jpe)", "*.jpeg; *.jpg; *.jpe");
            fileDialog.Filters.Add("GIF(*.gif)", "*.gif");
            fileDialog.Filters.Add("TIFF(*.tif;*.tiff)", "*.tif; *.tiff");
            fileDialog.Filters.Add("BMP(*.bmp;*.dib)", "*.bmp; *.dib");
            fileDialog.Filters.Add("PowerPoint 演示文稿", "*.pptx; *.ppt");
            fileDialog.FilterIndex = 1;
            fileDialog.ButtonName = "确定";
            fileDialog.Title = "请选择要打开的超链接文件";
            if (fileDialog.Show() == -1)
            {
                txt_Link.Text = fileDialog.SelectedItems.Item(1);
            }
        }
        /// <summary>
        /// Both radios share this handler, so the page number box is enabled only while jumping is
        /// checked.
        /// </summary>
        void radio_NextPG_CheckedChanged(object sender, EventArgs e)
        {
            txt_Slide.Enabled = radio_NextPG.Checked;
        }
        //选首图片
        void picBx_preImg_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];
            fileDialog.AllowMultiSelect = false;
            fileDialog.Filters.Add("支持的图片格式", "*.bmp; *.jpg; *.gif; *.png; *.jpeg; *.TIFF");
            fileDialog.Filters.Add("PowerPoint 演示文稿", "*.pptx; *.ppt");
            fileDialog.ButtonName = "确定";
            fileDialog.Title = "请选择要打开的超链接显示图片";
            if (fileDialog.Show() == -1)
            {
                // img_Path is set here so that Setting and ResetLink use the picked file.
                img_Path = fileDialog.SelectedItems.Item(1);
                picBx_preImg.Image = Image.FromFile(img_Path);
            }
        }
        //选择文件夹
        void txt_Link_DoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click opens a folder picker, and the chosen folder becomes the address,
            // using the same -1 check.
            Microsoft.Office.Core.FileDialog fileDialog = AnimationStore.CurrentAnimation.Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFolderPicker];
            fileDialog.AllowMultiSelect = false;
            fileDialog.ButtonName = "确定";
            fileDialog.Title = "请选择要打开的文件夹";
            if (fileDialog.Show() == -1)
            {
                txt_Link.Text = fileDialog.SelectedItems.Item(1);
            }
        }
    }
}
