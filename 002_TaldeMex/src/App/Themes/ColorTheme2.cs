using System.Drawing;

namespace App.Themes
{
    /// <summary>
    /// Colours and fonts with which panels draw their items: background, normal, hover and
    /// selected fills, borders, outline of a selected item, text and title colours.
    /// </summary>
    public class ColorTheme2
    {
        public ColorTheme2()
        {
            this.BackgroundColor = Color.White;
            this.NormalColor = Color.White;
            this.ClearColor = Color.White;
            this.HoverColor = Color.FromArgb(242, 242, 242);
            this.SelectedColor = Color.FromArgb(252, 228, 220);
            this.SelectedOutlineColor = Color.FromArgb(219, 92, 70);
            this.BorderColor = Color.FromArgb(219, 92, 70);
            this.TextColor = Color.FromArgb(64, 64, 64);
            this.TitleColor = Color.FromArgb(64, 64, 64);
            this.DrawOutline = true;
            this.TextFont = SystemFonts.DefaultFont;
            this.HeaderFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
        }

        public Color BackgroundColor { get; set; }
        public Color NormalColor { get; set; }
        public Color ClearColor { get; set; }
        public Color HoverColor { get; set; }
        public Color SelectedColor { get; set; }
        public Color SelectedOutlineColor { get; set; }
        public Color BorderColor { get; set; }
        public Color TextColor { get; set; }
        public Color TitleColor { get; set; }
        public Color HighlightColor { get; set; } = Color.FromArgb(219, 92, 70);

        /// <summary>Set when the cached drawing of the items must be rebuilt with these colours.</summary>
        public bool RequestRefreshMergeMetafile { get; set; }

        /// <summary>Whether a selected item gets an outline.</summary>
        public bool DrawOutline { get; set; }

        public Font TextFont { get; set; }
        public Font HeaderFont { get; set; }
    }
}
