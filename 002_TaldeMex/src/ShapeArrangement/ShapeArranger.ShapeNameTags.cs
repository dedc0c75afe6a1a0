/*
 * Keeps PowerPoint shape names and tags in a fixed form and pulls embedded media for selected
 * shapes out of a copied slide. The naming methods first refresh a version tag on the shape
 * through UpdateShapeChecksum, then read the name through the translator singleton and rewrite it
 * only when the result differs. The batch wrappers accept a ShapeRange or a List<Shape> and call
 * the single-shape methods for each item. Almost every method swallows all exceptions, so callers
 * get no error signal. The one exception is the extraction path, which has no catch: it copies the
 * owning slide to the clipboard, reads the zipped package there, and writes the matched media
 * files to disk.
 */
namespace ShapeArrangement
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using Ionic.Zip;
    using PowerPointClipboard;

    internal partial class ShapeArranger
    {
        /// <summary>
        /// Sets tag "PA" to "QAPA=" plus the update manager's manifest version plus ";". The tag is
        /// written only when its stored value differs, so a repeat call with the same version
        /// leaves the shape untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateShapeChecksum(Shape shape)
        {
            try
            {
                UpdateService.UpdateManager manager = UpdateService.UpdateManager.GetInstance();
                string value = string.Format("QAPA={0};", manager.GetManifestVersion());
                if (PowerPointTools2.PowerPointHelpers.GetShapeTagValue(shape, "PA") != value)
                {
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, "PA", value);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearShapeActions(Shape shape)
        {
            try
            {
                // A shape that carries this tag keeps its action settings as they are.
                if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(shape, "PA???"))
                {
                    return;
                }
                // Both the click action and the mouse-over action are set to none, so the shape
                // does nothing when clicked or hovered in a slide show.
                shape.ActionSettings[PpMouseActivation.ppMouseClick].Action = PpActionType.ppActionNone;
                shape.ActionSettings[PpMouseActivation.ppMouseOver].Action = PpActionType.ppActionNone;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TagShapeRangeNames(ShapeRange shapes)
        {
            try
            {
                // TagShapeName catches its own exceptions, so one failing shape does not stop the
                // loop. This outer catch only covers failures while enumerating the range.
                foreach (Shape shape in shapes)
                {
                    // A max group size of -1 means groups are tagged all the way down, whatever
                    // their size.
                    TagShapeName(shape, -1, "PA");
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearActionsForShapeRange(ShapeRange shapes)
        {
            try
            {
                foreach (Shape shape in shapes)
                {
                    // Any failure inside ClearShapeActions is caught there, so the remaining
                    // shapes are still processed.
                    ClearShapeActions(shape);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TagShapeListNames(List<Shape> shapes)
        {
            try
            {
                // Same per-shape tagging as TagShapeRangeNames, for callers that already hold a
                // List<Shape>.
                foreach (Shape shape in shapes)
                {
                    TagShapeName(shape, -1, "PA");
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShapeListNamePrefix(List<Shape> shapes, string prefix)
        {
            try
            {
                foreach (Shape shape in shapes)
                {
                    // SetShapeNamePrefix catches its own errors, so an error on one shape does not
                    // skip the rest.
                    SetShapeNamePrefix(shape, prefix);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShapeRangeNamePrefix(ShapeRange shapes, string prefix)
        {
            try
            {
                foreach (Shape shape in shapes)
                {
                    // Range counterpart of SetShapeListNamePrefix, with the same per-shape
                    // behaviour.
                    SetShapeNamePrefix(shape, prefix);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TagShapeName(Shape shape, int maxGroupSize = -1, string prefix = "PA")
        {
            try
            {
                if (shape != null)
                {
                    // The version tag is refreshed even when the name turns out to need no change.
                    UpdateShapeChecksum(shape);
                    // All later checks and rewrites work on the translator's result, not on the
                    // raw shape.Name. That result is what gets written back.
                    string shapeName = ShapeNameTranslation.Translator.GetInstance().TranslateText("###", shape.Name);
                    bool nameChanged = false;
                    // The name counts as already tagged when it contains the prefix followed by
                    // "]" or by "-". Otherwise the prefix is glued straight on, so with prefix
                    // "PA", "Rectangle 3" becomes "PARectangle 3".
                    if (!shapeName.Contains(prefix + "]") && !shapeName.Contains(prefix + "-"))
                    {
                        shapeName = string.Format(prefix + "{0}", shapeName);
                        nameChanged = true;
                    }
                    // Every occurrence of "SyvoMex" is removed from the name, whether or
                    // not the prefix was added.
                    if (shapeName.Contains("SyvoMex"))
                    {
                        shapeName = shapeName.Replace("SyvoMex", "");
                        nameChanged = true;
                    }
                    // shape.Name is written only when a change was made, which avoids needless
                    // writes to the COM object.
                    if (nameChanged)
                    {
                        shape.Name = shapeName;
                    }
                    // Recursion into group members depends on maxGroupSize. Below zero, groups of
                    // any size are entered. At zero, none are entered. Above zero, only groups
                    // with fewer items are entered: with 5, a 4-item group is tagged inside but a
                    // 5-item group is not.
                    if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) && ((maxGroupSize < 0) || ((maxGroupSize > 0) && (shape.GroupItems.Count < maxGroupSize))))
                    {
                        foreach (Shape item in shape.GroupItems)
                        {
                            // Children get the same limit and prefix, so nested groups follow the
                            // same size rule at every level.
                            TagShapeName(item, maxGroupSize, prefix);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShapeNamePrefix(Shape shape, string prefix)
        {
            try
            {
                if (shape != null)
                {
                    UpdateShapeChecksum(shape);
                    string oldValue = ShapeNameTranslation.Translator.GetInstance().TranslateText("###", shape.Name);
                    // The text after the last "]" is kept as the base name. When there is no "]",
                    // the whole name is kept.
                    int index = oldValue.LastIndexOf("]");
                    string prefixTag = string.Format("[{0}-", prefix);
                    // Names without "*" are rewritten on every call. Names with "*" are rewritten
                    // only when they do not already hold "[prefix-".
                    if (!oldValue.Contains("*"))
                    {
                        // For example, "[A]Box" with prefix "B" becomes "[B-Box". Both branches
                        // build the name the same way.
                        shape.Name = string.Format("[{0}-{1}", prefix, (index == -1) ? oldValue : oldValue.Substring(index + 1));
                    }
                    else if (!oldValue.Contains(prefixTag))
                    {
                        shape.Name = string.Format("[{0}-{1}", prefix, (index == -1) ? oldValue : oldValue.Substring(index + 1));
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendToShapeName(Shape shape, string tag, bool force = false)
        {
            try
            {
                if (shape != null)
                {
                    UpdateShapeChecksum(shape);
                    string shapeName = ShapeNameTranslation.Translator.GetInstance().TranslateText("###", shape.Name);
                    // Without force, a name that lacks the tag gets "[tag-" appended, so "Box"
                    // with tag "X" becomes "Box[X-".
                    if (!force && !shapeName.Contains(string.Format("{0}", tag)))
                    {
                        shape.Name = string.Format("{0}[{1}-", shapeName, tag);
                    }
                    else if (!shapeName.Contains(tag))
                    {
                        shape.Name = string.Format("{0}[{1}-", tag, shapeName);
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<string> ExtractEmbeddedFilesFromRange(ShapeRange shapeRange, string folder)
        {
            // The range is copied into a list so both entry points share one extraction routine.
            List<Shape> shapes = new List<Shape>();
            foreach (Shape shape in shapeRange)
            {
                shapes.Add(shape);
            }
            return ExtractEmbeddedFiles(shapes, folder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<string> ExtractEmbeddedFiles(List<Shape> shapes, string folder)
        {
            List<string> extractedFiles = new List<string>();
            if (shapes.Count > 0)
            {
                // Only the first shape's slide is copied. Shapes from other slides can match only
                // if their ids also appear on that slide.
                Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shapes[0]);
                if (slide != null)
                {
                    List<string> shapeIds = new List<string>();
                    foreach (Shape shape in shapes)
                    {
                        // Shape ids are kept as strings because they are compared with the RelID
                        // attribute text read from the package XML.
                        shapeIds.Add(shape.Id.ToString());
                    }
                    // The clipboard is cleared before copying, so the data read next comes from
                    // this slide copy.
                    PowerPointHelper2.ClearClipboard();
                    PowerPointHelper2.CopySlide(slide);
                    IDataObject oData = new DataObject();
                    PowerPointHelper2.GetClipboardDataObject(ref oData);
                    string format = "Art1 Format";
                    MemoryStream dataStream = oData.GetData(format) as MemoryStream;
                    // The clipboard data in the named format is read as a zip package. Its two
                    // parts are looked up by entry name below.
                    ZipFile file = ZipFile.Read(dataStream);
                    if (file == null)
                    {
                        return extractedFiles;
                    }
                    string fileName = "_rels/.rels";
                    string documentPartName = "content/document.xml";
                    ZipEntry entry = file[fileName];
                    ZipEntry entry2 = file[documentPartName];
                    // If either part is missing or is a directory, an empty list is returned.
                    if ((entry == null) || entry.IsDirectory || (entry2 == null) || entry2.IsDirectory)
                    {
                        return extractedFiles;
                    }
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    MemoryStream stream2 = new MemoryStream();
                    entry2.Extract(stream2);
                    stream2.Seek(0L, SeekOrigin.Begin);
                    XmlDocument document = new XmlDocument();
                    // A null resolver stops the XML loader from fetching external entities or DTDs
                    // while parsing the package parts.
                    document.XmlResolver = null;
                    document.Load(stream2);
                    if (document != null)
                    {
                        XmlElement documentElement = document.DocumentElement;
                        // Builds a map from each child element's Id attribute to its Target. Only
                        // the first occurrence of each Id is kept, and elements without an Id are
                        // ignored.
                        foreach (XmlElement element2 in documentElement.ChildNodes)
                        {
                            string relationshipId = element2.GetAttribute("Id");
                            string target = element2.GetAttribute("Target");
                            if (!string.IsNullOrEmpty(relationshipId) && !dictionary.ContainsKey(relationshipId))
                            {
                                dictionary.Add(relationshipId, target);
                            }
                        }
                    }
                    List<string> mediaTargets = new List<string>();
                    MemoryStream stream3 = new MemoryStream();
                    entry.Extract(stream3);
                    stream3.Seek(0L, SeekOrigin.Begin);
                    XmlDocument document2 = new XmlDocument();
                    document2.XmlResolver = null;
                    document2.Load(stream3);
                    if (document2 != null)
                    {
                        XmlElement element3 = document2.DocumentElement;
                        // Each child of a Relationships element belongs to a shape when its first
                        // ClientAnchor's RelID equals one of the selected shape ids.
                        foreach (XmlNode node in element3.GetElementsByTagName("Relationships"))
                        {
                            foreach (XmlNode node2 in node.ChildNodes)
                            {
                                string innerText = "";
                                XmlNodeList elementsByTagName = ((XmlElement)node2).GetElementsByTagName("ClientAnchor");
                                if ((elementsByTagName != null) && (elementsByTagName.Count > 0))
                                {
                                    innerText = ((XmlElement)elementsByTagName[0]).GetAttribute("RelID");
                                }
                                if (!string.IsNullOrEmpty(innerText) && shapeIds.Contains(innerText))
                                {
                                    int startIndex = 0;
                                    string innerXml = node2.InnerXml;
                                    while (true)
                                    {
                                        // Scans the raw inner XML text for every r:embed attribute
                                        // rather than walking elements.
                                        string embedAttribute = "r:embed";
                                        int index = innerXml.IndexOf(embedAttribute, startIndex);
                                        if (index < 0)
                                        {
                                            break;
                                        }
                                        // The +2 skips the '="' after the attribute name. For
                                        // r:embed="rId3", the value starts 9 characters past 'r'
                                        // and ends at the next quote, giving key "rId3".
                                        int quoteIndex = innerXml.IndexOf("\"", (index + embedAttribute.Length) + 2);
                                        if (quoteIndex < 0)
                                        {
                                            break;
                                        }
                                        string key = innerXml.Substring((index + embedAttribute.Length) + 2, ((quoteIndex - index) - embedAttribute.Length) - 2);
                                        if (dictionary.ContainsKey(key) && !mediaTargets.Contains(dictionary[key]))
                                        {
                                            mediaTargets.Add(dictionary[key]);
                                        }
                                        // The scan resumes from the closing quote, so each
                                        // attribute is read once. Targets are deduplicated so a
                                        // media file shared by several shapes is written once.
                                        startIndex = quoteIndex;
                                    }
                                }
                            }
                        }
                    }
                    stream3.Dispose();
                    SyvoMex.PathHelper.DirectoryCreate(folder);
                    // Plain string concatenation is used, so folder must end with a path separator
                    // for the files to land inside it. The timestamp keeps runs made in different
                    // seconds apart.
                    folder = folder + @"form" + DateTime.Now.ToString("yyyyMMddHHmmss") + "-";
                    foreach (string mediaTarget in mediaTargets)
                    {
                        if (!string.IsNullOrEmpty(mediaTarget))
                        {
                            string[] strArray2 = mediaTarget.Split(new char[] { '/' });
                            // Only the last segment of the relationship target is kept, and it is
                            // looked up under "/ppt/" in the clipboard package.
                            string mediaEntryName = "/ppt/" + strArray2[strArray2.Length - 1];
                            ZipEntry entry3 = file[mediaEntryName];
                            if ((entry3 != null) && !entry3.IsDirectory)
                            {
                                string filePath = folder + strArray2[strArray2.Length - 1];
                                // CreateNew throws if the file already exists, and since this
                                // method has no catch, that exception reaches the caller.
                                using (FileStream stream4 = new FileStream(filePath, FileMode.CreateNew))
                                {
                                    stream4.Seek(0L, SeekOrigin.Begin);
                                    entry3.Extract(stream4);
                                    stream4.Close();
                                    extractedFiles.Add(filePath);
                                }
                            }
                        }
                    }
                    file.Dispose();
                    dataStream.Dispose();
                    // The clipboard is cleared again after a full run, dropping the copied slide.
                    PowerPointHelper2.ClearClipboard();
                }
            }
            return extractedFiles;
        }
    }
}
