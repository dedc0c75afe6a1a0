/*
 * Runs batch jobs on files the user picks, through Word automation, plain file I/O and zip-package
 * editing, with several entry points reading modifier keys at call time to switch modes.
 * ConvertSelectedDocuments and RenameFilesWithIndex pick files with a multi-select dialog. They
 * then re-save each file through Word, wrap its text, or put a running index in front of its name.
 * ApplySelectionToDocxAttribute writes the current Word selection into an attribute inside each
 * package's XML part. For page export, RunPageExport calls either ExportDocumentsPages or
 * SavePageImages directly, and SavePageImages renders each page's enhanced metafile to an image
 * file and returns the output directory. Word is always reached through
 * AnimationStore.CurrentAnimation.WordApplication, and progress goes to a MessageDisplay tip
 * refreshed with Application.DoEvents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Interop.Word;
using App.Animation.Shared;
using Dialogs3;
using PowerPointTools2;
using Resources3;
using Application = System.Windows.Forms.Application;
using Rectangle = System.Drawing.Rectangle;
using Missing = System.Reflection.Missing;

namespace WordDocumentTools
{
    /// <summary>
    /// Stateless holder of static batch commands; the methods share no fields, and the only thing
    /// they pass between them is the output directory returned by the export helpers.
    /// </summary>
    internal class WordBatchTools
    {
        /// <summary>
        /// 批量转换所选文档格式，按住Ctrl时改为包裹文件内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConvertSelectedDocuments ()
        {
            // The Ctrl state is sampled before the dialog opens, so the mode is fixed by the key
            // held when the command starts, not when files are confirmed.
            bool isSaveOldFormat = PowerPointHelpers.IsControlPressed ();
            List<string> files = new List<string> ();
            OpenFileDialog ofDlg = new OpenFileDialog ();
            ofDlg.Multiselect = true;
            ofDlg.Filter = StringTable.GetString2 (460298);
            ofDlg.FilterIndex = 1;
            ofDlg.Title = StringTable.GetString2 (460368);
            // Anything other than OK leaves the list empty, and the count check below ends the
            // command before any tip window is created.
            if (ofDlg.ShowDialog () == DialogResult.OK)
            {
                files.AddRange (ofDlg.FileNames);
            }

            if (files.Count <= 0)
                return;

            MessageDisplay tipForm = MessageDisplay.Create (
                StringTable.GetString2 (460394),
                null,
                StringTable.GetString2 (458680),
                MessageDisplay.MessageButtons.None,
                true,
                true,
                StringTable.GetString2 (55914),
                StringTable.GetString2 (55922),
                400,
                false,
                StringTable.GetString2 (55914),
                false,
                MessageDisplay.MessageIcon.show_time_very_10,
                string.Empty,
                false
                );
            tipForm.TopMost = true;
            System.Drawing.Point center = PowerPointHelpers.GetActiveWindowCenter ();
            // Centres the tip on the active window; for a centre of (800, 450) and a tip 400 wide
            // and 100 high, it lands at (600, 400).
            tipForm.Location = new System.Drawing.Point (center.X - tipForm.Width / 2, center.Y - tipForm.Height / 2);
            tipForm.ShowTip ();

            foreach (string file in files)
            {
                // Ctrl mode edits the files' raw text in place, and Word is not involved.
                if (isSaveOldFormat)
                {
                    string contents = File.ReadAllText (file);
                    // Files that already contain the looked-up marker are skipped entirely,
                    // including their progress message, so running this twice does not wrap a file
                    // twice.
                    if (!contents.Contains (StringTable.GetString2 (460428)))
                    {
                        // IndexOf gives the first position of this path in the list, so the
                        // progress shows a 1-based position such as 2 of 5.
                        tipForm.SetMessage (string.Format (StringTable.GetString2 (460440),
                            files.IndexOf (file) + 1,
                            files.Count));
                        Application.DoEvents ();
                        // Wraps the whole text between a looked-up prefix and suffix and
                        // overwrites the original file.
                        contents = StringTable.GetString2 (460492) +
                            contents +
                            StringTable.GetString2 (460508);
                        File.WriteAllText (file, contents);
                    }
                }
                else
                {
                    tipForm.SetMessage (string.Format (StringTable.GetString2 (460526),
                            files.IndexOf (file) + 1,
                            files.Count));
                    Application.DoEvents ();
                    // The output path keeps the source directory and base name and swaps the
                    // ending for a looked-up suffix, so the source file is not overwritten unless
                    // that suffix recreates its exact name.
                    String fileName = Path.GetDirectoryName (file) + StringTable.GetString2 (64546) +
                        Path.GetFileNameWithoutExtension (file) +
                        StringTable.GetString2 (460580);
                    // wdFormatDocumentDefault lets Word choose its default document format for
                    // SaveAs2.
                    Microsoft.Office.Interop.Word.WdSaveFormat docSaveFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocumentDefault;
                    // Opens through the shared Word instance, and every omitted optional argument
                    // is passed as Missing.Value so Word uses its defaults.
                    var doc = AnimationStore.CurrentAnimation.WordApplication.Documents.Open (
                                  file,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value,
                                  Missing.Value);
                    ((Microsoft.Office.Interop.Word._Document)doc).SaveAs2 (
                        fileName,
                        docSaveFormat,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value,
                        Missing.Value);
                    ((Microsoft.Office.Interop.Word._Document)doc).Close (
                        Missing.Value,
                        Missing.Value,
                        Missing.Value
                        );
                }
            }
            
            // The closing message depends on which of the two modes ran.
            tipForm.SetMessage (isSaveOldFormat ? StringTable.GetString2 (460622) : StringTable.GetString2 (460594));
            Application.DoEvents ();
        }
        
        /// <summary>
        /// 批量为文件名添加序号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenameFilesWithIndex ()
        {
            List<string> files = new List<string> ();
            OpenFileDialog ofDlg = new OpenFileDialog ();
            ofDlg.Multiselect = true;
            ofDlg.Filter = StringTable.GetString2 (460648);
            ofDlg.FilterIndex = 1;
            ofDlg.Title = StringTable.GetString2 (460680);
            if (ofDlg.ShowDialog () == DialogResult.OK)
            {
                files.AddRange (ofDlg.FileNames);
            }
            if (files.Count <= 0)
                return;
            int i = 1;
            // Ctrl is read after the dialog here, so the key must still be held when the dialog
            // closes.
            bool isSaveOldFormat = PowerPointHelpers.IsControlPressed ();
            // Accumulates the processed names joined by a looked-up separator; in Ctrl mode this
            // is the only work done, and no file is touched.
            String alldocName = "";
            foreach (string file in files)
            {
                if (isSaveOldFormat)
                {
                    alldocName += Path.GetFileName (file) + StringTable.GetString2 (56770);
                }
                else
                {
                    // The index comes first: with i at 3 and a file "a.docx", the new name is the
                    // directory, a looked-up string, "3", another looked-up string and then
                    // "a.docx". The post-increment moves i to 4 for the next file.
                    String fileName = Path.GetDirectoryName (file) + StringTable.GetString2 (64546) +
                        (i++) +
                        StringTable.GetString2 (107254) +
                        Path.GetFileName (file);
                    // Renaming is done as a copy with overwrite followed by a delete. If either
                    // call throws, the exception escapes the loop, files earlier in the list keep
                    // their new names and later ones stay as they were.
                    System.IO.File.Copy (file, fileName, true);
                    System.IO.File.Delete (file);
                    alldocName += Path.GetFileName (fileName) + StringTable.GetString2 (56770);
                }
            }
        }

        /// <summary>
        /// 批量将选区文字写入文档XML的属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplySelectionToDocxAttribute ()
        {
            List<string> files = new List<string> ();
            OpenFileDialog ofDlg = new OpenFileDialog ();
            ofDlg.Multiselect = true;
            ofDlg.Filter = StringTable.GetString2 (461380);
            ofDlg.FilterIndex = 1;
            ofDlg.Title = StringTable.GetString2 (461428);
            if (ofDlg.ShowDialog () == DialogResult.OK)
            {
                files.AddRange (ofDlg.FileNames);
            }
            if (files.Count <= 0)
                return;

            // A looked-up default is used when the Word selection is missing or empty.
            string name = StringTable.GetString2 (461458);
            Microsoft.Office.Interop.Word.Range selectionRange = AnimationStore.CurrentAnimation.WordApplication.Selection.Range;
            if (null != selectionRange && !string.IsNullOrEmpty (selectionRange.Text))
            {
                // Two looked-up substrings in the selected text are both replaced with a third
                // string before the text is used as the attribute value.
                name = selectionRange.Text.Replace (StringTable.GetString2 (56770), StringTable.GetString2 (55938)).Replace (StringTable.GetString2 (58632), StringTable.GetString2 (55938));
            }

            Ionic.Zip.ZipFile zip = null;
            string wordDocument = StringTable.GetString2 (461470);
            foreach (string file in files)
            {
                // Each file is opened as a zip package, and the named entry below is looked up by
                // its path inside the package.
                zip = Ionic.Zip.ZipFile.Read (file);
                if (null != zip)
                {
                    Ionic.Zip.ZipEntry wordDocumentZipEntry = zip[wordDocument];
                    // Files without that entry, or where it is a directory, are left unchanged and
                    // are not opened in Word.
                    if (null != wordDocumentZipEntry && !wordDocumentZipEntry.IsDirectory)
                    {
                        MemoryStream wordDocumentStream = new MemoryStream ();
                        wordDocumentZipEntry.Extract (wordDocumentStream);
                        // The stream must be rewound after Extract, or Load would start reading at
                        // its end.
                        wordDocumentStream.Seek (0L, SeekOrigin.Begin);
                        XmlDocument wordDocumentXmlDocument = new XmlDocument ();
                        // Setting XmlResolver to null stops Load from fetching external DTDs or
                        // entities that the XML refers to.
                        wordDocumentXmlDocument.XmlResolver = null;
                        wordDocumentXmlDocument.Load (wordDocumentStream);
                        if (null != wordDocumentXmlDocument && wordDocumentXmlDocument.DocumentElement.HasChildNodes)
                        {
                            // Only direct children of the document element are visited; matching
                            // elements nested deeper keep their attribute value.
                            foreach (XmlNode xmlNode in wordDocumentXmlDocument.DocumentElement.ChildNodes)
                            {
                                // An element is changed only if it already has the attribute, so
                                // the attribute is never added to elements that lack it.
                                if (xmlNode.Name == StringTable.GetString2 (461508)
                                    &&
                                    xmlNode.NodeType == XmlNodeType.Element
                                    &&
                                    ((System.Xml.XmlElement) xmlNode).HasAttribute (StringTable.GetString2 (461530))
                                    )
                                {
                                    ((System.Xml.XmlElement) xmlNode).SetAttribute (StringTable.GetString2 (461530), name);
                                }
                            }
                        }
                        // The edited XML is written to a new stream, which is rewound so
                        // UpdateEntry reads it from the start.
                        MemoryStream wordDocumentModifiedStream = new MemoryStream ();
                        wordDocumentXmlDocument.Save (wordDocumentModifiedStream);
                        wordDocumentModifiedStream.Flush ();
                        wordDocumentModifiedStream.Seek (0L, SeekOrigin.Begin);
                        zip.UpdateEntry (wordDocument, wordDocumentModifiedStream);
                        // Saving to the same path replaces the original package on disk.
                        zip.Save (file);
                        // The updated file is then opened in Word and left open for the user.
                        AnimationStore.CurrentAnimation.WordApplication.Documents.Open (
                            file,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value,
                            Missing.Value);
                    }
                }
            }
        }
        
        /// <summary>
        /// 导出页面为图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunPageExport ()
        {
            // Three modifier keys select independent options: Ctrl exports only one page, Shift
            // picks files through a dialog, and Alt writes PNG-style output without the white
            // background fill.
            bool isSaveOldFormat = PowerPointHelpers.IsControlPressed ();
            bool useChoosePreFile = PowerPointHelpers.IsShiftPressed ();
            bool pbImageSaveAsPng = PowerPointHelpers.IsAltPressed ();
            MessageDisplay tipForm = MessageDisplay.Create (
                    StringTable.GetString2 (461550),
                    null,
                    StringTable.GetString2 (460940),
                    MessageDisplay.MessageButtons.None,
                    true,
                    true,
                    StringTable.GetString2 (55914),
                    StringTable.GetString2 (55922),
                    400,
                    false,
                    StringTable.GetString2 (55914),
                    false,
                    MessageDisplay.MessageIcon.show_time_very_10,
                    string.Empty,
                    false
                    );
            tipForm.TopMost = true;
            System.Drawing.Point center = PowerPointHelpers.GetActiveWindowCenter ();
            tipForm.Location = new System.Drawing.Point (center.X - tipForm.Width / 2, center.Y - tipForm.Height / 2);
            tipForm.ShowTip ();

            string pptFile = "";
            // With Shift held, the files chosen in the dialog are exported and the active document
            // is ignored.
            if (useChoosePreFile)
            {   
                List<string> files = new List<string> ();
                OpenFileDialog ofDlg = new OpenFileDialog ();
                ofDlg.Multiselect = true;
                ofDlg.Filter = StringTable.GetString2 (461568);
                ofDlg.FilterIndex = 1;
                ofDlg.Title = StringTable.GetString2 (461428);
                if (ofDlg.ShowDialog () == DialogResult.OK)
                    files.AddRange (ofDlg.FileNames);

                // Cancelling the dialog returns here, leaving the tip window that was already
                // shown.
                if (files.Count <= 0)
                    return;
                
                pptFile = ExportDocumentsPages (files, imgNum: -1, imgDir: "", pbImageSaveAsPng: pbImageSaveAsPng, tipForm: tipForm);
            }
            else
            {   
                // Without Shift, the active Word document is exported.
                Microsoft.Office.Interop.Word.Document selectionDocument = AnimationStore.CurrentAnimation.WordApplication.ActiveDocument;
                // wdActiveEndSectionNumber gives the section number at the end of the selection;
                // in Ctrl mode this number is passed to SavePageImages as the page index to
                // export.
                int currentSectionNumber = selectionDocument.Application.Selection.get_Information(WdInformation.wdActiveEndSectionNumber);
                pptFile = SavePageImages (
                    selectionDocument,
                    imgNum: isSaveOldFormat ? currentSectionNumber : -1,
                    imgDir: "",
                    pbImageSaveAsPng: pbImageSaveAsPng,
                    tipForm: tipForm
                    );
            }
            // The returned path must be an existing directory; when no file was processed it is
            // empty, and nothing is launched.
            if (!System.IO.Directory.Exists (pptFile))
                return;
            tipForm.SetMessage (StringTable.GetString2 (461612));
            Application.DoEvents ();
            // Starts a looked-up program with the output directory as its argument, quoted so that
            // spaces in the path survive.
            Process.Start (StringTable.GetString2 (63376), "\"" + pptFile + "\"");
        }
     
        /// <summary>
        /// 批量打开Word文件并导出页面图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportDocumentsPages (List<string> list_ppts, int imgNum = -1, string imgDir = "", bool pbImageSaveAsPng = false, MessageDisplay tipForm = null)
        {
            // Stays string.Empty for an empty list, which the caller's directory check rejects.
            string saveDir = string.Empty;
            int tipCount = 1;
            // Files are processed in list order, and the tip shows the running count, the total
            // and the file name before each one opens.
            foreach (string pptFile in list_ppts)
            {
                if (null != tipForm)
                {
                    tipForm.SetMessage (string.Format (StringTable.GetString2 (461630),
                        tipCount++,
                        list_ppts.Count,
                        Path.GetFileName (pptFile)));
                    Application.DoEvents ();
                }
                var doc = AnimationStore.CurrentAnimation.WordApplication.Documents.Open (
                              pptFile,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value);
                // Passes a null tip so the per-page messages do not replace the per-file ones.
                // Only the last file's output directory is returned.
                saveDir = SavePageImages (doc, imgNum: imgNum, imgDir: imgDir, pbImageSaveAsPng: pbImageSaveAsPng, tipForm: null);
            }
            return saveDir;
        }
        
        /// <summary>
        /// 打开Word文件并导出页面图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportDocumentFile (string pptFile, int imgNum = -1, string imgDir = "", bool pbImageSaveAsPng = false, MessageDisplay tipForm = null)
        {
            // Single-file form of the loop above, and the caller's tip is passed through for
            // per-page progress.
            var doc = AnimationStore.CurrentAnimation.WordApplication.Documents.Open (
                              pptFile,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value,
                              Missing.Value);
            return SavePageImages (doc, imgNum: imgNum, imgDir: imgDir, pbImageSaveAsPng: pbImageSaveAsPng, tipForm: tipForm);
        }

        /// <summary>
        /// 将Word文档页面导出为图片
        /// </summary>
        /// <param name="ppt">Word文档对象</param>
        /// <param name="imgNum">图片的页码，-1为全部</param>
        /// <param name="imgDir">图片保存的目录</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SavePageImages (Microsoft.Office.Interop.Word.Document ppt, int imgNum = -1, string imgDir = "", bool pbImageSaveAsPng = false, MessageDisplay tipForm = null)
        {
            // Pages are read from the first pane of the document's active window, so the document
            // must be open in a window.
            Pages pptPages = ppt.ActiveWindow.Panes[1].Pages;
            String name = "";
            // With no directory given, the document's own full path is used as a candidate, and
            // its name is the default base name.
            if (string.IsNullOrEmpty (imgDir))
            {
                imgDir = ppt.FullName;
                name = ppt.Name;
            }
            // Only a path that exists as a file keeps its folder. Anything else, including a
            // directory path, sends output to the desktop, and name keeps whatever was set
            // earlier.
            if (!System.IO.File.Exists (imgDir))
                imgDir = System.Environment.GetFolderPath (Environment.SpecialFolder.DesktopDirectory);
            else
            {   
                imgDir = Path.GetDirectoryName (imgDir);
                // For a saved document, the base name drops the extension, so "Report.docx" gives
                // images named from "Report".
                name = Path.GetFileNameWithoutExtension (ppt.FullName);
            }
            // Any value other than -1 is used directly as an index into the pane's Pages
            // collection.
            if (imgNum == -1)   // 导出所有页面
            {
                int i = 1;
                int countPages = pptPages.Count;
                // Each page is wrapped in its own empty catch, so a page that fails is skipped and
                // the loop moves on to the next one.
                foreach (Page page in pptPages)
                {
                    try
                    {
                        if (null != tipForm)
                        {
                            tipForm.SetMessage (string.Format (StringTable.GetString2 (461660),
                                i,
                                countPages,
                                name
                                ));
                            Application.DoEvents ();
                        }
                        // The page's enhanced metafile bytes are loaded into a Bitmap, which
                        // renders them to a raster image for saving.
                        byte[] EMFBits = page.EnhMetaFileBits;
                        MemoryStream memoryStream = new MemoryStream (EMFBits);
                        using (System.Drawing.Bitmap imageSource = new System.Drawing.Bitmap (memoryStream))
                        {
                            // The page number is read and then incremented inside the name: page 3
                            // uses "3" and leaves i at 4. If an exception occurs before this
                            // point, i is not advanced, and the next page takes the skipped
                            // number.
                            string file = imgDir +
                                    StringTable.GetString2 (64546) +
                                    name +
                                    StringTable.GetString2 (461698)
                                    +
                                    i++
                                    +
                                    (
                                    pbImageSaveAsPng ? StringTable.GetString2 (58226) : StringTable.GetString2 (72170));
                            // In the default mode the page is drawn onto a new bitmap that was
                            // first cleared to white, so transparent areas of the rendered page
                            // come out white.
                            if (!pbImageSaveAsPng)
                            {
                                using (System.Drawing.Bitmap bm = new System.Drawing.Bitmap (imageSource.Width, imageSource.Height))
                                {
                                    using (Graphics gp = Graphics.FromImage (bm))
                                    {
                                        gp.Clear (Color.White);    //清除画布,背景设置为白色
                                        gp.DrawImage (imageSource, new Rectangle (0, 0, imageSource.Width, imageSource.Height),
                                            new Rectangle (0, 0, imageSource.Width, imageSource.Height), GraphicsUnit.Pixel);
                                    }
                                    bm.Save (file);
                                }
                            }
                            else
                            {
                                // Alt mode saves the rendered bitmap as it is, keeping any
                                // transparency.
                                imageSource.Save (file);  
                            }
                            memoryStream.Dispose ();
                            imageSource.Dispose ();

                            // Reports i - 1 because i was already incremented while building the
                            // file name, so it shows the page just saved.
                            if (null != tipForm)
                            {
                                tipForm.SetMessage (string.Format (StringTable.GetString2 (461714),
                                    i - 1,
                                    countPages,
                                    name
                                    ));
                                Application.DoEvents ();
                            }
                        }
                    }
                    catch { }
                }
            }
            else     // 导出单页
            {
                // A single page is chosen by imgNum. An index outside the collection throws here,
                // outside the try block, so it reaches the caller.
                Page pptPage = pptPages[imgNum];
                try
                {
                    byte[] EMFBits = pptPage.EnhMetaFileBits;
                    MemoryStream memoryStream = new MemoryStream (EMFBits);
                    using (System.Drawing.Bitmap imageSource = new System.Drawing.Bitmap (memoryStream))
                    {
                        // Uses the same naming pattern as the full export, with imgNum as the
                        // number, so a single export of page 3 writes the same file name as page 3
                        // in a full export.
                        string file = imgDir + StringTable.GetString2 (64546) + name + StringTable.GetString2 (461698) + imgNum.ToString () +
                              (pbImageSaveAsPng ? StringTable.GetString2 (58226) : StringTable.GetString2 (72170));
                        if (!pbImageSaveAsPng)
                        {
                            using (System.Drawing.Bitmap bm = new System.Drawing.Bitmap (imageSource.Width, imageSource.Height))
                            {
                                using (Graphics gp = Graphics.FromImage (bm))
                                {
                                    gp.Clear (Color.White);    //清除画布,背景设置为白色
                                    gp.DrawImage (imageSource, new Rectangle (0, 0, imageSource.Width, imageSource.Height),
                                        new Rectangle (0, 0, imageSource.Width, imageSource.Height), GraphicsUnit.Pixel);
                                }
                                bm.Save (file);
                            }
                        }
                        else
                        {
                            imageSource.Save (file);
                        }
                        memoryStream.Dispose ();
                        imageSource.Dispose ();
                    }
                }
                catch { }
            }

            // Returns the folder the images were written to, either the document's folder or the
            // desktop, which RunPageExport then checks and opens.
            return imgDir;
        }

    }
}
