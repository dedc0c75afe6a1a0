/*
 * Declares a handful of small shared types, each in its own namespace except KeyCache, which sits
 * in the global namespace. They hold no shared state and do not call one another. Other code uses
 * them as building blocks: a corner-rounding choice, an item-editing callback contract, a hot-key
 * event signature, a fixed-size character buffer and a set of static string-to-int tables.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CCWin {

  /// <summary>
  /// None is the first member, so it has value 0 and is what default(RoundStyle) or an unset field
  /// yields; the rest follow in declaration order up to BottomRight at 7.
  /// </summary>
  public enum RoundStyle
  {
    None,
    All,
    Left,
    Right,
    Top,
    Bottom,
    BottomLeft,
    BottomRight
  }
}
namespace Editing {
  /// <summary>
  /// Implementers get an edited ShapeItem through ItemEdited and are told to leave edit mode
  /// through ExitEditModel; the interface itself fixes no order between the two calls.
  /// </summary>
  internal interface IItemEditor {
    void ExitEditModel();

    void ItemEdited(App.ItemPanels.ItemPanel.ShapeItem item);
  }
}
namespace Events2 {
  /// <summary>
  /// Follows the usual sender-plus-args shape, so handlers attach with += to any event typed with
  /// this delegate.
  /// </summary>
  internal delegate void HotKeyEventHandler(object sender, HotKeyEvents.HotKeyEventArgs e);
}
namespace Buffers {
  internal struct SharedStatus {
    public CharBuffer Buffer;

    /// <summary>
    /// The layout forces the struct to 8192 bytes although only one char is declared; at two bytes
    /// per char that leaves room for 4096 chars, reached by indexing from the address of
    /// FixedElementField.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8192), UnsafeValueType]
    public struct CharBuffer {
      public char FixedElementField;
    }
  }
}
internal class KeyCache
{
  /// <summary>
  /// All 36 tables start null, so code reading any of them must check for null or create the
  /// dictionary first.
  /// </summary>
  internal static Dictionary<string, int> LookupTable01 = null;
  internal static Dictionary<string, int> LookupTable02 = null;
  internal static Dictionary<string, int> LookupTable03 = null;
  internal static Dictionary<string, int> LookupTable04 = null;
  internal static Dictionary<string, int> LookupTable05 = null;
  internal static Dictionary<string, int> LookupTable06 = null;
  internal static Dictionary<string, int> LookupTable07 = null;
  internal static Dictionary<string, int> LookupTable08 = null;
  internal static Dictionary<string, int> LookupTable09 = null;
  internal static Dictionary<string, int> LookupTable10 = null;
  internal static Dictionary<string, int> LookupTable11 = null;
  internal static Dictionary<string, int> LookupTable12 = null;
  internal static Dictionary<string, int> LookupTable13 = null;
  internal static Dictionary<string, int> LookupTable14 = null;
  internal static Dictionary<string, int> LookupTable15 = null;
  internal static Dictionary<string, int> LookupTable16 = null;
  internal static Dictionary<string, int> LookupTable17 = null;
  internal static Dictionary<string, int> LookupTable18 = null;
  internal static Dictionary<string, int> LookupTable19 = null;
  internal static Dictionary<string, int> LookupTable20 = null;
  internal static Dictionary<string, int> LookupTable21 = null;
  internal static Dictionary<string, int> LookupTable22 = null;
  internal static Dictionary<string, int> LookupTable23 = null;
  internal static Dictionary<string, int> LookupTable24 = null;
  internal static Dictionary<string, int> LookupTable25 = null;
  internal static Dictionary<string, int> LookupTable26 = null;
  internal static Dictionary<string, int> LookupTable27 = null;
  internal static Dictionary<string, int> LookupTable28 = null;
  internal static Dictionary<string, int> LookupTable29 = null;
  internal static Dictionary<string, int> LookupTable30 = null;
  internal static Dictionary<string, int> LookupTable31 = null;
  internal static Dictionary<string, int> LookupTable32 = null;
  internal static Dictionary<string, int> LookupTable33 = null;
  internal static Dictionary<string, int> LookupTable34 = null;
  internal static Dictionary<string, int> LookupTable35 = null;
  internal static Dictionary<string, int> LookupTable36 = null;
}
