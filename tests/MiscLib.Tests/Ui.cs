using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

// Windows Forms on Mono keeps its timers and message queues per thread: the tests run one at a
// time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MiscLib.Tests
{
    /// <summary>
    /// What a test needs to drive a control: its named children, its timers and what it paints.
    /// </summary>
    internal static class Ui
    {
        public static T Child<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the message loop, and with it the controls' timers, until the condition holds.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        public static Bitmap Render(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        public static int Count(Bitmap bitmap, Color color, Rectangle? area = null)
        {
            Rectangle rect = area ?? new Rectangle(Point.Empty, bitmap.Size);
            int count = 0;
            for (int x = rect.Left; x < rect.Right; x++)
                for (int y = rect.Top; y < rect.Bottom; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) count++;
            return count;
        }

        public static Form Show(Control control)
        {
            var form = new Form { ClientSize = new Size(Math.Max(control.Width, 100), Math.Max(control.Height, 100)) };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Counts the paints that a change makes while the control is on screen; the control
        /// leaves the form undisposed.
        /// </summary>
        public static int Paints(Control control, Action change)
        {
            int paints = 0;
            PaintEventHandler count = (s, e) => paints++;
            using (Form form = Show(control))
            {
                control.Paint += count;
                change();
                control.Paint -= count;
                form.Controls.Remove(control);
            }
            return paints;
        }
    }
}
