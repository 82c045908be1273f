using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Numerics;
using System.Windows.Forms;

namespace MultithreadingDemo
{
    /// <summary>
    /// A Windows UI example. The background thread sets up a background process that is running while the user is in the Windows UI.
    /// Another possibility would be a process that is waiting for input.
    /// </summary>
    public partial class frmWinUI : Form
    {
        public frmWinUI()
        {
            InitializeComponent();
        }

        #region Next random number wrapper
        /// <summary>
        /// Get next random number with wait required to ensure uniqueness. The wait in a multithread application, where colliding calls are likely, highlights the difference
        /// between a Task result, that returns a value and a void Task.
        /// </summary>
        /// <param name="max">Maximum random number value</param>
        /// <returns>Random number</returns>
        private int NextRandom(int max)
        {
            // The 10 ms pause sits outside the lock, so concurrent callers sleep side by side and
            // only the Next call is serialized; Random is not safe for concurrent use.
            Thread.Sleep(10);
            lock (_rand)
            {
                return _rand.Next(max);
            }
        }
        #endregion

        private CancellationTokenSource _cancel = null;
        private static string _lockObj = "";

        #region Lorenz attractor in a separate thread
        private Task _lTask = null;
        private Bitmap _bitmap = null;
        // Lorenz's own, so that Labels running beside it keep theirs in _cancel and _barrier.
        private CancellationTokenSource _lorenzCancel = null;
        private Barrier _lorenzBarrier = null;

        /// <summary>
        /// Visualize the Lorenz attractor. This is a thread that has no awaits, so UI will only be active at the end of each outer loop.
        /// Performance can be accessed by making additional UI calls, but synchronization back to this thread is expensive, especially
        /// as the number of calls goes up. 
        /// One work-around is to populate the whole bitmap in the thread and then post it back to the UI thread on demand. 
        /// However, since the effect of this can be seen immediately, it is better to get feedback at set intervals.
        /// </summary>
        private void Lorenz()
        {
            // The UI thread is the barrier's first participant, so this makes two. The Stop
            // click's SignalAndWait therefore returns only after the catch below signals.
            _lorenzBarrier.AddParticipant();
            // EndInvoke blocks until the UI thread has changed the button text, so the button
            // reads "Stop" before the first step is drawn.
            bLorenz.EndInvoke(bLorenz.BeginInvoke(new Action(() =>
            {
                bLorenz.Text = "Stop";
            })));

            int count = 0;
            double x = 1, y = 1, z = 1;
            double dx, dy, dz;
            double dt = 0.001;
            bool done = true;

            try
            {
                while (true)
                {
                    // A new step is taken only after the UI thread has shown the previous frame
                    // and set done, so at most one update is queued. Meanwhile the loop only polls
                    // for cancellation.
                    if (done)
                    {
                        done = false;
                        // Lorenz equations with sigma 10, rho 17 and beta 1, integrated by Euler
                        // steps of dt = 0.001.
                        dx = 10 * (y - x);
                        dy = x * (17 - z) - y;
                        dz = x * y - z;

                        x += dt * dx; y += dt * dy; z += dt * dz;

                        // Maps x and z to pixels at scale 16, centred on column 320 and measured
                        // up from the bottom edge; x = 1, z = 1 gives (336, 464).
                        int ix = (int)(x * 16 + 320);
                        int iy = 480 - (int)(z * 16);
                        // Grey rises from 63 to 255 as count goes from 0 to 19200, then restarts.
                        // A larger cap would pass more than 255 to FromArgb, which rejects it.
                        int ic = 63 + count / 100;
                        Color col = Color.FromArgb(ic, ic, ic);
                        _bitmap.SetPixel(ix, iy, col);

                        pbDrawing.BeginInvoke(new Action(() =>
                        {
                            // The UI gets its own copy, so this thread can keep calling SetPixel
                            // on _bitmap.
                            Image old = pbDrawing.Image;
                            pbDrawing.Image = _bitmap.Clone() as Bitmap;
                            old?.Dispose();
                            done = true;
                        }));

                        count++;
                        if (count > 19200) count = 0;
                    }
                    
                    // Cancellation surfaces as an OperationCanceledException, and the catch turns
                    // it into the barrier signal.
                    _lorenzCancel.Token.ThrowIfCancellationRequested();
                }
            }
            catch
            {
                // Releases the UI thread waiting in bLorenz_Click.
                _lorenzBarrier.SignalAndWait();
            }
        }
        #endregion

        #region Labels moving on paths
        private List<Task> _lTasks = new List<Task>();
        private Barrier _barrier = null;

