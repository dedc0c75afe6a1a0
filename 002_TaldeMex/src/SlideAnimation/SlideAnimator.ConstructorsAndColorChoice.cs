/*
 * Holds part of SlideAnimator: picture replacement on the current shape, the singleton setup,
 * small key and filter helpers for LINQ queries over slides, shapes, effects and tags, and
 * color-setting types. ReplaceShapePicture reads the shared currentShape and
 * replacementPicturePath fields and edits the shape inside one undo entry. ColorChoice records a
 * color as a kind plus an index, or as a list of four-value gradient stops that can be parsed from
 * and written to a setting string. MatchesSettings compares two ColorChoice values, and
 * SceneLookupState.MatchesState builds on it to compare lookup states.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace SlideAnimation
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
	partial class SlideAnimator
	{

		/// <summary>
		/// Swaps replacementPicturePath into currentShape in one of two ways. A picture shape is
		/// replaced by a newly inserted picture that keeps the old name. A shape with a picture or
		/// textured fill gets the new image as its fill, keeping its crop. The argument is not
		/// read. Any other shape, or a missing file, leaves the slide unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ReplaceShapePicture(object a)
		{
			// Nothing happens until a path to an existing file has been stored in
			// replacementPicturePath.
			if (System.IO.File.Exists(replacementPicturePath))
			{
				if (!PowerPointTools2.PowerPointHelpers.IsShapeAccessible(currentShape))
				{
					return;
				}
				// The slide is needed to insert the new picture, so a shape with no owning slide
				// is left alone.
				Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(currentShape);
				if (slide == null)
				{
					return;
				}
				// Opens the undo entry before any edit, so the changes below are grouped under it.
				PowerPointTools2.PowerPointHelpers.StartUndoEntry();
				if (currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || currentShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
				{
					// Inserts the file unlinked and saved with the document, at the slide's
					// top-left corner; -1 for width and height gives the picture its own size
					// before ReplaceShape places it.
					Microsoft.Office.Interop.PowerPoint.Shape picture = slide.Shapes.AddPicture(replacementPicturePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0f, 0f, -1f, -1f);
					// The name is read before ReplaceShape runs so that it can be given to the
					// shape that takes the old one's place.
					string shapeName = currentShape.Name;
					Microsoft.Office.Interop.PowerPoint.Shape placedShape = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(currentShape, picture, false, true, true, false, true, false, true, false);
					placedShape.Name = shapeName;
					return;
				}
				// && binds tighter than ||, so this reads (visible and picture fill) or textured
				// fill; a textured fill qualifies even when the fill is not visible.
				if (currentShape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && currentShape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || currentShape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)
				{
					// All six crop and offset values are saved before the fill changes and written
					// back afterwards, so the new image shows through the same crop window as the
					// old one.
					float pictureOffsetX = currentShape.PictureFormat.Crop.PictureOffsetX;
					float pictureOffsetY = currentShape.PictureFormat.Crop.PictureOffsetY;
					float cropLeft = currentShape.PictureFormat.CropLeft;
					float cropTop = currentShape.PictureFormat.CropTop;
					float cropRight = currentShape.PictureFormat.CropRight;
					float cropBottom = currentShape.PictureFormat.CropBottom;
					currentShape.Fill.UserPicture(replacementPicturePath);
					currentShape.PictureFormat.Crop.PictureOffsetX = pictureOffsetX;
					currentShape.PictureFormat.Crop.PictureOffsetY = pictureOffsetY;
					currentShape.PictureFormat.CropLeft = cropLeft;
					currentShape.PictureFormat.CropTop = cropTop;
					currentShape.PictureFormat.CropRight = cropRight;
					currentShape.PictureFormat.CropBottom = cropBottom;
				}
			}
		}

		/// <summary>
		/// Starts with an empty replacement path; ReplaceShapePicture does nothing until a real
		/// file path is stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SlideAnimator()
		{
			replacementPicturePath = "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetSlideIndex(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return a.SlideIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetEffectIndex(Microsoft.Office.Interop.PowerPoint.Effect a)
		{
			return a.Index;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Interop.PowerPoint.Shape GetPairShape(System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> a)
		{
			return a.Key;
		}

		/// <summary>
		/// True when the shape's current text differs from the stored value. With text present it
		/// compares the strings; with no text frame or no text it is true only when the stored
		/// value is not empty. For example, a shape with no text paired with "Title" counts as
		/// changed, but paired with "" it does not.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool HasChangedText(System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, string> a)
		{
			return a.Key.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && a.Key.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && a.Key.TextFrame2.TextRange.Text != a.Value || (a.Key.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || a.Key.TextFrame2.HasText != Microsoft.Office.Core.MsoTriState.msoTrue) && a.Value != "";
		}

		/// <summary>
		/// True when the text held in the entry no longer equals the text now in its PowerPoint
		/// shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsTextChanged(System.Collections.Generic.KeyValuePair<SlideAnimator.ShapeEntry, string> a)
		{
			return a.Key.Text != a.Key.PowerPointShape.TextFrame2.TextRange.Text;
		}

		/// <summary>
		/// The result is negated so that a sort puts shapes with the higher ZOrderPosition first:
		/// for positions 5 and 2, 5.CompareTo(2) is 1, negated to -1, so 5 comes before 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int CompareByZOrder(SlideAnimator.ShapeEntry a, SlideAnimator.ShapeEntry b)
		{
			return -a.PowerPointShape.ZOrderPosition.CompareTo(b.PowerPointShape.ZOrderPosition);
		}

		/// <summary>
		/// Requires a text frame, text in it, and a non-empty string; the checks run in that order
		/// and stop at the first that fails.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool HasNonEmptyText(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return a.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && a.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && a.TextFrame2.TextRange.Text != "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetShapeText(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return a.TextFrame2.TextRange.Text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetZOrderValue(SlideAnimator.ShapeNode a)
		{
			return a.Follow.FollowIndex;
		}

		/// <summary>
		/// Pairs a shape with its tag dictionary so later filters can test the tags and then pick
		/// out the shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static ShapeMap<Microsoft.Office.Interop.PowerPoint.Shape, System.Collections.Generic.Dictionary<string, string>> CreateShapeTagPair(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return new ShapeMap<Microsoft.Office.Interop.PowerPoint.Shape, System.Collections.Generic.Dictionary<string, string>>(a, PowerPointTools2.PowerPointHelpers.GetShapeTags(a));
		}

		/// <summary>
		/// Passes only shapes whose tag dictionary exists and holds both keys from the string
		/// table.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool HasRequiredTags(ShapeMap<Microsoft.Office.Interop.PowerPoint.Shape, System.Collections.Generic.Dictionary<string, string>> a)
		{
			return a.tags != null && a.tags.ContainsKey(Resources3.StringTable.GetString2(78686)) && a.tags.ContainsKey(Resources3.StringTable.GetString2(78702));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Interop.PowerPoint.Shape GetMapShape(ShapeMap<Microsoft.Office.Interop.PowerPoint.Shape, System.Collections.Generic.Dictionary<string, string>> a)
		{
			return a.shape;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetSlideNumber(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return a.SlideIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetSlideOrder(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return a.SlideIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static SlideAnimator.AnimationSequence GetAnimationSequence(SlideAnimator.AnimationEntry a)
		{
			return a.RuleKind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetShapeRank(System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> a)
		{
			return PowerPointTools2.PowerPointHelpers.FindShapeIndex(a.Key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Interop.PowerPoint.Shape GetKeyShape(System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> a)
		{
			return a.Key;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static SlideAnimator.ShapeKind GetFillInfo(System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, SlideAnimator.ShapeKind> a)
		{
			return a.Value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetEffectOrder(Microsoft.Office.Interop.PowerPoint.Effect a)
		{
			return a.Index;
		}

		/// <summary>
		/// Gives the color's luminance as a numeric key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static double MeasureItem(ColorModels.HslColor a)
		{
			return a.GetLuminance();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetSlidePosition(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return a.SlideIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int GetSlideRank(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return a.SlideIndex;
		}

		/// <summary>
		/// Unlike the test in ReplaceShapePicture, this does not check Fill.Visible.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsPictureFilled(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Core.CustomXMLNode SelectTagNode(Microsoft.Office.Core.CustomXMLPart a)
		{
			return a.SelectSingleNode(Resources3.StringTable.GetString2(81192));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsNodePresent(Microsoft.Office.Core.CustomXMLNode a)
		{
			return !(a == null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsShapeEligible(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsShapeAllowed(Microsoft.Office.Interop.PowerPoint.Shape a)
		{
			return ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(a);
		}

		/// <summary>
		/// Casts the COM Shapes collection so that LINQ operators can run over it as typed shapes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Collections.Generic.IEnumerable<Microsoft.Office.Interop.PowerPoint.Shape> GetSlideShapes(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return System.Linq.Enumerable.Cast<Microsoft.Office.Interop.PowerPoint.Shape>((System.Collections.IEnumerable)a.Shapes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static SlideShapePair<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> CreateSlideShapePair(Microsoft.Office.Interop.PowerPoint.Slide a, Microsoft.Office.Interop.PowerPoint.Shape b)
		{
			return new SlideShapePair<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape>(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsPairEligible(SlideShapePair<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> a)
		{
			return ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(a.shape);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Interop.PowerPoint.Shape GetPairedShape(SlideShapePair<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> a)
		{
			return a.shape;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Collections.Generic.IEnumerable<Microsoft.Office.Interop.PowerPoint.Shape> ListSlideShapes(Microsoft.Office.Interop.PowerPoint.Slide a)
		{
			return System.Linq.Enumerable.Cast<Microsoft.Office.Interop.PowerPoint.Shape>((System.Collections.IEnumerable)a.Shapes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static SlideShapeEntry<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> CreateSlideShapeRecord(Microsoft.Office.Interop.PowerPoint.Slide a, Microsoft.Office.Interop.PowerPoint.Shape b)
		{
			return new SlideShapeEntry<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape>(a, b);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsRecordEligible(SlideShapeEntry<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> a)
		{
			return ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(a.shape);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Microsoft.Office.Interop.PowerPoint.Shape GetRecordShape(SlideShapeEntry<Microsoft.Office.Interop.PowerPoint.Slide, Microsoft.Office.Interop.PowerPoint.Shape> a)
		{
			return a.shape;
		}

		/// <summary>
		/// Ends an asynchronous call by getting the MethodInvoker back from the AsyncResult and
		/// calling its EndInvoke. An exception thrown during the call is raised here. The cast
		/// fails unless the call was begun from a MethodInvoker.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void EndAsyncInvoke(System.IAsyncResult a)
		{
			((System.Windows.Forms.MethodInvoker)((System.Runtime.Remoting.Messaging.AsyncResult)a).AsyncDelegate).EndInvoke(a);
		}

		/// <summary>
		/// Creates the shared Instance once, when the type is first used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static SlideAnimator()
		{
			Instance = new SlideAnimator();
		}

		/// <summary>
		/// Four option flags, all false unless set.
		/// </summary>
		public class ExportOptions
		{

			public bool ApplyToAll;

			public bool SkipHidden;

			public bool KeepFormat;

			public bool PreserveCrop;
		}

		/// <summary>
		/// A color setting. For Color_Gradient, GradientStops carries the data and Index is not
		/// used in comparisons; for the other kinds, Index carries it.
		/// </summary>
		public class ColorChoice
		{

			public SlideAnimator.ColorChoice.ColorKind ColorType;

			public int Index;

			public System.Collections.Generic.List<System.Collections.Generic.List<float>> GradientStops;

			/// <summary>
			/// Defaults are Color_Mixed, index -1 and an empty stop list.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ColorChoice()
			{
				ColorType = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
				Index = -1;
				GradientStops = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
			}

			/// <summary>
			/// Field defaults are set first and then replaced by the arguments; GradientStops stays
			/// an empty list.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ColorChoice(SlideAnimator.ColorChoice.ColorKind a, int b)
			{
				ColorType = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
				Index = -1;
				GradientStops = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
				ColorType = a;
				Index = b;
			}

			/// <summary>
			/// Parses text such as "0.5,2,1.5,3|1,4,0,7" into a gradient ColorChoice with stops
			/// [0.5,2,1.5,3] and [1,4,0,7]. Segments are split on '|' and fields on ','. A segment
			/// is kept only if its first four fields parse as float, int, float, int; extra fields
			/// are ignored. Returns null when no segment is kept. A null argument throws on Split.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static SlideAnimator.ColorChoice ParseGradient(string a)
			{
				System.Collections.Generic.List<System.Collections.Generic.List<float>> b = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
				string[] c = a.Split(new char[]
				{
					'|'
				});
				if (c.Length > 0)
				{
					string[] e;
					float f;
					float g;
					int h;
					int i;
					System.Collections.Generic.List<float> j;
					foreach (string d in c)
					{
						e = d.Split(new char[]
						{
							','
						});
						f = -1f;
						g = -1f;
						h = 0;
						i = -1;
						// Parsing uses the current culture, so decimal separators follow the
						// machine settings; the int fields are stored as floats in the stop list.
						if (e.Length >= 4 && float.TryParse(e[0], out f) && int.TryParse(e[1], out h) && float.TryParse(e[2], out g) && int.TryParse(e[3], out i))
						{
							System.Collections.Generic.List<System.Collections.Generic.List<float>> r = b;
							j = new System.Collections.Generic.List<float>();
							j.Add(f);
							j.Add((float)h);
							j.Add(g);
							j.Add((float)i);
							r.Add(j);
						}
					}
				}
				// A result is built only from at least one valid stop, so every returned gradient
				// choice has a non-empty list.
				if (b.Count > 0)
				{
					return new SlideAnimator.ColorChoice(SlideAnimator.ColorChoice.ColorKind.Color_Gradient, b);
				}
				return null;
			}

			/// <summary>
			/// Writes the gradient stops as one string, using format and separator strings from the
			/// string table. Fields 1 and 3 are cast back to int. Stops with fewer than four values
			/// are skipped. Non-gradient choices, and gradients with no stops, give an empty
			/// string.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public string ToSettingString()
			{
				if (ColorType == SlideAnimator.ColorChoice.ColorKind.Color_Gradient && GradientStops.Count > 0)
				{
					string a = "";
					foreach (System.Collections.Generic.List<float> b in GradientStops)
					{
						if (b.Count >= 4)
						{
							// The separator goes only between stops, never before the first.
							if (a != "")
							{
								a += Resources3.StringTable.GetString2(60816);
							}
							a += string.Format(Resources3.StringTable.GetString2(81252), new object[]
							{
								b[0],
								(int)b[1],
								b[2],
								(int)b[3]
							});
						}
					}
					return a;
				}
				return "";
			}

			/// <summary>
			/// Stores the caller's list itself, not a copy, so later changes to that list show up
			/// in this choice.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ColorChoice(SlideAnimator.ColorChoice.ColorKind a, System.Collections.Generic.List<System.Collections.Generic.List<float>> b)
			{
				ColorType = SlideAnimator.ColorChoice.ColorKind.Color_Mixed;
				Index = -1;
				GradientStops = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();
				ColorType = a;
				GradientStops = b;
			}

			/// <summary>
			/// True only for another ColorChoice of the same kind. Gradients must also have the
			/// same number of stops and the same values position by position; every other kind
			/// compares only Index. For example, two Color_RGB choices with Index 3 match even if
			/// their stop lists differ.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public bool MatchesSettings(object a)
			{
				Func<System.Collections.Generic.List<float>, int, bool> b = null;
				SlideAnimator.ColorChoice.GradientComparer c = new SlideAnimator.ColorChoice.GradientComparer();
				if (a == null)
				{
					return false;
				}
				c.data = a as SlideAnimator.ColorChoice;
				if (c.data == null)
				{
					return false;
				}
				if (ColorType != c.data.ColorType)
				{
					return false;
				}
				if (ColorType == SlideAnimator.ColorChoice.ColorKind.Color_Gradient)
				{
					// Checking the counts first means the indexed lookup in IsStopChanged never
					// runs past the end of the other list.
					if (c.data.GradientStops.Count != GradientStops.Count)
					{
						return false;
					}
					System.Collections.Generic.List<System.Collections.Generic.List<float>> d = GradientStops;
					if (b == null)
					{
						b = new Func<System.Collections.Generic.List<float>, int, bool>(c.IsStopChanged);
					}
					// Where with the index overload passes each stop's position, so stop i here is
					// compared with stop i of the other choice; any single difference makes the
					// whole match false.
					return !System.Linq.Enumerable.Any<System.Collections.Generic.List<float>>(System.Linq.Enumerable.Where<System.Collections.Generic.List<float>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.List<float>>)d, b));
				}
				return Index == c.data.Index;
			}

			/// <summary>
			/// Carries the other ColorChoice so IsStopChanged can reach it while running as a Where
			/// predicate.
			/// </summary>
			internal sealed class GradientComparer
			{

				public SlideAnimator.ColorChoice data;

				/// <summary>
				/// Returns true when stop t differs from the other choice's stop at index i.
				/// </summary>
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public bool IsStopChanged(System.Collections.Generic.List<float> t, int i)
				{
					// A stop here that does not have exactly four values always counts as changed.
					// The length check runs before any element is read, so a shorter stop on the
					// other side counts as changed instead of causing an index error. Values are
					// compared with exact float equality.
					return t.Count != 4 || t.Count != data.GradientStops[i].Count || t[0] != data.GradientStops[i][0] || t[1] != data.GradientStops[i][1] || t[2] != data.GradientStops[i][2] || !(t[3] == data.GradientStops[i][3]);
				}
			}

			/// <summary>
			/// Color_Mixed is -1; the rest count up from 0, so Color_RGB is 0, Color_Theme 1,
			/// Color_Rand 2 and Color_Gradient 3.
			/// </summary>
			public enum ColorKind : int
			{

				Color_Mixed = -1,

				Color_RGB,

				Color_Theme,

				Color_Rand,

				Color_Gradient
			}
		}

		public partial class SceneLookupState
		{

			/// <summary>
			/// Compared through ColorChoice.MatchesSettings in MatchesState, so it must be set on
			/// the object MatchesState is called on.
			/// </summary>
			public SlideAnimator.ColorChoice DefaultColor;

			public System.Collections.Generic.Dictionary<int, int> IndexMap;

			/// <summary>
			/// Takes no part in MatchesState.
			/// </summary>
			public System.Collections.Generic.Dictionary<int, string> NameMap;

			/// <summary>
			/// True when the other object is a SceneLookupState with the same IndexMap pairs and a
			/// matching DefaultColor. NameMap is not compared. IndexMap must be non-null on both
			/// sides.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public bool MatchesState(object a)
			{
				if (a == null)
				{
					return false;
				}
				SlideAnimator.SceneLookupState b = a as SlideAnimator.SceneLookupState;
				if (b == null)
				{
					return false;
				}
				bool c = b.IndexMap.Count == IndexMap.Count;
				if (c && IndexMap.Count > 0)
				{
					for (int d = 0; d < IndexMap.Count; d++)
					{
						// Pairs are matched by position in enumeration order, not by key lookup,
						// so both maps must list their entries in the same order to compare equal;
						// the loop stops at the first pair that differs.
						c &= System.Linq.Enumerable.ElementAt<System.Collections.Generic.KeyValuePair<int, int>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, int>>)IndexMap, d).Key == System.Linq.Enumerable.ElementAt<System.Collections.Generic.KeyValuePair<int, int>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, int>>)b.IndexMap, d).Key && System.Linq.Enumerable.ElementAt<System.Collections.Generic.KeyValuePair<int, int>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, int>>)IndexMap, d).Value == System.Linq.Enumerable.ElementAt<System.Collections.Generic.KeyValuePair<int, int>>((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, int>>)b.IndexMap, d).Value;
						if (!c)
						{
							break;
						}
					}
				}
				// The color is checked even when the maps already differ, but the result is true
				// only when both the maps and the colors match.
				if (DefaultColor.MatchesSettings(b.DefaultColor))
				{
					return c;
				}
				return false;
			}
		}
	}

}
