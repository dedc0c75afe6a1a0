/*
 * Counts how often named functions are used and decides whether a given name is among the most
 * used in its group. A lazily created single instance holds six lists of name/count entries, one
 * per group, seeded with fixed names and count zero. The constructor then takes a file path from
 * the current user's registry key and overwrites seeded counts from that file's sections.
 * RecordUsage adds one to the first entry matching a name, and IsFrequentlyUsed re-sorts every
 * list by count and checks the entry's rank. The finalizer writes all six lists back to the same
 * path as XML.
 */
using System;
using System.Xml;
using XmlDom;
using System.Collections.Generic;
using Ionic.Zip;
using Microsoft.Win32;
using System.Linq;
using RegistryAccess;

namespace UsageTracking
{
    /// <summary>
    /// 函数访问频率
    /// </summary>
    class UsageTracker
    {
        /// <summary>
        /// The six groups are public and SortFor replaces each with a new sorted list, so code that
        /// kept an earlier reference keeps seeing the old, unsorted list; the same name can sit in
        /// several groups (for example "showsprites" is in Commands and Dialogs), and lookups stop
        /// at the first group holding it.
        /// </summary>
        public List<UsageEntry> Panels = null;
        public List<UsageEntry> Dialogs = null;
        public List<UsageEntry> Views = null;
        public List<UsageEntry> Tabs = null;
        public List<UsageEntry> Menus = null;
        public List<UsageEntry> Commands = null;
        // 保存路径
        private string savePath;

        /// <summary>
        /// One tracked name with its use count; entries are shared objects, so incrementing Count
        /// through any lookup changes the copy held in its list.
        /// </summary>
        public class UsageEntry
        {
            public string Name;
            public int Count;

            public UsageEntry(string funname, int nCount)
            {
                // Names are stored lowercased so the loader, which lowercases XML element names
                // before comparing, and the lookups can match regardless of the caller's casing; a
                // null name throws here.
                Name = funname.ToLower();
                Count = nCount;
            }
        }

