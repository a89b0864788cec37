/*
 * Drives the statFind windows through xUnit by invoking menu clicks and protected Control methods
 * through reflection, then checks loaded data, rendered pixels and Application.OpenForms. Each
 * test gets a fresh, shown Form1, and Dispose closes every open form, so tests assume new windows
 * are appended after it; this shared global list is why parallel runs are disabled. Private fields
 * are read by name, so renaming a designer field breaks tests at run time, not compile time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using statFind;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace statFind.Tests
{
    public class FormTests : IDisposable
    {
        static readonly string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../statFind/data/example.csv");

        Form1 mv = new Form1();

        public FormTests()
        {
            // Showing the form gives the picture box a real size, which click positions and
            // snapshots depend on.
            mv.Show();
        }

        public void Dispose()
        {
            // Runs downward because closing a form removes it from OpenForms and shifts later
            // indices.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Application.OpenForms[i].Close();
            }
        }

        static T field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        static void click(Form form, string menuItem)
        {
            field<ToolStripMenuItem>(form, menuItem).PerformClick();
        }

        static void mouse(Control c, string evt, int x, int y)
        {
            // Calls the protected OnMouseClick or OnMouseMove directly, raising the event as a
            // left single click at (x, y).
            typeof(Control).GetMethod(evt, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static Bitmap snapshot(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        detailHistogramForm openDetail(int k)
        {
            int before = Application.OpenForms.Count;
            // Aims at the centre of bar k: with an 800-pixel box and 12 columns, k = 3 gives 3.5 ×
            // 800 / 12 ≈ 233. Exactly one form must open, read at the old count because new forms
            // are appended.
            mouse(mv.pbh, "OnMouseClick", (int)((k + 0.5f) * mv.pbh.Width / mv.data.Count), mv.pbh.Height / 2);
            Assert.Equal(before + 1, Application.OpenForms.Count);
            return (detailHistogramForm)Application.OpenForms[before];
        }

        [Fact]
        public void StartRunsTheMainFormWithItsMenu()
        {
            // Main builds its own Form1, so the test's form closes first; Main then blocks in
            // Application.Run until the Idle handler reads the menu and closes the window.
            mv.Close();
            string[] menu = null;
            EventHandler idle = (s, e) =>
            {
                Form first = Application.OpenForms[0];
                menu = (first as Form1)?.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                first.Close();
            };
            Application.Idle += idle;
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            Application.Idle -= idle;
            Assert.Equal(new[] { "Open", "Affected", "Brute force" }, menu);
        }

        [Fact]
        public void LoadingTheExampleFillsOneColumnPerParameter()
        {
            mv.loadFile(example);
            Assert.Equal(12, mv.data.Count);
            Assert.Equal(new bool[12], mv.useForTests);
            Assert.Contains("example.csv", mv.Text);
            Form1.dataColumn crp = mv.data[1];
            Assert.Equal("CRP", crp.name);
            // 32 raw values shrink to 30 usable rows, 14 in group A and 14 in H, so two usable
            // rows fall in neither group.
            Assert.Equal(new[] { 32, 30, 14, 14 }, new[] { crp.numbers.Count, crp.numbersFiltered.Count, crp.numbersA.Count, crp.numbersH.Count });
            Assert.Equal(new[] { 8.2f, 14.4f, 1.3f, 5.0f }, new[] { crp.limitBottomAbnormal, crp.limitTopAbnormal, crp.limitBottomHealthy, crp.limitTopHealthy });
            Assert.Equal(14, crp.statsA.n);
            Assert.All(mv.data, dc => Assert.Equal(30, dc.numbersFiltered.Count));
        }

        [Fact]
        public void MissingNonNumericAndDecimalCommaFields()
        {
            string path = Path.GetTempFileName();
            // The first column is the group label and yields no parameter; "1,5" tests the decimal
            // comma, "x" and the empty field become NaN, and Z is neither A nor H.
            File.WriteAllLines(path, new[] { "g;p;q", "A;1,5;2", "H;x;3", "H;2.5;4", "Z;3;5", "A;;6" });
            mv.loadFile(path);
            File.Delete(path);
            Assert.Equal(new[] { "p", "q" }, mv.data.Select(dc => dc.name));
            Assert.Equal(new[] { 1.5f, float.NaN, 2.5f, 3f, float.NaN }, mv.data[0].numbers);
            Assert.Equal(new[] { 1.5f, 2.5f, 3f }, mv.data[0].numbersFiltered);
            // Rows with NaN in p are also gone from q (its 3 and 6), while the Z row's 5 stays
            // filtered but in neither group.
            Assert.Equal(new[] { 2f, 4f, 5f }, mv.data[1].numbersFiltered);
            Assert.Equal(new[] { 2f }, mv.data[1].numbersA);
            Assert.Equal(new[] { 4f }, mv.data[1].numbersH);
        }

        [Fact]
        public void OverviewBarsFollowThePValueAndTheSelection()
        {
            mv.loadFile(example);
            mv.useForTests[1] = true;
            Bitmap bmp = snapshot(mv.pbh);
            Func<int, int, Color> at = (k, y) => bmp.GetPixel((int)((k + 0.5f) * bmp.Width / 12), y);
            // CRP's p is 0: the full height, blue as selected. Na's p is near 1: no bar half way up.
            Assert.Equal(Color.Blue.ToArgb(), at(1, 2).ToArgb());
            // Column 0 is unselected, so its bar at the bottom edge is light gray.
            Assert.Equal(Color.LightGray.ToArgb(), at(0, bmp.Height - 2).ToArgb());
            Assert.Equal(Color.White.ToArgb(), at(9, bmp.Height / 2).ToArgb());
        }

        [Fact]
        public void ClickOnABarOpensItsDetailWindow()
        {
            mv.loadFile(example);
            detailHistogramForm dhf = openDetail(3);
            Assert.Same(mv.data[3], dhf.dc);
        }

        [Fact]
        public void DetailPresetsDragAndScatter()
        {
            mv.loadFile(example);
            detailHistogramForm dhf = openDetail(1);
            Form1.dataColumn dc = dhf.dc;
            // Each preset names a menu item, the limit it should set and the expected getLower,
            // true for both bottom limits.
            var presets = new[]
            {
                Tuple.Create("highATToolStripMenuItem", dc.limitTopAbnormal, false),
                Tuple.Create("lowHTToolStripMenuItem", dc.limitBottomHealthy, true),
                Tuple.Create("highHTToolStripMenuItem", dc.limitTopHealthy, false),
                Tuple.Create("lowerALimitTToolStripMenuItem", dc.limitBottomAbnormal, true),
            };
            foreach (var preset in presets)
            {
                click(dhf, preset.Item1);
                Assert.Equal(preset.Item2, dhf.thresholdLine);
                Assert.Equal(preset.Item3, dhf.getLower);
            }
            PictureBox pbx = field<PictureBox>(dhf, "pbx");
            // The counts written left of the groups read the same in box-plot and scatter mode.
            Bitmap box = snapshot(pbx);
            click(dhf, "sbmi");
            Bitmap scatter = snapshot(pbx);
            for (int x = 0; x < pbx.Width / 4; x++)
                for (int y = 0; y < pbx.Height; y++)
                    Assert.Equal(scatter.GetPixel(x, y), box.GetPixel(x, y));
            mouse(pbx, "OnMouseMove", 10, pbx.Height / 2);
            // A drag at mid-height must set the threshold to the middle of dataMin..dataMax, to
            // one decimal place.
            Assert.Equal((dhf.dataMin + dhf.dataMax) / 2, dhf.thresholdLine, 1);
        }

        [Fact]
        public void AffectedUpdatesSelectsAndClosesTheDetailWindows()
        {
            mv.loadFile(example);
            click(openDetail(0), "highHTToolStripMenuItem");
            click(openDetail(11), "lowHTToolStripMenuItem");
            click(mv, "affectedToolStripMenuItem");
            Affected affected = (Affected)Application.OpenForms[3];
            click(affected, "refreshToolStripMenuItem");
            // Refresh joins the open detail thresholds with ||: 11 of 30 rows meet either, and 11
            // / 30 = 36.7 % shows as 37.
            Assert.Equal("Count affected = 11 from 30 (37 %)", affected.Text);
            Assert.Equal("Glucose>6.3 || Albumin<35.7", field<TextBox>(affected, "tb").Text);
            Bitmap strip = snapshot(field<PictureBox>(affected, "pbx"));
            Assert.Equal(11, Enumerable.Range(0, 30).Count(x => strip.GetPixel(x, 0).ToArgb() == Color.Blue.ToArgb()));
            click(affected, "selectParametersFromWindowsToolStripMenuItem");
            Assert.Equal(new[] { 0, 11 }, Enumerable.Range(0, 12).Where(k => mv.useForTests[k]));
            click(affected, "closeAllWindowsToolStripMenuItem");
            Assert.Equal(new Form[] { mv, affected }, Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void BruteForceSharesOfASamplesOutsideTheHealthyRange()
        {
            mv.loadFile(example);
            mv.useForTests[0] = mv.useForTests[11] = true;
            click(mv, "bruteForceToolStripMenuItem");
            float[,] m = ((resultsForm)Application.OpenForms[1]).resultsMatrix;
            // Entries are fractions of the 14 A samples: 10/14 and 6/14 alone on the diagonal,
            // 11/14 for the pair in either order, 0 wherever unselected column 3 appears.
            Assert.Equal(new[] { 10 / 14f, 11 / 14f, 11 / 14f, 6 / 14f, 0f, 0f }, new[] { m[0, 0], m[0, 11], m[11, 0], m[11, 11], m[0, 3], m[3, 3] });
        }
    }
}
