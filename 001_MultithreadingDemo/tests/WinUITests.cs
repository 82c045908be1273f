/*
 * Exercises the WinUI demo's long-running jobs, the Lorenz frames, the circling labels and the
 * worker, through their buttons, pumping the message loop until the UI reaches each stage. The
 * buttons switch between their name and Stop, and the tests check that each Stop ends only its own
 * job, that replaced frames are disposed, and that cancelling the worker is reported.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
            // Alpha is masked off, so Drawn holds once any pixel is not black.
            return picture != null && Pixels(picture).Any(pixel => (pixel & 0xFFFFFF) != 0);
        }

        /// <summary>Pumps until pbDrawing shows a new frame; returns the one it replaced.</summary>
        private Image NextFrame()
        {
            Image frame = Get<PictureBox>(_form, "pbDrawing").Image;
            // References are compared, not pixels: any new Image object counts as the next frame,
            // within 10 seconds.
            Assert.True(Pump(() => Get<PictureBox>(_form, "pbDrawing").Image != frame, 10));
            return frame;
        }

        [Fact]
        public void LorenzDrawsUntilStop()
        {
            Button lorenz = Get<Button>(_form, "bLorenz");
            lorenz.PerformClick();
            Assert.True(Pump(() => lorenz.Text == "Stop" && Drawn(), 30));
            // Each new frame releases the one it replaces.
            Image frame = NextFrame();
            // Reading Width from a disposed GDI+ Image throws ArgumentException, so this shows the
            // replaced frame was disposed.
            Assert.Throws<ArgumentException>(() => frame.Width);

            lorenz.PerformClick();
            Assert.Equal("Lorenz", lorenz.Text);
        }

        [Fact]
        public void LabelsCircleUntilStop()
        {
            Button labels = Get<Button>(_form, "bLabels");
            Panel panel = Get<Panel>(_form, "pLabels");
            labels.PerformClick();
            // Stop is ignored until all 16 label tasks have joined the barrier.
            labels.PerformClick();
            Assert.Equal("Wait...", labels.Text);
            Assert.True(Pump(() => labels.Text == "Stop", 60));
            // Stop shows only once every label is in place: a task still adding one waits on the UI thread.
            Assert.Equal(16, panel.Controls.Count);
            Point[] before = panel.Controls.Cast<Control>().Select(label => label.Location).ToArray();
            // Pumps until at least one label has left the spot recorded above.
            Assert.True(Pump(() => !before.SequenceEqual(panel.Controls.Cast<Control>().Select(label => label.Location)), 10));

            labels.PerformClick();
            Assert.Equal("Labels", labels.Text);
        }

        [Fact]
        public void LorenzAndLabelsStopEachTheirOwnTasks()
        {
            Button lorenz = Get<Button>(_form, "bLorenz");
            Button labels = Get<Button>(_form, "bLabels");
            // Labels are running first, then Lorenz starts and Labels stops: Labels must reset at
            // once while Lorenz goes on to draw.
            labels.PerformClick();
            Assert.True(Pump(() => labels.Text == "Stop", 60));
            lorenz.PerformClick();
            labels.PerformClick();
            Assert.Equal("Labels", labels.Text);

            Assert.True(Pump(() => lorenz.Text == "Stop" && Drawn(), 30));
            lorenz.PerformClick();
            Assert.Equal("Lorenz", lorenz.Text);
        }

        [Fact]
        public void LorenzKeepsItsPictureWhileTheWorkerDraws()
        {
            Button lorenz = Get<Button>(_form, "bLorenz");
            Button worker = Get<Button>(_form, "bWorker");
            lorenz.PerformClick();
            Assert.True(Pump(() => lorenz.Text == "Stop" && Drawn(), 30));
            worker.PerformClick();
            // The long limit leaves time for the worker to draw its whole picture while Lorenz
            // keeps posting frames.
            Assert.True(Pump(() => worker.Text == "Worker", 180));

            // The frames Lorenz posts after the Worker hold its grey attractor alone.
            NextFrame();
            // Every pixel must have red, green and blue equal, so any coloured pixel from the
            // worker's picture fails here.
            Assert.All(Pixels(Get<PictureBox>(_form, "pbDrawing").Image), pixel =>
            {
                Color color = Color.FromArgb(pixel);
                Assert.True(color.R == color.G && color.G == color.B, color.ToString());
            });
            lorenz.PerformClick();
            Assert.Equal("Lorenz", lorenz.Text);
        }

        [Fact]
        public void WorkerDrawsTheNewtonFractalWithProgress()
        {
            Button worker = Get<Button>(_form, "bWorker");
            ProgressBar progress = Get<ProgressBar>(_form, "pbWorker");
            // Progress is sampled on every pump, so a value reported midway counts even if the bar
            // reads differently at the end.
            int most = 0;
            worker.PerformClick();
            Assert.Equal("Stop", worker.Text);
            Assert.True(Pump(() => { most = System.Math.Max(most, progress.Value); return worker.Text == "Worker"; }, 180));

            Assert.True(most > 0);
            Assert.True(Drawn());
        }

        [Fact]
        public void StopCancelsTheWorker()
        {
            Button worker = Get<Button>(_form, "bWorker");
            worker.PerformClick();
            // Waits for progress so the second click cancels a worker that is already running.
            Assert.True(Pump(() => Get<ProgressBar>(_form, "pbWorker").Value > 0, 60));
            // RunWorkerCompleted says so in a message box; the timer reads and closes it.
            string[] said = null;
            // A WinForms Timer ticks on the UI thread, so it fires both during Pump's DoEvents and
            // inside the modal box's own message loop.
            Timer close = new Timer { Interval = 100 };
            close.Tick += (sender, e) =>
            {
                // Takes the first modal form and collects its non-public instance string fields by
                // reflection; Contains below needs one of them to equal the message exactly.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                said = box?.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(box)).ToArray();
                box?.Close();
            };
            close.Start();
            worker.PerformClick();
            Assert.True(Pump(() => said != null, 60));
            close.Stop();

            Assert.Contains("Worker cancelled", said);
            Assert.Equal("Worker", worker.Text);
        }
    }
}
