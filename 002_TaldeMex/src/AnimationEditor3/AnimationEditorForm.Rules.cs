/*
 * Fills the form's animationItems collection with a fixed table of PowerPoint animatable
 * properties, each paired with three-part settings cast from integers into AnimationEntry enums.
 * The table is grouped by behavior value: 1 for eight general properties (visibility, position,
 * size, color, opacity, rotation), 2 for eighteen text font and bullet properties, and 3 for
 * sixteen shape, picture, line, fill and shadow properties. BuildEffectList clears the collection
 * first, so calling it again rebuilds the same 42 entries rather than appending to earlier ones.
 */
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
namespace AnimationEditor3
{
 internal partial class AnimationEditorForm : App.Common.TitleBarForm
 {
  /// <summary>
  /// The attribute stops the JIT from inlining this method into its callers, so it always runs as
  /// its own call.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void BuildEffectList()
  {
   // Clearing first is what lets the method be called more than once. Without it, each call would
   // add another copy of every entry below.
   animationItems.Clear();
   // Each entry gives the property, then its behavior, kind, key and direction mode, in the
   // constructor's argument order. The numbers are integer casts, so AnimationEntry's enum
   // declarations define what each value selects, and changing a literal silently picks a
   // different member. Kind 2 is used only with key 0 and direction 0, as for visibility here and
   // the later on/off style properties.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimVisibility, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   // Position, size and opacity entries share kind 1 with direction 1; most entries below with
   // kind 1 use the same pairing.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimX, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimY, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimHeight, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimWidth, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   // Kind 4 is always paired with direction 4 in this table. That holds for all seven color
   // properties: shape color, text font color, bullet color, and line, fill, back-fill and shadow
   // color.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimColor, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimOpacity, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   // Rotation is the only entry that uses direction 3.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimRotation, (AnimationEntry.EffectBehavior) 1
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 3
   ));
   // Font name is one of two entries with a nonzero key (2). Kind 3 appears three times, always
   // with direction 0, but each time with a different key: 2 here, 0 for the bullet font name and
   // 3 for the shadow type.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontName, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 3
   , (AnimationEntry.EntryKey) 2
   , (AnimationEntry.DirectionMode) 0
   ));
   // From here through the bullet character entry, every property is a msoAnimText* member and
   // uses behavior 2.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontSize, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontColor, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   // The seven boolean-style font flags that follow (bold, emboss, underline, shadow,
   // strikethrough, superscript, subscript, italic) repeat the same settings, so adding another
   // flag means copying one of these blocks.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontBold, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontEmboss, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontUnderline, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontShadow, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontStrikeThrough, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontSuperscript, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontSubscript, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextFontItalic, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   // Bullet style, number and type are the only entries that use direction 2.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletStyle, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 2
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletNumber, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 2
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletType, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 2
   ));
   // Unlike the font name entry, the bullet font name keeps key 0 while sharing kind 3.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletFontName, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 3
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletRelativeSize, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletColor, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   // Direction 5 is used four times, each with kind 1: here and for picture gamma and both shadow
   // offsets.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimTextBulletCharacter, (AnimationEntry.EffectBehavior) 2
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 5
   ));
   // From here to the end, every property is a msoAnimShape* member and uses behavior 3.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapePictureGamma, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 5
   ));
   // Grayscale, line on, fill on and shadow on use the same kind 2 settings as the font flags, but
   // with behavior 3.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapePictureGrayscale, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapePictureBrightness, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapePictureContrast, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeLineOn, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   // Line, fill, back-fill and shadow colors repeat the kind 4 and direction 4 pairing used for
   // the other colors.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeLineColor, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeFillColor, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeFillBackColor, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeFillOn, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowColor, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 4
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 4
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowOn, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 2
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowOpacity, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   // Shadow type is the second entry with a nonzero key (3).
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowType, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 3
   , (AnimationEntry.EntryKey) 3
   , (AnimationEntry.DirectionMode) 0
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeFillOpacity, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 1
   ));
   // The Y offset is added before the X offset. Both use identical settings, so their only
   // difference is their position in the collection.
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowOffsetY, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 5
   ));
   animationItems.Add(new AnimationEntry(MsoAnimProperty.msoAnimShapeShadowOffsetX, (AnimationEntry.EffectBehavior) 3
   , (AnimationEntry.EffectKind) 1
   , (AnimationEntry.EntryKey) 0
   , (AnimationEntry.DirectionMode) 5
   ));
  }
 }
}
