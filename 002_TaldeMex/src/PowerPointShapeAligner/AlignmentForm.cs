/*
 * Lists the motion-path animations in the presentation so the user can pick one, preview its
 * drawing and inspect its segments, and paste copies of the animated shape onto path points.
 * EffectAligner fills m_lstMotionPath, and InitComboBox2Data turns that list into combo items.
 * Picking a combo item loads the path into the preview box and into listBox1 through
 * UpdateListData. listBox1.Tag holds the current path, which the list selection handler and the OK
 * handler read back. AlignSelectedShapes does a similar paste for the selected shapes' start or
 * end points without opening the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointShapeAligner
{
    internal partial class AlignmentForm : App.Common.TitleBarForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AlignmentForm()
        { 
            InitializeComponent();

            this.m_lstMotionPath = new List<MotionPathEditing.MotionPathEditor>();
            m_lstMotionPath.Clear();
            // The list must exist before this call, because it is filled through the ref
            // parameter.
            SlideAnimationAlignment.EffectAligner.GetInstance().CollectAllMotionBehaviors(ref m_lstMotionPath);
            InitComboBox2Data();
            // Called directly so the first path's preview and segment rows are loaded when the
            // dialog opens; when no paths were found, SelectedItem is null and nothing is loaded.
            ComboBox2SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds listBox1 with one row per path element of mp, each with a translated command
        /// name, an icon and a tooltip; with no argument the list is only cleared and repainted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateListData(MotionPathEditing.MotionPathEditor mp = null) 
        {
            listBox1.Items.Clear();
            if (mp == null)
            {
                listBox1.Invalidate();
                return;
            }
            // Keeps the shown path on the list box so the OK and selection handlers can reach it
            // without the combo box.
            listBox1.Tag = mp;
            List<Sketching.StrokeRecorder> lst = mp.GetElements();
            string[] arrName = new string[] {Resources3.StringTable.GetString2(183246), Resources3.StringTable.GetString2(89294), Resources3.StringTable.GetString2(183270), Resources3.StringTable.GetString2(183286), Resources3.StringTable.GetString2(183306)};
            foreach (Sketching.StrokeRecorder sw in lst)
            {
                string str = string.Empty;
                // arrName is indexed by the numeric value of Style, so every Style other than None
                // must map to 0 through 4, or this throws.
                if (sw.Style != MotionPathEditing.MotionPathEditor.PathCommand.None)
                    str = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(183328), arrName[(int)sw.Style], true);

                Bitmap MotionImage = null;
                string strTooltipText = string.Empty;
                // Close and End rows get one shared icon and a fixed tooltip instead of a list of
                // coordinates.
                if (sw.Style == MotionPathEditing.MotionPathEditor.PathCommand.Close || sw.Style == MotionPathEditing.MotionPathEditor.PathCommand.End)
                {
                    MotionImage = App.Images.ImageResources2.GetBitmap42();
                    strTooltipText = Resources3.StringTable.GetString2(380218);
                }
                else
                {
                    switch (sw.Style)
                    {
                        case MotionPathEditing.MotionPathEditor.PathCommand.MoveTo:
                            MotionImage = App.Images.ImageResources2.ImageResource25();
                            break;
                        case MotionPathEditing.MotionPathEditor.PathCommand.LineTo:
                            MotionImage = App.Images.ImageResources2.GetBitmap55();
                            break;
                        case MotionPathEditing.MotionPathEditor.PathCommand.Curve:
                            MotionImage = App.Images.ImageResources2.GetBitmap34();
                            break;
                    }
                    PointF[] arrPointF = sw.Points.ToArray();
                    // Each X and each Y is followed by the same separator string, so points (0.1,
                    // 0.2) and (0.3, 0.4) give 0.1, 0.2, 0.3 and 0.4 in that order, each with a
                    // separator after it.
                    var aaa = arrPointF.Aggregate("", (a, b) => a + b.X.ToString() + Resources3.StringTable.GetString2(55938) + b.Y.ToString() + Resources3.StringTable.GetString2(55938));
                    strTooltipText = string.Format(Resources3.StringTable.GetString2(380226), aaa);
                }

                ListBoxControls.ColoredListBox.TooltipItem prt = new ListBoxControls.ColoredListBox.TooltipItem(MotionImage, strTooltipText);
                // The stroke is kept as the item's value, so handlers get it back through
                // ObjValue.
                listBox1.Items.Add(new AnimationModels.ValueItem(sw, str, prt));
            }
            listBox1.DisplayMember = Resources3.StringTable.GetString2(141900);
            listBox1.ValueMember = Resources3.StringTable.GetString2(141918);
            listBox1.Refresh();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitComboBox2Data()
        {
            m_cmbSlides.Items.Clear();
            foreach (MotionPathEditing.MotionPathEditor mp in m_lstMotionPath)
            {
                // The tooltip text is built from the path's details and description, and the item
                // text is the details alone.
                ListBoxControls.ColoredListBox.TooltipItem prt = new ListBoxControls.ColoredListBox.TooltipItem(null, string.Format(Resources3.StringTable.GetString2(380244), mp.GetDetails(), mp.GetDescription()));
                m_cmbSlides.Items.Add(new AnimationModels.ValueItem(mp, mp.GetDetails(), prt));
            }
            m_cmbSlides.DisplayMember = Resources3.StringTable.GetString2(141900);
            m_cmbSlides.ValueMember = Resources3.StringTable.GetString2(141918);
            // Selecting the first item raises SelectedIndexChanged, which loads that path into the
            // preview and the list; an empty combo is left with no selection.
            if (m_cmbSlides.Items.Count > 0)
            {
                m_cmbSlides.SelectedIndex = 0;
            }
            m_cmbSlides.Refresh();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ComboBox2SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cmbSlides.SelectedItem != null)
            {
                AnimationModels.ValueItem selectedItem = m_cmbSlides.SelectedItem as AnimationModels.ValueItem;
                if (selectedItem != null)
                {
                    MotionPathEditing.MotionPathEditor mp = selectedItem.ObjValue as MotionPathEditing.MotionPathEditor;
                    if (mp != null)
                    {
                        // The preview and the list are loaded from the same path object, so flags
                        // set on its strokes show up in the drawing.
                        m_pictureBox.LoadPath(mp);
                        UpdateListData(mp);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the combo's items resets its selection, so reselecting index 0 in
            // InitComboBox2Data reloads the first path found in the new scan.
            m_lstMotionPath.Clear();
            listBox1.Items.Clear();
            SlideAnimationAlignment.EffectAligner.GetInstance().CollectAllMotionBehaviors(ref m_lstMotionPath);
            InitComboBox2Data();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With MultiExtended selection, SelectedItem is the first selected row, so only
                // that row's stroke is highlighted.
                if (listBox1.SelectedItem != null)
                {
                    // Every stroke's IsComplete flag is cleared first, so at most one element is
                    // marked at a time.
                    foreach (object obj in listBox1.Items)
                    {
                        AnimationModels.ValueItem item = obj as AnimationModels.ValueItem;
                        if (item == null)
                            continue;
                        Sketching.StrokeRecorder pt = item.ObjValue as Sketching.StrokeRecorder;
                        if (pt != null)
                            pt.IsComplete = false;
                    }
                    AnimationModels.ValueItem selectedItem = listBox1.SelectedItem as AnimationModels.ValueItem;
                    if (selectedItem != null)
                    {
                        Sketching.StrokeRecorder motion = selectedItem.ObjValue as Sketching.StrokeRecorder;
                        // Elements with no points, such as Close or End rows, leave nothing
                        // marked.
                        if (motion != null && motion.Points != null && motion.Points.Count > 0)
                            motion.IsComplete = true;

                        MotionPathEditing.MotionPathEditor slideMotion = listBox1.Tag as MotionPathEditing.MotionPathEditor;
                        if (slideMotion != null)
                        {
                            // Reloads the same path so the preview redraws with the changed
                            // IsComplete flags; any exception here is swallowed.
                            m_pictureBox.LoadPath(slideMotion);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// For each motion path on the selected shapes, pastes a copy of the animated shape and
        /// moves it to the path's start point, or to its end point when isEnd is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AlignSelectedShapes(bool isEnd)
        {
            ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
            List<MotionPathEditing.MotionPathEditor> lstMotionPath = new List<MotionPathEditing.MotionPathEditor>();
            SlideAnimationAlignment.EffectAligner.GetInstance().CollectMotionBehaviors(ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapes), ref lstMotionPath);
            // With no motion paths on the selection, a message is shown and nothing is pasted.
            if (lstMotionPath.Count == 0)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(263184), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.btnOk, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.NoAction, "", false);
                return;
            }
            // Path points are scaled by the slide size, so they are taken as fractions of the
            // slide width and height.
            SizeF shapeSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            foreach (MotionPathEditing.MotionPathEditor mp in lstMotionPath)
            {
                PointF pVertices = mp.GetStartPoint();
                if (isEnd)
                    pVertices = mp.GetEndPoint();
                Shape sldShape = mp.GetEffect().Shape;
                Shape newShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sldShape, false, true, true);
                // The offset is added to the copy's current position; on a 960 by 540 slide, an
                // end point of (0.25, -0.1) moves the copy 240 right and 54 up.
                newShape.Left = newShape.Left + shapeSize.Width * pVertices.X;
                newShape.Top = newShape.Top + shapeSize.Height * pVertices.Y;
                // The copy is renamed through TagShapeName with index -1 and the same table string
                // that the dialog's OK handler uses.
                ShapeArrangement.ShapeArranger.TagShapeName(newShape, -1, Resources3.StringTable.GetString2(60354));
            }
        }
	}
}
