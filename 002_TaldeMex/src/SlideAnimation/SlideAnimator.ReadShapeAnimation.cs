/*
 * Builds a SlideAnimator.ShapeEntry from the tags stored on one PowerPoint shape, reading each
 * field from its own tag name in the string table. Fill scope and scene kind, title, tag,
 * animation type and properties, animated flag, level, image source, group, hidden flag and up to
 * three colours are all read here. The slide-wide automatic flag goes into the caller's
 * SlideContext instead. The entry is returned only when the scope/kind pair was built or at least
 * one colour was accepted; otherwise the caller gets null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PowerPointTools2;
using Resources3;

namespace SlideAnimation
{
	internal partial class SlideAnimator
	{
		/// <summary>
		/// With classify set, a successfully built entry is also passed to ClassifyShape along with
		/// the same context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SlideAnimator.ShapeEntry ReadShapeAnimation(Microsoft.Office.Interop.PowerPoint.Shape shape, ref SlideAnimator.SlideContext context, bool classify)
		{
			// Starts as a default entry so later tags can still fill it when the scope/kind tags
			// are absent or invalid.
			SlideAnimator.ShapeEntry entry = new SlideAnimator.ShapeEntry();
			bool found = false;
			SlideAnimator.FillScope fillScope = SlideAnimator.FillScope.SceneShape;
			SlideAnimator.SceneKind sceneKind = SlideAnimator.SceneKind.SceneSimpleShape;
			// Both tags must exist and both values must parse as their enums; if any check fails,
			// this whole block is skipped.
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(57988)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58044)) && Enum.TryParse<SlideAnimator.FillScope>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(57988)), out fillScope) && Enum.TryParse<SlideAnimator.SceneKind>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(58044)), out sceneKind))
			{
				// Any exception from the constructor or from ClassifyShape is swallowed. If
				// ClassifyShape throws, found is already true and the constructed entry is kept;
				// if the constructor throws, the default entry remains.
				try
				{
					entry = new SlideAnimator.ShapeEntry(shape, fillScope, sceneKind, null);
					found = true;
					if (classify)
					{
						this.ClassifyShape(entry, ref context);
					}
				}
				catch
				{
				}
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58118)))
			{
				entry.Title = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(58118));
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(71450)))
			{
				entry.Tag = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(71450));
			}
			SyvoMex.HelperTool.SceneAnimType sceneAnimType = SyvoMex.HelperTool.SceneAnimType.SceneNone;
			// Properties are read only when the animation type parses and is not SceneNone.
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76240)) && Enum.TryParse<SyvoMex.HelperTool.SceneAnimType>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76240)), out sceneAnimType) && sceneAnimType != SyvoMex.HelperTool.SceneAnimType.SceneNone)
			{
				entry.AnimationType = sceneAnimType;
				if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76736)))
				{
					// The tag value is split into key/value pairs using '|' and ',' as separators.
					List<KeyValuePair<string, string>> list = ParseKeyValueList(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76736)), '|', ',');
					if (list.Count > 0)
					{
						foreach (KeyValuePair<string, string> keyValuePair in list)
						{
							Microsoft.Office.Interop.PowerPoint.MsoAnimProperty msoAnimProperty = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimNone;
							string value = keyValuePair.Value;
							// Keys that don't parse as MsoAnimProperty, or that parse to
							// msoAnimNone, are skipped without error; values are kept as raw
							// strings.
							if (Enum.TryParse<Microsoft.Office.Interop.PowerPoint.MsoAnimProperty>(keyValuePair.Key, out msoAnimProperty) && msoAnimProperty != Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimNone)
							{
								entry.AnimationProperties.Add(new KeyValuePair<Microsoft.Office.Interop.PowerPoint.MsoAnimProperty, string>(msoAnimProperty, value));
							}
						}
					}
				}
			}
			// IsAnimated and Level are set only when both tags are present.
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76168)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76200)))
			{
				// The value is upper-cased before the comparison, so the check ignores the tag
				// value's case.
				entry.IsAnimated = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76168)).ToUpper() == StringTable.GetString2(71676);
				// Only an exact match with the string-table value gives level 0; any other value,
				// including an empty one, gives 1.
				entry.Level = ((PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76200)) == StringTable.GetString2(57768)) ? 0 : 1);
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(78076)))
			{
				entry.ImageSource = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(78076));
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76100)))
			{
				entry.GroupName = PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76100));
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76118)))
			{
				// This writes to the caller's context through the ref parameter, so it persists
				// even when the method returns null.
				context.IsAutomatic = (PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76118)).ToUpper() == StringTable.GetString2(71676));
			}
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(76066)))
			{
				entry.IsHidden = (PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(76066)).ToUpper() == StringTable.GetString2(71676));
			}
			SlideAnimator.ColorChoice.ColorKind primaryKind = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
			// A colour needs both its kind and its index tag. Color_Mixed and Color_Rand are
			// rejected, and the index must parse as an int. For example, an accepted kind with
			// index "3" yields ColorChoice(kind, 3) and marks the entry as found, even without the
			// scope/kind pair.
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69680)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69714)) && Enum.TryParse<SlideAnimator.ColorChoice.ColorKind>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69680)), out primaryKind))
			{
				int primaryIndex = 0;
				if (primaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Mixed && primaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Rand && int.TryParse(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69714)), out primaryIndex))
				{
					found = true;
					entry.PrimaryColor = new SlideAnimator.ColorChoice(primaryKind, primaryIndex);
				}
			}
			SlideAnimator.ColorChoice.ColorKind secondaryKind = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69760)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69794)) && Enum.TryParse<SlideAnimator.ColorChoice.ColorKind>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69760)), out secondaryKind))
			{
				int secondaryIndex = 0;
				if (secondaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Mixed && secondaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Rand && int.TryParse(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69794)), out secondaryIndex))
				{
					found = true;
					entry.SecondaryColor = new SlideAnimator.ColorChoice(secondaryKind, secondaryIndex);
				}
			}
			SlideAnimator.ColorChoice.ColorKind tertiaryKind = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
			if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69600)) && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(69634)) && Enum.TryParse<SlideAnimator.ColorChoice.ColorKind>(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69600)), out tertiaryKind))
			{
				int tertiaryIndex = 0;
				if (tertiaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Mixed && tertiaryKind != SlideAnimator.ColorChoice.ColorKind.Color_Rand && int.TryParse(PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(69634)), out tertiaryIndex))
				{
					found = true;
					entry.TertiaryColor = new SlideAnimator.ColorChoice(tertiaryKind, tertiaryIndex);
				}
			}
			// Title, tag and the other plain fields don't count toward found, so a shape with only
			// those tags gives null.
			if (!found)
			{
				return null;
			}
			return entry;
		}
	}
}
