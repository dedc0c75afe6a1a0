namespace PowerPoint.AnimationCopy;

/// <summary>
/// How much of a media effect's play settings is copied: the default value copies only whether
/// the media hides while not playing; any other value copies every setting.
/// </summary>
internal enum PlaySettingsMode
{
}
