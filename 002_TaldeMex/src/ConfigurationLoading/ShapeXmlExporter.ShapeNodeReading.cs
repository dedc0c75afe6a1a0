/*
 * Walks an XML node's child elements and copies their attributes into a
 * ShapeXmlExporter.EntryDetails passed by reference, so every field it sets lands in the caller's
 * variable. ReadShapeNode loops on two levels. It sorts outer children by whether their name
 * equals string-table entry 68676 or 77336, then matches each of their own children against
 * further entries that pick the target sub-object. Fill, line, effect and 3-D elements go to
 * ImportFillFormat, ImportLineFormat, ReadEffectAttributes and ReadThreeDAttributes, while crop,
 * text, text-margin and font attributes are parsed inline. FindChildElement returns the first
 * direct child with a given name.
 */
using System;
namespace ConfigurationLoading {
  internal partial class ShapeXmlExporter : Office.ShapeXml.Base.AnimationStoreBase {
    /// <summary>
    /// Nothing in b is reset before reading. Fields no element mentions keep the caller's values,
    /// and a repeated element overwrites scalar fields again. Each fill element found while flag is
    /// false appends another entry to b.Fills.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReadShapeNode(System.Xml.XmlNode a, ref ShapeXmlExporter.EntryDetails b) {
      // The try sits inside the loop, so an exception while handling one outer child abandons that
      // child's remaining elements. The loop still goes on to the next outer child.
      foreach (System.Xml.XmlElement c in a.ChildNodes) {
        try {
          // flag records whether this outer child has the name from entry 68676. It later sends
          // data to the primary targets (Fill, Line, Effects, ThreeD) instead of the alternates
          // (Fills, BorderLine, DefaultEffects, ThreeDDefaults). Every other name, including
          // 77336, gives false.
          bool flag = c.Name == Resources3.StringTable.GetString2(68676);
          // An outer child with no child nodes contributes nothing, not even the IsVisible or
          // IsLocked marker, because those are set only after this check.
          if (!c.HasChildNodes) {
            continue;
          }
          if (c.Name == Resources3.StringTable.GetString2(68676)) {
            b.IsVisible = true;
          }
          if (c.Name == Resources3.StringTable.GetString2(77336)) {
            b.IsLocked = true;
            try {
              if (c.HasAttribute(Resources3.StringTable.GetString2(89272))) {
                // Index is read only from a 77336 child, and IsLocked is already set before
                // parsing. A value "12" gives Index 12. A value "abc" makes Convert.ToInt32 throw,
                // the empty catch leaves Index unchanged, and IsLocked stays true.
                b.Index = Convert.ToInt32(c.GetAttribute(Resources3.StringTable.GetString2(89272)));
              }
            } catch { }
          }
          // Each inner element is tested against one name after another and the first match wins,
          // so at most one branch runs per element.
          foreach (System.Xml.XmlElement e in c.ChildNodes) {
            // The marker set in each branch depends on the outer child's name. An outer child
            // matching neither 68676 nor 77336 sets no marker, but its elements are still imported
            // into the flag-false targets.
            if (e.Name == Resources3.StringTable.GetString2(89282)) {
              if (c.Name == Resources3.StringTable.GetString2(68676)) {
                b.IsConnector = true;
              } else if (c.Name == Resources3.StringTable.GetString2(77336)) {
                b.IsDecorative = true;
              }
              // A fresh FillFormat3 is built per element. Example: a 77336 child holding one such
              // element sets IsLocked and IsDecorative, then appends one filled FillFormat3 to
              // b.Fills. Under a 68676 child the same element replaces b.Fill instead, and a
              // second such element replaces it again.
              ShapeXmlExporter.FillFormat3 f = new ShapeXmlExporter.FillFormat3();
              ImportFillFormat(e, ref f);
              if (flag) {
                b.Fill = f;
              } else {
                // Adding requires b.Fills to be non-null. Otherwise the exception reaches the
                // outer catch and ends this outer child's processing.
                b.Fills.Add(f);
              }
            } else if (e.Name == Resources3.StringTable.GetString2(89294)) {
              if (c.Name == Resources3.StringTable.GetString2(68676)) {
                b.IsGroup = true;
              } else if (c.Name == Resources3.StringTable.GetString2(77336)) {
                b.IsRotated = true;
              }
              // Unlike the fill branch, no new object is made here. The line format starts from
              // whatever b.Line or b.BorderLine currently holds, as chosen by flag.
              ShapeXmlExporter.LineFormat2 g = flag ? b.Line : b.BorderLine;
              ImportLineFormat(e, ref g);
            } else if (e.Name == Resources3.StringTable.GetString2(89306)) {
              if (c.Name == Resources3.StringTable.GetString2(68676)) {
                b.IsLinked = true;
              } else if (c.Name == Resources3.StringTable.GetString2(77336)) {
                b.IsMirrored = true;
              }
              // As with lines, the effect format starts from the current b.Effects or
              // b.DefaultEffects value, chosen by flag.
              ShapeXmlExporter.EffectFormat h = flag ? b.Effects : b.DefaultEffects;
              ReadEffectAttributes(e, ref h);
            } else if (e.Name == Resources3.StringTable.GetString2(89318)) {
              if (c.Name == Resources3.StringTable.GetString2(68676)) {
                b.IsAnchorLocked = true;
              } else if (c.Name == Resources3.StringTable.GetString2(77336)) {
                b.IsHighlighted = true;
              }
              // The 3-D data uses the FillFormat2 type and starts from b.ThreeD or
              // b.ThreeDDefaults depending on flag.
              ShapeXmlExporter.FillFormat2 i = flag ? b.ThreeD : b.ThreeDDefaults;
              ReadThreeDAttributes(e, ref i);
            } else if (e.Name == Resources3.StringTable.GetString2(89334)) {
              // IsPlaceholder is set as soon as the crop element matches, even if none of its
              // attributes parse. Each attribute has its own try, so one bad value does not stop
              // the others.
              b.IsPlaceholder = true;
              if (e.HasAttribute(Resources3.StringTable.GetString2(89356))) {
                try {
                  // Convert.ToSingle on a string uses the current culture, so "1.5" and "1,5"
                  // parse differently by locale. An empty or non-numeric value throws, and the
                  // catch skips both the field and its marker.
                  b.Crop.CropLeft = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89356)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89370))) {
                try {
                  b.Crop.CropTop = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89370)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89386))) {
                try {
                  // CropRight and CropBottom mark IsRelative, while every other crop attribute
                  // marks IsCropped. A crop element carrying only the right value therefore leaves
                  // IsCropped as it was.
                  b.Crop.CropRight = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89386)));
                  b.Crop.IsRelative = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89398))) {
                try {
                  b.Crop.CropBottom = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89398)));
                  b.Crop.IsRelative = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89408))) {
                try {
                  b.Crop.ScaledWidth = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89408)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89428))) {
                try {
                  // Enum.Parse accepts a member name or a numeric string and matches names
                  // case-sensitively. An unknown name throws ArgumentException, which is
                  // swallowed, leaving IsScaled and IsCropped unchanged. A numeric string outside
                  // the defined members is accepted and cast as is.
                  b.Crop.IsScaled = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89428)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89460))) {
                try {
                  b.Crop.LockAspect = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89460)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
              if (e.HasAttribute(Resources3.StringTable.GetString2(89488))) {
                try {
                  b.Crop.IsScaledRelative = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89488)));
                  b.Crop.IsCropped = true;
                } catch { }
              }
            } else if (e.Name != Resources3.StringTable.GetString2(81102)) {
              // The enclosing test drops elements named with entry 81102 entirely. Remaining names
              // reach the text, text-margin or font branches below, and a name matching none of
              // them is ignored.
              if (e.Name == Resources3.StringTable.GetString2(89522)) {
                // IsSelected is set as soon as the text element matches, before any attribute
                // parses. Each margin, auto-size, anchor, orientation and word-wrap attribute
                // marks b.Text.HasWordWrap only when its own parse succeeds.
                b.IsSelected = true;
                if (e.HasAttribute(Resources3.StringTable.GetString2(89546))) {
                  try {
                    b.Text.MarginBottom = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89546)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89568))) {
                  try {
                    b.Text.MarginLeft = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89568)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89596))) {
                  try {
                    b.Text.MarginTop = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89596)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89620))) {
                  try {
                    b.Text.MarginRight = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89620)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89646))) {
                  try {
                    // Example: an auto-size attribute naming a MsoAutoSize member sets AutoSize
                    // and HasWordWrap. A misspelled name leaves both untouched, while the other
                    // attributes still parse.
                    b.Text.AutoSize = (Microsoft.Office.Core.MsoAutoSize)Enum.Parse(typeof(Microsoft.Office.Core.MsoAutoSize), e.GetAttribute(Resources3.StringTable.GetString2(89646)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89666))) {
                  try {
                    b.Text.HorizontalAnchor = (Microsoft.Office.Core.MsoHorizontalAnchor)Enum.Parse(typeof(Microsoft.Office.Core.MsoHorizontalAnchor), e.GetAttribute(Resources3.StringTable.GetString2(89666)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89702))) {
                  try {
                    b.Text.VerticalAnchor = (Microsoft.Office.Core.MsoVerticalAnchor)Enum.Parse(typeof(Microsoft.Office.Core.MsoVerticalAnchor), e.GetAttribute(Resources3.StringTable.GetString2(89702)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89734))) {
                  try {
                    b.Text.Orientation = (Microsoft.Office.Core.MsoTextOrientation)Enum.Parse(typeof(Microsoft.Office.Core.MsoTextOrientation), e.GetAttribute(Resources3.StringTable.GetString2(89734)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89760))) {
                  try {
                    b.Text.WordWrap = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89760)));
                    b.Text.HasWordWrap = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(84914))) {
                  try {
                    // The path and warp attributes mark b.Text.IsRightToLeft on success instead of
                    // HasWordWrap.
                    b.Text.PathFormat = (Microsoft.Office.Core.MsoPathFormat)Enum.Parse(typeof(Microsoft.Office.Core.MsoPathFormat), e.GetAttribute(Resources3.StringTable.GetString2(84914)));
                    b.Text.IsRightToLeft = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(84890))) {
                  try {
                    b.Text.WarpFormat = (Microsoft.Office.Core.MsoWarpFormat)Enum.Parse(typeof(Microsoft.Office.Core.MsoWarpFormat), e.GetAttribute(Resources3.StringTable.GetString2(84890)));
                    b.Text.IsRightToLeft = true;
                  } catch { }
                }
              } else if (e.Name == Resources3.StringTable.GetString2(89780)) {
                // Text-margin values go into b.TextMargins, but success is recorded on
                // b.IsFocused, a flag on b itself. IsFocused changes only when at least one of
                // these attributes parses.
                if (e.HasAttribute(Resources3.StringTable.GetString2(89804))) {
                  try {
                    b.TextMargins.IsAutoSize = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89804)));
                    b.IsFocused = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89834))) {
                  try {
                    b.TextMargins.IsCentered = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89834)));
                    b.IsFocused = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89866))) {
                  try {
                    b.TextMargins.IsRotated = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89866)));
                    b.IsFocused = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89898))) {
                  try {
                    // This branch sets left, top and right margins plus three tri-state settings;
                    // no MarginBottom field of TextMargins is set here.
                    b.TextMargins.MarginLeft = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89898)));
                    b.IsFocused = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89922))) {
                  try {
                    b.TextMargins.MarginTop = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89922)));
                    b.IsFocused = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(84938))) {
                  try {
                    b.TextMargins.MarginRight = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(84938)));
                    b.IsFocused = true;
                  } catch { }
                }
              } else if (e.Name == Resources3.StringTable.GetString2(89948)) {
                // Font attributes write into b.Font and record each successful parse by setting
                // b.IsFlipped.
                if (e.HasAttribute(Resources3.StringTable.GetString2(83916))) {
                  try {
                    b.Font.Spacing = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(83916)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(84964))) {
                  try {
                    b.Font.Kerning = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(84964)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89962))) {
                  try {
                    b.Font.Size = Convert.ToSingle(e.GetAttribute(Resources3.StringTable.GetString2(89962)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(71958))) {
                  try {
                    // The name is copied as text without conversion, so unlike its neighbours it
                    // succeeds for any value present and always marks IsFlipped.
                    b.Font.Name = e.GetAttribute(Resources3.StringTable.GetString2(71958));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(89994))) {
                  try {
                    b.Font.IsBold = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(89994)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90006))) {
                  try {
                    b.Font.IsItalic = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90006)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90022))) {
                  try {
                    b.Font.IsShadow = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90022)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90042))) {
                  try {
                    b.Font.Caps = (Microsoft.Office.Core.MsoTextCaps)Enum.Parse(typeof(Microsoft.Office.Core.MsoTextCaps), e.GetAttribute(Resources3.StringTable.GetString2(90042)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90054))) {
                  try {
                    b.Font.IsKerned = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90054)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90076))) {
                  try {
                    b.Font.IsOutline = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90076)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90098))) {
                  try {
                    b.Font.IsSmallCaps = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90098)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90124))) {
                  try {
                    b.Font.IsEmboss = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90124)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90154))) {
                  try {
                    b.Font.IsStrikethrough = (Microsoft.Office.Core.MsoTriState)Enum.Parse(typeof(Microsoft.Office.Core.MsoTriState), e.GetAttribute(Resources3.StringTable.GetString2(90154)));
                    b.IsFlipped = true;
                  } catch { }
                }
                if (e.HasAttribute(Resources3.StringTable.GetString2(90196))) {
                  try {
                    b.Font.Underline = (Microsoft.Office.Core.MsoTextUnderlineType)Enum.Parse(typeof(Microsoft.Office.Core.MsoTextUnderlineType), e.GetAttribute(Resources3.StringTable.GetString2(90196)));
                    b.IsFlipped = true;
                  } catch { }
                }
                // Color import runs for every font element whether or not any attribute matched.
                // It takes b.Font.Color by ref, so it writes straight into that field rather than
                // a local copy. An exception here falls to the outer catch and ends processing of
                // this outer child's remaining elements.
                ImportColorFormat(e, ref b.Font.Color);
              }
            }
          }
        } catch { }
      }
    }

    /// <summary>
    /// Returns the first direct child whose Name equals b under case-sensitive ordinal string
    /// equality. It returns null when a has no children or none match, and grandchildren are not
    /// searched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.Xml.XmlElement FindChildElement(System.Xml.XmlNode a, string b) {
      if (!a.HasChildNodes) {
        return null;
      }

      foreach (System.Xml.XmlElement c in a.ChildNodes) {
        if (c.Name == b) {
          return c;
        }
      }

      return null;
    }
  }
}
