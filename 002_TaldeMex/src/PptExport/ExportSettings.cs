/*
 * Holds one shared set of picture-export preferences, reads them from a current-user registry key
 * when the class is first used, and writes them back when SaveSettings is called.
 * ExportPresentation picks shapes or slides according to the scope and passes each one to
 * ExportShape or ExportSlide. Those methods have PowerPoint write a temporary image, redraw it
 * onto a bitmap sized by the size mode, and save a PNG at a path built by BuildExportPath. Before
 * writing, both methods call EnsureExportDirectory, which can replace the target folder. The
 * static SaveFramedImage helpers fit an image into a bordered canvas without reading any instance
 * setting.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using SyvoMex;
using System.Windows.Forms;
using Microsoft.Win32;
using Resources3;
using RegistryAccess;
using Dialogs3;
using PowerPointTools2;
using PowerPointClipboard;
using ShapeArrangement;
using Conversion;
using App.Animation.Shared;
namespace PptExport
{
    /// <summary>
    /// Only one instance exists: the constructor is private and the static constructor creates the
    /// object that GetInstance returns, so every caller reads and changes the same settings.
    /// </summary>
    class ExportSettings
    {
        /// <summary>
        /// Folder picker reused across calls; EnsureExportDirectory shows it when the user does not
        /// accept creating the missing default folder.
        /// </summary>
        FolderBrowserDialog folderDialog;

        /// <summary>
        /// Assigned once by the static constructor and never replaced afterwards.
        /// </summary>
        static private ExportSettings instance;
        
        /// <summary>
        /// The registry stores the integer value of this enum as a string, and LoadSettings turns
        /// it back with Enum.Parse, so these numbers must stay stable. Export_CurDoc has no case in
        /// ExportPresentation's switch, so that scope skips both cases and returns S_FAILED.
        /// </summary>
        public enum ExportScope
        {
            Export_CurShape=0,
            Export_CurSlide=1,
            Export_CurDoc=2
        }

        /// <summary>
        /// Export_Default keeps the pixel size of the image PowerPoint renders, and Export_Custom
        /// draws into a CustomWidth by CustomHeight canvas. It is stored in the registry as an
        /// integer string, in the same way as ExportScope.
        /// </summary>
        public enum ExportSizeMode
        {
            Export_Default=0,
            Export_Custom=1
        }

        //指定的导出类型
        private ExportScope exportScope;

        /// <summary>
        /// LoadSettings, SaveSettings and ExportPresentation all read and write the scope through
        /// this pair of methods, not through a property.
        /// </summary>
        public ExportScope GetScope()
        {
            return exportScope;
        }

        public void SetScope(ExportScope value)
        {
            exportScope = value;
        }

        /// <summary>
        /// Chooses the branch taken in ExportPresentation, ExportSlide and ExportShape.
        /// </summary>
        public ExportSizeMode ExportModelType
        {
            get;
            set;
        }
        /// <summary>
        /// Target folder for saved PNGs. BuildExportPath joins it to the file name by plain string
        /// concatenation, so any separator comes from the string-table text added after it.
        /// EnsureExportDirectory can overwrite it with a folder the user picks.
        /// </summary>
        public string DefualtExportPosition
        {
            get;
            set;
        }

        /// <summary>
        /// An empty string makes BuildExportPath use the shape or slide name alone; any other value
        /// is combined with that name through a format string.
        /// </summary>
        public string ExportFixName
        {
            get;
            set;
        }

        /// <summary>
        /// Canvas width in Custom mode. When the registry has no value it stays 0, and LoadSettings
        /// stores that 0. It must be positive before a Custom export, because new Bitmap rejects a
        /// zero dimension.
        /// </summary>
        public int CustomWidth
        {
            get;
            set;
        }
        /// <summary>
        /// Canvas height in Custom mode; it follows the same rules as CustomWidth.
        /// </summary>
        public int CustomHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Margin in pixels taken from every side of the canvas before a non-stretched image is
        /// placed: the letterbox in ExportSlide and the fit in ExportShape. Stretched drawing
        /// ignores it.
        /// </summary>
        public int BorderSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 是否拉伸
        /// </summary>
        public bool IsStreach
        {
            get;
            set;
        }
        /// <summary>
        /// -1 means no fill. Any other value is converted by ColorMatcher.FromBgrHex and used to
        /// clear the shape canvas before drawing. ExportSlide never reads it.
        /// </summary>
        public int BackColor
        {
            get;
            set;
        }
        /// <summary>
        /// Only sets the resolution recorded in the saved bitmap through SetResolution; the pixel
        /// dimensions do not change. It is stored with float.ToString and read back with
        /// Convert.ToSingle.
        /// </summary>
        public float ExportDpi
        {
            get;
            set;
        }

        /// <summary>
        /// Read by BuildExportPath: when false, a file that already exists is kept and a tick-based
        /// suffix is added to the new name.
        /// </summary>
        public bool OverSameName
        {
            get;
            set;
        }

        /// <summary>
        /// Within this class OutBorder is only loaded and saved; no export method here reads it.
        /// </summary>
        public int OutBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Like OutBorder, this value is only loaded and saved by this class.
        /// </summary>
        public int InBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Like OutBorder, this value is only loaded and saved by this class.
        /// </summary>
        public int ShowNum
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor gives it no default, and LoadSettings does not write a value back when
        /// the registry lacks one, so it stays null until a stored value is loaded or a caller
        /// assigns it.
        /// </summary>
        public string ExportTheme
        {
            get;
            set;
        }

        /// <summary>
        /// Never null, because the static constructor runs before this method can be reached.
        /// </summary>
        static public ExportSettings GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// The defaults have to be set before LoadSettings runs. LoadSettings stores the current
        /// property values for every setting missing from the registry, so those values become the
        /// saved defaults on first use.
        /// </summary>
        private ExportSettings()
        {
            //文件夹选择
            folderDialog = new FolderBrowserDialog();
            //导出的默认范围
            SetScope(ExportScope.Export_CurShape);

            //导出的模式类型
            ExportModelType = ExportSizeMode.Export_Default;

            //默认的导出地址
            DefualtExportPosition = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            //导出的文件名
            ExportFixName = "";
            
            //是否拉伸
            IsStreach = false;
            
            //是否覆盖同名文件
            OverSameName = false;

            // 120 is the starting resolution, and -1 is the "no background fill" value that the
            // shape exports check for.
            ExportDpi = 120;
            BackColor = -1;
            //从注册表中读取配置
            LoadSettings();

        }
        /// <summary>
        /// Every setting except ExportTheme follows one pattern: if the value exists, parse it into
        /// the property, otherwise write the current default back. After the first run the key
        /// therefore holds a complete set. A value that cannot be parsed throws out of the
        /// constructor, and that exception surfaces from the static constructor as a
        /// TypeInitializationException.
        /// </summary>
        private void LoadSettings()
        {
            RegistryHelper reg = RegistryHelper.GetInstance();
            // The key is created first so that the ValueExists and SetValue calls below always
            // work on an existing key.
            if (!reg.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648)))
                reg.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648));
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102788)))
            {
                // Enum.Parse accepts the numeric string written by SaveSettings, so "1" becomes
                // Export_CurSlide. A number with no matching member is accepted as an undefined
                // value, and ExportPresentation then reaches neither case.
                SetScope((ExportScope)Enum.Parse(typeof(ExportScope), reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102788))));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102788), ((int)GetScope()).ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102824)))
            {
                ExportModelType = (ExportSizeMode)Enum.Parse(typeof(ExportSizeMode), reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102824)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102824), ((int)ExportModelType).ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102858)))
            {
                DefualtExportPosition = reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102858));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102858), DefualtExportPosition, Microsoft.Win32.RegistryValueKind.String);
            }

            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102904)))
            {
                ExportFixName = reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102904));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102904), ExportFixName, Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102954)))
            {
                // Convert.ToBoolean parses the "True"/"False" text that bool.ToString writes below
                // and in SaveSettings.
                IsStreach = Convert.ToBoolean(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102954)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102954), IsStreach.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102976)))
            {
                OverSameName = Convert.ToBoolean(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102976)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102976), OverSameName.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103004)))
            {
                // Convert.ToInt32 throws FormatException on text that is not numeric, which aborts
                // LoadSettings.
                CustomWidth = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103004)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103004), CustomWidth.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103030)))
            {
                CustomHeight = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103030)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103030), CustomHeight.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103058)))
            {
                // Read back as a signed int, so the -1 "no fill" value survives a round trip
                // through the registry.
                BackColor = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103058)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103058), BackColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103080)))
            {
                BorderSpace = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103080)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103080), BorderSpace.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103106)))
            {
                // Parsed with the current culture, which matches the culture float.ToString uses
                // when writing it.
                ExportDpi = Convert.ToSingle(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103106)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103106), ExportDpi.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103128)))
            {
                OutBorder = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103128)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103128), OutBorder.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103150)))
            {
                InBorder = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103150)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103150), InBorder.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103170)))
            {
                ShowNum = Convert.ToInt32(reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103170)));
            }
            else
            {
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103170), ShowNum.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            
            // Only read; LoadSettings has no branch that writes a default for this value.
            if (reg.ValueExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103188)))
            {
                ExportTheme = reg.GetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103188));
            }
        }
        /// <summary>
        /// Writes every setting unconditionally, using the same encodings LoadSettings parses:
        /// enums as integer strings and bools as "True"/"False". Nothing in this class calls it, so
        /// property changes, including a folder picked in EnsureExportDirectory, are kept only
        /// after a caller runs it.
        /// </summary>
        public void SaveSettings()
        {
            RegistryHelper reg = RegistryHelper.GetInstance();
            if (!reg.KeyExists(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648)))
                reg.CreateKey(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648));
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102788), ((int)GetScope()).ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102824), ((int)ExportModelType).ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102858), DefualtExportPosition, Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102904), ExportFixName, Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102954), IsStreach.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(102976), OverSameName.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103004), CustomWidth.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103030), CustomHeight.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103080), BorderSpace.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103058), BackColor.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103128), OutBorder.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103150), InBorder.ToString(), Microsoft.Win32.RegistryValueKind.String);
            reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103170), ShowNum.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // ExportTheme is null until a stored theme was loaded or a caller assigns it, so it
            // is written only when set.
            if (ExportTheme != null)
                reg.SetValue(Microsoft.Win32.Registry.CurrentUser, StringTable.GetString2(102648), StringTable.GetString2(103188), ExportTheme.ToString(), Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// 执行一次导出
        /// </summary>
        public SyvoMex.HRESULT ExportPresentation(ref string o)
        {
            // Every completed case returns S_OK, even when nothing was exported or a single export
            // stopped early because the folder was unavailable. Any exception in the loops is
            // swallowed and the method returns S_FAILED. After each file is saved, o holds that
            // file's path, so it ends as the path of the last file saved.
            try
            {
                Microsoft.Office.Interop.PowerPoint._Application application = AnimationStore.CurrentAnimation.Application;
                // Only the shape and slide scopes have cases; any other scope value leaves the
                // switch and ends at S_FAILED.
                switch (GetScope())
                {
                    case ExportScope.Export_CurShape:
                        // The shape scope falls back in three steps: the selected shapes, then
                        // every shape on the selected slides, then every shape in the active
                        // presentation.
                        if (PowerPointHelpers.HasSelectedShapes(null) && PowerPointHelpers.GetSelectedShapeRange().Count > 0)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape onesp in PowerPointHelpers.GetSelectedShapeRange())
                            {
                                if (ExportModelType == ExportSizeMode.Export_Default)
                                {
                                    ExportShape(onesp, ref o);
                                }
                                else if (ExportModelType == ExportSizeMode.Export_Custom)
                                {
                                    // Passing clear=true and clearcolor=-1 is the same as using
                                    // the defaults, so the BackColor setting decides the fill.
                                    ExportShape(onesp, ref o, true, -1);
                                }
                            }
                            // S_OK is returned here and after the fallbacks. Only an exception
                            // reaches the final return.
                            return SyvoMex.HRESULT.S_OK;
                        }
                        else if (application.ActiveWindow.Selection.SlideRange.Count > 0)
                        {
                            // Both branches below pass the same arguments. ExportShape checks
                            // ExportModelType itself, so the size mode still takes effect.
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide oneslide in application.ActiveWindow.Selection.SlideRange)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Shape oneshape in oneslide.Shapes)
                                {
                                    if (ExportModelType == ExportSizeMode.Export_Default)
                                    {
                                        ExportShape(oneshape, ref o, true,-1);
                                    }
                                    else if (ExportModelType == ExportSizeMode.Export_Custom)
                                    {
                                        ExportShape(oneshape, ref o, true,-1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The last fallback is used when neither shapes nor slides are
                            // selected. A null active presentation exports nothing and still
                            // returns S_OK.
                            Microsoft.Office.Interop.PowerPoint._Presentation curdoc = application.ActivePresentation;
                            if (curdoc != null)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Slide oneslide in curdoc.Slides)
                                {
                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape oneshape in oneslide.Shapes)
                                    {
                                        if (ExportModelType == ExportSizeMode.Export_Default)
                                        {
                                            ExportShape(oneshape, ref o);
                                        }
                                        // This is a separate if, not else-if. The two conditions
                                        // exclude each other, so each shape is exported at most
                                        // once; an undefined mode exports nothing.
                                        if (ExportModelType == ExportSizeMode.Export_Custom)
                                        {
                                            ExportShape(oneshape, ref o, true, -1);
                                        }
                                    }
                                }
                            }
                        }
                        return SyvoMex.HRESULT.S_OK;

                    case ExportScope.Export_CurSlide:
                        // The slide scope exports the selected slides, or every slide of the
                        // active presentation when none are selected.
                        if (PowerPointHelpers.HasSelectedSlides(null))
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Slide oneslide in application.ActiveWindow.Selection.SlideRange)
                            {
                                ExportSlide(oneslide, ref o);
                            }
                            return SyvoMex.HRESULT.S_OK;
                        }
                        else
                        {
                            Microsoft.Office.Interop.PowerPoint._Presentation curdoc = application.ActivePresentation;
                            if (curdoc != null)
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Slide oneslide in curdoc.Slides)
                                {
                                    ExportSlide(oneslide, ref o);
                                }
                            }
                        }
                        return SyvoMex.HRESULT.S_OK;
                }
            }
            catch
            {
            }
            // Reached only after an exception, or when the scope matches no case.
            return SyvoMex.HRESULT.S_FAILED;
        }

        /// <summary>
        /// Returns true at once when the folder exists. Otherwise it shows a warning. OK creates
        /// the folder at the same path. Any other answer opens the folder picker: OK or Yes
        /// replaces DefualtExportPosition with the chosen folder, and a cancel returns false so the
        /// caller skips the export.
        /// </summary>
        private bool EnsureExportDirectory()
        {
            if (!Directory.Exists(DefualtExportPosition))
            {
                //判断默认地址是否存在，如果不存在，则创建，提示用户是否要重新选择地址
                if (MessageDisplay.Show2(StringTable.GetString2(103214), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false) == DialogResult.OK)
                {
                    PathHelper.DirectoryCreate(DefualtExportPosition);
                    return true;
                }
                else
                {
                    folderDialog.Description = StringTable.GetString2(103278);
                    DialogResult result = folderDialog.ShowDialog();
                    // Only DefualtExportPosition in memory changes here; the registry gets the new
                    // folder only through SaveSettings.
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        DefualtExportPosition = folderDialog.SelectedPath;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 导出幻灯片对象
        /// </summary>
        /// <param name="oneslide"></param>
        private void ExportSlide(Microsoft.Office.Interop.PowerPoint.Slide oneslide, ref string o)
        {
            // When no folder is available the user is warned and the method returns without
            // writing a file or changing o.
            if (!EnsureExportDirectory())
            {
                MessageDisplay.Show2(StringTable.GetString2(103300), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }
            string path = Path.GetTempPath();
            // The tick count makes each temporary file name differ from earlier ones, so repeated
            // exports do not reuse one temporary file.
            string filename = path + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            oneslide.Export(filename, StringTable.GetString2(63356), 0, 0);

            Image img = Image.FromFile(filename);

            #region 尺寸的选定
            // In Default mode the canvas takes the rendered image's own size; in Custom mode it
            // takes CustomWidth by CustomHeight.
            int w = ExportModelType == ExportSizeMode.Export_Default ? img.Width : this.CustomWidth;
            int h = ExportModelType == ExportSizeMode.Export_Default ? img.Height : this.CustomHeight;
            #endregion

            // The canvas is never cleared, so parts the slide image does not cover stay
            // transparent in the PNG.
            Bitmap spicBitmap = new Bitmap(w, h);
            spicBitmap.SetResolution(ExportDpi, ExportDpi);
            Graphics g1 = Graphics.FromImage(spicBitmap);
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // The Default copy is 1:1, because the canvas and the image are the same size.
            if (ExportModelType == ExportSizeMode.Export_Default)
            {
                g1.DrawImage(img,
                   new Rectangle(0, 0, img.Width, img.Height),
                   new Rectangle(0, 0, img.Width, img.Height),
                   GraphicsUnit.Pixel);
            }
            else if (IsStreach)
            {
                // Stretching fills the whole custom canvas whatever the aspect ratio, and
                // BorderSpace is ignored.
                g1.DrawImage(img,
                   new Rectangle(0, 0, this.CustomWidth, this.CustomHeight),
                   new Rectangle(0, 0, img.Width, img.Height),
                   GraphicsUnit.Pixel);
            }
            else
            {
                //计算正常的位置
                float fz = (float)this.CustomWidth / (float)this.CustomHeight;
                // fz is the canvas aspect ratio and fs the image's. A wider canvas fits the image
                // to the full height and centres it horizontally; otherwise it fits the full width
                // and centres vertically. Example: an 800x600 canvas (1.333) and a 1600x900 slide
                // (1.778) take the else branch: nw=800, nh=450, na=75. With BorderSpace 10 the
                // slide is drawn at (10,85) with size 780x430.
                float fs = (float)img.Width / (float)img.Height;
                if (fz > fs)
                {
                    int nh = this.CustomHeight;
                    int nw = Convert.ToInt32((float)img.Width / (float)img.Height * this.CustomHeight);
                    // Example: a 1000x500 canvas and a 1200x900 image give nh=500 and nw=667
                    // (rounded from 666.67). Integer division gives na=(1000-667)/2=166.
                    int na = (this.CustomWidth - nw) / 2;
                    g1.DrawImage(img,
                       new Rectangle(na + BorderSpace, 0 + BorderSpace, nw - BorderSpace * 2, nh - BorderSpace * 2),
                       new Rectangle(0, 0, img.Width, img.Height),
                       GraphicsUnit.Pixel);
                }
                else
                {
                    int nw = this.CustomWidth;
                    int nh = Convert.ToInt32(this.CustomWidth / ((float)img.Width / (float)img.Height));
                    int na = Convert.ToInt32((this.CustomHeight - nh) / 2.0f);
                    g1.DrawImage(img,
                       new Rectangle(0 + BorderSpace, na + BorderSpace, nw - BorderSpace * 2, nh - BorderSpace * 2),
                       new Rectangle(0, 0, img.Width, img.Height),
                       GraphicsUnit.Pixel);
                }
            }


            // The slide's Name becomes the file name after BuildExportPath strips invalid
            // characters. o is set only after Save succeeds, because an exception here propagates
            // to ExportPresentation.
            string filepath = BuildExportPath(oneslide.Name);
            spicBitmap.Save(filepath, System.Drawing.Imaging.ImageFormat.Png);

            o = filepath;
        }

        /// <summary>
        /// 导出元素对象
        /// </summary>
        /// <param name="oneshape"></param>
        public string ExportShape(Microsoft.Office.Interop.PowerPoint.Shape oneshape,ref string o,bool clear = true,int clearcolor = -1)
        {
            // Returns the saved path and also stores it in o. Returns "" and leaves o unchanged
            // when no folder is available. Default mode is handed entirely to ExportShapeDefault;
            // the rest of the method handles Custom mode.
            if (!EnsureExportDirectory())
            {
                MessageDisplay.Show2(StringTable.GetString2(103300), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return "";
            }
            if (ExportModelType == ExportSizeMode.Export_Default)
            {
                return ExportShapeDefault(oneshape, ref o);
            }

            //获取对象导出的路径
            //保存后先加载在bitmap中然后保存
            string path = Path.GetTempPath();
            string filename = path + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            // The call has to leave an image file at filename, because the next step loads it from
            // there.
            PowerPointHelper2.ExportShape(oneshape, filename, true, 0, 0);

            Image img = Image.FromFile(filename);
            //给定大小
            Bitmap spicBitmap = new Bitmap(CustomWidth, CustomHeight);
            spicBitmap.SetResolution(ExportDpi, ExportDpi);
            //在给定大小描画

            Graphics g1 = Graphics.FromImage(spicBitmap);
            // A clearcolor argument other than -1 takes priority over BackColor. When both are -1
            // the canvas is not cleared and stays transparent.
            if (clearcolor != -1)
            {
                g1.Clear(ColorMatcher.FromBgrHex(clearcolor));
            }
            else
            {
                if (BackColor != -1)
                {
                    g1.Clear(ColorMatcher.FromBgrHex(BackColor));
                }
            }
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            //处理拉伸
            if (IsStreach)
            {

                // Stretching covers the full canvas and ignores BorderSpace.
                g1.DrawImage(img,
                   new Rectangle(0, 0, this.CustomWidth, this.CustomHeight),
                   new Rectangle(0, 0, img.Width, img.Height),
                   GraphicsUnit.Pixel);
            }
            else
            {
                // The fit is computed for the inner area left after BorderSpace is removed on
                // every side, and the result is shifted by BorderSpace. Example: a 400x300 canvas
                // with BorderSpace 20 asks ComputeFitRectangle for a 360x260 area, and the image
                // is drawn at (20+X, 20+Y).
                RectangleF newr10 = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(CustomWidth - BorderSpace * 2, CustomHeight - BorderSpace * 2), new SizeF(img.Width, img.Height), false);
                g1.DrawImage(img, new RectangleF(0 + BorderSpace + newr10.X, 0 + BorderSpace + newr10.Y, newr10.Width, newr10.Height));
            }

            string newname = BuildExportPath(oneshape.Name);
            // A failed save is swallowed, and o still receives the path even though no file may
            // exist there.
            try
            {
                spicBitmap.Save(newname, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (SystemException)
            {
            }
            o = newname;
            // Tagging depends on clear here, while ExportShapeDefault always tags the shape.
            if (clear)
                ShapeArranger.TagShapeName(oneshape, -1, StringTable.GetString2(60354));
            return o;
        }

        /// <summary>
        /// Unlike ExportShape, this method reads no instance setting and does not check the folder.
        /// It writes to the path o given by the caller, using the canvas size and border passed in.
        /// </summary>
        public string ExportShapeFramed(Microsoft.Office.Interop.PowerPoint.Shape oneshape, string o, int cw, int ch, int border)
        {
            //获取对象导出的路径
            //保存后先加载在bitmap中然后保存
            string path = Path.GetTempPath();
            string filename = path + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            PowerPointHelper2.ExportShape(oneshape, filename, true, 0, 0);

            Image img = Image.FromFile(filename);
            //给定大小
            return SaveFramedImage(o, img, cw, ch, border);
        }

        /// <summary>
        /// Draws img fitted inside a cw by ch canvas with a border margin on every side and saves
        /// it as a PNG at o. The resolution is fixed at 120 instead of ExportDpi, the background
        /// stays transparent, and img is not disposed here, so the caller keeps ownership of it.
        /// </summary>
        public static string SaveFramedImage(string o, Image img, int cw, int ch, int border)
        {
            //给定大小
            using (Bitmap spicBitmap = new Bitmap(cw, ch))
            {
                spicBitmap.SetResolution(120, 120);

                //在给定大小描画
                Graphics g1 = Graphics.FromImage(spicBitmap);
                g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // This uses the same border-then-fit placement as ExportShape's non-stretched
                // branch, for example a 200x100 canvas with border 5 fits into 190x90.
                RectangleF newr11 = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(cw - border * 2, ch - border * 2), new SizeF(img.Width, img.Height), false);
                g1.DrawImage(img, new RectangleF(0 + border + newr11.X, 0 + border + newr11.Y, newr11.Width, newr11.Height));

                // Save errors are swallowed and o is returned whether or not the file was written.
                try
                {
                    spicBitmap.Save(o, System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (SystemException)
                {
                }

                g1.Dispose();
                spicBitmap.Dispose();
            }

            return o;
        }

        /// <summary>
        /// Same drawing as SaveFramedImage, but the source is loaded from path. That image is
        /// disposed before returning, which releases the lock Image.FromFile keeps on the source
        /// file.
        /// </summary>
        public static string SaveFramedImageFile(string o, string path, int cw, int ch, int border)
        {
            Bitmap img = (Bitmap)Image.FromFile(path);
            //给定大小
            using (Bitmap spicBitmap = new Bitmap(cw, ch))
            {
                spicBitmap.SetResolution(120, 120);

                //在给定大小描画
                Graphics g1 = Graphics.FromImage(spicBitmap);
                g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                RectangleF newr12 = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(cw - border * 2, ch - border * 2), new SizeF(img.Width, img.Height), false);
                g1.DrawImage(img, new RectangleF(0 + border + newr12.X, 0 + border + newr12.Y, newr12.Width, newr12.Height));

                try
                {
                    spicBitmap.Save(o, System.Drawing.Imaging.ImageFormat.Png);
                }
                catch (SystemException)
                {
                }
                g1.Dispose();
                spicBitmap.Dispose();
            }
            img.Dispose();
            return o;
        }
        /// <summary>
        /// 根据形状名字得到导出路径
        /// </summary>
        /// <param name="name"></param>
        private string BuildExportPath(string name)
        {
            //移除不合法的文件字符
            if (name == "")
            {
                // An empty name is replaced by the current tick count, so unnamed shapes still get
                // a file name.
                name = DateTimeOffset.Now.Ticks.ToString();
            }
            StringBuilder sb = new StringBuilder(name);
            // Every character that Path.GetInvalidFileNameChars lists is removed, so a name like
            // "a/b:c" becomes "abc".
            foreach (char s in Path.GetInvalidFileNameChars())
            {
                sb.Replace(s.ToString(), string.Empty);
            }
            name = sb.ToString();

            string fullPath = "";
            // A non-empty ExportFixName is merged with the cleaned name by a format string;
            // otherwise a fixed string-table separator is placed between the folder and the name.
            if (this.ExportFixName != "")
            {
                fullPath = this.DefualtExportPosition + string.Format(StringTable.GetString2(103316), ExportFixName, name);
            }
            else
            {
                fullPath = this.DefualtExportPosition + StringTable.GetString2(64546) + name;
            }


            //路径
            string onlyPath = fullPath + StringTable.GetString2(58226);
            // onlyPath is the candidate path with a fixed suffix added. If that file exists and
            // OverSameName is false, a format string adds a tick-based suffix instead, so the
            // existing file is kept. Otherwise onlyPath is used and an existing file is
            // overwritten on save.
            if (File.Exists(onlyPath) && !OverSameName)
            {
                fullPath = fullPath + string.Format(StringTable.GetString2(103336), DateTimeOffset.Now.Ticks);
            }
            else
            {
                fullPath = onlyPath;
            }
            return fullPath;
        }
        /// <summary>
        /// 按默认导出模式导出形状
        /// </summary>
        /// <param name="oneshape"></param>
        private string ExportShapeDefault(Microsoft.Office.Interop.PowerPoint.Shape oneshape, ref string o)
        {
            string filepath = BuildExportPath(oneshape.Name);
            string path = Path.GetTempPath();
            string filename = path + string.Format(StringTable.GetString2(60470), DateTimeOffset.Now.Ticks);
            // The temporary image is written first. The canvas then takes that image's exact size,
            // so Default mode keeps the rendered pixel dimensions and only ExportDpi and BackColor
            // change the output.
            PowerPointHelper2.ExportShape(oneshape, filename, true, 0, 0);

            Image img = Image.FromFile(filename);
            //给定大小
            Bitmap spicBitmap = new Bitmap(img.Width, img.Height);
            spicBitmap.SetResolution(ExportDpi, ExportDpi);
            //在给定大小描画

            Graphics g1 = Graphics.FromImage(spicBitmap);
            if (BackColor != -1)
            {
                g1.Clear(ColorMatcher.FromBgrHex(BackColor));
            }
            g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // The image is copied 1:1 in pixels onto the canvas, over the BackColor fill if there
            // is one.
            g1.DrawImage(img,
                new Rectangle(0, 0, img.Width, img.Height),
                new Rectangle(0, 0, img.Width, img.Height),
                GraphicsUnit.Pixel);

            filepath = BuildExportPath(oneshape.Name);
            spicBitmap.Save(filepath, System.Drawing.Imaging.ImageFormat.Png);
            o = filepath;

            // Deleting the temporary file is best effort; any exception is ignored, and the export
            // still counts as done.
            try
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            catch
            {
            }

            // The shape is always tagged here, whatever value the caller passed for clear to
            // ExportShape.
            ShapeArranger.TagShapeName(oneshape, -1, StringTable.GetString2(60354));

            return o;
        }

        /// <summary>
        /// Runs once, before the class is first used, and builds the shared instance, which
        /// includes loading from the registry. If it throws, every later use of the class fails
        /// with a TypeInitializationException.
        /// </summary>
        static ExportSettings()
        {
            instance = new ExportSettings();
        }
    }
}
