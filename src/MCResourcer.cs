/*
 * Drives the pack browser. TreeUpdate is the one refresh: it cleans the version text, checks the
 * version folder under ROOT, offers to unzip the version jar into a data folder, then lists the
 * current Path in both trees, version data on the left and the pack on the right. Typing,
 * double-clicks and menu items all change Path.Text, and Path_TextChanged normalizes it and
 * refreshes. Each node keeps its full path as key and its bare name as text; the '..' node uses
 * '..' for both. Copy, delete and drop actions change files, then call TreeUpdate.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Linq;

namespace MCResourcer
{
    public partial class MCResourcer
    {
        /// <summary>
        /// Rebuilds both trees and sets Hint. An empty or uninstalled version returns before the
        /// trees are cleared, so their old contents stay; an empty or missing pack path leaves the
        /// pack tree holding only '..'.
        /// </summary>
        public void TreeUpdate()
        {
            // Spaces and line breaks are removed, e.g. '1.8 .9' becomes '1.8.9'; assigning the
            // cleaned text raises MinecraftVersion_TextChanged, which runs TreeUpdate again with
            // it.
            if (MinecraftVersion.Text.Contains(" ") || MinecraftVersion.Text.Contains("\n"))
            {
                MinecraftVersion.Text = MinecraftVersion.Text.Replace(" ", "").Replace("\n", "");
            }

            if (MinecraftVersion.Text.Equals(""))
            {
                Hint.Text = "Version cannot be EMPTY.";
                return;
            }

            // E.g. ROOT C:\mc and version 1.8.9 give C:\mc\versions\1.8.9.
            string VERDIR = Program.ROOT + "\\versions\\" + MinecraftVersion.Text;
            if (!Directory.Exists(VERDIR))
            {
                Hint.Text = "Uninstalled version '" + MinecraftVersion.Text + "'";
                return;
            }

            {
                // Stays true when data already exists or extraction succeeds; false skips the left
                // listing but still lists the pack.
                bool dataReady = true;

                #region DataDirSetup
                // The user is asked before anything is unzipped; No leaves the left tree with only
                // '..'.
                if (!Directory.Exists(VERDIR + "\\data\\"))
                {
                    DialogResult d = MessageBox.Show("You will need to unzip it to use that version.\r\nWould you like to proceed?", "WARN", MessageBoxButtons.YesNo);
                    if (d == DialogResult.Yes)
                    {
                        string dir = VERDIR + "\\data\\";
                        Directory.CreateDirectory(dir);
                        try
                        {
                            // The jar, named after the version, is read as a zip archive into the
                            // new data folder.
                            ZipFile.ExtractToDirectory(VERDIR + "\\" + MinecraftVersion.Text + ".jar", dir);
                            // Only files at the top of data are deleted; extracted folders stay.
                            foreach (var f in Directory.GetFiles(dir))
                            {
                                File.Delete(f);
                            }
                            MessageBox.Show("Extracted.", "INFO");
                        }
                        catch (Exception err) when (err is UnauthorizedAccessException || err is IOException || err is InvalidDataException)
                        {
                            // A missing or damaged archive leaves no data folder, so the next use
                            // asks again.
                            Directory.Delete(dir, true);
                            dataReady = false;
                            MessageBox.Show(err.GetBaseException().Message, "ERROR");
                        }
                    }
                    else
                    {
                        dataReady = false;
                    }
                }
                #endregion

                #region DefaultFile
                // The '..' node comes first, with icon index 2, even when no listing follows.
                DefaultFile.Nodes.Clear();
                DefaultFile.Nodes.Add("..", "..", 2, 2);

                if (dataReady)
                {
                    // Both trees share Path: e.g. Path '/assets' under version folder V gives
                    // V\data\\assets\, the doubled backslash coming from Path's leading slash.
                    string DIR = VERDIR + "\\data\\" + Path.Text.Replace("/", "\\") + "\\";
                    if (Directory.Exists(DIR))
                    {
                        // Folders come before files; each key is the full path that the click
                        // handlers test with Directory.Exists or pass to Process.Start.
                        string[] dirs = Directory.GetDirectories(DIR);
                        for (int i = 0; i < dirs.Length; i++) DefaultFile.Nodes.Add(dirs[i], System.IO.Path.GetFileName(dirs[i]), 0, 0);
                        string[] files = Directory.GetFiles(DIR);
                        for (int i = 0; i < files.Length; i++) DefaultFile.Nodes.Add(files[i], System.IO.Path.GetFileName(files[i]), 1, 1);
                        DefaultFile.ExpandAll();
                    }
                }
                #endregion

                #region PackFile
                PackFile.Nodes.Clear();
                PackFile.Nodes.Add("..", "..", 2, 2);

                // Both parts are converted together, e.g. 'C:/mc/resourcepacks/P' and '/assets'
                // give C:\mc\resourcepacks\P\assets\.
                string DIR2 = (PackPath.Text + Path.Text).Replace("/", "\\") + "\\";
                // An empty pack path returns without touching Hint, so an earlier message stays.
                if (PackPath.Text.Length < 1)
                {
                    return;
                }
                else if (Directory.Exists(DIR2))
                {
                    // Hint is cleared only here, once the pack folder is found.
                    Hint.Text = "";
                }
                else
                {
                    Hint.Text = "Cannot find the file with path.";
                    return;
                }

                {
                    string[] dirs = Directory.GetDirectories(DIR2);
                    for (int i = 0; i < dirs.Length; i++) PackFile.Nodes.Add(dirs[i], System.IO.Path.GetFileName(dirs[i]), 0, 0);
                    string[] files = Directory.GetFiles(DIR2);
                    for (int i = 0; i < files.Length; i++) PackFile.Nodes.Add(files[i], System.IO.Path.GetFileName(files[i]), 1, 1);
                    PackFile.ExpandAll();
                }
                #endregion
            }
        }

        /// <summary>
        /// Copies each dropped file into the pack at the current Path, one at a time, so a failure
        /// shows its message and the remaining files are still tried, then refreshes.
        /// </summary>
        private void PackFile_DragDrop(object sender, DragEventArgs ev)
        {
            MessageBox.Show(string.Join(",", ev.Data.GetFormats()));
            // The target is pack path, Path, a backslash and the last segment of the dropped path,
            // e.g. 'C:/p' + '/assets' + '\x.png'.
            foreach (string path in (string[])ev.Data.GetData("FileDrop", true))
            {
                try
                {
                    // File.Copy does not overwrite, so a file that already exists throws an
                    // IOException, shown as an error like the others.
                    File.Copy(path, this.PackPath.Text + this.Path.Text + "\\" + path.Replace("/", "\\").Split('\\').Last().Replace("/", "\\"));
                }
                catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
                {
                    MessageBox.Show(e.GetBaseException().Message, "ERROR");
                }
            }
            this.TreeUpdate();
        }

        private void PackFile_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is shown only for a drag that carries files; any other drag is refused.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        // PathText

        private void Path_TextChanged(object sender, EventArgs e)
        {
            // Each assignment to Path.Text here raises this handler again, so the rules re-run on
            // the new text; e.g. 'a\b/' passes through 'a/b/' and 'a/b' to '/a/b'.
            if (Path.Text.Contains("\\")) Path.Text = Path.Text.Replace("\\", "/");
            if (Path.Text.EndsWith("/"))
            {
                // A lone '/' is the root and is kept.
                if (Path.Text.Length != 1)
                {
                    Path.Text = Path.Text.Substring(0, Path.Text.Length - 1);
                }
            }
            if (!Path.Text.StartsWith("/")) Path.Text = "/" + Path.Text;
            // Replace works once per pass, but the re-raised handler repeats it, so '///' becomes
            // '//' and then '/'.
            if (Path.Text.Contains("//"))
            {
                Path.Text = Path.Text.Replace("//", "/");
            }
            this.TreeUpdate();
        }

        private void MinecraftVersion_TextChanged(object sender, EventArgs e)
        {
            this.TreeUpdate();
        }

        private void PackPath_TextChanged(object sender, EventArgs e)
        {
            this.TreeUpdate();
        }

        private void Reload_Click(object sender, EventArgs e)
        {
            this.TreeUpdate();
        }

        #region DefaultFile

        /// <summary>
        /// Moves Path up one level. counter is the depth after skipping '.' and empty segments and
        /// subtracting one for each '..'; at 0 or below a '..' segment is appended instead, so '/'
        /// becomes '/..'.
        /// </summary>
        private void ParentPath()
        {
            string[] pathl = Path.Text.Split('/');
            int counter = 0;
            for (int i = 0; i < pathl.Length; i++)
            {
                if (pathl[i].Equals(".") || pathl[i].Equals("")) continue;
                else if (pathl[i].Equals("..")) counter--;
                else counter++;
            }
            if (counter <= 0)
            {
                if (Path.Text.EndsWith("/"))
                {
                    Path.Text += "..";
                }
                else
                {
                    Path.Text += "/..";
                }
            }
            else
            {
                // The copy keeps the full length with the last slot null, which string.Join writes
                // as empty: '/assets/minecraft' gives '/assets/', trimmed to '/assets' by
                // Path_TextChanged.
                string[] pathll = new string[pathl.Length];
                for (int i = 0; i < pathl.Length - 1; i++)
                {
                    pathll[i] = pathl[i];
                }
                Path.Text = string.Join("/", pathll);
            }
        }

        /// <summary>
        /// Copies the files of sourceDir into destinationDir, creating it, and with recursive set
        /// repeats for each subfolder; CopyTo does not overwrite, so a file already at the target
        /// throws IOException and the copy stops there, keeping what was copied.
        /// </summary>
        private static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            // Get information about the source directory
            var dir = new DirectoryInfo(sourceDir);

            // Check if the source directory exists
            if (!dir.Exists)
                throw new DirectoryNotFoundException($"Source directory not found: {dir.FullName}");

            // Cache directories before we start copying
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Create the destination directory
            Directory.CreateDirectory(destinationDir);

            // Get the files in the source directory and copy to the destination directory
            foreach (FileInfo file in dir.GetFiles())
            {
                // E.g. 'D:\out\' and 'a.png' give D:\out\a.png.
                string targetFilePath = Pathy.Combine(destinationDir, file.Name);
                file.CopyTo(targetFilePath);
            }

            // If recursive and copying subdirectories, recursively call this method
            if (recursive)
            {
                // dirs was listed before the destination was created, so a destination inside the
                // source is not walked.
                foreach (DirectoryInfo subDir in dirs)
                {
                    string newDestinationDir = Pathy.Combine(destinationDir, subDir.Name);
                    CopyDirectory(subDir.FullName, newDestinationDir, true);
                }
            }
        }

        #region LeftClick
        /// <summary>
        /// Runs on node double-clicks: '..' climbs through ParentPath, a folder appends its name to
        /// Path, any other node is passed to Process.Start by full path.
        /// </summary>
        private void DefaultFile_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text.Equals(".."))
            {
                ParentPath();
            }
            else if (Directory.Exists(e.Node.Name))
            {
                // Path_TextChanged removes the extra slashes, e.g. '/' becomes '//assets/' and
                // then '/assets'.
                Path.Text += "/" + e.Node.Text + "/";
            }
            else
            {
                System.Diagnostics.Process.Start(e.Node.Name);
            }
        }
        #endregion LeftClick

        #region RightClick
        /// <summary>
        /// Runs on each single click but acts only on the right button, building a fresh menu at
        /// the mouse whose items close over the clicked node.
        /// </summary>
        private void DefaultFile_Click(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add(MenuItem("Go Into Dir", (s, ev) =>
                {
                    if (e.Node.Text.Equals(".."))
                    {
                        ParentPath();
                    }
                    else if (Directory.Exists(e.Node.Name))
                    {
                        Path.Text += "/" + e.Node.Text + "/";
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(e.Node.Name);
                    }
                }));
                // The '..' node gets only the navigation item.
                if (!e.Node.Name.Equals(".."))
                {
                    menu.Items.Add(MenuItem("Copy To Pack", (s, ev) =>
                    {
                        try
                        {
                            // E.g. PackPath 'C:/p', Path '/assets' and node 'x.png' give
                            // C:\p\assets\x.png.
                            string path = (PackPath.Text + Path.Text + "/" + e.Node.Text).Replace("/", "\\");
                            if (File.Exists(e.Node.Name))
                            {
                                // File.Copy does not overwrite, so an existing target ends in the
                                // IOException branch below.
                                File.Copy(e.Node.Name, path);
                                this.TreeUpdate();
                            }
                            else if (Directory.Exists(e.Node.Name))
                            {
                                // An existing target folder is refused before CopyDirectory
                                // starts.
                                if (Directory.Exists(path))
                                {
                                    MessageBox.Show("Cannot copy. Because the directory ALREADY exists.", "ERROR");
                                    this.TreeUpdate();
                                    return;
                                }
                                CopyDirectory(e.Node.Name, path, true);
                                this.TreeUpdate();
                            }
                        }
                        catch (Exception err) when (err is UnauthorizedAccessException || err is IOException)
                        {
                            MessageBox.Show(err.GetBaseException().Message, "ERROR");
                        }
                    }));
                }
                menu.Show(Control.MousePosition);
            }
        }
        #endregion RightClick

        #endregion

        #region PackFile

        #region LeftClick
        /// <summary>
        /// Same double-click navigation as the left tree; both trees move together since they share
        /// Path.
        /// </summary>
        private void PackFile_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text.Equals(".."))
            {
                ParentPath();
            }
            else if (Directory.Exists(e.Node.Name))
            {
                Path.Text += "/" + e.Node.Text + "/";
            }
            else
            {
                System.Diagnostics.Process.Start(e.Node.Name);
            }
        }
        #endregion LeftClick

        #region RightClick
        /// <summary>
        /// Delete is the first item for every node; navigation items follow only when the node's
        /// key names an existing folder.
        /// </summary>
        private void PackFile_Click(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add(MenuItem("Delete", (s, ev) =>
                {
                    try
                    {
                        if (File.Exists(e.Node.Name))
                        {
                            File.Delete(e.Node.Name);
                        }
                        else if (Directory.Exists(e.Node.Name))
                        {
                            // Without recursion only an empty folder is removed; a non-empty one
                            // throws IOException, shown below.
                            Directory.Delete(e.Node.Name);
                        }
                        else
                        {
                            MessageBox.Show("There is NOT file/dir.", "ERROR");
                        }
                    }
                    catch (Exception err) when (err is UnauthorizedAccessException || err is IOException)
                    {
                        MessageBox.Show(err.GetBaseException().Message, "ERROR");
                    }
                    // Refreshes after success and failure alike, so the tree matches the disk.
                    this.TreeUpdate();
                }));
                // act is shared by both navigation items and does what a double-click does.
                EventHandler act = (s, ev) =>
                {
                    if (e.Node.Text.Equals(".."))
                    {
                        ParentPath();
                    }
                    else if (Directory.Exists(e.Node.Name))
                    {
                        Path.Text += "/" + e.Node.Text + "/";
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(e.Node.Name);
                    }
                };
                if (Directory.Exists(e.Node.Name))
                {
                    if (e.Node.Name.Equals(".."))
                    {
                        menu.Items.Add(MenuItem("Go into Parent Directory", act));
                    }
                    else
                    {
                        menu.Items.Add(MenuItem("Go into Dir", act));
                        menu.Items.Add(MenuItem("Copy to Pack", (s, ev) =>
                        {
                            try
                            {
                                string path = (PackPath.Text + Path.Text + "/" + e.Node.Text).Replace("/", "\\");
                                if (File.Exists(e.Node.Name))
                                {
                                    File.Copy(e.Node.Name, path);
                                }
                                else if (Directory.Exists(e.Node.Name))
                                {
                                    if (Directory.Exists(path))
                                    {
                                        MessageBox.Show("Cannot copy. Because the directory ALREADY exists.", "ERROR");
                                        this.TreeUpdate();
                                        return;
                                    }
                                    CopyDirectory(e.Node.Name, path, true);
                                    this.TreeUpdate();
                                }
                            }
                            catch (Exception err) when (err is UnauthorizedAccessException || err is IOException)
                            {
                                MessageBox.Show(err.GetBaseException().Message, "ERROR");
                            }
                        }));
                    }
                }
                menu.Show(Control.MousePosition);
            }
        }
        #endregion RightClick
        /// <summary>
        /// Every context menu entry above is built here from a caption and a click handler.
        /// </summary>
        private ToolStripMenuItem MenuItem(string text, EventHandler action)
        {
            var item = new ToolStripMenuItem(text);
            item.Click += action;
            return item;
        }
        #endregion
    }
}
