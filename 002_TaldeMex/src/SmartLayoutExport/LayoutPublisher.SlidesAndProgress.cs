/*
 * Fetches a list of layout resource descriptors from a remote service, keeps each layout file in a
 * local folder, and loads the layouts into a dictionary keyed by resource id. A cached file is
 * replaced when its MD5 differs from the listed one. ExportSlides renders every loaded layout onto
 * a slide of a new presentation and tags the slide with its resource id. ApplyLayoutsToSlides
 * later reads that same tag from slides of the active presentation, writes each matching slide to
 * its own file and publishes it under that id, so the tag is the link between the two. The class's
 * static fields, progress event data and a progress callback delegate are defined here as well.
 */
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TaldeMex.PersonalSmartLayout;
using TaldeMex.PAHelperTool;
using SyvoMex;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Xml.Serialization;
using TaldeMex;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using ApiClient;
using RemoteConfig;
using Resources3;
using ResourceManifest;
using Downloads2;
using Hashing;
using PowerPointTools2;
using SlideMapping;
using CloudTransfer;
#pragma warning restore
namespace SmartLayoutExport
{
    internal partial class LayoutPublisher
    {
        /// <summary>
        /// Any failure while reading or parsing the response is swallowed, so a bad or missing list
        /// yields an empty dictionary rather than an exception; descriptors that fail TryParse,
        /// with strict passed through, are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, SmartLayoutSource> LoadSmartLayouts(string directory, bool strict = false)
        {
            Dictionary<string, SmartLayoutSource> result = new Dictionary<string, SmartLayoutSource>();
            List<ResourceDescriptor> descriptors = new List<ResourceDescriptor>();
            // The call passes a timeout argument of 100000; a null response skips straight to the
            // download loop with no descriptors.
            dynamic response = RequestHelper.SendGetRequest(SettingsLoader.GetCloseText(), 100000, "", null, true);
            if (response != null)
            {
                Stream stream = response.GetResponseStream();

                if (stream != null)
                {
                    try
                    {
                        StreamReader reader = new StreamReader(stream, Encoding.GetEncoding(StringTable.GetString2(71922)));
                        string json = reader.ReadToEnd();
                        Dictionary<string, dynamic> data = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(json);
                        // Only the array stored under this one key is read; every other key in the
                        // response is ignored.
                        if (data.ContainsKey(StringTable.GetString2(73804)))
                        {
                            ArrayList items = JsonConvert.DeserializeObject<ArrayList>(data[StringTable.GetString2(73804)].ToString());
                            if (items != null)
                            {
                                foreach (var item in items)
                                {
                                    string text = item.ToString();
                                    if (!string.IsNullOrEmpty(text) && ResourceDescriptor.TryParse(text, out ResourceDescriptor parsed, strict))
                                    {
                                        descriptors.Add(parsed);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Runs after the try/catch, so the stream is disposed even when parsing
                    // failed.
                    stream.Dispose();
                }

                ((IDisposable)response).Dispose();
            }

            foreach (ResourceDescriptor descriptor in descriptors)
            {
                bool downloaded = true;
                SmartLayoutSource layout = null;
                // The id becomes part of a file name, so ids containing invalid file-name
                // characters are skipped rather than allowed to build a bad path.
                if (descriptor.ResourceId != null && descriptor.ResourceId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    continue;
                }

                // No separator is inserted, so directory must already end with one; for example, a
                // directory ending in a separator plus id abc gives that directory, then abc, then
                // the string-table suffix.
                string filePath = directory + descriptor.ResourceId + StringTable.GetString2(148262);
                // A cached file is kept only when no MD5 is listed or its hash matches; a mismatch
                // deletes it so the block below downloads it again.
                if (File.Exists(filePath) && !string.IsNullOrEmpty(descriptor.MD5) && FileHashHelper.GetFileMd5(filePath) != descriptor.MD5)
                {
                    File.Delete(filePath);
                }

                if (!File.Exists(filePath))
                {
                    FileDownloader downloader = new FileDownloader(new TaldeMex.PAHelperTool.download_helper.DownLoadInfo());
                    // downloaded stays true when an existing cached file is reused, so only a
                    // failed fresh download blocks loading.
                    downloaded = downloader.DownloadFile(descriptor.GetPath(), filePath, false);
                }

                if (downloaded && File.Exists(filePath))
                {
                    // LoadSmartLayout can return null, and such layouts are left out of the
                    // result.
                    layout = LoadSmartLayout(filePath);
                }

                if (layout != null)
                {
                    layout.ServiceID = descriptor.ResourceId;
                    // Dictionary.Add throws ArgumentException on a repeated id, and this loop has
                    // no catch, so a duplicate in the list ends the whole method.
                    result.Add(descriptor.ResourceId, layout);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExportSlides()
        {
            string folder = CreateTempDirectory() + StringTable.GetString2(148274);
            // strict is true here, so descriptors are parsed with the stricter TryParse mode.
            Dictionary<string, SmartLayoutSource> layouts = LoadSmartLayouts(folder, true);

            Presentation presentation = PowerPointHelpers.AddNewPresentation(true);

            // Slide indexes are 1-based and follow the dictionary's enumeration order: the first
            // layout goes to slide 1, the second to slide 2.
            int index = 1;
            foreach (KeyValuePair<string, SmartLayoutSource> pair in layouts)
            {
                Slide slide;
                ExportOptions options = new ExportOptions();
                options.SetExportMode(true);
                options.SetSlideIndex(index);
                RenderSmartLayoutSlide(pair.Value, options, out slide, presentation);
                index++;

                // This tag key holds the resource id that ApplyLayoutsToSlides later looks up to
                // find the layout to publish.
                PowerPointHelpers.SetSlideTag(slide, StringTable.GetString2(148298), pair.Key);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyLayoutsToSlides()
        {
            string folder = CreateTempDirectory() + StringTable.GetString2(148274);
            Dictionary<string, SmartLayoutSource> layouts = LoadSmartLayouts(folder, true);

            // Counts only publishes whose result converts to true.
            int published = 0;

            Presentation presentation = PowerPointHelpers.GetActivePresentation();

            // Slides are looked up by 1-based index up to the current count.
            for (int slideNumber = 1; slideNumber <= presentation.Slides.Count; slideNumber++)
            {
                Slide slide = presentation.Slides[slideNumber];
                if (PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(148298)))
                {
                    string resourceId = PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(148298));
                    if (!string.IsNullOrEmpty(resourceId) && layouts.ContainsKey(resourceId))
                    {
                        SmartLayoutSource layout = layouts[resourceId];
                        // The layout's embedded file data is cleared because the slide's content
                        // is passed to PublishLayout as a separate file.
                        layout.PPTXFileData = "";

                        try
                        {
                            // Tags are cleared before the copy is made, so this happens even if
                            // the copy or publish then fails.
                            PowerPointHelpers.ClearSlideTags(slide, true);
                            string exportedFile = CopySlideToNewPresentation(slide, null, true);
                            if (File.Exists(exportedFile))
                            {
                                // BaseResult is tested directly in the if through its conversion
                                // to bool.
                                BaseResult publishResult = PublishLayout(resourceId, layout, null, exportedFile);
                                if (publishResult)
                                {
                                    published++;
                                }

                                try
                                {
                                    // The temporary export is deleted whether or not publishing
                                    // succeeded, and a failed delete is ignored.
                                    File.Delete(exportedFile);
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LayoutPublisher()
        {
        }

        /// <summary>
        /// Forwards the tracker's current progress value through RaiseProgress; it reads
        /// activeHost, which the static constructor sets to null, so a host must be assigned before
        /// this handler runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnDocumentEvent(object sender, EventArgs e)
        {
            RaiseProgress(activeHost.GetProgressTracker(), activeHost.GetProgressTracker().GetProgressValue());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LayoutPublisher()
        {
            // The folder name comes from the string table; the serializer and host start unset.
            folderName = StringTable.GetString2(62334);
            layoutSerializer = null;
            activeHost = null;
        }

        /// <summary>
        /// Event data holding a single slide index fixed at construction and read back through
        /// SlideIndex.
        /// </summary>
        internal class ProgressEventArgs : EventArgs
        {
            private int slideIndex;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProgressEventArgs(int index)
            {
                slideIndex = index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int SlideIndex()
            {
                return slideIndex;
            }
        }

        /// <summary>
        /// Callback that receives a progress value as a plain integer.
        /// </summary>
        public delegate void ProgressCallback(int value);
    }
}
