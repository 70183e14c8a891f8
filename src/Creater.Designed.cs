/*
 * Builds the new-pack window: a name box, a pack.mcmeta text box, a path label and Submit, copy
 * and cancel buttons, with texts and layout loaded from the form's resources. Buttons, name box
 * and FormClosing are wired to handlers in the other half of the class.
 */
namespace MCResourcer
{
    using System;
    using System.Windows.Forms;

    [System.ComponentModel.DesignerCategory("Code")]
    public partial class Creater : Form
    {
        /// <summary>
        /// Set by Back before it closes the form, so OnClose can tell that close apart and Back
        /// runs once.
        /// </summary>
        bool closing = false;
        #region Designed Form
        private System.Windows.Forms.TextBox PackName;
        private System.Windows.Forms.Label PackNameLabel;
        private System.Windows.Forms.Label McMetaLabel;
        private System.Windows.Forms.TextBox McMeta;
        private System.Windows.Forms.Button Submit;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.Label Path;
        private System.Windows.Forms.Button PathCopy;
        private System.Windows.Forms.Button Cancel;
        private System.ComponentModel.IContainer components = null;

        public Creater()
        {
            InitializeComponent();
            // Fills PACK and the path label from the initial name, since TextChanged has not fired
            // yet.
            this.PackName_TextChanged(null, null);
        }

        public static void Open()
        {
            Program.CreaterOpen();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Creater));
            this.PackName = new System.Windows.Forms.TextBox();
            this.PackNameLabel = new System.Windows.Forms.Label();
            this.McMetaLabel = new System.Windows.Forms.Label();
            this.McMeta = new System.Windows.Forms.TextBox();
            this.Submit = new System.Windows.Forms.Button();
            this.Description = new System.Windows.Forms.Label();
            this.Path = new System.Windows.Forms.Label();
            this.PathCopy = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PackName
            // 
            resources.ApplyResources(this.PackName, "PackName");
            this.PackName.Name = "PackName";
            this.PackName.TextChanged += new System.EventHandler(this.PackName_TextChanged);
            // 
            // PackNameLabel
            // 
            resources.ApplyResources(this.PackNameLabel, "PackNameLabel");
            this.PackNameLabel.Name = "PackNameLabel";
            // 
            // McMetaLabel
            // 
            resources.ApplyResources(this.McMetaLabel, "McMetaLabel");
            this.McMetaLabel.Name = "McMetaLabel";
            // 
            // McMeta
            // 
            resources.ApplyResources(this.McMeta, "McMeta");
            this.McMeta.Name = "McMeta";
            // 
            // Submit
            // 
            resources.ApplyResources(this.Submit, "Submit");
            this.Submit.Name = "Submit";
            this.Submit.UseVisualStyleBackColor = true;
            this.Submit.Click += new System.EventHandler(this.Submit_Click);
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            this.Description.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Description.Name = "Description";
            // 
            // Path
            // 
            resources.ApplyResources(this.Path, "Path");
            this.Path.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Path.Name = "Path";
            // 
            // PathCopy
            // 
            resources.ApplyResources(this.PathCopy, "PathCopy");
            this.PathCopy.Name = "PathCopy";
            this.PathCopy.UseVisualStyleBackColor = true;
            this.PathCopy.Click += new System.EventHandler(this.PathCopy_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Creater
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.PathCopy);
            this.Controls.Add(this.Path);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.McMeta);
            this.Controls.Add(this.McMetaLabel);
            this.Controls.Add(this.PackNameLabel);
            this.Controls.Add(this.PackName);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClose);
            this.Name = "Creater";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
