/*
 * A tab page with double buffering turned on in its constructor, and an extra extended window
 * style bit ORed into every window created for it.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TabPages
{
	internal class DoubleBufferedTabPage : TabPage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DoubleBufferedTabPage()
		{
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// UpdateStyles applies the styles just set at once.
			base.UpdateStyles();
		}

		protected override CreateParams CreateParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.ExStyle |= 33554432;
				return createParams;
			}
		}
	}
}
