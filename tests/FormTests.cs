using System;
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
        static readonly string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_statFind/data/example.csv");

        Form1 mv = new Form1();

        public FormTests()
        {
            mv.Show();
        }

        public void Dispose()
        {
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
            typeof(Control).GetMethod(evt, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        detailHistogramForm openDetail(int k)
        {
            int before = Application.OpenForms.Count;
            mouse(mv.pbh, "OnMouseClick", (int)((k + 0.5f) * mv.pbh.Width / mv.data.Count), mv.pbh.Height / 2);
            Assert.Equal(before + 1, Application.OpenForms.Count);
            return (detailHistogramForm)Application.OpenForms[before];
        }

        [Fact]
        public void StartRunsTheMainFormWithItsMenu()
        {
            mv.Close();
            string[] menu = null;
            EventHandler idle = (s, e) =>
            {
                menu = field<MenuStrip>((Form1)Application.OpenForms[0], "menuStrip1").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Application.OpenForms[0].Close();
            };
            Application.Idle += idle;
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            Application.Idle -= idle;
            Assert.Equal(new[] { "Open", "Affected", "Brute force" }, menu);
        }
    }
}
