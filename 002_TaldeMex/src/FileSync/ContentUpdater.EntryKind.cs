namespace FileSync
{
    partial class ContentUpdater
    {
        public partial class FileEntry
        {
            /// <summary>
            /// What a manifest entry updates: a plain file copied into place, or a registry value.
            /// </summary>
            public enum EntryKind
            {
                txt_file,
                reg_file
            }
        }
    }
}
