/*
 * A fixed-size dialog with one OK button: clicking it closes this form and then opens a CFForm
 * dialog modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppUI
{
	public class FactSheet : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private Button btnOK;
	
		#region [ Dispose ]
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the designer container, while base.Dispose still runs
			// on both paths.
			if(disposing && components != null)
			{
				components.Dispose();
			}

            
            base.Dispose( disposing );
		}
		#endregion

		#region [ Windows Form Designer generated code ]
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnOK
            //
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(352, 238);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // FactSheet
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(439, 279);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FactSheet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FactSheet";
            this.Load += new System.EventHandler(this.FactSheet_Load);
            this.ResumeLayout(false);

        }
		#endregion
		 

		#region [ CTOR ]
		public FactSheet()
		{
            
			InitializeComponent();
		
		}
		#endregion


        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();

            // Close does not end this handler, so the CFForm dialog still opens, and this method
            // returns only once that dialog is dismissed.
            CFForm cf = new CFForm();
            cf.ShowDialog();
        }

        private void FactSheet_Load(object sender, EventArgs e)
        {
         

        }
    }
}
