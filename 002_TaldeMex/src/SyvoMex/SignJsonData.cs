using System.Collections.Generic;

namespace SyvoMex
{
    /// <summary>
    /// Same shape as UserJsonData plus appkey and without sign; every field starts empty rather
    /// than null.
    /// </summary>
    public class SignJsonData
    {
        public string appid;
        public string appkey;
        public string model;
        public string action;
        public Dictionary<string, string> data;
        public SignJsonData()
        {
            appid = string.Empty;
            appkey = string.Empty;
            model = string.Empty;
            action = string.Empty;
            data = new Dictionary<string, string>();
        }
    }
}
