/*
 * Draws a plasma picture to a temporary file before and after this process creates the named
 * mutex, and checks which of the two pictures Plasma produced each time. Draw reads every pixel
 * back in row order and deletes the file even when an assertion fails.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace MutexExample.Tests
{
    public class PlasmaTests
    {
        private static Color[] Draw()
        {
            string file = Path.GetTempFileName();
            try
            {
                new Plasma().DrawBitmap(file);
                using (Bitmap bitmap = new Bitmap(file))
                {
                    Assert.Equal(new Size(640, 480), bitmap.Size);
                    // ToArray runs the GetPixel lambda inside the using block, before the bitmap
                    // is disposed.
                    return Enumerable.Range(0, 640 * 480).Select(i => bitmap.GetPixel(i % 640, i / 640)).ToArray();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DrawsPlasmaOnlyWhileAnotherHolderHasCreatedTheMutex()
        {
            // Nobody has created MUTEX_EXAMPLE: the picture holds the yellow error text alone.
            Color[] error = Draw();
            Assert.Contains(error, color => color.A > 0 && color.R > 200 && color.R == color.G && color.B == 0);
            Assert.All(error, color => Assert.Equal(0, color.B));

            // Created without initial ownership, so another waiter on MUTEX_EXAMPLE in this
            // process can acquire it until the using block ends.
            using (new Mutex(false, "MUTEX_EXAMPLE"))
            {
                Color[] plasma = Draw();
                Assert.All(plasma, color => Assert.True(color.A == 255 && color.B == 255 && color.R == color.G, color.ToString()));
                // More than 50 distinct red levels rules out a flat fill that would also pass the
                // colour check above.
                Assert.True(plasma.Select(color => color.R).Distinct().Count() > 50);
            }
        }
    }
}
