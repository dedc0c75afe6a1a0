/*
 * Runs the export form's asynchronous word-cloud commands and handles the custom drawing and
 * clicks of its animation grids. For a command, PrepareCommandWork runs first: it renders any
 * words whose size is not cached yet and sets IsLoaded, and a worker thread clears IsLoaded once
 * the sizes are stored. ExecuteCommandWork then polls IsLoaded for the text keys and replaces the
 * request arguments with a result, frames or shapes, the settings and a mode. HandleCommand passes
 * that array on to a completion method and routes any failure. The grid handlers draw a time
 * indicator and a button in some cells and turn clicks on those buttons into time changes or image
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.ColorPalette;
using App.Common;
using AsyncStage;
using WordCloudRequests;
using Dialogs3;
using Layout;
using TaldeMex.PocketControls;
using TaldeMex.PocketUIDlgs.PocketWordCloud;
using PowerPointTools2;
using PowerPointWordCloud;
using PresentationCollections;
using PresentationSettings;
using SyvoMex;
using Resources3;
using WordCloudRequests;
using WordCloudModels;
using Telemetry.Usage;
using WordCloudShapes;

namespace Animation.Playlist
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class ExportForm : TitleBarForm
    {
        #region 异步命令处理
        /// <summary>
        /// 命令执行完毕后，处理执行结果
        /// </summary>
        private void HandleCommand(ref StageLoader.LoadRequest request)
        {
            // Starts as success, so a key that matches none of the four branches skips the error
            // dialog and only clears the preview.
            BaseResult result = (BaseResult)true;

            // The arguments here are the four-element array that ExecuteCommandWork built for the
            // same key: result, frames or shapes, settings and mode.
            if (request.GetKey() == TitleText || request.GetKey() == SubtitleText)
            {
                result = CompleteShapeOperation(request.GetArguments(), true);
            }
            else if (request.GetKey() == HintText || request.GetKey() == FooterText)
            {
                result = CompletePresentationOperation(request.GetArguments(), true);
            }

            // 执行失败时提示用户
            if (!(bool)result)
            {
                // A failed result's Message is shown in an error dialog before any follow-up
                // action, so the user sees the reason before the form changes tabs.
                MessageDisplay.Show2(result.Message, this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
                    StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false,
                    MessageDisplay.MessageIcon.Error, "", false);
                // Mark values 1000 to 1003 each pick one follow-up action. Any other Mark shows
                // the dialog only.
                if (result.Mark == 1000)
                {
                    PowerPointHelpers.GetInstance().NotifyStartup();
                }
                else if (result.Mark == 1001)
                {
                    MainTabs.SelectTab(1);
                }
                else if (result.Mark == 1002)
                {
                    MainTabs.SelectTab(OptionsTab);
                }
                else if (result.Mark == 1003)
                {
                    MainTabs.SelectTab(PicturesTab);
                }
            }

            // This runs on success and on failure, so the preview is cleared after every handled
            // command.
            ClearPreview();
        }

        /// <summary>
        /// 在后台执行命令
        /// </summary>
        private void ExecuteCommandWork(ref StageLoader.LoadRequest request)
        {
            if (request.GetKey() == TitleText)
            {
                // The incoming arguments are [settings, editMode]. Every branch below replaces
                // them with [result, frames or shapes, settings, mode].
                OverlayConfig config = request.GetArguments()[0] as OverlayConfig;
                bool editMode = (bool)request.GetArguments()[1];
                BaseResult result = (BaseResult)true;
                FrameSequence frames;
                // The mode is 2 in edit mode and 1 otherwise. The SubtitleText and FooterText
                // branches always pass 0.
                int mode = editMode ? 2 : 1;
                // A new request is sent only when the settings differ from PictureStyle. Identical
                // settings reuse ThemeSettings, and in that case result stays true.
                if (PictureStyle == null || !PictureStyle.IsSameAs(config))
                {
                    result = WordCloudHelper.SendWordCloudRequest(config, out frames);
                }
                else
                {
                    frames = ThemeSettings;
                }
                if ((bool)result)
                {
                    // The quota check runs only after a successful fetch, and its result replaces
                    // the fetch result that goes back to HandleCommand.
                    result = WordCloudHelper.CheckUsageQuota(editMode ? WordCloudType.TextPicture : WordCloudType.TextShape, false);
                }

                // 等待词语尺寸缓存完成
                while (IsLoaded)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                request.SetArguments(new object[] { result, frames, config, mode });
                return;
            }

            if (request.GetKey() == SubtitleText)
            {
                OverlayConfig config = request.GetArguments()[0] as OverlayConfig;
                FrameSequence frames;
                // Unlike the TitleText branch, this one has no cache check and no quota check: it
                // always sends a new request.
                BaseResult result = WordCloudHelper.SendWordCloudRequest(config, out frames);
                while (IsLoaded)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                request.SetArguments(new object[] { result, frames, config, 0 });
                return;
            }

            if (request.GetKey() == HintText)
            {
                ShapeSettings settings = request.GetArguments()[0] as ShapeSettings;
                bool editMode = (bool)request.GetArguments()[1];
                BaseResult result = (BaseResult)true;
                ShapeItemList shapes;
                int mode = editMode ? 2 : 1;
                // This branch applies the same reuse rule as TitleText, comparing with TextStyle
                // and reusing ShapeSettings, but it does not wait on IsLoaded.
                if (TextStyle == null || !TextStyle.IsSameAs(settings))
                {
                    result = WordCloudShapeBuilder.FetchCloudLayout(settings, out shapes);
                }
                else
                {
                    shapes = ShapeSettings;
                }
                if ((bool)result)
                {
                    result = WordCloudHelper.CheckUsageQuota(editMode ? WordCloudType.IconPicture : WordCloudType.IconShape, false);
                }
                request.SetArguments(new object[] { result, shapes, settings, mode });
                return;
            }

            if (request.GetKey() == FooterText)
            {
                ShapeSettings settings = request.GetArguments()[0] as ShapeSettings;
                ShapeItemList shapes;
                // This branch always fetches a new layout and runs no quota check. It is also the
                // last key, so any unknown key leaves the request arguments unchanged.
                BaseResult result = WordCloudShapeBuilder.FetchCloudLayout(settings, out shapes);
                request.SetArguments(new object[] { result, shapes, settings, 0 });
            }
        }

        /// <summary>
        /// 执行命令前的准备：生成缺少尺寸缓存的词语图片
        /// </summary>
        private void PrepareCommandWork(ref StageLoader.LoadRequest request)
        {
            // The snapshot is taken for every key, before any word rendering.
            CaptureSnapshot();
            if (request.GetKey() == TitleText || request.GetKey() == SubtitleText)
            {
                OverlayConfig config = request.GetArguments()[0] as OverlayConfig;
                string fontName = config.FontName;
                if (!string.IsNullOrEmpty(fontName))
                {
                    Dictionary<string, ScaleFactors> bounds = WordCloudHelper.GetCachedWordBounds(fontName);
                    // A font with no cache yet is treated as an empty dictionary, so every
                    // non-empty word counts as missing.
                    if (bounds == null)
                    {
                        bounds = new Dictionary<string, ScaleFactors>();
                    }

                    // 查找还没有缓存的词语
                    List<string> missingWords = new List<string>();
                    // Null or empty words and words already cached are skipped. For example, with
                    // weights {"a", "b", ""} and "a" cached, only "b" is rendered.
                    foreach (string word in config.Weights.Keys)
                    {
                        if (!string.IsNullOrEmpty(word) && !bounds.ContainsKey(word))
                        {
                            missingWords.Add(word);
                        }
                    }

                    if (missingWords.Count > 0)
                    {
                        // The flag is set before rendering starts, so ExecuteCommandWork waits
                        // even while the images are still being produced.
                        IsLoaded = true;
                        Dictionary<string, string> images;
                        WordCloudHelper.RenderWordImages(missingWords, config.FontName, config.Tag, out images);
                        // Storing the sizes and deleting the image files run on a separate thread.
                        // The command waits for that work through IsLoaded, not through a join.
                        Thread thread = new Thread(new ParameterizedThreadStart(DeleteTempFilesWorker));
                        thread.Start(new object[] { fontName, images });
                    }
                }
            }
        }

        /// <summary>
        /// 保存词语尺寸后删除临时图片
        /// </summary>
        private void DeleteTempFilesWorker(object state)
        {
            try
            {
                // The state must be the two-element array [fontName, images] that
                // PrepareCommandWork passes in. Any other shape is ignored.
                object[] args = state as object[];
                if (args != null && args.Length == 2)
                {
                    string fontName = args[0] as string;
                    Dictionary<string, string> images = args[1] as Dictionary<string, string>;
                    // The sizes are stored before the temporary images are deleted, because the
                    // store reads those files.
                    WordCloudHelper.StoreWordBounds(fontName, images);
                    foreach (string file in images.Values)
                    {
                        // Each deletion is wrapped on its own, so one locked file does not stop
                        // the others from being removed.
                        try
                        {
                            File.Delete(file);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            // This sits after the outer catch, so IsLoaded is cleared even when storing the sizes
            // throws. Otherwise ExecuteCommandWork would keep waiting.
            IsLoaded = false;
        }
        #endregion

        #region 窗口事件
        private void OnAsyncLoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Only the first completed load records the form size. Later completions keep the
            // stored imageSize.
            if (imageSize == Size.Empty)
            {
                imageSize = Size;
            }
        }

        private void OnLoadRefreshColors(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423578), StringTable.GetString2(60540), StringTable.GetString2(423588));
            // Only the first selected swatch is used. With nothing selected the palette is left
            // unchanged, but usage is still recorded.
            List<ColorPalettePanel.ColorSwatch> swatches = SwatchPanel.GetSelectedSwatches();
            if (swatches != null && swatches.Count > 0)
            {
                List<Color> colors = swatches[0].GetColors();
                PaletteSelector.LoadColors(colors);
            }
            TrackUsage(1);
        }
        #endregion

        #region 表格事件
        private void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A bad cell value is dropped by cancelling the edit and then ending edit mode, so the
            // grid leaves the cell with its previous value.
            PaGrid grid = sender as PaGrid;
            if (grid != null)
            {
                // 纠正误操作
                grid.CancelEdit();
                grid.EndEdit();
            }
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            PaGrid grid = sender as PaGrid;
            // Only SelectColumn is guarded, and only for rows bound to an ExitAnimationItem. Rows
            // bound to other types stay editable.
            if (grid != null && e.ColumnIndex >= 0 && grid.Columns[e.ColumnIndex] == SelectColumn)
            {
                ExitAnimationItem item = grid.Rows[e.RowIndex].DataBoundItem as ExitAnimationItem;
                if (item != null && !item.GetKeepColorWritable())
                {
                    // 不允许编辑
                    e.Cancel = true;
                }
            }
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            PaGrid grid = sender as PaGrid;
            if (grid != null)
            {
                // Commits the pending edit as soon as the mouse is released, so the bound item
                // gets the new value without waiting for the cell to lose focus.
                grid.EndEdit();
            }
        }

        private void OnCellValueInvalidate(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            PaGrid grid = sender as PaGrid;
            // The "latest" badge depends on the times of every row (see IsTopWordTime), so one
            // changed time can move the badge to another row. That is why the whole column is
            // redrawn, not just the cell.
            if (grid.Columns[e.ColumnIndex] == FormatColumn || grid.Columns[e.ColumnIndex] == ValueColumn)
            {
                grid.InvalidateColumn(e.ColumnIndex);
            }
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on row or column headers are ignored, and so are clicks on a cell that is
            // already editing.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            PaGrid grid = sender as PaGrid;
            if (grid == null || grid[e.ColumnIndex, e.RowIndex].IsInEditMode)
            {
                return;
            }

            // Starts out true and is cleared whenever the click hit a drawn button or a locked
            // cell, so a button click does not also open the editor.
            bool beginEdit = true;
            if (!grid.Rows[e.RowIndex].IsNewRow)
            {
                // The cursor is read in grid client coordinates so it can be tested against the
                // cell's display rectangle.
                Point mousePos = grid.PointToClient(Cursor.Position);
                if (grid.Columns[e.ColumnIndex] == FormatColumn || grid.Columns[e.ColumnIndex] == ValueColumn)
                {
                    EntranceAnimationItem entrance = grid.Rows[e.RowIndex].DataBoundItem as EntranceAnimationItem;
                    ExitAnimationItem exit = grid.Rows[e.RowIndex].DataBoundItem as ExitAnimationItem;
                    if (entrance != null || exit != null)
                    {
                        // Either item type can sit in the Format or Value column, so the maximum
                        // is taken from the list that matches the item's type.
                        bool isEntrance = entrance != null;
                        int maxTime = 0;
                        if (!isEntrance)
                        {
                            IsTopExitTime(exit, out maxTime);
                        }
                        else
                        {
                            IsTopWordTime(entrance, out maxTime);
                        }

                        // 判断点击的是不是单元格中的按钮
                        Rectangle cellRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        Rectangle buttonRect;
                        // A hit on the button moves this item past every other time. For example,
                        // times 2, 5, 5 give a maximum of 5, the clicked item gets 6, and so it
                        // becomes the single latest item.
                        if (cellRect.Height > 0 && cellRect.Height > 0 && GetAddButtonRect(cellRect, out buttonRect) && buttonRect.Contains(mousePos))
                        {
                            beginEdit = false; // 这是表格内部的按钮
                            if (entrance != null)
                            {
                                entrance.Time = maxTime + 1;
                            }
                            else if (exit != null)
                            {
                                exit.Time = maxTime + 1;
                            }
                            grid.InvalidateColumn(e.ColumnIndex); // 刷新当前列
                        }
                    }
                }
                else if (grid.Columns[e.ColumnIndex] == ThumbnailColumn)
                {
                    // Thumbnail cells never open an editor, whether or not the button was hit.
                    beginEdit = false; // 这是表格内部的按钮
                    bool ctrlPressed = PowerPointHelpers.IsControlPressed();
                    ExitAnimationItem item = grid.Rows[e.RowIndex].DataBoundItem as ExitAnimationItem;
                    if (item != null)
                    {
                        Rectangle cellRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        if (cellRect.Height > 0 && cellRect.Height > 0)
                        {
                            Rectangle buttonRect;
                            // The hit test uses GetAddButtonRect while painting uses
                            // GetMoreButtonRect. Both compute the same rectangle, so the hit area
                            // matches the drawn button.
                            if (GetAddButtonRect(cellRect, out buttonRect) && buttonRect.Contains(mousePos))
                            {
                                if (ctrlPressed && PowerPointHelpers.HasSelectedShapes(null))
                                {
                                    // PowerPoint collections start at 1, so this takes the first
                                    // selected shape.
                                    PowerPoint.Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
                                    ReplaceShapeWithImage(shape, item);
                                }
                                else
                                {
                                    // 选择本地图片
                                    AddImagesFromDialog(true, item);
                                }
                            }
                            // The cell is redrawn after every click in this column, even when the
                            // click missed the button.
                            grid.InvalidateCell(e.ColumnIndex, e.RowIndex);
                        }
                    }
                }
                else if (grid.Columns[e.ColumnIndex] == SelectColumn)
                {
                    ExitAnimationItem item = grid.Rows[e.RowIndex].DataBoundItem as ExitAnimationItem;
                    if (item != null && !item.GetKeepColorWritable())
                    {
                        beginEdit = false;
                    }
                }
            }

            // BeginEdit(true) selects the cell's whole content. It only runs when neither the grid
            // nor the cell is read-only.
            if (!grid.ReadOnly && !grid[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                if (beginEdit)
                {
                    grid.BeginEdit(true);
                }
            }
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            PaGrid grid = sender as PaGrid;
            // New rows, headers and cells that are being edited keep the grid's default painting.
            if (grid == null || e.ColumnIndex < 0 || e.RowIndex < 0 || grid.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            DataGridViewCell activeCell = grid[e.ColumnIndex, e.RowIndex];
            if (activeCell.IsInEditMode)
            {
                return;
            }

            // 首先渲染出原始的内容，然后再渲染按钮
            if (grid.Columns[e.ColumnIndex] == FormatColumn)
            {
                EntranceAnimationItem entrance = grid.Rows[e.RowIndex].DataBoundItem as EntranceAnimationItem;
                if (entrance != null)
                {
                    // Setting Handled stops the grid's own painting, so e.Paint must draw the
                    // normal content first; otherwise the cell would be blank under the indicator.
                    e.Handled = true;
                    e.Paint(e.ClipBounds, e.PaintParts);
                    int maxTime = 0;
                    bool isLast = IsTopWordTime(entrance, out maxTime);
                    bool isHover = e.RowIndex == grid.HoverRowIndex;
                    PaintTimeIndicator(isLast, isHover, e);
                    return;
                }
            }
            else if (grid.Columns[e.ColumnIndex] == ValueColumn)
            {
                ExitAnimationItem exit = grid.Rows[e.RowIndex].DataBoundItem as ExitAnimationItem;
                if (exit != null)
                {
                    e.Handled = true;
                    e.Paint(e.ClipBounds, e.PaintParts);
                    int maxTime = 0;
                    bool isLast = IsTopExitTime(exit, out maxTime);
                    bool isHover = e.RowIndex == grid.HoverRowIndex;
                    PaintTimeIndicator(isLast, isHover, e);
                    return;
                }
            }
            else if (grid.Columns[e.ColumnIndex] == ThumbnailColumn && e.RowIndex == grid.HoverRowIndex)
            {
                // 光标悬浮的时候，渲染出按钮
                e.Handled = true;
                e.Paint(e.ClipBounds, e.PaintParts);
                PaintMoreButton(e);
            }
        }
        #endregion

        #region 单元格按钮相关方法
        /// <summary>
        /// 判断该项是否为最后设置的时间
        /// </summary>
        private bool IsTopWordTime(EntranceAnimationItem item, out int maxTime)
        {
            // The result is true only when the item's time equals a unique maximum. With 0 items
            // maxTime is 0, and with 1 item it is that item's time; in both cases the result is
            // false, so a single item never gets the badge.
            maxTime = 0;
            if (wordItems.Count <= 1)
            {
                if (wordItems.Count == 1)
                {
                    maxTime = wordItems[0].Time;
                }
                return false;
            }
            List<int> times = new List<int>();
            foreach (EntranceAnimationItem a in wordItems)
            {
                times.Add(a.Time);
            }
            // A sorted copy of the times lets the top two values be compared. For example, [3, 7,
            // 7] is a tie, so no item is latest, while [3, 5, 7] makes only the item with time 7
            // the latest.
            times.Sort();
            maxTime = times[times.Count - 1]; // 时间最大的
            if (times[times.Count - 1] == times[times.Count - 2])
            {
                return false;
            }
            return item.Time == times[times.Count - 1];
        }

        /// <summary>
        /// 判断该项是否为最后设置的时间
        /// </summary>
        private bool IsTopExitTime(ExitAnimationItem item, out int maxTime)
        {
            // Applies the same rule as IsTopWordTime to pictureItems: true only for the item
            // holding a unique maximum time, and false with fewer than two items.
            maxTime = 0;
            if (pictureItems.Count <= 1)
            {
                if (pictureItems.Count == 1)
                {
                    maxTime = pictureItems[0].Time;
                }
                return false;
            }
            List<int> times = new List<int>();
            foreach (ExitAnimationItem a in pictureItems)
            {
                times.Add(a.Time);
            }
            times.Sort();
            maxTime = times[times.Count - 1]; // 时间最大的
            if (times[times.Count - 1] == times[times.Count - 2])
            {
                return false;
            }
            return item.Time == times[times.Count - 1];
        }

        /// <summary>
        /// 渲染“增加”按钮或最新标记
        /// </summary>
        /// <param name="isLast">是不是最后设置的项</param>
        /// <param name="isHover">光标是否悬浮在行上方</param>
        /// <param name="b"></param>
        private void PaintTimeIndicator(bool isLast, bool isHover, DataGridViewCellPaintingEventArgs b)
        {
            // Hovering takes priority, so a hovered row shows the button instead of the badge even
            // when it holds the latest time. GetAddButtonRect always returns true, so this branch
            // always returns.
            if (isHover)
            {
                Rectangle rectAdd;
                if (GetAddButtonRect(b.CellBounds, out rectAdd))
                {
                    b.Graphics.FillRectangle(Brushes.White, rectAdd);
                    b.Graphics.DrawRectangle(new Pen(Color.FromArgb(204, 204, 204)), rectAdd);
                    // Draws a red bar near the top of the button and, below it, two black
                    // diagonals that meet in a point, with a vertical line rising to that point.
                    b.Graphics.DrawLine(Pens.Red, rectAdd.Left + GeometryHelper.ScaleIntToDpi(5), rectAdd.Top + GeometryHelper.ScaleIntToDpi(4), rectAdd.Right - GeometryHelper.ScaleIntToDpi(5), rectAdd.Top + GeometryHelper.ScaleIntToDpi(4));
                    b.Graphics.DrawLine(Pens.Black, rectAdd.Left + GeometryHelper.ScaleIntToDpi(6), rectAdd.Top + rectAdd.Height / 2, rectAdd.Left + rectAdd.Width / 2, rectAdd.Top + GeometryHelper.ScaleIntToDpi(6));
                    b.Graphics.DrawLine(Pens.Black, rectAdd.Right - GeometryHelper.ScaleIntToDpi(6), rectAdd.Top + rectAdd.Height / 2, rectAdd.Left + rectAdd.Width / 2, rectAdd.Top + GeometryHelper.ScaleIntToDpi(6));
                    b.Graphics.DrawLine(Pens.Black, rectAdd.Left + rectAdd.Width / 2, rectAdd.Bottom - GeometryHelper.ScaleIntToDpi(4), rectAdd.Left + rectAdd.Width / 2, rectAdd.Top + GeometryHelper.ScaleIntToDpi(6));
                    return;
                }
            }
            else if (isLast)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags |= StringFormatFlags.NoWrap;

                SizeF textSize = b.Graphics.MeasureString(b.FormattedValue.ToString(), b.CellStyle.Font);
                bool isCenter = (b.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter
                    || b.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter || b.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter);
                int left = b.CellBounds.X + GeometryHelper.ScaleIntToDpi(10);
                // The badge is placed just right of the text. With unscaled values, a cell at X=0
                // and 100 wide with centred text 20 wide gives left = 10 + (100 + 20) / 2 = 70.
                // Non-centred text gives left = 10 + 20 = 30.
                left += isCenter ? ((b.CellBounds.Width + (int)textSize.Width) / 2) : (int)textSize.Width;
                Rectangle rt = new Rectangle(left, b.CellBounds.Top + (b.CellBounds.Height - GeometryHelper.ScaleIntToDpi(15)) / 2, GeometryHelper.ScaleIntToDpi(23), GeometryHelper.ScaleIntToDpi(9));

                // A badge that would pass the cell's right edge is pulled back to sit 2 scaled
                // pixels inside it.
                if (rt.Right > b.CellBounds.Right)
                {
                    rt.X = b.CellBounds.Right - rt.Width - GeometryHelper.ScaleIntToDpi(2);
                }

                // 最后设置的项
                b.Graphics.FillRectangle(Brushes.Red, rt);
                // The label is drawn in a fixed 5-point bold font of the cell's font family,
                // centred and unwrapped inside the red box.
                b.Graphics.DrawString(StringTable.GetString2(423620), new Font(b.CellStyle.Font.FontFamily, 5f, FontStyle.Bold), Brushes.White, rt, sf);
            }
        }

        /// <summary>
        /// 计算“增加”按钮的位置
        /// </summary>
        private bool GetAddButtonRect(Rectangle a, out Rectangle b)
        {
            // The button is an 18 by 18 square, scaled for DPI, inset 5 from the cell's right edge
            // and centred vertically. Unscaled, a cell (0, 0, 100, 30) gives (77, 6, 18, 18). The
            // method always returns true.
            Size sz = new Size(GeometryHelper.ScaleIntToDpi(18), GeometryHelper.ScaleIntToDpi(18));
            b = new Rectangle(a.Right - sz.Width - GeometryHelper.ScaleIntToDpi(5), a.Top + (a.Height - sz.Height) / 2, sz.Width, sz.Height);
            return true;
        }

        /// <summary>
        /// 渲染缩略图列中的按钮
        /// </summary>
        private void PaintMoreButton(DataGridViewCellPaintingEventArgs b)
        {
            Rectangle rt;
            if (GetMoreButtonRect(b.CellBounds, out rt))
            {
                b.Graphics.FillRectangle(Brushes.White, rt);
                b.Graphics.DrawRectangle(new Pen(Color.FromArgb(204, 204, 204)), rt);
                // Draws two horizontal lines, each with a short diagonal tick: the upper tick sits
                // at the right end and the lower tick at the left end, so the two arrows point
                // opposite ways.
                b.Graphics.DrawLine(Pens.Black, rt.Left + GeometryHelper.ScaleIntToDpi(5), rt.Top + GeometryHelper.ScaleIntToDpi(7), rt.Right - GeometryHelper.ScaleIntToDpi(5), rt.Top + GeometryHelper.ScaleIntToDpi(7));
                b.Graphics.DrawLine(Pens.Black, rt.Right - GeometryHelper.ScaleIntToDpi(7), rt.Top + GeometryHelper.ScaleIntToDpi(5), rt.Right - GeometryHelper.ScaleIntToDpi(5), rt.Top + GeometryHelper.ScaleIntToDpi(7));
                b.Graphics.DrawLine(Pens.Black, rt.Left + GeometryHelper.ScaleIntToDpi(5), rt.Bottom - GeometryHelper.ScaleIntToDpi(8), rt.Right - GeometryHelper.ScaleIntToDpi(5), rt.Bottom - GeometryHelper.ScaleIntToDpi(8));
                b.Graphics.DrawLine(Pens.Black, rt.Left + GeometryHelper.ScaleIntToDpi(5), rt.Bottom - GeometryHelper.ScaleIntToDpi(8), rt.Left + GeometryHelper.ScaleIntToDpi(7), rt.Bottom - GeometryHelper.ScaleIntToDpi(6));
            }
        }

        /// <summary>
        /// 计算按钮的位置
        /// </summary>
        private bool GetMoreButtonRect(Rectangle a, out Rectangle b)
        {
            // Uses the same geometry as GetAddButtonRect, so the click handler's hit test with
            // that method finds this button.
            Size sz = new Size(GeometryHelper.ScaleIntToDpi(18), GeometryHelper.ScaleIntToDpi(18));
            b = new Rectangle(a.Right - sz.Width - GeometryHelper.ScaleIntToDpi(5), a.Top + (a.Height - sz.Height) / 2, sz.Width, sz.Height);
            return true;
        }
        #endregion
    }
}
