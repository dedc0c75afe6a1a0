/*
 * Runs a small floating toolbar window that sits beside the current PowerPoint selection and shows
 * context buttons chosen from what is selected. The static RefreshFloatBox is the entry point. It
 * checks the global state and enable flags and confirms the slide view. It compares the selection
 * with cached static fields and fetches or creates one shared instance under a lock. It then has
 * that instance recompute its button set (UpdateFloatsType and GetFloatsTypeForSelection), place
 * itself (UpdateLocation), and show or hide. Button panels are built once in the constructor,
 * stacked by LayoutButtons and clipped by ResizeToContent, and their click and content events
 * return to handlers that edit the slide and then hide the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Layout;
using App.Presentation;
using ButtonControls2;
using ControlRegistry;
using FloatButtons;
using ImageResources;
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;
using PowerPointInspection;
using PowerPointTools2;
using PowerPointWordCloud;
using PptSmartLayout;
using SyvoMex;
using SyvoMex.PAHelperTool;
using Resources3;
using ShapeArrangement;
using Shared.Ui;
using SlideAnimation;
using SlideLayout;
using SlideRendering;
using Telemetry.Usage;
using WindowHandles2;

namespace FloatBox
{
	internal partial class FloatBoxForm : Form
	{
		/// <summary>
		/// Adds one extended style bit to whatever the base form supplies. WinForms reads this when
		/// the window handle is created, so the bit is present from the first handle onward.
		/// </summary>
		protected override CreateParams CreateParams
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 134217728;
				return createParams;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static FloatBoxForm()
		{
			// The cached type and shape id start at -1, which no PpSelectionType value equals, so
			// the first forced refresh always counts as a selection change.
			FloatBoxForm.lastSelectionType = -1;
			FloatBoxForm.lastTextLength = 0;
			FloatBoxForm.lastShapeId = -1;
			FloatBoxForm.lastShapeTextLength = 0;
			FloatBoxForm.IsFloatEnabled = true;
			FloatBoxForm.isRefreshing = false;
			FloatBoxForm.instanceLock = new object();
			// Stays null until a refresh passes every check and either finds a form in the control
			// cache or creates one.
			FloatBoxForm.instance = null;
			FloatBoxForm.currentState = FloatBoxForm.FloatBoxState.Normal;
		}

		/// <summary>
		/// Returns true when this call showed the box, or when the box was already visible and left
		/// as it was. Only forced calls update the selection cache and can set selectionChanged.
		/// Without force, the button set is not recomputed and visibility rests on the type
		/// computed earlier. hideImmediately picks HideFloatBox or HideIfInactive. reset runs
		/// before the Disabled check, so it is the way to leave the Disabled state.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool RefreshFloatBox(Microsoft.Office.Interop.PowerPoint.Selection selection = null, bool force = false, bool hideImmediately = true, bool reset = false)
		{
			bool shown = false;
			if (reset)
			{
				FloatBoxForm.currentState = FloatBoxForm.FloatBoxState.Normal;
			}
			if (FloatBoxForm.currentState == FloatBoxForm.FloatBoxState.Disabled)
			{
				return shown;
			}
			// This is a re-entrancy guard. A refresh raised while another one is running is
			// dropped unless forced. The flag is set before the Suspended check, and that early
			// return clears it again.
			if (FloatBoxForm.isRefreshing && !force)
			{
				return shown;
			}
			FloatBoxForm.isRefreshing = true;
			if (FloatBoxForm.currentState == FloatBoxForm.FloatBoxState.Suspended && !force)
			{
				FloatBoxForm.isRefreshing = false;
				return shown;
			}
			// Any call that gets past the checks returns the state to Normal, so a forced refresh
			// ends a Suspended state.
			FloatBoxForm.currentState = FloatBoxForm.FloatBoxState.Normal;
			bool canShow;
			try
			{
				canShow = FloatBoxForm.IsFloatEnabled;
				if (canShow)
				{
					// The box is not offered on the MSO_2003 app version, or when the helper
					// reports floats off for this application.
					canShow = (AnimationStore.CurrentAnimation.appVersion != SyvoMex.TaldeMex.AppVersion.MSO_2003 && PowerPointHelpers.GetInstance().IsFloatShownForApp());
				}
				bool selectionChanged = false;
				if (canShow)
				{
					// Only forced calls fetch the selection themselves. An unforced call with a
					// null selection still passes the view check through the active document
					// window.
					if (selection == null && force)
					{
						selection = PowerPointHelpers.GetCurrentSelection();
					}
					// Uses the selection's parent when it is a DocumentWindow, and otherwise falls
					// back to the active document window.
					Microsoft.Office.Interop.PowerPoint.DocumentWindow documentWindow = ((selection != null) ? selection.Parent : null) as Microsoft.Office.Interop.PowerPoint.DocumentWindow;
					if (documentWindow == null)
					{
						documentWindow = PowerPointHelpers.GetActiveDocumentWindow();
					}
					// Only the normal slide editing view qualifies. Every other view, or no window
					// at all, makes the box ineligible.
					if (documentWindow == null || documentWindow.ActivePane.ViewType != PpViewType.ppViewSlide)
					{
						canShow = false;
					}
				}
				if (canShow)
				{
					if (force)
					{
						// For text selections, a change is a new type, a new range length, a
						// different shape id, or the shape's text going between empty and
						// non-empty. Example: the cached shape text length is 0 and the same shape
						// now holds 1 character, so the selection counts as changed. Going from 12
						// to 13 characters with an unchanged range and shape does not.
						bool typeChanged = FloatBoxForm.lastSelectionType != (int)selection.Type;
						bool textChanged = typeChanged;
						if (!typeChanged && selection.Type == PpSelectionType.ppSelectionText && (selection.TextRange.Length != FloatBoxForm.lastTextLength || selection.ShapeRange[1].Id != FloatBoxForm.lastShapeId || (selection.ShapeRange[1].TextFrame.TextRange.Length > 0 && FloatBoxForm.lastShapeTextLength == 0) || (selection.ShapeRange[1].TextFrame.TextRange.Length == 0 && FloatBoxForm.lastShapeTextLength > 0)))
						{
							textChanged = true;
						}
						// Every non-text selection counts as changed, so shape and slide
						// selections recompute the buttons on each forced refresh.
						selectionChanged = ((selection.Type != PpSelectionType.ppSelectionText) ? true : textChanged);
						FloatBoxForm.lastSelectionType = (int)selection.Type;
						// For non-text selections, the cached length and id become -1 and the
						// cached shape text length becomes 0.
						FloatBoxForm.lastTextLength = ((selection.Type == PpSelectionType.ppSelectionText) ? selection.TextRange.Length : (-1));
						FloatBoxForm.lastShapeId = ((selection.Type == PpSelectionType.ppSelectionText) ? selection.ShapeRange[1].Id : (-1));
						FloatBoxForm.lastShapeTextLength = ((selection.Type == PpSelectionType.ppSelectionText) ? selection.ShapeRange[1].TextFrame.TextRange.Length : 0);
					}
				}
				if (canShow)
				{
					bool lockTaken = false;
					try
					{
						// Serialises the lookup and creation so that only one form is registered
						// under the FloatBox key.
						Monitor.Enter(FloatBoxForm.instanceLock, ref lockTaken);
						if (FloatBoxForm.instance == null)
						{
							ControlCache cache = ControlCache.GetInstance();
							// A form already in the shared control cache is reused. A newly built
							// one is registered there. If construction throws, instance stays null
							// and the later steps skip the form.
							FloatBoxForm.instance = (cache.GetControl(ControlCache.ControlKey2.FloatBox) as FloatBoxForm);
							try
							{
								if (FloatBoxForm.instance == null)
								{
									FloatBoxForm.instance = new FloatBoxForm();
									if (FloatBoxForm.instance != null)
									{
										cache.RegisterControl(FloatBoxForm.instance, ControlCache.ControlKey2.FloatBox);
									}
								}
							}
							catch
							{
							}
						}
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(FloatBoxForm.instanceLock);
						}
					}
					if (FloatBoxForm.instance != null && selectionChanged)
					{
						// A false result hides the box. This happens for a slide selection with no
						// filled shapes and for any exception inside the update.
						canShow = FloatBoxForm.instance.UpdateFloatsType(selection);
					}
				}
				if (canShow && !selectionChanged && FloatBoxForm.instance != null)
				{
					// With no recompute, the box stays eligible only when the last computed type
					// holds at least one button flag.
					canShow = (FloatBoxForm.instance.currentFloatsType != TaldeMex.PocketFloats.PocketFloatsType.None);
				}
				if (canShow && FloatBoxForm.instance != null && FloatBoxForm.instance != null && !FloatBoxForm.instance.IsDisposed)
				{
					// False here means no spot beside the target fits inside the active window.
					canShow = FloatBoxForm.instance.UpdateLocation(selection);
				}
				if (FloatBoxForm.instance != null && !FloatBoxForm.instance.IsDisposed)
				{
					// There are four outcomes: show when hidden and allowed; hide when visible but
					// not allowed; show again when the application handle differs from the one
					// cached by GetSlideAreaHandle, so the owner window is reset; otherwise report
					// the current visibility.
					if (canShow && !FloatBoxForm.instance.Visible && FloatBoxForm.IsFloatEnabled && !PowerPointHelpers.GetInstance().IsSuspended())
					{
						FloatBoxForm.instance.ShowFloatBox();
						shown = true;
					}
					else if (!canShow && FloatBoxForm.instance.Visible)
					{
						if (hideImmediately)
						{
							FloatBoxForm.instance.HideFloatBox();
						}
						else
						{
							FloatBoxForm.instance.HideIfInactive();
						}
					}
					else if (canShow && FloatBoxForm.instance.appHandle != AnimationStore.CurrentAnimation.AppHandle)
					{
						FloatBoxForm.instance.ShowFloatBox();
						shown = true;
					}
					else
					{
						shown = FloatBoxForm.instance.Visible;
					}
				}
			}
			catch
			{
			}
			// This line is reached even after an exception, because the catch above swallows it,
			// so the guard flag is always cleared.
			FloatBoxForm.isRefreshing = false;
			return shown;
		}

		/// <summary>
		/// Stores the new state and hides the box in every case, Normal included. Showing again
		/// waits for the next refresh. Disabled blocks all refreshes until a reset, and Suspended
		/// blocks the unforced ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetFloatBoxState(FloatBoxForm.FloatBoxState newState = FloatBoxForm.FloatBoxState.Normal)
		{
			FloatBoxForm.currentState = newState;
			if (FloatBoxForm.instance != null && !FloatBoxForm.instance.IsDisposed)
			{
				FloatBoxForm.instance.HideFloatBox();
			}
		}

		/// <summary>
		/// Only RefreshFloatBox creates the form. Fields are set before the try block so they hold
		/// valid values even when InitializeComponent throws. The form starts at one DPI-scaled
		/// 30x30 button. isExpanded is read from the registry before the toggle image and the
		/// panels are built.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private FloatBoxForm()
		{
			this.isExpanded = true;
			this.floatButtons = new Dictionary<TaldeMex.PocketFloats.PocketFloatsType, FloatButtonPanel>();
			this.buttonSize = new Size(GeometryHelper.ScaleIntToDpi(30), GeometryHelper.ScaleIntToDpi(30));
			this.reportedWindows = new Dictionary<int, bool>();
			this.lastTargetBounds = default(RectangleF);
			this.needsTrackerStart = true;
			this.showLock = new object();
			this.appHandle = IntPtr.Zero;
			this.slideAreaHandle = IntPtr.Zero;
			try
			{
				base.Icon = ImageResources2.LoadIconResource();
				base.ShowInTaskbar = false;
				this.InitializeComponent();
				base.Size = this.buttonSize;
				this.isExpanded = RegistryConfig.IsShowFloatBox;
				this.UpdateToggleButton();
				this.CreateFloatButtons();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Panels sit both in Controls and in the dictionary. The IsDisposed check skips any
		/// already disposed, and the loop runs whatever the value of disposing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			foreach (FloatButtonPanel floatButton in this.floatButtons.Values)
			{
				if (!floatButton.IsDisposed)
				{
					floatButton.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds one hidden panel for each attribute returned by GetFloatsTypeAll, keyed by the
		/// attribute's Key. A repeated Key would make Dictionary.Add throw. The constructor's catch
		/// would then leave the remaining attributes without panels.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateFloatButtons()
		{
			using (List<TaldeMex.PocketFloats.PocketFloatsAttribute>.Enumerator enumerator = TaldeMex.PocketFloats.PocketFloatsAttribute.GetFloatsTypeAll().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					// Each panel gets its own context object holding its attribute, so the
					// dropdown-opened handler knows which panel opened.
					FloatBoxForm.FloatButtonContext context = new FloatBoxForm.FloatButtonContext();
					context.owner = this;
					context.floatsAttribute = enumerator.Current;

					FloatButtonPanel functionBox = new FloatButtonPanel();
					functionBox.Size = new Size(this.buttonSize.Width, this.buttonSize.Height);
					functionBox.Populate(context.floatsAttribute);
					functionBox.Visible = false;

					functionBox.AddDropDownOpened(new EventHandler(context.OnButtonShown));
					functionBox.AddContentLoaded(new EventHandler(this.OnContentLoaded));
					functionBox.AddContentClosed(new EventHandler(this.OnContentClosed));
					functionBox.AddContentChanged(new EventHandler(this.OnContentChanged));
					functionBox.AddContentMessage(new EventHandler<BaseControl.PocketFloatsEventArgs>(this.OnContentMessage));
					functionBox.AddButtonClicked(new EventHandler(this.OnFloatButtonClicked));

					// The panel goes into Controls so it is drawn and counted by ResizeToContent,
					// and into the dictionary so it can be looked up by key.
					base.Controls.Add(functionBox);
					this.floatButtons.Add(context.floatsAttribute.Key, functionBox);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void OnFormDeactivate(object sender, EventArgs e)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void OnFormActivated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shared by the slide-editing handlers: the box closes first and the Office command runs
		/// after it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HideAndRunCommand()
		{
			this.HideFloatBox();
			PowerPointHelpers.RunOfficeCommand();
		}

		/// <summary>
		/// There are two paths. With slides selected and no shapes, only ImageImport is offered,
		/// and only when the slides hold filled shapes; otherwise the method returns false. For
		/// shapes, it compares the inspector context, the shape count and the user state with
		/// statics in SlideInspector, computes the flags, and renews only the panels whose keys are
		/// in the new set. Any exception returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool UpdateFloatsType(Microsoft.Office.Interop.PowerPoint.Selection selection)
		{
			bool result = true;
			try
			{
				TaldeMex.PocketFloats.PocketFloatsType floatsType = TaldeMex.PocketFloats.PocketFloatsType.None;
				if (!PowerPointHelpers.HasSelectedShapes(selection) && PowerPointHelpers.HasSelectedSlides(selection))
				{
					if (ShapeArranger.GetInstance().HasFilledShapesIn(selection.SlideRange))
					{
						floatsType = TaldeMex.PocketFloats.PocketFloatsType.ImageImport;
						if (this.floatButtons.ContainsKey(floatsType))
						{
							FloatButtonPanel floatButton = this.floatButtons[floatsType];
							floatButton.RenewUserInfo();
							floatButton.RenewPageBox();
						}
					}
					else
					{
						// floatsType stays None, so the comparison below still switches the layout
						// to no buttons.
						result = false;
					}
				}
				else
				{
					Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
					bool contextChanged = false;
					bool countChanged = false;
					bool userChanged = false;
					// The slide analysis runs only while IsFloatBoxShown is true. Otherwise the
					// analyzer is cleared, which also drops all Box flags in
					// GetFloatsTypeForSelection.
					if (PowerPointHelpers.GetInstance().IsFloatBoxShown())
					{
						Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> shapeNames = null;
						bool isNewContext = false;
						// The isNewContext value filled in here is then overridden. A null context
						// clears the cache and counts as not new. A context that IsSameAs the
						// previous analyzer counts as not new. Anything else counts as new and
						// renews the boxes.
						SlideAnimator.SlideContext slideContext = SlideAnimator.GetInstance().ReuseMatchingState(SlideInspector.analyzer, ref shapeNames, ref isNewContext);
						if (slideContext == null)
						{
							SlideInspector.shapeNames = null;
							SlideInspector.analyzer = null;
							isNewContext = false;
						}
						else if (SlideInspector.analyzer != null && slideContext != null && slideContext.IsSameAs(SlideInspector.analyzer))
						{
							isNewContext = false;
						}
						else
						{
							isNewContext = true;
						}
						if (isNewContext)
						{
							contextChanged = true;
						}
						SlideInspector.shapeNames = shapeNames;
						SlideInspector.analyzer = slideContext;
					}
					else
					{
						SlideInspector.shapeNames = null;
						SlideInspector.analyzer = null;
					}
					// currentIndex holds the last shape count, and 0 is treated as unset so the
					// first pass always renews the page boxes. Example: 3 shapes and then 3 again
					// renews nothing; 3 and then 2 renews.
					if (SlideInspector.currentIndex == 0 || shapeRange.Count != SlideInspector.currentIndex)
					{
						SlideInspector.currentIndex = shapeRange.Count;
						countChanged = true;
					}
					// A change in either the state or the server URL string renews the user info
					// of the matching panels.
					if (PowerPointHelpers.GetInstance().GetState() != SlideInspector.scanMode || PowerPointHelpers.GetInstance().GetServerUrl() != SlideInspector.statusText)
					{
						SlideInspector.scanMode = PowerPointHelpers.GetInstance().GetState();
						SlideInspector.statusText = PowerPointHelpers.GetInstance().GetServerUrl();
						userChanged = true;
					}
					// This must run after the analyzer is stored above, because the Box flags
					// depend on SlideInspector.analyzer.
					floatsType = this.GetFloatsTypeForSelection();
					foreach (FloatButtonPanel floatButton2 in this.floatButtons.Values)
					{
						if (floatsType.HasFlag(floatButton2.GetFloatKey()))
						{
							if (contextChanged)
							{
								floatButton2.RenewBox();
							}
							if (countChanged)
							{
								floatButton2.RenewPageBox();
							}
							if (userChanged)
							{
								floatButton2.RenewUserInfo();
							}
						}
					}
				}
				// LayoutButtons runs only when the set of flags changes, so renewals alone never
				// move the panels.
				if (this.currentFloatsType != floatsType)
				{
					this.currentFloatsType = floatsType;
					this.LayoutButtons();
				}
			}
			catch
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Builds a screen rectangle for the target and places the box to its right, or else to its
		/// left, clamped vertically to the active window. Returns true when the box is placed or
		/// the target is unchanged. Returns false when there is no target or neither side fits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool UpdateLocation(Microsoft.Office.Interop.PowerPoint.Selection selection)
		{
			RectangleF targetBounds = RectangleF.Empty;
			int horizontalGap = 0;
			int verticalOffset = 0;
			// With several shapes, the one with the largest right edge is the anchor, and ties
			// keep the earlier shape. Example: right edges 200, 350 and 300 pick the second shape.
			if (PowerPointHelpers.HasSelectedShapes(selection))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = (selection != null) ? selection.ShapeRange : PowerPointHelpers.GetSelectedShapeRange();
				Microsoft.Office.Interop.PowerPoint.Shape shape = shapeRange[1];
				RectangleF shapeBounds = GeometryHelper.GetShapeBounds(shape, 1f, 1f);
				for (int i = 2; i <= shapeRange.Count; i++)
				{
					Microsoft.Office.Interop.PowerPoint.Shape otherShape = shapeRange[i];
					RectangleF otherBounds = GeometryHelper.GetShapeBounds(otherShape, 1f, 1f);
					if (otherBounds.Right > shapeBounds.Right)
					{
						shapeBounds = otherBounds;
						shape = otherShape;
					}
				}
				int chartOffset = 0;
				if (shape.HasChart == Microsoft.Office.Core.MsoTriState.msoTrue && shapeRange.Count == 1)
				{
					// A single chart shape moves the target down by 114 DPI-scaled pixels.
					chartOffset = GeometryHelper.ScaleIntToDpi(114);
				}
				// Rotations between 0 and 180 widen the target by half the angle folded about 90.
				// Example: 30 degrees gives 15, 150 gives 15, and 90 gives 45. An angle of 0, or
				// 180 and above, adds nothing.
				float rotation = shape.Rotation;
				float rotationExtra = 0f;
				if (rotation > 0f && rotation < 180f)
				{
					if (rotation > 90f)
					{
						rotationExtra = 180f - rotation;
					}
					else
					{
						rotationExtra = rotation;
					}
					rotationExtra *= 0.5f;
				}
				// Conversion to screen pixels happens first, so the chart offset and the rotation
				// extra are added in screen pixels.
				targetBounds = PowerPointHelpers.ConvertRectToScreenRectangle(shapeBounds.X, shapeBounds.Y, shapeBounds.Width, shapeBounds.Height);
				targetBounds.Y += (float)chartOffset;
				targetBounds.Width += GeometryHelper.ScaleFloatToDpi(rotationExtra);
				horizontalGap = GeometryHelper.ScaleIntToDpi(10);
				verticalOffset = 0;
				// Groups get double the gap, 20 scaled pixels, and are raised by 4 scaled pixels.
				if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
				{
					horizontalGap *= 2;
					verticalOffset -= GeometryHelper.ScaleIntToDpi(4);
				}
			}
			else if (PowerPointHelpers.HasSelectedSlides(selection))
			{
				if (selection != null)
				{
					Microsoft.Office.Interop.PowerPoint.Slide slide = selection.SlideRange[1];
				}
				else
				{
					Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
				}
				SizeF slideSize = PowerPointHelpers.GetSlideSize();
				// For a slide selection the target is the whole slide, from the slide's origin to
				// its width and height, converted to the screen.
				targetBounds = PowerPointHelpers.ConvertRectToScreenRectangle(0f, 0f, slideSize.Width, slideSize.Height);
			}
			if (targetBounds != RectangleF.Empty)
			{
				// An unchanged target returns true without moving the box. The window bounds are
				// not read on this path.
				if (this.lastTargetBounds.Equals(targetBounds))
				{
					return true;
				}
				this.lastTargetBounds = targetBounds;
				Rectangle windowBounds = PowerPointHelpers.GetActiveWindowBounds();
				int left = (int)this.lastTargetBounds.Left;
				int top = (int)this.lastTargetBounds.Top;
				int right = (int)this.lastTargetBounds.Right;
				int bottom = (int)this.lastTargetBounds.Bottom;
				// side 0 means right and 1 means left. Example: with window right 1000, target
				// right 800, gap 10 and box width 30, 840 fits, so x is 810. With a target right
				// of 980 the right side fails, and a target left of 500 gives x = 460.
				int side = -1;
				if (right + horizontalGap + base.Width <= windowBounds.Right)
				{
					side = 0;
				}
				else if (left - horizontalGap - base.Width >= windowBounds.Left)
				{
					side = 1;
				}
				else
				{
					// Resetting the cached bounds makes the next call with the same target try
					// again instead of returning true early.
					this.lastTargetBounds = new RectangleF(0f, 0f, 0f, 0f);
				}
				if (side == 0 || side == 1)
				{
					int x = (side == 0) ? (right + horizontalGap) : (left - horizontalGap - base.Width);
					int y = top + verticalOffset;
					// The top clamp comes first and the bottom clamp second. If the box is taller
					// than the window, the bottom clamp wins and y may end above the window top.
					if (y < windowBounds.Top)
					{
						y = windowBounds.Top;
					}
					if (y + base.Height > windowBounds.Bottom)
					{
						y = windowBounds.Bottom - base.Height;
					}
					base.Location = new Point(x, y);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the flag set from the currently selected shape range, read through the helper and
		/// not from a passed selection. As a side effect it writes SlideInspector.options and
		/// shapesById when SmartAlignment applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TaldeMex.PocketFloats.PocketFloatsType GetFloatsTypeForSelection()
		{
			TaldeMex.PocketFloats.PocketFloatsType floatsType = TaldeMex.PocketFloats.PocketFloatsType.None;
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			if (shapeRange.Count == 1 && ShapeArranger.GetInstance().HasEditableText(shapeRange[1]))
			{
				// Text is offered only for exactly one shape with editable text.
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.Text;
			}
			floatsType |= TaldeMex.PocketFloats.PocketFloatsType.Reversal;
			// Reversal is always set. More than one shape adds Alignment, and one or zero shapes
			// add AlignmentPageCenter, so an empty range still yields those two flags.
			if (shapeRange.Count > 1)
			{
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.Alignment;
			}
			else
			{
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.AlignmentPageCenter;
			}
			// The layout analysis runs only for 2 to 99 shapes, so 100 or more shapes never get
			// SmartAlignment.
			if (shapeRange.Count >= 2 && shapeRange.Count < 100)
			{
				SlideLayoutExporter layoutExporter = (shapeRange.Count >= 2) ? SlideLayout.LayoutEngine.LoadSlideState(shapeRange) : null;
				bool hasLabelKind = false;
				if (layoutExporter != null)
				{
					SlideLayout.LayoutEngine.AnalyzeLayout(ref layoutExporter, PowerPointHelpers.GetOwningSlide(shapeRange[1]));
					hasLabelKind = layoutExporter.HasLabelKind();
				}
				if (layoutExporter != null)
				{
					hasLabelKind = layoutExporter.HasLabelKind();
				}
				if (hasLabelKind)
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.SmartAlignment;
					// shapesById is rebuilt from scratch on each match. Adding an id that is
					// already present would throw and be caught by UpdateFloatsType, which then
					// returns false.
					SlideInspector.options = layoutExporter;
					SlideInspector.shapesById = new Dictionary<int, Microsoft.Office.Interop.PowerPoint.Shape>();
					// Grid and neighborhood layouts collect every shape on the slide that belongs to the
					// layout, not just the selected ones, so the alignment covers the whole
					// structure.
					bool useWholeSlide = layoutExporter.GetLabelKind() == SlideRendering.AlignmentMode.Grid || layoutExporter.GetLabelKind() == SlideRendering.AlignmentMode.Neighborhood;
					if (useWholeSlide)
					{
						Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetOwningSlide(shapeRange[1]);
						foreach (Microsoft.Office.Interop.PowerPoint.Shape item in slide.Shapes)
						{
							if (layoutExporter.GetShapesById().ContainsKey(item.Id))
							{
								SlideInspector.shapesById.Add(item.Id, item);
							}
						}
					}
					else
					{
						foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
						{
							SlideInspector.shapesById.Add(shape.Id, shape);
						}
					}
				}
			}
			if (shapeRange.Count == 1 && ShapeArranger.GetInstance().IsPictureShape(shapeRange[1]))
			{
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.ImageImport;
			}
			// SmartLock also needs the global smart-size setting to be on.
			if (shapeRange.Count >= 1 && RegistryConfig.GlobleConfig.glSmartSize)
			{
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.SmartLock;
			}
			if (shapeRange.Count >= 1)
			{
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.FormatPanel;
			}
			if (shapeRange.Count >= 1)
			{
				List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
				// ReplaceIncon is offered when at least one selected shape carries the tag named
				// by one string-table entry with the value given by another. The list is only
				// counted.
				foreach (Microsoft.Office.Interop.PowerPoint.Shape taggedShape in shapeRange)
				{
					string tagValue = PowerPointHelpers.GetShapeTagValue(taggedShape, StringTable.GetString2(72912));
					if (!string.IsNullOrEmpty(tagValue) && tagValue == StringTable.GetString2(72424))
					{
						list.Add(taggedShape);
					}
				}
				if (list.Count > 0)
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.ReplaceIncon;
				}
			}
			if (shapeRange.Count >= 1)
			{
				TaldeMex.PocketUIDlgs.PocketWordCloud.WordCloudType wordCloudType;
				// WordCloud is offered when the helper reports one of three word-cloud kinds for
				// the range.
				WordCloudHelper.GetWordCloudTag(shapeRange, out wordCloudType);
				if (wordCloudType == TaldeMex.PocketUIDlgs.PocketWordCloud.WordCloudType.TextShape || wordCloudType == TaldeMex.PocketUIDlgs.PocketWordCloud.WordCloudType.TextPicture || wordCloudType == TaldeMex.PocketUIDlgs.PocketWordCloud.WordCloudType.IconShape)
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.WordCloud;
				}
			}
			// These flags depend on the analyzer that UpdateFloatsType stored. BoxSearch and
			// BoxEditor are added whenever an analyzer exists and the box is reported shown.
			if (SlideInspector.analyzer != null && PowerPointHelpers.GetInstance().IsFloatBoxShown())
			{
				if (SlideInspector.HasFindings())
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxColor;
				}
				if (SlideInspector.HasAnyFindings())
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxReplace;
				}
				if (SlideInspector.HasEmptyPlaceholders())
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxText;
				}
				if (SlideInspector.HasSizeFindings())
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxNum;
				}
				if (SlideInspector.HasHiddenContent())
				{
					floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxMedia;
				}
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxSearch;
				floatsType |= TaldeMex.PocketFloats.PocketFloatsType.BoxEditor;
			}
			return floatsType;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// This applies the resize that LayoutButtons deferred while the form was hidden.
			if (base.Visible && this.needsRelayout)
			{
				this.ResizeToContent();
				this.needsRelayout = false;
			}
			if (base.Visible)
			{
				// On each show, the value at index -26 is read, one bit is cleared and the value
				// is written back.
				int style = NativeAccessibility.NativeMethods.GetWindowLong(this.Handle, -26);
				style &= -131073;
				NativeAccessibility.NativeMethods.SetWindowLong(this.Handle, -26, style);
				// Usage is recorded once for each document window handle. reportedWindows keeps
				// the handles for the life of the form, so showing again in the same window
				// records nothing.
				if (!this.reportedWindows.ContainsKey(PowerPointHelpers.GetActiveDocumentWindow().HWND))
				{
					UsageTracker.GetInstance().Record(StringTable.GetString2(72424), StringTable.GetString2(156816), StringTable.GetString2(57756), StringTable.GetString2(156826));
					this.reportedWindows.Add(PowerPointHelpers.GetActiveDocumentWindow().HWND, true);
				}
			}
		}

		/// <summary>
		/// When expanded, stacks the visible panels below the toggle in attribute order with 5
		/// scaled pixels between them. Example at 100% with 30-pixel panels and the toggle bottom
		/// at 30: the first panel goes at 35 and the second at 70. When collapsed, all panels are
		/// hidden. The resize happens now if visible, or is deferred to OnVisibleChanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LayoutButtons()
		{
			if (this.isExpanded)
			{
				int top = this.toggleButton.Bottom + GeometryHelper.ScaleIntToDpi(5);
				foreach (TaldeMex.PocketFloats.PocketFloatsAttribute floatsAttribute in TaldeMex.PocketFloats.PocketFloatsAttribute.GetFloatsTypeAll())
				{
					TaldeMex.PocketFloats.PocketFloatsType key = floatsAttribute.Key;
					if (this.floatButtons.ContainsKey(key))
					{
						bool visible = this.currentFloatsType.HasFlag(key);
						Control control = this.floatButtons[key];
						control.Visible = visible;
						if (visible)
						{
							control.Left = 0;
							control.Top = top;
							top = control.Bottom + GeometryHelper.ScaleIntToDpi(5);
						}
					}
				}
			}
			else
			{
				foreach (Control floatButton in this.floatButtons.Values)
				{
					floatButton.Visible = false;
				}
			}
			if (base.Visible)
			{
				this.ResizeToContent();
				return;
			}
			this.needsRelayout = true;
		}

		/// <summary>
		/// Starts at one button's size and grows to the furthest right and bottom of the visible
		/// children that are not Fill-docked. Left and Right docked children count only their
		/// width, and Top and Bottom docked children only their height. The window region is then
		/// the union of the visible children's rectangles, so the 5-pixel gaps between panels are
		/// not part of the window.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResizeToContent()
		{
			int width = this.buttonSize.Width;
			int height = this.buttonSize.Height;
			foreach (Control control in base.Controls)
			{
				if (control.Visible && control.Dock != DockStyle.Fill)
				{
					int right = control.Right;
					int bottom = control.Bottom;
					if (control.Dock == DockStyle.Left || control.Dock == DockStyle.Right)
					{
						right = control.Width;
						bottom = 0;
					}
					else if (control.Dock == DockStyle.Top || control.Dock == DockStyle.Bottom)
					{
						right = 0;
						bottom = control.Height;
					}
					width = ((width > right) ? width : right);
					height = ((height > bottom) ? height : bottom);
				}
			}
			base.Width = width;
			base.Height = height;
			Region region = null;
			foreach (Control visibleControl in base.Controls)
			{
				if (visibleControl.Visible)
				{
					if (region == null)
					{
						region = new Region(this.CreateRoundedPath(new Rectangle(visibleControl.Location, visibleControl.Size), 0));
					}
					else
					{
						region.Union(this.CreateRoundedPath(new Rectangle(visibleControl.Location, visibleControl.Size), 0));
					}
				}
			}
			// With no visible child, the existing region is left in place.
			if (region != null)
			{
				base.Region = region;
			}
		}

		/// <summary>
		/// A radius of 0 or less gives a plain rectangle. Otherwise four quarter arcs are drawn in
		/// radius-sized squares at the corners. Every caller in this form passes 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
		{
			int diameter = radius;
			Rectangle rect = new Rectangle(bounds.Location, new Size(diameter, diameter));
			GraphicsPath graphicsPath = new GraphicsPath();
			if (radius <= 0)
			{
				graphicsPath.AddRectangle(bounds);
			}
			else
			{
				graphicsPath.AddArc(rect, 180f, 90f);
				rect.X = bounds.Right - diameter;
				graphicsPath.AddArc(rect, 270f, 90f);
				rect.Y = bounds.Bottom - diameter;
				graphicsPath.AddArc(rect, 0f, 90f);
				rect.X = bounds.Left;
				graphicsPath.AddArc(rect, 90f, 90f);
			}
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToggleButtonClick(object sender, EventArgs e)
		{
			// The expanded state is saved to the registry, so new instances start with the user's
			// last choice.
			this.isExpanded = !this.isExpanded;
			RegistryConfig.IsShowFloatBox = this.isExpanded;
			this.UpdateToggleButton();
			this.LayoutButtons();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToggleButtonMouseEnter(object sender, EventArgs e)
		{
			// Moving onto the toggle closes any open dropdown.
			this.CloseDropDowns();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateToggleButton()
		{
			// All four button images use the same picture for a given state. Only the expanded
			// flag picks the picture and the tooltip text.
			this.toolTip.SetToolTip(this.toggleButton, this.isExpanded ? StringTable.GetString2(156858) : StringTable.GetString2(156850));
			this.toggleButton.NormalImage = (this.isExpanded ? global::ButtonImages.ButtonImageProvider.GetExpandedImage() : global::ButtonImages.ButtonImageProvider.GetCollapsedImage());
			this.toggleButton.HoverImage = (this.isExpanded ? global::ButtonImages.ButtonImageProvider.GetExpandedImage() : global::ButtonImages.ButtonImageProvider.GetCollapsedImage());
			this.toggleButton.PressedImage = (this.isExpanded ? global::ButtonImages.ButtonImageProvider.GetExpandedImage() : global::ButtonImages.ButtonImageProvider.GetCollapsedImage());
			this.toggleButton.DisabledImage = (this.isExpanded ? global::ButtonImages.ButtonImageProvider.GetExpandedImage() : global::ButtonImages.ButtonImageProvider.GetCollapsedImage());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFloatButtonClicked(object sender, EventArgs e)
		{
			// Dispatches on the panel's key. Keys not listed here do nothing in this handler.
			FloatButtonPanel floatButton = sender as FloatButtonPanel;
			if (floatButton != null)
			{
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.ImageImport)
				{
					this.ImportImage();
					return;
				}
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.BoxEditor)
				{
					this.ShowBoxEditor();
					return;
				}
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.BoxColor)
				{
					this.ApplyBoxColors();
					return;
				}
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.BoxReplace)
				{
					this.ReplaceBoxPictures();
					return;
				}
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.AlignmentPageCenter)
				{
					this.AlignToPageCenter();
					return;
				}
				if (floatButton.GetFloatKey() == TaldeMex.PocketFloats.PocketFloatsType.FormatPanel)
				{
					this.ShowFormatPane();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowFormatPane()
		{
			// Picks an Office command name. The selected-text one is used for selected text or a
			// single transparent text shape, the empty-selection one when nothing is selected, and
			// the default otherwise. Failures are swallowed.
			string text = StringTable.GetString2(156866);
			try
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
				if (PowerPointHelpers.HasSelectedText())
				{
					text = StringTable.GetString2(156906);
				}
				else if (shapeRange == null || shapeRange.Count <= 0)
				{
					text = StringTable.GetString2(156948);
				}
				else if (shapeRange != null && shapeRange.Count == 1 && ShapeArranger.GetInstance().IsTransparentTextShape(shapeRange[1]))
				{
					text = StringTable.GetString2(156906);
				}
				SyvoMex.PowerPointHelper.ExcutemCmd(AnimationStore.CurrentAnimation.Application, text);
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReplaceBoxPictures()
		{
			if (!this.floatButtons.ContainsKey(TaldeMex.PocketFloats.PocketFloatsType.BoxReplace))
			{
				return;
			}
			FloatButtonPanel floatButton = this.floatButtons[TaldeMex.PocketFloats.PocketFloatsType.BoxReplace];
			// The panel's Tag holds either a list of entries or a single entry, and any other Tag
			// does nothing. Holding Ctrl takes file paths from the clipboard. An empty result
			// falls back to a file dialog, and cancelling changes nothing.
			if (floatButton.Tag is List<SlideAnimator.ShapeEntry>)
			{
				// In the list case, usage is recorded before the empty-list check, so it is logged
				// even when there is nothing to replace.
				UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(157006), StringTable.GetString2(153470), StringTable.GetString2(157016));
				List<SlideAnimator.ShapeEntry> list = (List<SlideAnimator.ShapeEntry>)floatButton.Tag;
				if (list.Count <= 0)
				{
					return;
				}
				List<string> picturePaths = new List<string>();
				if (PowerPointHelpers.IsControlPressed())
				{
					picturePaths = PowerPointHelper2.GetClipboardFilePaths();
				}
				if (picturePaths.Count == 0)
				{
					picturePaths = this.SelectPictureFiles(true, StringTable.GetString2(62008), StringTable.GetString2(157042));
				}
				if (picturePaths.Count > 0)
				{
					Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointHelpers.GetOwningSlide(list[0].PowerPointShape);
					Dictionary<SlideAnimator.ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> dictionary = new Dictionary<SlideAnimator.ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape>();
					// startIndex is the position of the selected shape among the entries, so
					// replacements start there and wrap around. Example: 4 entries, the selection
					// is entry 2, and 3 pictures fill entries 2, 3 and 0. A selection not in the
					// list gives Count, and the modulo turns that into 0.
					int startIndex = PowerPointHelpers.HasSelectedShapes(null) ? list.TakeWhile((SlideAnimator.ShapeEntry entry) => !entry.PowerPointShape.Equals(PowerPointHelpers.GetSelectedShapeRange()[1])).Count<SlideAnimator.ShapeEntry>() : 0;
					// Stops at the shorter of the two lists, so extra pictures are ignored.
					for (int i = 0; i < picturePaths.Count && i < list.Count; i++)
					{
						SlideAnimator.ShapeEntry shapeEntry = list[((startIndex + i) % list.Count)];
						string picturePath = picturePaths[i];
						// Each new picture takes the position and size of the shape it replaces.
						Microsoft.Office.Interop.PowerPoint.Shape value = ShapeArranger.GetInstance().AddPictureToSlide(slide, new PointF(shapeEntry.PowerPointShape.Left, shapeEntry.PowerPointShape.Top), new SizeF(shapeEntry.PowerPointShape.Width, shapeEntry.PowerPointShape.Height), picturePath, false, false);
						dictionary.Add(shapeEntry, value);
					}
					foreach (KeyValuePair<SlideAnimator.ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> keyValuePair in dictionary)
					{
						// DuplicateSceneItem runs only after all pictures are placed, handing each
						// entry its new picture.
						SlideAnimator.GetInstance().DuplicateSceneItem(SlideInspector.analyzer, keyValuePair.Key, keyValuePair.Value, true, true, true);
					}
					this.HideAndRunCommand();
					floatButton.RenewBox();
				}
			}
			else if (floatButton.Tag is SlideAnimator.ShapeEntry)
			{
				SlideAnimator.ShapeEntry singleEntry = (SlideAnimator.ShapeEntry)floatButton.Tag;
				List<string> singlePaths = new List<string>();
				if (PowerPointHelpers.IsControlPressed())
				{
					singlePaths = PowerPointHelper2.GetClipboardFilePaths();
				}
				if (singlePaths.Count == 0)
				{
					singlePaths = this.SelectPictureFiles(false, StringTable.GetString2(62008), StringTable.GetString2(154032));
				}
				if (singlePaths.Count > 0)
				{
					// The dialog here is single-select, and only the first path is used, including
					// from the clipboard.
					string picturePath2 = singlePaths[0];
					Microsoft.Office.Interop.PowerPoint.Slide slide2 = PowerPointHelpers.GetOwningSlide(singleEntry.PowerPointShape);
					Microsoft.Office.Interop.PowerPoint.Shape shape = ShapeArranger.GetInstance().AddPictureToSlide(slide2, new PointF(singleEntry.PowerPointShape.Left, singleEntry.PowerPointShape.Top), new SizeF(singleEntry.PowerPointShape.Width, singleEntry.PowerPointShape.Height), picturePath2, false, false);
					SlideAnimator.GetInstance().DuplicateSceneItem(SlideInspector.analyzer, singleEntry, shape, true, true, true);
					this.HideAndRunCommand();
					floatButton.RenewBox();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ApplyBoxColors()
		{
			// Does nothing without an analyzer. Ctrl forces ProcessSlideColors. Otherwise random
			// colors are applied when AnyPrimaryMatch, and processing runs when HasIndexes. Usage
			// is recorded and the box hidden even when no branch applied.
			if (SlideInspector.analyzer != null)
			{
				if (PowerPointHelpers.IsControlPressed())
				{
					SlideAnimator.GetInstance().ProcessSlideColors(SlideInspector.analyzer, false);
				}
				else if (SlideInspector.analyzer.AnyPrimaryMatch())
				{
					SlideAnimator.GetInstance().ApplyRandomColors(SlideInspector.analyzer, false);
				}
				else if (SlideInspector.analyzer.HasIndexes())
				{
					SlideAnimator.GetInstance().ProcessSlideColors(SlideInspector.analyzer, false);
				}
				UsageTracker.GetInstance().Record(StringTable.GetString2(153452), StringTable.GetString2(157054), StringTable.GetString2(153470), StringTable.GetString2(157064));
				this.HideAndRunCommand();
				if (this.floatButtons.ContainsKey(TaldeMex.PocketFloats.PocketFloatsType.BoxColor))
				{
					this.floatButtons[TaldeMex.PocketFloats.PocketFloatsType.BoxColor].RenewBox();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportImage()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowBoxEditor()
		{
			MainForm mainForm = MainForm.GetInstance();
			Rectangle rectangle = PowerPointHelpers.GetApplicationWindowBounds();
			// Places the main form 30 pixels in from the application window's left edge and
			// centers it vertically. Example: a window at y 0 with height 1000 and a form 400 high
			// gives y 300.
			mainForm.Location = new Point(rectangle.X + 30, rectangle.Y + rectangle.Height / 2 - mainForm.Height / 2);
			mainForm.RestoreWindow();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AlignToPageCenter()
		{
			Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
			// Acts on the current selection read through the helper and records usage afterwards.
			ShapeArranger.GetInstance().AlignShapes(shapeRange, ShapeArranger.AlignCommand.PageCenter);
			UsageTracker.GetInstance().Record(StringTable.GetString2(152702), StringTable.GetString2(152848), StringTable.GetString2(72738), StringTable.GetString2(152858));
		}

		/// <summary>
		/// Returns an empty list when the dialog is not confirmed with OK. With multiselect, every
		/// chosen file is returned in the dialog's order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private List<string> SelectPictureFiles(bool multiselect, string title, string caption)
		{
			List<string> list = new List<string>();
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Multiselect = multiselect;
			openFileDialog.Filter = StringTable.GetString2(63474);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Title = title;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				list.AddRange(openFileDialog.FileNames);
			}
			return list;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnIdleEvent(object sender, EventArgs e)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowFloatBox()
		{
			// showLock and needsTrackerStart make the tracker start and the WindowHost creation
			// happen on the first show only.
			bool lockTaken = false;
			object syncRoot = this.showLock;
			uint swpFlags;
			try
			{
				Monitor.Enter(syncRoot, ref lockTaken);
				if (this.needsTrackerStart)
				{
					this.windowHost = new WindowHost();
					SmartShapeTracker.GetInstance().SetEventState(EventSysType.Event_UpdateFloat, true, true);
					SmartShapeTracker.GetInstance().StartMonitoring();
					this.needsTrackerStart = false;
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(syncRoot);
				}
			}
			swpFlags = 19U;
			HandleRef ownerHandle = new HandleRef(null, this.GetSlideAreaHandle());
			// Reads the value at index -8 and compares it with the slide-area handle. A mismatch
			// closes the dropdowns and hides the form, writes the handle there, then repositions
			// it with the same flag set, first against HwndTop and then against the handle.
			// HwndTop is used for both when no handle was found.
			int currentOwner = NativeAccessibility.NativeMethods.GetWindowLongInt(this.Handle, -8);
			if (currentOwner != (int)ownerHandle.Handle)
			{
				this.CloseDropDowns();
				base.Hide();
				NativeAccessibility.NativeMethods.SetWindowLongRef(new HandleRef(this, this.Handle), -8, (int)ownerHandle.Handle);
				NativeAccessibility.NativeMethods.SetWindowPos(new HandleRef(null, this.Handle), NativeAccessibility.NativeMethods.HwndTop, 0, 0, 0, 0, swpFlags);
				NativeAccessibility.NativeMethods.SetWindowPos(new HandleRef(null, this.Handle), (ownerHandle.Handle != IntPtr.Zero) ? ownerHandle : NativeAccessibility.NativeMethods.HwndTop, 0, 0, 0, 0, swpFlags);
			}
			// Shows the window with command 4 whether or not the owner changed.
			NativeAccessibility.NativeMethods.ShowWindow(this.Handle, 4);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private IntPtr GetSlideAreaHandle()
		{
			// A new application handle clears the cached slide-area handle. RefreshFloatBox
			// compares against appHandle, and this method is the only place it is updated.
			if (this.appHandle != AnimationStore.CurrentAnimation.AppHandle)
			{
				this.appHandle = AnimationStore.CurrentAnimation.AppHandle;
				this.slideAreaHandle = IntPtr.Zero;
			}
			if (this.slideAreaHandle != IntPtr.Zero)
			{
				return this.slideAreaHandle;
			}
			// Searches the children of the application window's first child for a window whose
			// class is named by a string-table entry. A zero result is not kept as found, so the
			// next call searches again.
			IntPtr childHandle = NativeAccessibility.NativeMethods.GetWindow(this.appHandle, NativeAccessibility.NativeMethods.WindowLongIndex.Child);
			if (childHandle == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}
			if (this.slideAreaHandle == IntPtr.Zero)
			{
				this.slideAreaHandle = NativeAccessibility.NativeMethods.FindWindowEx(childHandle, IntPtr.Zero, StringTable.GetString2(157088), "");
			}
			return this.slideAreaHandle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HideFloatBox()
		{
			// Hides only when visible, closing any open dropdowns first.
			if (base.Visible)
			{
				this.CloseDropDowns();
				base.Hide();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CloseDropDowns()
		{
			foreach (FloatButtonPanel floatButton in this.floatButtons.Values)
			{
				floatButton.CloseDropDown();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool HasFocusOrDropDown()
		{
			// Returns true when the form has focus or any panel has its dropdown open.
			bool focused = base.Focused;
			if (!focused)
			{
				foreach (FloatButtonPanel floatButton in this.floatButtons.Values)
				{
					if (floatButton.HasDroppedDown())
					{
						return true;
					}
				}
			}
			return focused;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void HideIfInactive()
		{
			// Used for the hideImmediately false path, so the box stays while the user is working
			// in it.
			if (!this.HasFocusOrDropDown())
			{
				this.HideFloatBox();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The width is capped at one button. The height is capped only when no flags are set.
			// Setting a size here raises SizeChanged again, and that call finds the size already
			// within the cap.
			if (base.Width > this.buttonSize.Width)
			{
				base.Width = this.buttonSize.Width;
			}
			if (this.currentFloatsType == TaldeMex.PocketFloats.PocketFloatsType.None && base.Height > this.buttonSize.Height)
			{
				base.Height = this.buttonSize.Height;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FloatBoxForm));
			this.borderPanel = new DesignPanel();
			this.toggleButton = new StatefulButton();
			this.toolTip = new ToolTip(this.components);
			this.borderPanel.SuspendLayout();
			base.SuspendLayout();
			this.borderPanel.BackColor = Color.White;
			this.borderPanel.DrawBottomLine = true;
			this.borderPanel.BorderColor = Color.FromArgb(216, 216, 216);
			this.borderPanel.DrawLeftLine = true;
			this.borderPanel.DrawRightLine = true;
			this.borderPanel.DrawTopLine = true;
			this.borderPanel.ShowBorder = true;
			this.borderPanel.BorderWidth = 2;
			this.borderPanel.Controls.Add(this.toggleButton);
			this.borderPanel.Location = new Point(0, 0);
			this.borderPanel.Name = StringTable.GetString2(144194);
			this.borderPanel.BottomBorderOffset = 0;
			this.borderPanel.RightBorderOffset = 0;
			this.borderPanel.Padding = new Padding(1);
			this.borderPanel.Size = new Size(30, 30);
			this.borderPanel.TabIndex = 99;
			this.toggleButton.BackColor = Color.White;
			this.toggleButton.BackgroundImageLayout = ImageLayout.Zoom;
			this.toggleButton.DisabledImage = null;
			this.toggleButton.HoverImage = null;
			this.toggleButton.NormalImage = null;
			this.toggleButton.PressedImage = null;
			this.toggleButton.Cursor = Cursors.Hand;
			this.toggleButton.DisabledBorderColor = Color.White;
			this.toggleButton.DisabledBackColor = Color.FromArgb(224, 224, 224);
			this.toggleButton.Dock = DockStyle.Fill;
			this.toggleButton.FlatAppearance.BorderColor = Color.White;
			this.toggleButton.FlatAppearance.BorderSize = 0;
			this.toggleButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(248, 197, 189);
			this.toggleButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(252, 228, 220);
			this.toggleButton.FlatStyle = FlatStyle.Flat;
			this.toggleButton.ForeColor = Color.FromArgb(247, 247, 247);
			this.toggleButton.HoverBorderColor = Color.White;
			this.toggleButton.HoverBackColor = Color.FromArgb(252, 228, 220);
			this.toggleButton.Location = new Point(1, 1);
			this.toggleButton.Margin = new Padding(0);
			this.toggleButton.Name = StringTable.GetString2(157110);
			this.toggleButton.NormalBorderColor = Color.White;
			this.toggleButton.NormalBackColor = Color.White;
			this.toggleButton.PressedBorderColor = Color.White;
			this.toggleButton.PressedBackColor = Color.FromArgb(248, 197, 189);
			this.toggleButton.ShowBorder = false;
			this.toggleButton.ShowBackColor = true;
			this.toggleButton.Size = new Size(28, 28);
			this.toggleButton.TabIndex = 2;
			this.toggleButton.UseVisualStyleBackColor = false;
			this.toggleButton.Click += new EventHandler(this.OnToggleButtonClick);
			this.toggleButton.MouseEnter += new EventHandler(this.OnToggleButtonMouseEnter);
			this.toolTip.ShowAlways = true;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.White;
			base.ClientSize = new Size(30, 30);
			base.Controls.Add(this.borderPanel);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject(StringTable.GetString2(132264));
			base.Name = StringTable.GetString2(157132);
			base.Padding = new Padding(1);
			base.StartPosition = FormStartPosition.Manual;
			base.Text = StringTable.GetString2(72878);
			base.Activated += new EventHandler(this.OnFormActivated);
			base.Deactivate += new EventHandler(this.OnFormDeactivate);
			this.borderPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Loading content in a panel hides the whole box.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnContentLoaded(object sender, EventArgs e)
		{
			this.HideFloatBox();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnContentClosed(object sender, EventArgs e)
		{
			this.HideFloatBox();
		}

		/// <summary>
		/// Like HideAndRunCommand, the box closes before the Office command runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnContentChanged(object sender, EventArgs e)
		{
			this.HideFloatBox();
			PowerPointHelpers.RunOfficeCommand();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnContentMessage(object sender, BaseControl.PocketFloatsEventArgs e)
		{
			// Renews both the box and the page box of every panel whose key is among the flags in
			// the event.
			foreach (FloatButtonPanel floatButton in this.floatButtons.Values)
			{
				if (e.Floats.HasFlag(floatButton.GetFloatKey()))
				{
					floatButton.RenewBox();
					floatButton.RenewPageBox();
				}
			}
		}

		/// <summary>
		/// True when the panels are shown below the toggle. It mirrors
		/// RegistryConfig.IsShowFloatBox.
		/// </summary>
		private bool isExpanded;

		private WindowHost windowHost;

		/// <summary>
		/// The combined flags of the buttons on offer. They drive LayoutButtons and the height cap
		/// in OnSizeChanged.
		/// </summary>
		private TaldeMex.PocketFloats.PocketFloatsType currentFloatsType;

		private Dictionary<TaldeMex.PocketFloats.PocketFloatsType, FloatButtonPanel> floatButtons;

		private Size buttonSize;

		/// <summary>
		/// Document window handles for which the show has already been recorded.
		/// </summary>
		private Dictionary<int, bool> reportedWindows;

		/// <summary>
		/// The screen rectangle of the last placement. An all-zero value forces the next placement
		/// to be recomputed.
		/// </summary>
		private RectangleF lastTargetBounds;

		/// <summary>
		/// Set when LayoutButtons runs while the form is hidden, and cleared by OnVisibleChanged.
		/// </summary>
		private bool needsRelayout;

		private bool needsTrackerStart;

		private object showLock;

		/// <summary>
		/// The application handle used for the cached slide-area handle. It is compared in
		/// RefreshFloatBox to detect a switch of application window.
		/// </summary>
		private IntPtr appHandle;

		private IntPtr slideAreaHandle;

		private IContainer components;

		private StatefulButton toggleButton;

		private DesignPanel borderPanel;

		private ToolTip toolTip;

		/// <summary>
		/// Global switch, checked both at the start of a refresh and just before showing.
		/// </summary>
		public static bool IsFloatEnabled;

		/// <summary>
		/// These four fields cache the last forced selection for change detection in
		/// RefreshFloatBox.
		/// </summary>
		private static int lastSelectionType;

		private static int lastTextLength;

		private static int lastShapeId;

		private static int lastShapeTextLength;

		/// <summary>
		/// Re-entrancy flag for RefreshFloatBox, cleared on every path past the Disabled check.
		/// </summary>
		private static bool isRefreshing;

		private static object instanceLock;

		private static FloatBoxForm instance;

		/// <summary>
		/// Normal, Suspended or Disabled, as handled in RefreshFloatBox and SetFloatBoxState.
		/// </summary>
		private static FloatBoxForm.FloatBoxState currentState;

		/// <summary>
		/// Binds one panel's attribute to the form, so the dropdown-opened event knows its source.
		/// </summary>
		private sealed class FloatButtonContext
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void OnButtonShown(object sender, EventArgs e)
			{
				// When one panel's dropdown opens, every other panel's dropdown is closed.
				TaldeMex.PocketFloats.PocketFloatsType key = this.floatsAttribute.Key;
				foreach (TaldeMex.PocketFloats.PocketFloatsType floatsType in this.owner.floatButtons.Keys)
				{
					if (key != floatsType)
					{
						this.owner.floatButtons[floatsType].CloseDropDown();
					}
				}
			}

			public TaldeMex.PocketFloats.PocketFloatsAttribute floatsAttribute;

			public FloatBoxForm owner;
		}
	}
}
