/*
 * Builds a dialog that lists the main-sequence animation effects on the selected slides and
 * changes the effect class of the chosen ones. RefreshUI reads the current slide and shape
 * selection, fills sortEffect with one list per scope, sets the scope radio buttons and calls
 * DisplayEffects. DisplayEffects turns the list for the checked scope into list items that carry
 * their Effect objects. Toggling a radio button re-displays from the stored lists without
 * re-reading the slides. OnButtonOKClick takes the class picked in comboBox1, applies it to each
 * selected effect through AnimationCopier, and rebuilds the lists when every copy succeeds.
 */
using SyvoMex;
using Microsoft.Office.Interop.PowerPoint;
using static SyvoMex.TaldeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerPointAnimationPanel
{
    partial class AnimationEffectPanel
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Scope button for all effects on the selected slides.
        /// </summary>
        private SyvoMex.QuickControl.AnimRadioButton radioButton2;
        /// <summary>
        /// Scope button for effects on selected shapes; checked at start, disabled by RefreshUI
        /// when no shape is selected.
        /// </summary>
        private SyvoMex.QuickControl.AnimRadioButton radioButton1;
        /// <summary>
        /// Target effect class; each item's ObjValue is an EffectTypeClassType.
        /// </summary>
        private Controls.FlatComboBox comboBox1;
        private Labels.DefaultLabel ShapeAnimationTitle;
        private App.Layout.DesignPanel panel1;
        private Labels.DefaultLabel emphasizeTitle;
        /// <summary>
        /// Multi-select effect list; each item's ObjValue is the PowerPoint Effect it describes.
        /// </summary>
        private ListBoxControls.ColoredListBox forEach;
        private SyvoMex.PocketControls.PaButton.PaStyleButton blackbutton;

        // Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimationEffectPanel()
        {
            // Must exist before InitializeComponent wires OnCheckedChanged and RefreshUI changes
            // the radio buttons, since both read sortEffect.
            sortEffect = new Dictionary<EffectScope, List<Effect>>();

            InitializeComponent();

            RefreshUI();

            // Items go in the order entrance, emphasis, exit, path, so index 0 selects entrance.
            comboBox1.Items.Add(new AnimationModels.ValueItem(EffectTypeClassType.anim_Enter, Resources3.StringTable.GetString2(385084), null));
            // emphasize
            comboBox1.Items.Add(new AnimationModels.ValueItem(EffectTypeClassType.anim_Emphasize, Resources3.StringTable.GetString2(385096), null));

            // exit
            comboBox1.Items.Add(new AnimationModels.ValueItem(EffectTypeClassType.anim_Exit, Resources3.StringTable.GetString2(385108), null));

            // path
            comboBox1.Items.Add(new AnimationModels.ValueItem(EffectTypeClassType.anim_Path, Resources3.StringTable.GetString2(385120), null));

            comboBox1.DisplayMember = Resources3.StringTable.GetString2(141900);
            comboBox1.ValueMember = Resources3.StringTable.GetString2(141918);
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns true as soon as any shape in the range matches b under ShapeMatcher's rule; an
        /// empty range gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ContainsShape(Microsoft.Office.Interop.PowerPoint.ShapeRange a, Microsoft.Office.Interop.PowerPoint.Shape b)
        {
            ShapeMatcher c = new ShapeMatcher();

            c.shape = b;

            // cast to ienumerable<shape>
            return a.Cast<Shape>().Any(c.IsTargetShape);
        }

        /// <summary>
        /// Any exception in the whole refresh is swallowed, so a failed read leaves the panel
        /// showing what it had.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshUI()
        {
            Microsoft.Office.Interop.PowerPoint._Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            try
            {
                #region Check valid selection count
                // Holds the number of selected slides; it stays 0 if the query throws or nothing
                // is selected.
                int validSelectShapeCount = 0;
                try
                {
                    if(PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                        validSelectShapeCount = application.ActiveWindow.Selection.SlideRange.Count;
                }
                catch { }
                
                
                // Stays 0 on failure too, which later disables the selected-shape scope.
                int selectedShapeCount = 0;
                try
                {
                    if(PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                        selectedShapeCount = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().Count;
                }
                catch { }
                

                // Lists are rebuilt only when slides are selected; otherwise sortEffect keeps its
                // previous contents.
                if (validSelectShapeCount > 0)
                {
                    sortEffect.Clear();

                    // Null when no shape is selected, so only the AllSlideShape list gets filled.
                    ShapeRange selection = (selectedShapeCount > 0) ? PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange() : null;
                    
                    // gather all selected shapes' effects 
                    // and also all the slides' effects
                    SlideRange slides = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                    foreach (Slide slide in slides)
                    {
                        // An effect on a selected shape lands in both lists. Example: a slide with
                        // three effects, one on a selected shape, gives SelectedShape 1 entry and
                        // AllSlideShape 3.
                        foreach (Effect effect in slide.TimeLine.MainSequence)
                        {
                            if (selection != null && ContainsShape(selection, effect.Shape))
                            {
                                if ( !sortEffect.ContainsKey(EffectScope.SelectedShape))
                                {
                                    sortEffect.Add(EffectScope.SelectedShape, new List<Effect>());
                                }
                                sortEffect[EffectScope.SelectedShape].Add(effect);
                            }

                            if (!sortEffect.ContainsKey(EffectScope.AllSlideShape))
                            {
                                sortEffect.Add(EffectScope.AllSlideShape, new List<Effect>());
                            }
                            sortEffect[EffectScope.AllSlideShape].Add(effect);
                        }
                    }

                    // The SelectedShape key always exists after a rebuild, so its scope shows an
                    // empty list rather than nothing; AllSlideShape stays absent when the slides
                    // have no effects.
                    if (!sortEffect.ContainsKey(EffectScope.SelectedShape))
                    {
                        sortEffect.Add(EffectScope.SelectedShape, new List<Effect>());
                    }
                }
                
                // With no selected shapes the SelectedShape scope cannot be chosen, so the panel
                // forces the all-slides scope. A later refresh that finds a selection enables
                // radioButton1 again.
                if(selectedShapeCount == 0)
                {
                    radioButton1.Enabled = false;
                    radioButton2.Checked = true;
                    radioButton1.Checked = false;
                }
                else
                {
                    radioButton1.Enabled = true;
                }
                
                // Setting Checked above may already have run OnCheckedChanged; this call shows the
                // chosen scope in either case.
                if (radioButton1.Checked == true)
                {
                    DisplayEffects(EffectScope.SelectedShape);
                }
                else if (radioButton2.Checked == true)
                {
                    DisplayEffects(EffectScope.AllSlideShape);
                }
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// Clears the list and, if the scope has entries, adds one item per effect in stored order,
        /// then selects the first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DisplayEffects(EffectScope a)
        {
            forEach.Items.Clear();

            if (sortEffect.ContainsKey(a))
            {
                foreach (Effect tempEffectForDisplay in sortEffect[a])
                {
                    string effectType = "";
                    try
                    {
                        // If reading EffectType throws, a fixed fallback string from the table is
                        // used instead.
                        effectType = tempEffectForDisplay.EffectType.ToString();
                    }
                    catch
                    {
                        effectType = Resources3.StringTable.GetString2(69198);
                    }
                    effectType = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(69226), effectType, true);

                    string effectName = AnimationTools2.AnimationHelper.GetEffectClass(tempEffectForDisplay).ToString();
                    effectName = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(178696), effectName, true);

                    string shapeName = ShapeNameTranslation.Translator.GetInstance().TranslateText(Resources3.StringTable.GetString2(64452), tempEffectForDisplay.Shape.Name);
                    // The visible text takes effect class, shape name, effect type in that order,
                    // while the tooltip below uses class, type, shape.
                    string name = string.Format(Resources3.StringTable.GetString2(385132), effectName, shapeName, effectType);
                    ListBoxControls.ColoredListBox.TooltipItem info = new ListBoxControls.ColoredListBox.TooltipItem(null, string.Format(Resources3.StringTable.GetString2(385164), effectName, effectType, shapeName));
                    // The Effect itself is the item's value, which is how OnButtonOKClick gets
                    // back to it.
                    AnimationModels.ValueItem item = new AnimationModels.ValueItem(tempEffectForDisplay, name, info);
                    forEach.Items.Add(item);
                }
            }

            forEach.DisplayMember = Resources3.StringTable.GetString2(141900);
            forEach.ValueMember = Resources3.StringTable.GetString2(141918);
            if (forEach.Items.Count > 0)
            {
                forEach.SelectedIndex = 0;
            }

            forEach.Refresh();
        }

        /// <summary>
        /// Shared by both radio buttons; it also fires for the button being unchecked, and then
        /// shows the scope that is still checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Before any refresh has filled sortEffect, toggling does nothing and the list stays
            // as it is.
            if (sortEffect.Count <= 0) { return; }

            if (radioButton1.Checked == true)
            {
                DisplayEffects(EffectScope.SelectedShape);
            }
            else if (radioButton2.Checked == true)
            {
                DisplayEffects(EffectScope.AllSlideShape);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshUI();
        }

        /// <summary>
        /// Needs at least one selected effect and a selected class, otherwise shows a message and
        /// returns without changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonOKClick(object sender, EventArgs e)
        {
            if (forEach.SelectedItems.Count <= 0)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(385190), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }
            if (comboBox1.SelectedIndex == -1)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(385214), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                return;
            }

            // The cast relies on the combo items built in the constructor, whose values are
            // EffectTypeClassType.
            EffectTypeClassType effectType = (EffectTypeClassType)(comboBox1.SelectedItem as AnimationModels.ValueItem).ObjValue;

            Microsoft.Office.Interop.PowerPoint._Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
            bool success = true;
            // Every selected item is tried even after a failure; items whose value is not an
            // Effect are skipped.
            foreach (object obj in forEach.SelectedItems)
            {
                AnimationModels.ValueItem pathItemObj = obj as AnimationModels.ValueItem;
                if (pathItemObj != null)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect effect = pathItemObj.ObjValue as Microsoft.Office.Interop.PowerPoint.Effect;
                    // Applies the chosen class to the effect, passing its own shape, with
                    // AnimClassType as the property to copy.
                    SyvoMex.HRESULT hr = Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimClassType, effect.Shape, effect, effectType);

                    // One non-S_OK result makes the whole run count as failed.
                    success &= (hr == SyvoMex.HRESULT.S_OK);
                }
            }

            if (success == true)
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(385240), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                // Re-reads the slides so the list shows the effects as they are after the change.
                buttonRefresh_Click(null, EventArgs.Empty);
            }
            else
            {
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(385254), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
            }
        }

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base form clean
        /// up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. Both radio buttons route CheckedChanged to
        /// OnCheckedChanged, blackbutton's Click goes to OnButtonOKClick, and radioButton1 starts
        /// checked before its handler is attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationEffectPanel));
            radioButton2 = new SyvoMex.QuickControl.AnimRadioButton();
            radioButton1 = new SyvoMex.QuickControl.AnimRadioButton();
            comboBox1 = new Controls.FlatComboBox();
            ShapeAnimationTitle = new Labels.DefaultLabel();
            panel1 = new App.Layout.DesignPanel();
            forEach = new ListBoxControls.ColoredListBox();
            emphasizeTitle = new Labels.DefaultLabel();
            blackbutton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.BackColor = System.Drawing.Color.Transparent;
            radioButton2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            radioButton2.ForeColor = System.Drawing.Color.Black;
            radioButton2.Location = new System.Drawing.Point(122, 83);
            radioButton2.Name = Resources3.StringTable.GetString2(182278);
            radioButton2.Size = new System.Drawing.Size(86, 21);
            radioButton2.TabIndex = 0;
            radioButton2.TabStop = true;
            radioButton2.Text = Resources3.StringTable.GetString2(385268);
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += OnCheckedChanged;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.BackColor = System.Drawing.Color.Transparent;
            radioButton1.Checked = true;
            radioButton1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            radioButton1.ForeColor = System.Drawing.Color.Black;
            radioButton1.Location = new System.Drawing.Point(20, 83);
            radioButton1.Name = Resources3.StringTable.GetString2(182340);
            radioButton1.Size = new System.Drawing.Size(74, 21);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = Resources3.StringTable.GetString2(385282);
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += OnCheckedChanged;
            // 
            // comboBox1
            // 
            comboBox1.BackColor = System.Drawing.Color.White;
            comboBox1.SetTag(null);
            comboBox1.HoverBorderColor = System.Drawing.Color.Red;
            comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboBox1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            comboBox1.ForeColor = System.Drawing.Color.Black;
            comboBox1.FormattingEnabled = true;
            comboBox1.SetArrowColor(System.Drawing.Color.Black);
            comboBox1.SetItemHeight(15);
            comboBox1.Location = new System.Drawing.Point(20, 34);
            comboBox1.MaxDropDownItems = 100;
            comboBox1.Name = Resources3.StringTable.GetString2(182422);
            comboBox1.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            comboBox1.Size = new System.Drawing.Size(170, 21);
            comboBox1.TabIndex = 29;
            // 
            // ShapeAnimationTitle
            // 
            ShapeAnimationTitle.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            ShapeAnimationTitle.ForeColor = System.Drawing.Color.Black;
            ShapeAnimationTitle.Location = new System.Drawing.Point(6, 12);
            ShapeAnimationTitle.Name = Resources3.StringTable.GetString2(181922);
            ShapeAnimationTitle.Size = new System.Drawing.Size(83, 17);
            ShapeAnimationTitle.TabIndex = 32;
            ShapeAnimationTitle.Text = Resources3.StringTable.GetString2(385294);
            // 
            // panel1
            // 
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel1.DrawBottomLine = true;
            panel1.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            panel1.DrawLeftLine = true;
            panel1.DrawRightLine = true;
            panel1.DrawTopLine = true;
            panel1.ShowBorder = false;
            panel1.BorderWidth = 2;
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(radioButton1);
            panel1.Controls.Add(radioButton2);
            panel1.Controls.Add(forEach);
            panel1.Controls.Add(emphasizeTitle);
            panel1.Controls.Add(ShapeAnimationTitle);
            panel1.Location = new System.Drawing.Point(8, 31);
            panel1.Name = Resources3.StringTable.GetString2(146706);
            panel1.BottomBorderOffset = 0;
            panel1.RightBorderOffset = 0;
            panel1.Size = new System.Drawing.Size(392, 247);
            panel1.TabIndex = 33;
            // 
            // forEach
            // 
            forEach.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(380642))));
            forEach.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            forEach.BorderColor = System.Drawing.Color.FromArgb(108, 108, 108);
            forEach.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            forEach.EnableComplexItems = true;
            forEach.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            forEach.FormattingEnabled = true;
            forEach.IconOffset = 2;
            forEach.IntegralHeight = false;
            forEach.ItemBackColor = System.Drawing.Color.White;
            forEach.ItemHeight = 18;
            forEach.SelectedBackColor = System.Drawing.Color.FromArgb(235, 176, 167);
            forEach.Location = new System.Drawing.Point(20, 108);
            forEach.Name = Resources3.StringTable.GetString2(380704);
            forEach.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            forEach.SelectedBorderColor = System.Drawing.Color.White;
            forEach.ShowNewIcon = true;
            forEach.TooltipsEnabled = true;
            forEach.Size = new System.Drawing.Size(365, 132);
            forEach.TabIndex = 46;
            forEach.ItemTextColor = System.Drawing.Color.FromArgb(123, 123, 123);
            forEach.SelectedTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            forEach.TextOffset = new System.Drawing.Size(0, 0);
            // 
            // emphasizeTitle
            // 
            emphasizeTitle.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            emphasizeTitle.ForeColor = System.Drawing.Color.Black;
            emphasizeTitle.Location = new System.Drawing.Point(8, 63);
            emphasizeTitle.Name = Resources3.StringTable.GetString2(142720);
            emphasizeTitle.Size = new System.Drawing.Size(59, 17);
            emphasizeTitle.TabIndex = 32;
            emphasizeTitle.Text = Resources3.StringTable.GetString2(385312);
            // 
            // blackbutton
            // 
            blackbutton.Location = new System.Drawing.Point(308, 285);
            blackbutton.Name = Resources3.StringTable.GetString2(142986);
            blackbutton.Size = new System.Drawing.Size(83, 29);
            blackbutton.TabIndex = 34;
            blackbutton.Text = Resources3.StringTable.GetString2(55914);
            blackbutton.Click += OnButtonOKClick;
            // 
            // AnimationEffectPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            ClientSize = new System.Drawing.Size(412, 331);
            Controls.Add(blackbutton);
            Controls.Add(panel1);
            ForeColor = System.Drawing.Color.Lime;
            Location = new System.Drawing.Point(0, 0);
            Name = Resources3.StringTable.GetString2(385326);
            ShowRefreshButton = true;
            Text = Resources3.StringTable.GetString2(385364);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(blackbutton, 0);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);

        }

        // Nested Types

        sealed class ShapeMatcher
        {
            /// <summary>
            /// The shape being looked for; ContainsShape sets it before IsTargetShape is used.
            /// </summary>
            public Shape shape;
    
            /// <summary>
            /// With the Id test, two shapes whose parents are both not Slide objects compare their
            /// null slide IDs as equal, so an equal Id alone makes them match.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTargetShape(Microsoft.Office.Interop.PowerPoint.Shape sp)
            {
                // A reference match alone is not enough under WPS, so there two shapes also count
                // as the same when their Id values are equal and they lie on the same slide.
                // Under PowerPoint only the same object reference matches.
                return
                 ReferenceEquals(shape, sp)
                 || (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS && shape.Id == sp.Id
                     && (shape.Parent as Slide)?.SlideID == (sp.Parent as Slide)?.SlideID);
            }
        }
    }
}
