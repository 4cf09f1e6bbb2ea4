namespace AppUI
{
    partial class Explorer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.trvResults = new System.Windows.Forms.TreeView();
            this.lblSummary = new System.Windows.Forms.Label();
            this.dgrdResults = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdResults)).BeginInit();
            this.SuspendLayout();
            // 
            // trvResults
            // 
            this.trvResults.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvResults.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvResults.FullRowSelect = true;
            this.trvResults.HideSelection = false;
            this.trvResults.Location = new System.Drawing.Point(0, 0);
            this.trvResults.Name = "trvResults";
            this.trvResults.Size = new System.Drawing.Size(160, 561);
            this.trvResults.TabIndex = 0;
            this.trvResults.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvResults_AfterSelect);
            // 
            // lblSummary
            // 
            this.lblSummary.BackColor = System.Drawing.Color.Transparent;
            this.lblSummary.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummary.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblSummary.Location = new System.Drawing.Point(170, 8);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(760, 18);
            this.lblSummary.TabIndex = 1;
            // 
            // dgrdResults
            // 
            this.dgrdResults.AllowUserToAddRows = false;
            this.dgrdResults.AllowUserToDeleteRows = false;
            this.dgrdResults.AllowUserToResizeRows = false;
            this.dgrdResults.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgrdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdResults.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdResults.Location = new System.Drawing.Point(170, 30);
            this.dgrdResults.MultiSelect = false;
            this.dgrdResults.Name = "dgrdResults";
            this.dgrdResults.ReadOnly = true;
            this.dgrdResults.RowHeadersVisible = false;
            this.dgrdResults.RowTemplate.Height = 18;
            this.dgrdResults.Size = new System.Drawing.Size(760, 480);
            this.dgrdResults.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(843, 522);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // Explorer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(940, 561);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgrdResults);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.trvResults);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Explorer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Explorer";
            this.Load += new System.EventHandler(this.Explorer_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Explorer_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView trvResults;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.DataGridView dgrdResults;
        private System.Windows.Forms.Button btnOK;
    }
}
