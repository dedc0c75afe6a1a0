/*
 * Builds a stacking animation on the first selected slide from a list of shapes. Each shape gets a
 * random or supplied scale rate, is parked off the slide's right edge, and gets a Fly effect
 * reshaped with width, height, position and optional fade or rotation behaviors. From the second
 * shape on, custom effects also rescale and re-place copies of the previous group's shapes, using
 * positions that ArrangeNodes computes, so earlier shapes shift as each new one arrives. Each
 * group holds the previous group's shapes plus the new one, and the ItemIndex runs inside a group
 * drive layout and an optional flip. A media file from the data folder can play alongside each
 * fly-in.
 */
namespace SlideAnimation2
{
	using System.Collections.Generic;
	using System.IO;
	using System;
	using System.Windows.Forms;
	using Microsoft.Office.Interop.PowerPoint;
	using PowerPointTools2;
	using SlideAnimation;
	using Microsoft.Office.Core;
	using System.Drawing;
	using App.Animation.Shared;
	using Resources3;
	using SyvoMex;
	using Layout;
	using ShapeArrangement;

	partial class ShapeAnimator {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public Boolean AnimateShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> lst,List<Single> scaleRates = null,Int32 maxGroupCount = Int32.MaxValue,Boolean forceFlip = false,System.Windows.Forms.Label progressLabel = null,Boolean afterPrevious = false,Single delay = 0.5F,Boolean playSound = true) {
			// The slide collection is 1-based COM, so index 1 is the first selected slide.
			Microsoft.Office.Interop.PowerPoint.Slide s = PowerPointHelpers.GetSelectedSlides()[1];
			SizeF ps = PowerPointHelpers.GetSlideSize();
			Random r = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
			Single maxHeight = 0.0F,left = -1.0F;
			List<AnimationGroup> animations = new List<AnimationGroup>();
			int cnt = 0;
			Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SizeF> sizeDict = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SizeF>();
			Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Single> rateDict = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, Single>();
			List<Single> sizeLst = new List<Single>();
			// First pass: fix a scale rate and a scaled size for every shape before any shape is
			// moved or animated. Dictionary.Add throws if the same Shape reference appears twice
			// in lst.
			foreach(Microsoft.Office.Interop.PowerPoint.Shape shp in lst) {
				var flt = r.Next(10);
				// Maps r.Next(10) to a rate kind: 7–9 gives 0 (shrink), 3–6 gives 1 (grow), 0–2
				// gives 2 (no scaling).
				flt = flt > 6 ? 0 : flt > 2 ? 1 : 2;
				// The kind becomes a rate in (-0.5, 0], [0, 0.5) or exactly 0, used as the factor
				// (1 + rate).
				var rrt = Convert.ToSingle(flt == 1 ? r.NextDouble() * 0.5 : flt == 0 ? -1.0 * r.NextDouble() * 0.5 : 0.0);
				// A supplied rate at the same index overrides the random one. Shapes beyond the
				// end of scaleRates keep the random rate.
				if(scaleRates != null && lst.IndexOf(shp) < scaleRates.Count) {
					rrt = scaleRates[lst.IndexOf(shp)];
				}
				SizeF ssz = new SizeF(shp.Width * (1.0F + rrt),shp.Height * (1.0F + rrt));
				// Caps the scaled width at 80% of the slide width by solving for the rate. For
				// example, with a slide 960 wide, a shape 800 wide and rate 0.2, the width 960
				// exceeds 768, so the rate becomes 768/800 − 1 = −0.04.
				if(ssz.Width > ps.Width * 0.8F) {
					rrt = ps.Width * 0.8F / shp.Width - 1.0F;
					ssz = new SizeF(shp.Width * (1.0F + rrt),shp.Height * (1.0F + rrt));
				}
				rateDict.Add(shp,rrt);
				sizeDict.Add(shp,ssz);
				sizeLst.Add(ssz.Width);
			}
			sizeLst.Sort();
			// Centers the widest scaled shape horizontally; narrower shapes share this left edge.
			// With a slide 960 wide and a widest shape of 600, left is 180. An empty lst makes
			// this index throw.
			left = (ps.Width - sizeLst[sizeLst.Count - 1]) / 2.0F;
			try {
				// Finds the lowest bottom edge among shapes carrying the tag that this method
				// writes, so new shapes are parked below shapes tagged by earlier runs. Any COM
				// failure here is ignored and leaves maxHeight at its value so far.
				foreach(Microsoft.Office.Interop.PowerPoint.Shape item in s.Shapes) {
					if(PowerPointHelpers.ShapeHasTag(item,StringTable.GetString2(59168)) && item.Top + item.Height > maxHeight) maxHeight = item.Top + item.Height;
				}
			} catch { }
			string ar = GetDataFolderPath();
			// One tick stamp is shared by all shapes of this run as their tag value.
			string stamp = DateTime.Now.Ticks.ToString();
			// Holds the sign of the last flip angle. It alternates between 90 and −90 each time a
			// flip happens.
			Single degree = 90.0F;
			foreach(Microsoft.Office.Interop.PowerPoint.Shape shape in lst) {
				AnimationGroup ia = new AnimationGroup();
				// Parks the shape just off the right edge of the slide and stacks it under the
				// previous one, since maxHeight grows by each shape's height.
				shape.Left = ps.Width;
				shape.Top = maxHeight;
				if(ShapeArranger.GetInstance().IsTransparentTextShape(shape)) shape.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignLeft;
				PowerPointHelpers.SetShapeTag(shape,StringTable.GetString2(59168),stamp);
				cnt++;
				if(progressLabel != null) {
					// The reported progress runs from 20 to 100. For example, the 2nd of 5 shapes
					// shows 2/5·80+20 = 52.
					progressLabel.Text = String.Format(StringTable.GetString2(59198),((Single)cnt / (Single)lst.Count * 80 + 20).ToString(StringTable.GetString2(59224)));
					// DoEvents lets the label repaint during the long COM loop.
					System.Windows.Forms.Application.DoEvents();
				}
				maxHeight += shape.Height;
				AnimatedShape iaa = new AnimatedShape();
				iaa.Shape = shape;
				iaa.NominalSize = new SizeF(shape.Width,shape.Height);
				SizeF sz = sizeDict[shape];
				Single rt = rateDict[shape];
				//动画方向
				Microsoft.Office.Interop.PowerPoint.Effect eo = s.TimeLine.MainSequence.AddEffect(shape,MsoAnimEffect.msoAnimEffectFly,MsoAnimateByLevel.msoAnimateLevelNone,MsoAnimTriggerType.msoAnimTriggerOnPageClick);
				if(afterPrevious) {
					eo.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
					eo.Timing.TriggerDelayTime = delay;
				}
				int k = r.Next(10);
				// Chooses one of six entrance variants: k 0–1 gives 1, 2 gives 2, 3 gives 3, 4–5
				// gives 4, 6–7 gives 5, 8–9 gives 6.
				int dr = k < 2 ? 1 : k < 3 ? 2 : k < 4 ? 3 : k < 6 ? 4 : k < 8 ? 5 : 6;
				//动画方式
				Microsoft.Office.Interop.PowerPoint.AnimationBehavior ts = eo.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				ts.Timing.Duration = 0.5F;
				ts.Timing.TriggerDelayTime = 0.0F;
				ts.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
				Microsoft.Office.Interop.PowerPoint.AnimationPoint ap = ts.PropertyEffect.Points.Add();
				ap.Time = 0.0F;
				ap.Value = 0;
				if(dr == 1) {
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.5F;
					ap.Value = StringTable.GetString2(59232) + (sz.Width / iaa.NominalSize.Width).ToString();
				} else if(dr == 2) {
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.2F;
					ap.Value = StringTable.GetString2(59260) + (sz.Width / iaa.NominalSize.Width).ToString();
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.4F;
					ap.Value = StringTable.GetString2(59282) + (sz.Width / iaa.NominalSize.Width).ToString();
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.6F;
					ap.Value = StringTable.GetString2(59232) + (sz.Width / iaa.NominalSize.Width).ToString();
				} else if(dr == 3) {
					ap.Value = StringTable.GetString2(59308);
				} else {
					ap.Value = StringTable.GetString2(56170);
				}
				ap = ts.PropertyEffect.Points.Add();
				ap.Time = 1.0F;
				// This end point is reached after every variant branch, so all six variants finish
				// at the scaled width.
				ap.Value = StringTable.GetString2(57774) + (sz.Width / iaa.NominalSize.Width).ToString();

				ts = eo.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
				ts.Timing.Duration = 0.5F;
				ts.Timing.TriggerDelayTime = 0.0F;
				// The height behavior mirrors the width one. For variants 4 and 5, the start point
				// instead uses a formula built from the height ratio, and the end value is
				// overwritten to 1.0 below.
				ts.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
				ap = ts.PropertyEffect.Points.Add();
				ap.Time = 0.0F;
				ap.Value = 0;
				if(dr == 1) {
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.5F;
					ap.Value = StringTable.GetString2(59328) + (sz.Height / iaa.NominalSize.Height).ToString();
				} else if(dr == 2) {
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.2F;
					ap.Value = StringTable.GetString2(59354) + (sz.Height / iaa.NominalSize.Height).ToString();
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.4F;
					ap.Value = StringTable.GetString2(59376) + (sz.Height / iaa.NominalSize.Height).ToString();
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.6F;
					ap.Value = StringTable.GetString2(59328) + (sz.Height / iaa.NominalSize.Height).ToString();
				} else if(dr == 3) {
					ap.Value = StringTable.GetString2(59402);
				} else if(dr == 4 || dr == 5) {
					ap.Value = 0;
					var s4 = StringTable.GetString2(59422) + (sz.Height / iaa.NominalSize.Height).ToString(StringTable.GetString2(59224)) + StringTable.GetString2(59442);
					ap.Formula = s4 + StringTable.GetString2(56450) + s4 + StringTable.GetString2(59448);
				} else if(dr == 6) {
					ap.Value = StringTable.GetString2(56258);
				}
				ap = ts.PropertyEffect.Points.Add();
				ap.Time = 1.0F;
				ap.Value = StringTable.GetString2(57792) + (sz.Height / iaa.NominalSize.Height).ToString();
				if(dr == 4 || dr == 5) ap.Value = 1.0F;

				// Behaviors is 1-based. Positions 2 and 3 are existing Fly effect behaviors,
				// because the width and height behaviors were appended after them; these two are
				// repurposed for X and Y using their existing points 1 and 2.
				ts = eo.Behaviors[2];
				ts.Timing.Duration = 0.5F;
				ts.Timing.TriggerDelayTime = 0.0F;
				ts.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
				ap = ts.PropertyEffect.Points[1];
				ap.Time = 0.0F;
				// X starts and ends at the same value, so the shape does not travel horizontally.
				// The value is the shape's center as a fraction of slide width: (180 + 600/2)/960
				// = 0.5 for the widest shape in the example above.
				if(left == -1.0F) { ap.Value = (Single)((ps.Width * 0.1F + sz.Width / 2.0F) / ps.Width); } else { ap.Value = (left + sz.Width / 2.0F) / ps.Width; }
				ap = ts.PropertyEffect.Points[2];
				ap.Time = 1.0F;
				if(left == -1.0F) { ap.Value = (Single)((ps.Width * 0.1F + sz.Width / 2.0F) / ps.Width); } else { ap.Value = (left + sz.Width / 2.0F) / ps.Width; }

				ts = eo.Behaviors[3];
				ts.Timing.Duration = 0.5F;
				ts.Timing.TriggerDelayTime = 0.0F;
				ts.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
				ap = ts.PropertyEffect.Points[1];
				ap.Time = 0.0F;
				// Y is a fraction of slide height. Variant 1 starts at 1.5, below the slide;
				// variants 2 and 3 start at mid-height; variants 4–6 use a formula, and the last
				// of these uses its own formula text.
				ap.Value = dr == 1 ? 1.5F : 0.5F;
				if(dr == 1) {
					ap.Value = 1.5F;
				} else if(dr == 2 || dr == 3) {
					ap.Value = 0.5F;
				} else {
					ap.Value = 0;
					string s3 = (sz.Height / iaa.NominalSize.Height).ToString(StringTable.GetString2(59224));
					ap.Formula = dr == 6 ? (StringTable.GetString2(59618) + s3 + StringTable.GetString2(59646)) : (StringTable.GetString2(59512) + s3 + StringTable.GetString2(59540));
				}
				ap = ts.PropertyEffect.Points[2];
				ap.Time = 1.0F;
				ap.Value = 0.5F;
				// Variants 4–6 end at the slide's bottom edge (1) instead of mid-height (0.5).
				if(dr > 3) {
					ap.Value = 1;
				}

				// Only variant 5 adds a fade filter on top of the other behaviors.
				if(dr == 5) {
					ts = eo.Behaviors.Add(MsoAnimType.msoAnimTypeFilter);
					ts.FilterEffect.Type = MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade;
					ts.Timing.Duration = 0.5F;
					ts.Timing.TriggerDelayTime = 0.0F;
				}

				// Falls back to a left edge at 10% of the slide width if left still holds −1.
				if(GeometryHelper.FloatApproxEqual(left,-1.0F,1e-05F)) left = ps.Width * 0.1F;
				iaa.ActualSize = sz;
				iaa.EndX = ps.Width / 2.0F;
				iaa.EndY = ps.Height / 2.0F;
				Single degreex = -1.0F;
				// Only from the second shape on: rebuild the previous group so its shapes can be
				// moved to make room for this one.
				if(animations.Count > 0) {
					List<List<AnimatedShape>> ats = new List<List<AnimatedShape>>();
					AnimationGroup aw = animations[animations.Count - 1];
					int u = 0, uv = 0;
					List<AnimatedShape> sx = new List<AnimatedShape>();
					List<KeyValuePair<int,int>> svd = new List<KeyValuePair<int,int>>();
					// Copies every AnimatedShape so that changing ItemIndex, ActualSize or End
					// positions below leaves the previous group's records intact. Consecutive
					// equal ItemIndex values form one run in ats, and svd records (ItemIndex, run
					// length). For example, indices 0,0,1 give runs [a,b],[c] and svd (0,2),(1,1).
					// If the first index is not 0, an empty run with (0,0) comes first.
					foreach(AnimatedShape rrt1 in aw.Pairs) {
						AnimatedShape rt1 = new AnimatedShape();
						rt1.Shape = rrt1.Shape;
						rt1.ItemIndex = rrt1.ItemIndex;
						rt1.NominalSize = rrt1.NominalSize;
						rt1.EndX = rrt1.EndX;
						rt1.EndY = rrt1.EndY;
						rt1.StartX = rrt1.StartX;
						rt1.StartY = rrt1.StartY;
						rt1.ActualSize = rrt1.ActualSize;
						rt1.Duration = rrt1.Duration;
						if(rrt1.ItemIndex == u) {
							uv++;
							sx.Add(rt1);
						} else {
							ats.Add(sx);
							svd.Add(new KeyValuePair<int, int>(u,uv));
							uv = 1;
							sx = new List<AnimatedShape>();
							sx.Add(rt1);
						}
						u = rrt1.ItemIndex;
						ia.Pairs.Add(rt1);
					}
					ats.Add(sx);
					svd.Add(new KeyValuePair<int, int>(u,uv));
					
					Dictionary<AnimatedShape,NodePlacement> spa = new Dictionary<AnimatedShape, NodePlacement>();
					//是否翻转动画
					Boolean sp8 = svd.Count < maxGroupCount && (forceFlip || (ia.Pairs.Count > 2 && svd[0].Value > 1 && svd[0].Key == 0 && r.Next(10) > 5) || (ats.Count > 0 && ats[0].Count > 5));
					if(sp8 == true) {
						foreach(List<AnimatedShape> rts2 in ats) {
							foreach(AnimatedShape gs2 in rts2) {
								// A flip shifts every copied shape one ItemIndex up, and degreex
								// takes the opposite sign of the previous flip, so successive
								// flips give −90, 90, −90 and so on.
								gs2.ItemIndex++;
							}
						}
						degreex = -degree;
						degree = degreex;
					}
					for(int i = 0 ; i < ats.Count ; i++) {
						// Lays out each run against an anchor: the new shape for the first run,
						// and the last shape of the previous run otherwise. Results go into spa,
						// which the loop below reads for every copied shape.
						ArrangeNodes(spa,ats[i],i == 0 ? iaa : ats[i - 1][ats[i - 1].Count - 1],sp8,degreex,left,ps,rt);						
					}

					foreach(AnimatedShape item in ia.Pairs) {
						Microsoft.Office.Interop.PowerPoint.Effect re = s.TimeLine.MainSequence.AddEffect(item.Shape,MsoAnimEffect.msoAnimEffectCustom,MsoAnimateByLevel.msoAnimateLevelNone,MsoAnimTriggerType.msoAnimTriggerOnPageClick);
						// Existing shapes are rescaled by the new shape's rate rt, from their
						// current size to ActualSize·(1+rt) relative to their nominal size. When
						// rt is 0, no size behaviors are added.
						if(!GeometryHelper.FloatApproxEqual(rt,0.0F,1e-05F)) {
							//放大缩小
							Microsoft.Office.Interop.PowerPoint.AnimationBehavior gss = re.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							gss.Timing.Duration = 0.5F;
							gss.Timing.TriggerDelayTime = 0.0F;
							gss.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
							ap = gss.PropertyEffect.Points.Add();
							ap.Time = 0.0F;
							ap.Value = StringTable.GetString2(57152);
							ap = gss.PropertyEffect.Points.Add();
							ap.Time = 1.0F;
							ap.Value = StringTable.GetString2(57774) + (item.ActualSize.Width * (1.0F + rt) / item.NominalSize.Width).ToString();

							gss = re.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							gss.Timing.Duration = 0.5F;
							gss.Timing.TriggerDelayTime = 0.0F;
							gss.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
							ap = gss.PropertyEffect.Points.Add();
							ap.Time = 0.0F;
							ap.Value = StringTable.GetString2(57184);
							ap = gss.PropertyEffect.Points.Add();
							ap.Time = 1.0F;
							ap.Value = StringTable.GetString2(57792) + (item.ActualSize.Height * (1.0F + rt) / item.NominalSize.Height).ToString();
						}
						//移动
						Microsoft.Office.Interop.PowerPoint.AnimationBehavior gs = re.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
						gs.Timing.Duration = 0.5F;
						gs.Timing.TriggerDelayTime = 0.0F;
						gs.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
						ap = gs.PropertyEffect.Points.Add();
						ap.Time = 0.0F;
						ap.Value = StringTable.GetString2(56346);
						ap = gs.PropertyEffect.Points.Add();
						ap.Time = 1.0F;
						ap.Value = spa[item].Position.X;
						gs = re.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
						gs.Timing.Duration = 0.5F;
						gs.Timing.TriggerDelayTime = 0.0F;
						gs.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
						ap = gs.PropertyEffect.Points.Add();
						ap.Time = 0.0F;
						ap.Value = StringTable.GetString2(56404);
						ap = gs.PropertyEffect.Points.Add();
						ap.Time = 1.0F;
						ap.Value = spa[item].Position.Y;
						// A Depth of −1 from ArrangeNodes means no rotation behavior is added.
						if(spa[item].Depth != -1.0F) {
							//旋转动画
							gs = re.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
							gs.Timing.Duration = 0.5F;
							gs.Timing.TriggerDelayTime = 0.0F;
							gs.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
							ap = gs.PropertyEffect.Points.Add();
							ap.Time = 0.0F;
							ap.Value = StringTable.GetString2(58448);
							ap = gs.PropertyEffect.Points.Add();
							ap.Time = 1.0F;
							ap.Value = spa[item].Depth;
						}
						// Stores the scaled size and the new position so that the next shape's
						// pass starts from where this shape ends.
						item.ActualSize = new SizeF(item.ActualSize.Width * (1.0F + rt),item.ActualSize.Height * (1.0F + rt));
						item.EndX = spa[item].Position.X;
						item.EndY = spa[item].Position.Y;
						// Makes the move run with the preceding effect and removes the custom
						// effect's first behavior. A failure here is ignored, and the effect keeps
						// its click trigger.
						try {
							re.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
							re.Timing.TriggerDelayTime = afterPrevious ? delay : 0.0F;
							re.Behaviors[1].Delete();
						} catch { }
						re.Timing.Duration = 0.5F;
						// On a flip, Duration toggles between 0 and the flip angle, marking which
						// copies are currently turned.
						if(sp8) item.Duration = item.Duration == 0.0F ? degreex : 0.0F;
					}
				}
				// When a flip happened, the new shape also turns from the flip angle to its final
				// value during the fly-in.
				if(degreex != -1.0F) {
					ts = eo.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
					ts.Timing.Duration = 0.5F;
					ts.Timing.TriggerDelayTime = 0.0F;
					ts.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 0.0F;
					ap.Value = degreex;
					ap = ts.PropertyEffect.Points.Add();
					ap.Time = 1.0F;
					ap.Value = StringTable.GetString2(57966);
				}
				try {
					// Sound is added only when the data-folder file exists and playSound is set.
					// Any failure in this block is ignored, and the shape still keeps its
					// animation.
					if(File.Exists(ar)) {
						if(eo != null) {
							if(playSound) {
								Microsoft.Office.Interop.PowerPoint.Shape os = null;
								// For app type 0 with a version above 2, the file is embedded via
								// AddMediaObject2 (not linked, saved with the document). Otherwise
								// it is copied into a common data folder and inserted with
								// AddMediaObject.
								if(AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion > 2 ) {
									os = s.Shapes.AddMediaObject2(ar,Microsoft.Office.Core.MsoTriState.msoFalse,Microsoft.Office.Core.MsoTriState.msoTrue,-100.0F,-100.0F,10.0F,10.0F);
								}
								if(os == null) {
									var lpth = PowerPointHelpers.GetInstance().GetCommonDataPath() + StringTable.GetString2(59712);
									PathHelper.DirectoryCreate(lpth);
									lpth = SlideAnimator.CombinePath(lpth,Path.GetFileName(ar));
									try { File.Copy(ar,lpth,true); } catch { }
									os = s.Shapes.AddMediaObject(lpth,-100.0F,-100.0F,10.0F,10.0F);
								}
								if(os != null) {
									// The media shape sits off-slide at (−100, −100), so only its
									// sound is noticed. It starts with the fly-in, delayed by half
									// of that effect's duration.
									os.Left = -100.0F;
									os.Top = -100.0F;
									Microsoft.Office.Interop.PowerPoint.Effect a = s.TimeLine.MainSequence.AddEffect(os,MsoAnimEffect.msoAnimEffectMediaPlay,MsoAnimateByLevel.msoAnimateLevelNone,MsoAnimTriggerType.msoAnimTriggerOnPageClick);
									a.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
									a.Timing.TriggerDelayTime = eo.Timing.Duration / 2.0F;
									a.Timing.TriggerDelayTime = eo.Timing.Duration / 2.0F;
								}
							}
						}
					}
				} catch { }
				// The new shape goes first in its group, ahead of the copied shapes, and the group
				// becomes the basis for the next shape.
				ia.Pairs.Insert(0,iaa);
				animations.Add(ia);
			}
			// Any non-empty lst that reaches the loop yields true.
			return animations.Count > 0;
		}
	}
}
