namespace AppUI
{
    partial class OptionsForm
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
            this.tabOptions = new FlatTabControl.FlatTabControl();
            this.tabUnits = new System.Windows.Forms.TabPage();
            this.lblPressure = new System.Windows.Forms.Label();
            this.cmbPressure = new System.Windows.Forms.ComboBox();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.cmbTemperature = new System.Windows.Forms.ComboBox();
            this.lblFlow = new System.Windows.Forms.Label();
            this.cmbFlow = new System.Windows.Forms.ComboBox();
            this.lblFlux = new System.Windows.Forms.Label();
            this.cmbFlux = new System.Windows.Forms.ComboBox();
            this.lblPower = new System.Windows.Forms.Label();
            this.cmbPower = new System.Windows.Forms.ComboBox();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.tabFactors = new System.Windows.Forms.TabPage();
            this.radDAPC = new System.Windows.Forms.RadioButton();
            this.radMultiplier = new System.Windows.Forms.RadioButton();
            this.tabPump = new System.Windows.Forms.TabPage();
            this.chkPumpDischarge = new System.Windows.Forms.CheckBox();
            this.tabReport = new System.Windows.Forms.TabPage();
            this.chkInputSummary = new System.Windows.Forms.CheckBox();
            this.chkResultSummary = new System.Windows.Forms.CheckBox();
            this.chkProcessSummary = new System.Windows.Forms.CheckBox();
            this.chkStreamsInfo = new System.Windows.Forms.CheckBox();
            this.chkElementDetail = new System.Windows.Forms.CheckBox();
            this.chkEDI = new System.Windows.Forms.CheckBox();
            this.chkERD = new System.Windows.Forms.CheckBox();
            this.chkCapexOpex = new System.Windows.Forms.CheckBox();
            this.tabConvergence = new System.Windows.Forms.TabPage();
            this.lblMaxElementCounter = new System.Windows.Forms.Label();
            this.txtMaxElementCounter = new System.Windows.Forms.TextBox();
            this.lblPermIonPairTolerance = new System.Windows.Forms.Label();
            this.txtPermIonPairTolerance = new System.Windows.Forms.TextBox();
            this.lblRecycleTolerance = new System.Windows.Forms.Label();
            this.txtRecycleTolerance = new System.Windows.Forms.TextBox();
            this.lblMaxVariation = new System.Windows.Forms.Label();
            this.txtMaxVariation = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.tabUnits.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabFactors.SuspendLayout();
            this.tabPump.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.tabConvergence.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tabUnits);
            this.tabOptions.Controls.Add(this.tabGeneral);
            this.tabOptions.Controls.Add(this.tabFactors);
            this.tabOptions.Controls.Add(this.tabPump);
            this.tabOptions.Controls.Add(this.tabReport);
            this.tabOptions.Controls.Add(this.tabConvergence);
            this.tabOptions.Location = new System.Drawing.Point(3, 2);
            this.tabOptions.myBackColor = System.Drawing.Color.LightSteelBlue;
            this.tabOptions.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tabOptions.myGradientColor = System.Drawing.Color.AliceBlue;
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Padding = new System.Drawing.Point(6, 1);
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(414, 280);
            this.tabOptions.TabIndex = 0;
            // 
            // tabUnits
            // 
            this.tabUnits.BackColor = System.Drawing.Color.AliceBlue;
            this.tabUnits.Controls.Add(this.lblPressure);
            this.tabUnits.Controls.Add(this.cmbPressure);
            this.tabUnits.Controls.Add(this.lblTemperature);
            this.tabUnits.Controls.Add(this.cmbTemperature);
            this.tabUnits.Controls.Add(this.lblFlow);
            this.tabUnits.Controls.Add(this.cmbFlow);
            this.tabUnits.Controls.Add(this.lblFlux);
            this.tabUnits.Controls.Add(this.cmbFlux);
            this.tabUnits.Controls.Add(this.lblPower);
            this.tabUnits.Controls.Add(this.cmbPower);
            this.tabUnits.Name = "tabUnits";
            this.tabUnits.Text = "Units";
            // 
            // lblPressure
            // 
            this.lblPressure.AutoSize = true;
            this.lblPressure.Location = new System.Drawing.Point(12, 18);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Text = "Pressure";
            // 
            // cmbPressure
            // 
            this.cmbPressure.Location = new System.Drawing.Point(220, 15);
            this.cmbPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPressure.Name = "cmbPressure";
            this.cmbPressure.Size = new System.Drawing.Size(100, 24);
            this.cmbPressure.TabIndex = 0;
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(12, 50);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Text = "Temperature";
            // 
            // cmbTemperature
            // 
            this.cmbTemperature.Location = new System.Drawing.Point(220, 47);
            this.cmbTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemperature.Name = "cmbTemperature";
            this.cmbTemperature.Size = new System.Drawing.Size(100, 24);
            this.cmbTemperature.TabIndex = 1;
            // 
            // lblFlow
            // 
            this.lblFlow.AutoSize = true;
            this.lblFlow.Location = new System.Drawing.Point(12, 82);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Text = "Flow";
            // 
            // cmbFlow
            // 
            this.cmbFlow.Location = new System.Drawing.Point(220, 79);
            this.cmbFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlow.Name = "cmbFlow";
            this.cmbFlow.Size = new System.Drawing.Size(100, 24);
            this.cmbFlow.TabIndex = 2;
            // 
            // lblFlux
            // 
            this.lblFlux.AutoSize = true;
            this.lblFlux.Location = new System.Drawing.Point(12, 114);
            this.lblFlux.Name = "lblFlux";
            this.lblFlux.Text = "Flux";
            // 
            // cmbFlux
            // 
            this.cmbFlux.Location = new System.Drawing.Point(220, 111);
            this.cmbFlux.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlux.Name = "cmbFlux";
            this.cmbFlux.Size = new System.Drawing.Size(100, 24);
            this.cmbFlux.TabIndex = 3;
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Location = new System.Drawing.Point(12, 146);
            this.lblPower.Name = "lblPower";
            this.lblPower.Text = "Power";
            // 
            // cmbPower
            // 
            this.cmbPower.Location = new System.Drawing.Point(220, 143);
            this.cmbPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPower.Name = "cmbPower";
            this.cmbPower.Size = new System.Drawing.Size(100, 24);
            this.cmbPower.TabIndex = 4;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.AliceBlue;
            this.tabGeneral.Controls.Add(this.lblUser);
            this.tabGeneral.Controls.Add(this.txtUser);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "General";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 18);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(220, 15);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(100, 24);
            this.txtUser.TabIndex = 0;
            // 
            // tabFactors
            // 
            this.tabFactors.BackColor = System.Drawing.Color.AliceBlue;
            this.tabFactors.Controls.Add(this.radDAPC);
            this.tabFactors.Controls.Add(this.radMultiplier);
            this.tabFactors.Name = "tabFactors";
            this.tabFactors.Text = "A and B Factors";
            // 
            // radDAPC
            // 
            this.radDAPC.AutoSize = true;
            this.radDAPC.Location = new System.Drawing.Point(12, 16);
            this.radDAPC.Name = "radDAPC";
            this.radDAPC.TabIndex = 0;
            this.radDAPC.Text = "Percent change per year of element age";
            this.radDAPC.UseVisualStyleBackColor = true;
            // 
            // radMultiplier
            // 
            this.radMultiplier.AutoSize = true;
            this.radMultiplier.Location = new System.Drawing.Point(12, 44);
            this.radMultiplier.Name = "radMultiplier";
            this.radMultiplier.TabIndex = 1;
            this.radMultiplier.Text = "Multiplier of the element's A and B values";
            this.radMultiplier.UseVisualStyleBackColor = true;
            // 
            // tabPump
            // 
            this.tabPump.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPump.Controls.Add(this.chkPumpDischarge);
            this.tabPump.Name = "tabPump";
            this.tabPump.Text = "Pump";
            // 
            // chkPumpDischarge
            // 
            this.chkPumpDischarge.AutoSize = true;
            this.chkPumpDischarge.Location = new System.Drawing.Point(12, 16);
            this.chkPumpDischarge.Name = "chkPumpDischarge";
            this.chkPumpDischarge.TabIndex = 0;
            this.chkPumpDischarge.Text = "Specify the RO feed pump discharge pressure";
            this.chkPumpDischarge.UseVisualStyleBackColor = true;
            // 
            // tabReport
            // 
            this.tabReport.BackColor = System.Drawing.Color.AliceBlue;
            this.tabReport.Controls.Add(this.chkInputSummary);
            this.tabReport.Controls.Add(this.chkResultSummary);
            this.tabReport.Controls.Add(this.chkProcessSummary);
            this.tabReport.Controls.Add(this.chkStreamsInfo);
            this.tabReport.Controls.Add(this.chkElementDetail);
            this.tabReport.Controls.Add(this.chkEDI);
            this.tabReport.Controls.Add(this.chkERD);
            this.tabReport.Controls.Add(this.chkCapexOpex);
            this.tabReport.Name = "tabReport";
            this.tabReport.Text = "Report";
            // 
            // chkInputSummary
            // 
            this.chkInputSummary.AutoSize = true;
            this.chkInputSummary.Location = new System.Drawing.Point(12, 16);
            this.chkInputSummary.Name = "chkInputSummary";
            this.chkInputSummary.TabIndex = 0;
            this.chkInputSummary.Text = "Input summary";
            this.chkInputSummary.UseVisualStyleBackColor = true;
            // 
            // chkResultSummary
            // 
            this.chkResultSummary.AutoSize = true;
            this.chkResultSummary.Location = new System.Drawing.Point(12, 44);
            this.chkResultSummary.Name = "chkResultSummary";
            this.chkResultSummary.TabIndex = 1;
            this.chkResultSummary.Text = "Result summary";
            this.chkResultSummary.UseVisualStyleBackColor = true;
            // 
            // chkProcessSummary
            // 
            this.chkProcessSummary.AutoSize = true;
            this.chkProcessSummary.Location = new System.Drawing.Point(12, 72);
            this.chkProcessSummary.Name = "chkProcessSummary";
            this.chkProcessSummary.TabIndex = 2;
            this.chkProcessSummary.Text = "Process summary";
            this.chkProcessSummary.UseVisualStyleBackColor = true;
            // 
            // chkStreamsInfo
            // 
            this.chkStreamsInfo.AutoSize = true;
            this.chkStreamsInfo.Location = new System.Drawing.Point(12, 100);
            this.chkStreamsInfo.Name = "chkStreamsInfo";
            this.chkStreamsInfo.TabIndex = 3;
            this.chkStreamsInfo.Text = "Streams information";
            this.chkStreamsInfo.UseVisualStyleBackColor = true;
            // 
            // chkElementDetail
            // 
            this.chkElementDetail.AutoSize = true;
            this.chkElementDetail.Location = new System.Drawing.Point(12, 128);
            this.chkElementDetail.Name = "chkElementDetail";
            this.chkElementDetail.TabIndex = 4;
            this.chkElementDetail.Text = "Element detail";
            this.chkElementDetail.UseVisualStyleBackColor = true;
            // 
            // chkEDI
            // 
            this.chkEDI.AutoSize = true;
            this.chkEDI.Location = new System.Drawing.Point(12, 156);
            this.chkEDI.Name = "chkEDI";
            this.chkEDI.TabIndex = 5;
            this.chkEDI.Text = "EDI";
            this.chkEDI.UseVisualStyleBackColor = true;
            // 
            // chkERD
            // 
            this.chkERD.AutoSize = true;
            this.chkERD.Location = new System.Drawing.Point(12, 184);
            this.chkERD.Name = "chkERD";
            this.chkERD.TabIndex = 6;
            this.chkERD.Text = "Energy recovery";
            this.chkERD.UseVisualStyleBackColor = true;
            // 
            // chkCapexOpex
            // 
            this.chkCapexOpex.AutoSize = true;
            this.chkCapexOpex.Location = new System.Drawing.Point(12, 212);
            this.chkCapexOpex.Name = "chkCapexOpex";
            this.chkCapexOpex.TabIndex = 7;
            this.chkCapexOpex.Text = "CAPEX / OPEX";
            this.chkCapexOpex.UseVisualStyleBackColor = true;
            // 
            // tabConvergence
            // 
            this.tabConvergence.BackColor = System.Drawing.Color.AliceBlue;
            this.tabConvergence.Controls.Add(this.lblMaxElementCounter);
            this.tabConvergence.Controls.Add(this.txtMaxElementCounter);
            this.tabConvergence.Controls.Add(this.lblPermIonPairTolerance);
            this.tabConvergence.Controls.Add(this.txtPermIonPairTolerance);
            this.tabConvergence.Controls.Add(this.lblRecycleTolerance);
            this.tabConvergence.Controls.Add(this.txtRecycleTolerance);
            this.tabConvergence.Controls.Add(this.lblMaxVariation);
            this.tabConvergence.Controls.Add(this.txtMaxVariation);
            this.tabConvergence.Name = "tabConvergence";
            this.tabConvergence.Text = "Convergence";
            // 
            // lblMaxElementCounter
            // 
            this.lblMaxElementCounter.AutoSize = true;
            this.lblMaxElementCounter.Location = new System.Drawing.Point(12, 18);
            this.lblMaxElementCounter.Name = "lblMaxElementCounter";
            this.lblMaxElementCounter.Text = "Maximum element iterations";
            // 
            // txtMaxElementCounter
            // 
            this.txtMaxElementCounter.Location = new System.Drawing.Point(220, 15);
            this.txtMaxElementCounter.Name = "txtMaxElementCounter";
            this.txtMaxElementCounter.Size = new System.Drawing.Size(100, 24);
            this.txtMaxElementCounter.TabIndex = 0;
            // 
            // lblPermIonPairTolerance
            // 
            this.lblPermIonPairTolerance.AutoSize = true;
            this.lblPermIonPairTolerance.Location = new System.Drawing.Point(12, 50);
            this.lblPermIonPairTolerance.Name = "lblPermIonPairTolerance";
            this.lblPermIonPairTolerance.Text = "Permeate ion pair tolerance";
            // 
            // txtPermIonPairTolerance
            // 
            this.txtPermIonPairTolerance.Location = new System.Drawing.Point(220, 47);
            this.txtPermIonPairTolerance.Name = "txtPermIonPairTolerance";
            this.txtPermIonPairTolerance.Size = new System.Drawing.Size(100, 24);
            this.txtPermIonPairTolerance.TabIndex = 1;
            // 
            // lblRecycleTolerance
            // 
            this.lblRecycleTolerance.AutoSize = true;
            this.lblRecycleTolerance.Location = new System.Drawing.Point(12, 82);
            this.lblRecycleTolerance.Name = "lblRecycleTolerance";
            this.lblRecycleTolerance.Text = "Recycle tolerance";
            // 
            // txtRecycleTolerance
            // 
            this.txtRecycleTolerance.Location = new System.Drawing.Point(220, 79);
            this.txtRecycleTolerance.Name = "txtRecycleTolerance";
            this.txtRecycleTolerance.Size = new System.Drawing.Size(100, 24);
            this.txtRecycleTolerance.TabIndex = 2;
            // 
            // lblMaxVariation
            // 
            this.lblMaxVariation.AutoSize = true;
            this.lblMaxVariation.Location = new System.Drawing.Point(12, 114);
            this.lblMaxVariation.Name = "lblMaxVariation";
            this.lblMaxVariation.Text = "Permeate flow variation";
            // 
            // txtMaxVariation
            // 
            this.txtMaxVariation.Location = new System.Drawing.Point(220, 111);
            this.txtMaxVariation.Name = "txtMaxVariation";
            this.txtMaxVariation.Size = new System.Drawing.Size(100, 24);
            this.txtMaxVariation.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(325, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(232, 292);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.tabOptions.ResumeLayout(false);
            this.tabUnits.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabFactors.ResumeLayout(false);
            this.tabPump.ResumeLayout(false);
            this.tabReport.ResumeLayout(false);
            this.tabConvergence.ResumeLayout(false);
            this.tabUnits.PerformLayout();
            this.tabGeneral.PerformLayout();
            this.tabFactors.PerformLayout();
            this.tabPump.PerformLayout();
            this.tabReport.PerformLayout();
            this.tabConvergence.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private FlatTabControl.FlatTabControl tabOptions;
        private System.Windows.Forms.TabPage tabUnits;
        private System.Windows.Forms.Label lblPressure;
        private System.Windows.Forms.ComboBox cmbPressure;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.ComboBox cmbTemperature;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.ComboBox cmbFlow;
        private System.Windows.Forms.Label lblFlux;
        private System.Windows.Forms.ComboBox cmbFlux;
        private System.Windows.Forms.Label lblPower;
        private System.Windows.Forms.ComboBox cmbPower;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TabPage tabFactors;
        private System.Windows.Forms.RadioButton radDAPC;
        private System.Windows.Forms.RadioButton radMultiplier;
        private System.Windows.Forms.TabPage tabPump;
        private System.Windows.Forms.CheckBox chkPumpDischarge;
        private System.Windows.Forms.TabPage tabReport;
        private System.Windows.Forms.CheckBox chkInputSummary;
        private System.Windows.Forms.CheckBox chkResultSummary;
        private System.Windows.Forms.CheckBox chkProcessSummary;
        private System.Windows.Forms.CheckBox chkStreamsInfo;
        private System.Windows.Forms.CheckBox chkElementDetail;
        private System.Windows.Forms.CheckBox chkEDI;
        private System.Windows.Forms.CheckBox chkERD;
        private System.Windows.Forms.CheckBox chkCapexOpex;
        private System.Windows.Forms.TabPage tabConvergence;
        private System.Windows.Forms.Label lblMaxElementCounter;
        private System.Windows.Forms.TextBox txtMaxElementCounter;
        private System.Windows.Forms.Label lblPermIonPairTolerance;
        private System.Windows.Forms.TextBox txtPermIonPairTolerance;
        private System.Windows.Forms.Label lblRecycleTolerance;
        private System.Windows.Forms.TextBox txtRecycleTolerance;
        private System.Windows.Forms.Label lblMaxVariation;
        private System.Windows.Forms.TextBox txtMaxVariation;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
