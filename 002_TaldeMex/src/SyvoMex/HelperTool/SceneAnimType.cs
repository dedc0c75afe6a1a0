namespace SyvoMex.HelperTool
{
    public enum SceneAnimType
    {
        SceneNone,
        SceneTimeLine
    }
}
