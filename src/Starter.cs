/*
 * Handles the start window. The two Find buttons run folder dialogs, disabling the button while
 * the dialog is open and restoring the old text on cancel. Create and Open both run Setup first,
 * which copies the root and version boxes into Program.ROOT and Program.VERSION and checks their
 * folders; only after it succeeds does Open set Program.open and PACK and close, or Create close
 * and call Creater.Open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MCResourcer
{
    public partial class Starter
    {
        private void Description_Click(object sender, EventArgs e)
        {

        }

        private void MinecraftRootDirFind_Click(object sender, EventArgs e)
        {
            this.MinecraftRootDirFind.Enabled = false;

            string befPath = this.MinecraftRootDir.Text;
            // The root box shows a placeholder while the dialog runs; befPath restores it on
            // cancel.
            this.MinecraftRootDir.Text = "...";
            this.RootFind.SelectedPath = Program.APPDATA;

            DialogResult result = this.RootFind.ShowDialog(this);

            this.MinecraftRootDirFind.Enabled = true;

            if (result == DialogResult.OK)
            {
                this.MinecraftRootDir.Text = this.RootFind.SelectedPath;
                this.MinecraftRootDir.Update();
            }
            else
            {
                this.MinecraftRootDir.Text = befPath;
            }
        }

        private void FindPack_Click(object sender, EventArgs e)
        {
            this.FindPack.Enabled = false;

            string befPath = this.FindPack.Text;
            // Here the placeholder goes on the button caption, not the pack box, and both branches
            // restore it.
            this.FindPack.Text = "...";
            this.PackFind.SelectedPath = this.PackPath.Text;

            DialogResult result = this.PackFind.ShowDialog(this);

            this.FindPack.Enabled = true;

            if (result == DialogResult.OK)
            {
                this.PackPath.Text = this.PackFind.SelectedPath;
                this.FindPack.Text = befPath;
                this.FindPack.Update();
            }
            else
            {
                this.FindPack.Text = befPath;
            }
        }

        private void Create_Click(object sender, EventArgs e)
        {
            if (creater != null) creater.Dispose();

            // A missing folder keeps the start window open.
            if (!Setup()) return;

            this.Close();
            Creater.Open();
        }

        private void Open_Click(object sender, EventArgs e)
        {
            if (!Setup()) return;
            Program.open = true;

            // PACK takes the box text only after Setup has succeeded.
            Program.PACK = this.PackPath.Text;

            this.Close();
        }

        private bool Setup()
        {
            // ROOT and VERSION are stored before checking, so invalid values are kept too; false
            // means a folder is missing.
            Program.ROOT = this.MinecraftRootDir.Text;
            Program.VERSION = this.MinecraftVer.Text;

            if (!Directory.Exists(Program.ROOT))
            {
                MessageBox.Show("The minecraft ROOT directory is NOT exists.", "ERROR");
                return false;
            }
            // An empty version makes this the versions folder itself, so it passes whenever that
            // folder exists.
            if (!Directory.Exists(Program.ROOT + "\\versions\\" + Program.VERSION))
            {
                MessageBox.Show("The minecraft version directory is NOT exists.", "ERROR");
                return false;
            }
            return true;
        }
    }
}
