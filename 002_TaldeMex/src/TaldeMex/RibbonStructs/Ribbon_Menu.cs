/*
 * Ribbon_Menu is a menu ribbon element that holds an ordered list of child elements. GetChildXML
 * renders each child with the same mode and indent, skips children that yield no XML, and joins
 * the rest with newlines. GetRibbonList flattens the menu and all nested children into one list.
 * The two overrides return the fixed sets of attributes and callbacks a menu supports.
 */
using System;
using System.Collections.Generic;

namespace TaldeMex.RibbonStructs {
	/// <summary>
	/// 表格定義
	/// </summary>
	[Serializable]
	public class Ribbon_Menu : RibbonBase {
		//下拉菜单
		//activeItemID
		//onAction
		//title
		//定义下拉菜单
		//表示控件的名称。 无
		//表示在 RibbonUI 上下文菜单上显示的控件的文本。 人类语言。 none 

		//子列表
		List<RibbonBase> mButtons = new List<RibbonBase>();

		/// <summary>
		/// The setter accepts null, so GetChildXML and GetRibbonList both test mButtons for null
		/// before reading it.
		/// </summary>
		public List<RibbonBase> Buttons {
			get { return mButtons; }
			set { mButtons = value; }
		}

		public override ERibbonType RibbonType() {
			return ERibbonType.menu;
		}

		//取得子XML
		protected override string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0) {
			string xml = "";
			if (mButtons != null && mButtons.Count > 0) {
				string xxxItem;
				foreach (RibbonBase item in mButtons) {
					// Each child receives the menu's own space value. A child that returns null or
					// empty text adds nothing, not even a blank line.
					xxxItem = item.GetXML(appType, userMode, space);
					if (!String.IsNullOrEmpty(xxxItem)) {
						xml += xxxItem + Environment.NewLine;
					}
				}
				// A newline is present only when at least one child produced XML. Two characters
				// are then cut from the end, where the separator after the last child sits.
				if(xml.IndexOf(Environment.NewLine)>=0){
					xml = xml.Substring(0, xml.Length - 2);
				}
			}
			return xml;
		}

		//取得子項目列表
		public override List<RibbonBase> GetRibbonList() {
			// The base list comes first, then each child's own recursive list in order, so the
			// result is depth-first.
			List<RibbonBase> list = base.GetRibbonList();
			if (mButtons != null) {
				foreach (RibbonBase item in mButtons) {
					list.AddRange(item.GetRibbonList());
				}
			}
			return list;
		}

		//取得XML有支援的事件
		protected override ERibbonPropertyEventType[] GetPropertyEvents() {
			//獲取支持事件
			ERibbonPropertyEventType[] tagEventList = new ERibbonPropertyEventType[] {
				ERibbonPropertyEventType.getDescription,
				ERibbonPropertyEventType.getEnabled,
				ERibbonPropertyEventType.getImage,
				ERibbonPropertyEventType.getKeytip,
				ERibbonPropertyEventType.getLabel,
				ERibbonPropertyEventType.getScreentip,
				ERibbonPropertyEventType.getShowImage,
				ERibbonPropertyEventType.getSize,
				ERibbonPropertyEventType.getSupertip,
				ERibbonPropertyEventType.getVisible,
			};

			return tagEventList;
		}

		//取得XML有支援的屬性
		protected override ERibbonPropertyType[] GetPropertys() {
			//支持屬性
			ERibbonPropertyType[] tagTypeList = new ERibbonPropertyType[] {
				ERibbonPropertyType.description,
				ERibbonPropertyType.enabled,
				ERibbonPropertyType.image,
				ERibbonPropertyType.imageMso,
				ERibbonPropertyType.itemSize,
				ERibbonPropertyType.keytip,
				ERibbonPropertyType.label,
				ERibbonPropertyType.screentip,
				ERibbonPropertyType.showImage,
				ERibbonPropertyType.showLabel,
				ERibbonPropertyType.size,
				ERibbonPropertyType.supertip,
				ERibbonPropertyType.visible,
			};

			return tagTypeList;
		}
	}
}
