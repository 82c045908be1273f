namespace MultithreadingDemo
{
    partial class frmConcurrent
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
            this.bPlasma = new System.Windows.Forms.Button();
            this.lPlasma = new System.Windows.Forms.Label();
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
            // bPlasma
            // 
            this.bPlasma.Location = new System.Drawing.Point(672, 16);
            this.bPlasma.Name = "bPlasma";
            this.bPlasma.Size = new System.Drawing.Size(75, 23);
            this.bPlasma.TabIndex = 1;
            this.bPlasma.Text = "Plasma";
            this.bPlasma.UseVisualStyleBackColor = true;
            this.bPlasma.Click += new System.EventHandler(this.bPlasma_Click);
            // 
            // lPlasma
            // 
            this.lPlasma.AutoSize = true;
            this.lPlasma.Location = new System.Drawing.Point(753, 21);
            this.lPlasma.Name = "lPlasma";
            this.lPlasma.Size = new System.Drawing.Size(35, 13);
            this.lPlasma.TabIndex = 2;
            this.lPlasma.Text = "label1";
            // 
            // frmConcurrent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 512);
            this.Controls.Add(this.lPlasma);
            this.Controls.Add(this.bPlasma);
            this.Controls.Add(this.pbDrawing);
            this.Name = "frmConcurrent";
            this.Text = "Concurrency Demo";
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbDrawing;
        private System.Windows.Forms.Button bPlasma;
        private System.Windows.Forms.Label lPlasma;
    }
}
