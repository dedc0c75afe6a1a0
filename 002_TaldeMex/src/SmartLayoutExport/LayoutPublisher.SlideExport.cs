/*
 * Exports a smart layout and uploads it. A thumbnail and a layout file, plus an animation file
 * when one is given, are written to temp paths. They are uploaded through a storage client that is
 * created once and cached in static state, then deleted, and their names, sizes and tags are
 * posted to a URL whose JSON reply sets the final result. Failures at each stage are stored in the
 * result rather than thrown, so each later stage runs only if the earlier ones succeeded. Two
 * helpers read relationship and slide XML from an Ionic.Zip package: one maps relationship ids to
 * media files, the other maps shape ids to relationship ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;
using UpdateService;
using PowerPointTools2;
using RemoteConfig;
using ShapeArrangement;
using ApiClient;
using CloudTransfer;
using Operations;
using Resources3;

namespace SmartLayoutExport
{
    internal partial class LayoutPublisher
    {
		public static event EventHandler<ProgressEventArgs> Progress
		{
			add
			{
				// Lock-free subscribe: combine with the value last read, then CompareExchange
				// stores it only if the field still holds that value; otherwise another thread
				// changed it, so retry from the value it returns.
				EventHandler<ProgressEventArgs> current = progressHandler;
				EventHandler<ProgressEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<ProgressEventArgs> combined = (EventHandler<ProgressEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref progressHandler, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				// Same compare-and-swap retry as add, using Delegate.Remove; removing a handler
				// that is not subscribed leaves the list unchanged.
				EventHandler<ProgressEventArgs> current = progressHandler;
				EventHandler<ProgressEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<ProgressEventArgs> reduced = (EventHandler<ProgressEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref progressHandler, reduced, previous);
				}
				while (current != previous);
			}
		}

		private static void RaiseProgress(object sender, int value)
		{
			// Invokes every subscriber synchronously on the caller's thread, passing value wrapped
			// in ProgressEventArgs.
			if (progressHandler != null)
			{
				progressHandler(sender, new ProgressEventArgs(value));
			}
		}

		private static StorageClient GetClient()
		{
			// The client is created on the first call and cached in activeHost; later calls return
			// it without attaching the handler again.
			if (activeHost != null)
			{
				return activeHost;
			}
			activeHost = StorageClient.CreateClient();
			StorageClient client = activeHost;
			if (clientHandler == null)
			{
				// One delegate instance is kept in clientHandler, so the same handler object is
				// attached to the client.
				clientHandler = new EventHandler(OnDocumentEvent);
			}
			client.AddFinishedHandler(clientHandler);
			return activeHost;
		}

		/// <summary>
		///解压zip文件
		/// </summary>
		private static Dictionary<string, string> ExtractMediaFiles(Ionic.Zip.ZipEntry relsEntry, Ionic.Zip.ZipFile package, bool extractToDisk)
		{
				// The lowercased extension cut from each relationship target is compared against
				// these four entries, so they must be in that same lowercase form to match.
				List<string> mediaExtensions = new List<string>() {
				StringTable.GetString2(58226),
				StringTable.GetString2(72170),
				StringTable.GetString2(72182),
				StringTable.GetString2(72196)
			};


			// Maps relationship id to a temp file path when extractToDisk is true, otherwise to
			// the entry name inside the package.
			Dictionary<string, string> result = new Dictionary<string, string>();
            var document = new XmlDocument();
			using (MemoryStream stream = new MemoryStream())
			{
				relsEntry.Extract(stream);
				// The stream must be rewound after Extract writes to it, or ReadToEnd returns an
				// empty string and LoadXml throws.
				stream.Position = 0;
				StreamReader reader = new StreamReader(stream);
				string xml = reader.ReadToEnd();
				document.LoadXml(xml);
				reader.Close();
				reader.Dispose();
				stream.Close();
				stream.Dispose();
			}
			XmlNodeList relationships = document.GetElementsByTagName(StringTable.GetString2(88164));
			foreach (XmlNode node in relationships)
			{
				// If either attribute is missing, the indexer returns null and this line throws,
				// failing the whole call.
				string id = node.Attributes[StringTable.GetString2(64952)].InnerText;
				// The target is rewritten with a string replacement before it is used as an entry
				// name in the package.
				string target = node.Attributes[StringTable.GetString2(64960)].InnerText.Replace(StringTable.GetString2(147822), StringTable.GetString2(147832));
				if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(target))
				{
					// Takes the text from the last occurrence of the separator string to the end
					// of the target and lowercases it.
					string extension = target.Substring(target.LastIndexOf(StringTable.GetString2(107254)), target.Length - target.LastIndexOf(StringTable.GetString2(107254))).ToLower();
					if (mediaExtensions.Contains(extension))
					{
						// Relationships whose target has no entry in the package are skipped
						// without error.
						if (package.ContainsEntry(target))
						{
							if (extractToDisk)
							{
								// The Guid gives a unique file name; it is appended directly to
								// the temp directory string.
								string tempPath = CreateTempDirectory() + Guid.NewGuid().ToString(StringTable.GetString2(64534)) + extension;
								using (FileStream fileStream = new FileStream(tempPath, FileMode.OpenOrCreate))
								{
									package[target].Extract(fileStream);
									fileStream.Close();
									fileStream.Dispose();
									// Dictionary.Add throws on a duplicate relationship id, which
									// aborts the method.
									result.Add(id, tempPath);
								}
							}
							else
							{
								result.Add(id, target);
							}
						}
					}
				}
			}
			return result;
		}

		//获取每张页与关系的RID和rID对应的物理文件

		private static Dictionary<string, string> MapShapeImages(Ionic.Zip.ZipEntry slideEntry, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
		{
			// Maps each matched shape id, as a string, to the relationship id found beside it in
			// the slide XML.
			Dictionary<string, string> result = new Dictionary<string, string>();
			List<string> shapeIds = new List<string>();
			foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
			{
				// Shape ids are kept as distinct strings so they can be compared with text cut
				// from the XML.
				if (!shapeIds.Contains(shape.Id.ToString()))
				{
					shapeIds.Add(shape.Id.ToString());
				}
			}
			var document = new XmlDocument();
			using (MemoryStream stream = new MemoryStream())
			{
				slideEntry.Extract(stream);
				stream.Position = 0;
				StreamReader reader = new StreamReader(stream);
				string xml = reader.ReadToEnd();
				document.LoadXml(xml);
				reader.Close();
				reader.Dispose();
				stream.Close();
				stream.Dispose();

			}
			XmlNodeList primaryNodes = document.GetElementsByTagName(StringTable.GetString2(147856));
			XmlNodeList secondaryNodes = document.GetElementsByTagName(StringTable.GetString2(147868));
			// Nodes of both tag names are merged, first list first; the same shape id appearing
			// twice would make Add throw.
			List<XmlNode> allNodes = new List<XmlNode>();
			foreach (XmlNode node in primaryNodes)
			{
				allNodes.Add(node);
			}
			foreach (XmlNode node in secondaryNodes)
			{
				allNodes.Add(node);
			}
			foreach (XmlNode node in allNodes)
			{
				string srcType = "";
				string rid = "";
				string innerXml = node.InnerXml;
				// Values are cut from the raw inner XML text: the start is the marker position
				// plus a fixed offset, 4 here and 9 for the rid, and the end is the next
				// terminator. For example, a marker at 10 gives a value that starts at 14. A
				// marker at position 0 or one that is absent is ignored because the test is > 0.
				int idIndex = innerXml.IndexOf(StringTable.GetString2(147882));
				if (idIndex > 0)
				{
					srcType = innerXml.Substring(idIndex + 4, innerXml.IndexOf(StringTable.GetString2(64570), idIndex + 4) - idIndex - 4);
				}
				int ridIndex = innerXml.IndexOf(StringTable.GetString2(147894));
				if (ridIndex > 0)
				{
					rid = innerXml.Substring(ridIndex + 9, innerXml.IndexOf(StringTable.GetString2(64570), ridIndex + 9) - ridIndex - 9);
				}
				// Only nodes with both values present and whose id belongs to the passed shapes
				// are kept.
				if (!string.IsNullOrEmpty(srcType) && !string.IsNullOrEmpty(rid) && shapeIds.Contains(srcType))
				{
					result.Add(srcType, rid);
				}
			}
			return result;
		}

		/// <summary>
		/// 处理动画缩略图与数据，以及上传KS3得到预览动画与压缩包下载连接
		/// </summary>
		/// <param name="source">QuickLayout生成的数据</param>
		/// <param name="tagIndex">匹配到了第几个动画</param>
		public static SyvoMex.BaseResult ExportSlide(TaldeMex.PersonalSmartLayout.SmartLayoutSource source, int tagIndex = 1, ProgressCallback progress = null, string animationFile = null)
		{

			// BaseResult is built from a bool here and is tested as a bool throughout, so each
			// stage runs only while it is still true.
			SyvoMex.BaseResult result = true;

			if (progress != null)
			{
				progress(0);
			}

			string installerArgs = UpdateManager.GetInstance().GetInstallerArgs();
			string endpoint = PowerPointHelpers.GetInstance().GetEndpoint();
			// The same Guid names the layout, thumbnail and animation files, which ties the three
			// uploads together.
			string fileId = Guid.NewGuid().ToString(StringTable.GetString2(64534));
			string layoutFileName = fileId + StringTable.GetString2(147754);
			string thumbnailFileName = fileId + StringTable.GetString2(71862);
			string layoutSize = "";
			string layoutTag = "";
			// When animationFile is null or missing, the name is empty and every animation step
			// below is skipped.
			string animationFileName = !File.Exists(animationFile) ? "" : fileId + StringTable.GetString2(147916);
			string animationSize = "";
			string animationTag = "";
			if (progress != null)
			{
				progress(5);
			}

			if (result)
			{
				try
				{
					StorageClient client = GetClient();
					if (client == null)
					{
						return false;
					}
					// Local temp paths are built before the prefix is added, so the prefixed names
					// are used only remotely and in the posted metadata.
					string layoutPath = CreateTempDirectory() + layoutFileName;
					string thumbnailPath = CreateTempDirectory() + thumbnailFileName;
					layoutFileName = StringTable.GetString2(147930) + layoutFileName;
					thumbnailFileName = StringTable.GetString2(147930) + thumbnailFileName;
					try
					{
						// A deep copy is used because the image string is cleared below, while
						// source is still read later for the metadata.
						TaldeMex.PersonalSmartLayout.SmartLayoutSource layoutCopy = source.DeepCopy();
						using (Bitmap thumbnail = new Bitmap(332, 187))
						{
							Image layoutImage = layoutCopy.LayoutImage;
							// The layout image is drawn into the rectangle ComputeFitRectangle
							// returns, on a 332x187 white canvas.
							RectangleF bounds = ShapeArranger.GetInstance().ComputeFitRectangle(thumbnail.Size, layoutImage.Size, false);
							Graphics graphics = Graphics.FromImage(thumbnail);
							graphics.Clear(Color.White);
							graphics.DrawImage(layoutImage, bounds);
							graphics.Dispose();
							thumbnail.Save(thumbnailPath);
							thumbnail.Dispose();
						}
						// The saved layout file carries an empty image string; the image is
						// uploaded only as the thumbnail.
						layoutCopy.LayoutImageBase64 = "";
						result = SaveLayoutFile(layoutCopy, layoutPath, StringTable.GetString2(143486));
					}
					catch (Exception ex)
					{
						// The exception is stored in the result instead of thrown, so the
						// animation save and the uploads below are skipped.
						result = new SyvoMex.BaseResult(false, ex.Message, ex);
					}
					string animationPath = string.IsNullOrEmpty(animationFileName) ? "" : CreateTempDirectory() + animationFileName;
					if (result && !string.IsNullOrEmpty(animationPath))
					{
						animationFileName = StringTable.GetString2(147930) + animationFileName;
						try
						{
							TaldeMex.PersonalSmartLayout.SmartLayoutSource animationCopy = source.DeepCopy();
							animationCopy.LayoutImageBase64 = "";
							animationCopy.LoadPptxFile(animationFile);
							result = SaveLayoutFile(animationCopy, animationPath, StringTable.GetString2(143486));
						}
						catch (Exception ex)
						{
							result = new SyvoMex.BaseResult(false, ex.Message, ex);
						}
					}
					if (progress != null)
					{
						progress(15);
					}
					if (result)
					{
						// The uploads run in a chain: each one runs only if the one before
						// succeeded, and the last value becomes the result.
						OperationResult upload = true;
						if (upload)
						{
							if (!string.IsNullOrEmpty(layoutPath) && File.Exists(layoutPath))
							{
								layoutSize = new FileInfo(layoutPath).Length.ToString();
								// Layout and animation files are uploaded private and the
								// thumbnail public-read; the Detail of a successful upload is kept
								// as the tag that is posted.
								upload = client.UploadFile(layoutPath, layoutFileName, KS3.Model.CannedAccessControlList.PRIVATE);
							}
							else
							{
								upload = new OperationResult(false, StringTable.GetString2(147958));
							}
							if (upload)
							{
								layoutTag = upload.Detail;
							}
						}
						if (progress != null)
						{
							progress(35);

						}
						if (upload && !string.IsNullOrEmpty(animationPath))
						{
							if (File.Exists(animationPath))
							{
								animationSize = new FileInfo(animationPath).Length.ToString();
								upload = client.UploadFile(animationPath, animationFileName, KS3.Model.CannedAccessControlList.PRIVATE);
							}
							else
							{
								upload = new OperationResult(false, StringTable.GetString2(147958));
							}
							if (upload)
							{
								animationTag = upload.Detail;
							}
						}
						if (progress != null)
						{
							progress(55);
						}
						if (upload)
						{
							if (!string.IsNullOrEmpty(thumbnailPath) && File.Exists(thumbnailPath))
							{
								upload = client.UploadFile(thumbnailPath, thumbnailFileName, KS3.Model.CannedAccessControlList.PUBLICK_READ);
							}
							else
							{
								// A missing thumbnail does not fail the export; its name is sent
								// empty.
								thumbnailFileName = "";
							}
						}
						result = upload;
						if (progress != null)
						{
							progress(60);
						}
					}
					// Temp files are deleted whether or not the uploads succeeded; File.Exists on
					// the empty animation path is false.
					if (File.Exists(layoutPath))
					{
						File.Delete(layoutPath);
					}
					if (File.Exists(animationPath))
					{
						File.Delete(animationPath);
					}
					if (File.Exists(thumbnailPath))
					{
						File.Delete(thumbnailPath);
					}
					if (progress != null)
					{
						progress(65);
					}
				}
				catch (Exception ex)
				{
					result = new SyvoMex.BaseResult(false, ex.Message, ex);
				}
			}

			if (result)
			{
				// Both the layout and animation names are sent under two keys each, always with
				// the prefixed remote names.
				Dictionary<string, string> parameters = new Dictionary<string, string>
				{
					{
						StringTable.GetString2(113028),
						endpoint
					},
					{
						StringTable.GetString2(113002),
						installerArgs
					},
					{
						StringTable.GetString2(147980),
						source.PictureNum.ToString()
					},
					{
						StringTable.GetString2(148000),
						source.TextNum.ToString()
					},
					{
						StringTable.GetString2(77964),
						source.Name
					},
					{
						StringTable.GetString2(103868),
						source.Remark
					},
					{
						StringTable.GetString2(131886),
						layoutFileName
					},
					{
						StringTable.GetString2(131698),
						layoutSize
					},
					{
						StringTable.GetString2(148018),
						layoutTag
					},
					{
						StringTable.GetString2(148036),
						layoutFileName
					},
					{
						StringTable.GetString2(114918),
						tagIndex.ToString()
					},
					{
						StringTable.GetString2(148054),
						thumbnailFileName
					},
					{
						StringTable.GetString2(148090),
						animationFileName
					},
					{
						StringTable.GetString2(148112),
						animationSize
					},
					{
						StringTable.GetString2(148134),
						animationTag
					},
					{
						StringTable.GetString2(148154),
						animationFileName
					},
					{
						StringTable.GetString2(148174),
						source.SubNum
					}
				};
				string url = SettingsLoader.GetIndexText();
				// The call waits at most 5000 ms; a null response fails the result.
				dynamic response = RequestHelper.PostSignedParams(url, parameters, null, 5000, "", Encoding.UTF8, null, true, true, true);
				if (response != null)
				{
					if (progress != null)
					{
						progress(85);
					}
					Stream responseStream = response.GetResponseStream();
					try
					{
						if (responseStream != null)
						{
							// The reply is decoded with the named encoding from StringTable and
							// parsed as a flat JSON object.
							StreamReader reader = new StreamReader(responseStream, Encoding.GetEncoding(StringTable.GetString2(71922)));
							string json = reader.ReadToEnd();

							Dictionary<string, object> values = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
							int code = 0;
							string message = values[StringTable.GetString2(77978)].ToString();
							// Only a code of 200 counts as success; otherwise the server message and
							// code are returned. A missing key throws here, and the catch below
							// reports a failed result.
							if (int.TryParse(values[StringTable.GetString2(112644)].ToString(), out code) && code == 200)
							{
								result = true;
							}
							else
							{
								result = new SyvoMex.BaseResult(false, message, code);
							}
						}
					}
					catch (Exception ex)
					{
						result = new SyvoMex.BaseResult(false, ex.Message, ex);
					}
					finally
					{
						((IDisposable)response).Dispose();
						// The response is disposed and its stream closed even when reading or
						// parsing throws.
						if (responseStream != null)
						{
							responseStream.Close();
						}
					}
				}
				else
				{
					// With no response at all, the export fails without any message.
					result = false;
				}
			}
			if (progress != null)
			{
				// 100 is reported whether the export succeeded or failed.
				progress(100);
			}
			return result;
		}
    }
}
