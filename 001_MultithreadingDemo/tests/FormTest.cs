/*
 * Base for the form tests: each test instance creates and shows a new MTDemo, and the helpers open
 * demo children from its Demo menu, find controls by name anywhere in a form, click buttons, pump
 * messages with a deadline and read an image back as 32-bit ARGB ints. Dispose tears the main form
 * down after every test.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MultithreadingDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultithreadingDemo.Tests
{
    /// <summary>
    /// Opens the demos as the user does, from MTDemo's Demo menu, and pumps the message loop that
    /// the forms' BeginInvoke calls and await continuations need.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly MTDemo Main;

        protected FormTest()
        {
            Main = new MTDemo();
            Main.Show();
        }

        public void Dispose()
        {
            Main.Dispose();
        }

        protected static ToolStripItem DemoItem(MTDemo main, string item)
        {
            return ((ToolStripMenuItem)main.MainMenuStrip.Items["miDemo"]).DropDownItems[item];
        }

        protected T Open<T>(string entry) where T : Form
        {
            DemoItem(Main, entry).PerformClick();
            // Relies on the menu click appending the new child, so the last MDI child is the one
            // just opened.
            return (T)Main.MdiChildren.Last();
        }

        protected static T Get<T>(Form form, string name) where T : Control
        {
            // Single throws when the name matches no control or several, so a renamed or
            // duplicated control fails right here.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Pumps messages until done holds or the time runs out; returns done.</summary>
        protected static bool Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Evaluated once more so a condition that became true during the last pump still
            // counts.
            return done();
        }

        protected static int[] Pixels(Image image)
        {
            // Copying into a new Bitmap and locking as Format32bppArgb gives one int per pixel,
            // row by row, whatever the source format: pixel (x, y) lands at index y * width + x.
            Bitmap bitmap = new Bitmap(image);
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bitmap.UnlockBits(data);
            return pixels;
        }
    }
}