        /// <summary>
        /// Thread that moves a label on a circular path. This implementation (hopefully) demonstrates simplicity of Barrier.
        /// </summary>
        /// <param name="r">Radius from center point to move</param>
        /// <param name="xc">X coordinate of center point</param>
        /// <param name="yc">Y coordinate of center point</param>
        /// <param name="dir">Direction</param>
        /// <param name="text">Label text</param>
        private void LabelCircle(double r, double xc, double yc, int dir, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Font = new Font("Arial", 8.0f + NextRandom(8));
            label.ForeColor = Color.FromArgb(NextRandom(192), NextRandom(192), NextRandom(192));
            label.BackColor = Color.Transparent;
            double angle = 0;

            int ixlabel = 0;
            // Count is read and the label added under one lock, and EndInvoke waits for the add.
            // This keeps each task's index equal to the position its label lands at.
            lock (_lockObj)
            {
                ixlabel = pLabels.Controls.Count;
                pLabels.EndInvoke(pLabels.BeginInvoke(new Action(() =>
                {
                    pLabels.Controls.Add(label);
                })));
            }

            // Joins only once its label is in place, so a Stop, which blocks the UI thread, never
            // waits on a task that still needs it.
            _barrier.AddParticipant();
            // Indicate that part of the sequence of tasks is running and can be stopped.
            if (_barrier.ParticipantCount == 17) bLabels.BeginInvoke(new Action(() =>
            {
                bLabels.Text = "Stop";
            }));

            try
            {
                while (true)
                {
                    pLabels.Controls[ixlabel].BeginInvoke(new Action(() =>
                    {
                        pLabels.Controls[ixlabel].Left = (int)(xc + r * Math.Cos(angle));
                        pLabels.Controls[ixlabel].Top = (int)(yc + r * Math.Sin(angle));
                    }));
                    Thread.Sleep(100);

                    // At 0.1 rad every 100 ms a turn takes about 63 steps, roughly 6.3 s. dir is
                    // -1, 0 or 1, and 0 leaves the label still.
                    angle += 0.1 * dir;
                    // Wrapping keeps the angle within 0 to 2π.
                    if (angle > (2.0 * Math.PI)) angle = 0;
                    else if (angle < 0) angle = (2.0 * Math.PI);
                    _cancel.Token.ThrowIfCancellationRequested();
                }
            }
            catch
            {
                // Each label task signals once, and the UI's SignalAndWait in bLabels_Click
                // returns after all 16 have signalled.
                _barrier.SignalAndWait();
            }
        }

        /// <summary>
        /// Thread that moves a label on an elliptical path. This implementation (hopefully) demonstrates simplicity of Barrier.
        /// </summary>
        /// <param name="r1">Horizontal radius from center point to move</param>
        /// <param name="r2">Vertical radius from center point to move</param>
        /// <param name="xc">X coordinate of center point</param>
        /// <param name="yc">Y coordinate of center point</param>
        /// <param name="dir">Direction</param>
        /// <param name="text">Label text</param>
        private void LabelEllipse(double r1, double r2, double xc, double yc, int dir, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Font = new Font("Arial", 8.0f + NextRandom(8));
            label.ForeColor = Color.FromArgb(NextRandom(192), NextRandom(192), NextRandom(192));
            label.BackColor = Color.Transparent;
            double angle = 0;

            int ixlabel = 0;
            lock (_lockObj)
            {
                ixlabel = pLabels.Controls.Count;
                pLabels.EndInvoke(pLabels.BeginInvoke(new Action(() =>
                {
                    pLabels.Controls.Add(label);
                })));
            }

            _barrier.AddParticipant();
            // Indicate that the part of the sequence of tasks is running and can be stopped.
            if (_barrier.ParticipantCount == 17) bLabels.BeginInvoke(new Action(() =>
            {
                bLabels.Text = "Stop";
            }));

            // No try / catch this time since we are exiting anyway.
            while (!_cancel.Token.IsCancellationRequested)
            {
                pLabels.Controls[ixlabel].BeginInvoke(new Action(() =>
                {
                    pLabels.Controls[ixlabel].Left = (int)(xc + r1 * Math.Cos(angle));
                    pLabels.Controls[ixlabel].Top = (int)(yc + r2 * Math.Sin(angle));
                }));
                Thread.Sleep(100);

                angle += 0.1 * dir;
                if (angle > (2.0 * Math.PI)) angle = 0;
                else if (angle < 0) angle = (2.0 * Math.PI);
            }
            // Reached only after cancellation, and signals the same barrier as the circle tasks.
            _barrier.SignalAndWait();
        }
        #endregion

        #region Worker thread with progress reporting
        private int[] _iBitmap = null;
        // The Worker's own, so that Lorenz running beside it keeps _bitmap.
        private Bitmap _workerBitmap = null;
        private const double _yMax = 1.5;
        private const int _height = 480, _width = 640;

