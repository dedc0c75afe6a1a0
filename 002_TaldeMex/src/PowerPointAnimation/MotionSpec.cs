
/*
 * Keeps a per-user store of saved motion paths in an XML file, with a folder for each entry's
 * referenced file, and applies those paths to PowerPoint shapes as motion animation effects. Both
 * locations come from one current-user registry key. A single instance is built by the static
 * constructor. The base store calls the overrides when entries are loaded, removed, archived into
 * a zip or imported. AddEntry and UpdateEntry edit the XML file directly and then invalidate the
 * Shapes section. Each Apply method starts an undo entry, adds a click-triggered effect with a
 * motion behavior carrying the path string, and can delete the effect's first behavior.
 */
namespace PowerPointAnimation {
	using Interop = Microsoft.Office.Interop.PowerPoint;
	internal class AnimationConfig : Office.ShapeXml.Base.AnimationStoreBase {
		/// <summary>
		/// Folder that holds each entry's referenced file. OnShapeRemoving, OnShapeLoaded and
		/// AddShapeToArchive join it with the entry's file-name attribute, and ImportShapeFile and
		/// ExportFile copy files into it.
		/// </summary>
		private string sourceFolderPath;
		/// <summary>
		/// Assigned once by the static constructor, so GetInstance returns a constructed object as
		/// soon as the type has been touched.
		/// </summary>
		private static AnimationConfig instance;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static AnimationConfig GetInstance() { return AnimationConfig.instance; }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private AnimationConfig() {
			// FilePath (the XML store) and sourceFolderPath are two values read under the same
			// current-user key.
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
			this.FilePath = registry.GetStringRegistryValue(global::Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(84042), Resources3.StringTable.GetString2(73550));
			this.sourceFolderPath = registry.GetStringRegistryValue(global::Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(84042), Resources3.StringTable.GetString2(73570));
			// Any exception from creating the folder is swallowed, so the singleton is still built
			// even when the registry path is unusable.
			try { global::SyvoMex.PathHelper.DirectoryCreate(this.sourceFolderPath); }
			catch {}
			// Creates the store file's parent directory so that later Save calls in AddEntry and
			// UpdateEntry have somewhere to write.
			try {
				global::System.IO.FileInfo fi = new global::System.IO.FileInfo(this.FilePath);
				global::SyvoMex.PathHelper.DirectoryCreate(fi.Directory.FullName);
			} catch {}
			// These element names and XPaths tell the base store where groups and entries sit in
			// the XML. SpareText is also the element name AddEntry uses for new entries.
			this.RootElementName = Resources3.StringTable.GetString2(84182);
			this.GroupsXPath = Resources3.StringTable.GetString2(84200);
			this.GroupsElementName = Resources3.StringTable.GetString2(73686);
			this.GroupElementName = Resources3.StringTable.GetString2(73708);
			this.ShapesXPath = Resources3.StringTable.GetString2(84240);
			this.ShapesElementName = Resources3.StringTable.GetString2(84278);
			this.SpareText = Resources3.StringTable.GetString2(79556);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AnimationConfig() {
			AnimationConfig.instance = new AnimationConfig();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnShapeRemoving(global::System.Xml.XmlElement aMotionConfig)
		{
			string filename =  SlideAnimation.SlideAnimator.CombinePath(this.sourceFolderPath, aMotionConfig.HasAttribute(Resources3.StringTable.GetString2(35044)) ? aMotionConfig.GetAttribute(Resources3.StringTable.GetString2(35044)) : "");
			// Deletion errors, such as a locked file, are swallowed here and handled by the
			// existence check that follows.
			try {
				if (global::System.IO.File.Exists(filename)) {
					global::System.IO.File.Delete(filename);
				}
			} catch {}
			// A file that still exists after the attempt is handed to AnimationTempLog instead of
			// raising an error.
			if (global::System.IO.File.Exists(filename)) {
				AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(filename);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnShapeLoaded(global::System.Xml.XmlNode name)
		{
			try {
				global::System.Xml.XmlElement m = (global::System.Xml.XmlElement)name;
				ItemModels.PageEntry MotionConfig = new ItemModels.PageEntry();
				MotionConfig.Id = m.GetAttribute(Resources3.StringTable.GetString2(65014));
				MotionConfig.Title = m.GetAttribute(Resources3.StringTable.GetString2(73210));
				MotionConfig.Source = m.GetAttribute(Resources3.StringTable.GetString2(38350));
				MotionConfig.Subtitle = this.sourceFolderPath + Resources3.StringTable.GetString2(64546) + m.GetAttribute(Resources3.StringTable.GetString2(35044));
				MotionConfig.Category = m.GetAttribute(Resources3.StringTable.GetString2(73248));
				// When the attribute is absent the default is true. Convert.ToBoolean accepts
				// "True"/"False" in any case, which matches the isDeleteMotion.ToString() that
				// UpdateEntry writes. Any other text throws and skips the entry.
				MotionConfig.IsDeleteMotion = m.HasAttribute(Resources3.StringTable.GetString2(84298)) ? global::System.Convert.ToBoolean(m.GetAttribute(Resources3.StringTable.GetString2(84298))) : true;
				// Schedule is set only when the attribute exists. For example, the text "3"
				// becomes Flags = 3.
				if(m.HasAttribute(Resources3.StringTable.GetString2(73222))) {
					EffectTiming timing = new EffectTiming();
					timing.Flags = global::System.Convert.ToInt32(m.GetAttribute(Resources3.StringTable.GetString2(73222)));
					MotionConfig.Schedule = timing;
				}
				if(m.HasAttribute(Resources3.StringTable.GetString2(73262))){
					MotionConfig.Icon = m.GetAttribute(Resources3.StringTable.GetString2(73262));
				}
				// Shapes keeps every parsed entry, but GroupShapeIds keeps each id at most once
				// per category. Two nodes with id "7" in the same category give two Shapes items
				// and one listed id.
				Shapes.Add(MotionConfig);
				if (!GroupShapeIds.ContainsKey(MotionConfig.Category)) {
					GroupShapeIds.Add(MotionConfig.Category, new global::System.Collections.Generic.List<string>());
				}
				if (GroupShapeIds[MotionConfig.Category].IndexOf(MotionConfig.Id) == -1) {
					GroupShapeIds[MotionConfig.Category].Add(MotionConfig.Id);
				}
			} catch {}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void AddShapeToArchive(global::System.Xml.XmlElement aMotionConfigInf, global::Ionic.Zip.ZipFile zipFile)
		{
			string zipNode = Resources3.StringTable.GetString2(73906);
			if (!zipFile.ContainsEntry(zipNode)) {
				zipFile.AddDirectoryByName(zipNode);
			}
			string filepath = this.sourceFolderPath + Resources3.StringTable.GetString2(64546) + aMotionConfigInf.GetAttribute(Resources3.StringTable.GetString2(35044));
			if (global::System.IO.File.Exists(filepath)) {
				zipFile.AddFile(filepath, zipNode);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override global::SyvoMex.HRESULT ImportShapeFile(ref global::System.Xml.XmlElement aOneOfMotionConfigInf, string aFileExtendsionName, string anAnimationName, int aProgressCurrentValue = 0)
		{ return this.CopyReferencedFile(ref aOneOfMotionConfigInf, aFileExtendsionName, anAnimationName + Resources3.StringTable.GetString2(73922), this.sourceFolderPath, Resources3.StringTable.GetString2(35044), aProgressCurrentValue); }
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT UpdateEntry(string aName, string aDescription, string pathCategoryName, string PickPathXml, bool isDeleteMotion)
		{
			XmlDom.EncryptedXmlDocument xml = new XmlDom.EncryptedXmlDocument();
			xml.Load(this.FilePath);
			if (xml != null) {
				global::System.Xml.XmlNode motionsXmlNode = xml.SelectSingleNode(this.ShapesXPath);
				foreach (global::System.Xml.XmlElement motionConfigNode in motionsXmlNode.ChildNodes) {
					if (motionConfigNode.GetAttribute(Resources3.StringTable.GetString2(65014)) == aName) {
						motionConfigNode.SetAttribute(Resources3.StringTable.GetString2(73210), aDescription);
						motionConfigNode.SetAttribute(Resources3.StringTable.GetString2(73248), pathCategoryName);
						motionConfigNode.SetAttribute(Resources3.StringTable.GetString2(38350), PickPathXml);
						// The boolean is stored as "True" or "False", which OnShapeLoaded reads
						// back with Convert.ToBoolean.
						motionConfigNode.SetAttribute(Resources3.StringTable.GetString2(84298), isDeleteMotion.ToString());
					}
				}
				xml.Save(this.FilePath);
			}
			// Runs after the save, so any reload by the base store reads the edited file.
			this.InvalidateSection(StoreSection.Shapes);
			return global::SyvoMex.HRESULT.S_OK;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT AddEntry(string pathCategoryName, string FilePath_Name, string PickPathXml, string aDescription = null)
		{
			XmlDom.EncryptedXmlDocument xml = new XmlDom.EncryptedXmlDocument();
			xml.Load(this.FilePath);
			if (xml != null) {
				global::System.Xml.XmlNode motionsXmlNode = xml.SelectSingleNode(this.ShapesXPath);
				global::System.Xml.XmlElement node = xml.CreateElement(this.SpareText);
				// Example: 638000000000000000 ticks gives the id "638000000000000000". That same
				// string also becomes the title when aDescription is null.
				string now = global::System.DateTime.Now.Ticks.ToString();
				node.SetAttribute(Resources3.StringTable.GetString2(65014), now);
				node.SetAttribute(Resources3.StringTable.GetString2(73210), aDescription == null? now :  aDescription);
				node.SetAttribute(Resources3.StringTable.GetString2(35044), FilePath_Name);
				node.SetAttribute(Resources3.StringTable.GetString2(73248), pathCategoryName);
				node.SetAttribute(Resources3.StringTable.GetString2(38350), PickPathXml);
				// New entries always start with the same fixed delete-flag value from the string
				// table, not with a caller choice.
				node.SetAttribute(Resources3.StringTable.GetString2(84298), Resources3.StringTable.GetString2(57888));
				motionsXmlNode.AppendChild(node);
				xml.Save(this.FilePath);
				this.InvalidateSection(StoreSection.Shapes);
				return global::SyvoMex.HRESULT.S_OK;
			}
			return global::SyvoMex.HRESULT.S_FAILED;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT ExportFile(string aFullFilepath)
		{
			if (global::System.IO.Directory.Exists(this.sourceFolderPath)) {
				global::System.IO.File.Copy(aFullFilepath, global::System.IO.Path.Combine(this.sourceFolderPath, global::System.IO.Path.GetFileName(aFullFilepath)), true);
				return global::SyvoMex.HRESULT.S_OK;
			}
			return global::SyvoMex.HRESULT.S_FAILED;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT ApplyMotionSpec(AnimationConfig.MotionSpec aPath, Interop.Shape shape = null)
		{
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			Interop.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			if(aPath != null) {
				if(shape != null) {
					// PowerPoint collections are 1-based, so index 1 is the first slide in the
					// selection. The shape is taken to be on that slide.
					Interop.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
					Interop.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, Interop.MsoAnimEffect.msoAnimEffectAppear, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
					Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
					behavior.MotionEffect.Path = aPath.MotionPath;
					// Behaviors.Add without an index appends, so index 1 is the behavior AddEffect
					// created and the motion behavior stays.
					if(aPath.RemoveBehavior) {
						effect.Behaviors[1].Delete();
					}
				} else if(PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
					Interop.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
					foreach(Interop.Shape oneshape in shapes) {
						Interop.TimeLine timeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(oneshape);
						// When appVersion is above 2 the custom effect is used; otherwise the raw
						// enum value 136 is passed.
						Interop.Effect effect = timeLine.MainSequence.AddEffect(oneshape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
						behavior.MotionEffect.Path = aPath.MotionPath;
						if(aPath.RemoveBehavior) {
							effect.Behaviors[1].Delete();
						}
					}
				}
			}
			return global::SyvoMex.HRESULT.S_FAILED;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT ApplyConfiguredMotion(ItemModels.PageEntry aPath, Interop.Shape shape = null)
		{
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			Interop.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			if(aPath != null) {
				if(shape != null) {
					// A null Icon is not equal to "", so it is passed on as the prefix.
					if (aPath != null && aPath.Icon != "") {
						ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, aPath.Icon);
					} else {
						ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, Resources3.StringTable.GetString2(75046));
					}
					Interop.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
					// Unlike ApplyMotionSpec, the explicit-shape branch here uses the same
					// version-based effect as the selection branch.
					Interop.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
					Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
					behavior.MotionEffect.Path = aPath.Source;
					if(aPath.IsDeleteMotion) {
						effect.Behaviors[1].Delete();
					}
				} else if(PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null)) {
					Interop.ShapeRange shapes = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
					if (aPath != null && aPath.Icon != "") {
						ShapeArrangement.ShapeArranger.SetShapeRangeNamePrefix(shapes, aPath.Icon);
					} else {
						ShapeArrangement.ShapeArranger.SetShapeRangeNamePrefix(shapes, Resources3.StringTable.GetString2(75046));
					}
					// The prefix is applied to the whole range before any effect is added, so
					// every selected shape is renamed even if a later AddEffect throws.
					foreach (Interop.Shape oneshape in shapes) {
						Interop.TimeLine timeLine = PowerPointTools2.PowerPointHelpers.GetShapeTimeLine(oneshape);
						Interop.Effect effect = timeLine.MainSequence.AddEffect(oneshape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
						behavior.MotionEffect.Path = aPath.Source;
						if(aPath.IsDeleteMotion) {
							effect.Behaviors[1].Delete();
						}
					}
				}
			}
			return global::SyvoMex.HRESULT.S_FAILED;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT ApplyMotionToShape(Interop.Shape shape, string aPathValue, bool isDeleteMotion)
		{
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			if(shape != null) {
				Interop.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
				if(shape != null && aPathValue != null) {
					Interop.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
					Interop.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
					Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
					behavior.MotionEffect.Path = aPathValue;
					if(isDeleteMotion) {
						effect.Behaviors[1].Delete();
					}
				}
			}
			ShapeArrangement.ShapeArranger.SetShapeNamePrefix(shape, Resources3.StringTable.GetString2(75046));
			return global::SyvoMex.HRESULT.S_OK;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::SyvoMex.HRESULT ApplyAlignedMotion(Interop.Shape shape, string aPathValue, global::System.Drawing.PointF aPt, bool isDeleteMotion, bool isForceCalcOperation = false)
		{
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			Interop.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			if (shape != null && aPathValue != null) {
				Interop.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
				Interop.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
				if (Portray.Settings.PathPortrayOptions.GetInstance().PathAlignToShape) {
					// Centre in slide points. For example, Left 100, Width 50, Top 200 and Height
					// 40 give (125, 220).
					global::System.Drawing.PointF newPoint = new global::System.Drawing.PointF(shape.Left + shape.Width / 2, shape.Top + shape.Height / 2);
					// The floats are compared exactly, so any difference, however small, triggers
					// the rewrite.
					if (isForceCalcOperation || newPoint.X != aPt.X || newPoint.Y != aPt.Y) { 
						MotionPathEditing.MotionPathEditor operate = new MotionPathEditing.MotionPathEditor(aPathValue);
						aPathValue = operate.AlignPathToPoint(newPoint, aPt);
					}
				}
				behavior.MotionEffect.Path = aPathValue;
				if(isDeleteMotion) {
					effect.Behaviors[1].Delete();
				}
			}
			return global::SyvoMex.HRESULT.S_OK;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Interop.Effect AddMotionEffect(Interop.Shape shape, string aPathValue, global::System.Drawing.PointF aPt, global::System.Drawing.RectangleF bounging)
		{ 
			PowerPointTools2.PowerPointHelpers.StartUndoEntry();
			Interop.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			if(shape != null && aPathValue != null) {
				Interop.Slide slide = app.ActiveWindow.Selection.SlideRange[1];
				Interop.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion > 2 ? Interop.MsoAnimEffect.msoAnimEffectCustom : (Interop.MsoAnimEffect)136, Interop.MsoAnimateByLevel.msoAnimateLevelNone, Interop.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				Interop.AnimationBehavior behavior = effect.Behaviors.Add(Interop.MsoAnimType.msoAnimTypeMotion);
				global::System.Drawing.PointF newPoint = new global::System.Drawing.PointF(shape.Left + shape.Width / 2, shape.Top + shape.Height / 2);
				MotionPathEditing.MotionPathEditor operate = new MotionPathEditing.MotionPathEditor(aPathValue);
				aPathValue = operate.ShiftPathFromBounds(bounging, newPoint, aPt);
				behavior.MotionEffect.Path = aPathValue;
				effect.Behaviors[1].Delete();
				return effect;
			}
			return null;
	   }
		/// <summary>
		/// Holds a path string and whether ApplyMotionSpec should delete the effect's first
		/// behavior after adding the motion.
		/// </summary>
		internal class MotionSpec {
			public string MotionPath;
			public bool RemoveBehavior;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public MotionSpec(string aPath, bool isDeleteMotion) {
				this.MotionPath = aPath;
				this.RemoveBehavior = isDeleteMotion;
			}
		}
	}
}
