/*
 * Exports PowerPoint shapes with their animations into a library folder and maintains
 * AES-encrypted zip packages. ExportShapeAnimation and ExportSlideAnimations copy a shape or the
 * current selection onto the clipboard and call ImportAnimation. On success they write a thumbnail
 * image into the folder and, if asked, apply the entry's animation data file back to the shapes
 * through AnimationXmlReader. WriteEncryptedArchive builds a small XML description, saves the
 * clipboard's data in one format to a file and zips both; UpdateArchiveEntries later opens such a
 * package, lists extra files in its description entry and adds them. The clipboard is shared state
 * across these steps, so the exports clear it before copying and again when they finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Ionic;
using Ionic.Zip;
using System.Xml;
using System.ComponentModel;
using System.Security.Cryptography;
using ItemModels;
using PowerPointClipboard;
using PowerPointTools2;
using AnimationImport;
using EntryEditor;
using XmlDom;
using ImageProcessing;
using App.Animation.Shared;
namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// GetInstance returns whatever this holds, which is null until it is assigned.
        /// </summary>
        static SlideAnimator Instance;
        string replacementPicturePath;
        Shape currentShape;
        float delaySeconds;
        static Func<Microsoft.Office.Interop.PowerPoint.Slide, int> SlideIndexCache;
        static Func<Microsoft.Office.Interop.PowerPoint.Effect, int> EffectIndexCache;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SlideAnimator GetInstance()
        {
            return Instance;
        }
        /// <summary>
        /// Exports one shape as a library entry under id. The clipboard is cleared and the shape
        /// copied, so the clipboard holds only this shape when ImportAnimation runs. On S_OK a
        /// thumbnail named from id is written under folder, and if applyAnimation is set the
        /// entry's data file is applied back to the shape on its owning slide. Any other result
        /// skips the file work; exceptions propagate, but the finally block still clears the
        /// clipboard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExportShapeAnimation(Microsoft.Office.Interop.PowerPoint.Shape shape, SyvoMex.LibType libType, string folder, bool applyAnimation, string id, string description, string title)
        {
            try
            {
                PowerPointHelper2.ClearClipboard();
                PowerPointHelper2.CopyShape(shape);
                PageEntry entry = null;
                if (ImportAnimation(libType, folder, id, title, ref entry, description, Resources3.StringTable.GetString2(74286), Resources3.StringTable.GetString2(74350), false, null) == SyvoMex.HRESULT.S_OK)
                {
                    // The shape is exported at full size to this path, and CreateThumbnail is then
                    // given the same path with a 100 by 70 size.
                    string thumbnailPath = folder + Resources3.StringTable.GetString2(74426) + id + Resources3.StringTable.GetString2(58226);
                    PowerPointHelper2.ExportShape(shape, thumbnailPath, true, 0, 0);
                    ImageEffects.CreateThumbnail(thumbnailPath, 100, 70);
                    // Built from the same folder and id as the thumbnail, with a different
                    // separator string and suffix; it is passed to ApplyToFile together with the
                    // shape.
                    string dataPath = folder + Resources3.StringTable.GetString2(64546) + id + Resources3.StringTable.GetString2(60256);
                    if (applyAnimation)
                    {
                        List<Shape> shapes = new List<Shape>();
                        shapes.Add(shape);
                        Slide slide = PowerPointHelpers.GetOwningSlide(shape);
                        // The shape's owning slide is handed to ApplyToFile here, while
                        // ExportSlideAnimations passes null.
                        AnimationXmlReader.GetInstance().ApplyToFile(dataPath, shapes, slide, true, false, "");
                    }
                }
            }
            finally
            {
                // Runs on success, on a non-S_OK result and on an exception, so the copied shape
                // does not stay on the clipboard.
                PowerPointHelper2.ClearClipboard();
            }
        }
        /// <summary>
        /// Exports the current selection after the user confirms an EntryEditDialog, and returns
        /// how many entries ImportAnimation accepted. It returns -1 when nothing is selected, the
        /// dialog is cancelled, no entry succeeds, the last data file is missing, or an exception
        /// is thrown. category receives the current library shape's category only when at least one
        /// entry succeeded; otherwise it stays null. The id, title and hidden flag are read from
        /// the library's current shape after the dialog closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ExportSlideAnimations(SyvoMex.LibType libType, string folder, out string category, bool applyAnimation)
        {
            category = null;
            PageEntry entry = null;
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
                Slide activeSlide = app.ActiveWindow.View.Slide;
                // With an empty selection the code goes straight to the message at the end of the
                // try block and returns -1.
                if (PowerPointHelpers.GetSelectedShapeRange().Count > 0)
                {
                    EntryEditDialog dialog = new EntryEditDialog(null, libType);
                    if (System.Windows.Forms.DialogResult.OK != dialog.ShowModalWithHook(null))
                    {
                        return -1;
                    }
                    string id = Services2.ShapeLibrary.GetInstance().GetCurrentShape().Id;
                    string title = Services2.ShapeLibrary.GetInstance().GetCurrentShape().Title;
                    int count = 0;
                    bool isHidden = Services2.ShapeLibrary.GetInstance().GetCurrentShape().IsHidden;
                    string lastDataPath = "";
                    // A non-hidden library shape gives one entry per selected shape; a hidden one
                    // packs the whole selection into a single entry under the plain id.
                    if (isHidden == false)
                    {
                        // Letter appended to the id when several shapes are selected: with id X
                        // and three shapes the entries become Xa, Xb and Xc. The letter advances
                        // even when ImportAnimation fails for a shape, so that shape's letter is
                        // not reused.
                        char suffix = 'a';
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in PowerPointHelpers.GetSelectedShapeRange())
                        {
                            // Each shape is copied alone, so the clipboard holds just that shape
                            // when its entry is imported.
                            PowerPointHelper2.ClearClipboard();
                            PowerPointHelper2.CopyShape(shape);
                            string shapeId = id;
                            if (PowerPointHelpers.GetSelectedShapeRange().Count > 1)
                            {
                                shapeId += suffix.ToString();
                                suffix++;
                            }
                            if (ImportAnimation(libType, folder, shapeId, title, ref entry, "", "", "", false, null) == SyvoMex.HRESULT.S_OK)
                            {
                                string thumbnailPath = folder + Resources3.StringTable.GetString2(74426) + shapeId + Resources3.StringTable.GetString2(58226);
                                PowerPointHelper2.ExportShape(shape, thumbnailPath, true, 0, 0);
                                ImageEffects.CreateThumbnail(thumbnailPath, 100, 70);
                                string dataPath = folder + Resources3.StringTable.GetString2(64546) + shapeId + Resources3.StringTable.GetString2(60256);
                                // Overwritten on every success, so after the loop only the last
                                // exported shape's data file is checked for existence.
                                lastDataPath = dataPath;
                                if (applyAnimation)
                                {
                                    List<Shape> shapes = new List<Shape>();
                                    shapes.Add(shape);
                                    AnimationXmlReader.GetInstance().ApplyToFile(dataPath, shapes, null, true, false, "");
                                }
                                count++;
                            }
                        }
                    }
                    else
                    {
                        PowerPointHelper2.ClearClipboard();
                        // The whole selection goes to the clipboard as one range, so a single
                        // entry covers every selected shape.
                        PowerPointHelper2.CopyShapeRange(PowerPointHelpers.GetSelectedShapeRange());
                        if (ImportAnimation(libType, folder, id, title, ref entry, "", "", "", false, null) == SyvoMex.HRESULT.S_OK)
                        {
                            string thumbnailPath = folder + Resources3.StringTable.GetString2(74426) + id + Resources3.StringTable.GetString2(58226);
                            var range = PowerPointHelpers.GetSelectedShapeRange();
                            // The thumbnail is rendered from the range as a whole, and no
                            // CreateThumbnail call follows in this branch.
                            PowerPointHelper2.ExportShapeRange(range, thumbnailPath, true);
                            string dataPath = folder + Resources3.StringTable.GetString2(64546) + id + Resources3.StringTable.GetString2(60256);
                            lastDataPath = dataPath;
                            if (applyAnimation)
                            {
                                List<Shape> shapes = new List<Shape>();
                                // Every selected shape receives the animation from the one shared
                                // data file.
                                foreach (Shape selected in PowerPointHelpers.GetSelectedShapeRange())
                                {
                                    shapes.Add(selected);
                                }
                                AnimationXmlReader.GetInstance().ApplyToFile(dataPath, shapes, null, true, false, "");
                            }
                            // At most one entry is counted in this branch, so the method ends with
                            // 1 or -1 here.
                            count++;
                        }
                    }
                    // count is 0 when every ImportAnimation call failed, which leads to the -1
                    // return below.
                    if (count > 0)
                    {
                        category = Services2.ShapeLibrary.GetInstance().GetCurrentShape().Category;
                        // The data file's presence decides which message is shown; when it is
                        // missing, count becomes -1 even though entries were counted, while
                        // category has already been set.
                        if (System.IO.File.Exists(lastDataPath))
                        {
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(74444), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OFFICE2010, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                        }
                        else
                        {
                            Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(74458), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OFFICE2010, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                            count = -1;
                        }
                        PowerPointHelper2.ClearClipboard();
                        return count;
                    }
                    PowerPointHelper2.ClearClipboard();
                    return -1;
                }
                Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(74530), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OFFICE2010, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
            }
            catch (Exception)
            {
            }
            // Reached after the no-selection message or after a swallowed exception; either way
            // the clipboard is cleared and -1 returned.
            PowerPointHelper2.ClearClipboard();
            return -1;
        }
        /// <summary>
        /// Writes a package at archivePath from two temporary files in the same directory: an XML
        /// description named after name, and the clipboard's data in one fixed format. It returns
        /// S_FAILED when the clipboard yields no data object or no MemoryStream in that format, and
        /// S_OK after the zip is saved and the temporary files are removed. Exceptions from saving
        /// the XML or the zip propagate to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        SyvoMex.HRESULT WriteEncryptedArchive(string archivePath, string name, string title, string tag = "", string note = "", string extra = "", string detail = "")
        {
            string xmlPath = Path.GetDirectoryName(archivePath) + Resources3.StringTable.GetString2(64546) + name + Resources3.StringTable.GetString2(60256);
            try
            {
                // A leftover description file is removed first; a failure to delete it is ignored.
                if (File.Exists(xmlPath))
                {
                    File.Delete(xmlPath);
                }
            }
            catch (Exception)
            {
            }
            EncryptedXmlDocument doc = new EncryptedXmlDocument();
            doc.CreateXmlDeclaration(Resources3.StringTable.GetString2(71912), Resources3.StringTable.GetString2(71922), null);
            XmlElement root = doc.CreateElement(Resources3.StringTable.GetString2(62950));
            // The description holds a single item element carrying title, tag, extra and detail as
            // attributes; UpdateArchiveEntries later looks up the root by the same element name.
            XmlElement item = doc.CreateElement(Resources3.StringTable.GetString2(74554));
            item.SetAttribute(Resources3.StringTable.GetString2(73210), title);
            item.SetAttribute(Resources3.StringTable.GetString2(35044), tag);
            item.SetAttribute(Resources3.StringTable.GetString2(73288), extra);
            item.SetAttribute(Resources3.StringTable.GetString2(73300), detail);
            root.AppendChild(item);
            doc.AppendChild(root);
            doc.Save(xmlPath);
            // The data object is filled from the clipboard, so the content copied by the caller
            // must still be on it when this runs.
            System.Windows.Forms.IDataObject dataObject = new DataObject();
            PowerPointHelper2.GetClipboardDataObject(ref dataObject);
            if (dataObject == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            string format = Resources3.StringTable.GetString2(62772);
            // The as cast yields null when the format is absent or not held as a MemoryStream, and
            // both cases return S_FAILED.
            MemoryStream stream = dataObject.GetData(format) as MemoryStream;
            if (stream == null)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            string dataPath = Path.GetDirectoryName(archivePath) + Resources3.StringTable.GetString2(74566);
            SaveStreamToFile(stream, dataPath);
            using (ZipFile zip = new ZipFile(System.Text.Encoding.Default))
            {
                zip.Password = Resources3.StringTable.GetString2(62334);
                // Encryption is set before the AddFile calls, because it applies to an entry when
                // the entry is added.
                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                // Both files go under the same folder name inside the archive.
                zip.AddFile(xmlPath, Resources3.StringTable.GetString2(64552));
                zip.AddFile(dataPath, Resources3.StringTable.GetString2(64552));
                zip.Save(archivePath);
            }
            // The temporary files are deleted only after zip.Save, because DotNetZip reads files
            // added with AddFile when the archive is saved.
            try
            {
                if (File.Exists(xmlPath))
                {
                    File.Delete(xmlPath);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (File.Exists(dataPath))
                {
                    File.Delete(dataPath);
                }
            }
            catch (Exception)
            {
            }
            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// Adds the existing files in files to an encrypted package and lists each one in the
        /// package's description entry, named name plus the same suffix WriteEncryptedArchive gives
        /// its XML file. When that entry is absent nothing changes and S_OK is still returned;
        /// S_FAILED comes only when the lookup yields no ZipEntry. Paths that do not exist are
        /// skipped and get no element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        SyvoMex.HRESULT UpdateArchiveEntries(string archivePath, string name, Dictionary<int, string> files)
        {
            string entryName = name + Resources3.StringTable.GetString2(60256);
            string tempDir = Path.GetTempPath() + Resources3.StringTable.GetString2(68532);
            using (ZipFile zip = new ZipFile(archivePath))
            {
                // Password and encryption are set before reading so the encrypted description can
                // be extracted, and they also apply to the entries added below.
                zip.Password = Resources3.StringTable.GetString2(62334);
                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                if (zip.ContainsEntry(entryName))
                {
                    ZipEntry entry = zip[entryName] as ZipEntry;
                    if (entry == null)
                    {
                        return SyvoMex.HRESULT.S_FAILED;
                    }
                    System.IO.MemoryStream stream = new MemoryStream();
                    entry.Extract(stream);
                    stream.Flush();
                    // The stream is rewound after extraction because Load reads from the current
                    // position.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    EncryptedXmlDocument doc = new EncryptedXmlDocument();
                    doc.Load(stream);
                    if (doc != null)
                    {
                        // If the list element is missing it is created and appended to the root
                        // element, so the new file references have a parent.
                        System.Xml.XmlNode listNode = doc.SelectSingleNode(Resources3.StringTable.GetString2(74606));
                        if (listNode == null)
                        {
                            listNode = doc.CreateElement(Resources3.StringTable.GetString2(74634));
                            doc.SelectSingleNode(Resources3.StringTable.GetString2(62950)).AppendChild(listNode);
                        }
                        SyvoMex.PathHelper.DirectoryCreate(tempDir);
                        List<string> savedSources = new List<string>();
                        foreach (KeyValuePair<int, string> pair in files)
                        {
                            if (File.Exists(pair.Value) == true)
                            {
                                // The directory entry is added on the first existing file and
                                // reused for the ones after it.
                                if (zip.ContainsEntry(Resources3.StringTable.GetString2(74648)) != true)
                                {
                                    zip.AddDirectoryByName(Resources3.StringTable.GetString2(74648));
                                }
                                // Each file is copied into a temporary folder first, and the copy
                                // is what gets zipped.
                                string copyPath = tempDir + Resources3.StringTable.GetString2(64546) + Path.GetFileName(pair.Value);
                                // Two sources with the same file name would collide in the
                                // temporary folder, so the later one is prefixed with the current
                                // tick count and a separator: a second a.png becomes the ticks,
                                // the separator, then a.png.
                                if (File.Exists(copyPath) == true)
                                {
                                    copyPath = tempDir + Resources3.StringTable.GetString2(64546) + DateTime.Now.Ticks.ToString() + Resources3.StringTable.GetString2(55952) + Path.GetFileName(pair.Value);
                                } File.Copy(pair.Value, copyPath, true);
                                XmlElement element = doc.CreateElement(Resources3.StringTable.GetString2(74666));
                                // pair.Key is stored as text and the copy's file name as the
                                // second attribute, so the element names the file exactly as it is
                                // stored in the archive folder.
                                element.SetAttribute(Resources3.StringTable.GetString2(74678), pair.Key.ToString());
                                element.SetAttribute(Resources3.StringTable.GetString2(38350), Path.GetFileName(copyPath));
                                listNode.AppendChild(element);
                                zip.AddFile(copyPath, Resources3.StringTable.GetString2(74648));
                                try
                                {
                                    if (File.Exists(pair.Value) == true)
                                    {
                                        // The caller's source file is deleted once the package
                                        // has been saved. Each key in files is stored as
                                        // text on its element, so the keys link description
                                        // entries to the files added.
                                        savedSources.Add(pair.Value);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // The edited description is serialized to memory and rewound so
                        // UpdateEntry replaces the old entry's content from the start.
                        MemoryStream output = new MemoryStream();
                        doc.Save(output);
                        output.Flush();
                        output.Seek(0, System.IO.SeekOrigin.Begin);
                        zip.UpdateEntry(entryName, output);
                        zip.Save(archivePath);
                        // Sources are deleted only after the archive was saved, so a failing save
                        // leaves the caller's files in place, and delete errors are ignored. The
                        // temporary folder is removed after the using block disposes the zip,
                        // since its copies are read during the save.
                        foreach (string source in savedSources)
                        {
                            try
                            {
                                File.Delete(source);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            } SyvoMex.PathHelper.DirectoryDelete(tempDir, true);
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
