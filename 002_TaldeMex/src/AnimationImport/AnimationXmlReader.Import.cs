/*
 * Reads animation definitions from encrypted XML documents and applies them to PowerPoint shapes.
 * The documents come from a file path, a stream, or an entry in a password-protected zip archive.
 * Each entry point loads the document, looks under its first child for a container node (trying
 * one path, then a fallback), and selects effect elements beneath it. ApplyAnimations walks every
 * effect element, resolves a source and optional target shape, either by position in the shape
 * list or by animation group tag and index, and hands them to ApplyShapeAnimation. The Find and
 * Add methods instead pick one element and build a single Effect through ImportEffect.
 */
using ActivityLogging;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using SlideAnimation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using XmlDom;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ApplyAnimations(EncryptedXmlDocument document, List<Shape> shapes, ref Effect effect)
		{
			XmlNode xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(92676));
			if (xmlNode == null)
			{
				xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(93116));
			}
			if (xmlNode == null)
			{
				return HRESULT.S_FAILED;
			}
			XmlNodeList xmlNodeList = xmlNode.SelectNodes(StringTable.GetString2(92698));
			if (xmlNodeList.Count <= 0)
			{
				return HRESULT.S_FAILED;
			}
			// Buckets shapes by their tag value parsed as AnimationGroup, in list order, so a
			// group index in the XML maps to a stable shape. Shapes without the tag, with an
			// unparseable value, or tagged None are left out.
			Dictionary<SlideAnimator.AnimationGroup, List<Shape>> dictionary = new Dictionary<SlideAnimator.AnimationGroup, List<Shape>>();
			foreach (Shape shape in shapes)
			{
				// Pumps the Windows message queue so the host UI stays responsive while the shapes
				// are processed.
				System.Windows.Forms.Application.DoEvents();
				SlideAnimator.AnimationGroup key = SlideAnimator.AnimationGroup.None;
				if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(78384)) && Enum.TryParse<SlideAnimator.AnimationGroup>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(78384)), out key) && key != SlideAnimator.AnimationGroup.None)
				{
					if (!dictionary.ContainsKey(key))
					{
						dictionary.Add(key, new List<Shape>());
					}
					dictionary[key].Add(shape);
				}
			}
			bool isFirst = true;
			foreach (XmlElement xmlElement in xmlNodeList)
			{
				System.Windows.Forms.Application.DoEvents();
				ShapeReferenceType referenceType = ShapeReferenceType.ShapeIndex;
				int index = -1;
				Shape sourceShape = null;
				// With the SolutionShape reference type, the index attribute holds "Group,Index".
				// Any other or missing reference type falls through to the plain list-index
				// branch.
				if (xmlElement.HasAttribute(StringTable.GetString2(92738)) && Enum.TryParse<ShapeReferenceType>(xmlElement.GetAttribute(StringTable.GetString2(92738)), out referenceType) && referenceType == ShapeReferenceType.SolutionShape)
				{
					if (xmlElement.HasAttribute(StringTable.GetString2(92714)))
					{
						string[] parts = xmlElement.GetAttribute(StringTable.GetString2(92714)).Split(new char[]
						{
							','
						});
						SlideAnimator.AnimationGroup group = SlideAnimator.AnimationGroup.None;
						int groupIndex = -1;
						if (parts.Length >= 2 && Enum.TryParse<SlideAnimator.AnimationGroup>(parts[0], out group) && int.TryParse(parts[1], out groupIndex) && dictionary.ContainsKey(group) && dictionary[group].Count > 0)
						{
							// The index wraps modulo the group size. With three shapes in a group,
							// "Group,4" picks the second shape (4 % 3 = 1). An unknown or empty
							// group leaves sourceShape null, so the element is skipped below.
							sourceShape = dictionary[group][groupIndex % dictionary[group].Count];
						}
					}
				}
				else
				{
					// A missing, non-numeric or out-of-range index skips the element without
					// touching isFirst.
					if (!int.TryParse(xmlElement.GetAttribute(StringTable.GetString2(92714)), out index) || index < 0 || index >= shapes.Count)
					{
						continue;
					}
					sourceShape = shapes.ElementAt(index);
				}
				if (sourceShape != null)
				{
					// The target defaults to the source shape. A child element's target attribute
					// can redirect it, using the same addressing scheme as the source. An
					// unresolvable target silently keeps the source.
					Shape targetShape = sourceShape;
					int targetIndex = -1;
					XmlElement xmlElement2 = xmlElement.SelectSingleNode(StringTable.GetString2(83588)) as XmlElement;
					if (xmlElement.HasAttribute(StringTable.GetString2(92738)) && Enum.TryParse<ShapeReferenceType>(xmlElement.GetAttribute(StringTable.GetString2(92738)), out referenceType) && referenceType == ShapeReferenceType.SolutionShape)
					{
						if (xmlElement2 != null && xmlElement2.HasAttribute(StringTable.GetString2(93136)))
						{
							string[] targetParts = xmlElement2.GetAttribute(StringTable.GetString2(93136)).Split(new char[]
							{
								','
							});
							SlideAnimator.AnimationGroup targetGroup = SlideAnimator.AnimationGroup.None;
							int targetGroupIndex = -1;
							if (targetParts.Length >= 2 && Enum.TryParse<SlideAnimator.AnimationGroup>(targetParts[0], out targetGroup) && int.TryParse(targetParts[1], out targetGroupIndex) && dictionary.ContainsKey(targetGroup) && dictionary[targetGroup].Count > 0)
							{
								targetShape = dictionary[targetGroup][targetGroupIndex % dictionary[targetGroup].Count];
							}
						}
					}
					else if (xmlElement2 != null && xmlElement2.HasAttribute(StringTable.GetString2(93136)) && int.TryParse(xmlElement2.GetAttribute(StringTable.GetString2(93136)), out targetIndex) && shapes.Count > targetIndex && targetIndex >= 0)
					{
						targetShape = shapes.ElementAt(targetIndex);
					}
					try
					{
						// isFirst is true only for the first element whose source shape resolved,
						// and it is cleared afterwards even when this call throws.
						ApplyShapeAnimation(xmlElement, ref shapes, sourceShape, targetShape, isFirst);
					}
					catch (SystemException ex)
					{
						// A SystemException from one element is logged and the loop moves on to
						// the next element instead of aborting the import.
						XmlActivityLogger.GetInstance().WriteEntry(StringTable.GetString2(93164), ex.Message, true);
					}
					isFirst = false;
				}
			}
			return HRESULT.S_OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT ImportAnimationsFromFile(string path, List<Shape> shapes, ref Effect effect, string entryName = "")
		{
			// An empty entryName means path is a plain XML file. Otherwise path is a zip archive
			// and entryName selects the entry inside it.
			if (entryName != "")
			{
				using (var zipFile = new Ionic.Zip.ZipFile(path))
				{
					// The password must be set before any entry is read so that encrypted entries
					// can be extracted.
					zipFile.Password = StringTable.GetString2(62334);
					if (zipFile.ContainsEntry(entryName))
					{
						Ionic.Zip.ZipEntry zipEntry = zipFile[entryName];
						if (zipEntry == null)
						{
							return HRESULT.S_FAILED;
						}
						MemoryStream memoryStream = new MemoryStream();
						zipEntry.Extract(memoryStream);
						memoryStream.Flush();
						// Extraction leaves the stream positioned at its end, so it is rewound
						// before loading. Without this, Load would see no data.
						memoryStream.Seek(0L, SeekOrigin.Begin);
						EncryptedXmlDocument document = new EncryptedXmlDocument();
						document.Load(memoryStream);
						if (document != null)
						{
							return ApplyAnimations(document, shapes, ref effect);
						}
						return HRESULT.S_FAILED;
					}
				}
				// Reached when the archive has no entry of that name.
				return HRESULT.S_FAILED;
			}
			EncryptedXmlDocument document2 = new EncryptedXmlDocument();
			document2.Load(path);
			if (document2 == null)
			{
				return HRESULT.S_FAILED;
			}
			return ApplyAnimations(document2, shapes, ref effect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Effect FindEffectInFile(string path, KeyValuePair<SlideAnimator.AnimationGroup, int> groupKey, int occurrence, Shape shape, Shape targetShape = null)
		{
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(path);
			XmlNode xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(92676)) ?? document.FirstChild.SelectSingleNode(StringTable.GetString2(93116));
			if (xmlNode == null)
			{
				return null;
			}
			XmlNodeList xmlNodeList = xmlNode.SelectNodes(StringTable.GetString2(92698));
			if (xmlNodeList == null || xmlNodeList.Count <= 0)
			{
				return null;
			}
			int count = 0;
			foreach (XmlElement xmlElement in xmlNodeList)
			{
				ShapeReferenceType referenceType = ShapeReferenceType.SolutionShape;
				if (xmlElement.HasAttribute(StringTable.GetString2(92738)) && Enum.TryParse<ShapeReferenceType>(xmlElement.GetAttribute(StringTable.GetString2(92738)), out referenceType) && referenceType == ShapeReferenceType.SolutionShape && xmlElement.HasAttribute(StringTable.GetString2(92714)))
				{
					string[] parts = xmlElement.GetAttribute(StringTable.GetString2(92714)).Split(new char[]
					{
						','
					});
					SlideAnimator.AnimationGroup group = SlideAnimator.AnimationGroup.None;
					int groupIndex = -1;
					if (parts.Length >= 2 && Enum.TryParse<SlideAnimator.AnimationGroup>(parts[0], out group) && int.TryParse(parts[1], out groupIndex) && groupKey.Key == group && groupKey.Value == groupIndex)
					{
						count++;
						if (occurrence == count)
						{
							Effect effect = null;
							// ImportEffect fills the effect through the ref parameter, and its
							// return code is not checked. The caller receives whatever the ref
							// holds, which stays null if nothing was assigned.
							ImportEffect(xmlElement, shape, ref effect, targetShape);
							return effect;
						}
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Effect FindEffectInStream(Stream stream, KeyValuePair<SlideAnimator.AnimationGroup, int> groupKey, int occurrence, Shape shape, Shape targetShape = null)
		{
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(stream);
			XmlNode xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(92676)) ?? document.FirstChild.SelectSingleNode(StringTable.GetString2(93116));
			if (xmlNode == null)
			{
				return null;
			}
			XmlNodeList xmlNodeList = xmlNode.SelectNodes(StringTable.GetString2(92698));
			if (xmlNodeList.Count <= 0)
			{
				return null;
			}
			// Because the counter starts at -1, occurrence is counted from zero here: occurrence 0
			// returns the first matching element. FindEffectInFile counts from one.
			int count = -1;
			foreach (XmlElement xmlElement in xmlNodeList)
			{
				ShapeReferenceType referenceType = ShapeReferenceType.SolutionShape;
				if (xmlElement.HasAttribute(StringTable.GetString2(92738)) && Enum.TryParse<ShapeReferenceType>(xmlElement.GetAttribute(StringTable.GetString2(92738)), out referenceType) && referenceType == ShapeReferenceType.SolutionShape && xmlElement.HasAttribute(StringTable.GetString2(92714)))
				{
					string[] parts = xmlElement.GetAttribute(StringTable.GetString2(92714)).Split(new char[]
					{
						','
					});
					SlideAnimator.AnimationGroup group = SlideAnimator.AnimationGroup.None;
					int groupIndex = -1;
					if (parts.Length >= 2 && Enum.TryParse<SlideAnimator.AnimationGroup>(parts[0], out group) && int.TryParse(parts[1], out groupIndex) && groupKey.Key == group && groupKey.Value == groupIndex)
					{
						count++;
						if (occurrence == count)
						{
							Effect effect = null;
							ImportEffect(xmlElement, shape, ref effect, targetShape);
							return effect;
						}
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT AddEffectFromFile(string path, Shape shape, ref Effect effect, Shape targetShape = null)
		{
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(path);
			if (document == null)
			{
				return HRESULT.S_FAILED;
			}
			XmlElement xmlElement = (XmlElement)document.FirstChild.SelectSingleNode(StringTable.GetString2(92698));
			try
			{
				if (xmlElement == null)
				{
					XmlNode xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(92676));
					if (xmlNode == null)
					{
						xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(93116));
					}
					if (xmlNode == null)
					{
						return HRESULT.S_FAILED;
					}
					xmlElement = (XmlElement)xmlNode.SelectSingleNode(StringTable.GetString2(92698));
					if (xmlElement == null)
					{
						return HRESULT.S_FAILED;
					}
				}
			}
			catch
			{
				// Any exception during the container lookup, for example a selected node that is
				// not an element, yields S_FAILED rather than propagating.
				return HRESULT.S_FAILED;
			}
			// The result code, and the Effect set through the ref, come straight from
			// ImportEffect.
			return ImportEffect(xmlElement, shape, ref effect, targetShape);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HRESULT AddEffectFromStream(Stream stream, Shape shape, ref Effect effect, Shape targetShape = null)
		{
			EncryptedXmlDocument document = new EncryptedXmlDocument();
			document.Load(stream);
			if (document == null)
			{
				return HRESULT.S_FAILED;
			}
			XmlElement xmlElement = (XmlElement)document.FirstChild.SelectSingleNode(StringTable.GetString2(92698));
			try
			{
				if (xmlElement == null)
				{
					XmlNode xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(92676));
					if (xmlNode == null)
					{
						xmlNode = document.FirstChild.SelectSingleNode(StringTable.GetString2(93116));
					}
					if (xmlNode == null)
					{
						return HRESULT.S_FAILED;
					}
					xmlElement = (XmlElement)xmlNode.SelectSingleNode(StringTable.GetString2(92698));
					if (xmlElement == null)
					{
						return HRESULT.S_FAILED;
					}
				}
			}
			catch
			{
				return HRESULT.S_FAILED;
			}
			return ImportEffect(xmlElement, shape, ref effect, targetShape);
		}
	}
}
