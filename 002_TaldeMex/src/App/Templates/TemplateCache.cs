/*
 * Keeps a single cache of page templates read from an XML store, turning each template element
 * into a page entry whose extra data is a PageData holding layout settings and path-section
 * shapes. A static constructor builds the one instance; its constructor reads the store path and a
 * shape folder from the current user's registry, tries to create both directories, then sets the
 * element names and XPaths the base store uses. The overridden hooks each handle one element:
 * loading parses settings and shapes and files the entry's id under its category, and removal
 * deletes the referenced shape file or logs it when it survives. Archiving adds that file to a
 * zip, and import copies it into the shape folder. PageData.CopyTo hands a template's settings and
 * an independent copy of its shapes to a caller.
 */
namespace App.Templates
{
    
    internal class TemplateCache : Office.ShapeXml.Base.AnimationStoreBase
    {
        #region Static Fields

        /// <summary>
        /// Set once by the static constructor, so every GetInstance call returns this same object.
        /// </summary>
        static TemplateCache instance;

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Read from the registry in the constructor, and joined with an element's file-name
        /// attribute to locate its shape file when removing, loading, archiving and importing.
        /// </summary>
        string shapeFolder;

        #endregion Fields

        #region Nested Types

        /// <summary>
        /// Holds one template's data. It is built while an element loads and stored in the page
        /// entry's Extra field.
        /// </summary>
        public class PageData
        {
            #region Fields
            public string Key;

            public string Source;

            public string Label;

            public System.Drawing.Bitmap Preview;

            public ShapeArrangement.ShapeArranger.LayoutSettings Settings;

            /// <summary>
            /// Outer list has one item per shape; each inner list holds that shape's sections in
            /// document order.
            /// </summary>
            public System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>> Shapes;

            #endregion Fields

            #region Public Constructors
            /// <summary>
            /// The empty defaults are overwritten at once by the arguments, so a null argument
            /// leaves its field null. A missing preview file falls back to the round-shape image
            /// resource rather than leaving Preview null.
            /// </summary>
            public PageData(string key, string source, string label, string imagePath)
            {
                this.Key = "";
                this.Source = "";
                this.Label = "";
                this.Settings = new ShapeArrangement.ShapeArranger.LayoutSettings();
                this.Shapes = new System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>>();

                this.Key = key;
                this.Source = source;
                this.Label = label;
                if (System.IO.File.Exists(imagePath))
                {
                    this.Preview = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(imagePath);
                }
                else
                {
                    this.Preview = App.Images.ImageResources2.roundShape;
                }
            }

            #endregion Public Constructors

            #region Public Methods

            /// <summary>
            /// Overwrites each field of the caller's settings with this template's value, then
            /// rebuilds the caller's shape list. Passing this template's own Shapes list as the
            /// target would clear it before the copy loop reads it, leaving both empty.
            /// </summary>
            public void CopyTo(ref ShapeArrangement.ShapeArranger.LayoutSettings settings, ref System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>> shapes )
            {
                settings.ZoomFactor = this.Settings.ZoomFactor;
                settings.ShowBorder = this.Settings.ShowBorder;
                settings.UseSmoothCorners = this.Settings.UseSmoothCorners;
                settings.ShowGrid = this.Settings.ShowGrid;
                settings.DefaultCellSize = this.Settings.DefaultCellSize;
                settings.MinRows = this.Settings.MinRows;
                settings.AllowResize = this.Settings.AllowResize;
                settings.MinColumns = this.Settings.MinColumns;
                settings.ShowLabels = this.Settings.ShowLabels;
                settings.SpacingRows = this.Settings.SpacingRows;
                settings.MinWidth = this.Settings.MinWidth;
                settings.LineWidth = this.Settings.LineWidth;
                settings.MaxWidth = this.Settings.MaxWidth;
                settings.ShowTitles = this.Settings.ShowTitles;
                settings.PaddingTop = this.Settings.PaddingTop;
                settings.ShowShadows = this.Settings.ShowShadows;
                settings.MinHeight = this.Settings.MinHeight;
                settings.ShowNotes = this.Settings.ShowNotes;
                settings.MaxHeight = this.Settings.MaxHeight;
                settings.UseDashedLines = this.Settings.UseDashedLines;
                settings.MaxRows = this.Settings.MaxRows;
                settings.ShowHiddenShapes = this.Settings.ShowHiddenShapes;
                settings.MaxColumns = this.Settings.MaxColumns;
                settings.PaddingLeft = this.Settings.PaddingLeft;
                settings.MaxCellSize = this.Settings.MaxCellSize;
                settings.UseStoredPaths = this.Settings.UseStoredPaths;
                // Clearing first means the caller's previous shapes are replaced, not appended to.
                shapes.Clear();
                foreach (var group in this.Shapes )
                {
                    System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection> copy = new System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>();
                    foreach (var section in group )
                    {
                        // Each section gets a new point list built from an array copy, so editing
                        // the caller's points never changes the cached template.
                        System.Collections.Generic.List<System.Drawing.PointF> points = new System.Collections.Generic.List<System.Drawing.PointF>(section.Points.ToArray());
                        copy.Add(new ShapeArrangement.ShapeArranger.PathSection(section.Kind, points));
                    }
                    shapes.Add(copy);
                }
            }

