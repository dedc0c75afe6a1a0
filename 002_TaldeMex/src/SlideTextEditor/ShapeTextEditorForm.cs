/*
 * Provides a form where the user builds an ordered list of items (typed text, numbered text, local
 * image files and shapes taken from the current PowerPoint selection) in contentPanel and then
 * publishes them. Text items can be edited in place: ItemEdited lays the editText box over the
 * item, editText_TextChanged copies each keystroke into the item, and ExitEditModel or
 * picText_Click commits the edit and hides the box. The bEditModel and editItem fields carry that
 * edit state between these handlers. Publishing fills a DownLoadInfo, hands the items to a modal
 * DownloadProgressForm and then disposes this form.
 */
namespace SlideTextEditor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;                         // OpenFileDialog

    using Newtonsoft.Json;                              // JsonConvert

    using App.Animation.Shared;
    using App.Common;
    using App.ItemPanels;
    using Editing;
    using Dialogs3;
    using TaldeMex.PAHelperTool.download_helper;
    using PowerPointClipboard;
    using PowerPointTools2;
    using PptImport;
    using RemoteConfig;
    using Resources3;
    using Telemetry.Usage;

    internal partial class ShapeTextEditorForm : TitleBarForm, IItemEditor
    {
        private Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> dicShapeObjectInfo;
        private bool bFixVideo = false;

        /// <summary>
        /// True while ItemEdited is handling an item; it stays true after ItemEdited returns only
        /// for a text item, until ExitEditModel clears it.
        /// </summary>
        private bool bEditModel = false;
        /// <summary>
        /// The text item under inline edit; it is non-null only between ItemEdited choosing a text
        /// item and ExitEditModel or picText_Click ending the edit.
        /// </summary>
        private ItemPanel.ShapeItem editItem = null;

        public ShapeTextEditorForm()
        {
            dicShapeObjectInfo = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string>();
            InitializeComponent();
            // Registers this form as the panel's edit host so the panel can call back into
            // ItemEdited, IsEditing and ExitEditModel.
            contentPanel.SetEditHost(this);
        }

        #region 按钮事件处理

        /// <summary>
        /// 高度变化
        /// </summary>
        public void ResizeItemList(object sender, EventArgs e)
        {
            // Keeps a 10-pixel margin: a 400-pixel-wide form gives a 390-pixel-wide panel.
            contentPanel.Width = this.Size.Width - 10;
        }

        /// <summary>
        /// 文本图片按钮点击
        /// </summary>
        private void picText_Click(object sender, EventArgs e)
        {
            // During an inline edit the text button commits the edit instead of adding a new item.
            if (editItem != null && bEditModel)
            {
                // An empty input box falls back to the text already in the overlay box, so
                // clicking without typing keeps the edited text.
                if (string.IsNullOrEmpty(inputText.Text))
                    inputText.Text = editText.Text;

                editItem.Text = inputText.Text;
                // An item left with no text is removed rather than kept as an empty entry;
                // editItem is nulled so ExitEditModel does not touch it again.
                if (string.IsNullOrEmpty(editItem.Text))
                {
                    contentPanel.RemoveItem(editItem, true);
                    editItem = null;
                }

                contentPanel.RefreshLayout();
                inputText.Clear();
                ExitEditModel();

                return;
            }
            // Outside edit mode, empty input adds nothing.
            if (string.IsNullOrEmpty(inputText.Text)) return;

            contentPanel.AddItem(
                new ItemPanel.ShapeItem()
                {
                    Kind = ItemPanel.ItemKind.Text,
                    Text = inputText.Text
                }
            );
            
            inputText.Clear();
        }

        /// <summary>
        /// 本地图片按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picImageLocal_Click(object sender, EventArgs e)
        {
            // Records a usage event; the four arguments are looked up from the string table by id.
            UsageTracker.GetInstance().Record(StringTable.GetString2(59060),
                StringTable.GetString2(229518),
                StringTable.GetString2(59078),
                StringTable.GetString2(236564));

            OpenFileDialog ofd = new OpenFileDialog();	//创建文件打开的对话框窗口   
            // Several files can be picked at once; each existing one becomes its own image item,
            // in the order the dialog returns them.
            ofd.Multiselect = true;
            ofd.Filter = StringTable.GetString2(63474);
            ofd.FilterIndex = 1;
            ofd.Title = StringTable.GetString2(60798);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string each in ofd.FileNames)
                {
                    // Paths that no longer exist are skipped silently.
                    if (System.IO.File.Exists(each))
                    {
                        this.contentPanel.AddItem(
                            new ItemPanel.ShapeItem()
                            {
                                Kind = ItemPanel.ItemKind.Image,
                                Text = each,
                                IsEnabled = false
                            }
                        );
                    }
                }
            }
        }

        /// <summary>
        /// 当前页按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picCurrentPage_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(59060),
              StringTable.GetString2(229544),
              StringTable.GetString2(59078),
              StringTable.GetString2(236580));

            // With no shapes selected, a message is shown instead of importing anything.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape eachShape in shapes)
                {
                  // A shape is skipped only when it has a text frame, no visible fill, no visible
                  // line and empty text, which is an invisible empty text box. Because ||
                  // short-circuits, TextFrame2 is read only for shapes that do have a text frame.
                  if (eachShape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue ||
                      eachShape.Fill.Visible != Microsoft.Office.Core.MsoTriState.msoFalse ||
                      eachShape.Line.Visible != Microsoft.Office.Core.MsoTriState.msoFalse ||
                      !string.IsNullOrEmpty(eachShape.TextFrame2.TextRange.Text))
                      {
                                this.contentPanel.AddItem(
                                  new ItemPanel.ShapeItem()
                                  {
                                      Kind = ItemPanel.ItemKind.Shape,
                                      SourceShape = eachShape,
                                      Text = PowerPointHelper2.ExportShapeToTempFile(eachShape, true, 0, 0, "")
                                  }
                                );
                        }
                }
            }
            else
            {
                // bFixVideo makes the no-selection message appear at most once per form instance;
                // later clicks with nothing selected do nothing.
                if (!bFixVideo)
                {
                    bFixVideo = true;
                    MessageDisplay.Show2(StringTable.GetString2(197500),
                        this,
                        StringTable.GetString2(55902),
                        MessageDisplay.MessageButtons.UP,
                        true,
                        true,
                        StringTable.GetString2(55914),
                        StringTable.GetString2(55922),
                        -1,
                        false,
                        StringTable.GetString2(55914),
                        false,
                        MessageDisplay.MessageIcon.Blue,
                        "",
                        false
                    );
                }
            }
        }

        /// <summary>
        /// 序号按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picAddNumber_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(59060),
                StringTable.GetString2(236596),
                StringTable.GetString2(59078),
                StringTable.GetString2(236606));

            int number = 0;
            // Typed text becomes a numbered item only if it parses as an integer greater than 1.
            // For example "5" adds an item with text "5" and clears the box, while "1", "0", "abc"
            // or an empty box fall through to the default text below.
            if (!string.IsNullOrEmpty(inputText.Text) && int.TryParse(inputText.Text, out number) && number > 1)
            {
                contentPanel.AddItem(
                    new ItemPanel.ShapeItem()
                    {
                        Kind = ItemPanel.ItemKind.Text,
                        Text = inputText.Text,
                        IsNumbered = true
                    }
                );
                inputText.Clear();
                return;
            }

            // Fallback numbered item using text from the string table; the input box is left as
            // typed.
            contentPanel.AddItem(
                new ItemPanel.ShapeItem()
                {
                    Kind = ItemPanel.ItemKind.Text,
                    Text = StringTable.GetString2(72384),
                    IsNumbered = true
                }
            );
        }

        /// <summary>
        /// 编辑素材
        /// </summary>
        /// <param name="item"></param>
        public void ItemEdited(ItemPanel.ShapeItem item)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(59060),
                StringTable.GetString2(184014),
                StringTable.GetString2(59078),
                StringTable.GetString2(184024));

            // Set before any dialog opens so IsEditing reports true while this method is running.
            bEditModel = true;
            if (item.Kind == ItemPanel.ItemKind.Image)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = true;
                ofd.Filter = StringTable.GetString2(63474);
                ofd.FilterIndex = 1;
                ofd.Title = StringTable.GetString2(60798);
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The first existing file replaces the edited item's path. Every later file is
                    // inserted after the previous one, so picking A, B and C gives item=A, then B,
                    // then C in that order.
                    bool bFirst = true;
                    foreach (string each in ofd.FileNames)
                    {
                        if (System.IO.File.Exists(each) && bFirst)
                        {
                            bFirst = false;
                            item.Text = each;
                        }
                        else if (System.IO.File.Exists(each))
                        {
                            ItemPanel.ShapeItem newItem = new ItemPanel.ShapeItem()
                            {
                                Kind = ItemPanel.ItemKind.Image,
                                Text = each,
                                IsEnabled = false
                            };
                            contentPanel.InsertItemAfter(item, newItem);
                            // Moving item forward is what keeps the chain in selection order;
                            // without it each file would be inserted directly after the original
                            // item, reversing them.
                            item = newItem;
                        }
                    }
                }
                // Image editing finishes inside the dialog, so edit mode is cleared before
                // returning.
                bEditModel = false;
                return;
            }

            if (item.Kind == ItemPanel.ItemKind.Text)
            {
                editItem = item;
                editText.Visible = true;
                // Places the overlay box over the item's rendered area, 2 pixels wider and 10
                // pixels taller, so the text fits while it is edited.
                editText.Location = new Point(item.RenderBounds.X, item.RenderBounds.Y);
                editText.Size = new Size(editItem.RenderBounds.Width + 2, editItem.RenderBounds.Height + 10);
                editText.Text = item.Text;
                editText.Focus();
                // Puts the caret at the end of the existing text.
                editText.SelectionStart = editText.Text.Length;
                return;
            }

            // Any other kind, such as a shape item, has no editor, so the edit state is reset at
            // once.
            bEditModel = false;
            editItem = null;
        }

        /// <summary>
        /// 是否处于编辑状态
        /// </summary>
        public bool IsEditing()
        {
            return bEditModel;
        }

        /// <summary>
        /// 退出编辑状态
        /// </summary>
        public void ExitEditModel()
        {
            if (editItem != null)
            {
                // Commits whatever is in the overlay box and lays the panel out again before
                // checking whether the item is now empty.
                editItem.Text = editText.Text;
                contentPanel.RefreshLayout();
                if (string.IsNullOrEmpty(editItem.Text))
                {
                    contentPanel.RemoveItem(editItem, true);
                    editItem = null;
                }
            }

            bEditModel = false;
            editItem = null;
            editText.Visible = false;
            // Clearing the box means a later ItemEdited starts from the item's own text.
            editText.Text = "";
        }

        /// <summary>
        /// 清空按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picImageDel_Click(object sender, EventArgs e)
        {
            this.contentPanel.ClearItems();
            this.contentPanel.RefreshLayout();
        }

        /// <summary>
        /// 发布按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picPublish_Click(object sender, EventArgs e)
        {
            List<ItemPanel.ShapeItem> items = contentPanel.GetItems();

            // Text still in the input box is published as a last text item, even if it was never
            // added with the text button.
            if (!string.IsNullOrEmpty(inputText.Text))
            {
                items.Add(new ItemPanel.ShapeItem()
                {
                    Kind = ItemPanel.ItemKind.Text,
                    Text = inputText.Text
                });
            }
                
            if (items.Count > 0)
            {
                // Builds the output folder under the common data path and makes sure it exists
                // before the download info points at it.
                string strRoot = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(131860);
                SyvoMex.PathHelper.DirectoryCreate(strRoot);
                DownLoadInfo infoDownload = new DownLoadInfo();
                infoDownload.StrUrl = SettingsLoader.GetRetryText();
                infoDownload.Type = StringTable.GetString2(66716);
                infoDownload.PcId = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
                // Appends DateTime.Now.Ticks to the local file name, so files from separate
                // publish clicks get different names.
                infoDownload.StrLocalFile = strRoot + StringTable.GetString2(64546) + DateTime.Now.Ticks;

                // 填充 userId 字段
                // step1
                if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
                {
                    infoDownload.UserId = UpdateService.UpdateManager.GetInstance().ClientId.ToString();
                }
                else // step 2
                {
                    string userInfoJson = UpdateService.UpdateManager.GetInstance().GetStatusText();
                    if (!String.IsNullOrEmpty(userInfoJson))
                    {
                        // The status text is nested JSON: one field is compared with an expected
                        // value, another field holds a JSON string that is parsed again, and a
                        // field inside that is parsed a third time to reach the user id.
                        // Dictionary indexers throw KeyNotFoundException if any of these keys are
                        // missing.
                        var data = JsonConvert.DeserializeObject<Dictionary<string, object>>(userInfoJson);
                        if (data[StringTable.GetString2(113378)].ToString() == StringTable.GetString2(113394))
                        {
                            string jsonResult = data[StringTable.GetString2(73804)].ToString();

                            var result = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonResult);

                            if (result != null)
                            {
                                var arg0 = JsonConvert.DeserializeObject<Dictionary<string, object>>(result[StringTable.GetString2(113412)].ToString());

                                if (arg0 != null)
                                {
                                    infoDownload.UserId = arg0[StringTable.GetString2(113462)].ToString();
                                }
                            }
                        }

                    }
                }

                // The form hides and PowerPoint is brought to the front before the progress form
                // runs, so the progress form opens over the presentation window.
                HideWindow();
                AnimationStore.CurrentAnimation.Application.Activate();

                DownloadProgressForm iPublishForm = new DownloadProgressForm(infoDownload);
                // The two checkboxes pass their background and size options along with the items.
                iPublishForm.SetPageItems(items, chkBackgroundAuto.Checked, chkSpecifyWidthHeight.Checked);
                iPublishForm.ShowModalWithHook(null);

                // Publishing ends the form's life once the modal progress form returns, so this
                // instance cannot be shown again.
                this.Dispose();
                return;
            }

            // With nothing to publish, a message is shown and the form stays open.
            MessageDisplay.Show2(StringTable.GetString2(197778), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.UP, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Blue, "", false);
        }

        #endregion

        #region BookContentPanel事件处理

        private void ShapeTextEditorForm_Load(object sender, EventArgs e)
        {
            // Puts the keyboard focus in the input box as soon as the form loads.
            inputText.Focus();
            inputText.Invalidate();
        }

        private void editText_Submit(object sender, EventArgs e)
        {
            ExitEditModel();
        }

        private void ShapeTextEditorForm_VisibleChanged(object sender, EventArgs e)
        {
            // Selecting all the input text each time the form appears or hides means the next
            // keystroke replaces the old text.
            this.inputText.SelectAll();
            this.inputText.Invalidate();
        }

        private void editText_TextChanged(object sender, EventArgs e)
        {
            if (editItem != null)
            {
                // Each keystroke is copied into the item straight away, so the panel shows the new
                // text while the user types.
                editItem.Text = editText.Text;
                contentPanel.RefreshLayout();

                // The box is resized after RefreshLayout, because only then do the item's
                // RenderBounds reflect the new text.
                editText.Size = new Size(editItem.RenderBounds.Width + 2, editItem.RenderBounds.Height + 10);
            }
        }

        private void inputText_Enter(object sender, EventArgs e)
        {
            // Entering or hovering over the input box repaints it.
            inputText.Invalidate();
        }

        private void inputText_MouseEnter(object sender, EventArgs e)
        {
            inputText.Invalidate();
        }
        #endregion

    }
}
