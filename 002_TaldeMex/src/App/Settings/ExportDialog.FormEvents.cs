/*
 * Fills the export dialog's preset list when the form loads and keeps the preview and border limit
 * in step with the size boxes. The load handler reads preset elements from the configuration file
 * into ExportLayout objects. Each layout is wrapped in a ValueItem and added to presetCombo. If no
 * saved preset was read, two built-in presets are added instead. The width, height and option
 * handlers each end by calling DrawPreview, so any change to those inputs redraws the preview.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using ActivityLogging;
using AnimationModels;
using App.Common;
using Controls;
using Controls2;
using PptExport;
using Resources3;
using XmlDom;

namespace App.Settings
{
    internal partial class ExportDialog : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormLoad(object sender, EventArgs e)
        {
            // Set only once at least one preset element has been read, so a missing file, an empty
            // presets node or a failure before the first element all lead to the built-in presets
            // below.
            bool hasPresets = false;
            if (EnsureConfigFile())
            {
                try
                {
                    EncryptedXmlDocument document = new EncryptedXmlDocument();
                    document.Load(configPath);
                    if (!object.Equals(document, null))
                    {
                        // The root and presets nodes are created in memory when absent. Nothing in
                        // this method saves the document afterwards.
                        XmlNode rootNode = document.SelectSingleNode(StringTable.GetString2(128148));
                        if (object.Equals(rootNode, null))
                        {
                            document.AppendChild(document.CreateElement(StringTable.GetString2(94558)));
                        }
                        XmlNode presetsNode = document.SelectSingleNode(StringTable.GetString2(403266));
                        if (object.Equals(presetsNode, null))
                        {
                            presetsNode = document.CreateElement(StringTable.GetString2(403014));
                            rootNode.AppendChild(presetsNode);
                        }
                        if (!object.Equals(presetsNode, null))
                        {
                            // Stays -1 unless a preset's name matches nameFormatBox, which makes
                            // the guard below skip setting a selection.
                            int selectedIndex = -1;
                            // The loop variable is cast to XmlElement, so any child node of
                            // another kind raises an exception that the handler below catches.
                            // Presets added before that point stay in the list.
                            foreach (XmlElement presetElement in presetsNode.ChildNodes)
                            {
                                // Each missing attribute falls back to a fixed default: scope and
                                // size mode 0, the desktop folder, an empty fixed name, 40 by 40
                                // pixels, 96 dpi, back colour -1, show number 1, and zero or false
                                // for the rest.
                                ExportLayout layout = new ExportLayout();
                                layout.SetAlignment((ExportSettings.ExportScope)(presetElement.HasAttribute(StringTable.GetString2(403336)) ? (int)Enum.Parse(typeof(ExportSettings.ExportScope), presetElement.GetAttribute(StringTable.GetString2(403336))) : 0));
                                layout.ExportModelType = (ExportSettings.ExportSizeMode)(presetElement.HasAttribute(StringTable.GetString2(403350)) ? (int)Enum.Parse(typeof(ExportSettings.ExportSizeMode), presetElement.GetAttribute(StringTable.GetString2(403350))) : 0);
                                layout.DefualtExportPosition = presetElement.HasAttribute(StringTable.GetString2(403364)) ? presetElement.GetAttribute(StringTable.GetString2(403364)) : Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                                layout.ExportFixName = presetElement.HasAttribute(StringTable.GetString2(403388)) ? presetElement.GetAttribute(StringTable.GetString2(403388)) : "";
                                layout.CustomWidth = presetElement.HasAttribute(StringTable.GetString2(89356)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(89356))) : 40;
                                layout.CustomHeight = presetElement.HasAttribute(StringTable.GetString2(89370)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(89370))) : 40;
                                layout.BorderSpace = presetElement.HasAttribute(StringTable.GetString2(116532)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(116532))) : 0;
                                layout.IsStreach = presetElement.HasAttribute(StringTable.GetString2(403406)) ? Convert.ToBoolean(presetElement.GetAttribute(StringTable.GetString2(403406))) : false;
                                layout.BackColor = presetElement.HasAttribute(StringTable.GetString2(74240)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(74240))) : -1;
                                layout.ExportDpi = presetElement.HasAttribute(StringTable.GetString2(403424)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(403424))) : 96;
                                layout.OverSameName = presetElement.HasAttribute(StringTable.GetString2(403434)) ? Convert.ToBoolean(presetElement.GetAttribute(StringTable.GetString2(403434))) : false;
                                layout.OutBorder = presetElement.HasAttribute(StringTable.GetString2(403446)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(403446))) : 0;
                                layout.InBorder = presetElement.HasAttribute(StringTable.GetString2(403456)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(403456))) : 0;
                                layout.ShowNum = presetElement.HasAttribute(StringTable.GetString2(77058)) ? Convert.ToInt32(presetElement.GetAttribute(StringTable.GetString2(77058))) : 1;
                                presetCombo.Items.Add(new ValueItem(layout, presetElement.GetAttribute(StringTable.GetString2(73210)), null));
                                // The name is compared with whatever nameFormatBox holds at this
                                // moment, which is before LoadSettings runs. A later match
                                // overwrites an earlier one, so the last matching preset wins; for
                                // example, a match on the third element gives Count 3 minus 1,
                                // which is index 2.
                                if (nameFormatBox.Text == presetElement.GetAttribute(StringTable.GetString2(73210)))
                                {
                                    selectedIndex = presetCombo.Items.Count - 1;
                                }
                                hasPresets = true;
                            }
                            if (selectedIndex != -1 && selectedIndex < presetCombo.Items.Count)
                            {
                                presetCombo.SelectedIndex = selectedIndex;
                            }
                        }
                    }
                }
                catch (SystemException ex)
                {
                    // Failures are logged and then swallowed, so the dialog still opens with the
                    // presets gathered so far, and settings loading still runs.
                    XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(403580), ex.Message, true);
                }
            }
            try
            {
                // Runs after the preset list is filled. Any exception it throws is discarded, so a
                // failed settings load leaves the controls as they were.
                LoadSettings();
            }
            catch { }
            if (!hasPresets)
            {
                // The two built-in presets differ only in size, 24 by 24 and 48 by 48. Neither is
                // selected, because presetCombo.SelectedIndex is not set on this path.
                ExportLayout defaultLayout = new ExportLayout();
                defaultLayout.SetAlignment(ExportSettings.ExportScope.Export_CurShape);
                defaultLayout.ExportModelType = ExportSettings.ExportSizeMode.Export_Custom;
                defaultLayout.DefualtExportPosition = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                defaultLayout.ExportFixName = "";
                defaultLayout.CustomWidth = 24;
                defaultLayout.CustomHeight = 24;
                defaultLayout.BorderSpace = 0;
                defaultLayout.IsStreach = false;
                defaultLayout.BackColor = -1;
                defaultLayout.ExportDpi = 96;
                defaultLayout.OverSameName = false;
                defaultLayout.OutBorder = 0;
                defaultLayout.InBorder = 0;
                defaultLayout.ShowNum = 1;
                presetCombo.Items.Add(new ValueItem(defaultLayout, StringTable.GetString2(403610), null));
                // A fresh object is needed here because the first ValueItem keeps a reference to
                // the previous layout. Changing that layout in place would alter the first preset
                // too.
                defaultLayout = new ExportLayout();
                defaultLayout.SetAlignment(ExportSettings.ExportScope.Export_CurShape);
                defaultLayout.ExportModelType = ExportSettings.ExportSizeMode.Export_Custom;
                defaultLayout.DefualtExportPosition = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                defaultLayout.ExportFixName = "";
                defaultLayout.CustomWidth = 48;
                defaultLayout.CustomHeight = 48;
                defaultLayout.BorderSpace = 0;
                defaultLayout.IsStreach = false;
                defaultLayout.BackColor = -1;
                defaultLayout.ExportDpi = 96;
                defaultLayout.OverSameName = false;
                defaultLayout.OutBorder = 0;
                defaultLayout.InBorder = 0;
                defaultLayout.ShowNum = 1;
                presetCombo.Items.Add(new ValueItem(defaultLayout, StringTable.GetString2(403620), null));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandlePreviewPaint(object sender, PaintEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleWidthChanged(object sender, EventArgs e)
        {
            // Both boxes are re-read so that the border limit always reflects the current pair of
            // values, whichever box changed.
            int width = Convert.ToInt32(widthBox.Text);
            int height = Convert.ToInt32(heightBox.Text);
            // The border space may be at most half the smaller side, using integer division. For
            // example, width 25 and height 48 give 25 / 2 = 12, and width 40 with height 30 gives
            // 30 / 2 = 15.
            borderSpaceBox.MaximumValue = width > height ? height / 2 : width / 2;
            DrawPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleHeightChanged(object sender, EventArgs e)
        {
            // Mirrors the width handler, so a change to either box applies the same border limit
            // before redrawing.
            int width = Convert.ToInt32(widthBox.Text);
            int height = Convert.ToInt32(heightBox.Text);
            borderSpaceBox.MaximumValue = width > height ? height / 2 : width / 2;
            DrawPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleOptionChanged(object sender, EventArgs e)
        {
            // Shared by the other option controls, so each of their changes only triggers a
            // redraw, with no limit recalculation.
            DrawPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists and only on an explicit dispose. The
            // base class still runs in every case.
            if (disposing && !object.Equals(components, null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
