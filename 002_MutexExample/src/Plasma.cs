/*
 * Generates a 640×480 plasma cloud by midpoint displacement and saves it as an image while holding
 * a named mutex that must already exist. DrawBitmap seeds the four corners, Divide splits
 * rectangles into quadrants recursively, and Adjust sets each edge midpoint from its endpoints
 * plus noise. In the shared grid zero means unset, so points shared by neighbouring quadrants are
 * set only once.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace MutexExample
{
    public class Plasma
    {
        private Random _rand = null;
        private int[] _bitmap = new int[640 * 480];

        public Plasma() { }

        /// <summary>
        /// Noise grows with disp and with the Manhattan distance between the endpoints, so longer
        /// edges vary more.
        /// </summary>
        private void Adjust(int xa, int ya, int x, int y, int xb, int yb,
            int disp)
        {
            // A point already set by a neighbouring quadrant keeps its value.
            if (_bitmap[x + 640 * y] != 0)
                return;

            // The random factor lies in -16383..16383; for a 639-pixel edge with disp 30, the
            // shift by 18 leaves at most about ±1198 before clamping.
            long z = (long)disp * (_rand.Next(32767) - 16383);

            z *= ((Math.Abs(xa - xb)) + Math.Abs(ya - yb));

            z >>= 18;

            z += ((_bitmap[xa + 640 * ya] + _bitmap[xb + 640 * yb]) + 1) >> 1;

            // Clamping to 1..255 keeps every point set here non-zero, so it is never mistaken for
            // unset.
            if (z < 1)
                z = 1;
            if (z > 255)
                z = 255;

            _bitmap[x + 640 * y] = (int)z;
        }

        private void Divide(int x1, int y1, int x2, int y2, int disp)
        {
            // Recursion stops once both spans are below 2, when no interior midpoint remains.
            if ((x2 - x1 < 2) && (y2 - y1 < 2))
                return;

            int x = (x1 + x2) >> 1;
            int y = (y1 + y2) >> 1;

            this.Adjust(x1, y1, x, y1, x2, y1, disp);
            this.Adjust(x2, y1, x2, y, x2, y2, disp);
            this.Adjust(x1, y2, x, y2, x2, y2, disp);
            this.Adjust(x1, y1, x1, y, x1, y2, disp);

            if (_bitmap[x + 640 * y] == 0)
            {
                int z = (_bitmap[x1 + 640 * y1] + _bitmap[x2 + 640 * y1] +
                  _bitmap[x2 + 640 * y2] + _bitmap[x1 + 640 * y2] + 2) >> 2;
                _bitmap[x + 640 * y] = z;
            }
            Divide(x1, y1, x, y, disp);
            Divide(x, y1, x2, y, disp);
            Divide(x, y, x2, y2, disp);
            Divide(x1, y, x, y2, disp);
        }

        public void DrawBitmap(string bmpfile)
        {
            Bitmap b = new Bitmap(640, 480);
            Graphics g = Graphics.FromImage(b);
            Font font = new Font("Arial", 10, GraphicsUnit.Pixel);
            string mutexName = "MUTEX_EXAMPLE";

            try
            {
                // Throws if no mutex of this name exists, and the outer catch then writes the
                // message in yellow onto the blank image.
                Mutex m = Mutex.OpenExisting(mutexName);
                m.WaitOne();
                _rand = new Random();
                BitmapData b_data = null;

                try
                {
                    // Each corner gets (1 + (r>>8)*255)>>7 with r in 0..32766, so r=32766 gives
                    // (1+127*255)>>7 = 253.
                    _bitmap[0] = ((1 +
                        ((_rand.Next(32767) >> 8) * 255)) >> 7);
                    _bitmap[639] = ((1 +
                        ((_rand.Next(32767) >> 8) * 255)) >> 7);
                    _bitmap[639 + 640 * 479] = ((1 +
                        ((_rand.Next(32767) >> 8) * 255)) >> 7);
                    _bitmap[640 * 479] = ((1 +
                        ((_rand.Next(32767) >> 8) * 255)) >> 7);

                    Divide(0, 0, 639, 479, 30);

                    for (int i = 0; i < _bitmap.Length; i++)
                    {
                        // A height v becomes colour (255-v, 255-v, 255), so v=1 is near white and
                        // v=255 is pure blue.
                        _bitmap[i] = Color.FromArgb(255 - _bitmap[i],
                            255 - _bitmap[i], 255).ToArgb();
                    }

                    b_data = b.LockBits(
                        new Rectangle(0, 0, 640, 480),
                        ImageLockMode.ReadWrite,
                        PixelFormat.Format32bppRgb);
                    Marshal.Copy(_bitmap, 0, b_data.Scan0, 640 * 480);
                    b.UnlockBits(b_data);
                    // Cleared so the catch block does not unlock the bits a second time if Save
                    // throws.
                    b_data = null;
                    b.Save(bmpfile);
                }
                catch (Exception ex)
                {
                    // Errors raised while the mutex is held are drawn in white at the top-left and
                    // saved in place of the picture.
                    if (b_data != null)
                    {
                        b.UnlockBits(b_data);
                    }
                    g.DrawString(ex.Message, font, Brushes.White, 0, 0);
                    b.Save(bmpfile);
                }
                finally
                {
                    // Released and closed even when the save of the error picture fails too.
                    m.ReleaseMutex();
                    m.Dispose();
                }
            }
            catch (Exception ex)
            {
                g.DrawString(ex.Message, font, Brushes.Yellow, 0, 0);
                b.Save(bmpfile);
            }
            finally
            {
                font.Dispose();
                g.Dispose();
                b.Dispose();
            }
        }
    }
}
