using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using AnimationModels;
using AnimationTools2;
using App.Common;
using App.Layout;
using ControlRegistry;
using Labels;
using ShapeNameTranslation;
using PowerPointTools2;
using Resources3;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using Font = System.Drawing.Font;

namespace SyvoMexUi
{
	/// <summary>
	/// Lets the user pick one animation effect (entrance, emphasis, exit or motion path) and adds
	/// it to every target shape in the main sequence of the target slide.
	/// </summary>
	internal class AnimationPanelForm : TitleBarForm
	{
		private ShapeRange targetShapes;

		private Slide targetSlide;

		/// <summary>
		/// When on, the chosen effect is added to the slide at once, so it shows in the animation
		/// list before OK; closing without OK removes it again.
		/// </summary>
		private bool previewEnabled = true;

		private List<Effect> previewEffects = new List<Effect>();

		private IContainer components;

		private DesignPanel contentPanel;

		private DefaultLabel classLabel;

		private Controls.FlatComboBox classCombo;

		private DefaultLabel effectLabel;

		private ListBoxControls.ColoredListBox effectList;

		private PaStyleButton okButton;

		public AnimationPanelForm(ShapeRange shapes, Slide slide)
		{
			InitializeComponent();
			SetTarget(shapes, slide);

			classCombo.Items.Add(new ValueItem(EffectTypeClassType.anim_Enter, "Entrance", null));
			classCombo.Items.Add(new ValueItem(EffectTypeClassType.anim_Emphasize, "Emphasis", null));
			classCombo.Items.Add(new ValueItem(EffectTypeClassType.anim_Exit, "Exit", null));
			classCombo.Items.Add(new ValueItem(EffectTypeClassType.anim_Path, "Motion path", null));
			// Selecting the first class fills the effect list through OnClassChanged.
			classCombo.SelectedIndex = 0;

			ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.NAVIGATIONDRAW_WHITEBOARD);
		}

		/// <summary>
		/// Points the panel at other shapes and slide. An effect added for preview on the old
		/// target is removed first.
		/// </summary>
		public void SetTarget(ShapeRange shapes, Slide slide)
		{
			RemovePreviewEffects();
			targetShapes = shapes;
			targetSlide = slide;
		}

		public void SetPreviewEnabled(bool enabled)
		{
			if (!enabled)
			{
				RemovePreviewEffects();
			}
			previewEnabled = enabled;
		}

		private void OnClassChanged(object sender, EventArgs e)
		{
			RemovePreviewEffects();
			effectList.Items.Clear();
			ValueItem classItem = classCombo.SelectedItem as ValueItem;
			if (classItem == null)
			{
				return;
			}
			EffectTypeClassType effectClass = (EffectTypeClassType)classItem.ObjValue;
			bool isExit = effectClass == EffectTypeClassType.anim_Exit;

			List<MsoAnimEffect> classEffects = new List<MsoAnimEffect>();
			AnimationHelper.GetEffectListForClass(effectClass, ref classEffects);
			foreach (MsoAnimEffect item in classEffects)
			{
				// Same name lookup as the effect menus of the animation editor.
				string name = Translator.GetInstance().LookupTranslation(StringTable.GetString2(69226), item.ToString() + (isExit ? StringTable.GetString2(178730) : ""), true);
				effectList.Items.Add(new ValueItem(item, name, null));
			}
			if (effectList.Items.Count > 0)
			{
				effectList.SelectedIndex = 0;
			}
			effectList.Refresh();
		}

