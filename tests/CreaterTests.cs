/*
 * Tests the pack-creation window against a fresh folder set as Program.ROOT for each test, with an
 * empty resourcepacks folder inside it and "My Pack" typed as the pack name. Each test clicks a
 * button through Ui, answers any message boxes with Ui.Answer and checks the texts it returns. It
 * then checks the folders and files on disk along with Program's static open and starter flags.
 * TearDown resets those two flags because they are static and would otherwise carry one test's
 * result into the next.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace MCResourcer.Tests
{
    [TestFixture]
    public class CreaterTests
    {
        /// <summary>
        /// The resourcepacks folder under this test's root; the window is expected to make each
        /// pack folder inside it.
        /// </summary>
        string packs;
        Creater form;

        [SetUp]
        public void OpenCreater()
        {
            // A new root for every test keeps a pack made by an earlier test from making "My Pack"
            // already exist.
            Program.ROOT = TestHome.NewFolder();
            packs = Path.Combine(Program.ROOT, "resourcepacks");
            Directory.CreateDirectory(packs);
            form = new Creater();
            form.Show();
            // Typing the name is enough to update the Path label and Program.PACK, as the first
            // test checks without any further step.
            Ui.Get<TextBox>(form, "PackName").Text = "My Pack";
        }

        [TearDown]
        public void CloseCreater()
        {
            form.Dispose();
            Program.open = false;
            Program.starter = false;
        }

        [Test]
        public void PackNameShowsThePacksPath()
        {
            // The expected path is joined with backslashes, so the label and Program.PACK must use
            // exactly that separator, e.g. ROOT + "\resourcepacks\My Pack".
            Assert.AreEqual(Program.ROOT + "\\resourcepacks\\My Pack", Ui.Get<Label>(form, "Path").Text);
            Assert.AreEqual(Program.ROOT + "\\resourcepacks\\My Pack", Program.PACK);
        }

        [Test]
        public void SubmitMakesThePackFolderAndItsMcMeta()
        {
            // The text has CRLF line breaks and is compared exactly with the written file, so
            // Submit must write the box's text unchanged.
            string meta = "{\r\n  \"pack\": { \"pack_format\": 15, \"description\": \"Mine\" }\r\n}";
            Ui.Get<TextBox>(form, "McMeta").Text = meta;

            // An empty list means Submit showed no message box at all.
            Assert.IsEmpty(Ui.Answer(() => Ui.Click(form, "Submit")));

            Assert.IsTrue(Directory.Exists(Path.Combine(packs, "My Pack", "assets", "minecraft")));
            Assert.AreEqual(meta, File.ReadAllText(Path.Combine(packs, "My Pack", "pack.mcmeta")));
            // On success the window sets Program.open and is hidden, not disposed.
            Assert.IsTrue(Program.open);
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void SubmitOnAnExistingPackShowsTheErrorAndOverwritesNothing()
        {
            // A pack folder holding a known pack.mcmeta, so the test can show that nothing is
            // written over.
            Directory.CreateDirectory(Path.Combine(packs, "My Pack"));
            File.WriteAllText(Path.Combine(packs, "My Pack", "pack.mcmeta"), "old");
            Ui.Get<TextBox>(form, "McMeta").Text = "new";

            var messages = Ui.Answer(() => Ui.Click(form, "Submit"));

            CollectionAssert.AreEqual(new[] { "The resourcepack is ALREADY exists." }, messages);
            Assert.AreEqual("old", File.ReadAllText(Path.Combine(packs, "My Pack", "pack.mcmeta")));
            // No assets folder proves Submit stops before creating anything, not only before
            // writing the meta file.
            Assert.IsFalse(Directory.Exists(Path.Combine(packs, "My Pack", "assets")));
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void PathCopyPutsThePacksPathOnTheClipboard()
        {
            var messages = Ui.Answer(() => Ui.Click(form, "PathCopy"));

            CollectionAssert.AreEqual(new[] { "Copied!" }, messages);
            Assert.AreEqual(Program.PACK, Clipboard.GetText());
        }

        [Test]
        public void CancelClosesAndAsksForTheStartWindow()
        {
            // Cancel shows no message box, so no Ui.Answer is needed.
            Ui.Click(form, "Cancel");

            Assert.IsFalse(form.Visible);
            Assert.IsTrue(Program.starter);
        }
    }
}
