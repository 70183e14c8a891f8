/*
 * Builds the start window: boxes for the Minecraft root folder, version and pack path, folder
 * pickers for root and pack, and Create and Open buttons wired to the other half of the class. The
 * constructor fills the boxes from Program.ROOT, puts the default pack under its resourcepacks
 * folder and asks Program for the latest version.
 */
namespace MCResourcer
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    [System.ComponentModel.DesignerCategory("Code")]
    public partial class Starter : Form
    {
        #region Designed Form
        private System.Windows.Forms.Label MinecraftDirLabel;
        private System.Windows.Forms.Button FindPack;
        private System.Windows.Forms.TextBox MinecraftRootDir;
        private System.Windows.Forms.Label MinecraftVerLabel;
        private System.Windows.Forms.TextBox MinecraftVer;
        private System.Windows.Forms.Button MinecraftRootDirFind;
        private System.Windows.Forms.Button Create;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.FolderBrowserDialog RootFind;
        private System.Windows.Forms.FolderBrowserDialog PackFind;
        private System.Windows.Forms.TextBox PackPath;
        private System.Windows.Forms.Button Open;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Create_Click disposes it when it is not null.
        /// </summary>
        private Creater creater = null;

        public Starter()
        {
            InitializeComponent();
            // Default is a pack named Example Pack in ROOT's resourcepacks folder; Open_Click
            // takes this text as PACK.
            PackPath.Text = Program.ROOT + "\\resourcepacks\\Example Pack";
            MinecraftRootDir.Text = Program.ROOT;
            try
            {
                MinecraftVer.Text = Program.GetMinecraftLatestVersion();
            }
            catch (DirectoryNotFoundException)
            {
                // No versions folder: the version box stays empty.
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Starter));
            this.MinecraftDirLabel = new System.Windows.Forms.Label();
            this.FindPack = new System.Windows.Forms.Button();
            this.MinecraftRootDir = new System.Windows.Forms.TextBox();
            this.MinecraftVerLabel = new System.Windows.Forms.Label();
            this.MinecraftVer = new System.Windows.Forms.TextBox();
            this.MinecraftRootDirFind = new System.Windows.Forms.Button();
            this.Create = new System.Windows.Forms.Button();
            this.Description = new System.Windows.Forms.Label();
            this.RootFind = new System.Windows.Forms.FolderBrowserDialog();
            this.PackFind = new System.Windows.Forms.FolderBrowserDialog();
            this.PackPath = new System.Windows.Forms.TextBox();
            this.Open = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MinecraftDirLabel
            // 
            resources.ApplyResources(this.MinecraftDirLabel, "MinecraftDirLabel");
            this.MinecraftDirLabel.Name = "MinecraftDirLabel";
            // 
            // FindPack
            // 
            resources.ApplyResources(this.FindPack, "FindPack");
            this.FindPack.Name = "FindPack";
            this.FindPack.UseVisualStyleBackColor = true;
            this.FindPack.Click += new System.EventHandler(this.FindPack_Click);
            // 
            // MinecraftRootDir
            // 
            resources.ApplyResources(this.MinecraftRootDir, "MinecraftRootDir");
            this.MinecraftRootDir.Name = "MinecraftRootDir";
            // 
            // MinecraftVerLabel
            // 
            resources.ApplyResources(this.MinecraftVerLabel, "MinecraftVerLabel");
            this.MinecraftVerLabel.Name = "MinecraftVerLabel";
            // 
            // MinecraftVer
            // 
            resources.ApplyResources(this.MinecraftVer, "MinecraftVer");
            this.MinecraftVer.Name = "MinecraftVer";
            // 
            // MinecraftRootDirFind
            // 
            resources.ApplyResources(this.MinecraftRootDirFind, "MinecraftRootDirFind");
            this.MinecraftRootDirFind.Name = "MinecraftRootDirFind";
            this.MinecraftRootDirFind.UseVisualStyleBackColor = true;
            this.MinecraftRootDirFind.Click += new System.EventHandler(this.MinecraftRootDirFind_Click);
            // 
            // Create
            // 
            resources.ApplyResources(this.Create, "Create");
            this.Create.Name = "Create";
            this.Create.UseVisualStyleBackColor = true;
            this.Create.Click += new System.EventHandler(this.Create_Click);
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            this.Description.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Description.Name = "Description";
            this.Description.Click += new System.EventHandler(this.Description_Click);
            // 
            // PackPath
            // 
            resources.ApplyResources(this.PackPath, "PackPath");
            this.PackPath.Name = "PackPath";
            // 
            // Open
            // 
            resources.ApplyResources(this.Open, "Open");
            this.Open.Name = "Open";
            this.Open.UseVisualStyleBackColor = true;
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // Starter
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Open);
            this.Controls.Add(this.PackPath);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Create);
            this.Controls.Add(this.MinecraftRootDirFind);
            this.Controls.Add(this.MinecraftVer);
            this.Controls.Add(this.MinecraftVerLabel);
            this.Controls.Add(this.MinecraftRootDir);
            this.Controls.Add(this.FindPack);
            this.Controls.Add(this.MinecraftDirLabel);
            this.Name = "Starter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
