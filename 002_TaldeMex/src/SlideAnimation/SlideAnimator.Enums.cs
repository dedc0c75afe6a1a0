/*
 * Declares four enumerations nested in SlideAnimator that name animation solutions, animation
 * groups, page kinds and fill scopes as integer constants. Their values follow declaration order,
 * so inserting or reordering a member shifts every later number.
 */
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using System.CodeDom.Compiler;

namespace SlideAnimation {
    internal partial class SlideAnimator {
        /// <summary>
        /// Values rise by one per line from Solution_Mixed at 0, so Solution_Ripple is 8 and
        /// Soulution_StepFlapZoom is 30; any stored or compared numbers depend on this order.
        /// </summary>
        public enum AnimationSolution
        {
            Solution_Mixed = 0,
            Solution_AutoFollow,
            Solution_ExposureShow,
            Solution_Num,
            Solution_StepStrong,
            Solution_StepShow,
            Solution_ScaleInOut,
            Solution_PK,
            Solution_Ripple,//水波
            Solution_Tail,
            Solution_ShowInCenter,
            Solution_MoveCureLine,
            Solution_Fade,
            Solution_PictureTurn,
            Solution_PictureMove,
            Solution_Frame,
            Solution_Content,
            Solution_StongInCenter,
            Solution_HorseLampr,//跑马灯
            Solution_FromToFly,
            Solution_LineFly,
            Solution_Shadow,
            Solution_Grain,
            Solution_OnPicture,
            Solution_MergePage,
            Solution_MoveToPoint,//移动到点
            Solution_PictureShow,
            Solution_Flash,
            Soulution_StepLineShow,
            Soulution_StepScaleMove,
            Soulution_StepFlapZoom
        }
        /// <summary>
        /// None is 0 and each later member adds one, ending with Sp_Num at 7.
        /// </summary>
        public enum AnimationGroup
        {
            None = 0,
            Sp_Normal,
            Sp_TimeLine,
            Sp_TimePoint,
            Sp_TimeText,
            Sp_ScaleSource,
            Sp_ScaleSp,
            Sp_Num
        }
        /// <summary>
        /// Page_Head is 0 and Page_End is 4, counting in the order written.
        /// </summary>
        public enum PageKind
        {
            Page_Head, Page_Cat, Page_Trans, Page_Content, Page_End
        }
        /// <summary>
        /// SceneText is 0, so SceneFillRange, the last member, is 6.
        /// </summary>
        public enum FillScope
        {
            SceneText = 0, SceneNumber, SceneShape, SceneSmartText, SceneSmartPic, SceneCutting,SceneFillRange
        }
    }
}
