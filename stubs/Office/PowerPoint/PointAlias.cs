// Goes with the Microsoft.Office.Interop.PowerPoint stand-in (PowerPoint is the host and NuGet serves no
// PowerPoint interop): that namespace holds a chart type named Point, as the real interop does, and the
// add-in's files import both it and System.Drawing while meaning System.Drawing.Point whenever they write
// Point unqualified (the chart point is always written Microsoft.Office.Interop.PowerPoint.Point). This
// alias keeps those unqualified names on System.Drawing.Point.
global using Point = System.Drawing.Point;
