/*
 * Tests the editor window on a made-up installed version and pack. SetUp zips a jar holding a
 * block texture, sounds.json, a META-INF manifest and a root-level version.json into
 * versions/1.20, and makes pack p with assets/minecraft and pack.mcmeta. Building
 * MCResourcer("1.20") offers to extract the jar into versions/1.20/data, answered Yes, and the
 * message texts are kept in opening. Tests then work the two trees, DefaultFile over the extracted
 * data and PackFile over the pack, by setting the shared Path box, raising handlers by reflection
 * and choosing context-menu items, and finally check the disk.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace MCResourcer.Tests
{
    [TestFixture]
    public class EditorTests
    {
        /// <summary>
        /// The folder the editor extracts the jar into; it does not exist before the window is
        /// built.
        /// </summary>
        string data;
        string pack;
        MCResourcer form;
        /// <summary>
        /// Texts of the message boxes shown while the constructor ran.
        /// </summary>
        List<string> opening;
        TreeView defaults;
        TreeView packs;

        [SetUp]
        public void OpenEditorOnANewVersion()
        {
            Program.ROOT = TestHome.NewFolder();
            string version = Path.Combine(Program.ROOT, "versions", "1.20");
            // The jar's contents are built in a folder of their own, away from the versions
            // folder, and then zipped.
            string jar = Path.Combine(TestHome.NewFolder(), "1.20");
            foreach (string f in new[] { "assets/minecraft/textures/block/stone.png", "assets/minecraft/sounds.json", "META-INF/MANIFEST.MF", "version.json" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(jar, f)));
                // Each file holds its own relative path, e.g. "assets/minecraft/sounds.json", so a
                // copy can be traced back to its source entry.
                File.WriteAllText(Path.Combine(jar, f), f);
            }
            Directory.CreateDirectory(version);
            ZipFile.CreateFromDirectory(jar, Path.Combine(version, "1.20.jar"));
            data = Path.Combine(version, "data");
            // Program.PACK is static and is set before the window is built.
            pack = Program.PACK = Path.Combine(Program.ROOT, "resourcepacks", "p");
            Directory.CreateDirectory(Path.Combine(pack, "assets", "minecraft"));
            File.WriteAllText(Path.Combine(pack, "pack.mcmeta"), "{}");

            // The icons are read from the working folder, beside the program.
            System.Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MCResourcer).Assembly.Location);
            // The constructor shows its dialogs itself, so it runs inside Ui.Answer with Yes as
            // the answer, agreeing to the extraction.
            opening = Ui.Answer(() => form = new MCResourcer("1.20"), DialogResult.Yes);
            form.Show();
            defaults = Ui.Get<TreeView>(form, "DefaultFile");
            packs = Ui.Get<TreeView>(form, "PackFile");
        }

        [TearDown]
        public void CloseEditor()
        {
            form.Dispose();
        }

        static string[] Names(TreeView tree)
        {
            // Only top-level nodes: each tree lists one folder level at a time.
            return tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        static TreeNode Node(TreeView tree, string name)
        {
            // Single throws when the name is missing or repeated, so each lookup also checks the
            // node is listed once.
            return tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
        }

        void GoTo(string path)
        {
            // Setting the text alone moves both trees; the editor reacts to the box changing.
            Ui.Get<TextBox>(form, "Path").Text = path;
        }

        [Test]
        public void OpenListsBothFoldersByNameAndHintsAtAMissingVersion()
        {
            // Even at the root each list starts with "..", and the jar's root-level version.json
            // does not appear.
            CollectionAssert.AreEquivalent(new[] { "..", "assets", "META-INF" }, Names(defaults));
            CollectionAssert.AreEquivalent(new[] { "..", "assets", "pack.mcmeta" }, Names(packs));
            // The parent entry uses image index 2.
            Assert.AreEqual(2, Node(packs, "..").ImageIndex);
            // An installed version leaves the hint empty.
            Assert.AreEqual("", Ui.Get<Label>(form, "Hint").Text);

            var version = Ui.Get<TextBox>(form, "MinecraftVersion");
            // Each change to the version box updates the hint at once, with different texts for
            // empty and not installed.
            version.Text = "";
            Assert.AreEqual("Version cannot be EMPTY.", Ui.Get<Label>(form, "Hint").Text);
            version.Text = "9.9";
            Assert.AreEqual("Uninstalled version '9.9'", Ui.Get<Label>(form, "Hint").Text);
        }

        [Test]
        public void FirstUseUnzipsTheJarsFoldersOnly()
        {
            // Two boxes: the first, answered Yes, and then "Extracted.".
            Assert.AreEqual(2, opening.Count);
            Assert.AreEqual("Extracted.", opening[1]);
            // Only the jar's folders reach data; version.json at the jar root is left out, so data
            // holds no files.
            CollectionAssert.AreEquivalent(new[] { "assets", "META-INF" }, Directory.GetDirectories(data).Select(Path.GetFileName));
            Assert.IsEmpty(Directory.GetFiles(data));
            Assert.IsTrue(File.Exists(Path.Combine(data, "assets", "minecraft", "sounds.json")));

            // A damaged jar shows its error, leaves no data folder and is offered again.
            string damaged = Path.Combine(Program.ROOT, "versions", "1.21");
            Directory.CreateDirectory(damaged);
            File.WriteAllText(Path.Combine(damaged, "1.21.jar"), "not a zip");
            // A jar that is not a zip still gives two boxes, the offer and then its error.
            Assert.AreEqual(2, Ui.Answer(() => Ui.Get<TextBox>(form, "MinecraftVersion").Text = "1.21", DialogResult.Yes).Count);
            Assert.IsFalse(Directory.Exists(Path.Combine(damaged, "data")));
            // After the failure the defaults tree shows only the parent entry.
            CollectionAssert.AreEqual(new[] { ".." }, Names(defaults));
            // Reload offers extraction again, because no data folder was left behind.
            Assert.AreEqual(2, Ui.Answer(() => Ui.Click(form, "Reload"), DialogResult.Yes).Count);
        }

        [Test]
        public void NavigationNormalisesThePathAndGoesInAndUp()
        {
            // Backslashes, a missing leading slash and a doubled trailing slash all normalise to
            // "/assets/minecraft".
            GoTo("assets\\minecraft//");
            Assert.AreEqual("/assets/minecraft", Ui.Get<TextBox>(form, "Path").Text);
            CollectionAssert.AreEquivalent(new[] { "..", "textures", "sounds.json" }, Names(defaults));

            // A two-click event on a folder node enters it; the handler is raised directly as the
            // tree would.
            Ui.Raise(form, "DefaultFile_NodeMouseClick", defaults, new TreeNodeMouseClickEventArgs(Node(defaults, "textures"), MouseButtons.Left, 2, 0, 0));
            Assert.AreEqual("/assets/minecraft/textures", Ui.Get<TextBox>(form, "Path").Text);
            CollectionAssert.AreEquivalent(new[] { "..", "block" }, Names(defaults));

            // ".." in the pack tree moves the shared path up, so one Path box drives both trees.
            Ui.Raise(form, "PackFile_NodeMouseClick", packs, new TreeNodeMouseClickEventArgs(Node(packs, ".."), MouseButtons.Left, 2, 0, 0));
            Assert.AreEqual("/assets/minecraft", Ui.Get<TextBox>(form, "Path").Text);
        }

        [Test]
        public void CopyToPackCopiesAFileAndAFolderOnce()
        {
            GoTo("/assets/minecraft");

            // Ui.Choose right-clicks the node and picks the menu item; no message means the copy
            // succeeded.
            Assert.IsEmpty(Ui.Answer(() => Ui.Choose(form, "DefaultFile_Click", Node(defaults, "sounds.json"), "Copy To Pack")));
            CollectionAssert.AreEquivalent(new[] { "..", "sounds.json" }, Names(packs));
            // The content shows the file came from the extracted data, not from elsewhere.
            Assert.AreEqual("assets/minecraft/sounds.json", File.ReadAllText(Path.Combine(pack, "assets", "minecraft", "sounds.json")));
            Assert.IsEmpty(Ui.Answer(() => Ui.Choose(form, "DefaultFile_Click", Node(defaults, "textures"), "Copy To Pack")));
            CollectionAssert.AreEquivalent(new[] { "..", "textures", "sounds.json" }, Names(packs));
            // A folder is copied together with its subfolders and files.
            Assert.IsTrue(File.Exists(Path.Combine(pack, "assets", "minecraft", "textures", "block", "stone.png")));

            // Copying a file that is already there shows one box; its text is not checked.
            Assert.AreEqual(1, Ui.Answer(() => Ui.Choose(form, "DefaultFile_Click", Node(defaults, "sounds.json"), "Copy To Pack")).Count);
            CollectionAssert.AreEqual(new[] { "Cannot copy. Because the directory ALREADY exists." },
                Ui.Answer(() => Ui.Choose(form, "DefaultFile_Click", Node(defaults, "textures"), "Copy To Pack")));
        }

        [Test]
        public void DeleteRemovesAFileButNotAFullFolder()
        {
            // Deleting a file shows no message and updates the tree.
            Assert.IsEmpty(Ui.Answer(() => Ui.Choose(form, "PackFile_Click", Node(packs, "pack.mcmeta"), "Delete")));
            Assert.IsFalse(File.Exists(Path.Combine(pack, "pack.mcmeta")));
            CollectionAssert.AreEquivalent(new[] { "..", "assets" }, Names(packs));

            // A folder that still holds files gives one message and stays on disk.
            Assert.AreEqual(1, Ui.Answer(() => Ui.Choose(form, "PackFile_Click", Node(packs, "assets"), "Delete")).Count);
            Assert.IsTrue(Directory.Exists(Path.Combine(pack, "assets", "minecraft")));
        }

        [Test]
        public void DropCopiesEachFileOnce()
        {
            string from = TestHome.NewFolder();
            string[] dropped = { Path.Combine(from, "a.png"), Path.Combine(from, "b.png") };
            foreach (string f in dropped) File.WriteAllText(f, f);
            // One drag carries a file list and the other only text.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, dropped), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            var text = new DragEventArgs(new DataObject(DataFormats.Text, "a.png"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // A text-only drag is refused with None, while a file drop is accepted with Copy.
            Ui.Raise(form, "PackFile_DragEnter", packs, text);
            Assert.AreEqual(DragDropEffects.None, text.Effect);
            Ui.Raise(form, "PackFile_DragEnter", packs, drop);
            Assert.AreEqual(DragDropEffects.Copy, drop.Effect);

            // The path is still the root, so the files land directly in the pack folder.
            Ui.Answer(() => Ui.Raise(form, "PackFile_DragDrop", packs, drop));
            Assert.AreEqual(dropped[0], File.ReadAllText(Path.Combine(pack, "a.png")));
            Assert.AreEqual(dropped[1], File.ReadAllText(Path.Combine(pack, "b.png")));
            // IsSubsetOf, because the tree also lists "..", "assets" and "pack.mcmeta".
            CollectionAssert.IsSubsetOf(new[] { "a.png", "b.png" }, Names(packs));

            // The formats message, then one error for each file that already stands there.
            Assert.AreEqual(3, Ui.Answer(() => Ui.Raise(form, "PackFile_DragDrop", packs, drop)).Count);
        }
    }
}
