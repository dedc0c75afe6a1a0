/*
 * Builds SlideEntry records for an image file, a slide, a shape or an animation effect, and sends
 * them to a server. The Create methods write working files into a shared temp directory under a
 * fresh GUID key and set the entry's directory (SetNotes) and file names. UploadSlideRecord then
 * uploads those files through a lazily created StorageClient and posts the entry's fields. Upload
 * completion is relayed to subscribers as progress events. The expected order is: create a record,
 * optionally replace its preview with AttachFileToRecord, upload it, then call DeleteRecordFiles.
 * QueryTypeCatalog and FetchAttributeMap send signed GET requests and parse the JSON replies into
 * lists and maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using ApiClient;
using CloudTransfer;
using EffectCatalog;
using EffectPanels;
using ShapeNameTranslation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Operations;
using PowerPointClipboard;
using PowerPointTools2;
using PptExport;
using SyvoMex;
using RemoteConfig;
using Resources3;
using ShapeArrangement;
using SlideAnimation2;
using SlideEffects2;
using UpdateService;

namespace SlideExport
{
	internal class SlideExporter
	{
		/// <summary>
		/// Subscribers are added and removed only through AddProgress and RemoveProgress.
		/// RaiseProgress invokes them.
		/// </summary>
		private static EventHandler<SlideExporter.ProgressEventArgs> progressChanged;
		/// <summary>
		/// Created on first use by GetStorageClient and then reused by every upload.
		/// OnUploadProgress also reads it.
		/// </summary>
		private static StorageClient storageClient;
		/// <summary>
		/// Created once, so the same delegate instance is attached to the storage client.
		/// </summary>
		private static EventHandler finishedHandler;

		/// <summary>
		/// 获取暂存路径
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTempWorkDirectory()
		{
			// The directory is created on every call, so callers can write into it without
			// checking. Every Create method stores this string with SetNotes and builds file paths
			// by appending names to it.
			string text = Path.GetTempPath() + StringTable.GetString2(168188);
			PathHelper.DirectoryCreate(text);
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddProgress(EventHandler<SlideExporter.ProgressEventArgs> value)
		{
			// A lock-free add: read the current delegate, combine it with the new one, and swap it
			// in only if the field still holds what was read.
			EventHandler<SlideExporter.ProgressEventArgs> eventHandler = SlideExporter.progressChanged;
			EventHandler<SlideExporter.ProgressEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<SlideExporter.ProgressEventArgs> eventHandler3 = (EventHandler<SlideExporter.ProgressEventArgs>)Delegate.Combine(eventHandler2, value);
				// If another thread changed the field between the read and the swap,
				// CompareExchange returns the newer value and the loop retries with it.
				eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<SlideExporter.ProgressEventArgs>>(ref SlideExporter.progressChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RemoveProgress(EventHandler<SlideExporter.ProgressEventArgs> value)
		{
			EventHandler<SlideExporter.ProgressEventArgs> eventHandler = SlideExporter.progressChanged;
			EventHandler<SlideExporter.ProgressEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Works the same way as AddProgress, but uses Delegate.Remove. Removing a handler
				// that isn't subscribed leaves the list unchanged.
				EventHandler<SlideExporter.ProgressEventArgs> eventHandler3 = (EventHandler<SlideExporter.ProgressEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<SlideExporter.ProgressEventArgs>>(ref SlideExporter.progressChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RaiseProgress(object sender, int percent)
		{
			// Does nothing when there are no subscribers. Each raise carries a new args object
			// with the given percent.
			if (SlideExporter.progressChanged != null)
			{
				SlideExporter.progressChanged.Invoke(sender, new SlideExporter.ProgressEventArgs(percent));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StorageClient GetStorageClient()
		{
			// The client is built only once. Later calls return the cached instance without
			// attaching the handler again.
			if (SlideExporter.storageClient != null)
			{
				return SlideExporter.storageClient;
			}
			SlideExporter.storageClient = StorageClient.CreateClient();
			StorageClient client = SlideExporter.storageClient;
			if (SlideExporter.finishedHandler == null)
			{
				// The handler delegate is kept in a field, so the same instance is reused for any
				// later client.
				SlideExporter.finishedHandler = new EventHandler(SlideExporter.OnUploadProgress);
			}
			client.AddFinishedHandler(SlideExporter.finishedHandler);
			return SlideExporter.storageClient;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnUploadProgress(object sender, EventArgs e)
		{
			// Subscribers receive the client's progress tracker as the sender, not the client
			// itself, and its current percent as the value.
			SlideExporter.RaiseProgress(SlideExporter.storageClient.GetProgressTracker(), SlideExporter.storageClient.GetProgressTracker().GetPercent());
		}

		/// <summary>
		/// 取得响应对象中的数据流
		/// </summary>
		private static Stream ReadResponseContent(object response)
		{
			// Looks up a parameterless instance method, public or non-public, on the response's
			// runtime type. It invokes that method and casts the result to Stream.
			MethodInfo method = response.GetType().GetMethod(StringTable.GetString2(95480), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return (Stream)method.Invoke(response, null);
		}

		#region 发送支持信息
		/// <summary>
		/// 发送课件分享事件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BaseResult UploadSlideRecord(SlideEntry result)
		{
			// Starts as success so the upload block runs. Later steps replace it with the result
			// of each stage.
			BaseResult baseResult = (BaseResult)true;

			string uid = UpdateManager.GetInstance().GetInstallerArgs();
			string plat = PowerPointHelpers.GetInstance().GetEndpoint();

			string fileurl = "", thumburl = "", previewurl = "";

			if ((bool)baseResult)
			{
				try
				{
					StorageClient ossClient = SlideExporter.GetStorageClient();

					if (ossClient == null)
						return (BaseResult)false;

					string previewpath = "";

					// Full local paths of the thumbnail and preview files: directory plus file
					// name. A path is left empty when its name isn't set.
					string t1 = string.IsNullOrEmpty(result.GetMotionPath()) ? "" : result.GetNotes() + result.GetMotionPath();
					string t2 = string.IsNullOrEmpty(result.GetSoundPath()) ? "" : result.GetNotes() + result.GetSoundPath();

					//文件的oss路径
					fileurl = plat + StringTable.GetString2(64552) + result.GetSpeed();
					//缩略图的oss路径
					thumburl = plat + StringTable.GetString2(64552) + result.GetMotionPath();
					//预览图的oss路径
					previewurl = plat + StringTable.GetString2(64552) + result.GetSoundPath();

					// Chooses the local file to upload as the main file, by category. Temp files
					// made in any branch are added to GetStepNames so DeleteRecordFiles removes
					// them later.
					if (result.GetCategory() == StringTable.GetString2(72384))
					{
						previewpath = ShapeAnimator.SaveEffectToTemp(result.GetEffect());
						result.GetStepNames().Add(previewpath);
					}
					else if (result.GetCategory() == StringTable.GetString2(72424))
					{
						// The export fills both previewpath and t1 through ref. The thumbnail path
						// t1 is replaced here, and both files are tracked for deletion only on
						// S_OK.
						HRESULT papdf = ShapeArranger.GetInstance().ExportShapePreview(result.GetShape(), ref previewpath, ref t1, true);
						if (papdf == HRESULT.S_OK)
						{
							result.GetStepNames().Add(previewpath);
							result.GetStepNames().Add(t1);
						}
						else
							previewpath = string.Empty;
					}
					else if (result.GetCategory() == StringTable.GetString2(63876))
					{
						// An entry from CreatePictureRecord has a shape and no caption, so the
						// shape is exported. An entry from CreateImageRecord has no shape set
						// here, so its caption, the original image path, is uploaded instead.
						if (result.GetShape() != null && result.GetShape().Type == Microsoft.Office.Core.MsoShapeType.msoPicture && string.IsNullOrEmpty(result.GetCaption()))
						{
							previewpath = PowerPointHelper2.ExportShapeToTempFile(result.GetShape(), true, 0, 0, "");
							result.GetStepNames().Add(previewpath);
						}
						else
						{
							previewpath = result.GetCaption();
						}
					}
					else if (result.GetCategory() == StringTable.GetString2(72488))
					{
						// For slide entries this is the single-slide presentation copy that
						// CreateSlideRecord saved in the temp directory.
						previewpath = result.GetNotes() + result.GetSpeed();
					}
					OperationResult putObject;

					putObject = (OperationResult)true;
					// A missing or empty main file fails the whole upload before any thumbnail or
					// preview is sent. The file's byte length is recorded through SetDuration.
					if (!string.IsNullOrEmpty(previewpath) && File.Exists(previewpath))
					{
						result.SetDuration(new FileInfo(previewpath).Length.ToString());
						putObject = ossClient.UploadFile(previewpath, fileurl, KS3.Model.CannedAccessControlList.PRIVATE);
					}
					else
					{
						putObject = new OperationResult(false, StringTable.GetString2(147958));
					}

					if ((bool)putObject)
					{
						// The main upload's Detail is stored through SetDelay and is posted later
						// with the metadata.
						result.SetDelay(putObject.Detail);

						// A missing thumbnail or preview isn't an error. Its URL is cleared, so
						// the server receives an empty value for it.
						if (!string.IsNullOrEmpty(t1) && File.Exists(t1))
						{
							putObject = ossClient.UploadFile(t1, thumburl, KS3.Model.CannedAccessControlList.PUBLICK_READ);
						}
						else
						{
							thumburl = "";
						}

						if (!string.IsNullOrEmpty(t2) && File.Exists(t2))
						{
							putObject = ossClient.UploadFile(t2, previewurl, KS3.Model.CannedAccessControlList.PUBLICK_READ);
						}
						else
						{
							previewurl = "";
						}
					}

					// baseResult takes the outcome of the last upload attempted. Earlier results
					// in this chain are overwritten.
					baseResult = putObject;
				}
				catch (Exception ex)
				{
					baseResult = new BaseResult(false, ex.Message, ex);
				}
			}

			// Metadata is posted only when every stage above succeeded.
			if ((bool)baseResult)
			{
				Dictionary<string, string> postdata = new Dictionary<string, string>();
				postdata.Add(StringTable.GetString2(113028), plat);
				postdata.Add(StringTable.GetString2(113002), uid);
				postdata.Add(StringTable.GetString2(127022), result.GetCategory());
				postdata.Add(StringTable.GetString2(73878), result.Type);
				postdata.Add(StringTable.GetString2(78538), result.GetSummary());
				postdata.Add(StringTable.GetString2(77964), result.Title);
				postdata.Add(StringTable.GetString2(103868), result.Tags);
				postdata.Add(StringTable.GetString2(131886), result.GetAnimationName());
				postdata.Add(StringTable.GetString2(131698), result.GetDuration());
				postdata.Add(StringTable.GetString2(148018), result.GetDelay());
				postdata.Add(StringTable.GetString2(148036), fileurl);
				// This value is the same string that the Create methods pass to SetDefaultFolder.
				postdata.Add(StringTable.GetString2(168210), StringTable.GetString2(57762));
				postdata.Add(StringTable.GetString2(148054), thumburl);
				postdata.Add(StringTable.GetString2(168232), previewurl);
				postdata.Add(StringTable.GetString2(168262), result.GetCategoryLabel());
				// An output folder equal to GetString2(57768), the key FetchAttributeMap seeds its
				// result with, is posted as an empty string.
				postdata.Add(StringTable.GetString2(168288), result.GetOutputFolder() == StringTable.GetString2(57768) ? "" : result.GetOutputFolder());

				string url = SettingsLoader.GetStartText();

				// The POST uses a 5000 ms timeout. A null response is reported as a failure.
				object response = RequestHelper.PostSignedParams(url, postdata, null, 5000, "", Encoding.UTF8, null, true, true, true);
				if (response != null)
				{
					Stream data = SlideExporter.ReadResponseContent(response);
					try
					{
						// If the response yields no stream, baseResult keeps the earlier upload
						// result.
						if (data != null)
						{
							StreamReader myStreamReader = new StreamReader(data, Encoding.GetEncoding(StringTable.GetString2(71922)));
							string BlogPage = myStreamReader.ReadToEnd();
							Dictionary<string, object> jObject = JsonConvert.DeserializeObject<Dictionary<string, object>>(BlogPage);
							int code = 0;
							// Both the message key and the code key must be in the reply. A missing
							// key throws here, and the catch below reports a failed result.
							string msg = jObject[StringTable.GetString2(77978)].ToString();
							// Success needs the code to parse as an int and equal 200. For
							// example, "500" gives a failure with code 500, and "abc" gives a
							// failure with code 0.
							if (int.TryParse(jObject[StringTable.GetString2(112644)].ToString(), out code) && code == 200)
							{
								baseResult = (BaseResult)true;
							}
							else
							{
								baseResult = new BaseResult(false, msg, code);
							}
						}
					}
					catch (Exception ex)
					{
						baseResult = new BaseResult(false, ex.Message, ex);
					}
					finally
					{
						((IDisposable)response).Dispose();
						// The stream is closed after the response is disposed, and only if one was
						// read.
						if (data != null)
						{
							data.Close();
						}
					}
				}
				else
				{
					baseResult = (BaseResult)false;
				}
			}
			return baseResult;
		}
		#endregion

		#region PPT预览生成器
		/// <summary>
		/// 创建图片格式展示模型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SlideEntry CreateImageRecord(string imgpath, out string message)
		{
			message = "";

			// A missing file returns null, with a formatted message naming the path.
			if (File.Exists(imgpath))
			{
				try
				{
					string savepath = GetTempWorkDirectory();

					// A lowercase GUID keeps file names unique inside the shared temp directory.
					string filekey = System.Guid.NewGuid().ToString(StringTable.GetString2(64534)).ToLower();

					FileInfo imginfo = new FileInfo(imgpath);

					string savename = filekey + StringTable.GetString2(58226);
					string prename = filekey + StringTable.GetString2(168306);

					// Image.FromFile keeps the file locked until the image is disposed.
					Image previewimage = Image.FromFile(imgpath);

					// Images above 1000 px on either side are scaled by the smaller ratio, so both
					// sides fit. For example, 4000×2000 gives ratio1 0.25 and ratio2 0.5, so the
					// result is 1000×500.
					if (previewimage.Size.Width > 1000 || previewimage.Size.Height > 1000)
					{
						int width = previewimage.Size.Width, height = previewimage.Size.Height;
						double ratio1 = (1000.0 / width), ratio2 = (1000.0 / height);

						if (ratio1 < ratio2)
						{
							height = (int)(height * (ratio1));
							width = 1000;
						}
						else
						{
							height = 1000;
							width = (int)(width * (ratio2));
						}

						// Extreme aspect ratios can truncate a side to zero. For example,
						// 100000×50 gives height (int)(50×0.01)=0, and this step raises it to 1.
						height = height == 0 ? 1 : height;
						width = width == 0 ? 1 : width;

						// GetThumbnailImage requires an abort callback. This one never aborts.
						Image.GetThumbnailImageAbort callback = () => false;

						Image newPreview = previewimage.GetThumbnailImage(width, height, callback, IntPtr.Zero);

						previewimage.Dispose();

						previewimage = newPreview;
					}

					// A 200×200 thumbnail is written under prename. That is the name stored in
					// SetMotionPath, from which UploadSlideRecord builds t1.
					ExportSettings.SaveFramedImage(savepath + prename, previewimage, 200, 200, 0);

					previewimage.Dispose();

					//创建云端发送的数据模型
					SlideEntry entry = new SlideEntry();

					entry.Key = filekey;
					entry.SetCategory(StringTable.GetString2(63876));
					entry.Type = "";
					entry.SetSummary("");
					entry.Title = imginfo.Name;
					entry.Tags = "";
					entry.SetAnimationName(imginfo.Name);
					entry.SetDuration(imginfo.Length.ToString());
					entry.SetDelay("");
					// savename is only a name that UploadSlideRecord uses for fileurl. No file is
					// written under it here.
					entry.SetSpeed(savename);
					entry.SetDefaultFolder(StringTable.GetString2(57762));
					entry.SetMotionPath(prename);
					// No preview is set, so UploadSlideRecord clears previewurl unless
					// AttachFileToRecord sets one.
					entry.SetSoundPath("");
					entry.SetNotes(savepath);
					// UploadSlideRecord uploads this original image path as the main file for this
					// category.
					entry.SetCaption(imgpath);
					return entry;
				}
				catch (Exception ex)
				{
					message = ex.Message;
					return null;
				}
			}
			else
			{
				message = string.Format(StringTable.GetString2(168324), imgpath);
				return null;
			}
		}

		/// <summary>
		/// 创建幻灯片页面的展示模型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SlideEntry CreateSlideRecord(Microsoft.Office.Interop.PowerPoint.Slide s, out string message)
		{
			try
			{
				message = "";

				// The copy is saved from the active presentation, and s.SlideIndex is then used to
				// find the slide in that copy.
				Microsoft.Office.Interop.PowerPoint.Presentation p = PowerPointHelpers.GetActivePresentation();
				//保存位置
				string savepath = GetTempWorkDirectory();
				//文件key
				string filekey = System.Guid.NewGuid().ToString(StringTable.GetString2(64534)).ToLower();
				//PPT存储路径
				string pptpath = savepath + filekey + StringTable.GetString2(62992);

				// The tag is set before SaveCopyAs so the copy carries it. It also stays on the
				// original slide.
				if (s.Master.Background != null)
				{
					PowerPointHelpers.SetSlideTag(s, StringTable.GetString2(80736), StringTable.GetString2(57762));
				}

				// SaveCopyAs writes a copy and leaves the active presentation's own file path
				// unchanged.
				p.SaveCopyAs(pptpath, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);

				//副本页面名称
				string saveSlideTitle = "";

				string bakPath = savepath + filekey + StringTable.GetString2(67636);
				// File.Copy throws if the source is missing. The outer catch then returns null
				// with the message.
				File.Copy(pptpath + StringTable.GetString2(67636), bakPath);

				// The index is captured from the original slide so the same position can be kept
				// in the copy.
				int pageIndex = s.SlideIndex;
				saveSlideTitle = PowerPointHelpers.GetSlideTitleText(s);

				Microsoft.Office.Interop.PowerPoint.Presentation p2 = PowerPointHelpers.OpenPresentation(bakPath, false, false, false);
				PowerPointHelpers.SetPresentationTag(p2, StringTable.GetString2(67716), StringTable.GetString2(57888));

				if (p2 != null)
				{
					PathHelper.DirectoryCreate(savepath + filekey);
					//保留当前页面的幻灯片
					Microsoft.Office.Interop.PowerPoint.Slide s4jpg = p2.Slides[pageIndex];

					//遍历删除其它页面幻灯片
					List<Microsoft.Office.Interop.PowerPoint.Slide> slides = p2.Slides.Cast<Microsoft.Office.Interop.PowerPoint.Slide>().ToList();
					foreach (Microsoft.Office.Interop.PowerPoint.Slide sl in slides)
					{
						if (sl != s4jpg)
						{
							sl.Delete();
						}
					}

					// After all other slides are removed, the copy at bakPath holds one slide.
					// UploadSlideRecord uploads it through GetSpeed.
					p2.Save();
				}

				string prename = savepath + filekey + StringTable.GetString2(168306);

				// The thumbnail comes from the original slide at 480×270, not from the copy.
				PowerPointHelper2.ExportSlideToFile(s, prename, 480, 270);

				//创建发送的模型
				SlideEntry entry = new SlideEntry();

				entry.Key = filekey;
				entry.SetCategory(StringTable.GetString2(72488));
				entry.Type = "";
				entry.SetSummary("");
				//取PPT的页面标题信息
				entry.Title = string.IsNullOrEmpty(saveSlideTitle) ? PowerPointHelpers.NormalizeSlideName(pageIndex, StringTable.GetString2(113098)) : saveSlideTitle;
				entry.Tags = "";
				entry.SetAnimationName(filekey + StringTable.GetString2(67636));
				entry.SetDuration("");
				entry.SetDelay("");
				entry.SetSpeed(filekey + StringTable.GetString2(67636));
				entry.SetDefaultFolder(StringTable.GetString2(57762));
				// Thumbnail and preview use the same file. UploadSlideRecord uploads it to both
				// URLs, and DeleteRecordFiles finds it already gone on the second check.
				entry.SetMotionPath(filekey + StringTable.GetString2(168306));
				entry.SetSoundPath(filekey + StringTable.GetString2(168306));
				entry.SetNotes(savepath);
				entry.SetSlide(s);

				try
				{
					// Failure to close the copy is ignored, so the entry is still returned.
					p2.Close();
				}
				catch
				{
				}
				return entry;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// 创建Shape格式的展示模型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SlideEntry CreatePictureRecord(string imgpath, Microsoft.Office.Interop.PowerPoint.Shape s, out string message)
		{
			message = "";

			if (File.Exists(imgpath))
			{
				try
				{
					//图片的类型
					string mtype = StringTable.GetString2(72424);
					// An uncropped picture gets the same category as image files. Any other shape,
					// including a cropped picture, keeps the default category. The category also
					// chooses the suffix of the main file name.
					if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture && s.PictureFormat.CropBottom == 0 && s.PictureFormat.CropLeft == 0 && s.PictureFormat.CropRight == 0 && s.PictureFormat.CropTop == 0)
					{
						mtype = StringTable.GetString2(63876);
					}

					string savepath = GetTempWorkDirectory();

					string filekey = System.Guid.NewGuid().ToString(StringTable.GetString2(64534)).ToLower();

					string savename = filekey + (mtype == StringTable.GetString2(72424) ? StringTable.GetString2(60256) : StringTable.GetString2(58226));
					string prename = filekey + StringTable.GetString2(168306);

					FileInfo imginfo = new FileInfo(imgpath);

					Image previewimage = Image.FromFile(imginfo.FullName);

					// imgpath is used only for this 150×150 thumbnail. The main file is exported
					// from the shape during UploadSlideRecord.
					ExportSettings.SaveFramedImage(savepath + prename, previewimage, 150, 150, 0);

					previewimage.Dispose();

					//创建发送的模型
					SlideEntry entry = new SlideEntry();

					entry.Key = filekey;
					entry.SetCategory(mtype);
					entry.Type = "";
					entry.SetSummary("");
					// The title is the translated form of the shape's name.
					entry.Title = Translator.GetInstance().TranslateText(StringTable.GetString2(64452), s.Name);
					entry.Tags = "";
					entry.SetAnimationName(savename);
					entry.SetDuration("");
					entry.SetDelay("");
					entry.SetSpeed(savename);
					entry.SetDefaultFolder(StringTable.GetString2(57762));
					entry.SetMotionPath(prename);
					entry.SetSoundPath("");
					entry.SetNotes(savepath);
					// No caption is set, so for a picture shape UploadSlideRecord takes the
					// shape-export branch.
					entry.SetShape(s);
					return entry;
				}
				catch (Exception ex)
				{
					message = ex.Message;
					return null;
				}
			}
			else
			{
				message = string.Format(StringTable.GetString2(168324), imgpath);
				return null;
			}
		}

		/// <summary>
		/// 创建动画效果的发送资源模型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SlideEntry CreateAnimationRecord(EffectListPanel.EffectItem ae, Microsoft.Office.Interop.PowerPoint.Effect e, out string message)
		{
			// No files are written here. During upload the effect is saved by SaveEffectToTemp,
			// and the thumbnail named by prename is uploaded only if it exists by then.
			message = "";

			try
			{
				string savepath = GetTempWorkDirectory();

				string filekey = System.Guid.NewGuid().ToString(StringTable.GetString2(64534)).ToLower();

				string saveextra = filekey + StringTable.GetString2(60256);
				string savename = filekey + StringTable.GetString2(168306);

				//创建发送的模型
				SlideEntry entry = new SlideEntry();

				entry.Key = filekey;
				entry.SetCategory(StringTable.GetString2(72384));
				entry.Type = "";
				entry.SetSummary("");
				entry.Title = ae.Text;
				entry.Tags = "";
				entry.SetAnimationName(saveextra);
				entry.SetDuration("");
				entry.SetDelay("");
				entry.SetSpeed(saveextra);
				entry.SetDefaultFolder(StringTable.GetString2(57762));
				entry.SetMotionPath(savename);
				entry.SetSoundPath("");
				entry.SetNotes(savepath);
				entry.SetEffect(e);
				// The panel item is kept along with the effect, for later use by callers.
				entry.SetUserData(ae);

				return entry;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return null;
			}
		}

		#endregion

		#region 更新预览数据
		/// <summary>
		/// 更新Preview文件
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachFileToRecord(string imgpath, ref SlideEntry result)
		{
			// The preview goes into the shared temp directory, the same one the Create methods
			// store through SetNotes.
			string cacheDir = GetTempWorkDirectory();

			string key = result.Key;

			string prename = key + StringTable.GetString2(168350);

			//清空预览
			if (File.Exists(cacheDir + prename))
			{
				try
				{
					File.Delete(cacheDir + prename);
				}
				catch
				{
				}
			}

			//复制一份到缓存
			try
			{
				// Errors are swallowed, so SoundPath is updated even if the copy failed.
				// UploadSlideRecord then sees no file and clears previewurl.
				File.Copy(imgpath, cacheDir + prename);
			}
			catch
			{
			}

			//更新prename
			result.SetSoundPath(prename);
		}
		#endregion

		#region 清空缓存数据
		/// <summary>
		/// 清空缓存数据
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteRecordFiles(SlideEntry result)
		{
			// Rebuilds the same three paths that UploadSlideRecord uses. A null entry is ignored.
			if (result != null)
			{
				//存储完整路径
				string fullpath = result.GetNotes() + result.GetSpeed();
				//存储缩略图完整路径
				string p1fullpath = result.GetNotes() + result.GetMotionPath();
				//存储预览图完整路径
				string p2fullpath = result.GetNotes() + result.GetSoundPath();

				// These three deletions share one try block, so a failure on one skips the rest.
				try
				{
					if (File.Exists(fullpath))
					{
						File.Delete(fullpath);
					}
					if (File.Exists(p1fullpath))
					{
						File.Delete(p1fullpath);
					}
					if (File.Exists(p2fullpath))
					{
						File.Delete(p2fullpath);
					}
				}
				catch
				{
				}

				// Removes the temp files added during upload. Each file is guarded on its own, so
				// one failure doesn't stop the others.
				foreach (string s in result.GetStepNames())
				{
					try
					{
						if (File.Exists(s))
						{
							File.Delete(s);
						}
					}
					catch
					{
					}
				}
			}
		}
		#endregion

		#region 读取服务端的类型分组数据
		/// <summary>
		/// 读取服务端的类型分组数据
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void QueryTypeCatalog(out List<EffectTypeInfo> showfile, out List<EffectTypeInfo> compfile, out List<EffectTypeInfo> showpage, out List<EffectTypeInfo> compPage, out Dictionary<string, List<EffectTypeInfo>> compGroup)
		{
			// The outputs start empty, so any failure below leaves empty or partly filled
			// collections instead of nulls.
			showfile = new List<EffectTypeInfo>();
			compfile = new List<EffectTypeInfo>();
			showpage = new List<EffectTypeInfo>();
			compPage = new List<EffectTypeInfo>();
			compGroup = new Dictionary<string, List<EffectTypeInfo>>();

			string uid = UpdateManager.GetInstance().GetInstallerArgs();
			string plat = PowerPointHelpers.GetInstance().GetEndpoint();
			string stamp = RequestHelper.UnixTimestampString(DateTime.Now);

			// The signature string and the query suffix are built in step from the same values.
			// The timestamp is appended last, and the result is hashed to MD5 hex.
			string signature = StringTable.GetString2(112526);
			string suffix = StringTable.GetString2(64564);
			string svcid = UpdateManager.GetInstance().CurrentVersion;
			// The version, when present, changes both the signature and the suffix format used for
			// uid.
			if (!string.IsNullOrEmpty(svcid))
			{
				signature += string.Format(StringTable.GetString2(114436), svcid);
				suffix += string.Format(StringTable.GetString2(114460), svcid);
				signature += StringTable.GetString2(113002);
				signature += uid;
				suffix += string.Format(StringTable.GetString2(114486), uid);
			}
			else
			{
				signature += StringTable.GetString2(113002);
				signature += uid;
				suffix += string.Format(StringTable.GetString2(113738), uid);
			}

			if (!string.IsNullOrEmpty(plat))
			{
				signature += string.Format(StringTable.GetString2(113772), plat);
				suffix += string.Format(StringTable.GetString2(113800), plat);
			}
			signature += stamp;
			signature = RequestHelper.ComputeMd5Hex(signature);

			// The URL is the base address, the suffix, and then the timestamp and signature. The
			// request timeout is 100000 ms.
			string posturl = SettingsLoader.GetResumeText() + suffix + string.Format(StringTable.GetString2(112594), stamp, signature);
			object response = RequestHelper.SendGetRequest(posturl, 100000, "", null, true);
			if (response != null)
			{
				Stream data = SlideExporter.ReadResponseContent(response);
				if (data != null)
				{
					try
					{
						StreamReader myStreamReader = new StreamReader(data, Encoding.GetEncoding(StringTable.GetString2(71922)));
						string BlogPage = myStreamReader.ReadToEnd();
						Dictionary<string, object> jObject = JsonConvert.DeserializeObject<Dictionary<string, object>>(BlogPage);
						int code = 0;
						if (int.TryParse(jObject[StringTable.GetString2(112644)].ToString(), out code) && code == 200)
						{
							// Nested JSON values are turned back into text with ToString and
							// parsed again, one level at a time.
							IDictionary datas = JsonConvert.DeserializeObject<IDictionary>(jObject[StringTable.GetString2(73804)].ToString());
							IDictionary dataA = null;
							IDictionary dataB = null;
							IDictionary dataC = null;
							IDictionary dataD = null;
							if (datas != null)
							{
								if (datas.Contains(StringTable.GetString2(72384)))
								{
									dataC = JsonConvert.DeserializeObject<IDictionary>(datas[StringTable.GetString2(72384)].ToString());
								}
								if (datas.Contains(StringTable.GetString2(72424)))
								{
									dataA = JsonConvert.DeserializeObject<IDictionary>(datas[StringTable.GetString2(72424)].ToString());
								}
								if (datas.Contains(StringTable.GetString2(63876)))
								{
									dataB = JsonConvert.DeserializeObject<IDictionary>(datas[StringTable.GetString2(63876)].ToString());
								}
								if (datas.Contains(StringTable.GetString2(72488)))
								{
									dataD = JsonConvert.DeserializeObject<IDictionary>(datas[StringTable.GetString2(72488)].ToString());
								}
							}
							// The parse order matters. ParseTypeGroups skips ids already in
							// compGroup, so an id found in several categories is kept only in the
							// first one parsed here, starting with the GetString2(72384) group.
							if (dataC != null)
							{
								showpage = ParseTypeGroups(dataC, ref compGroup);
							}
							if (dataA != null)
							{
								showfile = ParseTypeGroups(dataA, ref compGroup);
							}
							if (dataB != null)
							{
								compfile = ParseTypeGroups(dataB, ref compGroup);
							}
							if (dataD != null)
							{
								compPage = ParseTypeGroups(dataD, ref compGroup);
							}
						}
					}
					catch (Exception)
					{
					}
					data.Dispose();
				}
				((IDisposable)response).Dispose();
			}
		}

		/// <summary>
		/// 解析数据
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<EffectTypeInfo> ParseTypeGroups(IDictionary data, ref Dictionary<string, List<EffectTypeInfo>> compGroup)
		{
			// Only the dictionary's values are read. Each value must hold an id, a name and a list
			// of child entries.
			List<EffectTypeInfo> result = new List<EffectTypeInfo>();

			foreach (object item in data.Values)
			{
				// This parse is outside the try block. A value that isn't JSON throws to the
				// caller and ends the whole parse.
				IDictionary param = JsonConvert.DeserializeObject<IDictionary>(item.ToString());
				try
				{
					EffectTypeInfo model = new EffectTypeInfo();
					model.TypeId = param[StringTable.GetString2(65014)].ToString();
					model.TypeName = param[StringTable.GetString2(73210)].ToString();
					ArrayList collection = JsonConvert.DeserializeObject<ArrayList>(param[StringTable.GetString2(133318)].ToString());
					List<EffectTypeInfo> modelcollect = new List<EffectTypeInfo>();
					if (collection != null)
					{
						foreach (object item2 in collection)
						{
							Dictionary<string, string> param2 = JsonConvert.DeserializeObject<Dictionary<string, string>>(item2.ToString());
							// Child entries lacking either key are skipped silently.
							if (param2.ContainsKey(StringTable.GetString2(65014)) && param2.ContainsKey(StringTable.GetString2(73210)))
							{
								EffectTypeInfo model2 = new EffectTypeInfo();
								model2.TypeId = param2[StringTable.GetString2(65014)].ToString();
								model2.TypeName = param2[StringTable.GetString2(73210)].ToString();
								modelcollect.Add(model2);
							}
						}
					}
					// The first occurrence of an id wins. A later duplicate is dropped from both
					// the list and compGroup.
					if (!compGroup.ContainsKey(model.TypeId))
					{
						result.Add(model);
						compGroup.Add(model.TypeId, modelcollect);
					}
				}
				catch
				{
				}
			}
			return result;
		}
		#endregion

		#region 获取支持功能列表
		/// <summary>
		/// 支持功能的获取
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, string> FetchAttributeMap(string token)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			// The map is seeded with one fixed entry. A server item with the same id makes Add
			// throw, and the catch then ends filling the map.
			result.Add(StringTable.GetString2(57768), StringTable.GetString2(168368));
			string uid = UpdateManager.GetInstance().GetInstallerArgs();
			string plat = PowerPointHelpers.GetInstance().GetEndpoint();
			string stamp = RequestHelper.UnixTimestampString(DateTime.Now);

			string signature = StringTable.GetString2(112526);
			string suffix = StringTable.GetString2(64564);
			string svcid = UpdateManager.GetInstance().CurrentVersion;
			// A non-empty token is added to both the signature and the suffix before the version
			// and uid.
			if (!string.IsNullOrEmpty(token))
			{
				signature += string.Format(StringTable.GetString2(168380), token);
				suffix += string.Format(StringTable.GetString2(136340), token);
			}
			if (!string.IsNullOrEmpty(svcid))
			{
				signature += string.Format(StringTable.GetString2(114436), svcid);
				suffix += string.Format(StringTable.GetString2(168404), svcid);
				signature += StringTable.GetString2(113002);
				signature += uid;
				suffix += string.Format(StringTable.GetString2(114486), uid);
			}
			else
			{
				signature += StringTable.GetString2(113002);
				signature += uid;
				suffix += string.Format(StringTable.GetString2(113738), uid);
			}
			if (!string.IsNullOrEmpty(plat))
			{
				signature += string.Format(StringTable.GetString2(113772), plat);
				suffix += string.Format(StringTable.GetString2(113800), plat);
			}
			signature += stamp;
			signature = RequestHelper.ComputeMd5Hex(signature);

			string posturl = SettingsLoader.GetPauseText() + suffix + string.Format(StringTable.GetString2(112594), stamp, signature);
			object response = RequestHelper.SendGetRequest(posturl, 100000, "", null, true);
			if (response != null)
			{
				Stream data = SlideExporter.ReadResponseContent(response);
				if (data != null)
				{
					try
					{
						StreamReader myStreamReader = new StreamReader(data, Encoding.GetEncoding(StringTable.GetString2(71922)));
						string BlogPage = myStreamReader.ReadToEnd();
						Dictionary<string, object> jObject = JsonConvert.DeserializeObject<Dictionary<string, object>>(BlogPage);
						int code = 0;
						// The data key must be present and hold an array. Each item is read as a
						// JObject, and a non-object item becomes null and throws.
						if (int.TryParse(jObject[StringTable.GetString2(112644)].ToString(), out code) && code == 200 && jObject.ContainsKey(StringTable.GetString2(73804)))
						{
							ArrayList arrayList = JsonConvert.DeserializeObject<ArrayList>(jObject[StringTable.GetString2(73804)].ToString());
							foreach (object item in arrayList)
							{
								JObject j = item as JObject;
								string tt = j[StringTable.GetString2(65014)].ToString();
								string tn = j[StringTable.GetString2(77964)].ToString();
								string ts = j[StringTable.GetString2(115066)].ToString();
								string at = j[StringTable.GetString2(168432)].ToString().ToLower();
								// When the status field equals GetString2(57756), the name is
								// formatted with one of two labels, chosen by the lowercased field
								// at.
								if (ts == StringTable.GetString2(57756))
								{
									tn = string.Format(StringTable.GetString2(168446), tn, at == StringTable.GetString2(57888) ? StringTable.GetString2(168474) : StringTable.GetString2(168466));
								}
								// Add throws on a repeated id. The catch below then returns the
								// entries added before it.
								result.Add(tt, tn);
							}
						}
					}
					catch (Exception)
					{
					}
					data.Dispose();
				}
				((IDisposable)response).Dispose();
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Carries a single percent value. It is set in the constructor and read only through
		/// GetPercent.
		/// </summary>
		internal class ProgressEventArgs : EventArgs
		{
			private int percent;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ProgressEventArgs(int progress)
			{
				this.percent = progress;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetPercent()
			{
				return this.percent;
			}
		}
	}
}
