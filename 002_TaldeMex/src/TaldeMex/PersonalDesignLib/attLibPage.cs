/*
 * Defines an attribute that can be placed at most once on a field to describe a page: the GroupID
 * it is filed under, a sort number, a name, a title, tip text, a Type and four display flags. It
 * carries the same GroupID, SortNum, ordering rule and flag defaults as attLibGroup, so pages can
 * be sorted the same way groups are.
 */
using System;
using TaldeMex.PersonalDesignLib;

namespace TaldeMex.PersonalDesignLib
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class attLibPage : Attribute
    {
        int num;
        /// <summary>
        /// 组排序号
        /// </summary>
        public int SortNum
        {
            get { return num; }
            set { num = value; }
        }

        string groupid;
        /// <summary>
        /// 组名称
        /// </summary>
        public string GroupID
        {
            get { return groupid; }
            set { groupid = value; }
        }

        string name;
        /// <summary>
        /// 输出的名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string title;
        /// <summary>
        /// 输出的标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        string tips;
        /// <summary>
        /// 输出的提示信息
        /// </summary>
        public string Tips
        {
            get { return tips; }
            set { tips = value; }
        }

        /// <summary>
        /// Holds a Type object, not an instance. Nothing in this class creates anything from it.
        /// </summary>
        Type pageType;
        /// <summary>
        /// 输出的页面类型
        /// </summary>
        public Type PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        /// <summary>
        /// Nulls sort first, then pages go in ascending SortNum. For SortNum 7 against 2 it returns
        /// 5, so b comes before a.
        /// </summary>
        public static int Sort(attLibPage a, attLibPage b)
        {
            if (a == null && b == null) { return 0; }
            if (a == null) { return -1; }
            if (b == null) { return 1; }

            return a.SortNum - b.SortNum;
        }



        /// <summary>
        /// Returns Title, not Name, so the display text and the Name can differ for the same page.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        bool isVisible;
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        bool isShowRelase;
        public bool IsShowRelase
        {
            get { return isShowRelase; }
            set { isShowRelase = value; }
        }

        bool isShowMSO;
        public bool IsShowMSO
        {
            get { return isShowMSO; }
            set { isShowMSO = value; }
        }

        bool isShowWPS;
        public bool IsShowWPS
        {
            get { return isShowWPS; }
            set { isShowWPS = value; }
        }

        /// <summary>
        /// All four flags default to true. Only flags named in the attribute usage, for example
        /// IsVisible = false, differ from this default.
        /// </summary>
        public attLibPage()
        {
            this.IsVisible = true;
            this.IsShowRelase = true;
            this.IsShowMSO = true;
            this.IsShowWPS = true;
        }
    }
}
