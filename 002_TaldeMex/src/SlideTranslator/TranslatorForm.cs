/*
 * A single always-on-top form that translates PowerPoint text through
 * PowerPointHelpers.FindMatchingEntry. Activation and selection changes load the selected
 * characters, or the whole first text shape, into _rng and the source box. translateText and
 * translateSelection fill the result box and _lstTo, which the Replace, Insert, Copy and label
 * buttons then use. Translate-all gathers text shapes on the UI thread and translates them on a
 * background delegate, marshalling every shape edit back with Invoke while tab 2 shows progress.
 */
using App.Animation.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Microsoft.Office.Core;
using TaldeMex.PocketUIDlgs.PocketDesign;
using SyvoMex.PocketControls.PaButton;
using App.Common;
using App.TextInput;
using Controls;
using StyledTabControls;
using Labels;
using FlatLabels;
using Gauges;
using PowerPointTools2;
using PowerPointClipboard;
using ShapeArrangement;
using Telemetry.Usage;
using Resources3;
using App.Images;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideTranslator
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
	internal partial class TranslatorForm : TitleBarForm
	{
		public static TranslatorForm Instance;

		/// <summary>
		/// The range the form works on: the selected characters, or the whole text of the first
		/// text shape. It is null when nothing with text is selected.
		/// </summary>
		private TextRange2 _rng;

		/// <summary>
		/// First text shape of the selection, set by loadSelection. It is the host for font fitting
		/// and for overflow labels.
		/// </summary>
		private Shape _shape;

		/// <summary>
		/// Held around the reload-and-translate step in OnSelectionChanged.
		/// </summary>
		private readonly object _lockObj = new object();

		/// <summary>
		/// Holds one translated string per run, filled in run order by translateSelection, or a
		/// single entry from translateText. _btnReplace_Click writes these back run by run only
		/// when the count still equals the number of runs in _rng.
		/// </summary>
		private List<string> _lstTo = new List<string>();

		private FlatComboBox _paTo;

		private FlatComboBox _paFrom;

		private StyledTabControl paTabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private DefaultLabel lblResult;

		private DefaultLabel lblSource;

		private PlaceholderTextBox _txtSource;

		private PlaceholderTextBox _txtResult;

		private PaStyleButton _btnReplace;

		private PaStyleButton _btnInsert;

		private PaStyleButton _btnAddLabel;

		private FlatComboBox _paQuickTo;

		private FlatLabel lblBack;

		private PaStyleButton btnTranslateText;

		private PaStyleButton btnTranslateShape;

		private PaStyleButton btnTranslateAll;

		private FlatLabel lblCopy;

		private TableLayoutPanel tableLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel3;

		private PictureBox pbStep1;

		private TableLayoutPanel tableLayoutPanel2;

		private TableLayoutPanel tableLayoutPanel4;

		private PictureBox pbArrow;

		private PaStyleButton _btnTranslate;

		private TabPage tabPage3;

		private TableLayoutPanel tableLayoutPanel5;

		private TableLayoutPanel tableLayoutPanel6;

		private PictureBox pbProgress;

		private TableLayoutPanel tableLayoutPanel7;

		private ValueGauge progressGauge;

		private TabPage tabPage4;

		private FlatLabel lblProgressBack;

		/// <summary>
		/// Creates the form on the first call and returns that same instance afterwards.
		/// </summary>
		public static TranslatorForm GetInstance()
		{
			if (TranslatorForm.Instance == null)
			{
				TranslatorForm.Instance = new TranslatorForm();
			}
			return TranslatorForm.Instance;
		}

		/// <summary>
		/// Private, so GetInstance is the way to obtain the form. The form stays on top and
		/// CanClose is false; changing the quick target list retranslates the source box at once.
		/// </summary>
		private TranslatorForm()
		{
			this.InitializeComponent();
			this._paQuickTo.SelectedIndexChanged += new EventHandler(this._paQuickTo_SelectedIndexChanged);
			base.TopMost = true;
			base.CanClose = false;
			this.progressGauge.SetShowImages(false);
			this.paTabControl1.ItemsSelectable = true;
		}

		private void _paQuickTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.translateText(null, null);
		}

		/// <summary>
		/// Rereads the PowerPoint selection on every activation, so the source box follows what was
		/// picked while the form was inactive.
		/// </summary>
		protected override void afterActivated(object sender, EventArgs e)
		{
			loadSelection(true);
		}

		private void loadSelection(bool fromActivation = true)
		{
			// The kind is 1 when characters are selected and 2 when a shape with text is selected
			// but no characters are. For example, a selected text box with no character selection
			// gives 2, so its whole text range is used.
			int selectionKind = PowerPointHelpers.HasSelectedText() ? 1 : (PowerPointHelpers.HasSelectedTextContent() ? 2 : 0);
			bool hasTextSelected = selectionKind > 0;
			// Insert is offered only when there is no target text to replace; Replace is offered
			// only when there is.
			this._btnInsert.Visible = !hasTextSelected;
			this._btnReplace.Visible = hasTextSelected;
			if (hasTextSelected)
			{
				TextRange2 txtRng = ((selectionKind == 1) ? PowerPointHelpers.GetSelectedCharacters() : PowerPointHelpers.FindFirstTextShape().TextFrame2.TextRange);
				this._shape = PowerPointHelpers.FindFirstTextShape();
				// The boxes are refreshed only when the range reference changed; the same
				// reference leaves both boxes untouched.
				if (this._rng != txtRng)
				{
					this._rng = txtRng;
					this.setButtonDisplayTarget();
					return;
				}
			}
			else
			{
				this._rng = null;
				this.setButtonDisplayTarget();
			}
		}

		/// <summary>
		/// Any exception while reading the range's text counts as no text, the same as a null or
		/// empty range.
		/// </summary>
		private bool haveTextOrNot()
		{
			try
			{
				if (this._rng == null)
				{
					return false;
				}
				int str = this._rng.Text.Length;
				return str > 0;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// With no usable text, both the source box and the result box are emptied.
		/// </summary>
		private void setButtonDisplayTarget()
		{
			if (this._rng != null && this.haveTextOrNot())
			{
				this._txtSource.Text = this._rng.Text;
				return;
			}
			this._txtSource.Text = "";
			this._txtResult.Text = "";
		}

		private void lblBack_Click(object sender, EventArgs e)
		{
			this.paTabControl1.SelectTabByIndex(0);
		}

		/// <summary>
		/// Takes the selected characters first, otherwise the whole first text shape, then opens
		/// tab 1 and translates. With nothing selected, _rng and the source box keep their earlier
		/// values.
		/// </summary>
		private void btnTranslateText_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189224), StringTable.GetString2(60540), StringTable.GetString2(189234));
			if (PowerPointHelpers.HasSelectedText())
			{
				TextRange2 range = PowerPointHelpers.GetSelectedCharacters();
				this._txtSource.Text = range.Text;
				this._rng = range;
			}
			else if (PowerPointHelpers.HasSelectedTextContent())
			{
				Shape shape = PowerPointHelpers.FindFirstTextShape();
				if (shape != null)
				{
					this._txtSource.Text = shape.TextFrame.TextRange.Text;
					this._rng = shape.TextFrame2.TextRange;
				}
			}
			this.paTabControl1.SelectTabByIndex(1);
			this.translateText(null, null);
		}

		/// <summary>
		/// A _paTo index i maps to eLanguage value i+1, while a _paFrom index maps directly, so
		/// index 0 in both lists means different languages. Equal names end the click with no work.
		/// </summary>
		private void btnTranslateAll_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189252), StringTable.GetString2(60540), StringTable.GetString2(189262));
			string eDirFrom = Enum.GetName(typeof(eLanguage), (eLanguage)this._paFrom.SelectedIndex);
			string eDirTo = Enum.GetName(typeof(eLanguage), (eLanguage)(this._paTo.SelectedIndex + 1));
			if (eDirFrom == eDirTo)
			{
				return;
			}
			this.translateShapes(eDirFrom, eDirTo);
		}

		private void btnTranslateShape_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189280), StringTable.GetString2(60540), StringTable.GetString2(189290));
			// Puts the translation beside _shape as an overflow label; the shape's own text is
			// left unchanged.
			if (this._shape != null && this.haveTextOrNot())
			{
				string value = this._rng.Text;
				string eDirTo = Enum.GetName(typeof(eLanguage), (eLanguage)(this._paTo.SelectedIndex + 1));
				string eDirFrom = Enum.GetName(typeof(eLanguage), (eLanguage)this._paFrom.SelectedIndex);
				if (eDirFrom == eDirTo)
				{
					return;
				}
				// eDirFrom is passed by ref, so the call can change it; the changed value is not
				// used afterwards.
				string _to2 = PowerPointHelpers.FindMatchingEntry(value, ref eDirFrom, eDirTo);
				if (!string.IsNullOrEmpty(_to2))
				{
					ShapeArranger.GetInstance().CreateOverflowLabel(this._shape, _to2);
				}
			}
		}

		private void _txtSource_TextChanged(object sender, EventArgs e)
		{
			this.translateText(null, null);
		}

		/// <summary>
		/// Returns the size first recorded in the shape's tag, not its current size, so repeated
		/// translations fit text to the same box. For example, a tag of "120,40" gives width 120
		/// and height 40 even if the shape has since grown.
		/// </summary>
		private void getOriginalSize(Shape shape, ref float width, ref float height)
		{
			width = shape.Width;
			height = shape.Height;
			try
			{
				if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(189308)))
				{
					string value = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(189308));
					// A tag that does not split into two parts leaves the current size in place,
					// and a part that fails to parse falls back to it through the catch.
					string[] parts = value.Split(new char[] { ',' });
					if (parts.Length == 2)
					{
						width = float.Parse(parts[0]);
						height = float.Parse(parts[1]);
					}
				}
			}
			catch (Exception)
			{
				width = shape.Width;
				height = shape.Height;
			}
			// When the tag is absent, the size just read is stored, so later calls reuse this
			// first size.
			if (!PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(189308)))
			{
				PowerPointHelpers.SetShapeTag(shape, StringTable.GetString2(189308), string.Format(StringTable.GetString2(61524), width, height));
			}
		}

		/// <summary>
		/// When _lstTo has one entry per run, each run's text is set in place; otherwise the whole
		/// range takes the result box text. For example, translateText leaves one entry, so a range
		/// with three runs is replaced as a whole.
		/// </summary>
		private void _btnReplace_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189340), StringTable.GetString2(60540), StringTable.GetString2(189350));
			if (!string.IsNullOrEmpty(this._txtResult.Text) && this.haveTextOrNot())
			{
				List<TextRange2> lstTxtTo = ShapeArranger.GetInstance().GetRuns(this._rng);
				float width = 0f;
				float height = 0f;
				this.getOriginalSize(this._shape, ref width, ref height);
				// Lines are counted before any text changes, so every AutoFitFontSize call
				// compares against the original layout.
				int lineCount = ShapeArranger.GetInstance().CountLines(this._shape);
				if (lstTxtTo.Count != this._lstTo.Count)
				{
					this._rng.Text = this._txtResult.Text;
					ShapeArranger.GetInstance().AutoFitFontSize(this._shape, this._rng, width, height, lineCount);
					return;
				}
				for (int i = 0; i < lstTxtTo.Count; i++)
				{
					TextRange2 txtRngTo = lstTxtTo[i];
					txtRngTo.Text = this._lstTo[i];
					ShapeArranger.GetInstance().AutoFitFontSize(this._shape, txtRngTo, width, height, lineCount);
				}
			}
		}

		/// <summary>
		/// Works like btnTranslateShape_Click but uses the quick target list and the fixed source
		/// value from the string table, and has no same-language check.
		/// </summary>
		private void _btnAddLabel_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189280), StringTable.GetString2(60540), StringTable.GetString2(189290));
			if (this._shape != null && this.haveTextOrNot())
			{
				string value = this._rng.Text;
				string eDirTo = Enum.GetName(typeof(eLanguage), (eLanguage)(this._paQuickTo.SelectedIndex + 1));
				string eDirFrom = StringTable.GetString2(78114);
				string _to2 = PowerPointHelpers.FindMatchingEntry(value, ref eDirFrom, eDirTo);
				if (!string.IsNullOrEmpty(_to2))
				{
					ShapeArranger.GetInstance().CreateOverflowLabel(this._shape, _to2);
				}
			}
		}

		private void _btnInsert_Click(object sender, EventArgs e)
		{
			UsageTracker.GetInstance().Record(StringTable.GetString2(189214), StringTable.GetString2(189368), StringTable.GetString2(60540), StringTable.GetString2(189378));
			// COM collections are 1-based, so index 1 is the first selected slide.
			PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
			Shape textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 0f, 0f);
			textBox.TextFrame2.TextRange.Text = this._txtResult.Text;
			textBox.TextFrame2.WordWrap = MsoTriState.msoFalse;
			SizeF slideSize = PowerPointHelpers.GetSlideSize();
			// Centring reads Width and Height after the text is set. For example, a 200-wide box
			// on a 960-wide slide gets Left 380.
			textBox.Left = (slideSize.Width - textBox.Width) / 2f;
			textBox.Top = (slideSize.Height - textBox.Height) / 2f;
		}

		private void lblCopy_Click(object sender, EventArgs e)
		{
			// Copies only the plain text of the result box.
			PowerPointHelper2.SetClipboardObject(this._txtResult.Text);
		}

		/// <summary>
		/// Acts only while tab 1 is open, the view mode is 0, and shapes or text are selected.
		/// Exceptions are swallowed here, so a failing selection read does not leave this handler.
		/// </summary>
		private void OnSelectionChanged(PowerPoint.Selection selection)
		{
			if (this.paTabControl1.SelectedIndex != 1)
			{
				return;
			}
			lock (this._lockObj)
			{
				try
				{
					if (PowerPointHelpers.GetCurrentViewMode() == 0 && selection != null)
					{
						if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes || selection.Type == PowerPoint.PpSelectionType.ppSelectionText)
						{
							this.loadSelection(false);
							this.translateSelection();
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Translates _rng run by run into the quick target language. Each result and the separator
		/// from entry 55938 are appended to the result box, and the result is added to _lstTo in
		/// run order, which _btnReplace_Click relies on.
		/// </summary>
		private void translateSelection()
		{
			this._txtResult.Text = "";
			this._lstTo.Clear();
			TextRange2 txtRangeFrom = this._rng;
			if (txtRangeFrom != null)
			{
				List<TextRange2> lstTxtTo = ShapeArranger.GetInstance().GetRuns(txtRangeFrom);
				eLanguage eLang = (eLanguage)(this._paQuickTo.SelectedIndex + 1);
				foreach (TextRange2 txtRngTo in lstTxtTo)
				{
					// Reset for each run, because FindMatchingEntry takes it by ref and can change
					// it.
					string _to2 = StringTable.GetString2(78114);
					string text = txtRngTo.Text;
					string sResult = PowerPointHelpers.FindMatchingEntry(text, ref _to2, Enum.GetName(typeof(eLanguage), eLang));
					this._txtResult.Text += sResult;
					this._txtResult.Text += StringTable.GetString2(55938);
					this._lstTo.Add(sResult);
				}
			}
		}

		/// <summary>
		/// Translates the whole source box as one string, so _lstTo ends with exactly one entry.
		/// sender and e are not read, which lets other methods call it with nulls.
		/// </summary>
		private void translateText(object sender, EventArgs e)
		{
			this._txtResult.Text = "";
			this._lstTo.Clear();
			string value = this._txtSource.Text;
			string _to2 = StringTable.GetString2(78114);
			// A quick target index i maps to eLanguage value i+1, as with _paTo.
			eLanguage eLang = (eLanguage)(this._paQuickTo.SelectedIndex + 1);
			string sResult = PowerPointHelpers.FindMatchingEntry(value, ref _to2, Enum.GetName(typeof(eLanguage), eLang));
			this._txtResult.Text += sResult;
			this._txtResult.Text += StringTable.GetString2(55938);
			this._lstTo.Add(sResult);
		}

		/// <summary>
		/// Changing either list triggers nothing here; the selected indexes are read when a
		/// translate button is clicked.
		/// </summary>
		private void _paTo_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void _paFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void lblProgressBack_Click(object sender, EventArgs e)
		{
			this.paTabControl1.SelectTabByIndex(0);
		}

		/// <summary>
		/// Shows tab 2 in its running state: the gauge is visible and the back link stays hidden
		/// until showFailed.
		/// </summary>
		private void showProgress()
		{
			this.paTabControl1.SelectTabByIndex(2);
			this.lblProgressBack.Visible = false;
			this.progressGauge.Visible = true;
			this.pbProgress.Image = ImageResources2.Image02();
		}

		/// <summary>
		/// Stays on tab 2 but shows the back link, so the user can return after an error.
		/// </summary>
		private void showFailed()
		{
			this.lblProgressBack.Visible = true;
			this.progressGauge.Visible = false;
			this.pbProgress.Image = ImageResources2.Image01();
		}

		/// <summary>
		/// Without Ctrl, the shapes of every slide are collected. With Ctrl, selected text is
		/// translated in place at once; otherwise selected child shapes or selected shapes are
		/// collected, plus all shapes on the selected slides. For a group, its GroupItems are
		/// collected instead of the group.
		/// </summary>
		private void translateShapes(string from, string targetLanguage)
		{
			// Exit stays disabled for the whole run and is re-enabled on each return path and in
			// the completion callback.
			this.ExitButton.Enabled = false;
			PowerPoint.Presentation presentation = PowerPointHelpers.GetActivePresentation();
			if (presentation == null)
			{
				this.ExitButton.Enabled = true;
				return;
			}
			// Keeps the requested source language, because from is passed by ref and each
			// FindMatchingEntry call can change it.
			string _from = from;
			bool ctrlPressed = PowerPointHelpers.IsControlPressed();
			List<Shape> txtSps = new List<Shape>();
			if (ctrlPressed)
			{
				if (PowerPointHelpers.HasSelectedText())
				{
					TextRange2 range = PowerPointHelpers.GetSelectedCharacters();
					Shape shape = PowerPointHelpers.GetSelectedShapeRange()[1];
					float width = 0f;
					float height = 0f;
					this.getOriginalSize(shape, ref width, ref height);
					int lineCount = ShapeArranger.GetInstance().CountLines(shape);
					string text = range.Text;
					string translated = PowerPointHelpers.FindMatchingEntry(text, ref from, targetLanguage);
					// Text is written only when the requested source is the fixed value from entry
					// 78114, or when the source passed back contains the requested one, ignoring
					// case.
					if (_from.Equals(StringTable.GetString2(78114)) || from.IndexOf(_from, StringComparison.OrdinalIgnoreCase) != -1)
					{
						range.Text = translated;
						ShapeArranger.GetInstance().AutoFitFontSize(shape, range, width, height, lineCount);
					}
					this.ExitButton.Enabled = true;
					return;
				}
				if (PowerPointHelpers.SelectionHasChildShapes())
				{
					PowerPoint.ShapeRange childShapes = PowerPointHelpers.GetSelectedLeafShapeRange();
					txtSps.AddRange(childShapes.Cast<Shape>().Where(s => ShapeArranger.GetInstance().HasEditableText(s)));
				}
				else if (PowerPointHelpers.HasSelectedShapes(null))
				{
					PowerPoint.ShapeRange selectedShapes = PowerPointHelpers.GetSelectedShapeRange();
					foreach (Shape shape in selectedShapes)
					{
						if (shape.Type == MsoShapeType.msoGroup)
						{
							txtSps.AddRange(shape.GroupItems.Cast<Shape>().Where(s => ShapeArranger.GetInstance().HasEditableText(s)));
						}
						else if (ShapeArranger.GetInstance().HasEditableText(shape))
						{
							txtSps.Add(shape);
						}
					}
				}
				// Runs even when shapes were already added, so the shapes of the selected slides
				// are appended as well.
				if (PowerPointHelpers.HasSelectedSlides(null))
				{
					PowerPoint.SlideRange slides = PowerPointHelpers.GetSelectedSlides();
					foreach (PowerPoint.Slide slide in slides)
					{
						foreach (Shape shape in slide.Shapes)
						{
							if (shape.Type == MsoShapeType.msoGroup)
							{
								foreach (Shape item in shape.GroupItems)
								{
									if (ShapeArranger.GetInstance().HasEditableText(item))
									{
										txtSps.Add(item);
									}
								}
								continue;
							}
							if (ShapeArranger.GetInstance().HasEditableText(shape))
							{
								txtSps.Add(shape);
							}
						}
					}
				}
			}
			else
			{
				foreach (PowerPoint.Slide slide in presentation.Slides)
				{
					foreach (Shape shape in slide.Shapes)
					{
						if (shape.Type == MsoShapeType.msoGroup)
						{
							foreach (Shape item in shape.GroupItems)
							{
								if (ShapeArranger.GetInstance().HasEditableText(item))
								{
									txtSps.Add(item);
								}
							}
							continue;
						}
						if (ShapeArranger.GetInstance().HasEditableText(shape))
						{
							txtSps.Add(shape);
						}
					}
				}
			}
			this.showProgress();
			bool bSuccess = false;
			// Runs off the UI thread; each text edit and each gauge update goes back through
			// Invoke. Empty ranges and ranges with no translation are skipped.
			MethodInvoker runTranslation = delegate
			{
				try
				{
					int processedCount = 0;
					int totalCount = txtSps.Count;
					foreach (Shape shape in txtSps)
					{
						float width = 0f;
						float height = 0f;
						this.getOriginalSize(shape, ref width, ref height);
						int lineCount = ShapeArranger.GetInstance().CountLines(shape);
						// Counted before the ranges are handled, so the gauge shows shapes
						// reached; for example, the 3rd of 12 shapes shows 100*3/12 = 25. With no
						// shapes the loop never runs, so a totalCount of 0 is never divided by.
						processedCount++;
						List<TextRange2> ranges = ShapeArranger.GetInstance().GetCharacterRanges2(shape);
						foreach (TextRange2 range in ranges)
						{
							string text = range.Text;
							if (string.IsNullOrEmpty(text))
							{
								continue;
							}
							// Reset for every range, because the previous call can have changed
							// it.
							from = _from;
							string translated = PowerPointHelpers.FindMatchingEntry(text, ref from, targetLanguage);
							if (string.IsNullOrEmpty(translated))
							{
								continue;
							}
							if (_from.Equals(StringTable.GetString2(78114)) || from.IndexOf(_from, StringComparison.OrdinalIgnoreCase) != -1)
							{
								this.Invoke(new MethodInvoker(delegate
								{
									range.Text = translated;
									ShapeArranger.GetInstance().AutoFitFontSize(shape, range, width, height, lineCount);
									this.progressGauge.Value = 100 * processedCount / totalCount;
								}));
							}
						}
					}
					// Set only when every shape was handled without an exception.
					bSuccess = true;
				}
				catch
				{
					// One exception stops the whole loop; earlier edits stay in place and tab 2
					// switches to its failed state.
					this.Invoke(new MethodInvoker(this.showFailed));
				}
			};
			// The callback runs after the delegate ends. EndInvoke completes the async call, then
			// the UI thread returns to tab 0 only on success, and resets the gauge and the Exit
			// button in every case.
			runTranslation.BeginInvoke(delegate(IAsyncResult ar)
			{
				((MethodInvoker)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
				this.Invoke(new MethodInvoker(delegate
				{
					if (bSuccess)
					{
						this.paTabControl1.SelectTabByIndex(0);
					}
					this.progressGauge.Value = 0;
					this.ExitButton.Enabled = true;
				}));
			}, StringTable.GetString2(81246));
		}

		/// <summary>
		/// Follows the PowerPoint selection only while the form is shown.
		/// </summary>
		private void TranslatorForm_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				// AnimationStore.CurrentAnimation is read on each change, so the handler is
				// attached to, and detached from, whichever application it returns at that moment.
				AnimationStore.CurrentAnimation.Application.WindowSelectionChange += this.OnSelectionChanged;
			}
			else
			{
				AnimationStore.CurrentAnimation.Application.WindowSelectionChange -= this.OnSelectionChanged;
			}
		}
	}
}
