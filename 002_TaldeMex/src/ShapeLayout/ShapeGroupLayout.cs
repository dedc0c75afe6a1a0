/*
 * Moves a set of PowerPoint shapes so they keep their offsets from the first shape, which serves
 * as the reference. Either constructor records the reference's position and size, and each shape's
 * offset from it. Arrange is meant to run later, after the reference may have been resized or
 * moved. It scales every offset by how much the reference's width and height changed, or keeps the
 * offsets unscaled when force is set. Groups among the shapes get a fresh instance over their
 * items, so nested groups are handled recursively.
 */
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using ShapeArrangement;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ShapeLayout
{
    class ShapeGroupLayout
    {
        private List<Microsoft.Office.Interop.PowerPoint.Shape> listShapes;
        private Microsoft.Office.Interop.PowerPoint.Shape shEtalon;
        private Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SizeF> dicVectors;
        /// <summary>
        /// Reference width and height as captured at construction; Arrange divides the reference's
        /// current size by these to get the scale factors.
        /// </summary>
        SizeF sEtalon;
        bool force;
        SizeF sShEtalon;

        /// <summary>
        /// сдвинуть и растянуть объекты пропорционально первому объекту коллекции
        /// </summary>
        /// <param name="slR"></param>
        /// <param name="force"> force=true - точно сдвинуть в координаты первого объекта без растягивания</param>
        public ShapeGroupLayout(Microsoft.Office.Interop.PowerPoint.ShapeRange slR, bool force = false)
        {
            listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            dicVectors = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SizeF>();
            sEtalon = System.Drawing.SizeF.Empty;
            sShEtalon = System.Drawing.SizeF.Empty;
            this.force = force;

            listShapes = ShapeArranger.GetInstance().ListShapes(slR);
            // The first shape is the reference, so an empty list throws here; its own offset is
            // (0,0), so it ends exactly at the reference's current position.
            shEtalon = listShapes[0];
            sShEtalon = new SizeF(shEtalon.Left, shEtalon.Top);
            sEtalon = new SizeF(shEtalon.Width, shEtalon.Height);

            foreach (var item in listShapes)
            {
                // Offsets are keyed by shape, so a shape listed twice makes Add throw.
                dicVectors.Add(item, new SizeF(item.Left - shEtalon.Left, item.Top - shEtalon.Top));
            }
        }

        public ShapeGroupLayout(List<Microsoft.Office.Interop.PowerPoint.Shape> slR, bool force = false)
        {
            listShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            dicVectors = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, SizeF>();
            sEtalon = System.Drawing.SizeF.Empty;
            sShEtalon = System.Drawing.SizeF.Empty;
            this.force = force;

            listShapes = slR;
            shEtalon = listShapes[0];
            sShEtalon = new SizeF(shEtalon.Left, shEtalon.Top);
            sEtalon = new SizeF(shEtalon.Width, shEtalon.Height);

            foreach (var item in listShapes)
            {
                dicVectors.Add(item, new SizeF(item.Left - shEtalon.Left, item.Top - shEtalon.Top));
            }
        }

        public bool Arrange()
        {
            if (!PowerPointHelpers.IsShapeAccessible(shEtalon))
                return false;

            // Example: the reference was 100 wide and is now 150, so kW is 1.5 and a shape that
            // sat 40 to its right ends 60 to the right of its current left.
            var kW = shEtalon.Width / sEtalon.Width;
            var kH = shEtalon.Height / sEtalon.Height;

            foreach (var itm in dicVectors)
            {
                if (PowerPointHelpers.IsShapeAccessible(itm.Key))
                {

                    // Positions are measured from the reference's current left and top, so a moved
                    // reference carries the other shapes with it.
                    itm.Key.Left = shEtalon.Left + (force ? 1 : kW) * itm.Value.Width;
                    itm.Key.Top = shEtalon.Top + (force ? 1 : kH) * itm.Value.Height;

                    // если это группа - запускаем разворот внутри нее
                    if (itm.Key.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        var arr = itm.Key.GroupItems.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().ToList();
                        // Groups with a single item are skipped; the nested instance is built and
                        // run at once, so its factors come out as 1 and item offsets are reapplied
                        // relative to the group's first item.
                        if (arr.Count > 1)
                        {
                            var cls = new ShapeGroupLayout(arr);
                            cls.Arrange();
                        }
                    }
                }
            }
            return true;
        }
    }
}
