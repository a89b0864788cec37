namespace statFind
{
    partial class detailHistogramForm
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
            this.pbx = new System.Windows.Forms.PictureBox();
            this.lowerALimitTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowHTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highHTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sbmi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowerALimitTToolStripMenuItem,
            this.highATToolStripMenuItem,
            this.lowHTToolStripMenuItem,
            this.highHTToolStripMenuItem,
            this.sbmi});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(478, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // pbx
            // 
            this.pbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbx.Location = new System.Drawing.Point(0, 24);
            this.pbx.Name = "pbx";
            this.pbx.Size = new System.Drawing.Size(478, 515);
            this.pbx.TabIndex = 1;
            this.pbx.TabStop = false;
            this.pbx.Paint += new System.Windows.Forms.PaintEventHandler(this.pbx_Paint);
            this.pbx.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbx_MouseMove);
            // 
            // lowerALimitTToolStripMenuItem
            // 
            this.lowerALimitTToolStripMenuItem.Name = "lowerALimitTToolStripMenuItem";
            this.lowerALimitTToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.lowerALimitTToolStripMenuItem.Text = "Low A";
            this.lowerALimitTToolStripMenuItem.Click += new System.EventHandler(this.lowerALimitTToolStripMenuItem_Click);
            // 
            // highATToolStripMenuItem
            // 
            this.highATToolStripMenuItem.Name = "highATToolStripMenuItem";
            this.highATToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.highATToolStripMenuItem.Text = "High A";
            this.highATToolStripMenuItem.Click += new System.EventHandler(this.highATToolStripMenuItem_Click);
            // 
            // lowHTToolStripMenuItem
            // 
            this.lowHTToolStripMenuItem.Name = "lowHTToolStripMenuItem";
            this.lowHTToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.lowHTToolStripMenuItem.Text = "Low H";
            this.lowHTToolStripMenuItem.Click += new System.EventHandler(this.lowHTToolStripMenuItem_Click);
            // 
            // highHTToolStripMenuItem
            // 
            this.highHTToolStripMenuItem.Name = "highHTToolStripMenuItem";
            this.highHTToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.highHTToolStripMenuItem.Text = "High H";
            this.highHTToolStripMenuItem.Click += new System.EventHandler(this.highHTToolStripMenuItem_Click);
            // 
            // sbmi
            // 
            this.sbmi.CheckOnClick = true;
            this.sbmi.Name = "sbmi";
            this.sbmi.Size = new System.Drawing.Size(107, 20);
            this.sbmi.Text = "Scatter | Box Plot";
            this.sbmi.Click += new System.EventHandler(this.sbmi_Click);
            // 
            // detailHistogramForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 539);
            this.Controls.Add(this.pbx);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "detailHistogramForm";
            this.Text = "detailHistogramForm";
            this.Load += new System.EventHandler(this.detailHistogramForm_Load);
            this.Resize += new System.EventHandler(this.detailHistogramForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.PictureBox pbx;
        private System.Windows.Forms.ToolStripMenuItem lowerALimitTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highATToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowHTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highHTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sbmi;
    }
}
