/*
 * A settings popup that edits the appearance of one SliderControl in place. The constructor copies
 * the control's current colors, sizes, offset and handle shapes into the pickers, inputs and combo
 * boxes, then hooks up tooltips and slider bindings. Each change handler writes straight back to
 * the same SliderControl, so edits take effect as they are made. Closing through the exit button
 * copies the edited control into the shared AppearanceStore instance before the base form handles
 * the click.
 */
using AppearanceSettings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Resources3;
using SharedModels;
using Controls;
using Labels;
using Controls2;
using App.Layout;
using App.Controls2;
using SliderControls2;
using ColorPickerHost;
using App.Common;
namespace App.Settings
{
    internal class HintPopup : TitleBarForm
	{
		/// <summary>
		/// The control being edited; it is given to the constructor, every change handler writes to
		/// it, and the exit handler reads it back.
		/// </summary>
		private SliderControl sliderControl;
		/// <summary>
		/// Every (outer, inner) handle-shape combination, in the same order as the items of both
		/// shape combo boxes, so a combo index is also an index into this list.
		/// </summary>
		private List<KeyValuePair<int, int>> shapePairs;
		private System.ComponentModel.IContainer components;
		private DefaultLabel labelAxisHeader;
		private DefaultLabel labelAxisTextColor;
		private DefaultLabel labelSelectedHeader;
		private DefaultLabel labelSliderHeader;
		private DefaultLabel labelSliderSize;
		private FlatComboBox handleShapeComboBox;
		private DefaultLabel labelHandle;
		private DesignPanel designPanel;
		private NumericUpDown2 sliderSizeInput;
		private NumericUpDown2 offsetInput;
		private TrackSlider offsetSlider;
		private System.Windows.Forms.Label labelOffset;
		private System.Windows.Forms.Label labelAxisColor;
		private System.Windows.Forms.Label labelSelectedColors;
		private TrackSlider hoverSizeSlider;
		private NumericUpDown2 hoverSizeInput;
		private FlatComboBox selectedHandleShapeComboBox;
		private DefaultLabel labelSelectedSize;
		private DefaultLabel labelSelectedHandle;
		private System.Windows.Forms.Label labelSliderColors;
		private TrackSlider sliderSizeSlider;
		private ColorPicker axisColorPicker;
		private ColorPicker axisTextColorPicker;
		private ColorPicker sliderColorPicker;
		private ColorPicker dataColorPicker;
		private ColorPicker tickColorPicker;
		private ColorPicker handleColorPicker;
		private ColorPicker selectedTickColorPicker;
		private ColorPicker selectedDataColorPicker;
		private ColorPicker selectedHandleColorPicker;
		private ColorPicker selectedSliderColorPicker;

