/*
 * Marks each record that at least one open histogram window flags against its threshold, shows how
 * many there are and draws one stripe per record. Update scans every open detailHistogramForm, and
 * the paint handler needs it to have run first. The other two commands either copy those windows'
 * columns into the main form's test selection or close the windows.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace statFind
{
    public partial class Affected : Form
    {

        /// <summary>
        /// Per-record count of the windows that flag it. It stays null until Update runs, and Paint
        /// checks for that.
        /// </summary>
        int[] affected;
        int countAffected;

        /// <summary>
        /// The cast runs at construction, so the first open form must be a Form1 or creating this
        /// form throws.
        /// </summary>
        Form1 mv = (Form1)Application.OpenForms[0];

        public Affected()
        {
            InitializeComponent();
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Slot j matches position j in each window's filtered values. No window's column may
            // hold more filtered values than the column at index 10 of the main data.
            affected = new int[mv.data[10].numbersFiltered.Count];
            tb.Text = "";
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i] is detailHistogramForm)
                {
                    detailHistogramForm dhf = (detailHistogramForm)Application.OpenForms[i];
                    Form1.dataColumn dc = dhf.dc;
                    //marking affected cells

                    for (int j = 0; j < dc.numbersFiltered.Count; j++)
                    {
                        // The comparisons are strict, so a value equal to the threshold is never
                        // counted.
                        if (dhf.getLower && dc.numbersFiltered[j] < dhf.thresholdLine)  affected[j]++;
                        if (!dhf.getLower && dc.numbersFiltered[j] > dhf.thresholdLine)  affected[j]++;
                    }

                    if (tb.Text.Length > 0) tb.Text += " || ";
                    // Decimal commas become dots, and the conditions are joined by " || ".
                    if (dhf.getLower) tb.Text += dc.name + "<" + dhf.thresholdLine.ToString().Replace(',','.');
                    else tb.Text += dc.name + ">" + dhf.thresholdLine.ToString().Replace(',', '.');
                }
            }

            countAffected = 0;
            for (int i = 0; i < affected.Length; i++)
            {
                if (affected[i] > 0) countAffected++;
            }

            // Example: 30 flagged out of 120 records gives 25 %. With no records the float
            // division yields NaN.
            float percAffected = (float)countAffected / affected.Length;
            percAffected *= 100f;
            this.Text = "Count affected = " + countAffected + " from " + affected.Length + " (" + percAffected.ToString("0") + " %)";
            pbx.Refresh();
        }

        private void pbx_Paint(object sender, PaintEventArgs e)
        {
            if (affected == null)
            {
                e.Graphics.DrawString("Needs update", SystemFonts.DefaultFont, Brushes.Black, 4, 4);
                return;
            }

            int lineThickening = 10;

            for (int i = 0; i < affected.Length; i++)
            {
                //find coordinates
                int row = i / pbx.Width;
                // Records wrap into rows pbx.Width pixels long, each row 10 px high. With a width
                // of 1290, record 1300 lands in row 1 at x 10, y 10.
                int y = row * lineThickening;
                int x = i - row * pbx.Width;

                Pen pn = Pens.LightGray;
                // A record is drawn blue when any window flags it, as it is counted above.
                if (affected[i] > 0) pn = Pens.Blue;

                e.Graphics.DrawLine(pn, x, y, x, y + lineThickening - 1);
            }
        }

        private void selectParametersFromWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears every flag but keeps the list length, then sets only the columns of open
            // histogram windows.
            mv.useForTests = new bool[mv.useForTests.Count].ToList();
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i] is detailHistogramForm)
                {
                    Form1.dataColumn dc = ((detailHistogramForm)Application.OpenForms[i]).dc;
                    int index = mv.data.IndexOf(dc);
                    mv.useForTests[index] = true;
                    mv.pbh.Refresh();
                }
            }
        }

        private void closeAllWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walks backward because closing a form removes it from OpenForms, which would shift
            // the remaining indices.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i] is detailHistogramForm)
                {
                    ((detailHistogramForm)Application.OpenForms[i]).Close();
                }
            }
        }
    }
}
