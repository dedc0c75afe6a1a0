/*
 * Read-only queries over the PowerPoint interop object model: finding text-bearing shapes in the
 * current selection, testing selection and presentation state, collecting the animation effects
 * that target a shape or slide, and turning lists of shapes or slides into 1-based positions and
 * COM ranges. Shape identity is decided by ShapeArranger.GetInstance().IsSameShape, not by
 * reference equality. The owning slide, layout or master is found by type-testing Shape.Parent.
 * GetShapeIndices and GetSlideIndices compute positions that ToShapeRange, ToSlideShapeRange,
 * ToSlideRange and GetTopLevelShapeRange pass to Range. Many methods catch exceptions and return
 * null, false, -1 or an empty list, so a failure looks the same as finding nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using App.Animation.Shared;
using ShapeArrangement;
using static SyvoMex.TaldeMex;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;

namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
      
        /// <summary>
        /// Returns the first selected shape whose text frame holds text, or null. If shapes were
        /// picked inside a group, those leaf shapes are checked first. If none of them has text,
        /// the top-level selection is scanned. Any exception yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shape FindFirstTextShape()
        {
            try
            {
                if (!PowerPointHelpers.HasSelectedShapes(null))
                {
                    return null;
                }
                if (PowerPointHelpers.SelectionHasChildShapes())
                {
                    ShapeRange shapeRange = PowerPointHelpers.GetSelectedLeafShapeRange();
                    foreach (Shape shape in shapeRange)
                    {
                        // Both tests are needed. HasTextFrame excludes shapes with no text frame,
                        // and HasText separates empty frames from ones with content.
                        if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            return shape;
                        }
                    }
                }
                foreach (Shape shape2 in PowerPointHelpers.GetSelectedShapeRange())
                {
                    // Groups are searched one level deep through GroupItems. For a group, its own
                    // text frame is never tested, because that test sits in the else branch.
                    if (shape2.Type == MsoShapeType.msoGroup)
                    {
                        foreach (Shape shape3 in shape2.GroupItems)
                        {
                            if (shape3.HasTextFrame == MsoTriState.msoTrue && shape3.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                return shape3;
                            }
                        }
                    }
                    else if (shape2.HasTextFrame == MsoTriState.msoTrue && shape2.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        return shape2;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

     
        /// <summary>
        /// Reports whether the selection includes shapes picked inside a group. It is false when
        /// there is no selection or when the property read throws a SystemException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SelectionHasChildShapes()
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Selection selection = PowerPointHelpers.GetCurrentSelection();
                if (selection != null)
                {
                    return selection.HasChildShapeRange;
                }
            }
            catch (SystemException)
            {
            }
            return false;
        }

   

        /// <summary>
        /// True if any selected shape matches a under IsSameShape with its flag false. Any
        /// exception, such as reading a selection that has no shapes, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsShape(Shape a)
        {
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange;
            try
            {
                shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape shape in shapeRange)
                {
                    if (ShapeArranger.GetInstance().IsSameShape(shape, a, false))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

    
        /// <summary>
        /// Uses the selection passed in, or the current one when a is null. If reading SlideRange
        /// throws, the result is false rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasSelectedSlides(Microsoft.Office.Interop.PowerPoint.Selection a = null)
        {
            try
            {
                if (a == null)
                {
                    a = PowerPointHelpers.GetCurrentSelection();
                }
                if (a != null)
                {
                    int count = a.SlideRange.Count;
                    return count > 0;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True when slide a is among the selected slides. Operator precedence makes the test (same
        /// reference) OR (WPS AND equal SlideID). A different wrapper for the same slide therefore
        /// matches only when the application type is WPS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSlideSelected(Slide a)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection;
            Microsoft.Office.Interop.PowerPoint.SlideRange slideRange;
            int slideCount;
            try
            {
                selection = PowerPointHelpers.GetCurrentSelection();
                if (selection != null)
                {
                    slideRange = selection.SlideRange;
                    slideCount = slideRange.Count;
                    if (slideCount > 0)
                    {
                        foreach (Slide slideR in slideRange)
                        {
                            if ((object)a == (object)slideR || AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && a.SlideID == slideR.SlideID)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasActivePresentation()
        {
            Microsoft.Office.Interop.PowerPoint.Presentation activePresentation = PowerPointHelpers.GetActivePresentation();
            return activePresentation != null;
        }

       
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasPresentationSlides()
        {
            // The && short-circuits, so Slides is never read when there is no active presentation.
            return PowerPointHelpers.HasActivePresentation() && PowerPointHelpers.GetActivePresentation().Slides.Count > 0;
        }

        /// <summary>
        /// Only the existence of the window is reported, so the COM wrapper obtained here is
        /// released before returning true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasDocumentWindow()
        {
            DocumentWindow documentWindow = PowerPointHelpers.GetActiveDocumentWindow();
            if (documentWindow != null)
            {
                if (Marshal.IsComObject(documentWindow)) Marshal.ReleaseComObject(documentWindow);
                return true;
            }
            return false;
        }

       

        /// <summary>
        /// True as soon as any selected slide has an effect in its main sequence or in any of its
        /// interactive sequences. The finally block disposes the enumerator even on the early
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasAnimationsInSlides() {
			bool result;
			try {
				Selection source = PowerPointHelpers.GetCurrentSelection();
				bool slideSelected = PowerPointHelpers.HasSelectedSlides(null);
				if (slideSelected) {
				    SlideRange objs = PowerPointHelpers.GetSelectedSlides();
					IEnumerator enumerator = ((IEnumerable)objs).GetEnumerator();
					try {
						while (enumerator.MoveNext()) {
						    Slide slideCache = (Slide)enumerator.Current;
							if (slideCache.TimeLine.MainSequence.Count > 0) {
								result = true;
								return result;
							}

							foreach (Sequence seqs in slideCache.TimeLine.InteractiveSequences) {
								if (seqs.Count > 0) {
									result = true;
									return result;
								}
							}
						}
					} finally {
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null) {
							disposable.Dispose();
						}
					}
				}
			} catch {
			}
			result = false;
			return result;
		}

       
        /// <summary>
        /// Checks slide a for animations in the same way HasAnimationsInSlides checks the
        /// selected slides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasAnimationsOnSlide(Slide a) {
			bool result;
			try {
				Selection source = PowerPointHelpers.GetCurrentSelection();
				bool slideSelected = a != null;
				if (slideSelected) {
					// Wrapping a in a one-element array lets the same loop as
					// HasAnimationsInSlides serve a single slide.
					IEnumerator enumerator = ((IEnumerable)new Slide[] { a }).GetEnumerator();
					try {
						while (enumerator.MoveNext()) {
						    Slide slideCache = (Slide)enumerator.Current;
							if (slideCache.TimeLine.MainSequence.Count > 0) {
								result = true;
								return result;
							}

							foreach (Sequence seqs in slideCache.TimeLine.InteractiveSequences) {
								if (seqs.Count > 0) {
									result = true;
									return result;
								}
							}
						}
					} 
					finally {
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null) {
							disposable.Dispose();
						}
					}
				}
			} catch {
			}

			result = false;
			return result;
		}



        /// <summary>
        /// True only when the last effect of the main sequence animates shape a. Sequences are
        /// 1-based, so with 5 effects MainSequence[5] is the one checked. The Count == 0 test
        /// returns early, before an empty sequence is indexed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLastMainEffectOf(Shape a) {
			try {
			    TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(a);
				if (timeLine == null) {
					return false;
				}
				if (timeLine.MainSequence.Count == 0) {
					return false;
				}

				try {
					return ShapeArranger.GetInstance().IsSameShape(timeLine.MainSequence[timeLine.MainSequence.Count].Shape, a, false);
				} catch {

				}
			} catch {
			}

			return false;
		}

        /// <summary>
        /// Stops at the first effect on shape a and reports whether that effect is the last one in
        /// its sequence (Index == Count). Example: in a 3-effect sequence, if a's first effect is
        /// at index 2, the result is false even when a also owns index 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLastInteractiveEffect(Shape a) {
			try {
			    TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(a);
				if (timeLine == null) {
					return false;
				}
				foreach (Sequence item in timeLine.InteractiveSequences) {
					foreach (Effect effect in item) {
						if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, a, false)) {
							return effect.Index == item.Count;
						}
					}
				}
			} catch {
			}
			return false;
		}

        /// <summary>
        /// Returns the main-sequence effects that target a, in timeline order. The list is empty
        /// when a has no timeline or an exception occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetMainEffects(Shape a) {
			List<Effect> effects = new List<Effect>();
			try {
			    TimeLine seqs = PowerPointHelpers.GetShapeTimeLine(a);
				if (seqs == null) {
					return effects;
				}
				foreach (Effect effect in seqs.MainSequence) {
					if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, a, false)) {
						effects.Add(effect);
					}
				}
			} catch {
			}
			return effects;
		}

        /// <summary>
        /// Main-sequence effects come first, then those from each interactive sequence in turn. An
        /// exception partway through returns whatever was collected up to that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetAllEffects(Shape a) {
			List<Effect> effects = new List<Effect>();
			try {
			    TimeLine seqs = PowerPointHelpers.GetShapeTimeLine(a);
				if (seqs == null) {
					return effects;
				}
				foreach (Effect effect in seqs.MainSequence) {
					if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, a, false)) {
						effects.Add(effect);
					}
				}
				foreach (Sequence item in seqs.InteractiveSequences) {
					foreach (Effect effect2 in item) {
						if (ShapeArranger.GetInstance().IsSameShape(effect2.Shape, a, false)) {
							effects.Add(effect2);
						}
					}
				}
			} catch {
			}
			return effects;
		}


        /// <summary>
        /// Returns a's 1-based position in its parent Shapes collection. It returns -1 when the
        /// parent is not recognised, the shape is not found, or an exception occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindShapeIndex(Shape a) {
			try {
			    Shapes sss = PowerPointHelpers.GetParentShapes(a);
				if (sss == null) {
					return -1;
				}
				for (int i = 1; i <= sss.Count; i++) {
					if (ShapeArranger.GetInstance().IsSameShape(sss[i], a, false)) {
						return i;
					}
				}
			} catch {
			}
			return -1;
		}

        /// <summary>
        /// Interface and class forms (_Slide, Slide, _Master, Master) are all tested, along with
        /// layouts and a bare Shapes parent. Any other parent gives null. There is no try, so an
        /// exception from reading Parent reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shapes GetParentShapes(Shape a) {
			Shapes result = null;
			object parent = a.Parent;
			if (parent is Microsoft.Office.Interop.PowerPoint._Slide) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint._Slide).Shapes;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Slide) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Slide).Shapes;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.CustomLayout) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.CustomLayout).Shapes;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Master) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Master).Shapes;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint._Master) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint._Master).Shapes;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Shapes) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Shapes);
			}

			return result;
		}

        /// <summary>
        /// Resolves only slides: a direct Slide parent, or a Shapes collection whose parent is a
        /// Slide. Shapes on layouts or masters give null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Slide GetOwningSlide(Shape a) {
			Slide result = null;
			if (a.Parent is Microsoft.Office.Interop.PowerPoint.Slide) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Slide);
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Shapes) {
				result = ((a.Parent as Microsoft.Office.Interop.PowerPoint.Shapes).Parent as Microsoft.Office.Interop.PowerPoint.Slide);
			}
			return result;
		}

        /// <summary>
        /// Handles slide, layout and master parents. A Shapes parent counts only when that
        /// collection belongs to a slide. The null returned otherwise makes the effect helpers
        /// return false or an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeLine GetShapeTimeLine(Shape a) {
			TimeLine result = null;
			if (a.Parent is Microsoft.Office.Interop.PowerPoint.Slide) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Slide).TimeLine;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.CustomLayout) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.CustomLayout).TimeLine;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Master) {
				result = (a.Parent as Microsoft.Office.Interop.PowerPoint.Master).TimeLine;
			} else if (a.Parent is Microsoft.Office.Interop.PowerPoint.Shapes && (a.Parent as Microsoft.Office.Interop.PowerPoint.Shapes).Parent is Microsoft.Office.Interop.PowerPoint.Slide) {
				result = ((a.Parent as Microsoft.Office.Interop.PowerPoint.Shapes).Parent as Microsoft.Office.Interop.PowerPoint.Slide).TimeLine;
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<int> GetShapeIndices(List<Shape> a, bool b = false) {
			List<int> indices = new List<int>();
			try {
			    Shapes sss = PowerPointHelpers.GetParentShapes(a[0]);
				if (sss == null) {
					return indices;
				}
				foreach (Shape ss in a) {
					for (int i = 1; i <= sss.Count; i++) {
						if (ShapeArranger.GetInstance().IsSameShape(sss[i], ss, b)) {
							indices.Add(i);
							break;
						}
					}
				}
			} catch {
			}
			return indices;
		}





        /// <summary>
        /// Like GetShapeIndices, but it searches slide a's Shapes. A null slide gives an empty
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<int> GetShapeIndicesOnSlide(Slide a, List<Shape> b) {
			List<int> indices = new List<int>();
			try {
				if (a != null) {
					foreach (Shape ss in b) {
						for (int i = 1; i <= a.Shapes.Count; i++) {
							if (ShapeArranger.GetInstance().IsSameShape(a.Shapes[i], ss, false)) {
								indices.Add(i);
								break;
							}
						}
					}
				}
			} catch {
			}
			return indices;
		}

        /// <summary>
        /// Slides are matched by SlideID within the presentation that owns a[0]. Each slide takes
        /// the first position with an equal ID, and unmatched slides are left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<int> GetSlideIndices(List<Slide> a) {
			List<int> indices = new List<int>();
			try {
				Microsoft.Office.Interop.PowerPoint.Presentation p = a[0].Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
				foreach (Slide slide in a) {
					for (int i = 1; i <= p.Slides.Count; i++) {
						if (slide.SlideID == p.Slides[i].SlideID) {
							indices.Add(i);
							break;
						}
					}
				}
			} catch {
			}
			return indices;
		}

        /// <summary>
        /// Builds a range from the positions GetShapeIndices finds. It returns null when nothing
        /// matched or the parent collection is unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ShapeRange ToShapeRange(List<Shape> a) {
			List<int> indices = PowerPointHelpers.GetShapeIndices(a, false);
			if (indices.Count > 0) {
			    Shapes sss = PowerPointHelpers.GetParentShapes(a[0]);
				if (sss == null) {
					return null;
				}
				return sss.Range(indices.ToArray());
			}
			return null;
		}

        /// <summary>
        /// b[0] is read before anything else, so b must be non-empty. The result is null when a is
        /// null or no shape in b was found on slide a.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ShapeRange ToSlideShapeRange(Slide a, List<Shape> b) {
			List<int> indices = PowerPointHelpers.GetShapeIndicesOnSlide(a, b);
		    Shapes sss = PowerPointHelpers.GetParentShapes(b[0]);
		    if (a != null) {
				sss = a.Shapes;
			}
			if (indices.Count > 0 && a != null) {
				return sss.Range(indices.ToArray());
			}
			return null;
			}

        /// <summary>
        /// Returns null when no slide matched. The presentation is taken from a[0], the same one
        /// GetSlideIndices searched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SlideRange ToSlideRange(List<Slide> a) {
			List<int> indices = PowerPointHelpers.GetSlideIndices(a);
			if (indices.Count > 0) {
			    Microsoft.Office.Interop.PowerPoint.Presentation p = a[0].Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
				return p.Slides.Range(indices.ToArray());
			}
			return null;
		}

        /// <summary>
        /// Narrows a range to the shapes that are not inside a group. A shape counts as top-level
        /// when reading ParentGroup returns null or throws. The original range a is returned when
        /// nothing qualifies, when no positions are found, when the parent collection is unknown,
        /// or on a SystemException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ShapeRange GetTopLevelShapeRange(ShapeRange a) {
			try {
				List<Shape> topLevelShapes = new List<Shape>();
				for (int i = 1; i <= a.Count; i++) {
					try {
					    Shape s = a[i];
						try {
						    Shape pg = s.ParentGroup;
							if (pg == null) {
								topLevelShapes.Add(s);
							} else {
								string text = pg.Name;
							}
						} catch {
							topLevelShapes.Add(s);
						}
					} catch {
					}
				}
				if (topLevelShapes.Count == 0) {
					return a;
				}
				// Passes true to IsSameShape here, unlike most callers, which pass false.
				List<int> shapeIndices = PowerPointHelpers.GetShapeIndices(topLevelShapes, true);
				if (shapeIndices.Count == 0) {
					return a;
				}
			    // ShapeRange is 1-based, so a[1] is its first shape and supplies the collection
			    // the positions refer to.
			    Shapes sss = PowerPointHelpers.GetParentShapes(a[1]);
				if (sss == null) {
					return a;
				}
				return sss.Range(shapeIndices.ToArray());
			} catch (SystemException) {
			}
			return a;
		}

        /// <summary>
        /// Returns the slide's 1-based position, matched by SlideID. It returns 1 when the slide is
        /// not found or an exception occurs, so that case cannot be told apart from the first
        /// slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSlideIndex(Slide a) {
			try {
			    Microsoft.Office.Interop.PowerPoint.Presentation p = a.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
				for (int i = 1; i <= p.Slides.Count; i++) {
					if (a.SlideID == p.Slides[i].SlideID) {
						return i;
					}
				}
			} catch {
			}
			return 1;
		}


        /// <summary>
        /// A ParentGroup of type msoShapeTypeMixed is treated as no group. An exception also counts
        /// as not grouped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGroupedShape(Shape a) {
			try {
			    Shape parentGroup = a.ParentGroup;
				if (parentGroup == null || parentGroup.Type == Microsoft.Office.Core.MsoShapeType.msoShapeTypeMixed) {
					return false;
				}
				return true;
			} catch {
				return false;
			}
		}

        /// <summary>
        /// Walks up ParentGroup recursively until it reaches a shape that is not grouped. For the
        /// listed WPS versions, a is returned unchanged. An exception in a deeper call is caught
        /// there, and that call returns its own argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shape GetTopLevelShape(Shape a) {
			try {
				if (AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_2016 || AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_2013 || AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_UnkonwUper || AnimationStore.CurrentAnimation.appVersion == AppVersion.WPS_UnkonwLower) {
					return a;
				}
				if (PowerPointHelpers.IsGroupedShape(a)) {
					return PowerPointHelpers.GetTopLevelShape(a.ParentGroup);
				}
				return a;
			} catch {
				return a;
			}
		}

        /// <summary>
        /// Collects a's effects from every interactive sequence, in sequence order. The list is
        /// empty on no timeline or on an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetInteractiveEffects(Shape a) {
			List<Effect> effects = new List<Effect>();
			try {
			    TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(a);
				if (timeLine == null) {
					return effects;
				}
				foreach (Sequence item in timeLine.InteractiveSequences) {
					foreach (Effect effect in item) {
						if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, a, false)) {
							effects.Add(effect);
						}
					}
				}
			} catch {
			}
			return effects;
		}

        /// <summary>
        /// Uses the timeline of a[1] for the whole range, so all shapes in a are assumed to share
        /// one slide. Membership is tested with RangeContainsShape rather than a per-shape loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetMainEffectsForRange(ShapeRange a) {
			List<Effect> effects = new List<Effect>();
			try {
				TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(a[1]);
				if (timeLine == null) {
					return effects;
				}
				foreach (Effect effect in timeLine.MainSequence) {
					if (ShapeArranger.GetInstance().RangeContainsShape(a, effect.Shape, false)) {
						effects.Add(effect);
					}
				}
			} catch {
			}
			return effects;
		}

        /// <summary>
        /// The List counterpart of GetMainEffectsForRange. It uses a[0]'s timeline, and an empty
        /// list makes a[0] throw, which is caught, so the result is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetMainEffectsForShapes(List<Shape> a) {
			List<Effect> effects = new List<Effect>();
			try {
				TimeLine timeLine = PowerPointHelpers.GetShapeTimeLine(a[0]);
				if (timeLine == null) {
					return effects;
				}
				foreach (Effect effect in timeLine.MainSequence) {
					if (ShapeArranger.GetInstance().ListContainsShape(a, effect.Shape, false)) {
						effects.Add(effect);
					}
				}
			} catch {
			}
			return effects;
		}

        /// <summary>
        /// Returns every main-sequence effect on the slide, whatever shape it targets. A null slide
        /// throws inside the try, so the result is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Effect> GetSlideMainEffects(Slide a) {
			List<Effect> effects = new List<Effect>();
			try {
				foreach (Effect effect in a.TimeLine.MainSequence) {
					effects.Add(effect);
				}
			} catch {
			}
			return effects;
		}

        /// <summary>
        /// Counts only main sequences, unlike HasAnimationsInSlides, which also counts interactive
        /// sequences. There is no try here, so COM exceptions reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMainAnimationsInSelection() {
			if (PowerPointHelpers.HasSelectedSlides(null)) {
			    SlideRange objs = PowerPointHelpers.GetSelectedSlides();
				foreach (Slide slide in objs) {
					if (slide.TimeLine.MainSequence.Count > 0) {
						return true;
					}
				}
			}
			return false;
		}

    
    }
}
