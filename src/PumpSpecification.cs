/*
 * Shows and edits pump settings for up to three pumps (feed, interpass and pre-product), one tab
 * each, and derives each pump's power and energy per unit permeate flow from the RO stage data in
 * RODataHelper.roData. The three-argument constructor keeps only the tabs that the flowsheet flags
 * call for. Load selects the starting tab and runs LoadData, which fills flows, pressures and
 * efficiencies from the stage data and the Pump table, then recomputes every result through
 * CalculateHP. Afterwards each pressure edit or spinner change on a tab calls CalculateHP again
 * for that pump, and OK validates the feed pressures before replacing all Pump table rows with one
 * row per pump. LoadData also writes the feed inlet pressure to stream 0 before the user can press
 * OK or Cancel.
 */
using AppUI.Data;
using AppUI.Utility;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AppUI
{
    public class PumpSpecification : Form
    {
        /// <summary>
        /// Values 1 to 3 serve as the primary keys of the Pump table rows and as the type argument
        /// of CalculateHP and CalculateEfficiency, where type - 1 indexes roData: Feed reads
        /// roData[0], InterPass roData[1] and PreProduct roData[2]. Renumbering them breaks both
        /// lookups.
        /// </summary>
        enum TypeOfFeed
        {
            Feed = 1,
            InterPass,
            PreProduct
        }
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Tab to select when the form loads: 0 is feed, 1 is interpass and 2 is pre-product; any
        /// other value leaves the tab control's own selection.
        /// </summary>
        int m_pageIndex = 0;

        /// <summary>
        /// Releases the designer container when disposing explicitly, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds three tab pages with the same layout. Each tab's three efficiency spinners share
        /// one ValueChanged handler, with limits of 15–89 for the pump, 15–96 for the motor and
        /// 15–97 for the VFD, a step of 2, and each starting at its maximum. Text and Value are set
        /// before the handlers are attached, so construction triggers no power calculation. The
        /// feed inlet and discharge boxes share txtFDischargePressure_TextChanged, and all six
        /// pressure boxes share the same Leave and KeyPress handlers. The interpass and pre-product
        /// Auto boxes are hidden. Cancel closes through its DialogResult, while OK sets the result
        /// in btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new FlatTabControl.FlatTabControl();
            this.feedPumpTabPage = new System.Windows.Forms.TabPage();
            this.lblEnergyUnit = new System.Windows.Forms.Label();
            this.lblEnergy = new System.Windows.Forms.Label();
            this.lblPower = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.txtFlowRate = new System.Windows.Forms.TextBox();
            this.txtIPressFeed = new System.Windows.Forms.TextBox();
            this.txtFDischargePressure = new System.Windows.Forms.TextBox();
            this.nudVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudMotorEff = new System.Windows.Forms.NumericUpDown();
            this.nudFPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFEC = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblFHP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblIPressFeed = new System.Windows.Forms.Label();
            this.lblPressFeed = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFlowFeed = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.interpassPumpTabPage = new System.Windows.Forms.TabPage();
            this.lblIEnergy = new System.Windows.Forms.Label();
            this.lblIPower = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.chkInterAuto = new System.Windows.Forms.CheckBox();
            this.txtIPressInter = new System.Windows.Forms.TextBox();
            this.lblIPressInter = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtIPEC = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nudInterVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudInterMotorEff = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtIPFlowRate = new System.Windows.Forms.TextBox();
            this.txtIPDischagrePressure = new System.Windows.Forms.TextBox();
            this.nudIPPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblIPHorsePower = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblPressInter = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblFlowInter = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ProductPumpTabPage = new System.Windows.Forms.TabPage();
            this.lblPEnergy = new System.Windows.Forms.Label();
            this.lblPPower = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.chkProdAuto = new System.Windows.Forms.CheckBox();
            this.txtIPressPre = new System.Windows.Forms.TextBox();
            this.lblIPressPre = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtPPEC = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.nudPreProdVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudPreProdMotorEff = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtProdFlowRate = new System.Windows.Forms.TextBox();
            this.txtProdDischagrePressure = new System.Windows.Forms.TextBox();
            this.nudProdPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblProdHorsePower = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblPressPre = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblFlowPre = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            this.tabControl1.SuspendLayout();
            this.feedPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPumpEfficiency)).BeginInit();
            this.interpassPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIPPumpEfficiency)).BeginInit();
            this.ProductPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProdPumpEfficiency)).BeginInit();
            this.SuspendLayout();

            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.feedPumpTabPage);
            this.tabControl1.Controls.Add(this.interpassPumpTabPage);
            this.tabControl1.Controls.Add(this.ProductPumpTabPage);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(3, 2);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.myBackColor = System.Drawing.Color.LightSteelBlue;
            this.tabControl1.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tabControl1.myGradientColor = System.Drawing.Color.AliceBlue;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(316, 292);
            this.tabControl1.TabIndex = 0;

            //
            // feedPumpTabPage
            //
            this.feedPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.feedPumpTabPage.Controls.Add(this.lblEnergyUnit);
            this.feedPumpTabPage.Controls.Add(this.lblEnergy);
            this.feedPumpTabPage.Controls.Add(this.lblPower);
            this.feedPumpTabPage.Controls.Add(this.label29);
            this.feedPumpTabPage.Controls.Add(this.label26);
            this.feedPumpTabPage.Controls.Add(this.label24);
            this.feedPumpTabPage.Controls.Add(this.chkAuto);
            this.feedPumpTabPage.Controls.Add(this.txtFlowRate);
            this.feedPumpTabPage.Controls.Add(this.txtIPressFeed);
            this.feedPumpTabPage.Controls.Add(this.txtFDischargePressure);
            this.feedPumpTabPage.Controls.Add(this.nudVFDEff);
            this.feedPumpTabPage.Controls.Add(this.nudMotorEff);
            this.feedPumpTabPage.Controls.Add(this.nudFPumpEfficiency);
            this.feedPumpTabPage.Controls.Add(this.label7);
            this.feedPumpTabPage.Controls.Add(this.label6);
            this.feedPumpTabPage.Controls.Add(this.label10);
            this.feedPumpTabPage.Controls.Add(this.label9);
            this.feedPumpTabPage.Controls.Add(this.txtFEC);
            this.feedPumpTabPage.Controls.Add(this.label21);
            this.feedPumpTabPage.Controls.Add(this.lblFHP);
            this.feedPumpTabPage.Controls.Add(this.label3);
            this.feedPumpTabPage.Controls.Add(this.lblIPressFeed);
            this.feedPumpTabPage.Controls.Add(this.lblPressFeed);
            this.feedPumpTabPage.Controls.Add(this.label23);
            this.feedPumpTabPage.Controls.Add(this.label2);
            this.feedPumpTabPage.Controls.Add(this.lblFlowFeed);
            this.feedPumpTabPage.Controls.Add(this.label1);
            this.feedPumpTabPage.Location = new System.Drawing.Point(4, 25);
            this.feedPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.feedPumpTabPage.Name = "feedPumpTabPage";
            this.feedPumpTabPage.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.feedPumpTabPage.Size = new System.Drawing.Size(308, 263);
            this.feedPumpTabPage.TabIndex = 0;
            this.feedPumpTabPage.Text = "Feed ";

            //
            // lblEnergyUnit
            //
            this.lblEnergyUnit.AutoSize = true;
            this.lblEnergyUnit.Location = new System.Drawing.Point(28, 133);
            this.lblEnergyUnit.Name = "lblEnergyUnit";
            this.lblEnergyUnit.Size = new System.Drawing.Size(138, 16);
            this.lblEnergyUnit.TabIndex = 35;
            this.lblEnergyUnit.Text = "(per unit permeate flow)";
            //
            // lblEnergy
            //
            this.lblEnergy.AutoSize = true;
            this.lblEnergy.Location = new System.Drawing.Point(231, 116);
            this.lblEnergy.Name = "lblEnergy";
            this.lblEnergy.Size = new System.Drawing.Size(55, 16);
            this.lblEnergy.TabIndex = 34;
            this.lblEnergy.Text = "KWh/m3";
            //
            // lblPower
            //
            this.lblPower.AutoSize = true;
            this.lblPower.Location = new System.Drawing.Point(231, 93);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(22, 16);
            this.lblPower.TabIndex = 33;
            this.lblPower.Text = "hp";
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(236, 236);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(19, 16);
            this.label29.TabIndex = 32;
            this.label29.Text = "%";
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(236, 210);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(19, 16);
            this.label26.TabIndex = 31;
            this.label26.Text = "%";
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(236, 184);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(19, 16);
            this.label24.TabIndex = 30;
            this.label24.Text = "%";
            //
            // chkAuto
            //
            this.chkAuto.AutoSize = true;
            this.chkAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAuto.Location = new System.Drawing.Point(27, 159);
            this.chkAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(150, 20);
            this.chkAuto.TabIndex = 29;
            this.chkAuto.Text = "Auto Efficiencies           ";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(chkAuto_CheckedChanged);
            //
            // txtFlowRate
            //            
            this.txtFlowRate.BackColor = System.Drawing.SystemColors.Control;
            this.txtFlowRate.Enabled = false;
            this.txtFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFlowRate.Name = "txtFlowRate";
            this.txtFlowRate.ReadOnly = true;
            this.txtFlowRate.Size = new System.Drawing.Size(67, 24);
            this.txtFlowRate.TabIndex = 3;
            this.txtFlowRate.Text = "0.0";
            this.txtFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFlowRate.WordWrap = false;
            //
            // txtIPressFeed
            //
            this.txtIPressFeed.BackColor = System.Drawing.Color.White;
            this.txtIPressFeed.Location = new System.Drawing.Point(163, 65);
            this.txtIPressFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressFeed.Name = "txtIPressFeed";
            this.txtIPressFeed.Size = new System.Drawing.Size(67, 24);
            this.txtIPressFeed.TabIndex = 2;            
            this.txtIPressFeed.Text = "0.0";
            this.txtIPressFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressFeed.WordWrap = false;
            this.txtIPressFeed.TextChanged += new System.EventHandler(this.txtFDischargePressure_TextChanged);
            this.txtIPressFeed.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtIPressFeed.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // txtFDischargePressure
            //
            this.txtFDischargePressure.BackColor = System.Drawing.SystemColors.Window;
            this.txtFDischargePressure.Enabled = false;
            this.txtFDischargePressure.Location = new System.Drawing.Point(163, 38);
            this.txtFDischargePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFDischargePressure.Name = "txtFDischargePressure";
            this.txtFDischargePressure.ReadOnly = true;
            this.txtFDischargePressure.Size = new System.Drawing.Size(67, 24);
            this.txtFDischargePressure.TabIndex = 2;
            this.txtFDischargePressure.Text = "0.0";
            this.txtFDischargePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFDischargePressure.WordWrap = false;
            this.txtFDischargePressure.TextChanged += new System.EventHandler(this.txtFDischargePressure_TextChanged);
            this.txtFDischargePressure.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtFDischargePressure.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // nudVFDEff
            //
            this.nudVFDEff.Increment = 2;
            this.nudVFDEff.Location = new System.Drawing.Point(167, 234);
            this.nudVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudVFDEff.Maximum = 97;
            this.nudVFDEff.Minimum = 15;
            this.nudVFDEff.Name = "nudVFDEff";
            this.nudVFDEff.Size = new System.Drawing.Size(68, 24);
            this.nudVFDEff.TabIndex = 1;            
            this.nudVFDEff.TextAlign = HorizontalAlignment.Right;
            this.nudVFDEff.Value = 97;
            this.nudVFDEff.ValueChanged += new EventHandler(nudFPumpEfficiency_ValueChanged);
            //
            // nudMotorEff
            //
            this.nudMotorEff.Increment = 2;
            this.nudMotorEff.Location = new System.Drawing.Point(167, 208);
            this.nudMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudMotorEff.Maximum = 96;
            this.nudMotorEff.Minimum = 15;
            this.nudMotorEff.Name = "nudMotorEff";
            this.nudMotorEff.Size = new System.Drawing.Size(68, 24);
            this.nudMotorEff.TabIndex = 1;
            this.nudMotorEff.TextAlign = HorizontalAlignment.Right;
            this.nudMotorEff.Value = 96;
            this.nudMotorEff.ValueChanged += new EventHandler(nudFPumpEfficiency_ValueChanged);
            //
            // nudFPumpEfficiency
            //
            this.nudFPumpEfficiency.Increment = 2;
            this.nudFPumpEfficiency.Location = new System.Drawing.Point(167, 182);
            this.nudFPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudFPumpEfficiency.Maximum = 89;
            this.nudFPumpEfficiency.Minimum = 15;
            this.nudFPumpEfficiency.Name = "nudFPumpEfficiency";
            this.nudFPumpEfficiency.Size = new System.Drawing.Size(68, 24);
            this.nudFPumpEfficiency.TabIndex = 1;            
            this.nudFPumpEfficiency.TextAlign = HorizontalAlignment.Right;
            this.nudFPumpEfficiency.Value = 89;
            this.nudFPumpEfficiency.ValueChanged += new EventHandler(nudFPumpEfficiency_ValueChanged);
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 236);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "VFD Efficiency";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 211);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Motor Efficiency";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Pump Efficiency";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(231, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 16);
            this.label9.TabIndex = 0;
            //
            // txtFEC
            //
            this.txtFEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtFEC.Location = new System.Drawing.Point(154, 117);
            this.txtFEC.Name = "txtFEC";
            this.txtFEC.Size = new System.Drawing.Size(77, 16);
            this.txtFEC.TabIndex = 0;
            this.txtFEC.Text = "0.00";
            this.txtFEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(28, 116);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(124, 16);
            this.label21.TabIndex = 0;
            this.label21.Text = "Energy Consumption";
            //
            // lblFHP
            //
            this.lblFHP.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFHP.Location = new System.Drawing.Point(154, 94);
            this.lblFHP.Name = "lblFHP";
            this.lblFHP.Size = new System.Drawing.Size(77, 16);
            this.lblFHP.TabIndex = 0;
            this.lblFHP.Text = "0.00";
            this.lblFHP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Power";
            //
            // lblIPressFeed
            //
            this.lblIPressFeed.AutoSize = true;
            this.lblIPressFeed.Location = new System.Drawing.Point(231, 67);
            this.lblIPressFeed.Name = "lblIPressFeed";
            this.lblIPressFeed.Size = new System.Drawing.Size(24, 16);
            this.lblIPressFeed.TabIndex = 0;
            this.lblIPressFeed.Text = "psi";
            //
            // lblPressFeed
            //
            this.lblPressFeed.AutoSize = true;
            this.lblPressFeed.Location = new System.Drawing.Point(231, 40);
            this.lblPressFeed.Name = "lblPressFeed";
            this.lblPressFeed.Size = new System.Drawing.Size(24, 16);
            this.lblPressFeed.TabIndex = 0;
            this.lblPressFeed.Text = "psi";
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(28, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(83, 16);
            this.label23.TabIndex = 0;
            this.label23.Text = "Inlet Pressure";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Discharge Pressure";
            //
            // lblFlowFeed
            //
            this.lblFlowFeed.AutoSize = true;
            this.lblFlowFeed.Location = new System.Drawing.Point(231, 15);
            this.lblFlowFeed.Name = "lblFlowFeed";
            this.lblFlowFeed.Size = new System.Drawing.Size(51, 16);
            this.lblFlowFeed.TabIndex = 0;
            this.lblFlowFeed.Text = "Gal/min";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Flow Rate";

            //
            // interpassPumpTabPage
            //
            this.interpassPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.interpassPumpTabPage.Controls.Add(this.lblIEnergy);
            this.interpassPumpTabPage.Controls.Add(this.lblIPower);
            this.interpassPumpTabPage.Controls.Add(this.label33);
            this.interpassPumpTabPage.Controls.Add(this.label32);
            this.interpassPumpTabPage.Controls.Add(this.label31);
            this.interpassPumpTabPage.Controls.Add(this.chkInterAuto);
            this.interpassPumpTabPage.Controls.Add(this.txtIPressInter);
            this.interpassPumpTabPage.Controls.Add(this.lblIPressInter);
            this.interpassPumpTabPage.Controls.Add(this.label28);
            this.interpassPumpTabPage.Controls.Add(this.txtIPEC);
            this.interpassPumpTabPage.Controls.Add(this.label25);
            this.interpassPumpTabPage.Controls.Add(this.nudInterVFDEff);
            this.interpassPumpTabPage.Controls.Add(this.nudInterMotorEff);
            this.interpassPumpTabPage.Controls.Add(this.label8);
            this.interpassPumpTabPage.Controls.Add(this.label15);
            this.interpassPumpTabPage.Controls.Add(this.txtIPFlowRate);
            this.interpassPumpTabPage.Controls.Add(this.txtIPDischagrePressure);
            this.interpassPumpTabPage.Controls.Add(this.nudIPPumpEfficiency);
            this.interpassPumpTabPage.Controls.Add(this.label11);
            this.interpassPumpTabPage.Controls.Add(this.label12);
            this.interpassPumpTabPage.Controls.Add(this.lblIPHorsePower);
            this.interpassPumpTabPage.Controls.Add(this.label14);
            this.interpassPumpTabPage.Controls.Add(this.lblPressInter);
            this.interpassPumpTabPage.Controls.Add(this.label17);
            this.interpassPumpTabPage.Controls.Add(this.lblFlowInter);
            this.interpassPumpTabPage.Controls.Add(this.label20);
            this.interpassPumpTabPage.Location = new System.Drawing.Point(4, 25);
            this.interpassPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.interpassPumpTabPage.Name = "interpassPumpTabPage";
            this.interpassPumpTabPage.Padding = new System.Windows.Forms.Padding(1);
            this.interpassPumpTabPage.Size = new System.Drawing.Size(308, 263);
            this.interpassPumpTabPage.TabIndex = 1;
            this.interpassPumpTabPage.Text = "Interpass";
            //
            // lblIEnergy
            //
            this.lblIEnergy.AutoSize = true;
            this.lblIEnergy.Location = new System.Drawing.Point(231, 117);
            this.lblIEnergy.Name = "lblIEnergy";
            this.lblIEnergy.Size = new System.Drawing.Size(55, 16);
            this.lblIEnergy.TabIndex = 36;
            this.lblIEnergy.Text = "KWh/m3";
            //
            // lblIPower
            //
            this.lblIPower.AutoSize = true;
            this.lblIPower.Location = new System.Drawing.Point(231, 94);
            this.lblIPower.Name = "lblIPower";
            this.lblIPower.Size = new System.Drawing.Size(22, 16);
            this.lblIPower.TabIndex = 35;
            this.lblIPower.Text = "hp";
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(233, 192);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(19, 16);
            this.label33.TabIndex = 33;
            this.label33.Text = "%";
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(233, 217);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(19, 16);
            this.label32.TabIndex = 32;
            this.label32.Text = "%";
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(233, 165);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(19, 16);
            this.label31.TabIndex = 31;
            this.label31.Text = "%";
            //
            // chkInterAuto
            //
            this.chkInterAuto.AutoSize = true;
            this.chkInterAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInterAuto.Location = new System.Drawing.Point(27, 138);
            this.chkInterAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkInterAuto.Name = "chkInterAuto";
            this.chkInterAuto.Size = new System.Drawing.Size(150, 20);
            this.chkInterAuto.TabIndex = 30;
            this.chkInterAuto.Text = "Auto Efficiencies           ";
            this.chkInterAuto.UseVisualStyleBackColor = true;
            this.chkInterAuto.CheckedChanged += new System.EventHandler(chkInterAuto_CheckedChanged);
            this.chkInterAuto.Visible = false;
            //
            // txtIPressInter
            //
            this.txtIPressInter.BackColor = System.Drawing.SystemColors.Control;
            this.txtIPressInter.Location = new System.Drawing.Point(163, 65);
            this.txtIPressInter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressInter.Name = "txtIPressInter";
            this.txtIPressInter.Size = new System.Drawing.Size(67, 24);
            this.txtIPressInter.TabIndex = 23;
            this.txtIPressInter.Text = "0.0";
            this.txtIPressInter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressInter.WordWrap = false;
            this.txtIPressInter.TextChanged += new EventHandler(this.txtIPressInter_TextChanged);
            this.txtIPressInter.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtIPressInter.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // lblIPressInter
            //
            this.lblIPressInter.AutoSize = true;
            this.lblIPressInter.Location = new System.Drawing.Point(231, 67);
            this.lblIPressInter.Name = "lblIPressInter";
            this.lblIPressInter.Size = new System.Drawing.Size(24, 16);
            this.lblIPressInter.TabIndex = 22;
            this.lblIPressInter.Text = "psi";
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(28, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(91, 16);
            this.label28.TabIndex = 21;
            this.label28.Text = "Pressure Boost";
            //
            // txtIPEC
            //
            this.txtIPEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtIPEC.Location = new System.Drawing.Point(154, 117);
            this.txtIPEC.Name = "txtIPEC";
            this.txtIPEC.Size = new System.Drawing.Size(77, 16);
            this.txtIPEC.TabIndex = 20;
            this.txtIPEC.Text = "0.00";
            this.txtIPEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(28, 116);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(124, 16);
            this.label25.TabIndex = 19;
            this.label25.Text = "Energy Consumption";
            //
            // nudInterVFDEff
            //
            this.nudInterVFDEff.Increment = 2;
            this.nudInterVFDEff.Location = new System.Drawing.Point(163, 213);
            this.nudInterVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudInterVFDEff.Maximum = 97;
            this.nudInterVFDEff.Minimum = 15;
            this.nudInterVFDEff.Name = "nudInterVFDEff";
            this.nudInterVFDEff.Size = new System.Drawing.Size(68, 24);
            this.nudInterVFDEff.TabIndex = 17;
            this.nudInterVFDEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudInterVFDEff.Value = 97;
            this.nudInterVFDEff.ValueChanged += new System.EventHandler(this.nudIPPumpEfficiency_ValueChanged);
            //
            // nudInterMotorEff
            //
            this.nudInterMotorEff.Increment = 2;
            this.nudInterMotorEff.Location = new System.Drawing.Point(163, 187);
            this.nudInterMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudInterMotorEff.Maximum = 96;
            this.nudInterMotorEff.Minimum = 15;
            this.nudInterMotorEff.Name = "nudInterMotorEff";
            this.nudInterMotorEff.Size = new System.Drawing.Size(68, 24);
            this.nudInterMotorEff.TabIndex = 18;
            this.nudInterMotorEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudInterMotorEff.Value = 96;
            this.nudInterMotorEff.ValueChanged += new EventHandler(nudIPPumpEfficiency_ValueChanged);
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 215);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "VFD Efficiency";
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(28, 190);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(94, 16);
            this.label15.TabIndex = 16;
            this.label15.Text = "Motor Efficiency";
            //
            // txtIPFlowRate
            //            
            this.txtIPFlowRate.Enabled = false;            
            this.txtIPFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtIPFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPFlowRate.Name = "txtIPFlowRate";
            this.txtIPFlowRate.ReadOnly = true;
            this.txtIPFlowRate.Size = new System.Drawing.Size(67, 24);
            this.txtIPFlowRate.TabIndex = 14;
            this.txtIPFlowRate.Text = "0.0";
            this.txtIPFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtIPDischagrePressure
            //
            this.txtIPDischagrePressure.Enabled = false;
            this.txtIPDischagrePressure.Location = new System.Drawing.Point(163, 38);
            this.txtIPDischagrePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPDischagrePressure.Name = "txtIPDischagrePressure";
            this.txtIPDischagrePressure.ReadOnly = true;
            this.txtIPDischagrePressure.Size = new System.Drawing.Size(67, 24);
            this.txtIPDischagrePressure.TabIndex = 13;            
            this.txtIPDischagrePressure.Text = "0.0";
            this.txtIPDischagrePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPDischagrePressure.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtIPDischagrePressure.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // nudIPPumpEfficiency
            //
            this.nudIPPumpEfficiency.Increment = 2;
            this.nudIPPumpEfficiency.Location = new System.Drawing.Point(163, 161);
            this.nudIPPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudIPPumpEfficiency.Maximum = 89;
            this.nudIPPumpEfficiency.Minimum = 15;
            this.nudIPPumpEfficiency.Name = "nudIPPumpEfficiency";
            this.nudIPPumpEfficiency.Size = new System.Drawing.Size(68, 24);
            this.nudIPPumpEfficiency.TabIndex = 12;            
            this.nudIPPumpEfficiency.TextAlign = HorizontalAlignment.Right;
            this.nudIPPumpEfficiency.Value = 89;
            this.nudIPPumpEfficiency.ValueChanged += new EventHandler(nudIPPumpEfficiency_ValueChanged);
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 163);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 16);
            this.label11.TabIndex = 9;
            this.label11.Text = "Pump Efficiency";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(231, 102);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 16);
            this.label12.TabIndex = 8;
            //
            // lblIPHorsePower
            //
            this.lblIPHorsePower.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblIPHorsePower.Location = new System.Drawing.Point(154, 94);
            this.lblIPHorsePower.Name = "lblIPHorsePower";
            this.lblIPHorsePower.Size = new System.Drawing.Size(77, 16);
            this.lblIPHorsePower.TabIndex = 11;
            this.lblIPHorsePower.Text = "0.00";
            this.lblIPHorsePower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(28, 93);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 16);
            this.label14.TabIndex = 10;
            this.label14.Text = "Horse Power";
            //
            // lblPressInter
            //
            this.lblPressInter.AutoSize = true;
            this.lblPressInter.Location = new System.Drawing.Point(231, 40);
            this.lblPressInter.Name = "lblPressInter";
            this.lblPressInter.Size = new System.Drawing.Size(24, 16);
            this.lblPressInter.TabIndex = 7;
            this.lblPressInter.Text = "psi";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(28, 39);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(116, 16);
            this.label17.TabIndex = 2;
            this.label17.Text = "Discharge Pressure";
            //
            // lblFlowInter
            //
            this.lblFlowInter.AutoSize = true;
            this.lblFlowInter.Location = new System.Drawing.Point(231, 15);
            this.lblFlowInter.Name = "lblFlowInter";
            this.lblFlowInter.Size = new System.Drawing.Size(51, 16);
            this.lblFlowInter.TabIndex = 4;
            this.lblFlowInter.Text = "Gal/min";
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(28, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(63, 16);
            this.label20.TabIndex = 5;
            this.label20.Text = "Flow Rate";

            //
            // ProductPumpTabPage
            //
            this.ProductPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.ProductPumpTabPage.Controls.Add(this.lblPEnergy);
            this.ProductPumpTabPage.Controls.Add(this.lblPPower);
            this.ProductPumpTabPage.Controls.Add(this.label36);
            this.ProductPumpTabPage.Controls.Add(this.label35);
            this.ProductPumpTabPage.Controls.Add(this.label34);
            this.ProductPumpTabPage.Controls.Add(this.chkProdAuto);
            this.ProductPumpTabPage.Controls.Add(this.txtIPressPre);
            this.ProductPumpTabPage.Controls.Add(this.lblIPressPre);
            this.ProductPumpTabPage.Controls.Add(this.label30);
            this.ProductPumpTabPage.Controls.Add(this.txtPPEC);
            this.ProductPumpTabPage.Controls.Add(this.label27);
            this.ProductPumpTabPage.Controls.Add(this.nudPreProdVFDEff);
            this.ProductPumpTabPage.Controls.Add(this.nudPreProdMotorEff);
            this.ProductPumpTabPage.Controls.Add(this.label16);
            this.ProductPumpTabPage.Controls.Add(this.label18);
            this.ProductPumpTabPage.Controls.Add(this.txtProdFlowRate);
            this.ProductPumpTabPage.Controls.Add(this.txtProdDischagrePressure);
            this.ProductPumpTabPage.Controls.Add(this.nudProdPumpEfficiency);
            this.ProductPumpTabPage.Controls.Add(this.label4);
            this.ProductPumpTabPage.Controls.Add(this.label5);
            this.ProductPumpTabPage.Controls.Add(this.lblProdHorsePower);
            this.ProductPumpTabPage.Controls.Add(this.label13);
            this.ProductPumpTabPage.Controls.Add(this.lblPressPre);
            this.ProductPumpTabPage.Controls.Add(this.label19);
            this.ProductPumpTabPage.Controls.Add(this.lblFlowPre);
            this.ProductPumpTabPage.Controls.Add(this.label22);
            this.ProductPumpTabPage.Location = new System.Drawing.Point(4, 25);
            this.ProductPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProductPumpTabPage.Name = "ProductPumpTabPage";
            this.ProductPumpTabPage.Padding = new System.Windows.Forms.Padding(1);
            this.ProductPumpTabPage.Size = new System.Drawing.Size(308, 263);
            this.ProductPumpTabPage.TabIndex = 2;
            this.ProductPumpTabPage.Text = "PreProduct";
            //
            // lblPEnergy
            //
            this.lblPEnergy.AutoSize = true;
            this.lblPEnergy.Location = new System.Drawing.Point(231, 116);
            this.lblPEnergy.Name = "lblPEnergy";
            this.lblPEnergy.Size = new System.Drawing.Size(55, 16);
            this.lblPEnergy.TabIndex = 40;
            this.lblPEnergy.Text = "KWh/m3";
            //
            // lblPPower
            //
            this.lblPPower.AutoSize = true;
            this.lblPPower.Location = new System.Drawing.Point(231, 93);
            this.lblPPower.Name = "lblPPower";
            this.lblPPower.Size = new System.Drawing.Size(22, 16);
            this.lblPPower.TabIndex = 39;
            this.lblPPower.Text = "hp";
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(231, 216);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(19, 16);
            this.label36.TabIndex = 38;
            this.label36.Text = "%";
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(231, 190);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(19, 16);
            this.label35.TabIndex = 37;
            this.label35.Text = "%";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(231, 166);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(19, 16);
            this.label34.TabIndex = 36;
            this.label34.Text = "%";
            //
            // chkProdAuto
            //
            this.chkProdAuto.AutoSize = true;
            this.chkProdAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkProdAuto.Location = new System.Drawing.Point(27, 138);
            this.chkProdAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkProdAuto.Name = "chkProdAuto";
            this.chkProdAuto.Size = new System.Drawing.Size(150, 20);
            this.chkProdAuto.TabIndex = 35;
            this.chkProdAuto.Text = "Auto Efficiencies           ";
            this.chkProdAuto.UseVisualStyleBackColor = true;
            this.chkProdAuto.CheckedChanged += new System.EventHandler(chkProdAuto_CheckedChanged);
            this.chkProdAuto.Visible = false;
            //
            // txtIPressPre
            //
            this.txtIPressPre.BackColor = System.Drawing.SystemColors.Control;
            this.txtIPressPre.Location = new System.Drawing.Point(163, 65);
            this.txtIPressPre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressPre.Name = "txtIPressPre";
            this.txtIPressPre.Size = new System.Drawing.Size(67, 24);
            this.txtIPressPre.TabIndex = 34;
            this.txtIPressPre.Text = "0.0";
            this.txtIPressPre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressPre.WordWrap = false;
            this.txtIPressPre.TextChanged += new EventHandler(this.txtIPressPre_TextChanged);
            this.txtIPressPre.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtIPressPre.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // lblIPressPre
            //
            this.lblIPressPre.AutoSize = true;
            this.lblIPressPre.Location = new System.Drawing.Point(231, 67);
            this.lblIPressPre.Name = "lblIPressPre";
            this.lblIPressPre.Size = new System.Drawing.Size(24, 16);
            this.lblIPressPre.TabIndex = 33;
            this.lblIPressPre.Text = "psi";
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(28, 66);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(91, 16);
            this.label30.TabIndex = 32;
            this.label30.Text = "Pressure Boost";
            //
            // txtPPEC
            //
            this.txtPPEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtPPEC.Location = new System.Drawing.Point(154, 117);
            this.txtPPEC.Name = "txtPPEC";
            this.txtPPEC.Size = new System.Drawing.Size(77, 16);
            this.txtPPEC.TabIndex = 31;
            this.txtPPEC.Text = "0.00";
            this.txtPPEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(28, 116);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(124, 16);
            this.label27.TabIndex = 30;
            this.label27.Text = "Energy Consumption";
            //
            // nudPreProdVFDEff
            //
            this.nudPreProdVFDEff.Increment = 2;
            this.nudPreProdVFDEff.Location = new System.Drawing.Point(163, 213);
            this.nudPreProdVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudPreProdVFDEff.Maximum = 97;
            this.nudPreProdVFDEff.Minimum = 15;
            this.nudPreProdVFDEff.Name = "nudPreProdVFDEff";
            this.nudPreProdVFDEff.Size = new System.Drawing.Size(68, 24);
            this.nudPreProdVFDEff.TabIndex = 28;
            this.nudPreProdVFDEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPreProdVFDEff.Value = 97;
            this.nudPreProdVFDEff.ValueChanged += new EventHandler(this.nudPreProdVFDEff_ValueChanged);
            //
            // nudPreProdMotorEff
            //
            this.nudPreProdMotorEff.Increment = 2;
            this.nudPreProdMotorEff.Location = new System.Drawing.Point(163, 187);
            this.nudPreProdMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudPreProdMotorEff.Maximum = 96;
            this.nudPreProdMotorEff.Minimum = 15;
            this.nudPreProdMotorEff.Name = "nudPreProdMotorEff";
            this.nudPreProdMotorEff.Size = new System.Drawing.Size(68, 24);
            this.nudPreProdMotorEff.TabIndex = 29;
            this.nudPreProdMotorEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPreProdMotorEff.Value = 96;
            this.nudPreProdMotorEff.ValueChanged += new EventHandler(this.nudPreProdVFDEff_ValueChanged);
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(28, 215);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(87, 16);
            this.label16.TabIndex = 26;
            this.label16.Text = "VFD Efficiency";
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(28, 190);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(94, 16);
            this.label18.TabIndex = 27;
            this.label18.Text = "Motor Efficiency";
            //
            // txtProdFlowRate
            //            
            this.txtProdFlowRate.AcceptsTab = true;
            this.txtProdFlowRate.Enabled = false;            
            this.txtProdFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtProdFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtProdFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtProdFlowRate.Name = "txtProdFlowRate";
            this.txtProdFlowRate.ReadOnly = true;
            this.txtProdFlowRate.Size = new System.Drawing.Size(67, 24);
            this.txtProdFlowRate.TabIndex = 25;
            this.txtProdFlowRate.Text = "0.0";
            this.txtProdFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtProdDischagrePressure
            //
            this.txtProdDischagrePressure.Enabled = false;
            this.txtProdDischagrePressure.Location = new System.Drawing.Point(163, 38);
            this.txtProdDischagrePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtProdDischagrePressure.Name = "txtProdDischagrePressure";
            this.txtProdDischagrePressure.ReadOnly = true;
            this.txtProdDischagrePressure.Size = new System.Drawing.Size(67, 24);
            this.txtProdDischagrePressure.TabIndex = 24;            
            this.txtProdDischagrePressure.Text = "0.0";
            this.txtProdDischagrePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtProdDischagrePressure.Leave += new EventHandler(this.txtIPressFeed_Leave);
            this.txtProdDischagrePressure.KeyPress += new KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            //
            // nudProdPumpEfficiency
            //
            this.nudProdPumpEfficiency.Increment = 2;
            this.nudProdPumpEfficiency.Location = new System.Drawing.Point(163, 161);
            this.nudProdPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudProdPumpEfficiency.Maximum = 89;
            this.nudProdPumpEfficiency.Minimum = 15;
            this.nudProdPumpEfficiency.Name = "nudProdPumpEfficiency";
            this.nudProdPumpEfficiency.Size = new System.Drawing.Size(68, 24);
            this.nudProdPumpEfficiency.TabIndex = 23;         
            this.nudProdPumpEfficiency.TextAlign = HorizontalAlignment.Right;
            this.nudProdPumpEfficiency.Value = 89;
            this.nudProdPumpEfficiency.ValueChanged += new EventHandler(this.nudPreProdVFDEff_ValueChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 20;
            this.label4.Text = "Pump Efficiency";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(231, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 16);
            this.label5.TabIndex = 19;
            //
            // lblProdHorsePower
            //
            this.lblProdHorsePower.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblProdHorsePower.Location = new System.Drawing.Point(154, 94);
            this.lblProdHorsePower.Name = "lblProdHorsePower";
            this.lblProdHorsePower.Size = new System.Drawing.Size(77, 16);
            this.lblProdHorsePower.TabIndex = 22;
            this.lblProdHorsePower.Text = "0.00";
            this.lblProdHorsePower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 93);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(79, 16);
            this.label13.TabIndex = 21;
            this.label13.Text = "Horse Power";
            //
            // lblPressPre
            //
            this.lblPressPre.AutoSize = true;
            this.lblPressPre.Location = new System.Drawing.Point(231, 40);
            this.lblPressPre.Name = "lblPressPre";
            this.lblPressPre.Size = new System.Drawing.Size(24, 16);
            this.lblPressPre.TabIndex = 18;
            this.lblPressPre.Text = "psi";
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(28, 39);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(116, 16);
            this.label19.TabIndex = 15;
            this.label19.Text = "Discharge Pressure";
            //
            // lblFlowPre
            //
            this.lblFlowPre.AutoSize = true;
            this.lblFlowPre.Location = new System.Drawing.Point(231, 15);
            this.lblFlowPre.Name = "lblFlowPre";
            this.lblFlowPre.Size = new System.Drawing.Size(51, 16);
            this.lblFlowPre.TabIndex = 16;
            this.lblFlowPre.Text = "Gal/min";
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(28, 15);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 16);
            this.label22.TabIndex = 17;
            this.label22.Text = "Flow Rate";

            //
            // btnOK
            //
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(164, 302);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(btnOK_Click);

            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(66, 302);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;

            //
            // PumpSpecification
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(323, 343);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PumpSpecification";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pump Specification";
            this.Load += new System.EventHandler(PumpSpecification_Load);
            this.Paint += new PaintEventHandler(Form_Paint);
            this.tabControl1.ResumeLayout(false);
            this.feedPumpTabPage.ResumeLayout(false);
            this.feedPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPumpEfficiency)).EndInit();
            this.interpassPumpTabPage.ResumeLayout(false);
            this.interpassPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIPPumpEfficiency)).EndInit();
            this.ProductPumpTabPage.ResumeLayout(false);
            this.ProductPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProdPumpEfficiency)).EndInit();
            this.ResumeLayout(false);

        }

        private FlatTabControl.FlatTabControl tabControl1;
        private System.Windows.Forms.TabPage feedPumpTabPage;
        private System.Windows.Forms.TabPage interpassPumpTabPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblPressFeed;
        private System.Windows.Forms.Label lblFlowFeed;
        private System.Windows.Forms.NumericUpDown nudFPumpEfficiency;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.NumericUpDown nudIPPumpEfficiency;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblIPHorsePower;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblPressInter;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblFlowInter;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// CalculateHP reads this box directly for type 1, so feed power depends on its text even
        /// when the call comes from a spinner or the inlet box.
        /// </summary>
        private System.Windows.Forms.TextBox txtFDischargePressure;
        private System.Windows.Forms.TextBox txtIPDischagrePressure;
        private System.Windows.Forms.TextBox txtFlowRate;
        private System.Windows.Forms.Label lblFHP;
        private System.Windows.Forms.TextBox txtIPFlowRate;
        private System.Windows.Forms.TabPage ProductPumpTabPage;
        private System.Windows.Forms.TextBox txtProdFlowRate;
        private System.Windows.Forms.TextBox txtProdDischagrePressure;
        private System.Windows.Forms.NumericUpDown nudProdPumpEfficiency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblProdHorsePower;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblPressPre;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblFlowPre;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown nudVFDEff;
        private System.Windows.Forms.NumericUpDown nudMotorEff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudInterVFDEff;
        private System.Windows.Forms.NumericUpDown nudInterMotorEff;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown nudPreProdVFDEff;
        private System.Windows.Forms.NumericUpDown nudPreProdMotorEff;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// This is a Label despite its prefix; it, txtIPEC and txtPPEC show the energy value that
        /// CalculateHP passes back through its ref argument.
        /// </summary>
        private System.Windows.Forms.Label txtFEC;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtIPEC;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtPPEC;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtIPressFeed;
        private System.Windows.Forms.Label lblIPressFeed;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtIPressInter;
        private System.Windows.Forms.Label lblIPressInter;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtIPressPre;
        private System.Windows.Forms.Label lblIPressPre;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Only this Auto box is visible. When it is checked at load, LoadData replaces the feed
        /// pump efficiency with CalculateEfficiency(1), and its handler disables the three feed
        /// spinners.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.CheckBox chkInterAuto;
        private System.Windows.Forms.CheckBox chkProdAuto;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblPower;
        private System.Windows.Forms.Label lblEnergy;
        private System.Windows.Forms.Label lblIEnergy;
        private System.Windows.Forms.Label lblIPower;
        private System.Windows.Forms.Label lblPEnergy;
        private System.Windows.Forms.Label lblPPower;
        private System.Windows.Forms.Label lblEnergyUnit;

        /// <summary>
        /// Keeps all three tabs and leaves m_pageIndex at 0, so Load selects the feed tab.
        /// </summary>
        public PumpSpecification()
        {            
            InitializeComponent();
        }

        public PumpSpecification(int projNum, string typeOfDg, int pageIndex)
        {
            InitializeComponent();
            m_pageIndex = pageIndex;
            // The tabs are removed and re-added so that the feed tab always shows, while the
            // interpass and pre-product tabs show only when the flowsheet has those pumps. Hidden
            // pages still exist, and LoadData still fills their controls.
            tabControl1.TabPages.Clear();
            tabControl1.TabPages.Add(feedPumpTabPage);

            if (FlowsheetData.isInterPump)
            {
                tabControl1.TabPages.Add(interpassPumpTabPage);
            }

            if (FlowsheetData.isPreProductPump)
            {
                tabControl1.TabPages.Add(ProductPumpTabPage);
            }
        }      
        
        void Form_Paint(object sender, PaintEventArgs e)
        {
            // Paints the whole form with a vertical AliceBlue-to-LightSteelBlue gradient on each
            // repaint, sized from the form's outer Width and Height.
            System.Drawing.Drawing2D.LinearGradientBrush g = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(0, 0, this.Width, this.Height),
                Color.AliceBlue,
                Color.LightSteelBlue,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(g, 0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// Shared ValueChanged handler for the three interpass spinners. It passes the pressure
        /// boost, converted to internal units, as the pressure difference, then shows power to two
        /// decimals and the energy figure from the ref argument.
        /// </summary>
        void nudIPPumpEfficiency_ValueChanged(object sender, EventArgs e)
        {
            float energyConsumed = 0;
            lblIPHorsePower.Text = CalculateHP(2, (float)nudIPPumpEfficiency.Value, (float)nudInterMotorEff.Value,
                (float)nudInterVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text), UnitHelper.PresUnit), ref energyConsumed).ToString("0.00");
            txtIPEC.Text = energyConsumed.ToString("0.00");
        }

        /// <summary>
        /// Shared handler for the three feed spinners. CalculateHP subtracts the inlet pressure
        /// passed here from the discharge pressure box, so both boxes affect the result.
        /// </summary>
        void nudFPumpEfficiency_ValueChanged(object sender, EventArgs e)
        {
            float energyConsumed = 0;
            lblFHP.Text = CalculateHP(1, (float)nudFPumpEfficiency.Value, (float)nudMotorEff.Value,
                (float)nudVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), UnitHelper.PresUnit), ref energyConsumed).ToString("0.00");
            txtFEC.Text = energyConsumed.ToString("0.00");
        }

        void PumpSpecification_Load(object sender, EventArgs e)
        {
            // The keys are the Name values set in InitializeComponent; a page removed by the
            // constructor is not found by its key.
            switch (m_pageIndex)
            {
                case 0:
                    tabControl1.SelectedTab = tabControl1.TabPages["feedPumpTabPage"];
                    break;
                case 1:
                    tabControl1.SelectedTab = tabControl1.TabPages["interpassPumpTabPage"];
                    break;
                case 2:
                    tabControl1.SelectedTab = tabControl1.TabPages["ProductPumpTabPage"];
                    break;
            }
            // LoadData runs after the tab is chosen. Its text and value assignments fire the
            // handlers attached in InitializeComponent, so the power labels are recomputed several
            // times before its final pass.
            LoadData();
        }

        /// <summary>
        /// The order matters: unit labels come first, then flows and discharge pressures, then
        /// inlet pressures are reset and reloaded from the Pump table, then efficiencies
        /// (optionally auto). A final pass recomputes all three pumps so the labels match the
        /// loaded values, whichever handlers fired along the way.
        /// </summary>
        void LoadData()
        {
            #region variableDefination

            // Reused as the ref energy output of each CalculateHP call below.
            float feedRate = 0;
            float percentTDS = 0, density, flow;           

            #endregion

            //unitname
            lblFlowFeed.Text = lblFlowInter.Text = lblFlowPre.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            // Every flow, pressure and power unit label comes from the current unit settings,
            // matching the ToExtFlow and ToExtPres conversions used for the displayed values
            // below.
            lblPressFeed.Text = lblPressInter.Text = lblPressPre.Text = lblIPressFeed.Text = lblIPressInter.Text = lblIPressPre.Text = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            lblPower.Text = lblIPower.Text = lblPPower.Text =
            UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);

            ////Data Population

            ////Feed Stream
            percentTDS = (float)Chemistry.WeightPercentSolute(
                Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
            density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
            // Worked example for the two conversions below: a stage feed flow of 10 with density
            // 1.025 gives 9.756, and a percentTDS of 3.5 then divides it by 0.965, giving about
            // 10.11.
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
            flow /= density;                  // convert to cubic meters per second                   
            flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation
            txtFlowRate.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString("0.0");
            // With an energy recovery device, the displayed feed flow is replaced by WorkExchanger
            // values: row 7 alone, or rows 7 and 15 summed when the locator type is 2. The rows
            // are read by fixed index, so a non-empty table needs at least 8 rows, or 16 for type
            // 2.
            if (FlowsheetData.isERI)
            {
                #region Energy recovery feed rate
                int type = 0;
                double value = 0;

                // With no locator row, the type stays 0 and the single-row branch below is used.
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    //Get the type of Energy Recovery
                    type = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                }

                if (type == 2)
                {
                    //Get the feed rate as sum of Energy recovery Inlet and Energy Recovery Hydraulic
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        // Each value is converted from the fixed unit code 13, and the sum is
                        // converted again to the display flow unit. This branch formats with two
                        // decimals, where the stage-based flow uses one.
                        value = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13) + UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), 13);
                        txtFlowRate.Text = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit).ToString("0.00");
                    }
                }
                else
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        value = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13);
                        txtFlowRate.Text = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit).ToString("0.00");
                    }
                } 
                #endregion

            }            

            //InterPass
            percentTDS = (float)Chemistry.WeightPercentSolute(
                Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0)));
            density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1], 0);
            flow /= density;                  // convert to cubic meters per second                   
            flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation
            txtIPFlowRate.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString("0.0");
            
            //PreProduct
            percentTDS = (float)Chemistry.WeightPercentSolute(
                Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0)));
            density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);
            flow /= density;                  // convert to cubic meters per second                   
            flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation
            txtProdFlowRate.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString("0.0");

            // The feed discharge pressure has three cases. With the flag off, it is the stage-0
            // feed pressure and the box stays disabled. With the flag on in a single-stage
            // flowsheet, it comes from the first Pump row (or 0 when the table is empty) and the
            // box becomes editable. Otherwise it keeps its earlier text and stays disabled. Each
            // assignment fires txtFDischargePressure_TextChanged.
            if (!Globals.isPumpDischargePressure)
            {
                txtFDischargePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0),
                                            UnitHelper.PresUnit).ToString("0.000");
                txtFDischargePressure.Enabled = false;
            }
            else if (FlowsheetData.isSingleStage && Globals.isPumpDischargePressure)
            {
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    txtFDischargePressure.Text = UnitHelper.ToExtPres(Utilities.GetValue(WinflowsData.Pump.Rows[0]["DischargePress"]), UnitHelper.PresUnit).ToString("0.000");
                }
                else
                {
                    txtFDischargePressure.Text = "0";
                }

                txtFDischargePressure.ReadOnly = false;
                txtFDischargePressure.Enabled = true;
            }
            // Applied after the cases above, so a turbo on stage 1 overrides any discharge
            // pressure set there.
            if (FlowsheetData.isTurbo)
            {
                if (Globals.TurboOnStage == 1)
                {
                    txtFDischargePressure.Text = UnitHelper.ToExtPres(Globals.TurboInletPressure, UnitHelper.PresUnit).ToString("0.000");
                }
            }
            txtIPDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0),
                                            UnitHelper.PresUnit).ToString("0.000");
            txtProdDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0),
                                            UnitHelper.PresUnit).ToString("0.000");

            // Resets all three inlet boxes before the Pump table rows are read, so a missing row
            // leaves Globals.ZeroValue shown. These assignments also fire the TextChanged
            // handlers.
            txtIPressFeed.Text = txtIPressPre.Text = txtIPressInter.Text = Globals.ZeroValue.ToString("0.00");

            // The interpass and pre-product boosts are computed below rather than typed, so their
            // boxes are disabled; TextChanged still fires when code assigns them.
            txtIPressInter.Enabled = false;
            txtIPressPre.Enabled = false;

            #region Population from DataBase

            DataRow dr = null;
            // Find looks up the row by the Pump table's primary key, the TypeOfFeed value; null
            // means no saved feed pump.
            dr = WinflowsData.Pump.Rows.Find((int)TypeOfFeed.Feed);
            if (dr != null)
            {
                txtIPressFeed.Text = UnitHelper.ToExtPres(Utilities.GetValue(dr["InletPress"]), UnitHelper.PresUnit).ToString("0.00");
                // Each spinner assignment fires the feed ValueChanged handler. NumericUpDown
                // throws if a stored value lies outside the spinner's Minimum and Maximum.
                nudFPumpEfficiency.Value = (decimal)Utilities.GetValue(dr["Efficiency"]);
                // Setting Checked fires chkAuto_CheckedChanged, which disables the feed spinners
                // when true.
                chkAuto.Checked = Convert.ToBoolean(dr["isAuto"]);
                nudMotorEff.Value = (decimal)Utilities.GetValue(dr["MotorEff"]);
                nudVFDEff.Value = (decimal)Utilities.GetValue(dr["VFDEff"]);
            }

            DataRow dr1 = null;
            dr1 = WinflowsData.Pump.Rows.Find((int)TypeOfFeed.InterPass);
            if (dr1 != null)
            {
                #region Inter Pump Inlet Pressure
                //Automatically assign pressure values to inter-pass pump specification
                double pre = 0.0;
                double minPre = 0.0;
                // Finds the lowest back pressure across the stage-0 banks, seeded with bank 0. For
                // banks at 30, 25 and 28 it ends at 25, and a stage-1 feed pressure of 200 then
                // gives a boost of 175, both in display units.
                int stage = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                minPre = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
                for (int j = 0; j < stage; j++)
                {
                    pre = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], j), UnitHelper.PresUnit);
                    if (pre < minPre) minPre = pre;
                } 
                #endregion

                // The boost shown is the stage-1 feed pressure minus that minimum; the InletPress
                // stored in the row is not used for it.
                txtIPressInter.Text = (UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit) - minPre).ToString("0.000");

                nudIPPumpEfficiency.Value = (decimal)Utilities.GetValue(dr1["Efficiency"]);                
                nudInterMotorEff.Value = (decimal)Utilities.GetValue(dr1["MotorEff"]);
                nudInterVFDEff.Value = (decimal)Utilities.GetValue(dr1["VFDEff"]);
            }


            DataRow dr2 = null;
            dr2 = WinflowsData.Pump.Rows.Find((int)TypeOfFeed.PreProduct);
            if (dr2 != null)
            {
                #region PreProduct Inlet Pressure
                //Automatically assign pressure values to Pre-Product pump specification
                double pre = 0.0;
                double minPre = 0.0;
                // Same minimum search as for the interpass pump, one stage later: the stage-1
                // banks set the minimum, and the stage-2 feed pressure sets the boost.
                int stage = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                minPre = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
                for (int j = 0; j < stage; j++)
                {
                    pre = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], j), UnitHelper.PresUnit);
                    if (pre < minPre) minPre = pre;
                } 
                #endregion

                txtIPressPre.Text = (UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit) - minPre).ToString("0.000");

                // Unlike the other efficiency reads, this one parses the stored value's string
                // form with decimal.Parse.
                nudProdPumpEfficiency.Value = decimal.Parse(dr2["Efficiency"].ToString());
                nudPreProdMotorEff.Value = (decimal)Utilities.GetValue(dr2["MotorEff"]);
                nudPreProdVFDEff.Value = (decimal)Utilities.GetValue(dr2["VFDEff"]);
            } 
            #endregion

            feedRate = 0;
            // With Auto on, the feed efficiency becomes CalculateEfficiency(1) as a percentage
            // rounded to two decimals. The new value is also written into the feed row of the Pump
            // table when the table has rows. This pass updates only the energy label; the power
            // label is set to 0.00 here and filled by the final pass.
            if (chkAuto.Checked)
            {
                nudFPumpEfficiency.Value = Convert.ToDecimal(string.Format("{0:0.00}", CalculateEfficiency(1) * 100));

                //If Population from DB is not done
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    WinflowsData.Pump.Rows.Find((int)TypeOfFeed.Feed)["Efficiency"] = nudFPumpEfficiency.Value;
                }
                
                lblFHP.Text = feedRate.ToString("0.00");
                CalculateHP(1, (float)nudFPumpEfficiency.Value, (float)nudMotorEff.Value, (float)nudVFDEff.Value,
                    (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), UnitHelper.PresUnit), ref feedRate);
                txtFEC.Text = feedRate.ToString("0.00");                
            }
            feedRate = 0;
            // This pass uses the interpass row's stored InletPress as the pressure difference,
            // with no unit conversion. The final pass below overwrites its energy label.
            if (FlowsheetData.isInterPump && dr1 != null)
            {
                CalculateHP(2, (float)nudIPPumpEfficiency.Value, (float)nudInterMotorEff.Value, (float)nudInterVFDEff.Value,
                    (float)Utilities.GetValue(WinflowsData.Pump.Rows.Find((int)TypeOfFeed.InterPass)["InletPress"]), ref feedRate);
                txtIPEC.Text = feedRate.ToString("0.00");
            }
            feedRate = 0;
            if (FlowsheetData.isPreProductPump)
            {
                CalculateHP(3, (float)nudProdPumpEfficiency.Value, (float)nudPreProdMotorEff.Value, (float)nudPreProdVFDEff.Value,
                    (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), ref feedRate);
                txtPPEC.Text = feedRate.ToString("0.00");
            }

            #region

            //Fresh Calculation
            feedRate = 0;

            // Final pass: recomputes all three pumps from the current control values, whether or
            // not their tabs are shown, with power formatted to one decimal. feedRate needs no
            // reset before the pre-product call, because CalculateHP always assigns its ref
            // argument.
            lblFHP.Text = CalculateHP(1, (float)nudFPumpEfficiency.Value,
                (float)nudMotorEff.Value, (float)nudVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text),
                UnitHelper.PresUnit), ref feedRate).ToString("0.0");
            txtFEC.Text = feedRate.ToString("0.00");

            feedRate = 0;
            lblIPHorsePower.Text = CalculateHP(2, (float)nudIPPumpEfficiency.Value, (float)nudInterMotorEff.Value,
                (float)nudInterVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text),
                UnitHelper.PresUnit), ref feedRate).ToString("0.0");
            txtIPEC.Text = feedRate.ToString("0.00");

            lblProdHorsePower.Text = CalculateHP(3, (float)nudProdPumpEfficiency.Value,
                (float)nudPreProdMotorEff.Value, (float)nudPreProdVFDEff.Value, (float)UnitHelper.ToIntPres(
                Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), ref feedRate).ToString("0.0");
            txtPPEC.Text = feedRate.ToString("0.00"); 
            #endregion

            // Pushes the feed inlet pressure, in internal units, to stream 0 each time the form
            // loads, before the user chooses OK or Cancel.
            StreamsHelper.SetStreamPressure(0, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), UnitHelper.PresUnit));
        }

        //Calculation of Pump Efficiency
        float CalculateEfficiency(int type)
        {
            // Estimates pump efficiency as a fraction from the stage feed flow of roData[type -
            // 1], converted to unit code 5. Flows at or below 26 (converted from unit code 14) get
            // 90; larger ones get (5.5518 ln(flow) + 39.437) / 100, and the result is capped at
            // 0.89. The cap turns 90 into 0.89, and a NaN or infinite flow counts as 0, which
            // lands in the low-flow branch. Example: a flow of 1000 gives 5.5518 × 6.908 + 39.437
            // ≈ 77.8, so 0.778; a flow of 10000 gives about 0.906, capped to 0.89.
            float percentTDS = 0;
            float flow = 0;
            float density;
            float ecps = 0;

            percentTDS = (float)Chemistry.WeightPercentSolute(Chemistry.
                        CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);
            flow /= density;        //  convert to cubic meters per second                   
            flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation

            float flow1 = flow;
            if (float.IsNaN(flow1) || float.IsInfinity(flow1))
                flow1 = 0f;
            
            flow1 = Convert.ToSingle(UnitHelper.ToExtFlow(flow1, 5));

            if (flow1 <= UnitHelper.ConvertFlow((double)26.0f, 14, 5))
            {
                ecps = 90f;
            }
            else
            {
                ecps = Convert.ToSingle((5.5518 * Math.Log(flow1) + 39.437) / 100.0);
            }
            if (ecps > 0.89f)
            {
                ecps = 0.89f;
            }

            return ecps;
        }

        //Calculation of HP
        float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed)
        {
            // Returns pump power in the display power unit and passes energy per unit permeate
            // flow back through energyConsumed. The pumped flow is the stage feed flow of
            // roData[type - 1]; for any type, a nonzero WorkExchanger value replaces it when an
            // energy recovery device is present. The pressure difference is converted to unit code
            // 9, and power is 100 × Δp × flow / (pump × motor × VFD efficiency), with efficiencies
            // passed in as percentages. Example: Δp 100, flow 0.05 and efficiencies of 89, 96 and
            // 97 give 500 / 0.8288 ≈ 603.3.
            float hp = 0;
            float feedRate = 0f;
            float prevFeedRate = 0f;

            float percentTDS = 0;
            float density;
            float flow = 0;
                        
            percentTDS = (float)Chemistry.WeightPercentSolute(Chemistry.
                        CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);
            flow /= density;        //  convert to cubic meters per second                   
            flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation
            
            // prevFeedRate holds the flow actually used in the power formula; the flow variable is
            // reused below for the override and the permeate sum.
            prevFeedRate = flow;

            #region ERI Case
            if (FlowsheetData.isERI)
            {
                int eriType = 0;

                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    eriType = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                }

                if (eriType == 2)
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        flow = Convert.ToSingle(UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13)
                                                + UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), 13));
                        if (flow != 0)
                        {
                            prevFeedRate = flow;
                        }
                    }
                }
                else
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        flow = Convert.ToSingle(UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13));
                        
                        if (flow != 0)
                            prevFeedRate = flow;
                    }
                }
            } 
            #endregion
            
            // For the feed pump, the argument is the inlet pressure, and the difference becomes
            // the discharge box minus the inlet, both in internal units. Other types pass the
            // boost directly.
            if (type == 1)
            {
                deltaPressure = (float)UnitHelper.ToIntPres(Utilities.GetValue(txtFDischargePressure.Text), UnitHelper.PresUnit) - deltaPressure;
            }
                        
            deltaPressure = (float)UnitHelper.ToExtPres(deltaPressure, 9);
            // A zero boost on the interpass or pre-product pump falls back to that stage's feed
            // pressure as read from roData, with no unit conversion.
            if (deltaPressure == 0 && type != 1)
            {
                deltaPressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);
            }

            // The spinners hold percentages; dividing by 100 turns 89 into 0.89 before the value
            // enters the denominator.
            pumpEfficiency /= 100;
            motorEff /= 100;
            vfdEff /= 100;
            hp = ((100f * deltaPressure * prevFeedRate) / (pumpEfficiency * motorEff * vfdEff));
            // Any result whose string form contains a minus sign is set to zero, so a negative
            // difference, such as an inlet above the discharge, gives zero power.
            if (Convert.ToString(hp).Contains("-"))
            {
                hp = 0;
            }

            //Energy per unit permeate flow
            for (int index = 0; index < RODataHelper.GetRONumBanks(RODataHelper.roData[type - 1]); index++)
            {
                // Sums the permeate flow over every bank of the same stage, using the same density
                // and saturation conversions as the feed flow.
                percentTDS = (float)Chemistry.WeightPercentSolute(Chemistry.
                        CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[type - 1], index)));
                density = (float)Chemistry.DensityFromMolal(percentTDS, Globals.Temperature);
                flow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[type - 1], index);
                flow /= density;        //  convert to cubic meters per second                   
                flow /= (1.0f - (0.01f * percentTDS));   // convert to total slurry flow at saturation

                feedRate += flow;
            }

            // Energy uses hp before its conversion to the display power unit. With hp of 603.3 and
            // a permeate sum of 0.02, it gives 603.3 / 72 ≈ 8.38. A zero sum with zero hp gives
            // NaN, which is reset below; a zero sum with nonzero hp leaves infinity.
            energyConsumed = hp / (feedRate * 3600f);

            if (float.IsNaN(energyConsumed))
            {
                energyConsumed = 0;
            }

            // Only the returned power is converted; energyConsumed stays in the units of the
            // formula above.
            return (float)UnitHelper.ToExtPower(hp, UnitHelper.PowerUnit);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Set first, so the dialog closes with OK unless a check below resets it to None and
            // returns before saving.
            this.DialogResult = DialogResult.OK;

            #region CheckCondition
            // The osmotic check runs only when the discharge pressure is user-set and the element
            // type does not contain "NF". It compares the box's pressure, in internal units, with
            // the osmotic pressure of stream 0, computed from that stream's ions, temperature and
            // pH.
            if (Globals.isPumpDischargePressure)
            {
                //Validation if the discharge pressure is greater than the feed osmotic pressure
                double materials = 0.0;
                // Scratch array sized to the maximum number of pairs, handed to the osmotic
                // calculation.
                double[] n = new double[(int)ArrayCalculation.MAX_PAIRS];
                materials = Chemistry.OsmoticPressureFromPairs(WinflowsData.streams[0].Ions, n, WinflowsData.streams[0].Temperature,
                    WinflowsData.streams[0].PH, false);

                if (UnitHelper.ToIntPres(Utilities.GetValue(txtFDischargePressure.Text), UnitHelper.PresUnit) < materials && !Globals.strElementType.Contains("NF"))
                {                    
                    // Yes keeps OK and moves on to the next check; No keeps the dialog open with
                    // the discharge box focused and saves nothing.
                    if(MessageBox.Show("The chosen discharge pressure is less than the feed osmotic pressure (" +
                        UnitHelper.ToExtPres(materials, UnitHelper.PresUnit).ToString("0.00") + " " +
                        UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + "). \nDo you want to input this discharge pressure anyway?", Application.ProductName,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.None;
                        txtFDischargePressure.Focus();
                        return;
                    }
                }
            }

            if (Convert.ToDouble(txtFDischargePressure.Text) > 0 && (Convert.ToDouble(txtIPressFeed.Text) > Convert.ToDouble(txtFDischargePressure.Text)))
            {
                MessageBox.Show("Feed inlet pressure should not be greater than pump discharge pressure", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtIPressFeed.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
	        #endregion

            #region Assign to DB
            // The table is cleared and refilled in TypeOfFeed order, so all three rows are saved,
            // even for pumps whose tabs are hidden. Only the feed row gets a seventh value, the
            // discharge pressure; all pressures are stored in internal units.
            WinflowsData.Pump.Rows.Clear();
            WinflowsData.Pump.Rows.Add((int)TypeOfFeed.Feed, chkAuto.Checked, UnitHelper.ToIntPres(
                Utilities.GetValue(txtIPressFeed.Text), UnitHelper.PresUnit), Utilities.GetValue(nudFPumpEfficiency.Value)
                , Utilities.GetValue(nudMotorEff.Value), Utilities.GetValue(nudVFDEff.Value),
                UnitHelper.ToIntPres(Utilities.GetValue(txtFDischargePressure.Text),UnitHelper.PresUnit));

            WinflowsData.Pump.Rows.Add((int)TypeOfFeed.InterPass, chkInterAuto.Checked, UnitHelper.ToIntPres(
                Utilities.GetValue(txtIPressInter.Text), UnitHelper.PresUnit), Utilities.GetValue(nudIPPumpEfficiency.Value)
                , Utilities.GetValue(nudInterMotorEff.Value), Utilities.GetValue(nudInterVFDEff.Value));

            WinflowsData.Pump.Rows.Add((int)TypeOfFeed.PreProduct, chkProdAuto.Checked, UnitHelper.ToIntPres(
                Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), Utilities.GetValue(nudProdPumpEfficiency.Value)
                , Utilities.GetValue(nudPreProdMotorEff.Value), Utilities.GetValue(nudPreProdVFDEff.Value));
            #endregion
        }

        /// <summary>
        /// Shared ValueChanged handler for the three pre-product spinners; it works like the
        /// interpass handler but uses type 3 and the pre-product boost.
        /// </summary>
        void nudPreProdVFDEff_ValueChanged(object sender, EventArgs e)
        {
            float energyConsumed = 0;
            lblProdHorsePower.Text = CalculateHP(3, (float)nudProdPumpEfficiency.Value, (float)nudPreProdMotorEff.Value,
                (float)nudPreProdVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text),
                UnitHelper.PresUnit), ref energyConsumed).ToString("0.00");
            txtPPEC.Text = energyConsumed.ToString("0.00");
        }

        int GetInletStream(int type)
        {
            // Maps a pump type to a fixed stream number. The feed gets 6. Interpass gets 14 in a
            // two-pass flowsheet, 15 in a two-stage one and 0 otherwise. Any other type gets 24 in
            // three-pass flowsheets and 0 otherwise. The flags are checked in that order, so
            // two-pass wins over two-stage.
            int stream = 0;

            if (type == 1)          //Feed
            {
                stream = 6;
            }
            else if (type == 2)    //InterPass
            {
                if (FlowsheetData.isTwoPass)
                {
                    stream = 14;
                }
                else if (FlowsheetData.isTwoStage)
                {
                    stream = 15;
                }
                else
                {
                    stream = 0;
                }
            }
            else
            {
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    stream = 24;
                }
                else
                {
                    stream = 0;
                }                
            }
            return stream;
        }

        //Pressure Validation.
        void txtFDischargePressure_TextChanged(object sender, EventArgs e)
        {
            // Runs for both the feed inlet and discharge boxes. NaN or negative power is shown as
            // 0.00, and so is infinite or negative energy.
            float energyRate = 0f;

            float value = CalculateHP(1, (float)nudFPumpEfficiency.Value, (float)nudMotorEff.Value,
                (float)nudVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text),
                UnitHelper.PresUnit), ref energyRate);

            if (float.IsNaN(value) || (value < 0))
            {
                value = 0;
            }
            lblFHP.Text = value.ToString("0.00");

            if (float.IsInfinity(energyRate) || (energyRate < 0))
            {
                energyRate = 0;
            }
            txtFEC.Text = energyRate.ToString("0.00");
        }               

        void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Only toggles the feed spinners; checking Auto here does not recompute the
            // efficiency, which happens only in LoadData.
            nudFPumpEfficiency.Enabled = !((CheckBox)sender).Checked;
            nudVFDEff.Enabled = !((CheckBox)sender).Checked;
            nudMotorEff.Enabled = !((CheckBox)sender).Checked;
        }

        void chkInterAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the feed handler, for the hidden interpass box; btnOK_Click still saves its
            // Checked state.
            nudIPPumpEfficiency.Enabled = !((CheckBox)sender).Checked;
            nudInterVFDEff.Enabled = !((CheckBox)sender).Checked;
            nudInterMotorEff.Enabled = !((CheckBox)sender).Checked;
        }

        void chkProdAuto_CheckedChanged(object sender, EventArgs e)
        {
            nudProdPumpEfficiency.Enabled = !((CheckBox)sender).Checked;
            nudPreProdVFDEff.Enabled = !((CheckBox)sender).Checked;
            nudPreProdMotorEff.Enabled = !((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Shared by all six pressure boxes. The text is converted to internal units and checked
        /// against 0 and maxPres. Out-of-range input shows the limits in display units, clears the
        /// box and returns focus. Either way, the text is then reformatted (three decimals for the
        /// feed discharge box, two for the others), which fires the box's TextChanged handler where
        /// one is attached.
        /// </summary>
        void txtIPressFeed_Leave(object sender, EventArgs e)    //Validation
        {
            double minPres = 0d;
            // Upper limit in internal pressure units; it is converted to the display unit and
            // rounded to two decimals only for the message.
            double maxPres = 680.4572672836146;
            string psiUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);

            double pressureKiloPascal = UnitHelper.ToIntPres(Utilities.GetValue(((TextBox)sender).Text), UnitHelper.PresUnit);

            if (pressureKiloPascal < minPres || pressureKiloPascal > maxPres)
            {
                MessageBox.Show("Pressure must be in the range " + UnitHelper.ToExtPres(minPres, 
                    UnitHelper.PresUnit) + " " + psiUnit + " - " + Math.Round(UnitHelper.ToExtPres(maxPres, UnitHelper.PresUnit), 2) + " " + psiUnit + ".", "Range Validation");
                ((TextBox)sender).Clear();
                ((TextBox)sender).Focus();
            }
            // Matched by the Name set in InitializeComponent, so renaming that control changes
            // which format it gets.
            if (((TextBox)sender).Name == "txtFDischargePressure")
            {
                ((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.000");
            }
            else
            {
                ((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");
            }
        }

        void txtIPressFeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace (code 8) and the culture's decimal character; anything
            // else, including a minus sign, is blocked. Char.IsNumber also accepts other Unicode
            // numeric characters.
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
            // Blocks a second decimal character when the text already has one.
            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The boost box is disabled, so this runs only when LoadData assigns its text; it
        /// recalculates interpass power from the new boost.
        /// </summary>
        void txtIPressInter_TextChanged(object sender, EventArgs e)
        {
            float energyRate = 0f;
            lblIPHorsePower.Text = CalculateHP(2, (float)nudIPPumpEfficiency.Value, (float)nudInterMotorEff.Value,
                (float)nudInterVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text),
                UnitHelper.PresUnit), ref energyRate).ToString("0.00");
            txtIPEC.Text = energyRate.ToString("0.00");
        }

        /// <summary>
        /// Same as the interpass boost handler, for the pre-product boost; it also runs only on
        /// LoadData's assignments.
        /// </summary>
        void txtIPressPre_TextChanged(object sender, EventArgs e)
        {
            float energyRate = 0f;
            lblProdHorsePower.Text = CalculateHP(3, (float)nudProdPumpEfficiency.Value, (float)nudPreProdMotorEff.Value,
                (float)nudPreProdVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text),
                UnitHelper.PresUnit), ref energyRate).ToString("0.00");
            txtPPEC.Text = energyRate.ToString("0.00");
        }

    }
}
