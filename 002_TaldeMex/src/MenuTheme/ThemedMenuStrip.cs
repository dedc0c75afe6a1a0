/*
 * A MenuStrip that installs a new GradientMenuRenderer as soon as it is built, so every paint of
 * it uses the theme.
 */
using Rendering;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace MenuTheme
{
    class ThemedMenuStrip : MenuStrip
    {
       
     [MethodImpl(MethodImplOptions.NoInlining)]
        public ThemedMenuStrip()
        {
            base.Renderer = new GradientMenuRenderer();
        }
     [MethodImpl(MethodImplOptions.NoInlining)]
        public ThemedMenuStrip(IContainer container)
        {
            // Registering with the container ties this strip's disposal to the container.
            container.Add(this);
            base.Renderer = new GradientMenuRenderer();
        }
    }
}
