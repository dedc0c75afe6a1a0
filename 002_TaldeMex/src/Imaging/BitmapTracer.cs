namespace Imaging {
/// <summary>
/// Wraps one source image, loaded from a file or exported from a PowerPoint shape, and turns it
/// into a filled vector silhouette. The constructor pads the image and picks a trace mode;
/// SaveToTempFile then traces, collects regions and draws.
/// </summary>
internal class BitmapTracer : System.IDisposable {
    /// <summary>
    /// Boolean grid returned by whichever trace call init chose; draw returns early while it is
    /// still null.
    /// </summary>
    private bool[,] charArray;
    /// <summary>
    /// One ArrayList per traced region, each holding PathSegment arrays; drawLine treats the first
    /// array as the region's main contour and appends the rest to it.
    /// </summary>
    private System.Collections.ArrayList cList;
    private int threshold;
    /// <summary>
    /// Selects the trace in init: 0 traces oImg by alpha, 1 traces copyImg by threshold, any other
    /// value traces copyImg by color. Both constructors only ever assign 0 or 1.
    /// </summary>
    private int orient;
    private System.Drawing.Color traceColor;
    private System.Drawing.Color gridColor;
    /// <summary>
    /// Passed to TraceColor as gridSize + 1, so the default of 10 becomes 11.
    /// </summary>
    private int gridSize;
    /// <summary>
    /// Padded copy drawn over a white background (bleachFlag false); it feeds the threshold and
    /// color traces.
    /// </summary>
    private System.Drawing.Bitmap copyImg;
    /// <summary>
    /// Padded copy that keeps transparency (bleachFlag true); it feeds the alpha trace.
    /// </summary>
    private System.Drawing.Bitmap oImg;
    private System.Drawing.Bitmap resultImg;
    private bool isCreateVideo;

    public void Dispose()
    {
        if (copyImg != null)
        {
            copyImg.Dispose();
        }
        if (oImg != null)
        {
            oImg.Dispose();
        }
        if (resultImg != null)
        {
            resultImg.Dispose();
        }
    }

    /// <summary>
    /// All failures are swallowed, so a bad path leaves the bitmaps null, and init then traces
    /// nothing.
    /// </summary>
    public BitmapTracer(string filePath, bool isCreateVid = false)
    {

        threshold = 220;
        orient = 1;
        traceColor = System.Drawing.Color.White;
        gridColor = System.Drawing.Color.LightGray;
        gridSize = 10;

        try
        {
            isCreateVideo = isCreateVid;
            copyImg = new System.Drawing.Bitmap(filePath);
            oImg = new System.Drawing.Bitmap(filePath);

            // A top-left pixel with red 0 (black, or fully transparent black) picks the alpha
            // trace; a white corner with red 255 picks the threshold trace.
            if (oImg.GetPixel(0, 0).R == 0)
            {
                orient = 0;
            }
            else
            {
                orient = 1;
            }

            convertFillColor(ref copyImg, false);
            convertFillColor(ref oImg, true);

            // The input file is deleted once loaded, and any failure to delete is ignored.
            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    System.IO.File.Delete(filePath);
                }
                catch { }
            }
        }catch { }
    }

    public BitmapTracer(Microsoft.Office.Interop.PowerPoint.Shape shape, bool isCreateVid = false)
    {

        threshold = 220;
        orient = 1;
        traceColor = System.Drawing.Color.White;
        gridColor = System.Drawing.Color.LightGray;
        gridSize = 10;
        try
        {
            isCreateVideo = isCreateVid;
            string tempPath = System.IO.Path.GetTempPath();
            // Both names use the current tick count, and the two exports differ only in their
            // boolean argument to ExportShape.
            string tempPath2 = tempPath + string.Format("_TPCopy_{0}.png", System.DateTimeOffset.Now.Ticks);
            string tempPath3 = tempPath + string.Format("_TPObjectCopy_{0}.png", System.DateTimeOffset.Now.Ticks);
            
            PowerPointClipboard.PowerPointHelper2.ExportShape(shape, tempPath2, false, 0, 0);
            PowerPointClipboard.PowerPointHelper2.ExportShape(shape, tempPath3, true, 0, 0);
            copyImg = new System.Drawing.Bitmap(tempPath2);
            oImg = new System.Drawing.Bitmap(tempPath3);
            convertFillColor(ref copyImg, false);
            convertFillColor(ref oImg, true);
            
            if (System.IO.File.Exists(tempPath2))
            {
                try
                {
                    System.IO.File.Delete(tempPath2);
                }
                catch { }
            }
            if (System.IO.File.Exists(tempPath3))
            {
                try
                {
                    System.IO.File.Delete(tempPath3);
                }
                catch { }
            }
            // Pictures, linked pictures and visible picture or texture fills are traced by
            // brightness threshold; every other shape is traced by alpha.
            if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture) || ((shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) && ((shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture) || (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured))))
            {
                orient = 1;
            }
            else
            {
                orient = 0;
            }
        }catch { }
        
    }

    /// <summary>
    /// Re-runs the whole trace on each call and returns null when nothing was produced, for example
    /// when the constructor failed to load the bitmaps.
    /// </summary>
    public string SaveToTempFile()
    {
        init();

        if (resultImg == null)
        {
            return null;
        }

        string tmpPath = System.IO.Path.GetTempPath() + "_TraceVideoCreator_" +
            System.Guid.NewGuid().ToString() + ".avi";
        resultImg.Save(tmpPath);

        return tmpPath;
    }

    /// <summary>
    /// Replaces the caller's bitmap through ref and disposes the old one. Width and height come
    /// from CssPixelsToPoints and the image is scaled into that box. A margin of ScaleIntToDpi(4)
    /// is left on each side; if that returns 4 and the size is 100x50, the canvas is 108x58 with
    /// the image at (4,4).
    /// </summary>
    private void convertFillColor(ref System.Drawing.Bitmap bmpdata, bool bleachFlag)
    {
        int width = (int)Layout.GeometryHelper.CssPixelsToPoints(bmpdata.Width);
        int height = (int)Layout.GeometryHelper.CssPixelsToPoints(bmpdata.Height);

        System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(width + Layout.GeometryHelper.ScaleIntToDpi(8), height + Layout.GeometryHelper.ScaleIntToDpi(8));
        System.Drawing.Rectangle imgRect = new System.Drawing.Rectangle(Layout.GeometryHelper.ScaleIntToDpi(4), Layout.GeometryHelper.ScaleIntToDpi(4), width, height);
        using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(canvas))
        {
            // A new Bitmap starts fully transparent, so skipping this clear keeps the margins
            // transparent for the alpha trace.
            if (bleachFlag == false)
            {
                graph.Clear(System.Drawing.Color.White);
            }
            graph.DrawImage(bmpdata, imgRect);
            bmpdata.Dispose();
            bmpdata = canvas;
        }
    }

    /// <summary>
    /// cList is rebuilt on every call, so repeated calls never add to the old regions.
    /// </summary>
    private void init()
    {
        cList = new System.Collections.ArrayList();

        bool traced = false;

        if ((orient == 0) && (oImg != null))
        {
            charArray = BitmapTracing.BitmapTracer.TraceAlpha(oImg, 0xff, 10, true, isCreateVideo);
            traced = true;
        }
        else if ((orient == 1) && (copyImg != null))
        {
            charArray = BitmapTracing.BitmapTracer.TraceThreshold(copyImg, threshold, true, isCreateVideo);
            traced = true;
        }
        else if (copyImg != null)
        {
            charArray = BitmapTracing.BitmapTracer.TraceColor(copyImg,
                traceColor, gridSize + 1, true, isCreateVideo);
            traced = true;
        }

        if (traced == true)
        {
            // CollectRegions fills cList from the grid, and drawLine later reads it.
            BitmapTracing.BitmapTracer.CollectRegions(charArray, cList);

            draw(true);
        }
    }

    /// <summary>
    /// Builds resultImg from the grid first, because drawLine needs that image as its drawing
    /// surface.
    /// </summary>
    private void draw(bool isClear = false)
    {
        if (charArray == null)
            return;

        resultImg = null;
        resultImg = BitmapTracing.BitmapTracer.ToBitmap(charArray, true);

        drawLine(isClear);
    }

    private void drawLine(bool clear = false)
    {
        
        try
        {
            if ((cList == null) || (resultImg == null) || (copyImg == null))
            {
                return;
            }
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(resultImg);
            // Clearing wipes what ToBitmap drew, so only the filled paths remain; init passes
            // true, giving a transparent background.
            g.Clear(clear ? System.Drawing.Color.Transparent : System.Drawing.Color.White);

            System.Drawing.Drawing2D.GraphicsPath gp21 = new System.Drawing.Drawing2D.GraphicsPath();

            for (int i = 0; i < cList.Count; i++)
            {
                System.Collections.ArrayList ac = (System.Collections.ArrayList)cList[i];
                System.Drawing.Drawing2D.GraphicsPath gp1 = null;
                System.Drawing.Drawing2D.GraphicsPath gp2 = null;
                System.Drawing.Drawing2D.GraphicsPath gp3 = null;

                for (int j = 0; j < ac.Count; j++)
                {
                    // Each region's first segment array becomes gp1; later arrays go into a fresh
                    // gp2 that is appended to gp1 below.
                    if (j == 0)
                    {
                        gp1 = new System.Drawing.Drawing2D.GraphicsPath();
                        gp3 = gp1;
                    }
                    else
                    {
                        gp2 = new System.Drawing.Drawing2D.GraphicsPath();
                        gp3 = gp2;
                    }
                    BitmapTracing.BitmapTracer.PathSegment[] segments = (BitmapTracing.BitmapTracer.PathSegment[])ac[j];
                    // Scale factor of 1, so trace coordinates pass through unchanged.
                    float p = 1f;
                    for (int z = 0; z < segments.Length; z++)
                    {
                        // Bezier segments use both control points; any other kind becomes a
                        // straight line from StartPoint to EndPoint.
                        if (segments[z].Kind == BitmapTracing.BitmapTracer.PathNodeKind.BEZIER)
                        {
                            gp3.AddBezier((float)segments[z].StartPoint.X * p, (float)segments[z].StartPoint.Y * p,
                                            (float)segments[z].ControlPoint1.X * p, (float)segments[z].ControlPoint1.Y * p,
                                            (float)segments[z].ControlPoint2.X * p, (float)segments[z].ControlPoint2.Y * p,
                                            (float)segments[z].EndPoint.X * p, (float)segments[z].EndPoint.Y * p);
                        }
                        else
                        {
                            gp3.AddLine((float)segments[z].StartPoint.X * p, (float)segments[z].StartPoint.Y * p,
                                            (float)segments[z].EndPoint.X * p, (float)segments[z].EndPoint.Y * p);
                        }
                    }

                    if (j > 0)
                    {
                        // Passing false appends the inner contour as a separate figure. Under
                        // GraphicsPath's default alternate fill mode, a contour lying inside the
                        // outer one is left as a hole.
                        gp1.AddPath(gp2, false);

                    }
                }

                gp21.AddPath(gp1, false);
            }
            // Every region is filled in one call with gridColor, light gray by default.
            g.FillPath(new System.Drawing.SolidBrush(gridColor), gp21);
        }
        catch (System.SystemException)
        {
        }
    }
}
}
