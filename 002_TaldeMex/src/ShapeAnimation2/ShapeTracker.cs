/*
 * Records a PowerPoint shape's visual state in a ShapeSnapshot so it can be compared and restored:
 * visibility, centre, size, rotation, fill, line and font. A tracker captures the live shape when
 * it is built, and RefreshIfChanged recaptures only when MatchesShape finds a difference. The
 * Matches methods compare against a live shape, against another tracker's whole snapshot, or on
 * one property chosen by FrameInfoPropType. ApplySnapshot and ApplySnapshotTo write a snapshot
 * back onto a shape. Comparisons use exact float equality and swallow exceptions, returning
 * whatever they had built so far.
 */
using SyvoMex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using ShapeState;
using System.Runtime.CompilerServices;
using ShapeArrangement;

namespace ShapeAnimation2;

internal class ShapeTracker
{
	/// <summary>
	/// The live shape. IsShapeValid and ApplySnapshot check whether it can still be read before
	/// use.
	/// </summary>
	public Shape Shape;

	/// <summary>
	/// Last captured state. CloneTracker replaces it, while CaptureSnapshot refills it in place.
	/// </summary>
	public ShapeSnapshot Snapshot;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShapeTracker(Shape ashape)
	{
		Snapshot = new ShapeSnapshot();
		Shape = ashape;
		CaptureSnapshot();
	}

