namespace MultithreadingDemo
{
    partial class frmTasks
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
            this.pbDrawing = new System.Windows.Forms.PictureBox();
            this.bTasks = new System.Windows.Forms.Button();
            this.lTasks = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).BeginInit();
            this.SuspendLayout();
            // 
            // pbDrawing
            // 
            this.pbDrawing.Location = new System.Drawing.Point(15, 17);
            this.pbDrawing.Name = "pbDrawing";
            this.pbDrawing.Size = new System.Drawing.Size(640, 480);
            this.pbDrawing.TabIndex = 0;
            this.pbDrawing.TabStop = false;
            // 
            // bTasks
            // 
            this.bTasks.Location = new System.Drawing.Point(672, 16);
            this.bTasks.Name = "bTasks";
            this.bTasks.Size = new System.Drawing.Size(75, 23);
            this.bTasks.TabIndex = 1;
            this.bTasks.Text = "Tasks";
            this.bTasks.UseVisualStyleBackColor = true;
            this.bTasks.Click += new System.EventHandler(this.bTasks_Click);
            // 
            // lTasks
            // 
            this.lTasks.AutoSize = true;
            this.lTasks.Location = new System.Drawing.Point(753, 21);
            this.lTasks.Name = "lTasks";
            this.lTasks.Size = new System.Drawing.Size(35, 13);
            this.lTasks.TabIndex = 2;
            this.lTasks.Text = "label1";
            // 
            // frmTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 512);
            this.Controls.Add(this.lTasks);
            this.Controls.Add(this.bTasks);
            this.Controls.Add(this.pbDrawing);
            this.Name = "frmTasks";
            this.Text = "Tasks Demo";
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbDrawing;
        private System.Windows.Forms.Button bTasks;
        private System.Windows.Forms.Label lTasks;
    }
}
