/*
 * Drives the async demo form through its buttons and checks the pictures each one leaves behind.
 * Each test gets a fresh MTDemo and frmAsync from the constructors, then pumps the message loop so
 * the awaited work can finish on the UI thread.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    /// <summary>
    /// File needs the image server's stand-in, stubs/images.example/serve.sh, running.
    /// </summary>
    public class AsyncTests : FormTest
    {
        private readonly frmAsync _form;

        public AsyncTests()
        {
            // Opening it through the Demo menu makes it an MDI child of Main, which is what Open
            // relies on.
            _form = Open<frmAsync>("miAsyncAwait");
        }

        /// <summary>Clicks the button and pumps until its awaited picture is shown and the button is enabled again.</summary>
        private Image Await(string button, string picture)
        {
            Click(_form, button);
            PictureBox box = Get<PictureBox>(_form, picture);
            // Waiting for both the image and the re-enabled button means the whole handler has
            // run, not only the drawing; 60 seconds bounds the wait.
            Assert.True(Pump(() => box.Image != null && Get<Button>(_form, button).Enabled, 60));
            return box.Image;
        }

        [Fact]
        public void FeigenbaumDrawsTheBifurcationDiagram()
        {
            int[] pixels = Pixels(Await("bFeigenbaum", "pbFeigenbaum"));
            Assert.Contains(pixels, pixel => pixel == Color.Black.ToArgb());
            Assert.Contains(pixels, pixel => pixel == Color.White.ToArgb());
        }

        [Fact]
        public void MountainDrawsTheFractalMountain()
        {
            Assert.Contains(Pixels(Await("bMountain", "pbMountain")), pixel => pixel != Color.White.ToArgb());
        }

        [Fact]
        public void FileShowsTheDownloadedPictureAndDeletesItsCopy()
        {
            Assert.Equal(new Size(64, 48), Await("bFile", "pbFile").Size);
            // The relative path is checked against the test process's current directory.
            Assert.False(File.Exists("seashell.bmp"));
        }

        [Fact]
        public void BiomorphDrawsTilesUntilStop()
        {
            Button biomorph = Get<Button>(_form, "bBio");
            PictureBox box = Get<PictureBox>(_form, "pbBio");
            // The text must read Stop as soon as the click returns, while tiles only appear after
            // pumping; the second click must restore Biomorph within 30 seconds.
            biomorph.PerformClick();
            Assert.Equal("Stop", biomorph.Text);
            Assert.True(Pump(() => Pixels(box.Image).Any(pixel => pixel != Color.White.ToArgb()), 60));

            biomorph.PerformClick();
            Assert.True(Pump(() => biomorph.Text == "Biomorph", 30));
        }
    }
}
