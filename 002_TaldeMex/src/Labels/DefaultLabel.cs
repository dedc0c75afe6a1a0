/*
 * Label that starts auto-sized with black text; its AutoSize and ForeColor properties pass
 * straight through to the base Label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Labels
{
  internal class DefaultLabel : Label
  {
    /// <summary>
    /// DefaultValue(true) matches the constructor, so the designer treats true as the default
    /// value.
    /// </summary>
    [DefaultValue(true)]
    public virtual bool AutoSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return base.AutoSize;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        base.AutoSize = value;
      }
    }

    public virtual Color ForeColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return base.ForeColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        base.ForeColor = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DefaultLabel()
    {
      AutoSize = true;
      ForeColor = Color.Black;
    }
  }
}
