/*
 * Saves and deletes named export presets for this dialog in an encrypted XML file at configPath,
 * keeping presetCombo in step with that file. SavePreset loads the file, finds the preset
 * container and overwrites the attributes of the first element whose name attribute matches
 * nameFormatBox.Text. If no element matches and the name is not blank, it instead appends a new
 * element and adds a matching ExportLayout to presetCombo. DeletePreset starts only from a combo
 * entry with that name, removes the matching elements from the file, drops the entry and selects
 * the first remaining preset. Both handlers load the file fresh and save it at the end of the
 * call, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SyvoMex;
using SyvoMex.QuickControl;
using System.Xml;
using AnimationModels;

namespace App.Settings
{
    internal partial class ExportDialog : App.Common.TitleBarForm
    {
        /// <summary>
        /// Click handler for saving a preset, which runs only when EnsureConfigFile reports true.
        /// Every step sits inside a try that catches SystemException, so parse and XML errors are
        /// logged at 140 and nothing is shown to the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavePreset(object sender, EventArgs e)
        {
            if (EnsureConfigFile())
            {
                try
                {
                    // The document is reloaded from configPath on every save rather than kept in a
                    // field, and is written back as a whole at 135.
                    XmlDom.EncryptedXmlDocument m_Xml = new XmlDom.EncryptedXmlDocument();
                    m_Xml.Load(this.configPath);
                    if (m_Xml != null)
                    {
                        // When the root element is missing, a new root element is appended to the
                        // document.
                        XmlNode xmlNode = m_Xml.SelectSingleNode(Resources3.StringTable.GetString2(128148));
                        if (xmlNode == null)
                        {
                            m_Xml.AppendChild(m_Xml.CreateElement(Resources3.StringTable.GetString2(94558)));
                        }

                        // The preset container is looked up separately and, when absent, is
                        // created and attached under the root node found at 26.
                        XmlNode xmlNode2 = m_Xml.SelectSingleNode(Resources3.StringTable.GetString2(403266));
                        if (xmlNode2 == null)
                        {
                            xmlNode2 = m_Xml.CreateElement(Resources3.StringTable.GetString2(403014));
                            xmlNode.AppendChild(xmlNode2);
                        }

                        if (xmlNode2 != null)
                        {
                            bool presetUpdated = false;
                            // Each child of the container is treated as an XmlElement, and each of
                            // these is one preset.
                            foreach (XmlElement xmlElement in xmlNode2)
                            {

                                // Presets are keyed by the name in nameFormatBox, compared with
                                // ordinal, case-sensitive string equality. Only the first element
                                // with that name is updated, because the loop breaks after the
                                // match.
                                if (this.nameFormatBox.Text == xmlElement.GetAttribute(Resources3.StringTable.GetString2(73210)))
                                {
                                    // The scope follows the radio buttons: radioImage gives the
                                    // current shape, radioSlide gives the current slide, and
                                    // anything else gives the whole document. radioImage is tested
                                    // first, so it wins if both are checked.
                                    if (this.radioImage.Checked)
                                    {
                                        xmlElement.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurShape.ToString());
                                    }
                                    else
                                    {
                                        if (this.radioSlide.Checked)
                                        {
                                            xmlElement.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurSlide.ToString());
                                        }
                                        else
                                        {
                                            xmlElement.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurDoc.ToString());
                                        }
                                    }

                                    // A checked modelRadio stores size mode 0, otherwise mode 1,
                                    // saved as the enum member's name rather than as the number.
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403350), ((PptExport.ExportSettings.ExportSizeMode)(this.modelRadio.Checked ? 0 : 1)).ToString());
                                    // When an existing preset is updated, the box texts are stored
                                    // exactly as typed, with no parsing. For example, "0800" in
                                    // widthBox stays "0800" here but is saved as "800" by the
                                    // Convert.ToInt32 path used for new presets.
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403364), this.outputPathBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403388), this.fixNameBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(89356), this.widthBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(89370), this.heightBox.Text);
                                    // A transparent background stores a fixed table string here,
                                    // while a new preset stores -1 at 120. Otherwise the picker
                                    // colour is saved as its BGR value.
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(74240), this.chkTransparent.Checked ? Resources3.StringTable.GetString2(78068) : Conversion.ColorMatcher.ToBgrHex(this.colorPicker.Value).ToString());
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(116532), this.borderSpaceBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403406), this.stretchCheck.Checked.ToString());
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403424), this.dpiCustomBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403434), this.chkOverSameName.Checked.ToString());
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403446), this.outBorderBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(403456), this.rowBox.Text);
                                    xmlElement.SetAttribute(Resources3.StringTable.GetString2(77058), this.showNumBox.Text);
                                    presetUpdated = true;
                                    break;
                                }
                            }

                            // This branch runs only when no existing element had the typed name.
                            if (!presetUpdated)
                            {
                                // A blank or whitespace name shows a message and adds nothing. The
                                // file is still saved at 135, along with any root or container
                                // created above.
                                if (string.IsNullOrWhiteSpace(this.nameFormatBox.Text))
                                {
                                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(403488), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
                                }
                                else
                                {
                                    // The ExportLayout receives the same values as the new
                                    // element, so the combo item at 129 holds the parsed settings
                                    // without reading the file again.
                                    ExportLayout layout = new ExportLayout();
                                    XmlElement parent = m_Xml.CreateElement(Resources3.StringTable.GetString2(403320));
                                    parent.SetAttribute(Resources3.StringTable.GetString2(73210), this.nameFormatBox.Text);
                                    if (this.radioImage.Checked)
                                    {
                                        layout.SetAlignment(PptExport.ExportSettings.ExportScope.Export_CurShape);
                                        parent.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurShape.ToString());
                                    }
                                    else
                                    {
                                        if (this.radioSlide.Checked)
                                        {
                                            layout.SetAlignment(PptExport.ExportSettings.ExportScope.Export_CurSlide);
                                            parent.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurSlide.ToString());
                                        }
                                        else
                                        {
                                            layout.SetAlignment(PptExport.ExportSettings.ExportScope.Export_CurDoc);
                                            parent.SetAttribute(Resources3.StringTable.GetString2(403336), PptExport.ExportSettings.ExportScope.Export_CurDoc.ToString());
                                        }
                                    }

                                    // Each assignment sets the layout property first and then
                                    // writes that same value to the attribute, so the two cannot
                                    // differ.
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403350), (layout.ExportModelType = (PptExport.ExportSettings.ExportSizeMode)(this.modelRadio.Checked ? 0 : 1)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403364), layout.DefualtExportPosition = this.outputPathBox.Text);
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403388), layout.ExportFixName = this.fixNameBox.Text);
                                    // Convert.ToInt32 throws FormatException for input such as
                                    // "abc" and OverflowException for values beyond int range.
                                    // Both are SystemExceptions, so the handler jumps to 140
                                    // before 128, and the element is neither appended nor saved.
                                    parent.SetAttribute(Resources3.StringTable.GetString2(89356), (layout.CustomWidth = Convert.ToInt32(this.widthBox.Text)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(89370), (layout.CustomHeight = Convert.ToInt32(this.heightBox.Text)).ToString());
                                    // -1 marks a transparent background; any other value is the
                                    // BGR number from ColorMatcher.
                                    parent.SetAttribute(Resources3.StringTable.GetString2(74240), (layout.BackColor = this.chkTransparent.Checked ? -1 : Conversion.ColorMatcher.ToBgrHex(this.colorPicker.Value)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(116532), (layout.BorderSpace = Convert.ToInt32(this.borderSpaceBox.Text)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403406), (layout.IsStreach = this.stretchCheck.Checked).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403424), (layout.ExportDpi = Convert.ToInt32(this.dpiCustomBox.Text)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403434), (layout.OverSameName = this.chkOverSameName.Checked).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403446), (layout.OutBorder = Convert.ToInt32(this.outBorderBox.Text)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(403456), (layout.InBorder = Convert.ToInt32(this.rowBox.Text)).ToString());
                                    parent.SetAttribute(Resources3.StringTable.GetString2(77058), (layout.ShowNum = Convert.ToInt32(this.showNumBox.Text)).ToString());
                                    // The element is attached to the container before the combo
                                    // item is added.
                                    xmlNode2.AppendChild(parent);
                                    this.presetCombo.Items.Add(new ValueItem(layout, this.nameFormatBox.Text, null));
                                    Dialogs3.MessageDisplay.Show2(string.Format(Resources3.StringTable.GetString2(403502), this.nameFormatBox.Text), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
                                }
                            }
                        }

                        // The save happens after either the update or the append, and also after a
                        // blank-name refusal.
                        m_Xml.Save(this.configPath);
                    }
                }
                catch (SystemException exception)
                {
                    // Only the exception message is logged. The open XML document is discarded, so
                    // the file keeps its last saved content.
                    ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(403526), exception.Message, true);
                }
            }
        }
        /// <summary>
        /// Click handler for deleting a preset. It does nothing and shows no message unless
        /// presetCombo holds a ValueItem whose StrText equals nameFormatBox.Text exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeletePreset(object sender, EventArgs e)
        {
            foreach (object entry in this.presetCombo.Items)
            {
                ValueItem item = entry as ValueItem;
                if (item != null && this.nameFormatBox.Text == item.StrText)
                {
                    XmlDom.EncryptedXmlDocument xmlDoc = new XmlDom.EncryptedXmlDocument();
                    // Unlike SavePreset, this load sits outside any try block, so a missing or
                    // unreadable file throws out of the handler.
                    xmlDoc.Load(this.configPath);
                    XmlNode xmlNode = xmlDoc.SelectSingleNode(Resources3.StringTable.GetString2(403266));
                    if (xmlNode != null)
                    {
                        // Every element with the matching name is removed from the container, not
                        // just the first, and a missing container is simply skipped.
                        foreach (XmlElement xmlElement in xmlNode)
                        {
                            if (this.nameFormatBox.Text == xmlElement.GetAttribute(Resources3.StringTable.GetString2(73210)))
                            {
                                xmlNode.RemoveChild(xmlElement);
                            }
                        }
                    }

                    // The confirmation appears before the combo entry is removed and before the
                    // file is saved.
                    Dialogs3.MessageDisplay.Show2(string.Format(Resources3.StringTable.GetString2(403556), item.StrText), this, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
                    // The entry is removed while presetCombo.Items is still being enumerated, and
                    // the break at 179 ends the loop so enumeration does not continue.
                    this.presetCombo.Items.Remove(entry);
                    // When presets remain, the first one is selected and its name is copied into
                    // nameFormatBox. When none remain, the box keeps the deleted name.
                    if (this.presetCombo.Items.Count > 0)
                    {
                        this.presetCombo.SelectedIndex = 0;
                        ValueItem firstItem = this.presetCombo.Items[0] as ValueItem;
                        if (firstItem != null)
                        {
                            this.nameFormatBox.Text = firstItem.StrText;
                        }
                    }

                    // The modified document is written back only once, after both the file and the
                    // combo have been updated.
                    xmlDoc.Save(this.configPath);
                    break;
                }
            }
        }
    }
}
