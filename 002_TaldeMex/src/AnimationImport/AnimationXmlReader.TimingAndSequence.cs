/*
 * Copies animation settings from XML elements onto PowerPoint animation objects.
 * ApplyAnimationSequence and ApplyAnimationSequenceWithBookmarks reconcile a behaviors collection
 * with the child elements that carry a type attribute. Leading behaviors whose type matches are
 * updated in place, the surplus ones are deleted, and the missing ones are added. ApplyBehavior
 * sets the per-behavior properties, passes the timing child to ApplyTimingAttributes, and
 * dispatches on the behavior type to an effect reader, whose input may be redirected to an element
 * found by FindBookmarkTarget. The bookmark variant shares a bookmark index by reference across
 * calls, so each linked element consumes the next name in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using OfficeFeatures;

namespace AnimationImport
{
	internal partial class AnimationXmlReader
	{
		/// <summary>
		/// Each attribute is read and applied inside its own empty catch, so a value that fails to
		/// convert or parse leaves only that property unchanged. Properties are written only when
		/// the parsed value differs from the current one. The element must not be null, because the
		/// first HasAttribute call sits outside any try.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SecurityCritical]
		public void ApplyTimingAttributes(Timing timing, XmlElement element)
		{
			if (element.HasAttribute(Resources3.StringTable.GetString2(93218)))
			{
				try
				{
					// Convert.ToSingle(string) parses with the current thread culture, so the
					// decimal separator follows that culture.
					float duration = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93218)));
					if ((double)timing.Duration != (double)duration)
					{
						timing.Duration = duration;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93238)))
			{
				try
				{
					float delay = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93238)));
					if ((double)timing.TriggerDelayTime != (double)delay)
					{
						timing.TriggerDelayTime = delay;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93274)))
			{
				try
				{
					// The trigger type is compared by its enum name text. When the text differs it
					// is parsed with Enum.Parse, which also accepts numeric strings. When the text
					// matches an on-shape-click trigger and the delay is positive, the trigger
					// becomes with-previous instead. The delay is applied above, so this check
					// sees the newly imported delay.
					if (timing.TriggerType.ToString() != element.GetAttribute(Resources3.StringTable.GetString2(93274)))
					{
						timing.TriggerType = (MsoAnimTriggerType)Enum.Parse(typeof(MsoAnimTriggerType), element.GetAttribute(Resources3.StringTable.GetString2(93274)));
					}
					else if (timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick && (double)timing.TriggerDelayTime > 0.0)
					{
						timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93300)))
			{
				try
				{
					MsoTriState autoReverse = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93300)));
					if (timing.AutoReverse != autoReverse)
					{
						timing.AutoReverse = autoReverse;
					}
				}
				catch
				{
				}
			}
			// Bounce settings and, at the end, the trigger bookmark are read only when the feature
			// gate reports this feature as available. Otherwise they are ignored even if present.
			if (FeatureGate.GetInstance().IsFeatureAvailable((FeatureGate.OfficeFeature)6) && element.HasAttribute(Resources3.StringTable.GetString2(93326)))
			{
				try
				{
					MsoTriState bounceEnd = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93326)));
					if (timing.BounceEnd != bounceEnd)
					{
						timing.BounceEnd = bounceEnd;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93348)))
			{
				try
				{
					float intensity = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93348)));
					if ((double)timing.BounceEndIntensity != (double)intensity)
					{
						timing.BounceEndIntensity = intensity;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(83072)))
			{
				try
				{
					// Both branches below run only after Convert.ToInt32 has succeeded and the
					// parsed count differs from the current count.
					int repeatCount = Convert.ToInt32(element.GetAttribute(Resources3.StringTable.GetString2(83072)));
					if (repeatCount != timing.RepeatCount)
					{
						// When the attribute text equals the compared string, 9999 is stored in
						// place of the parsed number.
						if (element.GetAttribute(Resources3.StringTable.GetString2(83072)) != Resources3.StringTable.GetString2(93388))
						{
							timing.RepeatCount = repeatCount;
						}
						else
						{
							timing.RepeatCount = 9999;
						}
					}
				}
				catch
				{
				}
			}
			// An attribute equal to the compared string is skipped entirely, so the current repeat
			// duration is kept.
			if (element.HasAttribute(Resources3.StringTable.GetString2(93414)) && element.GetAttribute(Resources3.StringTable.GetString2(93414)) != Resources3.StringTable.GetString2(57768))
			{
				try
				{
					float repeatDuration = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93414)));
					if ((double)timing.RepeatDuration != (double)repeatDuration)
					{
						timing.RepeatDuration = repeatDuration;
					}
				}
				catch
				{
				}
			}
			// The restart value is compared by enum name text, and a value equal to the compared
			// string is never parsed or applied.
			if (element.HasAttribute(Resources3.StringTable.GetString2(93446)) && element.GetAttribute(Resources3.StringTable.GetString2(93446)) != Resources3.StringTable.GetString2(93464))
			{
				try
				{
					string restart = element.GetAttribute(Resources3.StringTable.GetString2(93446));
					if (restart != timing.Restart.ToString())
					{
						timing.Restart = (MsoAnimEffectRestart)Enum.Parse(typeof(MsoAnimEffectRestart), restart);
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93478)))
			{
				try
				{
					MsoTriState rewindAtEnd = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93478)));
					if (timing.RewindAtEnd != rewindAtEnd)
					{
						timing.RewindAtEnd = rewindAtEnd;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93504)))
			{
				try
				{
					MsoTriState smoothEnd = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93504)));
					if (timing.SmoothEnd != smoothEnd)
					{
						timing.SmoothEnd = smoothEnd;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93526)))
			{
				try
				{
					MsoTriState smoothStart = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93526)));
					if (timing.SmoothStart != smoothStart)
					{
						timing.SmoothStart = smoothStart;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93552)))
			{
				try
				{
					float accelerate = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93552)));
					if ((double)timing.Accelerate != (double)accelerate)
					{
						timing.Accelerate = accelerate;
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93576)))
			{
				try
				{
					float decelerate = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93576)));
					if ((double)timing.Decelerate != (double)decelerate)
					{
						timing.Decelerate = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93576)));
					}
				}
				catch
				{
				}
			}
			if (element.HasAttribute(Resources3.StringTable.GetString2(93600)))
			{
				try
				{
					float speed = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93600)));
					if ((double)timing.Speed != (double)speed)
					{
						timing.Speed = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93600)));
					}
				}
				catch
				{
				}
			}
			// TriggerBookmark is compared as a plain string, so any textual difference overwrites
			// it.
			if (FeatureGate.GetInstance().IsFeatureAvailable((FeatureGate.OfficeFeature)6) && element.HasAttribute(Resources3.StringTable.GetString2(93614)))
			{
				try
				{
					if (element.GetAttribute(Resources3.StringTable.GetString2(93614)) != timing.TriggerBookmark)
					{
						timing.TriggerBookmark = element.GetAttribute(Resources3.StringTable.GetString2(93614));
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Sets the same two bounce properties as ApplyTimingAttributes, but writes them without
		/// comparing to the current values, and only when the feature gate allows it. Each property
		/// has its own catch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyBounceAttributes(Timing timing, XmlElement element)
		{
			if (FeatureGate.GetInstance().IsFeatureAvailable((FeatureGate.OfficeFeature)6))
			{
				if (element.HasAttribute(Resources3.StringTable.GetString2(93326)))
				{
					try
					{
						MsoTriState bounceEnd = (MsoTriState)Enum.Parse(typeof(MsoTriState), element.GetAttribute(Resources3.StringTable.GetString2(93326)));
						timing.BounceEnd = bounceEnd;
					}
					catch
					{
					}
				}
				if (element.HasAttribute(Resources3.StringTable.GetString2(93348)))
				{
					try
					{
						float intensity = Convert.ToSingle(element.GetAttribute(Resources3.StringTable.GetString2(93348)));
						timing.BounceEndIntensity = intensity;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// The behaviors collection is indexed from 1, and matched holds the first position not
		/// updated in place. Example: existing behaviors are [Motion, Scale, Color] and the XML
		/// children are [Motion, Rotation]. Behavior 1 matches, so matched becomes 2. At position 2
		/// Scale differs from Rotation, so the loop breaks. Behaviors 3 and 2 are deleted and
		/// Rotation is added, leaving [Motion, Rotation]. Any exception derived from
		/// SystemException ends the whole method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyAnimationSequence(AnimationBehaviors behaviors, XmlElement element)
		{
			try
			{
				List<XmlNode> list = new List<XmlNode>();
				// Child nodes are treated as elements. A text or comment child makes the cast
				// null, and the resulting exception ends the method through the outer catch.
				foreach (object obj in element.ChildNodes)
				{
					XmlNode xmlNode = (XmlNode)obj;
					XmlElement xmlElement = xmlNode as XmlElement;
					if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(79042)))
					{
						list.Add(xmlNode);
					}
				}
				int matched = 1;
				for (int i = 1; i <= behaviors.Count; i++)
				{
					if (i > list.Count)
					{
						break;
					}
					XmlElement childElement = list[i - 1] as XmlElement;
					// A type that fails to parse here is outside the inner try, so it also aborts
					// the whole reconciliation.
					MsoAnimType animType = (MsoAnimType)Enum.Parse(typeof(MsoAnimType), childElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
					if (behaviors[i].Type != animType)
					{
						break;
					}
					try
					{
						// A failure while applying one matched behavior is swallowed, and that
						// behavior still counts as matched.
						this.ApplyAnimationBehavior(behaviors[i], list[i - 1]);
					}
					catch
					{
					}
					matched = i + 1;
				}
				// Every XML child matched an existing behavior, so the surplus behaviors are
				// deleted from the end. Example: 3 behaviors and 2 matching children give matched
				// 3, so behavior 3 is deleted. With no typed children, matched stays 1 and every
				// behavior is deleted.
				if (matched > list.Count)
				{
					for (int j = behaviors.Count; j >= matched; j--)
					{
						behaviors[j].Delete();
					}
				}
				else
				{
					// Deleting from the highest index down keeps the lower indices valid. When
					// nothing matched, behavior 1 is kept for now, so the collection is not
					// emptied before new behaviors are appended.
					if (matched <= behaviors.Count)
					{
						int first = (matched == 1) ? 2 : matched;
						for (int k = behaviors.Count; k >= first; k--)
						{
							behaviors[k].Delete();
						}
					}
					for (int l = matched; l <= list.Count; l++)
					{
						XmlElement newElement = list[l - 1] as XmlElement;
						MsoAnimType type = (MsoAnimType)Enum.Parse(typeof(MsoAnimType), newElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
						// New behaviors are appended at the end of the collection (index -1) in
						// XML order.
						AnimationBehavior animationBehavior = behaviors.Add(type, -1);
						try
						{
							this.ApplyAnimationBehavior(animationBehavior, list[l - 1]);
						}
						catch
						{
						}
					}
					// When nothing matched, the old first behavior is deleted only after the new
					// behaviors exist, and they then shift down to start at index 1.
					if (matched == 1)
					{
						behaviors[matched].Delete();
					}
				}
			}
			catch (SystemException)
			{
			}
		}

		/// <summary>
		/// Uses the same reconciliation as ApplyAnimationSequence, but each behavior is configured
		/// through ApplyBehavior with the current bookmark name. Once bookmarkIndex reaches
		/// bookmarks.Count, the remaining matched behaviors are left untouched and newly added ones
		/// keep their defaults. Example: with bookmarks ["a","b"] and three linked behaviors, the
		/// first uses "a", the second uses "b", and the third is not configured.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyAnimationSequenceWithBookmarks(ref int bookmarkIndex, List<string> bookmarks, AnimationBehaviors behaviors, XmlElement element)
		{
			try
			{
				List<XmlNode> list = new List<XmlNode>();
				foreach (object obj in element.ChildNodes)
				{
					XmlNode xmlNode = (XmlNode)obj;
					XmlElement xmlElement = xmlNode as XmlElement;
					if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(79042)))
					{
						list.Add(xmlNode);
					}
				}
				int matched = 1;
				for (int i = 1; i <= behaviors.Count; i++)
				{
					if (i > list.Count)
					{
						break;
					}
					XmlElement childElement = list[i - 1] as XmlElement;
					MsoAnimType animType = (MsoAnimType)Enum.Parse(typeof(MsoAnimType), childElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
					if (behaviors[i].Type != animType)
					{
						break;
					}
					try
					{
						// The index is checked before every call because ApplyBehavior may advance
						// it. Without this check, bookmarks[bookmarkIndex] would throw once the
						// list is used up.
						if (bookmarkIndex < bookmarks.Count)
						{
							this.ApplyBehavior(ref bookmarkIndex, bookmarks[bookmarkIndex], behaviors[i], list[i - 1]);
						}
					}
					catch
					{
					}
					matched = i + 1;
				}
				if (matched > list.Count)
				{
					for (int j = behaviors.Count; j >= matched; j--)
					{
						behaviors[j].Delete();
					}
				}
				else
				{
					if (matched <= behaviors.Count)
					{
						int first = (matched == 1) ? 2 : matched;
						for (int k = behaviors.Count; k >= first; k--)
						{
							behaviors[k].Delete();
						}
					}
					for (int l = matched; l <= list.Count; l++)
					{
						XmlElement newElement = list[l - 1] as XmlElement;
						MsoAnimType type = (MsoAnimType)Enum.Parse(typeof(MsoAnimType), newElement.GetAttribute(Resources3.StringTable.GetString2(79042)));
						AnimationBehavior animationBehavior = behaviors.Add(type, -1);
						try
						{
							if (bookmarkIndex < bookmarks.Count)
							{
								this.ApplyBehavior(ref bookmarkIndex, bookmarks[bookmarkIndex], animationBehavior, list[l - 1]);
							}
						}
						catch
						{
						}
					}
					if (matched == 1)
					{
						behaviors[matched].Delete();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Accumulate and Additive are compared by enum name and parsed only when they differ.
		/// Timing is applied next, then the effect for the behavior's type. Nothing here catches
		/// exceptions, so a failure stops the remaining steps and reaches the caller's catch, with
		/// earlier steps already applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyBehavior(ref int bookmarkIndex, string bookmarkName, AnimationBehavior behavior, XmlNode node)
		{
			XmlElement element = node as XmlElement;
			if (element.HasAttribute(Resources3.StringTable.GetString2(79042)))
			{
				MsoAnimType animType = (MsoAnimType)Enum.Parse(typeof(MsoAnimType), element.GetAttribute(Resources3.StringTable.GetString2(79042)));
				if (element.HasAttribute(Resources3.StringTable.GetString2(93648)) && element.GetAttribute(Resources3.StringTable.GetString2(93648)) != behavior.Accumulate.ToString())
				{
					behavior.Accumulate = (MsoAnimAccumulate)Enum.Parse(typeof(MsoAnimAccumulate), element.GetAttribute(Resources3.StringTable.GetString2(93648)));
				}
				if (element.HasAttribute(Resources3.StringTable.GetString2(93672)) && element.GetAttribute(Resources3.StringTable.GetString2(93672)) != behavior.Additive.ToString())
				{
					behavior.Additive = (MsoAnimAdditive)Enum.Parse(typeof(MsoAnimAdditive), element.GetAttribute(Resources3.StringTable.GetString2(93672)));
				}
				Timing timing = behavior.Timing;
				// If the node has no timing child, a null element is passed and
				// ApplyTimingAttributes throws before reading anything. The effect step is then
				// skipped.
				XmlElement timingElement = node.SelectSingleNode(Resources3.StringTable.GetString2(83588)) as XmlElement;
				this.ApplyTimingAttributes(timing, timingElement);
				XmlElement linkElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93692)) as XmlElement;
				XmlElement effectElement = null;
				// The index advances whenever the link element carries the attribute, even when
				// the name is empty. This way one bookmark slot is consumed per linked element,
				// which keeps the list aligned with the elements.
				if (linkElement != null && linkElement.HasAttribute(Resources3.StringTable.GetString2(65014)))
				{
					bookmarkIndex++;
					// An empty name skips the lookup, so the effect is read from the node's own
					// child instead.
					if (bookmarkName != "")
					{
						effectElement = this.FindBookmarkTarget(linkElement, bookmarkName);
					}
				}
				// For most types a found bookmark target is passed to the effect reader directly.
				// For rotation and property effects, the target's child selected by the same path
				// is used. Types not listed here get no effect applied.
				switch (animType)
				{
					case MsoAnimType.msoAnimTypeMotion:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93720)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyMotionEffect(behavior.MotionEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeColor:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93748)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyColorEffect(behavior.ColorEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeScale:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93774)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyScaleEffect(behavior.ScaleEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeRotation:
						// Here the bookmark target is searched for the rotation child rather than
						// used directly. If that child is missing, no rotation effect is applied,
						// and there is no fallback to the node.
						if (effectElement != null)
						{
							effectElement = effectElement.SelectSingleNode(Resources3.StringTable.GetString2(93800)) as XmlElement;
						}
						else
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93800)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyRotationEffect(behavior.RotationEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeProperty:
						// This uses the same pattern as rotation: a missing property child under
						// the target means no property effect is read.
						if (effectElement != null)
						{
							effectElement = effectElement.SelectSingleNode(Resources3.StringTable.GetString2(93832)) as XmlElement;
						}
						else
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93832)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ReadPropertyEffect(behavior.PropertyEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeCommand:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93864)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyCommandEffect(behavior.CommandEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeFilter:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93894)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ApplyFilterEffect(behavior.FilterEffect, effectElement);
						}
						break;
					case MsoAnimType.msoAnimTypeSet:
						if (effectElement == null)
						{
							effectElement = node.SelectSingleNode(Resources3.StringTable.GetString2(93922)) as XmlElement;
						}
						if (effectElement != null)
						{
							this.ReadSetEffect(behavior.SetEffect, effectElement);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Scans the children of the node selected from the document root and returns the first one
		/// whose attribute equals name exactly, or null if none does. If that node is absent, or a
		/// child is not an element, the enumeration or the cast throws to ApplyBehavior's caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlElement FindBookmarkTarget(XmlElement element, string name)
		{
			XmlNode xmlNode = element.OwnerDocument.DocumentElement.SelectSingleNode(Resources3.StringTable.GetString2(93944));
			foreach (object obj in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)obj;
				if (xmlElement.HasAttribute(Resources3.StringTable.GetString2(65014)) && xmlElement.GetAttribute(Resources3.StringTable.GetString2(65014)) == name)
				{
					return xmlElement;
				}
			}
			return null;
		}
	}
}
