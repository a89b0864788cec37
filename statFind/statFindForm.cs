/*
 * Loads a table of samples split into groups A and H, scores each parameter by how strongly the
 * two groups differ, and shows the scores as a bar chart. loadFile fills Form1.data with one
 * dataColumn per header field, builds a stats object for each group and takes each group's min and
 * max as limits, then redraws the chart. pbh_Paint turns the p-value from stats.ttest_non_param
 * into bar heights, and a click opens a detail window for the bar under the mouse. The Brute force
 * menu fills a square matrix over pairs of selected parameters, and resultsForm paints it as a
 * red-to-green grid. data and useForTests are parallel lists indexed by parameter, and each load
 * replaces both.
 */
namespace statFind {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: loads a data file and draws one bar per parameter, taller where A and H
    /// differ more.
    /// </summary>
    public partial class Form1 : Form {
        /// <summary>
        /// Replaced wholesale by loadFile. Index k is bar k in the chart and row and column k in
        /// the brute-force matrix.
        /// </summary>
        public List<dataColumn> data = new List<dataColumn>();
        /// <summary>
        /// Parallel to data, with one flag per parameter. A true flag colours the bar blue and lets
        /// that parameter's pairs into the brute-force matrix.
        /// </summary>
        public List<bool> useForTests = new List<bool>();

        /// <summary>
        /// One parameter. numbersFiltered, numbersA and numbersH hold only samples with no missing
        /// value in any column, so index i is the same sample in every column.
        /// </summary>
        public class dataColumn {
            public string name;
            public List<float> numbers = new List<float>();
            public List<float> numbersA = new List<float>();
            public List<float> numbersH = new List<float>();
            public List<float> numbersFiltered = new List<float>();
            /// <summary>
            /// Built from numbersA and numbersH only, so rows with any missing value never reach
            /// these statistics.
            /// </summary>
            public stats statsA;
            public stats statsH;
            /// <summary>
            /// Copied from the min and max of statsA and statsH. They are NaN for a group with no
            /// complete rows, and any comparison with NaN is false.
            /// </summary>
            public float limitBottomAbnormal;
            public float limitTopAbnormal;
            public float limitBottomHealthy;
            public float limitTopHealthy;
        }

        public Form1() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads a ';' separated file: a header, then one sample a line, its group (A, H or other)
        /// first. An empty or non-numeric field is NaN.
        /// </summary>
        public void loadFile(string path) {
            string[] lines = File.ReadAllLines(path);
            // The first header field names the group column and is skipped, so data[c] reads field
            // c + 1 of every line.
            data = lines[0].Split(';').Skip(1).Select(h => new dataColumn { name = h }).ToList();
            for (int l = 1; l < lines.Length; l++) {
                string[] fields = lines[l].Split(';');
                float[] values = new float[data.Count];
                for (int c = 0; c < data.Count; c++) {
                    // A comma decimal separator becomes a dot before invariant parsing, so "1,5"
                    // reads as 1.5. A short line leaves its trailing columns NaN.
                    if (c + 1 >= fields.Length || !float.TryParse(fields[c + 1].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out values[c])) {
                        values[c] = float.NaN;
                    }
                    // numbers keeps every value, NaN included, so its indices follow file lines
                    // rather than complete samples.
                    data[c].numbers.Add(values[c]);
                }
                // A line with any NaN is left out of every filtered list at once, which keeps
                // those lists aligned across columns.
                if (values.Any(float.IsNaN)) {
                    continue;
                }
                // A complete line goes into numbersFiltered whatever its group. The group test is
                // exact and case-sensitive, so only "A" and "H" feed the group lists.
                for (int c = 0; c < data.Count; c++) {
                    data[c].numbersFiltered.Add(values[c]);
                    if (fields[0] == "A") {
                        data[c].numbersA.Add(values[c]);
                    }
                    if (fields[0] == "H") {
                        data[c].numbersH.Add(values[c]);
                    }
                }
            }
            foreach (dataColumn dc in data) {
                dc.statsA = new stats(dc.numbersA);
                dc.statsH = new stats(dc.numbersH);
                dc.limitBottomAbnormal = dc.statsA.min;
                dc.limitTopAbnormal = dc.statsA.max;
                dc.limitBottomHealthy = dc.statsH.min;
                dc.limitTopHealthy = dc.statsH.max;
            }
            // All flags start false after every load.
            useForTests = new bool[data.Count].ToList();
            Text = "statFind - " + Path.GetFileName(path);
            // Forces pbh_Paint to run again with the new data.
            pbh.Refresh();
        }

