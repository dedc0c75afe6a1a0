/*
 * Reads and rewrites a shape's gradient or picture-fill settings by going through the clipboard:
 * the shape is copied, the "Art::ShapeID" clipboard data is opened as a zip package, and its
 * content.xml is parsed. ReadGradientFromClipboard only inspects that XML, while
 * WriteGradientXmlAndPaste edits it, puts the package back on the clipboard, pastes a temporary
 * shape and transfers its formatting onto the original. Both depend on the clipboard as shared
 * state, so the copy must come before the read and nothing else may replace the clipboard in
 * between. The remaining methods work on text: they pour a string into a shape's existing runs
 * with optional contrast correction against a background image, apply font names recursively, step
 * font sizes to fit bounds and a line limit, and look a shape up through its "psName" tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using MsoFillType = Microsoft.Office.Core.MsoFillType;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using PowerPointClipboard;
using ColorParsing;
using PowerPointTools2;
using Conversion;
using System.Runtime.CompilerServices;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Returns 4 for a solid fill and -1 for any other non-gradient fill, for a failure, or
        /// when nothing is recognised. Otherwise it returns 1, 2 or 3 from the p:bg type (linear,
        /// path, rect), or 0 when an a:blipFill child is found. Geometry from p:bg/a:off goes into
        /// b, and geometry from p:xfrm goes into c. For a:blipFill, b.X and b.Y carry dpi and
        /// rotWithShape instead of geometry. Fields whose attribute is missing keep the values the
        /// caller passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ReadGradientFromClipboard(Shape a, ref RectangleF b, ref RectangleF c)
        {

            try
            {
                // The solid case returns before the copy, so the clipboard is left untouched for
                // solid fills.
                if (a.Fill.Type == MsoFillType.msoFillSolid)
                {
                    return 4;
                }
                else if (a.Fill.Type != MsoFillType.msoFillGradient)
                {

                    return -1;
                }
                // Copying is what fills the clipboard, and the "Art::ShapeID" data read next is
                // treated as a zip package holding content.xml.
                PowerPointHelper2.CopyShape(a);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                //注意，这个必须在copy之后

                ms = System.Windows.Forms.Clipboard.GetData("Art::ShapeID") as System.IO.MemoryStream;

                // GetData yields null when that format is absent or its data is not a
                // MemoryStream. This is reported the same way as a non-gradient fill.
                if (ms == null)
                {
                    return -1;
                }

                // g is overwritten by every match while the children are walked in document order,
                // so a later p:bg or a:blipFill wins over an earlier one. A p:bg whose type is not
                // one of the three known values leaves g as it was.
                int g = -1;
                // A failure inside this block ends parsing but still returns g as reached so far,
                // and b and c keep whatever was already assigned. Causes include an unreadable
                // zip, malformed XML, or a non-integer attribute that makes Convert.ToInt32 throw.
                try
                {
                    // The clipboard stream is rewound because ZipFile.Read starts at the current
                    // position.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    ms.Flush();
                    using (var zip = Ionic.Zip.ZipFile.Read(ms))
                    {

                        if (zip != null)
                        {
                            // Only the content.xml entry is examined, and a missing entry falls
                            // through to return -1 through g.
                            var entry = zip["content.xml"];
                            if (entry != null && !entry.IsDirectory)
                            {
                                System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
                                entry.Extract(ms2);
                                ms2.Seek(0, System.IO.SeekOrigin.Begin);
                                var xd = new System.Xml.XmlDocument();
                                // With no resolver, XmlDocument does not fetch external DTDs or
                                // entities while loading.
                                xd.XmlResolver = null;
                                xd.Load(ms2);
                                // GetElementsByTagName compares the qualified name literally, so
                                // these lookups only match when the package uses the "p:" and "a:"
                                // prefixes.
                                var dwNodes = xd.GetElementsByTagName("p:cSld");
                                if (dwNodes == null || dwNodes.Count == 0)
                                {
                                    ms.Dispose();
                                    ms2.Dispose();
                                    return -1;
                                }
                                // Only the first p:cSld is used, and only its direct children are
                                // checked, not deeper descendants.
                                var rootNode = dwNodes[0];
                                if (rootNode.ChildNodes.Count > 0)
                                {
                                    foreach (System.Xml.XmlNode dwItem in rootNode.ChildNodes)
                                    {
                                        if (dwItem.Name == "p:bg")
                                        {
                                            if (dwItem.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                var xe = (System.Xml.XmlElement)dwItem;
                                                if (xe.HasAttribute("type"))
                                                {
                                                    var att = xe.GetAttribute("type");
                                                    switch (att)
                                                    {
                                                        case "linear":

                                                            g = 1;
                                                            break;
                                                        case "path":
                                                            g = 2;
                                                            break;
                                                        case "rect":
                                                            g = 3;
                                                            break;

                                                    }

                                                    // The offsets are read only when the type was
                                                    // recognised, and only from direct a:off children of
                                                    // p:bg.
                                                    if (g != -1 && dwItem.HasChildNodes)
                                                    {
                                                        foreach (System.Xml.XmlNode node2 in dwItem.ChildNodes)
                                                        {
                                                            if (node2.Name == "a:off")
                                                            {
                                                                var xe2 = (System.Xml.XmlElement)node2;
                                                                if (xe2.HasAttribute("x"))
                                                                {
                                                                    // x and y are stored as is, and Width becomes cx
                                                                    // minus the just-assigned X, so cx is treated as a
                                                                    // right edge. For example, x=100 and cx=400 give
                                                                    // X=100 and Width=300. If x is absent, the caller's
                                                                    // b.X is subtracted instead.
                                                                    b.X = Convert.ToInt32(xe2.GetAttribute("x"));
                                                                }
                                                                if (xe2.HasAttribute("y"))
                                                                {
                                                                    b.Y = Convert.ToInt32(xe2.GetAttribute("y"));
                                                                }
                                                                if (xe2.HasAttribute("cx"))
                                                                {
                                                                    b.Width = Convert.ToInt32(xe2.GetAttribute("cx")) - b.Left;
                                                                }
                                                                if (xe2.HasAttribute("cy"))
                                                                {
                                                                    b.Height = Convert.ToInt32(xe2.GetAttribute("cy")) - b.Top;
                                                                }
                                                            }
                                                        }

                                                    }

                                                }

                                            }


                                        }
                                        else if (dwItem.Name == "p:xfrm")
                                        {
                                            if (dwItem.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                var xe1 = (System.Xml.XmlElement)dwItem;
                                                if (xe1.HasAttribute("x"))
                                                {
                                                    // This uses the same arithmetic as the a:off case,
                                                    // but fills c from the attributes of the p:xfrm
                                                    // element itself.
                                                    c.X = Convert.ToInt32(xe1.GetAttribute("x"));
                                                }
                                                if (xe1.HasAttribute("y"))
                                                {
                                                    c.Y = Convert.ToInt32(xe1.GetAttribute("y"));
                                                }

                                                if (xe1.HasAttribute("cx"))
                                                {
                                                    c.Width = Convert.ToInt32(xe1.GetAttribute("cx")) - c.Left;
                                                }
                                                if (xe1.HasAttribute("cy"))
                                                {
                                                    c.Height = Convert.ToInt32(xe1.GetAttribute("cy")) - c.Top;
                                                }
                                            }
                                        }
                                        else if (dwItem.Name == "a:blipFill")
                                        {
                                            // a:blipFill forces g to 0 whatever p:bg set. Its dpi
                                            // and rotWithShape values are parsed as integers, so
                                            // any other text, such as "true", throws and ends
                                            // parsing through the inner catch.
                                            g = 0;
                                            var xe3 = (System.Xml.XmlElement)dwItem;
                                            if (xe3.HasAttribute("dpi"))
                                            {
                                                b.X = Convert.ToInt32(xe3.GetAttribute("dpi"));
                                            }
                                            if (xe3.HasAttribute("rotWithShape"))
                                            {
                                                b.Y = Convert.ToInt32(xe3.GetAttribute("rotWithShape"));
                                            }


                                        }

                                    }
                                }
                            }
                        }
                        ms.Dispose();

                    }

                }
                catch
                {
                }


                // The result is the last code matched, even when parsing stopped part way.
                return g;
            }
            catch
            {

            }
            // Reached when the COM calls on a.Fill or the copy itself throw.
            return -1;

        }

        /// <summary>
        /// note：大小和位置，及为渐变样式
        /// </summary>
        /// <param name="a"></param>
        /// <param name="applyToXfrm"></param>
        /// <param name="gradientType">-1为不改变,0为blipFill,1为linear,2:path,3:rect</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteGradientXmlAndPaste(Shape a, bool applyToXfrm, int gradientType, int offX = -1, int offY = -1, int extCX = -1, int extCY = -1)
        {
            // Edits the copied package and reapplies it to a. A value of -1 for gradientType or
            // any offset means "leave as is", so -1 can never be written as a value. The offsets
            // are written as absolute attributes, so to write back a rectangle obtained from
            // ReadGradientFromClipboard, pass Right and Bottom as extCX and extCY. For example,
            // X=100 and Width=300 require extCX=400.
            try
            {
                // Non-gradient shapes are skipped, so the blipFill branch (gradientType 0) also
                // runs only on a gradient-filled shape.
                if (a.Fill.Type != MsoFillType.msoFillGradient)
                {
                    return;
                }
                PowerPointHelpers.StartUndoEntry();
                // The parent Shapes collection is the paste target, so the temporary copy is
                // created in the same container as a.
                Microsoft.Office.Interop.PowerPoint.Shapes sps = PowerPointHelpers.GetParentShapes(a);
                PowerPointHelper2.CopyShape(a);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                //注意，这个必须在copy之后

                ms = System.Windows.Forms.Clipboard.GetData("Art::ShapeID") as System.IO.MemoryStream;

                if (ms == null)
                {
                    return;
                }
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                ms.Flush();
                using (var zip = Ionic.Zip.ZipFile.Read(ms))
                {

                    if (zip != null)
                    {
                        var entry = zip["content.xml"];
                        if (entry != null && !entry.IsDirectory)
                        {
                            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
                            entry.Extract(ms2);
                            ms2.Seek(0, System.IO.SeekOrigin.Begin);
                            var xd = new System.Xml.XmlDocument();
                            xd.XmlResolver = null;
                            xd.Load(ms2);
                            var dwNodes = xd.GetElementsByTagName("p:cSld");
                            if (dwNodes == null || dwNodes.Count == 0)
                            {
                                ms.Dispose();
                                ms2.Dispose();
                                return;
                            }
                            var rootNode = dwNodes[0];
                            if (rootNode.ChildNodes.Count > 0)
                            {

                                // gType starts from the package's existing p:bg type, as
                                // ReadGradientFromClipboard reads it. If it stays -1, no geometry
                                // is written unless gradientType is given.
                                int gType = -1;
                                foreach (System.Xml.XmlNode dwItem in rootNode.ChildNodes)
                                {
                                    if (dwItem.Name == "p:bg")
                                    {
                                        if (dwItem.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            var xe = (System.Xml.XmlElement)dwItem;
                                            if (xe.HasAttribute("type"))
                                            {
                                                var att = xe.GetAttribute("type");
                                                switch (att)
                                                {
                                                    case "linear":

                                                        gType = 1;
                                                        break;
                                                    case "path":
                                                        gType = 2;
                                                        break;
                                                    case "rect":
                                                        gType = 3;
                                                        break;

                                                }

                                            }

                                        }
                                    }

                                }
                                // An explicit gradientType replaces gType, but the type attribute
                                // is rewritten only for 1, 2 or 3 and only where it already
                                // exists. A gradientType of 0 switches the edits below to the
                                // a:blipFill branch without touching p:bg.
                                if (gradientType != -1)
                                {
                                    gType = gradientType;
                                    foreach (System.Xml.XmlNode dwItem in rootNode.ChildNodes)
                                    {
                                        if (dwItem.Name == "p:bg")
                                        {
                                            if (dwItem.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                var xe = (System.Xml.XmlElement)dwItem;
                                                if (xe.HasAttribute("type"))
                                                {

                                                    switch (gradientType)
                                                    {
                                                        case 1:
                                                            xe.SetAttribute("type", "linear");
                                                            break;
                                                        case 2:
                                                            xe.SetAttribute("type", "path");
                                                            break;
                                                        case 3:
                                                            xe.SetAttribute("type", "rect");
                                                            break;

                                                    }

                                                }

                                            }
                                        }

                                    }
                                }
                                if (gType > -1)
                                {
                                    // With all four values at -1 no attribute is set, but the
                                    // document is still saved and reapplied, so a type change on
                                    // its own still takes effect.
                                    if (offX != -1 || offY != -1 || extCX != -1 || extCY != -1)
                                    {
                                        foreach (System.Xml.XmlNode dwItem in rootNode.ChildNodes)
                                        {
                                            // applyToXfrm chooses the target. When false, the
                                            // a:off children of p:bg are edited. When true, the
                                            // p:xfrm element is edited. Both require a gradient
                                            // type above 0.
                                            if (dwItem.Name == "p:bg" && applyToXfrm == false && gType > 0)//线性等
                                            {
                                                // An empty p:bg gets a new a:blipFill child, using
                                                // the namespace bound to "a" at that node. Values
                                                // are then written only to children named a:off.
                                                if (dwItem.HasChildNodes == false)
                                                {
                                                    var xe31 = xd.CreateElement("a:blipFill", dwItem.GetNamespaceOfPrefix("a"));
                                                    dwItem.AppendChild(xe31);

                                                }
                                                if (dwItem.HasChildNodes)
                                                {

                                                    foreach (System.Xml.XmlNode node2 in dwItem.ChildNodes)
                                                    {
                                                        if (node2.Name == "a:off")
                                                        {
                                                            var xe2 = (System.Xml.XmlElement)node2;
                                                            if (offX != -1)
                                                            {
                                                                // Each value is written only when it differs from
                                                                // -1, so a partial update such as offX alone leaves
                                                                // y, cx and cy untouched.
                                                                xe2.SetAttribute("x", offX.ToString());
                                                            }
                                                            if (offY != -1)
                                                            {
                                                                xe2.SetAttribute("y", offY.ToString());
                                                            }
                                                            if (extCX != -1)
                                                            {
                                                                xe2.SetAttribute("cx", extCX.ToString());
                                                            }
                                                            if (extCY != -1)
                                                            {
                                                                xe2.SetAttribute("cy", extCY.ToString());
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (dwItem.Name == "p:xfrm" && applyToXfrm == true && gType > 0)
                                            {
                                                if (dwItem.NodeType == System.Xml.XmlNodeType.Element)
                                                {
                                                    var xe1 = (System.Xml.XmlElement)dwItem;
                                                    if (offX != -1)
                                                    {
                                                        // Here the attributes go directly onto p:xfrm rather
                                                        // than onto a child element.
                                                        xe1.SetAttribute("x", offX.ToString());
                                                    }
                                                    if (offY != -1)
                                                    {
                                                        xe1.SetAttribute("y", offY.ToString());
                                                    }
                                                    if (extCX != -1)
                                                    {
                                                        xe1.SetAttribute("cx", extCX.ToString());
                                                    }
                                                    if (extCY != -1)
                                                    {
                                                        xe1.SetAttribute("cy", extCY.ToString());
                                                    }

                                                }

                                            }
                                            else if (dwItem.Name == "a:blipFill" && gType == 0)
                                            {
                                                // This is the reverse of the read side, where offX
                                                // goes to dpi and offY goes to rotWithShape,
                                                // matching b.X and b.Y there.
                                                var xe3 = (System.Xml.XmlElement)dwItem;
                                                if (offX != -1)
                                                {
                                                    xe3.SetAttribute("dpi", offX.ToString());
                                                }
                                                if (offY != -1)
                                                {


                                                    xe3.SetAttribute("rotWithShape", offY.ToString());
                                                }
                                            }
                                        }
                                    }
                                }


                                // The edited XML is serialised to a fresh stream and rewound so
                                // the zip entry can be refilled from its start.
                                System.IO.MemoryStream outStream = new System.IO.MemoryStream();
                                xd.Save(outStream);
                                outStream.Seek(0, System.IO.SeekOrigin.Begin);
                                outStream.Flush();



                                // UpdateEntry replaces content.xml and keeps the other entries of
                                // the copied package.
                                zip.UpdateEntry("content.xml", outStream);


                                System.IO.MemoryStream ms3 = new System.IO.MemoryStream();
                                // DotNetZip reads an entry's source stream when Save is called, so
                                // outStream has to stay open until this point. It is disposed only
                                // afterwards.
                                zip.Save(ms3);
                                ms3.Seek(0, System.IO.SeekOrigin.Begin);
                                ms3.Flush();
                                try
                                {
                                    // The clipboard is replaced with the modified package and
                                    // stays that way after the method returns. Paste()[1] is the
                                    // first shape the paste created.
                                    System.Windows.Forms.Clipboard.SetData("Art::ShapeID", ms3);

                                    var pp = sps.Paste()[1];
                                    if (pp != null)
                                    {
                                        // PickUp takes the pasted shape's formatting and Apply
                                        // puts it on a. The temporary shape is deleted only after
                                        // Apply, because it is the formatting source. Any failure
                                        // in this sequence is swallowed, which can leave the
                                        // pasted shape in place.
                                        pp.PickUp();

                                        a.Apply();
                                        pp.Delete();
                                    }

                                }
                                catch
                                {
                                }
                                outStream.Dispose();
                                ms3.Dispose();
                            }
                        }
                    }

                }

            }
            catch
            {

            }



        }

        /// <summary>
        ///按照Shape来设置文字内容
        /// </summary>
        /// <param Name="p"></param>
        /// <param Name="testString"></param>
        /// <param Name="backImg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReflowTextRuns(Shape p, string testString, System.Drawing.Bitmap backImg = null)
        {

            // Pours testString into the shape's existing runs in order, so each piece keeps the
            // formatting of the run it replaces. A run receives as many characters as its current
            // text has, ignoring carriage returns and tabs. The last run takes everything that
            // remains, and runs reached after the string is used up are set to empty text.
            List<Microsoft.Office.Core.TextRange2> list = new List<Microsoft.Office.Core.TextRange2>();
            list = GetRunsOfShape(p);


            // index counts the runs visited, and charNum counts the characters of testString
            // already written.
            int index = 0;
            int charNum = 0;

            System.Drawing.SizeF s2 = PowerPointHelpers.GetSlideSize();

            // All filling happens inside this block. With backImg null, the runs are still filled
            // but no color sampling takes place.
            if (list != null)
            {

                // ratio converts slide points to image pixels. For example, an image 1920 px wide
                // on a slide 960 points wide gives 2. The int width divided by the float slide
                // width is a float division.
                float ratio = backImg != null ? backImg.Width / s2.Width : 1;

                SizeF size = new SizeF(p.TextFrame2.TextRange.BoundWidth, p.TextFrame2.TextRange.BoundHeight);
                foreach (Microsoft.Office.Core.TextRange2 item in list)
                {
                    // Runs past the end of the string are blanked rather than removed, so their
                    // formatting objects remain in the shape.
                    if (testString.Length <= charNum)
                    {
                        item.Text = "";
                        index++;
                        continue;
                    }

                    // Carriage returns and tabs are stripped so that paragraph and tab markers do
                    // not count toward the run's capacity.
                    string s = item.Text;
                    s = s.Replace("\r", "");
                    s = s.Replace("\t", "");
                    int len = s.Length;
                    // This is a worked trace. For testString "ABCDEFG" and runs "Hello\r" then
                    // "World", the first run has Length 6, which is not greater than the 7
                    // characters left, so len is 5 and it gets "ABCDE". The second run is last, so
                    // len is 2 and it gets "FG".
                    if (item.Length > testString.Length - charNum || (list.IndexOf(item) == list.Count - 1))
                    {
                        len = testString.Length - charNum;
                    }

                    // len never exceeds the remaining count. Either it is set to that count, or
                    // the stripped length is at most item.Length, which is at most the remaining
                    // count, so Substring stays in range.
                    item.Text = testString.Substring(charNum, len);

                    // Only solid-coloured text is checked. The run's bounds are read after its new
                    // text is set, so the sampled region covers the text as it now stands.
                    if (len > 0 && backImg != null && item.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        int color = PowerPointHelpers.ResolveCoreColorRgb(item.Font.Fill.ForeColor);
                        var fontColor = ColorMatcher.FromBgrHex(color);
                        //算出位置和比例
                        RectangleF newRect = new RectangleF((int)(item.BoundLeft * ratio), (int)(item.BoundTop * ratio), (int)(item.BoundWidth * ratio), (int)(item.BoundHeight * ratio));

                        System.Drawing.Bitmap bitmap = null;
                        try
                        {
                            // Clone throws when the scaled rectangle is not inside the image, and
                            // the catch then leaves the font colour unchanged.
                            bitmap = backImg.Clone(newRect, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            if (bitmap != null)
                            {
                                Color colorAg = ColorParser.GetAverageColor(bitmap);
                                // Text colour and background average are compared. If both are
                                // dark, the text becomes white, and if both are light, it becomes
                                // black. Mixed pairs already contrast and are left alone.
                                if (ColorMatcher.IsDarkBrightness(fontColor) && ColorMatcher.IsDarkBrightness(colorAg))
                                {
                                    item.Font.Fill.ForeColor.RGB = 0x00FFFFFF;
                                }
                                else if (!ColorMatcher.IsDarkBrightness(fontColor) && !ColorMatcher.IsDarkBrightness(colorAg))
                                {
                                    item.Font.Fill.ForeColor.RGB = 0x00000000;
                                }

                            }
                        }
                        catch
                        {

                        }

                        // The bitmap is disposed in its own try so a failure here does not stop
                        // the loop.
                        try
                        {
                            if (bitmap != null)
                            {
                                bitmap.Dispose();
                            }
                        }
                        catch
                        {
                        }


                    }
                    // charNum advances by the number of characters actually written, which is 0
                    // for an empty piece.
                    charNum = charNum + len;


                    index++;
                }
            }
            // Runs are deleted from the end, walking back by index, because the list comes from
            // GetRunsOfShape and may not shrink when a run is deleted.
            if (index < list.Count)
            {
                // del counts the runs after index. The loop deletes list[index + del - 1] down to
                // list[index], so the highest positions go first.
                int del = list.Count - index;
                try
                {
                    while (del-- > 0 && list.Count > 0)
                    {
                        list[index + del].Delete();
                    }
                }
                catch
                {
                }

                // The runs are fetched again after the deletions, and any that still lie past
                // index are deleted in a second pass.
                list = GetRunsOfShape(p);

                del = list.Count - index;
                if (index < list.Count)
                {
                    del = list.Count - index;
                    try
                    {
                        while (del-- > 0 && list.Count > 0)
                        {
                            list[index + del].Delete();
                        }
                    }
                    catch
                    {
                    }
                }

            }



        }
        /// <summary>
        /// Sets font names on a shape's whole text and recurses into containers. Groups are
        /// unwrapped at every level. Table cells and chart shapes are visited once with
        /// fromTableGraph set, which sends them straight to the text branch without further
        /// descent. Any exception is swallowed, and changes already made stay in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyFontToShape(Shape p, string latinFont, string farEastFont = "", bool fromTableGraph = false)
        {
            try
            {
                // Group members are passed with fromTableGraph false, so nested groups, tables and
                // charts inside a group are also handled.
                if (fromTableGraph == false && p.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape newShape in p.GroupItems)
                    {
                        ApplyFontToShape(newShape, latinFont, farEastFont, false);
                    }
                    return;
                }
                else if (fromTableGraph == false && p.Type == MsoShapeType.msoTable)
                {

                    // The table's rows and columns are 1-based, and each cell's shape is visited.
                    for (int i = 1; i <= p.Table.Rows.Count; i++)
                    {
                        for (int j = 1; j <= p.Table.Columns.Count; j++)
                        {
                            Shape newShape = p.Table.Cell(i, j).Shape;
                            ApplyFontToShape(newShape, latinFont, farEastFont, true);
                        }
                    }
                }
                else if (fromTableGraph == false && p.Type == MsoShapeType.msoChart)
                {

                    // Chart shapes are passed with true, so a chart element is only handled if it
                    // has a text frame.
                    foreach (Shape newShape in p.Chart.Shapes)
                    {
                        ApplyFontToShape(newShape, latinFont, farEastFont, true);
                    }
                    return;

                }
                else if (p.HasTextFrame == MsoTriState.msoTrue)
                {
                    // latinFont goes to Name, NameFarEast, NameComplexScript and NameOther.
                    // NameAscii gets farEastFont when it is non-empty and latinFont otherwise.
                    p.TextFrame2.TextRange.Font.Name = latinFont;

                    p.TextFrame2.TextRange.Font.NameFarEast = latinFont;
                    p.TextFrame2.TextRange.Font.NameAscii = string.IsNullOrEmpty(farEastFont) ? latinFont : farEastFont;//西文字体
                    p.TextFrame2.TextRange.Font.NameComplexScript = latinFont;
                    p.TextFrame2.TextRange.Font.NameOther = latinFont;
                }

            }
            catch
            {
            }



        }

        /// <summary>
        /// Adjusts tr's font size in steps of 1 while measuring the bounds of a's whole text range.
        /// First it shrinks until the text fits limitWidth by limitHeight. Then it grows while both
        /// dimensions stay more than 2 below their limits. Finally it shrinks until
        /// GetInstance().CountLines(a) is at most autoFitModel. Each phase is capped at 2000 steps,
        /// and the method always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AutoFitFontSize(Microsoft.Office.Interop.PowerPoint.Shape a, Microsoft.Office.Core.TextRange2 tr, float limitWidth, float limitHeight, int autoFitModel)
        {

            // maxIndex bounds each loop so that a size change with no measurable effect cannot
            // spin forever.
            int maxIndex = 2000;
            float checkHeight = a.TextFrame2.TextRange.BoundHeight;
            float checkWidth = a.TextFrame2.TextRange.BoundWidth;
            // Shrinking continues while either dimension is over its limit.
            while ((checkWidth > limitWidth || checkHeight > limitHeight) && maxIndex > 0)//判断文本的长宽，把字体大小比例缩小
            {

                bool bS = false;
                // The size never drops below 1. For example, 1.5 becomes 0.5 and is clamped to 1,
                // and at exactly 1 the loop breaks because no step is possible.
                if (tr.Font.Size > 1)
                {
                    float tFont = tr.Font.Size - 1;
                    if (tFont < 1)
                    {
                        tFont = 1;
                    }
                    tr.Font.Size = tFont;
                    bS = true;
                }
                if (bS == false)
                {
                    break;
                }
                checkHeight = a.TextFrame2.TextRange.BoundHeight;
                checkWidth = a.TextFrame2.TextRange.BoundWidth;
                maxIndex--;
            }


            maxIndex = 2000;
            // Growth needs slack of more than 2 in both dimensions. For example, with limits 200
            // by 100, bounds of 197 by 97 allow another step, but 198 by 97 do not. The step that
            // ends the loop is kept as is.
            while ((limitWidth - 2 > checkWidth && limitHeight - 2 > checkHeight) && maxIndex > 0)
            {

                float tFont = tr.Font.Size + 1;
                tr.Font.Size = tFont;
                checkHeight = a.TextFrame2.TextRange.BoundHeight;
                checkWidth = a.TextFrame2.TextRange.BoundWidth;
                maxIndex--;
            }

            maxIndex = 2000;
            // This phase only counts lines and does not re-measure the bounds, so checkWidth and
            // checkHeight keep their values from the growth phase.
            while ((GetInstance().CountLines(a) > autoFitModel) && maxIndex > 0)
            {

                bool bS = false;
                if (tr.Font.Size > 1)
                {
                    float tFont = tr.Font.Size - 1;
                    if (tFont < 1)
                    {
                        tFont = 1;
                    }
                    tr.Font.Size = tFont;
                    bS = true;
                }
                if (bS == false)
                {
                    break;
                }


                maxIndex--;
            }


            return true;

        }

        /// <summary>
        /// Returns null for a null shape. Otherwise it reads the shape's "psName" tag and passes
        /// that value, with true, to PowerPointHelpers.FindShapeById on the slide that owns the
        /// shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.PowerPoint.Shape FindShapeByNameOnSlide(Microsoft.Office.Interop.PowerPoint.Shape a)
        {
            if (a == null)
            {
                return null;
            }

            string s = PowerPointHelpers.GetShapeTagValue(a, "psName");

            Slide slide = PowerPointHelpers.GetOwningSlide(a);
            return PowerPointHelpers.FindShapeById(slide, s, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateTextTarget(TextRange tr, Microsoft.Office.Interop.PowerPoint.Shape a, string psName)
        {
        }



    }


}
