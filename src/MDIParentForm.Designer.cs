namespace AppUI {
    public class MDIParentForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkWebForNewDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem designAssistantToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wizardTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem autoDesignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unitsTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem capexOpexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rOOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rODesignGuidelinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem pumpOptionTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem Recenttoolstripmenuitem;
        private System.Windows.Forms.ToolStrip maintoolStrip;
        private System.Windows.Forms.ToolStripButton newtoolstrip;
        private System.Windows.Forms.ToolStripButton opentoolstrip;
        private System.Windows.Forms.ToolStripButton wizardtoolstrip;
        private System.Windows.Forms.ToolStripButton designtoolstrip;
        private System.Windows.Forms.ToolStripButton dbtoolstrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem loadAdditionalElementsTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem designGuidelinesToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParentForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.designAssistantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.autoDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkWebForNewDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Recenttoolstripmenuitem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rOOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pumpOptionTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capexOpexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.loadAdditionalElementsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.designGuidelinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rODesignGuidelinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maintoolStrip = new System.Windows.Forms.ToolStrip();
            this.newtoolstrip = new System.Windows.Forms.ToolStripButton();
            this.opentoolstrip = new System.Windows.Forms.ToolStripButton();
            this.wizardtoolstrip = new System.Windows.Forms.ToolStripButton();
            this.designtoolstrip = new System.Windows.Forms.ToolStripButton();
            this.dbtoolstrip = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.maintoolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1028, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuStrip1_Paint);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.designAssistantToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator2,
            this.checkWebForNewDatabaseToolStripMenuItem,
            this.toolStripSeparator5,
            this.Recenttoolstripmenuitem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::AppUI.Properties.Resources.NewFolderHS;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.newToolStripMenuItem.Text = "New Project";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // designAssistantToolStripMenuItem
            // 
            this.designAssistantToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wizardTSMenuItem,
            this.toolStripSeparator4,
            this.autoDesignToolStripMenuItem});
            this.designAssistantToolStripMenuItem.Image = global::AppUI.Properties.Resources.favorites16;
            this.designAssistantToolStripMenuItem.Name = "designAssistantToolStripMenuItem";
            this.designAssistantToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.designAssistantToolStripMenuItem.Text = "Design Assistant";
            // 
            // wizardTSMenuItem
            // 
            this.wizardTSMenuItem.Name = "wizardTSMenuItem";
            this.wizardTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.wizardTSMenuItem.Size = new System.Drawing.Size(255, 22);
            this.wizardTSMenuItem.Text = "Winflows Project Wizard";
            this.wizardTSMenuItem.ToolTipText = "Step by Step Project Creation";
            this.wizardTSMenuItem.Click += new System.EventHandler(this.wizardTSMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(252, 6);
            // 
            // autoDesignToolStripMenuItem
            // 
            this.autoDesignToolStripMenuItem.Name = "autoDesignToolStripMenuItem";
            this.autoDesignToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2)));
            this.autoDesignToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.autoDesignToolStripMenuItem.Text = "Auto Design";
            this.autoDesignToolStripMenuItem.ToolTipText = "Automatically Creates New Design Based on Feed, Flow and Recovery Specification";
            this.autoDesignToolStripMenuItem.Click += new System.EventHandler(this.autoDesignToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::AppUI.Properties.Resources.openfolderHS;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.openToolStripMenuItem.Text = "Open Project";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(280, 6);
            // 
            // checkWebForNewDatabaseToolStripMenuItem
            // 
            this.checkWebForNewDatabaseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkWebForNewDatabaseToolStripMenuItem.Image")));
            this.checkWebForNewDatabaseToolStripMenuItem.Name = "checkWebForNewDatabaseToolStripMenuItem";
            this.checkWebForNewDatabaseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.checkWebForNewDatabaseToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.checkWebForNewDatabaseToolStripMenuItem.Text = "Check Web for New Database";
            this.checkWebForNewDatabaseToolStripMenuItem.Click += new System.EventHandler(this.checkWebForNewDatabaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(280, 6);
            // 
            // Recenttoolstripmenuitem
            // 
            this.Recenttoolstripmenuitem.Name = "Recenttoolstripmenuitem";
            this.Recenttoolstripmenuitem.Size = new System.Drawing.Size(283, 22);
            this.Recenttoolstripmenuitem.Text = "Recent Files";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(280, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::AppUI.Properties.Resources.Shortcut;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.Visible = false;
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unitsTSMenuItem,
            this.generalOptionsToolStripMenuItem,
            this.rOOptionsToolStripMenuItem,
            this.pumpOptionTSMenuItem,
            this.capexOpexToolStripMenuItem,
            this.toolStripSeparator7,
            this.loadAdditionalElementsTSMenuItem});
            this.optionsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.optionsToolStripMenuItem.Text = "O&ptions";
            // 
            // unitsTSMenuItem
            // 
            this.unitsTSMenuItem.Name = "unitsTSMenuItem";
            this.unitsTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.unitsTSMenuItem.Size = new System.Drawing.Size(217, 22);
            this.unitsTSMenuItem.Tag = "1";
            this.unitsTSMenuItem.Text = "Units";
            this.unitsTSMenuItem.Click += new System.EventHandler(this.unitsTSMenuItem_Click);
            // 
            // generalOptionsToolStripMenuItem
            // 
            this.generalOptionsToolStripMenuItem.Name = "generalOptionsToolStripMenuItem";
            this.generalOptionsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.generalOptionsToolStripMenuItem.Tag = "2";
            this.generalOptionsToolStripMenuItem.Text = "General Options";
            this.generalOptionsToolStripMenuItem.Visible = false;
            // 
            // rOOptionsToolStripMenuItem
            // 
            this.rOOptionsToolStripMenuItem.Name = "rOOptionsToolStripMenuItem";
            this.rOOptionsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.rOOptionsToolStripMenuItem.Tag = "3";
            this.rOOptionsToolStripMenuItem.Text = "A && B - Factors";
            this.rOOptionsToolStripMenuItem.Click += new System.EventHandler(this.unitsTSMenuItem_Click);
            // 
            // pumpOptionTSMenuItem
            // 
            this.pumpOptionTSMenuItem.Name = "pumpOptionTSMenuItem";
            this.pumpOptionTSMenuItem.Size = new System.Drawing.Size(217, 22);
            this.pumpOptionTSMenuItem.Tag = "4";
            this.pumpOptionTSMenuItem.Text = "Pump";
            this.pumpOptionTSMenuItem.Click += new System.EventHandler(this.unitsTSMenuItem_Click);
            // 
            // capexOpexToolStripMenuItem
            // 
            this.capexOpexToolStripMenuItem.Enabled = false;
            this.capexOpexToolStripMenuItem.Name = "capexOpexToolStripMenuItem";
            this.capexOpexToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.capexOpexToolStripMenuItem.Tag = "5";
            this.capexOpexToolStripMenuItem.Text = "Capex/Opex";
            this.capexOpexToolStripMenuItem.Click += new System.EventHandler(this.capexOpexToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(214, 6);
            // 
            // loadAdditionalElementsTSMenuItem
            // 
            this.loadAdditionalElementsTSMenuItem.Name = "loadAdditionalElementsTSMenuItem";
            this.loadAdditionalElementsTSMenuItem.Size = new System.Drawing.Size(217, 22);
            this.loadAdditionalElementsTSMenuItem.Text = "Load Additional Elements";
            this.loadAdditionalElementsTSMenuItem.Click += new System.EventHandler(this.loadAdditionalElementsTSMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripSeparator6,
            this.designGuidelinesToolStripMenuItem,
            this.rODesignGuidelinesToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem1.Image")));
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F1)));
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(221, 6);
            // 
            // designGuidelinesToolStripMenuItem
            // 
            this.designGuidelinesToolStripMenuItem.Name = "designGuidelinesToolStripMenuItem";
            this.designGuidelinesToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.designGuidelinesToolStripMenuItem.Text = "Design Guidelines";
            this.designGuidelinesToolStripMenuItem.Click += new System.EventHandler(this.designGuidelinesToolStripMenuItem_Click);
            // 
            // rODesignGuidelinesToolStripMenuItem
            // 
            this.rODesignGuidelinesToolStripMenuItem.Name = "rODesignGuidelinesToolStripMenuItem";
            this.rODesignGuidelinesToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.rODesignGuidelinesToolStripMenuItem.Text = "RO Design Guidelines Tips";
            this.rODesignGuidelinesToolStripMenuItem.Click += new System.EventHandler(this.rODesignGuidelinesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // maintoolStrip
            // 
            this.maintoolStrip.AutoSize = false;
            this.maintoolStrip.BackColor = System.Drawing.Color.White;
            this.maintoolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.maintoolStrip.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.maintoolStrip.ImageScalingSize = new System.Drawing.Size(32, 40);
            this.maintoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newtoolstrip,
            this.opentoolstrip,
            this.wizardtoolstrip,
            this.designtoolstrip,
            this.dbtoolstrip});
            this.maintoolStrip.Location = new System.Drawing.Point(0, 24);
            this.maintoolStrip.Name = "maintoolStrip";
            this.maintoolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.maintoolStrip.Size = new System.Drawing.Size(1028, 34);
            this.maintoolStrip.TabIndex = 16;
            this.maintoolStrip.Text = "toolStrip2";
            // 
            // newtoolstrip
            // 
            this.newtoolstrip.AutoSize = false;
            this.newtoolstrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newtoolstrip.Image = global::AppUI.Properties.Resources.NewFolderHS;
            this.newtoolstrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newtoolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newtoolstrip.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.newtoolstrip.MergeIndex = 0;
            this.newtoolstrip.Name = "newtoolstrip";
            this.newtoolstrip.Size = new System.Drawing.Size(23, 31);
            this.newtoolstrip.Text = "New";
            this.newtoolstrip.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // opentoolstrip
            // 
            this.opentoolstrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.opentoolstrip.Image = global::AppUI.Properties.Resources.openfolderHS;
            this.opentoolstrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.opentoolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.opentoolstrip.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.opentoolstrip.MergeIndex = 1;
            this.opentoolstrip.Name = "opentoolstrip";
            this.opentoolstrip.Size = new System.Drawing.Size(23, 31);
            this.opentoolstrip.Text = "Open";
            this.opentoolstrip.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // wizardtoolstrip
            // 
            this.wizardtoolstrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.wizardtoolstrip.Image = global::AppUI.Properties.Resources.favorites16;
            this.wizardtoolstrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.wizardtoolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wizardtoolstrip.MergeIndex = 4;
            this.wizardtoolstrip.Name = "wizardtoolstrip";
            this.wizardtoolstrip.Size = new System.Drawing.Size(23, 31);
            this.wizardtoolstrip.Text = "Winflows Project Wizard";
            this.wizardtoolstrip.Click += new System.EventHandler(this.wizardTSMenuItem_Click);
            // 
            // designtoolstrip
            // 
            this.designtoolstrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.designtoolstrip.Image = global::AppUI.Properties.Resources.favorites16;
            this.designtoolstrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.designtoolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.designtoolstrip.MergeIndex = 4;
            this.designtoolstrip.Name = "designtoolstrip";
            this.designtoolstrip.Size = new System.Drawing.Size(23, 31);
            this.designtoolstrip.Text = "Auto Design";
            this.designtoolstrip.Click += new System.EventHandler(this.autoDesignToolStripMenuItem_Click);
            // 
            // dbtoolstrip
            // 
            this.dbtoolstrip.AutoSize = false;
            this.dbtoolstrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dbtoolstrip.Image = ((System.Drawing.Image)(resources.GetObject("dbtoolstrip.Image")));
            this.dbtoolstrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dbtoolstrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dbtoolstrip.MergeIndex = 4;
            this.dbtoolstrip.Name = "dbtoolstrip";
            this.dbtoolstrip.Size = new System.Drawing.Size(25, 25);
            this.dbtoolstrip.Text = "Check Web for New Database";
            this.dbtoolstrip.Click += new System.EventHandler(this.checkWebForNewDatabaseToolStripMenuItem_Click);
            // 
            // MDIParentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1028, 656);
            this.Controls.Add(this.maintoolStrip);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MDIParentForm";
            this.Text = "WinFlows";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MDIParentForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParentForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.maintoolStrip.ResumeLayout(false);
            this.maintoolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private bool m_IsNew = true;
        private string m_FileName = string.Empty;
        public MDIParentForm() {
            InitializeComponent();
        }
        public MDIParentForm(string fileName) {
            InitializeComponent();
            m_FileName = fileName;
        }
        #region attributes
        private int m_ProjectNum;
        private bool m_isWizard=false;
        private AppUI.Utility.MRUManager mruMgr;
        #endregion attributes

        #region properties
        public int ProjectNum
        {
            get { return m_ProjectNum; }
            set { m_ProjectNum = value; }
        }

        public bool IsNewProject
        {
            get { return m_IsNew; }
            set { m_IsNew = value; }
        }

       #endregion properties

       #region methods
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new MDIParentForm());
        }

        private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                childForm.Close();
            }

            if (this.ActiveMdiChild != null)
            { 
                return;
            }

            if (this.OwnedForms != null)
            {
                foreach (System.Windows.Forms.Form winForm in this.OwnedForms)
                {
                    winForm.Close();
                }
            }

            this.m_IsNew = true;
            Globals.IsProjectNew = true;
            this.m_ProjectNum = 0;
            Globals.IsTurboCalculated = false;
            Globals.IsPeltonCalculated = false;
            Globals.IsPexWexCalculated = false;
            Globals.IsEDICalculated = false;
            Globals.IsAutoDesignCalculated = false;
            Globals.IsEDICalculated = false;
            Globals.Pass1ROMachMod = string.Empty;
            Globals.Pass2ROMachMod = string.Empty;
            Globals.IsWEX = false;
            Globals.IsPEX = false;
            Globals.FeedTemp = 0.0f;
            Globals.IsOSMfile = false;
            Globals.IsWizardTemp = m_isWizard;
            FlowSheetForm flowForm = new FlowSheetForm(string.Empty, m_IsNew);
            flowForm.MdiParent = this;
            flowForm.Show();
            this.Activate();
        }

        private void simulateToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {

        }

        private void personalInfoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        private void projectInfoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ProjectInfo frmPrjInfo = new ProjectInfo();
            frmPrjInfo.Show();
        }

        private void copyProjToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        private void optionsTSMenuItem_Click(object sender, System.EventArgs e)
        {
            OptionsForm frmoptionsform = new OptionsForm();
            frmoptionsform.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            frmoptionsform.ShowDialog(this);
        }

        private void waterAnalysisToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            WaterAnalysisForm wttemp = new WaterAnalysisForm();
            wttemp.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            wttemp.ShowDialog(this);
        }

        private void copyProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Globals.Pass1ROMachMod = string.Empty;
            Globals.Pass2ROMachMod = string.Empty;
            Globals.IsWEX = false;
            Globals.IsPEX = false;
            Globals.FeedTemp = 0.0f;
            Globals.IsOSMfile = false;
            OpenFile("",1);
            Globals.IsTurboCalculated = false;
            Globals.IsPeltonCalculated = false;
            Globals.IsPexWexCalculated = false;
            Globals.IsAutoDesignCalculated = false;
            Globals.IsEDICalculated = false;
            Globals.IsCFOk = false;
        }

        private void OpenFile(string fileName, int flag)
        {
            string argFileName="";
            System.Windows.Forms.DialogResult rslt = System.Windows.Forms.DialogResult.Cancel;

            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                childForm.Close(); 
            }

            if (this.ActiveMdiChild != null)
            {
                return;
            }

            if (this.OwnedForms!=null)
            {
                foreach ( System.Windows.Forms.Form winForm in this.OwnedForms)
                {
                    winForm.Close();
                }
            }

            if (flag == 1)
            {
                System.Windows.Forms.OpenFileDialog dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
                dlgOpenFile.Filter = "Winflows Designs (*.win; *.osm)|*.win;*.osm";
                rslt = dlgOpenFile.ShowDialog();
                if (rslt != System.Windows.Forms.DialogResult.OK)
                return;
                fileName = dlgOpenFile.FileName;
            }

            if (System.IO.Path.GetExtension(fileName).ToLower() == ".osm")
            {
                AppUI.Utility.ProjectConverter objConvert = new AppUI.Utility.ProjectConverter();
                argFileName = objConvert.ConvertProject(fileName);
                Globals.IsOSMfile = true;
                if (argFileName == string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to convert selected project.");
                    mruMgr.Remove(fileName);
                    Globals.IsOSMfile = false;
                    return;
                }
            }
            else
            {
                argFileName = fileName;
            }
            mruMgr.Add(argFileName);
            m_IsNew = false;
            m_isWizard = false;
            Globals.IsProjectNew = false;
            Globals.IsWizardTemp=m_isWizard;
            FlowSheetForm flowForm = new FlowSheetForm(argFileName, m_IsNew);
            flowForm.MdiParent = this;
            flowForm.Show();
            this.Activate();
        }

        private void saveProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            _ = ActiveMdiChild.Name == "FlowSheetForm";
        }

        private void scalingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Dosing dsform = new Dosing();
            dsform.ShowDialog();

        }

        private void membraneSelectionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
       

        }

        private void flowRatesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            FlowRates frate = new FlowRates();
            frate.ShowDialog();
        }

        private void feedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            WaterAnalysisForm waterform = new WaterAnalysisForm();
            waterform.ShowDialog();
        }

        private void flowsheetToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            FlowSheetConfiguration flowConfig = new FlowSheetConfiguration();
            flowConfig.ShowDialog();
        }

        private void autoDesignToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Globals.IsAutoDesignCalculated = false;
            System.Windows.Forms.DialogResult rslt = System.Windows.Forms.DialogResult.None;
            m_isWizard = true;
            if (!FlowsheetData.isSingleStage && this.ActiveMdiChild != null)
            {
                this.ActiveMdiChild.Close();
            }
            if (this.ActiveMdiChild == null)
            {
                FlowSheetForm frmflows = new FlowSheetForm(string.Empty, m_IsNew); //to get maximum screen space
                frmflows.MdiParent = this;
                frmflows.Show();
            }
            else if (!FlowsheetData.isSingleStage)
            {
                System.Windows.Forms.MessageBox.Show("Auto Design works only for single pass design.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            int cntForms = 0;
            do
            {
                int frmCount = cntForms;
                switch (frmCount)
                {
                    case 0:
                        {
                            ProjectInfo frmproj = new ProjectInfo(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmproj.ShowDialog(this);
                            break;
                        }
                    case 1:
                        {
                            WaterAnalysisForm frmFeed = new WaterAnalysisForm(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmFeed.ShowDialog(this);
                            break;
                        }
                    case 2:
                        {
                            ExpertDesign frmExp = new ExpertDesign();
                            rslt = frmExp.ShowDialog(this);
                            break;
                        }
                    case 3:
                        {
                            int tempNoPasses=1;
                            if (FlowsheetData.isSingleStage)
                            {
                                tempNoPasses = 1;
                            }
                            else if (FlowsheetData.isTwoPass)
                            {
                                tempNoPasses = 2;
                            }
                            else if (FlowsheetData.isTwoStage)
                            {
                                tempNoPasses = 3;
                            }
                            else
                            {
                                tempNoPasses = 4;
                            }
                            ROElementData frmro = new ROElementData(m_ProjectNum, m_IsNew, m_isWizard, tempNoPasses, 0);
                            rslt = frmro.ShowDialog(this);
                            break;
                        }

                }

                if (rslt == System.Windows.Forms.DialogResult.OK)
                {
                    cntForms = cntForms + 1;
                }
                else if (rslt == System.Windows.Forms.DialogResult.Cancel)
                {
                    cntForms = cntForms - 1;
                    if (cntForms < -1)
                    { return; }
                }
                else
                {
                    cntForms = -1;
                    return;
                }
            } while (cntForms < 4);

            if (m_ProjectNum == 0)
            {
                Globals.isRecalcNeeded = false;
                Simulator simulatorWin = new Simulator();
                simulatorWin.ShowDialog();
                Explorer frmPrint = new Explorer();
                frmPrint.ShowDialog();
                Globals.IsAutoDesignCalculated = true;
                this.capexOpexToolStripMenuItem.Enabled = true;
            }
            m_isWizard = false;
        }

        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        private void calculateToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult optionDlgResult = System.Windows.Forms.DialogResult.None;
            optionDlgResult = System.Windows.Forms.MessageBox.Show("Do you want to enter CAPEX and OPEX Data?", "WinFlows", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (optionDlgResult == System.Windows.Forms.DialogResult.Yes)
            {
                System.Windows.Forms.MessageBox.Show("Under Construction", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        #endregion methods

        private void menuStrip1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush backgroundBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.Bounds, System.Drawing.Color.LightSteelBlue, System.Drawing.Color.AliceBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(backgroundBrush, e.ClipRectangle);
        }

        private void MDIParentForm_Load(object sender, System.EventArgs e)
        {
            mruMgr = new AppUI.Utility.MRUManager();
            mruMgr.Initialize(this, this.Recenttoolstripmenuitem, @"Software\PELMEVEL\Winflows");
            mruMgr.MruOpenEvent += new AppUI.Utility.MRUManager.MruFileOpenEventHandler(mruMgr_MruOpenEvent);
            this.Hide();
            Splash splash = new Splash();
            splash.ShowDialog();
            AppUI.Utility.Utilities.AppUpdate();
            this.Show();
            FlowSheetForm frmflows = new FlowSheetForm(m_FileName, (m_FileName == string.Empty ? true : false)); //to get maximum screen space
            frmflows.MdiParent = this;
            frmflows.Show();
        }

        private void ConvergenceTuning_OnClick(object sender, System.EventArgs e)
        {
            OptionsForm optn = new OptionsForm(6);
            optn.ShowDialog();
        }

        protected override void OnMdiChildActivate(System.EventArgs e)
        {
            base.OnMdiChildActivate(e);
            FlowSheetForm activeChild = this.ActiveMdiChild as FlowSheetForm;
            if (activeChild != null)
            {
                System.Windows.Forms.ToolStripManager.Merge(maintoolStrip, activeChild.childToolstrip);
                maintoolStrip.Visible = false;
                return;
            }
            maintoolStrip.Visible = true;
        }

        private void mruMgr_MruOpenEvent(object sender, AppUI.Utility.MRUManager.MruFileOpenEventArgs e)
        {
            OpenFile(e.FileName,2);
            Globals.IsTurboCalculated = false;
            Globals.IsPeltonCalculated = false;
            Globals.IsPexWexCalculated = false;
            Globals.IsEDICalculated = false;
            Globals.IsAutoDesignCalculated = false;
            Globals.IsInletPressNotMatch = false;
        }

        private void wizardTSMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult rslt = System.Windows.Forms.DialogResult.None;
            m_isWizard = true;
            this.m_IsNew = true;

            int cntForms = 0;
            if (this.MdiChildren.Length == 0)
            {
                FlowSheetForm frmflows = new FlowSheetForm(string.Empty, true); //to get maximum screen space
                frmflows.MdiParent = this;
                frmflows.Show();
            }
            do
            {
                int frmCount = cntForms;
                switch (frmCount)
                {
                    case 0:
                        {
                            ProjectInfo frmproj = new ProjectInfo(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmproj.ShowDialog(this);
                            break;
                        }
                    case 1:
                        {
                            FlowSheetConfiguration frmflow = new FlowSheetConfiguration(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmflow.ShowDialog(this);
                            break;
                        }
                    case 2:
                        {
                            WaterAnalysisForm frmFeed = new WaterAnalysisForm(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmFeed.ShowDialog(this);
                            break;
                        }
                    case 3:
                        {
                            FlowRates frmflowrates = new FlowRates(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmflowrates.ShowDialog(this);
                            break;
                        }
                    case 4:
                        {
                            Dosing frmDosing = new Dosing(m_ProjectNum, m_IsNew, m_isWizard);
                            rslt = frmDosing.ShowDialog(this);
                            break;
                        }
                    case 5:
                        {
                            int tempNoPasses = 1;
                            if (FlowsheetData.isSingleStage)
                            {
                                tempNoPasses = 1;
                            }
                            else if (FlowsheetData.isTwoPass)
                            {
                                tempNoPasses = 2;
                            }
                            else if (FlowsheetData.isTwoStage)
                            {
                                tempNoPasses = 3;
                            }
                            else
                            {
                                tempNoPasses = 4;
                            }
                            ROElementData frmro = new ROElementData(m_ProjectNum, m_IsNew, m_isWizard, tempNoPasses, 0);
                            rslt = frmro.ShowDialog(this);
                            break;
                        }
                }

                if (rslt == System.Windows.Forms.DialogResult.OK)
                {
                    cntForms = cntForms + 1;
                }
                else if (rslt == System.Windows.Forms.DialogResult.Cancel)
                {
                    cntForms = cntForms - 1;
                }
                else
                {
                    cntForms = -1;
                }
            } while (cntForms < 6 && cntForms >= 0);

            if (m_ProjectNum != 0)
            {
                FlowSheetForm frmflows = new FlowSheetForm(string.Empty, m_IsNew); //to get maximum screen space
                frmflows.MdiParent = this;
                frmflows.Show();
            }
            Globals.IsWizardTemp = m_isWizard;
            m_isWizard = false;
        }

        private void helpToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process helpProc = new System.Diagnostics.Process();
            string helpPath = System.IO.Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
            helpPath = System.IO.Path.Combine(helpPath, "Help");
            helpProc.StartInfo.FileName = System.IO.Path.Combine(helpPath, "Winflows Help.pdf");
            AppUI.Utility.Utilities.OpenThroughHost(helpProc.StartInfo);
            helpProc.Start();
        }

        private void unitsTSMenuItem_Click(object sender, System.EventArgs e)
        {
            OptionsForm optn = new OptionsForm(System.Convert.ToInt32((sender as System.Windows.Forms.ToolStripMenuItem).Tag));
            optn.ShowDialog();
        }
        private void rODesignGuidelinesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process helpProc = new System.Diagnostics.Process();
            string helpPath = System.IO.Directory.GetParent(System.Windows.Forms.Application.StartupPath).FullName;
            helpPath = System.IO.Path.Combine(helpPath, "Help");
            helpProc.StartInfo.FileName = System.IO.Path.Combine(helpPath, "RO design help.htm");
            AppUI.Utility.Utilities.OpenThroughHost(helpProc.StartInfo);
            helpProc.StartInfo.UseShellExecute = true;
            helpProc.Start();
        }

        private void capexOpexToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CapEx capex = new CapEx();
            capex.ShowDialog();
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt"));
                }
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt"));
                }
            }
            catch { }
            System.Windows.Forms.Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AboutUs abt = new AboutUs();
            abt.ShowDialog();
        }
        private void checkWebForNewDatabaseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AppUI.Utility.Utilities.DBUpdate(false);
        }

        private void wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {

        }

        private void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AppUI.Utility.Utilities.DBUpdate(false);
        }

        private void loadAdditionalElementsTSMenuItem_Click(object sender, System.EventArgs e)
        {
            Login login = new Login();
            login.ShowDialog();
        }

        private void designGuidelinesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DesignGuidelines dg = new DesignGuidelines();
            dg.ShowDialog();
        }

        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            string localDB = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb");
            wc.DownloadFile(new System.Uri(AppUI.Utility.Utilities.UpdateLocation(), "Winflows.mdb"), localDB);
        }

        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            string localDB = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb");
            try
            {
                if (System.IO.File.Exists(localDB))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb")))
                    {
                        System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb"));
                    }
                    System.IO.File.Move(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Winflows.mdb"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsOld.mdb"));
                    System.IO.File.Move(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "WinflowsNew.mdb"), System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Winflows.mdb"));
                    System.Windows.Forms.MessageBox.Show(this, "Winflows has completed updating the database.\nApplication will now restart.");
                    System.Windows.Forms.Application.Restart();
                }
            }
            catch { }
        }

        private void MDIParentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DBVersion.txt"));
                }
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppVersion.txt"));
                }
            }
            catch { }
        }
    }
}
