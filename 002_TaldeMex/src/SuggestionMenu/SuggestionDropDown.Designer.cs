using System.Collections.Generic;
using SyvoMex;
using System.Linq;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SuggestionMenu
{
    internal class SuggestionDropDown : Shared.Ui.BaseControl
    {
        private bool needsRefresh;
        private List<Controls2.NumericUpDown2> items = new List<Controls2.NumericUpDown2>();
        private System.ComponentModel.IContainer components = null;
        private bool isUpdating = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuggestionDropDown()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            // 该调用是设计器所必需的。
            InitializeComponent();

            this.BackColor = Color.White;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenewBox()
        {
            base.RenewBox();
            this.needsRefresh = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnBeforeDropDown()
        {
            base.OnBeforeDropDown();

            if (this.needsRefresh == true)
            {
                this.RebuildItems();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Controls2.NumericUpDown2 GetItem(int i)
        {
            if (items.Count <= i)
            {
                Controls2.NumericUpDown2 item = new Controls2.NumericUpDown2();
                item.BoundControl = null;
                item.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
                item.DecimalPlaces = 2;
                item.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                item.TextColor = System.Drawing.Color.FromArgb(40, 40, 40);
                item.ShowUnit = false;
                item.SetHideSelection(true);
                item.ImeMode = System.Windows.Forms.ImeMode.Disable;
                item.StepSize = 1F;
                item.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
                item.Margin = new System.Windows.Forms.Padding(1);
                item.MaximumValue = 99D;
                item.SetMaxLength(32767);
                item.MinimumValue = 1D;
                item.MinimumSize = new System.Drawing.Size(0, 18);
                item.MixedState = false;
                item.SetMultiline(true);
                item.Name = "_val";
                item.TabIndex = 101;
                item.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
                item.Size = new System.Drawing.Size(global::Layout.GeometryHelper.ScaleIntToDpi(146), global::Layout.GeometryHelper.ScaleIntToDpi(20));
                item.TabStop = (false);
                items.Add(item);
            }
            else
            {
                items[i].RemoveValueChangedHandler(new EventHandler(this.LabelTextChange));
            }

            return items[i];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetItem(Controls2.NumericUpDown2 val, KeyValuePair<SlideAnimation.SlideAnimator.ShapeEntry, string> item)
        {
            isUpdating = true;
            val.Tag = item.Key;
            val.Text = item.Value;
            isUpdating = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaceItem(Controls2.NumericUpDown2 val,ref int top,int topGap,int left)
        {
            val.Top = top;
            val.Left = left;
            top += val.Height;
            top += topGap;
            this.Controls.Add(val);
            val.AddValueChangedHandler(this.LabelTextChange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RebuildItems()
        {
            this.Controls.Clear();
            this.Size = new Size(1, 1);

            var thisGo = PowerPointInspection.SlideInspector.analyzer;
            if (thisGo == null)
                return false;

            var colors = new Dictionary<SlideAnimation.SlideAnimator.ShapeEntry, string>();

            thisGo.CollectLabels(ref colors);

            if (colors.Count > 0)
            {
                int i = 0;
                int top = global::Layout.GeometryHelper.ScaleIntToDpi(7);
                int width = global::Layout.GeometryHelper.ScaleIntToDpi(158);
                int gap = global::Layout.GeometryHelper.ScaleIntToDpi(6);       //controls related
                int left = global::Layout.GeometryHelper.ScaleIntToDpi(6);
                List<string> _groups = new List<string>();
                foreach (var item in colors)
                {
                    if (item.Key.Tag == "" || _groups.IndexOf(item.Key.Tag) == -1)
                    {
                        if (item.Key.Tag != "")
                            _groups.Add(item.Key.Tag);
                        var val = GetItem(i);
                        SetItem(val, item);
                        PlaceItem(val, ref top, gap, left);
                        i++;
                    }
                }
                this.Size = new Size(width, top - gap + global::Layout.GeometryHelper.ScaleIntToDpi(7));
                var _pcsh = HostContent.DropDown;
                _pcsh.Items.RecalculateSize();
                _pcsh.LayoutChildren();
            }
            return colors.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LabelTextChange(object sender, EventArgs e)
        {
            if (isUpdating)
                return;
            try
            {
                var val = sender as Controls2.NumericUpDown2;
                if (val != null && this.Controls.IndexOf(val) >= 0)
                {
                    var color = val.Tag as SlideAnimation.SlideAnimator.ShapeEntry;
                    if (color != null)
                    {
                        var go = PowerPointInspection.SlideInspector.analyzer;
                        if (go != null)
                        {
                            try
                            {             
                                if (go.TextEntries != null && go.TextEntries.ContainsKey(color))
                                    go.TextEntries[color] = val.Text;
                                if (PowerPointInspection.SlideInspector.shapeNames.ContainsKey(color.PowerPointShape))
                                    PowerPointInspection.SlideInspector.shapeNames[color.PowerPointShape] = val.Text;
                            }
                            catch { }
                            SlideAnimation.SlideAnimator.GetInstance().SetItemText(go, color, val.Text);
                        }
                    }
                }
            }
            catch { }
        }
        #region Windows 窗体设计器生成的代码

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }
}
