/*
 * Checks on screen that RichTextBoxZ tints only the line holding the caret. Each test shows the
 * box in a real form, moves the selection with Caret, then reads single screen pixels with Pixel
 * and classifies them as tinted or white. Because it reads the screen, the form must be visible
 * and uncovered.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AdvancedNotepad_CSharp
{
    public class RichTextBoxZTests
    {
        // Shows the control in a real Form with three short lines at font size 12 (band 24 px high).
        private static RichTextBoxZ Show(Form form)
        {
            RichTextBoxZ box = new RichTextBoxZ();
            box.Font = new Font(FontFamily.GenericSansSerif, 12);
            box.Text = "one\ntwo\nsix";
            box.Dock = DockStyle.Fill;
            // A fixed position and size keep the form on screen and wide enough for points 150 px
            // right of each line start.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.Size = new Size(300, 200);
            form.Controls.Add(box);
            form.Show();
            return box;
        }

        private static void Caret(RichTextBoxZ box, int line, int length)
        {
            box.Select(box.GetFirstCharIndexFromLine(line), length);
            // Pumping messages lets the control handle the selection change and repaint before any
            // pixel is read.
            for (int i = 0; i < 20; i++) Application.DoEvents();
        }

        // The screen pixel right of the text, dy pixels below the top of the given line.
        private static Color Pixel(RichTextBoxZ box, int line, int dy)
        {
            Point p = box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(line));
            // Moving 150 px right skips past the short words into empty line background.
            Point s = box.PointToScreen(new Point(p.X + 150, p.Y + dy));
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.CopyFromScreen(s, Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        /// <summary>
        /// Tinted means green exceeds red and red is below full, so plain white never counts.
        /// </summary>
        private static bool Tinted(Color c) => c.G > c.R && c.R < 250;
        private static bool White(Color c) => c.R > 250 && c.G > 250 && c.B > 250;

        [Fact]
        public void BandFollowsTheCaretLine()
        {
            using (Form form = new Form())
            {
                RichTextBoxZ box = Show(form);
                Caret(box, 1, 0);
                Assert.True(Tinted(Pixel(box, 1, 1)));
                // Offset 23 is still inside the band, and offset 26 falls below it.
                Assert.True(Tinted(Pixel(box, 1, 23)));
                Assert.True(White(Pixel(box, 1, 26)));
                Assert.True(White(Pixel(box, 0, 1)));

                Caret(box, 2, 0);
                Assert.True(Tinted(Pixel(box, 2, 1)));
                Assert.True(White(Pixel(box, 1, 1)));
            }
        }

        [Fact]
        public void NoBandWhileTextIsSelected()
        {
            using (Form form = new Form())
            {
                RichTextBoxZ box = Show(form);
                // A three-character selection covers the whole word "two", so the line holds
                // selected text.
                Caret(box, 1, 3);
                Assert.True(White(Pixel(box, 1, 1)));
            }
        }
    }
}
