namespace MultithreadingDemo
{
    partial class MTDemo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MTDemo));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miDemo = new System.Windows.Forms.ToolStripMenuItem();
            this.miTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.miSync = new System.Windows.Forms.ToolStripMenuItem();
            this.miConcurrency = new System.Windows.Forms.ToolStripMenuItem();
            this.miWinUI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miAsyncAwait = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDemo,
            this.miWindow});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.miWindow;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miDemo
            // 
            this.miDemo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTasks,
            this.miSync,
            this.miConcurrency,
            this.miWinUI,
            this.miAsyncAwait,
            this.toolStripMenuItem1,
            this.miExit});
            this.miDemo.Name = "miDemo";
            this.miDemo.Size = new System.Drawing.Size(51, 20);
            this.miDemo.Text = "Demo";
            // 
            // miTasks
            // 
            this.miTasks.Name = "miTasks";
            this.miTasks.Size = new System.Drawing.Size(152, 22);
            this.miTasks.Text = "Tasks";
            this.miTasks.Click += new System.EventHandler(this.miTasks_Click);
            // 
            // miSync
            // 
            this.miSync.Name = "miSync";
            this.miSync.Size = new System.Drawing.Size(152, 22);
            this.miSync.Text = "Synchronize";
            this.miSync.Click += new System.EventHandler(this.miSync_Click);
            // 
            // miConcurrency
            // 
            this.miConcurrency.Name = "miConcurrency";
            this.miConcurrency.Size = new System.Drawing.Size(152, 22);
            this.miConcurrency.Text = "Concurrency";
            this.miConcurrency.Click += new System.EventHandler(this.miConcurrency_Click);
            // 
            // miWinUI
            // 
            this.miWinUI.Name = "miWinUI";
            this.miWinUI.Size = new System.Drawing.Size(152, 22);
            this.miWinUI.Text = "Windows UI";
            this.miWinUI.Click += new System.EventHandler(this.miWinUI_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(152, 22);
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miWindow
            // 
            this.miWindow.Name = "miWindow";
            this.miWindow.Size = new System.Drawing.Size(63, 20);
            this.miWindow.Text = "Window";
            // 
            // miAsyncAwait
            // 
            this.miAsyncAwait.Name = "miAsyncAwait";
            this.miAsyncAwait.Size = new System.Drawing.Size(152, 22);
            this.miAsyncAwait.Text = "Async / Await";
            this.miAsyncAwait.Click += new System.EventHandler(this.miAsyncAwait_Click);
            // 
            // MTDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 553);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MTDemo";
            this.Text = "Multithreading Demo";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miDemo;
        private System.Windows.Forms.ToolStripMenuItem miTasks;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miSync;
        private System.Windows.Forms.ToolStripMenuItem miConcurrency;
        private System.Windows.Forms.ToolStripMenuItem miWinUI;
        private System.Windows.Forms.ToolStripMenuItem miAsyncAwait;
    }
}
