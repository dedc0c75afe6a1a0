/*
 * Removes the slide-show settings element (p:showPr) from a PowerPoint file's package and manages
 * save, reopen and close of presentations through PowerPoint interop. OpenDocumentAsPresentation
 * picks a path by the active file's extension: it either strips the file in place, or embeds the
 * file in a new presentation, saves the result to a temp file, strips that, and copies it over the
 * original. RemoveSlideShowSettings edits ppt/presentation.xml in a temp copy of the zip, closes
 * the active presentation, overwrites the target and reopens it. The methods share the active
 * presentation from PowerPointHelpers and the application from AnimationStore.CurrentAnimation.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml;
using System.Windows.Forms;
using stdole;
using System.IO;
using System.Runtime.CompilerServices;
using Ionic.Zip;
using PowerPointTools2;
using App.Animation.Shared;


namespace OfficeDocumentTools
{
    class PresentationFileHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenDocumentAsPresentation()
        {
            // Any exception deriving from SystemException, including COM and IO errors, ends the
            // method silently, possibly after some files were already closed or overwritten.
            try
            {
                string str2 = PowerPointHelpers.GetActivePresentation().FullName;
                string str3 = System.IO.Path.GetExtension(PowerPointHelpers.GetActivePresentation().FullName).ToUpper();
                // The upper-cased extension is matched against two resource strings for the
                // in-place branch and two others for the embed branch; other extensions do
                // nothing.
                if (str3 == Resources3.StringTable.GetString2(67826) || str3 == Resources3.StringTable.GetString2(67840))
                {
                    RemoveSlideShowSettings(str2);
                }
                else if (str3 == Resources3.StringTable.GetString2(67854) || str3 == Resources3.StringTable.GetString2(67866))
                {
                    string tempFileName;
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = PowerPointHelpers.AddNewPresentation(true);
                    Microsoft.Office.Interop.PowerPoint.Slide slide1 = presentation.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);

                    // Clearing the layout's shapes leaves the embedded object as the slide's only
                    // shape.
                    if (slide1.Shapes.Count > 0)
                        slide1.Shapes.Range().Delete();

                    // Embeds str2 at the top-left corner with a 1 by 1 size, not linked and not
                    // shown as an icon.
                    Microsoft.Office.Interop.PowerPoint.Shape shape1 = slide1.Shapes.AddOLEObject(0, 0, 1, 1, "", str2,
                    MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);

                    // After OLE verb 2 runs, the code treats whatever presentation is then active
                    // as the one to save.
                    int i = Convert.ToInt32(2);
                    shape1.OLEFormat.DoVerb(i);

                    // The temp file created here receives the active presentation via SaveAs with
                    // default format, then is stripped in place by RemoveSlideShowSettings.
                    tempFileName = System.IO.Path.GetTempFileName();

                    ((Microsoft.Office.Interop.PowerPoint._Presentation)PowerPointHelpers.GetActivePresentation()).SaveAs(tempFileName,
                    Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault,
                    MsoTriState.msoTriStateMixed);

                    // RemoveSlideShowSettings closes the active presentation and reopens
                    // tempFileName, so the lookup below finds and closes that reopened copy.
                    RemoveSlideShowSettings(tempFileName);

                    // Each copy must be closed before File.Copy at the next step can overwrite
                    // str2.
                    // The helper above may already have closed this presentation.
                    try
                    {
                        presentation.Close();
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }

                    
                    // A null result means no presentation with that path is open, so nothing is
                    // closed.
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation1 = PowerPointHelpers.FindPresentationByPath((string) str2);
                    
                    if (presentation1 != null) presentation1.Close();

                    presentation1 = PowerPointHelpers.FindPresentationByPath((string)tempFileName);

                    if (presentation1 != null) presentation1.Close();

                    File.Copy(tempFileName, str2, true);
                    // Opened read-write, titled and with a window, so Windows[1] exists to
                    // activate.
                    presentation1 = AnimationStore.CurrentAnimation.Application.Presentations.Open(str2, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                    presentation1.Windows[1].Activate();


                    // A failed delete is ignored and leaves the temp file on disk.
                    try
                    {
                        if (File.Exists(tempFileName))
                            File.Delete(tempFileName);
                    }
                    catch
                    {
                    }


                }

            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Works on a temp copy so str2 is untouched until the edited package has been saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private void RemoveSlideShowSettings(string str2)
        {
            string tempFileName = System.IO.Path.GetTempFileName();

            File.Copy(str2, tempFileName, true);

            using (ZipFile cellzip = new ZipFile(tempFileName))
            {
                ZipEntry item = cellzip["ppt/presentation.xml"];

                MemoryStream ms = new MemoryStream();
                item.Extract(ms);
                // Rewinds the stream after Extract so Load reads from the start.
                ms.Seek(0, SeekOrigin.Begin);

                XmlDocument tempDoc = new XmlDocument();
                // No external resources are resolved while the XML loads.
                tempDoc.XmlResolver = null;
                tempDoc.Load(ms);


                if (tempDoc != null)
                {

                    XmlElement root = tempDoc.DocumentElement;//得到根元素，也就是xml文档中的各个标签,XmlElement继承XmlNode。

                    XmlNodeList propertyNodeCol = root.ChildNodes;
                    // Only direct children of the root are checked, by the prefixed name as
                    // written, and only the first match is removed; the break stops enumerating
                    // the live child list after it has changed.
                    foreach (XmlElement propertyNode in propertyNodeCol)
                    {
                        if (propertyNode.Name == "p:showPr")
                        {
                            root.RemoveChild(propertyNode);
                            break;
                        }

                    }

                }


                {
                    // The edited XML is written to a rewound stream, which replaces the entry's
                    // content, and the whole package is saved back to the temp file.
                    MemoryStream os = new MemoryStream();
                    tempDoc.Save(os);
                    os.Flush();
                    os.Seek(0, SeekOrigin.Begin);

                    cellzip.UpdateEntry("ppt/presentation.xml", os);
                    cellzip.Save(tempFileName);
                }
            }


            if (File.Exists(tempFileName))
            {
                // Closing the active presentation before the copy frees the target when it is the
                // file open in PowerPoint.
                PowerPointHelpers.GetActivePresentation().Close();


                File.Copy(tempFileName, str2, true);
                Microsoft.Office.Interop.PowerPoint.Presentation presentation1 = AnimationStore.CurrentAnimation.Application.Presentations.Open(str2, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                presentation1.Windows[1].Activate();

                try
                {
                    if (File.Exists(tempFileName))
                        File.Delete(tempFileName);
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// Shows PowerPoint's Save As dialog for the active presentation and saves it under the
        /// chosen path, treating a new path on an already saved file as a move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveActivePresentationAs()
        {
            Microsoft.Office.Core.FileDialog dlgSaveAs = AnimationStore.CurrentAnimation.Application.get_FileDialog(MsoFileDialogType.msoFileDialogSaveAs);
            dlgSaveAs.Title = Resources3.StringTable.GetString2(67958);
            dlgSaveAs.FilterIndex = 1;

            Microsoft.Office.Interop.PowerPoint.Presentation pre = AnimationStore.CurrentAnimation.Application.ActivePresentation;

            // A suggested name is only built for presentations already on disk, from their folder,
            // file name without extension and two resource strings.
            if (File.Exists(pre.FullName))
                dlgSaveAs.InitialFileName = System.IO.Path.GetDirectoryName(pre.FullName) + Resources3.StringTable.GetString2(64546) + System.IO.Path.GetFileNameWithoutExtension(pre.FullName) + Resources3.StringTable.GetString2(67974);

            dlgSaveAs.ButtonName = Resources3.StringTable.GetString2(67986);


            // Show returns -1 when the user confirms; any other value skips saving.
            if (dlgSaveAs.Show() == -1)
            {
                string filename = dlgSaveAs.SelectedItems.Item(1);


                // A presentation never saved to disk is just saved to the chosen path.
                if (!File.Exists(pre.FullName))
                {

                    pre.SaveAs(filename, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);
                }
                else
                {

                    string preFullName = pre.FullName;
                    // Paths compare case-insensitively, so "C:\A.pptx" and "c:\a.PPTX" count as
                    // the same file and nothing is saved.
                    if (preFullName.ToUpper() != filename.ToUpper())
                    {
                        pre.SaveAs(filename, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);

                        try
                        {
                            // Later checks use the path PowerPoint reports after the save rather
                            // than the dialog text, and the old file is deleted only when both
                            // files exist.
                            filename = pre.FullName;
                            if (File.Exists(preFullName) && File.Exists(filename))
                            {
                                File.Delete(preFullName);
                            }
                                
                        }
                        catch
                        {
                        }
                    }
                }

                // Choosing the current path again also reaches this message: no SaveAs runs, the
                // file exists and the names match.
                if (File.Exists(filename))
                {
                    if (pre.FullName.ToUpper() == filename.ToUpper())
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(67998), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                }

            }
        }

        /// <summary>
        /// Closes the active presentation and opens its file again with a window, only when it
        /// exists on disk; any failure is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void ReopenActivePresentation()
        {
            try
            {

                Microsoft.Office.Interop.PowerPoint.Presentation presentationCurrent = PowerPointHelpers.GetActivePresentation();
              
                string strPreFullName = presentationCurrent.FullName;

                if (File.Exists(strPreFullName))
                {
                    // The window handle is recorded through the helper before Close, while the
                    // presentation object is still valid.
                    PowerPointHelpers.RecordWindowHandle(presentationCurrent);

                    presentationCurrent.Close();
                    PowerPointHelpers.GetPowerPointApp().Presentations.Open(strPreFullName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                    
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes every open presentation except the active one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void CloseOtherPresentations()
        {
            Microsoft.Office.Interop.PowerPoint.Presentations presentations = PowerPointHelpers.GetPowerPointApp().Presentations;
            // Presentations are copied to a list first because closing them while enumerating the
            // live collection would change it mid-loop.
            List<Microsoft.Office.Interop.PowerPoint.Presentation> pList = new List<Microsoft.Office.Interop.PowerPoint.Presentation>();

            foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in presentations)
            {
                pList.Add(presentation);
            }

            Microsoft.Office.Interop.PowerPoint.Presentation presentationCurrentFile = PowerPointHelpers.GetActivePresentation();
            foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in pList)
            {
                if (presentation != presentationCurrentFile)
                    presentation.Close();
            }


            
        }

        /// <summary>
        /// Closes every open presentation, the active one included, after copying the collection to
        /// a list for the same reason as above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void CloseAllPresentations()
        {
            Microsoft.Office.Interop.PowerPoint.Presentations presentations = PowerPointHelpers.GetPowerPointApp().Presentations;
            List<Microsoft.Office.Interop.PowerPoint.Presentation> pList = new List<Microsoft.Office.Interop.PowerPoint.Presentation>();

            foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in presentations)
            {
                pList.Add(presentation);
            }

            Microsoft.Office.Interop.PowerPoint.Presentation presentationCurrentFile = PowerPointHelpers.GetActivePresentation();
            foreach (Microsoft.Office.Interop.PowerPoint.Presentation presentation in pList)
            {
                presentation.Close();
            }



        }

    }
}
