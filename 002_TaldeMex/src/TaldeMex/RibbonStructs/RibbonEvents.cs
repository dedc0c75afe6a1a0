using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using System.Drawing;

namespace TaldeMex.RibbonStructs
{
    /// <summary>
    /// IRibbonControl のイベントを受け取って
    /// RibbonSource を解析してレスポンスを返すためのクラス
    /// </summary>
    public class RibbonEvents
    {
        /// <summary>
        /// リボンの構造を表したソースです。
        /// </summary>
        private RibbonSource currentSource;

        /// <summary>
        /// アプリケーションのタイプです。
        /// </summary>
        private EApplicationType appType;

        /// <summary>
        /// Id をキーとしたリボンの Dictionary です。
        /// </summary>
        private Dictionary<string, RibbonBase> ribbonDictionary;

        /// <summary>
        /// リボンの構造を表したインスタンスを指定して、
        /// RibbonEvents クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="source">ソースです。</param>
        /// <param name="appType">アプリケーションのタイプです。</param>
        public RibbonEvents(RibbonSource source, EApplicationType appType)
        {
            // The dictionary must exist before updateRibbonDictionary runs, since that method
            // clears and fills it. Only this constructor calls it, so later changes to the
            // source's ribbon list are not seen.
            this.ribbonDictionary = new Dictionary<string, RibbonBase>();
            this.currentSource = source;
            this.appType = appType;

            this.updateRibbonDictionary();
        }

        /// <summary>
        /// リボンリスポンス処理 リボンDictionaryを更新します。
        /// </summary>
        private void updateRibbonDictionary()
        {
            // With a null source or null Ribbons the dictionary stays empty. Every getter then
            // returns default values and every action is dropped.
            this.ribbonDictionary.Clear();

            if (this.currentSource != null)
            {
                RibbonStruct ribbons = this.currentSource.Ribbons;
                if (ribbons != null)
                {
                    List<RibbonBase> list = ribbons.GetRibbonList();
                    foreach (var item in list)
                    {
                        // Items with a null or empty Id are skipped. On a duplicate Id the first
                        // item in GetRibbonList order wins, and later ones are never reached.
                        if (!string.IsNullOrEmpty(item.Id) &&
                            !this.ribbonDictionary.ContainsKey(item.Id))
                        {
                            this.ribbonDictionary.Add(item.Id, item);
                        }
                    }
                }
            }
        }

        #region Event

        /// <summary>
        /// Event sent by Office to retrieve various fixed 
        /// properties of the control’s target object
        /// </summary>
        public event EventHandler<PropertyEventArgs> EvGetProperty;

        /// <summary>
        /// Event sent when users interact with a control.
        /// </summary>
        public event EventHandler<ActionEventArgs> EvOnAction;

        #endregion

        #region Helper

        /// <summary>
        /// プロパティを出力する RibbonSource から Image を取得する時に呼び出されます。
        /// </summary>
        private System.Drawing.Image raiseGetPropertyImage(RibbonBase item, ERibbonPropertyEventType propertyValue)
        {
            if (this.currentSource != null)
            {
                // GetDefaultValue is read again here instead of reusing the caller's string. Its
                // only caller has already checked that this value is non-empty.
                return this.currentSource.GetImage(
                    item.GetDefaultValue(propertyValue));
            }

            return null;
        }

        #region implements for Ribbon/Structs/IRibbonEvent.cs

