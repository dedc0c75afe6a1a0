using System.Runtime.CompilerServices;

namespace ConfigurationLoading;

internal partial class ShapeXmlExporter : Office.ShapeXml.Base.AnimationStoreBase
{
	private string baseDirectory;

	private EffectOptions options;

	/// <summary>
	/// The single instance, created when the class is first used; GetInstance always returns it.
	/// </summary>
	private static ShapeXmlExporter instance = new ShapeXmlExporter();

	public EffectOptions Option
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return options;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			options = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ShapeXmlExporter GetInstance()
	{
		return instance;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private ShapeXmlExporter()
	{
		options = new EffectOptions();
		RegistryAccess.RegistryHelper registryHelper = RegistryAccess.RegistryHelper.GetInstance();
		FilePath = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(88956), Resources3.StringTable.GetString2(73550));
		baseDirectory = registryHelper.GetValue(Microsoft.Win32.Registry.CurrentUser, Resources3.StringTable.GetString2(88956), Resources3.StringTable.GetString2(73570));
		// Folder creation failures are swallowed so construction still finishes; later file access
		// then fails on its own.
		try
		{
			SyvoMex.PathHelper.DirectoryCreate(baseDirectory);
		}
		catch
		{
		}
		try
		{
			// FileInfo throws on an empty or malformed path, which is why this step has its own
			// try block.
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(FilePath);
			SyvoMex.PathHelper.DirectoryCreate(fileInfo.Directory.FullName);
		}
		catch
		{
		}
		RootElementName = Resources3.StringTable.GetString2(89102);
		GroupsXPath = Resources3.StringTable.GetString2(89132);
		GroupsElementName = Resources3.StringTable.GetString2(73686);
		GroupElementName = Resources3.StringTable.GetString2(73708);
		ShapesXPath = Resources3.StringTable.GetString2(89184);
		ShapesElementName = Resources3.StringTable.GetString2(89236);
		SpareText = Resources3.StringTable.GetString2(89258);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShapeRemoving(System.Xml.XmlElement element)
	{
		// A missing file attribute gives an empty name, so the path falls back to whatever
		// CombinePath makes of the base directory alone.
		string text = SlideAnimation.SlideAnimator.CombinePath(baseDirectory, element.HasAttribute(Resources3.StringTable.GetString2(35044)) ? element.GetAttribute(Resources3.StringTable.GetString2(35044)) : "");
		try
		{
			if (System.IO.File.Exists(text))
			{
				System.IO.File.Delete(text);
			}
		}
		catch
		{
		}
		// Checked again after the delete attempt so that any file still present, whether locked or
		// denied, is logged for later cleanup.
		if (System.IO.File.Exists(text))
		{
			AnimationTempFiles.AnimationTempLog.GetInstance().AddEntry(text);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShapeLoaded(System.Xml.XmlNode node)
	{
		// Any malformed entry, such as a delay that is not an integer or a node that is not an
		// element, is skipped silently instead of stopping the load.
		try
		{
			System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
			ItemModels.PageEntry pageEntry = new ItemModels.PageEntry();
			pageEntry.Id = xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014));
			pageEntry.Title = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73210));
			pageEntry.Source = xmlElement.GetAttribute(Resources3.StringTable.GetString2(38350));
			pageEntry.Subtitle = baseDirectory + Resources3.StringTable.GetString2(64546) + xmlElement.GetAttribute(Resources3.StringTable.GetString2(35044));
			pageEntry.Category = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73248));
			EntryDetails entryDetails = new EntryDetails();
			ReadShapeNode(node, ref entryDetails);
			pageEntry.Extra = entryDetails;
			if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73222)))
			{
				EffectTiming effectTiming = new EffectTiming();
				effectTiming.Flags = System.Convert.ToInt32(xmlElement.GetAttribute(Resources3.StringTable.GetString2(73222)));
				pageEntry.Schedule = effectTiming;
			}
			if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(73262)))
			{
				pageEntry.Icon = xmlElement.GetAttribute(Resources3.StringTable.GetString2(73262));
			}
			// An entry with no category attribute is grouped under the empty-string key.
			Shapes.Add(pageEntry);
			if (!GroupShapeIds.ContainsKey(pageEntry.Category))
			{
				GroupShapeIds.Add(pageEntry.Category, new System.Collections.Generic.List<string>());
			}
			// Keeps each id at most once per category even when several entries share it; Shapes
			// itself still gets every entry.
			if (GroupShapeIds[pageEntry.Category].IndexOf(pageEntry.Id) == -1)
			{
				GroupShapeIds[pageEntry.Category].Add(pageEntry.Id);
			}
		}
		catch
		{
		}
	}
}
