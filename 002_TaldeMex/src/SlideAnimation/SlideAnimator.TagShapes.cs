/*
 * Stores animation data on PowerPoint shapes and writes slide changes into a saved file. TagShapes
 * gives each shape in a group the same set of tags: a timestamp, a marker, the joined shape ids,
 * the serialized main effects and, optionally, brush data. UpdateTaggedFile either opens a
 * password-protected archive, rewrites one slide entry and saves the archive, or loads an XML file
 * directly and saves it in place. Both branches hand the loaded document to WriteSlide, which
 * edits it before the save.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using System.IO;
using Ionic.Zip;
using System.Drawing;
using System.Windows.Forms;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TagShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> shapeList, string strBrushGIFData = "")
        {
            // Returns without writing any tag when no shape in the list has an effect.
            if (!PowerPointTools2.PowerPointHelpers.ShapeListHasAnyEffect(shapeList)) { return; }
            // A single tick count is computed once, so every shape tagged in this call carries the
            // same timestamp.
            string strTimestamp = DateTime.Now.Ticks.ToString();
            List<Microsoft.Office.Interop.PowerPoint.Effect> featureEffects = PowerPointTools2.PowerPointHelpers.GetMainEffectsForShapes(shapeList);
            string strEffectsData = SerializeEffectList(featureEffects);

            string strMarker = Resources3.StringTable.GetString2(75758);
            string strShapeIds = "";
            foreach (var s in shapeList)
            {
                // The first id is assigned alone, so the list has no leading separator; for ids 3
                // and 7 the result is "3", the separator, then "7".
                if (strShapeIds == "") { strShapeIds = s.Id.ToString(); }
                else { strShapeIds = strShapeIds + Resources3.StringTable.GetString2(60816) + s.Id.ToString(); }
            }
            foreach (var s in shapeList)
            {
                // Every shape gets identical values, including the full id list, so each member
                // records the whole group.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(s, Resources3.StringTable.GetString2(75774), strTimestamp);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(s, Resources3.StringTable.GetString2(75798), strMarker);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(s, Resources3.StringTable.GetString2(75816), strShapeIds);
                PowerPointTools2.PowerPointHelpers.SetShapeTag(s, Resources3.StringTable.GetString2(75844), strEffectsData);
                // Brush data is written only when a non-empty string is passed; with the default
                // "", this call sets no brush tag.
                if (strBrushGIFData != "")
                {
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(s, Resources3.StringTable.GetString2(75868), strBrushGIFData);
                }


            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTaggedFile(List<Microsoft.Office.Interop.PowerPoint.Shape> shapeList, string strSlideName, string strBrushXML, PointF pointF, SceneLookupState lookupState, string strFilePath, bool bIsPPTX)
        {

            if (bIsPPTX)
            {
                //*****************open zip(zip mode)***********************
                using (ZipFile zip = new ZipFile(strFilePath))
                {
                    // The password and AES-256 setting are applied before the entry is read and
                    // before UpdateEntry writes its replacement.
                    zip.Password = Resources3.StringTable.GetString2(62334);
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    // When the slide entry is absent, the method ends without saving the archive.
                    if (!zip.ContainsEntry(strSlideName + Resources3.StringTable.GetString2(60256)))
                    {
                        return;
                    }
                    ZipEntry entry = zip[strSlideName + Resources3.StringTable.GetString2(60256)];
                    if (entry == null)
                    {
                        return;
                    }
                    MemoryStream entryStream = new MemoryStream();
                    entry.Extract(entryStream);
                    // Extract leaves the stream positioned at its end, so it is rewound before
                    // Load reads it.
                    entryStream.Seek(0, SeekOrigin.Begin);
                    //******************open zip entries(xml mode)******************
                    if (entryStream == null) { return; }
                    XmlDom.EncryptedXmlDocument slideXML = new XmlDom.EncryptedXmlDocument();

                    slideXML.Load(entryStream);
                    if (slideXML != null)
                    {
                        // WriteSlide changes the loaded document in place, and the save steps
                        // below persist those changes.
                        WriteSlide(slideXML, shapeList, strSlideName, strBrushXML, pointF, lookupState);
                        //**************new zip entries(xml mode) and write to zip entry**************
                        MemoryStream pptStream = new MemoryStream();
                        slideXML.Save(pptStream);
                        pptStream.Flush();
                        // The stream is rewound so UpdateEntry reads the saved XML from its first
                        // byte.
                        pptStream.Seek(0, SeekOrigin.Begin);
                        zip.UpdateEntry(strSlideName + Resources3.StringTable.GetString2(60256), pptStream);
                        //*****************new zip(zip mode)******************
                        zip.Save(strFilePath);
                    }

                }
            }
            else//直接修改文件时
            {
                // In this branch strFilePath names the XML document itself, not an archive.
                XmlDom.EncryptedXmlDocument slideXML = new XmlDom.EncryptedXmlDocument();
                slideXML.Load(strFilePath);
                if (slideXML != null)
                {
                    WriteSlide(slideXML, shapeList, strSlideName, strBrushXML, pointF, lookupState);
                    slideXML.Save(strFilePath);
                }
            }
        }
    }
}
