using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace MCResourcer.Tests
{
    /// <summary>
    /// Points ApplicationData at a temporary folder before anything touches Program, so that no
    /// test reads or writes the real home.
    /// </summary>
    [SetUpFixture]
    public class TestHome
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "mcresourcer-tests-" + Guid.NewGuid().ToString("N"));

        [SetUp]
        public void PointAppData()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        [TearDown]
        public void RemoveAppData()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// A new empty folder under the temporary home.
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Reaches the windows' controls and answers their modal dialogs.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs one of the window's event handlers as its control would.
        /// </summary>
        public static void Raise(Form form, string handler, object sender, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, e });
        }

        /// <summary>
        /// Right-clicks node through the window's handler and clicks item in the menu that the
        /// handler builds and shows.
        /// </summary>
        public static void Choose(Form form, string handler, TreeNode node, string item)
        {
            Raise(form, handler, node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var menu = strips.Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
            menu.Close();
        }

        /// <summary>
        /// Runs action while a timer answers every modal dialog it opens, after running during
        /// inside it; returns the texts of the message boxes among them.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action during = null)
        {
            var texts = new List<string>();
            var timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) texts.Add((string)text.GetValue(f));
                    if (during != null) during();
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
