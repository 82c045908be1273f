/*
 * Compares each synchronised drawing of the sync demo with its single-threaded counterpart pixel
 * for pixel, and checks that the endless task can be launched and cancelled. Draw clicks a button,
 * requires its timing label and reads pbDrawing back.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    public class SyncTests : FormTest
    {
        private readonly frmSync _form;

        public SyncTests()
        {
            _form = Open<frmSync>("miSync");
        }

        /// <summary>Clicks the button and returns the pixels it left in pbDrawing.</summary>
        private int[] Draw(string button, string label)
        {
            Click(_form, button);
            // The timing label must be set when the click returns, so the picture is read only
            // after the work has finished.
            Assert.Matches(@"^[\d.]+ Milliseconds$", Get<Label>(_form, label).Text);
            return Pixels(Get<PictureBox>(_form, "pbDrawing").Image);
        }

        [Fact]
        public void LorenzAttractorOnTwoSynchronizedTasksEqualsTheSingleThread()
        {
            int[] single = Draw("bSingle", "lSingle");
            // Masking off alpha, at least one non-black pixel is required so two empty pictures
            // cannot pass the equality below.
            Assert.Contains(single, pixel => (pixel & 0xFFFFFF) != 0);
            Assert.Equal(single, Draw("bTask", "lTask"));
        }

        [Fact]
        public void MutualInformationCurveIsTheSameSingleSynchronizedAndChained()
        {
            int[] single = Draw("bMISingle", "lMISingle");
            // This curve must leave at least one black pixel, the converse of the Lorenz check.
            Assert.Contains(single, pixel => (pixel & 0xFFFFFF) == 0);
            Assert.Equal(single, Draw("bMISync", "lMISync"));
            Assert.Equal(single, Draw("bChain", "lChain"));
        }

        [Fact]
        public void CancelStopsTheEndlessTaskAndShowsItsAttractor()
        {
            Button launch = Get<Button>(_form, "bCancel");
            launch.PerformClick();
            Assert.Equal("Cancel", launch.Text);
            // Half a second lets the task draw before the second click cancels it; the text must
            // read Launch again as soon as that click returns.
            Thread.Sleep(500);
            launch.PerformClick();

            Assert.Equal("Launch", launch.Text);
            Assert.Contains(Pixels(Get<PictureBox>(_form, "pbDrawing").Image), pixel => (pixel & 0xFFFFFF) != 0);
        }
    }
}