        /// <summary>
        /// プロパティを出力する RibbonSource から 任意のプロパティを取得する時に呼び出されます。
        /// </summary>
        /// <param name="id">リボンの Id</param>
        /// <param name="propertyValue">取得するプロパティの種類</param>
        /// <param name="index">コンテナ内のアイテムの Index</param>
        /// <returns>取得したプロパティの値</returns>
        private T raiseGetProperty<T>(string id, ERibbonPropertyEventType propertyValue, int index = -1)
        {
            // An id that is not in the dictionary returns default(T) without raising
            // EvGetProperty. Handlers are therefore never asked about controls left out of the
            // dictionary, which includes ones with an empty Id and later duplicates.
            if (this.ribbonDictionary.ContainsKey(id))
            {
                RibbonBase item = this.ribbonDictionary[id];
                // result is held as object so each branch can store its own type. It starts as
                // null for string and Image, 0 for int and false for bool.
                object result = default(T);

                string str = item.GetDefaultValue(propertyValue);
                // The definition's default value is used only when the item registers a property
                // event for this property and that default is non-empty. Otherwise result stays
                // default(T), and the handler sees null, 0 or false instead of the definition's
                // value.
                if (item.PropertyEvents != null &&
                    item.PropertyEvents.ContainsKey(propertyValue) &&
                    !string.IsNullOrEmpty(str))
                {
                    string val = str;
                    // T is compared exactly, so only string, int, bool and Image are converted.
                    // Any other T, such as RibbonControlSize, keeps default(T) here and can get a
                    // value only from a handler.
                    if (typeof(T).Equals(typeof(string)))
                    {
                        result = val;
                    }
                    else if (typeof(T).Equals(typeof(int)))
                    {
                        int o;
                        // A default that does not parse, such as "abc", leaves result at 0 without
                        // throwing, while "32" becomes 32.
                        if (int.TryParse(val, out o))
                        {
                            result = o;
                        }
                    }
                    else if (typeof(T).Equals(typeof(bool)))
                    {
                        bool o;
                        // bool.TryParse accepts "True" or "False" in any letter case, with
                        // surrounding spaces allowed. "1" or "yes" fails and leaves result false.
                        if (bool.TryParse(val, out o))
                        {
                            result = o;
                        }
                    }
                    else if (typeof(T).Equals(typeof(System.Drawing.Image)))
                    {
                        // The image is looked up in the source by this property's default value
                        // string, not by the control id. A null source gives null.
                        result = this.raiseGetPropertyImage(
                            item,
                            propertyValue);
                    }
                }


                // index is -1 for callbacks that Office makes without an item index.
                PropertyEventArgs e = new PropertyEventArgs(item, propertyValue, index);
                // Value starts as the converted default, so a handler that only reads it, or
                // leaves it alone, returns that default unchanged.
                e.Value = result;

                if (this.EvGetProperty != null)
                {
                    // Every subscriber receives the same e, so when several are attached, the last
                    // one to write Value or GetByProgram decides the result.
                    this.EvGetProperty(this, e);
                }

                // When a handler sets GetByProgram, the converted default in result is returned
                // and anything the handler wrote to Value is ignored. Otherwise Value is returned,
                // and it still holds result if no handler touched it. For example, with a
                // getEnabled default of "True", a handler that sets Value to false returns false,
                // but if it also sets GetByProgram the result is true.
                object val2 = e.GetByProgram ? result : e.Value;

                // A Value of the wrong type falls through to default(T) instead of throwing on the
                // cast. A handler that sets Value to the string "5" for getItemCount yields 0, and
                // so does a boxed long. For Image, any subclass such as Bitmap passes this check.
                if (val2 is T)
                {
                    return (T)val2;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Event sent by Office to get the description property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>Callback function of Ribbon UI, set the descriptionmeta property</returns>
        public string GetDescription(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getDescription);
        }

        /// <summary>
        /// Event sent by Office to retrieve the imageMso property for a control.
        /// </summary>
        /// <param name="control">Ribbon control</param>
        /// <returns>the value of the control's imageMso property</returns>
        public string GetImageMso(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getImageMso);
        }

        /// <summary>
        /// Event sent by Office to retrieve the label property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's label property</returns>
        public string GetLabel(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getLabel);
        }

        /// <summary>
        /// Event sent by Office to retrieve the keytip property of the control's target object.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's keytip property</returns>
        public string GetKeytip(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getKeytip);
        }