		private void OnEffectChanged(object sender, EventArgs e)
		{
			// Filling the list before the panel is shown selects its first row; that is not a
			// choice of the user, so nothing is added for it.
			if (!previewEnabled || !Visible)
			{
				return;
			}
			RemovePreviewEffects();
			PowerPointHelpers.StartUndoEntry();
			previewEffects = AddSelectedEffect();
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			if (effectList.SelectedItem == null || targetShapes == null || targetSlide == null)
			{
				return;
			}
			// The preview effects are exactly what the list selection asks for, so they are kept;
			// without preview the effect is added now.
			if (previewEffects.Count == 0)
			{
				PowerPointHelpers.StartUndoEntry();
				AddSelectedEffect();
			}
			previewEffects.Clear();

			ValueItem classItem = classCombo.SelectedItem as ValueItem;
			MsoAnimEffect effectId = (MsoAnimEffect)(effectList.SelectedItem as ValueItem).ObjValue;
			bool isExit = classItem != null && (EffectTypeClassType)classItem.ObjValue == EffectTypeClassType.anim_Exit;
			AnimationHelper.IncrementEffectUsage(AnimationHelper.ClassifyEffectId(effectId, isExit), effectId);

			DialogResult = DialogResult.OK;
			if (!Modal)
			{
				buttonExit_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Adds the selected effect to each target shape, on click, at the end of the slide's main
		/// sequence. AddEffect always makes an entrance effect, so an exit is made by setting Exit.
		/// </summary>
		private List<Effect> AddSelectedEffect()
		{
			List<Effect> added = new List<Effect>();
			ValueItem effectItem = effectList.SelectedItem as ValueItem;
			ValueItem classItem = classCombo.SelectedItem as ValueItem;
			if (effectItem == null || classItem == null || targetShapes == null || targetSlide == null)
			{
				return added;
			}
			MsoAnimEffect effectId = (MsoAnimEffect)effectItem.ObjValue;
			bool isExit = (EffectTypeClassType)classItem.ObjValue == EffectTypeClassType.anim_Exit;
			Sequence sequence = targetSlide.TimeLine.MainSequence;
			foreach (Shape shape in targetShapes)
			{
				Effect effect = sequence.AddEffect(shape, effectId, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
				if (isExit)
				{
					effect.Exit = MsoTriState.msoTrue;
				}
				added.Add(effect);
			}
			return added;
		}

		private void RemovePreviewEffects()
		{
			foreach (Effect effect in previewEffects)
			{
				// An effect the user already deleted from the slide throws here; it is skipped.
				try
				{
					effect.Delete();
				}
				catch
				{
				}
			}
			previewEffects.Clear();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Without OK any preview effect is taken back. The cache entry is dropped so the next
			// request builds a panel for the selection of that moment.
			RemovePreviewEffects();
			if (ReferenceEquals(ControlCache.GetInstance().GetControl(ControlCache.ControlKey2.NAVIGATIONDRAW_WHITEBOARD), this))
			{
				ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.NAVIGATIONDRAW_WHITEBOARD);
			}
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			contentPanel = new DesignPanel();
			classLabel = new DefaultLabel();
			classCombo = new Controls.FlatComboBox();
			effectLabel = new DefaultLabel();
			effectList = new ListBoxControls.ColoredListBox();
			okButton = new PaStyleButton();
			contentPanel.SuspendLayout();
			SuspendLayout();
			classLabel.Font = new Font(StringTable.GetString2(56636), 9F);
			classLabel.ForeColor = Color.Black;
			classLabel.Location = new Point(12, 12);
			classLabel.Name = "classLabel";
			classLabel.Size = new Size(83, 17);
			classLabel.TabIndex = 0;
			classLabel.Text = "Type";
			classCombo.BackColor = Color.White;
			classCombo.DrawMode = DrawMode.OwnerDrawVariable;
			classCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			classCombo.FlatStyle = FlatStyle.Flat;
			classCombo.Font = new Font(StringTable.GetString2(56636), 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
			classCombo.ForeColor = Color.Black;
			classCombo.FormattingEnabled = true;
			classCombo.Location = new Point(100, 10);
			classCombo.MaxDropDownItems = 100;
			classCombo.Name = "classCombo";
			classCombo.Size = new Size(170, 21);
			classCombo.TabIndex = 1;
			classCombo.SelectedIndexChanged += OnClassChanged;
			effectLabel.Font = new Font(StringTable.GetString2(56636), 9F);
			effectLabel.ForeColor = Color.Black;
			effectLabel.Location = new Point(12, 42);
			effectLabel.Name = "effectLabel";
			effectLabel.Size = new Size(83, 17);
			effectLabel.TabIndex = 2;
			effectLabel.Text = "Effect";
			effectList.BorderColor = Color.FromArgb(108, 108, 108);
			effectList.BorderStyle = BorderStyle.FixedSingle;
			effectList.DrawMode = DrawMode.OwnerDrawFixed;
			effectList.FormattingEnabled = true;
			effectList.IntegralHeight = false;
			effectList.ItemBackColor = Color.White;
			effectList.ItemHeight = 18;
			effectList.SelectedBackColor = Color.FromArgb(235, 176, 167);
			effectList.Location = new Point(12, 62);
			effectList.Name = "effectList";
			effectList.SelectionMode = SelectionMode.One;
			effectList.SelectedBorderColor = Color.White;
			effectList.Size = new Size(258, 200);
			effectList.TabIndex = 3;
			effectList.ItemTextColor = Color.FromArgb(123, 123, 123);
			effectList.SelectedTextColor = Color.FromArgb(66, 66, 66);
			effectList.SelectedIndexChanged += OnEffectChanged;
			effectList.DoubleClick += OnOkClick;
			contentPanel.DrawBottomLine = true;
			contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
			contentPanel.DrawLeftLine = true;
			contentPanel.DrawRightLine = true;
			contentPanel.DrawTopLine = true;
			contentPanel.ShowBorder = false;
			contentPanel.BorderWidth = 2;
			contentPanel.Controls.Add(classLabel);
			contentPanel.Controls.Add(classCombo);
			contentPanel.Controls.Add(effectLabel);
			contentPanel.Controls.Add(effectList);
			contentPanel.Location = new Point(8, 31);
			contentPanel.Name = "contentPanel";
			contentPanel.BottomBorderOffset = 0;
			contentPanel.RightBorderOffset = 0;
			contentPanel.Size = new Size(284, 274);
			contentPanel.TabIndex = 4;
			okButton.Location = new Point(209, 312);
			okButton.Name = "okButton";
			okButton.Size = new Size(83, 29);
			okButton.TabIndex = 5;
			okButton.Text = "OK";
			okButton.Click += OnOkClick;
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(300, 352);
			Controls.Add(okButton);
			Controls.Add(contentPanel);
			Location = new Point(0, 0);
			Name = "AnimationPanelForm";
			Text = "Add animation";
			Controls.SetChildIndex(contentPanel, 0);
			Controls.SetChildIndex(okButton, 0);
			contentPanel.ResumeLayout(false);
			contentPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
