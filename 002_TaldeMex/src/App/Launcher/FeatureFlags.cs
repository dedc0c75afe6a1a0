namespace App.Launcher
{
    /// <summary>
    /// The results of the compatibility checks run by the update window. Each flag starts set,
    /// meaning the check has not passed, and is cleared when its check succeeds.
    /// </summary>
    internal class FeatureFlags
    {
        public bool OptionOne = true;
        public bool OptionTwo = true;
        public bool OptionThree = true;
        public bool OptionFour = true;
        public bool OptionFive = true;
        public bool OptionSix = true;
        public bool OptionSeven = true;
        public bool OptionEight = true;
        public bool OptionTwelve = true;
        public bool OptionThirteen = true;
    }
}
