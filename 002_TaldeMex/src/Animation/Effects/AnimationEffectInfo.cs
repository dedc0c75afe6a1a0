/*
 * Holds one PowerPoint animation effect: the constructor takes the effect, its type class, click
 * and enabled flags and a name, and fills the other fields with defaults.
 */
using Microsoft.Office.Interop.PowerPoint;

namespace Animation.Effects
{
    class AnimationEffectInfo
    {

        public float StepIndex;
        public float LevelIndex;
        public string AnimationName;
        public string Caption;
        public MsoAnimEffect Effect;
        public SyvoMex.EffectTypeClassType EffectType;
        public bool IsEnabled;
        public bool IsOnClick;
        public string Notes;

        public string Comment;

        public AnimationEffectInfo(MsoAnimEffect a, SyvoMex.EffectTypeClassType b, bool c, bool d, string e)
        {
            // Both indices start negative, at -1 and -2, because the constructor takes no
            // position.
            StepIndex = (float)-1;
            LevelIndex = -2f;
            AnimationName = "";
            // The caption comes from string table entry 84004, not from the name argument.
            Caption = Resources3.StringTable.GetString2(84004);
            Notes = "";
            Comment = "";
            this.Effect = a;
            this.EffectType = b;
            this.IsOnClick = c;
            this.IsEnabled = d;
            this.AnimationName = e;
        }

    }

}
