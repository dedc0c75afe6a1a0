/*
 * Collects the animation effects on the selected PowerPoint slides, shows them in a check-box
 * table, and saves the checked ones into a chosen group of an animation store. The constructor
 * first picks the store from the library type. It then fills effectsByCategory from the slides'
 * main and trigger sequences and builds the table columns, and last fills the library combo from
 * the store's groups. The two radio buttons pick which category SortType_CheckedChanged passes to
 * FillTable. FillTable puts each Effect in its row's Tag. OkButton_Click reads those tags and the
 * row check boxes back out, sends them to the store, remembers the chosen library in
 * LibraryPanel.LibTitles and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SyvoMex;

using Microsoft.Office.Interop.PowerPoint;
using PocketTable.Events;
using PocketTable.Models;
using ActivityLogging;
using Animation.Effects;
using AnimationModels;
using AnimationPresets;
using AnimationTools2;
using App.Animation.Shared;
using App.Animations;
using App.Common;
using ConfigModels;
using Dialogs3;
using LibraryUi;
using Office.ShapeXml.Base;
using PowerPointTools2;
using RecordModels;
using ShapeArrangement;

using Cell = PocketTable.Models.Cell;
using Column = PocketTable.Models.Column;
using Row = PocketTable.Models.Row;


namespace AnimationDialogs
{
    /// <summary>
    /// 自定义动画
    /// </summary>
    internal partial class EffectSelectionForm : TitleBarForm
    {
        private string libraryName = ""; //动画库名称

        /// <summary>
        /// Only the two library types tested in the constructor assign this; the combo's groups and
        /// the final save both go through it.
        /// </summary>
        private AnimationStoreBase animationStore = null; //动画帮助对象

        // 动画类型
        private LibType libType = LibType.Lib_AnimLib;

        /// <summary>
        /// SelectedShapes holds effects whose target shape is in the current shape selection, and
        /// AllEffects holds every effect found, so one effect can appear in both lists. Each list
        /// keeps slide order, with a slide's main sequence ahead of its trigger sequences.
        /// </summary>
        private Dictionary<EffectCategory, List<Effect>> effectsByCategory = new Dictionary<EffectCategory, List<Effect>>();

        /// <summary>
        /// Name receives the selected combo item's value whenever OK is pressed with at least one
        /// row checked, even if the save does not return S_OK.
        /// </summary>
        public FileDescriptor Result = new FileDescriptor();

        // 保存表格中动画选中情况
        private List<RowCheck> rowChecks = new List<RowCheck>();

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="libType">动画库类型</param>
        /// <param name="libraryName">动画库名称</param>
        public EffectSelectionForm(LibType libType, string libraryName = null)
        {
            // Must run before LoadEffects, which reads effectTable's width and the radio buttons
            // the designer creates.
            this.InitializeComponent();

            this.libType = libType;
            this.libraryName = libraryName;

            // 自定义动画帮助对象
            if (this.libType == SyvoMex.LibType.Lib_AnimLib)
            {
                this.animationStore = AnimationXmlStore.Instance();
            }
            else if (this.libType == SyvoMex.LibType.Lib_TextAnimLib)
            {
                // 文本动画
                this.animationStore = EffectPresetStore.GetInstance();
            }

            // 读取选中幻灯片中的动画
            this.LoadEffects();

            // 载入动画库
            this.LoadLibraries(libraryName);
        }

        /// <summary>
        /// Adds one ValueItem per store group and selects the group whose Key matches selectedName,
        /// or the remembered or default name when no name is given. With no match the index stays
        /// 0, and with several matches the last one wins.
        /// </summary>
        private void LoadLibraries(string selectedName = null)
        {
            string defaultName = "办法";

            // The remembered title is always read under Lib_AnimLib, even when the dialog was
            // opened for the text animation library.
            if (selectedName == null && LibraryPanel.LibTitles.ContainsKey(LibType.Lib_AnimLib))
            {
                defaultName = LibraryPanel.LibTitles[LibType.Lib_AnimLib];
            }

            int groupCount = animationStore.GetGroupCount(); //获得自定义动画类型个数
            int d = 0;

            for (int i = 0; i < groupCount; i++)
            {
                RecordItem m = animationStore.GetGroupAt(i);

                ValueItem item = new ValueItem(m.Key, m.Value, null);

                this.libraryCombo.Items.Add(item);

                if ((selectedName != null && m.Key == selectedName) || (selectedName == null && m.Key == defaultName))
                {
                    d = i;
                }
            }

            // Member names are set after the items are added, and SelectedIndex is set last so the
            // selection uses the final bindings.
            this.libraryCombo.DisplayMember = "wophAauk4JS";
            this.libraryCombo.ValueMember = "ItahAxGQjOy";
            this.libraryCombo.SelectedIndex = d;
        }

        /// <summary>
        /// 读取选中幻灯片中的动画
        /// </summary>
        private void LoadEffects()
        {
            _Application application = AnimationStore.CurrentAnimation.Application;

            try
            {
                // Each count is read in its own try, so a window with no slide or shape selection
                // gives 0 for that count without stopping the other read.
                int slideCount = 0;
                try
                {
                    slideCount = application.ActiveWindow.Selection.SlideRange.Count;
                }
                catch { }
                int shapeCount = 0;
                try
                {
                    shapeCount = PowerPointHelpers.GetSelectedShapeRange().Count;
                }
                catch { }

                // 获得选中单位
                if (slideCount == 0 && shapeCount == 0)
                {
                    return;
                }

                // With shapes selected but no slide range, nothing is collected; effectsByCategory
                // stays empty and the method returns after the columns are built.
                if (slideCount > 0)
                {
                    // Null when no shapes are selected, so no effect can go into SelectedShapes in
                    // that case.
                    ShapeRange selectedShapes = (shapeCount > 0) ? PowerPointHelpers.GetSelectedShapeRange() : null;
                    foreach (Slide slide in application.ActiveWindow.Selection.SlideRange)
                    {
                        //获得相应动画
                        foreach (Effect effect in slide.TimeLine.MainSequence)
                        {
                            // Membership in the shape selection only adds a second home for the
                            // effect; the AllEffects add below runs either way.
                            if ((selectedShapes != null) && ShapeArranger.GetInstance().RangeContainsShape(selectedShapes, effect.Shape, false))
                            {
                                if (!this.effectsByCategory.ContainsKey(EffectCategory.SelectedShapes))
                                {
                                    this.effectsByCategory.Add(EffectCategory.SelectedShapes, new List<Effect>());
                                }

                                this.effectsByCategory[EffectCategory.SelectedShapes].Add(effect);
                            }

                            if (!this.effectsByCategory.ContainsKey(EffectCategory.AllEffects))
                            {
                                this.effectsByCategory.Add(EffectCategory.AllEffects, new List<Effect>());
                            }

                            this.effectsByCategory[EffectCategory.AllEffects].Add(effect);
                        }

                        //获得根据触发器控制的动画
                        foreach (Sequence sequence in slide.TimeLine.InteractiveSequences)
                        {
                            // Effects from trigger sequences are sorted the same way as
                            // main-sequence effects and appended after them for the same slide.
                            foreach (Effect effect in sequence)
                            {
                                if ((selectedShapes != null) && ShapeArranger.GetInstance().RangeContainsShape(selectedShapes, effect.Shape, false))
                                {
                                    if (!this.effectsByCategory.ContainsKey(EffectCategory.SelectedShapes))
                                    {
                                        this.effectsByCategory.Add(EffectCategory.SelectedShapes, new List<Effect>());
                                    }

                                    this.effectsByCategory[EffectCategory.SelectedShapes].Add(effect);
                                }

                                if (!this.effectsByCategory.ContainsKey(EffectCategory.AllEffects))
                                {
                                    this.effectsByCategory.Add(EffectCategory.AllEffects, new List<Effect>());
                                }

                                this.effectsByCategory[EffectCategory.AllEffects].Add(effect);
                            }
                        }
                    }

                    // Guarantees the key exists once any slide was scanned, because
                    // SortType_CheckedChanged indexes SelectedShapes directly.
                    if (!this.effectsByCategory.ContainsKey(EffectCategory.SelectedShapes))
                    {
                        this.effectsByCategory.Add(EffectCategory.SelectedShapes, new List<Effect>());
                    }
                }

                // Widths are fractions of the table width that add up to 0.97. For a 400 px table
                // that gives 28, 20, 200 and 140 px.
                ImageColumn imageColumn = new ImageColumn("", (int)(this.effectTable.Width * 0.07));
                imageColumn.DrawText = false;

                CheckBoxColumn selectColumn = new CheckBoxColumn("", (int)(this.effectTable.Width * 0.05));

                TextColumn nameColumn = new TextColumn("名称", (int)(this.effectTable.Width * 0.5));
                nameColumn.Editable = true;

                CheckBoxColumn previewColumn = new CheckBoxColumn("预览", (int)(this.effectTable.Width * 0.35));

                // Column order is fixed: 0 image, 1 select, 2 name, 3 preview. The handlers and
                // OkButton_Click read cells by these indexes.
                this.effectTable.ColumnModel = new ColumnModel(new Column[] { imageColumn, selectColumn, nameColumn, previewColumn });
                this.effectTable.TableModel = new TableModel(new Row[] { });

                this.effectTable.TableModel.RowHeight = 25;

                if (this.effectsByCategory.Count <= 0)
                {
                    return;
                }
                
                // Without a shape selection the selected-shapes view is disabled and the
                // all-effects view is forced on.
                if (shapeCount == 0)
                {
                    this.animationOrderRadio.Enabled = false;
                    this.clickAnimationRadio.Checked = true;
                    this.animationOrderRadio.Checked = false;
                }
                // Fills the table once for the current radio state, since setting Checked in code
                // is not relied on to do it.
                SortType_CheckedChanged(null, EventArgs.Empty);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds every row from the category's list inside BeginUpdate/EndUpdate; an absent
        /// category leaves the table empty.
        /// </summary>
        private void FillTable(EffectCategory category)
        {
            this.effectTable.BeginUpdate();

            this.effectTable.TableModel.Rows.Clear();

            if (this.effectsByCategory.ContainsKey(category))
            {
                foreach (Effect effect in this.effectsByCategory[category])
                {
                    // Starts with a placeholder image, which EffectTable_CellClick can replace
                    // with a file the user picks.
                    Cell imageCell = new Cell("", App.Images.ImageResources2.GetPlaceholderImage());

                    imageCell.ImageSizeMode = ImageSizeMode.Normal;

                    Cell selectCell = new Cell("");
                    selectCell.ForeColor = Color.Black;

                    string effectType = "";

                    try
                    {
                        // Reading EffectType can throw for some effects, so a fixed label takes
                        // its place in the caption.
                        effectType = effect.EffectType.ToString(); //获得动画类别
                    }
                    catch
                    {
                        effectType = "自定义动画";
                    }

                    // The number is the effect's 1-based position in its list, so the third effect
                    // reads "3、 " followed by its DisplayName and the translated category text.
                    string caption = ((this.effectsByCategory[category].IndexOf(effect) + 1)).ToString() + "、 " + effect.DisplayName + "（类别：" + ShapeNameTranslation.Translator.GetInstance().LookupTranslation("", effectType, true) + " )";
                    Cell nameCell = new Cell(caption);

                    Cell previewCell = new Cell("");

                    previewCell.ForeColor = Color.Black;
                    previewCell.Checked = false;

                    Row row = new Row(imageCell, selectCell, nameCell, previewCell);

                    // The Effect is kept in Tag so OkButton_Click can map a checked row back to
                    // its COM object.
                    row.Tag = effect;

                    this.effectTable.TableModel.Rows.Add(row);
                }
            }

            this.effectTable.EndUpdate();
        }

        /// <summary>
        /// 动画排序类型
        /// </summary>
        private void SortType_CheckedChanged(object sender, EventArgs e)
        {
            // No collected effects means SelectedShapes may not exist yet, so nothing is indexed.
            if (this.effectsByCategory.Count <= 0)
            {
                return;
            }

            if (animationOrderRadio.Checked)
            {
                // An empty selection disables the table without clearing it, so rows from the
                // previous view stay visible but cannot be used.
                if (this.effectsByCategory[EffectCategory.SelectedShapes].Count <= 0)
                {
                    this.effectTable.Enabled = false;
                    return;
                }
                else
                {
                    this.effectTable.Enabled = true;
                }

                FillTable(EffectCategory.SelectedShapes);
            }
            else if (this.clickAnimationRadio.Checked)
            {
                // AllEffects is checked for presence before it is indexed.
                if (!this.effectsByCategory.ContainsKey(EffectCategory.AllEffects) || this.effectsByCategory[EffectCategory.AllEffects].Count <= 0)
                {
                    this.effectTable.Enabled = false;
                    return;
                }

                FillTable(EffectCategory.AllEffects);

                this.effectTable.Enabled = true;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Keyed by the Effect object, so each checked row adds one entry.
            Dictionary<Microsoft.Office.Interop.PowerPoint.Effect, AnimationEffectInfo> effectInfos = new Dictionary<Microsoft.Office.Interop.PowerPoint.Effect, AnimationEffectInfo>();

            if (this.effectTable.TableModel.Rows.Count > 0)
            {
                foreach (Row row in this.effectTable.TableModel.Rows)
                {
                    if (row.Cells[1].Checked)
                    {
                        Effect effect = row.Tag as Effect;

                        MsoAnimEffect effectType = MsoAnimEffect.msoAnimEffectCustom;

                        try
                        {
                            effectType = effect.EffectType;
                        }
                        catch
                        {
                            effectType = MsoAnimEffect.msoAnimEffectCustom;
                        }

                        // The preview flag comes from column 3 of the same row.
                        AnimationEffectInfo info = new AnimationEffectInfo(effectType, AnimationHelper.GetEffectClass(effect), row.Cells[3].Checked, true, "");

                        if (this.sameAsSourceRadio.Checked)
                        {
                            info.Caption = effect.DisplayName; //设置源动画名称
                        }
                        else if (this.visibleTextRadio.Checked)
                        {
                            info.Caption = row.Cells[2].Text;
                        }
                        else if (this.customNameTextBox.Text != string.Empty)
                        {
                            //设置动画名称
                            info.Caption = this.customNameTextBox.Text + " - " + effectInfos.Count.ToString();
                        }

                        effectInfos.Add(effect, info);
                    }
                }
            }

            // With no row checked the dialog ends with DialogResult.No and the store is not
            // called.
            if (effectInfos.Count > 0)
            {
                ValueItem selectedItem = this.libraryCombo.SelectedItem as ValueItem;

                // Stores the chosen library under Lib_AnimLib so LoadLibraries can preselect it
                // the next time no name is passed.
                if (!LibraryPanel.LibTitles.ContainsKey(LibType.Lib_AnimLib))
                {
                    LibraryPanel.LibTitles.Add(LibType.Lib_AnimLib, selectedItem.ObjValue.ToString()); //添加自定义动画ID
                }
                else
                {
                    LibraryPanel.LibTitles[LibType.Lib_AnimLib] = selectedItem.ObjValue.ToString(); //设置自定义动画ID
                }

                HRESULT result = this.animationStore.ApplyAnimationEffects(effectInfos, selectedItem.ObjValue.ToString()); //载入动画

                this.Result.Name = selectedItem.ObjValue.ToString();

                // The designer gives okButton DialogResult.Cancel. Any result other than S_OK
                // therefore leaves the dialog cancelled, while Name is still set.
                if (result == HRESULT.S_OK)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }

            // Runs on every path, ending the modal dialog with whichever DialogResult was set.
            this.Dispose();
        }

        /// <summary>
        /// 点击图片则可以载入图片
        /// </summary>
        private void EffectTable_CellClick(object sender, CellMouseEventArgs e)
        {
            // Only clicks on the image column (0) open the picker.
            if (e.Column != 0)
            {
                return;
            }

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "*.jpg,*.png,*.gif,*.bmp,*.jpeg4|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            fileDialog.Title = "请选择相应文件";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                Bitmap image = null;
                try
                {
                    image = (Bitmap)Image.FromFile(fileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // A file that cannot be loaded as an image is reported here, and the cell
                    // keeps its old image.
                    MessageDisplay.Show2(ex.Message, null, "温馨提示", MessageDisplay.MessageButtons.OK, true, true, "确定", "", -1, false, "确定", false, MessageDisplay.MessageIcon.Error, "", false);
                }

                if (image != null)
                {
                    e.Cell.Image = image;
                }
            }
        }

        /// <summary>
        /// Every check change is logged first. Column 1 adds or removes this row's entry in
        /// rowChecks, and column 3 updates the preview state of any entry already recorded for the
        /// row.
        /// </summary>
        private void EffectTable_CellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
            XmlActivityLogger.GetInstance().WriteEntry("CheckBox", "Check State : " + e.Cell.CheckState.ToString(), true);

            switch (e.Column)
            {
                case 1:

                    XmlActivityLogger.GetInstance().WriteEntry("Column : Enable", e.Column.ToString(), true);
                    if (e.Cell.CheckState == CheckState.Checked)
                    {
                        XmlActivityLogger.GetInstance().WriteEntry("Column", "CheckRow", true);
                        Cell checkboxTwoCell = this.effectTable.TableModel.Rows[e.Cell.Row.Index].Cells[3]; //第三列checkbox值
                        // Captures the preview box's state at the moment the row is selected.
                        this.rowChecks.Add(new RowCheck(checkboxTwoCell.Checked, e.Cell.Row.Index)); //将行数据存储进去
                    }
                    else
                    {
                        XmlActivityLogger.GetInstance().WriteEntry("Column", "Move", true);
                        // Only the first entry for the row is removed.
                        int index = this.rowChecks.FindIndex(info => info.RowIndex == e.Cell.Row.Index);
                        if (index != -1)
                        {
                            this.rowChecks.RemoveAt(index);
                        }
                    }

                    break;

                case 3:

                    XmlActivityLogger.GetInstance().WriteEntry("Column : CheckBoxValue", e.Column.ToString(), true);

                    foreach (RowCheck info in this.rowChecks)
                    {
                        if (e.Cell.Row.Index == info.RowIndex)
                        {
                            info.Checked = e.Cell.Checked; //选中状态
                        }
                    }

                    break;
            }


        }

        /// <summary>
        /// 全选
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.effectTable.TableModel.Rows.Count > 0)
            {
                foreach (Row row in this.effectTable.TableModel.Rows)
                {
                    // Applies the select-all state to column 1 of every row in the current view.
                    row.Cells[1].Checked = this.selectAllCheckBox.Checked;
                }
            }
        }

        /// <summary>
        /// Keys of effectsByCategory, one per view chosen by the radio buttons.
        /// </summary>
        private enum EffectCategory
        {
            SelectedShapes,
            AllEffects
        }

        /// <summary>
        /// A row index with its preview check state; the index is the row's position in the table
        /// at the time it was recorded.
        /// </summary>
        private class RowCheck
        {
            public bool Checked;

            public int RowIndex;

            public RowCheck(bool isChecked, int rowIndex)
            {
                this.Checked = isChecked;
                this.RowIndex = rowIndex;
            }
        }
    }
}
