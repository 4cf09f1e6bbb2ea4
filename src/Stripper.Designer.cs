namespace AppUI
{
	partial class Stripper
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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl1 = new FlatTabControl.FlatTabControl();
			this.FeedStripper = new System.Windows.Forms.TabPage();
			this.grpFeed = new System.Windows.Forms.GroupBox();
			this.chkFeedCO2 = new System.Windows.Forms.CheckBox();
			this.txtFeedCO2 = new System.Windows.Forms.TextBox();
			this.chkFeedH2S = new System.Windows.Forms.CheckBox();
			this.txtFeedH2S = new System.Windows.Forms.TextBox();
			this.chkFeedNH3 = new System.Windows.Forms.CheckBox();
			this.txtFeedNH3 = new System.Windows.Forms.TextBox();
			this.InterstageStripper = new System.Windows.Forms.TabPage();
			this.grpInter = new System.Windows.Forms.GroupBox();
			this.chkInterCO2 = new System.Windows.Forms.CheckBox();
			this.txtInterCO2 = new System.Windows.Forms.TextBox();
			this.chkInterH2S = new System.Windows.Forms.CheckBox();
			this.txtInterH2S = new System.Windows.Forms.TextBox();
			this.chkInterNH3 = new System.Windows.Forms.CheckBox();
			this.txtInterNH3 = new System.Windows.Forms.TextBox();
			this.PreProductStripper = new System.Windows.Forms.TabPage();
			this.grpPreProd = new System.Windows.Forms.GroupBox();
			this.chkPreProdCO2 = new System.Windows.Forms.CheckBox();
			this.txtPreProdCO2 = new System.Windows.Forms.TextBox();
			this.chkPreProdH2S = new System.Windows.Forms.CheckBox();
			this.txtPreProdH2S = new System.Windows.Forms.TextBox();
			this.chkPreProdNH3 = new System.Windows.Forms.CheckBox();
			this.txtPreProdNH3 = new System.Windows.Forms.TextBox();
			this.ProductStripper = new System.Windows.Forms.TabPage();
			this.grpProd = new System.Windows.Forms.GroupBox();
			this.chkProdCO2 = new System.Windows.Forms.CheckBox();
			this.txtProdCO2 = new System.Windows.Forms.TextBox();
			this.chkProdH2S = new System.Windows.Forms.CheckBox();
			this.txtProdH2S = new System.Windows.Forms.TextBox();
			this.chkProdNH3 = new System.Windows.Forms.CheckBox();
			this.txtProdNH3 = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.FeedStripper.SuspendLayout();
			this.grpFeed.SuspendLayout();
			this.InterstageStripper.SuspendLayout();
			this.grpInter.SuspendLayout();
			this.PreProductStripper.SuspendLayout();
			this.grpPreProd.SuspendLayout();
			this.ProductStripper.SuspendLayout();
			this.grpProd.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnOK.Location = new System.Drawing.Point(297, 183);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 29);
			this.btnOK.TabIndex = 1;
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
			this.btnCancel.Location = new System.Drawing.Point(109, 183);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.FeedStripper);
			this.tabControl1.Controls.Add(this.InterstageStripper);
			this.tabControl1.Controls.Add(this.PreProductStripper);
			this.tabControl1.Controls.Add(this.ProductStripper);
			this.tabControl1.Location = new System.Drawing.Point(3, 2);
			this.tabControl1.myBackColor = System.Drawing.Color.LightSteelBlue;
			this.tabControl1.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.tabControl1.myGradientColor = System.Drawing.Color.AliceBlue;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = new System.Drawing.Point(10, 1);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(497, 175);
			this.tabControl1.TabIndex = 0;
			// 
			// FeedStripper
			// 
			this.FeedStripper.BackColor = System.Drawing.Color.Transparent;
			this.FeedStripper.Controls.Add(this.grpFeed);
			this.FeedStripper.Location = new System.Drawing.Point(4, 23);
			this.FeedStripper.Name = "FeedStripper";
			this.FeedStripper.Padding = new System.Windows.Forms.Padding(1);
			this.FeedStripper.Size = new System.Drawing.Size(489, 148);
			this.FeedStripper.TabIndex = 0;
			this.FeedStripper.Text = "Feed";
			// 
			// grpFeed
			// 
			this.grpFeed.Controls.Add(this.chkFeedCO2);
			this.grpFeed.Controls.Add(this.txtFeedCO2);
			this.grpFeed.Controls.Add(this.chkFeedH2S);
			this.grpFeed.Controls.Add(this.txtFeedH2S);
			this.grpFeed.Controls.Add(this.chkFeedNH3);
			this.grpFeed.Controls.Add(this.txtFeedNH3);
			this.grpFeed.Location = new System.Drawing.Point(37, 15);
			this.grpFeed.Name = "grpFeed";
			this.grpFeed.Size = new System.Drawing.Size(400, 110);
			this.grpFeed.TabIndex = 0;
			this.grpFeed.TabStop = false;
			this.grpFeed.Text = "Target in Exit Stream (mg/l)";
			// 
			// chkFeedCO2
			// 
			this.chkFeedCO2.AutoSize = true;
			this.chkFeedCO2.Location = new System.Drawing.Point(8, 22);
			this.chkFeedCO2.Name = "chkFeedCO2";
			this.chkFeedCO2.Size = new System.Drawing.Size(170, 20);
			this.chkFeedCO2.TabIndex = 0;
			this.chkFeedCO2.Text = "Carbon Dioxide (CO2)";
			this.chkFeedCO2.UseVisualStyleBackColor = true;
			this.chkFeedCO2.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtFeedCO2
			// 
			this.txtFeedCO2.Enabled = false;
			this.txtFeedCO2.Location = new System.Drawing.Point(236, 20);
			this.txtFeedCO2.Name = "txtFeedCO2";
			this.txtFeedCO2.Size = new System.Drawing.Size(90, 24);
			this.txtFeedCO2.TabIndex = 1;
			this.txtFeedCO2.Text = "0";
			this.txtFeedCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFeedCO2.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtFeedCO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkFeedH2S
			// 
			this.chkFeedH2S.AutoSize = true;
			this.chkFeedH2S.Location = new System.Drawing.Point(8, 50);
			this.chkFeedH2S.Name = "chkFeedH2S";
			this.chkFeedH2S.Size = new System.Drawing.Size(170, 20);
			this.chkFeedH2S.TabIndex = 2;
			this.chkFeedH2S.Text = "Hydrogen Sulfide (H2S)";
			this.chkFeedH2S.UseVisualStyleBackColor = true;
			this.chkFeedH2S.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtFeedH2S
			// 
			this.txtFeedH2S.Enabled = false;
			this.txtFeedH2S.Location = new System.Drawing.Point(236, 48);
			this.txtFeedH2S.Name = "txtFeedH2S";
			this.txtFeedH2S.Size = new System.Drawing.Size(90, 24);
			this.txtFeedH2S.TabIndex = 3;
			this.txtFeedH2S.Text = "0";
			this.txtFeedH2S.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFeedH2S.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtFeedH2S.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkFeedNH3
			// 
			this.chkFeedNH3.AutoSize = true;
			this.chkFeedNH3.Location = new System.Drawing.Point(8, 78);
			this.chkFeedNH3.Name = "chkFeedNH3";
			this.chkFeedNH3.Size = new System.Drawing.Size(170, 20);
			this.chkFeedNH3.TabIndex = 4;
			this.chkFeedNH3.Text = "Ammonia (NH3)";
			this.chkFeedNH3.UseVisualStyleBackColor = true;
			this.chkFeedNH3.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtFeedNH3
			// 
			this.txtFeedNH3.Enabled = false;
			this.txtFeedNH3.Location = new System.Drawing.Point(236, 76);
			this.txtFeedNH3.Name = "txtFeedNH3";
			this.txtFeedNH3.Size = new System.Drawing.Size(90, 24);
			this.txtFeedNH3.TabIndex = 5;
			this.txtFeedNH3.Text = "0";
			this.txtFeedNH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFeedNH3.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtFeedNH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// InterstageStripper
			// 
			this.InterstageStripper.BackColor = System.Drawing.Color.Transparent;
			this.InterstageStripper.Controls.Add(this.grpInter);
			this.InterstageStripper.Location = new System.Drawing.Point(4, 23);
			this.InterstageStripper.Name = "InterstageStripper";
			this.InterstageStripper.Padding = new System.Windows.Forms.Padding(1);
			this.InterstageStripper.Size = new System.Drawing.Size(489, 148);
			this.InterstageStripper.TabIndex = 1;
			this.InterstageStripper.Text = "Interstage";
			// 
			// grpInter
			// 
			this.grpInter.Controls.Add(this.chkInterCO2);
			this.grpInter.Controls.Add(this.txtInterCO2);
			this.grpInter.Controls.Add(this.chkInterH2S);
			this.grpInter.Controls.Add(this.txtInterH2S);
			this.grpInter.Controls.Add(this.chkInterNH3);
			this.grpInter.Controls.Add(this.txtInterNH3);
			this.grpInter.Location = new System.Drawing.Point(37, 15);
			this.grpInter.Name = "grpInter";
			this.grpInter.Size = new System.Drawing.Size(400, 110);
			this.grpInter.TabIndex = 0;
			this.grpInter.TabStop = false;
			this.grpInter.Text = "Target in Exit Stream (mg/l)";
			// 
			// chkInterCO2
			// 
			this.chkInterCO2.AutoSize = true;
			this.chkInterCO2.Location = new System.Drawing.Point(8, 22);
			this.chkInterCO2.Name = "chkInterCO2";
			this.chkInterCO2.Size = new System.Drawing.Size(170, 20);
			this.chkInterCO2.TabIndex = 0;
			this.chkInterCO2.Text = "Carbon Dioxide (CO2)";
			this.chkInterCO2.UseVisualStyleBackColor = true;
			this.chkInterCO2.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtInterCO2
			// 
			this.txtInterCO2.Enabled = false;
			this.txtInterCO2.Location = new System.Drawing.Point(236, 20);
			this.txtInterCO2.Name = "txtInterCO2";
			this.txtInterCO2.Size = new System.Drawing.Size(90, 24);
			this.txtInterCO2.TabIndex = 1;
			this.txtInterCO2.Text = "0";
			this.txtInterCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInterCO2.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtInterCO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkInterH2S
			// 
			this.chkInterH2S.AutoSize = true;
			this.chkInterH2S.Location = new System.Drawing.Point(8, 50);
			this.chkInterH2S.Name = "chkInterH2S";
			this.chkInterH2S.Size = new System.Drawing.Size(170, 20);
			this.chkInterH2S.TabIndex = 2;
			this.chkInterH2S.Text = "Hydrogen Sulfide (H2S)";
			this.chkInterH2S.UseVisualStyleBackColor = true;
			this.chkInterH2S.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtInterH2S
			// 
			this.txtInterH2S.Enabled = false;
			this.txtInterH2S.Location = new System.Drawing.Point(236, 48);
			this.txtInterH2S.Name = "txtInterH2S";
			this.txtInterH2S.Size = new System.Drawing.Size(90, 24);
			this.txtInterH2S.TabIndex = 3;
			this.txtInterH2S.Text = "0";
			this.txtInterH2S.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInterH2S.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtInterH2S.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkInterNH3
			// 
			this.chkInterNH3.AutoSize = true;
			this.chkInterNH3.Location = new System.Drawing.Point(8, 78);
			this.chkInterNH3.Name = "chkInterNH3";
			this.chkInterNH3.Size = new System.Drawing.Size(170, 20);
			this.chkInterNH3.TabIndex = 4;
			this.chkInterNH3.Text = "Ammonia (NH3)";
			this.chkInterNH3.UseVisualStyleBackColor = true;
			this.chkInterNH3.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtInterNH3
			// 
			this.txtInterNH3.Enabled = false;
			this.txtInterNH3.Location = new System.Drawing.Point(236, 76);
			this.txtInterNH3.Name = "txtInterNH3";
			this.txtInterNH3.Size = new System.Drawing.Size(90, 24);
			this.txtInterNH3.TabIndex = 5;
			this.txtInterNH3.Text = "0";
			this.txtInterNH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInterNH3.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtInterNH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// PreProductStripper
			// 
			this.PreProductStripper.BackColor = System.Drawing.Color.Transparent;
			this.PreProductStripper.Controls.Add(this.grpPreProd);
			this.PreProductStripper.Location = new System.Drawing.Point(4, 23);
			this.PreProductStripper.Name = "PreProductStripper";
			this.PreProductStripper.Padding = new System.Windows.Forms.Padding(1);
			this.PreProductStripper.Size = new System.Drawing.Size(489, 148);
			this.PreProductStripper.TabIndex = 2;
			this.PreProductStripper.Text = "PreProduct";
			// 
			// grpPreProd
			// 
			this.grpPreProd.Controls.Add(this.chkPreProdCO2);
			this.grpPreProd.Controls.Add(this.txtPreProdCO2);
			this.grpPreProd.Controls.Add(this.chkPreProdH2S);
			this.grpPreProd.Controls.Add(this.txtPreProdH2S);
			this.grpPreProd.Controls.Add(this.chkPreProdNH3);
			this.grpPreProd.Controls.Add(this.txtPreProdNH3);
			this.grpPreProd.Location = new System.Drawing.Point(37, 15);
			this.grpPreProd.Name = "grpPreProd";
			this.grpPreProd.Size = new System.Drawing.Size(400, 110);
			this.grpPreProd.TabIndex = 0;
			this.grpPreProd.TabStop = false;
			this.grpPreProd.Text = "Target in Exit Stream (mg/l)";
			// 
			// chkPreProdCO2
			// 
			this.chkPreProdCO2.AutoSize = true;
			this.chkPreProdCO2.Location = new System.Drawing.Point(8, 22);
			this.chkPreProdCO2.Name = "chkPreProdCO2";
			this.chkPreProdCO2.Size = new System.Drawing.Size(170, 20);
			this.chkPreProdCO2.TabIndex = 0;
			this.chkPreProdCO2.Text = "Carbon Dioxide (CO2)";
			this.chkPreProdCO2.UseVisualStyleBackColor = true;
			this.chkPreProdCO2.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtPreProdCO2
			// 
			this.txtPreProdCO2.Enabled = false;
			this.txtPreProdCO2.Location = new System.Drawing.Point(236, 20);
			this.txtPreProdCO2.Name = "txtPreProdCO2";
			this.txtPreProdCO2.Size = new System.Drawing.Size(90, 24);
			this.txtPreProdCO2.TabIndex = 1;
			this.txtPreProdCO2.Text = "0";
			this.txtPreProdCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPreProdCO2.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtPreProdCO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkPreProdH2S
			// 
			this.chkPreProdH2S.AutoSize = true;
			this.chkPreProdH2S.Location = new System.Drawing.Point(8, 50);
			this.chkPreProdH2S.Name = "chkPreProdH2S";
			this.chkPreProdH2S.Size = new System.Drawing.Size(170, 20);
			this.chkPreProdH2S.TabIndex = 2;
			this.chkPreProdH2S.Text = "Hydrogen Sulfide (H2S)";
			this.chkPreProdH2S.UseVisualStyleBackColor = true;
			this.chkPreProdH2S.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtPreProdH2S
			// 
			this.txtPreProdH2S.Enabled = false;
			this.txtPreProdH2S.Location = new System.Drawing.Point(236, 48);
			this.txtPreProdH2S.Name = "txtPreProdH2S";
			this.txtPreProdH2S.Size = new System.Drawing.Size(90, 24);
			this.txtPreProdH2S.TabIndex = 3;
			this.txtPreProdH2S.Text = "0";
			this.txtPreProdH2S.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPreProdH2S.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtPreProdH2S.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkPreProdNH3
			// 
			this.chkPreProdNH3.AutoSize = true;
			this.chkPreProdNH3.Location = new System.Drawing.Point(8, 78);
			this.chkPreProdNH3.Name = "chkPreProdNH3";
			this.chkPreProdNH3.Size = new System.Drawing.Size(170, 20);
			this.chkPreProdNH3.TabIndex = 4;
			this.chkPreProdNH3.Text = "Ammonia (NH3)";
			this.chkPreProdNH3.UseVisualStyleBackColor = true;
			this.chkPreProdNH3.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtPreProdNH3
			// 
			this.txtPreProdNH3.Enabled = false;
			this.txtPreProdNH3.Location = new System.Drawing.Point(236, 76);
			this.txtPreProdNH3.Name = "txtPreProdNH3";
			this.txtPreProdNH3.Size = new System.Drawing.Size(90, 24);
			this.txtPreProdNH3.TabIndex = 5;
			this.txtPreProdNH3.Text = "0";
			this.txtPreProdNH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPreProdNH3.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtPreProdNH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// ProductStripper
			// 
			this.ProductStripper.BackColor = System.Drawing.Color.Transparent;
			this.ProductStripper.Controls.Add(this.grpProd);
			this.ProductStripper.Location = new System.Drawing.Point(4, 23);
			this.ProductStripper.Name = "ProductStripper";
			this.ProductStripper.Padding = new System.Windows.Forms.Padding(1);
			this.ProductStripper.Size = new System.Drawing.Size(489, 148);
			this.ProductStripper.TabIndex = 3;
			this.ProductStripper.Text = "Product";
			// 
			// grpProd
			// 
			this.grpProd.Controls.Add(this.chkProdCO2);
			this.grpProd.Controls.Add(this.txtProdCO2);
			this.grpProd.Controls.Add(this.chkProdH2S);
			this.grpProd.Controls.Add(this.txtProdH2S);
			this.grpProd.Controls.Add(this.chkProdNH3);
			this.grpProd.Controls.Add(this.txtProdNH3);
			this.grpProd.Location = new System.Drawing.Point(37, 15);
			this.grpProd.Name = "grpProd";
			this.grpProd.Size = new System.Drawing.Size(400, 110);
			this.grpProd.TabIndex = 0;
			this.grpProd.TabStop = false;
			this.grpProd.Text = "Target in Exit Stream (mg/l)";
			// 
			// chkProdCO2
			// 
			this.chkProdCO2.AutoSize = true;
			this.chkProdCO2.Location = new System.Drawing.Point(8, 22);
			this.chkProdCO2.Name = "chkProdCO2";
			this.chkProdCO2.Size = new System.Drawing.Size(170, 20);
			this.chkProdCO2.TabIndex = 0;
			this.chkProdCO2.Text = "Carbon Dioxide (CO2)";
			this.chkProdCO2.UseVisualStyleBackColor = true;
			this.chkProdCO2.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtProdCO2
			// 
			this.txtProdCO2.Enabled = false;
			this.txtProdCO2.Location = new System.Drawing.Point(236, 20);
			this.txtProdCO2.Name = "txtProdCO2";
			this.txtProdCO2.Size = new System.Drawing.Size(90, 24);
			this.txtProdCO2.TabIndex = 1;
			this.txtProdCO2.Text = "0";
			this.txtProdCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProdCO2.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtProdCO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkProdH2S
			// 
			this.chkProdH2S.AutoSize = true;
			this.chkProdH2S.Location = new System.Drawing.Point(8, 50);
			this.chkProdH2S.Name = "chkProdH2S";
			this.chkProdH2S.Size = new System.Drawing.Size(170, 20);
			this.chkProdH2S.TabIndex = 2;
			this.chkProdH2S.Text = "Hydrogen Sulfide (H2S)";
			this.chkProdH2S.UseVisualStyleBackColor = true;
			this.chkProdH2S.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtProdH2S
			// 
			this.txtProdH2S.Enabled = false;
			this.txtProdH2S.Location = new System.Drawing.Point(236, 48);
			this.txtProdH2S.Name = "txtProdH2S";
			this.txtProdH2S.Size = new System.Drawing.Size(90, 24);
			this.txtProdH2S.TabIndex = 3;
			this.txtProdH2S.Text = "0";
			this.txtProdH2S.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProdH2S.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtProdH2S.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// chkProdNH3
			// 
			this.chkProdNH3.AutoSize = true;
			this.chkProdNH3.Location = new System.Drawing.Point(8, 78);
			this.chkProdNH3.Name = "chkProdNH3";
			this.chkProdNH3.Size = new System.Drawing.Size(170, 20);
			this.chkProdNH3.TabIndex = 4;
			this.chkProdNH3.Text = "Ammonia (NH3)";
			this.chkProdNH3.UseVisualStyleBackColor = true;
			this.chkProdNH3.CheckedChanged += new System.EventHandler(this.chkGas_CheckedChanged);
			// 
			// txtProdNH3
			// 
			this.txtProdNH3.Enabled = false;
			this.txtProdNH3.Location = new System.Drawing.Point(236, 76);
			this.txtProdNH3.Name = "txtProdNH3";
			this.txtProdNH3.Size = new System.Drawing.Size(90, 24);
			this.txtProdNH3.TabIndex = 5;
			this.txtProdNH3.Text = "0";
			this.txtProdNH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProdNH3.Leave += new System.EventHandler(this.txtGas_Leave);
			this.txtProdNH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGas_KeyPress);
			// 
			// Stripper
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(503, 220);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Stripper";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Stripping";
			this.Load += new System.EventHandler(this.Stripper_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
			this.tabControl1.ResumeLayout(false);
			this.FeedStripper.ResumeLayout(false);
			this.grpFeed.ResumeLayout(false);
			this.grpFeed.PerformLayout();
			this.InterstageStripper.ResumeLayout(false);
			this.grpInter.ResumeLayout(false);
			this.grpInter.PerformLayout();
			this.PreProductStripper.ResumeLayout(false);
			this.grpPreProd.ResumeLayout(false);
			this.grpPreProd.PerformLayout();
			this.ProductStripper.ResumeLayout(false);
			this.grpProd.ResumeLayout(false);
			this.grpProd.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private FlatTabControl.FlatTabControl tabControl1;
		private System.Windows.Forms.TabPage FeedStripper;
		private System.Windows.Forms.GroupBox grpFeed;
		private System.Windows.Forms.CheckBox chkFeedCO2;
		private System.Windows.Forms.TextBox txtFeedCO2;
		private System.Windows.Forms.CheckBox chkFeedH2S;
		private System.Windows.Forms.TextBox txtFeedH2S;
		private System.Windows.Forms.CheckBox chkFeedNH3;
		private System.Windows.Forms.TextBox txtFeedNH3;
		private System.Windows.Forms.TabPage InterstageStripper;
		private System.Windows.Forms.GroupBox grpInter;
		private System.Windows.Forms.CheckBox chkInterCO2;
		private System.Windows.Forms.TextBox txtInterCO2;
		private System.Windows.Forms.CheckBox chkInterH2S;
		private System.Windows.Forms.TextBox txtInterH2S;
		private System.Windows.Forms.CheckBox chkInterNH3;
		private System.Windows.Forms.TextBox txtInterNH3;
		private System.Windows.Forms.TabPage PreProductStripper;
		private System.Windows.Forms.GroupBox grpPreProd;
		private System.Windows.Forms.CheckBox chkPreProdCO2;
		private System.Windows.Forms.TextBox txtPreProdCO2;
		private System.Windows.Forms.CheckBox chkPreProdH2S;
		private System.Windows.Forms.TextBox txtPreProdH2S;
		private System.Windows.Forms.CheckBox chkPreProdNH3;
		private System.Windows.Forms.TextBox txtPreProdNH3;
		private System.Windows.Forms.TabPage ProductStripper;
		private System.Windows.Forms.GroupBox grpProd;
		private System.Windows.Forms.CheckBox chkProdCO2;
		private System.Windows.Forms.TextBox txtProdCO2;
		private System.Windows.Forms.CheckBox chkProdH2S;
		private System.Windows.Forms.TextBox txtProdH2S;
		private System.Windows.Forms.CheckBox chkProdNH3;
		private System.Windows.Forms.TextBox txtProdNH3;
	}
}