        /// <summary>
        /// 单例函数
        /// </summary>
        static UsageTracker instance;
        /// <summary>
        /// 单例操作函数
        /// </summary>
        /// <returns></returns>
        public static UsageTracker GetInstance()
        {
            // Created on first call and reused after; the constructor seeds the lists and reads
            // saved counts, so the first call carries the registry and file cost.
            if (instance == null)
            {
                instance = new UsageTracker();
            }
            return instance;
        }

        
        /// <summary>
        /// 构造函数
        /// </summary>
        private UsageTracker()
        {
            // The lists must exist before InitEverything runs, since it adds the seeded entries to
            // them and then searches them while loading counts.
            Panels = new List<UsageEntry>();
            Dialogs = new List<UsageEntry>();
            Views = new List<UsageEntry>();
            Tabs = new List<UsageEntry> ();
            Commands = new List<UsageEntry>();
            Menus = new List<UsageEntry>();
            // 初始化
            InitEverything();
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        ~UsageTracker()
        {
            // 保存信息
            SaveInfo();
        }
        /// <summary>
        /// 初始化成员函数
        /// </summary>
        private void InitEverything() {
            // Seed order matters: OrderByDescending keeps the existing order for equal counts, so
            // with all counts at zero the first seeded names rank highest, e.g. "showsprites" and
            // "showsprite" are the top two Commands.
            Commands.Add(new UsageEntry("showsprites", 0));
            Commands.Add(new UsageEntry("showsprite", 0));
            Commands.Add(new UsageEntry("showsprite2", 0));
            Commands.Add(new UsageEntry("showcell", 0));
            Commands.Add(new UsageEntry("showcell2", 0));
            Commands.Add(new UsageEntry("showquad", 0));
            Commands.Add(new UsageEntry("showquad2", 0));
            Commands.Add(new UsageEntry("showcircle", 0));
            Commands.Add(new UsageEntry("showcircle2", 0));
            Commands.Add(new UsageEntry("showtext", 0));
            Commands.Add(new UsageEntry("showtext2", 0));
            Commands.Add(new UsageEntry("showxml", 0));
            Commands.Add(new UsageEntry("showxaml", 0));
            // Stored as "showxmlformtype" because the constructor lowercases it.
            Commands.Add(new UsageEntry("showxmlformType", 0));
            Commands.Add(new UsageEntry("showtree", 0));
            Commands.Add(new UsageEntry("setcamerstart", 0));
            Commands.Add(new UsageEntry("addbrotherstep", 0));
            Menus.Add(new UsageEntry("textinit", 0));
            Menus.Add(new UsageEntry("textend", 0));
            Menus.Add(new UsageEntry("textinit2", 0));
            Menus.Add(new UsageEntry("xmlwordinit", 0));
            Menus.Add(new UsageEntry("excelinit", 0));
            Menus.Add(new UsageEntry("excelendsave", 0));
            Menus.Add(new UsageEntry("appendlayout", 0));
            Menus.Add(new UsageEntry("appendlayout2", 0));
            Menus.Add(new UsageEntry("settitle", 0));
            Menus.Add(new UsageEntry("settitle2", 0));
            Menus.Add(new UsageEntry("matrixinit", 0));
            Menus.Add(new UsageEntry("matrixinit2", 0));
            Menus.Add(new UsageEntry("newsheet", 0));
            Menus.Add(new UsageEntry("setchartdata", 0));
            Menus.Add(new UsageEntry("setchartdata2", 0));
            Menus.Add(new UsageEntry("setchartframe", 0));
            Menus.Add(new UsageEntry("setchartframe2", 0));
            Menus.Add(new UsageEntry("setchartlinepoint", 0));
            Menus.Add(new UsageEntry("wordinit", 0));
            Menus.Add(new UsageEntry("wordinit2", 0));
            Menus.Add(new UsageEntry("wordtreeinit", 0));
            Menus.Add(new UsageEntry("wordtablegridcols", 0));
            Menus.Add(new UsageEntry("wordtableaddcell", 0));
            Menus.Add(new UsageEntry("tableasyncinit", 0));
            Menus.Add(new UsageEntry("tablesyncinit", 0));
            Menus.Add(new UsageEntry("tableaddchildcolwidth", 0));
            Menus.Add(new UsageEntry("tableaddchildcolheight", 0));
            Menus.Add(new UsageEntry("taskinit", 0));
            Menus.Add(new UsageEntry("taskattr", 0));
            Menus.Add(new UsageEntry("taskattr2", 0));
            Menus.Add(new UsageEntry("tasksetparentid", 0));
            Menus.Add(new UsageEntry("taskaddattrvalue", 0));
            Menus.Add(new UsageEntry("ppttaskinit", 0));
            Menus.Add(new UsageEntry("treeinit", 0));
            Menus.Add(new UsageEntry("treeinsertchild", 0));
            Menus.Add(new UsageEntry("treeinsertbrother", 0));
            Menus.Add(new UsageEntry("getusedrange", 0));
            Menus.Add(new UsageEntry("wordread", 0));
            Menus.Add(new UsageEntry("wordreadbyte", 0));
            Menus.Add(new UsageEntry("xmlwordread", 0));
            Menus.Add(new UsageEntry("tablereadobject", 0));
            Menus.Add(new UsageEntry("tableinitheight", 0));
            Menus.Add(new UsageEntry("wordinserttablerow", 0));
            Menus.Add(new UsageEntry("wordinserttable", 0));
            Menus.Add(new UsageEntry("wordgettable", 0));
            // Every name seeded into Dialogs also appears in Commands, so lookups that search
            // Commands first return the Commands entry for these names.
            Dialogs.Add(new UsageEntry("showsprites", 0));
            Dialogs.Add(new UsageEntry("showcircle2", 0));
            Dialogs.Add(new UsageEntry("showtext", 0));
            Dialogs.Add(new UsageEntry("showxml", 0));
            Dialogs.Add(new UsageEntry("addbrotherstep", 0));
            Dialogs.Add(new UsageEntry("showxaml", 0));
            Dialogs.Add(new UsageEntry("showxmlformType", 0));
            Dialogs.Add(new UsageEntry("showtree", 0));
            Dialogs.Add(new UsageEntry("setcamerstart", 0));
            // Panels, Views and Tabs are seeded with names that also appear in Menus, which is
            // searched before them.
            Panels.Add(new UsageEntry("textinit", 0));
            Panels.Add(new UsageEntry("newsheet", 0));
            Panels.Add(new UsageEntry("setchartdata", 0));
            Panels.Add(new UsageEntry("setchartdata2", 0));
            Panels.Add(new UsageEntry("setchartframe", 0));
            Panels.Add(new UsageEntry("setchartframe2", 0));
            Views.Add(new UsageEntry("wordtreeinit", 0));
            Views.Add(new UsageEntry("wordtablegridcols", 0));
            Views.Add(new UsageEntry("wordtableaddcell", 0));
            Views.Add(new UsageEntry("tableasyncinit", 0));
            Views.Add(new UsageEntry("matrixinit", 0));
            Views.Add(new UsageEntry("tablesyncinit", 0));
            Views.Add(new UsageEntry("tableaddchildcolwidth", 0));
            Views.Add(new UsageEntry("tableaddchildcolheight", 0));
            Views.Add(new UsageEntry("taskinit", 0));
            Views.Add(new UsageEntry("taskattr", 0));
            Tabs.Add(new UsageEntry("ppttaskinit", 0));
            Tabs.Add(new UsageEntry("treeinit", 0));
            Tabs.Add(new UsageEntry("treeinsertbrother", 0));
            Tabs.Add(new UsageEntry("getusedrange", 0));
            Tabs.Add(new UsageEntry("wordread", 0));
            Tabs.Add(new UsageEntry("settitle2", 0));
            Tabs.Add(new UsageEntry("settitle", 0));
            Tabs.Add(new UsageEntry("wordreadbyte", 0));
            Tabs.Add(new UsageEntry("xmlwordread", 0));
            Tabs.Add(new UsageEntry("tablereadobject", 0));
            Tabs.Add(new UsageEntry("tableinitheight", 0));
            Tabs.Add(new UsageEntry("wordinserttablerow", 0));
            Tabs.Add(new UsageEntry("wordinserttable", 0));
            Tabs.Add(new UsageEntry("wordgettable", 0));
            Tabs.Add(new UsageEntry("matrixinit2", 0));
            // 尝试读取摸求访问频率
            try
            {
                // The save path comes from the "funcsDir" value under Software\TaldeMex; if that
                // value is absent it is built from the "IncomeDir" value plus "\data\funcs.xml"
                // and written back, so later runs read the stored path.
                RegistryHelper regeditObj = RegistryHelper.GetInstance();
                string incomeDir = regeditObj.GetKeyValue(Registry.CurrentUser, "Software\\TaldeMex", "IncomeDir");
                if (!regeditObj.IsRegeditExit(Registry.CurrentUser, "Software\\TaldeMex", "funcsDir"))
                {
                    regeditObj.SetRegValue(Registry.CurrentUser, "Software\\TaldeMex", "funcsDir", incomeDir + "\\data\\funcs.xml", RegistryValueKind.String);
                    savePath = incomeDir + "\\data\\funcs.xml";
                } else
                {
                    // An existing "funcsDir" value is used as stored, even if it differs from the
                    // IncomeDir-based default.
                    savePath = regeditObj.GetKeyValue(Registry.CurrentUser, "Software\\TaldeMex", "funcsDir");
                }
                // Any failure from here on, such as a missing file or a count that is not a
                // number, drops into the empty catch: counts already applied stay, the rest keep
                // their seeded zero, and savePath keeps whatever was set before the failure.
                EncryptedXmlDocument docObj = new EncryptedXmlDocument();
                docObj.Load(savePath);
                // Each section is read the same way: walk its child nodes, lowercase each node
                // name, find the entry with that name in one list, and replace its count with the
                // node's text; child names with no matching entry are skipped, and a missing
                // section leaves that list unchanged.
                XmlNode nodePath2 = docObj.SelectSingleNode("/funcs/comslv7");
                if (nodePath2 != null)
                {
                    XmlNode nodeList2 = nodePath2.FirstChild;
                    while (nodeList2 != null)
                    {
                        UsageEntry objObject2 = Dialogs.Find(x => (x.Name == nodeList2.Name.ToLower()));
                        // Convert.ToInt32 throws on text such as "abc", which ends all remaining
                        // loading through the catch below; an empty element gives InnerText "" and
                        // also throws.
                        if (objObject2 != null) objObject2.Count = Convert.ToInt32(nodeList2.InnerText);
                        nodeList2 = nodeList2.NextSibling;
                    }
                }
                XmlNode nodePath4 = docObj.SelectSingleNode("/funcs/oper1");
                if (nodePath4 != null)
                {
                    XmlNode nodeList4 = nodePath4.FirstChild;
                    while (nodeList4 != null)
                    {
                        UsageEntry objObject4 = Panels.Find(x => (x.Name == nodeList4.Name.ToLower()));
                        if (objObject4 != null) objObject4.Count = Convert.ToInt32(nodeList4.InnerText);
                        nodeList4 = nodeList4.NextSibling;
                    }
                }
                XmlNode nodePath3 = docObj.SelectSingleNode("/funcs/oper2");
                if (nodePath3 != null)
                {
                    XmlNode nodeList3 = nodePath3.FirstChild;
                    while (nodeList3 != null)
                    {
                        UsageEntry objObject3 = Views.Find(x => (x.Name == nodeList3.Name.ToLower()));
                        if (objObject3 != null) objObject3.Count = Convert.ToInt32(nodeList3.InnerText);
                        nodeList3 = nodeList3.NextSibling;
                    }
                }
                XmlNode nodePath5 = docObj.SelectSingleNode("/funcs/oper3");
                if (nodePath5 != null)
                {
                    XmlNode nodeList5 = nodePath5.FirstChild;
                    while (nodeList5 != null)
                    {
                        UsageEntry objObject5 = Tabs.Find(x => (x.Name == nodeList5.Name.ToLower()));
                        if (objObject5 != null) objObject5.Count = Convert.ToInt32(nodeList5.InnerText);
                        nodeList5 = nodeList5.NextSibling;
                    }
                }
                XmlNode nodePath7 = docObj.SelectSingleNode("/funcs/oper4");
                if (nodePath7 != null)
                {
                    XmlNode nodeList7 = nodePath7.FirstChild;
                    while (nodeList7 != null)
                    {
                        UsageEntry objObject7 = Commands.Find(x => (x.Name == nodeList7.Name.ToLower()));
                        if (objObject7 != null) objObject7.Count = Convert.ToInt32(nodeList7.InnerText);
                        nodeList7 = nodeList7.NextSibling;
                    }
                }
                XmlNode nodePath6 = docObj.SelectSingleNode("/funcs/oper5");
                if (nodePath6 != null)
                {
                    XmlNode nodeList6 = nodePath6.FirstChild;
                    while (nodeList6 != null)
                    {
                        UsageEntry objObject6 = Menus.Find(x => (x.Name == nodeList6.Name.ToLower()));
                        if (objObject6 != null) objObject6.Count = Convert.ToInt32(nodeList6.InnerText);
                        nodeList6 = nodeList6.NextSibling;
                    }
                }
            } catch
            {
            }

        }

        /// <summary>
        /// 保存信息到xml
        /// </summary>
        private void SaveInfo()
        {
            // Locks on the instance so two SaveInfo calls cannot build and write the document at
            // the same time.
            lock (this)
            {
                EncryptedXmlDocument docObj = new EncryptedXmlDocument();
                // Builds the document from scratch rather than editing the loaded one, so the file
                // ends up holding exactly the current entries, whatever extra elements it had
                // before.
                XmlDeclaration dec = docObj.CreateXmlDeclaration("1.0", "UTF-8", null);
                docObj.AppendChild(dec);
                XmlElement nodePath = docObj.CreateElement("funcs");
                docObj.AppendChild(nodePath);

                // Each section gets one child per entry, named by the entry's lowercased name with
                // the count as text, e.g. a Commands entry "showtext" with Count 4 becomes a
                // "showtext" element containing "4"; entry names must be valid XML element names
                // for CreateElement to succeed.
                XmlElement liuxi = docObj.CreateElement("comslv7");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Commands)
                {
                    XmlNode nodePath7 = docObj.CreateElement(objObject.Name);
                    nodePath7.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath7);
                }
                // Sections are written in the order comslv7, oper5, oper1, oper2, oper3, oper4,
                // each filled from one list.
                liuxi = docObj.CreateElement("oper5");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Menus)
                {
                    XmlNode nodePath3 = docObj.CreateElement(objObject.Name);
                    nodePath3.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath3);
                }
                liuxi = docObj.CreateElement("oper1");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Dialogs)
                {
                    XmlNode nodePath2 = docObj.CreateElement(objObject.Name);
                    nodePath2.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath2);
                }
                liuxi = docObj.CreateElement("oper2");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Panels)
                {
                    XmlNode nodePath2 = docObj.CreateElement(objObject.Name);
                    nodePath2.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath2);
                }
                liuxi = docObj.CreateElement("oper3");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Views)
                {
                    XmlNode nodePath3 = docObj.CreateElement(objObject.Name);
                    nodePath3.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath3);
                }
                liuxi = docObj.CreateElement("oper4");
                nodePath.AppendChild(liuxi);
                foreach (UsageEntry objObject in Tabs)
                {
                    XmlNode nodePath3 = docObj.CreateElement(objObject.Name);
                    nodePath3.InnerText = objObject.Count.ToString();
                    liuxi.AppendChild(nodePath3);
                }
                // Written to the path chosen in InitEverything; this runs from the finalizer, so
                // the data is saved only when the instance is finalized.
                docObj.Save(savePath);
            }
        }

        /// <summary>
        /// 对频率进行排序
        /// </summary>
        private void SortFor() {
            // 对频率进行排序
            Commands = Commands.OrderByDescending(a => a.Count).ToList();
            // Sorting is stable: entries with equal counts keep their current relative order, so
            // repeated sorts do not shuffle ties.
            Menus = Menus.OrderByDescending(a => a.Count).ToList();
            Dialogs = Dialogs.OrderByDescending(a => a.Count).ToList();
            Panels = Panels.OrderByDescending(a => a.Count).ToList();
            Views = Views.OrderByDescending(a => a.Count).ToList();
            Tabs = Tabs.OrderByDescending(a => a.Count).ToList();
        }
        /// <summary>
        /// 查找对应的频率
        /// </summary>
        /// <param name="funid"></param>
        /// <returns></returns>
        private UsageEntry FindEntry(string funid)
        {
            // Searches the groups in the fixed order Commands, Menus, Dialogs, Panels, Views, Tabs
            // with a case-insensitive comparison and returns the first match, so a name held in
            // several groups always resolves to its earliest group; returns null when no group has
            // it.
            UsageEntry objObject;
            
            objObject = Commands.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                });
            if (objObject != null) return objObject;

            objObject = Menus.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                });
            if (objObject != null) return objObject;
            // Reached only when the name is in neither Commands nor Menus.
            objObject = Dialogs.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                });
            if (objObject != null) return objObject;

            objObject = Panels.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                }
            );
            if (objObject != null) return objObject;

            objObject = Views.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                }
            );
            if (objObject != null) return objObject;

            objObject = Tabs.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.Equals(funid, StringComparison.CurrentCultureIgnoreCase);
                }
            );
            // Tabs is the last group searched, so its result, null included, is returned directly.
            return objObject;
        }
        /// <summary>
        /// 判断该函数的访问频率与我境界
        /// </summary>
        /// <param name="funid"></param>
        /// <returns></returns>
        public bool IsFrequentlyUsed(string funid) {
            int nTmp;
            UsageEntry objObject;
            // 给各个频率排序
            SortFor();
            // Sorts first so each list's index is its rank by count, then uses the same group
            // order as FindEntry; the value compared against the index is the one set inside the
            // matching branch.
            nTmp = 3;
            // The name is compared after lowercasing both sides; a null funid throws here rather
            // than returning false.
            objObject = Commands.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                nTmp = 2;
                // True only for the two highest-counted Commands entries, e.g. with counts
                // showtext 7, showcell 5, showtree 5, showcell at index 1 is true and showtree at
                // index 2 is false.
                return Commands.IndexOf(objObject) < nTmp;
            }
            objObject = Menus.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                nTmp = 2;
                return Menus.IndexOf(objObject) < nTmp;
            }
            nTmp = 1;
            objObject = Dialogs.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                // Dialogs, Views and Tabs also use a top-two cut, checked against the list's
                // freshly sorted order.
                nTmp = 2;
                return Dialogs.IndexOf(objObject) < nTmp;
            }
            objObject = Panels.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                // Panels uses a top-one cut: with counts textinit 5 and newsheet 9, newsheet at
                // index 0 is true and textinit at index 1 is false.
                nTmp = 1;
                return Panels.IndexOf(objObject) < nTmp;
            }
            objObject = Views.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                nTmp = 2;
                return Views.IndexOf(objObject) < nTmp;
            }
            objObject = Tabs.Find(
                delegate(UsageEntry baseObj)
                {
                    return baseObj.Name.ToLower() == funid.ToLower();
                }
            );
            if (objObject != null)
            {
                nTmp = 2;
                return Tabs.IndexOf(objObject) < nTmp;
            }
            // Names found in no group are never reported as frequent.
            return false;
        }
        /// <summary>
        /// 进行频率计数
        /// </summary>
        /// <param name="funid"></param>
        public void RecordUsage(string funid)
        {
            try
            {
                // Lowercasing first makes the ".xml" check and the lookup case-insensitive; a null
                // funid throws a NullReferenceException, which is a SystemException and is
                // swallowed below.
                funid = funid.ToLower();
                // Only a trailing ".xml" is stripped, e.g. "TextInit.XML" becomes "textinit"; a
                // name containing ".xml" elsewhere, like "a.xml.bak", is kept as is.
                if(funid.Contains(".xml") && funid.Substring(funid.Length - 4, 4) == ".xml") 
                    funid = funid.Substring(0, funid.Length - 4);
                // Only the first matching entry in FindEntry's group order is incremented, so
                // "showsprites" raises the Commands count and not the Dialogs one.
                UsageEntry baseObj = FindEntry(funid);
                // Unknown names are ignored; counts change only in memory until SaveInfo writes
                // them.
                if (baseObj != null) baseObj.Count++;
            } catch (SystemException) { }
        }

        
    }
}
