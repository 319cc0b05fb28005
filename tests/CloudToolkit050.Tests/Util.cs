/*
 * Test helpers for driving WinForms controls without showing a form. Raise and Mouse feed input to
 * a control, Pump lets queued messages run, Draw or Solid produce bitmaps that Count and SameColor
 * inspect, and Field reads internal state. The assembly attribute keeps tests from running in
 * parallel.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CloudToolkit050.Tests
{
    /// <summary>
    /// Helpers: raise a control's protected On... methods (so the handlers its InitializeComponent
    /// wired run), pump messages for a bounded time, draw a control and read private state.
    /// </summary>
    static class Util
    {
        /// <summary>
        /// Matches public and non-public instance members, so protected On... methods and private
        /// fields are found, but static ones are not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static void Raise(Control control, string method, EventArgs args)
        {
            // Tries a parameter of the exact argument type first, then its base type, so passing
            // MouseEventArgs also reaches a method declared with EventArgs.
            MethodInfo m = control.GetType().GetMethod(method, Any, null, new[] { args.GetType() }, null)
                ?? control.GetType().GetMethod(method, Any, null, new[] { args.GetType().BaseType }, null);
            m.Invoke(control, new object[] { args });
        }

        public static MouseEventArgs Mouse(int x, int y)
        {
            // Left button, one click, no wheel delta.
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>Pumps messages until done() holds or the time runs out; returns done().</summary>
        public static bool Pump(Func<bool> done, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Checks done() before the first pump, and the short sleep keeps the wait from
            // spinning.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            // Re-evaluates, so a condition that became true on the last pass still counts.
            return done();
        }

        public static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        public static Bitmap Solid(int width, int height, Color color)
        {
            Bitmap b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        public static int Count(Bitmap b, Func<Color, bool> match)
        {
            int n = 0;
            // Calls GetPixel once per pixel: a 10×4 bitmap means 40 calls.
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (match(b.GetPixel(x, y)))
                        n++;
            return n;
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        public static bool SameColor(Color a, Color b, int tolerance = 3)
        {
            // Ignores alpha. At tolerance 3, (100,100,100) matches (103,97,100) but not
            // (104,100,100).
            return Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;
        }
    }
}
