/*
 * Downloads a resource to a local file on a worker thread while a small status window is shown,
 * then inserts the result into the active PowerPoint presentation on the UI thread. The
 * constructor registers the completion callback, OnLoad builds a signed request address and starts
 * the thread, and the callback marshals back and branches on the info's Type: pictures (optionally
 * unpacked from a zip), a template, or a generated animation. The animation branch builds a
 * temporary slide from the items passed to SetSlideItems, so those must be set before the download
 * completes. The form disposes itself after any branch runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;
using SyvoMex;
using SyvoMex.QuickControl;
using Microsoft.Office.Interop.PowerPoint;
using System.ComponentModel;
using Microsoft.Win32;

namespace PresentationDownloader
{
  /// <summary>
  /// Status window with the base class's title bar and buttons; it holds one download request and
  /// closes itself when that request is handled.
  /// </summary>
  internal class LoaderForm : ButtonFormBase
  {
    /// <summary>
    /// Fires the completion handler wired in the constructor once the file is written.
    /// </summary>
    private AsyncDownloader downloader;

    /// <summary>
    /// Request description shared by URL building and post-download processing; BuildDownloadUrl
    /// may fill in its templateType.
    /// </summary>
    private DownLoadInfo downloadInfo;

    /// <summary>
    /// Worker started in OnLoad; the exit button checks it to stop a running download.
    /// </summary>
    private Thread downloadThread;

    /// <summary>
    /// Content for the animation branch; it must be set through SetSlideItems before that branch
    /// runs, because the loop reads it without a null check.
    /// </summary>
    private List<SlideModel.SlideItem> slideItems;

    /// <summary>
    /// When false, words are never split into separately styled pieces by the random text effects.
    /// </summary>
    private bool enableTextEffects;

    private IContainer components;

    private GifPictureBox pictureLoading;

    private StyledLabel labelStatus;

    /// <summary>
    /// The animation type swaps the default title and status text set by InitializeComponent, which
    /// must run first so labelStatus exists.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LoaderForm(DownLoadInfo info)
		{
			this.enableTextEffects = true;
			this.InitializeComponent();
			this.downloader = new AsyncDownloader(info);
			this.downloadInfo = info;
			if (info.Type == StringLookup.StringResources.GetString(101978))
			{
				base.TitleText = StringLookup.StringResources.GetString(124328);
				this.labelStatus.Text = StringLookup.StringResources.GetString(124340);
			}
			// Processing is driven entirely by this callback; it can be raised on a thread other
			// than the UI thread.
			this.downloader.AddCompletedHandler(new AsyncCompletedEventHandler(this.OnDownloadCompleted));
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
		{
			this.ProcessDownloadedFile();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			Control.CheckForIllegalCrossThreadCalls = false;
			// The address is built on the UI thread before the worker starts, so the timestamp and
			// signature are fixed at load time.
			string strUrl = this.BuildDownloadUrl();
			this.downloadThread = new Thread((ParameterizedThreadStart)delegate
			{
				downloader.Download(strUrl, this.downloadInfo.StrLocalFile, false);
			});
			this.downloadThread.Start();
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			// Stops the worker only if it is still running, then lets the base class close the
			// form.
			if (this.downloadThread.IsAlive)
			{
				this.downloadThread.Abort();
			}
			base.buttonExit_Click(sender, e);
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildDownloadUrl()
		{
			// Each optional parameter is appended twice, once to the string that gets signed and
			// once to the query, in the same order. Both sides must stay in step or the signature
			// will not match the query.
			string timestamp = RequestSigner.CreateTimestamp(System.DateTime.Now);
			string signature = StringLookup.StringResources.GetString(82678);
			string query = StringLookup.StringResources.GetString(82746);
			if (!string.IsNullOrEmpty(this.downloadInfo.Type))
			{
				signature = signature + StringLookup.StringResources.GetString(124364) + this.downloadInfo.Type;
				query = query + StringLookup.StringResources.GetString(124382) + this.downloadInfo.Type;
			}
			if (!string.IsNullOrEmpty(this.downloadInfo.content))
			{
				signature = signature + StringLookup.StringResources.GetString(49380) + this.downloadInfo.content;
				query = query + StringLookup.StringResources.GetString(124402) + this.downloadInfo.content;
			}
			if (!string.IsNullOrEmpty(this.downloadInfo.PcId))
			{
				signature += StringLookup.StringResources.GetString(83888);
				signature += this.downloadInfo.PcId;
				query += string.Format(StringLookup.StringResources.GetString(84862), this.downloadInfo.PcId);
			}
			// Only the template type adds the layout and Office version parameters.
			if (this.downloadInfo.Type == StringLookup.StringResources.GetString(66980))
			{
				SizeF slideSize;
				float ratio;
				// A template type already set by the caller is kept. Otherwise it comes from the
				// slide's width-to-height ratio; for example, 960×540 gives about 1.78, which is
				// above the threshold and takes the first string, while 720×540 gives 1.33 and
				// takes the second.
				if (string.IsNullOrEmpty(this.downloadInfo.templateType))
				{
					slideSize = ShapeGroupingLibrary.ShapeGrouper.GetSlideSize();
					ratio = slideSize.Width / slideSize.Height;
					this.downloadInfo.templateType = ((ratio > 1.5555555555555554) ? StringLookup.StringResources.GetString(103428) : StringLookup.StringResources.GetString(103420));
				}
				signature += string.Format(StringLookup.StringResources.GetString(103240), this.downloadInfo.templateType);
				query += string.Format(StringLookup.StringResources.GetString(103274), this.downloadInfo.templateType);
				string officeVersion = ((AppHost.GetInstance().appVersion == SyvoMex.TaldeMex.AppVersion.MSO_2003) ? StringLookup.StringResources.GetString(103324) : StringLookup.StringResources.GetString(103312));
				signature += string.Format(StringLookup.StringResources.GetString(103336), officeVersion);
				query += string.Format(StringLookup.StringResources.GetString(103376), officeVersion);
			}
			// The user token is appended only when a session token exists, so anonymous requests
			// omit it from both strings.
			if (!string.IsNullOrEmpty(SessionContext.GetInstance().GetUserToken()))
			{
				signature += string.Format(StringLookup.StringResources.GetString(84102), SessionContext.GetInstance().GetUserToken());
				query += string.Format(StringLookup.StringResources.GetString(84130), SessionContext.GetInstance().GetUserToken());
			}
			// The timestamp goes last into the signed text and is also sent in clear, next to the
			// signature, after the query.
			signature += timestamp;
			signature = RequestSigner.Sign(signature);
			return this.downloadInfo.StrUrl + query + string.Format(StringLookup.StringResources.GetString(82838), timestamp, signature);
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSlideItems(List<SlideModel.SlideItem> items, bool enableEffects = true)
		{
			this.slideItems = items;
			this.enableTextEffects = enableEffects;
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessDownloadedFile()
		{
			// The completion event may arrive on the worker thread, so the method re-queues itself
			// on the UI thread and returns. All later steps, including COM calls and Dispose, run
			// there.
			if (this.InvokeRequired)
			{
				RefreshCallback method = this.ProcessDownloadedFile;
				this.BeginInvoke(method);
				return;
			}
			if (string.Equals(this.downloadInfo.Type, StringLookup.StringResources.GetString(66994)) || string.Equals(this.downloadInfo.Type, StringLookup.StringResources.GetString(68570)))
			{
				List<string> list = null;
				// When bList is set, the download is a zip that is unpacked into a fresh temp
				// folder named by the current tick count. Every file in that folder becomes one
				// picture to insert.
				if (this.downloadInfo.bList)
				{
					Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(this.downloadInfo.StrLocalFile);
					DirectoryInfo directoryInfo = Directory.CreateDirectory(System.IO.Path.GetTempPath() + System.DateTime.Now.Ticks.ToString());
					if (directoryInfo.Exists)
					{
						string baseDir = directoryInfo.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
						foreach (Ionic.Zip.ZipEntry entry in zipFile)
						{
							string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, entry.FileName));
							// Skips an entry whose combined path resolves outside the temp folder,
							// such as a name containing "..", so extraction stays inside baseDir.
							if (!target.StartsWith(baseDir, System.StringComparison.OrdinalIgnoreCase))
							{
								continue;
							}
							entry.Extract(directoryInfo.FullName);
						}
					}
					// Only top-level files are listed; files inside extracted subfolders are not
					// inserted.
					FileInfo[] files = directoryInfo.GetFiles();
					list = System.Linq.Enumerable.ToList<string>(System.Linq.Enumerable.Select<FileInfo, string>(files, GetFullName));
					zipFile.Dispose();
				}
				else
				{
					List<string> fileList = new List<string>();
					fileList.Add(this.downloadInfo.StrLocalFile);
					list = fileList;
				}
				// The first picture type is passed as 1 and the other as 3; the remaining
				// arguments come from the request unchanged.
				PptExporter.GetInstance().InsertPictures(list, (this.downloadInfo.Type == StringLookup.StringResources.GetString(66994)) ? 1 : 3, false, false, this.downloadInfo.backGround, this.downloadInfo.bSingleBorder, this.downloadInfo.tag, true);
			}
			else if (string.Equals(this.downloadInfo.Type, StringLookup.StringResources.GetString(66980)))
			{
				// The downloaded template file is removed after insertion.
				PptExporter.GetInstance().InsertTemplate(this.downloadInfo.StrLocalFile);
				if (File.Exists(this.downloadInfo.StrLocalFile))
				{
					File.Delete(this.downloadInfo.StrLocalFile);
				}
			}
			else if (string.Equals(this.downloadInfo.Type, StringLookup.StringResources.GetString(101978)))
			{
				this.labelStatus.Text = StringLookup.StringResources.GetString(124424);
				Presentation presentation = ShapeGroupingLibrary.ShapeGrouper.GetActivePresentation(true);
				// Items are laid out on a scratch slide at position 1; it is deleted once the
				// animation has been built from its shapes.
				Slide slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
				// Seeded from the hash code of a new provider object, so the sizes and effect
				// choices vary between runs.
				System.Random random = new System.Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
				SizeF slideSize = ShapeGroupingLibrary.ShapeGrouper.GetSlideSize();
				foreach (SlideModel.SlideItem item in this.slideItems)
				{
					if (item.Kind == SlideModel.ItemKind.Text)
					{
						int count = 0;
						// A countdown item whose content parses to an integer above 1 yields one
						// textbox per number, from count down to 1. Otherwise the content is
						// treated as ordinary text.
						if (item.IsCountdown && int.TryParse(item.Content, out count) && count > 1)
						{
							int value = count;
							// Pads every number to the width of the start value: for count 25,
							// digits is 2, so the boxes read "25", "24" … "09" … "01". Values of a
							// million or more pad to 10.
							int digits = 1;
							if (value < 10)
							{
								digits = 1;
							}
							else if (value < 100)
							{
								digits = 2;
							}
							else if (value < 1000)
							{
								digits = 3;
							}
							else if (value < 10000)
							{
								digits = 4;
							}
							else if (value < 100000)
							{
								digits = 5;
							}
							else if (value < 1000000)
							{
								digits = 6;
							}
							else
							{
								digits = 10;
							}
							for (int i = count; i >= 1; i--)
							{
								string number = i.ToString().PadLeft(digits, '0');
								// The box width scales with the text, 400 points per character
								// plus one; "25" gives 1200.
								Shape numberShape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(400 * (number.Length + 1)), 100f);
								numberShape.TextFrame2.TextRange.Text = number;
								numberShape.TextFrame2.TextRange.Font.Name = StringLookup.StringResources.GetString(49566);
								numberShape.TextFrame2.TextRange.Font.NameFarEast = StringLookup.StringResources.GetString(49566);
								// Countdown sizes are random in 40–119 points; word sizes below
								// are 40–79.
								numberShape.TextFrame2.TextRange.Font.Size = (float)(random.Next(80) + 40);
								numberShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
								numberShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
								numberShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
								numberShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
								ShapeGroupingLibrary.ShapeGrouper.ApplyTag(numberShape, StringLookup.StringResources.GetString(52834), StringLookup.StringResources.GetString(45894));
							}
						}
						else
						{
							// Two substrings are mapped to one replacement before splitting on
							// space, comma and semicolon; empty pieces are dropped.
							string content = item.Content.Replace(StringLookup.StringResources.GetString(50212), StringLookup.StringResources.GetString(47422));
							content = content.Replace(StringLookup.StringResources.GetString(50218), StringLookup.StringResources.GetString(47422));
							string[] words = content.Split(new char[]
						  {
							' ', 
							',', 
							';'
						  }, System.StringSplitOptions.RemoveEmptyEntries);
							for (int j = 0; j < words.Length; j++)
							{
								string word = words[j];
								Shape wordShape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, (float)(200 * (word.Length + 1)), 100f);
								wordShape.TextFrame2.TextRange.Text = word;
								wordShape.TextFrame2.TextRange.Font.Name = StringLookup.StringResources.GetString(49566);
								wordShape.TextFrame2.TextRange.Font.NameFarEast = StringLookup.StringResources.GetString(49566);
								wordShape.TextFrame2.TextRange.Font.Size = (float)(random.Next(40) + 40);
								wordShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 0;
								wordShape.TextFrame2.TextRange.Font.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
								wordShape.TextFrame2.TextRange.Font.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
								wordShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
								// The measured text extent is added as padding to the size of each
								// piece made from this word.
								float boundHeight = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
								float boundWidth = wordShape.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
								// With effects on, a roll below 15 splits the box into word ranges
								// and 15–24 into single characters, for about 15% and 10% of
								// words. The width-based split below is tried only when no effect
								// was chosen.
								int roll = random.Next(100);
								if (roll < 25 && this.enableTextEffects)
								{
									List<TextRange> ranges = null;
									if (roll < 15)
									{
										ranges = ShapeLayoutService.GetInstance().SplitIntoWords(wordShape);
									}
									else
									{
										ranges = ShapeLayoutService.GetInstance().SplitIntoCharacters(wordShape, 1);
									}
									// If splitting yields nothing, the original box is kept as it
									// is.
									if (ranges.Count > 0)
									{
										// PickUp copies the word's formatting and each Apply
										// pastes it onto a piece. Each piece is then enlarged by 4
										// points per piece before the original box is deleted.
										wordShape.PickUp();
										foreach (TextRange range in ranges)
										{
											Shape rangeShape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, range.BoundLeft, range.BoundTop, range.BoundWidth + boundWidth, range.BoundHeight + boundHeight);
											rangeShape.TextFrame2.TextRange.Text = range.Text;
											rangeShape.Apply();
											rangeShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + (float)ranges.Count * 4f;
											rangeShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
										}
										wordShape.Delete();
									}
								}
								else if (wordShape.TextFrame2.TextRange.BoundWidth >= slideSize.Width * 0.8f && word.Length > 1)
								{
									// A word at least 80% of the slide width is cut into
									// ceil(width / limit) parts, at least 2. For example, width
									// 1700 on a 960-wide slide has a limit of 768, so 1700 / 768 =
									// 2 with a remainder, giving 3 parts.
									int parts = (int)wordShape.TextFrame2.TextRange.BoundWidth / (int)(slideSize.Width * 0.8f);
									if ((int)wordShape.TextFrame2.TextRange.BoundWidth % (int)(slideSize.Width * 0.8f) != 0)
									{
										parts++;
									}
									if (parts <= 1)
									{
										parts = 2;
									}
									wordShape.PickUp();
									int start = 1;
									int partLength = wordShape.TextFrame2.TextRange.Length / parts;
									for (int k = 1; k <= parts; k++)
									{
										if (start > wordShape.TextFrame2.TextRange.Length)
										{
											break;
										}
										// Each part takes partLength characters and the last part
										// takes the rest. For 10 characters in 3 parts, partLength
										// is 3, so the parts cover 1–3, 4–6 and 7–10.
										Microsoft.Office.Core.TextRange2 part = wordShape.TextFrame2.TextRange.get_Characters(start, (k < parts) ? partLength : (wordShape.TextFrame2.TextRange.Length - start + 1));
										// Each part box is centred on the slide and padded by the
										// whole word's measured extent.
										Shape partShape = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, slideSize.Width / 2f - (part.BoundWidth + boundWidth) / 2f, slideSize.Height / 2f - (part.BoundHeight + boundHeight) / 2f, part.BoundWidth + boundWidth, part.BoundHeight + boundHeight);
										partShape.TextFrame2.TextRange.Text = part.Text;
										partShape.Apply();
										partShape.TextFrame2.TextRange.Font.Size = wordShape.TextFrame2.TextRange.Font.Size + (float)parts * 4f;
										partShape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
										// Moves to the first character of the next part; the check
										// above ends the loop if start passes the text length.
										start = k * partLength + 1;
									}
									wordShape.Delete();
								}
							}
						}
					}
					else
					{
						if (item.Kind == SlideModel.ItemKind.ImageFile && File.Exists(item.Content))
						{
							// Image files use their pixel size at the top-left corner. Only when
							// either side reaches the slide size are the bounds replaced by a
							// fitted rectangle, taken from the stored original size when one
							// exists.
							RectangleF bounds = Rectangle.Empty;
							using (System.Drawing.Image image = System.Drawing.Image.FromFile(item.Content))
							{
								bounds.Width = (float)image.Width;
								bounds.Height = (float)image.Height;
							}
							if (bounds.Width >= slideSize.Width || bounds.Height >= slideSize.Height)
							{
								if (item.OriginalSize == System.Drawing.Size.Empty)
								{
									bounds = ShapeLayoutService.GetInstance().FitImage(slideSize, item.Content, false);
								}
								else
								{
									bounds = ShapeLayoutService.GetInstance().FitSize(slideSize, (SizeF)item.OriginalSize, false);
								}
							}
							// The picture is embedded in the document rather than linked to the
							// file.
							slide.Shapes.AddPicture(item.Content, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, bounds.X, bounds.Y, bounds.Width, bounds.Height);
							continue;
						}
						// In-memory picture data is inserted only if it passes the validity check;
						// other items are skipped.
						if (item.Kind == SlideModel.ItemKind.Image && ShapeGroupingLibrary.ShapeGrouper.IsValidPicture(item.PictureData))
						{
							PictureInserter.Insert(slide, item.PictureData, false);
						}
					}
				}
				// The downloaded file, if present, supplies the animation for all shapes on the
				// scratch slide. Without it, a random animation is applied, with the last flag
				// chosen by a coin toss.
				bool noLocalFile = !File.Exists(this.downloadInfo.StrLocalFile);
				string localFile = this.downloadInfo.StrLocalFile;
				List<Shape> shapes = ShapeLayoutService.GetInstance().ToShapeList(slide.Shapes.Range(System.Reflection.Missing.Value));
				if (!noLocalFile && File.Exists(localFile))
				{
					PptExporter.GetInstance().ApplyAnimationFile(localFile, shapes, presentation, false, "");
				}
				else
				{
					PptExporter.GetInstance().ApplyRandomAnimation(shapes, presentation, false, random.Next(100) % 2 == 0);
				}
				slide.Delete();
				// The downloaded file is kept unless bClean is set.
				if (this.downloadInfo.bClean && File.Exists(this.downloadInfo.StrLocalFile))
				{
					File.Delete(this.downloadInfo.StrLocalFile);
				}
			}
			// Every branch, including an unrecognised Type, closes the form and returns focus to
			// the host application.
			base.Dispose();
			AppHost.GetInstance().Application.Activate();
		}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Disposes designer-created components only on an explicit dispose, then lets the base
			// class release the form.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

    /// <summary>
    /// Lays out the loading animation and the status label under the base class's title bar; the
    /// constructor may then replace the title and status text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoaderForm));
			this.pictureLoading = new SyvoMex.QuickControl.GifPictureBox();
			this.labelStatus = new StyledLabel();
			((System.ComponentModel.ISupportInitialize)this.pictureLoading).BeginInit();
			base.SuspendLayout();
			base.labelTitle.Size = new System.Drawing.Size(259, 28);
			base.labelTitle.Text = StringLookup.StringResources.GetString(124444);
			base.buttonIcon.FlatAppearance.BorderColor = System.Drawing.Color.White;
			base.buttonIcon.FlatAppearance.BorderSize = 0;
			base.buttonIcon.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			base.buttonIcon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			base.toolTipMessage.SetToolTip(base.buttonIcon, StringLookup.StringResources.GetString(102712));
			base.buttonExit.FlatAppearance.BorderColor = System.Drawing.Color.White;
			base.buttonExit.FlatAppearance.BorderSize = 0;
			base.buttonExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			base.buttonExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			base.toolTipMessage.SetToolTip(base.buttonExit, StringLookup.StringResources.GetString(102700));
			base.buttonMin.FlatAppearance.BorderColor = System.Drawing.Color.White;
			base.buttonMin.FlatAppearance.BorderSize = 0;
			base.buttonMin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			base.buttonMin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			base.toolTipMessage.SetToolTip(base.buttonMin, StringLookup.StringResources.GetString(102720));
			this.pictureLoading.Image = (System.Drawing.Image)resources.GetObject(StringLookup.StringResources.GetString(104278));
			this.pictureLoading.Location = new System.Drawing.Point(95, 43);
			this.pictureLoading.Name = StringLookup.StringResources.GetString(104322);
			this.pictureLoading.Size = new System.Drawing.Size(113, 105);
			this.pictureLoading.TabIndex = 2;
			this.pictureLoading.TabStop = false;
			this.labelStatus.SetAutoEllipsis(false);
			this.labelStatus.SetLineAlignment(StringAlignment.Near);
			this.labelStatus.AutoSize = true;
			this.labelStatus.Font = new System.Drawing.Font(StringLookup.StringResources.GetString(49566), 9f, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.labelStatus.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
			this.labelStatus.Location = new System.Drawing.Point(116, 153);
			this.labelStatus.Name = StringLookup.StringResources.GetString(124464);
			this.labelStatus.Size = new System.Drawing.Size(77, 17);
			this.labelStatus.TabIndex = 3;
			this.labelStatus.Text = StringLookup.StringResources.GetString(124490);
			this.labelStatus.SetAlignment(StringAlignment.Near);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(303, 186);
			base.Controls.Add(this.labelStatus);
			base.Controls.Add(this.pictureLoading);
			base.Location = new System.Drawing.Point(0, 0);
			base.Name = StringLookup.StringResources.GetString(124510);
			this.Text = StringLookup.StringResources.GetString(124536);
			base.TitleBarSize = new System.Drawing.Size(303, 30);
			base.TitleText = StringLookup.StringResources.GetString(124444);
			base.TitleLabelSize = new System.Drawing.Size(259, 28);
			base.Controls.SetChildIndex(this.pictureLoading, 0);
			base.Controls.SetChildIndex(this.labelStatus, 0);
			((System.ComponentModel.ISupportInitialize)this.pictureLoading).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Lets ProcessDownloadedFile pass itself to BeginInvoke.
		/// </summary>
		private delegate void RefreshCallback();

		/// <summary>
		/// Selector that turns the extracted files into the list of full paths passed to
		/// InsertPictures.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetFullName(FileInfo file)
		{
			return file.FullName;
		}
	}
}
