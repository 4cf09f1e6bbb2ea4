using System.Drawing;
using System.Windows.Forms;

namespace AppUI
{
	partial class ERDLocator
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.groupBox1 = new GroupBox();
			this.optWorkExchanger = new RadioButton();
			this.optPressureExchanger = new RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = Color.SteelBlue;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Arial Unicode MS", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = SystemColors.ActiveCaptionText;
			this.btnCancel.Location = new Point(7, 88);
			this.btnCancel.Margin = new Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(77, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = Color.SteelBlue;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Font = new Font("Arial Unicode MS", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnOK.ForeColor = SystemColors.ActiveCaptionText;
			this.btnOK.Location = new Point(145, 88);
			this.btnOK.Margin = new Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(77, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.optWorkExchanger);
			this.groupBox1.Controls.Add(this.optPressureExchanger);
			this.groupBox1.Location = new Point(7, 3);
			this.groupBox1.Margin = new Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(3, 4, 3, 4);
			this.groupBox1.Size = new Size(215, 77);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Energy Recovery Device";
			// 
			// optWorkExchanger
			// 
			this.optWorkExchanger.AutoSize = true;
			this.optWorkExchanger.Location = new Point(14, 20);
			this.optWorkExchanger.Margin = new Padding(3, 4, 3, 4);
			this.optWorkExchanger.Name = "optWorkExchanger";
			this.optWorkExchanger.Size = new Size(160, 20);
			this.optWorkExchanger.TabIndex = 0;
			this.optWorkExchanger.TabStop = true;
			this.optWorkExchanger.Text = "Work Exchanger (WeX)";
			this.optWorkExchanger.UseVisualStyleBackColor = true;
			// 
			// optPressureExchanger
			// 
			this.optPressureExchanger.AutoSize = true;
			this.optPressureExchanger.Location = new Point(14, 46);
			this.optPressureExchanger.Margin = new Padding(3, 4, 3, 4);
			this.optPressureExchanger.Name = "optPressureExchanger";
			this.optPressureExchanger.Size = new Size(175, 20);
			this.optPressureExchanger.TabIndex = 1;
			this.optPressureExchanger.TabStop = true;
			this.optPressureExchanger.Text = "Pressure Exchanger (PeX)";
			this.optPressureExchanger.UseVisualStyleBackColor = true;
			// 
			// ERDLocator
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(228, 129);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ERDLocator";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Energy Recovery Device";
			this.Load += new System.EventHandler(this.ERDLocator_Load);
			this.Paint += new PaintEventHandler(this.Form_Paint);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private Button btnCancel;
		private Button btnOK;
		private GroupBox groupBox1;
		private RadioButton optWorkExchanger;
		private RadioButton optPressureExchanger;
	}
}
