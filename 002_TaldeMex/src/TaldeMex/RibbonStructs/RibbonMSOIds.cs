namespace TaldeMex.RibbonStructs
{
    using System.Collections.Generic;

    /// <description>
    /// 功能区使用的控件
    /// </description>
    public class RibbonMSOIds
    {
        /// <description>
        /// 插入页面
        /// </description>
        public static readonly string GALLERY_SlideNewGalleryInsert = "SlideNewGalleryInsert";

        /// <description>
        /// 动画方案库
        /// </description>
        public static readonly string GALLERY_AnimationAddGallery = "AnimationAddGallery";

        /// <description>
        /// 自定义 自定义动画
        /// </description>
        public static readonly string CTRL_AnimationCustom = "AnimationCustom";

        /// <description>
        /// 添加触发器
        /// </description>
        public static readonly string CTRL_AnimationTriggerAddMenu = "AnimationTriggerAddMenu";

        /// <description>
        /// 动画刷
        /// </description>
        public static readonly string CTRL_AnimationPainter = "AnimationPainter";

        /// <description>
        /// 功能区TAB索引
        /// </description>
        public static List<string> LIST_TABs = new List<string>
        {
            "TabAppMore",
            "TabHome",
            "TabInsert",
            "TabDesign",
            "TabTransitions",
            "TabAnimations",
            "SlideShowTab",
            "TabReview",
            "TabView",
            "TabAddIns",
            "TabPlayAnimation",
            "TabPresenceAssist",
            "TabDevTools",
            "TabInternational",
            "TabTaldeMex",
            "TabTaldeMexM",
            "TabTOP_PA",
            "TabTOP_APP",
            "TabTOP_Shape",
            "TabTOP_Texts",
            "TabTOP_Video",
            "TabTOP_Audio",
            "TabTOP_Timeline",
            "TabTOP_Help",
            "TabTOP_Custom1",
            "TabTOP_Custom2",
            "TabTOP_Custom3",
            "TabTOP_Custom4",
            "TabTOP_Custom5",
            "TabTOP_Custom6",
        };

        /// <description>
        /// 功能区组索引
        /// </description>
        public static List<string> LIST_GROUPs = new List<string>
        {
            "GroupTrigger",
            "GroupEditing",
            "GroupParting",
            "GroupAnimation",
            "GroupMorph",
            "GroupPreview",
            "GroupW10",
            "GroupClipboard",
            "GroupTOUCHIN",
            "GroupText2",
            "GroupImages",
            "GroupSymbols",
            "GroupMedia",
            "GroupActive",
            "GroupLinks",
            "GroupComments",
            "GroupCaptions",
            "GroupAlways",
            "GroupTransition",
            "GroupSetup",
            "GroupViews2",
            "GroupPublish",
            "GroupColor",
            "GroupInk",
            "GroupSend",
            "GroupSetSlide",
            "GroupMacros",
            "GroupAdd-ins",
            "GroupHelp",
            "GroupAppError",
            "GroupState",
            "GroupView",
            "GroupPlayAnimationZoom",
            "GroupPlayAnimationMember",
            "GroupAnimationPage",
            "GroupAnimListUpdate",
            "GroupNoteshead",
            "GroupTrigger",
            "GroupEditing",
            "GroupParting",
            "GroupAnimation",
            "GroupMorph",
            "GroupPreview",
            "GroupAnimationEffectNo",
            "GroupAnimationColor",
            "GroupAnimationWarp",
            "GroupLinks",
            "GroupAnimationForms",
            "GroupAnimationMorph",
            "GroupAnimationMotion",
            "GroupAnimationWarp",
            "GroupLinks",
            "GroupAnimationForms",
            "GroupAnimationMouse",
            "GroupAnimationLenth",
            "GroupAnimationWarp",
            "GroupLinks",
            "GroupMedia",
            "GroupAnimationForms",
            "GroupAnimationShape",
            "GroupAnimationShape2",
            "GroupAnimationShape",
            "GroupAnimationShape2",
            "GroupAnimationShape3",
            "GroupAnimationForms2",
            "GroupAdd-ins",
            "GroupAnimationTransf",
            "GroupAnimationTransfAdv",
            "GroupAnimationTransfBld",
            "GroupAnimationTransfDuring",
            "GroupAnimationTransfAfter",
            "GroupAnimationCtrl",
            "GroupAnimationOption1",
            "GroupAnimationOption2",
            "GroupAnimationOption3",
            "GroupAnimationOption4",
            "GroupAnimationTree",
            "GroupAnimationRoot",
            "GroupAnimationStartModel",
            "GroupAnimationPaddle",
            "GroupAnimationTrigger",
            "GroupAnimationExectue",
            "GroupAnimationPress",
            "GroupAdvanceAnimation",
            "GroupAnimationTime",
            "GroupAnimationTime2",
            "GroupAnimationTrigger",
            "GroupAnimationOption1",
            "GroupAnimationOption2",
            "GroupAnimationOption3",
            "GroupAnimationDisp",
            "GroupAnimationDisp2",
            "GroupAnimationOption1",
            "GroupAnimationOption2",
            "GroupAnimationOption3",
            "GroupAnimationDisp",
            "GroupAnimationDisp3",
            "GroupAnimationDisp4",
            "GroupAnimationOption3",
            "GroupAnimationBtns",
            "GroupAnimationBtns2",
            "GroupAnimationWords",
            "GroupAnimationConjuctions",
            "GroupAnimationWordsReps",
            "GroupAnimationSpecial",
            "GroupAnimationBtns3",
            "GroupAnimationTextAmend",
            "GroupAnimationBtns4",
            "GroupAnimationNotes1",
            "GroupAnimationNotes2",
            "GroupAnimationOption3",
            "GroupAnimationTab",
            "GroupAnimationFiles",
            "GroupAnimationOption3",
            "GroupAnimationDisp",
            "GroupAnimationTab",
            "GroupAnimationTLnes",
            "GroupAnimationOption3",
            "GroupAnimationDisp",
            "GroupAnimationTab",
            "GroupAnimationTime3",
            "GroupAnimationOption3",
            "GroupAnimationDisp",
            "GroupAnimationBtns5",
            "GroupAnimationAra1",
            "GroupAnimationIsle1",
            "GroupAnimationPath1",
        };

        /// <description>
        /// 功能区右键菜单索引
        /// </description>
        public static List<string> LIST_ContextMenus = new List<string>
        {
            "ContextMenuAnimate",
            "ContextMenuCmpd",
            "PowerPointSlideSorterSelection",
            "ContextMenuAnimationsList",
            "ContextMenuCopyAnimationsToClipboard",
            "ContextMenuRegroup",
            "ContextMenuGroupWithScale",
            "PowerPointText",
            "contextMenuSlideTransitionZoom",
            "contextMenuSlideTransitionDesigner",
            "ContextMenuSlideTransitionsList",
            "ContextMenuTabularObjects",
            "contextMenuAddRows",
            "ContextMenuDrillDown",
            "ContextMenuPublish",
        };

        /// <description>
        /// 功能区图库索引
        /// </description>
        public static List<string> LIST_GALLERYs = new List<string>
        {
            GALLERY_SlideNewGalleryInsert,
            GALLERY_AnimationAddGallery,
        };

        /// <description>
        /// 功能区控件索引
        /// </description>
        public static List<string> LIST_CTRLs = new List<string>
        {
            CTRL_AnimationCustom,
            CTRL_AnimationTriggerAddMenu,
            CTRL_AnimationPainter
        };
    }
}
