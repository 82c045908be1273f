using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    public class ConcurrentTests : FormTest
    {
        [Fact]
        public void PlasmaDrawsFourDifferentBluePlasmaTilesUnderTheMutex()
        {
            frmConcurrent form = Open<frmConcurrent>("miConcurrency");
            Click(form, "bPlasma");

            Assert.Matches(@"^[\d.]+ Milliseconds$", Get<Label>(form, "lPlasma").Text);
            Bitmap picture = (Bitmap)Get<PictureBox>(form, "pbDrawing").Image;
            Assert.Equal(new Size(640, 480), picture.Size);
            // Plasma's error path writes yellow text instead; plasma is blue 255 with red equal to green.
            Color[] colors = Pixels(picture).Select(Color.FromArgb).ToArray();
            Assert.All(colors, color => Assert.True(color.B == 255 && color.R == color.G, color.ToString()));
            // The middle column of each 320x240 tile tells the four pictures apart.
            string Tile(int tile) => string.Join(",", Enumerable.Range(240 * (tile / 2), 240).Select(row => colors[row * 640 + 320 * (tile % 2) + 160]));
            Assert.Equal(4, Enumerable.Range(0, 4).Select(Tile).Distinct().Count());
            Assert.True(colors.Select(color => color.R).Distinct().Count() > 50);
        }
    }
}
