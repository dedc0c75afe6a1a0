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
		/// Applies one saved behavior to a live animation behavior. Nothing is applied unless the
		/// element carries the type attribute; accumulation, additive mode, timing and the
		/// type-specific effect are all nested under that check. Enum names are compared as text
		/// against the current value's ToString(), so the saved names must match the interop enum
		/// names exactly. Enum.Parse throws on an unknown name, and that exception is not caught
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ApplyAnimationBehavior(Microsoft.Office.Interop.PowerPoint.AnimationBehavior a, System.Xml.XmlNode b)
		{
			System.Xml.XmlElement xmlElement = b as System.Xml.XmlElement;
			if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				// The type is parsed before any write, so a bad type name aborts the behavior
				// before anything is changed.
				Microsoft.Office.Interop.PowerPoint.MsoAnimType msoAnimType = (Microsoft.Office.Interop.PowerPoint.MsoAnimType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimType), xmlElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(93648)) && xmlElement.GetAttribute(Resources3.StringTable.GetString2(93648)) != a.Accumulate.ToString())
				{
					a.Accumulate = (Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimAccumulate), xmlElement.GetAttribute(Resources3.StringTable.GetString2(93648)));
				}
				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(93672)) && xmlElement.GetAttribute(Resources3.StringTable.GetString2(93672)) != a.Additive.ToString())
				{
					a.Additive = (Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimAdditive), xmlElement.GetAttribute(Resources3.StringTable.GetString2(93672)));
				}
				// Timing is applied for every type, before the effect-specific child. Types
				// without a case below get timing only.
				Microsoft.Office.Interop.PowerPoint.Timing timing = a.Timing;
				System.Xml.XmlElement xmlElement2 = b.SelectSingleNode(Resources3.StringTable.GetString2(83588)) as System.Xml.XmlElement;
				this.ApplyTimingAttributes(timing, xmlElement2);
				switch (msoAnimType)
				{
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeMotion:
				{
					System.Xml.XmlElement xmlElement3 = b.SelectSingleNode(Resources3.StringTable.GetString2(93720)) as System.Xml.XmlElement;
					if (xmlElement3 != null)
					{
						this.ApplyMotionEffect(a.MotionEffect, xmlElement3);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor:
				{
					System.Xml.XmlElement xmlElement4 = b.SelectSingleNode(Resources3.StringTable.GetString2(93748)) as System.Xml.XmlElement;
					if (xmlElement4 != null)
					{
						this.ApplyColorEffect(a.ColorEffect, xmlElement4);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeScale:
				{
					System.Xml.XmlElement xmlElement5 = b.SelectSingleNode(Resources3.StringTable.GetString2(93774)) as System.Xml.XmlElement;
					if (xmlElement5 != null)
					{
						this.ApplyScaleEffect(a.ScaleEffect, xmlElement5);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeRotation:
				{
					System.Xml.XmlElement xmlElement6 = b.SelectSingleNode(Resources3.StringTable.GetString2(93800)) as System.Xml.XmlElement;
					if (xmlElement6 != null)
					{
						this.ApplyRotationEffect(a.RotationEffect, xmlElement6);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty:
				{
					System.Xml.XmlElement xmlElement7 = b.SelectSingleNode(Resources3.StringTable.GetString2(93832)) as System.Xml.XmlElement;
					if (xmlElement7 != null)
					{
						this.ReadPropertyEffect(a.PropertyEffect, xmlElement7);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeCommand:
				{
					System.Xml.XmlElement xmlElement8 = b.SelectSingleNode(Resources3.StringTable.GetString2(93864)) as System.Xml.XmlElement;
					if (xmlElement8 != null)
					{
						this.ApplyCommandEffect(a.CommandEffect, xmlElement8);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter:
				{
					System.Xml.XmlElement xmlElement9 = b.SelectSingleNode(Resources3.StringTable.GetString2(93894)) as System.Xml.XmlElement;
					if (xmlElement9 != null)
					{
						this.ApplyFilterEffect(a.FilterEffect, xmlElement9);
					}
					break;
				}
				case Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet:
				{
					System.Xml.XmlElement xmlElement10 = b.SelectSingleNode(Resources3.StringTable.GetString2(93922)) as System.Xml.XmlElement;
					if (xmlElement10 != null)
					{
						this.ReadSetEffect(a.SetEffect, xmlElement10);
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Brightness is written only when feature gate 2 reports the feature is available. Both
		/// colour attributes below write RGB, so when both are present the later one is what
		/// remains. Each setter sits in the same pattern used throughout this class: compare first
		/// and skip equal values. If reading the current value throws, the catch writes the value
		/// anyway.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ApplyColorFormat(Microsoft.Office.Interop.PowerPoint.ColorFormat a, System.Xml.XmlElement b)
		{
			if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable((OfficeFeatures.FeatureGate.OfficeFeature)2) && b.HasAttribute(Resources3.StringTable.GetString2(83948)))
			{
				float num = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(83948)));
				try
				{
					if (num != a.Brightness)
					{
						a.Brightness = num;
					}
				}
				catch
				{
					a.Brightness = num;
				}
			}
			if (b.HasAttribute(Resources3.StringTable.GetString2(83972)))
			{
				int num2 = System.Convert.ToInt32(b.GetAttribute(Resources3.StringTable.GetString2(83972)));
				try
				{
					if (num2 != a.RGB)
					{
						a.RGB = num2;
					}
				}
				catch
				{
					a.RGB = num2;
				}
			}
			if (b.HasAttribute(Resources3.StringTable.GetString2(74240)))
			{
				int num3 = System.Convert.ToInt32(b.GetAttribute(Resources3.StringTable.GetString2(74240)));
				try
				{
					if (num3 != a.RGB)
					{
						a.RGB = num3;
					}
				}
				catch
				{
					a.RGB = num3;
				}
			}
		}

		/// <summary>
		/// With no child elements, the colour effect falls back to From = 0 and To = 255. Any
		/// failure while doing so is ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyColorEffect(Microsoft.Office.Interop.PowerPoint.ColorEffect a, System.Xml.XmlElement b)
		{
			if (b.ChildNodes.Count <= 0)
			{
				try
				{
					a.From.RGB = 0;
					a.To.RGB = 255;
				}
				catch
				{
				}
				return;
			}
			// Each child targets From, By or To, chosen by a case-insensitive attribute. Without
			// that attribute, the position decides: index 2 goes to To, and every other index goes
			// to From. A value that matches none of the three also leaves From as the target.
			for (int i = 0; i < b.ChildNodes.Count; i++)
			{
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)b.ChildNodes[i];
				Microsoft.Office.Interop.PowerPoint.ColorFormat colorFormat = a.From;
				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(93968)))
				{
					if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(93990))
					{
						colorFormat = a.By;
					}
					else if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(93998))
					{
						colorFormat = a.From;
					}
					else if (xmlElement.GetAttribute(Resources3.StringTable.GetString2(93968)).ToLower() == Resources3.StringTable.GetString2(94010))
					{
						colorFormat = a.To;
					}
				}
				else if (i == 1)
				{
					colorFormat = a.From;
				}
				else if (i == 2)
				{
					colorFormat = a.To;
				}
				// Failures on one child are swallowed so the remaining children are still applied.
				try
				{
					this.ApplyColorFormat(colorFormat, xmlElement);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// A non-empty path takes precedence. When it is present, the By, From and To coordinates
		/// are ignored entirely.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyMotionEffect(Microsoft.Office.Interop.PowerPoint.MotionEffect a, System.Xml.XmlElement b)
		{
			if (b.HasAttribute(Resources3.StringTable.GetString2(94018)) && b.GetAttribute(Resources3.StringTable.GetString2(94018)) != string.Empty)
			{
				if (a.Path != b.GetAttribute(Resources3.StringTable.GetString2(94018)))
				{
					a.Path = b.GetAttribute(Resources3.StringTable.GetString2(94018));
				}
			}
			else
			{
				if (b.HasAttribute(Resources3.StringTable.GetString2(94030)))
				{
					float num = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94030)));
					try
					{
						if (num != a.ByX)
						{
							a.ByX = num;
						}
					}
					catch
					{
						a.ByX = num;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94040)))
				{
					float num2 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94040)));
					try
					{
						if (num2 != a.ByY)
						{
							a.ByY = num2;
						}
					}
					catch
					{
						a.ByY = num2;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94050)))
				{
					float num3 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94050)));
					try
					{
						if (num3 != a.FromX)
						{
							a.FromX = num3;
						}
					}
					catch
					{
						a.FromX = num3;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94064)))
				{
					float num4 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94064)));
					try
					{
						if (num4 != a.FromY)
						{
							a.FromY = num4;
						}
					}
					catch
					{
						a.FromY = num4;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94078)))
				{
					float num5 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94078)));
					try
					{
						if (num5 != a.ToX)
						{
							a.ToX = num5;
						}
					}
					catch
					{
						a.ToX = num5;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94088)))
				{
					float num6 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94088)));
					try
					{
						if (num6 != a.ToY)
						{
							a.ToY = num6;
						}
					}
					catch
					{
						a.ToY = num6;
					}
				}
			}
		}

		/// <summary>
		/// flag and flag2 record whether By was supplied for each axis, because the rewrite below
		/// must only happen when By came from the saved data.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyScaleEffect(Microsoft.Office.Interop.PowerPoint.ScaleEffect a, System.Xml.XmlElement b)
		{
			bool flag = false;
			bool flag2 = false;
			if (b.HasAttribute(Resources3.StringTable.GetString2(94030)))
			{
				flag = true;
				float num = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94030)));
				try
				{
					if (num != a.ByX)
					{
						a.ByX = num;
					}
				}
				catch
				{
					a.ByX = num;
				}
			}
			if (b.HasAttribute(Resources3.StringTable.GetString2(94040)))
			{
				flag2 = true;
				float num2 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94040)));
				try
				{
					if (num2 != a.ByY)
					{
						a.ByY = num2;
					}
				}
				catch
				{
					a.ByY = num2;
				}
			}
			// If By was supplied and differs from 100, and the saved From/To no longer match the
			// effect, From/To are rebuilt from By rather than taken from the XML. For example, ByX
			// = 150 gives FromX = 100 and ToX = 150. The condition reads ByX after the write
			// above, so it sees the saved value whenever that write succeeded.
			if (b.HasAttribute(Resources3.StringTable.GetString2(94050)) && b.HasAttribute(Resources3.StringTable.GetString2(94078)) && a.ByX != 100f && flag && (a.FromX != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94050))) || a.ToX != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94078)))))
			{
				a.FromX = 100f;
				a.ToX = a.ByX;
			}
			else
			{
				// In this branch From and To are written without comparing to the current value
				// first.
				if (b.HasAttribute(Resources3.StringTable.GetString2(94050)))
				{
					float fromX = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94050)));
					try
					{
						a.FromX = fromX;
					}
					catch
					{
						a.FromX = fromX;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94078)))
				{
					float to = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94078)));
					try
					{
						a.ToX = to;
					}
					catch
					{
						a.ToX = to;
					}
				}
			}
			// This applies the same rule to the Y axis. For example, ByY = 50 gives FromY = 100
			// and ToY = 50.
			if (b.HasAttribute(Resources3.StringTable.GetString2(94064)) && b.HasAttribute(Resources3.StringTable.GetString2(94088)) && a.ByY != 100f && flag2 && (a.FromY != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94064))) || a.ToY != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94088)))))
			{
				a.FromY = 100f;
				a.ToY = a.ByY;
			}
			else
			{
				if (b.HasAttribute(Resources3.StringTable.GetString2(94064)))
				{
					float fromY = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94064)));
					try
					{
						a.FromY = fromY;
					}
					catch
					{
						a.FromY = fromY;
					}
				}
				if (b.HasAttribute(Resources3.StringTable.GetString2(94088)))
				{
					float toY = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94088)));
					try
					{
						a.ToY = toY;
					}
					catch
					{
						a.ToY = toY;
					}
				}
			}
		}

		/// <summary>
		/// By is applied first. From and To are only considered when both attributes exist;
		/// otherwise the method stops after By.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyRotationEffect(Microsoft.Office.Interop.PowerPoint.RotationEffect a, System.Xml.XmlElement b)
		{
			bool flag = false;
			if (b.HasAttribute(Resources3.StringTable.GetString2(94098)))
			{
				float num = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94098)));
				try
				{
					if (num != a.By)
					{
						a.By = num;
					}
				}
				catch
				{
					a.By = num;
				}
				flag = true;
			}
			if (!b.HasAttribute(Resources3.StringTable.GetString2(94106)) || !b.HasAttribute(Resources3.StringTable.GetString2(94118)))
			{
				return;
			}
			// If By was supplied and differs from 360, and the saved From/To disagree with the
			// effect, From becomes 360 and To becomes By. For example, By = 90 gives From = 360
			// and To = 90. Otherwise the saved From and To are applied individually.
			if (a.By != 360f && flag && (a.From != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94106))) || a.To != System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94118)))))
			{
				a.From = 360f;
				a.To = a.By;
			}
			else
			{
				float num2 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94106)));
				try
				{
					if (num2 != a.From)
					{
						a.From = num2;
					}
				}
				catch
				{
					a.From = num2;
				}
				float num3 = System.Convert.ToSingle(b.GetAttribute(Resources3.StringTable.GetString2(94118)));
				try
				{
					if (num3 != a.To)
					{
						a.To = num3;
					}
				}
				catch
				{
					a.To = num3;
				}
			}
		}

		/// <summary>
		/// Type is set before Command. A failed comparison falls through to an unconditional write,
		/// and an unknown type name still throws from the catch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyCommandEffect(Microsoft.Office.Interop.PowerPoint.CommandEffect a, System.Xml.XmlElement b)
		{
			if (b.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				try
				{
					if (a.Type.ToString() != b.GetAttribute(Resources3.StringTable.GetString2(79042)))
					{
						a.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType), b.GetAttribute(Resources3.StringTable.GetString2(79042)));
					}
				}
				catch
				{
					a.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimCommandType), b.GetAttribute(Resources3.StringTable.GetString2(79042)));
				}
			}
			// Without the command attribute, only the type is applied.
			if (!b.HasAttribute(Resources3.StringTable.GetString2(94126)))
			{
				return;
			}
			try
			{
				if (a.Command.ToString() != b.GetAttribute(Resources3.StringTable.GetString2(94126)))
				{
					a.Command = b.GetAttribute(Resources3.StringTable.GetString2(94126));
				}
			}
			catch
			{
				a.Command = b.GetAttribute(Resources3.StringTable.GetString2(94126));
			}
		}

		/// <summary>
		/// Type, Subtype and Reveal each have their own try, so a failure reading one property does
		/// not stop the others. Each catch parses again and writes; an invalid name therefore
		/// throws out of the catch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyFilterEffect(Microsoft.Office.Interop.PowerPoint.FilterEffect a, System.Xml.XmlElement b)
		{
			try
			{
				if (b.HasAttribute(Resources3.StringTable.GetString2(79042)) && a.Type.ToString() != b.GetAttribute(Resources3.StringTable.GetString2(79042)))
				{
					a.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType), b.GetAttribute(Resources3.StringTable.GetString2(79042)));
				}
			}
			catch
			{
				a.Type = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectType), b.GetAttribute(Resources3.StringTable.GetString2(79042)));
			}
			try
			{
				if (b.HasAttribute(Resources3.StringTable.GetString2(94144)) && a.Subtype.ToString() != b.GetAttribute(Resources3.StringTable.GetString2(94144)))
				{
					a.Subtype = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype), b.GetAttribute(Resources3.StringTable.GetString2(94144)));
				}
			}
			catch
			{
				a.Subtype = (Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype)System.Enum.Parse(typeof(Microsoft.Office.Interop.PowerPoint.MsoAnimFilterEffectSubtype), b.GetAttribute(Resources3.StringTable.GetString2(94144)));
			}
			try
			{
				if (b.HasAttribute(Resources3.StringTable.GetString2(94162)) && a.Reveal.ToString() != b.GetAttribute(Resources3.StringTable.GetString2(94162)))
				{
					a.Reveal = (Microsoft.Office.Core.MsoTriState)System.Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), b.GetAttribute(Resources3.StringTable.GetString2(94162)));
				}
			}
			catch
			{
				a.Reveal = (Microsoft.Office.Core.MsoTriState)System.Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), b.GetAttribute(Resources3.StringTable.GetString2(94162)));
			}
		}
    }
}
