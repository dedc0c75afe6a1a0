/*
 * Turns an XML file into PowerPoint shapes on a slide, one shape per visible drawable element.
 * LoadSlideShapes walks the root's children in document order. Gradient definitions are read by
 * ParseDefinitions and CSS-like rules by ParseStyleRules as they are met, and both are handed to
 * every element that comes after them. Group elements go through the recursive BuildShape; single
 * elements go through CreateShapeForElement, which calls one Create method per element name. Each
 * Create method adds the Office shape, places it with ApplyGeometry where it reads position or
 * transform attributes, and colours it with ApplyInheritedStyles. Colours travel as ints with -1
 * meaning none, and many steps swallow their own exceptions, so one bad value leaves a partly
 * styled shape rather than stopping the import.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SlideShapeImport
{
    internal partial class SlideXmlImporter
    {
        /// <summary>
        /// Builds shapes for the root's direct children and returns them in document order.
        /// Definitions and style rules only affect elements that come after them, because each
        /// element is built the moment it is met. A later in_file or style element replaces the
        /// earlier list rather than merging into it. Nested elements are reached only through group
        /// elements; any other element below the root is not visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Shape> LoadSlideShapes(Slide slide, string path)
        {
            // Loading sits outside the try, so a missing file or malformed XML throws to the
            // caller, while failures during shape building are swallowed below.
            XDocument document = XDocument.Load(path);
            List<Shape> shapes = new List<Shape>();
            // Any exception inside the loop ends the whole walk; the shapes already in the list,
            // and already added to the slide, are kept and returned.
            try
            {
                // Stays null until an in_file element is seen, and gradient references are skipped
                // by the styling methods while it is null.
                List<ShapeDefinition> definitions = null;
                List<StyleRule> styles = new List<StyleRule>();
                foreach (XElement element in document.Root.Elements())
                {
                    if (element.NodeType == XmlNodeType.Element)
                    {
                        if (element.Name.LocalName == "in_file")
                        {
                            // An in_file element supplies the gradient definitions and may also
                            // carry style rules; only its first style child is used, because of
                            // the break.
                            definitions = ParseDefinitions(element);
                            if (element.HasElements)
                            {
                                foreach (XElement child in element.Elements())
                                {
                                    if (child.Name.LocalName == "style")
                                    {
                                        styles = ParseStyleRules(child);
                                        break;
                                    }
                                }
                            }
                        }
                        else if (element.Name.LocalName == "style")
                        {
                            // A top-level style element replaces whatever rules were gathered
                            // before, including rules that came from inside in_file.
                            styles = ParseStyleRules(element);
                        }
                        else if ((element.Name.LocalName == "group_of_blue" || element.Name.LocalName == "Basefor2zeyeYinari") && HasVisibleStyle(element))
                        {
                            // Group elements are built recursively; BuildShape returns null when
                            // nothing inside produced a shape, so such groups add nothing to the
                            // list.
                            Shape group = BuildShape(slide, element, definitions, styles);
                            if (group != null)
                            {
                                shapes.Add(group);
                            }
                        }
                        else if (IsShapeElement(element) && HasVisibleStyle(element))
                        {
                            // A single drawable element; CreateShapeForElement returns null for
                            // failed or unsupported input, and such elements are dropped.
                            Shape shape = CreateShapeForElement(slide, element, definitions, styles);
                            if (shape != null)
                            {
                                // Default fill: when the element has no id attribute, its style
                                // text has no "id" anywhere in it, and no style rule supplies a
                                // fill for it, the shape's visible fill is set to black. The style
                                // check is a plain substring test on the whole attribute text.
                                if (element.Attributes("id").Count() == 0)
                                {
                                    if (element.Attributes("style").Count() == 0 || (element.Attributes("style").Count() != 0 &&
                                        element.Attribute("style").Value.Contains("id")) == false)
                                    {
                                        if (HasMatchingStyleRule(element, styles, true) == false)
                                        {
                                            ApplyDefaultBlack(shape, true);
                                        }
                                    }
                                }
                                // The same default for the outline, driven by the animate
                                // attribute, the text "animate" in the style, and a rule with a
                                // non-empty Stroke.
                                if (element.Attributes("animate").Count() == 0)
                                {
                                    if (element.Attributes("style").Count() == 0 || (element.Attributes("style").Count() != 0 &&
                                        element.Attribute("style").Value.Contains("animate")) == false)
                                    {
                                        if (HasMatchingStyleRule(element, styles, false) == false)
                                        {
                                            ApplyDefaultBlack(shape, false);
                                        }
                                    }
                                }
                                shapes.Add(shape);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return shapes;
        }
        /// <summary>
        /// Collects gradient definitions from the children of container: adventure children give
        /// GradientType 0 and adventure_of_zeye children give GradientType 1, and each keeps its
        /// torque children as stops. Coordinates and offsets written with % are divided by 100, so
        /// "50%" becomes 0.5. A definition is returned only if at least one stop got a usable
        /// colour, so definitions without readable stops can never be found later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<ShapeDefinition> ParseDefinitions(XElement container)
        {
            List<ShapeDefinition> definitions = new List<ShapeDefinition>();
            if (container.HasElements)
            {
                foreach (XElement item in container.Elements())
                {
                    bool readStops = true;
                    ShapeDefinition definition = null;
                    if (item.Name.LocalName == "adventure_of_zeye")
                    {
                        definition = new ShapeDefinition();
                        // The id is what url(#...) references are matched against in
                        // FindGradientStops; without it the definition keeps an empty Id.
                        if (item.HasAttributes && item.Attributes("id").Count() > 0)
                        {
                            definition.Id = item.Attribute("id").Value;
                            definition.GradientType = 1;
                            // cx and cy are read only together and only in percent form; a plain
                            // number for either gives 0 for that coordinate.
                            if (item.Attributes("cx").Count() > 0 && item.Attributes("cy").Count() > 0)
                            {
                                float startX = item.Attribute("cx").Value.Contains("%") ? Convert.ToSingle(item.Attribute("cx").Value.Substring(0, item.Attribute("cx").Value.Length - 1)) / 100 : 0;
                                float startY = item.Attribute("cy").Value.Contains("%") ? Convert.ToSingle(item.Attribute("cy").Value.Substring(0, item.Attribute("cy").Value.Length - 1)) / 100 : 0;
                                definition.StartPoint = new PointF(startX, startY);
                            }
                            // The end point falls back to 1 for any coordinate that is not a
                            // percentage.
                            if (item.Attributes("x2").Count() > 0 && item.Attributes("y2").Count() > 0)
                            {
                                float endX = item.Attribute("x2").Value.Contains("%") ? Convert.ToSingle(item.Attribute("x2").Value.Substring(0, item.Attribute("x2").Value.Length - 1)) / 100 : 1;
                                float endY = item.Attribute("y2").Value.Contains("%") ? Convert.ToSingle(item.Attribute("y2").Value.Substring(0, item.Attribute("y2").Value.Length - 1)) / 100 : 1;
                                definition.EndPoint = new PointF(endX, endY);
                            }
                            if (item.Attributes("r").Count() > 0)
                            {
                                // r accepts either a percentage, divided by 100, or a plain number
                                // used as written.
                                definition.Radius = item.Attribute("r").Value.Contains("%") ? Convert.ToSingle(item.Attribute("r").Value.Substring(0, item.Attribute("r").Value.Length - 1)) / 100 : Convert.ToSingle(item.Attribute("r").Value);
                            }
                            readStops = true;
                        }
                    }
                    else if (item.Name.LocalName == "adventure")
                    {
                        definition = new ShapeDefinition();
                        if (item.HasAttributes && item.Attributes("id").Count() > 0)
                        {
                            definition.Id = item.Attribute("id").Value;
                            definition.GradientType = 0;
                            float startX;
                            // Each of x1, y1, x2 and y2 is read on its own, percent or plain;
                            // missing ones default to 0, 0, 1 and 1, the corners of the unit box.
                            if (item.Attributes("x1").Count() > 0)
                            {
                                startX = item.Attribute("x1").Value.Contains("%") ? Convert.ToSingle(item.Attribute("x1").Value.Substring(0, item.Attribute("x1").Value.Length - 1)) / 100 : Convert.ToSingle(item.Attribute("x1").Value);
                            }
                            else
                            {
                                startX = 0;
                            }
                            float startY;
                            if (item.Attributes("y1").Count() > 0)
                            {
                                startY = item.Attribute("y1").Value.Contains("%") ? Convert.ToSingle(item.Attribute("y1").Value.Substring(0, item.Attribute("y1").Value.Length - 1)) / 100 : Convert.ToSingle(item.Attribute("y1").Value);
                            }
                            else
                            {
                                startY = 0;
                            }
                            float endX;
                            if (item.Attributes("x2").Count() > 0)
                            {
                                endX = item.Attribute("x2").Value.Contains("%") ? Convert.ToSingle(item.Attribute("x2").Value.Substring(0, item.Attribute("x2").Value.Length - 1)) / 100 : Convert.ToSingle(item.Attribute("x2").Value);
                            }
                            else
                            {
                                endX = 1;
                            }
                            float endY;
                            if (item.Attributes("y2").Count() > 0)
                            {
                                endY = item.Attribute("y2").Value.Contains("%") ? Convert.ToSingle(item.Attribute("y2").Value.Substring(0, item.Attribute("y2").Value.Length - 1)) / 100 : Convert.ToSingle(item.Attribute("y2").Value);
                            }
                            else
                            {
                                endY = 1;
                            }
                            // Same x with different y means the gradient runs straight up or down;
                            // GradientVariant 1 later selects msoGradientHorizontal instead of
                            // msoGradientVertical. For example x1 = x2 = 0%, y1 = 0% and y2 = 100%
                            // give start (0, 0), end (0, 1) and variant 1.
                            if (startX == endX && startY != endY)
                            {
                                definition.GradientVariant = 1;
                            }
                            definition.StartPoint = new PointF(startX, startY);
                            definition.EndPoint = new PointF(endX, endY);
                            readStops = true;
                        }
                    }
                    if (item.HasElements)
                    {
                        if (readStops)
                        {
                            foreach (XElement stop in item.Elements())
                            {
                                // Only torque children with an offset become stops; the offset
                                // follows the same percent rule, so "25%" and "0.25" both give
                                // 0.25.
                                if (stop.Name.LocalName == "torque" && stop.Attributes("offset").Count() > 0)
                                {
                                    float offset = 0;
                                    if (stop.Attribute("offset").Value.Contains("%"))
                                    {
                                        offset = Convert.ToSingle(stop.Attribute("offset").Value.Substring(0, stop.Attribute("offset").Value.Length - 1)) / 100;
                                    }
                                    else
                                    {
                                        offset = Convert.ToSingle(stop.Attribute("offset").Value);
                                    }
                                    // -1 means no colour; a stop whose colour cannot be parsed is
                                    // not added, and opacity stays 1 unless alpha is read.
                                    int color = -1;
                                    float opacity = 1;
                                    // A color attribute takes precedence over a style attribute,
                                    // and alpha is read only once the colour has parsed.
                                    if (stop.Attributes("color").Count() > 0)
                                    {
                                        try
                                        {
                                            color = ParseColor(stop.Attribute("color").Value);
                                            if (color != -1 && stop.Attributes("alpha").Count() > 0)
                                            {
                                                opacity = Convert.ToSingle(stop.Attribute("alpha").Value);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else if (stop.Attributes("style").Count() > 0 && stop.Attribute("style").Value.Contains("color"))
                                    {
                                        try
                                        {
                                            string style = stop.Attribute("style").Value;
                                            style = style.Trim();
                                            string[] declarations = style.Split(new char[] { ';' });
                                            foreach (string declaration in declarations)
                                            {
                                                string[] pair = declaration.Split(new char[] { ':' });
                                                if (pair.Length >= 2)
                                                {
                                                    if (pair[0].ToLower() == "color")
                                                    {
                                                        color = ParseColor(pair[1]);
                                                    }
                                                    else if (pair[0].ToLower() == "alpha")
                                                    {
                                                        opacity = Convert.ToSingle(pair[1]);
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (color != -1)
                                    {
                                        GradientStop gradientStop = new GradientStop(offset, color);
                                        // Opacity is stored only when it differs from the default
                                        // of 1 that the constructor already set.
                                        if (opacity != 1)
                                        {
                                            gradientStop.Opacity = opacity;
                                        }
                                        definition.Stops.Add(gradientStop);
                                    }
                                }
                            }
                        }
                    }
                    // Definitions without stops are dropped here, as are children whose name
                    // matched neither adventure nor adventure_of_zeye.
                    if (definition != null && definition.Stops.Count > 0)
                    {
                        definitions.Add(definition);
                    }
                }
            }
            return definitions;
        }
        /// <summary>
        /// Parses the text of a style element into StyleRule objects. Comment markers are removed
        /// but their content kept, every "{" and "}" position is recorded, and the n-th "{" is
        /// paired with the n-th "}". The first selector runs from just after the first "." to the
        /// first "{"; each later one starts two characters after the previous "}". For
        /// ".a{id:red}.b{id:blue}" the selectors are "a" and "b" and the bodies "id:red" and
        /// "id:blue". A failure inside one block skips that block only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<StyleRule> ParseStyleRules(XElement styleElement)
        {
            List<StyleRule> rules = new List<StyleRule>();
            // IsEmpty is true only for an element with no content at all; an element holding only
            // whitespace still goes through the parse.
            if (styleElement.IsEmpty == false)
            {
                List<int> openBraces = new List<int>();
                List<int> closeBraces = new List<int>();
                string text = styleElement.Value;
                text = text.Replace(@"/*", "");
                text = text.Replace(@"*/", "");
                // Only the first "." matters, as it bounds the first selector. Without any dot
                // IndexOf gives -1, and the first selector then starts at index 0.
                int dot = text.IndexOf('.');
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '{')
                    {
                        openBraces.Add(i);
                    }
                    else if (text[i] == '}')
                    {
                        closeBraces.Add(i);
                    }
                }
                // Stops at the shorter list, so an unmatched trailing brace is ignored.
                for (int i = 0; i < openBraces.Count && i < closeBraces.Count; i++)
                {
                    string selector = "";
                    if (i == 0)
                    {
                        selector = text.Substring(dot + 1, openBraces[i] - dot - 1);
                    }
                    else
                    {
                        // The +2 skips the previous "}" and the character after it, which in the
                        // example above is the next selector's dot.
                        selector = text.Substring(closeBraces[i - 1] + 2, openBraces[i] - closeBraces[i - 1] - 2);
                    }
                    string body = text.Substring(openBraces[i] + 1, closeBraces[i] - openBraces[i] - 1);
                    // Blocks with an empty selector or an empty body produce no rule.
                    if (selector != "" && body != "")
                    {
                        try
                        {
                            List<string> names = new List<string>();
                            // A comma list gives one rule per name with dots removed from each:
                            // ".a,.b{...}" yields the selector "a,.b" and so the names "a" and
                            // "b", both receiving the same declarations.
                            if (selector.Contains(","))
                            {
                                selector.Trim();
                                string[] selectorParts = selector.Split(new char[] { ',' });
                                foreach (string part in selectorParts)
                                {
                                    names.Add(part.Replace(@".", ""));
                                }
                            }
                            else
                            {
                                // A single selector is used as found, with no dots or spaces
                                // removed.
                                names.Add(selector);
                            }
                            foreach (string name in names)
                            {
                                // A name already seen merges into its existing rule: its
                                // declarations overwrite only the fields they set and leave the
                                // rest.
                                int existing = rules.FindIndex(fi => fi.Name == name);
                                body = body.Trim();
                                string[] declarations = body.Split(new char[] { ';' });
                                // Declaration keys map to fields: id to Fill, opacity to Opacity,
                                // animate to Stroke, thickness to StrokeWidth, class to ClassName,
                                // width to Width and height to FontSize. Other keys are ignored,
                                // and the value kept is the text between the first and second ":".
                                if (existing != -1)
                                {
                                    foreach (string declaration in declarations)
                                    {
                                        string[] pair = declaration.Split(new char[] { ':' });
                                        if (pair.Length >= 2)
                                        {
                                            if (pair[0].ToLower() == "id")
                                            {
                                                rules[existing].Fill = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "opacity")
                                            {
                                                rules[existing].Opacity = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "animate")
                                            {
                                                rules[existing].Stroke = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "thickness")
                                            {
                                                rules[existing].StrokeWidth = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "class")
                                            {
                                                rules[existing].ClassName = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "width")
                                            {
                                                rules[existing].Width = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "height")
                                            {
                                                rules[existing].FontSize = pair[1];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A new name starts with every field empty, including Id, and
                                    // the same key mapping fills it before it is appended.
                                    StyleRule rule = new StyleRule(name, "");
                                    foreach (string declaration in declarations)
                                    {
                                        string[] pair = declaration.Split(new char[] { ':' });
                                        if (pair.Length >= 2)
                                        {
                                            if (pair[0].ToLower() == "id")
                                            {
                                                rule.Fill = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "opacity")
                                            {
                                                rule.Opacity = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "animate")
                                            {
                                                rule.Stroke = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "thickness")
                                            {
                                                rule.StrokeWidth = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "class")
                                            {
                                                rule.ClassName = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "width")
                                            {
                                                rule.Width = pair[1];
                                            }
                                            else if (pair[0].ToLower() == "height")
                                            {
                                                rule.FontSize = pair[1];
                                            }
                                        }
                                    }
                                    rules.Add(rule);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            return rules;
        }
        /// <summary>
        /// Returns false only when the style attribute has a display declaration whose value is
        /// "none" in any letter case; the first display declaration decides. Elements with no style
        /// attribute, or a style that cannot be read, count as visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasVisibleStyle(XElement element)
        {
            if (element.HasAttributes && element.Attributes("style").Count() > 0)
            {
                try
                {
                    string style = element.Attribute("style").Value.Trim();
                    string[] declarations = style.Split(new char[] { ';' });
                    foreach (string declaration in declarations)
                    {
                        string[] pair = declaration.Split(new char[] { ':' });
                        if (pair.Length >= 2 && pair[0].ToLower() == "display")
                        {
                            return (pair[1].ToLower() != "none");
                        }
                    }
                }
                catch
                {
                }
            }
            // Reached when there is no style, no display declaration, or the style could not be
            // read.
            return true;
        }
        /// <summary>
        /// Tells whether some style rule will colour this element: with fill true it looks for a
        /// rule with a non-empty Fill, otherwise for one with a non-empty Stroke. A rule matches by
        /// a non-empty Id equal to the element's id attribute, or by a non-empty Name equal to the
        /// whole class attribute. LoadSlideShapes and BuildShape apply default black only when this
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasMatchingStyleRule(XElement element, List<StyleRule> styles, bool fill)
        {
            if (element.HasAttributes)
            {
                if (element.Attributes("id").Count() > 0)
                {
                    string id = element.Attribute("id").Value;
                    if (fill)
                    {
                        if (styles.FindIndex(ss => ss.Fill != "" && ss.Id == id && ss.Id != "") != -1)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (styles.FindIndex(ss => ss.Stroke != "" && ss.Id == id && ss.Id != "") != -1)
                        {
                            return true;
                        }
                    }
                }
                if (element.Attributes("class").Count() > 0)
                {
                    string className = element.Attribute("class").Value;
                    if (fill)
                    {
                        if (styles.FindIndex(ss => ss.Fill != "" && ss.Name == className && ss.Name != "") != -1)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (styles.FindIndex(ss => ss.Stroke != "" && ss.Name == className && ss.Name != "") != -1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sets the fill (fill true) or the outline colour to black through ColorMatcher.ToBgrHex,
        /// but only where that fill or line is already visible, so hidden parts stay hidden. For a
        /// group, each member is checked and coloured on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyDefaultBlack(Shape shape, bool fill)
        {
            if (fill)
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape item in shape.GroupItems)
                    {
                        if (item.Fill.Visible == MsoTriState.msoTrue)
                        {
                            item.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(0, 0, 0));
                        }
                    }
                }
                else if (shape.Fill.Visible == MsoTriState.msoTrue)
                {
                    shape.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(0, 0, 0));
                }
            }
            else
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape item in shape.GroupItems)
                    {
                        if (item.Line.Visible == MsoTriState.msoTrue)
                        {
                            item.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(0, 0, 0));
                        }
                    }
                }
                else if (shape.Line.Visible == MsoTriState.msoTrue)
                {
                    shape.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(0, 0, 0));
                }
            }
        }
        /// <summary>
        /// Matches the local name exactly, letter case included, against the eight names
        /// CreateShapeForElement handles; "Rect" or "svgsymbol" are not shape elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsShapeElement(XElement element)
        {
            string[] shapeNames = { "rect", "circle", "polygon", "path", "line", "SVGSymbol", "polyline", "text" };
            string name = element.Name.LocalName;
            return shapeNames.Contains(name);
        }
        /// <summary>
        /// Builds one shape from an element, recursing into group_of_blue and Basefor2zeyeYinari
        /// elements. A group with two or more built children becomes an Office group, one child is
        /// returned as it is, and none gives null. Children that are neither groups nor shape
        /// elements, or are hidden by display none, yield null and are skipped. Leaf elements get
        /// the same default-black handling as in LoadSlideShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape BuildShape(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            Shape result = null;
            if (element.Name.LocalName == "group_of_blue" || element.Name.LocalName == "Basefor2zeyeYinari")
            {
                if (HasVisibleStyle(element))
                {
                    List<Shape> children = new List<Shape>();
                    foreach (XElement childElement in element.Elements())
                    {
                        Shape child = BuildShape(slide, childElement, definitions, styles);
                        if (child != null)
                        {
                            children.Add(child);
                        }
                    }
                    // Grouping needs at least two shapes, so a single child is passed up
                    // ungrouped, and a chain of nested one-child groups collapses to that child.
                    if (children.Count > 1)
                    {
                        result = PowerPointTools2.PowerPointHelpers.ToSlideShapeRange(slide, children).Group();
                    }
                    else if (children.Count > 0)
                    {
                        result = children[0];
                    }
                }
            }
            else if (IsShapeElement(element) && HasVisibleStyle(element))
            {
                result = CreateShapeForElement(slide, element, definitions, styles);
                // A failure while applying the defaults is swallowed and the shape is still
                // returned; when result is null these calls throw and null is returned.
                try
                {
                    if (element.Attributes("id").Count() == 0)
                    {
                        if (element.Attributes("style").Count() == 0 || (element.Attributes("style").Count() != 0 &&
                            element.Attribute("style").Value.Contains("id")) == false)
                        {
                            if (HasMatchingStyleRule(element, styles, true) == false)
                            {
                                ApplyDefaultBlack(result, true);
                            }
                        }
                    }
                    if (element.Attributes("animate").Count() == 0)
                    {
                        if (element.Attributes("style").Count() == 0 || (element.Attributes("style").Count() != 0 &&
                            element.Attribute("style").Value.Contains("animate")) == false)
                        {
                            if (HasMatchingStyleRule(element, styles, false) == false)
                            {
                                ApplyDefaultBlack(result, false);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return result;
        }
        /// <summary>
        /// Dispatches on the exact local name: rect, text and line go to their own builders,
        /// polygon to CreateCircle, circle to CreateEllipse, path to CreatePathShape, and polyline
        /// and SVGSymbol to CreatePolyShape, stroked for polyline and filled for SVGSymbol. Unknown
        /// names give null. A SystemException from a builder, such as a number that fails to
        /// convert, also gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CreateShapeForElement(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            Shape empty = null;
            Shape shape = null;
            try
            {
                switch (element.Name.LocalName)
                {
                    case "rect":
                        shape = CreateRectangleShape(slide, element, definitions, styles);
                        return shape;
                    case "polygon":
                        shape = CreateCircle(slide, element, definitions, styles);
                        return shape;
                    case "circle":
                        shape = CreateEllipse(slide, element, definitions, styles);
                        return shape;
                    case "line":
                        shape = CreateLine(slide, element, definitions, styles);
                        return shape;
                    case "path":
                        shape = CreatePathShape(slide, element, definitions, styles);
                        return shape;
                    case "polyline":
                        shape = CreatePolyShape(slide, element, definitions, styles, true);
                        return shape;
                    case "text":
                        shape = CreateTextBox(slide, element, definitions, styles);
                        return shape;
                    case "SVGSymbol":
                        shape = CreatePolyShape(slide, element, definitions, styles, false);
                        return shape;
                }

                shape = empty;
            }
            catch (SystemException)
            {
            }
            return shape;
        }
        /// <summary>
        /// Adds a rectangle, rounded only when rx and ry are both present and textually equal, then
        /// places it with ApplyGeometry and styles it. The corner adjustment is rx divided by the
        /// shorter side and is set only when rx is smaller than that side; width 100, height 40 and
        /// rx 10 give 0.25. rx and ry are compared as text, so "5" and "5.0" count as different.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CreateRectangleShape(Slide slide,
            XElement element, List<ShapeDefinition> definitions,
            List<StyleRule> styles)
        {
            Shape shape;
            if (element.Attributes("rx").Count() > 0 && element.Attributes("ry").Count() > 0 && element.Attribute("rx").Value == element.Attribute("ry").Value)
            {
                shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, 0, 0, 0.1f, 0.1f);
                // Geometry comes first because the corner ratio below depends on the final width
                // and height; the shape is passed by ref since a rotate transform can replace it
                // with a group.
                ApplyGeometry(ref shape, element);
                double cornerRadius = Convert.ToDouble(element.Attribute("rx").Value);
                double shortSide = shape.Width > shape.Height ? shape.Height : shape.Width;
                if (cornerRadius < shortSide)
                {
                    shape.Adjustments[1] = (float)(cornerRadius / shortSide);
                }
            }
            else
            {
                // Without width or height attributes the plain rectangle keeps this 1 by 1 size,
                // and the rounded one above keeps 0.1 by 0.1.
                shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 1, 1);
                ApplyGeometry(ref shape, element);
            }
            ApplyInheritedStyles(shape, element, definitions, styles);
            return shape;
        }
        /// <summary>
        /// Adds a horizontal text box holding the element's text value, which joins all descendant
        /// text, then places and styles it; without width or height it stays 1 by 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CreateTextBox(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 1, 1);
            shape.TextFrame2.TextRange.Text = element.Value;
            ApplyGeometry(ref shape, element);
            ApplyInheritedStyles(shape, element, definitions, styles);
            return shape;
        }
        /// <summary>
        /// Reads cx, cy and r, each 0 when missing, and adds an oval whose bounding box is centred
        /// on (cx, cy) with side 2r: cx 50, cy 40 and r 10 give left 40, top 30 and size 20 by 20.
        /// CreateShapeForElement sends polygon elements here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CreateCircle(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            float centerX = 0;
            float centerY = 0;
            float radius = 0;
            if (element.Attributes("cx").Count() > 0)
            {
                centerX = Convert.ToSingle(element.Attribute("cx").Value);
            }
            if (element.Attributes("cy").Count() > 0)
            {
                centerY = Convert.ToSingle(element.Attribute("cy").Value);
            }
            if (element.Attributes("r").Count() > 0)
            {
                radius = Convert.ToSingle(element.Attribute("r").Value);
            }
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, centerX - radius,
                centerY - radius, radius * 2, radius * 2);
            ApplyInheritedStyles(shape, element, definitions, styles);
            return shape;
        }
        /// <summary>
        /// Works like CreateCircle but with separate rx and ry, so the box is 2rx wide and 2ry
        /// tall; CreateShapeForElement sends circle elements here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Shape CreateEllipse(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            float centerX = 0;
            float centerY = 0;
            float radiusX = 0;
            float radiusY = 0;
            if (element.Attributes("cx").Count() > 0)
            {
                centerX = Convert.ToSingle(element.Attribute("cx").Value);
            }
            if (element.Attributes("cy").Count() > 0)
            {
                centerY = Convert.ToSingle(element.Attribute("cy").Value);
            }
            if (element.Attributes("rx").Count() > 0)
            {
                radiusX = Convert.ToSingle(element.Attribute("rx").Value);
            }
            if (element.Attributes("ry").Count() > 0)
            {
                radiusY = Convert.ToSingle(element.Attribute("ry").Value);
            }
            Shape shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, centerX - radiusX,
                centerY - radiusY, radiusX * 2, radiusY * 2);
            ApplyInheritedStyles(shape, element, definitions, styles);
            return shape;
        }
        /// <summary>
        /// Adds a straight line from (x1, y1) to (x2, y2), each missing coordinate being 0, and
        /// styles it with stroked true so the line stays visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Shape CreateLine(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            float startX = 0;
            float startY = 0;
            float endX = 0;
            float endY = 0;
            if (element.Attributes("x1").Count() > 0)
            {
                startX = Convert.ToSingle(element.Attribute("x1").Value);
            }
            if (element.Attributes("y1").Count() > 0)
            {
                startY = Convert.ToSingle(element.Attribute("y1").Value);
            }
            if (element.Attributes("x2").Count() > 0)
            {
                endX = Convert.ToSingle(element.Attribute("x2").Value);
            }
            if (element.Attributes("y2").Count() > 0)
            {
                endY = Convert.ToSingle(element.Attribute("y2").Value);
            }
            Shape shape = slide.Shapes.AddLine(startX, startY, endX, endY);
            ApplyInheritedStyles(shape, element, definitions, styles, true);
            return shape;
        }
        /// <summary>
        /// Builds a freeform from the points attribute for polyline and SVGSymbol elements, with
        /// the name compared in lower case; any other name, a missing or empty points list, or an
        /// odd number of values gives null. Values are split on spaces and commas alike, so "0,0
        /// 10,0 10,10" starts at (0, 0) and adds line nodes to (10, 0) and (10, 10).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Shape CreatePolyShape(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles, bool stroked = true)
        {
            if (element.Name.LocalName.ToLower() != "svgsymbol" && element.Name.LocalName.ToLower() != "polyline")
            {
                return null;
            }
            if (element.Attributes("points").Count() == 0)
            {
                return null;
            }
            string points = element.Attribute("points").Value;
            if (points == "")
            {
                return null;
            }
            string[] values = points.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length % 2 != 0)
            {
                return null;
            }
            float firstX = Convert.ToSingle(values[0]);
            float firstY = Convert.ToSingle(values[1]);
            float lastX = 0;
            float lastY = 0;
            FreeformBuilder builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, firstX, firstY);

            int index;
            // Each pass consumes one x and one y: the inner index++ moves to the y, and the loop's
            // own increment moves to the next x.
            for (index = 2; index < values.Length; index++)
            {
                lastX = Convert.ToSingle(values[index]);
                index++;
                lastY = Convert.ToSingle(values[index]);
                builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                    lastX, lastY, 0, 0, 0, 0);
            }
            Shape shape = builder.ConvertToShape();
            // SVGSymbol shapes are closed back to the first point only when both the x gap and the
            // y gap to the last point exceed 0.5; with a single pair the last point stays (0, 0)
            // for this test.
            if (element.Name.LocalName.ToLower() == "svgsymbol" && Math.Abs(firstX - lastX) > 0.5 && Math.Abs(firstY - lastY) > 0.5)
            {
                shape.Nodes.Insert(shape.Nodes.Count, MsoSegmentType.msoSegmentLine,
                    MsoEditingType.msoEditingCorner, firstX, firstY, 0, 0, 0, 0);
            }
            // Filled for SVGSymbol, outlined for polyline; ApplyInheritedStyles then sets the line
            // visibility again from the same stroked flag.
            if (stroked == false)
            {
                shape.Fill.Visible = MsoTriState.msoTrue;
            }
            else
            {
                shape.Line.Visible = MsoTriState.msoTrue;
            }
            ApplyInheritedStyles(shape, element, definitions, styles, stroked);
            return shape;
        }
        /// <summary>
        /// Converts the d attribute into freeform shapes on the slide. The string is tokenised,
        /// split into subpaths at each move command, and each subpath is replayed command by
        /// command into a FreeformBuilder while the current point, subpath start and last control
        /// point are tracked. Every Z, and every move while a builder is open, turns that builder
        /// into a separate styled shape. One resulting shape is returned as is; two or more are
        /// combined into one. A missing d attribute gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Shape CreatePathShape(Slide slide, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles)
        {
            if (element.Attributes("d").Count() == 0)
            {
                return null;
            }
            Shape result = null;
            List<Shape> parts = new List<Shape>();
            string data = element.Attribute("d").Value;
            // Spacing out every command letter gives each letter its own token even when written
            // against numbers, so "M10,20L30,40" becomes M, 10, 20, L, 30, 40. Lower-case z is
            // turned into Z.
            data = data.Replace("M", " M ").Replace("m", " m ");
            data = data.Replace("L", " L ").Replace("l", " l ");
            data = data.Replace("H", " H ").Replace("h", " h ");
            data = data.Replace("V", " V ").Replace("v", " v ");
            data = data.Replace("C", " C ").Replace("c", " c ");
            data = data.Replace("S", " S ").Replace("s", " s ");
            data = data.Replace("Q", " Q ").Replace("q", " q ");
            data = data.Replace("T", " T ").Replace("t", " t ");
            data = data.Replace("A", " A ").Replace("a", " a ");
            data = data.Replace("Z", " Z ").Replace("z", " Z ");
            string[] tokens = data.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<List<string>> subpaths = new List<List<string>>();
            List<string> current = new List<string>();
            foreach (string token in tokens)
            {
                // A new subpath starts at each M or m once the current one has tokens, so every
                // subpath but possibly the first begins with a move.
                if (token.ToUpper() == "M" && current.Count > 0)
                {
                    subpaths.Add(current);
                    current = new List<string>();
                }
                // A token with several dots holds numbers written back to back: "0.5.5" becomes
                // "0.5" and ".5". The loop joins the first two pieces, skips past the second, and
                // starts each further piece with a dot.
                if (token.Contains("."))
                {
                    string[] pieces = token.Split(new char[] { '.' });
                    if (pieces.Length >= 3)
                    {
                        for (int i = 0; i < pieces.Length; i++)
                        {
                            if (i == 0)
                            {
                                current.Add(pieces[0] + "." + pieces[1]);
                                i++;
                            }
                            else
                            {
                                current.Add("." + pieces[i]);
                            }
                        }
                    }
                    else
                    {
                        current.Add(token);
                    }
                }
                else
                {
                    current.Add(token);
                }
            }
            if (current.Count > 0)
            {
                subpaths.Add(current);
            }

            // The current point, the subpath start and the builder carry over from one subpath to
            // the next, while lastCommand and the control point start fresh in each.
            float currentX = 0;
            float currentY = 0;
            float startX = 0;
            float startY = 0;
            bool isFirst = true;
            FreeformBuilder builder = null;
            foreach (List<string> subpath in subpaths)
            {
                string lastCommand = "";
                string command = "";
                bool implicitCommand = false;
                float controlX = 0;
                float controlY = 0;
                for (int i = 0; i < subpath.Count; i++)
                {
                    // When the previous pass found a bare number, the command set there is kept
                    // instead of reading the token as a command.
                    if (implicitCommand == false)
                    {
                        command = subpath[i];
                    }
                    if (command.ToUpper() == "M")
                    {
                        float x = (float)Convert.ToDouble(subpath[i + 1]);
                        float y = (float)Convert.ToDouble(subpath[i + 2]);
                        // The first move of the path is always absolute. A later relative move is
                        // offset from the current point, which Z has set back to its subpath's start.
                        if (!isFirst && command == "m")
                        {
                            x += currentX;
                            y += currentY;
                        }
                        // A move while a builder is still open, with no Z before it, finishes the
                        // previous figure as its own styled shape before starting the next one.
                        if (builder != null)
                        {
                            Shape part = builder.ConvertToShape();
                            if (part != null)
                            {
                                parts.Add(part);
                            }
                            result = part;
                            ApplyInheritedStyles(part, element, definitions, styles);
                        }
                        // The builder starts at the move point, and both the current point and the
                        // subpath start become that point so a later Z returns here.
                        builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, x, y);
                        startX = currentX = x;
                        startY = currentY = y;
                        implicitCommand = false;
                        lastCommand = command;
                        i += 2;
                        // A move with nothing after it still gets one node at its own point, so
                        // the builder has a segment when it is converted.
                        if (i >= subpath.Count - 1)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine,
                                MsoEditingType.msoEditingCorner,
                                x, y, 0, 0, 0, 0);
                        }
                    }
                    else if (command.ToUpper() == "L")
                    {
                        float x = (float)Convert.ToDouble(subpath[i + 1]);
                        float y = (float)Convert.ToDouble(subpath[i + 2]);
                        // Relative forms add the current point; the same rule holds for each
                        // lower-case command below.
                        if (command == "l")
                        {
                            x += currentX;
                            y += currentY;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine,
                                MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentX = x;
                        currentY = y;
                        i += 2;
                    }
                    else if (command.ToUpper() == "H")
                    {
                        float x = (float)Convert.ToDouble(subpath[i + 1]);
                        // H keeps the current y and V keeps the current x, so only one number is
                        // read and the index advances by one.
                        float y = currentY;
                        if (command == "h")
                        {
                            x += currentX;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine,
                                MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentX = x;
                        i++;
                    }
                    else if (command.ToUpper() == "V")
                    {
                        float x = currentX;
                        float y = (float)Convert.ToDouble(subpath[i + 1]);
                        if (command == "v")
                        {
                            y += currentY;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentLine,
                                MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentY = y;
                        i++;
                    }
                    else if (command.ToUpper() == "C")
                    {
                        float x1 = (float)Convert.ToDouble(subpath[i + 1]);
                        float y1 = (float)Convert.ToDouble(subpath[i + 2]);
                        float x2 = (float)Convert.ToDouble(subpath[i + 3]);
                        float y2 = (float)Convert.ToDouble(subpath[i + 4]);
                        float x = (float)Convert.ToDouble(subpath[i + 5]);
                        float y = (float)Convert.ToDouble(subpath[i + 6]);
                        if (command == "c")
                        {
                            x1 += currentX;
                            y1 += currentY;
                            x2 += currentX;
                            y2 += currentY;
                            x += currentX;
                            y += currentY;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentCurve,
                                MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x, y);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentX = x;
                        currentY = y;
                        // The absolute second control point is kept so that a following S can
                        // derive its first control point from it.
                        controlX = x2;
                        controlY = y2;
                        i += 6;
                    }
                    else if (command.ToUpper() == "S")
                    {
                        float x1 = 0;
                        float y1 = 0;
                        // Without a preceding C or S, the first control point is the current
                        // point. After one, it is the previous second control point reflected
                        // through the current point.
                        if (lastCommand.ToUpper() != "C" && lastCommand.ToUpper() != "S")
                        {
                            x1 = currentX;
                            y1 = currentY;
                        }
                        else
                        {
                            PointF reflected = Layout.GeometryHelper.MoveTowards(new PointF(currentX, currentY), new PointF(controlX, controlY));
                            x1 = reflected.X;
                            y1 = reflected.Y;
                        }
                        float x2 = (float)Convert.ToDouble(subpath[i + 1]);
                        float y2 = (float)Convert.ToDouble(subpath[i + 2]);
                        float x = (float)Convert.ToDouble(subpath[i + 3]);
                        float y = (float)Convert.ToDouble(subpath[i + 4]);
                        if (command == "s")
                        {
                            x2 += currentX;
                            y2 += currentY;
                            x += currentX;
                            y += currentY;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentCurve,
                                MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x, y);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentX = x;
                        currentY = y;
                        controlX = x2;
                        controlY = y2;
                        i += 4;
                    }
                    else if (command.ToUpper() == "T")
                    {
                        // T after anything but Q or T becomes a straight line to its end point.
                        // After Q or T, both control points come from the previous control point
                        // reflected through the current point.
                        if (lastCommand.ToUpper() != "Q" && lastCommand.ToUpper() != "T")
                        {
                            float x = Convert.ToSingle(subpath[i + 1]);
                            float y = Convert.ToSingle(subpath[i + 2]);
                            if (command == "t")
                            {
                                x += currentX;
                                y += currentY;
                            }
                            implicitCommand = false;
                            lastCommand = command;
                            currentX = x;
                            currentY = y;
                            builder.AddNodes(MsoSegmentType.msoSegmentLine,
                                MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                        }
                        else
                        {
                            PointF reflected = Layout.GeometryHelper.MoveTowards(new PointF(currentX, currentY), new PointF(controlX, controlY));
                            float x1 = reflected.X;
                            float y1 = reflected.Y;
                            float x2 = x1;
                            float y2 = y1;
                            float x = Convert.ToSingle(subpath[i + 1]);
                            float y = Convert.ToSingle(subpath[i + 2]);
                            if (command == "t")
                            {
                                x += currentX;
                                y += currentY;
                            }
                            if (builder != null)
                            {
                                builder.AddNodes(MsoSegmentType.msoSegmentCurve,
                                    MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x, y);
                            }
                            implicitCommand = false;
                            lastCommand = command;
                            currentX = x;
                            currentY = y;
                            controlX = x2;
                            controlY = y2;
                        }
                        // Both branches of T read two numbers, so the index advances by two either
                        // way.
                        i += 2;
                    }
                    else if (command.ToUpper() == "Q")
                    {
                        // The single quadratic control point is passed as both control points of a
                        // cubic segment; x2 and y2 are copied before the relative offset, so both
                        // copies are offset alike.
                        float x1 = (float)Convert.ToDouble(subpath[i + 1]);
                        float y1 = (float)Convert.ToDouble(subpath[i + 2]);
                        float x2 = x1;
                        float y2 = y1;
                        float x = (float)Convert.ToDouble(subpath[i + 3]);
                        float y = (float)Convert.ToDouble(subpath[i + 4]);
                        if (command == "q")
                        {
                            x1 += currentX;
                            y1 += currentY;
                            x2 += currentX;
                            y2 += currentY;
                            x += currentX;
                            y += currentY;
                        }
                        if (builder != null)
                        {
                            builder.AddNodes(MsoSegmentType.msoSegmentCurve,
                                MsoEditingType.msoEditingCorner, x1, y1, x2, y2, x, y);
                        }
                        implicitCommand = false;
                        lastCommand = command;
                        currentX = x;
                        currentY = y;
                        // The quadratic control point is kept for a following T.
                        controlX = x2;
                        controlY = y2;
                        i += 4;
                    }
                    else if (command.ToUpper() == "A")
                    {
                        // An arc reads seven numbers: two radii, the rotation in degrees, the
                        // large-arc and sweep flags as integers, and the end point; only the end
                        // point is offset for the relative form.
                        float radiusX = (float)Convert.ToDouble(subpath[i + 1]);
                        float radiusY = (float)Convert.ToDouble(subpath[i + 2]);
                        float rotation = (float)Convert.ToDouble(subpath[i + 3]);
                        int largeArc = Convert.ToInt32(subpath[i + 4]);
                        int sweep = Convert.ToInt32(subpath[i + 5]);
                        float x = (float)Convert.ToDouble(subpath[i + 6]);
                        float y = (float)Convert.ToDouble(subpath[i + 7]);
                        if (command == "a")
                        {
                            x += currentX;
                            y += currentY;
                        }
                        // The integer flags are cast straight to ArcSize and ArcDirection, and
                        // ArcPath draws the arc from the current point as one or more cubic
                        // curves.
                        ArcPath arc = new ArcPath(new PointF(currentX, currentY),
                            radiusX, radiusY, rotation, (ArcSize)largeArc, (ArcDirection)sweep, new PointF(x, y));
                        PointF lastControl = PointF.Empty;
                        PointF lastPoint = PointF.Empty;
                        // On success the current point becomes the arc's last node and the control
                        // point the last curve's second control point. On failure, for example
                        // when the arc ends where it starts, nothing is added and the current
                        // point is left as it was.
                        if (builder != null && arc.AddToFreeform(builder, ref lastPoint, ref lastControl) == SyvoMex.HRESULT.S_OK)
                        {
                            implicitCommand = false;
                            lastCommand = command;
                            currentX = lastPoint.X;
                            currentY = lastPoint.Y;
                            controlX = lastControl.X;
                            controlY = lastControl.Y;
                        }
                        i += 7;
                    }
                    else
                    {
                        // Z closes the subpath: the current point returns to the subpath start,
                        // the builder becomes a styled shape, and the break skips any tokens after
                        // Z up to the next move.
                        if (command.ToUpper() == "Z")
                        {
                            implicitCommand = false;
                            currentX = startX;
                            currentY = startY;
                            if (builder == null)
                            {
                                break;
                            }
                            Shape part = builder.ConvertToShape();
                            if (part != null)
                            {
                                parts.Add(part);
                            }
                            builder = null;
                            result = part;
                            ApplyInheritedStyles(part, element, definitions, styles);
                            break;
                        }
                        else
                        {
                            // A token that is not a command is a repeated argument set for the
                            // previous command, and a repeated move means line-to. Stepping back
                            // two and letting the loop add one leaves i just before the number,
                            // since every branch reads its arguments from i + 1. For "L 10 0 20 0"
                            // the second pair is read as another L.
                            implicitCommand = true;
                            command = lastCommand;
                            if (lastCommand == "m")
                            {
                                command = "l";
                            }
                            else if (lastCommand == "M")
                            {
                                command = "L";
                            }
                            i -= 2;
                        }
                    }
                }
                isFirst = false;
            }
            // A subpath left open at the end of the data is finished and styled here.
            if (builder != null)
            {
                Shape part = builder.ConvertToShape();
                if (part != null)
                {
                    parts.Add(part);
                }
                result = part;
                ApplyInheritedStyles(part, element, definitions, styles);
            }
            // BuildShapeFromSlideXml is tried first; a plain group is made only when it
            // returns null.
            if (parts.Count >= 2)
            {
                Shape group = Animation2.AnimationCopier.BuildShapeFromSlideXml(slide, parts);
                if (group == null)
                {
                    group = PowerPointTools2.PowerPointHelpers.ToSlideShapeRange(slide, parts).Group();
                    // Clearing the list after a plain group keeps the loop below from deleting the
                    // group's own members.
                    parts.Clear();
                }
                // Once a group exists, the separate parts the built shape replaces are deleted from
                // last to first (a plain group holds them) and the group is styled again as a whole.
                if (group != null)
                {
                    for (int i = parts.Count - 1; i >= 0; i--)
                    {
                        parts[i].Delete();
                    }
                    result = group;
                    ApplyInheritedStyles(result, element, definitions, styles);
                }

            }
            // Returns null when no part was built, the last part when there was exactly one, or
            // the combined shape.
            return result;
        }
        /// <summary>
        /// Maps one hexadecimal digit, in either case, to 0 through 15; any other character throws,
        /// which ParseColor turns into -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int HexDigitValue(char digit)
        {
            switch (digit)
            {
                case '0':
                    return 0;
                case '1':
                    return 1;
                case '2':
                    return 2;
                case '3':
                    return 3;
                case '4':
                    return 4;
                case '5':
                    return 5;
                case '6':
                    return 6;
                case '7':
                    return 7;
                case '8':
                    return 8;
                case '9':
                    return 9;
                case 'a':
                case 'A':
                    return 10;
                case 'b':
                case 'B':
                    return 11;
                case 'c':
                case 'C':
                    return 12;
                case 'd':
                case 'D':
                    return 13;
                case 'e':
                case 'E':
                    return 14;
                case 'f':
                case 'F':
                    return 15;
                default:
                    throw new Exception("NuwaRestOfGod");
            }
        }
        /// <summary>
        /// Removes every "#" and reads the first six characters as red, green and blue pairs; extra
        /// characters are ignored and fewer than six throw. "#FF8000" gives red 255, green 128 and
        /// blue 0, and through PackRgb the value 33023.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ParseHexColor(string value)
        {
            if (value.Contains("#"))
            {
                value = value.Replace("#", "");
            }
            int redHigh = HexDigitValue(value[0]);
            int redLow = HexDigitValue(value[1]);
            int greenHigh = HexDigitValue(value[2]);
            int greenLow = HexDigitValue(value[3]);
            int blueHigh = HexDigitValue(value[4]);
            int blueLow = HexDigitValue(value[5]);
            int red = redHigh * 16 + redLow;
            int green = greenHigh * 16 + greenLow;
            int blue = blueHigh * 16 + blueLow;
            return PackRgb(red, green, blue);
        }
        /// <summary>
        /// Puts red in the low byte, green in the next and blue in the third: red + 256 × green +
        /// 65536 × blue. Red 255, green 128 and blue 0 give 255 + 32768 = 33023. A channel above
        /// 255 spills into the next one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int PackRgb(int red, int green, int blue)
        {
            return red + green * 256 + blue * 256 * 256;
        }
        /// <summary>
        /// Resolves a reference such as "url(#g1)" to the stops of the definition whose Id is "g1",
        /// taking the text between the first "#" and the first ")", and reports that definition's
        /// GradientType and GradientVariant through the refs. It returns the definition's own list,
        /// or null when the text lacks "url" or "#", when definitions is null, or when no Id
        /// matches; the refs are then left as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<GradientStop> FindGradientStops(string reference, List<ShapeDefinition> definitions, ref int gradientType, ref int gradientVariant)
        {
            if (reference.ToLower().Contains("url") && reference.ToLower().Contains("#") && definitions != null)
            {
                string id = reference.Substring(reference.IndexOf('#') + 1, reference.IndexOf(')') - reference.IndexOf('#') - 1);
                int index = definitions.FindIndex(d => d.Id == id);
                if (index != -1)
                {
                    gradientType = definitions[index].GradientType;
                    gradientVariant = definitions[index].GradientVariant;
                    return definitions[index].Stops;
                }
            }
            return null;
        }
        /// <summary>
        /// Turns colour text into an int colour, or -1 when it cannot. Text with "#" goes to
        /// ParseHexColor; text containing "rgb" uses the first three integers between the
        /// parentheses, so "rgb(255, 0, 0)" gives red; anything else is tried as a KnownColor name
        /// ignoring case, such as "navy". The rgb and name forms go through ColorMatcher.ToBgrHex.
        /// Any exception, such as a short hex string or a channel outside 0 to 255, gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int ParseColor(string value)
        {
            int color = -1;
            try
            {
                if (value.Contains("#"))
                {
                    color = ParseHexColor(value);
                }
                else if (value.ToLower().Contains("rgb"))
                {
                    value = value.Substring(value.IndexOf('(') + 1, value.IndexOf(')') - value.IndexOf('(') - 1);
                    value = value.Trim();
                    string[] components = value.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (components.Length >= 3)
                    {
                        int r = 0;
                        int g = 0;
                        int b = 0;
                        if (int.TryParse(components[0], out r) && int.TryParse(components[1], out g) && int.TryParse(components[2], out b))
                        {
                            // The channels must be whole numbers; if any of the three fails to
                            // parse, the colour stays -1.
                            color = Conversion.ColorMatcher.ToBgrHex(Color.FromArgb(r, g, b));
                        }
                    }
                }
                else
                {
                    // The initial value only satisfies the out parameter and is replaced by
                    // TryParse.
                    KnownColor knownColor = KnownColor.Red;
                    if (Enum.TryParse(value, true, out knownColor))
                    {
                        color = Conversion.ColorMatcher.ToBgrHex(Color.FromKnownColor(knownColor));
                    }
                }
            }
            catch { }
            return color;
        }
        /// <summary>
        /// Applies the declarations of a style attribute to the shape in order: id sets the fill as
        /// a gradient reference, "none" or a colour; animate sets the outline, where "none" hides
        /// it; thickness sets the outline weight; height sets the font size. It returns 1 when
        /// id:none hid the fill and -1 otherwise, so ApplyInheritedStyles can keep a fill that was
        /// hidden on purpose. An exception in an id, animate or thickness declaration stops all
        /// remaining declarations, since one try wraps the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int ApplyInlineStyle(Shape shape, string style, List<ShapeDefinition> definitions)
        {
            int result = -1;
            try
            {
                style = style.Trim();
                string[] declarations = style.Split(new char[] { ';' });
                foreach (string declaration in declarations)
                {
                    string[] pair = declaration.Split(new char[] { ':' });
                    if (pair.Length >= 2)
                    {
                        if (pair[0].ToLower() == "id")
                        {
                            if (pair[1].ToLower().Contains("url") && pair[1].ToLower().Contains("#") && definitions != null)
                            {
                                int gradientType = 0;
                                int gradientVariant = 0;
                                List<GradientStop> stops = FindGradientStops(pair[1], definitions, ref gradientType, ref gradientVariant);
                                // One stop uses OneColorGradient and several use TwoColorGradient;
                                // the style is msoGradientHorizontal for a GradientType 0
                                // definition with GradientVariant 1, msoGradientVertical for other
                                // GradientType 0 ones, and msoGradientFromCenter for any other
                                // type.
                                if (stops.Count > 0)
                                {
                                    if (stops.Count == 1)
                                    {
                                        shape.Fill.OneColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1, 0);
                                    }
                                    else
                                    {
                                        shape.Fill.TwoColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1);
                                    }
                                    try
                                    {
                                        // Office gradient stops are numbered from 1, hence i + 1.
                                        // Stops the gradient already has are overwritten in order
                                        // and further ones are inserted. Transparency is 1 minus
                                        // the stop's opacity, so opacity 0.25 gives 0.75, and an
                                        // opacity above 1 gives 0.
                                        for (int i = 0; i < stops.Count; i++)
                                        {
                                            float position = stops[i].Position;
                                            float transparency = stops[i].Opacity > 1 ? 0 : 1 - stops[i].Opacity;
                                            if (i < shape.Fill.GradientStops.Count)
                                            {
                                                shape.Fill.GradientStops[i + 1].Position = position;
                                                shape.Fill.GradientStops[i + 1].Transparency = transparency;
                                                shape.Fill.GradientStops[i + 1].Color.RGB = stops[i].Color;
                                            }
                                            else
                                            {
                                                shape.Fill.GradientStops.Insert(stops[i].Color, position, transparency);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                            else if (pair[1] == "none")
                            {
                                // This is the only case in which the method returns 1.
                                shape.Fill.Visible = MsoTriState.msoFalse;
                                result = 1;
                            }
                            else
                            {
                                int fillColor = ParseColor(pair[1]);
                                if (fillColor != -1)
                                {
                                    shape.Fill.ForeColor.RGB = fillColor;
                                }
                            }
                        }
                        else if (pair[0].ToLower() == "animate")
                        {
                            if (pair[1] == "none")
                            {
                                shape.Line.Visible = MsoTriState.msoFalse;
                            }
                            else
                            {
                                // Any animate value other than "none" shows the outline, even when
                                // its colour cannot be parsed.
                                shape.Line.Visible = MsoTriState.msoTrue;
                                int lineColor = ParseColor(pair[1]);
                                if (lineColor != -1)
                                {
                                    shape.Line.ForeColor.RGB = lineColor;
                                }
                            }
                        }
                        else if (pair[0].ToLower() == "thickness")
                        {
                            shape.Line.Visible = MsoTriState.msoTrue;
                            // A thickness that is not a number throws here and ends the remaining
                            // declarations.
                            shape.Line.Weight = (float)Convert.ToDouble(pair[1]);
                        }
                        else if (pair[0].ToLower() == "height")
                        {
                            try
                            {
                                // Only px values are used. The number goes through
                                // Layout.GeometryHelper.PixelsToPoints with 96 before it becomes the font
                                // size, and shapes without text are left alone.
                                if (pair[1].ToLower().Contains("px"))
                                {
                                    string number = pair[1].Substring(0, pair[1].ToLower().IndexOf("px"));
                                    float fontSize = Convert.ToSingle(number);
                                    fontSize = Layout.GeometryHelper.PixelsToPoints(fontSize, 96);
                                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        shape.TextFrame2.TextRange.Font.Size = fontSize;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Applies the first style rule whose Name equals the whole class text. With isText true,
        /// fill "none", a plain fill colour and the stroke go to the text's font instead of the
        /// shape; gradients, the stroke weight and opacity always go to the shape. A non-empty
        /// Stroke or StrokeWidth shows the line even if its colour cannot be parsed. Any exception
        /// ends the method and keeps what was already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyClassStyle(Shape shape, string className, List<ShapeDefinition> definitions, List<StyleRule> styles, bool isText = false)
        {
            try
            {
                int index = styles.FindIndex(sty => sty.Name == className);
                if (index == -1)
                {
                    return;
                }
                StyleRule rule = styles[index];
                if (rule.Fill.ToLower() != "")
                {
                    if (rule.Fill.ToLower() == "none")
                    {
                        if (isText)
                        {
                            shape.TextFrame2.TextRange.Font.Fill.Visible = MsoTriState.msoFalse;
                        }
                        else
                        {
                            shape.Fill.Visible = MsoTriState.msoFalse;
                        }
                    }
                    else if (rule.Fill.ToLower().Contains("url") && rule.Fill.ToLower().Contains("#") && definitions != null)
                    {
                        int gradientType = 0;
                        int gradientVariant = 0;
                        List<GradientStop> stops = FindGradientStops(rule.Fill, definitions, ref gradientType, ref gradientVariant);
                        if (stops.Count > 0)
                        {
                            if (stops.Count == 1)
                            {
                                shape.Fill.OneColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1, 0);
                            }
                            else
                            {
                                shape.Fill.TwoColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1);
                            }
                            try
                            {
                                for (int i = 0; i < stops.Count; i++)
                                {
                                    float position = stops[i].Position;
                                    float transparency = stops[i].Opacity > 1 ? 0 : 1 - stops[i].Opacity;
                                    if (i < shape.Fill.GradientStops.Count)
                                    {
                                        shape.Fill.GradientStops[i + 1].Position = position;
                                        shape.Fill.GradientStops[i + 1].Transparency = transparency;
                                        shape.Fill.GradientStops[i + 1].Color.RGB = stops[i].Color;
                                    }
                                    else
                                    {
                                        shape.Fill.GradientStops.Insert(stops[i].Color, position, transparency);
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        int fillColor = ParseColor(rule.Fill);
                        if (fillColor != -1)
                        {
                            if (isText)
                            {
                                shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = fillColor;
                            }
                            else
                            {
                                shape.Fill.ForeColor.RGB = fillColor;
                            }
                        }
                    }
                }
                // Any non-empty Stroke turns the line on before its colour is tried, so an
                // unparsable colour still leaves a visible line in its previous colour.
                if (rule.Stroke.ToLower() != "")
                {
                    if (isText)
                    {
                        shape.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoTrue;
                    }
                    else
                    {
                        shape.Line.Visible = MsoTriState.msoTrue;
                    }
                    int lineColor = ParseColor(rule.Stroke);
                    if (lineColor != -1)
                    {
                        if (isText)
                        {
                            shape.TextFrame2.TextRange.Font.Line.ForeColor.RGB = lineColor;
                        }
                        else
                        {
                            shape.Line.ForeColor.RGB = lineColor;
                        }
                    }
                }
                if (rule.StrokeWidth.ToLower() != "")
                {
                    if (isText)
                    {
                        shape.TextFrame2.TextRange.Font.Line.Visible = MsoTriState.msoTrue;
                    }
                    else
                    {
                        shape.Line.Visible = MsoTriState.msoTrue;
                    }
                    // The weight is always set on the shape's own line, even for text, and a value
                    // that is not a number throws here and ends the method.
                    shape.Line.Weight = (float)Convert.ToDouble(rule.StrokeWidth);
                }
                // Opacity turns the fill on and sets its transparency to 1 minus the value: 0.4
                // gives 0.6, and a value above 1 gives 0.
                if (rule.Opacity.ToLower() != "")
                {
                    shape.Fill.Visible = MsoTriState.msoTrue;
                    float opacity = (float)Convert.ToDouble(rule.Opacity);
                    shape.Fill.Transparency = opacity > 1 ? 0 : 1 - opacity;
                }
                if (rule.FontSize.ToLower() != "")
                {
                    try
                    {
                        if (rule.FontSize.ToLower().Contains("px"))
                        {
                            string number = rule.FontSize.Substring(0, rule.FontSize.ToLower().IndexOf("px"));
                            float fontSize = Convert.ToSingle(number);
                            fontSize = Layout.GeometryHelper.PixelsToPoints(fontSize, 96);
                            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                shape.TextFrame2.TextRange.Font.Size = fontSize;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Styles a newly built shape in a fixed order in which later steps win: first the line
        /// visibility from stroked, then the attributes of each enclosing group_of_blue from the
        /// nearest outwards, then the element's own id, animate, thickness and opacity attributes,
        /// its inline style, and finally its class rule. Since ancestors are visited nearest first,
        /// an outer group overrides an inner one, and the element overrides them all. A null shape
        /// is ignored and any exception ends styling at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyInheritedStyles(Shape shape, XElement element, List<ShapeDefinition> definitions, List<StyleRule> styles, bool stroked = false, bool isText = false)
        {
            try
            {
                if (shape != null)
                {
                    // Line visibility is reset first, so only stroked shapes, or later animate and
                    // thickness settings, show an outline.
                    shape.Line.Visible = stroked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    XElement parent = element.Parent;
                    // Only group_of_blue ancestors are walked; the climb stops at the first
                    // ancestor with any other name, Basefor2zeyeYinari included.
                    while (parent.Name.LocalName == "group_of_blue")
                    {
                        if (parent.Attributes("id").Count() > 0)
                        {
                            // A parent's id attribute is read the same way as the element's own:
                            // gradient reference, "none", or colour.
                            if (parent.Attribute("id").Value.ToLower().Contains("url") && parent.Attribute("id").Value.ToLower().Contains("#") && definitions != null)
                            {
                                int gradientType = 0;
                                int gradientVariant = 0;
                                List<GradientStop> stops = FindGradientStops(parent.Attribute("id").Value, definitions, ref gradientType, ref gradientVariant);
                                if (stops.Count > 0)
                                {
                                    if (stops.Count == 1)
                                    {
                                        shape.Fill.OneColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1, 0);
                                    }
                                    else
                                    {
                                        shape.Fill.TwoColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1);
                                    }
                                    try
                                    {
                                        for (int i = 0; i < stops.Count; i++)
                                        {
                                            float position = stops[i].Position;
                                            float transparency = stops[i].Opacity > 1 ? 0 : 1 - stops[i].Opacity;
                                            if (i < shape.Fill.GradientStops.Count)
                                            {
                                                shape.Fill.GradientStops[i + 1].Position = position;
                                                shape.Fill.GradientStops[i + 1].Transparency = transparency;
                                                shape.Fill.GradientStops[i + 1].Color.RGB = stops[i].Color;
                                            }
                                            else
                                            {
                                                shape.Fill.GradientStops.Insert(stops[i].Color, position, transparency);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                            else if (parent.Attribute("id").Value.ToLower() == "none")
                            {
                                // Unlike the element's own "none" below, this does not mark the
                                // fill as hidden on purpose, so the final check can turn the fill
                                // back on.
                                shape.Fill.Visible = MsoTriState.msoFalse;
                            }
                            else
                            {
                                int fillColor = ParseColor(parent.Attribute("id").Value);
                                if (fillColor != -1)
                                {
                                    shape.Fill.ForeColor.RGB = fillColor;
                                }
                            }
                        }
                        if (parent.Attributes("animate").Count() > 0)
                        {
                            shape.Line.Visible = MsoTriState.msoTrue;
                            int lineColor = ParseColor(parent.Attribute("animate").Value);
                            if (lineColor != -1)
                            {
                                shape.Line.ForeColor.RGB = lineColor;
                            }
                        }
                        if (parent.Attributes("thickness").Count() > 0)
                        {
                            shape.Line.Visible = MsoTriState.msoTrue;
                            shape.Line.Weight = (float)Convert.ToDouble(parent.Attribute("thickness").Value);
                        }
                        if (parent.Attributes("opacity").Count() > 0)
                        {
                            shape.Fill.Visible = MsoTriState.msoTrue;
                            float opacity = (float)Convert.ToDouble(parent.Attribute("opacity").Value);
                            shape.Fill.Transparency = opacity > 1 ? 0 : 1 - opacity;
                        }
                        if (parent.Attributes("style").Count() > 0)
                        {
                            ApplyInlineStyle(shape, parent.Attribute("style").Value, definitions);
                        }
                        if (parent.Attributes("class").Count() > 0)
                        {
                            // Parent class rules pass isText along, while the element's own class
                            // rule below always uses false.
                            ApplyClassStyle(shape, parent.Attribute("class").Value, definitions, styles, isText);
                        }
                        parent = parent.Parent;
                    }
                    // Marks a fill hidden on purpose, so the last step leaves it hidden.
                    bool fillHidden = false;
                    if (element.Attributes("id").Count() > 0)
                    {
                        if (element.Attribute("id").Value.ToLower().Contains("url") && element.Attribute("id").Value.ToLower().Contains("#") && definitions != null)
                        {
                            int gradientType = 0;
                            int gradientVariant = 0;
                            List<GradientStop> stops = FindGradientStops(element.Attribute("id").Value, definitions, ref gradientType, ref gradientVariant);
                            if (stops.Count > 0)
                            {
                                if (stops.Count == 1)
                                {
                                    shape.Fill.OneColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1, 0);
                                }
                                else
                                {
                                    shape.Fill.TwoColorGradient(gradientType == 0 ? gradientVariant == 1 ? MsoGradientStyle.msoGradientHorizontal : MsoGradientStyle.msoGradientVertical : MsoGradientStyle.msoGradientFromCenter, 1);
                                }
                                try
                                {
                                    for (int i = 0; i < stops.Count; i++)
                                    {
                                        float position = stops[i].Position;
                                        float transparency = stops[i].Opacity > 1 ? 0 : 1 - stops[i].Opacity;
                                        if (i < shape.Fill.GradientStops.Count)
                                        {
                                            shape.Fill.GradientStops[i + 1].Position = position;
                                            shape.Fill.GradientStops[i + 1].Transparency = transparency;
                                            shape.Fill.GradientStops[i + 1].Color.RGB = stops[i].Color;
                                        }
                                        else
                                        {
                                            shape.Fill.GradientStops.Insert(stops[i].Color, position, transparency);
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                        else if (element.Attribute("id").Value.ToLower() == "none")
                        {
                            shape.Fill.Visible = MsoTriState.msoFalse;
                            fillHidden = true;
                        }
                        else
                        {
                            int fillColor = ParseColor(element.Attribute("id").Value);
                            if (fillColor != -1)
                            {
                                shape.Fill.ForeColor.RGB = fillColor;
                            }
                        }
                    }
                    if (element.Attributes("animate").Count() > 0)
                    {
                        shape.Line.Visible = MsoTriState.msoTrue;
                        int lineColor = ParseColor(element.Attribute("animate").Value);
                        if (lineColor != -1)
                        {
                            shape.Line.ForeColor.RGB = lineColor;
                        }
                    }
                    if (element.Attributes("thickness").Count() > 0)
                    {
                        shape.Line.Visible = MsoTriState.msoTrue;
                        shape.Line.Weight = (float)Convert.ToDouble(element.Attribute("thickness").Value);
                    }
                    if (element.Attributes("opacity").Count() > 0)
                    {
                        shape.Fill.Visible = MsoTriState.msoTrue;
                        float opacity = (float)Convert.ToDouble(element.Attribute("opacity").Value);
                        shape.Fill.Transparency = opacity > 1 ? 0 : 1 - opacity;
                    }
                    if (element.Attributes("style").Count() > 0)
                    {
                        // The inline style's result replaces the value set from the id attribute,
                        // so when a style attribute is present only its id:none counts.
                        fillHidden = ApplyInlineStyle(shape, element.Attribute("style").Value, definitions) == 1;
                    }
                    if (element.Attributes("class").Count() > 0)
                    {
                        ApplyClassStyle(shape, element.Attribute("class").Value, definitions, styles, false);
                    }
                    // A shape with neither fill nor line would not show at all; unless the fill
                    // was hidden on purpose, the fill is turned back on.
                    if (fillHidden == false && shape.Fill.Visible == MsoTriState.msoFalse && shape.Line.Visible == MsoTriState.msoFalse)
                    {
                        shape.Fill.Visible = MsoTriState.msoTrue;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets left, top, width and height from the x, y, width and height attributes, then reads
        /// the transform attribute. matrix, rotate, translate and scale are each looked for
        /// independently and handled in that fixed order, whatever order the text gives, and only
        /// the first occurrence of each is used. The shape is passed by ref because rotation about
        /// a point can replace it with a group. Any exception stops the remaining steps and keeps
        /// what was already applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyGeometry(ref Shape shape, XElement element)
        {
            try
            {
                if (element.Attributes("x").Count() > 0)
                {
                    shape.Left = (float)Convert.ToDouble(element.Attribute("x").Value);
                }
                if (element.Attributes("y").Count() > 0)
                {
                    shape.Top = (float)Convert.ToDouble(element.Attribute("y").Value);
                }
                if (element.Attributes("width").Count() > 0)
                {
                    shape.Width = (float)Convert.ToDouble(element.Attribute("width").Value);
                }
                if (element.Attributes("height").Count() > 0)
                {
                    shape.Height = (float)Convert.ToDouble(element.Attribute("height").Value);
                }
                if (element.Attributes("transform").Count() > 0)
                {
                    if (element.Attribute("transform").Value.Contains("matrix"))
                    {
                        string arguments = element.Attribute("transform").Value;
                        arguments = arguments.Substring(arguments.IndexOf('(') + 1, arguments.IndexOf(')') - arguments.IndexOf('(') - 1);
                        arguments = arguments.Trim();
                        string[] values = arguments.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the first two values, a and b, are used, to derive a rotation; the
                        // other four are parsed but not read.
                        if (values.Length >= 6)
                        {
                            float a = 0;
                            float b = 0;
                            float c = 0;
                            float d = 0;
                            float e = 0;
                            float f = 0;
                            if (float.TryParse(values[0], out a) && float.TryParse(values[1], out b) && float.TryParse(values[2], out c) &&
                                float.TryParse(values[3], out d) && float.TryParse(values[4], out e) && float.TryParse(values[5], out f))
                            {
                                float angle = 0;
                                // The angle is atan(b / a) in degrees, so matrix(0.7071 0.7071
                                // -0.7071 0.7071 0 0) gives atan(1) = 45. b = 0 gives 0 and a = 0
                                // gives 90, avoiding a division by zero.
                                if (b == 0)
                                {
                                    angle = 0;
                                }
                                else if (a == 0)
                                {
                                    angle = 90;
                                }
                                else
                                {
                                    angle = (float)(Math.Atan(b / a) * 180 / Math.PI);
                                }
                                shape.Rotation = angle;
                            }
                        }
                    }
                    if (element.Attribute("transform").Value.Contains("rotate"))
                    {
                        int start = element.Attribute("transform").Value.IndexOf("rotate");
                        // The argument text is taken after the keyword, from its first "(" to its
                        // first ")".
                        string arguments = element.Attribute("transform").Value.Substring(start + 6, element.Attribute("transform").Value.Length - start - 6);
                        arguments = arguments.Substring(arguments.IndexOf('(') + 1, arguments.IndexOf(')') - arguments.IndexOf('(') - 1);
                        arguments = arguments.Trim();
                        string[] values = arguments.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        float angle = 0;
                        // Rotation is applied only when an angle and a pivot, three values in all,
                        // are present and parse.
                        if (values.Length >= 1 && float.TryParse(values[0], out angle))
                        {
                            if (values.Length >= 3)
                            {
                                float pivotX = 0;
                                float pivotY = 0;
                                if (float.TryParse(values[1], out pivotX) && float.TryParse(values[2], out pivotY))
                                {
                                    // A pivot equal to half the width and half the height is taken
                                    // as the centre, and the shape is rotated directly without a
                                    // frame.
                                    if (pivotX != shape.Width / 2 || pivotY != shape.Height / 2)
                                    {
                                        double topLeft = Layout.GeometryHelper.GetPointDistance(new PointF(pivotX, pivotY), new PointF(shape.Left, shape.Top));
                                        double bottomLeft = Layout.GeometryHelper.GetPointDistance(new PointF(pivotX, pivotY), new PointF(shape.Left, shape.Top + shape.Height));
                                        double bottomRight = Layout.GeometryHelper.GetPointDistance(new PointF(pivotX, pivotY), new PointF(shape.Left + shape.Width, shape.Top + shape.Height));
                                        double topRight = Layout.GeometryHelper.GetPointDistance(new PointF(pivotX, pivotY), new PointF(shape.Left + shape.Width, shape.Top));
                                        // Worked case: a 100 by 50 shape at (0, 0) with pivot (0,
                                        // 0) has corner distances 0, 50, about 111.8 and 100, so
                                        // the frame starts at about (-111.8, -111.8) and is about
                                        // 223.6 wide, and the group's centre is the pivot.
                                        float reach = (float)Math.Max(Math.Max(topLeft, bottomLeft), Math.Max(bottomRight, topRight));
                                        Slide slide = (shape.Parent as Slide);
                                        // A hidden square centred on the pivot is grouped with the
                                        // shape. Its side is twice the largest of the four
                                        // distances from the pivot to each corner.
                                        // Rotation then turns the group about its centre.
                                        Shape frame = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, pivotX - reach, pivotY - reach, reach * 2, reach * 2);
                                        frame.Fill.Visible = MsoTriState.msoFalse;
                                        frame.Line.Visible = MsoTriState.msoFalse;
                                        List<Shape> members = new List<Shape>();
                                        members.Add(frame);
                                        members.Add(shape);
                                        // The caller's variable now refers to the group, and the
                                        // group is what gets rotated here and styled later.
                                        shape = PowerPointTools2.PowerPointHelpers.ToShapeRange(members).Group();
                                    }
                                    shape.Rotation = angle;
                                }
                            }
                        }
                    }
                    if (element.Attribute("transform").Value.Contains("translate"))
                    {
                        int start = element.Attribute("transform").Value.IndexOf("translate");
                        string arguments = element.Attribute("transform").Value.Substring(start + 9, element.Attribute("transform").Value.Length - start - 9);
                        arguments = arguments.Substring(arguments.IndexOf('(') + 1, arguments.IndexOf(')') - arguments.IndexOf('(') - 1);
                        arguments = arguments.Trim();
                        string[] values = arguments.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        float offsetX = 0;
                        float offsetY = 0;
                        if (values.Length >= 1 && float.TryParse(values[0], out offsetX))
                        {
                            // translate moves the shape by the offset minus half its size: a shape
                            // 100 wide with translate(200) moves 150 to the right.
                            shape.Left += offsetX - shape.Width / 2;
                            if (values.Length >= 2 && float.TryParse(values[1], out offsetY))
                            {
                                shape.Top += offsetY - shape.Height / 2;
                            }
                        }
                    }
                    if (element.Attribute("transform").Value.Contains("scale"))
                    {
                        int start = element.Attribute("transform").Value.IndexOf("scale");
                        string arguments = element.Attribute("transform").Value.Substring(start + 5, element.Attribute("transform").Value.Length - start - 5);
                        arguments = arguments.Substring(arguments.IndexOf('(') + 1, arguments.IndexOf(')') - arguments.IndexOf('(') - 1);
                        arguments = arguments.Trim();
                        string[] values = arguments.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        float scaleX = 0;
                        float scaleY = 0;
                        // One value scales only the width; the height is scaled only when a second
                        // value is given.
                        if (values.Length >= 1 && float.TryParse(values[0], out scaleX))
                        {
                            shape.Width *= scaleX;
                            if (values.Length >= 2 && float.TryParse(values[1], out scaleY))
                            {
                                shape.Height *= scaleY;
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
        /// One gradient stop: Position is the offset, 0 to 1 after percent conversion; Color is the
        /// int from ParseColor; Opacity starts at 1 and later becomes the stop's transparency as 1
        /// minus it.
        /// </summary>
        public class GradientStop
        {
            public float Position;
            public int Color;
            public float Opacity;

            public GradientStop(float position, int color)
            {
                Opacity = 1f;
                Position = position;
                Color = color;
            }
        }

        /// <summary>
        /// A parsed gradient definition, found by Id through FindGradientStops. GradientType is 0
        /// for adventure and 1 for adventure_of_zeye, and GradientVariant is 1 for a type 0
        /// gradient whose start and end share x. Id and Stops start empty, so readers can test
        /// Count without a null check.
        /// </summary>
        public class ShapeDefinition
        {
            public string Id;
            public int GradientType;
            public int GradientVariant;
            public int Reserved;
            public PointF StartPoint;
            public PointF EndPoint;
            public float Radius;
            public List<GradientStop> Stops;

            public ShapeDefinition()
            {
                Id = "";
                Stops = new List<GradientStop>();
            }
        }

        /// <summary>
        /// One style rule keyed by Name. Every field starts as an empty string, so an empty value
        /// means "not set" for all the readers; Name and Id are assigned after the defaults, so the
        /// arguments win.
        /// </summary>
        public class StyleRule
        {
            public string Name;
            public string Id;
            public string Fill;
            public string Opacity;
            public string Stroke;
            public string StrokeWidth;
            public string ClassName;
            public string Width;
            public string FontSize;

            public StyleRule(string name, string id = "")
            {
                Name = "";
                Id = "";
                Fill = "";
                Opacity = "";
                Stroke = "";
                StrokeWidth = "";
                ClassName = "";
                Width = "";
                FontSize = "";
                Name = name;
                Id = id;
            }
        }

        /// <summary>
        /// An elliptical arc from Start to End with radii, a rotation in degrees, a size and a
        /// direction; AddToFreeform appends it to a freeform as cubic curves of at most a quarter
        /// turn each. The constructor stores the absolute values of the radii, so negative radii
        /// act as positive ones.
        /// </summary>
        public class ArcPath
        {
            private PointF start;
            private PointF end;
            private float radiusX;
            private float radiusY;
            private float rotation;
            private ArcDirection direction;
            private ArcSize size;

            public float RadiusX
            {
                get { return radiusX; }
                set { radiusX = value; }
            }

            public float RadiusY
            {
                get { return radiusY; }
                set { radiusY = value; }
            }

            public float Rotation
            {
                get { return rotation; }
                set { rotation = value; }
            }

            public ArcDirection Direction
            {
                get { return direction; }
                set { direction = value; }
            }

            public ArcSize Size
            {
                get { return size; }
                set { size = value; }
            }

            public PointF Start
            {
                get { return start; }
                set { start = value; }
            }

            public PointF End
            {
                get { return end; }
                set { end = value; }
            }

            public ArcPath(PointF start, float radiusX, float radiusY, float rotation, ArcSize size, ArcDirection direction, PointF end)
            {
                this.start = start;
                this.end = end;
                RadiusX = Math.Abs(radiusX);
                RadiusY = Math.Abs(radiusY);
                Rotation = rotation;
                Direction = direction;
                Size = size;
            }

            /// <summary>
            /// Returns the angle from direction u to direction v in radians, in the range [0, 2π):
            /// (1, 0) to (0, 1) gives π/2, and (0, 1) to (1, 0) gives 3π/2.
            /// </summary>
            private static double AngleBetween(double ux, double uy, double vx, double vy)
            {
                double first = Math.Atan2(uy, ux);
                double second = Math.Atan2(vy, vx);
                if (second >= first)
                {
                    return second - first;
                }
                return 2 * Math.PI - (first - second);
            }

            /// <summary>
            /// Appends the arc to the builder and reports the last point and the last second
            /// control point through the refs. It fails when the arc starts where it ends or the
            /// builder is null, and draws a straight line when both radii are 0, leaving
            /// lastControl as passed. Otherwise it finds the ellipse centre and angles from the end
            /// points, enlarges radii too small to reach, and emits one cubic curve per started
            /// quarter turn.
            /// </summary>
            public SyvoMex.HRESULT AddToFreeform(FreeformBuilder builder, ref PointF lastPoint, ref PointF lastControl)
            {
                if (Start == End)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }
                if (builder == null)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }
                if (RadiusX == 0f && RadiusY == 0f)
                {
                    builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, End.X, End.Y, 0f, 0f, 0f, 0f);
                    lastPoint = End;
                    return SyvoMex.HRESULT.S_OK;
                }
                double sin = Math.Sin(Rotation * (Math.PI / 180));
                double cos = Math.Cos(Rotation * (Math.PI / 180));
                // x1 and y1 are half the start-to-end difference rotated by minus the rotation,
                // which lines the ellipse axes up with the coordinate axes.
                double x1 = cos * (Start.X - End.X) / 2d + sin * (Start.Y - End.Y) / 2d;
                double y1 = -sin * (Start.X - End.X) / 2d + cos * (Start.Y - End.Y) / 2d;
                double coefficient;
                double radicand = RadiusX * RadiusX * RadiusY * RadiusY - RadiusX * RadiusX * y1 * y1 - RadiusY * RadiusY * x1 * x1;
                float rx = RadiusX;
                float ry = RadiusY;
                // A negative radicand means the radii cannot reach from start to end; both are
                // scaled by one factor until they just reach, and the centre becomes the midpoint.
                // Start (0, 0), end (10, 0), radii 2 and rotation 0 give x1 = -5, radicand 16 -
                // 100 = -84, factor sqrt(1 + 84/16) = 2.5, so both radii become 5.
                if (radicand < 0d)
                {
                    float scale = (float)Math.Sqrt(1d - radicand / (RadiusX * RadiusX * RadiusY * RadiusY));
                    rx *= scale;
                    ry *= scale;
                    coefficient = 0d;
                }
                else
                {
                    // The sign picks which of the two possible centres is used: negative for a
                    // large clockwise or a small counterclockwise arc, positive otherwise.
                    coefficient = ((Size == ArcSize.Large && Direction == ArcDirection.Clockwise) || (Size == ArcSize.Small && Direction == ArcDirection.Counterclockwise) ? -1d : 1d)
                        * Math.Sqrt(radicand / (RadiusX * RadiusX * y1 * y1 + RadiusY * RadiusY * x1 * x1));
                }
                double centerX1 = coefficient * rx * y1 / ry;
                double centerY1 = -coefficient * ry * x1 / rx;
                // The centre is rotated back by the rotation and shifted from the midpoint frame
                // into slide coordinates.
                double centerX = cos * centerX1 - sin * centerY1 + (Start.X + End.X) / 2d;
                double centerY = sin * centerX1 + cos * centerY1 + (Start.Y + End.Y) / 2d;
                // angle is the start angle on the unit ellipse and sweep the turn to the end
                // point; a counterclockwise arc turns the sweep negative so the segments run the
                // other way.
                double angle = AngleBetween(1d, 0d, (x1 - centerX1) / rx, (y1 - centerY1) / ry);
                double sweep = AngleBetween((x1 - centerX1) / rx, (y1 - centerY1) / ry, (-x1 - centerX1) / rx, (-y1 - centerY1) / ry);
                if (Direction == ArcDirection.Counterclockwise && sweep > 0d)
                {
                    sweep -= 2 * Math.PI;
                }
                else if (Direction == ArcDirection.Clockwise && sweep < 0d)
                {
                    sweep += 2 * Math.PI;
                }
                // One segment per started quarter turn: a sweep of π gives 2 segments of π/2 each.
                int segments = (int)Math.Ceiling((double)Math.Abs(sweep / (Math.PI / 2)));
                double delta = sweep / segments;
                // This equals 4/3 × tan(delta / 4), the handle length of a cubic curve
                // approximating a circular arc of angle delta on the unit circle; for delta π/2 it
                // is about 0.5523.
                double handle = 8d / 3d * Math.Sin(delta / 4d) * Math.Sin(delta / 4d) / Math.Sin(delta / 2d);
                double x = Start.X;
                double y = Start.Y;
                for (int i = 0; i < segments; i++)
                {
                    double cosStart = Math.Cos(angle);
                    double sinStart = Math.Sin(angle);
                    double next = angle + delta;
                    double cosEnd = Math.Cos(next);
                    double sinEnd = Math.Sin(next);
                    // Each segment ends on the rotated ellipse, and its handles are the tangent
                    // directions at both ends scaled by handle and added to the segment's start
                    // and end points.
                    double endX = cos * rx * cosEnd - sin * ry * sinEnd + centerX;
                    double endY = sin * rx * cosEnd + cos * ry * sinEnd + centerY;
                    double startHandleX = handle * (-cos * rx * sinStart - sin * ry * cosStart);
                    double startHandleY = handle * (-sin * rx * sinStart + cos * ry * cosStart);
                    double endHandleX = handle * (cos * rx * sinEnd + sin * ry * cosEnd);
                    double endHandleY = handle * (sin * rx * sinEnd - cos * ry * cosEnd);
                    builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner,
                        (float)(x + startHandleX), (float)(y + startHandleY), (float)(endX + endHandleX), (float)(endY + endHandleY), (float)endX, (float)endY);
                    angle = next;
                    // The next segment starts where this one ended, rounded to float as the
                    // builder received it.
                    x = (float)endX;
                    y = (float)endY;
                    lastControl = new PointF((float)(endX + endHandleX), (float)(endY + endHandleY));
                }
                // For a curved arc the last point is the end of the final segment, which can
                // differ slightly from End through rounding.
                lastPoint = new PointF((float)x, (float)y);
                return SyvoMex.HRESULT.S_OK;
            }

            /// <summary>
            /// Writes the arc as an "A" command with the radii, the rotation, the size and
            /// direction as 1 or 0, and the end point; the start point is not included.
            /// </summary>
            public override string ToString()
            {
                string largeArc = Size == ArcSize.Large ? "1" : "0";
                string sweep = Direction == ArcDirection.Clockwise ? "1" : "0";
                return "A" + RadiusX.ToString() + " " + RadiusY.ToString() + " " + Rotation.ToString() + " " + largeArc + " " + sweep + " " + End.X.ToString() + " " + End.Y.ToString();
            }
        }
    }
}
