/*
 * Routes one finished download to the presentation operation that matches its type string, then
 * records that operation through the Tracker singleton. Dispatch reads the type from the
 * DownLoadInfo and hands the downloaded file to a method on the AnimationTypes singleton, keeping
 * the HRESULT it returns. For zipped batches it passes the files extracted to a fresh temp folder
 * instead. Some branches also notify FileDownloadService after tracking. A successful result
 * resets the shared download handle in AppState, and for add-in downloads it may bring up the
 * settings window. Any SystemException turns the result into S_FAILED.
 */
using SyvoMex;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using TaldeMex.PAHelperTool.download_helper;
using Data;
using Diagnostics2;
using Formatting;
using Marks;
using NetworkHost;
using PowerPointLayout;
using PowerPointShapes;
using Telemetry;

namespace App.Downloads
{
    internal class DownloadDispatcher
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT Dispatch(bool a_bTempFileRemove, DownLoadInfo info)
        {
            // Starts as failure, so the unsupported-type branch, which makes no call, returns
            // S_FAILED.
            HRESULT hr = HRESULT.S_FAILED;
            try
            {
                // Processes pending Windows messages on the calling thread before any of the work
                // below begins.
                System.Windows.Forms.Application.DoEvents();
                if (info.Type == "Download_AddIn")
                {
                    hr = AnimationTypes.Instance().WebAddIn(info.StrLocalFile, a_bTempFileRemove, info.Condition, info.UserGuide, info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "AddIn", "Download_AddIn", info.ResourceId.ToString());
				}
				else if (info.Type == "Download_BackGroundPPT")
				{
					hr = AnimationTypes.Instance().BackGroundPPT(info.StrLocalFile, a_bTempFileRemove, info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "BackGroundPPT", "Download_BackGroundPPT", info.ResourceId.ToString());
				}
				else if (info.Type == "Download_AdornPPT")
                {
                    hr = AnimationTypes.Instance().AdornPPT(info.StrLocalFile, a_bTempFileRemove, info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "AdornPPT", "Download_AdornPPT", info.ResourceId.ToString());
				}
				else if (info.Type == "Download_InsertPPTObjcts" || info.Type == "Download_MarkPPTObject" || info.Type == "Download_MarkPPTObjectTag3")
				{
					// fileList and resIds are filled by one of the two branches below: either
					// every extracted file with the listed ids, or the single downloaded file with
					// its one id.
					List<string> fileList = null;
					List<string> resIds = new List<string>();
					//判断是否是压缩包
					if (info.bList)
					{
						//解压压缩包
						//创建文件目录，这里可以按照实际情况进行 自定义，比如固定化目录也行

						ZipFile zip = new ZipFile(info.StrLocalFile);
						// Using the current tick count as the folder name gives each call its own
						// directory under the temp path.
						string desPath = Path.GetTempPath() + DateTime.Now.Ticks;
						PathHelper.DirectoryCreate(desPath);
						DirectoryInfo temdire = new DirectoryInfo(desPath);
						//解压文件，解压到目标文件夹  
						if (temdire.Exists)
						{
							// The root gets a trailing separator so the prefix test below cannot
							// match a sibling folder, e.g. root "...\1234" would otherwise accept
							// "...\12345\a.pptx".
							string extractRoot = Path.GetFullPath(temdire.FullName);
							if (!extractRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
							{
								extractRoot += Path.DirectorySeparatorChar;
							}
							foreach (ZipEntry entry in zip)
							{
								// Entries whose combined full path resolves outside the extraction
								// root, such as names containing "..\", are skipped rather than
								// extracted.
								string entryPath = Path.GetFullPath(Path.Combine(extractRoot, entry.FileName));
								if (!entryPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase))
								{
									continue;
								}
								entry.Extract(temdire.FullName);
							}
						}
						//解压后的文件夹，
						FileInfo[] filenames = temdire.GetFiles();
						fileList = filenames.Select(a => a.FullName).ToList();
						zip.Dispose();

						//获取id 
						if (!string.IsNullOrEmpty(info.ResourceIds))
						{
							// Each comma-separated piece is kept as is, so "1,,2" yields three
							// ids, the middle one empty.
							string[] ids = info.ResourceIds.Split(',');
							if (ids.Length > 0)
							{
								foreach (string id in ids)
								{
									resIds.Add(id);
								}
							}

						}
					}
					else
					{
						fileList = new List<string>() { info.StrLocalFile };
						resIds.Add(info.ResourceId.ToString());
					}
					bool bMarkHandled = false;
					if (!string.IsNullOrEmpty(info.DownloadMark))
					{
						// IndexOf returning 0 means the mark starts with one of the two tag
						// prefixes. Such marks are fully handled by PPTBorderedContent, and the
						// conversion below is skipped.
						if (info.DownloadMark.IndexOf(DownloadMarks.TagBevelResID) == 0 || info.DownloadMark.IndexOf(DownloadMarks.TagBorderedResID) == 0)
						{
							DownloadMarks.PPTBorderedContent(info.DownloadMark, fileList, true);
							hr = HRESULT.S_OK;
							bMarkHandled = true;
						}
					}
					if (!bMarkHandled)
					{
						// True in release builds that are not internal. It is also true for an
						// InsertPPTObjcts download marked MergePictures when there is at least one
						// file, HasActivePresentation is false, an item colour is set and the
						// selected slides already hold shapes.
						bool isApplyForAll = AppState.IsApplicationRelease() && !AppState.IsInternal() || (info.Type == "Download_InsertPPTObjcts" && info.DownloadMark == "MergePictures" && fileList.Count > 0 && !AppState.HasActivePresentation(null) && AppState.HasItemColor(null) && ShapeArranger.Instance().HasShapesInSlides(AppState.GetSelectedSlides()));
						//开始调用接口
						bool bVipEffect = false;
						// For an EpubToppt mark, only selected shapes whose InType tag equals
						// Download_MarkPPTObject are targeted. If none qualify, control falls
						// through to the general conversion call.
						if (info.Type == "Download_MarkPPTObject" && AppState.HasActivePresentation(null) && info.DownloadMark == "EpubToppt")
						{
							ShapeRange shapes = AppState.GetSelectedShapes();
							List<Shape> textShapes = new List<Shape>();
							foreach (Shape shape in shapes)
							{
								string tag = AppState.GetTagContent(shape, "InType");
								if (!string.IsNullOrEmpty(tag) && tag == "Download_MarkPPTObject")
								{
									textShapes.Add(shape);
								}
							}

							if (textShapes.Count > 0)
							{
								bVipEffect = true;
								// Inside this branch the type is always Download_MarkPPTObject, so
								// the mode argument is 1.
								hr = AnimationTypes.Instance().AddinPPTConvert(fileList, info.Type == "Download_MarkPPTObject" ? 1 : 3, false, false, info.backGround, info.bSingleBorder, info.tag, false, resIds, false, true, false, false, textShapes, false);
							}
						}
						if (!bVipEffect)
						{
							bool bFavorite = info.Type == "Download_InsertPPTObjcts";
							// Mode is 1 for MarkPPTObject and 3 for the other two types. The
							// fourth and last flags are derived from the internal/release state,
							// the active presentation and the plugin setting.
							hr = AnimationTypes.Instance().AddinPPTConvert(fileList, info.Type == "Download_MarkPPTObject" ? 1 : 3, a_bTempFileRemove, (AppState.IsInternal() && !AppState.IsApplicationRelease()) || !AppState.HasActivePresentation(null), info.backGround, info.bSingleBorder, info.tag, false, resIds, info.Type == "Download_InsertPPTObjcts", !AppState.IsPluginEnabled(), isApplyForAll, bFavorite, AppState.IsApplicationRelease());
						}
					}

					// Each type is tracked under its own name. Only InsertPPTObjcts also reports a
					// page view to the remote service.
					if (info.Type == "Download_MarkPPTObject")
					{
						Tracker.Instance().RecordAppOperate("下载任务", "MarkPPTObject", "Download_MarkPPTObject", info.ResourceId.ToString());
					}
					else if (info.Type == "Download_MarkPPTObjectTag3")
					{
						Tracker.Instance().RecordAppOperate("下载任务", "MarkPPTObjectTag3", "Download_MarkPPTObjectTag3", info.ResourceId.ToString());
					}
					else if (info.Type == "Download_InsertPPTObjcts")
					{
						Tracker.Instance().RecordAppOperate("下载任务", "InsertPPTObjcts", "Download_InsertPPTObjcts", info.ResourceId.ToString());
						FileDownloadService.Instance().SetOperatePVtoRemote(info.ResourceId.ToString(), info.Type);
					}
				}
                else if (info.Type == "Download_InsetPPTPath")//下载插入pptx
                {
                    hr = AnimationTypes.Instance().AddPPTX(info.StrLocalFile, info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "InsetPPTPath", "Download_InsetPPTPath", info.ResourceId.ToString());
				}
				else if (info.Type == "Download_InsetPPTFile")//下载高级工具集(插入pptx)
				{
					hr = AnimationTypes.Instance().NPToolPostProcessStep(info.StrLocalFile, info.OnlyCurrentPage, info.Condition, info.ResourceId.ToString(), !AppState.IsInternal());
					Tracker.Instance().RecordAppOperate("下载任务", "InsetPPTFile", "Download_InsetPPTFile", info.ResourceId.ToString());
				}
				else if (info.Type == "Download_BatchPPT")
                {
					// Document paths follow the order of info.FileList.
					List<string> docFilePath = info.FileList.Select(a => a.StrLocalFile).ToList();
					Dictionary<float, List<float>> keyValuePairs = new Dictionary<float, List<float>>();
					int mergeType = 0;
					//解析Json
					ArrayList arrayList = JsonConvert.DeserializeObject<ArrayList>(info.Tags.ToString());
					if (arrayList != null && arrayList.Count > 0)
					{
						foreach (var item in arrayList)
						{
							Dictionary<string, object> links = JsonConvert.DeserializeObject<Dictionary<string, object>>(item.ToString());
							if (links != null && links.ContainsKey("f_location") && links.ContainsKey("f_size") && links.ContainsKey("f_color"))
							{
								try
								{
									// Percent values become fractions, e.g. f_location "50" gives
									// the key 0.5 and f_size "20" gives 0.2. The colour is stored
									// with the size as a two-element list.
									float pos = float.Parse(links["f_location"].ToString()) / 100;
									float size = float.Parse(links["f_size"].ToString()) / 100;
									Color color = System.Drawing.ColorTranslator.FromHtml(links["f_color"].ToString());
									float colorIndex = ColorHelpers.ColorConverter.GetColorValue(color);
									// For duplicate positions the first item wins. f_mergeType, by
									// contrast, is overwritten by each later item that has one. A
									// parse error skips only the rest of that item.
									if (!keyValuePairs.ContainsKey(pos))
									{
										keyValuePairs.Add(pos, new List<float>() { colorIndex, size });
									}
									if (links.ContainsKey("f_mergeType"))
									{
										mergeType = int.Parse(links["f_mergeType"].ToString());
									}
								}
								catch
								{ }
							}
						}
					}
					// The third argument is true exactly when one distinct position was parsed.
					hr = AnimationTypes.Instance().BatchPPT(docFilePath, keyValuePairs, keyValuePairs.Keys.Count == 1, mergeType, info.Type.ToString(), info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "BatchPPT", "Download_BatchPPT", info.ResourceId.ToString());
					FileDownloadService.Instance().SetOperatePVtoRemote(info.ResourceId.ToString(), info.Type);
				}
				else if (info.Type == "Download_MarkPVSaleLine")
                {
                    bool b_bool = false;
                    Dictionary<string, object> links = JsonConvert.DeserializeObject<Dictionary<string, object>>(info.Tags.ToString());
                    // Only a real JSON boolean is read. A string such as "true" or a missing key
                    // leaves ShowLine false.
                    if (links != null && links.ContainsKey("ShowLine") && links["ShowLine"] is bool)
                    {
                        b_bool = bool.Parse(links["ShowLine"].ToString());
                    }
                    // Subtype 1 means the line is shown, 2 that it is hidden.
                    var subtype = new List<int>() { b_bool ? 1 : 2 };
                    hr = AnimationTypes.Instance().Selected_ShowLinePPT(info.StrLocalFile, subtype, false, b_bool, info.Type.ToString(), info.ResourceId.ToString());
					Tracker.Instance().RecordAppOperate("下载任务", "MarkPVSaleLine", "Download_MarkPVSaleLine", info.ResourceId.ToString());
				}
				else
				{
					// Unknown types are reported to the user and logged, and hr stays S_FAILED.
					Dialogs.MessageShow("暂不支持打开该类型文件类型！", null, "提示", Dialogs.MessageButtons2.OK, true, true, "确定", "取消", -1, false, "确定", false, Dialogs.MessageButtons.Error, "");
					Logging.Diagnostics2.Instance().CreateMessageBox("暂不支持打开该类型", "错误", true);
				}
                if (hr == HRESULT.S_OK)
                {
                    if (info.Type == "Download_AddIn")
                    {
                        // After a successful add-in download, the settings window opens unless the
                        // IsDownloadPresent flag is set and IsPresider is true. Errors while
                        // showing it are ignored.
                        if (!AppState.Instance().GetFlag("IsDownloadPresent") || !AppState.Instance().IsPresider())
                        {
                            try
                            {
                                SettingsForm webStoreShowWindow = SettingsForm.GetInstance();
                                webStoreShowWindow.ShowWindow();
                                webStoreShowWindow.BringToFront();
                            }
                            catch
                            {

                            }
                        }
                    }
                    // The download handle is reset on every successful type, not only add-ins.
                    AppState.ResetDownHandle();
                }
            }
            catch (SystemException)
            {
                // Only SystemException is caught here. Other exception types propagate to the
                // caller.
                hr = HRESULT.S_FAILED;
            }
            return hr;
        }
    }
}
