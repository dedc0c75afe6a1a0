/*
 * Builds and fills the rows of the form's table layout that list shape entries, and handles the
 * events raised by the controls in those rows. BuildRows gives each entry a pair of table rows, a
 * content row holding a title label, a RoundedButton and a shape label in columns 0, 2 and 4, and
 * a fixed spacing row. It reuses controls already in the table when the row pair exists and
 * creates new ones otherwise. The handlers read the ShapeEntry, Shape or index stored in the
 * sender's Tag, call the SlideAnimator singleton on currentDocument, then usually call
 * SaveAndRefresh and RefreshView. The isBusy flag makes three value handlers ignore events raised
 * while a change is being applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SlideAnimation;
using Microsoft.Office.Interop.PowerPoint;

namespace App.Presentation
{
    internal partial class MainForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// Lays out one list of entries starting at table row pair rowIndex, and uses the ref
        /// parameters to hand the next call where to continue. Entry number count of this call uses
        /// content row 2*(count+rowIndex) and the spacing row after it. top, totalHeight and
        /// rowIndex are updated so several calls can stack lists one after another.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildRows(List<SlideAnimator.ShapeEntry> entries, ref int top, int spacing, string defaultTitle, EventHandler buttonClick, ref int totalHeight, ref int rowIndex, bool markTitle = false)
        {
            // rowHeight is never reset inside the loop, so it is a running maximum over all rows
            // built so far, not the height of the current row alone.
            int rowHeight = 0;
            int count = 0;
            foreach (var entry in entries)
            {
                // Reuse only when this entry's row pair already exists, for example rowIndex 2 and
                // count 1 need RowStyles.Count of at least 8, so rows 6 and 7 exist and the
                // controls in row 6 are refilled.
                if (2 * (count + rowIndex + 1) <= layoutTable.RowStyles.Count)
                {
                    // The as-cast gives null when the cell is empty or holds another control type,
                    // and that cell is then skipped.
                    var titleLabel = layoutTable.GetControlFromPosition(0, 2 * (count + rowIndex)) as Labels.DefaultLabel;
                    if (titleLabel != null)
                    {
                        var title = entry.Title;
                        // An empty title becomes defaultTitle plus the 1-based position within
                        // this call, not within the whole table: with defaultTitle "Item", the
                        // third entry gets "Item3".
                        if (entry.Title == "")
                        {
                            title = defaultTitle + (count + 1).ToString();
                        }
                        // markTitle appends the same resource suffix to every title in this call.
                        if (markTitle)
                        {
                            title += Resources3.StringTable.GetString2(154292);
                        }
                        titleLabel.Text = string.Format(Resources3.StringTable.GetString2(154302), title);
                        // The title counts with 2 extra DPI-scaled pixels, matching the top margin
                        // that newly created title labels receive.
                        if (titleLabel.Height + global::Layout.GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                        {
                            rowHeight = titleLabel.Height + global::Layout.GeometryHelper.ScaleIntToDpi(2);
                        }
                    }
                    var actionButton = layoutTable.GetControlFromPosition(2, 2 * (count + rowIndex)) as App.Controls.RoundedButton;
                    if (actionButton != null)
                    {
                        // Only the Tag is swapped, so the button keeps the Click handler it got
                        // when it was created, and that handler now receives this entry.
                        actionButton.Tag = entry;
                        if (actionButton.Height > rowHeight)
                        {
                            rowHeight = actionButton.Height;
                        }
                    }
                    var shapeLabel = layoutTable.GetControlFromPosition(4, 2 * (count + rowIndex)) as Labels.DefaultLabel;
                    if (shapeLabel != null)
                    {
                        // Only the text and Tag of a reused shape label are refreshed; its colour
                        // and event handlers stay as they were set when it was created.
                        shapeLabel.Text = PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(entry.PowerPointShape);
                        shapeLabel.Tag = entry;
                        if (shapeLabel.Height > rowHeight)
                        {
                            rowHeight = shapeLabel.Height;
                        }
                    }
                }
                else
                {
                    // When the table holds no controls, leftover row styles are cleared so the
                    // rows added below start again at index 0.
                    if (layoutTable.Controls.Count < 1)
                    {
                        layoutTable.RowStyles.Clear();
                        contentPanel.Controls.Clear();
                    }
                    var newTitle = entry.Title;
                    if (entry.Title == "")
                    {
                        newTitle = defaultTitle + (count + 1).ToString();
                    }
                    if (markTitle)
                    {
                        newTitle += Resources3.StringTable.GetString2(154292);
                    }
                    // New title label, placed at the current top; the table layout assigns its
                    // final cell below.
                    Labels.DefaultLabel newTitleLabel = new Labels.DefaultLabel
                    {
                        Text = string.Format(Resources3.StringTable.GetString2(154302), newTitle),
                        Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        ForeColor = System.Drawing.Color.Gray,
                        Name = Resources3.StringTable.GetString2(358876),
                        TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                        Margin = new System.Windows.Forms.Padding(0, global::Layout.GeometryHelper.ScaleIntToDpi(2), 0, 0),
                        Location = new System.Drawing.Point(0, top)
                    };
                    if (newTitleLabel.Height + global::Layout.GeometryHelper.ScaleIntToDpi(2) > rowHeight)
                    {
                        rowHeight = newTitleLabel.Height + global::Layout.GeometryHelper.ScaleIntToDpi(2);
                    }
                    global::Layout.GeometryHelper.MeasureTextSize(newTitleLabel.Text, newTitleLabel.Font);
                    // The entry is stored in the button's Tag so the shared buttonClick handler
                    // can tell which entry was clicked; OnBrowseFileClick, for example, reads a
                    // ShapeEntry back from a RoundedButton Tag.
                    var newButton = new App.Controls.RoundedButton
                    {
                        Text = Resources3.StringTable.GetString2(153622),
                        ShowBorder = true,
                        TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51))))),
                        HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24))))),
                        FillColor = System.Drawing.Color.White,
                        HoverColor = System.Drawing.Color.White,
                        PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24))))),
                        BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(194)))), ((int)(((byte)(194))))),
                        HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(58)))), ((int)(((byte)(24))))),
                        Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        ForeColor = System.Drawing.SystemColors.MenuHighlight,
                        Size = global::Layout.GeometryHelper.ScaleSizeToDpi(new System.Drawing.Size(60, 20)),
                        Name = Resources3.StringTable.GetString2(142652),
                        TabIndex = 101,
                        Tag = entry,
                        Margin = System.Windows.Forms.Padding.Empty,
                    };
                    HelpToolTip.SetToolTip(newButton, Resources3.StringTable.GetString2(153622));
                    // The caller chooses what the button does; BuildRows only wires the handler it
                    // was given.
                    newButton.Click += buttonClick;
                    if (newButton.Height > rowHeight)
                    {
                        rowHeight = newButton.Height;
                    }
                    // The shape label starts reddish when ContainsShape reports the shape, gray
                    // otherwise; the reddish value is the same one OnLinkMouseLeave restores for a
                    // label tagged with a Shape.
                    var newShapeLabel = new Labels.DefaultLabel
                    {
                        Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        ForeColor = PowerPointTools2.PowerPointHelpers.ContainsShape(entry.PowerPointShape) ? System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(68)))), ((int)(((byte)(47))))) : System.Drawing.Color.Gray,
                        Location = new System.Drawing.Point(newButton.Width + newButton.Location.X + 10, newTitleLabel.Location.Y),
                        Name = Resources3.StringTable.GetString2(142652),
                        TabIndex = 101,
                        Text = string.Format(Resources3.StringTable.GetString2(57112), PowerPointTools2.PowerPointHelpers.GetShapeDisplayName(entry.PowerPointShape)),
                        Tag = entry,
                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                        Cursor = System.Windows.Forms.Cursors.Hand,
                        Margin = System.Windows.Forms.Padding.Empty
                    };
                    HelpToolTip.SetToolTip(newShapeLabel, Resources3.StringTable.GetString2(359194));
                    // Hover and leave swap the label colour, and a click goes to OnItemClick,
                    // which reads the ShapeEntry stored in this label's Tag.
                    newShapeLabel.MouseHover += OnLinkMouseHover;
                    newShapeLabel.MouseLeave += OnLinkMouseLeave;
                    newShapeLabel.Click += OnItemClick;
                    if (newShapeLabel.Height > rowHeight)
                    {
                        rowHeight = newShapeLabel.Height;
                    }

                    // Each entry adds an auto-sized content row followed by an absolute spacing
                    // row of height spacing, which keeps the two-rows-per-entry numbering the
                    // reuse branch relies on.
                    layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
                    layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, spacing));
                    // RowStyles.Count - 2 is the content row just added, so the three controls go
                    // to columns 0, 2 and 4, the same cells the reuse branch looks up.
                    layoutTable.Controls.Add(newTitleLabel, 0, layoutTable.RowStyles.Count - 2);
                    layoutTable.Controls.Add(newButton, 2, layoutTable.RowStyles.Count - 2);
                    layoutTable.Controls.Add(newShapeLabel, 4, layoutTable.RowStyles.Count - 2);
                }
                count++;
                // top advances by the running maximum row height plus the spacing, for example 24
                // + 6 = 30 pixels per entry.
                top = top + (rowHeight + spacing);
            }
            // Height is charged once per entry using the final running maximum: 3 entries with
            // rowHeight 24 and spacing 6 add 90.
            totalHeight = totalHeight + (rowHeight + spacing) * entries.Count;
            // count equals entries.Count here, so the next call starts at the row pair just after
            // these entries.
            rowIndex = rowIndex + count;
        }

        /// <summary>
        /// Applies an integer spinner value to the entry in the spinner's Tag, choosing the
        /// SlideAnimator operation by the runtime type of entry.Payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOptionValueChanged(object sender, EventArgs args)
        {
            // Events raised while isBusy is set, such as during ApplyNumbering below, are dropped
            // here.
            if (isBusy)
            {
                return;
            }
            global::Controls2.NumericUpDown2 spinner = sender as global::Controls2.NumericUpDown2;
            if (spinner != null)
            {
                FocusDocumentWindow();
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(154106), Resources3.StringTable.GetString2(359214), Resources3.StringTable.GetString2(153470), Resources3.StringTable.GetString2(359224));
                SlideAnimator.ShapeEntry entry = spinner.Tag as SlideAnimator.ShapeEntry;
                if (entry != null && currentDocument != null)
                {
                    // Convert.ToInt32 throws for text that is not an integer, such as "2.5", and
                    // nothing in this handler catches it.
                    var value = Convert.ToInt32(spinner.Text);
                    if (entry.Payload is SlideAnimator.ChartShape)
                    {
                        // try/finally clears isBusy even if ApplyNumbering throws, so later
                        // spinner events are not blocked for good.
                        isBusy = true;
                        try
                        {
                            SlideAnimator.GetInstance().ApplyNumbering(currentDocument, entry, value);
                        }
                        finally
                        {
                            isBusy = false;
                        }
                    }
                    else if (entry.Payload is SlideAnimator.GroupedShape)
                    {
                        SlideAnimator.GetInstance().ArrangeGroupedShapes(currentDocument, entry, value);
                    }
                    else if (entry.Payload is SlideAnimator.GridPosition)
                    {
                        SlideAnimator.GetInstance().ApplyAnimation(currentDocument, entry, value);
                    }
                    else if (entry.Payload is SlideAnimator.ShapeNode)
                    {
                        // isArranging is raised around ArrangeShapes only.
                        isArranging = true;
                        SlideAnimator.GetInstance().ArrangeShapes(currentDocument, entry, value);
                        isArranging = false;
                    }
                    // Saving and refreshing run even when the payload matched none of the four
                    // types.
                    SaveAndRefresh(null, EventArgs.Empty);
                    RefreshView(0, true);
                }
            }
        }

        /// <summary>
        /// Applies a decimal spinner value; here the Tag holds an index rather than a ShapeEntry,
        /// and that index goes to an ApplyAnimation overload taking an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFloatValueChanged(object sender, EventArgs args)
        {
            if (isBusy)
            {
                return;
            }
            global::Controls2.NumericUpDown2 spinner = sender as global::Controls2.NumericUpDown2;
            if (spinner != null)
            {
                FocusDocumentWindow();
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(154106), Resources3.StringTable.GetString2(359214), Resources3.StringTable.GetString2(153470), Resources3.StringTable.GetString2(359246));
                // Convert.ToInt32 on a null Tag returns 0, so an untagged spinner targets index 0.
                var index = Convert.ToInt32(spinner.Tag);
                // Convert.ToSingle parses with the current culture, so "1,5" and "1.5" can read
                // differently depending on the system locale.
                var value = Convert.ToSingle(spinner.Text);
                SlideAnimator.GetInstance().ApplyAnimation(currentDocument, index, value);
                SaveAndRefresh(null, EventArgs.Empty);
                RefreshView(0, true);
            }
        }

        /// <summary>
        /// Pushes edited text from the editor to the entry's shape, keeping the local shapeTexts
        /// cache in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTextChanged(object sender, EventArgs args)
        {
            if (isBusy)
            {
                return;
            }
            global::Controls2.NumericUpDown2 editor = sender as global::Controls2.NumericUpDown2;
            if (editor != null)
            {
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(154106), Resources3.StringTable.GetString2(359274), Resources3.StringTable.GetString2(153470), Resources3.StringTable.GetString2(359284));
                SlideAnimator.ShapeEntry entry = editor.Tag as SlideAnimator.ShapeEntry;
                if (entry != null && currentDocument != null)
                {
                    FocusDocumentWindow();
                    try
                    {
                        // The cache is only updated for shapes it already tracks; no new keys are
                        // added here, and any exception is swallowed.
                        if (shapeTexts.ContainsKey(entry.PowerPointShape))
                        {
                            shapeTexts[entry.PowerPointShape] = editor.Text;
                        }
                    }
                    catch
                    {
                    }

                    // The document is saved only when SetItemText reports S_OK.
                    if (SlideAnimator.GetInstance().SetItemText(currentDocument, entry, editor.Text) == SyvoMex.HRESULT.S_OK)
                    {
                        SaveAndRefresh(null, EventArgs.Empty);
                    }
                    // Smart group text entries also get a full view refresh, whatever SetItemText
                    // returned.
                    if (entry.Category == SlideAnimator.FillScope.SceneSmartText && entry.PictureKindValue == SlideAnimator.SceneKind.SceneSmartGroupText)
                    {
                        RefreshView(0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Selects in PowerPoint whatever the clicked label refers to: a raw Shape, a smart group
        /// with its children, the shapes of an automatic group, or the entry's own shape. All
        /// exceptions are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemClick(object sender, EventArgs args)
        {
            var label = sender as Labels.DefaultLabel;
            if (label != null)
            {
                try
                {
                    if (label.Tag is Microsoft.Office.Interop.PowerPoint.Shape)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)label.Tag;
                        if (shape != null)
                        {
                            shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                            FocusDocumentWindow();
                        }
                    }
                    else
                    {
                        // A direct cast: a Tag of any other type throws, and the catch below ends
                        // the click silently.
                        SlideAnimator.ShapeEntry entry = (SlideAnimator.ShapeEntry)label.Tag;
                        if (entry != null)
                        {
                            if (entry.Category == SlideAnimator.FillScope.SceneSmartText && entry.PictureKindValue == SlideAnimator.SceneKind.SceneSmartGroupText ||
                             entry.Category == SlideAnimator.FillScope.SceneSmartPic && entry.PictureKindValue == SlideAnimator.SceneKind.SceneSmartGroupPic)
                            {
                                // GetShape maps each child to a shape, and the group's own shape
                                // is appended last, so the list has at least one item when
                                // SelectShapes is called.
                                var shapes = entry.Children.Select(GetShape).ToList();
                                shapes.Add(entry.PowerPointShape);
                                if (shapes.Count > 0)
                                {
                                    ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(shapes);
                                    FocusDocumentWindow();
                                    return;
                                }
                            }
                            else
                            {
                                // In automatic documents, an entry with a group name selects all
                                // shapes FindShapes returns for it; when none are found it falls
                                // back to selecting the entry's own shape.
                                if (currentDocument.IsAutomatic && !string.IsNullOrEmpty(entry.GroupName))
                                {
                                    var relatedShapes = currentDocument.FindShapes(entry);
                                    if (relatedShapes.Count > 0)
                                    {
                                        ShapeArrangement.ShapeArranger.GetInstance().SelectShapes(relatedShapes);
                                        FocusDocumentWindow();
                                        return;
                                    }
                                }
                                entry.PowerPointShape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                                FocusDocumentWindow();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The label's Tag must hold a boxed int; any other or null Tag makes the unboxing throw,
        /// and the catch ignores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveItemClick(object sender, EventArgs args)
        {
            var label = sender as Labels.DefaultLabel;
            if (label != null && currentDocument != null)
            {
                try
                {
                    var colorIndex = (int)label.Tag;
                    SlideAnimator.GetInstance().SelectShapesByColor(currentDocument, colorIndex);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLinkMouseHover(object sender, EventArgs args)
        {
            var label = sender as Labels.DefaultLabel;
            if (label != null)
            {
                // Hover colour; OnLinkMouseLeave puts back the resting colour.
                label.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLinkMouseLeave(object sender, EventArgs args)
        {
            var label = sender as Labels.DefaultLabel;
            if (label != null)
            {
                // Reddish only for labels tagged with a Shape that ContainsShape still reports;
                // every other label returns to gray.
                if (label.Tag is Microsoft.Office.Interop.PowerPoint.Shape && PowerPointTools2.PowerPointHelpers.ContainsShape((Microsoft.Office.Interop.PowerPoint.Shape)label.Tag))
                {
                    label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(68)))), ((int)(((byte)(47)))));
                }
                else
                {
                    label.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }

        /// <summary>
        /// Records usage, then selects the Shape held in the clicked StatefulButton's Tag and runs
        /// a named PowerPoint command through ExcutemCmd, so the command runs with that shape
        /// selected. Failures are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExecuteCommandClick(object sender, EventArgs args)
        {
            try
            {
                Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(154106), Resources3.StringTable.GetString2(154114), Resources3.StringTable.GetString2(153470), Resources3.StringTable.GetString2(359306));
                ButtonControls2.StatefulButton button = sender as ButtonControls2.StatefulButton;
                if (button != null)
                {
                    Shape shape = button.Tag as Shape;
                    if (shape != null)
                    {
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                        SyvoMex.PowerPointHelper.ExcutemCmd(Resources3.StringTable.GetString2(153634));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user choose a file and calls ReplaceMediaShape for the entry in the clicked
        /// button's Tag. Usage is recorded before any checks, so clicks that do nothing are still
        /// counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseFileClick(object sender, EventArgs args)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(154106), Resources3.StringTable.GetString2(154114), Resources3.StringTable.GetString2(153470), Resources3.StringTable.GetString2(359328));
            var button = sender as App.Controls.RoundedButton;
            if (button != null)
            {
                SlideAnimator.ShapeEntry entry = button.Tag as SlideAnimator.ShapeEntry;
                // The dialog opens only when a document is loaded, the Tag holds an entry and its
                // shape is still accessible.
                if (currentDocument != null && entry != null && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape))
                {
                    OpenFileDialog dialog = new OpenFileDialog
                    {
                        Filter = Resources3.StringTable.GetString2(58948),
                        FilterIndex = 1,
                        Title = Resources3.StringTable.GetString2(59038),
                        Multiselect = false
                    };
                    // Cancelling the dialog leaves the document untouched; only OK replaces the
                    // media, saves and refreshes with RefreshView(1, true) instead of the 0 used
                    // by the other handlers.
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SlideAnimator.GetInstance().ReplaceMediaShape(currentDocument, entry, dialog.FileName);
                        SaveAndRefresh(null, EventArgs.Empty);
                        RefreshView(1, true);
                    }
                }
            }
        }
    }
}
