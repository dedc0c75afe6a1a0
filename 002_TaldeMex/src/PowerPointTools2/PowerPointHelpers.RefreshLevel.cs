namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Account level of the signed-in user, as the account server names it. None means nobody
        /// is signed in; the levels above Basic are the paid ones, in increasing order.
        /// </summary>
        public enum RefreshLevel
        {
            None,
            Basic,
            Standard,
            Enhanced,
            Full
        }
    }
}
