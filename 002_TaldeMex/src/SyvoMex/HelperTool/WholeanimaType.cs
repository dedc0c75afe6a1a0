namespace SyvoMex.HelperTool
{
    public enum WholeanimaType
    {
        Whole_Flash
    }
}
