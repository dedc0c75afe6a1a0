/*
 * Holds the animation path drawing options as one shared object and keeps them as strings in the
 * current user's registry. The single instance is built when the type initializes. Its private
 * constructor loads six values from one registry key and writes a default string for any value
 * that is not there yet. Callers read and change the properties in memory, and nothing reaches the
 * registry until SaveSettings writes all six back.
 */
using Microsoft.Office.Core;
using System;
using System.Data;
using Microsoft.Win32;
using RegistryHelper = RegistryAccess.RegistryHelper;
using StringTable = Resources3.StringTable;

namespace Portray.Settings
{
    internal class PathPortrayOptions
    {
        /// <summary>
        /// 路径类型枚举
        /// </summary>
        public enum PathCreationMode : int
        {
            CreateByOther = 0, //由其他方式创建的动画路径将被完全重新生成
            CreateBySelf = 1 //自身方式创建的动画路径将在相应的对象变换改变时，随之变换
        }


        /// <summary>
        /// Created by the static initializer, so the first use of the class runs LoadSettings. An
        /// exception there, such as one from a malformed stored value, surfaces as a
        /// TypeInitializationException on that use and on every later use of the type.
        /// </summary>
        private static PathPortrayOptions instance = new PathPortrayOptions();

        /// <summary>
        /// 得到动画路径工具配置类的唯一实例
        /// </summary>
        /// <returns></returns>
        public static PathPortrayOptions GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// When no stored value exists, LoadSettings leaves this at its default of 0, which is
        /// CreateByOther. The two bool fields likewise stay false.
        /// </summary>
        PathCreationMode pathMode;
        /// <summary>
        /// 路径类型
        /// </summary>
        public PathCreationMode PathMode
        {
            get { return pathMode; }
            set { pathMode = value; }
        }

        bool pathAlignToShape;
        /// <summary>
        /// 动画路径是否与相应对象平行
        /// </summary>
        public bool PathAlignToShape
        {
            get { return pathAlignToShape; }
            set { pathAlignToShape = value; }
        }

        bool portrayWithFill;
        /// <summary>
        /// 是否给动画路径上色
        /// </summary>
        public bool PortrayWithFill
        {
            get { return portrayWithFill; }
            set { portrayWithFill = value; }
        }

        int portrayFillColor;
        /// <summary>
        /// 动画路径的颜色
        /// </summary>
        public int PortrayFillColor
        {
            get { return portrayFillColor; }
            set { portrayFillColor = value; }
        }

        MsoLineDashStyle portrayLineDashStyle;
        /// <summary>
        /// 动画路径的线形
        /// </summary>
        public MsoLineDashStyle PortrayLineDashStyle
        {
            get { return portrayLineDashStyle; }
            set { portrayLineDashStyle = value; }
        }

        int portrayLineColor;
        /// <summary>
        /// 动画路径的颜色
        /// </summary>
        public int PortrayLineColor
        {
            get { return portrayLineColor; }
            set { portrayLineColor = value; }
        }

        /// <summary>
        /// Private, so GetInstance is the only way to reach the options and every reader shares one
        /// set of values.
        /// </summary>
        private PathPortrayOptions()
        {
            LoadSettings();
        }

        /// <summary>
        /// Every setting follows the same pattern: if the named value is missing under the key,
        /// write a default string; otherwise parse the stored string into the property. The
        /// settings are read in a fixed order, and a parse exception stops the load, so the later
        /// properties keep their field defaults.
        /// </summary>
        private void LoadSettings()
        {
            RegistryHelper registry = RegistryHelper.GetInstance();

            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(96988)))
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(96988), StringTable.GetString2(97008), RegistryValueKind.String);
            }
            else
            {
                // Enum.Parse accepts the member name written by SaveSettings, such as
                // "CreateBySelf", or a numeric string such as "1". Any other text throws
                // ArgumentException.
                PathMode = (PathCreationMode)Enum.Parse(typeof(PathCreationMode), registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(96988)));
            }
            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97038)))
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97038), StringTable.GetString2(71008), RegistryValueKind.String);
            }
            else
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
                // the text that bool.ToString writes in SaveSettings.
                PathAlignToShape = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97038)));
            }
            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97074)))
            {
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97074), StringTable.GetString2(71008), RegistryValueKind.String);
            }
            else
            {
                PortrayWithFill = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97074)));
            }
            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97108)))
            {
                // Only the fill color, line color and dash style get an in-memory default here.
                // The registry receives a separate string from the table, and that string is what
                // the next load parses.
                PortrayFillColor = 125;
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97108), StringTable.GetString2(97144), RegistryValueKind.String);
            }
            else
            {
                // Parsed as a decimal integer, so a value saved as "125" by SaveSettings reads
                // back as 125.
                PortrayFillColor = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97108)));
            }
            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97154)))
            {
                PortrayLineColor = 255;
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97154), StringTable.GetString2(97190), RegistryValueKind.String);
            }
            else
            {
                PortrayLineColor = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97154)));
            }
            if (!registry.ValueExists(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97200)))
            {

                PortrayLineDashStyle = MsoLineDashStyle.msoLineLongDashDot;
                registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97200), StringTable.GetString2(97244), RegistryValueKind.String);
            }
            else
            {
                // Expects a MsoLineDashStyle member name, as written by
                // PortrayLineDashStyle.ToString() in SaveSettings.
                PortrayLineDashStyle = (MsoLineDashStyle)Enum.Parse(typeof(MsoLineDashStyle), registry.GetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97200)));
            }
        }

       
        /// <summary>
        /// 记住当前动画路径工具的配置项
        /// </summary>
        public void SaveSettings()
        {
            // Writes every property without checking, which overwrites whatever the registry held,
            // including the defaults that LoadSettings wrote.
            RegistryHelper registry = RegistryHelper.GetInstance();

            // Enum and bool values are stored as their ToString text. For example, PathMode
            // CreateBySelf is saved as "CreateBySelf", and LoadSettings parses that back with
            // Enum.Parse.
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(96988), PathMode.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97038), PathAlignToShape.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97074), PortrayWithFill.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97108), PortrayFillColor.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97154), PortrayLineColor.ToString(), RegistryValueKind.String);
            registry.SetValue(Registry.CurrentUser, StringTable.GetString2(84042), StringTable.GetString2(97200), PortrayLineDashStyle.ToString(), RegistryValueKind.String);
        }
    }
}
