namespace AppUI
{
    partial class FlowSheetConfiguration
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
            this.grpLayout = new System.Windows.Forms.GroupBox();
            this.radSinglePass = new System.Windows.Forms.RadioButton();
            this.radTwoPass = new System.Windows.Forms.RadioButton();
            this.radTwoStage = new System.Windows.Forms.RadioButton();
            this.radThreePass = new System.Windows.Forms.RadioButton();
            this.radThreePassInter = new System.Windows.Forms.RadioButton();
            this.grpERD = new System.Windows.Forms.GroupBox();
            this.radERDNone = new System.Windows.Forms.RadioButton();
            this.radERI = new System.Windows.Forms.RadioButton();
            this.radTurbo = new System.Windows.Forms.RadioButton();
            this.radPelton = new System.Windows.Forms.RadioButton();
            this.grpDosing = new System.Windows.Forms.GroupBox();
            this.chkFeedPreDose = new System.Windows.Forms.CheckBox();
            this.chkFeedAfterDose = new System.Windows.Forms.CheckBox();
            this.chkInterDose = new System.Windows.Forms.CheckBox();
            this.chkPreProductDose = new System.Windows.Forms.CheckBox();
            this.chkProduct1Dose = new System.Windows.Forms.CheckBox();
            this.chkProductDose = new System.Windows.Forms.CheckBox();
            this.grpStrippers = new System.Windows.Forms.GroupBox();
            this.chkFeedStripper = new System.Windows.Forms.CheckBox();
            this.chkInterStripper = new System.Windows.Forms.CheckBox();
            this.chkPreProductStripper = new System.Windows.Forms.CheckBox();
            this.chkProductStripper = new System.Windows.Forms.CheckBox();
            this.grpUnits = new System.Windows.Forms.GroupBox();
            this.chkFeedByPass = new System.Windows.Forms.CheckBox();
            this.chkPermeateRecycle = new System.Windows.Forms.CheckBox();
            this.chkInterPump = new System.Windows.Forms.CheckBox();
            this.chkPreProductPump = new System.Windows.Forms.CheckBox();
            this.chkCF = new System.Windows.Forms.CheckBox();
            this.chkEDI = new System.Windows.Forms.CheckBox();
            this.chkArgoFeed = new System.Windows.Forms.CheckBox();
            this.chkArgoConc = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpLayout.SuspendLayout();
            this.grpERD.SuspendLayout();
            this.grpDosing.SuspendLayout();
            this.grpStrippers.SuspendLayout();
            this.grpUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLayout
            // 
            this.grpLayout.Controls.Add(this.radSinglePass);
            this.grpLayout.Controls.Add(this.radTwoPass);
            this.grpLayout.Controls.Add(this.radTwoStage);
            this.grpLayout.Controls.Add(this.radThreePass);
            this.grpLayout.Controls.Add(this.radThreePassInter);
            this.grpLayout.BackColor = System.Drawing.Color.Transparent;
            this.grpLayout.Location = new System.Drawing.Point(8, 8);
            this.grpLayout.Name = "grpLayout";
            this.grpLayout.Size = new System.Drawing.Size(240, 170);
            this.grpLayout.TabIndex = 0;
            this.grpLayout.TabStop = false;
            this.grpLayout.Text = "Layout";
            // 
            // radSinglePass
            // 
            this.radSinglePass.AutoSize = true;
            this.radSinglePass.Location = new System.Drawing.Point(12, 22);
            this.radSinglePass.Name = "radSinglePass";
            this.radSinglePass.TabIndex = 0;
            this.radSinglePass.Text = "Single pass";
            this.radSinglePass.UseVisualStyleBackColor = true;
            this.radSinglePass.CheckedChanged += new System.EventHandler(this.radLayout_CheckedChanged);
            // 
            // radTwoPass
            // 
            this.radTwoPass.AutoSize = true;
            this.radTwoPass.Location = new System.Drawing.Point(12, 47);
            this.radTwoPass.Name = "radTwoPass";
            this.radTwoPass.TabIndex = 1;
            this.radTwoPass.Text = "Two pass";
            this.radTwoPass.UseVisualStyleBackColor = true;
            this.radTwoPass.CheckedChanged += new System.EventHandler(this.radLayout_CheckedChanged);
            // 
            // radTwoStage
            // 
            this.radTwoStage.AutoSize = true;
            this.radTwoStage.Location = new System.Drawing.Point(12, 72);
            this.radTwoStage.Name = "radTwoStage";
            this.radTwoStage.TabIndex = 2;
            this.radTwoStage.Text = "Two stage";
            this.radTwoStage.UseVisualStyleBackColor = true;
            this.radTwoStage.CheckedChanged += new System.EventHandler(this.radLayout_CheckedChanged);
            // 
            // radThreePass
            // 
            this.radThreePass.AutoSize = true;
            this.radThreePass.Location = new System.Drawing.Point(12, 97);
            this.radThreePass.Name = "radThreePass";
            this.radThreePass.TabIndex = 3;
            this.radThreePass.Text = "Three pass";
            this.radThreePass.UseVisualStyleBackColor = true;
            this.radThreePass.CheckedChanged += new System.EventHandler(this.radLayout_CheckedChanged);
            // 
            // radThreePassInter
            // 
            this.radThreePassInter.AutoSize = true;
            this.radThreePassInter.Location = new System.Drawing.Point(12, 122);
            this.radThreePassInter.Name = "radThreePassInter";
            this.radThreePassInter.TabIndex = 4;
            this.radThreePassInter.Text = "Three pass, inter-pass recycle";
            this.radThreePassInter.UseVisualStyleBackColor = true;
            this.radThreePassInter.CheckedChanged += new System.EventHandler(this.radLayout_CheckedChanged);
            // 
            // grpERD
            // 
            this.grpERD.Controls.Add(this.radERDNone);
            this.grpERD.Controls.Add(this.radERI);
            this.grpERD.Controls.Add(this.radTurbo);
            this.grpERD.Controls.Add(this.radPelton);
            this.grpERD.BackColor = System.Drawing.Color.Transparent;
            this.grpERD.Location = new System.Drawing.Point(8, 185);
            this.grpERD.Name = "grpERD";
            this.grpERD.Size = new System.Drawing.Size(240, 125);
            this.grpERD.TabIndex = 1;
            this.grpERD.TabStop = false;
            this.grpERD.Text = "Energy recovery";
            // 
            // radERDNone
            // 
            this.radERDNone.AutoSize = true;
            this.radERDNone.Location = new System.Drawing.Point(12, 22);
            this.radERDNone.Name = "radERDNone";
            this.radERDNone.TabIndex = 0;
            this.radERDNone.Text = "None";
            this.radERDNone.UseVisualStyleBackColor = true;
            // 
            // radERI
            // 
            this.radERI.AutoSize = true;
            this.radERI.Location = new System.Drawing.Point(12, 47);
            this.radERI.Name = "radERI";
            this.radERI.TabIndex = 1;
            this.radERI.Text = "Work / pressure exchanger";
            this.radERI.UseVisualStyleBackColor = true;
            // 
            // radTurbo
            // 
            this.radTurbo.AutoSize = true;
            this.radTurbo.Location = new System.Drawing.Point(12, 72);
            this.radTurbo.Name = "radTurbo";
            this.radTurbo.TabIndex = 2;
            this.radTurbo.Text = "Turbocharger";
            this.radTurbo.UseVisualStyleBackColor = true;
            // 
            // radPelton
            // 
            this.radPelton.AutoSize = true;
            this.radPelton.Location = new System.Drawing.Point(12, 97);
            this.radPelton.Name = "radPelton";
            this.radPelton.TabIndex = 3;
            this.radPelton.Text = "Pelton wheel";
            this.radPelton.UseVisualStyleBackColor = true;
            // 
            // grpDosing
            // 
            this.grpDosing.Controls.Add(this.chkFeedPreDose);
            this.grpDosing.Controls.Add(this.chkFeedAfterDose);
            this.grpDosing.Controls.Add(this.chkInterDose);
            this.grpDosing.Controls.Add(this.chkPreProductDose);
            this.grpDosing.Controls.Add(this.chkProduct1Dose);
            this.grpDosing.Controls.Add(this.chkProductDose);
            this.grpDosing.BackColor = System.Drawing.Color.Transparent;
            this.grpDosing.Location = new System.Drawing.Point(256, 8);
            this.grpDosing.Name = "grpDosing";
            this.grpDosing.Size = new System.Drawing.Size(240, 170);
            this.grpDosing.TabIndex = 2;
            this.grpDosing.TabStop = false;
            this.grpDosing.Text = "Chemical dosing";
            // 
            // chkFeedPreDose
            // 
            this.chkFeedPreDose.AutoSize = true;
            this.chkFeedPreDose.Location = new System.Drawing.Point(12, 22);
            this.chkFeedPreDose.Name = "chkFeedPreDose";
            this.chkFeedPreDose.TabIndex = 0;
            this.chkFeedPreDose.Text = "Feed, before stripper";
            this.chkFeedPreDose.UseVisualStyleBackColor = true;
            // 
            // chkFeedAfterDose
            // 
            this.chkFeedAfterDose.AutoSize = true;
            this.chkFeedAfterDose.Location = new System.Drawing.Point(12, 47);
            this.chkFeedAfterDose.Name = "chkFeedAfterDose";
            this.chkFeedAfterDose.TabIndex = 1;
            this.chkFeedAfterDose.Text = "Feed, after stripper";
            this.chkFeedAfterDose.UseVisualStyleBackColor = true;
            // 
            // chkInterDose
            // 
            this.chkInterDose.AutoSize = true;
            this.chkInterDose.Location = new System.Drawing.Point(12, 72);
            this.chkInterDose.Name = "chkInterDose";
            this.chkInterDose.TabIndex = 2;
            this.chkInterDose.Text = "Inter-pass / interstage";
            this.chkInterDose.UseVisualStyleBackColor = true;
            // 
            // chkPreProductDose
            // 
            this.chkPreProductDose.AutoSize = true;
            this.chkPreProductDose.Location = new System.Drawing.Point(12, 97);
            this.chkPreProductDose.Name = "chkPreProductDose";
            this.chkPreProductDose.TabIndex = 3;
            this.chkPreProductDose.Text = "Pre-product";
            this.chkPreProductDose.UseVisualStyleBackColor = true;
            // 
            // chkProduct1Dose
            // 
            this.chkProduct1Dose.AutoSize = true;
            this.chkProduct1Dose.Location = new System.Drawing.Point(12, 122);
            this.chkProduct1Dose.Name = "chkProduct1Dose";
            this.chkProduct1Dose.TabIndex = 4;
            this.chkProduct1Dose.Text = "Product 1";
            this.chkProduct1Dose.UseVisualStyleBackColor = true;
            // 
            // chkProductDose
            // 
            this.chkProductDose.AutoSize = true;
            this.chkProductDose.Location = new System.Drawing.Point(12, 147);
            this.chkProductDose.Name = "chkProductDose";
            this.chkProductDose.TabIndex = 5;
            this.chkProductDose.Text = "Product";
            this.chkProductDose.UseVisualStyleBackColor = true;
            // 
            // grpStrippers
            // 
            this.grpStrippers.Controls.Add(this.chkFeedStripper);
            this.grpStrippers.Controls.Add(this.chkInterStripper);
            this.grpStrippers.Controls.Add(this.chkPreProductStripper);
            this.grpStrippers.Controls.Add(this.chkProductStripper);
            this.grpStrippers.BackColor = System.Drawing.Color.Transparent;
            this.grpStrippers.Location = new System.Drawing.Point(256, 185);
            this.grpStrippers.Name = "grpStrippers";
            this.grpStrippers.Size = new System.Drawing.Size(240, 125);
            this.grpStrippers.TabIndex = 3;
            this.grpStrippers.TabStop = false;
            this.grpStrippers.Text = "CO2 strippers";
            // 
            // chkFeedStripper
            // 
            this.chkFeedStripper.AutoSize = true;
            this.chkFeedStripper.Location = new System.Drawing.Point(12, 22);
            this.chkFeedStripper.Name = "chkFeedStripper";
            this.chkFeedStripper.TabIndex = 0;
            this.chkFeedStripper.Text = "Feed";
            this.chkFeedStripper.UseVisualStyleBackColor = true;
            // 
            // chkInterStripper
            // 
            this.chkInterStripper.AutoSize = true;
            this.chkInterStripper.Location = new System.Drawing.Point(12, 47);
            this.chkInterStripper.Name = "chkInterStripper";
            this.chkInterStripper.TabIndex = 1;
            this.chkInterStripper.Text = "Inter-pass / interstage";
            this.chkInterStripper.UseVisualStyleBackColor = true;
            // 
            // chkPreProductStripper
            // 
            this.chkPreProductStripper.AutoSize = true;
            this.chkPreProductStripper.Location = new System.Drawing.Point(12, 72);
            this.chkPreProductStripper.Name = "chkPreProductStripper";
            this.chkPreProductStripper.TabIndex = 2;
            this.chkPreProductStripper.Text = "Pre-product";
            this.chkPreProductStripper.UseVisualStyleBackColor = true;
            // 
            // chkProductStripper
            // 
            this.chkProductStripper.AutoSize = true;
            this.chkProductStripper.Location = new System.Drawing.Point(12, 97);
            this.chkProductStripper.Name = "chkProductStripper";
            this.chkProductStripper.TabIndex = 3;
            this.chkProductStripper.Text = "Product";
            this.chkProductStripper.UseVisualStyleBackColor = true;
            // 
            // grpUnits
            // 
            this.grpUnits.Controls.Add(this.chkFeedByPass);
            this.grpUnits.Controls.Add(this.chkPermeateRecycle);
            this.grpUnits.Controls.Add(this.chkInterPump);
            this.grpUnits.Controls.Add(this.chkPreProductPump);
            this.grpUnits.Controls.Add(this.chkCF);
            this.grpUnits.Controls.Add(this.chkEDI);
            this.grpUnits.Controls.Add(this.chkArgoFeed);
            this.grpUnits.Controls.Add(this.chkArgoConc);
            this.grpUnits.BackColor = System.Drawing.Color.Transparent;
            this.grpUnits.Location = new System.Drawing.Point(504, 8);
            this.grpUnits.Name = "grpUnits";
            this.grpUnits.Size = new System.Drawing.Size(240, 302);
            this.grpUnits.TabIndex = 4;
            this.grpUnits.TabStop = false;
            this.grpUnits.Text = "Other units";
            // 
            // chkFeedByPass
            // 
            this.chkFeedByPass.AutoSize = true;
            this.chkFeedByPass.Location = new System.Drawing.Point(12, 22);
            this.chkFeedByPass.Name = "chkFeedByPass";
            this.chkFeedByPass.TabIndex = 0;
            this.chkFeedByPass.Text = "Feed bypass";
            this.chkFeedByPass.UseVisualStyleBackColor = true;
            // 
            // chkPermeateRecycle
            // 
            this.chkPermeateRecycle.AutoSize = true;
            this.chkPermeateRecycle.Location = new System.Drawing.Point(12, 47);
            this.chkPermeateRecycle.Name = "chkPermeateRecycle";
            this.chkPermeateRecycle.TabIndex = 1;
            this.chkPermeateRecycle.Text = "Permeate recycle";
            this.chkPermeateRecycle.UseVisualStyleBackColor = true;
            // 
            // chkInterPump
            // 
            this.chkInterPump.AutoSize = true;
            this.chkInterPump.Location = new System.Drawing.Point(12, 72);
            this.chkInterPump.Name = "chkInterPump";
            this.chkInterPump.TabIndex = 2;
            this.chkInterPump.Text = "Inter-pass / interstage pump";
            this.chkInterPump.UseVisualStyleBackColor = true;
            // 
            // chkPreProductPump
            // 
            this.chkPreProductPump.AutoSize = true;
            this.chkPreProductPump.Location = new System.Drawing.Point(12, 97);
            this.chkPreProductPump.Name = "chkPreProductPump";
            this.chkPreProductPump.TabIndex = 3;
            this.chkPreProductPump.Text = "Pre-product pump";
            this.chkPreProductPump.UseVisualStyleBackColor = true;
            // 
            // chkCF
            // 
            this.chkCF.AutoSize = true;
            this.chkCF.Location = new System.Drawing.Point(12, 122);
            this.chkCF.Name = "chkCF";
            this.chkCF.TabIndex = 4;
            this.chkCF.Text = "Cartridge filter";
            this.chkCF.UseVisualStyleBackColor = true;
            // 
            // chkEDI
            // 
            this.chkEDI.AutoSize = true;
            this.chkEDI.Location = new System.Drawing.Point(12, 147);
            this.chkEDI.Name = "chkEDI";
            this.chkEDI.TabIndex = 5;
            this.chkEDI.Text = "EDI";
            this.chkEDI.UseVisualStyleBackColor = true;
            // 
            // chkArgoFeed
            // 
            this.chkArgoFeed.AutoSize = true;
            this.chkArgoFeed.Location = new System.Drawing.Point(12, 172);
            this.chkArgoFeed.Name = "chkArgoFeed";
            this.chkArgoFeed.TabIndex = 6;
            this.chkArgoFeed.Text = "Antiscalant analysis, feed";
            this.chkArgoFeed.UseVisualStyleBackColor = true;
            // 
            // chkArgoConc
            // 
            this.chkArgoConc.AutoSize = true;
            this.chkArgoConc.Location = new System.Drawing.Point(12, 197);
            this.chkArgoConc.Name = "chkArgoConc";
            this.chkArgoConc.TabIndex = 7;
            this.chkArgoConc.Text = "Antiscalant analysis, concentrate";
            this.chkArgoConc.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(470, 322);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 28);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(565, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(660, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FlowSheetConfiguration
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(752, 360);
            this.Controls.Add(this.grpLayout);
            this.Controls.Add(this.grpERD);
            this.Controls.Add(this.grpDosing);
            this.Controls.Add(this.grpStrippers);
            this.Controls.Add(this.grpUnits);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowSheetConfiguration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flowsheet Configuration";
            this.Load += new System.EventHandler(this.FlowSheetConfiguration_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.grpLayout.ResumeLayout(false);
            this.grpLayout.PerformLayout();
            this.grpERD.ResumeLayout(false);
            this.grpERD.PerformLayout();
            this.grpDosing.ResumeLayout(false);
            this.grpDosing.PerformLayout();
            this.grpStrippers.ResumeLayout(false);
            this.grpStrippers.PerformLayout();
            this.grpUnits.ResumeLayout(false);
            this.grpUnits.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpLayout;
        private System.Windows.Forms.RadioButton radSinglePass;
        private System.Windows.Forms.RadioButton radTwoPass;
        private System.Windows.Forms.RadioButton radTwoStage;
        private System.Windows.Forms.RadioButton radThreePass;
        private System.Windows.Forms.RadioButton radThreePassInter;
        private System.Windows.Forms.GroupBox grpERD;
        private System.Windows.Forms.RadioButton radERDNone;
        private System.Windows.Forms.RadioButton radERI;
        private System.Windows.Forms.RadioButton radTurbo;
        private System.Windows.Forms.RadioButton radPelton;
        private System.Windows.Forms.GroupBox grpDosing;
        private System.Windows.Forms.CheckBox chkFeedPreDose;
        private System.Windows.Forms.CheckBox chkFeedAfterDose;
        private System.Windows.Forms.CheckBox chkInterDose;
        private System.Windows.Forms.CheckBox chkPreProductDose;
        private System.Windows.Forms.CheckBox chkProduct1Dose;
        private System.Windows.Forms.CheckBox chkProductDose;
        private System.Windows.Forms.GroupBox grpStrippers;
        private System.Windows.Forms.CheckBox chkFeedStripper;
        private System.Windows.Forms.CheckBox chkInterStripper;
        private System.Windows.Forms.CheckBox chkPreProductStripper;
        private System.Windows.Forms.CheckBox chkProductStripper;
        private System.Windows.Forms.GroupBox grpUnits;
        private System.Windows.Forms.CheckBox chkFeedByPass;
        private System.Windows.Forms.CheckBox chkPermeateRecycle;
        private System.Windows.Forms.CheckBox chkInterPump;
        private System.Windows.Forms.CheckBox chkPreProductPump;
        private System.Windows.Forms.CheckBox chkCF;
        private System.Windows.Forms.CheckBox chkEDI;
        private System.Windows.Forms.CheckBox chkArgoFeed;
        private System.Windows.Forms.CheckBox chkArgoConc;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
