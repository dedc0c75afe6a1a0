/*
 * Builds the scrollable information panel of a settings form from an
 * AnimationTypes.ISettingsSource, stacking up to five sections from top to bottom: terrain
 * colours, footholds, scene content groups, smart-text and automation editors, and BGM tag
 * editors. Each section fills a TableLayoutPanel in which every entry takes two row styles, an
 * auto-sized content row followed by a fixed padding row. Controls left from an earlier build are
 * reused by grid position when enough row styles exist, and new controls are appended only for the
 * extra entries. A running lastY places each visible section directly under the previous one. The
 * two count fields persist across builds and decide when the BGM tag table is thrown away and
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Buttons;
using Chips;
using Data;
using Editors;
using Formatting;
using Framework;
using ImageResources;
using Inputs;
using Layout;
using Localization;
using Styling;
using Widgets;

namespace PowerPointShapes
{
    internal partial class SettingsForm : BaseForm
    {
        /// <summary>
        /// Number of position markers in the last BGM tag build. Together with lastBGMWeatherCount
        /// it is compared on the next build. When either count differs, every BGM tag control is
        /// disposed and the table rows are recreated instead of being reused by position.
        /// </summary>
        private int lastBGMPositionMarkerCount = 0;
        /// <summary>
        /// Number of weather effects in the last BGM tag build. It is paired with
        /// lastBGMPositionMarkerCount to detect a change in the shape of the BGM tag table.
        /// Teleport rows are not counted here, so they are reused or appended by position only.
        /// </summary>
        private int lastBGMWeatherCount = 0;
        /// <summary>
        /// Rebuilds every section for the given scene and returns a bool. It returns true when the
        /// scene is null, when nothing is shown, when the content fits the panel height, or when a
        /// SystemException is caught. It returns false only when the content is taller than
        /// panelInformation and panelAvailableInformationType is hidden. Building is bracketed by
        /// the isBuilding flag and by suspended layout on the section panels. A null scene selects
        /// tab 1, and any other scene selects tab 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BuildPanels(AnimationTypes.ISettingsSource scene)
        {
            // Any SystemException thrown during the build is caught at the bottom, which clears
            // isBuilding and reports true. Panels that were suspended above are not resumed on
            // that path.
            try
            {
                // isBuilding stays true for the whole build. It is cleared on each of the three
                // exits: the null-scene return, the normal return and the catch.
                isBuilding = true;
                // Layout is suspended on the outer panel and on each section and body panel before
                // controls are added, moved or resized. Without this, each change would trigger
                // its own layout pass. Both the null-scene branch and the normal path resume all
                // nine panels.
                this.panelInformation.SuspendLayout();
                panelTerrain.SuspendLayout();
                panelTerrainColor.SuspendLayout();
                panel3.SuspendLayout();
                panel4.SuspendLayout();
                panelSMART.SuspendLayout();
                panelBackgrounds.SuspendLayout();
                panelAdditionalBGMTags.SuspendLayout();
                panelTagAdicionais.SuspendLayout();
                // A null scene shows the empty state: scrolling is turned off, the panel is reset
                // to its own height, and a click handler is attached. That handler is detached
                // again at the start of the next build that receives a real scene.
                if (scene == null)
                {
                    this.panelInformation.AutoScroll = false;
                    this.panelInformation.VerticalScroll.Visible = false;
                    // SetForeground receives the panel's own height here, while the normal path
                    // further down passes the stacked content height lastY instead.
                    SetForeground(this.panelInformation.Height);
                    this.panelInformation.SetBounds(0, 0, this.panelInformation.Width, this.panelInformation.Height);
                    this.panelInformation.Click += OnEmptyPanelClick;
                    this.panelInformation.ResumeLayout();
                    this.panelInformation.Update();
                    panelTerrain.ResumeLayout();
                    panelTerrainColor.ResumeLayout();
                    panel3.ResumeLayout();
                    panel4.ResumeLayout();
                    panelSMART.ResumeLayout();
                    panelBackgrounds.ResumeLayout();
                    panelAdditionalBGMTags.ResumeLayout();
                    panelTagAdicionais.ResumeLayout();
                    // The list selection is cleared only once the form is initialized and only
                    // when the tab is not already on index 1. Re-entering the empty state while
                    // tab 1 is showing therefore keeps the current selection.
                    if (Initialized && tabControlInformationType.SelectedIndex != 1)
                    {
                        lbInformations.ClearSelected();
                    }
                    // Tab 1 is selected and panelBGM is hidden in every null-scene build. The
                    // method then reports true without touching any of the sections.
                    tabControlInformationType.SetSelectedIndex(1);
                    panelBGM.Visible = false;
                    isBuilding = false;
                    return true;
                }
                // The scroll position is reset to the top before any section is placed. WinForms
                // offsets child locations by the current scroll, so this keeps the Point(0, lastY)
                // positions below in content coordinates.
                this.panelInformation.AutoScrollPosition = new System.Drawing.Point(0, 0);
                pictureBoxGrobalPosition.Invalidate();
                // This removes the empty-state click handler so that clicks on a populated panel
                // are not handled as clicks on the empty panel.
                this.panelInformation.Click -= OnEmptyPanelClick;
                this.panelInformation.AutoScroll = true;
                this.panelInformation.VerticalScroll.Visible = true;
                panelBGM.Visible = true;
                // All layout constants are DPI-scaled once here. colorWidth, 22 before scaling, is
                // subtracted from every section's width and later added back to the panel when a
                // vertical scrollbar is needed. padding is both the height of every spacer row and
                // the gap under each section title. colorRowheight feeds the BGM editor height and
                // label offsets.
                int colorWidth = GeometryMath.ScaleValue(22);
                // lastY is the top of the next section. Each visible section is placed at lastY
                // and then advances it by its own height, so hidden sections take no space.
                int lastY = 0;
                int colorRowheight = GeometryMath.ScaleValue(8);
                int padding = GeometryMath.ScaleValue(3);
                // bResult becomes true as soon as any one section has content. If it is still
                // false at the end, the panel falls back to the same empty-state sizing that the
                // null-scene branch uses.
                bool bResult = false;
                bool colorVisible = scene.HasTerrainColors();
                panelTerrain.Visible = colorVisible;

                // The window title uses one string for master and layout scenes and another for
                // every other scene.
                if (scene.IsMasterScene() || scene.IsLayoutScene())
                {
                    this.Text = Strings.FormSceneInformation_A;
                }
                else
                {
                    this.Text = Strings.FormSceneInformation_B;
                }
                if (colorVisible)
                {
                    bResult = true;

                    // Terrain colours and names are two dictionaries keyed by the same terrain id.
                    // Entry i is read by position with ElementAt(i) in enumeration order and maps
                    // to table row 2*i.
                    Dictionary<int, Color> terrains = scene.GetTerrainColors();
                    Dictionary<int, string> terrainName = scene.GetTerrainNames();

                    panelTerrainColor.Visible = true;
                    int bodyTop = label6.Top + label6.Height + padding;
                    // The terrain section is always the first one, so it sits at lastY, which is
                    // still 0 here.
                    panelTerrain.Location = new Point(0, lastY);

                    // rowHeight holds the height of the tallest control seen across all terrain
                    // rows. The body height below is that single value times the entry count, not
                    // a sum of the real row heights.
                    int rowHeight = 0;
                    for (int i = 0; i < terrains.Count; i++)
                    {
                        // Entry i already has controls when the table holds at least 2*(i+1) row
                        // styles. For example, if a previous build made 3 terrain rows, there are
                        // 6 styles; a new scene with 5 terrains reuses rows 0, 2 and 4 and appends
                        // two new row pairs.
                        if ((tableLayoutPanelTerrainColor.RowStyles.Count) >= 2 * (i + 1))
                        {
                            TextLabel lbterrain = tableLayoutPanelTerrainColor.GetControlFromPosition(0, 2*i) as TextLabel;
                            if (lbterrain != null)
                            {
                                // The stored terrain name is shown unless it is missing or equals
                                // the default name. In those cases a 1-based placeholder is shown
                                // instead, so the third entry without a real name reads Terrain3.
                                if (terrainName.ContainsKey(terrains.ElementAt(i).Key) && terrainName[terrains.ElementAt(i).Key] != Strings.DefaultTerrainName)
                                {
                                    lbterrain.Text = terrainName[terrains.ElementAt(i).Key];
                                }
                                else
                                {
                                    lbterrain.Text = String.Format("Terrain{0}", i + 1);
                                }

                                if (rowHeight < lbterrain.Height) rowHeight = lbterrain.Height;
                            }

                            ColorSwatch txtColor = tableLayoutPanelTerrainColor.GetControlFromPosition(1, 2 * i) as ColorSwatch;
                            if (txtColor != null)
                            {
                                txtColor.Value = terrains.ElementAt(i).Value;
                                // The swatch's Tag carries the terrain key, so a colour change can
                                // be matched back to its terrain. On reuse, both the colour and
                                // the key are overwritten for the new scene.
                                txtColor.Tag = terrains.ElementAt(i).Key;
                                if (rowHeight < txtColor.Height) rowHeight = txtColor.Height;
                            }
                        }
                        else
                        {
                            // An empty table means this is the first build. Both the designer row
                            // styles and whatever the body panel held, including the table itself,
                            // are cleared. The table is added back into the body panel after the
                            // loop, when that panel is found empty.
                            if (tableLayoutPanelTerrainColor.Controls.Count < 1)
                            {
                                panelTerrainColor.Controls.Clear();
                                tableLayoutPanelTerrainColor.RowStyles.Clear();
                            }

                            // New rows get a clickable grey label with hover handlers, a colour
                            // swatch and a delete icon button. These three controls go into
                            // columns 0, 1 and 2 of the content row.
                            TextLabel lbterrain = new TextLabel();
                            if (terrainName.ContainsKey(terrains.ElementAt(i).Key) && terrainName[terrains.ElementAt(i).Key] != Strings.DefaultTerrainName)
                            {
                                lbterrain.Text = terrainName[terrains.ElementAt(i).Key];
                            }
                            else
                            {
                                lbterrain.Text = String.Format("Terrain{0}", i + 1);
                            }
                            lbterrain.SetLineAlignment(StringAlignment.Near);
                            lbterrain.AutoSize = true;
                            // The font is built with a fixed point size and an explicit
                            // character-set byte. The same font construction is repeated for every
                            // label created in this method.
                            lbterrain.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lbterrain.ForeColor = Color.Gray;
                            lbterrain.Name = "txtterrainName";
                            lbterrain.TextAlign = ContentAlignment.MiddleLeft;
                            lbterrain.SetVerticalAlignment(StringAlignment.Near);
                            lbterrain.Tag = terrains.ElementAt(i).Key;
                            lbterrain.Margin = Padding.Empty;
                            lbterrain.Cursor = Cursors.Hand;
                            lbterrain.MouseHover += OnLinkLabelMouseHover;
                            lbterrain.MouseLeave += OnLinkLabelMouseLeave;
                            lbterrain.Click += OnTerrainLabelClick;
                            // rowHeight is read before the label has been laid out, so it reflects
                            // the label's height right after creation.
                            if (rowHeight < lbterrain.Height) rowHeight = lbterrain.Height;

                            ColorSwatch txtColor = new ColorSwatch();
                            txtColor.Value = terrains.ElementAt(i).Value;
                            txtColor.Tag = terrains.ElementAt(i).Key;
                            txtColor.Name = "txtterrainColor";
                            txtColor.Size = GeometryMath.ScaleSize(new Size(130, 17));
                            txtColor.TabIndex = 103;
                            txtColor.SetColorChangedHandler(new ColorSwatch.ColorChangedHandler(OnTerrainColorChanged));
                            txtColor.Margin = Padding.Empty;
                            toolTip.SetToolTip(txtColor, Strings.TerrainColorTip);
                            if (rowHeight < txtColor.Height) rowHeight = txtColor.Height;

                            // The delete button keeps the swatch in its Tag, which links the
                            // button to the colour row it belongs to rather than to the terrain
                            // key directly.
                            IconButton btnDeleteHexadecimal = new IconButton();
                            btnDeleteHexadecimal.BackgroundImageLayout = ImageLayout.Zoom;
                            btnDeleteHexadecimal.NormalImage = ImageResources3.LoadBitmap102();
                            btnDeleteHexadecimal.PressedImage = ImageResources3.LoadBitmap112();
                            btnDeleteHexadecimal.HoverImage = ImageResources3.LoadBitmap122();
                            btnDeleteHexadecimal.FlatAppearance.BorderSize = 0;
                            btnDeleteHexadecimal.Margin = Padding.Empty;
                            btnDeleteHexadecimal.Size = GeometryMath.ScaleSize(new Size(20, 20));
                            btnDeleteHexadecimal.FlatStyle = FlatStyle.Flat;
                            btnDeleteHexadecimal.Tag = txtColor;
                            btnDeleteHexadecimal.Click += onClickColorHexRemove;
                            toolTip.SetToolTip(btnDeleteHexadecimal, Strings.RemoveColorTip);
                            if (rowHeight < btnDeleteHexadecimal.Height) rowHeight = btnDeleteHexadecimal.Height;
                            // Each new entry appends an auto-sized content row and an absolute
                            // padding row of height padding. Its controls are then placed at row
                            // index Count - 2, which is the content row just added.
                            this.tableLayoutPanelTerrainColor.RowStyles.Add(new RowStyle());
                            this.tableLayoutPanelTerrainColor.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            this.tableLayoutPanelTerrainColor.Controls.Add(lbterrain, 0, this.tableLayoutPanelTerrainColor.RowStyles.Count - 2);
                            this.tableLayoutPanelTerrainColor.Controls.Add(txtColor, 1, this.tableLayoutPanelTerrainColor.RowStyles.Count - 2);
                            this.tableLayoutPanelTerrainColor.Controls.Add(btnDeleteHexadecimal, 2, this.tableLayoutPanelTerrainColor.RowStyles.Count - 2);
                        }
                    }

                    // The table is told to use two rows per terrain of the current scene.
                    tableLayoutPanelTerrainColor.RowCount = terrains.Count * 2;
                    panelTerrainColor.Location = new Point(label6.Location.X + 6, bodyTop);
                    panelTerrainColor.Width = this.panelTerrain.Width - GeometryMath.ScaleValue(20);
                    // The body panel height is (rowHeight + padding) per terrain. For example, a
                    // tallest control of 20 px, padding of 3 and 4 terrains gives 92 px.
                    panelTerrainColor.Height = (rowHeight + padding) * terrains.Count;
                    if (this.panelTerrainColor.Controls.Count < 1)
                    {
                        this.panelTerrainColor.Controls.Add(tableLayoutPanelTerrainColor);
                    }
                    panelTerrain.Width = panelInformation.Width - colorWidth;
                    // The section height is the title block, that is the label bottom plus
                    // padding, plus the body height. lastY then moves to the section's bottom
                    // edge.
                    panelTerrain.Height = bodyTop + panelTerrainColor.Height;
                    lastY = panelTerrain.Height + panelTerrain.Location.Y;
                }
                // Footholds are filled into a caller-created list through a ref parameter. The
                // section is shown only when that list is non-empty.
                List<AnimationTypes.SettingEntry> saveFootholds = new List<AnimationTypes.SettingEntry>();
                scene.GetFootholds(ref saveFootholds);
                bool saveFootholdsVisible = saveFootholds.Count > 0;

                panel5.Visible = saveFootholdsVisible;
                if (saveFootholdsVisible)
                {
                    bResult = true;
                    panel6.Visible = true;
                    // The foothold title's measured width is the limit that each foothold name and
                    // id is fitted to. Both strings are passed by ref to GeometryMath.FitText.
                    Font labelFont = new Font("Malgun Gothic", 9.0f);
                    SizeF titleSize = label1.CreateGraphics().MeasureString(Strings.FootholdTitle, labelFont);
                    
                    int rowIndex = 0;
                    int rowHeight = 0;
                    foreach (AnimationTypes.SettingEntry foothold in saveFootholds)
                    {
                        string uname = foothold.Name;
                        // An unnamed foothold gets the foothold prefix plus its 1-based position.
                        // For example, the second foothold without a name gets the prefix followed
                        // by 2.
                        if (foothold.Name == "")
                        {
                            uname = Strings.FootholdPrefix + (rowIndex + 1).ToString();
                        }

                        string nameText = uname;
                        string footholdName = AppState.FormatId(foothold.Id);

                        GeometryMath.FitText(titleSize.Width, ref nameText, labelFont, this.CreateGraphics());
                        GeometryMath.FitText(titleSize.Width, ref footholdName, labelFont, this.CreateGraphics());

                        string descriptionLoginTips = Strings.RemoveFootholdText;


                        // Reused foothold rows hold four controls in columns 0, 2, 4 and 6. The
                        // controls are a name label, a removal pill button tagged with the whole
                        // entry, an id label, and an animation icon button tagged with the entry's
                        // Id.
                        if ((tableLayoutPanel1.RowStyles.Count) >= 2 * (rowIndex + 1))
                        {
                            TextLabel lb1 = tableLayoutPanel1.GetControlFromPosition(0, 2 * rowIndex) as TextLabel;
                            if (lb1 != null)
                            {
                                lb1.Text = String.Format(Strings.LabelFormat, nameText);
                                // Labels add 2 to their height when competing for rowHeight. This
                                // matches the 2-pixel top margin given to newly created labels,
                                // while buttons compete with their plain height.
                                if (lb1.Height + 2 > rowHeight) rowHeight = lb1.Height + 2;
                            }

                            PillButton bt = tableLayoutPanel1.GetControlFromPosition(2, 2 * rowIndex) as PillButton;
                            if (bt != null)
                            {
                                bt.Text = descriptionLoginTips;
                                bt.Tag = foothold;
                                if (bt.Height > rowHeight) rowHeight = bt.Height;
                            }
                            TextLabel lb2 = tableLayoutPanel1.GetControlFromPosition(4, 2 * rowIndex) as TextLabel;
                            if (lb2 != null)
                            {
                                lb2.Text = String.Format(Strings.ValueFormat, footholdName);
                                if (lb2.Height + 2 > rowHeight) rowHeight = lb2.Height + 2;
                            }

                            IconButton pb = tableLayoutPanel1.GetControlFromPosition(6, 2 * rowIndex) as IconButton;
                            if (pb != null)
                            {
                                pb.Tag = foothold.Id;
                                if (pb.Height > rowHeight) rowHeight = pb.Height;
                            }
                        }
                        else
                        {
                            // On the first build, the designer row styles are dropped and panel6
                            // is emptied. The table is placed back into panel6 after the loop.
                            if (tableLayoutPanel1.Controls.Count < 1)
                            {
                                tableLayoutPanel1.RowStyles.Clear();
                                panel6.Controls.Clear();
                            }

                            TextLabel lb1 = new TextLabel();
                            lb1.Text = String.Format(Strings.LabelFormat, nameText);
                            lb1.SetLineAlignment(StringAlignment.Near);
                            lb1.AutoSize = true;
                            lb1.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb1.ForeColor = Color.Gray;
                            lb1.Name = "txtterrainName";
                            lb1.TextAlign = ContentAlignment.MiddleLeft;
                            lb1.SetVerticalAlignment(StringAlignment.Center);
                            lb1.Margin = new Padding(0, 2, 0, 0);

                            if (lb1.Height + 2 > rowHeight) rowHeight = lb1.Height + 2;
                            PillButton bt = new PillButton();
                            bt.Text = descriptionLoginTips;
                            bt.UseGradient = true;
                            bt.BackColorStartEx = Color.FromArgb(51, 51, 51);
                            bt.BackColorEndEx = Color.FromArgb(255, 58, 24);
                            bt.BackColorPress = Color.White;
                            bt.BackColorHover = Color.White;
                            bt.AlphaColorPress = Color.FromArgb(25, 255, 58, 24);
                            bt.AlphaColorHover = Color.FromArgb(194, 194, 194);
                            bt.AlphaColorSelected = Color.FromArgb(255, 58, 24);
                            bt.Font = new Font("Malgun Gothic", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel, Convert.ToByte(134));
                            bt.ForeColor = SystemColors.MenuHighlight;
                            bt.Size = GeometryMath.ScaleSize(new Size(75, 24));
                            bt.Name = "btnDeleteFoothold";
                            bt.TabIndex = 101;
                            bt.Tag = foothold;
                            toolTip.SetToolTip(bt, descriptionLoginTips);
                            // The pill button raises removeFootholdEvent, and the handler can read
                            // the foothold entry from the button's Tag. The icon button raises
                            // OnFootholdAnimationClick with the foothold Id as its Tag.
                            bt.Click += removeFootholdEvent;
                            bt.Margin = Padding.Empty;
                            if (bt.Height > rowHeight) rowHeight = bt.Height;

                            TextLabel lb2 = new TextLabel();
                            lb2.SetMaximum(false);
                            lb2.SetLineAlignment(StringAlignment.Near);
                            lb2.AutoSize = true;
                            lb2.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb2.ForeColor = Color.Gray;
                            lb2.Name = "btnDeleteFoothold";
                            lb2.TabIndex = 101;
                            lb2.Text = String.Format(Strings.ValueFormat, footholdName);
                            lb2.Tag = foothold;
                            lb2.TextAlign = ContentAlignment.MiddleLeft;
                            lb2.SetVerticalAlignment(StringAlignment.Center);
                            lb2.Margin = Padding.Empty;
                            
                            // The value label competes with its plain height here, unlike the name
                            // label, which adds 2.
                            if (lb2.Height > rowHeight) rowHeight = lb2.Height;

                            IconButton pb = new IconButton();
                            pb.BackgroundImageLayout = ImageLayout.Zoom;
                            pb.NormalImage = ImageResources3.GetBitmap393();
                            pb.PressedImage = ImageResources3.GetBitmap403();
                            pb.HoverImage = ImageResources3.GetBitmap413();
                            pb.FlatAppearance.BorderSize = 0;
                            pb.Margin = Padding.Empty;
                            pb.Size = GeometryMath.ScaleSize(new Size(20, 20));
                            pb.FlatStyle = FlatStyle.Flat;
                            pb.Tag = foothold.Id;
                            pb.Click += OnFootholdAnimationClick;
                            toolTip.SetToolTip(pb, Strings.AnimationTip);
                            if (rowHeight < pb.Height) rowHeight = pb.Height;
                            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
                            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            this.tableLayoutPanel1.Controls.Add(lb1, 0, this.tableLayoutPanel1.RowStyles.Count - 2);
                            this.tableLayoutPanel1.Controls.Add(bt, 2, this.tableLayoutPanel1.RowStyles.Count - 2);
                            this.tableLayoutPanel1.Controls.Add(lb2, 4, this.tableLayoutPanel1.RowStyles.Count - 2);
                            this.tableLayoutPanel1.Controls.Add(pb, 6, this.tableLayoutPanel1.RowStyles.Count - 2);
                        }
                        rowIndex += 1;
                    }

                    // The table is given two rows per foothold of the current scene, no matter how
                    // many row pairs older builds left behind.
                    tableLayoutPanel1.RowCount = saveFootholds.Count * 2;

                    int bodyTop = label1.Top + label1.Height + padding;
                    this.panel6.Width = this.panel5.Width - GeometryMath.ScaleValue(20);
                    // The foothold body is (rowHeight + padding) per foothold. The section adds
                    // the title block and 4 scaled pixels on top of that, then lastY moves past
                    // the section.
                    this.panel6.Height = (rowHeight + padding) * saveFootholds.Count;
                    this.panel5.Location = new Point(0, lastY);
                    this.panel5.Width = panelInformation.Width - colorWidth;
                    this.panel5.Height = panel6.Height + bodyTop + GeometryMath.ScaleValue(4);

                    this.panel6.Location = new Point(label1.Location.X + 6, bodyTop);
                    if (this.panel6.Controls.Count < 1)
                    {
                        this.panel6.Controls.Add(tableLayoutPanel1);
                    }

                    lastY = panel5.Height + lastY;
                }
                
                // All seven scene content collections are gathered before any layout. The scene
                // section is visible when at least one of them is non-empty.
                List<AnimationTypes.SettingEntry> scrollbackgrounds = new List<AnimationTypes.SettingEntry>();
                scene.GetScrollBackgrounds(ref scrollbackgrounds);
                
                List<AnimationTypes.SettingEntry> sceneObjectInfo = new List<AnimationTypes.SettingEntry>();
                scene.GetObjects(ref sceneObjectInfo);

                List<AnimationTypes.SettingEntry> scenePropInfo = new List<AnimationTypes.SettingEntry>();
                scene.GetProps(ref scenePropInfo);

                Dictionary<int, string> skybackgrounds = new Dictionary<int, string>();
                scene.GetSkyBackgrounds(ref skybackgrounds);

                List<AnimationTypes.SettingEntry> mobs = new List<AnimationTypes.SettingEntry>();
                scene.GetMobs(ref mobs);

                List<AnimationTypes.SettingEntry> claps = new List<AnimationTypes.SettingEntry>();
                scene.GetClaps(ref claps);

                List<AnimationTypes.SettingEntry> npcs = new List<AnimationTypes.SettingEntry>();
                scene.GetNpcs(ref npcs);
                
                bool sceneInfoVisible = scrollbackgrounds.Count > 0 || 
                                        sceneObjectInfo.Count > 0 || 
                                        scenePropInfo.Count > 0 || 
                                        skybackgrounds.Count > 0 || 
                                        mobs.Count > 0 || 
                                        claps.Count > 0 || 
                                        npcs.Count > 0;

                panel3.Visible = sceneInfoVisible;
                // flowLayoutPanel1 is shown only when the scene has no NPCs, whatever the other
                // groups contain.
                flowLayoutPanel1.Visible = npcs.Count == 0;
                
                if (sceneInfoVisible)
                {
                    bResult = true;
                    panel4.Visible = true;
                    panelBack.Visible = scrollbackgrounds.Count > 0;
                    // rowIndex here counts only sky background rows. columnReference is the number
                    // of table rows already used by earlier groups, so sky rows start after them.
                    // All groups share tableLayoutPanelScene.
                    int rowIndex = 0;

                    // These three running values go by ref through every createScrollGroupColumn
                    // call and the sky background loop. columnReference ends as the row count of
                    // the shared table, and columnButtonHeight becomes panel4's height.
                    int columnBodyHeight = 0;
                    int columnButtonHeight = 0;
                    int columnReference = 0;
                    List<AnimationTypes.SettingEntry> columnScrollbackgrounds = new List<AnimationTypes.SettingEntry>();
                    bool isScrollBlocked = false;
                    // With grouping on, an entry is kept when its GroupKey is empty or is the
                    // first entry seen with that key. For example, the keys A, A, "", B keep three
                    // entries: the first A, the empty one, and B. The flag passed on is true once
                    // at least one entry was kept.
                    if (scene.GroupScrollBackgrounds == true)
                    {
                        List<string> scrollAes = new List<string>();
                        foreach (AnimationTypes.SettingEntry fh in scrollbackgrounds)
                        {
                            if (String.IsNullOrEmpty(fh.GroupKey) || scrollAes.IndexOf(fh.GroupKey) == -1)
                            {
                                columnScrollbackgrounds.Add(fh);
                                scrollAes.Add(fh.GroupKey);
                                isScrollBlocked = true;
                            }
                        }
                    }
                    else
                    {
                        // Without grouping, the full list is used as is, and the flag stays false.
                        columnScrollbackgrounds = scrollbackgrounds;
                    }
                    // The scroll background group is added only when it has entries. The object
                    // and prop groups are passed on even when empty.
                    if (columnScrollbackgrounds.Count > 0)
                    {
                        createScrollGroupColumn(columnScrollbackgrounds,ref columnBodyHeight,padding,Strings.FormSceneInformation_C,new EventHandler(DeleteScrollButton_Click),ref columnButtonHeight, ref columnReference, isScrollBlocked);
                    }

                    createScrollGroupColumn(sceneObjectInfo, ref columnBodyHeight, padding, "Objects", new EventHandler(DeleteObjectButton_Click), ref columnButtonHeight, ref columnReference, false);
                    createScrollGroupColumn(scenePropInfo, ref columnBodyHeight, padding, "Props", new EventHandler(DeletePropsButton_Click), ref columnButtonHeight, ref columnReference, false);
                    #region Create backgrounds container for skybackgrounds
                    int rowHeight = 0;
                    foreach (KeyValuePair<int, string> skyback in skybackgrounds)
                    {
                        string labelName = "";
                        string buttonValue = "";
                        // Key 0 is the top background, and its button text depends on whether its
                        // value is the string "0". Every other key is labelled as a plain
                        // background with the same button text.
                        if (skyback.Key == 0)
                        {
                            labelName = "Top background: ";
                            buttonValue = skyback.Value == "0" ? Strings.FormSceneInformation_E : Strings.FormSceneInformation_D;
                        }
                        else
                        {
                            labelName = "Background: ";
                            buttonValue = Strings.FormSceneInformation_D;
                        }

                        // Sky rows sit after the earlier groups, at row 2*(rowIndex +
                        // columnReference). For example, with columnReference 5 the first sky
                        // entry uses row 10, and it can be reused only when the table already has
                        // 12 row styles.
                        if ((tableLayoutPanelScene.RowStyles.Count) >= 2 * (rowIndex + columnReference + 1))
                        {
                            TextLabel lb1 = tableLayoutPanelScene.GetControlFromPosition(0, 2 * (rowIndex + columnReference)) as TextLabel;
                            if (lb1 != null)
                            {
                                lb1.Text = String.Format(Strings.LabelFormat, labelName);
                                if (lb1.Height + 2 > rowHeight) rowHeight = lb1.Height + 2;
                            }

                            PillButton ptx = tableLayoutPanelScene.GetControlFromPosition(2, 2 * (rowIndex + columnReference)) as PillButton;
                            if (ptx != null)
                            {
                                ptx.Text = buttonValue;
                                // The button's Tag is the whole key/value pair, so
                                // OnSkyBackgroundClick can read both the background slot and its
                                // current value.
                                ptx.Tag = skyback;
                                if (ptx.Height > rowHeight) rowHeight = ptx.Height;
                            }
                        }
                        else
                        {
                            // On the first build of the scene table, its designer row styles and
                            // panel4's controls are cleared. The table is added into panel4 after
                            // all groups have been built.
                            if (tableLayoutPanelScene.Controls.Count < 1)
                            {
                                tableLayoutPanelScene.RowStyles.Clear();
                                panel4.Controls.Clear();
                            }
                            TextLabel lb1 = new TextLabel();
                            lb1.Text = String.Format(Strings.LabelFormat, labelName);
                            lb1.SetLineAlignment(StringAlignment.Near);
                            lb1.AutoSize = true;
                            lb1.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb1.ForeColor = Color.Gray;
                            lb1.Name = "txtterrainName";
                            lb1.TextAlign = ContentAlignment.MiddleLeft;
                            lb1.SetVerticalAlignment(StringAlignment.Center);
                            lb1.Margin = new Padding(0, 2, 0, 0);

                            if (lb1.Height + 2 > rowHeight) rowHeight = lb1.Height + 2;

                            PillButton ptx = new PillButton();
                            ptx.Text = buttonValue;
                            ptx.UseGradient = true;
                            ptx.BackColorStartEx = Color.FromArgb(51, 51, 51);
                            ptx.BackColorEndEx = Color.FromArgb(255, 58, 24);
                            ptx.BackColorPress = Color.White;
                            ptx.BackColorHover = Color.White;
                            ptx.AlphaColorPress = Color.FromArgb(25, 255, 58, 24);
                            ptx.AlphaColorHover = Color.FromArgb(194, 194, 194);
                            ptx.AlphaColorSelected = Color.FromArgb(255, 58, 24);
                            ptx.Font = new Font("Malgun Gothic", 12.0f, FontStyle.Regular, GraphicsUnit.Pixel, Convert.ToByte(134));
                            ptx.ForeColor = SystemColors.MenuHighlight;
                            ptx.Size = GeometryMath.ScaleSize(new Size(75, 24));
                            ptx.Name = "btnDeleteFoothold";
                            ptx.TabIndex = 101;
                            ptx.Tag = skyback;
                            toolTip.SetToolTip(ptx, buttonValue);
                            ptx.Click += OnSkyBackgroundClick;
                            ptx.Margin = Padding.Empty;
                            if (ptx.Height > rowHeight) rowHeight = ptx.Height;

                            tableLayoutPanelScene.RowStyles.Add(new RowStyle());
                            tableLayoutPanelScene.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            tableLayoutPanelScene.Controls.Add(lb1, 0, this.tableLayoutPanelScene.RowStyles.Count - 2);
                            tableLayoutPanelScene.Controls.Add(ptx, 2, this.tableLayoutPanelScene.RowStyles.Count - 2);
                            // columnBodyHeight grows only when a new sky row is created; reused
                            // rows leave it unchanged.
                            columnBodyHeight += rowHeight + padding;
                        }
                        rowIndex += 1;
                    }
                    #endregion

                    // The sky rows are added to the shared row offset and to the body height. Each
                    // row counts as the final rowHeight plus padding, so 2 rows with a 24 px
                    // tallest control and padding 3 add 54. With no sky entries, nothing is added.
                    columnReference += rowIndex;
                    columnButtonHeight += (rowHeight + padding) * rowIndex;
                    // Mobs, claps and NPCs follow the sky rows in the same table, in that order.
                    createScrollGroupColumn(mobs, ref columnBodyHeight, padding, Strings.MobsTitle, new EventHandler(DeleteMobButton_Click), ref columnButtonHeight, ref columnReference, false);
                    createScrollGroupColumn(claps, ref columnBodyHeight, padding, Strings.ClapsTitle, new EventHandler(DeleteClapButton_Click), ref columnButtonHeight, ref columnReference, false);
                    createScrollGroupColumn(npcs, ref columnBodyHeight, padding, Strings.NpcsTitle, new EventHandler(DeleteNpcButton_Click), ref columnButtonHeight, ref columnReference, false);

                    int columRightHeight = label2.Top + label2.Height + padding;
                    // The shared table gets two rows per entry across every group, taken from the
                    // final columnReference.
                    this.tableLayoutPanelScene.RowCount = 2 * columnReference;
                    panel4.Location = new Point(label2.Location.X + 6, columRightHeight);
                    panel4.Width = panel3.Width - GeometryMath.ScaleValue(20);
                    panel4.Height = columnButtonHeight;
                    this.panel4.Controls.Add(tableLayoutPanelScene);
                    panel3.Location = new Point(0, lastY);
                    panel3.Width = panelInformation.Width - colorWidth;
                    // The section height is the title block plus the accumulated body height, and
                    // lastY moves to the section's bottom.
                    panel3.Height = columRightHeight + columnButtonHeight;
                    lastY = panel3.Height + lastY;
                }

                // Smart texts come as a dictionary from entry to its current text. Position
                // markers, weather effects and teleport events are gathered here as well, for the
                // BGM tag section further down.
                Dictionary<AnimationTypes.SettingEntry, string> lssrltbl = new Dictionary<AnimationTypes.SettingEntry, string>();
                scene.GetSmartTexts(ref lssrltbl);
                
                List<AnimationTypes.SettingEntry> positionMarkers = new List<AnimationTypes.SettingEntry>();
                scene.GetPositionMarkers(ref positionMarkers);
                
                Dictionary<int, float> weatherEffects = new Dictionary<int, float>();
                scene.GetWeatherEffects(ref weatherEffects);

                List<AnimationTypes.SettingEntry> teleportEvents = new List<AnimationTypes.SettingEntry>();
                scene.GetTeleportEvents(ref teleportEvents);

                // The smart-text section is shown only when the dictionary has entries, even if
                // every entry later turns out to be a duplicate that is skipped.
                panelSMART.Visible = lssrltbl.Count > 0;

                if (lssrltbl.Count > 0)
                {
                    bResult = true;
                    panelBackgrounds.Visible = true;

                    // rowIndex is 1-based in this loop, so entry n is placed at table row 2*(n-1)
                    // and serves as the number in placeholder names.
                    int rowIndex = 1;
                    int rowHeight = 0;
                    List<string> automatedParameters = new List<string>();
                    int duplicateSmartTextCount = 0;
                    foreach(KeyValuePair<AnimationTypes.SettingEntry,string> edit in lssrltbl)
                    {
                        // Entries that repeat a non-empty ParameterKey already shown are skipped
                        // and counted. Entries with an empty key are never merged. For example,
                        // the keys P, P, "" and Q give three rows and a duplicate count of 1.
                        // Skipped entries do not advance rowIndex, so the rows stay contiguous.
                        if (edit.Key.ParameterKey != "" && automatedParameters.IndexOf(edit.Key.ParameterKey) != -1)
                        {
                            duplicateSmartTextCount++;
                            continue;
                        }else if(edit.Key.ParameterKey != ""){
                            automatedParameters.Add(edit.Key.ParameterKey);
                        }

                        string uname = edit.Key.Name;
                        if (edit.Key.Name == "")
                        {
                            // An unnamed entry is labelled with the smart-text prefix or the
                            // automation prefix, depending on its Kind, followed by its 1-based
                            // row number.
                            uname = (edit.Key.Kind == AnimationTypes.EntryKind.SceneSmartText ? Strings.SmartTextPrefix : Strings.AutomationPrefix) + rowIndex;
                        }
                        
                        // With the 1-based index, the entry needs 2*rowIndex row styles to already
                        // have controls.
                        if ((tableLayoutPanelBackgrounds.RowStyles.Count) >= 2 * (rowIndex))
                        {
                            TextLabel lb1 = tableLayoutPanelBackgrounds.GetControlFromPosition(0, 2 * (rowIndex - 1)) as TextLabel;
                            if (lb1 != null)
                            {
                                lb1.Text = String.Format(Strings.LabelFormat, uname);
                                // The label and the editor both carry the entry in their Tag, so
                                // the label click and the value-change handler can find the entry
                                // they belong to.
                                lb1.Tag = edit.Key;
                                if (lb1.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb1.Height + GeometryMath.ScaleValue(2);
                            }

                            NumericEditor bt = tableLayoutPanelBackgrounds.GetControlFromPosition(2, 2 * (rowIndex - 1)) as NumericEditor;
                            if (bt != null)
                            {
                                bt.Tag = edit.Key;
                                bt.Text = edit.Value;
                                if (bt.Height > rowHeight) rowHeight = bt.Height;
                            }
                        }
                        else
                        {
                            if (tableLayoutPanelBackgrounds.Controls.Count < 1)
                            {
                                tableLayoutPanelBackgrounds.RowStyles.Clear();
                                panelBackgrounds.Controls.Clear();
                            }
                            TextLabel lb1 = new TextLabel();
                            lb1.Text = String.Format(Strings.LabelFormat, uname);
                            lb1.SetLineAlignment(StringAlignment.Near);
                            lb1.AutoSize = true;
                            lb1.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb1.ForeColor = Color.Gray;
                            lb1.Name = "txtterrainName";
                            lb1.TextAlign = ContentAlignment.MiddleLeft;
                            lb1.Margin = new Padding(0, GeometryMath.ScaleValue(2), 0, 0);
                            lb1.SetVerticalAlignment(StringAlignment.Center);
                            lb1.Tag = edit.Key;
                            lb1.Cursor = Cursors.Hand;
                            lb1.MouseHover += OnLinkLabelMouseHover;
                            lb1.MouseLeave += OnLinkLabelMouseLeave;
                            lb1.Click += OnEntryLabelClick;
                            if (lb1.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb1.Height + GeometryMath.ScaleValue(2);

                            // New smart-text editors get a 1 to 99 range, a text value type and a
                            // single line. They do not accept Enter, and OnSmartTextChanged is
                            // their value handler.
                            NumericEditor bt = new NumericEditor();
                            bt.LeadingImage = null;
                            bt.CornerAlignment = NumericEditor.EditorAlignment.None;
                            bt.PaddingPlus = 2;
                            bt.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            bt.TextColor = Color.FromArgb(40, 40, 40);
                            bt.AcceptsEnter = false;
                            bt.SetAutoNavigation(true);
                            bt.ImeMode = ImeMode.Disable;
                            bt.DecimalPlaces = 1f;
                            bt.ValueType = Shapes2.SurfaceStyle.Text;
                            bt.Margin = new Padding(0);
                            bt.Maximum = 99d;
                            bt.SetMaxLength(32767);
                            bt.Minimum = 1d;
                            bt.MinimumSize = new System.Drawing.Size(0, 18);
                            bt.IsMultiline = false;
                            bt.SetPatternVisible(true);
                            bt.Name = "btnSmartText0";
                            bt.TabIndex = 101;
                            bt.Tag = edit.Key;
                            bt.Text = edit.Value;
                            bt.SetTextAlign(HorizontalAlignment.Left);
                            bt.Size = GeometryMath.ScaleSize(new Size(160, 20));
                            bt.AddValueChangedHandler(new EventHandler(OnSmartTextChanged));
                            if (bt.Height > rowHeight) rowHeight = bt.Height;

                            this.tableLayoutPanelBackgrounds.RowStyles.Add(new RowStyle());
                            this.tableLayoutPanelBackgrounds.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            this.tableLayoutPanelBackgrounds.Controls.Add(lb1, 0, this.tableLayoutPanelBackgrounds.RowStyles.Count - 2);
                            this.tableLayoutPanelBackgrounds.Controls.Add(bt, 2, this.tableLayoutPanelBackgrounds.RowStyles.Count - 2);
                        }
                        rowIndex += 1;
                    }

                    // RowCount uses the full dictionary size, duplicates included, while the body
                    // height below counts only the rows actually shown.
                    tableLayoutPanelBackgrounds.RowCount = lssrltbl.Count * 2;

                    int columRightHeight = this.label9.Top + this.label9.Height + padding;
                    panelBackgrounds.Width = panelSMART.Width - GeometryMath.ScaleValue(20);
                    // The height leaves out the skipped duplicates. For example, 4 entries with 1
                    // duplicate, a 22 px tallest control and padding 3 give 3 × 25 = 75 px.
                    panelBackgrounds.Height = (rowHeight + padding) * (lssrltbl.Count - duplicateSmartTextCount);
                    panelSMART.Location = new Point(0, lastY);
                    panelSMART.Width = panelInformation.Width - colorWidth;
                    panelSMART.Height = panelBackgrounds.Height + columRightHeight;
                    panelBackgrounds.Location = new Point(label9.Location.X + 6, columRightHeight);
                    if (this.panelBackgrounds.Controls.Count < 1)
                    {
                        this.panelBackgrounds.Controls.Add(tableLayoutPanelBackgrounds);
                    }
                    lastY = panelSMART.Height + lastY;
                }

                // The BGM tag section is shown when any of position markers, weather effects or
                // teleport events is non-empty. All three share tableLayoutPanelBGMTags, in that
                // order.
                bool tagsVisible = positionMarkers.Count > 0 || weatherEffects.Count > 0 || teleportEvents.Count > 0;
                panelAdditionalBGMTags.Visible = tagsVisible;
                if (tagsVisible)
                {
                    bResult = true;
                    // The measured height of the sub-title sets the height of new editors. For
                    // example, a 15 px text height plus 0.8 × colorRowheight (8 gives 6.4)
                    // truncates to 21 before it is scaled.
                    SizeF subTitleSize = label3.CreateGraphics().MeasureString("BGM Tag Configurations", label3.Font);
                    panelTagAdicionais.Visible = true;
                    // If the marker or weather count differs from the last build, every tag
                    // control is disposed and the row styles are cleared, so all rows below are
                    // created fresh. The controls are copied to a list first because disposing a
                    // control removes it from the collection being enumerated.
                    if (positionMarkers.Count != lastBGMPositionMarkerCount || weatherEffects.Count != lastBGMWeatherCount)
                    {
                        foreach (Control oldTagControl in tableLayoutPanelBGMTags.Controls.Cast<Control>().ToList())
                        {
                            oldTagControl.Dispose();
                        }
                        tableLayoutPanelBGMTags.RowStyles.Clear();
                        lastBGMPositionMarkerCount = positionMarkers.Count;
                        lastBGMWeatherCount = weatherEffects.Count;
                    }

                    // labelY starts at half of colorRowheight and advances by rowHeight + padding
                    // + colorRowheight for every row. It is read only when a new teleport label is
                    // positioned.
                    int labelY = (int)(colorRowheight / 2f);
                    int rowIndex = 0;
                    int rowHeight = 0;
                    int tagsHeight = 0;
                    foreach (AnimationTypes.SettingEntry bgm in positionMarkers) 
                    {
                        string uname = bgm.Name;
                        if (bgm.Name == "")
                        {
                            uname = "BGM" + (rowIndex + 1).ToString();
                        }

                        // On reuse, the editor's range and text are reset from the setting's type.
                        // A FloatSetting gets 1 up to its own Maximum, an IntegerSetting gets 1 to
                        // 9999, and a CountSetting gets 1 to 9999999. A setting of any other type
                        // leaves the editor untouched.
                        if ((tableLayoutPanelBGMTags.RowStyles.Count) >= 2 * (rowIndex + 1))
                        {
                            TextLabel lb = tableLayoutPanelBGMTags.GetControlFromPosition(0, 2 * rowIndex) as TextLabel;
                            if (lb != null)
                            {
                                lb.Text = String.Format(Strings.LabelFormat, uname);
                                if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);
                                lb.Tag = bgm;
                            }

                            NumericEditor txt = tableLayoutPanelBGMTags.GetControlFromPosition(2, 2 * rowIndex) as NumericEditor;
                            if (txt != null)
                            {
                                if (txt.Height > rowHeight) rowHeight = txt.Height;
                                if (bgm.Settings is AnimationTypes.FloatSetting)
                                {
                                    txt.Tag = bgm;
                                    txt.Minimum = 1d;
                                    txt.Maximum = ((AnimationTypes.FloatSetting)bgm.Settings).Maximum;
                                    txt.Text = ((AnimationTypes.FloatSetting)bgm.Settings).Value.ToString();
                                }
                                else if (bgm.Settings is AnimationTypes.IntegerSetting)
                                {
                                    txt.Tag = bgm;
                                    txt.Minimum = 1d;
                                    txt.Maximum = 9999d;
                                    txt.Text = ((AnimationTypes.IntegerSetting)bgm.Settings).Value.ToString();
                                }
                                else if (bgm.Settings is AnimationTypes.CountSetting)
                                {
                                    txt.Tag = bgm;
                                    txt.Minimum = 1d;
                                    txt.Maximum = 9999999d;
                                    txt.Text = ((AnimationTypes.CountSetting)bgm.Settings).Value.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (tableLayoutPanelBGMTags.Controls.Count < 1)
                            {
                                tableLayoutPanelBGMTags.RowStyles.Clear();
                                panelTagAdicionais.Controls.Clear();
                            }
                            TextLabel lb = new TextLabel();
                            lb.Text = String.Format(Strings.LabelFormat, uname);
                            lb.SetLineAlignment(StringAlignment.Near);
                            lb.AutoSize = true;
                            lb.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb.ForeColor = Color.Gray;
                            lb.Name = "txtterrainName";
                            lb.TextAlign = ContentAlignment.MiddleLeft;
                            lb.SetVerticalAlignment(StringAlignment.Near);
                            lb.Margin = new Padding(0, GeometryMath.ScaleValue(2), 0, 0);
                            if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);
                            lb.Tag = bgm;
                            lb.Cursor = Cursors.Hand;
                            lb.MouseHover += OnLinkLabelMouseHover;
                            lb.MouseLeave += OnLinkLabelMouseLeave;
                            lb.Click += OnEntryLabelClick;

                            // New marker editors start with an integer type and a range from 0 to
                            // int.MaxValue. The type-specific branch below then narrows the range
                            // and fills Tag and Text. If the setting matches none of the three
                            // types, those defaults stay and the editor gets no Tag.
                            NumericEditor txt = new NumericEditor();
                            txt.BackColor = System.Drawing.Color.Silver;
                            txt.LeadingImage = null;
                            txt.CornerAlignment = NumericEditor.EditorAlignment.LeftTop;
                            txt.PaddingPlus = 2;
                            txt.AcceptsEnter = true;
                            txt.SetAutoNavigation(true);
                            txt.DecimalPlaces = 1f;
                            txt.ValueType = Shapes2.SurfaceStyle.Integer;
                            txt.Margin = new Padding(GeometryMath.ScaleValue(1));
                            txt.Maximum = 2147483647d;
                            txt.SetMaxLength(32767);
                            txt.Minimum = 0d;
                            txt.MinimumSize = new System.Drawing.Size(0, 18);
                            txt.IsMultiline = false;
                            txt.SetPatternVisible(true);
                            txt.Name = "txtMagicNumber";
                            txt.PlaceHoldText = "";
                            txt.TabIndex = 95;
                            txt.SetTextAlign(HorizontalAlignment.Left);
                            txt.Size = GeometryMath.ScaleSize(new Size(150, (int)(subTitleSize.Height + colorRowheight * 0.8)));
                            if (txt.Height > rowHeight) rowHeight = txt.Height;
                            txt.AddValueChangedHandler(new EventHandler(OnSettingValueChanged));
                            if (bgm.Settings is AnimationTypes.FloatSetting)
                            {
                                txt.Tag = bgm;
                                txt.Minimum = 1d;
                                txt.Maximum = ((AnimationTypes.FloatSetting)bgm.Settings).Maximum;
                                txt.Text = ((AnimationTypes.FloatSetting)bgm.Settings).Value.ToString();
                            }
                            else if (bgm.Settings is AnimationTypes.IntegerSetting)
                            {
                                txt.Tag = bgm;
                                txt.Minimum = 1d;
                                txt.Maximum = 9999d;
                                txt.Text = ((AnimationTypes.IntegerSetting)bgm.Settings).Value.ToString();
                            }
                            else if (bgm.Settings is AnimationTypes.CountSetting)
                            {
                                txt.Tag = bgm;
                                txt.Minimum = 1d;
                                txt.Maximum = 9999d;
                                txt.Text = ((AnimationTypes.CountSetting)bgm.Settings).Value.ToString();
                            }
                            this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle());
                            this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            this.tableLayoutPanelBGMTags.Controls.Add(lb, 0, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                            this.tableLayoutPanelBGMTags.Controls.Add(txt, 2, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                        }

                        rowIndex += 1;
                        // tagsHeight adds the current running rowHeight after each row. Because
                        // rowHeight only grows, a later row never adds less than an earlier one.
                        // For example, rows with a running height of 20, then 22, then 22 and
                        // padding 3 sum to 73.
                        tagsHeight += rowHeight + padding;
                        labelY += rowHeight + padding + colorRowheight;
                    }

                    foreach (KeyValuePair<int, float> weather in weatherEffects)
                    {
                        string uname = "BGM";
                        // Weather keys 0, 1 and 2 get fixed names, and any other key is labelled
                        // Unknown. The initial "BGM" is always replaced.
                        if (weather.Key == 0)
                        {
                            uname = "Light Weather";
                        }
                        else if (weather.Key == 1)
                        {
                            uname = "Snow";
                        }
                        else if (weather.Key == 2)
                        {
                            uname = "Rain";
                        }
                        else
                        {
                            uname = "Unknown";
                        }

                        if ((tableLayoutPanelBGMTags.RowStyles.Count) >= 2 * (rowIndex + 1))
                        {
                            TextLabel lb = tableLayoutPanelBGMTags.GetControlFromPosition(0, 2 * rowIndex) as TextLabel;
                            if (lb != null)
                            {
                                lb.Text = String.Format(Strings.LabelFormat, uname);
                                if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);
                            }
                            NumericEditor txt = tableLayoutPanelBGMTags.GetControlFromPosition(2, 2 * rowIndex) as NumericEditor;
                            if (txt != null)
                            {
                                txt.Tag = weather.Key;
                                // Keys 0 and 1 are integers from 1 to 99, and every other key is a
                                // float from -9999 to 9999. The editor's Tag is the int key rather
                                // than an entry.
                                txt.ValueType = weather.Key == 0 || weather.Key == 1 ? Shapes2.SurfaceStyle.Integer : Shapes2.SurfaceStyle.Float;
                                txt.Minimum = weather.Key == 0 || weather.Key == 1 ? 1 : -9999;
                                txt.Maximum = weather.Key == 0 || weather.Key == 1 ? 99 : 9999;
                                txt.Text = weather.Value.ToString();

                                if (txt.Height > rowHeight) rowHeight = txt.Height;
                            }
                        }
                        else
                        {
                            if (tableLayoutPanelBGMTags.Controls.Count < 1)
                            {
                                tableLayoutPanelBGMTags.RowStyles.Clear();
                                panelTagAdicionais.Controls.Clear();
                            }
                            TextLabel lb = new TextLabel();
                            lb.Text = String.Format(Strings.LabelFormat, uname);
                            lb.SetLineAlignment(StringAlignment.Near);
                            lb.AutoSize = true;
                            lb.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                            lb.ForeColor = Color.Gray;
                            lb.Name = "txtterrainName";
                            lb.TextAlign = ContentAlignment.MiddleLeft;
                            lb.SetVerticalAlignment(StringAlignment.Near);
                            lb.Margin = new Padding(0, GeometryMath.ScaleValue(2), 0, 0);

                            if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);
                            NumericEditor txt = new NumericEditor();
                            txt.BackColor = System.Drawing.Color.Silver;
                            txt.LeadingImage = null;
                            txt.CornerAlignment = NumericEditor.EditorAlignment.LeftTop;
                            txt.PaddingPlus = 2;
                            txt.AcceptsEnter = true;
                            txt.SetAutoNavigation(true);
                            txt.DecimalPlaces = 1f;
                            // The wide 0 to int.MaxValue defaults set here are replaced a few
                            // lines later by the key-based range.
                            txt.ValueType = weather.Key == 0 || weather.Key == 1 ? Shapes2.SurfaceStyle.Integer : Shapes2.SurfaceStyle.Float;
                            txt.Margin = new Padding(1);
                            txt.Maximum = 2147483647d;
                            txt.SetMaxLength(32767);
                            txt.Minimum = 0d;
                            txt.MinimumSize = new System.Drawing.Size(0, 18);
                            txt.IsMultiline = false;
                            txt.SetPatternVisible(true);
                            txt.Name = "txtMagicNumber";
                            txt.PlaceHoldText = "";
                            txt.TabIndex = 95;
                            txt.SetTextAlign(HorizontalAlignment.Left);
                            txt.Size = GeometryMath.ScaleSize(new Size(150, (int)(subTitleSize.Height + colorRowheight * 0.8)));
                            txt.AddValueChangedHandler(new EventHandler(OnWeatherValueChanged));
                            txt.Tag = weather.Key;
                            txt.Minimum = weather.Key == 0 || weather.Key == 1 ? 1 : -9999;
                            txt.Maximum = weather.Key == 0 || weather.Key == 1 ? 99 : 9999;
                            txt.Text = weather.Value.ToString();
                            if (txt.Height > rowHeight) rowHeight = txt.Height;

                            this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle());
                            this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                            this.tableLayoutPanelBGMTags.Controls.Add(lb, 0, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                            this.tableLayoutPanelBGMTags.Controls.Add(txt, 2, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                        }
                        rowIndex += 1;
                        tagsHeight += rowHeight + padding;
                        labelY += rowHeight + padding + colorRowheight;
                    }

                    // Only teleport events with a SliderSetting are shown, and only the first
                    // event per Channel. Rows are numbered from 1 by counter over the shown rows
                    // only, so the channels X, X, Y give TeleportEvents: 1 and TeleportEvents: 2.
                    List<string> canalNames = new List<string>();
                    int counter = 1;
                    foreach (AnimationTypes.SettingEntry teleport in teleportEvents)
                    {
                        if (teleport.Settings is AnimationTypes.SliderSetting)
                        {
                            AnimationTypes.SliderSetting canalSettings = (AnimationTypes.SliderSetting)teleport.Settings;
                            if (canalNames.IndexOf(canalSettings.Channel) == -1)
                            {
                                canalNames.Add(canalSettings.Channel);
                                string uname = "TeleportEvents: ";
                                uname += counter++;
                                // This is the same reuse test as the other tag loops, written with
                                // the operands swapped: entry rowIndex exists once there are
                                // 2*(rowIndex+1) row styles.
                                if (2 * (rowIndex + 1) <= tableLayoutPanelBGMTags.RowStyles.Count)
                                {
                                    TextLabel lb = tableLayoutPanelBGMTags.GetControlFromPosition(0, 2 * rowIndex) as TextLabel;
                                    if (lb != null)
                                    {
                                        lb.Text = String.Format(Strings.LabelFormat, uname);
                                        lb.Tag = teleport;
                                        if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);
                                    }
                                    NumericEditor txt = tableLayoutPanelBGMTags.GetControlFromPosition(2, 2 * rowIndex) as NumericEditor;
                                    if (txt != null)
                                    {
                                        if (txt.Height > rowHeight) rowHeight = txt.Height;

                                        if (teleport.Settings is AnimationTypes.SliderSetting)
                                        {
                                            txt.Tag = teleport;
                                            txt.Minimum = ((AnimationTypes.SliderSetting)teleport.Settings).Minimum;
                                            txt.Maximum = ((AnimationTypes.SliderSetting)teleport.Settings).Maximum;
                                            txt.Text = ((AnimationTypes.SliderSetting)teleport.Settings).Value.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    if (tableLayoutPanelBGMTags.Controls.Count < 1)
                                    {
                                        tableLayoutPanelBGMTags.RowStyles.Clear();
                                        panelTagAdicionais.Controls.Clear();
                                    }
                                    TextLabel lb = new TextLabel();
                                    lb.Text = String.Format(Strings.LabelFormat, uname);
                                    lb.SetLineAlignment(StringAlignment.Near);
                                    lb.AutoSize = true;
                                    lb.Font = new Font("Malgun Gothic", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(134));
                                    lb.ForeColor = Color.Gray;
                                    lb.Name = "txtterrainName";
                                    lb.TextAlign = ContentAlignment.MiddleLeft;
                                    lb.SetVerticalAlignment(StringAlignment.Near);
                                    // The label's location is offset upward by half of
                                    // colorRowheight from labelY. For the first row overall,
                                    // labelY is 4 at an unscaled colorRowheight of 8, so the
                                    // offset gives 0.
                                    lb.Location = new Point(0, (int)(labelY - colorRowheight / 2f));
                                    lb.Margin = new Padding(0, GeometryMath.ScaleValue(2), 0, 0);
                                    lb.Tag = teleport;
                                    lb.Cursor = Cursors.Hand;
                                    lb.MouseHover += OnLinkLabelMouseHover;
                                    lb.MouseLeave += OnLinkLabelMouseLeave;
                                    lb.Click += OnEntryLabelClick;
                                    if (lb.Height + GeometryMath.ScaleValue(2) > rowHeight) rowHeight = lb.Height + GeometryMath.ScaleValue(2);

                                    NumericEditor txt = new NumericEditor();
                                    txt.BackColor = System.Drawing.Color.Silver;
                                    txt.LeadingImage = null;
                                    txt.CornerAlignment = NumericEditor.EditorAlignment.LeftTop;
                                    txt.PaddingPlus = 2;
                                    txt.AcceptsEnter = true;
                                    txt.SetAutoNavigation(true);
                                    txt.DecimalPlaces = 1f;
                                    txt.ValueType = Shapes2.SurfaceStyle.Integer;
                                    txt.Margin = new Padding(1);
                                    txt.Maximum = 2147483647d;
                                    txt.SetMaxLength(32767);
                                    txt.Minimum = 0d;
                                    txt.MinimumSize = new System.Drawing.Size(0, 18);
                                    txt.IsMultiline = false;
                                    txt.SetPatternVisible(true);
                                    txt.Name = "txtMagicNumber";
                                    txt.PlaceHoldText = "";
                                    txt.TabIndex = 95;
                                    txt.SetTextAlign(HorizontalAlignment.Left);
                                    txt.Size = GeometryMath.ScaleSize(new Size(150, (int)(subTitleSize.Height + colorRowheight * 0.8)));
                                    if (txt.Height > rowHeight) rowHeight = txt.Height;
                                    txt.AddValueChangedHandler(new EventHandler(OnSettingValueChanged));

                                    // Slider editors take their range and value from the setting
                                    // itself, replacing the integer 0 to int.MaxValue defaults set
                                    // above.
                                    if (teleport.Settings is AnimationTypes.SliderSetting)
                                    {
                                        txt.Tag = teleport;
                                        txt.Minimum = ((AnimationTypes.SliderSetting)teleport.Settings).Minimum;
                                        txt.Maximum = ((AnimationTypes.SliderSetting)teleport.Settings).Maximum;
                                        txt.Text = ((AnimationTypes.SliderSetting)teleport.Settings).Value.ToString();
                                    }

                                    this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle());
                                    this.tableLayoutPanelBGMTags.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, padding));
                                    this.tableLayoutPanelBGMTags.Controls.Add(lb, 0, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                                    this.tableLayoutPanelBGMTags.Controls.Add(txt, 2, this.tableLayoutPanelBGMTags.RowStyles.Count - 2);
                                }
                                rowIndex += 1;
                                tagsHeight += rowHeight + padding;
                                labelY += rowHeight + padding + colorRowheight;
                            }
                        }
                    }
                    // The table's row count comes from rowIndex, which counts markers, weather
                    // entries and unique teleport channels, two rows each.
                    this.tableLayoutPanelBGMTags.RowCount = rowIndex * 2;

                    int columRightHeight = label3.Top + label3.Height + padding;
                    panelAdditionalBGMTags.Location = new Point(0, lastY);
                    panelAdditionalBGMTags.Width = panelInformation.Width - colorWidth;
                    // The section height is the tag rows' accumulated height plus the title block.
                    // The body panel inside it gets exactly tagsHeight.
                    panelAdditionalBGMTags.Height = tagsHeight + columRightHeight;
                    panelTagAdicionais.Location = new Point(label3.Location.X + GeometryMath.ScaleValue(6), columRightHeight);
                    panelTagAdicionais.Width = panelAdditionalBGMTags.Width - GeometryMath.ScaleValue(20);
                    panelTagAdicionais.Height = tagsHeight;
                    if (this.panelTagAdicionais.Controls.Count < 1)
                    {
                        this.panelTagAdicionais.Controls.Add(tableLayoutPanelBGMTags);
                    }
                    lastY = panelAdditionalBGMTags.Height + lastY;
                }

                // Every panel suspended at the start is resumed, with the outer information panel
                // last, after all section sizes and positions are final.
                panelTerrain.ResumeLayout();
                panelTerrainColor.ResumeLayout();
                panel3.ResumeLayout();
                panel4.ResumeLayout();
                panelSMART.ResumeLayout();
                panelBackgrounds.ResumeLayout();
                panelAdditionalBGMTags.ResumeLayout();
                panelTagAdicionais.ResumeLayout();
                this.panelInformation.ResumeLayout();
                bool bResultado = false;
                // When no section had content, the panel falls back to the empty-state sizing
                // without switching tabs. The method then reports true.
                if (!bResult)
                {
                    this.panelInformation.AutoScroll = false;
                    this.panelInformation.VerticalScroll.Visible = false;
                    SetForeground(this.panelInformation.Height);
                    this.panelInformation.SetBounds(0, 0, this.panelInformation.Width, this.panelInformation.Height);
                    this.panelInformation.Invalidate();
                    bResultado = true;
                }
                else
                {
                    // Content taller than the panel widens it by the same scaled 22 px that every
                    // section left free. The vertical scrollbar is shown and the horizontal one is
                    // hidden.
                    if (lastY > this.panelInformation.Height)
                    {
                        this.panelInformation.Width += GeometryMath.ScaleValue(22);
                        this.panelInformation.VerticalScroll.Visible = true;
                        this.panelInformation.HorizontalScroll.Visible = false;
                    }
                    SetForeground(lastY);

                    // False is reported only when the stacked content overflows the panel and
                    // panelAvailableInformationType is hidden; every other case reports true.
                    if (lastY > this.panelInformation.Height && !panelAvailableInformationType.Visible)
                    {
                        bResultado = false;
                    }
                    else
                    {
                        bResultado = true;
                    }
                }
                // The tab switch to index 0 runs in its own try. An exception there is swallowed,
                // so the build still clears isBuilding and returns the computed result.
                try
                {
                    if (tabControlInformationType.SelectedIndex != 0)
                    {
                        tabControlInformationType.SetSelectedIndex(0);
                    }
                }
                catch { }
                isBuilding = false;
                return bResultado;
            }
            catch (SystemException)
            {
                isBuilding = false;
                return true;
            }
        }
    }
}
