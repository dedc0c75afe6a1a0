using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DropdownControls
{
    /// <summary>
    /// Colour palette shown in a DropDownHost: a grid of swatches, a "no colour" swatch and a
    /// button that opens the system colour dialog. Clicking a colour selects it and raises
    /// ColorChanged.
    /// </summary>
    internal class ColorPicker : UserControl
    {
        private const int Cell = 18;
        private const int Gap = 3;
        private const int Columns = 10;

        private static readonly Color[] Palette = new Color[]
        {
            Color.FromArgb(255, 255, 255), Color.FromArgb(0, 0, 0), Color.FromArgb(231, 230, 230), Color.FromArgb(68, 84, 106), Color.FromArgb(68, 114, 196),
            Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165), Color.FromArgb(255, 192, 0), Color.FromArgb(91, 155, 213), Color.FromArgb(112, 173, 71),
            Color.FromArgb(242, 242, 242), Color.FromArgb(127, 127, 127), Color.FromArgb(208, 206, 206), Color.FromArgb(214, 220, 228), Color.FromArgb(217, 226, 243),
            Color.FromArgb(251, 229, 213), Color.FromArgb(237, 237, 237), Color.FromArgb(255, 242, 204), Color.FromArgb(222, 235, 246), Color.FromArgb(226, 239, 217),
            Color.FromArgb(216, 216, 216), Color.FromArgb(89, 89, 89), Color.FromArgb(174, 170, 170), Color.FromArgb(173, 185, 202), Color.FromArgb(180, 198, 231),
            Color.FromArgb(247, 203, 172), Color.FromArgb(219, 219, 219), Color.FromArgb(255, 229, 153), Color.FromArgb(189, 215, 238), Color.FromArgb(197, 224, 179),
            Color.FromArgb(191, 191, 191), Color.FromArgb(63, 63, 63), Color.FromArgb(117, 113, 113), Color.FromArgb(132, 150, 176), Color.FromArgb(142, 170, 219),
            Color.FromArgb(244, 177, 131), Color.FromArgb(201, 201, 201), Color.FromArgb(255, 217, 102), Color.FromArgb(156, 195, 229), Color.FromArgb(168, 208, 141),
            Color.FromArgb(165, 165, 165), Color.FromArgb(38, 38, 38), Color.FromArgb(58, 56, 56), Color.FromArgb(51, 63, 79), Color.FromArgb(47, 84, 150),
            Color.FromArgb(197, 90, 17), Color.FromArgb(123, 123, 123), Color.FromArgb(191, 143, 0), Color.FromArgb(46, 117, 181), Color.FromArgb(84, 130, 53),
            Color.FromArgb(192, 0, 0), Color.FromArgb(255, 0, 0), Color.FromArgb(255, 192, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(146, 208, 80),
            Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240), Color.FromArgb(0, 112, 192), Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160)
        };

        private Color selectedColor = Color.Empty;
        private int hotIndex = -1;
        private readonly Button moreButton;
        private readonly Button noneButton;

        /// <summary>Raised when the user picks a colour.</summary>
        public event EventHandler ColorChanged;

        public ColorPicker()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            int rows = (Palette.Length + Columns - 1) / Columns;
            int gridWidth = Columns * (Cell + Gap) + Gap;
            int gridHeight = rows * (Cell + Gap) + Gap;
            this.noneButton = new Button
            {
                Text = "—",
                FlatStyle = FlatStyle.Flat,
                Location = new Point(Gap, gridHeight + 2),
                Size = new Size(Cell * 2, 24)
            };
            this.noneButton.Click += (s, e) => this.Pick(Color.Transparent);
            this.moreButton = new Button
            {
                Text = "...",
                FlatStyle = FlatStyle.Flat,
                Location = new Point(gridWidth - Gap - Cell * 3, gridHeight + 2),
                Size = new Size(Cell * 3, 24)
            };
            this.moreButton.Click += this.OnMoreClick;
            this.Controls.Add(this.noneButton);
            this.Controls.Add(this.moreButton);
            this.Size = new Size(gridWidth, gridHeight + 30);
        }

        private Rectangle CellBounds(int index)
        {
            int row = index / Columns;
            int col = index % Columns;
            return new Rectangle(Gap + col * (Cell + Gap), Gap + row * (Cell + Gap), Cell, Cell);
        }

        private int HitTest(Point p)
        {
            for (int i = 0; i < Palette.Length; i++)
            {
                if (this.CellBounds(i).Contains(p))
                {
                    return i;
                }
            }
            return -1;
        }

        private void Pick(Color color)
        {
            this.selectedColor = color;
            this.Invalidate();
            this.ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnMoreClick(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.FullOpen = true;
                dialog.AnyColor = true;
                if (!this.selectedColor.IsEmpty && this.selectedColor.A == 255)
                {
                    dialog.Color = this.selectedColor;
                }
                Form host = this.FindForm();
                if (dialog.ShowDialog(host) == DialogResult.OK)
                {
                    this.Pick(dialog.Color);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                Rectangle r = this.CellBounds(i);
                using (SolidBrush brush = new SolidBrush(Palette[i]))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
                bool selected = Palette[i].ToArgb() == this.selectedColor.ToArgb() && !this.selectedColor.IsEmpty;
                Color frame = i == this.hotIndex || selected ? Color.FromArgb(226, 88, 60) : Color.FromArgb(200, 200, 200);
                using (Pen pen = new Pen(frame, i == this.hotIndex || selected ? 2f : 1f))
                {
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = this.HitTest(e.Location);
            if (index != this.hotIndex)
            {
                this.hotIndex = index;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hotIndex = -1;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = this.HitTest(e.Location);
            if (index >= 0 && e.Button == MouseButtons.Left)
            {
                this.Pick(Palette[index]);
            }
        }

        /// <summary>The colour picked last (or preset with SetColor).</summary>
        public Color GetColor()
        {
            return this.selectedColor;
        }

        /// <summary>Presets the colour shown as selected, without raising ColorChanged.</summary>
        public void SetColor(Color color)
        {
            this.selectedColor = color;
            this.Invalidate();
        }

        public Color GetSelectedColor()
        {
            return this.GetColor();
        }

        public void SelectColor(Color color)
        {
            this.SetColor(color);
        }

        public Color GetSelectColor()
        {
            return this.GetColor();
        }

        public void SetSelectColor(Color color)
        {
            this.SetColor(color);
        }

        public void SetBackColor(Color color)
        {
            this.SetColor(color);
        }
    }
}
