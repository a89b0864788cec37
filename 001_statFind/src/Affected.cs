using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace statFind
{
    /// <summary>
    /// Combines the cut-offs of all open detailHistogramForm windows and marks the samples that
    /// meet any of them.
    /// </summary>
    public class Affected : Form
    {
        int[] affected;

        MenuStrip menuStrip1;
        ToolStripMenuItem refreshToolStripMenuItem;
        PictureBox pbx;
        TextBox tb;
        ToolStripMenuItem selectParametersFromWindowsToolStripMenuItem;
        ToolStripMenuItem closeAllWindowsToolStripMenuItem;
        /// <summary>
        /// Assumes the main view is the first open form; the cast throws otherwise.
        /// </summary>
        mainView mv = (mainView)Application.OpenForms[0];
        int countAffected = 0;

        private IContainer components = null;

        public Affected()
        {
            InitializeComponent();
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sized from column 10, so every column's numbersFiltered must have that length and
            // order; index i is the same sample everywhere.
            affected = new int[mv.data[10].numbersFiltered.Count];
            tb.Text = "";
            
            for (int w = 0; w < Application.OpenForms.Count; w++)
            {
                if (Application.OpenForms[w] is detailHistogramForm)
                {

                    detailHistogramForm dh = (detailHistogramForm)Application.OpenForms[w];

                    mainView.dataColumn sourceDC = dh.dc;
                    
                    for (int i = 0; i < sourceDC.numbersFiltered.Count; i++)
                    {
                        if(dh.getLower)
                            if (sourceDC.numbersFiltered[i] < dh.thresholdLine) affected[i]++;
                        if (!dh.getLower)
                            if (sourceDC.numbersFiltered[i] > dh.thresholdLine) affected[i]++;
                    }
                    // A decimal comma becomes a dot so the condition text reads the same in any
                    // culture.
                    if (tb.Text.Length > 0) tb.Text += " || ";
                    if(dh.getLower)
                        tb.Text += sourceDC.name + "<" + dh.thresholdLine.ToString().Replace(',', '.');
                    else
                        tb.Text += sourceDC.name + ">" + dh.thresholdLine.ToString().Replace(',', '.');
                }
            }

            countAffected = 0;
            for (int z = 0; z < affected.Length; z++)
                if (affected[z] > 0) countAffected++;

            // Example: 30 affected of 120 gives 25 %.
            float perc = (float)(countAffected) / affected.Length;
            perc *= 100;
            Text = "Count affected = " + countAffected + " from " + affected.Length + " (" + perc.ToString("0") + " %)";

            pbx.Refresh();
        }

        private void pbx_Paint(object sender, PaintEventArgs e)
        {
            if (affected == null)
            {
                e.Graphics.DrawString("Needs update", SystemFonts.DefaultFont, Brushes.Black, 4, 4);
                return;
            }
            
            int ih = 10;
            for (int i = 0; i < affected.Length; i ++)
            {
                // Integer division runs first: with width 1290, sample 1300 lands in row 1 (y =
                // 10) at column 10.
                int row = i / pbx.Width*ih;
                int col = i - (i / pbx.Width) * pbx.Width;
                Pen pn = Pens.LightGray;
                // Only samples hit by two or more cut-offs turn blue; single hits stay gray.
                if (affected[i] >= 2) pn = Pens.Blue;
                e.Graphics.DrawLine(pn, col, row, col, row + ih - 1);
            }
        }

        private void selectParametersFromWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears every flag while keeping the list length, so only parameters with an open
            // window stay selected.
            mv.useForTests = new bool[mv.useForTests.Count].ToList();
            for (int w = 0; w < Application.OpenForms.Count; w++)
            {
                if (Application.OpenForms[w] is detailHistogramForm)
                {

                    detailHistogramForm dh = (detailHistogramForm)Application.OpenForms[w];

                    mainView.dataColumn sourceDC = dh.dc;
                    int ind = mv.data.IndexOf(sourceDC);

                    mv.useForTests[ind] = true;
                    mv.pbh.Refresh();
                }
            }
        }

        private void closeAllWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs backwards because closing a form removes it from OpenForms and shifts later
            // indices.
            for (int w = Application.OpenForms.Count - 1; w >= 0; w--)
            {
                if (Application.OpenForms[w] is detailHistogramForm)
                {

                    detailHistogramForm dh = (detailHistogramForm)Application.OpenForms[w];
                    dh.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.pbx = new PictureBox();
            this.tb = new TextBox();
            this.selectParametersFromWindowsToolStripMenuItem = new ToolStripMenuItem();
            this.closeAllWindowsToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.pbx)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.selectParametersFromWindowsToolStripMenuItem,
            this.closeAllWindowsToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1290, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new Size(57, 20);
            this.refreshToolStripMenuItem.Text = "Update";
            this.refreshToolStripMenuItem.Click += new EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // pbx
            // 
            this.pbx.Dock = DockStyle.Fill;
            this.pbx.Location = new Point(0, 24);
            this.pbx.Name = "pbx";
            this.pbx.Size = new Size(1290, 217);
            this.pbx.TabIndex = 1;
            this.pbx.TabStop = false;
            this.pbx.Paint += new PaintEventHandler(this.pbx_Paint);
            // 
            // tb
            // 
            this.tb.Dock = DockStyle.Bottom;
            this.tb.Location = new Point(0, 241);
            this.tb.Multiline = true;
            this.tb.Name = "tb";
            this.tb.Size = new Size(1290, 74);
            this.tb.TabIndex = 2;
            // 
            // selectParametersFromWindowsToolStripMenuItem
            // 
            this.selectParametersFromWindowsToolStripMenuItem.Name = "selectParametersFromWindowsToolStripMenuItem";
            this.selectParametersFromWindowsToolStripMenuItem.Size = new Size(191, 20);
            this.selectParametersFromWindowsToolStripMenuItem.Text = "Select parameters from windows";
            this.selectParametersFromWindowsToolStripMenuItem.Click += new EventHandler(this.selectParametersFromWindowsToolStripMenuItem_Click);
            // 
            // closeAllWindowsToolStripMenuItem
            // 
            this.closeAllWindowsToolStripMenuItem.Name = "closeAllWindowsToolStripMenuItem";
            this.closeAllWindowsToolStripMenuItem.Size = new Size(113, 20);
            this.closeAllWindowsToolStripMenuItem.Text = "Close all windows";
            this.closeAllWindowsToolStripMenuItem.Click += new EventHandler(this.closeAllWindowsToolStripMenuItem_Click);
            // 
            // Affected
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1290, 315);
            this.Controls.Add(this.pbx);
            this.Controls.Add(this.tb);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Affected";
            this.Text = "Affected";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.pbx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
