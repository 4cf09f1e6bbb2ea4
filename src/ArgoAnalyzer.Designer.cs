namespace AppUI
{
    partial class ArgoAnalyzer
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAntiscalant = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbMembrane = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudRecovery = new System.Windows.Forms.NumericUpDown();
            this.dgrdSalts = new System.Windows.Forms.DataGridView();
            this.lblDose = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdSalts)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Antiscalant";
            // 
            // cmbAntiscalant
            // 
            this.cmbAntiscalant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAntiscalant.FormattingEnabled = true;
            this.cmbAntiscalant.Location = new System.Drawing.Point(130, 12);
            this.cmbAntiscalant.Name = "cmbAntiscalant";
            this.cmbAntiscalant.Size = new System.Drawing.Size(250, 24);
            this.cmbAntiscalant.TabIndex = 0;
            this.cmbAntiscalant.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Membrane";
            // 
            // cmbMembrane
            // 
            this.cmbMembrane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMembrane.FormattingEnabled = true;
            this.cmbMembrane.Location = new System.Drawing.Point(130, 42);
            this.cmbMembrane.Name = "cmbMembrane";
            this.cmbMembrane.Size = new System.Drawing.Size(250, 24);
            this.cmbMembrane.TabIndex = 1;
            this.cmbMembrane.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "Recovery (%)";
            // 
            // nudRecovery
            // 
            this.nudRecovery.Location = new System.Drawing.Point(130, 72);
            this.nudRecovery.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudRecovery.Name = "nudRecovery";
            this.nudRecovery.Size = new System.Drawing.Size(80, 24);
            this.nudRecovery.TabIndex = 2;
            this.nudRecovery.ValueChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // dgrdSalts
            // 
            this.dgrdSalts.AllowUserToAddRows = false;
            this.dgrdSalts.AllowUserToDeleteRows = false;
            this.dgrdSalts.AllowUserToResizeRows = false;
            this.dgrdSalts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgrdSalts.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgrdSalts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdSalts.Location = new System.Drawing.Point(12, 105);
            this.dgrdSalts.Name = "dgrdSalts";
            this.dgrdSalts.ReadOnly = true;
            this.dgrdSalts.RowHeadersVisible = false;
            this.dgrdSalts.Size = new System.Drawing.Size(420, 245);
            this.dgrdSalts.TabIndex = 3;
            // 
            // lblDose
            // 
            this.lblDose.AutoSize = true;
            this.lblDose.BackColor = System.Drawing.Color.Transparent;
            this.lblDose.Location = new System.Drawing.Point(12, 358);
            this.lblDose.Name = "lblDose";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(345, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 29);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(12, 385);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 29);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // ArgoAnalyzer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 422);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAntiscalant);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbMembrane);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudRecovery);
            this.Controls.Add(this.dgrdSalts);
            this.Controls.Add(this.lblDose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArgoAnalyzer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Antiscalant Analyzer - Feed";
            this.Load += new System.EventHandler(this.ArgoAnalyzer_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdSalts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAntiscalant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbMembrane;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudRecovery;
        private System.Windows.Forms.DataGridView dgrdSalts;
        private System.Windows.Forms.Label lblDose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
