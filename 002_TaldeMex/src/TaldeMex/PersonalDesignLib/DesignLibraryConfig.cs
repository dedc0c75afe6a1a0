/*
 * Declares the tabs and pages of a design library as string constants, each tagged with an
 * attribute that holds its title, sort position and, for pages, the owning group and the type that
 * implements it. Each constant's value equals its own name, so the field name and the value give
 * the same key. A page is tied to its tab only by its GroupID text, which must match one of the
 * tab constants' values. The attributes are metadata, so they take effect only where other code
 * reads these fields by reflection.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using TaldeMex.PersonalDesignLib;

namespace TaldeMex.PersonalDesignLib
{
    /// <summary>
    /// The class holds only const fields, so it has no state or instances to manage; adding a tab
    /// or page means adding one more tagged constant.
    /// </summary>
    public class DesignLibraryConfig
    {
        /// <summary>
        /// Tabs are ordered by SortNum from 1 to 6, and each tab names two icons: one for the
        /// selected state and one for the normal state.
        /// </summary>
        [attLibGroup(SortNum = 1, Title = "动画盒子", IconSelected = "hezi_selected", IconNormal = "hezi_normal")]
        public const string DESIGNTAB_ANIMBOX = "DESIGNTAB_ANIMBOX";

        [attLibGroup(SortNum = 2, Title = "资源盒子", IconSelected = "icon_theme_selected", IconNormal = "icon_theme_normal")]
        public const string DESIGNTAB_THEME = "DESIGNTAB_THEME";

        [attLibGroup(SortNum = 3, Title = "素材盒子", IconSelected = "icon_graphical_selected", IconNormal = "icon_graphical_normal")]
        public const string DESIGNTAB_SHAPE = "DESIGNTAB_SHAPE";

        /// <summary>
        /// Unlike the other tabs, this one's IconSelected takes a name ending in _hover rather than
        /// _selected.
        /// </summary>
        [attLibGroup(SortNum = 4, Title = "创意图形库", IconSelected = "icon_raopai_hover", IconNormal = "icon_raopai_normal")]
        public const string DESIGNTAB_ART = "DESIGNTAB_ART";

        [attLibGroup(SortNum = 5, Title = "素材收藏夹", IconSelected = "clouddisk_selected", IconNormal = "clouddisk_normal")]
        public const string DESIGNTAB_COLUND = "DESIGNTAB_COLUND";

        /// <summary>
        /// Help is the last tab at SortNum 6, and its pages are listed at the end of the class.
        /// </summary>
        [attLibGroup(SortNum = 6, Title = "帮助", IconSelected = "icon_problem_selected", IconNormal = "icon_problem_normal")]
        public const string DESIGNTAB_HELP = "DESIGNTAB_HELP";

        //---------动画盒子------ DESIGNTAB_ANIMBOX
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_ANIMBOX", Title = "动画盒子", PageType = typeof(MenuAnimate.AnimationBoxPage))]
        public const string PAGE_AMINBOX = "PAGE_AMINBOX";

        /// <summary>
        /// IsShowWPS is set to false only on this page and the next one, so every other page keeps
        /// the attribute's default.
        /// </summary>
        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_ANIMBOX", Title = "添加动画", PageType = typeof(ServiceLinks.ServiceLinkLibrary), IsShowWPS = false)]
        public const string PAGE_ONLINEANIM = "PAGE_ONLINEANIM";

        [attLibPage(SortNum = 3, GroupID = "DESIGNTAB_ANIMBOX", Title = "全文动画", PageType = typeof(RegistryLinks.RegistryLinkLibrary), IsShowWPS = false)]
        public const string PAGE_ONEKEYANIM = "PAGE_ONEKEYANIM";

        //---------资源盒子------ DESIGNTAB_THEME
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_THEME", Title = "幻灯片", PageType = typeof(Urls.UrlResolver))]
        public const string PAGE_PPT = "PAGE_PPT";

        /// <summary>
        /// Page SortNum restarts at 1 in each tab, so it orders a page only among pages with the
        /// same GroupID.
        /// </summary>
        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_THEME", Title = "页面背景", PageType = typeof(SecondaryEndpoints.SecondaryEndpoint))]
        public const string PAGE_BKTHEME = "PAGE_BKTHEME";

        [attLibPage(SortNum = 3, GroupID = "DESIGNTAB_THEME", Title = "模板", PageType = typeof(PrimaryEndpoints.PrimaryEndpoint))]
        public const string PAGE_BKMUBAN = "PAGE_BKMUBAN";

        [attLibPage(SortNum = 4, GroupID = "DESIGNTAB_THEME", Title = "配色", PageType = typeof(ShapeColorPanel.ShapeColorControl))]
        public const string PAGE_SHAPECOLOR = "PAGE_SHAPECOLOR";

        //---------素材盒子------ DESIGNTAB_SHAPE
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_SHAPE", Title = "图片", PageType = typeof(DefaultLinks.DefaultLinkLibrary))]
        public const string PAGE_PHOTO = "PAGE_PHOTO";

        /// <summary>
        /// The GroupID text is typed out rather than taken from the DESIGNTAB_SHAPE constant, so
        /// renaming that constant's value would leave this page with no matching tab.
        /// </summary>
        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_SHAPE", Title = "图标", PageType = typeof(Library.Browsing.LibraryPageView))]
        public const string PAGE_SHAPEICON = "PAGE_SHAPEICON";

        [attLibPage(SortNum = 3, GroupID = "DESIGNTAB_SHAPE", Title = "PNG图", PageType = typeof(BlankLinks.BlankLinkLibrary))]
        public const string PAGE_PICTUREPNG = "PAGE_PICTUREPNG";

        //---------创意图形库------ DESIGNTAB_ART
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_ART", Title = "创意图形库", PageType = typeof(ArtPicker.ArtPickerPanel))]
        public const string PAGE_ARTSHAPE = "PAGE_ARTSHAPE";

        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_ART", Title = "绕排图形库", PageType = typeof(AnimationSettings2.AnimationTaskPane))]
        public const string PAGE_ROUNDCOPY = "PAGE_ROUNDCOPY";

        [attLibPage(SortNum = 3, GroupID = "DESIGNTAB_ART", Title = "创意裁剪", PageType = typeof(PowerPointWebView.PowerPointShapeView))]
        public const string PAGE_CUTTING = "PAGE_CUTTING";

        //---------素材收藏夹-------DESIGNTAB_COLUND
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_COLUND", Title = "我的云素材", PageType = typeof(FileLinks.FileLinkLibrary))]
        public const string PAGE_COLUNDRESOURCE = "PAGE_COLUNDRESOURCE";

        /// <summary>
        /// PageType may be any type, and the attribute itself does not require the pages of a tab
        /// to share a base type.
        /// </summary>
        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_COLUND", Title = "素材上传", PageType = typeof(BatchProcessing.BatchProcessForm))]
        public const string PAGE_COLUNDUPLOAD = "PAGE_COLUNDUPLOAD";

        //---------帮助---------DESIGNTAB_HELP
        [attLibPage(SortNum = 1, GroupID = "DESIGNTAB_HELP", Title = "安装问题", PageType = typeof(FirstUrlView.FirstUrlPage))]
        public const string PAGE_HELP_SETUP = "PAGE_HELP_SETUP";

        [attLibPage(SortNum = 2, GroupID = "DESIGNTAB_HELP", Title = "加载问题", PageType = typeof(SecondUrlView.SecondUrlPage))]
        public const string PAGE_HELP_LOAD = "PAGE_HELP_LOAD";

        [attLibPage(SortNum = 3, GroupID = "DESIGNTAB_HELP", Title = "使用问题", PageType = typeof(ThirdUrlView.ThirdUrlPage))]
        public const string PAGE_HELP_USE = "PAGE_HELP_USE";

        /// <summary>
        /// This is the fourth and last help page, so its SortNum of 4 places it after the setup,
        /// loading and usage pages.
        /// </summary>
        [attLibPage(SortNum = 4, GroupID = "DESIGNTAB_HELP", Title = "其他问题", PageType = typeof(FourthUrlView.FourthUrlPage))]
        public const string PAGE_HELP_OTHER = "PAGE_HELP_OTHER";
    }
}
