/*
 * Wraps the PowerPoint COM object model so callers can get the active window, its selection, the
 * selected shapes, slides or text, and resolved colours without handling COM failures themselves.
 * Nearly every query starts at GetActiveDocumentWindow, passes through GetCurrentSelection, and
 * then reads ShapeRange, ChildShapeRange, SlideRange or TextRange from the Selection it returns.
 * Failures usually come back as null, false, 0 or an empty list instead of an exception, so
 * callers must check the result. HasSelectedShapes, HasSelectedSlides and SelectionHasChildShapes
 * act as guards that pick which branch the collectors take. The shapeFilter and groupItemFilter
 * delegate fields are shared with the class's other parts and are created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
namespace PowerPointTools2
{
    partial class PowerPointHelpers
    {

        // 获取颜色值 三色值
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ResolveColorRgb(ColorFormat X)
        {
            // Explicit RGB colours are returned directly. Scheme colours are resolved below. Any
            // other colour type falls through to 0, so black (RGB 0) and "could not resolve" both
            // come back as 0.
            if (X.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeRGB)
            {
                return X.RGB;
            }
            else if (X.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
            {
                // For a scheme colour, RGB may be readable, or reading it may throw. A
                // non-negative value is returned as is; a negative value skips the catch and ends
                // at return 0.
                try
                {
                    if (X.RGB >= 0)
                    {
                        return X.RGB;
                    }
                }
                catch
                {
                    // 这是 主题色…………
                    Slide SCurSld = GetSelectedSlides()[1];
                    // -1 marks "not resolved". If both lookups below fail, the Value > 0 test then
                    // rejects it.
                    int Value = -1;
                    try
                    {
                        // First tries the legacy slide ColorScheme indexed by the colour's
                        // SchemeColor, on the first selected slide (COM collections are 1-based).
                        Value = SCurSld.ColorScheme[X.SchemeColor].RGB;
                    }
                    catch
                    {
                        // Falls back to the slide's Office theme palette, but only when
                        // ObjectThemeColor holds a real theme index above zero.
                        if (X.ObjectThemeColor > 0)
                        {
                            Value = SCurSld.ThemeColorScheme.Colors((Microsoft.Office.Core.MsoThemeColorSchemeIndex)X.ObjectThemeColor).RGB;
                        }
                    }
                    // Only strictly positive values are accepted, so a scheme colour that resolves
                    // to pure black also ends at return 0.
                    if (Value > 0)
                    {
                        return Value;
                    }
                }
            }
            return 0;
        }
        // 判断形状是否正确
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsShapeAccessible(Shape shp)
        {
            // Reading Name is used only as a probe. Any exception means the shape object can no
            // longer be used, and the read value itself is thrown away.
            try
            {
                string s = shp.Name;
                return true;
            }
            catch
            {
            }
            return false;
        }
        // 判断页面是否正确
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSlideAccessible(Slide shp)
        {
            // Same probe as IsShapeAccessible, applied to a slide: reading Name either succeeds
            // (true) or throws (false).
            try
            {
                string s = shp.Name;
                return true;
            }
            catch
            {
            }
            return false;
        }
        // 判断动画是否正确
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEffectAccessible(Effect ef)
        {
            // Probes an animation effect through DisplayName. Any exception turns into false
            // instead of reaching the caller.
            try
            {
                string s = ef.DisplayName;
                return true;
            }
            catch
            {
            }
            return false;
        }
        // 获取名字
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetShapeDisplayName(Shape shp)
        {
            // Looks the shape name up in the translator under the "ShapeName" category. If reading
            // or translating throws, the untranslated Name is returned instead.
            string S;
            try
            {
                S = shp.Name;
                S = ShapeNameTranslation.Translator.GetInstance().TranslateText("ShapeName", S);
                return S;
            }
            catch
            {
                return shp.Name;
            }
        }
        // 修改隐藏名字的乱码
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string NormalizeSlideName(int id, string S)
        {
            // Blank or whitespace-only input gives an empty string. Otherwise the name is split at
            // its first digit: every character before it goes to S1, and everything from that
            // digit on goes to R.
            string S1 = string.Empty;
            string R = "";
            if (S == null || S.Trim() == "")
            {
                S1 = "";
                return S1;
            }

            bool B = false;
            // Once a digit is seen, B stays true, so later letters also go to R. For "Slide12x",
            // S1 is "Slide" and R is "12x".
            foreach (char c in S)
            {
                if (Char.IsNumber(c))
                {
                    B = true;
                }
                if (!B)
                {
                    S1 += c.ToString();
                }
                else
                {
                    R += c.ToString();
                }
            }

            // Only a prefix that is exactly "slide" in any case is replaced by the localized label
            // plus id. With id 5, "Slide12" becomes "幻灯片5". "Title 3" has the prefix "Title ", so
            // it comes back unchanged.
            if (S1.ToLower() == "slide")
            {
                S1 = "幻灯片" + id.ToString();
            }
            else
            {
                S1 = S;
            }
            return S1;
        }
        // 获取幻灯片标题
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSlideTitleText(Slide Sde)
        {
            //遍历形状
            foreach (Shape s in Sde.Shapes)
            {
                // Walks the slide's shapes in collection order and returns the text of the first
                // title or centre-title placeholder that has a text frame with text in it.
                if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
                {
                    if (s.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderCenterTitle
                        || s.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderTitle)
                    {
                        if (s.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // TextFrame2 is only read after HasTextFrame is true, and its text
                            // only after HasText is true. Empty title placeholders are skipped, so
                            // the search goes on to later shapes.
                            Microsoft.Office.Interop.PowerPoint.TextFrame2 textFrame2 = s.TextFrame2;
                            if (textFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {

                                Microsoft.Office.Core.TextRange2 textRange = textFrame2.TextRange;
                                return textRange.Text;
                            }
                        }
                    }
                }
            }

            // An empty string means no title placeholder with text was found. Callers cannot tell
            // this apart from a slide with no title at all.
            return "";
        }
        // 获取颜色值 三色值 [幻灯片那边专用的]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ResolveCoreColorRgb(Microsoft.Office.Core.ColorFormat X)
        {
            // Same resolution order as ResolveColorRgb, but for the Office Core ColorFormat used
            // by TextRange2 fonts and fills. The first fallback goes straight to the theme palette
            // instead of the legacy ColorScheme.
            if (X.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeRGB)
            {
                return X.RGB;
            }
            else if (X.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeScheme)
            {
                try
                {
                    if (X.RGB >= 0)
                    {
                        return X.RGB;
                    }
                }
                catch
                {
                    // 这是 主题色…………
                    Slide SCurSld = GetSelectedSlides()[1];
                    // -1 marks "not resolved". If no lookup below succeeds, the Value > 0 test
                    // rejects it and the method returns 0.
                    int Value = -1;
                    try
                    {
                        Value = X.RGB;
                        // Maps ObjectThemeColor onto the first selected slide's theme palette. If
                        // this throws, the catch retries the same lookup only when the index is
                        // above zero.
                        Value = SCurSld.ThemeColorScheme.Colors((Microsoft.Office.Core.MsoThemeColorSchemeIndex)X.ObjectThemeColor).RGB;
                    }
                    catch
                    {
                        if (X.ObjectThemeColor > 0)
                        {
                            Value = SCurSld.ThemeColorScheme.Colors((Microsoft.Office.Core.MsoThemeColorSchemeIndex)X.ObjectThemeColor).RGB;
                        }
                    }
                    if (Value > 0)
                    {
                        return Value;
                    }
                }
            }
            return 0;
        }

        // 功能: 取出应用总窗口
        [MethodImpl(MethodImplOptions.NoInlining), System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        internal static DocumentWindow GetActiveDocumentWindow()
        {
            // The attribute above lets the catch blocks here also receive corrupted-state
            // exceptions, such as access violations, from the COM call. A broken PowerPoint
            // connection then yields null instead of ending the process.
            DocumentWindow Widn = null;

            try
            {
                _Application App = GetPowerPointApp();
                DocumentWindows Widns = App.Windows;
                // With no open document windows, Widn stays null. Callers such as
                // GetCurrentSelection and ClearSelection treat that as "nothing to work on".
                if (Widns != null && Widns.Count > 0)
                {
                    // The first window is assigned before ActiveWindow is tried, so a failure
                    // there still leaves a usable window in Widn.
                    Widn = Widns[1];
                    try
                    {
                        Widn = GetPowerPointApp().ActiveWindow;
                    }
                    catch
                    {
                        Widn = Widns[1];
                        // Reading HWND checks that the first window is still alive. If it throws,
                        // the outer catch returns Widn, which still holds the first window.
                        int HWND = Widn.HWND;
                        return Widn;
                    }
                }
            }
            catch
            {

            }
            return Widn;
        }
        // 功能: 取出当前文档的选择区域
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Selection GetCurrentSelection()
        {
            // Null whenever GetActiveDocumentWindow found no window. Every selection query below
            // builds on this method.
            DocumentWindow Widn = GetActiveDocumentWindow();
            if (Widn != null)
            {
                return Widn.Selection;
            }
            return null;
        }
        // 功能: 去掉选择区域里的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ClearSelection()
        {
            // Returns true once Unselect has been called on the active window's selection, and
            // false only when there is no window.
            DocumentWindow Widn = GetActiveDocumentWindow();
            if (Widn != null)
            {
                Widn.Selection.Unselect();
                return true;
            }
            return false;
        }
        // 取出文档窗口
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DocumentWindow GetFirstWindow(Presentation Prsn)
        {
            //去到文档窗口
            DocumentWindows Widns = Prsn.Windows;
            // Prsn.Windows is read before the try, so a failure there reaches the caller. Failures
            // while indexing or probing the window give null.
            try
            {
                if (Widns != null && Widns.Count > 0)
                {
                    DocumentWindow Widn = Widns[1];
                    // HWND is read only to check that the window is still alive; its value is not
                    // used.
                    int HWND = Widn.HWND;
                    return Widn;
                }
            }
            catch
            {

            }
            return null;
        }
        // 取出文档窗口
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetFirstWindowHandle(Presentation Prsn)
        {
            //去到文档窗口
            DocumentWindows Widns = Prsn.Windows;
            // Returns the native handle of the presentation's first window. IntPtr.Zero stands for
            // "no window" or "the window could not be read".
            try
            {
                if (Widns != null && Widns.Count > 0)
                {
                    DocumentWindow Widn = Widns[1];
                    int HWND = Widn.HWND;
                    return new IntPtr(HWND);
                }
            }
            catch
            {

            }
            return IntPtr.Zero;
        }
        // 功能: 切换到指定类型的窗格
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ActivatePaneOfViewType(PpViewType ViewType)
        {
            DocumentWindow Widn = GetActiveDocumentWindow();
            if (Widn == null) { return false; }
            // Does nothing when the active pane already has the requested view type. Otherwise it
            // activates the first pane of that type in the window and returns false if there is
            // none.
            if (Widn.ActivePane.ViewType == ViewType)
            {
                return true;
            }
            // 文档窗口里搜索一下有没有
            Panes Plns = Widn.Panes;
            foreach (Pane item in Plns)
            {
                if (item.ViewType == ViewType)
                {
                    item.Activate();
                    return true;
                }
            }
            return false;
        }

        // 功能: 获取新添加的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shape AddRectangleToSlideOf(Shape SSh)
        {
            // Adds the rectangle to the slide that GetOwningSlide returns for SSh. The new shape
            // has zero size at the origin, so the caller must position and size it.
            Slide Sde = GetOwningSlide(SSh);
            Shapes Shps = Sde.Shapes;
            // 添加形状
            return Shps.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0f, 0f, 0f, 0f);
        }

        // 功能:通过id找到形状句柄
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shape FindShapeById(Slide Sde, String id, bool flg = true)
        {
            Int64 id1;
            try
            {
                // The id arrives as text. A non-numeric or out-of-range string throws
                // FormatException or OverflowException here. Both derive from SystemException, as
                // do COM errors while enumerating, so all of them land in the catch below.
                id1 = Convert.ToInt64(id);
                foreach (Shape shp in Sde.Shapes)
                {
                    // Returns the first shape on the slide whose numeric Id matches. Null is
                    // returned both when nothing matches and after an error.
                    if (shp.Id == id1)
                    {
                        return shp;
                    }
                }
            }
            catch (System.SystemException)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation Prsn = Sde.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                // On error, the presentation that owns the slide is saved before anything is
                // shown.
                Prsn.Save();

                // flg only controls whether the error dialog is shown. The save and the null
                // result happen either way.
                if (flg)
                {
                    Dialogs3.MessageDisplay.Show2("解析页面中的形状时错误:\n\n", null, "返回新创建的页面对象:", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                }
            }
            return null;
        }
        // 功能: 获取页面中所有的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shapes GetSlideShapes(Slide Sde)
        {
            Shapes Shps = null;
            try
            {
                // Null comes back only when reading Sde.Shapes throws. In that case the owning
                // presentation is saved and the error dialog is always shown, unlike FindShapeById
                // where flg can suppress it.
                Shps = Sde.Shapes;
            }
            catch
            {
                Microsoft.Office.Interop.PowerPoint.Presentation Prsn = Sde.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;
                Prsn.Save();

                Dialogs3.MessageDisplay.Show2("解析页面中的形状时错误:\n\n", null, "返回新创建的页面对象:", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);

            }
            return Shps;
        }

        // 功能:取出当前的选中的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ShapeRange GetSelectedShapeRange()
        {
            // Returns the top-level shapes of the current selection, ignoring any shapes selected
            // inside a group. Null means there is no window or reading ShapeRange raised a
            // SystemException.
            try
            {
                Selection Sele = GetCurrentSelection();
                if (Sele != null)
                {
                    return Sele.ShapeRange;
                }
            }
            catch (SystemException)
            {
                return null;
            }
            return null;
        }
        // 功能: 如果子形状里有选中的，那么就返回
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ShapeRange GetSelectedLeafShapeRange()
        {
            try
            {
                Selection Sele = GetCurrentSelection();
                if (Sele != null)
                {
                    // When shapes inside a group are selected, ChildShapeRange holds those inner
                    // shapes. Otherwise the top-level ShapeRange is returned.
                    if (SelectionHasChildShapes())
                    {
                        return Sele.ChildShapeRange;
                    }
                    else
                    {
                        return Sele.ShapeRange;
                    }
                }
            }
            catch (SystemException)
            {
                return null;
            }
            return null;
        }
        // 功能:取出当前的选中的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Shape> GetSelectedShapeList()
        {
            // Null (not an empty list) is returned when nothing is selected. If enumeration
            // throws, the shapes copied so far are returned.
            List<Shape> Shps = new List<Shape>();

            try
            {
                if (!HasSelectedShapes())
                {
                    return null;
                }
                // Uses the child-aware range, so a selection inside a group yields the inner
                // shapes rather than the group.
                ShapeRange Sh = GetSelectedLeafShapeRange();
                foreach (Shape item in Sh)
                {
                    Shps.Add(item);
                }
                return Shps;
            }
            catch
            {

            }
            return Shps;
        }
        // 功能:取出当前的选中的所有形状，如果是组合形状，那就要把里面的组合形状也取出来
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Shape> GetSelectedShapesExpanded()
        {
            // Result is always a list, possibly empty. A shape selection takes priority; only when
            // none exists are the selected slides scanned.
            List<Shape> Shps = new List<Shape>();

            if (HasSelectedShapes())
            {
                try
                {
                    Selection Sel = GetCurrentSelection();
                    if (Sel != null)
                    {
                        ShapeRange Sh = null;
                        if (SelectionHasChildShapes())
                        {
                            Sh = Sel.ChildShapeRange;
                        }
                        else
                        {
                            Sh = Sel.ShapeRange;
                        }
                        if (Sh != null)
                        {
                            foreach (Shape item in Sh)
                            {
                                // A group is replaced by the members returned by its GroupItems.
                                // Any other shape is added as is, so the list holds no group
                                // shapes themselves.
                                if (item.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                                {
                                    foreach (Shape groupItem in item.GroupItems)
                                    {
                                        Shps.Add(groupItem);
                                    }
                                }
                                else
                                {
                                    Shps.Add(item);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // 功能:取出当前的选中幻灯片的所有形状，如果是组合形状，那就要把里面的组合形状也取出来
            else if (HasSelectedSlides())
            {
                // With no shape selection, every shape on every selected slide is collected, and
                // groups are expanded the same way as above.
                SlideRange SlidRang = GetSelectedSlides();
                foreach (Slide sd in SlidRang)
                {
                    foreach (Shape item in sd.Shapes)
                    {
                        if (item.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Shape groupItem in item.GroupItems)
                            {
                                Shps.Add(groupItem);
                            }
                        }
                        else
                        {
                            Shps.Add(item);
                        }
                    }
                }
            }

            return Shps;
        }
        // 功能:取出当前的选中的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Shape> CollectSelectedShapes()
        {
            // Copies only the top-level ShapeRange, so a selection inside a group returns the
            // enclosing group. It returns an empty list instead of null when nothing is selected.
            List<Shape> Shps = new List<Shape>();

            try
            {
                if (!HasSelectedShapes())
                {
                    return Shps;
                }
                Selection Sele = GetCurrentSelection();
                if (Sele != null)
                {
                    ShapeRange Sh = Sele.ShapeRange;
                    foreach (Shape item in Sh)
                    {
                        Shps.Add(item);
                    }
                }
                return Shps;
            }
            catch
            {

            }
            return Shps;
        }
        // 功能:取出当前的选中的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CollectSelectedShapesOut(out List<Shape> Shps)
        {
            // Same collection as CollectSelectedShapes, delivered through an out parameter. Shps
            // is assigned first, so the caller always receives a list even on early return or
            // error.
            Shps = new List<Shape>();

            try
            {
                if (!HasSelectedShapes())
                {
                    return;
                }
                Selection Sele = GetCurrentSelection();
                if (Sele != null)
                {
                    ShapeRange Sh = Sele.ShapeRange;
                    foreach (Shape item in Sh)
                    {
                        Shps.Add(item);
                    }
                }
            }
            catch
            {

            }
        }
        // 功能:取出当前的选中的幻灯片
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SlideRange GetSelectedSlides()
        {
            // Returns the selection's SlideRange. Null means there is no window or SlideRange
            // could not be read.
            try
            {
                Selection Sel = GetCurrentSelection();
                if (Sel != null)
                    return Sel.SlideRange;
                return null;
            }
            catch
            {
            }
            return null;
        }
        // 功能:取出当前的选中的所有形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Shape> GetShapesOfSelection()
        {
            try
            {
                // Priority order: shapes selected inside a group, then top-level selected shapes,
                // then all shapes on the selected slides. The first two are turned into a list by
                // ShapeArranger.ListShapes.
                if (SelectionHasChildShapes())
                {
                    return ShapeArrangement.ShapeArranger.GetInstance().ListShapes(GetSelectedLeafShapeRange());
                }
                else
                {
                    if (HasSelectedShapes())
                    {
                        return ShapeArrangement.ShapeArranger.GetInstance().ListShapes(GetSelectedShapeRange());
                    }
                    // 功能:取出选中的幻灯片
                    else
                    if (HasSelectedSlides())
                    {
                        SlideRange SlidRang = GetSelectedSlides();
                        List<Shape> Shps = new List<Shape>();
                        foreach (Slide sd in SlidRang)
                        {
                            // In this slide branch, groups are added whole and not expanded,
                            // unlike GetSelectedShapesExpanded.
                            foreach (Shape shp in sd.Shapes)
                            {
                                Shps.Add(shp);
                            }
                        }
                        return Shps;
                    }
                }
            }
            catch (SystemException)
            {
                // Null covers both "nothing selected" and a SystemException, so callers cannot
                // tell them apart.
                return null;
            }


            return null;
        }
        // 功能:取出当前的选中的幻灯片
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Slide> GetSelectedSlideList()
        {
            // Copies the selected slides into a List<Slide>. Null only when GetSelectedSlides
            // returned null.
            SlideRange SlidRang = GetSelectedSlides();
            if (SlidRang != null)
                return SlidRang.Cast<Slide>().ToList();
            return null;
        }
        // 功能:取出当前的选中文本框
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TextRange GetSelectedTextRange()
        {
            // The text range is read only when shapes or text are selected. Otherwise the result
            // is null.
            if (HasSelectedShapes())
            {
                Selection Sel = GetCurrentSelection();
                if (Sel != null)
                {
                    return Sel.TextRange;
                }
            }
            return null;
        }
        // 功能:取出当前的选中文本框
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Core.TextRange2 GetSelectedCharacters()
        {
            if (HasSelectedShapes())
            {
                Selection SeL = GetCurrentSelection();
                // Rebuilds the selected characters from the first selected shape's TextFrame2,
                // using the selection's 1-based Start and Length. Selecting "ell" in "Hello" gives
                // Start 2 and Length 3, so characters 2 to 4 are returned.
                if (SeL != null && SeL.TextRange2 != null)
                {
                    return SeL.ShapeRange[1].TextFrame2.TextRange.get_Characters(SeL.TextRange2.Start, SeL.TextRange2.Length);
                }
            }
            return null;
        }
        // 功能: 后缀是否为图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasSupportedExtension(String FilePath)
        {
            // Compares the extension in lower case, so ".JPG" and ".Jpeg" pass. Every other
            // extension, or none, gives false.
            String ext = Path.GetExtension(FilePath).ToLower();
            return (ext == ".jpg" || ext == ".jpeg");
        }
        // 功能: 判断当前状态 有没有选中shape
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasSelectedShapes(Selection Sele = null)
        {
            try
            {
                // Callers may pass a Selection they already hold to avoid another window lookup.
                // When it is omitted, the current one is fetched.
                if (Sele == null)
                {
                    Sele = GetCurrentSelection();
                }
                //没选东西，就退出
                if (Sele != null)
                {
                    // A text selection also counts, because editing text means the containing
                    // shape is in ShapeRange. True requires at least one shape in that range.
                    if (Sele.Type == PpSelectionType.ppSelectionShapes
                                || Sele.Type == PpSelectionType.ppSelectionText)
                    {
                        ShapeRange Shps = Sele.ShapeRange;
                        int count = Shps.Count;
                        return count > 0;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (System.SystemException)
            {
            }
            return false;
        }
        // 功能: 判断当前状态 有没有选中shape
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMatchingSelectedShape()
        {
            try
            {
                Selection Sele = GetCurrentSelection();
                //没选东西，就退出
                if (Sele != null)
                {
                    if (Sele.Type == PpSelectionType.ppSelectionShapes
                                || Sele.Type == PpSelectionType.ppSelectionText)
                    {
                        ShapeRange Shps = Sele.ShapeRange;
                        // The shapeFilter delegate over ShouldProcessShape is created once and
                        // reused. The method returns true when any selected top-level shape passes
                        // it.
                        if (shapeFilter == null)
                        {
                            shapeFilter = new Func<Shape, bool>(ShouldProcessShape);
                        }
                        if (Shps.Cast<Shape>().Any(shapeFilter))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        // 找到选中形状中符合条件的形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Shape FindSelectedShapeMatching()
        {
            try
            {
                Selection Sele = GetCurrentSelection();
                //没选东西，就退出
                if (Sele != null)
                {
                    // Returns the first selected top-level shape for which ShapeArranger's
                    // IsVisibleContentShape is true. Null when none matches or an exception
                    // occurs.
                    if (Sele.Type == PpSelectionType.ppSelectionShapes
                                || Sele.Type == PpSelectionType.ppSelectionText)
                    {
                        ShapeRange Shps = Sele.ShapeRange;
                        foreach (Shape shp in Shps)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().IsVisibleContentShape(shp))
                            {
                                return shp;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        // 功能: 判断当前页面是否有形状
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMultipleSlidesOrMatchingShape()
        {
            // Runs only when slides are selected, but it then checks the whole active presentation
            // and not just the selection.
            if (HasSelectedSlides())
            {
                Presentation Prsn = GetActivePresentation();
                // More than one slide is enough for true. With exactly one slide, that slide must
                // contain a shape that IsVisibleContentShape accepts. An empty presentation gives
                // false.
                if (Prsn.Slides.Count > 1)
                {
                    return true;
                }
                else if (Prsn.Slides.Count == 1)
                {
                    Shapes Shps = Prsn.Slides[1].Shapes;
                    foreach (Shape shp in Shps)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsVisibleContentShape(shp))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        // 功能: 判断当前状态有没有选中文本
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasSelectedText()
        {
            try
            {
                Selection Sele = GetCurrentSelection();
                if (Sele != null)
                {
                    // True only for a text selection whose TextRange Count is above zero. Shape or
                    // slide selections give false even when the shapes contain text.
                    if (Sele.Type == PpSelectionType.ppSelectionText)
                    {
                        int count = Sele.TextRange.Count;
                        return count > 0;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch
            {
            }
            return false;
        }

        // 功能: 选中的形状是否具有文本
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasSelectedTextContent()
        {
            try
            {
                // Looks at the top-level selected shapes and returns true on the first one that
                // carries text.
                if (!HasSelectedShapes())
                {
                    return false;
                }
                ShapeRange Sha = GetSelectedShapeRange();
                foreach (Shape shp in Sha)
                {
                    if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // For groups, the cached groupItemFilter delegate (ShapeHasText) is
                        // applied to each group member. Any member with text makes the result
                        // true.
                        if (groupItemFilter == null)
                        {
                            groupItemFilter = new Func<Shape, bool>(ShapeHasText);
                        }
                        if (shp.GroupItems.Cast<Shape>().Any(groupItemFilter))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // The && short-circuit means TextFrame is read only on shapes that report
                        // a text frame.
                        if ((shp.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shp.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                // Any exception during the scan is reported as "no text" instead of reaching the
                // caller.
                return false;
            }
            return false;
        }
    }
}
