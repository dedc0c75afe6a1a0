/*
 * Copies animation effects from selected PowerPoint shapes into a shared cache, then pastes copies
 * of them onto other selected shapes. The copy and paste options are saved under
 * HKEY_CURRENT_USER. CopyAnimation gathers effects from the slide's main and interactive
 * sequences. GroupEffectsByParagraph then stores the effects that belong to selected shapes in the
 * EffectCache singleton, keyed by each shape's 1-based position in the selection. PasteAnimation
 * maps those cached positions onto the targets, either shape by shape or effect by effect, and can
 * first strip the targets' existing effects. Copy must run before paste, because paste stops with
 * a message while the cache is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AnimationTools;
using AnimationTools2;
using App.Animation.Shared;
using App.PasteEffects;
using Dialogs3;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointTools2;
using static SyvoMex.TaldeMex;
using RegistryAccess;
using Resources3;
using ShapeArrangement;
using Telemetry.Usage;

namespace AnimationCopyTool
{
	internal partial class AnimationCopier
	{
		/// <summary>
		/// Created once by the static constructor and returned by GetInstance, so the registry
		/// settings are read only when the type is first used.
		/// </summary>
		private static AnimationCopier instance;

		/// <summary>
		/// Decides whether copying keeps every effect or only those matching the copyEffectType
		/// mask (CopyType.FilterByEffectType).
		/// </summary>
		private CopyType copyType;

		/// <summary>
		/// Bit mask passed to AnimationHelper.MatchesEffectMask. The constructor sets bits 1, 2, 4,
		/// 8 and 16, so it is 31 unless a stored value replaces it.
		/// </summary>
		private int copyEffectType;

		/// <summary>
		/// Chooses between pasting per target shape and per cached effect in PasteAnimation.
		/// </summary>
		private PasteOrder pasteOrderType;

		/// <summary>
		/// AtBeginning makes PasteAnimation insert copies from position 1 onward, while AtEnd
		/// passes -1 so copies are appended.
		/// </summary>
		private PasteInsert pasteInsertType;

		/// <summary>
		/// When true, targets lose their existing effects, so only the pasted ones remain.
		/// </summary>
		private bool overwriteOriginal;

		/// <summary>
		/// When true, cached shapes are reused in a cycle when there are more targets than copied
		/// shapes.
		/// </summary>
		private bool loopPaste;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AnimationCopier GetInstance()
		{
			return AnimationCopier.instance;
		}

		public CopyType Config_CopyType
		{
			get
			{
				return this.copyType;
			}
			set
			{
				this.copyType = value;
			}
		}

		public int Config_CopyEffectType
		{
			get
			{
				return this.copyEffectType;
			}
			set
			{
				this.copyEffectType = value;
			}
		}

		public PasteOrder Config_PasteOrderType
		{
			get
			{
				return this.pasteOrderType;
			}
			set
			{
				this.pasteOrderType = value;
			}
		}

		public PasteInsert Config_PasteInsertType
		{
			get
			{
				return this.pasteInsertType;
			}
			set
			{
				this.pasteInsertType = value;
			}
		}

		public bool Config_OverOroghnalAnim
		{
			get
			{
				return this.overwriteOriginal;
			}
			set
			{
				this.overwriteOriginal = value;
			}
		}

		public bool Config_LoopPasteAimation
		{
			get
			{
				return this.loopPaste;
			}
			set
			{
				this.loopPaste = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private AnimationCopier()
		{
			// These defaults apply only to values missing from the registry, and each missing
			// value is written back so the next load finds it.
			this.pasteOrderType = PasteOrder.ByEffect;
			this.pasteInsertType = PasteInsert.AtEnd;
			this.loopPaste = true;
			this.copyEffectType |= 1;
			this.copyEffectType |= 8;
			this.copyEffectType |= 2;
			this.copyEffectType |= 4;
			this.copyEffectType |= 16;
			RegistryHelper registry = RegistryHelper.GetInstance();
			RegistryKey root = Registry.CurrentUser;
			// All settings are string values under one key in HKEY_CURRENT_USER, and the key is
			// created here if it is absent.
			string keyPath = StringTable.GetString2(96032);
			if (!registry.KeyExists(root, keyPath))
			{
				registry.CreateKey(root, keyPath);
			}
			string copyTypeName = StringTable.GetString2(96158);
			if (registry.ValueExists(root, keyPath, copyTypeName))
			{
				// Enums are stored as their integer text, which Enum.Parse accepts; stored text
				// that is neither a member name nor a number throws from the constructor.
				this.copyType = (CopyType)Enum.Parse(typeof(CopyType), registry.GetValue(root, keyPath, copyTypeName));
			}
			else
			{
				registry.SetValue(root, keyPath, copyTypeName, ((int)this.Config_CopyType).ToString(), RegistryValueKind.String);
			}
			string copyEffectTypeName = StringTable.GetString2(96192);
			if (registry.ValueExists(root, keyPath, copyEffectTypeName))
			{
				// Convert.ToInt32 reads back the decimal text that the else branch writes.
				this.copyEffectType = Convert.ToInt32(registry.GetValue(root, keyPath, copyEffectTypeName));
			}
			else
			{
				registry.SetValue(root, keyPath, copyEffectTypeName, this.copyEffectType.ToString(), RegistryValueKind.String);
			}
			string pasteOrderName = StringTable.GetString2(96238);
			if (registry.ValueExists(root, keyPath, pasteOrderName))
			{
				this.pasteOrderType = (PasteOrder)Enum.Parse(typeof(PasteOrder), registry.GetValue(root, keyPath, pasteOrderName));
			}
			else
			{
				registry.SetValue(root, keyPath, pasteOrderName, ((int)this.Config_PasteOrderType).ToString(), RegistryValueKind.String);
			}
			string pasteInsertName = StringTable.GetString2(96284);
			if (registry.ValueExists(root, keyPath, pasteInsertName))
			{
				this.pasteInsertType = (PasteInsert)Enum.Parse(typeof(PasteInsert), registry.GetValue(root, keyPath, pasteInsertName));
			}
			else
			{
				registry.SetValue(root, keyPath, pasteInsertName, ((int)this.Config_PasteInsertType).ToString(), RegistryValueKind.String);
			}
			string overwriteName = StringTable.GetString2(96332);
			if (registry.ValueExists(root, keyPath, overwriteName))
			{
				// Booleans are saved with bool.ToString, which gives "True" or "False", the form
				// Convert.ToBoolean reads back.
				this.Config_OverOroghnalAnim = Convert.ToBoolean(registry.GetValue(root, keyPath, overwriteName));
			}
			else
			{
				registry.SetValue(root, keyPath, overwriteName, this.Config_OverOroghnalAnim.ToString(), RegistryValueKind.String);
			}
			string loopName = StringTable.GetString2(96382);
			if (registry.ValueExists(root, keyPath, loopName))
			{
				this.Config_LoopPasteAimation = Convert.ToBoolean(registry.GetValue(root, keyPath, loopName));
				// The early return only skips writing the last default, since every setting has
				// been loaded by this point.
				return;
			}
			registry.SetValue(root, keyPath, loopName, this.Config_LoopPasteAimation.ToString(), RegistryValueKind.String);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyAnimation()
		{
			// Copying needs at least one selected shape; otherwise a message is shown and the
			// cache is left as it was.
			if (!PowerPointHelpers.HasSelectedShapes(null))
			{
				MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
				return;
			}
			UsageTracker.GetInstance().Record(StringTable.GetString2(60540), StringTable.GetString2(96434), StringTable.GetString2(72424), StringTable.GetString2(96442));
			_Application application = AnimationStore.CurrentAnimation.Application;
			// Only the first slide in the selection is used, so effects come from that slide's
			// timeline alone.
			if (application.ActiveWindow.Selection.SlideRange.Count > 0 && PowerPointHelpers.GetSelectedShapeRange().Count > 0)
			{
				Slide slide = application.ActiveWindow.Selection.SlideRange[1];
				List<Effect> effects = new List<Effect>();
				List<Shape> shapes = new List<Shape>();
				foreach (Shape shape in PowerPointHelpers.GetSelectedShapeRange())
				{
					shapes.Add(shape);
					// Keeps the selected shapes in order, because a shape's list position, counted
					// from 1, later becomes its cache key.
					ShapeArranger.TagShapeName(shape, -1, StringTable.GetString2(60354));
				}
				foreach (Effect effect in slide.TimeLine.MainSequence)
				{
					try
					{
						// If the mask test throws, the empty catch falls through and the effect is
						// kept rather than skipped.
						if (this.copyType == CopyType.FilterByEffectType && !AnimationHelper.MatchesEffectMask(this.copyEffectType, effect))
						{
							continue;
						}
					}
					catch
					{
					}
					effects.Add(effect);
				}
				// Interactive (trigger) sequences are scanned as well, so on-click effects are
				// copied along with the main sequence.
				foreach (Sequence sequence in slide.TimeLine.InteractiveSequences)
				{
					foreach (Effect effect in sequence)
					{
						try
						{
							if (this.copyType == CopyType.FilterByEffectType && !AnimationHelper.MatchesEffectMask(this.copyEffectType, effect))
							{
								continue;
							}
						}
						catch
						{
						}
						effects.Add(effect);
					}
				}
				if (effects.Count <= 0)
				{
					// The message depends on whether the main sequence has any effects at all,
					// which separates "all filtered out" from "nothing animated".
					MessageDisplay.Show2((slide.TimeLine.MainSequence.Count > 0) ? StringTable.GetString2(96494) : StringTable.GetString2(96454), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OKCancel, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
					return;
				}
				// The filter runs again here, effects on shapes outside the selection are dropped,
				// and text-by-level effects are collapsed.
				this.GroupEffectsByParagraph(shapes, effects, true);
				// The cache can be empty even when effects were found, if none of them belong to
				// the selected shapes.
				if (AnimationCopier.EffectCache.GetInstance().EffectCount() <= 0)
				{
					MessageDisplay.Show2(StringTable.GetString2(96564), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.AbortRetryIgnore, false, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
					return;
				}
				MessageDisplay.Show2(StringTable.GetString2(96582), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.YesNoCancel, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GroupEffectsByParagraph(List<Shape> shapes, List<Effect> effects, bool applyFilter = true)
		{
			// Calling AddEffect with an effect that is already cached throws, and the empty catch
			// then ends grouping, keeping whatever was added so far.
			try
			{
				// Each call replaces the previous copy, because the cache is cleared before any
				// effect is added.
				AnimationCopier.EffectCache cache = AnimationCopier.EffectCache.GetInstance();
				cache.Reset();
				// pending holds the latest effect in a run of paragraph-level effects, and
				// paragraphs holds the paragraph numbers seen in that run.
				Effect pending = null;
				List<int> paragraphs = new List<int>();
				foreach (Effect effect in effects)
				{
					if (applyFilter && this.copyType == CopyType.FilterByEffectType && !AnimationHelper.MatchesEffectMask(this.copyEffectType, effect))
					{
						continue;
					}
					int shapeIndex = this.IndexOfShape(shapes, effect.Shape);
					if (shapeIndex < 0)
					{
						continue;
					}
					// A level outside the range from msoAnimateTextByAllLevels to
					// msoAnimateTextByFifthLevel is cached at once, after any open run has been
					// flushed.
					if (effect.EffectInformation.BuildByLevelEffect > MsoAnimateByLevel.msoAnimateTextByFifthLevel || effect.EffectInformation.BuildByLevelEffect < MsoAnimateByLevel.msoAnimateTextByAllLevels)
					{
						if (pending != null)
						{
							cache.AddEffect(pending, pending.EffectInformation.BuildByLevelEffect, this.IndexOfShape(shapes, pending.Shape));
							paragraphs.Clear();
							pending = null;
						}
						cache.AddEffect(effect, effect.EffectInformation.BuildByLevelEffect, shapeIndex);
					}
					else if (pending != null && paragraphs.Contains(effect.Paragraph))
					{
						// A repeated paragraph number starts a new run: the last effect of the
						// previous run is cached and this effect opens the next run. For example,
						// paragraphs 1, 2, 3, 1, 2 cache the effect for paragraph 3 here and the
						// one for paragraph 2 after the loop.
						cache.AddEffect(pending, pending.EffectInformation.BuildByLevelEffect, this.IndexOfShape(shapes, pending.Shape));
						paragraphs.Clear();
						paragraphs.Add(effect.Paragraph);
						pending = effect;
					}
					else
					{
						// A new paragraph extends the run, and the earlier pending effect is
						// replaced without being cached on its own.
						paragraphs.Add(effect.Paragraph);
						pending = effect;
					}
				}
				// Flushes the last open run so its final effect is not lost.
				if (pending != null)
				{
					cache.AddEffect(pending, pending.EffectInformation.BuildByLevelEffect, this.IndexOfShape(shapes, pending.Shape));
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PasteAnimation()
		{
			// Pasting reads the cache filled by the last CopyAnimation, and nothing is pasted
			// while the cache is empty.
			AnimationCopier.EffectCache cache = AnimationCopier.EffectCache.GetInstance();
			if (cache.EffectCount() == 0)
			{
				MessageDisplay.Show2(StringTable.GetString2(96600), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Default, "", false);
				return;
			}
			UsageTracker.GetInstance().Record(StringTable.GetString2(60540), StringTable.GetString2(63860), StringTable.GetString2(72424), StringTable.GetString2(96636));
			_Application application = AnimationStore.CurrentAnimation.Application;
			if (application.ActiveWindow.Selection.SlideRange.Count > 0 && PowerPointHelpers.GetSelectedShapeRange().Count > 0)
			{
				// With AtBeginning the index starts at 0 and is raised before each insert, so
				// copies land at positions 1, 2, 3 and so on in cache order; -1 appends instead.
				int insertIndex = (this.pasteInsertType == PasteInsert.AtBeginning) ? 0 : -1;
				ShapeRange targets = PowerPointHelpers.GetSelectedShapeRange();
				ShapeArranger.TagShapeRangeNames(targets);
				int shapeCount = cache.ShapeCount();
				List<Effect> originalEffects = new List<Effect>();
				if (this.overwriteOriginal)
				{
					// Cached source shapes are matched against the targets so that pasting back
					// onto a source shape can be handled separately.
					List<Shape> sourceShapes = cache.shapesByIndex.Select(pair => pair.Value).ToList();
					List<Shape> otherTargets = targets.Cast<Shape>().ToList();
					List<Shape> sourceTargets = new List<Shape>();
					foreach (Shape source in sourceShapes)
					{
						foreach (Shape target in otherTargets)
						{
							// The comparison is on the underlying shapes. Each match is
							// removed so it is neither cleared early nor counted twice.
							if (ShapeArranger.GetInstance().IsSameShape(source, target, false))
							{
								sourceTargets.Add(target);
								otherTargets.Remove(target);
								break;
							}
						}
					}
					// Targets that are not copy sources have all their effects deleted now,
					// through DeleteShapeEffects with -1.
					if (otherTargets.Count > 0)
					{
						foreach (Shape target in otherTargets)
						{
							this.DeleteShapeEffects(target, -1);
						}
					}
					// Effects on targets that are also sources are only recorded here. Deleting
					// them now would remove cached effects still needed as paste sources, so they
					// are deleted after pasting.
					if (sourceTargets.Count > 0)
					{
						foreach (Shape target in sourceTargets)
						{
							List<Effect> targetEffects = PowerPointHelpers.GetAllEffects(target);
							if (targetEffects.Count > 0)
							{
								originalEffects.AddRange(targetEffects.ToArray());
							}
						}
					}
				}
				switch (this.pasteOrderType)
				{
				case PasteOrder.ByShape:
					for (int i = 1; i <= targets.Count; i++)
					{
						Shape target = targets[i];
						Slide slide = PowerPointHelpers.GetOwningSlide(target);
						List<Effect> sourceEffects = new List<Effect>();
						// With looping, target i takes cache key ((i - 1) mod ShapeCount) + 1, so
						// two cached shapes and five targets give keys 1, 2, 1, 2, 1. Without
						// looping, target i takes key i, and a key beyond the cache yields an
						// empty list, so that target gets nothing.
						int sourceIndex = this.loopPaste ? ((i - 1) % cache.ShapeCount() + 1) : i;
						cache.CollectEffects(sourceIndex, sourceEffects);
						foreach (Effect effect in sourceEffects)
						{
							if (this.pasteInsertType == PasteInsert.AtBeginning)
							{
								insertIndex++;
							}
							// Each on-click effect gets a new interactive sequence, and all other
							// effects go into the main sequence.
							if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
							{
								Sequence sequence = slide.TimeLine.InteractiveSequences.Add(-1);
								AnimationEffectManager.GetInstance().AddEffectCopy(sequence, effect, target, insertIndex, true);
							}
							else
							{
								AnimationEffectManager.GetInstance().AddEffectCopy(slide.TimeLine.MainSequence, effect, target, insertIndex, false);
							}
						}
					}
					break;
				case PasteOrder.ByEffect:
					int rounds = this.loopPaste ? (targets.Count + 1 / shapeCount) : 1;
					for (int round = 1; round <= rounds; round++)
					{
						foreach (Effect effect in cache.levelsByEffect.Keys)
						{
							int sourceIndex = cache.FindShapeKey(effect);
							// Round r shifts each cached key by (r - 1) × shapeCount. With 2
							// cached shapes and 5 targets, round 1 fills targets 1–2, round 2
							// fills targets 3–4 and round 3 fills target 5.
							int targetIndex = sourceIndex + (round - 1) * shapeCount;
							// FindShapeKey returns -1 for an effect whose shape is not cached, and
							// the bounds test keeps the index inside the 1-based targets range, so
							// surplus rounds add nothing.
							if (targetIndex != -1 && targetIndex <= targets.Count && targetIndex > 0)
							{
								Slide slide = PowerPointHelpers.GetOwningSlide(targets[targetIndex]);
								if (this.pasteInsertType == PasteInsert.AtBeginning)
								{
									insertIndex++;
								}
								if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
								{
									Sequence sequence = slide.TimeLine.InteractiveSequences.Add(-1);
									AnimationEffectManager.GetInstance().AddEffectCopy(sequence, effect, targets[targetIndex], insertIndex, true);
								}
								else
								{
									AnimationEffectManager.GetInstance().AddEffectCopy(slide.TimeLine.MainSequence, effect, targets[targetIndex], insertIndex, false);
								}
							}
						}
					}
					break;
				}
				// Deleting the recorded originals last leaves the matched targets with only the
				// pasted effects.
				if (originalEffects.Count > 0)
				{
					foreach (Effect effect in originalEffects)
					{
						effect.Delete();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowOptions()
		{
			// Records the action for usage tracking, then opens PasteEffectsForm as a modal
			// window.
			UsageTracker.GetInstance().Record(StringTable.GetString2(60540), StringTable.GetString2(96648), StringTable.GetString2(72424), StringTable.GetString2(96656));
			PasteEffectsForm form = new PasteEffectsForm();
			form.ShowModalWithHook(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int IndexOfShape(List<Shape> shapes, Shape shape)
		{
			int index = 0;
			foreach (Shape candidate in shapes)
			{
				index++;
				if (ShapeArranger.GetInstance().IsSameShape(shape, candidate, false))
				{
					return index;
				}
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteShapeEffects(Shape shape, int occurrence = -1)
		{
			// Effects are collected into a list before any are deleted, so deleting does not
			// change the live sequences while they are being enumerated.
			Slide slide = PowerPointHelpers.GetOwningSlide(shape);
			int count = 0;
			List<Effect> effects = new List<Effect>();
			foreach (Effect effect in slide.TimeLine.MainSequence)
			{
				effects.Add(effect);
			}
			foreach (Sequence sequence in slide.TimeLine.InteractiveSequences)
			{
				foreach (Effect effect in sequence)
				{
					effects.Add(effect);
				}
			}
			foreach (Effect effect in effects)
			{
				if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, shape, false))
				{
					// An occurrence of -1 deletes every effect on the shape, while n deletes only
					// the nth matching effect, counting the main sequence first and then the
					// interactive ones.
					if (occurrence == -1)
					{
						effect.Delete();
					}
					else if (++count == occurrence)
					{
						effect.Delete();
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AnimationCopier()
		{
			// Building the singleton here runs the registry load once, when the class is first
			// used.
			AnimationCopier.instance = new AnimationCopier();
		}

		/// <summary>
		/// Holds the copied effects. levelsByEffect maps each cached effect to its build level, and
		/// shapesByIndex maps a selection position to its source shape. It is a lazily created
		/// singleton shared by copy and paste.
		/// </summary>
		private class EffectCache
		{
			public Dictionary<int, Shape> shapesByIndex;

			public Dictionary<Effect, MsoAnimateByLevel> levelsByEffect;

			private static AnimationCopier.EffectCache instance;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public EffectCache()
			{
				this.shapesByIndex = new Dictionary<int, Shape>();
				this.levelsByEffect = new Dictionary<Effect, MsoAnimateByLevel>();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static AnimationCopier.EffectCache GetInstance()
			{
				if (AnimationCopier.EffectCache.instance == null)
				{
					AnimationCopier.EffectCache.instance = new AnimationCopier.EffectCache();
				}
				return AnimationCopier.EffectCache.instance;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Reset()
			{
				this.levelsByEffect.Clear();
				this.shapesByIndex.Clear();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ContainsShape(Dictionary<int, Shape> a, Shape b)
			{
				foreach (KeyValuePair<int, Shape> keyValuePair in a)
				{
					// A shape matches by reference, or by Id when the host app type is APP_WPS.
					if (keyValuePair.Value == b || (keyValuePair.Value.Id == b.Id && AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS))
					{
						return true;
					}
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddEffect(Effect a, MsoAnimateByLevel b, int c)
			{
				// Dictionary.Add throws ArgumentException for an effect that is already cached.
				this.levelsByEffect.Add(a, b);
				// A key keeps the first shape stored under it, and a shape already present under
				// another key is not stored again.
				if (!this.ContainsShape(this.shapesByIndex, a.Shape) && !this.shapesByIndex.ContainsKey(c))
				{
					this.shapesByIndex.Add(c, a.Shape);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int ShapeCount()
			{
				return this.shapesByIndex.Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int EffectCount()
			{
				return this.levelsByEffect.Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CollectEffects(int a, List<Effect> b)
			{
				// Clears b, then fills it with every cached effect whose shape matches the one
				// stored under key a; an unknown key leaves b empty.
				b.Clear();
				if (this.shapesByIndex.ContainsKey(a))
				{
					foreach (Effect effect in this.levelsByEffect.Keys)
					{
						if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, this.shapesByIndex[a], false) || (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && effect.Shape.Id == this.shapesByIndex[a].Id))
						{
							b.Add(effect);
						}
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public int FindShapeKey(Effect a)
			{
				// Returns the key of the first stored shape that matches the effect's shape, or -1
				// when no stored shape matches.
				if (this.ContainsShape(this.shapesByIndex, a.Shape))
				{
					foreach (KeyValuePair<int, Shape> keyValuePair in this.shapesByIndex)
					{
						if (ShapeArranger.GetInstance().IsSameShape(a.Shape, keyValuePair.Value, false) || (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && a.Shape.Id == keyValuePair.Value.Id))
						{
							return keyValuePair.Key;
						}
					}
				}
				return -1;
			}
		}
	}
}
