/*
 * Draws two attractor trails and a mutual-information curve of a logistic-map series into a
 * 640×480 picture box. Each is computed once on the UI thread and again split across tasks, and
 * the elapsed milliseconds appear beside each button. The click handlers reset shared fields
 * (_bitmap, x/y/z, ix, offbase, _points), create the synchronization objects, start the worker
 * methods and wait for them before copying results into an image. Derivative and integration tasks
 * hand off through a countdown and an auto-reset event. Eight MI workers and a control task step
 * offbase in rounds of eight, and chained continuations advance offbase once all eight bits are
 * set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MultithreadingDemo
{
	public class frmSync : System.Windows.Forms.Form
	{
		#region "Members"
		// Attractor state calculation variables
		private int[] _bitmap = new Int32[ 640 * 480 ];
		private double x, y, z;
		/// <summary>
		/// Integration step; the state x,y,z and derivatives dx,dy,dz are shared between TaskDxyz
		/// and TaskCalc.
		/// </summary>
		private double dx, dy, dz, dt = 0.0001;
		private int color;
		private int xx, yy;
		/// <summary>
		/// Step counter; both attractor versions run 1,920,000 steps and derive the colour from it.
		/// </summary>
		private int ix;
		// Mutual information calculation variables
		private double[] _timeSeries = null;
		/// <summary>
		/// _points holds one plot point per lag 1..64 at index lag-1; _histogram counts series
		/// values in 100 bins.
		/// </summary>
		private PointF[] _points = null;
		private int[] _histogram = null;
		// Task Synchronization variables
		private AutoResetEvent _arXYZ = null;
		/// <summary>
		/// _mrMI releases MI workers once ControlTask has advanced offbase; _cdEvent counts the
		/// signals finished in the current round or step.
		/// </summary>
		private ManualResetEvent _mrMI = null;
		private CountdownEvent _cdEvent = null;
		/// <summary>
		/// First lag of the current round; the worker with offset off handles lag offbase+off.
		/// </summary>
		private int offbase = 0;
		/// <summary>
		/// Ten participants: eight MI workers, ControlTask and the UI thread.
		/// </summary>
		private Barrier _barrier = null;
		// Attractor Cancellation variables
		private CancellationTokenSource _cancel = null;
		private System.Threading.Tasks.Task _cTask = null;
		// Chained Mutual Information Calculation variables
		private int[] _bits = null;
		#endregion "Members"

		#region "Constructors"
		public frmSync()
		{
			InitializeComponent();
			lSingle.Text = "";
			lTask.Text = "";
			lMISingle.Text = "";
			lMISync.Text = "";
			lChain.Text = "";
		}
		#endregion "Constructors"

		#region "Local Methods"
		/// <summary>
		/// Fills 10,000 values of the map x -&gt; 3.9x(1-x) starting at 0.5 and counts each in bin
		/// (int)(x*100). Values stay below 1, so bins 0..99 suffice; e.g. 0.5 gives bin 50, then
		/// 0.975 gives bin 97.
		/// </summary>
		private void GenerateSeries()
		{
			double xx = 0.5;

			_histogram = new Int32[100];
			_timeSeries = new double[10000];

			for(Int32 i = 0; i < 10000; i++) {
				_histogram[(Int32)(xx*100)]++;
				_timeSeries[i] = xx;
				xx = 3.9*xx*(1-xx);
			}
		}
		/// <summary>
		/// Computes derivatives from the current x,y,z and signals the countdown to hand them to
		/// TaskCalc. It then blocks until TaskCalc has applied them and set _arXYZ; its loop check
		/// reads ix, which TaskCalc increments.
		/// </summary>
		private void TaskDxyz()
		{
			while(ix < 1920000) {
				dx = 10.0*(y-x);
				dy = x*(17.0-z)-y;
				dz = x*y-z;

				_cdEvent.Signal();
				_arXYZ.WaitOne();
			}
		}
		private void TaskCalc()
		{
			while(ix < 1920000) {
				// The WaitHandle is set only at the end of Signal, so the Reset below can't be
				// overtaken by a late set of the same Signal.
				_cdEvent.WaitHandle.WaitOne();

				x += dt*dx;
				y += dt*dy;
				z += dt*dz;

				// Re-arms the countdown before TaskDxyz is released, so its next Signal finds a
				// count of one.
				_cdEvent.Reset();
				// Lets TaskDxyz compute the next derivatives while this task plots the point.
				_arXYZ.Set();

				// x is scaled by 16 about the centre column 320, and z by 16 up from the bottom
				// row; e.g. x=1, z=1 gives pixel (336, 464).
				xx = (Int32)((x)*16.0+320.0);
				yy = 480-(Int32)(z*16.0);
				// Colour rises from 63 to 63+1919999/10000 = 254, so the trail brightens over
				// time.
				color = 63+ix/10000;
				_bitmap[(xx+(640*yy))] = Color.FromArgb(color, color, 0).ToArgb();

				ix++;
			}
			// Final release so TaskDxyz, blocked in its last WaitOne, can recheck ix and exit.
			_arXYZ.Set();
		}
		/// <summary>
		/// Each round this worker takes lag offbase+off and builds a joint histogram of (bin of
		/// value n, bin of value n+lag) over the 10000-lag pairs. It sums pxy·log2(pxy/(px·py)),
		/// with marginals from _histogram, and stores the total at _points[lag-1]. Offsets 0..7
		/// across rounds at offbase 1, 9, …, 57 cover lags 1..64.
		/// </summary>
		private void MutualInformation(Int32 off)
		{
			Dictionary<Point, Int32> histProbs = new Dictionary<Point, Int32>();
			Point ptd;
			float mis;
			Int32 n;
			double nn;

			// Stops once this worker's next lag would pass 64; for off 7 the last round is offbase
			// 57, giving lag 64.
			while(offbase <= (64-off)) {
				n = 0;
				histProbs.Clear();
				while(n < (10000-(offbase+off))) {
					ptd = new Point((Int32)(_timeSeries[n]*100), (Int32)(_timeSeries[n+offbase+off]*100));
					if(histProbs.ContainsKey(ptd)) {
						histProbs[ptd]++;
					} else {
						histProbs[ptd] = 1;
					}
					n++;
				}
				mis = 0f;
				nn = n;
				foreach(KeyValuePair<Point, Int32> entry in histProbs) {
					double pxy = entry.Value/nn;
					double px = _histogram[entry.Key.X]/nn;
					double py = _histogram[entry.Key.Y]/nn;
					// Each term is rounded to 10 places before it is added.
					float mi = (Single)Math.Round(pxy * Math.Log(pxy/(px*py), 2), 10);
					mis += mi;
				}
				// Plot x is (lag-1)*10, so lag 64 lands at 630; y rises 70 pixels per bit from the
				// bottom edge.
				_points[offbase+off-1] = new PointF((offbase+off-1)*10, 480-(70*mis));

				Int32 last = offbase;
				_cdEvent.Signal();
				// Blocks until ControlTask has moved offbase forward, so no worker reads offbase
				// while it changes. _mrMI stays set until ControlTask has seen this round's eight
				// signals, so a worker back early goes round until offbase moves.
				while(last == offbase) {
					_mrMI.WaitOne();
				}
			}
			// Joins ControlTask and the UI thread, which proceeds only after every worker has left
			// its loop.
			_barrier.SignalAndWait();
		}
		/// <summary>
		/// Exits once the round at offbase 57 has moved offbase to 65, then joins the barrier.
		/// </summary>
		private void ControlTask()
		{
			while(offbase <= 64) {
				// Each round waits for all eight workers, then advances offbase by 8. All eight
				// have passed the last round's WaitOne, so _mrMI can be reset. Resetting the
				// countdown before offbase moves gives the next round a full count of eight.
				_cdEvent.WaitHandle.WaitOne();
				_mrMI.Reset();
				_cdEvent.Reset();
				offbase += 8;
				_mrMI.Set();
			}
			_barrier.SignalAndWait();
		}
		/// <summary>
		/// Integrates a different three-variable system from (1,1,1) with step 0.00001 and polls
		/// the token on every step. It returns only when cancellation is requested.
		/// </summary>
		private void CancelTask()
		{
			_bitmap = new Int32[ 640 * 480 ];

			x = 1.0;
			y = 1.0;
			z = 1.0;
			Int32 i = 0;
			while(true) {
				if(_cancel.Token.IsCancellationRequested) {
					return;
				} else {
					dx = -y-z;
					dy = x+0.1*y;
					dz = 0.1+z*(x-14.0);

					x += 0.00001*dx;
					y += 0.00001*dy;
					z += 0.00001*dz;
					// Oblique projection: y moves the point right and up by 5.6 pixels per unit;
					// indices outside the buffer are skipped below.
					xx = (Int32)((x)*8.0+320.0+(y*5.6));
					yy = 360-(Int32)((z)*8.0+(y*5.6));
					color = 63+i/10000;
					if((xx+(640*yy) >= 0) && (xx+(640*yy) < _bitmap.Length)) {
						_bitmap[(xx+(640*yy))] = Color.FromArgb(color, color, 0).ToArgb();
					}

					i++;
					// The wrap keeps color at most 63+1920000/10000 = 255.
					if(i > 1920000) {
						i = 0;
					}
				}
			}
		}
		/// <summary>
		/// Computes the same MI sum as MutualInformation for the single lag offbase+off, without
		/// waiting. It returns off so the continuation knows which bit to set.
		/// </summary>
		private Int32 ChainMutualInformation(Int32 off)
		{
			Dictionary<Point, Int32> histProbs = new Dictionary<Point, Int32>();
			Point ptd;
			float mis;
			Int32 n;
			double nn;

				n = 0;
				histProbs.Clear();
				while(n < (10000-(offbase+off))) {
					ptd = new Point((Int32)(_timeSeries[n]*100), (Int32)(_timeSeries[n+offbase+off]*100));
					if(histProbs.ContainsKey(ptd)) {
						histProbs[ptd]++;
					} else {
						histProbs[ptd] = 1;
					}
					n++;
				}
				mis = 0f;
				nn = n;
				foreach(KeyValuePair<Point, Int32> entry in histProbs) {
					double pxy = entry.Value/nn;
					double px = _histogram[entry.Key.X]/nn;
					double py = _histogram[entry.Key.Y]/nn;
					float mi = (Single)Math.Round(pxy * Math.Log(pxy/(px*py), 2), 10);
					mis += mi;
				}
				_points[offbase+off-1] = new PointF((offbase+off-1)*10, 480-(70*mis));
			return off;
		}
		/// <summary>
		/// Marks offset off as done; a call that finds all eight bits set advances offbase to the
		/// next round.
		/// </summary>
		private void ChainControlTask(Int32 off)
		{
			_bits[off] = 1;
			for(Int32 i = 0; i < 8; i++) {
				if(_bits[i] == 0) {
					return;
				}
			}
			offbase += 8;
		}
		#endregion "Local Methods"

		#region "Event Handlers"
		/// <summary>
		/// Runs the attractor loop on the UI thread as the timing baseline, then copies _bitmap
		/// into a 32bpp bitmap.
		/// </summary>
		private void bSingle_Click(object sender, EventArgs e)
		{
			_bitmap = new Int32[ 640 * 480 ];

			x = 1.0;
			y = 1.0;
			z = 1.0;
			BitmapData bData = null;
			Bitmap bitmap = null;
			pbDrawing.Image = null;
			lSingle.Text = "";
			try {
				DateTime sTim = DateTime.Now;

				ix = 0;
				while(ix < 1920000) {
					dx = 10.0*(y-x);
					dy = x*(17.0-z)-y;
					dz = x*y-z;

					x += dt*dx;
					y += dt*dy;
					z += dt*dz;

					xx = (Int32)((x)*16.0+320.0);
					yy = 480-(Int32)(z*16.0);

					color = 63 + ix/10000;
					_bitmap[(xx+(640*yy))] = Color.FromArgb(color, color, 0).ToArgb();
					ix++;
				}
				lSingle.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";

				bitmap = new Bitmap(640, 480);
				bData = bitmap.LockBits(new Rectangle(0, 0, 640, 480), ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
				// Marshal.Copy writes the ints straight into the locked pixel memory; UnlockBits
				// must follow before the bitmap is shown.
				Marshal.Copy(_bitmap, 0, bData.Scan0, 640*480);
				bitmap.UnlockBits(bData);
				bData = null;
				pbDrawing.Image = bitmap;
			} catch(Exception exc) {
				// bData is non-null only if LockBits succeeded and a later step threw.
				if(bData != null) {
					bitmap.UnlockBits(bData);
					bData = null;
				}
				MessageBox.Show(exc.Message);
			}
		}
		/// <summary>
		/// Runs the same loop split over TaskDxyz and TaskCalc. The countdown starts at one, so a
		/// single Signal from TaskDxyz hands over one step.
		/// </summary>
		private void bTask_Click(object sender, EventArgs e)
		{
			_bitmap = new Int32[ 640 * 480 ];

			x = 1.0;
			y = 1.0;
			z = 1.0;
			BitmapData bData = null;
			Bitmap bitmap = null;
			pbDrawing.Image = null;
			lTask.Text = "";

			_arXYZ = new AutoResetEvent(false);
			_cdEvent = new CountdownEvent(1);
			List<System.Threading.Tasks.Task> taskList = new List<System.Threading.Tasks.Task>();
			try {
				DateTime sTim = DateTime.Now;
				ix = 0;
				taskList.Add(System.Threading.Tasks.Task.Run(() => TaskDxyz()));
				taskList.Add(System.Threading.Tasks.Task.Run(() => TaskCalc()));

				// Blocks the UI thread until both tasks finish.
				Task.WaitAll(taskList.ToArray());

				lTask.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";

				bitmap = new Bitmap(640, 480);
				bData = bitmap.LockBits(new Rectangle(0, 0, 640, 480), ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
				Marshal.Copy(_bitmap, 0, bData.Scan0, 640*480);
				bitmap.UnlockBits(bData);
				bData = null;
				pbDrawing.Image = bitmap;
			} catch(Exception exc) {
				if(bData != null) {
					bitmap.UnlockBits(bData);
					bData = null;
				}
				MessageBox.Show(exc.Message);
			} finally {
				_arXYZ.Close();
				_cdEvent.Dispose();
				foreach(System.Threading.Tasks.Task t in taskList) {
					t.Dispose();
				}
			}
		}
		/// <summary>
		/// Computes lags 1..64 in one loop on the UI thread as the baseline for the MI Sync and MI
		/// Chain versions.
		/// </summary>
		private void bMISingle_Click(object sender, EventArgs e)
		{
			GenerateSeries();

			lMISingle.Text = "";
			pbDrawing.Image?.Dispose();
			pbDrawing.Image = null;
			_points = new PointF[64];
			try {
				DateTime sTim = DateTime.Now;
				Dictionary<Point, Int32> histProbs = new Dictionary<Point, Int32>();
				Point ptd;
				float mis;
				Int32 n;
				double nn;

				for(Int32 m = 1; m <= 64; m++) {
					n = 0;
					histProbs.Clear();
					// Lag m leaves 10000-m pairs, and that count becomes the divisor nn.
					while(n < (10000-m)) {
						ptd = new Point((Int32)(_timeSeries[n]*100), (Int32)(_timeSeries[n+m]*100));
						if(histProbs.ContainsKey(ptd)) {
							histProbs[ptd]++;
						} else {
							histProbs[ptd] = 1;
						}
						n++;
					}
					mis = 0f;
					nn = n;
					foreach(KeyValuePair<Point, Int32> entry in histProbs) {
						double pxy = entry.Value/nn;
						double px = _histogram[entry.Key.X]/nn;
						double py = _histogram[entry.Key.Y]/nn;
						float mi = (Single)Math.Round(pxy * Math.Log(pxy/(px*py), 2), 10);
						mis += mi;
					}
					_points[m-1] = new PointF((m-1)*10, 480-(70*mis));
				}

				lMISingle.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";
				Bitmap overlayBitmap = new Bitmap(640, 480);
				Graphics overlayGraphics = Graphics.FromImage(overlayBitmap);
				overlayGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));
				// DrawLines joins the 64 points into one curve on the white background.
				overlayGraphics.DrawLines(Pens.Black, _points);
				overlayGraphics.Dispose();
				pbDrawing.Image = overlayBitmap;
			} catch(Exception exc) {
				MessageBox.Show(exc.Message);
			}
		}
		/// <summary>
		/// Starts eight MutualInformation workers and ControlTask, then joins the barrier as its
		/// tenth participant.
		/// </summary>
		private void bMISync_Click(object sender, EventArgs e)
		{
			GenerateSeries();

			lMISync.Text = "";
			pbDrawing.Image?.Dispose();
			pbDrawing.Image = null;
			_points = new PointF[64];
			List<System.Threading.Tasks.Task> taskList = new List<System.Threading.Tasks.Task>();

			_mrMI = new ManualResetEvent(false);
			// Count of eight: one Signal per worker per round.
			_cdEvent = new CountdownEvent(8);
			_barrier = new Barrier(10);
			// The first round covers lags 1..8.
			offbase = 1;
			try {
				DateTime sTim = DateTime.Now;
				for(Int32 i = 0; i < 8; i++) {
					// Copies i into a local so each lambda captures its own offset rather than the
					// shared loop variable.
					Int32 off = i;
					taskList.Add(System.Threading.Tasks.Task.Run(() => MutualInformation(off)));
				}
				taskList.Add(System.Threading.Tasks.Task.Run(() => ControlTask()));

				_barrier.SignalAndWait();
				// The tasks leave the barrier too, and only an ended task may be disposed.
				Task.WaitAll(taskList.ToArray());

				lMISync.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";
				Bitmap overlayBitmap = new Bitmap(640, 480);
				Graphics overlayGraphics = Graphics.FromImage(overlayBitmap);
				overlayGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));
				overlayGraphics.DrawLines(Pens.Black, _points);
				overlayGraphics.Dispose();
				pbDrawing.Image = overlayBitmap;
			} catch(Exception exc) {
				MessageBox.Show(exc.Message);
			} finally {
				_cdEvent.Dispose();
				_mrMI.Close();
				_barrier.Dispose();
				foreach(System.Threading.Tasks.Task t in taskList) {
					t.Dispose();
				}
			}
		}
		/// <summary>
		/// Toggles on the button text. Launch starts CancelTask with a new token source; otherwise
		/// it cancels, waits for the task, shows the buffer and disposes the source and task.
		/// </summary>
		private void bCancel_Click(object sender, EventArgs e)
		{
			if(bCancel.Text == "Launch") {
				_cancel = new CancellationTokenSource();
				// Passing the token to Task.Run also lets the task be cancelled before it begins
				// running.
				_cTask = System.Threading.Tasks.Task.Run(() => CancelTask(), _cancel.Token);
				bCancel.Text = "Cancel";
			} else {
				BitmapData bData = null;
				Bitmap bitmap = null;
				pbDrawing.Image = null;
				try {
					_cancel.Cancel();
					bCancel.Text = "Launch";
					Task.WaitAll(_cTask);

					bitmap = new Bitmap(640, 480);
					bData = bitmap.LockBits(new Rectangle(0, 0, 640, 480), ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
					Marshal.Copy(_bitmap, 0, bData.Scan0, 640*480);
					bitmap.UnlockBits(bData);
					bData = null;
					pbDrawing.Image = bitmap;
				} catch(Exception exc) {
					if(bData != null) {
						bitmap.UnlockBits(bData);
						bData = null;
					}
					MessageBox.Show(exc.Message);
				} finally {
					_cancel.Dispose();
					_cancel = null;
					_cTask.Dispose();
					_cTask = null;
				}
			}
		}
		/// <summary>
		/// Runs rounds of eight ChainMutualInformation tasks, each followed by a ChainControlTask
		/// continuation. The outer loop ends once a continuation has moved offbase past 64.
		/// </summary>
		private void bChain_Click(object sender, EventArgs e)
		{
			GenerateSeries();

			lChain.Text = "";
			pbDrawing.Image?.Dispose();
			pbDrawing.Image = null;
			_points = new PointF[64];
			offbase = 1;
			List<Task<Int32>> taskList = new List<Task<Int32>>();
			List<Task> chainTaskList = new List<Task>();
			try {
				DateTime sTim = DateTime.Now;
				while(offbase < 65) {
					taskList.Clear();
					chainTaskList.Clear();
					// Fresh bits each round, so only this round's marks count toward advancing
					// offbase.
					_bits = new Int32[8];
					try {
						for(Int32 i = 0; i < 8; i++) {
							Int32 off = i;

							taskList.Add(System.Threading.Tasks.Task.Run<Int32>(() => ChainMutualInformation(off)));
							// t.Result is the off returned by the task, which the continuation
							// uses as its bit index.
							chainTaskList.Add(taskList[i].ContinueWith((t) => ChainControlTask(t.Result)));
							// Waits for every continuation added so far before the next task is
							// started.
							Task.WaitAll(chainTaskList.ToArray());
						}
					} finally {
						// Disposes this round's tasks and continuations, all of which have
						// finished by now.
						for(Int32 i = 0; i < taskList.Count; i++) {
							taskList[i].Dispose();
							chainTaskList[i].Dispose();
						}
					}
				}
				lChain.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";
				Bitmap overlayBitmap = new Bitmap(640, 480);
				Graphics overlayGraphics = Graphics.FromImage(overlayBitmap);
				overlayGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));
				overlayGraphics.DrawLines(Pens.Black, _points);
				overlayGraphics.Dispose();
				pbDrawing.Image = overlayBitmap;
			} catch(Exception exc) {
				MessageBox.Show(exc.Message);
			}
		}
		#endregion "Event Handlers"

		#region "Protected Methods"
		/// <summary>
		/// Releases the designer's component container when disposing is true, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion "Protected Methods"

		#region "Windows Form Designer generated code"
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lSingle;
		private System.Windows.Forms.Button bSingle;
		private System.Windows.Forms.PictureBox pbDrawing;
		private System.Windows.Forms.Label lTask;
		private System.Windows.Forms.Button bTask;
		private System.Windows.Forms.Button bMISingle;
		private System.Windows.Forms.Label lMISingle;
		private System.Windows.Forms.Button bMISync;
		private System.Windows.Forms.Label lMISync;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bChain;
		private System.Windows.Forms.Label lChain;

		/// <summary>
		/// Creates and positions the controls and hooks each button's Click to its handler.
		/// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSync));
			this.lSingle = new System.Windows.Forms.Label();
			this.bSingle = new System.Windows.Forms.Button();
			this.pbDrawing = new System.Windows.Forms.PictureBox();
			this.lTask = new System.Windows.Forms.Label();
			this.bTask = new System.Windows.Forms.Button();
			this.bMISingle = new System.Windows.Forms.Button();
			this.lMISingle = new System.Windows.Forms.Label();
			this.bMISync = new System.Windows.Forms.Button();
			this.lMISync = new System.Windows.Forms.Label();
			this.bCancel = new System.Windows.Forms.Button();
			this.bChain = new System.Windows.Forms.Button();
			this.lChain = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).BeginInit();
			this.SuspendLayout();
			//
			// lSingle
			//
			this.lSingle.AutoSize = true;
			this.lSingle.Location = new System.Drawing.Point(753, 21);
			this.lSingle.Name = "lSingle";
			this.lSingle.Size = new System.Drawing.Size(35, 13);
			this.lSingle.TabIndex = 7;
			this.lSingle.Text = "label1";
			//
			// bSingle
			//
			this.bSingle.Location = new System.Drawing.Point(672, 16);
			this.bSingle.Name = "bSingle";
			this.bSingle.Size = new System.Drawing.Size(75, 23);
			this.bSingle.TabIndex = 6;
			this.bSingle.Text = "LA Single";
			this.bSingle.UseVisualStyleBackColor = true;
			this.bSingle.Click += new System.EventHandler(this.bSingle_Click);
			//
			// pbDrawing
			//
			this.pbDrawing.Location = new System.Drawing.Point(15, 17);
			this.pbDrawing.Name = "pbDrawing";
			this.pbDrawing.Size = new System.Drawing.Size(640, 480);
			this.pbDrawing.TabIndex = 5;
			this.pbDrawing.TabStop = false;
			//
			// lTask
			//
			this.lTask.AutoSize = true;
			this.lTask.Location = new System.Drawing.Point(753, 50);
			this.lTask.Name = "lTask";
			this.lTask.Size = new System.Drawing.Size(35, 13);
			this.lTask.TabIndex = 10;
			this.lTask.Text = "label1";
			//
			// bTask
			//
			this.bTask.Location = new System.Drawing.Point(672, 45);
			this.bTask.Name = "bTask";
			this.bTask.Size = new System.Drawing.Size(75, 23);
			this.bTask.TabIndex = 9;
			this.bTask.Text = "LA Sync";
			this.bTask.UseVisualStyleBackColor = true;
			this.bTask.Click += new System.EventHandler(this.bTask_Click);
			//
			// bMISingle
			//
			this.bMISingle.Location = new System.Drawing.Point(672, 75);
			this.bMISingle.Name = "bMISingle";
			this.bMISingle.Size = new System.Drawing.Size(75, 23);
			this.bMISingle.TabIndex = 11;
			this.bMISingle.Text = "MI Single";
			this.bMISingle.UseVisualStyleBackColor = true;
			this.bMISingle.Click += new System.EventHandler(this.bMISingle_Click);
			//
			// lMISingle
			//
			this.lMISingle.AutoSize = true;
			this.lMISingle.Location = new System.Drawing.Point(753, 80);
			this.lMISingle.Name = "lMISingle";
			this.lMISingle.Size = new System.Drawing.Size(35, 13);
			this.lMISingle.TabIndex = 12;
			this.lMISingle.Text = "label1";
			//
			// bMISync
			//
			this.bMISync.Location = new System.Drawing.Point(672, 105);
			this.bMISync.Name = "bMISync";
			this.bMISync.Size = new System.Drawing.Size(75, 23);
			this.bMISync.TabIndex = 13;
			this.bMISync.Text = "MI Sync";
			this.bMISync.UseVisualStyleBackColor = true;
			this.bMISync.Click += new System.EventHandler(this.bMISync_Click);
			//
			// lMISync
			//
			this.lMISync.AutoSize = true;
			this.lMISync.Location = new System.Drawing.Point(753, 110);
			this.lMISync.Name = "lMISync";
			this.lMISync.Size = new System.Drawing.Size(35, 13);
			this.lMISync.TabIndex = 14;
			this.lMISync.Text = "label1";
			//
			// bCancel
			//
			this.bCancel.Location = new System.Drawing.Point(672, 163);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 15;
			this.bCancel.Text = "Launch";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			//
			// bChain
			//
			this.bChain.Location = new System.Drawing.Point(672, 134);
			this.bChain.Name = "bChain";
			this.bChain.Size = new System.Drawing.Size(75, 23);
			this.bChain.TabIndex = 16;
			this.bChain.Text = "MI Chain";
			this.bChain.UseVisualStyleBackColor = true;
			this.bChain.Click += new System.EventHandler(this.bChain_Click);
			//
			// lChain
			//
			this.lChain.AutoSize = true;
			this.lChain.Location = new System.Drawing.Point(753, 139);
			this.lChain.Name = "lChain";
			this.lChain.Size = new System.Drawing.Size(35, 13);
			this.lChain.TabIndex = 17;
			this.lChain.Text = "label1";
			//
			// frmSync
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(882, 512);
			this.Controls.Add(this.lChain);
			this.Controls.Add(this.bChain);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.lMISync);
			this.Controls.Add(this.bMISync);
			this.Controls.Add(this.lMISingle);
			this.Controls.Add(this.bMISingle);
			this.Controls.Add(this.lTask);
			this.Controls.Add(this.bTask);
			this.Controls.Add(this.lSingle);
			this.Controls.Add(this.bSingle);
			this.Controls.Add(this.pbDrawing);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSync";
			this.Text = "Synchronize Tasks Demo";
			((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
    }
}
