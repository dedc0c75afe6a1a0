/*
 * Holds one shared set of shape-protection settings: a protection level, whether a password is
 * used, whether the default password is remembered, and the default password. These settings are
 * loaded from a subkey under HKEY_CURRENT_USER and saved back to it. They drive three operations
 * on the first selected slide: protecting shapes, unprotecting them, and changing password tags.
 * Protecting and unprotecting both copy the slide to the clipboard, edit the slide XML inside the
 * clipboard's zip package through StyleDocument, paste the result at the same index, and delete
 * the original slide. Unprotecting first checks each tagged shape's password through
 * VerifyShapePassword, which removes the two protection tags when the password matches. Both
 * operations overwrite whatever was on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SyvoMex;
using Microsoft.Win32;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml;
using Microsoft.Office.Core;
using Dialogs3;
using PowerPointTools2;
using ShapeNameTranslation;
using FormatCopying;
using ShapeArrangement;
using Telemetry.Usage;
using PasswordPrompt;
using RegistryAccess;
using Hashing;
using PowerPointClipboard;
using App.Animation.Shared;
using Resources3;
using ShapeStyles;
using ActivityLogging;

namespace ShapePasteTools
{
    /// <summary>
    /// Singleton: the constructor is private and the only instance is built in the static
    /// constructor, so the registry is read once, when the class is first used.
    /// </summary>
    class ShapePastePreferences
    {
        private bool usePassword;
        /// <summary>
        /// Set to true by the constructor before the registry is read; when this and usePassword
        /// are both set, PasteSlideShapes uses DefaultPassword instead of prompting.
        /// </summary>
        private bool rememberPassword;
        /// <summary>
        /// Kept in plain form in memory; only the result of FileHashHelper.Encrypt is written to
        /// the registry, and FileHashHelper.Decrypt is applied when reading it back.
        /// </summary>
        private string defaultPassword;
        /// <summary>
        /// Zero makes PasteSlideShapes and ApplyToShapes show a warning and return S_OK without
        /// touching the slide; any other value is handed to StyleDocument.ApplyFlagsByIds.
        /// </summary>
        private int protectionLevel;

        public bool GetUsePassword()
        {
            return usePassword;
        }
        public void SetUsePassword(bool value)
        {
            usePassword = value;
        }
        public bool GetRememberPassword()
        {
            return rememberPassword;
        }
        public void SetRememberPassword(bool value)
        {
            rememberPassword = value;
        }
        public string DefaultPassword
        {
            get
            {
                return defaultPassword;
            }
            set
            {
                defaultPassword = value;
            }
        }

        public int GetProtectionLevel()
        {
            return protectionLevel;
        }
        public void SetProtectionLevel(int value)
        {
            protectionLevel = value;
        }

        /// <summary>
        /// Never null once the class is in use, because the static constructor assigns it before
        /// any static member is reached.
        /// </summary>
        private static ShapePastePreferences instance;
        public static ShapePastePreferences GetInstance()
        {
            return instance;
        }
        static ShapePastePreferences()
        {
            instance = new ShapePastePreferences();
        }
        /// <summary>
        /// Defaults are set before ReadRegistry so that every value missing from the registry is
        /// written with them: usePassword false, rememberPassword true, protectionLevel 0, and
        /// DefaultPassword from the string table.
        /// </summary>
        private ShapePastePreferences()
        {
            rememberPassword = true;
            DefaultPassword = StringTable.GetString2(103356);

            ReadRegistry();
        }
        /// <summary>
        /// Applies one rule to each of the four values: a value present in the registry overwrites
        /// the field, and a missing value is written from the field's current default. After the
        /// first run, all four values therefore exist.
        /// </summary>
        void ReadRegistry()
        {
            var readWriteHandler = RegistryHelper.getInstance();

            // The subkey is created first so that the ValueExists and SetValue calls below always
            // target an existing key.
            if (!readWriteHandler.SubKeyExists(Registry.CurrentUser, StringTable.GetString2(103388)))
            {
                readWriteHandler.WriteKey(Registry.CurrentUser, StringTable.GetString2(103388));
            }

            if (readWriteHandler.ValueExists(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103524)))
            {
                // A stored value that Convert.ToInt32 cannot parse throws here, and nothing in
                // this method catches it.
                protectionLevel = Convert.ToInt32(readWriteHandler.ReadKey(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103524)));
            }
            else
            {
                readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103524), protectionLevel.ToString(), RegistryValueKind.String);
            }

            if (readWriteHandler.ValueExists(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103548)))
            {
                // bool.ToString writes "True" or "False", which Convert.ToBoolean parses back,
                // ignoring case.
                usePassword = Convert.ToBoolean(readWriteHandler.ReadKey(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103548)));
            }
            else
            {
                readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103548), usePassword.ToString(), RegistryValueKind.String);
            }

            if (readWriteHandler.ValueExists(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103584)))
            {
                rememberPassword = Convert.ToBoolean(readWriteHandler.ReadKey(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103584)));
            }
            else
            {
                readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103584), rememberPassword.ToString(), RegistryValueKind.String);
            }

            if (readWriteHandler.ValueExists(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103608)))
            {
                // The stored form is the one produced by FileHashHelper.Encrypt, written by the
                // else branch below and by SaveSettings, so Decrypt restores the plain password.
                DefaultPassword = FileHashHelper.Decrypt(readWriteHandler.ReadKey(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103608)));
            }
            else
            {
                readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103608), FileHashHelper.Encrypt(DefaultPassword), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Writes all four values unconditionally, in the same string forms ReadRegistry expects;
        /// the subkey already exists because ReadRegistry created it when the instance was built.
        /// </summary>
        public void SaveSettings()
        {
            var readWriteHandler = RegistryHelper.getInstance();
            readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103524), protectionLevel.ToString(), RegistryValueKind.String);
            readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103548), usePassword.ToString(), RegistryValueKind.String);
            readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103584), rememberPassword.ToString(), RegistryValueKind.String);
            readWriteHandler.SetValue(Registry.CurrentUser, StringTable.GetString2(103388), StringTable.GetString2(103608), FileHashHelper.Encrypt(DefaultPassword), RegistryValueKind.String);
        }

        /// <summary>
        /// Protects the selected shapes on the first selected slide. It tags each shape, copies the
        /// slide, rewrites the slide XML on the clipboard with the protection level, pastes the
        /// rewritten slide, and deletes the original. It returns S_FAILED when no slide or shape is
        /// selected, when the password prompt is cancelled, or on any exception, since the bare
        /// catch swallows it. It returns S_OK when the level is 0 or the slide entry is missing.
        /// </summary>
        public HRESULT PasteSlideShapes()
        {
            // Usage is recorded before any check, so calls that stop at level 0 are also counted.
            UsageTracker.GetInstance().Record(StringTable.GetString2(64034), StringTable.GetString2(103642), StringTable.GetString2(60540), StringTable.GetString2(103652));
            if (protectionLevel == 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(103664), null, 
                    StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return HRESULT.S_OK;
            }

            try
            {
                HRESULT result = HRESULT.S_FAILED;
                if (!PowerPointHelpers.HasSelectedSlides(null))
                {
                    MessageDisplay.Show2(StringTable.GetString2(103726), null, 
                        StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    result = HRESULT.S_FAILED;
                    return result;
                }
                Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
                // Only the first slide of the selection is used; SlideRange indexing starts at 1.
                Slide slide = app.ActiveWindow.Selection.SlideRange[1];
                if (!PowerPointHelpers.HasSelectedShapes(null))
                {
                    MessageDisplay.Show2(StringTable.GetString2(60402), null, 
                        StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    result = HRESULT.S_FAILED;
                    return result;
                }
                ShapeRange pastedShapeRange = PowerPointHelpers.GetSelectedShapeRange();
                ShapeArranger.TagShapeRangeNames(pastedShapeRange);

                // An empty value here means "no password", and the loop below then removes the
                // protection tags instead of setting them.
                string chartTabStripName = "";
                if (usePassword)
                {
                    if(rememberPassword)
                    {
                        chartTabStripName = DefaultPassword;
                    }
                    else
                    {
                        // Cancelling returns before any protection tag is written or the clipboard
                        // is touched.
                        var passwordDialog = new PasswordDialog();
                        passwordDialog.ShowModalWithHook(null);
                        if (passwordDialog.DialogResult == DialogResult.OK)
                        {
                            chartTabStripName = passwordDialog.Password;
                        }
                        else
                        {
                            return HRESULT.S_FAILED;
                        }

                    }
                }

                // Tag names, not just tag values, go through FileHashHelper.Encrypt; ApplyToShapes
                // and ApplyShapeSecurity build the same names the same way, so lookups only match
                // if the same Encrypt call is used everywhere.
                string oldChartShapeName = FileHashHelper.Encrypt(StringTable.GetString2(103756));
                string oldSmartArtName = FileHashHelper.Encrypt(StringTable.GetString2(103782));
                string newChartShapeName = FileHashHelper.Encrypt(StringTable.GetString2(57888));
                // The tag value is the Encrypt form of the password; VerifyShapePassword later
                // compares Encrypt of the typed password against it.
                string newChartTabStripName = FileHashHelper.Encrypt(chartTabStripName);

                List<int> verifiedShapes = new List<int>();
                // Shape Ids are collected for every selected shape, tagged or not, and are what
                // ApplyFlagsByIds receives.
                foreach (Shape shape in pastedShapeRange)
                {
                    verifiedShapes.Add(shape.Id);

                    // With a password, the first tag gets a fixed marker value and the second gets
                    // the password form. Without one, both tags are removed, so a shape protected
                    // earlier with a password loses that password.
                    if (chartTabStripName != "")
                    {
                        PowerPointHelpers.SetShapeTag(shape, oldChartShapeName, newChartShapeName);
                        PowerPointHelpers.SetShapeTag(shape, oldSmartArtName, newChartTabStripName);
                    }
                    else
                    {
                        if (PowerPointHelpers.ShapeHasTag(shape, oldChartShapeName))
                        {
                            PowerPointHelpers.DeleteShapeTag(shape, oldChartShapeName);
                        }
                        if (PowerPointHelpers.ShapeHasTag(shape, oldSmartArtName))
                        {
                            PowerPointHelpers.DeleteShapeTag(shape, oldSmartArtName);
                        }
                    }
                }

                // Clearing first ensures the data read below comes from this CopySlide and not
                // from an earlier clipboard content.
                PowerPointHelper2.ClearClipboard();

                PowerPointHelper2.CopySlide(slide);

                {
                    // The copied slide is read from the clipboard as a zip package stored under
                    // the format named by string 64750.
                    IDataObject oldClipboard = new DataObject();
                    PowerPointHelper2.GetClipboardDataObject(ref oldClipboard);
                    string formatType = StringTable.GetString2(64750);
                    MemoryStream data = oldClipboard.GetData(formatType) as MemoryStream;


                    ZipFile currentSlideAry2 = ZipFile.Read(data);

                    if (currentSlideAry2 == null) return HRESULT.S_FAILED;
                    string slideEntryName = StringTable.GetString2(64814);
                    ZipEntry slideEntry = currentSlideAry2[slideEntryName];
                    // A missing or directory slide entry returns S_OK with the shape tags already
                    // written, but without the paste and delete.
                    if (slideEntry == null || slideEntry.IsDirectory) return HRESULT.S_OK;

                    MemoryStream xmlZipStream = new MemoryStream();
                    slideEntry.Extract(xmlZipStream);
                    // Extract leaves the stream positioned at its end, so it is rewound before
                    // StyleDocument reads it.
                    xmlZipStream.Seek(0, SeekOrigin.Begin);

                    StyleDocument editlayout = new StyleDocument(xmlZipStream, null);
                    editlayout.ApplyFlagsByIds(verifiedShapes, protectionLevel);

                    MemoryStream newslidestream = new MemoryStream();
                    editlayout.SaveToStream(ref newslidestream);
                    // UpdateEntry replaces the slide entry in the in-memory archive. Save then
                    // writes the whole package to a new stream, which is put back on the clipboard
                    // under the same format so the paste below uses the rewritten slide.
                    currentSlideAry2.UpdateEntry(slideEntryName, newslidestream);
                    MemoryStream clipboardToSet = new MemoryStream();

                    currentSlideAry2.Save(clipboardToSet);

                    Clipboard.SetData(formatType, clipboardToSet);
                    int copiedSlideIndex = slide.SlideIndex;

                    // Pasting at the original slide's index places the new slide there and pushes
                    // the original one position down. Paste returns a range, and [1] is the first
                    // pasted slide.
                    Slide newpasteslide = app.ActivePresentation.Slides.Paste(copiedSlideIndex)[1];

                    try
                    {
                        // Errors while copying the background are swallowed so they cannot stop
                        // the replacement; the original slide is deleted either way.
                        if (slide.FollowMasterBackground == MsoTriState.msoTrue)
                        {
                            newpasteslide.FollowMasterBackground = MsoTriState.msoTrue;
                        }
                        else
                        {
                            SlideTools3.CopySlideBackground(slide, newpasteslide);
                        }
                    }
                    catch
                    {
                    }

  

                    // Deleting after the paste leaves the presentation with the same slide count
                    // and order, with the rewritten slide in the original's place.
                    slide.Delete();

                    XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(103808), StringTable.GetString2(72144), true);
                    return HRESULT.S_OK;
                }
            }
            catch
            {

            }

            return HRESULT.S_FAILED;
        }


        /// <summary>
        /// Removes protection. With isLayoutCopy, it covers every shape on the first selected
        /// slide; otherwise only the selected shapes. Each shape goes through VerifyShapePassword,
        /// and the Ids that pass are cleared in the copied slide XML with TryClearFlagsByIds before
        /// the paste-and-delete. It returns S_FAILED for no slide, no selected shape, no verified
        /// shape, or a false result from TryClearFlagsByIds; exceptions are caught and end in S_OK.
        /// </summary>
        public HRESULT ApplyToShapes(bool isLayoutCopy = false)
        {
            if (isLayoutCopy)
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(64002), StringTable.GetString2(103824), StringTable.GetString2(60540), StringTable.GetString2(103834));
            }
            else
            {
                UsageTracker.GetInstance().Record(StringTable.GetString2(63970), StringTable.GetString2(103846), StringTable.GetString2(60540), StringTable.GetString2(103856));
            }
            // Same early exit as in PasteSlideShapes: level 0 warns and reports S_OK.
            if (protectionLevel == 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(103664), null, 
                    StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return HRESULT.S_OK;
            }
            try
            {
                HRESULT result = HRESULT.S_FAILED;
                if (!PowerPointHelpers.HasSelectedSlides(null))
                {
                    MessageDisplay.Show2(StringTable.GetString2(103726), null, 
                        StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    result = HRESULT.S_FAILED;
                    return result;
                }
                Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
                Slide slide = app.ActiveWindow.Selection.SlideRange[1];
                // The layout path needs no shape selection, because it walks every shape on the
                // slide.
                if (!(isLayoutCopy))
                {
                    if (!PowerPointHelpers.HasSelectedShapes(null))
                    {
                        MessageDisplay.Show2(StringTable.GetString2(60402), null, 
                            StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                        result = HRESULT.S_FAILED;
                        return result;
                    }
                }

                // The slide is copied before any password prompt, so the clipboard package still
                // holds the tags as they were before VerifyShapePassword deletes them from the
                // live shapes.
                PowerPointHelper2.ClearClipboard();
                PowerPointHelper2.CopySlide(slide);

                bool isOverride = false;
                // Passed to VerifyShapePassword so it can recognise shapes whose tag holds the
                // default password's Encrypt form.
                string encodedPassword = FileHashHelper.Encrypt(DefaultPassword);

                string oldChartShapeName = FileHashHelper.Encrypt(StringTable.GetString2(103756));
                string oldSmartArtName = FileHashHelper.Encrypt(StringTable.GetString2(103782));

                List<int> verifiedShapes = new List<int>();

                // Only the layout path sets this; for a selection it stays false when handed to
                // TryClearFlagsByIds.
                bool allShapesValid = false;
                int failedShapeCount = 0;
                int pcvalidcount = 0;

                if (isLayoutCopy)
                {
                    // One cache serves the whole call, so VerifyShapePassword's per-password
                    // counts carry over from shape to shape.
                    Dictionary<string, int> tabStripNameCache = new Dictionary<string, int>();
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        bool isGoodFlag = false;
                        try
                        {
                            var shape = slide.Shapes[i];

                            ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));

                            // Shapes without both tags also return S_OK from VerifyShapePassword,
                            // so they are added to verifiedShapes and counted as valid.
                            isGoodFlag = VerifyShapePassword(shape, ref isOverride, encodedPassword, oldChartShapeName, oldSmartArtName, ref tabStripNameCache) == HRESULT.S_OK;
                            if (isGoodFlag == true)
                            {
                                verifiedShapes.Add(shape.Id);
                            }
                        }
                        catch
                        {
                            // A shape that throws is counted as failed but still as valid, so it
                            // does not lower pcvalidcount. A nonzero failedShapeCount triggers the
                            // embedded-part scan below. Example: 5 shapes, 3 accepted, 1 throwing
                            // and 1 with a wrong password gives pcvalidcount 4, failedShapeCount 1
                            // and allShapesValid false.
                            failedShapeCount++;
                            isGoodFlag = true;
                        }

                        if (isGoodFlag == true)
                        {
                            pcvalidcount++;
                        }
                    }
                    allShapesValid = pcvalidcount == slide.Shapes.Count;
                }
                else
                {
                    Dictionary<string, int> localDic = new Dictionary<string, int>();
                    // Here an exception from one shape is not caught per shape; it reaches the
                    // outer SystemException handler, which ends the whole call after logging.
                    foreach (Shape shape in PowerPointHelpers.GetSelectedShapeRange())
                    {
                        if (VerifyShapePassword(shape, ref isOverride, encodedPassword, oldChartShapeName, oldSmartArtName, ref localDic) == HRESULT.S_OK)
                        {
                            verifiedShapes.Add(shape.Id);
                        }

                        ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
                    }
                    // Every selected shape was rejected, so nothing is copied back and the
                    // original slide stays in place.
                    if (verifiedShapes.Count <= 0)
                    {
                        return HRESULT.S_FAILED;
                    }
                }

                {
                    // This bare catch swallows any failure in the clipboard round trip, and the
                    // method still reaches its final S_OK without logging.
                    try
                    {
                        IDataObject oldClipboard2 = new DataObject();
                        PowerPointHelper2.GetClipboardDataObject(ref oldClipboard2);
                        string formatType2 = StringTable.GetString2(64750);
                        MemoryStream data2 = oldClipboard2.GetData(formatType2) as MemoryStream;


                        ZipFile currentSlideAry3 = ZipFile.Read(data2);

                        if (currentSlideAry3 == null) return HRESULT.S_FAILED;

                        List<StyleDocument.TagInfo> tagInfos = new List<StyleDocument.TagInfo>();
                        // Runs only when some shape threw during verification. It reads the entry
                        // named by string 64872 and collects child elements that have the element
                        // name and attribute substring from the string table. For each, it maps
                        // one attribute to a package path, reads that part, and gathers the tag
                        // values stored there into TagInfo objects for StyleDocument.
                        if (failedShapeCount != 0)
                        {
                            string ordinaryChartCodeFontEntryName2 = StringTable.GetString2(64872);
                            ZipEntry ordinaryChartCodeFontEntry2 = currentSlideAry3[ordinaryChartCodeFontEntryName2];


                            if (ordinaryChartCodeFontEntry2 != null)
                            {
                                MemoryStream slidepartstream2 = new MemoryStream();
                                ordinaryChartCodeFontEntry2.Extract(slidepartstream2);
                                slidepartstream2.Seek(0, SeekOrigin.Begin);

                                Dictionary<string, string> embedFileDic2 = new Dictionary<string, string>();
                                XmlDocument root = new XmlDocument();
                                // With XmlResolver set to null, Load does not fetch external
                                // resources referenced by the clipboard XML.
                                root.XmlResolver = null;
                                root.Load(slidepartstream2);
                                if (root != null)
                                {
                                    XmlElement otherRoot = root.DocumentElement;
                                    foreach (XmlElement el in otherRoot.ChildNodes)
                                    {
                                        if (el.Name == StringTable.GetString2(88164) && el.GetAttribute(StringTable.GetString2(64960)).Contains(StringTable.GetString2(103868)))
                                        {
                                            var pm_r = el.GetAttribute(StringTable.GetString2(64960));
                                            // Only the file name of the attribute value is kept
                                            // and a fixed prefix is put in front of it, so a value
                                            // such as "../a/item1.xml" becomes the prefix followed
                                            // by "item1.xml".
                                            pm_r = StringTable.GetString2(103880) + Path.GetFileName(pm_r);
                                            // Dictionary.Add throws on a repeated key; that
                                            // exception lands in the inner catch and abandons the
                                            // whole unprotect with S_OK.
                                            embedFileDic2.Add(el.GetAttribute(StringTable.GetString2(64952)), pm_r);
                                        }
                                    }
                                }
                                // Parts listed but absent from the package are skipped silently.
                                foreach (var item in embedFileDic2)
                                {
                                    var embeddedChartEntry = currentSlideAry3[item.Value];
                                    if (embeddedChartEntry != null)
                                    {
                                        MemoryStream dataStream = new MemoryStream();
                                        embeddedChartEntry.Extract(dataStream);
                                        dataStream.Seek(0, SeekOrigin.Begin);

                                        var tagInfo = new StyleDocument.TagInfo(item.Key);
                                        XmlDocument xml = new XmlDocument();
                                        xml.XmlResolver = null;
                                        xml.Load(dataStream);
                                        if (xml != null)
                                        {
                                            XmlElement otherRoot = xml.DocumentElement;
                                            foreach (XmlElement el in otherRoot.ChildNodes)
                                            {
                                                // Attribute values are matched against the Encrypt
                                                // forms of the tag names, ignoring case. Decrypted
                                                // values are stored under the plain tag names, and
                                                // only the first tag's value is lowercased.
                                                if (el.GetAttribute(StringTable.GetString2(73210)).ToLower() == oldChartShapeName.ToLower())
                                                {
                                                    tagInfo.Attributes.Add(StringTable.GetString2(103756), FileHashHelper.Decrypt(el.GetAttribute(StringTable.GetString2(103914))).ToLower());
                                                }
                                                else if (el.GetAttribute(StringTable.GetString2(73210)).ToLower() == oldSmartArtName.ToLower())
                                                {
                                                    tagInfo.Attributes.Add(StringTable.GetString2(103782), FileHashHelper.Decrypt(el.GetAttribute(StringTable.GetString2(103914))));
                                                }
                                            }
                                        }
                                        // TagInfos with no matching attribute are dropped, so
                                        // StyleDocument only receives entries that carry at least
                                        // one tag value.
                                        if (tagInfo.Attributes.Count > 0)
                                        {
                                            tagInfos.Add(tagInfo);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no failed shapes, StyleDocument gets null tag information, as
                            // in PasteSlideShapes.
                            tagInfos = null;
                            // Only the layout path can reach this point with an empty list,
                            // because the selection path already returned earlier in that case.
                            if (verifiedShapes.Count <= 0)
                            {
                                return HRESULT.S_FAILED;
                            }
                        }

                        string slideEntryName2 = StringTable.GetString2(64814);

                        ZipEntry slideEntry2 = currentSlideAry3[slideEntryName2];
                        if (slideEntry2 == null || slideEntry2.IsDirectory) return HRESULT.S_OK;

                        MemoryStream xmlZipStream2 = new MemoryStream();
                        slideEntry2.Extract(xmlZipStream2);
                        xmlZipStream2.Seek(0, SeekOrigin.Begin);

                        StyleDocument editlayout2 = new StyleDocument(xmlZipStream2, tagInfos);

                        // On a false result, nothing is pasted and the original slide is kept, but
                        // tags already removed from shapes by VerifyShapePassword stay removed.
                        if (!editlayout2.TryClearFlagsByIds(verifiedShapes, allShapesValid))
                        {
                            MessageDisplay.Show2(StringTable.GetString2(103924), null, 
                                StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                            return HRESULT.S_FAILED;
                        }
                    
                        MemoryStream newslidestream2 = new MemoryStream();
                        editlayout2.SaveToStream(ref newslidestream2);
                        currentSlideAry3.UpdateEntry(slideEntryName2, newslidestream2);
                        MemoryStream clipboardToSet2 = new MemoryStream();

                        currentSlideAry3.Save(clipboardToSet2);

                        Clipboard.SetData(formatType2, clipboardToSet2);
                        int copiedSlideIndex2 = slide.SlideIndex;

                        // Same paste-at-index, background copy and delete sequence as in
                        // PasteSlideShapes.
                        Slide newpasteslide2 = app.ActivePresentation.Slides.Paste(copiedSlideIndex2)[1];

                        try
                        {
                            if (slide.FollowMasterBackground == MsoTriState.msoTrue)
                            {
                                newpasteslide2.FollowMasterBackground = MsoTriState.msoTrue;
                            }
                            else
                            {
                                SlideTools3.CopySlideBackground(slide, newpasteslide2);
                            }
                        }
                        catch
                        {
                        }


                        slide.Delete();

                        XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(103808), StringTable.GetString2(72144), true);
                    }
                    catch
                    {
                    }
                }
            }
            catch (SystemException exp)
            {
                // Only SystemException is caught here; its message is logged and the method still
                // returns S_OK.
                XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(103966), StringTable.GetString2(103978) + exp.Message, true);
            }

            return HRESULT.S_OK;
        }

        /// <summary>
        /// Sets usePassword in memory only; SaveSettings is not called here. The targets are the
        /// selected shapes, or all shapes on the first selected slide when nothing is selected, and
        /// each is name-tagged first. With a password, it fills in the password tag on protected
        /// shapes after asking for a password. Without one, it runs every shape through
        /// VerifyShapePassword, prompting for each tagged shape and ignoring the results.
        /// </summary>
        public void ApplyShapeSecurity(bool enablePassword)
        {
            UsageTracker.GetInstance().Record(StringTable.GetString2(63906), StringTable.GetString2(97144), StringTable.GetString2(60540), StringTable.GetString2(103988));
            SetUsePassword(enablePassword);
            List<Shape> shapesv = new List<Shape>();
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                var shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape shape in shapeRange)
                {
                    shapesv.Add(shape);
                    ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
                }
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
                Slide slide = app.ActiveWindow.Selection.SlideRange[1];

                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    shapesv.Add(slide.Shapes[i]);
                    ShapeArranger.TagShapeName(slide.Shapes[i], -1, StringTable.GetString2(60354));
                }
            }

            // Built with the same Encrypt calls as the tag names in PasteSlideShapes, so
            // ShapeHasTag finds tags written there.
            string chartToFind = FileHashHelper.Encrypt(StringTable.GetString2(103756));

            string smartartToFind = FileHashHelper.Encrypt(StringTable.GetString2(103782));

            if (shapesv.Count > 0)
            {
                if (GetUsePassword() == true)
                {
                    int validCount = 0;
                    foreach (Shape fitShape in shapesv)
                    {
                        if (PowerPointHelpers.ShapeHasTag(fitShape, chartToFind))
                        {
                            validCount++;
                        }
                    }

                    // Acts only on a mixed set: with 4 shapes and 2 protected, it prompts, while 0
                    // or 4 protected shapes leave everything unchanged.
                    if (validCount != shapesv.Count && validCount != 0)
                    {
                        MessageDisplay.Show2(StringTable.GetString2(104000), null, 
                            StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                        string ecakeName1 = "";
                        System.Windows.Forms.DialogResult yesorno = DialogResult.No;
                        // Cancel or an empty password reopens the dialog; the loop ends only on OK
                        // with a non-empty password.
                        while (yesorno != DialogResult.OK || ecakeName1 == "")
                        {
                            PasswordDialog tempDlg = new PasswordDialog();
                            tempDlg.ShowModalWithHook(null);
                            yesorno = tempDlg.DialogResult;
                            ecakeName1 = tempDlg.Password;
                        }

                        string encChart = FileHashHelper.Encrypt(ecakeName1);

                        // Only shapes already carrying the first tag get the new password tag;
                        // unprotected shapes stay untagged.
                        foreach (Shape fitShape1 in shapesv)
                        {
                            if (PowerPointHelpers.ShapeHasTag(fitShape1, chartToFind))
                            {
                                PowerPointHelpers.SetShapeTag(fitShape1, smartartToFind, encChart);
                            }
                        }
                    }
                }
                else
                {
                    Dictionary<string, int> tabStripNameCache = new Dictionary<string, int>();
                    bool isOverride = false;

                    string encodedPassword = FileHashHelper.Encrypt(DefaultPassword);
                    
                    foreach (Shape shape1 in shapesv)
                    {
                        VerifyShapePassword(shape1, ref isOverride, encodedPassword, chartToFind, smartartToFind, ref tabStripNameCache);
                    }
                }
            }
        }

        /// <summary>
        /// Checks one shape's password and removes both protection tags when it is accepted.
        /// tabstripsname is the Encrypt form of DefaultPassword, the two names are the Encrypt
        /// forms of the tag names, and dbgdirtydic counts accepted typed passwords per stored tag
        /// value for the calling loop. It returns S_OK for a shape lacking either tag or once its
        /// tags are removed, and S_FAILED after a wrong password.
        /// </summary>
        private HRESULT VerifyShapePassword(Shape shapex0, ref bool isOverride,
            string tabstripsname, string chartshapename, string smartshapename, ref Dictionary<string, int> dbgdirtydic)
        {
            if (PowerPointHelpers.ShapeHasTag(shapex0, chartshapename)
               && PowerPointHelpers.ShapeHasTag(shapex0, smartshapename))
            {

                string idstr = PowerPointHelpers.GetShapeTagValue(shapex0, smartshapename);

                // Once isOverride is set by a correct default password, later shapes whose tag
                // holds the default form are unlocked without a prompt.
                if (tabstripsname == idstr)
                {
                    if (isOverride)
                    {
                        PowerPointHelpers.DeleteShapeTag(shapex0, chartshapename);
                        PowerPointHelpers.DeleteShapeTag(shapex0, smartshapename);

                        return HRESULT.S_OK;
                    }
                }

                // After three correct entries for the same stored value, later shapes with that
                // value are unlocked without prompting. For five such shapes, the counts reach 1,
                // 2 and 3, and shapes four and five are cleared directly.
                if (dbgdirtydic.ContainsKey(idstr) && dbgdirtydic[idstr] >= 3)
                {
                    PowerPointHelpers.DeleteShapeTag(shapex0, chartshapename);
                    PowerPointHelpers.DeleteShapeTag(shapex0, smartshapename);
                    return HRESULT.S_OK;
                }



                // The dialog result is not checked, so closing it without OK still compares
                // whatever Password holds.
                PasswordDialog dlg = new PasswordDialog();

                // If translation throws, the raw shape name is used in the prompt text.
                string objname = shapex0.Name;
                try
                {
                    objname = Translator.GetInstance().TranslateText(StringTable.GetString2(64452), shapex0.Name);
                }
                catch
                {
                }

                dlg.Text = string.Format(StringTable.GetString2(104030), objname);

                dlg.ShowModalWithHook(null);

                string enteredPassword = dlg.Password;

                // The plain DefaultPassword is accepted only for shapes whose stored value is the
                // default form; accepting it sets isOverride for the rest of the caller's loop.
                if (tabstripsname == idstr && enteredPassword == DefaultPassword)
                {
                    isOverride = true;

                    PowerPointHelpers.DeleteShapeTag(shapex0, chartshapename);
                    PowerPointHelpers.DeleteShapeTag(shapex0, smartshapename);

                    return HRESULT.S_OK;
                }
                else
                {
                    // Any other password is accepted when its Encrypt form equals the stored
                    // value, and each such success raises that value's count in the cache.
                    if (FileHashHelper.Encrypt(enteredPassword) == idstr)
                    {

                        if (!dbgdirtydic.ContainsKey(idstr))
                        {
                            dbgdirtydic.Add(idstr, 0);
                        }

                        dbgdirtydic[idstr]++;

                        PowerPointHelpers.DeleteShapeTag(shapex0, chartshapename);
                        PowerPointHelpers.DeleteShapeTag(shapex0, smartshapename);


                        return HRESULT.S_OK;

                    }

                    // On a wrong password, a warning naming the shape is shown and both tags stay
                    // in place.
                    string promptMessage = string.Format(StringTable.GetString2(104050), objname);
                    MessageDisplay.Show2(promptMessage, null, 
                        StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);


                }
            }
            else
            {
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }
    }
}
