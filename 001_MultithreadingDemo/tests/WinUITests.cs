using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    public class WinUITests : FormTest
    {
        private readonly frmWinUI _form;

        public WinUITests()
        {
            _form = Open<frmWinUI>("miWinUI");
        }

        private bool Drawn()
        {
            Image picture = Get<PictureBox>(_form, "pbDrawing").Image;
            return picture != null && Pixels(picture).Any(pixel => (pixel & 0xFFFFFF) != 0);
        }

        [Fact]
        public void LorenzDrawsUntilStop()
        {
            Button lorenz = Get<Button>(_form, "bLorenz");
            lorenz.PerformClick();
            Assert.True(Pump(() => lorenz.Text == "Stop" && Drawn(), 30));

            lorenz.PerformClick();
            Assert.Equal("Lorenz", lorenz.Text);
        }

        [Fact]
        public void LabelsCircleUntilStop()
        {
            Button labels = Get<Button>(_form, "bLabels");
            Panel panel = Get<Panel>(_form, "pLabels");
            labels.PerformClick();
            Assert.True(Pump(() => labels.Text == "Stop" && panel.Controls.Count == 16, 60));
            Point[] before = panel.Controls.Cast<Control>().Select(label => label.Location).ToArray();
            Assert.True(Pump(() => !before.SequenceEqual(panel.Controls.Cast<Control>().Select(label => label.Location)), 10));

            labels.PerformClick();
            Assert.Equal("Labels", labels.Text);
        }

        [Fact]
        public void WorkerDrawsTheNewtonFractalWithProgress()
        {
            Button worker = Get<Button>(_form, "bWorker");
            ProgressBar progress = Get<ProgressBar>(_form, "pbWorker");
            int most = 0;
            worker.PerformClick();
            Assert.Equal("Stop", worker.Text);
            Assert.True(Pump(() => { most = System.Math.Max(most, progress.Value); return worker.Text == "Worker"; }, 180));

            Assert.True(most > 0);
            Assert.True(Drawn());
        }
    }
}
