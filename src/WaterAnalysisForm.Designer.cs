namespace AppUI
{
    partial class WaterAnalysisForm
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
            this.cmbIonLibrary = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFeedSource = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtTurbidity = new System.Windows.Forms.TextBox();
            this.btnBalance = new System.Windows.Forms.Button();
            this.btnAddNa = new System.Windows.Forms.Button();
            this.btnAddCl = new System.Windows.Forms.Button();
            this.btnSaveProfile = new System.Windows.Forms.Button();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.btnMultipleFeed = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnBalance);
            this.tabPage1.Controls.Add(this.btnAddNa);
            this.tabPage1.Controls.Add(this.btnAddCl);
            this.tabPage1.Controls.Add(this.btnSaveProfile);
            this.tabPage1.Controls.Add(this.btnDeleteProfile);
            this.tabPage1.Controls.Add(this.btnMultipleFeed);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(490, 373);
            // 
            // lblCaPO4
            // 
            this.lblCaPO4.Location = new System.Drawing.Point(642, 373);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cmbIonLibrary);
            this.groupBox11.Controls.Add(this.label1);
            this.groupBox11.Controls.Add(this.cmbFeedSource);
            // 
            // dgrdWaterWork
            // 
            this.dgrdWaterWork.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdWaterWork_CellEndEdit);
            this.dgrdWaterWork.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdWaterWork_DataError);
            // 
            // cmbIonLibrary
            // 
            this.cmbIonLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIonLibrary.DropDownWidth = 220;
            this.cmbIonLibrary.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIonLibrary.FormattingEnabled = true;
            this.cmbIonLibrary.Location = new System.Drawing.Point(100, 14);
            this.cmbIonLibrary.Name = "cmbIonLibrary";
            this.cmbIonLibrary.Size = new System.Drawing.Size(150, 24);
            this.cmbIonLibrary.TabIndex = 3;
            this.cmbIonLibrary.SelectedIndexChanged += new System.EventHandler(this.cmbIonLibrary_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(258, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Feed Source";
            // 
            // cmbFeedSource
            // 
            this.cmbFeedSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeedSource.DropDownWidth = 290;
            this.cmbFeedSource.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFeedSource.FormattingEnabled = true;
            this.cmbFeedSource.Location = new System.Drawing.Point(340, 14);
            this.cmbFeedSource.Name = "cmbFeedSource";
            this.cmbFeedSource.Size = new System.Drawing.Size(124, 24);
            this.cmbFeedSource.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.txtTurbidity);
            this.groupBox1.Size = new System.Drawing.Size(275, 225);
            // 
            // lblTemperature
            // 
            this.lblTemperature.Enter += new System.EventHandler(this.Parameter_Enter);
            this.lblTemperature.Leave += new System.EventHandler(this.Parameter_Leave);
            // 
            // lblPH
            // 
            this.lblPH.Enter += new System.EventHandler(this.Parameter_Enter);
            this.lblPH.Leave += new System.EventHandler(this.Parameter_Leave);
            // 
            // lblTDS
            // 
            this.lblTDS.Enter += new System.EventHandler(this.Parameter_Enter);
            this.lblTDS.Leave += new System.EventHandler(this.lblTDS_Leave);
            // 
            // lblTotalAlkalinity
            // 
            this.lblTotalAlkalinity.Enter += new System.EventHandler(this.Parameter_Enter);
            this.lblTotalAlkalinity.Leave += new System.EventHandler(this.Parameter_Leave);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(8, 197);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(175, 20);
            this.label20.TabIndex = 14;
            this.label20.Text = "Turbidity (NTU)";
            // 
            // txtTurbidity
            // 
            this.txtTurbidity.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTurbidity.Location = new System.Drawing.Point(185, 195);
            this.txtTurbidity.Name = "txtTurbidity";
            this.txtTurbidity.Size = new System.Drawing.Size(80, 23);
            this.txtTurbidity.TabIndex = 15;
            this.txtTurbidity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(482, 235);
            // 
            // btnBalance
            // 
            this.btnBalance.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBalance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance.Location = new System.Drawing.Point(9, 544);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(104, 25);
            this.btnBalance.TabIndex = 20;
            this.btnBalance.Text = "Balance";
            this.btnBalance.UseVisualStyleBackColor = false;
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // btnAddNa
            // 
            this.btnAddNa.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddNa.Enabled = false;
            this.btnAddNa.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNa.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddNa.Location = new System.Drawing.Point(118, 544);
            this.btnAddNa.Name = "btnAddNa";
            this.btnAddNa.Size = new System.Drawing.Size(104, 25);
            this.btnAddNa.TabIndex = 21;
            this.btnAddNa.Text = "Add Sodium";
            this.btnAddNa.UseVisualStyleBackColor = false;
            this.btnAddNa.Click += new System.EventHandler(this.btnAddNa_Click);
            // 
            // btnAddCl
            // 
            this.btnAddCl.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddCl.Enabled = false;
            this.btnAddCl.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddCl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddCl.Location = new System.Drawing.Point(227, 544);
            this.btnAddCl.Name = "btnAddCl";
            this.btnAddCl.Size = new System.Drawing.Size(104, 25);
            this.btnAddCl.TabIndex = 22;
            this.btnAddCl.Text = "Add Chloride";
            this.btnAddCl.UseVisualStyleBackColor = false;
            this.btnAddCl.Click += new System.EventHandler(this.btnAddCl_Click);
            // 
            // btnSaveProfile
            // 
            this.btnSaveProfile.BackColor = System.Drawing.Color.SteelBlue;
            this.btnSaveProfile.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveProfile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSaveProfile.Location = new System.Drawing.Point(336, 544);
            this.btnSaveProfile.Name = "btnSaveProfile";
            this.btnSaveProfile.Size = new System.Drawing.Size(104, 25);
            this.btnSaveProfile.TabIndex = 23;
            this.btnSaveProfile.Text = "Save Profile";
            this.btnSaveProfile.UseVisualStyleBackColor = false;
            this.btnSaveProfile.Click += new System.EventHandler(this.btnSaveProfile_Click);
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.BackColor = System.Drawing.Color.SteelBlue;
            this.btnDeleteProfile.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteProfile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDeleteProfile.Location = new System.Drawing.Point(445, 544);
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.Size = new System.Drawing.Size(104, 25);
            this.btnDeleteProfile.TabIndex = 24;
            this.btnDeleteProfile.Text = "Delete Profile";
            this.btnDeleteProfile.UseVisualStyleBackColor = false;
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            // 
            // btnMultipleFeed
            // 
            this.btnMultipleFeed.BackColor = System.Drawing.Color.SteelBlue;
            this.btnMultipleFeed.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMultipleFeed.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnMultipleFeed.Location = new System.Drawing.Point(554, 544);
            this.btnMultipleFeed.Name = "btnMultipleFeed";
            this.btnMultipleFeed.Size = new System.Drawing.Size(104, 25);
            this.btnMultipleFeed.TabIndex = 25;
            this.btnMultipleFeed.Text = "Multiple Feed";
            this.btnMultipleFeed.UseVisualStyleBackColor = false;
            this.btnMultipleFeed.Click += new System.EventHandler(this.btnMultipleFeed_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(509, 606);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(597, 606);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 28);
            this.btnExit.TabIndex = 31;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(685, 606);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // WaterAnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(771, 640);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Name = "WaterAnalysisForm";
            this.Text = "Feed Water Analysis";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaterAnalysisForm_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WaterAnalysisForm_Paint);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbIonLibrary;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbFeedSource;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtTurbidity;
        private System.Windows.Forms.Button btnBalance;
        private System.Windows.Forms.Button btnAddNa;
        private System.Windows.Forms.Button btnAddCl;
        private System.Windows.Forms.Button btnSaveProfile;
        private System.Windows.Forms.Button btnDeleteProfile;
        private System.Windows.Forms.Button btnMultipleFeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOK;
    }
}
