namespace PhrasePicker
{
    internal partial class PhrasePickerForm
    {
        /// <summary>
        /// The phrase lists the group combo box offers, in the order they are added to it.
        /// </summary>
        internal enum PhraseGroup
        {
            常用短语,
            网络用语,
            活动习惯,
            颜文字
        }
    }
}