	/// <summary>
	/// The new tracker's constructor reads the live shape, but that snapshot is then replaced by a
	/// clone of this one. The copy therefore holds this tracker's stored state, even if the shape
	/// has changed since.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShapeTracker CloneTracker()
	{
		ShapeTracker tracker = new ShapeTracker(Shape);
		tracker.Snapshot = (ShapeSnapshot)Snapshot.Clone();
		return tracker;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CaptureSnapshot()
	{
		Snapshot.IsVisible = Shape.Visible == MsoTriState.msoTrue;
		Snapshot.CenterX = Shape.Left + Shape.Width / 2f;
		Snapshot.CenterY = Shape.Top + Shape.Height / 2f;
		Snapshot.IsTransparentText = ShapeArranger.GetInstance().IsTransparentTextShape(Shape);
		// For shapes that ShapeArranger reports as transparent text, size is not recorded and
		// Width and Height keep their previous values.
		if (!Snapshot.IsTransparentText)
		{
			Snapshot.Width = Shape.Width;
			Snapshot.Height = Shape.Height;
		}
		Snapshot.Rotation = Shape.Rotation;
		Snapshot.FillVisible = Shape.Fill.Visible == MsoTriState.msoTrue;
		// Fill colour is read when either the shape or its fill is visible.
		if (Snapshot.IsVisible || Snapshot.FillVisible)
		{
			Snapshot.FillColor = PowerPointHelpers.ResolveColorRgb(Shape.Fill.ForeColor);
		}
		Snapshot.LineVisible = Shape.Line.Visible == MsoTriState.msoTrue;
		// A hidden or mixed fill is stored as transparency 1, so any two such shapes compare equal
		// on this value.
		Snapshot.FillTransparency = ((Shape.Fill.Visible == MsoTriState.msoTrue && Shape.Fill.Type != MsoFillType.msoFillMixed) ? Shape.Fill.Transparency : 1f);
		if (Snapshot.LineVisible)
		{
			Snapshot.LineColor = PowerPointHelpers.ResolveColorRgb(Shape.Line.ForeColor);
		}
		// Font values come from the whole text range. Without a text frame they are not captured,
		// and earlier values remain.
		if (Shape.HasTextFrame == MsoTriState.msoTrue)
		{
			Snapshot.FontName = Shape.TextFrame.TextRange.Font.Name;
			Snapshot.FontColor = PowerPointHelpers.ResolveColorRgb(Shape.TextFrame.TextRange.Font.Color);
			Snapshot.FontSize = Shape.TextFrame.TextRange.Font.Size;
			Snapshot.FontBold = Shape.TextFrame.TextRange.Font.Bold == MsoTriState.msoTrue;
			Snapshot.FontItalic = Shape.TextFrame.TextRange.Font.Italic == MsoTriState.msoTrue;
			Snapshot.FontUnderline = Shape.TextFrame.TextRange.Font.Underline == MsoTriState.msoTrue;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool RefreshIfChanged()
	{
		// Returns true only when the shape differed from the snapshot and was recaptured; false
		// means nothing changed.
		if (MatchesShape(Shape))
		{
			return false;
		}
		CaptureSnapshot();
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplySnapshot()
	{
		if (PowerPointHelpers.IsShapeAccessible(Shape))
		{
			ApplySnapshotTo(this, Shape);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsShapeValid()
	{
		// Any exception from reading Name makes the shape count as invalid.
		try
		{
			_ = Shape.Name;
		}
		catch
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MatchesShape(Shape shape)
	{
		// Starts true and ANDs each check, so one difference gives false. If a property read
		// throws, the remaining checks are skipped and the result so far is returned, which can
		// still be true.
		bool result = true;
		try
		{
			// The tracked reference is compared first, so a different shape with identical
			// properties still gives false.
			result &= Shape == shape;
			result &= Snapshot.IsVisible == (shape.Visible == MsoTriState.msoTrue);
			// Recomputes the centre the same way CaptureSnapshot does, with exact float equality,
			// so even a tiny move counts as a change.
			result &= Snapshot.CenterX == shape.Left + shape.Width / 2f;
			result &= Snapshot.CenterY == shape.Top + shape.Height / 2f;
			// Transparent-text shapes skip the size check, matching CaptureSnapshot, which does
			// not record their size.
			result &= Snapshot.IsTransparentText || Snapshot.Width == shape.Width;
			result &= Snapshot.IsTransparentText || Snapshot.Height == shape.Height;
			result &= Snapshot.Rotation == shape.Rotation;
			result &= Snapshot.FillVisible == (shape.Fill.Visible == MsoTriState.msoTrue);
			// Fill colour is compared only when the snapshot was visible, a narrower condition
			// than the one used when capturing it.
			if (Snapshot.IsVisible)
			{
				result &= Snapshot.FillColor == PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
			}
			result &= Snapshot.LineVisible == (shape.Line.Visible == MsoTriState.msoTrue);
			if (Snapshot.LineVisible)
			{
				result &= Snapshot.LineColor == PowerPointHelpers.ResolveColorRgb(shape.Line.ForeColor);
			}
			// Uses the same hidden-or-mixed rule as CaptureSnapshot, so a stored 1 matches any
			// hidden fill.
			result &= Snapshot.FillTransparency == ((shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type != MsoFillType.msoFillMixed) ? shape.Fill.Transparency : 1f);
			// Font is compared only when the shape passed in has a text frame.
			if (shape.HasTextFrame == MsoTriState.msoTrue)
			{
				result &= Snapshot.FontName == shape.TextFrame.TextRange.Font.Name;
				result &= Snapshot.FontColor == PowerPointHelpers.ResolveColorRgb(shape.TextFrame.TextRange.Font.Color);
				result &= Snapshot.FontSize == shape.TextFrame.TextRange.Font.Size;
				result &= Snapshot.FontBold == (shape.TextFrame.TextRange.Font.Bold == MsoTriState.msoTrue);
				result &= Snapshot.FontItalic == (shape.TextFrame.TextRange.Font.Italic == MsoTriState.msoTrue);
				result &= Snapshot.FontUnderline == (shape.TextFrame.TextRange.Font.Underline == MsoTriState.msoTrue);
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Compares two stored snapshots; the only live read is HasTextFrame on this tracker's shape,
	/// which decides whether font fields count. Unlike MatchesShape, it always compares Width and
	/// Height, even for transparent text. Fill colour counts only when this snapshot was visible,
	/// and line colour only when its line was visible.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MatchesSnapshot(ShapeTracker asaveshape)
	{
		bool result = true;
		try
		{
			result &= Snapshot.IsVisible == asaveshape.Snapshot.IsVisible;
			result &= Snapshot.CenterX == asaveshape.Snapshot.CenterX;
			result &= Snapshot.CenterY == asaveshape.Snapshot.CenterY;
			result &= Snapshot.Width == asaveshape.Snapshot.Width;
			result &= Snapshot.Height == asaveshape.Snapshot.Height;
			result &= Snapshot.Rotation == asaveshape.Snapshot.Rotation;
			result &= Snapshot.FillVisible == asaveshape.Snapshot.FillVisible;
			if (Snapshot.IsVisible)
			{
				result &= Snapshot.FillColor == asaveshape.Snapshot.FillColor;
			}
			result &= Snapshot.LineVisible == asaveshape.Snapshot.LineVisible;
			result &= Snapshot.FillTransparency == asaveshape.Snapshot.FillTransparency;
			if (Snapshot.LineVisible)
			{
				result &= Snapshot.LineColor == asaveshape.Snapshot.LineColor;
			}
			if (Shape.HasTextFrame == MsoTriState.msoTrue)
			{
				result &= Snapshot.FontName == asaveshape.Snapshot.FontName;
				result &= Snapshot.FontColor == asaveshape.Snapshot.FontColor;
				result &= Snapshot.FontSize == asaveshape.Snapshot.FontSize;
				result &= Snapshot.FontBold == asaveshape.Snapshot.FontBold;
				result &= Snapshot.FontItalic == asaveshape.Snapshot.FontItalic;
				result &= Snapshot.FontUnderline == asaveshape.Snapshot.FontUnderline;
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Checks the single property chosen by aproptype. Fill colour counts as equal when this
	/// snapshot is hidden, and line colour when its line is hidden. Font properties are compared
	/// only if this tracker's shape has a text frame, and any other property type gives true.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MatchesProperty(ShapeTracker asaveshape, FrameInfoPropType aproptype)
	{
		bool result = true;
		try
		{
			if (aproptype == FrameInfoPropType.Prop_VISIBLE)
			{
				result &= Snapshot.IsVisible == asaveshape.Snapshot.IsVisible;
			}
			else if (aproptype == FrameInfoPropType.Prop_POSX)
			{
				result &= Snapshot.CenterX == asaveshape.Snapshot.CenterX;
			}
			else if (aproptype == FrameInfoPropType.Prop_POSY)
			{
				result &= Snapshot.CenterY == asaveshape.Snapshot.CenterY;
			}
			else if (aproptype == FrameInfoPropType.Prop_WIDTH)
			{
				result &= Snapshot.Width == asaveshape.Snapshot.Width;
			}
			else if (aproptype == FrameInfoPropType.Prop_HEIGHT)
			{
				result &= Snapshot.Height == asaveshape.Snapshot.Height;
			}
			else if (aproptype == FrameInfoPropType.Prop_ROTATE)
			{
				result &= Snapshot.Rotation == asaveshape.Snapshot.Rotation;
			}
			else if (aproptype == FrameInfoPropType.Prop_VISIBLEFILL)
			{
				result &= Snapshot.FillVisible == asaveshape.Snapshot.FillVisible;
			}
			else if (aproptype == FrameInfoPropType.Prop_TRANSPARENT)
			{
				result &= Snapshot.FillTransparency == asaveshape.Snapshot.FillTransparency;
			}
			else if (aproptype == FrameInfoPropType.Prop_FILLCOLOR)
			{
				result = ((!Snapshot.IsVisible) ? result : (result && (Snapshot.FillColor == asaveshape.Snapshot.FillColor)));
			}
			else if (aproptype == FrameInfoPropType.Prop_VISIBLELINE)
			{
				result &= Snapshot.LineVisible == asaveshape.Snapshot.LineVisible;
			}
			else if (aproptype == FrameInfoPropType.Prop_LINECOLOR)
			{
				result = (Snapshot.LineVisible ? (result && (Snapshot.LineColor == asaveshape.Snapshot.LineColor)) : true);
			}
			else if (Shape.HasTextFrame == MsoTriState.msoTrue)
			{
				if (aproptype == FrameInfoPropType.Prop_FONTNAME)
				{
					result &= Snapshot.FontName == asaveshape.Snapshot.FontName;
				}
				else if (aproptype == FrameInfoPropType.Prop_FONTCOLOR)
				{
					result &= Snapshot.FontColor == asaveshape.Snapshot.FontColor;
				}
				else if (aproptype == FrameInfoPropType.Prop_FONTSIZE)
				{
					result &= Snapshot.FontSize == asaveshape.Snapshot.FontSize;
				}
				else if (aproptype == FrameInfoPropType.Prop_FONTBOLD)
				{
					result &= Snapshot.FontBold == asaveshape.Snapshot.FontBold;
				}
				else if (aproptype == FrameInfoPropType.Prop_FONTITA)
				{
					result &= Snapshot.FontItalic == asaveshape.Snapshot.FontItalic;
				}
				else if (aproptype == FrameInfoPropType.Prop_FONTUNDERLINE)
				{
					result &= Snapshot.FontUnderline == asaveshape.Snapshot.FontUnderline;
				}
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Writes the snapshot onto ashape, which need not be the tracked shape. It returns true after
	/// success and also after an exception, which leaves the shape partly updated.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool ApplySnapshotTo(ShapeTracker aorgsaveshape, Shape ashape)
	{
		try
		{
			ShapeSnapshot snapshot = aorgsaveshape.Snapshot;
			ashape.Visible = ((!snapshot.IsVisible) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
			// A size of 0 or less is not applied, and the shape keeps its current size.
			if (snapshot.Width > 0f)
			{
				ashape.Width = snapshot.Width;
			}
			if (snapshot.Height > 0f)
			{
				ashape.Height = snapshot.Height;
			}
			if (ashape.HasTextFrame == MsoTriState.msoTrue)
			{
				ashape.TextFrame.TextRange.Font.Name = snapshot.FontName;
				ashape.TextFrame.TextRange.Font.Color.RGB = snapshot.FontColor;
				ashape.TextFrame.TextRange.Font.Size = snapshot.FontSize;
				ashape.TextFrame.TextRange.Font.Bold = ((!snapshot.FontBold) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
				ashape.TextFrame.TextRange.Font.Italic = ((!snapshot.FontItalic) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
				ashape.TextFrame.TextRange.Font.Underline = ((!snapshot.FontUnderline) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
			}
			ashape.Rotation = snapshot.Rotation;
			// Position is set after size, font and rotation, using the shape's current Width and
			// Height, so the stored centre is kept. For example, CenterX 200 with a final width of
			// 100 gives Left 150.
			ashape.Left = snapshot.CenterX - ashape.Width / 2f;
			ashape.Top = snapshot.CenterY - ashape.Height / 2f;
			// Group shapes skip all line and fill writes.
			if (ashape.Type != MsoShapeType.msoGroup)
			{
				ashape.Line.Visible = ((!snapshot.LineVisible) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
				if (snapshot.LineVisible)
				{
					ashape.Line.ForeColor.RGB = snapshot.LineColor;
				}
				ashape.Fill.Visible = ((!snapshot.FillVisible) ? MsoTriState.msoFalse : MsoTriState.msoTrue);
				// Fill colour is written only for a visible, non-mixed fill. The transparency
				// check reads the fill after Visible was just set, so it follows the snapshot's
				// FillVisible.
				if (snapshot.FillVisible && ashape.Fill.Type != MsoFillType.msoFillMixed)
				{
					ashape.Fill.ForeColor.RGB = snapshot.FillColor;
				}
				if (ashape.Fill.Visible == MsoTriState.msoTrue && ashape.Fill.Type != MsoFillType.msoFillMixed)
				{
					ashape.Fill.Transparency = snapshot.FillTransparency;
				}
			}
			return true;
		}
		catch
		{
		}
		return true;
	}
}
