/*
 * Event handlers that copy values from the editor's input controls onto an animation point of the
 * selected behavior's property effect. Each point-bound handler finds its target point from the
 * sender's tag, falling back to settings.Point while a behavior is selected, then writes a time,
 * formula, value, choice or color to it. When that point is also the one tagged as selected in
 * hintContent, the handler updates that control's displayed value or lock state to match.
 * Smoothing is written to the effect's point collection, and both refresh handlers defer to
 * ApplyEffectTiming.
 */
using System;
using Resources3;
using Controls2;
using AnimationModels;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;

using System.Runtime.CompilerServices;

using Ionic.Zip;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using Microsoft.Office.Interop;
using Microsoft.Office.Core;

using System.Xml.Linq;
using Newtonsoft.Json;

namespace AnimationEditor3
{
    internal partial class AnimationEditorForm : App.Common.TitleBarForm
    {
[MethodImpl(MethodImplOptions.NoInlining)]
private void OnTimeChanged(object a, EventArgs b)
{
Microsoft.Office.Interop.PowerPoint.AnimationPoint pointA = null;

// The sender's tag takes precedence over the shared settings.Point, so a control tied to a
// particular point edits that point rather than the current selection.
NumericUpDown2 t = a as NumericUpDown2;
if (t != null && t.GetTagValue() != null && t.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
{
pointA = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)t.GetTagValue();
}

// Without a tagged point, editing needs both a selected behavior and a current point; if either is
// missing the handler does nothing.
if (pointA == null)
{
if (selectedBehavior == null || settings.Point == null)
{
return;
}
pointA = settings.Point;
}

if (pointA == null)
{
return;
}

try
{
float x;
if (float.TryParse(amountTextBox.Text, out x))
{
// Clamps the parsed time into 0..1: 1.7 becomes 1, -0.2 becomes 0, and 0.4 stays 0.4.
x = x > 1 ? 1 : x < 0 ? 0 : x;
pointA.Time = x;
Microsoft.Office.Interop.PowerPoint.AnimationPoint currentPoint = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
if (currentPoint != null && (object)currentPoint == (object)pointA)
{
hintContent.SetSelectedValue(pointA.Time);
}
}
else
{
// On unparsable text a message is shown, then the time resets to 0 and the box is rewritten with
// the formatted time, so the box and the point agree again.
Dialogs3.MessageDisplay.Show2(StringTable.GetString2(209410), this, StringTable.GetString2(55902),
(Dialogs3.MessageDisplay.MessageButtons)0, true, true,
StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914),
false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
pointA.Time = 0;
amountTextBox.Text = string.Format(StringTable.GetString2(57112), pointA.Time);
}

}
catch
{
}
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void OnFormulaChanged(object a, EventArgs b)
{
Microsoft.Office.Interop.PowerPoint.AnimationPoint pointA = null;

NumericUpDown2 t = a as NumericUpDown2;
if (t != null && t.GetTagValue() != null && t.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
{
pointA = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)t.GetTagValue();
}

if (pointA == null)
{
if (selectedBehavior == null || settings.Point == null)
{
return;
}
pointA = settings.Point;
}

if (pointA == null)
{
return;
}

try
{
if (durationBox2.Text != "")
{
// ValidateFormula runs before the assignment; if it throws, the catch below skips the assignment
// and the previous formula stays on the point.
ValidateFormula(durationBox2.Text);
pointA.Formula = durationBox2.Text;
}
else
{
// An empty box clears the formula without validation.
pointA.Formula = "";
}
}
catch
{
}
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void OnValueChanged(object a, EventArgs b)
{
// Calls from another thread are re-invoked on the form's UI thread before any control is read.
if (this.InvokeRequired)
{
EventHandler safeDelegate = delegate (object a1, EventArgs b1) { OnValueChanged(a1, b1); };
this.Invoke(safeDelegate, a, b);
return;
}

Microsoft.Office.Interop.PowerPoint.AnimationPoint pointA = null;

NumericUpDown2 t = a as NumericUpDown2;
if (t != null && t.GetTagValue() != null && t.GetTagValue() is Microsoft.Office.Interop.PowerPoint.Point)
{
pointA = (Microsoft.Office.Interop.PowerPoint.AnimationPoint)t.GetTagValue();
}

if (pointA == null)
{
if (selectedBehavior == null || settings.Point == null)
{
return;
}
pointA = settings.Point;
}

if (pointA == null)
{
return;
}

try
{
pointA.Value = effectSource.Text;

Microsoft.Office.Interop.PowerPoint.AnimationPoint currentPoint = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
// The selected hint entry is unlocked only when it is this point and the behavior animates color;
// every other case locks it.
if (currentPoint != null && (object)currentPoint == (object)pointA && selectedBehavior != null && selectedBehavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeColor)
{
hintContent.SetSelectedLocked(false);
}
else
{
hintContent.SetSelectedLocked(true);
}

}
catch
{
}
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void OnChoiceChanged(object a, EventArgs b)
{
if (selectedBehavior == null || settings.Point == null)
{
return;
}

Microsoft.Office.Interop.PowerPoint.AnimationPoint pointA = settings.Point;
if (pointA == null)
{
return;
}

ValueItem ajj = choiceBox.SelectedItem as ValueItem;
if (ajj != null)
{
isDirty = true;
Microsoft.Office.Interop.PowerPoint.AnimationPoint currentPoint = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
if (currentPoint != null && (object)currentPoint == (object)pointA)
{
// Integer math spreads the choices across 0..100: with 4 items, index 2 gives 100 / 4 * 2 + 5 =
// 55.
hintContent.SetSelectedDisplayValue(100 / choiceBox.Items.Count * choiceBox.SelectedIndex + 5);
}
isDirty = false;

AnimationEntry anim = null;
anim = FindByPropertyEffect(selectedBehavior.PropertyEffect);

if (anim != null)
{
// These entry kinds store the choice as an int; a value that doesn't parse shows a message and
// leaves the point's value unchanged.
if (anim.Trigger == AnimationEntry.EntryKey.Full ||
anim.Interpolation == AnimationEntry.EffectKind.X ||
anim.Trigger == AnimationEntry.EntryKey.CennCent)
{
int ivalue = 0;
if (int.TryParse(ajj.ObjValue.ToString(), out ivalue))
{
pointA.Value = ivalue;
}
else
{
Dialogs3.MessageDisplay.Show2(StringTable.GetString2(209440), this, StringTable.GetString2(55902),
(Dialogs3.MessageDisplay.MessageButtons)0, true, true,
StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914),
false, (Dialogs3.MessageDisplay.MessageIcon)11, "", false);
}
}
else if (anim.Trigger == AnimationEntry.EntryKey.Attribute)
{
// Attribute entries store the choice's text as it is.
pointA.Value = ajj.ObjValue.ToString();
}
}
}
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void ApplyColor(Color c)
{
if (selectedBehavior == null || settings.Point == null)
{
return;
}

Microsoft.Office.Interop.PowerPoint.AnimationPoint pointA = settings.Point;
if (pointA == null)
{
return;
}

pointA.Value = Conversion.ColorMatcher.ToBgrHex(c);

Microsoft.Office.Interop.PowerPoint.AnimationPoint currentPoint = hintContent.GetSelectedTag() as Microsoft.Office.Interop.PowerPoint.AnimationPoint;
if (currentPoint != null && (object)currentPoint == (object)pointA)
{
int vvvvv = 0;
try
{
// The stored value is converted back to an int for the display; if conversion fails, the display
// keeps its previous value.
vvvvv = Convert.ToInt32(pointA.Value);
hintContent.SetSelectedDisplayValue(vvvvv);
}
catch
{

}

}
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void OnSmoothChanged(object sender, EventArgs b)
{
if (selectedBehavior == null)
{
return;
}

Microsoft.Office.Interop.PowerPoint.PropertyEffect animation = selectedBehavior.PropertyEffect;
if (animation == null)
{
return;
}

// The checkbox maps to MsoTriState true or false on the effect's point collection.
animation.Points.Smooth = lockAspectCheckBox.Checked ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void RefreshFromTimeline(object sender, EventArgs e)
{
// Both the timeline and panel events reapply timing through the same method.
ApplyEffectTiming();
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void RefreshFromPanel(object sender, EventArgs e)
{
ApplyEffectTiming();
}



    }
}
