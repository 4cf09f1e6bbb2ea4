namespace AppUI
{
    partial class ROElementData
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
            this.tabPasses = new FlatTabControl.FlatTabControl();
            this.Pass1 = new System.Windows.Forms.TabPage();
            this.Pass2 = new System.Windows.Forms.TabPage();
            this.Pass3 = new System.Windows.Forms.TabPage();
            this.pnlPass = new System.Windows.Forms.Panel();
            this.lblRecovery = new System.Windows.Forms.Label();
            this.txtRecovery = new System.Windows.Forms.TextBox();
            this.lblBanks = new System.Windows.Forms.Label();
            this.nudBanks = new System.Windows.Forms.NumericUpDown();
            this.lblFluxDecline = new System.Windows.Forms.Label();
            this.txtFluxDecline = new System.Windows.Forms.TextBox();
            this.lblTempDiff = new System.Windows.Forms.Label();
            this.txtTempDiff = new System.Windows.Forms.TextBox();
            this.lblTempUnit = new System.Windows.Forms.Label();
            this.lblMachine = new System.Windows.Forms.Label();
            this.cmbMachine = new System.Windows.Forms.ComboBox();
            this.chkSplit = new System.Windows.Forms.CheckBox();
            this.txtSplitFlow = new System.Windows.Forms.TextBox();
            this.lblFlowUnit = new System.Windows.Forms.Label();
            this.dgvStages = new System.Windows.Forms.DataGridView();
            this.colStage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVessels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colElements = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colElement = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colAge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBoost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBackPress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkCombineStages = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabPasses.SuspendLayout();
            this.pnlPass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBanks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStages)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPasses
            // 
            this.tabPasses.Controls.Add(this.Pass1);
            this.tabPasses.Controls.Add(this.Pass2);
            this.tabPasses.Controls.Add(this.Pass3);
            this.tabPasses.Location = new System.Drawing.Point(3, 2);
            this.tabPasses.myBackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPasses.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tabPasses.myGradientColor = System.Drawing.Color.AliceBlue;
            this.tabPasses.Name = "tabPasses";
            this.tabPasses.Padding = new System.Drawing.Point(10, 1);
            this.tabPasses.SelectedIndex = 0;
            this.tabPasses.Size = new System.Drawing.Size(754, 330);
            this.tabPasses.TabIndex = 0;
            this.tabPasses.SelectedIndexChanged += new System.EventHandler(this.tabPasses_SelectedIndexChanged);
            // 
            // Pass1
            // 
            this.Pass1.BackColor = System.Drawing.Color.AliceBlue;
            this.Pass1.Controls.Add(this.pnlPass);
            this.Pass1.Name = "Pass1";
            this.Pass1.Text = "Pass 1";
            // 
            // Pass2
            // 
            this.Pass2.BackColor = System.Drawing.Color.AliceBlue;
            this.Pass2.Name = "Pass2";
            this.Pass2.Text = "Pass 2";
            // 
            // Pass3
            // 
            this.Pass3.BackColor = System.Drawing.Color.AliceBlue;
            this.Pass3.Name = "Pass3";
            this.Pass3.Text = "Pass 3";
            // 
            // pnlPass
            // 
            this.pnlPass.BackColor = System.Drawing.Color.Transparent;
            this.pnlPass.Controls.Add(this.lblRecovery);
            this.pnlPass.Controls.Add(this.txtRecovery);
            this.pnlPass.Controls.Add(this.lblBanks);
            this.pnlPass.Controls.Add(this.nudBanks);
            this.pnlPass.Controls.Add(this.lblFluxDecline);
            this.pnlPass.Controls.Add(this.txtFluxDecline);
            this.pnlPass.Controls.Add(this.lblTempDiff);
            this.pnlPass.Controls.Add(this.txtTempDiff);
            this.pnlPass.Controls.Add(this.lblTempUnit);
            this.pnlPass.Controls.Add(this.lblMachine);
            this.pnlPass.Controls.Add(this.cmbMachine);
            this.pnlPass.Controls.Add(this.chkSplit);
            this.pnlPass.Controls.Add(this.txtSplitFlow);
            this.pnlPass.Controls.Add(this.lblFlowUnit);
            this.pnlPass.Controls.Add(this.dgvStages);
            this.pnlPass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPass.Name = "pnlPass";
            // 
            // lblRecovery
            // 
            this.lblRecovery.AutoSize = true;
            this.lblRecovery.Location = new System.Drawing.Point(8, 12);
            this.lblRecovery.Name = "lblRecovery";
            this.lblRecovery.Text = "Recovery (%)";
            // 
            // txtRecovery
            // 
            this.txtRecovery.Location = new System.Drawing.Point(165, 9);
            this.txtRecovery.Name = "txtRecovery";
            this.txtRecovery.Size = new System.Drawing.Size(70, 24);
            this.txtRecovery.TabIndex = 1;
            // 
            // lblBanks
            // 
            this.lblBanks.AutoSize = true;
            this.lblBanks.Location = new System.Drawing.Point(260, 12);
            this.lblBanks.Name = "lblBanks";
            this.lblBanks.Text = "Number of stages";
            // 
            // nudBanks
            // 
            this.nudBanks.Location = new System.Drawing.Point(390, 9);
            this.nudBanks.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudBanks.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudBanks.Name = "nudBanks";
            this.nudBanks.Size = new System.Drawing.Size(50, 24);
            this.nudBanks.TabIndex = 2;
            this.nudBanks.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudBanks.ValueChanged += new System.EventHandler(this.nudBanks_ValueChanged);
            // 
            // lblFluxDecline
            // 
            this.lblFluxDecline.AutoSize = true;
            this.lblFluxDecline.Location = new System.Drawing.Point(470, 12);
            this.lblFluxDecline.Name = "lblFluxDecline";
            this.lblFluxDecline.Text = "Fouling (flux decline)";
            // 
            // txtFluxDecline
            // 
            this.txtFluxDecline.Location = new System.Drawing.Point(640, 9);
            this.txtFluxDecline.Name = "txtFluxDecline";
            this.txtFluxDecline.Size = new System.Drawing.Size(70, 24);
            this.txtFluxDecline.TabIndex = 3;
            // 
            // lblTempDiff
            // 
            this.lblTempDiff.AutoSize = true;
            this.lblTempDiff.Location = new System.Drawing.Point(8, 44);
            this.lblTempDiff.Name = "lblTempDiff";
            this.lblTempDiff.Text = "Temperature above feed";
            // 
            // txtTempDiff
            // 
            this.txtTempDiff.Location = new System.Drawing.Point(165, 41);
            this.txtTempDiff.Name = "txtTempDiff";
            this.txtTempDiff.Size = new System.Drawing.Size(70, 24);
            this.txtTempDiff.TabIndex = 4;
            // 
            // lblTempUnit
            // 
            this.lblTempUnit.AutoSize = true;
            this.lblTempUnit.Location = new System.Drawing.Point(237, 44);
            this.lblTempUnit.Name = "lblTempUnit";
            // 
            // lblMachine
            // 
            this.lblMachine.AutoSize = true;
            this.lblMachine.Location = new System.Drawing.Point(260, 44);
            this.lblMachine.Name = "lblMachine";
            this.lblMachine.Text = "RO machine";
            // 
            // cmbMachine
            // 
            this.cmbMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMachine.Location = new System.Drawing.Point(350, 41);
            this.cmbMachine.Name = "cmbMachine";
            this.cmbMachine.Size = new System.Drawing.Size(110, 24);
            this.cmbMachine.TabIndex = 5;
            this.cmbMachine.SelectionChangeCommitted += new System.EventHandler(this.cmbMachine_SelectionChangeCommitted);
            // 
            // chkSplit
            // 
            this.chkSplit.AutoSize = true;
            this.chkSplit.Location = new System.Drawing.Point(470, 43);
            this.chkSplit.Name = "chkSplit";
            this.chkSplit.TabIndex = 6;
            this.chkSplit.Text = "Split permeate flow";
            this.chkSplit.CheckedChanged += new System.EventHandler(this.chkSplit_CheckedChanged);
            // 
            // txtSplitFlow
            // 
            this.txtSplitFlow.Enabled = false;
            this.txtSplitFlow.Location = new System.Drawing.Point(640, 41);
            this.txtSplitFlow.Name = "txtSplitFlow";
            this.txtSplitFlow.Size = new System.Drawing.Size(70, 24);
            this.txtSplitFlow.TabIndex = 7;
            // 
            // lblFlowUnit
            // 
            this.lblFlowUnit.AutoSize = true;
            this.lblFlowUnit.Location = new System.Drawing.Point(712, 44);
            this.lblFlowUnit.Name = "lblFlowUnit";
            // 
            // dgvStages
            // 
            this.dgvStages.AllowUserToAddRows = false;
            this.dgvStages.AllowUserToDeleteRows = false;
            this.dgvStages.AllowUserToResizeRows = false;
            this.dgvStages.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgvStages.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStages.ColumnHeadersHeight = 40;
            this.dgvStages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvStages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStage,
            this.colVessels,
            this.colElements,
            this.colElement,
            this.colAge,
            this.colBoost,
            this.colBackPress,
            this.colDP,
            this.colAValue,
            this.colBValue});
            this.dgvStages.Location = new System.Drawing.Point(6, 76);
            this.dgvStages.Name = "dgvStages";
            this.dgvStages.RowHeadersVisible = false;
            this.dgvStages.Size = new System.Drawing.Size(734, 218);
            this.dgvStages.TabIndex = 8;
            // 
            // colStage
            // 
            this.colStage.HeaderText = "Stage";
            this.colStage.Name = "colStage";
            this.colStage.ReadOnly = true;
            this.colStage.Width = 45;
            // 
            // colVessels
            // 
            this.colVessels.HeaderText = "Vessels";
            this.colVessels.Name = "colVessels";
            this.colVessels.Width = 60;
            // 
            // colElements
            // 
            this.colElements.HeaderText = "Elements per vessel";
            this.colElements.Name = "colElements";
            this.colElements.Width = 70;
            // 
            // colElement
            // 
            this.colElement.HeaderText = "Element";
            this.colElement.Name = "colElement";
            this.colElement.Width = 120;
            // 
            // colAge
            // 
            this.colAge.HeaderText = "Age (years)";
            this.colAge.Name = "colAge";
            this.colAge.Width = 60;
            // 
            // colBoost
            // 
            this.colBoost.HeaderText = "Boost pressure";
            this.colBoost.Name = "colBoost";
            this.colBoost.Width = 85;
            // 
            // colBackPress
            // 
            this.colBackPress.HeaderText = "Back pressure";
            this.colBackPress.Name = "colBackPress";
            this.colBackPress.Width = 85;
            // 
            // colDP
            // 
            this.colDP.HeaderText = "Interstage pressure drop";
            this.colDP.Name = "colDP";
            this.colDP.Width = 90;
            // 
            // colAValue
            // 
            this.colAValue.HeaderText = "A value factor";
            this.colAValue.Name = "colAValue";
            this.colAValue.Width = 80;
            // 
            // colBValue
            // 
            this.colBValue.HeaderText = "B value factor";
            this.colBValue.Name = "colBValue";
            this.colBValue.Width = 80;
            // 
            // chkCombineStages
            // 
            this.chkCombineStages.AutoSize = true;
            this.chkCombineStages.BackColor = System.Drawing.Color.Transparent;
            this.chkCombineStages.Location = new System.Drawing.Point(8, 340);
            this.chkCombineStages.Name = "chkCombineStages";
            this.chkCombineStages.TabIndex = 1;
            this.chkCombineStages.Text = "Combine alike stages in the report";
            this.chkCombineStages.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(664, 370);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(571, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(478, 370);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 28);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            // 
            // ROElementData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 405);
            this.Controls.Add(this.tabPasses);
            this.Controls.Add(this.chkCombineStages);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ROElementData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RO Array and Element Data";
            this.Load += new System.EventHandler(this.ROElementData_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.tabPasses.ResumeLayout(false);
            this.pnlPass.ResumeLayout(false);
            this.pnlPass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBanks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FlatTabControl.FlatTabControl tabPasses;
        private System.Windows.Forms.TabPage Pass1;
        private System.Windows.Forms.TabPage Pass2;
        private System.Windows.Forms.TabPage Pass3;
        private System.Windows.Forms.Panel pnlPass;
        private System.Windows.Forms.Label lblRecovery;
        private System.Windows.Forms.TextBox txtRecovery;
        private System.Windows.Forms.Label lblBanks;
        private System.Windows.Forms.NumericUpDown nudBanks;
        private System.Windows.Forms.Label lblFluxDecline;
        private System.Windows.Forms.TextBox txtFluxDecline;
        private System.Windows.Forms.Label lblTempDiff;
        private System.Windows.Forms.TextBox txtTempDiff;
        private System.Windows.Forms.Label lblTempUnit;
        private System.Windows.Forms.Label lblMachine;
        private System.Windows.Forms.ComboBox cmbMachine;
        private System.Windows.Forms.CheckBox chkSplit;
        private System.Windows.Forms.TextBox txtSplitFlow;
        private System.Windows.Forms.Label lblFlowUnit;
        private System.Windows.Forms.DataGridView dgvStages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVessels;
        private System.Windows.Forms.DataGridViewTextBoxColumn colElements;
        private System.Windows.Forms.DataGridViewComboBoxColumn colElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBoost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBackPress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBValue;
        private System.Windows.Forms.CheckBox chkCombineStages;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExit;
    }
}
