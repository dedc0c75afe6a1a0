/*
 * Holds one shared set of text-effect options for PowerPoint shapes and applies them: warp or path
 * formatting with resizing, random per-character animations, and picture fills of text. The single
 * instance is built by the static constructor, and its private constructor loads every option from
 * one per-user registry key, writing a default for each missing value; SaveSettingsToRegistry
 * writes them back. The HRESULT-returning command methods act on the current selection, record
 * usage telemetry, and most of them show a message when the selection does not suit.
 * ImportPicturesIntoText and FillTextWithSelectedShapes collect picture file paths and pass them
 * to FillTextWithPictures, which reads the fill options. ApplyFormattingToSelection passes each
 * shape to ApplyTextSettings, which reads the spacing, warp and stretch options.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;

namespace TextEffects2
{
	/// <summary>
	/// Used as a singleton: the constructor is private and the static constructor sets the one
	/// static instance, so every caller of GetInstance shares one object. Option changes made
	/// through the properties are therefore seen by every command until the process ends, but they
	/// reach the registry only when SaveSettingsToRegistry is called.
	/// </summary>
	internal class TextAnimator
	{
		/// <summary>
		/// Assigned once by the static constructor before any static member is first used, so
		/// GetInstance hands back an object whose settings are already loaded.
		/// </summary>
		private static TextAnimator instance;

		public bool IsEnabled;

		private bool fillOnLoop;

		/// <summary>
		/// Block length in characters for picture fills: each picture covers this many characters,
		/// and 0 fills the whole text with the first picture.
		/// </summary>
		private int fillLoopSpace;

		private bool fillGifSplator;

		private bool fillStretch;

		private bool fillInNew;

		private bool fillInDefaultChar;

		/// <summary>
		/// Text written over each block by FillTextWithPictures when FillInDefautChar is false and
		/// this string is not empty.
		/// </summary>
		private string fillString;

		/// <summary>
		/// Paragraph SpaceWithin value, applied together with LineRuleWithin set to false, which
		/// makes PowerPoint read the spacing in points rather than in lines.
		/// </summary>
		private float rowSpace;

		/// <summary>
		/// Font Spacing applied to the text; it is loaded as 12 when the registry value is missing.
		/// </summary>
		private float charSpace;

		/// <summary>
		/// When true, ApplyTextSettings leaves both the warp format and the path format untouched;
		/// when false, stretchWithPath chooses which one is applied.
		/// </summary>
		private bool stretchNoWarp;

		private bool stretchWithPath;

		/// <summary>
		/// Neither read nor written by the registry methods, so it starts false in each process and
		/// changes only through SetStretchEnabled.
		/// </summary>
		private bool stretchEnabled;

		/// <summary>
		/// Fixed width, paired with stretchHeight, used by ApplyTextSettings and
		/// FillTextWithPictures when stretching is enabled; otherwise those methods derive the
		/// width from the text length.
		/// </summary>
		private float stretchWidth;

		private float stretchHeight;

		private MsoWarpFormat warpFormat;

		private MsoPathFormat pathFormat;

		private TextAnimator()
		{
			LoadSettingsFromRegistry();
		}

		/// <summary>
		/// Returns the shared object; no other instance can be created because the constructor is
		/// private.
		/// </summary>
		public static TextAnimator GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// When true, FillTextWithPictures wraps picture indexes around the list, so every block
		/// gets a picture as long as the list is not empty.
		/// </summary>
		public bool FillOnLoop
		{
			get
			{
				return fillOnLoop;
			}
			set
			{
				fillOnLoop = value;
			}
		}

		public int FillLoopSpace
		{
			get
			{
				return fillLoopSpace;
			}
			set
			{
				fillLoopSpace = value;
			}
		}

		public bool FillGifSplator
		{
			get
			{
				return fillGifSplator;
			}
			set
			{
				fillGifSplator = value;
			}
		}

		public bool FillStretch
		{
			get
			{
				return fillStretch;
			}
			set
			{
				fillStretch = value;
			}
		}

		/// <summary>
		/// Switches ImportPicturesIntoText and FillTextWithSelectedShapes between filling a new
		/// text box and filling the selected shapes.
		/// </summary>
		public bool FillInNew
		{
			get
			{
				return fillInNew;
			}
			set
			{
				fillInNew = value;
			}
		}

		/// <summary>
		/// When true, picture fills keep the existing characters; when false, the text of each
		/// block is replaced by FillString.
		/// </summary>
		public bool FillInDefautChar
		{
			get
			{
				return fillInDefaultChar;
			}
			set
			{
				fillInDefaultChar = value;
			}
		}

		public string FillString
		{
			get
			{
				return fillString;
			}
			set
			{
				fillString = value;
			}
		}

		public float RowSpace
		{
			get
			{
				return rowSpace;
			}
			set
			{
				rowSpace = value;
			}
		}

		public float CharSpace
		{
			get
			{
				return charSpace;
			}
			set
			{
				charSpace = value;
			}
		}

		public bool StretchNoWarp
		{
			get
			{
				return stretchNoWarp;
			}
			set
			{
				stretchNoWarp = value;
			}
		}

		public bool StretchWithPath
		{
			get
			{
				return stretchWithPath;
			}
			set
			{
				stretchWithPath = value;
			}
		}

		/// <summary>
		/// Exposed as a method pair rather than a property. The value decides whether resizing uses
		/// the fixed StretchWidth and StretchHeight or divides the current width by the text length
		/// plus one.
		/// </summary>
		public bool IsStretchEnabled()
		{
			return stretchEnabled;
		}

		public void SetStretchEnabled(bool value)
		{
			stretchEnabled = value;
		}

		public float StretchWidth
		{
			get
			{
				return stretchWidth;
			}
			set
			{
				stretchWidth = value;
			}
		}

		public float StretchHeight
		{
			get
			{
				return stretchHeight;
			}
			set
			{
				stretchHeight = value;
			}
		}

		public MsoWarpFormat WarpFormat
		{
			get
			{
				return warpFormat;
			}
			set
			{
				warpFormat = value;
			}
		}

		public MsoPathFormat PathFormat
		{
			get
			{
				return pathFormat;
			}
			set
			{
				pathFormat = value;
			}
		}

		/// <summary>
		/// Every setting follows one pattern under one per-user key. If the named value is missing,
		/// the property gets a built-in default and a default string is written, so the next load
		/// takes the read branch. If the value exists, the stored string is converted back. Convert
		/// and Enum.Parse throw FormatException or ArgumentException on a malformed value, and
		/// nothing here catches them, so such a failure leaves the static constructor and the type
		/// cannot be initialised.
		/// </summary>
		private void LoadSettingsFromRegistry()
		{
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
			// Creating the key before any value check means the ValueExists and SetValue calls
			// below always work on a key that exists.
			if (!registry.KeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634)))
			{
				registry.CreateKey(Registry.CurrentUser, Resources3.StringTable.GetString2(84634));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97464)))
			{
				FillOnLoop = true;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97464), Resources3.StringTable.GetString2(57888), RegistryValueKind.String);
			}
			else
			{
				// Convert.ToBoolean accepts True or False without regard to case, which matches
				// what bool.ToString writes in SaveSettingsToRegistry.
				FillOnLoop = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97464)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97488)))
			{
				FillLoopSpace = 1;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97488), Resources3.StringTable.GetString2(57762), RegistryValueKind.String);
			}
			else
			{
				// Convert.ToInt32 here and Convert.ToSingle below parse with the current culture,
				// just as the ToString calls in SaveSettingsToRegistry format with it, so a value
				// round-trips as long as the culture is the same at save and at load.
				FillLoopSpace = Convert.ToInt32(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97488)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97518)))
			{
				FillStretch = true;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97518), Resources3.StringTable.GetString2(57888), RegistryValueKind.String);
			}
			else
			{
				FillStretch = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97518)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97544)))
			{
				FillGifSplator = true;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97544), Resources3.StringTable.GetString2(57888), RegistryValueKind.String);
			}
			else
			{
				FillGifSplator = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97544)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97576)))
			{
				FillInNew = false;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97576), Resources3.StringTable.GetString2(71008), RegistryValueKind.String);
			}
			else
			{
				FillInNew = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97576)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97598)))
			{
				FillInDefautChar = true;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97598), Resources3.StringTable.GetString2(57888), RegistryValueKind.String);
			}
			else
			{
				FillInDefautChar = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97598)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97634)))
			{
				// The default fill string and the value written to the registry come from the same
				// string-table entry, so a later load reads back the same text.
				FillString = Resources3.StringTable.GetString2(56450);
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97634), Resources3.StringTable.GetString2(56450), RegistryValueKind.String);
			}
			else
			{
				// Stored without conversion, so whatever text is saved, an empty string included,
				// reaches FillTextWithPictures, which skips the overwrite when the string is
				// empty.
				FillString = registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97634));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97658)))
			{
				RowSpace = 0f;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97658), Resources3.StringTable.GetString2(57768), RegistryValueKind.String);
			}
			else
			{
				RowSpace = Convert.ToSingle(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97658)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97678)))
			{
				CharSpace = 12f;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97678), Resources3.StringTable.GetString2(72488), RegistryValueKind.String);
			}
			else
			{
				CharSpace = Convert.ToSingle(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97678)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97700)))
			{
				StretchWithPath = false;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97700), Resources3.StringTable.GetString2(71008), RegistryValueKind.String);
			}
			else
			{
				StretchWithPath = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97700)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84890)))
			{
				// The default enum member is set directly, while the string written beside it
				// comes from the string table. The read branch relies on Enum.Parse accepting the
				// member name that WarpFormat.ToString writes on save; an unknown name throws
				// ArgumentException.
				WarpFormat = MsoWarpFormat.msoWarpFormat36;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84890), Resources3.StringTable.GetString2(97734), RegistryValueKind.String);
			}
			else
			{
				WarpFormat = (MsoWarpFormat)Enum.Parse(typeof(MsoWarpFormat), registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84890)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84914)))
			{
				PathFormat = MsoPathFormat.msoPathType1;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84914), Resources3.StringTable.GetString2(97768), RegistryValueKind.String);
			}
			else
			{
				PathFormat = (MsoPathFormat)Enum.Parse(typeof(MsoPathFormat), registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84914)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97796)))
			{
				StretchWidth = 1f;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97796), Resources3.StringTable.GetString2(57762), RegistryValueKind.String);
			}
			else
			{
				StretchWidth = Convert.ToSingle(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97796)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97854)))
			{
				StretchNoWarp = false;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97854), Resources3.StringTable.GetString2(71008), RegistryValueKind.String);
			}
			else
			{
				StretchNoWarp = Convert.ToBoolean(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97854)));
			}
			if (!registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97824)))
			{
				StretchHeight = 1f;
				registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97824), Resources3.StringTable.GetString2(57762), RegistryValueKind.String);
				return;
			}
			StretchHeight = Convert.ToSingle(registry.GetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97824)));
		}

		/// <summary>
		/// This saves every setting that LoadSettingsFromRegistry reads.
		/// </summary>
		public void SaveSettingsToRegistry()
		{
			// Every value is written as a string, numbers and enums included, which matches the
			// RegistryValueKind.String used by the load path and the string conversions it applies
			// on read.
			RegistryAccess.RegistryHelper registry = RegistryAccess.RegistryHelper.GetInstance();
			if (!registry.KeyExists(Registry.CurrentUser, Resources3.StringTable.GetString2(84634)))
			{
				registry.CreateKey(Registry.CurrentUser, Resources3.StringTable.GetString2(84634));
			}
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97464), FillOnLoop.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97488), FillLoopSpace.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97518), FillStretch.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97544), FillGifSplator.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97576), FillInNew.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97598), FillInDefautChar.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97634), FillString, RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97658), RowSpace.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97678), CharSpace.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97854), StretchNoWarp.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97700), StretchWithPath.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84890), WarpFormat.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(84914), PathFormat.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97796), StretchWidth.ToString(), RegistryValueKind.String);
			registry.SetValue(Registry.CurrentUser, Resources3.StringTable.GetString2(84634), Resources3.StringTable.GetString2(97824), StretchHeight.ToString(), RegistryValueKind.String);
		}

		/// <summary>
		/// Returns S_FAILED without a message when nothing is selected. Shapes are tagged before
		/// formatting, and each one with a text frame gets ApplyTextSettings whether it has text or not.
		/// </summary>
		public SyvoMex.HRESULT ApplyFormattingToSelection()
		{
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				return SyvoMex.HRESULT.S_FAILED;
			}
			ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
			// The whole range is tagged, including shapes without a text frame that the loop then
			// skips.
			ShapeArrangement.ShapeArranger.TagShapeRangeNames(shapeRange);
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(97884), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(97892));
			// There is no catch here, so a COM exception from any shape stops the loop and
			// propagates, and the shapes before it stay formatted.
			IEnumerator enumerator = shapeRange.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Shape shape = (Shape)enumerator.Current;
				if (shape.HasTextFrame == MsoTriState.msoTrue)
				{
					ApplyTextSettings(shape);
				}
			}
			// S_OK is returned even when no shape had a text frame, because the loop has no
			// failure path.
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Adds one click-triggered custom animation to each selected shape that has text, choosing
		/// its style at random, after shrinking the shape to a square whose side is its width
		/// divided by the text length plus one. Afterwards it runs an Office command if any shape
		/// had text, or shows a message if none did.
		/// </summary>
		public SyvoMex.HRESULT AddRandomTextAnimation()
		{
			// Usage is recorded before the selection check, so it is logged even when the command
			// ends with S_FAILED.
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(66698), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(97904));
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(97932), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			// Five motion path strings; in the motion branch, random.Next(5) picks index 0 to 4
			// with equal chance.
			string[] motionPaths = new string[5]
			{
				Resources3.StringTable.GetString2(97964),
				Resources3.StringTable.GetString2(99498),
				Resources3.StringTable.GetString2(100510),
				Resources3.StringTable.GetString2(101066),
				Resources3.StringTable.GetString2(101138)
			};
			ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange();
			ShapeArrangement.ShapeArranger.TagShapeRangeNames(shapeRange);
			// The seed is the hash code of a newly created provider object. One Random serves
			// every shape, so the shapes in one call draw successive values from one sequence.
			Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
			bool hasText = false;
			IEnumerator enumerator = shapeRange.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Shape shape = (Shape)enumerator.Current;
				if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
				{
					hasText = true;
					shape.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
					shape.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
					shape.TextFrame2.TextRange.Font.NameFarEast = Resources3.StringTable.GetString2(56636);
					shape.TextFrame2.TextRange.Font.Name = Resources3.StringTable.GetString2(56636);
					shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0f;
					shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -100f;
					shape.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12f;
					shape.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
					shape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0f;
					// Worked example: a 300-point-wide shape holding a 5-character text becomes
					// 300 / 6 = 50 points wide, and the next line makes it 50 by 50. Dividing by
					// length plus one also keeps the divisor above zero.
					shape.Width /= shape.TextFrame2.TextRange.Text.Length + 1;
					shape.Height = shape.Width;
					Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
					// Shapes with no owning slide keep the formatting above but get no animation.
					// They still count toward hasText.
					if (slide == null)
					{
						continue;
					}
					// Passed to CopyEffectAnimation as its last argument: 4 for the motion branch
					// and 100 for the other five outcomes.
					float result = 4f;
					// roll runs from 0 to 9. Values 5 to 9, half the outcomes, choose the motion
					// branch, and each of 0 to 4 chooses one case of the switch below.
					int roll = random.Next(10);
					Effect effect;
					AnimationBehavior animate;
					AnimationBehavior animate2;
					if (roll >= 5)
					{
						// Motion branch: the effect follows the chosen path, then a set behavior
						// hides the shape at 1.999 s for 0.001 s, so it disappears at the 2-second
						// mark.
						effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						animate = effect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
						animate.MotionEffect.Path = motionPaths[random.Next(5)];
						animate = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
						animate.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
						animate.SetEffect.To = 0;
						animate.Timing.TriggerDelayTime = 1.999f;
						animate.Timing.Duration = 0.001f;
						// ConvertToTextUnitEffect returns the by-character effect, and that
						// returned effect is the one CopyEffectAnimation receives.
						effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
					}
					else
					{
						// Other branch: every case starts with a set behavior that makes the shape
						// visible for 0.5 s from time 0. The case then adds its own behaviors and
						// sets an effect duration that covers them.
						result = 100f;
						effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
						animate2.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
						animate2.SetEffect.To = 1;
						animate2.Timing.Duration = 0.5f;
						animate2.Timing.TriggerDelayTime = 0f;
						switch (roll)
						{
						// Case 0 hides the shape again at 0.499 s for 0.001 s, ending at 0.5 s to
						// match the 0.5 s effect duration, so the shape shows for half a second
						// and is then hidden.
						case 0:
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
							animate2.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
							animate2.SetEffect.To = 0;
							animate2.Timing.Duration = 0.001f;
							animate2.Timing.TriggerDelayTime = 0.499f;
							effect.Timing.Duration = 0.5f;
							break;
						// Case 1 animates height from one string-table value to another over 0 to
						// 0.25 s, then back over 0.25 to 0.5 s, with the second behavior swapping
						// From and To; the effect lasts 1 s.
						case 1:
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							effect.Timing.Duration = 1f;
							break;
						// Case 2 repeats the case 1 pattern on width, with its own target value.
						case 2:
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							effect.Timing.Duration = 1f;
							break;
						// Case 3 starts the height and width outbound behaviors together at 0 s
						// and both return behaviors at 0.25 s, with a 1.5 s effect duration.
						case 3:
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							effect.Timing.Duration = 1.5f;
							break;
						// Case 4 adds rotation to the case 3 pattern: rotation, height and width
						// go out from 0 s, then width, height and rotation return from 0.25 s,
						// with a 2 s effect duration.
						case 4:
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(57810);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70036);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(101210);
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(70078);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							animate2 = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							animate2.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
							animate2.PropertyEffect.From = Resources3.StringTable.GetString2(57810);
							animate2.PropertyEffect.To = Resources3.StringTable.GetString2(57768);
							animate2.Timing.Duration = 0.25f;
							animate2.Timing.TriggerDelayTime = 0.25f;
							effect.Timing.Duration = 2f;
							break;
						}
						// The switch has no default, but every roll from 0 to 4 matches a case, so
						// every effect in this branch is converted by character.
						effect = slide.TimeLine.MainSequence.ConvertToTextUnitEffect(effect, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
					}
					// Failures from CopyEffectAnimation are ignored, so the shape keeps its effect
					// and the loop goes on with the next shape.
					try
					{
						Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimCharSepDur, shape, effect, result);
					}
					catch
					{
					}
				}
			}
			// RunOfficeCommand runs once after all shapes, and only when at least one shape had
			// text; otherwise the user sees a message, yet the method still returns S_OK.
			if (hasText)
			{
				PowerPointTools2.PowerPointHelpers.RunOfficeCommand();
			}
			else
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101220), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Applies the warp or path format and the spacing options to one shape, and resizes it
		/// only when a paragraph or font setting actually changed. Calling it again with unchanged
		/// options therefore leaves the size alone. Example without stretching: a 240-point shape
		/// with 11 characters becomes 240 / 12 = 20 points wide on the first call and stays 20 on
		/// the second, because every check then matches.
		/// </summary>
		public void ApplyTextSettings(Shape s)
		{
			// The aspect lock is saved and cleared so that Width and Height can be set
			// independently, and it is restored at the end.
			MsoTriState lockAspectRatio = s.LockAspectRatio;
			s.LockAspectRatio = MsoTriState.msoFalse;
			bool formatChanged = false;
			// Warp and path changes do not set formatChanged, so they never trigger a resize on
			// their own.
			if (!StretchNoWarp)
			{
				if (!StretchWithPath)
				{
					s.TextFrame2.WarpFormat = WarpFormat;
				}
				else
				{
					s.TextFrame2.PathFormat = PathFormat;
				}
			}
			// Each check writes only when the current value differs. SpaceWithin and Spacing are
			// compared as exact floats against RowSpace and CharSpace.
			if (s.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin != MsoTriState.msoFalse)
			{
				formatChanged = true;
				s.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
			}
			if (s.TextFrame2.TextRange.ParagraphFormat.SpaceWithin != RowSpace)
			{
				formatChanged = true;
				s.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = RowSpace;
			}
			if (s.TextFrame2.TextRange.ParagraphFormat.WordWrap != MsoTriState.msoTrue)
			{
				formatChanged = true;
				s.TextFrame2.TextRange.ParagraphFormat.WordWrap = MsoTriState.msoTrue;
			}
			if (s.TextFrame2.TextRange.Font.Spacing != CharSpace)
			{
				formatChanged = true;
				s.TextFrame2.TextRange.Font.Spacing = CharSpace;
			}
			if (formatChanged)
			{
				// Top and Left are captured before resizing and written back afterwards, so the
				// shape keeps its top-left corner.
				float left = s.Left;
				float top = s.Top;
				if (IsStretchEnabled())
				{
					s.Width = StretchWidth;
					s.Height = StretchHeight;
				}
				else
				{
					s.Width /= s.TextFrame2.TextRange.Text.Length + 1;
				}
				s.TextFrame2.WordWrap = MsoTriState.msoTrue;
				s.Top = top;
				s.Left = left;
			}
			s.LockAspectRatio = lockAspectRatio;
		}

		/// <summary>
		/// Shows the options form modally and returns S_OK whatever the user does there; this
		/// method does not itself call SaveSettingsToRegistry.
		/// </summary>
		public SyvoMex.HRESULT ShowOptionsForm()
		{
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(101262), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(101270));
			TextEffects.WarpStretchForm warpStretchForm = new TextEffects.WarpStretchForm();
			warpStretchForm.ShowModalWithHook(null);
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Opens or refreshes a cached text editor form for the selection. If the form is visible
		/// it reloads the selection; if it is hidden it is centred on the active window and
		/// restored.
		/// </summary>
		public SyvoMex.HRESULT ToggleFloatingPanel()
		{
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101282), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(101314), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(101322));
			bool hasText = false;
			IEnumerator enumerator = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().GetEnumerator();
			// Stops at the first shape whose text frame has text, so later shapes are not
			// inspected. This check reads TextFrame, while other methods here read TextFrame2.
			while (enumerator.MoveNext())
			{
				Shape shape = (Shape)enumerator.Current;
				if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
				{
					hasText = true;
					break;
				}
			}
			// The no-text case shows the same string-table message as the empty-selection case.
			if (!hasText)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101282), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			ShapeArrangement.ShapeArranger.TagShapeRangeNames(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
			_ = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
			ControlRegistry.ControlCache controlCache = ControlRegistry.ControlCache.GetInstance();
			PowerPointTextTools.ShapeTextEditorForm editorForm = null;
			if (!controlCache.ContainsControl(ControlRegistry.ControlCache.ControlKey2.pdfReaderWithTextInTaldeMex))
			{
				editorForm = new PowerPointTextTools.ShapeTextEditorForm();
			}
			// The form used is whatever the cache returns for this key. If the lookup gives null
			// or another type, the as cast yields null, nothing is shown, and S_OK is still
			// returned.
			editorForm = controlCache.GetControl(ControlRegistry.ControlCache.ControlKey2.pdfReaderWithTextInTaldeMex) as PowerPointTextTools.ShapeTextEditorForm;
			if (editorForm != null)
			{
				if (editorForm.Visible)
				{
					editorForm.ReloadSelection();
				}
				else
				{
					System.Drawing.Point point = PowerPointTools2.PowerPointHelpers.GetActiveWindowCenter();
					// Centring example: with a window centre of (800, 450) and a 400 by 300 form,
					// the top-left corner of the form lands at (600, 300).
					editorForm.Location = new System.Drawing.Point(point.X - editorForm.Width / 2, point.Y - editorForm.Height / 2);
					editorForm.RestoreWindow();
				}
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Lets the user pick picture files and fills text with them. With FillInNew the pictures
		/// go into a new text box on the first selected slide; otherwise they go into every
		/// selected shape.
		/// </summary>
		public SyvoMex.HRESULT ImportPicturesIntoText()
		{
			// A selection is needed only when filling existing shapes; with FillInNew the command
			// goes ahead even when no shapes are selected.
			if (!FillInNew && !PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101334), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(101356), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(101364));
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Title = Resources3.StringTable.GetString2(101376);
			openFileDialog.Multiselect = true;
			// Cancelling the dialog returns S_OK with nothing changed and no message.
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				List<string> list = openFileDialog.FileNames.ToList();
				if (FillInNew)
				{
					// Index 1 is the first slide of the selection, because Office collections are
					// 1-based. The new box is 200 by 100 points at the top-left corner of the
					// slide.
					Slide slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[(object)1];
					Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 200f, 100f);
					shape.TextFrame2.TextRange.Font.Name = Resources3.StringTable.GetString2(101398);
					shape.TextFrame2.TextRange.Font.NameAscii = Resources3.StringTable.GetString2(101398);
					// One copy of the placeholder string is appended for each chosen file, so the
					// text grows with the number of pictures; three files, for example, give three
					// copies.
					for (int i = 1; i <= list.Count; i++)
					{
						shape.TextFrame2.TextRange.Text += Resources3.StringTable.GetString2(56450);
					}
					FillTextWithPictures(shape, list);
					ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
				}
				else
				{
					IEnumerator enumerator = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().GetEnumerator();
					while (enumerator.MoveNext())
					{
						Shape shape = (Shape)enumerator.Current;
						// Every selected shape receives the same list and is not checked for a
						// text frame first. A failure inside a shape is absorbed by the
						// SystemException catch in FillTextWithPictures, and the shape is still
						// tagged.
						FillTextWithPictures(shape, list);
						ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
					}
				}
				// This message follows the auto-closing message that FillTextWithPictures shows
				// after each successful fill.
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101412), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Turns each selected shape into a picture file and uses those files as fill pictures,
		/// either for a new text box or through the hover highlighter in FillTextWithPictures mode.
		/// </summary>
		public SyvoMex.HRESULT FillTextWithSelectedShapes()
		{
			if (!PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101334), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			Telemetry.Usage.UsageTracker.GetInstance().Record(Resources3.StringTable.GetString2(96882), Resources3.StringTable.GetString2(101434), Resources3.StringTable.GetString2(63876), Resources3.StringTable.GetString2(101442));
			List<string> list = new List<string>();
			IEnumerator enumerator = PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange().GetEnumerator();
			while (enumerator.MoveNext())
			{
				Shape shape = (Shape)enumerator.Current;
				// Each path is the temp folder, a string-table prefix, the current time as a
				// Windows file time, and a string-table suffix. ExportShape writes the image
				// there, and the paths are kept in selection order.
				string text = Path.GetTempPath() + Resources3.StringTable.GetString2(64546) + DateTime.Now.ToFileTime() + Resources3.StringTable.GetString2(58226);
				PowerPointClipboard.PowerPointHelper2.ExportShape(shape, text, true, 0, 0);
				list.Add(text);
				ShapeArrangement.ShapeArranger.TagShapeName(shape, -1, Resources3.StringTable.GetString2(60354));
			}
			// With FillInNew the exported pictures fill a new text box in the same way as
			// ImportPicturesIntoText, and the source shapes are left on the slide.
			if (FillInNew)
			{
				Slide slide = PowerPointTools2.PowerPointHelpers.GetSelectedSlides()[(object)1];
				Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 200f, 100f);
				shape.TextFrame2.TextRange.Font.Name = Resources3.StringTable.GetString2(101398);
				shape.TextFrame2.TextRange.Font.NameAscii = Resources3.StringTable.GetString2(101398);
				for (int i = 1; i <= list.Count; i++)
				{
					shape.TextFrame2.TextRange.Text += Resources3.StringTable.GetString2(56450);
				}
				FillTextWithPictures(shape, list);
			}
			else
			{
				// Otherwise the file list goes to the highlighter, started in FillTextWithPictures
				// mode, and this method returns S_OK without filling anything itself.
				new SlideHighlighter.ShapeHoverHighlighter(list).StartHighlighting(SlideHighlighter.ShapeHoverHighlighter.HighlightMode.FillTextWithPictures);
			}
			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Sets picture fills on the characters of one shape, optionally reformatting the shape
		/// first. Any SystemException, COM failures from PowerPoint included, stops the fill
		/// partway and skips the completion message, and the caller is not told.
		/// </summary>
		public void FillTextWithPictures(Shape s, List<string> pictures)
		{
			try
			{
				// With FillStretch the shape is reformatted and resized on every call, whereas
				// ApplyTextSettings resizes only when a setting changed; without stretching, the
				// width is again divided by the text length plus one.
				if (FillStretch)
				{
					s.TextFrame2.TextRange.Font.Name = Resources3.StringTable.GetString2(101398);
					s.TextFrame2.TextRange.Font.NameAscii = Resources3.StringTable.GetString2(101398);
					s.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
					s.TextFrame2.TextRange.Font.Spacing = CharSpace;
					s.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = RowSpace;
					s.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
					if (IsStretchEnabled())
					{
						s.Width = StretchWidth;
						s.Height = StretchHeight;
					}
					else
					{
						s.Width /= s.TextFrame2.TextRange.Text.Length + 1;
					}
					s.TextFrame2.WordWrap = MsoTriState.msoTrue;
				}
				int pictureIndex = 0;
				// A zero block length skips the loop, which would otherwise never advance, and
				// fills the whole text with the first picture, centred and not tiled.
				if (FillLoopSpace == 0)
				{
					// ElementAt(0) throws ArgumentOutOfRangeException on an empty list, and the
					// catch below absorbs it.
					string text = Enumerable.ElementAt(pictures, pictureIndex);
					s.TextFrame2.TextRange.Font.Fill.UserPicture(text);
					s.TextFrame2.TextRange.Font.Fill.TextureAlignment = MsoTextureAlignment.msoTextureCenter;
					s.TextFrame2.TextRange.Font.Fill.TextureTile = MsoTriState.msoFalse;
				}
				else
				{
					// Walks the text in blocks of FillLoopSpace characters. The length is read
					// through TextFrame and re-read on every pass, so replacing a block with a
					// FillString of another length shifts where the following blocks start.
					for (int i = 0; i < s.TextFrame.TextRange.Text.Length; i += FillLoopSpace)
					{
						if (FillOnLoop)
						{
							// With FillOnLoop the picture index is the block number modulo the
							// picture count. With 3 pictures and a space of 2, the blocks at 0, 2,
							// 4 and 6 take pictures 0, 1, 2 and 0. An empty list throws
							// DivideByZeroException here, which the SystemException catch swallows.
							pictureIndex = (i / FillLoopSpace) % pictures.Count;
						}
						// Without FillOnLoop the index advances once per block until the pictures
						// run out. With 2 pictures and 5 blocks, blocks 0 and 1 get pictures 0 and
						// 1, and blocks 2 to 4 get no picture, although they can still be
						// overwritten with FillString.
						string text = ((pictureIndex < pictures.Count) ? Enumerable.ElementAt(pictures, pictureIndex++) : "");
						// get_Characters is 1-based, hence i + 1: the block at i = 0 covers
						// characters 1 to FillLoopSpace.
						TextRange2 textRange = s.TextFrame2.TextRange.get_Characters(i + 1, FillLoopSpace);
						if (!FillInDefautChar && FillString != string.Empty)
						{
							textRange.Text = FillString;
						}
						if (text != "")
						{
							textRange.Font.Fill.UserPicture(text);
							textRange.Font.Fill.TextureAlignment = MsoTextureAlignment.msoTextureCenter;
							textRange.Font.Fill.TextureTile = MsoTriState.msoFalse;
						}
					}
				}
				// The message uses AutoClose buttons and is reached only when every block was
				// filled without an exception.
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(101454), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.AutoClose, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
			}
			catch (SystemException)
			{
			}
		}

		/// <summary>
		/// Runs once before the type is first used, building the single instance and so loading the
		/// registry settings at that moment.
		/// </summary>
		static TextAnimator()
		{
			instance = new TextAnimator();
		}
	}
}
