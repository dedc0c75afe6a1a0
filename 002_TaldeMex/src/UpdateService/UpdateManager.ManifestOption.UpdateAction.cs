namespace UpdateService
{
    internal partial class UpdateManager
    {
        internal partial class ManifestOption
        {
            /// <summary>
            /// What an update option is for; read from the option's category attribute, by name or number.
            /// </summary>
            internal enum UpdateAction
            {
                Common
            }
        }
    }
}
