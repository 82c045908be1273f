using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MutexExample;

namespace MultithreadingDemo
{
    /// <summary>
    /// Plasma draws only while it holds the named mutex MUTEX_EXAMPLE that someone else created.
    /// This form creates it, so four tasks drawing at once take their turns.
    /// </summary>
    public partial class frmConcurrent : Form
    {
        public frmConcurrent()
        {
            InitializeComponent();
            lPlasma.Text = "";
        }

        private void bPlasma_Click(object sender, EventArgs e)
        {
            pbDrawing.Image = null;
            lPlasma.Text = "";
            string[] files = new string[4];
            try
            {
                DateTime sTim = DateTime.Now;
                // Not owned: the tasks' WaitOne takes it, one at a time.
                using (Mutex mutex = new Mutex(false, "MUTEX_EXAMPLE"))
                {
                    Task[] tasks = new Task[4];
                    for (int i = 0; i < 4; i++)
                    {
                        string file = files[i] = Path.GetTempFileName();
                        tasks[i] = Task.Run(() => new Plasma().DrawBitmap(file));
                    }
                    Task.WaitAll(tasks);
                }
                lPlasma.Text = Math.Round(DateTime.Now.Subtract(sTim).TotalMilliseconds, 4).ToString() + " Milliseconds";

                Bitmap bitmap = new Bitmap(640, 480);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        using (Image tile = Image.FromFile(files[i]))
                            g.DrawImage(tile, new Rectangle(320 * (i % 2), 240 * (i / 2), 320, 240));
                    }
                }
                pbDrawing.Image = bitmap;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                foreach (string file in files)
                    if (file != null) File.Delete(file);
            }
        }
    }
}
