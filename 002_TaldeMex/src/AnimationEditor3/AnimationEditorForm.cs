/*
 * Declares the state of the animation editor form, a partial Windows Forms class derived from
 * App.Common.TitleBarForm, and holds only field declarations. Four fields refer directly to
 * PowerPoint interop objects: the presentation, a selected shape, an effect and one behavior of an
 * effect. Another group keeps editor state in collections, indexes and boolean switches. Of these,
 * only the entry list, the keyed dictionary, the int indexes and the bool flags are given starting
 * values. The remaining fields are references to controls such as list boxes, combo boxes, tab
 * pages, buttons, numeric inputs, color pickers, menus and picture boxes, and none of them has an
 * initializer.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace AnimationEditor3
{
//<summary>
//    Main form to set PowerPoint animations
//</ summary>
internal partial class AnimationEditorForm : App.Common.TitleBarForm

    {

        // PowerPoint objects
        private Microsoft.Office.Interop.PowerPoint.Presentation presentation;

        /// <summary>
        /// The shape reference has no initializer, so it is null until code assigns it, and any
        /// member access before that throws a NullReferenceException. Because this is a PowerPoint
        /// interop object, reads and writes through it are calls into PowerPoint, not local data.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape selectedShape;
        /// <summary>
        /// The effect reference is null until assigned. In the PowerPoint object model an Effect
        /// belongs to a slide's timeline sequence, so it can stop being valid if that effect is
        /// deleted in PowerPoint while the form still holds it.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Effect currentEffect;
        /// <summary>
        /// An AnimationBehavior in the PowerPoint object model is one entry in an Effect's
        /// Behaviors collection. This field is set independently of currentEffect, so nothing here
        /// ensures the two refer to the same effect.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.AnimationBehavior currentBehavior;

        /// <summary>
        /// The four ArrayList fields have no initializer and start null. ArrayList stores items as
        /// object, so reading an element requires a cast, and an element of the wrong type only
        /// fails at the cast, at run time.
        /// </summary>
        private ArrayList arrayList1;
        private ArrayList arrayList2;
        private ArrayList arrayList3;
        private ArrayList arrayList4;

        /// <summary>
        /// The picker form reference starts null. Code that shows the picker must create or assign
        /// it before use.
        /// </summary>
        private PhrasePicker.PhrasePickerForm phrasePickerForm;
        /// <summary>
        /// Initialized at declaration, so the list exists and is empty as soon as the form is
        /// constructed, and Add or Count can be called without a null check.
        /// </summary>
        private List<AnimationEntry> animationEntries = new List<AnimationEntry>();
        /// <summary>
        /// Also created at declaration, empty. A Dictionary holds at most one ArrayList per key,
        /// decided by the key type's equality and hash code. Add with an existing key throws
        /// ArgumentException, the indexer overwrites on set, and the indexer throws
        /// KeyNotFoundException on a read of an absent key, where TryGetValue returns false
        /// instead. The ArrayList values are untyped, so their items need casts when read.
        /// </summary>
        private System.Collections.Generic.Dictionary<AnimationEntry.EntryKey, ArrayList> entriesByKey = new Dictionary<AnimationEntry.EntryKey, ArrayList>();
        /// <summary>
        /// Both bools are explicitly set to false, which is also the C# default for a bool field,
        /// so the initializer does not change the starting state.
        /// </summary>
        private bool isMultipleObjects = false;
        private bool isGridTabPage = false;
        /// <summary>
        /// Starts at 0. PowerPoint collections such as a timeline Sequence are indexed from 1, so
        /// if this value is ever passed straight to such a collection, 0 is outside the valid
        /// range.
        /// </summary>
        private int currentEffectIndex = 0;
        /// <summary>
        /// storedIndexes has no initializer and is null until assigned, while storeAllIndexes
        /// starts false. Reading the list before it is assigned throws, whatever the value of the
        /// flag.
        /// </summary>
        private ArrayList storedIndexes;
        private bool storeAllIndexes = false;
        /// <summary>
        /// The holder reference starts null and must be assigned before any member is used.
        /// </summary>
        private AnimationPointHolder pointHolder;
        /// <summary>
        /// Both selection indexes start at 0 and are plain ints. Nothing in these declarations
        /// keeps them within the bounds of any list or collection.
        /// </summary>
        private int selectedObjectIndex = 0;
        private int selectedEffectIndex = 0;
        /// <summary>
        /// A typed List of PowerPoint AnimationPoint objects. AnimationPoint is the item type of a
        /// property effect's Points collection. The field is null until assigned, unlike
        /// animationEntries, which is created at declaration.
        /// </summary>
        private System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.AnimationPoint> animationPoints;
        /// <summary>
        /// Typed as object, so it can hold any value, including a boxed value type. Any caller must
        /// test or cast to the expected type before using members specific to that type.
        /// </summary>
        private object targetObject;
        /// <summary>
        /// flag1 starts false. Its meaning is set only by the code that reads and writes it.
        /// </summary>
        private bool flag1 = false;
        /// <summary>
        /// A KeyValuePair is a struct, so this field is never null. Before assignment both Key and
        /// Value hold the zero value of MsoAnimProperty. Assigning it copies both members, so
        /// changing a copy does not affect the field.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.MsoAnimProperty, Microsoft.Office.Interop.PowerPoint.MsoAnimProperty> propertyPair;
        /// <summary>
        /// flag2 and flag3 both start false, the same as a bool field's default value.
        /// </summary>
        private bool flag2 = false;
        private bool flag3 = false;
        /// <summary>
        /// Lock object created in the constructor; field loading and list/slider refreshes run under it.
        /// </summary>
        private object syncLock;
        //Start UI Code

        #region  Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The first colored list box. Like every control field in this region, it has no
        /// initializer and is null until assigned.
        /// </summary>
        private ListBoxControls.ColoredListBox coloredListBox1;
        /// <summary>
        /// comboBox1 is the first of many FlatComboBox fields. Each combo box is a separate control
        /// instance, so selecting an item in one does not change any other.
        /// </summary>
        private Controls.FlatComboBox comboBox1;
        /// <summary>
        /// Tab pages only appear once they are added to a tab control's page collection. Declaring
        /// them here does not attach them to tabControl1 or tabControl2.
        /// </summary>
        private TabPages.DoubleBufferedTabPage tabPage1;
        private StyledTabControls.StyledTabControl tabControl1;
        private TabPages.DoubleBufferedTabPage tabPage2;
        private TabPages.DoubleBufferedTabPage tabPage3;
        private TabPages.DoubleBufferedTabPage tabPage4;
        private TabPages.DoubleBufferedTabPage tabPage5;
        private TabPages.DoubleBufferedTabPage tabPage6;
        private TabPages.DoubleBufferedTabPage tabPage7;
        private TabPages.DoubleBufferedTabPage tabPage8;
        private TabPages.DoubleBufferedTabPage tabPage9;
        /// <summary>
        /// The first StatefulButton. Any state it keeps belongs to each button instance, not to the
        /// form.
        /// </summary>
        private ButtonControls2.StatefulButton button1;
        private ButtonControls2.StatefulButton button2;
        /// <summary>
        /// The first AnimCheckBox. Each check box instance keeps its own checked state.
        /// </summary>
        private SyvoMex.AnimCheckBox checkBox1;
        /// <summary>
        /// NumericUpDown2 fields come in many numbered instances. Any range or precision limits
        /// belong to each control instance, not to these declarations.
        /// </summary>
        private Controls2.NumericUpDown2 numericUpDown1;
        private Controls2.NumericUpDown2 numericUpDown2;
        /// <summary>
        /// Labels are numbered in declaration order, label1 to label103. That numbering does not
        /// tell where a label is placed or which input it sits next to.
        /// </summary>
        private Labels.DefaultLabel label1;
        private Labels.DefaultLabel label2;
        private Labels.DefaultLabel label3;
        private Labels.DefaultLabel label4;
        private Labels.DefaultLabel label5;
        private Labels.DefaultLabel label6;
        private Labels.DefaultLabel label7;
        private Labels.DefaultLabel label8;
        private Labels.DefaultLabel label9;
        private Labels.DefaultLabel label10;
        private Labels.DefaultLabel label11;
        private Labels.DefaultLabel label12;
        private Controls.FlatComboBox comboBox2;
        private Controls.FlatComboBox comboBox3;
        private Controls2.NumericUpDown2 numericUpDown3;
        private Controls2.NumericUpDown2 numericUpDown4;
        private Controls2.NumericUpDown2 numericUpDown5;
        private Controls2.NumericUpDown2 numericUpDown6;
        private Controls2.NumericUpDown2 numericUpDown7;
        private Controls2.NumericUpDown2 numericUpDown8;
        private Labels.DefaultLabel label13;
        /// <summary>
        /// The only SliderControl field on the form.
        /// </summary>
        private SharedModels.SliderControl slider1;
        private TabPages.DoubleBufferedTabPage tabPage10;
        /// <summary>
        /// The first ColorPicker. Nine numbered color picker fields are declared in this class,
        /// colorPicker1 to colorPicker9, each a separate instance.
        /// </summary>
        private ColorPickerHost.ColorPicker colorPicker1;
        private Controls.FlatComboBox comboBox4;
        private Labels.DefaultLabel label14;
        private Controls.FlatComboBox comboBox5;
        private Controls2.NumericUpDown2 numericUpDown9;
        private Labels.DefaultLabel label15;
        private SyvoMex.AnimCheckBox checkBox2;
        private SyvoMex.AnimCheckBox checkBox3;
        /// <summary>
        /// DesignPanel fields run from designPanel1 to designPanel30. Any nesting of controls
        /// inside a panel comes from adding them to that panel's Controls collection, not from the
        /// order of these declarations.
        /// </summary>
        private App.Layout.DesignPanel designPanel1;
        private Labels.DefaultLabel label16;
        private ColorPickerHost.ColorPicker colorPicker2;
        private Labels.DefaultLabel label17;
        private Controls.FlatComboBox comboBox6;
        private Controls2.NumericUpDown2 numericUpDown10;
        private ColorPickerHost.ColorPicker colorPicker3;
        private Controls.FlatComboBox comboBox7;
        private Controls2.NumericUpDown2 numericUpDown11;
        private Controls2.NumericUpDown2 numericUpDown12;
        private Controls2.NumericUpDown2 numericUpDown13;
        private Controls.FlatComboBox comboBox8;
        private Controls2.NumericUpDown2 numericUpDown14;
        private Labels.DefaultLabel label18;
        private Controls2.NumericUpDown2 numericUpDown15;
        private Controls.FlatComboBox comboBox9;
        /// <summary>
        /// ToolStripMenuItem fields only appear in a menu once they are added to a strip's or
        /// parent item's Items collection. menuItem1 to menuItem8 are declared ahead of the context
        /// menus declared further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuItem7;
        private System.Windows.Forms.ToolStripMenuItem menuItem8;
        /// <summary>
        /// PictureBox fields run from pictureBox1 to pictureBox66. A PictureBox shows nothing until
        /// its Image is set or it paints itself.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Controls.FlatComboBox comboBox10;
        private Controls.FlatComboBox comboBox11;
        private Labels.DefaultLabel label19;
        private Labels.DefaultLabel label20;
        private Controls2.NumericUpDown2 numericUpDown16;
        private Labels.DefaultLabel label21;
        private Labels.DefaultLabel label22;
        private Labels.DefaultLabel label23;
        private Labels.DefaultLabel label24;
        private Controls2.NumericUpDown2 numericUpDown17;
        private Controls2.NumericUpDown2 numericUpDown18;
        private Controls2.NumericUpDown2 numericUpDown19;
        private ColorPickerHost.ColorPicker colorPicker4;
        private ColorPickerHost.ColorPicker colorPicker5;
        /// <summary>
        /// AnimRadioButton fields are declared in pairs: 1–2, 3–4, 5–6 and 7–8. Whether the buttons
        /// in a pair exclude each other depends on which container each is placed in.
        /// </summary>
        private SyvoMex.QuickControl.AnimRadioButton radioButton1;
        private SyvoMex.QuickControl.AnimRadioButton radioButton2;
        private SyvoMex.AnimCheckBox checkBox4;
        private Controls.FlatComboBox comboBox12;
        private Controls.FlatComboBox comboBox13;
        private Labels.DefaultLabel label25;
        private Labels.DefaultLabel label26;
        private Labels.DefaultLabel label27;
        private Labels.DefaultLabel label28;
        private Labels.DefaultLabel label29;
        private Labels.DefaultLabel label30;
        private App.Layout.DesignPanel designPanel2;
        private Labels.DefaultLabel label31;
        private Labels.DefaultLabel label32;
        private ColorPickerHost.ColorPicker colorPicker6;
        private Controls.FlatComboBox comboBox14;
        private Labels.DefaultLabel label33;
        private Controls2.NumericUpDown2 numericUpDown20;
        private Controls.FlatComboBox comboBox15;
        private Labels.DefaultLabel label34;
        private Controls.FlatComboBox comboBox16;
        private App.Layout.DesignPanel designPanel3;
        private Labels.DefaultLabel label35;
        /// <summary>
        /// The first RichTextBox. There are ten in all, richTextBox1 to richTextBox10.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;
        private App.Layout.DesignPanel designPanel4;
        private Labels.DefaultLabel label36;
        private Labels.DefaultLabel label37;
        private Labels.DefaultLabel label38;
        private ColorPickerHost.ColorPicker colorPicker7;
        private ColorPickerHost.ColorPicker colorPicker8;
        private ColorPickerHost.ColorPicker colorPicker9;
        private Labels.DefaultLabel label39;
        private App.Layout.DesignPanel designPanel5;
        private Labels.DefaultLabel label40;
        private Labels.DefaultLabel label41;
        private Labels.DefaultLabel label42;
        private Labels.DefaultLabel label43;
        private Labels.DefaultLabel label44;
        private Labels.DefaultLabel label45;
        private Labels.DefaultLabel label46;
        private Labels.DefaultLabel label47;
        private Labels.DefaultLabel label48;
        private Labels.DefaultLabel label49;
        private Controls2.NumericUpDown2 numericUpDown21;
        private Controls2.NumericUpDown2 numericUpDown22;
        private Controls2.NumericUpDown2 numericUpDown23;
        private Controls2.NumericUpDown2 numericUpDown24;
        private Controls2.NumericUpDown2 numericUpDown25;
        private Controls2.NumericUpDown2 numericUpDown26;
        private App.Layout.DesignPanel designPanel6;
        private Labels.DefaultLabel label50;
        private Labels.DefaultLabel label51;
        private Labels.DefaultLabel label52;
        private Labels.DefaultLabel label53;
        private Controls2.NumericUpDown2 numericUpDown27;
        private Controls2.NumericUpDown2 numericUpDown28;
        private Controls2.NumericUpDown2 numericUpDown29;
        private App.Layout.DesignPanel designPanel7;
        private Labels.DefaultLabel label54;
        private Labels.DefaultLabel label55;
        private Labels.DefaultLabel label56;
        private Controls.FlatComboBox comboBox17;
        private Controls.FlatComboBox comboBox18;
        private App.Layout.DesignPanel designPanel8;
        private Labels.DefaultLabel label57;
        private App.Layout.DesignPanel designPanel9;
        private Labels.DefaultLabel label58;
        private Labels.DefaultLabel label59;
        private Labels.DefaultLabel label60;
        private Labels.DefaultLabel label61;
        private Labels.DefaultLabel label62;
        private Labels.DefaultLabel label63;
        private Labels.DefaultLabel label64;
        private Labels.DefaultLabel label65;
        private Labels.DefaultLabel label66;
        private Labels.DefaultLabel label67;
        private Controls2.NumericUpDown2 numericUpDown30;
        private Controls2.NumericUpDown2 numericUpDown31;
        private Controls2.NumericUpDown2 numericUpDown32;
        private Controls2.NumericUpDown2 numericUpDown33;
        private Controls2.NumericUpDown2 numericUpDown34;
        private App.Layout.DesignPanel designPanel10;
        private Labels.DefaultLabel label68;
        private App.Layout.DesignPanel designPanel11;
        private Labels.DefaultLabel label69;
        private App.Layout.DesignPanel designPanel12;
        private Labels.DefaultLabel label70;
        private Labels.DefaultLabel label71;
        private Labels.DefaultLabel label72;
        private Controls.FlatComboBox comboBox19;
        private App.Layout.DesignPanel designPanel13;
        private Labels.DefaultLabel label73;
        private App.Layout.DesignPanel designPanel14;
        private Labels.DefaultLabel label74;
        private Labels.DefaultLabel label75;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private SyvoMex.AnimCheckBox checkBox5;
        private Controls.FlatComboBox comboBox20;
        private Labels.DefaultLabel label76;
        private Labels.DefaultLabel label77;
        private Controls.FlatComboBox comboBox21;
        private Labels.DefaultLabel label78;
        private Labels.DefaultLabel label79;
        private SyvoMex.QuickControl.AnimRadioButton radioButton3;
        private SyvoMex.QuickControl.AnimRadioButton radioButton4;
        private App.Layout.DesignPanel designPanel15;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Controls2.NumericUpDown2 numericUpDown35;
        private Controls2.NumericUpDown2 numericUpDown36;
        private Controls2.NumericUpDown2 numericUpDown37;
        private App.Layout.DesignPanel designPanel16;
        private Labels.DefaultLabel label80;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private App.Layout.DesignPanel designPanel17;
        private Labels.DefaultLabel label81;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private Labels.DefaultLabel label82;
        private Controls2.NumericUpDown2 numericUpDown38;
        private Controls.FlatComboBox comboBox22;
        private Labels.DefaultLabel label83;
        private Labels.DefaultLabel label84;
        private SyvoMex.AnimCheckBox checkBox6;
        private Controls.FlatComboBox comboBox23;
        private Labels.DefaultLabel label85;
        private App.Layout.DesignPanel designPanel18;
        private App.Layout.DesignPanel designPanel19;
        private App.Layout.DesignPanel designPanel20;
        private App.Layout.DesignPanel designPanel21;
        private App.Layout.DesignPanel designPanel22;
        private App.Layout.DesignPanel designPanel23;
        private App.Layout.DesignPanel designPanel24;
        private Controls2.NumericUpDown2 numericUpDown39;
        private System.Windows.Forms.RichTextBox richTextBox5;
        private Controls.FlatComboBox comboBox24;
        private Labels.DefaultLabel label86;
        private App.Layout.DesignPanel designPanel25;
        private App.Layout.DesignPanel designPanel26;
        private SyvoMex.QuickControl.AnimRadioButton radioButton5;
        private SyvoMex.QuickControl.AnimRadioButton radioButton6;
        private Labels.DefaultLabel label87;
        private App.Layout.DesignPanel designPanel27;
        private SyvoMex.AnimCheckBox checkBox7;
        private ButtonControls2.StatefulButton button3;
        private ButtonControls2.StatefulButton button4;
        private Controls.FlatComboBox comboBox25;
        private Controls2.NumericUpDown2 numericUpDown40;
        private Labels.DefaultLabel label88;
        private System.Windows.Forms.RichTextBox richTextBox6;
        private System.Windows.Forms.RichTextBox richTextBox7;
        private System.Windows.Forms.RichTextBox richTextBox8;
        private SyvoMex.AnimCheckBox checkBox8;
        private Labels.DefaultLabel label89;
        private Controls.FlatComboBox comboBox26;
        private ButtonControls2.StatefulButton button5;
        private Labels.DefaultLabel label90;
        private Controls.FlatComboBox comboBox27;
        private ButtonControls2.StatefulButton button6;
        private ButtonControls2.StatefulButton button7;
        private ButtonControls2.StatefulButton button8;
        private ButtonControls2.StatefulButton button9;
        private TabPages.DoubleBufferedTabPage tabPage11;
        private ButtonControls2.StatefulButton button10;
        private ButtonControls2.StatefulButton button11;
        private ButtonControls2.StatefulButton button12;
        private ButtonControls2.StatefulButton button13;
        private ButtonControls2.StatefulButton button14;
        private ButtonControls2.StatefulButton button15;
        private Labels.DefaultLabel label91;
        private Labels.DefaultLabel label92;
        private App.Layout.DesignPanel designPanel28;
        private Controls.FlatComboBox comboBox28;
        private Labels.DefaultLabel label93;
        private Controls2.NumericUpDown2 numericUpDown41;
        private Labels.DefaultLabel label94;
        private Controls2.NumericUpDown2 numericUpDown42;
        private Controls2.NumericUpDown2 numericUpDown43;
        private Controls2.NumericUpDown2 numericUpDown44;
        private Labels.DefaultLabel label95;
        private Labels.DefaultLabel label96;
        private SyvoMex.AnimCheckBox checkBox9;
        private SyvoMex.AnimCheckBox checkBox10;
        private SyvoMex.AnimCheckBox checkBox11;
        private SyvoMex.AnimCheckBox checkBox12;
        private SyvoMex.AnimCheckBox checkBox13;
        private SyvoMex.AnimCheckBox checkBox14;
        private SyvoMex.AnimCheckBox checkBox15;
        private SyvoMex.AnimCheckBox checkBox16;
        private SyvoMex.AnimCheckBox checkBox17;
        private SyvoMex.AnimCheckBox checkBox18;
        private ButtonControls2.StatefulButton button16;
        private ButtonControls2.StatefulButton button17;
        private ButtonControls2.StatefulButton button18;
        private ButtonControls2.StatefulButton button19;
        private ButtonControls2.StatefulButton button20;
        private ButtonControls2.StatefulButton button21;
        private ButtonControls2.StatefulButton button22;
        private ButtonControls2.StatefulButton button23;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.PictureBox pictureBox21;
        private System.Windows.Forms.PictureBox pictureBox22;
        private System.Windows.Forms.PictureBox pictureBox23;
        /// <summary>
        /// The twelfth tab page. It is declared among the picture boxes rather than next to the
        /// other tab pages, so declaration order here does not follow the order of the tabs.
        /// </summary>
        private TabPages.DoubleBufferedTabPage tabPage12;
        private Labels.DefaultLabel label97;
        private Labels.DefaultLabel label98;
        private System.Windows.Forms.PictureBox pictureBox24;
        private System.Windows.Forms.PictureBox pictureBox25;
        private System.Windows.Forms.PictureBox pictureBox26;
        private System.Windows.Forms.PictureBox pictureBox27;
        private System.Windows.Forms.PictureBox pictureBox28;
        private System.Windows.Forms.PictureBox pictureBox29;
        private System.Windows.Forms.PictureBox pictureBox30;
        private System.Windows.Forms.PictureBox pictureBox31;
        private System.Windows.Forms.PictureBox pictureBox32;
        private System.Windows.Forms.PictureBox pictureBox33;
        private System.Windows.Forms.PictureBox pictureBox34;
        private System.Windows.Forms.PictureBox pictureBox35;
        private System.Windows.Forms.PictureBox pictureBox36;
        private System.Windows.Forms.PictureBox pictureBox37;
        private System.Windows.Forms.PictureBox pictureBox38;
        private System.Windows.Forms.PictureBox pictureBox39;
        private System.Windows.Forms.PictureBox pictureBox40;
        private System.Windows.Forms.PictureBox pictureBox41;
        private System.Windows.Forms.PictureBox pictureBox42;
        private System.Windows.Forms.PictureBox pictureBox43;
        private System.Windows.Forms.PictureBox pictureBox44;
        private System.Windows.Forms.PictureBox pictureBox45;
        private System.Windows.Forms.PictureBox pictureBox46;
        private System.Windows.Forms.PictureBox pictureBox47;
        private System.Windows.Forms.PictureBox pictureBox48;
        private System.Windows.Forms.PictureBox pictureBox49;
        private System.Windows.Forms.PictureBox pictureBox50;
        private System.Windows.Forms.PictureBox pictureBox51;
        private System.Windows.Forms.PictureBox pictureBox52;
        private System.Windows.Forms.PictureBox pictureBox53;
        private System.Windows.Forms.PictureBox pictureBox54;
        private App.Layout.DesignPanel designPanel29;
        private SyvoMex.QuickControl.AnimRadioButton radioButton7;
        private SyvoMex.QuickControl.AnimRadioButton radioButton8;
        private System.Windows.Forms.PictureBox pictureBox55;
        private System.Windows.Forms.PictureBox pictureBox56;
        private Labels.DefaultLabel label99;
        private System.Windows.Forms.PictureBox pictureBox57;
        private System.Windows.Forms.PictureBox pictureBox58;
        private System.Windows.Forms.PictureBox pictureBox59;
        private System.Windows.Forms.PictureBox pictureBox60;
        private System.Windows.Forms.PictureBox pictureBox61;
        private System.Windows.Forms.PictureBox pictureBox62;
        private System.Windows.Forms.PictureBox pictureBox63;
        private System.Windows.Forms.PictureBox pictureBox64;
        private System.Windows.Forms.PictureBox pictureBox65;
        private System.Windows.Forms.PictureBox pictureBox66;
        /// <summary>
        /// The second colored list box. It is a separate instance from coloredListBox1, with its
        /// own items and selection.
        /// </summary>
        private ListBoxControls.ColoredListBox coloredListBox2;
        /// <summary>
        /// A ContextMenuStrip shows its items only when it is opened, either through a control's
        /// ContextMenuStrip property or by calling Show. Declaring it does not tie it to any
        /// control.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem menuItem9;
        /// <summary>
        /// ToolStripSeparator draws a dividing line between neighboring items and runs no command
        /// when clicked.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator separator1;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ContextMenuStrip contextMenu2;
        private System.Windows.Forms.ToolStripMenuItem menuItem10;
        private System.Windows.Forms.ToolStripMenuItem menuItem11;
        private System.Windows.Forms.ToolStripMenuItem menuItem12;
        private System.Windows.Forms.ToolStripMenuItem menuItem13;
        private System.Windows.Forms.ToolStripMenuItem menuItem14;
        private System.Windows.Forms.ToolStripMenuItem menuItem15;
        private System.Windows.Forms.ToolStripMenuItem menuItem16;
        private System.Windows.Forms.ToolStripMenuItem menuItem17;
        private System.Windows.Forms.ToolStripMenuItem menuItem18;
        private System.Windows.Forms.ToolStripMenuItem menuItem19;
        private System.Windows.Forms.ToolStripSeparator separator3;
        private System.Windows.Forms.ToolStripMenuItem menuItem20;
        private System.Windows.Forms.ToolStripMenuItem menuItem21;
        private System.Windows.Forms.ToolStripSeparator separator4;
        private System.Windows.Forms.ToolStripMenuItem menuItem22;
        private System.Windows.Forms.ToolStripMenuItem menuItem23;
        private System.Windows.Forms.ToolStripMenuItem menuItem24;
        private System.Windows.Forms.ToolStripMenuItem menuItem25;
        private App.Layout.DesignPanel designPanel30;
        /// <summary>
        /// The only CurvePreviewBox field on the form.
        /// </summary>
        private CurveDrawing.CurvePreviewBox curvePreviewBox1;
        private System.Windows.Forms.RichTextBox richTextBox9;
        private System.Windows.Forms.RichTextBox richTextBox10;
        private ButtonControls2.StatefulButton button24;
        private System.Windows.Forms.ToolStripMenuItem menuItem26;
        private System.Windows.Forms.ToolStripMenuItem menuItem27;
        private System.Windows.Forms.ToolStripMenuItem menuItem28;
        private System.Windows.Forms.ToolStripMenuItem menuItem29;
        private System.Windows.Forms.ToolStripMenuItem menuItem30;
        private System.Windows.Forms.ToolStripMenuItem menuItem31;
        private System.Windows.Forms.ToolStripMenuItem menuItem32;
        private System.Windows.Forms.ToolStripSeparator separator5;
        private System.Windows.Forms.ToolStripMenuItem menuItem33;
        private System.Windows.Forms.ToolStripMenuItem menuItem34;
        private System.Windows.Forms.ToolStripMenuItem menuItem35;
        /// <summary>
        /// A ToolStripTextBox hosts an editable text box inside a tool strip or a drop-down menu.
        /// Its Text is separate from the Text of the menu item declared next to it.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem menuItem36;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox2;
        private System.Windows.Forms.ToolStripMenuItem menuItem37;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox3;
        private ButtonControls2.StatefulButton button25;
        private System.Windows.Forms.ToolStripMenuItem menuItem38;
        private System.Windows.Forms.ToolStripSeparator separator6;
        private System.Windows.Forms.ToolStripMenuItem menuItem39;
        private System.Windows.Forms.ToolStripMenuItem menuItem40;
        private System.Windows.Forms.ToolStripSeparator separator7;
        /// <summary>
        /// The third context menu. Its items menuItem41 to menuItem44 and separator8 are declared
        /// right after it, though declaration order does not add them to the menu.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu3;
        private System.Windows.Forms.ToolStripMenuItem menuItem41;
        private System.Windows.Forms.ToolStripMenuItem menuItem42;
        private System.Windows.Forms.ToolStripSeparator separator8;
        private System.Windows.Forms.ToolStripMenuItem menuItem43;
        private System.Windows.Forms.ToolStripMenuItem menuItem44;
        /// <summary>
        /// A second StyledTabControl. The tab pages declared in this class can each belong to only
        /// one tab control's collection at a time.
        /// </summary>
        private StyledTabControls.StyledTabControl tabControl2;
        private Labels.DefaultLabel label100;
        private Labels.DefaultLabel label101;
        private Labels.DefaultLabel label102;
        private Labels.DefaultLabel label103;
        /// <summary>
        /// Two plain Windows Forms panels, the only Panel fields here. The other containers are
        /// DesignPanel instances.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem menuItem45;
        private ButtonControls2.StatefulButton button26;
        private TabPages.DoubleBufferedTabPage tabPage13;
        private TabPages.DoubleBufferedTabPage tabPage14;
        private ButtonControls2.StatefulButton button27;
        /// <summary>
        /// The fourth and last context menu. The menu items and separator declared after it are the
        /// final fields of the class.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu4;
        private System.Windows.Forms.ToolStripMenuItem menuItem46;
        private System.Windows.Forms.ToolStripMenuItem menuItem47;
        private System.Windows.Forms.ToolStripSeparator separator9;
        private System.Windows.Forms.ToolStripMenuItem menuItem48;
        #endregion

        //End UI Code
    }
}
