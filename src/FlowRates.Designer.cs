namespace AppUI
{
    partial class FlowRates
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
            this.grpRecovery = new System.Windows.Forms.GroupBox();
            this.lblRecovery3rdPass = new System.Windows.Forms.Label();
            this.txtRecovery3rdPass = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.lblRecovery2ndPass = new System.Windows.Forms.Label();
            this.txtrecovery2ndPass = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.lblRecovery1stPass = new System.Windows.Forms.Label();
            this.txtRecovery = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textConcentrate = new System.Windows.Forms.TextBox();
            this.labelFlowConcentrate = new System.Windows.Forms.Label();
            this.textFeed = new System.Windows.Forms.TextBox();
            this.labelFlowFeed = new System.Windows.Forms.Label();
            this.textProduct = new System.Windows.Forms.TextBox();
            this.labelFlowProduct = new System.Windows.Forms.Label();
            this.radBtnSpecConcentrate = new System.Windows.Forms.RadioButton();
            this.radBtnSpecFeed = new System.Windows.Forms.RadioButton();
            this.radBtnSpecProduct = new System.Windows.Forms.RadioButton();
            this.grpRecycle = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRecycle32 = new System.Windows.Forms.TextBox();
            this.LabelRecycleRO3RO2Feed = new System.Windows.Forms.Label();
            this.txtRecycle33 = new System.Windows.Forms.TextBox();
            this.LabelRecycleRO3RO3Feed = new System.Windows.Forms.Label();
            this.txtRecycle21 = new System.Windows.Forms.TextBox();
            this.LabelRecycleRO2RO1Feed = new System.Windows.Forms.Label();
            this.txtRecycle22 = new System.Windows.Forms.TextBox();
            this.LabelRecycleRO2Feed = new System.Windows.Forms.Label();
            this.txtRecycle1 = new System.Windows.Forms.TextBox();
            this.LabelRecycleRO1Feed = new System.Windows.Forms.Label();
            this.radBtnSpecRecPercent = new System.Windows.Forms.RadioButton();
            this.radBtnSpecRecFlowRate = new System.Windows.Forms.RadioButton();
            this.grpFeedByPass = new System.Windows.Forms.GroupBox();
            this.textBypassPercent = new System.Windows.Forms.NumericUpDown();
            this.labelFeedByPassPercent = new System.Windows.Forms.Label();
            this.textBypassFlowRate = new System.Windows.Forms.TextBox();
            this.labelFeedByPassFlowRate = new System.Windows.Forms.Label();
            this.radBtnSpecBypassPercent = new System.Windows.Forms.RadioButton();
            this.radBtnSpecBypassFlowRate = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.grpRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecovery3rdPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtrecovery2ndPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecovery)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.grpRecycle.SuspendLayout();
            this.grpFeedByPass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBypassPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // grpRecovery
            // 
            this.grpRecovery.BackColor = System.Drawing.Color.Transparent;
            this.grpRecovery.Controls.Add(this.lblRecovery3rdPass);
            this.grpRecovery.Controls.Add(this.txtRecovery3rdPass);
            this.grpRecovery.Controls.Add(this.label13);
            this.grpRecovery.Controls.Add(this.lblRecovery2ndPass);
            this.grpRecovery.Controls.Add(this.txtrecovery2ndPass);
            this.grpRecovery.Controls.Add(this.label11);
            this.grpRecovery.Controls.Add(this.lblRecovery1stPass);
            this.grpRecovery.Controls.Add(this.txtRecovery);
            this.grpRecovery.Controls.Add(this.label3);
            this.grpRecovery.Location = new System.Drawing.Point(3, 106);
            this.grpRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpRecovery.Name = "grpRecovery";
            this.grpRecovery.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpRecovery.Size = new System.Drawing.Size(353, 103);
            this.grpRecovery.TabIndex = 1;
            this.grpRecovery.TabStop = false;
            this.grpRecovery.Text = "Overall";
            // 
            // lblRecovery3rdPass
            // 
            this.lblRecovery3rdPass.AutoSize = true;
            this.lblRecovery3rdPass.Location = new System.Drawing.Point(19, 79);
            this.lblRecovery3rdPass.Name = "lblRecovery3rdPass";
            this.lblRecovery3rdPass.Size = new System.Drawing.Size(111, 16);
            this.lblRecovery3rdPass.TabIndex = 4;
            this.lblRecovery3rdPass.Text = "3rd Pass Recovery";
            // 
            // txtRecovery3rdPass
            // 
            this.txtRecovery3rdPass.DecimalPlaces = 2;
            this.txtRecovery3rdPass.Location = new System.Drawing.Point(180, 74);
            this.txtRecovery3rdPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecovery3rdPass.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.txtRecovery3rdPass.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.txtRecovery3rdPass.Name = "txtRecovery3rdPass";
            this.txtRecovery3rdPass.Size = new System.Drawing.Size(90, 24);
            this.txtRecovery3rdPass.TabIndex = 5;
            this.txtRecovery3rdPass.Value = new decimal(new int[] { 75, 0, 0, 0 });
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(276, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 16);
            this.label13.TabIndex = 36;
            this.label13.Text = "%";
            // 
            // lblRecovery2ndPass
            // 
            this.lblRecovery2ndPass.AutoSize = true;
            this.lblRecovery2ndPass.Location = new System.Drawing.Point(19, 50);
            this.lblRecovery2ndPass.Name = "lblRecovery2ndPass";
            this.lblRecovery2ndPass.Size = new System.Drawing.Size(114, 16);
            this.lblRecovery2ndPass.TabIndex = 2;
            this.lblRecovery2ndPass.Text = "2nd Pass Recovery";
            // 
            // txtrecovery2ndPass
            // 
            this.txtrecovery2ndPass.DecimalPlaces = 2;
            this.txtrecovery2ndPass.Location = new System.Drawing.Point(180, 46);
            this.txtrecovery2ndPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtrecovery2ndPass.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.txtrecovery2ndPass.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.txtrecovery2ndPass.Name = "txtrecovery2ndPass";
            this.txtrecovery2ndPass.Size = new System.Drawing.Size(90, 24);
            this.txtrecovery2ndPass.TabIndex = 3;
            this.txtrecovery2ndPass.Value = new decimal(new int[] { 75, 0, 0, 0 });
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(276, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 16);
            this.label11.TabIndex = 33;
            this.label11.Text = "%";
            // 
            // lblRecovery1stPass
            // 
            this.lblRecovery1stPass.AutoSize = true;
            this.lblRecovery1stPass.Location = new System.Drawing.Point(19, 22);
            this.lblRecovery1stPass.Name = "lblRecovery1stPass";
            this.lblRecovery1stPass.Size = new System.Drawing.Size(109, 16);
            this.lblRecovery1stPass.TabIndex = 0;
            this.lblRecovery1stPass.Text = "1st Pass Recovery";
            // 
            // txtRecovery
            // 
            this.txtRecovery.DecimalPlaces = 2;
            this.txtRecovery.Location = new System.Drawing.Point(180, 17);
            this.txtRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecovery.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.txtRecovery.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.txtRecovery.Name = "txtRecovery";
            this.txtRecovery.Size = new System.Drawing.Size(90, 24);
            this.txtRecovery.TabIndex = 1;
            this.txtRecovery.Value = new decimal(new int[] { 75, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(276, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 16);
            this.label3.TabIndex = 30;
            this.label3.Text = "%";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.textConcentrate);
            this.groupBox4.Controls.Add(this.labelFlowConcentrate);
            this.groupBox4.Controls.Add(this.textFeed);
            this.groupBox4.Controls.Add(this.labelFlowFeed);
            this.groupBox4.Controls.Add(this.textProduct);
            this.groupBox4.Controls.Add(this.labelFlowProduct);
            this.groupBox4.Controls.Add(this.radBtnSpecConcentrate);
            this.groupBox4.Controls.Add(this.radBtnSpecFeed);
            this.groupBox4.Controls.Add(this.radBtnSpecProduct);
            this.groupBox4.Location = new System.Drawing.Point(3, 2);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(353, 103);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Flow";
            // 
            // textConcentrate
            // 
            this.textConcentrate.Location = new System.Drawing.Point(178, 73);
            this.textConcentrate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textConcentrate.Name = "textConcentrate";
            this.textConcentrate.Size = new System.Drawing.Size(90, 24);
            this.textConcentrate.TabIndex = 6;
            this.textConcentrate.Leave += new System.EventHandler(this.textProduct_Leave);
            this.textConcentrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.textConcentrate.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // labelFlowConcentrate
            // 
            this.labelFlowConcentrate.AutoSize = true;
            this.labelFlowConcentrate.Location = new System.Drawing.Point(275, 78);
            this.labelFlowConcentrate.Name = "labelFlowConcentrate";
            this.labelFlowConcentrate.Size = new System.Drawing.Size(49, 16);
            this.labelFlowConcentrate.TabIndex = 33;
            this.labelFlowConcentrate.Text = "gal/min";
            // 
            // textFeed
            // 
            this.textFeed.Location = new System.Drawing.Point(178, 46);
            this.textFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textFeed.Name = "textFeed";
            this.textFeed.Size = new System.Drawing.Size(90, 24);
            this.textFeed.TabIndex = 4;
            this.textFeed.Text = "100";
            this.textFeed.Leave += new System.EventHandler(this.textFeed_Leave);
            this.textFeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.textFeed.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // labelFlowFeed
            // 
            this.labelFlowFeed.AutoSize = true;
            this.labelFlowFeed.Location = new System.Drawing.Point(275, 50);
            this.labelFlowFeed.Name = "labelFlowFeed";
            this.labelFlowFeed.Size = new System.Drawing.Size(49, 16);
            this.labelFlowFeed.TabIndex = 34;
            this.labelFlowFeed.Text = "gal/min";
            // 
            // textProduct
            // 
            this.textProduct.Location = new System.Drawing.Point(178, 18);
            this.textProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textProduct.Name = "textProduct";
            this.textProduct.Size = new System.Drawing.Size(90, 24);
            this.textProduct.TabIndex = 2;
            this.textProduct.Leave += new System.EventHandler(this.textProduct_Leave);
            this.textProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.textProduct.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // labelFlowProduct
            // 
            this.labelFlowProduct.AutoSize = true;
            this.labelFlowProduct.Location = new System.Drawing.Point(275, 23);
            this.labelFlowProduct.Name = "labelFlowProduct";
            this.labelFlowProduct.Size = new System.Drawing.Size(49, 16);
            this.labelFlowProduct.TabIndex = 32;
            this.labelFlowProduct.Text = "gal/min";
            // 
            // radBtnSpecConcentrate
            // 
            this.radBtnSpecConcentrate.AutoSize = true;
            this.radBtnSpecConcentrate.Location = new System.Drawing.Point(13, 75);
            this.radBtnSpecConcentrate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecConcentrate.Name = "radBtnSpecConcentrate";
            this.radBtnSpecConcentrate.Size = new System.Drawing.Size(136, 20);
            this.radBtnSpecConcentrate.TabIndex = 5;
            this.radBtnSpecConcentrate.Text = "Specify Concentrate";
            this.radBtnSpecConcentrate.UseVisualStyleBackColor = true;
            this.radBtnSpecConcentrate.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
            // 
            // radBtnSpecFeed
            // 
            this.radBtnSpecFeed.AutoSize = true;
            this.radBtnSpecFeed.Location = new System.Drawing.Point(13, 48);
            this.radBtnSpecFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecFeed.Name = "radBtnSpecFeed";
            this.radBtnSpecFeed.Size = new System.Drawing.Size(97, 20);
            this.radBtnSpecFeed.TabIndex = 3;
            this.radBtnSpecFeed.Text = "Specify Feed";
            this.radBtnSpecFeed.UseVisualStyleBackColor = true;
            this.radBtnSpecFeed.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
            // 
            // radBtnSpecProduct
            // 
            this.radBtnSpecProduct.AutoSize = true;
            this.radBtnSpecProduct.Location = new System.Drawing.Point(13, 21);
            this.radBtnSpecProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecProduct.Name = "radBtnSpecProduct";
            this.radBtnSpecProduct.Size = new System.Drawing.Size(111, 20);
            this.radBtnSpecProduct.TabIndex = 1;
            this.radBtnSpecProduct.Text = "Specify Product";
            this.radBtnSpecProduct.UseVisualStyleBackColor = true;
            this.radBtnSpecProduct.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
            // 
            // grpRecycle
            // 
            this.grpRecycle.BackColor = System.Drawing.Color.Transparent;
            this.grpRecycle.Controls.Add(this.label17);
            this.grpRecycle.Controls.Add(this.label18);
            this.grpRecycle.Controls.Add(this.label14);
            this.grpRecycle.Controls.Add(this.label15);
            this.grpRecycle.Controls.Add(this.label16);
            this.grpRecycle.Controls.Add(this.txtRecycle32);
            this.grpRecycle.Controls.Add(this.LabelRecycleRO3RO2Feed);
            this.grpRecycle.Controls.Add(this.txtRecycle33);
            this.grpRecycle.Controls.Add(this.LabelRecycleRO3RO3Feed);
            this.grpRecycle.Controls.Add(this.txtRecycle21);
            this.grpRecycle.Controls.Add(this.LabelRecycleRO2RO1Feed);
            this.grpRecycle.Controls.Add(this.txtRecycle22);
            this.grpRecycle.Controls.Add(this.LabelRecycleRO2Feed);
            this.grpRecycle.Controls.Add(this.txtRecycle1);
            this.grpRecycle.Controls.Add(this.LabelRecycleRO1Feed);
            this.grpRecycle.Controls.Add(this.radBtnSpecRecPercent);
            this.grpRecycle.Controls.Add(this.radBtnSpecRecFlowRate);
            this.grpRecycle.Location = new System.Drawing.Point(3, 210);
            this.grpRecycle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpRecycle.Name = "grpRecycle";
            this.grpRecycle.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpRecycle.Size = new System.Drawing.Size(353, 181);
            this.grpRecycle.TabIndex = 2;
            this.grpRecycle.TabStop = false;
            this.grpRecycle.Text = "Concentrate Recycle";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(19, 155);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 16);
            this.label17.TabIndex = 43;
            this.label17.Text = "RO3 to RO2Feed";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(19, 128);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(102, 16);
            this.label18.TabIndex = 42;
            this.label18.Text = "RO3 to RO3Feed";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(102, 16);
            this.label14.TabIndex = 41;
            this.label14.Text = "RO2 to RO1Feed";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 75);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(102, 16);
            this.label15.TabIndex = 40;
            this.label15.Text = "RO2 to RO2Feed";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(19, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(102, 16);
            this.label16.TabIndex = 39;
            this.label16.Text = "RO1 to RO1Feed";
            // 
            // txtRecycle32
            // 
            this.txtRecycle32.Location = new System.Drawing.Point(180, 153);
            this.txtRecycle32.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecycle32.Name = "txtRecycle32";
            this.txtRecycle32.Size = new System.Drawing.Size(90, 24);
            this.txtRecycle32.TabIndex = 6;
            this.txtRecycle32.Leave += new System.EventHandler(this.txtRecycle1_Leave);
            this.txtRecycle32.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            // 
            // LabelRecycleRO3RO2Feed
            // 
            this.LabelRecycleRO3RO2Feed.AutoSize = true;
            this.LabelRecycleRO3RO2Feed.Location = new System.Drawing.Point(276, 158);
            this.LabelRecycleRO3RO2Feed.Name = "LabelRecycleRO3RO2Feed";
            this.LabelRecycleRO3RO2Feed.Size = new System.Drawing.Size(19, 16);
            this.LabelRecycleRO3RO2Feed.TabIndex = 33;
            this.LabelRecycleRO3RO2Feed.Text = "%";
            // 
            // txtRecycle33
            // 
            this.txtRecycle33.Location = new System.Drawing.Point(180, 126);
            this.txtRecycle33.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecycle33.Name = "txtRecycle33";
            this.txtRecycle33.Size = new System.Drawing.Size(90, 24);
            this.txtRecycle33.TabIndex = 5;
            this.txtRecycle33.Leave += new System.EventHandler(this.txtRecycle1_Leave);
            this.txtRecycle33.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            // 
            // LabelRecycleRO3RO3Feed
            // 
            this.LabelRecycleRO3RO3Feed.AutoSize = true;
            this.LabelRecycleRO3RO3Feed.Location = new System.Drawing.Point(276, 130);
            this.LabelRecycleRO3RO3Feed.Name = "LabelRecycleRO3RO3Feed";
            this.LabelRecycleRO3RO3Feed.Size = new System.Drawing.Size(19, 16);
            this.LabelRecycleRO3RO3Feed.TabIndex = 30;
            this.LabelRecycleRO3RO3Feed.Text = "%";
            // 
            // txtRecycle21
            // 
            this.txtRecycle21.Location = new System.Drawing.Point(180, 98);
            this.txtRecycle21.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecycle21.Name = "txtRecycle21";
            this.txtRecycle21.Size = new System.Drawing.Size(90, 24);
            this.txtRecycle21.TabIndex = 4;
            this.txtRecycle21.Leave += new System.EventHandler(this.txtRecycle1_Leave);
            this.txtRecycle21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            // 
            // LabelRecycleRO2RO1Feed
            // 
            this.LabelRecycleRO2RO1Feed.AutoSize = true;
            this.LabelRecycleRO2RO1Feed.Location = new System.Drawing.Point(276, 103);
            this.LabelRecycleRO2RO1Feed.Name = "LabelRecycleRO2RO1Feed";
            this.LabelRecycleRO2RO1Feed.Size = new System.Drawing.Size(49, 16);
            this.LabelRecycleRO2RO1Feed.TabIndex = 29;
            this.LabelRecycleRO2RO1Feed.Text = "gal/min";
            // 
            // txtRecycle22
            // 
            this.txtRecycle22.Location = new System.Drawing.Point(180, 71);
            this.txtRecycle22.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecycle22.Name = "txtRecycle22";
            this.txtRecycle22.Size = new System.Drawing.Size(90, 24);
            this.txtRecycle22.TabIndex = 3;
            this.txtRecycle22.Leave += new System.EventHandler(this.txtRecycle1_Leave);
            this.txtRecycle22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.txtRecycle22.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // LabelRecycleRO2Feed
            // 
            this.LabelRecycleRO2Feed.AutoSize = true;
            this.LabelRecycleRO2Feed.Location = new System.Drawing.Point(276, 76);
            this.LabelRecycleRO2Feed.Name = "LabelRecycleRO2Feed";
            this.LabelRecycleRO2Feed.Size = new System.Drawing.Size(19, 16);
            this.LabelRecycleRO2Feed.TabIndex = 27;
            this.LabelRecycleRO2Feed.Text = "%";
            // 
            // txtRecycle1
            // 
            this.txtRecycle1.Location = new System.Drawing.Point(180, 44);
            this.txtRecycle1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecycle1.Name = "txtRecycle1";
            this.txtRecycle1.Size = new System.Drawing.Size(90, 24);
            this.txtRecycle1.TabIndex = 2;
            this.txtRecycle1.Leave += new System.EventHandler(this.txtRecycle1_Leave);
            this.txtRecycle1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.txtRecycle1.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // LabelRecycleRO1Feed
            // 
            this.LabelRecycleRO1Feed.AutoSize = true;
            this.LabelRecycleRO1Feed.Location = new System.Drawing.Point(276, 49);
            this.LabelRecycleRO1Feed.Name = "LabelRecycleRO1Feed";
            this.LabelRecycleRO1Feed.Size = new System.Drawing.Size(49, 16);
            this.LabelRecycleRO1Feed.TabIndex = 27;
            this.LabelRecycleRO1Feed.Text = "gal/min";
            // 
            // radBtnSpecRecPercent
            // 
            this.radBtnSpecRecPercent.AutoSize = true;
            this.radBtnSpecRecPercent.Location = new System.Drawing.Point(218, 15);
            this.radBtnSpecRecPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecRecPercent.Name = "radBtnSpecRecPercent";
            this.radBtnSpecRecPercent.Size = new System.Drawing.Size(111, 20);
            this.radBtnSpecRecPercent.TabIndex = 1;
            this.radBtnSpecRecPercent.TabStop = true;
            this.radBtnSpecRecPercent.Text = "Specify Percent";
            this.radBtnSpecRecPercent.UseVisualStyleBackColor = true;
            this.radBtnSpecRecPercent.CheckedChanged += new System.EventHandler(this.radBtnSpecRecFlowRate_CheckedChanged);
            // 
            // radBtnSpecRecFlowRate
            // 
            this.radBtnSpecRecFlowRate.AutoSize = true;
            this.radBtnSpecRecFlowRate.Location = new System.Drawing.Point(70, 15);
            this.radBtnSpecRecFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecRecFlowRate.Name = "radBtnSpecRecFlowRate";
            this.radBtnSpecRecFlowRate.Size = new System.Drawing.Size(124, 20);
            this.radBtnSpecRecFlowRate.TabIndex = 0;
            this.radBtnSpecRecFlowRate.TabStop = true;
            this.radBtnSpecRecFlowRate.Text = "Specify Flow Rate";
            this.radBtnSpecRecFlowRate.UseVisualStyleBackColor = true;
            this.radBtnSpecRecFlowRate.CheckedChanged += new System.EventHandler(this.radBtnSpecRecFlowRate_CheckedChanged);
            // 
            // grpFeedByPass
            // 
            this.grpFeedByPass.BackColor = System.Drawing.Color.Transparent;
            this.grpFeedByPass.Controls.Add(this.textBypassPercent);
            this.grpFeedByPass.Controls.Add(this.labelFeedByPassPercent);
            this.grpFeedByPass.Controls.Add(this.textBypassFlowRate);
            this.grpFeedByPass.Controls.Add(this.labelFeedByPassFlowRate);
            this.grpFeedByPass.Controls.Add(this.radBtnSpecBypassPercent);
            this.grpFeedByPass.Controls.Add(this.radBtnSpecBypassFlowRate);
            this.grpFeedByPass.Location = new System.Drawing.Point(3, 392);
            this.grpFeedByPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpFeedByPass.Name = "grpFeedByPass";
            this.grpFeedByPass.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpFeedByPass.Size = new System.Drawing.Size(353, 78);
            this.grpFeedByPass.TabIndex = 3;
            this.grpFeedByPass.TabStop = false;
            this.grpFeedByPass.Text = "Feed Bypass";
            // 
            // textBypassPercent
            // 
            this.textBypassPercent.Location = new System.Drawing.Point(180, 50);
            this.textBypassPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBypassPercent.Name = "textBypassPercent";
            this.textBypassPercent.Size = new System.Drawing.Size(90, 24);
            this.textBypassPercent.TabIndex = 28;
            this.textBypassPercent.Leave += new System.EventHandler(this.textBypassPercent_Leave);
            this.textBypassPercent.EnabledChanged += new System.EventHandler(this.textBypassPercent_EnabledChanged);
            // 
            // labelFeedByPassPercent
            // 
            this.labelFeedByPassPercent.AutoSize = true;
            this.labelFeedByPassPercent.Location = new System.Drawing.Point(276, 55);
            this.labelFeedByPassPercent.Name = "labelFeedByPassPercent";
            this.labelFeedByPassPercent.Size = new System.Drawing.Size(19, 16);
            this.labelFeedByPassPercent.TabIndex = 27;
            this.labelFeedByPassPercent.Text = "%";
            // 
            // textBypassFlowRate
            // 
            this.textBypassFlowRate.Location = new System.Drawing.Point(180, 23);
            this.textBypassFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBypassFlowRate.Name = "textBypassFlowRate";
            this.textBypassFlowRate.Size = new System.Drawing.Size(90, 24);
            this.textBypassFlowRate.TabIndex = 28;
            this.textBypassFlowRate.Leave += new System.EventHandler(this.textProduct_Leave);
            this.textBypassFlowRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
            this.textBypassFlowRate.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
            // 
            // labelFeedByPassFlowRate
            // 
            this.labelFeedByPassFlowRate.AutoSize = true;
            this.labelFeedByPassFlowRate.Location = new System.Drawing.Point(276, 28);
            this.labelFeedByPassFlowRate.Name = "labelFeedByPassFlowRate";
            this.labelFeedByPassFlowRate.Size = new System.Drawing.Size(49, 16);
            this.labelFeedByPassFlowRate.TabIndex = 27;
            this.labelFeedByPassFlowRate.Text = "gal/min";
            // 
            // radBtnSpecBypassPercent
            // 
            this.radBtnSpecBypassPercent.AutoSize = true;
            this.radBtnSpecBypassPercent.Location = new System.Drawing.Point(14, 53);
            this.radBtnSpecBypassPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecBypassPercent.Name = "radBtnSpecBypassPercent";
            this.radBtnSpecBypassPercent.Size = new System.Drawing.Size(111, 20);
            this.radBtnSpecBypassPercent.TabIndex = 0;
            this.radBtnSpecBypassPercent.TabStop = true;
            this.radBtnSpecBypassPercent.Text = "Specify Percent";
            this.radBtnSpecBypassPercent.UseVisualStyleBackColor = true;
            this.radBtnSpecBypassPercent.CheckedChanged += new System.EventHandler(this.radBtnSpecBypassFlowRate_CheckedChanged);
            // 
            // radBtnSpecBypassFlowRate
            // 
            this.radBtnSpecBypassFlowRate.AutoSize = true;
            this.radBtnSpecBypassFlowRate.Location = new System.Drawing.Point(14, 26);
            this.radBtnSpecBypassFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radBtnSpecBypassFlowRate.Name = "radBtnSpecBypassFlowRate";
            this.radBtnSpecBypassFlowRate.Size = new System.Drawing.Size(124, 20);
            this.radBtnSpecBypassFlowRate.TabIndex = 0;
            this.radBtnSpecBypassFlowRate.TabStop = true;
            this.radBtnSpecBypassFlowRate.Text = "Specify Flow Rate";
            this.radBtnSpecBypassFlowRate.UseVisualStyleBackColor = true;
            this.radBtnSpecBypassFlowRate.CheckedChanged += new System.EventHandler(this.radBtnSpecBypassFlowRate_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(42, 478);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(232, 478);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 28);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnExit.Location = new System.Drawing.Point(137, 478);
            this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 28);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            // 
            // FlowRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(360, 509);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.grpFeedByPass);
            this.Controls.Add(this.grpRecycle);
            this.Controls.Add(this.grpRecovery);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowRates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flow Rates";
            this.Load += new System.EventHandler(this.FlowRates_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.grpRecovery.ResumeLayout(false);
            this.grpRecovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecovery3rdPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtrecovery2ndPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecovery)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grpRecycle.ResumeLayout(false);
            this.grpRecycle.PerformLayout();
            this.grpFeedByPass.ResumeLayout(false);
            this.grpFeedByPass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBypassPercent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpRecovery;
        private System.Windows.Forms.GroupBox grpRecycle;
        private System.Windows.Forms.TextBox txtRecycle22;
        private System.Windows.Forms.Label LabelRecycleRO2Feed;
        private System.Windows.Forms.TextBox txtRecycle1;
        private System.Windows.Forms.Label LabelRecycleRO1Feed;
        private System.Windows.Forms.RadioButton radBtnSpecRecPercent;
        private System.Windows.Forms.RadioButton radBtnSpecRecFlowRate;
        private System.Windows.Forms.GroupBox grpFeedByPass;
        private System.Windows.Forms.NumericUpDown textBypassPercent;
        private System.Windows.Forms.Label labelFeedByPassPercent;
        private System.Windows.Forms.TextBox textBypassFlowRate;
        private System.Windows.Forms.Label labelFeedByPassFlowRate;
        private System.Windows.Forms.RadioButton radBtnSpecBypassPercent;
        private System.Windows.Forms.RadioButton radBtnSpecBypassFlowRate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown txtRecovery;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textConcentrate;
        private System.Windows.Forms.Label labelFlowConcentrate;
        private System.Windows.Forms.TextBox textFeed;
        private System.Windows.Forms.Label labelFlowFeed;
        private System.Windows.Forms.TextBox textProduct;
        private System.Windows.Forms.Label labelFlowProduct;
        private System.Windows.Forms.RadioButton radBtnSpecConcentrate;
        private System.Windows.Forms.RadioButton radBtnSpecFeed;
        private System.Windows.Forms.RadioButton radBtnSpecProduct;
        private System.Windows.Forms.Label lblRecovery1stPass;
        private System.Windows.Forms.Label lblRecovery3rdPass;
        private System.Windows.Forms.NumericUpDown txtRecovery3rdPass;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblRecovery2ndPass;
        private System.Windows.Forms.NumericUpDown txtrecovery2ndPass;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtRecycle32;
        private System.Windows.Forms.Label LabelRecycleRO3RO2Feed;
        private System.Windows.Forms.TextBox txtRecycle33;
        private System.Windows.Forms.Label LabelRecycleRO3RO3Feed;
        private System.Windows.Forms.TextBox txtRecycle21;
        private System.Windows.Forms.Label LabelRecycleRO2RO1Feed;
    }
}
