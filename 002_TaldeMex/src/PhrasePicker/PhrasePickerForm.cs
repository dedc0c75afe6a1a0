/*
 * A topmost floating form where the user builds a text value in textInput. The text can be typed,
 * taken from a saved preset entry, or extended by appending a canned phrase picked by group and
 * then by item. The constructor fills four fixed phrase lists and the group combo. Choosing a
 * group rebinds phraseComboBox to the matching list, choosing a phrase fills previewInput, and
 * insertButton appends that preview to textInput. Subscribers of Submitted receive the text, with
 * the context object from ShowPrompt, on OK, on deactivation, or on the exit button; an expand
 * toggle adds a multiline editor that writes back into textInput.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PhrasePicker
{
    internal partial class PhrasePickerForm : FloatingExitButton.ExitButtonForm
    {
        /// <summary>
        /// Pairs two strings for one phrase. An instance is stored as the ObjValue of a ValueItem
        /// so phraseComboBox can hand it back, and phraseComboBox_SelectedIndexChanged copies its
        /// PreviewText into previewInput.
        /// </summary>
        private class PhraseItem
        {
            public string PreviewText;
            public string InsertText;
            public PhraseItem(string previewText, string insertText)
            {
                this.PreviewText = previewText;
                this.InsertText = insertText;
            }
        }
        /// <summary>
        /// The first argument receives _context, not the form, and the second receives textInput's
        /// text at the moment of submission.
        /// </summary>
        internal delegate void TextSubmittedHandler(object sebder, string str);
        /// <summary>
        /// Set to true by the constructor and then overwritten by each ShowPrompt call with its b
        /// argument.
        /// </summary>
        private bool _promptOption;
        /// <summary>
        /// Each list holds ValueItem entries that wrap a PhraseItem and is bound as
        /// phraseComboBox.DataSource when its group is selected. The matching Load method clears a
        /// list before refilling it, so calling it again does not duplicate entries.
        /// </summary>
        private ArrayList _emoticonPhrases,
            _commonPhrases,
            _internetPhrases,
            _activityPhrases;
        /// <summary>
        /// Backing field for Submitted. The handlers read it directly, and a null value means there
        /// are no subscribers, so every raise site checks it first.
        /// </summary>
        private TextSubmittedHandler _submitted;
        /// <summary>
        /// Backing field for the Closed event declared below; only buttonExit_Click raises it.
        /// </summary>
        private EventHandler _closed;
        /// <summary>
        /// Opaque value supplied by ShowPrompt and passed back as the first argument of every
        /// Submitted call. It stays null if ShowPrompt has not been called.
        /// </summary>
        private object _context;
        /// <summary>
        /// False means the collapsed layout. expandButton_Click flips it and derives from it
        /// multilineInput's visibility, phrasePanel's Y position (72 or 135) and the form height
        /// (218 or 292) before DPI scaling.
        /// </summary>
        private bool _expanded;
        private IContainer components;
        /// <summary>
        /// The composed text lives here. The control is set up in InitializeComponent with
        /// ValueType String, so its Text holds free text rather than a number.
        /// </summary>
        private Controls2.NumericUpDown2 textInput;
        private Controls.FlatComboBox groupComboBox;
        private Controls.FlatComboBox phraseComboBox;
        private Label groupLabel;
        /// <summary>
        /// Shows the PreviewText of the selected phrase; insertButton_Click appends this control's
        /// current text.
        /// </summary>
        private Controls2.NumericUpDown2 previewInput;
        private App.Layout.DesignPanel phrasePanel;
        private RichTextBox hintTextBox;
        private App.Controls.RoundedButton okButton;
        private ButtonControls2.StatefulButton insertButton;
        /// <summary>
        /// Its first entry is a placeholder string, and the entries after it are preset names.
        /// </summary>
        private Controls.FlatComboBox presetComboBox;
        private ButtonControls2.StatefulButton expandButton;
        /// <summary>
        /// Hidden until expanded. Its text is copied from textInput on each toggle and copied back
        /// on every change.
        /// </summary>
        private App.TextInput.PlaceholderTextBox multilineInput;
        private Labels.DefaultLabel titleLabel;
        private PictureBox separatorLine;
        private Label textLabel;

        /// <summary>
        /// Lock-free subscription. The loop reads the current delegate, combines the new handler
        /// into it and swaps the result in only if the field still holds what was read. If another
        /// thread changed the field meanwhile, CompareExchange returns the newer value, the
        /// comparison fails and the combine is retried on that value, so neither concurrent add is
        /// lost.
        /// </summary>
        public event TextSubmittedHandler Submitted
        {
            add
            {
                TextSubmittedHandler handler = this._submitted;
                TextSubmittedHandler handler2;
                do
                {
                    handler2 = handler;
                    handler = System.Threading.Interlocked.CompareExchange<TextSubmittedHandler>(
                        ref this._submitted,
                        (TextSubmittedHandler)System.Delegate.Combine(handler2, value),
                        handler2
                    );
                } while (handler != handler2);
            }
            // Same retry loop using Delegate.Remove. Removing a handler that is not subscribed
            // leaves the list as it was, and removing the last one leaves the field null, which
            // the raise sites treat as no subscribers.
            remove
            {
                TextSubmittedHandler handler = this._submitted;
                TextSubmittedHandler handler2;
                do
                {
                    handler2 = handler;
                    handler = System.Threading.Interlocked.CompareExchange<TextSubmittedHandler>(
                        ref this._submitted,
                        (TextSubmittedHandler)System.Delegate.Remove(handler2, value),
                        handler2
                    );
                } while (handler != handler2);
            }
        }

        /// <summary>
        /// Declared with new, so it hides Form.Closed. Code that subscribes through a
        /// PhrasePickerForm reference attaches here and is notified from buttonExit_Click. Code
        /// that subscribes through a Form reference attaches to the base event instead.
        /// </summary>
        public new event EventHandler Closed
        {
            add
            {
                EventHandler eventHandler = this._closed;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref this._closed,
                        (EventHandler)System.Delegate.Combine(eventHandler2, value),
                        eventHandler2
                    );
                } while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this._closed;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(
                        ref this._closed,
                        (EventHandler)System.Delegate.Remove(eventHandler2, value),
                        eventHandler2
                    );
                } while (eventHandler != eventHandler2);
            }
        }

        public PhrasePickerForm(Form frm)
        {
            // The lists are created before InitializeComponent wires the combo handlers and before
            // any group can be selected, so groupComboBox_SelectedIndexChanged never binds a null
            // DataSource.
            this._promptOption = true;
            this._emoticonPhrases = new ArrayList();
            this._commonPhrases = new ArrayList();
            this._internetPhrases = new ArrayList();
            this._activityPhrases = new ArrayList();
            this.InitializeComponent();

            // Adding items does not change SelectedIndex, so no handler runs here. The order
            // matters: index 0, which PhrasePickerForm_Load selects, is PhraseGroup.常用短语. Each
            // ValueItem carries the enum value that groupComboBox_SelectedIndexChanged reads back
            // from ObjValue.
            groupComboBox.Items.Clear();
            this.groupComboBox.Items.Add(
                new AnimationModels.ValueItem(
                    PhrasePickerForm.PhraseGroup.常用短语,
                    Resources3.StringTable.GetString2(410912),
                    null
                )
            );
            this.groupComboBox.Items.Add(
                new AnimationModels.ValueItem(
                    PhrasePickerForm.PhraseGroup.网络用语,
                    Resources3.StringTable.GetString2(410926),
                    null
                )
            );
            this.groupComboBox.Items.Add(
                new AnimationModels.ValueItem(
                    PhrasePickerForm.PhraseGroup.活动习惯,
                    Resources3.StringTable.GetString2(410938),
                    null
                )
            );
            this.groupComboBox.Items.Add(
                new AnimationModels.ValueItem(
                    PhrasePickerForm.PhraseGroup.颜文字,
                    Resources3.StringTable.GetString2(410950),
                    null
                )
            );

            // The same two member names are applied to phraseComboBox when it is rebound, so both
            // combos display and value ValueItem entries the same way.
            this.groupComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
            this.groupComboBox.ValueMember = Resources3.StringTable.GetString2(141918);

            // Reads stored entries under StoreKey.新局域PIN码 and casts the result to a list of
            // PresetItem. A null or empty result disables presetComboBox and leaves it without
            // items.
            List<PresetModels.PresetItem> list =
                (List<PresetModels.PresetItem>)XmlSettings.SettingsStore.GetInstance()
                .LoadEntries(XmlSettings.SettingsStore.StoreKey.新局域PIN码, true);

            if (list != null && list.Count > 0)
            {
                presetComboBox.Enabled = true;
                // The placeholder goes first so the combo opens on a non-preset entry.
                // presetComboBox_SelectedIndexChanged skips it, and buttonExit_Click does not
                // submit while textInput still equals this string.
                presetComboBox.Items.Add(Resources3.StringTable.GetString2(37290));

                foreach (PresetModels.PresetItem preset in list)
                {
                    presetComboBox.Items.Add(preset.Name);
                }
            }
            else
            {
                presetComboBox.Enabled = false;
            }

            // All four lists are filled here, before the form is shown, so the Load handler's
            // group selection always finds data.
            this.LoadCommonPhrases();
            this.LoadInternetPhrases();
            this.LoadActivityPhrases();
            this.LoadEmoticonPhrases();
            // Hands frm to the base class.
            this.SetParentForm(frm);
            // Starts in the collapsed layout. phrasePanel moves up from its designer Y of 135 to
            // 72, the multiline editor is hidden, and the form shrinks to 462x218 after DPI
            // scaling. ShowPrompt repeats these three steps, and expandButton_Click uses the same
            // values for its collapsed branch.
            phrasePanel.Location = global::Layout.GeometryHelper.ScalePointToDpi(new Point(15, 72));

            multilineInput.Visible = false;

            // This replaces the designer ClientSize of 478x292 and raises SizeChanged, so
            // PhrasePickerForm_SizeChanged runs once here.
            Size = global::Layout.GeometryHelper.ScaleSizeToDpi(new Size(462, 218));
            expandButton.NormalImage = App.Images.ImageResources2.ExpandArrowImage();
        }

        /// <summary>
        /// Prepares the form for a new prompt but does not show it. a becomes the context echoed in
        /// Submitted, b is stored in _promptOption, and c becomes the starting text, falling back
        /// to the same string-table default the designer uses when c is null. The layout is reset
        /// to the collapsed positions and size.
        /// </summary>
        public void ShowPrompt(object a, bool b, string c = null)
        {
            _promptOption = b;
            _context = a;
            textInput.Text = c ?? Resources3.StringTable.GetString2(142330);
            phrasePanel.Location = global::Layout.GeometryHelper.ScalePointToDpi(new Point(15, 72));

            multilineInput.Visible = false;

            Size = global::Layout.GeometryHelper.ScaleSizeToDpi(new Size(462, 218));
            expandButton.NormalImage = App.Images.ImageResources2.ExpandArrowImage();
        }

        /// <summary>
        /// Setting index 0 raises groupComboBox_SelectedIndexChanged, which binds the first group's
        /// phrases and, through phraseComboBox, fills previewInput. Focus then goes to textInput
        /// with the caret at the end, so typing continues the existing text.
        /// </summary>
        private void PhrasePickerForm_Load(object a, EventArgs b)
        {
            groupComboBox.SelectedIndex = 0;

            textInput.Select();
            textInput.MoveCaretToEnd();
        }

        /// <summary>
        /// Keeps insertButton and presetComboBox as tall as textInput whenever the form resizes,
        /// including after the constructor's and expandButton_Click's Size changes.
        /// </summary>
        private void PhrasePickerForm_SizeChanged(object a, EventArgs b)
        {
            insertButton.Height = textInput.Height;
            presetComboBox.Height = textInput.Height;
        }

        /// <summary>
        /// Builds 20 entries. Each ValueItem wraps a PhraseItem built from two string-table
        /// entries, with a third entry as the text phraseComboBox displays.
        /// </summary>
        private void LoadEmoticonPhrases()
        {
            this._emoticonPhrases.Clear();

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(410962),
                        Resources3.StringTable.GetString2(410976)
                    ),
                    Resources3.StringTable.GetString2(411006),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411020),
                        Resources3.StringTable.GetString2(411036)
                    ),
                    Resources3.StringTable.GetString2(411102),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411114),
                        Resources3.StringTable.GetString2(411132)
                    ),
                    Resources3.StringTable.GetString2(411200),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411212),
                        Resources3.StringTable.GetString2(411226)
                    ),
                    Resources3.StringTable.GetString2(411284),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411298),
                        Resources3.StringTable.GetString2(411312)
                    ),
                    Resources3.StringTable.GetString2(411368),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411382),
                        Resources3.StringTable.GetString2(411396)
                    ),
                    Resources3.StringTable.GetString2(411438),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411450),
                        Resources3.StringTable.GetString2(411462)
                    ),
                    Resources3.StringTable.GetString2(411510),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411522),
                        Resources3.StringTable.GetString2(411538)
                    ),
                    Resources3.StringTable.GetString2(411578),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411586),
                        Resources3.StringTable.GetString2(411602)
                    ),
                    Resources3.StringTable.GetString2(411650),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411660),
                        Resources3.StringTable.GetString2(411676)
                    ),
                    Resources3.StringTable.GetString2(411736),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411746),
                        Resources3.StringTable.GetString2(411762)
                    ),
                    Resources3.StringTable.GetString2(411822),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411832),
                        Resources3.StringTable.GetString2(411846)
                    ),
                    Resources3.StringTable.GetString2(411874),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411886),
                        Resources3.StringTable.GetString2(411900)
                    ),
                    Resources3.StringTable.GetString2(411928),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411940),
                        Resources3.StringTable.GetString2(411954)
                    ),
                    Resources3.StringTable.GetString2(411982),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(411994),
                        Resources3.StringTable.GetString2(412010)
                    ),
                    Resources3.StringTable.GetString2(412040),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(412054),
                        Resources3.StringTable.GetString2(412070)
                    ),
                    Resources3.StringTable.GetString2(412100),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(412114),
                        Resources3.StringTable.GetString2(412130)
                    ),
                    Resources3.StringTable.GetString2(412160),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(412174),
                        Resources3.StringTable.GetString2(412190)
                    ),
                    Resources3.StringTable.GetString2(412222),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(412238),
                        Resources3.StringTable.GetString2(412254)
                    ),
                    Resources3.StringTable.GetString2(412286),
                    null
                )
            );

            this._emoticonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(412302),
                        Resources3.StringTable.GetString2(412318)
                    ),
                    Resources3.StringTable.GetString2(412350),
                    null
                )
            );
        }

        /// <summary>
        /// Builds four entries with the same shape as the other phrase lists. This list is also the
        /// fallback for any group value that groupComboBox_SelectedIndexChanged does not match.
        /// </summary>
        private void LoadCommonPhrases()
        {
            this._commonPhrases.Clear();

            this._commonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(56346),
                        Resources3.StringTable.GetString2(412366)
                    ),
                    Resources3.StringTable.GetString2(231108),
                    null
                )
            );

            this._commonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(56404),
                        Resources3.StringTable.GetString2(412386)
                    ),
                    Resources3.StringTable.GetString2(231118),
                    null
                )
            );

            this._commonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(57152),
                        Resources3.StringTable.GetString2(412406)
                    ),
                    Resources3.StringTable.GetString2(371772),
                    null
                )
            );

            this._commonPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(57184),
                        Resources3.StringTable.GetString2(412424)
                    ),
                    Resources3.StringTable.GetString2(371764),
                    null
                )
            );
        }

        /// <summary>
        /// Builds two entries. Each entry's display text uses the same string-table id as its
        /// PhraseItem's second string, so the combo shows that string.
        /// </summary>
        private void LoadInternetPhrases()
        {
            this._internetPhrases.Clear();

            this._internetPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(407318),
                        Resources3.StringTable.GetString2(412442)
                    ),
                    Resources3.StringTable.GetString2(412442),
                    null
                )
            );

            this._internetPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(69162),
                        Resources3.StringTable.GetString2(412456)
                    ),
                    Resources3.StringTable.GetString2(412456),
                    null
                )
            );
        }

        /// <summary>
        /// Builds six entries with the same ValueItem(PhraseItem, display, null) shape.
        /// </summary>
        private void LoadActivityPhrases()
        {
            this._activityPhrases.Clear();

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(56444),
                        Resources3.StringTable.GetString2(412466)
                    ),
                    Resources3.StringTable.GetString2(412494),
                    null
                )
            );

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(56450),
                        Resources3.StringTable.GetString2(412502)
                    ),
                    Resources3.StringTable.GetString2(412530),
                    null
                )
            );

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(64558),
                        Resources3.StringTable.GetString2(412538)
                    ),
                    Resources3.StringTable.GetString2(412566),
                    null
                )
            );

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(64552),
                        Resources3.StringTable.GetString2(412574)
                    ),
                    Resources3.StringTable.GetString2(412602),
                    null
                )
            );

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(121688),
                        Resources3.StringTable.GetString2(412610)
                    ),
                    Resources3.StringTable.GetString2(412638),
                    null
                )
            );

            this._activityPhrases.Add(
                new AnimationModels.ValueItem(
                    new PhrasePickerForm.PhraseItem(
                        Resources3.StringTable.GetString2(407040),
                        Resources3.StringTable.GetString2(412646)
                    ),
                    Resources3.StringTable.GetString2(412674),
                    null
                )
            );
        }

        /// <summary>
        /// BeginInvoke runs the Submitted handlers asynchronously and does not wait for them.
        /// Deactivate is unhooked around Hide because hiding the active form deactivates it, and
        /// PhrasePickerForm_Deactivate would otherwise submit the same text a second time.
        /// </summary>
        private void okButton_Click(object a, EventArgs b)
        {
            if (_submitted != null)
            {
                _submitted.BeginInvoke(_context, textInput.Text, null, null);
            }

            DialogResult = DialogResult.OK;

            this.Deactivate -= this.PhrasePickerForm_Deactivate;
            this.Hide();
            this.Deactivate += this.PhrasePickerForm_Deactivate;
        }

        /// <summary>
        /// If visibility changes before the window handle exists, the form closes itself instead of
        /// staying in that state.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs a)
        {
            base.OnVisibleChanged(a);

            if (!this.IsHandleCreated)
            {
                Close();
            }
        }

        /// <summary>
        /// Picks the list for the selected group, defaulting to _commonPhrases. DataSource is
        /// assigned before the member names and SelectedIndex 0 is set last. Setting the index
        /// raises phraseComboBox_SelectedIndexChanged, so previewInput shows the first phrase of
        /// the new group. A list with no entries would make that index assignment throw, and all
        /// four lists here have entries.
        /// </summary>
        private void groupComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            AnimationModels.ValueItem item = this.groupComboBox.SelectedItem as AnimationModels.ValueItem;
            if (item != null)
            {
                // The unboxing cast requires ObjValue to hold a PhraseGroup, which the
                // constructor's ValueItem entries provide.
                PhrasePickerForm.PhraseGroup group = (PhrasePickerForm.PhraseGroup)item.ObjValue;
                ArrayList arrayList = this._commonPhrases;
                if (group == PhrasePickerForm.PhraseGroup.网络用语)
                {
                    arrayList = this._internetPhrases;
                }
                else if (group == PhrasePickerForm.PhraseGroup.活动习惯)
                {
                    arrayList = this._activityPhrases;
                }
                else if (group == PhrasePickerForm.PhraseGroup.颜文字)
                {
                    arrayList = this._emoticonPhrases;
                }
                this.phraseComboBox.DataSource = arrayList;
                this.phraseComboBox.DisplayMember = Resources3.StringTable.GetString2(141900);
                this.phraseComboBox.ValueMember = Resources3.StringTable.GetString2(141918);
                this.phraseComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only refreshes the preview and leaves textInput unchanged. The cast requires the bound
        /// item's ObjValue to be a PhraseItem, which every Load method supplies.
        /// </summary>
        private void phraseComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            AnimationModels.ValueItem item =
                this.phraseComboBox.SelectedItem as AnimationModels.ValueItem;
            if (item != null)
            {
                PhrasePickerForm.PhraseItem phrase =
                    (PhrasePickerForm.PhraseItem)item.ObjValue;
                previewInput.Text = phrase.PreviewText;
            }
        }

        /// <summary>
        /// Plain concatenation with no separator. For example, textInput "abc" and preview "xy"
        /// give "abcxy". Any manual edit made in previewInput is what gets appended.
        /// </summary>
        private void insertButton_Click(object a, EventArgs b)
        {
            textInput.Text += previewInput.Text;
        }

        private void previewInput_ValueChanged(object a, EventArgs b)
        {
        }

        private void textInput_ValueChanged(object a, EventArgs b)
        {
        }

        /// <summary>
        /// Clicking outside the form counts as submitting. The current text goes to subscribers
        /// asynchronously each time the form loses activation, and the form then hides.
        /// okButton_Click suppresses this handler so a click does not submit twice.
        /// </summary>
        private void PhrasePickerForm_Deactivate(object a, EventArgs b)
        {
            if (_submitted != null)
            {
                _submitted.BeginInvoke(_context, textInput.Text, null, null);
            }

            Hide();
        }

        /// <summary>
        /// Submits only when the text differs from the placeholder string that also heads
        /// presetComboBox. Closed is raised asynchronously with the form as sender and null event
        /// data, and the parent form is reactivated afterwards.
        /// </summary>
        protected override void buttonExit_Click(object a, EventArgs b)
        {
            if (_submitted != null && textInput.Text != Resources3.StringTable.GetString2(37290))
            {
                _submitted.BeginInvoke(_context, textInput.Text, null, null);
            }
            if (_closed != null)
            {
                _closed.BeginInvoke(this, null, null, null);
            }

            if (ParentForm != null)
                ParentForm.Activate();
        }

        /// <summary>
        /// Copies the chosen preset name into textInput. Selecting the placeholder entry leaves
        /// textInput unchanged.
        /// </summary>
        private void presetComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            if (presetComboBox.Text != Resources3.StringTable.GetString2(37290))
            {
                textInput.Text = presetComboBox.Text;
            }
        }

        /// <summary>
        /// Toggles between two layouts. Going from collapsed to expanded moves phrasePanel from Y
        /// 72 to 135 and grows the height from 218 to 292, which makes room for multilineInput at Y
        /// 64 with height 67. Copying textInput into multilineInput raises
        /// multilineInput_TextChanged, which writes the same text back, so the two controls start
        /// equal.
        /// </summary>
        private void expandButton_Click(object a, EventArgs b)
        {
            _expanded = !_expanded;

            multilineInput.Visible = _expanded;

            phrasePanel.Location = global::Layout.GeometryHelper.ScalePointToDpi(new Point(15, _expanded ? 135 : 72));

            multilineInput.Text = textInput.Text;

            expandButton.NormalImage = _expanded ? App.Images.ImageResources2.CollapseArrowImage() : App.Images.ImageResources2.ExpandArrowImage();

            Size = global::Layout.GeometryHelper.ScaleSizeToDpi(new Size(462, _expanded ? 292 : 218));
        }

        /// <summary>
        /// Every edit in the multiline editor overwrites textInput, so OK, deactivation and exit
        /// all submit what was typed there.
        /// </summary>
        private void multilineInput_TextChanged(object a, EventArgs b)
        {
            textInput.Text = multilineInput.Text;
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal. Any exception thrown while
        /// disposing is caught and discarded.
        /// </summary>
        protected override void Dispose(bool a)
        {
            try
            {
                if (a && components != null)
                    components.Dispose();
                base.Dispose(a);
            }
            catch { }
        }

        /// <summary>
        /// Creates and places every control in unscaled designer coordinates. Some of these values
        /// are overridden at runtime: the constructor and ShowPrompt reset phrasePanel's location
        /// and the form size. presetComboBox sits at the same point as textInput but is wider, 339
        /// against 318. After the SetChildIndex calls, textInput is above presetComboBox in
        /// z-order, so only the combo's right-hand part shows. The Deactivate handler attached here
        /// is the one okButton_Click detaches temporarily.
        /// </summary>
        private void InitializeComponent()
        {
            this.textInput = new Controls2.NumericUpDown2();
            this.groupComboBox = new Controls.FlatComboBox();
            this.phraseComboBox = new Controls.FlatComboBox();
            this.groupLabel = new Label();
            this.previewInput = new Controls2.NumericUpDown2();
            this.phrasePanel = new App.Layout.DesignPanel();
            this.insertButton = new ButtonControls2.StatefulButton();
            this.okButton = new App.Controls.RoundedButton();
            this.hintTextBox = new RichTextBox();
            this.presetComboBox = new Controls.FlatComboBox();
            this.expandButton = new ButtonControls2.StatefulButton();
            this.multilineInput = new App.TextInput.PlaceholderTextBox();
            this.titleLabel = new Labels.DefaultLabel();
            this.separatorLine = new PictureBox();
            this.textLabel = new Label();
            this.phrasePanel.SuspendLayout();
            ((ISupportInitialize)this.okButton).BeginInit();
            ((ISupportInitialize)this.separatorLine).BeginInit();
            SuspendLayout();
            this.textInput.BoundControl = null;
            this.textInput.SetTagValue(null);
            this.textInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Left;
            this.textInput.DecimalPlaces = 2;
            this.textInput.ForeColor = Color.Red;
            this.textInput.ShowUnit = false;
            this.textInput.SetHideSelection(true);
            this.textInput.ImeMode = ImeMode.Disable;
            this.textInput.StepSize = 0.01f;
            this.textInput.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.textInput.Location = new Point(88, 42);
            this.textInput.Margin = new Padding(0);
            this.textInput.MaximumValue = 1.0;
            this.textInput.SetMaxLength(32767);
            this.textInput.MinimumValue = 0.0;
            this.textInput.MinimumSize = new Size(0, 18);
            this.textInput.MixedState = false;
            this.textInput.SetMultiline(true);
            this.textInput.Name = Resources3.StringTable.GetString2(412682);
            this.textInput.Size = new Size(318, 23);
            this.textInput.UnitSuffix = string.Empty;
            this.textInput.TabIndex = 28;
            this.textInput.Text = Resources3.StringTable.GetString2(142330);
            this.textInput.SetTextAlign(HorizontalAlignment.Left);
            this.textInput.TextColor = SystemColors.WindowText;
            this.textInput.AddValueChangedHandler(textInput_ValueChanged);
            this.groupComboBox.BackColor = Color.White;
            this.groupComboBox.SetTag(null);
            this.groupComboBox.SetHighlightColor(Color.FromArgb(255, 226, 221));
            this.groupComboBox.BorderColor = Color.DarkGray;
            this.groupComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.groupComboBox.FlatStyle = FlatStyle.Flat;
            this.groupComboBox.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.groupComboBox.ForeColor = Color.Black;
            this.groupComboBox.FormattingEnabled = true;
            this.groupComboBox.SetArrowColor(Color.Black);
            this.groupComboBox.SetItemHeight(15);
            this.groupComboBox.Location = new Point(73, 11);
            this.groupComboBox.MaxDropDownItems = 12;
            this.groupComboBox.Name = Resources3.StringTable.GetString2(412718);
            this.groupComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.groupComboBox.Size = new Size(79, 21);
            this.groupComboBox.TabIndex = 29;
            this.groupComboBox.SelectedIndexChanged += this.groupComboBox_SelectedIndexChanged;
            this.phraseComboBox.BackColor = Color.White;
            this.phraseComboBox.SetTag(null);
            this.phraseComboBox.SetHighlightColor(Color.FromArgb(255, 226, 221));
            this.phraseComboBox.BorderColor = Color.DarkGray;
            this.phraseComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.phraseComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.phraseComboBox.FlatStyle = FlatStyle.Flat;
            this.phraseComboBox.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.phraseComboBox.ForeColor = Color.Black;
            this.phraseComboBox.FormattingEnabled = true;
            this.phraseComboBox.SetArrowColor(Color.Black);
            this.phraseComboBox.SetItemHeight(15);
            this.phraseComboBox.Location = new Point(157, 11);
            this.phraseComboBox.MaxDropDownItems = 12;
            this.phraseComboBox.Name = Resources3.StringTable.GetString2(412762);
            this.phraseComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.phraseComboBox.Size = new Size(90, 21);
            this.phraseComboBox.TabIndex = 30;
            this.phraseComboBox.SelectedIndexChanged += this.phraseComboBox_SelectedIndexChanged;
            this.groupLabel.AutoSize = true;
            this.groupLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.groupLabel.ForeColor = Color.Black;
            this.groupLabel.Location = new Point(6, 12);
            this.groupLabel.Name = Resources3.StringTable.GetString2(219156);
            this.groupLabel.Size = new Size(68, 17);
            this.groupLabel.TabIndex = 31;
            this.groupLabel.Text = Resources3.StringTable.GetString2(412804);
            this.previewInput.BoundControl = null;
            this.previewInput.SetTagValue(null);
            this.previewInput.LayoutType = Controls2.NumericUpDown2.LayoutKind.Left;
            this.previewInput.DecimalPlaces = 2;
            this.previewInput.Font = new Font(Resources3.StringTable.GetString2(56636), 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.previewInput.ForeColor = Color.DarkSlateGray;
            this.previewInput.ShowUnit = false;
            this.previewInput.SetHideSelection(true);
            this.previewInput.ImeMode = ImeMode.Disable;
            this.previewInput.StepSize = 0.01f;
            this.previewInput.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.previewInput.Location = new Point(252, 11);
            this.previewInput.Margin = new Padding(0);
            this.previewInput.MaximumValue = 1.0;
            this.previewInput.SetMaxLength(32767);
            this.previewInput.MinimumValue = 0.0;
            this.previewInput.MinimumSize = new Size(0, 18);
            this.previewInput.MixedState = false;
            this.previewInput.SetMultiline(true);
            this.previewInput.Name = Resources3.StringTable.GetString2(412818);
            this.previewInput.Size = new Size(124, 20);
            this.previewInput.UnitSuffix = string.Empty;
            this.previewInput.TabIndex = 28;
            this.previewInput.Text = Resources3.StringTable.GetString2(412840);
            this.previewInput.SetTextAlign(HorizontalAlignment.Left);
            this.previewInput.TextColor = SystemColors.WindowText;
            this.previewInput.AddValueChangedHandler(previewInput_ValueChanged);
            this.phrasePanel.BackColor = Color.White;
            this.phrasePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.phrasePanel.DrawBottomLine = true;
            this.phrasePanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.phrasePanel.DrawLeftLine = true;
            this.phrasePanel.DrawRightLine = true;
            this.phrasePanel.DrawTopLine = true;
            this.phrasePanel.ShowBorder = false;
            this.phrasePanel.BorderWidth = 2;
            this.phrasePanel.Controls.Add(this.groupComboBox);
            this.phrasePanel.Controls.Add(this.phraseComboBox);
            this.phrasePanel.Controls.Add(this.previewInput);
            this.phrasePanel.Controls.Add(this.insertButton);
            this.phrasePanel.Controls.Add(this.okButton);
            this.phrasePanel.Controls.Add(this.hintTextBox);
            this.phrasePanel.Controls.Add(this.groupLabel);
            this.phrasePanel.Location = new Point(15, 135);
            this.phrasePanel.Name = Resources3.StringTable.GetString2(146706);
            this.phrasePanel.BottomBorderOffset = 0;
            this.phrasePanel.RightBorderOffset = 0;
            this.phrasePanel.Size = new Size(443, 140);
            this.phrasePanel.TabIndex = 32;
            this.insertButton.BackColor = Color.White;
            this.insertButton.BackgroundImage = App.Images.ImageResources2.AddButtonImage();
            this.insertButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.insertButton.DisabledImage = null;
            this.insertButton.HoverImage = App.Images.ImageResources2.AddButtonHoverImage();
            this.insertButton.NormalImage = App.Images.ImageResources2.AddButtonImage();
            this.insertButton.PressedImage = App.Images.ImageResources2.AddButtonPressedImage();
            this.insertButton.DisabledBorderColor = Color.White;
            this.insertButton.DisabledBackColor = Color.Transparent;
            this.insertButton.FlatAppearance.BorderSize = 0;
            this.insertButton.FlatStyle = FlatStyle.Flat;
            this.insertButton.ForeColor = Color.FromArgb(66, 66, 66);
            this.insertButton.HoverBorderColor = Color.White;
            this.insertButton.HoverBackColor = Color.Transparent;
            this.insertButton.Location = new Point(382, 9);
            this.insertButton.Name = Resources3.StringTable.GetString2(360430);
            this.insertButton.NormalBorderColor = Color.White;
            this.insertButton.NormalBackColor = Color.Transparent;
            this.insertButton.PressedBorderColor = Color.White;
            this.insertButton.PressedBackColor = Color.Transparent;
            this.insertButton.ShowBorder = false;
            this.insertButton.ShowBackColor = false;
            this.insertButton.Size = new Size(49, 22);
            this.insertButton.TabIndex = 33;
            this.insertButton.UseVisualStyleBackColor = false;
            this.insertButton.Click += this.insertButton_Click;
            this.okButton.AutoSize = false;
            this.okButton.BorderColor = Color.FromArgb(253, 91, 74);
            this.okButton.HoverBorderColor = Color.FromArgb(255, 58, 24);
            this.okButton.PressedBorderColor = Color.FromArgb(255, 99, 71);
            this.okButton.BorderWidth = 1;
            this.okButton.FillColor = Color.FromArgb(253, 91, 74);
            this.okButton.ButtonFont = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.okButton.DialogResult = DialogResult.None;
            this.okButton.DisabledColor = Color.FromArgb(204, 204, 204);
            this.okButton.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.okButton.ForeColor = Color.White;
            this.okButton.HoverColor = Color.FromArgb(255, 58, 24);
            this.okButton.Location = new Point(364, 112);
            this.okButton.Name = Resources3.StringTable.GetString2(142986);
            this.okButton.PressedColor = Color.FromArgb(230, 70, 41);
            this.okButton.Radius = 2;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new Size(72, 24);
            this.okButton.TabIndex = 37;
            this.okButton.TabStop = false;
            this.okButton.Text = Resources3.StringTable.GetString2(412850);
            this.okButton.TextColor = Color.White;
            this.okButton.DisabledTextColor = Color.Gray;
            this.okButton.HoverTextColor = Color.White;
            this.okButton.Click += this.okButton_Click;
            this.hintTextBox.BackColor = Color.White;
            this.hintTextBox.BorderStyle = BorderStyle.None;
            this.hintTextBox.Font = new Font(Resources3.StringTable.GetString2(56636), 8.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.hintTextBox.ForeColor = Color.FromArgb(108, 108, 108);
            this.hintTextBox.Location = new Point(3, 40);
            this.hintTextBox.Name = Resources3.StringTable.GetString2(221472);
            this.hintTextBox.ReadOnly = true;
            this.hintTextBox.Size = new Size(437, 70);
            this.hintTextBox.TabIndex = 32;
            this.hintTextBox.Text = Resources3.StringTable.GetString2(412860);
            this.presetComboBox.BackColor = Color.White;
            this.presetComboBox.SetTag(null);
            this.presetComboBox.SetHighlightColor(Color.Red);
            this.presetComboBox.BorderColor = Color.FromArgb(235, 235, 235);
            this.presetComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.presetComboBox.FlatStyle = FlatStyle.Popup;
            this.presetComboBox.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.presetComboBox.ForeColor = Color.Black;
            this.presetComboBox.FormattingEnabled = true;
            this.presetComboBox.SetArrowColor(Color.Black);
            this.presetComboBox.SetItemHeight(17);
            this.presetComboBox.Location = new Point(88, 42);
            this.presetComboBox.MaxDropDownItems = 12;
            this.presetComboBox.Name = Resources3.StringTable.GetString2(413044);
            this.presetComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.presetComboBox.Size = new Size(339, 23);
            this.presetComboBox.TabIndex = 50;
            this.presetComboBox.SelectedIndexChanged += this.presetComboBox_SelectedIndexChanged;
            this.expandButton.BackColor = Color.FromArgb(246, 246, 246);
            this.expandButton.BackgroundImage = App.Images.ImageResources2.ExpandArrowImage();
            this.expandButton.BackgroundImageLayout = ImageLayout.Center;
            this.expandButton.DisabledImage = null;
            this.expandButton.HoverImage = null;
            this.expandButton.NormalImage = App.Images.ImageResources2.ExpandArrowImage();
            this.expandButton.PressedImage = null;
            this.expandButton.DisabledBorderColor = Color.White;
            this.expandButton.DisabledBackColor = Color.Transparent;
            this.expandButton.FlatAppearance.BorderColor = Color.FromArgb(235, 235, 235);
            this.expandButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(230, 218, 214);
            this.expandButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 224);
            this.expandButton.FlatStyle = FlatStyle.Flat;
            this.expandButton.ForeColor = Color.Transparent;
            this.expandButton.HoverBorderColor = Color.White;
            this.expandButton.HoverBackColor = Color.Transparent;
            this.expandButton.Location = new Point(429, 42);
            this.expandButton.Margin = new Padding(0);
            this.expandButton.Name = Resources3.StringTable.GetString2(413072);
            this.expandButton.NormalBorderColor = Color.White;
            this.expandButton.NormalBackColor = Color.Transparent;
            this.expandButton.PressedBorderColor = Color.White;
            this.expandButton.PressedBackColor = Color.Transparent;
            this.expandButton.ShowBorder = false;
            this.expandButton.ShowBackColor = false;
            this.expandButton.Size = new Size(24, 23);
            this.expandButton.TabIndex = 51;
            this.expandButton.UseVisualStyleBackColor = false;
            this.expandButton.Click += this.expandButton_Click;
            this.multilineInput.BorderStyle = BorderStyle.FixedSingle;
            this.multilineInput.PlaceholderText = null;
            this.multilineInput.PlaceholderColor = Color.DarkGray;
            this.multilineInput.Font = new Font(Resources3.StringTable.GetString2(56636), 9f);
            this.multilineInput.Location = new Point(88, 64);
            this.multilineInput.Margin = new Padding(0);
            this.multilineInput.Multiline = true;
            this.multilineInput.Name = Resources3.StringTable.GetString2(413094);
            this.multilineInput.ShowBorder = true;
            this.multilineInput.Size = new Size(365, 67);
            this.multilineInput.TabIndex = 38;
            this.multilineInput.CenterVertically = true;
            this.multilineInput.AllowNewLine = true;
            this.multilineInput.TextChanged += this.multilineInput_TextChanged;
            this.titleLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 10.5f);
            this.titleLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.titleLabel.Location = new Point(12, 5);
            this.titleLabel.Name = Resources3.StringTable.GetString2(142720);
            this.titleLabel.Size = new Size(51, 20);
            this.titleLabel.TabIndex = 52;
            this.titleLabel.Text = Resources3.StringTable.GetString2(413114);
            this.separatorLine.BackColor = Color.FromArgb(235, 235, 235);
            this.separatorLine.Location = new Point(0, 27);
            this.separatorLine.Margin = new Padding(0);
            this.separatorLine.Name = Resources3.StringTable.GetString2(169204);
            this.separatorLine.Size = new Size(462, 1);
            this.separatorLine.TabIndex = 53;
            this.separatorLine.TabStop = false;
            this.textLabel.AutoSize = true;
            this.textLabel.Font = new Font(Resources3.StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textLabel.ForeColor = Color.Black;
            this.textLabel.Location = new Point(21, 44);
            this.textLabel.Name = Resources3.StringTable.GetString2(146722);
            this.textLabel.Size = new Size(68, 17);
            this.textLabel.TabIndex = 31;
            this.textLabel.Text = Resources3.StringTable.GetString2(413124);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = ImageResources.ImageResources2.LoadBitmap062();
            ButtonRightMargin = 5;
            ButtonSize = new Size(17, 17);
            ButtonTopMargin = 5;
            ClientSize = new Size(478, 292);
            Controls.Add(this.separatorLine);
            Controls.Add(this.titleLabel);
            Controls.Add(this.multilineInput);
            Controls.Add(this.expandButton);
            Controls.Add(this.textInput);
            Controls.Add(this.phrasePanel);
            Controls.Add(this.textLabel);
            Controls.Add(this.presetComboBox);
            Location = new Point(0, 0);
            Margin = new Padding(4);
            Name = Resources3.StringTable.GetString2(413138);
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            this.Deactivate += this.PhrasePickerForm_Deactivate;
            base.Load += this.PhrasePickerForm_Load;
            this.SizeChanged += this.PhrasePickerForm_SizeChanged;
            this.Controls.SetChildIndex(this.presetComboBox, 0);
            this.Controls.SetChildIndex(this.textLabel, 0);
            this.Controls.SetChildIndex(this.phrasePanel, 0);
            this.Controls.SetChildIndex(this.textInput, 0);
            this.Controls.SetChildIndex(this.expandButton, 0);
            this.Controls.SetChildIndex(this.multilineInput, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.separatorLine, 0);
            this.phrasePanel.ResumeLayout(false);
            this.phrasePanel.PerformLayout();
            ((ISupportInitialize)this.okButton).EndInit();
            ((ISupportInitialize)this.separatorLine).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
