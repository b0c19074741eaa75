/*
 * Opens a window filled by a RichTextBoxZ holding three sample lines, then runs the message loop
 * until that window closes.
 */
using System;
using System.Windows.Forms;

namespace AdvancedNotepad_CSharp
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Form form = new Form();
            form.Text = "RichTextBoxZ";
            RichTextBoxZ box = new RichTextBoxZ();
            box.Dock = DockStyle.Fill;
            box.Text = "The line that holds the caret\ncarries a green band.\nMove the caret, or select text.";
            form.Controls.Add(box);
            Application.Run(form);
        }
    }
}
