using System;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// 版本类型
    /// </summary>
    [Serializable]
    [Flags]
    public enum EApplicationType
    {
        /// <summary>
        /// Zero matches no version, so HasFlag(UNKNOW) is true for every value; compare against
        /// UNKNOW with equality instead. The combined members work out to AllMSO = 63, AllWPS = 448
        /// and AllVision = 511.
        /// </summary>
        UNKNOW = 0,
        /// <summary>
        /// Office 2003
        /// </summary>
        MSO03 = 1,
        /// <summary>
        /// Office 2007
        /// </summary>
        MSO07 = 2,
        /// <summary>
        /// Office 2010
        /// </summary>
        MSO10 = 4,
        /// <summary>
        /// Office 2013
        /// </summary>
        MSO13 = 8,
        /// <summary>
        /// Office 2016
        /// </summary>
        MSO16 = 16,
        /// <summary>
        /// Office 365
        /// </summary>
        MSO365 = 32,
        /// <summary>
        /// Wps 2013
        /// </summary>
        WPS13 = 64,
        /// <summary>
        /// Wps 2016
        /// </summary>
        WPS16 = 128,
        /// <summary>
        /// Wps 2019
        /// </summary>
        WPS19 = 256,
        /// <summary>
        /// Ms Office
        /// </summary>
        AllMSO = MSO03 | MSO07 | MSO10 | MSO13 | MSO16 | MSO365,
        /// <summary>
        /// Wps Office
        /// </summary>
        AllWPS = WPS13 | WPS16 | WPS19,
        /// <summary>
        /// 全部
        /// </summary>
        AllVision = MSO03 | MSO07 | MSO10 | MSO13 | MSO16 | MSO365 | WPS13 | WPS16 | WPS19,
    }
}
