using System.Collections.Generic;

namespace SyvoMex
{
    /// <summary>
    /// Request body whose fields start empty rather than null, so every field is present even when
    /// unset.
    /// </summary>
    public class UserJsonData
    {
        public string appid;
        public string model;
        public string action;
        public Dictionary<string, string> data;
        public string sign;
        public UserJsonData()
        {
            appid = string.Empty;
            model = string.Empty;
            action = string.Empty;
            data = new Dictionary<string, string>();
            sign = string.Empty;
        }
    }
}
