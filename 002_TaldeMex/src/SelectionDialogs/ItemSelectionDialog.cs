using System.Runtime.CompilerServices;
using AnimationPersistence;
using App.Dialogs;

namespace SelectionDialogs
{
    /// <summary>The on-click flag of one group animation library entry (see App.Dialogs.OnClickFlagDialog).</summary>
    internal class ItemSelectionDialog : OnClickFlagDialog
    {
        private string entryId;
        private XmlAnimationStore.EffectRecord effectRecord;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemSelectionDialog(string id, XmlAnimationStore.EffectRecord record) : base(record.TriggerOnPageClick)
        {
            this.entryId = id;
            this.effectRecord = record;
        }

        protected override void SaveFlag(bool isOnClick)
        {
            this.effectRecord.TriggerOnPageClick = isOnClick;
            XmlAnimationStore.GetInstance().UpdateEffectFlag(this.entryId, this.effectRecord);
        }
    }
}
