using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

namespace SyvoMex
{
    /// <summary>
    /// Called while an effect is copied, when the shapes of srLeft were replaced by those of
    /// srRight, so the caller can bring its own shape list up to date.
    /// </summary>
    public delegate void UpdateShapeCollects(ref List<Shape> shapes, ShapeRange srLeft, ShapeRange srRight);
}
