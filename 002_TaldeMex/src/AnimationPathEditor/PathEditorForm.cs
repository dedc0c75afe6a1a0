/*
 * A WinForms dialog that lists the motion-path animations collected from the current presentation
 * and lets the user inspect and edit the selected one as a preview, a raw path string and a
 * two-column table of path commands with their coordinates. Every reload route ends in
 * ReloadOnVisible, which clears all views, refills motionPaths and rebuilds the list. Selecting a
 * list entry loads the preview, text box and table. The table's Tag holds the MotionPathEditor
 * being shown and each row's Tag holds its StrokeRecorder, and the edit handlers read both back.
 * Edits come from the path text box, cell edits, applying the whole table, trimming or
 * normalizing, and each one writes through the editor before the views are redrawn.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using AnimationModels;
using Annotations;
using App.Animation.Shared;
using App.Common;
using ControlRegistry;
using Dialogs3;
using Labels;
using ListBoxControls;
using ShapeNameTranslation;
using MotionPathEditing;
using SyvoMex;
using Resources3;
using Sketching;
using SlideAnimationAlignment;

namespace AnimationPathEditor
{
	internal partial class PathEditorForm : TitleBarForm
	{
		/// <summary>
		/// Refilled on every reload by CollectAllMotionBehaviors. FillShapesList adds list entries
		/// in this list's index order, and EditingStopped uses IndexOf on it to check that the
		/// edited editor is still listed.
		/// </summary>
		private List<MotionPathEditor> motionPaths = new List<MotionPathEditor>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PathEditorForm()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because the column widths are computed from
			// tableAnimation's width.
			InitializeTableColumns();
			
			this.HelpToolTip.SetToolTip(this.buttonMoveForward, StringTable.GetString2(380826));
			this.HelpToolTip.SetToolTip(this.buttonMoveDown, StringTable.GetString2(380842));
			this.HelpToolTip.SetToolTip(this.buttonDeleteAnimation, StringTable.GetString2(380826));
			this.HelpToolTip.SetToolTip(this.buttonCreateAnimation, StringTable.GetString2(380842));
			// Registered under DesUIForm; the finalizer removes the same key.
			ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.DesUIForm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~PathEditorForm()
		{
			// Runs only when the object is finalized, not when the form is hidden, so the
			// registration outlives HideWindow.
			ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.DesUIForm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonExit_Click(object a, EventArgs b)
		{
			// The form is only hidden, not disposed, and focus then returns to the presentation's
			// application window.
			this.HideWindow();
			this.RaiseTerminated();
			AnimationStore.CurrentAnimation.Application.Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeTableColumns()
		{
			// Width example: with a table 300 wide, the first column gets (int)99.0 + 9 = 108 and
			// the second gets (int)(198 - 18) = 180.
			PocketTable.Models.ImageColumn idxCol = new PocketTable.Models.ImageColumn(StringTable.GetString2(183222), (int)(0.33 * this.tableAnimation.Width) + 9);
			// The image column also draws its text, so each row shows both an icon and the command
			// name.
			idxCol.DrawText = true;
			PocketTable.Models.TextColumn pathCol = new PocketTable.Models.TextColumn(StringTable.GetString2(183234), (int)(0.66 * this.tableAnimation.Width - 18));
			// Only the coordinates column can be edited; tableAnimation_EditingStopped parses what
			// the user types.
			pathCol.Editable = true;
			
			this.tableAnimation.ColumnModel = new PocketTable.Models.ColumnModel(new PocketTable.Models.Column[] { idxCol, pathCol });
			// Starts empty; FillPathTable adds the rows.
			this.tableAnimation.TableModel = new PocketTable.Models.TableModel(new PocketTable.Models.Row[]{});
			this.tableAnimation.TableModel.RowHeight = 25;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillPathTable(MotionPathEditor motionPath)
		{
			// BeginUpdate and EndUpdate batch the row changes into a single redraw.
			tableAnimation.BeginUpdate();
			tableAnimation.TableModel.Rows.Clear();
			// The handlers below cast this Tag back to the editor of the path on display.
			tableAnimation.Tag = motionPath;
			
			foreach (StrokeRecorder element in motionPath.GetElements())
			{
				// The array is indexed by (int)element.Style, so its order must follow the
				// declared order of PathCommand.
				var commandKeys = new string[]{StringTable.GetString2(183246), StringTable.GetString2(89294), StringTable.GetString2(183270), StringTable.GetString2(183286), StringTable.GetString2(183306)};
				var commandText = "";
				// A None element gets an empty command name, but it still gets a row.
				if (element.Style != MotionPathEditor.PathCommand.None)
				{
					commandText = Translator.GetInstance().LookupTranslation(StringTable.GetString2(183328), commandKeys[(int)element.Style], true);
				}
				
				var commandCell = new PocketTable.Models.Cell(commandText);
				commandCell.ImageSizeMode = PocketTable.Models.ImageSizeMode.SizedToFit;
				var pointsCell = new PocketTable.Models.Cell();
				
				// Close and End carry no coordinates. Their points cell is disabled and left
				// empty, and its Tag is not set.
				if (element.Style == MotionPathEditor.PathCommand.Close || element.Style == MotionPathEditor.PathCommand.End)
				{
					pointsCell.Enabled = false;
					commandCell.Image = App.Images.ImageResources2.GetBitmap42();
				}
				else
				{
					switch (element.Style)
					{
					case MotionPathEditor.PathCommand.MoveTo:
						commandCell.Image = App.Images.ImageResources2.GetBitmap42();
						break;
					case MotionPathEditor.PathCommand.LineTo:
						commandCell.Image = App.Images.ImageResources2.GetBitmap55();
						break;
					case MotionPathEditor.PathCommand.Curve:
						commandCell.Image = App.Images.ImageResources2.GetBitmap34();
						break;
					}
					
					PointF[] ps = element.Points.ToArray();
					// Folds all points into one string through AppendPoint, starting from an empty
					// string.
					pointsCell.Text = ps.Aggregate<PointF, string>("", AppendPoint);
					pointsCell.Tag = element.Style;
				}
				
				var row = new PocketTable.Models.Row(new PocketTable.Models.Cell[] { commandCell, pointsCell });
				// buttonApplyTable_Click, tableAnimation_SelectionChanged and
				// tableAnimation_EditingStopped read the element back from this Tag.
				row.Tag = element;
				tableAnimation.TableModel.Rows.Add(row);
			}
			
			tableAnimation.EndUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillShapesList()
		{
			this.shapesList.Items.Clear();
			for (int i = 0; i < motionPaths.Count(); i++)
			{
				// Each entry carries the editor itself as its value, its details as display text,
				// and a tooltip combining details and description.
				var item = new ColoredListBox.TooltipItem(null, string.Format(StringTable.GetString2(380244), motionPaths[i].GetDetails(), motionPaths[i].GetDescription()));
				this.shapesList.Items.Add(new ValueItem(motionPaths[i], motionPaths[i].GetDetails(), item));
			}
			this.shapesList.DisplayMember = StringTable.GetString2(141900);
			this.shapesList.ValueMember = StringTable.GetString2(141918);
			if (shapesList.Items.Count > 0)
			{
				// Picks the first entry so that the detail views get filled through the selection
				// handler.
				this.shapesList.SelectedIndex = 0;
			}
			this.shapesList.Refresh();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadOnVisible(object a, EventArgs b)
		{
			// Does nothing while hidden. The views are cleared before collecting so that nothing
			// from the previous set stays on screen.
			if ( Visible )
			{
				this.motionPaths.Clear();
				this.tableAnimation.TableModel.Rows.Clear();
				this.curvePreviewBox.ClearPath();
				this.richTextPath.Text = "";
				// motionPaths is passed by ref, so the collector receives the field itself and can
				// refill it or replace it.
				EffectAligner.GetInstance().CollectAllMotionBehaviors(ref motionPaths);
				FillShapesList();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void shapesList_SelectedIndexChanged(object a, EventArgs b)
		{
			if (this.shapesList.SelectedItems.Count > 0)
			{
				var item = shapesList.SelectedItems[0] as ValueItem;
				// Entries whose value is not a MotionPathEditor leave the detail views unchanged.
				if (item.ObjValue is MotionPathEditor)
				{
					var sd = (MotionPathEditor)item.ObjValue;
					this.curvePreviewBox.LoadPath(sd);
					this.richTextPath.Text = sd.GetPathData();
					FillPathTable(sd);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonExportImage_Click(object a, EventArgs b)
		{
			curvePreviewBox.ExportImageWithDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonApplyTable_Click(object a, EventArgs b)
		{
			// Rebuilds a full path string from the table's text, row by row, and checks each row
			// before anything is written to the animation.
			var arr = this.tableAnimation.TableModel.Rows;
			if(arr.Count > 0)
			{
				var path = "";
				foreach(PocketTable.Models.Row row in arr)
				{
					var cell = row.Cells[1];
					var type = ((StrokeRecorder)row.Tag).Style;
					
					if(type == MotionPathEditor.PathCommand.Close)
					{
						path += StringTable.GetString2(69116);
						continue;
					}
					
					if(type == MotionPathEditor.PathCommand.End)
					{
						path += StringTable.GetString2(69124);
						continue;
					}
					
					// Token counts include one last token that the loop below skips (ps.Length -
					// 1). A MoveTo or LineTo row must therefore split into exactly 3 tokens and a
					// Curve row into 7.
					var ps = cell.Text.Split(' ');
					var s = "";
					if(type == MotionPathEditor.PathCommand.MoveTo)
					{
						s += StringTable.GetString2(56878);
						if(ps.Length != 3)
						{
							// On a wrong count the message names the row's index, and the whole
							// apply is abandoned with nothing written.
							MessageDisplay.Show2(string.Format(StringTable.GetString2(380854),arr.IndexOf(row).ToString()),this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
							return;
						}
					}
					else if(type == MotionPathEditor.PathCommand.LineTo)
					{
						s += StringTable.GetString2(69100);
						if(ps.Length != 3)
						{
							MessageDisplay.Show2(string.Format(StringTable.GetString2(380854),arr.IndexOf(row).ToString()),this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
							return;
						}
					}
					else if(type == MotionPathEditor.PathCommand.Curve)
					{
						s += StringTable.GetString2(69108);
						if(ps.Length != 7)
						{
							MessageDisplay.Show2(string.Format(StringTable.GetString2(380854),arr.IndexOf(row).ToString()),this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
							return;
						}
					}
					
					// Each token except the last is converted with Convert.ToSingle, which follows
					// the current culture. The separator is appended after every number, and one
					// bad token aborts the whole apply.
					for(int i = 0;i < ps.Length - 1;i++)
					{
						try
						{
							s += Convert.ToSingle(ps[i]) + StringTable.GetString2(55938);
						}
						catch
						{
							MessageDisplay.Show2(string.Format(StringTable.GetString2(380854),arr.IndexOf(row).ToString()),this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
							return;
						}
					}
					path += s;
				}
				var ShapeActive = (MotionPathEditor)this.tableAnimation.Tag;
				// An unchanged path string means the table was not edited, so the method returns
				// without a message or a write.
				if(path == ShapeActive.GetPathData())
				{
					return;
				}
				
				// Shows the new path string before it is written.
				MessageDisplay.Show2(string.Format(StringTable.GetString2(380878), path), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
				
				var effect = ShapeActive.GetEffect();
				foreach(AnimationBehavior behavior in effect.Behaviors)
				{
					// The path is written to every motion behavior of the effect, and the editor
					// is refreshed after each write.
					if(behavior.Type == MsoAnimType.msoAnimTypeMotion)
					{
						behavior.MotionEffect.Path = path;
						ShapeActive.Refresh();
					}
				}
				
				// The selected list entry is replaced by a new LabeledItem that carries the same
				// editor, so its text and tooltip reflect the new path.
				var item = new LabeledItem(ShapeActive.GetDetails(), string.Format(StringTable.GetString2(380244), ShapeActive.GetDetails(), ShapeActive.GetDescription()));
				item.SetPayload(ShapeActive);
				shapesList.SelectedItems[0] = item;
				shapesList.Refresh();
				
				curvePreviewBox.LoadPath(ShapeActive);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReloadElements()
		{
			// Passing this with empty args reuses the reload logic, including its Visible check.
			ReloadOnVisible(this, EventArgs.Empty);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void afterActivated(object a, EventArgs B)
		{
			// Reactivating the form reloads everything, so any selection in the list or table is
			// reset to the first entry.
			ReloadOnVisible(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void buttonRefresh_Click(object a, EventArgs b)
		{
			ReloadOnVisible(this, EventArgs.Empty);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonTrimPath_Click(object a, EventArgs b)
		{
			// Trimming needs a selected table row. Its index is passed to GetTrailingPath, and
			// without a selection a separate message is shown.
			if(this.tableAnimation.SelectedItems.Length > 0)
			{
				var index = this.tableAnimation.SelectedItems[0].Index;
				var shape = this.tableAnimation.Tag as MotionPathEditor;
				if(shape != null)
				{
					var ppath = "";
					// The path is replaced only when both GetTrailingPath and SetPath return S_OK;
					// any other result shows the failure message and leaves the path unchanged.
					if (shape.GetTrailingPath(index, ref ppath) == HRESULT.S_OK && shape.SetPath(ppath) == HRESULT.S_OK)
					{
						// The list index is saved before the views are redrawn and set again
						// afterwards, so the same entry stays selected.
						var idx = this.shapesList.SelectedIndex;
						this.shapesList.Refresh();
						this.curvePreviewBox.LoadPath(shape);
						FillPathTable(shape);
						this.shapesList.SelectedIndex = idx;
					}
					else
					{
						MessageDisplay.Show2(StringTable.GetString2(380900), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
					}
				}
			}
			else
			{
				MessageDisplay.Show2(StringTable.GetString2(380918), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.yes, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonNormalizePath_Click(object a, EventArgs b)
		{
			// Needs both a selected list entry and an editor in the table's Tag. A failed SetPath
			// is ignored without any message.
			if (this.shapesList.SelectedItems.Count > 0 &&
				this.tableAnimation.Tag is MotionPathEditor)
			{
				var shape = (MotionPathEditor)tableAnimation.Tag;
				if (shape.SetPath(shape.NormalizePath()) == HRESULT.S_OK)
				{
					var idx = this.shapesList.SelectedIndex;
					this.shapesList.Refresh();
					this.curvePreviewBox.LoadPath(shape);
					FillPathTable(shape);
					this.shapesList.SelectedIndex = idx;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void richTextPath_Leave(object a, EventArgs b)
		{
			// A null Tag casts to null and is caught by the check below. Text that fails
			// ValidatePath stays in the box as typed, with no message.
			var shape = (MotionPathEditor)tableAnimation.Tag;
			if(shape != null && MotionPathEditor.ValidatePath(richTextPath.Text) == HRESULT.S_OK && shape.SetPath(richTextPath.Text) == HRESULT.S_OK)
			{
				var idx = this.shapesList.SelectedIndex;
				this.shapesList.Refresh();
				this.curvePreviewBox.LoadPath(shape);
				FillPathTable(shape);
				this.shapesList.SelectedIndex = idx;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void richTextPath_KeyUp(object a, KeyEventArgs b)
		{
			// Pressing Enter applies the text the same way as leaving the box.
			if (b.KeyCode == Keys.Return)
			{
				var shape = (MotionPathEditor)tableAnimation.Tag;
				if (shape != null && MotionPathEditor.ValidatePath(richTextPath.Text) == HRESULT.S_OK && shape.SetPath(richTextPath.Text) == HRESULT.S_OK)
				{
					var idx = this.shapesList.SelectedIndex;
					this.shapesList.Refresh();
					this.curvePreviewBox.LoadPath(shape);
					FillPathTable(shape);
					this.shapesList.SelectedIndex = idx;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tableAnimation_SelectionChanged(object a, PocketTable.Events.SelectionEventArgs b)
		{
			try
			{
				// Rows leaving the selection get IsComplete cleared. Newly selected rows get it
				// set only if they have at least one point, so Close and End rows stay unflagged.
				if(b.OldSelectedIndicies.Length > 0)
				{
					foreach(int idx in b.OldSelectedIndicies)
					{
						var row = this.tableAnimation.TableModel.Rows[idx].Tag as StrokeRecorder;
						if(row != null)
						{
							row.IsComplete = false;
						}
					}
				}
				
				if(b.NewSelectedIndicies.Length > 0)
				{
					foreach(int idx in b.NewSelectedIndicies)
					{
						var row = this.tableAnimation.TableModel.Rows[idx].Tag as StrokeRecorder;
						if(row != null && row.Points != null && row.Points.Count > 0)
						{
							row.IsComplete = true;
						}
					}
					
					var shape = tableAnimation.Tag as MotionPathEditor;
					// The preview is reloaded only when some row is newly selected. Any exception
					// in this handler is swallowed.
					if(shape != null)
					{
						this.curvePreviewBox.LoadPath(shape);
					}
				}
			}
			catch{}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tableAnimation_EditingStopped(object a, PocketTable.Events.CellEditEventArgs b)
		{
			try
			{
				// Takes the edited text straight from the text editor. The cell itself is
				// rewritten only on the fallback path below.
				var row = this.tableAnimation.TableModel.Rows[b.Row].Tag as StrokeRecorder;
				if(row != null && row.Points != null)
				{
					var text = ((PocketTable.Editors.TextCellEditor)b.Editor).TextBox.Text;
					List<float> lisFloat = new List<float>();
					if(TryParseNumbers(text, ref lisFloat))
					{
						// Needs at least two numbers per point, and any extra numbers are ignored.
						// Example: two points and the text 1 2 3 4 give (1,2) and (3,4).
						if(lisFloat.Count >= 2 * row.Points.Count) //数字不少于坐标数
						{
							bool edit = false;
							var idx = 0;
							foreach(var pF in row.Points)
							{
								// Values within 0.000001 of the current ones count as unchanged.
								// If no value differs, the method returns without rebuilding
								// anything.
								if(Math.Abs(pF.X - lisFloat[idx++]) > 0.000001)
								{
									edit = true;
									break;
								}
								if(Math.Abs(pF.Y - lisFloat[idx++]) > 0.000001)
								{
									edit = true;
									break;
								}
							}
							
							if(edit)
							{
								idx = 0;
								for(int i = 0;i < row.Points.Count;i++)
								{
									// C# evaluates arguments left to right, so the first number of
									// each pair becomes X and the second becomes Y.
									row.Points[i] = new PointF(lisFloat[idx++],lisFloat[idx++]);
								}
								
								var shape = tableAnimation.Tag as MotionPathEditor;
								if(shape != null)
								{
									// Regenerates the path string from the edited elements, and
									// the text box is then refreshed from the result.
									shape.BuildPathString(true);
									richTextPath.Text = shape.GetPathData();
									var idx0 = motionPaths.IndexOf(shape);
									// The list entry's text and tooltip are updated only while the
									// editor is still in motionPaths.
									if(idx0 != -1)
									{
										var item = this.shapesList.SelectedItems[0] as ValueItem;
										if(item != null)
										{
											item.StrText = shape.GetDetails();
											item.SetTag(new ColoredListBox.TooltipItem(null, string.Format(StringTable.GetString2(380244),shape.GetDetails(), shape.GetDescription())));
										}
									}
									
									this.curvePreviewBox.LoadPath(shape);
									
									richTextPath.Text = shape.GetPathData();
									FillPathTable(shape);
									
									this.curvePreviewBox.LoadPath(shape);
								}
							}
							return;
						}
					}
					
					// Reached when parsing fails or there are too few numbers. The cell is
					// refilled from the unchanged points, each value followed by the separator.
					b.Cell.Text = "";
					foreach (var pF in row.Points)
					{
						b.Cell.Text += pF.X.ToString() + StringTable.GetString2(55938) + pF.Y + StringTable.GetString2(55938);
					}
				}
			}
			catch{}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryParseNumbers(string a, ref List<float> b)
		{
			// Splits on single spaces and skips empty tokens and separator tokens. The first other
			// token that float.TryParse (current culture) rejects returns false, but b may already
			// hold numbers from earlier tokens. Empty input returns true with nothing added.
			var splF = a.Split(' ');
			foreach(var s in splF)
			{
				if(s != StringTable.GetString2(55938) && s != "")
				{
					float dF = 0;
					if(float.TryParse(s, out dF))
					{
						b.Add(dF);
						continue;
					}
					return false;
				}
			}
			return true;
		}
		
		//自定义控件，补充悬停变色的设定
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void label_MouseHover(object a, EventArgs b)
		{
			// Hover colour for DefaultLabel senders; any other sender is ignored.
			var sd = a as DefaultLabel;
			if(sd != null)
			{
				sd.ForeColor = Color.FromArgb(235, 94, 71);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void label_MouseLeave(object a, EventArgs b)
		{
			var sd = a as DefaultLabel;
			if(sd != null)
			{
				// Restores the label's normal text colour when the mouse leaves.
				sd.ForeColor = Color.FromArgb(66, 66, 66);
			}
		}
	}
}
