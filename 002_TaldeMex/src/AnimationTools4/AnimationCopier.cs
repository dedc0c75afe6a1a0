/*
 * Copies and pastes slide animations through the clipboard. Each public operation first calls
 * CopySelectedSlide to put the selected slide on the clipboard. It then reads the clipboard's zip
 * package, extracts one named entry and passes that entry and a list of FrameSpan records built
 * from shapes to an animation XML editor. CopyAnimations builds its spans from main-sequence
 * effects on selected shapes. PasteAnimations builds them from every selected shape, rebuilds
 * effect groups, writes the edited package back to the clipboard, pastes it as a new slide in
 * place of the original and deletes the original. Failures are shown in dialogs and returned as
 * HRESULT values rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Office.Interop.PowerPoint;

namespace AnimationTools4 {

	class AnimationCopier {
		private AnimationCopier() {
		}

		/// <summary>
		/// Single shared instance, created eagerly; the private constructor keeps other code from
		/// making more.
		/// </summary>
		private static AnimationCopier instance = new AnimationCopier();

		public static AnimationCopier GetInstance() {
			return instance;
		}

		/// <summary>
		/// Passes requireAnimations as true, so a slide with an empty main sequence is rejected
		/// before any span is built.
		/// </summary>
		public SyvoMex.HRESULT CopyAnimations() {
			var result = SyvoMex.HRESULT.S_FAILED;

			var copyResult = CopySelectedSlide(ref result, true);
			if (copyResult != SyvoMex.HRESULT.S_OK)
				return copyResult;

			Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			Slide slide = application.ActiveWindow.Selection.SlideRange[1];

			ShapeRange selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
			List<AnimationXmlReading.AnimationReader.FrameSpan> spans = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
			int shapeIndex;
			// One span is added per effect, so a selected shape with two effects yields two spans,
			// each carrying that effect's index; effects on unselected shapes give a negative
			// index and are skipped.
			foreach (Effect effect in slide.TimeLine.MainSequence) {
				shapeIndex = ShapeArrangement.ShapeArranger.GetInstance().IndexOfShapeInRange(selectedShapes, effect.Shape, false);
				if (shapeIndex < 0)
					continue;
				spans.Add(new AnimationXmlReading.AnimationReader.FrameSpan(effect.Shape.Id, effect.Index, this.IsTextShape(effect.Shape)));
			}

			// Reached when no main-sequence effect targets any selected shape.
			if (spans.Count <= 0) {
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(444542), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.FATAL, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}

			IDataObject dataObject = new DataObject();
			PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);
			string format = Resources3.StringTable.GetString2(64750);
			MemoryStream clipboardStream = dataObject.GetData(format) as MemoryStream;
			// The clipboard data is read as a zip package under a format name taken from the
			// string table.
			ZipFile package = ZipFile.Read(clipboardStream);
			if (package == null)
				return SyvoMex.HRESULT.S_FAILED;

			// Only this single entry of the package is read and edited.
			string entryName = Resources3.StringTable.GetString2(64814);
			ZipEntry entry = package[entryName];
			if (entry == null || entry.IsDirectory)
				return SyvoMex.HRESULT.S_FAILED;

			MemoryStream entryStream = new MemoryStream();
			entry.Extract(entryStream);
			// The stream is rewound after extraction so the editor reads from the start rather
			// than from the end of the written data.
			entryStream.Seek(0, SeekOrigin.Begin);
			AnimationXmlEditing.AnimationXmlEditor editor = new AnimationXmlEditing.AnimationXmlEditor(entryStream);
			editor.ApplyRelationChanges(spans);

			ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(444568), Resources3.StringTable.GetString2(72144), true);

			PowerPointClipboard.PowerPointHelper2.ClearClipboard();
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Passes requireAnimations as false, so the target slide may have no animations yet.
		/// </summary>
		public SyvoMex.HRESULT PasteAnimations() {
			var result = SyvoMex.HRESULT.S_FAILED;

			var copyResult = CopySelectedSlide(ref result, false);
			if (copyResult != SyvoMex.HRESULT.S_OK)
				return copyResult;

			Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			Slide slide = application.ActiveWindow.Selection.SlideRange[1];

			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60402), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.FATAL, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}

			ShapeRange selectedShapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
			List<AnimationXmlReading.AnimationReader.FrameSpan> spans = new List<AnimationXmlReading.AnimationReader.FrameSpan>();
			foreach (Shape shape in selectedShapes) {
				// Every span here uses -1 as its effect index, unlike the effect index recorded
				// when copying.
				spans.Add(new AnimationXmlReading.AnimationReader.FrameSpan(shape.Id, -1, this.IsTextShape(shape)));
			}

			// The finally block clears the clipboard on every exit from this point, including
			// exceptions and both early returns.
			try {
				IDataObject dataObject = new DataObject();
				PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);

				string format = Resources3.StringTable.GetString2(64750);
				MemoryStream clipboardStream = dataObject.GetData(format) as MemoryStream;
				ZipFile package = ZipFile.Read(clipboardStream);
				if (package == null)
					return SyvoMex.HRESULT.S_FAILED;

				string entryName = Resources3.StringTable.GetString2(64814);
				ZipEntry entry = package[entryName];
				// A missing or directory entry returns S_OK without pasting anything.
				if (entry == null || entry.IsDirectory)
					return SyvoMex.HRESULT.S_OK;

				MemoryStream entryStream = new MemoryStream();
				entry.Extract(entryStream);
				entryStream.Seek(0, SeekOrigin.Begin);
				AnimationXmlEditing.AnimationXmlEditor editor = new AnimationXmlEditing.AnimationXmlEditor(entryStream);
				// The package is rewritten and pasted only when RebuildEffectGroups reports S_OK;
				// any other result returns S_FAILED.
				if (editor.RebuildEffectGroups(spans) == SyvoMex.HRESULT.S_OK) {
					MemoryStream updatedEntryStream = new MemoryStream();
					editor.SaveToStream(ref updatedEntryStream);
					package.UpdateEntry(entryName, updatedEntryStream);

					MemoryStream packageStream = new MemoryStream();
					package.Save(packageStream);

					// The re-saved package goes back on the clipboard under the same format before
					// Slides.Paste inserts it at the original slide's index. The [1] takes the
					// first pasted slide.
					Clipboard.SetData(format, packageStream);
					int slideIndex = slide.SlideIndex;
					Slide pastedSlide = application.ActivePresentation.Slides.Paste(slideIndex)[1];

					try {
						// The pasted slide follows the master background when the original did;
						// otherwise the original's background is copied. Any exception is
						// swallowed, so a background problem does not stop the original from being
						// replaced.
						if (slide.FollowMasterBackground == Microsoft.Office.Core.MsoTriState.msoTrue) {
							pastedSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
						}
						else {
							FormatCopying.SlideTools3.CopySlideBackground(slide, pastedSlide);
						}
					}
					catch { }

					// Deleting the original after the paste leaves the pasted slide in its
					// position.
					slide.Delete();
					ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(72128), Resources3.StringTable.GetString2(72144), true);

					return SyvoMex.HRESULT.S_OK;
				}
				return SyvoMex.HRESULT.S_FAILED;
			}
			finally {
				PowerPointClipboard.PowerPointHelper2.ClearClipboard();
			}
		}

		/// <summary>
		/// Runs three checks in order: a slide is selected, the main sequence is not empty when
		/// requireAnimations is true, and shapes are selected. Each failed check shows a dialog,
		/// sets result to S_FAILED and returns it.
		/// </summary>
		private SyvoMex.HRESULT CopySelectedSlide(ref SyvoMex.HRESULT result, bool requireAnimations = false) {
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null)) {
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(103726), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.FATAL, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				result = SyvoMex.HRESULT.S_FAILED;
				return result;
			}

			Microsoft.Office.Interop.PowerPoint.Application application = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			Slide slide = application.ActiveWindow.Selection.SlideRange[1];

			if (requireAnimations && slide.TimeLine.MainSequence.Count <= 0) {
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(444584), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.FATAL, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				result = SyvoMex.HRESULT.S_FAILED;
				return result;
			}

			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(60402), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.FATAL, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
				result = SyvoMex.HRESULT.S_FAILED;
				return result;
			}

			// The first slide of the selection is copied to the clipboard before the callers read
			// the clipboard package.
			PowerPointClipboard.PowerPointHelper2.CopySlide(slide);

			// A SystemException from logging or from reading the clipboard is only logged with its
			// message. The method still returns S_OK after the copy.
			try {
				result = SyvoMex.HRESULT.S_OK;
				ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(72144), true);
				IDataObject dataObject = new DataObject();
				PowerPointClipboard.PowerPointHelper2.GetClipboardDataObject(ref dataObject);
			}
			catch (System.SystemException ex) {
				ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(441114), Resources3.StringTable.GetString2(441128) + ex.Message, true);
			}

			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Returns true only for groups, auto shapes and text boxes whose HasTextFrame is msoTrue.
		/// For example, a picture returns false on the type test before HasTextFrame is read.
		/// </summary>
		private bool IsTextShape(Shape shape) {
			if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape && shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox)
				return false;
			if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue)
				return false;
			return true;
		}
	}
}
