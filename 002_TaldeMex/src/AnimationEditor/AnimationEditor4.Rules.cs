/*
 * Fills the form's SlideInfos list with a fixed table of PointValueKind descriptors, each holding
 * an integer id, a ChoiceValue group, an ActionKind, a ValueKind and an EffectDirection.
 * BuildRules clears the list and then appends entries in three consecutive groups: WPP with ids 1
 * to 8, Animation with ids 100 to 117, and BuiltinOld with ids 1000 to 1015. One more WPP entry,
 * id 1098, is added only when the current animation reports the APP_WPS application type and an
 * appVersion of 10 or higher, so the list ends with 43 entries in that case and 42 otherwise.
 * Entries stay in insertion order, not id order, so any reader that indexes SlideInfos by position
 * sees exactly this sequence.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static SyvoMex.TaldeMex;

namespace AnimationEditor
{
    partial class AnimationEditor4 : App.Common.TitleBarForm
    {
        /// <summary>
        /// NoInlining makes the JIT compile BuildRules as its own method instead of copying its
        /// body into callers; it has no effect on the entries produced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void BuildRules()
        {
            // The list is emptied first, so calling BuildRules again rebuilds the same table
            // instead of appending a second copy of each entry.
            SlideInfos.Clear();
            // The WPP group starts with id 8 rather than 1. Inside each group the ids are
            // deliberately unsorted, so any change to this order changes the positions readers
            // see.
            SlideInfos.Add(new PointValueKind(8, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            // Ids 1, 2, 4, 3 and 5 all use ActionKind.LTF with EffectDirection.Single. Among the
            // eight fixed WPP entries only 6 and 7 differ.
            SlideInfos.Add(new PointValueKind(1, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(2, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(4, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(3, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            // Across this table every ActionKind.LPF entry is paired with EffectDirection.LPF. The
            // same pairing appears at ids 101, 114, 1005, 1007, 1009 and 1012.
            SlideInfos.Add(new PointValueKind(7, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            SlideInfos.Add(new PointValueKind(5, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            // Id 6 is the only fixed WPP entry with EffectDirection.Triple. With it the WPP group
            // holds eight entries.
            SlideInfos.Add(new PointValueKind(6, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Triple));
            // Both conditions must hold. appVersion is cast to int before the comparison. For
            // example, APP_WPS with version 10 adds id 1098, while APP_WPS with version 9, or any
            // other application type at any version, skips it.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 10)
            {
                // Because this entry is added before the Animation group, it becomes the ninth WPP
                // entry and shifts every later entry one position down. Id 1098 is its only WPP
                // entry outside the range 1 to 8.
                SlideInfos.Add(new PointValueKind(1098, PointValueKind.ChoiceValue.WPP, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Triple));
            }
            // Id 104 is the only entry in the table with ValueKind.TwoAttributes. Each
            // ActionKind.Trianometric entry here, at 104, 112 and 1011, uses EffectDirection.non.
            SlideInfos.Add(new PointValueKind(104, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.Trianometric, PointValueKind.ValueKind.TwoAttributes, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(106, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(101, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            // Every ActionKind.LPS entry in the table, in all three groups, uses
            // EffectDirection.non. Ids 100 to 110 here are consecutive LPS entries except 101 and
            // 106.
            SlideInfos.Add(new PointValueKind(100, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(102, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(109, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(105, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(110, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(108, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(107, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(103, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            // Ids 116, 113 and 117 are the only entries that use EffectDirection.Doubly.
            SlideInfos.Add(new PointValueKind(116, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Doubly));
            SlideInfos.Add(new PointValueKind(113, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Doubly));
            SlideInfos.Add(new PointValueKind(117, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Doubly));
            SlideInfos.Add(new PointValueKind(112, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.Trianometric, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(115, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(114, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            // Id 111 closes the Animation group, giving 18 entries for ids 100 to 117.
            // EffectDirection.Quartic appears only here and at BuiltinOld ids 1002, 1014 and 1015.
            SlideInfos.Add(new PointValueKind(111, PointValueKind.ChoiceValue.Animation, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Quartic));
            // The BuiltinOld group begins here and runs to the end of the method with 16 entries
            // covering ids 1000 to 1015.
            SlideInfos.Add(new PointValueKind(1002, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Quartic));
            SlideInfos.Add(new PointValueKind(1003, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(1001, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(1000, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(1008, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(1009, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            SlideInfos.Add(new PointValueKind(1005, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            SlideInfos.Add(new PointValueKind(1007, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            SlideInfos.Add(new PointValueKind(1004, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(1012, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.LPF));
            SlideInfos.Add(new PointValueKind(1010, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LPS, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(1013, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            // Id 1011 is the only entry whose ValueKind is Trianometric. Every other entry outside
            // 104 uses ValueKind.SingleObject.
            SlideInfos.Add(new PointValueKind(1011, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.Trianometric, PointValueKind.ValueKind.Trianometric, PointValueKind.EffectDirection.non));
            SlideInfos.Add(new PointValueKind(1006, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Single));
            SlideInfos.Add(new PointValueKind(1015, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Quartic));
            // Id 1014 is the last entry, so for a WPS version 10 or later its index is 42, and
            // otherwise it is 41.
            SlideInfos.Add(new PointValueKind(1014, PointValueKind.ChoiceValue.BuiltinOld, PointValueKind.ActionKind.LTF, PointValueKind.ValueKind.SingleObject, PointValueKind.EffectDirection.Quartic));
        }
    }
}
