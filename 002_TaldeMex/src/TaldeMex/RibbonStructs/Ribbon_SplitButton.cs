using System;
using System.Collections.Generic;

namespace TaldeMex.RibbonStructs 
{
	/// <summary>
	/// 分割下拉按鈕表格
	/// </summary>
	[Serializable]
	public class Ribbon_SplitButton : RibbonBase {
		//分割下拉按鈕表格
		//tag
		//id
		//idMso
		//idQ
		//insertAfterMso
		//insertBeforeMso
		//supertip
		//visible
		//描述
		//被 Button 子元素替代，在 Button 子元素中描述
		//提供可选描述; 如果没有提供描述，则使用该控件的名称。 描述可通过屏幕阅读器来访问以提供上下文信息。 人类语言。 无
		//主按钮
		//设置主按钮
		//下拉菜单
		//设置下拉按钮。 当用户选择下拉箭头时，它标识要显示的菜单控件。  

		//控制类型
		Ribbon_Button mButton = new Ribbon_Button();
		/// <summary>
		/// Both parts start populated. The setters accept null, and XML output and item listing
		/// then skip that part.
		/// </summary>
		Ribbon_Menu mMenu = new Ribbon_Menu();

		//XML的ERibbonType
		public override ERibbonType RibbonType() {
			return ERibbonType.splitButton;
		}

		#region 属性

		/// <summary>
		/// 主按钮
		/// </summary>
		public Ribbon_Button Button {
			get { return mButton; }
			set { mButton = value; }
		}

		/// <summary>
		/// 下拉菜单
		/// </summary>
		public Ribbon_Menu Menu {
			get { return mMenu; }
			set { mMenu = value; }
		}

		#endregion		

		//获取子XML
		protected override string GetChildXML(EApplicationType appType, EUserMode userMode, int space = 0) {
			string xml = "";

			//子项目
			if (mButton != null) {
				xml += mButton.GetXML(appType, userMode, space);
			}
			//添加下拉菜单
			if(!String.IsNullOrEmpty(xml) && mMenu != null) {
				xml += 
				Environment.NewLine + 
				mMenu.GetXML(appType, userMode, space);
			}
			return xml;
		}

		//取得子项目列表
		public override List<RibbonBase> GetRibbonList() {
			// The flattened list keeps this order: this control's base entries, then the button's
			// items, then the menu's.
			List<RibbonBase> list = base.GetRibbonList();
			if (mButton != null)
				list.AddRange(mButton.GetRibbonList());
			if (mMenu != null)
				list.AddRange(mMenu.GetRibbonList());
			return list;
		}

		//取得XML有支援的事件
		protected override ERibbonPropertyEventType[] GetPropertyEvents() {
			return new ERibbonPropertyEventType[] {
				ERibbonPropertyEventType.getEnabled,
				ERibbonPropertyEventType.getKeytip,
				ERibbonPropertyEventType.getShowLabel,
				ERibbonPropertyEventType.getSize,
				ERibbonPropertyEventType.getVisible,
			};
		}

		//取得XML有支援的屬性
		protected override ERibbonPropertyType[] GetPropertys() {
			return new ERibbonPropertyType[] {
				ERibbonPropertyType.enabled,
				ERibbonPropertyType.keytip,
				ERibbonPropertyType.showLabel,
				ERibbonPropertyType.size,
				ERibbonPropertyType.visible,
			};
		}

		//獲取標題
		public override string GetText() {
			//子項目
			if (mButton != null) {
				// The caption follows the main button whenever one is set.
				return mButton.GetText();
			} else
				return base.GetText();
		}
	}
}
