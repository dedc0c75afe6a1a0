/*
 * Both actions work on the current Excel selection: the first copies cell values to the clipboard,
 * and the second places pictures into cells. Copying joins the non-empty values of the selected
 * cells into one string, using a separator picked by the held modifier keys. Inserting gathers
 * picture files first. With Ctrl held, it takes an image URL from clipboard text (downloaded to
 * the temp work folder) and the clipboard image (saved as a file). It falls back to a file picker
 * when nothing was gathered. The pictures are then handed out round-robin over the cells, and each
 * cell is resized to hold its picture.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ExcelCellFormatting {

    internal partial class CellColorFormatter {
        //复制所选单元格的值
        public static void CopySelectedCellValues() {
            _Worksheet worksheet = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Microsoft.Office.Interop.Excel.Range m_objRange = worksheet.UsedRange;

            // The selection count is checked before anything is read, so an empty selection only
            // shows a tip and leaves the clipboard alone.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count <= 0) {
                Dialogs3.MessageDisplay.Show2("未选中单元格！", null, "tip无");
                return;
            }

            string szSaveSeparator = "@:@";
            // Ctrl+Shift must be tested before Ctrl or Shift alone, or a single-key branch would
            // catch it. Ctrl+Shift gives "/mgk/", Ctrl gives "|", Shift gives "@" and no key keeps
            // "@:@".
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed() && PowerPointTools2.PowerPointHelpers.IsShiftPressed()) {
                szSaveSeparator = "/mgk/";
            } else if (PowerPointTools2.PowerPointHelpers.IsControlPressed()) {
                szSaveSeparator = "|";
            } else if (PowerPointTools2.PowerPointHelpers.IsShiftPressed()) {
                szSaveSeparator = "@";
            }

            // The selection replaces the used range as the range that is walked.
            m_objRange = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            List<Microsoft.Office.Interop.Excel.Range> lstSelectRanges = new List<Microsoft.Office.Interop.Excel.Range>();

            string strText = "";
            List<string> lstDoneValue = new List<string>();
            if (lstSelectRanges.Count == 1) {
                string strCopyValue = Convert.ToString(lstSelectRanges[0].Value);
                strCopyValue.Split(new char[] { ',' });
            }

            foreach (Microsoft.Office.Interop.Excel.Range cell in m_objRange.Cells) {
                string strValue = Convert.ToString(cell.Value);

                if (!string.IsNullOrEmpty(strValue) && !lstDoneValue.Contains(strValue)) {
                    // The separator goes only between kept values, and empty cells are skipped.
                    // With Ctrl held, cells "a", "", "b" give "a|b".
                    if (strText != "") {
                        strText += szSaveSeparator;
                    }
                    strText += strValue;
                }
            }

            // Only reached when every cell was empty, so the clipboard keeps its old content.
            if (string.IsNullOrEmpty(strText)) {
                Dialogs3.MessageDisplay.Show2("所选单元格区域为空！", null, "tip无");
                return;
            }

            Clipboard.SetText(strText);
            Dialogs3.MessageDisplay.Show2("复制成功！", null, "tip无", Dialogs3.MessageDisplay.MessageButtons.TipSuccess);
        }


        //插入图片到单元格
        public static void InsertClipboardPictures() {
            _Worksheet worksheet = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWorkbook.ActiveSheet;
            Range m_objRange = worksheet.UsedRange;

            // With no selection, the whole used range of the sheet is filled.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection.Count > 0) {
                m_objRange = App.Animation.Shared.AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.RangeSelection;
            }

            if (PowerPointTools2.PowerPointHelpers.IsControlPressed()) {
                PowerPointTools2.PowerPointHelpers.IsShiftPressed();
            }


            List<string> lstPictures = new List<string>();
            if (PowerPointTools2.PowerPointHelpers.IsControlPressed()) {
                string strText = Clipboard.GetText();
                if (!string.IsNullOrEmpty(strText)) {
                    if (strText.Contains("http://") || strText.Contains("https://")) {
                        if (strText.Contains(".bmp") || strText.Contains(".BMP") || strText.Contains(".jpg") || strText.Contains(".JPG") || strText.Contains(".png") || strText.Contains(".PNG") || strText.Contains(".gif") || strText.Contains(".GIF") || strText.Contains(".jpeg") || strText.Contains(".JPEG") || strText.Contains(".eps")) {
                            string strDownloadPath = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + System.Guid.NewGuid().ToString() + "." + strText.Substring(strText.LastIndexOf('.') + 1, strText.Length - strText.LastIndexOf('.') - 1);
                            Updater2.UpdateService2.GetInstance().DownloadFile(strText, strDownloadPath, false);
                            // The path is kept only if the download left a file behind.
                            if (File.Exists(strDownloadPath)) {
                                lstPictures.Add(strDownloadPath);
                            }
                        }
                    }
                }

                System.Drawing.Image img = Clipboard.GetImage();
                if (img != null) {
                    // The clipboard image gets its own GUID name with a ".jpg" extension in the
                    // same temp folder.
                    string strImagePath = PowerPointClipboard.PowerPointHelper2.GetTempWorkFolder() + System.Guid.NewGuid().ToString() + ".jpg";
                    img.Save(strImagePath);
                    lstPictures.Add(strImagePath);
                }

            }

            // When Ctrl was not held, or the clipboard gave nothing, the picker supplies the
            // files.
            if (lstPictures.Count <= 0) {
                lstPictures = ShapeArrangement.ShapeArranger.PickFiles("|", "data:image", true);
            }


            List<Microsoft.Office.Interop.Excel.Range> m_lstSelectRanges = new List<Microsoft.Office.Interop.Excel.Range>();
            int index = 0;
            // The cells are first copied into a list, and the placing loop walks that fixed list.
            foreach (Microsoft.Office.Interop.Excel.Range cell in m_objRange.Cells) {
                m_lstSelectRanges.Add(cell);
            }

            index = 0;
            foreach (Microsoft.Office.Interop.Excel.Range cell in m_lstSelectRanges) {
                // Any exception for one cell is swallowed, so the remaining cells are still
                // processed.
                try {
                    // Pictures are reused in turn: with 2 pictures and 5 cells, the cells get
                    // pictures 0, 1, 0, 1, 0.
                    string strPic = lstPictures[index % lstPictures.Count];
                    index++;

                    // A height of 100 points holds the 90-point-high picture box plus its 5-point
                    // offset.
                    cell.RowHeight = 100f;
                    if (cell.Count == 1) {
                        float kandu = (float)cell.Width;
                        float gandu = (float)cell.ColumnWidth;
                        // Width is in points and ColumnWidth in character units, so their ratio
                        // gives points per unit. For example, 54 / 8 = 6.75, then 170 / 6.75 + 0.5
                        // ≈ 25.7 units, about 173 points, which leaves room for the 160-point box.
                        cell.ColumnWidth = 170f / (kandu / gandu) + 0.5;
                    }

                    float fLeft = (float)cell.Left;
                    float fTop = (float)cell.Top;
                    if (File.Exists(strPic)) {
                        // The picture is fitted inside a 160 by 90 box and offset 5 points from
                        // the cell's top-left corner.
                        System.Drawing.RectangleF imageBounds = ShapeArrangement.ShapeArranger.GetInstance().GetCroppedImageRect(new System.Drawing.SizeF(160f, 90f), strPic, false);
                        float yyy = (float)(imageBounds.Y + fTop + 5);

                        Shape pic = worksheet.Shapes.AddPicture(strPic, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (float)imageBounds.Left + fLeft + 5, yyy, (float)imageBounds.Width, (float)imageBounds.Height);
                        if (pic != null) {
                            // Top and Left are set again after AddPicture, so the picture sits at
                            // the computed spot.
                            pic.Top = yyy;
                            pic.Left = (float)imageBounds.Left + fLeft + 5;
                            // With this placement, the picture moves and resizes along with its
                            // cell.
                            pic.Placement = Microsoft.Office.Interop.Excel.XlPlacement.xlMoveAndSize;

                            // The cell's text is cleared so only the picture shows.
                            cell.Value = "";
                            //设置图片AlternativeText为图片路径
                            pic.AlternativeText = strPic;
                        }
                    }
                } catch (Exception) {
                }
            }
        }
    }
}