        /// <summary>
        /// Renders Newton's method for r^5 = 1 over x in [-2, 2] and y in [-1.5, 1.5]. Each pixel
        /// is coloured by the iteration at which the step became tiny; pixels that don't converge
        /// within 400 iterations stay black.
        /// </summary>
        private void bwNewton_DoWork(object sender, DoWorkEventArgs e)
        {
            double n = 5;
            double xmin = -2, xmax = 2, ymin = -_yMax, ymax = _yMax;
            // Pixel spacing is 4 / 639 horizontally and 3 / 479 vertically, so both edges of each
            // range are sampled.
            double xi = (xmax - xmin) / (_width - 1);
            double yi = (ymax - ymin) / (_height - 1);

            int nCount = 1;
            // One parallel iteration per column p, from 0 to 639.
            Parallel.For(0, _width, p =>
            {
                for (int h = 0; h < _height; h++)
                {
                    // Newton's method
                    Complex c = new Complex(xmin + p * xi, ymin + h * yi);
                    Complex r = c;
                    Complex u;
                    for (int i = 1; i <= 400; i++)
                    {
                        // return leaves only this column. Every other column sees
                        // CancellationPending on its next iteration and leaves the same way.
                        if (bwNewton.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // Newton step for f(r) = r^n - 1: u = -f(r) / f'(r).
                        u = -(Complex.Pow(r, n) - 1) / (n * Complex.Pow(r, n - 1));
                        r = r + u;

                        // Converged when |u|^2 < 1e-11, i.e. when the step is shorter than about
                        // 3.2e-6.
                        if (Math.Pow(u.Magnitude, 2) < 1e-11)
                        {
                            // Rows are flipped so that h = 0 (ymin) lands on the bottom row, 479.
                            // The colour cycles through the 16 entries by iteration count.
                            _iBitmap[p + _width * (_height - 1 - h)] = _colors[i % _colors.Length].ToArgb();
                            break;
                        }
                    }

                    // Increment counter and periodically report progress.
                    // Columns run at once, so the count is kept by Interlocked.
                    if (Interlocked.Increment(ref nCount) % 3072 == 0)
                    {
                        // 640 × 480 = 307200 pixels, and 307200 / 3072 gives about 100 reports,
                        // matching the progress bar's default Maximum of 100 at Step 1.
                        bwNewton.ReportProgress(0);
                    }
                }

                // After every column the whole array is copied into the bitmap and a clone is
                // posted, so the image fills in column by column. The lock keeps two columns from
                // locking the bitmap at the same time.
                lock (_lockObj)
                {
                    // Restore the array back to the bitmap and display it.
                    var data = _workerBitmap.LockBits(new Rectangle(0, 0, _width, _height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
                    Marshal.Copy(_iBitmap, 0, data.Scan0, _iBitmap.Length);
                    _workerBitmap.UnlockBits(data);

                    Bitmap bmp = _workerBitmap.Clone() as Bitmap;

                    pbDrawing.BeginInvoke(new Action(() =>
                    {
                        pbDrawing.Image = bmp;
                    }));
                }
            });
        }

        /// <summary>
        /// Raised on the UI thread, so the progress bar can be touched directly.
        /// </summary>
        private void bwNewton_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pbWorker.PerformStep();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, including when it threw or was cancelled.
        /// </summary>
        private void bwNewton_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restore buttons and progress bar for completion or exception.
            bWorker.Text = "Worker";
            pbWorker.Value = 0;
            if (e.Error != null) MessageBox.Show(e.Error.Message);
            else if (e.Cancelled) MessageBox.Show("Worker cancelled");
        }

        /// <summary>
        /// Indexed by iteration count modulo 16, running from white through cyan to dark blue.
        /// </summary>
        private Color[] _colors = new Color[16] { 
            Color.FromArgb(255, 255, 255), 
            Color.FromArgb(224, 255, 255),  
            Color.FromArgb(192, 255, 255), 
            Color.FromArgb(128, 255, 255), 
            Color.FromArgb(96, 255, 255),
            Color.FromArgb(64, 255, 255),
            Color.FromArgb(32, 255, 255),
            Color.FromArgb(0, 255, 255),
            Color.FromArgb(0, 224, 255), 
            Color.FromArgb(0, 192, 255), 
            Color.FromArgb(0, 128, 255),
            Color.FromArgb(0, 96, 255),
            Color.FromArgb(0, 64, 255),
            Color.FromArgb(0, 32, 255),
            Color.FromArgb(0, 0, 255),
            Color.FromArgb(0, 0, 224) };
        #endregion

        Random _rand = new Random();

        private void bLorenz_Click(object sender, EventArgs e)
        {
            // The button text doubles as the state: "Lorenz" starts the drawing, and any other
            // text stops it.
            if (bLorenz.Text == "Lorenz")
            {
                // The UI thread starts as the only participant, and Lorenz adds itself.
                _lorenzBarrier = new Barrier(1);
                _bitmap = new Bitmap(640, 480);
                Graphics g = Graphics.FromImage(_bitmap);
                g.FillRectangle(Brushes.Black, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height));
                g.Dispose();
                pbDrawing.Image = _bitmap.Clone() as Bitmap;
                pbDrawing.BringToFront();

                _lorenzCancel = new CancellationTokenSource();
                // If the token is already cancelled before the task starts, Lorenz never runs.
                _lTask = Task.Run(() => { Lorenz(); }, _lorenzCancel.Token);
            }
            else
            {
                try
                {
                    _lorenzCancel.Cancel();
                    // Blocks the UI thread until Lorenz signals from its catch.
                    _lorenzBarrier.SignalAndWait();
                    bLorenz.Text = "Lorenz";
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    _lorenzCancel.Dispose();
                    _lTask.Dispose();
                    _lorenzBarrier.Dispose();
                }
            }
        }

        private void bLabels_Click(object sender, EventArgs e)
        {
            if (bLabels.Text == "Labels")
            {
                // Clearing first makes the indexes the label tasks read from Controls.Count start
                // at 0. The last run's labels and their fonts are released.
                for (int i = pLabels.Controls.Count - 1; i >= 0; i--)
                {
                    Control label = pLabels.Controls[i];
                    label.Dispose();
                    label.Font.Dispose();
                }
                pLabels.Controls.Clear();
                pLabels.BringToFront();
                _cancel = new CancellationTokenSource();

                _barrier = new Barrier(1);
                _lTasks.Clear();

                // Eight rounds of two tasks give the 16 label tasks counted in the 17-participant
                // test.
                for (int ix = 1; ix <= 8; ix++)
                {
                    // A little more than I wanted, but a different task is created for each label loop.
                    int k = ix;

                    // k is copied each round so that each lambda's label text carries its own
                    // round number.
                    _lTasks.Add(Task.Run(() =>
                    {
                        // Radius is 100 to 149 and the centre is offset -49 to 50 from (320, 240).
                        // The direction is the sign of 50 - NextRandom(100).
                        LabelCircle(100 + NextRandom(50), 320 + (50 - NextRandom(100)),
                            240 + (50 - NextRandom(100)), Math.Sign(50 - NextRandom(100)), "Circle label " + k);
                    }, _cancel.Token));
                    _lTasks.Add(Task.Run(() =>
                    {
                        LabelEllipse(100 + NextRandom(100), 100 + NextRandom(100), 320 + (50 - NextRandom(100)),
                            240 + (50 - NextRandom(100)), Math.Sign(50 - NextRandom(100)), "Ellipse label " + k);
                    }, _cancel.Token));
                }
                // Stays "Wait..." until the last task to join sets "Stop".
                bLabels.Text = "Wait...";
            }
            else
            {
                // Stop acts only once all 16 tasks have joined; earlier clicks are ignored.
                if (_barrier.ParticipantCount == 17)
                {
                    try
                    {
                        _cancel.Cancel();
                        bLabels.Text = "Labels";

                        // Blocks the UI thread until every label task has signalled.
                        _barrier.SignalAndWait();
                        Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        _cancel.Dispose();
                        _barrier.Dispose();
                        foreach (Task task in _lTasks) 
                            task.Dispose();
                    }
                }
            }
        }

        private void bWorker_Click(object sender, EventArgs e)
        {
            if (bWorker.Text == "Worker")
            {
                _workerBitmap = new Bitmap(640, 480);
                Graphics g = Graphics.FromImage(_workerBitmap);
                g.FillRectangle(Brushes.Black, new Rectangle(0, 0, _workerBitmap.Width, _workerBitmap.Height));
                g.Dispose();
                pbDrawing.Image = _workerBitmap.Clone() as Bitmap;
                pbDrawing.BringToFront();

                // Get the graph data for access by the background thread.
                _iBitmap = new int[_height * _width];
                // Format32bppRgb uses 4 bytes per pixel, so each 640-wide row is exactly 640 ints.
                // Copying the black image out first leaves unconverged pixels black.
                var data = _workerBitmap.LockBits(new Rectangle(0, 0, _width, _height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
                Marshal.Copy(data.Scan0, _iBitmap, 0, _iBitmap.Length);
                _workerBitmap.UnlockBits(data);

                // Start the worker and enable the Stop button.
                bwNewton.RunWorkerAsync();
                // Stays "Stop" until RunWorkerCompleted resets it.
                bWorker.Text = "Stop";
            }
            else
            {
                // Only requests cancellation; DoWork notices it through CancellationPending.
                bwNewton.CancelAsync();
            }
        }
    }
}