        /// <summary>
        /// Loads only when the dialog is confirmed; cancelling keeps the current data.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK) {
                loadFile(ofd.FileName);
            }
        }

        private void affectedToolStripMenuItem_Click(object sender, EventArgs e) {
            new Affected().Show();
        }

        /// <summary>
        /// For each pair of parameters selected for tests, the share of A samples that lie outside
        /// the healthy range of either one. Other cells stay 0.
        /// </summary>
        private void bruteForceToolStripMenuItem_Click(object sender, EventArgs e) {
            float[,] resultsMatrix = new float[data.Count, data.Count];
            for (int i = 0; i < data.Count; i++) {
                for (int j = 0; j < data.Count; j++) {
                    // Cells where either parameter is unselected keep the array default of 0.
                    if (!useForTests[i] || !useForTests[j]) {
                        continue;
                    }
                    int count = 0;
                    // Index k lines up in both columns because numbersA holds only complete rows.
                    // The test reads the same for (i, j) and (j, i), so the matrix is symmetric,
                    // and a diagonal cell checks one range alone.
                    for (int k = 0; k < data[i].numbersA.Count; k++) {
                        float vi = data[i].numbersA[k];
                        float vj = data[j].numbersA[k];
                        if (vi < data[i].limitBottomHealthy || vi > data[i].limitTopHealthy || vj < data[j].limitBottomHealthy || vj > data[j].limitTopHealthy) {
                            count++;
                        }
                    }
                    // Example: 10 A samples with 3 outside either range gives 0.3. With no A
                    // samples this is 0/0, which is NaN.
                    resultsMatrix[i, j] = (float)count / data[i].numbersA.Count;
                }
            }
            resultsForm rf = new resultsForm();
            rf.resultsMatrix = resultsMatrix;
            rf.Show();
        }

        /// <summary>
        /// Bar heights are -log10 of the Welch p-value, scaled so the tallest reaches the top; a p
        /// of 0 is drawn full height and a NaN p draws no bar.
        /// </summary>
        private void pbh_Paint(object sender, PaintEventArgs e) {
            if (data.Count == 0) {
                return;
            }
            // Each A/H pair gives a p in [0, 1], so -log10 is 0 or more: p = 1 gives 0 and p =
            // 0.01 gives 2.
            float[] heights = data.Select(dc => -(float)Math.Log10(stats.ttest_non_param(dc.numbersA.ToArray(), dc.numbersH.ToArray()))).ToArray();
            // Infinite and NaN heights are left out so that a p of 0 cannot set the scale. If none
            // remain, the scale is 0.
            float maxH = heights.Where(h => !float.IsInfinity(h) && !float.IsNaN(h)).DefaultIfEmpty(0).Max();
            // Example: an 800-pixel box with 20 parameters gives 40-pixel bars.
            float step = (float)pbh.Width / data.Count;
            for (int k = 0; k < data.Count; k++) {
                float h = float.IsInfinity(heights[k]) ? pbh.Height : heights[k] / maxH * pbh.Height;
                if (!float.IsNaN(h)) {
                    e.Graphics.FillRectangle(useForTests[k] ? Brushes.Blue : Brushes.LightGray, k * step, pbh.Height - h, step, h);
                }
                // The name reads upwards from the bottom of the bar.
                e.Graphics.TranslateTransform(k * step, pbh.Height - 4);
                e.Graphics.RotateTransform(-90);
                e.Graphics.DrawString(data[k].name, SystemFonts.DefaultFont, Brushes.Black, 0, 0);
                // The transform is reset before the next bar, so each translation starts from the
                // origin rather than from the previous rotated frame.
                e.Graphics.ResetTransform();
            }
        }

        private void pbh_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left || data.Count == 0) {
                return;
            }
            detailHistogramForm dhf = new detailHistogramForm();
            // Integer division maps the x pixel back to a bar index: with width 800 and 20
            // parameters, x = 399 picks 399*20/800 = 9.
            dhf.setDC(data[e.X * data.Count / pbh.Width]);
            dhf.Show();
        }
    }

    /// <summary>
    /// Paints a square float matrix as a grid of coloured cells, with the first index along x and
    /// the second along y. resultsMatrix must be set before painting; while it is null, nothing is
    /// drawn.
    /// </summary>
    public class resultsForm : Form {
        public float[,] resultsMatrix;
        private IContainer components = null;
        private PictureBox pbx;

        public resultsForm() {
            InitializeComponent();
        }

        private void pbx_Click(object sender, EventArgs e) {
        }

        private void pbx_Paint(object sender, PaintEventArgs e) {
            if (resultsMatrix == null) {
                return;
            }
            // The matrix is taken as square: a 20 by 20 array has Length 400, which gives 20
            // channels.
            int channels = (int)Math.Sqrt(resultsMatrix.Length);
            float step = (float)pbx.Width / channels;
            // Zero cells never set the floor.
            float min = float.MaxValue;
            float maxV = 0.0f;
            for (int xx = 0; xx < channels; xx++) {
                for (int yy = 0; yy < channels; yy++) {
                    if (resultsMatrix[xx, yy] < min && resultsMatrix[xx, yy] != 0.0f) {
                        min = resultsMatrix[xx, yy];
                    }
                    if (maxV < resultsMatrix[xx, yy]) {
                        maxV = resultsMatrix[xx, yy];
                    }
                }
            }
            // rn maps min to 0 and maxV to 2, so nonzero cells get rVal from 0 to 2. Zero cells
            // lie below min, come out negative, are clamped to 0 and share the min colour.
            float range = maxV - min;
            float rn = 2.0f / range;
            for (int xx = 0; xx < channels; xx++) {
                for (int yy = 0; yy < channels; yy++) {
                    float xPos = xx * step;
                    float yPos = yy * step;
                    float val = resultsMatrix[xx, yy];
                    float rVal = (val - min) * rn;
                    if (rVal < 0) {
                        rVal = 0;
                    }
                    // rVal from 0 to 2 becomes green from 0 to 254.
                    int iVal = (int)(rVal * 127);
                    int iRedVal = 0;
                    // Only the lower half gets a red component, fading from 128 at min to near
                    // 0 at the midpoint. Examples: min gives (128,0,0), the midpoint gives
                    // (0,127,0), maxV gives (0,254,0).
                    if (rVal < 1) {
                        iRedVal = 128 - iVal;
                    }
                    // These clamps keep both channels within 0 to 255, since Color.FromArgb throws
                    // outside that range.
                    if (iRedVal < 0) {
                        iRedVal = 0;
                    }
                    if (iRedVal > 255) {
                        iRedVal = 255;
                    }
                    if (iVal > 255) {
                        iVal = 255;
                    }
                    if (iVal < 0) {
                        iVal = 0;
                    }
                    // A new brush is made for each cell and disposed right after the fill, so GDI
                    // handles are not held across the loop.
                    Brush boxBrush = new SolidBrush(Color.FromArgb(255, iRedVal, iVal, 0));
                    e.Graphics.FillRectangle(boxBrush, xPos, yPos, step, step);
                    boxBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Repaints on resize so that the cell size, taken from the current width, follows the box.
        /// </summary>
        private void pbx_Resize(object sender, EventArgs e) {
            pbx.Refresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one white PictureBox that fills the form and sends its Click, Paint and Resize
        /// events to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            this.pbx = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbx)).BeginInit();
            this.SuspendLayout();
            // 
            // pbx
            // 
            this.pbx.BackColor = System.Drawing.Color.White;
            this.pbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbx.Location = new System.Drawing.Point(0, 0);
            this.pbx.Name = "pbx";
            this.pbx.Size = new System.Drawing.Size(792, 683);
            this.pbx.TabIndex = 0;
            this.pbx.TabStop = false;
            this.pbx.Click += new System.EventHandler(this.pbx_Click);
            this.pbx.Paint += new System.Windows.Forms.PaintEventHandler(this.pbx_Paint);
            this.pbx.Resize += new System.EventHandler(this.pbx_Resize);
            // 
            // resultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 683);
            this.Controls.Add(this.pbx);
            this.Name = "resultsForm";
            this.Text = "bruteForceResultsForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbx)).EndInit();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Summary statistics of one list of floats, skipping NaN, plus static helpers for the
    /// two-sample test used by the chart. The constructor does all the work, and ordered keeps the
    /// sorted values for getPercentile.
    /// </summary>
    public class stats {
        public List<float> dataCache;
        /// <summary>
        /// Sorted non-NaN values. It is set only when more than two are present and is null
        /// otherwise.
        /// </summary>
        private float[] ordered;
        public string channelName { get; set; }
        public string markerInfo { get; set; }
        public int dataStart { get; set; }
        public int dataEnd { get; set; }
        public int n { get; set; }
        public int nNAN { get; set; }
        public float avg { get; set; }
        public float min { get; set; }
        public float max { get; set; }
        /// <summary>
        /// med, the percentiles, range and kurtosis keep their default of 0 unless the constructor
        /// saw more than two non-NaN values, and dev is then NaN.
        /// </summary>
        public float med { get; set; }
        public float dev { get; set; }
        public float perc25 { get; set; }
        public float perc75 { get; set; }
        public float perc90 { get; set; }
        public float perc95 { get; set; }
        public float perc99 { get; set; }
        public float perc98 { get; set; }
        public float perc99_9 { get; set; }
        public float perc99_99 { get; set; }
        public float perc99_999 { get; set; }
        public float sum { get; set; }
        public float range { get; set; }
        public float kurtosis { get; set; }

        /// <summary>
        /// Returns the lower-tail probability of a standard normal deviate z, using piecewise
        /// polynomials in |z|/2. y is the central two-sided mass: it is 0 at z = 0 and fixed at 1
        /// once |z| ≥ 6. The result is (1 + y)/2 for positive z and (1 - y)/2 otherwise, so
        /// Gauss(0) = 0.5 and Gauss(z) + Gauss(-z) = 1. A NaN z gives NaN.
        /// </summary>
        public static double Gauss(double z)
        {
            double z2, y;
            if (z == 0) {
                y = 0;
            } else {
                z2 = Math.Abs(z) / 2.0;
                if (z2 >= 3.0) {
                    y = 1;
                } else if (z2 < 1.0) {
                    double w = z2 * z2;
                    y = ((((((((0.000124818987 * w
                             - 0.001075204047) * w + 0.005198775019) * w
                             - 0.019198292004) * w + 0.059054035642) * w
                             - 0.151968751364) * w + 0.319152932694) * w
                             - 0.5319230073) * w + 0.797884560593) * z2 * 2.0;
                } else {
                    z2 -= 2.0;
                    y = (((((((((((((-0.000045255659 * z2
                                   + 0.000152529290) * z2 - 0.000019538132) * z2
                                   - 0.000676904986) * z2 + 0.001390604284) * z2
                                   - 0.000794620820) * z2 - 0.002034254874) * z2
                                   + 0.006549791214) * z2 - 0.010557625006) * z2
                                   + 0.011630447319) * z2 - 0.009279453341) * z2
                                   + 0.005353579108) * z2 - 0.002141268741) * z2
                                   + 0.000535310849) * z2 + 0.999936657524;
                }
            }
            return z > 0.0 ? ((y + 1.0) / 2.0) : ((1.0 - y) / 2.0);
        }

        /// <summary>
        /// Returns a two-sided p-value for t with df degrees of freedom. t is turned into a roughly
        /// normal deviate x, and the result 2*Gauss(-x) adds both tails. t is squared first, so its
        /// sign does not matter.
        /// </summary>
        public static double Student(double t, double df)
        {
            t *= t;
            double y, b;
            double x = t / df;
            b = x + 1;
            // For a tiny t²/df, log(1 + x) is close to x, so x is kept as it is.
            if (x > 1E-6) {
                x = Math.Log(b);
            }
            y = df - 0.5;
            b = 48.0 * y * y;
            x = y * x;
            x = (((((-0.4 * x - 3.3) * x - 24.0) * x - 85.5) /
                (0.8 * x * x + 100.0 + b) + x + 3.0) / b + 1.0) * Math.Sqrt(x);
            return 2.0 * Gauss(-x);
        }

        /// <summary>
        /// Two-sample statistic with separate variances: z is the mean difference over sqrt(sx/nx +
        /// sy/ny), and df is the Welch–Satterthwaite estimate. Both go to Student for the p-value.
        /// An array with fewer than two values makes its variance 0/0, so the result is NaN, which
        /// pbh_Paint draws as no bar.
        /// </summary>
        public static float ttest_non_param(float[] x, float[] y)
        {
            double xbar = 0, ybar = 0;
            for (int i = 0; i < x.Length; i++) {
                xbar += x[i];
            }
            for (int i = 0; i < y.Length; i++) {
                ybar += y[i];
            }
            int nx = x.Length, ny = y.Length;
            double xbarc = xbar / nx, ybarc = ybar / ny;
            double devx = 0.0, devy = 0.0;

            for (int i = 0; i < nx; i++) {
                devx += ((x[i] - xbarc) * (x[i] - xbarc));
            }
            for (int i = 0; i < ny; i++) {
                devy += ((y[i] - ybarc) * (y[i] - ybarc));
            }

            double sx = devx / (nx - 1), sy = devy / (ny - 1);   // Calculate variance

            double z = (xbarc - ybarc) / Math.Sqrt(sx / nx + sy / ny);
            double df_num = (sx / nx + sy / ny) * (sx / nx + sy / ny);
            double df_den = ((sx / nx) * (sx / nx) / (nx - 1) + (sy / ny) * (sy / ny) / (ny - 1));
            double df = df_num / df_den;

            return (float)Student(z, df);
        }

        /// <summary>
        /// Tab-separated summary in the current culture's number format.
        /// </summary>
        public override string ToString() {
            return "N:" + n + "\tAVG:" + avg + "\tMIN:" + min + "\tMAX:" + max + "\tSTD:" + dev + "\tP25:" + perc25 + "\tMED:" + med + "\tP75:" + perc75 + "\tP90:" + perc90 + "\tP95:" + perc95 + "\tSUM:" + sum + "\tRNG:" + range + "\tKUR:" + kurtosis;
        }

        /// <summary>
        /// Same fields, each formatted with the given numeric format string, for example "F2".
        /// </summary>
        public string ToString(string format) {
            return "N:" + n.ToString(format) + "\tAVG:" + avg.ToString(format) + "\tMIN:" + min.ToString(format) + "\tMAX:" + max.ToString(format) + "\tSTD:" + dev.ToString(format) + "\tP25:" + perc25.ToString(format) + "\tMED:" + med.ToString(format) + "\tP75:" + perc75.ToString(format) + "\tP90:" + perc90.ToString(format) + "\tP95:" + perc95.ToString(format) + "\tSUM:" + sum.ToString(format) + "\tRNG:" + range.ToString(format) + "\tKUR:" + kurtosis.ToString(format);
        }

        /// <summary>
        /// Index is floor(n*perc/100), at most n - 1. For example, n = 10 and perc 25 gives index
        /// 2. Returns 0 when n was 2 or less, since ordered is then null.
        /// </summary>
        public float getPercentile(float perc) {
            if (ordered == null) {
                return 0;
            }
            int n = ordered.Length;
            int t = (int)(n * perc / 100.0f);
            return ordered[Math.Min(t, n - 1)];
        }

        /// <summary>
        /// Counts NaN and non-NaN entries separately. sum uses every entry, so one NaN makes it
        /// NaN. Mean, min and max need one real value; the spread and order statistics need three.
        /// </summary>
        public stats(List<float> data) {
            sum = data.Sum();
            n = data.Count(r => !float.IsNaN(r));
            nNAN = data.Count(r => float.IsNaN(r));

            if (n > 0) {
                avg = data.Where(r => !float.IsNaN(r)).Average();
                max = data.Where(r => !float.IsNaN(r)).Max();
                min = data.Where(r => !float.IsNaN(r)).Min();
            } else {
                avg = float.NaN;
                max = float.NaN;
                min = float.NaN;
            }

            dev = float.NaN;

            if (n > 2) {
                float devali = 0;

                dev = 0.0f;

                for (int i = 0; i < data.Count; i++) {
                    if (!float.IsNaN(data[i])) {
                        float v = data[i] - avg;
                        float val = v * v;
                        dev += val;
                        devali += val * val;
                    }
                }
                // Population deviation: squares are divided by n, not n - 1. Example: 1, 2, 3
                // gives mean 2, squares 1, 0, 1 and dev sqrt(2/3) ≈ 0.816.
                dev = (float)Math.Sqrt(dev / n);

                // kurtosis is the fourth central moment over dev⁴, with 3 not subtracted. For 1,
                // 2, 3 it is (2/3)/(4/9) = 1.5.
                float t = devali / n;
                kurtosis = t / (dev * dev * dev * dev);
                range = max - min;

                ordered = data.Where(r => !float.IsNaN(r)).OrderBy(x => x).ToArray();
                int nn = ordered.Length;

                // Both branches index percentiles by floor(nn * p). Example: nn = 4 gives median
                // (o[1] + o[2])/2, perc25 o[1] and perc75 o[3]; nn = 5 gives median o[2], perc25
                // o[1] and perc75 o[3].
                if (nn % 2 == 0) {
                    int halfn = nn / 2;
                    med = (ordered[halfn - 1] + ordered[halfn]) / 2.0f;
                    perc25 = ordered[(int)(nn * 0.25f)];
                    perc75 = ordered[(int)(nn * 0.75f)];
                    perc90 = ordered[(int)(nn * 0.9f)];
                    perc95 = ordered[(int)(nn * 0.95f)];
                    perc98 = ordered[(int)(nn * 0.98f)];
                    perc99 = ordered[(int)(nn * 0.99f)];
                    perc99_9 = ordered[(int)(nn * 0.999f)];
                    perc99_99 = ordered[(int)(nn * 0.9999f)];
                    perc99_999 = ordered[(int)(nn * 0.99999f)];
                } else {
                    med = ordered[nn / 2];
                    perc25 = ordered[nn / 4];
                    perc75 = ordered[(int)(nn * 0.75f)];
                    perc90 = ordered[(int)(nn * 0.9f)];
                    perc95 = ordered[(int)(nn * 0.95f)];
                    perc98 = ordered[(int)(nn * 0.98f)];
                    perc99 = ordered[(int)(nn * 0.99f)];
                    perc99_9 = ordered[(int)(nn * 0.999f)];
                    perc99_99 = ordered[(int)(nn * 0.9999f)];
                    perc99_999 = ordered[(int)(nn * 0.99999f)];
                }
            }
        }
    }

}
