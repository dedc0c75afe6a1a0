/*
 * Reads the animation property and its start and end values from an XML element into a SetEffect
 * or a PropertyEffect. Each method parses the property attribute into MsoAnimProperty, asks the
 * BehaviorCopier singleton which kind that property is, and converts the value attributes to
 * match: an int for int_pt_F and int_pt_End, the raw string for int_pt_T. ReadPropertyEffect first
 * looks for a child points element and passes it to ApplyAnimationPoints; only when that element
 * is missing does it read the from and to attributes. Each value is compared with the effect's
 * current value through runtime-bound != call sites, and the effect is written only when the
 * values differ or the comparison throws. The call sites are kept in static fields of
 * TimingCallSites and ObjectCallSites, built on first use and then reused by every later call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace AnimationImport
{
    internal partial class AnimationXmlReader
    {
        /// <summary>
        /// Fills a SetEffect's Property and, for the three handled property kinds, its To value. An
        /// element without the property attribute leaves the effect unchanged. For any other
        /// property kind the switch matches no case, so Property is set and To is not touched.
        /// NoInlining keeps the JIT from folding this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadSetEffect(SetEffect effect, XmlElement element)
        {
            // The property attribute gates everything else: the to value is read only after
            // Property is known, because the property's kind decides how that value is converted.
            if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94178)))))
            {
                // Enum.Parse matches MsoAnimProperty member names case-sensitively and also
                // accepts a numeric string. An unknown name throws ArgumentException before the
                // effect is changed.
                effect.Property = ((MsoAnimProperty)(System.Enum.Parse(typeof(MsoAnimProperty), element.GetAttribute(((string)(Resources3.StringTable.GetString2(94178)))))));
                if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94118)))))
                {
                    // GetPropertyKind on the shared BehaviorCopier instance decides how the to
                    // attribute is typed. The same lookup is repeated in ReadPropertyEffect, so
                    // both readers treat a property the same way.
                    switch (((BehaviorCopying.BehaviorCopier.AnimPropertyKind)(BehaviorCopying.BehaviorCopier.GetInstance().GetPropertyKind(effect.Property))))
                    {
                        // int_pt_F and int_pt_End share one path, and the to value is stored as an
                        // int for both.
                        case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F:
                        case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_End:
                            // Convert.ToInt32 sits inside the try, so a malformed or out-of-range
                            // number also lands in the catch below. A binder failure in the
                            // comparison lands there too.
                            try
                            {
                                int toValue;
                                // Convert.ToInt32 turns "12" into 12. An empty string throws
                                // FormatException, and a value above Int32.MaxValue throws
                                // OverflowException.
                                toValue = System.Convert.ToInt32(element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118)))));
                                // Creates the cached truth-test call site on first use. It turns
                                // the object returned by the != comparison into a bool, and later
                                // calls reuse the same site.
                                if (AnimationXmlReader.TimingCallSites.CheckTimingA == null)
                                {
                                    AnimationXmlReader.TimingCallSites.CheckTimingA = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                }
                                // Reads the delegate and its site into locals so the condition
                                // below can call the cached truth test.
                                System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.TimingCallSites.CheckTimingA.Target;
                                System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.TimingCallSites.CheckTimingA;
                                // Creates the != call site on first use. The int argument is bound
                                // with its compile-time type, while effect.To is bound by its
                                // runtime type.
                                if (AnimationXmlReader.TimingCallSites.GetTimingIndexed == null)
                                {
                                    AnimationXmlReader.TimingCallSites.GetTimingIndexed = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, int, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                }
                                // Writes To only when it differs. If To holds 5 and the attribute
                                // is "5", 5 != 5 is false and To is not reassigned. If the
                                // attribute is "7", 7 != 5 is true and To becomes 7. When the
                                // binder finds no != between int and the value in To, it throws,
                                // and the catch assigns instead.
                                if (truth(truthSite, AnimationXmlReader.TimingCallSites.GetTimingIndexed.Target(AnimationXmlReader.TimingCallSites.GetTimingIndexed, toValue, effect.To)))
                                {
                                    effect.To = toValue;
                                }
                            }
                            catch
                            {
                                // To is cleared first, so if the conversion below throws again the
                                // effect is left holding 0 rather than its earlier value.
                                effect.To = 0;
                                // Reconverts the attribute and writes it without any comparison. A
                                // malformed number throws the same exception again here, and it
                                // reaches the caller.
                                effect.To = System.Convert.ToInt32(element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118)))));
                            }
                            break;
                        // int_pt_T keeps the to attribute as the string read from the element,
                        // with no numeric conversion.
                        case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_T:
                            // Only the runtime comparison can throw in this block. The catch then
                            // writes the attribute text directly, so To always ends up holding the
                            // attribute's text.
                            try
                            {
                                // Creates the truth-test site for the string comparison on first
                                // use, in the same way as the int branch but in its own field.
                                if (AnimationXmlReader.TimingCallSites.CheckTimingB == null)
                                {
                                    AnimationXmlReader.TimingCallSites.CheckTimingB = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                }
                                System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.TimingCallSites.CheckTimingB.Target;
                                System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.TimingCallSites.CheckTimingB;
                                // Here the argument order is reversed: effect.To is bound by its
                                // runtime type and the attribute text by its compile-time string
                                // type.
                                if (AnimationXmlReader.TimingCallSites.GetTimingNamed == null)
                                {
                                    AnimationXmlReader.TimingCallSites.GetTimingNamed = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null) }));
                                }
                                // When To already holds the string "a" and the attribute is "a",
                                // string != compares contents and returns false, so no write
                                // happens. Any different text writes through.
                                if (truth(truthSite, AnimationXmlReader.TimingCallSites.GetTimingNamed.Target(AnimationXmlReader.TimingCallSites.GetTimingNamed, effect.To, element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118)))))))
                                {
                                    effect.To = element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118))));
                                }
                            }
                            catch
                            {
                                effect.To = element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118))));
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a PropertyEffect's Property and then either its Points or its From and To values,
        /// following the same property-kind rules as ReadSetEffect. An element without the property
        /// attribute changes nothing, and kinds outside the three handled ones set only Property.
        /// Integer attributes are converted before the try blocks, so a malformed number throws
        /// straight to the caller with From or To left as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadPropertyEffect(PropertyEffect effect, XmlElement element)
        {
            if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94178)))))
            {
                // Parsed exactly as in ReadSetEffect. An unrecognised name throws, and nothing on
                // the effect is changed.
                effect.Property = ((MsoAnimProperty)(System.Enum.Parse(typeof(MsoAnimProperty), element.GetAttribute(((string)(Resources3.StringTable.GetString2(94178)))))));
                switch (((BehaviorCopying.BehaviorCopier.AnimPropertyKind)(BehaviorCopying.BehaviorCopier.GetInstance().GetPropertyKind(effect.Property))))
                {
                    // For integer-valued kinds, a points child element takes priority over the
                    // from and to attributes.
                    case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_F:
                    case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_End:
                        {
                            XmlElement pointsElement;
                            // SelectSingleNode returns the first node that matches the stored
                            // XPath. The as cast yields null when nothing matches or when the
                            // match is not an element, such as an attribute node.
                            pointsElement = element.SelectSingleNode(((string)(Resources3.StringTable.GetString2(73890)))) as XmlElement;
                            if (!((pointsElement == null)))
                            {
                                // ApplyAnimationPoints receives the effect's Points collection and
                                // the property kind looked up again, so the points are read with
                                // the same typing as the attributes. When points are present, any
                                // from and to attributes on the element are ignored.
                                ApplyAnimationPoints(effect.Points, BehaviorCopying.BehaviorCopier.GetInstance().GetPropertyKind(effect.Property), pointsElement);
                            }
                            else
                            {
                                // From and To are handled independently, so an element may carry
                                // either one, both or neither. A missing attribute leaves that
                                // value untouched.
                                if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94106)))))
                                {
                                    int fromValue;
                                    // The conversion runs outside the try. A non-numeric or
                                    // overflowing from value throws here and is not caught below,
                                    // so From keeps its previous value.
                                    fromValue = System.Convert.ToInt32(element.GetAttribute(((string)(Resources3.StringTable.GetString2(94106)))));
                                    // The try covers only the runtime comparison. If the binder
                                    // throws, the catch assigns fromValue unconditionally.
                                    try
                                    {
                                        // CheckObjectA and GetIndexedA are separate from the
                                        // Timing sites and from the To sites below. Each
                                        // comparison keeps its own cached site.
                                        if (AnimationXmlReader.ObjectCallSites.CheckObjectA == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.CheckObjectA = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.ObjectCallSites.CheckObjectA.Target;
                                        System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.ObjectCallSites.CheckObjectA;
                                        if (AnimationXmlReader.ObjectCallSites.GetIndexedA == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.GetIndexedA = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, int, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        // From is assigned only when it differs from the parsed
                                        // int. For example, From 3 and attribute "3" gives 3 != 3,
                                        // which is false, so no write happens.
                                        if (truth(truthSite, AnimationXmlReader.ObjectCallSites.GetIndexedA.Target(AnimationXmlReader.ObjectCallSites.GetIndexedA, fromValue, effect.From)))
                                        {
                                            effect.From = fromValue;
                                        }
                                    }
                                    catch
                                    {
                                        // The comparison failed, so the parsed value is written
                                        // directly. fromValue is already valid here because its
                                        // conversion succeeded before the try.
                                        effect.From = fromValue;
                                    }
                                }
                                // Reached whether or not a from attribute was present, so an
                                // element with only a to attribute still sets To.
                                if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94118)))))
                                {
                                    int toValue;
                                    // Same rule as From: conversion failures propagate and leave
                                    // To unchanged.
                                    toValue = System.Convert.ToInt32(element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118)))));
                                    try
                                    {
                                        if (AnimationXmlReader.ObjectCallSites.CheckObjectB == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.CheckObjectB = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.ObjectCallSites.CheckObjectB.Target;
                                        System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.ObjectCallSites.CheckObjectB;
                                        if (AnimationXmlReader.ObjectCallSites.GetIndexedB == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.GetIndexedB = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, int, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        // Writes To only when the parsed int differs from the
                                        // current value. For example, To 0 and attribute "100"
                                        // gives 100 != 0, which is true, so To becomes 100.
                                        if (truth(truthSite, AnimationXmlReader.ObjectCallSites.GetIndexedB.Target(AnimationXmlReader.ObjectCallSites.GetIndexedB, toValue, effect.To)))
                                        {
                                            effect.To = toValue;
                                        }
                                    }
                                    catch
                                    {
                                        // A binder failure writes the already-parsed int
                                        // unconditionally.
                                        effect.To = toValue;
                                    }
                                }
                            }

                            break;
                        }

                    // The string-typed kind follows the same order: points first, and otherwise
                    // from and to as raw attribute text.
                    case BehaviorCopying.BehaviorCopier.AnimPropertyKind.int_pt_T:
                        {
                            XmlElement pointsElement;
                            pointsElement = element.SelectSingleNode(((string)(Resources3.StringTable.GetString2(73890)))) as XmlElement;
                            if (!((pointsElement == null)))
                            {
                                // Same hand-off as the integer branch. The kind passed in tells
                                // ApplyAnimationPoints that these values are string-typed.
                                ApplyAnimationPoints(effect.Points, BehaviorCopying.BehaviorCopier.GetInstance().GetPropertyKind(effect.Property), pointsElement);
                            }
                            else
                            {
                                // No conversion happens on this path. A present from attribute
                                // always ends up in From, either through the comparison or through
                                // the catch.
                                if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94106)))))
                                {
                                    string fromText;
                                    // GetAttribute returns the attribute text exactly as stored,
                                    // so empty text is a valid from value here.
                                    fromText = element.GetAttribute(((string)(Resources3.StringTable.GetString2(94106))));
                                    try
                                    {
                                        if (AnimationXmlReader.ObjectCallSites.CheckObjectC == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.CheckObjectC = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.ObjectCallSites.CheckObjectC.Target;
                                        System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.ObjectCallSites.CheckObjectC;
                                        // The string argument is bound by its compile-time type
                                        // and From by its runtime type, so two strings compare by
                                        // content.
                                        if (AnimationXmlReader.ObjectCallSites.GetNamedA == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.GetNamedA = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, string, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        // From "x" with attribute "x" makes != false, so no write
                                        // happens. Any difference, or a From value of a type that
                                        // cannot be compared with a string, leads to an assignment
                                        // either here or in the catch.
                                        if (truth(truthSite, AnimationXmlReader.ObjectCallSites.GetNamedA.Target(AnimationXmlReader.ObjectCallSites.GetNamedA, fromText, effect.From)))
                                        {
                                            effect.From = fromText;
                                        }
                                    }
                                    catch
                                    {
                                        // The text is written unconditionally when the comparison
                                        // throws.
                                        effect.From = fromText;
                                    }
                                }
                                // Checked independently of the from attribute, exactly as in the
                                // integer branch.
                                if (element.HasAttribute(((string)(Resources3.StringTable.GetString2(94118)))))
                                {
                                    string toText;
                                    // The to text is read once and reused both for the comparison
                                    // and for the assignment.
                                    toText = element.GetAttribute(((string)(Resources3.StringTable.GetString2(94118))));
                                    try
                                    {
                                        if (AnimationXmlReader.ObjectCallSites.CheckObjectD == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.CheckObjectD = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        System.Func<System.Runtime.CompilerServices.CallSite, object, bool> truth = AnimationXmlReader.ObjectCallSites.CheckObjectD.Target;
                                        System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, bool>> truthSite = AnimationXmlReader.ObjectCallSites.CheckObjectD;
                                        if (AnimationXmlReader.ObjectCallSites.GetNamedB == null)
                                        {
                                            AnimationXmlReader.ObjectCallSites.GetNamedB = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, string, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.NotEqual, typeof(AnimationXmlReader), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }));
                                        }
                                        // Assigns To only when its current value differs from the
                                        // attribute text. The GetNamedB site is cached separately
                                        // from the From site.
                                        if (truth(truthSite, AnimationXmlReader.ObjectCallSites.GetNamedB.Target(AnimationXmlReader.ObjectCallSites.GetNamedB, toText, effect.To)))
                                        {
                                            effect.To = toText;
                                        }
                                    }
                                    catch
                                    {
                                        // A failed comparison still stores the text, so any
                                        // present to attribute always ends up in To on this path.
                                        effect.To = toText;
                                    }
                                }
                            }

                            // Leaving the switch ends the method. Kinds not listed above fall out
                            // without reading points or values.
                            break;
                        }

                }
            }
        }
    }
}
