using System.Drawing;
using System.Windows.Forms;

namespace AppUI
{
	partial class EDILocator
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
			this.optFinal = new RadioButton();
			this.optFirst = new RadioButton();
			this.optSecond = new RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = Color.SteelBlue;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Arial Unicode MS", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = SystemColors.ActiveCaptionText;
			this.btnCancel.Location = new Point(7, 114);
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
			this.btnOK.Location = new Point(145, 114);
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
			this.groupBox1.Controls.Add(this.optFinal);
			this.groupBox1.Controls.Add(this.optFirst);
			this.groupBox1.Controls.Add(this.optSecond);
			this.groupBox1.Location = new Point(7, 3);
			this.groupBox1.Margin = new Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(3, 4, 3, 4);
			this.groupBox1.Size = new Size(215, 103);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "EDI Placement Streams";
			// 
			// optFinal
			// 
			this.optFinal.AutoSize = true;
			this.optFinal.Location = new Point(14, 20);
			this.optFinal.Margin = new Padding(3, 4, 3, 4);
			this.optFinal.Name = "optFinal";
			this.optFinal.Size = new Size(110, 20);
			this.optFinal.TabIndex = 0;
			this.optFinal.TabStop = true;
			this.optFinal.Text = "Final Permeate";
			this.optFinal.UseVisualStyleBackColor = true;
			// 
			// optFirst
			// 
			this.optFirst.AutoSize = true;
			this.optFirst.Location = new Point(14, 46);
			this.optFirst.Margin = new Padding(3, 4, 3, 4);
			this.optFirst.Name = "optFirst";
			this.optFirst.Size = new Size(163, 20);
			this.optFirst.TabIndex = 1;
			this.optFirst.TabStop = true;
			this.optFirst.Text = "First Pass Split Permeate";
			this.optFirst.UseVisualStyleBackColor = true;
			// 
			// optSecond
			// 
			this.optSecond.AutoSize = true;
			this.optSecond.Location = new Point(14, 72);
			this.optSecond.Margin = new Padding(3, 4, 3, 4);
			this.optSecond.Name = "optSecond";
			this.optSecond.Size = new Size(182, 20);
			this.optSecond.TabIndex = 2;
			this.optSecond.TabStop = true;
			this.optSecond.Text = "Second Pass Split Permeate";
			this.optSecond.UseVisualStyleBackColor = true;
			// 
			// EDILocator
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(228, 155);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EDILocator";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "EDI Stream Locator";
			this.Load += new System.EventHandler(this.EDILocator_Load);
			this.Paint += new PaintEventHandler(this.Form_Paint);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private Button btnCancel;
		private Button btnOK;
		private GroupBox groupBox1;
		private RadioButton optFinal;
		private RadioButton optFirst;
		private RadioButton optSecond;
	}
}
