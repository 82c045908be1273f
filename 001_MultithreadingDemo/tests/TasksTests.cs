/*
 * Runs the Mandelbrot tasks once and checks the picture against points known to be inside and
 * outside the set, and against the count summed from the tasks' results.
 */
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    public class TasksTests : FormTest
    {
        [Fact]
        public void TasksDrawTheMandelbrotSetAndCountItsPointsFromTheirResults()
        {
            frmTasks form = Open<frmTasks>("miTasks");
            Click(form, "bTasks");

            Bitmap picture = (Bitmap)Get<PictureBox>(form, "pbDrawing").Image;
            Assert.Equal(new Size(640, 480), picture.Size);
            // c = -0.5 lies at column 366, row 240; c = -2.5 - 1.3125i at the corner escapes.
            Assert.Equal(Color.Black.ToArgb(), picture.GetPixel(366, 240).ToArgb());
            Assert.NotEqual(Color.Black.ToArgb(), picture.GetPixel(0, 0).ToArgb());
            Match label = Regex.Match(Get<Label>(form, "lTasks").Text, @"^[\d.]+ Milliseconds, (\d+) points inside$");
            Assert.True(label.Success);
            // Mandelbrot paints only bounded points black and keeps blue at 255 elsewhere, so the
            // black pixels and the counted points are the same set.
            Assert.Equal(Pixels(picture).Count(pixel => pixel == Color.Black.ToArgb()), int.Parse(label.Groups[1].Value));
        }
    }
}
