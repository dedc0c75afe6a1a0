using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AnimationCopyTool;
using App.Common;
using Microsoft.Win32;
using RegistryAccess;
using Resources3;

namespace App.PasteEffects
{
	/// <summary>
	/// Options of the animation copy and paste tool: which effects are copied (all, or only the
	/// checked effect classes), the paste order, where pasted effects go in the timeline, and the
	/// two paste switches. OK hands the choice to AnimationCopier and stores it under the same
	/// registry values AnimationCopier reads at start.
	/// </summary>
	internal class PasteEffectsForm : TitleBarForm
	{
		private IContainer components;
		private RadioButton copyAllRadio;
		private RadioButton copyFilteredRadio;
		private CheckBox enterCheck;
		private CheckBox exitCheck;
		private CheckBox emphasizeCheck;
		private CheckBox pathCheck;
		private CheckBox customCheck;
		private GroupBox orderGroup;
		private RadioButton byShapeRadio;
		private RadioButton byEffectRadio;
		private GroupBox insertGroup;
		private RadioButton atBeginningRadio;
		private RadioButton atEndRadio;
		private CheckBox overwriteCheck;
		private CheckBox loopCheck;
		private Button okButton;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasteEffectsForm()
		{
			InitializeComponent();
			AnimationCopier copier = AnimationCopier.GetInstance();
			copyFilteredRadio.Checked = copier.Config_CopyType == CopyType.FilterByEffectType;
			copyAllRadio.Checked = !copyFilteredRadio.Checked;
			int mask = copier.Config_CopyEffectType;
			enterCheck.Checked = (mask & (int)SyvoMex.EffectTypeClassType.anim_Enter) != 0;
			exitCheck.Checked = (mask & (int)SyvoMex.EffectTypeClassType.anim_Exit) != 0;
			emphasizeCheck.Checked = (mask & (int)SyvoMex.EffectTypeClassType.anim_Emphasize) != 0;
			pathCheck.Checked = (mask & (int)SyvoMex.EffectTypeClassType.anim_Path) != 0;
			customCheck.Checked = (mask & (int)SyvoMex.EffectTypeClassType.anim_Custom) != 0;
			byShapeRadio.Checked = copier.Config_PasteOrderType == PasteOrder.ByShape;
			byEffectRadio.Checked = !byShapeRadio.Checked;
			atBeginningRadio.Checked = copier.Config_PasteInsertType == PasteInsert.AtBeginning;
			atEndRadio.Checked = !atBeginningRadio.Checked;
			overwriteCheck.Checked = copier.Config_OverOroghnalAnim;
			loopCheck.Checked = copier.Config_LoopPasteAimation;
			UpdateFilterEnabled(null, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFilterEnabled(object sender, EventArgs e)
		{
			enterCheck.Enabled = exitCheck.Enabled = emphasizeCheck.Enabled = pathCheck.Enabled = customCheck.Enabled = copyFilteredRadio.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OkButton_Click(object sender, EventArgs e)
		{
			AnimationCopier copier = AnimationCopier.GetInstance();
			int mask = 0;
			if (enterCheck.Checked)
			{
				mask |= (int)SyvoMex.EffectTypeClassType.anim_Enter;
			}
			if (exitCheck.Checked)
			{
				mask |= (int)SyvoMex.EffectTypeClassType.anim_Exit;
			}
			if (emphasizeCheck.Checked)
			{
				mask |= (int)SyvoMex.EffectTypeClassType.anim_Emphasize;
			}
			if (pathCheck.Checked)
			{
				mask |= (int)SyvoMex.EffectTypeClassType.anim_Path;
			}
			if (customCheck.Checked)
			{
				mask |= (int)SyvoMex.EffectTypeClassType.anim_Custom;
			}
			copier.Config_CopyType = copyFilteredRadio.Checked ? CopyType.FilterByEffectType : (CopyType)0;
			copier.Config_CopyEffectType = mask;
			copier.Config_PasteOrderType = byShapeRadio.Checked ? PasteOrder.ByShape : PasteOrder.ByEffect;
			copier.Config_PasteInsertType = atBeginningRadio.Checked ? PasteInsert.AtBeginning : PasteInsert.AtEnd;
			copier.Config_OverOroghnalAnim = overwriteCheck.Checked;
			copier.Config_LoopPasteAimation = loopCheck.Checked;
			// Written in the form AnimationCopier reads back: enums as their numbers, flags as
			// True/False, all as strings.
			RegistryHelper registry = RegistryHelper.GetInstance();
			RegistryKey root = Registry.CurrentUser;
			string keyPath = StringTable.GetString2(96032);
			if (!registry.KeyExists(root, keyPath))
			{
				registry.CreateKey(root, keyPath);
			}
			registry.SetValue(root, keyPath, StringTable.GetString2(96158), ((int)copier.Config_CopyType).ToString(), RegistryValueKind.String);
			registry.SetValue(root, keyPath, StringTable.GetString2(96192), copier.Config_CopyEffectType.ToString(), RegistryValueKind.String);
			registry.SetValue(root, keyPath, StringTable.GetString2(96238), ((int)copier.Config_PasteOrderType).ToString(), RegistryValueKind.String);
			registry.SetValue(root, keyPath, StringTable.GetString2(96284), ((int)copier.Config_PasteInsertType).ToString(), RegistryValueKind.String);
			registry.SetValue(root, keyPath, StringTable.GetString2(96332), copier.Config_OverOroghnalAnim.ToString(), RegistryValueKind.String);
			registry.SetValue(root, keyPath, StringTable.GetString2(96382), copier.Config_LoopPasteAimation.ToString(), RegistryValueKind.String);
			base.DialogResult = DialogResult.OK;
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static CheckBox NewCheck(string text, int x, int y)
		{
			CheckBox check = new CheckBox();
			check.AutoSize = true;
			check.Location = new Point(x, y);
			check.Text = text;
			return check;
		}

		private static RadioButton NewRadio(string text, int x, int y)
		{
			RadioButton radio = new RadioButton();
			radio.AutoSize = true;
			radio.Location = new Point(x, y);
			radio.Text = text;
			return radio;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
			SuspendLayout();
			Font font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.copyAllRadio = NewRadio("复制全部动画", 20, 45);
			this.copyFilteredRadio = NewRadio("只复制以下类型的动画：", 20, 70);
			this.copyFilteredRadio.CheckedChanged += UpdateFilterEnabled;
			this.enterCheck = NewCheck("进入", 40, 95);
			this.exitCheck = NewCheck("退出", 110, 95);
			this.emphasizeCheck = NewCheck("强调", 180, 95);
			this.pathCheck = NewCheck("路径", 250, 95);
			this.customCheck = NewCheck("其他", 320, 95);
			this.orderGroup = new GroupBox();
			this.orderGroup.Location = new Point(20, 125);
			this.orderGroup.Size = new Size(360, 50);
			this.orderGroup.Text = "粘贴顺序";
			this.byShapeRadio = NewRadio("按对象", 15, 20);
			this.byEffectRadio = NewRadio("按动画", 150, 20);
			this.orderGroup.Controls.Add(this.byShapeRadio);
			this.orderGroup.Controls.Add(this.byEffectRadio);
			this.insertGroup = new GroupBox();
			this.insertGroup.Location = new Point(20, 185);
			this.insertGroup.Size = new Size(360, 50);
			this.insertGroup.Text = "插入位置";
			this.atBeginningRadio = NewRadio("动画窗格开头", 15, 20);
			this.atEndRadio = NewRadio("动画窗格末尾", 150, 20);
			this.insertGroup.Controls.Add(this.atBeginningRadio);
			this.insertGroup.Controls.Add(this.atEndRadio);
			this.overwriteCheck = NewCheck("覆盖对象原有动画", 20, 245);
			this.loopCheck = NewCheck("循环粘贴", 20, 270);
			this.okButton = new Button();
			this.okButton.BackColor = Color.FromArgb(255, 58, 24);
			this.okButton.FlatStyle = FlatStyle.Flat;
			this.okButton.ForeColor = Color.White;
			this.okButton.Location = new Point(305, 300);
			this.okButton.Size = new Size(75, 23);
			this.okButton.Text = StringTable.GetString2(55914);
			this.okButton.Click += OkButton_Click;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(400, 340);
			this.Font = font;
			this.Controls.Add(this.copyAllRadio);
			this.Controls.Add(this.copyFilteredRadio);
			this.Controls.Add(this.enterCheck);
			this.Controls.Add(this.exitCheck);
			this.Controls.Add(this.emphasizeCheck);
			this.Controls.Add(this.pathCheck);
			this.Controls.Add(this.customCheck);
			this.Controls.Add(this.orderGroup);
			this.Controls.Add(this.insertGroup);
			this.Controls.Add(this.overwriteCheck);
			this.Controls.Add(this.loopCheck);
			this.Controls.Add(this.okButton);
			this.StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
