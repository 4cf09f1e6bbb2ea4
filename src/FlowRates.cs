/*
 * Shows a dialog for the flow specification, recoveries, concentrate recycle and feed bypass, and
 * writes the accepted values into the first row of WinflowsData.FlowSpecification. On load,
 * SetForm shows only the recovery and recycle rows the current FlowsheetData kind uses and resizes
 * the groups to fit. LoadData then fills the controls from the stored row, or from defaults when
 * the table is empty. The radio-button handlers enable one input per group and reset values. Leave
 * handlers check each box's range as the user moves on, and btnOK_Click repeats the cross-field
 * checks, keeps the dialog open on any failure, and saves on success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;
using System.Drawing;


namespace AppUI
{
    public partial class FlowRates : Form
    {
        #region Variables
        /// <summary>
        /// Set only by the three-argument constructor.
        /// </summary>
        private int m_ProjectNum;
        /// <summary>
        /// Set only by the three-argument constructor.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// True when the dialog is one step of a wizard; FlowRates_Load reads it to relabel the
        /// buttons.
        /// </summary>
        private bool m_isWizard;
        /// <summary>
        /// Backing field for FlowTable; it is also public, so callers can reach the table through
        /// either one.
        /// </summary>
        public System.Data.DataTable m_FlowTable;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves all three flags at their defaults, so the dialog opens in plain, non-wizard mode.
        /// </summary>
        public FlowRates()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// The flags are stored before InitializeComponent, so they are already set when the Load
        /// event reads them.
        /// </summary>
        public FlowRates(int projectNum, bool isNew, bool isWizard)
        {
            m_ProjectNum = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the same table that m_FlowTable holds.
        /// </summary>
        public System.Data.DataTable FlowTable
        {
            get { return m_FlowTable; }
            set { m_FlowTable = value; }
        }
        #endregion

        #region FLOW RATES FORM LOAD EVENTS
        /// <summary>
        /// FlowRates_Load event to load the FlowRates form..
        /// </summary>
        /// <param name="sender"> object sender</param>
        /// <param name="e">System.EventArgs e</param>
        private void FlowRates_Load(object sender, EventArgs e)
        {
            // In wizard mode OK and Cancel act as Next and Back, and the Exit button, whose
            // designer DialogResult is Abort, is shown.
            if (m_isWizard)
            {
                btnOK.Text = "Next >>";
                btnCancel.Text = "<< Back";
                btnExit.Visible = true;
            }

            // SetForm runs first because it resets the text boxes to "0.00" and sets visibility;
            // LoadData then overwrites those values with stored data.
            SetForm();
            StartPosition = FormStartPosition.CenterScreen;            
            // LoadData sets each radio button before its text boxes, because the radio handlers
            // reset the boxes to "0.00" or empty when the check changes.
            LoadData();
           
        }
        /// <summary>
        /// Set Form Information
        /// </summary>
        private void SetForm()
        {
            // Every recycle box starts hidden; each flowsheet branch below shows only the rows
            // that apply to it.
            txtRecycle1.Visible = false;
            txtRecycle22.Visible = false;
            txtRecycle21.Visible = false;
            txtRecycle33.Visible = false;
            txtRecycle32.Visible = false;

            // These defaults stand when no flowsheet branch matches or no stored row exists.
            txtRecycle1.Text = "0.00";
            txtRecycle22.Text = "0.00";
            txtRecycle21.Text = "0.00";
            txtRecycle33.Text = "0.00";
            txtRecycle32.Text = "0.00";

            textProduct.Text = "0.00";
            textConcentrate.Text = "0.00";
            textBypassFlowRate.Text = "0.00";

            // The single-stage layout keeps one recovery row and one recycle row and shrinks each
            // group box, so the lower rows and their labels fall outside the group's bounds.
            if (FlowsheetData.isSingleStage)
            {
                lblRecovery2ndPass.Visible = lblRecovery3rdPass.Visible =
                txtrecovery2ndPass.Visible = txtRecovery3rdPass.Visible = false;


                lblRecovery1stPass.Text = "Recovery";

                // Group height is the visible rows plus a fixed margin: a 24-pixel box gives 24 +
                // 27 = 51.
                grpRecovery.Height = txtRecovery.Height + 27;
                grpRecycle.Top = grpRecovery.Bottom + 5;
                // Each group is placed 5 pixels below the previous one, so the bypass group and
                // the buttons move up when fewer rows are shown.
                grpRecycle.Height = txtRecycle1.Height + txtRecycle21.Height + 27;
                txtRecycle1.Visible = true;
                txtRecycle22.Visible = false;
                txtRecycle21.Visible = false;
                txtRecycle33.Visible = false;
                txtRecycle32.Visible = false;
                grpFeedByPass.Top = grpRecycle.Bottom + 5;
                btnCancel.Top = btnExit.Top = btnOK.Top = grpFeedByPass.Bottom + 5;
            }
            else if (FlowsheetData.isTwoStage)
            {
                lblRecovery2ndPass.Visible = txtrecovery2ndPass.Visible = true;
                lblRecovery3rdPass.Visible = txtRecovery3rdPass.Visible = false;

                lblRecovery1stPass.Text = "1st Stage Recovery";
                lblRecovery2ndPass.Text = "2nd Stage Recovery";

                grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + 27;

                grpRecycle.Top = grpRecovery.Bottom + 5;
                grpRecycle.Height = txtRecycle1.Height + txtRecycle21.Height + 27;
                txtRecycle1.Visible = true;
                txtRecycle22.Visible = false;
                txtRecycle21.Visible = false;
                txtRecycle33.Visible = false;
                txtRecycle32.Visible = false;
                grpFeedByPass.Top = grpRecycle.Bottom + 5;
                btnCancel.Top = btnExit.Top = btnOK.Top = grpFeedByPass.Bottom + 5;

            }
            else if (FlowsheetData.isTwoPass)
            {
                lblRecovery2ndPass.Visible = txtrecovery2ndPass.Visible = true;
                lblRecovery3rdPass.Visible = txtRecovery3rdPass.Visible = false;

                lblRecovery1stPass.Text = "1st Pass Recovery";
                lblRecovery2ndPass.Text = "2nd Pass Recovery";

                // Two-pass shows three recycle rows: RO1 to RO1 feed, RO2 to RO2 feed, and RO2 to
                // RO1 feed.
                txtRecycle22.Visible = true;
                txtRecycle21.Visible = true;
                txtRecycle1.Visible = true;
                txtRecycle33.Visible = false;
                txtRecycle32.Visible = false;

                grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + 27;
                grpRecycle.Top = grpRecovery.Bottom + 5;
                // This height starts from txtRecycle1.Bottom instead of its height, so it includes
                // the offset of the rows above the first recycle box.
                grpRecycle.Height = txtRecycle1.Bottom + txtRecycle22.Height + txtRecycle21.Height + 10;
                grpFeedByPass.Top = grpRecycle.Bottom + 5;
                btnCancel.Top = btnExit.Top = btnOK.Top = grpFeedByPass.Bottom + 5;
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                lblRecovery2ndPass.Visible = txtrecovery2ndPass.Visible = true;
                lblRecovery3rdPass.Visible = txtRecovery3rdPass.Visible = true;

                // Three-pass shows all three recovery rows and all five recycle rows.
                grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + txtRecovery3rdPass.Height + 30;

                grpRecycle.Top = grpRecovery.Bottom + 5;
                // The height adds every visible recycle row below txtRecycle1.Bottom, plus a
                // margin.
                grpRecycle.Height = txtRecycle1.Bottom + txtRecycle33.Height + txtRecycle32.Height
                        + txtRecycle22.Height + txtRecycle21.Height + 17;

                grpFeedByPass.Top = grpRecycle.Bottom + 5;
                btnCancel.Top = btnExit.Top = btnOK.Top = grpFeedByPass.Bottom + 5;
                txtRecycle22.Visible = true;
                txtRecycle21.Visible = true;
                txtRecycle1.Visible = true;
                txtRecycle33.Visible = true;
                txtRecycle32.Visible = true;

                // Only label17 depends on the three-pass variant: the intermediate layout returns
                // RO3 concentrate to the RO2 feed, and the other layout returns it to the RO1
                // feed.
                if (FlowsheetData.isThreePassInter)
                {
                    label17.Text = "RO3 to RO2Feed";
                }
                else
                {
                    label17.Text = "RO3 to RO1Feed";
                }
            }

            // For these flowsheet options the RO1 recycle box is disabled. Disabling it runs
            // textProduct_EnabledChanged, which clears the box before LoadData runs.
            if (FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton || FlowsheetData.isPermeateRecycle)
            {
                txtRecycle1.Enabled = false;
            }
            else
            {
                txtRecycle1.Enabled = true;
            }

            // The form height is the sum of the four group heights, one button height and a
            // 60-pixel margin, so it follows the layout chosen above.
            Height = groupBox4.Height + grpFeedByPass.Height + grpRecovery.Height + grpRecycle.Height + btnCancel.Height + 60;
        }

        /// <summary>
        /// LoadFlowRateData
        /// </summary>
        private void LoadData()
        {
            // Only the first row of FlowSpecification is read; the else branch covers the case
            // where no row has been saved yet.
            if(WinflowsData.FlowSpecification.Rows.Count >0 )
            {
                System.Data.DataRow flowSpecRow = WinflowsData.FlowSpecification.Rows[0];
                // Flow Spec stores the chosen input as 0 = product, 1 = feed and 2 = concentrate,
                // matching the value btnOK_Click writes.
                if (Utilities.GetValue(flowSpecRow["Flow Spec"]) == 1)
                {
                    radBtnSpecFeed.Checked = true;
                    // Stored flows are in internal units; ToExtFlow converts them to the user's
                    // FlowUnit, shown with two decimals. The other two flow boxes are cleared.
                    textFeed.Text = UnitHelper.ToExtFlow(Utilities.GetValue(
                        Convert.ToString(flowSpecRow["Feed"], UnitHelper.NumberFormat)), UnitHelper.FlowUnit).
                        ToString("0.00", UnitHelper.NumberFormat);
                    textProduct.Text = string.Empty;
                    textConcentrate.Text = string.Empty;
                }
                else if (Utilities.GetValue(flowSpecRow["Flow Spec"]) == 0)
                {
                    radBtnSpecProduct.Checked = true;
                    textFeed.Text = string.Empty;
                    textProduct.Text = UnitHelper.ToExtFlow(Utilities.GetValue(
                        flowSpecRow["Product"]), UnitHelper.FlowUnit).ToString("0.00");
                    textConcentrate.Text = string.Empty;
                }
                else if (Utilities.GetValue(flowSpecRow["Flow Spec"]) == 2)
                {
                    radBtnSpecConcentrate.Checked = true;
                    textFeed.Text = string.Empty;
                    textProduct.Text = string.Empty;
                    textConcentrate.Text = UnitHelper.ToExtFlow(Utilities.GetValue(
                        flowSpecRow["Concentrate"]), UnitHelper.FlowUnit).ToString("0.00");
                }

                // Assigning a NumericUpDown Value outside its Minimum–Maximum range throws, so
                // stored recoveries must stay within the designer's range of 4 to 99.
                txtRecovery.Value = Convert.ToDecimal(flowSpecRow["Recovery1"]);
                txtrecovery2ndPass.Value = Convert.ToDecimal(flowSpecRow["Recovery2"]);
                txtRecovery3rdPass.Value = Convert.ToDecimal(flowSpecRow["Recovery3"]);

                // In percent mode the stored bypass is converted to an integer for the percent
                // control; otherwise it is treated as a flow and converted to external units.
                if (Convert.ToBoolean(flowSpecRow["isbyPassPercent"]))
                {
                    radBtnSpecBypassPercent.Checked = true;
                    textBypassPercent.Value = Convert.ToInt32(flowSpecRow["ByPass"]);
                    textBypassFlowRate.Text = string.Empty;
                }
                else
                {
                    radBtnSpecBypassFlowRate.Checked = true;
                    textBypassPercent.Value = 0;
                    textBypassFlowRate.Text = UnitHelper.ToExtFlow
                            (Utilities.GetValue(flowSpecRow["ByPass"]), UnitHelper.FlowUnit).ToString("0.00");
                }

                // The percent flag decides how Recycle to Recycle5 are read: as raw percentages
                // here, or converted from internal flow units in the else branch. btnOK_Click
                // saves them the same way.
                if (Convert.ToBoolean(flowSpecRow["isRecyclePercent"]))
                {
                    radBtnSpecRecPercent.Checked = true;


                    txtRecycle1.Text = Utilities.GetValue(flowSpecRow["Recycle"]).ToString("0.00");

                    txtRecycle22.Text = Utilities.GetValue(flowSpecRow["Recycle2"]).ToString("0.00");
                    txtRecycle21.Text = Utilities.GetValue(flowSpecRow["Recycle3"]).ToString("0.00");
                    txtRecycle33.Text = Utilities.GetValue(flowSpecRow["Recycle4"]).ToString("0.00");
                    txtRecycle32.Text = Utilities.GetValue(flowSpecRow["Recycle5"]).ToString("0.00");
                }
                else
                {
                    radBtnSpecRecFlowRate.Checked = true;

                    txtRecycle1.Text = UnitHelper.ToExtFlow
                        (Utilities.GetValue(flowSpecRow["Recycle"]), UnitHelper.FlowUnit).ToString("0.00"); ;

                    txtRecycle22.Text = UnitHelper.ToExtFlow
                        (Utilities.GetValue(flowSpecRow["Recycle2"]), UnitHelper.FlowUnit).ToString("0.00");
                    txtRecycle21.Text = UnitHelper.ToExtFlow
                        (Utilities.GetValue(flowSpecRow["Recycle3"]), UnitHelper.FlowUnit).ToString("0.00");
                    txtRecycle33.Text = UnitHelper.ToExtFlow
                       (Utilities.GetValue(flowSpecRow["Recycle4"]), UnitHelper.FlowUnit).ToString("0.00");
                    txtRecycle32.Text = UnitHelper.ToExtFlow
                        (Utilities.GetValue(flowSpecRow["Recycle5"]), UnitHelper.FlowUnit).ToString("0.00");

                }
            }
            else
            {
                // With no stored row, the dialog starts with feed, recycle percent and bypass
                // percent selected. Setting these checks runs their handlers before the texts
                // below are assigned.
                radBtnSpecFeed.Checked= true;
                radBtnSpecRecPercent.Checked = true ;
                radBtnSpecBypassPercent.Checked = true;
                textBypassPercent.Value = 0;
                txtRecycle1.Text = "0.00";
                txtRecycle22.Text = "0.00";
                txtRecycle21.Text = "0.00";
                txtRecycle33.Text = "0.00";
                txtRecycle32.Text = "0.00";

                textProduct.Text = "0.00";
                textConcentrate.Text = "0.00";
                textBypassFlowRate.Text = "0.00";

            }

        }

        /// <summary>
        /// Fills txtRecycle1 and txtRecycle21 from the ROMachData entries whose MachineModel
        /// matches the pass 1 and pass 2 machine models. When Unit is "PERCENT" the raw value is
        /// shown; otherwise it is converted with ToExtFlow.
        /// </summary>
        private void GetROMachData(string Unit)
        {
            // This loop scans ROMachData for the pass 1 model and compares names without regard to
            // case.
            for (int i = 0; i < MasterData.ROMachData.Length; i++)
            {
                // An empty pass 1 model skips every comparison, so txtRecycle1 keeps its current
                // value.
                if (Globals.Pass1ROMachMod.ToUpper() != string.Empty)
                {
                    if (Globals.Pass1ROMachMod.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper())
                    {
                        // "percent", "Percent" and "PERCENT" all match because the argument is
                        // upper-cased before comparing.
                        if (Unit.ToUpper() == "PERCENT")
                        {
                            txtRecycle1.Text = MasterData.ROMachData[i].RecirculationflowRate.ToString();
                        }
                        else
                        {
                            txtRecycle1.Text = UnitHelper.ToExtFlow(
                            MasterData.ROMachData[i].RecirculationflowRate, UnitHelper.FlowUnit)
                            .ToString("0.00");
                        }

                        // Stops at the first matching model, so a later entry with the same name
                        // has no effect.
                        break;
                    }
                }
            }

            // This second scan does the same lookup for the pass 2 model and fills txtRecycle21.
            for (int i = 0; i < MasterData.ROMachData.Length; i++)
            {
                if (Globals.Pass2ROMachMod.ToUpper() != string.Empty)
                {
                    if (Globals.Pass2ROMachMod.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper())
                    {
                        if (Unit.ToUpper() == "PERCENT")
                        {
                            // This branch shows RecirculateConcRO2toRO1 unconverted, as in the
                            // pass 1 percent case.
                            txtRecycle21.Text = MasterData.ROMachData[i].RecirculateConcRO2toRO1.ToString();
                        }
                        else
                        {
                            txtRecycle21.Text = UnitHelper.ToExtFlow(
                            MasterData.ROMachData[i].RecirculateConcRO2toRO1, UnitHelper.FlowUnit)
                            .ToString("0.00");
                        }
                        break;
                    }
                }
            }
        }
        #endregion

        #region RADIO BUTTON CHECK CHANGED EVENT

        /// <summary>
        /// RadioButton Check changed event to enable and disable controlson the form..
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System.EventArgs e</param>
        private void radBtnSpecFeed_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all three flow radio buttons. Only the checked one's text box is enabled,
            // and disabling a box clears it through textProduct_EnabledChanged.
            textFeed.Enabled = radBtnSpecFeed.Checked;
            textProduct.Enabled = radBtnSpecProduct.Checked;
            textConcentrate.Enabled = radBtnSpecConcentrate.Checked;

            // The newly enabled box is reset to "0.00", so switching the flow choice discards the
            // previous entry.
            if (textFeed.Enabled)
            {
                textFeed.Text = "0.00";
                textProduct.Text = string.Empty;
                textConcentrate.Text = string.Empty;
            }
            else if (textProduct.Enabled)
            {
                textFeed.Text = string.Empty;
                textProduct.Text = "0.00";
                textConcentrate.Text = string.Empty;
            }
            else if (textConcentrate.Enabled)
            {
                textFeed.Text = string.Empty;
                textProduct.Text = string.Empty;
                textConcentrate.Text = "0.00";
            }

            // All three unit labels are refreshed with the current FlowUnit name each time the
            // choice changes.
            labelFlowProduct.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            labelFlowFeed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            labelFlowConcentrate.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
        }

        private void radBtnSpecRecFlowRate_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between recycle flow rate and percent resets all five recycle values,
            // because numbers entered in one unit have no meaning in the other.
            txtRecycle1.Text = "0.00";
            txtRecycle22.Text = "0.00";
            txtRecycle21.Text = "0.00";
            txtRecycle33.Text = "0.00";
            txtRecycle32.Text = "0.00";
            
            // The unit labels follow the mode: the FlowUnit name for flow rate, "%" for percent.
            if (radBtnSpecRecFlowRate.Checked)
            {
                LabelRecycleRO1Feed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                LabelRecycleRO2Feed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                LabelRecycleRO2RO1Feed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

                LabelRecycleRO3RO2Feed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                LabelRecycleRO3RO3Feed.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            }
            else
            {
                LabelRecycleRO1Feed.Text = "%";
                LabelRecycleRO2Feed.Text = "%";
                LabelRecycleRO2RO1Feed.Text = "%";

                LabelRecycleRO3RO2Feed.Text = "%";
                LabelRecycleRO3RO3Feed.Text = "%";
            }
        }
        private void radBtnSpecBypassFlowRate_CheckedChanged(object sender, EventArgs e)
        {
            // Only one bypass input is enabled at a time. Disabling the percent control sets it to
            // 0 through textBypassPercent_EnabledChanged, and disabling the flow box clears it.
            textBypassFlowRate.Enabled = radBtnSpecBypassFlowRate.Checked;
            textBypassPercent.Enabled = radBtnSpecBypassPercent.Checked;

            // Both branches reset the percent control to 0; only the flow-rate branch also
            // refreshes the flow unit label.
            if (textBypassFlowRate.Enabled)
            {
                textBypassFlowRate.Text = "0.00";
                textBypassPercent.Value = 0;
                labelFeedByPassFlowRate.Text = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

            }
            else if (textBypassPercent.Enabled)
            {
                textBypassFlowRate.Text = string.Empty;
                textBypassPercent.Value = 0;
            }
        }
        #endregion

        #region FORM PAINT EVENTS

        /// <summary>
        /// Form Paint event to paint the FlowRates form..
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">PaintEventArgs e</param>
        private void Form_Paint(object sender, PaintEventArgs e)
        {
            // On every paint a new brush fills the whole form with a vertical gradient from
            // AliceBlue to LightSteelBlue.
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);

        }
        #endregion

        #region TEXTBOX EVENTS

        /// <summary>
        /// text changed event to change textbox enable status changed event on the form..
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System.EventArgs e</param>
        private void textProduct_EnabledChanged(object sender, EventArgs e)
        {
            // Shared by the flow, bypass-flow and two recycle text boxes. A disabled box is
            // emptied so it holds no value to save, and a newly enabled box is selected for
            // typing.
            if ((sender as TextBox).Enabled == false)
                (sender as TextBox).Text = string.Empty;
            else
                (sender as TextBox).Select();
        }
        #endregion

        #region BUTTON EVENTS

        /// <summary>
        /// Button Ok Click to accept the flowspecrow on the form..
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System.EventArgs e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set to OK up front; every failed check below resets it to None,
            // which keeps the modal dialog open.
            DialogResult = DialogResult.OK;

            // Only the flow value the user chose must be non-zero. The other two boxes are
            // normally empty and are not checked.
            if (radBtnSpecProduct.Checked)
            {
                if (Utilities.GetValue(textProduct.Text) == 0)
                {
                    MessageBox.Show("Flow rates should not be zero !", "Winflows",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    textProduct.Focus();
                    return;
                }
            }
            else if (radBtnSpecConcentrate.Checked)
            {
                if (Utilities.GetValue(textConcentrate.Text) == 0)
                {
                    MessageBox.Show("Flow rates should not be zero !", "Winflows",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    textConcentrate.Focus();
                    return;
                }
            }
            else if (radBtnSpecFeed.Checked)
            {
                if (Utilities.GetValue(textFeed.Text) == 0)
                {
                    MessageBox.Show("Flow rates should not be zero !", "Winflows",
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    textFeed.Focus();
                    return;
                }
            }

            // Recycle rows hidden by SetForm are forced to "0.00", so values that do not apply to
            // this flowsheet are saved as zero and pass the checks below.
            if (txtRecycle1.Visible == false)
            {
                txtRecycle1.Text = "0.00";
            }
            if (txtRecycle22.Visible == false)
            {
                txtRecycle22.Text = "0.00";
            }
            if (txtRecycle21.Visible == false)
            {
                txtRecycle21.Text = "0.00";
            }
            if (txtRecycle33.Visible == false)
            {
                txtRecycle33.Text = "0.00";
            }
            if (txtRecycle32.Visible == false)
            {
                txtRecycle32.Text = "0.00";
            }

            // Percent-mode checks run in a fixed order and stop at the first failure. Most
            // failures clear the offending box and focus it.
            if (radBtnSpecRecPercent.Checked == true)
            {
                // This first check shows a single general range message if any of the five
                // percentages is over 100.
                if (Utilities.GetValue(txtRecycle1.Text) > 100 || Utilities.GetValue(txtRecycle21.Text) > 100
                     || Utilities.GetValue(txtRecycle22.Text) > 100 || Utilities.GetValue(txtRecycle32.Text) > 100
                     || Utilities.GetValue(txtRecycle33.Text) > 100)
                {
                    MessageBox.Show("Recycle (%) must be in the range of 0 - 100.", "Range Validation");
                    DialogResult = DialogResult.None;
                    return;

                }
                // The RO1 recycle must be below 100, so exactly 100 fails here although it passed
                // the > 100 check above.
                if (txtRecycle1.Text != string.Empty && Convert.ToDouble(txtRecycle1.Text) >= 100)
                {
                    MessageBox.Show("The total concentrate recycle from a pass should not exceed 100%. Please re-enter the recycle values.", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRecycle1.Text = "";
                    txtRecycle1.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
                // A pass's recycle back to its own feed may be at most 95: 95 passes, 95.01 fails.
                if (txtRecycle22.Text != string.Empty && Convert.ToDouble(txtRecycle22.Text) > 95)
                {
                    MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRecycle22.Text = "";
                    txtRecycle22.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
                // The two RO2 recycles together may not exceed 100; for example 60 + 50 = 110
                // fails and clears txtRecycle22.
                if (txtRecycle22.Text != string.Empty && txtRecycle21.Text != string.Empty
                   && (Convert.ToDouble(txtRecycle22.Text) + Convert.ToDouble(txtRecycle21.Text) > 100))
                {
                    MessageBox.Show("The total Recycle should not exceed 100%. Please re enter the Recycle values", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRecycle22.Text = "";
                    txtRecycle22.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
                // The same 95 limit applies to RO3 recycle back to its own feed.
                if (txtRecycle33.Text != string.Empty && Convert.ToDouble(txtRecycle33.Text) > 95)
                {
                    MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRecycle33.Text = "";
                    txtRecycle33.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
                // The two RO3 recycles together may not exceed 100; a failure clears txtRecycle33.
                if (txtRecycle32.Text != string.Empty && txtRecycle33.Text != string.Empty
                && (Convert.ToDouble(txtRecycle32.Text) + Convert.ToDouble(txtRecycle33.Text) > 100))
                {
                    MessageBox.Show("The total Recycle should not exceed 100%. Please re enter the Recycle values", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRecycle33.Text = "";
                    txtRecycle33.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }


            }
            else if (radBtnSpecRecFlowRate.Checked)
            {
                // Flow-rate mode rebuilds the pass concentrate flows from the chosen flow and the
                // recoveries. The recovery controls have a minimum of 4, so each fraction is at
                // least 0.04 and the divisions by it cannot be by zero.
                double recover1 = Convert.ToDouble(txtRecovery.Value) / 100;

                double recover2 = Convert.ToDouble(txtrecovery2ndPass.Value) / 100;
                double recover3 = Convert.ToDouble(txtRecovery3rdPass.Value) / 100;

                double conc2, conc2Flow = 0.00;
                double conc3Flow = 0.00;
                double hprFeedFlow, hprFeedFlow1, hprFeedFlow2 = 0.00;
                double prod, feed = 0.00;

                // rec2Flow is the SplitFlow of the second ROData row, converted to external units.
                // It stays 0 when there are fewer than two rows.
                double rec2Flow = 0.0;

                // Flowsheet kinds other than isTwoPass and isThreePass skip the flow-based recycle
                // checks below.
                if (WinflowsData.ROData.Rows.Count > 1)
                {
                    DataRow row = WinflowsData.ROData.Rows[1];

                    if (row != null)
                    {
                        rec2Flow = UnitHelper.ToExtFlow(Convert.ToDouble(row["SplitFlow"]), UnitHelper.FlowUnit);
                    }
                }

                if (FlowsheetData.isTwoPass)
                {
                    if (radBtnSpecFeed.Checked)
                    {
                        feed = Convert.ToDouble(textFeed.Text);
                        hprFeedFlow1 = feed;
                        // The feed is multiplied by both pass recoveries to give the second-pass
                        // permeate. With feed 100 and both recoveries at 75%, 100 × 0.75 × 0.75 =
                        // 56.25.
                        hprFeedFlow = hprFeedFlow1 * recover1 * recover2;
                        // The second-pass concentrate is (permeate + rec2Flow) × (1 − r2) / r2.
                        // Continuing the example with rec2Flow 0: 56.25 × 0.25 / 0.75 = 18.75.
                        conc2Flow = (hprFeedFlow + rec2Flow) * (1 - recover2) / recover2;
                    }
                    else if (radBtnSpecProduct.Checked)
                    {
                        // When product is chosen, the product flow itself is used as the
                        // second-pass permeate in the same formula.
                        prod = Convert.ToDouble(textProduct.Text);
                        hprFeedFlow2 = prod;
                        conc2Flow = (hprFeedFlow2 + rec2Flow) * (1d - recover2) / recover2;
                    }
                    else if (radBtnSpecConcentrate.Checked)
                    {
                        conc2 = Convert.ToDouble(textConcentrate.Text);
                        // When concentrate is chosen, the entered value is the second-pass
                        // concentrate directly.
                        conc2Flow = conc2;

                    }
                    // RO2-to-RO2 recycle may be at most 95% of the RO2 concentrate flow: with
                    // 18.75 the limit is 17.8125.
                    if (txtRecycle22.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle22.Text) > 0.95 * conc2Flow)
                        {
                            MessageInfo(txtRecycle22, 95);
                            DialogResult = DialogResult.None;
                            return;
                        }

                    }
                    // RO2-to-RO1 recycle may not exceed the whole RO2 concentrate flow; a failure
                    // shows the 100% message.
                    if (txtRecycle21.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle21.Text) > conc2Flow)
                        {
                            MessageInfo(txtRecycle22, 100);
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }

                }
                else if (FlowsheetData.isThreePass)
                {
                    // For three passes, the permeate after all three recoveries is worked back to
                    // the third-pass concentrate and then to the second-pass concentrate.
                    if (radBtnSpecFeed.Checked)
                    {
                        feed = Convert.ToDouble(textFeed.Text);
                        hprFeedFlow1 = feed;
                        // With feed 100 and every recovery at 75%, 100 × 0.421875 = 42.1875.
                        hprFeedFlow = hprFeedFlow1 * recover1 * recover2 * recover3;
                        conc3Flow = hprFeedFlow * (1 - recover3) / recover3;
                        hprFeedFlow2 = hprFeedFlow / recover3;
                        // Continuing the example: conc3Flow = 42.1875 × 0.25 / 0.75 = 14.0625, the
                        // RO3 feed = 42.1875 / 0.75 = 56.25, and conc2Flow = 56.25 × 0.25 / 0.75 =
                        // 18.75 when rec2Flow is 0.
                        conc2Flow = (hprFeedFlow2 + rec2Flow) * (1 - recover2) / recover2;
                    }
                    else if (radBtnSpecProduct.Checked)
                    {
                        prod = Convert.ToDouble(textProduct.Text);
                        hprFeedFlow = prod;
                        conc3Flow = hprFeedFlow * (1 - recover3) / recover3;
                        hprFeedFlow2 = hprFeedFlow / recover3;
                        conc2Flow = (hprFeedFlow2 + rec2Flow) * (1 - recover2) / recover2;
                    }
                    else if (radBtnSpecConcentrate.Checked)
                    {
                        conc3Flow = Convert.ToDouble(textConcentrate.Text);
                        // When concentrate is chosen, the RO3 feed is concentrate / (1 − r3): 10 /
                        // 0.25 = 40, which gives conc2Flow = 40 × 0.25 / 0.75 ≈ 13.33. r3 is at
                        // most 0.99, so 1 − r3 is never zero.
                        hprFeedFlow2 = conc3Flow / (1 - recover3);
                        conc2Flow = (hprFeedFlow2 + rec2Flow) * (1 - recover2) / recover2;
                    }
                    if (txtRecycle22.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle22.Text) > 0.95 * conc2Flow)
                        {
                            MessageInfo(txtRecycle22, 95);
                            DialogResult = DialogResult.None;
                            return;
                        }

                    }
                    if (txtRecycle21.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle21.Text) > conc2Flow)
                        {
                            MessageInfo(txtRecycle22, 100);
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }

                    // The same 95% and 100% limits are applied to the RO3 recycles against the
                    // third-pass concentrate flow.
                    if (txtRecycle33.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle33.Text) > 0.95 * conc3Flow)
                        {
                            MessageInfo(txtRecycle33, 95);
                            DialogResult = DialogResult.None;
                            return;
                        }

                    }
                    if (txtRecycle32.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle32.Text) > conc3Flow)
                        {
                            MessageInfo(txtRecycle32, 100);
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }


            }

            // When no row exists yet, a 15-value default row is added, so Rows[0] below always
            // exists.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true,
                    75, 75, 75, 0, 100, 0, 100 });
            }

            // All values are written into the first row in place; nothing is written unless every
            // check above has passed.
            DataRow flowSpecRow = WinflowsData.FlowSpecification.Rows[0];

            // Flows are converted from the displayed FlowUnit to internal units before storage;
            // LoadData applies the reverse conversion.
            flowSpecRow["Product"] = UnitHelper.ToIntFlow(Utilities.GetValue(textProduct.Text), UnitHelper.FlowUnit);
            flowSpecRow["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(textFeed.Text), UnitHelper.FlowUnit);
            flowSpecRow["Concentrate"] = UnitHelper.ToIntFlow(Utilities.GetValue(textConcentrate.Text), UnitHelper.FlowUnit);
            // The stored code is 0 for product, 1 for feed, and 2 otherwise, which means
            // concentrate.
            flowSpecRow["Flow Spec"] = radBtnSpecProduct.Checked ? 0 : radBtnSpecFeed.Checked ? 1 : 2;

            // Recoveries at or below zero are replaced with 75 before saving.
            double rr1 = Utilities.GetValue(txtRecovery.Value);
            rr1 = rr1 <= 0 ? 75 : rr1;
            double rr2 = Utilities.GetValue(txtrecovery2ndPass.Value);
            rr2 = rr2 <= 0 ? 75 : rr2;
            double rr3 = Utilities.GetValue(txtRecovery3rdPass.Value);
            rr3 = rr3 <= 0 ? 75 : rr3;

            flowSpecRow["Recovery1"] = rr1;
            flowSpecRow["Recovery2"] = rr2;
            flowSpecRow["Recovery3"] = rr3;

            // The flag is stored as a bool; LoadData reads it back with Convert.ToBoolean.
            flowSpecRow["isRecyclePercent"] = (radBtnSpecRecPercent.Checked ? 1 : 0) != 0;
            // In flow mode the recycle values are stored in internal flow units; in percent mode
            // they are stored unconverted.
            if (!radBtnSpecRecPercent.Checked)
            {
                flowSpecRow["Recycle"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle1.Text), UnitHelper.FlowUnit);
                flowSpecRow["Recycle2"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle22.Text), UnitHelper.FlowUnit);
                flowSpecRow["Recycle3"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle21.Text), UnitHelper.FlowUnit);
                flowSpecRow["Recycle4"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle33.Text), UnitHelper.FlowUnit);
                flowSpecRow["Recycle5"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle32.Text), UnitHelper.FlowUnit);

            }
            else
            {
                // Percent values are stored as shown, with no unit conversion.
                flowSpecRow["Recycle"] = Utilities.GetValue(txtRecycle1.Text);
                flowSpecRow["Recycle2"] = Utilities.GetValue(txtRecycle22.Text);
                flowSpecRow["Recycle3"] = Utilities.GetValue(txtRecycle21.Text);
                flowSpecRow["Recycle4"] = Utilities.GetValue(txtRecycle33.Text);
                flowSpecRow["Recycle5"] = Utilities.GetValue(txtRecycle32.Text);
            }

            // The bypass column holds either an internal-unit flow or an integer percent;
            // isByPassPercent tells which one when the row is read back.
            flowSpecRow["bypass"] = radBtnSpecBypassFlowRate.Checked ?
                UnitHelper.ToIntFlow(Utilities.GetValue(textBypassFlowRate.Text), UnitHelper.FlowUnit) : Convert.ToInt32(textBypassPercent.Value);
            flowSpecRow["isByPassPercent"] = (radBtnSpecBypassPercent.Checked ? 1 : 0) != 0;

            // The global bypass flag is set whenever the stored bypass is positive, in either flow
            // or percent mode.
            FlowsheetData.isFeedByPass = (Utilities.GetValue(flowSpecRow["byPass"]) > 0)?true:false;
            // isFlowRatesOK is set to true only when at least one flow is positive; it is never
            // set back to false here.
            if (Utilities.GetValue(textFeed.Text) > 0 ||
                   Utilities.GetValue(textProduct.Text) > 0 || Utilities.GetValue(textConcentrate.Text) > 0)
            {
                FlowsheetData.isFlowRatesOK = true;
            }
        }

        /// <summary>
        /// Shows one of two range messages, chosen by ExceedRange, and focuses the box. Any value
        /// other than 95 or 100 shows nothing.
        /// </summary>
        private void MessageInfo(TextBox txtBox, double ExceedRange)
        {
            if (ExceedRange == 100)
            {
                MessageBox.Show("The total concentrate recycle from a pass should not exceed 100%. Please re-enter the recycle values.", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
             
                txtBox.Focus();
            }
            else if (ExceedRange == 95)
            {
                MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtBox.Focus();
            }
        }
        #endregion

        #region KeyPress Events
        /// <summary>
        /// Shared key filter for the flow and recycle text boxes. It keeps digits, backspace
        /// (character 8) and a single decimal separator, so a minus sign or letters cannot be
        /// typed.
        /// </summary>
        private void textProduct_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the first character of Globals.DecimalChar is used as the separator.
            if (!(char.IsNumber(e.KeyChar) | e.KeyChar == 8 | e.KeyChar == Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;
            // A second separator is rejected once the text already contains one.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) == true && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }
        #endregion

        #region VALIDATING EVENTS
        private void txtRecovery_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Mirrors textProduct_EnabledChanged for the bypass percent control: disabling sets it to
        /// 0, and enabling selects it.
        /// </summary>
        private void textBypassPercent_EnabledChanged(object sender, EventArgs e)
        {
            if ((sender as NumericUpDown).Enabled == false)
                (sender as NumericUpDown).Value = 0;
            else
                (sender as NumericUpDown).Select();
        }
        /// <summary>
        /// Validate product/concentrate/bypass flow values 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textProduct_Leave(object sender, EventArgs e)
        {

            // The limits are in internal flow units, because the entered value is converted with
            // ToIntFlow before the comparison.
            double minvalue = 0.00;
            double maxvalue = 6.3089;

            string strUnitflow = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

            // The entered value is converted to internal units and rounded to 4 decimals, so tiny
            // conversion differences at the upper limit do not trigger the message.
            double TxtBoxVal = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue((sender as TextBox).Text), UnitHelper.FlowUnit), 4);

            if (TxtBoxVal < minvalue || TxtBoxVal > maxvalue)
            {
                // Shared by the product, concentrate and bypass-flow boxes. The box's Name picks
                // the message, and any other box gets the bypass wording. The limits are shown in
                // display units, with the maximum rounded to a whole number.
                if ((sender as TextBox).Name == "textProduct")
                    MessageBox.Show("Product Flow must be in the range " +
                        UnitHelper.ToExtFlow(minvalue, UnitHelper.FlowUnit) + strUnitflow + " - " +
                        System.Math.Round(UnitHelper.ToExtFlow(maxvalue, UnitHelper.FlowUnit), 0) + strUnitflow + ".", "Range Validation");
                else if ((sender as TextBox).Name == "textConcentrate")
                    MessageBox.Show("Concentrate Flow must be in the range " +
                        UnitHelper.ToExtFlow(minvalue, UnitHelper.FlowUnit) + strUnitflow + " - " +
                        System.Math.Round(UnitHelper.ToExtFlow(maxvalue, UnitHelper.FlowUnit), 0) + strUnitflow + ".", "Range Validation");
                else
                    MessageBox.Show("Feed Bypass Flow must be in the range " +
                        UnitHelper.ToExtFlow(minvalue, UnitHelper.FlowUnit) + strUnitflow + " - " +
                        System.Math.Round(UnitHelper.ToExtFlow(maxvalue, UnitHelper.FlowUnit), 0) + strUnitflow + ".", "Range Validation");
                (sender as TextBox).Text = "0.00";
                (sender as TextBox).Focus();
            }

        }

        /// <summary>
        /// Validate feed flow value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textFeed_Leave(object sender, EventArgs e)
        {
            // The feed box has its own, larger upper limit in internal units and rounds to 5
            // decimals instead of 4.
            double minvalue = 0.00;
            double maxvalue = 12.61787;

            string strUnitflow = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

            // Reads textFeed directly instead of the sender; this handler is attached only to that
            // box.
            double TxtBoxVal = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(textFeed.Text), UnitHelper.FlowUnit), 5);

            if (TxtBoxVal < minvalue || TxtBoxVal > maxvalue)
            {
                MessageBox.Show("Feed Flow must be in the range " +
                        UnitHelper.ToExtFlow(minvalue, UnitHelper.FlowUnit) + strUnitflow + " - " +
                        System.Math.Round(UnitHelper.ToExtFlow(maxvalue, UnitHelper.FlowUnit), 0) + strUnitflow + ".", "Range Validation");

                textFeed.Text = "0.00";
                textFeed.Focus();
            }
        }

        /// <summary>
        /// Validate Recyle flow values
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System.EventArgs e</param>
        private void txtRecycle1_Leave(object sender, EventArgs e)
        {
            // Shared by all five recycle boxes. Flow mode checks the same internal-unit range as
            // the product box; percent mode checks 0 to 100 and then the per-pass limits.
            if (radBtnSpecRecFlowRate.Checked)
            {
                double minvalue = 0.00;
                double maxvalue = 6.3089;

                string strUnitflow = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

                // Out-of-range flows reset the box to "0.00" and return focus to it, as in
                // textProduct_Leave.
                double TxtBoxVal = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue((sender as TextBox).Text), UnitHelper.FlowUnit), 4);

                if (TxtBoxVal < minvalue || TxtBoxVal > maxvalue)
                {
                    MessageBox.Show("Recycle Flow must be in the range " +
                        UnitHelper.ToExtFlow(minvalue, UnitHelper.FlowUnit) + strUnitflow + " - " +
                        System.Math.Round(UnitHelper.ToExtFlow(maxvalue, UnitHelper.FlowUnit), 0) + strUnitflow + ".", "Range Validation");
                    (sender as TextBox).Text = "0.00";
                    (sender as TextBox).Focus();
                    return;
                }
            }
            else if (radBtnSpecRecPercent.Checked)
            {
                // Unlike flow mode, an out-of-range percentage clears the box to empty, and the
                // pair checks below still run.
                if (Utilities.GetValue((sender as TextBox).Text) < 0f || Utilities.GetValue((sender as TextBox).Text) > 100f)
                {
                    MessageBox.Show("Recycle Flow value(%) must be in the range of 0 - 100", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    (sender as TextBox).Text = "";
                    (sender as TextBox).Focus();
                }

                // The box is identified by its Name, compared without regard to case. Only the
                // pair that includes the box being left is checked.
                if ((sender as TextBox).Name.ToUpper() == "txtRecycle1".ToUpper() && txtRecycle1.Text != string.Empty)
                {
                    if (Convert.ToDouble(txtRecycle1.Text) > 95)
                    {
                        MessageInfo(txtRecycle1, 95);
                        return;
                    }
                    else if (Convert.ToDouble(txtRecycle1.Text) >= 100)
                    {
                        MessageInfo(txtRecycle1, 100);
                        return;
                    }
                }
                else if ((sender as TextBox).Name.ToUpper() == "txtRecycle22".ToUpper() || (sender as TextBox).Name.ToUpper() == "txtRecycle21".ToUpper())
                {
                    // Leaving either RO2 box rechecks the pair: txtRecycle22 over 95 first, then a
                    // sum over 100, for example 60 + 50.
                    if (txtRecycle22.Text != string.Empty)
                    {
                        if (Convert.ToDouble(txtRecycle22.Text) > 95)
                        {
                            MessageInfo(txtRecycle22, 95);
                            return;
                        }
                        else if (txtRecycle21.Text != string.Empty &&
                            (Convert.ToDouble(txtRecycle22.Text) + Convert.ToDouble(txtRecycle21.Text) > 100))
                        {
                            MessageInfo(txtRecycle22, 100);
                            return;
                        }
                    }
                }
                else if ((sender as TextBox).Name.ToUpper() == "txtRecycle33".ToUpper() || (sender as TextBox).Name.ToUpper() == "txtRecycle32".ToUpper())
                {
                    {
                        // Leaving either RO3 box checks txtRecycle33 over 95 first, then
                        // txtRecycle32 plus txtRecycle33 over 100.
                        if (txtRecycle33.Text != string.Empty)
                        {
                            if (Convert.ToDouble(txtRecycle33.Text) > 95)
                            {
                                MessageInfo(txtRecycle33, 95);
                                return;
                            }
                            else if (txtRecycle32.Text != string.Empty && txtRecycle33.Text != string.Empty &&
                                (Convert.ToDouble(txtRecycle32.Text) + Convert.ToDouble(txtRecycle33.Text) > 100))
                            {
                                MessageInfo(txtRecycle32, 100);
                                return;
                            }
                        }
                    }
                }
    
            }

        }

        /// <summary>
        /// The bypass percent control holds whole numbers, so any value from 100 up is rejected
        /// here and reset to 0.
        /// </summary>
        private void textBypassPercent_Leave(object sender, EventArgs e)
        {
            // A value of 99 is accepted and 100 is rejected, matching the message's "greater than
            // or equal to 100%".
            if (textBypassPercent.Value > 99)
            {
                MessageBox.Show("Feed bypass cannot be greater than or equal to 100% of raw feed.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBypassPercent.Value = 0;
            }
        }
    }
}
