using System.Runtime.CompilerServices;
using Animation.Effects;
using App.Animations;

namespace App.Dialogs
{
    /// <summary>The on-click flag of one animation library entry (see OnClickFlagDialog).</summary>
    internal class ProfileEditDialog : OnClickFlagDialog
    {
        private string entryId;
        private AnimationEffectInfo effectInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProfileEditDialog(string id, AnimationEffectInfo info) : base(info.IsOnClick)
        {
            this.entryId = id;
            this.effectInfo = info;
        }

        protected override void SaveFlag(bool isOnClick)
        {
            this.effectInfo.IsOnClick = isOnClick;
            AnimationXmlStore.Instance().UpdateEntryFlag(this.entryId, this.effectInfo);
        }
    }
}
