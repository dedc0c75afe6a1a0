/*
 * Lets the user change the active PowerPoint presentation's slide size by picking from or editing
 * a named list of sizes, while keeping every shape's centre at the same offset from the slide
 * centre. On load, the dialog records each shape on every slide, including group members: its
 * centre offset, its size and the font size of each text run. It then fills the width and height
 * boxes from the current slide size and fills the list from an XML config file whose path is kept
 * in the registry, adding six preset sizes when the file gives none. Choosing an entry or editing
 * a box while the check box is ticked applies that size at once and replays the recorded layout.
 * OK applies the box values, rewrites the file's list from the list box and closes; the exit
 * button restores the size read at construction. Every replay uses the nodes built by Load, so a
 * resize before Load has run moves no shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ActivityLogging;
using AnimationModels;
using App.Animation.Shared;
using App.Common;
using App.Controls2;
using App.Layout;
using Controls2;
using Labels;
using ListBoxControls;
using PowerPointTools2;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using RegistryAccess;
using Resources3;
using Telemetry.Usage;
using XmlDom;

namespace SlideResizer
{
    /// <summary>
    /// Disposes itself on both OK and exit, then brings the PowerPoint application window back to
    /// the front.
    /// </summary>
    class SlideResizeDialog : TitleBarForm
    {
        /// <summary>
        /// Read in the constructor before any handler can change the slide, so exit can restore it.
        /// </summary>
        private SizeF originalSlideSize;
        /// <summary>
        /// Stays "" when the registry lookup throws. EnsureConfigFile then returns false, so
        /// nothing is loaded or saved and the list shows only the presets.
        /// </summary>
        private string configPath;
        /// <summary>
        /// Holds one node per top-level shape across all slides, filled by SlideResizeDialog_Load.
        /// Group members hang under their group's node.
        /// </summary>
        private List<ShapeNode> shapeNodes;
        private IContainer components;
        private DesignPanel panel;
        private ToolTip toolTip;
        private NumericUpDown2 heightBox;
        private NumericUpDown2 widthBox;
        private DefaultLabel labelFigure;
        private DefaultLabel labelName;
        private NumericUpDown2 nameBox;
        private DefaultLabel labelHeight;
        private AnimCheckBox liveResizeCheckBox;
        private DefaultLabel labelWidth;
        private DefaultLabel labelList;
        private ColoredListBox listPaper;
        private PaStyleButton buttonOK;
        private PaStyleButton buttonUpdate;
        private PaStyleButton buttonAdd;
        public SlideResizeDialog()
        {
            originalSlideSize = new SizeF();
            configPath = "";
            shapeNodes = new List<ShapeNode>();
            InitializeComponent();

            UsageTracker.GetInstance().Record(StringTable.GetString2(330140), StringTable.GetString2(402226), StringTable.GetString2(65962), "导入还原PPT");

            // Read here rather than in Load so the value is fixed before any live resize can alter
            // it.
            originalSlideSize = PowerPointHelpers.GetSlideSize();//幻灯片大小
            try
            {
                RegistryHelper registry = RegistryHelper.GetInstance();
                string basePath = (string)registry.Read(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(107422), StringTable.GetString2(107498));
                // If the registry lacks the value, it is created as the base path plus a fixed
                // suffix and used at once. Otherwise the stored path is used. Any exception leaves
                // configPath as "".
                if (!registry.CheckValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(402252)))
                {
                    registry.Save(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(402252), basePath + StringTable.GetString2(402286), Microsoft.Win32.RegistryValueKind.String);
                    this.configPath = basePath + StringTable.GetString2(402286);
                }
                else
                {
                    this.configPath = (string)registry.Read(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(94354), StringTable.GetString2(402252));
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Returns true when the config file holds a root element, creating the file if needed. A
        /// file that exists but cannot be parsed throws XmlException, which is a SystemException,
        /// so the method returns false and leaves that file untouched.
        /// </summary>
        private bool EnsureConfigFile()
        {
            try
            {
                if (System.IO.File.Exists(this.configPath))
                {
                    EncryptedXmlDocument melement = new EncryptedXmlDocument();
                    melement.XmlResolver = null;
                    melement.Load(this.configPath);
                    if (melement == null)
                        return false;
                    else
                    {
                        if (melement.DocumentElement != null)
                            return true;
                    }
                }
                // Reached when the file is missing or has no root element. It writes a config root
                // with an empty slideSize child over whatever was there.
                EncryptedXmlDocument newXmlDoc = new EncryptedXmlDocument();
                newXmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

                XmlElement melement1 = newXmlDoc.CreateElement("config");
                XmlElement ucelement = newXmlDoc.CreateElement("slideSize");

                melement1.AppendChild(ucelement);
                newXmlDoc.AppendChild(melement1);

                newXmlDoc.Save(this.configPath);
            }
            catch (SystemException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Applies the typed size, then stores the whole list in the config file, then closes.
        /// Convert.ToSingle parses with the current culture, and non-numeric text throws before the
        /// slide is changed.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            SlideResizeDialog.SizeEntry sizeEntry = new SlideResizeDialog.SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text));
            PowerPointHelpers.SetSlideSize(new SizeF(sizeEntry.Width, sizeEntry.Height));
            try
            {
                // Layout errors are swallowed so that the list is still saved and the dialog still
                // closes.
                this.ApplyShapeLayout(new SizeF(sizeEntry.Width, sizeEntry.Height));
            }

            catch
            {

            }
            if (EnsureConfigFile())
            {

                try
                {
                    EncryptedXmlDocument mxmlDocument = new EncryptedXmlDocument();
                    mxmlDocument.XmlResolver = null;
                    mxmlDocument.Load(configPath);

                    if (mxmlDocument != null)
                    {
                        XmlNode mxmlNode1 = mxmlDocument.SelectSingleNode("/config");
                        if (mxmlNode1 == null)
                        {
                            mxmlNode1 = mxmlDocument.CreateElement("config");
                            mxmlDocument.AppendChild(mxmlNode1);
                        }
                        XmlNode mxmlNode2 = mxmlDocument.SelectSingleNode("/config/slideSize");
                        if (mxmlNode2 == null)
                        {
                            mxmlNode2 = mxmlDocument.CreateElement("slideSize");
                            mxmlNode1.AppendChild(mxmlNode2);
                        }
                        if (mxmlNode2 != null)
                        {
                            // The file's entries are replaced by the list, so a deleted entry
                            // stays deleted. List entries that share a name are merged into one
                            // <size> element, the later one giving its width and height.
                            mxmlNode2.RemoveAll();
                            // The casts assume every item is a ValueItem wrapping a SizeEntry.
                            // Every Add in this class builds items that way.
                            foreach (object mobj in this.listPaper.Items)
                            {
                                ValueItem item =
                                    mobj as ValueItem;
                                SlideResizeDialog.SizeEntry itemSize =
                                    item.ObjValue as SlideResizeDialog.SizeEntry;

                                bool mbool = false;
                                // Example: list entries A (720 x 540), B (960 x 540) and A (1024 x
                                // 768) become two size elements. A comes first, with width 1024
                                // and height 768.
                                foreach (XmlElement mxmlElement2 in mxmlNode2)
                                {
                                    if (item.StrText == mxmlElement2.GetAttribute("name"))
                                    {
                                        mxmlElement2.SetAttribute("width",
                                            itemSize.Width.ToString());
                                        mxmlElement2.SetAttribute("height",
                                            itemSize.Height.ToString());
                                        mbool = true;
                                        break;
                                    }
                                }
                                if (!mbool)
                                {
                                    XmlElement mxmlElement3 = mxmlDocument.CreateElement("size");
                                    mxmlElement3.SetAttribute("width", itemSize.Width.ToString());
                                    mxmlElement3.SetAttribute("height", itemSize.Height.ToString());
                                    mxmlElement3.SetAttribute("name", item.StrText);
                                    mxmlNode2.AppendChild(mxmlElement3);
                                }
                            }
                        }
                    }
                    // Runs only when loading succeeded, so a failed load writes nothing. The
                    // exception message is logged instead.
                    mxmlDocument.Save(configPath);
                }
                catch (SystemException mSystemException)
                {
                    XmlActivityLogger.GetInstance().WriteEntry("slideSize", mSystemException.Message, true);
                }
            }
            this.Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        protected override void buttonExit_Click(object sender, EventArgs e)
        {
            // Restores the size read at construction and moves shapes back to their recorded
            // centre offsets, sizes and font sizes.
            PowerPointHelpers.SetSlideSize(originalSlideSize);
            this.ApplyShapeLayout(originalSlideSize);
            DialogResult = DialogResult.Cancel;
            this.Dispose();
            afterClose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        /// <summary>
        /// Sets the slide size when the box becomes ticked but, unlike the other handlers, does not
        /// replay the shape layout. Unticking changes nothing.
        /// </summary>
        private void LiveResizeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SizeEntry sizeEntry = new SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text));
            if (liveResizeCheckBox.Checked)
            {
                PowerPointHelpers.SetSlideSize(new SizeF(sizeEntry.Width, sizeEntry.Height));
            }
        }
        /// <summary>
        /// Wired to buttonAdd's Click in InitializeComponent. It removes the entry only from the
        /// list; the file changes when OK rewrites it.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (this.listPaper.SelectedItem != null)
            {
                this.listPaper.Items.Remove(this.listPaper.SelectedItem);
                this.listPaper.Invalidate();
            }
        }
        /// <summary>
        /// Appends an entry from the current boxes without checking the name. A repeated name is
        /// merged into one element when OK saves the list.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            this.listPaper.Items.Add(new ValueItem(new SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text)), nameBox.Text, null));
            this.listPaper.Invalidate();
        }

        /// <summary>
        /// Wired to buttonUpdate. With a selection, it changes that entry's SizeEntry object and
        /// name in place, since SizeEntry is a class held by reference. With no selection, it
        /// appends a new entry instead.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            ValueItem item =
                listPaper.SelectedItem as ValueItem;
            if (item != null)
            {
                SlideResizeDialog.SizeEntry sizeEntry =
                    item.ObjValue as SlideResizeDialog.SizeEntry;
                sizeEntry.Width = System.Convert.ToSingle(widthBox.Text);
                sizeEntry.Height = System.Convert.ToSingle(heightBox.Text);
                item.ObjValue = sizeEntry;
                item.StrText = nameBox.Text;
            }
            else
            {
                this.listPaper.Items.Add(new ValueItem(new SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text)), nameBox.Text, null));
            }
            this.listPaper.Invalidate();
        }
        /// <summary>
        /// Copies the selected entry into the name, width and height boxes. When live resize is
        /// ticked, it also applies the size and replays the shape layout.
        /// </summary>
        private void ListPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            object mobj = this.listPaper.SelectedItem;
            ValueItem item =
                mobj as ValueItem;
            if (item == null)
                return;
            SlideResizeDialog.SizeEntry sizeEntry =
                item.ObjValue as SlideResizeDialog.SizeEntry;
            nameBox.Text = item.StrText;
            heightBox.Text = sizeEntry.Height.ToString();
            widthBox.Text = sizeEntry.Width.ToString();
            if (liveResizeCheckBox.Checked)
            {
                var mSizeF = new SizeF(sizeEntry.Width, sizeEntry.Height);
                PowerPointHelpers.SetSlideSize(mSizeF);
                this.ApplyShapeLayout(mSizeF);
            }
        }
        /// <summary>
        /// Order matters here: shapes are recorded against the size at load time, before any
        /// handler can resize the slide, and the list must be filled before the matching entry can
        /// be selected.
        /// </summary>
        private void SlideResizeDialog_Load(object sender, EventArgs e)
        {
            System.Drawing.SizeF mSizeF =
                PowerPointHelpers.GetSlideSize();
            Microsoft.Office.Interop.PowerPoint.Slides mslides =
                PowerPointHelpers.GetActivePresentation().Slides;
            foreach (Microsoft.Office.Interop.PowerPoint.Slide mslide in mslides)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape Mshape in mslide.Shapes)
                {
                    shapeNodes.Add(new SlideResizeDialog.ShapeNode(Mshape, mSizeF));
                }
            }
            heightBox.Text = mSizeF.Height.ToString();
            widthBox.Text = mSizeF.Width.ToString();
            listPaper.Items.Clear();
            bool mb = false;
            {
                if (EnsureConfigFile())
                {
                    try
                    {
                        EncryptedXmlDocument mxmlDocument = new EncryptedXmlDocument();
                        mxmlDocument.XmlResolver = null;
                        mxmlDocument.Load(configPath);
                        if (mxmlDocument != null)
                        {
                            XmlNode mxmlNode1 = mxmlDocument.SelectSingleNode("/config");
                            if (mxmlNode1 == null)
                            {
                                mxmlDocument.AppendChild(mxmlDocument.CreateElement("config"));
                            }
                            XmlNode mxmlNode2 = mxmlDocument.SelectSingleNode("/config/slideSize");
                            if (mxmlNode2 == null)
                            {
                                mxmlNode2 = mxmlDocument.CreateElement("slideSize");
                                mxmlNode1.AppendChild(mxmlNode2);
                            }
                            if (mxmlNode2 != null)
                            {
                                foreach (XmlElement mxmlElement2 in mxmlNode2.ChildNodes)
                                {
                                    // Missing attributes fall back to 720 x 540 and the name
                                    // "mDefaultValue", so a bare size element still yields an
                                    // entry.
                                    float m_width = (mxmlElement2.HasAttribute("width")
                                            ? System.Convert.ToSingle(mxmlElement2.GetAttribute("width"))
                                            : 720f);
                                    float m_height = (mxmlElement2.HasAttribute("height")
                                            ? System.Convert.ToSingle(mxmlElement2.GetAttribute("height"))
                                            : 540f);
                                    string m_name = (mxmlElement2.HasAttribute("name")
                                        ? mxmlElement2.GetAttribute("name")
                                        : ("mDefaultValue"));
                                    listPaper.Items.Add(new ValueItem(new SizeEntry(m_width, m_height), m_name, null));
                                    mb = true;
                                }
                            }
                        }
                        // Writes the document back even though only reading took place.
                        mxmlDocument.Save(configPath);
                    }
                    catch (SystemException mSystemException)
                    {
                        XmlActivityLogger.GetInstance().WriteEntry("slideSize", mSystemException.Message, true);
                    }
                }
                // The presets are added only when the file gave no size elements, including when
                // the file could not be read.
                if (!mb)
                {
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(756, 1008), "14.67\" x 10.49\"", null));
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(540, 780), "9.5\" x 13.33\"", null));
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(720, 540), "12.19\" x 9.14\"", null));
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(960, 540), "16.93\" x 9.52\"", null));
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(720, 450), "12.19\" x 7.52\"", null));
                    this.listPaper.Items.Add(new ValueItem(new SizeEntry(576, 720), "10\" x 13\"", null));
                }
                foreach (object o in this.listPaper.Items)
                {
                    ValueItem item =
                        o as ValueItem;
                    SlideResizeDialog.SizeEntry sizeEntry =
                        item.ObjValue as SlideResizeDialog.SizeEntry;
                    // The 0.0001 tolerance absorbs float rounding between the stored size and the
                    // size PowerPoint reports. Selecting the item raises SelectedIndexChanged,
                    // which rewrites the boxes and, if live resize is ticked, re-applies the same
                    // size.
                    if (System.Math.Abs(sizeEntry.Height - mSizeF.Height) <= 0.0001f && System.Math.Abs(sizeEntry.Width - mSizeF.Width) <= 0.0001f)
                    {
                        this.listPaper.SelectedItem = o;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replays each top-level node; group nodes recurse into their members.
        /// </summary>
        private void ApplyShapeLayout(System.Drawing.SizeF slideSize)
        {
            foreach (ShapeNode node in shapeNodes)
            {
                node.ApplyTo(slideSize);
            }
        }
        private void WidthBox_ValueChanged(object sender, EventArgs e)
        {
            SlideResizeDialog.SizeEntry sizeEntry = new SlideResizeDialog.SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text));
            if (liveResizeCheckBox.Checked)
            {
                var mSizeF = new SizeF(sizeEntry.Width, sizeEntry.Height);
                PowerPointHelpers.SetSlideSize(mSizeF);
                this.ApplyShapeLayout(mSizeF);
            }
        }
        private void HeightBox_ValueChanged(object sender, EventArgs e)
        {
            SlideResizeDialog.SizeEntry sizeEntry = new SlideResizeDialog.SizeEntry(System.Convert.ToSingle(widthBox.Text), System.Convert.ToSingle(heightBox.Text));
            if (liveResizeCheckBox.Checked)
            {
                var mSizeF = new SizeF(sizeEntry.Width, sizeEntry.Height);
                PowerPointHelpers.SetSlideSize(mSizeF);
                ApplyShapeLayout(mSizeF);
            }
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and wires the handlers: buttonAdd calls DeleteButton_Click,
        /// buttonUpdate calls UpdateButton_Click, buttonOK calls OkButton_Click, both number boxes
        /// report value changes, and Load fills the dialog. The initial "540" in both boxes is
        /// overwritten by Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager computerResourceManager =
                new System.ComponentModel.ComponentResourceManager(typeof(SlideResizeDialog));
            panel = new DesignPanel();
            buttonAdd = new PaStyleButton();
            nameBox = new NumericUpDown2();
            buttonUpdate = new PaStyleButton();
            listPaper = new ColoredListBox();
            heightBox = new NumericUpDown2();
            labelHeight = new DefaultLabel();
            labelWidth = new DefaultLabel();
            widthBox = new NumericUpDown2();
            labelName = new DefaultLabel();
            labelFigure = new DefaultLabel();
            toolTip = new System.Windows.Forms.ToolTip(components);
            liveResizeCheckBox = new AnimCheckBox();
            labelList = new DefaultLabel();
            buttonOK = new PaStyleButton();
            panel.SuspendLayout();
            SuspendLayout();
            panel.BackColor = System.Drawing.Color.White;
            panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel.DrawBottomLine = true;
            panel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            panel.DrawLeftLine = true;
            panel.DrawRightLine = true;
            panel.DrawTopLine = true;
            panel.ShowBorder = false;
            panel.BorderWidth = 2;
            panel.Controls.Add(this.buttonAdd);
            panel.Controls.Add(this.nameBox);
            panel.Controls.Add(this.buttonUpdate);
            panel.Controls.Add(this.listPaper);
            panel.Controls.Add(this.heightBox);
            panel.Controls.Add(this.labelHeight);
            panel.Controls.Add(this.labelWidth);
            panel.Controls.Add(this.widthBox);
            panel.Controls.Add(this.labelName);
            panel.Controls.Add(this.labelFigure);
            panel.Location = new System.Drawing.Point(17, 65);
            panel.Name = "panel1";
            panel.BottomBorderOffset = 0;
            panel.RightBorderOffset = 0;
            panel.Size = new System.Drawing.Size(447, 157);
            panel.TabIndex = 28;
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            {
                PaStyleButton mpaThemeButton1 = buttonAdd;
                mpaThemeButton1.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
                mpaThemeButton1.Location = new System.Drawing.Point(260, 36);
                mpaThemeButton1.Name = "buttonDelete";
                mpaThemeButton1.Size = new System.Drawing.Size(83, 29);
                mpaThemeButton1.TabIndex = 88;
                mpaThemeButton1.Text = "删除";
                mpaThemeButton1.Click += new System.EventHandler(this.DeleteButton_Click);
            }

            nameBox.BoundControl = null;
            nameBox.SetTagValue(null);
            nameBox.LayoutType = NumericUpDown2.LayoutKind.None;
            nameBox.DecimalPlaces = 2;
            nameBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            nameBox.ShowUnit = false;
            nameBox.SetHideSelection(true);
            nameBox.ImeMode = System.Windows.Forms.ImeMode.On;
            nameBox.StepSize = 0.01F;
            nameBox.ValueType = NumericTextBox.InputType.String;
            nameBox.Location = new System.Drawing.Point(260, 4);
            nameBox.Margin = new System.Windows.Forms.Padding(1);
            nameBox.MaximumValue = 169056;
            nameBox.SetMaxLength(32767);
            nameBox.MinimumValue = 0;
            nameBox.MinimumSize = new System.Drawing.Size(0, 18);
            nameBox.MixedState = false;
            nameBox.SetMultiline(true);
            nameBox.Name = "textBoxItemName";
            nameBox.Size = new System.Drawing.Size(178, 24);
            nameBox.UnitSuffix = "";
            nameBox.TabIndex = 92;
            nameBox.Text = StringTable.GetString2(57768);
            nameBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            nameBox.TextColor = System.Drawing.SystemColors.WindowText;
            {
                PaStyleButton mpaThemeButton1 = buttonUpdate;
                mpaThemeButton1.Location = new System.Drawing.Point(355, 36);
                mpaThemeButton1.Name = "buttonClone";
                mpaThemeButton1.Size = new System.Drawing.Size(83, 29);
                mpaThemeButton1.TabIndex = 88;
                mpaThemeButton1.Text = "克隆";
                mpaThemeButton1.Click += new System.EventHandler(this.UpdateButton_Click);
            }

            listPaper.BackgroundImage = ((System.Drawing.Image)(computerResourceManager.GetObject("listPaper.BackgroundImage")));
            listPaper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            listPaper.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            listPaper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            listPaper.EnableComplexItems = true;
            listPaper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            listPaper.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            listPaper.FormattingEnabled = true;
            listPaper.IconOffset = 2;
            listPaper.ItemBackColor = System.Drawing.Color.White;
            listPaper.ItemHeight = 16;
            listPaper.SelectedBackColor = System.Drawing.Color.FromArgb(251, 211, 205);
            listPaper.Location = new System.Drawing.Point(3, 4);
            listPaper.Name = "listPaper";
            listPaper.SelectedBorderColor = System.Drawing.Color.FromArgb(251, 211, 205);
            listPaper.ShowNewIcon = true;
            listPaper.TooltipsEnabled = true;
            listPaper.Size = new System.Drawing.Size(173, 146);
            listPaper.TabIndex = 91;
            listPaper.ItemTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            listPaper.SelectedTextColor = System.Drawing.Color.FromArgb(66, 66, 66);
            listPaper.TextOffset = new System.Drawing.Size(0, 0);
            listPaper.SelectedIndexChanged += new System.EventHandler(this.ListPaper_SelectedIndexChanged);

            heightBox.BackColor = System.Drawing.Color.White;
            heightBox.BoundControl = null;
            heightBox.SetTagValue(null);
            heightBox.LayoutType = NumericUpDown2.LayoutKind.Bottom | NumericUpDown2.LayoutKind.Left;
            heightBox.DecimalPlaces = 4;
            heightBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            heightBox.ShowUnit = true;
            heightBox.SetHideSelection(true);
            heightBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            heightBox.StepSize = 1;
            heightBox.ValueType = NumericTextBox.InputType.Single;
            heightBox.Location = new System.Drawing.Point(262, 117);
            heightBox.Margin = new System.Windows.Forms.Padding(1);
            heightBox.MaximumValue = 2147483647;
            heightBox.SetMaxLength(32767);
            heightBox.MinimumValue = 1;
            heightBox.MinimumSize = new System.Drawing.Size(2, 18);
            heightBox.MixedState = false;
            heightBox.SetMultiline(true);
            heightBox.Name = "height";
            heightBox.Size = new System.Drawing.Size(176, 24);
            heightBox.UnitSuffix = "0";
            heightBox.TabIndex = 89;
            heightBox.Text = "540";
            heightBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            heightBox.TextColor = System.Drawing.SystemColors.WindowText;
            heightBox.AddValueChangedHandler(new EventHandler(this.HeightBox_ValueChanged));

            labelHeight.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelHeight.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            labelHeight.Location = new System.Drawing.Point(185, 121);
            labelHeight.Name = "label3";
            labelHeight.Size = new System.Drawing.Size(71, 17);
            labelHeight.TabIndex = 85;
            labelHeight.Text = @"height (pt)";

            labelWidth.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelWidth.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            labelWidth.Location = new System.Drawing.Point(185, 82);
            labelWidth.Name = "label1";
            labelWidth.Size = new System.Drawing.Size(71, 17);
            labelWidth.TabIndex = 85;
            labelWidth.Text = @"width (pt)";

            widthBox.BackColor = System.Drawing.Color.White;
            widthBox.BoundControl = null;
            widthBox.SetTagValue(null);
            widthBox.LayoutType = NumericUpDown2.LayoutKind.Bottom | NumericUpDown2.LayoutKind.Left;
            widthBox.DecimalPlaces = 4;
            widthBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            widthBox.ShowUnit = true;
            widthBox.SetHideSelection(true);
            widthBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            widthBox.StepSize = 1;
            widthBox.ValueType = NumericTextBox.InputType.Single;
            widthBox.Location = new System.Drawing.Point(262, 78);
            widthBox.Margin = new System.Windows.Forms.Padding(1);
            widthBox.MaximumValue = 2147483647;
            widthBox.SetMaxLength(32767);
            widthBox.MinimumValue = 1;
            widthBox.MinimumSize = new System.Drawing.Size(2, 18);
            widthBox.MixedState = false;
            widthBox.SetMultiline(true);
            widthBox.Name = "width";
            widthBox.Size = new System.Drawing.Size(176, 24);
            widthBox.UnitSuffix = "0";
            widthBox.TabIndex = 90;
            widthBox.Text = "540";
            widthBox.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            widthBox.TextColor = System.Drawing.SystemColors.WindowText;
            widthBox.AddValueChangedHandler(new EventHandler(this.WidthBox_ValueChanged));

            labelName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelName.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            labelName.Location = new System.Drawing.Point(185, 7);
            labelName.Name = "labelname";
            labelName.Size = new System.Drawing.Size(59, 17);
            labelName.TabIndex = 87;
            labelName.Text = @"Name:";

            labelFigure.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelFigure.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            labelFigure.Location = new System.Drawing.Point(185, 41);
            labelFigure.Name = "labelfogure";
            labelFigure.Size = new System.Drawing.Size(71, 17);
            labelFigure.TabIndex = 87;
            labelFigure.Text = @"Diagram:";

            liveResizeCheckBox.AutoSize = true;
            liveResizeCheckBox.BackColor = System.Drawing.Color.Transparent;
            liveResizeCheckBox.BindData = null;
            liveResizeCheckBox.BRectangle = true;
            liveResizeCheckBox.Font = new System.Drawing.Font("微软雅黑", 9F);
            liveResizeCheckBox.Location = new System.Drawing.Point(278, 236);
            liveResizeCheckBox.Name = "checkBoxRelativeSide";
            liveResizeCheckBox.Size = new System.Drawing.Size(75, 21);
            liveResizeCheckBox.TabIndex = 39;
            liveResizeCheckBox.Text = "等比调节";
            liveResizeCheckBox.UseVisualStyleBackColor = false;
            this.liveResizeCheckBox.CheckedChanged += new System.EventHandler(this.LiveResizeCheckBox_CheckedChanged);

            labelList.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            labelList.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            labelList.Location = new System.Drawing.Point(17, 44);
            labelList.Name = "label14";
            labelList.Size = new System.Drawing.Size(68, 20);
            labelList.TabIndex = 87;
            labelList.Text = "素材列表：";

            {
                PaStyleButton mpaThemeButton1 = buttonOK;
                mpaThemeButton1.Location = new System.Drawing.Point(372, 231);
                mpaThemeButton1.Name = "buttonOK";
                mpaThemeButton1.Size = new System.Drawing.Size(83, 29);
                mpaThemeButton1.TabIndex = 88;
                mpaThemeButton1.Text = "确定";
                mpaThemeButton1.Click += new System.EventHandler(this.OkButton_Click);
            }

            AllowDrop = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackgroundImage = ((System.Drawing.Image)(computerResourceManager.GetObject("$this.BackgroundImage")));
            ClientSize = new System.Drawing.Size(477, 272);
            Controls.Add(this.buttonOK);
            Controls.Add(this.liveResizeCheckBox);
            Controls.Add(this.panel);
            Controls.Add(labelList);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportVoicePPT";
            Text = "导入还原PPT";
            this.Load += new System.EventHandler(this.SlideResizeDialog_Load);
            Controls.SetChildIndex(this.labelList, 0);
            Controls.SetChildIndex(this.panel, 0);
            Controls.SetChildIndex(this.liveResizeCheckBox, 0);
            Controls.SetChildIndex(this.buttonOK, 0);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Records one shape's placement relative to the slide centre so it can be replayed for any
        /// slide size. Group shapes carry a node for each member.
        /// </summary>
        private class ShapeNode
        {
            private Microsoft.Office.Interop.PowerPoint.Shape shape;
            /// <summary>
            /// X and Y hold the offset of the shape's centre from the slide centre, not its
            /// top-left corner; Width and Height are the recorded size.
            /// </summary>
            private System.Drawing.RectangleF bounds;
            /// <summary>
            /// Holds the size of each text run at capture time. It stays empty when the shape
            /// has no text frame, and ApplyTo then never reads it.
            /// </summary>
            private List<float> runSizes;
            public List<ShapeNode> children;
            public ShapeNode(Microsoft.Office.Interop.PowerPoint.Shape Mshape, System.Drawing.SizeF mSizeF)
            {
                bounds = new System.Drawing.RectangleF();
                children = new List<ShapeNode>();
                runSizes = new List<float>();
                shape = Mshape;
                // Example: on a 720 x 540 slide, a shape with Left 100 and Width 200 has its
                // centre at x 200, giving 200 + 0 - 360 = -160.
                bounds = new System.Drawing.RectangleF(Mshape.Left + Mshape.Width / 2f - mSizeF.Width / 2f, Mshape.Top + Mshape.Height / 2f - mSizeF.Height / 2f, Mshape.Width, Mshape.Height);
                if (Mshape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // Runs(-1, -1) spans the whole text range. Runs are then read one at a time by
                    // their 1-based index.
                    int runCount = Mshape.TextFrame.TextRange.Runs(-1, -1).Count;
                    for (int i = 1; i <= runCount; i++)
                    {
                        runSizes.Add(Mshape.TextFrame.TextRange.Runs(i, 1).Font.Size);
                    }
                }
                // Members are recorded with the same slide size, so their offsets are also
                // relative to the slide centre. Errors while walking the members are swallowed and
                // keep the members recorded so far.
                if (Mshape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    try
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape Mshape2 in Mshape.GroupItems)
                        {
                            children.Add(new SlideResizeDialog.ShapeNode(Mshape2, mSizeF));
                        }
                    }
                    catch (System.SystemException)
                    {
                    }
                }
            }
            /// <summary>
            /// Example: with X = -160 and Width 200, a 960-wide slide gives Left = 480 - 160 - 100
            /// = 220, putting the centre at 320, which is still 160 left of the slide centre. Width
            /// and height are set back to the recorded values.
            /// </summary>
            public void ApplyTo(System.Drawing.SizeF slideSize)
            {
                shape.Left = slideSize.Width / 2f + bounds.Left - bounds.Width / 2f;
                shape.Top = slideSize.Height / 2f + bounds.Top - bounds.Height / 2f;
                shape.Width = bounds.Width;
                shape.Height = bounds.Height;
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    for (int i = 0; i < runSizes.Count; i++)
                    {
                        // Indexes by the runs recorded at capture time. If the text now has more
                        // runs, the extra ones keep their font size.
                        shape.TextFrame.TextRange.Runs(i + 1, 1).Font.Size = runSizes[i];
                    }
                }
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Members are replayed after the group itself, so their recorded positions and
                    // sizes win over any change the group move made to them.
                    if (children.Count > 0)
                    {
                        foreach (ShapeNode child in children)
                        {
                            child.ApplyTo(slideSize);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A class rather than a struct, so list items share one mutable instance that
        /// UpdateButton_Click changes in place.
        /// </summary>
        private class SizeEntry
        {
            public float Width;
            public float Height;
            public SizeEntry(float width, float height)
            {
                Width = width;
                Height = height;
            }
        }
    }
}
