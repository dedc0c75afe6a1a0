/*
 * Sets the form's shared limits, caption text and handle-keyed registries once for the type, and
 * uses them to govern row editing. Grid and list change handlers enable or disable the add
 * controls against those limits, then refresh the add buttons from whether shapes are selected.
 * Click and panel handlers record usage events. Two nested item types hold per-row data: each
 * clamps its Time to at least 1, and the entrance item also trims and caps its text at
 * MaxTextLength.
 */
#pragma warning disable 1591

namespace Animation.Playlist {
    using App.Common;
    using PowerPointTools2;
    using Resources3;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Telemetry.Usage;


    internal partial class ExportForm : TitleBarForm {

        /// <summary>
        /// Runs once before the type is first used, so every instance sees the same limits.
        /// OnFramesChanged reads MaxWords, OnEffectsChanged reads MaxEffects, and
        /// EntranceAnimationItem.Text reads MaxTextLength.
        /// </summary>
        static ExportForm() {
            CaptionText = StringTable.GetString2(426684);
            ExitKeyPrefix = StringTable.GetString2(426706);
            MaxEffects = 20;
            MaxTextLength = 100;
            MaxWords = 50;
            ActiveWindowsByHandle = new Dictionary<IntPtr, ExportForm>();
            WindowsByHandle = new Dictionary<IntPtr, ExportForm>();
            SyncLock = new object();
            IsUpdating = false;
        }

        /// <summary>
        /// Records one usage event built from four string-table entries, then passes 2 to
        /// TrackUsage, where OnAddFrameClicked passes 1.
        /// </summary>
        private void OnFrameRowAction(object sender, DataGridViewRowEventArgs e) {
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(423992), StringTable.GetString2(60540), StringTable.GetString2(424002));
            TrackUsage(2);
        }

        private void OnAddFrameClicked(object sender, EventArgs e) {
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(426570), StringTable.GetString2(60540), StringTable.GetString2(426580));
            TrackUsage(1);
        }

        /// <summary>
        /// Static because it touches no instance state; OnPanelHidden differs only in its last
        /// string-table entry.
        /// </summary>
        private static void OnPanelShown(object sender, EventArgs e) {
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(426608), StringTable.GetString2(60540), StringTable.GetString2(426618));
        }

        private static void OnPanelHidden(object sender, EventArgs e) {
            UsageTracker.GetInstance().Record(StringTable.GetString2(242180), StringTable.GetString2(426608), StringTable.GetString2(60540), StringTable.GetString2(426650));
        }

        private void OnNoOutlineCheckedChanged(object sender, EventArgs e) {
            // BorderColorPicker is enabled only while NoOutlineCheck is unchecked.
            BorderColorPicker.Enabled = !NoOutlineCheck.Checked;
        }

        private void OnFramesChanged(object sender, ListChangedEventArgs e) {
            int count = wordItems.Count;
            int limit = MaxWords;
            int pendingNewRow = 0;
            // When the last selected row is the grid's uncommitted new row, the limit is raised by
            // one. With MaxWords at 50 and 50 items, 50 < 50 disables adding, but with that row
            // selected 50 < 51 keeps it on.
            if (WordGrid.SelectedRows.Count > 0 && WordGrid.SelectedRows[WordGrid.SelectedRows.Count - 1].IsNewRow) {
                pendingNewRow = 1;
            }
            // Adding turns off once the list is full. The grid's add row, FormatButton and
            // ImportTextButton are switched together so no control can add past the limit.
            bool canAdd = count < limit + pendingNewRow;
            WordGrid.AllowUserToAddRows = canAdd;
            FormatButton.Enabled = canAdd;
            ImportTextButton.Enabled = canAdd;
            // The add buttons are refreshed on every list change, not only when the limit is
            // crossed.
            bool hasSelection = PowerPointHelpers.HasSelectedShapes(null);
            UpdateAddButtons(hasSelection);
        }

        private void OnEffectsChanged(object sender, ListChangedEventArgs e) {
            // Unlike OnFramesChanged, there is no new-row allowance here. With MaxEffects at 20,
            // 19 items keep both picture buttons on and 20 turns them off.
            bool canAdd = pictureItems.Count < MaxEffects;
            OnlineIconsButton.Enabled = canAdd;
            LocalPictureButton.Enabled = canAdd;
            bool hasSelection = PowerPointHelpers.HasSelectedShapes(null);
            UpdateAddButtons(hasSelection);
        }

        /// <summary>
        /// Time starts at 1, the label starts empty, and KeepColor starts writable, so a new item
        /// accepts a KeepColor change straight away.
        /// </summary>
        private class ExitAnimationItem {
            private Image image;
            private int time;
            private string label;
            private bool keepColor;
            private bool keepColorWritable;

            public ExitAnimationItem() {
                time = 1;
                label = "";
                keepColorWritable = true;
            }

            public Image Image {
                get { return image; }
                set { image = value; }
            }

            public int Time {
                get { return time; }
                // Values below 1 are stored as 1, so 0 or -5 both read back as 1.
                set {
                    time = value;
                    if (time < 1) {
                        time = 1;
                    }
                }
            }

            public string GetLabel() {
                return label;
            }

            public void SetLabel(string value) {
                label = value;
            }

            public bool KeepColor {
                get { return keepColor; }
                // While keepColorWritable is false, assignments are dropped silently and the old
                // value stays. Set KeepColor before calling SetKeepColorWritable(false).
                set {
                    if (keepColorWritable) {
                        keepColor = value;
                    }
                }
            }

            public bool GetKeepColorWritable() {
                return keepColorWritable;
            }

            public void SetKeepColorWritable(bool value) {
                keepColorWritable = value;
            }

            /// <summary>
            /// Sorts null items first, then items by larger Time first. For x.Time 3 and y.Time 1,
            /// 1.CompareTo(3) returns -1, so x comes first.
            /// </summary>
            public static int CompareByTimeDescending(ExitAnimationItem x, ExitAnimationItem y) {
                if (x == null && y == null) {
                    return 0;
                }
                if (x == null) {
                    return -1;
                }
                if (y == null) {
                    return 1;
                }
                return y.Time.CompareTo(x.Time);
            }
        }

        private class EntranceAnimationItem {
            private string text;
            private int time;

            public EntranceAnimationItem() {
                time = 1;
            }

            public string Text {
                get { return text; }
                // Non-empty text is trimmed and two string-table substrings are removed, then cut
                // to MaxTextLength; a 150-character value keeps its first 100. Null stays null and
                // empty stays empty.
                set {
                    text = value;
                    if (!string.IsNullOrEmpty(text)) {
                        text = text.Trim().Replace(StringTable.GetString2(57982), "").Replace(StringTable.GetString2(122678), "");
                    }
                    if (text != null && text.Length > ExportForm.MaxTextLength) {
                        text = text.Substring(0, ExportForm.MaxTextLength);
                    }
                }
            }

            public int Time {
                get { return time; }
                // Same clamp as ExitAnimationItem.Time: anything below 1 becomes 1.
                set {
                    time = value;
                    if (time < 1) {
                        time = 1;
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
