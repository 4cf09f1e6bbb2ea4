/*
 * Shows a modal dialog that collects the RO recovery, one flow value and a feed pH choice, then
 * runs the design routine in ExpertHelper.ExpertAsst. On load it fills the controls from row 0 of
 * WinflowsData.FlowSpecification and from the Dosing row keyed 1, creating a default flow row if
 * none exists. When Next is pressed, SaveData validates the inputs, writes them back to those
 * tables and sets the m_ fields. btnNext_Click then passes those fields to ExpertAsst and records
 * in FlowsheetData.isArrayOK whether a layout was found.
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
	/// <summary>
	/// The dialog closes with OK only when the design routine succeeds. Back closes it with Cancel
	/// and Exit with Abort.
	/// </summary>
	public class ExpertDesign : System.Windows.Forms.Form
	{
		public ExpertDesign()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Load Function

		private void ExpertDesign_Load(object sender, System.EventArgs e)
		{
			float flowrate = 0;
			float product = 0;
			int flowspec = 0;
			int chemid = 0;

			// The unit label is appended to the existing caption, so it reflects the flow unit
			// current when the form loads.
			optFeedFlow.Text += " (" + UnitHelper.GetUnitName(AppUnitType.Flow, UnitHelper.FlowUnit) + ")";
			optPermFlow.Text += " (" + UnitHelper.GetUnitName(AppUnitType.Flow, UnitHelper.FlowUnit) + ")";

			// Makes sure row 0 exists, because every read and write below indexes Rows[0]
			// directly.
			if(WinflowsData.FlowSpecification.Rows.Count == 0)
				WinflowsData.FlowSpecification.Rows.Add(new object[] {0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100});


			// RO Recovery.
			flowrate = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
			// A stored recovery outside 5-80 falls back to 50, so the flow formulas below never
			// divide by zero or a negative fraction.
			if(flowrate < 5 || flowrate > 80)
				flowrate = 50;
			this.nudRecovery.Value = Convert.ToDecimal(flowrate);

			// Flow Rate.
			flowspec = Convert.ToInt32(WinflowsData.FlowSpecification.Rows[0]["Flow Spec"]);

			// The Flow Spec codes match what SaveData writes: 0 means the product flow was stored,
			// 1 means the feed flow was stored.
			switch(flowspec)
			{
				case 0:	// Total Permeate Flow
					product = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]);
					break;
				case 1:	// Feed Flow
					// Converts the stored feed flow to permeate by the recovery fraction, e.g. a
					// feed of 20 at 50% recovery gives 10.
					product = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Feed"]) * flowrate / 100;
					break;
				case 2:	// Average Flux
				default:
					// Divides the stored product by one minus the recovery fraction, e.g. 10 at
					// 50% gives 20.
					product = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]) / (1 - flowrate/100);
					break;
			}
			// A zero or negative result falls back to a fixed positive default, so the text boxes
			// never start at zero.
			if(product <= 0)
				product = 0.006308352f;

			product = Utilities.GetValue(UnitHelper.ToExtFlow(product, UnitHelper.FlowUnit));
			txtPermFlow.Text = product.ToString("0.00");
			// The feed shown is the permeate divided by the recovery fraction, e.g. 10 at 50%
			// gives 20.
			txtFeedFlow.Text = (product/(flowrate/100)).ToString();

			// pH Management.
			// Check if pH needs to be managed and which chemical is used.
			if(this.optPHAuto.Checked == true)
			{
				chemid = Convert.ToInt32(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]);
				// A chemical id of 0 means no dosing, so the No pH option is selected and the
				// stored target pH is not loaded.
				if(chemid == 0)
				{
					this.optNoPH.Checked = true;
					return;
				}
				
				this.optPHInput.Checked = true;
				this.nudPH.Value = Convert.ToDecimal(Utilities.GetValue(WinflowsData.Dosing.Rows[0]["TargetPH"]));
			}
		}

		#endregion

		#region Controls Event Handlers

		private void optPHInput_CheckedChanged(object sender, System.EventArgs e)
		{
			nudPH.Enabled = optPHInput.Checked;
		}

		private void optPermFlow_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler is shared by both flow radio buttons. A switch raises it for each of
			// them, so each text box ends up enabled exactly when its own option is checked.
			if((sender as RadioButton).Name == optPermFlow.Name)
				txtPermFlow.Enabled = optPermFlow.Checked;
			else
				txtFeedFlow.Enabled = optFeedFlow.Checked;
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			short AutoDesign = 1;
            short ROCIP_Tank_Str_Threshold = 1;	// Use Hi-med-lo threshold for CIP tank strength.
			double totRecovery;
			int flag;

			// SaveData must run first, because it sets the m_ fields passed to ExpertAsst below.
			if(SaveData() == true)
			{
				// User has pressed next. Run the Design Expert and close.
				totRecovery = System.Convert.ToSingle(nudRecovery.Value);
				flag = ExpertHelper.ExpertAsst(AutoDesign, 
                    totRecovery, this.m_FlowSpec, this.m_Flow, this.m_SetPH, this.m_PH, 0, ROCIP_Tank_Str_Threshold);

				// A flag of 0 means no usable layout was found. The button's DialogResult is None,
				// so the dialog stays open here.
				if(flag == 0)
				{
					FlowsheetData.isArrayOK = false;
					MessageBox.Show("Sorry! The Design Expert did not find a usable Array layout, you will have to do it yourself.",
						"Winflows Auto Design");
					return;
				}
				else
				{
					FlowsheetData.isArrayOK = true;
					// Setting DialogResult on a modal form closes it and returns OK to the caller.
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
		}

		private bool SaveData()
		{
			bool isTotalPerm = true;
			float flowrate = 0;
			DataRow dRow;

			if(nudRecovery.Value < 5 || nudRecovery.Value > 80)
			{
				MessageBox.Show("Recovery must be in the range 5-80%.", "Winflows Auto Design");
				return false;
			}
			
			// Recovery is written before the flow and pH checks, so it stays saved even if a later
			// check returns false.
			WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = nudRecovery.Value;
			
			// Flow Specification.
			if(optPermFlow.Checked == true)	// Total Permeate Flow.
			{
				flowrate = Utilities.GetValue(txtPermFlow.Text);
				isTotalPerm = true;
				m_FlowSpec=(short)0;
			}
			else	// Feed Flow.
			{
				flowrate = Utilities.GetValue(txtFeedFlow.Text);
				isTotalPerm = false;
				m_FlowSpec=(short)1;
			}

			if(flowrate <= 0)
			{
				MessageBox.Show("Flow must be more than 0.", "Winflows Auto Design");
				FlowsheetData.isFlowRatesOK = false;
				return false;
			}

			// The text is in display units. It is converted to internal units before it is stored
			// and before it is handed to the design routine as m_Flow.
			flowrate = Convert.ToSingle(UnitHelper.ToIntFlow(flowrate, UnitHelper.FlowUnit));
			// Only the chosen flow is kept, and the other is zeroed. Flow Spec records which one
			// was kept, for the next load.
			WinflowsData.FlowSpecification.Rows[0]["Product"] = isTotalPerm==true ? flowrate : 0.000f;
			WinflowsData.FlowSpecification.Rows[0]["Feed"] = isTotalPerm==true ? 0.000f : flowrate;
			WinflowsData.FlowSpecification.Rows[0]["Flow Spec"] = isTotalPerm==true ? 0 : 1;
			FlowsheetData.isFlowRatesOK = true;
			m_Flow = flowrate;


			// pH Management.
			dRow = WinflowsData.Dosing.Rows.Find(1);
			// Ensures the Dosing row keyed 1 exists, because the branches below write to it
			// through Find(1).
			if(dRow == null)
				WinflowsData.Dosing.Rows.Add(new object[] {1,0,0,0});

			if(this.optPHInput.Checked == true)
			{
				m_SetPH = false;
				// m_PH is assigned before the range check, so a rejected value is left in the
				// field until the next save.
				this.m_PH = Convert.ToSingle(this.nudPH.Value);
				if(this.nudPH.Value < 3 || this.nudPH.Value > 8)
				{
					MessageBox.Show("pH must be specified in the range 3-8.", "Winflows Auto Design");
					return false;
				}
				WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 1;	// H2SO4.
				WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = this.nudPH.Value;
			}
			else if(this.optNoPH.Checked == true)
			{
				m_SetPH = false;
				this.m_PH = -1;
				WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 0;	// None.
				WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = 0;
			}
			else
			{
				// In this case the Dosing row is left unchanged, and a pH of -1 tells the design
				// routine to choose the pH itself.
				m_SetPH = true;
				this.m_PH = -1;	// Indicates that pH has to be set by the Design Expert.
			}
			return true;
		}

		#endregion

		/// <summary>
		/// Fills the whole form with a vertical gradient each time it is painted. The group boxes
		/// and label have transparent backgrounds, so the gradient shows through them.
		/// </summary>
		private void ExpertDesign_Paint(object sender, PaintEventArgs e)
		{
			LinearGradientBrush br = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), 
				Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);

			e.Graphics.FillRectangle(br, 0, 0, this.Width, this.Height);
		}

		private void txtFeedFlow_Leave(object sender, System.EventArgs e)
		{
			double min = 0;
			double max = 12.61787;	// as given by extreme ranges - Originally this was 18.9508 m3/h.
			string flowunit = UnitHelper.GetUnitName(AppUnitType.Flow, UnitHelper.FlowUnit);
			// The bounds are in internal units, so the entry is converted and rounded to 5 places
			// before comparing. The message converts the bounds back into display units.
			double flow = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit), 5);

			if(flow < min || flow > max)
			{
				MessageBox.Show("Feed Flow must be in the range "
					+ UnitHelper.ToExtFlow(min, UnitHelper.FlowUnit) + flowunit
					+ " - " + Math.Round(UnitHelper.ToExtFlow(max, UnitHelper.FlowUnit), 2) + flowunit + ".",
					"Range Validation");

				// An out-of-range entry is cleared and focus returns to the box, so the user must
				// re-enter it.
				txtFeedFlow.Text = "";
				txtFeedFlow.Focus();
			}
		}

		private void txtPermFlow_Leave(object sender, System.EventArgs e)
		{
			double min = 0;
			double max = 6.3089;	// as given by extreme ranges - Originally this was 9.2934 m3/h.
			string flowunit = UnitHelper.GetUnitName(AppUnitType.Flow, UnitHelper.FlowUnit);
			// Works the same way as the feed check, with a smaller bound and rounding to 4 places.
			double flow = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtPermFlow.Text), UnitHelper.FlowUnit), 4);

			if(flow < min || flow > max)
			{
				MessageBox.Show("Permeate Flow must be in the range "
					+ UnitHelper.ToExtFlow(min, UnitHelper.FlowUnit) + flowunit
					+ " - " + Math.Round(UnitHelper.ToExtFlow(max, UnitHelper.FlowUnit), 2) + flowunit + ".",
					"Range Validation");

				txtPermFlow.Text = "";
				txtPermFlow.Focus();
			}
		}

		#region Windows Forms Designer Generated Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The spinner ranges match SaveData's checks: recovery 5–80 and pH 3–8. The pH spinner
		/// shows one decimal place and its initial value is 6.8, encoded as 68 with scale 1.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpRecovery = new System.Windows.Forms.GroupBox();
			this.nudRecovery = new System.Windows.Forms.NumericUpDown();
			this.optRORecovery = new System.Windows.Forms.RadioButton();
			this.grpFlow = new System.Windows.Forms.GroupBox();
			this.txtFeedFlow = new System.Windows.Forms.TextBox();
			this.txtPermFlow = new System.Windows.Forms.TextBox();
			this.optFeedFlow = new System.Windows.Forms.RadioButton();
			this.optPermFlow = new System.Windows.Forms.RadioButton();
			this.grpDosing = new System.Windows.Forms.GroupBox();
			this.nudPH = new System.Windows.Forms.NumericUpDown();
			this.optNoPH = new System.Windows.Forms.RadioButton();
			this.optPHAuto = new System.Windows.Forms.RadioButton();
			this.optPHInput = new System.Windows.Forms.RadioButton();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.grpRecovery.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).BeginInit();
			this.grpFlow.SuspendLayout();
			this.grpDosing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPH)).BeginInit();
			this.SuspendLayout();
			// 
			// grpRecovery
			// 
			this.grpRecovery.BackColor = System.Drawing.Color.Transparent;
			this.grpRecovery.Controls.Add(this.nudRecovery);
			this.grpRecovery.Controls.Add(this.optRORecovery);
			this.grpRecovery.Location = new System.Drawing.Point(7, 5);
			this.grpRecovery.Name = "grpRecovery";
			this.grpRecovery.Size = new System.Drawing.Size(322, 61);
			this.grpRecovery.TabIndex = 0;
			this.grpRecovery.TabStop = false;
			this.grpRecovery.Text = "RO Recovery";
			// 
			// nudRecovery
			// 
			this.nudRecovery.Location = new System.Drawing.Point(229, 25);
			this.nudRecovery.Maximum = new System.Decimal(new int[] {
            80,
            0,
            0,
            0});
			this.nudRecovery.Minimum = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nudRecovery.Name = "nudRecovery";
			this.nudRecovery.Size = new System.Drawing.Size(86, 24);
			this.nudRecovery.TabIndex = 1;
			this.nudRecovery.Value = new System.Decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// optRORecovery
			// 
			this.optRORecovery.AutoSize = true;
			this.optRORecovery.Checked = true;
			this.optRORecovery.Location = new System.Drawing.Point(22, 25);
			this.optRORecovery.Name = "optRORecovery";
			this.optRORecovery.Size = new System.Drawing.Size(165, 20);
			this.optRORecovery.TabIndex = 0;
			this.optRORecovery.TabStop = true;
			this.optRORecovery.Text = "RO System Recovery (%)";
			this.optRORecovery.UseVisualStyleBackColor = true;
			// 
			// grpFlow
			// 
			this.grpFlow.BackColor = System.Drawing.Color.Transparent;
			this.grpFlow.Controls.Add(this.txtFeedFlow);
			this.grpFlow.Controls.Add(this.txtPermFlow);
			this.grpFlow.Controls.Add(this.optFeedFlow);
			this.grpFlow.Controls.Add(this.optPermFlow);
			this.grpFlow.Location = new System.Drawing.Point(7, 73);
			this.grpFlow.Name = "grpFlow";
			this.grpFlow.Size = new System.Drawing.Size(322, 86);
			this.grpFlow.TabIndex = 0;
			this.grpFlow.TabStop = false;
			this.grpFlow.Text = "Flow Specification";
			// 
			// txtFeedFlow
			// 
			this.txtFeedFlow.Enabled = false;
			this.txtFeedFlow.Location = new System.Drawing.Point(209, 53);
			this.txtFeedFlow.Name = "txtFeedFlow";
			this.txtFeedFlow.Size = new System.Drawing.Size(105, 24);
			this.txtFeedFlow.TabIndex = 1;
			this.txtFeedFlow.Leave += new System.EventHandler(this.txtFeedFlow_Leave);
			// 
			// txtPermFlow
			// 
			this.txtPermFlow.Location = new System.Drawing.Point(209, 27);
			this.txtPermFlow.Name = "txtPermFlow";
			this.txtPermFlow.Size = new System.Drawing.Size(105, 24);
			this.txtPermFlow.TabIndex = 1;
			this.txtPermFlow.Leave += new System.EventHandler(this.txtPermFlow_Leave);
			// 
			// optFeedFlow
			// 
			this.optFeedFlow.AutoSize = true;
			this.optFeedFlow.Location = new System.Drawing.Point(22, 54);
			this.optFeedFlow.Name = "optFeedFlow";
			this.optFeedFlow.Size = new System.Drawing.Size(104, 20);
			this.optFeedFlow.TabIndex = 0;
			this.optFeedFlow.Text = "RO Feed Flow";
			this.optFeedFlow.UseVisualStyleBackColor = true;
			this.optFeedFlow.CheckedChanged += new System.EventHandler(this.optPermFlow_CheckedChanged);
			// 
			// optPermFlow
			// 
			this.optPermFlow.AutoSize = true;
			this.optPermFlow.Checked = true;
			this.optPermFlow.Location = new System.Drawing.Point(22, 27);
			this.optPermFlow.Name = "optPermFlow";
			this.optPermFlow.Size = new System.Drawing.Size(130, 20);
			this.optPermFlow.TabIndex = 0;
			this.optPermFlow.TabStop = true;
			this.optPermFlow.Text = "RO Permeate Flow";
			this.optPermFlow.UseVisualStyleBackColor = true;
			this.optPermFlow.CheckedChanged += new System.EventHandler(this.optPermFlow_CheckedChanged);
			// 
			// grpDosing
			// 
			this.grpDosing.BackColor = System.Drawing.Color.Transparent;
			this.grpDosing.Controls.Add(this.nudPH);
			this.grpDosing.Controls.Add(this.optNoPH);
			this.grpDosing.Controls.Add(this.optPHAuto);
			this.grpDosing.Controls.Add(this.optPHInput);
			this.grpDosing.Location = new System.Drawing.Point(7, 165);
			this.grpDosing.Name = "grpDosing";
			this.grpDosing.Size = new System.Drawing.Size(322, 83);
			this.grpDosing.TabIndex = 0;
			this.grpDosing.TabStop = false;
			this.grpDosing.Text = "Dosing Specification";
			// 
			// nudPH
			// 
			this.nudPH.DecimalPlaces = 1;
			this.nudPH.Enabled = false;
			this.nudPH.Location = new System.Drawing.Point(229, 23);
			this.nudPH.Maximum = new System.Decimal(new int[] {
            8,
            0,
            0,
            0});
			this.nudPH.Minimum = new System.Decimal(new int[] {
            3,
            0,
            0,
            0});
			this.nudPH.Name = "nudPH";
			this.nudPH.Size = new System.Drawing.Size(86, 24);
			this.nudPH.TabIndex = 1;
			this.nudPH.Value = new System.Decimal(new int[] {
            68,
            0,
            0,
            65536});
			// 
			// optNoPH
			// 
			this.optNoPH.AutoSize = true;
			this.optNoPH.Checked = true;
			this.optNoPH.Location = new System.Drawing.Point(22, 51);
			this.optNoPH.Name = "optNoPH";
			this.optNoPH.Size = new System.Drawing.Size(104, 20);
			this.optNoPH.TabIndex = 0;
			this.optNoPH.TabStop = true;
			this.optNoPH.Text = "No pH Control";
			this.optNoPH.UseVisualStyleBackColor = true;
			// 
			// optPHAuto
			// 
			this.optPHAuto.AutoSize = true;
			this.optPHAuto.Location = new System.Drawing.Point(22, 78);
			this.optPHAuto.Name = "optPHAuto";
			this.optPHAuto.Size = new System.Drawing.Size(187, 20);
			this.optPHAuto.TabIndex = 0;
			this.optPHAuto.Text = "Automatically Select Feed pH";
			this.optPHAuto.UseVisualStyleBackColor = true;
			this.optPHAuto.Visible = false;
			// 
			// optPHInput
			// 
			this.optPHInput.AutoSize = true;
			this.optPHInput.Location = new System.Drawing.Point(22, 23);
			this.optPHInput.Name = "optPHInput";
			this.optPHInput.Size = new System.Drawing.Size(192, 20);
			this.optPHInput.TabIndex = 0;
			this.optPHInput.Text = "Specify Feed pH using H2SO4";
			this.optPHInput.UseVisualStyleBackColor = true;
			this.optPHInput.CheckedChanged += new System.EventHandler(this.optPHInput_CheckedChanged);
			// 
			// btnBack
			// 
			this.btnBack.BackColor = System.Drawing.Color.SteelBlue;
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnBack.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBack.ForeColor = System.Drawing.Color.White;
			this.btnBack.Location = new System.Drawing.Point(27, 311);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(87, 29);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "<<Back";
			this.btnBack.UseVisualStyleBackColor = false;
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnExit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(121, 311);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(87, 29);
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = false;
			// 
			// btnNext
			// 
			this.btnNext.BackColor = System.Drawing.Color.SteelBlue;
			this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnNext.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNext.ForeColor = System.Drawing.Color.White;
			this.btnNext.Location = new System.Drawing.Point(216, 311);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(87, 29);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Next>>";
			this.btnNext.UseVisualStyleBackColor = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(7, 251);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(322, 57);
			this.label1.TabIndex = 2;
			this.label1.Text = "Notes: The values specified by you or by the Expert \r\nAssistant may  be changed la" +
				"ter by opening the \r\nappropriate dialog from the Main Menu.";
			// 
			// ExpertDesign
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnBack;
			this.ClientSize = new System.Drawing.Size(336, 346);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.grpDosing);
			this.Controls.Add(this.grpFlow);
			this.Controls.Add(this.grpRecovery);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExpertDesign";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Auto Design Parameters";
			this.Load += new System.EventHandler(this.ExpertDesign_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExpertDesign_Paint);
			this.grpRecovery.ResumeLayout(false);
			this.grpRecovery.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).EndInit();
			this.grpFlow.ResumeLayout(false);
			this.grpFlow.PerformLayout();
			this.grpDosing.ResumeLayout(false);
			this.grpDosing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPH)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A value of -1 means no pH was given, either because there is no control or because the
		/// design routine picks it.
		/// </summary>
		private float m_PH = -1;
		private bool m_SetPH;
		/// <summary>
		/// 0 means m_Flow is a permeate flow and 1 means it is a feed flow. SaveData sets both
		/// fields.
		/// </summary>
		private short m_FlowSpec;
		private float m_Flow;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpRecovery;
		private System.Windows.Forms.GroupBox grpFlow;
		private System.Windows.Forms.GroupBox grpDosing;
		private System.Windows.Forms.RadioButton optRORecovery;
		private System.Windows.Forms.RadioButton optFeedFlow;
		private System.Windows.Forms.RadioButton optPermFlow;
		private System.Windows.Forms.RadioButton optNoPH;
		private System.Windows.Forms.RadioButton optPHAuto;
		private System.Windows.Forms.RadioButton optPHInput;
		private System.Windows.Forms.NumericUpDown nudRecovery;
		private System.Windows.Forms.TextBox txtFeedFlow;
		private System.Windows.Forms.TextBox txtPermFlow;
		private System.Windows.Forms.NumericUpDown nudPH;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Label label1;
	}
}
