namespace UpdateService
{
    internal partial class UpdateManager
    {
        internal partial class ManifestOption
        {
            /// <summary>
            /// Where an update option's data belongs; read from the option's t attribute, by name or number.
            /// </summary>
            internal enum TargetRoot
            {
                CommonData
            }
        }
    }
}
