/*
 * Swaps one font for another in PowerPoint text and can also set size, bold, italic, underline and
 * strikethrough on the runs it changes. A constructor sets the scope, either from a font name or
 * from a node of the font checker's tree; the node's Name picks a ScopeKind, and its Tag chain
 * supplies the shape, run or font name. FontFamilySelectedValueChanged fills comboBox4 with the
 * source fonts found in the chosen scope and caches the scanned text in AllTextRange or
 * oneShapeRanges. AcceptClick walks that cache: UpdateShapeText descends through groups, tables
 * and charts, ChangeShape splits a shape into runs, and ChangeText edits each run whose font
 * equals comboBox4's font, switching it to fontFamily's font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dialogs3;
using FontChecker;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using ShapeArrangement;

namespace FontReplacer
{
    internal partial class FontReplaceForm : App.Common.TitleBarForm
    {
        // 所有包含文本的对象 及其包含的所有文本 和 it's entity
        Dictionary<Slide, Dictionary<string, FontCheckerForm.FontUsage>> AllTextRange;
        /// <summary>
        /// Runs of text keyed by their shape, filled by CollectShapeTextRanges for the single-shape
        /// scope; AcceptClick reuses it when it is not null.
        /// </summary>
        Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, List<Microsoft.Office.Core.TextRange2>> oneShapeRanges;
        /// <summary>
        /// Target shape from a ShapeName or TextEntity tree node; null means the PowerPoint
        /// selection is used instead.
        /// </summary>
        readonly Microsoft.Office.Interop.PowerPoint.Shape shape;
        // 选中的字体
        private string seletedFont = "";
        // flag for the model
        enum ScopeKind
        {
            /// <summary>
            /// Left when the form is built from a font name, or from a null or unmatched tree node,
            /// since it is the enum's default value.
            /// </summary>
            None,
            GlobalText,
            GlobalShape,
            ShapeText,
            Text
        }
        /// <summary>
        /// Set only in the constructors, so the scope stays fixed for the dialog's lifetime.
        /// </summary>
        readonly ScopeKind userModel;
        /// <summary>
        /// The single run from a TextEntity node; only Text scope uses it.
        /// </summary>
        readonly TextRange2 textRange;
        /// <summary>
        /// Builds the dialog from an optional font name, with the whole-presentation scope
        /// (propertyRadio) preselected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FontReplaceForm(string str = "")
        {
            InitializeComponent();
            InstalledFontCollection fonts = new InstalledFontCollection();
            FontFamily[] families = fonts.Families;
            foreach (FontFamily family in families)
            {
                fontFamily.Items.Add(family.Name);
                comboBox4.Items.Add(family.Name);
                // Exact, case-sensitive match, so "arial" does not preselect "Arial".
                if (!string.IsNullOrWhiteSpace(str) && family.Name == str)
                {
                    // Stored because FormLoad clears and rebuilds comboBox4 for None scope, and
                    // the rebuild selects seletedFont again at its end.
                    seletedFont = str;
                    // Count - 1 is the index of the name just added.
                    comboBox4.SelectedIndex = comboBox4.Items.Count - 1;
                }
            }
            propertyRadio.Checked = true;
            userModel = ScopeKind.None;
        }

        /// <summary>
        /// Builds the dialog from a font checker tree node and sets the scope, target and source
        /// fonts from the node's Name and Tag chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FontReplaceForm(TreeNode tn)
        {
            InitializeComponent();
            InstalledFontCollection fonts = new InstalledFontCollection();
            FontFamily[] families = fonts.Families;
            foreach (FontFamily family in families)
            {
                fontFamily.Items.Add(family.Name);
            }
            // A null node keeps userModel at None with no shape or run; FormLoad then fills the
            // list as for the other constructor.
            if (tn != null)
            {
                if (tn.Name == "ShapeName")
                {
                    userModel = ScopeKind.ShapeText;
                    shape = tn.Tag as Microsoft.Office.Interop.PowerPoint.Shape;
                    // For a ShapeName node, the parent node's Tag holds the font name.
                    seletedFont = (string)tn.Parent.Tag;
                    animSizeRadio.Checked = true;
                }
                else if (tn.Name == "ModelName")
                {
                    userModel = ScopeKind.GlobalShape;
                    seletedFont = (string)tn.Tag;
                    shapeRadio.Checked = true;
                    // Fills comboBox4 immediately, because FormLoad refreshes only None scope;
                    // shapeRadio is already checked, so the selected-slides branch runs.
                    FontFamilySelectedValueChanged(null, null);
                }
                else if (tn.Name == "SlideName")
                {
                    userModel = ScopeKind.GlobalText;
                    foreach (TreeNode node in tn.Nodes)
                    {
                        // Each child's Tag is a font name; the check keeps the list free of
                        // duplicates.
                        if (comboBox4.FindStringExact((string)node.Tag) == -1)
                        {
                            comboBox4.Items.Add((string)node.Tag);
                        }
                    }
                    shapeRadio.Checked = true;
                }
                else if (tn.Name == "TextEntity")
                {
                    userModel = ScopeKind.Text;
                    textRange = tn.Tag as TextRange2;
                    shape = tn.Parent.Tag as Microsoft.Office.Interop.PowerPoint.Shape;
                    // For a TextEntity node, the run hangs under a shape node, whose parent
                    // carries the font name.
                    comboBox4.Items.Add((string)tn.Parent.Parent.Tag);
                    animSizeRadio.Checked = true;
                }
            }
            // Assigned after the branches, so it replaces any cache that the ModelName branch
            // built through FontFamilySelectedValueChanged.
            AllTextRange = FontCheckerForm.GetInstance().GetSlideFonts();
        }
        /// <summary>
        /// Applies the replacement across the scope chosen by the radio buttons, then closes the
        /// dialog with OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AcceptClick(object sender, EventArgs e)
        {
            try
            {
                if (shapeRadio.Checked)
                {
                    // Lazily builds the cache from the selected slides if the list was never
                    // filled.
                    if (AllTextRange == null)
                    {
                        AllTextRange = FontCheckerForm.GetInstance().CollectSlideFonts(PowerPointHelpers.GetSelectedSlides());
                    }

                    foreach (KeyValuePair<Slide, Dictionary<string, FontCheckerForm.FontUsage>> keyValue in AllTextRange)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape slideShape in keyValue.Key.Shapes)
                        {
                            // Passes comboBox4.Text, so a typed source font name also works here.
                            UpdateShapeText(slideShape, comboBox4.Text, fontFamily.Text);
                        }
                    }
                }
                else if (propertyRadio.Checked)
                {
                    // Collects only when slides are selected; otherwise AllTextRange can stay
                    // null, and the loop throws NullReferenceException, which the SystemException
                    // catch below absorbs.
                    if (AllTextRange == null && PowerPointHelpers.HasSelectedSlides(null))
                    {
                        AllTextRange = FontCheckerForm.GetInstance().CollectSlideFonts(PowerPointHelpers.GetSelectedSlides());
                    }

                    foreach (KeyValuePair<Slide, Dictionary<string, FontCheckerForm.FontUsage>> keyValue in AllTextRange)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape slideShape in keyValue.Key.Shapes)
                        {
                            // Uses SelectedItem rather than Text; with nothing picked from the
                            // list it passes null as the source font.
                            UpdateShapeText(slideShape, comboBox4.SelectedItem as string, fontFamily.Text);
                        }
                    }
                }
                else if (animSizeRadio.Checked)
                {
                    // Normally filled already by FontFamilySelectedValueChanged; otherwise it is
                    // built from the target shape or the selected shapes.
                    if (oneShapeRanges == null)
                    {
                        if (shape == null)
                        {
                            if (PowerPointHelpers.HasSelectedShapes(null))
                            {
                                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in shapeRange)
                                {
                                    FontCheckerForm.GetInstance().CollectShapeTextRanges(shape2, ref oneShapeRanges, false);
                                }
                            }
                        }
                        else
                        {
                            FontCheckerForm.GetInstance().CollectShapeTextRanges(shape, ref oneShapeRanges, false);
                        }
                    }

                    foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, List<Microsoft.Office.Core.TextRange2>> entry in oneShapeRanges)
                    {
                        // In Text scope only the run from the tree node changes; later calls find
                        // that run's font already renamed, unless source and target are the same.
                        if (userModel == ScopeKind.Text && textRange != null)
                        {
                            ChangeText(textRange, comboBox4.Text, fontFamily.Text);
                        }
                        else
                        {
                            UpdateShapeText(entry.Key, comboBox4.Text, fontFamily.Text);
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }
            // Runs whether or not the work above threw, so the caller always sees OK.
            DialogResult = DialogResult.OK;
            Dispose();
        }
        /// <summary>
        /// Sends a shape to ChangeShape, expanding containers first; autoWay true skips the type
        /// checks and treats the shape as plain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateShapeText(Microsoft.Office.Interop.PowerPoint.Shape shape, string name1, string name2, bool autoWay = false)
        {
            int row;
            int column;
            Microsoft.Office.Interop.PowerPoint.Shape cellShape;
            if (!autoWay && shape.Type == MsoShapeType.msoGroup)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in shape.GroupItems)
                {
                    // The recursive call uses the default autoWay, so nested groups are expanded
                    // too.
                    UpdateShapeText(shape2, name1, name2);
                }
            }
            else if (!autoWay && shape.Type == MsoShapeType.msoTable)
            {
                // Table indexes are 1-based; a 2×3 table visits cells (1,1) to (2,3) row by row,
                // six cell shapes in all.
                for (row = 1; row <= shape.Table.Rows.Count; row++)
                {
                    for (column = 1; column <= shape.Table.Columns.Count; column++)
                    {
                        cellShape = shape.Table.Cell(row, column).Shape;
                        ChangeShape(cellShape, name1, name2);
                    }
                }
            }
            else if (!autoWay && shape.Type == MsoShapeType.msoChart)
            {
                // A chart is handled through the shapes in its Shapes collection.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape3 in shape.Chart.Shapes)
                {
                    ChangeShape(shape3, name1, name2);
                }
            }
            else
            {
                ChangeShape(shape, name1, name2);
            }
        }
        /// <summary>
        /// Renames the run's font from name1 to name2 and applies the size and style choices; runs
        /// in any other font are left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeText(TextRange2 tr, string name1, string name2)
        {
            try
            {
                if (tr == null)
                {
                    return;
                }
                // Exact comparison; a null name1 matches only a run whose Font.Name is null.
                if (tr.Font.Name == name1)
                {
                    float size = tr.Font.Size;
                    try
                    {
                        // All five name slots are set, so Latin, East Asian, complex-script and
                        // other characters in the run all switch to the target font.
                        tr.Font.Name = name2;
                        tr.Font.NameFarEast = name2;
                        tr.Font.NameAscii = name2;
                        tr.Font.NameComplexScript = name2;
                        tr.Font.NameOther = name2;
                    }
                    catch
                    {
                        // ignored
                    }
                    if (animRadioButton2.Checked)
                    {
                        // Absolute size: a text of "18" sets 18 points. Non-numeric text throws
                        // FormatException, the outer catch takes it, and the style steps for this
                        // run are skipped.
                        tr.Font.Size = Convert.ToSingle(animNumericSize.Text);
                    }
                    else if (animRadioButton3.Checked)
                    {
                        // Relative size: a 12-point run with "-2" becomes 10 points.
                        tr.Font.Size += Convert.ToSingle(numUpDown.Text);
                    }
                    // For bold, italic, underline and strikethrough, index 1 turns the attribute
                    // on, index 2 turns it off, and any other index leaves it unchanged.
                    if (bold.SelectedIndex == 1)
                    {
                        tr.Font.Bold = MsoTriState.msoTrue;
                    }
                    else if (bold.SelectedIndex == 2)
                    {
                        tr.Font.Bold = MsoTriState.msoFalse;
                    }
                    if (italic.SelectedIndex == 1)
                    {
                        tr.Font.Italic = MsoTriState.msoTrue;
                    }
                    else if (italic.SelectedIndex == 2)
                    {
                        tr.Font.Italic = MsoTriState.msoFalse;
                    }
                    if (underline.SelectedIndex == 1)
                    {
                        tr.Font.UnderlineStyle = MsoTextUnderlineType.msoUnderlineSingleLine;
                    }
                    else if (underline.SelectedIndex == 2)
                    {
                        tr.Font.UnderlineStyle = MsoTextUnderlineType.msoNoUnderline;
                    }
                    if (strikethrough.SelectedIndex == 1)
                    {
                        tr.Font.StrikeThrough = MsoTriState.msoTrue;
                    }
                    else if (strikethrough.SelectedIndex == 2)
                    {
                        tr.Font.StrikeThrough = MsoTriState.msoFalse;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Splits a shape into runs with ShapeArranger and passes each to ChangeText; the per-run
        /// catch keeps one failing run from stopping the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeShape(Microsoft.Office.Interop.PowerPoint.Shape shape, string name1, string name2)
        {

            List<TextRange2> trs = ShapeArranger.GetInstance().GetRunsOfShape(shape);
            foreach (TextRange2 tr in trs)
            {
                try
                {
                    ChangeText(tr, name1, name2);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Only None scope fills the source list on load; the tree-node constructor has already
        /// filled it for the other scopes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormLoad(object sender, EventArgs e)
        {
            if (userModel == ScopeKind.None)
            {
                FontFamilySelectedValueChanged(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Rebuilds comboBox4 with the distinct font names in the scope chosen by the radio
        /// buttons, refreshing the cache that AcceptClick later reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FontFamilySelectedValueChanged(object sender, EventArgs e)
        {
            // Cleared first so fonts from an earlier scope do not mix into the new list.
            comboBox4.Items.Clear();
            if (shapeRadio.Checked)
            {
                // An existing cache is reused; otherwise it is built from the selected slides when
                // there are any.
                if (AllTextRange == null)
                {
                    if (PowerPointHelpers.GetSelectedSlides() != null)
                    {
                        AllTextRange = FontCheckerForm.GetInstance().CollectSlideFonts(PowerPointHelpers.GetSelectedSlides());
                    }
                }
                if (AllTextRange != null)
                {
                    foreach (KeyValuePair<Slide, Dictionary<string, FontCheckerForm.FontUsage>> keyValue in AllTextRange)//single slide
                    {
                        foreach (KeyValuePair<string, FontCheckerForm.FontUsage> keyValue2 in keyValue.Value)
                        {
                            // FindStringExact returns -1 when the name is absent, so each font is
                            // listed once across all slides.
                            if (comboBox4.FindStringExact(keyValue2.Key) == -1)
                            {
                                comboBox4.Items.Add(keyValue2.Key);
                            }
                        }
                    }
                }
            }
            else if (propertyRadio.Checked)
            {
                // Always rescans; Slides.Range with Missing.Value covers every slide of the active
                // presentation, and the result replaces any earlier cache.
                AllTextRange = FontCheckerForm.GetInstance().CollectSlideFonts(PowerPointHelpers.GetActivePresentation().Slides.Range(Missing.Value));
                foreach (KeyValuePair<Slide, Dictionary<string, FontCheckerForm.FontUsage>> keyValue in AllTextRange)
                {
                    foreach (KeyValuePair<string, FontCheckerForm.FontUsage> keyValue2 in keyValue.Value)
                    {
                        if (comboBox4.FindStringExact(keyValue2.Key) == -1)
                        {
                            comboBox4.Items.Add(keyValue2.Key);
                        }
                    }

                }
            }
            else if (animSizeRadio.Checked)
            {
                // A new dictionary each time, so runs from earlier calls do not pile up.
                oneShapeRanges = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, List<TextRange2>>();
                if (shape == null)
                {
                    if (PowerPointHelpers.GetSelectedShapeRange() != null)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in PowerPointHelpers.GetSelectedShapeRange())
                        {
                            FontCheckerForm.GetInstance().CollectShapeTextRanges(shape2, ref oneShapeRanges, false);
                        }
                    }
                    else
                    {
                        // With no shape selected, a message is shown and the shapes of the
                        // current slide are searched instead.
                        MessageDisplay.Show2("正在检索本页文字……", this, "不选择对象：搜索本页文字", MessageDisplay.MessageButtons.OK, true, true, "确定", "取消", -1, false, "确定", false, MessageDisplay.MessageIcon.Info, "", false);
                        if (PowerPointHelpers.GetSelectedSlides() != null)
                        {
                            // COM collections are 1-based, so [1] is the first selected slide.
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape2 in PowerPointHelpers.GetSelectedSlides()[1].Shapes)
                            {
                                FontCheckerForm.GetInstance().CollectShapeTextRanges(shape2, ref oneShapeRanges, false);
                            }
                        }

                    }
                }
                else
                {
                    FontCheckerForm.GetInstance().CollectShapeTextRanges(shape, ref oneShapeRanges, false);
                }
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, List<TextRange2>> keyValue in oneShapeRanges)
                {
                    foreach (TextRange2 textRange2 in keyValue.Value)
                    {
                        // Lists the font of each run found, once per name.
                        if (comboBox4.FindStringExact(textRange2.Font.Name) == -1)
                        {
                            comboBox4.Items.Add(textRange2.Font.Name);
                        }
                    }
                }
            }
            // Selects the remembered font again after the rebuild, when one was given.
            if (!string.IsNullOrEmpty(seletedFont))
            {
                comboBox4.SelectedItem = seletedFont;
            }
        }
    }
}
