using System;
using System.Drawing;
using System.Windows.Forms;
namespace AdvancedNotepad_CSharp
{
	public class RichTextBoxZ : RichTextBox
	{
		protected override void OnSelectionChanged( EventArgs e )
		{
			base.OnSelectionChanged( e );
			Invalidate();
		}
		const int wm_paint = 0x0F;
		int lineh = 15;
		protected override void WndProc( ref Message m )
		{
			if ( m.Msg == wm_paint )
			{
				int x = SelectionLength;
				int z = SelectionStart;
				Invalidate();
				// Text is painted first, so the band is drawn over it.
				base.WndProc( ref m );
				// No band while text is selected.
				if ( x > 0 ) return;
				using ( Graphics y = Graphics.FromHwnd( Handle ) )
				{
					Brush b = new SolidBrush( Color.FromArgb(50, Color.FromArgb(140,220,160)) );
					int fh = (int)Font.Size;
					int l = GetLineFromCharIndex( z );
					Point p = GetPositionFromCharIndex( GetFirstCharIndexFromLine( l ) );
					// Band height: lineh + truncated font size - 3, e.g. 15 + 10 - 3 = 22 pixels.
					y.FillRectangle( b, new Rectangle( p, new Size( this.Width, lineh + fh - 3 ) ) );
				}
			}
			else
			{
				base.WndProc( ref m );
			}
		}
	}
}
