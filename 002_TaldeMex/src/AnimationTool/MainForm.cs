/*
 * Adds color, rotation or size-change behaviors on top of the motion paths of the selected
 * PowerPoint shapes. CreateEffect_Click collects one MotionPathEditor per path and reads the
 * path's trigger delay and duration. It clears the easing, gets per-segment durations from
 * MeasureLength or FlattenLengths, and passes them, based on the selected tab, to addColorChange,
 * addRotation or addWidthAndHeightTime. Each of these appends either one Set behavior per segment
 * (stepped) or one Property behavior with keyframe points (smooth). Keyframe times are the running
 * sum of earlier segments divided by the total, so segments {1,3} with total 4 give points at 0
 * and 0.25.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using App.Common;
using App.Animation.Shared;
using PowerPointTools2;
using ShapeArrangement;
using SlideAnimationAlignment;
using MotionPathEditing;
using Telemetry.Usage;
using Dialogs3;
using Resources3;
using Easing;
using Conversion;
using TabSlideCore;
using Controls2;

namespace AnimationTool
{
	internal partial class MainForm : TitleBarForm
	{
		/// <summary>
		/// Drives the animated switching between tab pages; it is built in the constructor once
		/// tabControl exists.
		/// </summary>
		TabSlideBase quickTabSlide;
		/// <summary>
		/// Created eagerly when the class is first used; the constructor is private, so every
		/// caller, including the static RunRotationAnimation, shares this one form.
		/// </summary>
		private static MainForm instance = new MainForm();
		public static MainForm GetInstance()
		{
			return instance;
		}
		
		private MainForm()
		{
			// InitializeComponent has to run first, because TabSlideBase and RefreshControlUI both
			// use controls that it creates.
			InitializeComponent();
			
			quickTabSlide = new TabSlideBase(tabControl);
			quickTabSlide.SetEffect(TabSlideEffectStyle.FLEW_INTO, 200, 60);
			quickTabSlide.SetAnimating(true);
			
			RefreshControlUI();
			
			// Keeps the tool window above the PowerPoint window while the user works in the slide.
			this.TopMost = true;
		}
		
		/// <summary>
		/// 自定义退出函数
		/// </summary>
		protected override void buttonExit_Click(object sender, EventArgs e)
		{
			// Hides the form and signals termination, then hands focus back to the PowerPoint
			// application that owns the current animation.
			HideWindow();
			RaiseTerminated();
			
			AnimationStore.CurrentAnimation.Application.Activate();
		}
		
		/// <summary>
		/// 刷新界面
		/// </summary>
		private void RefreshControlUI()
		{
			// Clearing first stops repeated calls from duplicating entries. The item order
			// matters: SelectedIndex + 1 becomes the dir value read by AdjustAngle, so index 0
			// maps to 1 (right spiral) and index 3 maps to 4 (counterclockwise).
			comboBoxRotateDir.Items.Clear();
			comboBoxRotateDir.Items.Add("右螺旋");
			comboBoxRotateDir.Items.Add("左螺旋");
			comboBoxRotateDir.Items.Add("顺时针");
			comboBoxRotateDir.Items.Add("逆时针");
			comboBoxRotateDir.SelectedIndex = 0;
			
			// Runs the tab handler directly so the enabled and visible states of dependent
			// controls match the defaults before the form is shown.
			tabControl_SelectedIndexChanged(null, EventArgs.Empty);
		}
		
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Re-syncs every dependent control on each tab switch. The rotate and zoom handlers
			// ignore their sender, so they can be called with null.
			checkBoxbColor.Enabled = radioButtonColorChange.Checked;
			radioButtonRotateMode_CheckedChanged(null, EventArgs.Empty);
			radioButtonZoomMode_CheckedChanged(null, EventArgs.Empty);
			
			// 变色方式至少要选一个
			if (!radioButtonColorSmooth.Checked && !radioButtonColorStep.Checked) {
				radioButtonColorSmooth.Checked = true;
			}
		}
		
		/// <summary>
		/// 根据加速减速换算实际经过时间
		/// </summary>
		private float AdjustColorEffect(float timePassed, Effect effect)
		{
			// Returns the input unchanged when the effect has no acceleration or deceleration.
			// Otherwise it converts it to a fraction of Duration, passes that through the
			// trapezoidal ease and scales it back; with Duration 2 and timePassed 1, the fraction
			// 0.5 is eased and then multiplied by 2.
			float timePassTrueCum = timePassed;
			if (effect.Timing.Accelerate > 0 || effect.Timing.Decelerate > 0)
			{
				// 获得此时动画完成百分比 
				float tom = timePassed / effect.Timing.Duration;
				// 按加速减速换算完成百分比
				tom = EasingCurves.EvaluateTrapezoidalEase(tom, effect.Timing.Accelerate, effect.Timing.Decelerate);

				// 获得最后时间
				timePassTrueCum = tom * effect.Timing.Duration;
			}
			return timePassTrueCum;
		}
		
		/// <summary>
		/// 取得第index段的颜色
		/// </summary>
		private System.Drawing.Color GetSegmentColor(int index, int count)
		{
			// Random color mode takes precedence. Without checkBoxbColor, a random color is drawn
			// from the range bar. Only with it checked is the color tied to the segment's
			// position, index out of count.
			return radioButtonRandomColor.Checked ? ColorMatcher.RandomColor()
				: !checkBoxbColor.Checked ? colorRangeBar.GetRandomColor()
				: colorRangeBar.GetColorAt(index, count);
		}
		
		/// <summary>
		/// 添加持续颜色变化
		/// </summary>
		/// <param name="bTolTime">目前为止的总时长，单位：秒</param>
		/// <param name="tolList">持续时间表的地址，单位：秒</param>
		/// <param name="effect">动画对象</param>
		private void addColorChange(double bTolTime, List<double> tolList, Effect effect)
		{
			// Stepped mode adds one Set behavior per segment, placed at its share of the effect's
			// Duration after the effect's own trigger delay. Suppose tolList is {1,3}, bTolTime is
			// 4, Duration is 2 and the delay is 0.5. Segment 0 then starts at 0.5 and lasts 0.5,
			// and segment 1 starts at 1.0 and lasts 1.5.
			if (radioButtonColorStep.Checked) {
				// 跳变：每段设置一次颜色
				
				// 获得这个动作真正的触发时间
				float triggerDelayTime = effect.Timing.TriggerDelayTime;
				
				// Running sum of the durations of the segments already placed, i.e. the start
				// offset of the current segment.
				double tMillisec = 0.0;
				for (int i = 0; i < tolList.Count; i++) {
					double d = tolList[i];
					
					AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
					behavior.SetEffect.Property = MsoAnimProperty.msoAnimColor;
					behavior.Timing.TriggerDelayTime = triggerDelayTime + (float)(tMillisec / bTolTime) * effect.Timing.Duration;
					behavior.Timing.Duration = (float)(d / bTolTime) * effect.Timing.Duration;
					behavior.SetEffect.To = ColorMatcher.ToBgrHex(GetSegmentColor(i, tolList.Count));
					
					tMillisec += d;
				}
				return;
			}
			
			// 渐变
			AnimationBehavior colorBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
			colorBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimColor;
			
			// With a single segment there are no inner boundaries, so two colors picked as if
			// there were two segments fade across the whole effect.
			if (tolList.Count == 1) {
				// 起始点
				AnimationPoint p0 = colorBehavior.PropertyEffect.Points.Add();
				p0.Time = 0;
				p0.Value = ColorMatcher.ToBgrHex(GetSegmentColor(0, 2));
				
				// 结束点
				AnimationPoint p1 = colorBehavior.PropertyEffect.Points.Add();
				p1.Time = 1;
				p1.Value = ColorMatcher.ToBgrHex(GetSegmentColor(1, 2));
				return;
			}
			
			// 增加颜色点
			double bTolTime2 = 0;
			// One point at the start of each segment, carrying that segment's color.
			for (int i = 0; i < tolList.Count; i++) {
				double d = tolList[i];
				AnimationPoint p = colorBehavior.PropertyEffect.Points.Add();
				p.Time = (float)(bTolTime2 / bTolTime);
				p.Value = ColorMatcher.ToBgrHex(GetSegmentColor(i, tolList.Count));
				
				bTolTime2 += d;
			}
			
			// 补充最后一个颜色点
			AnimationPoint pLast = colorBehavior.PropertyEffect.Points.Add();
			// The closing point at time 1 copies the point just before it; index Count - 2 is used
			// because pLast has already been added. The last segment therefore keeps its color
			// instead of fading further.
			pLast.Time = 1;
			pLast.Value = colorBehavior.PropertyEffect.Points[colorBehavior.PropertyEffect.Points.Count - 2].Value;
			colorBehavior.PropertyEffect.Points.Smooth = Microsoft.Office.Core.MsoTriState.msoTrue;
		}
		
		/// <summary>
		/// 调整角度
		/// </summary>
		/// <param name="dir">绕转形式，1~4</param>
		/// <param name="angle">原始角度</param>
		/// <returns>调整后的角度</returns>
		private float AdjustAngle(int dir, float angle)
		{
			// Maps a path angle to a rotation for the chosen style; any dir outside 1–4 returns
			// the angle unchanged. For dir 1, 45 becomes 135 and -120 becomes 330.
			if (dir == 1) {
				// 右螺旋
				// 如果角度在[-90,180]增加90度          （绕右边再右边）
				if (angle <= 180 && angle >= -90) {
					angle += 90;
				} else if (angle < -90) {
					// 如果角度在(-360,-90)增加450度     （绕右边再左边）
					angle += 450;
				}
			} else if (dir == 2 || dir == 3) {
				// 左螺旋 or 顺时针旋转
				
				if (dir == 2 && Math.Abs(angle) > 90) {
					// For the left spiral, angles beyond ±90 are turned by 180 towards zero: 120
					// becomes -60 and -100 becomes 80.
					if (angle > 0)
						angle -= 180;
					else
						angle += 180;
				}
				
				// Styles 2 and 3 fold negative results into [0, 360): -60 becomes 300, and -30
				// becomes 330.
				angle = angle < 0 ? 360 + angle : angle;
				
			} else if (dir == 4) {
				// 逆时针
				angle += 180;
			}
			
			return angle;
		}
		
		
		/// <summary>
		/// 添加绕转动画
		/// </summary>
		/// <param name="dir">绕转形式</param>
		/// <param name="bSmooth">是否渐变</param>
		/// <param name="bTolTime">目前为止的总时长，单位：秒</param>
		/// <param name="bTriggerDelayTime">触发时间，单位：秒</param>
		/// <param name="bDuration">动画持续时间，单位：秒</param>
		/// <param name="endAnglesList">最终角度表</param>
		/// <param name="tolList">持续时间表的地址，单位：秒</param>
		/// <param name="effect">动画对象</param>
		public void AddRotationAnimations(
			int dir, bool bSmooth, double bTolTime, float bTriggerDelayTime, float bDuration,
			List<double> endAnglesList, List<double> tolList,
			Effect effect)
		{
			// First pass: adjust each angle and compare it with the previous adjusted angle so
			// that adjacent targets do not differ by more than about 200 degrees.
			List<float> newEndAngleList = new List<float>();
			
			// 记录上一次的旋转角度
			float tempAngle = 0;
			for (int i = 0; i < tolList.Count; i++) {
				float endAngle = AdjustAngle(dir, (float)endAnglesList[i]);

				// 相邻角度相差过大时修正，使得旋转不过头
				if (i != 0 && Math.Abs(tempAngle - endAngle) > 200) {
					// A jump of over 200 degrees is moved a full turn toward the previous angle,
					// unless the previous angle is below -180. With previous 10 and new 350, the
					// new value becomes -10, a 20-degree step instead of 340.
					endAngle += endAngle < tempAngle ? 360 : tempAngle < -180 ? 0 : -360;
				}

				newEndAngleList.Add(endAngle);
				tempAngle = endAngle;
			}
			
			// 再次修正，使得旋转不过头
			for (int i = 0; i < newEndAngleList.Count; i++) {
				tempAngle = 0;
				for (int j = i; j < newEndAngleList.Count; j++) {
				
					float endAngle = newEndAngleList[j];
					if (j != i && Math.Abs(tempAngle - endAngle) > 200) {
						// 修正当前以及之后的角度
						for (int k = j; k < newEndAngleList.Count; k++) {
							newEndAngleList[k] += endAngle < tempAngle ? 360 : -360;
						}
						
						// i提前到j，加快运算速度
						i = j;
						break;
					}
					// Moving i along with j means that a scan finding no jump leaves i at the last
					// index, which ends the outer loop.
					i = j;
					tempAngle = endAngle;
				}
			}

			if (bSmooth) {
				// 渐变旋转
				AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
				
				// A single segment turns smoothly from 0 to its one target angle over the whole
				// effect.
				if (tolList.Count == 1) {
					// 起始点
					AnimationPoint p0 = behavior.PropertyEffect.Points.Add();
					p0.Time = 0;
					p0.Value = 0;

					// 结束点
					AnimationPoint p1 = behavior.PropertyEffect.Points.Add();
					p1.Time = 1;
					p1.Value = newEndAngleList[0];
					return;
				}
				
				double bTolTime2 = 0;
				// Each segment gets two points with the same angle, at its start and at its
				// midpoint. The shape holds the angle for the first half and turns toward the next
				// target in the second half. For segments {2,2} with total 4, the points sit at 0
				// and 0.25 with a0, and at 0.5 and 0.75 with a1.
				for (int i = 0; i < tolList.Count; i++) {
					double d = tolList[i];
					AnimationPoint p = behavior.PropertyEffect.Points.Add();
					p.Time = (float)(bTolTime2 / bTolTime);
					p.Value = newEndAngleList[i];
					
					// 中间过渡
					AnimationPoint p1 = behavior.PropertyEffect.Points.Add();
					p1.Time = (float)((bTolTime2 + d / 2) / bTolTime);
					p1.Value = newEndAngleList[i];
					
					bTolTime2 += d;
				}
				// 结束点
				AnimationPoint p2 = behavior.PropertyEffect.Points.Add();
				p2.Time = 1;
				// The closing point repeats the last segment's midpoint angle, so the final
				// half-segment holds still.
				p2.Value = behavior.PropertyEffect.Points[behavior.PropertyEffect.Points.Count - 2].Value;
				return;
			}
			
			// 跳变旋转
			double bTolTime3 = 0;
			// Stepped rotation times each Set behavior with the path's own delay and duration that
			// the caller passed in, not with the timing of the effect.
			for (int i = 0; i < tolList.Count; i++) {
				double d = tolList[i];
				float endAngle = newEndAngleList[i];
				
				AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
				behavior.SetEffect.Property = MsoAnimProperty.msoAnimRotation;
				behavior.Timing.TriggerDelayTime = bTriggerDelayTime + (float)(bTolTime3 / bTolTime) * bDuration;
				behavior.Timing.Duration = (float)(d / bTolTime) * bDuration;
				behavior.SetEffect.To = endAngle;
				
				bTolTime3 += d;
			}
		}
		
		/// <summary>
		/// 按界面设置添加旋转
		/// </summary>
		private void addRotation(double bTolTime, float bTriggerDelayTime, float bDuration, List<double> endAnglesList, List<double> tolList, Effect effect)
		{
			// Preset mode ignores the angle range and delegates to AddRotationAnimations, with the
			// combo position as the style.
			if (radioButtonPresetRotate.Checked) {
				AddRotationAnimations(comboBoxRotateDir.SelectedIndex + 1, radioButtonRotateSmooth.Checked, bTolTime, bTriggerDelayTime, bDuration, endAnglesList, tolList, effect);
				return;
			}
			
			// Used when the text does not parse. The sorted pair is written back to the text box
			// only, while minAngle and maxAngle keep the order in which they were typed.
			float minAngle = 0;
			float maxAngle = 360;
			string[] parts = textBoxAngle.Text.Split(',');
			if (parts.Length >= 2 && float.TryParse(parts[0], out minAngle) && float.TryParse(parts[1], out maxAngle) && minAngle != maxAngle) {
				textBoxAngle.Text = string.Format(StringTable.GetString2(61524), Math.Min(minAngle, maxAngle), Math.Max(minAngle, maxAngle));
			}
			
			// The seed is the hash code of a new RNGCryptoServiceProvider object, so each call
			// builds its own Random.
			Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
			
			// Smooth mode puts a point at each segment start. The value is either random within
			// the range, or the elapsed fraction times the span, negated unless clockwise is
			// checked. With fraction 0.25 and span 360, that is 90 or -90.
			if (radioButtonRotateSmooth.Checked) {
				// 渐变旋转
				AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
				double bTolTime2 = 0;
				foreach (double d in tolList) {
					AnimationPoint p = behavior.PropertyEffect.Points.Add();
					p.Time = (float)(bTolTime2 / bTolTime);
					if (radioButtonRandomAngle.Checked) {
						p.Value = (float)(random.NextDouble() * (maxAngle - minAngle) + minAngle);
					} else {
						p.Value = p.Time * (radioButtonClockwise.Checked ? maxAngle - minAngle : -1f * (maxAngle - minAngle));
					}
					bTolTime2 += d;
				}
				// 结束点
				AnimationPoint pLast = behavior.PropertyEffect.Points.Add();
				pLast.Time = 1;
				// The closing point is the full span, negative only when counterclockwise is
				// checked.
				pLast.Value = radioButtonClockwise.Checked ? maxAngle - minAngle : radioButtonCounterclockwise.Checked ? -1f * (maxAngle - minAngle) : maxAngle - minAngle;
				return;
			}
			
			// 跳变旋转
			double tMillisec = 0;
			// Each segment gets a Set behavior that starts at its share of bDuration after
			// bTriggerDelayTime and lasts its own share.
			for (int i = 0; i < tolList.Count; i++) {
				double d = tolList[i];
				AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
				behavior.SetEffect.Property = MsoAnimProperty.msoAnimRotation;
				behavior.Timing.TriggerDelayTime = bTriggerDelayTime + (float)(tMillisec / bTolTime) * bDuration;
				behavior.Timing.Duration = (float)(d / bTolTime) * bDuration;
				if (radioButtonRandomAngle.Checked) {
					behavior.SetEffect.To = (float)(random.NextDouble() * (maxAngle - minAngle) + minAngle);
				} else {
					// Each step sets the rotation to the progress reached by the end of this
					// segment. With a progress of 0.3 and a span of 360, that is 108.
					behavior.SetEffect.To = (float)((tMillisec + d) / bTolTime) * (radioButtonClockwise.Checked ? maxAngle - minAngle : -1f * (maxAngle - minAngle));
				}
				tMillisec += d;
			}
		}
		
		/// <summary>
		/// 添加宽度和高度变化
		/// </summary>
		private void addWidthAndHeightTime(double bTolTime, List<double> tolList, Effect effect)
		{
			// Random mode gives each checked dimension its own Property behavior. The text holds a
			// "min,max" pair in percent, divided by 100 before use, so "50,200" yields factors
			// between 0.5 and 2.
			if (radioButtonRandomZoom.Checked) {
				// 随机缩放
				Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
				double bTolTime2 = 0;
				if (checkBoxWidth.Checked) {
					float minWidth = 0.1f;
					float maxWidth = 10000f;
					if (textBoxWidth.Text != "") {
						string[] parts = textBoxWidth.Text.Split(',');
						if (parts.Length >= 2) {
							// A part that fails to parse falls back to that bound's default. Text
							// that is empty or has fewer than two parts keeps both defaults.
							if (!float.TryParse(parts[0], out minWidth)) { minWidth = 0.1f; }
							if (!float.TryParse(parts[1], out maxWidth)) { maxWidth = 10000f; }
						}
					}
					minWidth /= 100f;
					maxWidth /= 100f;
					AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
					behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
					foreach (double d in tolList) {
						AnimationPoint p = behavior.PropertyEffect.Points.Add();
						p.Time = (float)(bTolTime2 / bTolTime);
						// One random factor per segment start, passed through a format string from
						// the string table.
						p.Value = string.Format(StringTable.GetString2(56588), random.NextDouble() * (maxWidth - minWidth) + minWidth);
						bTolTime2 += d;
					}
					AnimationPoint pLast = behavior.PropertyEffect.Points.Add();
					pLast.Time = 1;
					pLast.Value = StringTable.GetString2(56170);
				}
				if (checkBoxHeight.Checked) {
					float minHeight = 0.1f;
					float maxHeight = 10000f;
					if (textBoxHeight.Text != "") {
						string[] parts = textBoxHeight.Text.Split(',');
						if (parts.Length >= 2) {
							if (!float.TryParse(parts[0], out minHeight)) { minHeight = 0.1f; }
							if (!float.TryParse(parts[1], out maxHeight)) { maxHeight = 10000f; }
						}
					}
					minHeight /= 100f;
					maxHeight /= 100f;
					AnimationBehavior behavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
					behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
					// Restarts the elapsed sum, because the width loop above has already advanced
					// it.
					bTolTime2 = 0;
					foreach (double d in tolList) {
						AnimationPoint p = behavior.PropertyEffect.Points.Add();
						p.Time = (float)(bTolTime2 / bTolTime);
						p.Value = string.Format(StringTable.GetString2(56612), random.NextDouble() * (maxHeight - minHeight) + minHeight);
						bTolTime2 += d;
					}
					AnimationPoint pLast = behavior.PropertyEffect.Points.Add();
					pLast.Time = 1;
					pLast.Value = StringTable.GetString2(56258);
				}
			} else {
				// 固定比例缩放
				float width = 40f;
				float height = 40f;
				float.TryParse(textBoxWidth.Text, out width);
				float.TryParse(textBoxHeight.Text, out height);
				width /= 100f;
				height /= 100f;
				double bTolTime2 = 0;
				// Both behaviors are added up front, but points are added only for the dimensions
				// whose check box is checked.
				AnimationBehavior widthBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				widthBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
				AnimationBehavior heightBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				heightBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
				foreach (double d in tolList) {
					if (checkBoxWidth.Checked) {
						// Each segment scales at its start and is restored at its midpoint, giving
						// one pulse per segment. For segments {2,2} with total 4, that is scaled
						// at 0, restored at 0.25, scaled at 0.5 and restored at 0.75, plus the
						// closing restore at 1.
						AnimationPoint p = widthBehavior.PropertyEffect.Points.Add();
						p.Time = (float)(bTolTime2 / bTolTime);
						p.Value = string.Format(StringTable.GetString2(389798), width);
						// 中间恢复
						p = widthBehavior.PropertyEffect.Points.Add();
						p.Time = (float)((bTolTime2 + d / 2) / bTolTime);
						p.Value = StringTable.GetString2(56170);
					}
					if (checkBoxHeight.Checked) {
						AnimationPoint p = heightBehavior.PropertyEffect.Points.Add();
						p.Time = (float)(bTolTime2 / bTolTime);
						p.Value = string.Format(StringTable.GetString2(389830), height);
						// 中间恢复
						p = heightBehavior.PropertyEffect.Points.Add();
						p.Time = (float)((bTolTime2 + d / 2) / bTolTime);
						p.Value = StringTable.GetString2(56258);
					}
					bTolTime2 += d;
				}
				if (checkBoxWidth.Checked) {
					AnimationPoint pLast = widthBehavior.PropertyEffect.Points.Add();
					pLast.Time = 1;
					pLast.Value = StringTable.GetString2(56170);
				}
				if (checkBoxHeight.Checked) {
					AnimationPoint pLast = heightBehavior.PropertyEffect.Points.Add();
					pLast.Time = 1;
					pLast.Value = StringTable.GetString2(56258);
				}
			}
		}
		
		private void CreateEffect_Click(object sender, EventArgs e)
		{
			// Does nothing unless slides and shapes are both selected.
			if (PowerPointHelpers.HasSelectedSlides(null) && PowerPointHelpers.HasSelectedShapes(null)) {
				ShapeRange shapeSelection = PowerPointHelpers.GetSelectedShapeRange();
				// Shape names are tagged before the shapes are collected, and the undo entry is
				// opened before any effect is changed, so that everything below falls under it.
				ShapeArranger.TagShapeRangeNames(shapeSelection);
				List<Microsoft.Office.Interop.PowerPoint.Shape> list = shapeSelection.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().ToList();
				PowerPointHelpers.StartUndoEntry();
				
				List<MotionPathEditor> objectAnimationCreate = new List<MotionPathEditor>();
				EffectAligner.GetInstance().CollectMotionBehaviors(list, ref objectAnimationCreate);
				foreach (MotionPathEditor info in objectAnimationCreate) {
					info.GetElements();
					
					// 路径动画
					AnimationBehavior a_OBehavior = info.GetBehavior();
					// Read before the easing is cleared; the stepped rotation uses these values to
					// place its Set behaviors.
					float triggerDelayTime = a_OBehavior.Timing.TriggerDelayTime;
					float duration = a_OBehavior.Timing.Duration;
					
					if (a_OBehavior != null) {
						var timing = a_OBehavior.Timing;
						// Zeroing acceleration and deceleration on the path and its effect keeps
						// the keyframe fractions, which assume constant speed, aligned with the
						// movement along the path.
						timing.Accelerate = 0;
						timing.Decelerate = 0;
					}
					
					List<double> a_AnimationTimeList = new List<double>();
					// Fills one duration per segment and returns their total; the color and zoom
					// modes use these.
					double bTolTime = info.MeasureLength(ref a_AnimationTimeList);
					Effect a_OExitEffect = info.GetEffect();
					if (a_OExitEffect != null) {
						a_OExitEffect.Timing.Accelerate = 0;
						a_OExitEffect.Timing.Decelerate = 0;
					}
					
					if (tabPageColor == tabControl.SelectedTab) {
						
						// 色彩变换
						addColorChange(bTolTime, a_AnimationTimeList, a_OExitEffect);
						
						UsageTracker.GetInstance().Record(StringTable.GetString2(72612), StringTable.GetString2(63684), StringTable.GetString2(63876), StringTable.GetString2(389862));

					} else if (tabPageRotate == tabControl.SelectedTab) {
						
						// 旋转
						List<double> newList = new List<double>();
						List<double> angList = new List<double>();
						// Rotation uses FlattenLengths instead, which fills a parallel list of
						// segment durations and a list of end angles, and returns their own total.
						double newBTolTime = info.FlattenLengths(ref newList, ref angList, 1);
						addRotation(newBTolTime, triggerDelayTime, duration, angList, newList, a_OExitEffect);
						
						UsageTracker.GetInstance().Record(StringTable.GetString2(72612), StringTable.GetString2(63684), StringTable.GetString2(63876), StringTable.GetString2(389880));

					} else if (tabPageZoom == tabControl.SelectedTab) {
						
						// 缩放
						addWidthAndHeightTime(bTolTime, a_AnimationTimeList, a_OExitEffect);
						
						UsageTracker.GetInstance().Record(StringTable.GetString2(72612), StringTable.GetString2(63684), StringTable.GetString2(63876), StringTable.GetString2(389898));

					}
					
					// Runs once for each collected path. It either executes a command in the
					// application or shows a message, depending on checkBoxMediaOut.
					if (checkBoxMediaOut.Checked) {
						Microsoft.Office.Interop.PowerPoint.Application app = AnimationStore.CurrentAnimation.Application;
						SyvoMex.PowerPointHelper.ExcutemCmd(app, StringTable.GetString2(113050));
					} else {
						MessageDisplay.Show2(StringTable.GetString2(389916), this, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.None, "", false);
					}
				}
			}
		}
		
		private void MainForm_Load(object sender, EventArgs e)
		{
			this.Refresh();
		}
		
		/// <summary>
		/// Normalizes the width or height text for the current mode. Random mode expects a
		/// "min,max" pair with defaults 0.1 and 1000 for parts that fail to parse, fixed mode
		/// expects one number with default 40, and empty text gets the default text from the string
		/// table.
		/// </summary>
		private void textBoxZoom_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown2 t = sender as NumericUpDown2;
			if (radioButtonRandomZoom.Checked) {
				if (t.Text != "") {
					string[] parts = t.Text.Split(',');
					if (parts.Length >= 2) {
						float v1 = 0.1f;
						float v2 = 1000f;
						if (!float.TryParse(parts[0], out v1)) { v1 = 0.1f; }
						if (!float.TryParse(parts[1], out v2)) { v2 = 1000f; }
						t.Text = string.Format(StringTable.GetString2(61524), v1, v2);
						return;
					}
				}
				t.Text = StringTable.GetString2(389930);
				return;
			}
			if (t.Text != "") {
				float v = 40f;
				if (!float.TryParse(t.Text, out v)) { v = 40f; }
				t.Text = string.Format(StringTable.GetString2(57112), v);
				return;
			}
			t.Text = StringTable.GetString2(65988);
		}
		
		private void radioButtonZoomMode_CheckedChanged(object sender, EventArgs e)
		{
			// Both boxes are normalized directly whenever the zoom mode changes, since their
			// expected format depends on it.
			textBoxZoom_ValueChanged(textBoxWidth, EventArgs.Empty);
			textBoxZoom_ValueChanged(textBoxHeight, EventArgs.Empty);
		}
		
		private void textBoxAngle_ValueChanged(object sender, EventArgs e)
		{
			// Two distinct numbers are rewritten in ascending order, so "90,-30" is formatted with
			// -30 then 90. Anything else, including equal values, is replaced with the default
			// text.
			if (textBoxAngle.Text != "") {
				string[] parts = textBoxAngle.Text.Split(',');
				if (parts.Length >= 2) {
					float v1 = 0;
					float v2 = 0;
					if (float.TryParse(parts[0], out v1) && float.TryParse(parts[1], out v2) && v1 != v2) {
						textBoxAngle.Text = string.Format(StringTable.GetString2(61524), Math.Min(v1, v2), Math.Max(v1, v2));
						return;
					}
				}
			}
			
			textBoxAngle.Text = StringTable.GetString2(389952);
		}
		
		private void radioButtonRotateMode_CheckedChanged(object sender, EventArgs e)
		{
			// Exactly one of the two panels is shown: the preset style panel or the custom angle
			// panel.
			panel1.Visible = !radioButtonPresetRotate.Checked;
			panelAuto.Visible = radioButtonPresetRotate.Checked;
		}
		
		private void radioButtonChangeDir_CheckedChanged(object sender, EventArgs e)
		{
			// The same rule is reapplied on every tab switch.
			checkBoxbColor.Enabled = radioButtonColorChange.Checked;
		}
		
		/// <summary>
		/// Applies the preset right-spiral smooth rotation (dir 1) to every motion path in the
		/// selection without reading the form's settings. Unlike CreateEffect_Click it does not
		/// check the selection first. It shows a message and returns S_FAILED when no path is
		/// found. The total returned by MeasureLength is not used; the rotation timing comes from
		/// FlattenLengths.
		/// </summary>
		public static HRESULT RunRotationAnimation()
		{
			ShapeRange shapeSelection = PowerPointHelpers.GetSelectedShapeRange();
			ShapeArranger.TagShapeRangeNames(shapeSelection);
			List<Microsoft.Office.Interop.PowerPoint.Shape> list = shapeSelection.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().ToList();
			PowerPointHelpers.StartUndoEntry();
			
			List<MotionPathEditor> objectAnimationCreate = new List<MotionPathEditor>();
			EffectAligner.GetInstance().CollectMotionBehaviors(list, ref objectAnimationCreate);
			if (objectAnimationCreate.Count == 0) {
				MessageDisplay.Show2(StringTable.GetString2(263184), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.None, "", false);
				return HRESULT.S_FAILED;
			}
			
			foreach (MotionPathEditor info in objectAnimationCreate) {
				info.GetElements();
				
				// 路径动画
				AnimationBehavior a_OBehavior = info.GetBehavior();
				float triggerDelayTime = a_OBehavior.Timing.TriggerDelayTime;
				float duration = a_OBehavior.Timing.Duration;
				
				if (a_OBehavior != null) {
					var timing = a_OBehavior.Timing;
					timing.Accelerate = 0;
					timing.Decelerate = 0;
				}
				
				List<double> a_AnimationTimeList = new List<double>();
				info.MeasureLength(ref a_AnimationTimeList);
				Effect a_OExitEffect = info.GetEffect();
				if (a_OExitEffect != null) {
					a_OExitEffect.Timing.Accelerate = 0;
					a_OExitEffect.Timing.Decelerate = 0;
				}
				
				List<double> newList = new List<double>();
				List<double> angList = new List<double>();
				double newBTolTime = info.FlattenLengths(ref newList, ref angList, 1);
				GetInstance().AddRotationAnimations(1, true, newBTolTime, triggerDelayTime, duration, angList, newList, a_OExitEffect);
			}
			return HRESULT.S_OK;
		}
	}
}
