/*
 * Handles editing of animation points on a slider: placing a new point and showing its value,
 * deleting the selected point, and turning slider drags back into values. ApplyPointValue inserts
 * a point into PointSlider, sets its time, records it in editorState and maps its value onto the
 * slider's 0–100 display scale according to its category. OnProgressChanged does the reverse
 * mapping for Color, Toggle/Option and Number. Both rely on the slider tag at each index being the
 * matching AnimationPoint, which OnDeleteClicked restores after a removal. Conversions whose
 * member names come from the string table go through InvokeConvert and InvokeStringMethod, which
 * cache one dynamic call site per name.
 */
namespace AnimationEditor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using AnimationModels;
    using App.Common;
    using Dialogs3;
    using Microsoft.CSharp.RuntimeBinder;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class AnimationEditor4 : TitleBarForm
    {
        /// <summary>
        /// Call sites for static members of Convert, keyed by member name, so each binder is built
        /// once and reused on later calls with the same name.
        /// </summary>
        private static readonly Dictionary<string, CallSite<Func<CallSite, Type, object, object>>> convertSites =
            new Dictionary<string, CallSite<Func<CallSite, Type, object, object>>>();

        /// <summary>
        /// Call sites for static members of string that take a string and one runtime-typed value,
        /// keyed by member name in the same way.
        /// </summary>
        private static readonly Dictionary<string, CallSite<Func<CallSite, Type, string, object, object>>> stringSites =
            new Dictionary<string, CallSite<Func<CallSite, Type, string, object, object>>>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyPointValue(AnimationPoint point, PointValueKind.ActionKind kind, bool copyFromSelected = false)
        {
            // When copyFromSelected is true, the new point is placed at the current slider position and takes its
            // value from the point that was selected. When copyFromSelected is false, the slider jumps to the
            // point's own time.
            AnimationPoint animationPoint = null;
            // The source point is read before InsertDataPoint, so whatever the insert does to the
            // selection, the copy comes from the point selected beforehand. A failed read leaves
            // it null, and the copy steps below are then skipped.
            if (copyFromSelected)
            {
                try
                {
                    animationPoint = PointSlider.GetSelectedTag() as AnimationPoint;
                }
                catch
                {
                }
            }
            PointSlider.InsertDataPoint(point);
            if (!copyFromSelected)
            {
                PointSlider.SetSelectedValue(point.Time);
            }
            else
            {
                float time = PointSlider.GetSelectedValue();

                PointSlider.GetSelectedTag();

                // Keeps the new point strictly inside the timeline: a slider value of 1.0 or more
                // becomes 0.9 and a negative one becomes 0. For example, 1.0 becomes 0.9 and 0.4
                // stays 0.4.
                time = (time >= 1f) ? 0.9f : ((time < 0f) ? 0f : time);

                point.Time = time;
                PointSlider.SetSelectedValue(point.Time);
            }
            // The point is set as the editor's current point before its value is shown, whatever
            // its category.
            editorState.Point = point;
            switch (kind)
            {
                case PointValueKind.ActionKind.Option:
                case PointValueKind.ActionKind.Toggle:
                    if (copyFromSelected)
                    {
                        try
                        {
                            if (animationPoint != null)
                            {
                                point.Value = InvokeConvert(Resources3.StringTable.GetString2(209278), animationPoint.Value);
                            }
                        }
                        catch
                        {
                            // If the conversion throws, the new point falls back to 0, which
                            // selects the first matching choice below.
                            point.Value = 0;
                        }
                    }
                    int count = PointChoiceBox.Items.Count;
                    int matchIndex = 0;
                    foreach (object item in PointChoiceBox.Items)
                    {
                        ValueItem valueItem = item as ValueItem;
                        // A choice matches when its value's text equals the point value passed
                        // through a static string member named by one resource string, together
                        // with another resource string.
                        if (valueItem != null && valueItem.ObjValue.ToString() == InvokeStringMethod(
                                Resources3.StringTable.GetString2(68754),
                                Resources3.StringTable.GetString2(57112),
                                point.Value))
                        {
                            break;
                        }
                        matchIndex++;
                    }
                    // Each item owns an equal band of the 0–100 display scale, and the marker sits
                    // 5 into the band of the matching item. With 4 items, matching index 2 gives
                    // 25 * 2 + 5 = 55. If nothing matches, matchIndex ends equal to count and the marker
                    // lands past the last band.
                    PointSlider.SetSelectedDisplayValue(100 / count * matchIndex + 5);
                    // Choice points are locked on the slider, so their marker does not move freely
                    // with the display value.
                    PointSlider.SetSelectedLocked(true);
                    break;
                case PointValueKind.ActionKind.Color:
                    if (copyFromSelected)
                    {
                        try
                        {
                            if (animationPoint != null)
                            {
                                point.Value = InvokeConvert(Resources3.StringTable.GetString2(209278), animationPoint.Value);
                            }
                        }
                        catch
                        {
                            // A failed conversion makes a copied color point fall back to 255.
                            point.Value = 255;
                        }
                    }
                    try
                    {
                        // Color values go onto the display scale unchanged, and the point is not
                        // locked, unlike the choice and Number cases.
                        int displayValue = InvokeConvert(Resources3.StringTable.GetString2(209278), point.Value);

                        PointSlider.SetSelectedDisplayValue(displayValue);
                    }
                    catch
                    {
                    }
                    break;
                case PointValueKind.ActionKind.Number:
                    if (copyFromSelected)
                    {
                        try
                        {
                            if (animationPoint != null)
                            {
                                // The value is copied through one Convert member. If that throws,
                                // a second member named by another resource string is tried in the
                                // catch, and an exception from that second try is not caught here.
                                point.Value = InvokeConvert(Resources3.StringTable.GetString2(209356), animationPoint.Value);
                            }
                        }
                        catch
                        {
                            if (animationPoint != null)
                            {
                                point.Value = InvokeConvert(Resources3.StringTable.GetString2(94320), animationPoint.Value);
                            }
                        }
                    }
                    try
                    {
                        // Number values are shown at 1/9.99 of their stored size, so a stored 999
                        // appears as 100. OnProgressChanged multiplies by 9.99 to go back.
                        int displayValue = InvokeConvert(
                            Resources3.StringTable.GetString2(209278),
                            InvokeConvert(Resources3.StringTable.GetString2(209278), point.Value) / 9.99);

                        PointSlider.SetSelectedDisplayValue(displayValue);
                        PointSlider.SetSelectedLocked(true);
                    }
                    catch (SystemException)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Invokes the static Convert member named methodName on value. The member is chosen at run
        /// time from value's actual type, and the result comes back as dynamic.
        /// </summary>
        private static dynamic InvokeConvert(string methodName, object value)
        {
            CallSite<Func<CallSite, Type, object, object>> site;
            if (!convertSites.TryGetValue(methodName, out site))
            {
                site = CallSite<Func<CallSite, Type, object, object>>.Create(
                    Binder.InvokeMember(
                        CSharpBinderFlags.None,
                        methodName,
                        null,
                        typeof(AnimationEditor4),
                        new[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                        }));
                convertSites[methodName] = site;
            }
            // typeof(Convert) is passed as the static-type receiver that the first argument flags
            // describe.
            return site.Target(site, typeof(Convert), value);
        }

        /// <summary>
        /// Invokes a static string member named methodName with text and value. Text binds as
        /// string, while the overload for value is chosen from its run-time type.
        /// </summary>
        private static dynamic InvokeStringMethod(string methodName, string text, object value)
        {
            CallSite<Func<CallSite, Type, string, object, object>> site;
            if (!stringSites.TryGetValue(methodName, out site))
            {
                site = CallSite<Func<CallSite, Type, string, object, object>>.Create(
                    Binder.InvokeMember(
                        CSharpBinderFlags.None,
                        methodName,
                        null,
                        typeof(AnimationEditor4),
                        new[]
                        {
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                        }));
                stringSites[methodName] = site;
            }
            return site.Target(site, typeof(string), text, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteClicked(object sender, EventArgs e)
        {
            // With no behavior loaded there is nothing to delete, and the list and view are not
            // refreshed either.
            if (this.currentBehavior == null)
            {
                return;
            }
            AnimationPoint animationPoint = PointSlider.GetSelectedTag() as AnimationPoint;
            if (animationPoint != null)
            {
                // The slider removes the point first. If that fails, the model point is kept and
                // nothing is refreshed, so the slider and the model stay in step.
                if (!PointSlider.RemoveSelectedPoint(false))
                {
                    return;
                }
                animationPoint.Delete();
                // After a deletion the slider is re-tagged in the order of PropertyEffect.Points,
                // so that index i again maps to the i-th remaining point, which OnProgressChanged
                // relies on through GetPointTagAt.
                int tagIndex = 0;
                foreach (AnimationPoint ap in this.currentBehavior.PropertyEffect.Points)
                {
                    PointSlider.SetPointTagAt(ap, tagIndex++);
                }
            }
            else
            {
                // Shown when the selected slider entry carries no AnimationPoint. The list and
                // view are still refreshed afterwards.
                MessageDisplay.Show2(
                    Resources3.StringTable.GetString2(209376),
                    this,
                    Resources3.StringTable.GetString2(55902),
                    MessageDisplay.MessageButtons.OK,
                    true,
                    true,
                    Resources3.StringTable.GetString2(55914),
                    Resources3.StringTable.GetString2(55922),
                    -1,
                    false,
                    Resources3.StringTable.GetString2(55914),
                    false,
                    MessageDisplay.MessageIcon.Information,
                    string.Empty,
                    false);
            }
            RefreshPointList();
            SyncAnimationView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (this.currentBehavior == null)
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshRequested(object a)
        {
            // The argument is ignored. Every request triggers a full view sync.
            SyncAnimationView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProgressChanged(int pointIndex, object value, EventArgs e)
        {
            // Value changes are ignored while the editor is updating or busy, so that changes made
            // by the editor itself do not write back into points or controls.
            if (this.isUpdating || this.IsBusy)
            {
                return;
            }
            AnimationPoint animationPoint = PointSlider.GetPointTagAt(pointIndex) as AnimationPoint;
            if (this.editorState.Category == PointValueKind.ActionKind.Color)
            {
                // The slider value is taken as a BGR integer. It drives the color picker and, when
                // a point sits at that index, is stored directly on the point.
                int bgrColor = Convert.ToInt32(value);
                this.PointColorPicker.Value = Conversion.ColorMatcher.FromBgrHex(bgrColor);
                if (animationPoint != null)
                {
                    animationPoint.Value = bgrColor;
                    return;
                }
            }
            else
            {
                if (this.editorState.Category == PointValueKind.ActionKind.Toggle || this.editorState.Category == PointValueKind.ActionKind.Option)
                {
                    float sliderValue = Convert.ToSingle(value);
                    // The slider value is turned into a percentage of the slider's maximum, then
                    // matched against equal bands of 100 / item count. With 4 items, 55% falls
                    // below 75 at i = 3 and gives index 2, matching the marker that
                    // ApplyPointValue places at 55.
                    int percent = Convert.ToInt32(sliderValue / Convert.ToSingle(PointSlider.DataRange.Max) * 100f);
                    int bandWidth = 100 / PointChoiceBox.Items.Count;
                    int selectedIndex = 0;
                    for (int i = 1; i <= PointChoiceBox.Items.Count; i++)
                    {
                        if (i * bandWidth > percent)
                        {
                            selectedIndex = i - 1;
                            break;
                        }
                        // A percentage exactly on a band edge selects the next item, capped at the
                        // last one. With 4 items, 50% gives index 2 and 100% gives index 3.
                        if (i * bandWidth == percent)
                        {
                            selectedIndex = Math.Min(i, PointChoiceBox.Items.Count - 1);
                            break;
                        }
                    }
                    PointChoiceBox.SelectedIndex = selectedIndex;
                    return;
                }
                // For Number points only the text box is updated, scaling the display value back
                // up by 9.99. The point itself is not changed here.
                this.PointValueBox.Text = (Convert.ToDouble(PointSlider.GetSelectedDisplayValue()) * 9.99).ToString();
            }
        }
    }
}
