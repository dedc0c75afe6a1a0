/*
 * Routes one finished download to the PowerPoint action that matches its type string and returns
 * that action's HRESULT. ProcessDownloadRequest compares DownLoadInfo.Type with string-table
 * entries, calls the matching SlideAnimator operation (or ExportForm for marked downloads), then
 * records a usage event. Keyboard state (Shift, Ctrl, Alt) and the current shape or slide
 * selection change the arguments passed along. A zipped list download is first unpacked into a
 * fresh temp folder. On success a few follow-up UI steps run; an unknown type shows a message and
 * is logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using ActivityLogging;
using Animation.Playlist;
using App.Presentation;
using Conversion;
using Dialogs3;
using Ionic.Zip;
using KS3;
using Microsoft.CSharp;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Newtonsoft.Json;
using TaldeMex.PAHelperTool.download_helper;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using SlideAnimation;
using Telemetry.Usage;
using Updater2;

namespace ShapeDownloads
{
	internal class DownloadDispatcher
	{
		/// <summary>
		/// Single entry point; the class keeps no state, so each call depends only on its
		/// DownLoadInfo, the keyboard and the current PowerPoint selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HRESULT ProcessDownloadRequest(bool insertNew, DownLoadInfo info)
		{
			HRESULT result2;
			try
			{
				// Starts as failed, so a type that matches no branch leaves the result failed and
				// the success steps at the end are skipped.
				HRESULT result = HRESULT.S_FAILED;
				// Handles pending window messages before the selected work begins.
				System.Windows.Forms.Application.DoEvents();
				if (info.Type == StringTable.GetString2(57762))
				{
					result = SlideAnimator.GetInstance().InsertAnimationFromFile(info.StrLocalFile, insertNew, info.Condition, info.UserGuide, info.ResourceId.ToString(), true);
					UsageTracker.GetInstance().Record(StringTable.GetString2(72300), StringTable.GetString2(72308), StringTable.GetString2(72318), StringTable.GetString2(72326));
				}
				else if (info.Type == StringTable.GetString2(57756))
				{
					result = SlideAnimator.GetInstance().ApplyFromFile(info.StrLocalFile, insertNew, info.ResourceId.ToString());
					UsageTracker.GetInstance().Record(StringTable.GetString2(72300), StringTable.GetString2(72350), StringTable.GetString2(72318), StringTable.GetString2(72360));
				}
				else if (info.Type == StringTable.GetString2(72384))
				{
					result = SlideAnimator.GetInstance().ApplyAnimationsFromFile(info.StrLocalFile, insertNew, info.ResourceId.ToString());
					UsageTracker.GetInstance().Record(StringTable.GetString2(72300), StringTable.GetString2(72390), StringTable.GetString2(72318), StringTable.GetString2(72400));
				}
				else if (info.Type == StringTable.GetString2(72424) || info.Type == StringTable.GetString2(63876) || info.Type == StringTable.GetString2(72318))
				{
					// Both lists go to the insert and apply calls; nothing here makes their counts
					// match, since list mode takes the ids from the comma string, not from the
					// archive.
					List<string> localFiles = null;
					List<string> resourceIds = new List<string>();
					if (info.bList)
					{
						Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(info.StrLocalFile);
						// The folder name is the temp path plus the current tick count, so each
						// call gets its own folder unless two calls read the same tick value.
						string extractDir = Path.GetTempPath() + DateTime.Now.Ticks.ToString();
						PathHelper.DirectoryCreate(extractDir);
						DirectoryInfo directoryInfo = new DirectoryInfo(extractDir);
						if (directoryInfo.Exists)
						{
							// The trailing separator stops a look-alike sibling from matching:
							// with base "C:\Temp\123\", a target in "C:\Temp\1234\" fails the
							// prefix test.
							string basePath = directoryInfo.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
							foreach (Ionic.Zip.ZipEntry zipEntry in zipFile)
							{
								// GetFullPath folds ".." segments, so an entry named "..\x.pptx"
								// resolves outside the folder and is skipped rather than
								// extracted.
								string targetPath = Path.GetFullPath(Path.Combine(directoryInfo.FullName, zipEntry.FileName));
								if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
								{
									continue;
								}
								zipEntry.Extract(directoryInfo.FullName);
							}
						}
						// Only top-level files are collected; files the archive places in
						// subfolders are extracted but not passed on. If the folder was not
						// created, GetFiles throws an IOException, which the outer catch turns
						// into S_FAILED.
						FileInfo[] files = directoryInfo.GetFiles();
						localFiles = (from fileInfo in files
										select fileInfo.FullName).ToList<string>();
						zipFile.Dispose();
						if (!string.IsNullOrEmpty(info.ResourceIds))
						{
							// Empty pieces are kept: "12,,34" yields three ids, the middle one
							// empty.
							string[] ids = info.ResourceIds.Split(new char[]
							{
								','
							});
							if (ids.Length > 0)
							{
								foreach (string id in ids)
								{
									resourceIds.Add(id);
								}
							}
						}
					}
					else
					{
						localFiles = new List<string>
						{
							info.StrLocalFile
						};
						resourceIds.Add(info.ResourceId.ToString());
					}
					// A mark that begins with either ExportForm prefix hands the files to
					// ExportForm instead of the slide, and the result is set to S_OK without
					// checking that call.
					if (!string.IsNullOrEmpty(info.DownloadMark) && (info.DownloadMark.IndexOf(ExportForm.CaptionText) == 0 || info.DownloadMark.IndexOf(ExportForm.ExitKeyPrefix) == 0))
					{
						ExportForm.ProcessDroppedFiles(info.DownloadMark, localFiles, true);
						result = HRESULT.S_OK;
					}
					else
					{
						// fillMode is set by Shift without Ctrl. It is also set for the
						// third multi-file type with its specific mark when slides, but no shapes,
						// are selected and those slides already hold filled shapes.
						bool fillMode = (PowerPointHelpers.IsShiftPressed() && !PowerPointHelpers.IsControlPressed()) || (info.Type == StringTable.GetString2(72318) && info.DownloadMark == StringTable.GetString2(72430) && localFiles.Count > 0 && !PowerPointHelpers.HasSelectedShapes(null) && PowerPointHelpers.HasSelectedSlides(null) && ShapeArranger.GetInstance().HasFilledShapesIn(PowerPointHelpers.GetSelectedSlides()));
						bool appliedToTaggedShapes = false;
						// When shapes carrying the matching tag are selected, the files are
						// applied to those shapes only. appliedToTaggedShapes then skips the general apply below.
						if (info.Type == StringTable.GetString2(72424) && PowerPointHelpers.HasSelectedShapes(null) && info.DownloadMark == StringTable.GetString2(72446))
						{
							ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
							// Keeps only selected shapes whose tag value under the looked-up key
							// equals the same type string; shapes without that tag drop out.
							List<Shape> taggedShapes = (from shape in shapeRange.Cast<Shape>()
												 select new
												 {
													 sp = shape,
													 type = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(72912))
												 } into entry
												 where !string.IsNullOrEmpty(entry.type) && entry.type == StringTable.GetString2(72424)
												 select entry.sp).ToList<Shape>();
							// If no selected shape carries the tag, appliedToTaggedShapes stays
							// false and the general apply below runs instead.
							if (taggedShapes.Count > 0)
							{
								appliedToTaggedShapes = true;
								// Within this branch the type test always picks mode 1, and only
								// the tagged shapes are passed as targets.
								result = SlideAnimator.GetInstance().InsertFiles(localFiles, (!(info.Type == StringTable.GetString2(72424))) ? 3 : 1, false, false, info.backGround, info.bSingleBorder, info.tag, false, resourceIds, false, true, false, false, taggedShapes, false);
							}
						}
						if (!appliedToTaggedShapes)
						{
							bool flag3 = info.Type == StringTable.GetString2(72318);
							// The fourth argument is true when Ctrl is held without Shift or when
							// no shape is selected. Holding Alt sets another argument to false,
							// and flag3 and the argument before fillMode both carry the type test
							// for the third multi-file type.
							result = SlideAnimator.GetInstance().ApplyFromFiles(localFiles, (!(info.Type == StringTable.GetString2(72424))) ? 3 : 1, insertNew, (PowerPointHelpers.IsControlPressed() && !PowerPointHelpers.IsShiftPressed()) || !PowerPointHelpers.HasSelectedShapes(null), info.backGround, info.bSingleBorder, info.tag, false, resourceIds, info.Type == StringTable.GetString2(72318), !PowerPointHelpers.IsAltPressed(), fillMode, flag3, PowerPointHelpers.IsShiftPressed());
						}
					}
					// The usage event depends only on the type, so it is recorded even when the
					// export route was taken or the apply failed.
					if (info.Type == StringTable.GetString2(72424))
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72478), StringTable.GetString2(72488), StringTable.GetString2(72496));
					}
					else if (info.Type == StringTable.GetString2(63876))
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72510), StringTable.GetString2(72488), StringTable.GetString2(72520));
					}
					else if (info.Type == StringTable.GetString2(72318))
					{
						UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72536), StringTable.GetString2(72488), StringTable.GetString2(72546));
						// Of the three multi-file types, only this one also sends a usage report
						// to the update service.
						UpdateService2.GetInstance().SendUsageReportAsync(info.ResourceId.ToString(), info.Type);
					}
				}
				else if (info.Type == StringTable.GetString2(60540))
				{
					result = SlideAnimator.GetInstance().ApplyTemplateFile(info.StrLocalFile, info.ResourceId.ToString());
					UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72560), StringTable.GetString2(72488), StringTable.GetString2(72570));
				}
				else if (info.Type == StringTable.GetString2(66716))
				{
					// Holding Ctrl sets the last argument to false.
					result = SlideAnimator.GetInstance().ExportSlideAnimations(info.StrLocalFile, info.OnlyCurrentPage, info.Condition, info.ResourceId.ToString(), !PowerPointHelpers.IsControlPressed());
					UsageTracker.GetInstance().Record(StringTable.GetString2(59060), StringTable.GetString2(72584), StringTable.GetString2(59078), StringTable.GetString2(72594));
				}
				else if (info.Type == StringTable.GetString2(72612))
				{
					List<DownloadFile> pg = info.FileList;
					// Keeps the order of FileList, so image files reach CreateImageSlides in
					// download order.
					List<string> imageFiles = Enumerable.Select<DownloadFile, string>(pg, (DownloadFile file) => file.StrLocalFile).ToList<string>();
					Dictionary<float, List<float>> stopsByPosition = new Dictionary<float, List<float>>();
					int initialTime = 0;
					// Tags is turned to text and read as a JSON array; each element is then read
					// again as its own object of named fields.
					ArrayList arrayList = JsonConvert.DeserializeObject<ArrayList>(info.Tags.ToString());
					if (arrayList != null && arrayList.Count > 0)
					{
						foreach (object tag in arrayList)
						{
							Dictionary<string, object> tagFields = JsonConvert.DeserializeObject<Dictionary<string, object>>(tag.ToString());
							// Elements missing any of the three required fields are skipped
							// without error.
							if (tagFields != null && tagFields.ContainsKey(StringTable.GetString2(72620)) && tagFields.ContainsKey(StringTable.GetString2(72640)) && tagFields.ContainsKey(StringTable.GetString2(69896)))
							{
								try
								{
									// Both numbers are read as percentages, so a position of "50"
									// becomes 0.5 and "100" becomes 1.
									float position = float.Parse(tagFields[StringTable.GetString2(72620)].ToString()) / 100f;
									float secondValue = float.Parse(tagFields[StringTable.GetString2(72640)].ToString()) / 100f;
									Color color = ColorTranslator.FromHtml(tagFields[StringTable.GetString2(69896)].ToString());
									float bgrColor = ColorMatcher.ToBgrHex(color);
									// If two entries share a position, the first one's color and
									// value are kept, but a later entry can still overwrite
									// initialTime.
									if (!stopsByPosition.ContainsKey(position))
									{
										Dictionary<float, List<float>> dictionary3 = stopsByPosition;
										float key = position;
										List<float> values = new List<float>();
										values.Add(bgrColor);
										values.Add(secondValue);
										dictionary3.Add(key, values);
									}
									if (tagFields.ContainsKey(StringTable.GetString2(72654)))
									{
										// Because parsing happens in order, a bad value here
										// leaves the stop already added but initialTime unchanged;
										// the empty catch skips the rest of that entry.
										initialTime = int.Parse(tagFields[StringTable.GetString2(72654)].ToString());
									}
								}
								catch
								{
								}
							}
						}
					}
					// The third argument is true only when exactly one distinct position was read.
					result = SlideAnimator.GetInstance().CreateImageSlides(imageFiles, stopsByPosition, stopsByPosition.Keys.Count == 1, initialTime, info.Type.ToString(), info.ResourceId.ToString());
					UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72668), StringTable.GetString2(72488), StringTable.GetString2(72678));
					UpdateService2.GetInstance().SendUsageReportAsync(info.ResourceId.ToString(), info.Type);
				}
				else if (info.Type == StringTable.GetString2(72488))
				{
					bool flag4 = false;
					Dictionary<string, object> tags = JsonConvert.DeserializeObject<Dictionary<string, object>>(info.Tags.ToString());
					// The flag is read only when the deserialized value is already a bool; a
					// quoted "true" string leaves it false.
					if (tags != null && tags.ContainsKey(StringTable.GetString2(72696)) && tags[StringTable.GetString2(72696)] is bool)
					{
						flag4 = bool.Parse(tags[StringTable.GetString2(72696)].ToString());
					}
					// A true flag selects slide index 1, otherwise index 2.
					List<int> slideIndexes = new List<int>
					{
						flag4 ? 1 : 2
					};
					result = SlideAnimator.GetInstance().ProcessSlides(info.StrLocalFile, slideIndexes, false, flag4, info.Type.ToString(), info.ResourceId.ToString());
					UsageTracker.GetInstance().Record(StringTable.GetString2(72470), StringTable.GetString2(72712), StringTable.GetString2(72488), StringTable.GetString2(72722));
				}
				else if (info.Type == StringTable.GetString2(72738))
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(63692), StringTable.GetString2(72746), StringTable.GetString2(60540), StringTable.GetString2(72756));
					result = SlideAnimator.GetInstance().BlurShapeByName(info.StrLocalFile, !PowerPointHelpers.IsControlPressed());
				}
				else
				{
					// An unknown type shows a message box and writes a log entry; result stays
					// S_FAILED.
					MessageDisplay.Show2(StringTable.GetString2(72778), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.Ok, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Middle, "", false);
					XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(72844), StringTable.GetString2(72856), true);
				}
				if (result == HRESULT.S_OK)
				{
					// Only for the first animation type is the main window restored and brought
					// forward, when the named form is closed or the float box is hidden. Errors in
					// that step are ignored.
					if (info.Type == StringTable.GetString2(57762) && (!PowerPointHelpers.GetInstance().IsFormOpen(StringTable.GetString2(72878)) || !PowerPointHelpers.GetInstance().IsFloatBoxShown()))
					{
						try
						{
							MainForm mainForm = MainForm.GetInstance();
							mainForm.RestoreWindow();
							mainForm.BringToFront();
						}
						catch
						{
						}
					}
					// Runs after every successful branch, including the ExportForm route.
					PowerPointHelpers.RunOfficeCommand();
				}
				result2 = result;
			}
			catch (SystemException)
			{
				// Only SystemException and its subclasses become S_FAILED here; other exceptions
				// reach the caller.
				result2 = HRESULT.S_FAILED;
			}
			return result2;
		}
	}
}
