/*
 * Builds PowerPoint animation effects for selected shapes on their slide's main timeline.
 * Directional motion takes each elongated shape and two of its edge points, derives a point beyond
 * the shape from them, and moves the shape along a path measured in fractions of the slide size.
 * The first shape waits for a click and the rest move with it. The emphasis entry points pass a
 * shape list, one shape at a time, to a dispatch on the direction value, which picks a colour,
 * colour-plus-scale or size-show effect. Size-show zooms the original shape, then adds three
 * centred copies that grow and fade in staggered bursts, and tags all four shapes with a shared
 * code and any colour index the slide registers for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace PowerPointAnimation2
{
    partial class SlideAnimator
    {
		/// <summary>
		/// Shape 出场动画
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SyvoMex.HRESULT ApplyDirectionalMotion(SlideAnimation.SlideAnimator.AnimationDirection direct, ShapeRange shapes)
		{
			// Each entry pairs a shape (Key) with a Value that GetEdgePoints needs. When no entry
			// is found, a warning is shown, no effect is added and the caller gets S_FAILED.
			var ls = SlideAnimation2.ShapeAnimator.GetInstance().FindElongatedShapes(shapes);
			if (ls.Count <= 0)
			{
				Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(57122), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, "", false);
				return SyvoMex.HRESULT.S_FAILED;
			}
			// Any direction other than Direction_In is treated as an exit.
			bool in_out = direct == SlideAnimation.SlideAnimator.AnimationDirection.Direction_In;
			Slide slide = shapes.Parent as Slide;
			foreach (var p_shp in ls)
			{
				float slideWidth = 0;
				var posTask = SlideAnimation2.ShapeAnimator.GetInstance().GetEdgePoints(p_shp.Key, p_shp.Value, out slideWidth);
				var siz = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                var pos = Layout.GeometryHelper.GetShapeCenter(p_shp.Key);
                // Entering extends from Value through Key, and exiting from Key through Value.
                // Swapping the two edge points reverses the side on which the derived point lies
                // relative to the shape.
                var pos1 = Layout.GeometryHelper.GetExtendedPoint(in_out ? posTask.Value : posTask.Key, in_out ? posTask.Key : posTask.Value, siz.Width);

                //出场
                var Effect = slide.TimeLine.MainSequence.AddEffect(p_shp.Key, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                // The one-second total matches the duration of the motion behaviour added below.
                Effect.Timing.Duration = 1;

                // The custom effect already holds a first behaviour. Cutting it to 0.001 s with no
                // delay keeps it from adding visible time before the motion.
                Effect.Behaviors[1].Timing.Duration = 0.001f;
                Effect.Behaviors[1].Timing.TriggerDelayTime = 0;

                var Behavior = Effect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                if (in_out)
                {
                    // PowerPoint motion paths use coordinates as fractions of the slide, so the
                    // offsets are divided by slide width and height. For example, a point 480 pt
                    // to the right on a 960 pt wide slide gives 0.5. Entry and exit paths use
                    // different format strings.
                    Behavior.MotionEffect.Path = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56094), (pos1.X - pos.X) / siz.Width, (pos1.Y - pos.Y) / siz.Height);
                }
                else
                {
                    Behavior.MotionEffect.Path = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(56132), (pos1.X - pos.X) / siz.Width, (pos1.Y - pos.Y) / siz.Height);
                }
                Behavior.Timing.Duration = 1;

                if (!in_out)
                {
                    //消失
                    Behavior = Effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
                    // The shape is hidden at 0.999 s, just as the one-second motion finishes, so
                    // an exiting shape ends invisible at the end of its path.
                    Behavior.Timing.TriggerDelayTime = 0.999f;
                    Behavior.Timing.Duration = 0.001f;
                    Behavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                    Behavior.SetEffect.To = 0;
                }

                // Only the first listed shape waits for a click. Every later one is set to run
                // with the previous effect, so all shapes move at once.
                if (ls.ElementAt(0).Key != p_shp.Key)  //同时展示
				{
                    Effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
            }

			return SyvoMex.HRESULT.S_OK;
		}

		/// <summary>
		/// Shape 强调动画
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SyvoMex.HRESULT AnimateShapeRange(SlideAnimation.SlideAnimator.AnimationDirection direct, ShapeRange shapes, int num_id = 9999)
		{
			Slide slide = shapes.Parent as Slide;
			// ListShapes turns the range into the List<Shape> that AnimateShapes walks.
			return AnimateShapes(direct, slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapes), num_id);
		}

		/// <summary>
		/// Shape 强调动画
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SyvoMex.HRESULT AnimateShapes(SlideAnimation.SlideAnimator.AnimationDirection direct, Slide slide, List<Shape> ls, int num_id = 9999)
		{
			// Each shape gets its own effect. AnimateShape returns nothing, so this method reports
			// S_OK for any list, including an empty one.
			foreach (var shape in ls)
			{
				//强调动画
				AnimateShape(direct, slide, shape, num_id);
			}

			return SyvoMex.HRESULT.S_OK;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AnimateShape(SlideAnimation.SlideAnimator.AnimationDirection direct, Slide slide, Shape shape, int num_id = 9999)
		{
			// Directions other than these three add no effect.
			if (direct == SlideAnimation.SlideAnimator.AnimationDirection.ColorShow)
			{
				//色彩变化
				AddColorSwapAnimation(slide, shape, num_id);
			}
			else if (direct == SlideAnimation.SlideAnimator.AnimationDirection.ScaleColorShow)
			{
				//色彩+大小变化
				ApplyColorCycleAnimation(slide, shape, num_id);
			}
			else if (direct == SlideAnimation.SlideAnimator.AnimationDirection.SizeShow)
			{
				//效果扩展
				AddSizeShowAnimation(slide, shape);
			}
		}

		// 效果扩展
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddSizeShowAnimation(Slide slide, Shape shape)
		{
			// The original shape gets a zoom on click, and the copies' bursts follow it.
			var Effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
			Effect.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionOutBottom;

			var Effect_Shape = new List<Shape>();
			Effect_Shape.Add(shape);
			// The condition increments i before the body runs, so the body runs with i = 1, 2 and
			// 3 and makes three copies.
			for (var i = 0; i++ < 3;)
			{
				var shape1 = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, false, true, true);
				shape1.Width = shape.Width;
				shape1.Rotation = shape.Rotation;
				shape1.Height = shape.Height;
				// Each copy matches the original's size, rotation and centre, so its growth starts
				// from the original's outline.
				ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shape1, shape);//放到合适位置

				Effect = slide.TimeLine.MainSequence.AddEffect(shape1, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);

				//效果 - 放大 1.5
				var Behavior = Effect.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
				Behavior.ScaleEffect.FromX = 100;
				Behavior.ScaleEffect.FromY = 100;
				Behavior.ScaleEffect.ToX = 150;
				Behavior.ScaleEffect.ToY = 150;
				Behavior.Timing.Duration = 0.75f;
				//效果 - 淡出
				Behavior = Effect.Behaviors.Add(MsoAnimType.msoAnimTypeFilter);
				Behavior.FilterEffect.Type = MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade;
				// With Reveal set to false, the fade hides the copy instead of revealing it.
				Behavior.FilterEffect.Reveal = MsoTriState.msoFalse;
				Behavior.Timing.Duration = 0.75f;
				Behavior = Effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
				Behavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
				Behavior.SetEffect.To = 0;
				Behavior.Timing.Duration = 0.001f;
				// This hides the copy at 0.749 s, as the 0.75 s scale and fade end.
				Behavior.Timing.TriggerDelayTime = 0.749f;

				// The first copy starts after the original's zoom. The second and third run with
				// it, delayed by 0.1 s (i = 2) and 0.2 s (i = 3), which staggers the bursts.
				Effect.Timing.TriggerType = i == 1 ? MsoAnimTriggerType.msoAnimTriggerAfterPrevious : MsoAnimTriggerType.msoAnimTriggerWithPrevious;
				if (i > 1)
				{
					Effect.Timing.TriggerDelayTime = (float)(0.1 * (i - 1));
				}

				// The list ends with the original at index 0 followed by the three copies.
				Effect_Shape.Add(shape1);
			}

			// Any exception while tagging is swallowed, and the effects added above stay in place.
			try
			{
				PowerPointTools2.PowerPointHelpers.SetShapeTag(Effect_Shape[0], Resources3.StringTable.GetString2(70942), Resources3.StringTable.GetString2(57888));
				var shapes = PowerPointTools2.PowerPointHelpers.ToShapeRange(Effect_Shape);

				// The same tick-count string is written to all four shapes under one key, which
				// links them as a group.
				var scode = DateTime.Now.Ticks.ToString();
				foreach (Shape one in shapes)
				{
					PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(70964), Resources3.StringTable.GetString2(57888));
					PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(57988), Resources3.StringTable.GetString2(58020));
					PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(58044), Resources3.StringTable.GetString2(70476));
					PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(58118), Resources3.StringTable.GetString2(70996));
					PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(70518), scode);

					if (one.Fill.Type == MsoFillType.msoFillSolid && one.Fill.Visible == MsoTriState.msoTrue)
					{
						// A result other than -1 is stored with the Color_Theme kind as the fill
						// colour's index.
						var theme = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(one.Fill.ForeColor), "");
						if (theme != -1)
						{
							PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
							PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(69714), theme.ToString());

						}
					}

					// The line colour is handled the same way, independently of the fill.
					if (one.Line.Visible == MsoTriState.msoTrue)
					{
						var theme = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(one.Line.ForeColor), "");
						if (theme != -1)
						{
							PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
							PowerPointTools2.PowerPointHelpers.SetShapeTag(one, Resources3.StringTable.GetString2(69794), theme.ToString());
						}
					}
				}

				PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(70534), Resources3.StringTable.GetString2(70562));
				// This overwrites the value the loop gave the original under the same key, which
				// sets it apart from its copies.
				PowerPointTools2.PowerPointHelpers.SetShapeTag(Effect_Shape[0], Resources3.StringTable.GetString2(70964), Resources3.StringTable.GetString2(71008));

				// TagShapes runs last, after every per-shape and slide tag has been written.
				SlideAnimation.SlideAnimator.GetInstance().TagShapes(shapes, "");
			}
			catch { }

		}
	}
}
