/*
 * Tests the start window and Program's choice of the latest installed version. SetUp deletes
 * Program.DEF_ROOT and points Program.ROOT at it, and Install makes empty version folders under
 * it. TearDown disposes the window if one was opened and resets the static open flag and the
 * private static creater flag, the latter by reflection. One test runs Program.Main itself, with a
 * timer filling and closing its windows.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace MCResourcer.Tests
{
    [TestFixture]
    public class StarterTests
    {
        /// <summary>
        /// Stays null in tests that only call Program, so TearDown checks it before disposing.
        /// </summary>
        Starter form;

        [SetUp]
        public void ClearDefaultFolder()
        {
            // A recursive delete removes versions installed by an earlier test, which would
            // otherwise change the latest version found.
            if (Directory.Exists(Program.DEF_ROOT)) Directory.Delete(Program.DEF_ROOT, true);
            Program.ROOT = Program.DEF_ROOT;
        }

        [TearDown]
        public void CloseStarter()
        {
            if (form != null) form.Dispose();
            form = null;
            Program.open = false;
            // creater is private, so it is reached by reflection.
            typeof(Program).GetField("creater", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        static void Install(params string[] versions)
        {
            // Empty folders are enough: the cases below show the version is taken from folder
            // names.
            foreach (string v in versions) Directory.CreateDirectory(Path.Combine(Program.DEF_ROOT, "versions", v));
        }

        Starter OpenStarter()
        {
            form = new Starter();
            form.Show();
            return form;
        }

        [Test]
        public void ShowsTheFolderAndItsLatestVersion()
        {
            // Checks that DEF_ROOT lies under the temporary home, so the delete in SetUp never
            // touches a real folder.
            StringAssert.StartsWith(TestHome.Dir, Program.DEF_ROOT);
            OpenStarter();
            Assert.AreEqual(Program.DEF_ROOT, Ui.Get<TextBox>(form, "MinecraftRootDir").Text);
            // With no version folders the version box is empty.
            Assert.AreEqual("", Ui.Get<TextBox>(form, "MinecraftVer").Text);
            // Disposed before reopening, so the next window reads the versions installed after it.
            form.Dispose();

            Install("1.19.2", "1.20", "1.21");
            OpenStarter();
            Assert.AreEqual("1.21", Ui.Get<TextBox>(form, "MinecraftVer").Text);
        }

        /// <summary>
        /// The order of the folders does not matter, 1.20.1 beats 1.20 by its extra part, and 1.10
        /// beats 1.9 because parts compare as numbers. Names with a non-number part are skipped,
        /// and with none left the result is "0.0".
        /// </summary>
        [TestCase(new[] { "1.19.2", "1.20", "1.21" }, "1.21")]
        [TestCase(new[] { "1.21", "1.20", "1.19.2" }, "1.21")]
        [TestCase(new[] { "1.20.1", "1.20" }, "1.20.1")]
        [TestCase(new[] { "1.10", "1.9" }, "1.10")]
        [TestCase(new[] { "1.20-pre1", "fabric-loader-1.20", "1.19" }, "1.19")]
        [TestCase(new[] { "1.20-pre1", "latest" }, "0.0")]
        public void LatestVersionComparesThePartsAsNumbers(string[] folders, string latest)
        {
            Install(folders);
            Assert.AreEqual(latest, Program.GetMinecraftLatestVersion());
        }

        [Test]
        public void OpenStoresTheBoxesAndAsksForTheEditor()
        {
            Install("1.20");
            OpenStarter();
            Ui.Get<TextBox>(form, "PackPath").Text = "pack";

            Assert.IsEmpty(Ui.Answer(() => Ui.Click(form, "Open")));

            // Open copies the root, version and pack boxes into Program's static fields.
            Assert.AreEqual(Program.DEF_ROOT, Program.ROOT);
            Assert.AreEqual("1.20", Program.VERSION);
            Assert.AreEqual("pack", Program.PACK);
            Assert.IsTrue(Program.open);
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void OpenOnAMissingFolderShowsItsError()
        {
            OpenStarter();
            // A root that does not exist under the temporary home.
            Ui.Get<TextBox>(form, "MinecraftRootDir").Text = Path.Combine(TestHome.Dir, "missing");

            var messages = Ui.Answer(() => Ui.Click(form, "Open"));

            CollectionAssert.AreEqual(new[] { "The minecraft ROOT directory is NOT exists." }, messages);
            Assert.IsFalse(Program.open);
            // After the error the window stays open, and open stays false.
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void MainOpensTheEditorOnTheChosenFolderWithNoDefaultFolder()
        {
            // A root apart from DEF_ROOT, which SetUp deleted; version 1.20 already has a data
            // folder.
            string root = TestHome.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "versions", "1.20", "data"));
            Directory.CreateDirectory(Path.Combine(root, "resourcepacks", "p"));
            MCResourcer editor = null;
            // Counts the ticks on which a Starter is seen. Only the first is filled and opened,
            // every later one is closed, and the test expects exactly two.
            int starters = 0;
            // Invoke blocks until Main returns, so only a timer running on Main's message loop can
            // work the windows.
            var timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is Starter && starters++ == 0)
                    {
                        Ui.Get<TextBox>(f, "MinecraftRootDir").Text = root;
                        Ui.Get<TextBox>(f, "MinecraftVer").Text = "1.20";
                        Ui.Get<TextBox>(f, "PackPath").Text = Path.Combine(root, "resourcepacks", "p");
                        Ui.Click(f, "Open");
                    }
                    else
                    {
                        // The editor, then the second start window, or any message box.
                        if (f is MCResourcer) editor = (MCResourcer)f;
                        f.Close();
                    }
                }
            };
            timer.Start();
            // Main is private and static, so it is invoked by reflection; it returns once the
            // timer has closed its windows.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Dispose();

            Assert.IsNotNull(editor);
            // The editor's PackPath box shows the pack chosen in the start window.
            Assert.AreEqual(Path.Combine(root, "resourcepacks", "p"), Ui.Get<TextBox>(editor, "PackPath").Text);
            Assert.AreEqual(2, starters);
        }

        [Test]
        public void CreateAsksForTheCreator()
        {
            Install("1.20");
            OpenStarter();
            var version = Ui.Get<TextBox>(form, "MinecraftVer");
            version.Text = "9.9";
            // An unknown version gives this error and leaves creater false.
            CollectionAssert.AreEqual(new[] { "The minecraft version directory is NOT exists." }, Ui.Answer(() => Ui.Click(form, "Create")));
            Assert.IsFalse((bool)typeof(Program).GetField("creater", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Assert.IsTrue(form.Visible);

            version.Text = "1.20";
            Assert.IsEmpty(Ui.Answer(() => Ui.Click(form, "Create")));

            // A known version sets creater and hides the window.
            Assert.IsTrue((bool)typeof(Program).GetField("creater", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void BrowseButtonsFillTheirBoxOnOkOnly()
        {
            OpenStarter();
            var root = Ui.Get<TextBox>(form, "MinecraftRootDir");
            var pack = Ui.Get<TextBox>(form, "PackPath");
            string other = TestHome.NewFolder();

            // Cancel leaves the root box unchanged, while OK fills it with Program.APPDATA.
            Ui.Answer(() => Ui.Click(form, "MinecraftRootDirFind"), DialogResult.Cancel);
            Assert.AreEqual(Program.DEF_ROOT, root.Text);
            Ui.Answer(() => Ui.Click(form, "MinecraftRootDirFind"));
            Assert.AreEqual(Program.APPDATA, root.Text);

            string before = pack.Text;
            // during sets SelectedPath inside the open dialog before it is answered, so the Cancel
            // case shows that a selection is ignored.
            Ui.Answer(() => Ui.Click(form, "FindPack"), DialogResult.Cancel, () => Ui.Get<FolderBrowserDialog>(form, "PackFind").SelectedPath = other);
            Assert.AreEqual(before, pack.Text);
            Ui.Answer(() => Ui.Click(form, "FindPack"), DialogResult.OK, () => Ui.Get<FolderBrowserDialog>(form, "PackFind").SelectedPath = other);
            Assert.AreEqual(other, pack.Text);
        }
    }
}
