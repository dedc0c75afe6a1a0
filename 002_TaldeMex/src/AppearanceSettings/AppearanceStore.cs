/*
 * Keeps one process-wide set of slider appearance settings: built-in defaults first, then
 * overwritten from the UserData value under HKCU\Software\SyvoMex. The stored value joins the
 * fields with '|' in a fixed order and passes the result through FileHashHelper.EncodeString.
 * BuildDataString produces that string and ParseData reads it back, so both must keep the same
 * field positions. ExportTo pushes the fields onto a SliderControl. ImportFrom pulls them back,
 * re-encodes them and writes them to the registry straight away.
 */
using System;
using System.Drawing;

using Microsoft.Win32;

using RegistryAccess;
using Hashing;
using Conversion;
using SharedModels;

namespace AppearanceSettings
{
    /// <summary>
    /// Single shared instance, created and loaded from HKCU\Software\SyvoMex when the type
    /// is first used.
    /// </summary>
    class AppearanceStore
    {
        private static AppearanceStore instance;
        /// <summary>
        /// Holds the encoded registry string, but after a successful ParseData it holds the decoded
        /// text instead.
        /// </summary>
        private String data;

        private Color axisColor, axisTextColor, sliderColor;
        private Color selectedTickColor, selectedDataColor, tickColor;
        private Color dataColor, handleColor;

        /// <summary>
        /// outerHandleShape, innerHandleShape and autoSliderColor get no value in the constructor,
        /// so they stay 0 and false until parsed or imported.
        /// </summary>
        private int outerHandleShape, innerHandleShape, sliderWidth;
        private bool autoSliderColor;
        private Size sliderSize, panelOffset;

        /// <summary>
        /// Runs once before the type is first used, so the registry is read at that moment.
        /// </summary>
        static AppearanceStore()
        {
            instance = new AppearanceStore();
        }

        public static AppearanceStore Instance()
        {
            return instance;
        }
        
        /// <summary>
        /// Defaults must be set before LoadData, because BuildDataString stores them when no
        /// UserData value exists, and ParseData leaves them in place for any field it does not
        /// reach.
        /// </summary>
        private AppearanceStore()
        {
            this.data = "";
            this.axisColor = Color.Black;
            this.axisTextColor = Color.Red;
            this.sliderColor = Color.YellowGreen;
            this.selectedTickColor = Color.Red;
            this.selectedDataColor = Color.Red;
            this.tickColor = Color.Orange;
            this.dataColor = Color.Orange;
            this.handleColor = Color.Black;
            this.sliderWidth = 4;
            this.sliderSize = new Size(8, 6);
            this.panelOffset = new Size(12, 15);

            this.LoadData();
        }

        private void LoadData()
        {
            RegistryHelper reg = RegistryHelper.GetInstance();

            if (reg.RegKeyExists(Registry.CurrentUser, "Software\\SyvoMex") == false)
                reg.RegCreate(Registry.CurrentUser, "Software\\SyvoMex");

            if (reg.RegValueExists(Registry.CurrentUser, "Software\\SyvoMex", "UserData"))
            {
                this.data = reg.RegRead(Registry.CurrentUser, "Software\\SyvoMex", "UserData");
            }
            else
            {
                // On first run the defaults are encoded and stored, so later loads find a value.
                this.data = this.BuildDataString();
                reg.RegWrite(Registry.CurrentUser, "Software\\SyvoMex", "UserData", this.data, RegistryValueKind.String);
            }
            this.ParseData(); 
            
        }

