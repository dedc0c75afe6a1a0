/*
 * Deletes shapes that carry a given tag, writes, removes and clears tags on shapes, slides and
 * presentations, records window handles and presentation indexes in current-user registry values,
 * and converts between slide points and screen pixels. Every tag write goes through SetTag, which
 * removes an existing name before adding it, and most wrappers swallow all exceptions, so a
 * failure simply stops the work without reporting. The two registry recorders append a separator
 * and a new number to any value already stored, so the value grows as a list across calls. Most
 * coordinate converters switch the active pane to slide view before asking the document window for
 * pixel positions, then restore the previous pane.
 */
using ActivityLogging;
using App.Animation.Shared;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using NativeAccessibility;
using static SyvoMex.TaldeMex;
using RegistryAccess;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TaskbarTabs;

namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Removes each shape tagged with tagName from the first selected slide (PowerPoint
        /// collections are 1-based); when no slide is selected nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteShapesOnCurrentSlide(string tagName)
        {
            try
            {
                if ((HasSelectedSlides(null)))
                {
                    Slide slide = GetSelectedSlides()[1];
                    // The shapes are copied into a list first so that deleting them does not alter
                    // the live Shapes collection being enumerated, which would otherwise shift
                    // members past the enumerator.
                    List<Shape> shapes = new List<Shape>();
                    foreach (Shape shape in slide.Shapes)
                    {
                        shapes.Add(shape);
                    }
                    foreach (Shape shape2 in shapes)
                    {
                        if ((ShapeHasTag(shape2, tagName)))
                        {
                            shape2.Delete();
                        }
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Same copy-then-delete pass as DeleteShapesOnCurrentSlide, but on a caller-supplied
        /// slide; only top-level shapes are checked, not members of groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteShapesOnSlide(Slide slide, string tagName)
        {
            try
            {
                List<Shape> shapes = new List<Shape>();
                foreach (Shape shape in slide.Shapes)
                {
                    shapes.Add(shape);
                }
                foreach (Shape shape2 in shapes)
                {
                    if ((ShapeHasTag(shape2, tagName)))
                    {
                        shape2.Delete();
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Copy-then-delete pass over the shapes of a custom layout, so slides using that layout
        /// lose the tagged shapes too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteShapesOnLayout(CustomLayout layout, string tagName)
        {
            try
            {
                List<Shape> shapes = new List<Shape>();
                foreach (Shape shape in layout.Shapes)
                {
                    shapes.Add(shape);
                }
                foreach (Shape shape2 in shapes)
                {
                    if ((ShapeHasTag(shape2, tagName)))
                    {
                        shape2.Delete();
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Copy-then-delete pass over the shapes of a slide master; exceptions are swallowed as in
        /// the slide and layout versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteShapesOnMaster(Master master, string tagName)
        {
            try
            {
                List<Shape> shapes = new List<Shape>();
                foreach (Shape shape in master.Shapes)
                {
                    shapes.Add(shape);
                }
                foreach (Shape shape2 in shapes)
                {
                    if ((ShapeHasTag(shape2, tagName)))
                    {
                        shape2.Delete();
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Wraps SetTag for a shape and ignores any failure, so the caller cannot tell whether the
        /// tag was written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShapeTag(Shape shape, string name, string value)
        {
            try
            {
                Tags tags = shape.Tags;
                PowerPointHelpers.SetTag(tags, name, value);
            }
            catch {}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSlideTag(Slide slide, string name, string value)
        {
            try
            {
                Tags tags = slide.Tags;
                PowerPointHelpers.SetTag(tags, name, value);
            }
            catch {}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPresentationTag(Presentation presentation, string name, string value)
        {
            try
            {
                Tags tags = presentation.Tags;
                PowerPointHelpers.SetTag(tags, name, value);
            }
            catch {}
        }

        /// <summary>
        /// Acts as an upsert: an existing tag of that name is deleted first, so each name appears
        /// at most once. There is no try block here, so COM errors reach the caller; the Set*Tag
        /// wrappers are what swallow them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTag(Tags tags, string name, string value)
        {
            if ((TagsContainName(tags, name)))
            {
                tags.Delete(name);
            }
            tags.Add(name, value);
        }

        /// <summary>
        /// Opens a file as a second presentation and hides its window: the expected collection
        /// index is recorded first, the file is opened, pending window messages are pumped, and the
        /// top-level owner of its first window is made layered, tagged, recorded and unregistered
        /// from the taskbar tabs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Presentation OpenPresentationHidden(string path)
        {
            Presentation activePresentation = GetActivePresentation();
            new IntPtr(activePresentation.Application.HWND);
            try
            {
                // Passing null records Count + 1, the position the new presentation is expected to
                // take; with two presentations open, 3 is recorded before the third opens.
                RecordPresentationIndex(null);
                Presentation presentation = OpenPresentation(path, false, false, true);
                System.Windows.Forms.Application.DoEvents();
                // GetAncestor with RootOwner climbs from the document window to its root owner,
                // and that handle is what the layered-window and taskbar calls receive.
                IntPtr intPtr = NativeMethods.GetAncestor(new IntPtr(presentation.Windows[1].HWND), NativeMethods.WindowLongIndex.RootOwner);
                SetLayeredWindow(intPtr);
                SetPresentationTag(presentation, Resources3.StringTable.GetString2(67742), Resources3.StringTable.GetString2(67768));
                RecordWindowHandle(presentation);
                TaskbarTabManager.SetTabRegistered(intPtr, false);
                return presentation;
            }
            catch (Exception)
            {
                // Any failure along the way returns null; a presentation already opened before the
                // failure is not closed here.
                return null;
            }
        }

        /// <summary>
        /// Appends the HWND of the presentation's first window to a registry value. With no windows
        /// the method returns without writing. Registry errors are not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RecordWindowHandle(Presentation presentation)
        {
            int iHwnd = -1;
            if (presentation.Windows != null && presentation.Windows.Count > 0)
            {
                iHwnd = presentation.Windows[1].HWND;
            }
            if (iHwnd == -1)
            {
                return;
            }
            RegistryHelper registry = RegistryHelper.GetInstance();
            if ((registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113234))))
            {
                // When the value exists the new handle is appended after a separator, e.g. a
                // stored "1234" and handle 5678 become "1234", separator, "5678"; otherwise the
                // handle alone is written.
                string text = registry.ReadValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113234)) + Resources3.StringTable.GetString2(57982) + iHwnd.ToString();
                registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113234), text, RegistryValueKind.String);
                return;
            }
            registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113234), iHwnd.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// Appends a presentation's 1-based position in the application's Presentations collection
        /// to a registry value, using the same append-with-separator scheme as RecordWindowHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RecordPresentationIndex(Presentation presentation = null)
        {
            try
            {
                Presentations presentations = GetPowerPointApp().Presentations;
                int count = presentations.Count;
                // Defaults to Count + 1; it stays there when presentation is null or is not
                // matched in the loop, so three open presentations give 4.
                int presentationIndex = presentations.Count + 1;
                if (presentation != null)
                {
                    for (int i = 1; i <= count; i++)
                    {
                        if (presentation == presentations[i])
                        {
                            presentationIndex = i;
                            break;
                        }
                    }
                }
                RegistryHelper registry = RegistryHelper.GetInstance();
                if ((registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113272))))
                {
                    string text = registry.ReadValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113272)) + Resources3.StringTable.GetString2(57982) + presentationIndex.ToString();
                    registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113272), text, RegistryValueKind.String);
                }
                else
                {
                    registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113272), presentationIndex.ToString(), RegistryValueKind.String);
                }
            }
            catch {}
        }

        /// <summary>
        /// Returns true at most once per calendar day. The stored value is the tick count of
        /// today's midnight, so comparing year, month and day against now decides whether a run
        /// already happened today.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFirstRunToday()
        {
            DateTime now = DateTime.Now;
            string text = now.Date.Ticks.ToString();
            RegistryHelper registry = RegistryHelper.GetInstance();
            bool flag = registry.ValueExists(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113322));
            try
            {
                // When the value is missing, the current time stands in, but flag is false, so the
                // check below still fails and today's date gets written.
                long ticks = (flag ? Convert.ToInt64(registry.ReadValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113322))) : DateTime.Now.Ticks);
                DateTime dateTime = new DateTime(ticks);
                now = DateTime.Now;
                if ((flag && dateTime.Year == now.Year && dateTime.Month == now.Month && dateTime.Day == now.Day))
                {
                    return false;
                }
                registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113322), text, RegistryValueKind.String);
                return true;
            }
            catch
            {
                if ((flag))
                {
                    registry.WriteValue(Registry.CurrentUser, Resources3.StringTable.GetString2(107422), Resources3.StringTable.GetString2(113322), text, RegistryValueKind.String);
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteShapeTag(Shape shape, string name)
        {
            try
            {
                Tags tags = shape.Tags;
                PowerPointHelpers.DeleteTag(tags, name);
            }
            catch {}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteSlideTag(Slide slide, string name)
        {
            try
            {
                Tags tags = slide.Tags;
                PowerPointHelpers.DeleteTag(tags, name);
            }
            catch {}
        }

        /// <summary>
        /// Removes a tag only when present, so deleting an absent name is a no-op; errors are
        /// swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteTag(Tags tags, string name)
        {
            try
            {
                if ((TagsContainName(tags, name)))
                {
                    tags.Delete(name);
                }
            }
            catch {}
        }

        /// <summary>
        /// Deletes every tag on the slide and, when includeShapes is true, every tag on each shape,
        /// including shapes inside groups through ClearShapeTags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSlideTags(Slide slide, bool includeShapes = false)
        {
            try
            {
                Tags tags = slide.Tags;
                // Names are gathered before any delete because deleting while walking by index
                // would shift later tags down and skip every other one.
                List<string> names = new List<string>();
                for (int i = 1; i <= tags.Count; i++)
                {
                    names.Add(tags.Name(i));
                }
                foreach (string name in names)
                {
                    tags.Delete(name);
                }
                if ((includeShapes && slide.Shapes.Count > 0))
                {
                    foreach (Shape shape in slide.Shapes)
                    {
                        PowerPointHelpers.ClearShapeTags(shape);
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Clears all tags on a shape, then recurses into group members so nested groups are
        /// cleared at every depth. A failure on one member stops the rest of that shape's work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearShapeTags(Shape shape)
        {
            try
            {
                Tags tags = shape.Tags;
                List<string> tagNames = new List<string>();
                for (int i = 1; i <= tags.Count; i++)
                {
                    tagNames.Add(tags.Name(i));
                }
                foreach (string name in tagNames)
                {
                    tags.Delete(name);
                }
                if ((shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup))
                {
                    foreach (Shape groupItem in shape.GroupItems)
                    {
                        PowerPointHelpers.ClearShapeTags(groupItem);
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Collects the HWND of each document window in collection order and releases each window
        /// wrapper and the collection after use. No windows gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int[] GetDocumentWindowHandles()
        {
            List<int> handles = new List<int>();
            DocumentWindows windows = GetPowerPointApp().Windows;
            try
            {
                try
                {
                    if ((windows != null))
                    {
                        for (int i = 1; i <= windows.Count; i++)
                        {
                            DocumentWindow documentWindow = windows[i];
                            if ((documentWindow != null))
                            {
                                try
                                {
                                    handles.Add(documentWindow.HWND);
                                }
                                finally
                                {
                                    if (Marshal.IsComObject(documentWindow)) Marshal.ReleaseComObject(documentWindow);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if ((windows != null))
                    {
                        if (Marshal.IsComObject(windows)) Marshal.ReleaseComObject(windows);
                    }
                }
            }
            catch {}
            return handles.ToArray();
        }

        /// <summary>
        /// Converts a horizontal slide coordinate in points to a screen pixel. The slide-view pane
        /// is activated for the conversion and the original view type is restored afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertPointsToPixelX(float points)
        {
            try
            {
                DocumentWindow documentWindow = GetActiveDocumentWindow();
                PpViewType viewType = documentWindow.ActivePane.ViewType;
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(PpViewType.ppViewSlide);
                }
                // Without a window the points value is truncated to an int and returned unchanged
                // as the pixel.
                int pixel = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsX(points) : ((int)points));
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(viewType);
                }
                return pixel;
            }
            catch
            {
                // Any failure yields 0, which callers cannot tell apart from a real pixel at the
                // screen's left edge.
                return 0;
            }
        }

        /// <summary>
        /// Vertical counterpart of ConvertPointsToPixelX, with the same pane switching and the same
        /// 0 on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertPointsToPixelY(float points)
        {
            try
            {
                DocumentWindow documentWindow = GetActiveDocumentWindow();
                PpViewType viewType = documentWindow.ActivePane.ViewType;
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(PpViewType.ppViewSlide);
                }
                int pixel = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsY(points) : ((int)points));
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(viewType);
                }
                return pixel;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts both coordinates under one pane switch rather than calling the X and Y helpers,
        /// which would each switch and restore the pane.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ConvertCoordinatesToScreen(float x, float y)
        {
            try
            {
                DocumentWindow documentWindow = GetActiveDocumentWindow();
                PpViewType viewType = documentWindow.ActivePane.ViewType;
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(PpViewType.ppViewSlide);
                }
                int pixelX = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsX(x) : ((int)x));
                int pixelY = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsY(y) : ((int)y));
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(viewType);
                }
                return new Point(pixelX, pixelY);
            }
            catch
            {
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Converts a slide rectangle by converting its two opposite corners separately, so width
        /// and height are differences of pixel edges rather than scaled lengths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle ConvertRectToScreenRectangle(float x, float y, float width, float height)
        {
            try
            {
                DocumentWindow documentWindow = GetActiveDocumentWindow();
                PpViewType viewType = documentWindow.ActivePane.ViewType;
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(PpViewType.ppViewSlide);
                }
                int left = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsX(x) : ((int)x));
                int top = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsY(y) : ((int)y));
                int left2 = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsX(x + width) : ((int)(x + width)));
                int top2 = ((documentWindow != null) ? documentWindow.PointsToScreenPixelsY(y + height) : ((int)(y + height)));
                if ((viewType != PpViewType.ppViewSlide))
                {
                    ActivatePaneOfViewType(viewType);
                }
                // Example: x = 100 and width = 50 points map to left = P(100) and width = P(150) -
                // P(100), where P is the window's points-to-pixels conversion. Any failure returns
                // an empty rectangle.
                return new Rectangle(left, top, left2 - left, top2 - top);
            }
            catch
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Converts without switching panes, so the result depends on whichever pane is active.
        /// Failures are logged and give Point.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ConvertPointToScreen(Point point)
        {
            try
            {
                try
                {
                    DocumentWindow documentWindow = GetActiveDocumentWindow();
                    return new Point(documentWindow.PointsToScreenPixelsX((float)point.X), documentWindow.PointsToScreenPixelsY((float)point.Y));
                }
                catch (SystemException ex)
                {
                    XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(75298), ex.Message, true);
                    return Point.Empty;
                }
            }
            catch (SystemException)
            {
                return Point.Empty;
            }
        }

        /// <summary>
        /// Inverts the points-to-pixels mapping: the slide origin and far corner are converted to
        /// find pixels per point, and the screen offset is divided by that scale. slidePoint is
        /// left unchanged when anything fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ConvertScreenToSlidePoint(Microsoft.Office.Interop.PowerPoint.Application application, Point screenPoint, ref PointF slidePoint)
        {
            try
            {
                try
                {
                    DocumentWindow documentWindow = GetActiveDocumentWindow();
                    SizeF sizeF = GetSlideSize();
                    Point point = new Point(documentWindow.PointsToScreenPixelsX(0f), documentWindow.PointsToScreenPixelsY(0f));
                    Size size = new Size(documentWindow.PointsToScreenPixelsX(sizeF.Width) - point.X, documentWindow.PointsToScreenPixelsY(sizeF.Height) - point.Y);
                    Point point2 = new Point(screenPoint.X - point.X, screenPoint.Y - point.Y);
                    // Example: a 960 x 540 point slide whose origin is at pixel 100 and right edge
                    // at 580 spans 480 pixels, so 0.5 pixels per point; screen x 340 is 240 pixels
                    // in, giving 480 points. A zero pixel span gives infinity or NaN rather than
                    // an exception.
                    slidePoint = new PointF((float)point2.X / ((float)size.Width / sizeF.Width), (float)point2.Y / ((float)size.Height / sizeF.Height));
                }
                catch (SystemException ex)
                {
                    XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(75298), ex.Message, true);
                }
            }
            catch (SystemException) { }
        }

        /// <summary>
        /// Compares the width/height ratio against a fixed threshold: 960 x 540 gives 1.78, which
        /// is wide, while 720 x 540 gives 1.33, which is not. With no active presentation the
        /// answer is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWideSlide()
        {
            if ((HasActivePresentation()))
            {
                SizeF sizeF = GetSlideSize();
                return (sizeF.Width / sizeF.Height > 1.5555555555555554);
            }
            return true;
        }

        /// <summary>
        /// The combined conditions reduce to the application type being WPS with an integer version
        /// of 4 or more; versions 2 and 3 fail the second version check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWpsSupported()
        {
            return (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && ((int)AnimationStore.CurrentAnimation.appVersion >= 2 && (AnimationStore.CurrentAnimation.AppType == ApplicationType.APP_WPS && !((int)AnimationStore.CurrentAnimation.appVersion < 4))));
        }

        /// <summary>
        /// Reads the active presentation's slide width and height in points; unlike most helpers
        /// here it has no try block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF GetSlideSize()
        {
            PageSetup pageSetup = GetActivePresentation().PageSetup;
            return new SizeF(pageSetup.SlideWidth, pageSetup.SlideHeight);
        }

        /// <summary>
        /// Writes width before height to the active presentation's page setup;
        /// SetPresentationSlideSize does the same for a given presentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSlideSize(SizeF size)
        {
            PageSetup pageSetup = GetActivePresentation().PageSetup;
            pageSetup.SlideWidth = size.Width;
            pageSetup.SlideHeight = size.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPresentationSlideSize(Presentation presentation, SizeF size)
        {
            PageSetup pageSetup = presentation.PageSetup;
            pageSetup.SlideWidth = size.Width;
            pageSetup.SlideHeight = size.Height;
        }

        /// <summary>
        /// Matches the application's Version string exactly against three stored strings. Otherwise
        /// it parses the string as an invariant-culture number: above 16 gives ppt2019I, anything
        /// else gives undefined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PowerPointHelpers.DesktopMode GetOfficeVersion()
        {
            _Application powerPointApp = GetPowerPointApp();
            if ((powerPointApp.Version == Resources3.StringTable.GetString2(113342)))
            {
                return PowerPointHelpers.DesktopMode.ppt2013;
            }
            if ((powerPointApp.Version == Resources3.StringTable.GetString2(113354)))
            {
                return PowerPointHelpers.DesktopMode.ppt2016;
            }
            if ((powerPointApp.Version == Resources3.StringTable.GetString2(113366)))
            {
                return PowerPointHelpers.DesktopMode.ppt2019;
            }
            // A Version that is not numeric makes Convert.ToSingle throw, and nothing here catches
            // it. Example: "17.0" parses to 17 and returns ppt2019I.
            float f = Convert.ToSingle(powerPointApp.Version, CultureInfo.InvariantCulture);
            if (f > 16f)
            {
                return PowerPointHelpers.DesktopMode.ppt2019I;
            }
            return PowerPointHelpers.DesktopMode.undefined;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsModernOffice()
        {
            PowerPointHelpers.DesktopMode mode = PowerPointHelpers.GetOfficeVersion();
            // Relies on the declaration order of DesktopMode: every value declared after ppt2013
            // counts as modern.
            return mode > PowerPointHelpers.DesktopMode.ppt2013;
        }

        /// <summary>
        /// Returns the first window of the presentation whose view is Normal, or null when no
        /// window is in that view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DocumentWindow FindNormalViewWindow(Presentation presentation)
        {
            foreach (DocumentWindow documentWindow in presentation.Windows)
            {
                if ((documentWindow.ViewType == PpViewType.ppViewNormal))
                {
                    return documentWindow;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the center of the host application's main window in screen pixels, choosing the
        /// PowerPoint, Excel or Word window handle from the current sub type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetActiveWindowCenter()
        {
            NativeMethods.NativeRect target = default(NativeMethods.NativeRect);
            if ((AnimationStore.CurrentAnimation.AppSubType == ApplicationSubType.APP_POWERPOINT))
            {
                NativeMethods.GetWindowRect(new IntPtr(AnimationStore.CurrentAnimation.Application.HWND), ref target);
            }
            else if ((AnimationStore.CurrentAnimation.AppSubType == ApplicationSubType.APP_EXCEL))
            {
                NativeMethods.GetWindowRect(new IntPtr(AnimationStore.CurrentAnimation.ExcelApplication.ActiveWindow.Hwnd), ref target);
            }
            else if ((AnimationStore.CurrentAnimation.AppSubType == ApplicationSubType.APP_WORD))
            {
                NativeMethods.GetWindowRect(new IntPtr(AnimationStore.CurrentAnimation.WordApplication.ActiveWindow.Hwnd), ref target);
            }
            // For any other sub type the rectangle stays all zeros and the center is (0, 0).
            // Integer halving truncates, so a width of 1001 puts the center 500 pixels from the
            // left.
            Rectangle rectangle = target.ToRectangle();
            return new Point(rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
        }
    }
}
