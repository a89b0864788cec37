using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace statFind
{
    /// <summary>
    /// Shows one parameter for abnormal (A) and healthy (H) samples with a cut-off line dragged by
    /// the left mouse button.
    /// </summary>
    public class detailHistogramForm : Form
    {
        public mainView.dataColumn dc;
        public float[] randoms;

        public float yScale = 0;
        public float yBase = 0;
        public float dataMax = 0;
        public float dataMin = 0;
        public float thresholdLine = 0;
        public int border = 40;
        /// <summary>
        /// True selects values below thresholdLine and the green area is drawn below the line;
        /// false selects values above.
        /// </summary>
        public bool getLower = true;

        MenuStrip menuStrip1;
        PictureBox pbx;
        ToolStripMenuItem lowerALimitTToolStripMenuItem;
        ToolStripMenuItem highATToolStripMenuItem;
        ToolStripMenuItem lowHTToolStripMenuItem;
        ToolStripMenuItem highHTToolStripMenuItem;
        ToolStripMenuItem sbmi;

        private IContainer components = null;

        public detailHistogramForm()
        {
            InitializeComponent();
        }
        public void setDC(mainView.dataColumn inputDC)
        {
            dc = inputDC;

            // numbersFiltered must not be empty; Min and Max throw on an empty list.
            dataMin = dc.numbersFiltered.Min();
            dataMax = dc.numbersFiltered.Max();
            thresholdLine = dc.limitBottomAbnormal;

            Random rnd = new Random();
            // Jitter is made once so scatter points keep their place on repaint; both groups index
            // it by position, so neither may outnumber numbers.
            randoms = new float[dc.numbers.Count];
            for (int i = 0; i < randoms.Length; i++)
            {
                randoms[i] = (float)rnd.NextDouble();
            }
        }
        private void detailHistogramForm_Load(object sender, EventArgs e)
        {

        }
        private void pbx_Paint(object sender, PaintEventArgs e)
        {
            if(dc== null)
            {
                e.Graphics.DrawString("Not assigned DC", SystemFonts.DefaultFont, Brushes.Black, 1, 1);
                return;
            }
            e.Graphics.Clear(Color.White);
            Text = dc.name;
            // Screen y grows downward, so yScale is negative. Example: height 515, border 40, min
            // 0, max 10 gives yScale -43.5 and yBase 475, mapping 10 to y 40 and 0 to y 475.
            yScale = (pbx.Height - border * 2) / (dataMin - dataMax);
            yBase = -yScale * dataMax + border;

            //Draw predefined area
            float y_normal = thresholdLine * yScale + yBase;
            if (getLower)
                e.Graphics.FillRectangle(Brushes.LightGreen, 0, y_normal, pbx.Width, pbx.Height - y_normal);
            else
                e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, pbx.Width, y_normal);

            //Draw scatter or box plot
            float xA = pbx.Width * 0.33f;
            float xH = pbx.Width * 0.66f;
            float space = 20;
            int cntAngry = 0;
            int belAngry = 0;
            int cntHealthy = 0;
            int belHealthy = 0;
            string txt;
            // Checked shows the scatter plot; the unchecked default shows box plots.
            if (sbmi.Checked)
            {
                for (int i = 0; i < dc.numbersA.Count; i++)
                {
                    // Abnormal points sit at two thirds of the width, healthy at one third, each
                    // shifted up to 20 px right by its jitter.
                    drawValueAt(dc.numbersA[i], xH + randoms[i] * space, Pens.Red, e.Graphics);
                    // Strict comparisons: a value equal to the cut-off is counted in neither
                    // total.
                    if (dc.numbersA[i] > thresholdLine) cntAngry++;
                    if (dc.numbersA[i] < thresholdLine) belAngry++;
                }
                for (int i = 0; i < dc.numbersH.Count; i++)
                {
                    drawValueAt(dc.numbersH[i], xA + randoms[i] * space, Pens.Blue, e.Graphics);
                    if (dc.numbersH[i] > thresholdLine) cntHealthy++;
                    if (dc.numbersH[i] < thresholdLine) belHealthy++;
                }
            }
            else
            {
                Pen pn1 = new Pen(Color.Red, 2);
                Pen pn2 = new Pen(Color.Blue, 2);
                drawBoxPlotAt(dc.statsA, xH + space / 2, pn1, e.Graphics);
                drawBoxPlotAt(dc.statsH, xA + space / 2, pn2, e.Graphics);
            }

            //Draw boundary
            e.Graphics.DrawLine(Pens.Black, 0, y_normal, pbx.Width, y_normal);
            txt = thresholdLine + "\r\nA" + cntAngry + " H" + cntHealthy;
            e.Graphics.DrawString(txt, SystemFonts.DefaultFont, Brushes.Black, 4, y_normal - 26);
            txt = "A" + belAngry + " H" + belHealthy;
            e.Graphics.DrawString(txt, SystemFonts.DefaultFont, Brushes.Black, 4, y_normal + 2);
        }
        private void drawBoxPlotAt(stats s, float x, Pen pn, Graphics gr)
        {
            float ma = s.max * yScale + yBase;
            float mi = s.min * yScale + yBase;
            float p75 = s.perc75 * yScale + yBase;
            float p25 = s.perc25 * yScale + yBase;

            int width = 10;

            // With yScale negative, p25 lies below p75 on screen, so the height is positive; the
            // box is 20 px wide.
            gr.DrawRectangle(pn, x - width , p75, width * 2, p25 - p75);

            gr.DrawLine(pn, x - width / 2, ma, x + width / 2, ma);
            gr.DrawLine(pn, x - width / 2, mi, x + width / 2, mi);

            gr.DrawLine(pn, x, ma, x, p75);
            gr.DrawLine(pn, x, mi, x, p25);
        }
        private void drawValueAt(float v, float x, Pen pn, Graphics gr)
        {
            float y = v * yScale + yBase;
            int width = 2;
            gr.DrawLine(pn, x - width, y, x + width, y);
            gr.DrawLine(pn, x, y - width, x, y + width);
        }
        private void detailHistogramForm_Resize(object sender, EventArgs e)
        {
            pbx.Refresh();
        }
        private void pbx_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.Button== MouseButtons.Left)
            {
                // Inverse of y = v * yScale + yBase, using the scale from the last paint.
                thresholdLine = (e.Y - yBase) / yScale;
                pbx.Refresh();
            }
        }
        private void lowerALimitTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thresholdLine = dc.limitBottomAbnormal;
            getLower = true;
            pbx.Refresh();
        }
        private void highATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thresholdLine = dc.limitTopAbnormal;
            getLower = false;
            pbx.Refresh();
        }
        private void lowHTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thresholdLine = dc.limitBottomHealthy;
            getLower = true;
            pbx.Refresh();
        }
        private void highHTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            thresholdLine = dc.limitTopHealthy;
            getLower = false;
            pbx.Refresh();
        }
        private void sbmi_Click(object sender, EventArgs e)
        {
            pbx.Refresh();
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
            this.pbx = new PictureBox();
            this.lowerALimitTToolStripMenuItem = new ToolStripMenuItem();
            this.highATToolStripMenuItem = new ToolStripMenuItem();
            this.lowHTToolStripMenuItem = new ToolStripMenuItem();
            this.highHTToolStripMenuItem = new ToolStripMenuItem();
            this.sbmi = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.pbx)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.lowerALimitTToolStripMenuItem,
            this.highATToolStripMenuItem,
            this.lowHTToolStripMenuItem,
            this.highHTToolStripMenuItem,
            this.sbmi});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(478, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // pbx
            // 
            this.pbx.Dock = DockStyle.Fill;
            this.pbx.Location = new Point(0, 24);
            this.pbx.Name = "pbx";
            this.pbx.Size = new Size(478, 515);
            this.pbx.TabIndex = 1;
            this.pbx.TabStop = false;
            this.pbx.Paint += new PaintEventHandler(this.pbx_Paint);
            this.pbx.MouseMove += new MouseEventHandler(this.pbx_MouseMove);
            // 
            // lowerALimitTToolStripMenuItem
            // 
            this.lowerALimitTToolStripMenuItem.Name = "lowerALimitTToolStripMenuItem";
            this.lowerALimitTToolStripMenuItem.Size = new Size(52, 20);
            this.lowerALimitTToolStripMenuItem.Text = "Low A";
            this.lowerALimitTToolStripMenuItem.Click += new EventHandler(this.lowerALimitTToolStripMenuItem_Click);
            // 
            // highATToolStripMenuItem
            // 
            this.highATToolStripMenuItem.Name = "highATToolStripMenuItem";
            this.highATToolStripMenuItem.Size = new Size(56, 20);
            this.highATToolStripMenuItem.Text = "High A";
            this.highATToolStripMenuItem.Click += new EventHandler(this.highATToolStripMenuItem_Click);
            // 
            // lowHTToolStripMenuItem
            // 
            this.lowHTToolStripMenuItem.Name = "lowHTToolStripMenuItem";
            this.lowHTToolStripMenuItem.Size = new Size(53, 20);
            this.lowHTToolStripMenuItem.Text = "Low H";
            this.lowHTToolStripMenuItem.Click += new EventHandler(this.lowHTToolStripMenuItem_Click);
            // 
            // highHTToolStripMenuItem
            // 
            this.highHTToolStripMenuItem.Name = "highHTToolStripMenuItem";
            this.highHTToolStripMenuItem.Size = new Size(57, 20);
            this.highHTToolStripMenuItem.Text = "High H";
            this.highHTToolStripMenuItem.Click += new EventHandler(this.highHTToolStripMenuItem_Click);
            // 
            // sbmi
            // 
            this.sbmi.CheckOnClick = true;
            this.sbmi.Name = "sbmi";
            this.sbmi.Size = new Size(107, 20);
            this.sbmi.Text = "Scatter | Box Plot";
            this.sbmi.Click += new EventHandler(this.sbmi_Click);
            // 
            // detailHistogramForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(478, 539);
            this.Controls.Add(this.pbx);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "detailHistogramForm";
            this.Text = "detailHistogramForm";
            this.Load += new EventHandler(this.detailHistogramForm_Load);
            this.Resize += new EventHandler(this.detailHistogramForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.pbx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
