/*
 * Intercepts paint messages so the base control draws the text first and the band is then painted
 * over it through a graphics context taken from the window handle; selection changes feed this by
 * forcing a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedNotepad_CSharp
{
    public class RichTextBoxZ : RichTextBox
    {
        /// <summary>
        /// Win32 WM_PAINT message number.
        /// </summary>
        private const int wm_paint = 15;
        private int lineh = 15;

        public RichTextBoxZ() : base() { }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            this.Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == wm_paint)
            {
                // The selection is read before base painting, and a nonzero length skips the band.
                int sellength = this.SelectionLength;
                int selstart = this.SelectionStart;

                this.Invalidate();

                base.WndProc(ref m);
                if (sellength > 0)
                {
                    return;
                }

                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    Brush hb = new SolidBrush(Color.FromArgb(50,Color.FromArgb(140, 220, 160)));
                    int fsize = (int)this.Font.Size;
                    // The line holding the selection start, whose first character's position gives
                    // the band's top-left corner.
                    int line = GetLineFromCharIndex(selstart);
                    Point p = GetPositionFromCharIndex(GetFirstCharIndexFromLine(line));
                    // Band height is lineh plus the truncated font size minus 3, e.g. 15 + 12 - 3
                    // = 24 pixels when the font size is 12.
                    g.FillRectangle(hb, new Rectangle(p, new Size(this.Width, lineh + fsize - 3)));
                    hb.Dispose();
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
