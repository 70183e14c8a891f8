/*
 * Handles the new-pack window. Typing a name rebuilds Program.PACK under ROOT's resourcepacks
 * folder and shows it. Submit creates that folder with assets\minecraft and a pack.mcmeta holding
 * the text box contents. Cancel, Submit and the window button all end in Back, which the closing
 * flag keeps to one run and which sets Program.starter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace MCResourcer
{
    public partial class Creater
    {
        private void Submit_Click(object sender, EventArgs e)
        {
            // With an empty name PACK is the resourcepacks folder itself, so if that folder exists
            // this check refuses it.
            if (Directory.Exists(Program.PACK) || File.Exists(Program.PACK)) {
                MessageBox.Show("The resourcepack is ALREADY exists.", "ERROR");
                return;
            }

            // CreateDirectory also makes PACK and any missing parents in one call.
            Directory.CreateDirectory(Program.PACK + "\\assets\\minecraft");
            File.WriteAllText(Program.PACK + "\\pack.mcmeta", this.McMeta.Text);

            Program.open = true;

            this.Close();
        }

        private void PackName_TextChanged(object sender, EventArgs e)
        {
            Program.PACK = Program.ROOT + "\\resourcepacks\\" + this.PackName.Text;
            this.Path.Text = Program.PACK;
        }

        private void PathCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Program.PACK);
            MessageBox.Show("Copied!", "Copy");
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Back();
        }

        private void OnClose(object sender, CancelEventArgs e)
        {
            // Closing with the window button goes back to the starter; Submit also reaches here
            // after setting open.
            if (this.closing == false)
                this.Back();
        }

        private void Back()
        {
            this.closing = true;
            this.Close();
            Program.starter = true;
        }
    }
}
