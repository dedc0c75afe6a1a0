/*
 * Renumbers item paragraphs in Word documents, either the active document or every file under a
 * chosen folder tree. RenumberDocument first walks all paragraphs and groups item paragraphs into
 * sections within chapters by matching their text against string-table patterns. It then rewrites
 * each item's leading number with a counter that restarts per section or per chapter, depending on
 * the mode combo box. The two button handlers call it and then save in place or to a timestamped
 * copy, reporting progress through the shared status label. ProcessFolder recurses through
 * subfolders and collects per-file success and failure lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Dialogs3;
using System.Text.RegularExpressions;

namespace WordNumbering
{
    class BatchNumberingForm : App.Common.TitleBarForm
    {
        private System.ComponentModel.IContainer components;
        private SyvoMex.PocketControls.PaButton.PaStyleButton batchButton;
        private SyvoMex.AnimCheckBox saveCopyCheckBox;
        private Labels.DefaultLabel folderLabel;
        private App.Layout.DesignPanel optionsPanel;
        /// <summary>
        /// Index 0 numbers items per section; any other index numbers them per chapter.
        /// </summary>
        private Controls.FlatComboBox numberingModeComboBox;
        /// <summary>
        /// Although a numeric control, its ValueType is String, and its Text holds the folder path
        /// read by the batch handlers.
        /// </summary>
        private Controls2.NumericUpDown2 folderTextBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton browseButton;
        private Labels.DefaultLabel modeLabel;
        private SyvoMex.PocketControls.PaButton.PaStyleButton currentDocumentButton;
        /// <summary>
        /// Shared progress display for both buttons; RenumberDocument appends its own stage text to
        /// whatever the caller put here.
        /// </summary>
        private Labels.DefaultLabel statusLabel;

        public BatchNumberingForm()
        {
            InitializeComponent();
        }

        void RenumberDocument(Microsoft.Office.Interop.Word.Document document)
        {
            // The caller's text is kept as a prefix so per-document messages stay visible beside
            // the batch counter.
            string originalStatus = statusLabel.Text;
            statusLabel.Text = originalStatus + string.Format(Resources3.StringTable.GetString2(187370));
            // DoEvents lets the label repaint, because the Word loops below run on the UI thread.
            Application.DoEvents();

            // Nesting is chapter, then section, then item paragraphs.
            var chapters = new List<List<List<Microsoft.Office.Interop.Word.Paragraph>>>();
            var itemCount = 0;
            foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in document.Paragraphs)
            {
                var text = paragraph.Range.Text;
                text = text.TrimEnd();
                var chapterPattern1 = Resources3.StringTable.GetString2(187384);
                var chapterPattern2 = Resources3.StringTable.GetString2(187394);
                var itemPattern1 = Resources3.StringTable.GetString2(187418);
                var itemPattern2 = Resources3.StringTable.GetString2(187444);
                var itemPattern3 = Resources3.StringTable.GetString2(187474);
                var itemPattern4 = Resources3.StringTable.GetString2(187508);
                var itemPattern5 = Resources3.StringTable.GetString2(187538);
                var itemPattern6 = Resources3.StringTable.GetString2(187572);
                var sectionPrefixes = new List<string> { Resources3.StringTable.GetString2(187610), Resources3.StringTable.GetString2(187616), Resources3.StringTable.GetString2(187622), Resources3.StringTable.GetString2(187628), Resources3.StringTable.GetString2(187634), Resources3.StringTable.GetString2(187640), Resources3.StringTable.GetString2(187646), Resources3.StringTable.GetString2(187652), Resources3.StringTable.GetString2(187658), Resources3.StringTable.GetString2(187664), Resources3.StringTable.GetString2(187670), Resources3.StringTable.GetString2(187678), Resources3.StringTable.GetString2(187686), Resources3.StringTable.GetString2(187694), Resources3.StringTable.GetString2(187702), Resources3.StringTable.GetString2(187710), Resources3.StringTable.GetString2(187718), Resources3.StringTable.GetString2(187726), Resources3.StringTable.GetString2(187734), Resources3.StringTable.GetString2(187742) };
                // Chapter headings are tested first, so a line that also fits an item pattern
                // still opens a chapter.
                if (Regex.IsMatch(text, chapterPattern1) && Regex.IsMatch(text, chapterPattern2))
                {
                    chapters.Add(new List<List<Microsoft.Office.Interop.Word.Paragraph>>());
                }
                else if (Regex.IsMatch(text, itemPattern1) || Regex.IsMatch(text, itemPattern2) || Regex.IsMatch(text, itemPattern3) || Regex.IsMatch(text, itemPattern4) || Regex.IsMatch(text, itemPattern5) || Regex.IsMatch(text, itemPattern6))
                {
                    // Appends to the last section of the last chapter, so a chapter and a section
                    // must already exist. If they don't, indexing throws; in batch mode
                    // ProcessFolder then records the file as failed.
                    chapters[chapters.Count - 1][chapters[chapters.Count - 1].Count - 1].Add(paragraph);
                    itemCount++;
                }
                else
                {
                    // A section starts only when the text begins with one of the listed prefixes
                    // and also contains all three marker strings. Lines matching nothing are
                    // ignored.
                    foreach (var prefix in sectionPrefixes)
                    {
                        if (text.IndexOf(prefix) == 0 && text.Contains(Resources3.StringTable.GetString2(187750)) && text.Contains(Resources3.StringTable.GetString2(187756)) && text.Contains(Resources3.StringTable.GetString2(187762)))
                        {
                            chapters[chapters.Count - 1].Add(new List<Microsoft.Office.Interop.Word.Paragraph>());
                            break;
                        }
                    }
                }
            }
            statusLabel.Text = originalStatus + string.Format(Resources3.StringTable.GetString2(187768));
            Application.DoEvents();

            var numberingMode = numberingModeComboBox.SelectedIndex;
            // Progress counts only items actually renumbered, so skipped items can leave the final
            // display below itemCount.
            var progress = 1;
            foreach (var chapter in chapters)
            {
                // numberInChapter runs on across sections, whereas numberInSection resets for each
                // section. For sections of 2 and 3 items, mode 0 writes 1,2,1,2,3 and the other
                // mode writes 1,2,3,4,5.
                var numberInChapter = 1;
                foreach (var section in chapter)
                {
                    var numberInSection = 1;
                    foreach (var itemParagraph in section)
                    {
                        var separator = Resources3.StringTable.GetString2(187782);
                        // The first separator string takes priority when both occur. Items with
                        // neither are skipped by continue without advancing either counter.
                        if (itemParagraph.Range.Text.IndexOf(Resources3.StringTable.GetString2(107254)) != -1)
                        {
                            separator = Resources3.StringTable.GetString2(107254);
                        }
                        else if (itemParagraph.Range.Text.IndexOf(Resources3.StringTable.GetString2(187782)) != -1)
                        {
                            separator = Resources3.StringTable.GetString2(187782);
                        }
                        else
                        {
                            continue;
                        }
                        object replaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                        object start = itemParagraph.Range.Start;
                        // The range runs from the paragraph start through the first separator
                        // character, so replace-all cannot touch matching digits later in the
                        // paragraph.
                        object end = itemParagraph.Range.Start + itemParagraph.Range.Text.IndexOf(separator) + 1;

                        var range = document.Range(ref start, ref end);
                        range.Find.ClearFormatting();
                        // The text before the separator is the old number. For an item holding "7"
                        // before the separator and ranking third in its section, mode 0 replaces
                        // the "7" with "3".
                        range.Find.Text = itemParagraph.Range.Text.Substring(0, itemParagraph.Range.Text.IndexOf(separator));
                        range.Find.Replacement.ClearFormatting();
                        if (numberingMode == 0)
                        {
                            range.Find.Replacement.Text = numberInSection.ToString();
                        }
                        else
                        {
                            range.Find.Replacement.Text = numberInChapter.ToString();
                        }
                        range.Find.Execute(
                            FindText: Type.Missing,
                            MatchCase: Type.Missing,
                            MatchWholeWord: Type.Missing,
                            MatchWildcards: Type.Missing,
                            MatchSoundsLike: Type.Missing,
                            MatchAllWordForms: Type.Missing,
                            Forward: Type.Missing,
                            Wrap: Type.Missing,
                            Format: Type.Missing,
                            ReplaceWith: Type.Missing,
                            Replace: replaceAll);
                        numberInChapter++;
                        numberInSection++;

                        statusLabel.Text = originalStatus + string.Format(Resources3.StringTable.GetString2(187788), progress++, itemCount);
                        Application.DoEvents();
                    }
                }
            }
        }
        void CurrentDocumentButton_Click(object sender, System.EventArgs e)
        {
            // Works on whatever document Word currently has active; exceptions from
            // RenumberDocument are not caught here.
            var document = App.Animation.Shared.AnimationStore.CurrentAnimation.WordApplication.ActiveDocument;
            statusLabel.Text = Resources3.StringTable.GetString2(187816);
            statusLabel.Visible = true;
            Application.DoEvents();

            RenumberDocument(document);

            // The copy sits beside the original, with the current tick count inserted before the
            // extension so each run gets a distinct name.
            var copyPath = System.IO.Path.GetDirectoryName(document.FullName) + Resources3.StringTable.GetString2(64546) + System.IO.Path.GetFileNameWithoutExtension(document.FullName) + DateTime.Now.Ticks.ToString() + System.IO.Path.GetExtension(document.FullName);

            statusLabel.Text = Resources3.StringTable.GetString2(187832);
            Application.DoEvents();
            // When the box is unchecked, nothing is saved and the renumbered text stays only in
            // the open document.
            if (saveCopyCheckBox.Checked)
            {
                ((Microsoft.Office.Interop.Word._Document)document).SaveAs(copyPath);
            }

            statusLabel.Visible = false;
            Application.DoEvents();
            // The form is disposed before the completion message is shown.
            Dispose();
            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(187844), null, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
        }

        /// <summary>
        /// The lists are filled across the whole recursion. total counts only files directly in the
        /// top folder. index is passed by value, so numbering advanced inside a subfolder does not
        /// carry back to the caller.
        /// </summary>
        void ProcessFolder(ref List<string> succeeded, ref List<string> failed, string sourceFolder, string targetFolder, int index = 1, int total = -1)
        {
            // Any failure outside the per-file try, such as an unreadable directory, silently
            // skips the rest of this folder without adding to failed.
            try
            {
                var directory = new System.IO.DirectoryInfo(sourceFolder);
                var entries = directory.GetFileSystemInfos();
                // The top copy folder is new on every run and SaveAs needs it; an existing folder is kept.
                System.IO.Directory.CreateDirectory(targetFolder);
                if (total == -1)
                {
                    total = directory.GetFiles().Length;
                }

                foreach (var entry in entries)
                {
                    if (entry is System.IO.DirectoryInfo)
                    {
                        // The matching target subfolder must exist before recursing, because
                        // SaveAs there needs a destination.
                        if (!System.IO.Directory.Exists(targetFolder + Resources3.StringTable.GetString2(64546) + entry.Name))
                        {
                            System.IO.Directory.CreateDirectory(targetFolder + Resources3.StringTable.GetString2(64546) + entry.Name);
                        }
                        ProcessFolder(ref succeeded, ref failed, entry.FullName, targetFolder + Resources3.StringTable.GetString2(64546) + entry.Name, index, total);
                    }
                    else
                    {
                        try
                        {

                            statusLabel.Text = string.Format(Resources3.StringTable.GetString2(187858), index++, total);
                            Application.DoEvents();

                            // Each file is opened through the shared Word instance, whatever its
                            // type; files Word or the renumbering rejects fall to the catch below.
                            Microsoft.Office.Interop.Word.Document document = App.Animation.Shared.AnimationStore.CurrentAnimation.WordApplication.Documents.Open(entry.FullName);
                            RenumberDocument(document);

                            // Equal paths mean the no-copy run, so the file is overwritten in
                            // place.
                            if (sourceFolder == targetFolder)
                            {
                                document.Save();
                            }
                            else
                            {
                                ((Microsoft.Office.Interop.Word._Document)document).SaveAs(targetFolder + Resources3.StringTable.GetString2(64546) + entry.Name);
                            }

                            // Closing after each file keeps Word from accumulating open documents
                            // during a long batch.
                            document.Close();

                            succeeded.Add(entry.FullName);
                        }
                        catch
                        {
                            failed.Add(entry.FullName);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void BatchButton_Click(object sender, System.EventArgs e)
        {
            if (Directory.Exists(folderTextBox.Text))
            {
                statusLabel.Visible = true;
                Application.DoEvents();

                var succeeded = new List<string>();
                var failed = new List<string>();
                if (saveCopyCheckBox.Checked)
                {
                    // The copy folder takes the text after the last separator string plus a suffix
                    // and the tick count, and is placed as a sibling of the source folder.
                    var copyFolderName = folderTextBox.Text.Substring(folderTextBox.Text.LastIndexOf(Resources3.StringTable.GetString2(64546)) + 1) + Resources3.StringTable.GetString2(55952) + DateTime.Now.Ticks.ToString();
                    var parentFolder = folderTextBox.Text.Substring(0, folderTextBox.Text.LastIndexOf(Resources3.StringTable.GetString2(64546)));
                    ProcessFolder(ref succeeded, ref failed, folderTextBox.Text, parentFolder + Resources3.StringTable.GetString2(64546) + copyFolderName);
                }
                else
                {
                    // Source and target are the same, which makes ProcessFolder save each file in
                    // place.
                    ProcessFolder(ref succeeded, ref failed, folderTextBox.Text, folderTextBox.Text);
                }

                statusLabel.Visible = false;
                Application.DoEvents();
                Dispose();
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(187890), null, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
            }
            else
            {
                MessageDisplay.Show2(Resources3.StringTable.GetString2(187908), null, Resources3.StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
                // After the warning the user picks a folder and the click is retried with it;
                // cancelling the folder dialog ends the click.
                BrowseButton_Click(null, EventArgs.Empty);
                if (Directory.Exists(folderTextBox.Text))
                    BatchButton_Click(null, EventArgs.Empty);
            }
        }

        void BrowseButton_Click(object sender, System.EventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = Resources3.StringTable.GetString2(187936);
            var result = dialog.ShowDialog();
            // Yes is accepted alongside OK, and any other result leaves the current path
            // untouched.
            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                folderTextBox.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Disposes designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the folder path, browse button and mode combo box sit in the panel,
        /// while the two action buttons, the copy check box and the hidden status label sit on the
        /// form. The repeated SetChildIndex(…, 0) calls leave the current-document button
        /// front-most.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchNumberingForm));
            this.batchButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.saveCopyCheckBox = new SyvoMex.AnimCheckBox();
            this.folderLabel = new Labels.DefaultLabel();
            this.optionsPanel = new App.Layout.DesignPanel();
            this.numberingModeComboBox = new Controls.FlatComboBox();
            this.browseButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.folderTextBox = new Controls2.NumericUpDown2();
            this.modeLabel = new Labels.DefaultLabel();
            this.currentDocumentButton = new SyvoMex.PocketControls.PaButton.PaStyleButton();
            this.statusLabel = new Labels.DefaultLabel();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ExitButton.FlatAppearance.BorderColor = Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            // 
            // batchButton
            // 
            this.batchButton.Location = new System.Drawing.Point(449, 128);
            this.batchButton.Name = Resources3.StringTable.GetString2(187962);
            this.batchButton.Size = new System.Drawing.Size(83, 25);
            this.batchButton.TabIndex = 40;
            this.batchButton.Text = Resources3.StringTable.GetString2(187996);
            this.batchButton.Click += new System.EventHandler(BatchButton_Click);
            // 
            // saveCopyCheckBox
            // 
            this.saveCopyCheckBox.AutoSize = true;
            this.saveCopyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.saveCopyCheckBox.BindData = null;
            this.saveCopyCheckBox.BRectangle = true;
            this.saveCopyCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.saveCopyCheckBox.Location = new System.Drawing.Point(11, 132);
            this.saveCopyCheckBox.Name = Resources3.StringTable.GetString2(188008);
            this.saveCopyCheckBox.Size = new System.Drawing.Size(75, 21);
            this.saveCopyCheckBox.TabIndex = 40;
            this.saveCopyCheckBox.Text = Resources3.StringTable.GetString2(187832);
            this.saveCopyCheckBox.UseVisualStyleBackColor = true;
            // 
            // folderLabel
            // 
            this.folderLabel.BackColor = System.Drawing.Color.Transparent;
            this.folderLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.folderLabel.ForeColor = System.Drawing.Color.Black;
            this.folderLabel.Location = new System.Drawing.Point(12, 21);
            this.folderLabel.Name = Resources3.StringTable.GetString2(145068);
            this.folderLabel.Size = new System.Drawing.Size(92, 17);
            this.folderLabel.TabIndex = 46;
            this.folderLabel.Text = Resources3.StringTable.GetString2(188034);
            // 
            // optionsPanel
            // 
            this.optionsPanel.BackColor = System.Drawing.Color.Transparent;
            this.optionsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.optionsPanel.DrawBottomLine = true;
            this.optionsPanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.optionsPanel.DrawLeftLine = true;
            this.optionsPanel.DrawRightLine = true;
            this.optionsPanel.DrawTopLine = true;
            this.optionsPanel.ShowBorder = false;
            this.optionsPanel.BorderWidth = 2;
            this.optionsPanel.Controls.Add(this.numberingModeComboBox);
            this.optionsPanel.Controls.Add(this.browseButton);
            this.optionsPanel.Controls.Add(this.folderTextBox);
            this.optionsPanel.Controls.Add(this.modeLabel);
            this.optionsPanel.Controls.Add(this.folderLabel);
            this.optionsPanel.VerticalLines = Resources3.StringTable.GetString2(188052);
            this.optionsPanel.HorizontalLines = Resources3.StringTable.GetString2(188110);
            this.optionsPanel.Location = new System.Drawing.Point(0, 30);
            this.optionsPanel.Name = Resources3.StringTable.GetString2(146706);
            this.optionsPanel.BottomBorderOffset = 0;
            this.optionsPanel.RightBorderOffset = 0;
            this.optionsPanel.Size = new System.Drawing.Size(554, 87);
            this.optionsPanel.TabIndex = 38;
            // 
            // numberingModeComboBox
            // 
            this.numberingModeComboBox.BackColor = System.Drawing.Color.White;
            this.numberingModeComboBox.SetTag(null);
            this.numberingModeComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.numberingModeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.numberingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numberingModeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.numberingModeComboBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numberingModeComboBox.ForeColor = System.Drawing.Color.Black;
            this.numberingModeComboBox.FormattingEnabled = true;
            this.numberingModeComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.numberingModeComboBox.SetItemHeight(15);
            this.numberingModeComboBox.Items.AddRange(new object[] { Resources3.StringTable.GetString2(188142), Resources3.StringTable.GetString2(188192) });
            this.numberingModeComboBox.Location = new System.Drawing.Point(102, 49);
            this.numberingModeComboBox.MaxDropDownItems = 100;
            this.numberingModeComboBox.Name = Resources3.StringTable.GetString2(188240);
            this.numberingModeComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.numberingModeComboBox.Size = new System.Drawing.Size(362, 21);
            this.numberingModeComboBox.TabIndex = 47;
            // 
            // browseButton
            // 
            this.browseButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.WhiteBlack;
            this.browseButton.Location = new System.Drawing.Point(468, 21);
            this.browseButton.Name = Resources3.StringTable.GetString2(188268);
            this.browseButton.Size = new System.Drawing.Size(64, 24);
            this.browseButton.TabIndex = 93;
            this.browseButton.Text = Resources3.StringTable.GetString2(188292);
            this.browseButton.Click += new System.EventHandler(BrowseButton_Click);
            // 
            // folderTextBox
            // 
            this.folderTextBox.BoundControl = null;
            this.folderTextBox.SetTagValue(null);
            this.folderTextBox.LayoutType = Controls2.NumericUpDown2.LayoutKind.Normal;
            this.folderTextBox.DecimalPlaces = 2;
            this.folderTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.folderTextBox.ShowUnit = false;
            this.folderTextBox.SetHideSelection(true);
            this.folderTextBox.ImeMode = ImeMode.On;
            this.folderTextBox.StepSize = 0.01F;
            this.folderTextBox.ValueType = App.Controls2.NumericTextBox.InputType.String;
            this.folderTextBox.Location = new System.Drawing.Point(102, 21);
            this.folderTextBox.Margin = new System.Windows.Forms.Padding(1);
            this.folderTextBox.MaximumValue = 169056D;
            this.folderTextBox.SetMaxLength(32767);
            this.folderTextBox.MinimumValue = 0D;
            this.folderTextBox.MinimumSize = new System.Drawing.Size(0, 18);
            this.folderTextBox.MixedState = false;
            this.folderTextBox.SetMultiline(true);
            this.folderTextBox.Name = Resources3.StringTable.GetString2(188306);
            this.folderTextBox.Size = new System.Drawing.Size(362, 24);
            this.folderTextBox.UnitSuffix = "";
            this.folderTextBox.TabIndex = 94;
            this.folderTextBox.Text = Resources3.StringTable.GetString2(57768);
            this.folderTextBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.folderTextBox.TextColor = System.Drawing.SystemColors.WindowText;
            // 
            // modeLabel
            // 
            this.modeLabel.BackColor = System.Drawing.Color.Transparent;
            this.modeLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.modeLabel.ForeColor = System.Drawing.Color.Black;
            this.modeLabel.Location = new System.Drawing.Point(12, 52);
            this.modeLabel.Name = Resources3.StringTable.GetString2(142720);
            this.modeLabel.Size = new System.Drawing.Size(92, 17);
            this.modeLabel.TabIndex = 48;
            this.modeLabel.Text = Resources3.StringTable.GetString2(188340);
            // 
            // currentDocumentButton
            // 
            this.currentDocumentButton.ButtonStyle = SyvoMex.PocketControls.PaButton.PaStyleButton.PaButtonStyle.White;
            this.currentDocumentButton.Location = new System.Drawing.Point(360, 128);
            this.currentDocumentButton.Name = Resources3.StringTable.GetString2(188358);
            this.currentDocumentButton.Size = new System.Drawing.Size(83, 25);
            this.currentDocumentButton.TabIndex = 41;
            this.currentDocumentButton.Text = Resources3.StringTable.GetString2(188388);
            this.currentDocumentButton.Click += new System.EventHandler(CurrentDocumentButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            this.statusLabel.ForeColor = System.Drawing.Color.Maroon;
            this.statusLabel.Location = new System.Drawing.Point(102, 134);
            this.statusLabel.Name = Resources3.StringTable.GetString2(188400);
            this.statusLabel.Size = new System.Drawing.Size(87, 17);
            this.statusLabel.TabIndex = 48;
            this.statusLabel.Text = Resources3.StringTable.GetString2(188426);
            this.statusLabel.Visible = false;
            // 
            // BatchNumberingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString2(182708))));
            this.ClientSize = new System.Drawing.Size(554, 166);
            this.Controls.Add(this.currentDocumentButton);
            this.Controls.Add(this.saveCopyCheckBox);
            this.Controls.Add(this.batchButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.optionsPanel);
            this.Location = new Point(0, 0);
            this.Name = Resources3.StringTable.GetString2(188446);
            this.Text = Resources3.StringTable.GetString2(188482);
            this.Controls.SetChildIndex(this.optionsPanel, 0);
            this.Controls.SetChildIndex(this.statusLabel, 0);
            this.Controls.SetChildIndex(this.batchButton, 0);
            this.Controls.SetChildIndex(this.saveCopyCheckBox, 0);
            this.Controls.SetChildIndex(this.currentDocumentButton, 0);
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
