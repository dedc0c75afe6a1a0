/*
 * Defines an attribute that can be placed at most once on a field to describe a group: its
 * GroupID, a sort number, a title, two icon names and four display flags. Sort compares two of
 * these attributes by SortNum, and ToString returns the Title.
 */
using System;
using TaldeMex.PersonalDesignLib;

namespace TaldeMex.PersonalDesignLib
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class attLibGroup : Attribute
    {
        string groupid;
        /// <summary>
        /// 组名称
        /// </summary>
        public string GroupID
        {
            get { return groupid; }
            set { groupid = value; }
        }

        int num;
        /// <summary>
        /// 组排序号
        /// </summary>
        public int SortNum
        {
            get { return num; }
            set { num = value; }
        }

        string name;
        /// <summary>
        /// 输出的名称
        /// </summary>
        public string Title
        {
            get { return name; }
            set { name = value; }
        }

        string n;
        /// <summary>
        /// 默认图标名称
        /// </summary>
        public string IconNormal
        {
            get { return n; }
            set { n = value; }
        }

        string s;
        /// <summary>
        /// 选中时图标名称
        /// </summary>
        public string IconSelected
        {
            get { return s; }
            set { s = value; }
        }



        /// <summary>
        /// Orders ascending by SortNum and puts nulls first: for SortNum 3 and 5 it returns -2, so
        /// a comes before b. Two nulls compare as equal.
        /// </summary>
        public static int Sort(attLibGroup a, attLibGroup b)
        {
            if (a == null && b == null) { return 0; }
            if (a == null) { return -1; }
            if (b == null) { return 1; }

            return a.SortNum - b.SortNum;
        }

        public override string ToString()
        {
            // Returns Title as it is, so this is null when the attribute usage never sets Title.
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
        /// All four flags start as true. A field marked with this attribute keeps every flag set
        /// unless the usage turns one off by name, for example IsShowWPS = false.
        /// </summary>
        public attLibGroup()
        {
            this.IsVisible = true;
            this.IsShowRelase = true;
            this.IsShowMSO = true;
            this.IsShowWPS = true;
        }
    }
}
