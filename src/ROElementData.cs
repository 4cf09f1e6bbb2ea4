/*
 * Edits the RO array of each pass in a tabbed dialog: recovery, flux decline, temperature
 * difference, packaged machine, split flow and a grid of stages. On load, the shared ROData and
 * ROElementData tables are copied, and every pass gets a row. One panel of controls moves to
 * whichever tab is selected. Switching tabs saves the pass being left into the copies and loads
 * the new one. OK checks every pass, then copies the working rows back into the shared tables,
 * FlowSpecification and Globals.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppUI.Data;
using AppUI.Utility;

namespace AppUI
{
    /// <summary>
    /// The RO array of each pass: recovery, stages, vessels, elements and their corrections. The
    /// form edits copies of ROData and ROElementData and writes them back only on OK.
    /// </summary>
    public partial class ROElementData : Form
    {
        private int m_ProjectNum;
        private bool m_isNew;
        private bool m_isWizard;
        // 1 single pass, 2 two pass, 3 two stage, 4 three pass (either variant)
        private int m_PassType = 1;
        /// <summary>
        /// Zero-based index of the tab to open first, unlike the 1-based pass numbers used
        /// elsewhere.
        /// </summary>
        private int m_Pass = 0;
        private int m_NumPasses = 1;
        /// <summary>
        /// The 1-based pass whose values are in the controls; it stays 0 until Load finishes, which
        /// the tab handler relies on.
        /// </summary>
        private int m_CurrentPass = 0;
        /// <summary>
        /// Working copies of the shared tables; all edits go here, and only btnOK writes them back.
        /// </summary>
        private DataTable m_ROData;
        private DataTable m_ROElement;

        public ROElementData(int projectNum, bool isNew, bool isWizard, int passType, int pass)
        {
            InitializeComponent();
            m_ProjectNum = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
            m_PassType = passType;
            m_Pass = pass;
        }

        private void ROElementData_Load(object sender, EventArgs e)
        {
            if (m_isWizard)
            {
                btnOK.Text = "Next >>";
                btnCancel.Text = "<< Back";
                btnExit.Visible = true;
            }

            // Maps the pass type to a tab count: type 1 gives 1, type 4 gives 3, and types 2 and 3
            // give 2.
            m_NumPasses = m_PassType == 1 ? 1 : (m_PassType == 4 ? 3 : 2);
            if (m_NumPasses < 3)
                tabPasses.TabPages.Remove(Pass3);
            if (m_NumPasses < 2)
                tabPasses.TabPages.Remove(Pass2);
            // Type 3 keeps two tabs but labels them as stages of one pass.
            if (m_PassType == 3)
            {
                Pass1.Text = "Stage 1";
                Pass2.Text = "Stage 2";
            }

            lblTempUnit.Text = UnitHelper.GetUnitName(UnitHelper.UNIT_TEMP, UnitHelper.TempUnit);
            lblFlowUnit.Text = UnitHelper.GetUnitName(UnitHelper.UNIT_FLOW, UnitHelper.FlowUnit);
            string presUnit = " (" + UnitHelper.GetUnitName(UnitHelper.UNIT_PRES, UnitHelper.PresUnit) + ")";
            colBoost.HeaderText += presUnit;
            colBackPress.HeaderText += presUnit;
            colDP.HeaderText += presUnit;
            // When Globals.isDAPC is set, the A and B columns are yearly percentages; otherwise
            // the header is unchanged.
            colAValue.HeaderText += Globals.isDAPC ? " (%/year)" : "";
            colBValue.HeaderText += Globals.isDAPC ? " (%/year)" : "";

            // Row 0 of the element table is the blank element, shown for a stage not yet chosen.
            foreach (DataRow element in MasterData.Elements.Rows)
                colElement.Items.Add(element["strModel"].ToString());
            // The leading empty entry lets a pass have no machine; LoadPass selects it when
            // ROMachine is null.
            cmbMachine.Items.Add(string.Empty);
            for (int i = 0; i < MasterData.TotalROMachine; i++)
                cmbMachine.Items.Add(MasterData.ROMachData[i].MachineModel);

            chkCombineStages.Checked = Globals.isCombineStages;

            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true,
                    75, 75, 75, 0, 100, 0, 100 });
            }

            // Copy keeps the schema and primary keys, so Rows.Find works on the copies as on the
            // shared tables.
            m_ROData = WinflowsData.ROData.Copy();
            m_ROElement = WinflowsData.ROElementData.Copy();
            for (int pass = 1; pass <= m_NumPasses; pass++)
            {
                DataRow row = m_ROData.Rows.Find(pass);
                // A pass with no stored row gets one whose key column is the pass number.
                if (row == null)
                    row = m_ROData.Rows.Add(pass);
                // The recovery the calculation uses is the one in FlowSpecification.
                row["Recovery"] = WinflowsData.FlowSpecification.Rows[0]["Recovery" + pass];
                // A stage count below one is raised to one, so every pass shows at least one stage
                // row.
                if (Utilities.GetValue(row["NumBanks"]) < 1)
                    row["NumBanks"] = 1;
            }

            // A tab index beyond the tabs left after removal is ignored, and the first tab stays
            // selected.
            if (m_Pass < tabPasses.TabPages.Count)
                tabPasses.SelectedIndex = m_Pass;
            // This is set only after SelectedIndex, so the change above hits the handler's guard
            // and does not save or load a pass.
            m_CurrentPass = tabPasses.SelectedIndex + 1;
            // The tabs share one panel, which is moved onto the selected page.
            pnlPass.Parent = tabPasses.SelectedTab;
            LoadPass(m_CurrentPass);
        }

        /// <summary>
        /// Fills the controls from the working copy of one pass (1-based).
        /// </summary>
        private void LoadPass(int pass)
        {
            DataRow row = m_ROData.Rows.Find(pass);
            txtRecovery.Text = Utilities.GetValue(row["Recovery"]).ToString("0.00");
            txtFluxDecline.Text = Utilities.GetValue(row["FluxDecline"]).ToString("0.00");
            // The first pass runs at the feed temperature; later passes hold a difference from it.
            txtTempDiff.Enabled = pass > 1;
            // The stored value is a difference in internal units; ToExtTempDiff turns it into
            // display units. Pass 1 shows it but cannot edit it.
            txtTempDiff.Text = Globals.ToExtTempDiff(Utilities.GetValue(row["Temperature"])).ToString("0.0");
            cmbMachine.SelectedItem = row["ROMachine"] == DBNull.Value ? string.Empty : row["ROMachine"].ToString();
            // Only passes 1 and 2 take a machine, matching the two sets of fields
            // cmbMachine_SelectionChangeCommitted reads.
            cmbMachine.Enabled = pass < 3;
            chkSplit.Checked = row["SplitSpec"] != DBNull.Value && Convert.ToBoolean(row["SplitSpec"]);
            txtSplitFlow.Text = UnitHelper.ToExtFlow(Utilities.GetValue(row["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");

            // Clearing first makes SetStageRows rebuild default rows for this pass. The explicit
            // call at 120 is needed because setting nudBanks to its current value raises no
            // ValueChanged.
            dgvStages.Rows.Clear();
            nudBanks.Value = Convert.ToInt32(row["NumBanks"]);
            SetStageRows();
            for (int i = 0; i < dgvStages.Rows.Count; i++)
            {
                // The element rows are keyed by pass and stage; a stage with no stored row keeps
                // the defaults from SetStageRows.
                DataRow stageRow = m_ROElement.Rows.Find(new object[] { pass, i + 1 });
                if (stageRow != null)
                    SetStageRow(dgvStages.Rows[i], stageRow);
            }
        }

        private void SetStageRow(DataGridViewRow gridRow, DataRow stageRow)
        {
            gridRow.Cells[colVessels.Index].Value = Utilities.GetValue(stageRow["Vessel"]).ToString();
            gridRow.Cells[colElements.Index].Value = Utilities.GetValue(stageRow["Element"]).ToString();
            DataRow element = MasterData.Elements.Rows.Find(stageRow["ElementID"]);
            // An ElementID not in the master table shows the blank model, the same as a stage not
            // yet chosen.
            gridRow.Cells[colElement.Index].Value = element == null ? string.Empty : element["strModel"].ToString();
            gridRow.Cells[colAge.Index].Value = Utilities.GetValue(stageRow["age"]).ToString("0.0");
            gridRow.Cells[colBoost.Index].Value = UnitHelper.ToExtPres(Utilities.GetValue(stageRow["PressureBoost"]), UnitHelper.PresUnit).ToString("0.00");
            gridRow.Cells[colBackPress.Index].Value = UnitHelper.ToExtPres(Utilities.GetValue(stageRow["BackPressure"]), UnitHelper.PresUnit).ToString("0.00");
            gridRow.Cells[colDP.Index].Value = UnitHelper.ToExtPres(Utilities.GetValue(stageRow["PressureDrop"]), UnitHelper.PresUnit).ToString("0.00");
            gridRow.Cells[colAValue.Index].Value = Utilities.GetValue(stageRow["AValueAPC"]).ToString();
            gridRow.Cells[colBValue.Index].Value = Utilities.GetValue(stageRow["BValueAPC"]).ToString();
        }

        /// <summary>
        /// Adds or removes stage rows at the end until the grid has as many as nudBanks. A new
        /// stage starts empty; its A and B factors mean "no change" in either correction mode.
        /// </summary>
        private void SetStageRows()
        {
            int banks = Convert.ToInt32(nudBanks.Value);
            // Trims from the end, so lowering the count from 3 to 2 drops stage 3 and keeps the
            // edits in stages 1 and 2.
            while (dgvStages.Rows.Count > banks)
                dgvStages.Rows.RemoveAt(dgvStages.Rows.Count - 1);
            while (dgvStages.Rows.Count < banks)
            {
                string factor = Globals.isDAPC ? "0" : "1";
                // Values follow the column order: stage number, vessels, elements per vessel,
                // model, age, boost, back pressure, pressure drop, A, B. Growing from 1 to 3 rows
                // adds stages 2 and 3.
                dgvStages.Rows.Add(new object[] { dgvStages.Rows.Count + 1, "0", "0", string.Empty,
                    "0.0", "0.00", "0.00", "0.00", factor, factor });
            }
        }

        /// <summary>
        /// Writes the controls back into the working copy of one pass. Stage rows above the number
        /// of stages are dropped.
        /// </summary>
        private void SavePass(int pass)
        {
            // Commits a cell still being edited; without this, its typed value would not be read
            // below.
            dgvStages.EndEdit();
            DataRow row = m_ROData.Rows.Find(pass);
            row["Recovery"] = Utilities.GetValue(txtRecovery.Text);
            row["FluxDecline"] = Utilities.GetValue(txtFluxDecline.Text);
            float deltaInt = 0.0f;
            // Pass 1 always stores a difference of 0, since it runs at the feed temperature.
            if (pass > 1)
                Globals.ToIntTempDiff(txtTempDiff.Text, ref deltaInt);
            row["Temperature"] = deltaInt;
            row["ROMachine"] = cmbMachine.Text;
            row["SplitSpec"] = chkSplit.Checked;
            // An unchecked split stores a flow of 0, whatever the box shows.
            row["SplitFlow"] = chkSplit.Checked ? UnitHelper.ToIntFlow(Utilities.GetValue(txtSplitFlow.Text), UnitHelper.FlowUnit) : 0;
            if (row["SplitProduct"] == DBNull.Value)
                row["SplitProduct"] = 0;
            row["NumBanks"] = dgvStages.Rows.Count;

            // Stages removed from the grid are deleted from the working copy. For example, going
            // from 3 stages to 2 for pass 1 selects and deletes the pass-1 row with stage 3.
            foreach (DataRow stageRow in m_ROElement.Select("Pass = " + pass + " and stage > " + dgvStages.Rows.Count))
                stageRow.Delete();
            for (int i = 0; i < dgvStages.Rows.Count; i++)
            {
                DataGridViewRow gridRow = dgvStages.Rows[i];
                DataRow stageRow = m_ROElement.Rows.Find(new object[] { pass, i + 1 });
                if (stageRow == null)
                    stageRow = m_ROElement.Rows.Add(pass, i + 1);
                // The cast drops any fraction, so 2.7 vessels is stored as 2.
                stageRow["Vessel"] = (int)Utilities.GetValue(gridRow.Cells[colVessels.Index].Value);
                stageRow["Element"] = (int)Utilities.GetValue(gridRow.Cells[colElements.Index].Value);
                // The model is matched by its display name. If no name matches, ElementID stays 0,
                // which btnOK rejects. If several match, the last one wins.
                stageRow["ElementID"] = 0;
                foreach (DataRow element in MasterData.Elements.Rows)
                    if (element["strModel"].ToString() == Convert.ToString(gridRow.Cells[colElement.Index].Value))
                        stageRow["ElementID"] = element["nElementNumber"];
                stageRow["age"] = Utilities.GetValue(gridRow.Cells[colAge.Index].Value);
                stageRow["PressureBoost"] = UnitHelper.ToIntPres(Utilities.GetValue(gridRow.Cells[colBoost.Index].Value), UnitHelper.PresUnit);
                stageRow["BackPressure"] = UnitHelper.ToIntPres(Utilities.GetValue(gridRow.Cells[colBackPress.Index].Value), UnitHelper.PresUnit);
                stageRow["PressureDrop"] = UnitHelper.ToIntPres(Utilities.GetValue(gridRow.Cells[colDP.Index].Value), UnitHelper.PresUnit);
                stageRow["AValueAPC"] = Utilities.GetValue(gridRow.Cells[colAValue.Index].Value);
                stageRow["BValueAPC"] = Utilities.GetValue(gridRow.Cells[colBValue.Index].Value);
            }
        }

        private void tabPasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Load has not run yet while the designer adds the pages.
            if (m_CurrentPass == 0 || tabPasses.SelectedIndex < 0)
                return;
            // The pass being left is saved before m_CurrentPass changes; reversing these lines
            // would write its values into the new pass.
            SavePass(m_CurrentPass);
            m_CurrentPass = tabPasses.SelectedIndex + 1;
            pnlPass.Parent = tabPasses.SelectedTab;
            LoadPass(m_CurrentPass);
        }

        private void nudBanks_ValueChanged(object sender, EventArgs e)
        {
            SetStageRows();
        }

        private void chkSplit_CheckedChanged(object sender, EventArgs e)
        {
            txtSplitFlow.Enabled = chkSplit.Checked;
        }

        /// <summary>
        /// A packaged RO machine sets the stages of pass 1 or 2 from its housings, elements per
        /// housing and element model. Stages with no housing are left out.
        /// </summary>
        private void cmbMachine_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A commit with no matching model, including the empty entry, leaves the grid as it
            // is.
            for (int i = 0; i < MasterData.TotalROMachine; i++)
            {
                ROMachineMaster mach = MasterData.ROMachData[i];
                if (mach.MachineModel != cmbMachine.SelectedItem.ToString())
                    continue;
                int[] housings = m_CurrentPass == 1
                    ? new int[] { mach.Pass1HousingStage1, mach.Pass1HousingStage2, mach.Pass1HousingStage3 }
                    : new int[] { mach.Pass2HousingStage1, mach.Pass2HousingStage2, mach.Pass2HousingStage3 };
                int[] elements = m_CurrentPass == 1
                    ? new int[] { mach.Pass1ElementStage1, mach.Pass1ElementStage2, mach.Pass1ElementStage3 }
                    : new int[] { mach.Pass2ElementStage1, mach.Pass2ElementStage2, mach.Pass2ElementStage3 };
                int stages = 0;
                // Counts stages up to the first with no housings. Housings {4, 2, 0} give 2
                // stages; {0, 3, 1} give none.
                while (stages < 3 && housings[stages] > 0)
                    stages++;
                if (stages == 0)
                    return;
                // Setting the count resizes the grid through nudBanks_ValueChanged, so rows 0 to
                // stages-1 exist for the loop.
                nudBanks.Value = stages;
                for (int j = 0; j < stages; j++)
                {
                    dgvStages.Rows[j].Cells[colVessels.Index].Value = housings[j].ToString();
                    dgvStages.Rows[j].Cells[colElements.Index].Value = elements[j].ToString();
                    // The model string is set directly, so it must be one of the names loaded into
                    // colElement.
                    dgvStages.Rows[j].Cells[colElement.Index].Value = m_CurrentPass == 1 ? mach.Pass1ElementModel : mach.Pass2ElementModel;
                }
                return;
            }
        }

        /// <summary>
        /// Checks every pass, writes the arrays, the recoveries and the pass temperatures, and
        /// marks the array as entered. A failed check keeps the dialog open on that pass.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set first so a modal dialog closes when the handler returns; a failed check resets
            // it to None to keep the dialog open.
            DialogResult = DialogResult.OK;
            // Only the visible pass lives in the controls; the others were saved when their tabs
            // were left.
            SavePass(m_CurrentPass);

            for (int pass = 1; pass <= m_NumPasses; pass++)
            {
                string message = string.Empty;
                float recovery = Utilities.GetValue(m_ROData.Rows.Find(pass)["Recovery"]);
                // The bounds are inclusive: 4 and 99 pass, while 3.99 and 99.5 fail.
                if (recovery < 4 || recovery > 99)
                    message = "Recovery value(%) must be in the range of 4 - 99";
                // The same rule as the flowsheet's check of the RO data before a calculation.
                for (int stage = 1; stage <= Convert.ToInt32(m_ROData.Rows.Find(pass)["NumBanks"]); stage++)
                {
                    DataRow stageRow = m_ROElement.Rows.Find(new object[] { pass, stage });
                    // The recovery message wins, and only the first stage problem is kept. A stage
                    // with no row fails the check, so every stage up to NumBanks has a full
                    // working row once all passes pass.
                    if (message == string.Empty && (stageRow == null || Utilities.GetValue(stageRow["Vessel"]) == 0 ||
                        Utilities.GetValue(stageRow["Element"]) == 0 || Utilities.GetValue(stageRow["ElementID"]) == 0))
                        message = "Every stage needs its number of vessels, elements per vessel and element.";
                }
                if (message != string.Empty)
                {
                    // Selecting the tab runs the tab handler, which saves the current pass and
                    // loads the failing one for the user to correct.
                    tabPasses.SelectedIndex = pass - 1;
                    MessageBox.Show(message, "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            for (int pass = 1; pass <= m_NumPasses; pass++)
            {
                DataRow source = m_ROData.Rows.Find(pass);
                DataRow target = WinflowsData.ROData.Rows.Find(pass);
                if (target == null)
                    target = WinflowsData.ROData.Rows.Add(pass);
                // Columns are copied by name from the working row into the shared row, overwriting
                // every value.
                foreach (DataColumn column in m_ROData.Columns)
                    target[column.ColumnName] = source[column];
                WinflowsData.FlowSpecification.Rows[0]["Recovery" + pass] = source["Recovery"];

                int banks = Convert.ToInt32(source["NumBanks"]);
                // Surplus stages in the shared table are deleted the same way SavePass deletes
                // them in the copy.
                foreach (DataRow stageRow in WinflowsData.ROElementData.Select("Pass = " + pass + " and stage > " + banks))
                    stageRow.Delete();
                for (int stage = 1; stage <= banks; stage++)
                {
                    // The validation loop ensures this working row exists for every stage up to
                    // banks.
                    source = m_ROElement.Rows.Find(new object[] { pass, stage });
                    target = WinflowsData.ROElementData.Rows.Find(new object[] { pass, stage });
                    if (target == null)
                        target = WinflowsData.ROElementData.Rows.Add(pass, stage);
                    foreach (DataColumn column in m_ROElement.Columns)
                        target[column.ColumnName] = source[column];
                }
            }

            // The calculation takes the pass temperatures in display units from Globals, as
            // FlowsheetData sets them when a project is loaded.
            Globals.RO1Temp = Globals.FeedTemp;
            if (m_NumPasses > 1)
                Globals.RO2Temp = Globals.FeedTemp + Globals.ToExtTempDiff(Utilities.GetValue(m_ROData.Rows.Find(2)["Temperature"]));
            if (m_NumPasses > 2)
                Globals.RO3Temp = Globals.FeedTemp + Globals.ToExtTempDiff(Utilities.GetValue(m_ROData.Rows.Find(3)["Temperature"]));
            Globals.Pass1ROMachMod = m_ROData.Rows.Find(1)["ROMachine"].ToString();
            Globals.Pass2ROMachMod = m_NumPasses > 1 ? m_ROData.Rows.Find(2)["ROMachine"].ToString() : string.Empty;
            // The element type of the first stage tells, for example, a nanofiltration array.
            DataRow firstElement = MasterData.Elements.Rows.Find(WinflowsData.ROElementData.Rows.Find(new object[] { 1, 1 })["ElementID"]);
            if (firstElement != null)
                Globals.strElementType = MasterData.ElementTypes.Rows.Find(firstElement["nType"])["strType"].ToString();
            Globals.isCombineStages = chkCombineStages.Checked;
            // Marks the array as entered for the rest of the program.
            FlowsheetData.isArrayOK = true;
        }

        private void Form_Paint(object sender, PaintEventArgs e)
        {
            // Paints a vertical gradient from AliceBlue at the top to LightSteelBlue at the bottom
            // over the whole form size.
            System.Drawing.Drawing2D.LinearGradientBrush brushformback =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brushformback, 0, 0, this.Width, this.Height);
        }
    }
}
