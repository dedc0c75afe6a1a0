/*
 * Copies animation behavior settings stored as XML attributes onto live PowerPoint interop
 * objects. ApplyAnimationBehavior is the entry point: it reads the behavior's type, updates
 * Accumulate and Additive, passes the timing child element to the timing routine, and then hands
 * one type-specific child element to the matching effect method. Most effect methods follow one
 * pattern: parse an attribute, compare it with the live property, write only if it differs, and if
 * that read or write throws, write again in a catch block. Scale and rotation add a rule where a
 * saved By value can replace the saved From/To values. Parse errors raised outside a try block
 * propagate to the caller.
 */
using Ionic.Zip;
using Ionic.Zlib;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace AnimationImport
{
    internal partial class AnimationXmlReader
    {
		/// <summary>
		/// Applies one saved behavior element to an existing AnimationBehavior. It does nothing
		/// unless the type attribute is present. The saved type, not the live behavior's own type,
		/// decides which effect object is accessed and which child element is looked for.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ApplyAnimationBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior, System.Xml.XmlNode behaviorNode)
		{
			System.Xml.XmlElement behaviorElement = behaviorNode as System.Xml.XmlElement;
			// When this attribute is absent, the method changes nothing at all, including
			// Accumulate, Additive and timing.
			if (behaviorElement.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				// Enum.Parse is case-sensitive and accepts either a member name or a numeric
				// string. An unknown value throws here, before anything on the behavior has been
				// changed.
				Microsoft.Office.Interop.PowerPoint.MsoAnimType msoAnimType = (Microsoft.Office.Interop.PowerPoint.MsoAnimType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimType), behaviorElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
				// The check compares strings with the enum's name from ToString. A saved numeric
				// string never equals the name, so in that case the property is written even when
				// the value is the same.
				if (behaviorElement.HasAttribute(Resources3.StringTable.GetString2(93648)) && behaviorElement.GetAttribute(Resources3.StringTable.GetString2(93648)) != behavior.Accumulate.ToString())
				{
					behavior.Accumulate = (Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate), behaviorElement.GetAttribute(Resources3.StringTable.GetString2(93648)));
				}
				if (behaviorElement.HasAttribute(Resources3.StringTable.GetString2(93672)) && behaviorElement.GetAttribute(Resources3.StringTable.GetString2(93672)) != behavior.Additive.ToString())
				{
					behavior.Additive = (Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive), behaviorElement.GetAttribute(Resources3.StringTable.GetString2(93672)));
				}
				// Timing is applied for every recognized or unrecognized type, and before any
				// effect settings. A type not listed in the switch therefore gets only timing,
				// Accumulate and Additive.
				Microsoft.Office.Interop.PowerPoint.Timing timing = behavior.Timing;
				System.Xml.XmlElement timingElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(83588)) as System.Xml.XmlElement;
				this.ApplyTimingAttributes(timing, timingElement);
				// Each case uses an XPath lookup for its own child element and skips the effect
				// when that element is missing.
				switch (msoAnimType)
				{
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion:
				{
					System.Xml.XmlElement motionElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93720)) as System.Xml.XmlElement;
					if (motionElement != null)
					{
						this.ApplyMotionEffect(behavior.MotionEffect, motionElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor:
				{
					System.Xml.XmlElement colorElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93748)) as System.Xml.XmlElement;
					if (colorElement != null)
					{
						this.ApplyColorEffect(behavior.ColorEffect, colorElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale:
				{
					System.Xml.XmlElement scaleElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93774)) as System.Xml.XmlElement;
					if (scaleElement != null)
					{
						this.ApplyScaleEffect(behavior.ScaleEffect, scaleElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation:
				{
					System.Xml.XmlElement rotationElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93800)) as System.Xml.XmlElement;
					if (rotationElement != null)
					{
						this.ApplyRotationEffect(behavior.RotationEffect, rotationElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty:
				{
					System.Xml.XmlElement propertyElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93832)) as System.Xml.XmlElement;
					if (propertyElement != null)
					{
						// The property effect goes to ReadPropertyEffect rather than to an Apply
						// method. It gets the same element-and-effect pair as the other cases.
						this.ReadPropertyEffect(behavior.PropertyEffect, propertyElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand:
				{
					System.Xml.XmlElement commandElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93864)) as System.Xml.XmlElement;
					if (commandElement != null)
					{
						this.ApplyCommandEffect(behavior.CommandEffect, commandElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter:
				{
					System.Xml.XmlElement filterElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93894)) as System.Xml.XmlElement;
					if (filterElement != null)
					{
						this.ApplyFilterEffect(behavior.FilterEffect, filterElement);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet:
				{
					System.Xml.XmlElement setElement = behaviorNode.SelectSingleNode(Resources3.StringTable.GetString2(93922)) as System.Xml.XmlElement;
					if (setElement != null)
					{
						// The set effect is handled the same way, by ReadSetEffect.
						this.ReadSetEffect(behavior.SetEffect, setElement);
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Writes brightness and RGB from attributes onto a ColorFormat. The values are parsed with
		/// Convert, which uses the current culture, so a malformed number throws before the try
		/// block and reaches the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ApplyColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat, System.Xml.XmlElement colorElement)
		{
			// Brightness is applied only when the feature gate reports this feature as available.
			// Otherwise a saved brightness is ignored.
			if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable((OfficeFeatures.FeatureGate.OfficeFeature)2) && colorElement.HasAttribute(Resources3.StringTable.GetString2(83948)))
			{
				float brightness = System.Convert.ToSingle(colorElement.GetAttribute(Resources3.StringTable.GetString2(83948)));
				// Reading Brightness for the comparison can throw. The catch then writes the value
				// without comparing. If that write also throws, the exception propagates.
				try
				{
					if (brightness != colorFormat.Brightness)
					{
						colorFormat.Brightness = brightness;
					}
				}
				catch
				{
					colorFormat.Brightness = brightness;
				}
			}
			// Both this attribute and the next one write RGB. When both are present, the second
			// one is applied last and its value remains.
			if (colorElement.HasAttribute(Resources3.StringTable.GetString2(83972)))
			{
				int rgb = System.Convert.ToInt32(colorElement.GetAttribute(Resources3.StringTable.GetString2(83972)));
				try
				{
					if (rgb != colorFormat.RGB)
					{
						colorFormat.RGB = rgb;
					}
				}
				catch
				{
					colorFormat.RGB = rgb;
				}
			}
			if (colorElement.HasAttribute(Resources3.StringTable.GetString2(74240)))
			{
				int colorRgb = System.Convert.ToInt32(colorElement.GetAttribute(Resources3.StringTable.GetString2(74240)));
				try
				{
					if (colorRgb != colorFormat.RGB)
					{
						colorFormat.RGB = colorRgb;
					}
				}
				catch
				{
					colorFormat.RGB = colorRgb;
				}
			}
		}

		/// <summary>
		/// Fills the From, To and By colors of a color effect from the effect element's children.
		/// Each child is passed to ApplyColorFormat.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyColorEffect(Microsoft.Office.Interop.PowerPoint.ColorEffect colorEffect, System.Xml.XmlElement effectElement)
		{
			// With no child nodes, From is set to RGB 0 and To to RGB 255. Any interop failure
			// while doing so is ignored.
			if (effectElement.ChildNodes.Count <= 0)
			{
				try
				{
					colorEffect.From.RGB = 0;
					colorEffect.To.RGB = 255;
				}
				catch
				{
				}
				return;
			}
			for (int i = 0; i < effectElement.ChildNodes.Count; i++)
			{
				// The direct cast assumes every child node is an element. A text or comment node
				// here would throw InvalidCastException.
				System.Xml.XmlElement childElement = (System.Xml.XmlElement)effectElement.ChildNodes[i];
				Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat = colorEffect.From;
				// A child with the selector attribute picks By, From or To by comparing the
				// lower-cased value with three table strings. An unmatched value keeps the
				// default, From. Without the attribute, the choice is positional. For three
				// unmarked children, index 0 goes to From (the default), index 1 to From, and
				// index 2 to To.
				if (childElement.HasAttribute(Resources3.StringTable.GetString2(93968)))
				{
					if (childElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(93990))
					{
						colorFormat = colorEffect.By;
					}
					else if (childElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(93998))
					{
						colorFormat = colorEffect.From;
					}
					else if (childElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(94010))
					{
						colorFormat = colorEffect.To;
					}
				}
				else if (i == 1)
				{
					colorFormat = colorEffect.From;
				}
				else if (i == 2)
				{
					colorFormat = colorEffect.To;
				}
				// Failures in ApplyColorFormat, including parse errors, are swallowed per child.
				// One bad child does not stop the remaining children.
				try
				{
					this.ApplyColorFormat(colorFormat, childElement);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Sets a motion effect either from a path string or from By/From/To coordinates, never
		/// both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyMotionEffect(Microsoft.Office.Interop.PowerPoint.MotionEffect motionEffect, System.Xml.XmlElement effectElement)
		{
			// A non-empty path takes precedence. When it is present, every coordinate attribute is
			// ignored, even if saved. An empty path attribute falls through to the coordinate
			// branch.
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94018)) && effectElement.GetAttribute(Resources3.StringTable.GetString2(94018)) != string.Empty)
			{
				if (motionEffect.Path != effectElement.GetAttribute(Resources3.StringTable.GetString2(94018)))
				{
					motionEffect.Path = effectElement.GetAttribute(Resources3.StringTable.GetString2(94018));
				}
			}
			else
			{
				// Each of the six coordinate attributes is optional and handled on its own with
				// the compare-then-write pattern. Missing attributes leave the live values
				// unchanged.
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94030)))
				{
					float byX = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94030)));
					try
					{
						if (byX != motionEffect.ByX)
						{
							motionEffect.ByX = byX;
						}
					}
					catch
					{
						motionEffect.ByX = byX;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94040)))
				{
					float byY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94040)));
					try
					{
						if (byY != motionEffect.ByY)
						{
							motionEffect.ByY = byY;
						}
					}
					catch
					{
						motionEffect.ByY = byY;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94050)))
				{
					float fromX = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94050)));
					try
					{
						if (fromX != motionEffect.FromX)
						{
							motionEffect.FromX = fromX;
						}
					}
					catch
					{
						motionEffect.FromX = fromX;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94064)))
				{
					float fromY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94064)));
					try
					{
						if (fromY != motionEffect.FromY)
						{
							motionEffect.FromY = fromY;
						}
					}
					catch
					{
						motionEffect.FromY = fromY;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94078)))
				{
					float toX = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94078)));
					try
					{
						if (toX != motionEffect.ToX)
						{
							motionEffect.ToX = toX;
						}
					}
					catch
					{
						motionEffect.ToX = toX;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94088)))
				{
					float toY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94088)));
					try
					{
						if (toY != motionEffect.ToY)
						{
							motionEffect.ToY = toY;
						}
					}
					catch
					{
						motionEffect.ToY = toY;
					}
				}
			}
		}

		/// <summary>
		/// hasByX and hasByY record whether By was supplied for each axis, because the rewrite below
		/// must only happen when By came from the saved data.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyScaleEffect(Microsoft.Office.Interop.PowerPoint.ScaleEffect scaleEffect, System.Xml.XmlElement effectElement)
		{
			// ByX and ByY are written first, because the From/To decisions below read the live By
			// value back from the host.
			bool hasByX = false;
			bool hasByY = false;
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94030)))
			{
				hasByX = true;
				float byX = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94030)));
				try
				{
					if (byX != scaleEffect.ByX)
					{
						scaleEffect.ByX = byX;
					}
				}
				catch
				{
					scaleEffect.ByX = byX;
				}
			}
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94040)))
			{
				hasByY = true;
				float byY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94040)));
				try
				{
					if (byY != scaleEffect.ByY)
					{
						scaleEffect.ByY = byY;
					}
				}
				catch
				{
					scaleEffect.ByY = byY;
				}
			}
			// If By was saved for this axis, the host's By is not 100, both From and To are saved,
			// and the host's current From or To disagrees with the saved pair, then the saved pair
			// is dropped and the axis is set to run from 100 to By. For example, with saved ByX
			// 150, FromX 80 and ToX 120, and the host reporting FromX 100 and ToX 150, the result
			// is FromX 100 and ToX 150.
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94050)) && effectElement.HasAttribute(Resources3.StringTable.GetString2(94078)) && scaleEffect.ByX != 100f && hasByX && (scaleEffect.FromX != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94050))) || scaleEffect.ToX != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94078)))))
			{
				scaleEffect.FromX = 100f;
				scaleEffect.ToX = scaleEffect.ByX;
			}
			else
			{
				// In this branch From and To are written without a comparison. The catch simply
				// retries the same write once.
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94050)))
				{
					float fromX = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94050)));
					try
					{
						scaleEffect.FromX = fromX;
					}
					catch
					{
						scaleEffect.FromX = fromX;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94078)))
				{
					float to = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94078)));
					try
					{
						scaleEffect.ToX = to;
					}
					catch
					{
						scaleEffect.ToX = to;
					}
				}
			}
			// The Y axis follows the same rule as X, using ByY, FromY and ToY.
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94064)) && effectElement.HasAttribute(Resources3.StringTable.GetString2(94088)) && scaleEffect.ByY != 100f && hasByY && (scaleEffect.FromY != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94064))) || scaleEffect.ToY != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94088)))))
			{
				scaleEffect.FromY = 100f;
				scaleEffect.ToY = scaleEffect.ByY;
			}
			else
			{
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94064)))
				{
					float fromY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94064)));
					try
					{
						scaleEffect.FromY = fromY;
					}
					catch
					{
						scaleEffect.FromY = fromY;
					}
				}
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94088)))
				{
					float toY = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94088)));
					try
					{
						scaleEffect.ToY = toY;
					}
					catch
					{
						scaleEffect.ToY = toY;
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyRotationEffect(Microsoft.Office.Interop.PowerPoint.RotationEffect rotationEffect, System.Xml.XmlElement effectElement)
		{
			// hasBy records whether By came from the saved element. Only then may the From/To
			// override below replace the saved angles.
			bool hasBy = false;
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94098)))
			{
				float byAngle = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94098)));
				try
				{
					if (byAngle != rotationEffect.By)
					{
						rotationEffect.By = byAngle;
					}
				}
				catch
				{
					rotationEffect.By = byAngle;
				}
				hasBy = true;
			}
			// Both From and To must be saved. If either is missing, only By, if any, has been
			// applied.
			if (!effectElement.HasAttribute(Resources3.StringTable.GetString2(94106)) || !effectElement.HasAttribute(Resources3.StringTable.GetString2(94118)))
			{
				return;
			}
			// If By was saved and the host's By is not 360, a mismatch between the host's From/To
			// and the saved angles sets From to 360 and To to By. For example, saved By 90 with
			// the host reporting From 10 while 0 was saved gives From 360 and To 90. When the host
			// already matches, the else branch rewrites nothing.
			if (rotationEffect.By != 360f && hasBy && (rotationEffect.From != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94106))) || rotationEffect.To != System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94118)))))
			{
				rotationEffect.From = 360f;
				rotationEffect.To = rotationEffect.By;
			}
			else
			{
				float fromAngle = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94106)));
				try
				{
					if (fromAngle != rotationEffect.From)
					{
						rotationEffect.From = fromAngle;
					}
				}
				catch
				{
					rotationEffect.From = fromAngle;
				}
				float toAngle = System.Convert.ToSingle(effectElement.GetAttribute(Resources3.StringTable.GetString2(94118)));
				try
				{
					if (toAngle != rotationEffect.To)
					{
						rotationEffect.To = toAngle;
					}
				}
				catch
				{
					rotationEffect.To = toAngle;
				}
			}
		}

		/// <summary>
		/// Sets the command type and command string of a command effect, each only when its
		/// attribute is present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyCommandEffect(Microsoft.Office.Interop.PowerPoint.CommandEffect commandEffect, System.Xml.XmlElement effectElement)
		{
			if (effectElement.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				try
				{
					// The type is compared by enum name. An unparsable saved value fails in the
					// try and again in the catch, so the exception leaves the method.
					if (commandEffect.Type.ToString() != effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)))
					{
						commandEffect.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType), effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
					}
				}
				catch
				{
					commandEffect.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType), effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
				}
			}
			// Without the command attribute the method stops after handling the type.
			if (!effectElement.HasAttribute(Resources3.StringTable.GetString2(94126)))
			{
				return;
			}
			try
			{
				if (commandEffect.Command.ToString() != effectElement.GetAttribute(Resources3.StringTable.GetString2(94126)))
				{
					commandEffect.Command = effectElement.GetAttribute(Resources3.StringTable.GetString2(94126));
				}
			}
			catch
			{
				commandEffect.Command = effectElement.GetAttribute(Resources3.StringTable.GetString2(94126));
			}
		}

		/// <summary>
		/// Sets Type, Subtype and Reveal of a filter effect. Each uses its own try block, so a
		/// failure on one property does not skip the next.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyFilterEffect(Microsoft.Office.Interop.PowerPoint.FilterEffect filterEffect, System.Xml.XmlElement effectElement)
		{
			try
			{
				// The catch runs only after HasAttribute has succeeded, so it always has a value
				// to parse. A value that Enum.Parse rejects throws again inside the catch and ends
				// the method.
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(79042)) && filterEffect.Type.ToString() != effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)))
				{
					filterEffect.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType), effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
				}
			}
			catch
			{
				filterEffect.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType), effectElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
			}
			try
			{
				// The subtype is parsed into MsoAnimFilterEffectSubtype, independently of the type
				// set above.
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94144)) && filterEffect.Subtype.ToString() != effectElement.GetAttribute(Resources3.StringTable.GetString2(94144)))
				{
					filterEffect.Subtype = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype), effectElement.GetAttribute(Resources3.StringTable.GetString2(94144)));
				}
			}
			catch
			{
				filterEffect.Subtype = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype), effectElement.GetAttribute(Resources3.StringTable.GetString2(94144)));
			}
			try
			{
				// Reveal is an MsoTriState, parsed by name or number the same way as the other
				// enums.
				if (effectElement.HasAttribute(Resources3.StringTable.GetString2(94162)) && filterEffect.Reveal.ToString() != effectElement.GetAttribute(Resources3.StringTable.GetString2(94162)))
				{
					filterEffect.Reveal = (Microsoft.Office.Core.MsoTriState)System.Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), effectElement.GetAttribute(Resources3.StringTable.GetString2(94162)));
				}
			}
			catch
			{
				filterEffect.Reveal = (Microsoft.Office.Core.MsoTriState)System.Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), effectElement.GetAttribute(Resources3.StringTable.GetString2(94162)));
			}
		}
    }
}
