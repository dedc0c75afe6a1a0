/*
 * Places six PowerPoint shapes as the faces of a box and gives each a 3-D rotation so that
 * together they look like one solid. The constructor takes the faces from the list in a fixed
 * order: front, back, two sides, two caps. SetSize, SetPosition and SetRotation store new values
 * and call ApplyLayout, which sizes and places every face from the stored fields and then
 * reapplies the stored angles through ApplyRotations. All faces are laid out flat around the same
 * centre point, and the rotations are what set them apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PowerPointShapeLayout;

internal class ShapeLayoutArranger
{
	private float _left;

	private float _top;

	private float _width;

	private float _depth;

	private float _height;

	/// <summary>
	/// The rotation angles start at zero, so a layout applied before any SetRotation leaves every
	/// angle at its base offset.
	/// </summary>
	private float _rotationX;

	private float _rotationY;

	private float _rotationZ;

	private Shape _frontFace;

	private Shape _backFace;

	private Shape _sideFaceA;

	private Shape _sideFaceB;

	private Shape _capFaceA;

	private Shape _capFaceB;

	/// <summary>
	/// The list needs at least six shapes, because ElementAt throws if there are fewer. Any shapes
	/// after the sixth are ignored.
	/// </summary>
	public ShapeLayoutArranger(List<Shape> shapes, float left, float top, float width, float depth, float height)
	{
		_left = left;
		_top = top;
		_width = width;
		_depth = depth;
		_height = height;
		_frontFace = shapes.ElementAt(0);
		_backFace = shapes.ElementAt(1);
		_sideFaceA = shapes.ElementAt(2);
		_sideFaceB = shapes.ElementAt(3);
		_capFaceA = shapes.ElementAt(4);
		_capFaceB = shapes.ElementAt(5);
	}

	public void ApplyLayout()
	{
		_frontFace.Left = _left;
		_frontFace.Top = _top;
		_frontFace.Width = _width;
		_frontFace.Height = _height;
		_backFace.Left = _left;
		_backFace.Top = _top;
		_backFace.Width = _frontFace.Width;
		_backFace.Height = _frontFace.Height;
		// Side faces are height wide and depth high, centred on the front rectangle. Example: left
		// 100, top 50, width 200, height 80 and depth 40 give Left 100 + (200 - 80) / 2 = 160 and
		// Top 50 + (80 - 40) / 2 = 70.
		_sideFaceA.Left = _left + (_width - _height) / 2f;
		_sideFaceA.Top = _top + (_height - _depth) / 2f;
		_sideFaceA.Width = _height;
		_sideFaceA.Height = _depth;
		_sideFaceB.Left = _sideFaceA.Left;
		_sideFaceB.Top = _sideFaceA.Top;
		_sideFaceB.Width = _sideFaceA.Width;
		_sideFaceB.Height = _sideFaceA.Height;
		// Caps take the front width and the side depth, with the same vertical centring as the
		// sides. With the numbers above they sit at Left 100, Top 70 and measure 200 by 40.
		_capFaceA.Left = _left;
		_capFaceA.Top = _top + (_height - _depth) / 2f;
		_capFaceA.Width = _width;
		_capFaceA.Height = _depth;
		_capFaceB.Left = _capFaceA.Left;
		_capFaceB.Top = _capFaceA.Top;
		_capFaceB.Width = _capFaceA.Width;
		_capFaceB.Height = _capFaceA.Height;
		// Passing the stored angles means a resize or move keeps the current rotation.
		ApplyRotations(_rotationX, _rotationY, _rotationZ);
	}

	public void SetRotation(float rotationX, float rotationY, float rotationZ)
	{
		_rotationX = rotationX;
		_rotationY = rotationY;
		_rotationZ = rotationZ;
		ApplyLayout();
	}

	/// <summary>
	/// Unlike SetRotation, this does not call ApplyLayout, so it changes only the 3-D angles. It
	/// still stores them for later layouts.
	/// </summary>
	public void ApplyRotations(float rotationX, float rotationY, float rotationZ)
	{
		_rotationX = rotationX;
		_rotationY = rotationY;
		_rotationZ = rotationZ;
		float rotX = _rotationX;
		float rotY = _rotationY;
		float rotZ = _rotationZ;
		_frontFace.ThreeD.RotationX = rotX;
		_frontFace.ThreeD.RotationY = rotY;
		_frontFace.ThreeD.RotationZ = rotZ;
		// Perspective is switched on for the front face only. The other faces just get the same
		// preset camera.
		_frontFace.ThreeD.Perspective = MsoTriState.msoTrue;
		_frontFace.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
		// The back face is turned 180 degrees on X, with Y and Z negated. For example, rotations
		// 10, 20, 30 give 190, -20, -30.
		float backRotationX = rotX + 180f;
		float backRotationY = rotY * -1f;
		float backRotationZ = rotZ * -1f;
		_backFace.ThreeD.RotationX = backRotationX;
		_backFace.ThreeD.RotationY = backRotationY;
		_backFace.ThreeD.RotationZ = backRotationZ;
		_backFace.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
		// The caps are turned a quarter turn on X in opposite directions, and the Y and Z angles
		// swap roles. With 10, 20, 30, cap A gets 100, 30, -20 and cap B gets -80, -30, 20.
		float capARotationX = rotX + 90f;
		float capARotationY = rotZ;
		float capARotationZ = rotY * -1f;
		float capBRotationX = rotX - 90f;
		float capBRotationY = rotZ * -1f;
		float capBRotationZ = rotY;
		// The sides share X + 90 and Z = -Y and differ only in Y, which is Z - 90 or Z + 90. With
		// 10, 20, 30 that gives 100, -60, -20 and 100, 120, -20.
		float sideARotationX = rotX + 90f;
		float sideARotationY = rotZ - 90f;
		float sideARotationZ = rotY * -1f;
		float sideBRotationX = rotX + 90f;
		float sideBRotationY = rotZ + 90f;
		float sideBRotationZ = rotY * -1f;
		_sideFaceA.ThreeD.RotationX = sideARotationX;
		_sideFaceA.ThreeD.RotationY = sideARotationY;
		_sideFaceA.ThreeD.RotationZ = sideARotationZ;
		_sideFaceA.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
		_sideFaceB.ThreeD.RotationX = sideBRotationX;
		_sideFaceB.ThreeD.RotationY = sideBRotationY;
		_sideFaceB.ThreeD.RotationZ = sideBRotationZ;
		_sideFaceB.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
		_capFaceA.ThreeD.RotationX = capARotationX;
		_capFaceA.ThreeD.RotationY = capARotationY;
		_capFaceA.ThreeD.RotationZ = capARotationZ;
		_capFaceA.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
		_capFaceB.ThreeD.RotationX = capBRotationX;
		_capFaceB.ThreeD.RotationY = capBRotationY;
		_capFaceB.ThreeD.RotationZ = capBRotationZ;
		_capFaceB.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
	}

	public void SetSize(float width, float depth, float height)
	{
		_width = width;
		_depth = depth;
		_height = height;
		ApplyLayout();
	}

	public void SetPosition(float left, float top)
	{
		_top = top;
		_left = left;
		ApplyLayout();
	}

	/// <summary>
	/// Pairs a label string with an integer index. The label defaults to the empty string.
	/// </summary>
	private class LabelBox
	{
		public string Label = "";

		public int Index;

		public LabelBox(string label = "")
		{
			Label = label;
		}
	}
}
