/*
 * Lays out the pack browser: a header with version, pack path and current path boxes and a Reload
 * button, above two trees, one for the extracted version files and one for the pack. The
 * constructor fills the boxes from the version argument and Program.PACK, gives both trees one
 * shared three-icon list and fills them through TreeUpdate.
 */
namespace MCResourcer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    [System.ComponentModel.DesignerCategory("Code")]
    public partial class MCResourcer : Form
    {
        #region Designed Form
        string latest;

        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.TextBox MinecraftVersion;
        private System.Windows.Forms.Label PathLabel;
        private System.Windows.Forms.Panel Header;
        private System.Windows.Forms.TextBox Path;
        private System.Windows.Forms.TextBox PackPath;
        private System.Windows.Forms.Label PackPathLabel;
        private System.Windows.Forms.TreeView DefaultFile;
        private System.Windows.Forms.TreeView PackFile;
        private System.Windows.Forms.Label DefaultFileLabel;
        private System.Windows.Forms.Label PackFileLabel;
        private System.Windows.Forms.Label Hint;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.Button Reload;
        private System.ComponentModel.IContainer components = null;

        public MCResourcer(string version)
        {
            latest = version;
            InitializeComponent();
            // Each assignment that changes a box's text raises the TextChanged handler wired in
            // InitializeComponent, which calls TreeUpdate before the icons are attached.
            this.MinecraftVersion.Text = latest;
            // The pack path is shown with forward slashes; TreeUpdate turns them back into
            // backslashes when it builds folder paths.
            this.PackPath.Text = Program.PACK.Replace("\\", "/");
            this.Path.Text = "/";

            var list = new ImageList();
            // Index 0 is the directory icon, 1 the file icon and 2 the back icon of the ".." nodes.
            list.Images.Add(Image.FromFile("directory.png"));
            list.Images.Add(Image.FromFile("file.png"));
            list.Images.Add(Image.FromFile("back.png"));
            this.DefaultFile.ImageList = list;
            this.PackFile.ImageList = list;
            this.PackFile.AllowDrop = true;

            this.TreeUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCResourcer));
            this.VersionLabel = new System.Windows.Forms.Label();
            this.MinecraftVersion = new System.Windows.Forms.TextBox();
            this.PathLabel = new System.Windows.Forms.Label();
            this.Header = new System.Windows.Forms.Panel();
            this.Reload = new System.Windows.Forms.Button();
            this.Path = new System.Windows.Forms.TextBox();
            this.PackPath = new System.Windows.Forms.TextBox();
            this.PackPathLabel = new System.Windows.Forms.Label();
            this.DefaultFile = new System.Windows.Forms.TreeView();
            this.PackFile = new System.Windows.Forms.TreeView();
            this.DefaultFileLabel = new System.Windows.Forms.Label();
            this.PackFileLabel = new System.Windows.Forms.Label();
            this.Hint = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.Label();
            this.Header.SuspendLayout();
            this.SuspendLayout();
            // 
            // VersionLabel
            // 
            resources.ApplyResources(this.VersionLabel, "VersionLabel");
            this.VersionLabel.Name = "VersionLabel";
            // 
            // MinecraftVersion
            // 
            resources.ApplyResources(this.MinecraftVersion, "MinecraftVersion");
            this.MinecraftVersion.Name = "MinecraftVersion";
            this.MinecraftVersion.TextChanged += new System.EventHandler(this.MinecraftVersion_TextChanged);
            // 
            // PathLabel
            // 
            resources.ApplyResources(this.PathLabel, "PathLabel");
            this.PathLabel.Name = "PathLabel";
            // 
            // Header
            // 
            this.Header.Controls.Add(this.Reload);
            this.Header.Controls.Add(this.Path);
            this.Header.Controls.Add(this.PackPath);
            this.Header.Controls.Add(this.PathLabel);
            this.Header.Controls.Add(this.PackPathLabel);
            this.Header.Controls.Add(this.MinecraftVersion);
            this.Header.Controls.Add(this.VersionLabel);
            resources.ApplyResources(this.Header, "Header");
            this.Header.Name = "Header";
            // 
            // Reload
            // 
            resources.ApplyResources(this.Reload, "Reload");
            this.Reload.Name = "Reload";
            this.Reload.UseVisualStyleBackColor = true;
            this.Reload.Click += new System.EventHandler(this.Reload_Click);
            // 
            // Path
            // 
            resources.ApplyResources(this.Path, "Path");
            this.Path.Name = "Path";
            this.Path.TextChanged += new System.EventHandler(this.Path_TextChanged);
            // 
            // PackPath
            // 
            resources.ApplyResources(this.PackPath, "PackPath");
            this.PackPath.Name = "PackPath";
            this.PackPath.TextChanged += new System.EventHandler(this.PackPath_TextChanged);
            // 
            // PackPathLabel
            // 
            resources.ApplyResources(this.PackPathLabel, "PackPathLabel");
            this.PackPathLabel.Name = "PackPathLabel";
            // 
            // DefaultFile
            // 
            resources.ApplyResources(this.DefaultFile, "DefaultFile");
            this.DefaultFile.Name = "DefaultFile";
            this.DefaultFile.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.DefaultFile_Click);
            this.DefaultFile.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.DefaultFile_NodeMouseClick);
            // 
            // PackFile
            // 
            this.PackFile.AllowDrop = true;
            this.PackFile.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.PackFile, "PackFile");
            this.PackFile.Name = "PackFile";
            this.PackFile.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.PackFile_Click);
            this.PackFile.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.PackFile_NodeMouseClick);
            this.PackFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.PackFile_DragDrop);
            this.PackFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.PackFile_DragEnter);
            // 
            // DefaultFileLabel
            // 
            resources.ApplyResources(this.DefaultFileLabel, "DefaultFileLabel");
            this.DefaultFileLabel.Name = "DefaultFileLabel";
            // 
            // PackFileLabel
            // 
            resources.ApplyResources(this.PackFileLabel, "PackFileLabel");
            this.PackFileLabel.Name = "PackFileLabel";
            // 
            // Hint
            // 
            resources.ApplyResources(this.Hint, "Hint");
            this.Hint.Name = "Hint";
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            this.Description.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Description.Name = "Description";
            // 
            // MCResourcer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Hint);
            this.Controls.Add(this.PackFileLabel);
            this.Controls.Add(this.DefaultFileLabel);
            this.Controls.Add(this.PackFile);
            this.Controls.Add(this.DefaultFile);
            this.Controls.Add(this.Header);
            this.Name = "MCResourcer";
            this.Header.ResumeLayout(false);
            this.Header.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Designed Form
    }
}
