using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MultithreadingDemo
{
    /// <summary>
    /// Eight tasks render the Mandelbrot set into one shared array, each its own band of columns,
    /// and each returns a value, its count of points inside the set, as its Result.
    /// </summary>
    public partial class frmTasks : Form
    {
        private int[] _bitmap = null;

        public frmTasks()
        {
            InitializeComponent();
            lTasks.Text = "";
        }

        /// <summary>
        /// Renders columns 80 * band to 80 * band + 79. Real part -2.5 to 1 and imaginary part
        /// -1.3125 to 1.3125 give square pixels of 3.5 / 640.
        /// </summary>
        /// <returns>Number of points that stayed bounded for 256 iterations</returns>
        private int Mandelbrot(int band)
        {
            int inside = 0;
            for (int px = 80 * band; px < 80 * band + 80; px++)
            {
                for (int py = 0; py < 480; py++)
                {
                    double cr = -2.5 + px * 3.5 / 640, ci = -1.3125 + py * 3.5 / 640;
                    double zr = 0, zi = 0, t;
                    int i = 0;
                    while (i < 256 && zr * zr + zi * zi <= 4)
                    {
                        t = zr * zr - zi * zi + cr;
                        zi = 2 * zr * zi + ci;
                        zr = t;
                        i++;
                    }
                    // Bounded points are black; blue stays 255, so an escaped point never is.
                    if (i == 256) inside++;
                    _bitmap[px + 640 * py] = (i == 256 ? Color.Black : Color.FromArgb(i, i, 255)).ToArgb();
                }
            }
            return inside;
        }

        private void bTasks_Click(object sender, EventArgs e)
        {
            _bitmap = new Int32[640 * 480];
            pbDrawing.Image = null;
            lTasks.Text = "";
            try
            {
                DateTime sTim = DateTime.Now;
                Task<Int32>[] tasks = new Task<Int32>[8];
                for (int i = 0; i < 8; i++)
                {
                    int band = i;
                    tasks[i] = Task.Run(() => Mandelbrot(band));
                }
                Task.WaitAll(tasks);

                int inside = 0;
                foreach (Task<Int32> task in tasks)
                    inside += task.Result;
                lTasks.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds, " + inside + " points inside";

                Bitmap bitmap = new Bitmap(640, 480);
                BitmapData bData = bitmap.LockBits(new Rectangle(0, 0, 640, 480), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                Marshal.Copy(_bitmap, 0, bData.Scan0, 640 * 480);
                bitmap.UnlockBits(bData);
                pbDrawing.Image = bitmap;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