        /// <summary>
        /// Event sent by Office to retrieve the screentip property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's screentip property</returns>
        public string GetScreentip(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getScreentip);
        }

        /// <summary>
        /// Event sent by Office to retrieve the supertip property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's supertip property</returns>
        public string GetSupertip(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getSupertip);
        }

        /// <summary>
        /// Event sent by Office to retrieve the text property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's text property</returns>
        public string GetText(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getText);
        }

        /// <summary>
        /// Event sent by Office to retrieve the ID of the chosen gallery or list item.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns> Specifies the ID of the chosen gallery or list item.</returns>
        public string GetSelectedItemID(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getSelectedItemID);
        }

        /// <summary>
        /// Event sent by Office to get the content .
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>Callback function of Ribbon UI, set the content</returns>
        public string GetContent(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getContent);
        }

        /// <summary>
        /// Event sent by Office to get the title of the dialog.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>Callback function of Ribbon UI, set the title</returns>
        public string GetTitle(IRibbonControl control)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getTitle);
        }

        /// <summary>
        /// Event sent by Office to retrieve the ID of the target item for the control.
        /// </summary>
        /// <remarks>
        /// For dynamic menus. This parameter might be the ID of the menu item that generates 
        /// the menu, or it might be the ID of the child item that is selected in the menu. 
        /// For galleries. index indicates the child item for which Office is requesting information, 
        /// - 1 indicates the control's visible item.
        /// </remarks>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="index">An index identifying the item within its parent container.</param>
        /// <returns>A string containing the value of the video item’s itemID property.</returns>
        public string GetItemID(IRibbonControl control, int index)
        {
            // GetDefaultValue takes no index, so every item gets the same default. Per-item
            // answers must come from a handler reading e.Index.
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getItemID, index);
        }

        /// <summary>
        /// Event sent by Office to retrieve the label property of the target item. 
        /// </summary>
        /// <remarks>
        /// For dynamic menus. This parameter might be the ID of the menu item that generates 
        /// the menu, or it might be the ID of the child item that is selected in the menu. 
        /// For galleries. index indicates the child item for which Office is requesting information, 
        /// - 1 indicates the control's visible item.
        /// </remarks>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="index">An index identifying the item within its parent container.</param>
        /// <returns>A string containing the value of the video item’s label property.</returns>
        public string GetItemLabel(IRibbonControl control, int index)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getItemLabel, index);
        }

        /// <summary>
        /// Event sent by Office to retrieve the screentip property of the target item.
        /// </summary>
        /// <remarks>
        /// For dynamic menus, this parameter might be the ID of the menu item that generates the menu, 
        /// or it might be the ID of the child item that is selected in the menu. 
        /// For galleries, index indicates the child item for which Office is requesting information, 
        /// -1 indicates the control's visible item, or next selected item, if index is an empty string ("").
        /// </remarks>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="index">An index identifying the item within its parent container.</param>
        /// <returns> A string containing the value of the video item’s screentip property.</returns>
        public string GetItemScreenTip(IRibbonControl control, int index)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getItemScreentip, index);
        }

        /// <summary>
        /// Event sent by Office to retrieve the supertip property of the target item.
        /// <remarks>
        /// For dynamic menus, this parameter might be the ID of the menu item that generates the menu, 
        /// or it might be the ID of the child item that is selected in the menu. 
        /// For galleries, index indicates the child item for which Office is requesting information, 
        /// - 1 indicates the control's visible item, or next selected item, if index is an empty string ("").
        /// </remarks>
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="index">An index identifying the item within its parent container.</param>
        /// <returns>A string containing the value of the video item’s supertip property</returns>
        public string GetItemSuperTip(IRibbonControl control, int index)
        {
            return this.raiseGetProperty<string>(
                control.Id, ERibbonPropertyEventType.getItemSupertip, index);
        }

        /// <summary>
        /// Event sent by Office to retrieve the enabled property of the control's target object
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>A System.Boolean indicating the state of the video object’s enabled property.</returns>
        public bool GetEnabled(IRibbonControl control)
        {
            // Unless the definition or a handler supplies true, the control is reported as
            // disabled, because default(bool) is false.
            return this.raiseGetProperty<bool>(
                control.Id, ERibbonPropertyEventType.getEnabled);
        }

        /// <summary>
        /// Event sent by Office to retrieve the visible property of the control's target object.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>A System.Boolean indicating the state of the control's visible property</returns>
        public bool GetVisible(IRibbonControl control)
        {
            // As with enabled, a missing, unregistered or unparsable default reports the control
            // as hidden.
            return this.raiseGetProperty<bool>(
                control.Id, ERibbonPropertyEventType.getVisible);
        }

        /// <summary>
        /// Event sent by Office to determine whether the control's target object should display its image.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>A System.Boolean indicating that target object should display its image</returns>
        public bool GetShowImage(IRibbonControl control)
        {
            return this.raiseGetProperty<bool>(
                control.Id, ERibbonPropertyEventType.getShowImage);
        }

        /// <summary>
        /// Event sent by Office to determine whether the control's target object should display its label.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>A System.Boolean indicating that target object should display its label</returns>
        public bool GetShowLabel(IRibbonControl control)
        {
            return this.raiseGetProperty<bool>(
                control.Id, ERibbonPropertyEventType.getShowLabel);
        }

        /// <summary>
        /// Event sent by Office to retrieve the pressed property of the control.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>A System.Boolean indicating the state of the video toggle buttons pressed property.</returns>
        public bool GetPressed(IRibbonControl control)
        {
            return this.raiseGetProperty<bool>(
                control.Id, ERibbonPropertyEventType.getPressed);
        }

        /// <summary>
        /// Event sent by Office to retrieve the item count.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the number of items in the corresponding combo box, drop-down list, or gallery.</returns>
        public int GetItemCount(IRibbonControl control)
        {
            // A default that is missing, not registered as a property event, or not a whole number
            // gives a count of 0.
            return this.raiseGetProperty<int>(
                control.Id, ERibbonPropertyEventType.getItemCount);
        }

        /// <summary>
        /// Event sent by Office to retrieve the index of the chosen gallery or list item.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>Index of the element</returns>
        public int GetSelectedItemIndex(IRibbonControl control)
        {
            return this.raiseGetProperty<int>(
                control.Id, ERibbonPropertyEventType.getSelectedItemIndex);
        }

        /// <summary>
        /// Event sent by Office to retrieve the item height
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's itemHeight property</returns>
        public int GetItemHeight(IRibbonControl control)
        {
            return this.raiseGetProperty<int>(
                control.Id, ERibbonPropertyEventType.getItemHeight);
        }

        /// <summary>
        /// Event sent by Office to retrieve the item width
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's itemWidth property</returns>
        public int GetItemWidth(IRibbonControl control)
        {
            return this.raiseGetProperty<int>(
                control.Id, ERibbonPropertyEventType.getItemWidth);
        }

        /// <summary>
        /// Event sent by Office to retrieve the image property of the target item.
        /// </summary>
        /// <remarks>
        /// なぜか小さい画像(24x24以下)は、正常に取得できない場合がある。
        /// </remarks>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="index">An index identifying the item within its parent container.</param>
        /// <returns>the value of the control's image property</returns>
        public System.Drawing.Image GetItemImage(IRibbonControl control, int index)
        {
            return this.raiseGetProperty<System.Drawing.Image>(
                control.Id, ERibbonPropertyEventType.getItemImage, index);
        }

        /// <summary>
        /// Event sent by Office to retrieve the image property of the target item.
        /// </summary>
        /// <remarks>
        /// なぜか小さい画像(24x24以下)は、正常に取得できない場合がある。
        /// </remarks>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the value of the control's image property</returns>
        public System.Drawing.Image GetImage(IRibbonControl control)
        {
            return this.raiseGetProperty<System.Drawing.Image>(
                control.Id, ERibbonPropertyEventType.getImage);
        }

        /// <summary>
        /// Event sent by Office to retrieve the size property of the control.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <returns>the size property</returns>
        public RibbonControlSize GetSize(IRibbonControl control)
        {
            // No conversion branch handles RibbonControlSize, so the size comes only from a
            // handler that puts a RibbonControlSize in Value. Otherwise the enum's zero value is
            // returned.
            return this.raiseGetProperty<RibbonControlSize>(
                control.Id, ERibbonPropertyEventType.getSize);
        }

        /// <summary>
        /// Event sent by Office to load an image into 
        /// the control with a specific image identifier.
        /// </summary>
        /// <param name="image_id">Image ID</param>
        /// <returns>the Image object</returns>
        public Image LoadImage(string image_id)
        {
            throw new Exception();
        }

        /// <summary>
        /// Event sent when the Ribbon is loaded.
        /// </summary>
        /// <param name="ribbon">Ribbon UI</param>
        public void OnLoad(IRibbonUI ribbon)
        {
        }

        /// <summary>
        /// Events sent when user changed a text box control.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="text">Set in getText() callback function</param>
        public void OnChange(IRibbonControl control, string text)
        {
        }

        /// <summary>
        /// Event sent for a control that has a single action.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        public void OnAction(IRibbonControl control)
        {
            string id = control.Id;
            // An empty selectedId and a selectedIndex of -1 mark an action with no selected item.
            // pressed is false because a plain click carries no toggle state.
            string selectedId = "";
            int selectedIndex = -1;
            bool pressed = false;
            bool cancelDefault = false;

            this.onActionEvent(id, selectedId, selectedIndex, pressed, ref cancelDefault);
        }

        /// <summary>
        /// Event sent when users select a specific item from a control.
        /// </summary>
        /// <remarks>
        /// itemID属性で設定されたIdがselectedIdに入ってくる
        /// </remarks>
        /// <param name="control">Specifies the control invoked by user action.</param>
        /// <param name="selectedId">Specifies the ID of the menu item or gallery child item that the user selected.</param>
        /// <param name="selectedIndex">Specifies the index of the menu item or gallery child item that the user selected.</param>
        public void OnAction_Selection(IRibbonControl control, string selectedId, int selectedIndex)
        {
            string id = control.Id;
            // pressed is false because a selection callback carries no toggle state.
            bool pressed = false;
            bool cancelDefault = false;

            this.onActionEvent(id, selectedId, selectedIndex, pressed, ref cancelDefault);
        }

        /// <summary>
        /// Event sent when users select a toggle button.
        /// </summary>
        /// <param name="control">Represents a UI element in the Microsoft Office Fluent UI</param>
        /// <param name="pressed">Specifies the state of a toggle button.</param>
        public void OnAction_Pressed(IRibbonControl control, bool pressed)
        {
            string id = control.Id;
            // The selection fields carry the same empty-id and -1 placeholders as in OnAction, so
            // only pressed carries information here.
            string selectedId = "";
            int selectedIndex = -1;
            bool cancelDefault = false;

            this.onActionEvent(id, selectedId, selectedIndex, pressed, ref cancelDefault);
        }

        /// <summary>
        /// Eventを誘発します。
        /// </summary>
        /// <param name="id">リボンの Id</param>
        /// <param name="selectedId">選択したRibbon ID</param>
        /// <param name="selectedIndex">選択したRibbon Index</param>
        /// <param name="pressed">toggle ボタンの状態</param>
        /// <param name="cancelDefault">Default の動作を禁止にするかどうか</param>
        public void onActionEvent(
            string id, string selectedId, int selectedIndex, bool pressed, ref bool cancelDefault)
        {
            // An action is dropped silently when the id is unknown or nobody subscribes to
            // EvOnAction. In that case cancelDefault keeps the value passed in.
            if (this.ribbonDictionary.ContainsKey(id) && this.EvOnAction != null)
            {
                RibbonBase item = this.ribbonDictionary[id];
                ActionEventArgs e = new ActionEventArgs(
                    item, selectedId, selectedIndex, pressed, cancelDefault);
                this.EvOnAction(this, e);

                // The caller's cancelDefault takes whatever the last handler left in
                // CancelDefault. Handlers share one e, so a later handler can overwrite an earlier
                // one's setting.
                cancelDefault = e.CancelDefault;
            }
        }
        #endregion

        #endregion // Helper

        #region Events

        /// <summary>
        /// プロパティ取得時に返すClass
        /// </summary>
        public class PropertyEventArgs : EventArgs
        {
            #region Constructor

            /// <summary>
            /// PropertyEventArgs クラスのコンストラクタです。
            /// </summary>
            /// <param name="ribbon">リボン</param>
            /// <param name="eventType">取得するプロパティの種類</param>
            /// <param name="index">コンテナ内のアイテムの Index</param>
            public PropertyEventArgs(
                RibbonBase ribbon, ERibbonPropertyEventType eventType, int index)
            {
                this.index = -1;

                this.eventType = eventType;
                this.ribbon = ribbon;
                this.index = index;
            }

            #endregion

            #region Internal Property

            private RibbonBase ribbon;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public RibbonBase Ribbon
            {
                get
                {
                    return ribbon;
                }
            }

            private ERibbonPropertyEventType eventType;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public ERibbonPropertyEventType EventType
            {
                get
                {
                    return eventType;
                }
            }

            private int index;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public int Index
            {
                get
                {
                    return index;
                }
            }

            private bool getByProgram;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public bool GetByProgram
            {
                get
                {
                    return getByProgram;
                }
                set
                {
                    getByProgram = value;
                }
            }

            private object value;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public object Value
            {
                get
                {
                    return value;
                }
                set
                {
                    this.value = value;
                }
            }



            #endregion
        }

        /// <summary>
        /// Eventで返すClass
        /// </summary>
        public class ActionEventArgs : EventArgs
        {

            #region Constructor

            /// <summary>
            /// ActionEventArgs クラスのコンストラクタです
            /// </summary>
            /// <param name="ribbon">リボン</param>
            /// <param name="selectedId">選択したRibbon ID</param>
            /// <param name="selectedIndex">選択したRIbbon Index</param>
            /// <param name="pressed">toggle ボタンを取得したかの値</param>
            /// <param name="cancelDefault">Default の allow を禁止にするかどうか</param>
            public ActionEventArgs(
                RibbonBase ribbon, string selectedId, int selectedIndex, bool pressed, bool cancelDefault)
            {
                this.ribbon = ribbon;
                this.selectedId = selectedId;
                this.selectedIndex = selectedIndex;
                this.pressed = pressed;
                this.cancelDefault = cancelDefault;
            }

            #endregion

            #region Internal Property

            private RibbonBase ribbon;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public RibbonBase Ribbon
            {
                get
                {
                    return ribbon;
                }
            }

            private string selectedId;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public string SelectedId
            {
                get
                {
                    return selectedId;
                }
            }

            private int selectedIndex;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public int SelectedIndex
            {
                get
                {
                    return selectedIndex;
                }
            }

            private bool pressed;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public bool Pressed
            {
                get
                {
                    return pressed;
                }
            }

            private bool cancelDefault;
            /// <summary>
            /// Event arg for the RibbonEvents
            /// </summary>
            public bool CancelDefault
            {
                get
                {
                    return cancelDefault;
                }
                set
                {
                    cancelDefault = value;
                }
            }
            #endregion
        }

        #endregion
    }
 }
