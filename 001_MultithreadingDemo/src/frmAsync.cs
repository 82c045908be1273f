/*
 * A Windows Forms window whose four buttons each build or fetch an image away from the UI thread
 * and show it in its own tab. Each handler awaits a Task.Run-based producer and resumes on the UI
 * thread, so PictureBox and button changes happen only there. The Feigenbaum, Mountain and File
 * handlers disable their button for the duration and re-enable it in finally. The biomorph button
 * toggles between running and stopping through its text and the shared _stopBio flag. _limits and
 * Fz together define which region and formula each biomorph tile iterates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;

using System.Numerics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MultithreadingDemo
{
	public class frmAsync : Form
	{
		private TabControl tabImages;
		private TabPage tpFeigenbaum;
		private PictureBox pbFeigenbaum;
		private Button bFeigenbaum;
		private TabPage tpMountain;
		private PictureBox pbMountain;
		private Button bMountain;
		private Button bFile;
		private TabPage tpFile;
		private PictureBox pbFile;
		private Button bBio;
		/// <summary>
		/// Set by a second click on bBio while the first click's loop is suspended at an await; the
		/// loop checks it once per tile.
		/// </summary>
		private bool _stopBio = false;
		private TabPage tpBio;
		private PictureBox pbBio;
		/// <summary>
		/// One row per formula number f (0..9, as chosen in Fz), giving minx, maxx, miny, maxy of
		/// the plane region mapped onto a biomorph tile.
		/// </summary>
		private double[,] _limits = new double[,]
		{
			{ 2,4,-5,-3 },
			{ -2,2,-2,2 },
			{ -1.7,1.7,-1.7,1.7 },
			{ -3,3,-3,3 },
			{ -5,5,-5,5 },
			{ -10,10,-10,10 },
			{ -3,3,-3,3 },
			{ -1.5,1.5,-1.5,1.5 },
			{ -1.2,1.2,-1.2,1.2 },
			{ -8,8,-8,8 }
		};
		private System.ComponentModel.IContainer components = null;

		public frmAsync()
		{
			InitializeComponent();
		}

		/// <summary>
		/// One iteration step z -&gt; g(z) + c; f values 0..8 pick their own g, and any other
		/// value, such as 9 from rnd.Next(10), falls to the default.
		/// </summary>
		private Complex Fz(Complex z, Complex c, int f)
		{
			switch (f)
			{
				case 0:
					return Complex.Sin(z) + Complex.Pow(z, 2) + c;
				case 1:
					return Complex.Pow(z, 2) + Complex.Pow(z, 6) + c;
				case 2:
					return Complex.Pow(z, 2) + Complex.Pow(z, 5) + c;
				case 3:
					return Complex.Pow(z, 3) + c;
				case 4:
					return Complex.Sin(z) + Complex.Pow(z, 5) + c;
				case 5:
					return Complex.Sin(z) - Complex.Cos(z) + Complex.Pow(z, 2) + c;
				case 6:
					return Complex.Pow(z, 3) - Complex.Cos(z) + Complex.Pow(z, 2) + c;
				case 7:
					return Complex.Pow(z, 6) - Complex.Pow(z, 4) + Complex.Sinh(z) + c;
				case 8:
					return Complex.Pow(z, 10) - Complex.Sinh(z) + c;
				default:
					return Complex.Cos(z) + Complex.Pow(z, 4) + c;
			}
		}

		/// <summary>
		/// Spins on a thread-pool thread until the wall-clock time has passed, so the awaiting
		/// caller yields while one pool thread stays fully busy.
		/// </summary>
		private Task WaitmsAsync(int ms)
		{
			return Task.Run(() => 
			{
				var start = DateTime.Now;
				while (DateTime.Now.Subtract(start).TotalMilliseconds < ms)
				{
				}
			});
		}

		private Task<Bitmap> FeigenbaumAsync()
		{
			return Task.Run(() =>
			{
				var bmp = new Bitmap(640, 480);
				var gr = Graphics.FromImage(bmp);
				gr.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));
				gr.Dispose();
				// The step 0.0015625 is 1/640, so each r is one pixel column: r = 3.5 gives column
				// 320.
				for (float r = 3; r <= 4; r += 0.0015625f)
				{
					float x = 0.4f;
					for (int i = 0; i < 600; i++)
					{
						x = r * x * (1 - x);
						// The first 50 iterations are skipped so only the settled values of the
						// logistic map are plotted; x stays in 0..1, so x = 0.5 lands on row 279.
						if (i >= 50)
						{
							bmp.SetPixel((int)((r - 3) * 640), 479 - (int)(x * 400), Color.Black);
						}
					}
				}
				return bmp;
			});
		}

		private async Task<Bitmap> MountainAsync()
		{
			return await Task.Run<Bitmap>(async () =>
			{
				var bmp = new Bitmap(640, 480);
				var gr = Graphics.FromImage(bmp);
				gr.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));

				var rnd = new Random();
				int segments = 150;
				int cur = 1, old = 0;

				// Stepdistance
				float dist = 640f / segments;

				// -----for 3D-look...------
				float depth = dist / 1.4142f - 0.6f;

				// Indexed as [point, layer, coordinate]: layers old and cur alternate between the
				// previous and current row, coordinate 0 is x and 1 is y; 151 slots hold segments
				// + 1 points.
				float[, ,] z = new float[151, 2, 2];

				// steps
				z[0, 0, 1] = 460; z[0, 0, 0] = 0; // Startpoint

				for (int i = 1; i <= segments; i++)
				{
					// rnd.Next(7) returns 0..6, so each point is jittered by -3..+3; y performs a
					// random walk from 460.
					z[i, 0, 0] = z[0, 0, 0] + dist * i - 3 + rnd.Next(7);
					z[i, 0, 1] = z[i - 1, 0, 1] - 3 + rnd.Next(7);
				}

				for (int i = 1; i <= segments; i++)
				{
					// Each pass has one point fewer, building a triangle of rows: pass i computes
					// segments - i + 1 midpoints from the previous row's neighbours.
					for (int j = 0; j <= (segments - i); ++j)
					{
						// middlepoints
						z[j, cur, 0] = 3 - rnd.Next(7) + (z[j, old, 0] + z[j + 1, old, 0]) / 2;
						// Subtracting depth moves each new row up the screen, which gives the
						// slanted 3D look.
						z[j, cur, 1] = 3 - rnd.Next(7) - depth + (z[j, old, 1] + z[j + 1, old, 1]) / 2;

						// Mountyshading
						gr.DrawLine(Pens.DarkGray, z[j, old, 0], z[j, old, 1], z[j + 1, old, 0], z[j + 1, old, 1]);
						gr.DrawLine(Pens.Gray, z[j + 1, old, 0], z[j + 1, old, 1], z[j, cur, 0], z[j, cur, 1]);
						gr.DrawLine(Pens.Black, z[j, cur, 0], z[j, cur, 1], z[j, old, 0], z[j, old, 1]);
					}

					// Swapping the layer indices makes the row just computed the source for the
					// next pass.
					old = 1 - old;
					cur = 1 - old;
					
					// Running inside an async lambda, Task.Run unwraps the inner task, so the
					// returned bitmap is ready only after all rows and pauses.
					await WaitmsAsync(30);
				}

				gr.Dispose();

				return bmp;
			});
		}

		private Task<Bitmap> BiomorphAsync(Complex c, int f, int color)
		{
			return Task.Run(() => {
				var bmp = new Bitmap(320, 240);
				var gr = Graphics.FromImage(bmp);
				gr.FillRectangle(Brushes.White, new Rectangle(0, 0, 320, 240));
				gr.Dispose();
				double minx = _limits[f, 0];
				double maxx = _limits[f, 1];
				double miny = _limits[f, 2];
				double maxy = _limits[f, 3];
				// Dividing by 319 rather than 320 makes px = 319 land exactly on maxx; dy likewise
				// reaches maxy at py = 239.
				double dx = (maxx - minx) / 319;
				double dy = (maxy - miny) / 239;
				for (int px = 0; px < 320; px++)
				{
					for (int py = 0; py < 240; py++)
					{
						Complex z = new Complex(minx + px * dx, miny + py * dy);
						int n = 0;
						// n ends as the step at which |z| passed 100, or 50 if it never did.
						for (n = 1; n < 50; n++)
						{
							z = Fz(z, c, f);
							if (z.Magnitude > 100)
							{
								break;
							}
						}
						// A pixel is coloured if either part of z stays below 100. With color = 0
						// all three channels are 0 and the pixel is black. The other part and the
						// magnitude can be far beyond Int32, so the channels are taken in double.
						if (Math.Abs(z.Real) < 100 || Math.Abs(z.Imaginary) < 100)
						{
							// Example: n = 5, color = 1, |Re z| = 12.7 gives 5 * 12 % 255 = 60.
							int r = (int)(n * color * Math.Floor(Math.Abs(z.Real)) % 255);
							int g = (int)(n * color * Math.Floor(Math.Abs(z.Imaginary)) % 255);
							int b = (int)(n * color * Math.Floor(z.Magnitude) % 255);
							// Rows are flipped so larger imaginary parts appear higher in the
							// tile.
							bmp.SetPixel(px, 239 - py, Color.FromArgb(r, g, b));
						}
					}
				}

				return bmp;
			});
		}

		private async void bFeigenbaum_Click(object sender, EventArgs e)
		{
			// Because the handler is async void, any exception from the task surfaces at the await
			// and must be caught here.
			try
			{
				// Button deaktivieren
				bFeigenbaum.Enabled = false;
				// Bild ausblenden
				pbFeigenbaum.Image = null;
				// Bild asynchron erstellen lassen
				pbFeigenbaum.Image = await FeigenbaumAsync();
				// Bild anzeigen
				tabImages.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				bFeigenbaum.Enabled = true;
			}
		}

		private async void bMountain_Click(object sender, EventArgs e)
		{
			try
			{
				// Button deaktivieren
				bMountain.Enabled = false;
				// Bild ausblenden
				pbMountain.Image = null;
				// Bild asynchron erstellen lassen
				pbMountain.Image = await MountainAsync();
				// Bild anzeigen
				tabImages.SelectedIndex = 3;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				bMountain.Enabled = true;
			}
		}

		private async void bFile_Click(object sender, EventArgs e)
		{
			// Declared outside the using so finally can still close the file when the download or
			// decode fails.
			FileStream fs = null;

			try
			{
				// Button deaktivieren
				bFile.Enabled = false;

				// Bild ausblenden
				pbFile.Image = null;

				using (var client = new HttpClient())
				{
					// Stream mit Bitmapdaten mit dem Server aufbauen
					var stm = await client.GetStreamAsync("http://images.example/Images/nolang/2017/seashell.bmp");

					// Lokale Datei öffnen
					fs = new FileStream("seashell.bmp", FileMode.Create, FileAccess.ReadWrite, FileShare.None);

					// Stream vom Server in Datei kopieren
					await stm.CopyToAsync(fs);

					// Datei schreiben
					await fs.FlushAsync();

					// Zum Anfang in der Datei wechseln
					fs.Seek(0, SeekOrigin.Begin);

					// Datei dem Image übergeben; die Kopie braucht den Stream nicht mehr
					using (var image = Image.FromStream(fs))
					{
						pbFile.Image = new Bitmap(image);
					}

					// Datei schließen
					fs.Close();
					// Cleared so finally does not close it a second time.
					fs = null;

					// Bild anzeigen
					tabImages.SelectedIndex = 2;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Datei schließen
				fs?.Close();

				// Datei löschen
				File.Delete("seashell.bmp");

				// Button wieder aktivieren
				bFile.Enabled = true;
			}
		}

		private async void bBio_Click(object sender, EventArgs e)
		{
			try
			{
				// The button caption doubles as state: "Biomorph" starts the loop, any other
				// caption requests a stop.
				if (bBio.Text == "Biomorph")
				{
					bBio.Text = "Stop";
					_stopBio = false;

					var bmp = new Bitmap(640, 480);
					var gr = Graphics.FromImage(bmp);
					gr.FillRectangle(Brushes.White, new Rectangle(0, 0, 640, 480));

					// The PictureBox gets a clone so gr can keep drawing on bmp; each earlier
					// clone is disposed once replaced.
					pbBio.Image = bmp.Clone() as Bitmap;
					// Index follows the order pages were added to tabImages (Feigenbaum,
					// Biomorphs, File, Mountain), so 1 is the biomorph tab.
					tabImages.SelectedIndex = 1;
					int x = 0, y = 0;
					var rnd = new Random();

					while (!_stopBio)
					{
						// Both parts of c fall in [0, 3); f is 0..9 and color is 0 or 1, so about
						// half the tiles are black on white.
						var bmpb = await BiomorphAsync(new Complex(rnd.NextDouble() * (rnd.Next(3) + 1), rnd.NextDouble() * (rnd.Next(3) + 1)), rnd.Next(10), rnd.Next(2));
						gr.DrawImage(bmpb, x, y);
						bmpb.Dispose();

						var old = pbBio.Image;
						pbBio.Image = bmp.Clone() as Bitmap;
						old.Dispose();

						// Tiles cycle through (0,0), (320,0), (0,240), (320,240) and then
						// overwrite the oldest.
						x = (x + 320) % 640;
						
						if (x == 0)
						{
							y = (y + 240) % 480;
						}

						await WaitmsAsync(1000);
					}

					bBio.Text = "Biomorph";
				}
				else
				{
					_stopBio = true;
				}
			}
			catch (Exception ex)
			{
				// Restoring the flag and caption lets the next click start a fresh loop.
				_stopBio = true;

				MessageBox.Show(ex.Message);

				bBio.Text = "Biomorph";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsync));
			this.tabImages = new TabControl();
			this.tpFeigenbaum = new TabPage();
			this.pbFeigenbaum = new PictureBox();
			this.tpMountain = new TabPage();
			this.pbMountain = new PictureBox();
			this.tpFile = new TabPage();
			this.pbFile = new PictureBox();
			this.tpBio = new TabPage();
			this.pbBio = new PictureBox();
			this.bFeigenbaum = new Button();
			this.bMountain = new Button();
			this.bFile = new Button();
			this.bBio = new Button();
			this.tabImages.SuspendLayout();
			this.tpFeigenbaum.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFeigenbaum)).BeginInit();
			this.tpMountain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMountain)).BeginInit();
			this.tpFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFile)).BeginInit();
			this.tpBio.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBio)).BeginInit();
			this.SuspendLayout();
			// 
			// tabImages
			// 
			this.tabImages.Controls.Add(this.tpFeigenbaum);
			this.tabImages.Controls.Add(this.tpBio);
			this.tabImages.Controls.Add(this.tpFile);
			this.tabImages.Controls.Add(this.tpMountain);
			this.tabImages.Location = new Point(11, 12);
			this.tabImages.Name = "tabImages";
			this.tabImages.SelectedIndex = 0;
			this.tabImages.Size = new Size(649, 507);
			this.tabImages.TabIndex = 0;
			// 
			// tpFeigenbaum
			// 
			this.tpFeigenbaum.Controls.Add(this.pbFeigenbaum);
			this.tpFeigenbaum.Location = new Point(4, 22);
			this.tpFeigenbaum.Name = "tpFeigenbaum";
			this.tpFeigenbaum.Padding = new Padding(3);
			this.tpFeigenbaum.Size = new Size(641, 481);
			this.tpFeigenbaum.TabIndex = 0;
			this.tpFeigenbaum.Text = "Feigenbaum";
			this.tpFeigenbaum.UseVisualStyleBackColor = true;
			// 
			// pbFeigenbaum
			// 
			this.pbFeigenbaum.Location = new Point(0, 0);
			this.pbFeigenbaum.Name = "pbFeigenbaum";
			this.pbFeigenbaum.Size = new Size(640, 480);
			this.pbFeigenbaum.TabIndex = 0;
			this.pbFeigenbaum.TabStop = false;
			// 
			// tpMountain
			// 
			this.tpMountain.Controls.Add(this.pbMountain);
			this.tpMountain.Location = new Point(4, 22);
			this.tpMountain.Name = "tpMountain";
			this.tpMountain.Size = new Size(641, 481);
			this.tpMountain.TabIndex = 1;
			this.tpMountain.Text = "Mountain";
			this.tpMountain.UseVisualStyleBackColor = true;
			// 
			// pbMountain
			// 
			this.pbMountain.Location = new Point(0, 0);
			this.pbMountain.Name = "pbMountain";
			this.pbMountain.Size = new Size(640, 480);
			this.pbMountain.TabIndex = 1;
			this.pbMountain.TabStop = false;
			// 
			// tpFile
			// 
			this.tpFile.Controls.Add(this.pbFile);
			this.tpFile.Location = new Point(4, 22);
			this.tpFile.Name = "tpFile";
			this.tpFile.Size = new Size(641, 481);
			this.tpFile.TabIndex = 2;
			this.tpFile.Text = "File";
			this.tpFile.UseVisualStyleBackColor = true;
			// 
			// pbFile
			// 
			this.pbFile.Location = new Point(0, 0);
			this.pbFile.Name = "pbFile";
			this.pbFile.Size = new Size(640, 480);
			this.pbFile.TabIndex = 1;
			this.pbFile.TabStop = false;
			// 
			// tpBio
			// 
			this.tpBio.Controls.Add(this.pbBio);
			this.tpBio.Location = new Point(4, 22);
			this.tpBio.Name = "tpBio";
			this.tpBio.Size = new Size(641, 481);
			this.tpBio.TabIndex = 3;
			this.tpBio.Text = "Biomorphs";
			this.tpBio.UseVisualStyleBackColor = true;
			// 
			// pbBio
			// 
			this.pbBio.Location = new Point(0, 0);
			this.pbBio.Name = "pbBio";
			this.pbBio.Size = new Size(640, 480);
			this.pbBio.TabIndex = 2;
			this.pbBio.TabStop = false;
			// 
			// bFeigenbaum
			// 
			this.bFeigenbaum.Location = new Point(667, 34);
			this.bFeigenbaum.Name = "bFeigenbaum";
			this.bFeigenbaum.Size = new Size(75, 23);
			this.bFeigenbaum.TabIndex = 1;
			this.bFeigenbaum.Text = "Feigenbaum";
			this.bFeigenbaum.UseVisualStyleBackColor = true;
			this.bFeigenbaum.Click += new EventHandler(this.bFeigenbaum_Click);
			// 
			// bMountain
			// 
			this.bMountain.Location = new Point(666, 121);
			this.bMountain.Name = "bMountain";
			this.bMountain.Size = new Size(75, 23);
			this.bMountain.TabIndex = 2;
			this.bMountain.Text = "Mountain";
			this.bMountain.UseVisualStyleBackColor = true;
			this.bMountain.Click += new EventHandler(this.bMountain_Click);
			// 
			// bFile
			// 
			this.bFile.Location = new Point(667, 92);
			this.bFile.Name = "bFile";
			this.bFile.Size = new Size(75, 23);
			this.bFile.TabIndex = 3;
			this.bFile.Text = "File";
			this.bFile.UseVisualStyleBackColor = true;
			this.bFile.Click += new EventHandler(this.bFile_Click);
			// 
			// bBio
			// 
			this.bBio.Location = new Point(667, 63);
			this.bBio.Name = "bBio";
			this.bBio.Size = new Size(75, 23);
			this.bBio.TabIndex = 4;
			this.bBio.Text = "Biomorph";
			this.bBio.UseVisualStyleBackColor = true;
			this.bBio.Click += new EventHandler(this.bBio_Click);
			// 
			// frmAsync
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(816, 535);
			this.Controls.Add(this.bBio);
			this.Controls.Add(this.bFile);
			this.Controls.Add(this.bMountain);
			this.Controls.Add(this.bFeigenbaum);
			this.Controls.Add(this.tabImages);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAsync";
			this.Text = "Async / Await Demo";
			this.tabImages.ResumeLayout(false);
			this.tpFeigenbaum.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFeigenbaum)).EndInit();
			this.tpMountain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbMountain)).EndInit();
			this.tpFile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFile)).EndInit();
			this.tpBio.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbBio)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
