using System;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// 控件的对用户权限限制类型
    /// </summary>
    [Serializable]
    [Flags]
    public enum EUserMode
    {
        /// <summary>
        /// 不限制
        /// </summary>
        None = 0,
        /// <summary>
        /// 开发者模式
        /// </summary>
        Developer = 1,
        /// <summary>
        /// 设计者模式
        /// </summary>
        Designer = 2,
        /// <summary>
        /// 插件VIP用户
        /// </summary>
        VipUser = 4,
        /// <summary>
        /// 普通用户
        /// </summary>
        OrdinaryUser = 8,
        /// <summary>
        /// 全部
        /// </summary>
        All = Developer | Designer | VipUser | OrdinaryUser,
    }
}
