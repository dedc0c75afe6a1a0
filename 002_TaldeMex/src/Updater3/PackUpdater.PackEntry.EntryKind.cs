namespace Updater3
{
    internal partial class PackUpdater
    {
        internal partial class PackManifest
        {
            public partial class PackEntry
            {
                /// <summary>
                /// What an entry of the pack list asks for: a library file to install (the default),
                /// or an old file to delete at TargetPath.
                /// </summary>
                public enum EntryKind
                {
                    None,
                    Lib_DeleteOldFile
                }
            }
        }
    }
}
