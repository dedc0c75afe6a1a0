/*
 * Turns a JSON message that selects a layout entry into pane state. The entry's XML file is looked
 * up in a local cache directory, downloaded over HTTP if it is missing or its MD5 differs from the
 * entry id, then parsed into a TemplateCache.PageData kept in entriesByKey and pushed into the
 * ShapeArranger singleton and the pane's controls. ApplyJsonSettings drives this and calls
 * GetCacheDirectory, GetCachePath, DownloadFile and ParseAnimationXml in that order, sharing
 * currentKey, isDirty, entriesByKey and currentEntry across calls. The remaining handlers relabel
 * the apply button, write a current-user registry value from a checkbox and open the arrange form
 * for the selected shapes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Xml;
using SyvoMex;
using Microsoft.Win32;
using Resources3;
using Hashing;
using App.Templates;
using ShapeArrangement;
using PowerPointTools2;
using RegistryAccess;
using ControlRegistry;
using App.Presentation;
using Telemetry.Usage;
using UsageTracking;
using Dialogs3;

namespace AnimationSettings2
{
    internal partial class AnimationTaskPane : WebViewBase.BrowserHostControl
    {
        /// <summary>
        /// A null deserialization result, such as for the message "null", goes straight to the
        /// message panel. Inside the try, any exception reaches the catch and resets the pane: a
        /// missing key, a non-integer version, a path outside the cache, a failed download or
        /// malformed XML.
        /// </summary>
        public void ApplyJsonSettings(string message)
        {
            Dictionary<String, Object> jsonObject = JsonConvert.DeserializeObject<Dictionary<String, Object>>(message);
            if (jsonObject != null)
            {
                try
                {
                    // The object id is both the key in entriesByKey and the expected MD5 of the
                    // cached file. A repeat of the current id, compared case-insensitively,
                    // returns at once with no work.
                    String objectId = jsonObject[StringTable.GetString2(73062)].ToString();
                    if (currentKey.Equals(objectId, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    else
                    {
                        currentKey = objectId;
                    }
                    this.applyButton.Enabled = controlsEnabled;
                    // Only the first successful message after a reset swaps the content panel into
                    // the scroll panel; later messages keep it in place.
                    if (!isDirty)
                    {
                        isDirty = true;
                        this.scrollPanel.Controls.Clear();
                        this.scrollPanel.Controls.Add(contentPanel);
                        contentPanel.Dock = DockStyle.Top;
                    }
                    String downloadPath = jsonObject[StringTable.GetString2(125482)].ToString();
                    // int.Parse throws FormatException on a non-integer value, which the catch
                    // below handles.
                    int fileVersion = int.Parse(jsonObject[StringTable.GetString2(131698)].ToString());
                    String localPath;
                    // Parsed entries stay in entriesByKey, so an id seen before skips both disk
                    // and network.
                    if (!entriesByKey.ContainsKey(objectId))
                    {
                        // GetCachePath throws if the message's file name would resolve outside the
                        // cache directory, and that exception ends in the catch.
                        localPath = GetCachePath(GetCacheDirectory(), jsonObject[StringTable.GetString2(131886)].ToString());
                        // A cached file is reused only when its MD5 equals the id. Otherwise it is
                        // deleted first, so the download, which opens the file in append mode,
                        // starts from an empty file.
                        if (!File.Exists(localPath) || !FileHashHelper.GetFileMd5(localPath).Equals(objectId, StringComparison.OrdinalIgnoreCase))
                        {
                            if (File.Exists(localPath))
                            {
                                File.Delete(localPath);
                            }
                            if (!DownloadFile(localPath, downloadPath, objectId, fileVersion))
                            {
                                // DownloadFile reports failure by returning false. Throwing here
                                // routes that failure into the same catch as every other error.
                                throw new WebException();
                            }
                        }
                        ParseAnimationXml(localPath, objectId);
                    }
                    this.isRefreshing = false;
                    this.hasActivePage = true;
                    TemplateCache.PageData item = this.entriesByKey[objectId];
                    if (item != null)
                    {
                        List<List<ShapeArranger.PathSection>> animPrimitiveGroup = new List<List<ShapeArranger.PathSection>>();
                        item.CopyTo(ref ShapeArranger.GetInstance().LayoutOptions, ref animPrimitiveGroup);
                        if (animPrimitiveGroup.Count > 0)
                        {
                            ShapeArranger.GetInstance().LoadPaths(animPrimitiveGroup);
                            ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = true;
                        }
                        else
                        {
                            // With no stored paths, the arranger's shape list is reset only if an
                            // entry was applied before. UseStoredPaths is false when two or more
                            // shapes are selected and true otherwise, so three selected shapes
                            // give false and one or none give true.
                            if (currentEntry != null)
                            {
                                ShapeArranger.GetInstance().ResetShapeList();
                            }
                            ShapeArranger.GetInstance().LayoutOptions.UseStoredPaths = this.selectedShapes != null && this.selectedShapes.Count >= 2 ? false : true;
                        }
                        PopulateControls(item.Settings);
                    }
                    this.currentEntry = item;
                }
                catch
                {
                    // Clearing currentKey lets a later message with the same id be processed again
                    // instead of hitting the early return.
                    this.currentKey = String.Empty;
                    this.isDirty = false;
                    this.scrollPanel.Controls.Clear();
                    this.scrollPanel.Controls.Add(messagePanel);
                    this.contentPanel.Dock = DockStyle.Top;
                    this.applyButton.Enabled = false;
                    this.hasActivePage = false;
                }
            }
            else
            {
                // Unlike the catch path, currentKey keeps its value here.
                this.isDirty = false;
                this.scrollPanel.Controls.Clear();
                this.scrollPanel.Controls.Add(messagePanel);
                this.contentPanel.Dock = DockStyle.Top;
                this.applyButton.Enabled = false;
                this.hasActivePage = false;
            }
        }

        /// <summary>
        /// Builds one PageData from two optional XML elements and adds it to entriesByKey under
        /// objectId. Dictionary.Add throws ArgumentException if that id is already present. With
        /// XmlResolver set to null, the document loads without resolving external resources.
        /// </summary>
        private void ParseAnimationXml(String path, String objectId)
        {
            TemplateCache.PageData item = new TemplateCache.PageData("", "", "", "");
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(path);
            XmlElement documentElement = document.SelectSingleNode(StringTable.GetString2(169674)) as XmlElement;
            if (documentElement != null)
            {
                // The attribute holds semicolon-separated records, each a comma-separated tag
                // followed by values. The tag is upper-cased before comparison. A record with
                // fewer values than its tag needs is skipped silently, and a non-numeric value
                // makes Convert throw up to the caller.
                String attributeValue = documentElement.GetAttribute(StringTable.GetString2(73804));
                String[] entiryProperties = attributeValue.Split(new char[] { ';' });
                foreach (String item1 in entiryProperties)
                {
                    String[] paremeters = item1.Split(new char[] { ',' });
                    if (paremeters.Length >= 2)
                    {
                        // Needs eight fields: the tag followed by seven integers in this fixed
                        // order.
                        if (paremeters[0].ToUpper() == StringTable.GetString2(73816) && paremeters.Length >= 8)
                        {
                            item.Settings.MinRows = Convert.ToInt32(paremeters[1]);
                            item.Settings.MinColumns = Convert.ToInt32(paremeters[2]);
                            item.Settings.SpacingRows = Convert.ToInt32(paremeters[3]);
                            item.Settings.LineWidth = Convert.ToInt32(paremeters[4]);
                            item.Settings.MaxRows = Convert.ToInt32(paremeters[5]);
                            item.Settings.MaxColumns = Convert.ToInt32(paremeters[6]);
                            item.Settings.ZoomFactor = Convert.ToInt32(paremeters[7]);
                        }
                        else if (paremeters[0].ToUpper() == StringTable.GetString2(73826) && paremeters.Length >= 7)
                        {
                            // Needs seven fields: the tag followed by six floats. Convert.ToSingle
                            // parses with the current culture, so the decimal separator follows
                            // the machine's settings.
                            item.Settings.MinWidth = Convert.ToSingle(paremeters[1]);
                            item.Settings.MaxWidth = Convert.ToSingle(paremeters[2]);
                            item.Settings.PaddingTop = Convert.ToSingle(paremeters[3]);
                            item.Settings.MinHeight = Convert.ToSingle(paremeters[4]);
                            item.Settings.MaxHeight = Convert.ToSingle(paremeters[5]);
                            item.Settings.PaddingLeft = Convert.ToSingle(paremeters[6]);
                        }
                        else if (paremeters[0].ToUpper() == StringTable.GetString2(73840) && paremeters.Length >= 11)
                        {
                            // Needs eleven fields: the tag followed by ten booleans.
                            // Convert.ToBoolean accepts only "True" or "False" in any letter case.
                            item.Settings.ShowBorder = Convert.ToBoolean(paremeters[1]);
                            item.Settings.UseSmoothCorners = Convert.ToBoolean(paremeters[2]);
                            item.Settings.ShowGrid = Convert.ToBoolean(paremeters[3]);
                            item.Settings.AllowResize = Convert.ToBoolean(paremeters[4]);
                            item.Settings.ShowLabels = Convert.ToBoolean(paremeters[5]);
                            item.Settings.ShowTitles = Convert.ToBoolean(paremeters[6]);
                            item.Settings.ShowNotes = Convert.ToBoolean(paremeters[7]);
                            item.Settings.ShowShadows = Convert.ToBoolean(paremeters[8]);
                            item.Settings.UseDashedLines = Convert.ToBoolean(paremeters[9]);
                            item.Settings.ShowHiddenShapes = Convert.ToBoolean(paremeters[10]);
                        }
                        else if (paremeters[0].ToUpper() == StringTable.GetString2(73852) && paremeters.Length >= 3)
                        {
                            // Five or more fields set both DefaultCellSize and MaxCellSize. Three
                            // or four fields set only DefaultCellSize.
                            item.Settings.DefaultCellSize = new SizeF(Convert.ToSingle(paremeters[1]), Convert.ToSingle(paremeters[2]));
                            if (paremeters.Length >= 5)
                            {
                                item.Settings.MaxCellSize = new SizeF(Convert.ToSingle(paremeters[3]), Convert.ToSingle(paremeters[4]));
                            }
                        }
                    }
                    // Set on every record, matched or not. Split always returns at least one
                    // element, so the flag is on whenever the settings element exists.
                    item.Settings.UseStoredPaths = true;
                }
            }
            XmlElement documentElementEntities = document.SelectSingleNode(StringTable.GetString2(169702)) as XmlElement;
            if (documentElementEntities != null)
            {
                List<List<ShapeArranger.PathSection>> animationEntities = new List<List<ShapeArranger.PathSection>>();
                // Each child element is a group, and each grandchild is a path section. The
                // section's kind attribute must name a SectionKind member, or Enum.Parse throws.
                foreach (XmlElement groups in documentElementEntities.ChildNodes)
                {
                    List<ShapeArranger.PathSection> animatePrimitives = new List<ShapeArranger.PathSection>();
                    foreach (XmlElement animationType in groups.ChildNodes)
                    {
                        ShapeArranger.PathSection.SectionKind animEffect = (ShapeArranger.PathSection.SectionKind)(Enum.Parse(typeof(ShapeArranger.PathSection.SectionKind), animationType.GetAttribute(StringTable.GetString2(73878))));
                        List<PointF> animParameters = new List<PointF>();
                        String pointsString = animationType.GetAttribute(StringTable.GetString2(73890));
                        String[] points = pointsString.Split(new char[] { ',' });
                        // The points attribute is a flat x,y list, and the index advances inside
                        // the loop body. A trailing unpaired value is dropped, so "1,2,3" yields
                        // the single point (1,2).
                        for (Int32 pointIndex = 0; pointIndex < points.Length; )
                        {
                            String pointX = points[pointIndex++];
                            if (pointIndex >= points.Length)
                            {
                                break;
                            }
                            String pointY = points[pointIndex++];
                            animParameters.Add(new PointF(Convert.ToSingle(pointX), Convert.ToSingle(pointY)));
                        }
                        animatePrimitives.Add(new ShapeArranger.PathSection(animEffect, animParameters));
                    }
                    // Groups with no sections are dropped. Shapes is replaced only if at least one
                    // group remains; otherwise the value PageData was constructed with stays.
                    if (animatePrimitives.Count > 0)
                    {
                        animationEntities.Add(animatePrimitives);
                    }
                }
                if (animationEntities.Count > 0)
                {
                    item.Shapes = animationEntities;
                }
            }
            entriesByKey.Add(objectId, item);
        }

        /// <summary>
        /// The path is built and its directory created only on the first call, or while the field
        /// is null or empty. Later calls return the stored string.
        /// </summary>
        private String GetCacheDirectory()
        {
            if (String.IsNullOrEmpty(this.cacheDirectory))
            {
                this.cacheDirectory = PowerPointHelpers.GetInstance().GetCommonDataPath();
                this.cacheDirectory += StringTable.GetString2(150694);
                this.cacheDirectory += StringTable.GetString2(169728);
                this.cacheDirectory += StringTable.GetString2(169754);
                this.cacheDirectory += StringTable.GetString2(64546);
                PathHelper.DirectoryCreate(this.cacheDirectory);
            }
            return this.cacheDirectory;
        }

        /// <summary>
        /// The name is appended with no separator, so the directory must already end with one. Both
        /// paths are made absolute, and the result must be strictly longer than the base and start
        /// with it. For a base of C:\cache\, "a.xml" gives C:\cache\a.xml. "..\a.xml" resolves to
        /// C:\a.xml and throws. An empty name resolves to the base itself, which is not longer, so
        /// it also throws.
        /// </summary>
        private static String GetCachePath(String directory, String fileName)
        {
            String basePath = Path.GetFullPath(directory);
            String fullPath = Path.GetFullPath(directory + fileName);
            if (fullPath.Length <= basePath.Length || !fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException();
            }
            return fullPath;
        }

        /// <summary>
        /// Returns false when WebRequest.Create does not produce an HttpWebRequest, for example for
        /// a file: URI. GetResponse throws WebException on an error status or when the 30000 ms (30
        /// s) timeout passes.
        /// </summary>
        private Boolean DownloadFile(String localPath, String downloadPath, String checkMd5, int version)
        {
            HttpWebRequest request = WebRequest.Create(downloadPath) as HttpWebRequest;
            if (request != null)
            {
                request.Headers.Add(StringTable.GetString2(125502), StringTable.GetString2(125518));
                request.Timeout = 30000;
                HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();

                Stream streamReader = webResponse.GetResponseStream();

                // The caller deletes any existing file beforehand, so append mode writes from
                // offset zero.
                FileStream streamWriter = new FileStream(localPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

                byte[] streamBuffer = new byte[1024];
                Int32 bytesSize = 0;
                Int32 downedSize = 0;
                // Copies in 1024-byte chunks until Read returns 0. The final write of zero bytes
                // leaves the file unchanged.
                do
                {
                    bytesSize = streamReader.Read(streamBuffer, 0, streamBuffer.Length);
                    downedSize += bytesSize;
                    streamWriter.Write(streamBuffer, 0, bytesSize);
                } while (bytesSize > 0);
                streamReader.Close();
                streamWriter.Close();
                // On a hash mismatch the file is deleted, so the next attempt starts from an empty
                // file and the bad copy is never reused.
                if (!checkMd5.Equals(FileHashHelper.GetFileMd5(localPath), StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(localPath);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows one of two labels depending on whether the apply button is currently enabled.
        /// </summary>
        private void UpdateToggleText(object sender, EventArgs args)
        {
            applyButton.Text = applyButton.Enabled ? StringTable.GetString2(169802) : StringTable.GetString2(169788);
        }

        /// <summary>
        /// Checking the box writes one registry value and opens the arrange form. Unchecking it, or
        /// any change while isLoadingSettings is set, writes the other value and hides MainForm if
        /// it is registered in ControlCache.
        /// </summary>
        private void OnAutoStartCheckedChanged(object sender, EventArgs args)
        {
            SyvoMex.AnimCheckBox checkBox = sender as SyvoMex.AnimCheckBox;
            if (checkBox != null)
            {
                if (checkBox.Checked && !this.isLoadingSettings)
                {
                    RegistryHelper.GetInstance().modifyRegistryValue(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622), StringTable.GetString2(57888), RegistryValueKind.String);
                    OnCustomAnimationClick(null);
                    return;
                }
                RegistryHelper.GetInstance().modifyRegistryValue(Registry.CurrentUser, StringTable.GetString2(102032), StringTable.GetString2(168622), StringTable.GetString2(71008), RegistryValueKind.String);
                ControlCache cache = ControlCache.GetInstance();
                MainForm mainForm = cache.GetControl(ControlCache.ControlKey2.MainForm) as MainForm;
                if (mainForm != null)
                {
                    mainForm.Visible = false;
                }
            }
        }

        /// <summary>
        /// Telemetry is recorded before the selection check, so it runs on every click. With no
        /// selected shapes, a message box appears and the method returns before the
        /// control-specific usage record. The checkbox handler passes null, which skips that
        /// record.
        /// </summary>
        public void OnCustomAnimationClick(IRibbonControl control)
        {
            Telemetry.Usage.UsageTracker.GetInstance().Record(StringTable.GetString2(169572), StringTable.GetString2(169580), StringTable.GetString2(60540), StringTable.GetString2(169814));
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(169826), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.None, "", false);
                return;
            }
            if (control != null)
            {
                UsageTracking.UsageTracker.GetInstance().RecordUsage(control.Id);
            }

            ShapeArranger.GetInstance().ShowArrangeForm(PowerPointHelpers.GetSelectedShapeRange());
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
