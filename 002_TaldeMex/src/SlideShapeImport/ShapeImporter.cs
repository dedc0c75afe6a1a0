/*
 * Copies a PowerPoint shape to the clipboard, reads one clipboard format as a zip package and
 * turns its embedded files into standalone temp files. Two XML parts of the package are read in
 * turn: the first yields one entry per file, with a display name and a reference, and the second
 * maps each reference to a path inside the package. The whole package is then extracted to a
 * scratch directory, and each file found there is copied to a uniquely named temp file. The
 * entry's TargetPath is pointed at that copy, and the scratch directory is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using Dialogs3;
using System.IO;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using KS3;
using Ionic.Zip;
using PowerPointClipboard;
using SyvoMex;
using ActivityLogging;
using SlideShapeImport;

namespace SlideShapeImport
{
	using Resources3;
	class ShapeImporter
	{
	    /// <summary>
	    /// The only instance; the private constructor keeps callers on GetInstance.
	    /// </summary>
	    static ShapeImporter instance = new ShapeImporter();
        public static ShapeImporter GetInstance()
        {
            return instance;
        }


        ShapeImporter()
        { }

        /// <summary>
        /// Appends to files rather than replacing it, so entries already in the list also go
        /// through the mapping and copy steps. Returns S_FAILED when the format, the package or
        /// either XML part is missing or unreadable, and S_OK otherwise, even if copying failed.
        /// </summary>
        public SyvoMex.HRESULT ImportEmbeddedFiles(Shape shape, ref List<ShapeFileEntry> files)
        {
            PowerPointHelper2.ClearClipboard();
            PowerPointHelper2.CopyShape(shape);

            IDataObject fObjPaste = new DataObject();
            PowerPointHelper2.GetClipboardDataObject(ref fObjPaste);
            fObjPaste.GetFormats();

            string fFormatName = StringTable.GetString2(62772);
            MemoryStream mStream = fObjPaste.GetData(fFormatName) as MemoryStream;
            // If GetData returns no MemoryStream, the package format is absent and the call fails.
            if (mStream == null)
                return SyvoMex.HRESULT.S_FAILED;
            mStream.Seek(0, SeekOrigin.Begin);
            mStream.Flush();
            try
            {
                // A stream that is not a zip makes Read throw; the outer catch then logs the error
                // and returns S_FAILED.
                ZipFile zFile = ZipFile.Read(mStream);
                if (zFile == null)
                    return SyvoMex.HRESULT.S_FAILED;
                ZipEntry xEntry = zFile[StringTable.GetString2(62816)];
                if (xEntry == null || xEntry.IsDirectory)
                    return SyvoMex.HRESULT.S_FAILED;
                MemoryStream dStream = new MemoryStream();
                xEntry.Extract(dStream);
                dStream.Seek(0, SeekOrigin.Begin);

                XmlDocument xmlTT = new XmlDocument();
                xmlTT.XmlResolver = null;
                xmlTT.Load(dStream);
                // Exceptions here are swallowed, for example when a matching element lacks the
                // first child tag and nodeListD[0] is null. Entries added so far stay, and
                // processing goes on to the second part.
                try
                {
                    XmlNodeList nodeListTT;
                    nodeListTT = xmlTT.DocumentElement.GetElementsByTagName(StringTable.GetString2(97284));
                    if (nodeListTT != null && nodeListTT.Count > 0)
                    {
                        // Only the first element with the outer tag is searched, and the break
                        // stops after its first child with the matching name.
                        foreach (XmlNode pChildNode in nodeListTT[0].ChildNodes)
                        {
                            if (pChildNode.Name == StringTable.GetString2(97304))
                            {
                                foreach (XmlNode pChildChildNode in pChildNode.ChildNodes)
                                {
                                    if (pChildChildNode.Name == StringTable.GetString2(97314))
                                    {
                                        XmlNodeList nodeListD = ((XmlElement)pChildChildNode).GetElementsByTagName(StringTable.GetString2(97324));
                                        ShapeFileEntry defV = new ShapeFileEntry(nodeListD[0].InnerText, "");

                                        nodeListD = ((XmlElement)pChildChildNode).GetElementsByTagName(StringTable.GetString2(66486));
                                        if (nodeListD != null && nodeListD.Count > 0)
                                        {
                                            XmlElement pXmlElement = (XmlElement)nodeListD[0];
                                            if (pXmlElement.HasAttribute(StringTable.GetString2(66502)))
                                            {
                                                defV.TargetPath = pXmlElement.GetAttribute(StringTable.GetString2(66502));
                                            }
                                        }
                                        // The entry is added even without the reference attribute;
                                        // its TargetPath stays "" and later steps skip it.
                                        files.Add(defV);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                catch
                {
                }
                string sFilename = StringTable.GetString2(97334);
                ZipEntry xEntry1 = zFile[sFilename];
                if (xEntry1 == null || xEntry1.IsDirectory)
                    return SyvoMex.HRESULT.S_FAILED;
                MemoryStream dStream1 = new MemoryStream();
                xEntry1.Extract(dStream1);
                dStream1.Seek(0, SeekOrigin.Begin);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(dStream1);
                if (xmlDoc != null)
                {
                    foreach (ShapeFileEntry pDefV in files)
                    {
                        if (pDefV.TargetPath != "")
                        {
                            // The reference is matched against one attribute of the root's
                            // children; on a match it is replaced by a second attribute, otherwise
                            // it is kept. A non-element child makes the cast throw, which leads to
                            // S_FAILED.
                            var root = xmlDoc.DocumentElement;
                            foreach (var pChileChild in root.ChildNodes)
                            {
                                XmlElement pElement = (XmlElement)pChileChild;
                                if (pElement.GetAttribute(StringTable.GetString2(64952)) == pDefV.TargetPath)
                                {
                                    pDefV.TargetPath = pElement.GetAttribute(StringTable.GetString2(64960));
                                    break;
                                }
                            }
                        }
                    }

                }

                // The tick count keeps the scratch directory name distinct between calls.
                string sDir = Path.GetTempPath() + DateTimeOffset.Now.Ticks + StringTable.GetString2(97422);
                PathHelper.DirectoryCreate(sDir);
                try
                {
                    zFile.ExtractAll(sDir, ExtractExistingFileAction.OverwriteSilently);

                    int inddd = 0;
                    foreach (ShapeFileEntry pDefV in files)
                    {
                        if (pDefV.TargetPath != "")
                        {
                            // Only the last '/' segment is used, so "a/b/c.x" is looked up as
                            // "c.x" under one fixed subdirectory of the extraction.
                            string[] pCPNN = pDefV.TargetPath.Split('/');
                            string pCPN = pCPNN[pCPNN.Length - 1];
                            string sMP3FilePath = sDir + StringTable.GetString2(66550) + pCPN;
                            if (System.IO.File.Exists(sMP3FilePath))
                            {
                                // inddd keeps names distinct when two copies share a tick. Entries
                                // whose file is missing keep the mapped package path.
                                pDefV.TargetPath = Path.GetTempPath() + StringTable.GetString2(64546) + DateTimeOffset.Now.Ticks
                                    + string.Format(StringTable.GetString2(57112), inddd++) + pCPN;
                                System.IO.File.Copy(sMP3FilePath, pDefV.TargetPath, true);
                            }
                        }
                    }
                }
                catch
                {
                    // The dialog does not change the result; cleanup still runs and S_OK is
                    // returned, possibly with only some entries rewritten.
                    MessageDisplay.Show2(StringTable.GetString2(97450), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Error, "", false);
                }
                // Cleanup errors are ignored so they cannot turn a finished import into a failure.
                try
                {
                    PathHelper.DirectoryDelete(sDir, true);
                    PowerPointHelper2.ClearClipboard();
                }
                catch { }
                return SyvoMex.HRESULT.S_OK;
            }
            catch (Exception e)
            {
                PowerPointHelper2.ClearClipboard();
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(75298), e.Message, true);
                return SyvoMex.HRESULT.S_FAILED;
            }
        }

		/// <summary>
		/// DisplayName comes from the first XML part. TargetPath starts as a package reference and
		/// becomes a temp file path when the copy succeeds. The constructor takes DisplayName
		/// first.
		/// </summary>
		internal class ShapeFileEntry
		{
			public ShapeFileEntry(string a, string b)
			{
                TargetPath = b;
                DisplayName = a;
			}
			public string TargetPath;
			public string DisplayName;
			public object Tag;
			public object Context;
			public bool IsSelected;
		}
	}
}
