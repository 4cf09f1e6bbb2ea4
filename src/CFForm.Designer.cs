namespace AppUI
{
	partial class CFForm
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
			this.cmbFilter = new System.Windows.Forms.ComboBox();
			this.lblFlowPerTIE = new System.Windows.Forms.Label();
			this.txtFlowPerTIE = new System.Windows.Forms.TextBox();
			this.lblFlow = new System.Windows.Forms.Label();
			this.txtFlow = new System.Windows.Forms.TextBox();
			this.lblNumFilter = new System.Windows.Forms.Label();
			this.txtNumFilter = new System.Windows.Forms.TextBox();
			this.lblActualFlow = new System.Windows.Forms.Label();
			this.txtActualFlow = new System.Windows.Forms.TextBox();
			this.lblDP = new System.Windows.Forms.Label();
			this.txtDP = new System.Windows.Forms.TextBox();
			this.lblOutput = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Cartridge Filter";
			// 
			// cmbFilter
			// 
			this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilter.FormattingEnabled = true;
			this.cmbFilter.Location = new System.Drawing.Point(190, 12);
			this.cmbFilter.Name = "cmbFilter";
			this.cmbFilter.Size = new System.Drawing.Size(180, 24);
			this.cmbFilter.TabIndex = 0;
			this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
			// 
			// lblFlowPerTIE
			// 
			this.lblFlowPerTIE.AutoSize = true;
			this.lblFlowPerTIE.BackColor = System.Drawing.Color.Transparent;
			this.lblFlowPerTIE.Location = new System.Drawing.Point(12, 47);
			this.lblFlowPerTIE.Name = "lblFlowPerTIE";
			this.lblFlowPerTIE.Text = "Flow per TIE";
			// 
			// txtFlowPerTIE
			// 
			this.txtFlowPerTIE.Location = new System.Drawing.Point(270, 44);
			this.txtFlowPerTIE.Name = "txtFlowPerTIE";
			this.txtFlowPerTIE.Size = new System.Drawing.Size(100, 24);
			this.txtFlowPerTIE.TabIndex = 1;
			this.txtFlowPerTIE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFlowPerTIE.Leave += new System.EventHandler(this.txtFlowPerTIE_Leave);
			this.txtFlowPerTIE.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFlowPerTIE_KeyPress);
			// 
			// lblFlow
			// 
			this.lblFlow.AutoSize = true;
			this.lblFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblFlow.Location = new System.Drawing.Point(8, 27);
			this.lblFlow.Name = "lblFlow";
			this.lblFlow.Text = "Inlet Flow";
			// 
			// txtFlow
			// 
			this.txtFlow.Location = new System.Drawing.Point(258, 24);
			this.txtFlow.Name = "txtFlow";
			this.txtFlow.BackColor = System.Drawing.Color.AliceBlue;
			this.txtFlow.ReadOnly = true;
			this.txtFlow.Size = new System.Drawing.Size(100, 24);
			this.txtFlow.TabIndex = 0;
			this.txtFlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblNumFilter
			// 
			this.lblNumFilter.AutoSize = true;
			this.lblNumFilter.BackColor = System.Drawing.Color.Transparent;
			this.lblNumFilter.Location = new System.Drawing.Point(8, 57);
			this.lblNumFilter.Name = "lblNumFilter";
			this.lblNumFilter.Text = "Number of Filters";
			// 
			// txtNumFilter
			// 
			this.txtNumFilter.Location = new System.Drawing.Point(258, 54);
			this.txtNumFilter.Name = "txtNumFilter";
			this.txtNumFilter.BackColor = System.Drawing.Color.AliceBlue;
			this.txtNumFilter.ReadOnly = true;
			this.txtNumFilter.Size = new System.Drawing.Size(100, 24);
			this.txtNumFilter.TabIndex = 1;
			this.txtNumFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblActualFlow
			// 
			this.lblActualFlow.AutoSize = true;
			this.lblActualFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblActualFlow.Location = new System.Drawing.Point(8, 87);
			this.lblActualFlow.Name = "lblActualFlow";
			this.lblActualFlow.Text = "Actual Flow per TIE";
			// 
			// txtActualFlow
			// 
			this.txtActualFlow.Location = new System.Drawing.Point(258, 84);
			this.txtActualFlow.Name = "txtActualFlow";
			this.txtActualFlow.BackColor = System.Drawing.Color.AliceBlue;
			this.txtActualFlow.ReadOnly = true;
			this.txtActualFlow.Size = new System.Drawing.Size(100, 24);
			this.txtActualFlow.TabIndex = 2;
			this.txtActualFlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDP
			// 
			this.lblDP.AutoSize = true;
			this.lblDP.BackColor = System.Drawing.Color.Transparent;
			this.lblDP.Location = new System.Drawing.Point(8, 117);
			this.lblDP.Name = "lblDP";
			this.lblDP.Text = "Pressure Drop";
			// 
			// txtDP
			// 
			this.txtDP.Location = new System.Drawing.Point(258, 114);
			this.txtDP.Name = "txtDP";
			this.txtDP.BackColor = System.Drawing.Color.AliceBlue;
			this.txtDP.ReadOnly = true;
			this.txtDP.Size = new System.Drawing.Size(100, 24);
			this.txtDP.TabIndex = 3;
			this.txtDP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblOutput
			// 
			this.lblOutput.AutoSize = true;
			this.lblOutput.BackColor = System.Drawing.Color.Transparent;
			this.lblOutput.Location = new System.Drawing.Point(8, 146);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.MaximumSize = new System.Drawing.Size(345, 0);
			this.lblOutput.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblFlow);
			this.groupBox1.Controls.Add(this.txtFlow);
			this.groupBox1.Controls.Add(this.lblNumFilter);
			this.groupBox1.Controls.Add(this.txtNumFilter);
			this.groupBox1.Controls.Add(this.lblActualFlow);
			this.groupBox1.Controls.Add(this.txtActualFlow);
			this.groupBox1.Controls.Add(this.lblDP);
			this.groupBox1.Controls.Add(this.txtDP);
			this.groupBox1.Controls.Add(this.lblOutput);
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Location = new System.Drawing.Point(4, 78);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(372, 190);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Results";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnCancel.Location = new System.Drawing.Point(4, 276);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 29);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnOK.Location = new System.Drawing.Point(289, 276);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 29);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// CFForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(380, 312);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbFilter);
			this.Controls.Add(this.lblFlowPerTIE);
			this.Controls.Add(this.txtFlowPerTIE);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CFForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Cartridge Filter";
			this.Load += new System.EventHandler(this.CFForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbFilter;
		private System.Windows.Forms.Label lblFlowPerTIE;
		private System.Windows.Forms.TextBox txtFlowPerTIE;
		private System.Windows.Forms.Label lblFlow;
		private System.Windows.Forms.TextBox txtFlow;
		private System.Windows.Forms.Label lblNumFilter;
		private System.Windows.Forms.TextBox txtNumFilter;
		private System.Windows.Forms.Label lblActualFlow;
		private System.Windows.Forms.TextBox txtActualFlow;
		private System.Windows.Forms.Label lblDP;
		private System.Windows.Forms.TextBox txtDP;
		private System.Windows.Forms.Label lblOutput;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
	}
}
