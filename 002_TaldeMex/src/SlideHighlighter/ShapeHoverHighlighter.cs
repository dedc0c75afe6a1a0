/*
 * Lets the user pick a shape on the active slide by pointing and clicking, then applies an
 * operation chosen by the current mode to that shape. StartHighlighting attaches a message handler
 * to the active document window, and this class then receives that window's mouse and key
 * callbacks. Mouse moves save the line style of the topmost shape under the cursor and outline it
 * in red. A mouse-up on that same shape runs the mode's operation with the payload, source shape
 * or target shapes given earlier, then stops. Escape or a click on empty slide area also stops.
 * All callbacks share one static lock, taken with a 3-second timeout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyvoMex;
using MessageHandling;
using Core = Microsoft.Office.Core;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
namespace SlideHighlighter
{
    partial class ShapeHoverHighlighter : MessageHandling.MessageHandlerBase
    {
        /// <summary>
        /// Each constructor fills only one of payload, sourceShape or targetShapes, and mode stays
        /// None until StartHighlighting is called.
        /// </summary>
        public ShapeHoverHighlighter(object data)
        {
            payload = data;
        }
  
        public ShapeHoverHighlighter(Shape source)
        {
            sourceShape = source;
        }
        /// <summary>
        /// Copies the range into targetShapes, which the path-alignment branch of OnMouseUp later
        /// walks; the other constructors leave that list empty.
        /// </summary>
        public ShapeHoverHighlighter(ShapeRange range)
        {
            foreach (Shape item in range)
            {
                targetShapes.Add(item);
            }
        }
        /// <summary>
        /// Replaces the payload that OnMouseUp casts according to the mode, so its type must match
        /// the mode in use when the click happens.
        /// </summary>
        public void SetPayload(object data)
        {
            payload = data;
        }
        /// <summary>
        /// Must run before any callbacks arrive. Calling it again reuses the same holder and
        /// reassigns it to the current active document window.
        /// </summary>
        public void StartHighlighting(HighlightMode newMode)
        {
            mode = newMode;
            if (handleHolder == null)
            {
                handleHolder = new MessageForwarding.HandleHolder(this);
            }
            handleHolder.AssignHandle(new System.IntPtr(PowerPointTools2.PowerPointHelpers.GetActiveDocumentWindow().HWND));
            // The backup manager's stop flag is set for as long as highlighting runs, and
            // StopHighlighting clears it again.
            BackupService.BackupManager.GetInstance().SetStopRequested(true);
        }

        /// <summary>
        /// Also restores the outline of the hovered shape and forgets it, so the next
        /// StartHighlighting begins with no shape highlighted.
        /// </summary>
        public void StopHighlighting()
        {
            try
            {
                mode = HighlightMode.None;
                if (handleHolder != null)
                {
                    handleHolder.ReleaseHandle();
                }
                BackupService.BackupManager.GetInstance().SetStopRequested(false);
                RestoreHoveredLine();
                hoveredShape = (Shape)null;
                try
                {
                    System.Threading.Monitor.Exit(syncRoot);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        public HighlightMode GetMode()
        {
            return mode;
        }
        /// <summary>
        /// Only the value Keys.Escape is acted on; any other keyCode, or failing to get the lock
        /// within lockTimeout, just returns S_OK.
        /// </summary>
        public override HRESULT OnSizeChanged(long param, long keyCode)
        {
            if (System.Threading.Monitor.TryEnter(syncRoot, lockTimeout))
            {
                try
                {
                    switch ((Keys)(int)keyCode)
                    {
                        case Keys.Escape:
                            StopHighlighting();
                            break;
                    }
                }
                finally
                {
                    try
                    {
                        System.Threading.Monitor.Exit(syncRoot);
                    }
                    catch
                    {
                    }
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// The location argument is not used; GetShapeAtPoint reads the live cursor position
        /// instead.
        /// </summary>
        public override HRESULT OnMouseMove(Point location)
        {
            if (System.Threading.Monitor.TryEnter(syncRoot, lockTimeout))
            {
                try
                {
                    Shape shape = GetShapeAtPoint();
                    Microsoft.Office.Interop.PowerPoint.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
                    // A new highlight is made only when the cursor is over a different shape.
                    // Moving onto empty area leaves the last shape outlined.
                    if (shape != null && hoveredShape != shape)
                    {
                        // The previous shape gets its saved style back before savedLineStyle is
                        // overwritten with the new shape's style, so each shape gets its own style
                        // back.
                        RestoreHoveredLine();
                        hoveredShape = shape;
                        SaveHoveredLine();
                        hoveredShape.Line.Visible = MsoTriState.msoTrue;
                        if (hoveredShape.Line.ForeColor.Type != MsoColorType.msoColorTypeMixed)
                        {
                            // Office stores RGB with red in the low byte. For Color.Red (R=255,
                            // G=0, B=0) this gives 0<<16 | 0<<8 | 255 = 255.
                            hoveredShape.Line.ForeColor.RGB = Color.Red.B << 16 | Color.Red.G << 8 | Color.Red.R;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        System.Threading.Monitor.Exit(syncRoot);
                    }
                    catch
                    {
                    }
                }
            }
            return HRESULT.S_OK;
        }
        public override HRESULT OnMouseUp(Point location)
        {
            if (System.Threading.Monitor.TryEnter(syncRoot, lockTimeout))
            {

                try
                {
                    // With mode None the handler only releases the lock and clears the clipboard.
                    if (mode != HighlightMode.None)
                    {
                        // Passes the event point with useCursor false, so ApplyAtCursor can feed
                        // in a screen point of its own.
                        Shape _shape = GetShapeAtPoint(location.X, location.Y, false);
                        // A click counts only on the outlined shape, matched either by reference
                        // or by equal Id. A click on some other shape leaves highlighting on.
                        if ((_shape != null && _shape == hoveredShape) || (_shape != null && hoveredShape != null && _shape.Id == hoveredShape.Id))
                        {
                            if (mode == HighlightMode.AlignToShapePath || mode == HighlightMode.ApplyMotionPath)
                            {
                                string path = "";
                                PointF offset = PointF.Empty;
                                // ApplyMotionPath with a null payload falls through to the
                                // ConvertShapeToPath branch below, the same as AlignToShapePath.
                                if (mode == HighlightMode.ApplyMotionPath && payload != null)
                                {
                                    StopHighlighting();
                                    RestoreHoveredLine();
                                    // The payload is tried as a PageEntry first; anything else is
                                    // passed on as a MotionSpec, or as null if it is neither type.
                                    ItemModels.PageEntry entry = payload as ItemModels.PageEntry;
                                    if (entry != null)
                                    {
                                        PowerPointAnimation.AnimationConfig.GetInstance().ApplyConfiguredMotion(entry, _shape);
                                    }
                                    else
                                    {
                                        PowerPointAnimation.AnimationConfig.MotionSpec spec = payload as PowerPointAnimation.AnimationConfig.MotionSpec;
                                        PowerPointAnimation.AnimationConfig.GetInstance().ApplyMotionSpec(spec, _shape);
                                    }
                                }
                                else if (SlideAnimationAlignment.EffectAligner.GetInstance().ConvertShapeToPath(_shape, out path, ref offset, 0f) == HRESULT.S_OK)
                                {
                                    StopHighlighting();
                                    RestoreHoveredLine();
                                    // Walks the shapes from the ShapeRange constructor. An
                                    // instance built any other way has an empty list, so nothing
                                    // is applied here.
                                    foreach (Shape item in targetShapes)
                                    {
                                        // Only the shape that supplied the path gets it shifted to
                                        // start at the origin. The other targets keep the original
                                        // path.
                                        string itemPath = path;
                                        if (item == _shape)
                                        {
                                            MotionPathEditing.MotionPathEditor editor = new MotionPathEditing.MotionPathEditor(path);
                                            itemPath = editor.NormalizeToOrigin();
                                        }
                                        PowerPointAnimation.AnimationConfig.GetInstance().ApplyAlignedMotion(item, itemPath, offset, true, false);
                                    }
                                }
                            }
                            else if (mode == HighlightMode.TextureFill)
                            {
                                // Uses the shape given to the Shape constructor as the source and
                                // the clicked shape as the target.
                                ShapeArrangement.ShapeArranger.GetInstance().ApplyTextureFill(sourceShape, _shape);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }
                            else if (mode == HighlightMode.ReplaceLeadEffect)
                            {
                                // The payload must be a List<Effect>. Any other type throws from
                                // the cast, and the finally block still releases the lock and
                                // clears the clipboard.
                                AnimationTools.AnimationEffectManager.GetInstance().ReplaceLeadEffect(_shape, (List<Effect>)payload);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }
                            else if (mode == HighlightMode.CombinePaths)
                            {
                                SlideAnimationAlignment.EffectAligner.GetInstance().CombinePathsIntoEffect((List<Effect>)payload, _shape);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }
                            else if (mode == HighlightMode.ApplyStoredEffect)
                            {
                                // This cast, like those in the other modes, throws if SetPayload
                                // or the constructor supplied a different type.
                                Animation.Effects.AnimationEffectInfo effectInfo = (Animation.Effects.AnimationEffectInfo)payload;
                                App.Animations.AnimationXmlStore.Instance().ApplyEffect(effectInfo, _shape);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }
                            else if (mode == HighlightMode.TargetShape_EFFECT)
                            {
                                AnimationPresets.EffectPresetStore.GetInstance().ApplyEffectToShape((AnimationPresets.EffectPresetStore.EffectSettings)payload, _shape);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }
                            else if (mode == HighlightMode.FillTextWithPictures)
                            {
                                List<string> pictures = (List<string>)payload;
                                TextEffects2.TextAnimator.GetInstance().FillTextWithPictures(_shape, pictures);
                                StopHighlighting();
                                RestoreHoveredLine();
                            }

                        }
                        // A click that hits no shape ends highlighting without applying anything.
                        if (_shape == null)
                        {
                            StopHighlighting();
                        }
                        
                    }
                }
                finally
                {
                    try
                    {
                        System.Threading.Monitor.Exit(syncRoot);

                    }
                    catch
                    {
                    }
                    // Runs after every mouse-up that got the lock, whatever the mode or outcome.
                    PowerPointClipboard.PowerPointHelper2.ClearClipboard();
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Acts only when a shape lies under the cursor. It then replays a mouse-up at the current
        /// cursor position, which OnMouseUp hit-tests as an explicit point.
        /// </summary>
        public void ApplyAtCursor()
        {
            if (GetShapeAtPoint(-1, -1, true) != null)
            {
                OnMouseUp(System.Windows.Forms.Cursor.Position);
            }
        }
        /// <summary>
        /// Puts back the line state recorded by SaveHoveredLine. Any COM error is swallowed, so a
        /// shape that can no longer be reached is simply skipped.
        /// </summary>
        private void RestoreHoveredLine()
        {
            try
            {
                if (hoveredShape != null)
                {
                    // A visible line gets its scheme color first and then its RGB, so the RGB
                    // value is what remains. A hidden line is just hidden again.
                    if (savedLineStyle.IsVisible)
                    {
                        hoveredShape.Line.Visible = MsoTriState.msoTrue;
                        if (hoveredShape.Line.ForeColor.Type != MsoColorType.msoColorTypeMixed)
                        {
                            try
                            {
                                hoveredShape.Line.ForeColor.SchemeColor = savedLineStyle.GetSchemeColor();
                            }
                            catch
                            {
                            }
                            try
                            {
                                hoveredShape.Line.ForeColor.RGB = savedLineStyle.RGB;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        hoveredShape.Line.Visible = MsoTriState.msoFalse;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Records visibility, and records color only when the line color is not mixed. Each color
        /// read has its own guard, so a failing SchemeColor read still keeps the RGB already saved.
        /// </summary>
        private void SaveHoveredLine()
        {
            if (savedLineStyle != null && hoveredShape != null)
            {
                savedLineStyle.IsVisible = hoveredShape.Line.Visible == MsoTriState.msoTrue;
                if (hoveredShape.Line.ForeColor.Type != MsoColorType.msoColorTypeMixed)
                {
                    try
                    {
                        savedLineStyle.RGB = hoveredShape.Line.ForeColor.RGB;
                    }
                    catch
                    {
                    }
                    try
                    {
                        savedLineStyle.SetSchemeColor(hoveredShape.Line.ForeColor.SchemeColor);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Hit-tests the single selected slide and returns its topmost shape under the point, or
        /// null. For example, if shapes with ZOrderPosition 2 and 5 both contain the point, the
        /// shape at 5 is returned.
        /// </summary>
        private Shape GetShapeAtPoint(int x = -1, int y = -1, bool useCursor = true)
        {
            try
            {
                PointF slidePoint = default(PointF);
                Microsoft.Office.Interop.PowerPoint.Application app = App.Animation.Shared.AnimationStore.CurrentAnimation.Application;
                // With useCursor true, the x and y arguments are ignored and the live cursor
                // position is converted to slide coordinates.
                PowerPointTools2.PowerPointHelpers.ConvertScreenToSlidePoint(app, useCursor ? System.Windows.Forms.Cursor.Position : new System.Drawing.Point(x, y), ref slidePoint);
                // Returns null unless exactly one slide is selected, so multi-slide selections
                // never highlight anything.
                if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null) && app.ActiveWindow.Selection.SlideRange.Count == 1)
                {
                    Slide active_slide = app.ActiveWindow.Selection.SlideRange[1];
                    int max = -1;
                    Microsoft.Office.Interop.PowerPoint.Shape last = null;
                    foreach (Shape shape in active_slide.Shapes)
                    {
	                    // In FillTextWithPictures mode, only shapes whose text frame actually has
	                    // text can be picked.
	                    if (mode == HighlightMode.FillTextWithPictures)
	                    {
		                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
		                    {
		                    }
		                    else
		                    {
			                    continue;
		                    }
	                    }
                        bool isLine = false;
			            bool containsLP = false;
                        // Straight lines, and connectors with zero height or width, have no area
                        // for a bounds test. They are hit-tested against a polygon built from
                        // their edge anchor points with a 5 spread instead.
                        if (shape.Type == Core.MsoShapeType.msoLine)
                        {
                            isLine = true;
                        }
                        else if (shape.Type == Core.MsoShapeType.msoAutoShape)
                        {
                            if (shape.Connector == Core.MsoTriState.msoTrue)
                            {
                                if (shape.Height == 0 || shape.Width == 0)
                                {
                                    isLine = true;
                                }
                            }
                        }

                        if (isLine)
                        {
                            List<System.Drawing.PointF> points = null;
                            ShapeArrangement.ShapeArranger.GetInstance().GetEdgeAnchorPoints(shape, out points, 5f);
                            containsLP = Layout.GeometryHelper.IsPointInPolygon(slidePoint, points);
                        }
                        else
                        {
                            containsLP = Layout.GeometryHelper.ContainsPointRotated(shape, slidePoint);
                        }
                        if (containsLP)
                        {
                            // Hits count only when the Basic feature is reported available;
                            // otherwise last stays null and no shape is ever returned.
                            if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.Basic))
                            {
                                if ((int)shape.ZOrderPosition > max)
                                {
                                    max = (int)shape.ZOrderPosition;
                                    last = shape;
                                }
                            }
                        }

                    }
                    return last;
                }
            }
            catch
            {
            }
            return null;

        }
        private Microsoft.Office.Interop.PowerPoint.Shape sourceShape;
        private List<Shape> targetShapes = new List<Shape>();
        private object payload;
        private MessageForwarding.HandleHolder handleHolder;
        private Microsoft.Office.Interop.PowerPoint.Shape hoveredShape;
        private SavedLineStyle savedLineStyle = new SavedLineStyle();
        /// <summary>
        /// Static, so every instance and every callback on every instance share the same lock.
        /// </summary>
        private static object syncRoot = new object();
        private HighlightMode mode;
        /// <summary>
        /// Milliseconds the callbacks wait for syncRoot before giving up and returning S_OK without
        /// acting.
        /// </summary>
        private int lockTimeout = 3000;
        /// <summary>
        /// One instance is kept for the life of the highlighter. SaveHoveredLine overwrites it for
        /// each newly hovered shape, so it only ever holds the current shape's original line.
        /// </summary>
        private class SavedLineStyle
        {
            public bool IsVisible;
            public int RGB { get; set; }
            private Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex schemeColor;
            public Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex GetSchemeColor()
            {
                return schemeColor;
            }

            public void SetSchemeColor(Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex color)
            {
                schemeColor = color;
            }

        }
    }
}
