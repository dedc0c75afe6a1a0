/*
 * Holds one captured state of a shape, whose fields ShapeTracker reads and writes. Clone makes a
 * shallow copy, which suffices because the only reference field is a string.
 */
using System.Runtime.CompilerServices;

namespace ShapeState;

internal class ShapeSnapshot
{
	public bool IsVisible;

	public float CenterX;

	public float CenterY;

	public float Width;

	public float Height;

	public float Rotation;

	public bool FillVisible;

	public int FillColor;

	public bool LineVisible;

	public int LineColor;

	public float FillTransparency;

	public string FontName;

	public int FontColor;

	public float FontSize;

	public bool FontBold;

	public bool FontItalic;

	public bool FontUnderline;

	public bool IsTransparentText;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public object Clone()
	{
		return MemberwiseClone();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShapeSnapshot()
	{
		IsVisible = true;
		CenterX = -1f;
		CenterY = -1f;
		// A Width and Height of -1 make ApplySnapshotTo leave a shape's size unchanged until real
		// values are captured.
		Width = -1f;
		Height = -1f;
		FillVisible = true;
		FillColor = -1;
		LineVisible = true;
		LineColor = -1;
		FontName = "";
		FontSize = 10f;
	}
}
