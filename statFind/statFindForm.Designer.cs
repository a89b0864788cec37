namespace statFind
{
    partial class Form1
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.affectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bruteForceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pbh = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbh)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.affectedToolStripMenuItem,
            this.bruteForceToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // affectedToolStripMenuItem
            // 
            this.affectedToolStripMenuItem.Name = "affectedToolStripMenuItem";
            this.affectedToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.affectedToolStripMenuItem.Text = "Affected";
            this.affectedToolStripMenuItem.Click += new System.EventHandler(this.affectedToolStripMenuItem_Click);
            // 
            // bruteForceToolStripMenuItem
            // 
            this.bruteForceToolStripMenuItem.Name = "bruteForceToolStripMenuItem";
            this.bruteForceToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.bruteForceToolStripMenuItem.Text = "Brute force";
            this.bruteForceToolStripMenuItem.Click += new System.EventHandler(this.bruteForceToolStripMenuItem_Click);
            // 
            // pbh
            // 
            this.pbh.BackColor = System.Drawing.Color.White;
            this.pbh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbh.Location = new System.Drawing.Point(0, 24);
            this.pbh.Name = "pbh";
            this.pbh.Size = new System.Drawing.Size(800, 426);
            this.pbh.TabIndex = 1;
            this.pbh.TabStop = false;
            this.pbh.Paint += new System.Windows.Forms.PaintEventHandler(this.pbh_Paint);
            this.pbh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbh_MouseClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pbh);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "statFind";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem affectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bruteForceToolStripMenuItem;
        public System.Windows.Forms.PictureBox pbh;
    }
}
