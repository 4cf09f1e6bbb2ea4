namespace AppUI
{
    partial class Dosing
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
            this.btnExit = new System.Windows.Forms.Button();
            this.tabControl1 = new FlatTabControl.FlatTabControl();
            this.PreFeedDosing = new System.Windows.Forms.TabPage();
            this.cmbPreFeedChem = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPreAlk = new System.Windows.Forms.RadioButton();
            this.rbPreLSI = new System.Windows.Forms.RadioButton();
            this.rbPreHard = new System.Windows.Forms.RadioButton();
            this.rbPrePH = new System.Windows.Forms.RadioButton();
            this.txtPreAlk = new System.Windows.Forms.TextBox();
            this.txtPreLSI = new System.Windows.Forms.TextBox();
            this.txtPreHard = new System.Windows.Forms.TextBox();
            this.txtPrePh = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.AfterFeedDosing = new System.Windows.Forms.TabPage();
            this.cmbAfterFeedChem = new System.Windows.Forms.ComboBox();
            this.lblAntiscalant = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbAfterAlk = new System.Windows.Forms.RadioButton();
            this.rbAfterLSI = new System.Windows.Forms.RadioButton();
            this.rbAfterHard = new System.Windows.Forms.RadioButton();
            this.rbAfterPH = new System.Windows.Forms.RadioButton();
            this.txtAfterAlk = new System.Windows.Forms.TextBox();
            this.txtAfterLSI = new System.Windows.Forms.TextBox();
            this.txtAfterHard = new System.Windows.Forms.TextBox();
            this.txtAfterPh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.InterstageDosing = new System.Windows.Forms.TabPage();
            this.cmbInterChem = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbInterAlk = new System.Windows.Forms.RadioButton();
            this.rbInterLSI = new System.Windows.Forms.RadioButton();
            this.rbInterHard = new System.Windows.Forms.RadioButton();
            this.rbInterPH = new System.Windows.Forms.RadioButton();
            this.txtInterAlk = new System.Windows.Forms.TextBox();
            this.txtInterLSI = new System.Windows.Forms.TextBox();
            this.txtInterHard = new System.Windows.Forms.TextBox();
            this.txtInterPh = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.PreProductDosing = new System.Windows.Forms.TabPage();
            this.cmbPreProdChem = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbPreProdAlk = new System.Windows.Forms.RadioButton();
            this.rbPreProdLSI = new System.Windows.Forms.RadioButton();
            this.rbPreProdHard = new System.Windows.Forms.RadioButton();
            this.rbPreProdPH = new System.Windows.Forms.RadioButton();
            this.txtPreProdAlk = new System.Windows.Forms.TextBox();
            this.txtPreProdLSI = new System.Windows.Forms.TextBox();
            this.txtPreProdHard = new System.Windows.Forms.TextBox();
            this.txtPreProdPh = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.Product1Dosing = new System.Windows.Forms.TabPage();
            this.cmbProd1Chem = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbProd1Alk = new System.Windows.Forms.RadioButton();
            this.rbProd1LSI = new System.Windows.Forms.RadioButton();
            this.rbProd1Hard = new System.Windows.Forms.RadioButton();
            this.rbProd1PH = new System.Windows.Forms.RadioButton();
            this.txtProd1Alk = new System.Windows.Forms.TextBox();
            this.txtProd1LSI = new System.Windows.Forms.TextBox();
            this.txtProd1Hard = new System.Windows.Forms.TextBox();
            this.txtProd1PH = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ProductDosing = new System.Windows.Forms.TabPage();
            this.cmbProdChem = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbProdAlk = new System.Windows.Forms.RadioButton();
            this.rbProdLSI = new System.Windows.Forms.RadioButton();
            this.rbProdHard = new System.Windows.Forms.RadioButton();
            this.rbProdPH = new System.Windows.Forms.RadioButton();
            this.txtProdAlk = new System.Windows.Forms.TextBox();
            this.txtProdLSI = new System.Windows.Forms.TextBox();
            this.txtProdHard = new System.Windows.Forms.TextBox();
            this.txtProdPh = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.PreFeedDosing.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.AfterFeedDosing.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.InterstageDosing.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.PreProductDosing.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.Product1Dosing.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.ProductDosing.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(297, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 29);
            this.btnOK.TabIndex = 5;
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
            this.btnCancel.Location = new System.Drawing.Point(109, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 29);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(203, 203);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 29);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.PreFeedDosing);
            this.tabControl1.Controls.Add(this.AfterFeedDosing);
            this.tabControl1.Controls.Add(this.InterstageDosing);
            this.tabControl1.Controls.Add(this.PreProductDosing);
            this.tabControl1.Controls.Add(this.Product1Dosing);
            this.tabControl1.Controls.Add(this.ProductDosing);
            this.tabControl1.Location = new System.Drawing.Point(3, 2);
            this.tabControl1.myBackColor = System.Drawing.Color.LightSteelBlue;
            this.tabControl1.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tabControl1.myGradientColor = System.Drawing.Color.AliceBlue;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(10, 1);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(497, 195);
            this.tabControl1.TabIndex = 7;
            // 
            // PreFeedDosing
            // 
            this.PreFeedDosing.BackColor = System.Drawing.Color.Transparent;
            this.PreFeedDosing.Controls.Add(this.cmbPreFeedChem);
            this.PreFeedDosing.Controls.Add(this.groupBox1);
            this.PreFeedDosing.Controls.Add(this.label6);
            this.PreFeedDosing.Location = new System.Drawing.Point(4, 23);
            this.PreFeedDosing.Name = "PreFeedDosing";
            this.PreFeedDosing.Padding = new System.Windows.Forms.Padding(1);
            this.PreFeedDosing.Size = new System.Drawing.Size(489, 168);
            this.PreFeedDosing.TabIndex = 0;
            this.PreFeedDosing.Text = "PreFeed";
            // 
            // cmbPreFeedChem
            // 
            this.cmbPreFeedChem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPreFeedChem.FormattingEnabled = true;
            this.cmbPreFeedChem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate",
            "Sodium Cycle Softener"});
            this.cmbPreFeedChem.Location = new System.Drawing.Point(105, 11);
            this.cmbPreFeedChem.Name = "cmbPreFeedChem";
            this.cmbPreFeedChem.Size = new System.Drawing.Size(258, 24);
            this.cmbPreFeedChem.TabIndex = 7;
            this.cmbPreFeedChem.SelectedIndexChanged += new System.EventHandler(this.cmbPreFeedChem_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbPreAlk);
            this.groupBox1.Controls.Add(this.rbPreLSI);
            this.groupBox1.Controls.Add(this.rbPreHard);
            this.groupBox1.Controls.Add(this.rbPrePH);
            this.groupBox1.Controls.Add(this.txtPreAlk);
            this.groupBox1.Controls.Add(this.txtPreLSI);
            this.groupBox1.Controls.Add(this.txtPreHard);
            this.groupBox1.Controls.Add(this.txtPrePh);
            this.groupBox1.Location = new System.Drawing.Point(37, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 117);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Option";
            // 
            // rbPreAlk
            // 
            this.rbPreAlk.AutoSize = true;
            this.rbPreAlk.Location = new System.Drawing.Point(8, 68);
            this.rbPreAlk.Name = "rbPreAlk";
            this.rbPreAlk.Size = new System.Drawing.Size(75, 20);
            this.rbPreAlk.TabIndex = 21;
            this.rbPreAlk.TabStop = true;
            this.rbPreAlk.Text = "Alkalinity";
            this.rbPreAlk.UseVisualStyleBackColor = true;
            this.rbPreAlk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbPreLSI
            // 
            this.rbPreLSI.AutoSize = true;
            this.rbPreLSI.Location = new System.Drawing.Point(8, 93);
            this.rbPreLSI.Name = "rbPreLSI";
            this.rbPreLSI.Size = new System.Drawing.Size(44, 20);
            this.rbPreLSI.TabIndex = 20;
            this.rbPreLSI.TabStop = true;
            this.rbPreLSI.Text = "LSI";
            this.rbPreLSI.UseVisualStyleBackColor = true;
            this.rbPreLSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbPreHard
            // 
            this.rbPreHard.AutoSize = true;
            this.rbPreHard.Location = new System.Drawing.Point(8, 43);
            this.rbPreHard.Name = "rbPreHard";
            this.rbPreHard.Size = new System.Drawing.Size(226, 20);
            this.rbPreHard.TabIndex = 19;
            this.rbPreHard.TabStop = true;
            this.rbPreHard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbPreHard.UseVisualStyleBackColor = true;
            this.rbPreHard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbPrePH
            // 
            this.rbPrePH.AutoSize = true;
            this.rbPrePH.Location = new System.Drawing.Point(8, 18);
            this.rbPrePH.Name = "rbPrePH";
            this.rbPrePH.Size = new System.Drawing.Size(80, 20);
            this.rbPrePH.TabIndex = 18;
            this.rbPrePH.TabStop = true;
            this.rbPrePH.Text = "Target pH";
            this.rbPrePH.UseVisualStyleBackColor = true;
            this.rbPrePH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtPreAlk
            // 
            this.txtPreAlk.Enabled = false;
            this.txtPreAlk.Location = new System.Drawing.Point(236, 66);
            this.txtPreAlk.Name = "txtPreAlk";
            this.txtPreAlk.Size = new System.Drawing.Size(90, 24);
            this.txtPreAlk.TabIndex = 17;
            this.txtPreAlk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtPreAlk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtPreLSI
            // 
            this.txtPreLSI.Enabled = false;
            this.txtPreLSI.Location = new System.Drawing.Point(236, 91);
            this.txtPreLSI.Name = "txtPreLSI";
            this.txtPreLSI.Size = new System.Drawing.Size(90, 24);
            this.txtPreLSI.TabIndex = 16;
            this.txtPreLSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtPreLSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtPreHard
            // 
            this.txtPreHard.Enabled = false;
            this.txtPreHard.Location = new System.Drawing.Point(236, 41);
            this.txtPreHard.Name = "txtPreHard";
            this.txtPreHard.Size = new System.Drawing.Size(90, 24);
            this.txtPreHard.TabIndex = 15;
            this.txtPreHard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtPreHard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtPreHard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtPrePh
            // 
            this.txtPrePh.Enabled = false;
            this.txtPrePh.Location = new System.Drawing.Point(236, 16);
            this.txtPrePh.Name = "txtPrePh";
            this.txtPrePh.Size = new System.Drawing.Size(90, 24);
            this.txtPrePh.TabIndex = 11;
            this.txtPrePh.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtPrePh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Chemical";
            // 
            // AfterFeedDosing
            // 
            this.AfterFeedDosing.BackColor = System.Drawing.Color.Transparent;
            this.AfterFeedDosing.Controls.Add(this.cmbAfterFeedChem);
            this.AfterFeedDosing.Controls.Add(this.lblAntiscalant);
            this.AfterFeedDosing.Controls.Add(this.label1);
            this.AfterFeedDosing.Controls.Add(this.groupBox2);
            this.AfterFeedDosing.Controls.Add(this.label3);
            this.AfterFeedDosing.Location = new System.Drawing.Point(4, 23);
            this.AfterFeedDosing.Name = "AfterFeedDosing";
            this.AfterFeedDosing.Padding = new System.Windows.Forms.Padding(3);
            this.AfterFeedDosing.Size = new System.Drawing.Size(489, 168);
            this.AfterFeedDosing.TabIndex = 3;
            this.AfterFeedDosing.Text = "AfterFeed";
            // 
            // cmbAfterFeedChem
            // 
            this.cmbAfterFeedChem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAfterFeedChem.FormattingEnabled = true;
            this.cmbAfterFeedChem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate",
            "Sodium Cycle Softener"});
            this.cmbAfterFeedChem.Location = new System.Drawing.Point(105, 11);
            this.cmbAfterFeedChem.Name = "cmbAfterFeedChem";
            this.cmbAfterFeedChem.Size = new System.Drawing.Size(258, 24);
            this.cmbAfterFeedChem.TabIndex = 16;
            this.cmbAfterFeedChem.SelectedIndexChanged += new System.EventHandler(this.cmbAfterFeedChem_SelectedIndexChanged);
            // 
            // lblAntiscalant
            // 
            this.lblAntiscalant.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblAntiscalant.ForeColor = System.Drawing.Color.Blue;
            this.lblAntiscalant.Location = new System.Drawing.Point(37, 150);
            this.lblAntiscalant.Name = "lblAntiscalant";
            this.lblAntiscalant.Size = new System.Drawing.Size(358, 15);
            this.lblAntiscalant.TabIndex = 32;
            this.lblAntiscalant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(31, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(340, 15);
            this.label1.TabIndex = 34;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbAfterAlk);
            this.groupBox2.Controls.Add(this.rbAfterLSI);
            this.groupBox2.Controls.Add(this.rbAfterHard);
            this.groupBox2.Controls.Add(this.rbAfterPH);
            this.groupBox2.Controls.Add(this.txtAfterAlk);
            this.groupBox2.Controls.Add(this.txtAfterLSI);
            this.groupBox2.Controls.Add(this.txtAfterHard);
            this.groupBox2.Controls.Add(this.txtAfterPh);
            this.groupBox2.Location = new System.Drawing.Point(37, 31);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(340, 117);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Option";
            // 
            // rbAfterAlk
            // 
            this.rbAfterAlk.AutoSize = true;
            this.rbAfterAlk.Location = new System.Drawing.Point(8, 68);
            this.rbAfterAlk.Name = "rbAfterAlk";
            this.rbAfterAlk.Size = new System.Drawing.Size(75, 20);
            this.rbAfterAlk.TabIndex = 21;
            this.rbAfterAlk.TabStop = true;
            this.rbAfterAlk.Text = "Alkalinity";
            this.rbAfterAlk.UseVisualStyleBackColor = true;
            this.rbAfterAlk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbAfterLSI
            // 
            this.rbAfterLSI.AutoSize = true;
            this.rbAfterLSI.Location = new System.Drawing.Point(8, 93);
            this.rbAfterLSI.Name = "rbAfterLSI";
            this.rbAfterLSI.Size = new System.Drawing.Size(44, 20);
            this.rbAfterLSI.TabIndex = 20;
            this.rbAfterLSI.TabStop = true;
            this.rbAfterLSI.Text = "LSI";
            this.rbAfterLSI.UseVisualStyleBackColor = true;
            this.rbAfterLSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbAfterHard
            // 
            this.rbAfterHard.AutoSize = true;
            this.rbAfterHard.Location = new System.Drawing.Point(8, 43);
            this.rbAfterHard.Name = "rbAfterHard";
            this.rbAfterHard.Size = new System.Drawing.Size(226, 20);
            this.rbAfterHard.TabIndex = 19;
            this.rbAfterHard.TabStop = true;
            this.rbAfterHard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbAfterHard.UseVisualStyleBackColor = true;
            this.rbAfterHard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbAfterPH
            // 
            this.rbAfterPH.AutoSize = true;
            this.rbAfterPH.Location = new System.Drawing.Point(8, 18);
            this.rbAfterPH.Name = "rbAfterPH";
            this.rbAfterPH.Size = new System.Drawing.Size(80, 20);
            this.rbAfterPH.TabIndex = 18;
            this.rbAfterPH.TabStop = true;
            this.rbAfterPH.Text = "Target pH";
            this.rbAfterPH.UseVisualStyleBackColor = true;
            this.rbAfterPH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtAfterAlk
            // 
            this.txtAfterAlk.Enabled = false;
            this.txtAfterAlk.Location = new System.Drawing.Point(236, 66);
            this.txtAfterAlk.Name = "txtAfterAlk";
            this.txtAfterAlk.Size = new System.Drawing.Size(90, 24);
            this.txtAfterAlk.TabIndex = 17;
            this.txtAfterAlk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtAfterAlk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtAfterLSI
            // 
            this.txtAfterLSI.Enabled = false;
            this.txtAfterLSI.Location = new System.Drawing.Point(236, 91);
            this.txtAfterLSI.Name = "txtAfterLSI";
            this.txtAfterLSI.Size = new System.Drawing.Size(90, 24);
            this.txtAfterLSI.TabIndex = 16;
            this.txtAfterLSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtAfterLSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtAfterHard
            // 
            this.txtAfterHard.Enabled = false;
            this.txtAfterHard.Location = new System.Drawing.Point(236, 41);
            this.txtAfterHard.Name = "txtAfterHard";
            this.txtAfterHard.Size = new System.Drawing.Size(90, 24);
            this.txtAfterHard.TabIndex = 15;
            this.txtAfterHard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtAfterHard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtAfterHard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtAfterPh
            // 
            this.txtAfterPh.Enabled = false;
            this.txtAfterPh.Location = new System.Drawing.Point(236, 16);
            this.txtAfterPh.Name = "txtAfterPh";
            this.txtAfterPh.Size = new System.Drawing.Size(90, 24);
            this.txtAfterPh.TabIndex = 11;
            this.txtAfterPh.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtAfterPh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 16);
            this.label3.TabIndex = 19;
            this.label3.Text = "Chemical";
            // 
            // InterstageDosing
            // 
            this.InterstageDosing.BackColor = System.Drawing.Color.Transparent;
            this.InterstageDosing.Controls.Add(this.cmbInterChem);
            this.InterstageDosing.Controls.Add(this.groupBox3);
            this.InterstageDosing.Controls.Add(this.label9);
            this.InterstageDosing.Location = new System.Drawing.Point(4, 23);
            this.InterstageDosing.Name = "InterstageDosing";
            this.InterstageDosing.Padding = new System.Windows.Forms.Padding(1);
            this.InterstageDosing.Size = new System.Drawing.Size(489, 168);
            this.InterstageDosing.TabIndex = 1;
            this.InterstageDosing.Text = "Interstage";
            // 
            // cmbInterChem
            // 
            this.cmbInterChem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterChem.FormattingEnabled = true;
            this.cmbInterChem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate",
            "Sodium Cycle Softener"});
            this.cmbInterChem.Location = new System.Drawing.Point(105, 11);
            this.cmbInterChem.Name = "cmbInterChem";
            this.cmbInterChem.Size = new System.Drawing.Size(258, 24);
            this.cmbInterChem.TabIndex = 16;
            this.cmbInterChem.SelectedIndexChanged += new System.EventHandler(this.cmbInterChem_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbInterAlk);
            this.groupBox3.Controls.Add(this.rbInterLSI);
            this.groupBox3.Controls.Add(this.rbInterHard);
            this.groupBox3.Controls.Add(this.rbInterPH);
            this.groupBox3.Controls.Add(this.txtInterAlk);
            this.groupBox3.Controls.Add(this.txtInterLSI);
            this.groupBox3.Controls.Add(this.txtInterHard);
            this.groupBox3.Controls.Add(this.txtInterPh);
            this.groupBox3.Location = new System.Drawing.Point(37, 31);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(340, 117);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Option";
            // 
            // rbInterAlk
            // 
            this.rbInterAlk.AutoSize = true;
            this.rbInterAlk.Location = new System.Drawing.Point(8, 68);
            this.rbInterAlk.Name = "rbInterAlk";
            this.rbInterAlk.Size = new System.Drawing.Size(75, 20);
            this.rbInterAlk.TabIndex = 21;
            this.rbInterAlk.TabStop = true;
            this.rbInterAlk.Text = "Alkalinity";
            this.rbInterAlk.UseVisualStyleBackColor = true;
            this.rbInterAlk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbInterLSI
            // 
            this.rbInterLSI.AutoSize = true;
            this.rbInterLSI.Location = new System.Drawing.Point(8, 93);
            this.rbInterLSI.Name = "rbInterLSI";
            this.rbInterLSI.Size = new System.Drawing.Size(44, 20);
            this.rbInterLSI.TabIndex = 20;
            this.rbInterLSI.TabStop = true;
            this.rbInterLSI.Text = "LSI";
            this.rbInterLSI.UseVisualStyleBackColor = true;
            this.rbInterLSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbInterHard
            // 
            this.rbInterHard.AutoSize = true;
            this.rbInterHard.Location = new System.Drawing.Point(8, 43);
            this.rbInterHard.Name = "rbInterHard";
            this.rbInterHard.Size = new System.Drawing.Size(226, 20);
            this.rbInterHard.TabIndex = 19;
            this.rbInterHard.TabStop = true;
            this.rbInterHard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbInterHard.UseVisualStyleBackColor = true;
            this.rbInterHard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbInterPH
            // 
            this.rbInterPH.AutoSize = true;
            this.rbInterPH.Location = new System.Drawing.Point(8, 18);
            this.rbInterPH.Name = "rbInterPH";
            this.rbInterPH.Size = new System.Drawing.Size(80, 20);
            this.rbInterPH.TabIndex = 18;
            this.rbInterPH.TabStop = true;
            this.rbInterPH.Text = "Target pH";
            this.rbInterPH.UseVisualStyleBackColor = true;
            this.rbInterPH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtInterAlk
            // 
            this.txtInterAlk.Enabled = false;
            this.txtInterAlk.Location = new System.Drawing.Point(236, 66);
            this.txtInterAlk.Name = "txtInterAlk";
            this.txtInterAlk.Size = new System.Drawing.Size(90, 24);
            this.txtInterAlk.TabIndex = 17;
            this.txtInterAlk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtInterAlk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtInterLSI
            // 
            this.txtInterLSI.Enabled = false;
            this.txtInterLSI.Location = new System.Drawing.Point(236, 91);
            this.txtInterLSI.Name = "txtInterLSI";
            this.txtInterLSI.Size = new System.Drawing.Size(90, 24);
            this.txtInterLSI.TabIndex = 16;
            this.txtInterLSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtInterLSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtInterHard
            // 
            this.txtInterHard.Enabled = false;
            this.txtInterHard.Location = new System.Drawing.Point(236, 41);
            this.txtInterHard.Name = "txtInterHard";
            this.txtInterHard.Size = new System.Drawing.Size(90, 24);
            this.txtInterHard.TabIndex = 15;
            this.txtInterHard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtInterHard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtInterHard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtInterPh
            // 
            this.txtInterPh.Enabled = false;
            this.txtInterPh.Location = new System.Drawing.Point(236, 16);
            this.txtInterPh.Name = "txtInterPh";
            this.txtInterPh.Size = new System.Drawing.Size(90, 24);
            this.txtInterPh.TabIndex = 11;
            this.txtInterPh.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtInterPh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(37, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 16);
            this.label9.TabIndex = 19;
            this.label9.Text = "Chemical";
            // 
            // PreProductDosing
            // 
            this.PreProductDosing.BackColor = System.Drawing.Color.Transparent;
            this.PreProductDosing.Controls.Add(this.cmbPreProdChem);
            this.PreProductDosing.Controls.Add(this.groupBox4);
            this.PreProductDosing.Controls.Add(this.label15);
            this.PreProductDosing.Location = new System.Drawing.Point(4, 23);
            this.PreProductDosing.Name = "PreProductDosing";
            this.PreProductDosing.Padding = new System.Windows.Forms.Padding(3);
            this.PreProductDosing.Size = new System.Drawing.Size(489, 168);
            this.PreProductDosing.TabIndex = 4;
            this.PreProductDosing.Text = "PreProduct";
            // 
            // cmbPreProdChem
            // 
            this.cmbPreProdChem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPreProdChem.FormattingEnabled = true;
            this.cmbPreProdChem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate",
            "Sodium Cycle Softener"});
            this.cmbPreProdChem.Location = new System.Drawing.Point(105, 11);
            this.cmbPreProdChem.Name = "cmbPreProdChem";
            this.cmbPreProdChem.Size = new System.Drawing.Size(258, 24);
            this.cmbPreProdChem.TabIndex = 16;
            this.cmbPreProdChem.SelectedIndexChanged += new System.EventHandler(this.cmbPreProdChem_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbPreProdAlk);
            this.groupBox4.Controls.Add(this.rbPreProdLSI);
            this.groupBox4.Controls.Add(this.rbPreProdHard);
            this.groupBox4.Controls.Add(this.rbPreProdPH);
            this.groupBox4.Controls.Add(this.txtPreProdAlk);
            this.groupBox4.Controls.Add(this.txtPreProdLSI);
            this.groupBox4.Controls.Add(this.txtPreProdHard);
            this.groupBox4.Controls.Add(this.txtPreProdPh);
            this.groupBox4.Location = new System.Drawing.Point(37, 31);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(340, 117);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Option";
            // 
            // rbPreProdAlk
            // 
            this.rbPreProdAlk.AutoSize = true;
            this.rbPreProdAlk.Location = new System.Drawing.Point(8, 68);
            this.rbPreProdAlk.Name = "rbPreProdAlk";
            this.rbPreProdAlk.Size = new System.Drawing.Size(75, 20);
            this.rbPreProdAlk.TabIndex = 21;
            this.rbPreProdAlk.TabStop = true;
            this.rbPreProdAlk.Text = "Alkalinity";
            this.rbPreProdAlk.UseVisualStyleBackColor = true;
            this.rbPreProdAlk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbPreProdLSI
            // 
            this.rbPreProdLSI.AutoSize = true;
            this.rbPreProdLSI.Location = new System.Drawing.Point(8, 93);
            this.rbPreProdLSI.Name = "rbPreProdLSI";
            this.rbPreProdLSI.Size = new System.Drawing.Size(44, 20);
            this.rbPreProdLSI.TabIndex = 20;
            this.rbPreProdLSI.TabStop = true;
            this.rbPreProdLSI.Text = "LSI";
            this.rbPreProdLSI.UseVisualStyleBackColor = true;
            this.rbPreProdLSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbPreProdHard
            // 
            this.rbPreProdHard.AutoSize = true;
            this.rbPreProdHard.Location = new System.Drawing.Point(8, 43);
            this.rbPreProdHard.Name = "rbPreProdHard";
            this.rbPreProdHard.Size = new System.Drawing.Size(226, 20);
            this.rbPreProdHard.TabIndex = 19;
            this.rbPreProdHard.TabStop = true;
            this.rbPreProdHard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbPreProdHard.UseVisualStyleBackColor = true;
            this.rbPreProdHard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbPreProdPH
            // 
            this.rbPreProdPH.AutoSize = true;
            this.rbPreProdPH.Location = new System.Drawing.Point(8, 18);
            this.rbPreProdPH.Name = "rbPreProdPH";
            this.rbPreProdPH.Size = new System.Drawing.Size(80, 20);
            this.rbPreProdPH.TabIndex = 18;
            this.rbPreProdPH.TabStop = true;
            this.rbPreProdPH.Text = "Target pH";
            this.rbPreProdPH.UseVisualStyleBackColor = true;
            this.rbPreProdPH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtPreProdAlk
            // 
            this.txtPreProdAlk.Enabled = false;
            this.txtPreProdAlk.Location = new System.Drawing.Point(236, 66);
            this.txtPreProdAlk.Name = "txtPreProdAlk";
            this.txtPreProdAlk.Size = new System.Drawing.Size(90, 24);
            this.txtPreProdAlk.TabIndex = 17;
            this.txtPreProdAlk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtPreProdAlk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtPreProdLSI
            // 
            this.txtPreProdLSI.Enabled = false;
            this.txtPreProdLSI.Location = new System.Drawing.Point(236, 91);
            this.txtPreProdLSI.Name = "txtPreProdLSI";
            this.txtPreProdLSI.Size = new System.Drawing.Size(90, 24);
            this.txtPreProdLSI.TabIndex = 16;
            this.txtPreProdLSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtPreProdLSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtPreProdHard
            // 
            this.txtPreProdHard.Enabled = false;
            this.txtPreProdHard.Location = new System.Drawing.Point(236, 41);
            this.txtPreProdHard.Name = "txtPreProdHard";
            this.txtPreProdHard.Size = new System.Drawing.Size(90, 24);
            this.txtPreProdHard.TabIndex = 15;
            this.txtPreProdHard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtPreProdHard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtPreProdHard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtPreProdPh
            // 
            this.txtPreProdPh.Enabled = false;
            this.txtPreProdPh.Location = new System.Drawing.Point(236, 16);
            this.txtPreProdPh.Name = "txtPreProdPh";
            this.txtPreProdPh.Size = new System.Drawing.Size(90, 24);
            this.txtPreProdPh.TabIndex = 11;
            this.txtPreProdPh.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtPreProdPh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(37, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 16);
            this.label15.TabIndex = 19;
            this.label15.Text = "Chemical";
            // 
            // Product1Dosing
            // 
            this.Product1Dosing.BackColor = System.Drawing.Color.Transparent;
            this.Product1Dosing.Controls.Add(this.cmbProd1Chem);
            this.Product1Dosing.Controls.Add(this.groupBox6);
            this.Product1Dosing.Controls.Add(this.label2);
            this.Product1Dosing.Location = new System.Drawing.Point(4, 23);
            this.Product1Dosing.Name = "Product1Dosing";
            this.Product1Dosing.Padding = new System.Windows.Forms.Padding(3);
            this.Product1Dosing.Size = new System.Drawing.Size(489, 168);
            this.Product1Dosing.TabIndex = 5;
            this.Product1Dosing.Text = "Product 1";
            // 
            // cmbProd1Chem
            // 
            this.cmbProd1Chem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProd1Chem.FormattingEnabled = true;
            this.cmbProd1Chem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate"});
            this.cmbProd1Chem.Location = new System.Drawing.Point(105, 11);
            this.cmbProd1Chem.Name = "cmbProd1Chem";
            this.cmbProd1Chem.Size = new System.Drawing.Size(258, 24);
            this.cmbProd1Chem.TabIndex = 27;
            this.cmbProd1Chem.SelectedIndexChanged += new System.EventHandler(this.cmbProd1Chem_SelectedIndexChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbProd1Alk);
            this.groupBox6.Controls.Add(this.rbProd1LSI);
            this.groupBox6.Controls.Add(this.rbProd1Hard);
            this.groupBox6.Controls.Add(this.rbProd1PH);
            this.groupBox6.Controls.Add(this.txtProd1Alk);
            this.groupBox6.Controls.Add(this.txtProd1LSI);
            this.groupBox6.Controls.Add(this.txtProd1Hard);
            this.groupBox6.Controls.Add(this.txtProd1PH);
            this.groupBox6.Location = new System.Drawing.Point(37, 31);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(340, 117);
            this.groupBox6.TabIndex = 29;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Option";
            // 
            // rbProd1Alk
            // 
            this.rbProd1Alk.AutoSize = true;
            this.rbProd1Alk.Location = new System.Drawing.Point(8, 68);
            this.rbProd1Alk.Name = "rbProd1Alk";
            this.rbProd1Alk.Size = new System.Drawing.Size(75, 20);
            this.rbProd1Alk.TabIndex = 21;
            this.rbProd1Alk.TabStop = true;
            this.rbProd1Alk.Text = "Alkalinity";
            this.rbProd1Alk.UseVisualStyleBackColor = true;
            this.rbProd1Alk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbProd1LSI
            // 
            this.rbProd1LSI.AutoSize = true;
            this.rbProd1LSI.Location = new System.Drawing.Point(8, 93);
            this.rbProd1LSI.Name = "rbProd1LSI";
            this.rbProd1LSI.Size = new System.Drawing.Size(44, 20);
            this.rbProd1LSI.TabIndex = 20;
            this.rbProd1LSI.TabStop = true;
            this.rbProd1LSI.Text = "LSI";
            this.rbProd1LSI.UseVisualStyleBackColor = true;
            this.rbProd1LSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbProd1Hard
            // 
            this.rbProd1Hard.AutoSize = true;
            this.rbProd1Hard.Location = new System.Drawing.Point(8, 43);
            this.rbProd1Hard.Name = "rbProd1Hard";
            this.rbProd1Hard.Size = new System.Drawing.Size(226, 20);
            this.rbProd1Hard.TabIndex = 19;
            this.rbProd1Hard.TabStop = true;
            this.rbProd1Hard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbProd1Hard.UseVisualStyleBackColor = true;
            this.rbProd1Hard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbProd1PH
            // 
            this.rbProd1PH.AutoSize = true;
            this.rbProd1PH.Location = new System.Drawing.Point(8, 18);
            this.rbProd1PH.Name = "rbProd1PH";
            this.rbProd1PH.Size = new System.Drawing.Size(80, 20);
            this.rbProd1PH.TabIndex = 18;
            this.rbProd1PH.TabStop = true;
            this.rbProd1PH.Text = "Target pH";
            this.rbProd1PH.UseVisualStyleBackColor = true;
            this.rbProd1PH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtProd1Alk
            // 
            this.txtProd1Alk.Enabled = false;
            this.txtProd1Alk.Location = new System.Drawing.Point(236, 66);
            this.txtProd1Alk.Name = "txtProd1Alk";
            this.txtProd1Alk.Size = new System.Drawing.Size(90, 24);
            this.txtProd1Alk.TabIndex = 17;
            this.txtProd1Alk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtProd1Alk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtProd1LSI
            // 
            this.txtProd1LSI.Enabled = false;
            this.txtProd1LSI.Location = new System.Drawing.Point(236, 91);
            this.txtProd1LSI.Name = "txtProd1LSI";
            this.txtProd1LSI.Size = new System.Drawing.Size(90, 24);
            this.txtProd1LSI.TabIndex = 16;
            this.txtProd1LSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtProd1LSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtProd1Hard
            // 
            this.txtProd1Hard.Enabled = false;
            this.txtProd1Hard.Location = new System.Drawing.Point(236, 41);
            this.txtProd1Hard.Name = "txtProd1Hard";
            this.txtProd1Hard.Size = new System.Drawing.Size(90, 24);
            this.txtProd1Hard.TabIndex = 15;
            this.txtProd1Hard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtProd1Hard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtProd1Hard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtProd1PH
            // 
            this.txtProd1PH.Enabled = false;
            this.txtProd1PH.Location = new System.Drawing.Point(236, 16);
            this.txtProd1PH.Name = "txtProd1PH";
            this.txtProd1PH.Size = new System.Drawing.Size(90, 24);
            this.txtProd1PH.TabIndex = 11;
            this.txtProd1PH.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtProd1PH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 16);
            this.label2.TabIndex = 28;
            this.label2.Text = "Chemical";
            // 
            // ProductDosing
            // 
            this.ProductDosing.BackColor = System.Drawing.Color.Transparent;
            this.ProductDosing.Controls.Add(this.cmbProdChem);
            this.ProductDosing.Controls.Add(this.groupBox5);
            this.ProductDosing.Controls.Add(this.label12);
            this.ProductDosing.Location = new System.Drawing.Point(4, 23);
            this.ProductDosing.Name = "ProductDosing";
            this.ProductDosing.Padding = new System.Windows.Forms.Padding(1);
            this.ProductDosing.Size = new System.Drawing.Size(489, 168);
            this.ProductDosing.TabIndex = 2;
            this.ProductDosing.Text = "Product 2";
            // 
            // cmbProdChem
            // 
            this.cmbProdChem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProdChem.FormattingEnabled = true;
            this.cmbProdChem.Items.AddRange(new object[] {
            "None",
            "Sulphuric Acid",
            "Hydrochloric Acid",
            "Sodium Carbonate",
            "Lime",
            "Sodium Hydroxide",
            "Carbon Dioxide",
            "Ammonia",
            "Calcium Hydroxide",
            "Calcium Carbonate"});
            this.cmbProdChem.Location = new System.Drawing.Point(105, 11);
            this.cmbProdChem.Name = "cmbProdChem";
            this.cmbProdChem.Size = new System.Drawing.Size(258, 24);
            this.cmbProdChem.TabIndex = 22;
            this.cmbProdChem.SelectedIndexChanged += new System.EventHandler(this.cmbProdChem_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbProdAlk);
            this.groupBox5.Controls.Add(this.rbProdLSI);
            this.groupBox5.Controls.Add(this.rbProdHard);
            this.groupBox5.Controls.Add(this.rbProdPH);
            this.groupBox5.Controls.Add(this.txtProdAlk);
            this.groupBox5.Controls.Add(this.txtProdLSI);
            this.groupBox5.Controls.Add(this.txtProdHard);
            this.groupBox5.Controls.Add(this.txtProdPh);
            this.groupBox5.Location = new System.Drawing.Point(37, 31);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(340, 117);
            this.groupBox5.TabIndex = 26;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Option";
            // 
            // rbProdAlk
            // 
            this.rbProdAlk.AutoSize = true;
            this.rbProdAlk.Location = new System.Drawing.Point(8, 68);
            this.rbProdAlk.Name = "rbProdAlk";
            this.rbProdAlk.Size = new System.Drawing.Size(75, 20);
            this.rbProdAlk.TabIndex = 21;
            this.rbProdAlk.TabStop = true;
            this.rbProdAlk.Text = "Alkalinity";
            this.rbProdAlk.UseVisualStyleBackColor = true;
            this.rbProdAlk.CheckedChanged += new System.EventHandler(this.rbPreAlk_CheckedChanged);
            // 
            // rbProdLSI
            // 
            this.rbProdLSI.AutoSize = true;
            this.rbProdLSI.Location = new System.Drawing.Point(8, 93);
            this.rbProdLSI.Name = "rbProdLSI";
            this.rbProdLSI.Size = new System.Drawing.Size(44, 20);
            this.rbProdLSI.TabIndex = 20;
            this.rbProdLSI.TabStop = true;
            this.rbProdLSI.Text = "LSI";
            this.rbProdLSI.UseVisualStyleBackColor = true;
            this.rbProdLSI.CheckedChanged += new System.EventHandler(this.rbPreLSI_CheckedChanged);
            // 
            // rbProdHard
            // 
            this.rbProdHard.AutoSize = true;
            this.rbProdHard.Location = new System.Drawing.Point(8, 43);
            this.rbProdHard.Name = "rbProdHard";
            this.rbProdHard.Size = new System.Drawing.Size(226, 20);
            this.rbProdHard.TabIndex = 19;
            this.rbProdHard.TabStop = true;
            this.rbProdHard.Text = "Hardness Leakage (ppm as CaCO3)";
            this.rbProdHard.UseVisualStyleBackColor = true;
            this.rbProdHard.CheckedChanged += new System.EventHandler(this.rbPreHard_CheckedChanged);
            // 
            // rbProdPH
            // 
            this.rbProdPH.AutoSize = true;
            this.rbProdPH.Location = new System.Drawing.Point(8, 18);
            this.rbProdPH.Name = "rbProdPH";
            this.rbProdPH.Size = new System.Drawing.Size(80, 20);
            this.rbProdPH.TabIndex = 18;
            this.rbProdPH.TabStop = true;
            this.rbProdPH.Text = "Target pH";
            this.rbProdPH.UseVisualStyleBackColor = true;
            this.rbProdPH.CheckedChanged += new System.EventHandler(this.rbPrePH_CheckedChanged);
            // 
            // txtProdAlk
            // 
            this.txtProdAlk.Enabled = false;
            this.txtProdAlk.Location = new System.Drawing.Point(236, 66);
            this.txtProdAlk.Name = "txtProdAlk";
            this.txtProdAlk.Size = new System.Drawing.Size(90, 24);
            this.txtProdAlk.TabIndex = 17;
            this.txtProdAlk.Leave += new System.EventHandler(this.txtPreAlk_Leave);
            this.txtProdAlk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // txtProdLSI
            // 
            this.txtProdLSI.Enabled = false;
            this.txtProdLSI.Location = new System.Drawing.Point(236, 91);
            this.txtProdLSI.Name = "txtProdLSI";
            this.txtProdLSI.Size = new System.Drawing.Size(90, 24);
            this.txtProdLSI.TabIndex = 16;
            this.txtProdLSI.Leave += new System.EventHandler(this.txtPreLSI_Leave);
            this.txtProdLSI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPreLSI_KeyPress);
            // 
            // txtProdHard
            // 
            this.txtProdHard.Enabled = false;
            this.txtProdHard.Location = new System.Drawing.Point(236, 41);
            this.txtProdHard.Name = "txtProdHard";
            this.txtProdHard.Size = new System.Drawing.Size(90, 24);
            this.txtProdHard.TabIndex = 15;
            this.txtProdHard.Leave += new System.EventHandler(this.txtPreHard_Leave);
            this.txtProdHard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            this.txtProdHard.EnabledChanged += new System.EventHandler(this.TxtPreHard_EnabledChanged);
            // 
            // txtProdPh
            // 
            this.txtProdPh.Enabled = false;
            this.txtProdPh.Location = new System.Drawing.Point(236, 16);
            this.txtProdPh.Name = "txtProdPh";
            this.txtProdPh.Size = new System.Drawing.Size(90, 24);
            this.txtProdPh.TabIndex = 11;
            this.txtProdPh.Leave += new System.EventHandler(this.txtPrePh_Leave);
            this.txtProdPh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrePh_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(37, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(61, 16);
            this.label12.TabIndex = 25;
            this.label12.Text = "Chemical";
            // 
            // Dosing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(502, 237);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dosing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dosing";
            this.Load += new System.EventHandler(this.ScalingStripping_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dosing_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.PreFeedDosing.ResumeLayout(false);
            this.PreFeedDosing.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.AfterFeedDosing.ResumeLayout(false);
            this.AfterFeedDosing.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.InterstageDosing.ResumeLayout(false);
            this.InterstageDosing.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.PreProductDosing.ResumeLayout(false);
            this.PreProductDosing.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.Product1Dosing.ResumeLayout(false);
            this.Product1Dosing.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ProductDosing.ResumeLayout(false);
            this.ProductDosing.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExit;
        private FlatTabControl.FlatTabControl tabControl1;
        private System.Windows.Forms.TabPage PreFeedDosing;
        private System.Windows.Forms.TextBox txtPreHard;
        private System.Windows.Forms.TextBox txtPrePh;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbPreFeedChem;
        private System.Windows.Forms.TabPage InterstageDosing;
        private System.Windows.Forms.TabPage ProductDosing;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbInterChem;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbProdChem;
        private System.Windows.Forms.TabPage AfterFeedDosing;
        private System.Windows.Forms.TabPage PreProductDosing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbAfterFeedChem;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbPreProdChem;
        private System.Windows.Forms.TextBox txtPreAlk;
        private System.Windows.Forms.TextBox txtPreLSI;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbPrePH;
        private System.Windows.Forms.RadioButton rbPreHard;
        private System.Windows.Forms.RadioButton rbPreAlk;
        private System.Windows.Forms.RadioButton rbPreLSI;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbAfterAlk;
        private System.Windows.Forms.RadioButton rbAfterLSI;
        private System.Windows.Forms.RadioButton rbAfterHard;
        private System.Windows.Forms.RadioButton rbAfterPH;
        private System.Windows.Forms.TextBox txtAfterAlk;
        private System.Windows.Forms.TextBox txtAfterLSI;
        private System.Windows.Forms.TextBox txtAfterHard;
        private System.Windows.Forms.TextBox txtAfterPh;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbInterAlk;
        private System.Windows.Forms.RadioButton rbInterLSI;
        private System.Windows.Forms.RadioButton rbInterHard;
        private System.Windows.Forms.RadioButton rbInterPH;
        private System.Windows.Forms.TextBox txtInterAlk;
        private System.Windows.Forms.TextBox txtInterLSI;
        private System.Windows.Forms.TextBox txtInterHard;
        private System.Windows.Forms.TextBox txtInterPh;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbPreProdAlk;
        private System.Windows.Forms.RadioButton rbPreProdLSI;
        private System.Windows.Forms.RadioButton rbPreProdHard;
        private System.Windows.Forms.RadioButton rbPreProdPH;
        private System.Windows.Forms.TextBox txtPreProdAlk;
        private System.Windows.Forms.TextBox txtPreProdLSI;
        private System.Windows.Forms.TextBox txtPreProdHard;
        private System.Windows.Forms.TextBox txtPreProdPh;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbProdAlk;
        private System.Windows.Forms.RadioButton rbProdLSI;
        private System.Windows.Forms.RadioButton rbProdHard;
        private System.Windows.Forms.RadioButton rbProdPH;
        private System.Windows.Forms.TextBox txtProdAlk;
        private System.Windows.Forms.TextBox txtProdLSI;
        private System.Windows.Forms.TextBox txtProdHard;
        private System.Windows.Forms.TextBox txtProdPh;
        private System.Windows.Forms.Label lblAntiscalant;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage Product1Dosing;
        private System.Windows.Forms.ComboBox cmbProd1Chem;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbProd1Alk;
        private System.Windows.Forms.RadioButton rbProd1LSI;
        private System.Windows.Forms.RadioButton rbProd1Hard;
        private System.Windows.Forms.RadioButton rbProd1PH;
        private System.Windows.Forms.TextBox txtProd1Alk;
        private System.Windows.Forms.TextBox txtProd1LSI;
        private System.Windows.Forms.TextBox txtProd1Hard;
        private System.Windows.Forms.TextBox txtProd1PH;
        private System.Windows.Forms.Label label2;
    }
}
