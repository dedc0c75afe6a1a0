using KS3.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ionic.Zip;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using SyvoMex;
using TaldeMex.PersonalSmartLayout;
using PowerPointAutomation;

namespace SmartLayoutExport
{
    partial class LayoutPublisher
    {
        /// <param name="progress">回调 0-100%</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BaseResult PublishLayout(string mode, SmartLayoutSource source, ProgressCallback progress = null,string previewFrameGIF = null)
        {
            // Publishes a layout in three stages, each gated on the previous result: write local
            // files, upload them to KS3 as private objects, then register names, sizes and links
            // with the server. Progress is reported at fixed points from 0 to 100 when a callback
            // is given.
            var result = (BaseResult)true;

            if(progress != null)
            {
                progress(0);
            }
            string sn = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
            string tel = PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint();
            

            string gUID = Guid.NewGuid().ToString("N");
            // A JSON file is produced only when the source has PPTX data, and a GIF only when
            // previewFrameGIF names an existing file; both names share one GUID, so the pair can
            // be matched on the server.
            string jsonFileName = string.IsNullOrEmpty(source.PPTXFileData) ? "" : gUID + "v10.json";
            string jsonFileHash = "";
            string jsonFileLink = "";
            string svgFileName = !File.Exists(previewFrameGIF) ? "" : gUID + "v10.gif";
            string svgFileHash = "";
            string svgFileLink = "";
            string postType = "";
           
            // postType tells the server which of the two files to expect; with neither file there
            // is nothing to publish and every later stage is skipped.
            if (!string.IsNullOrEmpty(jsonFileName) && !string.IsNullOrEmpty(svgFileName))
            {
                postType = "postboth";
            }
            else if(!string.IsNullOrEmpty(jsonFileName) && string.IsNullOrEmpty(svgFileName))
            {
                postType = "postjson";
            }
            else if (string.IsNullOrEmpty(jsonFileName) && !string.IsNullOrEmpty(svgFileName))
            {
                postType = "postgif";
            }
            else
            {
                result = new BaseResult(false, "未指定上传发型服务器的任何文件");
            }

            if (progress != null)
            {
                progress(5);
            }

            if ((bool)result)
            {
                try
                {
                    var ks3Tool = GetClient();

                    if (ks3Tool == null)
                    {
                        // The implicit conversion from false returns a failed result before any
                        // progress past 5 is reported.
                        return false;
                    }

                    var offerPath = string.IsNullOrEmpty(jsonFileName) ? "" : CreateTempDirectory() + jsonFileName;
                    var framePath = string.IsNullOrEmpty(svgFileName) ? "" : CreateTempDirectory() + svgFileName;
                  

                    //将personalsmartlayoutsource 转化为json 并保存
                    if((bool)result && !string.IsNullOrEmpty(offerPath))
                    {
                        // The "personal_" prefix is added only after the local temp path is built,
                        // so the file on disk keeps the bare name while the stored object and the
                        // registration use the prefixed key.
                        jsonFileName = "personal_" + jsonFileName;
                        try
                        {
                            // Each file is saved from its own clone with the image cleared, so the
                            // caller's source keeps its LayoutImageBase64 and the GIF data never
                            // reaches the JSON file.
                            var jsonPSS = source.DeepCopy();
                            jsonPSS.LayoutImageBase64 = "";
                            result = SaveLayoutFile(jsonPSS, offerPath, Resources3.StringTable.GetString2(143486));
                        }
                        catch (Exception e)
                        {
                            result = new BaseResult(false, e.Message, e);
                        }
                    }

                    if ((bool)result && !string.IsNullOrEmpty(framePath))
                    {
                        svgFileName = "personal_" + svgFileName;
                        try
                        {
                            var svgPSS = source.DeepCopy();
                            svgPSS.LayoutImageBase64 = "";
                            svgPSS.LoadPptxFile(previewFrameGIF);
                            result = SaveLayoutFile(svgPSS, framePath, Resources3.StringTable.GetString2(143486));
                        }
                        catch (Exception e)
                        {
                            result = new BaseResult(false, e.Message, e);
                        }
                    }

                    if (progress != null)
                    {
                        progress(15);
                    }

                    if ((bool)result)
                    {
                        
                        Operations.OperationResult uploadResult = (Operations.OperationResult)true;

                        if((bool)uploadResult)
                        {
                            if (!string.IsNullOrEmpty(offerPath) && File.Exists(offerPath))
                            {
                                // The value sent as the hash is the file's byte length as a
                                // decimal string, for example "20480" for a 20 KB file.
                                jsonFileHash = new FileInfo(offerPath).Length.ToString();
                                uploadResult = ks3Tool.UploadFile(offerPath, jsonFileName, CannedAccessControlList.PRIVATE);
                            }
                            else if (!string.IsNullOrEmpty(offerPath))
                            {
                                // Reaching this branch means the JSON file was expected but not
                                // written, which fails the whole upload.
                                uploadResult = new Operations.OperationResult(false, "生成Object Storage数据文件失败");
                            }

                            if ((bool)uploadResult && !string.IsNullOrEmpty(offerPath))
                            {
                                jsonFileLink = uploadResult.Detail;
                            }                            
                        }

                        if (progress != null)
                        {
                            progress(40);
                        }

                        // The GIF upload runs only when the JSON upload succeeded or was not needed.
                        if ((bool)uploadResult)
                        {
                            if (!string.IsNullOrEmpty(framePath) && File.Exists(framePath))
                            {
                                svgFileHash = new FileInfo(framePath).Length.ToString();
                                uploadResult = ks3Tool.UploadFile(framePath, svgFileName, CannedAccessControlList.PRIVATE);
                            }
                            else if (!string.IsNullOrEmpty(framePath))
                            {
                                uploadResult = new Operations.OperationResult(false, "生成Object Storage数据文件失败");
                            }

                            
                        }

                        if ((bool)uploadResult && !string.IsNullOrEmpty(framePath))
                        {
                            svgFileLink = uploadResult.Detail;
                        }

                        if (progress != null)
                        {
                            progress(60);
                        }

                        result = uploadResult;
                    }

                    // Temp files are removed whether or not the uploads succeeded, but an
                    // exception thrown earlier in the try skips this cleanup.
                    if(File.Exists(offerPath))
                    {
                        File.Delete(offerPath);
                    }

                    if (File.Exists(framePath))
                    {
                        File.Delete(framePath);
                    }

                    if (progress != null)
                    {
                        progress(65);
                    }
                }
                catch (Exception e)
                {
                    result = new BaseResult(false, e.Message, e);
                }

                

                
            }

            if ((bool)result)
            {
                Dictionary<string, string> postData = new Dictionary<string, string>();
                postData.Add("cLGx9kA161ybRac8toP", tel);
                postData.Add("d1mgY8Fh13fZdqPkrCX", sn);
                postData.Add("frameName", mode);
                postData.Add("offerPtjPath", postType);
                postData.Add("framePath", jsonFileName);
                postData.Add("hashC", jsonFileHash);
                postData.Add("linkC", jsonFileLink);
                postData.Add("spareX", jsonFileName);
                postData.Add("hashOne", svgFileName);
                postData.Add("hashTwo", svgFileHash);
                postData.Add("linkTwo", svgFileLink);
                postData.Add("spareY", svgFileName);

                var postUrl = RemoteConfig.SettingsLoader.GetSynonymText();

                // The response is handled through dynamic, so its members are resolved at run
                // time; only GetResponseStream and IDisposable are relied on, and a null response
                // gives a failed result.
                dynamic response30 = ApiClient.RequestHelper.PostSignedParams(
                     postUrl,
                     postData,
                     null,
                     5000,
                     "",
                     Encoding.UTF8,
                     null,
                     true,
                     true,
                     true);

                if (response30 == null)
                {
                    result = new BaseResult(false, "发布服务器无响应");
                }
                else
                {

                    if (progress != null)
                    {
                        progress(85);
                    }

                    System.IO.Stream stream = response30.GetResponseStream();

                    try
                    {
                        if (stream != null)
                        {
                            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));

                            string redata = reader.ReadToEnd();

                            // The reply must be a JSON object with both returnInfo and returnCode; a
                            // missing key throws KeyNotFoundException, and the catch below reports a
                            // failed result.
                            Dictionary<string, object> resp = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(redata);

                            int returncode = 0;
                            string returnInfo = resp["returnInfo"].ToString();
                            // Only a returnCode of exactly 200 counts as success; any other code, or
                            // one that does not parse, becomes a failed result carrying returnInfo and
                            // the code.
                            if (int.TryParse(resp["returnCode"].ToString(), out returncode) && returncode == 200)
                            {
                                result = true;
                            }
                            else
                            {
                                result = new BaseResult(false, returnInfo, returncode);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result = new BaseResult(false, ex.Message, ex);
                    }
                    finally
                    {
                        ((IDisposable)response30).Dispose();

                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                }                
            }

            if(progress != null)
            {
                progress(100);
            }


            return result;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderLayoutDrawings(ref Dictionary<string, SmartLayoutSource> layoutSources)
        {
            // One PowerPoint session is reused for every layout; the presentation is emptied
            // before each one so a drawing never carries over slides from the previous layout.
            using(PowerPointSession ppt = new PowerPointSession())
            {
                var app = ppt.GetPresentation();
                foreach (var layoutSource in layoutSources.Values)
                {
                    // Slides are 1-based in PowerPoint, so deleting index 1 until the count is
                    // zero removes them all.
                    while(app.Slides.Count > 0)
                    {
                        app.Slides[1].Delete();
                    }

                    // Layouts without drawing data are left unchanged.
                    if (!string.IsNullOrEmpty(layoutSource.PPTDrawingData))
                    {
                        var pptStream = layoutSource.GetPptDrawingStream();
                        
                        try
                        {
                            PowerPointClipboard.PowerPointHelper2.PasteSlidesFromStream(app, pptStream, 1);
                            pptStream.Close();
                            pptStream.Dispose();
                        }
                        finally
                        {
                            if(pptStream != null)
                            {
                                ((IDisposable)pptStream).Dispose();                               
                            }
                        }

                        var tempPath = CreateTempDirectory() + Guid.NewGuid().ToString() + ".pptx";
                        
                        // SaveCopyAs writes the current slides to a new file without changing the
                        // open presentation's own path.
                        app.SaveCopyAs(tempPath, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);

                        // The rendered file becomes the layout's file data and the drawing data is
                        // cleared, so a second render of the same source does nothing.
                        layoutSource.LoadPptxFile(tempPath);
                        layoutSource.PPTDrawingData = "";

                        if (File.Exists(tempPath))
                        {
                            try
                            {
                                // A failed delete is ignored; only a leftover temp file results.
                                File.Delete(tempPath);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                ppt.ClosePresentation();
                ppt.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncLayouts()
        {
            string folder = CreateTempDirectory() + "holdpptx";

            // Layouts are loaded from the holdpptx folder; each key is expected to have a
            // previously saved "<key>_.pptx" beside it for comparison.
            var pssList = LoadSmartLayouts(folder, false);

            RenderLayoutDrawings(ref pssList);

            foreach(var pssItem in pssList)
            {
                // folder has no trailing separator, so these paths become "holdpptx<key>.pptx"
                // inside the temp directory rather than files in a holdpptx subfolder.
                string path = folder + pssItem.Key + ".pptx";
                string revpath = folder + pssItem.Key + "_.pptx";
                
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                if((bool)SaveLayoutFile(pssItem.Value, path, Resources3.StringTable.GetString2(143486)))
                {
                    string oHash = Hashing.FileHashHelper.ComputeFileHash(path);
                    // A missing "_" copy hashes as "" and has length -1, so the layout counts as
                    // changed.
                    string revHash = Hashing.FileHashHelper.ComputeFileHash(revpath);
                    long oLength = new FileInfo(path).Length;
                    long revLength = File.Exists(revpath) ? new FileInfo(revpath).Length : -1;

                    // A layout is re-uploaded only when its freshly saved file differs from the
                    // stored copy in hash or length; the upload result is not checked.
                    if (oHash != revHash || oLength != revLength)
                    {
                        UploadSingleLayout(pssItem.Key, pssItem.Value, path);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BaseResult UploadSingleLayout(string key,SmartLayoutSource layoutSource, string pptxFile)
        {
            BaseResult result = true;
            string sn = UpdateService.UpdateManager.GetInstance().GetInstallerArgs();
            string tel = PowerPointTools2.PowerPointHelpers.GetInstance().GetEndpoint();

            var ServiceID = layoutSource.ServiceID;

            string jsonFileHash = "";
            string jsonFileLink = "";

            if ((bool)result)
            {
                try
                {
                    var ks3Tool = GetClient();

                    if (ks3Tool == null)
                    {
                        return false;
                    }

                    string track = pptxFile;

                    if ((bool)result)
                    {
                        Operations.OperationResult uploadResult = (Operations.OperationResult)true;

                        if (!string.IsNullOrEmpty(track) && File.Exists(track))
                        {
                            // As in PublishLayout, the hash field carries the byte length of the
                            // file.
                            jsonFileHash = new FileInfo(track).Length.ToString();
                            uploadResult = ks3Tool.UploadFile(track, ServiceID, CannedAccessControlList.PRIVATE);
                        }
                        else
                        {
                            uploadResult = new Operations.OperationResult(false, "生成Object Storage数据文件失败");
                        }

                        if ((bool)uploadResult)
                        {
                            jsonFileLink = uploadResult.Detail;
                        }

                        result = uploadResult;
                    }
                }
                catch (Exception e)
                {
                    result = new BaseResult(false, e.Message, e);
                }
            }

            if ((bool)result)
            {
                Dictionary<string, string> postData = new Dictionary<string, string>();
                postData.Add("cLGx9kA161ybRac8toP", tel);
                postData.Add("d1mgY8Fh13fZdqPkrCX", sn);
                postData.Add("frameName", key);
                postData.Add("hashC", jsonFileHash);
                postData.Add("linkC", jsonFileLink);
                postData.Add("spareX", ServiceID);
                var postUrl = RemoteConfig.SettingsLoader.GetSyncLayoutUrl();

                dynamic response30 = ApiClient.RequestHelper.PostSignedParams(
                     postUrl,
                     postData,
                     null,
                     5000,
                     "",
                     Encoding.UTF8,
                     null,
                     true,
                     true,
                     true);

                if (response30 != null)
                {

                    System.IO.Stream stream = response30.GetResponseStream();
                        
                    try
                    {
                        if (stream != null)
                        {
                            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));

                            string redata = reader.ReadToEnd();

                            Dictionary<string, object> resp = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(redata);

                            int returncode = 0;
                            string returnInfo = resp["returnInfo"].ToString();
                            // Success needs returnCode 200; other codes fail with the server's
                            // returnInfo, and a reply that cannot be read fails too.
                            if (int.TryParse(resp["returnCode"].ToString(), out returncode) && returncode == 200)
                            {
                                result = true;
                            }
                            else
                            {
                                result = new BaseResult(false, returnInfo, returncode);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result = new BaseResult(false, ex.Message, ex);
                    }
                    finally
                    {
                        ((IDisposable)response30).Dispose();

                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                }
            }

            return result;
        }
    }

}
