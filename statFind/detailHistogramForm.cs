/*
 * Plots one column's values for groups A and H on a shared vertical axis, as jittered scatter
 * points or as box plots, against a movable threshold line. setDC must run before anything is
 * drawn, since it fixes the axis range and the jitter. Paint maps values to pixels and stores
 * yScale and yBase, which mouse dragging inverts to move the threshold. The Affected form reads
 * dc, thresholdLine and getLower from every open window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace statFind
{
    public partial class detailHistogramForm : Form
    {
        public Form1.dataColumn dc;


        public int border = 40;
        public float yScale;
        public float yBase;
        public float dataMax;
        public float dataMin;
        public float thresholdLine;
        public float[] randoms;

        /// <summary>
        /// True flags values below the threshold and false flags values above it. It also picks
        /// which side is shaded green.
        /// </summary>
        public bool getLower = true;

        public detailHistogramForm()
        {
            InitializeComponent();
        }

        public void setDC(Form1.dataColumn inputDC)
        {
            dc = inputDC;
            // The axis range comes from the filtered values, and Min and Max throw if there are
            // none.
            dataMin = dc.numbersFiltered.Min();
            dataMax = dc.numbersFiltered.Max();
            thresholdLine = dc.limitBottomAbnormal;

            //randoms
            Random rnd = new Random();
            // One jitter offset per value, drawn once so points keep their places across repaints.
            // The offsets are indexed by position in numbersA and numbersH.
            randoms = new float[dc.numbers.Count];
            for (int i=0; i< randoms.Length; i++)
            {
                randoms[i] = (float)rnd.NextDouble();
            }
        }

        private void detailHistogramForm_Load(object sender, EventArgs e)
        {

        }

        private void pbx_Paint(object sender, PaintEventArgs e)
        {
            if (dc == null)
            {
                e.Graphics.DrawString("Not assigned DC", SystemFonts.DefaultFont, Brushes.Black, 1, 1);
                return;
            }


            e.Graphics.Clear(Color.White);

            this.Text = dc.name;
            // A negative scale puts larger values higher. For height 515, border 40 and range 0 to
            // 100: yScale = 435 / -100 = -4.35 and yBase = 475, so 100 maps to y 40 and 0 maps to
            // y 475.
            yScale = (pbx.Height - border * 2) / (dataMin - dataMax);
            yBase = -yScale * dataMax + border;

            //limit line
            float linePosition = thresholdLine * yScale + yBase;
            // Shades the flagged side of the line, which is the same side that Affected counts.
            if (getLower)
                e.Graphics.FillRectangle(Brushes.LightGreen, 0, linePosition, pbx.Width, pbx.Height - linePosition);
            else
                e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, pbx.Width, linePosition);

            //markers
            float xH = pbx.Width * 0.33f;
            float xA = pbx.Width * 0.66f;
            // Scatter points shift right by up to 20 px, and box plots sit at the middle of that
            // band.
            float rndHigh = 20f;


            //scatter
            if (sbmi.Checked)
            {
                for (int i = 0; i < dc.numbersA.Count; i++)
                {
                    drawValueAt(dc.numbersA[i], xA + randoms[i] * rndHigh, Pens.Red, e.Graphics);
                }
                for (int i = 0; i < dc.numbersH.Count; i++)
                {
                    drawValueAt(dc.numbersH[i], xH + randoms[i] * rndHigh, Pens.Blue, e.Graphics);
                }
            }


            //default box plots
            else
            {
                Pen pn1 = new Pen(Color.Red, 2);
                Pen pn2 = new Pen(Color.Blue, 2);
                drawBoxPlotAt(dc.statsA, xA + rndHigh / 2, pn1, e.Graphics);
                drawBoxPlotAt(dc.statsH, xH + rndHigh / 2, pn2, e.Graphics);
                // Only the pens created here are disposed; the shared Pens members are not.
                pn1.Dispose();
                pn2.Dispose();
            }

            // The comparisons are strict, so values lying on the line fall into neither count.
            int countAHigher = dc.numbersA.Count(v => v > thresholdLine);
            int countALower = dc.numbersA.Count(v => v < thresholdLine);
            int countHHigher = dc.numbersH.Count(v => v > thresholdLine);
            int countHLower = dc.numbersH.Count(v => v < thresholdLine);

            e.Graphics.DrawLine(Pens.Black, 0, linePosition, pbx.Width, linePosition);

            string txt = thresholdLine + "\r\nA" + countAHigher + " H" + countHHigher;
            // The threshold and the counts above it sit two text lines over the line, and the
            // counts below sit just under it.
            e.Graphics.DrawString(txt, SystemFonts.DefaultFont, Brushes.Black, 4, linePosition - 26);
            txt = "A" + countALower + " H" + countHLower;
            e.Graphics.DrawString(txt, SystemFonts.DefaultFont, Brushes.Black, 4, linePosition + 2);


        }

        void drawBoxPlotAt(stats s, float x, Pen pn, Graphics gr)
        {
            float posMax = s.max * yScale + yBase;
            float posMin = s.min * yScale + yBase;
            float posP75 = s.perc75 * yScale + yBase;
            float posP25 = s.perc25 * yScale + yBase;
            int overhead = 10;

            // posP75 is above posP25 because yScale is negative, so the height comes out positive.
            // The box is 20 px wide and the end caps are 10 px.
            gr.DrawRectangle(pn, x - overhead, posP75, overhead * 2, posP25 - posP75);

            gr.DrawLine(pn, x - overhead / 2, posMax, x + overhead / 2, posMax);
            gr.DrawLine(pn, x - overhead / 2, posMin, x + overhead / 2, posMin);

            gr.DrawLine(pn, x, posMax, x, posP75);
            gr.DrawLine(pn, x, posMin, x, posP25);
        }


        void drawValueAt(float v, float x, Pen pn, Graphics gr)
        {
            float position = v * yScale + yBase;
            int width = 2;
            // Draws a plus-shaped marker 4 px across.
            gr.DrawLine(pn, x - width, position, x + width, position);
            gr.DrawLine(pn, x, position - width, x, position + width);
        }

        private void detailHistogramForm_Resize(object sender, EventArgs e)
        {
            pbx.Refresh();
        }

        private void pbx_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Inverts the paint mapping using the last painted yScale and yBase. With the
                // example above, Y 257.5 gives (257.5 - 475) / -4.35 = 50.
                thresholdLine = (e.Y - yBase) / yScale;
                pbx.Refresh();
            }
        }

        private void lowerALimitTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each limit command loads a stored column limit and the side it flags, then redraws.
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
            // CheckOnClick has already toggled Checked, so the repaint uses the new mode.
            pbx.Refresh();
        }
    }
}
