/*
 * Shows a drop-down with one editable color row for each indexed color that
 * SlideInspector.analyzer reports, and writes edits back through SlideAnimator. RenewBox only
 * marks the rows stale. They are rebuilt lazily in OnBeforeDropDown, reusing cached panels and
 * stacking them with DPI-scaled spacing. When a row's color changes by user edit or by its shuffle
 * button, the row raises Changed. The drop-down then records usage, replaces the color at that
 * row's key, and calls OnOpened and OnRefreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ButtonControls2;
using Conversion;
using Layout;
using PocketSplitButton;
using PowerPointInspection;
using Resources3;
using Shared.Ui;
using SlideAnimation;
using Telemetry.Usage;
using ButtonImages;

namespace ColorPalette2
{
	internal class ColorPaletteDropDown : BaseControl
	{
		/// <summary>
		/// One row of the list: a ColorSwatch plus a shuffle button. SwatchKey holds the analyzer's
		/// key for the color shown.
		/// </summary>
		private class ColorSwatchPanel : Panel
		{
			public int SwatchKey;

			public ColorSwatch Swatch;

			public StatefulButton UseColorButton;

			private ToolTip toolTip;

			/// <summary>
			/// True only during SetSwatch, so loading a color from code does not raise Changed.
			/// </summary>
			private bool updating;

			public event EventHandler Changed;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ColorSwatchPanel(SplitButton2 a, ToolTip b)
			{
				toolTip = b;
				base.BorderStyle = BorderStyle.None;
				base.Size = new Size(GeometryHelper.ScaleIntToDpi(138), GeometryHelper.ScaleIntToDpi(18));
				Swatch = new ColorSwatch();
				Swatch.Location = new Point(0, 0);
				Swatch.Size = new Size(GeometryHelper.ScaleIntToDpi(112), GeometryHelper.ScaleIntToDpi(18));
				Swatch.AddColorChanged(OnSwatchColorChanged);
				// While the swatch's own picker is open, the host drop-down's AutoClose is off, so
				// using the picker does not close the host. It is turned back on when the picker
				// closes.
				EventHandler value = delegate(object se, EventArgs ev)
				{
					a.AutoClose = false;
				};
				Swatch.AddDropDownOpening(value);
				value = delegate(object se, EventArgs ev)
				{
					a.AutoClose = true;
				};
				Swatch.AddDropDownClosed(value);
				UseColorButton = new StatefulButton();
				UseColorButton.BackgroundImageLayout = ImageLayout.Zoom;
				UseColorButton.HoverImage = ButtonImageProvider.GetShuffleImage();
				UseColorButton.NormalImage = ButtonImageProvider.GetShuffleImage();
				UseColorButton.PressedImage = ButtonImageProvider.GetShuffleImage();
				UseColorButton.FlatAppearance.BorderSize = 0;
				UseColorButton.Size = new Size(ButtonImageProvider.GetShuffleImage().Width, ButtonImageProvider.GetShuffleImage().Height);
				// Centers the button vertically and pins it to the right edge of the 138-unit row,
				// beside the 112-unit swatch.
				UseColorButton.Top = (base.Height - UseColorButton.Height) / 2;
				UseColorButton.Left = base.Width - UseColorButton.Width;
				UseColorButton.FlatStyle = FlatStyle.Flat;
				UseColorButton.FlatAppearance.BorderSize = 0;
				// The swatch is stored in Tag so OnRandomizeClick can reach it from the sender.
				UseColorButton.Tag = Swatch;
				UseColorButton.Click += OnRandomizeClick;
				UseColorButton.Cursor = Cursors.Hand;
				Controls.Add(Swatch);
				Controls.Add(UseColorButton);
				toolTip.SetToolTip(Swatch, StringTable.GetString2(153498));
				toolTip.SetToolTip(UseColorButton, StringTable.GetString2(153514));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetSwatch(int a, Color b)
			{
				updating = true;
				SwatchKey = a;
				Swatch.Value = b;
				updating = false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnRandomizeClick(object a, EventArgs b)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(117832), StringTable.GetString2(153470), StringTable.GetString2(153526));
				// Setting swatch.Value goes through OnSwatchColorChanged with updating false, so a
				// shuffle raises Changed just like a user edit.
				if (a is StatefulButton button && SlideInspector.analyzer != null)
				{
					ColorSwatch swatch = button.Tag as ColorSwatch;
					if (swatch != null)
					{
						swatch.Value = ColorMatcher.RandomColor();
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnSwatchColorChanged(object a, Color b)
			{
				if (!updating && Changed != null)
				{
					Changed(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Set by RenewBox and cleared at the start of RebuildSwatches, so rows are rebuilt at most
		/// once per renewal.
		/// </summary>
		private bool needsRebuild;

		/// <summary>
		/// Cache of rows that only grows. Rows beyond the current color count stay cached but are
		/// not added to Controls.
		/// </summary>
		private List<ColorSwatchPanel> swatchPanels;

		private global::System.ComponentModel.IContainer components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorPaletteDropDown()
		{
			swatchPanels = new List<ColorSwatchPanel>();
			InitializeComponent();
			base.BackColor = Color.White;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenewBox()
		{
			base.RenewBox();
			needsRebuild = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnBeforeDropDown()
		{
			base.OnBeforeDropDown();
			if (needsRebuild)
			{
				RebuildSwatches();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool RebuildSwatches()
		{
			needsRebuild = false;
			// Clearing and shrinking the control first means it shows empty when there is no
			// analyzer or no indexes.
			base.Controls.Clear();
			base.Size = new Size(1, 1);
			if (SlideInspector.analyzer == null)
			{
				return false;
			}
			int width = GeometryHelper.ScaleIntToDpi(158);
			int spacing = GeometryHelper.ScaleIntToDpi(4);
			if (SlideInspector.analyzer.HasIndexes())
			{
				Dictionary<int, Color> colors = SlideInspector.analyzer.GetIndexColors();
				int top = GeometryHelper.ScaleIntToDpi(5);
				for (int i = 0; i < colors.Count; i++)
				{
					ColorSwatchPanel newPanel;
					// A new row is created only when the cache holds fewer than i+1 rows.
					if (swatchPanels.Count <= i)
					{
						newPanel = new ColorSwatchPanel(HostContent.DropDown, Hints);
						newPanel.Changed += OnSwatchChanged;
						swatchPanels.Add(newPanel);
					}
					ColorSwatchPanel panel = swatchPanels[i];
					// ElementAt follows the dictionary's enumeration order, so rows appear in that
					// order.
					panel.SetSwatch(colors.ElementAt(i).Key, colors.ElementAt(i).Value);
					panel.Left = GeometryHelper.ScaleIntToDpi(10);
					panel.Top = top;
					// At 100% scaling the tops run 5, 27, 49. With three colors the final top is
					// 71, giving a size of 158x71.
					top = panel.Bottom + spacing;
					base.Controls.Add(panel);
				}
				base.Size = new Size(width, top);
				// The host drop-down is re-measured because this control's size just changed.
				HostContent.DropDown.Items.RecalculateSize();
				HostContent.DropDown.LayoutChildren();
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSwatchChanged(object a, EventArgs b)
		{
			ColorSwatchPanel panel = a as ColorSwatchPanel;
			if (panel != null && SlideInspector.analyzer != null)
			{
				UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(153460), StringTable.GetString2(153470), StringTable.GetString2(153476));
				int swatchKey = panel.SwatchKey;
				SlideAnimator.GetInstance().ReplaceColorIndex(SlideInspector.analyzer, swatchKey, ColorMatcher.ToBgrHex(panel.Swatch.Value));
				OnOpened();
			}
			// Runs even when the sender is not a row or no analyzer exists.
			OnRefreshed();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new global::System.ComponentModel.Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