		[MethodImpl(MethodImplOptions.NoInlining)]
        public HintPopup(SliderControl slider)
		{
			// Created before anything else so the list exists by the time the shape combo boxes'
			// SelectedIndexChanged handlers can run.
			this.shapePairs = new List<KeyValuePair<int, int>>();
			// The child controls must exist, with their change handlers attached, before the
			// values below can be copied into them.
			this.InitializeComponent();
			this.sliderControl = slider;
			this.axisColorPicker.Value = this.sliderControl.AxisColor;
			this.axisTextColorPicker.Value = this.sliderControl.AxisTextColor;
			this.sliderColorPicker.Value = this.sliderControl.SliderColor;
			this.selectedSliderColorPicker.Value = this.sliderControl.SelectedSliderColor;
			this.dataColorPicker.Value = this.sliderControl.DataColor;
			this.selectedDataColorPicker.Value = this.sliderControl.SelectedDataColor;
			this.tickColorPicker.Value = this.sliderControl.TickColor;
			this.selectedTickColorPicker.Value = this.sliderControl.SelectedTickColor;
			this.handleColorPicker.Value = this.sliderControl.HandleColor;
			this.selectedHandleColorPicker.Value = this.sliderControl.SelectedHandleColor;
			// Each size is shown as width, a separator string from the table, then height; the
			// offset below is built the same way.
			this.sliderSizeInput.Text = this.sliderControl.SliderSize.Width.ToString() + StringTable.GetString2(57982) + this.sliderControl.SliderSize.Height.ToString();
			this.hoverSizeInput.Text = this.sliderControl.HoverSize.Width.ToString() + StringTable.GetString2(57982) + this.sliderControl.HoverSize.Height.ToString();
			this.offsetInput.Text = this.sliderControl.PanelOffsetX.ToString() + StringTable.GetString2(57982) + this.sliderControl.PanelOffsetY.ToString();
			// Some texts are shared: the axis and slider color pickers use the same string, and so
			// do both shape combo boxes and both size inputs.
			this.HelpToolTip.SetToolTip(this.axisColorPicker, StringTable.GetString2(413190));
			this.HelpToolTip.SetToolTip(this.offsetInput, StringTable.GetString2(413212));
			this.HelpToolTip.SetToolTip(this.axisTextColorPicker, StringTable.GetString2(413246));
			this.HelpToolTip.SetToolTip(this.sliderColorPicker, StringTable.GetString2(413190));
			this.HelpToolTip.SetToolTip(this.dataColorPicker, StringTable.GetString2(413270));
			this.HelpToolTip.SetToolTip(this.tickColorPicker, StringTable.GetString2(413296));
			this.HelpToolTip.SetToolTip(this.handleColorPicker, StringTable.GetString2(413318));
			this.HelpToolTip.SetToolTip(this.handleShapeComboBox, StringTable.GetString2(413338));
			this.HelpToolTip.SetToolTip(this.sliderSizeInput, StringTable.GetString2(413354));
			this.HelpToolTip.SetToolTip(this.selectedDataColorPicker, StringTable.GetString2(413386));
			this.HelpToolTip.SetToolTip(this.selectedTickColorPicker, StringTable.GetString2(413416));
			this.HelpToolTip.SetToolTip(this.selectedHandleColorPicker, StringTable.GetString2(413442));
			this.HelpToolTip.SetToolTip(this.selectedHandleShapeComboBox, StringTable.GetString2(413338));
			this.HelpToolTip.SetToolTip(this.hoverSizeInput, StringTable.GetString2(413354));
			// Runs after InitializeComponent because both the sliders and the inputs it pairs must
			// already be constructed.
			NumericUpDown2.BindControl(this.offsetSlider, this.offsetInput);
			NumericUpDown2.BindControl(this.sliderSizeSlider, this.sliderSizeInput);
			NumericUpDown2.BindControl(this.hoverSizeSlider, this.hoverSizeInput);
			// The label of the control's current normal-state shape pair, built with the same
			// format string as the combo items so IndexOf can match it exactly.
			string text = string.Format(StringTable.GetString2(64732), this.GetShapeName(this.sliderControl.OuterHandleShape), this.GetShapeName(this.sliderControl.InnerHandleShape));

			// The nested loops add 16 pairs with the outer shape as Key. The list index is outer *
			// 4 + inner, so index 6 is the pair (1, 2).
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					this.shapePairs.Add(new KeyValuePair<int, int>(i, j));
				}
			}
			foreach (KeyValuePair<int, int> current in this.shapePairs)
			{
				this.handleShapeComboBox.Items.Add(string.Format(StringTable.GetString2(64732), this.GetShapeName(current.Key), this.GetShapeName(current.Value)));
			}
			// Selecting the matching item raises SelectedIndexChanged, which writes that same pair
			// back into the control.
			this.handleShapeComboBox.SelectedIndex = this.handleShapeComboBox.Items.IndexOf(text);
			// Repeats the lookup and fill for the selected-state shapes, reusing the same 16
			// pairs.
			text = string.Format(StringTable.GetString2(64732), this.GetShapeName(this.sliderControl.SelectedOuterHandleShape), this.GetShapeName(this.sliderControl.SelectedInnerHandleShape));
			foreach (KeyValuePair<int, int> current2 in this.shapePairs)
			{
				this.selectedHandleShapeComboBox.Items.Add(string.Format(StringTable.GetString2(64732), this.GetShapeName(current2.Key), this.GetShapeName(current2.Value)));
			}
			this.selectedHandleShapeComboBox.SelectedIndex = this.selectedHandleShapeComboBox.Items.IndexOf(text);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetShapeName(int index)
		{
			// 0, 1 and 2 each get their own name. Any other value, including negatives and values
			// above 3, gets the fourth name, so a stored shape of 5 is listed under the entry for
			// 3.
			if (index == 0)
			{
				return StringTable.GetString2(413466);
			}
			if (index == 1)
			{
				return StringTable.GetString2(168660);
			}
			if (index == 2)
			{
				return StringTable.GetString2(385712);
			}
			return StringTable.GetString2(168668);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, System.EventArgs e)
		{
			// By the time this runs, the edits are already on the control; this copies its final
			// state into the shared store before the base class handles the exit.
			AppearanceStore.Instance().ImportFrom(this.sliderControl);
			base.buttonExit_Click(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisColorChanged(Color color)
		{
			// Each color handler assigns the picked color directly, with no staging copy, so there
			// is nothing to revert when the popup closes.
			this.sliderControl.AxisColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisTextColorChanged(Color color)
		{
			this.sliderControl.AxisTextColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSliderColorChanged(Color color)
		{
			this.sliderControl.SliderColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDataColorChanged(Color color)
		{
			this.sliderControl.DataColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTickColorChanged(Color color)
		{
			this.sliderControl.TickColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHandleColorChanged(Color color)
		{
			this.sliderControl.HandleColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void handleShapeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is used directly as a position in shapePairs. This relies on the
			// items having been added in the same order as the list.
			KeyValuePair<int, int> keyValuePair = this.shapePairs.ElementAt(this.handleShapeComboBox.SelectedIndex);
			this.sliderControl.OuterHandleShape = keyValuePair.Key;
			this.sliderControl.InnerHandleShape = keyValuePair.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void sliderSizeInput_ValueChanged(object sender, System.EventArgs e)
		{
			int size;
			// The size is applied only when the whole text parses as one integer; any other text
			// leaves the control unchanged.
			if (this.sliderSizeInput.Text != "" && int.TryParse(this.sliderSizeInput.Text, out size))
			{
				// A size below 4 is raised to 4, so "2" gives Size(4, 4) and "12" gives Size(12,
				// 12). Width and height always receive the same value.
				if (size < 4)
				{
					size = 4;
				}
				this.sliderControl.SliderSize = new Size(size, size);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void offsetInput_ValueChanged(object sender, System.EventArgs e)
		{
			int offsetX = 0;
			int offsetY = 0;
			// This check reads the size input's text, not the offset input's.
			if (this.sliderSizeInput.Text != "")
			{
				// The offset text is expected to hold X and Y separated by a comma; extra parts
				// after the second are ignored.
				string[] parts = this.offsetInput.Text.Split(new char[]
				{
					','
				});
				// Both numbers must parse before anything is applied; otherwise the else branch
				// restores the text from the control's current offsets.
				if (parts.Length >= 2 && int.TryParse(parts[0], out offsetX) && int.TryParse(parts[1], out offsetY))
				{
					// Each coordinate is raised to at least 1, so "0,7" becomes X = 1, Y = 7.
					if (offsetX < 1)
					{
						offsetX = 1;
					}
					if (offsetY < 1)
					{
						offsetY = 1;
					}
					this.sliderControl.PanelOffsetX = offsetX;
					this.sliderControl.PanelOffsetY = offsetY;
					// Rewrites the box from the clamped values, so the text shows what was
					// actually stored.
					this.offsetInput.Text = string.Format(StringTable.GetString2(61524), offsetX, offsetY);
				}
				else
				{
					this.offsetInput.Text = string.Format(StringTable.GetString2(61524), this.sliderControl.PanelOffsetX, this.sliderControl.PanelOffsetY);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedSliderColorChanged(Color color)
		{
			this.sliderControl.SelectedSliderColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedTickColorChanged(Color color)
		{
			this.sliderControl.SelectedTickColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedDataColorChanged(Color color)
		{
			this.sliderControl.SelectedDataColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSelectedHandleColorChanged(Color color)
		{
			this.sliderControl.SelectedHandleColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectedHandleShapeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This mirrors the normal-state shape handler but writes the selected-state shape
			// properties.
			KeyValuePair<int, int> keyValuePair = this.shapePairs.ElementAt(this.selectedHandleShapeComboBox.SelectedIndex);
			this.sliderControl.SelectedOuterHandleShape = keyValuePair.Key;
			this.sliderControl.SelectedInnerHandleShape = keyValuePair.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void hoverSizeInput_ValueChanged(object sender, System.EventArgs e)
		{
			int size;
			// This uses the same parse rule and minimum of 4 as the slider size handler, but
			// writes HoverSize.
			if (this.hoverSizeInput.Text != "" && int.TryParse(this.hoverSizeInput.Text, out size))
			{
				if (size < 4)
				{
					size = 4;
				}
				this.sliderControl.HoverSize = new Size(size, size);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit dispose, never from a finalizer,
			// then lets the base form release its own resources.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Builds and positions every child inside designPanel and attaches the change handlers the
        /// constructor later relies on. The colors and texts set here are only initial values; the
        /// constructor overwrites them with the control's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(HintPopup));
            this.axisColorPicker = new ColorPicker();
            this.labelAxisHeader = new DefaultLabel();
            this.labelAxisTextColor = new DefaultLabel();
            this.axisTextColorPicker = new ColorPicker();
            this.labelSelectedHeader = new DefaultLabel();
            this.labelSliderHeader = new DefaultLabel();
            this.labelSliderSize = new DefaultLabel();
            this.handleShapeComboBox = new FlatComboBox();
            this.labelHandle = new DefaultLabel();
            this.sliderColorPicker = new ColorPicker();
            this.dataColorPicker = new ColorPicker();
            this.tickColorPicker = new ColorPicker();
            this.handleColorPicker = new ColorPicker();
            this.designPanel = new DesignPanel();
            this.labelSelectedColors = new System.Windows.Forms.Label();
            this.hoverSizeSlider = new TrackSlider();
            this.hoverSizeInput = new NumericUpDown2();
            this.selectedTickColorPicker = new ColorPicker();
            this.selectedDataColorPicker = new ColorPicker();
            this.selectedHandleShapeComboBox = new FlatComboBox();
            this.selectedHandleColorPicker = new ColorPicker();
            this.selectedSliderColorPicker = new ColorPicker();
            this.labelSelectedSize = new DefaultLabel();
            this.labelSelectedHandle = new DefaultLabel();
            this.labelSliderColors = new System.Windows.Forms.Label();
            this.sliderSizeSlider = new TrackSlider();
            this.offsetSlider = new TrackSlider();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelAxisColor = new System.Windows.Forms.Label();
            this.offsetInput = new NumericUpDown2();
            this.sliderSizeInput = new NumericUpDown2();
            this.designPanel.SuspendLayout();
            this.SuspendLayout();
            this.axisColorPicker.BackColor = System.Drawing.Color.White;
            this.axisColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.axisColorPicker.ShowBorder = true;
            this.axisColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.axisColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
            this.axisColorPicker.Location = new System.Drawing.Point(245, 40);
            this.axisColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.axisColorPicker.Name = StringTable.GetString2(413472);
            this.axisColorPicker.ShowText = false;
            this.axisColorPicker.ShowDropDownArrow = true;
            this.axisColorPicker.Size = new System.Drawing.Size(38, 20);
            this.axisColorPicker.TabIndex = 29;
            this.axisColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.axisColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnAxisColorChanged));
            this.labelAxisHeader.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
            this.labelAxisHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelAxisHeader.Location = new System.Drawing.Point(20, 19);
            this.labelAxisHeader.Name = StringTable.GetString2(216248);
            this.labelAxisHeader.Size = new System.Drawing.Size(55, 20);
            this.labelAxisHeader.TabIndex = 30;
            this.labelAxisHeader.Text = StringTable.GetString2(413490);
            this.labelAxisTextColor.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAxisTextColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.labelAxisTextColor.Location = new System.Drawing.Point(28, 94);
            this.labelAxisTextColor.Name = StringTable.GetString2(142720);
            this.labelAxisTextColor.Size = new System.Drawing.Size(48, 17);
            this.labelAxisTextColor.TabIndex = 30;
            this.labelAxisTextColor.Text = StringTable.GetString2(413502);
            this.axisTextColorPicker.BackColor = System.Drawing.Color.White;
            this.axisTextColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.axisTextColorPicker.ShowBorder = true;
            this.axisTextColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.axisTextColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
            this.axisTextColorPicker.Location = new System.Drawing.Point(245, 98);
            this.axisTextColorPicker.Margin = new System.Windows.Forms.Padding(0);
            this.axisTextColorPicker.Name = StringTable.GetString2(413514);
            this.axisTextColorPicker.ShowText = false;
            this.axisTextColorPicker.ShowDropDownArrow = true;
            this.axisTextColorPicker.Size = new System.Drawing.Size(38, 20);
            this.axisTextColorPicker.TabIndex = 29;
            this.axisTextColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.axisTextColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnAxisTextColorChanged));
            this.labelSelectedHeader.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
            this.labelSelectedHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelSelectedHeader.Location = new System.Drawing.Point(20, 247);
            this.labelSelectedHeader.Name = StringTable.GetString2(142652);
            this.labelSelectedHeader.Size = new System.Drawing.Size(55, 20);
            this.labelSelectedHeader.TabIndex = 30;
            this.labelSelectedHeader.Text = StringTable.GetString2(413540);
            this.labelSliderHeader.Font = new System.Drawing.Font(StringTable.GetString2(65752), 10.5F);
            this.labelSliderHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.labelSliderHeader.Location = new System.Drawing.Point(20, 131);
            this.labelSliderHeader.Name = StringTable.GetString2(142686);
            this.labelSliderHeader.Size = new System.Drawing.Size(55, 20);
            this.labelSliderHeader.TabIndex = 30;
            this.labelSliderHeader.Text = StringTable.GetString2(413552);
            this.labelSliderSize.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSliderSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.labelSliderSize.Location = new System.Drawing.Point(28, 161);
            this.labelSliderSize.Name = StringTable.GetString2(132726);
            this.labelSliderSize.Size = new System.Drawing.Size(44, 17);
            this.labelSliderSize.TabIndex = 30;
            this.labelSliderSize.Text = StringTable.GetString2(413564);
            this.handleShapeComboBox.AutoCompleteCustomSource.AddRange(new string[]
			{
				StringTable.GetString2(168652),
				StringTable.GetString2(413578),
				StringTable.GetString2(385712)
			});
			this.handleShapeComboBox.BackColor = System.Drawing.Color.White;
			this.handleShapeComboBox.SetTag(null);
			this.handleShapeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189))))));
			this.handleShapeComboBox.BorderColor = System.Drawing.Color.DarkGray;
			this.handleShapeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.handleShapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.handleShapeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.handleShapeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.handleShapeComboBox.ForeColor = System.Drawing.Color.Black;
			this.handleShapeComboBox.FormattingEnabled = true;
			this.handleShapeComboBox.SetArrowColor(System.Drawing.Color.Black);
			this.handleShapeComboBox.SetItemHeight(15);
			this.handleShapeComboBox.Location = new System.Drawing.Point(150, 215);
			this.handleShapeComboBox.MaxDropDownItems = 12;
			this.handleShapeComboBox.Name = StringTable.GetString2(413586);
			this.handleShapeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
			this.handleShapeComboBox.Size = new System.Drawing.Size(85, 21);
			this.handleShapeComboBox.TabIndex = 43;
			this.handleShapeComboBox.SelectedIndexChanged += new EventHandler(handleShapeComboBox_SelectedIndexChanged);
			this.labelHandle.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelHandle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelHandle.Location = new System.Drawing.Point(28, 213);
			this.labelHandle.Name = StringTable.GetString2(143750);
			this.labelHandle.Size = new System.Drawing.Size(48, 17);
			this.labelHandle.TabIndex = 30;
			this.labelHandle.Text = StringTable.GetString2(413616);
			this.sliderColorPicker.BackColor = System.Drawing.Color.White;
			this.sliderColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.sliderColorPicker.ShowBorder = true;
			this.sliderColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.sliderColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.sliderColorPicker.Location = new System.Drawing.Point(245, 161);
			this.sliderColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.sliderColorPicker.Name = StringTable.GetString2(413628);
			this.sliderColorPicker.ShowText = false;
			this.sliderColorPicker.ShowDropDownArrow = true;
			this.sliderColorPicker.Size = new System.Drawing.Size(38, 20);
			this.sliderColorPicker.TabIndex = 29;
			this.sliderColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.sliderColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnSliderColorChanged));
			this.dataColorPicker.BackColor = System.Drawing.Color.White;
			this.dataColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.dataColorPicker.ShowBorder = true;
			this.dataColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.dataColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.dataColorPicker.Location = new System.Drawing.Point(197, 188);
			this.dataColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.dataColorPicker.Name = StringTable.GetString2(413660);
			this.dataColorPicker.ShowText = false;
			this.dataColorPicker.ShowDropDownArrow = true;
			this.dataColorPicker.Size = new System.Drawing.Size(38, 20);
			this.dataColorPicker.TabIndex = 29;
			this.dataColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.dataColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnDataColorChanged));
			this.tickColorPicker.BackColor = System.Drawing.Color.White;
			this.tickColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.tickColorPicker.ShowBorder = true;
			this.tickColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.tickColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.tickColorPicker.Location = new System.Drawing.Point(245, 188);
			this.tickColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.tickColorPicker.Name = StringTable.GetString2(413688);
			this.tickColorPicker.ShowText = false;
			this.tickColorPicker.ShowDropDownArrow = true;
			this.tickColorPicker.Size = new System.Drawing.Size(38, 20);
			this.tickColorPicker.TabIndex = 29;
			this.tickColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.tickColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnTickColorChanged));
			this.handleColorPicker.BackColor = System.Drawing.Color.White;
			this.handleColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.handleColorPicker.ShowBorder = true;
			this.handleColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.handleColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.handleColorPicker.Location = new System.Drawing.Point(245, 216);
			this.handleColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.handleColorPicker.Name = StringTable.GetString2(413708);
			this.handleColorPicker.ShowText = false;
			this.handleColorPicker.ShowDropDownArrow = true;
			this.handleColorPicker.Size = new System.Drawing.Size(38, 20);
			this.handleColorPicker.TabIndex = 29;
			this.handleColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.handleColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnHandleColorChanged));
			this.designPanel.DrawBottomLine = true;
			this.designPanel.BorderColor = System.Drawing.Color.White;
			this.designPanel.DrawLeftLine = true;
			this.designPanel.DrawRightLine = true;
			this.designPanel.DrawTopLine = true;
			this.designPanel.ShowBorder = true;
			this.designPanel.BorderWidth = 2;
			this.designPanel.Controls.Add(this.labelSelectedColors);
			this.designPanel.Controls.Add(this.hoverSizeSlider);
			this.designPanel.Controls.Add(this.hoverSizeInput);
			this.designPanel.Controls.Add(this.selectedTickColorPicker);
			this.designPanel.Controls.Add(this.selectedDataColorPicker);
			this.designPanel.Controls.Add(this.selectedHandleShapeComboBox);
			this.designPanel.Controls.Add(this.selectedHandleColorPicker);
			this.designPanel.Controls.Add(this.selectedSliderColorPicker);
			this.designPanel.Controls.Add(this.labelSelectedSize);
			this.designPanel.Controls.Add(this.labelSelectedHandle);
			this.designPanel.Controls.Add(this.labelSliderColors);
			this.designPanel.Controls.Add(this.sliderSizeSlider);
			this.designPanel.Controls.Add(this.offsetSlider);
			this.designPanel.Controls.Add(this.labelOffset);
			this.designPanel.Controls.Add(this.labelAxisColor);
			this.designPanel.Controls.Add(this.offsetInput);
			this.designPanel.Controls.Add(this.sliderSizeInput);
			this.designPanel.Controls.Add(this.tickColorPicker);
			this.designPanel.Controls.Add(this.axisColorPicker);
			this.designPanel.Controls.Add(this.dataColorPicker);
			this.designPanel.Controls.Add(this.handleShapeComboBox);
			this.designPanel.Controls.Add(this.axisTextColorPicker);
			this.designPanel.Controls.Add(this.handleColorPicker);
			this.designPanel.Controls.Add(this.sliderColorPicker);
			this.designPanel.Controls.Add(this.labelAxisHeader);
			this.designPanel.Controls.Add(this.labelAxisTextColor);
			this.designPanel.Controls.Add(this.labelSliderSize);
			this.designPanel.Controls.Add(this.labelHandle);
			this.designPanel.Controls.Add(this.labelSelectedHeader);
			this.designPanel.Controls.Add(this.labelSliderHeader);
			this.designPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.designPanel.Location = new System.Drawing.Point(0, 31);
			this.designPanel.Name = StringTable.GetString2(146706);
			this.designPanel.RightBorderOffset = 0;
			this.designPanel.Size = new System.Drawing.Size(299, 372);
			this.designPanel.TabIndex = 44;
			this.labelSelectedColors.AutoSize = true;
			this.labelSelectedColors.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelSelectedColors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelSelectedColors.Location = new System.Drawing.Point(28, 306);
			this.labelSelectedColors.Name = StringTable.GetString2(174948);
			this.labelSelectedColors.Size = new System.Drawing.Size(61, 17);
			this.labelSelectedColors.TabIndex = 59;
			this.labelSelectedColors.Text = StringTable.GetString2(413732);
			this.hoverSizeSlider.BackColor = System.Drawing.Color.Transparent;
			this.hoverSizeSlider.TrackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.hoverSizeSlider.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.hoverSizeSlider.ThumbColor = System.Drawing.Color.White;
			this.hoverSizeSlider.ThumbImage = null;
			this.hoverSizeSlider.ThumbSize = new System.Drawing.Size(4, 8);
			this.hoverSizeSlider.Style = TrackSlider.SliderStyle.Flat;
			this.hoverSizeSlider.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.hoverSizeSlider.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.hoverSizeSlider.LargeChange = 5u;
			this.hoverSizeSlider.Location = new System.Drawing.Point(64, 279);
			this.hoverSizeSlider.Name = StringTable.GetString2(413746);
			this.hoverSizeSlider.Size = new System.Drawing.Size(98, 16);
			this.hoverSizeSlider.SmallChange = 1u;
			this.hoverSizeSlider.TabIndex = 58;
			this.hoverSizeSlider.Text = StringTable.GetString2(413746);
			this.hoverSizeSlider.ThumbCornerSize = new System.Drawing.Size(6, 6);
			this.hoverSizeSlider.TrackHeight = 8;
			this.hoverSizeSlider.TrackPadding = 5;
			this.hoverSizeInput.BoundControl = null;
			this.hoverSizeInput.SetTagValue(null);
			this.hoverSizeInput.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
			this.hoverSizeInput.DecimalPlaces = 2;
			this.hoverSizeInput.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.hoverSizeInput.ShowUnit = false;
			this.hoverSizeInput.SetHideSelection(true);
			this.hoverSizeInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.hoverSizeInput.StepSize = 1f;
			this.hoverSizeInput.ValueType = NumericTextBox.InputType.Integer;
			this.hoverSizeInput.Location = new System.Drawing.Point(171, 279);
			this.hoverSizeInput.Margin = new System.Windows.Forms.Padding(1);
			this.hoverSizeInput.MaximumValue = 500.0;
			this.hoverSizeInput.SetMaxLength(32767);
			this.hoverSizeInput.MinimumValue = 0.0;
			this.hoverSizeInput.MinimumSize = new System.Drawing.Size(0, 18);
			this.hoverSizeInput.MixedState = false;
			this.hoverSizeInput.SetMultiline(true);
			this.hoverSizeInput.Name = StringTable.GetString2(413794);
			this.hoverSizeInput.Size = new System.Drawing.Size(64, 19);
			this.hoverSizeInput.UnitSuffix = "";
			this.hoverSizeInput.TabIndex = 57;
			this.hoverSizeInput.Text = StringTable.GetString2(153470);
			this.hoverSizeInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.hoverSizeInput.TextColor = System.Drawing.SystemColors.WindowText;
			this.hoverSizeInput.AddValueChangedHandler(new System.EventHandler(this.hoverSizeInput_ValueChanged));
			this.selectedTickColorPicker.BackColor = System.Drawing.Color.White;
			this.selectedTickColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.selectedTickColorPicker.ShowBorder = true;
			this.selectedTickColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.selectedTickColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.selectedTickColorPicker.Location = new System.Drawing.Point(245, 305);
			this.selectedTickColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.selectedTickColorPicker.Name = StringTable.GetString2(413836);
			this.selectedTickColorPicker.ShowText = false;
			this.selectedTickColorPicker.ShowDropDownArrow = true;
			this.selectedTickColorPicker.Size = new System.Drawing.Size(38, 20);
			this.selectedTickColorPicker.TabIndex = 50;
			this.selectedTickColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.selectedTickColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnSelectedTickColorChanged));
			this.selectedDataColorPicker.BackColor = System.Drawing.Color.White;
			this.selectedDataColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.selectedDataColorPicker.ShowBorder = true;
			this.selectedDataColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.selectedDataColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.selectedDataColorPicker.Location = new System.Drawing.Point(197, 305);
			this.selectedDataColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.selectedDataColorPicker.Name = StringTable.GetString2(413868);
			this.selectedDataColorPicker.ShowText = false;
			this.selectedDataColorPicker.ShowDropDownArrow = true;
			this.selectedDataColorPicker.Size = new System.Drawing.Size(38, 20);
			this.selectedDataColorPicker.TabIndex = 51;
			this.selectedDataColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.selectedDataColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnSelectedDataColorChanged));
			this.selectedHandleShapeComboBox.AutoCompleteCustomSource.AddRange(new string[]
			{
				StringTable.GetString2(168652),
				StringTable.GetString2(413578),
				StringTable.GetString2(385712)
			});
			this.selectedHandleShapeComboBox.BackColor = System.Drawing.Color.White;
			this.selectedHandleShapeComboBox.SetTag(null);
			this.selectedHandleShapeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(197)))), ((int)(((byte)(189))))));
			this.selectedHandleShapeComboBox.BorderColor = System.Drawing.Color.DarkGray;
			this.selectedHandleShapeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.selectedHandleShapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selectedHandleShapeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.selectedHandleShapeComboBox.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.selectedHandleShapeComboBox.ForeColor = System.Drawing.Color.Black;
			this.selectedHandleShapeComboBox.FormattingEnabled = true;
			this.selectedHandleShapeComboBox.SetArrowColor(System.Drawing.Color.Black);
			this.selectedHandleShapeComboBox.SetItemHeight(15);
			this.selectedHandleShapeComboBox.Location = new System.Drawing.Point(150, 332);
			this.selectedHandleShapeComboBox.MaxDropDownItems = 12;
			this.selectedHandleShapeComboBox.Name = StringTable.GetString2(413908);
			this.selectedHandleShapeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235))))));
			this.selectedHandleShapeComboBox.Size = new System.Drawing.Size(85, 21);
			this.selectedHandleShapeComboBox.TabIndex = 56;
			this.selectedHandleShapeComboBox.SelectedIndexChanged += new EventHandler(selectedHandleShapeComboBox_SelectedIndexChanged);
			this.selectedHandleColorPicker.BackColor = System.Drawing.Color.White;
			this.selectedHandleColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.selectedHandleColorPicker.ShowBorder = true;
			this.selectedHandleColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.selectedHandleColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.selectedHandleColorPicker.Location = new System.Drawing.Point(245, 332);
			this.selectedHandleColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.selectedHandleColorPicker.Name = StringTable.GetString2(413950);
			this.selectedHandleColorPicker.ShowText = false;
			this.selectedHandleColorPicker.ShowDropDownArrow = true;
			this.selectedHandleColorPicker.Size = new System.Drawing.Size(38, 20);
			this.selectedHandleColorPicker.TabIndex = 52;
			this.selectedHandleColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.selectedHandleColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnSelectedHandleColorChanged));
			this.selectedSliderColorPicker.BackColor = System.Drawing.Color.White;
			this.selectedSliderColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
			this.selectedSliderColorPicker.ShowBorder = true;
			this.selectedSliderColorPicker.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.selectedSliderColorPicker.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F);
			this.selectedSliderColorPicker.Location = new System.Drawing.Point(245, 279);
			this.selectedSliderColorPicker.Margin = new System.Windows.Forms.Padding(0);
			this.selectedSliderColorPicker.Name = StringTable.GetString2(413986);
			this.selectedSliderColorPicker.ShowText = false;
			this.selectedSliderColorPicker.ShowDropDownArrow = true;
			this.selectedSliderColorPicker.Size = new System.Drawing.Size(38, 20);
			this.selectedSliderColorPicker.TabIndex = 53;
			this.selectedSliderColorPicker.Value = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.selectedSliderColorPicker.AddColorChangedHandler(new ColorPicker.ColorChangedHandler(this.OnSelectedSliderColorChanged));
			this.labelSelectedSize.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelSelectedSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelSelectedSize.Location = new System.Drawing.Point(28, 279);
			this.labelSelectedSize.Name = StringTable.GetString2(145094);
			this.labelSelectedSize.Size = new System.Drawing.Size(44, 17);
			this.labelSelectedSize.TabIndex = 54;
			this.labelSelectedSize.Text = StringTable.GetString2(413564);
			this.labelSelectedHandle.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelSelectedHandle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelSelectedHandle.Location = new System.Drawing.Point(28, 333);
			this.labelSelectedHandle.Name = StringTable.GetString2(144556);
			this.labelSelectedHandle.Size = new System.Drawing.Size(48, 17);
			this.labelSelectedHandle.TabIndex = 55;
			this.labelSelectedHandle.Text = StringTable.GetString2(413616);
			this.labelSliderColors.AutoSize = true;
			this.labelSliderColors.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelSliderColors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelSliderColors.Location = new System.Drawing.Point(28, 187);
			this.labelSliderColors.Name = StringTable.GetString2(174728);
			this.labelSliderColors.Size = new System.Drawing.Size(61, 17);
			this.labelSliderColors.TabIndex = 49;
			this.labelSliderColors.Text = StringTable.GetString2(413732);
			this.sliderSizeSlider.BackColor = System.Drawing.Color.Transparent;
			this.sliderSizeSlider.TrackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.sliderSizeSlider.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.sliderSizeSlider.ThumbColor = System.Drawing.Color.White;
			this.sliderSizeSlider.ThumbImage = null;
			this.sliderSizeSlider.ThumbSize = new System.Drawing.Size(4, 8);
			this.sliderSizeSlider.Style = TrackSlider.SliderStyle.Flat;
			this.sliderSizeSlider.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.sliderSizeSlider.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.sliderSizeSlider.LargeChange = 5u;
			this.sliderSizeSlider.Location = new System.Drawing.Point(64, 161);
			this.sliderSizeSlider.Name = StringTable.GetString2(414030);
			this.sliderSizeSlider.Size = new System.Drawing.Size(98, 16);
			this.sliderSizeSlider.SmallChange = 1u;
			this.sliderSizeSlider.TabIndex = 48;
			this.sliderSizeSlider.Text = StringTable.GetString2(414030);
			this.sliderSizeSlider.ThumbCornerSize = new System.Drawing.Size(6, 6);
			this.sliderSizeSlider.TrackHeight = 8;
			this.sliderSizeSlider.TrackPadding = 5;
			this.offsetSlider.BackColor = System.Drawing.Color.Transparent;
			this.offsetSlider.TrackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.offsetSlider.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
			this.offsetSlider.ThumbColor = System.Drawing.Color.White;
			this.offsetSlider.ThumbImage = null;
			this.offsetSlider.ThumbSize = new System.Drawing.Size(4, 8);
			this.offsetSlider.Style = TrackSlider.SliderStyle.Flat;
			this.offsetSlider.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.offsetSlider.FillBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
			this.offsetSlider.LargeChange = 5u;
			this.offsetSlider.Location = new System.Drawing.Point(62, 70);
			this.offsetSlider.Name = StringTable.GetString2(414078);
			this.offsetSlider.Size = new System.Drawing.Size(150, 16);
			this.offsetSlider.SmallChange = 1u;
			this.offsetSlider.TabIndex = 47;
			this.offsetSlider.Text = StringTable.GetString2(414078);
			this.offsetSlider.ThumbCornerSize = new System.Drawing.Size(6, 6);
			this.offsetSlider.TrackHeight = 8;
			this.offsetSlider.TrackPadding = 5;
			this.labelOffset.AutoSize = true;
			this.labelOffset.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelOffset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelOffset.Location = new System.Drawing.Point(28, 71);
			this.labelOffset.Name = StringTable.GetString2(146602);
			this.labelOffset.Size = new System.Drawing.Size(32, 17);
			this.labelOffset.TabIndex = 46;
			this.labelOffset.Text = StringTable.GetString2(208700);
			this.labelAxisColor.AutoSize = true;
			this.labelAxisColor.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelAxisColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.labelAxisColor.Location = new System.Drawing.Point(28, 48);
			this.labelAxisColor.Name = StringTable.GetString2(146722);
			this.labelAxisColor.Size = new System.Drawing.Size(32, 17);
			this.labelAxisColor.TabIndex = 46;
			this.labelAxisColor.Text = StringTable.GetString2(208680);
			this.offsetInput.BoundControl = null;
			this.offsetInput.SetTagValue(null);
			this.offsetInput.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
			this.offsetInput.DecimalPlaces = 2;
			this.offsetInput.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.offsetInput.ShowUnit = false;
			this.offsetInput.SetHideSelection(true);
			this.offsetInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.offsetInput.StepSize = 0.01f;
			this.offsetInput.ValueType = NumericTextBox.InputType.Decimal;
			this.offsetInput.Location = new System.Drawing.Point(223, 69);
			this.offsetInput.Margin = new System.Windows.Forms.Padding(1);
			this.offsetInput.MaximumValue = 500.0;
			this.offsetInput.SetMaxLength(32767);
			this.offsetInput.MinimumValue = 0.0;
			this.offsetInput.MinimumSize = new System.Drawing.Size(0, 18);
			this.offsetInput.MixedState = false;
			this.offsetInput.SetMultiline(true);
			this.offsetInput.Name = StringTable.GetString2(414126);
			this.offsetInput.Size = new System.Drawing.Size(60, 20);
			this.offsetInput.UnitSuffix = "";
			this.offsetInput.TabIndex = 44;
			this.offsetInput.Text = StringTable.GetString2(414148);
			this.offsetInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.offsetInput.TextColor = System.Drawing.SystemColors.WindowText;
			this.offsetInput.AddValueChangedHandler(new System.EventHandler(this.offsetInput_ValueChanged));
			this.sliderSizeInput.BoundControl = null;
			this.sliderSizeInput.SetTagValue(null);
			this.sliderSizeInput.LayoutType = NumericUpDown2.LayoutKind.TextOnly;
			this.sliderSizeInput.DecimalPlaces = 2;
			this.sliderSizeInput.Font = new System.Drawing.Font(StringTable.GetString2(65752), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.sliderSizeInput.ShowUnit = false;
			this.sliderSizeInput.SetHideSelection(true);
			this.sliderSizeInput.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.sliderSizeInput.StepSize = 1f;
			this.sliderSizeInput.ValueType = NumericTextBox.InputType.Integer;
			this.sliderSizeInput.Location = new System.Drawing.Point(171, 161);
			this.sliderSizeInput.Margin = new System.Windows.Forms.Padding(1);
			this.sliderSizeInput.MaximumValue = 500.0;
			this.sliderSizeInput.SetMaxLength(32767);
			this.sliderSizeInput.MinimumValue = 0.0;
			this.sliderSizeInput.MinimumSize = new System.Drawing.Size(0, 18);
			this.sliderSizeInput.MixedState = false;
			this.sliderSizeInput.SetMultiline(true);
			this.sliderSizeInput.Name = StringTable.GetString2(414162);
			this.sliderSizeInput.Size = new System.Drawing.Size(64, 19);
			this.sliderSizeInput.UnitSuffix = "";
			this.sliderSizeInput.TabIndex = 44;
			this.sliderSizeInput.Text = StringTable.GetString2(153470);
			this.sliderSizeInput.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
			this.sliderSizeInput.TextColor = System.Drawing.SystemColors.WindowText;
			this.sliderSizeInput.AddValueChangedHandler(new System.EventHandler(this.sliderSizeInput_ValueChanged));
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject(StringTable.GetString2(182708))));
			this.ButtonTopMargin = 4;
			this.ClientSize = new System.Drawing.Size(299, 403);
			this.Controls.Add(this.designPanel);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = StringTable.GetString2(414192);
			this.Text = StringTable.GetString2(414236);
			this.TitleFont = new Font(StringTable.GetString2(211568), 10.5F);
			this.Controls.SetChildIndex(this.designPanel, 0);
			this.designPanel.ResumeLayout(false);
			this.designPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
