/*
 * Main MDI container window: each Demo menu click builds a fresh child demo form, parents it to
 * this form and shows it, while Exit ends the application.
 */
using System;
using System.Windows.Forms;

namespace MultithreadingDemo
{
    public partial class MTDemo : Form
    {
        public MTDemo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click makes a new instance, so repeated clicks open several independent copies.
        /// </summary>
        private void miTasks_Click(object sender, EventArgs e)
        {
            frmTasks frmTask = new frmTasks();
            // Assigning MdiParent before Show keeps the child inside this window and lists it
            // under the Window menu.
            frmTask.MdiParent = this;
            frmTask.Show();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void miSync_Click(object sender, EventArgs e)
        {
            frmSync frm = new frmSync();
            frm.MdiParent = this;
            frm.Show();
        }

        private void miConcurrency_Click(object sender, EventArgs e)
        {
            frmConcurrent frm = new frmConcurrent();
            frm.MdiParent = this;
            frm.Show();
        }

        private void miWinUI_Click(object sender, EventArgs e)
        {
            frmWinUI frm = new frmWinUI();
            frm.MdiParent = this;
            frm.Show();
        }

        private void miAsyncAwait_Click(object sender, EventArgs e)
        {
            frmAsync frm = new frmAsync();
            frm.MdiParent = this;
            frm.Show();
        }
    }
}
