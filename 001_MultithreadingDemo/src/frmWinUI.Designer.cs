namespace MultithreadingDemo
{
    partial class frmWinUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWinUI));
            this.bwNewton = new System.ComponentModel.BackgroundWorker();
            this.pbDrawing = new System.Windows.Forms.PictureBox();
            this.bLorenz = new System.Windows.Forms.Button();
            this.bLabels = new System.Windows.Forms.Button();
            this.pLabels = new System.Windows.Forms.Panel();
            this.bWorker = new System.Windows.Forms.Button();
            this.pbWorker = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // bwNewton
            // 
            this.bwNewton.WorkerReportsProgress = true;
            this.bwNewton.WorkerSupportsCancellation = true;
            this.bwNewton.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwNewton_DoWork);
            this.bwNewton.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwNewton_ProgressChanged);
            this.bwNewton.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwNewton_RunWorkerCompleted);
            // 
            // pbDrawing
            // 
            this.pbDrawing.Location = new System.Drawing.Point(15, 17);
            this.pbDrawing.Name = "pbDrawing";
            this.pbDrawing.Size = new System.Drawing.Size(640, 480);
            this.pbDrawing.TabIndex = 7;
            this.pbDrawing.TabStop = false;
            // 
            // bLorenz
            // 
            this.bLorenz.Location = new System.Drawing.Point(662, 17);
            this.bLorenz.Name = "bLorenz";
            this.bLorenz.Size = new System.Drawing.Size(75, 23);
            this.bLorenz.TabIndex = 8;
            this.bLorenz.Text = "Lorenz";
            this.bLorenz.UseVisualStyleBackColor = true;
            this.bLorenz.Click += new System.EventHandler(this.bLorenz_Click);
            // 
            // bLabels
            // 
            this.bLabels.Location = new System.Drawing.Point(662, 47);
            this.bLabels.Name = "bLabels";
            this.bLabels.Size = new System.Drawing.Size(75, 23);
            this.bLabels.TabIndex = 9;
            this.bLabels.Text = "Labels";
            this.bLabels.UseVisualStyleBackColor = true;
            this.bLabels.Click += new System.EventHandler(this.bLabels_Click);
            // 
            // pLabels
            // 
            this.pLabels.BackColor = System.Drawing.Color.White;
            this.pLabels.Location = new System.Drawing.Point(15, 17);
            this.pLabels.Name = "pLabels";
            this.pLabels.Size = new System.Drawing.Size(640, 483);
            this.pLabels.TabIndex = 10;
            // 
            // bWorker
            // 
            this.bWorker.Location = new System.Drawing.Point(662, 77);
            this.bWorker.Name = "bWorker";
            this.bWorker.Size = new System.Drawing.Size(75, 23);
            this.bWorker.TabIndex = 11;
            this.bWorker.Text = "Worker";
            this.bWorker.UseVisualStyleBackColor = true;
            this.bWorker.Click += new System.EventHandler(this.bWorker_Click);
            // 
            // pbWorker
            // 
            this.pbWorker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbWorker.Location = new System.Drawing.Point(662, 107);
            this.pbWorker.Name = "pbWorker";
            this.pbWorker.Size = new System.Drawing.Size(208, 23);
            this.pbWorker.Step = 1;
            this.pbWorker.TabIndex = 12;
            // 
            // frmWinUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 512);
            this.Controls.Add(this.pbWorker);
            this.Controls.Add(this.bWorker);
            this.Controls.Add(this.pLabels);
            this.Controls.Add(this.bLabels);
            this.Controls.Add(this.bLorenz);
            this.Controls.Add(this.pbDrawing);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWinUI";
            this.Text = "Windows UI Interaction Demo";
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bwNewton;
        private System.Windows.Forms.PictureBox pbDrawing;
        private System.Windows.Forms.Button bLorenz;
        private System.Windows.Forms.Button bLabels;
        private System.Windows.Forms.Panel pLabels;
        private System.Windows.Forms.Button bWorker;
        private System.Windows.Forms.ProgressBar pbWorker;
    }
}
