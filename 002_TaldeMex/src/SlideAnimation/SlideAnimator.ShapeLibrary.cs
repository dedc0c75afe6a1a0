/*
 * Moves shapes and animation sets between PowerPoint slides and on-disk libraries, using the
 * Windows clipboard as the carrier in both directions. SaveAnimsetFile and ImportAnimation read a
 * data format off the clipboard and store it, either as a password-protected ZIP holding an XML
 * manifest or as a library package registered through a PageEntry. PasteFromClipboard,
 * PasteStreamShape and PasteSlideShapes work the other way: each puts a stream on the clipboard,
 * pastes it into a slide and clears the clipboard afterwards, so they overwrite whatever the user
 * had copied. InsertAnimatedShape and InsertShapes wrap PasteFromClipboard and then rename the
 * pasted shapes. The public Apply methods choose a library root, from the registry or from
 * ShapeLibrary, and hand it to ExportSlideAnimations or ExportShapeAnimation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AnimationImport;
using App.Animation.Shared;
using ConfigPatcher;
using Dialogs3;
using Ionic.Zip;
using ItemModels;
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Office.ShapeXml.Base;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using RegistryAccess;
using Resources3;
using Services2;
using ShapeArrangement;
using XmlDom;

namespace SlideAnimation
	{
	internal partial class SlideAnimator

		{
		
		// #### 非公開メンバ ####
		
		#region 非公開メンバ
		
		/// <summary>
		/// アニメーションセットファイルの保存
		/// </summary>
		/// <param name="zipPath">アニメーションセットを保存するZIPファイル</param>
		/// <param name="fileName">登録情報ファイルの名前</param>
		/// <param name="frameName">アニメーションセット名</param>
		/// <param name="tags">検索用タグ</param>
		/// <param name="autherName">作者名</param>
		/// <param name="comment">コメント</param>
		/// <param name="org">組織名</param>
		/// <returns>成功時は S_OK、失敗時は S_FAILED</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HRESULT SaveAnimsetFile(string zipPath, string fileName, string frameName, string tags = "", string autherName = "", string comment = "", string org = "")
			{
			// The manifest is placed in the same folder as the target ZIP and named from fileName
			// between two string-table pieces. Any leftover file with that name is deleted first,
			// and a failed delete is ignored.
			string manifestPath = Path.GetDirectoryName(zipPath) + StringTable.GetString2(64546) + fileName + StringTable.GetString2(60256);
			try
				{
				if (File.Exists(manifestPath))
					{
					// ファイルが存在している場合は削除
					File.Delete(manifestPath);
					}
				}
			catch
				{ }
			
			// アニメーションセットの登録情報の作成
			EncryptedXmlDocument docToLib = new EncryptedXmlDocument();
			docToLib.CreateXmlDeclaration(StringTable.GetString2(71912), StringTable.GetString2(71922), null);
			// The manifest has one root element with a single child element. That child carries
			// frameName, tags, comment and org as attributes.
			XmlElement SetManifest = docToLib.CreateElement(StringTable.GetString2(62950));
			XmlElement AnimSet = docToLib.CreateElement(StringTable.GetString2(74554));
			AnimSet.SetAttribute(StringTable.GetString2(73210), frameName);
			AnimSet.SetAttribute(StringTable.GetString2(35044), tags);
			AnimSet.SetAttribute(StringTable.GetString2(73288), comment);
			AnimSet.SetAttribute(StringTable.GetString2(73300), org);
			SetManifest.AppendChild(AnimSet);
			docToLib.AppendChild(SetManifest);
			// The manifest is written before the clipboard is read. The cleanup at the end of this
			// method runs only when the method reaches its success path.
			docToLib.Save(manifestPath);
			
			// クリップボードからファイルストリームを取得
			IDataObject ClipboardData = new DataObject();
			// The helper can replace the object through the ref parameter. A null result means no
			// clipboard data was obtained.
			PowerPointHelper2.GetClipboardDataObject(ref ClipboardData);
			if (ClipboardData == null)
				{
				return HRESULT.S_FAILED;
				}
			string dataFormat = StringTable.GetString2(64750);
			// The "as" cast yields null both when the format is absent and when the data is held
			// in another type. Both cases return S_FAILED.
			MemoryStream clipboardStream = ClipboardData.GetData(dataFormat) as MemoryStream;
			if (clipboardStream == null)
				{
				return HRESULT.S_FAILED;
				}
			
			// 設定ファイルへの出力
			string setDataPath = Path.GetDirectoryName(zipPath) + StringTable.GetString2(74692);
			// The raw clipboard bytes become the second file beside the ZIP.
			SaveStreamToFile(clipboardStream, setDataPath);
			
			// zipを使用して圧縮
			using (ZipFile zip = new ZipFile(Encoding.Default))
				{
				// Both files go into the same folder inside the archive, named by the string
				// table. Encoding.Default is the encoding used for entry names, and the archive
				// uses WinZip AES-256 under a password taken from the string table.
				zip.Password = StringTable.GetString2(62334);
				zip.AddFile(manifestPath, StringTable.GetString2(64552));
				zip.AddFile(setDataPath, StringTable.GetString2(64552));
				zip.Encryption = EncryptionAlgorithm.WinZipAes256;
				// Save writes the archive to zipPath.
				zip.Save(zipPath);
				}
			
			// XML設定ファイルを削除する
			try
				{
				// Only the ZIP is meant to remain, so both working files are removed afterwards. A
				// delete that throws is ignored, so the method still returns S_OK.
				if (File.Exists(manifestPath))
					{
					// 設定ファイルが存在している場合は削除
					File.Delete(manifestPath);
					}
				}
			catch
				{ }
			
			// 設定ファイルを削除する
			try
				{
				if (File.Exists(setDataPath))
					{
					// 設定ファイルが存在している場合は削除
					File.Delete(setDataPath);
					}
				}
			catch
				{ }

			return HRESULT.S_OK;
			}
		
		/// <summary>
		/// ライブラリファイルの保存
		/// </summary>
		/// <param name="libType">ライブラリの種類</param>
		/// <param name="libDict">ライブラリのルートパス</param>
		/// <param name="frameId">フレームのID</param>
		/// <param name="frameName">フレーム名</param>
		/// <param name="frameInfo">追加するフレームの情報</param>
		/// <param name="category">分類</param>
		/// <param name="description">説明</param>
		/// <param name="comment">コメント</param>
		/// <param name="enableOverWriteOption">上書きを行うかどうか</param>
		/// <param name="dupFrameInfos">重複フレーム情報</param>
		/// <returns>成功時は S_OK、失敗時は S_FAILED</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private HRESULT ImportAnimation(LibType libType, string libDict, string frameId, string frameName, ref PageEntry frameInfo, string category = "", string description = "", string comment = "", bool enableOverWriteOption = false, Dictionary<int, string> dupFrameInfos = null)
			{
			// クリップボードからファイルストリームを取得
			IDataObject dataObj = new DataObject();
			// The data object is checked for null, as in SaveAnimsetFile. ms is
			// null when the format is absent.
			PowerPointHelper2.GetClipboardDataObject(ref dataObj);
			if (dataObj == null)
				{
				return HRESULT.S_FAILED;
				}
			// This is a different string-table format from the one SaveAnimsetFile reads. It is
			// the same format that PasteFromClipboard and PasteStreamShape put on the clipboard.
			string dataFormat = StringTable.GetString2(62772);
			MemoryStream ms = dataObj.GetData(dataFormat) as MemoryStream;
			
			// フレーム情報が無ければ作成
			if (frameInfo == null)
				{
				// Because frameInfo is passed by ref, an entry created here is handed back to the
				// caller.
				frameInfo = new PageEntry();
				}
			frameInfo.Id = frameId;
			frameInfo.Title = frameName;
			// Only an empty string falls back to the value of ShapeLibrary's current shape. For
			// example, "" takes GetCurrentShape().Category, while "Arrows" is kept. A null
			// argument is not equal to "", so it is assigned as null.
			frameInfo.Category = category == "" ? ShapeLibrary.GetInstance().GetCurrentShape().Category : category;
			// The subtitle is built around frameId. For the animation-set library it is replaced
			// again further down.
			frameInfo.Subtitle = StringTable.GetString2(74724) + frameId + StringTable.GetString2(58226);
			frameInfo.Description = description == "" ? ShapeLibrary.GetInstance().GetCurrentShape().Description : description;
			frameInfo.Comment = comment == "" ? ShapeLibrary.GetInstance().GetCurrentShape().Comment : comment;
			try
				{
				// フレーム情報の登録
				string xmlFilePath = libDict + StringTable.GetString2(64546) + frameInfo.Id + StringTable.GetString2(60256);
				// An existing XML file for this Id triggers a dialog. Any result other than OK
				// aborts before the package is written.
				if (File.Exists(xmlFilePath) && DialogResult.OK !=
						MessageDisplay.Show2(StringTable.GetString2(74740), null,
								StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
								StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
								StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false))
					{
					return HRESULT.S_FAILED;
					}
				// ApplyPackageStream writes the clipboard stream and frameInfo into xmlFilePath.
				// If it fails, a message is shown and nothing is registered.
				if (ShapeLibrary.ApplyPackageStream(ms, xmlFilePath, frameInfo) != HRESULT.S_OK)
					{
					MessageDisplay.Show2(StringTable.GetString2(74800), null,
							StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
							StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
							StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					return HRESULT.S_FAILED;
					}
				
				// クリップボードのデータを再取得
				MemoryStream ms2 = dataObj.GetData(dataFormat) as MemoryStream;
				
				// ファイル内の要素を確認
				frameInfo.IsPinned = ShapeLibrary.FileContainsElement(xmlFilePath, StringTable.GetString2(74814));
				// IsPinned and IsLocked record whether the written file contains the given element
				// names. Extraction below uses ms2, a second GetData result, rather than ms.
				frameInfo.IsLocked = ShapeLibrary.FileContainsElement(xmlFilePath, StringTable.GetString2(74838));
				// The package is expanded into libDict only when the shape is pinned or locked, or
				// when duplicate-frame information is supplied.
				if (frameInfo.IsPinned || frameInfo.IsLocked || (dupFrameInfos != null && dupFrameInfos.Count > 0))
					{
					// パッケージを展開
					ShapeLibrary.ExtractShapePackage(ms2, libDict, xmlFilePath, frameId, enableOverWriteOption, dupFrameInfos);
					}
				
				// When overwriting, the files have been updated but no entry is added and no
				// section is invalidated.
				if (!enableOverWriteOption)
					{
					// Each library type has its own store and refresh. Any LibType other than
					// these two registers nothing.
					if (libType == LibType.Lib_ShapeLib)
						{
						// 図形ライブラリに登録
						ShapeLibrary.AddShapeInfo(frameInfo);
						ShapeLibrary.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
						}
					else if (libType == LibType.Lib_AnimSetLib)
						{
						// アニメーションセットライブラリに登録
						frameInfo.Subtitle = frameId + StringTable.GetString2(58226);
						// Source holds only the file name (Id plus extension), not the full path
						// under libDict.
						frameInfo.Source = frameInfo.Id + StringTable.GetString2(60256);
						ComponentInstaller.GetInstance().AddEntry(frameInfo);
						ComponentInstaller.GetInstance().InvalidateSection(AnimationStoreBase.StoreSection.Shapes);
						}
					}
				}
			catch (SystemException)
				{
				// Only SystemException is turned into S_FAILED; other exceptions propagate to the
				// caller.
				return HRESULT.S_FAILED;
				}
			return HRESULT.S_OK;
			}
		
		#endregion
		
		// #### 公開メンバ ####
		
		#region 公開メンバ
		
		// アニメーションセット関連 /////
		/// <summary>
		/// アニメーションセットをライブラリに追加
		/// </summary>
		/// <param name="fileName">読み込んだアニメーションセット名</param>
		/// <returns>処理結果</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ApplyRegisteredAnimations(out string fileName)
			{
			// The animation-set library root is read from a per-user registry value. The trailing
			// true distinguishes this call from ApplyDefaultShapes, which passes false.
			RegistryHelper registry = RegistryHelper.GetInstance();
			string animSetPath = registry.ReadValue(Registry.CurrentUser,
					StringTable.GetString2(74880), StringTable.GetString2(75018));
			return ExportSlideAnimations(LibType.Lib_AnimSetLib, animSetPath, out fileName, true);
			}
		
		/// <summary>
		/// 選択中の図形をアニメーションセットとして登録
		/// </summary>
		/// <param name="shape">アニメーションセットを追加する図形</param>
		/// <param name="category">分類</param>
		/// <param name="description">説明</param>
		/// <param name="comment">コメント</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyRegisteredAnimation(Shape shape, string category, string description, string comment)
			{
			RegistryHelper registry = RegistryHelper.GetInstance();
			string animSetPath = registry.ReadValue(Registry.CurrentUser,
					StringTable.GetString2(74880), StringTable.GetString2(75018));
			// The trailing true is passed to ExportShapeAnimation, and the same registry root is
			// used as in ApplyRegisteredAnimations.
			ExportShapeAnimation(shape, LibType.Lib_AnimSetLib, animSetPath, true, category, description, comment);
			}
		
		// 図形ライブラリ関連 /////
		/// <summary>
		/// ファイルから図形をインポートする
		/// </summary>
		/// <param name="fileName">フレーム名</param>
		/// <returns>処理結果</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ApplyDefaultShapes(out string fileName)
			{
			// The shape library root comes from ShapeLibrary rather than the registry.
			return ExportSlideAnimations(LibType.Lib_ShapeLib,
						ShapeLibrary.GetInstance().ShapesLibDictionaryPath, out fileName, false);
			}
		
		/// <summary>
		/// ライブラリの図形をスライドに挿入
		/// </summary>
		/// <param name="entry">挿入する図形の情報</param>
		/// <param name="location">挿入する位置</param>
		/// <param name="keepPosition">位置補正を行わないかどうか</param>
		/// <returns>成功時は挿入した図形、失敗時は null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeRange InsertAnimatedShape(PageEntry entry,
					Point location, bool keepPosition = false)
			{
			// 図形をライブラリから挿入
			ShapeRange insertedRange = PasteFromClipboard(
						ShapeLibrary.GetInstance().GetShapeFilePath(entry.Id),
						location, entry, keepPosition, false, false, null);
			// 図形名の設定
			if (entry != null && entry.Icon != "")
				{
				// The pasted shapes get entry.Icon as their name prefix. When Icon is empty, a
				// fixed string-table prefix is used instead.
				ShapeArranger.SetShapeRangeNamePrefix(insertedRange,
						entry.Icon);
				}
			else
				{
				ShapeArranger.SetShapeRangeNamePrefix(insertedRange,
						StringTable.GetString2(75046));
				}
			// This is null when PasteFromClipboard failed.
			return insertedRange;
			}
		
		/// <summary>
		/// ファイルの図形を挿入し、アニメーションを設定
		/// </summary>
		/// <param name="filePath">図形のファイルパス</param>
		/// <param name="location">挿入する位置</param>
		/// <param name="entry">挿入する図形の情報</param>
		/// <param name="keepPosition">位置補正を行わないかどうか</param>
		/// <returns>成功時は挿入した図形、失敗時は null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeRange InsertShapes(string filePath, Point location,
					PageEntry entry, bool keepPosition = false)
			{
			ShapeRange insertedRange = PasteFromClipboard(filePath,
					location, entry, keepPosition, false, false, null);
			// On a failed paste the user is told, and null is returned without touching any
			// animations.
			if (insertedRange == null)
				{
				// 図形をライブラリから挿入できませんでした。
				MessageDisplay.Show2(StringTable.GetString2(75052), null,
						StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
						StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
						StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
				return insertedRange;
				}
			// The shapes are copied into a List because ImportAnimationsFromFile takes a list. If
			// enumeration throws, the finally block still applies animations to whatever shapes
			// were collected.
			List<Shape> shapes = new List<Shape>();
			try
				{
				foreach (Shape shape in insertedRange)
					{
					shapes.Add(shape);
					}
				}
				catch (SystemException)
					{ }
				finally
					{
					Effect effect = null;
					// The animations stored in filePath are re-applied to the pasted shapes. The
					// effect starts as null and is passed by ref.
					AnimationXmlReader.GetInstance().ImportAnimationsFromFile(
							filePath, shapes, ref effect, "");
					}
				// 図形名の設定
			if (entry != null && entry.Icon != "")
				{
				ShapeArranger.SetShapeRangeNamePrefix(insertedRange,
						entry.Icon);
				}
			else
				{
				ShapeArranger.SetShapeRangeNamePrefix(insertedRange,
						StringTable.GetString2(75046));
				}
			return insertedRange;
			}
		
		#region 図形変換メソッド
		
		/// <summary>
		/// 目的の図形を挿入する
		/// </summary>
		/// <param name="filePath">図形のファイルパス</param>
		/// <param name="location">挿入する位置</param>
		/// <param name="entry">挿入する図形の情報</param>
		/// <param name="keepPosition">位置補正を行わないかどうか</param>
		/// <param name="isAutoFitting">フィッティングを行うかどうか</param>
		/// <param name="onlyIfFits">スライドに収まる場合のみ位置補正を行うかどうか</param>
		/// <param name="slide">挿入先のスライド</param>
		/// <returns>成功時は挿入した図形、失敗時は null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShapeRange PasteFromClipboard(string filePath,
					Point location,
					PageEntry entry = null,
					bool keepPosition = false, bool isAutoFitting = false,
					bool onlyIfFits = false, Slide slide = null)
			{
			//アプリケーション取得
			Microsoft.Office.Interop.PowerPoint.Application application =
					AnimationStore.CurrentAnimation.Application;

			// スライドのインスタンスを取得
			if (slide == null)
				{
				// With no slide given and none selected, the user is warned and nothing is pasted.
				if (!PowerPointHelpers.HasSelectedSlides(null))
					{
					MessageDisplay.Show2(StringTable.GetString2(75070), null,
							StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
							StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
							StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					return null;
					}
				// The default target is the slide shown in the active window's view.
				slide = (Slide) application.ActiveWindow.View.Slide;
				}

			// 指定した図形をライブラリから挿入する
			ShapeLibrary.SaveShapeDataToPackage(filePath,
					entry, isAutoFitting);
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			// ファイルから図形を取得
			MemoryStream ClipboardData = new MemoryStream();
			// SaveShapeDataToPackage writes its output to the path returned by GetSavePath. If
			// that file is missing, nothing is pasted.
			String TempImageFilePath =
					ShapeLibrary.GetInstance().GetSavePath();
			if (!System.IO.File.Exists(TempImageFilePath))
				{
				return null;
				}
			using (FileStream fs = System.IO.File.OpenRead(TempImageFilePath))
				{
				// The file is copied into memory so that its handle is closed before the data goes
				// on the clipboard.
				CopyStream(fs, ClipboardData);
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();
			string DataFormat = StringTable.GetString2(62772);
			// The DoEvents calls around clipboard and paste steps let pending Windows messages run
			// between them.
			System.Windows.Forms.Clipboard.SetData(DataFormat, ClipboardData);
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			// クリップボードから図形を貼り出し
			ShapeRange pastedRange = null;
			try
				{
				// A failing Paste returns null. In that case the clipboard is not cleared.
				pastedRange = slide.Shapes.Paste();
				}
			catch
				{
				return null;
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			// Only top-level shapes are kept. InsertMediaShapes may then replace the range with
			// one built from the listed shapes and filePath.
			pastedRange = PowerPointHelpers.GetTopLevelShapeRange(pastedRange);
			pastedRange = ShapeLibrary.InsertMediaShapes(
					ShapeArranger.GetInstance().ListShapes(pastedRange),
					filePath, entry, isAutoFitting);
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();
			PointF mouseLocation;
			SizeF slideSizeSz;
			// The pasted range is centred on the screen point converted to slide coordinates. For
			// example, a mouse point of (400, 300) and a 200×100 range give Left 300 and Top 250.
			// Ranges at most 1 wide or high are left where they are, as are ranges whose Left or
			// Top is within 0.00001 of -2147483648. With onlyIfFits set, a range is moved only if
			// it fits within the slide size.
			if (!keepPosition)
				{
				try
					{
					mouseLocation = new PointF();
					PowerPointHelpers.ConvertScreenToSlidePoint(application,
							location, ref mouseLocation);
					// 通常のオブジェクトを挿入する場合は、マウスが置かれている位置にオブジェクトを表示する
					if (pastedRange.Width > 1.0f && pastedRange.Height > 1.0f &&
							!GeometryHelper.FloatApproxEqual(pastedRange.Left,
							-2147483648f, 0.00001f) &&
							!GeometryHelper.FloatApproxEqual(pastedRange.Top,
							-2147483648f, 0.00001f))
						{
						slideSizeSz = PowerPointHelpers.GetSlideSize();
						if (!onlyIfFits || (pastedRange.Width <= slideSizeSz.Width &&
								pastedRange.Height <= slideSizeSz.Height))
							{
							// スライドに貼り付けるように位置補正
							pastedRange.Left = mouseLocation.X - pastedRange.Width /
									2.0f;
							pastedRange.Top = mouseLocation.Y - pastedRange.Height /
									2.0f;
							}
						}
					}
				catch (SystemException)
					{ }
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();
			// Clearing the clipboard keeps the injected shape data from remaining there after the
			// paste.
			PowerPointHelper2.ClearClipboard();
			return pastedRange;
			}
		
		/// <summary>
		/// 目的の図形をクリップボード経由で挿入する
		/// </summary>
		/// <param name="shapeData">図形のデータ</param>
		/// <param name="location">挿入する位置</param>
		/// <param name="keepPosition">位置補正を行わないかどうか</param>
		/// <param name="isAutoFitting">フィッティングを行うかどうか</param>
		/// <param name="onlyIfFits">スライドに収まる場合のみ位置補正を行うかどうか</param>
		/// <param name="slide">挿入先のスライド</param>
		/// <returns>成功時は挿入した図形、失敗時は null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShapeRange PasteStreamShape(MemoryStream shapeData,
					Point location, bool keepPosition = false,
					bool isAutoFitting = false, bool onlyIfFits = false,
					Slide slide = null)
			{
			//アプリケーション取得
			Microsoft.Office.Interop.PowerPoint.Application application =
					AnimationStore.CurrentAnimation.Application;

			// スライドのインスタンスを取得
			if (slide == null)
				{
				if (!PowerPointHelpers.HasSelectedSlides(null))
					{
					MessageDisplay.Show2(StringTable.GetString2(75070), null,
							StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true,
							StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false,
							StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
					return null;
					}
				slide = (Slide) application.ActiveWindow.View.Slide;
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			// クリップボードに図形を設定
			string DataFormat = StringTable.GetString2(62772);
			// Unlike PasteFromClipboard, this uses the caller's stream directly. No package file
			// or media step is involved.
			System.Windows.Forms.Clipboard.SetData(DataFormat, shapeData);

			// クリップボードから図形を貼り出し
			ShapeRange pastedRange = null;
			try
				{
				pastedRange = slide.Shapes.Paste();
				}
			catch
				{
				return null;
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			// Positioning follows the same rules as PasteFromClipboard: centring on the converted
			// point, the size and -2147483648 checks, and onlyIfFits.
			pastedRange = PowerPointHelpers.GetTopLevelShapeRange(pastedRange);
			PointF mouseLocation;
			SizeF slideSize;
			if (!keepPosition)
				{
				try
					{
					mouseLocation = new PointF();
					PowerPointHelpers.ConvertScreenToSlidePoint(application,
							location, ref mouseLocation);
					// 通常のオブジェクトを挿入する場合は、マウスが置かれている位置にオブジェクトを表示する
					if (pastedRange.Width > 1.0f && pastedRange.Height > 1.0f &&
							!GeometryHelper.FloatApproxEqual(pastedRange.Left,
							-2147483648f, 0.00001f) &&
							!GeometryHelper.FloatApproxEqual(pastedRange.Top,
							-2147483648f, 0.00001f))
						{
						slideSize = PowerPointHelpers.
								GetSlideSize();
						if (!onlyIfFits || (pastedRange.Width <= slideSize.Width &&
								pastedRange.Height <= slideSize.Height))
							{
							// スライドに貼り付けるように位置補正
							pastedRange.Left = mouseLocation.X - pastedRange.Width /
									2.0f;
							pastedRange.Top = mouseLocation.Y - pastedRange.Height /
									2.0f;
							}
						}
					}
				catch (SystemException)
					{ }
				}
			//Windowsメッセージを処理
			System.Windows.Forms.Application.DoEvents();

			PowerPointHelper2.ClearClipboard();

			return pastedRange;
			}
		
		/// <summary>
		/// 図形の情報を新規スライドとして挿入
		/// </summary>
		/// <param name="shapeData">図形の情報</param>
		/// <param name="slides">スライド情報</param>
		/// <param name="spIndex">挿入するスライドの位置</param>
		/// <returns>成功時は挿入したスライドの図形、失敗時は null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ShapeRange PasteSlideShapes(MemoryStream shapeData,
					Slides slides, int spIndex)
			{
			// クリップボードに図形を設定
			string dataFormat = StringTable.GetString2(64750);
			// This uses the same format that SaveAnimsetFile reads, and pastes whole slides rather
			// than shapes.
			System.Windows.Forms.Clipboard.SetData(dataFormat, shapeData);

			// クリップボードから図形を貼り出し
			ShapeRange pastedRange = null;
			try
				{
				// Paste inserts the slides at spIndex, and index 1 picks the first pasted slide,
				// since the collection is one-based. Range(Type.Missing) then returns all of that
				// slide's shapes.
				Slide slide = (Slide) slides.Paste(spIndex)[1];
				pastedRange = slide.Shapes.Range(Type.Missing);
				}
			catch
				{
				// Any paste or lookup error yields null and leaves the clipboard as set.
				return null;
				}

			PowerPointHelper2.ClearClipboard();
			return pastedRange;
			}
		
		#endregion
		#endregion
		}
	
	}