            #endregion Public Methods
        }

        #endregion Nested Types

        #region Public Methods

        /// <summary>
        /// No lazy creation or locking is needed here, because the static constructor has already
        /// built the instance before this first runs.
        /// </summary>
        public static TemplateCache GetInstance()
        {
            return TemplateCache.instance;
        }
        #endregion Public Methods


        #region Protected Methods

        protected override void OnShapeRemoving(System.Xml.XmlElement element)
        {
            // When the file-name attribute is absent an empty name is passed to CombinePath.
            string shapeFilePath = SlideAnimation.SlideAnimator.CombinePath(this.shapeFolder, element.HasAttribute(Resources3.StringTable.GetString2(35044)) ? element.GetAttribute(Resources3.StringTable.GetString2(35044)) : "");
            // Any deletion error is swallowed here; the existence check below decides the outcome
            // instead.
            try
            {
                if (System.IO.File.Exists(shapeFilePath))
                {
                    System.IO.File.Delete(shapeFilePath);
                }
            }
            catch
            {
            }
            // Rechecking catches every failure, whether Delete threw or left the file in place,
            // and passes the surviving path to the temp-file log.
            if (System.IO.File.Exists(shapeFilePath))
            {
                AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(shapeFilePath);
            }
        }

        protected override void OnShapeLoaded(System.Xml.XmlNode node)
        {
            // Any exception thrown before the entry is added to Shapes drops this element
            // silently, so one malformed value loses the whole template rather than just that
            // field.
            try
            {
                System.Xml.XmlElement element = (System.Xml.XmlElement)node;
                // A template element with no children yields no entry at all.
                if (!element.HasChildNodes)
                {
                    return;
                }
                ItemModels.PageEntry entry = new ItemModels.PageEntry();
                entry.Id = element.GetAttribute(Resources3.StringTable.GetString2(65014));
                entry.Title = element.GetAttribute(Resources3.StringTable.GetString2(73210));
                entry.Description = element.GetAttribute(Resources3.StringTable.GetString2(73288));
                // Subtitle is the shape folder plus a separator plus the file-name attribute; the
                // same string serves as the preview image path given to PageData below.
                entry.Subtitle = this.shapeFolder + Resources3.StringTable.GetString2(64546) + element.GetAttribute(Resources3.StringTable.GetString2(35044));
                entry.Category = element.GetAttribute(Resources3.StringTable.GetString2(73248));
                TemplateCache.PageData pageData = new TemplateCache.PageData(entry.Id, entry.Title, entry.Description, entry.Subtitle);
                System.Collections.IEnumerator enumerator = element.ChildNodes.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        // Every child must be an element; any other node type fails this cast and
                        // drops the template through the outer catch.
                        System.Xml.XmlElement child = (System.Xml.XmlElement)enumerator.Current;
                        if (child.Name == Resources3.StringTable.GetString2(73788))
                        {
                            string settingsText = child.GetAttribute(Resources3.StringTable.GetString2(73804));
                            // The settings text is a list of groups separated by semicolons. Each
                            // group is a tag followed by comma-separated values, and a group is
                            // used only when its tag matches and it has at least the count of
                            // items that tag needs.
                            string[] settingGroups = settingsText.Split(new char[]
                            {
                                ';'
                            });
                            string[] groupList = settingGroups;
                            // Several settings children are allowed; each one only overwrites the
                            // fields its groups name, so values accumulate across them.
                            for (int i = 0; i < groupList.Length; i++)
                            {
                                string group = groupList[i];
                                string[] values = group.Split(new char[]
                                {
                                    ','
                                });
                                if (values.Length >= 2)
                                {
                                    // The first item is upper-cased before comparing, so its case
                                    // does not matter as long as the tag string is upper case.
                                    // With eight or more items, values 1 to 7 become MinRows,
                                    // MinColumns, SpacingRows, LineWidth, MaxRows, MaxColumns and
                                    // ZoomFactor; Convert.ToInt32 throws on text such as 1.5.
                                    if (values[0].ToUpper() == Resources3.StringTable.GetString2(73816) && values.Length >= 8)
                                    {
                                        pageData.Settings.MinRows = System.Convert.ToInt32(values[1]);
                                        pageData.Settings.MinColumns = System.Convert.ToInt32(values[2]);
                                        pageData.Settings.SpacingRows = System.Convert.ToInt32(values[3]);
                                        pageData.Settings.LineWidth = System.Convert.ToInt32(values[4]);
                                        pageData.Settings.MaxRows = System.Convert.ToInt32(values[5]);
                                        pageData.Settings.MaxColumns = System.Convert.ToInt32(values[6]);
                                        pageData.Settings.ZoomFactor = System.Convert.ToInt32(values[7]);
                                    }
                                    else
                                    {
                                        if (values[0].ToUpper() == Resources3.StringTable.GetString2(73826) && values.Length >= 7)
                                        {
                                            // Convert.ToSingle parses with the current culture, so
                                            // the decimal separator in the stored text must match
                                            // it.
                                            pageData.Settings.MinWidth = System.Convert.ToSingle(values[1]);
                                            pageData.Settings.MaxWidth = System.Convert.ToSingle(values[2]);
                                            pageData.Settings.PaddingTop = System.Convert.ToSingle(values[3]);
                                            pageData.Settings.MinHeight = System.Convert.ToSingle(values[4]);
                                            pageData.Settings.MaxHeight = System.Convert.ToSingle(values[5]);
                                            pageData.Settings.PaddingLeft = System.Convert.ToSingle(values[6]);
                                        }
                                        else
                                        {
                                            if (values[0].ToUpper() == Resources3.StringTable.GetString2(73840) && values.Length >= 11)
                                            {
                                                // Convert.ToBoolean on a string accepts only true or
                                                // false in any case; a value such as 1 throws.
                                                pageData.Settings.ShowBorder = System.Convert.ToBoolean(values[1]);
                                                pageData.Settings.UseSmoothCorners = System.Convert.ToBoolean(values[2]);
                                                pageData.Settings.ShowGrid = System.Convert.ToBoolean(values[3]);
                                                pageData.Settings.AllowResize = System.Convert.ToBoolean(values[4]);
                                                pageData.Settings.ShowLabels = System.Convert.ToBoolean(values[5]);
                                                pageData.Settings.ShowTitles = System.Convert.ToBoolean(values[6]);
                                                pageData.Settings.ShowNotes = System.Convert.ToBoolean(values[7]);
                                                pageData.Settings.ShowShadows = System.Convert.ToBoolean(values[8]);
                                                pageData.Settings.UseDashedLines = System.Convert.ToBoolean(values[9]);
                                                pageData.Settings.ShowHiddenShapes = System.Convert.ToBoolean(values[10]);
                                            }
                                            else
                                            {
                                                if (values[0].ToUpper() == Resources3.StringTable.GetString2(73852) && values.Length >= 3)
                                                {
                                                    // With three or four items only DefaultCellSize is
                                                    // set, for example tag,10,20 gives 10 by 20;
                                                    // MaxCellSize needs at least five items and
                                                    // otherwise keeps its prior value.
                                                    pageData.Settings.DefaultCellSize = new System.Drawing.SizeF(System.Convert.ToSingle(values[1]), System.Convert.ToSingle(values[2]));
                                                    if (values.Length >= 5)
                                                    {
                                                        pageData.Settings.MaxCellSize = new System.Drawing.SizeF(System.Convert.ToSingle(values[3]), System.Convert.ToSingle(values[4]));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The custom-template flag is set once for every group in the settings text, even
                                // for an empty or unrecognised group, so any settings child marks
                                // the template custom even when no value is parsed.
                                pageData.Settings.UseStoredPaths = true;
                            }
                        }
                        else
                        {
                            // Each child of the shapes element is one shape, and each of its
                            // children is one section holding a kind attribute and a flat
                            // coordinate list.
                            if (child.Name == Resources3.StringTable.GetString2(73864))
                            {
                                System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>> shapePaths = new System.Collections.Generic.List<System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>>();
                                System.Collections.IEnumerator enumerator2 = child.ChildNodes.GetEnumerator();
                                try
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        System.Xml.XmlElement shapeElement = (System.Xml.XmlElement)enumerator2.Current;
                                        System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection> sections = new System.Collections.Generic.List<ShapeArrangement.ShapeArranger.PathSection>();
                                        foreach (System.Xml.XmlElement sectionElement in shapeElement.ChildNodes)
                                        {
                                            // Enum.Parse matches the kind name case-sensitively
                                            // and also accepts a numeric value; an unknown name
                                            // throws and drops the template.
                                            ShapeArrangement.ShapeArranger.PathSection.SectionKind kind = (ShapeArrangement.ShapeArranger.PathSection.SectionKind)System.Enum.Parse(typeof(ShapeArrangement.ShapeArranger.PathSection.SectionKind), sectionElement.GetAttribute(Resources3.StringTable.GetString2(73878)));
                                            System.Collections.Generic.List<System.Drawing.PointF> points = new System.Collections.Generic.List<System.Drawing.PointF>();
                                            string pointsText = sectionElement.GetAttribute(Resources3.StringTable.GetString2(73890));
                                            string[] coordinates = pointsText.Split(new char[]
                                            {
                                                ','
                                            });
                                            // The index advances twice per pass to read an x,y
                                            // pair. For 1,2,3,4,5 this gives points (1,2) and
                                            // (3,4) and drops the odd 5; an empty attribute splits
                                            // to one empty item and gives no points.
                                            for (int i = 0; i < coordinates.Length; i++)
                                            {
                                                string x = coordinates[i];
                                                if (++i >= coordinates.Length)
                                                {
                                                    break;
                                                }
                                                string y = coordinates[i];
                                                points.Add(new System.Drawing.PointF(System.Convert.ToSingle(x), System.Convert.ToSingle(y)));
                                            }
                                            sections.Add(new ShapeArrangement.ShapeArranger.PathSection(kind, points));
                                        }
                                        shapePaths.Add(sections);
                                    }
                                }
                                finally
                                {
                                    System.IDisposable disposable = enumerator2 as System.IDisposable;
                                    if (disposable != null)
                                    {
                                        disposable.Dispose();
                                    }
                                }
                                // A later shapes child replaces the shapes from an earlier one
                                // instead of adding to them.
                                pageData.Shapes = shapePaths;
                            }
                        }
                    }
                }
                finally
                {
                    System.IDisposable disposable2 = enumerator as System.IDisposable;
                    if (disposable2 != null)
                    {
                        disposable2.Dispose();
                    }
                }
                entry.Extra = pageData;
                // The schedule is optional; when present its attribute must be an integer, stored
                // as the timing flags.
                if (element.HasAttribute(Resources3.StringTable.GetString2(73222)))
                {
                    Office.ShapeXml.Base.AnimationStoreBase.EffectTiming timing = new Office.ShapeXml.Base.AnimationStoreBase.EffectTiming();
                    timing.Flags = System.Convert.ToInt32(element.GetAttribute(Resources3.StringTable.GetString2(73222)));
                    entry.Schedule = timing;
                }
                if (element.HasAttribute(Resources3.StringTable.GetString2(73262)))
                {
                    entry.Icon = element.GetAttribute(Resources3.StringTable.GetString2(73262));
                }
                // An id loaded twice adds a second entry here, while the check below keeps each id
                // only once in its category list.
                this.Shapes.Add(entry);
                // A missing category attribute reads as an empty string, which then serves as its
                // own group key.
                if (!this.GroupShapeIds.ContainsKey(entry.Category))
                {
                    this.GroupShapeIds.Add(entry.Category, new System.Collections.Generic.List<string>());
                }
                if (this.GroupShapeIds[entry.Category].IndexOf(entry.Id) == -1)
                {
                    this.GroupShapeIds[entry.Category].Add(entry.Id);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places the element's shape file under one folder in the archive; a shape file that does
        /// not exist is skipped without error.
        /// </summary>
        protected override void AddShapeToArchive(System.Xml.XmlElement element, Ionic.Zip.ZipFile zipFile)
        {
            string archiveFolder = Resources3.StringTable.GetString2(73906);
            // The folder entry is created only on the first call for a given zip, so later shapes
            // reuse it.
            if (!zipFile.ContainsEntry(archiveFolder))
            {
                zipFile.AddDirectoryByName(archiveFolder);
            }
            // This path is joined by string concatenation with a separator, whereas removal builds
            // its path through CombinePath.
            string shapeFilePath = this.shapeFolder + Resources3.StringTable.GetString2(64546) + element.GetAttribute(Resources3.StringTable.GetString2(35044));
            if (System.IO.File.Exists(shapeFilePath))
            {
                zipFile.AddFile(shapeFilePath, archiveFolder);
            }
        }

        /// <summary>
        /// Delegates to the base copy routine, passing the file name with a suffix appended, the
        /// shape folder as target and the file-name attribute to update; the mode and the resulting
        /// HRESULT pass through unchanged.
        /// </summary>
        protected override SyvoMex.HRESULT ImportShapeFile(ref System.Xml.XmlElement element, string sourcePath, string fileName, int mode = 0)
        {
            return this.CopyReferencedFile(ref element, sourcePath, fileName + Resources3.StringTable.GetString2(73922), this.shapeFolder, Resources3.StringTable.GetString2(35044), mode);
        }

        #endregion Protected Methods

        #region Private Constructors

        TemplateCache()
        {
            RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
            // The store file path and the shape folder come from two values under the same
            // current-user registry key.
            this.FilePath = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(73404), Resources3.StringTable.GetString2(73550));
            this.shapeFolder = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(73404), Resources3.StringTable.GetString2(73570));
            // A failure to create the shape folder is ignored, so construction goes on and later
            // file operations meet the missing folder themselves.
            try
            {
                SyvoMex.PathHelper.DirectoryCreate(this.shapeFolder);
            }
            catch
            {
            }
            try
            {
                // FileInfo throws on an empty or invalid path; the catch keeps that from stopping
                // construction.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.FilePath);
                SyvoMex.PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
            }
            catch
            {
            }
            // RootElementName and ShapesElementName are given the same string.
            this.RootElementName = Resources3.StringTable.GetString2(73604);
            this.GroupsXPath = Resources3.StringTable.GetString2(73634);
            this.GroupsElementName = Resources3.StringTable.GetString2(73686);
            this.GroupElementName = Resources3.StringTable.GetString2(73708);
            this.ShapesXPath = Resources3.StringTable.GetString2(73722);
            this.ShapesElementName = Resources3.StringTable.GetString2(73604);
            this.SpareText = Resources3.StringTable.GetString2(73774);
        }

        /// <summary>
        /// The runtime runs this once before the first use of the class's statics, so the instance
        /// exists before GetInstance can be called; an exception in the instance constructor
        /// surfaces as a type initialization failure.
        /// </summary>
        static TemplateCache()
        {
            TemplateCache.instance = new TemplateCache();
        }

        #endregion Private Constructors
    }
}
