/*
 * Dialog that edits four saved numbering settings: a level, a style with its one-character symbol,
 * a limit and an on/off switch. The constructor builds the controls, fills the three combo boxes
 * and loads each value from the shared settings instance. The style handler keeps the symbol box
 * in step, showing a fixed symbol for every style but the last and an editable custom symbol for
 * the last. The OK handler writes every selection back, saves it to the registry, disposes the
 * form and activates the application.
 */
#region using
using System.Runtime.CompilerServices;
using Bootstrap;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace ShapeNumbering
{
internal class NumberForm:App.Common.TitleBarForm{
/// <summary>
/// The user's custom symbol, held apart from the text box so that switching to a preset style and
/// back brings it back. It changes only while the last style is selected.
/// </summary>
private string customLabel;
private IContainer components;
private App.Layout.DesignPanel contentPanel;
private App.Controls.RoundedButton okButton;
private SyvoMex.AnimCheckBox optionCheckBox;
private Labels.DefaultLabel levelLabel;
private Controls.FlatComboBox styleComboBox;
private Controls2.NumericUpDown2 symbolTextBox;
private Controls.FlatComboBox levelComboBox;
private Labels.DefaultLabel styleLabel;
private Controls.FlatComboBox limitComboBox;
private Labels.DefaultLabel limitLabel;
private Labels.DefaultLabel enabledLabel;
private SyvoMex.QuickControl.AnimRadioButton disabledRadioButton;
private SyvoMex.QuickControl.AnimRadioButton enabledRadioButton;
[MethodImpl(MethodImplOptions.NoInlining)]
public NumberForm(){
StartupHelper.EnsureInitialized();
customLabel="";
// Runs before the lists are filled, so the style handler is already attached when
// styleComboBox.SelectedIndex is set below, and it runs while customLabel is still empty.
InitializeComponent();
var settings=RegistryConfiguration.RegistrySettings.GetInstance();
levelComboBox.Items.Clear();
levelComboBox.Items.Add(Resources3.StringTable.GetString2(385612));
levelComboBox.Items.Add(Resources3.StringTable.GetString2(385628));
levelComboBox.Items.Add(Resources3.StringTable.GetString2(385644));
// The three items above make 0 to 2 the valid range for the stored level.
levelComboBox.SelectedIndex=settings.Level;
styleComboBox.Items.Clear();
styleComboBox.Items.Add(Resources3.StringTable.GetString2(81840));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(201614));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385654));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385666));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385676));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385684));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(168668));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385696));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385704));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385712));
styleComboBox.Items.Add(Resources3.StringTable.GetString2(385722));
styleComboBox.SelectedIndex=settings.Interval;
// This is read after the style index is set, so the handler that fired above only saw an empty
// label. The branch below sets the symbol box again with the real value. Example: with 11 styles,
// Interval 10 shows this label, while Interval 3 shows the fourth preset symbol, greyed out.
customLabel=settings.Label;
if(styleComboBox.SelectedIndex<styleComboBox.Items.Count-1){string[]symbols={Resources3.StringTable.GetString2(55952),Resources3.StringTable.GetString2(55938),Resources3.StringTable.GetString2(382860),
Resources3.StringTable.GetString2(382890),Resources3.StringTable.GetString2(385736),Resources3.StringTable.GetString2(382896),
Resources3.StringTable.GetString2(382908),Resources3.StringTable.GetString2(382914),Resources3.StringTable.GetString2(385742),
Resources3.StringTable.GetString2(382872)};symbolTextBox.Text=symbols[styleComboBox.SelectedIndex];symbolTextBox.Enabled=false;}else{symbolTextBox.Text=customLabel;
symbolTextBox.Enabled=true;}
limitComboBox.Items.Clear();
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385748));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385760));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(213026));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385768));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385778));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385786));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385794));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385802));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385810));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385822));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385830));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(81486));
limitComboBox.Items.Add(Resources3.StringTable.GetString2(385838));
limitComboBox.SelectedIndex=settings.Limit;
enabledRadioButton.Checked=settings.Enabled;disabledRadioButton.Checked=!settings.Enabled;}
[MethodImpl(MethodImplOptions.NoInlining)]
private void OkButton_Click(object sender,System.EventArgs e){var settings=RegistryConfiguration.RegistrySettings.GetInstance();settings.Level=levelComboBox.SelectedIndex;settings.Interval=styleComboBox.SelectedIndex;
// Stores the preset symbol for style indexes 0 to 9, or the custom character for the last style.
if(styleComboBox.SelectedIndex<styleComboBox.Items.Count-1){string[]symbols={Resources3.StringTable.GetString2(55952),Resources3.StringTable.GetString2(55938),
Resources3.StringTable.GetString2(382860),Resources3.StringTable.GetString2(382890),Resources3.StringTable.GetString2(385736),
Resources3.StringTable.GetString2(382896),Resources3.StringTable.GetString2(382908),Resources3.StringTable.GetString2(382914),
Resources3.StringTable.GetString2(385742),Resources3.StringTable.GetString2(382872)};settings.Label=symbols[styleComboBox.SelectedIndex];}else{settings.Label=customLabel;}
settings.Limit=limitComboBox.SelectedIndex;settings.Enabled=enabledRadioButton.Checked;
// The settings are saved before the form is disposed, and then the application is activated.
settings.SaveToRegistry();base.Dispose();App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();}
/// <summary>
/// The ten preset symbols here, in the constructor and in the OK handler are indexed by style
/// position. The three arrays must keep the same order, or the shown, loaded and saved symbols will
/// differ.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
private void StyleComboBox_SelectedIndexChanged(object sender,System.EventArgs e){if(styleComboBox.SelectedIndex<styleComboBox.Items.Count-1){string[]symbols={Resources3.StringTable.GetString2(55952),
Resources3.StringTable.GetString2(55938),Resources3.StringTable.GetString2(382860),Resources3.StringTable.GetString2(382890),
Resources3.StringTable.GetString2(385736),Resources3.StringTable.GetString2(382896),Resources3.StringTable.GetString2(382908),
Resources3.StringTable.GetString2(382914),Resources3.StringTable.GetString2(385742),Resources3.StringTable.GetString2(382872)};
symbolTextBox.Text=symbols[styleComboBox.SelectedIndex];symbolTextBox.Enabled=false;}else{symbolTextBox.Text=customLabel;symbolTextBox.Enabled=true;}}
/// <summary>
/// Cuts input to its first character. Assigning Text here raises this handler again, and that run
/// finds one character and keeps it. Only the custom style updates customLabel, so a preset symbol
/// never overwrites it. An empty box changes nothing and keeps the last custom character.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
private void SymbolTextBox_TextChanged(object sender,System.EventArgs e){if(symbolTextBox.Text!=""){symbolTextBox.Text=symbolTextBox.Text.Substring(0,1);if(styleComboBox.SelectedIndex>=styleComboBox.Items.Count-1){customLabel=symbolTextBox.Text;}}}
/// <summary>
/// Disposes the designer components before the base form.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing){if(disposing && components!=null){components.Dispose();}base.Dispose(disposing);}
/// <summary>
/// Builds and places the controls. The symbol box is limited to one character with string input,
/// and the check box is created hidden. The three SetChildIndex calls each move a control to index
/// 0, so okButton ends up frontmost.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
private void InitializeComponent(){
System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(NumberForm));
contentPanel=new App.Layout.DesignPanel();
disabledRadioButton=new SyvoMex.QuickControl.AnimRadioButton();
enabledRadioButton=new SyvoMex.QuickControl.AnimRadioButton();
limitComboBox=new Controls.FlatComboBox();
styleComboBox=new Controls.FlatComboBox();
levelComboBox=new Controls.FlatComboBox();
symbolTextBox=new Controls2.NumericUpDown2();
limitLabel=new Labels.DefaultLabel();
enabledLabel=new Labels.DefaultLabel();
styleLabel=new Labels.DefaultLabel();
levelLabel=new Labels.DefaultLabel();
optionCheckBox=new SyvoMex.AnimCheckBox();
okButton=new App.Controls.RoundedButton();
contentPanel.SuspendLayout();((System.ComponentModel.ISupportInitialize)okButton).BeginInit();SuspendLayout();
contentPanel.BackgroundImageLayout=ImageLayout.Stretch;contentPanel.DrawBottomLine=true;contentPanel.BorderColor=Color.FromArgb(216,216,216);contentPanel.DrawLeftLine=false;contentPanel.DrawRightLine=false;contentPanel.DrawTopLine=false;
contentPanel.ShowBorder=false;contentPanel.BorderWidth=2;
contentPanel.Controls.Add(disabledRadioButton);contentPanel.Controls.Add(enabledRadioButton);contentPanel.Controls.Add(limitComboBox);contentPanel.Controls.Add(styleComboBox);contentPanel.Controls.Add(levelComboBox);contentPanel.Controls.Add(symbolTextBox);
contentPanel.Controls.Add(limitLabel);contentPanel.Controls.Add(enabledLabel);contentPanel.Controls.Add(styleLabel);contentPanel.Controls.Add(levelLabel);
contentPanel.Location=new Point(0,30);contentPanel.Name=Resources3.StringTable.GetString2(146706);contentPanel.BottomBorderOffset=0;contentPanel.RightBorderOffset=0;contentPanel.Size=new Size(325,143);contentPanel.TabIndex=38;
disabledRadioButton.AutoSize=true;disabledRadioButton.BackColor=Color.Transparent;disabledRadioButton.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f);disabledRadioButton.ForeColor=Color.FromArgb(64,64,64);disabledRadioButton.Location=new System.Drawing.Point(186,77);
disabledRadioButton.Name=Resources3.StringTable.GetString2(385850);disabledRadioButton.Size=new Size(98,21);disabledRadioButton.TabIndex=90;disabledRadioButton.Text=Resources3.StringTable.GetString2(385878);disabledRadioButton.UseVisualStyleBackColor=false;
enabledRadioButton.AutoSize=true;enabledRadioButton.BackColor=Color.Transparent;enabledRadioButton.Checked=true;enabledRadioButton.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f);enabledRadioButton.ForeColor=Color.FromArgb(64,64,64);
enabledRadioButton.Location=new Point(91,77);enabledRadioButton.Name=Resources3.StringTable.GetString2(385894);enabledRadioButton.Size=new Size(86,21);enabledRadioButton.TabIndex=90;
enabledRadioButton.TabStop=true;enabledRadioButton.Text=Resources3.StringTable.GetString2(385920);enabledRadioButton.UseVisualStyleBackColor=false;
limitComboBox.BackColor=Color.White;limitComboBox.SetTag(null);limitComboBox.HoverBorderColor=Color.Red;limitComboBox.BorderColor=Color.LightGray;limitComboBox.DrawMode=DrawMode.OwnerDrawVariable;limitComboBox.DropDownStyle=ComboBoxStyle.DropDownList;limitComboBox.FlatStyle=FlatStyle.Flat;
limitComboBox.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);limitComboBox.ForeColor=Color.Black;limitComboBox.FormattingEnabled=true;
limitComboBox.SetArrowColor(Color.Black);limitComboBox.SetItemHeight(15);limitComboBox.Location=new System.Drawing.Point(88,107);limitComboBox.MaxDropDownItems=100;
limitComboBox.Name=Resources3.StringTable.GetString2(385934);limitComboBox.SetHighlightColor(Color.FromArgb(234,234,234));limitComboBox.Size=new Size(214,21);limitComboBox.TabIndex=43;
styleComboBox.BackColor=Color.White;styleComboBox.SetTag(null);styleComboBox.HoverBorderColor=Color.Red;styleComboBox.BorderColor=Color.LightGray;styleComboBox.DrawMode=DrawMode.OwnerDrawVariable;styleComboBox.DropDownStyle=ComboBoxStyle.DropDownList;styleComboBox.FlatStyle=FlatStyle.Flat;
styleComboBox.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);styleComboBox.ForeColor=Color.Black;styleComboBox.FormattingEnabled=true;
styleComboBox.SetArrowColor(Color.Black);styleComboBox.SetItemHeight(15);styleComboBox.Location=new System.Drawing.Point(88,46);styleComboBox.MaxDropDownItems=100;
styleComboBox.Name=Resources3.StringTable.GetString2(385960);styleComboBox.SetHighlightColor(Color.FromArgb(234,234,234));styleComboBox.Size=new Size(124,21);styleComboBox.TabIndex=43;styleComboBox.SelectedIndexChanged+=StyleComboBox_SelectedIndexChanged;
levelComboBox.BackColor=Color.White;levelComboBox.SetTag(null);levelComboBox.HoverBorderColor=Color.Red;levelComboBox.BorderColor=Color.LightGray;levelComboBox.DrawMode=DrawMode.OwnerDrawVariable;levelComboBox.DropDownStyle=ComboBoxStyle.DropDownList;levelComboBox.FlatStyle=FlatStyle.Flat;
levelComboBox.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);levelComboBox.ForeColor=Color.Black;levelComboBox.FormattingEnabled=true;
levelComboBox.SetArrowColor(Color.Black);levelComboBox.SetItemHeight(15);levelComboBox.Location=new System.Drawing.Point(88,14);levelComboBox.MaxDropDownItems=100;
levelComboBox.Name=Resources3.StringTable.GetString2(385994);levelComboBox.SetHighlightColor(Color.FromArgb(234,234,234));levelComboBox.Size=new Size(214,21);levelComboBox.TabIndex=43;
symbolTextBox.BoundControl=null;symbolTextBox.SetTagValue(null);symbolTextBox.LayoutType=Controls2.NumericUpDown2.LayoutKind.Default;symbolTextBox.DecimalPlaces=2;
symbolTextBox.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);symbolTextBox.ShowUnit=false;
symbolTextBox.SetHideSelection(true);symbolTextBox.ImeMode=ImeMode.Disable;symbolTextBox.StepSize=1E-2f;symbolTextBox.ValueType=App.Controls2.NumericTextBox.InputType.String;
symbolTextBox.Location=new Point(216,45);symbolTextBox.Margin=new Padding(1);symbolTextBox.MaximumValue=999999.0;symbolTextBox.SetMaxLength(1);symbolTextBox.MinimumValue=1.0;symbolTextBox.MinimumSize=new Size(0,18);symbolTextBox.MixedState=false;symbolTextBox.SetMultiline(true);
symbolTextBox.Name=Resources3.StringTable.GetString2(386030);symbolTextBox.Size=new Size(86,23);symbolTextBox.UnitSuffix="";symbolTextBox.TabIndex=43;
symbolTextBox.Text=Resources3.StringTable.GetString2(55952);symbolTextBox.SetTextAlign(HorizontalAlignment.Left);symbolTextBox.TextColor=SystemColors.WindowText;
symbolTextBox.TextChanged+=SymbolTextBox_TextChanged;
limitLabel.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9.5f);limitLabel.ForeColor=Color.FromArgb(18,18,18);limitLabel.Location=new System.Drawing.Point(19,107);limitLabel.Name=Resources3.StringTable.GetString2(145094);
limitLabel.Size=new Size(64,19);limitLabel.TabIndex=46;limitLabel.Text=Resources3.StringTable.GetString2(386064);
enabledLabel.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9.5f);enabledLabel.ForeColor=Color.FromArgb(18,18,18);enabledLabel.Location=new System.Drawing.Point(19,77);enabledLabel.Name=Resources3.StringTable.GetString2(143750);
enabledLabel.Size=new Size(64,19);enabledLabel.TabIndex=46;enabledLabel.Text=Resources3.StringTable.GetString2(386078);
styleLabel.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9.5f);styleLabel.ForeColor=Color.FromArgb(18,18,18);styleLabel.Location=new System.Drawing.Point(19,46);styleLabel.Name=Resources3.StringTable.GetString2(132726);
styleLabel.Size=new Size(64,19);styleLabel.TabIndex=46;styleLabel.Text=Resources3.StringTable.GetString2(386092);
levelLabel.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9.5f);levelLabel.ForeColor=Color.FromArgb(18,18,18);levelLabel.Location=new System.Drawing.Point(19,14);levelLabel.Name=Resources3.StringTable.GetString2(145068);
levelLabel.Size=new Size(64,19);levelLabel.TabIndex=46;levelLabel.Text=Resources3.StringTable.GetString2(386106);
optionCheckBox.AutoSize=true;optionCheckBox.BackColor=Color.Transparent;optionCheckBox.BindData=null;optionCheckBox.BRectangle=true;optionCheckBox.Checked=true;optionCheckBox.CheckState=CheckState.Checked;
optionCheckBox.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f);optionCheckBox.Location=new System.Drawing.Point(23,183);optionCheckBox.Name=Resources3.StringTable.GetString2(386120);
optionCheckBox.Size=new Size(123,21);optionCheckBox.TabIndex=40;optionCheckBox.Text=Resources3.StringTable.GetString2(386154);optionCheckBox.UseVisualStyleBackColor=true;optionCheckBox.Visible=false;
okButton.AutoSize=false;okButton.BackgroundImageLayout=ImageLayout.Center;okButton.BorderColor=Color.FromArgb(235,94,71);okButton.HoverBorderColor=Color.FromArgb(247,115,94);okButton.PressedBorderColor=Color.FromArgb(222,84,61);okButton.BorderWidth=1;
okButton.FillColor=Color.FromArgb(235,94,71);okButton.ButtonFont=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);
okButton.DialogResult=DialogResult.None;okButton.DisabledColor=Color.FromArgb(204,204,204);okButton.Font=new System.Drawing.Font(Resources3.StringTable.GetString2(65752),9f,FontStyle.Regular,GraphicsUnit.Point,134);
okButton.ForeColor=Color.White;okButton.HoverColor=Color.FromArgb(247,115,94);okButton.Location=new System.Drawing.Point(218,186);okButton.Name=Resources3.StringTable.GetString2(142986);
okButton.PressedColor=Color.FromArgb(222,84,61);okButton.Radius=2;okButton.ShowBorder=false;okButton.Size=new Size(83,29);okButton.TabIndex=39;okButton.TabStop=false;
okButton.Text=Resources3.StringTable.GetString2(181724);okButton.TextColor=Color.White;okButton.HoverTextColor=Color.White;okButton.Click+=OkButton_Click;
AutoScaleDimensions=new SizeF(6f,12f);AutoScaleMode=AutoScaleMode.Font;BackgroundImage=(Image)resources.GetObject(Resources3.StringTable.GetString2(182708));
ClientSize=new Size(325,235);Controls.Add(okButton);Controls.Add(contentPanel);Controls.Add(optionCheckBox);Location=new Point(0,0);
Name=Resources3.StringTable.GetString2(386174);Text=Resources3.StringTable.GetString2(181980);
Controls.SetChildIndex(optionCheckBox,0);Controls.SetChildIndex(contentPanel,0);Controls.SetChildIndex(okButton,0);
contentPanel.ResumeLayout(false);contentPanel.PerformLayout();((System.ComponentModel.ISupportInitialize)okButton).EndInit();ResumeLayout(false);PerformLayout();}}
}