        private void ParseData()
        {
            // An empty string skips parsing and keeps the defaults.
            if (this.data != "")
            {
                try
                {
                    this.data = FileHashHelper.DecodeString(this.data);

                    // BuildDataString ends every field with '|', so the split yields 15 entries
                    // and the last one is empty. Only indices 0 to 13 are read, and the two sizes
                    // are stored as "width,height".
                    String[] tem = this.data.Split(new char[] { '|' });
                    this.axisColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[0]));
                    this.axisTextColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[1]));
                    this.sliderColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[2]));
                    this.selectedTickColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[3]));
                    this.selectedDataColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[4]));
                    this.tickColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[5]));
                    this.dataColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[6]));
                    this.handleColor = ColorMatcher.FromBgrHex(Convert.ToInt32(tem[7]));
                    this.outerHandleShape = Convert.ToInt32(tem[8]);
                    this.innerHandleShape = Convert.ToInt32(tem[9]);
                    this.sliderWidth = Convert.ToInt32(tem[10]);
                    this.autoSliderColor = Convert.ToBoolean(tem[11]);

                    String[] tem2 = tem[12].Split(new char[] { ',' });
                    this.sliderSize = new Size(Convert.ToInt32(tem2[0]), Convert.ToInt32(tem2[1]));

                    tem2 = tem[13].Split(new char[] { ',' });
                    this.panelOffset = new Size(Convert.ToInt32(tem2[0]), Convert.ToInt32(tem2[1]));
                }
                catch
                {
                    // Any decode, index or conversion failure ends up here. Fields assigned before
                    // the failing one keep their parsed values and later ones keep their defaults.
                    // data is rebuilt from that mix in memory only and is not written to the
                    // registry here.
                    this.data = this.BuildDataString();
                }
            }
        }

        private String BuildDataString()
        {
            String str = "";
            str += ColorMatcher.ToBgrHex(this.axisColor) + "|";
            str += ColorMatcher.ToBgrHex(this.axisTextColor) + "|";
            str += ColorMatcher.ToBgrHex(this.sliderColor) + "|";
            str += ColorMatcher.ToBgrHex(this.selectedTickColor) + "|";
            str += ColorMatcher.ToBgrHex(this.selectedDataColor) + "|";
            str += ColorMatcher.ToBgrHex(this.tickColor) + "|";
            str += ColorMatcher.ToBgrHex(this.dataColor) + "|";
            str += ColorMatcher.ToBgrHex(this.handleColor) + "|";
            str += this.outerHandleShape.ToString() + "|";
            str += this.innerHandleShape.ToString() + "|";
            str += this.sliderWidth.ToString() + "|";
            str += this.autoSliderColor.ToString() + "|";
            // A slider size of 8 by 6 becomes "8,6|".
            str += this.sliderSize.Width.ToString() + "," + this.sliderSize.Height.ToString() + "|";
            str += this.panelOffset.Width.ToString() + "," + this.panelOffset.Height.ToString() + "|";

            return FileHashHelper.EncodeString(str);
        }

        public void ExportTo(SliderControl control)
        {
            control.AxisColor = this.axisColor;
            control.AxisTextColor = this.axisTextColor;
            control.SliderColor = this.sliderColor;
            control.SelectedDataColor = this.selectedDataColor;

            control.SelectedTickColor = this.selectedTickColor;
            control.DataColor = this.dataColor;
            control.TickColor = this.tickColor;
            control.HandleColor = this.handleColor;
            control.OuterHandleShape = this.outerHandleShape;
            control.InnerHandleShape = this.innerHandleShape;

            control.SliderWidth = this.sliderWidth;
            control.SliderSize = this.sliderSize;
            control.AutoSliderColor = this.autoSliderColor;
            // The panel offset travels as a Size, with X in Width and Y in Height, which
            // ImportFrom reverses.
            control.PanelOffsetX = this.panelOffset.Width;
            control.PanelOffsetY = this.panelOffset.Height;
        }

        public void ImportFrom(SliderControl control)
        {
            this.axisColor = control.AxisColor;
            this.axisTextColor = control.AxisTextColor;
            this.sliderColor = control.SliderColor;
            this.selectedDataColor = control.SelectedDataColor;

            this.selectedTickColor = control.SelectedTickColor;
            this.dataColor = control.DataColor;
            this.tickColor = control.TickColor;
            this.handleColor = control.HandleColor;
            this.outerHandleShape = control.OuterHandleShape;
            this.innerHandleShape = control.InnerHandleShape;
            this.sliderWidth = control.SliderWidth;

            this.sliderSize = control.SliderSize;
            this.autoSliderColor = control.AutoSliderColor;
            this.panelOffset = new Size(control.PanelOffsetX, control.PanelOffsetY);

            // Rebuilding comes first because SaveToRegistry writes data exactly as it stands.
            this.data = this.BuildDataString();
            this.SaveToRegistry();
        }

        /// <summary>
        /// Writes the current data string without rebuilding it. Field changes reach the registry
        /// only after BuildDataString has run, as it does in ImportFrom.
        /// </summary>
        public void SaveToRegistry()
        {
            RegistryHelper reg = RegistryHelper.GetInstance();

            reg.RegWrite(Registry.CurrentUser, "Software\\SyvoMex", "UserData", this.data, RegistryValueKind.String);
        }
    }
}
