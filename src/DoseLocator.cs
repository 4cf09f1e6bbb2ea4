/*
 * Dialog that picks which stream receives the product dose for the current FlowsheetData.Product
 * and stores that choice as a stream id in WinflowsData.DoseLocator. On load it enables options
 * from the split flows of ROData rows 1 and 2 and checks the option saved for this product. The
 * stream count and the single-stage feed-bypass settings then override both. OK writes the checked
 * option's id back: Final 32, Second 47, First 46, Mixed Product 55, Mix ByPass 58.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
	public class DoseLocator : Form
	{
		private IContainer components;
		private Button btnCancel;
		private Button btnOK;
		private GroupBox groupBox1;
		private RadioButton optFirst;
		private RadioButton optSecond;
		private RadioButton optFinal;
		private RadioButton optProductDos1;
		private RadioButton optMixedProduct;
		private RadioButton optMixProdByPass;

		public DoseLocator()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// optProductDos1 is hidden and sits on the form rather than in the group box, so it is not
		/// mutually exclusive with the grouped radio buttons. OK is the accept button, and both
		/// buttons close the dialog through their DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.groupBox1 = new GroupBox();
			this.optMixedProduct = new RadioButton();
			this.optProductDos1 = new RadioButton();
			this.optFirst = new RadioButton();
			this.optSecond = new RadioButton();
			this.optFinal = new RadioButton();
			this.optMixProdByPass = new RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = Color.SteelBlue;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Arial Unicode MS", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnCancel.ForeColor = SystemColors.ActiveCaptionText;
			this.btnCancel.Location = new Point(7, 164);
			this.btnCancel.Margin = new Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(77, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = Color.SteelBlue;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Font = new Font("Arial Unicode MS", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnOK.ForeColor = SystemColors.ActiveCaptionText;
			this.btnOK.Location = new Point(145, 164);
			this.btnOK.Margin = new Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(77, 28);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.Controls.Add(this.optMixProdByPass);
			this.groupBox1.Controls.Add(this.optMixedProduct);
			this.groupBox1.Controls.Add(this.optFirst);
			this.groupBox1.Controls.Add(this.optSecond);
			this.groupBox1.Controls.Add(this.optFinal);
			this.groupBox1.Location = new Point(7, 3);
			this.groupBox1.Margin = new Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(3, 4, 3, 4);
			this.groupBox1.Size = new Size(215, 153);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Dosing Placement Streams";
			// 
			// optMixedProduct
			// 
			this.optMixedProduct.AutoSize = true;
			this.optMixedProduct.Location = new Point(14, 100);
			this.optMixedProduct.Margin = new Padding(3, 4, 3, 4);
			this.optMixedProduct.Name = "optMixedProduct";
			this.optMixedProduct.Size = new Size(104, 20);
			this.optMixedProduct.TabIndex = 4;
			this.optMixedProduct.TabStop = true;
			this.optMixedProduct.Text = "Mixed Product";
			this.optMixedProduct.UseVisualStyleBackColor = true;
			// 
			// optProductDos1
			// 
			this.optProductDos1.AutoSize = true;
			this.optProductDos1.Location = new Point(13, 146);
			this.optProductDos1.Margin = new Padding(3, 4, 3, 4);
			this.optProductDos1.Name = "optProductDos1";
			this.optProductDos1.Size = new Size(105, 20);
			this.optProductDos1.TabIndex = 3;
			this.optProductDos1.TabStop = true;
			this.optProductDos1.Text = "Split Product 1";
			this.optProductDos1.UseVisualStyleBackColor = true;
			this.optProductDos1.Visible = false;
			// 
			// optFirst
			// 
			this.optFirst.AutoSize = true;
			this.optFirst.Location = new Point(14, 72);
			this.optFirst.Margin = new Padding(3, 4, 3, 4);
			this.optFirst.Name = "optFirst";
			this.optFirst.Size = new Size(163, 20);
			this.optFirst.TabIndex = 2;
			this.optFirst.TabStop = true;
			this.optFirst.Text = "First Pass Split Permeate";
			this.optFirst.UseVisualStyleBackColor = true;
			// 
			// optSecond
			// 
			this.optSecond.AutoSize = true;
			this.optSecond.Location = new Point(14, 46);
			this.optSecond.Margin = new Padding(3, 4, 3, 4);
			this.optSecond.Name = "optSecond";
			this.optSecond.Size = new Size(182, 20);
			this.optSecond.TabIndex = 1;
			this.optSecond.TabStop = true;
			this.optSecond.Text = "Second Pass Split Permeate";
			this.optSecond.UseVisualStyleBackColor = true;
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
			// optMixProdByPass
			// 
			this.optMixProdByPass.AutoSize = true;
			this.optMixProdByPass.Location = new Point(14, 125);
			this.optMixProdByPass.Margin = new Padding(3, 4, 3, 4);
			this.optMixProdByPass.Name = "optMixProdByPass";
			this.optMixProdByPass.Size = new Size(145, 20);
			this.optMixProdByPass.TabIndex = 5;
			this.optMixProdByPass.TabStop = true;
			this.optMixProdByPass.Text = "Mix ByPass && Product";
			this.optMixProdByPass.UseVisualStyleBackColor = true;
			// 
			// DoseLocator
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.AliceBlue;
			this.ClientSize = new Size(228, 205);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.optProductDos1);
			this.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DoseLocator";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Product Dose Stream Locator";
			this.Load += new EventHandler(this.DoseLocator_Load);
			this.Paint += new PaintEventHandler(this.Form_Paint);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void DoseLocator_Load(object sender, EventArgs e)
		{
			DataRow row = null;
			optMixProdByPass.Enabled = false;
			if (WinflowsData.ROData.Rows.Count > 0)
			{
				row = WinflowsData.ROData.Rows.Find(1);
				if (row != null)
				{
					optFirst.Enabled = Utilities.GetValue(row["SplitFlow"]) > 0f;
					optProductDos1.Enabled = Utilities.GetValue(row["SplitProduct"]) > 0f;
				}
				else
				{
					optFirst.Enabled = false;
				}
				row = WinflowsData.ROData.Rows.Find(2);
				if (row != null)
				{
					optSecond.Enabled = Utilities.GetValue(row["SplitFlow"]) > 0f;
				}
				else
				{
					optSecond.Enabled = false;
				}
			}
			else
			{
				optFirst.Enabled = false;
				optSecond.Enabled = false;
				optProductDos1.Enabled = false;
				optMixedProduct.Enabled = false;
				optMixProdByPass.Enabled = false;
			}
			if (WinflowsData.DoseLocator.Rows.Count > 0)
			{
				foreach (DataRow doseRow in WinflowsData.DoseLocator.Rows)
				{
					// Checked is set from Enabled, so a saved choice whose option is disabled ends
					// up unchecked. Any other saved id, including 32, checks Final.
					if (doseRow[1] != DBNull.Value && FlowsheetData.Product == Convert.ToInt32(doseRow[1]))
					{
						int streamId = Convert.ToInt32(doseRow[0]);
						if (streamId == 46)
						{
							optFirst.Checked = optFirst.Enabled;
						}
						else if (streamId == 47)
						{
							optSecond.Checked = optSecond.Enabled;
						}
						else if (streamId == 55)
						{
							optMixedProduct.Checked = optMixedProduct.Enabled;
						}
						else if (streamId == 58)
						{
							optMixProdByPass.Checked = optMixProdByPass.Enabled;
						}
						else
						{
							optFinal.Checked = true;
						}
					}
				}
			}
			else
			{
				optFinal.Checked = true;
				if (Globals.streams.Count > 1)
				{
					optMixedProduct.Enabled = true;
					optFirst.Enabled = false;
					optSecond.Enabled = false;
					optFinal.Enabled = false;
				}
				else if (Globals.streams.Count < 2)
				{
					optMixedProduct.Enabled = false;
				}
				optMixProdByPass.Enabled = false;
			}
			// Runs whatever the table held: more than one entry in Globals.streams forces Mixed
			// Product and disables the per-pass choices.
			if (Globals.streams.Count < 2)
			{
				optMixedProduct.Enabled = false;
			}
			else if (Globals.streams.Count > 1)
			{
				optMixedProduct.Enabled = true;
				optMixedProduct.Checked = true;
				optFirst.Enabled = false;
				optSecond.Enabled = false;
				optFinal.Enabled = false;
			}
			// Applied last, so a single-stage flowsheet with feed bypass always ends with Mix
			// ByPass selected.
			if (FlowsheetData.isSingleStage && FlowsheetData.isFeedByPass)
			{
				optMixProdByPass.Enabled = true;
				optMixProdByPass.Checked = true;
				optMixedProduct.Enabled = false;
				optFirst.Enabled = false;
				optSecond.Enabled = false;
				optFinal.Enabled = false;
			}
		}

		/// <summary>
		/// Falls through to 47 when none of the other options is checked.
		/// </summary>
		private int GetSelectedStream()
		{
			if (optFinal.Checked)
			{
				return 32;
			}
			if (optMixedProduct.Checked)
			{
				return 55;
			}
			if (optMixProdByPass.Checked)
			{
				return 58;
			}
			if (optFirst.Checked)
			{
				return 46;
			}
			return 47;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (WinflowsData.DoseLocator.Rows.Count > 0)
			{
				// A row is added when Find on the product key returns none. Then each row whose
				// second column equals the product gets the checked option's id, and stays
				// unchanged when no option is checked.
				DataRow row = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
				if (row == null)
				{
					WinflowsData.DoseLocator.Rows.Add(new object[] { GetSelectedStream(), FlowsheetData.Product });
				}
				foreach (DataRow doseRow in WinflowsData.DoseLocator.Rows)
				{
					if (doseRow[1] != DBNull.Value && FlowsheetData.Product == Convert.ToInt32(doseRow[1]))
					{
						if (optFirst.Checked)
						{
							doseRow[0] = 46;
						}
						else if (optSecond.Checked)
						{
							doseRow[0] = 47;
						}
						else if (optFinal.Checked)
						{
							doseRow[0] = 32;
						}
						else if (optMixedProduct.Checked)
						{
							doseRow[0] = 55;
						}
						else if (optMixProdByPass.Checked)
						{
							doseRow[0] = 58;
						}
					}
				}
			}
			else
			{
				WinflowsData.DoseLocator.Rows.Add(new object[] { GetSelectedStream(), FlowsheetData.Product });
			}
		}

		private void Form_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}
	}
}
