/*
 * Declares the MergeMode enumeration nested in the partial ShapeArranger class, listing five ways
 * of merging shapes.
 */
using System;
using KS3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Math = System.Math;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.CodeDom;
using Dbg = System.Diagnostics.Debug;
using PowerPointApplication = Microsoft.Office.Interop.PowerPoint.Application;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ShapeArrangement;
namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        public enum MergeMode
        {
            /// <summary>
            /// Members have no explicit values, so they number 0 to 4 in declaration order;
            /// reordering or inserting members changes any stored integer values.
            /// </summary>
            ShapesUnion,
            ShapesCombine,
            ShapesFragment,
            ShapesIntersect,
            ShapesSubtract

        }

        
    }
}
